/*
 * Shows the current project as a tree of survey lines in a docked window, and lets the user
 * select, load, configure, trim and export those lines. The tree layout comes from form resources:
 * a root node whose second child holds one node per survey line, and each line node has a
 * field-config child and a playback-config child. SetLineManager subscribes to the manager's
 * current-line event, and that event rebuilds the line nodes on the UI thread. Double-clicks,
 * checkbox changes and the context menu all find a line by matching the node text, minus its
 * suffix, against HSurveyLine.FileName. They then act on the manager's CurrentLine and on the
 * shared IFlowSys.IFowTask.SurveyStatus.
 */
using FCollector.DataStruct;
using FCollector.Functions;
using iHCollector.Controls;
using iHCollector.DataStruct;
using iHDataProcess;
using solteRio.TestSet;
using solviRio.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace solviRio.SystemSet
{
    public partial class ProjectInfo : FCollector.Controls.BaseWindow
    {
        public MethodInvoker ChangeMenuView;  //改变菜单栏方法
        /// <summary>
        /// This constructor wires no tree handlers and sets no manager, so surveyLineManager stays
        /// null until SetLineManager is called.
        /// </summary>
        public ProjectInfo()
        {
            InitializeComponent();
        }

        public ProjectInfo(HSurveyLineManager surveyManager)
        {
            InitializeComponent();
            // Must run before SetLineManager, so the tree handlers and the root node settings
            // exist before the first line-change event rebuilds the nodes.
            InitTreeViewList();//初始化treeview
            SetLineManager(surveyManager);
        }

        /// <summary>
        /// Assumes the resource-loaded tree has a root with at least two children, and throws
        /// otherwise. ImageIndex 6 is used here only as the marker that treeView_DrawNode reads to
        /// hide a node's checkbox.
        /// </summary>
        private void InitTreeViewList()
        {
            treeView1.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(TreeView1_NodeMouseDoubleClick);
            treeView1.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(TreeView1_NodeMouseClick);
            treeView1.Nodes[0].Expand();
            treeView1.CheckBoxes = true;
            treeView1.ShowLines = true;
            // OwnerDrawAll is needed for DrawNode to fire, and the handler then lets the system
            // draw each node itself.
            treeView1.DrawMode = TreeViewDrawMode.OwnerDrawAll;
            treeView1.DrawNode += new DrawTreeNodeEventHandler(treeView_DrawNode);
            treeView1.Nodes[0].ImageIndex = 6;
            treeView1.Nodes[0].Nodes[0].ImageIndex = 6;
            treeView1.Nodes[0].Nodes[1].ImageIndex = 6;
            treeView1.AfterCheck += new TreeViewEventHandler(CheckBox_Click);
        }

        /// <summary>
        /// Runs on every node repaint, so the checkbox of each marked node is removed again each
        /// time the node is drawn.
        /// </summary>
        private void treeView_DrawNode(System.Object sender, DrawTreeNodeEventArgs e)
        {
            if (e.Node.ImageIndex == 6)
            {
                HideCheckBox(treeView1, e.Node);
            }
            e.DrawDefault = true;
        }

        /// <summary>
        /// Runs after any checkbox change, and copies the checked state of a line node onto the
        /// IsSelect flag of each line with a matching FileName. Nodes with other tags are ignored.
        /// </summary>
        private void CheckBox_Click(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Tag != null)
            {
                if (e.Node.Tag.ToString() == "flow")
                {
                    int i = e.Node.Text.Length;
                    // Removes the last nine characters, so the suffix appended in
                    // SurveyLineManager_OnCurLineChange must be exactly nine characters long. Text
                    // shorter than nine characters makes Substring throw.
                    string nodeValue = e.Node.Text.Substring(0, i - 9);
                    HSurveyLine[] lines = surveyLineManager.Lines;
                    for (int j = 0; j < lines.Length; j++)
                    {
                        HSurveyLine curLine = lines[j];
                        if (nodeValue == curLine.FileName)
                        {
                            curLine.IsSelect = e.Node.Checked;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Left double-click only. A line node loads that line and makes it current, and the two
        /// config nodes open ParamSetForm on the current line in mode 1 or mode 2.
        /// </summary>
        private void TreeView1_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            if (e.Node.Tag.ToString() == "flow")//双击断面
            {
                // A line cannot be switched while a survey is running.
                if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.Surveying)
                {
                    return;
                }
                int i = e.Node.Text.Length;
                string nodeValue = e.Node.Text.Substring(0, i - 9);
                NodeChangeColor(e.Node.Text);
                e.Node.NodeFont = new Font(new FontFamily(Resources.strMicrosoftYaHei), 10f, FontStyle.Bold);
                HSurveyLine[] lines = surveyLineManager.Lines;
                for (int j = 0; j < lines.Length; j++)
                {
                    HSurveyLine curLine = lines[j];
                    if (nodeValue == curLine.FileName)
                    {
                        // The line's file is read, it becomes CurrentLine, and its BackParam is
                        // cloned into the shared processing parameters. The clone means later
                        // edits to iHFlowSys.Param do not change the line's stored settings.
                        curLine.ReadSurveyFile();
                        surveyLineManager.CurrentLine = curLine;
                        iHFlowSys.Param = (VelParam)surveyLineManager.CurrentLine.BackParam.Clone();

                        // Flow records are built only when the line has none. Playback mode is
                        // entered and the view refreshed only if the line then has at least one
                        // record.
                        if (surveyLineManager.CurrentLine.HFlowRecordList.Count <= 0)
                        {
                            surveyLineManager.CurrentLine.GetLineFlowData();
                        }
                        if (surveyLineManager.CurrentLine.HFlowRecordList.Count > 0)
                        {
                            IFlowSys.IFowTask.SurveyStatus = SurveyStatusType.PlaybackStop;
                            surveyLineManager.CurrentLine.RefreshInterface();
                        }
                    }
                }
            }
            else if (e.Node.Tag.ToString() == Properties.Resources.strFieldConfig)//配置双击
            {
                ParamSetForm paramFrm = new ParamSetForm(surveyLineManager.CurrentLine, 1);
                paramFrm.ShowDialog();
            }
            else if (e.Node.Tag.ToString() == Properties.Resources.strPlaybackConfig)
            {
                // Both config nodes edit surveyLineManager.CurrentLine, not the line whose node
                // was clicked.
                ParamSetForm paramFrm = new ParamSetForm(surveyLineManager.CurrentLine, 2);
                if (paramFrm.ShowDialog() == DialogResult.OK)
                {
                    // After the playback settings are accepted, each record is recomputed with the
                    // new parameters. The index passed in counts earlier successes, not positions:
                    // with three records where the second fails, they receive 0, 1 and 1.
                    int iflow = 0;
                    foreach (HFlowInfo flowinfo in surveyLineManager.CurrentLine.HFlowRecordList)
                    {
                        if (flowinfo.GetIHFlowData(iflow, iHFlowSys.Param))
                        {
                            iflow++;
                        }
                    }
                    if (surveyLineManager.CurrentLine.HFlowRecordList.Count > 0)
                    {
                        // The status passes through SurveyStop before settling on PlaybackStop.
                        // The last record becomes the current one.
                        IFlowSys.IFowTask.SurveyStatus = SurveyStatusType.SurveyStop;
                        surveyLineManager.CurrentLine.CurHflowInfo = surveyLineManager.CurrentLine.HFlowRecordList[surveyLineManager.CurrentLine.HFlowRecordList.Count - 1];
                        IFlowSys.IFowTask.SurveyStatus = SurveyStatusType.PlaybackStop;
                    }
                }
            }
        }


        //树状图节点改变颜色
        public void NodeChangeColor(string nodename)
        {
            // curnode is overwritten on each pass, so only the match under the last root node is
            // kept. The loops below need a node whose text equals strStationFlow to exist there.
            TreeNode curnode = null;
            List<TreeNode> checknodes = new List<TreeNode>();
            foreach (TreeNode fNode in this.treeView1.Nodes)
            {
                TreeNode curFnode = fNode;
                curnode = FindNode(curFnode, Properties.Resources.strStationFlow);
            }

            foreach (TreeNode node in curnode.Nodes)
            {
                checknodes.Add(node);
            }
            // Compares the full node text, suffix included. The matching line node is shown blue
            // and bold, and every other child is reset to the regular font.
            foreach (TreeNode node in checknodes)
            {
                if (node.Text.ToString() == nodename)
                {
                    node.ForeColor = Color.Blue;
                    node.NodeFont = new Font(new FontFamily(Properties.Resources.strMicrosoftYaHei), 10f, FontStyle.Bold);
                }
                else
                {
                    node.ForeColor = Color.Black;
                    node.NodeFont = new Font(Properties.Resources.strSimSun, 9, FontStyle.Regular);
                }
            }
        }
        /// <summary>
        /// The context menu opens only for line nodes and only after a manager is set. Its actions
        /// work on CurrentLine, not on the right-clicked node.
        /// </summary>
        private void TreeView1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node.Tag != null)
            {
                if (e.Button == MouseButtons.Right) // 单击鼠标右键，展开断面菜单
                {
                    if (e.Node.Tag.ToString() == "flow")
                    {
                        if (surveyLineManager != null)
                        {
                            contextMenuStrip1.Show(MousePosition.X, MousePosition.Y);
                        }
                    }
                }
            }
        }


        //数据获取
        private void tsmDataSegment_Click(object sender, EventArgs e)
        {
            // Range selection is refused while playback, a survey or a completed configuration is
            // active. The form is disposed in finally even if ShowDialog throws.
            if (this.surveyLineManager != null)
            {
                if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.Playbacking)
                {
                    MessageBox.Show(Resources.strDataIsBackPlay);
                    return;
                }
                if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.Surveying
                    || IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.ConfigCompleted)
                {
                    MessageBox.Show(Resources.strNotSupportLinesOperate);
                    return;
                }
                DataRangeSelectForm tmpdatarangeForm = new DataRangeSelectForm(surveyLineManager.CurrentLine);
                try
                {
                    tmpdatarangeForm.StartPosition = FormStartPosition.CenterScreen;
                    if (tmpdatarangeForm.ShowDialog() == DialogResult.OK)//如果查询的起止点不相等，则需要刷新图像
                    {
                        // Only in the stopped-playback state is the current line redrawn after a
                        // new range is chosen.
                        if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.PlaybackStop)
                        {
                            surveyLineManager.CurrentLine.RefreshInterface();
                        }
                    }
                }
                finally
                {
                    if (tmpdatarangeForm != null)
                    {
                        tmpdatarangeForm.Dispose();
                    }
                }
            }
            else
            {
                MessageBox.Show(Resources.strSurveyManageIsNull);
                return;
            }
        }

        //导出断面
        private void tsmSave_Click(object sender, EventArgs e)
        {
            SurveyLineDateSaveAs();
        }

        /// <summary>
        /// After a confirmation and a file dialog, writes a new survey file containing only the
        /// current line's raw PD0 records whose RTCTime falls within StartTime..EndTime, bounds
        /// included. For example, with start 10 and end 20, a record at 20 is kept and one at 21 is
        /// skipped.
        /// </summary>
        public void SurveyLineDateSaveAs()
        {
            if (MessageBox.Show(Resources.strSureToSave, Resources.strPromt, MessageBoxButtons.OKCancel, MessageBoxIcon.Information)
                == DialogResult.OK)
            {
                //处理save dlg.
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.Filter = Resources.strSurveyLineToBeFile;
                dlg.FilterIndex = 1;
                dlg.RestoreDirectory = true;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    if (dlg.CheckPathExists)
                    {
                        try
                        {
                            HSurveyLine des = new HSurveyLine(dlg.FileName);
                            bool created = des.CreateSurveyFile();
                            if (created)
                            {
                                //判删起始结束时间
                                //pd0
                                foreach (HPD0Info t in surveyLineManager.CurrentLine.OriHPD0RecordList)
                                {
                                    if (t.PD0VariableLeader.RTCTime < surveyLineManager.CurrentLine.StartTime)
                                        continue;
                                    if (t.PD0VariableLeader.RTCTime > surveyLineManager.CurrentLine.EndTime)
                                        continue;
                                    // Each record's raw bytes are written together with its
                                    // PinNum, narrowed to a byte.
                                    des.Surveyfile.Write(t.OriData, (byte)t.PinNum);
                                }
                            }
                            // The file is closed and cleared whether or not creation succeeded. An
                            // exception anywhere in this block only shows the failure message.
                            if (des.Surveyfile != null)
                            {
                                des.Surveyfile.Close();
                                des.Surveyfile = null;
                            }
                            MessageBox.Show(created ? Resources.strFileSaveCompleted : Resources.strFileSaveFailed);
                        }
                        catch (Exception)
                        {
                            MessageBox.Show(Resources.strFileSaveFailed);
                        }
                    }
                }
            }
        }



        #region 公共方法和自动生成代码
        /// <summary>
        /// Clears the line nodes and renames the root to the parent folder of the project path. For
        /// example, a path ending in Proj\Data gives the root the text Proj.
        /// </summary>
        public void Form_ProjectCreateCompleted()
        {
            treeView1.Nodes[0].Nodes[1].Nodes.Clear();
            string pathname = new System.IO.DirectoryInfo(IFlowSys.CurProjectPath).Parent.Name;
            this.treeView1.Nodes[0].Text = pathname;
            this.treeView1.Nodes[0].Expand();
        }

        /// <summary>
        /// A null manager is ignored. The handler is removed from the old manager before it is
        /// added to the new one, so only one manager raises line changes here and each change
        /// triggers a single rebuild.
        /// </summary>
        public void SetLineManager(HSurveyLineManager manager)
        {
            if (manager != null)
            {
                if (surveyLineManager != null)
                {
                    surveyLineManager.OnCurLineChange -= new Action<HSurveyLine>(SurveyLineManager_OnCurLineChange);
                }
                this.surveyLineManager = manager;
                surveyLineManager.OnCurLineChange += new Action<HSurveyLine>(SurveyLineManager_OnCurLineChange);
            }
        }

        //当前测线改变，刷新断面节点
        private void SurveyLineManager_OnCurLineChange(HSurveyLine obj)
        {
            int i = 0;
            selectedlineindex = 0;
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler(delegate
                {
                    this.treeView1.Nodes[0].Nodes[1].Nodes.Clear();
                    foreach (HSurveyLine t in surveyLineManager.Lines)
                    {
                        // If there is no current line, every line is skipped and the line list
                        // stays empty.
                        if (surveyLineManager.CurrentLine == null)
                            continue;

                        TreeNode newnode = new TreeNode();
                        // Each line node starts checked and gets two children tagged with the
                        // config resource strings. Those children carry the checkbox-hiding
                        // marker.
                        newnode.Checked = true;
                        newnode.Text = t.FileName.ToString() + Resources.strStationFlow;
                        newnode.Name = t.FileName.ToString() + Resources.strStationFlow;
                        newnode.Tag = "flow";
                        this.treeView1.Nodes[0].Nodes[1].Nodes.Add(newnode);

                        TreeNode testnode = new TreeNode();
                        testnode.Text = Resources.strFieldConfig;
                        testnode.Tag = Resources.strFieldConfig;
                        testnode.ImageIndex = 6;
                        newnode.Nodes.Add(testnode);

                        TreeNode datanode = new TreeNode();
                        datanode.Text = Resources.strPlaybackConfig;
                        datanode.Tag = Resources.strPlaybackConfig;
                        datanode.ImageIndex = 6;
                        newnode.Nodes.Add(datanode);

                        // Records the position of the current line among the rebuilt nodes. For
                        // example, with lines A, B and C and B current, the index becomes 1.
                        if (t.FileName == surveyLineManager.CurrentLine.FileName)
                        {
                            selectedlineindex = i;
                        }
                        i++;
                    }

                    this.treeView1.Nodes[0].Nodes[1].Expand();
                    if (this.treeView1.Nodes[0].Nodes[1].Nodes.Count > 0)
                    {
                        this.treeView1.Nodes[0].Nodes[1].Nodes[selectedlineindex].Expand();
                        this.treeView1.Nodes[0].Nodes[1].Nodes[selectedlineindex].NodeFont = new Font(new FontFamily(Resources.strMicrosoftYaHei), 10f, FontStyle.Bold);
                        this.treeView1.Nodes[0].Nodes[1].Nodes[selectedlineindex].ForeColor = Color.Blue;
                    }

                    // Config children of every non-current line are greyed. For the current line,
                    // ConfigCompleted greys only the playback config child, and Surveying greys
                    // both.
                    for (int index = 0; index < this.treeView1.Nodes[0].Nodes[1].Nodes.Count; index++)
                    {
                        if (index == selectedlineindex)
                        {
                            if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.ConfigCompleted)
                            {
                                this.treeView1.Nodes[0].Nodes[1].Nodes[index].Nodes[1].ForeColor = Color.Gray;
                            }
                            else if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.Surveying)
                            {
                                this.treeView1.Nodes[0].Nodes[1].Nodes[index].Nodes[0].ForeColor = Color.Gray;
                                this.treeView1.Nodes[0].Nodes[1].Nodes[index].Nodes[1].ForeColor = Color.Gray;
                            }
                        }
                        else
                        {
                            this.treeView1.Nodes[0].Nodes[1].Nodes[index].Nodes[0].ForeColor = Color.Gray;
                            this.treeView1.Nodes[0].Nodes[1].Nodes[index].Nodes[1].ForeColor = Color.Gray;
                        }
                    }
                }));
            }
        }

        //遍历确认是否存在该节点，返回该节点
        private TreeNode FindNode(TreeNode tnParent, string strValue)
        {
            if (tnParent == null) return null;
            if (tnParent.Text == strValue) return tnParent;
            if (tnParent.Nodes.Count == 0) return null;

            //当前所在层的父节点
            TreeNode tnLevel = tnParent;
            // tnLevel is always the parent of tnCurrent. Moving down sets it to the node being
            // entered.
            TreeNode tnCurrent = tnLevel.FirstNode;
            while (tnCurrent != null && tnCurrent != tnParent)
            {
                if (tnCurrent.Text == strValue)
                {
                    return tnCurrent;
                }

                //有子节点则进入下一层
                if (tnCurrent.Nodes.Count > 0)
                {
                    tnLevel = tnCurrent;
                    tnCurrent = tnCurrent.FirstNode;
                    continue;
                }

                //取下一节点
                if (tnCurrent != tnLevel.LastNode)
                {
                    tnCurrent = tnCurrent.NextNode;
                    continue;
                }

                //如果没有下一节点，则往回搜索
                while (tnCurrent != tnParent && tnCurrent == tnLevel.LastNode)
                {
                    tnCurrent = tnLevel;
                    tnLevel = tnLevel.Parent;
                }
                if (tnCurrent == tnParent)
                {
                    return null;
                }
                tnCurrent = tnCurrent.NextNode;
            }

            return null;
        }
        #endregion

        /// <summary>
        /// 隐藏节点上的checkbox控件
        /// </summary>
        /// <param name="tvw">要操作的treeview</param>
        /// <param name="node">要操作的treenode</param>
        private void HideCheckBox(TreeView tvw, TreeNode node)
        {
            #region
            TVITEM tvi = new TVITEM();
            tvi.mask = 8;
            tvi.hItem = node.Handle;
            tvi.state = 0;
            tvi.stateMask = 0xf000;
            SendMessage(tvw.Handle, 0x113F, IntPtr.Zero, ref tvi);
            #endregion
        }

        /// <summary>
        /// Fields are marshalled by position into the native structure, so their order and types
        /// must not change. CharSet.Auto matches the SendMessage import below.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 8, CharSet = CharSet.Auto)]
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

        #region "选中节点属性"
        private HSurveyLineManager surveyLineManager;
        /// <summary>
        /// Static, so every ProjectInfo instance shares it. It is reset to 0 at the start of each
        /// rebuild.
        /// </summary>
        private static int selectedlineindex = 0;

        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, ref TVITEM lParam);

        #endregion
    }
}
