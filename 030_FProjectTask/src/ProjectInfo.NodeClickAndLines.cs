/*
 * Handles clicks and edits on the project tree, whose line entries sit under
 * projectTreeView.Nodes[0].Nodes[1]. Each line entry holds three children in a fixed order: a file
 * node, a field-config node and a playback-config node. addLine_Click builds that layout, and the
 * click handler depends on it, finding the file node through PrevNode from either config node.
 * Clicking a config node opens a modal Configuration dialog, but only for the current survey line.
 * tsbDelLine_Click removes an entry together with its file and its survey-line record.
 */
using FCollector.Controls;
using FCollector.DataStruct;
using FCollector.Functions;
using FSurveyLib;
using HCollector.DataSturct;
using ParamManager;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using static FCollector.DataStruct.IFlowSys;

namespace FProjectTask
{
       public partial class ProjectInfo : BaseWindow
       {
              /// <summary>
              /// 作业收缩
              /// </summary>
              /// <param name="nodename"></param>
              public void NodeFlod(string nodename)
              {
                     // taskNode is overwritten on each pass, so only the FindNode result from the
                     // last root node is used.
                     TreeNode taskNode = null;
                     List<TreeNode> nodes = new List<TreeNode>();
                     foreach (TreeNode node in projectTreeView.Nodes)
                     {
                            taskNode = FindNode(node, (string)GetStationFlowText());
                     }
                     foreach (TreeNode node in taskNode.Nodes)
                     {
                            nodes.Add(node);
                     }
                     // Expands the child whose text equals nodename and collapses every other
                     // child, so at most matching entries stay open.
                     foreach (TreeNode node in nodes)
                     {
                            if (node.Text == nodename)
                            {
                                   node.Expand();
                            }
                            else
                            {
                                   node.Collapse();
                            }
                     }
              }
              public void NodeRevertColor(string nodename)
              {
                     TreeNode taskNode = null;
                     List<TreeNode> nodes = new List<TreeNode>();
                     foreach (TreeNode node in projectTreeView.Nodes)
                     {
                            taskNode = FindNode(node, (string)GetStationFlowText());
                     }
                     foreach (TreeNode node in taskNode.Nodes)
                     {
                            // Takes the first child of each entry, which is the file node, so
                            // nodename is compared against file-node text.
                            nodes.Add(node.Nodes[0]);
                     }
                     foreach (TreeNode node in nodes)
                     {
                            if (node.Text == nodename)
                            {
                                   // The font size is copied from the line-group node, so the
                                   // reset node keeps that size and only drops its style back to
                                   // Regular.
                                   float Fontsize = projectTreeView.Nodes[0].Nodes[1].NodeFont.Size;
                                   node.ForeColor = GetBlackColor();
                                   node.NodeFont = new Font((string)GetDefaultFontName(), Fontsize, FontStyle.Regular);
                            }
                     }
              }
              //设置采集界面
              private void projectTreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
              {
                     // A new Configuration is built on every click, before any early return, and
                     // stop-play requests from it are routed to SendStopPlaySignal.
                     configure = new Configuration(surveyLineManager);
                     SubscribeStopAutoPlay(configure, new Action(SendStopPlaySignal));
                     projectTreeView.SelectedNode = e.Node;
                     string type = projectTreeView.SelectedNode.Text;
                     string fileText = "";
                     if (type == (string)GetFieldConfigText())
                     {
                            // The field-config node sits right after the file node, and the
                            // playback-config node sits two after it, matching the child order
                            // addLine_Click creates.
                            fileText = e.Node.PrevNode.Text;
                     }
                     else if (type == (string)GetPlaybackConfigText())
                     {
                            fileText = e.Node.PrevNode.PrevNode.Text;
                     }
                     // Clicks on any node other than the two config nodes leave fileText empty and
                     // end here.
                     if (fileText == "") return;
                     // For example, "A.B.C " is trimmed and split into ["A","B","C"], so only "A"
                     // and "C" are checked and any middle parts are ignored.
                     string[] parts = fileText.TrimEnd().Split(new char[] { '.' });
                     if (parts[parts.Length - 1] != (string)GetLocalizedText(5322)) return;
                     if (parts[0] != ((FSurveyLine)GetCurrentLine(surveyLineManager)).FileName) return;
                     SurveyStatusType status = GetSurveyStatus(IFowTask);
                     // While a survey is started or paused, only the field config may open; the
                     // playback config is refused.
                     if (status == SurveyStatusType.Pause || status == SurveyStatusType.Start)
                     {
                            if (type == (string)GetPlaybackConfigText())
                            {
                                   return;
                            }
                     }
                     // The project status is set before either dialog opens, for field and
                     // playback alike.
                     SetProjectStatus(IFowTask, ProjectStatusType.PlayingSelected);
                     if (type == (string)GetFieldConfigText())
                     {
                            // Field config opens with flag 0 and Apply disabled; playback opens
                            // with flag 1 and Apply left as the dialog sets it.
                            configure.EnableFlag = 0;
                            configure.btApply.Enabled = false;
                            configure.ShowDialog();
                            return;
                     }
                     if (type == (string)GetPlaybackConfigText())
                     {
                            configure.EnableFlag = 1;
                            configure.ShowDialog();
                     }
              }
              private void SendStopPlaySignal()
              {
                     // The stop signal is marshalled onto the UI thread through a synchronous
                     // Invoke; if the window handle does not exist yet, the signal is dropped.
                     if (IsHandleCreated)
                     {
                            Invoke(new EventHandler(RunPendingAction));
                     }
              }

