namespace UpgradeCollector.DataStruct
{
    /// <summary>
    /// 容器显示页面(主窗体切换的步骤)
    /// </summary>
    public enum ShowType
    {
        /// <summary>
        /// 已安装产品页
        /// </summary>
        NoWare = 0,

        /// <summary>
        /// 在线检查更新页
        /// </summary>
        InstallingOL,

        /// <summary>
        /// 本地升级包安装页
        /// </summary>
        InstallingText,

        /// <summary>
        /// 在线产品列表
        /// </summary>
        SoftwareList,

        /// <summary>
        /// 软件修复
        /// </summary>
        Repair,

        /// <summary>
        /// 环境检测
        /// </summary>
        EnvirDetect,

        /// <summary>
        /// 返回已安装产品页(取消本地升级)
        /// </summary>
        Standby = NoWare,

        /// <summary>
        /// 返回主界面(取消下载)
        /// </summary>
        MainUI = NoWare,

        /// <summary>
        /// 升级检查:显示在线检查更新页
        /// </summary>
        Checking = InstallingOL,

        /// <summary>
        /// 本地升级:显示本地升级包安装页
        /// </summary>
        LocalUpdate = InstallingText
    }

    /// <summary>
    /// 按钮状态(存放在按钮Tag中)
    /// </summary>
    public enum ButtonType
    {
        Opera = 0,
        Cancel,
        Continue,
        Finish,
        Close,
        Retry,
        OK,
        CancelDownlaod,
        ReDownlaod,
        ContinueUpdate,
        IsInstalledOK
    }

    /// <summary>
    /// 升级检查状态
    /// </summary>
    public enum CheckStatus
    {
        Checking = 0,
        IsNew,
        IsUpdate,
        NetError,
        WebServiceError,
        OtherError,
        Downloading,
        DownloadError,
        Cancel,
        Validating,
        HashValueError,
        Installing,
        UnIsInstall,
        KillProcessError,
        CopyFileError,
        InstalledOK,
        InstalledOutUpdateOK
    }

    /// <summary>
    /// 软件类型
    /// </summary>
    public enum SorftwareType
    {
        iFlow = 0,
        iFlowH,
        brateZa_Processing,
        HiMAX_Sounder,
        HiMAX_SingleSurvey,
        HiMAX_Multibeam,
        HiMAX_UnderPosition,
        HiMAX_Construction,
        HiMAX_iBeam,
        HiWare,
        IHandy,
        Zip_Cutter,
        Hi73Zip,
        HiShare,
        CopyData,
        JDM,
        HiMaxAssist,
        HiFormat
    }
}
