/*
 * Implements the project tree handlers and menu actions for survey lines: guarding tree node
 * selection, opening the data segment dialog, exporting the current line to a new data file, and
 * adding a line data file. The handlers check the survey status from IFlowSys.IFowTask and a
 * non-null surveyLineManager before acting. Actions that finish in the Stop state close the play
 * form and reopen it with the current line. Before segmenting or saving, the current line's
 * BackPara is cloned into the task's ParaSet. Exceptions are reported through
 * IFlowSys.SendCurRunnningErrInfo, tagged with namespace, type and method name.
 */
using FCollector.Controls;
using FCollector.DataStruct;
using FCollector.Functions;
using System;
using System.Windows.Forms;

namespace FProjectTask
{
    public partial class ProjectInfo : BaseWindow
    {
        #region 事  件
        #region treeview事件
        /// <summary>
        /// 数据记录树形菜单选中前事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">数据</param>
        private void projectTreeView_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // 选择的节点
            string nodeName = e.Node.Text;
            // nodeName keeps the clicked text for the playback check below, while name may be
            // replaced by an ancestor line's text.
            string name = e.Node.Text;
            try
            {
                // 子节点换成所属测线节点
                if (name == (string)GetFieldConfigText())
                {
                    // A field configuration node sits one step below its line node, so the line
                    // text is read from the node returned by GetPrevNode.
                    name = (string)GetNodeText(GetPrevNode(e.Node));
                }
                else if (name == (string)GetPlaybackConfigText())
                {
                    // A playback configuration node sits two steps below its line node, so
                    // GetPrevNode is applied twice.
                    name = (string)GetNodeText(GetPrevNode(GetPrevNode(e.Node)));
                }

                // The line text is split on '.', so "A.B" gives ["A","B"]; the last part must
                // equal localized text 5322 and the first part is compared with the line's
                // FileName. With several dots, names[0] holds only the text before the first dot.
                string[] names = name.TrimEnd().Split('.');
                if (names[names.Length - 1] != (string)GetLocalizedText(5322))
                {
                    // Other nodes are allowed through and selectedFlag is left at its previous
                    // value.
                    return;
                }

                // 只能选中当前测线，不允许选其他
                if (names[0] != ((FSurveyLine)GetCurrentLine(surveyLineManager)).FileName)
                {
                    // selectedFlag is set to 1 whenever the selection is cancelled.
                    selectedFlag = 1;
                    e.Cancel = true;
                    return;
                }

                // 采集状态下（开始、暂停）不能选回放配置节点
                SurveyStatusType surveyStatus = GetSurveyStatus(IFlowSys.IFowTask);
                // While collecting, either started or paused, only the playback configuration node
                // is refused; the line node and field configuration node stay selectable.
                if (surveyStatus == SurveyStatusType.Pause || surveyStatus == SurveyStatusType.Start)
                {
                    if (nodeName == (string)GetPlaybackConfigText())
                    {
                        selectedFlag = 1;
                        e.Cancel = true;
                        return;
                    }
                }

                // Reached only when the selection is allowed, so the flag records that the
                // selection succeeded.
                selectedFlag = 0;
            }
            catch (Exception ex)
            {
                // The error tag is namespace, separator, full type name, separator, method name,
                // where the separator is localized text 3936. After an exception the selection is
                // not cancelled.
                string exNamespace = typeof(ProjectInfo).Namespace;
                string exTypeName = typeof(ProjectInfo).FullName;
                string exTm = System.Reflection.MethodInfo.GetCurrentMethod().Name;
                string errInfo = string.Concat(exNamespace, (string)GetLocalizedText(3936), exTypeName, (string)GetLocalizedText(3936), exTm);
                IFlowSys.SendCurRunnningErrInfo?.Invoke(errInfo, ex);
            }
        }
        #endregion

        #region 菜单按钮事件
        #region treeview菜单按钮事件

