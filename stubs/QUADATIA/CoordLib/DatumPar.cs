// Stand-in for the outside coordinate library QUADATIA.CoordLib: QUADATIADatumPar (one datum: the
// source and local ellipsoids, projection, datum conversion, plane and height corrections, grid
// file names) with its text file, and DatumReader (reads that file back, grid headers, the
// ellipsoid list). The file is "key=value" lines under [SECTION] headings, numbers in the
// invariant culture; reading stops at [END], so lines a caller appends after it are left to it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;

namespace QUADATIA.CoordLib
{
    public partial class QUADATIADatumPar
    {
        public int nVersion = 17;
        public QUADATIAEllipser Ellipsoid = new QUADATIAEllipser("WGS84", 6378137.0, 298.257223563);
        public QUADATIAEllipser IEllipsoid = new QUADATIAEllipser("WGS84", 6378137.0, 298.257223563);
        public QUADATIAEllipser EllipsoidPar = new QUADATIAEllipser("WGS84", 6378137.0, 298.257223563);
        public QUADATIAProjPars PPs = new QUADATIAProjPars();
        public QUADATIASevenPar SPs = new QUADATIASevenPar();
        public ParaPolyRegression PolyRegression = new ParaPolyRegression();
        public ParaPolyFit PolyFit = new ParaPolyFit();
        public QUADATIAFourPar FPs = new QUADATIAFourPar();
        public QUADATIAFourPar TFPs = new QUADATIAFourPar();
        public QUADATIAFourPar FFPs = new QUADATIAFourPar();
        public QUADATIAHeightPar HPs = new QUADATIAHeightPar();
        public QUADATIAHeightModelPar THPs = new QUADATIAHeightModelPar();
        public QUADATIAHeightModelPar FHPs = new QUADATIAHeightModelPar();
        public QUADATIAGridHead pHFixGrid = new QUADATIAGridHead();
        public QUADATIAGridHead pXYGrid = new QUADATIAGridHead();
        public int prjnumber;
        public Coord.ConvertEnum DatumConvert;
        public Coord.PaneEnum Pane;
        public Coord.HighEnum HighModel;
        public Coord.HFixEnum HFix;
        public string XYGridFile = "";
        public string XYGridFile2 = "";
        public string BGridFile = "";
        public string LGridFile = "";
        public string SHeadFile = "";
        public int helmertformula;
        public int e2formula;
        public int processingmode;
        public int IsEncrypted;
        public int IsEnable2ndXYGrid;
        public int IsEnableBGrid;
        public int IsEnableLGrid;
        public ExpandMethod expandmethod;

        /// <summary>Name of the source (GNSS) ellipsoid; a known name also sets its axis and flattening.</summary>
        public string SourceEllipsoid
        {
            get { return Ellipsoid.Name; }
            set { SetEllipsoid(Ellipsoid, value); }
        }

        /// <summary>Name of the local ellipsoid the grid is computed on.</summary>
        public string LocalEllipsoid
        {
            get { return IEllipsoid.Name; }
            set { SetEllipsoid(IEllipsoid, value); }
        }

        public double SEAxis { get { return Ellipsoid.A; } set { Ellipsoid.A = value; } }
        public double SEOblate { get { return Ellipsoid.F; } set { Ellipsoid.F = value; } }
        public double LEAxis { get { return IEllipsoid.A; } set { IEllipsoid.A = value; } }
        public double LEOblate { get { return IEllipsoid.F; } set { IEllipsoid.F = value; } }

