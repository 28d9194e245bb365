// Stands in for members of the outside HCollector.FunctionClass library that 046 uses: CoordConvert
// (a local transverse Mercator plane centred on a given longitude, for metre offsets around a
// point), HeaveCorrect (heave at a device off the motion
// sensor), the boat shape file (BoatShape/BoatObject) and SurveyFile (the survey line record file
// that the sounding, heading, attitude and GPS records are written to). Written from 046's callers.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using Collector;
using HCollector.DataSturct;

namespace HCollector.FunctionClass
{
    /// <summary>Gauss-Krueger (transverse Mercator) on WGS-84, scale 1 on the central meridian.</summary>
    internal static class TransverseMercator
    {
        const double A = 6378137.0, F = 1 / 298.257223563;

        static double E2 { get { return F * (2 - F); } }

        static double MeridianArc(double b)
        {
            double e2 = E2, e4 = e2 * e2, e6 = e4 * e2;
            return A * ((1 - e2 / 4 - 3 * e4 / 64 - 5 * e6 / 256) * b
                - (3 * e2 / 8 + 3 * e4 / 32 + 45 * e6 / 1024) * Math.Sin(2 * b)
                + (15 * e4 / 256 + 45 * e6 / 1024) * Math.Sin(4 * b)
                - (35 * e6 / 3072) * Math.Sin(6 * b));
        }

        /// <summary>Degrees to plane north x and east y (no false easting).</summary>
        public static void Forward(double B, double L, double L0, out double x, out double y)
        {
            double e2 = E2, ep2 = e2 / (1 - e2);
            double b = B * Math.PI / 180, l = (L - L0) * Math.PI / 180;
            double sinB = Math.Sin(b), cosB = Math.Cos(b), t = Math.Tan(b);
            double N = A / Math.Sqrt(1 - e2 * sinB * sinB), eta2 = ep2 * cosB * cosB;
            double m = l * cosB, m2 = m * m;
            x = MeridianArc(b) + N * t * m2 * (0.5 + m2 * (5 - t * t + 9 * eta2 + 4 * eta2 * eta2) / 24
                + m2 * m2 * (61 - 58 * t * t + Math.Pow(t, 4)) / 720);
            y = N * m * (1 + m2 * (1 - t * t + eta2) / 6
                + m2 * m2 * (5 - 18 * t * t + Math.Pow(t, 4) + 14 * eta2 - 58 * eta2 * t * t) / 120);
        }

        /// <summary>Plane north x and east y (no false easting) to degrees.</summary>
        public static void Inverse(double x, double y, double L0, out double B, out double L)
        {
            double e2 = E2, ep2 = e2 / (1 - e2);
            // Footpoint latitude: the latitude whose meridian arc is x, by Newton steps.
            double bf = x / A;
            for (int i = 0; i < 10; i++)
            {
                double s = Math.Sin(bf);
                double M = A * (1 - e2) / Math.Pow(1 - e2 * s * s, 1.5);
                bf += (x - MeridianArc(bf)) / M;
            }
            double sinB = Math.Sin(bf), cosB = Math.Cos(bf), t = Math.Tan(bf);
            double N = A / Math.Sqrt(1 - e2 * sinB * sinB), Mf = A * (1 - e2) / Math.Pow(1 - e2 * sinB * sinB, 1.5);
            double eta2 = ep2 * cosB * cosB, d = y / N, d2 = d * d;
            double b = bf - t * N / Mf * d2 * (0.5 - d2 * (5 + 3 * t * t + eta2 - 9 * eta2 * t * t) / 24
                + d2 * d2 * (61 + 90 * t * t + 45 * Math.Pow(t, 4)) / 720);
            double l = d * (1 - d2 * (1 + 2 * t * t + eta2) / 6 + d2 * d2 * (5 + 28 * t * t + 24 * Math.Pow(t, 4)) / 120) / cosB;
            B = b * 180 / Math.PI;
            L = L0 + l * 180 / Math.PI;
        }
    }

    /// <summary>A local plane whose central meridian is the given longitude, for offsets in metres.</summary>
    public partial class CoordConvert
    {
        private readonly double centralMeridian;

