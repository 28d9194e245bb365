// Stand-in for the outside HCollector library (not shipped): the device receiver base
// (ReceiveEx), link-type enums, device settings and the sensor records the 016 drivers fill.
// Written from the callers; called members only.
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Net;
using System.Threading;
using QUADATIA.CommunicationLibrary;

namespace HCollector.FunctionClass
{
    /// <summary>Link kind the device factories pick. Several names stand for one kind.</summary>
    public enum QuadatiaCommunication
    {
        Commu = 0, Serial = Commu, SerialPort = Commu, Serialport = Commu, LocalPort = Commu,
        TcpClient = 1, Tcp = TcpClient, TcpPort = TcpClient, TCP = TcpClient, Ethernet = TcpClient,
        TcpServer = 2,
        Udp = 3, UdpPort = Udp, UDP = Udp,
    }

    /// <summary>Socket mode of SocketStreamEx. Several names stand for one mode.</summary>
    public enum NetWorkType
    {
        TCP_CLIENT = 0, TCPClient = TCP_CLIENT, Tcp = TCP_CLIENT, TCP = TCP_CLIENT,
        TCPServer = 1,
        UDP_CLIENT = 2, Udp = UDP_CLIENT, UDP = UDP_CLIENT,
    }

    /// <summary>
    /// A device: a link (Comm) feeding a protocol (DataAnalyzer). Each chunk the protocol takes a
    /// frame from raises OnData with the protocol's record and the raw bytes. In message mode the
    /// event is posted to the creating thread's synchronization context (the UI thread).
    /// </summary>
    public partial class ReceiveEx<TProtocol, TMsg>
        where TProtocol : Protocol<TMsg>
        where TMsg : IDataType, new()
    {
        public delegate void DataDispatched(TMsg m, byte[] commData);
        public event DataDispatched OnData;

        protected TProtocol _protocol;
        protected ICommunication _comm;
        private readonly SynchronizationContext _context = SynchronizationContext.Current;

        public ReceiveEx(TProtocol protocol) : this(protocol.Comm ?? new SystemSerialPort(), protocol) { }

        public ReceiveEx(TProtocol protocol, ICommunication comm) : this(comm, protocol) { }

        public ReceiveEx(ICommunication comm, TProtocol protocol)
        {
            _protocol = protocol;
            _comm = comm;
            _protocol.Comm = comm;
            _comm.BytesReceived += Comm_BytesReceived;
        }

        public TProtocol DataAnalyzer { get { return _protocol; } }
        public ICommunication Comm { get { return _comm; } }

        /// <summary>"PortName_BaudRate" for serial, "address_port" for a socket link.</summary>
        public string DeviceSetting { get; set; }
        public bool IsMessageMode { get; set; } = true;
        /// <summary>
        /// The link type: setting a network type puts a socket link in place of the serial one (and
        /// back), feeding the same protocol.
        /// </summary>
        public QUADATIA.CommunicationLibrary.GpsCfg.CommType CommunicationBy
        {
            get { return _commBy; }
            set
            {
                _commBy = value;
                bool net = value == QUADATIA.CommunicationLibrary.GpsCfg.CommType.TCPLink || value == QUADATIA.CommunicationLibrary.GpsCfg.CommType.Network;
                if (net == _comm is SocketStreamEx)
                    return;
                _comm.BytesReceived -= Comm_BytesReceived;
                _comm = net ? new SocketStreamEx() : new SystemSerialPort();
                _protocol.Comm = _comm;
                _comm.BytesReceived += Comm_BytesReceived;
            }
        }
        private QUADATIA.CommunicationLibrary.GpsCfg.CommType _commBy;

        /// <summary>
        /// Opens the link. A socket link takes its address and port from DeviceSetting. The two
        /// arguments, when given, replace DeviceSetting's parts.
        /// </summary>
        public virtual bool Open(string first, string second)
        {
            SocketStreamEx sock = _comm as SocketStreamEx;
            if (sock != null)
            {
                string[] parts = (DeviceSetting ?? "").Split('_');
                string host = first ?? (parts.Length > 0 ? parts[0] : null);
                string port = second ?? (parts.Length > 1 ? parts[1] : null);
                int p;
                if (string.IsNullOrEmpty(host) || !int.TryParse(port, out p))
                    return false;
                sock.Host = host;
                sock.Port = p;
            }
            else if (_comm is SystemSerialPort && first != null)
            {
                ((SystemSerialPort)_comm)._innerComm.PortName = first;
                int baud;
                if (int.TryParse(second, out baud)) ((SystemSerialPort)_comm)._innerComm.BaudRate = baud;
            }
            if (!_comm.Open())
                return false;
            _protocol.Initialize();
            return true;
        }

        public virtual bool Close()
        {
            _comm.Close();
            return true;
        }

        private void Comm_BytesReceived(byte[] data)
        {
            if (!_protocol.Receive(data))
                return;
            DataDispatched handler = OnData;
            if (handler == null)
                return;
            TMsg msg = _protocol.Msg;
            if (IsMessageMode && _context != null)
                _context.Post(_ => handler(msg, data), null);
            else
                handler(msg, data);
        }
    }

