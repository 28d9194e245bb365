/*
 * Holds two double values, B and L, as a mutable pair; both start at zero and the setters accept
 * any value without checks.
 */
using System.Windows.Forms;


namespace SingleSurvey.Controls
{
    public class CoordDataBL
    {
        private double b;
        private double l;

        public double B
        {
            get { return b; }
            set { b = value; }
        }
        public double L
        {
            get { return l; }
            set { l = value; }
        }
    }
}
