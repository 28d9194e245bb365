namespace SingleSurvey.Controls
{
    public enum OutPutFormat
    {
        /// <summary>
        /// Numbering starts at 1, so default(OutPutFormat) is 0, which names no format.
        /// </summary>
        GGAOri = 1,
        GGAOffset = 2,
        HDSFIX = 3,
        custom = 4,
        GGU = 5,
        GXY = 6,
        xyhz = 7,
        xyhzdss = 8,
        EA440 = 9,
        RMC = 10,
        Wave = 11,
        USV = 12,
        txyzh = 13,
        All = 14,
        Connect = 15,
        xyhzv = 16
    }

    /// <summary>
    /// Values are implicit from 0, so inserting a member shifts every later value and breaks stored
    /// or index-based uses.
    /// </summary>
    public enum AllInfo
    {
        //视图面板的显示信息
        Status,				//系统状态信息
        StarNum,			//卫星数量
        PDOP,				//PDOP值
        LOG,					//报警信息
        Time,				//系统时间
        B,					//纬度
        L,					//经度
        H,					//高度
        N,					//北坐标
        E,					//东坐标
        Height,				//测高仪的测量结果
        HighDepth,			//高回波深度
        LowDepth,			//低回波深度
        Heading,			//船艏向
        Speed,				//船速
        WaterLevel,			//水位
        BottomElevation,	//校准后的底高
        SurveyLine,			//测线名称
        DataCollection,		//测量数据文件存储状态
        Marking,			//标记点数量信息
        Roll,
        Pitch,
        Heave,
        Headings,
        Draught,

        DepthDiff,
        Temp,
        SoundVolocity,
        NoneInfo			//未命名的读数（BaseStruct 的初值）
    }

    /// <summary>
    /// default(DeviceStatus) is Invalid, so a device counts as invalid until its status is set.
    /// </summary>
    enum DeviceStatus
    {
        //设备状态枚举
        Invalid,		//无效状态
        Normal,		//正常状态
        Error			//异常状态
    }
}
