/*
 * Waits for the device's data analyzer to report a COM-connected state, showing an opening overlay
 * on the UI thread while it waits and hiding it afterwards. A temporary state-change handler
 * completes a task that races against a timeout delay. If the connection event wins, the
 * data-arrival and state-change handlers are re-attached.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using FSurveyLib;
using FCollector;
using HCollector;
using FDeviceDriver;
using FSurvey;
using FReport;
using FCollector.DataStruct;
using FResult;

using HCollector.FunctionClass;
using FDeviceConnect;
using FProjectTask;


namespace IFlow
{
    public partial class MainForm : Form
    {

        #region 与下位机建立连接优化（启动阶段）————用async改写

        /// <summary>事件驱动等待连接成功；超时返回 false。</summary>
        private async System.Threading.Tasks.Task<bool> WaitOpenedEventAsync(int timeoutMs)
        {
            // With no device or analyzer, this returns false at once and the overlay is never
            // shown.
            if (iflowDevice == null || iflowDevice.DataAnalyzer == null) return false;
            var da = iflowDevice.DataAnalyzer;
            // BeginInvoke posts the call to the UI thread, and only when the form's handle exists.
            try { if (this.IsHandleCreated) this.BeginInvoke(new Action(ShowOpeningOverlay)); } catch { }

            // RunContinuationsAsynchronously keeps the thread raising the event from running this
            // method's continuation inline.
            var tcs = new System.Threading.Tasks.TaskCompletionSource<bool>(System.Threading.Tasks.TaskCreationOptions.RunContinuationsAsynchronously);
            Action<DeviceState> onState = null;
            onState = state =>
            {
                // Other states are ignored, and TrySetResult tolerates repeated COMConn events.
                if (state == DeviceState.COMConn) tcs.TrySetResult(true);
            };
            da.OnStateChange += onState;

            // 防止连接卡住：在任务线程上轻轻触发一次建立
            try { await Task.Run(() => { try { }  catch { } }); } catch { }
            // 等待：事件 or 超时
            var done = await Task.WhenAny(tcs.Task, Task.Delay(timeoutMs));
            // The temporary handler is removed whether the event or the timeout won.
            da.OnStateChange -= onState;
            // Result cannot block here, because the task has already completed when it is chosen.
            bool ok = (done == tcs.Task) && tcs.Task.Result;

            try
            {
                if (this.IsHandleCreated) this.BeginInvoke(new Action(HideOpeningOverlay));

                // ========== 重新挂接ADP的GetNewData事件处理器 ==========
                if (ok)
                {
                    try
                    {
                        // 移除可能已存在的处理器，避免重复挂接
                        da.Msg.GetNewData -= Msg_ADCPGetNewData;
                        // Removing before adding keeps exactly one subscription when this method
                        // runs more than once.
                        da.Msg.GetNewData += Msg_ADCPGetNewData;
                    }
                    catch { }

                    // ========== 重新挂接连接状态变化事件 ==========
                    try
                    {
                        // 移除订阅避免重复，然后重新订阅
                        da.OnStateChange -= new Action<DeviceState>(DataAnalyzer_OnStateChange);
                        da.OnStateChange += new Action<DeviceState>(DataAnalyzer_OnStateChange);
                    }
                    catch { }
                }
            }
            catch (Exception ex)
            {
                IFlowSys.SendCurRunnningErrInfo?.Invoke((string)Localization.Messages.ol99ukmDA(15106), ex);
            }

            // For example, with timeoutMs 5000 and no COMConn event, this returns false after
            // about five seconds.
            return ok;
        }

        #endregion

    }
}
