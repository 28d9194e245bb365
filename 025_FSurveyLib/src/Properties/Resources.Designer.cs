namespace FSurveyLib.Properties {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("FSurveyLib.Properties.Resources", typeof(Resources).Assembly);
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
        
        internal static string StrBasicSection {
            get {
                return ResourceManager.GetString("StrBasicSection", resourceCulture);
            }
        }
        
        internal static string StrDate {
            get {
                return ResourceManager.GetString("StrDate", resourceCulture);
            }
        }
        
        internal static string StrDict {
            get {
                return ResourceManager.GetString("StrDict", resourceCulture);
            }
        }
        
        internal static string StrExcel {
            get {
                return ResourceManager.GetString("StrExcel", resourceCulture);
            }
        }
        
        internal static string StrHeight {
            get {
                return ResourceManager.GetString("StrHeight", resourceCulture);
            }
        }
        
        internal static string KmlLinestringHeader {
            get {
                return ResourceManager.GetString("KmlLinestringHeader", resourceCulture);
            }
        }
        
        internal static string KmlLinestringTailer {
            get {
                return ResourceManager.GetString("KmlLinestringTailer", resourceCulture);
            }
        }
        
        internal static string StrKmz {
            get {
                return ResourceManager.GetString("StrKmz", resourceCulture);
            }
        }
        
        internal static string StrLeft {
            get {
                return ResourceManager.GetString("StrLeft", resourceCulture);
            }
        }
        
        internal static string StrLevel {
            get {
                return ResourceManager.GetString("StrLevel", resourceCulture);
            }
        }
        
        internal static string StrName {
            get {
                return ResourceManager.GetString("StrName", resourceCulture);
            }
        }
        
        internal static string strNoDataTip {
            get {
                return ResourceManager.GetString("strNoDataTip", resourceCulture);
            }
        }
        
        internal static string StrNum {
            get {
                return ResourceManager.GetString("StrNum", resourceCulture);
            }
        }
        
        internal static string strOpenVerticalFailureTip {
            get {
                return ResourceManager.GetString("strOpenVerticalFailureTip", resourceCulture);
            }
        }
        
        internal static string StrPage {
            get {
                return ResourceManager.GetString("StrPage", resourceCulture);
            }
        }
        
        internal static string StrRight {
            get {
                return ResourceManager.GetString("StrRight", resourceCulture);
            }
        }
        
        internal static string strSameFileNameTip {
            get {
                return ResourceManager.GetString("strSameFileNameTip", resourceCulture);
            }
        }
        
        internal static string strSelectQueryEnder {
            get {
                return ResourceManager.GetString("strSelectQueryEnder", resourceCulture);
            }
        }
        
        internal static string strSelectQueryHeader {
            get {
                return ResourceManager.GetString("strSelectQueryHeader", resourceCulture);
            }
        }
        
        internal static string StrStationCode {
            get {
                return ResourceManager.GetString("StrStationCode", resourceCulture);
            }
        }
        
        internal static string strTips {
            get {
                return ResourceManager.GetString("strTips", resourceCulture);
            }
        }
        
        internal static string StrTitle {
            get {
                return ResourceManager.GetString("StrTitle", resourceCulture);
            }
        }
        
        internal static string StrWaterLevel {
            get {
                return ResourceManager.GetString("StrWaterLevel", resourceCulture);
            }
        }
        
        internal static string StrYear {
            get {
                return ResourceManager.GetString("StrYear", resourceCulture);
            }
        }
    }
}
