using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FCollector;
using System.Drawing;
using System.Runtime.InteropServices;
using FCollector.DataStruct;
using FCollector.DataStruct.PGMStruct;

namespace FCollector.DataStruct
{
    /// <summary>
    /// External sources are the internal code plus 100, so GGA is 4 inside and 104 outside.
    /// </summary>
    public enum NMEAType
    {
        /// <summary>
        /// 内部GGA
        /// </summary>
        InnerGGA = 4,
        /// <summary>
        /// 内部VTG
        /// </summary>
        InnerVTG = 5,
        /// <summary>
        /// 其他
        /// </summary>
        Other = 100,
        /// <summary>
        /// 外部GGA
        /// </summary>
        OuterGGA = 104,
        /// <summary>
        /// 外部VTG
        /// </summary>
        OuterVTG = 105,
        /// <summary>
        /// 外部DBT
        /// </summary>
        OuterDBT = 106,
        /// <summary>
        /// 外部HDT
        /// </summary>
        OuterHDT = 107,
        // names the callers use
        BPG,
        GGA,
        GNHDT,
        VTG,
        GNVTG,
        GNGGA,
        HDT,
        UNKNOWN,
        GPSVTG
    }

    /// <summary>
    /// OuterDSP means heading from an external dual-antenna GNSS.
    /// </summary>
    public enum HeadingType
    {
        /// <summary>
        /// 无
        /// </summary>
        None = 0,
        /// <summary>
        /// 内置磁罗盘
        /// </summary>
        Inner = 1,
        /// <summary>
        /// 内置外置磁罗盘
        /// </summary>
        InnerCompass = 2,
        /// <summary>
        /// 外置磁罗盘
        /// </summary>
        Outer = 3,
        /// <summary>
        /// 外置双天线GNSS航向
        /// </summary>
        OuterDSP = 4,
        // names the callers use
        Magnetic,
        True,
        seabird,
        bits
    }

    /// <summary>
    /// 定位质量 0：未定位 1:单点定位 2:伪距差分 4:固定解 5:浮点解 9:WAAS差分
    /// </summary>
    public enum GNSSQuality
    {
        /// <summary>
        /// Values match the NMEA GGA fix-quality field, so the parsed digit can be cast directly.
        /// </summary>
        Initialization = 0x00,
        Single = 0x01,
        Difference_code = 0x02,
        InvalidPPS = 0x03,
        Fixed = 0x04,
        Float = 0x05,
        Estimating = 0x06,
        Manual = 0x07,
        Analog = 0x08,
        Difference_WAAS = 0x09,
        // names the callers use
        G_INIT,
        G_1,
        G_2,
        G_3,
        G_4,
        G_5,
        G_E,
        G_M,
        G_S,
        G_9
    }

    /// <summary>
    /// Sequential layout with 8-byte packing fixes the field offsets for interop; the two chars
    /// follow the doubles.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct GPGGA
    {
        public double UTCTime;
        public double Latitude;
        public double Longitude;
        public char LatDir;
        public char LonDir;
    }

    /// <summary>
    /// Projected form of a GGA fix, with east and north in place of latitude and longitude, plus
    /// altitude and water level.
    /// </summary>
    public struct GPGGANE
    {
        public double UTCTime;
        public double East;
        public double North;
        public double Altitude;
        public double Waterlevel;
    }

    public enum ReferType
    {
        /// <summary>
        /// 底跟踪定位
        /// </summary>
        Bottom = 0x00,
        /// <summary>
        /// GGA定位
        /// </summary>
        GGA = 0x01,
        /// <summary>
        /// VTG定位
        /// </summary>
        VTG = 0x02,
        /// <summary>
        /// No reference: boat speed is taken from neither bottom track nor GNSS.
        /// </summary>
        None = 0x03,
        /// <summary>
        /// Reference chosen by a click (the main window of 010 shows its share button for it).
        /// </summary>
        Click = 0x04
    }

    public enum TiltInformationType
    {
        /// <summary>
        /// 不计算倾角信息
        /// </summary>
        TiltNotCalculate = 0x00,
        /// <summary>
        /// 计算倾角信息
        /// </summary>
        TiltCalculate = 0x01
    }

    public enum BeamSolutionsType
    {
        /// <summary>
        /// 不进行波束解算
        /// </summary>
        BeamNotComputed = 0x00,
        /// <summary>
        /// 进行波束角解算
        /// </summary>
        BeamComputed = 0x01
    }

    public enum DVLFrequencyType
    {
        /// <summary>
        /// DVL频率300kHz
        /// </summary>
        DVL300k = 0x00,
        /// <summary>
        /// DVL频率600kHz
        /// </summary>
        DVL600k = 0x01,
        /// <summary>
        /// DVL频率1200kHz
        /// </summary>
        DVL1200k = 0x02
    }

    /// <summary>
    /// 数据类型
    /// </summary>
    public enum VelocityType
    {
        /// <summary>
        /// 基于大地坐标
        /// </summary>
        BaseOnGeodetic = 0x00,
        /// <summary>
        /// 基于船体坐标
        /// </summary>
        BaseOnTransducer = 0x01
    }

    public enum BeamJanusType
    {
        /// <summary>
        /// Beam counts are 4, 5 and 9; the name spelling is used by callers, so keep it.
        /// </summary>
        Bean4 = 0x00,
        Beam5 = 0x01,
        Beam5x = 0x02,
        Beam9 = 0x03
    }

