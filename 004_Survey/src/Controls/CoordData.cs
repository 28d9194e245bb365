/*
 * Holds four double values, each a read-write property over its own private field. Nothing is
 * validated or converted, so any value a caller sets, NaN or infinity included, is read back
 * unchanged.
 */
using System.Windows.Forms;


namespace Survey.Controls
{
    public class CoordData
    {
        private double coordB;
        private double coordL;
        private double coordN;
        private double coordE;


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
        /// Nothing is initialized here, so unset values read as 0.0. Callers cannot tell that apart
        /// from a stored zero.
        /// </summary>
        public CoordData()
        {
          
        }

    }
}
