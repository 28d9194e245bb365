/*
 * Refreshes the project window's survey-line tree and loading bar from event handlers, and
 * declares a delegate signature and a native tree-view item layout. LineTreeClosure holds the
 * owning window and a running counter, and its handler rebuilds the lines branch from the window's
 * survey line manager, highlighting the current line. LoadingInfoUpdater holds a value and a
 * maximum and pushes them onto the window's progress bar. The fields of each class must be set
 * before its handler runs.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using FCollector.DataStruct;
using FCollector.Functions;

namespace FVerticalVelocity
{
    public partial class FVerticalProjectInfo : FCollector.Controls.BaseWindow
    {
        private sealed partial class LineTreeClosure
        {
            internal FVerticalProjectInfo owner;
            /// <summary>
            /// Counter used to label line nodes; as a field it is not reset here, so it keeps
            /// counting if the handler runs again.
            /// </summary>
            internal int i;
            internal void UpdateLineTree(object sender, EventArgs e)
            {
                // The lines branch is the root's second child; clearing it first keeps nodes from
                // duplicating on each refresh.
                TreeNode linesNode = owner.projectTreeView.Nodes[0].Nodes[1];
                linesNode.Nodes.Clear();
                // The root is labelled with the name of the directory containing the current
                // project path.
                owner.projectTreeView.Nodes[0].Text = new DirectoryInfo(IFlowSys.CurrentProjectPath).Parent.Name;

                foreach (FSurveyLine line in owner.surveyLineManager.Lines)
                {
                    TreeNode lineNode = new TreeNode();
                    lineNode.Checked = true;
                    lineNode.Text = Properties.Resources.strTest + i.ToString();
                    lineNode.Name = Properties.Resources.strTest + i.ToString();
                    lineNode.Tag = "";
                    linesNode.Nodes.Add(lineNode);

                    TreeNode fileNode = new TreeNode();
                    fileNode.Text = line.FileName.ToString() + "";
                    fileNode.Name = line.FileName.ToString() + "";
                    fileNode.Tag = "";
                    fileNode.ImageIndex = 6;
                    lineNode.Nodes.Add(fileNode);

                    // Lines are matched to the current line by file name, and the counter value of
                    // the match is kept for highlighting.
                    if (line.FileName == owner.surveyLineManager.CurrentLine.FileName)
                    {
                        selectedlineindex = i;
                    }
                    i = i + 1;
                }

                linesNode.Expand();
                // Guards an empty line list, where indexing the selected node would fail.
                if (linesNode.Nodes.Count > 0)
                {
                    TreeNode selectedNode = linesNode.Nodes[selectedlineindex];
                    selectedNode.Expand();
                    FontFamily family = new FontFamily(Properties.Resources.strMicrosoftYaHei);
                    selectedNode.Nodes[0].NodeFont = new Font(family, 10f, FontStyle.Bold);
                    selectedNode.Nodes[0].ForeColor = Color.Blue;
                }

                // Children of every other line are grayed; for the selected line, a third child is
                // grayed while surveying, and the count check avoids indexing past its children.
                for (int s = 0; s < linesNode.Nodes.Count; s++)
                {
                    if (s != selectedlineindex)
                    {
                        foreach (TreeNode child in linesNode.Nodes[s].Nodes)
                        {
                            child.ForeColor = Color.Gray;
                        }
                    }
                    else if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.Surveying
                        && linesNode.Nodes[s].Nodes.Count > 2)
                    {
                        linesNode.Nodes[s].Nodes[2].ForeColor = Color.Gray;
                    }
                }
            }
        }

        private sealed class LoadingInfoUpdater
        {
            public FVerticalProjectInfo owner;

            public int arg2;

            public int arg1;

            internal void UpdateLoadingBar(object sender, EventArgs e)
            {
                owner.loadingBar.Visible = true;
                // Maximum is set before Value because a ProgressBar rejects a Value above its
                // Maximum; arg1 = 40, arg2 = 100 shows the bar at 40, while arg1 = 100 hides it.
                owner.loadingBar.Maximum = arg2;
                owner.loadingBar.Value = arg1;
                if (owner.loadingBar.Value == owner.loadingBar.Maximum)
                {
                    owner.loadingBar.Visible = false;
                }
            }
        }

        private delegate void SendLoadingInfo (int arg1,int arg2);
        /// <summary>
        /// Sequential layout with platform-width text mirrors the native tree-view item structure
        /// for interop.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 8)]
        private struct TVITEM
        {
            public int mask;

            public IntPtr hItem;

            public int state;

            public int stateMask;

            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpszText;

            public int cchTextMax;

            public int iImage;

            public int iSelectedImage;

            public int cChildren;

            public IntPtr lParam;
        }

    }
}
