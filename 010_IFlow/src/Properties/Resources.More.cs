// Entries of the program's resources that its members read but the Resources class of 045 does not list
// (texts and images by plain name; the .resx beside 045's Resources.Designer.cs holds them).
namespace IFlow.Properties
{
    internal partial class Resources
    {
        /// <summary>
        /// Each accessor looks up its entry by text equal to its own name, so renaming the property
        /// or the .resx entry alone breaks the pair. ResourceManager returns null for a name it
        /// cannot find, and the cast passes that null on, so a missing image reaches the caller as
        /// null instead of failing here.
        /// </summary>
        internal static System.Drawing.Bitmap Open_ZH_6_1 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Open_ZH_6_1", (System.Globalization.CultureInfo)resourceCulture); } }
        internal static System.Drawing.Bitmap recordoff { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("recordoff", (System.Globalization.CultureInfo)resourceCulture); } }
        internal static System.Drawing.Bitmap recordon { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("recordon", (System.Globalization.CultureInfo)resourceCulture); } }
        internal static System.Drawing.Bitmap Digital_Flow { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Digital_Flow", (System.Globalization.CultureInfo)resourceCulture); } }
        /// <summary>
        /// The key is this non-ASCII text itself, and the .resx entry must carry exactly the same
        /// characters or the lookup yields null.
        /// </summary>
        internal static System.Drawing.Bitmap 导出 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("导出", (System.Globalization.CultureInfo)resourceCulture); } }
        internal static System.Drawing.Bitmap SelfInspection { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("SelfInspection", (System.Globalization.CultureInfo)resourceCulture); } }
        internal static System.Drawing.Bitmap Attitude { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Attitude", (System.Globalization.CultureInfo)resourceCulture); } }
        internal static System.Drawing.Bitmap TimeCalibration { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TimeCalibration", (System.Globalization.CultureInfo)resourceCulture); } }
        internal static System.Drawing.Bitmap PortTest { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("PortTest", (System.Globalization.CultureInfo)resourceCulture); } }
        internal static System.Drawing.Bitmap FirmwareUpgrade { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("FirmwareUpgrade", (System.Globalization.CultureInfo)resourceCulture); } }
        internal static System.Drawing.Bitmap CommPort { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("CommPort", (System.Globalization.CultureInfo)resourceCulture); } }
        internal static System.Drawing.Bitmap WorkMode { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("WorkMode", (System.Globalization.CultureInfo)resourceCulture); } }
        internal static System.Drawing.Bitmap VersionInfo { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("VersionInfo", (System.Globalization.CultureInfo)resourceCulture); } }
        internal static System.Drawing.Bitmap StopSend { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("StopSend", (System.Globalization.CultureInfo)resourceCulture); } }
        internal static System.Drawing.Bitmap Record { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Record", (System.Globalization.CultureInfo)resourceCulture); } }
        internal static System.Drawing.Bitmap Setting { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Setting", (System.Globalization.CultureInfo)resourceCulture); } }
        internal static System.Drawing.Bitmap Connect { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Connect", (System.Globalization.CultureInfo)resourceCulture); } }
        internal static System.Drawing.Bitmap RtModify { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("RtModify", (System.Globalization.CultureInfo)resourceCulture); } }
        internal static System.Drawing.Bitmap Summary { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Summary", (System.Globalization.CultureInfo)resourceCulture); } }
        internal static System.Drawing.Bitmap ToStart { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ToStart", (System.Globalization.CultureInfo)resourceCulture); } }
        internal static System.Drawing.Bitmap Backward { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Backward", (System.Globalization.CultureInfo)resourceCulture); } }
        internal static System.Drawing.Bitmap Play { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Play", (System.Globalization.CultureInfo)resourceCulture); } }
        internal static System.Drawing.Bitmap Forward { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Forward", (System.Globalization.CultureInfo)resourceCulture); } }
        internal static System.Drawing.Bitmap ToEnd { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ToEnd", (System.Globalization.CultureInfo)resourceCulture); } }
        internal static System.Drawing.Bitmap OpenProject { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("OpenProject", (System.Globalization.CultureInfo)resourceCulture); } }
        internal static System.Drawing.Bitmap Print { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Print", (System.Globalization.CultureInfo)resourceCulture); } }
        internal static System.Drawing.Bitmap SerialOutput { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("SerialOutput", (System.Globalization.CultureInfo)resourceCulture); } }
        internal static System.Drawing.Bitmap MapSet { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("MapSet", (System.Globalization.CultureInfo)resourceCulture); } }
        internal static System.Drawing.Bitmap CommandLog { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("CommandLog", (System.Globalization.CultureInfo)resourceCulture); } }
        internal static System.Drawing.Bitmap SurveyNavigation { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("SurveyNavigation", (System.Globalization.CultureInfo)resourceCulture); } }
        internal static System.Drawing.Bitmap LanguageSet { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("LanguageSet", (System.Globalization.CultureInfo)resourceCulture); } }
        /// <summary>
        /// Unlike the images above, this entry must be stored as an icon; anything else under this
        /// name makes the cast throw InvalidCastException on every read.
        /// </summary>
        internal static System.Drawing.Icon PrintIcon { get { return (System.Drawing.Icon)ResourceManager.GetObject("PrintIcon", (System.Globalization.CultureInfo)resourceCulture); } }
        /// <summary>
        /// Text entries. GetString returns null for an absent name and throws
        /// InvalidOperationException if the entry is not a string. Nothing is kept in this class,
        /// so every read looks the text up again. With resourceCulture set, the lookup tries that
        /// culture and then its parent cultures down to the neutral resources. With it null, the
        /// current UI culture is used, so a change of language shows on the next read.
        /// </summary>
        internal static string LastUI { get { return ResourceManager.GetString("LastUI", (System.Globalization.CultureInfo)resourceCulture); } }
        internal static string info { get { return ResourceManager.GetString("info", (System.Globalization.CultureInfo)resourceCulture); } }
        internal static string MeasureSys { get { return ResourceManager.GetString("MeasureSys", (System.Globalization.CultureInfo)resourceCulture); } }
        internal static string LengthUnit { get { return ResourceManager.GetString("LengthUnit", (System.Globalization.CultureInfo)resourceCulture); } }
        internal static string AreaUnit { get { return ResourceManager.GetString("AreaUnit", (System.Globalization.CultureInfo)resourceCulture); } }
        internal static string SpeedUnit { get { return ResourceManager.GetString("SpeedUnit", (System.Globalization.CultureInfo)resourceCulture); } }
        internal static string VelocityUnit { get { return ResourceManager.GetString("VelocityUnit", (System.Globalization.CultureInfo)resourceCulture); } }
        internal static string FlowUnit { get { return ResourceManager.GetString("FlowUnit", (System.Globalization.CultureInfo)resourceCulture); } }
        internal static string ImportdataWarning { get { return ResourceManager.GetString("ImportdataWarning", (System.Globalization.CultureInfo)resourceCulture); } }
        internal static string Prompt { get { return ResourceManager.GetString("Prompt", (System.Globalization.CultureInfo)resourceCulture); } }
        internal static string SoftType { get { return ResourceManager.GetString("SoftType", (System.Globalization.CultureInfo)resourceCulture); } }
        internal static string SoftTypeFlowH { get { return ResourceManager.GetString("SoftTypeFlowH", (System.Globalization.CultureInfo)resourceCulture); } }
        internal static string SoftInfo { get { return ResourceManager.GetString("SoftInfo", (System.Globalization.CultureInfo)resourceCulture); } }
        internal static string FlowHExe { get { return ResourceManager.GetString("FlowHExe", (System.Globalization.CultureInfo)resourceCulture); } }
        internal static string SoftTypeVertical { get { return ResourceManager.GetString("SoftTypeVertical", (System.Globalization.CultureInfo)resourceCulture); } }
        internal static string VerticalExe { get { return ResourceManager.GetString("VerticalExe", (System.Globalization.CultureInfo)resourceCulture); } }
        internal static string SoftTypePostProcessing { get { return ResourceManager.GetString("SoftTypePostProcessing", (System.Globalization.CultureInfo)resourceCulture); } }
        internal static string PostProcessingExe { get { return ResourceManager.GetString("PostProcessingExe", (System.Globalization.CultureInfo)resourceCulture); } }
        internal static string NoFlowData { get { return ResourceManager.GetString("NoFlowData", (System.Globalization.CultureInfo)resourceCulture); } }
        internal static string SummaryFolderDescription { get { return ResourceManager.GetString("SummaryFolderDescription", (System.Globalization.CultureInfo)resourceCulture); } }
        internal static string ExportSucceeded { get { return ResourceManager.GetString("ExportSucceeded", (System.Globalization.CultureInfo)resourceCulture); } }
        internal static string ExportFailed { get { return ResourceManager.GetString("ExportFailed", (System.Globalization.CultureInfo)resourceCulture); } }
        internal static string strTransfer { get { return ResourceManager.GetString("strTransfer", (System.Globalization.CultureInfo)resourceCulture); } }
        internal static string strTip { get { return ResourceManager.GetString("strTip", (System.Globalization.CultureInfo)resourceCulture); } }
        internal static string StopSendBeforeCloseTip { get { return ResourceManager.GetString("StopSendBeforeCloseTip", (System.Globalization.CultureInfo)resourceCulture); } }
        internal static string NoPrintWindowTip { get { return ResourceManager.GetString("NoPrintWindowTip", (System.Globalization.CultureInfo)resourceCulture); } }
        internal static string FlowResultPrintTip { get { return ResourceManager.GetString("FlowResultPrintTip", (System.Globalization.CultureInfo)resourceCulture); } }
        internal static string RadarPicturePrintTip { get { return ResourceManager.GetString("RadarPicturePrintTip", (System.Globalization.CultureInfo)resourceCulture); } }
        internal static string MapViewPrintTip { get { return ResourceManager.GetString("MapViewPrintTip", (System.Globalization.CultureInfo)resourceCulture); } }
        internal static string WorkingNotOperate { get { return ResourceManager.GetString("WorkingNotOperate", (System.Globalization.CultureInfo)resourceCulture); } }
        internal static string UnitLockedTip { get { return ResourceManager.GetString("UnitLockedTip", (System.Globalization.CultureInfo)resourceCulture); } }
        internal static string PROJECTTITLE { get { return ResourceManager.GetString("PROJECTTITLE", (System.Globalization.CultureInfo)resourceCulture); } }
        internal static string PROJECTSAVETITLE { get { return ResourceManager.GetString("PROJECTSAVETITLE", (System.Globalization.CultureInfo)resourceCulture); } }
        internal static string NoSurveyProjectTip { get { return ResourceManager.GetString("NoSurveyProjectTip", (System.Globalization.CultureInfo)resourceCulture); } }
        internal static string NoSurveyLineTip { get { return ResourceManager.GetString("NoSurveyLineTip", (System.Globalization.CultureInfo)resourceCulture); } }
        /// <summary>
        /// These images come after the texts but follow the same rules as the ones above; the order
        /// of entries in this file has no effect on lookup.
        /// </summary>
        internal static System.Drawing.Bitmap ToExcel { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ToExcel", (System.Globalization.CultureInfo)resourceCulture); } }
        internal static System.Drawing.Bitmap printset { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("printset", (System.Globalization.CultureInfo)resourceCulture); } }

        // Stand-in for the obfuscator's start-up call on the resources object (PQlkbl23JQgG8qIuhWF):
        // it does no work for a job, and this one does none.
        private static void PQlkbl23JQgG8qIuhWF(object resources) { }
    }
}
