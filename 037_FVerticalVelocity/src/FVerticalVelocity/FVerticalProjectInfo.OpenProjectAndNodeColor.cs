/*
 * Opens a project file and keeps the project tree's highlighting and expansion in step with the
 * selected name. The toolbar handler picks a file and passes it to FileOpen. FileOpen records the
 * path in shared IFlowSys state and the recent-file list, checks the project name, loads
 * parameters and edge settings, raises OnProjectChange, and resets the tree and survey state.
 * NodeChangeColor, NodeFlod and NodeRevertColor each use FindNode to find the node whose text
 * equals EditFormNodeText, then restyle, expand or collapse its children or their first children
 * by comparing text with the given name.
 */
using FProjectTask;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace FVerticalVelocity
{
    public partial class FVerticalProjectInfo : FCollector.Controls.BaseWindow
    {
        /// <summary>
        /// 获取选择节点
        /// </summary>
        /// <param name="tnParent"></param>
        /// <param name="strValue"></param>
        /// <returns></returns>
        private System.Windows.Forms.TreeNode FindNode( System.Windows.Forms.TreeNode tnParent, string strValue )
        {
            if( tnParent == null ) 
                return null;
            if( tnParent.Text == strValue )
                return tnParent;
            if( tnParent.Nodes.Count == 0 )
                return null;

            // Iterative pre-order walk of the subtree below tnParent, returning the first node
            // whose text matches; parentNode always tracks the parent of tnRet.
            System.Windows.Forms.TreeNode parentNode = tnParent;
            System.Windows.Forms.TreeNode tnRet = tnParent.FirstNode;
            while( tnRet != null )
            {
                if( tnRet.Text == strValue )
                    return tnRet;
                if( tnRet.Nodes.Count > 0 )
                {
                    // Descend first, so a child is searched before the next sibling.
                    parentNode = tnRet;
                    tnRet = tnRet.FirstNode;
                    continue;
                }
                // A last child ends its level: climb back until an ancestor with a following
                // sibling is found, or tnParent is reached.
                while( tnRet != tnParent && tnRet == parentNode.LastNode )
                {
                    tnRet = parentNode;
                    parentNode = parentNode.Parent;
                }
                // Climbing back to tnParent means the whole subtree was searched without a match.
                if( tnRet == tnParent )
                    return null;
                tnRet = tnRet.NextNode;
            }

            return null; 
        }

        /// <summary>
        /// 打开项目
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void tsbOpenProject_Click( object sender, EventArgs e )
        {
            OpenFileDialog openFileDialog = new OpenFileDialog(); 
            // FileOpen sets OpenFileInitPath to the opened file, so the next dialog starts in that
            // file's folder.
            openFileDialog.InitialDirectory = Path.GetDirectoryName(FCollector.DataStruct.IFlowSys.OpenFileInitPath);
            openFileDialog.Filter = "项目文件(*" + FCollector.DataStruct.IFlowSys.strProExtension + ")|*" + FCollector.DataStruct.IFlowSys.strProExtension; 

            if( openFileDialog.ShowDialog() == DialogResult.OK)
            {
                FileOpen( openFileDialog.FileName );
            }
        }

        /// <summary>
        /// File Open
        /// </summary>
        /// <param name="filePath"></param>
        public void FileOpen(string filePath)
        {
            string projectName = "";
            char[] ca;
            string Executpath = "";

            try
            {
                Executpath = Path.GetDirectoryName(filePath);
                projectName = FProjectPathTool.GetProjectNameByProjectPath(filePath);
                recentFile = new FCollector.Functions.RecentFile(historyFilePath, 5);
                recentFile.WriteRecentFile(filePath);
                FCollector.DataStruct.IFlowSys.OpenFileInitPath = filePath;
                FCollector.DataStruct.IFlowSys.CurProjectPath = filePath;
                SetFlowProjectPath(filePath);
                FCollector.DataStruct.IFlowSys.CurrentData = FTestDataFolderTool.GetDataFolderByProjectPath(filePath);
            }
            catch (Exception ex)
            {
                string namespaceNameStr = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Namespace;
                string classNameStr = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
                string methodNameStr = System.Reflection.MethodInfo.GetCurrentMethod().ToString();
                string curRunLocation = namespaceNameStr + "->" + classNameStr + "->" + methodNameStr;
                FCollector.DataStruct.IFlowSys.SendCurRunnningErrInfo?.Invoke(curRunLocation, ex);
                System.Windows.Forms.MessageBox.Show(ex.ToString());
                return;
            }

            ca = Path.GetInvalidFileNameChars();
            // An empty name or one with characters invalid in file names stops here, although the
            // recent list and shared paths have already been updated to this file.
            if (projectName == "" || projectName.IndexOfAny(ca) >= 0)
            {
                System.Windows.Forms.MessageBox.Show("项目名称不合法！");
                return;
            }

            // The extension is lowercased before comparison; files that are neither the project
            // extension nor .xml skip LoadParam but still go on to the steps below.
            string ext = Path.GetExtension(filePath).ToLower();
            if (ext == FCollector.DataStruct.IFlowSys.strProExtension)
            {
                FCollector.DataStruct.IFlowSys.IFowTask.LoadParam(filePath);
            }
            else if (ext == ".xml")
            {
                FCollector.DataStruct.IFlowSys.IFowTask.LoadParam(filePath);
            }

            // CreateDirectory does nothing if the folder exists, so LoadEdgeSetting always gets an
            // existing folder.
            Directory.CreateDirectory(Executpath + "\\DataCheckCfg\\规程法设置");
            FCollector.DataStruct.IFlowSys.LoadEdgeSetting(Executpath + "\\DataCheckCfg\\规程法设置");

            if (OnProjectChange != null)
                OnProjectChange();
            recentFile = new FCollector.Functions.RecentFile(historyFilePath, 5);
            recentFile.WriteRecentFile(filePath);
            FCollector.DataStruct.IFlowSys.OpenFileInitPath = filePath;

            // Requires the tree's first root to have at least two children; the second one's
            // children are cleared for the new project.
            projectTreeView.Nodes[0].Text = projectName;
            projectTreeView.Nodes[0].Nodes[1].Nodes.Clear();
            FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus = FCollector.Functions.SurveyStatusType.None;
            FCollector.DataStruct.IFlowSys.SetEdgeFlag = 0;
        }
        /// <summary>
        /// 改变节点颜色
        /// </summary>
        /// <param name="nodename"></param>
        public void NodeChangeColor(string nodename)
        {
            TreeNode EditNode = null;
            List<TreeNode> treelist = new List<TreeNode>();
            // EditNode keeps only the result from the last root node, so the node must be found
            // there, or the Nodes loop below throws.
            foreach (TreeNode node in projectTreeView.Nodes)
            {
                EditNode = FindNode(node, EditFormNodeText);
            }
            // Each child of EditNode must have at least one child; its first child is the node
            // compared by name.
            foreach (TreeNode project_node in EditNode.Nodes)
            {
                treelist.Add(project_node.Nodes[0]);
            }
            foreach (TreeNode node in treelist)
            {
                if (node.Text == nodename)
                {
                    // Siblings of the match are reset first, so only one node in that group stays
                    // highlighted.
                    foreach (TreeNode sibling in node.Parent.Nodes)
                    {
                        sibling.ForeColor = System.Drawing.Color.Black;
                    }
                    // The match becomes blue, bold, size 10; every other first child returns to
                    // black, regular, size 9.
                    node.ForeColor = System.Drawing.Color.DodgerBlue;
                    System.Drawing.FontFamily fontFamily = new System.Drawing.FontFamily("宋体");
                    node.NodeFont = new Font(fontFamily, 10, FontStyle.Bold);
                }
                else
                {
                    node.ForeColor = System.Drawing.Color.Black;
                    node.NodeFont = new Font("宋体", 9, FontStyle.Regular);
                }
            }
        }
        /// <summary>
        /// 阶段节点折叠
        /// </summary>
        public void NodeFlod(string nodename)
        {
            TreeNode EditNode = null;
            List<TreeNode> treelist = new List<TreeNode>();
            foreach (TreeNode node in projectTreeView.Nodes)
            {
                EditNode = FindNode(node, EditFormNodeText);
            }
            // Only the child whose text equals nodename is expanded; all its siblings are
            // collapsed, so one stage is open at a time.
            foreach (TreeNode node in EditNode.Nodes)
            {
                treelist.Add(node);
            }
            foreach (var node in treelist)
            {
                if (node.Text != nodename)
                {
                    node.Collapse();
                }
                else
                {
                    node.Expand();
                }
            }
        }

        /// <summary>
        /// 还原节点颜色
        /// </summary>
        /// <param name="nodename"></param>
        public void NodeRevertColor(string nodename)
        {
            TreeNode EditNode = null;
            List<TreeNode> treelist = new List<TreeNode>();
            foreach (TreeNode node in projectTreeView.Nodes)
            {
                EditNode = FindNode(node, EditFormNodeText);
            }
            foreach (TreeNode node in EditNode.Nodes)
            {
                treelist.Add(node.Nodes[0]);
            }
            foreach (TreeNode node in treelist)
            {
                if (node.Text != nodename)
                {
                    continue;
                }
                //设置字号 不能使用node.Font = 是因为这会导致该批节点新增节点时的字体依然无效
                float FontSize;
                // The size comes from the second child of the first root, so that node's NodeFont
                // must be set; only matching nodes are reset.
                FontSize = projectTreeView.Nodes[0].Nodes[1].NodeFont.Size;
                node.ForeColor = System.Drawing.Color.Black;
                node.NodeFont = new Font("宋体", FontSize, FontStyle.Regular);
            }
        }
    }
}
