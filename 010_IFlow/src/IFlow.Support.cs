using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using IFlow.Properties;

// Helper classes of the program (namespace IFlow) that its members call but no file holds,
// written from their callers. Message texts are plain texts after their names; look-ups by a
// number or key return no decoded text (see each class).
namespace IFlow
{
    /// <summary>The program's log: one line per call, with the time, in Log\iFlow.log beside the program.</summary>
    internal static class Logs
    {
        internal static class LogFile
        {
            private static readonly object sync = new object();

            internal static void WriteLine(string text)
            {
                lock (sync)
                {
                    string dir = Path.Combine(Application.StartupPath, "Log");
                    Directory.CreateDirectory(dir);
                    File.AppendAllText(Path.Combine(dir, "iFlow.log"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + text + Environment.NewLine);
                }
            }
        }
    }

    internal static class LogUtil
    {
        internal static void LogError(string text) { Logs.LogFile.WriteLine(text); }
    }

    internal static class mesDAL
    {
        internal static class Logger
        {
            internal static void Verbose(string text) { Logs.LogFile.WriteLine(text); }
        }
    }

    /// <summary>Texts of the form's resources by key; a key with no entry is returned as it is.</summary>
    internal static class LoadeRes
    {
        internal static string GetString(string key) { return Resources.ResourceManager.GetString(key) ?? key; }
    }

    // Stand-in for hidden-string look-ups (StationResource, LanguageLib, LanguageHelper, LanghuanUtils,
    // ResourceHelperHost.ResourceKeyLookup, Localization.Messages): decodes nothing; returns the key
    // or the id's own digits, no decoded text.
    internal sealed class StationResource
    {
        internal static readonly StationResource Instance = new StationResource();
        internal string GetMsgStr(string key) { return key; }
    }

    internal static class LanguageLib
    {
        internal static class Language
        {
            internal static string String(string id) { return id; }
        }
    }

    internal static class LanguageHelper
    {
        internal static string GetLang(string key) { return key; }
    }

    internal static class LanghuanUtils
    {
        internal static string GetUiText(string text) { return text; }
    }

    internal static class ResourceHelperHost
    {
        internal static class ResourceKeyLookup
        {
            internal static string GetString(int id) { return id.ToString(); }
            internal static string ol99ukmDA(int id) { return id.ToString(); }
        }
    }

    internal static class Localization
    {
        internal static class Messages
        {
            internal static object ol99ukmDA(int id) { return id.ToString(); }
        }
    }

    // Stand-in for the obfuscator's metadata-token resolvers: resolve the token in this assembly.
    internal static class MetadataTokens
    {
        internal static class TokenResolver
        {
            internal static RuntimeTypeHandle GetTypeHandle(int token) { return typeof(MainForm).Module.ResolveType(token).TypeHandle; }
        }
    }

    internal static class MetadataAccess
    {
        internal static class MetadataResolver
        {
            internal static RuntimeTypeHandle GetTypeHandle(int token) { return typeof(MainForm).Module.ResolveType(token).TypeHandle; }
        }
    }

    /// <summary>Key of the record/stop menu text.</summary>
    internal static class content
    {
        internal const string tsmiMainForm_BeginDataAcquisition = "tsmiMainForm_BeginDataAcquisition";
    }

    // ---- message boxes and tips ----

    internal static class StatusTip
    {
        internal static void MessageTipShow(string text) { MessageBox.Show(text); }
    }

    internal static class FormMsgPromptTheard
    {
        internal static void ShowPromptMsg(string text) { MessageBox.Show(text); }
    }

    internal static class ExtToolFunction
    {
        internal static void ShowMessage(string text) { MessageBox.Show(text); }
    }

    internal static class FMessageBox
    {
        internal static DialogResult Show(string text) { return MessageBox.Show(text); }
    }

    internal static class MessageBoxEx
    {
        internal static DialogResult Show(string text) { return MessageBox.Show(text); }
    }

    internal static class UiInterface
    {
        internal static void MessageBoxShow(string text) { MessageBox.Show(text); }
    }

    internal static class UIOperations
    {
        internal static void ShowToast(string text) { MessageBox.Show(text); }
        internal static void ShowForm(Form form) { form.Show(); }
    }

