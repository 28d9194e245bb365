/*
 * A dockable tool window that shows the survey lines and control points of a brateZaManager as a
 * checkbox tree, and adds or removes data files through a right-click menu. The manager's
 * OnCurLineChange event drives RefreshTreeInfo, which rebuilds two branches under the first root:
 * line files under Nodes[0].Nodes[0] and control points under Nodes[0].Nodes[1]. Checking a node
 * writes IsSelect back into the matching line or point and asks the manager to refresh;
 * left-clicking a line node makes it the manager's current line. Add and delete replace the
 * manager's whole Lines array and reset curLineIndex to 0. CheckBox_Click, the menu handlers and
 * RefreshTreeInfo read bratezaManager directly, so a manager must be set before the tree is used.
 */
using FCollector.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using iPCollector.DataStruct;
using System.Linq;
using WeifenLuo.WinFormsUI.Docking;
using iPCollector.Functions;
using FCollector.Functions;

namespace iPDataProcess.Controls
{
    public class ProjectMangerForm : BaseWindow
    {
        public event Action<string> OnCheckedDataChange;
        /// <summary>
        /// Source of Lines, CurParaSet, curLine and curPoint that this window shows and edits; only
        /// SetLineManager replaces it, and it unhooks the previous manager first.
        /// </summary>
        private brateZaManager bratezaManager;
        /// <summary>
        /// Remembers the folder last used in the add-file dialog, so the next dialog opens there.
        /// </summary>
        private HistoryDirectory historyDirectory = new HistoryDirectory();
        /// <summary>
        /// Called from the dock-state handler when the window becomes hidden, so it must be
        /// assigned before the window can be hidden.
        /// </summary>
        public MethodInvoker ChangeMenuView;

        /// <summary>
        /// Selects the state-image bits of a tree item's state, which is where the tree control
        /// keeps the checkbox image.
        /// </summary>
        private const int TVIS_STATEIMAGEMASK = 0xF000;
        /// <summary>
        /// Tree-view message that applies a TVITEM to one item; HideCheckBox sends it.
        /// </summary>
        private const int TVM_SETITEM = 0x113F;

        /// <summary>
        /// Builds the designer layout, then wires the tree; no manager is attached yet, so
        /// SetLineManager must follow.
        /// </summary>
        public ProjectMangerForm()
        {
            InitializeComponent();
            InitTreeViewList();
        }

        /// <summary>
        /// Chains to the default constructor so the tree exists before the manager's event is
        /// subscribed.
        /// </summary>
        public ProjectMangerForm(brateZaManager manager) : this()
        {
            SetLineManager(manager);
        }

        /// <summary>
        /// 设置工区文件管理器
        /// </summary>
        /// <param name="manager"></param>
        public void SetLineManager(brateZaManager manager)
        {
            // A null manager keeps whatever manager and subscription were already in place; only
            // the paint styles below are applied.
            if (manager != null)
            {
                if (this.bratezaManager != null)
                {
                    // Unhooks the old manager so its line changes no longer rebuild this tree.
                    this.bratezaManager.OnCurLineChange -= new Action<iPSurveyLine[]>(brateZaManager_OnCurLineChange);
                    bratezaManager = null;
                }
                bratezaManager = manager;
                bratezaManager.OnCurLineChange += new Action<iPSurveyLine[]>(brateZaManager_OnCurLineChange);
            }
            // Runs on every call, manager or not, to enable double buffering of the form.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
        }

        #region 工区树型结构
        /// <summary>
        /// 按工区能工程数目动态生成.
        /// </summary>
        private void InitTreeViewList()
        {
            // Assumes the designer-loaded root already has at least two children, the line and
            // control-point branches indexed below.
            this.tvManager.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.ProjectTreeView_NodeMouseClick);
            this.tvManager.Nodes[0].Expand();
            tvManager.CheckBoxes = true;
            tvManager.ShowLines = true;
            // OwnerDrawAll makes DrawNode fire for every node, which is where checkboxes get
            // removed.
            this.tvManager.DrawMode = TreeViewDrawMode.OwnerDrawAll;
            this.tvManager.DrawNode += new DrawTreeNodeEventHandler(this.treeView_DrawNode);
            // Image index 6 marks the root and both branch nodes; treeView_DrawNode hides the
            // checkbox of any node carrying it.
            tvManager.Nodes[0].ImageIndex = 6;
            tvManager.Nodes[0].Nodes[0].ImageIndex = 6;
            tvManager.Nodes[0].Nodes[1].ImageIndex = 6;
            this.tvManager.AfterCheck += new TreeViewEventHandler(this.CheckBox_Click);
        }

