// Stands in for members of the outside HCollector.DataSturct library that the map layers and the
// survey model of 046 use: grid and coordinate-unit enums, the heading record, the track record
// of one position fix, GPS fix fields, the device mounting offsets, boat size, theme colours, the
// display settings 046 reads (coordinate unit, fixed-ship switch, ship line style) and the
// coordinate system's plane conversions and mark file name; the theme colours, tool strip looks
// and coordinate text (Units.ToFormatCoord) that the chart and plan-line forms read. Written from
// the callers.
using System;
using System.Drawing;
using HCollector.FunctionClass;

namespace HCollector.DataSturct
{
    /// <summary>What the grid labels show: plane north/east or latitude/longitude.</summary>
    public enum GridCoordType
    {
        Type_BLH,
        Type_NEH,
        BLH = Type_BLH,
        GeographicCoord = Type_BLH,
        XYH = Type_NEH,
        LongitudinalCoord = Type_NEH,
        Type_UTMCoord = Type_NEH,
    }

    /// <summary>How the grid is drawn: dotted lines or crosses at the intersections.</summary>
    public enum GridDrawType
    {
        Type_Dot,
        Type_Cross,
        Line = Type_Dot,
        WholeLine = Type_Dot,
        Cross = Type_Cross,
    }

    /// <summary>How a latitude/longitude is written: degrees, degrees-minutes, degrees-minutes-seconds.</summary>
    public enum CoordUnits
    {
        Degree,
        DegreeMinuteSecond,
        DegreeMinuteSecondFormat,
        DegreeMinute,
        DM = DegreeMinute,
        DMS = DegreeMinuteSecond,
    }

    /// <summary>One heading reading, degrees from north; Flag is the tick count when it came.</summary>
    public partial class HeadingInfo
    {
        public enum HeadingQuality
        {
            Invalid,
            Valid,
            VALID = Valid,
            None,
            FIXED,
            Nominal,
            Average,
            GPS,
            DualAntenna,
            RTKFixedSolution,
            RTKFloatSolution,
            PPPFixedSolution,
            RTKNoCal,
            RPH,
            MRU,
            FiberOpticGyro,
            Sensor,
            Track,
        }

        public double Heading;
        public DateTime Time;
        public HeadingQuality Quality;
        public int Flag;
    }

    /// <summary>The reduced position of one fix: plane north/east, heights, latitude/longitude.</summary>
    public partial class TrackRecord
    {
        public DateTime Time;
        public double SampleNorth;
        public double SampleEast;
        public double WaterHeight;
        public double Height;
        public double SampleB;
        public double SampleL;
    }

    /// <summary>One GPS fix: latitude/longitude in degrees, height in metres.</summary>
    public partial class GPSInfo : ICloneable
    {
        public DateTime Time;
        public double Latitude;
        public double Longitude;
        public double Heigh;
        public GPSQuality Quality;
        public double Speed;
        public int StarNum;
        public double PDOP;
        public int Flag;

        public object Clone()
        {
            return MemberwiseClone();
        }
    }

    /// <summary>Device positions on the boat, metres from the boat's middle (X forward, Y starboard, H up).</summary>
    public partial class DevicePosition
    {
        public double GpsPosX;
        public double GpsPosY;
        public double TransducerPosX;
        public double TransducerPosY;
        public double PRHPosX;
        public double PRHPosY;
        public double PRHPosH;
    }

    public partial class NormalBoat
    {
        /// <summary>Boat length and width, metres.</summary>
        public double Length = 10;
        public double Width = 3;
    }

    public partial class ThemeStyle
    {
        public enum ThemeStyleMode
        {
            Dark,
            Black,
            白色背景,
            Night = Dark,
            Day = 白色背景,
        }

        public ThemeStyleMode Type;

        /// <summary>Text colour as a GDI COLORREF (0x00BBGGRR).</summary>
        public int GDI_textforecolor = 0x00F0F0F0;

        /// <summary>Background of panels, tool windows and their buttons and labels.</summary>
        public Color Backgroudcolor = Color.FromArgb(64, 64, 64);

        /// <summary>Menu and tool strip bar background and text.</summary>
        public Color MenubarbackColor = Color.FromArgb(45, 45, 48);
        public Color MenuFont = Color.White;

        /// <summary>Group boxes and inner panels, and the text of controls on them.</summary>
        public Color panelcolor = Color.FromArgb(72, 72, 72);
        public Color ControlForeColor = Color.White;
    }

    /// <summary>Look of one tool strip: icon size name, raised buttons, text beside the icons.</summary>
    public partial class ToolStripDisplayParam
    {
        public string IconSize = "Default";
        public bool Show3D;
        public bool ShowText;
    }

