/*
 * Handles starting a new survey task and mouse actions on the project tree. newProject_Click marks
 * the task New and asks for confirmation through InfoReminder if a survey was already Observed. It
 * then opens SetupDialog, whose Created event runs Form_ProjectCreateCompleted to clear the line
 * nodes and rename the tree root. Double-clicks open line data or configuration depending on the
 * node Tag and the shared IFlowSys.IFowTask survey status. Right-clicks record measureName and
 * lineName, then show a context menu whose editing items are enabled only for the currently
 * selected line outside Prepare and Observing. UpdateLineCheckedStatus copies a survey line's
 * IsSelect onto its tree node's check box.
 */
using System;
using System.IO;
using System.Windows.Forms;
using FCollector.DataStruct;
using System.Drawing;
using FCollector.Controls;
using QUADATIA.Hydrologic.Plugins;
using QUADATIA.Hydrologic.DataStructures;
using FCollector.Functions;
using FCollector.Config;
using FProjectTask;
using FCollector.Lib;
using FCollector.Lib.Com;
using FSurveyLib;

namespace FVerticalVelocity
{
    public partial class FVerticalProjectInfo : BaseWindow
    {
        #region Project Tasking

        /// <summary>
        /// 新建测验任务
        /// </summary>
        private void newProject_Click(object sender, EventArgs e)
        {
            InfoReminder reminder = null;
            // The status is set before any confirmation, so it stays New even when the reminder is
            // cancelled.
            IFlowSys.IFowTask.ProjectStatus = ProjectStatusType.New;
            if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.Observed)
            {
                reminder = new InfoReminder((string)SessionInfo.UP);
                try
                {
                    reminder.TopMost = true;
                    reminder.ShowDialog();
                    // Any result other than OK stops the new task before the setup dialog opens;
                    // the finally block disposes the reminder even if ShowDialog throws.
                    if (reminder.DialogResult != System.Windows.Forms.DialogResult.OK)
                    {
                        return;
                    }
                }
                finally
                {
                    if (null != reminder)
                    {
                        reminder.Dispose();
                    }
                }
            }
            SetupDialog setupDialog = new SetupDialog(this.surveyLineManager);
            // The handler is attached before the modal ShowDialog call so it can run while the
            // dialog is open.
            setupDialog.Created += new Action(this.Form_ProjectCreateCompleted);
            setupDialog.ShowDialog();
        }

        /// <summary>
        /// 创建测验任务完毕委托
        /// </summary>
        private void Form_ProjectCreateCompleted()
        {
            // Empties the line list under the root's second child so it can be rebuilt; this needs
            // the root to have at least two children.
            projectTreeView.Nodes[0].Nodes[1].Nodes.Clear();
            // The root label is the parent folder's name, so a project path C:\Data\River01\proj
            // gives "River01".
            string projectName = new DirectoryInfo(PathInfo.Project).Parent.Name;
            projectTreeView.Nodes[0].Text = projectName;
            if (null != dq)
            {
                dq();
            }
        }

        #endregion

        #region 修改树节点样式

        /// <summary>
        /// 更新测线选中状态
        /// </summary>
        /// <param name="lineName">测线名称</param>
        private void UpdateLineCheckedStatus(string lineName)
        {
            bool Line;

            // An empty name, no manager or no survey lines leaves the tree unchanged.
            if (String.Equals(lineName, ""))
            {
                return;
            }

            if (surveyLineManager == null)
            {
                return;
            }

            if (surveyLineManager.GetSurveyLines().Length == 0)
            {
                return;
            }

            // Defaults to false, so a name with no matching line unchecks its node.
            Line = false;

            // The first line whose FileName matches exactly (case-sensitive) supplies IsSelect.
            foreach (FSurveyLine tmpLine in surveyLineManager.GetSurveyLines())
            {
                if (!String.Equals(lineName, tmpLine.FileName))
                {
                    continue;
                }
                Line = tmpLine.IsSelect;
                break;
            }

            TreeNodeCollection lineNodes;
            lineNodes = projectTreeView.Nodes[0].Nodes[1].Nodes;

            string headerText;

            // Line nodes are matched by their first child's text, so "L1" matches a child reading
            // "L1(断面)"; a line node without children would make Nodes[0] throw.
            headerText = lineName + "(断面)";

            if (lineNodes.Count <= 0)
            {
                return;
            }
            foreach (TreeNode tnLine in lineNodes)
            {
                if (tnLine.Nodes[0].Text != headerText)
                {
                    continue;
                }
                tnLine.Checked = Line;
                break;
            }
        }

        #endregion

