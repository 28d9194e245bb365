namespace solviRio.Properties {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    public class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("solviRio.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static System.Drawing.Bitmap downList {
            get {
                object obj = ResourceManager.GetObject("downList", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Error {
            get {
                object obj = ResourceManager.GetObject("Error", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap HADCP {
            get {
                object obj = ResourceManager.GetObject("HADCP", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap HADCP002 {
            get {
                object obj = ResourceManager.GetObject("HADCP002", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap HADCP003 {
            get {
                object obj = ResourceManager.GetObject("HADCP003", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap HADCP1 {
            get {
                object obj = ResourceManager.GetObject("HADCP1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Help {
            get {
                object obj = ResourceManager.GetObject("Help", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap InValid {
            get {
                object obj = ResourceManager.GetObject("InValid", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Normal {
            get {
                object obj = ResourceManager.GetObject("Normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static string strAcoustic {
            get {
                return ResourceManager.GetString("strAcoustic", resourceCulture);
            }
        }

        public static string strADCPDepth {
            get {
                return ResourceManager.GetString("strADCPDepth", resourceCulture);
            }
        }

        public static string strAvaVel {
            get {
                return ResourceManager.GetString("strAvaVel", resourceCulture);
            }
        }

        public static string strAvgInterval {
            get {
                return ResourceManager.GetString("strAvgInterval", resourceCulture);
            }
        }

        public static string strBadData {
            get {
                return ResourceManager.GetString("strBadData", resourceCulture);
            }
        }

        public static string strBasePara {
            get {
                return ResourceManager.GetString("strBasePara", resourceCulture);
            }
        }

        public static string strBeam1 {
            get {
                return ResourceManager.GetString("strBeam1", resourceCulture);
            }
        }

        public static string strBeam2 {
            get {
                return ResourceManager.GetString("strBeam2", resourceCulture);
            }
        }

        public static string strBehalfVel {
            get {
                return ResourceManager.GetString("strBehalfVel", resourceCulture);
            }
        }

        public static string strBinsNum {
            get {
                return ResourceManager.GetString("strBinsNum", resourceCulture);
            }
        }

        public static string strBlank {
            get {
                return ResourceManager.GetString("strBlank", resourceCulture);
            }
        }

        public static string strBreak {
            get {
                return ResourceManager.GetString("strBreak", resourceCulture);
            }
        }

        public static string StrCell {
            get {
                return ResourceManager.GetString("StrCell", resourceCulture);
            }
        }

        public static string strCellDir {
            get {
                return ResourceManager.GetString("strCellDir", resourceCulture);
            }
        }

        public static string strCellSize {
            get {
                return ResourceManager.GetString("strCellSize", resourceCulture);
            }
        }

        public static string strCellVel {
            get {
                return ResourceManager.GetString("strCellVel", resourceCulture);
            }
        }

        public static string strClickCal {
            get {
                return ResourceManager.GetString("strClickCal", resourceCulture);
            }
        }

        public static string strCloseTips {
            get {
                return ResourceManager.GetString("strCloseTips", resourceCulture);
            }
        }

        public static string strConnect {
            get {
                return ResourceManager.GetString("strConnect", resourceCulture);
            }
        }

        public static string StrCopy {
            get {
                return ResourceManager.GetString("StrCopy", resourceCulture);
            }
        }

        public static string strCor1 {
            get {
                return ResourceManager.GetString("strCor1", resourceCulture);
            }
        }

        public static string strCor2 {
            get {
                return ResourceManager.GetString("strCor2", resourceCulture);
            }
        }

        public static string strCurTime {
            get {
                return ResourceManager.GetString("strCurTime", resourceCulture);
            }
        }

        public static string strCurWaterDir {
            get {
                return ResourceManager.GetString("strCurWaterDir", resourceCulture);
            }
        }

        public static string strCurWaterVel {
            get {
                return ResourceManager.GetString("strCurWaterVel", resourceCulture);
            }
        }

        public static string strCurWaterVelX {
            get {
                return ResourceManager.GetString("strCurWaterVelX", resourceCulture);
            }
        }

        public static string strCurWaterVelY {
            get {
                return ResourceManager.GetString("strCurWaterVelY", resourceCulture);
            }
        }

        public static string strDadcp {
            get {
                return ResourceManager.GetString("strDadcp", resourceCulture);
            }
        }

        public static string strDataIsBackPlay {
            get {
                return ResourceManager.GetString("strDataIsBackPlay", resourceCulture);
            }
        }

        public static string strDataOutput {
            get {
                return ResourceManager.GetString("strDataOutput", resourceCulture);
            }
        }

        public static string strDistance {
            get {
                return ResourceManager.GetString("strDistance", resourceCulture);
            }
        }

        public static string strDistStart {
            get {
                return ResourceManager.GetString("strDistStart", resourceCulture);
            }
        }

        public static string StrDSP {
            get {
                return ResourceManager.GetString("StrDSP", resourceCulture);
            }
        }

        public static string strDSPVersion {
            get {
                return ResourceManager.GetString("strDSPVersion", resourceCulture);
            }
        }

        public static string strDuration {
            get {
                return ResourceManager.GetString("strDuration", resourceCulture);
            }
        }

        public static string strEcho1 {
            get {
                return ResourceManager.GetString("strEcho1", resourceCulture);
            }
        }

        public static string strEcho2 {
            get {
                return ResourceManager.GetString("strEcho2", resourceCulture);
            }
        }

        public static string strElevation {
            get {
                return ResourceManager.GetString("strElevation", resourceCulture);
            }
        }

        public static string strEmpty {
            get {
                return ResourceManager.GetString("strEmpty", resourceCulture);
            }
        }

        public static string strEnsNmb {
            get {
                return ResourceManager.GetString("strEnsNmb", resourceCulture);
            }
        }

        public static string strEquiptNum {
            get {
                return ResourceManager.GetString("strEquiptNum", resourceCulture);
            }
        }

        public static string strExemption {
            get {
                return ResourceManager.GetString("strExemption", resourceCulture);
            }
        }

        public static string strExportError {
            get {
                return ResourceManager.GetString("strExportError", resourceCulture);
            }
        }

        public static string strExportSuccess {
            get {
                return ResourceManager.GetString("strExportSuccess", resourceCulture);
            }
        }

        public static string strFailOpen {
            get {
                return ResourceManager.GetString("strFailOpen", resourceCulture);
            }
        }

        public static string strFieldConfig {
            get {
                return ResourceManager.GetString("strFieldConfig", resourceCulture);
            }
        }

        public static string StrFileFormatError {
            get {
                return ResourceManager.GetString("StrFileFormatError", resourceCulture);
            }
        }

        public static string strFileSaveCompleted {
            get {
                return ResourceManager.GetString("strFileSaveCompleted", resourceCulture);
            }
        }

        public static string strFileSaveFailed {
            get {
                return ResourceManager.GetString("strFileSaveFailed", resourceCulture);
            }
        }

        public static string strFileSaveSuccess {
            get {
                return ResourceManager.GetString("strFileSaveSuccess", resourceCulture);
            }
        }

        public static string strFileTransferSucceed {
            get {
                return ResourceManager.GetString("strFileTransferSucceed", resourceCulture);
            }
        }

        public static string strFlowDirection {
            get {
                return ResourceManager.GetString("strFlowDirection", resourceCulture);
            }
        }

        public static string strFlowPara {
            get {
                return ResourceManager.GetString("strFlowPara", resourceCulture);
            }
        }

        public static string strFlowRate {
            get {
                return ResourceManager.GetString("strFlowRate", resourceCulture);
            }
        }

        public static string strFlowRateX {
            get {
                return ResourceManager.GetString("strFlowRateX", resourceCulture);
            }
        }

        public static string strFlowRateY {
            get {
                return ResourceManager.GetString("strFlowRateY", resourceCulture);
            }
        }

        public static string StrFPGA {
            get {
                return ResourceManager.GetString("StrFPGA", resourceCulture);
            }
        }

        public static string StrFpgaVersoin {
            get {
                return ResourceManager.GetString("StrFpgaVersoin", resourceCulture);
            }
        }

        public static string strFuzzySpeed {
            get {
                return ResourceManager.GetString("strFuzzySpeed", resourceCulture);
            }
        }

        public static string strGroupBytes {
            get {
                return ResourceManager.GetString("strGroupBytes", resourceCulture);
            }
        }

        public static string strImpulseNumToWater {
            get {
                return ResourceManager.GetString("strImpulseNumToWater", resourceCulture);
            }
        }

        public static string StringClosePort {
            get {
                return ResourceManager.GetString("StringClosePort", resourceCulture);
            }
        }

        public static string StringPingNum {
            get {
                return ResourceManager.GetString("StringPingNum", resourceCulture);
            }
        }

        public static string StringWaterDepth {
            get {
                return ResourceManager.GetString("StringWaterDepth", resourceCulture);
            }
        }

        public static string strInstrument {
            get {
                return ResourceManager.GetString("strInstrument", resourceCulture);
            }
        }

        public static string strInvaildSymbol {
            get {
                return ResourceManager.GetString("strInvaildSymbol", resourceCulture);
            }
        }

        public static string strKeyIsNull {
            get {
                return ResourceManager.GetString("strKeyIsNull", resourceCulture);
            }
        }

        public static string strMicrosoftYaHei {
            get {
                return ResourceManager.GetString("strMicrosoftYaHei", resourceCulture);
            }
        }

        public static string strModel {
            get {
                return ResourceManager.GetString("strModel", resourceCulture);
            }
        }

        public static string strNavigaPara {
            get {
                return ResourceManager.GetString("strNavigaPara", resourceCulture);
            }
        }

        public static string strNO {
            get {
                return ResourceManager.GetString("strNO", resourceCulture);
            }
        }

        public static string strNoFile {
            get {
                return ResourceManager.GetString("strNoFile", resourceCulture);
            }
        }

        public static string strNotSupportLinesOperate {
            get {
                return ResourceManager.GetString("strNotSupportLinesOperate", resourceCulture);
            }
        }

        public static string strNum {
            get {
                return ResourceManager.GetString("strNum", resourceCulture);
            }
        }

        public static string strOK {
            get {
                return ResourceManager.GetString("strOK", resourceCulture);
            }
        }

        public static string strOnDevelopMode {
            get {
                return ResourceManager.GetString("strOnDevelopMode", resourceCulture);
            }
        }

        public static string strPercentGood1 {
            get {
                return ResourceManager.GetString("strPercentGood1", resourceCulture);
            }
        }

        public static string strPercentGood2 {
            get {
                return ResourceManager.GetString("strPercentGood2", resourceCulture);
            }
        }

        public static string strPingCollectNum {
            get {
                return ResourceManager.GetString("strPingCollectNum", resourceCulture);
            }
        }

        public static string StrPingNum {
            get {
                return ResourceManager.GetString("StrPingNum", resourceCulture);
            }
        }

        public static string strPingNumtoVeltical {
            get {
                return ResourceManager.GetString("strPingNumtoVeltical", resourceCulture);
            }
        }

        public static string strPitch {
            get {
                return ResourceManager.GetString("strPitch", resourceCulture);
            }
        }

        public static string strPlaybackConfig {
            get {
                return ResourceManager.GetString("strPlaybackConfig", resourceCulture);
            }
        }

        public static string strPressure {
            get {
                return ResourceManager.GetString("strPressure", resourceCulture);
            }
        }

        public static string strProfileTable {
            get {
                return ResourceManager.GetString("strProfileTable", resourceCulture);
            }
        }

        public static string strProjectSavePath {
            get {
                return ResourceManager.GetString("strProjectSavePath", resourceCulture);
            }
        }

        public static string strPromt {
            get {
                return ResourceManager.GetString("strPromt", resourceCulture);
            }
        }

        public static string strReportPath {
            get {
                return ResourceManager.GetString("strReportPath", resourceCulture);
            }
        }

        public static string strReportSheet {
            get {
                return ResourceManager.GetString("strReportSheet", resourceCulture);
            }
        }

        public static string strRoll {
            get {
                return ResourceManager.GetString("strRoll", resourceCulture);
            }
        }

        public static string strSaveExcel {
            get {
                return ResourceManager.GetString("strSaveExcel", resourceCulture);
            }
        }

        public static string strSaveFile {
            get {
                return ResourceManager.GetString("strSaveFile", resourceCulture);
            }
        }

        public static string strSaveParamErr {
            get {
                return ResourceManager.GetString("strSaveParamErr", resourceCulture);
            }
        }

        public static string strSimSun {
            get {
                return ResourceManager.GetString("strSimSun", resourceCulture);
            }
        }

        public static string strStartTime {
            get {
                return ResourceManager.GetString("strStartTime", resourceCulture);
            }
        }

        public static string strStation {
            get {
                return ResourceManager.GetString("strStation", resourceCulture);
            }
        }

        public static string strStationFlow {
            get {
                return ResourceManager.GetString("strStationFlow", resourceCulture);
            }
        }

        public static string strSumArea {
            get {
                return ResourceManager.GetString("strSumArea", resourceCulture);
            }
        }

        public static string strSureToSave {
            get {
                return ResourceManager.GetString("strSureToSave", resourceCulture);
            }
        }

        public static string strSurveyManageIsNull {
            get {
                return ResourceManager.GetString("strSurveyManageIsNull", resourceCulture);
            }
        }

        public static string strTemperature {
            get {
                return ResourceManager.GetString("strTemperature", resourceCulture);
            }
        }

        public static string strTest {
            get {
                return ResourceManager.GetString("strTest", resourceCulture);
            }
        }

        public static string strTime {
            get {
                return ResourceManager.GetString("strTime", resourceCulture);
            }
        }

        public static string strTimeBetPings {
            get {
                return ResourceManager.GetString("strTimeBetPings", resourceCulture);
            }
        }

        public static string strTimeError {
            get {
                return ResourceManager.GetString("strTimeError", resourceCulture);
            }
        }

        public static string strTimeOfDataArray {
            get {
                return ResourceManager.GetString("strTimeOfDataArray", resourceCulture);
            }
        }

        public static string strTotalQ {
            get {
                return ResourceManager.GetString("strTotalQ", resourceCulture);
            }
        }

        public static string strUnSupportChange {
            get {
                return ResourceManager.GetString("strUnSupportChange", resourceCulture);
            }
        }

        public static string strUpdataNet {
            get {
                return ResourceManager.GetString("strUpdataNet", resourceCulture);
            }
        }

        public static string strUserParam {
            get {
                return ResourceManager.GetString("strUserParam", resourceCulture);
            }
        }

        public static string strVelocity {
            get {
                return ResourceManager.GetString("strVelocity", resourceCulture);
            }
        }

        public static string strVelX {
            get {
                return ResourceManager.GetString("strVelX", resourceCulture);
            }
        }

        public static string strVelY {
            get {
                return ResourceManager.GetString("strVelY", resourceCulture);
            }
        }

        public static string strVerificationPassed {
            get {
                return ResourceManager.GetString("strVerificationPassed", resourceCulture);
            }
        }

        public static string strVerifyKeyInfo {
            get {
                return ResourceManager.GetString("strVerifyKeyInfo", resourceCulture);
            }
        }

        public static string strVertifyfault {
            get {
                return ResourceManager.GetString("strVertifyfault", resourceCulture);
            }
        }

        public static string strVoltage {
            get {
                return ResourceManager.GetString("strVoltage", resourceCulture);
            }
        }

        public static string strWaterDepth {
            get {
                return ResourceManager.GetString("strWaterDepth", resourceCulture);
            }
        }

        public static string strWaterQ {
            get {
                return ResourceManager.GetString("strWaterQ", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap upList {
            get {
                object obj = ResourceManager.GetObject("upList", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Warn {
            get {
                object obj = ResourceManager.GetObject("Warn", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
            /// <summary>
        ///   Looks up a localized string similar to Output failed.
        /// </summary>
        public static string OutputFailed {
            get {
                return ResourceManager.GetString("OutputFailed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Output succeeded.
        /// </summary>
        public static string OutputSucceeded {
            get {
                return ResourceManager.GetString("OutputSucceeded", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Paste failed.
        /// </summary>
        public static string PasteFailed {
            get {
                return ResourceManager.GetString("PasteFailed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select a column first.
        /// </summary>
        public static string PasteSelectColumnFirst {
            get {
                return ResourceManager.GetString("PasteSelectColumnFirst", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Paste succeeded.
        /// </summary>
        public static string PasteSucceeded {
            get {
                return ResourceManager.GetString("PasteSucceeded", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to QTpH2_XLSXException {0}.
        /// </summary>
        public static string QTpH2_XLSXException {
            get {
                return ResourceManager.GetString("QTpH2_XLSXException", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to QTpH_XLSXErrorTitle.
        /// </summary>
        public static string QTpH_XLSXErrorTitle {
            get {
                return ResourceManager.GetString("QTpH_XLSXErrorTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to QTpH_XLSXReadException {0}.
        /// </summary>
        public static string QTpH_XLSXReadException {
            get {
                return ResourceManager.GetString("QTpH_XLSXReadException", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Flow velocity contour.
        /// </summary>
        public static string StrFlowVelocityContour {
            get {
                return ResourceManager.GetString("StrFlowVelocityContour", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 0.00.
        /// </summary>
        public static string strDataFormat {
            get {
                return ResourceManager.GetString("strDataFormat", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to m.
        /// </summary>
        public static string strDefaultHRuler {
            get {
                return ResourceManager.GetString("strDefaultHRuler", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to m.
        /// </summary>
        public static string strDefaultVRuler {
            get {
                return ResourceManager.GetString("strDefaultVRuler", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Echo.
        /// </summary>
        public static string strEchoFormName {
            get {
                return ResourceManager.GetString("strEchoFormName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to hBinary (*.hbf)|*.hbf|All files (*.*)|*.*.
        /// </summary>
        public static string strSurveyLineToBeFile {
            get {
                return ResourceManager.GetString("strSurveyLineToBeFile", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 0.00.
        /// </summary>
        public static string strToolingMsg1 {
            get {
                return ResourceManager.GetString("strToolingMsg1", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap bt_Down {
            get {
                object obj = ResourceManager.GetObject("bt_Down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
