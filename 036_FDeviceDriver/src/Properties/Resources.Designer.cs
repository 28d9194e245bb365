namespace FDeviceDriver.Properties {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("FDeviceDriver.Properties.Resources", typeof(Resources).Assembly);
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
        
        internal static string strAllFileDataCompeted {
            get {
                return ResourceManager.GetString("strAllFileDataCompeted", resourceCulture);
            }
        }
        
        internal static string strFileQuery {
            get {
                return ResourceManager.GetString("strFileQuery", resourceCulture);
            }
        }
        
        internal static string strFileQueryCompleted {
            get {
                return ResourceManager.GetString("strFileQueryCompleted", resourceCulture);
            }
        }
        
        internal static string strFileSumNumber {
            get {
                return ResourceManager.GetString("strFileSumNumber", resourceCulture);
            }
        }
        
        internal static string strFileSumUnit {
            get {
                return ResourceManager.GetString("strFileSumUnit", resourceCulture);
            }
        }
        
        internal static string strFileSumUnit1 {
            get {
                return ResourceManager.GetString("strFileSumUnit1", resourceCulture);
            }
        }
        
        internal static string strFileCheckPass {
            get {
                return ResourceManager.GetString("strFileCheckPass", resourceCulture);
            }
        }
        
        internal static string strFirstFile {
            get {
                return ResourceManager.GetString("strFirstFile", resourceCulture);
            }
        }
        
        internal static string strFlowGetDeviceInfo {
            get {
                return ResourceManager.GetString("strFlowGetDeviceInfo", resourceCulture);
            }
        }
        
        internal static string strFormatCompleted {
            get {
                return ResourceManager.GetString("strFormatCompleted", resourceCulture);
            }
        }
        
        internal static string strFormattingWarning {
            get {
                return ResourceManager.GetString("strFormattingWarning", resourceCulture);
            }
        }
        
        internal static string strHasReceivedFileData {
            get {
                return ResourceManager.GetString("strHasReceivedFileData", resourceCulture);
            }
        }
        
        internal static string strMemoryFailure {
            get {
                return ResourceManager.GetString("strMemoryFailure", resourceCulture);
            }
        }
        
        internal static string strOpenIFlowNetError {
            get {
                return ResourceManager.GetString("strOpenIFlowNetError", resourceCulture);
            }
        }
        
        internal static string strOpenIFlowPortError {
            get {
                return ResourceManager.GetString("strOpenIFlowPortError", resourceCulture);
            }
        }
        
        internal static string strOtherFile {
            get {
                return ResourceManager.GetString("strOtherFile", resourceCulture);
            }
        }
        
        internal static string strSecondFile {
            get {
                return ResourceManager.GetString("strSecondFile", resourceCulture);
            }
        }
        
        internal static string strSumSize {
            get {
                return ResourceManager.GetString("strSumSize", resourceCulture);
            }
        }
        
        internal static string strStartOneOfAllFileData {
            get {
                return ResourceManager.GetString("strStartOneOfAllFileData", resourceCulture);
            }
        }
        
        internal static string strStartTransfer {
            get {
                return ResourceManager.GetString("strStartTransfer", resourceCulture);
            }
        }
        
        internal static string strThirdFile {
            get {
                return ResourceManager.GetString("strThirdFile", resourceCulture);
            }
        }
        
        internal static string strWarning {
            get {
                return ResourceManager.GetString("strWarning", resourceCulture);
            }
        }
    }
}
