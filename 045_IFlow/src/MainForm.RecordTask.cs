using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using FCollector.DataStruct;
using FCollector.Functions;
using FDeviceDriver;
using FProjectTask;

namespace IFlow
{
    public partial class MainForm : Form
    {
        #region 事件

#if REPEAT_OF_FULLER_COPY // tsbRecord_Click: the fuller copy in 010 MainForm.Record.cs is built
        private void tsbRecord_Click(object sender, EventArgs e)
        {
            InfoReminder infor = null;

            // A survey that is already completed must be confirmed before the device is restarted.
            // Cancelling the prompt leaves every list, path and device state untouched.
            if (GetTaskSurveyStatus(IFlowSys.IFowTask) == SurveyStatusType.Completed)
            {
                using (infor = new InfoReminder((string)GetIsRecordDataText()))
                {
                    SetFormTopMost(infor, true);
                    infor.ShowDialog();
                    if (GetFormDialogResult(infor) != DialogResult.OK) return;
                }
                ShowOrClosePalyForm(null, false);
            }

            // Depth, quality and the save path are reset before the device branch, so they are
            // cleared even when the device is neither connected nor stopped.
            ClearDoubleList(depthList);
            ClearByteList(quality);
            NetDataSaveParams.CurFilePath = "";

            // The start-sending branch runs only from Connected or Stopped, and every path through
            // it returns. The Ready and Recording branches below are therefore reached only while
            // the device is in some other state.
            if (GetDeviceState(iflowDevice.DataAnalyzer) == DeviceState.Connected || GetDeviceState(iflowDevice.DataAnalyzer) == DeviceState.Stopped)
            {
                #region 开始发送
                // The ping counter and edge flag restart at zero for every new sending session.
                pingIndex = 0;
                IFlowSys.SetEdgeFlag = 0;
                if (surveyManager != null)
                {
                    SetLineManagerCurrentLine(surveyManager, new FSurveyLine());
                }
                else
                {
                    ClearInfoList(surveyLine.iFlowRecordList);
                }

                // The default custom commands are filled in only without a project and only when
                // none are set yet, so commands the user has already configured are kept. DSP
                // version 5 and later gets one extra leading command.
                if (surveyManager == null && ((Array)GetSendCmdCustomCmd(IFlowSys.SendCMD)).Length == 0)
                {
                    if (ParseDouble(IFlowSys.DSPSoftVersion) >= 5d)
                    {
                        SetSendCmdCustomCmd(IFlowSys.SendCMD, new string[] { (string)DecryptString(1830), (string)DecryptString(1840), (string)DecryptString(1852) });
                    }
                    else
                    {
                        SetSendCmdCustomCmd(IFlowSys.SendCMD, new string[] { (string)DecryptString(1840), (string)DecryptString(1852) });
                    }
                }

                // This is the first send request. The loop below resends it on each timeout.
                SetProtocolSending(iflowDevice.DataAnalyzer, GetReceiveExComm(iflowDevice));
                // The device gets 4000 ms per attempt, with at most 3 resends. After the third
                // resend, retry reaches 3 and the next pass returns without waiting for it, so the
                // handler gives up after about 3 × 4000 = 12000 ms. On giving up, the task status,
                // menus and NoSending are left as they were.
                long timeout = 4000L;
                int maxRetry = 3;
                int retry = 0;
                Stopwatch stopwatch = new Stopwatch();
                StartStopwatch(stopwatch);
                StartFlag = true;
                // This loop runs on the UI thread and only leaves through the Sending state or the
                // retry limit.
                while (StartFlag)
                {
                    if (retry >= maxRetry) return;
                    if (GetDeviceState(iflowDevice.DataAnalyzer) == DeviceState.Sending)
                    {
                        StartFlag = false;
                        SetTimerEnabled(timer2, false);
                        iFlowAcquireStatue.ADCPStatus = true;
                        NotifyAcquireStatusChange();
                    }
                    else
                    {
                        SetTimerEnabled(timer2, true);
                        // The stopwatch is paused just to read the elapsed time. It is then either
                        // restarted for a new attempt or resumed, so the time counts per attempt
                        // and not in total.
                        StopStopwatch(stopwatch);
                        if (GetStopwatchElapsedMilliseconds(stopwatch) > timeout)
                        {
                            SetProtocolSending(iflowDevice.DataAnalyzer, GetReceiveExComm(iflowDevice));
                            retry++;
                            RestartStopwatch(stopwatch);
                        }
                        else
                        {
                            StartStopwatch(stopwatch);
                        }
                    }
                }

                // Without a survey manager there is nowhere to store a line, so the task is marked
                // NoProject instead of Ready.
                if (surveyManager != null)
                {
                    SetTaskSurveyStatus(IFlowSys.IFowTask, SurveyStatusType.Ready);
                }
                else
                {
                    SetTaskSurveyStatus(IFlowSys.IFowTask, SurveyStatusType.NoProject);
                }
                NoSending = true;

                // Only PDType 0 locks the connection, project, device-setup and playback menus
                // while sending.
                if (IFlowSys.PDType == 0)
                {
                    SetToolStripItemText(tsbRecord, GetStartRecordText());
                    SetToolStripItemImage(tsbRecord, GetStartRecordImage());
                    SetToolStripItemText(tsmiRecord, GetStartRecordText());
                    SetToolStripItemImage(tsmiRecord, GetStartRecordImage());
                    SetToolStripItemEnabled(tsbDeviceConnect, false);
                    SetToolStripItemEnabled(tsbQuickConnect, false);
                    SetToolStripItemEnabled(tsmiConnect, false);
                    SetToolStripItemEnabled(tsbStopSend, true);
                    SetToolStripItemEnabled(tsmiStopSend, true);
                    SetToolStripItemEnabled(tsmiPrintPreview, false);
                    SetToolStripItemEnabled(tsmiOpenLineData, false);
                    SetToolStripItemEnabled(tsmiOpenProject, false);
                    SetToolStripItemEnabled(tsmSaveProject, false);
                    SetToolStripItemEnabled(tsmiCloseProjet, false);
                    SetToolStripItemEnabled(tsmiNewProject, false);
                    SetToolStripItemEnabled(projectInfo.newProject, false);
                    SetToolStripItemEnabled(tsmiSelfInspection, false);
                    SetToolStripItemEnabled(tsmiAttitude, false);
                    SetToolStripItemEnabled(tsmiBeamCorrect, false);
                    SetToolStripItemEnabled(tsmiBaudRate, false);
                    SetToolStripItemEnabled(tsmiDeviceSerialNum, false);
                    SetToolStripItemEnabled(tsmiDSPUpgrade, false);
                    SetToolStripItemEnabled(tsmiFPGAUpgrade, false);
                    SetToolStripItemEnabled(tsmiCommPort, false);
                    SetToolStripItemEnabled(tsmiWorkMode, false);
                    SetToolStripItemEnabled(tsmiDiskManage, false);
                    PlayBackButtonIsable(false);
                    // If acquisition control is checked, it is toggled off through its own click
                    // handler so its state and menu stay consistent.
                    if (IsAcquireControlChecked(acquireControl))
                    {
                        tsmiAcquireControl_Click(tsmiAcquireControl, e);
                    }
                    // In QFlow mode recording starts at once, without the start-edge dialog. The
                    // ping count, start side and both edge water levels are read from the stored
                    // command replies, dropping the first two characters of each reply.
                    if (!IFlowSys.IsQFlow) return;

                    IFlowSys.PingNum = ParseInt(GetSubstring(GetSendCmdReplyOne(IFlowSys.SendCMD), 2));
                    IFlowSys.IFowTask.ParaSet.Sidenum = ParseInt(GetSubstring(GetSendCmdReplyOne(IFlowSys.SendCMD), 2));
                    IFlowSys.IFowTask.ParaSet.Leftstart = ParseInt(GetSubstring(GetSendCmdReplyTwo(IFlowSys.SendCMD), 2));
                    // Leftstart decides which reply is the start edge. A value of 1 maps reply
                    // three to the start edge and reply four to the end edge; any other value
                    // swaps them.
                    if (IFlowSys.IFowTask.ParaSet.Leftstart == 1)
                    {
                        IFlowSys.curWaterLevel[0] = ParseInt(GetSubstring(GetSendCmdReplyThree(IFlowSys.SendCMD), 2)) / 100f;
                        IFlowSys.curWaterLevel[1] = ParseInt(GetSubstring(GetSendCmdReplyFour(IFlowSys.SendCMD), 2)) / 100f;
                    }
                    else
                    {
                        IFlowSys.curWaterLevel[0] = ParseInt(GetSubstring(GetSendCmdReplyFour(IFlowSys.SendCMD), 2)) / 100f;
                        IFlowSys.curWaterLevel[1] = ParseInt(GetSubstring(GetSendCmdReplyThree(IFlowSys.SendCMD), 2)) / 100f;
                    }

                    SaveTaskWithDevicesInfo();
                    iFlowAcquireStatue.OriDataStatus = true;
                    NotifyAcquireStatusChange();
                    // The data handler is removed before the new line exists and added back only
                    // after the line is set up. This keeps incoming pings from being written to
                    // the previous line. If the line cannot be created, the handler stays
                    // detached.
                    RemoveGetNewDataHandler(iflowDevice.DataAnalyzer.Msg, new ADPInfo.GetNewDataHandle(Msg_ADCPGetNewData));

                    string autoLineName = BuildSurveyLineName();
                    // Pings are counted from zero for each new line.
                    pingIndex = 0;
                    if (!AddSurveyLine(surveyManager, autoLineName))
                    {
                        ShowMessage(GetCreateSurveyLineFailedText());
                        return;
                    }
                    CopyTaskParamsToSurveyLine();
                    SetTaskSurveyStatus(IFlowSys.IFowTask, SurveyStatusType.Recording);
                    IFlowSys.SetEdgeFlag = 1;
                    isSettingEdge = false;
                    AddAdpGetNewDataHandler(iflowDevice.DataAnalyzer.Msg, new ADPInfo.GetNewDataHandle(Msg_ADCPGetNewData));
                    // In QFlow mode the record buttons stay disabled while recording, so this
                    // handler is not used to stop the line.
                    SetToolStripItemEnabled(tsbRecord, false);
                    SetToolStripItemEnabled(tsmiRecord, false);
                    SetToolStripItemEnabled(tsmFlowRecord, false);
                    SetToolStripItemText(tsbRecord, GetRecordingText());
                    SetToolStripItemImage(tsbRecord, GetRecordingImage());
                    SetToolStripItemText(tsmiRecord, GetRecordingText());
                    SetToolStripItemImage(tsmiRecord, GetRecordingImage());
                    SaveTaskParameters(IFlowSys.IFowTask, IFlowSys.CurProjectPath, IFlowSys.IFowTask.ParaSet, surveyLine.FileName, IFlowSys.IFowTask.Offset, IFlowSys.IFowTask.EAAngle);
                    return;
                }

                SaveTaskWithDevicesInfo();
                SetToolStripItemEnabled(tsbRecord, false);
                SetToolStripItemEnabled(tsmiRecord, false);
                string lineName = "";
                // Without QFlow, only the prefix and the number are used, for example prefix P and
                // separator _ give P_ followed by the formatted number. No edge dialog is shown
                // and the status stays Ready.
                if (IsStringNotEqual(IFlowSys.IFowTask.PD0FileSet.Prefix, ""))
                {
                    lineName = (string)ConcatStrings(IFlowSys.IFowTask.PD0FileSet.Prefix, IFlowSys.IFowTask.PD0FileSet.Spancer);
                }
                int lineNum = GetNextLineNumber();
                lineName = (string)ConcatStrings(lineName, lineNum.ToString((string)DecryptString(1860)));
                if (!CreateSurveyLine(surveyManager, lineName))
                {
                    ShowMessage(GetCreateSurveyLineFailedText());
                }
                return;
                #endregion
            }

            // isSettingEdge stops a second click from opening another edge dialog while one is
            // still showing.
            if (GetTaskSurveyStatus(IFlowSys.IFowTask) == SurveyStatusType.Ready && !isSettingEdge)
            {
                #region 开始采集
                isSettingEdge = true;
                // Cancelling the start-edge dialog leaves the status Ready and creates no line.
                if (new ParamManager.StartEdgeSetForm(surveyLine, edgePrompt).ShowDialog() != DialogResult.OK)
                {
                    isSettingEdge = false;
                    return;
                }
                SaveTaskWithDevicesInfo();
                iFlowAcquireStatue.OriDataStatus = true;
                NotifyAcquireStatusChange();
                RemoveGetNewDataHandler(iflowDevice.DataAnalyzer.Msg, new ADPInfo.GetNewDataHandle(Msg_ADCPGetNewData));

                string lineName = BuildSurveyLineName();
                pingIndex = 0;
                if (!AddSurveyLine(surveyManager, lineName))
                {
                    isSettingEdge = false;
                    ShowMessage(GetCreateSurveyLineFailedText());
                    return;
                }
                CopyTaskParamsToSurveyLine();
                SetTaskSurveyStatus(IFlowSys.IFowTask, SurveyStatusType.Recording);
                IFlowSys.SetEdgeFlag = 1;
                isSettingEdge = false;
                AddAdpGetNewDataHandler(iflowDevice.DataAnalyzer.Msg, new ADPInfo.GetNewDataHandle(Msg_ADCPGetNewData));
                SetToolStripItemText(tsbRecord, GetStopRecordText());
                SetToolStripItemImage(tsbRecord, GetStopRecordImage());
                SetToolStripItemText(tsmiRecord, GetStopRecordText());
                SetToolStripItemImage(tsmiRecord, GetStopRecordImage());
                SetToolStripItemEnabled(tsmFlowRecord, false);
                SaveTaskParameters(IFlowSys.IFowTask, IFlowSys.CurProjectPath, IFlowSys.IFowTask.ParaSet, surveyLine.FileName, IFlowSys.IFowTask.Offset, IFlowSys.IFowTask.EAAngle);
                return;
                #endregion
            }

            if (GetDeviceState(iflowDevice.DataAnalyzer) == DeviceState.Sending && GetTaskSurveyStatus(IFlowSys.IFowTask) == SurveyStatusType.NoProject)
            {
                ShowMessage(GetCreateProjectFailedText());
            }

            // Once recording, this press ends the line. It opens the edge dialog again for the end
            // edge.
            if (GetTaskSurveyStatus(IFlowSys.IFowTask) != SurveyStatusType.Recording) return;
            if (isSettingEdge) return;

            #region 结束采集
            isSettingEdge = true;
            if (new ParamManager.StartEdgeSetForm(surveyLine, edgePrompt).ShowDialog() != DialogResult.OK)
            {
                isSettingEdge = false;
                return;
            }
            // Marking the original data inactive first means no more pings count toward this line.
            iFlowAcquireStatue.OriDataStatus = false;
            NotifyAcquireStatusChange();
            // The task settings are copied again, so changes made in the end-edge dialog reach the
            // saved line.
            surveyLine.CurParaSet = (ParaSet)IFlowSys.IFowTask.ParaSet.Clone();
            surveyLine.BackPara = (ParaSet)IFlowSys.IFowTask.ParaSet.Clone();
            surveyLine.StartWaterLevel = IFlowSys.curWaterLevel[0];
            surveyLine.EndWaterLevel = IFlowSys.curWaterLevel[1];
            SetToolStripItemText(tsbRecord, GetStartRecordText());
            SetToolStripItemImage(tsbRecord, GetStartRecordImage());
            SetToolStripItemText(tsmiRecord, GetStartRecordText());
            SetToolStripItemImage(tsmiRecord, GetStartRecordImage());
            SetToolStripItemEnabled(tsmFlowRecord, true);
            isSettingEdge = false;
            // timer1 is started only after the line is closed and its parameters are applied.
            SetTimerEnabled(timer1, true);
            SaveTaskParameters(IFlowSys.IFowTask, IFlowSys.CurProjectPath, IFlowSys.IFowTask.ParaSet, surveyLine.FileName, IFlowSys.IFowTask.Offset, IFlowSys.IFowTask.EAAngle);
            UpdateWaterLevelInfo();
            #endregion
        }
#endif

