/*
 * Holds the settings and live handles for one output channel, either a serial port or a UDP
 * target, with methods that open and close each. Because this is a struct, the methods change only
 * the instance they are called on, so call them on the stored value and not on a copy.
 */
namespace SingleSurvey.Controls
{
    using System;
    using System.IO.Ports;
    using System.Net;
    using System.Net.Sockets;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public struct OutPortFormat
    {
        public string PortName;
        public int BaudRate;
        public OutPutFormat OutFormat;
        public SerialPort CurSerialPort;
        public int SelectMode;
        public UdpClient UdpClient;
        public IPEndPoint SendPoint;
        public IPAddress RemoteIPAdress;
        public int RemotePort;
        public bool IsUseRMC;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CloseSerialPort()
        {
            if (this.CurSerialPort != null)
            {
                // Any error from Close or Dispose is swallowed, and the field still holds its
                // reference afterwards.
                try
                {
                    this.CurSerialPort.Close();
                    this.CurSerialPort.Dispose();
                }
                catch
                {
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CloseUdp()
        {
            if (this.UdpClient != null)
            {
                this.UdpClient.Close();
                // Clearing the field makes a second call do nothing.
                this.UdpClient = null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OpenSerialPort()
        {
            // A new SerialPort is built on every call and replaces any earlier one, so call
            // CloseSerialPort first to release the old port.
            this.CurSerialPort = new SerialPort();
            this.CurSerialPort.PortName = this.PortName;
            this.CurSerialPort.BaudRate = this.BaudRate;
            try
            {
                this.CurSerialPort.Open();
            }
            catch (Exception exception)
            {
                // If opening fails, the message is shown and CurSerialPort still holds the
                // unopened port.
                MessageBox.Show(exception.Message);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OpenUdp()
        {
            this.UdpClient = new UdpClient();
            // The client is not connected, so SendPoint holds the destination for sends. A null
            // RemoteIPAdress makes the IPEndPoint constructor throw.
            this.SendPoint = new IPEndPoint(this.RemoteIPAdress, this.RemotePort);
        }
    }
}
