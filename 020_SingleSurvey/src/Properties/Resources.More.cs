// Entries of the project resources that its forms read but Resources.Designer.cs does not list
// (status lamps, toolbar images, alarm texts, GPS-quality texts). Names like _108 are obfuscated
// ids: their resource value is the id's own digits, no decoded text.
namespace SingleSurvey.Properties {
    public partial class Resources {
        public static System.Drawing.Bitmap AlarmGray { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("AlarmGray", resourceCulture); } }
        public static System.Drawing.Bitmap AlarmGreen { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("AlarmGreen", resourceCulture); } }
        public static System.Drawing.Bitmap AlarmRed { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("AlarmRed", resourceCulture); } }
        public static System.Drawing.Bitmap BoatLock { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("BoatLock", resourceCulture); } }
        public static System.Drawing.Bitmap BoatUnlock { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("BoatUnlock", resourceCulture); } }
        public static System.Drawing.Bitmap DropDownDark { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("DropDownDark", resourceCulture); } }
        public static System.Drawing.Bitmap DropDownLight { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("DropDownLight", resourceCulture); } }
        public static System.Drawing.Bitmap headup { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("headup", resourceCulture); } }
        public static System.Drawing.Bitmap lineup { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("lineup", resourceCulture); } }
        public static System.Drawing.Bitmap lineup1 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("lineup1", resourceCulture); } }
        public static System.Drawing.Bitmap northup { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("northup", resourceCulture); } }
        public static System.Drawing.Bitmap play { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("play", resourceCulture); } }
        public static System.Drawing.Bitmap stop { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("stop", resourceCulture); } }
        public static System.Drawing.Bitmap test_img { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("test_img", resourceCulture); } }
        public static System.Drawing.Bitmap write { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("write", resourceCulture); } }
        public static System.Drawing.Bitmap ThemeNew { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ThemeNew", resourceCulture); } }
        public static System.Drawing.Bitmap ThemeOld { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ThemeOld", resourceCulture); } }
        public static System.Drawing.Bitmap ThemeStyleClassic { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ThemeStyleClassic", resourceCulture); } }
        public static System.Drawing.Bitmap ThemeStyleWin7 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ThemeStyleWin7", resourceCulture); } }
        public static System.Drawing.Bitmap ledgray { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ledgray", resourceCulture); } }
        public static System.Drawing.Bitmap ledgreen { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ledgreen", resourceCulture); } }
        public static System.Drawing.Bitmap ledred { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ledred", resourceCulture); } }
        public static System.Drawing.Bitmap RecordImage { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("RecordImage", resourceCulture); } }
        public static string BoatLockTip { get { return ResourceManager.GetString("BoatLockTip", resourceCulture); } }
        public static string BoatUnlockTip { get { return ResourceManager.GetString("BoatUnlockTip", resourceCulture); } }
        public static string Caption { get { return ResourceManager.GetString("Caption", resourceCulture); } }
        public static string DangerDepth { get { return ResourceManager.GetString("DangerDepth", resourceCulture); } }
        public static string EnsureQuit { get { return ResourceManager.GetString("EnsureQuit", resourceCulture); } }
        public static string GpsTimeError { get { return ResourceManager.GetString("GpsTimeError", resourceCulture); } }
        public static string NoSounderRecord { get { return ResourceManager.GetString("NoSounderRecord", resourceCulture); } }
        public static string NotDifferentialSolution { get { return ResourceManager.GetString("NotDifferentialSolution", resourceCulture); } }
        public static string NotFixedSolution { get { return ResourceManager.GetString("NotFixedSolution", resourceCulture); } }
        public static string NotFloatSolution { get { return ResourceManager.GetString("NotFloatSolution", resourceCulture); } }
        public static string PositionInterrupted { get { return ResourceManager.GetString("PositionInterrupted", resourceCulture); } }
        public static string PositioningQualityLow { get { return ResourceManager.GetString("PositioningQualityLow", resourceCulture); } }
        public static string RecordSaveFailed { get { return ResourceManager.GetString("RecordSaveFailed", resourceCulture); } }
        public static string Restart { get { return ResourceManager.GetString("Restart", resourceCulture); } }
        public static string ShallowDepthApproaching { get { return ResourceManager.GetString("ShallowDepthApproaching", resourceCulture); } }
        public static string ShallowDepthNear { get { return ResourceManager.GetString("ShallowDepthNear", resourceCulture); } }
        public static string ShipShapeLoadFailed { get { return ResourceManager.GetString("ShipShapeLoadFailed", resourceCulture); } }
        public static string SpeedExceeding { get { return ResourceManager.GetString("SpeedExceeding", resourceCulture); } }
        public static string SpeedSeriouslyExceeding { get { return ResourceManager.GetString("SpeedSeriouslyExceeding", resourceCulture); } }
        public static string SpeedSlightlyExceeding { get { return ResourceManager.GetString("SpeedSlightlyExceeding", resourceCulture); } }
        public static string StrOpenLayoutFileFail { get { return ResourceManager.GetString("StrOpenLayoutFileFail", resourceCulture); } }
        public static string ThemeStyleClassicText { get { return ResourceManager.GetString("ThemeStyleClassicText", resourceCulture); } }
        public static string ThemeStyleWin7Text { get { return ResourceManager.GetString("ThemeStyleWin7Text", resourceCulture); } }
        public static string 可见 { get { return ResourceManager.GetString("可见", resourceCulture); } }
        public static string 不可见 { get { return ResourceManager.GetString("不可见", resourceCulture); } }
        public static string Device_Status_GpsValue { get { return ResourceManager.GetString("Device_Status_GpsValue", resourceCulture); } }
        public static string Device_Status_IntegratedValue { get { return ResourceManager.GetString("Device_Status_IntegratedValue", resourceCulture); } }
        public static string Device_Status_RTKValue { get { return ResourceManager.GetString("Device_Status_RTKValue", resourceCulture); } }
        public static string Device_Status_RtkHighValue { get { return ResourceManager.GetString("Device_Status_RtkHighValue", resourceCulture); } }
        public static string Device_Status_RtkNocalcludValue { get { return ResourceManager.GetString("Device_Status_RtkNocalcludValue", resourceCulture); } }
        public static string Diffrential { get { return ResourceManager.GetString("Diffrential", resourceCulture); } }
        public static string DistanceLanguage { get { return ResourceManager.GetString("DistanceLanguage", resourceCulture); } }
        public static string ManualMode { get { return ResourceManager.GetString("ManualMode", resourceCulture); } }
        public static string NoLocationValueChanged { get { return ResourceManager.GetString("NoLocationValueChanged", resourceCulture); } }
        public static string PureIntegrat { get { return ResourceManager.GetString("PureIntegrat", resourceCulture); } }
        public static string RTKFixed { get { return ResourceManager.GetString("RTKFixed", resourceCulture); } }
        public static string RecordText { get { return ResourceManager.GetString("RecordText", resourceCulture); } }
        public static string SingleMode { get { return ResourceManager.GetString("SingleMode", resourceCulture); } }
        public static string XingmingCenter { get { return ResourceManager.GetString("XingmingCenter", resourceCulture); } }
        public static string _108 { get { return ResourceManager.GetString("_108", resourceCulture); } }
        public static string _109 { get { return ResourceManager.GetString("_109", resourceCulture); } }
        public static string _110 { get { return ResourceManager.GetString("_110", resourceCulture); } }
        public static string _111 { get { return ResourceManager.GetString("_111", resourceCulture); } }
        public static string _112 { get { return ResourceManager.GetString("_112", resourceCulture); } }
        public static string _353 { get { return ResourceManager.GetString("_353", resourceCulture); } }
        public static string _357 { get { return ResourceManager.GetString("_357", resourceCulture); } }
        public static string _95 { get { return ResourceManager.GetString("_95", resourceCulture); } }
    }
}
