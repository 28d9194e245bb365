/*
 * Holds two double values, B and L, as read-write properties over private fields. The setters
 * store any double exactly as given.
 */
using System.Windows.Forms;


namespace Survey.Controls
{
    public class CoordDataBL
    {
        private double coordB;
        private double coordL;


        public double B
        {
            get
            {
                return this.coordB;
            }
            set
            {
                this.coordB = value;
            }
        }


        public double L
        {
            get
            {
                return this.coordL;
            }
            set
            {
                this.coordL = value;
            }
        }

        /// <summary>
        /// B and L stay 0.0 until assigned.
        /// </summary>
        public CoordDataBL()
        {

        }

    }
}
