/*
 * Stores two double values, N and E, through read-write properties over private fields. Nothing is
 * checked, so any double round-trips unchanged.
 */
using System.Windows.Forms;


namespace Survey.Controls
{
    public class CoordDataXY
    {
        private double coordN;
        private double coordE;

        public double N
        {
            get
            {
                return this.coordN;
            }
            set
            {
                this.coordN = value;
            }
        }



        public double E
        {
            get
            {
                return this.coordE;
            }
            set
            {
                this.coordE = value;
            }
        }

        /// <summary>
        /// N and E stay 0.0 until assigned.
        /// </summary>
        public CoordDataXY()
        {
        
        }

    }
}
