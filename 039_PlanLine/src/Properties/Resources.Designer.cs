namespace PlanLine.Properties {
    
    
    /// <summary>
    ///   一个强类型的资源类，用于查找本地化的字符串等。
    /// </summary>
    // 此类是由 StronglyTypedResourceBuilder
    // 类通过类似于 ResGen 或 Visual Studio 的工具自动生成的。
    // 若要添加或移除成员，请编辑 .ResX 文件，然后重新运行 ResGen
    // (以 /str 作为命令选项)，或重新生成 VS 项目。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        
        private static object resourceMan;
        
        private static object resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="此处存在在日后有效的条件表达式。")]
        internal Resources() {
        }
        
        /// <summary>
        ///   返回此类使用的缓存的 ResourceManager 实例。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("PlanLine.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return ((global::System.Resources.ResourceManager)(resourceMan));
            }
        }
        
        /// <summary>
        ///   使用此强类型资源类，为所有资源查找
        ///   重写当前线程的 CurrentUICulture 属性。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return ((global::System.Globalization.CultureInfo)(resourceCulture));
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   查找类似 (位图) 的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap AreaPlan {
            get {
                object obj = ResourceManager.GetObject("AreaPlan", Culture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找类似 (位图) 的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap border {
            get {
                object obj = ResourceManager.GetObject("border", Culture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找类似 (位图) 的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap border2 {
            get {
                object obj = ResourceManager.GetObject("border2", Culture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找类似 (位图) 的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap buttonbackground {
            get {
                object obj = ResourceManager.GetObject("buttonbackground", Culture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找类似 (位图) 的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap change {
            get {
                object obj = ResourceManager.GetObject("change", Culture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找类似 (位图) 的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap channel {
            get {
                object obj = ResourceManager.GetObject("channel", Culture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找类似 (位图) 的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap dropDown {
            get {
                object obj = ResourceManager.GetObject("dropDown", Culture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找类似 (位图) 的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap Export {
            get {
                object obj = ResourceManager.GetObject("Export", Culture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找类似 (位图) 的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap Import {
            get {
                object obj = ResourceManager.GetObject("Import", Culture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找类似 (位图) 的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap LineManage {
            get {
                object obj = ResourceManager.GetObject("LineManage", Culture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找类似 (位图) 的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap No {
            get {
                object obj = ResourceManager.GetObject("No", Culture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找类似 {0} 的本地化字符串。
        /// </summary>
        internal static string NoCross {
            get {
                return ResourceManager.GetString("NoCross", Culture);
            }
        }
        
        /// <summary>
        ///   查找类似 (位图) 的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap Ok {
            get {
                object obj = ResourceManager.GetObject("Ok", Culture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找类似 (位图) 的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap ParallelPlan {
            get {
                object obj = ResourceManager.GetObject("ParallelPlan", Culture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找类似 (位图) 的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap Redo {
            get {
                object obj = ResourceManager.GetObject("Redo", Culture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找类似 (位图) 的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap SectorPlan {
            get {
                object obj = ResourceManager.GetObject("SectorPlan", Culture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找类似 (位图) 的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap Semi {
            get {
                object obj = ResourceManager.GetObject("Semi", Culture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找类似 导入线路正常 的本地化字符串。
        /// </summary>
        internal static string StrImportOK {
            get {
                return ResourceManager.GetString("StrImportOK", Culture);
            }
        }
        
        /// <summary>
        ///   查找类似 面积区域布设 的本地化字符串。
        /// </summary>
        internal static string StringAreaLayout {
            get {
                return ResourceManager.GetString("StringAreaLayout", Culture);
            }
        }
        
        /// <summary>
        ///   查找类似 B 的本地化字符串。
        /// </summary>
        internal static string StringB {
            get {
                return ResourceManager.GetString("StringB", Culture);
            }
        }
        
        /// <summary>
        ///   查找类似 B1 的本地化字符串。
        /// </summary>
        internal static string StringB1 {
            get {
                return ResourceManager.GetString("StringB1", Culture);
            }
        }
        
        /// <summary>
        ///   查找类似 基线 的本地化字符串。
        /// </summary>
        internal static string StringBaseLine {
            get {
                return ResourceManager.GetString("StringBaseLine", Culture);
            }
        }
        
        /// <summary>
        ///   查找类似 起点、终点不在图框内 的本地化字符串。
        /// </summary>
        internal static string StringBasePointsError {
            get {
                return ResourceManager.GetString("StringBasePointsError", Culture);
            }
        }
        
        /// <summary>
        ///   查找类似 拦沙坝区域布设 的本地化字符串。
        /// </summary>
        internal static string StringChannelLayout {
            get {
                return ResourceManager.GetString("StringChannelLayout", Culture);
            }
        }
        
        /// <summary>
        ///   查找类似 公用线 的本地化字符串。
        /// </summary>
        internal static string StringCommonLine {
            get {
                return ResourceManager.GetString("StringCommonLine", Culture);
            }
        }
        
        /// <summary>
        ///   查找类似 E 的本地化字符串。
        /// </summary>
        internal static string StringE {
            get {
                return ResourceManager.GetString("StringE", Culture);
            }
        }
        
        /// <summary>
        ///   查找类似 东 的本地化字符串。
        /// </summary>
        internal static string StringEast {
            get {
                return ResourceManager.GetString("StringEast", Culture);
            }
        }
        
        /// <summary>
        ///   查找类似 导出线路失败 的本地化字符串。
        /// </summary>
        internal static string StringExportErr {
            get {
                return ResourceManager.GetString("StringExportErr", Culture);
            }
        }
        
        /// <summary>
        ///   查找类似 导出控制线 的本地化字符串。
        /// </summary>
        internal static string StringExportLines {
            get {
                return ResourceManager.GetString("StringExportLines", Culture);
            }
        }
        
        /// <summary>
        ///   查找类似 导入控制线 的本地化字符串。
        /// </summary>
        internal static string StringImportLines {
            get {
                return ResourceManager.GetString("StringImportLines", Culture);
            }
        }
        
        /// <summary>
        ///   查找类似 L 的本地化字符串。
        /// </summary>
        internal static string StringL {
            get {
                return ResourceManager.GetString("StringL", Culture);
            }
        }
        
        /// <summary>
        ///   查找类似 L1 的本地化字符串。
        /// </summary>
        internal static string StringL1 {
            get {
                return ResourceManager.GetString("StringL1", Culture);
            }
        }
        
        /// <summary>
        ///   查找类似 正在清除已布设的线路 的本地化字符串。
        /// </summary>
        internal static string StringLinesDelete {
            get {
                return ResourceManager.GetString("StringLinesDelete", Culture);
            }
        }
        
        /// <summary>
        ///   查找类似 N 的本地化字符串。
        /// </summary>
        internal static string StringN {
            get {
                return ResourceManager.GetString("StringN", Culture);
            }
        }
        
        /// <summary>
        ///   查找类似 北 的本地化字符串。
        /// </summary>
        internal static string StringNorth {
            get {
                return ResourceManager.GetString("StringNorth", Culture);
            }
        }
        
        /// <summary>
        ///   查找类似 平行类线路布设 的本地化字符串。
        /// </summary>
        internal static string StringParalleLayout {
            get {
                return ResourceManager.GetString("StringParalleLayout", Culture);
            }
        }
        
        /// <summary>
        ///   查找类似 半径长度为0或负，请重新输入 的本地化字符串。
        /// </summary>
        internal static string StringRadiusErr {
            get {
                return ResourceManager.GetString("StringRadiusErr", Culture);
            }
        }
        
        /// <summary>
        ///   查找类似 您无法重复导入线路 的本地化字符串。
        /// </summary>
        internal static string StringReadFail {
            get {
                return ResourceManager.GetString("StringReadFail", Culture);
            }
        }
        
        /// <summary>
        ///   查找类似 重做 的本地化字符串。
        /// </summary>
        internal static string StringRedo {
            get {
                return ResourceManager.GetString("StringRedo", Culture);
            }
        }
        
        /// <summary>
        ///   查找类似 扇形面积区域布设 的本地化字符串。
        /// </summary>
        internal static string StringSectorLayout {
            get {
                return ResourceManager.GetString("StringSectorLayout", Culture);
            }
        }
        
        /// <summary>
        ///   查找类似 半闭合区域布设 的本地化字符串。
        /// </summary>
        internal static string StringSemiLineLayout {
            get {
                return ResourceManager.GetString("StringSemiLineLayout", Culture);
            }
        }
        
        /// <summary>
        ///   查找类似 起点与终点间距长度需大于基线长度,请重新设置起点终点或设计基线长度 的本地化字符串。
        /// </summary>
        internal static string StringStartEndLengthError {
            get {
                return ResourceManager.GetString("StringStartEndLengthError", Culture);
            }
        }
        
        /// <summary>
        ///   查找类似 撤销 的本地化字符串。
        /// </summary>
        internal static string StringUndo {
            get {
                return ResourceManager.GetString("StringUndo", Culture);
            }
        }
        
        /// <summary>
        ///   查找类似 垂直区域布设 的本地化字符串。
        /// </summary>
        internal static string StringVerticlaLayout {
            get {
                return ResourceManager.GetString("StringVerticlaLayout", Culture);
            }
        }
        
        /// <summary>
        ///   查找类似 输入错误 的本地化字符串。
        /// </summary>
        internal static string StrInputError {
            get {
                return ResourceManager.GetString("StrInputError", Culture);
            }
        }
        
        /// <summary>
        ///   查找类似 线路布设 的本地化字符串。
        /// </summary>
        internal static string StrPlanWindow {
            get {
                return ResourceManager.GetString("StrPlanWindow", Culture);
            }
        }
        
        /// <summary>
        ///   查找类似 保存线路失败 的本地化字符串。
        /// </summary>
        internal static string StrSaveFail {
            get {
                return ResourceManager.GetString("StrSaveFail", Culture);
            }
        }
        
        /// <summary>
        ///   查找类似 没有选择参数 的本地化字符串。
        /// </summary>
        internal static string StrSelectNull {
            get {
                return ResourceManager.GetString("StrSelectNull", Culture);
            }
        }
        
        /// <summary>
        ///   查找类似 (位图) 的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap Undo {
            get {
                object obj = ResourceManager.GetObject("Undo", Culture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找类似 (位图) 的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap VerticalPlan {
            get {
                object obj = ResourceManager.GetObject("VerticalPlan", Culture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
