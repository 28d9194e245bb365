namespace WareSetter.Properties {
    /// <summary>
    ///   一个强类型的资源类，用于查找本地化的字符串等。
    /// </summary>
    // 此类是由 StronglyTypedResourceBuilder
    // 类通过类似于 ResGen 或 Visual Studio 的工具自动生成的。
    // 若要添加或移除成员，请编辑 .ResX 文件，然后重新运行 ResGen
    // (以 /str 作为命令选项)，或重新生成 VS 项目。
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
        ///   返回此类使用的缓存的 ResourceManager 实例。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((WareSetter.Properties.Resources.resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("WareSetter.Properties.Resources", typeof(Resources).Assembly);
                    WareSetter.Properties.Resources.resourceMan = temp;
                }
                return WareSetter.Properties.Resources.resourceMan;
            }
        }

        /// <summary>
        ///   使用此强类型资源类，为所有资源查找
        ///   重写当前线程的 CurrentUICulture 属性。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return WareSetter.Properties.Resources.resourceCulture;
            }
            set {
                WareSetter.Properties.Resources.resourceCulture = value;
            }
        }

        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap helpLogo {
            get {
                object obj = ResourceManager.GetObject("helpLogo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap HydroFlow_1200 {
            get {
                object obj = ResourceManager.GetObject("HydroFlow_1200", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap HydroFlow_600 {
            get {
                object obj = ResourceManager.GetObject("HydroFlow_600", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap VelmeniaLogo {
            get {
                object obj = ResourceManager.GetObject("VelmeniaLogo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 每辆车仅可配置10次,配置后10日内可点击产品重置按钮恢复厂区配置;十日后车辆使用一键还原恢复厂区配置、用户配置,产品重置数据清零 的本地化字符串。
        /// </summary>
        internal static string strCloseTips {
            get {
                return ResourceManager.GetString("strCloseTips", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 开发模式 的本地化字符串。
        /// </summary>
        internal static string strDeveloperMode {
            get {
                return ResourceManager.GetString("strDeveloperMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 每车仅可配置10次 的本地化字符串。
        /// </summary>
        internal static string strEnterTips {
            get {
                return ResourceManager.GetString("strEnterTips", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 配置成功 的本地化字符串。
        /// </summary>
        internal static string strErrSuccessSendTips {
            get {
                return ResourceManager.GetString("strErrSuccessSendTips", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 配置失败 的本地化字符串。
        /// </summary>
        internal static string strErrUnSendTips {
            get {
                return ResourceManager.GetString("strErrUnSendTips", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 询问工厂将配置工程文件保存至路径，用于问题反馈 的本地化字符串。
        /// </summary>
        internal static string strFeddbackSaveTips {
            get {
                return ResourceManager.GetString("strFeddbackSaveTips", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 F5:启动配置;F10:工厂区配置;F1:检查配置状态;Ctrl-T:写入VIN;Ctrl-O:自动修改测试标识（配合单车测试凭证模式下使用）;Ctrl-P:查看当前更改参数 的本地化字符串。
        /// </summary>
        internal static string strHotKeyTips {
            get {
                return ResourceManager.GetString("strHotKeyTips", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 多次启动客户端可能导致部分功能异常。
        ///是否继续打开？ 的本地化字符串。
        /// </summary>
        internal static string strIsRuning1 {
            get {
                return ResourceManager.GetString("strIsRuning1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 提示 的本地化字符串。
        /// </summary>
        internal static string strIsRuning2 {
            get {
                return ResourceManager.GetString("strIsRuning2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 非注册用户，验证密钥获取失败,请联系开发人员远程验证! 的本地化字符串。
        /// </summary>
        internal static string strKeyIsNull {
            get {
                return ResourceManager.GetString("strKeyIsNull", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 未连接网服务器。
        ///是否退出软件？ 的本地化字符串。
        /// </summary>
        internal static string strNetErr {
            get {
                return ResourceManager.GetString("strNetErr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 当前网络未连接不支持启动配置软件。
        ///是否打开网络检测？ 的本地化字符串。
        /// </summary>
        internal static string strNetOpenErr {
            get {
                return ResourceManager.GetString("strNetOpenErr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 版本过旧，不允许启动
        ///请联系开发人员升级软件! 的本地化字符串。
        /// </summary>
        internal static string strNetVersionInfo {
            get {
                return ResourceManager.GetString("strNetVersionInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 开发模式
        ///此项目为开发模式! 的本地化字符串。
        /// </summary>
        internal static string strOnDevelopMode {
            get {
                return ResourceManager.GetString("strOnDevelopMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 工程保存路径： 的本地化字符串。
        /// </summary>
        internal static string strProjectSavePath {
            get {
                return ResourceManager.GetString("strProjectSavePath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 {0}:启动配置
        ///{1}:工厂区配置
        ///{2}:检查配置状态
        ///{3}:写入VIN
        ///{4}:自动修改测试标识
        ///（配合单车测试凭证模式下使用）:See @Note1
        ///{5}:查看当前更改参数
        ///{6}:启动模拟通讯
        ///{7}:关闭模拟通讯 的本地化字符串。
        /// </summary>
        internal static string strRuningTips {
            get {
                return ResourceManager.GetString("strRuningTips", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找版本信息的本地化字符串。
        /// </summary>
        internal static string strVelmeniaVersion {
            get {
                return ResourceManager.GetString("strVelmeniaVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 该程序不允许更改。 的本地化字符串。
        /// </summary>
        internal static string strUnSupportChange {
            get {
                return ResourceManager.GetString("strUnSupportChange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 请联系开发人员更新软件至最新版本! 的本地化字符串。
        /// </summary>
        internal static string strUpdataNet {
            get {
                return ResourceManager.GetString("strUpdataNet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 {0}配置次数最大10次,请知悉配置过的次数
        ///当前密钥将可配置{1}次配置,是否继续启动？ 的本地化字符串。
        /// </summary>
        internal static string strVerificationPassed {
            get {
                return ResourceManager.GetString("strVerificationPassed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 验证密钥过期
        ///请联系开发人员略过密钥验证! 的本地化字符串。
        /// </summary>
        internal static string strVerifyKeyInfo {
            get {
                return ResourceManager.GetString("strVerifyKeyInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 验证密钥已经生效
        ///不能重复录入! 的本地化字符串。
        /// </summary>
        internal static string strVertifyfault {
            get {
                return ResourceManager.GetString("strVertifyfault", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 车间配置 的本地化字符串。
        /// </summary>
        internal static string strWareHeader {
            get {
                return ResourceManager.GetString("strWareHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap QUADATIA_Logo {
            get {
                object obj = ResourceManager.GetObject("QUADATIA_Logo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap QuadatiaLogo {
            get {
                object obj = ResourceManager.GetObject("QuadatiaLogo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
