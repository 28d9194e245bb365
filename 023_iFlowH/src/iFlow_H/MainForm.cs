/*
 * Builds and runs the main window of a data-collection application. It holds the device objects,
 * the docked view windows, the playback state and the export helpers. The constructor first
 * creates its helper objects and then the designer controls. It then loads the device parameters
 * from a file under the startup path, falling back to saving them there if loading throws. It then
 * applies system settings, fills the status bar and optionally registers hotkeys. On Load the view
 * windows are docked in a fixed arrangement, and start/stop stay disabled while no device object
 * exists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using System.Threading;
using iHCollector.Controls;
using System.Resources;
using solteRioDriver;
using solviRio;
using iHCollector.DataStruct;
using iHCollector.Functions;
using solteRio;
using Microsoft.Win32;
using System.Drawing;
using solteRio.DataPut;
using System.Text;
using HCollector.DataSturct;
using FCollector.DataStruct;

namespace iFlow_H
{
    public partial class MainForm : Form
    {
        #region 成员变量

        //主线调查线
        private HSurveyLineManager surveyManager;
        private HSurveyLine surveyLine;
        /// <summary>
        /// Subscriptions are stored in the private pd19Handler delegate, so code inside the form
        /// raises the event by invoking that field rather than the event itself.
        /// </summary>
        public event SendSerialPortDatas SendPD19Datas
        {
            add { pd19Handler += value; }
            remove { pd19Handler -= value; }
        }
        /// <summary>
        /// Same pattern as SendPD19Datas, backed by pd23Handler.
        /// </summary>
        public event SendSerialPortDatas SendPD23Datas
        {
            add { pd23Handler += value; }
            remove { pd23Handler -= value; }
        }
        /// <summary>
        /// Subscribers are combined into completionAction, which the form invokes itself.
        /// </summary>
        public event System.Action ProjectCreateCompleted
        {
            add { completionAction += value; }
            remove { completionAction -= value; }
        }
        
        //回放线程
        Thread thread;
        //回放状态 true正在回放
        bool playing = false;
        /// <summary>
        /// Stays null until a device is set up; MainForm_Load checks it to decide whether the start
        /// and stop commands can be used.
        /// </summary>
        QuadatiaHIFlow adcpDevice = null;
        //水位计指针
        QuadatiaWaterLevel levelDevice = null;

        SounderDevice sounderSetting = null;//声速仪

        /// <summary>
        /// Allocated with three empty slots in the constructor; each element is null until a device
        /// object is placed in it.
        /// </summary>
        QuadatiaHIFlow_Output[] OutputDevice;
        //快键键
        HotKey hotkey;
        //实时剖面信息、GPS信息帧
        List<HPD0Info> HPD0InfoList;
        //断面强制平均功能
        AverageFunction averageFunction;

        //各个窗口
        SpeedContourForm speedContourForm;
        ProfileTableForm profileTableForm;
        ParameterForm parameterForm;
        EchoForm echoForm;
        InstantSpeedForm instantSpeedForm;
        DepthForm depthForm;
        TimeVelocityForm timeVelForm;
        FlowDataForm flowDataForm;
        solviRio.SystemSet.ProjectInfo projectInfo;

        solteRio.MonitorForm monitorForm;
        //矢量图
        VelocityVectorForm velocityVectorForm;

        //报表
        ReportForm reportForm;
        //时间序列
        ShowPD19Data showPD19Data;

        HDataProcess classicOutput = null;
        TimeSeriesForm timeSeriesForm;
        PitchRollForm pitchRollForm;
        VelForm velForm;
        TemperatureForm temperatureForm;
        TransducerDraftForm transducerDraftForm;

        //外部数据输出
        solteRio.DataPut.OutDataPort[] outDataPorts;
        /// <summary>
        /// Backing delegates for the three custom events; each stays null until a handler is added,
        /// so it must be null-checked before being invoked.
        /// </summary>
        private SendSerialPortDatas pd19Handler;
        private SendSerialPortDatas pd23Handler;
        private System.Action completionAction;

        /// <summary>
        /// Starts at the Unix epoch (1970-01-01 00:00:00), set in the constructor.
        /// </summary>
        DateTime firstPingTime;

        #region 字典保存各个窗体对应的菜单项
        /// <summary>
        /// Pairs each menu item with the docked window it shows or hides.
        /// </summary>
        Dictionary<ToolStripMenuItem, DockContent> MenuitemForm;
        #endregion

        StringBuilder sbAVG = new StringBuilder();



        /// <summary>
        /// 是否是在页面设置界面
        /// </summary>
        bool isInPageSetting = false;
        /// <summary>
        /// Used together with isInPageSetting and printImage by the printing and page-setup
        /// commands.
        /// </summary>
        DockContent activeContent = null;
        Bitmap printImage;

        #region 变量


        /// <summary>
        /// Set in the constructor to the startup path joined with a resource string.
        /// </summary>
        public string historyFilePath;
        public string[] historyFilePathArr;
        iHCollector.Functions.PrintFunction printer;
        #endregion
        #endregion

        #region 控件

        private IContainer components;
        private MenuStrip menuMain;
        private ToolStripMenuItem tsmFile;
        private ToolStripMenuItem tsmSet;
        private ToolStripMenuItem tsmShow;
        private ToolStripMenuItem tsmCollect;
        private ToolStripMenuItem tsmCheck;
        private ToolStripMenuItem tsmConnect;
        private ToolStripMenuItem tsmStart;
        private ToolStripMenuItem tsmStop;
        private ToolStripMenuItem tsmImage;
        private ToolStripMenuItem tsmTable;
        private ToolStripMenuItem tsmSpeedImage;
        private ToolStripMenuItem tsmParameter;
        private ToolStripMenuItem tsmProfileTable;
        private ToolStripMenuItem tsmProject;
        private ToolStrip toolStrip1;
        private StatusStrip statusStripMain;
        private ToolStripMenuItem tsmNewProject;
        private ToolStripMenuItem tsmOpenProject;
        private ToolStripMenuItem tsmEcho;
        private ToolStripButton tsConnect;
        private ToolStripButton tsbCreateProject;
        private ToolStripButton tsbStart;
        private ToolStripButton tsbStop;
        private ToolStripButton tsbLast;
        private ToolStripButton tsbFirst;
        private ToolStripButton tsbNext;
        private ToolStripButton tsbEnd;
        private ToolStripButton tsbPlay;
        private System.Windows.Forms.Timer timePlay;
        private TrackBar tbFrequency;
        private ToolTip tipFrequency;
        private ToolStripMenuItem tsmVelocity;
        private ToolStripMenuItem tsmDeviceUpgrade;
        private ToolStripMenuItem tsmDepth;
        private ToolStripMenuItem tsmFlow;
        private ToolStripMenuItem tsmHelp;
        private ToolStripMenuItem tsmDefault;
        private ToolStripMenuItem tsmTimeVel;
        private ToolStripMenuItem tsmSerialNum;
        private ToolStripMenuItem tspSet;
        private ToolStripSeparator tssCrossLine;
        private ToolStripMenuItem tsmReport;
        private ToolStripMenuItem tsmASCII;
        private ToolStripStatusLabel tssPath;
        private ToolStripStatusLabel tssCurrentPath;
        private ToolStripStatusLabel tssStatus;
        private ToolStripStatusLabel tssDeviceStatus;
        private ToolStripStatusLabel tssVersion;
        private ToolStripStatusLabel tssVersionNum;
        private ToolStripProgressBar toolStripProgressBar1;
        private ToolStripMenuItem tsmUserGuide;
        private ToolStripMenuItem tsmEquipMonitor;
        private ToolStripMenuItem tsmTimer;
        private ToolStripMenuItem tsmStorageSetter;
        private ToolStripMenuItem tsmUnit;
        private ToolStripMenuItem tsmUnitEn;
        private ToolStripMenuItem tsmUnitPublic;
        private DockPanel dockPanel1;
        private ToolStripTextBox tsbPingNum;
        private ToolStripButton tsbSearch;
        private ToolStripMenuItem tsmVector;
        private ToolStripMenuItem tsmFlowReport;
        private ToolStripMenuItem tsmiFPGA;
        private ToolStripMenuItem tsbLanguage;
        private ToolStripMenuItem tsmChinese;
        private ToolStripMenuItem tsmEnglish;
        private System.Windows.Forms.Timer timer1;
        private ToolStripMenuItem tsmiSerialSend;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem tsmClose;
        private ToolStripMenuItem tsmExist;
        private ToolStripMenuItem tsmSysParam;
        private ToolStripMenuItem tsmiDataCut;
        private ToolStripMenuItem tsmiDeveloperMode;
        private ToolStripMenuItem tsmiUpdateCheck;
        private ToolStripMenuItem tsmPD19;
        private ToolStripMenuItem tsmAVG;
        private ToolStripMenuItem tsmiCacheSetting;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem tsmiTimeSeries;
        private ToolStripMenuItem tsmiPitchRoll;
        private ToolStripMenuItem tsmiVel;
        private ToolStripMenuItem tsmiTemperature;
        private ToolStripMenuItem tsmiTransducerDraft;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem tsmiPrintPreview;
        private ToolStripMenuItem tsmiPageSet;
        private System.Drawing.Printing.PrintDocument printdocument;
        private ToolStripMenuItem tsmiUnitCustom;
        private ToolStripMenuItem tsmiSoftwareTransfer;
        private ToolStripMenuItem tsmiiFlowSoftware;
        private ToolStripMenuItem tsmiiVertical;
        private ToolStripMenuItem tsmiiPostProcessing;
        private ToolStripMenuItem tsmiDataOutput;
        private ToolStripMenuItem stmiVel;
        private ToolStripMenuItem tsmiAreaCaculate;
        private ToolStripMenuItem tsmiVertical;
        private ToolStripMenuItem tsmPressure;
        private ToolStripMenuItem tsmiExcelMerge;
        private ToolStripMenuItem tsmiSpeedMixed;

        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public MainForm()
        {
            // Plain helper objects are created before InitializeComponent, so they exist before
            // any designer-created control or event handler can use them.
            surveyLine = new HSurveyLine();
            historyFilePath = (string)GetStartupPath() + GetResourceString(1754);
            sounderSetting = new SounderDevice();
            hotkey = new HotKey();
            HPD0InfoList = new List<HPD0Info>();
            averageFunction = new AverageFunction();

            //初始化输出设备
            classicOutput = new HDataProcess();
            // Three empty export slots, matching the size of OutputDevice.
            outDataPorts = new OutDataPort[3];

            firstPingTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);

            printer = new PrintFunction();
            OutputDevice = new QuadatiaHIFlow_Output[3];

            // Designer controls such as dockPanel1 and the status labels are null until this call,
            // so every later line that touches a control must stay below it.
            InitializeComponent();
            StartLogging();
            // The parameter file path is the startup folder plus a resource string.
            string deviceParamPath = (string)GetStartupPath() + GetResourceString(1788);
            try
            {
                // If loading from this path throws for any reason, the catch writes the same
                // parameter object back to that path. A missing or unreadable file is therefore
                // replaced instead of stopping startup.
                LoadDeviceParameters(IFlowSys.IFowTask, deviceParamPath);
            }
            catch
            {
                SaveDeviceParameters(IFlowSys.IFowTask, deviceParamPath);
            }
            // dockPanel1 is made visible before the system parameters and status texts are
            // applied.
            dockPanel1.Visible = true;
            InitSysParam();
            tssCurrentPath.Text = (string)GetCurrentProjectPath();
            tssVersionNum.Text = IFlowSys.SoftwareVersion;
            // Writes a device-log entry made of a resource string followed by the version text
            // just placed in the status bar.
            StartDeviceLog($"{GetResourceString(1812)}{tssVersionNum.Text}");
            // Hotkeys are only registered when the UseHotKey setting is on; otherwise the hotkey
            // object is created but left unbound.
            if (iHFlowSys.UseHotKey)
            {
                RegisterAndBindHotKey();
            }
        }
        private void MainForm_Load(object sender, EventArgs e)
        {
            // Docking runs first, so the view windows are in place before the view settings and
            // the log display are applied.
            DockWindow();
            SetfFormView();
            ShowLogFile();
            // With no device object there is nothing to start or stop. Both the menu item and the
            // toolbar button of each command are disabled, keeping the two entry points
            // consistent.
            if (adcpDevice == null)
            {
                tsmStart.Enabled = false;
                tsbStart.Enabled = false;
                tsmStop.Enabled = false;
                tsbStop.Enabled = false;
            }
            // A language value of 0 checks the Chinese menu item; any other value checks English.
            if (iHFlowSys.CurrentLanguage == 0)
                tsmChinese.Checked = true;
            else
                tsmEnglish.Checked = true;
            // Outside developer mode, ReleaeVersionForbidden is called to restrict the interface.
            if (!iHFlowWareSetting.DeveloperMode)
            {
                ReleaeVersionForbidden();
            }
            // Assigns the version label again after the other Load steps, so it shows
            // IFlowSys.SoftwareVersion once loading finishes.
            tssVersionNum.Text = IFlowSys.SoftwareVersion;
        }

        /// <summary>
        /// Keeps the equipment-monitor menu check mark in step with whether the monitor window is
        /// visible.
        /// </summary>
        private void MonitorForm_formState()
        {
            // Returns early when the monitor window was never created or has been closed and
            // disposed, leaving the check mark unchanged.
            if (monitorForm == null || monitorForm.IsDisposed)
            {
                return;
            }
            tsmEquipMonitor.Checked = monitorForm.Visible;
        }

        #region 窗口停靠函数

        /// <summary>
        /// 窗体初始停靠函数
        /// </summary>
        private void DockWindow()
        {
            // Layout is suspended so that the many Show calls below do not each trigger a
            // re-layout; the matching ResumeLayout at the end performs a single layout pass.
            dockPanel1.SuspendLayout(true);
            // The order matters because each later window docks into the Pane of one shown
            // earlier. speedContourForm must exist first, then instantSpeedForm takes 0.55 of its
            // pane at the top. timeVelForm takes half of instantSpeedForm's pane.
            // velocityVectorForm and echoForm then split the right half of those panes.
            speedContourForm.Show(dockPanel1, DockState.Document);
            instantSpeedForm.Show(speedContourForm.Pane, DockAlignment.Top, 0.55);
            timeVelForm.Show(instantSpeedForm.Pane, DockAlignment.Top, 0.5);
            flowDataForm.Show(dockPanel1, DockState.Document);
            velocityVectorForm.Show(timeVelForm.Pane, DockAlignment.Right, 0.5);
            echoForm.Show(instantSpeedForm.Pane, DockAlignment.Right, 0.5);
            profileTableForm.Show(dockPanel1, DockState.Document);
            depthForm.Show(dockPanel1, DockState.Document);
            timeSeriesForm.Show(dockPanel1, DockState.Document);
            // The parameter window is docked on the left, and projectInfo then takes the bottom
            // 0.4 of the parameter window's pane.
            parameterForm.Show(dockPanel1, DockState.DockLeft);
            // In the DockPanel library a portion below 1 is a fraction of the panel width, so the
            // left dock area is about 17% wide.
            parameterForm.DockPanel.DockLeftPortion = 0.17;
            projectInfo.Show(parameterForm.Pane, DockAlignment.Bottom, 0.4);
            // The PD19 window is created as a floating panel and then hidden at once. It exists in
            // the dock panel and can be shown later without being placed again.
            FloatPanelShow(showPD19Data);
            showPD19Data.IsHidden = true;
            // The speed contour window is activated and raised last, so it is the visible document
            // when the form first appears.
            speedContourForm.Activate();
            speedContourForm.BringToFront();
            dockPanel1.ResumeLayout(true, true);
        }
        #endregion


    }
}
