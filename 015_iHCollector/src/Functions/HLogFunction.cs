/*
 * Writes a per-day text log in a folder under the application directory and reads it back.
 * StartLog must run first: it fixes the shared static file path, creates the folder and overwrites
 * the day's file with a header. After that, Log appends timestamped entries under a process-local
 * mutex, and ReadLog returns the whole file text.
 */
using iHCollector.Properties;
using System;
using System.IO;
using System.Threading;
using FCollector.Functions;

namespace iHCollector.Functions
{
    /// <summary>
    /// 继承了公共方法中的日志操作函数，进行Log类的数据交流。
    /// </summary>
    public class HLogFunction : LogFunction
    {
        /// <summary>
        /// An empty value means the path is not yet resolved, and the LogPath getter fills it on
        /// first read.
        /// </summary>
        private static string logPath;
        private static Mutex m;
        /// <summary>
        /// Stays empty until StartLog runs, and Log and ReadLog both use it as is.
        /// </summary>
        private static string filePath;

        /// <summary>
        /// 静态初始化日志目录、互斥量和文件路径。
        /// </summary>
        static HLogFunction()
        {
            logPath = string.Empty;
            m = new Mutex();
            filePath = string.Empty;
        }

        /// <summary>
        /// 日志文件的路径。
        /// </summary>
        public static string LogPath
        {
            get
            {
                if (logPath == string.Empty)
                {
                    // The day's file name is appended to this path with no separator, so the
                    // resource value, or any value set through the setter, should end with one.
                    logPath = AppDomain.CurrentDomain.BaseDirectory + Resources.strLogPath;
                }
                return logPath;
            }
            set { logPath = value; }
        }

        /// <summary>
        /// 当前日志文件所在全路径。
        /// </summary>
        public static string FilePath
        {
            get { return filePath; }
            set { filePath = value; }
        }

        /// <summary>
        /// 创建当日的日志文件并写入开头信息。
        /// </summary>
        /// <param name="SoftWare"></param>
        public static void StartLog(string SoftWare)
        {
            FileStream file = null;
            // Reading LogPath here also fills logPath, which the directory check below relies on.
            // The file name changes only when StartLog is called again, not when the day changes.
            filePath = LogPath + DateTime.Now.ToString("yyyy-MM-dd") + ".txt";
            if (!Directory.Exists(logPath))
            {
                Directory.CreateDirectory(logPath);
            }
            // FileMode.Create truncates an existing file for the same day, so a second start on
            // that day discards its earlier entries.
            file = new FileStream(filePath, FileMode.Create);
            try
            {
                StreamWriter sw = new StreamWriter(file);
                try
                {
                    sw.WriteLine(SoftWare);
                    sw.WriteLine(Resources.strCompanyName);
                    sw.WriteLine(Resources.strSoftStart + DateTime.Now.ToString(" yyyy-MM-dd HH:mm:ss") + "  ***  "); //写开始信息
                    sw.WriteLine(Resources.strSoftStart); //写开始信息
                }
                finally
                {
                    if (sw != null)
                    {
                        sw.Dispose();
                    }
                }
            }
            finally
            {
                if (file != null)
                {
                    file.Dispose();
                }
            }
        }

        /// <summary>
        /// 记录日志
        /// </summary>
        /// <param name="serialPortName"></param>
        public static void Log(string serialPortName)
        {
            try
            {
                // Waiting inside the try lets the finally release the mutex even when opening the
                // file fails, for example before StartLog has set a path. Such failures are
                // swallowed, and the entry is lost.
                m.WaitOne();
                FileStream file1 = new FileStream(filePath, FileMode.Append);
                try
                {
                    StreamWriter sb = new StreamWriter(file1);
                    try
                    {
                        sb.WriteLine(Resources.strSoftStart + DateTime.Now.ToString(" yyyy-MM-dd HH:mm:ss") + "  ***  ");
                        sb.WriteLine(serialPortName);
                    }
                    finally
                    {
                        if (sb != null)
                        {
                            sb.Dispose();
                        }
                    }
                }
                finally
                {
                    if (file1 != null)
                    {
                        file1.Dispose();
                    }
                }
            }
            catch (Exception)
            {
                return;
            }
            finally
            {
                m.ReleaseMutex();
            }
        }

        /// <summary>
        /// 读取日志.
        /// </summary>
        /// <returns></returns>
        public static string ReadLog()
        {
            // Any read failure, including a missing file or a still-empty path, yields an empty
            // string rather than an exception.
            string logText = "";
            try
            {
                StreamReader streamR = new StreamReader(filePath);
                try
                {
                    logText = streamR.ReadToEnd();
                }
                finally
                {
                    if (streamR != null)
                    {
                        streamR.Dispose();
                    }
                }
            }
            catch
            {
            }
            return logText;
        }
    }
}
