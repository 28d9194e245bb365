// Stand-in for the outside coordinate library QUADATIA.CoordLib: the conversion maths that the datum
// editor (009), the coordinate form (026) and the point converters of other parts call. Coord holds
// the option enums of a datum and the conversions: geodetic <-> earth-centred XYZ on an ellipsoid,
// and geodetic <-> grid in the transverse Mercator family (Gauss-Krueger strips, UTM), written from
// the Krueger series in the third flattening. Angles are radians unless a name says otherwise.
using System;
using System.Globalization;

namespace QUADATIA.CoordLib
{
    public static partial class Coord
    {
        /// <summary>Projection methods, in the order of the datum editor's projection list.</summary>
        public enum ProjectionEnum
        {
            Gauss = 0,
            Transverse = 1,
            WtsGauss = 2,
            CGCS2000Gauss = 3,
            BL50V15263 = 4,
            BL50V38737 = 5,
            PolarStereographic = 6,
            Lambert2Para = 7,
            UTM = 8,
            BasinMercator = 9,
            Lambert = 10,
            AlbersEqualAreaConic = 11,
            LambertConical = 12
        }

        /// <summary>Datum conversion methods, in the order of the editor's conversion list.</summary>
        public enum ConvertEnum
        {
            None = 0,
            KklConvert = 1,
            Convert7Para = 2,
            BurstaVSICG2ConvertPara = 3,
            PolyParameters = 4
        }

        /// <summary>Plane corrections after projection, in the order of the editor's list.</summary>
        public enum PaneEnum
        {
            None = 0,
            FourPara = 1,
            TFourPara = 2,
            XYGrid = 3,
            FFourPara = 4,
            PolyFit = 5
        }

        /// <summary>Height models, in the order of the editor's height list.</summary>
        public enum HighEnum
        {
            UN = 0,
            CS = 1,
            TP = 2,
            HF = 3,
            SP = 4
        }

        /// <summary>Height fitting clauses: a constant, a plane, a curved surface.</summary>
        public enum HFixEnum
        {
            None = 0,
            Fixed = 1,
            Plane = 2,
            Surface = 3,
            Condition1 = 1,
            Condition2 = 2,
            Condition3 = 3
        }

        /// <summary>
        /// Reads an angle text as radians. format 0: decimal degrees ("117.5"); format 1: degrees,
        /// minutes and seconds packed as d.mmss ("117.3000" is 117°30'). Either form may also be
        /// written "d:m:s". When hemisphere is true a trailing N/S/E/W is allowed and S or W makes
        /// the angle negative. Text that is no angle throws FormatException.
        /// </summary>
        public static double GetRadian(int format, string text, bool hemisphere)
        {
            string s = (text ?? "").Trim().ToUpperInvariant();
            double sign = 1;
            if (hemisphere && s.Length > 0 && "NSEW".IndexOf(s[s.Length - 1]) >= 0)
            {
                if (s[s.Length - 1] == 'S' || s[s.Length - 1] == 'W')
                    sign = -1;
                s = s.Substring(0, s.Length - 1).Trim();
            }
            if (s.StartsWith("-"))
            {
                sign = -sign;
                s = s.Substring(1);
            }
            double deg;
            if (s.IndexOf(':') >= 0)
            {
                string[] p = s.Split(':');
                deg = 0;
                for (int i = 0; i < p.Length && i < 3; i++)
                    deg += ParseNumber(p[i]) / Math.Pow(60, i);
            }
            else if (format == 1)
            {
                double v = ParseNumber(s);
                double d = Math.Floor(v);
                double mmss = (v - d) * 100;
                double m = Math.Floor(mmss + 1e-9);
                double sec = (mmss - m) * 100;
                deg = d + m / 60 + sec / 3600;
            }
            else
            {
                deg = ParseNumber(s);
            }
            return sign * deg * Math.PI / 180;
        }

