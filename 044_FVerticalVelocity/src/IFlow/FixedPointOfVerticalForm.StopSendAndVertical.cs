/*
 * Drives the start and stop of a vertical measurement for the fixed-point form, plus the stop-send
 * handshake with the device. tsbVertical_Click toggles on the survey status: from Finish with the
 * device Connected or Stopped, it starts sending and blocks until the analyzer reports WorkSetup;
 * from Vertical, it sends a stop and saves a new vertical. The stop path subscribes
 * DataAnalyzer_ReturnStopSendingInfo, resets IsReStop and GetSatSTimes, then starts StopSendTimer.
 * That timer reads those two fields and unsubscribes the handler when it finishes. Menu items
 * forward to the toolbar buttons so both share one handler path.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FCollector.DataStruct;
using FCollector.Functions;
using FDeviceDriver;
using FProjectTask;
using FSurveyLib;
using FVerticalVelocity;
using FVerticalVelocity.Controls;
using FVerticalVelocity.FunctionClass;
using HCollector.FunctionClass;
using WeifenLuo.WinFormsUI.Docking;
using FCollector.FunctionForm;

namespace IFlow
{
	public partial class FixedPointOfVerticalForm : Form
	{
        /// <summary>
        /// Raised by the device analyzer when it answers a stop request; the work runs only through
        /// Invoke because it touches toolbar controls owned by the UI thread.
        /// </summary>
        private void DataAnalyzer_ReturnStopSendingInfo(bool IsStoped)
        {
            if (base.InvokeRequired)
            {
                base.Invoke(new EventHandler(delegate(object p, EventArgs a)
                {
                    // The stop buttons are re-enabled only while recording is allowed.
                    if (this.RecordEnable)
                    {
                        this.tsbStopSend.Enabled = true;
                        this.tsmiStopSend.Enabled = true;
                    }
                    // StopSendTimer_Tick reads this flag to end its polling early.
                    this.IsReStop = IsStoped;
                }));
            }
        }
        /// <summary>
        /// Polls for the stop reply after a StopSending call; GetSatSTimes is reset to 0 before the
        /// timer starts. Ticks 1 to 3 finish only if IsReStop is set, and tick 4 finishes
        /// regardless, so the wait is at most four intervals.
        /// </summary>
        private void StopSendTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Once the counter has passed 6, further ticks do nothing.
                if (this.GetSatSTimes > 6)
                {
                    return;
                }
                this.GetSatSTimes++;
                if (this.IsReStop || this.GetSatSTimes == 4)
                {
                    this.NoSending = false;
                    // Removing the subscription here keeps handlers from stacking up, since every
                    // stop request adds one with +=.
                    this.iflowDevice.DataAnalyzer.ReturnStopSendingInfo -= this.DataAnalyzer_ReturnStopSendingInfo;
                    if (this.StopSendTimer != null)
                    {
                        this.StopSendTimer.Stop();
                    }
                }
            }
            catch (Exception ex)
            {
                // Builds a location string from namespace, full type name and method name.
                // FullName already carries the namespace, so the result reads like
                // IFlow.IFlow.FixedPointOfVerticalForm.StopSendTimer_Tick.
                MethodBase method = MethodBase.GetCurrentMethod();
                string nameSpace = method.DeclaringType.Namespace;
                string fullName = method.DeclaringType.FullName;
                string methodName = method.Name;
                string errInfo = string.Concat(new string[]
                {
                    nameSpace,
                    ".",
                    fullName,
                    ".",
                    methodName
                });
                // The error is reported only if something has subscribed to
                // SendCurRunnningErrInfo.
                IFlowSys.SendCurRunnningErrInfo?.Invoke(errInfo, ex);
            }
        }
        /// <summary>
        /// Returns the task status to None when a survey manager exists, or to Upload when none
        /// does, and re-enables the connect, record and project controls.
        /// </summary>
        private void ResetStopStatus()
        {
            if (this.surveyManager != null)
            {
                IFlowSys.IFowTask.SetStatus(SurveyStatusType.None);
            }
            else
            {
                IFlowSys.IFowTask.SetStatus(SurveyStatusType.Upload);
            }
            this.tsmiConnect.Enabled = true;
            this.tsbDeviceConnect.Enabled = true;
            this.tsbRecord.Enabled = true;
            this.tsmiRecord.Enabled = true;
            this.projectInfo.newProject.Enabled = true;
            this.projectInfo.tsnOpenProject.Enabled = true;
            this.tsmiNewProject.Enabled = true;
            this.tsmiOpenProject.Enabled = true;
            this.tsmiCloseProjet.Enabled = true;
            this.tsmSaveProject.Enabled = true;
            this.tsbRecord.Enabled = true;
            this.tsmiRecord.Enabled = true;
        }
        private void tsbVerticalInfo_Click(object sender, EventArgs e)
        {
            // A vertical summary needs both an open survey and at least one recorded vertical.
            if (this.surveyManager == null)
            {
                MessageBox.Show(PromptInfo.warning_NoSurvey);
            }
            else
            {
                if (this.surveyLine.VerticalDataList.Count <= 0)
                {
                    MessageBox.Show(PromptInfo.warning_NoVertical);
                }
                else
                {
                    FVerticalSummary fVerticalSummary = new FVerticalSummary(this.surveyLine);
                    // The using block disposes the dialog, because a form shown with ShowDialog is
                    // not disposed when it closes.
                    using (fVerticalSummary)
                    {
                        fVerticalSummary.InitSummary();
                        fVerticalSummary.ShowDialog();
                    }
                }
            }
        }
        private void tsbVertical_Click(object sender, EventArgs e)
        {
            // Starting is allowed only from the Finish status with the device Connected or
            // Stopped; every other case takes the stop branch below.
            DeviceState deviceState = this.iflowDevice.DataAnalyzer.DeviceState;
            bool canStart = IFlowSys.IFowTask.CurSurveyStatus == SurveyStatusType.Finish
                && (deviceState == DeviceState.Connected || deviceState == DeviceState.Stopped);
            if (canStart)
            {
                FVerticalPropertyForm fVerticalPropertyForm = new FVerticalPropertyForm();
                // Cancelling the property dialog leaves the status and the controls unchanged.
                if (fVerticalPropertyForm.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                IFlowSys.IFowTask.SetStatus(SurveyStatusType.Vertical);
                // Clears the ping counter and the line's ping data so the new vertical begins
                // empty.
                this.pingIndex = 0;
                this.surveyLine.ResetPingData();
                this.tsbRecord.Enabled = false;
                this.tsmiRecord.Enabled = false;
                this.tsbVertical.Image = Resources.停止测量;
                this.tsbVertical.Text = PromptInfo.text_StopVertical;
                this.tsmiVertical.Image = Resources.停止测量;
                this.tsmiVertical.Text = PromptInfo.text_StopVertical;
                // Writes the current device details into the project before any data is sent.
                List<string> deviceInfoList = this.GetDeviceInfoList();
                IFlowSys.IFowTask.UpDateDevicesInfo(IFlowSys.CurProjectPath, deviceInfoList);
                // The "300E","0" command is sent only with no open survey manager and at least
                // one subscriber on SendCMD.
                if (this.surveyManager == null && IFlowSys.SendCMD != null)
                {
                    IFlowSys.SendCMD(new string[]
                    {
						"300E",
						"0"
                    });
                }
                // Sends the start request, then waits on the UI thread until the analyzer's
                // DeviceState becomes WorkSetup, a change that must come from outside this loop.
                this.iflowDevice.DataAnalyzer.StartSending(this.iflowDevice.Port);
                long timeout = 4000L;
                int maxTimes = 3;
                int sendTimes = 0;
                // Stopping the stopwatch and starting it again keeps ElapsedMilliseconds adding
                // up, so the 4000 ms window runs on without a break.
                Stopwatch stopwatch = new Stopwatch();
                stopwatch.Start();
                this.StartFlag = true;
                while (this.StartFlag)
                {
                    // After three resends without reaching WorkSetup, the start is abandoned and
                    // the status and toolbar go back to the "start vertical" state.
                    if (sendTimes >= maxTimes)
                    {
                        this.StartFlag = false;
                        this.timer2.Enabled = false;
                        IFlowSys.IFowTask.SetStatus(SurveyStatusType.Finish);
                        this.tsbRecord.Enabled = true;
                        this.tsmiRecord.Enabled = true;
                        this.tsbVertical.Image = Resources.建立断面;
                        this.tsbVertical.Text = PromptInfo.text_StartVertical;
                        this.tsmiVertical.Image = Resources.建立断面;
                        this.tsmiVertical.Text = PromptInfo.text_StartVertical;
                        return;
                    }
                    if (this.iflowDevice.DataAnalyzer.DeviceState == DeviceState.WorkSetup)
                    {
                        this.StartFlag = false;
                        this.timer2.Enabled = false;
                        continue;
                    }
                    // timer2 stays enabled only while the loop is waiting.
                    this.timer2.Enabled = true;
                    stopwatch.Stop();
                    if (stopwatch.ElapsedMilliseconds <= timeout)
                    {
                        stopwatch.Start();
                    }
                    else
                    {
                        // Each 4000 ms without WorkSetup brings a resend. After the third resend
                        // the check above abandons the start, about 12 seconds after the first
                        // request plus the last wait.
                        this.iflowDevice.DataAnalyzer.StartSending(this.iflowDevice.Port);
                        sendTimes++;
                        stopwatch.Restart();
                    }
                }
                // Reached only after WorkSetup. NoSending marks that sending is active, and
                // connection and project controls stay locked until ResetStopStatus or the stop
                // path re-enables them.
                this.NoSending = true;
                this.tsbDeviceConnect.Enabled = false;
                this.tsmiConnect.Enabled = false;
                this.tsbStopSend.Enabled = true;
                this.tsmiStopSend.Enabled = true;
                this.tsmiOpenProject.Enabled = false;
                this.tsmSaveProject.Enabled = false;
                this.tsmiCloseProjet.Enabled = false;
                this.tsmiNewProject.Enabled = false;
                this.projectInfo.newProject.Enabled = false;
                this.projectInfo.tsnOpenProject.Enabled = false;
                this.PlayBackButtonIsable(false);
            }
            else
            {
                // Any status other than Vertical makes the stop click do nothing.
                if (IFlowSys.IFowTask.CurSurveyStatus != SurveyStatusType.Vertical)
                {
                    return;
                }
                // The status is set to Finish before the branch below reads CurSurveyStatus again.
                IFlowSys.IFowTask.SetStatus(SurveyStatusType.Finish);
                if (IFlowSys.IFowTask.CurSurveyStatus != SurveyStatusType.None)
                {
                    // In the Upload status the stop request is skipped unless sending was started
                    // here.
                    if (IFlowSys.IFowTask.CurSurveyStatus == SurveyStatusType.Upload && !this.NoSending)
                    {
                        return;
                    }
                    // Subscribing before StopSending ensures the device reply cannot arrive before
                    // the handler is attached.
                    this.iflowDevice.DataAnalyzer.ReturnStopSendingInfo += this.DataAnalyzer_ReturnStopSendingInfo;
                    this.iflowDevice.DataAnalyzer.StopSending(this.iflowDevice.Port);
                    // The reply flag and the tick counter are reset before the timer starts, so
                    // earlier replies and ticks do not count.
                    this.IsReStop = false;
                    this.GetSatSTimes = 0;
                    if (this.StopSendTimer != null)
                    {
                        this.StopSendTimer.Start();
                    }
                    else
                    {
                        // The timer is created on first use by InitTimer, then reused by later
                        // stops.
                        this.InitTimer();
                        this.StopSendTimer.Start();
                    }
                    this.PlayBackButtonIsable(true);
                }
                this.tsbVertical.Image = Resources.建立断面;
                this.tsbVertical.Text = PromptInfo.text_StartVertical;
                this.tsmiVertical.Image = Resources.建立断面;
                this.tsmiVertical.Text = PromptInfo.text_StartVertical;
                // A new vertical is stored only when records were taken. It clones the last
                // vertical with the record count, so with three verticals CurVerNum becomes 4, and
                // then it is saved to the project.
                if (this.surveyLine.iFlowRecordList.Count > 0)
                {
                    VerticalData data = this.surveyLine.VerticalDataList.Last<VerticalData>().Clone(this.surveyLine.iFlowRecordList.Count);
                    this.surveyLine.VerticalDataList.Add(data);
                    this.surveyLine.CurVerNum = this.surveyLine.VerticalDataList.Count;
                    this.surveyLine.UpdateVerticalInfo();
                    IFlowSys.IFowTask.SaveVerticalData(IFlowSys.CurProjectPath, IFlowSys.IFowTask.ParaSet, this.surveyLine.FileName, data);
                }
            }
        }
        private void tsmiResult_Click(object sender, EventArgs e)
        {
            // Results need an open survey and at least one vertical, like the summary above.
            if (this.surveyManager != null)
            {
                if (this.surveyLine.VerticalDataList.Count > 0)
                {
                    new FVerticalResult().ShowResult(this.surveyLine);
                }
                else
                {
                    MessageBox.Show(PromptInfo.warning_NoVertical);
                }
            }
            else
            {
                MessageBox.Show(PromptInfo.warning_NoSurvey);
            }
        }
		protected override void Dispose(bool disposing)
		{
			// Releases designer components before the base form disposes itself.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
        /// <summary>
        /// The menu items call PerformClick on the matching toolbar buttons, so each action is
        /// handled once in the button handlers.
        /// </summary>
        private void tsmiVertical_Click(object sender, EventArgs e)
        {
            this.tsbVertical.PerformClick();
        }
        private void tsmiRecord_Click(object sender, EventArgs e)
        {
            this.tsbRecord.PerformClick();
        }
        private void tsmiStopSend_Click(object sender, EventArgs e)
        {
            this.tsbStopSend.PerformClick();
        }
    }
}