        public QUADATIACoordConvert.Projection Projection { get { return (QUADATIACoordConvert.Projection)prjnumber; } }
        public int ProjModel { get { return prjnumber; } set { prjnumber = value; } }
        public int PaneModel { get { return (int)Pane; } set { Pane = (Coord.PaneEnum)value; } }
        public int HeightFix { get { return (int)HighModel; } set { HighModel = (Coord.HighEnum)value; } }
        public int HeightModel { get { return (int)HighModel; } set { HighModel = (Coord.HighEnum)value; } }
        public int HCaluse { get { return (int)HFix; } set { HFix = (Coord.HFixEnum)value; } }
        public int HFixModel { get { return (int)HFix; } set { HFix = (Coord.HFixEnum)value; } }
        public string HFixFile { get { return SHeadFile; } set { SHeadFile = value; } }
        public string HFit { get { return SHeadFile; } set { SHeadFile = value; } }
        public string HGridFile { get { return SHeadFile; } set { SHeadFile = value; } }
        public string GetGridFile { get { return XYGridFile; } }
        public int SouceEllips { get { return Math.Max(0, DatumReader.EllipseIndex(SourceEllipsoid)); } }
        public int LocalEllips { get { return Math.Max(0, DatumReader.EllipseIndex(LocalEllipsoid)); } }

        public void SetProjectionEnum(int index) { prjnumber = index; }
        public void SetConvertEnum(int index) { DatumConvert = (Coord.ConvertEnum)index; }
        public void AddHPars(Coord.HFixEnum clause) { HFix = clause; }

        private static void SetEllipsoid(QUADATIAEllipser target, string name)
        {
            target.Name = name ?? "";
            int i = DatumReader.EllipseIndex(target.Name);
            if (i >= 0)
                target.Set(DatumReader.DefaultEllipses()[i]);
        }

        /// <summary>
        /// Writes the datum to writer as [SECTION] / key=value lines ending with [END]. reader is not
        /// read; withHead writes the leading [QUADATIA DATUM] line.
        /// </summary>
        public void Save2File(StreamWriter writer, StreamReader reader, bool withHead)
        {
            foreach (string line in ToLines(withHead))
                writer.WriteLine(line);
        }

        internal List<string> ToLines(bool withHead)
        {
            List<string> l = new List<string>();
            if (withHead)
                l.Add("[QUADATIA DATUM]");
            Add(l, "Version", nVersion);
            l.Add("[ELLIPSOID]");
            l.Add("SourceEllipsoid=" + SourceEllipsoid);
            Add(l, "SEAxis", SEAxis); Add(l, "SEOblate", SEOblate);
            l.Add("LocalEllipsoid=" + LocalEllipsoid);
            Add(l, "LEAxis", LEAxis); Add(l, "LEOblate", LEOblate);
            l.Add("[PROJECTION]");
            Add(l, "Projection", prjnumber);
            l.Add("Lo=" + PPs.szLo); l.Add("Bc=" + PPs.szBc); l.Add("Bo=" + PPs.szBo);
            l.Add("B1=" + PPs.szB1); l.Add("B2=" + PPs.szB2);
            Add(l, "NF", PPs.NF); Add(l, "EF", PPs.EF); Add(l, "Ko", PPs.Ko); Add(l, "PH", PPs.PH);
            l.Add("Add=" + PPs.bAdd); l.Add("North=" + PPs.North); l.Add("Eath=" + PPs.Eath);
            l.Add("[CONVERT]");
            Add(l, "Convert", (int)DatumConvert);
            Add(l, "DX", SPs.DX); Add(l, "DY", SPs.DY); Add(l, "DZ", SPs.DZ);
            Add(l, "WX", SPs.sWX); Add(l, "WY", SPs.sWY); Add(l, "WZ", SPs.sWZ); Add(l, "K", SPs.K);
            AddAxis(l, "RN", PolyRegression.N); AddAxis(l, "RE", PolyRegression.E); AddAxis(l, "RU", PolyRegression.U);
            l.Add("[PANE]");
            Add(l, "Pane", (int)Pane);
            AddFour(l, "FP", FPs); AddFour(l, "TFP", TFPs); AddFour(l, "FFP", FFPs);
            AddAxis(l, "PFN", PolyFit.N); AddAxis(l, "PFE", PolyFit.E);
            l.Add("XYGridFile=" + XYGridFile); l.Add("XYGridFile2=" + XYGridFile2);
            l.Add("BGridFile=" + BGridFile); l.Add("LGridFile=" + LGridFile);
            l.Add("[HEIGHT]");
            Add(l, "HighModel", (int)HighModel); Add(l, "HFix", (int)HFix);
            Add(l, "HA", HPs.A); Add(l, "HB", HPs.B); Add(l, "HC", HPs.C); Add(l, "HD", HPs.D);
            Add(l, "HE", HPs.E); Add(l, "HF", HPs.F); Add(l, "HX0", HPs.X0); Add(l, "HY0", HPs.Y0);
            AddModel(l, "THP", THPs); AddModel(l, "FHP", FHPs);
            l.Add("HeightFile=" + SHeadFile);
            l.Add("[OPTIONS]");
            Add(l, "Helmert", helmertformula); Add(l, "E2Formula", e2formula); Add(l, "ProcessingMode", processingmode);
            Add(l, "Encrypted", IsEncrypted); Add(l, "Enable2ndXYGrid", IsEnable2ndXYGrid);
            Add(l, "EnableBGrid", IsEnableBGrid); Add(l, "EnableLGrid", IsEnableLGrid);
            Add(l, "ExpandMethod", (int)expandmethod);
            l.Add("[END]");
            return l;
        }

