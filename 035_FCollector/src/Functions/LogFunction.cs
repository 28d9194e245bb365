/*
 * Writes the application's plain-text logs under a log folder that defaults to a Log subfolder of
 * the application base directory. StartLog picks a time-stamped log file and writes a version
 * header; Log then appends one timestamped line per call under a shared mutex, and ReadLog returns
 * the whole current file. The static filePath is shared by these three, and is filled lazily if
 * StartLog was never called. Failures are reported through IFlowSys.SendCurRunnningErrInfo when it
 * is set, and WriteRunningErrInfo appends exception details to a separate ".runninginfo" file.
 */
using FCollector.DataStruct;
using FCollector.Properties;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Threading;

namespace FCollector.Functions
{
    public class LogFunction
    {
        private static string logPath = string.Empty;

        /// <summary>
        /// Unnamed, so it serializes only Log calls inside this process; StartLog, ReadLog and
        /// WriteRunningErrInfo do not take it.
        /// </summary>
        private static Mutex m = new Mutex();
        /// <summary>
        /// Current log file; empty until StartLog or the first Log or ReadLog call sets it.
        /// </summary>
        private static string filePath = string.Empty;

        public static string LogPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // An empty field means unset, so assigning string.Empty restores the default on
                // the next read.
                if (logPath == string.Empty)
                {
                    logPath =
                        AppDomain.CurrentDomain.BaseDirectory
                        + @"\Log\";
                }

