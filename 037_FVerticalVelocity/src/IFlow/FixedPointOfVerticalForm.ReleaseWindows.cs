/*
 * Rebuilds the main window in place by tearing down its current interface and running its setup
 * again. resetMainWindows sets the order: DisConnectedAllPlot unhooks event handlers while the
 * control fields still point at live objects, ControlDispose disposes the control tree, and
 * CloseAllContents and ReleaseAllControls clear the fields holding docked forms and controls. A
 * forced garbage collection then runs before InitializeComponent, InitSysParam and the Load
 * handler build everything again. The form object itself survives the whole cycle; only its
 * contents are replaced.
 */
using System;
using WeifenLuo.WinFormsUI.Docking;
using System.Windows.Forms;
using Collector;


using FSurveyLib;
using WareSetter;
using FCollector;
using DeviceDriver;
using FSurvey;
using SurveyLib;

namespace IFlow
{
    public partial class FixedPointOfVerticalForm : Form
    {
        private void resetMainWindows()
        {
            // This must come first: DisConnectedAllPlot reads the control fields and projectInfo,
            // which ReleaseAllControls and CloseAllContents set to null further down.
            this.DisConnectedAllPlot();
            // The loop walks a copy of Controls because disposing a control can change the
            // collection being enumerated.
            foreach (Control controlClient in new System.Collections.ArrayList(this.Controls))
            {
                ControlDispose(controlClient);
            }
            this.Controls.Clear();
            this.dockPanel1.Dispose();
            this.dockPanel1 = null;
            // Each docked window listed in MenuitemForm is closed before the dictionary reference
            // is dropped.
            foreach (DockContent content in MenuitemForm.Values) content.Close();
            MenuitemForm = null;
            this.CloseAllContents();
            this.ReleaseAllControls();
            // After the fields are cleared, a collection is forced and pending finalizers are
            // awaited, so the discarded controls and forms can be reclaimed before the new set is
            // built.
            GC.Collect();
            GC.WaitForPendingFinalizers();

            // InitializeComponent assigns new objects to the fields that ReleaseAllControls set to
            // null, so the two must stay in step when controls are added or removed.
            InitializeComponent();
            InitSysParam();

            // The Load handler is called directly rather than through the Load event, which
            // DisConnectedAllPlot unsubscribed.
            this.FixedPointOfVerticalForm_Load(this, new EventArgs());
            if (this.surveyManager != null)
            {
                // CloseAllContents cleared projectInfo, so this call relies on the setup steps
                // above having assigned it again.
                projectInfo.Refresh();
            }
            // The survey line's database is closed only when both the line and its DataBase are
            // non-null.
            if (surveyLine != null && surveyLine.DataBase != null)
            {
                surveyLine.CloseDataBase(surveyLine.DataBase);
            }
        }


        /// <summary>
        /// Disposes a control after first recursing into each child that has children of its own;
        /// children with no children are not visited here and are reached only through the parent's
        /// Dispose.
        /// </summary>
        private void ControlDispose(Control ctr)
        {
            if (ctr.Controls.Count > 0)
            {
                // This is a snapshot for the same reason as in resetMainWindows: disposing a child
                // can alter ctr.Controls mid-loop.
                foreach (Control child in new System.Collections.ArrayList(ctr.Controls))
                {
                    if (child.Controls.Count > 0)
                    {
                        ControlDispose(child);
                    }
                }
            }
            ctr.Dispose();
        }

