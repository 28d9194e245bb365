#region X
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using WeifenLuo.WinFormsUI.Docking;
using System.ComponentModel;
using System.Resources;
using System.Drawing;
#endregion

namespace IFlow
{
    public partial class MainForm : Form
    {
        #region InitializeComponent
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "<Pending>")]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.InfomationdockPanel = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            printdocument = new System.Drawing.Printing.PrintDocument();
            this.miniToolStrip = new System.Windows.Forms.ToolStrip();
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
            this.tsmShareCodeFile = new System.Windows.Forms.ToolStripMenuItem();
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
            this.tsmiPD0Transfer = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCurrentConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.mnsView = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiToolbar = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiStatusBar = new System.Windows.Forms.ToolStripMenuItem();
            this.tsspViewLine0 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiCollectData = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCommandLog = new System.Windows.Forms.ToolStripMenuItem();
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
            this.tsmiVerticalSpeedContour = new System.Windows.Forms.ToolStripMenuItem();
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
            this.mnsPlayBack = new System.Windows.Forms.ToolStripMenuItem();
            this.mnsWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiStack = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHorizontal = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVertical = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiiFlowH = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiiVertical = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiiPostProcessing = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDefault = new System.Windows.Forms.ToolStripMenuItem();
            this.tsspWindowLine0 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiCommonMode = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDockMode = new System.Windows.Forms.ToolStripMenuItem();
            this.tsspWindowLine1 = new System.Windows.Forms.ToolStripSeparator();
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
            this.tsmiUserGuide = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDeveloperMode = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiUpdateCheck = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVersionInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSoftware = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssCurrentLine = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel5 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssEquipmentState = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel7 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssCollectState = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssReference = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslVersion = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslVersionLable = new System.Windows.Forms.ToolStripStatusLabel();
            this.tspbFileLoadingbar = new System.Windows.Forms.ToolStripProgressBar();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.pnlTopCenter = new System.Windows.Forms.Panel();
            this.pnlTopRight = new System.Windows.Forms.Panel();
            this.tbPlyabackBar = new System.Windows.Forms.TrackBar();
            this.tsmiWinRiverIIData = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPD0 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMeaProjectData = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmClbOutput = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSUMOutput = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmBottomPositionDepth = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMMT = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiArea = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiStopSend = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRecord = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDataSync = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPD7DataSave = new System.Windows.Forms.ToolStripMenuItem();
            this.tsspOutputLine1 = new System.Windows.Forms.ToolStripSeparator();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.mnsHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.mnsCollect = new System.Windows.Forms.ToolStripMenuItem();
            this.tspexTop = new FCollector.Controls.ToolStripPanelEx();
            this.tsbOpenProject = new System.Windows.Forms.ToolStripButton();
            this.tsbDeviceConnect = new System.Windows.Forms.ToolStripButton();
            this.tsbQuickConnect = new System.Windows.Forms.ToolStripButton();
            this.tsbRecord = new System.Windows.Forms.ToolStripButton();
            this.tsbStopSend = new System.Windows.Forms.ToolStripButton();
            this.tsbRtModify = new System.Windows.Forms.ToolStripButton();
            this.tsbSumFlow = new System.Windows.Forms.ToolStripButton();
            this.tsbResult = new System.Windows.Forms.ToolStripButton();
            this.tsbDataSync_Click = new System.Windows.Forms.ToolStripButton();
            this.tsbShareCodeFile = new System.Windows.Forms.ToolStripButton();
            this.tsbBottomPositionDepth = new System.Windows.Forms.ToolStripButton();
            this.tssSpancer = new System.Windows.Forms.ToolStripSeparator();
            this.tsbToStart = new System.Windows.Forms.ToolStripButton();
            this.tsbBackward = new System.Windows.Forms.ToolStripButton();
            this.tsbPlay = new System.Windows.Forms.ToolStripButton();
            this.tsbForward = new System.Windows.Forms.ToolStripButton();
            this.tsbToEnd = new System.Windows.Forms.ToolStripButton();
            this.tslBarSpace = new System.Windows.Forms.ToolStripLabel();
            this.tsbDownList = new System.Windows.Forms.ToolStripButton();
            this.LeftToolStripPanel = new System.Windows.Forms.ToolStripPanel();
            this.ContentPanel = new System.Windows.Forms.ToolStripContentPanel();
            this.tspexLeft = new FCollector.Controls.ToolStripPanelEx();
            this.tspexRight = new FCollector.Controls.ToolStripPanelEx();
            this.tspexBottom = new FCollector.Controls.ToolStripPanelEx();
            this.BottomToolStripPanel = new System.Windows.Forms.ToolStripPanel();
            this.dockPanel1 = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.RightToolStripPanel = new System.Windows.Forms.ToolStripPanel();
            this.TopToolStripPanel = new System.Windows.Forms.ToolStripPanel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tmrEnableLaunch = new System.Windows.Forms.Timer(this.components);
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.pnlTopCenter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbPlyabackBar)).BeginInit();
            this.tspexTop.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // miniToolStrip
            // 
            this.miniToolStrip.BackColor = System.Drawing.Color.White;
            this.miniToolStrip.CanOverflow = false;
            resources.ApplyResources(this.miniToolStrip, "miniToolStrip");
            this.miniToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.miniToolStrip.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.miniToolStrip.Name = "miniToolStrip";
            this.miniToolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnsFile,
            this.mnsConfig,
            this.mnsView,
            this.mnsCollect,
            this.tsmiCheck,
            this.mnsHelp,
            this.mnsPlayBack,
            this.mnsWindow});
            this.menuStrip1.MdiWindowListItem = this.mnsWindow;
            this.menuStrip1.Name = "menuStrip1";
            // 
            // mnsFile
            // 
            resources.ApplyResources(this.mnsFile, "mnsFile");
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
            this.tsmDataOutput,
            this.tsmShareCodeFile});
            this.mnsFile.Name = "mnsFile";
            // 
            // tsmiNewProject
            // 
            resources.ApplyResources(this.tsmiNewProject, "tsmiNewProject");
            this.tsmiNewProject.Image = Properties.Resources.NewProject;
            this.tsmiNewProject.Name = "tsmiNewProject";
            this.tsmiNewProject.Click += new System.EventHandler(this.tsmiNewProject_Click);
            // 
            // tsmiOpenProject
            // 
            this.tsmiOpenProject.AutoToolTip = true;
            this.tsmiOpenProject.Image = Properties.Resources.OpenProject;
            resources.ApplyResources(this.tsmiOpenProject, "tsmiOpenProject");
            this.tsmiOpenProject.Name = "tsmiOpenProject";
            this.tsmiOpenProject.Click += new System.EventHandler(this.tsmiOpenProject_Click);
            // 
            // tsmiCloseProjet
            // 
            resources.ApplyResources(this.tsmiCloseProjet, "tsmiCloseProjet");
            this.tsmiCloseProjet.Name = "tsmiCloseProjet";
            this.tsmiCloseProjet.Click += new System.EventHandler(this.tsmiCloseProjet_Click);
            // 
            // tsmSaveProject
            // 
            resources.ApplyResources(this.tsmSaveProject, "tsmSaveProject");
            this.tsmSaveProject.Name = "tsmSaveProject";
            this.tsmSaveProject.Click += new System.EventHandler(this.tsmSaveProject_Click);
            // 
            // tsmiOpenLineData
            // 
            resources.ApplyResources(this.tsmiOpenLineData, "tsmiOpenLineData");
            this.tsmiOpenLineData.Name = "tsmiOpenLineData";
            this.tsmiOpenLineData.Click += new System.EventHandler(this.tsmiOpenLineData_Click);
            // 
            // tsmiProject
            // 
            resources.ApplyResources(this.tsmiProject, "tsmiProject");
            this.tsmiProject.Name = "tsmiProject";
            this.tsmiProject.Click += new System.EventHandler(this.tsmiProject_Click);
            // 
            // tsspFileLine0
            // 
            resources.ApplyResources(this.tsspFileLine0, "tsspFileLine0");
            this.tsspFileLine0.Name = "tsspFileLine0";
            // 
            // tsmiLoadWorkForm
            // 
            resources.ApplyResources(this.tsmiLoadWorkForm, "tsmiLoadWorkForm");
            this.tsmiLoadWorkForm.Name = "tsmiLoadWorkForm";
            this.tsmiLoadWorkForm.Click += new System.EventHandler(this.tsmiLoadWorkForm_Click);
            // 
            // tsmiSaveWorkForm
            // 
            resources.ApplyResources(this.tsmiSaveWorkForm, "tsmiSaveWorkForm");
            this.tsmiSaveWorkForm.Name = "tsmiSaveWorkForm";
            this.tsmiSaveWorkForm.Click += new System.EventHandler(this.tsmiSaveWorkForm_Click);
            // 
            // tsspFileLine1
            // 
            resources.ApplyResources(this.tsspFileLine1, "tsspFileLine1");
            this.tsspFileLine1.Name = "tsspFileLine1";
            // 
            // tsmiPrint
            // 
            this.tsmiPrint.Image = Properties.Resources.Print;
            resources.ApplyResources(this.tsmiPrint, "tsmiPrint");
            this.tsmiPrint.Name = "tsmiPrint";
            this.tsmiPrint.Click += new System.EventHandler(this.tsmiPrint_Click);
            // 
            // tsmiPrintPreview
            // 
            this.tsmiPrintPreview.Image = Properties.Resources.Print;
            resources.ApplyResources(this.tsmiPrintPreview, "tsmiPrintPreview");
            this.tsmiPrintPreview.Name = "tsmiPrintPreview";
            this.tsmiPrintPreview.Click += new System.EventHandler(this.tsmiPrintPreview_Click);
            // 
            // tsmiPageSet
            // 
            resources.ApplyResources(this.tsmiPageSet, "tsmiPageSet");
            this.tsmiPageSet.Name = "tsmiPageSet";
            this.tsmiPageSet.Click += new System.EventHandler(this.tsmiPageSet_Click);
            // 
            // tsmFlowRecord
            // 
            resources.ApplyResources(this.tsmFlowRecord, "tsmFlowRecord");
            this.tsmFlowRecord.Name = "tsmFlowRecord";
            this.tsmFlowRecord.Click += new System.EventHandler(this.tsmFlowRecord_Click1);
            // 
            // tsmiResult
            // 
            this.tsmiResult.Image = Properties.Resources.FlowTable;
            resources.ApplyResources(this.tsmiResult, "tsmiResult");
            this.tsmiResult.Name = "tsmiResult";
            this.tsmiResult.Click += new System.EventHandler(this.tsmiFlowTable_Click);
            // 
            // tsmDataOutput
            // 
            resources.ApplyResources(this.tsmDataOutput, "tsmDataOutput");
            this.tsmDataOutput.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmExcel,
            this.tsmASCIIOutput,
            this.tsmiArea,
            this.toolStripSeparator1,
            this.tsmiOldIFLowData,
            this.tsmiWinRiverIIData,
            this.tsspOutputLine1,
            this.tsmiPD7DataSave,
            this.tsmClbOutput,
            this.tsmSUMOutput,
            this.tsmBottomPositionDepth});
            this.tsmDataOutput.Name = "tsmDataOutput";
            // 
            // tsmExcel
            // 
            resources.ApplyResources(this.tsmExcel, "tsmExcel");
            this.tsmExcel.Name = "tsmExcel";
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
            // tsmShareCodeFile
            // 
            resources.ApplyResources(this.tsmShareCodeFile, "tsmShareCodeFile");
            this.tsmShareCodeFile.Name = "tsmShareCodeFile";
            this.tsmShareCodeFile.Click += new System.EventHandler(this.tsmShareCodeFile_Click);
            // 
            // mnsConfig
            // 
            resources.ApplyResources(this.mnsConfig, "mnsConfig");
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
            this.tsmiMapSet,
            this.tsmiPD0Transfer});
            this.mnsConfig.Name = "mnsConfig";
            // 
            // tsmiConnect
            // 
            this.tsmiConnect.Image = Properties.Resources.Connect;
            resources.ApplyResources(this.tsmiConnect, "tsmiConnect");
            this.tsmiConnect.Name = "tsmiConnect";
            this.tsmiConnect.Click += new System.EventHandler(this.tsmiConnect_Click);
            // 
            // tsmiSerialOutput
            // 
            this.tsmiSerialOutput.Image = Properties.Resources.SerialOutput;
            resources.ApplyResources(this.tsmiSerialOutput, "tsmiSerialOutput");
            this.tsmiSerialOutput.Name = "tsmiSerialOutput";
            this.tsmiSerialOutput.Click += new System.EventHandler(this.tsmiSerialOutput_Click);
            // 
            // tsmiNetDataSave
            // 
            resources.ApplyResources(this.tsmiNetDataSave, "tsmiNetDataSave");
            this.tsmiNetDataSave.Name = "tsmiNetDataSave";
            this.tsmiNetDataSave.Click += new System.EventHandler(this.tsmiNetDataSave_Click);
            // 
            // tsmiSaveSetting
            // 
            resources.ApplyResources(this.tsmiSaveSetting, "tsmiSaveSetting");
            this.tsmiSaveSetting.Name = "tsmiSaveSetting";
            this.tsmiSaveSetting.Click += new System.EventHandler(this.tsmiSaveSetting_Click);
            // 
            // tsspConfigLine0
            // 
            resources.ApplyResources(this.tsspConfigLine0, "tsspConfigLine0");
            this.tsspConfigLine0.Name = "tsspConfigLine0";
            // 
            // tsmiCacheSetting
            // 
            this.tsmiCacheSetting.Image = Properties.Resources.CacheSetting;
            resources.ApplyResources(this.tsmiCacheSetting, "tsmiCacheSetting");
            this.tsmiCacheSetting.Name = "tsmiCacheSetting";
            this.tsmiCacheSetting.Click += new System.EventHandler(this.tsmiCacheSetting_Click);
            // 
            // tsspConfigLine1
            // 
            resources.ApplyResources(this.tsspConfigLine1, "tsspConfigLine1");
            this.tsspConfigLine1.Name = "tsspConfigLine1";
            // 
            // tsmiUnitSet
            // 
            resources.ApplyResources(this.tsmiUnitSet, "tsmiUnitSet");
            this.tsmiUnitSet.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiUnitEnglish,
            this.tsmiUnitMetric,
            this.tsmiUnitNautical,
            this.tsmiUnitCustom});
            this.tsmiUnitSet.Name = "tsmiUnitSet";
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
            resources.ApplyResources(this.tsmiCoordSet, "tsmiCoordSet");
            this.tsmiCoordSet.Name = "tsmiCoordSet";
            this.tsmiCoordSet.Click += new System.EventHandler(this.tsmiCoordSet_Click);
            // 
            // tsmiMapSet
            // 
            this.tsmiMapSet.Image = Properties.Resources.MapSet;
            resources.ApplyResources(this.tsmiMapSet, "tsmiMapSet");
            this.tsmiMapSet.Name = "tsmiMapSet";
            this.tsmiMapSet.Click += new System.EventHandler(this.tsmiMapSet_Click);
            // 
            // tsmiPD0Transfer
            // 
            resources.ApplyResources(this.tsmiPD0Transfer, "tsmiPD0Transfer");
            this.tsmiPD0Transfer.Name = "tsmiPD0Transfer";
            this.tsmiPD0Transfer.Click += new System.EventHandler(this.tsmiPD0Transfer_Click);
            // 
            // tsmiCurrentConfig
            // 
            resources.ApplyResources(this.tsmiCurrentConfig, "tsmiCurrentConfig");
            this.tsmiCurrentConfig.Name = "tsmiCurrentConfig";
            this.tsmiCurrentConfig.Click += new System.EventHandler(this.tsmiCurrentConfig_Click);
            // 
            // mnsView
            // 
            resources.ApplyResources(this.mnsView, "mnsView");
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
            // 
            // tsmiToolbar
            // 
            this.tsmiToolbar.Checked = true;
            this.tsmiToolbar.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.tsmiToolbar, "tsmiToolbar");
            this.tsmiToolbar.Name = "tsmiToolbar";
            // 
            // tsmiStatusBar
            // 
            this.tsmiStatusBar.Checked = true;
            this.tsmiStatusBar.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.tsmiStatusBar, "tsmiStatusBar");
            this.tsmiStatusBar.Name = "tsmiStatusBar";
            // 
            // tsspViewLine0
            // 
            resources.ApplyResources(this.tsspViewLine0, "tsspViewLine0");
            this.tsspViewLine0.Name = "tsspViewLine0";
            // 
            // tsmiCollectData
            // 
            resources.ApplyResources(this.tsmiCollectData, "tsmiCollectData");
            this.tsmiCollectData.Name = "tsmiCollectData";
            this.tsmiCollectData.Click += new System.EventHandler(this.tsmiCollectData_Click);
            // 
            // tsmiCommandLog
            // 
            this.tsmiCommandLog.Image = Properties.Resources.CommandLog;
            resources.ApplyResources(this.tsmiCommandLog, "tsmiCommandLog");
            this.tsmiCommandLog.Name = "tsmiCommandLog";
            this.tsmiCommandLog.Click += new System.EventHandler(this.tsmiCommandLog_Click);
            // 
            // tsmDefaultLayout
            // 
            resources.ApplyResources(this.tsmDefaultLayout, "tsmDefaultLayout");
            this.tsmDefaultLayout.Name = "tsmDefaultLayout";
            this.tsmDefaultLayout.Click += new System.EventHandler(this.tsmDefaultLayout_Click);
            // 
            // tsmiMeasureManage
            // 
            resources.ApplyResources(this.tsmiMeasureManage, "tsmiMeasureManage");
            this.tsmiMeasureManage.Name = "tsmiMeasureManage";
            this.tsmiMeasureManage.Click += new System.EventHandler(this.tsmiMeasureManage_Click);
            // 
            // tsmiSummary
            // 
            this.tsmiSummary.Checked = true;
            this.tsmiSummary.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiSummary.Image = Properties.Resources.Summary;
            resources.ApplyResources(this.tsmiSummary, "tsmiSummary");
            this.tsmiSummary.Name = "tsmiSummary";
            this.tsmiSummary.Click += new System.EventHandler(this.tsmiSummary_Click);
            // 
            // tsmiFigure
            // 
            resources.ApplyResources(this.tsmiFigure, "tsmiFigure");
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
            this.tsmiAcquireControl,
            this.tsmiVerticalSpeedContour});
            this.tsmiFigure.Name = "tsmiFigure";
            // 
            // tsmiSpeedContour
            // 
            resources.ApplyResources(this.tsmiSpeedContour, "tsmiSpeedContour");
            this.tsmiSpeedContour.Name = "tsmiSpeedContour";
            this.tsmiSpeedContour.Click += new System.EventHandler(this.tsmiSpeedContour_Click);
            // 
            // tsmiProfile
            // 
            resources.ApplyResources(this.tsmiProfile, "tsmiProfile");
            this.tsmiProfile.Name = "tsmiProfile";
            this.tsmiProfile.Click += new System.EventHandler(this.tsmiProfile_Click);
            // 
            // tsmiBottom
            // 
            resources.ApplyResources(this.tsmiBottom, "tsmiBottom");
            this.tsmiBottom.Name = "tsmiBottom";
            this.tsmiBottom.Click += new System.EventHandler(this.tsmiBottom_Click);
            // 
            // tsmiTimeSeries
            // 
            resources.ApplyResources(this.tsmiTimeSeries, "tsmiTimeSeries");
            this.tsmiTimeSeries.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiCompass,
            this.tsmiPitchRoll,
            this.tsmiVel,
            this.tsmiFlow,
            this.tsmiTemperature});
            this.tsmiTimeSeries.Name = "tsmiTimeSeries";
            this.tsmiTimeSeries.Click += new System.EventHandler(this.tsmiTimeSeries_Click);
            // 
            // tsmiCompass
            // 
            resources.ApplyResources(this.tsmiCompass, "tsmiCompass");
            this.tsmiCompass.Name = "tsmiCompass";
            this.tsmiCompass.Click += new System.EventHandler(this.tsmiChildTimeSeries_Click);
            // 
            // tsmiPitchRoll
            // 
            resources.ApplyResources(this.tsmiPitchRoll, "tsmiPitchRoll");
            this.tsmiPitchRoll.Name = "tsmiPitchRoll";
            this.tsmiPitchRoll.Click += new System.EventHandler(this.tsmiChildTimeSeries_Click);
            // 
            // tsmiVel
            // 
            resources.ApplyResources(this.tsmiVel, "tsmiVel");
            this.tsmiVel.Name = "tsmiVel";
            this.tsmiVel.Click += new System.EventHandler(this.tsmiChildTimeSeries_Click);
            // 
            // tsmiFlow
            // 
            resources.ApplyResources(this.tsmiFlow, "tsmiFlow");
            this.tsmiFlow.Name = "tsmiFlow";
            this.tsmiFlow.Click += new System.EventHandler(this.tsmiChildTimeSeries_Click);
            // 
            // tsmiTemperature
            // 
            resources.ApplyResources(this.tsmiTemperature, "tsmiTemperature");
            this.tsmiTemperature.Name = "tsmiTemperature";
            this.tsmiTemperature.Click += new System.EventHandler(this.tsmiChildTimeSeries_Click);
            // 
            // tsmiNavigation
            // 
            resources.ApplyResources(this.tsmiNavigation, "tsmiNavigation");
            this.tsmiNavigation.Name = "tsmiNavigation";
            this.tsmiNavigation.Click += new System.EventHandler(this.tsmiNavigation_Click);
            // 
            // tsmiSpeedProfile
            // 
            resources.ApplyResources(this.tsmiSpeedProfile, "tsmiSpeedProfile");
            this.tsmiSpeedProfile.Name = "tsmiSpeedProfile";
            this.tsmiSpeedProfile.Click += new System.EventHandler(this.tsmiSpeedProfile_Click);
            // 
            // tsmiHeading
            // 
            resources.ApplyResources(this.tsmiHeading, "tsmiHeading");
            this.tsmiHeading.Name = "tsmiHeading";
            this.tsmiHeading.Click += new System.EventHandler(this.tsmiHeading_Click);
            // 
            // tsmiStratifiedVel
            // 
            resources.ApplyResources(this.tsmiStratifiedVel, "tsmiStratifiedVel");
            this.tsmiStratifiedVel.Name = "tsmiStratifiedVel";
            this.tsmiStratifiedVel.Click += new System.EventHandler(this.tsmiStratifiedVel_Click);
            // 
            // tsmiFourNoise
            // 
            resources.ApplyResources(this.tsmiFourNoise, "tsmiFourNoise");
            this.tsmiFourNoise.Name = "tsmiFourNoise";
            this.tsmiFourNoise.Click += new System.EventHandler(this.tsmiFourNoise_Click);
            // 
            // tsmiAcquireControl
            // 
            resources.ApplyResources(this.tsmiAcquireControl, "tsmiAcquireControl");
            this.tsmiAcquireControl.Name = "tsmiAcquireControl";
            this.tsmiAcquireControl.Click += new System.EventHandler(this.tsmiAcquireControl_Click);
            // 
            // tsmiVerticalSpeedContour
            // 
            resources.ApplyResources(this.tsmiVerticalSpeedContour, "tsmiVerticalSpeedContour");
            this.tsmiVerticalSpeedContour.Name = "tsmiVerticalSpeedContour";
            this.tsmiVerticalSpeedContour.Click += new System.EventHandler(this.tsmiVerticalSpeedContour_Click);
            // 
            // tsmiTable
            // 
            resources.ApplyResources(this.tsmiTable, "tsmiTable");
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
            // 
            // tsmiParameter
            // 
            resources.ApplyResources(this.tsmiParameter, "tsmiParameter");
            this.tsmiParameter.Name = "tsmiParameter";
            this.tsmiParameter.Click += new System.EventHandler(this.tsmiParameter_Click);
            // 
            // tsmiSingePing
            // 
            resources.ApplyResources(this.tsmiSingePing, "tsmiSingePing");
            this.tsmiSingePing.Name = "tsmiSingePing";
            this.tsmiSingePing.Click += new System.EventHandler(this.tsmiSingePing_Click);
            // 
            // tsmiSequential
            // 
            resources.ApplyResources(this.tsmiSequential, "tsmiSequential");
            this.tsmiSequential.Name = "tsmiSequential";
            this.tsmiSequential.Click += new System.EventHandler(this.tsmiSequential_Click);
            // 
            // tsmiGPSTable
            // 
            resources.ApplyResources(this.tsmiGPSTable, "tsmiGPSTable");
            this.tsmiGPSTable.Name = "tsmiGPSTable";
            this.tsmiGPSTable.Click += new System.EventHandler(this.tsmiGPSTable_Click);
            // 
            // tsmiAveragePro
            // 
            resources.ApplyResources(this.tsmiAveragePro, "tsmiAveragePro");
            this.tsmiAveragePro.Name = "tsmiAveragePro";
            this.tsmiAveragePro.Click += new System.EventHandler(this.tsmiAveragePro_Click);
            // 
            // tsmiShowNMEA
            // 
            resources.ApplyResources(this.tsmiShowNMEA, "tsmiShowNMEA");
            this.tsmiShowNMEA.Name = "tsmiShowNMEA";
            this.tsmiShowNMEA.Click += new System.EventHandler(this.tsmiShowNMEA_Click);
            // 
            // tsmiCompassCorr
            // 
            resources.ApplyResources(this.tsmiCompassCorr, "tsmiCompassCorr");
            this.tsmiCompassCorr.Name = "tsmiCompassCorr";
            this.tsmiCompassCorr.Click += new System.EventHandler(this.tsmiCompassCorr_Click);
            // 
            // tsmiBottomTrack
            // 
            resources.ApplyResources(this.tsmiBottomTrack, "tsmiBottomTrack");
            this.tsmiBottomTrack.Name = "tsmiBottomTrack";
            this.tsmiBottomTrack.Click += new System.EventHandler(this.tsmBottom_Click);
            // 
            // tsmSampling
            // 
            resources.ApplyResources(this.tsmSampling, "tsmSampling");
            this.tsmSampling.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmBtmSample,
            this.tsmProSample,
            this.tsmVelSample,
            this.tsmSurSample});
            this.tsmSampling.Name = "tsmSampling";
            // 
            // tsmBtmSample
            // 
            resources.ApplyResources(this.tsmBtmSample, "tsmBtmSample");
            this.tsmBtmSample.Name = "tsmBtmSample";
            this.tsmBtmSample.Click += new System.EventHandler(this.tsmBtmSample_Click);
            // 
            // tsmProSample
            // 
            resources.ApplyResources(this.tsmProSample, "tsmProSample");
            this.tsmProSample.Name = "tsmProSample";
            this.tsmProSample.Click += new System.EventHandler(this.tsmProSample_Click);
            // 
            // tsmVelSample
            // 
            resources.ApplyResources(this.tsmVelSample, "tsmVelSample");
            this.tsmVelSample.Name = "tsmVelSample";
            this.tsmVelSample.Click += new System.EventHandler(this.tsmVelSample_Click);
            // 
            // tsmSurSample
            // 
            resources.ApplyResources(this.tsmSurSample, "tsmSurSample");
            this.tsmSurSample.Name = "tsmSurSample";
            this.tsmSurSample.Click += new System.EventHandler(this.tsmSurSample_Click);
            // 
            // tsmiBeamCorrectMatrix
            // 
            resources.ApplyResources(this.tsmiBeamCorrectMatrix, "tsmiBeamCorrectMatrix");
            this.tsmiBeamCorrectMatrix.Name = "tsmiBeamCorrectMatrix";
            this.tsmiBeamCorrectMatrix.Click += new System.EventHandler(this.tsmiBeamCorrectMatrix_Click);
            // 
            // tsmiPDData
            // 
            resources.ApplyResources(this.tsmiPDData, "tsmiPDData");
            this.tsmiPDData.Name = "tsmiPDData";
            this.tsmiPDData.Click += new System.EventHandler(this.tsmiPDData_Click);
            // 
            // tsmiRateOfFlowTable
            // 
            resources.ApplyResources(this.tsmiRateOfFlowTable, "tsmiRateOfFlowTable");
            this.tsmiRateOfFlowTable.Name = "tsmiRateOfFlowTable";
            this.tsmiRateOfFlowTable.Click += new System.EventHandler(this.tsmiRateOfFlowTable_Click);
            // 
            // tsmiAssit
            // 
            resources.ApplyResources(this.tsmiAssit, "tsmiAssit");
            this.tsmiAssit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiPlanLine,
            this.tsmiSurveyNavigation,
            this.tsmiRtCamera});
            this.tsmiAssit.Name = "tsmiAssit";
            // 
            // tsmiPlanLine
            // 
            this.tsmiPlanLine.Image = Properties.Resources.PlanLine;
            resources.ApplyResources(this.tsmiPlanLine, "tsmiPlanLine");
            this.tsmiPlanLine.Name = "tsmiPlanLine";
            this.tsmiPlanLine.Click += new System.EventHandler(this.tsmiPlanLine_Click);
            // 
            // tsmiSurveyNavigation
            // 
            this.tsmiSurveyNavigation.Image = Properties.Resources.SurveyNavigation;
            resources.ApplyResources(this.tsmiSurveyNavigation, "tsmiSurveyNavigation");
            this.tsmiSurveyNavigation.Name = "tsmiSurveyNavigation";
            this.tsmiSurveyNavigation.Click += new System.EventHandler(this.tsmiSurveyNavigation_Click);
            // 
            // tsmiRtCamera
            // 
            this.tsmiRtCamera.Image = Properties.Resources.RtCamera;
            resources.ApplyResources(this.tsmiRtCamera, "tsmiRtCamera");
            this.tsmiRtCamera.Name = "tsmiRtCamera";
            this.tsmiRtCamera.Click += new System.EventHandler(this.tsmiRtCamera_Click);
            // 
            // tspLanguageSet
            // 
            resources.ApplyResources(this.tspLanguageSet, "tspLanguageSet");
            this.tspLanguageSet.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmChinese,
            this.tsmEnglish});
            this.tspLanguageSet.Image = Properties.Resources.LanguageSet;
            this.tspLanguageSet.Name = "tspLanguageSet";
            // 
            // tsmChinese
            // 
            resources.ApplyResources(this.tsmChinese, "tsmChinese");
            this.tsmChinese.Name = "tsmChinese";
            this.tsmChinese.Click += new System.EventHandler(this.tsmChinese_Click);
            // 
            // tsmEnglish
            // 
            resources.ApplyResources(this.tsmEnglish, "tsmEnglish");
            this.tsmEnglish.Name = "tsmEnglish";
            this.tsmEnglish.Click += new System.EventHandler(this.tsmEnglish_Click);
            // 
            // mnsPlayBack
            // 
            resources.ApplyResources(this.mnsPlayBack, "mnsPlayBack");
            this.mnsPlayBack.Name = "mnsPlayBack";
            this.mnsPlayBack.Click += new System.EventHandler(this.mnsPlayBack_Click);
            // 
            // mnsWindow
            // 
            resources.ApplyResources(this.mnsWindow, "mnsWindow");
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
            // 
            // tsmiStack
            // 
            resources.ApplyResources(this.tsmiStack, "tsmiStack");
            this.tsmiStack.Name = "tsmiStack";
            this.tsmiStack.Click += new System.EventHandler(this.tsmiStack_Click);
            // 
            // tsmiHorizontal
            // 
            resources.ApplyResources(this.tsmiHorizontal, "tsmiHorizontal");
            this.tsmiHorizontal.Name = "tsmiHorizontal";
            this.tsmiHorizontal.Click += new System.EventHandler(this.tsmiHorizontal_Click);
            // 
            // tsmiVertical
            // 
            resources.ApplyResources(this.tsmiVertical, "tsmiVertical");
            this.tsmiVertical.Name = "tsmiVertical";
            this.tsmiVertical.Click += new System.EventHandler(this.tsmiVertical_Click);
            // 
            // tsmiiFlowH
            // 
            resources.ApplyResources(this.tsmiiFlowH, "tsmiiFlowH");
            this.tsmiiFlowH.Name = "tsmiiFlowH";
            this.tsmiiFlowH.Click += new System.EventHandler(this.tsmiiFlowH_Click);
            // 
            // tsmiiVertical
            // 
            resources.ApplyResources(this.tsmiiVertical, "tsmiiVertical");
            this.tsmiiVertical.Name = "tsmiiVertical";
            this.tsmiiVertical.Click += new System.EventHandler(this.tsmiiVertical_Click);
            // 
            // tsmiiPostProcessing
            // 
            resources.ApplyResources(this.tsmiiPostProcessing, "tsmiiPostProcessing");
            this.tsmiiPostProcessing.Name = "tsmiiPostProcessing";
            this.tsmiiPostProcessing.Click += new System.EventHandler(this.tsmiiPostProcessing_Click);
            // 
            // tsmiDefault
            // 
            resources.ApplyResources(this.tsmiDefault, "tsmiDefault");
            this.tsmiDefault.Name = "tsmiDefault";
            this.tsmiDefault.Click += new System.EventHandler(this.tsmiDefault_Click);
            // 
            // tsspWindowLine0
            // 
            resources.ApplyResources(this.tsspWindowLine0, "tsspWindowLine0");
            this.tsspWindowLine0.Name = "tsspWindowLine0";
            // 
            // tsmiCommonMode
            // 
            resources.ApplyResources(this.tsmiCommonMode, "tsmiCommonMode");
            this.tsmiCommonMode.Name = "tsmiCommonMode";
            this.tsmiCommonMode.Click += new System.EventHandler(this.tsmiCommonMode_Click);
            // 
            // tsmiDockMode
            // 
            resources.ApplyResources(this.tsmiDockMode, "tsmiDockMode");
            this.tsmiDockMode.Name = "tsmiDockMode";
            this.tsmiDockMode.Click += new System.EventHandler(this.tsmiDockMode_Click);
            // 
            // tsspWindowLine1
            // 
            resources.ApplyResources(this.tsspWindowLine1, "tsspWindowLine1");
            this.tsspWindowLine1.Name = "tsspWindowLine1";
            // 
            // tsmiCheck
            // 
            resources.ApplyResources(this.tsmiCheck, "tsmiCheck");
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
            // 
            // tsmiSelfInspection
            // 
            this.tsmiSelfInspection.Image = Properties.Resources.SelfInspection;
            resources.ApplyResources(this.tsmiSelfInspection, "tsmiSelfInspection");
            this.tsmiSelfInspection.Name = "tsmiSelfInspection";
            this.tsmiSelfInspection.Click += new System.EventHandler(this.tsmiSelfInspection_Click);
            // 
            // tsmiAttitude
            // 
            resources.ApplyResources(this.tsmiAttitude, "tsmiAttitude");
            this.tsmiAttitude.Image = Properties.Resources.Attitude;
            this.tsmiAttitude.Name = "tsmiAttitude";
            this.tsmiAttitude.Click += new System.EventHandler(this.tsmiAttitude_Click);
            // 
            // tsmiTimeCalibration
            // 
            this.tsmiTimeCalibration.Image = Properties.Resources.TimeCalibration;
            resources.ApplyResources(this.tsmiTimeCalibration, "tsmiTimeCalibration");
            this.tsmiTimeCalibration.Name = "tsmiTimeCalibration";
            // 
            // tsmiBeamCorrect
            // 
            this.tsmiBeamCorrect.Image = Properties.Resources.BeamCorrect;
            resources.ApplyResources(this.tsmiBeamCorrect, "tsmiBeamCorrect");
            this.tsmiBeamCorrect.Name = "tsmiBeamCorrect";
            this.tsmiBeamCorrect.Click += new System.EventHandler(this.tsmiBeamCorrect_Click);
            // 
            // tsmiBaudRate
            // 
            resources.ApplyResources(this.tsmiBaudRate, "tsmiBaudRate");
            this.tsmiBaudRate.Name = "tsmiBaudRate";
            this.tsmiBaudRate.Click += new System.EventHandler(this.tsmBaudRate_Click);
            // 
            // tsmiPortTest
            // 
            this.tsmiPortTest.Image = Properties.Resources.PortTest;
            resources.ApplyResources(this.tsmiPortTest, "tsmiPortTest");
            this.tsmiPortTest.Name = "tsmiPortTest";
            this.tsmiPortTest.Click += new System.EventHandler(this.tsmiPortTest_Click);
            // 
            // tsspTestLine0
            // 
            resources.ApplyResources(this.tsspTestLine0, "tsspTestLine0");
            this.tsspTestLine0.Name = "tsspTestLine0";
            // 
            // tsmiDeviceSerialNum
            // 
            resources.ApplyResources(this.tsmiDeviceSerialNum, "tsmiDeviceSerialNum");
            this.tsmiDeviceSerialNum.Name = "tsmiDeviceSerialNum";
            this.tsmiDeviceSerialNum.Click += new System.EventHandler(this.tsmiDeviceSerialNum_Click);
            // 
            // tsmiDSPUpgrade
            // 
            resources.ApplyResources(this.tsmiDSPUpgrade, "tsmiDSPUpgrade");
            this.tsmiDSPUpgrade.Image = Properties.Resources.FirmwareUpgrade;
            this.tsmiDSPUpgrade.Name = "tsmiDSPUpgrade";
            this.tsmiDSPUpgrade.Click += new System.EventHandler(this.tsmiFirmwareUpgrade_Click);
            // 
            // tsmiFPGAUpgrade
            // 
            resources.ApplyResources(this.tsmiFPGAUpgrade, "tsmiFPGAUpgrade");
            this.tsmiFPGAUpgrade.Name = "tsmiFPGAUpgrade";
            this.tsmiFPGAUpgrade.Click += new System.EventHandler(this.tsmiFPGAUpgrade_Click);
            // 
            // tsmiCommPort
            // 
            resources.ApplyResources(this.tsmiCommPort, "tsmiCommPort");
            this.tsmiCommPort.Image = Properties.Resources.CommPort;
            this.tsmiCommPort.Name = "tsmiCommPort";
            this.tsmiCommPort.Click += new System.EventHandler(this.tsmiCommPort_Click);
            // 
            // tsmiWorkMode
            // 
            resources.ApplyResources(this.tsmiWorkMode, "tsmiWorkMode");
            this.tsmiWorkMode.Image = Properties.Resources.WorkMode;
            this.tsmiWorkMode.Name = "tsmiWorkMode";
            this.tsmiWorkMode.Click += new System.EventHandler(this.tsmiWorkMode_Click);
            // 
            // tsspTestLine1
            // 
            resources.ApplyResources(this.tsspTestLine1, "tsspTestLine1");
            this.tsspTestLine1.Name = "tsspTestLine1";
            // 
            // tsmiDiskManage
            // 
            resources.ApplyResources(this.tsmiDiskManage, "tsmiDiskManage");
            this.tsmiDiskManage.Image = Properties.Resources.DiskManage;
            this.tsmiDiskManage.Name = "tsmiDiskManage";
            this.tsmiDiskManage.Click += new System.EventHandler(this.tsmiDiskManage_Click);
            // 
            // tsmiDataCut
            // 
            resources.ApplyResources(this.tsmiDataCut, "tsmiDataCut");
            this.tsmiDataCut.Name = "tsmiDataCut";
            this.tsmiDataCut.Click += new System.EventHandler(this.tsmiDataCut_Click);
            // 
            // tsmiUserGuide
            // 
            this.tsmiUserGuide.Image = Properties.Resources.UserGuide;
            resources.ApplyResources(this.tsmiUserGuide, "tsmiUserGuide");
            this.tsmiUserGuide.Name = "tsmiUserGuide";
            this.tsmiUserGuide.Click += new System.EventHandler(this.tsmiUserGuide_Click);
            // 
            // tsmiDeveloperMode
            // 
            this.tsmiDeveloperMode.Image = Properties.Resources.DeveloperMode;
            resources.ApplyResources(this.tsmiDeveloperMode, "tsmiDeveloperMode");
            this.tsmiDeveloperMode.Name = "tsmiDeveloperMode";
            this.tsmiDeveloperMode.Click += new System.EventHandler(this.tsmiDeveloperMode_Click);
            // 
            // tsmiUpdateCheck
            // 
            this.tsmiUpdateCheck.Image = Properties.Resources.UpdateCheck;
            resources.ApplyResources(this.tsmiUpdateCheck, "tsmiUpdateCheck");
            this.tsmiUpdateCheck.Name = "tsmiUpdateCheck";
            this.tsmiUpdateCheck.Click += new System.EventHandler(this.tsmiUpdateCheck_Click);
            // 
            // tsmiVersionInfo
            // 
            this.tsmiVersionInfo.Image = Properties.Resources.VersionInfo;
            resources.ApplyResources(this.tsmiVersionInfo, "tsmiVersionInfo");
            this.tsmiVersionInfo.Name = "tsmiVersionInfo";
            this.tsmiVersionInfo.Click += new System.EventHandler(this.tsmiVesionInfo_Click);
            // 
            // tsmiSoftware
            // 
            resources.ApplyResources(this.tsmiSoftware, "tsmiSoftware");
            this.tsmiSoftware.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiiFlowH,
            this.tsmiiVertical,
            this.tsmiiPostProcessing});
            this.tsmiSoftware.Name = "tsmiSoftware";
            // 
            // statusStrip1
            // 
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel3,
            this.tssCurrentLine,
            this.toolStripStatusLabel5,
            this.tssEquipmentState,
            this.toolStripStatusLabel7,
            this.tssCollectState,
            this.tssReference,
            this.tsslVersion,
            this.tsslVersionLable,
            this.tspbFileLoadingbar});
            this.statusStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.ShowItemToolTips = true;
            // 
            // toolStripStatusLabel3
            // 
            resources.ApplyResources(this.toolStripStatusLabel3, "toolStripStatusLabel3");
            this.toolStripStatusLabel3.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.toolStripStatusLabel3.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            // 
            // tssCurrentLine
            // 
            resources.ApplyResources(this.tssCurrentLine, "tssCurrentLine");
            this.tssCurrentLine.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tssCurrentLine.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.tssCurrentLine.ForeColor = System.Drawing.Color.Blue;
            this.tssCurrentLine.Name = "tssCurrentLine";
            // 
            // toolStripStatusLabel5
            // 
            resources.ApplyResources(this.toolStripStatusLabel5, "toolStripStatusLabel5");
            this.toolStripStatusLabel5.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.toolStripStatusLabel5.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.toolStripStatusLabel5.Name = "toolStripStatusLabel5";
            // 
            // tssEquipmentState
            // 
            resources.ApplyResources(this.tssEquipmentState, "tssEquipmentState");
            this.tssEquipmentState.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tssEquipmentState.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.tssEquipmentState.Name = "tssEquipmentState";
            // 
            // toolStripStatusLabel7
            // 
            resources.ApplyResources(this.toolStripStatusLabel7, "toolStripStatusLabel7");
            this.toolStripStatusLabel7.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.toolStripStatusLabel7.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.toolStripStatusLabel7.Name = "toolStripStatusLabel7";
            // 
            // tssCollectState
            // 
            resources.ApplyResources(this.tssCollectState, "tssCollectState");
            this.tssCollectState.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tssCollectState.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.tssCollectState.Name = "tssCollectState";
            // 
            // tssReference
            // 
            resources.ApplyResources(this.tssReference, "tssReference");
            this.tssReference.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tssReference.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.tssReference.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tssReference.Name = "tssReference";
            // 
            // tsslVersion
            // 
            this.tsslVersion.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            resources.ApplyResources(this.tsslVersion, "tsslVersion");
            this.tsslVersion.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tsslVersion.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.tsslVersion.Name = "tsslVersion";
            // 
            // tsslVersionLable
            // 
            this.tsslVersionLable.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            resources.ApplyResources(this.tsslVersionLable, "tsslVersionLable");
            this.tsslVersionLable.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tsslVersionLable.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.tsslVersionLable.Name = "tsslVersionLable";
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
            this.pnlTop.BackColor = System.Drawing.Color.Transparent;
            this.pnlTop.Controls.Add(this.pnlTopCenter);
            this.pnlTop.Controls.Add(this.pnlTopRight);
            this.pnlTop.Name = "pnlTop";
            // 
            // pnlTopCenter
            // 
            resources.ApplyResources(this.pnlTopCenter, "pnlTopCenter");
            this.pnlTopCenter.BackColor = System.Drawing.Color.White;
            this.pnlTopCenter.Controls.Add(this.tbPlyabackBar);
            this.pnlTopCenter.Controls.Add(this.tspexTop);
            this.pnlTopCenter.Controls.Add(this.menuStrip1);
            this.pnlTopCenter.Name = "pnlTopCenter";
            // 
            // pnlTopRight
            // 
            resources.ApplyResources(this.pnlTopRight, "pnlTopRight");
            this.pnlTopRight.BackColor = System.Drawing.Color.White;
            this.pnlTopRight.Name = "pnlTopRight";
            // 
            // tbPlyabackBar
            // 
            resources.ApplyResources(this.tbPlyabackBar, "tbPlyabackBar");
            this.tbPlyabackBar.Name = "tbPlyabackBar";
            this.tbPlyabackBar.TickStyle = System.Windows.Forms.TickStyle.None;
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
            // tsmiMeaProjectData
            // 
            this.tsmiMeaProjectData.Name = "tsmiMeaProjectData";
            resources.ApplyResources(this.tsmiMeaProjectData, "tsmiMeaProjectData");
            this.tsmiMeaProjectData.Click += new System.EventHandler(this.tsmiMeaProjectData_Click);
            // 
            // tsmClbOutput
            // 
            this.tsmClbOutput.Name = "tsmClbOutput";
            resources.ApplyResources(this.tsmClbOutput, "tsmClbOutput");
            this.tsmClbOutput.Click += new System.EventHandler(this.tsmClbOutput_Click);
            // 
            // tsmSUMOutput
            // 
            this.tsmSUMOutput.Name = "tsmSUMOutput";
            resources.ApplyResources(this.tsmSUMOutput, "tsmSUMOutput");
            this.tsmSUMOutput.Click += new System.EventHandler(this.tsmSUMOutput_Click);
            // 
            // tsmBottomPositionDepth
            // 
            this.tsmBottomPositionDepth.Name = "tsmBottomPositionDepth";
            resources.ApplyResources(this.tsmBottomPositionDepth, "tsmBottomPositionDepth");
            this.tsmBottomPositionDepth.Click += new System.EventHandler(this.tsmBottomPositionDepth_Click);
            // 
            // tsmiMMT
            // 
            this.tsmiMMT.Name = "tsmiMMT";
            resources.ApplyResources(this.tsmiMMT, "tsmiMMT");
            this.tsmiMMT.Click += new System.EventHandler(this.tsmiMMT_Click);
            // 
            // tsmiArea
            // 
            this.tsmiArea.Name = "tsmiArea";
            resources.ApplyResources(this.tsmiArea, "tsmiArea");
            this.tsmiArea.Click += new System.EventHandler(this.tsmiArea_Click);
            // 
            // tsmiStopSend
            // 
            resources.ApplyResources(this.tsmiStopSend, "tsmiStopSend");
            this.tsmiStopSend.Image = Properties.Resources.StopSend;
            this.tsmiStopSend.Name = "tsmiStopSend";
            this.tsmiStopSend.Click += new System.EventHandler(this.tsmiStopLanuch_Click);
            // 
            // tsmiRecord
            // 
            resources.ApplyResources(this.tsmiRecord, "tsmiRecord");
            this.tsmiRecord.Image = Properties.Resources.Record;
            this.tsmiRecord.Name = "tsmiRecord";
            this.tsmiRecord.Click += new System.EventHandler(this.tsmiRecord_Click);
            // 
            // tsmiDataSync
            // 
            resources.ApplyResources(this.tsmiDataSync, "tsmiDataSync");
            this.tsmiDataSync.Name = "tsmiDataSync";
            this.tsmiDataSync.Click += new System.EventHandler(this.tsmiDataSync_Click);
            // 
            // tsmiPD7DataSave
            // 
            this.tsmiPD7DataSave.Name = "tsmiPD7DataSave";
            resources.ApplyResources(this.tsmiPD7DataSave, "tsmiPD7DataSave");
            this.tsmiPD7DataSave.Click += new System.EventHandler(this.tsmiPD7DataSave_Click);
            // 
            // tsspOutputLine1
            // 
            this.tsspOutputLine1.Name = "tsspOutputLine1";
            resources.ApplyResources(this.tsspOutputLine1, "tsspOutputLine1");
            // 
            // timer1
            // 
            this.timer1.Interval = 10000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Interval = 100000;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // mnsHelp
            // 
            this.mnsHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiSetting,
            this.tsmiUserGuide,
            this.tsmiDeveloperMode,
            this.tsmiUpdateCheck,
            this.tsmiVersionInfo,
            this.tsmiSoftware});
            resources.ApplyResources(this.mnsHelp, "mnsHelp");
            this.mnsHelp.Name = "mnsHelp";
            // 
            // tsmiSetting
            // 
            this.tsmiSetting.Image = Properties.Resources.Setting;
            this.tsmiSetting.Name = "tsmiSetting";
            resources.ApplyResources(this.tsmiSetting, "tsmiSetting");
            this.tsmiSetting.Click += new System.EventHandler(this.tsmSetting_Click);
            // 
            // mnsCollect
            // 
            this.mnsCollect.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiRecord,
            this.tsmiStopSend,
            this.tsmiDataSync});
            resources.ApplyResources(this.mnsCollect, "mnsCollect");
            this.mnsCollect.Name = "mnsCollect";
            // 
            // tspexTop
            // 
            this.tspexTop.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tspexTop, "tspexTop");
            this.tspexTop.Controls.Add(this.toolStrip1);
            this.tspexTop.Name = "tspexTop";
            this.tspexTop.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.tspexTop.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.tspexTop.RowMargin = new System.Windows.Forms.Padding(0);
            // 
            // tsbOpenProject
            // 
            resources.ApplyResources(this.tsbOpenProject, "tsbOpenProject");
            this.tsbOpenProject.Name = "tsbOpenProject";
            this.tsbOpenProject.Click += new System.EventHandler(this.tsmiOpenProject_Click);
            // 
            // tsbDeviceConnect
            // 
            resources.ApplyResources(this.tsbDeviceConnect, "tsbDeviceConnect");
            this.tsbDeviceConnect.Image = Properties.Resources.Connect;
            this.tsbDeviceConnect.Name = "tsbDeviceConnect";
            this.tsbDeviceConnect.Click += new System.EventHandler(this.tsbDeviceConnect_Click);
            // 
            // tsbQuickConnect
            // 
            resources.ApplyResources(this.tsbQuickConnect, "tsbQuickConnect");
            this.tsbQuickConnect.Image = Properties.Resources.QuickConnect;
            this.tsbQuickConnect.Name = "tsbQuickConnect";
            this.tsbQuickConnect.Click += new System.EventHandler(this.tsbQuickConnect_Click);
            // 
            // tsbRecord
            // 
            resources.ApplyResources(this.tsbRecord, "tsbRecord");
            this.tsbRecord.Image = Properties.Resources.Record;
            this.tsbRecord.Name = "tsbRecord";
            this.tsbRecord.Click += new System.EventHandler(this.tsbRecord_Click);
            // 
            // tsbStopSend
            // 
            resources.ApplyResources(this.tsbStopSend, "tsbStopSend");
            this.tsbStopSend.Image = Properties.Resources.StopSend;
            this.tsbStopSend.Name = "tsbStopSend";
            this.tsbStopSend.Click += new System.EventHandler(this.tsbStopSend_Click);
            // 
            // tsbRtModify
            // 
            resources.ApplyResources(this.tsbRtModify, "tsbRtModify");
            this.tsbRtModify.Image = Properties.Resources.RtModify;
            this.tsbRtModify.Name = "tsbRtModify";
            this.tsbRtModify.Click += new System.EventHandler(this.tsbModify_Click);
            // 
            // tsbSumFlow
            // 
            resources.ApplyResources(this.tsbSumFlow, "tsbSumFlow");
            this.tsbSumFlow.Image = Properties.Resources.Summary;
            this.tsbSumFlow.Name = "tsbSumFlow";
            this.tsbSumFlow.Click += new System.EventHandler(this.tsbSumFlow_Click);
            // 
            // tsbResult
            // 
            resources.ApplyResources(this.tsbResult, "tsbResult");
            this.tsbResult.Name = "tsbResult";
            this.tsbResult.Click += new System.EventHandler(this.tsmiFlowTable_Click);
            // 
            // tsbDataSync_Click
            // 
            resources.ApplyResources(this.tsbDataSync_Click, "tsbDataSync_Click");
            this.tsbDataSync_Click.Name = "tsbDataSync_Click";
            this.tsbDataSync_Click.Click += new System.EventHandler(this.tsmiDataSync_Click);
            // 
            // tsbShareCodeFile
            // 
            resources.ApplyResources(this.tsbShareCodeFile, "tsbShareCodeFile");
            this.tsbShareCodeFile.Name = "tsbShareCodeFile";
            this.tsbShareCodeFile.Click += new System.EventHandler(this.tsmShareCodeFile_Click);
            // 
            // tsbBottomPositionDepth
            // 
            resources.ApplyResources(this.tsbBottomPositionDepth, "tsbBottomPositionDepth");
            this.tsbBottomPositionDepth.Name = "tsbBottomPositionDepth";
            this.tsbBottomPositionDepth.Click += new System.EventHandler(this.tsmBottomPositionDepth_Click);
            // 
            // tssSpancer
            // 
            resources.ApplyResources(this.tssSpancer, "tssSpancer");
            this.tssSpancer.Name = "tssSpancer";
            // 
            // tsbToStart
            // 
            resources.ApplyResources(this.tsbToStart, "tsbToStart");
            this.tsbToStart.Image = Properties.Resources.ToStart;
            this.tsbToStart.Name = "tsbToStart";
            // 
            // tsbBackward
            // 
            resources.ApplyResources(this.tsbBackward, "tsbBackward");
            this.tsbBackward.Image = Properties.Resources.Backward;
            this.tsbBackward.Name = "tsbBackward";
            // 
            // tsbPlay
            // 
            resources.ApplyResources(this.tsbPlay, "tsbPlay");
            this.tsbPlay.Image = Properties.Resources.Play;
            this.tsbPlay.Name = "tsbPlay";
            // 
            // tsbForward
            // 
            resources.ApplyResources(this.tsbForward, "tsbForward");
            this.tsbForward.Image = Properties.Resources.Forward;
            this.tsbForward.Name = "tsbForward";
            // 
            // tsbToEnd
            // 
            resources.ApplyResources(this.tsbToEnd, "tsbToEnd");
            this.tsbToEnd.Image = Properties.Resources.ToEnd;
            this.tsbToEnd.Name = "tsbToEnd";
            // 
            // tslBarSpace
            // 
            resources.ApplyResources(this.tslBarSpace, "tslBarSpace");
            this.tslBarSpace.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
            this.tslBarSpace.Name = "tslBarSpace";
            // 
            // tsbDownList
            // 
            resources.ApplyResources(this.tsbDownList, "tsbDownList");
            this.tsbDownList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDownList.Image = Properties.Resources.DownList;
            this.tsbDownList.Margin = new System.Windows.Forms.Padding(0);
            this.tsbDownList.Name = "tsbDownList";
            this.tsbDownList.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.tsbDownList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tsbDownList_MouseDown);
            // 
            // LeftToolStripPanel
            // 
            resources.ApplyResources(this.LeftToolStripPanel, "LeftToolStripPanel");
            this.LeftToolStripPanel.Name = "LeftToolStripPanel";
            this.LeftToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.LeftToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            // 
            // ContentPanel
            // 
            resources.ApplyResources(this.ContentPanel, "ContentPanel");
            // 
            // tspexLeft
            // 
            resources.ApplyResources(this.tspexLeft, "tspexLeft");
            this.tspexLeft.Name = "tspexLeft";
            this.tspexLeft.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.tspexLeft.RowMargin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            // 
            // tspexRight
            // 
            resources.ApplyResources(this.tspexRight, "tspexRight");
            this.tspexRight.Name = "tspexRight";
            this.tspexRight.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.tspexRight.RowMargin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            // 
            // tspexBottom
            // 
            resources.ApplyResources(this.tspexBottom, "tspexBottom");
            this.tspexBottom.Name = "tspexBottom";
            this.tspexBottom.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.tspexBottom.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            // 
            // BottomToolStripPanel
            // 
            resources.ApplyResources(this.BottomToolStripPanel, "BottomToolStripPanel");
            this.BottomToolStripPanel.Name = "BottomToolStripPanel";
            this.BottomToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.BottomToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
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
            // RightToolStripPanel
            // 
            resources.ApplyResources(this.RightToolStripPanel, "RightToolStripPanel");
            this.RightToolStripPanel.Name = "RightToolStripPanel";
            this.RightToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.RightToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            // 
            // InfomationdockPanel
            // 
            this.InfomationdockPanel.AllowEndUserDocking = false;
            resources.ApplyResources(this.InfomationdockPanel, "InfomationdockPanel");
            this.InfomationdockPanel.Name = "InfomationdockPanel";
            // 
            // TopToolStripPanel
            // 
            resources.ApplyResources(this.TopToolStripPanel, "TopToolStripPanel");
            this.TopToolStripPanel.Name = "TopToolStripPanel";
            this.TopToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.TopToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.GripMargin = new System.Windows.Forms.Padding(0);
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbOpenProject,
            this.tsbDeviceConnect,
            this.tsbQuickConnect,
            this.tsbRecord,
            this.tsbStopSend,
            this.tsbRtModify,
            this.tsbSumFlow,
            this.tsbResult,
            this.tsbDataSync_Click,
            this.tsbShareCodeFile,
            this.tsbBottomPositionDepth,
            this.tssSpancer,
            this.tsbToStart,
            this.tsbBackward,
            this.tsbPlay,
            this.tsbForward,
            this.tsbToEnd,
            this.tslBarSpace,
            this.tsbDownList});
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            // 
            // tmrEnableLaunch
            // 
            this.tmrEnableLaunch.Interval = 3000;
            // 
            // MainForm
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
            ((System.ComponentModel.ISupportInitialize)(this.tbPlyabackBar)).EndInit();
            this.tspexTop.ResumeLayout(false);
            this.tspexTop.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
