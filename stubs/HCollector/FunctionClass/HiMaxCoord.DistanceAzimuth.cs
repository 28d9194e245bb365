// Stand-in members of the outside HCollector.FunctionClass.HiMaxCoord that 039's line editing calls:
// distance and azimuth between two latitude/longitude points, measured on the project's plane (BLtoxy).
using System;

namespace HCollector.FunctionClass
{
    public partial class HiMaxCoord
    {
        /// <summary>Plane distance in metres between two latitude/longitude points (degrees).</summary>
        public double Distance(double B1, double L1, double B2, double L2)
        {
            double x1 = 0, y1 = 0, x2 = 0, y2 = 0;
            BLtoxy(B1, L1, ref x1, ref y1);
            BLtoxy(B2, L2, ref x2, ref y2);
            return Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));
        }

        /// <summary>Azimuth in degrees (0..360, clockwise from north) from the first point to the second.</summary>
        public double Azimuth(double B1, double L1, double B2, double L2)
        {
            double x1 = 0, y1 = 0, x2 = 0, y2 = 0;
            BLtoxy(B1, L1, ref x1, ref y1);
            BLtoxy(B2, L2, ref x2, ref y2);
            double az = Math.Atan2(y2 - y1, x2 - x1) * 180.0 / Math.PI;
            return az < 0 ? az + 360.0 : az;
        }
    }
}
