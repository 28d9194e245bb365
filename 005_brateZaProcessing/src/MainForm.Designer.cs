using brateZaProcessing.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace brateZaProcessing
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Builds menus, toolbar, dock panel and status bar; resources supply localized text and
        /// layout.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.menuMain = new System.Windows.Forms.MenuStrip();
            this.tsmiFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiNewProject = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOpenProject = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDataLoad = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCtrlPointAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDataOut = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPrintReview = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPaperSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiApplicationClose = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSet = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiConnect = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiParaSet = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiUnit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiUnitEn = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiUnitPublic = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCoordSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmShow = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDefault = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiLogInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiProjectMamage = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiProperty = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOutPut = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiImage = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTimeSeries = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVelocity = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDirection = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDepth = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRadarVel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVectorVelDir = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRoseVel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTable = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiParameter = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTimeSeriesTable = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDataAvgTable = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiProfileAvg = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVelocityTable = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLanguageSet = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiChinese = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEnglish = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiProcess = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDataExtract = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVelExtract = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDataAverageExtract = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDepthExtract = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFileProcess = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTransfer = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCut = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCombine = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiWareSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiUserGuide = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiUpdateCheck = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiWareVersion = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSoftwareTransfer = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiiFlowSoftware = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiiFlowH = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiiVertical = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTools = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRateSet = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiBBTalk = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMemoryManage = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiDataUnitExchange = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCoordinateTransfer = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiReport = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiASCIIReport = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFlowReport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbDataLoad = new System.Windows.Forms.ToolStripButton();
            this.tsbCtrlPointAdd = new System.Windows.Forms.ToolStripButton();
            this.tsbDataSet = new System.Windows.Forms.ToolStripButton();
            this.tsbDataOutPut = new System.Windows.Forms.ToolStripButton();
            this.tsbSpeedAvg = new System.Windows.Forms.ToolStripButton();
            this.tsbSpeedCollect = new System.Windows.Forms.ToolStripButton();
            this.tsbFileProcess = new System.Windows.Forms.ToolStripButton();
            this.dockPanel1 = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssVersion = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssVersionNum = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tspbFileLoadingbar = new System.Windows.Forms.ToolStripProgressBar();
            this.printdocument = new System.Drawing.Printing.PrintDocument();
            this.menuMain.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuMain
            // 
            this.menuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiFile,
            this.tsmiSet,
            this.tsmShow,
            this.tsmiProcess,
            this.tsmiHelp,
            this.tsmiTools,
            this.tsmiReport});
            resources.ApplyResources(this.menuMain, "menuMain");
            this.menuMain.Name = "menuMain";
            // 
            // tsmiFile
            // 
            this.tsmiFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiNewProject,
            this.tsmiOpenProject,
            this.tsmiDataLoad,
            this.tsmiCtrlPointAdd,
            this.tsmiDataOut,
            this.tsmiPrintReview,
            this.tsmiPaperSetting,
            this.tsmiApplicationClose});
            this.tsmiFile.Name = "tsmiFile";
            resources.ApplyResources(this.tsmiFile, "tsmiFile");
            // 
            // tsmiNewProject
            // 
            this.tsmiNewProject.Image = GetNewProjectResource();
            this.tsmiNewProject.Name = "tsmiNewProject";
            resources.ApplyResources(this.tsmiNewProject, "tsmiNewProject");
            this.tsmiNewProject.Click += new System.EventHandler(this.tsmiNewProject_Click);
            // 
            // tsmiOpenProject
            // 
            resources.ApplyResources(this.tsmiOpenProject, "tsmiOpenProject");
            this.tsmiOpenProject.Name = "tsmiOpenProject";
            // 
            // tsmiDataLoad
            // 
            this.tsmiDataLoad.Name = "tsmiDataLoad";
            resources.ApplyResources(this.tsmiDataLoad, "tsmiDataLoad");
            this.tsmiDataLoad.Click += new System.EventHandler(this.tsmiDataLoad_Click);
            // 
            // tsmiCtrlPointAdd
            // 
            this.tsmiCtrlPointAdd.Name = "tsmiCtrlPointAdd";
            resources.ApplyResources(this.tsmiCtrlPointAdd, "tsmiCtrlPointAdd");
            this.tsmiCtrlPointAdd.Click += new System.EventHandler(this.tsmiCtrlPointAdd_Click);
            // 
            // tsmiDataOut
            // 
            this.tsmiDataOut.Name = "tsmiDataOut";
            resources.ApplyResources(this.tsmiDataOut, "tsmiDataOut");
            // 
            // tsmiPrintReview
            // 
            resources.ApplyResources(this.tsmiPrintReview, "tsmiPrintReview");
            this.tsmiPrintReview.Name = "tsmiPrintReview";
            this.tsmiPrintReview.Click += new System.EventHandler(this.tsmiPrintReview_Click);
            // 
            // tsmiPaperSetting
            // 
            this.tsmiPaperSetting.Name = "tsmiPaperSetting";
            resources.ApplyResources(this.tsmiPaperSetting, "tsmiPaperSetting");
            this.tsmiPaperSetting.Click += new System.EventHandler(this.tsmiPaperSetting_Click);
            // 
            // tsmiApplicationClose
            // 
            this.tsmiApplicationClose.Name = "tsmiApplicationClose";
            resources.ApplyResources(this.tsmiApplicationClose, "tsmiApplicationClose");
            this.tsmiApplicationClose.Click += new System.EventHandler(this.tsmiApplicationClose_Click);
            // 
            // tsmiSet
            // 
            this.tsmiSet.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiConnect,
            this.tsmiParaSet,
            this.tsmiUnit,
            this.tsmiCoordSetting});
            this.tsmiSet.Name = "tsmiSet";
            resources.ApplyResources(this.tsmiSet, "tsmiSet");
            // 
            // tsmiConnect
            // 
            this.tsmiConnect.Name = "tsmiConnect";
            resources.ApplyResources(this.tsmiConnect, "tsmiConnect");
            // 
            // tsmiParaSet
            // 
            this.tsmiParaSet.Name = "tsmiParaSet";
            resources.ApplyResources(this.tsmiParaSet, "tsmiParaSet");
            this.tsmiParaSet.Click += new System.EventHandler(this.tsmiParaSet_Click);
            // 
            // tsmiUnit
            // 
            this.tsmiUnit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiUnitEn,
            this.tsmiUnitPublic});
            this.tsmiUnit.Name = "tsmiUnit";
            resources.ApplyResources(this.tsmiUnit, "tsmiUnit");
            // 
            // tsmiUnitEn
            // 
            this.tsmiUnitEn.Name = "tsmiUnitEn";
            resources.ApplyResources(this.tsmiUnitEn, "tsmiUnitEn");
            // 
            // tsmiUnitPublic
            // 
            this.tsmiUnitPublic.Name = "tsmiUnitPublic";
            resources.ApplyResources(this.tsmiUnitPublic, "tsmiUnitPublic");
            // 
            // tsmiCoordSetting
            // 
            this.tsmiCoordSetting.Name = "tsmiCoordSetting";
            resources.ApplyResources(this.tsmiCoordSetting, "tsmiCoordSetting");
            this.tsmiCoordSetting.Click += new System.EventHandler(this.tsmiCoordSetting_Click);
            // 
            // tsmShow
            // 
            this.tsmShow.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiDefault,
            this.toolStripSeparator3,
            this.tsmiLogInfo,
            this.toolStripSeparator1,
            this.tsmiProjectMamage,
            this.tsmiProperty,
            this.tsmiOutPut,
            this.tsmiImage,
            this.tsmiTable,
            this.tsmiLanguageSet});
            this.tsmShow.Name = "tsmShow";
            resources.ApplyResources(this.tsmShow, "tsmShow");
            // 
            // tsmiDefault
            // 
            this.tsmiDefault.Image = GetDefaultLayoutResource();
            this.tsmiDefault.Name = "tsmiDefault";
            resources.ApplyResources(this.tsmiDefault, "tsmiDefault");
            this.tsmiDefault.Click += new System.EventHandler(this.tsmiDefault_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // tsmiLogInfo
            // 
            this.tsmiLogInfo.Name = "tsmiLogInfo";
            resources.ApplyResources(this.tsmiLogInfo, "tsmiLogInfo");
            this.tsmiLogInfo.Click += new System.EventHandler(this.tsmiLogInfo_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // tsmiProjectMamage
            // 
            this.tsmiProjectMamage.Name = "tsmiProjectMamage";
            resources.ApplyResources(this.tsmiProjectMamage, "tsmiProjectMamage");
            this.tsmiProjectMamage.Click += new System.EventHandler(this.tsmiProjectMamage_Click);
            // 
            // tsmiProperty
            // 
            this.tsmiProperty.Name = "tsmiProperty";
            resources.ApplyResources(this.tsmiProperty, "tsmiProperty");
            this.tsmiProperty.Click += new System.EventHandler(this.tsmiProperty_Click);
            // 
            // tsmiOutPut
            // 
            this.tsmiOutPut.Name = "tsmiOutPut";
            resources.ApplyResources(this.tsmiOutPut, "tsmiOutPut");
            // 
            // tsmiImage
            // 
            this.tsmiImage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiTimeSeries,
            this.tsmiRadarVel,
            this.tsmiVectorVelDir,
            this.tsmiRoseVel});
            this.tsmiImage.Name = "tsmiImage";
            resources.ApplyResources(this.tsmiImage, "tsmiImage");
            // 
            // tsmiTimeSeries
            // 
            this.tsmiTimeSeries.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiVelocity,
            this.tsmiDirection,
            this.tsmiDepth});
            this.tsmiTimeSeries.Name = "tsmiTimeSeries";
            resources.ApplyResources(this.tsmiTimeSeries, "tsmiTimeSeries");
            this.tsmiTimeSeries.Click += new System.EventHandler(this.tsmTimeSeries_Click);
            // 
            // tsmiVelocity
            // 
            this.tsmiVelocity.Name = "tsmiVelocity";
            resources.ApplyResources(this.tsmiVelocity, "tsmiVelocity");
            this.tsmiVelocity.Click += new System.EventHandler(this.tsmiVelocity_Click);
            // 
            // tsmiDirection
            // 
            this.tsmiDirection.Name = "tsmiDirection";
            resources.ApplyResources(this.tsmiDirection, "tsmiDirection");
            this.tsmiDirection.Click += new System.EventHandler(this.tsmiDirection_Click);
            // 
            // tsmiDepth
            // 
            this.tsmiDepth.Name = "tsmiDepth";
            resources.ApplyResources(this.tsmiDepth, "tsmiDepth");
            this.tsmiDepth.Click += new System.EventHandler(this.tsmiDepth_Click);
            // 
            // tsmiRadarVel
            // 
            this.tsmiRadarVel.Name = "tsmiRadarVel";
            resources.ApplyResources(this.tsmiRadarVel, "tsmiRadarVel");
            this.tsmiRadarVel.Click += new System.EventHandler(this.tsmiRadarVel_Click);
            // 
            // tsmiVectorVelDir
            // 
            this.tsmiVectorVelDir.Name = "tsmiVectorVelDir";
            resources.ApplyResources(this.tsmiVectorVelDir, "tsmiVectorVelDir");
            this.tsmiVectorVelDir.Click += new System.EventHandler(this.tsmiVectorVelDir_Click);
            // 
            // tsmiRoseVel
            // 
            this.tsmiRoseVel.Name = "tsmiRoseVel";
            resources.ApplyResources(this.tsmiRoseVel, "tsmiRoseVel");
            this.tsmiRoseVel.Click += new System.EventHandler(this.tsmiRoseVel_Click);
            // 
            // tsmiTable
            // 
            this.tsmiTable.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiParameter,
            this.tsmiTimeSeriesTable,
            this.tsmiDataAvgTable,
            this.tsmiProfileAvg,
            this.tsmiVelocityTable});
            this.tsmiTable.Name = "tsmiTable";
            resources.ApplyResources(this.tsmiTable, "tsmiTable");
            // 
            // tsmiParameter
            // 
            this.tsmiParameter.Name = "tsmiParameter";
            resources.ApplyResources(this.tsmiParameter, "tsmiParameter");
            // 
            // tsmiTimeSeriesTable
            // 
            this.tsmiTimeSeriesTable.Name = "tsmiTimeSeriesTable";
            resources.ApplyResources(this.tsmiTimeSeriesTable, "tsmiTimeSeriesTable");
            this.tsmiTimeSeriesTable.Click += new System.EventHandler(this.tsmTimeSeriesTable_Click);
            // 
            // tsmiDataAvgTable
            // 
            this.tsmiDataAvgTable.Name = "tsmiDataAvgTable";
            resources.ApplyResources(this.tsmiDataAvgTable, "tsmiDataAvgTable");
            this.tsmiDataAvgTable.Click += new System.EventHandler(this.tsmiDataAvgTable_Click);
            // 
            // tsmiProfileAvg
            // 
            this.tsmiProfileAvg.Name = "tsmiProfileAvg";
            resources.ApplyResources(this.tsmiProfileAvg, "tsmiProfileAvg");
            this.tsmiProfileAvg.Click += new System.EventHandler(this.tsmiProfileAvg_Click);
            // 
            // tsmiVelocityTable
            // 
            this.tsmiVelocityTable.Name = "tsmiVelocityTable";
            resources.ApplyResources(this.tsmiVelocityTable, "tsmiVelocityTable");
            this.tsmiVelocityTable.Click += new System.EventHandler(this.tsmiVelocityTable_Click);
            // 
            // tsmiLanguageSet
            // 
            this.tsmiLanguageSet.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiChinese,
            this.tsmiEnglish});
            this.tsmiLanguageSet.Name = "tsmiLanguageSet";
            resources.ApplyResources(this.tsmiLanguageSet, "tsmiLanguageSet");
            // 
            // tsmiChinese
            // 
            this.tsmiChinese.Name = "tsmiChinese";
            resources.ApplyResources(this.tsmiChinese, "tsmiChinese");
            this.tsmiChinese.Click += new System.EventHandler(this.tsmiChinese_Click);
            // 
            // tsmiEnglish
            // 
            this.tsmiEnglish.Name = "tsmiEnglish";
            resources.ApplyResources(this.tsmiEnglish, "tsmiEnglish");
            this.tsmiEnglish.Click += new System.EventHandler(this.tsmiEnglish_Click);
            // 
            // tsmiProcess
            // 
            this.tsmiProcess.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiDataExtract,
            this.tsmiFileProcess});
            this.tsmiProcess.Name = "tsmiProcess";
            resources.ApplyResources(this.tsmiProcess, "tsmiProcess");
            // 
            // tsmiDataExtract
            // 
            this.tsmiDataExtract.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiVelExtract,
            this.tsmiDataAverageExtract,
            this.tsmiDepthExtract});
            this.tsmiDataExtract.Name = "tsmiDataExtract";
            resources.ApplyResources(this.tsmiDataExtract, "tsmiDataExtract");
            // 
            // tsmiVelExtract
            // 
            this.tsmiVelExtract.Name = "tsmiVelExtract";
            resources.ApplyResources(this.tsmiVelExtract, "tsmiVelExtract");
            this.tsmiVelExtract.Click += new System.EventHandler(this.tsmiVelExtract_Click);
            // 
            // tsmiDataAverageExtract
            // 
            this.tsmiDataAverageExtract.Name = "tsmiDataAverageExtract";
            resources.ApplyResources(this.tsmiDataAverageExtract, "tsmiDataAverageExtract");
            this.tsmiDataAverageExtract.Click += new System.EventHandler(this.tsmiDataAverageExtract_Click);
            // 
            // tsmiDepthExtract
            // 
            this.tsmiDepthExtract.Name = "tsmiDepthExtract";
            resources.ApplyResources(this.tsmiDepthExtract, "tsmiDepthExtract");
            this.tsmiDepthExtract.Click += new System.EventHandler(this.tsmiDepthExtract_Click);
            // 
            // tsmiFileProcess
            // 
            this.tsmiFileProcess.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiTransfer,
            this.tsmiCut,
            this.tsmiCombine});
            this.tsmiFileProcess.Name = "tsmiFileProcess";
            resources.ApplyResources(this.tsmiFileProcess, "tsmiFileProcess");
            // 
            // tsmiTransfer
            // 
            this.tsmiTransfer.Name = "tsmiTransfer";
            resources.ApplyResources(this.tsmiTransfer, "tsmiTransfer");
            this.tsmiTransfer.Click += new System.EventHandler(this.tsmiTransfer_Click);
            // 
            // tsmiCut
            // 
            this.tsmiCut.Name = "tsmiCut";
            resources.ApplyResources(this.tsmiCut, "tsmiCut");
            this.tsmiCut.Click += new System.EventHandler(this.tsmiCut_Click);
            // 
            // tsmiCombine
            // 
            this.tsmiCombine.Name = "tsmiCombine";
            resources.ApplyResources(this.tsmiCombine, "tsmiCombine");
            this.tsmiCombine.Click += new System.EventHandler(this.tsmiCombine_Click);
            // 
            // tsmiHelp
            // 
            this.tsmiHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiWareSetting,
            this.tsmiUserGuide,
            this.tsmiUpdateCheck,
            this.tsmiWareVersion,
            this.tsmiSoftwareTransfer});
            this.tsmiHelp.Name = "tsmiHelp";
            resources.ApplyResources(this.tsmiHelp, "tsmiHelp");
            // 
            // tsmiWareSetting
            // 
            this.tsmiWareSetting.Name = "tsmiWareSetting";
            resources.ApplyResources(this.tsmiWareSetting, "tsmiWareSetting");
            this.tsmiWareSetting.Click += new System.EventHandler(this.tsmiWareSetting_Click);
            // 
            // tsmiUserGuide
            // 
            resources.ApplyResources(this.tsmiUserGuide, "tsmiUserGuide");
            this.tsmiUserGuide.Image = GetHelpDocResource();
            this.tsmiUserGuide.Name = "tsmiUserGuide";
            this.tsmiUserGuide.Click += new System.EventHandler(this.tsmiUserGuide_Click);
            // 
            // tsmiUpdateCheck
            // 
            this.tsmiUpdateCheck.Image = GetWareUpdateResource();
            this.tsmiUpdateCheck.Name = "tsmiUpdateCheck";
            resources.ApplyResources(this.tsmiUpdateCheck, "tsmiUpdateCheck");
            this.tsmiUpdateCheck.Click += new System.EventHandler(this.tsmiUpdateCheck_Click);
            // 
            // tsmiWareVersion
            // 
            this.tsmiWareVersion.Name = "tsmiWareVersion";
            resources.ApplyResources(this.tsmiWareVersion, "tsmiWareVersion");
            this.tsmiWareVersion.Click += new System.EventHandler(this.tsmiWareVersion_Click);
            // 
            // tsmiSoftwareTransfer
            // 
            this.tsmiSoftwareTransfer.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiiFlowSoftware,
            this.tsmiiFlowH,
            this.tsmiiVertical});
            this.tsmiSoftwareTransfer.Image = GetTransferResource();
            this.tsmiSoftwareTransfer.Name = "tsmiSoftwareTransfer";
            resources.ApplyResources(this.tsmiSoftwareTransfer, "tsmiSoftwareTransfer");
            // 
            // tsmiiFlowSoftware
            // 
            this.tsmiiFlowSoftware.Name = "tsmiiFlowSoftware";
            resources.ApplyResources(this.tsmiiFlowSoftware, "tsmiiFlowSoftware");
            this.tsmiiFlowSoftware.Click += new System.EventHandler(this.tsmiiFlowSoftware_Click);
            // 
            // tsmiiFlowH
            // 
            this.tsmiiFlowH.Name = "tsmiiFlowH";
            resources.ApplyResources(this.tsmiiFlowH, "tsmiiFlowH");
            this.tsmiiFlowH.Click += new System.EventHandler(this.tsmiiFlowH_Click);
            // 
            // tsmiiVertical
            // 
            this.tsmiiVertical.Name = "tsmiiVertical";
            resources.ApplyResources(this.tsmiiVertical, "tsmiiVertical");
            this.tsmiiVertical.Click += new System.EventHandler(this.tsmiiVertical_Click);
            // 
            // tsmiTools
            // 
            this.tsmiTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiRateSet,
            this.tsmiBBTalk,
            this.tsmiMemoryManage,
            this.toolStripSeparator2,
            this.tsmiDataUnitExchange,
            this.tsmiCoordinateTransfer});
            this.tsmiTools.Name = "tsmiTools";
            resources.ApplyResources(this.tsmiTools, "tsmiTools");
            // 
            // tsmiRateSet
            // 
            this.tsmiRateSet.Name = "tsmiRateSet";
            resources.ApplyResources(this.tsmiRateSet, "tsmiRateSet");
            // 
            // tsmiBBTalk
            // 
            this.tsmiBBTalk.Name = "tsmiBBTalk";
            resources.ApplyResources(this.tsmiBBTalk, "tsmiBBTalk");
            // 
            // tsmiMemoryManage
            // 
            this.tsmiMemoryManage.Name = "tsmiMemoryManage";
            resources.ApplyResources(this.tsmiMemoryManage, "tsmiMemoryManage");
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // tsmiDataUnitExchange
            // 
            this.tsmiDataUnitExchange.Name = "tsmiDataUnitExchange";
            resources.ApplyResources(this.tsmiDataUnitExchange, "tsmiDataUnitExchange");
            // 
            // tsmiCoordinateTransfer
            // 
            this.tsmiCoordinateTransfer.Name = "tsmiCoordinateTransfer";
            resources.ApplyResources(this.tsmiCoordinateTransfer, "tsmiCoordinateTransfer");
            // 
            // tsmiReport
            // 
            this.tsmiReport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiASCIIReport,
            this.tsmiFlowReport});
            this.tsmiReport.Name = "tsmiReport";
            resources.ApplyResources(this.tsmiReport, "tsmiReport");
            // 
            // tsmiASCIIReport
            // 
            this.tsmiASCIIReport.Name = "tsmiASCIIReport";
            resources.ApplyResources(this.tsmiASCIIReport, "tsmiASCIIReport");
            // 
            // tsmiFlowReport
            // 
            this.tsmiFlowReport.Name = "tsmiFlowReport";
            resources.ApplyResources(this.tsmiFlowReport, "tsmiFlowReport");
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbDataLoad,
            this.tsbCtrlPointAdd,
            this.tsbDataSet,
            this.tsbDataOutPut,
            this.tsbSpeedAvg,
            this.tsbSpeedCollect,
            this.tsbFileProcess});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // tsbDataLoad
            // 
            this.tsbDataLoad.Image = GetDataLoadResource();
            resources.ApplyResources(this.tsbDataLoad, "tsbDataLoad");
            this.tsbDataLoad.Name = "tsbDataLoad";
            this.tsbDataLoad.Click += new System.EventHandler(this.tsbDataLoad_Click);
            // 
            // tsbCtrlPointAdd
            // 
            this.tsbCtrlPointAdd.Image = GetCtrlPointLogoResource();
            resources.ApplyResources(this.tsbCtrlPointAdd, "tsbCtrlPointAdd");
            this.tsbCtrlPointAdd.Name = "tsbCtrlPointAdd";
            this.tsbCtrlPointAdd.Click += new System.EventHandler(this.tsbCtrlPointAdd_Click);
            // 
            // tsbDataSet
            // 
            this.tsbDataSet.Image = GetDataHandleResource();
            resources.ApplyResources(this.tsbDataSet, "tsbDataSet");
            this.tsbDataSet.Name = "tsbDataSet";
            this.tsbDataSet.Click += new System.EventHandler(this.tsbDataSet_Click);
            // 
            // tsbDataOutPut
            // 
            this.tsbDataOutPut.Image = GetDataOutputResource();
            resources.ApplyResources(this.tsbDataOutPut, "tsbDataOutPut");
            this.tsbDataOutPut.Name = "tsbDataOutPut";
            // 
            // tsbSpeedAvg
            // 
            this.tsbSpeedAvg.Image = GetSpeedAvgResource();
            resources.ApplyResources(this.tsbSpeedAvg, "tsbSpeedAvg");
            this.tsbSpeedAvg.Name = "tsbSpeedAvg";
            this.tsbSpeedAvg.Click += new System.EventHandler(this.tsbSpeedAvg_Click);
            // 
            // tsbSpeedCollect
            // 
            this.tsbSpeedCollect.Image = GetSpeedCollectResource();
            resources.ApplyResources(this.tsbSpeedCollect, "tsbSpeedCollect");
            this.tsbSpeedCollect.Name = "tsbSpeedCollect";
            this.tsbSpeedCollect.Click += new System.EventHandler(this.tsbSpeedCollect_Click);
            // 
            // tsbFileProcess
            // 
            this.tsbFileProcess.Image = GetFileHandleResource();
            resources.ApplyResources(this.tsbFileProcess, "tsbFileProcess");
            this.tsbFileProcess.Name = "tsbFileProcess";
            this.tsbFileProcess.Click += new System.EventHandler(this.tsbFileProcess_Click);
            // 
            // dockPanel1
            // 
            // this.dockPanel1.AllowFloatOnDoubleClick = false; (no such property in the DockPanelSuite 3.1.1 served here)
            resources.ApplyResources(this.dockPanel1, "dockPanel1");
            this.dockPanel1.DocumentStyle = WeifenLuo.WinFormsUI.Docking.DocumentStyle.DockingWindow;
            this.dockPanel1.Name = "dockPanel1";
            this.dockPanel1.Theme = new WeifenLuo.WinFormsUI.Docking.VS2012LightTheme();
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            resources.ApplyResources(this.toolStripStatusLabel1, "toolStripStatusLabel1");
            this.toolStripStatusLabel1.Spring = true;
            // 
            // tssVersion
            // 
            resources.ApplyResources(this.tssVersion, "tssVersion");
            this.tssVersion.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.tssVersion.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.tssVersion.Name = "tssVersion";
            // 
            // tssVersionNum
            // 
            resources.ApplyResources(this.tssVersionNum, "tssVersionNum");
            this.tssVersionNum.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.tssVersionNum.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.tssVersionNum.Name = "tssVersionNum";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.tspbFileLoadingbar,
            this.tssVersion,
            this.tssVersionNum});
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            // 
            // tspbFileLoadingbar
            // 
            this.tspbFileLoadingbar.Name = "tspbFileLoadingbar";
            resources.ApplyResources(this.tspbFileLoadingbar, "tspbFileLoadingbar");
            // 
            // MainForm
            // 
            this.AllowDrop = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dockPanel1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuMain);
            this.Controls.Add(this.statusStrip1);
            this.DoubleBuffered = true;
            this.Icon = GetPostLogoResource();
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
            this.menuMain.ResumeLayout(false);
            this.menuMain.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
