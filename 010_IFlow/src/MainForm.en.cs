/*
 * Runs the stop-and-save sequence for a survey. StopSendingCore checks the survey state and
 * disables the stop controls. In QFlow mode it saves the current line and its parameters first. It
 * then asks the data analyzer to stop sending, halts the static-data and comm-check timers, and
 * starts a 500 ms StopSendTimer that resends the stop and later finishes the stop itself if no
 * confirmation arrived. Confirmation comes through ReturnStopSendingInfo into ResetStopSendBtn,
 * which uses BeginInvoke to reach ApplyResetStopSend_UI; that sets IsReStop, which the tick
 * handler checks, and in QFlow mode starts a 3-second timer that marks the device Idle.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Linq;
using System.Threading;


using System.Security.Cryptography;

using iTextSharp.text;
using iTextSharp.text.pdf;

using CoordSys;
using FCollector;
using FCollector.Functions;
using FCollector.DataStruct;
using FDeviceDriver;
using HCollector.FunctionClass;
using WareSetter;
using System.Timers;
using DeviceDriver;
using WeifenLuo.WinFormsUI.Docking;
using FReport;
using FProjectTask;
using SingleSurvey;
using EnvirCollector;
using FSurveyLib;
using System.Reflection;

namespace IFlow
{
    public partial class MainForm : System.Windows.Forms.Form
    {

        #region 停船并保存

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void StopSendingCore()
        {
            // SetEdgeFlag is checked only after a successful survey in non-QFlow mode; when it
            // equals 1 the stop is refused and SetEdgeTip is shown, with timers and buttons left
            // untouched.
            if (GetSurveyState(IFlowSys.IFowTask) == SurveyStatusType.SurveySuccess && !IFlowSys.IsQFlow)
            {

                if (IFlowSys.SetEdgeFlag == 1)
                {

                    MessageBox.Show(IFlowSys.SetEdgeTip);
                    return;

                }
            }

            // With no survey state there is nothing to stop, so the method leaves before changing
            // any UI.
            if (GetSurveyState(IFlowSys.IFowTask) == SurveyStatusType.None)
                return;

            EnterStopSendingUiState();

            // QFlow saves the line right away, before the analyzer stop command below, with
            // isSettingEdge held true around the save.
            if (IFlowSys.IsQFlow)
            {

                isSettingEdge = true;

                iFlowAcquireStatue.OriDataStatus = false;

                DevicesCommunClass.StopSend();

                surveyLine.CurParaSet = (ParaSet)IFlowSys.IFowTask.ParaSet.Clone();
                surveyLine.BackPara = (ParaSet)IFlowSys.IFowTask.ParaSet.Clone();

                //获取起始水位
                surveyLine.StartWaterLevel = IFlowSys.curWaterLevel[0];
                // curWaterLevel index 0 is taken as the start level and index 1 as the end level,
                // so the array needs at least two entries.
                surveyLine.EndWaterLevel = IFlowSys.curWaterLevel[1];

                //非继续施测，保存剖面
                FSurveyLineManager.SaveOriData(surveyLine, surveyLine.FileName, false);
                tsmFlowRecord.Enabled = true;

                isSettingEdge = false;

                IFlowSys.IFowTask.SaveLineParam1(IFlowSys.CurProjectPath, IFlowSys.IFowTask.ParaSet, surveyLine.FileName, IFlowSys.IFowTask.Offset, IFlowSys.IFowTask.EAAngle, 0);

                UpdateWaterLevelInfo();
            }


            if (surveyManager != null)
            {

                surveyManager.Stop();
            }

            // Removing before adding keeps a single ResetStopSendBtn subscription when stop is
            // requested repeatedly; removing a handler that is not attached does nothing.
            iflowDevice.DataAnalyzer.ReturnStopSendingInfo -= new Action<bool>(ResetStopSendBtn);
            iflowDevice.DataAnalyzer.ReturnStopSendingInfo += new Action<bool>(ResetStopSendBtn);
            iflowDevice.DataAnalyzer.StopSending(iflowDevice.Comm);

            // The confirmation flag and tick counter are reset before the timer starts, so
            // StopSendTimer_Tick counts from zero for this stop.
            IsReStop = false;

            GetSatSTimes = 0;

            //关闭静态数据读取与通信检测定时器
            if (srrTimer != null)
            {
                srrTimer.Stop();
            }

            if (commCheckTimer != null)
            {
                commCheckTimer.Stop();
            }


            // StopSendTimer is created only when null and then reused, so its Tick handler is
            // attached once.
            if (StopSendTimer == null)
            {
                //开启停船发送定时器
                InitTimer();
            }

            StopSendTimer.Start();

            PlayBackButtonIsable(false);
        }
        #endregion

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void EnterStopSendingUiState()
        {
            tsbStopSend.Enabled = false;
            tsmiStopSend.Enabled = false;
        }

    /// <summary>
    /// 初始化定时器
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void InitTimer()
        {
            // A Windows Forms timer raises Tick on the UI thread, so the tick handler can use
            // controls directly.
            StopSendTimer = new System.Windows.Forms.Timer();
            StopSendTimer.Interval = 500;
            StopSendTimer.Tick += new System.EventHandler(this.StopSendTimer_Tick);
        }

        /// <summary>
        /// 初始化定时器
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void InitTimer1()
        {
            if (srrTimer == null)
            {
                srrTimer = new System.Windows.Forms.Timer();
            }
            // The interval is the GetTE seconds plus a 20 s margin, with 20000 ms as the floor;
            // "00:01:30" gives 90 s and 110000 ms, and a malformed TE gives 0 s and 20000 ms.
            srrTimer.Interval = Convert.ToInt32(GetTE(IFlowSys.SendCMD.TE)) * 1000 + 20000 <= 20000 ? 20000 : Convert.ToInt32(GetTE(IFlowSys.SendCMD.TE)) * 1000 + 20000;
            srrTimer.Tick += new System.EventHandler(this.srrTimer_Tick);
        }

        /// <summary>
        /// 根据输入的时间计算出需要的秒数
        /// </summary>
        /// <param name="TE">带剖时间</param>
        /// <returns>秒数</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private float GetTE(string TE)
        {
            int Hour = 0, Minute = 0;
            float Seccond = 0;
            string[] SplitTEs = TE.Split(':');
            // Anything other than exactly three colon-separated fields leaves all parts at zero,
            // so the result is 0.
            if (TE.Contains(":") && SplitTEs.Count() == 3)
            {
                // The hour is taken from the trailing digits of SplitTEs[0], so any text in
                // front of the hour field is skipped.
                string hourText = new string(SplitTEs[0].Trim().Reverse().TakeWhile(char.IsDigit).Reverse().ToArray());
                if (hourText.Length > 0)
                {

                    Hour = Convert.ToInt32(hourText);
                }
                // Convert.ToInt32 throws FormatException if the minute text is not an integer.
                Minute = Convert.ToInt32(SplitTEs[1]);
                // float.Parse uses the current culture's decimal separator.
                Seccond = float.Parse(SplitTEs[2]);
            }


            // For example, "Day 01:02:03.5" gives 1*3600 + 2*60 + 3.5 = 3723.5 seconds.
            return Hour * 3600 + Minute * 60 + Seccond;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void StopSendTimer_Tick(object sender, System.EventArgs e)
        {
            try
            {

                // At 500 ms per tick the counter reads 1 through 7 on ticks 1 to 7, and tick 8
                // sees 7 > 6 and ends the wait, about 4 s after the stop began.
                if (GetSatSTimes > 6)
                {

                    // StopCmdRetCount is set to 11 whenever the wait ends, whether or not a
                    // confirmation arrived.
                    IFlow.API.StopCmdRetCount = 11;

                    StopSendTimer.Stop();

                    // IsReStop is set only by a confirmed-stop callback. When it is true, the
                    // confirmation path has already reset the controls, so only the timer is
                    // stopped here.
                    if (!IsReStop)
                    {

                        StopSendTimer.Stop();//停止定时

                        NoSending = false;

                        //记录
                        mesDAL.Logger.Verbose(string.Format("停船并保存成功，期间已下发次数：{0}", GetSatSTimes));

                        ResetStopStatus();

                        iflowDevice.DataAnalyzer.ReturnStopSendingInfo -= new Action<bool>(ResetStopSendBtn);

                    }


                    // ADCPStatus is cleared in both the confirmed and the unconfirmed case.
                    iFlowAcquireStatue.ADCPStatus = false;

                }
                else
                {

                    GetSatSTimes++;

                    // The stop command is sent a second time on tick 4, about 2 s in. BeginInvoke
                    // queues it to run after this tick returns, and StopCmdSendTime records when
                    // it was queued.
                    if (GetSatSTimes == 4)
                    {

                        BeginInvoke(new Action(delegate () { DevicesCommunClass.StopSend(); }));

                        StopCmdSendTime = DateTime.Now;

                    }

                }

            }
            catch (Exception ex)
            {

                // Errors are not rethrown; they go to SendCurRunnningErrInfo with a position
                // string, and are dropped if no handler is attached.
                string NameSpace = MethodInfo.GetCurrentMethod().DeclaringType.Namespace;

                string ClassName = MethodInfo.GetCurrentMethod().DeclaringType.FullName;

                string MethodName = MethodBase.GetCurrentMethod().Name;

                string Position = NameSpace + "." + ClassName + "." + MethodName;

                IFlowSys.SendCurRunnningErrInfo?.Invoke(Position, ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void TimerUp(object sender, System.Timers.ElapsedEventArgs e)
        {

            try
            {
                // This variant uses a threshold of 4: ticks 1 to 5 raise the counter to 5, with a
                // resend on tick 4, and the sixth call finishes.
                if (GetSatSTimes > 4)
                {

                        if (IsReStop == false)
                        {

                            iflowDevice.DataAnalyzer.ReturnStopSendingInfo -= new Action<bool>(ResetStopSendBtn);
                        }
                        // Unlike StopSendTimer_Tick, ResetStopStatus runs here even when a
                        // confirmation already set IsReStop.
                        ResetStopStatus();

                    if (StopSendTimer != null)
                    {
                        StopSendTimer.Stop();
                        return;
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    GetSatSTimes++;
                    if (GetSatSTimes == 4)
                    {
                        // StopSend is called directly here, without BeginInvoke.
                        DevicesCommunClass.StopSend();
                    }

                    return;
                }
            }
            catch (Exception ex)
            {
                string NameSpace = MethodInfo.GetCurrentMethod().DeclaringType.Namespace;

                string ClassName = MethodInfo.GetCurrentMethod().DeclaringType.FullName;

                string MethodName = MethodBase.GetCurrentMethod().Name;

                string Position = NameSpace + "." + ClassName + "." + MethodName;
                IFlowSys.SendCurRunnningErrInfo?.Invoke(Position, ex);
            }
        }




        /// <summary>
		/// 根据委托事件参数设置停船状态
		/// </summary>
		/// <param name="isStopped">是否停止</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void HandleResetStopSend_Core(bool isStopped)
        {
            // IsReStop 用于 StopSendTimer_Tick / TimerUp 的兜底逻辑：当“返回停船成功信号”后（isStopped=true）。
            if (isStopped)
            {
                // Only the flag is set and the QFlow timer created; no controls are touched and
                // the timer is not started.
                IsReStop = true;

                if (IFlowSys.IsQFlow && QFlowTimer == null)
                {

                    InitQflowTimer();

                }
            }

        }

        /// <summary>
        /// UI 线程上执行（外部应先 BeginInvoke）
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ApplyResetStopSend_UI(bool isStopped)
        {
            // A false notification changes nothing; the fallback in StopSendTimer_Tick still
            // completes the stop.
            if (isStopped)
            {
                IsReStop = true;

                tsbStopSend.Enabled = false;
                tsmiStopSend.Enabled = false;

                // Because the reset happens here, StopSendTimer_Tick skips its own reset when it
                // later sees IsReStop true.
                ResetStopStatus();

                if (IFlowSys.IsQFlow)
                {
                    if (QFlowTimer == null)
                    {
                        InitQflowTimer();
                    }

                    // The QFlow timer is started in this path, so the device is marked Idle 3 s
                    // after the confirmation.
                    QFlowTimer.Start();
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ResetStopSendBtn(bool IsStoped)
        {
            // BeginInvoke needs a window handle, so a notification that arrives before the handle
            // exists is dropped here.
            if (!IsHandleCreated)
            {
                return;
            }
            // BeginInvoke queues ApplyResetStopSend_UI onto the UI thread and returns without
            // waiting.
            BeginInvoke(new EventHandler(delegate
            {
                ApplyResetStopSend_UI(IsStoped);
            }));
        }

        /// <summary>
        /// 中转一下
        /// </summary>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // A reset stored in pendingResetStopSend before the handle existed is applied once the
            // handle is ready.
            if (pendingResetStopSend)
            {
                try
                {
                    ApplyResetStopSend_UI(pendingResetStopSendValue);
                }
                finally
                {
                    // The flag is cleared in finally, so a failing apply is not replayed when the
                    // handle is created again.
                    pendingResetStopSend = false;
                }
            }
        }

        /// <summary>
        /// QFlow停船定时器，3秒后将设备状态置为已停止
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void InitQflowTimer()
        {
            QFlowTimer = new System.Windows.Forms.Timer();
            QFlowTimer.Interval = 3000;
            QFlowTimer.Tick += new System.EventHandler(this.QFlowTimer_Tick);
        }



        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void QFlowTimer_Tick(object sender, System.EventArgs e)
        {
            if (QFlowTimer != null)
            {
                // The timer is stopped before the state change, so it fires only once per start.
                QFlowTimer.Stop();
                iflowDevice.DataAnalyzer.State = FDeviceDriver.DeviceState.Idle;
            }

        }
    }

}
