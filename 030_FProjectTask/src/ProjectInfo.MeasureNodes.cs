/*
 * Builds and updates the project tree, which lists measurements, station information and
 * survey-line nodes, and reacts to double-clicks on those nodes. The add methods find the root
 * node whose Name equals the current project path and append child nodes under a section found by
 * its text. Line nodes made by FillTreeNodeInfoByName carry the tag GetLocalizedText(246), which
 * NodeMouseDoubleClick later matches to open that line's data. Several methods index
 * projectTreeView.Nodes[0].Nodes[1] directly, so the tree needs a root with at least two children
 * before they run. Loading is refused while the flow task's survey status is Pause, Surveying or
 * Stopping.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using WeifenLuo.WinFormsUI.Docking;
using FSurveyLib;
using FCollector.Controls;
using FCollector.DataStruct;
using FCollector.Functions;

namespace FProjectTask
{
    public partial class ProjectInfo : BaseWindow
    {
        /// <summary>
        /// Appends a next-measurement entry under the data-collection section of the current
        /// project's root node. Every root whose Name matches the current project path is handled,
        /// not just the first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddNextMeasureNode(string measurenum)
        {
            TreeNodeCollection nodes = this.projectTreeView.Nodes;
            foreach (TreeNode item in nodes)
            {
                if (item.Name != (string)GetCurrentProjectPath())
                {
                    continue;
                }
                TreeNode childnode = this.FindNode(item, (string)GetDataCollectText());
                if (childnode != null)
                {
                    // The section needs at least one child, or RemoveAt throws. The first child is
                    // removed and the new node is added at the end, so with a single child the
                    // effect is a replacement.
                    childnode.Nodes.RemoveAt(0);
                    TreeNode node1 = new TreeNode();
                    // The measurement number is appended straight to the localized prefix, with no
                    // separator added here.
                    node1.Text = GetNextMeasurementText() + measurenum;
                    childnode.Nodes.Add(node1);
                    TreeNode node2 = new TreeNode();
                    node2.Text = (string)GetLocalizedText(4916);
                    node1.Nodes.Add(node2);
                }
            }
        }

        /// <summary>
        /// Adds a test group for measurenum under the station-information section, holding a
        /// survey-line node plus field and playback configuration nodes. It then calls
        /// NodeChangeColor with the line node's text and NodeFlod with the group's text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void FillTreeNodeInfoByName(string surveyname, string measurenum)
        {
            string lineNodeText = "";
            TreeNodeCollection nodes = this.projectTreeView.Nodes;
            foreach (TreeNode item in nodes)
            {
                if (item.Name != (string)GetCurrentProjectPath())
                {
                    continue;
                }
                TreeNode stationNode = FindNode(item, (string)GetStationInfoText());
                if (stationNode == null)
                {
                    continue;
                }
                TreeNode node1 = new TreeNode();
                node1.Text = GetTestText() + measurenum;
                stationNode.Nodes.Add(node1);
                TreeNode node2 = new TreeNode();
                lineNodeText = surveyname + GetLocalizedText(4954);
                node2.Text = lineNodeText;
                // This tag is the marker NodeMouseDoubleClick checks to treat a double-clicked
                // node as a line node.
                node2.Tag = GetLocalizedText(246);
                node1.Nodes.Add(node2);
                TreeNode node3 = new TreeNode();
                node3.Text = (string)GetFieldConfigText();
                node1.Nodes.Add(node3);
                TreeNode node4 = new TreeNode();
                node4.Text = (string)GetPlaybackConfigText();
                node1.Nodes.Add(node4);
            }
            // Runs after the loop even when no station node was found, in which case lineNodeText is
            // still the empty string.
            NodeChangeColor(lineNodeText);
            NodeFlod(GetTestText() + measurenum);
        }

        /// <summary>
        /// Runs after a project is created: it makes sure the project folder exists, empties the
        /// section at Nodes[0].Nodes[1] and renames the root. It then raises
        /// InitNewProjectAndLoading if anything is subscribed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Form_ProjectCreateCompleted()
        {
            EnsureCurrentProjectCreated();
            projectTreeView.Nodes[0].Nodes[1].Nodes.Clear();
            // The root shows the name of the folder above the current project path; for a path
            // ending in Site/Job the root text becomes Site.
            string parentFolderName = new DirectoryInfo((string)GetCurrentProjectPath()).Parent.Name;
            projectTreeView.Nodes[0].Text = parentFolderName;
            if (InitNewProjectAndLoading != null)
            {
                InitNewProjectAndLoading();
            }
        }

        /// <summary>
        /// Creates the flow project only when CurProjectPath is not blank, splits into a folder and
        /// a name, and that folder does not exist yet. For proj/job.ext the folder is proj and the
        /// name is job.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void EnsureCurrentProjectCreated()
        {
            if (IsBlankText(IFlowSys.CurProjectPath))
            {
                return;
            }
            string projectFolder = Path.GetDirectoryName(IFlowSys.CurProjectPath);
            string projectName = Path.GetFileNameWithoutExtension(IFlowSys.CurProjectPath);
            if (IsBlankText(projectFolder) || IsBlankText(projectName))
            {
                return;
            }
            if (!Directory.Exists(projectFolder))
            {
                CreateNewFlowProject(IFlowSys.IFowTask, projectFolder, projectName);
            }
        }

        /// <summary>
        /// Copies the IsSelect flag of the survey line whose FileName equals lineName onto the
        /// check box of the matching tree node. An empty name, a null manager or an empty line
        /// array leaves the tree alone.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateLineCheckedStatus(string lineName)
        {
            if (lineName == "" || surveyLineManager == null)
            {
                return;
            }
            FSurveyLine[] fSurveyLineArray = (FSurveyLine[])GetSurveyLines(surveyLineManager);
            if (fSurveyLineArray.Length == 0)
            {
                return;
            }
            // If no survey line matches, this stays false and the matching node ends up unchecked.
            bool isSelected = false;
            foreach (FSurveyLine surveyLine in fSurveyLineArray)
            {
                if (lineName == surveyLine.FileName)
                {
                    isSelected = surveyLine.IsSelect;
                    break;
                }
            }
            TreeNodeCollection treeNodeCollection = projectTreeView.Nodes[0].Nodes[1].Nodes;
            if (treeNodeCollection.Count <= 0)
            {
                return;
            }
            string lineFileText = lineName + GetLocalizedText(234);
            foreach (TreeNode treeNode in treeNodeCollection)
            {
                // Each child in the section must have at least one child of its own. Only the
                // first node whose first child's text contains the name plus the localized suffix
                // is updated.
                if (treeNode.Nodes[0].Text.Contains(lineFileText))
                {
                    treeNode.Checked = isSelected;
                    return;
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void projectTreeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            new DirectoryInfo(IFlowSys.ProjectsDirectoy).GetDirectories();
        }

        /// <summary>
        /// Handles left-button double-clicks only. The first test opens the station dialog and then
        /// still falls through to the tag checks below.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            if (projectTreeView.Nodes[0].Text != GetLocalizedText(4842) && e.Node.Name == GetLocalizedText(4756))
            {
                ShowFormDialog(new StationInfo());
            }
            if (e.Node.Tag == null)
            {
                return;
            }
            // Line node: its text minus the last 14 characters is the file name passed to
            // OpenLineDataByNodeInfo. The text must therefore be at least 14 characters long, or
            // Substring throws.
            if (e.Node.Tag.ToString() == GetLocalizedText(246))
            {
                // A running, paused or stopping survey blocks loading; GetSurveyStatus is queried
                // up to three times here.
                if (GetSurveyStatus(IFlowSys.IFowTask) == SurveyStatusType.Pause
                    || GetSurveyStatus(IFlowSys.IFowTask) == SurveyStatusType.Surveying
                    || GetSurveyStatus(IFlowSys.IFowTask) == SurveyStatusType.Stopping)
                {
                    return;
                }
                Rectangle parentBounds = e.Node.Parent.Bounds;
                // The loading bar sits 5 pixels right of the parent node's bounds and 1 pixel
                // lower, and is 2 pixels shorter and 50 pixels wide. For a parent at (20, 40)
                // sized 80 by 18, the bar is at (105, 41) with height 16.
                SetControlLocation(loadingBar, new Point(parentBounds.Location.X + parentBounds.Width + 5, parentBounds.Location.Y + 1));
                SetControlHeight(loadingBar, e.Node.Parent.Bounds.Height - 2);
                SetControlWidth(loadingBar, 50);
                AddControlToCollection(e.Node.Parent.TreeView.Controls, loadingBar);
                InvokeLoadingInfo(sendLoadingInfo, 5, 100);
                int textLength = e.Node.Text.Length;
                string lineFileName = e.Node.Text.Substring(0, textLength - 14);
                OpenLineDataByNodeInfo(sender, e, lineFileName);
                // After the data is opened, the line node's text goes to NodeChangeColor, then the
                // node is set to 10-point bold and its parent is expanded.
                NodeChangeColor(e.Node.Text);
                FontFamily fontFamily = new FontFamily((string)GetMicrosoftYaHeiFontName());
                e.Node.NodeFont = new Font(fontFamily, 10f, FontStyle.Bold);
                e.Node.Parent.Expand();
                return;
            }
            if (e.Node.Tag.ToString() == GetLocalizedText(4866))
            {
                // Project node: its Name becomes the current project path, and the same name plus
                // a localized suffix is passed to SetHiMaxCurrentProjectPath.
                SetCurrentProjectPath(e.Node.Name);
                SetHiMaxCurrentProjectPath(e.Node.Name + GetLocalizedText(3738));
                return;
            }
            if (e.Node.Tag.ToString() != GetLocalizedText(210))
            {
                return;
            }
            // Nodes tagged with text 210 load the line named by their first child, using the same
            // 14-character trim. Such a node must have a child, and the bar sits beside this node
            // rather than beside its parent.
            if (GetSurveyStatus(IFlowSys.IFowTask) == SurveyStatusType.Pause
                || GetSurveyStatus(IFlowSys.IFowTask) == SurveyStatusType.Surveying
                || GetSurveyStatus(IFlowSys.IFowTask) == SurveyStatusType.Stopping)
            {
                return;
            }
            Rectangle nodeBounds = e.Node.Bounds;
            SetControlLocation(loadingBar, new Point(nodeBounds.Location.X + nodeBounds.Width + 5, nodeBounds.Location.Y + 1));
            SetControlHeight(loadingBar, e.Node.Bounds.Height - 2);
            SetControlWidth(loadingBar, 50);
            AddControlToCollection(e.Node.TreeView.Controls, loadingBar);
            InvokeLoadingInfo(sendLoadingInfo, 5, 100);
            int firstTextLength = e.Node.FirstNode.Text.Length;
            string firstLineFileName = e.Node.FirstNode.Text.Substring(0, firstTextLength - 14);
            OpenLineDataByNodeInfo(sender, e, firstLineFileName);
        }
    }
}
