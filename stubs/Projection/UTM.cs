// Stands in for the outside projection library's UTM forward projection (namespace Projection) that
// the survey export uses to measure azimuths: WGS84 latitude/longitude in degrees to UTM grid north x
// and east y in metres, in the 6-degree zone that holds the longitude (transverse Mercator series,
// scale 0.9996, false easting 500 000 m, false northing 10 000 000 m south of the equator).
using System;

namespace Projection
{
    public static partial class UTM
    {
        public static void UTM_Btox(double B, double L, ref double x, ref double y)
        {
            const double a = 6378137.0, f = 1 / 298.257223563, k0 = 0.9996;
            double e2 = f * (2 - f), ep2 = e2 / (1 - e2);
            int zone = (int)Math.Floor((L + 180.0) / 6.0) + 1;
            double lon0 = (zone * 6 - 183) * Math.PI / 180.0;
            double phi = B * Math.PI / 180.0, lam = L * Math.PI / 180.0;
            double sin = Math.Sin(phi), cos = Math.Cos(phi), tan = Math.Tan(phi);
            double N = a / Math.Sqrt(1 - e2 * sin * sin);
            double T = tan * tan, C = ep2 * cos * cos, A = cos * (lam - lon0);
            double M = a * ((1 - e2 / 4 - 3 * e2 * e2 / 64 - 5 * e2 * e2 * e2 / 256) * phi
                - (3 * e2 / 8 + 3 * e2 * e2 / 32 + 45 * e2 * e2 * e2 / 1024) * Math.Sin(2 * phi)
                + (15 * e2 * e2 / 256 + 45 * e2 * e2 * e2 / 1024) * Math.Sin(4 * phi)
                - (35 * e2 * e2 * e2 / 3072) * Math.Sin(6 * phi));
            y = 500000 + k0 * N * (A + (1 - T + C) * A * A * A / 6 + (5 - 18 * T + T * T + 72 * C - 58 * ep2) * Math.Pow(A, 5) / 120);
            x = k0 * (M + N * tan * (A * A / 2 + (5 - T + 9 * C + 4 * C * C) * Math.Pow(A, 4) / 24
                + (61 - 58 * T + T * T + 600 * C - 330 * ep2) * Math.Pow(A, 6) / 720));
            if (B < 0)
                x += 10000000;
        }
    }
}