    public static partial class ConvertTools
    {
        public static int StrToInt32(string s)
        {
            int v;
            return int.TryParse(s.Trim(), out v) ? v : 0;
        }

        public static double StrToDouble(string s)
        {
            double v;
            return double.TryParse(s.Trim(), System.Globalization.NumberStyles.Float,
                System.Globalization.CultureInfo.InvariantCulture, out v) ? v : 0;
        }
    }
}

namespace HCollector.IoProcess
{
    /// <summary>Registry of the record types the IO layer has seen.</summary>
    public static partial class IoProcess
    {
        private static readonly List<object> _types = new List<object>();

        public static void AddMsgType(object msg)
        {
            lock (_types) _types.Add(msg);
        }
    }
}

namespace HCollector.DataSturct
{
    public enum GpsMessageType { QuadatiaGps, QUADATIA, Nmea }

    public enum SounderMessageType
    {
        QuadatiaSounder, Confirm, EA400, EA400P, HD3235, HD370, SdeGps, Bathy500DF, UserFormat,
        ESea_206, Deso25, Knudsen320M, Sdh13D, OdomEchoTrac, DS200, HydroMap,
        A131, ARD, ASCII_EP, AUTO_TP7902, Atlas_3010, BSE, Daldatra, Depth2_3Byte, GC100_315, GYL93,
        HD216_03, HD216_06, HD216_10, HT7120, HaiDa, HaiDaSounder, MPG, NMEA_0183, Odem_Type, OtherNMEA,
        SDH_13D, SIMPLIFICATION, STATE, Sonar_MicroS315DF, SoundSpeed_Force, SoundSpeed_Rock, South,
        USER_DEFINED_SOUNDER, UserDefined, 测深仪22DF,
    }

    public enum PRHMessageType
    {
        QuadatiaCompass, CommonType, PrType, Hr8600Type, TrueHeadingType, OctansType1, At201Sinpo,
        TssType, Hcm50Type, Sgbrown, AdgcType,
        PrhCHC_IMU435, PrhGpsHeading, PrhHCP1200, PrhHP1471, PrhNormal, PrhPL5032, PrhPL5032DM,
        PrhQUADATIACompass0814, PrhZHDTIA02,
    }

    public enum AttitudeMessageType { ComStandType, HhprType, SgbrownType, OctansType, AdgcType, TssType, A201Type, Hcm50Type }

    public enum HeadingMessageType { ComStandType, TrueHeadingType, Tss1Tpye }

    public enum PPSType { _file, Garmin, PosmvGRP7, QUADATIA_PPS = _file, ZDA, PPS_ZDA }

    public enum IntegratedDeviceType { 默认串口, dummy }

    /// <summary>Serial settings beyond port name and baud rate.</summary>
    public partial class PortSettings
    {
        public int DataBits = 8;
        public StopBits StopBits = StopBits.One;
        public Parity Parity = Parity.None;
        public Handshake Handshake = Handshake.None;
        public bool DtrEnable;
        public bool RtsEnable;
    }

    public partial class GpsDevice
    {
        public string PortName = "";
        public int BaudRate = 9600;
        public PortSettings Settings = new PortSettings();
    }

    public partial class GNSSDeviceNet : GpsDevice
    {
        public IPAddress localIPAddress = IPAddress.Loopback;
        public int localPort;
        public IPAddress remoteIPAddress = IPAddress.Loopback;
        public int remotePort;
    }

    public partial class SounderDevice
    {
        public string PortName = "";
        public int BaudRate = 9600;
        public PortSettings Settings = new PortSettings();
        public SounderMessageType DeviceType;
    }

    public partial class PRHDevice
    {
        public string PortName = "";
        public int BaudRate = 9600;
        public PortSettings Settings = new PortSettings();
        public PRHMessageType DeviceType;
    }

    public partial class AttitudeDeviceNet : PRHDevice
    {
        public AttitudeMessageType AttitudeDeviceType;
        public IPAddress localIPAddress = IPAddress.Loopback;
        public int localPort;
        public IPAddress remoteIPAddress = IPAddress.Loopback;
        public int remotePort;
    }

    public partial class HeadingDeviceNet : PRHDevice
    {
        public HeadingMessageType HeadingDeviceType;
        public IPAddress localIPAddress = IPAddress.Loopback;
        public int localPort;
        public IPAddress remoteIPAddress = IPAddress.Loopback;
        public int remotePort;
    }

