/*
 * Opens a survey line chosen from the project tree, builds its vertical data and makes it the
 * current line, then restyles the tree so that only the group holding the chosen line is expanded
 * and highlighted. OpenLineDataByNodeInfo finds the line by file name and loads it with the
 * line-change handler detached. It then hands the data to FVerMainSys for display and resets the
 * shared IFlowSys task. Last it calls ChanageNodeStatus, which applies SetTreeNodeStyle to each
 * group under the project's second top-level node. FindNode searches a subtree by Tag without
 * recursion, and the toolbar handler opens a project file through a dialog.
 */
namespace FVerticalVelocity
{
    using CollRes;
    using FCollector;
    using FCollector.Controls;
    using FCollector.DataStruct;
    using FCollector.Functions;
    using FCollector.Functions.StepFunctions;
    using FCollector.Functions.SurveyFunctions;
    using FCollector.Interface;
    using FSurveyLib;
    using HCollector.Functions.StepFunctions;
    using System;
    using System.Drawing;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using WeifenLuo.WinFormsUI.Docking;

    public partial class FVerticalProjectInfo : BaseWindow
    {
        /// <summary>
        /// Matches linename against each line's FileName, and only the first match is loaded
        /// because the loop breaks after it. The tree is restyled afterwards even when no line
        /// matches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OpenLineDataByNodeInfo(object sender, TreeNodeMouseClickEventArgs e, string linename)
        {
            int num;
            FSurveyLine[] surveyLines;
            FSurveyLine surveyLine;
            string str;

            IFlowSys.SetEdgeFlag = 0;
            num = 0;
            surveyLines = this.surveyLineManager.SurveyLines;
            for (int lineIndex = 0; lineIndex < surveyLines.Length; lineIndex++)
            {
                surveyLine = surveyLines[lineIndex];
                if (linename != surveyLine.FileName)
                {
                    continue;
                }

                // du reports progress out of 100: 10 here, 50 once the type is set, and 100 once
                // the vertical data is built.
                this.du(10, 100);
                // The change handler is detached while the line loads and is attached again on
                // both exit paths below, so each match ends with it subscribed once.
                this.surveyLineManager.OnCurLineChange -= new Action<FSurveyLine>(this.SurveyLineManager_OnCurLineChange);
                if (surveyLine.LineName == null)
                {
                    surveyLine.LineName = surveyLine.FileName;
                }

                // LineType is the project file's name when the project path exists. Otherwise it
                // comes from the line file's base name: three fixed names map to labels, and any
                // other name leaves it empty. For example, a line file named designtrack.dat with
                // no project file gives "未定位".
                str = "";
                if (File.Exists(IFlowSys.CurProjectPath))
                {
                    str = Path.GetFileNameWithoutExtension(IFlowSys.CurProjectPath);
                }
                else
                {
                    string fileName = Path.GetFileNameWithoutExtension(surveyLine.FilePath).Trim();
                    if (fileName == "DesignPosition")
                    {
                        str = "未定位";
                    }
                    else if (fileName == "MeasurePosition")
                    {
                        str = "设计文件";
                    }
                    else if (fileName == "designtrack")
                    {
                        str = "未定位";
                    }
                }
                surveyLine.LineType = str;

                this.du(50, 100);
                // IsShow is cleared just before the test, so the block always runs and the line's
                // data is rebuilt on every click.
                surveyLine.IsShow = false;
                num = 0;
                if (!surveyLine.IsShow)
                {
                    surveyLine.IsShow = true;
                    // The task takes a clone of the line's stored parameters before Edit_Vertical
                    // runs. Set_ReferType later reads Reference from this task copy.
                    IFlowSys.IFowTask.ParaSet = (ParaSet)surveyLine.BackPara.Clone();
                    surveyLine.Edit_Vertical();
                    // With num still 0, the first report is 50 whatever the count. The zero check
                    // only avoids dividing by zero when the line has no vertical data.
                    int total = surveyLine.VerticalDataList.Count * 2;
                    this.du(total > 0 ? num / total + 50 : 50, 100);
                    this.du(100, 100);
                }

                // A line with no vertical data stops the method here. It leaves the loop without
                // becoming the current line and without the tree being restyled; the change
                // handler is attached again.
                if (surveyLine.VerticalDataList.Count <= 0)
                {
                    this.surveyLineManager.OnCurLineChange += new Action<FSurveyLine>(this.SurveyLineManager_OnCurLineChange);
                    return;
                }

                // The display is keyed by the clicked node's trimmed text, not by linename.
                FVerMainSys.ShowVerticalData(e.Node.Text.Trim(), this.loadingBar);
                this.surveyLineManager.OnCurLineChange += new Action<FSurveyLine>(this.SurveyLineManager_OnCurLineChange);
                IFlowSys.IFowTask.Reset_Task(SurveyStatusType.Decimation);
                this.surveyLineManager.CurLine = surveyLine;
                // The newest record, the last in iFlowRecordList, becomes the current one. This
                // expects the list to hold at least one record.
                this.surveyLineManager.CurLine.SetCurRecord(this.surveyLineManager.CurLine.iFlowRecordList[this.surveyLineManager.CurLine.iFlowRecordList.Count - 1]);
                this.surveyLineManager.CurLine.Refresh();
                IFlowSys.IFowTask.Set_ReferType((ReferType)IFlowSys.IFowTask.ParaSet.Reference);
                break;
            }
            this.ChanageNodeStatus(sender, e, false);
        }

