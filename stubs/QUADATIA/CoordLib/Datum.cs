// Stand-in for the outside coordinate library QUADATIA.CoordLib: the datum parameter set
// (QUADATIADatumPar and its parts: ellipsoids, projection, seven parameters, plane and height
// corrections, grid headers), its text file (Save2File / DatumReader) and the index helpers that
// the datum editor (009) uses to fill its lists. Written from the callers in 009, 026 and 006.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;

namespace QUADATIA.CoordLib
{
    /// <summary>How a grid shift is extended past the grid: directly, by a shift, by a regional fit.</summary>
    public enum ExpandMethod
    {
        EXP_DIRECT = 0,
        EXP_TRANSLATION = 1,
        EXP_REGIONAL = 2,
        EXP_UNKNOWN = 3,
        Expand = 0,
        Shift = 1,
        Deformation = 2
    }

    /// <summary>An ellipsoid: A (semi-major axis, m) and F (flattening); the other names are aliases.</summary>
    public partial class QUADATIAEllipser
    {
        public string Name = "";
        public double A;
        public double F;

        public double Major { get { return A; } set { A = value; } }
        public double pid { get { return A; } set { A = value; } }
        public double Oblate { get { return F; } set { F = value; } }
        public double pea { get { return F; } set { F = value; } }

        public QUADATIAEllipser() { }

        public QUADATIAEllipser(string name, double a, double inverseF)
        {
            Name = name;
            A = a;
            F = 1 / inverseF;
        }

        public void Set(QUADATIAEllipser other)
        {
            Name = other.Name;
            A = other.A;
            F = other.F;
        }
    }

    /// <summary>
    /// Projection parameters. szLo (central meridian), szBo, szBc, szB1, szB2 are angle or number
    /// texts as typed; Lo is the central meridian in radians read from szLo (decimal degrees).
    /// </summary>
    public partial class QUADATIAProjPars
    {
        public string szLo = "117";
        public string szBc = "0";
        public string szBo = "0";
        public string szB1 = "0";
        public string szB2 = "0";
        public double NF;
        public double EF = 500000;
        public double Ko = 1;
        public double PH;
        public bool bAdd;
        public bool North = true;
        public bool Eath;

        public double Lo
        {
            get { return Coord.GetRadian(0, szLo, true); }
            set { szLo = (value * 180 / Math.PI).ToString("R", CultureInfo.InvariantCulture); }
        }

        /// <summary>The added constant (szBo, e.g. the zone number times 1 000 000) when bAdd is set.</summary>
        public double AddConstant
        {
            get
            {
                double v;
                return bAdd && double.TryParse(szBo, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : 0;
            }
        }
    }

    /// <summary>
    /// Four-parameter plane transform: shift DX (north), DY (east), scale K, rotation szT (d.mmss)
    /// about the origin X0, Y0.
    /// </summary>
    public partial class QUADATIAFourPar
    {
        public double DX;
        public double DY;
        public double K = 1;
        public string szT = "0";
        public double X0;
        public double Y0;

        public void Apply(ref double x, ref double y)
        {
            double t = Coord.GetRadian(1, szT, false);
            double k = K == 0 ? 1 : K;
            double dx = x - X0, dy = y - Y0;
            x = X0 + DX + k * (dx * Math.Cos(t) - dy * Math.Sin(t));
            y = Y0 + DY + k * (dx * Math.Sin(t) + dy * Math.Cos(t));
        }
    }

    /// <summary>Height fitting coefficients: h' = h + A + B dx + C dy + D dx² + E dy² + F dx dy.</summary>
    public partial class QUADATIAHeightPar
    {
        public double A, B, C, D, E, F, X0, Y0;
    }

    /// <summary>Height parameters of the TGO (THPs) and free (FHPs) height models.</summary>
    public partial class QUADATIAHeightModelPar
    {
        public double H0, Kb, Kl, N0, E0;
        public string szB0 = "0";
        public string szL0 = "0";
    }

    /// <summary>The header of a grid file (plane or height grid).</summary>
    public partial class QUADATIAGridHead
    {
        public string FileName = "";
        public string szEllips = "";
        public double StartB, StartL, EndB, EndL, StepB, StepL, FB0, HT0;
        public int Rows, Cols;
        public double AA, BB, Blat, dLat0, dLon0, dLatStep, dLonStep;
        public string szAA = "", szBB = "", szLat0 = "", szLon0 = "", szLatStep = "", szLonStep = "";
        public string szMinB = "", szMinL = "", szMaxB = "", szMaxL = "", szStepB = "", szStepL = "", szUnit = "";
    }

    /// <summary>Header of a binary grid (ZHD BIN): latitude/longitude bounds, counts and steps.</summary>
    public partial class ZHDBINHead
    {
        public string Name = "";
        public double GLAMN, GLAMX, GLOMN, GLOMX, DLA, DLO;
        public int NLA, NLO;
        public string szGLAMN = "", szGLAMX = "", szGLOMN = "", szGLOMX = "", szDLA = "", szDLO = "";
    }

    /// <summary>One axis of a plane polynomial fit.</summary>
    public partial class PolyFitAxis
    {
        public double OriRso, OriCsni, R = 1, A1, A2, A3, A4, A5;
    }

    /// <summary>
    /// Plane polynomial fit: with u = (north - N.OriRso)/R and v = (east - E.OriRso)/R, each target
    /// axis is OriCsni + A1 u + A2 v + A3 u² + A4 u v + A5 v².
    /// </summary>
    public partial class ParaPolyFit
    {
        public PolyFitAxis N = new PolyFitAxis();
        public PolyFitAxis E = new PolyFitAxis();