        void CheckBox_Click(object sender, TreeViewEventArgs e)
        {
            // Line nodes are named strLine plus their index by RefreshTreeInfo; the line is found
            // by matching node text to FileName, and only the first match is updated.
            if (e.Node.Name.ToString().StartsWith(Properties.Resources.strLine))
            {
                for (int i = 0; i < bratezaManager.Lines.Length; i++)
                {
                    if (e.Node.Text == bratezaManager.Lines[i].FileName)
                    {
                        bratezaManager.Lines[i].IsSelect = e.Node.Checked;
                        break;
                    }
                }
                // Refresh runs even when no line matched the node text.
                this.bratezaManager.RefreshLineAndChartInfo(sender, e);
                return;
            }

            if (e.Node.Name.ToString().StartsWith(Properties.Resources.strPointData))
            {
                for (int i = 0; i < bratezaManager.CurParaSet.CtrlPoints.Count; i++)
                {
                    if (e.Node.Text == bratezaManager.CurParaSet.CtrlPoints[i].PointName)
                    {
                        brateZaPoint point = bratezaManager.CurParaSet.CtrlPoints[i];
                        // The stored point is not edited in place: a copy gets the new IsSelect
                        // and a clone of that copy replaces CtrlPoints[i].
                        iPCollector.DataStruct.brateZaPoint p = (iPCollector.DataStruct.brateZaPoint)point.Clone();

                        p.IsSelect = e.Node.Checked;

                        bratezaManager.CurParaSet.CtrlPoints[i] = (iPCollector.DataStruct.brateZaPoint)p.Clone();
                        break;
                    }
                }
                this.bratezaManager.RefreshLineAndChartInfo(sender, e);
            }
        }