        public CoordConvert(double longitude)
        {
            centralMeridian = longitude;
        }

        /// <summary>Latitude/longitude (degrees) to plane north (dNorth) and east (dEast) in metres.</summary>
        public PointXY BLtoxy(double B, double L)
        {
            double x, y;
            TransverseMercator.Forward(B, L, centralMeridian, out x, out y);
            return new PointXY(x, y);
        }

        /// <summary>Plane north/east in metres back to latitude (dNorth) and longitude (dEast).</summary>
        public PointXY xyToBL(double x, double y)
        {
            double B, L;
            TransverseMercator.Inverse(x, y, centralMeridian, out B, out L);
            return new PointXY(B, L);
        }
    }

    /// <summary>Heave of the motion sensor carried to a device at a lever arm from it.</summary>
    public partial class HeaveCorrect
    {
        public double Heave;
        public double Pitch;
        public double Roll;

        /// <summary>
        /// Heave at the point (x forward, y starboard, h up) from the sensor: the sensor heave plus
        /// the vertical rise of that lever arm under pitch and roll (radians).
        /// </summary>
        public double Correct(double x, double y, double h)
        {
            double rise = x * Math.Sin(Pitch) + y * Math.Sin(Roll) * Math.Cos(Pitch)
                + h * (Math.Cos(Roll) * Math.Cos(Pitch) - 1);
            return Heave + rise;
        }
    }

    /// <summary>One element of a boat outline; its points are in the boat frame (metres from a corner).</summary>
    public partial class BoatObject
    {
        public Color Color = Color.Black;
    }

    public partial class BoatPolygon : BoatObject
    {
        public PointXY[] Points = new PointXY[0];
    }

    public partial class BoatLine : BoatObject
    {
        public PointXY[] Points = new PointXY[0];
    }

    public partial class BoatRound : BoatObject
    {
        public PointXY CenterPoint;
        public double Radius;
    }

    public partial class BoatText : BoatObject
    {
        public string Context = "";
        public PointXY Point;
    }

    public partial class BoatCircle : BoatObject
    {
        public PointXY CenterPoint;
        public double Radius;
    }

    /// <summary>
    /// Boat shape files. The file is text, one element a line: "POLYGON|LINE;R,G,B;n,e;n,e;..." or
    /// "CIRCLE;R,G,B;n,e;radius", numbers with the invariant culture.
    /// </summary>
    public static partial class BoatShape
    {
        /// <summary>The elements of the file; null when it cannot be read or holds none.</summary>
        public static BoatObject[] ReadFile(string filePath)
        {
            try
            {
                List<BoatObject> objects = new List<BoatObject>();
                foreach (string raw in File.ReadAllLines(filePath))
                {
                    string[] parts = raw.Trim().Split(';');
                    if (parts.Length < 3)
                        continue;
                    string[] rgb = parts[1].Split(',');
                    Color color = Color.FromArgb(int.Parse(rgb[0]), int.Parse(rgb[1]), int.Parse(rgb[2]));
                    string kind = parts[0].Trim().ToUpperInvariant();
                    if (kind == "CIRCLE")
                    {
                        BoatCircle c = new BoatCircle();
                        c.Color = color;
                        c.CenterPoint = ParsePoint(parts[2]);
                        c.Radius = double.Parse(parts[3], CultureInfo.InvariantCulture);
                        objects.Add(c);
                        continue;
                    }
                    List<PointXY> pts = new List<PointXY>();
                    for (int i = 2; i < parts.Length; i++)
                        pts.Add(ParsePoint(parts[i]));
                    if (kind == "POLYGON")
                        objects.Add(new BoatPolygon { Color = color, Points = pts.ToArray() });
                    else if (kind == "LINE")
                        objects.Add(new BoatLine { Color = color, Points = pts.ToArray() });
                }
                return objects.Count > 0 ? objects.ToArray() : null;
            }
            catch
            {
                return null;
            }
        }

