/*
 * Works out the next MS number for the QuickProject form and caches it in _nextMsNum.
 * GetNextMsNumAsync and EnsureNextMsNumAsync both rely on QueryNextMsNumFromDeviceAsync. That
 * method sends a GetMS command through IFlowSys.SendCMD and polls the response until a confirmed
 * block value arrives or the timeout ends. Device answers only ever raise the cached value, and
 * _iflowMsCacheLock lets just one query run at a time.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using FSurvey;
using FSurveyLib;
using Timer = System.Windows.Forms.Timer;
using NPOI.SS.Formula.Functions;
using System.CodeDom.Compiler;
using NPOI.SS.UserModel;
using NPOI.POIFS.Crypt;
using System.Security.Cryptography;
using NPOI.HSSF.Record.Chart;
using System.Diagnostics.Contracts;
using NPOI.SS.Formula.PTG;
using FCollector.DataStruct;
using FDeviceDriver;
using System.Runtime.Remoting.Activation;
namespace FProjectTask
{
    using iFlowUdpBind = System.ValueTuple<string, int, System.Net.IPAddress, int>;

    public partial class QuickProject : Form
    {
        /// <summary>
        /// Returns startMs without touching the device when another query holds the lock or no
        /// sender exists; otherwise it returns _nextMsNum after any raise.
        /// </summary>
        private async Task<int> QueryNextMsNumFromDeviceAsync(int timeoutMs)
        {
            int startMs = _nextMsNum > 0 ? _nextMsNum : 1;
            // With a zero wait, a busy lock means the caller gets startMs at once instead of
            // queuing behind a running query.
            var ct = await _iflowMsCacheLock.WaitAsync(0);
            if (!ct)
            {
                return startMs;
            }
            try
            {
                if (IFlowSys.SendCMD == null)
                {
                    return startMs;
                }
                // Clears pulse and receive stats and puts the device back in InitState before
                // sending, so the polled response belongs to this GetMS request.
                IFlowSys.SendCMD.ApplyPulseStatsFromBatch(Array.Empty<byte>());
                IFlowSys.SendCMD.ResetIFlowReceiveStats();
                IFlowSys.SendCMD.ApplyHeadDirectionSettingMainThread();
                if (IFlowSys.SendCMD.FlowState != DeviceState.InitState)
                {
                    IFlowSys.SendCMD.FlowState = DeviceState.InitState;
                }
                IFlowSys.SendCMD.ClearDeviceLogAfterIFlowSend();
                IFlowSys.SendCMD.SendIFlowCmd(IFlowCMDType.GetMS, 0D, 0D, true);

                bool sawTimingMs = false;
                int timingPollWindows = 0;
                // The deadline is timeoutMs past the current NowMs reading, and the loop checks
                // the response every 120 ms.
                long deadline = NowMs(sawTimingMs, timingPollWindows) + timeoutMs;
                while (NowMs(sawTimingMs, timingPollWindows) < deadline)
                {
                    await Task.Delay(120);
                    var resp = IFlowSys.SendCMD.IFlowResponse as IFlowTimingMsResponse;
                    if (resp == null)
                    {
                        continue;
                    }

                    int normalized = NormalizeMsNum(resp.MS);
                    if (normalized > 0)
                    {
                        sawTimingMs = true;
                        // Only a confirmed block value may raise _nextMsNum; a lower confirmed
                        // value still returns the higher cached one.
                        if (resp.Mode == IFlowTimingMsMode.ConfirmedBlock)
                        {
                            if (normalized > _nextMsNum)
                            {
                                _nextMsNum = normalized;
                            }
                            return _nextMsNum;
                        }

                        // 瞬时态 MS 受数采精度影响（如连发第 475 条时可能读到 473），不覆盖全局 _nextMsNum。
                        timingPollWindows++;
                    }
                    else if (sawTimingMs)
                    {
                        // Once a valid MS has been seen, a non-positive reading ends the poll when
                        // the window count reaches a positive limit; a limit of zero or less keeps
                        // polling until the deadline.
                        int limit = GetTransientPollWindowLimit();
                        if (limit > 0 && timingPollWindows >= limit)
                        {
                            return NormalizeMsNum(resp.MS);
                        }

                        timingPollWindows++;
                    }
                }

                // 超时前取最近一次 MS
                if (IFlowSys.SendCMD.IFlowResponse is IFlowTimingMsResponse finalResp)
                {
                    // On timeout the last timing response may still raise the cache, whatever its
                    // mode.
                    int msNow = NormalizeMsNum(finalResp.MS);
                    if (msNow > _nextMsNum)
                    {
                        _nextMsNum = msNow;
                    }
                }
            }
            finally
            {
                // Runs on every path after the lock was taken, including the early returns inside
                // try.
                _iflowMsCacheLock.Release();
            }

            return _nextMsNum;
        }

        /// <summary>
        /// Tries the cached value first, then a device query, then the last MS plus one, and
        /// finally falls back to 1.
        /// </summary>
        private async Task<int> GetNextMsNumAsync()
        {
            if (_nextMsNum > 0)
            {
                return NormalizeMsNum(_nextMsNum);
            }

            // When the lock is busy and nothing is cached, the query returns 1, which is then
            // cached.
            int fromDevice = await QueryNextMsNumFromDeviceAsync(7000);
            if (fromDevice > 0)
            {
                _nextMsNum = fromDevice;
                return NormalizeMsNum(fromDevice);
            }

            // For example, a stored MS that parses to 472 yields NormalizeMsNum(473).
            int lastMs = ParseMsNum(IFlowSys.SendCMD?.MS);
            if (lastMs > 0)
            {
                return NormalizeMsNum(lastMs + 1);
            }

            return 1;
        }

        private async Task EnsureNextMsNumAsync()
        {
            // Uses a shorter 4000 ms query, and any failure is swallowed so _nextMsNum stays
            // unchanged for later callers.
            try
            {
                if (_nextMsNum <= 0)
                {
                    int fromDevice = await QueryNextMsNumFromDeviceAsync(4000);
                    if (fromDevice > 0)
                    {
                        _nextMsNum = fromDevice;
                    }
                }
            }
            catch
            {
            }
        }
    }
}
