/*
 * Provides the project window's handlers for closing, device-setup results, moving-bed detection,
 * tree-node checking and drawing, progress display and disposal. Moving-bed detection is the
 * longest path: it reads the current line's summary result and hands a clone of its parameters to
 * a detection dialog. On OK it copies the moving-bed fields back, then rebuilds the record tree,
 * header and play form for that line. On Yes it only copies those fields back. The project tree's
 * checkbox handling and drawing both act on the same projectTreeView.
 */
using FCollector.Controls;
using FCollector.DataStruct;
using FCollector.Functions;
using FSurveyLib;
using ShareResource;
using System;
using System.Linq;
using System.Windows.Forms;

namespace FProjectTask
{
    public partial class ProjectInfo : BaseWindow
    {
        private void ProjectInfo_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Detaching on close stops IFlowSys from calling UpdateLineCheckedStatus on this form
            // after it has closed.
            IFlowSys.OnCheckedLineName -= UpdateLineCheckedStatus;
        }
        public void InitTreeViewNode()
        {
            TreeNode node = projectTreeView.Nodes[0];
            node.Text = "司钻记录";

        }

        /// <summary>
        /// 处理设备设置窗体的结果
        /// </summary>
        private void HandleSetupDialogDeviceResult(SetupDialog form, bool isValid)
        {
            if (isValid)
            {
                //关闭并连接设备
                CloseAndDeviceConn?.Invoke(true);
            }
            else
            {
                // On No the setup form is brought back to the front instead of exiting, and any
                // error doing so is ignored.
                DialogResult result = MessageBox.Show(LibStrDic.Str("提示是否退出数据采集"), LibStrDic.Str("等待用户提示信息"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if(result == DialogResult.Yes)
                {
                    //退出数据采集
                    CloseAndDeviceConn?.Invoke(false);
                }
                else
                {
                    //重新显示设置窗体
                    try
                    {
                        if (form != null && !form.IsDisposed)
                        {
                            form.BringToFront();
                            form.Focus();
                        }
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// 动床检测
        /// </summary>
        private void tsmiMBDetect_Click(object sender, EventArgs e)
        {
            if (surveyLineManager == null)
            {
                MessageBox.Show(LibStrDic.Str("测流桥底值判读未打开工程文件，无法进行判读"));
                return;
            }
            // The checks run in order: replay is refused, then paused or in-progress surveys are
            // refused, and any other status goes on to detection.
            SurveyStatusType status = IFlowSys.IFowTask.SurveyStatus;
            if (status == SurveyStatusType.回放)
            {
                MessageBox.Show(LibStrDic.Str("测流桥底值判读没有有效断面，不能判读流桥数据"));
                return;
            }
            if (status == SurveyStatusType.暂停 || status == SurveyStatusType.测验中)
            {
                MessageBox.Show(LibStrDic.Str("测流桥底值判读导航数据采集未结束"));
                return;
            }

            FSurveyLine line = surveyLineManager.CurrentLine;
            // The dialog works on a clone, and only the moving-bed fields below are copied back to
            // line.BackPara, on OK or Yes.
            ParaSet ps = (ParaSet)line.BackPara.Clone();
            ResultData resd = line.summaryResult.result;
            //构造需要的数值对象
            BoatPara boatPara = new BoatPara(resd.Vboat, resd.DirVboat, resd.Distrack, resd.BottomPosTrack, resd.GGAPosTrack, resd.VTGPosTrack, resd.NonePosTrack, resd.Disline, resd.VboatMean, resd.Drtrack, resd.Direction);
            BasePara basePara = new BasePara(resd.Hmean, resd.Dtop, resd.Dbottom, resd.Angle, resd.StartCell, resd.CellNum, resd.CellNumH, resd.CurTime, resd.StartTime, resd.Time, resd.Vearth, resd.Vgps, resd.Vvtg, resd.Vflow, resd.ReVflow,resd.Hbeam,resd.HVert,resd.HDepth);
            using (FSurvey.Controls.MovingBedDetect mbd = new FSurvey.Controls.MovingBedDetect(ps, boatPara, basePara))
            {
                mbd.ShowDialog();
                if (mbd.DialogResult == DialogResult.OK)
                {
                    line.BackPara.GGA_Exist = mbd.BackPara.GGA_Exist;
                    line.BackPara.MB_Flag = mbd.BackPara.MB_Flag;
                    line.BackPara.MB_Method = mbd.BackPara.MB_Method;
                    line.BackPara.MB_VMean_Method = mbd.BackPara.MB_VMean_Method;
                    // A new four-element array is built so the line does not hold the dialog's
                    // array, which must have at least four entries.
                    line.BackPara.MB_VMean = new float[4] { mbd.BackPara.MB_VMean[0], mbd.BackPara.MB_VMean[1], mbd.BackPara.MB_VMean[2], mbd.BackPara.MB_VMean[3] };
                    //取消当前断面选择情况
                    surveyLineManager.OnCurLineChange -= SurveyLineManager_OnCurLineChange;
                    // IsShow is cleared first so the following block always runs and marks the
                    // line shown again.
                    line.IsShow = false;
                    int treeIndex = 0;
                    if (!line.IsShow)
                    {
                        line.IsShow = true;
                        // The task takes its own clone of the updated parameters, which later
                        // supplies CurRefer.
                        IFlowSys.IFowTask.ParaSet = (ParaSet)line.BackPara.Clone();
                        //切换的断面iFlowRecordList写入
                        foreach (iFlowInfo info in line.iFlowRecordList)
                        {
                            if (info.IsRecord)
                            {
                                // treeIndex counts only the records that were actually added to the
                                // tree, so the tree positions stay dense when some records are
                                // skipped.
                                if (UpdateRecordTreeView(info, treeIndex, 0, 0))
                                    treeIndex++;
                            }
                        }

                    }
                    //显示最后一个有效值
                    if (line.DataCount > 0)
                    {
                        // The last valid record is at DataCount - 1; with 5 records it is index 4.
                        iFlowInfo info = line.iFlowRecordList[line.DataCount - 1];
                        UpdateHeadInfo(line, info, false);

                        surveyLineManager.OnCurLineChange += SurveyLineManager_OnCurLineChange;
                        IsSelfCreated = true;
                        line.CurIflowInfo = info;
                    }

                    //重新计算测流结果
                    IFlowSys.IFowTask.CurRefer = (ReferType)IFlowSys.IFowTask.ParaSet.Reference;

                    // In the passed state the play form is closed first and then reopened for this
                    // line; otherwise it is only opened.
                    if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.通过)
                        ShowOrClosePlayForm?.Invoke(null, false);
                    ShowOrClosePlayForm?.Invoke(line, true);
                }
                else if (mbd.DialogResult == DialogResult.Yes)
                {
                    //仅修改数据
                    line.BackPara.GGA_Exist = mbd.BackPara.GGA_Exist;
                    // The Yes result copies the same five fields as OK, but leaves the tree,
                    // header and play form unchanged.
                    line.BackPara.MB_Flag = mbd.BackPara.MB_Flag;
                    line.BackPara.MB_Method = mbd.BackPara.MB_Method;
                    line.BackPara.MB_VMean_Method = mbd.BackPara.MB_VMean_Method;
                    line.BackPara.MB_VMean = new float[4] { mbd.BackPara.MB_VMean[0], mbd.BackPara.MB_VMean[1], mbd.BackPara.MB_VMean[2], mbd.BackPara.MB_VMean[3] };
                }
            }
        }
        /// <summary>
        /// treeView点击事件
        /// </summary>
        /// <param name="e"></param>
        private void CheckBox_Click(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Tag == null)
                return;
            // Only nodes whose Tag matches the localized text 210 are handled, and such a node
            // needs a first child for the name check.
            if (e.Node.Tag.ToString() != GetLocalizedText(210))
                return;
            for (int i = 0; i < surveyLineManager.Lines.Length; i++)
            {
                FSurveyLine line = surveyLineManager.Lines[i];
                // Every line whose file name plus localized suffix 4782 equals the first child's
                // text takes the node's checked state, so duplicate names are all set.
                if (e.Node.FirstNode.Text == line.FileName + GetLocalizedText(4782))
                {
                    line.IsSelect = e.Node.Checked;
                }
            }
        }


        /// <summary>
        /// 重置当前断面的DS Ping范围
        /// </summary>
        private void DS_PingNumReset()
        {
            if (surveyLineManager == null)
                return;
            FSurveyLine line = surveyLineManager.CurrentLine;
            if (line == null || line.IsSubsection)
                return;
            line.DS_PingMinNum = 1;
            // The range is 1-based and covers all records; with 120 records it becomes 1 to 120.
            line.DS_PingMaxNum = line.iFlowRecordList.Count;
        }

       

        void ShowLoadingInfo(int progressValue, int maximumValue)
        {
            // Nothing is shown before the window handle exists, because Invoke needs it.
            if (this.IsHandleCreated)
            {
                EventHandler handler = delegate
                {
                    //为了仅显示mainform，不让其余窗体显示
                    FormManager.AddOnlyForm(this.GetType(), this, progressValue == 0 ? false : true, maximumValue); 
                };
                // Invoke runs the update synchronously on the UI thread, so callers on other
                // threads wait for it.
                this.Invoke(handler);
            }
        }
        /// <summary>
        /// treeView绘制节点，隐藏指定节点的checkbox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void treeView_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            // Only nodes with image index 6 lose their checkbox.
            if (e.Node.ImageIndex == 6)
            {
                HideCheckBox(projectTreeView, e.Node);
            }
            // Default drawing is kept, so the system paints the node after its checkbox state has
            // been changed.
            e.DrawDefault = true;
        }

        /// <summary>
        /// 隐藏treeview节点的checkbox
        /// </summary>
        /// <param name="tvw">TreeView控件</param>
        /// <param name="node">TreeNode节点</param>
        public void HideCheckBox(TreeView tvw, TreeNode node)
        {
            // The item is addressed by the node's native handle, and the masked state bits are set
            // to zero through a message sent to the tree's handle.
            TVITEM tvi = new TVITEM();
            tvi.hItem = node.Handle;
            tvi.mask = 8;
            tvi.stateMask = 61440;
            tvi.state = 0;
            SendMessage(tvw.Handle, 4415, IntPtr.Zero, ref tvi);
        }

        protected override void Dispose(bool disposing)
        {
            // The designer components are disposed only on an explicit dispose, not during
            // finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
