using System.Windows.Forms;
namespace IFlow
{
    partial class FixedPointOfVerticalForm
    {
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FixedPointOfVerticalForm));
            this.InfomationdockPanel = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.mnsFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiNewProject = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOpenProject = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCloseProjet = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSaveProject = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiResult = new System.Windows.Forms.ToolStripMenuItem();
            this.mnsConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiConnect = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiUnitSet = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiUnitEnglish = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiUnitMetric = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiUnitNautical = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiUnitCustom = new System.Windows.Forms.ToolStripMenuItem();
            this.mnsView = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiToolbar = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiStatusBar = new System.Windows.Forms.ToolStripMenuItem();
            this.tsspViewLine0 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmDefaultLayout = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMeasureManage = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFigure = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSpeedContour = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiProfile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSpeedProfile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTable = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiParameter = new System.Windows.Forms.ToolStripMenuItem();
            this.mnsCollect = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRecord = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiStopSend = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVertical = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmChinese = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEnglish = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiUserGuide = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDeveloperMode = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiUpdateCheck = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVesionInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.dockPanel1 = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssCurrentLine = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel5 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssEquipmentState = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel7 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssCollectState = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssReference = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslVertion = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslVertionLable = new System.Windows.Forms.ToolStripStatusLabel();
            this.tspbFileLoadingbar = new System.Windows.Forms.ToolStripProgressBar();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.pnlTopCenter = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbDeviceConnect = new System.Windows.Forms.ToolStripButton();
            this.tsbRecord = new System.Windows.Forms.ToolStripButton();
            this.tsbStopSend = new System.Windows.Forms.ToolStripButton();
            this.tsbVertical = new System.Windows.Forms.ToolStripButton();
            this.tsbVerticalInfo = new System.Windows.Forms.ToolStripLabel();
            this.tssSpancer = new System.Windows.Forms.ToolStripSeparator();
            this.tsbToStart = new System.Windows.Forms.ToolStripButton();
            this.tsbBackward = new System.Windows.Forms.ToolStripButton();
            this.tsbPlay = new System.Windows.Forms.ToolStripButton();
            this.tsbForward = new System.Windows.Forms.ToolStripButton();
            this.tsbToEnd = new System.Windows.Forms.ToolStripButton();
            this.tsbDownList = new System.Windows.Forms.ToolStripButton();
            this.pnlTopRight = new System.Windows.Forms.Panel();
            this.tspexBottom = new FCollector.Controls.ToolStripPanelEx();
            this.tspexLeft = new FCollector.Controls.ToolStripPanelEx();
            this.tspexRight = new FCollector.Controls.ToolStripPanelEx();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.tsmiProfileTable = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.pnlTopCenter.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // InfomationdockPanel
            // 
            this.InfomationdockPanel.AllowEndUserDocking = false;
            resources.ApplyResources(this.InfomationdockPanel, "InfomationdockPanel");
            this.InfomationdockPanel.Name = "InfomationdockPanel";
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnsFile,
            this.mnsConfig,
            this.mnsView,
            this.mnsCollect});
            this.menuStrip1.Name = "menuStrip1";
            // 
            // mnsFile
            // 
            this.mnsFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiNewProject,
            this.tsmiOpenProject,
            this.tsmiCloseProjet,
            this.tsmSaveProject,
            this.tsmiResult});
            resources.ApplyResources(this.mnsFile, "mnsFile");
            this.mnsFile.Name = "mnsFile";
            // 
            // tsmiNewProject
            // 
            this.tsmiNewProject.Image = global::IFlow.Properties.Resources.NewProject;
            this.tsmiNewProject.Name = "tsmiNewProject";
            resources.ApplyResources(this.tsmiNewProject, "tsmiNewProject");
            this.tsmiNewProject.Click += new System.EventHandler(this.tsmiNewProject_Click);
            // 
            // tsmiOpenProject
            // 
            this.tsmiOpenProject.Image = global::IFlow.Properties.Resources.OpenProject;
            this.tsmiOpenProject.Name = "tsmiOpenProject";
            resources.ApplyResources(this.tsmiOpenProject, "tsmiOpenProject");
            this.tsmiOpenProject.Click += new System.EventHandler(this.tsmiOpenProject_Click);
            // 
            // tsmiCloseProjet
            // 
            this.tsmiCloseProjet.Name = "tsmiCloseProjet";
            resources.ApplyResources(this.tsmiCloseProjet, "tsmiCloseProjet");
            this.tsmiCloseProjet.Click += new System.EventHandler(this.tsmiCloseProjet_Click);
            // 
            // tsmSaveProject
            // 
            this.tsmSaveProject.Name = "tsmSaveProject";
            resources.ApplyResources(this.tsmSaveProject, "tsmSaveProject");
            // 
            // tsmiResult
            // 
            this.tsmiResult.Name = "tsmiResult";
            resources.ApplyResources(this.tsmiResult, "tsmiResult");
            this.tsmiResult.Click += new System.EventHandler(this.tsmiResult_Click);
            // 
            // mnsConfig
            // 
            this.mnsConfig.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiConnect,
            this.tsmiUnitSet});
            resources.ApplyResources(this.mnsConfig, "mnsConfig");
            this.mnsConfig.Name = "mnsConfig";
            // 
            // tsmiConnect
            // 
            this.tsmiConnect.Image = global::IFlow.Properties.Resources.Connect;
            this.tsmiConnect.Name = "tsmiConnect";
            resources.ApplyResources(this.tsmiConnect, "tsmiConnect");
            this.tsmiConnect.Click += new System.EventHandler(this.tsmiConnect_Click);
            // 
            // tsmiUnitSet
            // 
            this.tsmiUnitSet.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiUnitEnglish,
            this.tsmiUnitMetric,
            this.tsmiUnitNautical,
            this.tsmiUnitCustom});
            this.tsmiUnitSet.Name = "tsmiUnitSet";
            resources.ApplyResources(this.tsmiUnitSet, "tsmiUnitSet");
            // 
            // tsmiUnitEnglish
            // 
            this.tsmiUnitEnglish.Name = "tsmiUnitEnglish";
            resources.ApplyResources(this.tsmiUnitEnglish, "tsmiUnitEnglish");
            this.tsmiUnitEnglish.Click += new System.EventHandler(this.tsmiUnitEnglish_Click);
            // 
            // tsmiUnitMetric
            // 
            this.tsmiUnitMetric.Name = "tsmiUnitMetric";
            resources.ApplyResources(this.tsmiUnitMetric, "tsmiUnitMetric");
            this.tsmiUnitMetric.Click += new System.EventHandler(this.tsmiUnitMetric_Click);
            // 
            // tsmiUnitNautical
            // 
            this.tsmiUnitNautical.Name = "tsmiUnitNautical";
            resources.ApplyResources(this.tsmiUnitNautical, "tsmiUnitNautical");
            this.tsmiUnitNautical.Click += new System.EventHandler(this.tsmiUnitNautical_Click);
            // 
            // tsmiUnitCustom
            // 
            this.tsmiUnitCustom.Name = "tsmiUnitCustom";
            resources.ApplyResources(this.tsmiUnitCustom, "tsmiUnitCustom");
            this.tsmiUnitCustom.Click += new System.EventHandler(this.tsmiUnitCustom_Click);
            // 
            // mnsView
            // 
            this.mnsView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiToolbar,
            this.tsmiStatusBar,
            this.tsspViewLine0,
            this.tsmDefaultLayout,
            this.tsmiMeasureManage,
            this.tsmiFigure,
            this.tsmiTable});
            resources.ApplyResources(this.mnsView, "mnsView");
            this.mnsView.Name = "mnsView";
            // 
            // tsmiToolbar
            // 
            this.tsmiToolbar.Checked = true;
            this.tsmiToolbar.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiToolbar.Name = "tsmiToolbar";
            resources.ApplyResources(this.tsmiToolbar, "tsmiToolbar");
            // 
            // tsmiStatusBar
            // 
            this.tsmiStatusBar.Checked = true;
            this.tsmiStatusBar.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiStatusBar.Name = "tsmiStatusBar";
            resources.ApplyResources(this.tsmiStatusBar, "tsmiStatusBar");
            // 
            // tsspViewLine0
            // 
            this.tsspViewLine0.Name = "tsspViewLine0";
            resources.ApplyResources(this.tsspViewLine0, "tsspViewLine0");
            // 
            // tsmDefaultLayout
            // 
            this.tsmDefaultLayout.Name = "tsmDefaultLayout";
            resources.ApplyResources(this.tsmDefaultLayout, "tsmDefaultLayout");
            this.tsmDefaultLayout.Click += new System.EventHandler(this.tsmDefaultLayout_Click);
            // 
            // tsmiMeasureManage
            // 
            this.tsmiMeasureManage.Name = "tsmiMeasureManage";
            resources.ApplyResources(this.tsmiMeasureManage, "tsmiMeasureManage");
            this.tsmiMeasureManage.Click += new System.EventHandler(this.tsmiMeasureManage_Click);
            // 
            // tsmiFigure
            // 
            this.tsmiFigure.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiSpeedContour,
            this.tsmiProfile,
            this.tsmiSpeedProfile});
            this.tsmiFigure.Name = "tsmiFigure";
            resources.ApplyResources(this.tsmiFigure, "tsmiFigure");
            // 
            // tsmiSpeedContour
            // 
            this.tsmiSpeedContour.Name = "tsmiSpeedContour";
            resources.ApplyResources(this.tsmiSpeedContour, "tsmiSpeedContour");
            this.tsmiSpeedContour.Click += new System.EventHandler(this.tsmiSpeedContour_Click);
            // 
            // tsmiProfile
            // 
            this.tsmiProfile.Name = "tsmiProfile";
            resources.ApplyResources(this.tsmiProfile, "tsmiProfile");
            this.tsmiProfile.Click += new System.EventHandler(this.tsmiProfile_Click);
            // 
            // tsmiSpeedProfile
            // 
            this.tsmiSpeedProfile.Name = "tsmiSpeedProfile";
            resources.ApplyResources(this.tsmiSpeedProfile, "tsmiSpeedProfile");
            this.tsmiSpeedProfile.Click += new System.EventHandler(this.tsmiSpeedProfile_Click);
            // 
            // tsmiTable
            // 
            this.tsmiTable.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiParameter,
            this.tsmiProfileTable});
            this.tsmiTable.Name = "tsmiTable";
            resources.ApplyResources(this.tsmiTable, "tsmiTable");
            // 
            // tsmiParameter
            // 
            this.tsmiParameter.Name = "tsmiParameter";
            resources.ApplyResources(this.tsmiParameter, "tsmiParameter");
            this.tsmiParameter.Click += new System.EventHandler(this.tsmiParameter_Click);
            // 
            // mnsCollect
            // 
            this.mnsCollect.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiRecord,
            this.tsmiStopSend,
            this.tsmiVertical});
            resources.ApplyResources(this.mnsCollect, "mnsCollect");
            this.mnsCollect.Name = "mnsCollect";
            // 
            // tsmiRecord
            // 
            resources.ApplyResources(this.tsmiRecord, "tsmiRecord");
            this.tsmiRecord.Image = global::IFlow.Properties.Resources.Record;
            this.tsmiRecord.Name = "tsmiRecord";
            this.tsmiRecord.Click += new System.EventHandler(this.tsmiRecord_Click);
            // 
            // tsmiStopSend
            // 
            resources.ApplyResources(this.tsmiStopSend, "tsmiStopSend");
            this.tsmiStopSend.Image = global::IFlow.Properties.Resources.StopSend;
            this.tsmiStopSend.Name = "tsmiStopSend";
            this.tsmiStopSend.Click += new System.EventHandler(this.tsmiStopSend_Click);
            // 
            // tsmiVertical
            // 
            resources.ApplyResources(this.tsmiVertical, "tsmiVertical");
            this.tsmiVertical.Image = global::IFlow.Properties.Resources.Play;
            this.tsmiVertical.Name = "tsmiVertical";
            this.tsmiVertical.Click += new System.EventHandler(this.tsmiVertical_Click);
            // 
            // tsmChinese
            // 
            this.tsmChinese.Name = "tsmChinese";
            resources.ApplyResources(this.tsmChinese, "tsmChinese");
            // 
            // tsmEnglish
            // 
            this.tsmEnglish.Name = "tsmEnglish";
            resources.ApplyResources(this.tsmEnglish, "tsmEnglish");
            // 
            // tsmiSetting
            // 
            this.tsmiSetting.Name = "tsmiSetting";
            resources.ApplyResources(this.tsmiSetting, "tsmiSetting");
            // 
            // tsmiUserGuide
            // 
            this.tsmiUserGuide.Name = "tsmiUserGuide";
            resources.ApplyResources(this.tsmiUserGuide, "tsmiUserGuide");
            // 
            // tsmiDeveloperMode
            // 
            this.tsmiDeveloperMode.Name = "tsmiDeveloperMode";
            resources.ApplyResources(this.tsmiDeveloperMode, "tsmiDeveloperMode");
            // 
            // tsmiUpdateCheck
            // 
            this.tsmiUpdateCheck.Name = "tsmiUpdateCheck";
            resources.ApplyResources(this.tsmiUpdateCheck, "tsmiUpdateCheck");
            // 
            // tsmiVesionInfo
            // 
            this.tsmiVesionInfo.Name = "tsmiVesionInfo";
            resources.ApplyResources(this.tsmiVesionInfo, "tsmiVesionInfo");
            // 
            // dockPanel1
            // 
            this.dockPanel1.AllowEndUserDocking = false;
            this.dockPanel1.BackColor = System.Drawing.SystemColors.AppWorkspace;
            resources.ApplyResources(this.dockPanel1, "dockPanel1");
            this.dockPanel1.DockBackColor = System.Drawing.Color.White;
            this.dockPanel1.DockLeftPortion = 0.18D;
            this.dockPanel1.DockRightPortion = 0.15D;
            this.dockPanel1.DocumentStyle = WeifenLuo.WinFormsUI.Docking.DocumentStyle.DockingWindow;
            this.dockPanel1.Name = "dockPanel1";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel3,
            this.tssCurrentLine,
            this.toolStripStatusLabel5,
            this.tssEquipmentState,
            this.toolStripStatusLabel7,
            this.tssCollectState,
            this.tssReference,
            this.tsslVertion,
            this.tsslVertionLable,
            this.tspbFileLoadingbar});
            this.statusStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.ShowItemToolTips = true;
            // 
            // toolStripStatusLabel3
            // 
            resources.ApplyResources(this.toolStripStatusLabel3, "toolStripStatusLabel3");
            this.toolStripStatusLabel3.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.toolStripStatusLabel3.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            // 
            // tssCurrentLine
            // 
            resources.ApplyResources(this.tssCurrentLine, "tssCurrentLine");
            this.tssCurrentLine.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.tssCurrentLine.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.tssCurrentLine.ForeColor = System.Drawing.Color.Blue;
            this.tssCurrentLine.Name = "tssCurrentLine";
            // 
            // toolStripStatusLabel5
            // 
            resources.ApplyResources(this.toolStripStatusLabel5, "toolStripStatusLabel5");
            this.toolStripStatusLabel5.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.toolStripStatusLabel5.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.toolStripStatusLabel5.Name = "toolStripStatusLabel5";
            // 
            // tssEquipmentState
            // 
            resources.ApplyResources(this.tssEquipmentState, "tssEquipmentState");
            this.tssEquipmentState.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.tssEquipmentState.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.tssEquipmentState.Name = "tssEquipmentState";
            // 
            // toolStripStatusLabel7
            // 
            resources.ApplyResources(this.toolStripStatusLabel7, "toolStripStatusLabel7");
            this.toolStripStatusLabel7.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.toolStripStatusLabel7.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.toolStripStatusLabel7.Name = "toolStripStatusLabel7";
            // 
            // tssCollectState
            // 
            resources.ApplyResources(this.tssCollectState, "tssCollectState");
            this.tssCollectState.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.tssCollectState.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.tssCollectState.Name = "tssCollectState";
            // 
            // tssReference
            // 
            resources.ApplyResources(this.tssReference, "tssReference");
            this.tssReference.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.tssReference.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.tssReference.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tssReference.Name = "tssReference";
            // 
            // tsslVertion
            // 
            this.tsslVertion.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            resources.ApplyResources(this.tsslVertion, "tsslVertion");
            this.tsslVertion.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.tsslVertion.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.tsslVertion.Name = "tsslVertion";
            // 
            // tsslVertionLable
            // 
            this.tsslVertionLable.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            resources.ApplyResources(this.tsslVertionLable, "tsslVertionLable");
            this.tsslVertionLable.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.tsslVertionLable.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.tsslVertionLable.Name = "tsslVertionLable";
            // 
            // tspbFileLoadingbar
            // 
            this.tspbFileLoadingbar.Margin = new System.Windows.Forms.Padding(2, 3, 2, 2);
            this.tspbFileLoadingbar.Name = "tspbFileLoadingbar";
            resources.ApplyResources(this.tspbFileLoadingbar, "tspbFileLoadingbar");
            // 
            // pnlTop
            // 
            resources.ApplyResources(this.pnlTop, "pnlTop");
            this.pnlTop.BackColor = System.Drawing.SystemColors.Control;
            this.pnlTop.Controls.Add(this.pnlTopCenter);
            this.pnlTop.Controls.Add(this.pnlTopRight);
            this.pnlTop.Name = "pnlTop";
            // 
            // pnlTopCenter
            // 
            resources.ApplyResources(this.pnlTopCenter, "pnlTopCenter");
            this.pnlTopCenter.BackColor = System.Drawing.Color.White;
            this.pnlTopCenter.Controls.Add(this.toolStrip1);
            this.pnlTopCenter.Controls.Add(this.menuStrip1);
            this.pnlTopCenter.Name = "pnlTopCenter";
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.GripMargin = new System.Windows.Forms.Padding(0);
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbDeviceConnect,
            this.tsbRecord,
            this.tsbStopSend,
            this.tsbVertical,
            this.tsbVerticalInfo,
            this.tssSpancer,
            this.tsbToStart,
            this.tsbBackward,
            this.tsbPlay,
            this.tsbForward,
            this.tsbToEnd,
            this.tsbDownList});
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            // 
            // tsbDeviceConnect
            // 
            resources.ApplyResources(this.tsbDeviceConnect, "tsbDeviceConnect");
            this.tsbDeviceConnect.Image = global::IFlow.Properties.Resources.Connect;
            this.tsbDeviceConnect.Name = "tsbDeviceConnect";
            this.tsbDeviceConnect.Click += new System.EventHandler(this.tsbDeviceConnect_Click);
            // 
            // tsbRecord
            // 
            resources.ApplyResources(this.tsbRecord, "tsbRecord");
            this.tsbRecord.Image = global::IFlow.Properties.Resources.Record;
            this.tsbRecord.Name = "tsbRecord";
            this.tsbRecord.Click += new System.EventHandler(this.tsbRecord_Click);
            // 
            // tsbStopSend
            // 
            resources.ApplyResources(this.tsbStopSend, "tsbStopSend");
            this.tsbStopSend.Image = global::IFlow.Properties.Resources.StopSend;
            this.tsbStopSend.Name = "tsbStopSend";
            this.tsbStopSend.Click += new System.EventHandler(this.tsbStopSend_Click);
            // 
            // tsbVertical
            // 
            resources.ApplyResources(this.tsbVertical, "tsbVertical");
            this.tsbVertical.Image = global::IFlow.Properties.Resources.Play;
            this.tsbVertical.Name = "tsbVertical";
            this.tsbVertical.Click += new System.EventHandler(this.tsbVertical_Click);
            // 
            // tsbVerticalInfo
            // 
            this.tsbVerticalInfo.Image = global::IFlow.Properties.Resources.VerticalInfo;
            this.tsbVerticalInfo.Name = "tsbVerticalInfo";
            resources.ApplyResources(this.tsbVerticalInfo, "tsbVerticalInfo");
            this.tsbVerticalInfo.Click += new System.EventHandler(this.tsbVerticalInfo_Click);
            // 
            // tssSpancer
            // 
            resources.ApplyResources(this.tssSpancer, "tssSpancer");
            this.tssSpancer.Name = "tssSpancer";
            // 
            // tsbToStart
            // 
            this.tsbToStart.Image = global::IFlow.Properties.Resources.ToStart;
            resources.ApplyResources(this.tsbToStart, "tsbToStart");
            this.tsbToStart.Name = "tsbToStart";
            this.tsbToStart.Click += new System.EventHandler(this.tsbToStart_Click);
            // 
            // tsbBackward
            // 
            this.tsbBackward.Image = global::IFlow.Properties.Resources.Backward;
            resources.ApplyResources(this.tsbBackward, "tsbBackward");
            this.tsbBackward.Name = "tsbBackward";
            this.tsbBackward.Click += new System.EventHandler(this.tsbBackward_Click);
            // 
            // tsbPlay
            // 
            this.tsbPlay.Image = global::IFlow.Properties.Resources.Play;
            resources.ApplyResources(this.tsbPlay, "tsbPlay");
            this.tsbPlay.Name = "tsbPlay";
            this.tsbPlay.Click += new System.EventHandler(this.tsbPlay_Click);
            // 
            // tsbForward
            // 
            this.tsbForward.Image = global::IFlow.Properties.Resources.Forward;
            resources.ApplyResources(this.tsbForward, "tsbForward");
            this.tsbForward.Name = "tsbForward";
            this.tsbForward.Click += new System.EventHandler(this.tsbForward_Click);
            // 
            // tsbToEnd
            // 
            this.tsbToEnd.Image = global::IFlow.Properties.Resources.ToEnd;
            resources.ApplyResources(this.tsbToEnd, "tsbToEnd");
            this.tsbToEnd.Name = "tsbToEnd";
            this.tsbToEnd.Click += new System.EventHandler(this.tsbToEnd_Click);
            // 
            // tsbDownList
            // 
            this.tsbDownList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDownList.Margin = new System.Windows.Forms.Padding(0);
            this.tsbDownList.Name = "tsbDownList";
            this.tsbDownList.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            resources.ApplyResources(this.tsbDownList, "tsbDownList");
            // 
            // pnlTopRight
            // 
            resources.ApplyResources(this.pnlTopRight, "pnlTopRight");
            this.pnlTopRight.BackColor = System.Drawing.Color.White;
            this.pnlTopRight.Name = "pnlTopRight";
            // 
            // tspexBottom
            // 
            resources.ApplyResources(this.tspexBottom, "tspexBottom");
            this.tspexBottom.Name = "tspexBottom";
            this.tspexBottom.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.tspexBottom.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            // 
            // tspexLeft
            // 
            resources.ApplyResources(this.tspexLeft, "tspexLeft");
            this.tspexLeft.Name = "tspexLeft";
            this.tspexLeft.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.tspexLeft.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            // 
            // tspexRight
            // 
            resources.ApplyResources(this.tspexRight, "tspexRight");
            this.tspexRight.Name = "tspexRight";
            this.tspexRight.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.tspexRight.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // tsmiProfileTable
            // 
            this.tsmiProfileTable.Name = "tsmiProfileTable";
            resources.ApplyResources(this.tsmiProfileTable, "tsmiProfileTable");
            // 
            // FixedPointOfVerticalForm
            // 
            this.AllowDrop = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.dockPanel1);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.tspexBottom);
            this.Controls.Add(this.tspexLeft);
            this.Controls.Add(this.tspexRight);
            this.Controls.Add(this.statusStrip1);
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "VerticalVelocityForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FixedPointOfVerticalForm_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.pnlTopCenter.ResumeLayout(false);
            this.pnlTopCenter.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
        private System.Windows.Forms.ToolStripStatusLabel tssCurrentLine;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel5;
        private System.Windows.Forms.ToolStripStatusLabel tssEquipmentState;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel7;
        private System.Windows.Forms.ToolStripStatusLabel tssCollectState;
        private System.Windows.Forms.ToolStripStatusLabel tssReference;
        private System.Windows.Forms.ToolStripStatusLabel tsslVertion;
        private System.Windows.Forms.ToolStripStatusLabel tsslVertionLable;
        private System.Windows.Forms.ToolStripProgressBar tspbFileLoadingbar;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mnsFile;
        private System.Windows.Forms.ToolStripMenuItem tsmiNewProject;
        private System.Windows.Forms.ToolStripMenuItem tsmiOpenProject;
        private System.Windows.Forms.ToolStripMenuItem tsmiCloseProjet;
        private System.Windows.Forms.ToolStripMenuItem tsmSaveProject;
        private System.Windows.Forms.ToolStripMenuItem tsmiResult;
        private System.Windows.Forms.ToolStripMenuItem mnsConfig;
        private System.Windows.Forms.ToolStripMenuItem tsmiConnect;
        private System.Windows.Forms.ToolStripMenuItem tsmiUnitSet;
        private System.Windows.Forms.ToolStripMenuItem tsmiUnitEnglish;
        private System.Windows.Forms.ToolStripMenuItem tsmiUnitMetric;
        private System.Windows.Forms.ToolStripMenuItem tsmiUnitNautical;
        private System.Windows.Forms.ToolStripMenuItem tsmiUnitCustom;
        private System.Windows.Forms.ToolStripMenuItem mnsView;
        private System.Windows.Forms.ToolStripMenuItem tsmiToolbar;
        private System.Windows.Forms.ToolStripMenuItem tsmiStatusBar;
        private System.Windows.Forms.ToolStripSeparator tsspViewLine0;
        private System.Windows.Forms.ToolStripMenuItem tsmiMeasureManage;
        private System.Windows.Forms.ToolStripMenuItem tsmiSetting;
        private System.Windows.Forms.ToolStripMenuItem tsmiRecord;
        private System.Windows.Forms.ToolStripMenuItem tsmiStopSend;
        private System.Windows.Forms.ToolStripMenuItem tsmiVertical;
        private System.Windows.Forms.ToolStripMenuItem mnsCollect;
        private System.Windows.Forms.ToolStripMenuItem tsmiTable;
        private System.Windows.Forms.ToolStripMenuItem tsmiFigure;
        private System.Windows.Forms.ToolStripMenuItem tsmiSpeedContour;
        private System.Windows.Forms.ToolStripMenuItem tsmiProfile;
        private System.Windows.Forms.ToolStripMenuItem tsmiUpdateCheck;
        private System.Windows.Forms.ToolStripMenuItem tsmiVesionInfo;
        private System.Windows.Forms.ToolStripMenuItem tsmiUserGuide;
        private System.Windows.Forms.ToolStripMenuItem tsmChinese;
        private System.Windows.Forms.ToolStripMenuItem tsmEnglish;
        private System.Windows.Forms.ToolStripMenuItem tsmiDeveloperMode;
        private WeifenLuo.WinFormsUI.Docking.DockPanel dockPanel1;
        private WeifenLuo.WinFormsUI.Docking.DockPanel InfomationdockPanel;
        private FCollector.Controls.ToolStripPanelEx tspexRight;
        private ToolStripButton tsbDeviceConnect;
        private ToolStripButton tsbRecord;
        private ToolStripButton tsbStopSend;
        private ToolStripButton tsbVertical;
        private ToolStripLabel tsbVerticalInfo;
        private ToolStripSeparator tssSpancer;
        private ToolStripButton tsbToStart;
        private ToolStripButton tsbBackward;
        private ToolStripButton tsbPlay;
        private ToolStripButton tsbForward;
        private ToolStripButton tsbToEnd;
        private ToolStripButton tsbDownList;
        private Panel pnlTop;
        private Panel pnlTopCenter;
        private Panel pnlTopRight;
        private FCollector.Controls.ToolStripPanelEx tspexBottom;
        private FCollector.Controls.ToolStripPanelEx tspexLeft;
        private ToolStripMenuItem tsmiParameter;
        private ToolStripMenuItem tsmDefaultLayout;
        private ToolStripMenuItem tsmiSpeedProfile;
        private ToolStripMenuItem tsmiProfileTable;
        private Timer timer1;
        private Timer timer2;
    }
}
