/*
 * Handles the project tree and toolbar events: clicking a survey node opens a Configuration
 * dialog, adding or removing a line updates the tree, the work directory and the line manager, and
 * ticking a node sets a line's selection. projectTreeView_BeforeSelect writes selectedFlag, and
 * the click handler reads it to decide whether to open a dialog. Assigning SelectedNode in the
 * click handler can raise BeforeSelect first, so the flag can be refreshed before it is read.
 * Level-6 nodes are drawn with their checkbox hidden. The quick-project button stops the project
 * and may stop playback before opening the QuickProject dialog.
 */
using FCollector.Controls;
using FCollector.DataStruct;
using FCollector.Functions;
using FProjectTask;
using FSurveyLib;
using HCollector.DataSturct;
using SurveyLib;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;


namespace FVerticalVelocity
{
    public partial class FVerticalProjectInfo : BaseWindow
    {
        #region 工程项目信息的treeView窗口

        /// <summary>
        /// 双击点击获取信息handle
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void projectTreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // A new Configuration is built on every click and hooked to SendStopPlaySignal, so its
            // stop event re-enables the toolbar.
            configure = new Configuration(surveyLineManager);
            configure.StopAutoPalying += SendStopPlaySignal;
            projectTreeView.SelectedNode = e.Node;
            string name = projectTreeView.SelectedNode.Text;
            // A nonzero selectedFlag means BeforeSelect refused the selection, so no dialog opens
            // and the project status stays as it was.
            if (selectedFlag != 0)
            {
                return;
            }
            // The project is paused for any node that passes the flag check, even one whose text
            // matches neither survey label.
            IFlowSys.IFowTask.ProjectStatus = ProjectStatusType.Pause;
            if (name == ResourceSys.NewSurvey())
            {
                // A new survey opens with EnableFlag 0 and Apply disabled; continuing a survey
                // uses EnableFlag 1 and leaves Apply as it is.
                configure.EnableFlag = 0;
                this.configure.btApply.Enabled = false;
                configure.ShowDialog();
            }
            else if (name == ResourceSys.ContinueSurvey())
            {
                this.configure.EnableFlag = 1;
                configure.ShowDialog();
            }
        }