        #endregion

        private void SaveTaskWithDevicesInfo()
        {
            // If the project folder is missing, the task file is written first so that the device
            // info below has a place to be stored.
            if (!DirectoryExists(GetDirectoryName(IFlowSys.CurProjectPath)))
            {
                IFlowSys.IFowTask.SaveParam(IFlowSys.CurProjectPath);
            }
            List<string> deviceInfos = GetDeviceInfoList();
            IFlowSys.IFowTask.UpDateDevicesInfo(IFlowSys.CurProjectPath, deviceInfos);
        }

        /// <summary>
        /// This returns 0 when there is no manager result or no lines. Otherwise the next free
        /// number comes from the existing file names, with the current prefix and separator.
        /// </summary>
        private int GetNextLineNumber()
        {
            int lineNum = 0;
            FSurveyLine[] lines = GetSurveyLines(surveyManager) as FSurveyLine[];
            if (lines != null && lines.Length != 0)
            {
                List<string> names = lines.Select(line => line.FileName).ToList();
                if (names.Count > 0)
                {
                    lineNum = GetNextEnableLineNum(IFlowSys.IFowTask.PD0FileSet.Prefix, IFlowSys.IFowTask.PD0FileSet.Spancer, names);
                }
            }
            return lineNum;
        }

        /// <summary>
        /// The name is built as prefix+sep, number+sep, an optional part tag+sep, section+sep,
        /// date+sep, and then a side suffix chosen by Leftstart. Empty fields are skipped.
        /// </summary>
        private string BuildSurveyLineName()
        {
            string lineName = "";
            if (IsStringNotEqual(IFlowSys.IFowTask.PD0FileSet.Prefix, ""))
            {
                lineName = (string)ConcatStrings(IFlowSys.IFowTask.PD0FileSet.Prefix, IFlowSys.IFowTask.PD0FileSet.Spancer);
            }
            int lineNum = GetNextLineNumber();
            // Unlike the plain name built in the sending branch, a separator always follows the
            // number here.
            lineName = (string)ConcatStrings(lineName, lineNum.ToString(DecryptString(1860)), IFlowSys.IFowTask.PD0FileSet.Spancer);
            if (IFlowSys.IFowTask.PD0FileSet.UsePart)
            {
                lineName = (string)ConcatStrings(lineName, DecryptString(1870), IFlowSys.IFowTask.PD0FileSet.Spancer);
            }
            if (IsStringNotEqual(IFlowSys.IFowTask.PD0FileSet.SectionName, ""))
            {
                lineName = (string)ConcatStrings(lineName, IFlowSys.IFowTask.PD0FileSet.SectionName, IFlowSys.IFowTask.PD0FileSet.Spancer);
            }
            if (IsStringNotEqual(IFlowSys.IFowTask.PD0FileSet.DateFormat, ""))
            {
                DateTime now = GetNow();
                // The date comes from the current time in the task's own format string, so two
                // lines started in the same unit of that format share this segment.
                lineName = (string)ConcatStrings(lineName, now.ToString(IFlowSys.IFowTask.PD0FileSet.DateFormat), IFlowSys.IFowTask.PD0FileSet.Spancer);
            }
            if (IFlowSys.IFowTask.ParaSet.Leftstart == 1)
            {
                lineName = (string)ConcatStrings(lineName, DecryptString(1878));
            }
            else
            {
                lineName = (string)ConcatStrings(lineName, DecryptString(1890));
            }
            return lineName;
        }

        /// <summary>
        /// Each line gets its own clones of the settings and GPS offset. A current and a backup
        /// copy are kept apart, so edits to one do not change the task or the other copy.
        /// </summary>
        private void CopyTaskParamsToSurveyLine()
        {
            surveyLine.CurParaSet = (ParaSet)IFlowSys.IFowTask.ParaSet.Clone();
            surveyLine.BackPara = (ParaSet)IFlowSys.IFowTask.ParaSet.Clone();
            surveyLine.CurGPSOffset = (GPSPositionOffset)IFlowSys.IFowTask.Offset.Clone();
            surveyLine.BackGPSOffset = (GPSPositionOffset)IFlowSys.IFowTask.Offset.Clone();
            surveyLine.CurEA = IFlowSys.IFowTask.EAAngle;
            surveyLine.BackEA = IFlowSys.IFowTask.EAAngle;
            surveyLine.StartWaterLevel = IFlowSys.curWaterLevel[0];
            surveyLine.EndWaterLevel = IFlowSys.curWaterLevel[1];
        }
    }
}
