/*
 * Writes plain-text log files under a log folder: one general log and one error log per day, each
 * named from the current date in yyyyMMdd form. StartLog must run first. It creates the folder,
 * fixes FilePath for the day and writes a header plus a start entry. Log and ReadLog then append
 * to and read back that same file. WriteRunningErrInfo builds its own path on every call and
 * ignores FilePath. A shared instance is reached through getInstance, and Log serialises its
 * writes with the instance's mutex.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Threading;
using System.Windows.Forms;
namespace iPCollector.DataStruct
{
    public class Logger
    {
        /// <summary>
        /// Cached folder path, left empty until the LogPath getter first fills it.
        /// </summary>
        private string logPath = string.Empty;
        #region Member Variables
        #region Mutex

        /// <summary>
        /// Unnamed mutex that Log holds around each write, so concurrent Log calls on the same
        /// instance append one whole entry at a time.
        /// </summary>
        private Mutex m = new Mutex();
        #endregion
        private string filePath = string.Empty;
        /// <summary>
        /// Builds the folder lazily from the application base directory plus a resource value and
        /// caches it; assigning an empty string makes the next read rebuild the default.
        /// </summary>
        public string LogPath { get {
                if (logPath == string.Empty)
                {
                    logPath = AppDomain.CurrentDomain.BaseDirectory + Properties.Resources.LogFloder;
                }
                return logPath; }
            set => logPath = value; }
        /// <summary>
        /// filePath is assigned by StartLog or by this setter, so Log and ReadLog depend on one of
        /// them having run first.
        /// </summary>
        public string FilePath { get { return filePath; }
            set => filePath = value; }
        #endregion
        #region public Methods
        /// <summary>
        /// 开始日志
        /// </summary>
        public void StartLog()
        {
            FileStream fileStream = null;
            //结果字符串
            string str_result = "";
            // The folder must exist before the FileStream below can create a file inside it.
            if (!Directory.Exists(LogPath))
            {
                Directory.CreateDirectory(LogPath);
            }

            #region 记录到Log文件里:

            #region 获取路径信息，并判断路径是否存在
            //生成文件路径
            filePath = string.Format($"{LogPath}/{DateTime.Now.ToString("yyyyMMdd")}"+"Log.log");

            //如果不存在则自动生成
            if (!File.Exists(filePath))
            {
                // A missing file gets a header (product version, a resource company string, then a
                // timestamped description) ahead of the start entry; because the name carries the
                // date, this happens once per day.
                fileStream = new FileStream(filePath, FileMode.OpenOrCreate);

                #region 设备信息：

                #region 软件版本：
                str_result += "Software version: ";
                str_result += "iPCollector V";

                str_result += Application.ProductVersion;
                str_result += "\n";
                str_result += Properties.Resources.strCompany;
                str_result += "\n";

                #endregion
                #endregion

                #region 项目描述

                str_result += DateTime.Now.ToString();
                str_result += "  ";

                str_result += Properties.Resources.strLogDescription;
                str_result += "\n";
                #endregion
            }
            //如果存在则Append
            else
            {
                // An existing file for today is appended to with no header, so restarting on the
                // same day adds just the start lines.
                fileStream = new FileStream(filePath, FileMode.Append);
            }
            #endregion

            #region 程序启动:
            // The start entry is two lines: a bare timestamp, then a timestamp, two spaces and the
            // start message.
            str_result += DateTime.Now.ToString();
            str_result += "\n";

            str_result += DateTime.Now.ToString();
            str_result += "  ";
            str_result += Properties.Resources.strSoftstart;
            str_result += "\n";

            #endregion

            List<byte> bytes = new List<byte>();
            // Encoding.UTF8.GetBytes emits no byte-order mark, so appended entries never insert
            // one mid-file.
            bytes.AddRange(Encoding.UTF8.GetBytes(str_result));

            fileStream.Write(bytes.ToArray(), 0, bytes.Count);
            #endregion
            //结束时释放
            fileStream.Flush();
            // The stream is closed after each write, so no handle stays open between calls.
            fileStream.Close();
        }
        /// <summary>
        /// Appends one line to FilePath in the form timestamp, two spaces, logInfo, newline; a file
        /// removed since StartLog is recreated without a header. Any failure is swallowed, so
        /// callers get no signal that an entry was lost.
        /// </summary>
        public void Log(string logInfo)
        {
            try
            {
                //互斥锁向所有线程提供同步访问，一次只允许一个线程向日志写入
                m.WaitOne();
                FileStream fileStream = null;
                //如果存在
                if (File.Exists(filePath))
                {
                    //添加到文本后
                    fileStream = new FileStream(filePath, FileMode.Append);
                }
                else
                {
                    fileStream = new FileStream(filePath, FileMode.OpenOrCreate);
                }
                
                string str_result = "";
                str_result += DateTime.Now.ToString();
                str_result += "  ";
                str_result += logInfo;
                str_result += "\n";

                List<byte> bytes = new List<byte>();
                bytes.AddRange(Encoding.UTF8.GetBytes(str_result));
                fileStream.Write(bytes.ToArray(), 0, bytes.Count);
                fileStream.Flush();
                fileStream.Close();
            }
            catch (Exception) {

            }
            finally
            {
                // Released in finally so that an exception during the write does not leave later
                // Log calls blocked in WaitOne.
                m.ReleaseMutex();
            }
        }
        /// <summary>
        /// Returns the whole current file as text, or an empty string when opening or reading
        /// FilePath throws for any reason.
        /// </summary>
        public string ReadLog() {
            //结果
            string result = "";
            try
            {
                using (StreamReader streamReader = new StreamReader(filePath))
                {
                    result = streamReader.ReadToEnd();
                }
            }
            catch
            {

            }
            return result;
        }
        /// <summary>
        /// Returns the Logger created by the nested class's static initializer, which the runtime
        /// runs once on first use of that class.
        /// </summary>
        public static Logger getInstance
        {
            get
            {
                return (Logger)LoggerInner.instance;
            }
        }

        /// <summary>
        /// Appends an error entry to a separate per-day file ending in Log_Error.log, creating the
        /// folder and a version-and-time header when needed; it neither uses FilePath nor takes the
        /// mutex.
        /// </summary>
        public void WriteRunningErrInfo(string location,Exception info)
        {
            try
            {
                string path = string.Format($"{LogPath}/{DateTime.Now.ToString("yyyyMMdd")}Log_Error.log");
                FileStream fileStream=null;
                string str_result = "";
                if (!Directory.Exists(LogPath))
                {
                    Directory.CreateDirectory(LogPath);
                }

                // Declared before the branch so the header bytes are captured first and the entry
                // bytes are added after them.
                List<byte> bytes = new List<byte>();

                #region 获取路径信息，并判断路径是否存在
                //如果不存在则自动生成
                if (!File.Exists(path))
                {
                    fileStream = new FileStream(path, FileMode.OpenOrCreate);

                    str_result += "Software version: ";
                    str_result += "iPCollector V";
                    str_result += Application.ProductVersion;
                    str_result += "\n";
                    str_result += DateTime.Now.ToString();
                    str_result += "\n";
                    bytes.AddRange(Encoding.UTF8.GetBytes(str_result));
                }
                //如果存在则Append
                else
                {
                    fileStream = new FileStream(path, FileMode.Append);
                }
                #endregion

                // Plain assignment rather than +=, because any header text is already stored in
                // bytes and would otherwise be written twice.
                str_result = DateTime.Now.ToString();
                str_result += "  ";
                str_result += "Program running exception:\n";

                str_result += $"Location:{location}\t";
                str_result += "\n";

                // A null info throws here, and the catch below reports it to the console like any
                // other write failure.
                str_result += $"Info:{info.Message}\n";

                str_result += $"Stack:{info.StackTrace}\n";

                bytes.AddRange(Encoding.UTF8.GetBytes(str_result));

                fileStream.Write(bytes.ToArray(), 0, bytes.Count);
                fileStream.Flush();
                fileStream.Close();
            }
            catch(Exception ex)
            {
                // Failures are printed rather than rethrown, so an error while logging an error
                // does not propagate to the caller.
                Console.WriteLine(ex.Message);
            }
            
        }
        #endregion

        #region private class
        /// <summary>
        /// 嵌套类 静态同步 可懒汉式可饿汉式
        /// </summary>
        private class LoggerInner
        {
            /// <summary>
            /// Held as object and cast back in getInstance; the Logger is constructed in this
            /// class's type initializer.
            /// </summary>
            internal static readonly object instance = new Logger();
        }
        #endregion

    }
}
