// Stands in for the outside HCollector library's status-panel pieces that SingleSurvey's StatusInfo
// reads: DisplayConfig.Condition (one ConditionPara per status row: shown or not, font size, colour
// and style), DisplayConfig.font, DisplayConfig.transmitParas (mark strings sent to the output
// ports), HCollector.Language.Res (row labels), HiMaxRs.ResStatus (GPS lamp texts),
// ColorPicker.SelectedColorName, SounderDevice.Family, HiMaxTask.IsIntegratedDeviece and the
// double.ToString(DistanceUnits) extension. Written from 020's callers.
using System.Drawing;

namespace HCollector.DataSturct
{
    /// <summary>Display settings of one status row.</summary>
    public partial class ConditionPara
    {
        public bool isShow = true;
        public float fontSize = 10.5f;
        public Color fontColor = Color.Black;
        public FontStyle fontStyle = FontStyle.Regular;
    }

    /// <summary>
    /// The status rows' settings, one field per row; StatusInfo finds a row's field by the name of
    /// its AllInfo entry (reflection), so the field names are those names.
    /// </summary>
    public partial class StatusCondition
    {
        public ConditionPara Status = new ConditionPara();
        public ConditionPara StarNum = new ConditionPara();
        public ConditionPara PDOP = new ConditionPara();
        public ConditionPara LOG = new ConditionPara();
        public ConditionPara Time = new ConditionPara();
        public ConditionPara B = new ConditionPara();
        public ConditionPara L = new ConditionPara();
        public ConditionPara H = new ConditionPara();
        public ConditionPara N = new ConditionPara();
        public ConditionPara E = new ConditionPara();
        public ConditionPara Height = new ConditionPara();
        public ConditionPara HighDepth = new ConditionPara();
        public ConditionPara LowDepth = new ConditionPara();
        public ConditionPara Heading = new ConditionPara();
        public ConditionPara Speed = new ConditionPara();
        public ConditionPara WaterLevel = new ConditionPara();
        public ConditionPara BottomElevation = new ConditionPara();
        public ConditionPara SurveyLine = new ConditionPara();
        public ConditionPara DataCollection = new ConditionPara();
        public ConditionPara Marking = new ConditionPara();
        public ConditionPara Roll = new ConditionPara();
        public ConditionPara Pitch = new ConditionPara();
        public ConditionPara Heave = new ConditionPara();
        public ConditionPara Headings = new ConditionPara();
        public ConditionPara Draught = new ConditionPara();
        public ConditionPara DepthDiff = new ConditionPara();
        public ConditionPara Temp = new ConditionPara();
        public ConditionPara SoundVolocity = new ConditionPara();
    }

    /// <summary>Face of the status texts.</summary>
    public partial class FontPara
    {
        public string fontName = "Arial";
    }

    /// <summary>Texts sent to the output ports when a mark is made; "" sends nothing.</summary>
    public partial class TransmitParas
    {
        public string markStr1 = "";
        public string markStr2 = "";
        public string markStr3 = "";
    }

    public partial class DisplayConfig
    {
        public StatusCondition Condition = new StatusCondition();
        public FontPara font = new FontPara();
        public TransmitParas transmitParas = new TransmitParas();
    }

    public partial class SounderDevice
    {
        public enum SounderFamily
        {
            Common,
            /// <summary>Dual-frequency sounder: its status row shows low minus high depth.</summary>
            SoudingMachine,
        }

        public SounderFamily Family;
    }

    public static partial class UnitsExtensions
    {
        /// <summary>A length in metres as text in the display unit, as Units.ToFormatDistance writes it.</summary>
        public static string ToString(this double metres, DistanceUnits unit)
        {
            return Units.ToFormatDistance(metres, unit);
        }
    }
}

namespace HCollector.FunctionClass
{
    public partial class HiMaxTask
    {
        /// <summary>GNSS and heading come from one integrated device.</summary>
        public bool IsIntegratedDeviece;
    }
}

namespace HCollector.Controls
{
    public partial class ColorPicker
    {
        /// <summary>Name of the chosen colour; "" while none is chosen.</summary>
        public string SelectedColorName
        {
            get { return SelectedIndex < 0 ? "" : Color.Name; }
        }
    }
}

