//------------------------------------------------------------------------------
// FSurvey.Properties.Resources: the strongly typed resource class the part's files name (the first commit
// holds no Resources.Designer.cs for 021). Members are those the files use; texts sit in Resources.resx
// (strings: the name itself;
// images: the blank placeholder).
//------------------------------------------------------------------------------

namespace FSurvey.Properties {
    using System;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("FSurvey.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static System.Drawing.Bitmap OpenFile {
            get {
                object obj = ResourceManager.GetObject("OpenFile", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to fontName.
        /// </summary>
        internal static string fontName {
            get {
                return ResourceManager.GetString("fontName", resourceCulture);
            }
        }

        internal static System.Drawing.Icon iflow1 {
            get {
                object obj = ResourceManager.GetObject("iflow1", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Bitmap pause {
            get {
                object obj = ResourceManager.GetObject("pause", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap play2 {
            get {
                object obj = ResourceManager.GetObject("play2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap png_close16 {
            get {
                object obj = ResourceManager.GetObject("png_close16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap png_concel16 {
            get {
                object obj = ResourceManager.GetObject("png_concel16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap step_Toend {
            get {
                object obj = ResourceManager.GetObject("step_Toend", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap step_Tostart {
            get {
                object obj = ResourceManager.GetObject("step_Tostart", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap step_backward {
            get {
                object obj = ResourceManager.GetObject("step_backward", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap step_forward {
            get {
                object obj = ResourceManager.GetObject("step_forward", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strAcoustic.
        /// </summary>
        internal static string strAcoustic {
            get {
                return ResourceManager.GetString("strAcoustic", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strActualTrafficRate.
        /// </summary>
        internal static string strActualTrafficRate {
            get {
                return ResourceManager.GetString("strActualTrafficRate", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strAltitude.
        /// </summary>
        internal static string strAltitude {
            get {
                return ResourceManager.GetString("strAltitude", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strAverSpeedDir.
        /// </summary>
        internal static string strAverSpeedDir {
            get {
                return ResourceManager.GetString("strAverSpeedDir", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strAverageSpeed.
        /// </summary>
        internal static string strAverageSpeed {
            get {
                return ResourceManager.GetString("strAverageSpeed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strAverageVerticalSpeed.
        /// </summary>
        internal static string strAverageVerticalSpeed {
            get {
                return ResourceManager.GetString("strAverageVerticalSpeed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strAverageWaterDepth.
        /// </summary>
        internal static string strAverageWaterDepth {
            get {
                return ResourceManager.GetString("strAverageWaterDepth", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strBGMGDirection.
        /// </summary>
        internal static string strBGMGDirection {
            get {
                return ResourceManager.GetString("strBGMGDirection", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strBGMGSize.
        /// </summary>
        internal static string strBGMGSize {
            get {
                return ResourceManager.GetString("strBGMGSize", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strBNMGDirection.
        /// </summary>
        internal static string strBNMGDirection {
            get {
                return ResourceManager.GetString("strBNMGDirection", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strBNMGSize.
        /// </summary>
        internal static string strBNMGSize {
            get {
                return ResourceManager.GetString("strBNMGSize", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strBVMGDirection.
        /// </summary>
        internal static string strBVMGDirection {
            get {
                return ResourceManager.GetString("strBVMGDirection", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strBVMGSize.
        /// </summary>
        internal static string strBVMGSize {
            get {
                return ResourceManager.GetString("strBVMGSize", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strBadData.
        /// </summary>
        internal static string strBadData {
            get {
                return ResourceManager.GetString("strBadData", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strBadPing.
        /// </summary>
        internal static string strBadPing {
            get {
                return ResourceManager.GetString("strBadPing", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strBankPara.
        /// </summary>
        internal static string strBankPara {
            get {
                return ResourceManager.GetString("strBankPara", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strBasePara.
        /// </summary>
        internal static string strBasePara {
            get {
                return ResourceManager.GetString("strBasePara", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strBeam1.
        /// </summary>
        internal static string strBeam1 {
            get {
                return ResourceManager.GetString("strBeam1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strBeam2.
        /// </summary>
        internal static string strBeam2 {
            get {
                return ResourceManager.GetString("strBeam2", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strBeam3.
        /// </summary>
        internal static string strBeam3 {
            get {
                return ResourceManager.GetString("strBeam3", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strBeam4.
        /// </summary>
        internal static string strBeam4 {
            get {
                return ResourceManager.GetString("strBeam4", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strBigVel.
        /// </summary>
        internal static string strBigVel {
            get {
                return ResourceManager.GetString("strBigVel", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strBinsNum.
        /// </summary>
        internal static string strBinsNum {
            get {
                return ResourceManager.GetString("strBinsNum", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strBlank.
        /// </summary>
        internal static string strBlank {
            get {
                return ResourceManager.GetString("strBlank", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strBoatSpeed.
        /// </summary>
        internal static string strBoatSpeed {
            get {
                return ResourceManager.GetString("strBoatSpeed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strBottomDepth.
        /// </summary>
        internal static string strBottomDepth {
            get {
                return ResourceManager.GetString("strBottomDepth", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strBottomHeight.
        /// </summary>
        internal static string strBottomHeight {
            get {
                return ResourceManager.GetString("strBottomHeight", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strBottomQ.
        /// </summary>
        internal static string strBottomQ {
            get {
                return ResourceManager.GetString("strBottomQ", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strBottomTrack.
        /// </summary>
        internal static string strBottomTrack {
            get {
                return ResourceManager.GetString("strBottomTrack", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strBtmCorr.
        /// </summary>
        internal static string strBtmCorr {
            get {
                return ResourceManager.GetString("strBtmCorr", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strBtmEcho.
        /// </summary>
        internal static string strBtmEcho {
            get {
                return ResourceManager.GetString("strBtmEcho", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strBtmQ.
        /// </summary>
        internal static string strBtmQ {
            get {
                return ResourceManager.GetString("strBtmQ", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strBtmSpeed.
        /// </summary>
        internal static string strBtmSpeed {
            get {
                return ResourceManager.GetString("strBtmSpeed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strCableway.
        /// </summary>
        internal static string strCableway {
            get {
                return ResourceManager.GetString("strCableway", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strCell.
        /// </summary>
        internal static string strCell {
            get {
                return ResourceManager.GetString("strCell", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strCellSize.
        /// </summary>
        internal static string strCellSize {
            get {
                return ResourceManager.GetString("strCellSize", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strCompass.
        /// </summary>
        internal static string strCompass {
            get {
                return ResourceManager.GetString("strCompass", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strCurBoatDir.
        /// </summary>
        internal static string strCurBoatDir {
            get {
                return ResourceManager.GetString("strCurBoatDir", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strCurBoatVel.
        /// </summary>
        internal static string strCurBoatVel {
            get {
                return ResourceManager.GetString("strCurBoatVel", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strCurTime.
        /// </summary>
        internal static string strCurTime {
            get {
                return ResourceManager.GetString("strCurTime", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strCurWaterDepth.
        /// </summary>
        internal static string strCurWaterDepth {
            get {
                return ResourceManager.GetString("strCurWaterDepth", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strCurWaterDir.
        /// </summary>
        internal static string strCurWaterDir {
            get {
                return ResourceManager.GetString("strCurWaterDir", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strCurWaterVel.
        /// </summary>
        internal static string strCurWaterVel {
            get {
                return ResourceManager.GetString("strCurWaterVel", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strCurrentBoatDir.
        /// </summary>
        internal static string strCurrentBoatDir {
            get {
                return ResourceManager.GetString("strCurrentBoatDir", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strCurrentBoatVel.
        /// </summary>
        internal static string strCurrentBoatVel {
            get {
                return ResourceManager.GetString("strCurrentBoatVel", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strCurrentWaterDir.
        /// </summary>
        internal static string strCurrentWaterDir {
            get {
                return ResourceManager.GetString("strCurrentWaterDir", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strCurrentWaterVel.
        /// </summary>
        internal static string strCurrentWaterVel {
            get {
                return ResourceManager.GetString("strCurrentWaterVel", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strDadcp.
        /// </summary>
        internal static string strDadcp {
            get {
                return ResourceManager.GetString("strDadcp", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strDataFileName.
        /// </summary>
        internal static string strDataFileName {
            get {
                return ResourceManager.GetString("strDataFileName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strDepth.
        /// </summary>
        internal static string strDepth {
            get {
                return ResourceManager.GetString("strDepth", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strDepthCorrectRate.
        /// </summary>
        internal static string strDepthCorrectRate {
            get {
                return ResourceManager.GetString("strDepthCorrectRate", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strDepthReference.
        /// </summary>
        internal static string strDepthReference {
            get {
                return ResourceManager.GetString("strDepthReference", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strDeviceInfo.
        /// </summary>
        internal static string strDeviceInfo {
            get {
                return ResourceManager.GetString("strDeviceInfo", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strDeviceSerialNum.
        /// </summary>
        internal static string strDeviceSerialNum {
            get {
                return ResourceManager.GetString("strDeviceSerialNum", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strDirectDifferTips.
        /// </summary>
        internal static string strDirectDifferTips {
            get {
                return ResourceManager.GetString("strDirectDifferTips", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strDisline0.
        /// </summary>
        internal static string strDisline0 {
            get {
                return ResourceManager.GetString("strDisline0", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strDistanceCorrectRate.
        /// </summary>
        internal static string strDistanceCorrectRate {
            get {
                return ResourceManager.GetString("strDistanceCorrectRate", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strDrawArea.
        /// </summary>
        internal static string strDrawArea {
            get {
                return ResourceManager.GetString("strDrawArea", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strDrtrack.
        /// </summary>
        internal static string strDrtrack {
            get {
                return ResourceManager.GetString("strDrtrack", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strDspVersion.
        /// </summary>
        internal static string strDspVersion {
            get {
                return ResourceManager.GetString("strDspVersion", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strDuration.
        /// </summary>
        internal static string strDuration {
            get {
                return ResourceManager.GetString("strDuration", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strDuration1.
        /// </summary>
        internal static string strDuration1 {
            get {
                return ResourceManager.GetString("strDuration1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strEastDistance.
        /// </summary>
        internal static string strEastDistance {
            get {
                return ResourceManager.GetString("strEastDistance", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strEcho.
        /// </summary>
        internal static string strEcho {
            get {
                return ResourceManager.GetString("strEcho", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strEffectivePing.
        /// </summary>
        internal static string strEffectivePing {
            get {
                return ResourceManager.GetString("strEffectivePing", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strEndArea.
        /// </summary>
        internal static string strEndArea {
            get {
                return ResourceManager.GetString("strEndArea", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strEndDepth.
        /// </summary>
        internal static string strEndDepth {
            get {
                return ResourceManager.GetString("strEndDepth", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strEnsNmb.
        /// </summary>
        internal static string strEnsNmb {
            get {
                return ResourceManager.GetString("strEnsNmb", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strEnsembleCount.
        /// </summary>
        internal static string strEnsembleCount {
            get {
                return ResourceManager.GetString("strEnsembleCount", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strExportError.
        /// </summary>
        internal static string strExportError {
            get {
                return ResourceManager.GetString("strExportError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strExportFail.
        /// </summary>
        internal static string strExportFail {
            get {
                return ResourceManager.GetString("strExportFail", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strExportFailed.
        /// </summary>
        internal static string strExportFailed {
            get {
                return ResourceManager.GetString("strExportFailed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strExportSuccess.
        /// </summary>
        internal static string strExportSuccess {
            get {
                return ResourceManager.GetString("strExportSuccess", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strExportingErr.
        /// </summary>
        internal static string strExportingErr {
            get {
                return ResourceManager.GetString("strExportingErr", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strFSurveyAngleCorrect.
        /// </summary>
        internal static string strFSurveyAngleCorrect {
            get {
                return ResourceManager.GetString("strFSurveyAngleCorrect", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strFileSaveSuccess.
        /// </summary>
        internal static string strFileSaveSuccess {
            get {
                return ResourceManager.GetString("strFileSaveSuccess", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strFlowDirection.
        /// </summary>
        internal static string strFlowDirection {
            get {
                return ResourceManager.GetString("strFlowDirection", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strFlowMod.
        /// </summary>
        internal static string strFlowMod {
            get {
                return ResourceManager.GetString("strFlowMod", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strFlowPara.
        /// </summary>
        internal static string strFlowPara {
            get {
                return ResourceManager.GetString("strFlowPara", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strFlowParams.
        /// </summary>
        internal static string strFlowParams {
            get {
                return ResourceManager.GetString("strFlowParams", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strFlowRate.
        /// </summary>
        internal static string strFlowRate {
            get {
                return ResourceManager.GetString("strFlowRate", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strFlowRateReference.
        /// </summary>
        internal static string strFlowRateReference {
            get {
                return ResourceManager.GetString("strFlowRateReference", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strFlowReference.
        /// </summary>
        internal static string strFlowReference {
            get {
                return ResourceManager.GetString("strFlowReference", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strFlowSummaryTable.
        /// </summary>
        internal static string strFlowSummaryTable {
            get {
                return ResourceManager.GetString("strFlowSummaryTable", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strFlowVelDir.
        /// </summary>
        internal static string strFlowVelDir {
            get {
                return ResourceManager.GetString("strFlowVelDir", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strFpgaVersion.
        /// </summary>
        internal static string strFpgaVersion {
            get {
                return ResourceManager.GetString("strFpgaVersion", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strFuzzySpeed.
        /// </summary>
        internal static string strFuzzySpeed {
            get {
                return ResourceManager.GetString("strFuzzySpeed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strGGA.
        /// </summary>
        internal static string strGGA {
            get {
                return ResourceManager.GetString("strGGA", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strGNSSQuality.
        /// </summary>
        internal static string strGNSSQuality {
            get {
                return ResourceManager.GetString("strGNSSQuality", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strG_Q_Analog.
        /// </summary>
        internal static string strG_Q_Analog {
            get {
                return ResourceManager.GetString("strG_Q_Analog", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strG_Q_Difference_WAAS.
        /// </summary>
        internal static string strG_Q_Difference_WAAS {
            get {
                return ResourceManager.GetString("strG_Q_Difference_WAAS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strG_Q_Difference_code.
        /// </summary>
        internal static string strG_Q_Difference_code {
            get {
                return ResourceManager.GetString("strG_Q_Difference_code", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strG_Q_Estimating.
        /// </summary>
        internal static string strG_Q_Estimating {
            get {
                return ResourceManager.GetString("strG_Q_Estimating", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strG_Q_Fixed.
        /// </summary>
        internal static string strG_Q_Fixed {
            get {
                return ResourceManager.GetString("strG_Q_Fixed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strG_Q_Float.
        /// </summary>
        internal static string strG_Q_Float {
            get {
                return ResourceManager.GetString("strG_Q_Float", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strG_Q_Initialization.
        /// </summary>
        internal static string strG_Q_Initialization {
            get {
                return ResourceManager.GetString("strG_Q_Initialization", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strG_Q_InvalidPPS.
        /// </summary>
        internal static string strG_Q_InvalidPPS {
            get {
                return ResourceManager.GetString("strG_Q_InvalidPPS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strG_Q_Manual.
        /// </summary>
        internal static string strG_Q_Manual {
            get {
                return ResourceManager.GetString("strG_Q_Manual", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strG_Q_Single.
        /// </summary>
        internal static string strG_Q_Single {
            get {
                return ResourceManager.GetString("strG_Q_Single", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strGradation.
        /// </summary>
        internal static string strGradation {
            get {
                return ResourceManager.GetString("strGradation", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strGroundSpeedUint.
        /// </summary>
        internal static string strGroundSpeedUint {
            get {
                return ResourceManager.GetString("strGroundSpeedUint", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strGroundSpeed_kmh.
        /// </summary>
        internal static string strGroundSpeed_kmh {
            get {
                return ResourceManager.GetString("strGroundSpeed_kmh", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strGroundSpeed_kn.
        /// </summary>
        internal static string strGroundSpeed_kn {
            get {
                return ResourceManager.GetString("strGroundSpeed_kn", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strGroupBytes.
        /// </summary>
        internal static string strGroupBytes {
            get {
                return ResourceManager.GetString("strGroupBytes", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strHead.
        /// </summary>
        internal static string strHead {
            get {
                return ResourceManager.GetString("strHead", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strHeadUnit.
        /// </summary>
        internal static string strHeadUnit {
            get {
                return ResourceManager.GetString("strHeadUnit", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strHeading.
        /// </summary>
        internal static string strHeading {
            get {
                return ResourceManager.GetString("strHeading", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strHeading1.
        /// </summary>
        internal static string strHeading1 {
            get {
                return ResourceManager.GetString("strHeading1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strHeadingInnerStatus.
        /// </summary>
        internal static string strHeadingInnerStatus {
            get {
                return ResourceManager.GetString("strHeadingInnerStatus", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strHeadingOuterStatus.
        /// </summary>
        internal static string strHeadingOuterStatus {
            get {
                return ResourceManager.GetString("strHeadingOuterStatus", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strImpulseNumToEarth.
        /// </summary>
        internal static string strImpulseNumToEarth {
            get {
                return ResourceManager.GetString("strImpulseNumToEarth", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strImpulseNumToEarth1.
        /// </summary>
        internal static string strImpulseNumToEarth1 {
            get {
                return ResourceManager.GetString("strImpulseNumToEarth1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strImpulseNumToWater.
        /// </summary>
        internal static string strImpulseNumToWater {
            get {
                return ResourceManager.GetString("strImpulseNumToWater", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strImpulseNumToWater1.
        /// </summary>
        internal static string strImpulseNumToWater1 {
            get {
                return ResourceManager.GetString("strImpulseNumToWater1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strInnerCompassType.
        /// </summary>
        internal static string strInnerCompassType {
            get {
                return ResourceManager.GetString("strInnerCompassType", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strInvalidData.
        /// </summary>
        internal static string strInvalidData {
            get {
                return ResourceManager.GetString("strInvalidData", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strItchAndRoll.
        /// </summary>
        internal static string strItchAndRoll {
            get {
                return ResourceManager.GetString("strItchAndRoll", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strKnUnit.
        /// </summary>
        internal static string strKnUnit {
            get {
                return ResourceManager.GetString("strKnUnit", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strLatitude1.
        /// </summary>
        internal static string strLatitude1 {
            get {
                return ResourceManager.GetString("strLatitude1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strLayerFlow.
        /// </summary>
        internal static string strLayerFlow {
            get {
                return ResourceManager.GetString("strLayerFlow", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strLcsZone.
        /// </summary>
        internal static string strLcsZone {
            get {
                return ResourceManager.GetString("strLcsZone", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap strLeft {
            get {
                object obj = ResourceManager.GetObject("strLeft", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strLeftArea.
        /// </summary>
        internal static string strLeftArea {
            get {
                return ResourceManager.GetString("strLeftArea", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strLeftDepth.
        /// </summary>
        internal static string strLeftDepth {
            get {
                return ResourceManager.GetString("strLeftDepth", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strLeftDis.
        /// </summary>
        internal static string strLeftDis {
            get {
                return ResourceManager.GetString("strLeftDis", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strLeftDistance.
        /// </summary>
        internal static string strLeftDistance {
            get {
                return ResourceManager.GetString("strLeftDistance", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strLeftQ.
        /// </summary>
        internal static string strLeftQ {
            get {
                return ResourceManager.GetString("strLeftQ", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strLeftQ1.
        /// </summary>
        internal static string strLeftQ1 {
            get {
                return ResourceManager.GetString("strLeftQ1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strLeftVelocity.
        /// </summary>
        internal static string strLeftVelocity {
            get {
                return ResourceManager.GetString("strLeftVelocity", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strLengthUnit.
        /// </summary>
        internal static string strLengthUnit {
            get {
                return ResourceManager.GetString("strLengthUnit", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strLineDis.
        /// </summary>
        internal static string strLineDis {
            get {
                return ResourceManager.GetString("strLineDis", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strLineDis1.
        /// </summary>
        internal static string strLineDis1 {
            get {
                return ResourceManager.GetString("strLineDis1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strLongitude1.
        /// </summary>
        internal static string strLongitude1 {
            get {
                return ResourceManager.GetString("strLongitude1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strMGDirectTips.
        /// </summary>
        internal static string strMGDirectTips {
            get {
                return ResourceManager.GetString("strMGDirectTips", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strMGSizeTips.
        /// </summary>
        internal static string strMGSizeTips {
            get {
                return ResourceManager.GetString("strMGSizeTips", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strMaxDepth.
        /// </summary>
        internal static string strMaxDepth {
            get {
                return ResourceManager.GetString("strMaxDepth", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strMaxVelocity.
        /// </summary>
        internal static string strMaxVelocity {
            get {
                return ResourceManager.GetString("strMaxVelocity", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strMaxWaterDepth.
        /// </summary>
        internal static string strMaxWaterDepth {
            get {
                return ResourceManager.GetString("strMaxWaterDepth", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strMeanBoatDir.
        /// </summary>
        internal static string strMeanBoatDir {
            get {
                return ResourceManager.GetString("strMeanBoatDir", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strMeanBoatVel.
        /// </summary>
        internal static string strMeanBoatVel {
            get {
                return ResourceManager.GetString("strMeanBoatVel", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strMeanWaterDir.
        /// </summary>
        internal static string strMeanWaterDir {
            get {
                return ResourceManager.GetString("strMeanWaterDir", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strMeanWaterVel.
        /// </summary>
        internal static string strMeanWaterVel {
            get {
                return ResourceManager.GetString("strMeanWaterVel", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strModel.
        /// </summary>
        internal static string strModel {
            get {
                return ResourceManager.GetString("strModel", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strNavigaPara.
        /// </summary>
        internal static string strNavigaPara {
            get {
                return ResourceManager.GetString("strNavigaPara", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strNoData.
        /// </summary>
        internal static string strNoData {
            get {
                return ResourceManager.GetString("strNoData", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strNoDataItem.
        /// </summary>
        internal static string strNoDataItem {
            get {
                return ResourceManager.GetString("strNoDataItem", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strNoRecord.
        /// </summary>
        internal static string strNoRecord {
            get {
                return ResourceManager.GetString("strNoRecord", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strNoSending.
        /// </summary>
        internal static string strNoSending {
            get {
                return ResourceManager.GetString("strNoSending", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strNone.
        /// </summary>
        internal static string strNone {
            get {
                return ResourceManager.GetString("strNone", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strNormal.
        /// </summary>
        internal static string strNormal {
            get {
                return ResourceManager.GetString("strNormal", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strNorthDistance.
        /// </summary>
        internal static string strNorthDistance {
            get {
                return ResourceManager.GetString("strNorthDistance", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strOutCompassType.
        /// </summary>
        internal static string strOutCompassType {
            get {
                return ResourceManager.GetString("strOutCompassType", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strPDTypeFile.
        /// </summary>
        internal static string strPDTypeFile {
            get {
                return ResourceManager.GetString("strPDTypeFile", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strPathLength.
        /// </summary>
        internal static string strPathLength {
            get {
                return ResourceManager.GetString("strPathLength", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strPathLength1.
        /// </summary>
        internal static string strPathLength1 {
            get {
                return ResourceManager.GetString("strPathLength1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strPeriodTime.
        /// </summary>
        internal static string strPeriodTime {
            get {
                return ResourceManager.GetString("strPeriodTime", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strPingCollectNum.
        /// </summary>
        internal static string strPingCollectNum {
            get {
                return ResourceManager.GetString("strPingCollectNum", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strPingNum.
        /// </summary>
        internal static string strPingNum {
            get {
                return ResourceManager.GetString("strPingNum", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strPingNum1.
        /// </summary>
        internal static string strPingNum1 {
            get {
                return ResourceManager.GetString("strPingNum1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strPingNumOfFifthBeam.
        /// </summary>
        internal static string strPingNumOfFifthBeam {
            get {
                return ResourceManager.GetString("strPingNumOfFifthBeam", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strPingNumOfFifthBeam1.
        /// </summary>
        internal static string strPingNumOfFifthBeam1 {
            get {
                return ResourceManager.GetString("strPingNumOfFifthBeam1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strPingSurface.
        /// </summary>
        internal static string strPingSurface {
            get {
                return ResourceManager.GetString("strPingSurface", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strPingSurface1.
        /// </summary>
        internal static string strPingSurface1 {
            get {
                return ResourceManager.GetString("strPingSurface1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strPitch.
        /// </summary>
        internal static string strPitch {
            get {
                return ResourceManager.GetString("strPitch", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strPitch2.
        /// </summary>
        internal static string strPitch2 {
            get {
                return ResourceManager.GetString("strPitch2", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strPlotNumber.
        /// </summary>
        internal static string strPlotNumber {
            get {
                return ResourceManager.GetString("strPlotNumber", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strPoseParams.
        /// </summary>
        internal static string strPoseParams {
            get {
                return ResourceManager.GetString("strPoseParams", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strPositionAngleCorrect.
        /// </summary>
        internal static string strPositionAngleCorrect {
            get {
                return ResourceManager.GetString("strPositionAngleCorrect", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strPressureSensorDepth.
        /// </summary>
        internal static string strPressureSensorDepth {
            get {
                return ResourceManager.GetString("strPressureSensorDepth", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strQPerS.
        /// </summary>
        internal static string strQPerS {
            get {
                return ResourceManager.GetString("strQPerS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strQReal.
        /// </summary>
        internal static string strQReal {
            get {
                return ResourceManager.GetString("strQReal", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strRange.
        /// </summary>
        internal static string strRange {
            get {
                return ResourceManager.GetString("strRange", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strRangeCellSet.
        /// </summary>
        internal static string strRangeCellSet {
            get {
                return ResourceManager.GetString("strRangeCellSet", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strRealQ.
        /// </summary>
        internal static string strRealQ {
            get {
                return ResourceManager.GetString("strRealQ", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strRecord.
        /// </summary>
        internal static string strRecord {
            get {
                return ResourceManager.GetString("strRecord", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strRecording.
        /// </summary>
        internal static string strRecording {
            get {
                return ResourceManager.GetString("strRecording", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strRelevance.
        /// </summary>
        internal static string strRelevance {
            get {
                return ResourceManager.GetString("strRelevance", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap strRight {
            get {
                object obj = ResourceManager.GetObject("strRight", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strRightDis.
        /// </summary>
        internal static string strRightDis {
            get {
                return ResourceManager.GetString("strRightDis", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strRightDistance.
        /// </summary>
        internal static string strRightDistance {
            get {
                return ResourceManager.GetString("strRightDistance", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strRightQ.
        /// </summary>
        internal static string strRightQ {
            get {
                return ResourceManager.GetString("strRightQ", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strRightQ1.
        /// </summary>
        internal static string strRightQ1 {
            get {
                return ResourceManager.GetString("strRightQ1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strRightVelocity.
        /// </summary>
        internal static string strRightVelocity {
            get {
                return ResourceManager.GetString("strRightVelocity", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strRiverDepth.
        /// </summary>
        internal static string strRiverDepth {
            get {
                return ResourceManager.GetString("strRiverDepth", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strRoll.
        /// </summary>
        internal static string strRoll {
            get {
                return ResourceManager.GetString("strRoll", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strRoll2.
        /// </summary>
        internal static string strRoll2 {
            get {
                return ResourceManager.GetString("strRoll2", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strRouteRateTips.
        /// </summary>
        internal static string strRouteRateTips {
            get {
                return ResourceManager.GetString("strRouteRateTips", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strSatellitesNumber.
        /// </summary>
        internal static string strSatellitesNumber {
            get {
                return ResourceManager.GetString("strSatellitesNumber", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strSave.
        /// </summary>
        internal static string strSave {
            get {
                return ResourceManager.GetString("strSave", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strSaveExcel.
        /// </summary>
        internal static string strSaveExcel {
            get {
                return ResourceManager.GetString("strSaveExcel", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strSending.
        /// </summary>
        internal static string strSending {
            get {
                return ResourceManager.GetString("strSending", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strSmallFlow.
        /// </summary>
        internal static string strSmallFlow {
            get {
                return ResourceManager.GetString("strSmallFlow", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strSmallVel.
        /// </summary>
        internal static string strSmallVel {
            get {
                return ResourceManager.GetString("strSmallVel", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strStartExpoirt.
        /// </summary>
        internal static string strStartExpoirt {
            get {
                return ResourceManager.GetString("strStartExpoirt", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strStartTime.
        /// </summary>
        internal static string strStartTime {
            get {
                return ResourceManager.GetString("strStartTime", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strStartingBank.
        /// </summary>
        internal static string strStartingBank {
            get {
                return ResourceManager.GetString("strStartingBank", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strSumArea.
        /// </summary>
        internal static string strSumArea {
            get {
                return ResourceManager.GetString("strSumArea", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strSurfaceBinsNum.
        /// </summary>
        internal static string strSurfaceBinsNum {
            get {
                return ResourceManager.GetString("strSurfaceBinsNum", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strSurfaceCellSize.
        /// </summary>
        internal static string strSurfaceCellSize {
            get {
                return ResourceManager.GetString("strSurfaceCellSize", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strSurfaceDepth.
        /// </summary>
        internal static string strSurfaceDepth {
            get {
                return ResourceManager.GetString("strSurfaceDepth", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strSurveyShipParams.
        /// </summary>
        internal static string strSurveyShipParams {
            get {
                return ResourceManager.GetString("strSurveyShipParams", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strTemperature.
        /// </summary>
        internal static string strTemperature {
            get {
                return ResourceManager.GetString("strTemperature", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strTemperature1.
        /// </summary>
        internal static string strTemperature1 {
            get {
                return ResourceManager.GetString("strTemperature1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strTemplate.
        /// </summary>
        internal static string strTemplate {
            get {
                return ResourceManager.GetString("strTemplate", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strTime.
        /// </summary>
        internal static string strTime {
            get {
                return ResourceManager.GetString("strTime", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strTimeBetPings.
        /// </summary>
        internal static string strTimeBetPings {
            get {
                return ResourceManager.GetString("strTimeBetPings", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strTimeOfGroup.
        /// </summary>
        internal static string strTimeOfGroup {
            get {
                return ResourceManager.GetString("strTimeOfGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strTimeUnit.
        /// </summary>
        internal static string strTimeUnit {
            get {
                return ResourceManager.GetString("strTimeUnit", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strTips.
        /// </summary>
        internal static string strTips {
            get {
                return ResourceManager.GetString("strTips", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strTopQ.
        /// </summary>
        internal static string strTopQ {
            get {
                return ResourceManager.GetString("strTopQ", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strTopQ1.
        /// </summary>
        internal static string strTopQ1 {
            get {
                return ResourceManager.GetString("strTopQ1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strTotalArea.
        /// </summary>
        internal static string strTotalArea {
            get {
                return ResourceManager.GetString("strTotalArea", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strTotalFlow.
        /// </summary>
        internal static string strTotalFlow {
            get {
                return ResourceManager.GetString("strTotalFlow", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strTotalQ.
        /// </summary>
        internal static string strTotalQ {
            get {
                return ResourceManager.GetString("strTotalQ", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strTotalQ1.
        /// </summary>
        internal static string strTotalQ1 {
            get {
                return ResourceManager.GetString("strTotalQ1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strTrackDir.
        /// </summary>
        internal static string strTrackDir {
            get {
                return ResourceManager.GetString("strTrackDir", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strTrackDir1.
        /// </summary>
        internal static string strTrackDir1 {
            get {
                return ResourceManager.GetString("strTrackDir1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strTransducerDepth.
        /// </summary>
        internal static string strTransducerDepth {
            get {
                return ResourceManager.GetString("strTransducerDepth", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strUTC.
        /// </summary>
        internal static string strUTC {
            get {
                return ResourceManager.GetString("strUTC", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strVTG.
        /// </summary>
        internal static string strVTG {
            get {
                return ResourceManager.GetString("strVTG", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strValidCell.
        /// </summary>
        internal static string strValidCell {
            get {
                return ResourceManager.GetString("strValidCell", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strVelmeniaName.
        /// </summary>
        internal static string strVelmeniaName {
            get {
                return ResourceManager.GetString("strVelmeniaName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strVelocityReference.
        /// </summary>
        internal static string strVelocityReference {
            get {
                return ResourceManager.GetString("strVelocityReference", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strVoltage.
        /// </summary>
        internal static string strVoltage {
            get {
                return ResourceManager.GetString("strVoltage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strWVelVector.
        /// </summary>
        internal static string strWVelVector {
            get {
                return ResourceManager.GetString("strWVelVector", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strWaterDepth.
        /// </summary>
        internal static string strWaterDepth {
            get {
                return ResourceManager.GetString("strWaterDepth", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strWaterDepth1.
        /// </summary>
        internal static string strWaterDepth1 {
            get {
                return ResourceManager.GetString("strWaterDepth1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strWaterLayerCountK.
        /// </summary>
        internal static string strWaterLayerCountK {
            get {
                return ResourceManager.GetString("strWaterLayerCountK", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strWaterLayerThicknessK.
        /// </summary>
        internal static string strWaterLayerThicknessK {
            get {
                return ResourceManager.GetString("strWaterLayerThicknessK", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strWaterVel.
        /// </summary>
        internal static string strWaterVel {
            get {
                return ResourceManager.GetString("strWaterVel", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strWaterlevel.
        /// </summary>
        internal static string strWaterlevel {
            get {
                return ResourceManager.GetString("strWaterlevel", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strWide.
        /// </summary>
        internal static string strWide {
            get {
                return ResourceManager.GetString("strWide", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strWidth.
        /// </summary>
        internal static string strWidth {
            get {
                return ResourceManager.GetString("strWidth", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strWidths.
        /// </summary>
        internal static string strWidths {
            get {
                return ResourceManager.GetString("strWidths", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strXProportion.
        /// </summary>
        internal static string strXProportion {
            get {
                return ResourceManager.GetString("strXProportion", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strYProportion.
        /// </summary>
        internal static string strYProportion {
            get {
                return ResourceManager.GetString("strYProportion", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strNavigation.
        /// </summary>
        internal static string strNavigation {
            get {
                return ResourceManager.GetString("strNavigation", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to strverticalDepth.
        /// </summary>
        internal static string strverticalDepth {
            get {
                return ResourceManager.GetString("strverticalDepth", resourceCulture);
            }
        }

    }
}
