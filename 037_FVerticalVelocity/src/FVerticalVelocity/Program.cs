/*
 * Starts the vertical-collector Windows Forms application and routes every failure to a shared
 * error logger. Main installs the exception handlers, sets the invariant culture as the process
 * default, then applies the saved UI language, so a stored language overrides the invariant one on
 * the UI thread. Next it publishes the product version and may turn on developer mode into shared
 * static settings. If the runtime check passes, it runs the main form. Handled and unhandled
 * exceptions both reach RunningErrorMsgCollection, which writes two log files, may launch a
 * reporter program and then ends the message loop.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using WareSetter.Function;

namespace FVerticalVelocity
{
    static class Program
    {
        /// <summary>
        /// 是否将火星坐标系转换到地球坐标系的配置参数；
        /// true : 当前为WGS84坐标系，需要进行对火星坐标系的转换；
        /// false：是否需要进行对火星坐标系的转换；
        /// </summary>
        public static bool isMarsCoordinatesInChina = true;

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [STAThread]
        static void Main()
        {
            Process[] processes = Process.GetProcessesByName(Path.GetFileNameWithoutExtension(Application.ExecutablePath));
            // With CatchException mode set below, exceptions thrown on the UI message loop come to
            // this handler instead of terminating the process; exceptions on other threads still
            // reach the AppDomain handler.
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            // This must run before any window is created, or Windows Forms throws
            // InvalidOperationException, so it comes before every form and dialog.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                // Runs first so that GetLastLanguageSetting can override the invariant default
                // with the saved language on this thread.
                LoadSetting();

                GetLastLanguageSetting();

                GetSorftwareVersion();

                CheckUserKeyFileToSelectWareMode();

                if (ApplicationRuningEnvironmentDetect())
                {
                    // Writing "1" here means the next start's GetLastTipSetting returns true, so
                    // on an older runtime the reminder dialog is skipped once the application has
                    // passed the check.
                    new FCollector.Functions.LastConfig(Application.StartupPath + "\\LastConfig.ini").INIWriteValue("TipConfig", "LinkFalgNotify", "1");

                    var startFrm = new FCollector.Controls.StartForm();

                    // These shared static settings are assigned before the main form is
                    // constructed, which the form may rely on.
                    FCollector.DataStruct.IFlowSys.IFowTask = new FCollector.Functions.iFlowTask();

                    FCollector.DataStruct.IFlowSys.SoftwareType = FCollector.DataStruct.iFlowType.VerticalCollector;

                    Application.Run(new IFlow.FixedPointOfVerticalForm());
                }
                else
                {
                    Application.Exit();
                }
            }
            catch (Exception error)
            {
                // Startup failures are logged the same way as unhandled ones, which also ends the
                // message loop.
                RunningErrorMsgCollection(error.ToString() + "\r\n" + error.StackTrace);
            }


        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            RunningErrorMsgCollection(e.Exception);
        }

        /// <summary>
        /// 读取界面语言设置
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void GetLastLanguageSetting()
        {
            // Only "zh-CN" and "en-US" are recognised; any other value, including an empty one,
            // leaves the thread culture and CurrentLanguage unchanged.
            string languageType = new FCollector.Functions.LastConfig(Application.StartupPath + "\\LastConfig.ini").LoadLastPara(null, "线路采集器", "LanguageType");

            if (languageType == "zh-CN")
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("zh-CN");
                // CurrentLanguage is stored as 0 for Chinese and 1 for English.
                FCollector.DataStruct.IFlowSys.CurrentLanguage = 0;
            }
            else if (languageType == "en-US")
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
                FCollector.DataStruct.IFlowSys.CurrentLanguage = 1;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void CheckUserKeyFileToSelectWareMode()
        {
            // Developer mode is only considered when a UserKey folder sits next to the executable.
            string USBPath = Application.StartupPath + "\\UserKey";
            try
            {
                if (Directory.Exists(USBPath))
                {
                    string[] decoderInformation = null;
                    string keyString = WareSetter.Function.ModeUpdater.GetDeveloperKey(
                        USBPath + "\\iKey.ini");

                    // Without a comma, decoderInformation stays null and nothing below runs.
                    if (keyString.Contains(","))
                        decoderInformation = keyString.Split(',');

                    if (decoderInformation != null)
                    {
                        // At least seven fields are required, although only the first four are
                        // compared; any mismatch leaves DeveloperMode at its existing value.
                        if (decoderInformation.Length >= 7)
                        {
                            if (decoderInformation[0].Equals(EnvirCollector.Function.PhysicalDetect.GetBIOSSerialNumber()))
                            {
                                if (decoderInformation[1].Equals(EnvirCollector.Function.PhysicalDetect.GetHardDiskSerialNumber()))
                                {
                                    if (decoderInformation[2].Equals(Application.ProductVersion))
                                    {
                                        if (decoderInformation[3].Equals("PRODUCT_CODE"))
                                        {
                                            FCollector.DataStruct.iFlowWareSetting.DeveloperMode = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception error)
            {
                // Errors are only written to the console, so a bad key file never stops startup.
                Console.WriteLine(error.Message);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void GetSorftwareVersion()
        {
            // The Version constructor throws on a malformed ProductVersion; that exception reaches
            // the catch in Main.
            Version programversionrevision = new Version(Application.ProductVersion);

            if (programversionrevision.Revision > 0)
                FCollector.DataStruct.IFlowSys.SoftwareVersion = string.Format(
                    "{0}.{1}.{2}.{3}", programversionrevision.Major, programversionrevision.Minor, programversionrevision.Build, programversionrevision.Revision);
            else
                FCollector.DataStruct.IFlowSys.SoftwareVersion = string.Format(
                   "{0}.{1}.{2}", programversionrevision.Major, programversionrevision.Minor, programversionrevision.Build);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static bool GetLastTipSetting()
        {
            bool changeLink;
            string linkConfigFalg = new FCollector.Functions.LastConfig(Application.StartupPath + "\\LastConfig.ini").LoadLastPara(null, "TipConfig", "LinkFalgNotify");

            // Only "1" yields true; "0" and every other value, including an empty string, give
            // false.
            if (linkConfigFalg.ToLower() == "1")
            {
                changeLink = true;

            }
            else if (linkConfigFalg.ToLower() == "0")
            {
                changeLink = false;
            }
            else
                changeLink = false;

            return changeLink;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static bool ApplicationRuningEnvironmentDetect()
        {
            bool result = false;
            // Environment.Version is the common language runtime version, not the operating system
            // version.
            Version osVersion = System.Environment.Version;

            // On runtime 4 or later the check passes at once; on older runtimes it passes if the
            // saved tip flag is set or the reminder dialog returns OK.
            if (osVersion.Major < 4)
            {
                if (GetLastTipSetting())
                    return true;

                using (var startReminderFrm = new WareSetter.Controls.StartReminderForm())
                {
                    startReminderFrm.ShowDialog();
                    if (startReminderFrm.DialogResult == DialogResult.OK)
                    {
                        result = true;
                    }
                }
            }
            else
                result = true;

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            RunningErrorMsgCollection(e.ExceptionObject);
        }

        /// <summary>
        /// 将运行过程中产生的异常信息记录到特定的目录下面；
        /// </summary>
        /// <param name="message"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void RunningErrorMsgCollection(object message)
        {
            try
            {
                // The startup log is written first and separately, so a record survives even if
                // the per-day log below fails.
                WriteStartupExceptionLog(message);

                string commonPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                string setPath = System.IO.Path.Combine(commonPath, "IFlow", "RuningError");

                if (!Directory.Exists(setPath))
                    Directory.CreateDirectory(setPath);

                DateTime timeNow = System.DateTime.Now;
                // Month and day are not zero-padded, so the third month's seventh day ends in
                // ".3.7.txt", and all errors of one day append to the same file.
                string day = timeNow.Year.ToString() + "." + timeNow.Month.ToString() + "." + timeNow.Day.ToString() + ".txt";

                string errorMsg = null;

                errorMsg = Application.ProductName + "\r\n" + Application.ProductVersion + "\r\n" + timeNow.ToLongDateString() + "\r\n" + timeNow.ToLongTimeString() + "\r\n" +  message.ToString();
                var info = setPath + @"\\" + day;

                File.AppendAllText(info, errorMsg);

                string reporterPath = Application.StartupPath + "\\ErrorReport.exe";

                if (File.Exists(reporterPath))
                {
                    string logFile = System.IO.Path.Combine(setPath, day);
                    // The reporter receives three space-separated arguments: the log path, the
                    // executable's file name and the current UI culture name.
                    string arguments = logFile + " " + System.IO.Path.GetFileName(Application.ExecutablePath) + " " + System.Threading.Thread.CurrentThread.CurrentUICulture.Name;
                    Process.Start(reporterPath, arguments);
                }
            }
            catch
            {

            }

            // Every failure inside the try is swallowed, so this line is always reached and ends
            // the message loop on the calling thread.
            Application.ExitThread();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void WriteStartupExceptionLog(object message)
        {
            try
            {
                string filePath = System.IO.Path.Combine(Application.StartupPath, "StartupException.txt");
                // The entry is stamped with the date only, in yyyyMMdd form; Convert.ToString
                // turns a null message into an empty string instead of throwing.
                string exceptionLog = DateTime.Now.ToString("yyyyMMdd") + "\r\n" + Convert.ToString(message) + "\r\n";
                File.AppendAllText(filePath, exceptionLog);

            }
            catch { }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static string GetWindowsVersionFromRegistry()
        {
            using (var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion"))
            {
                if (key != null)
                {
                    // Missing registry values become null and show as empty text in the returned
                    // string.
                    string productName = key.GetValue("ProductName")?.ToString();
                    string displayVersion = key.GetValue("DisplayVersion")?.ToString();
                    string currentBuild = key.GetValue("ReleaseId")?.ToString();
                    int buildNumber = (int)key.GetValue("CurrentBuildNumber", 0);

                    return $"{productName} / {currentBuild} ({buildNumber}) {displayVersion}";
                }
            }
            // A fixed message is returned when the registry key cannot be opened.
            return "无法读取注册表";
        }

        /// <summary>
        /// 加载用户配置界面语言
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void LoadSetting()
        {
            SetDefaultCulture(System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 设置当前线程的语言
        /// </summary>
        /// <param name="culture"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void SetDefaultCulture(object culture)
        {
            // The default culture is changed by writing private static fields of CultureInfo
            // through reflection. Different runtimes name these fields differently, with an s_ or
            // an m_ prefix, so both pairs are tried.
            System.Type type = typeof(System.Globalization.CultureInfo);
            try
            {
                // For a static field the target argument is ignored; a missing field throws
                // MissingFieldException, which the catch absorbs.
                type.InvokeMember("s_userDefaultCulture",
                    System.Reflection.BindingFlags.SetField | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static,
                    null, culture, new object[] { culture });

                type.InvokeMember("s_userDefaultUICulture",
                    System.Reflection.BindingFlags.SetField | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static,
                    null, culture, new object[] { culture });
            }
            catch
            {
            }

            // This pair gets its own try so that a failure on the first pair does not stop it from
            // being attempted.
            try
            {
                type.InvokeMember("m_userDefaultCulture",
                    System.Reflection.BindingFlags.SetField | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static,
                    null, culture, new object[] { culture });


                type.InvokeMember("m_userDefaultUICulture",
                    System.Reflection.BindingFlags.SetField | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static,
                    null, culture, new object[] { culture });
            }
            catch
            {
            }
        }
    }
}
