using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Timers;
using FCollector.DataStruct;
using FCollector.Functions;
using FDeviceDriver;
using FDeviceConnect;
using System.Threading;
using HCollector.FunctionClass;


namespace IFlow
{
    using System.Runtime.CompilerServices;

    public partial class MainForm : Form
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int GetNextEnableLineNum(string prefix, string spancer, List<string> names)
        {
            // Returns 1 when no name gives a number. Otherwise it returns the smallest number from
            // 0 to 999 that is not yet used. For example, names with numbers 0, 1 and 3 give 2. If
            // 0–999 are all used, it still returns 1.
            int result = 1;
            string namePrefix = "";
            List<int> nums = new List<int>();
            if (prefix != "")
            {
                namePrefix = prefix + spancer;
            }
            if (names != null && names.Count > 0)
            {
                foreach (var item in names)
                {
                    string realName = item;
                    // The prefix and separator are removed only when the name starts with them.
                    // Replace removes every occurrence, not just the leading one.
                    if (namePrefix != "" && item.StartsWith(namePrefix))
                    {
                        realName = item.Replace(namePrefix, "");
                    }
                    // Only the first three characters are parsed, so "012abc" gives 12. A name
                    // shorter than three characters is parsed whole.
                    if (realName.Length >= 3)
                    {
                        realName = realName.Substring(0, 3);
                    }
                    int curN = 0;
                    if (int.TryParse(realName, out curN))
                    {
                        nums.Add(curN);
                    }
                }
            }
            if (nums.Count > 0)
            {
                for (int i = 0; i < 1000; i++)
                {
                    if (!nums.Contains(i))
                    {
                        result = i;
                        break;
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// 更新断面左右水位信息
        /// </summary>
#if REPEAT_OF_FULLER_COPY // UpdateWaterLevelInfo: the fuller copy in 010 MainForm.DataSaveAndStopSend.cs is built
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateWaterLevelInfo()
        {
            object[] lines = (object[])GetSurveyLines(surveyManager);
            // Returns without change when there are no survey lines, so lines[0] below is never
            // read from an empty array.
            if (lines.Length == 0)
            {
                return;
            }
            if (GetCurrentSurveyLine(surveyManager) != null)
            {
                // The left water level comes from the first survey line's start level. The right
                // level comes from the last line's end level. With a single line, both come from
                // the same line.
                IFlowSys.IFowTask.measureEnvironment.WaterLevel[0] = ((FSurveyLine)lines[0]).StartWaterLevel;
                IFlowSys.IFowTask.measureEnvironment.WaterLevel[1] = ((FSurveyLine)lines[lines.Length - 1]).EndWaterLevel;
                SaveFlowTask(IFlowSys.IFowTask, IFlowSys.CurProjectPath);
            }
        }
#endif
        /// <summary>
        /// 停止发送
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsbStopSend_Click(object sender, EventArgs e)
        {
            SurveyStatusType taskState = IFlowSys.IFowTask.SurveyStatus;
            // During a survey the stop is refused with a tip unless the task is a QFlow task. In
            // Ready state there is nothing to stop, and in FreeSum the stop goes on only while
            // NoSending is set.
            if (taskState == SurveyStatusType.Survey && !IFlowSys.IsQFlow)
            {
                ShowTipMessage(GetStopSendTip());
                return;
            }
            if (taskState == SurveyStatusType.Ready)
            {
                return;
            }
            if (taskState == SurveyStatusType.FreeSum && !NoSending)
            {
                return;
            }
            if (IFlowSys.IsQFlow)
            {
                // isSettingEdge is true only while the survey line's parameters, water levels and
                // result are updated.
                isSettingEdge = true;
                iFlowAcquireStatue.OriDataStatus = false;
                NotifyAcquireStatusChange();
                // Both parameter sets are separate clones of the task's ParaSet, so later edits to
                // one do not reach the other or the task.
                surveyLine.CurParaSet = (ParaSet)IFlowSys.IFowTask.ParaSet.Clone();
                surveyLine.BackPara = (ParaSet)IFlowSys.IFowTask.ParaSet.Clone();
                surveyLine.StartWaterLevel = IFlowSys.curWaterLevel[0];
                surveyLine.EndWaterLevel = IFlowSys.curWaterLevel[1];
                UpdateSurveyLineResult(surveyLine, ComputeSurveyLineResult(surveyLine));
                tsmFlowRecord.Enabled = true;
                isSettingEdge = false;
                IFlowSys.IFowTask.SaveLineParam(IFlowSys.CurProjectPath, IFlowSys.IFowTask.ParaSet, surveyLine.FileName, IFlowSys.IFowTask.Offset, IFlowSys.IFowTask.EAAngle);
                // Runs after the survey line's water levels are set, so the task's left and right
                // levels come from the updated lines.
                UpdateWaterLevelInfo();
            }
            if (surveyManager != null)
            {
                DisposeLineManager(surveyManager);
            }
            iflowDevice.DataAnalyzer.ReturnStopSendingInfo += new System.Action<bool>(ResetStopSendBtn);
            iflowDevice.DataAnalyzer.StopSending(iflowDevice.Comm);
            // Reset both before the timer starts, so a new stop request counts its ticks from zero
            // and does not take an earlier confirmation.
            IsReStop = false;
            GetSatSTimes = 0;
            // The timer is created lazily on the first stop request and reused after that, so the
            // Tick handler is attached only once.
            if (StopSendTimer == null)
            {
                InitTimer();
            }
            StopSendTimer.Start();
            PlayBackButtonIsable(false);
        }
        /// <summary>
        /// 初始化定时检查停止命令是否成功
        /// </summary>
#if REPEAT_OF_FULLER_COPY // InitTimer, StopSendTimer_Tick, TimerUp, ResetStopSendBtn, InitQflowTimer, QFlowTimer_Tick: the fuller copy in 010 MainForm.en.cs is built
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitTimer()
        {
            StopSendTimer = new System.Windows.Forms.Timer();
            StopSendTimer.Interval = 500;
            StopSendTimer.Tick += new EventHandler(StopSendTimer_Tick);
        }
        /// <summary>
        /// StopSendTimer的定时器方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StopSendTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Once the count passes 6, further ticks do nothing. Normally the timer has
                // already been stopped at count 4, so this only guards ticks that slip through.
                if (GetSatSTimes > 6)
                {
                    return;
                }
                GetSatSTimes++;
                // Stops the timer on the first tick after IsReStop is set, or on the fourth tick
                // anyway, about 2 seconds at a 500 ms interval. That fourth tick is the fallback
                // for when the device never confirms the stop.
                if (IsReStop || GetSatSTimes == 4)
                {
                    iFlowAcquireStatue.ADCPStatus = false;
                    NotifyAcquireStatusChange();
                    NoSending = false;
                    ((ReceiveEx<ProtocolIFlow, ADPInfo>)iflowDevice).DataAnalyzer.ReturnStopSendingInfo -= new System.Action<bool>(ResetStopSendBtn);
                    if (StopSendTimer != null)
                    {
                        StopSendTimer.Stop();
                    }
                }
            }
            catch (Exception ex)
            {
                string className = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace + "." + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
                IFlowSys.SendCurRunnningErrInfo?.Invoke(className, ex);
            }
        }
        /// <summary>
        /// StopSendTimer的定时器方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TimerUp(object sender, ElapsedEventArgs e)
        {
            try
            {
                if (GetSatSTimes > 4)
                {
                    return;
                }
                GetSatSTimes++;
                // Same confirmation rule as the Windows Forms tick: an explicit confirmation, or
                // the fourth elapsed event. The limit here is 4, not 6, so the count can go no
                // further than 5.
                if (IsReStop || GetSatSTimes == 4)
                {
                    NoSending = false;
                    ResetStopStatus();
                    ((ReceiveEx<ProtocolIFlow, ADPInfo>)iflowDevice).DataAnalyzer.ReturnStopSendingInfo -= new System.Action<bool>(ResetStopSendBtn);
                    if (StopSendTimer != null)
                    {
                        StopSendTimer.Stop();
                    }
                }
            }
            catch (Exception ex)
            {
                string className = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace + "." + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
                IFlowSys.SendCurRunnningErrInfo?.Invoke(className, ex);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResetStopSendBtn(bool IsStoped)
        {
            QFlowStopHandler handler = new QFlowStopHandler();
            handler.IsStoped = IsStoped;
            handler.Owner = this;
            // The stop sequence runs through Invoke only when called off the UI thread. A call on
            // the UI thread does nothing.
            if (InvokeRequired)
            {
                Invoke(new EventHandler(handler.RunStopSequence));
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitQflowTimer()
        {
            QFlowTimer = new System.Windows.Forms.Timer();
            QFlowTimer.Interval = 3000;
            QFlowTimer.Tick += new EventHandler(QFlowTimer_Tick);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void QFlowTimer_Tick(object sender, EventArgs e)
        {
            if (QFlowTimer == null)
            {
                return;
            }
            // Stopped before the state change, so the 3000 ms timer sets the protocol to Stop only
            // once per Start.
            QFlowTimer.Stop();
            SetProtocolState(((ReceiveEx<ProtocolIFlow, ADPInfo>)iflowDevice).DataAnalyzer, DeviceState.Stop);
        }
#endif
        /// <summary>
        /// 确保在停止发送命令，正确接收到信号.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResetStopStatus()
        {
            // Without a survey manager the task goes back to FreeSum; with one it goes to Ready.
            // These are the states that tsbStopSend_Click treats as idle or stoppable.
            if (surveyManager == null)
            {
                SetTaskSurveyStatus(IFlowSys.IFowTask, SurveyStatusType.FreeSum);
            }
            else
            {
                SetTaskSurveyStatus(IFlowSys.IFowTask, SurveyStatusType.Ready);
            }
            tsmiConnect.Enabled = true;
            tsbDeviceConnect.Enabled = true;
            tsbQuickConnect.Enabled = true;
            tsbRecord.Enabled = true;
            tsmiRecord.Enabled = true;
            projectInfo.newProject.Enabled = true;
            tsmiNewProject.Enabled = true;
            tsmiOpenProject.Enabled = true;
            tsmiCloseProjet.Enabled = true;
            tsmSaveProject.Enabled = true;
            tsmiOpenLineData.Enabled = true;
            SetToolStripItemText(tsbRecord, GetRecordText());
            SetToolStripItemImage(tsbRecord, GetRecordImage());
            SetToolStripItemText(tsmiRecord, GetRecordText());
            SetToolStripItemImage(tsmiRecord, GetRecordImage());
            tsmiPrintPreview.Enabled = true;
            tsmiSelfInspection.Enabled = true;
            tsmiAttitude.Enabled = true;
            tsmiBeamCorrect.Enabled = true;
            tsmiBaudRate.Enabled = true;
            tsmiDeviceSerialNum.Enabled = true;
            tsmiDSPUpgrade.Enabled = true;
            tsmiFPGAUpgrade.Enabled = true;
            tsmiCommPort.Enabled = true;
            tsmiWorkMode.Enabled = true;
            tsmiDiskManage.Enabled = true;
        }
        /// <summary>
        /// 点击回放按钮事件处理程序。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void tsbPlay_Click()
        {
            // Runs the play handler on the UI thread; a call from another thread is marshalled
            // there.
            if (InvokeRequired)
            {
                Invoke(new EventHandler(PlayButtonClick));
            }
            else
            {
                PlayButtonClick(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// 显示或关闭流量回放窗体
        /// </summary>
        /// <param name="fSurveyLine">流量测量条</param>
        /// <param name="IsShow">是否显示</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowOrClosePalyForm(FSurveyLine fSurveyLine, bool IsShow)
        {
            PlayBackToggleHandler handler = new PlayBackToggleHandler();
            handler.fSurveyLine = fSurveyLine;
            handler.IsShow = IsShow;
            handler.Owner = this;
            // The playback form is shown or closed on the UI thread; a call from another thread
            // is marshalled there.
            if (InvokeRequired)
            {
                Invoke(new EventHandler(handler.RunPlayBackSequence));
            }
            else
            {
                handler.RunPlayBackSequence(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// 关闭工程
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CloseProjet()
        {
            tsmiCloseProjet_Click(null, null);
        }
        /// <summary>
        /// 断流回放 PlayBack 按钮与回放窗体事件的连接
        /// </summary>
        /// <param name="IsConn"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PlayBackButtonIsConn(bool IsConn)
        {
            // Connecting and disconnecting must be paired. Connecting twice makes each button fire
            // the playback form's handler twice, and disconnecting removes one copy each time.
            if (IsConn)
            {
                tsbToStart.Click += new System.EventHandler(playBackForm.tsbToStart_Click);
                tsbToEnd.Click += new System.EventHandler(playBackForm.tsbToEnd_Click);
                tsbBackward.Click += new System.EventHandler(playBackForm.tsbBackward_Click);
                tsbPlay.Click += new System.EventHandler(playBackForm.tsbPlay_Click);
                tsbForward.Click += new System.EventHandler(playBackForm.tsbForward_Click);
                tbPlyabackBar.ValueChanged += new System.EventHandler(playBackForm.trackBar1_ValueChanged);
                return;
            }
            tsbToStart.Click -= new System.EventHandler(playBackForm.tsbToStart_Click);
            tsbToEnd.Click -= new System.EventHandler(playBackForm.tsbToEnd_Click);
            tsbBackward.Click -= new System.EventHandler(playBackForm.tsbBackward_Click);
            tsbPlay.Click -= new System.EventHandler(playBackForm.tsbPlay_Click);
            tsbForward.Click -= new System.EventHandler(playBackForm.tsbForward_Click);
            tbPlyabackBar.ValueChanged -= new System.EventHandler(playBackForm.trackBar1_ValueChanged);
        }
    }
}
