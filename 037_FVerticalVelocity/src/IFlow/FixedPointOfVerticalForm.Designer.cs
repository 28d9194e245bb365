namespace IFlow
{
    partial class FixedPointOfVerticalForm
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FixedPointOfVerticalForm));
            pnlTop = new System.Windows.Forms.Panel();
            pnlTopRight = new System.Windows.Forms.Panel();
            menuStrip1 = new System.Windows.Forms.MenuStrip();
            mnsFile = new System.Windows.Forms.ToolStripMenuItem();
            tsmiNewProject = new System.Windows.Forms.ToolStripMenuItem();
            tsmiOpenProject = new System.Windows.Forms.ToolStripMenuItem();
            tsmiCloseProjet = new System.Windows.Forms.ToolStripMenuItem();
            tsmSaveProject = new System.Windows.Forms.ToolStripMenuItem();
            tsmiResult = new System.Windows.Forms.ToolStripMenuItem();
            mnsConfig = new System.Windows.Forms.ToolStripMenuItem();
            tsmiConnect = new System.Windows.Forms.ToolStripMenuItem();
            tsmiUnitSet = new System.Windows.Forms.ToolStripMenuItem();
            tsmiUnitEnglish = new System.Windows.Forms.ToolStripMenuItem();
            tsmiUnitMetric = new System.Windows.Forms.ToolStripMenuItem();
            tsmiUnitNautical = new System.Windows.Forms.ToolStripMenuItem();
            tsmiUnitCustom = new System.Windows.Forms.ToolStripMenuItem();
            mnsView = new System.Windows.Forms.ToolStripMenuItem();
            tsmiToolbar = new System.Windows.Forms.ToolStripMenuItem();
            tsmiStatusBar = new System.Windows.Forms.ToolStripMenuItem();
            tsspViewLine0 = new System.Windows.Forms.ToolStripSeparator();
            tsmDefaultLayout = new System.Windows.Forms.ToolStripMenuItem();
            tsmiMeasureManage = new System.Windows.Forms.ToolStripMenuItem();
            tsmiLanguageSet = new System.Windows.Forms.ToolStripMenuItem();
            pnlTopCenter = new System.Windows.Forms.Panel();
            toolStrip1 = new System.Windows.Forms.ToolStrip();
            tsbOpenProject = new System.Windows.Forms.ToolStripButton();
            tsbDeviceConnect = new System.Windows.Forms.ToolStripButton();
            tsbRecord = new System.Windows.Forms.ToolStripButton();
            tsbStopSend = new System.Windows.Forms.ToolStripButton();
            tsbVertical = new System.Windows.Forms.ToolStripButton();
            tsbVerticalInfo = new System.Windows.Forms.ToolStripButton();
            tsbQuickConnect = new System.Windows.Forms.ToolStripButton();
            tssSpancer = new System.Windows.Forms.ToolStripSeparator();
            tsbToStart = new System.Windows.Forms.ToolStripButton();
            tsbBackward = new System.Windows.Forms.ToolStripButton();
            tsbPlay = new System.Windows.Forms.ToolStripButton();
            tsbForward = new System.Windows.Forms.ToolStripButton();
            tsbToEnd = new System.Windows.Forms.ToolStripButton();
            tsbDownList = new System.Windows.Forms.ToolStripButton();
            dockPanel1 = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            InfomationdockPanel = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            tspexBottom = new FCollector.Controls.ToolStripPanelEx();
            statusStrip1 = new System.Windows.Forms.StatusStrip();
            toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            tssCurrentLine = new System.Windows.Forms.ToolStripStatusLabel();
            toolStripStatusLabel5 = new System.Windows.Forms.ToolStripStatusLabel();
            tssEquipmentState = new System.Windows.Forms.ToolStripStatusLabel();
            toolStripStatusLabel7 = new System.Windows.Forms.ToolStripStatusLabel();
            tssCollectState = new System.Windows.Forms.ToolStripStatusLabel();
            tssReference = new System.Windows.Forms.ToolStripStatusLabel();
            tsslVertion = new System.Windows.Forms.ToolStripStatusLabel();
            tsslVertionLable = new System.Windows.Forms.ToolStripStatusLabel();
            tspbFileLoadingbar = new System.Windows.Forms.ToolStripProgressBar();
            tspexLeft = new FCollector.Controls.ToolStripPanelEx();
            tspexRight = new FCollector.Controls.ToolStripPanelEx();
            timer1 = new System.Windows.Forms.Timer(components);
            timer2 = new System.Windows.Forms.Timer(components);
            mnsCollect = new System.Windows.Forms.ToolStripMenuItem();
            tsmiRecord = new System.Windows.Forms.ToolStripMenuItem();
            tsmiStopSend = new System.Windows.Forms.ToolStripMenuItem();
            tsmiVertical = new System.Windows.Forms.ToolStripMenuItem();
            tsmHelp = new System.Windows.Forms.ToolStripMenuItem();
            tsmiSoftwareTransfer = new System.Windows.Forms.ToolStripMenuItem();
            tsmiiFlowSoftware = new System.Windows.Forms.ToolStripMenuItem();
            tsmiiFlowH = new System.Windows.Forms.ToolStripMenuItem();
            tsmiiPostProcessing = new System.Windows.Forms.ToolStripMenuItem();
            tsmiUpdateCheck = new System.Windows.Forms.ToolStripMenuItem();
            tsmiSetting = new System.Windows.Forms.ToolStripMenuItem();
            tsmiDeveloperMode = new System.Windows.Forms.ToolStripMenuItem();
            tsmiUserGuide = new System.Windows.Forms.ToolStripMenuItem();
            tsmiVesionInfo = new System.Windows.Forms.ToolStripMenuItem();
            tsmiSpeedContour = new System.Windows.Forms.ToolStripMenuItem();
            tsmiFigure = new System.Windows.Forms.ToolStripMenuItem();
            tsmiSpeedProfile = new System.Windows.Forms.ToolStripMenuItem();
            tsmiProfile = new System.Windows.Forms.ToolStripMenuItem();
            tsmiTable = new System.Windows.Forms.ToolStripMenuItem();
            tsmiParameter = new System.Windows.Forms.ToolStripMenuItem();
            tsmiProfileTable = new System.Windows.Forms.ToolStripMenuItem();
            tsmiChinese = new System.Windows.Forms.ToolStripMenuItem();
            tsmiEnglish = new System.Windows.Forms.ToolStripMenuItem();
            tsmEnglish = new System.Windows.Forms.ToolStripMenuItem();
            tsmChinese = new System.Windows.Forms.ToolStripMenuItem();
            menuStrip1.SuspendLayout();
            statusStrip1.SuspendLayout();
            pnlTop.SuspendLayout();
            pnlTopCenter.SuspendLayout();
            toolStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // pnlTop
            // 
            resources.ApplyResources(pnlTop, "pnlTop");
            pnlTop.BackColor = System.Drawing.Color.Transparent;
            pnlTop.Controls.Add(pnlTopCenter);
            pnlTop.Controls.Add(pnlTopRight);
            pnlTop.Name = "pnlTop";
            // 
            // pnlTopRight
            // 
            resources.ApplyResources(pnlTopRight, "pnlTopRight");
            pnlTopRight.BackColor = System.Drawing.Color.White;
            pnlTopRight.Name = "pnlTopRight";
            // 
            // menuStrip1
            // 
            menuStrip1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(menuStrip1, "menuStrip1");
            menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { mnsFile, mnsConfig, mnsView, mnsCollect, tsmHelp });
            menuStrip1.Name = "menuStrip1";
            // 
            // mnsFile
            // 
            mnsFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { tsmiNewProject, tsmiOpenProject, tsmiCloseProjet, tsmSaveProject, tsmiResult });
            resources.ApplyResources(mnsFile, "mnsFile");
            mnsFile.Name = "mnsFile";
            // 
            // tsmiNewProject
            // 
            tsmiNewProject.Image = FVerticalVelocity.Properties.Resources.NewProject_16x;
            tsmiNewProject.Name = "tsmiNewProject";
            resources.ApplyResources(tsmiNewProject, "tsmiNewProject");
            tsmiNewProject.Click += tsmiNewProject_Click;
            // 
            // tsmiOpenProject
            // 
            tsmiOpenProject.Image = FVerticalVelocity.Properties.Resources.OpenProject_16x;
            tsmiOpenProject.Name = "tsmiOpenProject";
            resources.ApplyResources(tsmiOpenProject, "tsmiOpenProject");
            tsmiOpenProject.Click += tsmiOpenProject_Click;
            // 
            // tsmiCloseProjet
            // 
            tsmiCloseProjet.Name = "tsmiCloseProjet";
            resources.ApplyResources(tsmiCloseProjet, "tsmiCloseProjet");
            tsmiCloseProjet.Click += tsmiCloseProjet_Click;
            // 
            // tsmSaveProject
            // 
            tsmSaveProject.Name = "tsmSaveProject";
            resources.ApplyResources(tsmSaveProject, "tsmSaveProject");
            tsmSaveProject.Click += tsmSaveProject_Click;
            // 
            // tsmiResult
            // 
            tsmiResult.Name = "tsmiResult";
            resources.ApplyResources(tsmiResult, "tsmiResult");
            tsmiResult.Click += tsmiResult_Click;
            // 
            // mnsConfig
            // 
            mnsConfig.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { tsmiConnect, tsmiUnitSet });
            resources.ApplyResources(mnsConfig, "mnsConfig");
            mnsConfig.Name = "mnsConfig";
            // 
            // tsmiConnect
            // 
            tsmiConnect.Image = FVerticalVelocity.Properties.Resources.DeviceConnect_32px;
            tsmiConnect.Name = "tsmiConnect";
            resources.ApplyResources(tsmiConnect, "tsmiConnect");
            tsmiConnect.Click += tsmiConnect_Click;
            // 
            // tsmiUnitSet
            // 
            tsmiUnitSet.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { tsmiUnitEnglish, tsmiUnitMetric, tsmiUnitNautical, tsmiUnitCustom });
            tsmiUnitSet.Name = "tsmiUnitSet";
            resources.ApplyResources(tsmiUnitSet, "tsmiUnitSet");
            // 
            // tsmiUnitEnglish
            // 
            tsmiUnitEnglish.Name = "tsmiUnitEnglish";
            resources.ApplyResources(tsmiUnitEnglish, "tsmiUnitEnglish");
            tsmiUnitEnglish.Click += tsmiUnitEnglish_Click;
            // 
            // tsmiUnitMetric
            // 
            tsmiUnitMetric.Name = "tsmiUnitMetric";
            resources.ApplyResources(tsmiUnitMetric, "tsmiUnitMetric");
            tsmiUnitMetric.Click += tsmiUnitMetric_Click;
            // 
            // tsmiUnitNautical
            // 
            tsmiUnitNautical.Name = "tsmiUnitNautical";
            resources.ApplyResources(tsmiUnitNautical, "tsmiUnitNautical");
            tsmiUnitNautical.Click += tsmiUnitNautical_Click;
            // 
            // tsmiUnitCustom
            // 
            tsmiUnitCustom.Name = "tsmiUnitCustom";
            resources.ApplyResources(tsmiUnitCustom, "tsmiUnitCustom");
            tsmiUnitCustom.Click += tsmiUnitCustom_Click;
            // 
            // mnsView
            // 
            mnsView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { tsmiToolbar, tsmiStatusBar, tsspViewLine0, tsmDefaultLayout, tsmiMeasureManage, tsmiFigure, tsmiTable, tsmiLanguageSet });
            resources.ApplyResources(mnsView, "mnsView");
            mnsView.Name = "mnsView";
            // 
            // tsmiToolbar
            // 
            tsmiToolbar.Checked = true;
            tsmiToolbar.CheckState = System.Windows.Forms.CheckState.Checked;
            tsmiToolbar.Name = "tsmiToolbar";
            resources.ApplyResources(tsmiToolbar, "tsmiToolbar");
            // 
            // tsmiStatusBar
            // 
            tsmiStatusBar.Checked = true;
            tsmiStatusBar.CheckState = System.Windows.Forms.CheckState.Checked;
            tsmiStatusBar.Name = "tsmiStatusBar";
            resources.ApplyResources(tsmiStatusBar, "tsmiStatusBar");
            // 
            // tsspViewLine0
            // 
            tsspViewLine0.Name = "tsspViewLine0";
            resources.ApplyResources(tsspViewLine0, "tsspViewLine0");
            // 
            // tsmDefaultLayout
            // 
            tsmDefaultLayout.Name = "tsmDefaultLayout";
            resources.ApplyResources(tsmDefaultLayout, "tsmDefaultLayout");
            tsmDefaultLayout.Click += tsmDefaultLayout_Click;
            // 
            // tsmiMeasureManage
            // 
            tsmiMeasureManage.Name = "tsmiMeasureManage";
            resources.ApplyResources(tsmiMeasureManage, "tsmiMeasureManage");
            tsmiMeasureManage.Click += tsmiMeasureManage_Click;
            // 
            // tsmiLanguageSet
            // 
            tsmiLanguageSet.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { tsmiChinese, tsmiEnglish });
            tsmiLanguageSet.Name = "tsmiLanguageSet";
            resources.ApplyResources(tsmiLanguageSet, "tsmiLanguageSet");
            // 
            // pnlTopCenter
            // 
            resources.ApplyResources(pnlTopCenter, "pnlTopCenter");
            pnlTopCenter.BackColor = System.Drawing.Color.White;
            pnlTopCenter.Controls.Add(toolStrip1);
            pnlTopCenter.Controls.Add(menuStrip1);
            pnlTopCenter.Name = "pnlTopCenter";
            // 
            // toolStrip1
            // 
            toolStrip1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(toolStrip1, "toolStrip1");
            toolStrip1.GripMargin = new System.Windows.Forms.Padding(0);
            toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            toolStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { tsbOpenProject, tsbDeviceConnect, tsbRecord, tsbStopSend, tsbVertical, tsbVerticalInfo, tsbQuickConnect, tssSpancer, tsbToStart, tsbBackward, tsbPlay, tsbForward, tsbToEnd, tsbDownList });
            toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            toolStrip1.Name = "toolStrip1";
            toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            // 
            // tsbOpenProject
            // 
            resources.ApplyResources(tsbOpenProject, "tsbOpenProject");
            tsbOpenProject.Name = "tsbOpenProject";
            tsbOpenProject.Click += tsmiOpenProject_Click;
            // 
            // tsbDeviceConnect
            // 
            tsbDeviceConnect.Image = FVerticalVelocity.Properties.Resources.DeviceConnect_32px;
            resources.ApplyResources(tsbDeviceConnect, "tsbDeviceConnect");
            tsbDeviceConnect.Name = "tsbDeviceConnect";
            tsbDeviceConnect.Click += tsbDeviceConnect_Click;
            // 
            // tsbRecord
            // 
            resources.ApplyResources(tsbRecord, "tsbRecord");
            tsbRecord.Image = FVerticalVelocity.Properties.Resources.Survey_32px;
            tsbRecord.Name = "tsbRecord";
            tsbRecord.Click += tsbRecord_Click;
            // 
            // tsbStopSend
            // 
            resources.ApplyResources(tsbStopSend, "tsbStopSend");
            tsbStopSend.Image = FVerticalVelocity.Properties.Resources.StopSurvey;
            tsbStopSend.Name = "tsbStopSend";
            tsbStopSend.Click += tsbStopSend_Click;
            // 
            // tsbVertical
            // 
            resources.ApplyResources(tsbVertical, "tsbVertical");
            tsbVertical.Image = FVerticalVelocity.Properties.Resources.SendDownDate;
            tsbVertical.Name = "tsbVertical";
            tsbVertical.Click += tsbVertical_Click;
            // 
            // tsbVerticalInfo
            // 
            resources.ApplyResources(tsbVerticalInfo, "tsbVerticalInfo");
            tsbVerticalInfo.Name = "tsbVerticalInfo";
            tsbVerticalInfo.Click += tsbVerticalInfo_Click;
            // 
            // tsbQuickConnect
            // 
            tsbQuickConnect.Image = FVerticalVelocity.Properties.Resources.Launch_32x;
            resources.ApplyResources(tsbQuickConnect, "tsbQuickConnect");
            tsbQuickConnect.Name = "tsbQuickConnect";
            tsbQuickConnect.Click += tsbQuickConnect_Click;
            // 
            // tssSpancer
            // 
            resources.ApplyResources(tssSpancer, "tssSpancer");
            tssSpancer.Name = "tssSpancer";
            // 
            // tsbToStart
            // 
            tsbToStart.Image = FVerticalVelocity.Properties.Resources.FlowBegin_32px;
            resources.ApplyResources(tsbToStart, "tsbToStart");
            tsbToStart.Name = "tsbToStart";
            tsbToStart.Click += tsbToStart_Click;
            // 
            // tsbBackward
            // 
            tsbBackward.Image = FVerticalVelocity.Properties.Resources.BackFlow_26px;
            resources.ApplyResources(tsbBackward, "tsbBackward");
            tsbBackward.Name = "tsbBackward";
            tsbBackward.Click += tsbBackward_Click;
            // 
            // tsbPlay
            // 
            tsbPlay.Image = FVerticalVelocity.Properties.Resources.SendDownDate;
            resources.ApplyResources(tsbPlay, "tsbPlay");
            tsbPlay.Name = "tsbPlay";
            tsbPlay.Click += tsbPlay_Click;
            // 
            // tsbForward
            // 
            tsbForward.Image = FVerticalVelocity.Properties.Resources.FastForwardFlow_26px;
            resources.ApplyResources(tsbForward, "tsbForward");
            tsbForward.Name = "tsbForward";
            tsbForward.Click += tsbForward_Click;
            // 
            // tsbToEnd
            // 
            tsbToEnd.Image = FVerticalVelocity.Properties.Resources.FlowEnd_32px;
            resources.ApplyResources(tsbToEnd, "tsbToEnd");
            tsbToEnd.Name = "tsbToEnd";
            tsbToEnd.Click += tsbToEnd_Click;
            // 
            // tsbDownList
            // 
            tsbDownList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            tsbDownList.Margin = new System.Windows.Forms.Padding(0);
            tsbDownList.Name = "tsbDownList";
            tsbDownList.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            resources.ApplyResources(tsbDownList, "tsbDownList");
            // 
            // dockPanel1
            // 
            dockPanel1.AllowEndUserDocking = false;
            dockPanel1.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(dockPanel1, "dockPanel1");
            dockPanel1.DockBackColor = System.Drawing.Color.White;
            dockPanel1.DockLeftPortion = 0.18D;
            dockPanel1.DockRightPortion = 0.15D;
            dockPanel1.DocumentStyle = WeifenLuo.WinFormsUI.Docking.DocumentStyle.DockingWindow;
            dockPanel1.Name = "dockPanel1";
            // 
            // InfomationdockPanel
            // 
            InfomationdockPanel.AllowEndUserDocking = false;
            resources.ApplyResources(InfomationdockPanel, "InfomationdockPanel");
            InfomationdockPanel.Name = "InfomationdockPanel";
            // 
            // tspexBottom
            // 
            resources.ApplyResources(tspexBottom, "tspexBottom");
            tspexBottom.Name = "tspexBottom";
            tspexBottom.Orientation = System.Windows.Forms.Orientation.Horizontal;
            tspexBottom.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            // 
            // statusStrip1
            // 
            statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { toolStripStatusLabel3, tssCurrentLine, toolStripStatusLabel5, tssEquipmentState, toolStripStatusLabel7, tssCollectState, tssReference, tsslVertion, tsslVertionLable, tspbFileLoadingbar });
            statusStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            resources.ApplyResources(statusStrip1, "statusStrip1");
            statusStrip1.Name = "statusStrip1";
            statusStrip1.ShowItemToolTips = true;
            // 
            // toolStripStatusLabel3
            // 
            resources.ApplyResources(toolStripStatusLabel3, "toolStripStatusLabel3");
            toolStripStatusLabel3.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            toolStripStatusLabel3.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            // 
            // tssCurrentLine
            // 
            resources.ApplyResources(tssCurrentLine, "tssCurrentLine");
            tssCurrentLine.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            tssCurrentLine.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            tssCurrentLine.ForeColor = System.Drawing.Color.LightGray;
            tssCurrentLine.Name = "tssCurrentLine";
            // 
            // toolStripStatusLabel5
            // 
            resources.ApplyResources(toolStripStatusLabel5, "toolStripStatusLabel5");
            toolStripStatusLabel5.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            toolStripStatusLabel5.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            toolStripStatusLabel5.Name = "toolStripStatusLabel5";
            // 
            // tssEquipmentState
            // 
            resources.ApplyResources(tssEquipmentState, "tssEquipmentState");
            tssEquipmentState.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            tssEquipmentState.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            tssEquipmentState.Name = "tssEquipmentState";
            // 
            // toolStripStatusLabel7
            // 
            resources.ApplyResources(toolStripStatusLabel7, "toolStripStatusLabel7");
            toolStripStatusLabel7.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            toolStripStatusLabel7.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            toolStripStatusLabel7.Name = "toolStripStatusLabel7";
            // 
            // tssCollectState
            // 
            resources.ApplyResources(tssCollectState, "tssCollectState");
            tssCollectState.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            tssCollectState.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            tssCollectState.Name = "tssCollectState";
            // 
            // tssReference
            // 
            resources.ApplyResources(tssReference, "tssReference");
            tssReference.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            tssReference.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            tssReference.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            tssReference.Name = "tssReference";
            // 
            // tsslVertion
            // 
            tsslVertion.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            resources.ApplyResources(tsslVertion, "tsslVertion");
            tsslVertion.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            tsslVertion.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            tsslVertion.Name = "tsslVertion";
            // 
            // tsslVertionLable
            // 
            tsslVertionLable.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            resources.ApplyResources(tsslVertionLable, "tsslVertionLable");
            tsslVertionLable.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            tsslVertionLable.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            tsslVertionLable.Name = "tsslVertionLable";
            // 
            // tspbFileLoadingbar
            // 
            tspbFileLoadingbar.Margin = new System.Windows.Forms.Padding(2, 3, 2, 2);
            tspbFileLoadingbar.Name = "tspbFileLoadingbar";
            resources.ApplyResources(tspbFileLoadingbar, "tspbFileLoadingbar");
            // 
            // tspexLeft
            // 
            resources.ApplyResources(tspexLeft, "tspexLeft");
            tspexLeft.Name = "tspexLeft";
            tspexLeft.Orientation = System.Windows.Forms.Orientation.Vertical;
            tspexLeft.RowMargin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            // 
            // tspexRight
            // 
            resources.ApplyResources(tspexRight, "tspexRight");
            tspexRight.Name = "tspexRight";
            tspexRight.Orientation = System.Windows.Forms.Orientation.Vertical;
            tspexRight.RowMargin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            // 
            // timer1
            // 
            timer1.Interval = 500;
            timer1.Tick += timer1_Tick;
            // 
            // mnsCollect
            // 
            mnsCollect.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { tsmiRecord, tsmiStopSend, tsmiVertical });
            resources.ApplyResources(mnsCollect, "mnsCollect");
            mnsCollect.Name = "mnsCollect";
            // 
            // tsmiRecord
            // 
            resources.ApplyResources(tsmiRecord, "tsmiRecord");
            tsmiRecord.Image = FVerticalVelocity.Properties.Resources.Survey_32px;
            tsmiRecord.Name = "tsmiRecord";
            tsmiRecord.Click += tsmiRecord_Click;
            // 
            // tsmiStopSend
            // 
            resources.ApplyResources(tsmiStopSend, "tsmiStopSend");
            tsmiStopSend.Image = FVerticalVelocity.Properties.Resources.StopSurvey;
            tsmiStopSend.Name = "tsmiStopSend";
            tsmiStopSend.Click += tsmiStopSend_Click;
            // 
            // tsmiVertical
            // 
            resources.ApplyResources(tsmiVertical, "tsmiVertical");
            tsmiVertical.Image = FVerticalVelocity.Properties.Resources.SendDownDate;
            tsmiVertical.Name = "tsmiVertical";
            tsmiVertical.Click += tsmiVertical_Click;
            // 
            // tsmHelp
            // 
            tsmHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { tsmiSoftwareTransfer });
            resources.ApplyResources(tsmHelp, "tsmHelp");
            tsmHelp.Name = "tsmHelp";
            // 
            // tsmiSoftwareTransfer
            // 
            tsmiSoftwareTransfer.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { tsmiiFlowSoftware, tsmiiFlowH, tsmiiPostProcessing });
            tsmiSoftwareTransfer.Image = FVerticalVelocity.Properties.Resources.ClaimBenefit_16px;
            tsmiSoftwareTransfer.Name = "tsmiSoftwareTransfer";
            resources.ApplyResources(tsmiSoftwareTransfer, "tsmiSoftwareTransfer");
            // 
            // tsmiiFlowSoftware
            // 
            tsmiiFlowSoftware.Name = "tsmiiFlowSoftware";
            resources.ApplyResources(tsmiiFlowSoftware, "tsmiiFlowSoftware");
            tsmiiFlowSoftware.Click += tsmiiFlowSoftware_Click;
            // 
            // tsmiiFlowH
            // 
            tsmiiFlowH.Name = "tsmiiFlowH";
            resources.ApplyResources(tsmiiFlowH, "tsmiiFlowH");
            tsmiiFlowH.Click += tsmiiFlowH_Click;
            // 
            // tsmiiPostProcessing
            // 
            tsmiiPostProcessing.Name = "tsmiiPostProcessing";
            resources.ApplyResources(tsmiiPostProcessing, "tsmiiPostProcessing");
            tsmiiPostProcessing.Click += tsmiiPostProcessing_Click;
            // 
            // tsmiUpdateCheck
            // 
            tsmiUpdateCheck.Name = "tsmiUpdateCheck";
            resources.ApplyResources(tsmiUpdateCheck, "tsmiUpdateCheck");
            // 
            // tsmiSetting
            // 
            tsmiSetting.Name = "tsmiSetting";
            resources.ApplyResources(tsmiSetting, "tsmiSetting");
            // 
            // tsmiDeveloperMode
            // 
            tsmiDeveloperMode.Name = "tsmiDeveloperMode";
            resources.ApplyResources(tsmiDeveloperMode, "tsmiDeveloperMode");
            // 
            // tsmiUserGuide
            // 
            tsmiUserGuide.Name = "tsmiUserGuide";
            resources.ApplyResources(tsmiUserGuide, "tsmiUserGuide");
            // 
            // tsmiVesionInfo
            // 
            tsmiVesionInfo.Name = "tsmiVesionInfo";
            resources.ApplyResources(tsmiVesionInfo, "tsmiVesionInfo");
            // 
            // tsmiSpeedContour
            // 
            tsmiSpeedContour.Name = "tsmiSpeedContour";
            resources.ApplyResources(tsmiSpeedContour, "tsmiSpeedContour");
            tsmiSpeedContour.Click += tsmiSpeedContour_Click;
            // 
            // tsmiFigure
            // 
            tsmiFigure.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { tsmiSpeedContour, tsmiProfile, tsmiSpeedProfile });
            tsmiFigure.Name = "tsmiFigure";
            resources.ApplyResources(tsmiFigure, "tsmiFigure");
            // 
            // tsmiSpeedProfile
            // 
            tsmiSpeedProfile.Name = "tsmiSpeedProfile";
            resources.ApplyResources(tsmiSpeedProfile, "tsmiSpeedProfile");
            tsmiSpeedProfile.Click += tsmiSpeedProfile_Click;
            // 
            // tsmiProfile
            // 
            tsmiProfile.Name = "tsmiProfile";
            resources.ApplyResources(tsmiProfile, "tsmiProfile");
            tsmiProfile.Click += tsmiProfile_Click;
            // 
            // tsmiTable
            // 
            tsmiTable.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { tsmiParameter, tsmiProfileTable });
            tsmiTable.Name = "tsmiTable";
            resources.ApplyResources(tsmiTable, "tsmiTable");
            // 
            // tsmiParameter
            // 
            tsmiParameter.Name = "tsmiParameter";
            resources.ApplyResources(tsmiParameter, "tsmiParameter");
            tsmiParameter.Click += tsmiParameter_Click;
            // 
            // tsmiProfileTable
            // 
            tsmiProfileTable.Name = "tsmiProfileTable";
            resources.ApplyResources(tsmiProfileTable, "tsmiProfileTable");
            tsmiProfileTable.Click += tsmiProfileTable_Click;
            // 
            // tsmiChinese
            // 
            tsmiChinese.Checked = true;
            tsmiChinese.CheckState = System.Windows.Forms.CheckState.Checked;
            tsmiChinese.Name = "tsmiChinese";
            resources.ApplyResources(tsmiChinese, "tsmiChinese");
            tsmiChinese.Click += tsmiChinese_Click;
            // 
            // tsmiEnglish
            // 
            tsmiEnglish.Name = "tsmiEnglish";
            resources.ApplyResources(tsmiEnglish, "tsmiEnglish");
            tsmiEnglish.Click += tsmiEnglish_Click;
            // 
            // tsmEnglish
            // 
            tsmEnglish.Name = "tsmEnglish";
            resources.ApplyResources(tsmEnglish, "tsmEnglish");
            // 
            // tsmChinese
            // 
            tsmChinese.Name = "tsmChinese";
            resources.ApplyResources(tsmChinese, "tsmChinese");
            // 
            // FixedPointOfVerticalForm
            // 
            AllowDrop = true;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            Controls.Add(dockPanel1);
            Controls.Add(pnlTop);
            Controls.Add(tspexBottom);
            Controls.Add(tspexLeft);
            Controls.Add(tspexRight);
            Controls.Add(statusStrip1);
            DoubleBuffered = true;
            KeyPreview = true;
            MainMenuStrip = menuStrip1;
            Name = "FixedPointOfVerticalForm";
            WindowState = System.Windows.Forms.FormWindowState.Maximized;
            FormClosing += FixedPointOfVerticalForm_FormClosing;
            Load += FixedPointOfVerticalForm_Load;
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            pnlTop.ResumeLayout(false);
            pnlTop.PerformLayout();
            pnlTopCenter.ResumeLayout(false);
            pnlTopCenter.PerformLayout();
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbOpenProject;
        private System.Windows.Forms.ToolStripButton tsbDeviceConnect;
        private System.Windows.Forms.ToolStripButton tsbRecord;
        private System.Windows.Forms.ToolStripButton tsbStopSend;
        private WeifenLuo.WinFormsUI.Docking.DockPanel dockPanel1;
        private System.Windows.Forms.Panel pnlTopCenter;
        private System.Windows.Forms.Panel pnlTopRight;
        private WeifenLuo.WinFormsUI.Docking.DockPanel InfomationdockPanel;
        private System.Windows.Forms.ToolStripButton tsbVertical;
        private FCollector.Controls.ToolStripPanelEx tspexBottom;
        private FCollector.Controls.ToolStripPanelEx tspexLeft;
        private System.Windows.Forms.ToolStripButton tsbToStart;
        private System.Windows.Forms.ToolStripButton tsbToEnd;
        private System.Windows.Forms.ToolStripButton tsbBackward;
        private System.Windows.Forms.ToolStripButton tsbForward;
        private System.Windows.Forms.ToolStripButton tsbPlay;
        private System.Windows.Forms.ToolStripButton tsbDownList;
        private System.Windows.Forms.ToolStripButton tsbVerticalInfo;
        private System.Windows.Forms.ToolStripButton tsbQuickConnect;
        private FCollector.Controls.ToolStripPanelEx tspexRight;
        private System.Windows.Forms.ToolStripSeparator tssSpancer;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mnsFile;
        private System.Windows.Forms.ToolStripMenuItem tsmiOpenProject;
        private System.Windows.Forms.ToolStripMenuItem tsmiCloseProjet;
        private System.Windows.Forms.ToolStripMenuItem tsmSaveProject;
        private System.Windows.Forms.ToolStripMenuItem tsmiResult;
        private System.Windows.Forms.ToolStripMenuItem mnsConfig;
        private System.Windows.Forms.ToolStripMenuItem tsmiConnect;
        private System.Windows.Forms.ToolStripMenuItem tsmiUnitSet;
        private System.Windows.Forms.ToolStripMenuItem tsmiUnitMetric;
        private System.Windows.Forms.ToolStripMenuItem tsmiUnitNautical;
        private System.Windows.Forms.ToolStripMenuItem tsmiUnitCustom;
        private System.Windows.Forms.ToolStripMenuItem mnsCollect;
        private System.Windows.Forms.ToolStripMenuItem tsmiRecord;
        private System.Windows.Forms.ToolStripMenuItem tsmiStopSend;
        private System.Windows.Forms.ToolStripMenuItem tsmiVertical;
        private System.Windows.Forms.ToolStripMenuItem tsmHelp;
        private System.Windows.Forms.ToolStripMenuItem tsmiUserGuide;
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
        private System.Windows.Forms.ToolStripMenuItem tsmiMeasureManage;
        private System.Windows.Forms.ToolStripMenuItem mnsView;
        private System.Windows.Forms.ToolStripMenuItem tsmiToolbar;
        private System.Windows.Forms.ToolStripMenuItem tsmiStatusBar;
        private System.Windows.Forms.ToolStripSeparator tsspViewLine0;
        private System.Windows.Forms.ToolStripMenuItem tsmDefaultLayout;
        private System.Windows.Forms.ToolStripMenuItem tsmiVesionInfo;
        private System.Windows.Forms.ToolStripMenuItem tsmiUnitEnglish;
        private System.Windows.Forms.ToolStripProgressBar tspbFileLoadingbar;
        private System.Windows.Forms.ToolStripMenuItem tsmiFigure;
        private System.Windows.Forms.ToolStripMenuItem tsmiTable;
        private System.Windows.Forms.ToolStripMenuItem tsmiSpeedContour;
        private System.Windows.Forms.ToolStripMenuItem tsmiParameter;
        private System.Windows.Forms.ToolStripMenuItem tsmiSpeedProfile;
        private System.Windows.Forms.ToolStripMenuItem tsmiProfile;
        private System.Windows.Forms.ToolStripMenuItem tsmiSetting;
        private System.Windows.Forms.ToolStripMenuItem tsmiDeveloperMode;
        private System.Windows.Forms.ToolStripMenuItem tsmiProfileTable;
        private System.Windows.Forms.ToolStripMenuItem tsmiLanguageSet;
        private System.Windows.Forms.ToolStripMenuItem tsmiChinese;
        private System.Windows.Forms.ToolStripMenuItem tsmiEnglish;
        private System.Windows.Forms.ToolStripMenuItem tsmEnglish;
        private System.Windows.Forms.ToolStripMenuItem tsmChinese;
        private System.Windows.Forms.ToolStripMenuItem tsmiSoftwareTransfer;
        private System.Windows.Forms.ToolStripMenuItem tsmiiFlowSoftware;
        private System.Windows.Forms.ToolStripMenuItem tsmiiFlowH;
        private System.Windows.Forms.ToolStripMenuItem tsmiiPostProcessing;
        private System.Windows.Forms.ToolStripMenuItem tsmiNewProject;
        private System.Windows.Forms.ToolStripMenuItem tsmiUpdateCheck;
    }
}
