/*
 * Decodes one flow-measurement frame of the ADP structure into typed, read-only properties.
 * Analysis(byte[]) first lets ADPBaseStruct accept the bytes, then the parameterless Analysis
 * checks a two-byte marker at offset 0 and reads each field from a fixed offset in Data: single
 * bytes for clock parts, 16-bit integers divided by 10, 100 or 1000 for scaled quantities, and
 * 4-byte floats for discharge and distance totals. GetFlowMode turns the bit fields of bytes 20
 * and 21 into a FlowRateReference. A passed marker check also raises the static IFlowSys.IsQFlow
 * flag, which is state shared outside this object. Setters are private, so only Analysis and Clone
 * write the properties.
 */
using System;

namespace FCollector.DataStruct
{
    /// <summary>
    ///  流量数据帧  ADP结构流量数据格式
    /// </summary>
    public class ADPDS_RateOfFlow : ADPBaseStruct
    {
        #region 数据结构相关枚举、结构体

        /// <summary>
        /// 深度参考类型
        /// </summary>
        public enum DepthReference
        {
            /// <summary>
            /// 底深
            /// </summary>
            BottomDepth = 0,
            /// <summary>
            /// 河床
            /// </summary>
            RiverDepth = 1,
            /// <summary>
            /// 最深点
            /// </summary>
            MaxDepth = 2
        }

        /// <summary>
        /// 流速参考类型
        /// </summary>
        public enum VelocityReference
        {
            /// <summary>
            /// 小船速
            /// </summary>
            SmallVel = 0,
            /// <summary>
            /// 大船速
            /// </summary>
            BigVel = 1,
            /// <summary>
            /// 缆道
            /// </summary>
            Cableway = 2
        }
        /// <summary>
        /// Tracking reference decoded from the low three bits of byte 20 by GetFlowMode: 1 gives
        /// GGA, 2 gives VTG, 3 gives None, and 0 or any of 4 to 7 gives Bottom.
        /// </summary>
        public enum ReferType
        {
            /// <summary>
            /// 底跟
            /// </summary>
            Bottom = 0,
            /// <summary>
            /// 水跟
            /// </summary>
            GGA = 1,
            /// <summary>
            /// 船跟
            /// </summary>
            VTG = 2,
            /// <summary>
            /// 无跟
            /// </summary>
            None = 3
        }
        /// <summary>
        /// Value type filled field by field in GetFlowMode from the two bytes at offsets 20 and 21;
        /// a new instance starts with each enum at its zero member (Bottom, BottomDepth, SmallVel).
        /// </summary>
        public struct FlowRateReference
        {
            /// <summary>
            /// 参考模式（底跟、水跟、船跟、无跟踪）
            /// </summary>
            public ReferType reference;
            /// <summary>
            /// Set from bits 3 and 4 of byte 20.
            /// </summary>
            public DepthReference depthReference;
            /// <summary>
            /// Set from the low three bits of byte 21; values other than 1 and 2 fall back to
            /// SmallVel.
            /// </summary>
            public VelocityReference velocityReference;
        }

        /// <summary>
        /// 设备类型
        /// </summary>
        public enum DeviceType
        {
            /// <summary>
            /// RP600 is the zero member, so it is the Device of a freshly constructed object and of
            /// any parsed frame whose code at offset 34 matches none of the three checked codes.
            /// </summary>
            RP600,
            RP1200,
            RP300,
            RP9
        }
        #endregion

        #region 获取设置的属性
        /// <summary>
        /// Set to true by Analysis as soon as the marker at offset 0 matches, and copied as is by
        /// Clone.
        /// </summary>
        private bool m_IsAnalysis = false;

        /// <summary>
        /// 解析标记
        /// </summary>
        public bool IsAnalysis
        {
            get
            {
                return m_IsAnalysis;
            }
            private set
            {
                m_IsAnalysis = value;
            }
        }
        /// <summary>
        /// Read unscaled from the 16-bit value at offset 2.
        /// </summary>
        private Int16 m_TimeOfDataArray;
        /// <summary>
        /// 本次测验使用的时间数组
        /// </summary>
        public Int16 TimeOfDataArray
        {
            get
            {
                return m_TimeOfDataArray;
            }
            private set
            {
                m_TimeOfDataArray = value;
            }
        }


