/*
 * Handles the project tree's actions on a survey line: deleting it, averaging its measurements,
 * and restoring its original records. Except for the first delete handler, each handler refuses to
 * act during playback, and averaging and reset also refuse while recording, based on the status in
 * IFlowSys.IFowTask. When the current line changes or its records are rebuilt, flow data is
 * recomputed record by record, the line summary is refreshed from the last record, and the play
 * form is reopened through ShowOrClosePlayForm. Deletion failures go to
 * IFlowSys.SendCurRunnningErrInfo and are not rethrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using FCollector.DataStruct;
using FCollector.Functions;

namespace FProjectTask
{
    public partial class ProjectInfo : FCollector.Controls.BaseWindow
    {
        /// <summary>
        /// 删除测线数据回调方法
        /// </summary>
        private void deleteLine_Click(object sender, EventArgs e)
        {
            // Declining returns at once. On Yes, the node at measureIndex under the root's second
            // child is removed first, and only then is the file deleted.
            if (MessageBox.Show((string)GetDeleteText(), GetStringTipText(), MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                projectTreeView.Nodes[0].Nodes[1].Nodes[measureIndex].Remove();
            }
            else
                return;

            try
            {
                // The path is the project path, localized text 3738 and the trimmed line name,
                // concatenated with no separator added here.
                File.Delete(string.Concat(GetCurrentProjectPath(), GetLocalizedText(3738), lineName.Trim()));
            }
            catch (Exception ex)
            {
                // A label of namespace, full class name and method name is built by reflection to
                // tell the error callback where the failure happened.
                string nameSpaceName = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Namespace;
                string currClassName = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
                string funcName = System.Reflection.MethodInfo.GetCurrentMethod().Name;
                string temLogInfo = nameSpaceName + "." + currClassName + "." + funcName;
                IFlowSys.SendCurRunnningErrInfo?.Invoke(temLogInfo, ex);
            }
        }

        private void deleteLine_Click1(object sender, EventArgs e)
        {
            // Deletion is blocked during playback before any confirmation is asked.
            if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.PlayBack)
            {
                MessageBox.Show((string)GetDataBackPlayText());
                return;
            }
            if (MessageBox.Show((string)GetDeleteText(), GetStringTipText(), MessageBoxButtons.YesNo) == DialogResult.Yes)
            {

                try
                {
                    FSurveyLine[] SurveyLineList = surveyLineManager.Lines;
                    FSurveyLine nextLine = null;

                    if (SurveyLineList != null && SurveyLineList.Length > 0)
                    {
                        for (int fileIndex = 0; fileIndex < SurveyLineList.Length; fileIndex++)
                        {
                            // A replacement is chosen only when the matched line is also the
                            // current line. Deleting a line that is not current leaves nextLine
                            // null and goes straight to deletion.
                            if (SurveyLineList[fileIndex].FileName + GetLocalizedText(234) == lineName.Trim() &&
                                surveyLineManager.CurrentLine.FileName == SurveyLineList[fileIndex].FileName)
                            {
                                // When the current line is the only line, the survey manager is
                                // closed through SendSurveyManageClose and the method returns
                                // without deleting anything.
                                if (SurveyLineList.Length <= 1)
                                {
                                    SendSurveyManageClose?.Invoke();
                                    return;
                                }
                                // Deleting the last line switches to the one before it, and any
                                // other position switches to the last line. With three lines,
                                // deleting index 2 selects index 1, and deleting index 0 selects
                                // index 2.
                                if (fileIndex == SurveyLineList.Length - 1)
                                    nextLine = SurveyLineList[fileIndex - 1];
                                else
                                    nextLine = SurveyLineList[SurveyLineList.Length - 1];
                                break;
                            }
                        }
                    }

                    if (nextLine != null)
                    {
                        // The task's parameter set is replaced with a clone of the next line's
                        // BackPara before that line's records are reloaded and recomputed.
                        IFlowSys.IFowTask.ParaSet = (ParaSet)nextLine.BackPara.Clone();
                        ReloadRecords(nextLine);
                        nextLine.IsShow = true;

                        List<iFlowInfo> lstFlow = nextLine.iFlowRecordList;
                        for (int i = 0; i < lstFlow.Count; i++)
                        {
                            // TryGetFlowData runs for every record because it is the left operand
                            // of &&. The summary is refreshed only from the final record, and only
                            // if that computation succeeded.
                            if (TryGetFlowData(lstFlow[i], i, 0, 0) && i + 1 == lstFlow.Count)
                            {
                                UpdateLineSummaryResult(nextLine, lstFlow[i], false);
                            }
                        }

                        SetCurrentLine(surveyLineManager, nextLine);
                        // The current flow info is the record at DataCount - 1, so DataCount must
                        // be at least 1 and no larger than the record count.
                        SetCurrentFlowInfo(surveyLineManager.CurrentLine, lstFlow[nextLine.DataCount - 1]);

                        // In survey mode the play form is closed before being reopened on the new
                        // current line. In other modes it is only reopened.
                        if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.Survey)
                        {
                            if (ShowOrClosePlayForm != null)
                                ShowOrClosePlayForm.Invoke(null, false);
                        }
                        if (ShowOrClosePlayForm != null)
                        {
                            ShowOrClosePlayForm.Invoke(surveyLineManager.CurrentLine, true);
                        }
                    }

                    // The replacement line is already current when the old one is deleted. The
                    // tree node is removed only if DeleteSurveyLine reports success; otherwise a
                    // tip is shown.
                    if (DeleteSurveyLine(surveyLineManager, lineName.Trim()))
                    {
                        projectTreeView.Nodes[0].Nodes[1].Nodes[measureIndex].Remove();
                    }
                    else
                    {
                        MessageBox.Show((string)GetDeleteFileTips());
                    }
                }
                catch (Exception ex)
                {
                    string nameSpaceName = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Namespace;
                    string currClassName = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
                    string funcName = System.Reflection.MethodInfo.GetCurrentMethod().Name;
                    string temLogInfo = nameSpaceName + "." + currClassName + "." + funcName;
                    IFlowSys.SendCurRunnningErrInfo?.Invoke(temLogInfo, ex);
                }
            }
            else
                return;
            return;
        }

        private void tsmAverage_Click(object sender, EventArgs e)
        {
            if (null == surveyLineManager)
            {
                MessageBox.Show((string)GetSurveyManageNullText());
                return;
            }
            if (SurveyStatusType.PlayBack == IFlowSys.IFowTask.SurveyStatus)
            {
                MessageBox.Show((string)GetDataBackPlayText());
                return;
            }
            if (SurveyStatusType.OnlyRecord == IFlowSys.IFowTask.SurveyStatus || SurveyStatusType.Record == IFlowSys.IFowTask.SurveyStatus)
            {
                MessageBox.Show((string)GetNotSupportLinesText());
                return;
            }
            // The task parameters are reset from the current line's BackPara before the averaging
            // dialog opens.
            IFlowSys.IFowTask.ParaSet = (ParaSet)surveyLineManager.CurrentLine.BackPara.Clone();
            var dataAverage = new MeasureDataAverage(surveyLineManager.CurrentLine);
            try
            {
                dataAverage.StartPosition = FormStartPosition.CenterScreen;
                dataAverage.ShowDialog();
                // Only a confirmed dialog in survey mode closes and reopens the play form on the
                // current line so it picks up the result.
                if (dataAverage.DialogResult == DialogResult.OK && SurveyStatusType.Survey == IFlowSys.IFowTask.SurveyStatus)
                {
                    if (ShowOrClosePlayForm != null)
                        ShowOrClosePlayForm.Invoke(null, false);
                    if (ShowOrClosePlayForm != null)
                        ShowOrClosePlayForm.Invoke(surveyLineManager.CurrentLine, true);
                }
            }
            finally
            {
                // The dialog is disposed in finally so it is released even if showing it throws.
                if (dataAverage != null)
                    dataAverage.Dispose();
            }
        }

        private void tsmOperaReset_Click(object sender, EventArgs e)
        {
            {
                if (surveyLineManager == null)
                {
                    MessageBox.Show((string)GetSurveyManageNullText());
                    return;
                }
                if (SurveyStatusType.PlayBack == IFlowSys.IFowTask.SurveyStatus)
                {
                    MessageBox.Show((string)GetDataBackPlayText());
                    return;
                }
                if (SurveyStatusType.OnlyRecord == IFlowSys.IFowTask.SurveyStatus || SurveyStatusType.Record == IFlowSys.IFowTask.SurveyStatus)
                {
                    MessageBox.Show((string)GetNotSupportLinesText());
                    return;
                }

                var curSurvey = surveyLineManager.CurrentLine;
                // A line with no original records is left untouched, and the method returns before
                // DS_PingNumReset is reached.
                if (curSurvey.OriFlowRecordList.Count > 0)
                {
                    // Reset sets the average count back to 1, clears the subsection flag and
                    // rebuilds iFlowRecordList from OriFlowRecordList through AddFlowRecord. The
                    // following loop then recomputes each record's flow data.
                    curSurvey.AverNum = 1;
                    curSurvey.IsSubsection = false;
                    curSurvey.iFlowRecordList.Clear();
                    curSurvey.OriFlowRecordList.ForEach(AddFlowRecord);

                    int length = curSurvey.iFlowRecordList.Count;
                    for (int j = 0; j < length; j++)
                    {
                        TryGetFlowData(curSurvey.iFlowRecordList[j], j, 0, 0);
                    }
                    // The last rebuilt record becomes the current flow info, and the summary is
                    // computed from it.
                    SetCurrentFlowInfo(curSurvey, curSurvey.iFlowRecordList[curSurvey.iFlowRecordList.Count - 1]);
                    UpdateLineSummaryResult(curSurvey, GetLineCurrentFlowInfo(curSurvey), false);
                }
                else
                {
                    return;
                }

                DS_PingNumReset();

                // Outside survey mode the play form is left as it is.
                if (SurveyStatusType.Survey != IFlowSys.IFowTask.SurveyStatus)
                    return;
                if (ShowOrClosePlayForm != null)
                    ShowOrClosePlayForm.Invoke(null, false);
                if (ShowOrClosePlayForm != null)
                {
                    ShowOrClosePlayForm.Invoke(surveyLineManager.CurrentLine, true);
                }
            }
        }
    }
}
