namespace iFlowH.Properties {
    /// <summary>
    ///   一个强类型的资源类，用于查找本地化的字符串等。
    /// </summary>
    // 此类是由 StronglyTypedResourceBuilder 
    // 类通过类似于 ResGen 或 Visual Studio 的工具自动生成的。
    // 若要添加或移除成员，请编辑 .ResX 文件，然后重新运行 ResGen
    // (以 /str 作为命令选项)，或重新生成 VS 项目。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   返回此类使用的缓存的 ResourceManager 实例。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager => 
            (ReferenceEquals(resourceMan, null))
                    ? (resourceMan = new global::System.Resources.ResourceManager("iFlowH.Properties.Resources", typeof(Resources).Assembly))
                    : (resourceMan);
        
        /// <summary>
        ///   使用此强类型资源类，为所有资源查找
        ///   重写当前线程的 CurrentUICulture 属性。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get => 
                resourceCulture;
            set => 
                resourceCulture = value;
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        public static global::System.Drawing.Bitmap Connects
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Connects", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        public static global::System.Drawing.Bitmap DataLook
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("DataLook", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        public static global::System.Drawing.Bitmap DeveloperMode
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("DeveloperMode", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        public static global::System.Drawing.Bitmap Disk
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Disk", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        public static global::System.Drawing.Bitmap DiskManage
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("DiskManage", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        public static global::System.Drawing.Bitmap Error
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Error", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        public static global::System.Drawing.Bitmap Findping
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Findping", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        public static global::System.Drawing.Bitmap FlowTable
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("FlowTable", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        public static global::System.Drawing.Bitmap HelpDoc
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("HelpDoc", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        public static global::System.Drawing.Bitmap InValid
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("InValid", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        public static global::System.Drawing.Bitmap jump
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("jump", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        public static global::System.Drawing.Bitmap NewProject
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("NewProject", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        public static global::System.Drawing.Bitmap Normal
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Normal", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        public static global::System.Drawing.Bitmap OpenFile
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("OpenFile", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        public static global::System.Drawing.Bitmap pause
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("pause", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        public static global::System.Drawing.Bitmap play2
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("play2", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        public static global::System.Drawing.Bitmap PrintPrint
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("PrintPrint", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        public static global::System.Drawing.Bitmap savefile
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("savefile", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        public static global::System.Drawing.Bitmap SerialPort
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("SerialPort", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        public static global::System.Drawing.Bitmap setting
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("setting", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        public static global::System.Drawing.Bitmap StartLanuch
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("StartLanuch", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        public static global::System.Drawing.Bitmap step_backward
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("step_backward", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        public static global::System.Drawing.Bitmap step_forward
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("step_forward", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        public static global::System.Drawing.Bitmap step_Toend
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("step_Toend", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        public static global::System.Drawing.Bitmap step_Tostart
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("step_Tostart", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        public static global::System.Drawing.Bitmap StopLanuch
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("StopLanuch", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   查找本地化字符串。
        /// </summary>
        public static string strCreatFailed
        {
            get
            {
                return ResourceManager.GetString("strCreatFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找本地化字符串。
        /// </summary>
        public static string strCurrentASCIIFile
        {
            get
            {
                return ResourceManager.GetString("strCurrentASCIIFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找本地化字符串。
        /// </summary>
        public static string strErrorFile
        {
            get
            {
                return ResourceManager.GetString("strErrorFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找本地化字符串。
        /// </summary>
        public static string strFileFormatErr
        {
            get
            {
                return ResourceManager.GetString("strFileFormatErr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找本地化字符串。
        /// </summary>
        public static string striFlowReportPrintPreView
        {
            get
            {
                return ResourceManager.GetString("striFlowReportPrintPreView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找本地化字符串。
        /// </summary>
        public static string strInvaildSymbol
        {
            get
            {
                return ResourceManager.GetString("strInvaildSymbol", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找本地化字符串。
        /// </summary>
        public static string strIsRuning1
        {
            get
            {
                return ResourceManager.GetString("strIsRuning1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找本地化字符串。
        /// </summary>
        public static string strIsRuning2
        {
            get
            {
                return ResourceManager.GetString("strIsRuning2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找本地化字符串。
        /// </summary>
        public static string strIsStopSend
        {
            get
            {
                return ResourceManager.GetString("strIsStopSend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找本地化字符串。
        /// </summary>
        public static string strLevelTips
        {
            get
            {
                return ResourceManager.GetString("strLevelTips", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找本地化字符串。
        /// </summary>
        public static string strMangerFailed
        {
            get
            {
                return ResourceManager.GetString("strMangerFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找本地化字符串。
        /// </summary>
        public static string strNetVersionInfo
        {
            get
            {
                return ResourceManager.GetString("strNetVersionInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找本地化字符串。
        /// </summary>
        public static string strNoData
        {
            get
            {
                return ResourceManager.GetString("strNoData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找本地化字符串。
        /// </summary>
        public static string strNoFile
        {
            get
            {
                return ResourceManager.GetString("strNoFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找本地化字符串。
        /// </summary>
        public static string strNullProject
        {
            get
            {
                return ResourceManager.GetString("strNullProject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找本地化字符串。
        /// </summary>
        public static string strPlaybackAuto
        {
            get
            {
                return ResourceManager.GetString("strPlaybackAuto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找本地化字符串。
        /// </summary>
        public static string strPlayingback
        {
            get
            {
                return ResourceManager.GetString("strPlayingback", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找本地化字符串。
        /// </summary>
        public static string strPlayingBackTip
        {
            get
            {
                return ResourceManager.GetString("strPlayingBackTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找本地化字符串。
        /// </summary>
        public static string StrPleaseSetCom
        {
            get
            {
                return ResourceManager.GetString("StrPleaseSetCom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找本地化字符串。
        /// </summary>
        public static string strPrint
        {
            get
            {
                return ResourceManager.GetString("strPrint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找本地化字符串。
        /// </summary>
        public static string strRecording
        {
            get
            {
                return ResourceManager.GetString("strRecording", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找本地化字符串。
        /// </summary>
        public static string strRecordingData
        {
            get
            {
                return ResourceManager.GetString("strRecordingData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找本地化字符串。
        /// </summary>
        public static string strReset
        {
            get
            {
                return ResourceManager.GetString("strReset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找本地化字符串。
        /// </summary>
        public static string strSaveFile
        {
            get
            {
                return ResourceManager.GetString("strSaveFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找本地化字符串。
        /// </summary>
        public static string strSaveFileSucceed
        {
            get
            {
                return ResourceManager.GetString("strSaveFileSucceed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找本地化字符串。
        /// </summary>
        public static string strSelectFile
        {
            get
            {
                return ResourceManager.GetString("strSelectFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找本地化字符串。
        /// </summary>
        public static string strStopTip
        {
            get
            {
                return ResourceManager.GetString("strStopTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找本地化字符串。
        /// </summary>
        public static string strTipExport
        {
            get
            {
                return ResourceManager.GetString("strTipExport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找本地化字符串。
        /// </summary>
        public static string strTips
        {
            get
            {
                return ResourceManager.GetString("strTips", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找本地化字符串。
        /// </summary>
        public static string strTransfer
        {
            get
            {
                return ResourceManager.GetString("strTransfer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找本地化字符串。
        /// </summary>
        public static string strUnSelectedPrintWindows
        {
            get
            {
                return ResourceManager.GetString("strUnSelectedPrintWindows", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找本地化字符串。
        /// </summary>
        public static string strUnSupportParamFormPrint
        {
            get
            {
                return ResourceManager.GetString("strUnSupportParamFormPrint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找本地化字符串。
        /// </summary>
        public static string strUnSupportProjectFormPrint
        {
            get
            {
                return ResourceManager.GetString("strUnSupportProjectFormPrint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找本地化字符串。
        /// </summary>
        public static string strWorkingNotOperate
        {
            get
            {
                return ResourceManager.GetString("strWorkingNotOperate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        public static global::System.Drawing.Bitmap TimeCale
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("TimeCale", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        public static global::System.Drawing.Bitmap Transfer
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Transfer", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        public static global::System.Drawing.Bitmap Upgrade
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Upgrade", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        public static global::System.Drawing.Bitmap Warn
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Warn", resourceCulture)));
            }
        }
    }
}