        static PointXY ParsePoint(string text)
        {
            string[] ne = text.Split(',');
            return new PointXY(double.Parse(ne[0], CultureInfo.InvariantCulture), double.Parse(ne[1], CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// The shape scaled so that its extent is length by width (north by east), its corner at 0,0.
        /// </summary>
        public static BoatObject[] ResetBoatShape(BoatObject[] shape, double length, double width)
        {
            double minN = double.MaxValue, maxN = double.MinValue, minE = double.MaxValue, maxE = double.MinValue;
            foreach (BoatObject o in shape)
            {
                foreach (PointXY p in PointsOf(o))
                {
                    minN = Math.Min(minN, p.dNorth); maxN = Math.Max(maxN, p.dNorth);
                    minE = Math.Min(minE, p.dEast); maxE = Math.Max(maxE, p.dEast);
                }
            }
            if (minN > maxN)
                return shape;
            double sn = maxN > minN ? length / (maxN - minN) : 1, se = maxE > minE ? width / (maxE - minE) : 1;
            List<BoatObject> result = new List<BoatObject>();
            foreach (BoatObject o in shape)
            {
                if (o is BoatCircle)
                {
                    BoatCircle c = (BoatCircle)o;
                    result.Add(new BoatCircle { Color = c.Color, Radius = c.Radius * Math.Min(sn, se),
                        CenterPoint = new PointXY((c.CenterPoint.dNorth - minN) * sn, (c.CenterPoint.dEast - minE) * se) });
                    continue;
                }
                PointXY[] src = PointsOf(o), dst = new PointXY[src.Length];
                for (int i = 0; i < src.Length; i++)
                    dst[i] = new PointXY((src[i].dNorth - minN) * sn, (src[i].dEast - minE) * se);
                if (o is BoatPolygon)
                    result.Add(new BoatPolygon { Color = o.Color, Points = dst });
                else
                    result.Add(new BoatLine { Color = o.Color, Points = dst });
            }
            return result.ToArray();
        }

        static PointXY[] PointsOf(BoatObject o)
        {
            if (o is BoatPolygon) return ((BoatPolygon)o).Points;
            if (o is BoatLine) return ((BoatLine)o).Points;
            BoatCircle c = (BoatCircle)o;
            return new PointXY[] {
                new PointXY(c.CenterPoint.dNorth - c.Radius, c.CenterPoint.dEast - c.Radius),
                new PointXY(c.CenterPoint.dNorth + c.Radius, c.CenterPoint.dEast + c.Radius) };
        }
    }

    public static partial class ConvertTools
    {
        /// <summary>A GDI COLORREF (0x00BBGGRR) as a Color.</summary>
        public static Color RgbToColor(int rgb)
        {
            return Color.FromArgb(rgb & 0xFF, (rgb >> 8) & 0xFF, (rgb >> 16) & 0xFF);
        }

        /// <summary>
        /// Colour of a depth on a blue-to-red ramp from minDepth (blue) through green to maxDepth
        /// (red); depths outside the range take the end colour.
        /// </summary>
        public static Color GetDepthColor(double depth, double minDepth, double maxDepth)
        {
            double t = maxDepth > minDepth ? (depth - minDepth) / (maxDepth - minDepth) : 0;
            t = Math.Max(0, Math.Min(1, t));
            if (t < 0.5)
                return Color.FromArgb(0, (int)(255 * t * 2), (int)(255 * (1 - t * 2)));
            return Color.FromArgb((int)(255 * (t - 0.5) * 2), (int)(255 * (1 - (t - 0.5) * 2)), 0);
        }

        /// <summary>
        /// The arc of a DXF polyline segment from start to end with the given bulge (tan of a quarter
        /// of the included angle, positive counter-clockwise in x/y). Gives the centre, the radius,
        /// the start angle and the sweep in degrees, angles measured from dNorth towards dEast.
        /// </summary>
        public static void LWPolylineToArc(PointXY start, PointXY end, double bulge, ref PointXY center,
            ref double radius, ref double startAngle, ref double arcAngle)
        {
            double dx = end.dEast - start.dEast, dy = end.dNorth - start.dNorth;
            double chord = Math.Sqrt(dx * dx + dy * dy);
            if (bulge == 0 || chord == 0)
            {
                center = start;
                radius = 0;
                startAngle = 0;
                arcAngle = 0;
                return;
            }
            double included = 4 * Math.Atan(bulge);
            radius = Math.Abs(chord / (2 * Math.Sin(included / 2)));
            // The centre lies on the chord's perpendicular bisector, at the signed distance s.
            double s = chord / 2 / Math.Tan(included / 2);
            double mx = (start.dEast + end.dEast) / 2, my = (start.dNorth + end.dNorth) / 2;
            center = new PointXY(my + s * dx / chord, mx - s * dy / chord);
            startAngle = Math.Atan2(start.dEast - center.dEast, start.dNorth - center.dNorth) * 180 / Math.PI;
            if (startAngle < 0)
                startAngle += 360;
            // Counter-clockwise in x/y is clockwise from north towards east: the sweep changes sign.
            arcAngle = -included * 180 / Math.PI;
        }
    }

    /// <summary>
    /// Survey line records written into the framed survey file (SurveyFile.cs): each record is one packet
    /// holding a text line "kind,time,values...", numbers with the invariant culture. Kinds: D (sounding:
    /// flag, type, depths), H (heading), R (roll, pitch, heave, quality), G (latitude, longitude, height,
    /// quality, speed, satellites, PDOP).
    /// </summary>
    public partial class SurveyFile
    {
        /// <summary>The name, without folder and extension, of the file opened last; empty before any.</summary>
        public string RunlineName => Path.GetFileNameWithoutExtension(FilePath);

        public bool Write(SounderInfo record)
        {
            List<string> depths = new List<string>();
            foreach (double d in record.Depth)
                depths.Add(Num(d));
            return WriteLine("D", record.Time, record.Flag.ToString(CultureInfo.InvariantCulture), ((int)record.Type).ToString(CultureInfo.InvariantCulture), string.Join(",", depths.ToArray()));
        }

        public bool Write(HeadingInfo record)
        {
            return WriteLine("H", record.Time, Num(record.Heading), ((int)record.Quality).ToString(CultureInfo.InvariantCulture));
        }

        public bool Write(RPHInfo record)
        {
            return WriteLine("R", record.Time, Num(record.Roll), Num(record.Pitch), Num(record.Heave), ((int)record.Quality).ToString(CultureInfo.InvariantCulture));
        }

        public bool Write(GPSInfo record)
        {
            return WriteLine("G", record.Time, Num(record.Latitude), Num(record.Longitude), Num(record.Heigh),
                ((int)record.Quality).ToString(CultureInfo.InvariantCulture), Num(record.Speed),
                record.StarNum.ToString(CultureInfo.InvariantCulture), Num(record.PDOP));
        }

        static string Num(double value)
        {
            return value.ToString("R", CultureInfo.InvariantCulture);
        }

        private bool WriteLine(string kind, DateTime time, params string[] values)
        {
            if (!IsOpen)
                return false;
            try
            {
                WriteBuffer(MakePacket(Encoding.UTF8.GetBytes(kind + "," + time.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + "," + string.Join(",", values))));
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}

namespace cJxwT5Abi5ieaPFhYb
{
    /// <summary>Obfuscator runtime start-up hook: does no work for any job.</summary>
    public static partial class VGBw0HDkD6ecRxNgrT
    {
        public static void SOBcEbQz0AlJ9()
        {
        }
    }
}

namespace btFy13pd5uf4WC4h18
{
    /// <summary>
    /// Hidden-string lookup: nothing is decoded here and no decoder is written. It returns the id's
    /// own digits, which are no decoded text but keep the keys distinct.
    /// </summary>
    public partial class kgbOBx7BanbFa22Hp9
    {
        public static string ol99ukmDA(int id)
        {
            return id.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}

namespace HCollector.FunctionClass
{
    /// <summary>Facts about the project: its number names the plan-line cache file.</summary>
    public partial class ProjectInfoParam
    {
        public string ProjectNumber = "";
    }

    public partial class HiMaxTask
    {
        public ProjectInfoParam ProjectInfo = new ProjectInfoParam();
    }
}
