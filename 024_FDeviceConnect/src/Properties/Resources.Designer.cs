namespace FDeviceConnect.Properties {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("FDeviceConnect.Properties.Resources", typeof(Resources).Assembly);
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
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 194.
        /// </summary>
        internal static string _194 {
            get {
                return ResourceManager.GetString("_194", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ChooseBtnLogo {
            get {
                object obj = ResourceManager.GetObject("ChooseBtnLogo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ClearLogo {
            get {
                object obj = ResourceManager.GetObject("ClearLogo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CMD_01.
        /// </summary>
        internal static string CMD_01 {
            get {
                return ResourceManager.GetString("CMD_01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap CommandDown {
            get {
                object obj = ResourceManager.GetObject("CommandDown", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap DataLook {
            get {
                object obj = ResourceManager.GetObject("DataLook", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DataSendingInterfaceAutomaticbootCommand.
        /// </summary>
        internal static string DataSendingInterfaceAutomaticbootCommand {
            get {
                return ResourceManager.GetString("DataSendingInterfaceAutomaticbootCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DataSendingInterfaceSelfContainerownCommand.
        /// </summary>
        internal static string DataSendingInterfaceSelfContainerownCommand {
            get {
                return ResourceManager.GetString("DataSendingInterfaceSelfContainerownCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DataSendingInterfaceVoyageCommand.
        /// </summary>
        internal static string DataSendingInterfaceVoyageCommand {
            get {
                return ResourceManager.GetString("DataSendingInterfaceVoyageCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap DiskCleanBtnLogo {
            get {
                object obj = ResourceManager.GetObject("DiskCleanBtnLogo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap DiskSearchLogo {
            get {
                object obj = ResourceManager.GetObject("DiskSearchLogo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap down {
            get {
                object obj = ResourceManager.GetObject("down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap FindCMDLogo {
            get {
                object obj = ResourceManager.GetObject("FindCMDLogo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap GR_BEAM {
            get {
                object obj = ResourceManager.GetObject("GR_BEAM", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap GR_RN {
            get {
                object obj = ResourceManager.GetObject("GR_RN", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to \Config.xml.
        /// </summary>
        internal static string iFlowConfigFile {
            get {
                return ResourceManager.GetString("iFlowConfigFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap InitLogo {
            get {
                object obj = ResourceManager.GetObject("InitLogo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap InValid {
            get {
                object obj = ResourceManager.GetObject("InValid", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to isSendOK.
        /// </summary>
        internal static string isSendOK {
            get {
                return ResourceManager.GetString("isSendOK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap left {
            get {
                object obj = ResourceManager.GetObject("left", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Normal {
            get {
                object obj = ResourceManager.GetObject("Normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OpenDiskTip.
        /// </summary>
        internal static string OpenDiskTip {
            get {
                return ResourceManager.GetString("OpenDiskTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap OutputAllBtnLogo {
            get {
                object obj = ResourceManager.GetObject("OutputAllBtnLogo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap RestartLogo {
            get {
                object obj = ResourceManager.GetObject("RestartLogo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap right {
            get {
                object obj = ResourceManager.GetObject("right", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap SaveLogo {
            get {
                object obj = ResourceManager.GetObject("SaveLogo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SendMeg.
        /// </summary>
        internal static string SendMeg {
            get {
                return ResourceManager.GetString("SendMeg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ShutDown {
            get {
                object obj = ResourceManager.GetObject("ShutDown", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to StrAutoComm.
        /// </summary>
        internal static string StrAutoComm {
            get {
                return ResourceManager.GetString("StrAutoComm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to StrAutoCommFail.
        /// </summary>
        internal static string StrAutoCommFail {
            get {
                return ResourceManager.GetString("StrAutoCommFail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strBaudRateFail.
        /// </summary>
        internal static string strBaudRateFail {
            get {
                return ResourceManager.GetString("strBaudRateFail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strBaudRateSuccess.
        /// </summary>
        internal static string strBaudRateSuccess {
            get {
                return ResourceManager.GetString("strBaudRateSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strBeamCorrectReadOK.
        /// </summary>
        internal static string strBeamCorrectReadOK {
            get {
                return ResourceManager.GetString("strBeamCorrectReadOK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strBeamCorrectSendOK.
        /// </summary>
        internal static string strBeamCorrectSendOK {
            get {
                return ResourceManager.GetString("strBeamCorrectSendOK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (.
        /// </summary>
        internal static string strBracketLeft {
            get {
                return ResourceManager.GetString("strBracketLeft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ).
        /// </summary>
        internal static string strBracketRight {
            get {
                return ResourceManager.GetString("strBracketRight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strBreak.
        /// </summary>
        internal static string strBreak {
            get {
                return ResourceManager.GetString("strBreak", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strBurning.
        /// </summary>
        internal static string strBurning {
            get {
                return ResourceManager.GetString("strBurning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strCMDSendOvertime.
        /// </summary>
        internal static string strCMDSendOvertime {
            get {
                return ResourceManager.GetString("strCMDSendOvertime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ,.
        /// </summary>
        internal static string StrComma {
            get {
                return ResourceManager.GetString("StrComma", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strCommandHint.
        /// </summary>
        internal static string strCommandHint {
            get {
                return ResourceManager.GetString("strCommandHint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strConnect.
        /// </summary>
        internal static string strConnect {
            get {
                return ResourceManager.GetString("strConnect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strCorrectData.
        /// </summary>
        internal static string strCorrectData {
            get {
                return ResourceManager.GetString("strCorrectData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strCorrectDataAngle.
        /// </summary>
        internal static string strCorrectDataAngle {
            get {
                return ResourceManager.GetString("strCorrectDataAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strCorrectDataAngleErr.
        /// </summary>
        internal static string strCorrectDataAngleErr {
            get {
                return ResourceManager.GetString("strCorrectDataAngleErr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strCorrectDataBat.
        /// </summary>
        internal static string strCorrectDataBat {
            get {
                return ResourceManager.GetString("strCorrectDataBat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strCorrectDataFlow.
        /// </summary>
        internal static string strCorrectDataFlow {
            get {
                return ResourceManager.GetString("strCorrectDataFlow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strCorrectDataHeadingErr.
        /// </summary>
        internal static string strCorrectDataHeadingErr {
            get {
                return ResourceManager.GetString("strCorrectDataHeadingErr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strCreateFile.
        /// </summary>
        internal static string strCreateFile {
            get {
                return ResourceManager.GetString("strCreateFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strDataIsNullOrMore.
        /// </summary>
        internal static string strDataIsNullOrMore {
            get {
                return ResourceManager.GetString("strDataIsNullOrMore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strDataVerificationErr.
        /// </summary>
        internal static string strDataVerificationErr {
            get {
                return ResourceManager.GetString("strDataVerificationErr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strDataVerificationOK.
        /// </summary>
        internal static string strDataVerificationOK {
            get {
                return ResourceManager.GetString("strDataVerificationOK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strDeviceBusy.
        /// </summary>
        internal static string strDeviceBusy {
            get {
                return ResourceManager.GetString("strDeviceBusy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strDevSorftWareInfo.
        /// </summary>
        internal static string strDevSorftWareInfo {
            get {
                return ResourceManager.GetString("strDevSorftWareInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to StrDevUnconnected.
        /// </summary>
        internal static string StrDevUnconnected {
            get {
                return ResourceManager.GetString("StrDevUnconnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to StrDSP.
        /// </summary>
        internal static string StrDSP {
            get {
                return ResourceManager.GetString("StrDSP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strErrBurning.
        /// </summary>
        internal static string strErrBurning {
            get {
                return ResourceManager.GetString("strErrBurning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strFileCheckError.
        /// </summary>
        internal static string strFileCheckError {
            get {
                return ResourceManager.GetString("strFileCheckError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strFileInfoError.
        /// </summary>
        internal static string strFileInfoError {
            get {
                return ResourceManager.GetString("strFileInfoError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strFileNameError.
        /// </summary>
        internal static string strFileNameError {
            get {
                return ResourceManager.GetString("strFileNameError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strFileSavePathError.
        /// </summary>
        internal static string strFileSavePathError {
            get {
                return ResourceManager.GetString("strFileSavePathError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strFileSize.
        /// </summary>
        internal static string strFileSize {
            get {
                return ResourceManager.GetString("strFileSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strFileWriteOver.
        /// </summary>
        internal static string strFileWriteOver {
            get {
                return ResourceManager.GetString("strFileWriteOver", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to StrFPGA.
        /// </summary>
        internal static string StrFPGA {
            get {
                return ResourceManager.GetString("StrFPGA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strFPGAModel.
        /// </summary>
        internal static string strFPGAModel {
            get {
                return ResourceManager.GetString("strFPGAModel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strGb_InputCmd.
        /// </summary>
        internal static string strGb_InputCmd {
            get {
                return ResourceManager.GetString("strGb_InputCmd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strInfo.
        /// </summary>
        internal static string strInfo {
            get {
                return ResourceManager.GetString("strInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to StringCheckErro.
        /// </summary>
        internal static string StringCheckErro {
            get {
                return ResourceManager.GetString("StringCheckErro", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to StringClosePort.
        /// </summary>
        internal static string StringClosePort {
            get {
                return ResourceManager.GetString("StringClosePort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strMain.
        /// </summary>
        internal static string strMain {
            get {
                return ResourceManager.GetString("strMain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strMsg_PortInvalid.
        /// </summary>
        internal static string strMsg_PortInvalid {
            get {
                return ResourceManager.GetString("strMsg_PortInvalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strNoADCPDevice.
        /// </summary>
        internal static string strNoADCPDevice {
            get {
                return ResourceManager.GetString("strNoADCPDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strNoBaudRate.
        /// </summary>
        internal static string strNoBaudRate {
            get {
                return ResourceManager.GetString("strNoBaudRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strNoInfo.
        /// </summary>
        internal static string strNoInfo {
            get {
                return ResourceManager.GetString("strNoInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strNoPortName.
        /// </summary>
        internal static string strNoPortName {
            get {
                return ResourceManager.GetString("strNoPortName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strNoRowSelected.
        /// </summary>
        internal static string strNoRowSelected {
            get {
                return ResourceManager.GetString("strNoRowSelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strNoSelectedData.
        /// </summary>
        internal static string strNoSelectedData {
            get {
                return ResourceManager.GetString("strNoSelectedData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strNotes.
        /// </summary>
        internal static string strNotes {
            get {
                return ResourceManager.GetString("strNotes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to StrNoValidSoftwareFile.
        /// </summary>
        internal static string StrNoValidSoftwareFile {
            get {
                return ResourceManager.GetString("StrNoValidSoftwareFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strNullFile.
        /// </summary>
        internal static string strNullFile {
            get {
                return ResourceManager.GetString("strNullFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strOverwirte.
        /// </summary>
        internal static string strOverwirte {
            get {
                return ResourceManager.GetString("strOverwirte", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strPathEmpty.
        /// </summary>
        internal static string strPathEmpty {
            get {
                return ResourceManager.GetString("strPathEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strPathExist.
        /// </summary>
        internal static string strPathExist {
            get {
                return ResourceManager.GetString("strPathExist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strPortNotOpen.
        /// </summary>
        internal static string strPortNotOpen {
            get {
                return ResourceManager.GetString("strPortNotOpen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to StrPoseDefault.
        /// </summary>
        internal static string StrPoseDefault {
            get {
                return ResourceManager.GetString("StrPoseDefault", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to StrPoseError.
        /// </summary>
        internal static string StrPoseError {
            get {
                return ResourceManager.GetString("StrPoseError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to StrPoseModify.
        /// </summary>
        internal static string StrPoseModify {
            get {
                return ResourceManager.GetString("StrPoseModify", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to StrPoseRead.
        /// </summary>
        internal static string StrPoseRead {
            get {
                return ResourceManager.GetString("StrPoseRead", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to StrPoseSave.
        /// </summary>
        internal static string StrPoseSave {
            get {
                return ResourceManager.GetString("StrPoseSave", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to StrPoseSensor.
        /// </summary>
        internal static string StrPoseSensor {
            get {
                return ResourceManager.GetString("StrPoseSensor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to StrPoseStart.
        /// </summary>
        internal static string StrPoseStart {
            get {
                return ResourceManager.GetString("StrPoseStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to StrPoseSucceed.
        /// </summary>
        internal static string StrPoseSucceed {
            get {
                return ResourceManager.GetString("StrPoseSucceed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strPrompt.
        /// </summary>
        internal static string strPrompt {
            get {
                return ResourceManager.GetString("strPrompt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strSaveFileFormate.
        /// </summary>
        internal static string strSaveFileFormate {
            get {
                return ResourceManager.GetString("strSaveFileFormate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strSaveFileTitle.
        /// </summary>
        internal static string strSaveFileTitle {
            get {
                return ResourceManager.GetString("strSaveFileTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strSendFPGASoftwareAtRate.
        /// </summary>
        internal static string strSendFPGASoftwareAtRate {
            get {
                return ResourceManager.GetString("strSendFPGASoftwareAtRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to StrSendSoftwareAtRate.
        /// </summary>
        internal static string StrSendSoftwareAtRate {
            get {
                return ResourceManager.GetString("StrSendSoftwareAtRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strSerialNum.
        /// </summary>
        internal static string strSerialNum {
            get {
                return ResourceManager.GetString("strSerialNum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strSerialPortError.
        /// </summary>
        internal static string strSerialPortError {
            get {
                return ResourceManager.GetString("strSerialPortError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strSerialPortIsUsed.
        /// </summary>
        internal static string strSerialPortIsUsed {
            get {
                return ResourceManager.GetString("strSerialPortIsUsed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  .
        /// </summary>
        internal static string strSpace {
            get {
                return ResourceManager.GetString("strSpace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strSurInfoNull.
        /// </summary>
        internal static string strSurInfoNull {
            get {
                return ResourceManager.GetString("strSurInfoNull", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strTip.
        /// </summary>
        internal static string strTip {
            get {
                return ResourceManager.GetString("strTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strTipUpdateFirmWare.
        /// </summary>
        internal static string strTipUpdateFirmWare {
            get {
                return ResourceManager.GetString("strTipUpdateFirmWare", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strTitle_CommandDebug.
        /// </summary>
        internal static string strTitle_CommandDebug {
            get {
                return ResourceManager.GetString("strTitle_CommandDebug", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strTooltipClear.
        /// </summary>
        internal static string strTooltipClear {
            get {
                return ResourceManager.GetString("strTooltipClear", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strTooltipHelp.
        /// </summary>
        internal static string strTooltipHelp {
            get {
                return ResourceManager.GetString("strTooltipHelp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strTooltipReset.
        /// </summary>
        internal static string strTooltipReset {
            get {
                return ResourceManager.GetString("strTooltipReset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strTooltipRestart.
        /// </summary>
        internal static string strTooltipRestart {
            get {
                return ResourceManager.GetString("strTooltipRestart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strTooltipSave.
        /// </summary>
        internal static string strTooltipSave {
            get {
                return ResourceManager.GetString("strTooltipSave", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strTooltipShutdown.
        /// </summary>
        internal static string strTooltipShutdown {
            get {
                return ResourceManager.GetString("strTooltipShutdown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strTsb_CMDHelp.
        /// </summary>
        internal static string strTsb_CMDHelp {
            get {
                return ResourceManager.GetString("strTsb_CMDHelp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strTsb_DataShow.
        /// </summary>
        internal static string strTsb_DataShow {
            get {
                return ResourceManager.GetString("strTsb_DataShow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strTsb_InfoClear.
        /// </summary>
        internal static string strTsb_InfoClear {
            get {
                return ResourceManager.GetString("strTsb_InfoClear", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strTsb_InitDev.
        /// </summary>
        internal static string strTsb_InitDev {
            get {
                return ResourceManager.GetString("strTsb_InitDev", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strTsb_Restart.
        /// </summary>
        internal static string strTsb_Restart {
            get {
                return ResourceManager.GetString("strTsb_Restart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strTsb_SaveAs.
        /// </summary>
        internal static string strTsb_SaveAs {
            get {
                return ResourceManager.GetString("strTsb_SaveAs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strTsb_Shutdown.
        /// </summary>
        internal static string strTsb_Shutdown {
            get {
                return ResourceManager.GetString("strTsb_Shutdown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strUpdateSucceeded.
        /// </summary>
        internal static string strUpdateSucceeded {
            get {
                return ResourceManager.GetString("strUpdateSucceeded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strUpgradeFail.
        /// </summary>
        internal static string strUpgradeFail {
            get {
                return ResourceManager.GetString("strUpgradeFail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strUpgradeSuccess.
        /// </summary>
        internal static string strUpgradeSuccess {
            get {
                return ResourceManager.GetString("strUpgradeSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strWriteFileSize.
        /// </summary>
        internal static string strWriteFileSize {
            get {
                return ResourceManager.GetString("strWriteFileSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strWriteFPGASoftwareAtRate.
        /// </summary>
        internal static string strWriteFPGASoftwareAtRate {
            get {
                return ResourceManager.GetString("strWriteFPGASoftwareAtRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strWriteOverTime.
        /// </summary>
        internal static string strWriteOverTime {
            get {
                return ResourceManager.GetString("strWriteOverTime", resourceCulture);
            }
        }
    }
}
