/*
 * Sets up the project tree view and starts new projects. It binds a survey line manager so that a
 * current-line change rebuilds the tree on the UI thread. Right-clicks on tree nodes pick a
 * context menu and enable its line actions by survey status and current line. The new-project and
 * quick-project handlers read the flow task's survey status, leave playback after the user
 * confirms, and open the setup dialog or the quick project dialog. A quick project whose flag ends
 * up as 2 continues into the full new-project path.
 */
using FCollector.DataStruct;
using FSurvey;
using FSurveyLib;
using System;
using System.Windows.Forms;
using FCollector.Controls;
using FCollector.Functions;
using ParamManager;

namespace FProjectTask
{
    public partial class ProjectInfo : BaseWindow
    {
        /// <summary>
        /// Wires the mouse, check and owner-draw handlers and gives the root and its first three
        /// children image 6, so the designer tree must already hold a root with at least three
        /// children or the indexing throws.
        /// </summary>
        private void InitTreeViewList()
        {
            projectTreeView.NodeMouseDoubleClick += NodeMouseDoubleClick;
            projectTreeView.NodeMouseClick += ProjectTreeView_NodeMouseClick;
            projectTreeView.Nodes[0].Expand();
            projectTreeView.CheckBoxes = true;
            projectTreeView.ShowLines = true;
            projectTreeView.DrawMode = TreeViewDrawMode.OwnerDrawAll;
            projectTreeView.DrawNode += new DrawTreeNodeEventHandler(treeView_DrawNode);
            projectTreeView.Nodes[0].ImageIndex = 6;
            projectTreeView.Nodes[0].Nodes[0].ImageIndex = 6;
            projectTreeView.Nodes[0].Nodes[1].ImageIndex = 6;
            projectTreeView.Nodes[0].Nodes[2].ImageIndex = 6;
            projectTreeView.AfterCheck += new TreeViewEventHandler(CheckBox_Click);
        }
        /// <summary>
        /// 测线管理类传递
        /// </summary>
        /// <param name="manager">测线管理类</param>
        public void SetLineManager(FSurveyLineManager manager)
        {
            // A null manager is ignored and the current one is kept.
            if (manager == null) return;
            // The old manager is unsubscribed before it is disposed, so a change event from it
            // cannot rebuild the tree after the swap.
            if (surveyLineManager != null)
            {
                surveyLineManager.OnCurLineChange -= SurveyLineManager_OnCurLineChange;
                DisposeLineManager(surveyLineManager);
                surveyLineManager = null;
            }
            surveyLineManager = manager;
            surveyLineManager.OnCurLineChange += SurveyLineManager_OnCurLineChange;
        }

        private void SurveyLineManager_OnCurLineChange(FSurveyLine obj)
        {
            // The closure carries this window and start index 0 into BuildTree, which runs later
            // through the invoke.
            ClosureState state = new ClosureState();
            state.Owner = this;
            state.Index = 0;
            selectedlineindex = 0;
            // Before the window handle exists the tree rebuild is skipped, but the ping count is
            // still reset below.
            if (this.IsHandleCreated)
            {
                InvokeOnControl(this, new EventHandler(state.BuildTree));
            }
            DS_PingNumReset();
        }

        /// <summary>
        /// 语言同步
        /// </summary>
        public void LanguageInit()
        {
            // Uses the same closure pattern as a line change, so the tree is rebuilt with its text
            // in the current language.
            LanguageContext context = new LanguageContext();
            context.Owner = this;
            context.Index = 0;
            selectedlineindex = 0;
            if (this.IsHandleCreated)
            {
                InvokeOnControl(this, new EventHandler(context.BuildProjectTree));
            }
        }

        private void ProjectTreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Only right-clicks on tagged nodes go on.
            if (e.Node.Tag == null) return;
            if (e.Button != System.Windows.Forms.MouseButtons.Right) return;

            // The node whose tag equals text 4756 gets the second menu, and only when a line
            // manager is bound.
            if (e.Node.Tag.ToString() == GetLocalizedText(4756) && this.surveyLineManager != null)
            {
                this.contextMenuStrip1.Show(Control.MousePosition.X, Control.MousePosition.Y);
            }
            // Everything below handles line nodes, whose tag equals text 210; the line name is
            // read from the node's first child.
            if (e.Node.Tag.ToString() != GetLocalizedText(210)) return;

            SurveyStatusType status = GetSurveyStatus(IFlowSys.IFowTask);
            FSurveyLine currentLine = surveyLineManager == null ? null : (FSurveyLine)GetCurrentLine(surveyLineManager);
            // While surveying or piloting, the line being recorded gets no menu; any other line's
            // menu opens with all five data actions disabled.
            if (status == SurveyStatusType.Survey || status == SurveyStatusType.Pilot)
            {
                if (currentLine != null && e.Node.FirstNode.Text == currentLine.FileName + GetLocalizedText(4782))
                {
                    return;
                }
                measureIndex = e.Node.Index;
                lineName = e.Node.FirstNode.Text;
                this.contextMenuStrip.Show(Control.MousePosition.X, Control.MousePosition.Y);
                tsmAverage.Enabled = false;
                tsmDataSegment.Enabled = false;
                tsmSaveAs.Enabled = false;
                tsmOperaReset.Enabled = false;
                tsmiMBDetect.Enabled = false;
                return;
            }