        /// <summary>
        /// Restyles every group under the second child of the first root. A group whose first
        /// child's Tag equals the key is highlighted and expanded, and all others are greyed and
        /// collapsed. The key is the clicked node's own Tag when IsNameNode is true; otherwise it
        /// is its first child's Tag, or empty if it has none. Each group must have a first child,
        /// since that Tag is read unchecked, and groups sharing a Tag are all expanded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ChanageNodeStatus(object sender, TreeNodeMouseClickEventArgs e, bool IsNameNode)
        {
            string text;
            this.projectTreeView.Nodes[0].Nodes[1].NodeFont = new Font(FVerMainSys.FontType, 9f, FontStyle.Regular);
            text = "";
            if (IsNameNode)
            {
                text = (string)e.Node.Tag;
            }
            else if (e.Node.FirstNode != null)
            {
                text = (string)e.Node.FirstNode.Tag;
            }

            for (int num = 0; num < this.projectTreeView.Nodes[0].Nodes[1].Nodes.Count; num++)
            {
                TreeNode node = this.projectTreeView.Nodes[0].Nodes[1].Nodes[num];
                if (text == (string)node.FirstNode.Tag)
                {
                    this.SetTreeNodeStyle(node, true);
                    node.Expand();
                }
                else
                {
                    this.SetTreeNodeStyle(node, false);
                    node.Collapse();
                }
            }
        }

        /// <summary>
        /// Sets the group node to black at 9 pt. For the current group, its first child is shown
        /// bold and blue at 10 pt and the rest in black; for any other group, all children turn
        /// grey.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetTreeNodeStyle(TreeNode nodes, bool IsCurr)
        {
            FontFamily family = new FontFamily(FVerMainSys.FontType);
            nodes.ForeColor = Color.Black;
            nodes.NodeFont = new Font(family, 9f, FontStyle.Regular);
            if (IsCurr)
            {
                for (int index = 0; index < nodes.Nodes.Count; index++)
                {
                    if (index == 0)
                    {
                        nodes.Nodes[index].NodeFont = new Font(family, 10f, FontStyle.Bold);
                        nodes.Nodes[index].ForeColor = Color.Blue;
                    }
                    else
                    {
                        nodes.Nodes[index].NodeFont = new Font(family, 9f, FontStyle.Regular);
                        nodes.Nodes[index].ForeColor = Color.Black;
                    }
                }
            }
            else
            {
                for (int num = 0; num < nodes.Nodes.Count; num++)
                {
                    nodes.Nodes[num].NodeFont = new Font(family, 9f, FontStyle.Regular);
                    nodes.Nodes[num].ForeColor = Color.Gray;
                }
            }
        }

        /// <summary>
        /// Searches tnParent and its subtree depth-first, parents before children, for a node whose
        /// Tag read as a string equals strValue. A Tag that is not a string reads as null, so a
        /// null strValue matches such a node.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private TreeNode FindNode(TreeNode tnParent, string strValue)
        {
            TreeNode parent;
            TreeNode node;

            if (tnParent == null)
            {
                return null;
            }
            if ((tnParent.Tag as string) == strValue)
            {
                return tnParent;
            }
            if (tnParent.Nodes.Count == 0)
            {
                return null;
            }

            parent = tnParent;
            node = parent.FirstNode;
            while (node != null && node != tnParent)
            {
                if ((node.Tag as string) == strValue)
                {
                    return node;
                }
                // The walk descends into the first child before visiting siblings.
                if (node.Nodes.Count > 0)
                {
                    parent = node;
                    node = node.FirstNode;
                    continue;
                }
                // After a parent's last child, the walk climbs until it finds a node with a next
                // sibling. For A with children B (child C) and D: C is B's last child, so it
                // climbs to B and moves on to D. D is A's last child, so it climbs to A and the
                // search ends.
                while (node != tnParent && node == parent.LastNode)
                {
                    node = parent;
                    parent = parent.Parent;
                }
                if (node == tnParent)
                {
                    return null;
                }
                node = node.NextNode;
            }
            return null;
        }

        /// <summary>
        /// Asks for a project file and passes the chosen path to FileOpen; cancelling the dialog
        /// does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void tsbOpenProject_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.InitialDirectory = Convert.ToString(IFlowSys.OpenFileInitPath);
            // Project files are filtered by their extension (IFlowSys.strProExtension), and the
            // filter label starts with the application's product name.
            dialog.Filter = Application.ProductName + " 工程文件|*" + IFlowSys.strProExtension;
            dialog.Title = FVerMainSys.OpenProjectTitle;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                this.FileOpen(dialog.FileName);
            }
        }
    }
}
