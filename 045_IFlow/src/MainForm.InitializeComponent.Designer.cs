namespace IFlow
{
    partial class MainForm
    {

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IFlow.MainForm));
            this.dockPanel1 = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.InfomationdockPanel = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tspbFileLoadingbar = new System.Windows.Forms.ToolStripProgressBar();
            this.tsslVertion = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslVertionLable = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssReference = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssCurrentLine = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel5 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssEquipmentState = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel7 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssCollectState = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.mnsFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiNewProject = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOpenProject = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCloseProjet = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSaveProject = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOpenLineData = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiProject = new System.Windows.Forms.ToolStripMenuItem();
            this.tsspFileLine0 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiLoadWorkForm = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSaveWorkForm = new System.Windows.Forms.ToolStripMenuItem();
            this.tsspFileLine1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPrintPreview = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPageSet = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFlowRecord = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiResult = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmDataOutput = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmASCIIOutput = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmClassicData = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDefineOut = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiOldIFLowData = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMeaProjectData = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiWinRiverIIData = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPD0 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMMT = new System.Windows.Forms.ToolStripMenuItem();
            this.tsspOutputLine1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiPD7DataSave = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmClbOutput = new System.Windows.Forms.ToolStripMenuItem();
            this.mnsConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiConnect = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSerialOutput = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiNetDataSave = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSaveSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.tsspConfigLine0 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiCacheSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.tsspConfigLine1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiUnitSet = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiUnitEnglish = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiUnitMetric = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiUnitNautical = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiUnitCustom = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCoordSet = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMapSet = new System.Windows.Forms.ToolStripMenuItem();
            this.mnsView = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiToolbar = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiStatusBar = new System.Windows.Forms.ToolStripMenuItem();
            this.tsspViewLine0 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiCollectData = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCommandLog = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCurrentConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmDefaultLayout = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMeasureManage = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSummary = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFigure = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSpeedContour = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiProfile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiBottom = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTimeSeries = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCompass = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPitchRoll = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFlow = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTemperature = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiNavigation = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSpeedProfile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHeading = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiStratifiedVel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFourNoise = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAcquireControl = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTable = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiParameter = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSingePing = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSequential = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiGPSTable = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAveragePro = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiShowNMEA = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCompassCorr = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiBottomTrack = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSampling = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmBtmSample = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmProSample = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmVelSample = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSurSample = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiBeamCorrectMatrix = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPDData = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRateOfFlowTable = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAssit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPlanLine = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSurveyNavigation = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRtCamera = new System.Windows.Forms.ToolStripMenuItem();
            this.tspLanguageSet = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmChinese = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEnglish = new System.Windows.Forms.ToolStripMenuItem();
            this.mnsWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiStack = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHorizontal = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVertical = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDefault = new System.Windows.Forms.ToolStripMenuItem();
            this.tsspWindowLine0 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiCommonMode = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDockMode = new System.Windows.Forms.ToolStripMenuItem();
            this.tsspWindowLine1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnsPlayBack = new System.Windows.Forms.ToolStripMenuItem();
            this.mnsHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiUserGuide = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDeveloperMode = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiUpdateCheck = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVesionInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnsCollect = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRecord = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiStopSend = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCheck = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSelfInspection = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAttitude = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTimeCalibration = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiBeamCorrect = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiBaudRate = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPortTest = new System.Windows.Forms.ToolStripMenuItem();
            this.tsspTestLine0 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiDeviceSerialNum = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDSPUpgrade = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFPGAUpgrade = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCommPort = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiWorkMode = new System.Windows.Forms.ToolStripMenuItem();
            this.tsspTestLine1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiDiskManage = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDataCut = new System.Windows.Forms.ToolStripMenuItem();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.printdocument = new System.Drawing.Printing.PrintDocument();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.tmrEnableLaunch = new System.Windows.Forms.Timer(this.components);
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbDeviceConnect = new System.Windows.Forms.ToolStripButton();
            this.tsbRecord = new System.Windows.Forms.ToolStripButton();
            this.tsbStopSend = new System.Windows.Forms.ToolStripButton();
            this.tsbRtModify = new System.Windows.Forms.ToolStripButton();
            this.tsbSumFlow = new System.Windows.Forms.ToolStripButton();
            this.tsbResult = new System.Windows.Forms.ToolStripButton();
            this.tsbQuickConnect = new System.Windows.Forms.ToolStripButton();
            this.tssSpancer = new System.Windows.Forms.ToolStripSeparator();
            this.tsbToStart = new System.Windows.Forms.ToolStripButton();
            this.tsbBackward = new System.Windows.Forms.ToolStripButton();
            this.tsbPlay = new System.Windows.Forms.ToolStripButton();
            this.tsbForward = new System.Windows.Forms.ToolStripButton();
            this.tsbToEnd = new System.Windows.Forms.ToolStripButton();
            this.tslBarSpace = new System.Windows.Forms.ToolStripLabel();
            this.tsbDownList = new System.Windows.Forms.ToolStripButton();
            this.tspexLeft = new FCollector.Controls.ToolStripPanelEx();
            this.miniToolStrip = new System.Windows.Forms.ToolStrip();
            this.tspexRight = new FCollector.Controls.ToolStripPanelEx();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.pnlTopCenter = new System.Windows.Forms.Panel();
            this.tspexTop = new FCollector.Controls.ToolStripPanelEx();
            this.pnlPlayback = new System.Windows.Forms.Panel();
            this.tbPlyabackBar = new System.Windows.Forms.TrackBar();
            this.tspexBottom = new FCollector.Controls.ToolStripPanelEx();
            this.pnlTopRight = new System.Windows.Forms.Panel();
            this.statusStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.pnlTopCenter.SuspendLayout();
            this.tspexTop.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbPlyabackBar)).BeginInit();
            this.SuspendLayout();
            // 
            // dockPanel1
            // 
            resources.ApplyResources(this.dockPanel1, "dockPanel1");
            this.dockPanel1.AllowFloatOnDoubleClick = false;
            this.dockPanel1.BackColor = System.Drawing.SystemColors.Window;
            this.dockPanel1.DockBackColor = System.Drawing.SystemColors.Control;
            this.dockPanel1.DockLeftPortion = 0.18D;
            this.dockPanel1.DockRightPortion = 0.15D;
            this.dockPanel1.DocumentStyle = WeifenLuo.WinFormsUI.Docking.DocumentStyle.DockingWindow;
            this.dockPanel1.Name = "dockPanel1";
            // 
            // InfomationdockPanel
            // 
            resources.ApplyResources(this.InfomationdockPanel, "InfomationdockPanel");
            this.InfomationdockPanel.AllowFloatOnDoubleClick = false;
            this.InfomationdockPanel.Name = "InfomationdockPanel";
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
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.ShowItemToolTips = true;
            // 
            // tspbFileLoadingbar
            // 
            resources.ApplyResources(this.tspbFileLoadingbar, "tspbFileLoadingbar");
            this.tspbFileLoadingbar.Margin = new System.Windows.Forms.Padding(2, 3, 2, 2);
            this.tspbFileLoadingbar.Name = "tspbFileLoadingbar";
            // 
            // tsslVertion
            // 
            this.tsslVertion.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsslVertion.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tsslVertion.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            resources.ApplyResources(this.tsslVertion, "tsslVertion");
            this.tsslVertion.Name = "tsslVertion";
            // 
            // tsslVertionLable
            // 
            this.tsslVertionLable.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsslVertionLable.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tsslVertionLable.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            resources.ApplyResources(this.tsslVertionLable, "tsslVertionLable");
            this.tsslVertionLable.Name = "tsslVertionLable";
            // 
            // tssReference
            // 
            this.tssReference.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tssReference.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            resources.ApplyResources(this.tssReference, "tssReference");
            this.tssReference.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tssReference.Name = "tssReference";
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.toolStripStatusLabel3.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            resources.ApplyResources(this.toolStripStatusLabel3, "toolStripStatusLabel3");
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            // 
            // tssCurrentLine
            // 
            this.tssCurrentLine.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tssCurrentLine.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.tssCurrentLine.ForeColor = System.Drawing.SystemColors.Desktop;
            resources.ApplyResources(this.tssCurrentLine, "tssCurrentLine");
            this.tssCurrentLine.Name = "tssCurrentLine";
            // 
            // toolStripStatusLabel5
            // 
            this.toolStripStatusLabel5.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.toolStripStatusLabel5.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            resources.ApplyResources(this.toolStripStatusLabel5, "toolStripStatusLabel5");
            this.toolStripStatusLabel5.Name = "toolStripStatusLabel5";
            // 
            // tssEquipmentState
            // 
            this.tssEquipmentState.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tssEquipmentState.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            resources.ApplyResources(this.tssEquipmentState, "tssEquipmentState");
            this.tssEquipmentState.Name = "tssEquipmentState";
            // 
            // toolStripStatusLabel7
            // 
            this.toolStripStatusLabel7.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.toolStripStatusLabel7.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            resources.ApplyResources(this.toolStripStatusLabel7, "toolStripStatusLabel7");
            this.toolStripStatusLabel7.Name = "toolStripStatusLabel7";
            // 
            // tssCollectState
            // 
            this.tssCollectState.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tssCollectState.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            resources.ApplyResources(this.tssCollectState, "tssCollectState");
            this.tssCollectState.Name = "tssCollectState";
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnsFile,
            this.mnsConfig,
            this.mnsView,
            this.mnsCollect,
            this.tsmiCheck,
            this.mnsHelp,
            this.mnsPlayBack,
            this.mnsWindow});
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.MdiWindowListItem = this.mnsWindow;
            this.menuStrip1.Name = "menuStrip1";
            // 
            // mnsFile
            // 
            this.mnsFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiNewProject,
            this.tsmiOpenProject,
            this.tsmiCloseProjet,
            this.tsmSaveProject,
            this.tsmiOpenLineData,
            this.tsmiProject,
            this.tsspFileLine0,
            this.tsmiLoadWorkForm,
            this.tsmiSaveWorkForm,
            this.tsspFileLine1,
            this.tsmiPrint,
            this.tsmiPrintPreview,
            this.tsmiPageSet,
            this.tsmFlowRecord,
            this.tsmiResult,
            this.tsmDataOutput});
            this.mnsFile.Name = "mnsFile";
            resources.ApplyResources(this.mnsFile, "mnsFile");
            // 
            // tsmiNewProject
            // 
            this.tsmiNewProject.Image = GetNewProjectImage();
            this.tsmiNewProject.Name = "tsmiNewProject";
            resources.ApplyResources(this.tsmiNewProject, "tsmiNewProject");
            this.tsmiNewProject.Click += new System.EventHandler(this.tsmiNewProject_Click);
            // 
            // tsmiOpenProject
            // 
            this.tsmiOpenProject.DoubleClickEnabled = true;
            this.tsmiOpenProject.Image = GetOpenFileImage();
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
            this.tsmSaveProject.Click += new System.EventHandler(this.tsmSaveProject_Click);
            // 
            // tsmiOpenLineData
            // 
            this.tsmiOpenLineData.Name = "tsmiOpenLineData";
            resources.ApplyResources(this.tsmiOpenLineData, "tsmiOpenLineData");
            this.tsmiOpenLineData.Click += new System.EventHandler(this.tsmiOpenLineData_Click);
            // 
            // tsmiProject
            // 
            this.tsmiProject.Name = "tsmiProject";
            resources.ApplyResources(this.tsmiProject, "tsmiProject");
            this.tsmiProject.Click += new System.EventHandler(this.tsmiProject_Click);
            // 
            // tsspFileLine0
            // 
            this.tsspFileLine0.Name = "tsspFileLine0";
            resources.ApplyResources(this.tsspFileLine0, "tsspFileLine0");
            // 
            // tsmiLoadWorkForm
            // 
            this.tsmiLoadWorkForm.Name = "tsmiLoadWorkForm";
            resources.ApplyResources(this.tsmiLoadWorkForm, "tsmiLoadWorkForm");
            this.tsmiLoadWorkForm.Click += new System.EventHandler(this.tsmiLoadWorkForm_Click);
            // 
            // tsmiSaveWorkForm
            // 
            this.tsmiSaveWorkForm.Name = "tsmiSaveWorkForm";
            resources.ApplyResources(this.tsmiSaveWorkForm, "tsmiSaveWorkForm");
            this.tsmiSaveWorkForm.Click += new System.EventHandler(this.tsmiSaveWorkForm_Click);
            // 
            // tsspFileLine1
            // 
            this.tsspFileLine1.Name = "tsspFileLine1";
            resources.ApplyResources(this.tsspFileLine1, "tsspFileLine1");
            // 
            // tsmiPrint
            // 
            this.tsmiPrint.Image = GetPrintImage2();
            this.tsmiPrint.Name = "tsmiPrint";
            resources.ApplyResources(this.tsmiPrint, "tsmiPrint");
            this.tsmiPrint.Click += new System.EventHandler(this.tsmiPrint_Click);
            // 
            // tsmiPrintPreview
            // 
            this.tsmiPrintPreview.Image = GetPrintImage2();
            this.tsmiPrintPreview.Name = "tsmiPrintPreview";
            resources.ApplyResources(this.tsmiPrintPreview, "tsmiPrintPreview");
            this.tsmiPrintPreview.Click += new System.EventHandler(this.tsmiPrintPreview_Click);
            // 
            // tsmiPageSet
            // 
            this.tsmiPageSet.Name = "tsmiPageSet";
            resources.ApplyResources(this.tsmiPageSet, "tsmiPageSet");
            this.tsmiPageSet.Click += new System.EventHandler(this.tsmiPageSet_Click);
            // 
            // tsmFlowRecord
            // 
            this.tsmFlowRecord.Name = "tsmFlowRecord";
            resources.ApplyResources(this.tsmFlowRecord, "tsmFlowRecord");
            this.tsmFlowRecord.Click += new System.EventHandler(this.tsmFlowRecord_Click1);
            // 
            // tsmiResult
            // 
            this.tsmiResult.Image = GetFlowTableImage();
            this.tsmiResult.Name = "tsmiResult";
            resources.ApplyResources(this.tsmiResult, "tsmiResult");
            this.tsmiResult.Click += new System.EventHandler(this.tsmiFlowTable_Click);
            // 
            // tsmDataOutput
            // 
            this.tsmDataOutput.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmExcel,
            this.tsmASCIIOutput,
            this.toolStripSeparator1,
            this.tsmiOldIFLowData,
            this.tsmiWinRiverIIData,
            this.tsspOutputLine1,
            this.tsmiPD7DataSave,
            this.tsmClbOutput});
            this.tsmDataOutput.Name = "tsmDataOutput";
            resources.ApplyResources(this.tsmDataOutput, "tsmDataOutput");
            // 
            // tsmExcel
            // 
            this.tsmExcel.Name = "tsmExcel";
            resources.ApplyResources(this.tsmExcel, "tsmExcel");
            this.tsmExcel.Click += new System.EventHandler(this.tsmExcel_Click);
            // 
            // tsmASCIIOutput
            // 
            this.tsmASCIIOutput.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmClassicData,
            this.tsmiDefineOut});
            this.tsmASCIIOutput.Name = "tsmASCIIOutput";
            resources.ApplyResources(this.tsmASCIIOutput, "tsmASCIIOutput");
            // 
            // tsmClassicData
            // 
            this.tsmClassicData.Name = "tsmClassicData";
            resources.ApplyResources(this.tsmClassicData, "tsmClassicData");
            this.tsmClassicData.Click += new System.EventHandler(this.tsmClassicData_Click);
            // 
            // tsmiDefineOut
            // 
            this.tsmiDefineOut.Name = "tsmiDefineOut";
            resources.ApplyResources(this.tsmiDefineOut, "tsmiDefineOut");
            this.tsmiDefineOut.Click += new System.EventHandler(this.tsmiDefineOut_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // tsmiOldIFLowData
            // 
            this.tsmiOldIFLowData.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiMeaProjectData});
            this.tsmiOldIFLowData.Name = "tsmiOldIFLowData";
            resources.ApplyResources(this.tsmiOldIFLowData, "tsmiOldIFLowData");
            // 
            // tsmiMeaProjectData
            // 
            this.tsmiMeaProjectData.Name = "tsmiMeaProjectData";
            resources.ApplyResources(this.tsmiMeaProjectData, "tsmiMeaProjectData");
            this.tsmiMeaProjectData.Click += new System.EventHandler(this.tsmiMeaProjectData_Click);
            // 
            // tsmiWinRiverIIData
            // 
            this.tsmiWinRiverIIData.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiPD0,
            this.tsmiMMT});
            this.tsmiWinRiverIIData.Name = "tsmiWinRiverIIData";
            resources.ApplyResources(this.tsmiWinRiverIIData, "tsmiWinRiverIIData");
            // 
            // tsmiPD0
            // 
            this.tsmiPD0.Name = "tsmiPD0";
            resources.ApplyResources(this.tsmiPD0, "tsmiPD0");
            this.tsmiPD0.Click += new System.EventHandler(this.tsmiPD0Output_Click);
            // 
            // tsmiMMT
            // 
            this.tsmiMMT.Name = "tsmiMMT";
            resources.ApplyResources(this.tsmiMMT, "tsmiMMT");
            this.tsmiMMT.Click += new System.EventHandler(this.tsmiMMT_Click);
            // 
            // tsspOutputLine1
            // 
            this.tsspOutputLine1.Name = "tspOutputLine1";
            resources.ApplyResources(this.tsspOutputLine1, "tspOutputLine1");
            // 
            // tsmiPD7DataSave
            // 
            this.tsmiPD7DataSave.Name = "tsmiPD7DataSave";
            resources.ApplyResources(this.tsmiPD7DataSave, "tsmiPD7DataSave");
            this.tsmiPD7DataSave.Click += new System.EventHandler(this.tsmiPD7DataSave_Click);
            // 
            // tsmClbOutput
            // 
            this.tsmClbOutput.Name = "tsmClbOutput";
            resources.ApplyResources(this.tsmClbOutput, "tsmClbOutput");
            this.tsmClbOutput.Click += new System.EventHandler(this.tsmClbOutput_Click);
            // 
            // mnsConfig
            // 
            this.mnsConfig.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiConnect,
            this.tsmiSerialOutput,
            this.tsmiNetDataSave,
            this.tsmiSaveSetting,
            this.tsspConfigLine0,
            this.tsmiCacheSetting,
            this.tsspConfigLine1,
            this.tsmiUnitSet,
            this.tsmiCoordSet,
            this.tsmiMapSet});
            this.mnsConfig.Name = "mnsConfig";
            resources.ApplyResources(this.mnsConfig, "mnsConfig");
            // 
            // tsmiConnect
            // 
            this.tsmiConnect.Image = GetConnectsImage();
            this.tsmiConnect.Name = "tsmiConnect";
            resources.ApplyResources(this.tsmiConnect, "tsmiConnect");
            this.tsmiConnect.Click += new System.EventHandler(this.tsmiConnect_Click);
            // 
            // tsmiSerialOutput
            // 
            this.tsmiSerialOutput.Image = GetDataOutPortImage();
            this.tsmiSerialOutput.Name = "tsmiSerialOutput";
            resources.ApplyResources(this.tsmiSerialOutput, "tsmiSerialOutput");
            this.tsmiSerialOutput.Click += new System.EventHandler(this.tsmiSerialOutput_Click);
            // 
            // tsmiNetDataSave
            // 
            this.tsmiNetDataSave.Name = "tsmiNetDataSave";
            resources.ApplyResources(this.tsmiNetDataSave, "tsmiNetDataSave");
            this.tsmiNetDataSave.Click += new System.EventHandler(this.tsmiNetDataSave_Click);
            // 
            // tsmiSaveSetting
            // 
            this.tsmiSaveSetting.Name = "tsmiSaveSetting";
            resources.ApplyResources(this.tsmiSaveSetting, "tsmiSaveSetting");
            this.tsmiSaveSetting.Click += new System.EventHandler(this.tsmiSaveSetting_Click);
            // 
            // tsspConfigLine0
            // 
            this.tsspConfigLine0.Name = "tspConfigLine0";
            resources.ApplyResources(this.tsspConfigLine0, "tspConfigLine0");
            // 
            // tsmiCacheSetting
            // 
            this.tsmiCacheSetting.Image = GetCacheSettingImage();
            this.tsmiCacheSetting.Name = "tsmiCacheSetting";
            resources.ApplyResources(this.tsmiCacheSetting, "tsmiCacheSetting");
            this.tsmiCacheSetting.Click += new System.EventHandler(this.tsmiCacheSetting_Click);
            // 
            // tsspConfigLine1
            // 
            this.tsspConfigLine1.Name = "tsspConfigLine1";
            resources.ApplyResources(this.tsspConfigLine1, "tsspConfigLine1");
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
            // tsmiCoordSet
            // 
            this.tsmiCoordSet.Name = "tsmiCoordSet";
            resources.ApplyResources(this.tsmiCoordSet, "tsmiCoordSet");
            this.tsmiCoordSet.Click += new System.EventHandler(this.tsmiCoordSet_Click);
            // 
            // tsmiMapSet
            // 
            this.tsmiMapSet.Image = GetMapLayerImage();
            this.tsmiMapSet.Name = "tsmiMapSet";
            resources.ApplyResources(this.tsmiMapSet, "tsmiMapSet");
            this.tsmiMapSet.Click += new System.EventHandler(this.tsmiMapSet_Click);
            // 
            // mnsView
            // 
            this.mnsView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiToolbar,
            this.tsmiStatusBar,
            this.tsspViewLine0,
            this.tsmiCollectData,
            this.tsmiCommandLog,
            this.tsmiCurrentConfig,
            this.tsmDefaultLayout,
            this.tsmiMeasureManage,
            this.tsmiSummary,
            this.tsmiFigure,
            this.tsmiTable,
            this.tsmiAssit,
            this.tspLanguageSet});
            this.mnsView.Name = "mnsView";
            resources.ApplyResources(this.mnsView, "mnsView");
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
            // tsmiCollectData
            // 
            this.tsmiCollectData.Name = "tsmiCollectData";
            resources.ApplyResources(this.tsmiCollectData, "tsmiCollectData");
            this.tsmiCollectData.Click += new System.EventHandler(this.tsmiCollectData_Click);
            // 
            // tsmiCommandLog
            // 
            this.tsmiCommandLog.Image = GetCmdLogImage();
            this.tsmiCommandLog.Name = "tsmiCommandLog";
            resources.ApplyResources(this.tsmiCommandLog, "tsmiCommandLog");
            this.tsmiCommandLog.Click += new System.EventHandler(this.tsmiCommandLog_Click);
            // 
            // tsmiCurrentConfig
            // 
            this.tsmiCurrentConfig.Name = "tsmiCurrentConfig";
            resources.ApplyResources(this.tsmiCurrentConfig, "tsmiCurrentConfig");
            this.tsmiCurrentConfig.Click += new System.EventHandler(this.tsmiCurrentConfig_Click);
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
            // tsmiSummary
            // 
            this.tsmiSummary.Checked = true;
            this.tsmiSummary.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiSummary.Image = GetFlowSummaryImage();
            this.tsmiSummary.Name = "tsmiSummary";
            resources.ApplyResources(this.tsmiSummary, "tsmiSummary");
            this.tsmiSummary.Click += new System.EventHandler(this.tsmiSummary_Click);
            // 
            // tsmiFigure
            // 
            this.tsmiFigure.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiSpeedContour,
            this.tsmiProfile,
            this.tsmiBottom,
            this.tsmiTimeSeries,
            this.tsmiNavigation,
            this.tsmiSpeedProfile,
            this.tsmiHeading,
            this.tsmiStratifiedVel,
            this.tsmiFourNoise,
            this.tsmiAcquireControl});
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
            // tsmiBottom
            // 
            this.tsmiBottom.Name = "tsmiBottom";
            resources.ApplyResources(this.tsmiBottom, "tsmiBottom");
            this.tsmiBottom.Click += new System.EventHandler(this.tsmiBottom_Click);
            // 
            // tsmiTimeSeries
            // 
            this.tsmiTimeSeries.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiCompass,
            this.tsmiPitchRoll,
            this.tsmiVel,
            this.tsmiFlow,
            this.tsmiTemperature});
            this.tsmiTimeSeries.Name = "tsmiTimeSeries";
            resources.ApplyResources(this.tsmiTimeSeries, "tsmiTimeSeries");
            this.tsmiTimeSeries.Click += new System.EventHandler(this.tsmiTimeSeries_Click);
            // 
            // tsmiCompass
            // 
            this.tsmiCompass.Name = "tsmiCompass";
            resources.ApplyResources(this.tsmiCompass, "tsmiCompass");
            this.tsmiCompass.Click += new System.EventHandler(this.tsmiChildTimeSeries_Click);
            // 
            // tsmiPitchRoll
            // 
            this.tsmiPitchRoll.Name = "tsmiPitchRoll";
            resources.ApplyResources(this.tsmiPitchRoll, "tsmiPitchRoll");
            this.tsmiPitchRoll.Click += new System.EventHandler(this.tsmiChildTimeSeries_Click);
            // 
            // tsmiVel
            // 
            this.tsmiVel.Name = "tsmiVel";
            resources.ApplyResources(this.tsmiVel, "tsmiVel");
            this.tsmiVel.Click += new System.EventHandler(this.tsmiChildTimeSeries_Click);
            // 
            // tsmiFlow
            // 
            this.tsmiFlow.Name = "tsmiFlow";
            resources.ApplyResources(this.tsmiFlow, "tsmiFlow");
            this.tsmiFlow.Click += new System.EventHandler(this.tsmiChildTimeSeries_Click);
            // 
            // tsmiTemperature
            // 
            this.tsmiTemperature.Name = "tsmiTemperature";
            resources.ApplyResources(this.tsmiTemperature, "tsmiTemperature");
            this.tsmiTemperature.Click += new System.EventHandler(this.tsmiChildTimeSeries_Click);
            // 
            // tsmiNavigation
            // 
            this.tsmiNavigation.Name = "tsmiNavigation";
            resources.ApplyResources(this.tsmiNavigation, "tsmiNavigation");
            this.tsmiNavigation.Click += new System.EventHandler(this.tsmiNavigation_Click);
            // 
            // tsmiSpeedProfile
            // 
            this.tsmiSpeedProfile.Name = "tsmiSpeedProfile";
            resources.ApplyResources(this.tsmiSpeedProfile, "tsmiSpeedProfile");
            this.tsmiSpeedProfile.Click += new System.EventHandler(this.tsmiSpeedProfile_Click);
            // 
            // tsmiHeading
            // 
            this.tsmiHeading.Name = "tsmiHeading";
            resources.ApplyResources(this.tsmiHeading, "tsmiHeading");
            this.tsmiHeading.Click += new System.EventHandler(this.tsmiHeading_Click);
            // 
            // tsmiStratifiedVel
            // 
            this.tsmiStratifiedVel.Name = "tsmiStratifiedVel";
            resources.ApplyResources(this.tsmiStratifiedVel, "tsmiStratifiedVel");
            this.tsmiStratifiedVel.Click += new System.EventHandler(this.tsmiStratifiedVel_Click);
            // 
            // tsmiFourNoise
            // 
            this.tsmiFourNoise.Name = "tsmiFourNoise";
            resources.ApplyResources(this.tsmiFourNoise, "tsmiFourNoise");
            this.tsmiFourNoise.Click += new System.EventHandler(this.tsmiFourNoise_Click);
            // 
            // tsmiAcquireControl
            // 
            this.tsmiAcquireControl.Name = "tsmiAcquireControl";
            resources.ApplyResources(this.tsmiAcquireControl, "tsmiAcquireControl");
            this.tsmiAcquireControl.Click += new System.EventHandler(this.tsmiAcquireControl_Click);
            // 
            // tsmiTable
            // 
            this.tsmiTable.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiParameter,
            this.tsmiSingePing,
            this.tsmiSequential,
            this.tsmiGPSTable,
            this.tsmiAveragePro,
            this.tsmiShowNMEA,
            this.tsmiCompassCorr,
            this.tsmiBottomTrack,
            this.tsmSampling,
            this.tsmiBeamCorrectMatrix,
            this.tsmiPDData,
            this.tsmiRateOfFlowTable});
            this.tsmiTable.Name = "tsmiTable";
            resources.ApplyResources(this.tsmiTable, "tsmiTable");
            // 
            // tsmiParameter
            // 
            this.tsmiParameter.Name = "tsmiParameter";
            resources.ApplyResources(this.tsmiParameter, "tsmiParameter");
            this.tsmiParameter.Click += new System.EventHandler(this.tsmiParameter_Click);
            // 
            // tsmiSingePing
            // 
            this.tsmiSingePing.Name = "tsmiSingePing";
            resources.ApplyResources(this.tsmiSingePing, "tsmiSingePing");
            this.tsmiSingePing.Click += new System.EventHandler(this.tsmiSingePing_Click);
            // 
            // tsmiSequential
            // 
            this.tsmiSequential.Name = "tsmiSequential";
            resources.ApplyResources(this.tsmiSequential, "tsmiSequential");
            this.tsmiSequential.Click += new System.EventHandler(this.tsmiSequential_Click);
            // 
            // tsmiGPSTable
            // 
            this.tsmiGPSTable.Name = "tsmiGPSTable";
            resources.ApplyResources(this.tsmiGPSTable, "tsmiGPSTable");
            this.tsmiGPSTable.Click += new System.EventHandler(this.tsmiGPSTable_Click);
            // 
            // tsmiAveragePro
            // 
            this.tsmiAveragePro.Name = "tsmiAveragePro";
            resources.ApplyResources(this.tsmiAveragePro, "tsmiAveragePro");
            this.tsmiAveragePro.Click += new System.EventHandler(this.tsmiAveragePro_Click);
            // 
            // tsmiShowNMEA
            // 
            this.tsmiShowNMEA.Name = "tsmiShowNMEA";
            resources.ApplyResources(this.tsmiShowNMEA, "tsmiShowNMEA");
            this.tsmiShowNMEA.Click += new System.EventHandler(this.tsmiShowNMEA_Click);
            // 
            // tsmiCompassCorr
            // 
            this.tsmiCompassCorr.Name = "tsmiCompassCorr";
            resources.ApplyResources(this.tsmiCompassCorr, "tsmiCompassCorr");
            this.tsmiCompassCorr.Click += new System.EventHandler(this.tsmiCompassCorr_Click);
            // 
            // tsmiBottomTrack
            // 
            this.tsmiBottomTrack.Name = "tsmiBottomTrack";
            resources.ApplyResources(this.tsmiBottomTrack, "tsmiBottomTrack");
            this.tsmiBottomTrack.Click += new System.EventHandler(this.tsmBottom_Click);
            // 
            // tsmSampling
            // 
            this.tsmSampling.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmBtmSample,
            this.tsmProSample,
            this.tsmVelSample,
            this.tsmSurSample});
            this.tsmSampling.Name = "tsmSampling";
            resources.ApplyResources(this.tsmSampling, "tsmSampling");
            // 
            // tsmBtmSample
            // 
            this.tsmBtmSample.Name = "tsmBtmSample";
            resources.ApplyResources(this.tsmBtmSample, "tsmBtmSample");
            this.tsmBtmSample.Click += new System.EventHandler(this.tsmBtmSample_Click);
            // 
            // tsmProSample
            // 
            this.tsmProSample.Name = "tsmProSample";
            resources.ApplyResources(this.tsmProSample, "tsmProSample");
            this.tsmProSample.Click += new System.EventHandler(this.tsmProSample_Click);
            // 
            // tsmVelSample
            // 
            this.tsmVelSample.Name = "tsmVelSample";
            resources.ApplyResources(this.tsmVelSample, "tsmVelSample");
            this.tsmVelSample.Click += new System.EventHandler(this.tsmVelSample_Click);
            // 
            // tsmSurSample
            // 
            this.tsmSurSample.Name = "tsmSurSample";
            resources.ApplyResources(this.tsmSurSample, "tsmSurSample");
            this.tsmSurSample.Click += new System.EventHandler(this.tsmSurSample_Click);
            // 
            // tsmiBeamCorrectMatrix
            // 
            this.tsmiBeamCorrectMatrix.Name = "tsmiBeamCorrectMatrix";
            resources.ApplyResources(this.tsmiBeamCorrectMatrix, "tsmiBeamCorrectMatrix");
            this.tsmiBeamCorrectMatrix.Click += new System.EventHandler(this.tsmiBeamCorrectMatrix_Click);
            // 
            // tsmiPDData
            // 
            this.tsmiPDData.Name = "tsmiPDData";
            resources.ApplyResources(this.tsmiPDData, "tsmiPDData");
            this.tsmiPDData.Click += new System.EventHandler(this.tsmiPDData_Click);
            // 
            // tsmiRateOfFlowTable
            // 
            this.tsmiRateOfFlowTable.Name = "tsmiRateOfFlowTable";
            resources.ApplyResources(this.tsmiRateOfFlowTable, "tsmiRateOfFlowTable");
            this.tsmiRateOfFlowTable.Click += new System.EventHandler(this.tsmiRateOfFlowTable_Click);
            // 
            // tsmiAssit
            // 
            this.tsmiAssit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiPlanLine,
            this.tsmiSurveyNavigation,
            this.tsmiRtCamera});
            this.tsmiAssit.Name = "tsmiAssit";
            resources.ApplyResources(this.tsmiAssit, "tsmiAssit");
            // 
            // tsmiPlanLine
            // 
            this.tsmiPlanLine.Image = GetPlanLineImage();
            this.tsmiPlanLine.Name = "tsmiPlanLine";
            resources.ApplyResources(this.tsmiPlanLine, "tsmiPlanLine");
            this.tsmiPlanLine.Click += new System.EventHandler(this.tsmiPlanLine_Click);
            // 
            // tsmiSurveyNavigation
            // 
            this.tsmiSurveyNavigation.Image = GetNavigationImage();
            this.tsmiSurveyNavigation.Name = "tsmiSurveyNavigation";
            resources.ApplyResources(this.tsmiSurveyNavigation, "tsmiSurveyNavigation");
            this.tsmiSurveyNavigation.Click += new System.EventHandler(this.tsmiSurveyNavigation_Click);
            // 
            // tsmiRtCamera
            // 
            this.tsmiRtCamera.Image = GetRtCameraImage();
            this.tsmiRtCamera.Name = "tsmiRtCamera";
            resources.ApplyResources(this.tsmiRtCamera, "tsmiRtCamera");
            this.tsmiRtCamera.Click += new System.EventHandler(this.tsmiRtCamera_Click);
            // 
            // tspLanguageSet
            // 
            this.tspLanguageSet.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmChinese,
            this.tsmEnglish});
            this.tspLanguageSet.Image = GetLanguageImage();
            this.tspLanguageSet.Name = "tspLanguageSet";
            resources.ApplyResources(this.tspLanguageSet, "tspLanguageSet");
            // 
            // tsmChinese
            // 
            this.tsmChinese.Name = "tsmChinese";
            resources.ApplyResources(this.tsmChinese, "tsmChinese");
            this.tsmChinese.Click += new System.EventHandler(this.tsmChinese_Click);
            // 
            // tsmEnglish
            // 
            this.tsmEnglish.Name = "tsmEnglish";
            resources.ApplyResources(this.tsmEnglish, "tsmEnglish");
            this.tsmEnglish.Click += new System.EventHandler(this.tsmEnglish_Click);
            // 
            // mnsWindow
            // 
            this.mnsWindow.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiStack,
            this.tsmiHorizontal,
            this.tsmiVertical,
            this.tsmiDefault,
            this.tsspWindowLine0,
            this.tsmiCommonMode,
            this.tsmiDockMode,
            this.tsspWindowLine1});
            this.mnsWindow.Name = "mnsWindow";
            resources.ApplyResources(this.mnsWindow, "mnsWindow");
            // 
            // tsmiStack
            // 
            this.tsmiStack.Name = "tsmiStack";
            resources.ApplyResources(this.tsmiStack, "tsmiStack");
            this.tsmiStack.Click += new System.EventHandler(this.tsmiStack_Click);
            // 
            // tsmiHorizontal
            // 
            this.tsmiHorizontal.Name = "tsmiHorizontal";
            resources.ApplyResources(this.tsmiHorizontal, "tsmiHorizontal");
            this.tsmiHorizontal.Click += new System.EventHandler(this.tsmiHorizontal_Click);
            // 
            // tsmiVertical
            // 
            this.tsmiVertical.Name = "tsmiVertical";
            resources.ApplyResources(this.tsmiVertical, "tsmiVertical");
            this.tsmiVertical.Click += new System.EventHandler(this.tsmiVertical_Click);
            // 
            // tsmiDefault
            // 
            this.tsmiDefault.Name = "tsmiDefault";
            resources.ApplyResources(this.tsmiDefault, "tsmiDefault");
            this.tsmiDefault.Click += new System.EventHandler(this.tsmiDefault_Click);
            // 
            // tsspWindowLine0
            // 
            this.tsspWindowLine0.Name = "tsspWindowLine0";
            resources.ApplyResources(this.tsspWindowLine0, "tsspWindowLine0");
            // 
            // tsmiCommonMode
            // 
            this.tsmiCommonMode.Name = "tsmiCommonMode";
            resources.ApplyResources(this.tsmiCommonMode, "tsmiCommonMode");
            this.tsmiCommonMode.Click += new System.EventHandler(this.tsmiCommonMode_Click);
            // 
            // tsmiDockMode
            // 
            this.tsmiDockMode.Name = "tsmiDockMode";
            resources.ApplyResources(this.tsmiDockMode, "tsmiDockMode");
            this.tsmiDockMode.Click += new System.EventHandler(this.tsmiDockMode_Click);
            // 
            // tsspWindowLine1
            // 
            this.tsspWindowLine1.Name = "tsspWindowLine1";
            resources.ApplyResources(this.tsspWindowLine1, "tsspWindowLine1");
            // 
            // mnsPlayBack
            // 
            this.mnsPlayBack.Name = "mnsPlayBack";
            resources.ApplyResources(this.mnsPlayBack, "mnsPlayBack");
            this.mnsPlayBack.Click += new System.EventHandler(this.mnsPlayBack_Click);
            // 
            // mnsHelp
            // 
            this.mnsHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiSetting,
            this.tsmiUserGuide,
            this.tsmiDeveloperMode,
            this.tsmiUpdateCheck,
            this.tsmiVesionInfo});
            this.mnsHelp.Name = "mnsHelp";
            resources.ApplyResources(this.mnsHelp, "mnsHelp");
            // 
            // tsmiSetting
            // 
            this.tsmiSetting.Image = GetSettingImage();
            this.tsmiSetting.Name = "tsmiSetting";
            resources.ApplyResources(this.tsmiSetting, "tsmiSetting");
            this.tsmiSetting.Click += new System.EventHandler(this.tsmSetting_Click);
            // 
            // tsmiUserGuide
            // 
            this.tsmiUserGuide.Image = GetUserGuideImage();
            this.tsmiUserGuide.Name = "tsmiUserGuide";
            resources.ApplyResources(this.tsmiUserGuide, "tsmiUserGuide");
            this.tsmiUserGuide.Click += new System.EventHandler(this.tsmiUserGuide_Click);
            // 
            // tsmiDeveloperMode
            // 
            this.tsmiDeveloperMode.Image = GetDeveloperModeImage();
            this.tsmiDeveloperMode.Name = "tsmiDeveloperMode";
            resources.ApplyResources(this.tsmiDeveloperMode, "tsmiDeveloperMode");
            this.tsmiDeveloperMode.Click += new System.EventHandler(this.tsmiDeveloperMode_Click);
            // 
            // tsmiUpdateCheck
            // 
            this.tsmiUpdateCheck.Image = GetUpdateCheckImage();
            this.tsmiUpdateCheck.Name = "tsmiUpdateCheck";
            resources.ApplyResources(this.tsmiUpdateCheck, "tsmiUpdateCheck");
            this.tsmiUpdateCheck.Click += new System.EventHandler(this.tsmiUpdateCheck_Click);
            // 
            // tsmiVesionInfo
            // 
            this.tsmiVesionInfo.Image = GetRightVersionImage();
            this.tsmiVesionInfo.Name = "tsmiVesionInfo";
            resources.ApplyResources(this.tsmiVesionInfo, "tsmiVesionInfo");
            this.tsmiVesionInfo.Click += new System.EventHandler(this.tsmiVesionInfo_Click);
            // 
            // mnsCollect
            // 
            this.mnsCollect.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiRecord,
            this.tsmiStopSend});
            this.mnsCollect.Name = "mnsCollect";
            resources.ApplyResources(this.mnsCollect, "mnsCollect");
            // 
            // tsmiRecord
            // 
            this.tsmiRecord.Image = GetRecordImage();
            this.tsmiRecord.Name = "tsmiRecord";
            resources.ApplyResources(this.tsmiRecord, "tsmiRecord");
            this.tsmiRecord.Click += new System.EventHandler(this.tsmiRecord_Click);
            // 
            // tsmiStopSend
            // 
            this.tsmiStopSend.Image = GetStopLaunchImage();
            this.tsmiStopSend.Name = "tsmiStopSend";
            resources.ApplyResources(this.tsmiStopSend, "tsmiStopSend");
            this.tsmiStopSend.Click += new System.EventHandler(this.tsmiStopLanuch_Click);
            // 
            // tsmiCheck
            // 
            this.tsmiCheck.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiSelfInspection,
            this.tsmiAttitude,
            this.tsmiTimeCalibration,
            this.tsmiBeamCorrect,
            this.tsmiBaudRate,
            this.tsmiPortTest,
            this.tsspTestLine0,
            this.tsmiDeviceSerialNum,
            this.tsmiDSPUpgrade,
            this.tsmiFPGAUpgrade,
            this.tsmiCommPort,
            this.tsmiWorkMode,
            this.tsspTestLine1,
            this.tsmiDiskManage,
            this.tsmiDataCut});
            this.tsmiCheck.Name = "tsmiCheck";
            resources.ApplyResources(this.tsmiCheck, "tsmiCheck");
            // 
            // tsmiSelfInspection
            // 
            this.tsmiSelfInspection.Image = GetDigitalTestImage();
            this.tsmiSelfInspection.Name = "tsmiSelfInspection";
            resources.ApplyResources(this.tsmiSelfInspection, "tsmiSelfInspection");
            this.tsmiSelfInspection.Click += new System.EventHandler(this.tsmiSelfInspection_Click);
            // 
            // tsmiAttitude
            // 
            this.tsmiAttitude.Image = GetCalibrationImage();
            this.tsmiAttitude.Name = "tsmiAttitude";
            resources.ApplyResources(this.tsmiAttitude, "tsmiAttitude");
            this.tsmiAttitude.Click += new System.EventHandler(this.tsmiAttitude_Click);
            // 
            // tsmiTimeCalibration
            // 
            this.tsmiTimeCalibration.Image = GetTimeScaleImage();
            this.tsmiTimeCalibration.Name = "tsmiTimeCalibration";
            resources.ApplyResources(this.tsmiTimeCalibration, "tsmiTimeCalibration");
            // 
            // tsmiBeamCorrect
            // 
            this.tsmiBeamCorrect.Image = GetBeamCorrectImage();
            this.tsmiBeamCorrect.Name = "tsmiBeamCorrect";
            resources.ApplyResources(this.tsmiBeamCorrect, "tsmiBeamCorrect");
            this.tsmiBeamCorrect.Click += new System.EventHandler(this.tsmiBeamCorrect_Click);
            // 
            // tsmiBaudRate
            // 
            this.tsmiBaudRate.Name = "tsmiBaudRate";
            resources.ApplyResources(this.tsmiBaudRate, "tsmiBaudRate");
            this.tsmiBaudRate.Click += new System.EventHandler(this.tsmBaudRate_Click);
            // 
            // tsmiPortTest
            // 
            this.tsmiPortTest.Image = GetSerialPortImage();
            this.tsmiPortTest.Name = "tsmiPortTest";
            resources.ApplyResources(this.tsmiPortTest, "tsmiPortTest");
            this.tsmiPortTest.Click += new System.EventHandler(this.tsmiPortTest_Click);
            // 
            // tsspTestLine0
            // 
            this.tsspTestLine0.Name = "tsspTestLine0";
            resources.ApplyResources(this.tsspTestLine0, "tsspTestLine0");
            // 
            // tsmiDeviceSerialNum
            // 
            this.tsmiDeviceSerialNum.Name = "tsmiDeviceSerialNum";
            resources.ApplyResources(this.tsmiDeviceSerialNum, "tsmiDeviceSerialNum");
            this.tsmiDeviceSerialNum.Click += new System.EventHandler(this.tsmiDeviceSerialNum_Click);
            // 
            // tsmiDSPUpgrade
            // 
            this.tsmiDSPUpgrade.Image = GetUpgradeImage();
            this.tsmiDSPUpgrade.Name = "tsmiDSPUpgrade";
            resources.ApplyResources(this.tsmiDSPUpgrade, "tsmiDSPUpgrade");
            this.tsmiDSPUpgrade.Click += new System.EventHandler(this.tsmiFirmwareUpgrade_Click);
            // 
            // tsmiFPGAUpgrade
            // 
            this.tsmiFPGAUpgrade.Name = "tsmiFPGAUpgrade";
            resources.ApplyResources(this.tsmiFPGAUpgrade, "tsmiFPGAUpgrade");
            this.tsmiFPGAUpgrade.Click += new System.EventHandler(this.tsmiFPGAUpgrade_Click);
            // 
            // tsmiCommPort
            // 
            this.tsmiCommPort.Image = GetCommunicationModeImage();
            this.tsmiCommPort.Name = "tsmiCommPort";
            resources.ApplyResources(this.tsmiCommPort, "tsmiCommPort");
            this.tsmiCommPort.Click += new System.EventHandler(this.tsmiCommPort_Click);
            // 
            // tsmiWorkMode
            // 
            this.tsmiWorkMode.Image = GetWorkingModeImage();
            this.tsmiWorkMode.Name = "tsmiWorkMode";
            resources.ApplyResources(this.tsmiWorkMode, "tsmiWorkMode");
            this.tsmiWorkMode.Click += new System.EventHandler(this.tsmiWorkMode_Click);
            // 
            // tsspTestLine1
            // 
            this.tsspTestLine1.Name = "tsspTestLine1";
            resources.ApplyResources(this.tsspTestLine1, "tsspTestLine1");
            // 
            // tsmiDiskManage
            // 
            this.tsmiDiskManage.Image = GetDiskManageImage();
            this.tsmiDiskManage.Name = "tsmiDiskManage";
            resources.ApplyResources(this.tsmiDiskManage, "tsmiDiskManage");
            this.tsmiDiskManage.Click += new System.EventHandler(this.tsmiDiskManage_Click);
            // 
            // tsmiDataCut
            // 
            this.tsmiDataCut.Name = "tsmiDataCut";
            resources.ApplyResources(this.tsmiDataCut, "tsmiDataCut");
            this.tsmiDataCut.Click += new System.EventHandler(this.tsmiDataCut_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 100000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Interval = 100000;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // tmrEnableLaunch
            // 
            this.tmrEnableLaunch.Interval = 3000;
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.toolStrip1.GripMargin = new System.Windows.Forms.Padding(0);
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbDeviceConnect,
            this.tsbRecord,
            this.tsbStopSend,
            this.tsbRtModify,
            this.tsbSumFlow,
            this.tsbResult,
            this.tsbQuickConnect,
            this.tssSpancer,
            this.tsbToStart,
            this.tsbBackward,
            this.tsbPlay,
            this.tsbForward,
            this.tsbToEnd,
            this.tslBarSpace,
            this.tsbDownList});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            // 
            // tsbDeviceConnect
            // 
            this.tsbDeviceConnect.Image = GetConnectsImage();
            resources.ApplyResources(this.tsbDeviceConnect, "tsbDeviceConnect");
            this.tsbDeviceConnect.Name = "tsbDeviceConnect";
            this.tsbDeviceConnect.Click += new System.EventHandler(this.tsbDeviceConnect_Click);
            // 
            // tsbRecord
            // 
            this.tsbRecord.Image = GetRecordImage();
            resources.ApplyResources(this.tsbRecord, "tsbRecord");
            this.tsbRecord.Name = "tsbRecord";
            this.tsbRecord.Click += new System.EventHandler(this.tsbRecord_Click);
            // 
            // tsbStopSend
            // 
            this.tsbStopSend.Image = GetStopLaunchImage();
            resources.ApplyResources(this.tsbStopSend, "tsbStopSend");
            this.tsbStopSend.Name = "tsbStopSend";
            this.tsbStopSend.Click += new System.EventHandler(this.tsbStopSend_Click);
            // 
            // tsbRtModify
            // 
            this.tsbRtModify.Image = GetModifyIcon();
            resources.ApplyResources(this.tsbRtModify, "tsbRtModify");
            this.tsbRtModify.Name = "tsbRtModify";
            this.tsbRtModify.Click += new System.EventHandler(this.tsbModify_Click);
            // 
            // tsbSumFlow
            // 
            this.tsbSumFlow.Image = GetFlowSummaryImage();
            resources.ApplyResources(this.tsbSumFlow, "tsbSumFlow");
            this.tsbSumFlow.Name = "tsbSumFlow";
            this.tsbSumFlow.Click += new System.EventHandler(this.tsbSumFlow_Click);
            // 
            // tsbResult
            // 
            this.tsbResult.Image = GetFlowTableImage();
            resources.ApplyResources(this.tsbResult, "tsbResult");
            this.tsbResult.Name = "tsbResult";
            this.tsbResult.Click += new System.EventHandler(this.tsmiFlowTable_Click);
            // 
            // tsbQuickConnect
            // 
            this.tsbQuickConnect.Image = GetQuickConnectIcon();
            resources.ApplyResources(this.tsbQuickConnect, "tsbQuickConnect");
            this.tsbQuickConnect.Name = "tsbQuickConnect";
            this.tsbQuickConnect.Click += new System.EventHandler(this.tsbQuickConnect_Click);
            // 
            // tssSpancer
            // 
            this.tssSpancer.Name = "tssSpancer";
            resources.ApplyResources(this.tssSpancer, "tssSpancer");
            // 
            // tsbToStart
            // 
            this.tsbToStart.Image = GetStepToStartIcon();
            resources.ApplyResources(this.tsbToStart, "tsbToStart");
            this.tsbToStart.Name = "tsbToStart";
            // 
            // tsbBackward
            // 
            this.tsbBackward.Image = GetStepBackwardIcon();
            resources.ApplyResources(this.tsbBackward, "tsbBackward");
            this.tsbBackward.Name = "tsbBackward";
            // 
            // tsbPlay
            // 
            this.tsbPlay.Image = GetPlayIcon();
            resources.ApplyResources(this.tsbPlay, "tsbPlay");
            this.tsbPlay.Name = "tsbPlay";
            // 
            // tsbForward
            // 
            this.tsbForward.Image = GetStepForwardIcon();
            resources.ApplyResources(this.tsbForward, "tsbForward");
            this.tsbForward.Name = "tsbForward";
            // 
            // tsbToEnd
            // 
            this.tsbToEnd.Image = GetStepToEndIcon();
            resources.ApplyResources(this.tsbToEnd, "tsbToEnd");
            this.tsbToEnd.Name = "tsbToEnd";
            // 
            // tslBarSpace
            // 
            this.tslBarSpace.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
            this.tslBarSpace.Name = "tslBarSpace";
            resources.ApplyResources(this.tslBarSpace, "tslBarSpace");
            // 
            // tsbDownList
            // 
            this.tsbDownList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDownList.Image = GetDownListIcon();
            resources.ApplyResources(this.tsbDownList, "tsbDownList");
            this.tsbDownList.Margin = new System.Windows.Forms.Padding(0);
            this.tsbDownList.Name = "tsbDownList";
            this.tsbDownList.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.tsbDownList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tsbDownList_MouseDown);
            // 
            // tspexLeft
            // 
            resources.ApplyResources(this.tspexLeft, "tspexLeft");
            this.tspexLeft.Name = "tspexLeft";
            this.tspexLeft.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.tspexLeft.RowMargin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            // 
            // miniToolStrip
            // 
            resources.ApplyResources(this.miniToolStrip, "miniToolStrip");
            this.miniToolStrip.BackColor = System.Drawing.SystemColors.Control;
            this.miniToolStrip.CanOverflow = false;
            this.miniToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.miniToolStrip.Name = "miniToolStrip";
            this.miniToolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            // 
            // tspexRight
            // 
            resources.ApplyResources(this.tspexRight, "tspexRight");
            this.tspexRight.Name = "tspexRight";
            this.tspexRight.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.tspexRight.RowMargin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            // 
            // pnlTop
            // 
            resources.ApplyResources(this.pnlTop, "pnlTop");
            this.pnlTop.BackColor = System.Drawing.Color.White;
            this.pnlTop.Controls.Add(this.pnlTopCenter);
            this.pnlTop.Controls.Add(this.pnlTopRight);
            this.pnlTop.Name = "pnlTop";
            // 
            // pnlTopCenter
            // 
            resources.ApplyResources(this.pnlTopCenter, "pnlTopCenter");
            this.pnlTopCenter.BackColor = System.Drawing.SystemColors.Control;
            this.pnlTopCenter.Controls.Add(this.pnlPlayback);
            this.pnlTopCenter.Controls.Add(this.tspexTop);
            this.pnlTopCenter.Controls.Add(this.menuStrip1);
            this.pnlTopCenter.Name = "pnlTopCenter";
            // 
            // tspexTop
            // 
            resources.ApplyResources(this.tspexTop, "tspexTop");
            this.tspexTop.BackColor = System.Drawing.SystemColors.Control;
            this.tspexTop.Controls.Add(this.toolStrip1);
            this.tspexTop.Name = "tspexTop";
            this.tspexTop.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.tspexTop.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.tspexTop.RowMargin = new System.Windows.Forms.Padding(0);
            // 
            // pnlPlayback
            // 
            this.pnlPlayback.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.pnlPlayback, "pnlPlayback");
            this.pnlPlayback.Name = "pnlPlayback";
            // 
            // tbPlyabackBar
            // 
            resources.ApplyResources(this.tbPlyabackBar, "tbPlyabackBar");
            this.tbPlyabackBar.Name = "tbPlyabackBar";
            this.tbPlyabackBar.TickStyle = System.Windows.Forms.TickStyle.None;
            // 
            // tspexBottom
            // 
            resources.ApplyResources(this.tspexBottom, "tspexBottom");
            this.tspexBottom.Name = "tspexBottom";
            this.tspexBottom.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.tspexBottom.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            // 
            // pnlTopRight
            // 
            resources.ApplyResources(this.pnlTopRight, "pnlTopRight");
            this.pnlTopRight.BackColor = System.Drawing.SystemColors.Control;
            this.pnlTopRight.Name = "pnlTopRight";
            // 
            // MainForm
            // 
            resources.ApplyResources(this, "$this");
            this.AllowDrop = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.tbPlyabackBar);
            this.Controls.Add(this.dockPanel1);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.tspexBottom);
            this.Controls.Add(this.tspexLeft);
            this.Controls.Add(this.tspexRight);
            this.Controls.Add(this.statusStrip1);
            this.DoubleBuffered = true;
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Activated += new System.EventHandler(this.MainForm_Activated);
            this.Deactivate += new System.EventHandler(this.MainForm_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.MainForm_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.MainForm_DragEnter);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.pnlTopCenter.ResumeLayout(false);
            this.pnlTopCenter.PerformLayout();
            this.tspexTop.ResumeLayout(false);
            this.tspexTop.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbPlyabackBar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
