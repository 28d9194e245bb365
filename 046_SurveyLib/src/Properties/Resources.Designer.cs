namespace SurveyLib.Properties
{
    /// <summary>
    ///   一个强类型的资源类，用于查找本地化的字符串等。
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }
        
        /// <summary>
        ///   返回此类使用的缓存的 ResourceManager 实例。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SurveyLib.Properties.Resources", typeof(Resources).Assembly);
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
        
        /// <summary>
        ///   查找类似 GridLayer 的本地化字符串。
        /// </summary>
        internal static string StrGridLayer
        {
            get
            {
                return ResourceManager.GetString("StrGridLayer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 StringGrid 的本地化字符串。
        /// </summary>
        internal static string StringGrid
        {
            get
            {
                return ResourceManager.GetString("StringGrid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 StringMap 的本地化字符串。
        /// </summary>
        internal static string StringMap
        {
            get
            {
                return ResourceManager.GetString("StringMap", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 StringTrans 的本地化字符串。
        /// </summary>
        internal static string StringTrans
        {
            get
            {
                return ResourceManager.GetString("StringTrans", resourceCulture);
            }
        }

        /// <summary>
        ///   查找类似 MarkLayer 的本地化字符串。
        /// </summary>
        internal static string StrMarkLayer
        {
            get
            {
                return ResourceManager.GetString("StrMarkLayer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 PlanLineLayer 的本地化字符串。
        /// </summary>
        internal static string StrPlanLineLayer
        {
            get
            {
                return ResourceManager.GetString("StrPlanLineLayer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 ProMapLayer 的本地化字符串。
        /// </summary>
        internal static string StrProMapLayer
        {
            get
            {
                return ResourceManager.GetString("StrProMapLayer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 ShipLayer 的本地化字符串。
        /// </summary>
        internal static string StrShipLayer
        {
            get
            {
                return ResourceManager.GetString("StrShipLayer", resourceCulture);
            }
        }
    }
}
