/*
 * Runs a TCP server for a device. IsBind creates the listening socket, and then either Connect or
 * ListenClient starts listening and accepts connections on a background thread. Under Connect,
 * each accepted connection gets its own background thread that passes copies of the received
 * chunks to SaveRecievedOriginalData and Display while IsStartRecieve is set. ListenClient accepts
 * a single connection. Send writes to socketSend, the most recently accepted socket, which both
 * accept paths overwrite, and Close shuts both sockets down. Private helpers scan a byte list
 * backwards for an 8-byte header or a doubled 0x7F and drop the bytes in front of it.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Threading;
using System.Linq;
using System.IO;
using System.Windows.Forms;
namespace FDeviceDriver
{
    public partial class QuadatiaIFlow_Server
    {
        int flag;
        public string guid;
        bool isStartRecieve;
        public List<byte> bufferList = new List<byte>();
        List<byte> judgeList = new List<byte>();
        List<byte> byteReadBuff = new List<byte>();
        List<byte> removeList = new List<byte>();
        public byte[] bufferArr = new byte[0];
        public delegate void SerialDataDealEventHander(byte[] mbyte);
        public event SerialDataDealEventHander JudeReceiveData;
        public event SerialDataDealEventHander DealReceiveData;
        public delegate void RecieveDataDisplayHandler(byte[] buffer);
        public event RecieveDataDisplayHandler Display;
        public static bool receivedata;
        public static bool _startwork;
        /// <summary>
        /// The 8-byte frame headers that isEqualWa (header1) and isEqualBt (header2) compare
        /// against.
        /// </summary>
        byte[] header1 = { 85, 85, 1, 1, 1, 1, 85, 85 };
        byte[] header2 = { 119, 119, 1, 1, 1, 1, 119, 119 };
        int index;
        /// <summary>
        /// Listening socket created by IsBind; Connect, ListenClient and Send dereference it, so
        /// IsBind must run first.
        /// </summary>
        public Socket socketWatch;
        /// <summary>
        /// Last accepted connection, written by the accept threads and read by Send and Close on
        /// other threads.
        /// </summary>
        public Socket socketSend;
        public bool isBandSuccess=false;
        public Action<byte[]> SaveRecievedOriginalData;
        public bool IsStartRecieve { get => isStartRecieve; set => isStartRecieve = value; }

        /// <summary>
        /// 绑定IP和端口号
        /// </summary>
        /// <param name="localIP"></param>
        /// <param name="port"></param>
        /// <returns></returns>
        public bool IsBind(string localIP, int port)
        {
            // Each call builds a new socket and replaces the reference to any earlier one.
            socketWatch = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            try
            {
                // Binds every local IPv4 address on the given port; a failure such as the port
                // already being in use is caught and reported as false.
                socketWatch.Bind(new IPEndPoint(IPAddress.Any, port));
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 开始监听
        /// </summary>
        public void Connect()
        {
            // Up to 10 pending connections can queue; isStartRecieve is set before any receive
            // thread starts so their loops run.
            socketWatch.Listen(10);
            //开始准备收单片机发过来的数据
            isStartRecieve = true;
            // Accepting runs on a background thread so the caller is not blocked and the thread
            // does not keep the process alive.
            Thread thdAccept = new Thread(new ParameterizedThreadStart(Accept));
            thdAccept.IsBackground = true;
            thdAccept.Start(socketWatch);
        }

        /// <summary>
        /// 设备连接
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        public void Accept(object o)
        {
            try
            {
                while (true)
                {
                    // Blocks until a device connects; each new connection replaces socketSend, so
                    // Send targets the newest one.
                    socketSend = (o as Socket).Accept();
                    if (!MeasureStart.Measurestart)
                    {
                        NetWorkMode.NetWorkStart = false;
                    }
                    // One receive thread per connection, so several devices can be read at once.
                    Thread thdRecieve = new Thread(new ParameterizedThreadStart(Recieve));
                    thdRecieve.IsBackground = true;
                    thdRecieve.Start(socketSend);
                }
            }
            catch
            {
                // Reached when Accept throws, for example after Close disposes socketWatch, which
                // ends the loop and closes the last accepted socket.
                if (socketSend != null)
                {
                    socketSend.Close();
                }

            }
        }

        /// <summary>
        /// Receive loop of one connected device: each chunk read from the socket goes, as it came,
        /// to SaveRecievedOriginalData and Display. It ends when the device closes the connection,
        /// the socket fails or IsStartRecieve is cleared.
        /// </summary>
        private void Recieve(object o)
        {
            Socket socket = o as Socket;
            // One buffer per connection, reused for every Receive call.
            byte[] buffer = new byte[ReseiveDataStruct.bufferSize];
            try
            {
                while (isStartRecieve)
                {
                    // Blocks until data arrives; a return of 0 means the device shut the
                    // connection down.
                    int count = socket.Receive(buffer);
                    if (count <= 0)
                    {
                        break;
                    }
                    // Copying only count bytes gives handlers an exact-length array that the next
                    // Receive cannot overwrite: with a 1024-byte buffer and 37 bytes received,
                    // handlers get 37 bytes.
                    byte[] data = new byte[count];
                    Buffer.BlockCopy(buffer, 0, data, 0, count);
                    // Static flag, so it is shared by every instance; this method only ever sets
                    // it.
                    receivedata = true;
                    SaveRecievedOriginalData?.Invoke(data);
                    Display?.Invoke(data);
                }
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }

        /// <summary>
        /// The loop body runs exactly once. Unlike Connect, this does not set isStartRecieve or
        /// start a receive thread.
        /// </summary>
        public void ListenClient()
        {
            int i = 0;
            while (i == 0)
            {
                socketWatch.Listen(10);
                i = 1;
                break;
            }
            isBandSuccess = true;
            Thread thdAccept = new Thread(new ParameterizedThreadStart(ClientConnect));
            thdAccept.IsBackground = true;
            thdAccept.Start(socketWatch);
        }
        private void ClientConnect(object o)
        {
            // Accepts a single connection, with no exception handling on this thread.
            socketSend = (o as Socket).Accept();
        }
        public void Send(byte[] bt)
        {
            // Nothing is sent until the listener is bound; socketWatch must already exist.
            if (socketWatch.IsBound == false)
            {
                return;
            }
            if (socketSend != null)
            {
                socketSend.Send(bt);
            }
        }

        /// <summary>
        /// 断开连接
        /// </summary>
        public void Close()
        {
            // Closing the listener makes a blocked Accept throw, which ends the accept threads;
            // all errors during shutdown are swallowed.
            if (socketWatch != null)
            {
                try
                {
                    if (socketWatch.Connected)
                        socketWatch.Shutdown(System.Net.Sockets.SocketShutdown.Both);
                    socketWatch.Close();
                    socketWatch.Dispose();
                }
                catch
                { };
            }
            //停止链接
            if (socketSend != null && socketSend.Connected)
            {
                try
                {
                    socketSend.Shutdown(System.Net.Sockets.SocketShutdown.Both);
                    //释放资源
                    socketSend.Close();
                    socketSend.Dispose();
                }
                catch
                { };
            }
            isBandSuccess = false;
        }
        /// <summary>
        /// Walks the 0x55 bytes from the end and treats each one past index 8 as the last byte of
        /// header1, so only headers starting at index 2 or later are matched. Example: with header1
        /// at 10..17 of 20 bytes, the 0x55 at 17 checks 10..17, the first 10 bytes are removed and
        /// true is returned.
        /// </summary>
        private bool RemoveData(List<byte> array)
        {
            //有效最短帧长为8
            int count = array.FindAll(delegate (byte b) { return b == 0x55; }).Count;
            int startIndex = array.Count - 1;
            for (int i = 0; i < count; i++)
            {
                // Searches backwards from startIndex.
                int index = array.LastIndexOf(0x55, startIndex);
                if (index > 8)
                {
                    if (isEqualWa(array, index - 7))
                    {
                        array.RemoveRange(0, index - 7);
                        return true;
                    }
                    startIndex = index - 1;
                }
            }
            return false;
        }
        /// <summary>
        /// Same scan as RemoveData, but after a cut the search restarts from the new end. The
        /// number of passes stays fixed at the count of 0x55 bytes taken before any removal.
        /// </summary>
        private void RemoveWaData(List<byte> array)
        {
            //有效最短帧长为8
            int count = array.FindAll(delegate (byte b) { return b == 0x55; }).Count;
            int startIndex = array.Count - 1;
            for (int i = 0; i < count; i++)
            {
                int index = array.LastIndexOf(0x55, startIndex);
                if (index > 8)
                {
                    if (isEqualWa(array, index - 7))
                    {
                        array.RemoveRange(0, index - 7);
                        startIndex = array.Count - 1;
                    }
                    else
                    {
                        startIndex = index - 1;
                    }
                }
            }
        }


        /// <summary>
        /// Same as RemoveWaData, using 0x77 and header2.
        /// </summary>
        private void RemoveBtData(List<byte> array)
        {
            //有效最短帧长为8
            int count = array.FindAll(delegate (byte b) { return b == 0x77; }).Count;
            int startIndex = array.Count - 1;
            for (int i = 0; i < count; i++)
            {
                int index = array.LastIndexOf(0x77, startIndex);
                if (index > 8)
                {
                    if (isEqualBt(array, index - 7))
                    {
                        array.RemoveRange(0, index - 7);
                        startIndex = array.Count - 1;
                    }
                    else
                    {
                        startIndex = index - 1;
                    }
                }
            }
        }
        /// <summary>
        /// Copies the 8 bytes starting at index; callers pass the position 7 before a found byte,
        /// so the range stays inside the list.
        /// </summary>
        private bool isEqualWa(List<byte> array, int index)
        {
            byte[] bdh = new byte[8];
            array.CopyTo(index, bdh, 0, 8);
            if (bdh.SequenceEqual(header1))
            { return true; }
            else
            { return false; }
        }
        private bool isEqualBt(List<byte> array, int index)
        {
            byte[] bdh = new byte[8];
            array.CopyTo(index, bdh, 0, 8);
            if (bdh.SequenceEqual(header2))
            { return true; }
            else
            { return false; }
        }


        /// <summary>
        /// Finds the last pair of adjacent 0x7F bytes and removes everything before it so the pair
        /// starts the list. Example: [1,2,0x7F,0x7F,5] becomes [0x7F,0x7F,5] and returns true.
        /// </summary>
        private bool RemoveResultData(List<byte> array)
        {
            int count = array.FindAll(delegate (byte b) { return b == 0x7F; }).Count;
            int startIndex = array.Count - 1;
            for (int i = 0; i < count; i++)
            {
                int index = array.LastIndexOf(0x7F, startIndex);
                if (index > 0 && array[index - 1] == 0x7F)
                {
                    array.RemoveRange(0, index - 1);
                    // A pair already at 0..1 removes nothing, so this returns false.
                    if (index == 1)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                // A lone 0x7F is skipped and the search continues before it.
                startIndex = index - 1;
            }
            return false;
        }

    }
}
