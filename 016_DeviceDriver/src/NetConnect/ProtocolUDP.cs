/*
 * Receives and sends UDP datagrams for a device, generic over a message type that subclasses fill
 * in. UDPSetting stores the local and remote endpoints. Start binds a UdpClient to the local
 * endpoint and starts a background receive thread. Each datagram is saved as ByteData, appended to
 * dataBuf and raised through SocketEventArrive. It is then passed to the SearchOne and Analyze
 * hooks, which report the parsed _msg through GetNewDataEvent. UDPSetting must run before Start,
 * and Stop or Dispose closes the socket.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Net.Sockets;
using System.Net;

namespace DeviceDriver.NetConnect
{
    /// <summary>
    /// The new() constraint is needed because _msg is built with new DataType() when the object is
    /// created.
    /// </summary>
    public class ProtocolUDP<DataType> where DataType : new()
    {
        public delegate void SocketDelegateArrive(object sender);
        /// <summary>
        /// Raised on the receive thread, with the raw datagram bytes passed as sender.
        /// </summary>
        public event SocketDelegateArrive SocketEventArrive;

        public delegate void GetNewData(DataType newData, byte[] oriData);
        public event GetNewData GetNewDataEvent;

        IPAddress m_LocalIPAdress;
        int m_LocalPort;

        IPAddress m_RemoteIPAdress;
        int m_RemotePort;

        bool m_IsDone;
        ServerStatus m_udpStatus;
        UdpClient m_Client;
			    
        Thread m_RecvThread;
        protected DataType _msg = new DataType();

        /// <summary>
        /// Every received datagram is appended here; the base class never removes bytes, so any
        /// trimming happens in SearchOne overrides.
        /// </summary>
        List<byte> dataBuf = new List<byte>();
        byte[] byteData;

        ~ProtocolUDP()
        {
            Dispose();
        }
        #region 字段
        public bool IsDone
        {
            get { return m_IsDone; }
            // Besides the flag, this also sets the status: true gives statusListening and false
            // gives statusIdle. It pauses the receive loop without closing the socket.
            set 
            {
                m_IsDone = value;
                if (m_IsDone == true)
                {
                    m_udpStatus = ServerStatus.statusListening;
                }
                else
                {
                    m_udpStatus = ServerStatus.statusIdle;
                }
            }
        }

        public ServerStatus UDPStatus
        {
            get { return m_udpStatus; }
        }

        public DataType Msg
        {
            get { return _msg; }
        }

        public byte[] ByteData
        {
            get { return byteData; }
        }
        #endregion

        #region 函数
        /// <summary>
        /// Start binds to the local address and port stored here, so this must be called first. It
        /// clears m_IsDone but leaves UDPStatus unchanged.
        /// </summary>
        public void UDPSetting(HCollector.DataSturct.GNSSDeviceNet gpsNetSetting)
        {
            m_IsDone = false;
            m_LocalIPAdress = gpsNetSetting.localIPAddress;
            m_LocalPort = gpsNetSetting.localPort;

            m_RemoteIPAdress = gpsNetSetting.remoteIPAddress;
            m_RemotePort = gpsNetSetting.remotePort;
        }

        /// <returns>false表示不可用udpClient</returns>
        public bool Start()
        {
            try
            {
                // A bind failure, such as the port being in use, is caught below, and the method
                // returns false.
                m_Client = new UdpClient(new IPEndPoint(m_LocalIPAdress, m_LocalPort));
                m_IsDone = true;
                m_RecvThread = new Thread(new ThreadStart(Received));
                m_RecvThread.Priority = ThreadPriority.Normal;
                // As a background thread, the receive loop does not keep the process alive at
                // shutdown.
                m_RecvThread.IsBackground = true;
                m_RecvThread.Start();
                m_udpStatus = ServerStatus.statusListening;

                return true;
            }
            catch
            {
                return false;    
            }
        }

        public void Stop()
        {
            // Does nothing if Start never created a client.
            if (m_Client != null)
            {
                m_IsDone = false;
                if (m_RecvThread != null)
                    m_RecvThread.Abort();
                m_Client.Close();
                m_udpStatus = ServerStatus.statusClosed;
            }
        }

        /// <summary>
        /// 线程函数
        /// </summary>
        protected virtual void Received()
        {
            while (true)
            {
                if (!m_IsDone)
                    continue;
                // Receive overwrites ip with the sender's endpoint; the local values are only an
                // initial value.
                IPEndPoint ip = new IPEndPoint(m_LocalIPAdress, m_LocalPort);
                try
                {
                    // Blocks until a datagram arrives. Exceptions, such as those after the socket
                    // is closed, are swallowed and the loop continues.
                    byte[] b = m_Client.Receive(ref ip);
                    byteData = b;
                    dataBuf.AddRange(b);
                    if (this.SocketEventArrive != null)
                    {
                        SocketEventArrive(b);
                    }
                    // The new bytes are already in dataBuf, so SearchOne sees them. Analyze then
                    // reports whatever SearchOne put into _msg.
                    SearchOne(dataBuf);
                    Analyze();

                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Needs Start to have created m_Client. The target endpoint is given by the caller instead
        /// of the configured remote one.
        /// </summary>
        public void SendData(byte[] data, IPEndPoint ip)
        {
            m_Client.Send(data, data.Length, ip);
        }

        protected virtual void SearchOne(List<byte> buf)
        {
                      
        }

        protected virtual void Analyze()
        {
            if (_msg != null)
            {
                // Passes the current _msg together with the last raw datagram, not the whole
                // dataBuf.
                GetNewDataEvent(_msg, byteData);
            }
        }

        protected virtual bool SendCmd(byte[] cmd)
        {
            try
            {
                // Sends to the remote endpoint stored by UDPSetting. Any failure, including having
                // no client, returns false.
                IPEndPoint ip = new IPEndPoint(m_RemoteIPAdress, m_RemotePort);
                m_Client.Send(cmd, cmd.Length, ip);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public void Dispose()
        {
            if (m_Client != null)
            {
                Stop();
                m_Client.Close();
                // Setting the client to null makes a second call, or the finalizer, a no-op.
                m_Client = null;
            }
        }
        //串口Double.Parse 异常跳转判断
        public double MyParse(string filed)
        {
            // Parses with the current culture; for example, "1.5" gives 1.5, while null or "abc"
            // gives 0.
            try
            {
                return Double.Parse(filed);
            }
            catch
            {
                return 0;
            }
        }

        protected static bool IsHexChar(byte b)
        {
            try
            {
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion
    }
}