        public void Apply(ref double north, ref double east)
        {
            double u = (north - N.OriRso) / (N.R == 0 ? 1 : N.R);
            double v = (east - E.OriRso) / (E.R == 0 ? 1 : E.R);
            double n2 = N.OriCsni + N.A1 * u + N.A2 * v + N.A3 * u * u + N.A4 * u * v + N.A5 * v * v;
            double e2 = E.OriCsni + E.A1 * u + E.A2 * v + E.A3 * u * u + E.A4 * u * v + E.A5 * v * v;
            north = n2;
            east = e2;
        }

        public ParaPolyFit Clone()
        {
            ParaPolyFit c = new ParaPolyFit();
            c.N = N.Copy();
            c.E = E.Copy();
            return c;
        }
    }

    public partial class PolyFitAxis
    {
        public PolyFitAxis Copy() { return (PolyFitAxis)MemberwiseClone(); }
    }

    /// <summary>One axis of the regression: a bilinear term A00 + A10 B + A01 L + A11 B L.</summary>
    public partial class PolyRegressionAxis
    {
        public double A00, A01, A10, A11;

        public double Value(double b, double l)
        {
            return A00 + A10 * b + A01 * l + A11 * b * l;
        }
    }

    /// <summary>
    /// Regression datum conversion: corrections in metres to north (N), east (E) and height (U),
    /// each bilinear in latitude and longitude (degrees).
    /// </summary>
    public partial class ParaPolyRegression
    {
        public PolyRegressionAxis N = new PolyRegressionAxis();
        public PolyRegressionAxis E = new PolyRegressionAxis();
        public PolyRegressionAxis U = new PolyRegressionAxis();

        public ParaPolyRegression Clone()
        {
            ParaPolyRegression c = new ParaPolyRegression();
            c.N.A00 = N.A00; c.N.A01 = N.A01; c.N.A10 = N.A10; c.N.A11 = N.A11;
            c.E.A00 = E.A00; c.E.A01 = E.A01; c.E.A10 = E.A10; c.E.A11 = E.A11;
            c.U.A00 = U.A00; c.U.A01 = U.A01; c.U.A10 = U.A10; c.U.A11 = U.A11;
            return c;
        }
    }

    /// <summary>Offsets of the antenna (truck) from the reference point: dx north, dy east, dh up.</summary>
    public partial class TruckPoint
    {
        public double dx;
        public double dy;
        public double dh;
    }

    /// <summary>The editor's working lists: the known ellipsoids.</summary>
    public partial class QUADATIATempPar
    {
        public QUADATIAEllipser[] pEllipser = DatumReader.DefaultEllipses();
    }

    /// <summary>Names of the projection list entries (the library's own projection numbering).</summary>
    public partial class QUADATIACoordConvert
    {
        public enum Projection
        {
            Pj_3Strip = 0,
            Custom = 1,
            Gauss = 2,
            Pj_45Strip = 3,
            SweDish = 4,
            Pj_6Strip = 5,
            Danmak = 6,
            Pj_1dot5Strip = 7,
            UTM = 8,
            Austria = 9,
            StateGrid = 10
        }
    }

    public static partial class CoordConvert
    {
        /// <summary>A short description of a projection number (QUADATIACoordConvert.Projection).</summary>
        public static string sProjectionDesc(short projection)
        {
            switch ((QUADATIACoordConvert.Projection)projection)
            {
                case QUADATIACoordConvert.Projection.Pj_3Strip: return "高斯投影3度带";
                case QUADATIACoordConvert.Projection.Gauss: return "高斯投影";
                case QUADATIACoordConvert.Projection.Pj_45Strip: return "高斯投影4.5度带";
                case QUADATIACoordConvert.Projection.SweDish: return "Swedish";
                case QUADATIACoordConvert.Projection.Pj_6Strip: return "高斯投影6度带";
                case QUADATIACoordConvert.Projection.Danmak: return "Danish";
                case QUADATIACoordConvert.Projection.Pj_1dot5Strip: return "高斯投影1.5度带";
                case QUADATIACoordConvert.Projection.UTM: return "UTM";
                case QUADATIACoordConvert.Projection.Austria: return "Austria";
                case QUADATIACoordConvert.Projection.StateGrid: return "State Plane";
                default: return "自定义";
            }
        }
    }

    /// <summary>Maps a datum's settings to the positions of the editor's lists.</summary>
    public static partial class CoordProjConvert
    {
        public static int GetSourceEllipseIndex(QUADATIADatumPar par) { return Math.Max(0, DatumReader.EllipseIndex(par.SourceEllipsoid)); }
        public static int GetLocalEllipseIndex(QUADATIADatumPar par) { return Math.Max(0, DatumReader.EllipseIndex(par.LocalEllipsoid)); }
        public static int GetProjMethodIndex(int prjnumber) { return Math.Min(Math.Max(prjnumber, 0), 12); }
        public static int GetCoordSysIndex(QUADATIADatumPar par) { return (int)par.DatumConvert; }
        public static int GetProjBeltIndex(QUADATIADatumPar par) { return (int)par.Pane; }
        public static int GetHeightFix(QUADATIADatumPar par) { return (int)par.HighModel; }
        public static int GetSEllispeParSet(QUADATIADatumPar par) { return (int)par.HFix; }
    }
}
