/*
 * Handles two jobs for the project window: tree-view highlighting and searching, and opening
 * measurement and D0 files. A click on a line node finds the controller nodes under the fixed
 * controllers group, then expands and restyles the matching one while collapsing the rest.
 * FindNode walks a subtree without recursion. The open dialogs start in a folder chosen by
 * GetOpenDialogInitialDirectory. A chosen D0 file is copied into a working folder under
 * DesktopDirectory, opened through surveyLineManager, and its last record is used to refresh the
 * line summary before the play form is shown.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using FCollector.Controls;
using FCollector.DataStruct;
using FCollector.Functions;
using FSurveyLib;
using System.Collections.Generic;
using static FCollector.DataStruct.FSurveyLine;
using System.IO;
using System.Linq;
using static FProjectTask.ExportTaskLogForDelayDialog;

namespace FProjectTask
{
    public partial class ProjectInfo : BaseWindow
    {
        /// <summary>
        /// Gets the line name from the clicked node itself, or from its first child, and compares
        /// it with the first child text of every controller. When the clicked node has no children
        /// and is not a name node, the name stays empty.
        /// </summary>
        private void ChanageNodeStatus(object sender, TreeNodeMouseClickEventArgs e, bool IsNameNode)
        {
            // The controllers group is found by position as the second child of the first root, so
            // the tree layout must keep it there.
            TreeNode controllersNode = this.projectTreeView.Nodes[0].Nodes[1];
            controllersNode.NodeFont = new Font(ProjectInfo.GetFontOfCurSys(), 9.0F, FontStyle.Regular);

            //选中线路名（名称节点取自身，否则取其第一个子节点）
            string currPath = "";
            if (IsNameNode)
            {
                currPath = e.Node.Text;
            }
            else if (e.Node.FirstNode != null)
            {
                currPath = e.Node.FirstNode.Text;
            }

            int index = 0;           //循环次数
            //与选中线路一致的控制器节点展开并突出显示，其余节点折叠
            while (index < controllersNode.Nodes.Count)
            {
                TreeNode controllerNode = controllersNode.Nodes[index];
                string currentName = controllerNode.FirstNode.Text;
                if (currPath == currentName)
                {
                    SetTreeNodeStyle(controllerNode, true);
                    controllerNode.Expand();
                }
                else
                {
                    SetTreeNodeStyle(controllerNode, false);
                    controllerNode.Collapse();
                }
                index++;
            }
        }

        /// <summary>
        /// The controller node itself always gets black regular 9pt text. In the current controller
        /// only the first line is bold blue 10pt and later lines are black. In other controllers
        /// every line is gray.
        /// </summary>
        private void SetTreeNodeStyle(TreeNode nodes, bool IsCurr)
        {
            //先设置控制器的样式，再循环设置控制器内线路的样式
            FontFamily family = new FontFamily(ProjectInfo.GetFontOfCurSys());
            nodes.ForeColor = Color.Black;
            nodes.NodeFont = new Font(family, 9.0F, FontStyle.Regular);
            if (IsCurr)
            {
                //当前控制器：第一条线路加粗（蓝色），其余线路常规（黑色）
                int index = 0;     //循环次数
                while (index < nodes.Nodes.Count)
                {
                    if (index == 0)
                    {
                        nodes.Nodes[index].NodeFont = new Font(family, 10.0F, FontStyle.Bold);
                        nodes.Nodes[index].ForeColor = Color.Blue;
                    }
                    else
                    {
                        nodes.Nodes[index].NodeFont = new Font(family, 9.0F, FontStyle.Regular);
                        nodes.Nodes[index].ForeColor = Color.Black;
                    }
                    index++;
                }
            }
            else
            {
                //否则线路显示为常规（灰色）
                int childIndex = 0;
                while (childIndex < nodes.Nodes.Count)
                {
                    nodes.Nodes[childIndex].NodeFont = new Font(family, 9.0F, FontStyle.Regular);
                    nodes.Nodes[childIndex].ForeColor = Color.Gray;
                    childIndex++;
                }
            }
        }

        /// <summary>
        /// Performs a pre-order depth-first search and returns the first node whose Text equals
        /// strValue, checking tnParent before its descendants. For example, with P having children
        /// A (which has child A1) and B, the order is P, A, A1, B, and the search returns null
        /// after climbing from B back to P.
        /// </summary>
        private TreeNode FindNode(TreeNode tnParent, string strValue)
        {
            // 检查tnParent是否为null
            if (tnParent == null) return null;

            // 检查tnParent的文本是否匹配
            if (tnParent.Text == strValue)
                return tnParent;

            // 检查tnParent是否有子节点
            if (tnParent.Nodes.Count == 0) return null;

            TreeNode tnCurrentParent = tnParent;
            TreeNode tnCurrent = tnCurrentParent.FirstNode;

            // The outer loop ends once the climb below has walked back up to tnParent, which means
            // the whole subtree has been visited.
            while (tnCurrent != null && tnCurrent != tnParent)
            {
                // 向下依次查找匹配的节点
                while (tnCurrent != null)
                {
                    if (tnCurrent.Text == strValue)
                    {
                        return tnCurrent;
                    }

                    // Descends into the first child whenever a node has children. A leaf is only
                    // left sideways when it is not its parent's last child.
                    if (tnCurrent.Nodes.Count > 0)
                    {
                        tnCurrentParent = tnCurrent;
                        tnCurrent = tnCurrent.FirstNode;
                    }
                    else if (tnCurrent != tnCurrentParent.LastNode)
                    {
                        tnCurrent = tnCurrent.NextNode;
                    }
                    else
                    {
                        break;
                    }
                }

                // 已是最后一个子节点时回到上一层
                while (tnCurrent != tnParent && tnCurrent == tnCurrentParent.LastNode)
                {
                    tnCurrent = tnCurrentParent;
                    tnCurrentParent = tnCurrentParent.Parent;
                }

                // 向前移动到下一个节点
                if (tnCurrent != tnParent)
                {
                    tnCurrent = tnCurrent.NextNode;
                }
            }

            return null;
        }

        /// <summary>
        /// 单击打开文件菜单，选择并打开项目文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void tsbOpenProject_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                // Unlike the D0 dialog, the last-used path is read here but not updated after a
                // choice.
                ofd.InitialDirectory = GetOpenDialogInitialDirectory(IFlowSys.OpenFileInitPath);
                ofd.Filter = "所有文件(*.Lin;*.TRG;*.SIT;*.OUT)|*.Lin;*.TRG;*.SIT;*.OUT";
                ofd.Title = GetChooseMeasureFileText();
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    // A cancelled dialog opens nothing.
                    FileOpen(ofd.FileName);
                }
            }
        }

        /// <summary>
        /// 单击设置D0菜单，选择Sww、Sda、Sfq、Sxy项目
        /// </summary>
        /// <param name="selectedIndex">选中的文件类型序号，未选择时为-1</param>
        /// <returns></returns>
        public string SelectPD0FileDialog(out int selectedIndex)
        {
            string res = @"";
            // Cancelling leaves selectedIndex at -1 and the result empty, which AddLinesFile
            // treats as nothing to do.
            selectedIndex = -1;
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.InitialDirectory = GetOpenDialogInitialDirectory(IFlowSys.OpenSurveyFileInitPath);

                ofd.Filter = "测工项目文件|*.Sww|多使用X文件|*.Sda|Q值文件|*.Sfq|坐标映射义文件|*.Sxy";
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    res = ofd.FileName;
                    // The full file path is stored, and GetOpenDialogInitialDirectory later
                    // reduces it to its folder.
                    IFlowSys.OpenSurveyFileInitPath = res;
                    // FilterIndex is 1-based: 1 Sww, 2 Sda, 3 Sfq, 4 Sxy.
                    selectedIndex = ofd.FilterIndex;
                }
                else
                {
                    res = "";
                }
            }

            return res;
        }

        /// <summary>
        /// Tries the last used path, then DesktopDirectory, then IFlowSys.ProjectsDirectoy. If none
        /// of them is an existing folder, it falls back to Application.StartupPath.
        /// </summary>
        private static string GetOpenDialogInitialDirectory(object lastPath)
        {
            string path = GetExistingDirectory(lastPath);
            if (string.IsNullOrEmpty(path))
            {
                path = GetExistingDirectory(DesktopDirectory);
            }
            if (string.IsNullOrEmpty(path))
            {
                path = GetExistingDirectory(IFlowSys.ProjectsDirectoy);
            }
            if (!string.IsNullOrEmpty(path))
            {
                return path;
            }
            return Application.StartupPath;
        }
        /// <summary>
        /// 获取目录对话框的默认的打开目录
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private static string GetExistingDirectory(object path)
        {
            // Blank input and paths that the path APIs reject yield an empty string, which lets
            // the caller move on to its next fallback.
            if (string.IsNullOrWhiteSpace((string)path))
            {
                return string.Empty;
            }
            try
            {
                // An existing directory is used as is; otherwise the parent folder of a file path
                // is taken, so "C:\data\a.Sww" gives "C:\data" when that folder exists.
                string directory = Directory.Exists((string)path) ? (string)path : Path.GetDirectoryName((string)path);
                return !string.IsNullOrWhiteSpace(directory) && Directory.Exists(directory)
                    ? directory
                    : string.Empty;
            }
            catch (ArgumentException) // The path is not of a legal form.
            {
                return string.Empty;
            }
            catch (NotSupportedException) // contains a colon (":") that is not part of a drive label ("C:\").
            {
                return string.Empty;
            }
            catch (PathTooLongException) // is too long
            {
                return string.Empty;
            }
        }

        #region 设置与清除D0打开文件

        /// <summary>
        /// 增加线路文件
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="selectedIndex"></param>
        public void AddLinesFile(string filePath, int selectedIndex)
        {
            if (selectedIndex == -1)
            {
                return;
            }

            // Builds the working copy name from the source file name in the working folder. For
            // example, "D:\x\run1.sfq" becomes "run1.SDA".
            string pd0Dir = Path.Combine(DesktopDirectory, PDData.directory);
            string pd0Temp = $"{pd0Dir}/{Path.GetFileNameWithoutExtension(filePath)}";
            string ext = Path.GetExtension(filePath).ToUpperInvariant();
            // Sww and Sda keep their extension in upper case. Sfq is renamed to .SDA, and any
            // other extension leaves the name with no extension.
            switch (ext)
            {
                case ".SWW":
                case ".SDA":
                    pd0Temp += ext;
                    break;
                case ".SFQ":
                    pd0Temp += ".SDA";
                    break;
            }

            //判断文件是否已经存在
            if (surveyLineManager.Lines.Select(item => item.FilePath).ToArray().Contains(filePath))
            {
                MessageBox.Show(GetSameLineText());
                return;
            }

            FileInfo fileInfo = new FileInfo(filePath);
            // An absent copy is created. An existing copy is replaced only when it is not the
            // source file itself and the user answers Yes; otherwise the existing copy is opened
            // unchanged.
            if (!File.Exists(pd0Temp))
            {
                fileInfo.CopyTo(pd0Temp, true);
            }
            else if (!string.Equals(Path.GetFullPath(filePath), Path.GetFullPath(pd0Temp), StringComparison.OrdinalIgnoreCase)
                && MessageBox.Show(GetOverwriteText(), GetStringTipText(), MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                File.Delete(pd0Temp);
                fileInfo.CopyTo(pd0Temp, true);
            }

            bool isHCFile = false;
            // Filter index 2, the *.Sda entry, is opened with the flag set.
            if (selectedIndex == 2)
            {
                isHCFile = true;
            }

            // The working copy, not the source file, is what gets opened. When the open fails,
            // nothing further is updated.
            if (!surveyLineManager.OpenFile(pd0Temp, isHCFile))
            {
                return;
            }

            FSurveyLine currentLine = surveyLineManager.CurrentLine;
            EnsureLineResultData(currentLine);
            int recordCount = currentLine.iFlowRecordList.Count;
            // A line with no records leaves the summary and the play form untouched.
            if (recordCount <= 0)
            {
                return;
            }

            //以最后一条记录作为当前记录并更新线路汇总
            SetCurrentFlowInfo(currentLine, currentLine.iFlowRecordList[recordCount - 1]);
            UpdateLineSummaryResult(currentLine, GetLineCurrentFlowInfo(currentLine), false);

            // While a survey is in progress, the play form is first closed with a null line and
            // then reopened for the new line.
            if (GetSurveyStatus(IFlowSys.IFowTask) == SurveyStatusType.Surveying)
            {
                ShowOrClosePlayForm?.Invoke(null, false);
            }
            ShowOrClosePlayForm?.Invoke(currentLine, true);
        }

        #endregion
    }
}
