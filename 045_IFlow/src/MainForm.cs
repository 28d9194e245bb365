using System;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using System.Runtime.CompilerServices;
using System.IO.Ports;
using System.IO.Pipes;
using System.Drawing;
using System.Drawing.Imaging;
using System.Net.Sockets;

using SingleSurvey;

using HCollector.FunctionClass;

using FCollector.Controls;

using FCollector;
using FCollector.DataStruct;

using FDeviceConnect;
using FDeviceDriver;
using FDeviceDriver.DataStruct;
using FProjectTask;
using FSurvey;

using FReport;
using FSurveyLib;
using FCollector.Functions;
using FResult;
using EnvirCollector;

namespace IFlow
{
    /// <summary>
    /// 主界面窗体
    /// </summary>
    public partial class MainForm : Form
    {
        #region 操作

        #region 工程管理保存处理

#if REPEAT_OF_FULLER_COPY // IFowTask_OnSurveyStatusChange, IFowTask_OnReferTypeChange: the fuller copy in 010 MainForm.cs is built
        [MethodImpl(MethodImplOptions.NoInlining)]
        void IFowTask_OnSurveyStatusChange(SurveyStatusType obj)
        {
            switch (obj)
            {
                case SurveyStatusType.LoadSurvey:
                    this.tssCollectState.Text = Collector.text.FileLoading;
                    this.tssCollectState.ForeColor = Color.Blue;
                    break;
                case SurveyStatusType.Empty:
                    this.tssCollectState.Text = Collector.text.NewProject;
                    this.tssCollectState.ForeColor = Color.Black;
                    // Turning timer1 off when the project is empty stops periodic work that needs
                    // a loaded survey.
                    timer1.Enabled = false;
                    break;
                case SurveyStatusType.Normal:
                    this.tssCollectState.Text = Collector.text.Ready;
                    this.tssCollectState.ForeColor = Color.Green;
                    // Record is enabled when the device is connected or disconnected but still in
                    // a normal state; with a null device or any other state the record and stop
                    // buttons keep their previous enabled state.
                    if (iflowDevice != null &&
                        (iflowDevice.DataAnalyzer.DeviceState == DeviceState.NormalDisConnected ||
                         iflowDevice.DataAnalyzer.DeviceState == DeviceState.NormalConnected))
                    {
                        tsbRecord.Enabled = true;
                        tsbStopSend.Enabled = false;
                    }
                    break;
                case SurveyStatusType.RecordEnd:
                    this.tssCollectState.Text = Collector.text.DeviceIdle;
                    this.tssCollectState.ForeColor = Color.Blue;
                    if (iflowDevice != null && iflowDevice.DataAnalyzer.DeviceState == DeviceState.NormalConnected)
                    {
                        tsbRecord.Enabled = true;
                        tsmiRecord.Enabled = true;
                        tsmiStopSend.Enabled = false;
                        tsbStopSend.Enabled = false;
                    }
                    break;
                case SurveyStatusType.RecordStart:
                    this.tssCollectState.Text = Collector.text.Recording;
                    this.tssCollectState.ForeColor = Color.Blue;
                    // While recording, both record and stop commands are disabled, so recording
                    // cannot be restarted or stopped from these items during this state.
                    if (iflowDevice != null && iflowDevice.DataAnalyzer.DeviceState == DeviceState.NormalConnected)
                    {
                        tsbRecord.Enabled = false;
                        tsmiRecord.Enabled = false;
                        tsmiStopSend.Enabled = false;
                        tsbStopSend.Enabled = false;
                    }
                    break;
            }
            // The result command is disabled only while a file is loading and re-enabled for every
            // other status, including ones the switch above does not handle.
            if (obj == SurveyStatusType.LoadSurvey)
            {
                tsbResult.Enabled = false;
                tsmiResult.Enabled = false;
            }
            else
            {
                tsbResult.Enabled = true;
                tsmiResult.Enabled = true;
            }
            // The title bar is refreshed after every status change so it always shows the current
            // project state.
            ShowProjectInfoInWindowsFormTittle();
        }