    public partial class IntegratedDeviceConfig
    {
        public string PortName = "";
        public int BaudRate = 115200;
        public PortSettings Settings = new PortSettings();
        public IntegratedDeviceType DeviceType;
    }

    public static partial class HiMaxSys
    {
        /// <summary>Folder of user-defined formats, beside the program.</summary>
        public static string UserFormatDirectoy = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');
    }

    /// <summary>One time record from a PPS/ZDA source: Flag is the local tick count when it came.</summary>
    public partial class PPSInfo
    {
        public bool Valid;
        public DateTime Time;
        public int Flag;
        public PPSType EquipmentType;
    }

    /// <summary>Group 7 (time) packet of a POS MV receiver, as laid out on the wire.</summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    public partial struct PosmvGroup7
    {
        public uint Start;
        public ushort GroupId;
        public ushort ByteCount;
        public double Time1;
        public double Time2;
        public double DistanceTag;
        public byte TimeTypes;
        public byte DistanceType;
    }

    /// <summary>One sounder depth reading.</summary>
    public partial class SounderInfo
    {
        public enum SounderDataType
        {
            None = 0, HighFrequency = 1, LowFrequency = 2, DualFrequency = 3,
            Single, Interpolation, Diffrence, Net, Indeterminate,
        }

        /// <summary>Depths in metres: high frequency first, then low.</summary>
        public double[] Depth = new double[0];
        public int Flag;
        public byte[] Quality = new byte[0];
        public DateTime Time;
        public SounderDataType Type;
    }

    /// <summary>The sounder record a sounder protocol fills; GetNewData fires per reading.</summary>
    public partial class DepthInfo : SounderInfo, IDataType
    {
        public delegate void GetNewDataHandle(DepthInfo info);
        public event GetNewDataHandle GetNewData;

        public void OnGetNewData()
        {
            GetNewDataHandle h = GetNewData;
            if (h != null) h(this);
        }

        public void Reset()
        {
            Depth = new double[0];
            Flag = 0;
            Quality = new byte[0];
            Time = new DateTime();
            Type = SounderDataType.None;
        }
    }

    /// <summary>Roll, pitch, heave and heading of a motion sensor, degrees and metres.</summary>
    public partial class RPHInfo
    {
        [Flags]
        public enum RPHQuality { NONE = 0, Roll = 1, Pitch = 2, Heave = 4, Bad = 8, Invalid = 16 }

        public double Roll, Pitch, Heave, Heading;
        public int Flag;
        public DateTime Time;
        public RPHQuality Quality;
    }

    /// <summary>The record a compass protocol fills; GetNewData fires per reading.</summary>
    public partial class CompassInfo : RPHInfo, IDataType
    {
        public bool HeadingValid;

        public delegate void GetNewDataHandle(CompassInfo info);
        public event GetNewDataHandle GetNewData;

        public void OnGetNewData()
        {
            GetNewDataHandle h = GetNewData;
            if (h != null) h(this);
        }

        public void Reset()
        {
            Roll = Pitch = Heave = Heading = 0;
            Flag = 0;
            Time = new DateTime();
            Quality = RPHQuality.NONE;
            HeadingValid = false;
        }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }

    /// <summary>Position, velocity and attitude of an integrated GNSS/INS unit.</summary>
    public partial class IntegratedInfo : RPHInfo
    {
        public enum IntegratedQuality { RTKFLOAT, RTKFIXED, PSRSP, SOLUTION_GOOD, OUTAGE, PSRDIFF }
        public enum AlignStatus { None, Aligned }
        public enum OdoStatus { Float, Fixed }
        public enum GPSHeadingStatus { Float, Fixed, PSRSP, Outage, PSRDIFF }
        public enum VQuality { Float, Fixed, PSRSP, Outage, PSRDIFF }
        public enum WarningStatus { None }

        public double Latitude, Longitude, Heigh, Ve, Vn, Vu, Age, GpsTime;
        public int Nsv, GpsWeek;
        public bool HeadingValid;
        public WarningStatus Warning;
        public OdoStatus VodoStatus;
        public VQuality GPSVelStatus;
        public IntegratedQuality GINSStatus;
        public AlignStatus AlignStatusQuality;
        public GPSHeadingStatus GpsHeadingStatus;
    }
}

namespace Collector
{
    public static partial class StringExtension
    {
        /// <summary>Invariant number parse of a sentence field; empty or bad text reads as 0.</summary>
        public static double StrToDouble(this string s)
        {
            double v;
            return double.TryParse((s ?? "").Trim(), System.Globalization.NumberStyles.Float,
                System.Globalization.CultureInfo.InvariantCulture, out v) ? v : 0;
        }
    }
}
