// Stand-in for the outside HCollector.DataSturct types that 049 (single-beam sounder records and
// settings) uses: DisplayConfig (base of the display settings file: writes and reads its settings), SingleRecord (one sounding),
// GPSInfo.GPSQuality, Units.ToDateTime, CoordSystem/NormalBoat (the project's dam name and boat
// outline name) and HiMaxSys's default dam and ship files. Written from 049's callers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using HCollector.FunctionClass;

namespace HCollector.DataSturct
{
    /// <summary>
    /// Base of the display settings kept in one file. The base writes the settings it holds (its plain
    /// values, and the plain values of its setting groups such as DisplayUnits.CoordUnit) as
    /// [DisplayConfig] name=value lines of that file and reads them back; a subclass adds its own.
    /// </summary>
    public partial class DisplayConfig
    {
        protected string displayFilePath;

        private const string Section = "DisplayConfig";

        public DisplayConfig(string filePath)
        {
            displayFilePath = filePath;
        }

        public virtual bool LoadParam()
        {
            if (!File.Exists(displayFilePath))
                return false;
            INIClass ini = new INIClass(displayFilePath);
            foreach (Setting setting in Settings())
            {
                string storedText = ini.IniReadValue(Section, setting.Name);
                if (storedText.Length == 0)
                    continue;
                try
                {
                    setting.Field.SetValue(setting.Owner, TypeDescriptor.GetConverter(setting.Field.FieldType).ConvertFromInvariantString(storedText));
                }
                catch
                {
                    // An unreadable value keeps the setting as it was.
                }
            }
            return true;
        }

        public virtual bool SaveParam()
        {
            try
            {
                if (!File.Exists(displayFilePath))
                    File.WriteAllText(displayFilePath, string.Empty);
                INIClass ini = new INIClass(displayFilePath);
                foreach (Setting setting in Settings())
                    ini.IniWriteValue(Section, setting.Name, TypeDescriptor.GetConverter(setting.Field.FieldType).ConvertToInvariantString(setting.Field.GetValue(setting.Owner)));
                return true;
            }
            catch
            {
                return false;
            }
        }

        private struct Setting
        {
            public string Name;
            public object Owner;
            public FieldInfo Field;
        }

        /// <summary>The plain-valued public fields of this class and of its setting groups (one level down).</summary>
        private List<Setting> Settings()
        {
            List<Setting> settings = new List<Setting>();
            foreach (FieldInfo field in typeof(DisplayConfig).GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (IsPlain(field.FieldType))
                {
                    settings.Add(new Setting { Name = field.Name, Owner = this, Field = field });
                    continue;
                }
                object group = field.GetValue(this);
                if (group == null || !field.FieldType.IsClass || field.FieldType.IsArray)
                    continue;
                foreach (FieldInfo inner in field.FieldType.GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    if (IsPlain(inner.FieldType))
                        settings.Add(new Setting { Name = field.Name + "." + inner.Name, Owner = group, Field = inner });
                }
            }
            return settings;
        }

        private static bool IsPlain(Type type)
        {
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(Color);
        }
    }

    /// <summary>
    /// One sounding of a single-beam echo sounder: when and where (B/L, grid north/east, antenna
    /// height), water-surface height, high and low frequency depths and their quality.
    /// </summary>
    public partial class SingleRecord
    {
        [Flags]
        public enum DepthQuality
        {
            None = 0,
            Enabled = 1,
            HighDepth = 2,
            LowDepth = 4,
            HighInvalid = 8,
            LowInvalid = 16,
            DualFre = 32,
            Mark = 64,
            PositionSynchronized = 128
        }

        public DateTime Time;
        public double SampleB;
        public double SampleL;
        public double Height;
        public double SampleNorth;
        public double SampleEast;
        public double WaterHeight;
        public double SampleDepthH;
        public double SampleDepthL;
        public int RecordNumber;
        public DepthQuality SampleQuality;
        public GPSInfo.GPSQuality GpsQuality;
    }

    public partial class GPSInfo
    {
        /// <summary>
        /// Fix quality as NMEA GGA gives it (0 to 8).
        /// </summary>
        public enum GPSQuality : byte
        {
            Invalid = 0,
            Autonomous = 1,
            Differential = 2,
            PPS = 3,
            Fixed = 4,
            Float = 5,
            Estimated = 6,
            Manual = 7,
            Simulation = 8,
            PPP_FLOAT = 9,
            PPP_Fixed = 10,
            None = Invalid, Single = Autonomous, DGps = Differential, Rtk_Fixed = Fixed, Rtk_Float = Float,
            NoPosition = Invalid, NoPositioning = Invalid, OnlyGps = Autonomous, DDGPS = Differential, FIXED = Fixed, FLOAT = Float, DR = Estimated,
            Bad = 11,
        }
    }

    public partial class Units
    {
        /// <summary>
        /// A time as text that DateTime.Parse reads back in any culture, to the millisecond.
        /// </summary>
        public static string ToDateTime(DateTime time)
        {
            return time.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
        }
    }

    public partial class CoordSystem
    {
        public string DamName = "";
    }

    public partial class NormalBoat
    {
        public string ContourName = "";
    }

    public partial class HiMaxSys
    {
        /// <summary>
        /// The dam (coordinate system) settings a new project starts from, beside the program.
        /// </summary>
        public static string DefaultDamPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Default.cfg");

        /// <summary>
        /// The boat outline a new project starts from, beside the program.
        /// </summary>
        public static string DefaultShipFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Default.tsp");
    }
}
