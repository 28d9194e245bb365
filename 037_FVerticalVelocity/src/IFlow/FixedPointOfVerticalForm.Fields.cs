using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DeviceDriver;
using DeviceDriver.GpsDriver;
using FCollector.DataStruct;
using FCollector.Functions;
using FDeviceDriver;
using FSurveyLib;
using FVerticalVelocity;
using WeifenLuo.WinFormsUI.Docking;

namespace IFlow
{
    // Fields, constructor, load and start-up of the form that its members use but none of its files declares;
    // types as the members assign and read them.
    public partial class FixedPointOfVerticalForm
    {
        private System.ComponentModel.IContainer components = null;

        // devices (set from the device container on connect)
        private QuadatiaIFlow iflowDevice;
        private IFlowDevice iflowComSetting;
        private QuadatiaIFlow_Server adcpNetDevice;
        private QuadatiaGpsEx gnssDevice;
        private QuadatiaSounder sounderDevice;
        private QuadatiaCompass mruDevice;

        // sounder depths and their qualities, paired by index; outer GNSS bytes and headings between pings
        private List<double> depthList = new List<double>();
        private List<byte> quality = new List<byte>();
        private List<byte> gnssBuffer = new List<byte>();
        private List<HCollector.DataSturct.HeadingInfo> headingBuffer = new List<HCollector.DataSturct.HeadingInfo>();
        private int pingIndex;
        private int GetSatSTimes;
        private int m_CurIndex;

        private FSurveyLineManager surveyManager;
        private FSurveyLine surveyLine = new FSurveyLine();
        private FSurveyFile surveyFile;
        private FGNSSFile gnssFile;
        private FVerticalProjectInfo projectInfo;

        // the docked views
        private FVerticalSpeedContourForm fVerticalSpeedContourForm;
        private FVerticalProfileForm fVerticalProfileForm;
        private FVerticalSpeedProfileForm fVerticalSpeedProfileForm;
        private FVerticalParameterForm fVerticalParameterForm;
        private FVerticalProfileTable fVerticalProfileTable;
        private FVerticalCollectPrompt fVerticalCollect;
        private Dictionary<ToolStripMenuItem, DockContent> MenuitemForm;

        private System.Windows.Forms.Timer StopSendTimer;
        private RecentFile recentFile;
        private string historyFilePath;
        private string[] historyFilePathArr;

        /// <summary>0: plain window; non-zero: the views are docked in dockPanel1.</summary>
        public int modeFlag = 1;
        private int projectLoadVersion;
        private bool playing;
        private bool isSettingEdge;
        private bool writeKey;
        private bool IsReStop;
        private bool NoSending;
        private bool Verticalyst;
        private bool reopenNewProjectAfterDeviceConnect;

        // backing fields of the events below
        private SendSerialPortDatas sendSerialPortDatas;
        private Action<int, int> dl;

        /// <summary>Raw bytes of the outer GNSS and of the profiler's GNSS sentences, for a serial forward.</summary>
        public event SendSerialPortDatas SendSerialPortDatasEvent
        {
            add { sendSerialPortDatas += value; }
            remove { sendSerialPortDatas -= value; }
        }

        /// <summary>Records collected so far and records wanted, raised for each valid ping of a vertical.</summary>
        public event Action<int, int> OnLoadingFverticalDatas
        {
            add { dl += value; }
            remove { dl -= value; }
        }

        public FixedPointOfVerticalForm()
        {
            InitializeComponent();
            InitSysParam();
        }

        /// <summary>
        /// Returns the text of a hidden-string id. Stand-in for the encoded string lookup: it returns no decoded
        /// text, only what the lookup it names returns (see the stand-in at the top of its file).
        /// </summary>
        private static string GetString(int id)
        {
            return btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(id);
        }

        private static string CombinePath(string directory, string fileName)
        {
            return Path.Combine(directory, fileName);
        }

        /// <summary>The folder of the last-used settings file: the program's own folder.</summary>
        private static string GetConfigDirectory()
        {
            return Application.StartupPath;
        }

        private static UnitType GetUnitType(iFlowTask task)
        {
            return task.Unittype;
        }

        private static void CanClick(ToolStripItem item, bool enabled)
        {
            item.Enabled = enabled;
        }

        /// <summary>The wanted number of records of a vertical was reached: the vertical is stopped and saved.</summary>
        private void dr(object sender, EventArgs e)
        {
            OpenVerticalCollectForm();
        }

        /// <summary>
        /// Creates the views on the current survey line and the project window on the survey manager, and
        /// pairs each view menu item with its docked window; a view that is hidden has the menu updated.
        /// </summary>
        private void InitSysParam()
        {
            fVerticalSpeedContourForm = new FVerticalSpeedContourForm();
            fVerticalProfileForm = new FVerticalProfileForm();
            fVerticalSpeedProfileForm = new FVerticalSpeedProfileForm();
            fVerticalParameterForm = new FVerticalParameterForm();
            fVerticalProfileTable = new FVerticalProfileTable();
            fVerticalSpeedContourForm.ChangeMenuView = SetfFormView;
            fVerticalProfileForm.ChangeMenuView = SetfFormView;
            fVerticalSpeedProfileForm.ChangeMenuView = SetfFormView;
            fVerticalParameterForm.ChangeMenuView = SetfFormView;
            fVerticalProfileTable.ChangeMenuView = SetfFormView;
            projectInfo = new FVerticalProjectInfo(surveyManager);
            JoinProjectInfo();
            MenuitemForm = new Dictionary<ToolStripMenuItem, DockContent>
            {
                { tsmiSpeedContour, fVerticalSpeedContourForm },
                { tsmiProfile, fVerticalProfileForm },
                { tsmiSpeedProfile, fVerticalSpeedProfileForm },
                { tsmiParameter, fVerticalParameterForm },
                { tsmiProfileTable, fVerticalProfileTable },
            };
        }

        /// <summary>
        /// Hands the project window's project changes, new projects, closing and device connect
        /// to this window (for the first window and for one View > Measure manage builds anew).
        /// </summary>
        private void JoinProjectInfo()
        {
            projectInfo.OnProjectChange += ProjectInfo_OnProjectChange;
            projectInfo.InitNewProjectAndLoading += InitAndLoadingNewProject;
            projectInfo.CloseCurProject += CloseProjet;
            projectInfo.CloseAndDeviceConn = MainForm_OnCloseAndDeviceConn;
        }

        /// <summary>
        /// Sets the dock panels' theme, shows the project window and the views, restores the last units and
        /// the recent projects, and shows the survey status.
        /// </summary>
        private void FixedPointOfVerticalForm_Load(object sender, EventArgs e)
        {
            dockPanel1.Theme = new VS2012LightTheme();
            InfomationdockPanel.Theme = new VS2012LightTheme();
            projectInfo.Show(dockPanel1, DockState.DockLeft);
            fVerticalProfileForm.Show(dockPanel1, DockState.Document);
            fVerticalSpeedContourForm.Show(dockPanel1, DockState.Document);
            fVerticalSpeedProfileForm.Show(dockPanel1, DockState.Document);
            fVerticalParameterForm.Show(dockPanel1, DockState.DockBottom);
            SetfFormView();
            GettingUnitSetInfos();
            ShowLogFile();
            IFowTask_OnSurveyStatusChange(TaskGetSurveyStatus(IFlowSys.IFowTask));
        }
    }
}
