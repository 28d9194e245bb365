/*
 * Starts the Windows Forms application. It returns early when more than two processes share this
 * executable's name, and routes UI-thread and app-domain exceptions into one logging routine.
 * Before showing the main form it reads the last language, builds a version string, may switch on
 * developer mode from a key file, resets the edit permission in the ini file and creates the
 * shared task object. Failures caught in Main and unhandled ones both go to DealError, which
 * appends them to a dated log file, may launch a helper executable and ends the message loop.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using FCollector.Functions;
using FCollector.DataStruct;
using System.Threading;
using System.IO;
using System.Globalization;
using iHCollector.Functions;
using iHCollector.DataStruct;
using System.Net.NetworkInformation;
using EnvirCollector.Function;
using FCollector;

namespace iFlow_H
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void Main()
        {
            // The count includes the current process, so with two already running it is 3 and this
            // instance returns without showing any window.
            if (Process.GetProcessesByName(Path.GetFileNameWithoutExtension(Application.ExecutablePath)).Length > 2)
                return;

            // 注册异常捕获事件
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            // This must run before any window is created; CatchException sends UI-thread
            // exceptions to the ThreadException handler instead of the default dialog.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            try
            {
                // Both visual style calls must come before the first form is created, which here
                // is MainForm at the end of this block.
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                //创建设置文件
                new LastConfigFile().CreatLastConfig();
                //获取上一次设置语言
                GetLastLanguageSetting();
                //应用程序版本判定
                GetSorftwareVersion();
                // Failures inside are swallowed, so a missing or unreadable key folder leaves
                // developer mode untouched and startup continues.
                CheckUserKeyFileToSelectWareMode();
                LastConfig MCLastConfig = new LastConfig(Application.StartupPath + @"\LastConfig.ini");
                // FALSE is written to the edit permission on every start, so edit rights from a
                // previous session never carry over.
                MCLastConfig.INIWriteValue("权限", "编辑", "FALSE");
                IFlowSys.IFowTask = new iFlowTask();
                // When no history path has been set, a path relative to the current working
                // directory is used.
                if (IFlowSys.FileHistoryPath == "")
                {
                    IFlowSys.FileHistoryPath = @".\..\..\Config\Collect\FlowConfigHistory.ini";
                }
                // This blocks until the main form closes or ExitThread is called.
                Application.Run(new MainForm());
            }
            catch (Exception e)
            {
                // Exceptions thrown synchronously during startup land here rather than in the
                // event handlers.
                DealError(e);
            }
        }

        /// <summary>
        /// 获取上一次设置语言
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void GetLastLanguageSetting()
        {
            string lastLanguageSetting = new LastConfig(Application.StartupPath + @"\LastConfig.ini").LoadLastPara(null, "上一次设置语言", "上一次设置语言");
            // Only an exact "zh-CN" or "en-US" changes anything; any other value leaves the UI
            // culture and iHFlowSys.CurrentLanguage as they were.
            if (lastLanguageSetting == "zh-CN")
            {
                // The culture is set on the UI thread before MainForm is created, so forms built
                // afterwards load resources for that culture.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("zh-CN");
                iHFlowSys.CurrentLanguage = (int)LangType.Chinese;
            }
            else if (lastLanguageSetting == "en-US")
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
                iHFlowSys.CurrentLanguage = (int)LangType.English;
            }
        }

        /// <summary>
        /// 通过运行用户KEY确定是公司程序员还是其他用户
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void CheckUserKeyFileToSelectWareMode()
        {
            string userData = Application.StartupPath + @"\GlobelUsers\UserData\";
            try
            {
                if (Directory.Exists(userData))
                {
                    // 获取文件夹下所有钥匙信息
                    string developerInfo = ModeUpdater.GetDeveloperKey(userData + @"\Pwd\");
                    // Only a key string containing "unknow" is parsed further.
                    if (developerInfo.Contains("unknow"))
                    {
                        string[] developerMessage = developerInfo.Split(',');
                        // At least seven comma-separated fields are required, although only the
                        // first four are compared.
                        if (developerMessage != null && developerMessage.Length >= 7)
                        {
                            // All four must match: BIOS serial, hard disk serial, this build's
                            // ProductVersion and the literal "Developer". A key from another
                            // machine or another version therefore leaves developer mode
                            // unchanged.
                            if (developerMessage[0].Equals(PhysicalDetect.GetBIOSSerialNumber()) && developerMessage[1].Equals(PhysicalDetect.GetHardDiskSerialNumber())
                                && developerMessage[2].Equals(Application.ProductVersion) && developerMessage[3].Equals("Developer"))
                            {
                                // 开启开发者软件模式
                                iHFlowWareSetting.DeveloperMode = true;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The message is read and dropped, so the error does not stop startup.
                string ss = e.Message;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static bool CheckApplicationRuningEnvironment()
        {
            //检查.Net环境版本（最低为.Net Framework 4.0
            if (Environment.Version.Major >= 4)
                return true;

            // This is reached only when the runtime's major version is below 4; a stored "yes"
            // skips the prompt.
            if (GetLastTipSetting())
                return true;

            {
                bool approved = false;
                MainStartTips mainStartTips = new MainStartTips();
                try
                {
                    mainStartTips.ShowDialog();
                    // Only an OK result counts as approval; closing the dialog any other way
                    // returns false.
                    if (mainStartTips.DialogResult == DialogResult.OK)
                        approved = true;
                }
                finally
                {
                    // The finally block disposes the dialog even if ShowDialog throws.
                    if (mainStartTips != null) mainStartTips.Dispose();
                }
                return approved;
            }
        }

        /// <summary>
        /// 是否设置上次启动关闭提示
        /// </summary>
        /// <returns>bool</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static bool GetLastTipSetting()
        {
            bool isOk = true;
            string result = new LastConfig(Application.StartupPath + @"\LastConfig.ini").LoadLastPara(null, "上一次启动关闭提示", "上一次启动关闭提示");
            // The comparison ignores case, so "YES" returns true; "no", an empty value or anything
            // else returns false.
            if (result.ToLower() == "yes")
                isOk = true;
            else if (result.ToLower() == "no")
                isOk = false;
            else
                isOk = false;
            return isOk;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            DealError(e.Exception);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject is typed as object and need not be an Exception, which is why
            // DealError takes object and only calls ToString on it.
            DealError(e.ExceptionObject);
        }

        /// <summary>
        /// 功能：测试电脑是否能连网
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static bool isCanNet()
        {
            bool reachable;
            try
            {
                // Ping.Send uses its default timeout; any status other than Success, or any
                // exception thrown by the ping, yields false.
                if (new Ping().Send("11.11.11.11").Status == IPStatus.Success)
                    reachable = true;
                else
                    reachable = false;
            }
            catch
            {
                reachable = false;
            }
            return reachable;
        }

        /// <summary>
        /// 捕获处理异常
        /// </summary>
        /// <param name="message">错误信息</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void DealError(object message)
        {
            try
            {
                // Logs go under the user's local application data folder; CreateDirectory also
                // creates any missing parent folders.
                string myPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"DORVOVIK\IFlowH\ExceptionLog");
                //判断对应文件夹是否存在
                if (!Directory.Exists(myPath))
                {
                    Directory.CreateDirectory(myPath);
                }

                // One DateTime.Now read feeds both the file name and the header, so they agree.
                // Month and day are not zero-padded, so month 3 day 5 gives
                // "-3-5-ProgramError.txt", and every error that day appends to that one file.
                DateTime now = DateTime.Now;
                //生成文件名称
                string fileName = now.Year.ToString() + "-" + now.Month.ToString() + "-" + now.Day.ToString() + "-ProgramError.txt";

                //获取异常对应信息
                string errorInformation = Application.ProductName + "\r\n" + Application.ProductVersion + "\r\n" + now.ToLongDateString() + "\t" + now.ToLongTimeString()
                    + "\r\n" + message.ToString();

                //写入本地目录
                File.AppendAllText(myPath + @"\" + fileName, errorInformation);
                //通知错误日志提示模块
                string ExePath = Application.StartupPath + @".\UpdaterBuilder.exe";
                // The helper runs only if the file is present. It gets one argument joining the
                // log path, the executable's file name and the UI culture name with '/'.
                if (File.Exists(ExePath))
                {
                    Process.Start(ExePath, Path.Combine(myPath, fileName) + "/" + Path.GetFileName(Application.ExecutablePath) + "/" + Thread.CurrentThread.CurrentUICulture.Name);
                }
            }
            catch
            {

            }
            // This runs whether logging succeeded or not, since the catch above swallows
            // everything; it ends the message loop on the calling thread.
            Application.ExitThread();
        }

        /// <summary>
        /// 获取注册表中的Windows版本信息
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static string GetWindowsVersionFromRegistry()
        {
            using (Microsoft.Win32.RegistryKey key =
                Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Windows NT\CurrentVersion"))
            {
                if (key != null)
                {
                    // The ?. operator turns a missing value into null, which string.Format prints
                    // as empty; CurrentMajorVersionNumber defaults to 0 when absent.
                    string productName = key.GetValue("ProductName")?.ToString();
                    string csdVersion = key.GetValue("CSDVersion")?.ToString();
                    string displayVersion = key.GetValue("DisplayVersion")?.ToString();
                    int revisionNumber = Convert.ToInt32(key.GetValue("CurrentMajorVersionNumber", 0));
                    string osVersion = string.Format("{0} {1} 版本 {2} {3}", productName, displayVersion, revisionNumber, csdVersion);
                    return osVersion;
                }
            }

            // This is returned only when the registry key cannot be opened.
            return "无法获取操作系统版本信息";
        }

        /// <summary>
        /// 获取软件程序集版本信息
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void GetSorftwareVersion()
        {
            // new Version throws on a malformed ProductVersion; during startup that exception
            // reaches the catch in Main.
            Version appversion = new Version(Application.ProductVersion);
            if (appversion.Revision > 0)
            {
                IFlowSys.SoftwareVersion = string.Format("v{0}.{1}.{2}.{3}", appversion.Major, appversion.Minor, appversion.Build, appversion.Revision);
            }
            else
                IFlowSys.SoftwareVersion = string.Format("v{0}.{1}.{2}", appversion.Major, appversion.Minor, appversion.Build);
        }
    }
}
