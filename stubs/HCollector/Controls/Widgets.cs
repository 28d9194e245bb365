// Stands in for the outside HCollector library (not shipped): the display units and north types of
// the display settings, a coordinate-library entry, the licence dongle (answers "no dongle"), and the
// HCollector.Controls widgets 004_Survey's dialogs use (coordinate text box, colour picker, coordinate
// library dialog, fading form base).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Collector;

namespace HCollector.DataSturct
{
    public enum SpeedUnits { MS, KMH, KN, MilesPerHours, KmPerHour = KMH, Kn = KN }

    public enum DistanceUnits { Meter, KM, NM }

    public enum AreaUnits { M2, KM2, NM2 }

    /// <summary>Which north the chart is drawn to. TrueNorth is the geographic (WGS84) north.</summary>
    public enum NorthType { Local, WGS84, TrueNorth = WGS84, Position, redPole, North, PlanLineNorthUp, PORT, RecordGrid }

    public partial class DisplayUnitConfig
    {
        public SpeedUnits SpeedUnit = SpeedUnits.MS;
        public DistanceUnits DistanceUnit = DistanceUnits.Meter;
        public AreaUnits AreaUnit = AreaUnits.M2;
    }

    public partial class DisplayConfig
    {
        public NorthType NorthType = NorthType.Local;
        public bool AutoCatchNaviCoordLib;
    }

    /// <summary>One entry of the coordinate library: grid coordinate, geographic B/L (degrees), heights.</summary>
    public partial struct CoordLib
    {
        public string Name;
        public PointXY Coord;
        public double B;
        public double L;
        public double H;
        public double h;
    }

    /// <summary>
    /// The licence dongle. No dongle is to be had here, so every check answers "no licence" and the
    /// limits are zero; no key is made.
    /// </summary>
    public partial class DogControl
    {
        public int DogNumber { get { return 0; } }

        public bool CheckFunction(HCollector.FunctionClass.FunctionItem item, ref string error)
        {
            error = "No dongle";
            return false;
        }

        public int GetMapLimit() { return 0; }

        /// <summary>The dongle as a number, as callers convert it (Convert.ToInt32): its number, 0 with no dongle.</summary>
        public static implicit operator int(DogControl dog) { return dog.DogNumber; }
    }

    public partial class HiMaxSys
    {
        public static DogControl CurrentDog = new DogControl();
    }
}

namespace HCollector.FunctionClass
{
    /// <summary>Licensed functions that the dongle can enable.</summary>
    public enum FunctionItem { Maps, LoadS57 }
}

namespace HCollector.Controls
{
    using HCollector.DataSturct;

    /// <summary>Base of the settings forms; a plain form.</summary>
    public partial class FlashForm : Form
    {
    }

    /// <summary>A drop-down of colours; Color is the chosen one.</summary>
    public partial class ColorPicker : ComboBox
    {
        private static readonly Color[] colors = { Color.Black, Color.Red, Color.Green, Color.Blue, Color.Yellow, Color.Magenta, Color.Cyan, Color.White, Color.Orange, Color.Gray };

        public bool EnableText = true;

        public ColorPicker()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            DrawMode = DrawMode.OwnerDrawFixed;
            foreach (Color c in colors) Items.Add(c);
        }

        public Color Color
        {
            get { return SelectedItem is Color ? (Color)SelectedItem : Color.Black; }
            set
            {
                int i = Items.IndexOf(value);
                if (i < 0) i = Items.Add(value);
                SelectedIndex = i;
            }
        }