        private static void Add(List<string> l, string key, double v) { l.Add(key + "=" + v.ToString("R", CultureInfo.InvariantCulture)); }
        private static void Add(List<string> l, string key, int v) { l.Add(key + "=" + v.ToString(CultureInfo.InvariantCulture)); }

        private static void AddAxis(List<string> l, string p, PolyRegressionAxis a)
        {
            Add(l, p + ".A00", a.A00); Add(l, p + ".A01", a.A01); Add(l, p + ".A10", a.A10); Add(l, p + ".A11", a.A11);
        }

        private static void AddAxis(List<string> l, string p, PolyFitAxis a)
        {
            Add(l, p + ".OriRso", a.OriRso); Add(l, p + ".OriCsni", a.OriCsni); Add(l, p + ".R", a.R);
            Add(l, p + ".A1", a.A1); Add(l, p + ".A2", a.A2); Add(l, p + ".A3", a.A3); Add(l, p + ".A4", a.A4); Add(l, p + ".A5", a.A5);
        }

        private static void AddFour(List<string> l, string p, QUADATIAFourPar f)
        {
            Add(l, p + ".DX", f.DX); Add(l, p + ".DY", f.DY); Add(l, p + ".K", f.K);
            l.Add(p + ".T=" + f.szT); Add(l, p + ".X0", f.X0); Add(l, p + ".Y0", f.Y0);
        }

        private static void AddModel(List<string> l, string p, QUADATIAHeightModelPar m)
        {
            Add(l, p + ".H0", m.H0); Add(l, p + ".Kb", m.Kb); Add(l, p + ".Kl", m.Kl);
            Add(l, p + ".N0", m.N0); Add(l, p + ".E0", m.E0);
            l.Add(p + ".B0=" + m.szB0); l.Add(p + ".L0=" + m.szL0);
        }

        /// <summary>Fills this datum from the key=value lines (as Save2File writes them).</summary>
        internal void FromValues(Dictionary<string, string> v)
        {
            Func<string, double, double> d = (k, def) =>
            {
                string s;
                double r;
                return v.TryGetValue(k, out s) && double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out r) ? r : def;
            };
            Func<string, int, int> n = (k, def) => (int)d(k, def);
            Func<string, string, string> t = (k, def) => { string s; return v.TryGetValue(k, out s) ? s : def; };
            Func<string, bool, bool> b = (k, def) => { string s; bool r; return v.TryGetValue(k, out s) && bool.TryParse(s, out r) ? r : def; };