    internal sealed class Pub_Class
    {
        internal static Pub_Class CreateInstance() { return new Pub_Class(); }
        internal string ChineseLanguageSet(string text) { return text; }
        internal static void ShowMessageBox(string text) { MessageBox.Show(text); }
        internal static void ShowMessageBox(string caption, string text) { MessageBox.Show(text, caption); }
    }

    // ---- plain texts ----

    internal static class C3D
    {
        internal static class AppTxt
        {
            internal const string SurveyLineNotExist = "The survey line does not exist.";
            internal const string RecordLineNotExist = "The recorded line does not exist.";
            internal const string ProjectNotOpen = "No project is open.";
            internal const string CloseSurveyLine = "Close the survey line first.";
        }
    }

    internal static class FComLib
    {
        internal const string ts = "Tips";
        internal const string SBBXJYQ = "The device must be connected first.";
        internal const string QXTZCL = "Please stop the measurement first.";
    }

    internal static class ComLib
    {
        internal const string inform = "Information";
        internal const string zh = "Operation is not allowed now.";
    }

    internal static class DevCommStrings
    {
        internal const string tip = "Tips";
        internal const string deviceStatusTip = "The device is disconnected.";
        internal const string noSurveyLine = "There is no survey line.";
        internal const string saveSuccess = "Saved.";
        internal const string damageSucc = "Done.";
        internal const string saveProjectTitle = "Save project";
        internal const string saveToCurrentPath = "Save to the current path?";
    }

    // Status-bar prompts of the device and record button (names only: the texts are not in the repo).
    internal static class IFlowDevicePrompt
    {
        internal const string mess_0 = "mess_0";
        internal const string mess_1 = "mess_1";
        internal const string mess_2 = "mess_2";
        internal const string mess_3 = "mess_3";
        internal const string mess_4 = "mess_4";
        internal const string recordText_LineVelocityOn = "recordText_LineVelocityOn";
        internal const string recordText_LineVelocityOff = "recordText_LineVelocityOff";
    }

    internal static class DataCollectMsg
    {
        internal const string RecordState = "Recording";
        internal const string RecordState_D7 = "Recording (PD7)";
        internal const string RecordStopDef = "Stopped";
    }

    internal enum SurFunSetMsg { SurveyModeTitle }

    internal enum XDeviceConnectMsg { Connected }

    /// <summary>Names of the docked views and the updater's command words.</summary>
    internal static class IFlowStringRes
    {
        internal const string ADCPContourCaption = "ADCPContour";
        internal const string NavigationFormCaption = "NavigationForm";
        internal const string ProjectFormCaption = "ProjectInfo";
        internal const string DotTableCaption = "DotTable";
        internal const string FlowTableCaption = "FlowTable";
        internal const string GPSTableCaption = "GPSTable";
        internal const string PingTableCaption = "PingTable";
        internal const string WaterProfileGridViewCaption = "WaterProfileGridView";
        internal const string MainForm_UpdateCheckCmd = "check";
        internal const string MainForm_UpdateCheckCmd_e = "check_e";
        internal const string MainForm_UpdateCheckCmd_r = "check_r";
        internal const string iFlowSimulator = "iFlowSimulator.exe";
    }

    internal enum SE_Flag
    {
        MainWindowTitle, OpenDataFileDeniedWhenSurveying, OpenLineDataDenied, PreOpenDataFileDenied,
        StatusNavigating, StatusSetParam, StatusStartSurvey, StatusSurveying, StatusSwitchLine, StatusWellSetting,
        UnsupportedFileType,
    }

    internal static class ShareResourceManager
    {
        internal static string SE_GetString(SE_Flag flag)
        {
            switch (flag)
            {
                case SE_Flag.MainWindowTitle: return "iFlow";
                case SE_Flag.OpenDataFileDeniedWhenSurveying: return "Data files cannot be opened while surveying.";
                case SE_Flag.OpenLineDataDenied: return "Line data cannot be opened now.";
                case SE_Flag.PreOpenDataFileDenied: return "Open a project before opening data files.";
                case SE_Flag.StatusNavigating: return "Navigating";
                case SE_Flag.StatusSetParam: return "Setting parameters";
                case SE_Flag.StatusStartSurvey: return "Survey started";
                case SE_Flag.StatusSurveying: return "Surveying";
                case SE_Flag.StatusSwitchLine: return "Switching line";
                case SE_Flag.StatusWellSetting: return "Settings done";
                default: return "Unsupported file type.";
            }
        }
    }

