/*
 * Shows a borderless elliptical splash form, then launches a helper program chosen by the last
 * saved settings and closes the application. The constructor applies the saved language before the
 * form appears. Load shapes the window and starts a background thread. After a short delay, that
 * thread reads the saved software choice, may hide the form, starts the matching executable or
 * page, and then disposes the form and exits.
 */
using System;
using System.Threading;
using System.Globalization;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using System.Reflection;


using FCollector.DataStruct;
using FCollector.Functions;
using WareSetter.Function;
using EnvirCollector.Function;

using FlowSurvey.Properties;

namespace FlowSurvey
{
    public partial class FlowSurveyForm : Form
    {
        /// <summary>
        /// Worker thread started on Load; it runs ThreadMain, which ends by exiting the
        /// application.
        /// </summary>
        Thread thread;

        public FlowSurveyForm()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it writes lblTip.Text; with a null argument
            // the folder name is just "ConfigTemp".
            GetLastLanguageSetting(null);
        }

        private void FlowSurveyForm_Load(object sender, EventArgs e)
        {
            // Clips the window to the ellipse inscribed in its client rectangle, so the square
            // corners of the background image are not shown.
            using (GraphicsPath p = new GraphicsPath())
            {
                p.AddEllipse(ClientRectangle);
                this.Region = new Region(p);
            }
            thread = new Thread(new ThreadStart(this.ThreadMain));
            // Copies the cultures set by the constructor so the worker thread uses the same
            // language.
            thread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            thread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            // A background thread does not keep the process alive if the form closes first.
            thread.IsBackground = true;
            thread.Start();

        }

        /// <summary>
        /// Makes the invariant culture the default culture for threads by way of SetDefaultCulture.
        /// </summary>
        static void LoadSetting()
        {
            CultureInfo culture = CultureInfo.InvariantCulture;
            SetDefaultCulture(culture);
        }
        /// <summary>
        /// Writes private static fields of Thread by reflection. Two pairs of field names are
        /// tried, each pair in its own try, so a failure in the first pair still lets the second
        /// pair run; any exception is ignored.
        /// </summary>
        static void SetDefaultCulture(object culture)
        {
            Type type = typeof(System.Threading.Thread);

            try
            {
                type.InvokeMember("m_CurrentUICulture", BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.SetField, null, culture, new object[] { culture });
                type.InvokeMember("m_CurrentCulture", BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.SetField, null, culture, new object[] { culture });
            }
            catch { }
            try
            {
                type.InvokeMember("currentUICulture", BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.SetField, null, culture, new object[] { culture });
                type.InvokeMember("currentCulture", BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.SetField, null, culture, new object[] { culture });
            }
            catch { }
        }

        private void GetLastLanguageSetting(String config)
        {
            // Reads the Language key in section LastPara of GetLastSetting.ini; a value matching
            // neither branch leaves the language and label text unchanged.
            string code = new LastConfig(Path.Combine(Application.StartupPath, "ConfigTemp" + config, "GetLastSetting.ini")).LoadLastPara(null, @"LastPara", @"Language");
            if (code == "简体中文")
            {
                FCollector.DataStruct.IFlowSys.CurrentLanguage = iFlowLanguage.ChineseSimplified;
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("zh-CN");
                lblTip.Text = "问卷文件加载中...";
                return;
            }
            if (code == "English(US)")
            {
                FCollector.DataStruct.IFlowSys.CurrentLanguage = iFlowLanguage.English;
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
                lblTip.Text = "Loading questionnaire...";
                return;
            }
        }

        private void GetLastSoftwareSetting(String config)
        {
            // Reads the TaskSoftware key and starts the matching file only if it exists; an
            // unknown value starts nothing, and the form still closes afterwards.
            string code = new LastConfig(Path.Combine(Application.StartupPath, "ConfigTemp" + config, "GetLastSetting.ini")).LoadLastPara(null, @"LastPara", @"TaskSoftware");
            if (code == "Hi-FlowLabSurvey")
            {
                GetLastLanguageSetting(null);
                string url = Path.Combine(Application.StartupPath, "Survey.exe");
                if (File.Exists(url))
                {
                    Process.Start(url);
                }
            }
            else if (code == "Hi-FlowLab")
            {
                string url = Path.Combine(Application.StartupPath, "index.html");
                if (File.Exists(url))
                {
                    Process.Start(url);
                }
            }
            else if (code == "Hi-FlowForum")
            {
                // This runs on a worker thread, so hiding the form is marshalled to the UI thread.
                this.Invoke(new MethodInvoker(this.Hide));
                string url = Path.Combine(Application.StartupPath, "HtmlFile", "index.html");
                if (File.Exists(url))
                {
                    Process.Start(url);
                }
            }
            else if (code == "Hi-FlowWin")
            {
                this.Invoke(new MethodInvoker(this.Hide));
                // Order matters: the invariant default culture is set first, then the saved
                // language sets the calling thread's UI culture again.
                LoadSetting();
                GetLastLanguageSetting(null);
                FCollector.DataStruct.IFlowSys.IFowTask = new iFlowTask();
                FCollector.DataStruct.IFlowSys.SoftwareType = iFlowType.Win;
                string url = Path.Combine(Application.StartupPath, "FlowWin.exe");
                if (File.Exists(url))
                {
                    Process.Start(url);
                }
            }

        }


        /// <summary>
        /// Turns on DeveloperMode only if the key text contains "Wait", splits into at least seven
        /// comma fields, and its first four fields match the BIOS serial, the disk serial, the
        /// product version and "DevelopModeYES". Errors are only written to the console.
        /// </summary>
        private static void CheckUserKeyFileToSelectWareMode()
        {
            string keyfile = Application.StartupPath + @"\ConfigTemp";
            try
            {
                if (System.IO.Directory.Exists(keyfile) == true)
                {
                    string info = ModeUpdater.GetDeveloperKey(keyfile + @"\KeyFileWare.dat");
                    if (info.Contains(@"Wait"))
                    {
                        string[] user = info.Split(',');
                        if (user != null)
                        {
                            if (user.Length >= 7)
                            {
                                if (user[0].Equals(EnvirCollector.Function.PhysicalDetect.GetBIOSSerialNumber()))
                                {
                                    if (user[1].Equals(EnvirCollector.Function.PhysicalDetect.GetHardDiskSerialNumber()))
                                    {
                                        if (user[2].Equals(Application.ProductVersion))
                                        {
                                            if (user[3].Equals(@"DevelopModeYES"))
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
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        private void btClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Runs as the entry point of a plain thread, so the code after the first await resumes on
        /// a thread-pool thread. The 500 ms delay gives the splash time to show before the settings
        /// work runs on the pool.
        /// </summary>
        private async void ThreadMain()
        {
            await Task.Delay(500);

            await Task.Run(new Action(() =>
            {
                GetLastSoftwareSetting(null);
            }
            ));

            // Disposal and exit go through Invoke when a window handle exists, so they run on the
            // UI thread; without a handle, they run here directly.
            if (IsHandleCreated)
            {
                Invoke(new EventHandler((s, e) =>
                {
                    Dispose();
                    Application.Exit();
                }));
            }
            else
            {
                Dispose();
                Application.Exit();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Releases designer components only during explicit disposal, and base disposal always
            // runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
