/*
 * Handles the project tree and menu events of the project window. It loads a line file into the
 * tree, removes a line, blocks selection of certain nodes, copies checkbox states onto
 * surveyLineManager, and hides checkboxes on deep nodes with a native tree message. Loading ends
 * in DS_PingNumReset, which sets the ping range on IFlowSys from the first entry of
 * surveyLineManager. Deletion reads measureName and lineName, and selection reads
 * surveyLineManager[0]. Errors caught in those two handlers go to IFlowSys.SendCurRunnningErrInfo
 * when a handler is attached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Reflection;

using FCollector.Functions;
using FCollector;
using FSurveyLib;
using FCollector.Controls;
using FCollector.DataStruct;



namespace FVerticalVelocity
{
    public partial class FVerticalProjectInfo : FCollector.Controls.BaseWindow
    {
        #region 1.加载fFlowProject工程
        private void addLine_Click(object sender, EventArgs e)//"加载计划"
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.InitialDirectory = HCollector.DataSturct.HiMaxSys.ProjectsDirectoy;
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                //获取计划的绝对路径
                string dlgFileName = dlg.FileName;

                //加载工程工作区数据
                FSurveyLibAPI.LoadLine(dlg.FileName).CopySrvLineData(FCollector.DataStruct.HiMaxSys.ProjectsDirectoy, true);

                //添加计划
                TreeNode tn = new TreeNode();
                tn.Checked = false;
                // The new node's suffix is the current child count, so the first loaded line
                // becomes ProjectManager + "0", the next ProjectManager + "1". CheckBox_Click maps
                // ProjectManager + i back to surveyLineManager[i].
                int count = this.projectTreeView.Nodes[0].Nodes[1].Nodes.Count;
                tn.Name = FCollector.DataStruct.HiMaxSys.ProjectManager + count.ToString();
                tn.Text = FCollector.DataStruct.HiMaxSys.ProjectManager + count.ToString();
                this.projectTreeView.Nodes[0].Nodes[1].Nodes.Add(tn);

                TreeNode planNode = new TreeNode();
                // The child's text is the full selected path plus ".PlanManager", which
                // BeforeSelect later splits on '.' and ' '.
                planNode.Name = dlgFileName + "." + "PlanManager";
                planNode.Text = dlgFileName + "." + "PlanManager";
                tn.Nodes.Add(planNode);

                // The ping range is rebuilt from surveyLineManager[0], not from the line just
                // added.
                DS_PingNumReset();
            }
        }
        #endregion


        #region 2.删除计划
        private void tsbDelLine_Click(object sender, EventArgs e)
        {
            int index;
            TreeNode root = this.projectTreeView.Nodes[0].Nodes[1];
            // The tree node is removed by its key before the file and the array are touched, so it
            // is already gone if the deletion below fails.
            root.Nodes[this.measureName].Remove();
            try
            {
                // The path is built by plain concatenation, so ProjectsDirectoy needs a trailing
                // separator for lineName to land inside it.
                string delFileName = FCollector.DataStruct.HiMaxSys.ProjectsDirectoy + this.lineName;
                File.Delete(delFileName);

                for (index = 0; index < surveyLineManager.Length; index++)
                {
                    // Each match is removed by copying the array into a List, dropping that index
                    // and storing a new, shorter array.
                    if (((FCollector.DataStruct.FSurveyLine)surveyLineManager[index]).FileName == lineName)
                    {
                        List<FSurveyLine> alist = surveyLineManager.ToList<FSurveyLine>();
                        alist.RemoveAt(index);
                        surveyLineManager = alist.ToArray();
                    }
                }
            }
            catch (Exception err)
            {
                // The error tag has the form "namespace:fullname:method", the same format
                // BeforeSelect sends.
                string title = MethodBase.GetCurrentMethod().DeclaringType.Namespace;
                string fullname = MethodBase.GetCurrentMethod().DeclaringType.FullName;
                string methodName = MethodBase.GetCurrentMethod().Name;
                string methodStatus = title + ":" + fullname + ":" + methodName;
                IFlowSys.SendCurRunnningErrInfo?.Invoke(methodStatus, err);
            }
        }
        #endregion

        /// <summary>
        /// Maps a plan folder node or a phase-correction file node to the ancestor whose text names
        /// the line, then may cancel the selection. selectedFlag becomes 1 when the selection is
        /// cancelled and 0 when it is allowed. Any other node leaves the flag unchanged.
        /// </summary>
        private void projectTreeView_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            string filename = e.Node.Text;
            string pathname = e.Node.Text;
            string[] strArr;
            string[] nameArr;

            try
            {
                //如果当前要切换的是计划文件夹, 那么取其上级节点
                if (pathname == "MeasurementPlans")
                {
                    pathname = e.Node.Parent.Text;
                }
                else if (pathname == IFlowSys.MagnecticPhaseCorrecFile)
                {
                    pathname = e.Node.Parent.Parent.Text;
                }

                // For example, "A.B.pldb.PlanManager" splits into four parts with "pldb" third, so
                // it qualifies, and nameArr[0] is "A". A space also counts as a separator in
                // strArr but not in nameArr.
                strArr = pathname.Split('.', ' ');
                nameArr = pathname.Split('.');
                if (strArr.Length > 3 && strArr[2] == "pldb")
                {
                    // Selecting the node of the first entry in surveyLineManager is always
                    // refused.
                    if (nameArr[0] == ((FSurveyLine)this.surveyLineManager[0]).FileName)
                    {
                        selectedFlag = 1;
                        e.Cancel = true;
                        return;
                    }
                    // During MagPhaReset or MagPhaCorrect, the correction file node itself is
                    // refused. filename still holds the clicked node's own text, while pathname
                    // may hold an ancestor's.
                    if (IFlowSys.IFowTask == SurveyStatusType.MagPhaReset || IFlowSys.IFowTask == SurveyStatusType.MagPhaCorrect)//相位校正
                    {
                        if (filename == IFlowSys.MagnecticPhaseCorrecFile)
                        {
                            selectedFlag = 1;
                            e.Cancel = true;
                            return;
                        }
                    }
                    selectedFlag = 0;
                }
            }
            catch (Exception err)
            {
                string title = MethodBase.GetCurrentMethod().DeclaringType.Namespace;
                string fullname = MethodBase.GetCurrentMethod().DeclaringType.FullName;
                string methodName = MethodBase.GetCurrentMethod().Name;
                string methodStatus = title + ":" + fullname + ":" + methodName;
                IFlowSys.SendCurRunnningErrInfo?.Invoke(methodStatus, err);
            }
        }

        private void tsmDataSegment_Click(object sender, EventArgs e)
        {

        }


        private void tsmSaveAs_Click(object sender, EventArgs e)
        {

        }

        private void newLine_Click(object sender, EventArgs e)
        {

        }

        private void deleteLine_Click1(object sender, EventArgs e)
        {

        }
        private void tsmAverage_Click(object sender, EventArgs e)
        {

        }

        private void tsmOperaReset_Click(object sender, EventArgs e)
        {
        }
        private void tsmiMBDetect_Click(object sender, EventArgs e)
        {
        }

        private void CheckBox_Click(object sender, TreeViewEventArgs e)
        {

            int index;

            // Untagged nodes are ignored, which also avoids calling ToString on null.
            if (e.Node.Tag == null)
            {
                return;
            }
            if (e.Node.Tag.ToString() == "工程文件")
            {
                // Only nodes tagged "工程文件" are synced: node text ProjectManager + i sets IsSelect
                // on surveyLineManager[i] to the node's check state.
                for (index = 0; index < surveyLineManager.Length; index++)
                {
                    if (e.Node.Text == FCollector.DataStruct.HiMaxSys.ProjectManager + index.ToString())
                    {
                        ((FCollector.DataStruct.FSurveyLine)surveyLineManager[index]).IsSelect = e.Node.Checked;
                    }
                }
            }
        }

        #region 3.给测线元数据重新赋值

        void DS_PingNumReset()
        {
            // With lines present, the range runs from 1 to the first line's record count; for
            // example, 250 records give 1..250. Without an array or a first entry, the range falls
            // back to 1..2.
            if (surveyLineManager != null && surveyLineManager[0] != null)
            {
                IFlowSys.DS_PingMinNum = 1;
                IFlowSys.DS_PingMaxNum = ((FSurveyLine)surveyLineManager[0]).iFlowRecordList.Count();
            }
            else
            {
                IFlowSys.DS_PingMinNum = 1;
                IFlowSys.DS_PingMaxNum = 2;
            }

        }
        #endregion


        #region 数据加载进度展示
        /// <summary>
        /// Both values are stored in fields first. Only a call from a worker thread then runs ec on
        /// the UI thread; a call made on the UI thread just stores the values.
        /// </summary>
        private void ShowLoadingInfo(int arg1, int arg2)
        {
            this.arg1 = arg1;
            this.arg2 = arg2;
            if (this.InvokeRequired)
            {
                EventHandler eh = new EventHandler(ec);
                Invoke(eh);
            }
        }
        #endregion





        #region TreeNoe CheckBox IsShow
        private void treeView_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            // Nodes at level 6, six steps below the root, get their checkbox hidden before default
            // drawing proceeds.
            if (e.Node.Level == 6)
            {
                HideCheckBox(projectTreeView, e.Node);
            }
            e.DrawDefault = true;
        }

        private void HideCheckBox(TreeView tvw, TreeNode node)
        {
            // Clearing the item's state-image bits removes its checkbox image; the constants
            // follow the Win32 tree-view values named beside them.
            TVITEM tvi = new TVITEM();
            tvi.hItem = node.Handle;
            tvi.mask = 8;//TVIF_STATE
            tvi.stateMask = 0xF000;//TVIS_STATEIMAGEMASK
            tvi.state = 0;//INDEXTOSTATEIMAGEMASK(0)
            SendMessage(tvw.Handle, 0x113F, IntPtr.Zero, ref tvi);//TVM_SETITEMW
        }
        #endregion


        private void ProjectInfo_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Detaching here stops OnCheckedLineName from calling UpdateLineCheckedStatus on a
            // closed window.
            IFlowSys.OnCheckedLineName -= UpdateLineCheckedStatus;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