        /// <summary>The chosen colour; the same as Color.</summary>
        public Color SelectedColor
        {
            get { return Color; }
            set { Color = value; }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
            {
                Color c = (Color)Items[e.Index];
                Rectangle r = new Rectangle(e.Bounds.X + 2, e.Bounds.Y + 2, EnableText ? 24 : e.Bounds.Width - 4, e.Bounds.Height - 4);
                using (SolidBrush b = new SolidBrush(c)) e.Graphics.FillRectangle(b, r);
                if (EnableText) TextRenderer.DrawText(e.Graphics, c.Name, Font, new Point(r.Right + 4, e.Bounds.Y), e.ForeColor);
            }
            base.OnDrawItem(e);
        }
    }

    /// <summary>
    /// A text box for a latitude or longitude in degrees; InputMode picks degrees, d°m′s″ or dd.mmss.
    /// Value is degrees.
    /// </summary>
    public partial class CoordTextBoxEx : TextBox
    {
        private CoordUnits inputMode;
        private double value;

        public bool IsLatitude { get; set; }

        public CoordUnits InputMode
        {
            get { return inputMode; }
            set { double v = Value; inputMode = value; Value = v; }
        }

        public double Value
        {
            get
            {
                double v;
                if (TryParse(Text, out v)) value = v;
                return value;
            }
            set
            {
                this.value = value;
                Text = Format(value);
            }
        }

        private string Format(double deg)
        {
            double a = Math.Abs(deg);
            string sign = deg < 0 ? "-" : "";
            int d = (int)a;
            double mf = (a - d) * 60;
            int m = (int)mf;
            double s = (mf - m) * 60;
            switch (inputMode)
            {
                case CoordUnits.DegreeMinuteSecond:
                    return string.Format(CultureInfo.InvariantCulture, "{0}{1}°{2:00}′{3:00.0000}″", sign, d, m, s);
                case CoordUnits.DegreeMinuteSecondFormat:
                    return sign + (d + m / 100.0 + s / 10000.0).ToString("0.00000000", CultureInfo.InvariantCulture);
                default:
                    return deg.ToString("0.00000000", CultureInfo.InvariantCulture);
            }
        }

        private bool TryParse(string text, out double deg)
        {
            deg = 0;
            if (string.IsNullOrWhiteSpace(text)) return false;
            string t = text.Trim();
            bool neg = t.StartsWith("-");
            if (neg) t = t.Substring(1);
            double a;
            if (inputMode == CoordUnits.DegreeMinuteSecond)
            {
                string[] p = t.Split(new[] { '°', '′', '″', '\'', '"', ' ', ':' }, StringSplitOptions.RemoveEmptyEntries);
                double d = 0, m = 0, s = 0;
                if (p.Length < 1 || !double.TryParse(p[0], NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return false;
                if (p.Length > 1 && !double.TryParse(p[1], NumberStyles.Float, CultureInfo.InvariantCulture, out m)) return false;
                if (p.Length > 2 && !double.TryParse(p[2], NumberStyles.Float, CultureInfo.InvariantCulture, out s)) return false;
                a = d + m / 60 + s / 3600;
            }
            else
            {
                if (!double.TryParse(t, NumberStyles.Float, CultureInfo.InvariantCulture, out a)) return false;
                if (inputMode == CoordUnits.DegreeMinuteSecondFormat)
                {
                    int d = (int)a;
                    double rest = (a - d) * 100;
                    int m = (int)Math.Round(rest, 6);
                    double s = (rest - m) * 100;
                    a = d + m / 60.0 + s / 3600;
                }
            }
            if (a > (IsLatitude ? 90 : 180)) return false;
            deg = neg ? -a : a;
            return true;
        }
    }

    /// <summary>
    /// Picks coordinates from the coordinate library: a list of the entries the program keeps in
    /// CoordLib.txt beside it (name, north, east, B, L, h per line); CoordData holds the checked ones.
    /// </summary>
    public partial class CoordLibraryForm : Form
    {
        private readonly ListView list = new ListView();
        private readonly bool editable;

        public CoordLib[] CoordData { get; private set; }

        public CoordLibraryForm(bool editable)
        {
            this.editable = editable;
            CoordData = new CoordLib[0];
            Text = "Coordinate library";
            ClientSize = new Size(420, 300);
            list.Dock = DockStyle.Fill;
            list.View = View.Details;
            list.CheckBoxes = true;
            list.FullRowSelect = true;
            list.Columns.Add("Name", 100);
            list.Columns.Add("North", 100);
            list.Columns.Add("East", 100);
            list.Columns.Add("h", 80);
            Button ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            ok.Click += (s, e) => CollectChecked();
            Controls.Add(list);
            Controls.Add(ok);
            AcceptButton = ok;
            Load += (s, e) => Fill();
        }

        public static string LibraryPath
        {
            get { return System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CoordLib.txt"); }
        }

        private void Fill()
        {
            list.Items.Clear();
            if (!System.IO.File.Exists(LibraryPath)) return;
            foreach (string line in System.IO.File.ReadAllLines(LibraryPath))
            {
                string[] v = line.Split(',');
                if (v.Length < 6) continue;
                double n, e, b, l, h;
                if (!double.TryParse(v[1], NumberStyles.Float, CultureInfo.InvariantCulture, out n) ||
                    !double.TryParse(v[2], NumberStyles.Float, CultureInfo.InvariantCulture, out e) ||
                    !double.TryParse(v[3], NumberStyles.Float, CultureInfo.InvariantCulture, out b) ||
                    !double.TryParse(v[4], NumberStyles.Float, CultureInfo.InvariantCulture, out l) ||
                    !double.TryParse(v[5], NumberStyles.Float, CultureInfo.InvariantCulture, out h)) continue;
                CoordLib c = new CoordLib { Name = v[0], Coord = new PointXY(n, e), B = b, L = l, h = h };
                ListViewItem item = new ListViewItem(new[] { c.Name, v[1], v[2], v[5] }) { Tag = c };
                list.Items.Add(item);
            }
        }

        private void CollectChecked()
        {
            List<CoordLib> data = new List<CoordLib>();
            foreach (ListViewItem item in list.CheckedItems) data.Add((CoordLib)item.Tag);
            CoordData = data.ToArray();
        }
    }
}

namespace HCollector.DataSturct
{
    /// <summary>Lowest fix quality at which a record is taken. Any, Differential and Fixed are the
    /// names other screens use for Single, Diff and RTK.</summary>
    public enum RecordLimit { Single, Diff, RTK, Float, Any = Single, Differential = Diff, Fixed = RTK, None = Single, Exact = Diff, High = RTK, Range = Float }

    /// <summary>How record marks are spaced.</summary>
    public enum MarkInterval { TimeSpace, DistSpace, Manual }

    /// <summary>The survey recording conditions of a project.</summary>
    public partial class RecordConditions
    {
        public RecordLimit Limit = RecordLimit.Single;
        public MarkInterval Interval = MarkInterval.TimeSpace;
        public bool IsReturnMarkData;
        /// <summary>Seconds between marks.</summary>
        public double TimeInterval = 10;
        /// <summary>Metres between marks.</summary>
        public double DistanceInterval = 10;
        /// <summary>Position delay, milliseconds.</summary>
        public int PositionDelay;
        /// <summary>Largest record file, MB.</summary>
        public int FileMaxSize = 100;
    }
}

namespace HCollector.FunctionClass
{
    public partial class HiMaxTask
    {
        public HCollector.DataSturct.RecordConditions RecordParam = new HCollector.DataSturct.RecordConditions();
    }
}

namespace HCollector.Controls
{
    using System.Drawing;

    /// <summary>The balloon frame: AnchorPoint is the screen point it points at.</summary>
    public partial class BalloonWindow
    {
        public Point AnchorPoint { get; set; }

        /// <summary>Shows the window at a screen point, on top when topMost is set.</summary>
        public void ShowBalloon(Point anchor, bool topMost)
        {
            AnchorPoint = anchor;
            StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            Location = anchor;
            TopMost = topMost;
            Show();
        }

        public void Show(Point anchor, bool topMost)
        {
            ShowBalloon(anchor, topMost);
        }
    }
}

namespace HCollector.DataSturct
{
    public partial class Units
    {
        /// <summary>A length in metres as text in the display unit, e.g. "1.500km".</summary>
        public static string ToFormatDistance(double metres, DistanceUnits unit)
        {
            switch (unit)
            {
                case DistanceUnits.KM:
                    return (metres / 1000.0).ToString("0.000", CultureInfo.InvariantCulture) + "km";
                case DistanceUnits.NM:
                    return (metres / 1852.0).ToString("0.000", CultureInfo.InvariantCulture) + "nm";
                default:
                    return metres.ToString("0.000", CultureInfo.InvariantCulture) + "m";
            }
        }

        /// <summary>An area in square metres as text in the display unit, e.g. "2.50km²".</summary>
        public static string ToFormatArea(double squareMetres, AreaUnits unit)
        {
            switch (unit)
            {
                case AreaUnits.KM2:
                    return (squareMetres / 1e6).ToString("0.00", CultureInfo.InvariantCulture) + "km²";
                case AreaUnits.NM2:
                    return (squareMetres / (1852.0 * 1852.0)).ToString("0.00", CultureInfo.InvariantCulture) + "nm²";
                default:
                    return squareMetres.ToString("0.00", CultureInfo.InvariantCulture) + "m²";
            }
        }
    }
}

namespace HCollector.Controls
{
    public partial class BalloonWindow
    {
        /// <summary>Draws the balloon without a frame border; a plain flag here.</summary>
        public bool Sleek { get; set; }
    }
}
