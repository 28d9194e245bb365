/*
 * Builds a GPS receiver bound to a serial, UDP or TCP link and pairs it with a ProtocolGpsEx over
 * that same link. The factory picks the link from the requested communication type. It then
 * creates the protocol and the QuadatiaGpsEx receiver around one shared ICommunication object, and
 * adjusts the receiver's settings when the link is a network link. QuadatiaGpsEx itself adds only
 * a parameterless Open and passes Close through to ReceiveEx.
 */
using HCollector.FunctionClass;
using QUADATIA.CommunicationLibrary;
using System.Runtime.CompilerServices;

namespace DeviceDriver.GpsDriver
{
    public class QuadatiaGpsEx : ReceiveEx<ProtocolGpsEx, GpsDataEx>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public QuadatiaGpsEx(ICommunication comm, ProtocolGpsEx ps) : base(comm, ps) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Close()
        {
            return base.Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Open()
        {
            return base.Open(null, null);
        }

    }

    public static class QuadatiaGpsFactoryEx
    {
        /// <summary>A receiver on a serial link.</summary>
        public static QuadatiaGpsEx CreateQuadatiaGps(HCollector.DataSturct.GpsMessageType msgType)
        {
            return CreateQuadatiaGps(msgType, QuadatiaCommunication.SerialPort);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static QuadatiaGpsEx CreateQuadatiaGps(HCollector.DataSturct.GpsMessageType msgType, HCollector.FunctionClass.QuadatiaCommunication comType)
        {
            ProtocolGpsEx ps;
            ICommunication icom;

            switch (comType)
            {
                case QuadatiaCommunication.SerialPort:
                    icom = new SystemSerialPort();
                    break;
                case QuadatiaCommunication.UdpPort:
                    {
                        SocketStreamEx tmp = new SocketStreamEx();
                        tmp.ConnectType = NetWorkType.UDP_CLIENT;
                        icom = tmp;
                    }
                    break;
                case QuadatiaCommunication.TcpPort:
                    {
                        SocketStreamEx tmp = new SocketStreamEx();
                        tmp.ConnectType = NetWorkType.TCP_CLIENT;
                        icom = tmp;
                    }
                    break;
                // Any unlisted communication type falls back to a serial port, so icom is always
                // assigned before it is used.
                default:
                    icom = new SystemSerialPort();
                    break;
            }

            // The protocol type does not depend on msgType; either value yields a ProtocolGpsEx on
            // icom.
            if (msgType == HCollector.DataSturct.GpsMessageType.QUADATIA)
            {
                ps = new ProtocolGpsEx(icom);
            }
            else
            {
                ps = new ProtocolGpsEx(icom);
            }

            // The receiver and the protocol share the one link object created above.
            QuadatiaGpsEx gps = new QuadatiaGpsEx(icom, ps);

            // Only network links change these settings: CommunicationBy marks a non-serial
            // transport and message mode is turned off, while serial receivers keep the ReceiveEx
            // defaults.
            if (comType == QuadatiaCommunication.UdpPort || comType == QuadatiaCommunication.TcpPort)
            {
                gps.CommunicationBy = QUADATIA.CommunicationLibrary.GpsCfg.CommType.kOtherCommType;
                gps.IsMessageMode = false;
            }

            return gps;
        }
    }
}
