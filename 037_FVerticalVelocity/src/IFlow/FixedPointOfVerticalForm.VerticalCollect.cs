/*
 * Starts or stops the collection of one vertical, depending on the task's SurveyStatus. In 定点模式测量,
 * with the DataAnalyzer Ready or Answered, it confirms with the user, shows the property dialog
 * and switches to 垂线测量. It then clears the per-vertical records, swaps the menu and toolbar state,
 * shows the FVerticalCollectPrompt window and asks the device to start sending, rolling all of
 * that back if the analyzer does not reach Sended. A second call while in 垂线测量 restores the
 * status, requests stop-sending and starts StopSendTimer. If records were collected, it builds a
 * VerticalData from them, appends and saves it, and refreshes the same prompt window.
 */
using System;
using System.Windows.Forms;
using FCollector.Functions;
using FCollector.DataStruct;
using System.Collections.Generic;
using FDeviceDriver;
using QUADATIA.CommunicationLibrary;
using FVerticalVelocity.Controls;
using FVerticalVelocity.FunctionClass;
using FVerticalVelocity.Properties;

namespace IFlow
{
    public partial class FixedPointOfVerticalForm : Form
    {
        private async void OpenVerticalCollectForm()
        {
            if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.定点模式测量 &&
                (iflowDevice.DataAnalyzer.State == DeviceState.Ready ||
                 iflowDevice.DataAnalyzer.State == DeviceState.Answered))
            {
                // On a fixed-section project the warning fires once sectionNum reaches the last
                // row index, e.g. with 5 rows when sectionNum is 4 or more; answering No aborts
                // before anything changes, and Yes clears sectionTip so the warning is not shown
                // again.
                if (IFlowSys.IsFixedSection && IFlowSys.dataTableSection != null && IFlowSys.sectionTip &&
                    IFlowSys.sectionNum >= IFlowSys.dataTableSection.Rows.Count - 1)
                {
                    if (MessageBox.Show(Resources.strFixedSectionFinalTip, Resources.strTips, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
                    {
                        return;
                    }
                    IFlowSys.sectionTip = false;
                }

                // Cancelling the property dialog leaves the status, records and UI untouched.
                if (new FVerticalPropertyForm().ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                IFlowSys.IFowTask.SurveyStatus = SurveyStatusType.垂线测量;

                // The records of any previous vertical are cleared before collecting the next one.
                pingIndex = 0;
                surveyLine.RecordListDataClear();
                // CurVerNum is the number of the vertical about to be collected: with 3 stored
                // verticals it becomes 4.
                surveyLine.CurVerNum = surveyLine.VerticalDataList.Count + 1;
                surveyLine.RefreshVeltical();

                // Recording is locked while a vertical is collected, and the vertical button turns
                // into the stop command.
                tsbRecord.Enabled = false;
                tsmiRecord.Enabled = false;

                tsbVertical.Text = Resources.strStopVertical;
                tsbVertical.Image = Resources.StopSide;
                tsmiVertical.Text = Resources.strStopVertical;
                tsmiVertical.Image = Resources.StopSide;

                List<string> devicelist = GetDeviceInfoList();
                IFlowSys.IFowTask.UpDateDevicesInfo(IFlowSys.CurProjectPath, devicelist);

                fVerticalCollect = new FVerticalCollectPrompt();
                // Removing the handler before adding it keeps this prompt's handler attached only
                // once.
                OnLoadingFverticalDatas -= fVerticalCollect.OnLoadingFverticalDatasTiming;
                OnLoadingFverticalDatas += fVerticalCollect.OnLoadingFverticalDatasTiming;
                fVerticalCollect.Show();

                // dl is invoked only when assigned, starting from 0 with the configured duration.
                dl?.Invoke(0, IFlowSys.Duration);
                ResetVerticalSendingCommands();

                iflowDevice.DataAnalyzer.SetSending(iflowDevice.Comm); bool bReady = true;
                // Success is judged only by the analyzer state having become Sended after
                // SetSending.
                if (bReady && iflowDevice.DataAnalyzer.State == DeviceState.Sended)
                {
                    // While sending, timer2 is stopped and connect and project commands are
                    // disabled, so the connection or project cannot change mid-collection;
                    // stop-send is enabled.
                    timer2.Enabled = false;
                    NoSending = true;

                    tsbDeviceConnect.Enabled = false;
                    tsmiConnect.Enabled = false;

                    tsbStopSend.Enabled = true;
                    tsmiStopSend.Enabled = true;

                    tsmiOpenProject.Enabled = false;
                    tsmSaveProject.Enabled = false;
                    tsmiCloseProjet.Enabled = false;
                    tsmiNewProject.Enabled = false;
                    projectInfo.newProject.Enabled = false;
                    projectInfo.tsnOpenProject.Enabled = false;
                }
                else
                {
                    // Undoes the status, button and prompt changes made above when sending did not
                    // start.
                    IFlowSys.IFowTask.SurveyStatus = SurveyStatusType.定点模式测量;

                    tsbRecord.Enabled = true;
                    tsmiRecord.Enabled = true;

                    tsbVertical.Text = Resources.strStartVertical;
                    tsbVertical.Image = Resources.StartSide3;
                    tsmiVertical.Text = Resources.strStartVertical;
                    tsmiVertical.Image = Resources.StartSide3;

                    if (fVerticalCollect != null && !fVerticalCollect.IsDisposed)
                    {
                        fVerticalCollect.Close();
                    }

                    MessageBox.Show("<unreadable>");
                }
            }
            else if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.垂线测量)
            {
                IFlowSys.IFowTask.SurveyStatus = SurveyStatusType.定点模式测量;

                if (IFlowSys.IFowTask.SurveyStatus != SurveyStatusType.管道模式测量)
                {
                    if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.明渠模式测量 && !NoSending)
                    {
                        return;
                    }

                    iflowDevice.DataAnalyzer.ReturnStopSendingInfo += new Action<bool>(DataAnalyzer_ReturnStopSendingInfo);
                    iflowDevice.DataAnalyzer.StopSending(iflowDevice.Comm);
                    IsReStop = false;

                    // GetSatSTimes is zeroed and StopSendTimer is created on first use before
                    // being started after the stop request.
                    GetSatSTimes = 0;
                    if (StopSendTimer == null)
                    {
                        InitTimer();
                    }
                    StopSendTimer.Start();
                }

                // The vertical button reverts to the start command even when no records were
                // collected.
                tsbVertical.Text = Resources.strStartVertical;
                tsbVertical.Image = Resources.StartSide3;
                tsmiVertical.Text = Resources.strStartVertical;
                tsmiVertical.Image = Resources.StartSide3;

                // With no collected records, no vertical is built or saved.
                if (surveyLine.iFlowRecordList.Count <= 0)
                {
                    return;
                }

                // The index passed is the count before adding, so the first vertical gets 0;
                // CurVerNum is then set to the new count, its 1-based number.
                VerticalData data = VelCaculation.GetVelticalDatas(surveyLine.VerticalDataList.Count, surveyLine.iFlowRecordList.ToArray());
                surveyLine.VerticalDataList.Add(data);
                surveyLine.CurVerNum = surveyLine.VerticalDataList.Count;
                surveyLine.RefreshVeltical();

                // The new vertical is saved to the current project path with the task's ParaSet
                // under the survey line's file name.
                IFlowSys.IFowTask.SaveVertical(IFlowSys.CurProjectPath, IFlowSys.IFowTask.ParaSet, surveyLine.FileName, data);

                // The prompt opened at start is handed the updated line and redrawn.
                fVerticalCollect.line = surveyLine;
                fVerticalCollect.Refresh();
            }
        }
    }
}