                return logPath;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                logPath = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void EnsureLogFileReady()
        {
            // Keeps a file already chosen by StartLog, so every later call appends to that same
            // file.
            if (string.IsNullOrWhiteSpace(filePath))
            {
                filePath = Path.Combine(LogPath, DateTime.Now.ToString(Resources.strDateTimeFileFormat) + ".log");
            }

            EnsureDirectoryAccess(LogPath);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void HandleSecurityException(Exception ex)
        {
            // With no error callback there is nowhere to report to, so the failure is dropped.
            if (IFlowSys.SendCurRunnningErrInfo == null)
            {
                return;
            }

            string msg = string.Format(Resources.strLogPermissionDenied, LogPath);
            MethodBase currentMethod = MethodBase.GetCurrentMethod();
            // Builds "Namespace.Type.Method" for this method, e.g.
            // "FCollector.Functions.LogFunction.HandleSecurityException"; any null part becomes an
            // empty segment.
            string location = (currentMethod != null ? currentMethod.DeclaringType?.Namespace : null) + "." +
                              (currentMethod?.DeclaringType?.Name) + "." +
                              (currentMethod?.Name);

            IFlowSys.SendCurRunnningErrInfo(location, new UnauthorizedAccessException(msg, ex));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void EnsureDirectoryAccess(string path)
        {
            DirectoryInfo dirInfo = null;

            // An existing folder is left as it is, so the access rule below is only added to
            // folders this method creates.
            if (Directory.Exists(path))
            {
                return;
            }

            // Failures here are not caught in this method and reach the caller.
            dirInfo = Directory.CreateDirectory(path);

            try
            {
                DirectorySecurity dirSecurity = dirInfo.GetAccessControl();
                // Gives the Everyone group Modify rights, inherited by files and subfolders
                // created inside.
                dirSecurity.AddAccessRule(
                    new FileSystemAccessRule(
                        new SecurityIdentifier(WellKnownSidType.WorldSid, null),
                        FileSystemRights.Modify,
                        InheritanceFlags.ObjectInherit | InheritanceFlags.ContainerInherit,
                        PropagationFlags.None,
                        AccessControlType.Allow)
                );

                dirInfo.SetAccessControl(dirSecurity);
            }
            catch (UnauthorizedAccessException ex)
            {
                // Only a refused access-control change is reported; the folder itself already
                // exists at this point.
                HandleSecurityException(ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void StartLog()
        {
            // Always recomputes the name from the current time, so each call can start a new file,
            // unlike the lazy path in EnsureLogFileReady.
            filePath = Path.Combine(LogPath, DateTime.Now.ToString(Resources.strDateTimeFileFormat) + ".log");

            try
            {
                EnsureDirectoryAccess(LogPath);

                // WriteThrough asks the OS to push the header to disk rather than leave it in a
                // cache; FileShare.Read lets readers open the file meanwhile.
                using (FileStream fs = new FileStream(filePath, FileMode.Append, FileAccess.Write, FileShare.Read, 4096, FileOptions.WriteThrough))
                {
                    StringBuilder sb = new StringBuilder(256);
                    // Only the product name and company lines differ between the two branches; the
                    // timestamp and start lines are the same.
                    if (IFlowSys.iFlowTypeDsg == iFlowTypeDsg.VelmeNia)
                    {
                        sb.Append(Resources.strVelmeniaVer).Append(IFlowSys.SoftwareVersion).AppendLine()
                          .Append(Resources.strVelmeniaCompany).AppendLine()
                          .Append('[').Append(DateTime.Now.ToString(Resources.strDateTimeFormat)).Append("]").AppendLine()
                          .AppendLine(Resources.strSoftstart);
                    }
                    else
                    {
                        sb.Append(Resources.strVer).Append(IFlowSys.SoftwareVersion).AppendLine()
                          .Append(Resources.strCompany).AppendLine()
                          .Append('[').Append(DateTime.Now.ToString(Resources.strDateTimeFormat)).Append("]").AppendLine()
                          .AppendLine(Resources.strSoftstart);
                    }

                    byte[] bytes = Encoding.UTF8.GetBytes(sb.ToString());
                    fs.Write(bytes, 0, bytes.Length);
                }
            }
            catch (Exception ex)
            {
                MethodBase currentMethod = MethodBase.GetCurrentMethod();
                string location = (currentMethod != null ? currentMethod.DeclaringType?.Namespace : null) + "." +
                                  (currentMethod?.DeclaringType?.Name) + "." +
                                  (currentMethod?.Name);
                IFlowSys.SendCurRunnningErrInfo?.Invoke(location, ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Log(string serialPortName)
        {
            try
            {
                // If this wait throws, the finally block still calls ReleaseMutex on a mutex this
                // thread does not hold.
                m.WaitOne();
                EnsureLogFileReady();

                using (FileStream fs = new FileStream(filePath, FileMode.Append, FileAccess.Write, FileShare.Read))
                {
                    // Produces one line such as "[<time with ms>][COM3]" for a port named COM3.
                    string msg = "[" + DateTime.Now.ToString(Resources.strDateTimeFormatWithMS) + "][" + serialPortName + "]" + Environment.NewLine;

                    List<byte> bytes = new List<byte>();
                    bytes.AddRange(Encoding.UTF8.GetBytes(msg));

                    fs.Write(bytes.ToArray(), 0, bytes.Count);
                    fs.Flush();
                }
            }
            catch (Exception ex)
            {
                // Write errors go to the console only, never to the error callback.
                Console.WriteLine(ex.Message);
            }
            finally
            {
                m.ReleaseMutex();
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ReadLog()
        {
            string strTemp = "";
            try
            {
                // Also creates the log folder when it is missing, so a read can have that side
                // effect.
                EnsureLogFileReady();

                using (StreamReader reader = new StreamReader(filePath))
                {
                    strTemp = reader.ReadToEnd();
                }
            }
            catch
            {
            }

            return strTemp;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteRunningErrInfo(string location, Exception info)
        {
            FileStream fs = null;
            try
            {
                // Reading LogPath here fills the logPath field, so the later direct uses of
                // logPath see the resolved folder.
                string newLogFile = LogPath + DateTime.Now.ToString(Resources.strDateTimeFileFormat) + ".runninginfo";

                if (!Directory.Exists(logPath))
                {
                    Directory.CreateDirectory(logPath);
                }

                fs = null;
                List<byte> arrbyte = new List<byte>();
                string msg = "";

                // A file that does not exist yet gets a header block first, so the header appears
                // once per file name.
                if (!File.Exists(newLogFile))
                {
                    fs = new FileStream(newLogFile, FileMode.OpenOrCreate);

                    msg += Resources.strRunningErrBegin + "\r\n";
                    msg += Resources.strSoftstart + "V" + IFlowSys.SoftwareVersion + Environment.NewLine;
                    msg += "[" + DateTime.Now.ToString(Resources.strDateTimeFormatWithMS) + "]" + Environment.NewLine;
                    msg += Resources.strRunningErrEnd + "\r\n\r\n";

                    arrbyte.AddRange(Encoding.UTF8.GetBytes(msg));
                }
                else
                {
                    fs = new FileStream(newLogFile, FileMode.Append);
                }

                Byte[] s;

                // Each entry is the time and location, then the message, then the stack trace,
                // then a blank line.
                msg = "[" + DateTime.Now.ToString(Resources.strDateTimeFormatWithMS) + "]" + location + Environment.NewLine
                      + info.Message + Environment.NewLine
                      + info.StackTrace + Environment.NewLine + Environment.NewLine;

                arrbyte.AddRange(Encoding.UTF8.GetBytes(msg));
                s = arrbyte.ToArray();

                // The header, when present, and the entry go out in a single write.
                fs.Write(s, 0, arrbyte.Count);
                fs.Flush();
                fs.Close();
            }
            catch (Exception ex)
            {
                // Prevent unhandled exception escape
                Console.WriteLine(ex.Message);
            }
        }
    }
}