        #region 树节点点击事件
        #region 双击节点加载数据
        /// <summary>
        /// 双击节点加载数据
        /// </summary>
        private void NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            // Opens StationInfo without returning, so the Tag checks below still run for the same
            // node.
            if (projectTreeView.Nodes[0].Text != "" && String.Equals(e.Node.Name, "测线信息"))
            {
                StationInfo stationInfo = new StationInfo();
                stationInfo.ShowDialog();
            }
            if (e.Node.Tag == null)
            {
                return;
            }
            if (String.Equals(e.Node.Tag.ToString(), "项目文件"))
            {
                // Project files are not loaded while the survey is Closed, Stopped or Observing.
                if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.Close)
                {
                    return;
                }
                if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.Stop)
                {
                    return;
                }
                if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.Observing)
                {
                    return;
                }
                // Places the loading bar 5 pixels right of the parent node and 1 pixel lower, 2
                // pixels shorter than its row, then adds it to the tree's controls.
                loadingBar.Location = new Point(e.Node.Parent.Bounds.Location.X + e.Node.Parent.Bounds.Width + 5, e.Node.Parent.Bounds.Location.Y + 1);
                loadingBar.Height = e.Node.Parent.Bounds.Height - 2;
                loadingBar.Width = 50;
                e.Node.Parent.TreeView.Controls.Add((Control)loadingBar);
                du(5, 100);
                int textLength = e.Node.Text.Length;
                // Drops the last 14 characters, so a 20-character label yields its first 6; a
                // label shorter than 14 throws ArgumentOutOfRangeException.
                string dataName = e.Node.Text.Substring(0, textLength - 14);
                OpenLineDataByNodeInfo(sender, e, dataName);
                // After loading, the node is recoloured, set in bold and its parent expanded.
                NodeChangeColor(e.Node.Text);
                FontFamily fontFamily = new FontFamily("楷体_GB2312");
                e.Node.NodeFont = new Font(fontFamily, 10, FontStyle.Bold);
                e.Node.Parent.Expand();
                return;
            }
            if (String.Equals(e.Node.Tag.ToString(), "站位配置"))
            {
                OpenConfigFile(e.Node.Name);
                ShowPrompt(e.Node.Name + "项目配置");
                return;
            }
            if (!String.Equals(e.Node.Tag.ToString(), "测验文件"))
            {
                return;
            }
            // Measurement files use a different block list from project files: Prepare blocks
            // loading, while Close does not.
            if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.Prepare)
            {
                return;
            }
            if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.Stop)
            {
                return;
            }
            if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.Observing)
            {
                return;
            }
            // Unlike project files, the loading bar is placed beside the clicked node itself.
            loadingBar.Location = new Point(e.Node.Bounds.Location.X + e.Node.Bounds.Width + 5, e.Node.Bounds.Location.Y + 1);
            loadingBar.Height = e.Node.Bounds.Height - 2;
            loadingBar.Width = 50;
            e.Node.TreeView.Controls.Add((Control)loadingBar);
            du(5, 100);
            int lineTextLength = e.Node.PrevNode.Text.Length;
            // The data name comes from the previous sibling's label, trimmed the same way; a first
            // child has no PrevNode, which would throw here.
            string lineData = e.Node.PrevNode.Text.Substring(0, lineTextLength - 14);
            OpenLineDataByNodeInfo(sender, e, lineData);
        }

        #endregion
        #region 树节点右键菜单
        /// <summary>
        /// 根据测验状态显示右键菜单
        /// </summary>
        private void ProjectTreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node.Tag == null)
            {
                return;
            }
            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            // The survey line menu is shown without returning; the check below then exits because
            // the Tag differs.
            if (String.Equals(e.Node.Tag.ToString(), "测线信息") && surveyLineManager != null)
            {
                contextMenuStrip1.Show(Cursor.Position.X, Cursor.Position.Y);
            }
            if (!String.Equals(e.Node.Tag.ToString(), "测验文件") || surveyLineManager == null)
            {
                return;
            }
            if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.Prepare || IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.Observing)
            {
                // While preparing or observing, the selected line's measurement gets no menu at
                // all.
                if (e.Node.PrevNode.Text == surveyLineManager.GetSelectLineStatus().FileName + "(断面)")
                {
                    return;
                }
                // The target names are stored before the menu opens so its item handlers know
                // which measurement to act on.
                measureName = e.Node.Text;
                lineName = e.Node.PrevNode.Text;
                contextMenuStrip.Show(Cursor.Position.X, Cursor.Position.Y);
                // Other lines still get the menu, but every editing item is disabled; the items
                // are toggled after Show, while the menu is visible.
                tsmAverage.Enabled = false;
                tsmDataSegment.Enabled = false;
                tsmSaveAs.Enabled = false;
                tsmOperaReset.Enabled = false;
                tsmiMBDetect.Enabled = false;
                return;
            }
            measureName = e.Node.Text;
            lineName = e.Node.PrevNode.Text;
            contextMenuStrip.Show(Cursor.Position.X, Cursor.Position.Y);
            // Outside Prepare and Observing, the editing items are enabled only when the
            // measurement belongs to the currently selected line.
            if (e.Node.PrevNode.Text != surveyLineManager.GetSelectLineStatus().FileName + "(断面)")
            {
                tsmAverage.Enabled = false;
                tsmDataSegment.Enabled = false;
                tsmSaveAs.Enabled = false;
                tsmOperaReset.Enabled = false;
                tsmiMBDetect.Enabled = false;
            }
            else
            {
                tsmAverage.Enabled = true;
                tsmDataSegment.Enabled = true;
                tsmSaveAs.Enabled = true;
                tsmOperaReset.Enabled = true;
                tsmiMBDetect.Enabled = true;
            }
        }
        #endregion

        #endregion

    }
}
