using System.Data;
using System.Globalization;
using System.IO;
using FCollector.Functions;

namespace FCollector.DataStruct
{
    /// <summary>State of the compass / GNSS heading check of a vertical.</summary>
    public enum GpsCompassQulity
    {
        /// <summary>Not judged yet (set when a vertical starts).</summary>
        InitStatus
    }

    public static partial class IFlowSys
    {
        /// <summary>Font of the project tree.</summary>
        public static string FontName = System.Drawing.SystemFonts.DefaultFont.FontFamily.Name;

        /// <summary>The station-information window of the open project.</summary>
        public static System.Windows.Forms.Form StationInfo;

        /// <summary>Name and file of the project-tree node last clicked.</summary>
        public static string CurNodeName = "";
        public static string CurNodeFile = "";

        /// <summary>State of the heading check of the vertical being taken.</summary>
        public static GpsCompassQulity EALimit = GpsCompassQulity.InitStatus;

        /// <summary>
        /// Reads the bank coefficients of the standard method (left, right) from Edge.ini in the
        /// folder into VerticalAlpha; a missing file or entry keeps the value in use.
        /// </summary>
        public static void LoadEdgeSetting(string folder)
        {
            LastConfig config = new LastConfig(Path.Combine(folder, "Edge.ini"));
            string[] keys = { "LeftCoefficient", "RightCoefficient" };
            for (int i = 0; i < keys.Length; i++)
            {
                float value;
                if (float.TryParse(config.LoadLastPara(null, "Edge", keys[i]), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                    VerticalAlpha[i] = value;
            }
        }
    }

    public partial class iFlowSendCMD
    {
        /// <summary>Appends a command to the set.</summary>
        public void Add(string key)
        {
            sendKeys.Add(key);
        }
    }

    public partial class FSurveyLine
    {
        /// <summary>The database the line's records are read from, when one is open.</summary>
        public IDbConnection DataBase;

        /// <summary>Closes the database and lets the line go of it.</summary>
        public void CloseDataBase(IDbConnection dataBase)
        {
            dataBase.Close();
            if (DataBase == dataBase)
                DataBase = null;
        }
    }
}

namespace FCollector.Functions
{
    public partial class iFlowTask
    {
        /// <summary>Survey state of the GNSS link (e.g. GGA800 while the profiler's GGA output is used).</summary>
        public SurveyStatusType SurveyGNSSStatus;
    }
}
