/*
 * Rebuilds the project tree's survey-line branch from the survey line manager's lines, under the
 * second child of the root node. Each line gets a labelled node with three children: a file node,
 * a field-config node and a playback-config node. Then the node for the current line is expanded
 * and its file node is bolded, and entries that should not be used are grayed. A one-shot flag on
 * the owner can skip a single rebuild. After building, the line count is passed to the owner's
 * next-measure step.
 */
using FCollector.Controls;
using FCollector.DataStruct;
using FCollector.Functions;
using FDeviceDriver;
using FSurveyLib;
using ParamManager;
using System;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace FProjectTask
{
    public partial class ProjectInfo : BaseWindow
    {
        private sealed partial class ClosureState
        {
            internal void BuildTree(object sender, EventArgs e)
            {
                // When the owner's flag is set, it is cleared and this call does nothing, so the
                // flag suppresses exactly one rebuild.
                if (Owner.IsSelfCreated)
                {
                    Owner.IsSelfCreated = false;
                    return;
                }

                FSurveyLine[] lines;
                // The branch is cleared first so repeated rebuilds do not duplicate line nodes.
                TreeNode interpret = Owner.projectTreeView.Nodes[0].Nodes[1];
                interpret.Nodes.Clear();

                lines = Owner.surveyLineManager.Lines;

                // Labels take the running Index counter, which is incremented per line and not
                // reset here.
                foreach (var s in lines)
                {
                    TreeNode tndf = new TreeNode();
                    tndf.Checked = true;
                    tndf.Text = Properties.Resources.strTest + Index.ToString();
                    tndf.Name = Properties.Resources.strTest + Index.ToString();
                    tndf.Tag = GetStringById(210);
                    interpret.Nodes.Add(tndf);

                    // Child order is fixed (0 file, 1 field config, 2 playback config); the
                    // highlighting and graying below address children by these positions.
                    TreeNode ntChild = new TreeNode();
                    ntChild.Text = s.FileName.ToString() + GetStringById(4782);
                    ntChild.Name = s.FileName.ToString() + GetStringById(4782);
                    ntChild.Tag = GetStringById(246);
                    ntChild.ImageIndex = 6;
                    tndf.Nodes.Add(ntChild);

                    TreeNode fieldNode = new TreeNode();
                    fieldNode.Text = Properties.Resources.strFieldConfig;
                    fieldNode.ImageIndex = 6;
                    tndf.Nodes.Add(fieldNode);

                    TreeNode playbackNode = new TreeNode();
                    playbackNode.Text = Properties.Resources.strPlaybackConfig;
                    playbackNode.ImageIndex = 6;
                    tndf.Nodes.Add(playbackNode);

                    // The Index value of the line whose file name matches the current line is
                    // stored as the selected position.
                    if (s.FileName == Owner.surveyLineManager.CurrentLine.FileName)
                    {
                        ProjectInfo.selectedlineindex = Index;
                    }
                    Index++;
                }

                TreeNode ret = Owner.projectTreeView.Nodes[0].Nodes[1];
                ret.Expand();
                // With no lines there is nothing to expand or highlight.
                if (ret.Nodes.Count > 0)
                {
                    TreeNode vb = ret.Nodes[ProjectInfo.selectedlineindex];
                    vb.Expand();
                    FontFamily @do = new FontFamily(Properties.Resources.strMicrosoftYaHei);
                    vb.Nodes[0].NodeFont = new Font(@do, 10, FontStyle.Bold);
                    vb.Nodes[0].ForeColor = Color.Blue;
                }
                for (int k = 0; k < ret.Nodes.Count; k++)
                {
                    TreeNode tn = ret.Nodes[k];
                    if (k == ProjectInfo.selectedlineindex)
                    {
                        if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.Surveying)
                        {
                            tn.Nodes[2].ForeColor = Color.Gray;
                        }
                    }
                    else
                    {
                        tn.Nodes[1].ForeColor = Color.Gray;
                        tn.Nodes[2].ForeColor = Color.Gray;
                    }
                }

                Owner.AddNextMeasureNode(Owner.surveyLineManager.Lines.Length.ToString());
            }

            /// <summary>
            /// Returns a localized string looked up by its numeric id.
            /// </summary>
            private static string GetStringById(int id)
            {
                return Localization.ResourceLookup.ol99ukmDA(id);
            }
        }

        private sealed partial class LanguageContext
        {
            /// <summary>
            /// The ProjectInfo window whose tree and survey line manager are used.
            /// </summary>
            public ProjectInfo Owner;
            /// <summary>
            /// Running counter used for line labels.
            /// </summary>
            public int Index;
        }
    }
}