        /// <summary>
        /// 浏览测线详细数据菜单按钮事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">数据</param>
        private void tsmDataSegment_Click(object sender, EventArgs e)
        {
            // 当前没有测线任务，直接退出
            if (null == surveyLineManager)
            {
                ShowMessage(GetSurveyManageNullText());
                return;
            }

            // 数据回放状态
            if (GetSurveyStatus(IFlowSys.IFowTask) == SurveyStatusType.Playback)
            {
                // Segmenting is refused during playback and while collecting, so the dialog only
                // opens when stopped or in another non-collecting state.
                ShowMessage(GetDataBackPlayText());
                return;
            }

            // 判断当前是否处于采集状态（开始、暂停）
            if (GetSurveyStatus(IFlowSys.IFowTask) == SurveyStatusType.Pause ||
                GetSurveyStatus(IFlowSys.IFowTask) == SurveyStatusType.Start)
            {
                ShowMessage(GetNotSupportLinesText());
                return;
            }

            // 如果是共用的，那么给另外一个赋值
            IFlowSys.IFowTask.ParaSet = (ParaSet)((FSurveyLine)GetCurrentLine(surveyLineManager)).BackPara.Clone();

            // The dialog gets the current line object itself, so edits it makes act on that line.
            FSurvey.Controls.DataSegment dataSegment = new FSurvey.Controls.DataSegment((FSurveyLine)GetCurrentLine(surveyLineManager));
            try
            {
                dataSegment.StartPosition = FormStartPosition.CenterScreen;
                // ShowDialog blocks until the user closes the dialog, so the result check below
                // sees the final DialogResult.
                dataSegment.ShowDialog();

                // The play form is refreshed only if the user confirmed and the task is still
                // stopped.
                if (dataSegment.DialogResult == DialogResult.OK &&
                    GetSurveyStatus(IFlowSys.IFowTask) == SurveyStatusType.Stop)
                {
                    // 将测线对象重新添加到界面中
                    ShowOrClosePlayForm?.Invoke(null, false);
                    // Closing with null first and then reopening with the line forces the play
                    // form to rebuild from the updated line.
                    ShowOrClosePlayForm?.Invoke((FSurveyLine)GetCurrentLine(surveyLineManager), true);
                }
            }
            // 最后清除掉
            finally
            {
                if (null != dataSegment)
                {
                    // Disposal runs even if ShowDialog or the refresh throws; a modal form is not
                    // disposed automatically on close.
                    dataSegment.Dispose();
                }
            }
        }

        /// <summary>
        /// 另存原始数据文件菜单按钮事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">数据</param>
        private void tsmSaveAs_Click(object sender, EventArgs e)
        {
            // 如果是共用的，那么给另外一个赋值
            IFlowSys.IFowTask.ParaSet = (ParaSet)((FSurveyLine)GetCurrentLine(surveyLineManager)).BackPara.Clone();
            // Save As uses the per-record export, which writes the raw records without a parameter
            // block.
            this.SurveyLineDateSaveAs1();
        }
        #endregion
        #endregion