        private void SendStopPlaySignal()
        {
            // Invoke runs the update on the form's UI thread and throws if the window handle does
            // not exist yet, hence the IsHandleCreated check.
            if (IsHandleCreated)
            {
                Invoke(new EventHandler((s,e)=>
                {
                    projectToolStrip.Items[1].Enabled = true;
                    projectToolStrip.Items[2].Enabled = false;
                })); ;
            }
        }

        
        private void addLine_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFile = new OpenFileDialog();
            openFile.InitialDirectory = HiMaxSys.ProjectsDirectoy;
            openFile.Filter = "";
            if (openFile.ShowDialog() == DialogResult.OK)
            {
                string fileName = Path.GetFileNameWithoutExtension(openFile.FileName);
                // The whole folder of the chosen file is copied into the work directory, not just
                // the file.
                FileOperation.CopyDirectory(Path.GetDirectoryName(openFile.FileName), Programme.AppWorkDirectory, true);
                var Node = new TreeNode();
                Node.Checked = false;
                // The count is read before the new node is added, so line nodes are numbered from
                // 0. With three existing lines the new node is named prefix plus "3", matching the
                // index scheme CheckBox_Click uses.
                int lineCount = projectTreeView.Nodes[0].Nodes[1].Nodes.Count;
                Node.Name = ResourceSys.GetText() + lineCount.ToString();
                Node.Text = ResourceSys.GetText() + lineCount.ToString();
                projectTreeView.Nodes[0].Nodes[1].Nodes.Add(Node);
                var fileNode = new TreeNode();
                fileNode.Name = fileName + "";
                fileNode.Text = fileName + "";
                // CheckBox_Click acts only on nodes whose Tag is an empty string, so this Tag is
                // what lets this node take part.
                fileNode.Tag = "";
                Node.Nodes.Add(fileNode);
                // The ping range is recomputed from the current line after a line is added.
                DS_PingNumReset();
            }
        }


        /// <summary>
        /// 删除测线
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbDelLine_Click(object sender, EventArgs e)
        {
            int i = 0;
            // The node to delete is looked up by the key in measureName under the line group,
            // while the file and manager entries are found through lineName.
            TreeNode node =  projectTreeView.Nodes[0].Nodes[1];
            TreeNode childNode = node.Nodes[measureName];
            childNode.Remove();
            try
            {
                 
                // Only the file-name part of lineName is kept, so the file is always deleted from
                // the work directory.
                File.Delete(Programme.AppWorkDirectory + Path.GetFileName(lineName));
                i = 0;
                // Every line is checked, and DeleteLine1 is called for each one whose FileName
                // equals lineName.
                while (i < surveyLineManager.Lines.Length)
                {

                    if (surveyLineManager.Lines[i].FileName == lineName)
                    {
                        surveyLineManager.DeleteLine1(lineName);
                    }
                    i++;
                }
            }

            catch (Exception ex)
            {
                // Errors are not rethrown: the method path is built by reflection and passed to
                // SendCurRunnningErrInfo, but only if a handler is attached.
                string NamespaceName = System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Namespace;
                string ClassFullName = System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.FullName;
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                string curRunningMethod = $"{NamespaceName}.{ClassFullName}.{methodName}";
                IFlowSys.SendCurRunnningErrInfo?.Invoke(curRunningMethod, ex);
            }
        }


        private void projectTreeView_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            string nodeText = "";
            string projecttext = "";

            nodeText = e.Node.Text;
            projecttext = e.Node.Text;
            try
            {
                if (projecttext == ResourceSys.NewSurvey())//新的开始调查 
                {
                    // For a survey label, the text of the owning project node is used: the parent
                    // for a new survey and the grandparent for a continued one. A missing parent
                    // throws and is reported by the catch below.
                    projecttext = e.Node.Parent.Text;
                }
                else if (projecttext == ResourceSys.ContinueSurvey())
                {
                    projecttext = e.Node.Parent.Parent.Text;
                }

                // Example: "L1.dat .x" splits on both separators into "L1", "dat", "", "x", which
                // passes both checks, and StrReg[0] is "L1".
                string[] StrReg2 = projecttext.Split('.', ' ');
                string[] StrReg = projecttext.Split('.');

                if (StrReg2.Length > 3)
                {
                    if (StrReg2[2] == "")
                    {
                        if (StrReg[0] == surveyLineManager.CurrentLine.FileName)
                        {
                            // The line already open in the manager cannot be selected again, so
                            // the selection is cancelled and flag 1 tells the click handler to
                            // skip the dialog.
                            selectedFlag = 1;
                            e.Cancel = true;
                            return;
                        }
                        if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.Pause
                            || IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.Stop)
                        {
                            // While the survey is paused or stopped, a continue-survey node is
                            // also refused.
                            if (nodeText == ResourceSys.ContinueSurvey())
                            {
                                selectedFlag = 1;
                                e.Cancel = true;
                                return;
                            }
                        }
                        // selectedFlag is reset only on this path; text that does not match the
                        // pattern leaves the previous value in place.
                        selectedFlag = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                string NamespaceName = System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Namespace;
                string ClassFullName = System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.FullName;
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                string curRunningMethod = $"{NamespaceName}.{ClassFullName}.{methodName}";
                IFlowSys.SendCurRunnningErrInfo?.Invoke(curRunningMethod, ex);
            }
        }
        private void tsmDataSegment_Click(object sender, EventArgs e)
        {
             
        }
        private void tsmSaveAs_Click(object sender, EventArgs e)
        {
            
        }
        /// <summary>
        /// The menu item reuses the toolbar handler.
        /// </summary>
        private void newLine_Click(object sender, EventArgs e)
        {
            addLine_Click(sender, e);
        }

        private void deleteLine_Click1(object sender, EventArgs e)
        {
            tsbDelLine_Click(sender, e);
        }

        private void tsmAverage_Click(object sender, EventArgs e)
        {

        }

        private void tsmOperaReset_Click(object sender, EventArgs e)
        {

        }

        private void tsmiMBDetect_Click(object sender, EventArgs e)
        {

        }

        private void CheckBox_Click(object sender, TreeViewEventArgs e)
        {
            int i;
            if (e.Node.Tag == null)
            {
                return;
            }
            if (e.Node.Tag.ToString() != "")
            {
                return;
            }
            // Compares the node text with the prefix plus each line index, so a node named prefix
            // plus "2" sets the IsSelect of Lines[2] from its check state.
            for (i = 0; i < surveyLineManager.Lines.Length; i++)
            {
                if (e.Node.Text == ResourceSys.GetText() + i.ToString())
                {
                    surveyLineManager.Lines[i].IsSelect = e.Node.Checked;
                }
            }
        }
 
        /// <summary>
        /// With no manager or no current line the range is 1..2; otherwise it is 1 to the current
        /// line's record count.
        /// </summary>
        private void DS_PingNumReset()
        {
            if (surveyLineManager == null || surveyLineManager.CurrentLine == null)
            {
                IFlowSys.DS_PingMinNum = 1;
                IFlowSys.DS_PingMaxNum = 2;
                return;
            }
            IFlowSys.DS_PingMinNum = 1;
            IFlowSys.DS_PingMaxNum = surveyLineManager.CurrentLine.iFlowRecordList.Count;
        }
        private void ShowLoadingInfo(int loaded, int total)
        {
            if (IsHandleCreated)
            {
                Invoke(new EventHandler((s, e) =>
                {
                    // Shows progress as loaded/total, for example "已截取3/10".
                    tsStatusLoadingStateInfo.Text = $"已截取{loaded}/{total}";
                }));
            }
        }

        #endregion

        #region 工程树状图
        private void treeView_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            // Only nodes at depth 6 have their checkbox removed; every node is still drawn with
            // the default rendering.
            if (e.Node.Level == 6)
            {
                HideCheckBox(projectTreeView, e.Node);
            }
            e.DrawDefault = true;
        }
        private void HideCheckBox(TreeView tvw, TreeNode node)

        {
            // Fills a TVITEM for the node's native handle and sends it by reference to the tree's
            // handle, which changes that item's state bits selected by stateMask to 0.
            TVITEM tvi = new TVITEM();

            tvi.hItem = node.Handle;

            //TVIF_STATE  

            tvi.mask = 8;

            tvi.stateMask = 0xF000;

            tvi.state = 0;

            SendMessage(tvw.Handle, 4415, IntPtr.Zero, ref tvi);

        }
        private void ProjectInfo_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Detaches from the IFlowSys event so it no longer calls back into a closed form.
            IFlowSys.OnCheckedLineName -= UpdateLineCheckedStatus;
        }
        #endregion

        #region 项目工程的管理操作
        private void tsbQuickProject_Click(object sender, EventArgs e)
        {
            // The project is set to Stop before the prompt, so it stays stopped even if the user
            // cancels.
            IFlowSys.IFowTask.ProjectStatus = ProjectStatusType.Stop;
            if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.Play)
            {
                // The confirmation is shown only while playback is running; any result other than
                // OK aborts before playback is stopped.
                using (InfoReminder infoReminder = new InfoReminder(DevNameText))
                {
                    infoReminder.ShowInfo(true);
                    infoReminder.ShowDialog();
                    if (infoReminder.DialogResult != DialogResult.OK) return;
                }
                if (StopDataAutoPalying != null)
                {
                    StopDataAutoPalying();
                }
            }
            QuickProject quickProject = new QuickProject(1);
            quickProject.ProjectCreateCompleted += Form_ProjectCreateCompleted;
            if (quickProject.ShowDialog() != DialogResult.OK) return;
            // After an OK result, newProject_Click runs only when QuickProjectFlag is 2.
            if (IFlowSys.QuickProjectFlag == 2)
            {
                newProject_Click(sender, e);
            }
        }
        #endregion
    }
}
