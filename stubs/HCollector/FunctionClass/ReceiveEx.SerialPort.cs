// Stand-in for the port number and baud rate a device receiver (HCollector.FunctionClass.ReceiveEx) reports
// for its serial link; the device list of 037 (FVerticalVelocity) shows them.
using System.IO.Ports;
using QUADATIA.CommunicationLibrary;

namespace HCollector.FunctionClass
{
    public partial class ReceiveEx<TProtocol, TMsg>
    {
        /// <summary>Number of the serial port (COM3 gives 3); 0 when the link is no serial port.</summary>
        public int CommPort
        {
            get
            {
                SerialPort port = (_comm as SystemSerialPort)?._innerComm;
                int number;
                return port != null && int.TryParse(port.PortName.ToUpperInvariant().Replace("COM", ""), out number) ? number : 0;
            }
        }

        /// <summary>Baud rate of the serial link; 0 when the link is no serial port.</summary>
        public int Baudrate
        {
            get { return (_comm as SystemSerialPort)?._innerComm.BaudRate ?? 0; }
        }
    }
}
