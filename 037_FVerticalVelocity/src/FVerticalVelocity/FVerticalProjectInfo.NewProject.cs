/*
 * Drives right-click menus on the project tree, starting a new project through a setup dialog, and
 * syncing line-node check boxes with the survey line manager. Node tags pick the menu: "0" for the
 * project menu and "2" for a measurement node. Project creation calls StopDataAutoPalying first
 * when needed, then opens a SetupDialog. Its completion event rebuilds the tree root and invokes
 * InitNewProjectAndLoading.
 */
using FCollector.Controls;
using FCollector.DataStruct;
using FCollector.Functions;
using FProjectTask;
using FSurveyLib;
using System;
using System.IO;
using System.Windows.Forms;

namespace FVerticalVelocity
{
  public partial class FVerticalProjectInfo : BaseWindow
  {
    private void ProjectTreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
    {
      if (e.Node.Tag == null)
        return;
      if (e.Button != MouseButtons.Right)
        return;
      // A tag "0" node falls through after showing its menu; the next check then returns because
      // the tag is not "2".
      if (string.Equals(e.Node.Tag.ToString(), "0") && this.surveyLineManager != null)
        this.contextMenuStrip1.Show(Cursor.Position.X, Cursor.Position.Y);
      if (!string.Equals(e.Node.Tag.ToString(), "2") || this.surveyLineManager == null)
        return;
      // In the connecting or STOpera state, the menu opens only for measurements under the current
      // line, and all five items are disabled.
      if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.STConnecting || IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.STOpera)
      {
        if (!e.Node.Parent.Text.Contains(this.surveyLineManager.CurrentLine.FileName + "\\"))
          return;
        this.measureName = e.Node.Text;
        this.lineName = e.Node.Parent.Text;
        this.contextMenuStrip.Show(Cursor.Position.X, Cursor.Position.Y);
        this.tsmAverage.Enabled = false;
        this.tsmDataSegment.Enabled = false;
        this.tsmSaveAs.Enabled = false;
        this.tsmOperaReset.Enabled = false;
        this.tsmiMBDetect.Enabled = false;
        return;
      }
      this.measureName = e.Node.Text;
      this.lineName = e.Node.Parent.Text;
      this.contextMenuStrip.Show(Cursor.Position.X, Cursor.Position.Y);
      // A line node's text holds the line's FileName plus a backslash, so FileName "L1" matches
      // "L1\"; items are enabled only for lines other than the current one.
      bool isOtherLine = !this.lineName.Contains(this.surveyLineManager.CurrentLine.FileName + "\\");
      this.tsmAverage.Enabled = isOtherLine;
      this.tsmDataSegment.Enabled = isOtherLine;
      this.tsmSaveAs.Enabled = isOtherLine;
      this.tsmOperaReset.Enabled = isOtherLine;
      this.tsmiMBDetect.Enabled = isOtherLine;
    }

    public void AttachSetupDialog(SetupDialog dlg)
    {
      if (dlg == null)
        return;
      dlg.CloseAndDeviceConn += this.NotifyCloseAndDeviceConn;
    }

    private void newProject_Click(object sender, EventArgs e)
    {
      // In STOpera, the only action is stopping auto playing; no dialog opens.
      if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.STOpera)
      {
        Action action = this.StopDataAutoPalying;
        if (action == null)
          return;
        action();
        return;
      }
      IFlowSys.IFowTask.ProjectStatus = ProjectStatusType.PTCreating;
      if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.STMeasuring)
      {
        // While measuring, the reminder must close with OK before playback stops and the dialog
        // opens.
        using (InfoReminder infoReminder = new InfoReminder("请稍候..."))
        {
          infoReminder.Show(true);
          infoReminder.ShowDialog();
          if (infoReminder.DialogResult != DialogResult.OK)
            return;
        }
        Action hmAction = this.StopDataAutoPalying;
        if (hmAction != null)
          hmAction();
      }
      // Handlers are attached before the modal ShowDialog so events raised while it is open are
      // received.
      SetupDialog dlg = new SetupDialog(this.surveyLineManager);
      this.AttachSetupDialog(dlg);
      dlg.ProjectCreateCompleted += this.Form_ProjectCreateCompleted;
      dlg.ShowDialog();
    }

    private void Form_ProjectCreateCompleted()
    {
      this.projectTreeView.Nodes[0].Nodes[1].Nodes.Clear();
      // The root shows the parent folder name: for a project path ending in Proj\Data, the root
      // reads "Proj".
      this.projectTreeView.Nodes[0].Text = new DirectoryInfo(IFlowSys.CurrentProjectPath).Parent.Name;
      if (this.InitNewProjectAndLoading == null)
        return;
      Action hi = this.InitNewProjectAndLoading;
      if (hi == null)
        return;
      hi();
    }

    private void UpdateLineCheckedStatus(string lineName)
    {
      if (string.Equals(lineName, ""))
        return;
      if (this.surveyLineManager == null)
        return;
      if (this.surveyLineManager.Lines.Length == 0)
        return;
      // A name matching no line leaves isSelect false, so its node is unchecked.
      bool isSelect = false;
      foreach (FSurveyLine surveyLine in this.surveyLineManager.Lines)
      {
        if (string.Equals(lineName, surveyLine.FileName))
        {
          isSelect = surveyLine.IsSelect;
          break;
        }
      }
      TreeNodeCollection nodes = this.projectTreeView.Nodes[0].Nodes[1].Nodes;
      if (nodes.Count <= 0)
        return;
      string lineNodeText = lineName + "\\";
      foreach (TreeNode treeNode in nodes)
      {
        // Each line node's first child holds the name plus a backslash; only the first match is
        // updated.
        if (string.Equals(treeNode.Nodes[0].Text, lineNodeText))
        {
          treeNode.Checked = isSelect;
          return;
        }
      }
    }
  }
}
