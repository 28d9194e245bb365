/*
 * Opens a project file or an imported XML file and drives the project tree view of this window.
 * FileOpen records the path in a five-entry recent list and on IFlowSys, checks the project name,
 * and loads task data by file extension. It then points the data path at a Data folder beside the
 * file and resets the tree and the survey status. NodeChangeColor, NodeFlod and NodeRevertColor
 * each find the "供电..." node through FindNode, then restyle, fold or unstyle the nodes under it
 * whose text matches. A tree click opens a new Configuration window, and closing that window calls
 * SendStopPlaySignal.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FCollector;
using FCollector.Controls;
using FCollector.DataStruct;
using FCollector.Functions;
using FSurveyLib;
using FVerticalVelocity;
using FProjectTask;



namespace FVerticalVelocity
{
    public partial class FVerticalProjectInfo : BaseWindow
    {
        /// <summary>
        /// If deriving the path parts or updating the recent list and IFlowSys throws, the error
        /// goes to SendCurRunnningErrInfo when that callback is set and is shown in a message box,
        /// and nothing is loaded.
        /// </summary>
        public void FileOpen(string filePath)
        {
            string projectDir = "";
            string projectName = "";
            try
            {
                projectDir = Path.GetDirectoryName(filePath);
                projectName = Path.GetFileNameWithoutExtension(filePath);
                recentFile = new RecentFile(historyFilePath, 5);
                recentFile.Add(filePath);
                IFlowSys.OpenFileInitPath = filePath;
                IFlowSys.CurProjectPath = filePath;
                IFlowSys.CurrentData = Path.GetFileName(filePath);
            }
            catch (Exception ex)
            {
                string nameSpace = MethodBase.GetCurrentMethod().DeclaringType.Namespace;
                string className = MethodBase.GetCurrentMethod().DeclaringType.FullName;
                string methodName = MethodBase.GetCurrentMethod().Name;
                string errInfo = string.Concat(new string[] { nameSpace, ".", className, ".", methodName });
                IFlowSys.SendCurRunnningErrInfo?.Invoke(errInfo, ex);
                MessageBox.Show(ex.ToString());
                return;
            }

            char[] charArray = Path.GetInvalidFileNameChars();
            // A path with no file name, such as "C:\proj\", gives an empty name and is rejected
            // here, as is a name holding a character that is invalid in file names.
            if (projectName == "" || projectName.IndexOfAny(charArray) >= 0)
            {
                MessageBox.Show(TxtProjectNameError());
                return;
            }

            string stype = Path.GetExtension(filePath).ToLower();
            // The extension was lowercased, so these comparisons ignore the case of the file's
            // extension: a project file (IFlowSys.strProExtension) is loaded, an .xml file is
            // imported; any other extension loads no task data but still resets the tree.
            if (string.Equals(stype, IFlowSys.strProExtension))
            {
                IFlowSys.IFowTask.VInfo(filePath);
            }
            else if (string.Equals(stype, ".xml"))
            {
                IFlowSys.IFowTask.ImportVInfo(filePath);
            }

            // CreateDirectory does nothing if the folder already exists, so reopening a project
            // keeps its data; for D:\p\a.xml the data path becomes D:\p\Data.
            Directory.CreateDirectory(Path.Combine(projectDir, "Data"));
            IFlowSys.SetDataPath(Path.Combine(projectDir, "Data"));

            // ds is an optional callback, run after the data path is set and before the tree is
            // reset.
            if (ds != null)
            {
                ds();
            }
            recentFile = new RecentFile(historyFilePath, 5);
            recentFile.Add(filePath);
            IFlowSys.OpenFileInitPath = filePath;

            // The tree must have a root with at least two children; the second child's entries are
            // cleared so nothing from the previously opened project stays.
            this.projectTreeView.Nodes[0].Text = projectName;
            this.projectTreeView.Nodes[0].Nodes[1].Nodes.Clear();
            IFlowSys.IFowTask.SetSurveyStatus(SurveyStatusType.未测量);

            IFlowSys.SetEdgeFlag = 0;
        }
        /// <summary>
        /// Only the first child of each node under "供电..." is a candidate. The match gets bold
        /// 10-point text on blue and its siblings turn white; every other candidate gets regular
        /// 9-point text on white. Each node under "供电..." needs at least one child, or Nodes[0]
        /// throws.
        /// </summary>
        public void NodeChangeColor(string nodename)
        {
            TreeNode tn = null;

            List<TreeNode> listNode = new List<TreeNode>();
            // tn keeps the search result of the last root node only, and it must be non-null
            // because tn.Nodes is read without a check.
            foreach (TreeNode nodetree in projectTreeView.Nodes)
            {
                tn = FindNode(nodetree, "供电...");
            }
            foreach (TreeNode node in tn.Nodes)
            {
                listNode.Add(node.Nodes[0]);
            }

            foreach (TreeNode m in listNode)
            {
                if (m.Text == nodename)
                {
                    foreach (TreeNode item in m.Parent.Nodes)
                    {
                        item.BackColor = Color.White;
                    }
                    m.BackColor = Color.Blue;
                    var font = new FontFamily("微软雅黑");
                    m.NodeFont = new Font(font, 10, FontStyle.Bold);
                }
                else
                {
                    m.BackColor = Color.White;
                    m.NodeFont = new Font("微软雅黑", 9, FontStyle.Regular);
                }
            }
        }


        /// <summary>
        /// Collapses the direct child of "供电..." whose text equals nodename and expands every other
        /// child; with children A, B and C and nodename B, B folds while A and C stay open.
        /// </summary>
        public void NodeFlod(string nodename)
        {
            TreeNode tn = null;
            List<TreeNode> listNode = new List<TreeNode>();
            foreach (TreeNode nodetree in projectTreeView.Nodes)
            {
                tn = FindNode(nodetree, "供电...");
            }
            foreach (TreeNode node in tn.Nodes)
            {
                listNode.Add(node);
            }

            foreach (TreeNode m in listNode)
            {
                if (m.Text == nodename)
                    m.Collapse();
                else
                    m.Expand();
            }
        }


        /// <summary>
        /// Clears the highlight of the matching candidate only. The font family comes from the
        /// root's first child and the size from its second child, so both nodes must have NodeFont
        /// set.
        /// </summary>
        public void NodeRevertColor(string nodename)
        {
            TreeNode tn = null;
            List<TreeNode> listNode = new List<TreeNode>();
            foreach (TreeNode nodetree in projectTreeView.Nodes)
            {
                tn = FindNode(nodetree, "供电...");
            }
            foreach (TreeNode node in tn.Nodes)
            {
                listNode.Add(node.Nodes[0]);
            }

            foreach (TreeNode m in listNode)
            {
                if (m.Text != nodename)
                    continue;
                float size = this.projectTreeView.Nodes[0].Nodes[1].NodeFont.Size;
                m.BackColor = Color.White;
                var font = new FontFamily(this.projectTreeView.Nodes[0].Nodes[0].NodeFont.Name);
                m.NodeFont = new Font(font, size, FontStyle.Regular);
            }
        }
        /// <summary>
        /// A new Configuration is built on every click, even when selectedFlag is nonzero and the
        /// method returns after only selecting the node.
        /// </summary>
        private void projectTreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            configure = new Configuration(this.surveyLineManager);
            this.configure.OnClosing_ = SendStopPlaySignal;
            projectTreeView.SelectedNode = e.Node;
            string stype = projectTreeView.SelectedNode.Text;
            if (selectedFlag != 0)
                return;

            // The project status is set on any click that gets past the selectedFlag check,
            // including clicks on nodes that open nothing.
            FCollector.DataStruct.IFlowSys.IFowTask.SetProjectStatus(ProjectStatusType.导出配置);
            // The display-data node opens the window read-only (EnableFlag 0, Apply disabled), the
            // configure node opens it editable (EnableFlag 1), and any other node shows nothing.
            if (stype == TxtDisplayData())
            {
                this.configure.EnableFlag = 0;
                this.configure.btApply.Enabled = false;
                configure.Show();
            }
            else if (stype == TxtConfigure())
            {
                this.configure.EnableFlag = 1;
                configure.Show();
            }
        }
        /// <summary>
        /// Runs when the Configuration window closes, through its OnClosing_ hook.
        /// </summary>
        private void SendStopPlaySignal()
        {
            // dw is marshalled to the UI thread when called from another thread, else run directly.
            if (this.InvokeRequired)
                this.Invoke(new EventHandler(dw));
            else
                dw(this, EventArgs.Empty);
        }
    }
}