        /// <summary>
        /// 存储新的pd0文件
        /// </summary>
        public void SurveyLineDateSaveAs()
        {
            // Nothing is written unless the user confirms the prompt and then picks a file.
            if (MessageBox.Show((string)GetConfirmSaveText(),
                (string)GetPromptCaption(),
                MessageBoxButtons.OKCancel,
                MessageBoxIcon.Information) != DialogResult.OK)
            {
                return;
            }

            SaveFileDialog save = new SaveFileDialog();
            save.Filter = (string)GetFileFilterFormat();
            save.FilterIndex = 1;
            save.RestoreDirectory = true;

            if (save.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            if (!save.CheckPathExists)
            {
                return;
            }

            try
            {
                FSurveyFile surveyFile = null;

                // 保存主路径
                string masterFilePath = save.FileName;

                // When SaveSurveyFile returns false, surveyFile stays null, nothing is written,
                // and the failure message appears.
                bool saved = SaveSurveyFile(surveyLineManager, masterFilePath);
                // The surveyFile to write into is taken from the manager after SaveSurveyFile
                // succeeds.
                if (saved)
                {
                    // The collector holds a cloned line so the current line's records are rebuilt
                    // without changing the displayed line.
                    FlowRecordCollector collector = new FlowRecordCollector();
                    surveyFile = (FSurveyFile)GetCurrentSurveyFile(surveyLineManager);

                    // 新创建的线段
                    collector.tempLine = (FSurveyLine)CloneSurveyLine(GetCurrentLine(surveyLineManager));

                    // 只有1区平均数
                    collector.tempLine.AverNum = 1;

                    // 先清空
                    ClearFlowInfos(collector.tempLine.iFlowRecordList);
                    // Each original record is fed through AddFlowRecord after iFlowRecordList is
                    // cleared, which rebuilds the cloned line's processed list with AverNum set to
                    // 1.
                    collector.tempLine.OriFlowRecordList.ForEach(collector.AddFlowRecord);

                    // 存储文件
                    int flowIndex = 0;
                    // The ping limits are 1-based and inclusive, so Min 1 and Max 100 give indices
                    // 0 to 99 and 100 records. These limits come from IFlowSys, not from the line.
                    for (int i = IFlowSys.DS_PingMinNum - 1; i < IFlowSys.DS_PingMaxNum; i++)
                    {
                        // flowIndex advances only when TryGetFlowData succeeds, so it counts the
                        // records that produced flow data. The record is written in either case.
                        if (TryGetFlowData(collector.tempLine.iFlowRecordList[i], flowIndex, 0, 0))
                        {
                            flowIndex++;
                        }
                        // Records are written in ping order, and the parameter set comes after all
                        // of them.
                        WriteFlowInfo(surveyFile, collector.tempLine.iFlowRecordList[i]);
                    }

                    // 参数
                    WriteParamSet(surveyFile, IFlowSys.IFowTask.ParaSet);
                }

                if (null != surveyFile)
                {
                    // The file is closed only when it was opened, which is only on success; the
                    // reference is then cleared.
                    CloseBinaryFile(surveyFile);
                    surveyFile = null;
                }

                ShowMessage(saved ? GetFileSaveSuccessText() : GetFileSaveFailedText());
            }
            catch (Exception mex)
            {
                string exNamespace = typeof(ProjectInfo).Namespace;
                string exTypeName = typeof(ProjectInfo).FullName;
                string exTm = System.Reflection.MethodInfo.GetCurrentMethod().Name;
                string errinfo = string.Concat(exNamespace, (string)GetLocalizedText(3936), exTypeName, (string)GetLocalizedText(3936), exTm);
                IFlowSys.SendCurRunnningErrInfo?.Invoke(errinfo, mex);
                // After the error is reported, the user also sees the failure message.
                ShowMessage(GetFileSaveFailedText());
            }
        }

        /// <summary>
        /// 另存原始数据文件菜单按钮事件，将原始记录逐条存储
        /// </summary>
        public void SurveyLineDateSaveAs1()
        {
            if (MessageBox.Show((string)GetConfirmSaveText(),
                (string)GetPromptCaption(),
                MessageBoxButtons.OKCancel,
                MessageBoxIcon.Information) != DialogResult.OK)
            {
                return;
            }

            SaveFileDialog save = new SaveFileDialog();
            save.Filter = (string)GetFileFilterFormat();
            save.FilterIndex = 1;
            save.RestoreDirectory = true;

            if (save.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            if (!save.CheckPathExists)
            {
                return;
            }

            try
            {
                FSurveyFile surveyFile = null;

                // 保存主路径
                string masterFilePath = save.FileName;

                bool saved = SaveSurveyFile(surveyLineManager, masterFilePath);
                if (saved)
                {
                    // Unlike SurveyLineDateSaveAs, this writes the original records directly, with
                    // no reprocessing and no parameter set.
                    surveyFile = (FSurveyFile)GetCurrentSurveyFile(surveyLineManager);
                    FSurveyLine currentSurveyLineInfo = (FSurveyLine)GetCurrentLine(surveyLineManager);

                    // 存储文件
                    for (int j = currentSurveyLineInfo.DS_PingMinNum - 1; j < currentSurveyLineInfo.DS_PingMaxNum; j++)
                    {
                        WriteFlowInfo(surveyFile, currentSurveyLineInfo.OriFlowRecordList[j]);
                    }
                }

                if (null != surveyFile)
                {
                    CloseBinaryFile(surveyFile);
                    surveyFile = null;
                }

                ShowMessage(saved ? GetFileSaveSuccessText() : GetFileSaveFailedText());
            }
            catch (Exception mex)
            {
                string exNamespace = typeof(ProjectInfo).Namespace;
                string exTypeName = typeof(ProjectInfo).FullName;
                string exTm = System.Reflection.MethodInfo.GetCurrentMethod().Name;
                string errinfo = string.Concat(exNamespace, (string)GetLocalizedText(3936), exTypeName, (string)GetLocalizedText(3936), exTm);
                IFlowSys.SendCurRunnningErrInfo?.Invoke(errinfo, mex);
                ShowMessage(GetFileSaveFailedText());
            }
        }

        /// <summary>
        /// 根据校准号获取A/D/P参数
        /// </summary>
        /// <param name="PinSNum">校准号</param>
        /// <returns></returns>
        private ADPInfo GetADPInfoByPinSNum(int PinSNum)
        {
            try
            {
                // The search is linear over the original records and returns the first record
                // whose fixed-leader ping count, parsed as an integer, equals the argument.
                foreach (iFlowInfo flowinfo in ((FSurveyLine)GetCurrentLine(surveyLineManager)).OriFlowRecordList)
                {
                    if (ParseInt(GetPingCount(GetFixedLeader(GetOriginalAdpData(flowinfo)))) == PinSNum)
                    {
                        return (ADPInfo)GetOriginalAdpData(flowinfo);
                    }
                }
            }
            catch (Exception mex)
            {
                string exNamespace = typeof(ProjectInfo).Namespace;
                string exTypeName = typeof(ProjectInfo).FullName;
                string exTm = System.Reflection.MethodInfo.GetCurrentMethod().Name;
                string errinfo = string.Concat(exNamespace, (string)GetLocalizedText(3936), exTypeName, (string)GetLocalizedText(3936), exTm);
                IFlowSys.SendCurRunnningErrInfo?.Invoke(errinfo, mex);
            }

            // Null is returned when no record matches or when parsing or lookup throws.
            return null;
        }
        #endregion

        #region 方  法
        /// <summary>
        /// 添加测线数据文件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">数据</param>
        private void newLine_Click(object sender, EventArgs e)
        {
            // 当前没有测线任务，直接退出
            if (null == surveyLineManager)
            {
                ShowMessage(GetSurveyManageNullText());
                return;
            }

            // 采集或回放状态下不支持添加
            if (GetSurveyStatus(IFlowSys.IFowTask) == SurveyStatusType.Pause ||
                GetSurveyStatus(IFlowSys.IFowTask) == SurveyStatusType.Start ||
                GetSurveyStatus(IFlowSys.IFowTask) == SurveyStatusType.Playback)
            {
                // Adding is refused while collecting or during playback.
                ShowMessage(GetNotSupportLinesText());
                return;
            }

            int tempNum;

            // 选中数据文件to数据集文件
            string tempPath = this.SelectPD0FileDialog(out tempNum);
            // SelectPD0FileDialog returns an empty string when nothing was chosen, and then
            // AddLinesFile is skipped along with tempNum.
            if (string.Empty != tempPath)
            {
                this.AddLinesFile(tempPath, tempNum);
            }

            // The play form is refreshed only in the Stop state, and the refresh happens even when
            // no file was added.
            if (GetSurveyStatus(IFlowSys.IFowTask) != SurveyStatusType.Stop)
            {
                return;
            }

            // 将测线对象重新添加到界面中
            ShowOrClosePlayForm?.Invoke(null, false);
            // As in segmenting, closing and reopening the play form shows the current line after
            // the add.
            ShowOrClosePlayForm?.Invoke((FSurveyLine)GetCurrentLine(surveyLineManager), true);
        }
        #endregion
    }
}
