/*
 * Sets up the main window's shared state and wires its docked display windows together. The
 * constructor builds the controls, starts the day's logger and creates the application manager
 * with its ray-trace and file-loading handlers. It then creates the print helper, applies
 * parameters and hotkeys, hooks the logging events and allocates unmanaged buffers held in static
 * IFlowSys fields. On load the form ticks the current language, docks every display window into
 * dockPanel1 and shows the version. A new project replaces the manager and passes it the chosen
 * file paths; CloseAllContents detaches and clears the docked windows.
 */
using FCollector.DataStruct;
using FCollector.Functions;
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.ComponentModel;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using iPCollector;
using iPCollector.Functions;
using PrintFunction = iPCollector.Functions.PrintFunction;
using iPCollector.DataStruct;
using iPDataProcess.Function;
using iPDataProcess.Controls;
using iPDataProcess.Controls.SystemSet;
using iPDataOutput;
using WeifenLuo.WinFormsUI.Docking;

namespace brateZaProcessing
{
    /// <summary>
    /// 主窗体
    /// </summary>
    public partial class MainForm : System.Windows.Forms.Form
    {
        #region 全局变量

        #region 项目管理相关变量

        /// <summary>
        /// 应用程序管理器
        /// </summary>
        private brateZaManager PostManger;

        /// <summary>
        /// 项目管理器界面
        /// </summary>
        private ProjectMangerForm projectMangerForm;

        /// <summary>
        ///  传感器属性界面
        /// </summary>
        private PropertiesForm propertiesForm;

        #endregion

        #region 时均显示相关变量
        /// <summary>
        /// 时均图界面
        /// </summary>
        private TimeSeriesForm timeSeriesForm;

        /// <summary>
        /// 时均图控件
        /// </summary>
        private TimeSeriesTable timeSeriesTable;

        /// <summary>
        /// 剖面平均界面
        /// </summary>
        private DataAvgTable dataAvgTable;

        /// <summary>
        /// 雷达图界面
        /// </summary>
        private RadarChart radarChart;

        /// <summary>
        /// 流速矢量图界面
        /// </summary>
        private VectorChart vectorChart;

        /// <summary>
        /// 流速图形窗口
        /// </summary>
        private ChartVelForm chartVelForm;

        /// <summary>
        /// 流向图形窗口
        /// </summary>
        private ChartDirForm chartDirForm;

        /// <summary>
        /// 深度图形窗口
        /// </summary>
        private ChartDepthForm chartDepthForm;

        /// <summary>
        /// 剖面平均表格界面
        /// </summary>
        private ProfileTableForm profileTableForm;

        /// <summary>
        /// 流速流向显示窗口
        /// </summary>
        private VelocityTableForm velocityTableForm;
        /// <summary>
        /// 流速玫瑰图窗口
        /// </summary>
        private VelocityRoseForm velocityRoseForm;

        /// <summary>
        /// Dictionary keyed by menu item, with the DockContent window for that item as its value.
        /// </summary>
        private Dictionary<ToolStripMenuItem, DockContent> MenuitemForm;
        #endregion

        #region 数据处理相关变量
        private DataCalculator Calculator;
        #endregion

        #region 热键相关变量
        /// <summary>
        /// Created with the form, but the constructor only registers and binds it when
        /// brateZaSys.getInstance.UseHotKey is true.
        /// </summary>
        private HotKey hotkey = new HotKey();
        #endregion

        /// <summary>
        /// 当前dockForm界面
        /// </summary>
        private DockContent activeContent;

        #region 打印相关变量
        private Bitmap printImage;
        private bool isInPageSetting;
        /// <summary>
        /// Created in the constructor, after the first manager is set up.
        /// </summary>
        private PrintFunction printer;
        #endregion

        #region 委托及事件
        /// <summary>
        /// The constructor subscribes WriteInfoToLogFile only when IFlowSys.DebugMode is true, so
        /// outside debug mode raising this event writes nothing to the log file through that
        /// handler.
        /// </summary>
        public event Action<string> SendLogInfo;
        /// <summary>
        /// The constructor always subscribes WriteRunningErrInfoToLogFile, so running errors reach
        /// the log file whether or not debug mode is on.
        /// </summary>
        public event Action<string, Exception> SendRunnningErrInfo;
        #endregion