        /// <summary>
        /// 工程信息改变的时候
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void IFowTask_OnReferTypeChange(ReferType obj)
        {
            ColorHelpers referState = new ColorHelpers();
            referState.obj = obj;
            referState.OwnerForm = this;
            // The handler is posted with BeginInvoke only when raised off the UI thread; when it
            // is raised on the UI thread nothing is done, so the reference colour is not updated
            // in that case.
            if (this.InvokeRequired == true)
                this.BeginInvoke(new EventHandler(referState.HandleReferenceClick));
        }
#endif
        #endregion

        #region 一些设置加载函数

        /// <summary>
        /// 从配置文件中获取路径配置信息
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void GetLastPathsInfo()
        {
            LastConfig lastCfg = new LastConfig(Path.Combine(Application.StartupPath, "Config.ini"));
            // Each read passes the current value as the default, so a missing key leaves the
            // existing path unchanged.
            IFlowSys.DSPCachePath = lastCfg.ReadString("Cache", "DSP", IFlowSys.DSPCachePath);
            IFlowSys.FPGACachePath = lastCfg.ReadString("Cache", "FPGA", IFlowSys.FPGACachePath);
            IFlowSys.OpenFileInitPath = lastCfg.ReadString("OpenPath", "ProjectFilePath", IFlowSys.OpenFileInitPath);
            IFlowSys.OpenSurveyFileInitPath = lastCfg.ReadString("OpenPath", "SurveyFilePath", IFlowSys.OpenSurveyFileInitPath);
        }

        /// <summary>
        /// 从配置文件中获取电源缓存设置
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void GetCacheSetting()
        {
            // Read where the cache settings form (018 CacheSettingForm) writes them.
            LastConfig lastCfg = new LastConfig(Application.StartupPath + @"\DataCfg.ini");
            // These three settings have an empty-string default, so a missing key makes Convert
            // throw a FormatException instead of falling back; DataCfg.ini must hold CacheMaxPingSum,
            // ClearCacheMethd and UseCache for this to succeed.
            iFlowWareSetting.CacheMaxPingSum = Convert.ToInt32(lastCfg.ReadString("Warehouse", "CacheMaxPingSum", ""));
            iFlowWareSetting.ClearCacheMethd = Convert.ToInt32(lastCfg.ReadString("Warehouse", "ClearCacheMethd", ""));
            iFlowWareSetting.UseCache = Convert.ToBoolean(lastCfg.ReadString("Warehouse", "UseCache", ""));
        }

        /// <summary>
        /// 往软件的配置文件中写入路径信息
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void SaveLastPathsInfo()
        {
            // Only the two cache paths are written back; the open-file paths read in
            // GetLastPathsInfo are not saved here.
            LastConfig lastCfg = new LastConfig(Path.Combine(Application.StartupPath, "Config.ini"));
            lastCfg.INIWriteValue("Cache", "DSP", IFlowSys.DSPCachePath);
            lastCfg.INIWriteValue("Cache", "FPGA", IFlowSys.FPGACachePath);
        }
        #endregion

        #region 项目相关处理