        /// <summary>
        /// The six start-time parts are each one byte from offsets 4 to 9, read in swapped pairs,
        /// so each lies in 0 to 255; if byte 4 is 6 and byte 5 is 9, StartTimeMonth becomes 6 and
        /// StartTimeYear becomes 9.
        /// </summary>
        private Int16 m_StartTimeYear;
        /// <summary>
        /// 开始测验时间 年
        /// </summary>
        public Int16 StartTimeYear
        {
            get
            {
                return m_StartTimeYear;
            }
            private set
            {
                m_StartTimeYear = value;
            }
        }
        private Int16 m_StartTimeMonth;
        /// <summary>
        /// 开始测验时间 月
        /// </summary>
        public Int16 StartTimeMonth
        {
            get
            {
                return m_StartTimeMonth;
            }
            private set
            {
                m_StartTimeMonth = value;
            }
        }
        private Int16 m_StartTimeDay;
        /// <summary>
        /// 开始测时间 日
        /// </summary>
        public Int16 StartTimeDay
        {
            get
            {
                return m_StartTimeDay;
            }
            private set
            {
                m_StartTimeDay = value;
            }
        }
        private Int16 m_StartTimeHour;
        /// <summary>
        /// 开始测验时间 小时
        /// </summary>
        public Int16 StartTimeHour
        {
            get
            {
                return m_StartTimeHour;
            }
            private set
            {
                m_StartTimeHour = value;
            }
        }
        private Int16 m_StartTimeMin;
        /// <summary>
        /// 开始测验时间 分钟
        /// </summary>
        public Int16 StartTimeMin
        {
            get
            {
                return m_StartTimeMin;
            }
            private set
            {
                m_StartTimeMin = value;
            }
        }
        private Int16 m_StartTimeSec;
        /// <summary>
        /// 开始测时间 秒
        /// </summary>
        public Int16 StartTimeSec
        {
            get
            {
                return m_StartTimeSec;
            }
            private set
            {
                m_StartTimeSec = value;
            }
        }
        /// <summary>
        /// 16-bit value at offset 10 divided by 1000, so a raw 1500 gives 1.5.
        /// </summary>
        private float m_Dadcp;
        /// <summary>
        /// ADCP中到声学基座距离(m)
        /// </summary>
        public float Dadcp
        {
            get
            {
                return m_Dadcp;
            }
            private set
            {
                m_Dadcp = value;
            }
        }
        /// <summary>
        /// Unscaled 16-bit value from offset 12.
        /// </summary>
        private Int16 m_FileName;
        /// <summary>
        /// 起点距
        /// </summary>
        public Int16 FileName
        {
            get
            {
                return m_FileName;
            }
            private set
            {
                m_FileName = value;
            }
        }
        /// <summary>
        /// Unscaled 16-bit value from offset 14.
        /// </summary>
        private Int16 m_StartLine;
        /// <summary>
        /// 起始水平线数
        /// </summary>
        public Int16 StartLine
        {
            get
            {
                return m_StartLine;
            }
            private set
            {
                m_StartLine = value;
            }
        }
        /// <summary>
        /// 16-bit value at offset 16 divided by 100, so a raw 1234 gives 12.34.
        /// </summary>
        private float m_LeftDis;
        /// <summary>
        /// 左岸距
        /// </summary>
        public float LeftDis
        {
            get
            {
                return m_LeftDis;
            }
            private set
            {
                m_LeftDis = value;
            }
        }
        /// <summary>
        /// 16-bit value at offset 18 divided by 100, the same scale as LeftDis.
        /// </summary>
        private float m_RightDis;
        /// <summary>
        /// 右岸距
        /// </summary>
        public float RightDis
        {
            get
            {
                return m_RightDis;
            }
            private set
            {
                m_RightDis = value;
            }
        }
        /// <summary>
        /// Built by GetFlowMode from bytes 20 and 21. Because FlowRateReference is a struct, the
        /// getter returns a copy, so a caller cannot change this object's mode through the value it
        /// receives.
        /// </summary>
        private FlowRateReference m_FlowMode;
        /// <summary>
        /// 流量参考模式
        /// </summary>
        public FlowRateReference FlowMode
        {
            get
            {
                return m_FlowMode;
            }
            private set
            {
                m_FlowMode = value;
            }
        }
        private int m_SerialPortMode;
        /// <summary>
        /// 串口模式
        /// </summary>
        public int SerialPortMode
        {
            get
            {
                return m_SerialPortMode;
            }
            private set
            {
                m_SerialPortMode = value;
            }
        }
        /// <summary>
        /// Unscaled 16-bit value at offset 32; bytes 22 to 31 lie between it and the flow-mode
        /// bytes and are not read.
        /// </summary>
        private Int16 m_SerialNumber;
        /// <summary>
        /// 仪器序列号
        /// </summary>
        public Int16 SerialNumber
        {
            get
            {
                return m_SerialNumber;
            }
            private set
            {
                m_SerialNumber = value;
            }
        }
        /// <summary>
        /// Chosen from the 16-bit code at offset 34; an unmatched code leaves the previous value in
        /// place.
        /// </summary>
        private DeviceType m_Device;
        /// <summary>
        /// 设备类型
        /// </summary>
        public DeviceType Device
        {
            get
            {
                return m_Device;
            }
            private set
            {
                m_Device = value;
            }
        }
        /// <summary>
        /// Text built from the 16-bit value at offset 36 divided by 100, for example a raw 215
        /// becomes "V2.15" and a raw 200 becomes "V2".
        /// </summary>
        private string m_DSPVertion;
        /// <summary>
        /// DSP软件版本号
        /// </summary>
        public string DSPVertion
        {
            get
            {
                return m_DSPVertion;
            }
            private set
            {
                m_DSPVertion = value;
            }
        }
        /// <summary>
        /// The 16-bit value at offset 38 rendered as decimal text, so a raw word above 32767 shows
        /// as a negative number.
        /// </summary>
        private string m_EnsembleCount;
        /// <summary>
        /// 单位时间声波束自动扫描完成后的脉冲组次数
        /// </summary>
        public string EnsembleCount
        {
            get
            {
                return m_EnsembleCount;
            }
            private set
            {
                m_EnsembleCount = value;
            }
        }
        /// <summary>
        /// Only two bytes (offset 40) feed this Int32, so it stays within -32768 to 32767.
        /// </summary>
        private Int32 m_Time;
        /// <summary>
        /// 当前的测量时间
        /// </summary>
        public Int32 Time
        {
            get
            {
                return m_Time;
            }
            private set
            {
                m_Time = value;
            }
        }