        #region 其他
        private Thread thread;
        #endregion
        #endregion

        #region 界面控件
        private IContainer components;
        private MenuStrip menuMain;
        private ToolStripMenuItem tsmiFile;
        private ToolStripMenuItem tsmiNewProject;
        private ToolStripMenuItem tsmiOpenProject;
        private ToolStripMenuItem tsmiSet;
        private ToolStripMenuItem tsmiConnect;
        private ToolStripMenuItem tsmiUnit;
        private ToolStripMenuItem tsmiUnitEn;
        private ToolStripMenuItem tsmiUnitPublic;
        private ToolStripMenuItem tsmShow;
        private ToolStripMenuItem tsmiDefault;
        private ToolStripMenuItem tsmiProjectMamage;
        private ToolStripMenuItem tsmiImage;
        private ToolStripMenuItem tsmiTable;
        private ToolStripMenuItem tsmiParameter;
        private ToolStripMenuItem tsmiTimeSeriesTable;
        private ToolStripMenuItem tsmiReport;
        private ToolStripMenuItem tsmiASCIIReport;
        private ToolStripMenuItem tsmiFlowReport;
        private ToolStripMenuItem tsmiHelp;
        private ToolStripMenuItem tsmiWareSetting;
        private ToolStripMenuItem tsmiUserGuide;
        private ToolStrip toolStrip1;
        private ToolStripButton tsbDataSet;
        private DockPanel dockPanel1;
        private ToolStripMenuItem tsmiWareVersion;
        private ToolStripMenuItem tsmiDataLoad;
        private ToolStripMenuItem tsmiPrintReview;
        private ToolStripMenuItem tsmiPaperSetting;
        private ToolStripMenuItem tsmiDataOut;
        private ToolStripMenuItem tsmiApplicationClose;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem tsmiProperty;
        private ToolStripMenuItem tsmiOutPut;
        private ToolStripMenuItem tsmiTools;
        private ToolStripMenuItem tsmiRateSet;
        private ToolStripMenuItem tsmiBBTalk;
        private ToolStripMenuItem tsmiMemoryManage;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem tsmiDataUnitExchange;
        private ToolStripMenuItem tsmiCoordinateTransfer;
        private ToolStripMenuItem tsmiProcess;
        private ToolStripMenuItem tsmiDataExtract;
        private ToolStripMenuItem tsmiFileProcess;
        private ToolStripMenuItem tsmiParaSet;
        private ToolStripMenuItem tsmiTimeSeries;
        private ToolStripButton tsbDataLoad;
        private ToolStripButton tsbDataOutPut;
        private ToolStripButton tsbSpeedAvg;
        private ToolStripButton tsbSpeedCollect;
        private ToolStripButton tsbFileProcess;
        private ToolStripMenuItem tsmiTransfer;
        private ToolStripMenuItem tsmiCut;
        private ToolStripMenuItem tsmiCombine;
        private ToolStripMenuItem tsmiVelExtract;
        private ToolStripMenuItem tsmiDepthExtract;
        private ToolStripMenuItem tsmiDataAverageExtract;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel tssVersion;
        private ToolStripStatusLabel tssVersionNum;
        private StatusStrip statusStrip1;
        private ToolStripButton tsbCtrlPointAdd;
        private ToolStripMenuItem tsmiCtrlPointAdd;
        private ToolStripMenuItem tsmiRadarVel;
        private ToolStripMenuItem tsmiVectorVelDir;
        private ToolStripMenuItem tsmiVelocity;
        private ToolStripMenuItem tsmiDirection;
        private ToolStripMenuItem tsmiDepth;
        private ToolStripMenuItem tsmiDataAvgTable;
        private ToolStripMenuItem tsmiLanguageSet;
        private ToolStripMenuItem tsmiChinese;
        private ToolStripMenuItem tsmiEnglish;
        private ToolStripMenuItem tsmiProfileAvg;
        private ToolStripMenuItem tsmiCoordSetting;
        private ToolStripMenuItem tsmiVelocityTable;
        private ToolStripMenuItem tsmiRoseVel;
        private ToolStripMenuItem tsmiUpdateCheck;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem tsmiLogInfo;
        private PrintDocument printdocument;
        private ToolStripProgressBar tspbFileLoadingbar;
        private ToolStripMenuItem tsmiSoftwareTransfer;
        private ToolStripMenuItem tsmiiFlowSoftware;
        private ToolStripMenuItem tsmiiFlowH;
        private ToolStripMenuItem tsmiiVertical;
        #endregion