    /// <summary>Units the screens write values in.</summary>
    public partial class DisplayUnitConfig
    {
        public CoordUnits CoordUnit;
    }

    /// <summary>Line style of the loaded boat shape: GDI COLORREF and pixels.</summary>
    public partial class ShipDisplayParam
    {
        public int LineColor;
        public float LineWidth = 1;
    }

    public partial class DisplayConfig
    {
        public DisplayUnitConfig DisplayUnits = new DisplayUnitConfig();

        /// <summary>Draw the fixed boat outline even when a boat shape is loaded.</summary>
        public bool ShowFixShip;

        public ShipDisplayParam ShipParam = new ShipDisplayParam();

        /// <summary>Tool strips of the plan-line, survey and result windows.</summary>
        public ToolStripDisplayParam ToolStripPlanline = new ToolStripDisplayParam();
        public ToolStripDisplayParam ToolStripSurvey = new ToolStripDisplayParam();
        public ToolStripDisplayParam ToolStripResult = new ToolStripDisplayParam();
    }

    public partial class HiMaxSys
    {
        /// <summary>The display settings in force.</summary>
        public static DisplayConfig CurrentDisplayConfig = new DisplayConfig(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DisplayConfig.xml"));
    }
}

namespace HCollector.FunctionClass
{
    public partial class HiMaxCoord
    {
        /// <summary>Name of the mark file, relative to the project's folder.</summary>
        public string MarkFileName = "\\Mark.mrk";

        /// <summary>Central meridian of the 3-degree zone that holds the longitude.</summary>
        static double ZoneMeridian(double L)
        {
            return Math.Round(L / 3.0) * 3.0;
        }

        /// <summary>
        /// Central meridian (degrees) of the project's plane; until one is set, the first BLtoxy
        /// takes that of the 3-degree zone of its longitude.
        /// </summary>
        public double CentralMeridian = double.NaN;

        /// <summary>Latitude/longitude (degrees) to plane north x and east y (with 500 km false easting).</summary>
        public void BLtoxy(double B, double L, ref double x, ref double y)
        {
            if (double.IsNaN(CentralMeridian))
                CentralMeridian = Math.Round(L / 3.0) * 3.0;
            TransverseMercator.Forward(B, L, CentralMeridian, out x, out y);
            y += 500000;
        }

        /// <summary>Plane north x and east y back to latitude/longitude: the inverse of BLtoxy.</summary>
        public void xytoBL(double x, double y, ref double B, ref double L)
        {
            TransverseMercator.Inverse(x, y - 500000, double.IsNaN(CentralMeridian) ? 0 : CentralMeridian, out B, out L);
        }
    }
}

namespace HCollector.DataSturct
{
    public partial class Units
    {
        /// <summary>
        /// A latitude (isLatitude true: N/S, degrees padded to 2 digits) or longitude (E/W, 3 digits)
        /// in the given unit: decimal degrees, degrees and decimal minutes, or degrees, minutes and
        /// seconds. Minutes or seconds that round up to 60 carry into the next field.
        /// </summary>
        public static string ToFormatCoord(double value, CoordUnits unit, bool isLatitude)
        {
            string hemisphere = isLatitude ? (value < 0 ? "S" : "N") : (value < 0 ? "W" : "E");
            int width = isLatitude ? 2 : 3;
            value = Math.Round(Math.Abs(value), 10);
            int degrees = (int)value;
            if (unit == CoordUnits.DegreeMinute)
            {
                double minutes = Math.Round((value - degrees) * 60, 4);
                if (minutes >= 60)
                {
                    degrees++;
                    minutes = 0;
                }
                return degrees.ToString().PadLeft(width, '0') + "°" + minutes.ToString("00.0000") + "'" + hemisphere;
            }
            if (unit == CoordUnits.DegreeMinuteSecond || unit == CoordUnits.DegreeMinuteSecondFormat)
            {
                double totalSeconds = Math.Round((value - degrees) * 3600, 2);
                if (totalSeconds >= 3600)
                {
                    degrees++;
                    totalSeconds = 0;
                }
                int minutes = (int)(totalSeconds / 60);
                double seconds = totalSeconds - minutes * 60;
                return degrees.ToString().PadLeft(width, '0') + "°" + minutes.ToString("00") + "'" + seconds.ToString("00.00") + "\"" + hemisphere;
            }
            return value.ToString("0.00000000").PadLeft(width + 9, '0') + "°" + hemisphere;
        }
    }

    /// <summary>Coordinate text of a latitude or longitude value, as Units.ToFormatCoord writes it.</summary>
    public static partial class UnitsExtensions
    {
        public static string ToFormatCoord(this double value, CoordUnits unit, bool isLatitude)
        {
            return Units.ToFormatCoord(value, unit, isLatitude);
        }
    }
}