        /// <summary>
        /// The current-time parts come from offsets 42 to 47 in the same swapped byte order as the
        /// start time: month 42, year 43, hour 44, day 45, second 46, minute 47.
        /// </summary>
        private Int16 m_CurTimeYear;
        /// <summary>
        /// 系统当前时间 年
        /// </summary>
        public Int16 CurTimeYear
        {
            get
            {
                return m_CurTimeYear;
            }
            private set
            {
                m_CurTimeYear = value;
            }
        }
        private Int16 m_CurTimeMonth;
        /// <summary>
        /// 系统当前时间 月
        /// </summary>
        public Int16 CurTimeMonth
        {
            get
            {
                return m_CurTimeMonth;
            }
            private set
            {
                m_CurTimeMonth = value;
            }
        }
        private Int16 m_CurTimeDay;
        /// <summary>
        /// 系统当前时间 日
        /// </summary>
        public Int16 CurTimeDay
        {
            get
            {
                return m_CurTimeDay;
            }
            private set
            {
                m_CurTimeDay = value;
            }
        }
        private Int16 m_CurTimeHour;
        /// <summary>
        /// 系统当前时间 小时
        /// </summary>
        public Int16 CurTimeHour
        {
            get
            {
                return m_CurTimeHour;
            }
            private set
            {
                m_CurTimeHour = value;
            }
        }
        private Int16 m_CurTimeMin;
        /// <summary>
        /// 系统当前时间 分钟
        /// </summary>
        public Int16 CurTimeMin
        {
            get
            {
                return m_CurTimeMin;
            }
            private set
            {
                m_CurTimeMin = value;
            }
        }
        private Int16 m_CurTimeSec;
        /// <summary>
        /// 系统当前时间 秒
        /// </summary>
        public Int16 CurTimeSec
        {
            get
            {
                return m_CurTimeSec;
            }
            private set
            {
                m_CurTimeSec = value;
            }
        }
        /// <summary>
        /// First of ten 4-byte floats stored back to back from offset 48 to 84; these are taken as
        /// stored with no scaling.
        /// </summary>
        private float m_TotalQ;
        /// <summary>
        /// 总流量
        /// </summary>
        public float TotalQ
        {
            get
            {
                return m_TotalQ;
            }
            private set
            {
                m_TotalQ = value;
            }
        }
        private float m_TotalArea;
        /// <summary>
        /// 总面积
        /// </summary>
        public float TotalArea
        {
            get
            {
                return m_TotalArea;
            }
            private set
            {
                m_TotalArea = value;
            }
        }
        private float m_TopQ;
        /// <summary>
        /// 顶部流量
        /// </summary>
        public float TopQ
        {
            get
            {
                return m_TopQ;
            }
            private set
            {
                m_TopQ = value;
            }
        }
        private float m_RealQ;
        /// <summary>
        /// 计算流量
        /// </summary>
        public float RealQ
        {
            get
            {
                return m_RealQ;
            }
            private set
            {
                m_RealQ = value;
            }
        }
        private float m_BtmQ;
        /// <summary>
        /// 底部流量
        /// </summary>
        public float BtmQ
        {
            get
            {
                return m_BtmQ;
            }
            private set
            {
                m_BtmQ = value;
            }
        }
        private float m_LeftQ;
        /// <summary>
        /// 左侧流量
        /// </summary>
        public float LeftQ
        {
            get
            {
                return m_LeftQ;
            }
            private set
            {
                m_LeftQ = value;
            }
        }
        private float m_RightQ;
        /// <summary>
        /// 右侧流量
        /// </summary>
        public float RightQ
        {
            get
            {
                return m_RightQ;
            }
            private set
            {
                m_RightQ = value;
            }
        }
        /// <summary>
        /// Float at offset 76.
        /// </summary>
        private float m_Wide;
        /// <summary>
        /// 水边宽
        /// </summary>
        public float Wide
        {
            get
            {
                return m_Wide;
            }
            private set
            {
                m_Wide = value;
            }
        }
        private float m_LineDis;
        /// <summary>
        /// 测线距
        /// </summary>
        public float LineDis
        {
            get
            {
                return m_LineDis;
            }
            private set
            {
                m_LineDis = value;
            }
        }
        /// <summary>
        /// Float at offset 84, the last of the float block; the scaled 16-bit fields begin right
        /// after it at 88.
        /// </summary>
        private float m_TrackDis;
        /// <summary>
        /// 航迹距
        /// </summary>
        public float TrackDis
        {
            get
            {
                return m_TrackDis;
            }
            private set
            {
                m_TrackDis = value;
            }
        }
        /// <summary>
        /// 16-bit value at offset 88 divided by 100; directions and angles in this frame all use
        /// the 1/100 scale.
        /// </summary>
        private float m_TrackDir;
        /// <summary>
        /// 航迹向
        /// </summary>
        public float TrackDir
        {
            get
            {
                return m_TrackDir;
            }
            private set
            {
                m_TrackDir = value;
            }
        }
        private float m_ActualRate;
        /// <summary>
        /// 实际测速速率
        /// </summary>
        public float ActualRate
        {
            get
            {
                return m_ActualRate;
            }
            private set
            {
                m_ActualRate = value;
            }
        }
        private float m_MaxWaterDepth;
        /// <summary>
        /// 最大水深值
        /// </summary>
        public float MaxWaterDepth
        {
            get
            {
                return m_MaxWaterDepth;
            }
            private set
            {
                m_MaxWaterDepth = value;
            }
        }
        /// <summary>
        /// 16-bit value at offset 94 divided by 1000; every velocity in the frame uses 1/1000 while
        /// depths use 1/100, so a raw 1250 here means 1.25 but the same raw value as a depth means
        /// 12.5.
        /// </summary>
        private float m_MaxFlowVel;
        /// <summary>
        /// 最大流速值
        /// </summary>
        public float MaxFlowVel
        {
            get
            {
                return m_MaxFlowVel;
            }
            private set
            {
                m_MaxFlowVel = value;
            }
        }
        private float m_AvgWaterDepth;
        /// <summary>
        /// 平均水深
        /// </summary>
        public float AvgWaterDepth
        {
            get
            {
                return m_AvgWaterDepth;
            }
            private set
            {
                m_AvgWaterDepth = value;
            }
        }
        /// <summary>
        /// 16-bit value at offset 98 divided by 1000.
        /// </summary>
        private float m_AvgFlowVel;
        /// <summary>
        /// 平均流速
        /// </summary>
        public float AvgFlowVel
        {
            get
            {
                return m_AvgFlowVel;
            }
            private set
            {
                m_AvgFlowVel = value;
            }
        }
        private float m_AvgFlowDir;
        /// <summary>
        /// 平均流向
        /// </summary>
        public float AvgFlowDir
        {
            get
            {
                return m_AvgFlowDir;
            }
            private set
            {
                m_AvgFlowDir = value;
            }
        }
        private float m_AvgBoatVel;
        /// <summary>
        /// 平均船速
        /// </summary>
        public float AvgBoatVel
        {
            get
            {
                return m_AvgBoatVel;
            }
            private set
            {
                m_AvgBoatVel = value;
            }
        }
        private float m_AvgBoatDir;
        /// <summary>
        /// 平均船向
        /// </summary>
        public float AvgBoatDir
        {
            get
            {
                return m_AvgBoatDir;
            }
            private set
            {
                m_AvgBoatDir = value;
            }
        }
        private float m_CurWaterDepth;
        /// <summary>
        /// 当前水深
        /// </summary>
        public float CurWaterDepth
        {
            get
            {
                return m_CurWaterDepth;
            }
            private set
            {
                m_CurWaterDepth = value;
            }
        }
        private float m_CurFlowVel;
        /// <summary>
        /// 当前流速
        /// </summary>
        public float CurFlowVel
        {
            get
            {
                return m_CurFlowVel;
            }
            private set
            {
                m_CurFlowVel = value;
            }
        }
        private float m_CurFlowDir;
        /// <summary>
        /// 当前流向
        /// </summary>
        public float CurFlowDir
        {
            get
            {
                return m_CurFlowDir;
            }
            private set
            {
                m_CurFlowDir = value;
            }
        }
        private float m_CurBoatVel;
        /// <summary>
        /// 当前船速
        /// </summary>
        public float CurBoatVel
        {
            get
            {
                return m_CurBoatVel;
            }
            private set
            {
                m_CurBoatVel = value;
            }
        }
        private float m_CurBoatDir;
        /// <summary>
        /// 当前船向
        /// </summary>
        public float CurBoatDir
        {
            get
            {
                return m_CurBoatDir;
            }
            private set
            {
                m_CurBoatDir = value;
            }
        }
        /// <summary>
        /// 16-bit value at offset 116 divided by 100. The raw word is signed, so a stored 0x8CA0
        /// (36000 unsigned) reads as -29536 and becomes -295.36.
        /// </summary>
        private float m_Heading;
        /// <summary>
        /// 船担系统传出的测艇航艏向（来自GPS/电子罗盘/光纤陀螺仪）
        /// </summary>
        public float Heading
        {
            get
            {
                return m_Heading;
            }
            private set
            {
                m_Heading = value;
            }
        }
        private float m_Pitch;
        /// <summary>
        /// 船担系统传出的测艇水平纵倾
        /// </summary>
        public float Pitch
        {
            get
            {
                return m_Pitch;
            }
            private set
            {
                m_Pitch = value;
            }
        }
        private float m_Roll;
        /// <summary>
        /// 船担系统传出的测艇水平横倾
        /// </summary>
        public float Roll
        {
            get
            {
                return m_Roll;
            }
            private set
            {
                m_Roll = value;
            }
        }
        /// <summary>
        /// 16-bit value at offset 122 divided by 100.
        /// </summary>
        private float m_Temperature;
        /// <summary>
        /// 温度补偿值
        /// </summary>
        public float Temperature
        {
            get
            {
                return m_Temperature;
            }
            private set
            {
                m_Temperature = value;
            }
        }
        /// <summary>
        /// 16-bit value at offset 124 divided by 10, the only field in the frame on that scale.
        /// </summary>
        private float m_PressDrop;
        /// <summary>
        /// 压降补偿值
        /// </summary>
        public float PressDrop
        {
            get
            {
                return m_PressDrop;
            }
            private set
            {
                m_PressDrop = value;
            }
        }
        private float m_BlindRange;
        /// <summary>
        /// 盲区距离
        /// </summary>
        public float BlindRange
        {
            get
            {
                return m_BlindRange;
            }
            private set
            {
                m_BlindRange = value;
            }
        }
        /// <summary>
        /// 16-bit value at offset 128 divided by 100; its layer count follows unscaled at offset
        /// 130.
        /// </summary>
        private float m_WaterLayerThicknessK;
        /// <summary>
        /// 开河中分层厚度
        /// </summary>
        public float WaterLayerThicknessK
        {
            get
            {
                return m_WaterLayerThicknessK;
            }
            private set
            {
                m_WaterLayerThicknessK = value;
            }
        }
        private Int16 m_WaterLayerCountK;
        /// <summary>
        /// 开河中分层层数
        /// </summary>
        public Int16 WaterLayerCountK
        {
            get
            {
                return m_WaterLayerCountK;
            }
            private set
            {
                m_WaterLayerCountK = value;
            }
        }
        /// <summary>
        /// 16-bit value at offset 132 divided by 100; its layer count follows unscaled at offset
        /// 134.
        /// </summary>
        private float m_WaterLayerThickness;
        /// <summary>
        /// 普通垂线/ADCP河冰模式垂线测量分层厚度
        /// </summary>
        public float WaterLayerThickness
        {
            get
            {
                return m_WaterLayerThickness;
            }
            private set
            {
                m_WaterLayerThickness = value;
            }
        }
        private Int16 m_WaterLayerCount;
        /// <summary>
        /// 普通垂线/ADCP河冰模式垂线测量分层层数
        /// </summary>
        public Int16 WaterLayerCount
        {
            get
            {
                return m_WaterLayerCount;
            }
            private set
            {
                m_WaterLayerCount = value;
            }
        }
        /// <summary>
        /// 16-bit value at offset 136 divided by 100.
        /// </summary>
        private float m_FuzzySpeed;
        /// <summary>
        /// 实时输出条件中的测深仪与雷达流速误差值
        /// </summary>
        public float FuzzySpeed
        {
            get
            {
                return m_FuzzySpeed;
            }
            private set
            {
                m_FuzzySpeed = value;
            }
        }
        private Int16 m_PingSurface;
        /// <summary>
        /// 雷达水面Ping脉冲数
        /// </summary>
        public Int16 PingSurface
        {
            get
            {
                return m_PingSurface;
            }
            private set
            {
                m_PingSurface = value;
            }
        }
        private Int16 m_ImpulseNumToWater;
        /// <summary>
        /// 第5波束的自动Ping水面脉冲数
        /// </summary>
        public Int16 ImpulseNumToWater
        {
            get
            {
                return m_ImpulseNumToWater;
            }
            private set
            {
                m_ImpulseNumToWater = value;
            }
        }
        private Int16 m_ImpulseNumToEarth;
        /// <summary>
        /// 第5波束的自动Ping河床脉冲数
        /// </summary>
        public Int16 ImpulseNumToEarth
        {
            get
            {
                return m_ImpulseNumToEarth;
            }
            private set
            {
                m_ImpulseNumToEarth = value;
            }
        }
        /// <summary>
        /// Unscaled 16-bit value at offset 144, the last field read, so Data must hold at least 146
        /// bytes for a parse to succeed.
        /// </summary>
        private Int16 m_PingNumOfFifthBeam;
        /// <summary>
        /// 第5波束的Ping脉冲数
        /// </summary>
        public Int16 PingNumOfFifthBeam
        {
            get
            {
                return m_PingNumOfFifthBeam;
            }
            private set
            {
                m_PingNumOfFifthBeam = value;
            }
        }
        #endregion
        #region 构造函数
        /// <summary>
        /// Leaves every property at its default; Clone uses it to create the copy it fills in.
        /// </summary>
        public ADPDS_RateOfFlow()
        {

        }

