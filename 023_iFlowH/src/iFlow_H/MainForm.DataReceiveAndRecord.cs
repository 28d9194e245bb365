/*
 * Receives decoded ping records during a measurement, stores them, and starts and stops recording
 * from the menu. Start reloads the parameters, resets the first-ping time to a 1970 sentinel and
 * opens a new line file through WriteNewFile. The data handler then writes each ping's raw bytes
 * to the open survey file. For type 0 data, pings are also split into new files by second, day,
 * month or year, and averaged in batches into flow records and an optional averaged-profile text.
 * Stop closes the survey file, so later type 0 pings return before writing, and ControlState swaps
 * which controls are usable between idle and measuring.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.Threading;
using iHCollector.DataStruct;
using iHCollector.Controls;
using solteRioDriver;
using iHDataProcess;

using System.Data.Common;

using Microsoft.Win32;
using WeifenLuo.WinFormsUI.Docking;
using System.Runtime.CompilerServices;

namespace iFlow_H
{
    public partial class MainForm : Form
    {


        #region 方法
        /// <summary>
        /// 接收HPD0处理事件
        /// </summary>
        /// <param name="Info"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Msg_GetNewPD0Data(HPD0Info Info)
        {
            HFlowInfo hRecord = null;
            int averageInterval = 0;
            // HPDType selects the handling: 0 is stored, split and averaged; 19 and 23 are stored
            // and forwarded as they arrive; any other value does nothing.
            int docUse = iHFlowSys.HPDType;

            if (docUse == 0)
            {
                if (surveyLine.OriHPD0RecordList != null)
                {
                    // Every type 0 ping is appended here, even when no survey file is open;
                    // tsmStop_Click reads the first and last entries to set the line's time range.
                    surveyLine.OriHPD0RecordList.Add((HPD0Info)CloneAdpInfo(Info));
                }
                // The 1970 value is the sentinel that tsmStart_Click sets, so the first ping after
                // start fixes the time that file splitting is measured from.
                if (AreDateTimesEqual(firstPingTime, new DateTime(1970, 1, 1, 0, 0, 0, 0)))
                {
                    firstPingTime = GetRtcTime(GetPd0VariableLeader(Info));
                }
                if (iHFlowFileSaveSetting.fileDivide == FileDivide.Second)
                {
                    // The ping time is compared with firstPingTime plus divideSecond, and when a
                    // new file is opened the current ping becomes the new reference.
                    if (IsTimeNotLater(firstPingTime.AddSeconds(iHFlowFileSaveSetting.divideSecond), GetRtcTime(GetPd0VariableLeader(Info))))
                    {
                        firstPingTime = GetRtcTime(GetPd0VariableLeader(Info));
                        // WriteNewFile also clears the pending batch, so averaging restarts within
                        // the new file.
                        WriteNewFile();
                    }
                }
                else if (iHFlowFileSaveSetting.fileDivide == FileDivide.Day)
                {
                    if (AreDateTimesDifferent(firstPingTime.Date, GetRtcTime(GetPd0VariableLeader(Info)).Date))
                    {
                        firstPingTime = GetRtcTime(GetPd0VariableLeader(Info));
                        WriteNewFile();
                    }
                }
                else if (iHFlowFileSaveSetting.fileDivide == FileDivide.Month)
                {
                    // Both times are formatted with the same resource format string and compared
                    // as text, so the split happens whenever the two formatted values differ.
                    if (AreStringsDifferent(firstPingTime.ToString((string)GetResourceString(1828)), GetRtcTime(GetPd0VariableLeader(Info)).ToString((string)GetResourceString(1828))))
                    {
                        firstPingTime = GetRtcTime(GetPd0VariableLeader(Info));
                        WriteNewFile();
                    }
                }
                else if (iHFlowFileSaveSetting.fileDivide == FileDivide.Year)
                {
                    // Only the year number is compared, e.g. a ping in January after a first ping
                    // in December opens a new file.
                    if (firstPingTime.Year != GetRtcTime(GetPd0VariableLeader(Info)).Year)
                    {
                        firstPingTime = GetRtcTime(GetPd0VariableLeader(Info));
                        WriteNewFile();
                    }
                }

                // With no open survey file, such as after tsmStop_Click set it to null, the ping
                // is already in OriHPD0RecordList but nothing else is done.
                if (surveyLine.Surveyfile == null)
                {
                    return;
                }
                //先保存AD数据
                WriteSurveyFileWithFlag(surveyLine.Surveyfile, GetOriginalData(Info), (byte)GetPinNumber(Info));
                averageInterval = iHFlowSys.Param.AverageInterval;
                HPD0InfoList.Add(Info);
                // Pings collect until exactly averageInterval are held: with 5, pings one to four
                // return here and the fifth triggers the average. A value of 0 or below never
                // matches, since the count is at least one after the add.
                if (HPD0InfoList.Count != averageInterval)
                {
                    return;
                }
                HPD0Info avgData = averageFunction.AverageCalculate(HPD0InfoList, averageInterval);
                // The list is cleared before ReadFlowData, so a batch that fails to convert is
                // dropped rather than retried.
                HPD0InfoList.Clear();
                //存储到HRecord
                hRecord = new HFlowInfo(avgData);
                // The new record's index is one past the last stored one; m_CurIndex is -1 after
                // WriteNewFile, so the first record of a file gets index 0.
                if (!ReadFlowData(hRecord, surveyLine.m_CurIndex + 1, iHFlowSys.Param))
                {
                    return;
                }
                if (iHFlowFileSaveSetting.AVGOutput == true)
                {
                    //平均剖面数据
                    if (sbAVG.Length > 0)
                    {
                        // sbAVG is only non-empty after a record was added, so m_CurIndex points
                        // at the previous record; its start time text at
                        // averageFunction.startIndex is replaced by the current record's time.
                        string lastTime = ((HResultData)GetCurrentHResultData(surveyLine.HFlowRecordList[surveyLine.m_CurIndex])).StartTime.ToString((string)GetResourceString(1844));
                        string curTime = ((HResultData)GetCurrentHResultData(hRecord)).StartTime.ToString((string)GetResourceString(1844));
                        ReplaceText(sbAVG, lastTime, curTime, averageFunction.startIndex, GetStringLength(lastTime));
                    }
                    else
                    {
                        string curTime = ((HResultData)GetCurrentHResultData(hRecord)).StartTime.ToString((string)GetResourceString(1844));
                        // The first record of a file writes the header and passes its start time
                        // for both time arguments.
                        AppendText(sbAVG, BuildAverageFileHead(averageFunction, surveyLine.FileName, hRecord, curTime, curTime));
                    }
                    AppendText(sbAVG, BuildAverageFileBody(averageFunction, hRecord));
                    // The whole accumulated text is saved each time, not just the new body.
                    SaveFileData(classicOutput, sbAVG.ToString(), surveyLine.FilePath, GetResourceString(1888));
                }
                AddFlowInfoToLine(surveyLine, hRecord);
                // The index is incremented after the add, so m_CurIndex names the record just
                // appended, which the next call reads for its previous time.
                ++surveyLine.m_CurIndex;
                // SetCurrentFlowInfo receives the result of CloneFlowInfo rather than hRecord
                // itself.
                SetCurrentFlowInfo(surveyLine, (HFlowInfo)CloneFlowInfo(hRecord));
                RefreshLineInterface(surveyLine);
            }
            else if (docUse == 19)
            {
                // Type 19 pings are neither averaged nor split into files; each one becomes its
                // own record, and its raw bytes are also decoded as ASCII for the line's NMEA
                // data.
                hRecord = new HFlowInfo(Info);
                WriteSurveyFile(surveyLine.Surveyfile, GetOriginalData(Info));
                AddFlowInfoToLine(surveyLine, hRecord);
                SetNmeaData(surveyLine, DecodeBytes(GetAsciiEncoding(), GetOriginalData(Info)));
                // The handler is copied to a local first, so a subscriber removed between the null
                // check and the call cannot cause a null invocation.
                SendSerialPortDatas handler = pd19Handler;
                if (handler != null)
                {
                    InvokeSendSerialPortData(handler, GetOriginalData(Info));
                }
            }
            else if (docUse == 23)
            {
                // Same as type 19, without the NMEA decoding.
                hRecord = new HFlowInfo(Info);
                WriteSurveyFile(surveyLine.Surveyfile, GetOriginalData(Info));
                AddFlowInfoToLine(surveyLine, hRecord);
                SendSerialPortDatas handler = pd23Handler;
                if (handler != null)
                {
                    InvokeSendSerialPortData(handler, GetOriginalData(Info));
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteNewFile()
        {
            // Clears pings not yet averaged, so a batch never spans two files.
            HPD0InfoList.Clear();
            string newFileName = "";
            string currents = "";
            DateTime now;
            // The date comes from the system clock, not from the ping time used for splitting.
            if (iHFlowFileSaveSetting.fileNameType == FileNameType.LongDate)
            {
                now = GetCurrentDateTime();
                currents = (string)ConcatStrings(now.ToString((string)GetResourceString(1900)), GetResourceString(1920));
            }
            else if (iHFlowFileSaveSetting.fileNameType == FileNameType.ShortDate)
            {
                now = GetCurrentDateTime();
                currents = (string)ConcatStrings(now.ToString((string)GetResourceString(1926)), GetResourceString(1920));
            }
            // The name is the optional date prefix followed by the current count of lines in the
            // manager, formatted by a resource format; with any other fileNameType the prefix is
            // empty and the name is the count alone.
            newFileName = (string)ConcatStrings(currents, ((Array)GetLines(surveyManager)).Length.ToString((string)GetResourceString(1960)));

            // On failure the message is shown, and m_CurIndex and sbAVG keep their old values.
            if (CreateLineFile(surveyManager, newFileName, iHFlowSys.HPDType) == false)
            {
                ShowMessage(GetCreateFailedText());
                return;
            }
            // These are reset so the next record gets index 0 and a fresh averaged text starts
            // with a new header.
            surveyLine.m_CurIndex = -1;
            sbAVG = new StringBuilder();
        }

        /// <summary>
        /// 开始测量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmStart_Click(object sender, EventArgs e)
        {
            if (surveyManager == null)
            {
                ShowMessage(GetManagerFailedText());
                return;
            }
            // LevelType 2 only shows a tip; the start continues.
            if (iHFlowSys.Param.LevelType == 2)
            {
                ShowMessage(GetLevelTipsText());
            }
            // Controls are locked before the state check, so they stay locked if the analyzer is
            // in neither accepted state and nothing is started.
            ControlState(false);
            if (GetProtocolState(adcpDevice.DataAnalyzer) == HDeviceState.STATE_WAITFORDATA
                || GetProtocolState(adcpDevice.DataAnalyzer) == HDeviceState.STATE_PAUSED)
            {
                SetProtocolSending(adcpDevice.DataAnalyzer, GetSendTarget(adcpDevice));
                if (surveyManager == null)
                {
                    return;
                }
                // Resetting to the sentinel makes the first ping of this run set the split
                // reference.
                firstPingTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                sbAVG = new StringBuilder();
                // Parameters are reloaded from the project before the file is created and before
                // the line receives its clones.
                iHFlowSys.ProjectConfig.GetParamConfig(ref iHFlowSys.Param);
                WriteNewFile();
                // The line gets one clone as its current parameters and another as BackParam,
                // rather than the shared iHFlowSys.Param object.
                SetCurrentParam(GetCurrentLine(surveyManager), (VelParam)iHFlowSys.Param.Clone());
                ((HSurveyLine)GetCurrentLine(surveyManager)).BackParam = (VelParam)iHFlowSys.Param.Clone();
                SetSurveyStatus(FCollector.DataStruct.IFlowSys.IFowTask, FCollector.Functions.SurveyStatusType.RUNNING);
            }
        }

        /// <summary>
        /// 停止测量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmStop_Click(object sender, EventArgs e)
        {
            // For the 直读 device type the user must confirm with OK. Cancel leaves the measurement
            // running, and OK switches the type to HADCP.
            if (iHFlowSys.HdeviceType == HDeviceType.直读)
            {
                if (ShowMessageWithOptions(GetStopSendText(), GetStopTipText(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    return;
                }
                iHFlowSys.HdeviceType = HDeviceType.HADCP;
            }
            SetSurveyStatus(FCollector.DataStruct.IFlowSys.IFowTask, FCollector.Functions.SurveyStatusType.COMPLETE);
            // Pings left over from an incomplete averaging batch are discarded.
            HPD0InfoList.Clear();
            // The time range is taken from the first and last raw records only when records were
            // received; the survey file is always closed.
            if (surveyLine.OriHPD0RecordList.Count > 0)
            {
                surveyLine.FileStartTime = GetRtcTime(GetPd0VariableLeader(surveyLine.OriHPD0RecordList[0]));
                surveyLine.FileEndTime = GetRtcTime(GetPd0VariableLeader(surveyLine.OriHPD0RecordList[surveyLine.OriHPD0RecordList.Count - 1]));
                surveyLine.StartTime = GetRtcTime(GetPd0VariableLeader(surveyLine.OriHPD0RecordList[0]));
                surveyLine.EndTime = GetRtcTime(GetPd0VariableLeader(surveyLine.OriHPD0RecordList[surveyLine.OriHPD0RecordList.Count - 1]));
            }
            HSurveyFile surveyFile = surveyLine.Surveyfile;
            if (surveyFile != null)
            {
                CloseBinaryFile(surveyFile);
            }
            // Setting this to null makes later type 0 pings return before writing.
            surveyLine.Surveyfile = null;
            ControlState(true);
            StopProtocolSending(adcpDevice.DataAnalyzer, GetSendTarget(adcpDevice));
            // The one-second pause blocks the UI thread between stopping the send and marking the
            // state PAUSED, which is one of the states tsmStart_Click accepts for the next start.
            System.Threading.Thread.Sleep(1000);
            SetProtocolState(adcpDevice.DataAnalyzer, HDeviceState.STATE_PAUSED);
        }

        /// <summary>
        /// 功能界面使能
        /// </summary>
        /// <param name="idle"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ControlState(bool idle)
        {
            // With idle true, this enables the start, connect, project and setting commands and
            // shows the playback and search tools; the stop commands take the opposite value, so
            // start and stop are never enabled together.
            tsmStart.Enabled = idle;
            tsbStart.Enabled = idle;
            tsbFirst.Visible = idle;
            tsbLast.Visible = idle;
            tsbPlay.Visible = idle;
            tsbNext.Visible = idle;
            tsbEnd.Visible = idle;
            tbFrequency.Visible = idle;
            tsmConnect.Enabled = idle;
            tsbPingNum.Visible = idle;
            tsbSearch.Visible = idle;
            tsmStop.Enabled = !idle;
            tsbStop.Enabled = !idle;
            tsmNewProject.Enabled = idle;
            tsbCreateProject.Enabled = idle;
            tsmOpenProject.Enabled = idle;
            tsmClose.Enabled = idle;
            tsmExist.Enabled = idle;
            tsmSysParam.Enabled = idle;
            tsmiAreaCaculate.Enabled = idle;
            tsmiVertical.Enabled = idle;
            tsmiCacheSetting.Enabled = idle;
            tsbLanguage.Enabled = idle;
            tsmiDataCut.Enabled = idle;
            tsmiSerialSend.Enabled = idle;
            tsmASCII.Enabled = idle;
            tsmFlowReport.Enabled = idle;
            tsmAVG.Enabled = idle;
            tsmiUpdateCheck.Enabled = idle;
        }
        #endregion


    }


}
