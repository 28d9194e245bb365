/*
 * Handles local clock work: it sets the Windows clock through the kernel32 SetLocalTime call,
 * turns Unix-epoch seconds into local time, and reads a time from a remote host over TCP port 13.
 * The methods share no state, so a time from GetInternetTime can be passed straight to
 * SetLocalDateTime.
 */
using System;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;

namespace SingleSurvey
{
    class TimeSynchronizeHelp
    {
        /// <summary>
        /// Sequential layout keeps the eight 16-bit fields in the order SetLocalTime expects, so
        /// they must not be reordered.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct Systemtime
        {
            public short year;
            public short month;
            public short dayOfWeek;
            public short day;
            public short hour;
            public short minute;
            public short second;
            public short milliseconds;
        }

        [DllImport("kernel32.dll", EntryPoint = "SetLocalTime")]
        private static extern bool SetLocalTime(ref Systemtime time);

        /// <summary>
        /// 设置本机时间
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static bool SetLocalDateTime(DateTime dt)
        {
            Systemtime st = new Systemtime();
            st.year = (short)dt.Year;
            st.month = (short)dt.Month;
            st.dayOfWeek = (short)dt.DayOfWeek;
            st.day = (short)dt.Day;
            st.hour = (short)dt.Hour;
            st.minute = (short)dt.Minute;
            st.second = (short)dt.Second;
            st.milliseconds = (short)dt.Millisecond;
            return SetLocalTime(ref st);
        }

        /// <summary>
        /// 返回时间戳对应的日期时间
        /// </summary>
        /// <param name="timeStamp"></param>
        /// <returns></returns>
        public static DateTime GetDateTime(long timeStamp)
        {
            // The epoch value has Kind Unspecified, which ToLocalTime treats as UTC; a timeStamp
            // of 0 gives midnight of the epoch shifted into the local zone.
            DateTime dt = new DateTime(1970,1,1);
            dt = dt.AddSeconds(timeStamp);
            return dt.ToLocalTime();
        }

        /// <summary>
        /// 获取互联网时间
        /// </summary>
        /// <param name="url"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public static bool GetInternetTime(object url, out DateTime dt, out string errMsg)
        {
            dt = DateTime.MinValue;
            DateTime lst = DateTime.Now;
            int port = 13;
            Socket client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            client.ReceiveTimeout = 2000;
            try
            {
                // A url that is not a string, or a host that fails to resolve, throws here and
                // comes back as errMsg with a false result.
                IPEndPoint endPoint = new IPEndPoint(Dns.GetHostEntry((string)url).AddressList[0], port);
                if (!client.BeginConnect(endPoint, null, null).AsyncWaitHandle.WaitOne(5000))
                {
                    errMsg = "连接 " + url;
                    return false;
                }
                byte[] edmp = new byte[1024];
                StringBuilder m_nPam = new StringBuilder();
                Encoding utf8 = Encoding.UTF8;
                int bytesRead;
                // Reads until the server closes the connection and Receive returns 0; a read that
                // stalls past the 2000 ms timeout throws and is caught below.
                while ((bytesRead = client.Receive(edmp, 0, 1024, SocketFlags.None)) > 0)
                {
                    m_nPam.Append(utf8.GetString(edmp, 0, bytesRead));
                }
                string[] dtReceive = m_nPam.ToString().Split(' ');
                TimeSpan span = DateTime.Now - lst;
                // Subtracting the negated span adds the request's elapsed time, so a 300 ms
                // exchange moves the parsed value 300 ms later; a reply with fewer than three
                // space-separated fields throws.
                DateTime dtInternet = (Convert.ToDateTime(dtReceive[1] + " " + dtReceive[2])).Subtract(-span);
                dt = dtInternet.ToLocalTime();
                Console.WriteLine("{0}的时间是{1}", url, dtInternet);
                errMsg = "";
                return true;
            }
            catch (Exception e)
            {
                errMsg = e.Message;
                return false;
            }
            finally
            {
                // Runs on every path, including the early timeout return and caught exceptions.
                client.Close();
            }
        }
    }
}
