/*
 * Queries the connected device's U disk through its data analyzer in two ways. A number query
 * shares one in-flight task and applies the count only when it succeeds. A file-list query makes
 * several attempts, each subscribing to the analyzer's file-info event, sending the check command
 * on a worker thread and waiting for a reply or a timeout. Replies reach the form on the UI
 * thread, and a numeric-control setter marshals to that thread the same way.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FCollector.DataStruct;
using System.Threading.Tasks;
using FCollector.Base;
using FCollector.FunctionClass;
using HCollector.FunctionClass;
using HCollector.BaseClass;
using HCollector.DataStruct;
using QUADATIA.Global.Classes;
using System.Runtime.CompilerServices;

namespace ParamManager
{
    /// <summary>
    /// 参数模块中的高级表单类
    /// </summary>
    public partial class ParameterSetSenior : Form   //归并参数管理平台
    {
        #region UDisk query (no extra UI buttons)

        /// <summary>
        /// 等待（或发起）U 盘数查询，只有查询成功时才写入当前 U 盘数。
        /// </summary>
        private async Task<Boolean> TryQueryUDiskNumberAsync(int retries, int timeoutMs)
        {
            // When neither U disk flag is set there is nothing to query, so the call reports
            // success without touching the device or the stored number.
            if (!IFlowSys.IsUDiskResult && !IFlowSys.IsUDiskOrigin)
                return true;

            // 如果已经有一个正在执行的任务，直接等待它完成
            Task<Boolean> task = udiskQueryTask;
            // Reusing udiskQueryTask lets concurrent callers await one query instead of sending
            // the command twice; retries and timeoutMs only take effect when a new query starts
            // here.
            if (task == null)
                task = StartUDiskQueryAsync(retries, timeoutMs);

            bool ok = await task;
            if (ok)
                this.ApplyCurrentUDiskNumber();
            return ok;
        }

        /// <summary>
        /// 发送U盘文件查询指令，等待设备返回文件信息并显示查询结果。
        /// </summary>
        private async Task<Boolean> TryQueryUDiskFilesAsync(int retries = 3, int timeoutMs = 8000)
        {
            // A missing device, a missing analyzer or a closed port fails at once, before any
            // attempt or delay.
            if (adcpDevice == null || adcpDevice.DataAnalyzer == null || !adcpDevice.Comm.IsOpen)
                return false;

            // 通过临时挂接 SendFileInfoList/SendingStrs，把读取到的文件信息显示到数据文件查询窗口（不改变结果）
            for (int attempt = 0; attempt < retries; attempt++)
            {
                // Each attempt gets its own completion source, so a late reply to an earlier
                // attempt cannot complete the current wait.
                var tcs = new TaskCompletionSource<string>();
                Action<string> handler = null;
                Action<string[], int> proxy = null;

                handler = delegate (string fileInfo)
                {
                    try
                    {
                        // Blank replies are ignored, so the wait goes on until a non-blank string
                        // arrives or the timeout ends; TrySetResult keeps a second reply from
                        // throwing.
                        if (!string.IsNullOrWhiteSpace(fileInfo))
                            tcs.TrySetResult(fileInfo);
                    }
                    catch { }
                };

                try
                {
                    adcpDevice.DataAnalyzer.SendFileInfoList += handler;
                    {
                        var analyzer = adcpDevice.DataAnalyzer;
                        analyzer.SendingStrs = (Action<string[], int>)Delegate.Combine(analyzer.SendingStrs, proxy);
                    }

                    try
                    {
                        // The command is sent on the thread pool so a blocking send does not hold
                        // the caller's thread; if the send throws, the error is reported but the
                        // attempt still waits for a reply.
                        Task t = Task.Run(() =>
                        {
                            adcpDevice.DataAnalyzer.DONE_CKUDISKNUM();
                        });
                        await t;
                    }
                    catch (Exception ex)
                    {
                        IFlowSys.SendCurRunnningErrInfo?.Invoke("发送U盘文件查询指令异常：", ex);
                    }

                    // With the defaults, each silent attempt waits 8000 ms plus the 200 ms pause,
                    // so three attempts take at least about 24.6 s before false is returned.
                    Task winner = await Task.WhenAny(tcs.Task, Task.Delay(timeoutMs)).ConfigureAwait(false);

                    if (ReferenceEquals(winner, tcs.Task))
                    {
                        string fileList = null;
                        try { fileList = tcs.Task.Result; } catch { fileList = null; }

                        if (!string.IsNullOrWhiteSpace(fileList))
                        {
                            // ConfigureAwait(false) lets execution resume off the UI thread, so
                            // the result is marshalled through Invoke whenever the form has a
                            // window handle.
                            if (this.IsHandleCreated)
                                this.Invoke(new Action(delegate () { this.ShowFileQueryResult(fileList); }));
                            else
                                this.ShowFileQueryResult(fileList);
                            return true;
                        }
                    }

                    await Task.Delay(200).ConfigureAwait(false);
                }
                catch (Exception ex)
                {
                    IFlowSys.SendCurRunnningErrInfo?.Invoke("TryQueryUDiskFilesAsync 异常：", ex);
                    await Task.Delay(200).ConfigureAwait(false);
                }
                finally
                {
                    try
                    {
                        // Runs on every exit path, including the successful return, so handlers do
                        // not pile up on the analyzer across attempts or calls.
                        if (handler != null)
                            adcpDevice.DataAnalyzer.SendFileInfoList -= handler;
                    }
                    catch { }

                    try
                    {
                        if (proxy != null)
                        {
                            var analyzer3 = adcpDevice.DataAnalyzer;
                            analyzer3.SendingStrs = (Action<string[], int>)Delegate.Remove(analyzer3.SendingStrs, proxy);
                        }
                    }
                    catch { }
                }
            }

            return false;
        }
        #endregion

        #region 基于参数翻译的报表图标

        #region 基本控件函数
        public void SetNudMsMzNumSafe(decimal value)
        {
            // Invoke blocks until the UI thread has set the value; a value outside the control's
            // Minimum and Maximum throws ArgumentOutOfRangeException.
            if (InvokeRequired)
            {
                Invoke((Action)delegate () { SetNudMsMzNumSafe(value); });
            }
            else
            {
                numMsMzFileUpDown.Value = value;
            }
        }
        #endregion

        #endregion
    }
}
