/*
 * Declares the numeric codes for coordinate frames, instrument models, software kinds, profiler
 * work modes, message sources and measured parameters, plus two small partial-class initializers.
 * Members with explicit hex values keep those codes, and members added after them count up by one
 * from the last explicit value, so their codes depend on position. Same-named members in different
 * enums often carry different codes, so an integer cast between enums does not keep the meaning. A
 * few names are declared as aliases of earlier members and share their codes.
 */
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
        Ship = 0x03,
        // names the callers use, for the same values
        CT_Earth = Earth,
        /// <summary>
        /// CT_Earth and CT_Beam equal Earth (1) and Beam (0), so comparisons treat each pair as one
        /// value, a switch may list only one name of each pair, and ToString on such a value may
        /// print either name. The order also differs from CoordinateType: an Earth code of 3 cast
        /// from CoordinateType lands on Ship here.
        /// </summary>
        CT_Beam = Beam
    }

    #endregion

    #region 仪器型号

    /// <summary>
    /// 仪器型号
    /// </summary>
    public enum DeviceType
    {
        /// <summary>
        /// RP600 is 0 here but 1 in iFlowWorkMode, so casting a DeviceType to iFlowWorkMode turns
        /// RP600 into RP300 and RV10 (4) into RP9Low.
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
        Unknow = 0x00,
        IFlow = 0x01,
        IFlowH = 0x02,
        Postprocessing = 0x03,
        IVertical = 0x04,
        // names the callers use
        Win,
        // names the callers use
        采集软件,
        /// <summary>
        /// Counting continues from IVertical 4: Win is 5, 采集软件 6, VerticalCollector 7 and Hydrology
        /// 8.
        /// </summary>
        VerticalCollector,
        Hydrology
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
        /// RV10 is the last explicit code (9); every member below continues from it, so
        /// HorizStreamPro is 10, Fixed 20, e_未知 36 and Hydrology 40.
        /// </summary>
        RV10 = 0x09,
        // modes the parameter screens name (horizontal / double-transducer installations, surface
        // instrument modes, measurement switches, ADCP survey modes); appended, codes follow on
        HorizStreamPro,
        HorizStreamProTop,
        HorizOnVessel,
        HorizHigh,
        HorizLow,
        DoubleHorizStreamPro,
        DoubleHorizStreamProBackward,
        DoubleHorizOnVessel,
        DoubleVerticalTransducer,
        DoubleAutoTrack,
        Fixed,
        iFlowWorkModeSurface,
        iflowWorkModeStreamFollow,
        iflowWorkModeUnderWater,
        iflowWorkModeBottomTrack,
        iflowWorkModeBottomArea,
        iflowWorkModeOther,
        e_水流水体On,
        e_水流单频On,
        e_水温On,
        e_水体水温On,
        e_12通道泥沙浓度On,
        e_水流On,
        e_水体X方向泥沙混频测量On,
        e_水体Y方向泥沙混频测量On,
        e_水体Z方向泥沙混频测量On,
        e_未知,
        ADCPTrack,
        ADCPNav,
        ADCPCross,
        /// <summary>
        /// Hydrology is 40 here while iFlowType.Hydrology is 8; the names match but the codes do
        /// not.
        /// </summary>
        Hydrology
    }

    /// <summary>
    /// 应用版本类型
    /// </summary>
    public enum iFlowTypeDsg
    {
        /// <summary>
        /// Only the first three codes are explicit; SL follows as 3 and XnAdcp ends at 36.
        /// Iflow_Type_HYDROFLOW (4) and HydroFlow (8) are distinct members with distinct codes.
        /// </summary>
        iFlow = 0x00,
        VelmeNia = 0x01,
        EFT = 0x02,
        // names the callers use
        SL,
        Iflow_Type_HYDROFLOW,
        iSAT,
        Instrument,
        Depth,
        HydroFlow,
        PitotTubeMode,
        FS,
        Hydrologic,
        FirstDetectionGeneration,
        LiquidFlow,
        Distant,
        单站,
        布设,
        SLAdvent,
        River,
        OffLine,
        StickShip,
        ADCPDsg,
        华东,
        H2,
        Def,
        // names 030 (FProjectTask) uses
        测量建站,
        RG12,
        Coherent,
        驱动,
        // names 037 (FVerticalVelocity) uses
        安长江,
        FourAxis,
        // names 021 (FSurvey) uses
        外业工作稿,
        // names 022 (FReport's FlowResult) uses
        民兴,
        CQ,
        XY3000,
        在线,
        XnAdcp
    }

    public enum IFlowMessageType
    {
        IFlow = 0x00,
        IFlowSelf = 0x01,
        IFlowNet = 0x02,
        // names the callers use
        H,
        Normal,
        IFlowUSB,
        PortError,
        NetError,
        PortInUse,
        PL300,
        PressureGauge,
        FlowCalInstrument,
        /// <summary>
        /// ADCP (12) and Adcp (15) are separate members whose names differ only in case, so they
        /// never compare equal.
        /// </summary>
        ADCP,
        ADCP_Ex,
        Ocean,
        Adcp,
        DSP,
        None,
        Sonic,
        // names the callers use
        GetMeasureData,
        // The connect dialog (024) reports the serial, self and network-client profiler under
        // these names; the main forms read the same three choices as ADCP, IFlow and Sonic.
        Master = ADCP,
        NetPort = IFlow,
        LoggerNet = Sonic
    }
    #endregion

    public enum AllParams
    {
        /// <summary>
        /// Codes follow declaration order from OrigPingNum 0 to WaterLevel 59, then the AllParams_
        /// names from 60, then the remaining names from StoreCode 119 to Inclination 237. None is
        /// explicit, so inserting a member renumbers everything after it.
        /// </summary>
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
        WaterLevel,
        // names the callers use
        AllParams_BankLeftArea,
        AllParams_BankRightDistance,
        AllParams_BankRightVelocity,
        AllParams_BankRightDepth,
        AllParams_BankRightArea,
        AllParams_Model,
        AllParams_DeviceSerialNum,
        AllParams_DspVersion,
        AllParams_FpgaVersion,
        /// <summary>
        /// Prefixed names are distinct members, not aliases: AllParams_Voltage is 69 while Voltage
        /// is 58, so a value set from one never matches a test against the other.
        /// </summary>
        AllParams_Voltage,
        AllParams_WaterLevel,
        AllParams_MiddleSurfaceBinsNum,
        AllParams_MiddleSurfaceCellSize,
        AllParams_PingCollectNum,
        AllParams_PingNum1,
        AllParams_EffectivePing,
        AllParams_BadPing,
        AllParams_ValidaCell,
        AllParams_CurTime,
        AllParams_SectionTime,
        AllParams_StartTime,
        AllParams_WaterDepth1,
        AllParams_VerticalDepth,
        AllParams_TotalQ1,
        AllParams_TopQ1,
        AllParams_qReal,
        AllParams_BottomQ,
        AllParams_LeftQ1,
        AllParams_RightQ1,
        AllParams_CurWaterVel,
        AllParams_CurWaterDir,
        AllParams_CurBoatVel,
        AllParams_CurBoatDir,
        AllParams_PathLength1,
        AllParams_LineDis,
        AllParams_Drtrack,
        AllParams_Longitude1,
        AllParams_Latitude1,
        AllParams_Head,
        AllParams_Pitch,
        AllParams_Roll,
        AllParams_Temperature,
        AllParams_Dadcp,
        AllParams_Blank,
        AllParams_BinsNum,
        AllParams_CellSize,
        AllParams_FuzzySpeed,
        AllParams_ImpulseNumToWater,
        AllParams_ImpulseNumToEarth,
        AllParams_PingNumOfFifthBeam,
        AllParams_PingSurface,
        AllParams_TimeBetPings,
        AllParams_MiddleGroupBytes,
        AllParams_MiddleWide,
        AllParams_MiddleSumArea,
        AllParams_MiddleQPerS,
        AllParams_BankLeftDistance,
        AllParams_BankLeftVelocity,
        AllParams_BankLeftDepth,
        StoreCode,
        BaseLine,
        HZDistance,
        ErrorOfDipAngle,
        NumberOfSats,
        ErrorOfPitch,
        HDistance,
        ColorOfFault,
        ErrorOfTideAngle,
        PDOP,
        RealTideAngle,
        VDistance,
        PositioningMode,
        EarthLoopMeasurement,
        ErrorOfBaseLine,
        RouteAngle,
        DSPCode,
        ErrOfHDistance,
        GroundBatteryVoltage,
        SensorInfo,
        RealRouteAngle,
        ErrOfVDistance,
        GroundBatteryCapacity,
        ShieldFilter,
        CH2Impedance,
        RealFourLineDistance,
        CH2Frequency,
        CH1Impedance,
        EharthFourLineDistance,
        CH1Frequency,
        ZAcceleration,
        CHZValue,
        BatteryVoltageOrCapacity,
        ChanelImpedanceValue,
        RealCHValue,
        F1Voltage,
        YAcceleration,
        F2Voltage,
        F1True,
        XAcceleration,
        F2True,
        AD1Phase,
        AD1PhaseCurrent,
        F2Imaginary,
        AD2Phase,
        AD2PhaseCurrent,
        F1Imaginary,
        VPCoefficient,
        ECDistance,
        DipAngleDirection,
        AbsoluteDepth,
        BottomLayerThickness,
        PipelineOrientation,
        ErrOfECDistance,
        BaseLineDirection,
        ErrOfAbsoluteDepth,
        Year,
        HDRecognitionRate,
        ErrOfBottomLayerThickness,
        Month,
        Date,
        Hour,
        Minute,
        BaseStation,
        Second,
        OrientationDeflectionAngle,
        ErrOfOrientationDeflectionAngle,
        ErrOfDipAngleDirection,
        CoverMessage,
        OrientationDeflectionDirection,
        ErrOfRouteAngle,
        /// <summary>
        /// NumberOfSatellites (190) and NumberOfSats (123) are likewise separate codes, as are
        /// Longgitude (232) and Longitude (27).
        /// </summary>
        NumberOfSatellites,
        RSDValue,
        AngleOfVelocityDirectionX,
        HeightOfCoverPipe,
        AngleOfVelocityDirectionY,
        HeightOfSubstance,
        StopDepth,
        AngleOfVelocityDirectionZ,
        BuriedDepthOfSubstance,
        HRecognitionRate,
        ZEharthPosition,
        VelocityAngle,
        EarthEastCoordinate,
        YEharthPosition,
        Velocity,
        EarthNorthCoordinate,
        XEharthPosition,
        GroundBatteryConsuming,
        ErrfOfVelocity,
        SensorGain,
        SensorRate,
        AngleOfDeflection,
        SensorTemperature,
        HardVersion,
        SoftVersion,
        RouteAngleDifferece,
        YAcceleration1,
        ZAcceleration1,
        XAcceleration1,
        Acceleration,
        AngleOfVelocityDirectionX1,
        AngleOfVelocityDirectionY1,
        AngleOfVelocityDirectionZ1,
        CH1Current,
        CH2Current,
        FourLinedistance,
        FileName,
        ProtityFactor,
        F1phase,
        F2phase,
        HMaxSignal,
        MARKNUMBER,
        Longgitude,
        Altitude,
        VertexAngle,
        Height,
        DipAngle,
        Inclination
    }

    public partial class Closedloop
    {
        /// <summary>
        /// Starts a closed loop: no end line reached and no history project being changed.
        /// </summary>
        private void Init()
        {
            // Being private, Init can be called only from Closedloop's own members across its
            // partial declarations; a repeat call puts both fields back to these starting values.
            endlineflag = 0;
            HistoryProjectUpdate = false;
        }
    }

    public partial class ComboxItem
    {
        /// <summary>
        /// An item starts without data.
        /// </summary>
        private void InitData()
        {
            // On a reused item this also drops the reference to any earlier data, leaving Data
            // null until something sets it again.
            Data = null;
        }
    }
}
