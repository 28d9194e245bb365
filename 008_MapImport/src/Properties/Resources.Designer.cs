namespace MapImport.Properties
{
    /// <summary>
    ///   一个强类型的资源类，用于查找本地化的字符串等。
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {

        private static System.Resources.ResourceManager resourceMan;

        private static System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        /// <summary>
        ///   返回此类使用的缓存的 ResourceManager 实例。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("MapImport.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   使用此强类型资源类，为所有资源查找
        ///   重写当前线程的 CurrentUICulture 属性。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static System.Drawing.Bitmap border
        {
            get
            {
                object obj = ResourceManager.GetObject("border", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap No
        {
            get
            {
                object obj = ResourceManager.GetObject("No", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string StringCode
        {
            get
            {
                return ResourceManager.GetString("StringCode", resourceCulture);
            }
        }

        internal static string StringComma
        {
            get
            {
                return ResourceManager.GetString("StringComma", resourceCulture);
            }
        }

        internal static string StringCoverMap
        {
            get
            {
                return ResourceManager.GetString("StringCoverMap", resourceCulture);
            }
        }

        internal static string StringDepth
        {
            get
            {
                return ResourceManager.GetString("StringDepth", resourceCulture);
            }
        }

        internal static string StringEast
        {
            get
            {
                return ResourceManager.GetString("StringEast", resourceCulture);
            }
        }

        internal static string StringError1
        {
            get
            {
                return ResourceManager.GetString("StringError1", resourceCulture);
            }
        }

        internal static string StringError2
        {
            get
            {
                return ResourceManager.GetString("StringError2", resourceCulture);
            }
        }

        internal static string StringHeight
        {
            get
            {
                return ResourceManager.GetString("StringHeight", resourceCulture);
            }
        }

        internal static string StringImportFail
        {
            get
            {
                return ResourceManager.GetString("StringImportFail", resourceCulture);
            }
        }

        internal static string StringNorth
        {
            get
            {
                return ResourceManager.GetString("StringNorth", resourceCulture);
            }
        }

        internal static string StringOpen
        {
            get
            {
                return ResourceManager.GetString("StringOpen", resourceCulture);
            }
        }

        internal static string StringOther
        {
            get
            {
                return ResourceManager.GetString("StringOther", resourceCulture);
            }
        }

        internal static string StringSpace
        {
            get
            {
                return ResourceManager.GetString("StringSpace", resourceCulture);
            }
        }

        internal static string StringTip
        {
            get
            {
                return ResourceManager.GetString("StringTip", resourceCulture);
            }
        }

        internal static string StringUnknow
        {
            get
            {
                return ResourceManager.GetString("StringUnknow", resourceCulture);
            }
        }

        internal static string StrSizeOut
        {
            get
            {
                return ResourceManager.GetString("StrSizeOut", resourceCulture);
            }
        }

        internal static string StringCoverMapFilter
        {
            get
            {
                return ResourceManager.GetString("StringCoverMapFilter", resourceCulture);
            }
        }

        internal static string StringDepFilter
        {
            get
            {
                return ResourceManager.GetString("StringDepFilter", resourceCulture);
            }
        }

        internal static string StringMapFilter
        {
            get
            {
                return ResourceManager.GetString("StringMapFilter", resourceCulture);
            }
        }

        internal static string StringSplit1
        {
            get
            {
                return ResourceManager.GetString("StringSplit1", resourceCulture);
            }
        }

        internal static string StringTab
        {
            get
            {
                return ResourceManager.GetString("StringTab", resourceCulture);
            }
        }

        internal static string StringUserFormat
        {
            get
            {
                return ResourceManager.GetString("StringUserFormat", resourceCulture);
            }
        }
    }
}
