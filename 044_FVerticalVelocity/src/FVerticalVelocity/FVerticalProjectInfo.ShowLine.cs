/*
 * Rebuilds the survey-line branch of the project tree from the line manager's list, adding one
 * numbered parent node per line with a child that shows the line's file name. While building, it
 * stores the position of the current line in the shared static selectedlineindex, then expands and
 * bolds that entry and grays the first child of every other entry. All tree work runs through
 * Invoke, so it happens on the control's UI thread.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using FCollector;
using FCollector.commom;
using FCollector.Controls;
using FCollector.Core;
using FCollector.Functions;
using FCollector.DataStruct;
using FCollector.DataStruct.Report;

namespace FVerticalVelocity
{
    public partial class FVerticalProjectInfo : BaseWindow
    {
        /// <summary>
        /// 显示测线信息
        /// </summary> 
        private void ShowLine()
        {
            int i = 0;

            this.Invoke(new EventHandler(delegate(object sender, EventArgs e)
            {
                // Clearing first makes repeated calls replace the branch instead of adding
                // duplicate entries.
                projectTreeView.Nodes[0].Nodes[1].Nodes.Clear();

                FSurveyLine[] lineArray =
                   (FSurveyLine[])surveyLineManager.Lines;

                for (int m = 0; m < lineArray.Length; m++)
                {
                    FSurveyLine myline = lineArray[m];

                    TreeNode rootNode = new TreeNode();
                    rootNode.Checked = true;
                    rootNode.Text = Properties.Resources.strTest + i.ToString();
                    rootNode.Name = Properties.Resources.strTest + i.ToString();
                    rootNode.Tag = "";
                    projectTreeView.Nodes[0].Nodes[1].Nodes.Add(rootNode);

                    TreeNode childNode = new TreeNode();
                    // The child label is the file name with "m" appended, and it is also used as
                    // the node's key.
                    childNode.Text = myline.FileName.ToString() + "m";
                    childNode.Name = myline.FileName.ToString() + "m";
                    childNode.Tag = "";
                    childNode.ImageIndex = 6;
                    rootNode.Nodes.Add(childNode);

                    // Lines are matched by file name, so a later line with the same name
                    // overwrites the index; if no line matches, the value from an earlier call is
                    // kept.
                    if (myline.FileName == ((FSurveyLine)this.surveyLineManager.CurrentLine).FileName)
                    {
                        selectedlineindex = i;
                    }

                    i = i + 1;
                }

                projectTreeView.Nodes[0].Nodes[1].Expand();

                // Skipped when the list is empty, so nothing is highlighted.
                if (projectTreeView.Nodes[0].Nodes[1].Nodes.Count > 0)
                {
                    projectTreeView.Nodes[0].Nodes[1].Nodes[selectedlineindex].Expand();

                    FontFamily fontFamily = new FontFamily(Properties.Resources.strMicrosoftYaHei);
                    projectTreeView.Nodes[0].Nodes[1].Nodes[selectedlineindex].Nodes[0].NodeFont = new Font(fontFamily, 10f, FontStyle.Bold);
                    projectTreeView.Nodes[0].Nodes[1].Nodes[selectedlineindex].Nodes[0].ForeColor = Color.Blue;
                }

                for (int y0 = 0; y0 < projectTreeView.Nodes[0].Nodes[1].Nodes.Count; y0++)
                {
                    if (y0 == selectedlineindex)
                    {
                        // Index 2 is touched only when the selected entry has at least three
                        // children, which keeps the access in range.
                        if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.Surveying
                            && projectTreeView.Nodes[0].Nodes[1].Nodes[y0].Nodes.Count > 2)
                        {
                            projectTreeView.Nodes[0].Nodes[1].Nodes[y0].Nodes[2].ForeColor = Color.Gray;
                        }
                    }
                    else
                    {
                        projectTreeView.Nodes[0].Nodes[1].Nodes[y0].Nodes[0].ForeColor = Color.Gray;
                    }
                }
            }));
        }

        /// <summary>
        /// Static, so every instance of the window shares one selected index.
        /// </summary>
        public static int selectedlineindex = 0;
    }
}