        /// <summary>
        /// Passes the frame bytes to the ADPBaseStruct constructor; the body adds nothing of its
        /// own.
        /// </summary>
        public ADPDS_RateOfFlow(byte[] data)
            : base(data)
        {
        }

        #endregion
        #region 解析函数
        /// <summary>
        /// Two-stage parse: the base class must accept the bytes first, and only then does the
        /// parameterless override decode them from Data.
        /// </summary>
        public override bool Analysis(byte[] data)
        {
            if (base.Analysis(data) == false)
            {
                return false;
            }
            return Analysis();
        }

        /// <summary>
        /// Returns false when the base check fails, when the marker at offset 0 does not match, or
        /// when any read throws; returns true only after every field through offset 144 has been
        /// read.
        /// </summary>
        public override bool Analysis()
        {
            if (base.Analysis() == false)
            {
                return false;
            }
            try
            {
                // BitConverter uses the host byte order, so on a little-endian host this requires
                // byte 0 to be 0x00 and byte 1 to be 0x33.
                if (BitConverter.ToInt16(this.Data, 0) != 0x3300)
                {
                    return false;
                }
                // Both flags are raised before any field is read, so they remain true even if a
                // later read throws and the method returns false.
                IsAnalysis = true;
                // IsQFlow is static, so any frame that passes the marker check sets it for all
                // code that reads IFlowSys.
                IFlowSys.IsQFlow = true;
                TimeOfDataArray = BitConverter.ToInt16(this.Data, 2);
                // Each date and time part is one byte, and each pair is stored with the second
                // byte first, which is why year comes from 5 and month from 4.
                StartTimeYear = this.Data[5];
                StartTimeMonth = this.Data[4];
                StartTimeDay = this.Data[7];
                StartTimeHour = this.Data[6];
                StartTimeMin = this.Data[9];
                StartTimeSec = this.Data[8];
                Dadcp = BitConverter.ToInt16(this.Data, 10) / 1000f;
                FileName = BitConverter.ToInt16(this.Data, 12);
                StartLine = BitConverter.ToInt16(this.Data, 14);
                LeftDis = BitConverter.ToInt16(this.Data, 16) / 100f;
                RightDis = BitConverter.ToInt16(this.Data, 18) / 100f;
                // The two mode bytes at 20 and 21 are copied out so GetFlowMode can address them
                // as index 0 and 1.
                byte[] tmpByte = new byte[2];
                Array.Copy(this.Data, 20, tmpByte, 0, tmpByte.Length);
                FlowMode = this.GetFlowMode(tmpByte);
                SerialNumber = BitConverter.ToInt16(this.Data, 32);
                // Three codes are checked in turn; any other value leaves Device untouched, so a
                // reused object keeps the type from its previous frame.
                if (BitConverter.ToInt16(Data, 34) == 0x414A)
                {
                    this.Device = DeviceType.RP300;
                }
                else if (BitConverter.ToInt16(Data, 34) == 0x414B)
                {
                    this.Device = DeviceType.RP600;
                }
                else if (BitConverter.ToInt16(Data, 34) == 0x514C)
                {
                    this.Device = DeviceType.RP1200;
                }
                // In the custom format "V0.##" the V is copied literally and up to two decimals
                // are kept, with trailing zeros dropped; the decimal separator follows the current
                // culture.
                DSPVertion = (BitConverter.ToInt16(this.Data, 36) / 100f).ToString("V0.##");
                EnsembleCount = BitConverter.ToInt16(this.Data, 38).ToString();
                Time = BitConverter.ToInt16(this.Data, 40);
                CurTimeYear = this.Data[43];
                CurTimeMonth = this.Data[42];
                CurTimeDay = this.Data[45];
                CurTimeHour = this.Data[44];
                CurTimeMin = this.Data[47];
                CurTimeSec = this.Data[46];
                // Ten consecutive floats in host byte order, each four bytes wide, ending at
                // offset 87.
                TotalQ = BitConverter.ToSingle(this.Data, 48);
                TotalArea = BitConverter.ToSingle(this.Data, 52);
                TopQ = BitConverter.ToSingle(this.Data, 56);
                RealQ = BitConverter.ToSingle(this.Data, 60);
                BtmQ = BitConverter.ToSingle(this.Data, 64);
                LeftQ = BitConverter.ToSingle(this.Data, 68);
                RightQ = BitConverter.ToSingle(this.Data, 72);
                Wide = BitConverter.ToSingle(this.Data, 76);
                LineDis = BitConverter.ToSingle(this.Data, 80);
                TrackDis = BitConverter.ToSingle(this.Data, 84);
                // From here on each field is a signed 16-bit word divided by a fixed scale, so raw
                // words above 32767 give negative results.
                TrackDir = BitConverter.ToInt16(this.Data, 88) / 100f;
                ActualRate = BitConverter.ToInt16(this.Data, 90) / 100f;
                MaxWaterDepth = BitConverter.ToInt16(this.Data, 92) / 100f;
                MaxFlowVel = BitConverter.ToInt16(this.Data, 94) / 1000f;
                AvgWaterDepth = BitConverter.ToInt16(this.Data, 96) / 100f;
                AvgFlowVel = BitConverter.ToInt16(this.Data, 98) / 1000f;
                AvgFlowDir = BitConverter.ToInt16(this.Data, 100) / 100f;
                AvgBoatVel = BitConverter.ToInt16(this.Data, 102) / 1000f;
                AvgBoatDir = BitConverter.ToInt16(this.Data, 104) / 100f;
                CurWaterDepth = BitConverter.ToInt16(this.Data, 106) / 100f;
                CurFlowVel = BitConverter.ToInt16(this.Data, 108) / 1000f;
                CurFlowDir = BitConverter.ToInt16(this.Data, 110) / 100f;
                CurBoatVel = BitConverter.ToInt16(this.Data, 112) / 1000f;
                CurBoatDir = BitConverter.ToInt16(this.Data, 114) / 100f;
                Heading = BitConverter.ToInt16(this.Data, 116) / 100f;
                Pitch = BitConverter.ToInt16(this.Data, 118) / 100f;
                Roll = BitConverter.ToInt16(this.Data, 120) / 100f;
                Temperature = BitConverter.ToInt16(this.Data, 122) / 100f;
                PressDrop = BitConverter.ToInt16(this.Data, 124) / 10f;
                BlindRange = BitConverter.ToInt16(this.Data, 126) / 100f;
                WaterLayerThicknessK = BitConverter.ToInt16(this.Data, 128) / 100f;
                WaterLayerCountK = BitConverter.ToInt16(this.Data, 130);
                WaterLayerThickness = BitConverter.ToInt16(this.Data, 132) / 100f;
                WaterLayerCount = BitConverter.ToInt16(this.Data, 134);
                FuzzySpeed = BitConverter.ToInt16(this.Data, 136) / 100f;
                PingSurface = BitConverter.ToInt16(this.Data, 138);
                ImpulseNumToWater = BitConverter.ToInt16(this.Data, 140);
                ImpulseNumToEarth = BitConverter.ToInt16(this.Data, 142);
                PingNumOfFifthBeam = BitConverter.ToInt16(this.Data, 144);
            }
            catch
            {
                // Any exception, such as Data being shorter than 146 bytes, ends the parse with
                // false, but properties already assigned before the failing read keep their new
                // values.
                return false;
            }
            return true;
        }
        /// <summary>
        /// Splits two flag bytes into a FlowRateReference: the low three bits of data[1] give the
        /// velocity reference, the low three bits of data[0] give the tracking reference, and bits
        /// 3 and 4 of data[0] give the depth reference. For data[0] = 0x0A and data[1] = 0x09: 0x0A
        /// &amp; 7 = 2 gives VTG, (0x0A &gt;&gt; 3) &amp; 3 = 1 gives RiverDepth, and 0x09 &amp; 7
        /// = 1 gives BigVel.
        /// </summary>
        private FlowRateReference GetFlowMode(byte[] data)
        {
            FlowRateReference fr = new FlowRateReference();
            // Only 1 and 2 are mapped; 0 and 3 to 7 all fall back to SmallVel.
            int tmp = data[1] & 7;
            switch (tmp)
            {
                case 1:
                    fr.velocityReference = VelocityReference.BigVel;
                    break;
                case 2:
                    fr.velocityReference = VelocityReference.Cableway;
                    break;
                default:
                    fr.velocityReference = VelocityReference.SmallVel;
                    break;
            }
            // Only the low three bits count, so the depth bits higher in the same byte do not
            // affect the tracking reference.
            tmp = data[0] & 7;
            switch (tmp)
            {
                case 1:
                    fr.reference = ReferType.GGA;
                    break;
                case 2:
                    fr.reference = ReferType.VTG;
                    break;
                case 3:
                    fr.reference = ReferType.None;
                    break;
                default:
                    fr.reference = ReferType.Bottom;
                    break;
            }
            // The two bits of byte 20 starting at bit 3 select the depth reference. Value 0 and
            // any other unlisted value fall back to BottomDepth.
            tmp = (data[0] >> 3) & 3;
            switch (tmp)
            {
                case 1:
                    fr.depthReference = DepthReference.RiverDepth;
                    break;
                case 2:
                    fr.depthReference = DepthReference.MaxDepth;
                    break;
                default:
                    fr.depthReference = DepthReference.BottomDepth;
                    break;
            }
            return fr;
        }


