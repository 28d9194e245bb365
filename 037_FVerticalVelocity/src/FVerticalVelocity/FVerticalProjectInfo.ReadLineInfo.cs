/*
 * Rebuilds the survey-lines branch (the root's second child) from surveyLineManager's lines,
 * adding one checked node per line with a single file-name child. While building, it stores in
 * selectedlineindex the position of the line whose file name matches the current line. It then
 * expands that line and shows its file node in bold blue, and greys the file nodes of every other
 * line.
 */
using FCollector.DataStruct;
using FCollector.Functions;
using FCollector.Controls;
using FSurveyLib;
using System.Windows.Forms;
using System.Drawing;

namespace FVerticalVelocity
{
    public partial class FVerticalProjectInfo : BaseWindow
    {
        private void ReadLineInfo()
        {
            // Clearing first keeps repeated calls from stacking duplicate line nodes.
            projectTreeView.Nodes[0].Nodes[1].Nodes.Clear();

            FSurveyLine[] lines = surveyLineManager.Lines;

            for (int i = 0; i < lines.Length; i++)
            {
                FSurveyLine line = lines[i];
                TreeNode lineNode = new TreeNode();

                lineNode.Checked = true;
                // The label is the resource prefix plus the zero-based position, so the third line
                // gets the prefix followed by "2".
                lineNode.Text = Properties.Resources.strTest + i.ToString();
                lineNode.Name = Properties.Resources.strTest + i.ToString();
                lineNode.Tag = 9998;

                projectTreeView.Nodes[0].Nodes[1].Nodes.Add(lineNode);

                TreeNode hsNode = new TreeNode();

                hsNode.Text = line.FileName.ToString() + Properties.Resources.str鋼朝后;
                hsNode.Name = line.FileName.ToString() + Properties.Resources.str鋼朝后;
                hsNode.Tag = Properties.Resources.str侊꼇목澗;
                hsNode.ImageIndex = 6;

                lineNode.Nodes.Add(hsNode);

                // Lines are matched by file name; if none matches, selectedlineindex keeps
                // whatever value it held before.
                if (line.FileName == surveyLineManager.CurrentLine.FileName)
                {
                    selectedlineindex = i;
                }
            }

            projectTreeView.Nodes[0].Nodes[1].Expand();

            // This guard skips the indexing by selectedlineindex when the line list is empty.
            if (projectTreeView.Nodes[0].Nodes[1].Nodes.Count > 0)
            {
                projectTreeView.Nodes[0].Nodes[1].Nodes[selectedlineindex].Expand();

                FontFamily fontFamily = new FontFamily(Properties.Resources.strMicrosoftYaHei);

                projectTreeView.Nodes[0].Nodes[1].Nodes[selectedlineindex].Nodes[0].NodeFont = new Font(fontFamily, 10, FontStyle.Bold);
                projectTreeView.Nodes[0].Nodes[1].Nodes[selectedlineindex].Nodes[0].ForeColor = Color.Blue;
            }

            for (int i = 0; i < projectTreeView.Nodes[0].Nodes[1].Nodes.Count; i++)
            {
                if (i == selectedlineindex)
                {
                    // A third child of the selected line is greyed only while the survey is
                    // running.
                    if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.SurveyRunning)
                    {
                        if (projectTreeView.Nodes[0].Nodes[1].Nodes[i].Nodes.Count > 2)
                        {
                            projectTreeView.Nodes[0].Nodes[1].Nodes[i].Nodes[2].ForeColor = Color.Gray;
                        }
                    }
                }
                else
                {
                    // Nodes[0] exists here because every line node built above has exactly one
                    // child.
                    projectTreeView.Nodes[0].Nodes[1].Nodes[i].Nodes[0].ForeColor = Color.Gray;
                }
            }

        }

    }


}
