/*
 * Starts the WinForms application and reports its failures. Main sets up crash handlers, culture
 * and version text, checks the runtime, fills shared settings on DataStruct.IFlowSys and then runs
 * MainForm. Exceptions from Main itself, the UI thread and other threads all go to
 * RunningErrorMsgCollection. That method pings the loopback address, sends a report when the ping
 * succeeds, appends to a dated log file, starts BugCatcher.exe if it exists and then ends the
 * calling thread's message loop. Last.ini under Dll\Config is read for the language and tip
 * settings and written before the main form is built.
 */
using FCollector;
using FCollector.Functions;
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;




using DataStruct = FCollector.DataStruct;

namespace IFlow
{
    /// <summary>
    /// 应用程序的主入口点。
    /// </summary>
    internal static partial class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            #region 【CDMA已解决】采集软件小概率双击启动不了的问题
            if (MainForm.m_DebugMode == false)
            {
                System.Diagnostics.Process.GetProcessesByName(Path.GetFileNameWithoutExtension(Application.ExecutablePath));
            }
            #endregion 【CDMA已解决】采集软件小概率双击启动不了的问题
            /// 全局报错。
            if (MainForm.m_DebugMode == false)
            {
                // The handlers are only registered outside debug mode, so while debugging
                // exceptions reach the debugger rather than the error collector.
                Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
                /// 该处理程序用于处理UI线程异常
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
                // This also catches exceptions from worker threads, including
                // DetectDeveloperModeAsync's Task if its callback throws.
                AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
                /// 该处理过程用于处理非UI线程异常                  
            }
            try
            {
                // WinForms requires these two calls before the first window is created, which is
                // why they precede the reminder dialog and MainForm.
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                /// 根据配置设置当前的语言
                SetLanguage(GetLastLanguageSetting());

                // The version text must be filled before MainForm is constructed so the form can
                // read it.
                GetSorftwareVersion();

                /// 执行运行环境的检测
                if (!ApplicationRuningEnvironmentDetect())
                {
                    // Reached when the runtime is older than major version 4 and the user did not
                    // confirm the reminder dialog.
                    Application.Exit();
                    return;
                }

                /// 创建上次配置路径
                new LastConfig(Path.Combine(Application.StartupPath, @"Dll\Config\Last.ini")).INIWriteValue("Last", "Path", DataStruct.IFlowSys.SetWin10Path);

                ///加载iTask窗口实例化，以防iTask窗口加载属性值没有设置。该处只是窗口实例化，并不是真正的窗口可见化访问
                DataStruct.IFlowSys.IFowTask = new iFlowTask();

                DataStruct.IFlowSys.SoftwareType = DataStruct.iFlowType.采集软件;    /// 设置开发模式的软件类型

                /// 设置开发模式
                DataStruct.iFlowWareSetting.DeveloperMode = DetectDeveloperMode();

                #region 采集软件无法启动问题处理 

                // Application.Run blocks until MainForm closes; once it returns, Main ends and the
                // process exits.
                Application.Run(new MainForm());

                #endregion
            }
            catch (Exception exception)
            {
                // Errors thrown during setup, such as the unknown-language exception from
                // GetLastLanguageSetting, arrive here with the stack trace appended to the text.
                RunningErrorMsgCollection(exception.ToString() + "源方法：" + exception.StackTrace);
            }
        }
        private static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            // This runs for UI-thread exceptions, and because RunningErrorMsgCollection ends with
            // Application.ExitThread, the main message loop stops after reporting.
            RunningErrorMsgCollection(e.Exception);
        }

        /// <summary>
        /// 获取上次的语言设置
        /// </summary>
        /// <returns></returns>
        private static string GetLastLanguageSetting()
        {
            string LastConfigFile;

            #region 支持多语言系统设置
            LastConfigFile = Path.Combine(Application.StartupPath, @"Dll\Config\Last.ini");
            // The stored value is matched exactly, so only "中文" or "English" are accepted; any
            // other text, including a different letter case, reaches the throw below.
            string language = new LastConfig(LastConfigFile).LoadLastPara(null, "Last", "中文").ToString();
            if (language == "") language = "中文"; // no Last.ini or no entry: the missing entry counts as 中文
            if (language == "中文")
            {
                // Besides returning the culture code for SetLanguage, this sets the shared
                // CurrentLanguage as a side effect, so both stay in step.
                DataStruct.IFlowSys.CurrentLanguage = DataStruct.iFlowLan.Chinese;
                return "zh-CN";
            }
            else if (language == "English")
            {
                DataStruct.IFlowSys.CurrentLanguage = DataStruct.iFlowLan.English;
                return "en-US";
            }
            else
            {
                // Main's catch handles this exception, which logs it and stops startup before
                // MainForm is created.
                throw new Exception("该软件没有设置“中文/英文”语言，请联系技术支持。"); //该软件没有设置“中文/英文”语言，请联系技术支持。      
            }
            #endregion
        }


        /// <summary>
        /// 检测是否为开发者模式
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool DetectDeveloperMode()
        {
            try
            {
                string keyFilePath = Path.Combine(Application.StartupPath, "Key");
                if (Directory.Exists(keyFilePath))
                {
                    // The key file is only read when a Key folder exists next to the executable.
                    string key = WareSetter.Function.ModeUpdater.GetDeveloperKey(Path.Combine(keyFilePath, "Developer.key"));
                    if (key.Contains("Software Developer Mode"))
                    {
                        // The key is a comma-separated list that needs at least seven fields, of
                        // which only the first four are checked: BIOS serial, disk serial, product
                        // version and the literal "Developer". All four must match exactly, case
                        // included.
                        string[] array = key.Split(new char[] { ',' });
                        if (array.Length >= 7)
                        {
                            if (array[0].Equals(EnvirCollector.Function.PhysicalDetect.GetBIOSSerialNumber()))
                            {
                                if (array[1].Equals(EnvirCollector.Function.PhysicalDetect.GetHardDiskSerialNumber()))
                                {
                                    if (array[2].Equals(Application.ProductVersion))
                                    {
                                        if (array[3].Equals("Developer"))
                                        {
                                            return true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure while reading the key or querying hardware serials counts as not
                // developer mode; the message only goes to the console.
                Console.WriteLine(e.Message);
            }

            return false;
        }



        /// <summary>
        /// 异步检测是否为开发者模式
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DetectDeveloperModeAsync(Action<bool> callback)
        {
            Task.Run(() =>
            {
                // The check runs on a thread-pool thread, so the callback is also called there and
                // must marshal to the UI thread before touching controls.
                bool isDeveloperMode = DetectDeveloperMode();
                if (callback != null)
                {
                    callback(isDeveloperMode);
                }
            });
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void GetSorftwareVersion()
        {
            Version iFlowVersion = new Version(Application.ProductVersion);  /// 由软件版本号，包含版本、inter1、编译日期
            if (iFlowVersion.Revision > 0)
                DataStruct.IFlowSys.SoftwareVersion = string.Format("iFlow v{0}.{1}.{2}.{3}", iFlowVersion.Major, iFlowVersion.Minor, iFlowVersion.Build, iFlowVersion.Revision);
            else
                DataStruct.IFlowSys.SoftwareVersion = string.Format("iFlow v{0}.{1}.{2}", iFlowVersion.Major, iFlowVersion.Minor, iFlowVersion.Build);
        }




        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool GetLastTipSetting()
        {
            string LastConfigFile;
            #region 读取上次是否生成运行代码Tipe的状态
            LastConfigFile = Path.Combine(Application.StartupPath, @"Dll\Config\Last.ini");
            // The text is lowercased before matching, so "True" also counts; anything other than
            // "true" gives false.
            switch (new LastConfig(LastConfigFile).LoadLastPara(null, "Last", "false").ToString().ToLower())
            {
                case "true":
                    return true;
                case "false":
                    return false;
                default:
                    return false;
            }
            #endregion
        }

        /// <summary>
        /// 执行运行环境的检测
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ApplicationRuningEnvironmentDetect()
        {
            bool result = false;
            // Runtimes of major version 4 or newer always pass; older ones need either a stored
            // "true" tip setting or an OK from the reminder dialog.
            if (Environment.Version.Major < 4)
            {
                if (GetLastTipSetting())
                {
                    result = true;
                }
                else
                {
                    using (WareSetter.Controls.StartReminderForm startForm = new WareSetter.Controls.StartReminderForm())
                    {
                        // ShowDialog blocks until the reminder form closes; only DialogResult.OK
                        // lets startup continue.
                        startForm.ShowDialog();
                        if (startForm.DialogResult == System.Windows.Forms.DialogResult.OK)
                        {
                            result = true;
                        }
                    }
                }
            }
            else
            {
                result = true;
            }
            return result;
        }


        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            RunningErrorMsgCollection(e.ExceptionObject);
        }     

        #region 判断网络是否连通
        public static bool isCanNet()//Net可以访问
        {
            bool Net;
            try
            {
                // Only a Success reply from the loopback address gives true; a failed reply or any
                // exception, such as a ping error, gives false.
                if ((new System.Net.NetworkInformation.Ping()).Send("127.0.0.1").Status == System.Net.NetworkInformation.IPStatus.Success)
                {
                    Net = true;
                }
                else
                {
                    Net = false;
                }
            }
            catch
            {
                Net = false;
            }
            return Net;
        }
        #endregion

        /// <summary>
        /// 信息错误信息收集
        /// </summary>
        /// <param name="message"></param>
        private static void RunningErrorMsgCollection(object message)
        {
            try
            {
                bool CanNet = isCanNet();
                if (CanNet)
                {
                    #region 将错误信息传送给监控服务器
                    string HardID = ResourceLibrary.Common.RegisterHelper.UserInfoHelper.GetHardID();
                    string ProductName = "iFlow";
                    string Version = System.Windows.Forms.Application.ProductVersion;
                    string UserAccount = HardID;
                    // Line breaks in the report are replaced with "&&" so the whole exception text
                    // goes as one line.
                    string Content = message.ToString().Replace(Environment.NewLine, "&&");
                    string Language = Thread.CurrentThread.CurrentUICulture.Name;
                    string WindowsVersion = GetWindowsVersionFromRegistry();
                    // The report is only sent when isCanNet returns true; local logging below runs
                    // either way.
                    Logger.SendInfo.SendInfoToServer(ProductName, Version, UserAccount, Content, Language, "", "", WindowsVersion, "");
                    #endregion
                }

                string appDataPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                string logFilePath = Path.Combine(appDataPath, "Seltenor_Technology", "Error_Log");

                if (!Directory.Exists(logFilePath))
                {
                    Directory.CreateDirectory(logFilePath);
                }

                DateTime now = System.DateTime.Now;
                // Month and day are not zero-padded, and all errors from one day are appended to
                // the same file.
                string logFileName = now.Year.ToString() + "-" + now.Month.ToString() + "-" + now.Day.ToString() + "_Error_Log.txt";

                string PR_Name = System.Windows.Forms.Application.ProductName;   /// 日志文件
                string PR_Version = System.Windows.Forms.Application.ProductVersion;
                string log_DateTime = now.ToLongDateString() + " " + now.ToLongTimeString();
                // Each entry holds product name, version, time and message on separate lines; no
                // separator is added after the message, so the next entry in the same file follows
                // it directly.
                string log_File_Content = PR_Name + "\r\n" + PR_Version + "\r\n" + log_DateTime + "\r\n" + message.ToString();

                #region 捕获异常的记录
                File.AppendAllText(Path.Combine(logFilePath, logFileName), log_File_Content);
                #endregion

                /// 添加捕获异常的Bug提交
                #region 启动BUG提交过程
                string FileName = Path.Combine(Application.StartupPath, "BugCatcher.exe");
                if (File.Exists(FileName))
                {
                    // The log path and executable name are wrapped in quotes, so a name
                    // containing a space stays a single argument for the
                    // helper.
                    string arguments = "\"" + Path.Combine(logFilePath, logFileName) + "\" \"" + Path.GetFileName(Application.ExecutablePath) + "\" " + Thread.CurrentThread.CurrentUICulture.Name;
                    // BugCatcher receives the log path, the executable's file name and the UI
                    // culture name, and is only started if it is present in the startup folder.
                    System.Diagnostics.Process.Start(FileName, arguments);
                }
                #endregion
            }
            catch (Exception e)
            {
                // If reporting itself fails, the user only sees that failure's message, and the
                // thread still exits below.
                System.Windows.Forms.MessageBox.Show(e.Message);
            }


            // This always runs after reporting, so every handled error ends the message loop of
            // the thread that reported it.
            Application.ExitThread();
        }

        #region "注册表查询版本"

        #region "获取系统名称及版本"

        /// <summary>
        /// 获取系统名称及版本
        /// </summary>
        /// <returns></returns>
        public static string GetWindowsVersionFromRegistry()
        {
            string ProductName;  /// 系统名称

            string CSDVersion;   /// 系统Service Pack号

            int InstallDate;     /// 安装日期

            string DigitalProductId;

            using (Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion"))
            {
                // When the CurrentVersion key cannot be opened, the method returns "未知" instead of
                // throwing.
                if (regKey != null)
                {
                    object productName = regKey.GetValue("ProductName");
                    // Values that are missing become null and format as empty text in the result
                    // string.
                    ProductName = productName?.ToString();

                    object digitalProductId = regKey.GetValue("DigitalProductId");
                    DigitalProductId = digitalProductId?.ToString();

                    object csdVersion = regKey.GetValue("CSDVersion");
                    CSDVersion = csdVersion?.ToString();

                    // A missing InstallDate becomes 0.
                    InstallDate = (int)regKey.GetValue("InstallDate", 0);

                    return string.Format("{0} {1} 安装时间:{2} 加密码:{3}", ProductName, CSDVersion, InstallDate, DigitalProductId);
                }
            }
            return "未知";
        }

        #endregion

        #endregion

        #region "设置界面语言"

        /// <summary>
        /// 设置界面语言 -- 通过控制线程当前UI语言和当前语言达到切换界面语言的效果。
        /// </summary>
        /// <param name="langCode">语言代码：zh-cn en-us</param>
        public static void SetLanguage(object langCode)
        {
            // The cast requires a string culture name such as "zh-CN" or "en-US" as returned by
            // GetLastLanguageSetting; an unknown name makes the CultureInfo constructor throw.
            System.Globalization.CultureInfo culInfo = new System.Globalization.CultureInfo((string)langCode);
            System.Threading.Thread.CurrentThread.CurrentUICulture = culInfo;
            // The default thread cultures make threads created afterwards use the same UI
            // language.
            System.Globalization.CultureInfo.DefaultThreadCurrentUICulture = culInfo;
            // Formatting and parsing use the invariant culture whatever the UI language, so
            // numbers and dates read and written by the program keep one format.
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
            System.Globalization.CultureInfo.DefaultThreadCurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
        }

        #endregion
    }
}