              //添加新的观测线
              private void addLine_Click(object sender, EventArgs e)
              {
                     OpenFileDialog fileDialog = new OpenFileDialog();
                     fileDialog.InitialDirectory = HiMaxSys.ProjectsDirectoy;
                     fileDialog.Filter = (string)GetLocalizedText(5332);
                     // A cancelled dialog adds nothing and copies nothing.
                     if (fileDialog.ShowDialog() != DialogResult.OK) return;
                     string fileName = Path.GetFileNameWithoutExtension(fileDialog.FileName);
                     CopyFile(Path.GetDirectoryName(fileDialog.FileName), GetCurrentProjectPath(), true);
                     TreeNode treenode = new TreeNode();
                     treenode.Checked = false;
                     // The new entry is numbered by the existing line count, so with 2 lines
                     // already present it gets the test text followed by "2".
                     int lineCount = projectTreeView.Nodes[0].Nodes[1].Nodes.Count;
                     treenode.Text = GetTestText() + lineCount.ToString();
                     treenode.Name = GetTestText() + lineCount.ToString();
                     projectTreeView.Nodes[0].Nodes[1].Nodes.Add(treenode);
                     // The file node text is the file name plus a localized suffix, which the
                     // click handler later trims and splits on '.'.
                     TreeNode project = new TreeNode();
                     project.Text = fileName + GetLocalizedText(4782);
                     project.Name = fileName + GetLocalizedText(4782);
                     project.Tag = GetLocalizedText(246);
                     treenode.Nodes.Add(project);
                     TreeNode fieldNode = new TreeNode();
                     fieldNode.Text = (string)GetFieldConfigText();
                     treenode.Nodes.Add(fieldNode);
                     TreeNode playbackNode = new TreeNode();
                     playbackNode.Text = (string)GetPlaybackConfigText();
                     treenode.Nodes.Add(playbackNode);
              }

              /// <summary>
              /// 删除观测线
              /// </summary>
              /// <param name="sender"></param>
              /// <param name="e"></param>
              private void tsbDelLine_Click(object sender, EventArgs e)
              {
                     // The tree node is removed outside the try block, so an invalid measureIndex
                     // throws to the caller instead of being reported.
                     projectTreeView.Nodes[0].Nodes[1].Nodes[this.measureIndex].Remove();
                     try
                     {
                            // The path is a plain string concatenation of the project path and the
                            // trimmed line name.
                            File.Delete(GetCurrentProjectPath() + lineName.Trim());
                            FSurveyLine[] surveyLines = (FSurveyLine[])GetSurveyLines(surveyLineManager);
                            for (int index = 0; index < surveyLines.Length; index++)
                            {
                                   // The comparison uses the untrimmed lineName, unlike the file
                                   // path above.
                                   if (surveyLines[index].FileName == lineName)
                                   {
                                          DeleteSurveyLine(surveyLineManager, lineName);
                                   }
                            }
                     }
                     catch (Exception ex)
                     {
                            string className;
                            // Inside the catch, GetCurrentMethod still refers to tsbDelLine_Click,
                            // so the message reads namespace, full type name and method name
                            // joined by the localized separator.
                            className = MethodInfo.GetCurrentMethod().DeclaringType.Namespace;
                            string methName = MethodInfo.GetCurrentMethod().DeclaringType.FullName;
                            string activeMethNam = MethodInfo.GetCurrentMethod().Name;
                            string message = string.Concat(new string[] { className, (string)GetLocalizedText(3936), methName, (string)GetLocalizedText(3936), activeMethNam });
                            // The report is sent only if a handler is attached; otherwise the
                            // exception is swallowed.
                            SendCurRunnningErrInfo?.Invoke(message, ex);
                     }
              }
       }
}