    /// <summary>
    /// 声束发射角
    /// </summary>
    public enum BeamRangeType
    {
        /// <summary>
        /// Nominal beam angles 15, 20 and 30 degrees; any other angle maps to RangeOther.
        /// </summary>
        Range15 = 0x00,
        Range20 = 0x01,
        Range30 = 0x02,
        RangeOther = 0x03
    }
    /// <summary>
    /// 声束形状
    /// </summary>
    public enum BeamShapeType
    {
        Concave = 0x00,
        Convex = 0x01
    }
    public enum TransducerDraftType
    {
        /// <summary>
        /// 无吃水
        /// </summary>
        NoneDraft = 0x00,
        /// <summary>
        /// 有吃水
        /// </summary>
        WithDraft = 0x01
    }
    public enum TransducerDrectionType
    {
        /// <summary>
        /// 向上安装
        /// </summary>
        Up = 0x00,
        /// <summary>
        /// 向下安装
        /// </summary>
        Down = 0x01
    }

    /// <summary>
    /// Codes are consecutive from 0x00 to 0x17 and can index a table of that length.
    /// </summary>
    public enum AllInfo
    {
        PingNum = 0x00,//脉冲数
        EnseNum = 0x01,//有效脉冲数
        /// <summary>
        /// Has the same comment as EnseNum but a separate code, so the two are not interchangeable.
        /// </summary>
        ValidPingCount = 0x02,//有效脉冲数
        ValidCell = 0x03,//有效层数
        Curtime = 0x04,//当前时间
        B = 0x05,//纬度
        L = 0x06,//经度
        H = 0x07,//高度
        N = 0x08,//北向
        E = 0x09,//东向
        Height = 0x0A,//GGA中解出的水面海拔高度
        HighDepth = 0x0B,//近底层最大水深
        LowDepth = 0x0C,//近底层最小水深
        Heading = 0x0D,//航向
        Speed = 0x0E,//船速
        WaterLevel = 0x0F,//水位波动
        BottomElevation = 0x10,//底高程
        SurveyLine = 0x11,//测线信息
        DataCollection = 0x12,//人工记录信息
        Marking = 0x13,//标识信息
        Roll = 0x14,
        Pitch = 0x15,
        Heave = 0x16,
        Headings = 0x17,
    }

    /// <summary>
    /// One float for each of four beams.
    /// </summary>
    public struct DepthCellStruct
    {
        public float Cell1;
        public float Cell2;
        public float Cell3;
        public float Cell4;
    }

    /// <summary>
    /// Row by row: left column 0 to 2, middle 3 to 5, right 6 to 8, each top, centre, bottom.
    /// </summary>
    public enum AlignmentType
    {
        LeftTop = 0x00,
        LeftCenter = 0x01,
        LeftBottom = 0x02,
        Top = 0x03,
        Center = 0x04,
        Bottom = 0x05,
        RightTop = 0x06,
        RightCenter = 0x07,
        RightBottom = 0x08
    }

    public enum PlotType
    {
        Point = 0x00,
        Polyline = 0x01,
        Histogram = 0x02,
        // names the callers use
        Line,
        Default,
        XYData,
        Dot,
        Contour,
        AUTO_COLOR,
        线图,
        Cloud,
        Plot,
        Color,
        // names the callers use
        XY
    }

    public enum PrintContentLayout
    {
        None = 0x00,
        Tile = 0x01,
        Center = 0x02,
        Stretch = 0x03,
        Zoom = 0x04
    }

    /// <summary>
    /// Zero is TRDI, so a default-initialised field reads as TRDI.
    /// </summary>
    public enum Versiontype
    {
        TRDI = 0x00,
        Ver = 0x01,
        Ver4 = 0x02,
        Ver5 = 0x03,
        // names the callers use
        CHANNEL
    }

    /// <summary>
    /// Holds byte-coded settings; each enum's codes must match the device protocol.
    /// </summary>
    public struct SystemConfigStruct
    {
        public CoordinateType Coordinate;
        public TiltInformationType TiltInformation;
        public BeamSolutionsType BeamSolutions;
        public DVLFrequencyType DVLFrequency;
    }

    public struct SystemModeStruct
    {
        /// <summary>
        /// 换能器发射工作频率
        /// </summary>
        public FrequencyType WorkFrequency;
        /// <summary>
        /// 声束形状
        /// </summary>
        public BeamShapeType BeamShape;
        /// <summary>
        /// 传感器配置
        /// </summary>
        public SensorType SensorConfigure;
        /// <summary>
        /// 换能器吃水
        /// </summary>
        public TransducerDraftType TransducerDraft;
        /// <summary>
        /// 换能器发射方向
        /// </summary>
        public TransducerDrectionType TransducerDrection;
        /// <summary>
        /// 声束发射角
        /// </summary>
        public BeamRangeType BeamRange;
        /// <summary>
        /// 声束个数
        /// </summary>
        public BeamJanusType BeamJanus;
    }
}

namespace FCollector.DataStruct.PGMStruct
{
    /// <summary>
    /// A struct holding references: a copy shares the attribute dictionary.
    /// </summary>
    public struct SubPGMNode
    {
        public string name;
        public string nodePath;
        public string value;
        public Dictionary<string, string> attribute;
    }

    /// <summary>
    /// A line node carries its own child nodes; lists and dictionaries start null unless filled.
    /// </summary>
    public struct PGMLineNode
    {
        public string name;
        public string nodePath;
        public string value;
        public Dictionary<string, string> attribute;
        public List<SubPGMNode> subPGMNodes;
    }

    /// <summary>
    /// Top-level node; subPGMNodes and lineNodes must be created before adding to them.
    /// </summary>
    public struct PGMNode
    {
        public string name;
        public string nodePath;
        public List<SubPGMNode> subPGMNodes;
        public List<PGMLineNode> lineNodes;
    }
}
