namespace FProjectTask.Properties {

    // Entries the part's files read that the generated Resources class does not hold: looked up by their own names.
    internal partial class Resources {
        
        /// <summary>
        /// Each property returns the entry named by its literal key, read in resourceCulture on
        /// every access. Renaming a property leaves its key unchanged, so the two must be edited
        /// together.
        /// </summary>
        internal static string strConfigurationTitle {
            get {
                return ((string)(GetResourceString(GetResourceManager(), "strConfigurationTitle", resourceCulture)));
            }
        }
        
        /// <summary>
        /// Inside ProjectInfo the toolbar button field named newProject hides this property. There
        /// it must be reached as Properties.Resources.newProject.
        /// </summary>
        internal static string newProject {
            get {
                return ((string)(GetResourceString(GetResourceManager(), "newProject", resourceCulture)));
            }
        }
        
        internal static string strUnderLine {
            get {
                return ((string)(GetResourceString(GetResourceManager(), "strUnderLine", resourceCulture)));
            }
        }
        
        internal static string sNewProjectSaveUrl {
            get {
                return ((string)(GetResourceString(GetResourceManager(), "sNewProjectSaveUrl", resourceCulture)));
            }
        }
        
        internal static string sHistoryFile1 {
            get {
                return ((string)(GetResourceString(GetResourceManager(), "sHistoryFile1", resourceCulture)));
            }
        }
        
        internal static string sFProjectConfigFile {
            get {
                return ((string)(GetResourceString(GetResourceManager(), "sFProjectConfigFile", resourceCulture)));
            }
        }
        
        internal static string sSampleSet {
            get {
                return ((string)(GetResourceString(GetResourceManager(), "sSampleSet", resourceCulture)));
            }
        }
        
        internal static string sFileHistoryPath {
            get {
                return ((string)(GetResourceString(GetResourceManager(), "sFileHistoryPath", resourceCulture)));
            }
        }
        
        /// <summary>
        /// Date patterns come from the resource file, so a localized resource file can give
        /// resourceCulture a different pattern.
        /// </summary>
        internal static string sDateFormat {
            get {
                return ((string)(GetResourceString(GetResourceManager(), "sDateFormat", resourceCulture)));
            }
        }
        
        internal static string sDateFormatshirt {
            get {
                return ((string)(GetResourceString(GetResourceManager(), "sDateFormatshirt", resourceCulture)));
            }
        }
        
        internal static string strMainProject {
            get {
                return ((string)(GetResourceString(GetResourceManager(), "strMainProject", resourceCulture)));
            }
        }
        
        internal static string strPD0Tag {
            get {
                return ((string)(GetResourceString(GetResourceManager(), "strPD0Tag", resourceCulture)));
            }
        }
        
        internal static string strPartTag {
            get {
                return ((string)(GetResourceString(GetResourceManager(), "strPartTag", resourceCulture)));
            }
        }
        
        internal static string stringShouFooter {
            get {
                return ((string)(GetResourceString(GetResourceManager(), "stringShouFooter", resourceCulture)));
            }
        }
        
        internal static string strPreviewSeparator {
            get {
                return ((string)(GetResourceString(GetResourceManager(), "strPreviewSeparator", resourceCulture)));
            }
        }
        
        internal static string strPreviewSuffix {
            get {
                return ((string)(GetResourceString(GetResourceManager(), "strPreviewSuffix", resourceCulture)));
            }
        }
        
        internal static string strZ2Static {
            get {
                return ((string)(GetResourceString(GetResourceManager(), "strZ2Static", resourceCulture)));
            }
        }
        
        internal static string strOfflineRecordTag {
            get {
                return ((string)(GetResourceString(GetResourceManager(), "strOfflineRecordTag", resourceCulture)));
            }
        }
        
        internal static string DataSyncStatusTransferring {
            get {
                return ((string)(GetResourceString(GetResourceManager(), "DataSyncStatusTransferring", resourceCulture)));
            }
        }
        
        /// <summary>
        /// Image entries are read as objects and cast to Bitmap. An entry of another type throws
        /// InvalidCastException when read. A missing entry reads as null, and so does a null result
        /// from GetResourceObject.
        /// </summary>
        internal static global::System.Drawing.Bitmap 箭头_收 {
            get {
                return ((global::System.Drawing.Bitmap)(GetResourceObject(GetResourceManager(), "箭头_收", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap 箭头_开 {
            get {
                return ((global::System.Drawing.Bitmap)(GetResourceObject(GetResourceManager(), "箭头_开", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap 开关 {
            get {
                return ((global::System.Drawing.Bitmap)(GetResourceObject(GetResourceManager(), "开关", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap 停 {
            get {
                return ((global::System.Drawing.Bitmap)(GetResourceObject(GetResourceManager(), "停", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap 断开 {
            get {
                return ((global::System.Drawing.Bitmap)(GetResourceObject(GetResourceManager(), "断开", resourceCulture)));
            }
        }
    }
}