            measureIndex = e.Node.Index;
            lineName = e.Node.FirstNode.Text;
            this.contextMenuStrip.Show(Control.MousePosition.X, Control.MousePosition.Y);
            // Outside survey and pilot, the five data actions are enabled only for the current
            // line, found by matching its file name plus text 4782 against the first child's text.
            bool isCurrentLine = currentLine != null && e.Node.FirstNode.Text == currentLine.FileName + GetLocalizedText(4782);
            tsmAverage.Enabled = isCurrentLine;
            tsmDataSegment.Enabled = isCurrentLine;
            tsmSaveAs.Enabled = isCurrentLine;
            tsmOperaReset.Enabled = isCurrentLine;
            tsmiMBDetect.Enabled = isCurrentLine;
        }

        /// <summary>
        /// 关联设置窗口
        /// </summary>
        /// <param name="dlg"></param>
        public void AttachSetupDialog(SetupDialog dlg)
        {
            if (dlg == null) return;
            // Adds the handler to any delegates already on the dialog instead of replacing them,
            // so calling this twice on one dialog raises the event twice.
            dlg.CloseAndDeviceConn = (Action<bool>)Delegate.Combine(dlg.CloseAndDeviceConn, new Action<bool>(RaiseCloseAndDeviceConn));
        }
        private void newProject_Click(object sender, EventArgs e)
        {
            // A running magnetic-field survey is asked to stop sending before anything else.
            if (GetSurveyStatus(IFlowSys.IFowTask) == SurveyStatusType.MagneticField)
            {
                this.RequestStopSending?.Invoke();
            }
            // In pilot mode the button only closes the current project and no new one is created.
            if (GetSurveyStatus(IFlowSys.IFowTask) == SurveyStatusType.Pilot)
            {
                this.CloseCurProject?.Invoke();
                return;
            }
            // The status is set to New before the playback prompt, so it stays New even if the
            // user cancels that prompt.
            SetProjectStatus(IFlowSys.IFowTask, ProjectStatusType.New);
            if (GetSurveyStatus(IFlowSys.IFowTask) == SurveyStatusType.PlayBack)
            {
                // The reminder is disposed in the finally block whether the user confirms or
                // cancels; only OK goes on to reset the flow state, close the project and hide the
                // play form.
                InfoReminder infoReminder = new InfoReminder((string)GetPlayingBackText());
                try
                {
                    infoReminder.TopMost = true;
                    var r = infoReminder.ShowDialog();
                    if (r != DialogResult.OK) return;
                }
                finally
                {
                    infoReminder?.Dispose();
                }
                InitializeFlowTaskState();
                this.CloseCurProject?.Invoke();
                this.ShowOrClosePlayForm?.Invoke(null, false);
            }

            SetupDialog dlg = new SetupDialog(this.surveyLineManager);
            AttachSetupDialog(dlg);
            dlg.ProjectCreateCompleted += Form_ProjectCreateCompleted;
            // In auto mode the dialog is never shown: its OK click runs directly, then the status
            // moves to Survey and a survey file is created.
            if (IFlowSys.IFowTask.IsAuto)
            {
                InvokeOkButtonClick(dlg, sender, e);
                SetSurveyStatus(IFlowSys.IFowTask, SurveyStatusType.Survey);
                CreateSurveyFile(surveyLineManager, GetLocalizedText(4814));
                return;
            }
            if (dlg.ShowDialog() != DialogResult.OK) return;

            int pdType = IFlowSys.PDType;
            // After a confirmed setup, only the listed PDType values open the PD data form.
            if (pdType == 3 || pdType == 4 || pdType == 5 || pdType == 6 || pdType == 8 ||
                pdType == 9 || pdType == 10 || pdType == 21 || pdType == 22 || pdType == 23)
            {
                this.OnOpenPDDataForm?.Invoke();
            }
        }
        /// <summary>
        /// Unlike the full path, this skips the magnetic-field and pilot checks, and playback exit
        /// does not reset the flow task state.
        /// </summary>
        private void tsbQuickProject_Click(object sender, EventArgs e)
        {
            SetProjectStatus(IFlowSys.IFowTask, ProjectStatusType.New);
            if (GetSurveyStatus(IFlowSys.IFowTask) == SurveyStatusType.PlayBack)
            {
                InfoReminder infoReminder = new InfoReminder((string)GetPlayingBackText());
                try
                {
                    infoReminder.TopMost = true;
                    var r = infoReminder.ShowDialog();
                    if (r != DialogResult.OK) return;
                }
                finally
                {
                    infoReminder?.Dispose();
                }
                this.CloseCurProject?.Invoke();
                this.ShowOrClosePlayForm?.Invoke(null, false);
            }

            QuickProject dlg = new QuickProject(0);
            dlg.ProjectCreateCompleted += Form_ProjectCreateCompleted;
            if (dlg.ShowDialog() != DialogResult.OK) return;
            // When QuickProjectFlag is 2 after OK, the full new-project handler runs with the same
            // sender and arguments, so its status checks and setup dialog follow.
            if (IFlowSys.QuickProjectFlag == 2)
            {
                newProject_Click(sender, e);
            }
        }

    }

}
