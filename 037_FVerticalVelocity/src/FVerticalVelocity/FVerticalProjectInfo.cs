/*
 * Hosts the project panel, a window with a checkbox tree of project nodes, and keeps it bound to
 * one survey line manager. The constructor builds the designer controls first, then binds the
 * manager and prepares the tree, because tree setup reads designer-created nodes. When the manager
 * reports a current-line change, or the language is re-initialised, the shared selected-line index
 * goes back to 0, with the reset marshalled onto the UI thread once a handle exists. The public
 * events and delegates let the host react to project and playback actions.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using FCollector.Controls;
using FCollector.DataStruct;
using FCollector.Functions;
using FProjectTask;
using FSurveyLib;
namespace FVerticalVelocity
{
    public partial class FVerticalProjectInfo : BaseWindow
    {
        private FSurveyLineManager surveyLineManager;
        public event Action InitNewProjectAndLoading;
        public event Action StopDataAutoPalying;
        public event Action OnProjectChange;
        public event Action<FSurveyLine, bool> ShowOrClosePlayForm;
        public event Action CloseCurProject;
        private FProjectTask.Configuration configure;
        private string measureName;
        private string lineName;
        /// <summary>
        /// Static, so every instance of this panel shares one selected index and flag.
        /// </summary>
        private static int selectedlineindex;
        private static int selectedFlag;
        private IProgressBar loadingBar;
        public RecentFile recentFile;
        private Thread thread;
        /// <summary>
        /// Wired to ShowLoadingInfo in the constructor.
        /// </summary>
        private event SendLoadingInfo sendLoadingInfo;
        public Action SendSurveyManageClose;
        public Action<bool> CloseAndDeviceConn;
        /// <summary>
        /// The history file sits under the application folder, so the panel needs write access
        /// there to record recent projects. It is the file the new-project dialog (030's
        /// OutPutFileOption) writes, so new and opened projects share one list.
        /// </summary>
        public string historyFilePath = Application.StartupPath + System.IO.Path.DirectorySeparatorChar + "HistoryFiles";

        private IContainer components;
        private TreeView projectTreeView;
        public ToolStripButton tsnOpenProject;
        private ToolStripPanel tspTop;
        public ToolStrip toolStrip1;
        private ContextMenuStrip contextMenuStrip;
        public ToolStripButton newProject;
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
        public ToolStripButton tsbQuickProject;

        public FVerticalProjectInfo(FSurveyLineManager surveyManager)
        {
            loadingBar = new IProgressBar();
            // Must run before SetLineManager and InitTreeViewList, since those use the tree view
            // and its nodes created here.
            InitializeComponent();
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            SetLineManager(surveyManager);
            InitTreeViewList();
            sendLoadingInfo += ShowLoadingInfo;
            // Subscribes to a static event, so checked-line updates reach this panel from code
            // that holds no reference to it.
            IFlowSys.OnCheckedLineName += UpdateLineCheckedStatus;
        }

        /// <summary>
        /// Binds user32 SendMessage with a TVITEM passed by reference, for sending item messages
        /// straight to a native tree-view handle.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, ref TVITEM lParam);
        /// <summary>
        /// Needs a root node with at least two children; otherwise the Nodes indexing below throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private void InitTreeViewList()
        {
            projectTreeView.NodeMouseDoubleClick += NodeMouseDoubleClick;
            projectTreeView.NodeMouseClick += new TreeNodeMouseClickEventHandler(ProjectTreeView_NodeMouseClick);
            projectTreeView.Nodes[0].Expand();
            projectTreeView.CheckBoxes = true;
            projectTreeView.CheckBoxes = true;
            // With OwnerDrawAll, treeView_DrawNode paints each node in full, including its text
            // and check state.
            projectTreeView.DrawMode = TreeViewDrawMode.OwnerDrawAll;
            projectTreeView.DrawNode += new DrawTreeNodeEventHandler(treeView_DrawNode);

            projectTreeView.Nodes[0].StateImageIndex = 6;
            projectTreeView.Nodes[0].Nodes[0].StateImageIndex = 6;
            projectTreeView.Nodes[0].Nodes[1].StateImageIndex = 6;

            projectTreeView.AfterCheck += new TreeViewEventHandler(CheckBox_Click);
        }
        /// <summary>
        /// A null manager is ignored and the current binding stays. Unsubscribing before
        /// subscribing keeps one handler even when the same manager is passed twice: remove then
        /// add leaves exactly one.
        /// </summary>
        public void SetLineManager(FSurveyLineManager manager)
        {
            if (manager != null)
            {
                if (surveyLineManager != null)
                {
                    surveyLineManager.OnCurLineChange -= SurveyLineManager_OnCurLineChange;
                    surveyLineManager = null;
                }
                surveyLineManager = manager;
                surveyLineManager.OnCurLineChange += SurveyLineManager_OnCurLineChange;
            }
        }

        /// <summary>
        /// Resets immediately, then again on the UI thread through Invoke, which blocks the raising
        /// thread until the UI thread has run the lambda.
        /// </summary>
        private void SurveyLineManager_OnCurLineChange(FSurveyLine obj)
        {
            selectedlineindex = 0;
            // Invoke throws while no window handle exists, so before the panel is shown only the
            // direct reset happens.
            if (!IsHandleCreated)
                return;
            this.Invoke(new EventHandler((a, b) =>
            {
                try
                {
                    selectedlineindex = 0;
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                }
            }));
        }
        /// <summary>
        /// Applies the same selection reset as a current-line change, with the same early return
        /// before the handle exists.
        /// </summary>
        public void LanguageInit()
        {
            selectedlineindex = 0;
            if (!IsHandleCreated)
                return;
            this.Invoke(new EventHandler((a, b) =>
            {
                try
                {
                    selectedlineindex = 0;
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                }
            }));
        }
    }
}
