/*
 * Builds a pulse device around a new PPSPulseDriver and can also choose its transport. Only
 * PPSType.PosmvGRP7 produces a device; any other type returns null before a transport is made. The
 * second overload maps the communication type to a serial port, a TCP socket or a UDP socket, and
 * marks both socket cases as network communication.
 */
using HCollector.FunctionClass;
using QUADATIA.CommunicationLibrary;
using HCollector.DataSturct;


namespace DeviceDriver.PPS
{
    public static class PPSPulseFactory
    {   /// <summary>
        /// PPS信号设备
        /// </summary>
        /// <param name="msgType"></param>
        /// <returns></returns>
        public static PPSPulseDevice CreatePPSDevice(PPSType msgType)
        {
            PPSPulseDriver driver;
            switch (msgType)
            {
                case PPSType.PosmvGRP7:
                    driver = new PPSPulseDriver();
                    break;
                default:

                    // Callers get null for every type other than PosmvGRP7 and must check for it.
                    return null;
            }

            // This overload passes no transport, so the device is built from the driver alone.
            PPSPulseDevice device = new PPSPulseDevice(driver);
            device.IsMessageMode = false;
            return device;
        }
        /// <summary>
        /// PPS信息输出：网口、POS线方案（串口方案）
        /// </summary>
        /// <param name="msgType"></param>
        /// <param name="comType"></param>
        /// <returns></returns>
        public static PPSPulseDevice CreatePPSDevice(PPSType msgType, QuadatiaCommunication comType)
        {
            PPSPulseDriver driver;
            switch (msgType)
            {
                case PPSType.PosmvGRP7:
                    driver = new PPSPulseDriver();
                    break;
                default:
                    return null;
            }
            QUADATIA.CommunicationLibrary.ICommunication IC;
            switch (comType)
            {
                case QuadatiaCommunication.Serialport:
                    IC = new QUADATIA.CommunicationLibrary.SystemSerialPort();
                    break;
                case QuadatiaCommunication.Ethernet:
                    SocketStreamEx IU = new SocketStreamEx();
                    IU.ConnectType = HCollector.FunctionClass.NetWorkType.Tcp;
                    IC = IU;
                    break;
                case QuadatiaCommunication.Udp:
                    SocketStreamEx ab = new SocketStreamEx();
                    ab.ConnectType = HCollector.FunctionClass.NetWorkType.Udp;
                    IC = ab;
                    break;
                // Unrecognised communication types fall back to a serial port, the same as
                // Serialport.
                default:
                    IC = new QUADATIA.CommunicationLibrary.SystemSerialPort();
                    break;
            }
            PPSPulseDevice device = new PPSPulseDevice(driver, IC);
            device.IsMessageMode = false;

            // Both socket transports, TCP and UDP, switch CommunicationBy to Network; the serial
            // cases leave it as the device sets it.
            if (comType == QuadatiaCommunication.Ethernet || comType == QuadatiaCommunication.Udp)
                device.CommunicationBy = QUADATIA.CommunicationLibrary.GpsCfg.CommType.Network;

            return device;
        }
    }
}
