/*
 * Starts the desktop application. It hooks both global exception events, turns on visual styles,
 * records the product version and the saved interface language in IFlowSys, then runs MainForm on
 * the current thread. Startup settings come from 基本模块.ini in the program folder through
 * LastConfig. The UI culture is set before the main form is built, so the form's localized
 * resources follow it. Any exception that escapes startup, the message loop or another thread ends
 * in RunningErrorMsgCollection, which appends it to a daily log file, may launch an external
 * reporter, and then stops the message loop.
 */
using System;
using System.Windows.Forms;
using System.IO;
using FCollector.Functions;
using FCollector.DataStruct;
using System.Diagnostics;
using System.Threading;
using System.Net.NetworkInformation;
using Microsoft.Win32;
using System.Globalization;

namespace brateZaProcessing
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Process[] existingProcess = Process.GetProcessesByName(Path.GetFileNameWithoutExtension(Application.ExecutablePath));
            // The handler hookups and the CatchException mode come before any window exists,
            // because WinForms throws if the unhandled-exception mode is changed after controls
            // are created. CatchException sends UI-thread exceptions to
            // Application_ThreadException.
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

            try
            {
                // Both calls must run before the first window is created, because
                // SetCompatibleTextRenderingDefault throws once any window exists.
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                // If ProductVersion is malformed, the Version constructor throws here, and the
                // catch below passes that exception to the error log.
                GetSorftwareVersion();
                // Writes the 页面编码 key, only when it holds no value yet, that GetLastLanguageSetting
                // reads just after. That method changes the UI culture only when the value is
                // exactly "English" or "简体中文".
                FCollector.Functions.LastConfig startupConfig = new FCollector.Functions.LastConfig(Application.StartupPath + @"\基本模块.ini");
                if (string.IsNullOrEmpty(startupConfig.LoadLastPara(null, "上次设置", "页面编码")))
                    startupConfig.INIWriteValue("上次设置", "页面编码", "dfe45c2bcf6e429296e5a750130fae04");
                GetLastLanguageSetting();

                // Blocks until the main form closes or ExitThread ends the message loop.
                Application.Run(new MainForm());
            }
            catch (Exception ex)
            {
                RunningErrorMsgCollection(ex);
            }
        }

        /// <summary>
        /// 处理WINFORM异常
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            // The exception is passed on unchanged, and its ToString in the log includes type,
            // message and stack trace.
            object message = e.Exception;

            RunningErrorMsgCollection(message);

        }
        /// <summary>
        /// 处理非WINFORM异常
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject is typed object because the thrown value need not derive from
            // Exception, but the logger only calls ToString on it.
            object message = e.ExceptionObject;

            RunningErrorMsgCollection(message);
        }

        /// <summary>
        ///  检查是否连网，可以连外网
        /// </summary>
        /// <returns></returns>
        static private bool isCanNet()
        {
            bool IsConnNet;
            try
            {
                // Ping.Send throws if the host name can't be resolved or there is no network, and
                // the catch turns that into false, so only a successful echo reply returns true.
                if (new Ping().Send("www.baidu.com").Status == IPStatus.Success)
                {
                    IsConnNet = true;
                }
                else
                {
                    IsConnNet = false;
                }
            }
            catch
            {
                IsConnNet = false;
            }
            return IsConnNet;
        }

        /// <summary>
        /// 该方法用于运行中程序的错误信息的写入，在一个指定的文件中创建错误信息表
        /// </summary>
        /// <param name="message">运行中程序的错误信息类</param>
        static private void RunningErrorMsgCollection(object message)
        {
            try
            {
                //用文本记录日志
                string strLogPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "FCollectorEH11062800", "Log");
                if (!Directory.Exists(strLogPath))
                {
                    Directory.CreateDirectory(strLogPath);

                }
                DateTime time_now = DateTime.Now;
                // Gives one file per day, named Year-Month-Day.Log with month and day not
                // zero-padded, so all errors of a day are appended to the same file, which
                // AppendAllText creates if absent.
                string strLogFileName = time_now.Year.ToString() + "-" + time_now.Month + "-" + time_now.Day + ".Log";

                string strFileName = strLogPath + "/" + strLogFileName ;
                
                string strMsg = Application.ProductName + "  " + Application.ProductVersion + "  " + time_now.ToLongDateString() + " " + time_now.ToLongTimeString() + "  " + message.ToString();

                File.AppendAllText(strFileName, strMsg);

                //提交bug
                string strBugReporter = Application.StartupPath + "/LogMsg";
                if (File.Exists(strBugReporter))
                {
                    string strBugSubmit = Path.Combine(strLogPath, strLogFileName) + " " + Path.GetFileName(Application.ExecutablePath) + " " + Thread.CurrentThread.CurrentUICulture.Name;
                    Process.Start(strBugReporter, strBugSubmit);
                }
            }
            catch { }

            // Ends the message loop of the calling thread and closes its forms. Called from the UI
            // thread, this makes Application.Run in Main return.
            Application.ExitThread();
        }
        /// <summary>
        /// 从注册表中获取操作系统信息
        /// </summary>
        /// <returns></returns>
        static string GetWindowsVersionFromRegistry()
        {
            string str_ProductName;
            string str_BuildLabEx;
            string str_CSDVersion;
            int int_CurrentBuildNumber;

            string str_winVer;
            // OpenSubKey returns null when the key is absent, which leads to the fallback text at
            // the end. The using block releases the key handle.
            using (RegistryKey win = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion"))
            {
                if (win != null)
                {
                    object objProductName = win.GetValue("ProductName");
                    if (objProductName != null)
                        str_ProductName = objProductName.ToString();
                    else
                        str_ProductName = null;

                    object objBuildLabEx = win.GetValue("BuildLabEx");
                    if (objBuildLabEx != null)
                        str_BuildLabEx = objBuildLabEx.ToString();
                    else
                        str_BuildLabEx = null;

                    // CSDVersion holds the service pack text and is often absent. A missing value
                    // stays null, and string.Format prints it as empty, leaving two adjacent
                    // spaces in the result.
                    object objCSDV = win.GetValue("CSDVersion");
                    if (objCSDV != null)
                        str_CSDVersion = objCSDV.ToString();
                    else
                        str_CSDVersion = null;

                    // If CurrentBuildNumber is missing, the default 0 is used. A present value is
                    // converted to int before formatting.
                    int_CurrentBuildNumber = Convert.ToInt32(win.GetValue("CurrentBuildNumber", 0));
                    str_winVer = string.Format("{0} {1} {2} {3}", str_ProductName, str_CSDVersion, int_CurrentBuildNumber, str_BuildLabEx);
                    return str_winVer;
                }
            }
            return "All other Win OS";
        }
        /// <summary>
        /// 读取语言文件
        /// </summary>
        static private void GetLastLanguageSetting()
        {
            string strLastConfig;
            strLastConfig = new FCollector.Functions.LastConfig(Application.StartupPath + @"\基本模块.ini").LoadLastPara(null, "上次设置", "页面编码");
            // "English" selects en-US and language index 1, and "简体中文" selects zh-CN and index 0.
            // Any other value leaves both the thread culture and IFlowSys.CurrentLanguage as they
            // were.
            if (strLastConfig == @"English")
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(@"en-US");
                IFlowSys.CurrentLanguage = 1;
            }
            else if (strLastConfig == @"简体中文")
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(@"zh-CN");
                IFlowSys.CurrentLanguage = 0;
            }
        }
        /// <summary>
        /// 获取软件版本号
        /// </summary>
        private static void GetSorftwareVersion()
        {
            Version version=new Version(Application.ProductVersion);
            if (version.Revision > 0)
            {
                IFlowSys.SoftwareVersion = string.Format("V{0}.{1}.{2}.{3}", version.Major, version.Minor, version.Build, version.Revision);
            }
            else
                IFlowSys.SoftwareVersion = string.Format("V{0}.{1}.{2}", version.Major, version.Minor, version.Build);
        }

        
    }
}
