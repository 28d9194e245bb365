using System;
using System.IO;
using HCollector.DataSturct;
using SCollector.FunctionClass;
using System.Threading;
using System.Windows.Forms;

namespace SingleSurvey
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点：单波束测量的顶层窗口 FormContainer（它建出主窗口和状态、偏航等停靠窗口）。
        /// </summary>
        [STAThread]
        static void Main()
        {
            // 注册异常捕获事件
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            // CatchException sends UI thread exceptions to Application_ThreadException, so the app
            // shows the message and goes on. This must be set before any window is created, or the
            // call throws.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            // Exceptions on other threads arrive here; the process still ends after the message
            // box.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            Application.EnableVisualStyles();
            // Also allowed only before the first window is created.
            Application.SetCompatibleTextRenderingDefault(false);
            // The display settings the single-beam windows cast HiMaxSys.CurrentDisplayConfig to.
            string displayFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DisplayConfig.xml");
            // A settings file with no entries yet: LoadParam gives every setting its default.
            if (!File.Exists(displayFile))
                File.WriteAllText(displayFile, "");
            // Order matters: the configuration is loaded before FormContainer is built, because
            // its windows read it.
            HiMaxSys.CurrentDisplayConfig = new SingleDisplayConfig(displayFile);
            HiMaxSys.CurrentDisplayConfig.LoadParam();
            Application.Run(new FormContainer());
        }

        static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            // Shows only the message, without type or stack trace.
            MessageBox.Show(e.Exception.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ToString gives the type, message and stack trace.
            MessageBox.Show(e.ExceptionObject.ToString(), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
