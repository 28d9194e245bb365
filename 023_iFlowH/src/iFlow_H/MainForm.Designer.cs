namespace iFlow_H{
    partial class MainForm{
        private void InitializeComponent(){
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.dockPanel1 = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.statusStripMain = new System.Windows.Forms.StatusStrip();
            this.tssPath = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssCurrentPath = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssDeviceStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssVersionNum = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssVersion = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timePlay = new System.Windows.Forms.Timer(this.components);
            this.printdocument = new System.Drawing.Printing.PrintDocument();
            this.tbFrequency = new System.Windows.Forms.TrackBar();
            this.tipFrequency = new System.Windows.Forms.ToolTip(this.components);
            this.menuMain = new System.Windows.Forms.MenuStrip();
            this.tsmFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmNewProject = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmOpenProject = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmClose = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmExist = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiPrintPreview = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPageSet = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSet = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmConnect = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSerialSend = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmSysParam = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiCacheSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmUnit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmUnitEn = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmUnitPublic = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiUnitCustom = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbLanguage = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmChinese = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEnglish = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDataCut = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmShow = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmDefault = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmProject = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmImage = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSpeedImage = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEcho = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmVelocity = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmDepth = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFlow = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmTimeVel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmVector = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTimeSeries = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmTable = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmParameter = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmProfileTable = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEquipMonitor = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmPD19 = new System.Windows.Forms.ToolStripMenuItem();
            this.stmiVel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVertical = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAreaCaculate = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmCollect = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmStart = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmStop = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmCheck = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmDeviceUpgrade = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFPGA = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSerialNum = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmTimer = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmStorageSetter = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmPressure = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmReport = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmASCII = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFlowReport = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmAVG = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDataOutput = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSpeedMixed = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiExcelMerge = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.tspSet = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmUserGuide = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDeveloperMode = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiUpdateCheck = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSoftwareTransfer = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTransducerDraft = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiiFlowSoftware = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiiVertical = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiiPostProcessing = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPitchRoll = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTemperature = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsConnect = new System.Windows.Forms.ToolStripButton();
            this.tsbCreateProject = new System.Windows.Forms.ToolStripButton();
            this.tsbStart = new System.Windows.Forms.ToolStripButton();
            this.tsbStop = new System.Windows.Forms.ToolStripButton();
            this.tssCrossLine = new System.Windows.Forms.ToolStripSeparator();
            this.tsbFirst = new System.Windows.Forms.ToolStripButton();
            this.tsbLast = new System.Windows.Forms.ToolStripButton();
            this.tsbPlay = new System.Windows.Forms.ToolStripButton();
            this.tsbNext = new System.Windows.Forms.ToolStripButton();
            this.tsbEnd = new System.Windows.Forms.ToolStripButton();
            this.tsbPingNum = new System.Windows.Forms.ToolStripTextBox();
            this.tsbSearch = new System.Windows.Forms.ToolStripButton();
            this.statusStripMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbFrequency)).BeginInit();
            this.menuMain.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dockPanel1
            // 
            resources.ApplyResources(this.dockPanel1, "dockPanel1");
            this.dockPanel1.DockBackColor = System.Drawing.SystemColors.Control;
            this.dockPanel1.DocumentStyle = WeifenLuo.WinFormsUI.Docking.DocumentStyle.DockingSdi;
            this.dockPanel1.Name = "dockPanel1";
            this.dockPanel1.ShowAutoHideContentOnHover = false;
            this.dockPanel1.Theme = new WeifenLuo.WinFormsUI.Docking.VS2012LightTheme();
            // 
            // statusStripMain
            // 
            this.statusStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tssPath,
            this.tssCurrentPath,
            this.tssStatus,
            this.tssDeviceStatus,
            this.tssVersionNum,
            this.tssVersion,
            this.toolStripProgressBar1});
            resources.ApplyResources(this.statusStripMain, "statusStripMain");
            this.statusStripMain.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.statusStripMain.Name = "statusStripMain";
            // 
            // tssPath
            // 
            resources.ApplyResources(this.tssPath, "tssPath");
            this.tssPath.BackColor = System.Drawing.SystemColors.Control;
            this.tssPath.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tssPath.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.tssPath.Name = "tssPath";
            // 
            // tssCurrentPath
            // 
            resources.ApplyResources(this.tssCurrentPath, "tssCurrentPath");
            this.tssCurrentPath.BackColor = System.Drawing.SystemColors.Control;
            this.tssCurrentPath.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tssCurrentPath.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.tssCurrentPath.ForeColor = System.Drawing.SystemColors.Desktop;
            this.tssCurrentPath.Name = "tssCurrentPath";
            // 
            // tssStatus
            // 
            resources.ApplyResources(this.tssStatus, "tssStatus");
            this.tssStatus.BackColor = System.Drawing.SystemColors.Control;
            this.tssStatus.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tssStatus.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.tssStatus.Name = "tssStatus";
            // 
            // tssDeviceStatus
            // 
            resources.ApplyResources(this.tssDeviceStatus, "tssDeviceStatus");
            this.tssDeviceStatus.BackColor = System.Drawing.SystemColors.Control;
            this.tssDeviceStatus.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tssDeviceStatus.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.tssDeviceStatus.Name = "tssDeviceStatus";
            // 
            // tssVersionNum
            // 
            this.tssVersionNum.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            resources.ApplyResources(this.tssVersionNum, "tssVersionNum");
            this.tssVersionNum.BackColor = System.Drawing.SystemColors.Control;
            this.tssVersionNum.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tssVersionNum.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.tssVersionNum.Name = "tssVersionNum";
            // 
            // tssVersion
            // 
            this.tssVersion.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            resources.ApplyResources(this.tssVersion, "tssVersion");
            this.tssVersion.BackColor = System.Drawing.SystemColors.Control;
            this.tssVersion.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tssVersion.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.tssVersion.Name = "tssVersion";
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            resources.ApplyResources(this.toolStripProgressBar1, "toolStripProgressBar1");
            // 
            // timePlay
            // 
            this.timePlay.Interval = 1000;
            this.timePlay.Tick += new System.EventHandler(this.timePlay_Tick);
            // 
            // tbFrequency
            // 
            resources.ApplyResources(this.tbFrequency, "tbFrequency");
            this.tbFrequency.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.tbFrequency.LargeChange = 1;
            this.tbFrequency.Maximum = 5;
            this.tbFrequency.Name = "tbFrequency";
            this.tbFrequency.SmallChange = 2;
            this.tbFrequency.TickStyle = System.Windows.Forms.TickStyle.None;
            this.tbFrequency.Value = 1;
            this.tbFrequency.Scroll += new System.EventHandler(this.tbFrequency_Scroll);
            // 
            // menuMain
            // 
            this.menuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmFile,
            this.tsmSet,
            this.tsmShow,
            this.tsmCollect,
            this.stmiVel,
            this.tsmCheck,
            this.tsmReport,
            this.tsmHelp});
            resources.ApplyResources(this.menuMain, "menuMain");
            this.menuMain.Name = "menuMain";
            // 
            // tsmFile
            // 
            this.tsmFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmNewProject,
            this.tsmOpenProject,
            this.tsmClose,
            this.tsmExist,
            this.toolStripSeparator4,
            this.tsmiPrintPreview,
            this.tsmiPageSet});
            this.tsmFile.Name = "tsmFile";
            resources.ApplyResources(this.tsmFile, "tsmFile");
            // 
            // tsmNewProject
            // 
            this.tsmNewProject.Name = "tsmNewProject";
            resources.ApplyResources(this.tsmNewProject, "tsmNewProject");
            this.tsmNewProject.Click += new System.EventHandler(this.tsmNewProject_Click);
            // 
            // tsmOpenProject
            // 
            this.tsmOpenProject.Name = "tsmOpenProject";
            resources.ApplyResources(this.tsmOpenProject, "tsmOpenProject");
            this.tsmOpenProject.Click += new System.EventHandler(this.tsmOpenProject_Click);
            // 
            // tsmClose
            // 
            this.tsmClose.Name = "tsmClose";
            resources.ApplyResources(this.tsmClose, "tsmClose");
            this.tsmClose.Click += new System.EventHandler(this.tsmClose_Click);
            // 
            // tsmExist
            // 
            this.tsmExist.Name = "tsmExist";
            resources.ApplyResources(this.tsmExist, "tsmExist");
            this.tsmExist.Click += new System.EventHandler(this.tsmExist_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // tsmiPrintPreview
            // 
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
            // tsmSet
            // 
            this.tsmSet.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmConnect,
            this.tsmiSerialSend,
            this.toolStripSeparator1,
            this.tsmSysParam,
            this.toolStripSeparator2,
            this.tsmiCacheSetting,
            this.toolStripSeparator3,
            this.tsmUnit,
            this.tsbLanguage,
            this.tsmiDataCut});
            this.tsmSet.Name = "tsmSet";
            resources.ApplyResources(this.tsmSet, "tsmSet");
            // 
            // tsmConnect
            // 
            this.tsmConnect.Name = "tsmConnect";
            resources.ApplyResources(this.tsmConnect, "tsmConnect");
            this.tsmConnect.Click += new System.EventHandler(this.tsmConnect_Click);
            // 
            // tsmiSerialSend
            // 
            this.tsmiSerialSend.Name = "tsmiSerialSend";
            resources.ApplyResources(this.tsmiSerialSend, "tsmiSerialSend");
            this.tsmiSerialSend.Click += new System.EventHandler(this.tsmiSerialSend_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // tsmSysParam
            // 
            this.tsmSysParam.Name = "tsmSysParam";
            resources.ApplyResources(this.tsmSysParam, "tsmSysParam");
            this.tsmSysParam.Click += new System.EventHandler(this.tsmSysParam_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // tsmiCacheSetting
            // 
            this.tsmiCacheSetting.Name = "tsmiCacheSetting";
            resources.ApplyResources(this.tsmiCacheSetting, "tsmiCacheSetting");
            this.tsmiCacheSetting.Click += new System.EventHandler(this.tsmiCacheSetting_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // tsmUnit
            // 
            this.tsmUnit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmUnitEn,
            this.tsmUnitPublic,
            this.tsmiUnitCustom});
            this.tsmUnit.Name = "tsmUnit";
            resources.ApplyResources(this.tsmUnit, "tsmUnit");
            // 
            // tsmUnitEn
            // 
            this.tsmUnitEn.Name = "tsmUnitEn";
            resources.ApplyResources(this.tsmUnitEn, "tsmUnitEn");
            this.tsmUnitEn.Click += new System.EventHandler(this.tsmUnitEn_Click);
            // 
            // tsmUnitPublic
            // 
            this.tsmUnitPublic.Name = "tsmUnitPublic";
            resources.ApplyResources(this.tsmUnitPublic, "tsmUnitPublic");
            this.tsmUnitPublic.Click += new System.EventHandler(this.tsmUnitPublic_Click);
            // 
            // tsmiUnitCustom
            // 
            this.tsmiUnitCustom.Name = "tsmiUnitCustom";
            resources.ApplyResources(this.tsmiUnitCustom, "tsmiUnitCustom");
            this.tsmiUnitCustom.Click += new System.EventHandler(this.tsmiUnitCustom_Click);
            // 
            // tsbLanguage
            // 
            this.tsbLanguage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmChinese,
            this.tsmEnglish});
            this.tsbLanguage.Name = "tsbLanguage";
            resources.ApplyResources(this.tsbLanguage, "tsbLanguage");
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
            // tsmiDataCut
            // 
            this.tsmiDataCut.Name = "tsmiDataCut";
            resources.ApplyResources(this.tsmiDataCut, "tsmiDataCut");
            this.tsmiDataCut.Click += new System.EventHandler(this.tsmiDataCut_Click);
            // 
            // tsmShow
            // 
            this.tsmShow.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmDefault,
            this.tsmProject,
            this.tsmImage,
            this.tsmTable,
            this.tsmEquipMonitor,
            this.tsmPD19});
            this.tsmShow.Name = "tsmShow";
            resources.ApplyResources(this.tsmShow, "tsmShow");
            // 
            // tsmDefault
            // 
            this.tsmDefault.Name = "tsmDefault";
            resources.ApplyResources(this.tsmDefault, "tsmDefault");
            this.tsmDefault.Click += new System.EventHandler(this.tsmDefault_Click);
            // 
            // tsmProject
            // 
            this.tsmProject.Name = "tsmProject";
            resources.ApplyResources(this.tsmProject, "tsmProject");
            this.tsmProject.Click += new System.EventHandler(this.tsmProject_Click);
            // 
            // tsmImage
            // 
            this.tsmImage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmSpeedImage,
            this.tsmEcho,
            this.tsmVelocity,
            this.tsmDepth,
            this.tsmFlow,
            this.tsmTimeVel,
            this.tsmVector,
            this.tsmiTimeSeries});
            this.tsmImage.Name = "tsmImage";
            resources.ApplyResources(this.tsmImage, "tsmImage");
            // 
            // tsmSpeedImage
            // 
            this.tsmSpeedImage.Name = "tsmSpeedImage";
            resources.ApplyResources(this.tsmSpeedImage, "tsmSpeedImage");
            this.tsmSpeedImage.Click += new System.EventHandler(this.tsmSpeedImage_Click);
            // 
            // tsmEcho
            // 
            this.tsmEcho.Name = "tsmEcho";
            resources.ApplyResources(this.tsmEcho, "tsmEcho");
            this.tsmEcho.Click += new System.EventHandler(this.tsmEcho_Click);
            // 
            // tsmVelocity
            // 
            this.tsmVelocity.Name = "tsmVelocity";
            resources.ApplyResources(this.tsmVelocity, "tsmVelocity");
            this.tsmVelocity.Click += new System.EventHandler(this.tsmVelocity_Click);
            // 
            // tsmDepth
            // 
            this.tsmDepth.Name = "tsmDepth";
            resources.ApplyResources(this.tsmDepth, "tsmDepth");
            this.tsmDepth.Click += new System.EventHandler(this.tsmDepth_Click);
            // 
            // tsmFlow
            // 
            this.tsmFlow.Name = "tsmFlow";
            resources.ApplyResources(this.tsmFlow, "tsmFlow");
            this.tsmFlow.Click += new System.EventHandler(this.tsmFlow_Click);
            // 
            // tsmTimeVel
            // 
            this.tsmTimeVel.Name = "tsmTimeVel";
            resources.ApplyResources(this.tsmTimeVel, "tsmTimeVel");
            this.tsmTimeVel.Click += new System.EventHandler(this.tsmTimeVel_Click);
            // 
            // tsmVector
            // 
            this.tsmVector.Name = "tsmVector";
            resources.ApplyResources(this.tsmVector, "tsmVector");
            this.tsmVector.Click += new System.EventHandler(this.tsmVector_Click);
            // 
            // tsmiTimeSeries
            // 
            this.tsmiTimeSeries.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiPitchRoll,
            this.tsmiVel,
            this.tsmiTemperature,
            this.tsmiTransducerDraft});
            this.tsmiTimeSeries.Name = "tsmiTimeSeries";
            resources.ApplyResources(this.tsmiTimeSeries, "tsmiTimeSeries");
            this.tsmiTimeSeries.Click += new System.EventHandler(this.tsmiTimeSeries_Click);
            // 
            // tsmTable
            // 
            this.tsmTable.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmParameter,
            this.tsmProfileTable});
            this.tsmTable.Name = "tsmTable";
            resources.ApplyResources(this.tsmTable, "tsmTable");
            // 
            // tsmParameter
            // 
            this.tsmParameter.Name = "tsmParameter";
            resources.ApplyResources(this.tsmParameter, "tsmParameter");
            this.tsmParameter.Click += new System.EventHandler(this.tsmParameter_Click);
            // 
            // tsmProfileTable
            // 
            this.tsmProfileTable.Name = "tsmProfileTable";
            resources.ApplyResources(this.tsmProfileTable, "tsmProfileTable");
            this.tsmProfileTable.Click += new System.EventHandler(this.tsmProfileTable_Click);
            // 
            // tsmEquipMonitor
            // 
            this.tsmEquipMonitor.Name = "tsmEquipMonitor";
            resources.ApplyResources(this.tsmEquipMonitor, "tsmEquipMonitor");
            this.tsmEquipMonitor.Click += new System.EventHandler(this.tsmEquipMonitor_Click);
            // 
            // tsmPD19
            // 
            this.tsmPD19.Name = "tsmPD19";
            resources.ApplyResources(this.tsmPD19, "tsmPD19");
            this.tsmPD19.Click += new System.EventHandler(this.tsmPD19_Click);
            // 
            // stmiVel
            // 
            this.stmiVel.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiVertical,
            this.tsmiAreaCaculate});
            this.stmiVel.Name = "stmiVel";
            resources.ApplyResources(this.stmiVel, "stmiVel");
            // 
            // tsmiVertical
            // 
            this.tsmiVertical.Name = "tsmiVertical";
            resources.ApplyResources(this.tsmiVertical, "tsmiVertical");
            this.tsmiVertical.Click += new System.EventHandler(this.tsmiVertical_Click);
            // 
            // tsmiAreaCaculate
            // 
            this.tsmiAreaCaculate.Name = "tsmiAreaCaculate";
            resources.ApplyResources(this.tsmiAreaCaculate, "tsmiAreaCaculate");
            this.tsmiAreaCaculate.Click += new System.EventHandler(this.tsmiAreaCaculate_Click);
            // 
            // tsmCollect
            // 
            this.tsmCollect.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmStart,
            this.tsmStop});
            this.tsmCollect.Name = "tsmCollect";
            resources.ApplyResources(this.tsmCollect, "tsmCollect");
            // 
            // tsmStart
            // 
            this.tsmStart.Name = "tsmStart";
            resources.ApplyResources(this.tsmStart, "tsmStart");
            this.tsmStart.Click += new System.EventHandler(this.tsmStart_Click);
            // 
            // tsmStop
            // 
            this.tsmStop.Name = "tsmStop";
            resources.ApplyResources(this.tsmStop, "tsmStop");
            this.tsmStop.Click += new System.EventHandler(this.tsmStop_Click);
            // 
            // tsmCheck
            // 
            this.tsmCheck.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmDeviceUpgrade,
            this.tsmiFPGA,
            this.tsmSerialNum,
            this.tsmTimer,
            this.tsmStorageSetter,
            this.tsmPressure});
            this.tsmCheck.Name = "tsmCheck";
            resources.ApplyResources(this.tsmCheck, "tsmCheck");
            // 
            // tsmDeviceUpgrade
            // 
            this.tsmDeviceUpgrade.Name = "tsmDeviceUpgrade";
            resources.ApplyResources(this.tsmDeviceUpgrade, "tsmDeviceUpgrade");
            this.tsmDeviceUpgrade.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tsmDeviceUpgrade_MouseDown);
            this.tsmDeviceUpgrade.Click += new System.EventHandler(this.tsmDeviceUpgrade_Click);
            // 
            // tsmiFPGA
            // 
            this.tsmiFPGA.Name = "tsmiFPGA";
            resources.ApplyResources(this.tsmiFPGA, "tsmiFPGA");
            this.tsmiFPGA.Click += new System.EventHandler(this.tsmiFPGA_Click);
            // 
            // tsmSerialNum
            // 
            this.tsmSerialNum.Name = "tsmSerialNum";
            resources.ApplyResources(this.tsmSerialNum, "tsmSerialNum");
            this.tsmSerialNum.Click += new System.EventHandler(this.tsmSerialNum_Click);
            // 
            // tsmTimer
            // 
            this.tsmTimer.Name = "tsmTimer";
            resources.ApplyResources(this.tsmTimer, "tsmTimer");
            this.tsmTimer.Click += new System.EventHandler(this.tsmTimer_Click);
            // 
            // tsmStorageSetter
            // 
            this.tsmStorageSetter.Name = "tsmStorageSetter";
            resources.ApplyResources(this.tsmStorageSetter, "tsmStorageSetter");
            this.tsmStorageSetter.Click += new System.EventHandler(this.tsmStorageSetter_Click);
            // 
            // tsmPressure
            // 
            this.tsmPressure.Name = "tsmPressure";
            resources.ApplyResources(this.tsmPressure, "tsmPressure");
            this.tsmPressure.Click += new System.EventHandler(this.tsmPressure_Click);
            // 
            // tsmReport
            // 
            this.tsmReport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmASCII,
            this.tsmFlowReport,
            this.tsmAVG,
            this.tsmiDataOutput,
            this.tsmiSpeedMixed,
            this.tsmiExcelMerge});
            this.tsmReport.Name = "tsmReport";
            resources.ApplyResources(this.tsmReport, "tsmReport");
            // 
            // tsmASCII
            // 
            this.tsmASCII.Name = "tsmASCII";
            resources.ApplyResources(this.tsmASCII, "tsmASCII");
            this.tsmASCII.Click += new System.EventHandler(this.tsmASCII_Click);
            // 
            // tsmFlowReport
            // 
            this.tsmFlowReport.Name = "tsmFlowReport";
            resources.ApplyResources(this.tsmFlowReport, "tsmFlowReport");
            this.tsmFlowReport.Click += new System.EventHandler(this.tsmFlowReport_Click);
            // 
            // tsmAVG
            // 
            this.tsmAVG.Name = "tsmAVG";
            resources.ApplyResources(this.tsmAVG, "tsmAVG");
            this.tsmAVG.Click += new System.EventHandler(this.tsmAVG_Click);
            // 
            // tsmiDataOutput
            // 
            this.tsmiDataOutput.Name = "tsmiDataOutput";
            resources.ApplyResources(this.tsmiDataOutput, "tsmiDataOutput");
            this.tsmiDataOutput.Click += new System.EventHandler(this.tsmiDataOutput_Click);
            // 
            // tsmiSpeedMixed
            // 
            this.tsmiSpeedMixed.Name = "tsmiSpeedMixed";
            resources.ApplyResources(this.tsmiSpeedMixed, "tsmiSpeedMixed");
            this.tsmiSpeedMixed.Click += new System.EventHandler(this.tsmiSpeedMixed_Click);
            // 
            // tsmiExcelMerge
            // 
            this.tsmiExcelMerge.Name = "tsmiExcelMerge";
            resources.ApplyResources(this.tsmiExcelMerge, "tsmiExcelMerge");
            this.tsmiExcelMerge.Click += new System.EventHandler(this.tsmiExcelMerge_Click);
            // 
            // tsmHelp
            // 
            this.tsmHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tspSet,
            this.tsmUserGuide,
            this.tsmiDeveloperMode,
            this.tsmiUpdateCheck,
            this.tsmiSoftwareTransfer});
            this.tsmHelp.Name = "tsmHelp";
            resources.ApplyResources(this.tsmHelp, "tsmHelp");
            // 
            // tspSet
            // 
            this.tspSet.Name = "tspSet";
            resources.ApplyResources(this.tspSet, "tspSet");
            this.tspSet.Click += new System.EventHandler(this.tspSet_Click);
            // 
            // tsmUserGuide
            // 
            this.tsmUserGuide.Name = "tsmUserGuide";
            resources.ApplyResources(this.tsmUserGuide, "tsmUserGuide");
            this.tsmUserGuide.Click += new System.EventHandler(this.tsmUserGuide_Click);
            // 
            // tsmiDeveloperMode
            // 
            this.tsmiDeveloperMode.Name = "tsmiDeveloperMode";
            resources.ApplyResources(this.tsmiDeveloperMode, "tsmiDeveloperMode");
            this.tsmiDeveloperMode.Click += new System.EventHandler(this.tsmiDeveloperMode_Click);
            // 
            // tsmiUpdateCheck
            // 
            this.tsmiUpdateCheck.Name = "tsmiUpdateCheck";
            resources.ApplyResources(this.tsmiUpdateCheck, "tsmiUpdateCheck");
            this.tsmiUpdateCheck.Click += new System.EventHandler(this.tsmiUpdateCheck_Click);
            // 
            // tsmiSoftwareTransfer
            // 
            this.tsmiSoftwareTransfer.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiiFlowSoftware,
            this.tsmiiVertical,
            this.tsmiiPostProcessing});
            this.tsmiSoftwareTransfer.Image = (System.Drawing.Image)GetTransferImage();
            this.tsmiSoftwareTransfer.Name = "tsmiSoftwareTransfer";
            resources.ApplyResources(this.tsmiSoftwareTransfer, "tsmiSoftwareTransfer");
            // 
            // tsmiTransducerDraft
            // 
            this.tsmiTransducerDraft.Name = "tsmiTransducerDraft";
            resources.ApplyResources(this.tsmiTransducerDraft, "tsmiTransducerDraft");
            this.tsmiTransducerDraft.Click += new System.EventHandler(this.tsmiChildTimeSeries_Click);
            // 
            // tsmiiFlowSoftware
            // 
            this.tsmiiFlowSoftware.Name = "tsmiiFlowSoftware";
            resources.ApplyResources(this.tsmiiFlowSoftware, "tsmiiFlowSoftware");
            this.tsmiiFlowSoftware.Click += new System.EventHandler(this.tsmiiFlowSoftware_Click);
            // 
            // tsmiiVertical
            // 
            this.tsmiiVertical.Name = "tsmiiVertical";
            resources.ApplyResources(this.tsmiiVertical, "tsmiiVertical");
            this.tsmiiVertical.Click += new System.EventHandler(this.tsmiiVertical_Click);
            // 
            // tsmiiPostProcessing
            // 
            this.tsmiiPostProcessing.Name = "tsmiiPostProcessing";
            resources.ApplyResources(this.tsmiiPostProcessing, "tsmiiPostProcessing");
            this.tsmiiPostProcessing.Click += new System.EventHandler(this.tsmiiPostProcessing_Click);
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
            // tsmiTemperature
            // 
            this.tsmiTemperature.Name = "tsmiTemperature";
            resources.ApplyResources(this.tsmiTemperature, "tsmiTemperature");
            this.tsmiTemperature.Click += new System.EventHandler(this.tsmiChildTimeSeries_Click);
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsConnect,
            this.tsbCreateProject,
            this.tsbStart,
            this.tsbStop,
            this.tssCrossLine,
            this.tsbFirst,
            this.tsbLast,
            this.tsbPlay,
            this.tsbNext,
            this.tsbEnd,
            this.tsbPingNum,
            this.tsbSearch});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // tsConnect
            // 
            resources.ApplyResources(this.tsConnect, "tsConnect");
            this.tsConnect.Name = "tsConnect";
            this.tsConnect.Click += new System.EventHandler(this.tsConnect_Click);
            // 
            // tsbCreateProject
            // 
            resources.ApplyResources(this.tsbCreateProject, "tsbCreateProject");
            this.tsbCreateProject.Name = "tsbCreateProject";
            this.tsbCreateProject.Click += new System.EventHandler(this.tsbCreateProject_Click);
            // 
            // tsbStart
            // 
            resources.ApplyResources(this.tsbStart, "tsbStart");
            this.tsbStart.Name = "tsbStart";
            this.tsbStart.Click += new System.EventHandler(this.tsbStart_Click);
            // 
            // tsbStop
            // 
            resources.ApplyResources(this.tsbStop, "tsbStop");
            this.tsbStop.Name = "tsbStop";
            this.tsbStop.Click += new System.EventHandler(this.tsbStop_Click);
            // 
            // tssCrossLine
            // 
            this.tssCrossLine.Name = "tssCrossLine";
            resources.ApplyResources(this.tssCrossLine, "tssCrossLine");
            // 
            // tsbFirst
            // 
            resources.ApplyResources(this.tsbFirst, "tsbFirst");
            this.tsbFirst.Name = "tsbFirst";
            this.tsbFirst.Click += new System.EventHandler(this.tsbFirst_Click);
            // 
            // tsbLast
            // 
            resources.ApplyResources(this.tsbLast, "tsbLast");
            this.tsbLast.Name = "tsbLast";
            this.tsbLast.Click += new System.EventHandler(this.tsbLast_Click);
            // 
            // tsbPlay
            // 
            resources.ApplyResources(this.tsbPlay, "tsbPlay");
            this.tsbPlay.Name = "tsbPlay";
            this.tsbPlay.Click += new System.EventHandler(this.tsbPlay_Click);
            // 
            // tsbNext
            // 
            resources.ApplyResources(this.tsbNext, "tsbNext");
            this.tsbNext.Name = "tsbNext";
            this.tsbNext.Click += new System.EventHandler(this.tsbNext_Click);
            // 
            // tsbEnd
            // 
            resources.ApplyResources(this.tsbEnd, "tsbEnd");
            this.tsbEnd.Name = "tsbEnd";
            this.tsbEnd.Click += new System.EventHandler(this.tsbEnd_Click);
            // 
            // tsbPingNum
            // 
            this.tsbPingNum.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tsbPingNum.Name = "tsbPingNum";
            resources.ApplyResources(this.tsbPingNum, "tsbPingNum");
            this.tsbPingNum.Leave += new System.EventHandler(this.tsbPingNum_Leave);
            // 
            // tsbSearch
            // 
            this.tsbSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbSearch, "tsbSearch");
            this.tsbSearch.Name = "tsbSearch";
            this.tsbSearch.Click += new System.EventHandler(this.tsbSeearch_Click);
            // 
            // MainForm
            // 
            this.AllowDrop = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.tbFrequency);
            this.Controls.Add(this.dockPanel1);
            this.Controls.Add(this.statusStripMain);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuMain);
            this.DoubleBuffered = true;
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuMain;
            this.Name = "MainForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Activated += new System.EventHandler(this.MainForm_Activated);
            this.Deactivate += new System.EventHandler(this.MainForm_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.MainForm_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.MainForm_DragEnter);
            this.statusStripMain.ResumeLayout(false);
            this.statusStripMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbFrequency)).EndInit();
            this.menuMain.ResumeLayout(false);
            this.menuMain.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
