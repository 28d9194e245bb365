/*
 * Holds two double values, N and E, as a mutable pair with no validation on either setter.
 */
using System.Windows.Forms;

namespace SingleSurvey.Controls
{
    public class CoordDataXY
    {
        private double n;
        private double e;
        /// <summary>
        /// Assigns nothing, so both values stay at zero until set.
        /// </summary>
        public CoordDataXY(){}
        public double N
        {
            get { return n; }
            set { n = value; }
        }
        public double E
        {
            get { return e; }
            set { e = value; }
        }
    }
}
