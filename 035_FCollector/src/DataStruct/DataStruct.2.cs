namespace FCollector.DataStruct
{
    #region 坐标系

    /// <summary>
    /// 坐标系
    /// </summary>
    public enum CoordinateType
    {
        /// <summary>
        /// 波束坐标系
        /// </summary>
        Beam = 0x00,
        /// <summary>
        /// 仪器坐标系
        /// </summary>
        Instrument = 0x01,
        /// <summary>
        /// 航向坐标系
        /// </summary>
        Ship = 0x02,
        /// <summary>
        /// 大地坐标系
        /// </summary>
        Earth = 0x03
    }

    /// <summary>
    /// 坐标系转换
    /// </summary>
    public enum CoordinateTrans
    {
        /// <summary>
        /// 波束坐标系
        /// </summary>
        Beam = 0x00,
        /// <summary>
        /// 大地坐标系
        /// </summary>
        Earth = 0x01,
        /// <summary>
        /// 仪器坐标系
        /// </summary>
        Instrument = 0x02,
        /// <summary>
        /// 航向坐标系
        /// </summary>
        Ship = 0x03
    }

    #endregion

    #region 仪器型号

    /// <summary>
    /// 仪器型号
    /// </summary>
    public enum DeviceType
    {
        /// <summary>
        /// Byte codes are exchanged with the device, so values must not be renumbered.
        /// </summary>
        RP600 = 0x00,
        RP1200 = 0x01,
        RP300 = 0x02,
        RP9 = 0x03,
        RV10 = 0x04
    }

    #endregion

    #region 作业软件

    /// <summary>
    /// 作业软件类型
    /// </summary>
    public enum iFlowType
    {
        /// <summary>
        /// Zero is the default for an unset field, so an unread type comes out as Unknow.
        /// </summary>
        Unknow = 0x00,
        IFlow = 0x01,
        IFlowH = 0x02,
        Postprocessing = 0x03,
        IVertical = 0x04
    }

    /// <summary>
    /// 声学多普勒流速仪的工作模式
    /// </summary>
    public enum iFlowWorkMode
    {
        /// <summary>
        /// 300KHz工作模式
        /// </summary>
        RP300 = 0x00,
        /// <summary>
        /// 600KHz工作模式
        /// </summary>
        RP600 = 0x01,
        /// <summary>
        /// 1200KHz工作模式
        /// </summary>
        RP1200 = 0x02,
        /// <summary>
        /// 大功率3000KHz
        /// </summary>
        RP9High = 0x03,
        /// <summary>
        /// 低功率3000KHz
        /// </summary>
        RP9Low = 0x04,
        /// <summary>
        /// 75KHz工作模式
        /// </summary>
        RP75 = 0x05,
        /// <summary>
        /// 150KHz工作模式
        /// </summary>
        RP150 = 0x06,
        /// <summary>
        /// 2400KHz工作模式
        /// </summary>
        RP2400 = 0x07,
        /// <summary>
        /// 3000KHz大功率
        /// </summary>
        RP9 = 0x08,
        /// <summary>
        /// Codes follow the order of the added modes, not the frequency; keep existing values
        /// fixed.
        /// </summary>
        RV10 = 0x09
    }

    /// <summary>
    /// 应用版本类型
    /// </summary>
    public enum iFlowTypeDsg
    {
        /// <summary>
        /// Stored as a byte code; append new values instead of reordering.
        /// </summary>
        iFlow = 0x00,
        VelmeNia = 0x01,
        EFT = 0x02
    }

    public enum IFlowMessageType
    {
        IFlow = 0x00,
        IFlowSelf = 0x01,
        IFlowNet = 0x02
    }
    #endregion

    public enum AllParams
    {
        OrigPingNum,
        PingNum,
        ValidPing,
        BadPing,
        ValidCell,
        CurTime,
        Time,
        StartTime,
        Hmean,
        VerticalDepth,
        DeviceModel,
        DeviceSerialNum,
        DspVersion,
        FpgaVersion,
        QTotal,
        QTop,
        QReal,
        QBottom,
        QStart,
        QEnd,
        CurVel,
        CurDir,
        Vboat,
        DirVboat,
        Distrack,
        Disline,
        Drtrack,
        Longitude,
        Latitude,
        Heading,
        Pitch,
        Roll,
        Temperature,
        Dadcp,
        Blank,
        SurfaceCellSize,
        SurfaceBinsNum,
        CellSize,
        BinsNum,
        FuzzySpeed,
        GroupBytes,
        Width,
        SumArea,
        QPerS,
        StartDis,
        StartVel,
        StartDepth,
        StartArea,
        EndDis,
        EndVel,
        EndDepth,
        EndArea,
        ImpulseNumToWater,
        ImpulseNumToEarth,
        PingNumOfFifthBeam,
        PingSurface,
        TimeBetPings,
        TimeOfDataArray,
        Voltage,
        WaterLevel
    }
}
