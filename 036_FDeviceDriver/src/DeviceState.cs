namespace FDeviceDriver
{
    /// <summary>
    /// 设备链接状态
    /// </summary>
    public enum DeviceState
    {
        /// <summary>
        /// 断开连接
        /// </summary>
        NoConnect,
        /// <summary>
        /// 连接
        /// </summary>
        COMConn,
        /// <summary>
        /// 复位中
        /// </summary>
        Reseting,
        /// <summary>
        /// 已复位
        /// </summary>
        Reseted,
        /// <summary>
        /// 握手中
        /// </summary>
        Handshaking,
        /// <summary>
        /// 已握手
        /// </summary>
        Handshaked,
        /// <summary>
        /// 模式设置中
        /// </summary>
        ModeChanging,
        /// <summary>
        /// 模式设置完成
        /// </summary>
        ModeChanged,
        /// <summary>
        /// 参数设置中
        /// </summary>
        ParamSeting,
        /// <summary>
        /// 已参数设置
        /// </summary>
        ParamSeted,
        /// <summary>
        /// 设置命令发送中
        /// </summary>
        SetSending,
        /// <summary>
        /// 数据获取中
        /// </summary>
        Sending,
        /// <summary>
        /// 姿态矫正中
        /// </summary>
        PoseTesting,
        /// <summary>
        /// 修改合作模式,卡号中
        /// </summary>
        TFSetting,
        /// <summary>
        /// 已修改合作模式,卡号中
        /// </summary>
        TFSetted,
        /// <summary>
        /// Members take implicit values counting up from NoConnect at 0, so adding or removing a
        /// member above this point renumbers every later state. Any code that stores or compares
        /// these as integers would then see different states.
        /// </summary>
        MTSetting,
        /// <summary>
        /// Only the position sets this value, so reordering neighbouring members changes it too.
        /// </summary>
        YModemDataSending,

        /// <summary>
        /// 电压电流设置中
        /// </summary>
        VUSetting,

        /// <summary>
        /// This has no explicit value, so it sits one above VUSetting.
        /// </summary>
        UpgradeSending,

        /// <summary>
        /// 获取yModem文件信息中,
        /// </summary>
        YM_FileInfoGaining,

        /// <summary>
        /// 获取yModem文件信息完成,开始获取文件中
        /// </summary>
        YM_FileInfoGained,
        /// <summary>
        /// 获取文件中
        /// </summary>
        YM_DataGaining,
        /// <summary>
        /// 获取文件完成
        /// </summary>
        YM_DataGained,
        /// <summary>
        /// The YM_ states run in sequence from YM_FileInfoGaining, each one higher than the last.
        /// </summary>
        YM_DataCompleting,
        /// <summary>
        /// This is the last of the YM_ group. A new YM_ member placed after it would shift the
        /// Disk_ values below.
        /// </summary>
        YM_DataCompleted,
        /// <summary>
        /// 设备存储查询中
        /// </summary>
        Disk_StorageQuery,

        /// <summary>
        /// 设备存储查询完成,格式化完成
        /// </summary>
        Disk_StorageQueryComleted,

        /// <summary>
        /// 格式化中
        /// </summary>
        Disk_Formatting,
        /// <summary>
        /// 已格式化
        /// </summary>
        Disk_Formatted,
        /// <summary>
        /// This takes the value one above Disk_Formatted.
        /// </summary>
        BaudRate,
        
        /// <summary>
        /// 获取设备信息中
        /// </summary>
        DeviceInfo,

        /// <summary>
        /// 设备初始化
        /// </summary>
        DeviceInit,


        /// <summary>
        /// This is positional like the rest, and its number depends on every member listed before
        /// it.
        /// </summary>
        SPortDebug,
        /// <summary>
        /// 波束校准中
        /// </summary>
        BeamCorrect,
        /// <summary>
        /// frame单信道设置中
        /// </summary>
        VFSetting,
        /// <summary>
        /// 设置通讯模式中
        /// </summary>
        CommModelSet,

        /// <summary>
        /// 文件信息中
        /// </summary>
        Disk_FileQuery,
        /// <summary>
        /// 文件信息完成
        /// </summary>
        Disk_FileQueryComleted,

        /// <summary>
        /// 文件数据传输,读取中
        /// </summary>
        Disk_DataSending,

        /// <summary>
        /// 文件数据传输完成,
        /// </summary>
        Disk_DataSendCompeted,


        /// <summary>
        /// 全部文件数据传输,读取中
        /// </summary>
        Disk_AllDataSending,

        /// <summary>
        /// 全部文件数据传输完成,
        /// </summary>
        Disk_AllDataSendCompeted,

        /// <summary>
        /// 设备自检
        /// </summary>
        DeviceSelfInspect,
        /// <summary>
        /// 设备自检(全部)
        /// </summary>
        DeviceSelfInspectAll,
        /// <summary>
        /// 设备时间设置中
        /// </summary>
        TimeSet,

        /// <summary>
        /// This follows TimeSet in value.
        /// </summary>
        Disk_Open,

        /// <summary>
        /// 参数3/4/5/10/11组设置
        /// </summary>
        TSSetting,
        /// <summary>
        /// This is the final member. New states appended after it leave every existing value
        /// unchanged.
        /// </summary>
        QFlow,
        /// <summary>
        /// 文件重定向中
        /// </summary>
        Disk_FileRedirecting,
        /// <summary>
        /// 文件物理转存中
        /// </summary>
        Disk_FilePhysicalDumping,
        // States 024 (FDeviceConnect) names that no value above stands for: FPGA loading, error, link breaking, remote end closed
        FPGA_Load, Error, Breaking, NetRemoteClosed,
        // Names 024 uses for the states above: link down; connected and idle (command mode); collecting; debug; jobs
        DisConnect = NoConnect, NetDeviceException = NoConnect,
        Connected = Handshaked, Normal = Handshaked, Idle = Handshaked, Connect = Handshaked, NoWork = Handshaked, WaitState = Handshaked, Wait_RadioMode = Handshaked, CommandMode = Handshaked, Standby_Start = Handshaked,
        Receiving = Sending, Normal_Start = Sending, Debug = SPortDebug, ReadADPInfo = DeviceInfo, Pose = PoseTesting, BeamCorrectMode = BeamCorrect, InitDevice = DeviceInit,
        StorageQuery = Disk_StorageQuery, StorageQueryEnd = Disk_StorageQueryComleted, FormatDisk = Disk_Formatting, FormatDiskEnd = Disk_Formatted,
        // Name 030 (FProjectTask) uses for the idle state a link returns to after a data sync
        Start = Handshaked,
        // Name 030 (FProjectTask) uses for the state the command set's flow is reset to before a query
        InitState = Handshaked,
        // Names 037 (FVerticalVelocity) uses: idle and answering (Ready, Answered, Free, CONNECTED), collecting (Send, Sended,
        // Collecting, Pinging, Actived, RECEIVEDATA), stopped after a reset (Stop), port open (Opened)
        Ready = Handshaked, Answered = Handshaked, Free = Handshaked, CONNECTED = Handshaked,
        Send = Sending, Sended = Sending, Collecting = Sending, Pinging = Sending, Actived = Sending, RECEIVEDATA = Sending,
        Stop = Reseted, Opened = COMConn,
        // Names IFlow (010/045) uses: started sending (SEND_ZERO_SUCCESS), connected and not sending (NoSending), the last state
        // its state handler ignores (ASK: every state up to the reset, below the handshake); and states of its own: survey
        // ended, link let go after a failed connect, record ended, playing back a file
        SEND_ZERO_SUCCESS = Sending, NoSending = Handshaked, ASK = Reseted,
        SurveyEnd = NetRemoteClosed + 1, Discharge = NetRemoteClosed + 2, EndRecord = NetRemoteClosed + 3, PlayBackState = NetRemoteClosed + 4
    }
}
