/*
 * Defines data holders for unmanned-surface-vessel messages, plus a USVParam class that holds
 * vessel status and assembles incoming bytes into frames. The three message classes are property
 * bags backed by fields, each tagged with a MessageId. One carries position, motion, mode and
 * power telemetry; the other two carry a numbered turning point, given either as L/B or as X/Y.
 * USVParam is fed one byte at a time through AddByte, which keeps a private buffer starting at a
 * 0xFE byte and returns true once the buffer holds exactly 8 plus byte[1] bytes. That buffer is
 * shared across calls, so the bytes of one frame must arrive in order on the same instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SounderCollection.DataStructs.USVDataStuct
{
    /// <summary>
    /// 无人船通用消息结构体
    /// </summary>
    public class GeneralMessage
    {
        /// <summary>
        /// Each property below reads and writes one of these fields directly, with no range check
        /// or unit conversion, so any value of the field's type is accepted.
        /// </summary>
        private double l; //纬度
        private double b; //经度
        private float h; //高度
        private float speed; //速度
        private byte mode;   //模式
        private byte armed;  //武装
        private byte failsafe; //故障安全
        private byte satellites; //卫星数
        private byte fixType;   //定位类型
        private float voltage; //电压
        private uint preserve; //预留
        private double x;  //x轴
        private double y;  //y轴

        /// <summary>
        /// 消息Id
        /// </summary>
        public MessageId Id { get; set; }
        public double L { get { return l; } set { l = value; } } //纬度
        public double B { get { return b; } set { b = value; } } //经度
        public  float Height { get { return h; } set { h = value; } } //高度
        public float Speed { get { return speed; } set { speed = value; } } //速度
        public byte Mode { get { return mode; } set { mode = value; } } //模式
        public byte Armed { get { return armed; } set { armed = value; } } //武装
        public byte Failsafe { get { return failsafe; } set { failsafe = value; } } //故障安全
        public byte Satellites { get { return satellites; } set { satellites = value; } } //卫星数
        public byte FixType { get { return fixType; } set { fixType = value; } } //定位类型    
        public float Voltage { get { return voltage; } set { voltage = value; } } //电压
        public uint Preserve { get { return preserve; } set { preserve = value; } } //预留
        public double X { get { return x; } set { x = value; } } //x轴
        public double Y { get { return y; } set { y = value; } } //y轴
    }

    /// <summary>
    /// 无人船通用转向点消息结构体
    /// </summary>
    public class GeneralBLMessage
    {
        /// <summary>
        /// PointNumber is a ushort, so turning points can be numbered from 0 to 65535.
        /// </summary>
        private ushort pointNumber;
        private double l;
        private double b;

        public MessageId Id { get; set; }
        /// <summary>
        /// 转向点序号
        /// </summary>
        public ushort PointNumber { get { return pointNumber; } set { pointNumber = value; } }
        /// <summary>
        /// 纬度
        /// </summary>
        public double L { get { return l; } set { l = value; } } //纬度
        /// <summary>
        /// 经度
        /// </summary>
        public double B { get { return b; } set { b = value; } } //经度
    }

    /// <summary>
    /// 无人船通用转向点消息结构体
    /// </summary>
    public class GeneralXYMessage
    {
        /// <summary>
        /// Same shape as GeneralBLMessage, but the point is given as X/Y instead of L/B.
        /// </summary>
        private ushort pointNumber;
        private double x;
        private double y;

        public MessageId Id { get; set; }
        /// <summary>
        /// 转向点序号
        /// </summary>
        public ushort PointNumber { get { return pointNumber; } set { pointNumber = value; } }
        /// <summary>
        /// X轴
        /// </summary>
        public double X { get { return x; } set { x = value; } }
        /// <summary>
        /// Y轴
        /// </summary>
        public double Y { get { return y; } set { y = value; } }
    }

    /// <summary>
    /// USVParam
    /// </summary>
    public class USVParam
    {
        /// <summary>
        /// Holds the frame being assembled across AddByte calls; it is created with capacity 50,
        /// and the list grows past that for longer frames.
        /// </summary>
        private readonly List<byte> _packetBuffer; //数据包缓冲区

        /// <summary>
        /// These m_ fields are read only through the getters further down; the Payload and Checksum
        /// properties use their own storage, not m_PayLoad or m_Checksum.
        /// </summary>
        private string m_Head;   //帧头
        private uint m_PingNumber;  //ping值
        private ushort m_DataType; //数据类型
        private ushort m_PayloadLength; //负载长度
        private byte m_PacketSequence;//包序号
        private byte m_MessageId; //消息Id
        private byte[] m_PayLoad;
        private byte m_Checksum;

        public delegate void ParamChangeEventHandler(byte[] param);

        public event ParamChangeEventHandler ParamChange;
        /// <summary>
        /// USV链接点位
        /// </summary>
        private bool isShowLowBattery;
        private bool isShowControl;
        private bool isCommunication;
        private bool isFinishTask;
        private float lowBattery; //电池电压
        private float temperature; //船机高温
        private float speed; //船舶速度
        private byte controlMode;  //船舶控制模式
        private byte homeMode; //回家模式
        /// <summary>
        /// Both messages are created in the constructor, so they stay non-null unless a caller
        /// assigns null through the setters.
        /// </summary>
        private GeneralMessage gcsHeartMessage;//地面站心跳
        private GeneralMessage homePoint;//返航点位

        /// <summary>
        /// Public mutable list, created empty in the constructor; callers add and remove points on
        /// it directly.
        /// </summary>
        public List<HeadingPointData> HeadingPoints;


        #region 置顶方法

        public GeneralMessage GcsHeartMessage
        {
            get { return gcsHeartMessage; }
            set { gcsHeartMessage = value; }
        }

        public GeneralMessage HomePoint
        {
            get { return homePoint; }
            set { homePoint = value; }
        }

        /// <summary>
        /// USV端报警，电池低电量
        /// </summary>
        public bool IsShowLowBattery
        {
            get { return isShowLowBattery; }
            set { isShowLowBattery = value; }
        }
        /// <summary>
        /// USV是否是控制模式
        /// </summary>
        public bool IsShowControl
        {
            get { return isShowControl; }
            set { isShowControl = value; }
        }
        /// <summary>
        /// USV是否正在回传数据
        /// </summary>
        public bool IsCommunication
        {
            get { return isCommunication; }
            set { isCommunication = value; }
        }
        /// <summary>
        /// 是否完成采集任务
        /// </summary>
        public bool IsFinishTask
        {
            get { return isFinishTask; }
            set { isFinishTask = value; }
        }
        /// <summary>
        /// USV的低电压参数 单位V
        /// </summary>
        public float LowBattery
        {
            get { return lowBattery; }
            set { lowBattery = value; }
        }
        /// <summary>
        /// Usv温度 单位℃
        /// </summary>
        public float Temperature
        {
            get { return temperature; }
            set { temperature = value; }
        }
        /// <summary>
        /// USV速度 单位 kn
        /// </summary>
        public float Speed
        {
            get { return speed; }
            set { speed = value; }
        }
        /// <summary>
        /// Usv控制模式
        /// </summary>
        public byte ControlMode
        {
            get { return controlMode; }
            set { controlMode = value; }
        }
        /// <summary>
        /// Usv回家模式
        /// </summary>
        public byte HomeMode
        {
            get { return homeMode; }
            set { homeMode = value; }
        }
        #endregion
        /// <summary>
        /// Fixed frame start byte; AddByte and IsPartialFrame test the literal 0xFE rather than
        /// this property, so changing the property alone does not change framing.
        /// </summary>
        public byte Header { get { return 0xFE; } }
        public ushort PayloadLength { get { return m_PayloadLength; } }
        public byte SequenceNumber { get { return m_PacketSequence; } }
        public byte MessageId { get { return m_MessageId; } }
        public byte[] Payload { get; set; }
        public byte[] Checksum { get; set; }
        public uint PingNumber { get { return m_PingNumber; } }
        public ushort DataType { get { return m_DataType; } }

        /// <summary>
        /// Builds a new array on every read, in the order sequence number, message id, header byte,
        /// payload, checksum; Payload and Checksum must be set first, because List.AddRange throws
        /// on a null collection.
        /// </summary>
        public byte[] RawBytes
        {
            get
            {
                var bytes = new List<byte> { SequenceNumber, MessageId, Header };
                bytes.AddRange(Payload);
                bytes.AddRange(Checksum);

                return bytes.ToArray();
            }
        }

        /// <summary>
        /// 数据包
        /// </summary>
        /// <param name="packetByte">数据包</param>
        /// <returns></returns>
        public bool AddByte(byte packetByte)
        {
            // A 0xFE byte starts a new frame unless a frame is still being received, so a 0xFE
            // inside a payload or checksum is kept as data.
            if (packetByte == 0xFE && !IsPartialFrame())
                _packetBuffer.Clear();

            _packetBuffer.Add(packetByte);

            // Snapshot the buffer so the checks below work on a fixed-length array.
            var bytes = _packetBuffer.ToArray();

            // Example: FE 03 followed by 9 more bytes gives length 11 = 8 + 3, so the call returns
            // true; with byte[1] = 0 the frame is 8 bytes long. The buffer is not cleared on
            // success; the next 0xFE starts a new frame, because a finished buffer no longer
            // counts as partial.
            if (HasPacketMetadata(bytes) && IsPacketComplete(bytes))
                return true;

            return false;
        }

        /// <summary>
        /// True only when the buffer begins with 0xFE and holds fewer bytes than the full frame
        /// length; a lone 0xFE counts as partial because the length byte has not arrived yet. A
        /// buffer that does not begin with 0xFE is never partial, so the next 0xFE discards it.
        /// </summary>
        private bool IsPartialFrame()
        {
            return _packetBuffer.Count > 0 && _packetBuffer[0] == 0xFE
                && (_packetBuffer.Count < 2 || _packetBuffer.Count < 8 + _packetBuffer[1]);
        }

        /// <summary>
        /// 数据包是否完成
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        private static bool IsPacketComplete(object bytes)
        {
            // Payload = Payload Length (Byte[1])
            return (((byte[])bytes).Length == (8 + Convert.ToInt32(((byte[])bytes)[1])));
        }

        /// <summary>
        /// 检测数据包是否完整
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        private static bool HasPacketMetadata(object bytes)
        {
            // Requires at least 7 bytes, so index 1 exists before IsPacketComplete reads it; every
            // complete frame is at least 8 bytes, so this check never rejects a complete one.
            return (((byte[])bytes).Length > 6);
        }

        /// <summary>
        /// Sets up the receive buffer, the two status messages and the heading list; the flags and
        /// numeric status values keep their defaults of false and zero.
        /// </summary>
        public USVParam()
        {
            Initialization();

            _packetBuffer = new List<byte>(50);

            gcsHeartMessage = new GeneralMessage();

            homePoint = new GeneralMessage();

            HeadingPoints = new List<HeadingPointData>();
        }

        /// <summary>
        /// 获取设置参数的值，用于下发给无人船修改
        /// </summary>
        /// <returns></returns>
        public byte[] GetBytes()
        {
            var bytes = new List<byte>();
            return bytes.ToArray();
        }

        private void Initialization()
        {
        }
    }
}
