// Stand-in for the outside QUADATIA.CommunicationLibrary (not shipped): the data link (serial port,
// TCP/UDP socket), the protocol base that frames received bytes and hands them to a driver, and the
// GNSS data records the drivers fill. Written from the callers in 016_DeviceDriver.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO.Ports;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace QUADATIA.CommunicationLibrary
{
    /// <summary>Marker of a record a protocol fills.</summary>
    public partial interface IDataType { }

    /// <summary>A byte link: opened, closed, written, and raising the bytes it receives.</summary>
    public partial interface ICommunication
    {
        bool IsOpen { get; }
        bool Open();
        void Close();
        void Write(byte[] data, int offset, int count);
        event Action<byte[]> BytesReceived;
    }

    /// <summary>
    /// Base of the drivers: received bytes are collected in a buffer, SearchOne cuts frames out of
    /// it and Analyze turns them into Msg.
    /// </summary>
    public abstract partial class Protocol<T> where T : IDataType, new()
    {
        protected T _msg = new T();
        protected ICommunication _comm;
        private readonly List<byte> _buffer = new List<byte>();
        private const int MaxBuffer = 1 << 16;

        protected Protocol() { }
        protected Protocol(ICommunication comm) { _comm = comm; }

        public T Msg { get { return _msg; } }
        public ICommunication Comm { get { return _comm; } set { _comm = value; } }

        public virtual void SearchOne(List<byte> buf) { }
        public virtual void Analyze() { }
        public virtual void Initialize() { }

        /// <summary>Sends one text line (CR LF added) on the link when it is open.</summary>
        public virtual void WriteLine(string text)
        {
            if (_comm == null || !_comm.IsOpen) return;
            byte[] b = Encoding.ASCII.GetBytes(text + "\r\n");
            _comm.Write(b, 0, b.Length);
        }

        /// <summary>
        /// Appends data and runs SearchOne/Analyze while frames are consumed. True when at least
        /// one frame (or junk byte) was taken out of the buffer.
        /// </summary>
        public bool Receive(byte[] data)
        {
            bool consumed = false;
            lock (_buffer)
            {
                _buffer.AddRange(data);
                int before;
                do
                {
                    before = _buffer.Count;
                    SearchOne(_buffer);
                    Analyze();
                    if (_buffer.Count < before) consumed = true;
                } while (_buffer.Count > 0 && _buffer.Count < before);
                if (_buffer.Count > MaxBuffer)
                    _buffer.RemoveRange(0, _buffer.Count - MaxBuffer);
            }
            return consumed;
        }

        public static bool IsHexChar(byte b)
        {
            return (b >= '0' && b <= '9') || (b >= 'A' && b <= 'F') || (b >= 'a' && b <= 'f');
        }

        /// <summary>Invariant number parse; an empty or bad field reads as 0.</summary>
        public double MyParse(string field)
        {
            double v;
            return double.TryParse(field, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : 0;
        }
    }

    /// <summary>Serial link over System.IO.Ports.SerialPort; callers set up _innerComm before Open.</summary>
    public partial class SystemSerialPort : ICommunication
    {
        public SerialPort _innerComm = new SerialPort();
        public event Action<byte[]> BytesReceived;

        public SystemSerialPort()
        {
            _innerComm.DataReceived += (s, e) =>
            {
                try
                {
                    int n = _innerComm.BytesToRead;
                    if (n <= 0) return;
                    byte[] b = new byte[n];
                    n = _innerComm.Read(b, 0, n);
                    if (n < b.Length) Array.Resize(ref b, n);
                    BytesReceived?.Invoke(b);
                }
                catch (Exception) { }
            };
        }

        public bool IsOpen { get { return _innerComm.IsOpen; } }

        public bool Open()
        {
            try
            {
                if (!_innerComm.IsOpen) _innerComm.Open();
                return _innerComm.IsOpen;
            }
            catch (Exception) { return false; }
        }

        public void Close()
        {
            try { if (_innerComm.IsOpen) _innerComm.Close(); } catch (Exception) { }
        }

        public void Write(byte[] data, int offset, int count)
        {
            _innerComm.Write(data, offset, count);
        }
    }

    /// <summary>
    /// TCP client/server or UDP link. Host and Port name the peer (TCP client), the listening end
    /// (TCP server) or the local port to receive on (UDP; replies go to the last sender).
    /// </summary>
    public partial class SocketStreamEx : ICommunication
    {
        public HCollector.FunctionClass.NetWorkType ConnectType { get; set; }
        public string Host { get; set; } = "127.0.0.1";
        public int Port { get; set; }
        public event Action<byte[]> BytesReceived;

        private TcpClient _tcp;
        private TcpListener _listener;
        private UdpClient _udp;
        private IPEndPoint _udpPeer;
        private Thread _thread;
        private volatile bool _open;

        public bool IsOpen { get { return _open; } }

        public bool Open()
        {
            try
            {
                IPAddress ip = IPAddress.Parse(Host);
                switch (ConnectType)
                {
                    case HCollector.FunctionClass.NetWorkType.TCP_CLIENT:
                        _tcp = new TcpClient();
                        _tcp.Connect(ip, Port);
                        break;
                    case HCollector.FunctionClass.NetWorkType.TCPServer:
                        _listener = new TcpListener(ip, Port);
                        _listener.Start();
                        break;
                    default:
                        _udp = new UdpClient(new IPEndPoint(ip, Port));
                        break;
                }
                _open = true;
                _thread = new Thread(ReadLoop) { IsBackground = true };
                _thread.Start();
                return true;
            }
            catch (Exception)
            {
                Close();
                return false;
            }
        }

        private void ReadLoop()
        {
            byte[] b = new byte[4096];
            try
            {
                while (_open)
                {
                    byte[] got;
                    if (_udp != null)
                    {
                        IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                        got = _udp.Receive(ref from);
                        _udpPeer = from;
                    }
                    else
                    {
                        if (_tcp == null) _tcp = _listener.AcceptTcpClient();
                        int n = _tcp.GetStream().Read(b, 0, b.Length);
                        if (n <= 0) { _tcp.Close(); _tcp = _listener != null ? null : _tcp; if (_listener == null) break; continue; }
                        got = new byte[n];
                        Array.Copy(b, got, n);
                    }
                    BytesReceived?.Invoke(got);
                }
            }
            catch (Exception) { }
        }

        public void Close()
        {
            _open = false;
            try { _tcp?.Close(); } catch (Exception) { }
            try { _listener?.Stop(); } catch (Exception) { }
            try { _udp?.Close(); } catch (Exception) { }
            _tcp = null; _listener = null; _udp = null;
        }

        public void Write(byte[] data, int offset, int count)
        {
            if (_udp != null)
            {
                if (_udpPeer == null) return;
                byte[] b = new byte[count];
                Array.Copy(data, offset, b, 0, count);
                _udp.Send(b, count, _udpPeer);
            }
            else if (_tcp != null)
            {
                _tcp.GetStream().Write(data, offset, count);
            }
        }
    }

    /// <summary>Number parsing that does not depend on the machine's culture.</summary>
    public static partial class Trans
    {
        public static double ParseDouble(string s)
        {
            return double.Parse(s.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>Degree/minute text to radians.</summary>
    public static partial class Dms
    {
        public enum StringType
        {
            /// <summary>NMEA form (d)ddmm.mmmm.</summary>
            DMdotdd = 0,
            形如DDDMM = DMdotdd,
        }

        /// <summary>
        /// Converts text of the given form to radians. isLatitude picks two degree digits
        /// (ddmm.mm) rather than three (dddmm.mm). False when the text is no number.
        /// </summary>
        public static bool FromString(string s, StringType type, bool isLatitude, out double radians)
        {
            radians = 0;
            double v;
            if (!double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v))
                return false;
            double sign = v < 0 ? -1 : 1;
            v = Math.Abs(v);
            double deg = Math.Floor(v / 100);
            double min = v - deg * 100;
            radians = sign * (deg + min / 60.0) * Math.PI / 180.0;
            return true;
        }
    }

    public static partial class StringStream
    {
        public static string GetString(byte[] data)
        {
            return Encoding.ASCII.GetString(data);
        }
    }

    public enum GpsPositionType
    {
        NONE, SINGLE, PSRDIFF, FLOAT, FIXED, FIXEDPOS, WAAS, PPPFLOAT, PPPFIXED, UNKNOWN,
        无效解 = NONE, 伪距单点 = SINGLE, RTD解 = PSRDIFF, 浮点解 = FLOAT, 固定解 = FIXED,
        手动输入 = FIXEDPOS, 码差分解 = WAAS, PPP收敛 = PPPFLOAT, 自主PPP = PPPFIXED, 未知 = UNKNOWN,
        TRACK_RTK = UNKNOWN + 1, TRACK_FLOAT_INTELLIGENT_DIFFERENTIAL, PPS_FLOAT_INTELLIGENT_DIFFERENTIAL,
        INS_NORTKPOOR, SPPFLOAT, SPPFIX, Pps, Sbas, Estimated,
        NOFIX = NONE, Angle = FIXED, FLOATRTK = FLOAT, PPS_FAILED = NONE, PPS_STAND_ALONE = SINGLE,
        PPS_DIFFERENTIAL = PSRDIFF, PPS_RTK = FIXED, PPS_FLOAT_RTK = FLOAT,
        Invalid = NONE, Single = SINGLE, Differential = PSRDIFF, Waas = WAAS, Fixed = FIXED, Float = FLOAT,
        DGps = PSRDIFF, Unknown = UNKNOWN, Rtk_Fixed = FIXED, Rtk_Float = FLOAT, PPP = PPPFLOAT, PPP_Fixed = PPPFIXED,
    }

    public partial class BLH
    {
        /// <summary>Latitude and longitude in radians, height in metres.</summary>
        public double B, L, H;
    }

    public partial class GpsPoint
    {
        public BLH Blh84 = new BLH();
        public GpsPositionType PositionType;
        /// <summary>Age of differential corrections, seconds.</summary>
        public double log;
        public int SharedNum;
        public int[] TrackNum = new int[4];
        public double undulation;
        public string ReferenceStationID;
        public double XRms, YRms, HRms;
    }

    public partial class satellite
    {
        public int Prn, Elevation, Azimuth, SignalToNoiseL1;
    }

    public partial class GST
    {
        public double utc, xrms, yrms, hrms;
    }

    public partial class Dop
    {
        public double PDop, HDop, VDop;
    }

    public partial class velocity
    {
        public double dAziTrueNorth, dAziMagneticNorth;
        /// <summary>Ground speed, m/s.</summary>
        public double dVel;
    }

    public partial class XYZ
    {
        public double X, Y, Z;
    }

    public partial class BasePoint
    {
        public BLH Blh84 = new BLH();
    }

    public partial class GpsInformation
    {
        public string Firmware;
    }

    public partial class GPSProperty { }
    public partial class BaseProperty { }
    public partial class RoverProperty { }

    public partial class CorsTranPara
    {
        public char[] SorName, TarName;
        public int Num_Identify, Idr_TransMsg, Num_Plate, Idr_Compute, Idr_Height;
        public int Bv, Lv, DeltaBv, DeltaLv;
        public double Dx, Dy, Dz, R1, R2, R3, Ds, As, Bs, At, Bt;
        public int Idr_HorizonH, Idr_VerticalH;
    }

    public partial class GridShift
    {
        public double Residual_B, Residual_L, Residual_H;
    }

    public partial class CorsGridPara
    {
        public int Num_Identify;
        public bool PShif_Indicator, VShif_Indicator;
        public double Origin_B, Origin_L, DeltaBe, DeltaLe, MeanDelta_B, MeanDelta_L, MeanDelta_H;
        public GridShift[] GridShiftPara = new GridShift[16];
        public int PIM_Indicator, VIM_Indicator, PGQ_Indicator, VGQ_Indicator, MJD;
    }

    public enum RefType
    {
        SEARCH, RTKBASESELF, RTKBASECORS, RTKCORS, RTKLITEBASESELF, POST, PPPBASESELF, PPP, SINGLE
    }

    public enum LogType { NULL, ONCE, ONTIME, ONCHANGED }

    public enum LogData { TIME, BESTPOS, PDOP, RANGECMP, RECB }

    public enum LogDataType { GGA, GSA, GSV, ZDA, GST, VTG, RMC }

    public partial class RequestLog
    {
        public LogData RT;
        public LogType LT;
        public float nInt;
        public bool Hold;

        public RequestLog(LogData rt, LogType lt, float interval, bool hold)
        {
            RT = rt; LT = lt; nInt = interval; Hold = hold;
        }
    }

    public partial class ProtocolISuite
    {
        public enum SuiteLogType { NMEA, BINARY }
    }
}

namespace QUADATIA.CommunicationLibrary.GpsCfg
{
    /// <summary>How a receiver is linked; recorded on the device.</summary>
    public enum CommType
    {
        SerialLink = 0,
        TCPLink = 1,
        kOtherCommType = 2,
        Network = 6,
        NetWork = Network,
    }
}

namespace QUADATIA
{
    /// <summary>Log-file helpers.</summary>
    public static partial class QUADATIA_IO
    {
        public static string CurrentPath
        {
            get { return AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/'); }
        }

        public static void AppendStringToFile(string path, string text)
        {
            try { System.IO.File.AppendAllText(path, text); } catch (Exception) { }
        }
    }
}