    /// <summary>Export texts and paths.</summary>
    internal static class Constant
    {
        internal static readonly string ExportDirectory = Path.Combine(Application.StartupPath, "Export");
        internal const string ExportSucceeded = "Export finished.";
        internal const string NoSurveyData = "There is no survey data.";
        internal const string PrintPreviewFailed = "Print preview failed.";
        internal const string SurveyManagerIsNull = "No survey lines are loaded.";
        internal const string RecordPreviewTitle = "Record preview";
        internal const string FlowResultReportName = "Flow result report";
        internal const string RecordReportName = "Record report";
        internal const string PdfFileExtension = "pdf";
        internal const string ImageFileExtension = "png";
        internal static string GetExportFileType() { return "PDF (*.pdf)|*.pdf"; }
        internal static string GetExportImageType() { return "PNG (*.png)|*.png|JPEG (*.jpg)|*.jpg|BMP (*.bmp)|*.bmp"; }
        // The settings file the start reads the saved folders from (045 MainForm.GetLastPathsInfo).
        internal static string GetIniFilePath() { return Path.Combine(Application.StartupPath, "Config.ini"); }
    }

    internal static class CommonFuncs
    {
        /// <summary>The program's folder, ending in a separator.</summary>
        internal static string GetCurPath() { return Application.StartupPath + Path.DirectorySeparatorChar; }
    }

    internal static class FileStructTool
    {
        /// <summary>The folder of coordinate settings beside the program.</summary>
        internal static string GetCoordFile() { return Path.Combine(Application.StartupPath, "Coord"); }
    }

    internal static class Utils
    {
        /// <summary>Joins the non-empty parts with the spacer.</summary>
        internal static string SpacerCombine(string a, string b, string spacer)
        {
            if (string.IsNullOrEmpty(a)) return b;
            if (string.IsNullOrEmpty(b)) return a;
            return a + spacer + b;
        }
    }

    /// <summary>The running module's file name (kernel32), as the updater path is found.</summary>
    internal static class CheckUpdateCore
    {
        internal const int MAXCHARSIZE = 260;

        [DllImport("kernel32.dll", CharSet = CharSet.Ansi)]
        private static extern int GetModuleFileName(IntPtr module, [Out] byte[] name, int size);

        internal static IntPtr GetCurrentModule() { return Marshal.GetHINSTANCE(typeof(MainForm).Module); }

        internal static IntPtr GetModuleFileNameA(IntPtr module, int size)
        {
            byte[] buffer = new byte[size];
            int n = GetModuleFileName(module, buffer, size);
            IntPtr p = Marshal.AllocHGlobal(n + 1);
            Marshal.Copy(buffer, 0, p, n);
            Marshal.WriteByte(p, n, 0);
            return p;
        }
    }

    /// <summary>Frequencies of the device as IFlowSys.Frequency names them.</summary>
    internal static class IFlowFrequency
    {
        internal const string F1500KHz = "1500";
        internal const string F600KHz = "600";
    }

    /// <summary>PD data types (IFlowSys.PDType).</summary>
    internal static class PDT
    {
        internal const int SonTek = 0;
        internal const int Sontek_2019B = 1;
        internal const int ORTEX = 2;
        internal const int RiverPro = 3;
        internal const int Signature = 4;
        internal const int HCE_UVM = 5;
        internal const int FlowTracker = 6;
        internal const int StreamPro = 7;
        internal const int RioGrande = 8;
        internal const int RiverRay = 9;
        internal const int ChannelMaster = 10;
    }

    internal enum EnumLanguage { Chinese = 0, English = 1 }

    /// <summary>Values of IFlowSys.CurrentLanguage.</summary>
    internal static class Languages
    {
        internal const int Chinese = 0;
        internal const int English = 1;
        internal const int RusSian = 2;
    }

    /// <summary>Names of the attitude views (the profile menu items are named after them).</summary>
    internal enum ProfileType { 方向, 传感器, 真速流速, 垂直流速, 温度 }

    internal enum PointNumberModeType { 自动模式, 线号模式 }
}

namespace Startup
{
    // Stand-in for the obfuscator's start-up hook that Resources.InitializeRuntime calls: no work for a job.
    internal static class StartupHelper
    {
        internal static void Touch() { }
    }
}
