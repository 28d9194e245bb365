/*
 * Per-connection receive state: the socket, an identifying Guid and a growable byte list for
 * message data, which the constructor creates empty.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;

namespace FDeviceDriver
{
    public class ReseiveDataStruct
    {
        public Socket socket;
        public Guid guid;
        //报文缓存
        public List<byte> buffer;
        //缓冲区大小
        public static int bufferSize = 1024 * 1024;
        public ReseiveDataStruct()
        {
            buffer = new List<byte>();
        }
    }
}
