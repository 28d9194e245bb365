namespace RalreDor.Properties
{


    /// <summary>
    ///   一个强类型的资源类，用于查找本地化的字符串等。
    /// </summary>
    // 此类是由 StronglyTypedResourceBuilder
    // 类通过类似于 ResGen 或 Visual Studio 的工具自动生成的。
    // 若要添加或移除成员，请编辑 .ResX 文件，然后重新运行 ResGen
    // (以 /str 作为命令选项)，或重新生成 VS 项目。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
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
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null))
                {

                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RalreDor.Properties.Resources", typeof(Resources).Assembly);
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
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static global::System.Drawing.Bitmap btn_Close {
            get {
                object obj = ResourceManager.GetObject("btn_Close", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static global::System.Drawing.Bitmap btn_Close1 {
            get {
                object obj = ResourceManager.GetObject("btn_Close1", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static global::System.Drawing.Bitmap btn_Security {
            get {
                object obj = ResourceManager.GetObject("btn_Security", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static global::System.Drawing.Bitmap info_Error {
            get {
                object obj = ResourceManager.GetObject("info_Error", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static global::System.Drawing.Bitmap info_Loading {
            get {
                object obj = ResourceManager.GetObject("info_Loading", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static global::System.Drawing.Bitmap info_NetError {
            get {
                object obj = ResourceManager.GetObject("info_NetError", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static global::System.Drawing.Bitmap info_ServiceError {
            get {
                object obj = ResourceManager.GetObject("info_ServiceError", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static global::System.Drawing.Bitmap info_UnknowError {
            get {
                object obj = ResourceManager.GetObject("info_UnknowError", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找 System.Drawing.Icon 类型的本地化资源。
        /// </summary>
        internal static global::System.Drawing.Icon Installer_logo {
            get {
                object obj = ResourceManager.GetObject("Installer_logo", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static global::System.Drawing.Bitmap Installer_logo1 {
            get {
                object obj = ResourceManager.GetObject("Installer_logo1", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 取消 的本地化字符串。
        /// </summary>
        internal static string strCancel {
            get {
                return ResourceManager.GetString("strCancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 检查升级包完成 的本地化字符串。
        /// </summary>
        internal static string strCheckCompeted {
            get {
                return ResourceManager.GetString("strCheckCompeted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 正在检查安装文件... 的本地化字符串。
        /// </summary>
        internal static string strCheckInstallFile {
            get {
                return ResourceManager.GetString("strCheckInstallFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 正在检查网络连接，请稍后... 的本地化字符串。
        /// </summary>
        internal static string strCheckNetConnected {
            get {
                return ResourceManager.GetString("strCheckNetConnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 发现新版本，检查完毕！！！ 的本地化字符串。
        /// </summary>
        internal static string strCheckOver {
            get {
                return ResourceManager.GetString("strCheckOver", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 关闭 的本地化字符串。
        /// </summary>
        internal static string strClose {
            get {
                return ResourceManager.GetString("strClose", resourceCulture);
            }
        }
        
        internal static string strCompanyName {
            get {
                return ResourceManager.GetString("strCompanyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 正在连接服务器，检查是否有升级包！ 的本地化字符串。
        /// </summary>
        internal static string strConnectChecking {
            get {
                return ResourceManager.GetString("strConnectChecking", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 继续 的本地化字符串。
        /// </summary>
        internal static string strContinue {
            get {
                return ResourceManager.GetString("strContinue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 已是最新的软件包。 的本地化字符串。
        /// </summary>
        internal static string strCurrentWareIsNew {
            get {
                return ResourceManager.GetString("strCurrentWareIsNew", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 当前版本： 的本地化字符串。
        /// </summary>
        internal static string strCurWareVersion {
            get {
                return ResourceManager.GetString("strCurWareVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 {0} 年 {1} 月 {2} 日 的本地化字符串。
        /// </summary>
        internal static string strDateFormat {
            get {
                return ResourceManager.GetString("strDateFormat", resourceCulture);
            }
        }

        internal static string strDownlaodAbortMark
        {
            get
            {
                return ResourceManager.GetString("strDownlaodAbortMark", resourceCulture);
            }
        }

        internal static string strDownlaodErrorMark
        {
            get
            {
                return ResourceManager.GetString("strDownlaodErrorMark", resourceCulture);
            }
        }

        /// <summary>
        ///   查找类似 下载 的本地化字符串。
        /// </summary>
        internal static string strDownload {
            get {
                return ResourceManager.GetString("strDownload", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 下载中断，确定退出？ 的本地化字符串。
        /// </summary>
        internal static string strDownloadAbort {
            get {
                return ResourceManager.GetString("strDownloadAbort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 当前补丁文件下载中断！ 的本地化字符串。
        /// </summary>
        internal static string strDownloadCurfileFailed {
            get {
                return ResourceManager.GetString("strDownloadCurfileFailed", resourceCulture);
            }
        }

        /// <summary>
        ///   查找类似 已下载 的本地化字符串。
        /// </summary>
        internal static string strDownloadedSize {
            get {
                return ResourceManager.GetString("strDownloadedSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 下载升级包完成 的本地化字符串。
        /// </summary>
        internal static string strDownloadFileOver {
            get {
                return ResourceManager.GetString("strDownloadFileOver", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 升级补丁文件下载结束！ 的本地化字符串。
        /// </summary>
        internal static string strDownloadFileOver1 {
            get {
                return ResourceManager.GetString("strDownloadFileOver1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 正在下载新软件升级包… 的本地化字符串。
        /// </summary>
        internal static string strDownloadingFile {
            get {
                return ResourceManager.GetString("strDownloadingFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 正在下载中，payloads.pak… 的本地化字符串。
        /// </summary>
        internal static string strDownloadingFile1 {
            get {
                return ResourceManager.GetString("strDownloadingFile1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 正在下载中，payloads_base.pak… 的本地化字符串。
        /// </summary>
        internal static string strDownloadingFile2 {
            get {
                return ResourceManager.GetString("strDownloadingFile2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 正在下载中，payloads_over.pak… 的本地化字符串。
        /// </summary>
        internal static string strDownloadingFile3 {
            get {
                return ResourceManager.GetString("strDownloadingFile3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 错误 的本地化字符串。
        /// </summary>
        internal static string strError {
            get {
                return ResourceManager.GetString("strError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 异常错误！ 的本地化字符串。
        /// </summary>
        internal static string strExceptionError {
            get {
                return ResourceManager.GetString("strExceptionError", resourceCulture);
            }
        }

        /// <summary>
        ///   查找类似 File Choose 的本地化字符串。
        /// </summary>
        internal static string strFileChoose {
            get {
                return ResourceManager.GetString("strFileChoose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 发现新版本 的本地化字符串。
        /// </summary>
        internal static string strFindANewVersion {
            get {
                return ResourceManager.GetString("strFindANewVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 正在获取升级包信息，请稍候... 的本地化字符串。
        /// </summary>
        internal static string strGetPackageInfo {
            get {
                return ResourceManager.GetString("strGetPackageInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似  · 基础平台 HiMAXConstruction {0} 增加 {1} 功能。 的本地化字符串。
        /// </summary>
        internal static string strHiMAXConstructionNotes {
            get {
                return ResourceManager.GetString("strHiMAXConstructionNotes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 HiMAXConstruction（基础平台） 的本地化字符串。
        /// </summary>
        internal static string strHiMAXConstructionWareName {
            get {
                return ResourceManager.GetString("strHiMAXConstructionWareName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似  · 声纳图像处理 HiMAXiBeam {0} 增加 {1} 功能。 的本地化字符串。
        /// </summary>
        internal static string strHiMAXiBeamNotes {
            get {
                return ResourceManager.GetString("strHiMAXiBeamNotes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 HiMAXiBeam（声纳图像处理） 的本地化字符串。
        /// </summary>
        internal static string strHiMAXiBeamWareName {
            get {
                return ResourceManager.GetString("strHiMAXiBeamWareName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似  · 多波束处理 HiMAXMultibeam {0} 增加 {1} 功能。 的本地化字符串。
        /// </summary>
        internal static string strHiMAXMultibeamNotes {
            get {
                return ResourceManager.GetString("strHiMAXMultibeamNotes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 HiMAXMultibeam（多波束处理） 的本地化字符串。
        /// </summary>
        internal static string strHiMAXMultibeamWareName {
            get {
                return ResourceManager.GetString("strHiMAXMultibeamWareName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似  · 单波束处理 HiMAXSingleSurvey {0} 增加 {1} 功能。 的本地化字符串。
        /// </summary>
        internal static string strHiMAXSingleSurveyNotes {
            get {
                return ResourceManager.GetString("strHiMAXSingleSurveyNotes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 HiMAXSingleSurvey（单波束处理） 的本地化字符串。
        /// </summary>
        internal static string strHiMAXSingleSurveyWareName {
            get {
                return ResourceManager.GetString("strHiMAXSingleSurveyWareName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似  · 声速剖面 HiMAXSounder {0} 增加 {1} 功能。 的本地化字符串。
        /// </summary>
        internal static string strHiMAXSounderNotes {
            get {
                return ResourceManager.GetString("strHiMAXSounderNotes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 HiMAXSounder（声速剖面） 的本地化字符串。
        /// </summary>
        internal static string strHiMAXSounderWareName {
            get {
                return ResourceManager.GetString("strHiMAXSounderWareName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似  · 水下定位 HiMAXUnderPosition {0} 增加 {1} 功能。 的本地化字符串。
        /// </summary>
        internal static string strHiMAXUnderPositionNotes {
            get {
                return ResourceManager.GetString("strHiMAXUnderPositionNotes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 HiMAXUnderPosition（水下定位） 的本地化字符串。
        /// </summary>
        internal static string strHiMAXUnderPositionWareName {
            get {
                return ResourceManager.GetString("strHiMAXUnderPositionWareName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似  · 数据采集模块 iFlowH {0} 增加 {1} 功能。 的本地化字符串。
        /// </summary>
        internal static string strIflowHNotes {
            get {
                return ResourceManager.GetString("strIflowHNotes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 iFlowH（数据采集模块） 的本地化字符串。
        /// </summary>
        internal static string striFlowHWareName {
            get {
                return ResourceManager.GetString("striFlowHWareName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似  · 内业数据处理 IFlow {0} 增加 {1} 功能。 的本地化字符串。
        /// </summary>
        internal static string strIflowNotes {
            get {
                return ResourceManager.GetString("strIflowNotes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 IFlow（内业数据处理） 的本地化字符串。
        /// </summary>
        internal static string striFlowWareName {
            get {
                return ResourceManager.GetString("striFlowWareName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 文件名验证不正确！ 的本地化字符串。
        /// </summary>
        internal static string strIllegalFileName {
            get {
                return ResourceManager.GetString("strIllegalFileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 查询失败！ 的本地化字符串。
        /// </summary>
        internal static string strInfoSearchFailed {
            get {
                return ResourceManager.GetString("strInfoSearchFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 安装 的本地化字符串。
        /// </summary>
        internal static string strInstall {
            get {
                return ResourceManager.GetString("strInstall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 现在安装 的本地化字符串。
        /// </summary>
        internal static string strInstall1 {
            get {
                return ResourceManager.GetString("strInstall1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 取消安装！ 的本地化字符串。
        /// </summary>
        internal static string strInstallAbord {
            get {
                return ResourceManager.GetString("strInstallAbord", resourceCulture);
            }
        }

        internal static string strInstalled
        {
            get
            {
                return ResourceManager.GetString("strInstalled", resourceCulture);
            }
        }

        /// <summary>
        ///   查找类似 安装升级失败！ 的本地化字符串。
        /// </summary>
        internal static string strInstallError {
            get {
                return ResourceManager.GetString("strInstallError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 安装失败！ 的本地化字符串。
        /// </summary>
        internal static string strInstallFailed {
            get {
                return ResourceManager.GetString("strInstallFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 正在准备安装文件... 的本地化字符串。
        /// </summary>
        internal static string strInstallFile {
            get {
                return ResourceManager.GetString("strInstallFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 正在安装升级包 的本地化字符串。
        /// </summary>
        internal static string strInstalling {
            get {
                return ResourceManager.GetString("strInstalling", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 mcs_updata 升级包正在安装... 的本地化字符串。
        /// </summary>
        internal static string strInstallingUpdataFile {
            get {
                return ResourceManager.GetString("strInstallingUpdataFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 安装成功！软件包正在重启... 的本地化字符串。
        /// </summary>
        internal static string strInstallOver {
            get {
                return ResourceManager.GetString("strInstallOver", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 安装完成！ 的本地化字符串。
        /// </summary>
        internal static string strInstallSuccessful {
            get {
                return ResourceManager.GetString("strInstallSuccessful", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 警告 的本地化字符串。
        /// </summary>
        internal static string strInstallWarming {
            get {
                return ResourceManager.GetString("strInstallWarming", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 路径选择不正确！ 的本地化字符串。
        /// </summary>
        internal static string strInvalidPath {
            get {
                return ResourceManager.GetString("strInvalidPath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似  · 后处理软件 brateZaProcessing {0} 增加 {1} 功能。 的本地化字符串。
        /// </summary>
        internal static string strBratezaProcessingNotes {
            get {
                return ResourceManager.GetString("strBratezaProcessingNotes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 brateZaProcessing（后处理软件） 的本地化字符串。
        /// </summary>
        internal static string striPostProcessingWareName {
            get {
                return ResourceManager.GetString("striPostProcessingWareName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似  升级包正在启动... 的本地化字符串。
        /// </summary>
        internal static string strIsLoading {
            get {
                return ResourceManager.GetString("strIsLoading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似  启动失败，请联系技术支持！ 的本地化字符串。
        /// </summary>
        internal static string strIsLoadingErr {
            get {
                return ResourceManager.GetString("strIsLoadingErr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似  已开启，点击确定关闭开启窗口！ 的本地化字符串。
        /// </summary>
        internal static string strIsLoadingOK {
            get {
                return ResourceManager.GetString("strIsLoadingOK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 警告 的本地化字符串。
        /// </summary>
        internal static string strLastCloseTips {
            get {
                return ResourceManager.GetString("strLastCloseTips", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 升级中: {0}....{1}%% 的本地化字符串。
        /// </summary>
        internal static string strLastReleaseTime {
            get {
                return ResourceManager.GetString("strLastReleaseTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 服务器无响应！ 的本地化字符串。
        /// </summary>
        internal static string strNetServiceError {
            get {
                return ResourceManager.GetString("strNetServiceError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 当前平台没有可用的升级包。 的本地化字符串。
        /// </summary>
        internal static string strNoAviablePack {
            get {
                return ResourceManager.GetString("strNoAviablePack", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 ====暂无功能升级==== 的本地化字符串。
        /// </summary>
        internal static string strNoInform {
            get {
                return ResourceManager.GetString("strNoInform", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 OK 的本地化字符串。
        /// </summary>
        internal static string strOK {
            get {
                return ResourceManager.GetString("strOK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 外部文件启动失败！ 的本地化字符串。
        /// </summary>
        internal static string strOutStartError {
            get {
                return ResourceManager.GetString("strOutStartError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 升级包检查失败！ 的本地化字符串。
        /// </summary>
        internal static string strPackCheckErr {
            get {
                return ResourceManager.GetString("strPackCheckErr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 升级包下载失败，可以点击重试！ 的本地化字符串。
        /// </summary>
        internal static string strPackDownloadingErr {
            get {
                return ResourceManager.GetString("strPackDownloadingErr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 升级文件不存在！ 的本地化字符串。
        /// </summary>
        internal static string strPacksExistErr {
            get {
                return ResourceManager.GetString("strPacksExistErr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 升级文件已经无效，请联系厂家 疑似被篡改！ 的本地化字符串。
        /// </summary>
        internal static string strPKGFileNotUseful {
            get {
                return ResourceManager.GetString("strPKGFileNotUseful", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 升级文件路径不正确！ 的本地化字符串。
        /// </summary>
        internal static string strPKGFilePathIsError {
            get {
                return ResourceManager.GetString("strPKGFilePathIsError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 pkg文件|*.pkg| 的本地化字符串。
        /// </summary>
        internal static string strPKGFileter {
            get {
                return ResourceManager.GetString("strPKGFileter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 升级包正在安装或还原中，请稍等! 的本地化字符串。
        /// </summary>
        internal static string strPleaseContinueTip {
            get {
                return ResourceManager.GetString("strPleaseContinueTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 升级包正在安装和重启，请稍等! 的本地化字符串。
        /// </summary>
        internal static string strPleaseHandleClose {
            get {
                return ResourceManager.GetString("strPleaseHandleClose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 请选择升级包缓存路径... 的本地化字符串。
        /// </summary>
        internal static string strPleaseSelectCachePath {
            get {
                return ResourceManager.GetString("strPleaseSelectCachePath", resourceCulture);
            }
        }

        internal static string strProcessUnCloseTips
        {
            get
            {
                return ResourceManager.GetString("strProcessUnCloseTips", resourceCulture);
            }
        }

        internal static string strProcessUnCloseTittle
        {
            get
            {
                return ResourceManager.GetString("strProcessUnCloseTittle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Release版本 的本地化字符串。
        /// </summary>
        internal static string strReleaseVersion {
            get {
                return ResourceManager.GetString("strReleaseVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 重启 的本地化字符串。
        /// </summary>
        internal static string strReStart {
            get {
                return ResourceManager.GetString("strReStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 重试 的本地化字符串。
        /// </summary>
        internal static string strRetry {
            get {
                return ResourceManager.GetString("strRetry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 保存安装日志... 的本地化字符串。
        /// </summary>
        internal static string strSaveInstallHistory {
            get {
                return ResourceManager.GetString("strSaveInstallHistory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似  SHA1属性值不存在。 的本地化字符串。
        /// </summary>
        internal static string strSHA1IsNULL {
            get {
                return ResourceManager.GetString("strSHA1IsNULL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似  SHA-1校验码不正确。 的本地化字符串。
        /// </summary>
        internal static string strSHA1NotPass {
            get {
                return ResourceManager.GetString("strSHA1NotPass", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似  SHA-1校验码通过。 的本地化字符串。
        /// </summary>
        internal static string strSHA1Pass {
            get {
                return ResourceManager.GetString("strSHA1Pass", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 开始检查下载文件... 的本地化字符串。
        /// </summary>
        internal static string strStartCheckFile {
            get {
                return ResourceManager.GetString("strStartCheckFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 开始下载升级文件... 的本地化字符串。
        /// </summary>
        internal static string strStartDownloadFile {
            get {
                return ResourceManager.GetString("strStartDownloadFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 开始安装！ 的本地化字符串。
        /// </summary>
        internal static string strStartIntsall {
            get {
                return ResourceManager.GetString("strStartIntsall", resourceCulture);
            }
        }

        /// <summary>
        ///   查找类似 开始校验升级文件... 的本地化字符串。
        /// </summary>
        internal static string strStartVerifying
        {
            get
            {
                return ResourceManager.GetString("strStartVerifying", resourceCulture);
            }
        }

        /// <summary>
        ///   查找类似 第 {0} 步 {1}% 的本地化字符串。
        /// </summary>
        internal static string strStepPercent {
            get {
                return ResourceManager.GetString("strStepPercent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 {0} 时 {1} 分 {2} 秒 的本地化字符串。
        /// </summary>
        internal static string strTimeFormat {
            get {
                return ResourceManager.GetString("strTimeFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 算法接口 的本地化字符串。
        /// </summary>
        internal static string strTips {
            get {
                return ResourceManager.GetString("strTips", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 试用版本 的本地化字符串。
        /// </summary>
        internal static string strTrialVersion {
            get {
                return ResourceManager.GetString("strTrialVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 升级已取消！ 的本地化字符串。
        /// </summary>
        internal static string strUdateCancel {
            get {
                return ResourceManager.GetString("strUdateCancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似  请先关闭软件平台！ 的本地化字符串。
        /// </summary>
        internal static string strUnCheckedQUADATIAWare {
            get {
                return ResourceManager.GetString("strUnCheckedQUADATIAWare", resourceCulture);
            }
        }

        internal static string strUnCheckWareEXE
        {
            get
            {
                return ResourceManager.GetString("strUnCheckWareEXE", resourceCulture);
            }
        }

        /// <summary>
        ///   查找类似 未知错误 的本地化字符串。
        /// </summary>
        internal static string strUnknowError {
            get {
                return ResourceManager.GetString("strUnknowError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 未知启动错误！ 的本地化字符串。
        /// </summary>
        internal static string strUnkowStartError {
            get {
                return ResourceManager.GetString("strUnkowStartError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 升级包解压更新完毕，是否立即启动升级包？ 的本地化字符串。
        /// </summary>
        internal static string strUnzipOver {
            get {
                return ResourceManager.GetString("strUnzipOver", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 正在获取最新升级包信息... 的本地化字符串。
        /// </summary>
        internal static string strUpdateChecking {
            get {
                return ResourceManager.GetString("strUpdateChecking", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 升级包解压中，请稍等！ 的本地化字符串。
        /// </summary>
        internal static string strUpdateRecordTime {
            get {
                return ResourceManager.GetString("strUpdateRecordTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 升级包解压中... 的本地化字符串。
        /// </summary>
        internal static string strUpgradeContextInfo {
            get {
                return ResourceManager.GetString("strUpgradeContextInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 升级包下载总大小： 的本地化字符串。
        /// </summary>
        internal static string strUpgradeSizeLable {
            get {
                return ResourceManager.GetString("strUpgradeSizeLable", resourceCulture);
            }
        }

        /// <summary>
        ///   查找类似 升级包解压中，请稍候... 的本地化字符串。
        /// </summary>
        internal static string strUpzipUpdataFile1 {
            get {
                return ResourceManager.GetString("strUpzipUpdataFile1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 升级包解压中，请稍候... 的本地化字符串。
        /// </summary>
        internal static string strUpzipUpdataFile2 {
            get {
                return ResourceManager.GetString("strUpzipUpdataFile2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 升级包解压中，请稍候... 的本地化字符串。
        /// </summary>
        internal static string strUpzipUpdataFile3 {
            get {
                return ResourceManager.GetString("strUpzipUpdataFile3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 corruption校验失败！ 的本地化字符串。
        /// </summary>
        internal static string strValidCurfileFailed {
            get {
                return ResourceManager.GetString("strValidCurfileFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 全部升级脚本下载结束！ 的本地化字符串。
        /// </summary>
        internal static string strValidFileOver {
            get {
                return ResourceManager.GetString("strValidFileOver", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 升级脚本下载文件结束！ 的本地化字符串。
        /// </summary>
        internal static string strValidFileOver1 {
            get {
                return ResourceManager.GetString("strValidFileOver1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 功能检测 的本地化字符串。
        /// </summary>
        internal static string strWareInformList {
            get {
                return ResourceManager.GetString("strWareInformList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 版本列表 的本地化字符串。
        /// </summary>
        internal static string strWarePatchInfoList {
            get {
                return ResourceManager.GetString("strWarePatchInfoList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 版本信息 的本地化字符串。
        /// </summary>
        internal static string strWareVersionInfo {
            get {
                return ResourceManager.GetString("strWareVersionInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 当前没有安装升级包，马上安装！ 的本地化字符串。
        /// </summary>
        internal static string strWillInstall {
            get {
                return ResourceManager.GetString("strWillInstall", resourceCulture);
            }
        }
    }
}
