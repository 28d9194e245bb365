/*
 * Hosts the project tree window. The constructor creates the progress bar ahead of the
 * designer-built controls, turns on double-buffered painting, hides the close button, attaches the
 * survey line manager and fills the tree. It then subscribes to its own loading-info event and to
 * the static IFlowSys line-checked notification. The window icon is swapped only when the flow
 * type is 驱动. Outside code connects to this window through the public events and Action fields
 * declared here.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using FCollector;
using FCollector.Controls;
using FCollector.DataStruct;
using FCollector.Functions;
using FSurveyLib;

namespace FProjectTask {
    /// <summary>
    /// Tree形式选择本条测线浏览或者采集数据
    /// </summary>
    public partial class ProjectInfo : BaseWindow {
        private FSurveyLineManager surveyLineManager;
        public event Action InitNewProjectAndLoading;
        public event Action StopDataAutoPalying;
        public event Action RequestStopSending;
        public event Action OnProjectChange;

        public event Action<FSurveyLine, bool> ShowOrClosePlayForm;
        public event Action CloseCurProject;
        public event Action OnOpenPDDataForm;

        Configuration configure;
        private int measureIndex;
        private string lineName;
        /// <summary>
        /// Static, so the selected line index and flag are shared by every ProjectInfo instance
        /// rather than kept per window.
        /// </summary>
        private static int selectedlineindex;
        private static int selectedFlag;
        IProgressBar loadingBar;//进度条
        public RecentFile recentFile;
        Thread thread;
        public Action SendSurveyManageClose;

        //向CheckBox的Item所在的TVITEM结构发送消息以便获得点击Item的信息。
        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, ref TVITEM lParam);
        public Action<bool> CloseAndDeviceConn;
        /// <summary>
        /// Joins the startup folder and "HistoryFiles" with the platform separator, e.g. a startup
        /// folder of C:\App gives C:\App\HistoryFiles.
        /// </summary>
        public string historyFilePath = Application.StartupPath + Path.DirectorySeparatorChar + "HistoryFiles";
        //多控接收线程加载进度

        private event SendLoadingInfo sendLoadingInfo;
        bool IsSelfCreated = false;

        private System.ComponentModel.IContainer components = null;
        private TreeView projectTreeView;
        public ToolStripButton tsnOpenProject;
        private ToolStripPanel tspTop;
        public ToolStrip toolStrip1;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripButton tsbDelLine;
        private ToolStripMenuItem tsmDataSegment;
        private ToolStripMenuItem tsmSaveAs;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem newLine;
        private ToolStripMenuItem deleteLine1;
        private ToolStripMenuItem deleteLine;
        private ToolStripMenuItem tsmAverage;
        private ToolStripMenuItem tsmOperaReset;
        private ToolStripMenuItem tsmiMBDetect;
        public ToolStripButton newProject;
        public ToolStripButton tsbQuickProject;

        public ProjectInfo(FSurveyLineManager surveyManager) {
            // Created before InitializeComponent, so the bar already exists when the designer code
            // runs.
            loadingBar = new IProgressBar();
            InitializeComponent();
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | //Winow初始化刷新可以解决小灰点的问题
                           ControlStyles.AllPaintingInWmPaint | //Winow初始化刷新可以解决小灰点的问题
                           ControlStyles.DoubleBuffer,
                            true);
            // Applies the style bits set just above to the window.
            this.UpdateStyles();
            this.CloseButtonVisible = false;
            this.SetLineManager(surveyManager);
            InitTreeViewList();
            sendLoadingInfo += new SendLoadingInfo(ShowLoadingInfo);//多控线程返回接收数据时加载过程
            // The handler is attached to a static event, so IFlowSys keeps a reference to this
            // window for as long as the subscription lasts.
            IFlowSys.OnCheckedLineName += UpdateLineCheckedStatus;//监听驱动
            // In any other flow type the window keeps the icon it already had.
            if (IFlowSys.iFlowTypeDsg == iFlowTypeDsg.驱动) {
                this.Icon = GetHydroFlowResource();
            }
        }
    }
}