        private static double ParseNumber(string s)
        {
            double v;
            if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v))
                return v;
            return double.Parse(s, NumberStyles.Float, CultureInfo.CurrentCulture);
        }

        /// <summary>Geodetic B, L (radians), H (m) to earth-centred X, Y, Z on the ellipsoid a, f.</summary>
        public static void BtoX(double a, double f, double B, double L, double H, ref double X, ref double Y, ref double Z)
        {
            double e2 = f * (2 - f);
            double sinB = Math.Sin(B);
            double N = a / Math.Sqrt(1 - e2 * sinB * sinB);
            X = (N + H) * Math.Cos(B) * Math.Cos(L);
            Y = (N + H) * Math.Cos(B) * Math.Sin(L);
            Z = (N * (1 - e2) + H) * sinB;
        }

        /// <summary>Earth-centred X, Y, Z to geodetic B, L (radians), H (m) on the ellipsoid a, f.</summary>
        public static void XtoB(double a, double f, double X, double Y, double Z, ref double B, ref double L, ref double H)
        {
            double e2 = f * (2 - f);
            double p = Math.Sqrt(X * X + Y * Y);
            L = Math.Atan2(Y, X);
            double b = Math.Atan2(Z, p * (1 - e2));
            double N = a;
            for (int i = 0; i < 20; i++)
            {
                double sinB = Math.Sin(b);
                N = a / Math.Sqrt(1 - e2 * sinB * sinB);
                double h = p / Math.Cos(b) - N;
                double nb = Math.Atan2(Z, p * (1 - e2 * N / (N + h)));
                if (Math.Abs(nb - b) < 1e-15)
                {
                    b = nb;
                    break;
                }
                b = nb;
            }
            B = b;
            double s = Math.Sin(B);
            N = a / Math.Sqrt(1 - e2 * s * s);
            H = Math.Abs(Math.Cos(B)) > 1e-10 ? p / Math.Cos(B) - N : Math.Abs(Z) - N * (1 - e2);
        }

        /// <summary>
        /// Geodetic B, L (radians) to grid x (north) and y (east) in metres on the ellipsoid a, f with
        /// the projection parameters par (central meridian Lo, scale Ko, false offsets NF/EF). A
        /// southern-hemisphere grid (north false) adds 10 000 000 m to the northing, as UTM does.
        /// The height h is a plane height and is left as it is. Projections outside the transverse
        /// Mercator family are not available in this stand-in.
        /// </summary>
        public static void Btox(ProjectionEnum model, double a, double f, QUADATIAProjPars par, double B, double L, ref double h, ref double x, ref double y, bool North, bool Eath)
        {
            CheckModel(model);
            double k0 = par.Ko == 0 ? 1 : par.Ko;
            double n = f / (2 - f);
            double A = a / (1 + n) * (1 + n * n / 4 + n * n * n * n / 64);
            double[] alpha = { n / 2 - 2 * n * n / 3 + 5 * n * n * n / 16, 13 * n * n / 48 - 3 * n * n * n / 5, 61 * n * n * n / 240 };
            double c = 2 * Math.Sqrt(n) / (1 + n);
            double sinB = Math.Sin(B);
            double t = Math.Sinh(Atanh(sinB) - c * Atanh(c * sinB));
            double dl = L - par.Lo;
            double xi1 = Math.Atan2(t, Math.Cos(dl));
            double eta1 = Atanh(Math.Sin(dl) / Math.Sqrt(1 + t * t));
            double xi = xi1, eta = eta1;
            for (int j = 1; j <= 3; j++)
            {
                xi += alpha[j - 1] * Math.Sin(2 * j * xi1) * Math.Cosh(2 * j * eta1);
                eta += alpha[j - 1] * Math.Cos(2 * j * xi1) * Math.Sinh(2 * j * eta1);
            }
            x = par.NF + (North ? 0 : 10000000.0) + k0 * A * xi;
            y = par.EF + par.AddConstant + k0 * A * eta;
        }

        /// <summary>
        /// Grid x (north), y (east) back to geodetic B, L (radians); the inverse of Btox with the same
        /// parameters. H is set to the plane height h.
        /// </summary>
        public static void xtoB(ProjectionEnum model, double a, double f, QUADATIAProjPars par, double x, double y, double h, ref double B, ref double L, ref double H, bool North, bool Eath)
        {
            CheckModel(model);
            double k0 = par.Ko == 0 ? 1 : par.Ko;
            double n = f / (2 - f);
            double A = a / (1 + n) * (1 + n * n / 4 + n * n * n * n / 64);
            double[] beta = { n / 2 - 2 * n * n / 3 + 37 * n * n * n / 96, n * n / 48 + n * n * n / 15, 17 * n * n * n / 480 };
            double[] delta = { 2 * n - 2 * n * n / 3 - 2 * n * n * n, 7 * n * n / 3 - 8 * n * n * n / 5, 56 * n * n * n / 15 };
            double xi = (x - par.NF - (North ? 0 : 10000000.0)) / (k0 * A);
            double eta = (y - par.EF - par.AddConstant) / (k0 * A);
            double xi1 = xi, eta1 = eta;
            for (int j = 1; j <= 3; j++)
            {
                xi1 -= beta[j - 1] * Math.Sin(2 * j * xi) * Math.Cosh(2 * j * eta);
                eta1 -= beta[j - 1] * Math.Cos(2 * j * xi) * Math.Sinh(2 * j * eta);
            }
            double chi = Math.Asin(Math.Sin(xi1) / Math.Cosh(eta1));
            double b = chi;
            for (int j = 1; j <= 3; j++)
                b += delta[j - 1] * Math.Sin(2 * j * chi);
            // The series start is refined on the exact relation between the conformal latitude
            // chi and the geodetic latitude (isometric latitude psi, eccentricity e).
            double e = Math.Sqrt(f * (2 - f));
            double psi = Asinh(Math.Tan(chi));
            for (int i = 0; i < 10; i++)
                b = 2 * Math.Atan(Math.Exp(psi + e * Atanh(e * Math.Sin(b)))) - Math.PI / 2;
            B = b;
            L = par.Lo + Math.Atan2(Math.Sinh(eta1), Math.Cos(xi1));
            H = h;
        }

        private static void CheckModel(ProjectionEnum model)
        {
            switch (model)
            {
                case ProjectionEnum.Gauss:
                case ProjectionEnum.Transverse:
                case ProjectionEnum.WtsGauss:
                case ProjectionEnum.CGCS2000Gauss:
                case ProjectionEnum.UTM:
                    return;
                default:
                    throw new NotSupportedException("Projection " + model + " is not available in this stand-in of the coordinate library.");
            }
        }

        private static double Asinh(double v)
        {
            return Math.Log(v + Math.Sqrt(v * v + 1));
        }

        private static double Atanh(double v)
        {
            return 0.5 * Math.Log((1 + v) / (1 - v));
        }
    }

    /// <summary>
    /// Seven-parameter (Bursa-Wolf) datum shift: DX, DY, DZ in metres, rotations sWX, sWY, sWZ in
    /// arc seconds (coordinate-frame convention), K the scale change in ppm.
    /// </summary>
    public partial class QUADATIASevenPar
    {
        public double DX;
        public double DY;
        public double DZ;
        public double sWX;
        public double sWY;
        public double sWZ;
        public double K;

        public QUADATIASevenPar Clone()
        {
            return (QUADATIASevenPar)MemberwiseClone();
        }

        /// <summary>Shifts X, Y, Z of the source datum into the target datum; inverse goes back.</summary>
        public void Transform(ref double X, ref double Y, ref double Z, bool inverse)
        {
            double r = Math.PI / 180 / 3600;
            double ex = sWX * r, ey = sWY * r, ez = sWZ * r, m = K * 1e-6;
            if (!inverse)
            {
                double x = DX + (1 + m) * (X + ez * Y - ey * Z);
                double y = DY + (1 + m) * (-ez * X + Y + ex * Z);
                double z = DZ + (1 + m) * (ey * X - ex * Y + Z);
                X = x; Y = y; Z = z;
                return;
            }
            // Inverse of the small-angle matrix (its transpose to first order), applied after the
            // shift and scale are taken off, iterated so the round trip closes below a millimetre.
            double tx = X, ty = Y, tz = Z;
            double sx = (tx - DX) / (1 + m), sy = (ty - DY) / (1 + m), sz = (tz - DZ) / (1 + m);
            double gx = sx, gy = sy, gz = sz;
            for (int i = 0; i < 3; i++)
            {
                gx = sx - (ez * gy - ey * gz);
                gy = sy - (-ez * gx + ex * gz);
                gz = sz - (ey * gx - ex * gy);
            }
            X = gx; Y = gy; Z = gz;
        }
    }
}
