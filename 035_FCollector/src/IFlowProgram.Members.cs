using System;
using System.IO;
using System.Windows.Forms;

// Members the IFlow program (010/045) calls on FCollector's settings, task and line classes.
namespace FCollector.Functions
{
    public partial class LastConfig
    {
        /// <summary>The program's own folder: the projects and parameter folders are made under it when missing.</summary>
        public static string PlantfDir { get { return Application.StartupPath; } }

        /// <summary>Folder of the computed data (display settings) under the program's folder.</summary>
        public static string ComputeDataDir { get { return Path.Combine(PlantfDir, "ComputeData"); } }

        /// <summary>Reads key from section; defaultValue when the file, the section or the key is missing or empty.</summary>
        public string ReadString(string section, string key, string defaultValue)
        {
            string value = LoadLastPara(null, section, key);
            return string.IsNullOrEmpty(value) ? defaultValue : value;
        }

        /// <summary>The language last chosen, kept under [Config] Language.</summary>
        public string SaveConfigLanguage
        {
            get { return LoadLastPara(null, "Config", "Language"); }
            set { INIWriteValue("Config", "Language", value); }
        }

        /// <summary>
        /// Copies the loader file named by sourceName from the cache folder to targetPath (under the program's
        /// folder) when the cached copy is missing there or newer; false when the cache holds no such file.
        /// </summary>
        public bool Check_And_Download_Loader_V2(string sourceName, string targetPath, string cacheDir)
        {
            string source = Path.Combine(cacheDir, sourceName.TrimStart('/', '\\'));
            if (!File.Exists(source))
                return false;
            string target = Path.Combine(Application.StartupPath, targetPath.TrimStart('/', '\\'));
            if (File.Exists(target) && File.GetLastWriteTime(target) >= File.GetLastWriteTime(source))
                return true;
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(source, target, true);
            INIWriteValue("Loader", "Path", target);
            return true;
        }
    }

    public partial class iFlowTask
    {
        /// <summary>Calibration folder handed to the device's file transfer.</summary>
        public string FTPExtracrcPath = "";

        /// <summary>How points are counted: 0 automatic, 1 by line number.</summary>
        public int PointNumberMode;
    }
}

namespace FCollector.DataStruct
{
    /// <summary>UI languages as IFlowSys.CurrentLanguage holds them (0 Chinese).</summary>
    public static class iFlowLan
    {
        public const int Chinese = 0;
        public const int English = 1;
    }

    public static partial class IFlowSys
    {
        /// <summary>Folder of the coordinate library of the current project.</summary>
        public static string CoordLibPath = "";

        /// <summary>Flag written with each GPS record: the position is given as longitude first.</summary>
        public static int GPSLongFlag;

        /// <summary>True once the program's hot key was registered with the system.</summary>
        public static bool IsHotKeyRegisterSuccess;

        /// <summary>Text put between the parts of a new line's file name.</summary>
        public static string PartText = "";

        /// <summary>Prompt shown when an edge must be set before the line can go on.</summary>
        public static string SetEdgeTip = "Please set the edge first.";

        /// <summary>Data folder of the program under the user's documents (Windows 10 keeps program folders read-only).</summary>
        public static string SetWin10Path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "iFlow");
    }

    public partial class FSurveyLine
    {
        /// <summary>Start of a line: its number.</summary>
        public void SetLineInitData(int lineId) { this.lineId = lineId; }

        /// <summary>Start of a line: its record start time.</summary>
        public void SetLineInitData(DateTime startTime) { StartRecordTime = startTime; }

        /// <summary>End of a line: its number.</summary>
        public void SetLineEndData(int lineId) { this.lineId = lineId; }

        /// <summary>End of a line: its record end time.</summary>
        public void SetLineEndData(DateTime endTime) { EndRecordTime = endTime; }
    }
}