namespace HCollector.Language
{
    /// <summary>Labels of the status rows.</summary>
    public static partial class Res
    {
        public static string StatusInfo_DataGridViewRowText_Status { get { return "Status"; } }
        public static string StatusInfo_DataGridViewRowText_StarNum { get { return "Satellites"; } }
        public static string StatusInfo_DataGridViewRowText_HorizontalDiluitionofPrecision { get { return "HDOP"; } }
        public static string StatusInfo_DataGridViewRowText_LOG { get { return "Alarm"; } }
        public static string StatusInfo_DataGridViewRowText_Time { get { return "Time"; } }
        public static string StatusInfo_DataGridViewRowText_H { get { return "H"; } }
        public static string StatusInfo_DataGridViewRowText_N { get { return "N"; } }
        public static string StatusInfo_DataGridViewRowText_E { get { return "E"; } }
        public static string StatusInfo_DataGridViewRowText_Height { get { return "Height"; } }
        public static string StatusInfo_DataGridViewRowText_HighDepth { get { return "High frequency depth"; } }
        public static string StatusInfo_DataGridViewRowText_LowDepth { get { return "Low frequency depth"; } }
        public static string StatusInfo_DataGridViewRowText_DepthDiff { get { return "Depth difference"; } }
        public static string StatusInfo_DataGridViewRowText_Heading { get { return "Heading"; } }
        public static string StatusInfo_DataGridViewRowText_Headings { get { return "Course"; } }
        public static string StatusInfo_DataGridViewRowText_Speed { get { return "Speed"; } }
        public static string StatusInfo_DataGridViewRowText_waterlevel { get { return "Water level"; } }
        public static string StatusInfo_DataGridViewRowText_BottomElevation { get { return "Bottom elevation"; } }
        public static string StatusInfo_DataGridViewRowText_SurveyLine { get { return "Survey line"; } }
        public static string StatusInfo_DataGridViewRowText_datacollection { get { return "Records"; } }
        public static string StatusInfo_DataGridViewRowText_Marking { get { return "Marks"; } }
        public static string StatusInfo_DataGridViewRowText_Roll { get { return "Roll"; } }
        public static string StatusInfo_DataGridViewRowText_Pitch { get { return "Pitch"; } }
        public static string StatusInfo_DataGridViewRowText_Heave { get { return "Heave"; } }
        public static string StatusInfo_DataGridViewRowText_Temp { get { return "Temperature"; } }
        public static string StatusInfo_DataGridViewRowText_Sound_Velocity { get { return "Sound velocity"; } }
    }
}

namespace HCollector.HiMaxRs
{
    /// <summary>Texts of the GPS status lamp.</summary>
    public static partial class ResStatus
    {
        public static string GpsInvalid() { return "GPS closed"; }
        public static string GpsError() { return "GPS no data"; }
        public static string GpsOpenedNormal() { return "GPS normal"; }
    }
}

namespace HCollector.DataSturct
{
    public static partial class UnitsExtensions
    {
        /// <summary>A latitude or longitude as Units.ToFormatCoord writes it.</summary>
        public static string ToString(this double value, CoordUnits unit, bool isLatitude)
        {
            return Units.ToFormatCoord(value, unit, isLatitude);
        }

        /// <summary>An angle in degrees: decimal degrees, or degrees, minutes (and seconds).</summary>
        public static string ToString(this double degrees, CoordUnits unit)
        {
            if (unit == CoordUnits.Degree)
                return degrees.ToString("0.000", System.Globalization.CultureInfo.InvariantCulture) + "°";
            string sign = degrees < 0 ? "-" : "";
            double a = System.Math.Abs(degrees);
            int d = (int)a;
            double minutes = (a - d) * 60;
            if (unit == CoordUnits.DegreeMinute)
                return sign + d + "°" + minutes.ToString("00.000", System.Globalization.CultureInfo.InvariantCulture) + "'";
            int m = (int)minutes;
            return sign + d + "°" + m.ToString("00") + "'" + ((minutes - m) * 60).ToString("00.00", System.Globalization.CultureInfo.InvariantCulture) + "\"";
        }

        /// <summary>A speed in metres per second as text in the display unit.</summary>
        public static string ToString(this double metresPerSecond, SpeedUnits unit)
        {
            switch (unit)
            {
                case SpeedUnits.KMH:
                    return (metresPerSecond * 3.6).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + "km/h";
                case SpeedUnits.KN:
                    return (metresPerSecond * 3600.0 / 1852.0).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + "kn";
                default:
                    return metresPerSecond.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + "m/s";
            }
        }
    }
}

namespace HCollector.DataSturct
{
    public partial class Units
    {
        /// <summary>A speed in metres per second as text in the display unit (see the extension above).</summary>
        public static string ToFormatSpeed(double metresPerSecond, SpeedUnits unit)
        {
            return metresPerSecond.ToString(unit);
        }
    }
}
