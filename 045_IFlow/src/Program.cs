/*
 * Starts a Windows Forms application and wraps it in crash logging. Main registers exception
 * handlers and fixes the cultures. It then stores the version and developer-mode flags in the
 * shared FCollector.DataStruct statics and runs an environment check that may show a reminder
 * dialog. Only if that check passes does it create the shared iFlow task and run MainForm. Every
 * unhandled exception, whether on the UI thread, another thread or during startup, ends in
 * RunningErrorMsgCollection, which writes a timestamped log file, optionally launches a Temp
 * helper, and ends the thread's message loop.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Globalization;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using WareSetter.Function;
using EnvirCollector.Function;

namespace IFlow
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread, MethodImpl(MethodImplOptions.NoInlining)]
        static void Main()
        {
            #region 程序启动
            Process[] Processes = Process.GetProcessesByName( Path.GetFileNameWithoutExtension( Application.ExecutablePath ) );
            if( true )
            {
                try
                {
                    // Both handlers and SetUnhandledExceptionMode are set up before any form
                    // exists, because WinForms only accepts the exception mode before the first
                    // window is created. This lets UI-thread exceptions reach
                    // Application_ThreadException instead of the default error dialog.
                    Application.ThreadException += new ThreadExceptionEventHandler( Application_ThreadException );
                    Application.SetUnhandledExceptionMode( UnhandledExceptionMode.CatchException );
                    AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler( CurrentDomain_UnhandledException );
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault( false );

                    #region 程序软件准备工作
                    if( true )
                    {
                        // The current thread gets zh-CN explicitly first, so LoadSetting's later
                        // change to the process default culture does not alter this thread's
                        // formatting culture.
                        Thread.CurrentThread.CurrentCulture = new CultureInfo( "zh-CN" );
                        LoadSetting(); //程序初始参数设置
                        GetLastLanguageSetting();   //语言环境初始化
                        GetSorftwareVersion();  //获取软件版本号
                        CheckUserKeyFileToSelectWareMode(); //检测并设置软件版本
                        // The order matters: the version and the developer-mode flag are already
                        // set before the environment check runs. When the check fails, no message
                        // loop is started and Main returns.
                        if( ApplicationRuningEnvironmentDetect() )
                        {
                            #region 单例模式获取iFlow任务
                            new FCollector.Controls.StartForm();
                            // The shared task and the software type are stored in static fields
                            // before MainForm is constructed, so they are already set when it
                            // starts.
                            FCollector.DataStruct.IFlowSys.IFowTask = new FCollector.Functions.iFlowTask();
                            #endregion
                            FCollector.DataStruct.IFlowSys.SoftwareType = FCollector.DataStruct.iFlowType.Hydrology;  //设置为Iflow软件
                            Application.Run( new MainForm() );
                        }
                        else
                        {
                            Application.Exit();
                        }
                    }
                    #endregion
                }
                catch( Exception err )
                {
                    // Startup failures, including ones from the helper calls above, are logged as
                    // one string that holds the exception text and its stack trace.
                    RunningErrorMsgCollection(err + "\n\n有关该问题的错误日志已经保存至软件更目录下的软件错误收集文件夹中，具体报错日志如下：\n" + err.StackTrace);
                }
            }
            #endregion
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        static void Application_ThreadException( object sender, System.Threading.ThreadExceptionEventArgs e )
        {
            // UI-thread exceptions are logged as the Exception object itself, so the log holds its
            // ToString text.
            RunningErrorMsgCollection( e.Exception );
        }

        /// <summary>
        /// 获取最后一次语言环境设置
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        static void GetLastLanguageSetting()
        {
            // The UI culture is fixed to Simplified Chinese whatever was saved before. The
            // language index is set to match it.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo( "zh-CN" );    //始终显示简体中文
            FCollector.DataStruct.IFlowSys.CurrentLanguage = 1;
        }

        /// <summary>
        /// 检测用户密钥文件，设置为开发人员版
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        static void CheckUserKeyFileToSelectWareMode()
        {
            // Developer mode is switched on only when every check below passes. Any mismatch, a
            // missing folder or an exception leaves DeveloperMode as it was, and startup
            // continues.
            string key = null;
            string[] keyparts = null;
            string keyFilePath = Application.StartupPath + "\\KeyFiles";
            try
            {
                #region 硬件信息检查
                if( System.IO.Directory.Exists( keyFilePath ) )
                {
                    key = ModeUpdater.GetDeveloperKey( keyFilePath + "\\SCInfo.txt" );
                    // The key must contain a hyphen and split on commas into at least 7 fields.
                    // Fields 0 to 3 must equal, in order, the BIOS serial, the disk serial, the
                    // exact ProductVersion and the literal tag.
                    if( key.Contains( "-" ) )
                    {
                        if( true )
                        {
                            keyparts = key.Split( new char[] { ',' } );
                            if( keyparts != null && keyparts.Length >= 7 )
                            {
                                if( keyparts[0].Equals( EnvirCollector.Function.PhysicalDetect.GetBIOSSerialNumber() ) )   //BIOS序列号
                                {
                                    if( keyparts[1].Equals( EnvirCollector.Function.PhysicalDetect.GetHardDiskSerialNumber() ) )   //硬盘序列号
                                    {
                                        if( keyparts[2].Equals( Application.ProductVersion ) )   //软件版本号
                                        {
                                            if( keyparts[3].Equals( "DEVELOPER_KEY_TAG" ) )
                                            {
                                                FCollector.DataStruct.iFlowWareSetting.DeveloperMode = true;
                                                return;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion
            }
            catch( Exception err )
            {
                // Errors from reading or checking the key are only written to the console, so a
                // bad key file never stops startup.
                Console.WriteLine( err.Message );
            }
        }

        /// <summary>
        /// 获取软件版本
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        static void GetSorftwareVersion()
        {
            string productVersion = Application.ProductVersion;
            int dot = productVersion.LastIndexOf( '.' );
            FCollector.DataStruct.IFlowSys.SoftwareVersion = productVersion.Substring( 0, dot );
        }

        /// <summary>
        /// 获取上次提醒设置,返回True代表不显示启动提示窗口
        /// </summary>
        /// <returns></returns>
        [MethodImpl( MethodImplOptions.NoInlining )]
        static bool GetLastTipSetting()
        {
            bool result;
            // The comparison ignores case, so "True" and "TRUE" both count. Any other value,
            // including an empty one, gives false, which means the reminder is shown.
            string value = new FCollector.Functions.LastConfig( Application.StartupPath + "//IFlowSet.ini" ).LoadLastPara( null, "LastTipSetting", "Start" );
            if( value.ToLower() == "true" )
            {
                result = true;
            }
            else if( value.ToLower() == "false" )
            {
                result = false;
            }
            else
            {
                result = false;  //默认为False
            }
            return result;
        }

        /// <summary>
        /// 程序运行环境检查，返回True表示通过检测
        /// </summary>
        /// <returns></returns>
        [MethodImpl( MethodImplOptions.NoInlining )]
        static bool ApplicationRuningEnvironmentDetect()
        {
            bool result = false;
            WareSetter.Controls.StartReminderForm startReminderForm = null;
            try
            {
                #region 系统参数设置
                if( true )
                {
                    // Only runtimes below major version 4 get the reminder path. On version 4 or
                    // later the check passes at once without any dialog.
                    if( Environment.Version.Major < 4 )
                    {
                        #region 环境检测
                        if( !GetLastTipSetting() )
                        {
                            startReminderForm = new WareSetter.Controls.StartReminderForm();
                            startReminderForm.ShowDialog();
                            // Closing the reminder with anything other than OK fails the check,
                            // and Main then exits without opening MainForm. The finally block
                            // still disposes the form on this early return.
                            if( startReminderForm.DialogResult != DialogResult.OK  )
                            {
                                return result;
                            }
                        }
                        #endregion
                    }
                    result = true;
                }
                #endregion
            }
            finally
            {
                if( startReminderForm != null )
                {
                    startReminderForm.Dispose();
                    startReminderForm = null;
                }
            }
            return result;
        }

        /// <summary>
        /// 处理非UI线程异常  
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        static void CurrentDomain_UnhandledException( object sender, UnhandledExceptionEventArgs e )
        {
            RunningErrorMsgCollection( e.ExceptionObject );
        }

        /// <summary>
        /// 运行错误信息收集器
        /// </summary>
        /// <param name="message">异常信息</param>
        [MethodImpl( MethodImplOptions.NoInlining )]
        static void RunningErrorMsgCollection( object message )
        {
            // The method always ends with Application.ExitThread, even if writing the log or
            // launching the helper fails, because the empty catch swallows those errors.
            DateTime dt;
            string fileName = null;
            string tempPath = null;
            string content = null;
            string body = null;
            try
            {
                #region 错误日志收集
                string dir = Application.StartupPath + "\\软件错误收集";
                if( !Directory.Exists( dir ) )
                {
                    Directory.CreateDirectory( dir );   //创建错误收集文件夹
                }
                dt = DateTime.Now;
                // Year, month and day are not zero-padded, but the time is: a crash at 09:05:07 on
                // month 3, day 7 gives a name ending "-3-7-090507-错误日志.txt". Two crashes in the
                // same second overwrite the same file.
                fileName = dt.Year + "-" + dt.Month + "-" + dt.Day + "-" + dt.Hour.ToString( "00" ) + dt.Minute.ToString( "00" ) + dt.Second.ToString( "00" ) + "-错误日志.txt";
                content = Application.ProductName + "\n" + Application.ProductVersion + "\n" + dt.ToLongDateString() + " " + dt.ToLongTimeString() + "\n" + message;
                File.WriteAllText( dir + "\\" + fileName, content );
                #endregion

                #region 错误上报
                tempPath = Application.StartupPath + "//Temp";
                if( File.Exists( tempPath ) )
                {
                    // The helper only runs if a file named Temp exists in the startup folder. It
                    // receives the log file name, the executable name and the UI culture name,
                    // joined by "*|*".
                    body = "错误文件路径 >> " + fileName + "*|*" + Path.GetFileName( Application.ExecutablePath ) + "*|*" + Thread.CurrentThread.CurrentUICulture.Name;
                    Process.Start( tempPath, body );
                }
                #endregion
            }
            catch{ }
            Application.ExitThread();
        }

        /// <summary>
        /// 加载设置
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        static void LoadSetting()
        {
            // The invariant culture is passed as the new process-wide default for both formatting
            // and UI culture.
            SetDefaultCulture( CultureInfo.InvariantCulture );
        }

        /// <summary>
        /// 设置系统默认信息
        /// </summary>
        /// <param name="culture"></param>
        [MethodImpl( MethodImplOptions.NoInlining )]
        static void SetDefaultCulture( object culture )
        {
            // Reflection writes CultureInfo's non-public static default-culture fields. Field
            // names differ between runtime versions, so both the m_ and s_ spellings are tried.
            Type type = typeof( CultureInfo );

            try
            {
                // If a field name does not exist on this runtime, InvokeMember throws. The empty
                // catch ignores that, but it also skips the second name in the same try block.
                type.InvokeMember( "m_userDefaultCulture", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.SetField, null, culture, new object[] { culture } );
                type.InvokeMember( "s_userDefaultCulture", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.SetField, null, culture, new object[] { culture } );
            }
            catch
            { }

            try
            {
                // The UI-culture fields are tried in their own try block, so a failure while
                // setting the formatting culture does not stop this attempt.
                type.InvokeMember( "m_userDefaultUICulture", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.SetField, null, culture, new object[] { culture } );
                type.InvokeMember( "s_userDefaultUICulture", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.SetField, null, culture, new object[] { culture } );
            }
            catch
            { }
        }
    }
}
