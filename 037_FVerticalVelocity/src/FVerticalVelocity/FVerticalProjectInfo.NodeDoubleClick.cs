/*
 * Handles double-clicks in the project tree. Depending on the clicked node's tag, it either
 * records a current node or finds the matching survey line. When a line is found, it loads the
 * line's vertical data with a progress bar beside the node, makes the line current and restyles
 * the task nodes so the chosen one is highlighted and expanded. NodeMouseDoubleClick dispatches by
 * tag and OpenLineDataByNodeInfo does the loading. OpenLineDataByNodeInfo then calls
 * ChanageNodeStatus, which applies SetTreeNodeStyle to each task node. State is shared through
 * IFlowSys and the form's surveyLineManager and loadingBar fields.
 */
using FCollector.Controls;
using FCollector.DataStruct;
using FCollector.Functions;
using FProjectTask;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace FVerticalVelocity
{
    public partial class FVerticalProjectInfo : BaseWindow
    {
        /// <summary>
        /// Only left-button double-clicks are handled. Nodes without a tag stop after the station
        /// check, and a tag that matches no branch does nothing.
        /// </summary>
        private void NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            int i = default;
            string lineFileName = default;
            FontFamily fontFamily = default;
            int j = default;
            string lineName = default;
            if (e.Button != MouseButtons.Left)
                return;
            // When the root text holds this marker and the clicked node has this name, station
            // info is replaced with a new instance, even for a node that has no tag.
            if (projectTreeView.Nodes[0].Text.Contains("[10066]") && e.Node.Name == "[9972]")
                IFlowSys.StationInfo = new StationInfo();
            if (e.Node.Tag == null)
                return;
            // This branch treats the clicked node as a child of a task node, so the progress bar
            // is placed just right of the parent's bounds.
            if (e.Node.Tag.ToString() == "[10090]")
            {
                // No loading happens while the survey is marking, collecting or calculating.
                if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.IsMarking
                    || IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.IsCollecting
                    || IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.IsCalculating)
                    return;
                loadingBar.Location = new Point(e.Node.Parent.Bounds.X + e.Node.Parent.Bounds.Width + 5, e.Node.Parent.Bounds.Y + 1);
                loadingBar.Height = e.Node.Parent.Bounds.Height - 2;
                loadingBar.Width = 50;
                e.Node.Parent.TreeView.Controls.Add(loadingBar);
                sendLoadingInfo(5, 100);
                i = e.Node.Text.Length;
                // The last 14 characters of the node text are dropped to get the line's file name;
                // for example, a 20-character text yields its first 6 characters. Text shorter
                // than 14 characters makes Substring throw.
                lineFileName = e.Node.Text.Substring(0, i - 14);
                OpenLineDataByNodeInfo(sender, e, lineFileName);
                // These steps run after OpenLineDataByNodeInfo, which may already have restyled
                // the task nodes through ChanageNodeStatus, so the bold font and the parent's
                // expansion here are applied last.
                NodeChangeColor(e.Node.Text);
                fontFamily = new FontFamily(IFlowSys.FontName);
                e.Node.NodeFont = new Font(fontFamily, 10f, FontStyle.Bold);
                e.Node.Parent.Expand();
                return;
            }
            if (e.Node.Tag.ToString() == "[10114]")
            {
                // Only records the node as current; nothing is loaded.
                IFlowSys.CurNodeName = e.Node.Name;
                IFlowSys.CurNodeFile = e.Node.Name + "[10140]";
                return;
            }
            if (e.Node.Tag.ToString() == "[9998]")
            {
                // Unlike the branch above, this one is refused while paused rather than while
                // marking.
                if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.IsPaused
                    || IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.IsCollecting
                    || IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.IsCalculating)
                    return;
                loadingBar.Location = new Point(e.Node.Bounds.X + e.Node.Bounds.Width + 5, e.Node.Bounds.Y + 1);
                loadingBar.Height = e.Node.Bounds.Height - 2;
                loadingBar.Width = 50;
                e.Node.TreeView.Controls.Add(loadingBar);
                sendLoadingInfo(5, 100);
                // Here the clicked node is the task node itself, so the line name comes from its
                // first child with the same 14-character trim; a node with no children leaves
                // FirstNode null.
                j = e.Node.FirstNode.Text.Length;
                lineName = e.Node.FirstNode.Text.Substring(0, j - 14);
                OpenLineDataByNodeInfo(sender, e, lineName);
            }
        }

        /// <summary>
        /// Processes the first line whose FileName equals linename: it loads the data and makes the
        /// line current, then restyles the task nodes. If no line matches, only the edge flag reset
        /// and the restyling happen.
        /// </summary>
        private void OpenLineDataByNodeInfo(object sender, TreeNodeMouseClickEventArgs e, string linename)
        {
            int loadedCount = default;
            FSurveyLine[] fSurveyLines = default;
            int i = default;
            FSurveyLine line = default;
            string dataPath = default, folderName = default;

            IFlowSys.SetEdgeFlag = 0;
            loadedCount = 0;
            fSurveyLines = surveyLineManager.Lines;
            for (i = 0; i < fSurveyLines.Length; i++)
            {
                line = fSurveyLines[i];
                if (linename != line.FileName)
                    continue;
                sendLoadingInfo(10, 100);
                // The change handler is detached here and reattached on both exit paths below, so
                // it is not attached while the line is being prepared.
                surveyLineManager.OnCurLineChange -= SurveyLineManager_OnCurLineChange;
                if (line.LineName == null)
                    line.LineName = line.FileName;
                dataPath = "";
                // If the project path is an existing directory, its parent directory is the data
                // path. Otherwise the path is chosen from the name of the folder holding the line
                // file and stays empty for any other folder name.
                if (Directory.Exists(IFlowSys.CurProjectPath))
                {
                    dataPath = Path.GetDirectoryName(IFlowSys.CurProjectPath);
                }
                else
                {
                    folderName = Path.GetFileName(Path.GetDirectoryName(line.FilePath));
                    if (folderName == "[10146]")
                        dataPath = "[10170]";
                    else if (folderName == "[10054]")
                        dataPath = "[2296]";
                    else if (folderName == "[10158]")
                        dataPath = "[10170]";
                }
                line.InitDataPath(dataPath);
                sendLoadingInfo(50, 100);
                // Clearing IsShow first means the block below runs on every load.
                line.IsShow = false;
                loadedCount = 0;
                if (!line.IsShow)
                {
                    line.IsShow = true;
                    IFlowSys.IFowTask.ParaSet = (ParaSet)line.BackPara.Clone();
                    line.LoadVerticalData();
                    // loadedCount is always 0 here, so this step reports 50 whether or not data was
                    // loaded.
                    sendLoadingInfo(line.VerticalDataList.Count > 0 ? loadedCount / (line.VerticalDataList.Count * 2) + 50 : 50, 100);
                    sendLoadingInfo(100, 100);
                }
                // With no vertical data the progress bar is removed, the change handler is
                // attached again, and the node styling below is skipped.
                if (line.VerticalDataList.Count <= 0)
                {
                    e.Node.TreeView.Controls.Remove(loadingBar);
                    surveyLineManager.OnCurLineChange += SurveyLineManager_OnCurLineChange;
                    return;
                }
                e.Node.TreeView.Controls.Remove(loadingBar);
                surveyLineManager.OnCurLineChange += SurveyLineManager_OnCurLineChange;
                // The task is set to stopped before the line becomes current.
                IFlowSys.IFowTask.SurveyStatus = SurveyStatusType.IsStopped;
                surveyLineManager.CurrentLine = line;
                // The last entry of iFlowRecordList becomes the current info; an empty list would
                // make the index -1.
                surveyLineManager.CurrentLine.CurIflowInfo = surveyLineManager.CurrentLine.iFlowRecordList[surveyLineManager.CurrentLine.iFlowRecordList.Count - 1];
                surveyLineManager.CurrentLine.RefreshVeltical();
                // The reference type is cast from the Reference value of the parameters cloned in
                // above.
                IFlowSys.IFowTask.CurRefer = (ReferType)IFlowSys.IFowTask.ParaSet.Reference;
                // Lines after the first match are not examined.
                break;
            }
            // Called with IsNameNode false, so matching uses the clicked node's first child text.
            ChanageNodeStatus(sender, e, false);
        }

        /// <summary>
        /// Highlights and expands every task node whose first child text equals nodeText, and grays
        /// and collapses the rest. With IsNameNode false and a clicked node that has no children,
        /// nodeText stays empty. Each task node must have a first child, or reading its text
        /// throws.
        /// </summary>
        private void ChanageNodeStatus(object sender, TreeNodeMouseClickEventArgs e, bool IsNameNode)
        {
            string nodeText = default;
            string taskText = default;
            int i = 0;
            TreeNode taskNod = null;
            // The task container, the root's second child, is reset to regular 9-point text.
            projectTreeView.Nodes[0].Nodes[1].NodeFont = new Font(IFlowSys.FontName, 9f, FontStyle.Regular);
            nodeText = "";
            if (IsNameNode)
            {
                nodeText = e.Node.Text;
            }
            else
            {
                if (e.Node.FirstNode != null)
                    nodeText = e.Node.FirstNode.Text;
            }
            while (i < projectTreeView.Nodes[0].Nodes[1].Nodes.Count)
            {
                taskNod = projectTreeView.Nodes[0].Nodes[1].Nodes[i];
                taskText = taskNod.FirstNode.Text;
                if (nodeText != taskText)
                {
                    SetTreeNodeStyle(taskNod, false);
                    taskNod.Collapse();
                }
                else
                {
                    SetTreeNodeStyle(taskNod, true);
                    taskNod.Expand();
                }
                i++;
            }
        }

        /// <summary>
        /// The task node itself always gets black regular 9-point text. For a task node with three
        /// children, the first child is shown bold 10-point blue and the other two black when
        /// current, and all three become gray when not.
        /// </summary>
        private void SetTreeNodeStyle(TreeNode nodes, bool IsCurr)
        {
            FontFamily fontFamily = new FontFamily(IFlowSys.FontName);
            int i = 0, j = 0;
            nodes.ForeColor = Color.Black;
            nodes.NodeFont = new Font(fontFamily, 9f, FontStyle.Regular);
            if (IsCurr)
            {
                while (i < nodes.Nodes.Count)
                {
                    if (i != 0)
                    {
                        nodes.Nodes[i].NodeFont = new Font(fontFamily, 9f, FontStyle.Regular);
                        nodes.Nodes[i].ForeColor = Color.Black;
                    }
                    else
                    {
                        nodes.Nodes[i].NodeFont = new Font(fontFamily, 10f, FontStyle.Bold);
                        nodes.Nodes[i].ForeColor = Color.Blue;
                    }
                    i++;
                }
            }
            else
            {
                while (j < nodes.Nodes.Count)
                {
                    nodes.Nodes[j].NodeFont = new Font(fontFamily, 9f, FontStyle.Regular);
                    nodes.Nodes[j].ForeColor = Color.Gray;
                    j++;
                }
            }
        }
    }
}