        /// <summary>
        /// Drops the form's references to its docked views. projectInfo is the only one disposed
        /// here; the other view fields are just set to null.
        /// </summary>
        public void CloseAllContents()
        {
            // The field is copied to a local and nulled before Dispose runs, so code that reads
            // projectInfo during disposal sees null rather than a half-disposed object.
            FVerticalVelocity.FVerticalProjectInfo projectInfo1 = projectInfo;
            if (projectInfo != null)
            {
                projectInfo = null;
                projectInfo1.Dispose();
            }
            if (fVerticalParameterForm != null)
            {
                fVerticalParameterForm = null;
            }
            if (fVerticalSpeedProfileForm != null)
            {
                fVerticalSpeedProfileForm = null;
            }
            if (fVerticalProfileForm != null)
            {
                fVerticalProfileForm = null;
            }
            if (fVerticalSpeedContourForm != null)
            {
                fVerticalSpeedContourForm = null;
            }
            if (fVerticalProfileTable != null)
            {
                fVerticalProfileTable = null;
            }
        }


        /// <summary>
        /// Sets every designer-created field to null so that none of the old menu items, buttons,
        /// panels or timers stays reachable through the form once the tree is disposed.
        /// </summary>
        private void ReleaseAllControls()
        {
            //-----------------ToolStripMenuItem-----------------
            mnsFile = null;
            tsmiNewProject = null;
            tsmiOpenProject = null;
            tsmiCloseProjet = null;
            tsmSaveProject = null;
            tsmiResult = null;
            mnsConfig = null;
            tsmiVertical = null;
            tsmiSpeedProfile = null;
            tsmiiFlowSoftware = null;
            tsmiiPostProcessing = null;
            tsmiiFlowH = null;
            tsspViewLine0 = null;
            tsmDefaultLayout = null;
            tsmiSpeedContour = null;
            tsmiProfile = null;
            tsmiProfileTable = null;
            tsmiFigure = null;
            tsmiTable = null;
            tsmiMeasureManage = null;
            tsmiParameter = null;
            tsmiSetting = null;
            tsmiUnitMetric = null;
            tsmiUnitEnglish = null;
            tsmiUnitNautical = null;
            tsmiUnitSet = null;
            tsmiUnitCustom = null;
            tsmChinese = null;
            tsmEnglish = null;
            tsmiLanguageSet = null;
            tsmiDeveloperMode = null;
            tsmiStatusBar = null;
            tsmiToolbar = null;
            mnsCollect = null;
            tsmiConnect = null;
            tsmiRecord = null;
            tsmiStopSend = null;
            tsmiSoftwareTransfer = null;
            tsmiUserGuide = null;
            tsmiVesionInfo = null;
            tsmiChinese = null;
            tsmiEnglish = null;
            tsmiUpdateCheck = null;
            tsmHelp = null;
            tsslVertion = null;
            tsslVertionLable = null;
            //---------------toolStripLable--------------------
            tssSpancer = null;
            tssCurrentLine = null;
            tssReference = null;
            tssCollectState = null;
            tssEquipmentState = null;
            toolStripStatusLabel3 = null;
            toolStripStatusLabel5 = null;
            toolStripStatusLabel7 = null;

            //------------------------定义Form内部控件-------------------
            statusStrip1 = null;
            // dockPanel1 was already disposed and nulled in resetMainWindows, so this assignment
            // has no further effect on that path.
            dockPanel1 = null;
            
            InfomationdockPanel = null;

            pnlTop = null;
            pnlTopRight = null;
            tspexRight = null;
            pnlTopCenter = null;
            tspexBottom = null;
            tspexLeft = null;
            mnsView = null;
            toolStrip1 = null;
            tsbStopSend = null;
            tsbVertical = null;
            tsbRecord = null;
            tsbPlay = null;
            tsbDeviceConnect = null;
            tsbToStart = null;
            tsbBackward = null;
            tsbDownList = null;
            tsbForward = null;
            tsbToEnd = null;
            tspbFileLoadingbar = null;
            menuStrip1 = null;
            // The timers are only dereferenced here, not stopped or disposed.
            timer1 = null;
            timer2 = null;
        }