        #endregion
        #region 克隆
        /// <summary>
        /// 拷贝
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // Copies each property through its private setter into an object made with the
            // parameterless constructor; no frame bytes are handed to the copy.
            ADPDS_RateOfFlow fr = new ADPDS_RateOfFlow();
            // Copied directly, so the copy reports as parsed even though it was never given data
            // to parse.
            fr.IsAnalysis = this.IsAnalysis;

            fr.TimeOfDataArray = this.TimeOfDataArray;
            fr.StartTimeYear = this.StartTimeYear;
            fr.StartTimeMonth = this.StartTimeMonth;
            fr.StartTimeDay = this.StartTimeDay;
            fr.StartTimeHour = this.StartTimeHour;
            fr.StartTimeMin = this.StartTimeMin;
            fr.StartTimeSec = this.StartTimeSec;
            fr.Dadcp = this.Dadcp;
            fr.FileName = this.FileName;
            fr.StartLine = this.StartLine;
            fr.LeftDis = this.LeftDis;
            fr.RightDis = this.RightDis;
            // FlowRateReference is a struct, so assigning it copies its three fields into the new
            // object.
            fr.FlowMode = this.FlowMode;
            fr.SerialPortMode = this.SerialPortMode;
            fr.SerialNumber = this.SerialNumber;
            fr.Device = this.Device;
            // Strings are immutable, so sharing the same instances between the two objects cannot
            // let one change the other.
            fr.DSPVertion = this.DSPVertion;
            fr.EnsembleCount = this.EnsembleCount;
            fr.Time = this.Time;
            fr.CurTimeYear = this.CurTimeYear;
            fr.CurTimeMonth = this.CurTimeMonth;
            fr.CurTimeDay = this.CurTimeDay;
            fr.CurTimeHour = this.CurTimeHour;
            fr.CurTimeMin = this.CurTimeMin;
            fr.CurTimeSec = this.CurTimeSec;
            fr.TotalQ = this.TotalQ;
            fr.TotalArea = this.TotalArea;
            fr.TopQ = this.TopQ;
            fr.RealQ = this.RealQ;
            fr.BtmQ = this.BtmQ;
            fr.LeftQ = this.LeftQ;
            fr.RightQ = this.RightQ;
            fr.Wide = this.Wide;
            fr.LineDis = this.LineDis;
            fr.TrackDis = this.TrackDis;
            fr.TrackDir = this.TrackDir;
            fr.ActualRate = this.ActualRate;
            fr.MaxWaterDepth = this.MaxWaterDepth;
            fr.MaxFlowVel = this.MaxFlowVel;
            fr.AvgWaterDepth = this.AvgWaterDepth;
            fr.AvgFlowVel = this.AvgFlowVel;
            fr.AvgFlowDir = this.AvgFlowDir;
            fr.AvgBoatVel = this.AvgBoatVel;
            fr.AvgBoatDir = this.AvgBoatDir;
            fr.CurWaterDepth = this.CurWaterDepth;
            fr.CurFlowVel = this.CurFlowVel;
            fr.CurFlowDir = this.CurFlowDir;
            fr.CurBoatVel = this.CurBoatVel;
            fr.CurBoatDir = this.CurBoatDir;
            fr.Heading = this.Heading;
            fr.Pitch = this.Pitch;
            fr.Roll = this.Roll;
            fr.Temperature = this.Temperature;
            fr.PressDrop = this.PressDrop;
            fr.BlindRange = this.BlindRange;
            fr.WaterLayerThicknessK = this.WaterLayerThicknessK;
            fr.WaterLayerCountK = this.WaterLayerCountK;
            fr.WaterLayerThickness = this.WaterLayerThickness;
            fr.WaterLayerCount = this.WaterLayerCount;
            fr.FuzzySpeed = this.FuzzySpeed;
            fr.PingSurface = this.PingSurface;
            fr.ImpulseNumToWater = this.ImpulseNumToWater;
            fr.ImpulseNumToEarth = this.ImpulseNumToEarth;
            fr.PingNumOfFifthBeam = this.PingNumOfFifthBeam;

            // Returned as object, so callers cast it back to ADPDS_RateOfFlow.
            return fr;
        }


        #endregion
    }
}