        /// <summary>
        /// TreeView 绘制节点.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void treeView_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            // Runs on each paint, so the checkbox is removed again every time the node is drawn;
            // DrawDefault then lets the system draw the rest.
            if (e.Node.ImageIndex == 6)
            {
                HideCheckBox(tvManager, e.Node);
            }
            e.DrawDefault = true;
        }
        /// <summary>
        /// MouseClick
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProjectTreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            int nCounter, len;
            if (e.Button == MouseButtons.Right)
            {
                // Every clicked node needs a Tag, since ToString is called on it; line nodes carry
                // their file name and point nodes carry strPointData.
                if (e.Node.Tag.ToString() == Properties.Resources.strDataFile)
                {
                    if (this.bratezaManager == null)
                    {
                        return;
                    }
                    this.tsmiAdd.Visible = true;
                    this.tsmiDelete.Visible = false;
                    // Shows the menu at Control.MousePosition, which is in screen coordinates; the
                    // data-file branch offers only Add.
                    this.cmsManger.Show(MousePosition.X, MousePosition.Y);
                    return;
                }
                // Nodes tagged strDataPointFile get no menu.
                if (e.Node.Tag.ToString() == Properties.Resources.strDataPointFile)
                {
                    return;
                }
                // Contains matches an extension anywhere in the node text, case-sensitively; such
                // nodes offer only Delete, which removes the selected line node.
                if (e.Node.Text.ToString().Contains(brateZaFileSys.DataExt) || e.Node.Text.ToString().Contains(brateZaFileSys.ADPExt) || e.Node.Text.ToString().Contains(brateZaFileSys.TextExt))
                {
                    if (this.bratezaManager == null)
                    {
                        return;
                    }
                    this.tsmiAdd.Visible = false;
                    this.tsmiDelete.Visible = true;
                    this.cmsManger.Show(MousePosition.X, MousePosition.Y);
                }
                return;
            }

            if (e.Button != MouseButtons.Left)
                return;

            // A left click only acts on line nodes; branch and point nodes are ignored.
            if (!e.Node.Name.ToString().StartsWith(Properties.Resources.strLine))
                return;

            if (this.bratezaManager == null)
                return;

            if (this.bratezaManager.Lines.Length == 0)
                return;

            len = this.bratezaManager.Lines.Length;
            for (nCounter = 0; nCounter < len; nCounter++)
            {
                // The loop has no break, so if two lines share a file name the last one becomes
                // curLine.
                if (e.Node.Tag.ToString() == this.bratezaManager.Lines[nCounter].FileName)
                {
                    this.bratezaManager.curLine = this.bratezaManager.Lines[nCounter];
                }
            }
        }

        /// <summary>
        /// MouseDoubleClick
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            string NodeText;
            int Line;
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            if (e.Node.Tag.ToString() != Properties.Resources.strPointData)
            {
                return;
            }
            Line = e.Node.Text.Length;
            NodeText = e.Node.Text.Substring(0, Line - 5);
            foreach (iPCollector.DataStruct.brateZaPoint p in bratezaManager.CurParaSet.CtrlPoints)
            {
                if (NodeText == p.PointName)
                {
                    NodeChangeColor(e.Node.Text.ToString());
                    bratezaManager.curPoint = p;
                    this.bratezaManager.RefreshChartInfo(sender, e);
                    return;
                }
            }
        }

        /// <summary>
        /// Marshals the rebuild onto the UI thread with a blocking Invoke once the window handle
        /// exists; before that, the tree is rebuilt directly on the calling thread.
        /// </summary>
        public void brateZaManager_OnCurLineChange(iPSurveyLine[] obj)
        {
            if (!this.IsHandleCreated)
            {
                this.RefreshTreeInfo(obj);
                return;
            }
            this.Invoke(
                new MethodInvoker(
                    () =>
                    {
                        this.RefreshTreeInfo(obj);
                    }
                )
            );
        }

        /// <summary>
        /// 刷新工区下各种文件内容.
        /// </summary>
        ///
        /// <param name="lines"> 文件.</param>
        private void RefreshTreeInfo(iPSurveyLine[] lines)
        {
            // Both branches are emptied first, so nodes are never duplicated; check marks of new
            // line nodes come from each line's IsSelect.
            tvManager.Nodes[0].Nodes[0].Nodes.Clear();
            tvManager.Nodes[0].Nodes[1].Nodes.Clear();

            {//文件列表
                if (lines.Length == 0)
                {
                    // With no lines the manager has no current line; the line branch stays empty.
                    this.bratezaManager.curLine = null;
                }
                else
                {
                    for (int i = 0; i < lines.Length; i++)
                    {
                        TreeNode node = new TreeNode();
                        node.Checked = lines[i].IsSelect;
                        node.Text = lines[i].FileName;
                        // Index suffix makes names unique: the third line gets strLine followed by
                        // "2"; CheckBox_Click relies only on the prefix.
                        node.Name = Properties.Resources.strLine + i.ToString();
                        node.Tag = lines[i].FileName;
                        tvManager.Nodes[0].Nodes[0].Nodes.Add(node);
                    }
                    // curLineIndex must be below lines.Length, otherwise the node indexer throws
                    // ArgumentOutOfRangeException.
                    tvManager.SelectedNode = tvManager.Nodes[0].Nodes[0].Nodes[bratezaManager.curLineIndex];
                    // Reads the manager's own Lines rather than the lines argument, so both are
                    // expected to hold the same entries.
                    bratezaManager.curLine = bratezaManager.Lines[bratezaManager.curLineIndex];
                }
                tvManager.Nodes[0].Nodes[0].Expand();
            }

            // Control points are listed only when UseCtrlPoint and FixedPoint are set and points
            // exist; otherwise the branch stays empty and curPoint is left unchanged.
            if (bratezaManager.CurParaSet.UseCtrlPoint && bratezaManager.CurParaSet.FixedPoint && bratezaManager.CurParaSet.CtrlPoints.Count > 0)
            {//控制点列表
                for (int i = 0; i < bratezaManager.CurParaSet.CtrlPoints.Count; i++)
                {
                    TreeNode nodeMap = new TreeNode();
                    // Point nodes always start checked, whatever the point's IsSelect holds.
                    nodeMap.Checked = true;
                    nodeMap.Text = bratezaManager.CurParaSet.CtrlPoints[i].PointName;
                    nodeMap.Name = Properties.Resources.strPointData + i.ToString();
                    // Unlike line nodes, every point node shares the same constant Tag, so points
                    // are told apart by Text.
                    nodeMap.Tag = Properties.Resources.strPointData;
                    tvManager.Nodes[0].Nodes[1].Nodes.Add(nodeMap);
                }
                // After a rebuild the first control point becomes current.
                this.bratezaManager.curPoint = bratezaManager.CurParaSet.CtrlPoints[0];
            }
        }

        /// <summary>
        /// 给节点改颜色
        /// </summary>
        public void NodeChangeColor(string nodename)
        {
            // oNode ends up as the search result under the last root; a node whose text equals
            // strPointData must exist there, or the loop below dereferences null.
            TreeNode oNode = null;
            List<TreeNode> tnLists = new List<TreeNode>();
            foreach (TreeNode n in tvManager.Nodes)
                tnLists.Add(n);
            foreach (TreeNode n in tnLists)
                oNode = FindNode(n, Properties.Resources.strPointData);

            foreach (TreeNode n in oNode.Nodes)
            {
                if (n.Text == nodename)
                {
                    // The node named nodename is bold blue at size 10 and all its siblings are
                    // reset to regular black at size 9, so only one stays highlighted; a new Font
                    // is built per node on each call.
                    n.NodeFont = new Font(new FontFamily(Properties.Resources.strMicrosoftYaHei), 10, FontStyle.Bold);
                    n.ForeColor = Color.Blue;
                }
                else
                {
                    n.NodeFont = new Font(Properties.Resources.strSimSun, 9, FontStyle.Regular);
                    n.ForeColor = Color.Black;
                }
            }
        }

        /// <summary>
        /// 查找节点.
        /// </summary>
        /// <param name="strValue">   The string value. </param>
        private TreeNode FindNode(TreeNode tnParent, string strValue)
        {
            // Depth-first, pre-order search without recursion that returns the first node whose
            // Text equals strValue, the parent itself included, or null.
            if (tnParent == null)
                return null;
            if (tnParent.Text == strValue)
                return tnParent;
            if (tnParent.Nodes.Count == 0)
                return null;
            TreeNode tnCurrentPar = tnParent;
            TreeNode node = tnCurrentPar.FirstNode;
            // Stops when the climb below walks back up to tnParent. Example: parent P with
            // children A (holding a1) and B visits A, a1, climbs from a1 to A, steps to B, then
            // climbs to P and ends.
            while (node != null && node != tnParent)
            {
                // Descends into children first, then moves to the next sibling, breaking out at
                // the last child of a leaf run.
                while (node != null)
                {
                    if (node.Text == strValue)
                        return node;
                    if (node.Nodes.Count > 0)
                    {
                        tnCurrentPar = node;
                        node = node.FirstNode;
                    }
                    else if (node != tnCurrentPar.LastNode)
                    {
                        node = node.NextNode;
                    }
                    else
                        break;
                }
                // Climbs while the node is the last child of its parent, since those levels have
                // no siblings left to visit.
                while (node != tnParent && node == tnCurrentPar.LastNode)
                {
                    node = tnCurrentPar;
                    tnCurrentPar = tnCurrentPar.Parent;
                }
                // After climbing, the node is a non-last child, so NextNode resumes with its next
                // sibling.
                if (node != tnParent)
                    node = node.NextNode;
            }
            return null;
        }

        private void ProjectMangerForm_DockStateChanged(object sender, EventArgs e)
        {
            // Lets the host react through ChangeMenuView when docking hides this window.
            if (IsHidden == true)
                ChangeMenuView();
        }

        #endregion

        private void ProjectMangerForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling the close and hiding keeps this instance and its tree alive to be shown
            // again.
            this.Hide();
            e.Cancel = true;
        }

        /// <summary>
        /// 增加工区数据
        /// </summary>
        private void tsmiAdd_Click(object sender, EventArgs e)
        {
            using (System.Windows.Forms.OpenFileDialog tmpOpenFileDialog = new System.Windows.Forms.OpenFileDialog())
            {
                // Starts in the remembered folder; the selected folder is saved back after OK.
                tmpOpenFileDialog.InitialDirectory = historyDirectory.GetHistoryFilePath();
                string[] files;
                int i;

                PSurveyFile tmpDataFile;

                iPSurveyLine tmpSurveyLine;
                List<iPSurveyLine> lines = new List<iPSurveyLine>();

                tmpOpenFileDialog.Multiselect = true;
                tmpOpenFileDialog.Filter = Properties.Resources.strAGSISDataFile + "(*" + brateZaFileSys.DataExt + ")|*" +
                                           brateZaFileSys.DataExt + "|" + Properties.Resources.strIPSWSDataFile + "(*" +
                                           brateZaFileSys.ADPExt +
                                           ")|*" + brateZaFileSys.ADPExt + "|" + Properties.Resources.strIPSGeoLoadFile + "(*" +
                                           brateZaFileSys.TextExt +
                                           ")|*" + brateZaFileSys.TextExt;
                if (tmpOpenFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // Only the folder of the first selected file, FileName, is remembered.
                    this.historyDirectory.SaveOpenFilePath(Path.GetDirectoryName(tmpOpenFileDialog.FileName));

                    if (this.bratezaManager.Lines.Length != 0)
                    {
                        // Existing lines are kept, so new files are appended after them.
                        lines.AddRange(this.bratezaManager.Lines);
                    }

                    i = 0;
                    files = tmpOpenFileDialog.FileNames;

                    foreach (string file in files)
                    {
                        // Skips files whose full path is already listed, including repeats within
                        // the same selection, since lines grows as files are added.
                        if (lines.Count(s => s.FilePath == file) > 0)
                        {
                            continue;
                        }

                        tmpSurveyLine = new iPSurveyLine();
                        tmpSurveyLine.FilePath = file;
                        tmpSurveyLine.FileName = Path.GetFileName(file);

                        // Extensions are compared upper-cased; a file matching none of the three
                        // types is still added, with only its path, name and line name set.
                        if (Path.GetExtension(file).ToUpperInvariant() == brateZaFileSys.DataExt)
                        {
                            tmpDataFile = new PSurveyFile();
                            if (tmpDataFile.Open(file, HCollector.FunctionClass.OpenMode.ReadOnly))
                            {
                                tmpSurveyLine.ResultDatas = tmpDataFile.ReadSurveyFile();
                                tmpDataFile.Close();
                            }
                            else
                            {
                                // A data file that fails to open is reported and skipped without
                                // counting toward progress.
                                System.Windows.Forms.MessageBox.Show(Properties.Resources.strOpenDataFailureTip);
                                continue;
                            }
                        }
                        else if (Path.GetExtension(file).ToUpperInvariant() == brateZaFileSys.ADPExt)
                        {
                            tmpSurveyLine.ReadSurveyLine(file);
                            // Loading an ADP or text file switches ReferHeading of the whole
                            // current parameter set to ExternalFlag.
                            this.bratezaManager.CurParaSet.ReferHeading = FCollector.DataStruct.IFlowSys.IFowTask.ParaSet.ExternalFlag;
                        }
                        else if (Path.GetExtension(file).ToUpperInvariant() == brateZaFileSys.TextExt)
                        {
                            tmpSurveyLine.ReadSurveyLine(file);
                            this.bratezaManager.CurParaSet.ReferHeading = FCollector.DataStruct.IFlowSys.IFowTask.ParaSet.ExternalFlag;
                        }
                        tmpSurveyLine.LineName = Path.GetFileNameWithoutExtension(file);
                        // Results are computed before the clone is stored, so the stored copy
                        // carries them.
                        tmpSurveyLine.CalculateFlowResult();

                        lines.Add((iPSurveyLine)tmpSurveyLine.Clone());
                        i++;
                        // Progress counts only loaded files against all selected ones, so skipped
                        // files keep the bar below its total.
                        this.bratezaManager.RefreshLoadingFileBar(i, tmpOpenFileDialog.FileNames.Length);
                    }
                    // Index 0 is reset before the array is replaced, because any earlier index
                    // might be past the end of the new array.
                    this.bratezaManager.curLineIndex = 0;
                    this.bratezaManager.Lines = lines.ToArray();
                    this.bratezaManager.RefreshLineAndChartInfo(sender, e);
                    //增加工区数据后强制GC最大内存回收
                    GCCollect.ClearMemory();
                }
            }
        }

        /// <summary>
        /// 删除工区数据
        /// </summary>
        private void tsmiDelete_Click(object sender, EventArgs e)
        {
            List<iPSurveyLine> lines = new List<iPSurveyLine>();
            if (this.bratezaManager.Lines.Length != 0)
            {
                lines.AddRange(this.bratezaManager.Lines);
            }
            // With no lines there is nothing to delete and the manager is left untouched.
            if (lines.Count <= 0)
            {
                return;
            }
            // Only line nodes are searched; the first selected one removes every line with that
            // file name, so same-named lines go together.
            foreach (TreeNode node in tvManager.Nodes[0].Nodes[0].Nodes)
            {
                if (node.IsSelected)
                {
                    lines.RemoveAll(s => s.FileName == node.Text);
                    break;
                }
            }
            // Runs even when no line node was selected, so the manager is refreshed and its index
            // reset without removing anything.
            this.bratezaManager.curLineIndex = 0;
            this.bratezaManager.Lines = lines.ToArray();
            this.bratezaManager.RefreshLineAndChartInfo(sender, e);
            //清空工区数据后强制GC最大内存回收
            GCCollect.ClearMemory();
        }
        /// <summary>
        /// 去掉节点上的复选框
        /// </summary>
        /// <param name="tvw"></param>
        /// <param name="node"></param>
        private void HideCheckBox(TreeView tvw, TreeNode node)
        {

            TVITEM tvi;

            tvi = new TVITEM();

            tvi.hItem = node.Handle;

            // Mask 8 is the Win32 TVIF_STATE flag, so only state and stateMask are applied to the
            // item.
            tvi.mask = 8;

            tvi.stateMask = TVIS_STATEIMAGEMASK;

            // Clearing the state-image bits leaves the item with no state image, so no checkbox is
            // drawn.
            tvi.state = 0;

            // SendMessage is synchronous, so the item is changed before the default drawing
            // continues.
            SendMessage(tvw.Handle, TVM_SETITEM, IntPtr.Zero, ref tvi);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, ref TVITEM lParam);

        /// <summary>
        /// TVWITEM 结构，实际上TreeNode操作数据的就这个结构来操作的
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 8, CharSet = CharSet.Auto)]
        //为了处理.NET封送结构成本机代码Pack要设为8
        private struct TVITEM
        {
            /// <summary>
            /// 标识其他那些字段需要赋值
            /// </summary>
            public int mask;
            /// <summary>
            /// tree node的句柄，所有的equalize操作实际上就是发消息，句柄是所有消息都必要的
            /// </summary>
            public System.IntPtr hItem;
            public int state;
            public int stateMask;
            /// <summary>
            /// Marshalled as a platform string pointer; HideCheckBox leaves it null because its
            /// mask covers only the state.
            /// </summary>
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpszText;
            public int cchTextMax;
            public int iImage;
            public int iSelectedImage;
            public int cChildren;
            public System.IntPtr lParam;
        }


        #endregion

        #region 组件设计器生成的代码
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ContextMenuStrip cmsManger;
        private System.Windows.Forms.ToolStripMenuItem tsmiAdd;
        private System.Windows.Forms.ToolStripMenuItem tsmiDelete;
        /// <summary>
        /// Its first root node and that root's two branch children are loaded from the form's
        /// resources in InitializeComponent.
        /// </summary>
        private System.Windows.Forms.TreeView tvManager;

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ProjectMangerForm));
            this.cmsManger = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.tvManager = new TreeView();
            this.cmsManger.SuspendLayout();
            this.SuspendLayout();
            //
            // cmsManger
            //
            this.cmsManger.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiAdd,
            this.tsmiDelete});
            this.cmsManger.Name = "cmsManger";
            resources.ApplyResources(this.cmsManger, "cmsManger");
            //
            // tsmiAdd
            //
            this.tsmiAdd.Name = "tsmiAdd";
            resources.ApplyResources(this.tsmiAdd, "tsmiAdd");
            this.tsmiAdd.Click += new System.EventHandler(this.tsmiAdd_Click);
            //
            // tsmiDelete
            //
            this.tsmiDelete.Name = "tsmiDelete";
            resources.ApplyResources(this.tsmiDelete, "tsmiDelete");
            this.tsmiDelete.Click += new System.EventHandler(this.tsmiDelete_Click);
            //
            // tvManager
            //
            resources.ApplyResources(this.tvManager, "tvManager");
            this.tvManager.Name = "tvManager";
            this.tvManager.Nodes.AddRange(new TreeNode[] {
            ((TreeNode)(resources.GetObject("tvManager.Nodes")))});
            this.tvManager.ShowNodeToolTips = true;
            //
            // ProjectMangerForm
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.tvManager);
            this.HideOnClose = true;
            this.Name = "ProjectMangerForm";
            this.ShowIcon = false;
            this.DockStateChanged += new EventHandler(ProjectMangerForm_DockStateChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ProjectMangerForm_FormClosing);
            this.cmsManger.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion



    }
}