        /// <summary>
        /// 设置工程文件的目录名和文件名
        /// </summary>
#if REPEAT_OF_FULLER_COPY // InitProjectInfo: the fuller copy in 010 MainForm.cs is built
        [MethodImpl(MethodImplOptions.NoInlining)]
        void InitProjectInfo()
        {
            //先给工程文件目录名和文件名这两个变量默认指定好路径
            HCollector.DataSturct.HiMaxSys.CurrentCoord = "WGS-84";

            HCollector.DataSturct.HiMaxSys.GeoPathDirectoy = Path.Combine(Application.StartupPath, @"Config");
            // Creates the Config folder under the startup path if it does not exist so the ellipse
            // files below have a place to live.
            if (!Directory.Exists(HCollector.DataSturct.HiMaxSys.GeoPathDirectoy))
            {
                Directory.CreateDirectory(HCollector.DataSturct.HiMaxSys.GeoPathDirectoy);
            }

            if (!Directory.Exists(CTools.GetConfigPath()))
            {
                CTools.CreateCurrentFolder("Config");
            }
            HCollector.DataSturct.HiMaxSys.DefaultDamPath =
                Path.Combine(HCollector.DataSturct.HiMaxSys.GeoPathDirectoy, "EllipseN1980WGS84.ell");

            // The projects folder must exist before the Projects.tab path inside it is used.
            if (!Directory.Exists(HCollector.DataSturct.HiMaxSys.ProjectsDirectoy))
                Directory.CreateDirectory(HCollector.DataSturct.HiMaxSys.ProjectsDirectoy);
            HCollector.DataSturct.HiMaxSys.ProjectsTabFilePath = Path.Combine(HCollector.DataSturct.HiMaxSys.ProjectsDirectoy, "Projects.tab");



            IFlowSys.SoftwareVersion = Application.ProductName + "  Ver" + Application.ProductVersion;
            HCollector.DataSturct.HiMaxSys.SoftwareVersion = IFlowSys.SoftwareVersion;

            HCollector.DataSturct.HiMaxSys.EllipseFilePath =
                    Path.Combine(HCollector.DataSturct.HiMaxSys.GeoPathDirectoy, "Ellipse.ell");

            // Both display configurations are loaded from the same DisplayConfig.ini file.
            HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig =
                        new HCollector.DataSturct.DisplayConfig
                            (Path.Combine(Application.StartupPath, "DisplayConfig.ini"));

            IFlowSys.CurrentDispalyConfig =
                new FCollector.Functions.DisplayConfig(Path.Combine(Application.StartupPath, "DisplayConfig.ini"));
        }
#endif
        #endregion

        #region 窗口相关源码

