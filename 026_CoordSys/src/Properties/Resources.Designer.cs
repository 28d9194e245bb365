namespace CoordSys.Properties {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CoordSys.Properties.Resources", typeof(Resources).Assembly);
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
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap border {
            get {
                object obj = ResourceManager.GetObject("border", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap No {
            get {
                object obj = ResourceManager.GetObject("No", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to .dam.
        /// </summary>
        internal static string DamExtName {
            get {
                return ResourceManager.GetString("DamExtName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to \Dam.
        /// </summary>
        internal static string StringDamDirectory {
            get {
                return ResourceManager.GetString("StringDamDirectory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to \.
        /// </summary>
        internal static string StringDamFilePrefix {
            get {
                return ResourceManager.GetString("StringDamFilePrefix", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to \Dam\.
        /// </summary>
        internal static string StringSaveDirectory {
            get {
                return ResourceManager.GetString("StringSaveDirectory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 读取项目坐标系统失败，是否使用默认坐标系统?.
        /// </summary>
        internal static string StringLoadDamErr {
            get {
                return ResourceManager.GetString("StringLoadDamErr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 保存坐标系统文件出错.
        /// </summary>
        internal static string StringSaveDamErr {
            get {
                return ResourceManager.GetString("StringSaveDamErr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 坐标系统已修改，是否保存?.
        /// </summary>
        internal static string StringSaveTip {
            get {
                return ResourceManager.GetString("StringSaveTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 提示.
        /// </summary>
        internal static string StringTip {
            get {
                return ResourceManager.GetString("StringTip", resourceCulture);
            }
        }
    }
}
