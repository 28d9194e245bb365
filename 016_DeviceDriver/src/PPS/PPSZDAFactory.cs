/*
 * Builds a PPSZDADevice backed by a new PPSZDADriver, but only for PPSType._file; any other type
 * gives null. One overload builds the device without a transport. The other first picks the
 * transport from comType: serial port, or a SocketStreamEx set to TCP or UDP. Network transports
 * mark the device as NetWork, and both overloads turn message mode off.
 */
using HCollector.DataSturct;
using QUADATIA.CommunicationLibrary;
using QUADATIA.CommunicationLibrary.GpsCfg;
using HCollector.FunctionClass;

namespace DeviceDriver.PPS
{
    public static class PPSZDAFactory
    {

        //外部生成接口
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static PPSZDADevice CreatePPSDevice(PPSType msgType)
        {
            PPSZDADriver driver = null;
            // Only _file is supported; the caller must handle a null result.
            if(PPSType._file == msgType)
            {
                driver = new PPSZDADriver();
                PPSZDADevice dev = new PPSZDADevice(driver);
                dev.IsMessageMode = false;
                return dev;
            }
            else 
            {
                return null;
            }
        }

        //外部生成接口
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static PPSZDADevice CreatePPSDevice(PPSType msgType, QuadatiaCommunication comType)
        {
            PPSZDADriver driver = null;
            ICommunication communication = null;
            PPSZDADevice device = null;
            switch (comType)
            {
                case QuadatiaCommunication.SerialPort:
                    communication = new SystemSerialPort();
                    break;
                case QuadatiaCommunication.TCP:
                    SocketStreamEx tcpStream = new SocketStreamEx();
                    tcpStream.ConnectType = NetWorkType.TCP;
                    communication = tcpStream;
                    break;
                case QuadatiaCommunication.UDP:
                    SocketStreamEx udpStream = new SocketStreamEx();
                    udpStream.ConnectType = NetWorkType.UDP;
                    communication = udpStream;
                    break;
                // An unrecognised comType falls back to the serial port.
                default:
                    communication = new SystemSerialPort();
                    break;
            }
            // The transport is created before this check, even when null is then returned.
            if (PPSType._file == msgType)
            {
                driver = new PPSZDADriver();
                device = new PPSZDADevice(driver, communication);
                if (comType == QuadatiaCommunication.TCP || comType == QuadatiaCommunication.UDP)
                {
                    device.CommunicationBy = CommType.NetWork;
                }
                device.IsMessageMode = false;
                return device;
            }
            else
            {
                return null;
            }
        }
    }
}