        #region 构造函数
        public MainForm()
        {

            // Must run before anything else here, because the menus, dock panel and status strip
            // used by later steps and by MainForm_Load are created here.
            InitializeComponent();
            // The day's log file is opened first, so that Log and the log window find it.
            StartLogger(GetLogger());

            PostManger = new brateZaManager();
            // These handlers are bound to this first brateZaManager instance. A manager created
            // later for a new project gets them too.
            PostManger.OnLineParamsChanged += new Action<Object, String>(brateZaManagerForm_RayTraceLine);
            PostManger.OnLoadingFile += new Action<int, int>(PostManager_OnLoadingFile);
            printer = new PrintFunction();
            InitParaSet();
            // Hotkeys are optional; when UseHotKey is false the hotkey field stays unregistered.
            if (brateZaSys.getInstance.UseHotKey)
            {
                RegisterAndBindHotKey();
            }
            InitSysParam();

            // Handlers are attached after InitSysParam, so the DebugMode value it leaves in place
            // decides whether info messages are logged.
            if (IFlowSys.DebugMode)
                SendLogInfo += new Action<string>(WriteInfoToLogFile);
            SendRunnningErrInfo += new Action<string, Exception>(WriteRunningErrInfoToLogFile);
            // Allocates the four unmanaged parameter buffers last; DisposeIntPtr frees them.
            InitIntPtr();
        }
        /// <summary>
        /// 主窗口加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainForm_Load(object sender, EventArgs e)
        {


            // Only the Chinese value is tested; any other language value ticks the English item.
            if (IFlowSys.CurrentLanguage == (int)GetLanguage.Chinese)
            {
                tsmiChinese.Checked = true;

            }
            else
            {
                tsmiEnglish.Checked = true;
            }
            // Docking runs before SetfFormView, so the windows are already placed in the panel
            // when that step runs.
            DockWindow();
            SetfFormView();
            tssVersionNum.Text = IFlowSys.SoftwareVersion;
        }
        /// <summary>
        /// Each buffer is sized for four structures of its type, using the marshalled size from
        /// Marshal.SizeOf and not the managed one; for example, a BoatPara that marshals to 40
        /// bytes gives boatParaptr 160 bytes. AllocHGlobal throws OutOfMemoryException if it cannot
        /// allocate.
        /// </summary>
        private void InitIntPtr()
        {
            IFlowSys.boatParaSize = Marshal.SizeOf(typeof(BoatPara));
            IFlowSys.boatParaptr = Marshal.AllocHGlobal(IFlowSys.boatParaSize * 4);
            IFlowSys.flowParaSize = Marshal.SizeOf(typeof(FlowPara));
            IFlowSys.flowParaptr = Marshal.AllocHGlobal(IFlowSys.flowParaSize * 4);
            IFlowSys.baseParaSize = Marshal.SizeOf(typeof(BasePara));
            IFlowSys.baseParaptr = Marshal.AllocHGlobal(IFlowSys.baseParaSize * 4);
            IFlowSys.waterParaSize = Marshal.SizeOf(typeof(WaterPara));//raw水文仪器数据类型
            IFlowSys.waterParaptr = Marshal.AllocHGlobal(IFlowSys.waterParaSize * 4);
        }
        /// <summary>
        /// Frees the four buffers from InitIntPtr. Any exception is shown in a message box and not
        /// rethrown, so a failure here does not stop the caller.
        /// </summary>
        private void DisposeIntPtr()
        {
            try
            {
                Marshal.FreeHGlobal(IFlowSys.baseParaptr);
                Marshal.FreeHGlobal(IFlowSys.waterParaptr);
                Marshal.FreeHGlobal(IFlowSys.boatParaptr);
                Marshal.FreeHGlobal(IFlowSys.flowParaptr);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
        /// <summary>
        /// 新建项目按钮事件，弹出工程管理窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiNewProject_Click(object sender, EventArgs e)
        {
            // The manager is only replaced when the dialog returns OK; on cancel the current
            // project and its handlers stay as they are.
            ProjectManager manager = new ProjectManager();
            if (manager.ShowDialog() == DialogResult.OK)
            {
                // Replaces the manager with a new instance for the new project. The new instance
                // gets the same line-parameter and file-loading handlers, so progress and
                // ray-trace events from it are handled here.
                PostManger = new brateZaManager();
                PostManger.OnLineParamsChanged += new Action<Object, String>(brateZaManagerForm_RayTraceLine);
                PostManger.OnLoadingFile += new Action<int, int>(PostManager_OnLoadingFile);
                // ToList copies the selected paths into a new list before the new manager reads
                // them.
                PostManger.ReadAllFile(manager.PathList.ToList<string>());
            }
        }
        /// <summary>
        /// Places every display window in the dock panel. Layout is suspended while the windows are
        /// added and resumed at the end, so the panel lays out once instead of after each Show.
        /// timeSeriesForm, radarChart, vectorChart and velocityRoseForm may be null and are
        /// skipped; timeSeriesTable, dataAvgTable, profileTableForm, velocityTableForm,
        /// projectMangerForm and propertiesForm are used without a check and must be non-null.
        /// </summary>
        private void DockWindow()
        {
            dockPanel1.SuspendLayout(true);
            // Document windows become tabs in the order they are shown here.
            timeSeriesForm?.Show(dockPanel1, DockState.Document);
            timeSeriesTable.Show(dockPanel1, DockState.Document);
            dataAvgTable.Show(dockPanel1, DockState.Document);
            profileTableForm.Show(dockPanel1, DockState.Document);
            radarChart?.Show(dockPanel1, DockState.Document);
            vectorChart?.Show(dockPanel1, DockState.Document);
            velocityRoseForm?.Show(dockPanel1, DockState.Document);
            velocityTableForm.Show(dockPanel1, DockState.Document);
            // The project manager is the only window docked to the left edge; the properties
            // window is attached to its pane below.
            projectMangerForm.Show(dockPanel1, DockState.DockLeft);
            // Sets the left dock area to 17 percent of the dock panel, measured after
            // projectMangerForm has been docked there.
            projectMangerForm.DockPanel.DockLeftPortion = 0.17;
            // Splits the project manager's pane and puts the properties window below it, taking 40
            // percent of that pane's height.
            propertiesForm.Show(projectMangerForm.Pane, DockAlignment.Bottom, 0.4);
            // Brings the time-series tab to the front, if that window exists; otherwise the last
            // document shown keeps focus.
            timeSeriesForm?.Activate();
            // The two true arguments resume layout and run a pending layout pass at once.
            dockPanel1.ResumeLayout(true, true);
        }
        /// <summary>
        /// Detaches each docked window from the panel by clearing its DockPanel, then drops the
        /// form's references. The three chart windows are detached too, although DockWindow does
        /// not show them. After this call every window field is null, so DockWindow would throw on
        /// the windows it uses without a check until they are created again.
        /// </summary>
        public void CloseAllContents()
        {
            // Windows that may be null are checked before their DockPanel is cleared; the others
            // are assumed to exist.
            projectMangerForm.DockPanel = null;
            propertiesForm.DockPanel = null;
            if (timeSeriesForm != null) timeSeriesForm.DockPanel = null;
            timeSeriesTable.DockPanel = null;
            dataAvgTable.DockPanel = null;
            profileTableForm.DockPanel = null;
            if (radarChart != null) radarChart.DockPanel = null;
            if (vectorChart != null) vectorChart.DockPanel = null;
            velocityTableForm.DockPanel = null;
            if (velocityRoseForm != null) velocityRoseForm.DockPanel = null;
            if (chartVelForm != null) chartVelForm.DockPanel = null;
            if (chartDirForm != null) chartDirForm.DockPanel = null;
            if (chartDepthForm != null) chartDepthForm.DockPanel = null;

            // References are cleared only after every window has been detached, because detaching
            // needs the live objects.
            projectMangerForm = null;
            propertiesForm = null;
            timeSeriesForm = null;
            timeSeriesTable = null;
            dataAvgTable = null;
            profileTableForm = null;
            radarChart = null;
            vectorChart = null;
            velocityTableForm = null;
            velocityRoseForm = null;
            chartVelForm = null;
            chartDirForm = null;
            chartDepthForm = null;
        }
        #endregion
    }
}