        /// <summary>
        /// 界面窗口加载的时候
        /// </summary>

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MainForm_Load(object sender, EventArgs e)
        {
            // DockPanelSuite shows no window before its panel has a theme (a new panel after resetMainWindows too).
            dockPanel1.Theme = new WeifenLuo.WinFormsUI.Docking.VS2012LightTheme();
            dockPanel1.AllowEndUserDocking = Type.GetType("Mono.Runtime") == null; // DockPanelSuite allows end-user docking only off Mono
            // Under Mono the MDI client area paints over the dock panel: it shows only while the dock panel is hidden (common mode).
            dockPanel1.VisibleChanged += (s, a) => Controls.OfType<MdiClient>().ToList().ForEach(m => m.Visible = !dockPanel1.Visible);
            Controls.OfType<MdiClient>().ToList().ForEach(m => m.Visible = !dockPanel1.Visible);
            DockWindow();
            SetfFormView();

            InitVertion();
            InitToolStripItems(this.toolStrip1.Items, 1, projectInfo.newProject.Enabled);

            // All three unit items are cleared first so that at most one ends up checked; an
            // unknown unit leaves none checked.
            this.tsmiUnitNautical.Checked = false;
            this.tsmiUnitMetric.Checked = false;
            this.tsmiUnitCustom.Checked = false;
            if (IFlowSys.IFowTask.Unittype == UnitType.Nautical)
            {
                this.tsmiUnitNautical.Checked = true;
            }
            else if (IFlowSys.IFowTask.Unittype == UnitType.Metric)
            {
                this.tsmiUnitMetric.Checked = true;
            }
            else if (IFlowSys.IFowTask.Unittype == UnitType.Custom)
            {
                this.tsmiUnitCustom.Checked = true;
            }

            Rectangle barBounds = this.tslBarSpace.Bounds;
            Point barLocation = barBounds.Location;
            // The toolbar-space label's bounds are relative to its toolstrip, so both container
            // offsets are added to place the playback bar over it in form coordinates; for example
            // a label at X 40 in a toolstrip at X 10 inside a panel at X 200 gives X 250.
            barLocation.X = barLocation.X + this.tspexTop.Location.X + this.pnlTopCenter.Location.X;
            barLocation.Y = barLocation.Y + this.tspexTop.Location.Y + this.pnlTopCenter.Location.Y;
            this.tbPlyabackBar.Location = barLocation;
            this.tbPlyabackBar.Width = this.tslBarSpace.Width;
            this.tbPlyabackBar.Height = this.tslBarSpace.Height;

            // Language 0 checks Chinese; any other value checks English.
            if (IFlowSys.CurrentLanguage == 0)
            {
                this.tsmChinese.Checked = true;
            }
            else
            {
                this.tsmEnglish.Checked = true;
            }
            ShowLogFile();

            //发行版（判断是否禁用某些功能）
            if (!iFlowWareSetting.DeveloperMode)
            {
                ReleaeVersionForbidden();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void ShowLogFile()
        {
            #region 打开的历史工程信息和日志信息
            // Keeps at most 5 recent projects; index 0 is used as the most recently opened path.
            recentFile = new RecentFile(historyFilePath, 5);
            historyFilePathArr = recentFile.GetFileStringList();
            if (historyFilePathArr.Length > 0)
            {
                //设置查找文件的默认路径将最近打开的那个路径信息
                IFlowSys.OpenFileInitPath = historyFilePathArr[0];
            }
            else
            {
                // With no history, the open dialog starts in the projects folder.
                IFlowSys.OpenFileInitPath = HCollector.DataSturct.HiMaxSys.ProjectsDirectoy;
            }
            DisplayHistoryPath();
            #endregion
        }
        /// <summary>
        /// 显示历史工程路径
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void DisplayHistoryPath()
        {
            #region 显示出最近打开过的工程文件，以供选择
            // Items are removed from the end so that the remaining indexes stay valid while
            // deleting.
            for (int index = this.tsmiOpenProject.DropDownItems.Count - 1; index >= 0; index--)
            {
                this.tsmiOpenProject.DropDownItems.RemoveAt(index);
            }
            ToolStripMenuItem menuItem;
            foreach (string fileName in historyFilePathArr)
            {
                menuItem = new ToolStripMenuItem();
                // The menu shows only the file name, and the full path goes in the tooltip so
                // entries with the same name can still be told apart.
                menuItem.Text = Path.GetFileName(fileName);
                menuItem.ToolTipText = fileName;
                menuItem.Click += new System.EventHandler(this.MenuItem_Click);
                this.tsmiOpenProject.DropDownItems.Add(menuItem);
            }
            #endregion
        }
        #endregion

        #region 菜单和按钮处理
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MenuItem_Click(object sender, EventArgs e)
        {
            #region 单击菜单项弹出工程
            // Opening another project is refused while recording is running, so the live survey is
            // not replaced mid-record.
            if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.RecordStart)
            {
                MessageBox.Show(Collector.text.RecordingCannotOpen);
                return;
            }
            ToolStripMenuItem clickedItem = (ToolStripMenuItem)sender;
            int i = clickedItem.Owner.Items.IndexOf(clickedItem);
            // The index is the item's position in the drop-down, which matches historyFilePathArr
            // because the menu was built from that array in the same order; a missing entry is
            // removed below from both, so later items keep their paths.
            if (File.Exists(historyFilePathArr[i]))
            {
                FProjectTask.ProjectTask.OpenCurrSurveyProject(projectInfo, historyFilePathArr[i]);
            }
            else
            {
                // The menu item and its historyFilePathArr entry are removed; the recent-file list
                // keeps the missing path, so it shows again the next time the list is read.
                this.tsmiOpenProject.DropDownItems.RemoveAt(i);
                historyFilePathArr = historyFilePathArr.Where((p, k) => k != i).ToArray();
                MessageBox.Show(Collector.text.FileNotExist);
            }
            #endregion
        }
        #endregion

        #region 子窗口状态变化处理

        /// <summary>
        /// 窗口状态改变的时候
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowNMEA_formState()
        {
        }

        /// <summary>
        /// 窗口状态改变的时候
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowBottomForm_formState()
        {
        }

        /// <summary>
        /// 窗口状态改变的时候
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CompassCorrectTable_formState()
        {
        }

        /// <summary>
        /// 窗口状态改变的时候
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BeamCorrectTable_formState()
        {
        }
        #endregion

        /// <summary>
        /// 关闭窗口方法
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProjectInfo_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        #endregion
    }
}
