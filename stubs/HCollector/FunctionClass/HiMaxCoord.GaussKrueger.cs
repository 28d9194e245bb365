// Stand-in for the outside HCollector.FunctionClass.HiMaxCoord (the project's coordinate system
// engine), only the member 043 calls: BLHtoxyh. No project datum is to be had here, so it projects
// on WGS-84 with a Gauss-Krueger (transverse Mercator) 3-degree zone, false easting 500 km, and
// keeps the ellipsoidal height.
using System;

namespace HCollector.FunctionClass
{
    public partial class HiMaxCoord
    {
        /// <summary>
        /// Latitude and longitude in degrees and height in metres to grid north x, east y and
        /// height h.
        /// </summary>
        public void BLHtoxyh(double B, double L, double H, ref double x, ref double y, ref double h)
        {
            const double a = 6378137.0, f = 1 / 298.257223563;
            double e2 = f * (2 - f), ep2 = e2 / (1 - e2);
            double L0 = Math.Round(L / 3.0) * 3.0;
            double b = B * Math.PI / 180, l = (L - L0) * Math.PI / 180;
            double sinB = Math.Sin(b), cosB = Math.Cos(b), t = Math.Tan(b);
            double N = a / Math.Sqrt(1 - e2 * sinB * sinB), eta2 = ep2 * cosB * cosB;
            double e4 = e2 * e2, e6 = e4 * e2;
            // Meridian arc length from the equator.
            double X = a * ((1 - e2 / 4 - 3 * e4 / 64 - 5 * e6 / 256) * b
                - (3 * e2 / 8 + 3 * e4 / 32 + 45 * e6 / 1024) * Math.Sin(2 * b)
                + (15 * e4 / 256 + 45 * e6 / 1024) * Math.Sin(4 * b)
                - (35 * e6 / 3072) * Math.Sin(6 * b));
            double m = l * cosB, m2 = m * m;
            x = X + N * t * m2 * (0.5 + m2 * (5 - t * t + 9 * eta2 + 4 * eta2 * eta2) / 24
                + m2 * m2 * (61 - 58 * t * t + Math.Pow(t, 4)) / 720);
            y = 500000 + N * m * (1 + m2 * (1 - t * t + eta2) / 6
                + m2 * m2 * (5 - 18 * t * t + Math.Pow(t, 4) + 14 * eta2 - 58 * eta2 * t * t) / 120);
            h = H;
        }
    }
}