            nVersion = n("Version", nVersion);
            Ellipsoid.Name = t("SourceEllipsoid", Ellipsoid.Name);
            SEAxis = d("SEAxis", SEAxis); SEOblate = d("SEOblate", SEOblate);
            IEllipsoid.Name = t("LocalEllipsoid", IEllipsoid.Name);
            LEAxis = d("LEAxis", LEAxis); LEOblate = d("LEOblate", LEOblate);
            prjnumber = n("Projection", prjnumber);
            PPs.szLo = t("Lo", PPs.szLo); PPs.szBc = t("Bc", PPs.szBc); PPs.szBo = t("Bo", PPs.szBo);
            PPs.szB1 = t("B1", PPs.szB1); PPs.szB2 = t("B2", PPs.szB2);
            PPs.NF = d("NF", PPs.NF); PPs.EF = d("EF", PPs.EF); PPs.Ko = d("Ko", PPs.Ko); PPs.PH = d("PH", PPs.PH);
            PPs.bAdd = b("Add", PPs.bAdd); PPs.North = b("North", PPs.North); PPs.Eath = b("Eath", PPs.Eath);
            DatumConvert = (Coord.ConvertEnum)n("Convert", (int)DatumConvert);
            SPs.DX = d("DX", SPs.DX); SPs.DY = d("DY", SPs.DY); SPs.DZ = d("DZ", SPs.DZ);
            SPs.sWX = d("WX", SPs.sWX); SPs.sWY = d("WY", SPs.sWY); SPs.sWZ = d("WZ", SPs.sWZ); SPs.K = d("K", SPs.K);
            foreach (KeyValuePair<string, PolyRegressionAxis> a in new Dictionary<string, PolyRegressionAxis> { { "RN", PolyRegression.N }, { "RE", PolyRegression.E }, { "RU", PolyRegression.U } })
            {
                a.Value.A00 = d(a.Key + ".A00", a.Value.A00); a.Value.A01 = d(a.Key + ".A01", a.Value.A01);
                a.Value.A10 = d(a.Key + ".A10", a.Value.A10); a.Value.A11 = d(a.Key + ".A11", a.Value.A11);
            }
            Pane = (Coord.PaneEnum)n("Pane", (int)Pane);
            foreach (KeyValuePair<string, QUADATIAFourPar> f in new Dictionary<string, QUADATIAFourPar> { { "FP", FPs }, { "TFP", TFPs }, { "FFP", FFPs } })
            {
                f.Value.DX = d(f.Key + ".DX", f.Value.DX); f.Value.DY = d(f.Key + ".DY", f.Value.DY);
                f.Value.K = d(f.Key + ".K", f.Value.K); f.Value.szT = t(f.Key + ".T", f.Value.szT);
                f.Value.X0 = d(f.Key + ".X0", f.Value.X0); f.Value.Y0 = d(f.Key + ".Y0", f.Value.Y0);
            }
            foreach (KeyValuePair<string, PolyFitAxis> a in new Dictionary<string, PolyFitAxis> { { "PFN", PolyFit.N }, { "PFE", PolyFit.E } })
            {
                a.Value.OriRso = d(a.Key + ".OriRso", a.Value.OriRso); a.Value.OriCsni = d(a.Key + ".OriCsni", a.Value.OriCsni);
                a.Value.R = d(a.Key + ".R", a.Value.R); a.Value.A1 = d(a.Key + ".A1", a.Value.A1);
                a.Value.A2 = d(a.Key + ".A2", a.Value.A2); a.Value.A3 = d(a.Key + ".A3", a.Value.A3);
                a.Value.A4 = d(a.Key + ".A4", a.Value.A4); a.Value.A5 = d(a.Key + ".A5", a.Value.A5);
            }
            XYGridFile = t("XYGridFile", XYGridFile); XYGridFile2 = t("XYGridFile2", XYGridFile2);
            BGridFile = t("BGridFile", BGridFile); LGridFile = t("LGridFile", LGridFile);
            HighModel = (Coord.HighEnum)n("HighModel", (int)HighModel); HFix = (Coord.HFixEnum)n("HFix", (int)HFix);
            HPs.A = d("HA", HPs.A); HPs.B = d("HB", HPs.B); HPs.C = d("HC", HPs.C); HPs.D = d("HD", HPs.D);
            HPs.E = d("HE", HPs.E); HPs.F = d("HF", HPs.F); HPs.X0 = d("HX0", HPs.X0); HPs.Y0 = d("HY0", HPs.Y0);
            foreach (KeyValuePair<string, QUADATIAHeightModelPar> m in new Dictionary<string, QUADATIAHeightModelPar> { { "THP", THPs }, { "FHP", FHPs } })
            {
                m.Value.H0 = d(m.Key + ".H0", m.Value.H0); m.Value.Kb = d(m.Key + ".Kb", m.Value.Kb);
                m.Value.Kl = d(m.Key + ".Kl", m.Value.Kl); m.Value.N0 = d(m.Key + ".N0", m.Value.N0);
                m.Value.E0 = d(m.Key + ".E0", m.Value.E0);
                m.Value.szB0 = t(m.Key + ".B0", m.Value.szB0); m.Value.szL0 = t(m.Key + ".L0", m.Value.szL0);
            }
            SHeadFile = t("HeightFile", SHeadFile);
            helmertformula = n("Helmert", helmertformula); e2formula = n("E2Formula", e2formula);
            processingmode = n("ProcessingMode", processingmode); IsEncrypted = n("Encrypted", IsEncrypted);
            IsEnable2ndXYGrid = n("Enable2ndXYGrid", IsEnable2ndXYGrid);
            IsEnableBGrid = n("EnableBGrid", IsEnableBGrid); IsEnableLGrid = n("EnableLGrid", IsEnableLGrid);
            expandmethod = (ExpandMethod)n("ExpandMethod", (int)expandmethod);
        }
    }

    public static partial class DatumReader
    {
        /// <summary>The ellipsoids the library knows: name, semi-major axis, inverse flattening.</summary>
        public static QUADATIAEllipser[] DefaultEllipses()
        {
            return new QUADATIAEllipser[]
            {
                new QUADATIAEllipser("WGS84", 6378137.0, 298.257223563),
                new QUADATIAEllipser("CGCS2000", 6378137.0, 298.257222101),
                new QUADATIAEllipser("Beijing54", 6378245.0, 298.3),
                new QUADATIAEllipser("Xian80", 6378140.0, 298.257),
                new QUADATIAEllipser("GRS80", 6378137.0, 298.257222101),
                new QUADATIAEllipser("International 1924", 6378388.0, 297.0),
                new QUADATIAEllipser("Clarke 1866", 6378206.4, 294.9786982),
                new QUADATIAEllipser("Bessel 1841", 6377397.155, 299.1528128),
            };
        }

        /// <summary>Position of a known ellipsoid name, or -1.</summary>
        public static int EllipseIndex(string name)
        {
            QUADATIAEllipser[] list = DefaultEllipses();
            for (int i = 0; i < list.Length; i++)
            {
                if (string.Equals(list[i].Name, name, StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Reads an ellipsoid list file: elements with Name, A and InvF (inverse flattening)
        /// attributes. A missing or unreadable file gives the built-in list.
        /// </summary>
        public static QUADATIAEllipser[] ReadEllipses(string path)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(path);
                List<QUADATIAEllipser> list = new List<QUADATIAEllipser>();
                foreach (XmlElement e in doc.DocumentElement.ChildNodes.OfElements())
                {
                    list.Add(new QUADATIAEllipser(e.GetAttribute("Name"),
                        double.Parse(e.GetAttribute("A"), CultureInfo.InvariantCulture),
                        double.Parse(e.GetAttribute("InvF"), CultureInfo.InvariantCulture)));
                }
                return list.Count > 0 ? list.ToArray() : DefaultEllipses();
            }
            catch
            {
                return DefaultEllipses();
            }
        }

        private static IEnumerable<XmlElement> OfElements(this XmlNodeList nodes)
        {
            foreach (XmlNode node in nodes)
            {
                if (node is XmlElement)
                    yield return (XmlElement)node;
            }
        }

        /// <summary>
        /// Reads a datum file written by Save2File. ok is false (and a default datum returned) when
        /// the file is missing or holds no datum. geoPath is the datum folder (not needed to read).
        /// </summary>
        public static QUADATIADatumPar ReadDatumPar(string path, out bool ok, string geoPath)
        {
            QUADATIADatumPar par = new QUADATIADatumPar();
            ok = false;
            try
            {
                using (StreamReader reader = new StreamReader(path))
                    ok = Read(reader, par);
            }
            catch
            {
                ok = false;
            }
            return par;
        }

        /// <summary>Reads datum lines from reader into par up to [END]; false when there were none.</summary>
        public static bool Read(TextReader reader, QUADATIADatumPar par)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                string s = line.Trim();
                if (s == "[END]")
                    break;
                int eq = s.IndexOf('=');
                if (!s.StartsWith("[") && eq > 0)
                    values[s.Substring(0, eq)] = s.Substring(eq + 1);
            }
            if (!values.ContainsKey("Version"))
                return false;
            par.FromValues(values);
            return true;
        }

        /// <summary>
        /// Reads the header line of the plane grid file par.XYGridFile in folder path: ellipsoid
        /// name, a, b, lat0, lon0, lat step, lon step, rows, cols (degrees; blank separated).
        /// </summary>
        public static bool GetXYGridHead(string path, ref QUADATIADatumPar par)
        {
            string[] f = HeadFields(path, par.XYGridFile);
            if (f == null)
                return false;
            QUADATIAGridHead g = par.pXYGrid;
            g.FileName = par.XYGridFile;
            g.szEllips = f[0];
            g.AA = Num(f[1]); g.BB = Num(f[2]); g.dLat0 = Num(f[3]); g.dLon0 = Num(f[4]);
            g.dLatStep = Num(f[5]); g.dLonStep = Num(f[6]); g.Rows = (int)Num(f[7]); g.Cols = (int)Num(f[8]);
            g.Blat = g.dLat0 + g.dLatStep * (g.Rows - 1);
            return true;
        }

        /// <summary>Reads the header line of the height grid file par.SHeadFile, laid out as GetXYGridHead's.</summary>
        public static bool GetHGridHead(string path, ref QUADATIADatumPar par)
        {
            string[] f = HeadFields(path, par.SHeadFile);
            if (f == null)
                return false;
            QUADATIAGridHead g = par.pHFixGrid;
            g.FileName = par.SHeadFile;
            g.szEllips = f[0];
            g.szAA = f[1]; g.szBB = f[2]; g.szLat0 = f[3]; g.szLon0 = f[4]; g.szLatStep = f[5]; g.szLonStep = f[6];
            g.Rows = (int)Num(f[7]); g.Cols = (int)Num(f[8]);
            g.StartB = Num(f[3]); g.StartL = Num(f[4]); g.StepB = Num(f[5]); g.StepL = Num(f[6]);
            g.EndB = g.StartB + g.StepB * (g.Rows - 1); g.EndL = g.StartL + g.StepL * (g.Cols - 1);
            g.Blat = g.EndB;
            return true;
        }

        private static string[] HeadFields(string folder, string file)
        {
            try
            {
                string first;
                using (StreamReader r = new StreamReader(Path.Combine(folder ?? "", file ?? "")))
                    first = r.ReadLine();
                string[] f = (first ?? "").Split(new char[] { ' ', '\t', ',' }, StringSplitOptions.RemoveEmptyEntries);
                return f.Length >= 9 ? f : null;
            }
            catch
            {
                return null;
            }
        }

        private static double Num(string s)
        {
            return double.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture);
        }
    }
}
