// Stands in for members of the outside HCollector.DataSturct library that the map layers and the
// survey model of 046 use: grid and coordinate-unit enums, the heading record, the track record
// of one position fix, GPS fix fields, the device mounting offsets, boat size, theme colours, the
// display settings 046 reads (coordinate unit, fixed-ship switch, ship line style) and the
// coordinate system's plane conversions and mark file name. Written from 046's callers.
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
    }

    /// <summary>How the grid is drawn: dotted lines or crosses at the intersections.</summary>
    public enum GridDrawType
    {
        Type_Dot,
        Type_Cross,
    }

    /// <summary>How a latitude/longitude is written: degrees, degrees-minutes, degrees-minutes-seconds.</summary>
    public enum CoordUnits
    {
        Degree,
        DegreeMinuteSecond,
        DegreeMinuteSecondFormat,
    }

    /// <summary>One heading reading, degrees from north; Flag is the tick count when it came.</summary>
    public partial class HeadingInfo
    {
        public enum HeadingQuality
        {
            Invalid,
            Valid,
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
        }

        public ThemeStyleMode Type;

        /// <summary>Text colour as a GDI COLORREF (0x00BBGGRR).</summary>
        public int GDI_textforecolor = 0x00F0F0F0;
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