        /// <summary>
        /// 断开所有相关事件
        /// </summary>
        public void DisConnectedAllPlot()
        {
            // Each removal builds a fresh delegate, which still unsubscribes because delegates
            // compare equal when they share the same method and target.
            tsmiNewProject.Click -= new EventHandler(tsmiNewProject_Click);
            tsmiOpenProject.Click -= new EventHandler(tsmiOpenProject_Click);
            tsmiCloseProjet.Click -= new EventHandler(tsmiCloseProjet_Click);
            tsmSaveProject.Click -= new EventHandler(tsmSaveProject_Click);
            tsmiResult.Click -= new EventHandler(tsmiResult_Click);
            tsmiConnect.Click -= new EventHandler(tsmiConnect_Click);
            tsmiUnitEnglish.Click -= new EventHandler(tsmiUnitEnglish_Click);
            tsmiUnitMetric.Click -= new EventHandler(tsmiUnitMetric_Click);
            tsmiUnitNautical.Click -= new EventHandler(tsmiUnitNautical_Click);
            tsmiUnitCustom.Click -= new EventHandler(tsmiUnitCustom_Click);
            tsmDefaultLayout.Click -= new EventHandler(tsmDefaultLayout_Click);
            tsmiMeasureManage.Click -= new EventHandler(tsmiMeasureManage_Click);
            tsmiSpeedContour.Click -= new EventHandler(tsmiSpeedContour_Click);
            tsmiProfile.Click -= new EventHandler(tsmiProfile_Click);
            tsmiSpeedProfile.Click -= new EventHandler(tsmiSpeedProfile_Click);
            tsmiParameter.Click -= new EventHandler(tsmiParameter_Click);
            tsmiProfileTable.Click -= new EventHandler(tsmiProfileTable_Click);
            tsmiChinese.Click -= new EventHandler(tsmiChinese_Click);
            tsmiEnglish.Click -= new EventHandler(tsmiEnglish_Click);
            tsmiRecord.Click -= new EventHandler(tsmiRecord_Click);
            tsmiStopSend.Click -= new EventHandler(tsmiStopSend_Click);
            tsmiVertical.Click -= new EventHandler(tsmiVertical_Click);
            tsmiiFlowSoftware.Click -= new EventHandler(tsmiiFlowSoftware_Click);
            tsmiiFlowH.Click -= new EventHandler(tsmiiFlowH_Click);
            tsmiiPostProcessing.Click -= new EventHandler(tsmiiPostProcessing_Click);

            tsbDeviceConnect.Click -= new EventHandler(tsbDeviceConnect_Click);
            tsbRecord.Click -= new EventHandler(tsbRecord_Click);
            tsbStopSend.Click -= new EventHandler(tsbStopSend_Click);
            tsbVertical.Click -= new EventHandler(tsbVertical_Click);
            tsbVerticalInfo.Click -= new EventHandler(tsbVerticalInfo_Click);
            tsbToStart.Click -= new EventHandler(tsbToStart_Click);
            tsbBackward.Click -= new EventHandler(tsbBackward_Click);
            tsbPlay.Click -= new EventHandler(tsbPlay_Click);
            tsbForward.Click -= new EventHandler(tsbForward_Click);
            tsbToEnd.Click -= new EventHandler(tsbToEnd_Click);
            tsbQuickConnect.Click -= new EventHandler(tsbQuickConnect_Click);

            // These project events are raised by projectInfo, so projectInfo must still be
            // non-null at this point.
            projectInfo.OnProjectChange -= new Action(ProjectInfo_OnProjectChange);
            projectInfo.InitNewProjectAndLoading -= new Action(InitAndLoadingNewProject);
            projectInfo.CloseCurProject -= new Action(CloseProjet);

            // The form outlives the reset, so if setup subscribes these two handlers again,
            // removing them first keeps each handler from being attached twice.
            this.FormClosing -= new FormClosingEventHandler(FixedPointOfVerticalForm_FormClosing);
            this.Load -= new EventHandler(FixedPointOfVerticalForm_Load);
        }
    }
}
