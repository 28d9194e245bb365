/*
 * Runs the post-connect device status sequence through the FlushAndBarrier queue. It shows
 * "connecting", queries the instrument and marks it connected. Then it waits for the queue and
 * shows ready or failed in the status label. A TaskCompletionSource carries the outcome between
 * the queued steps and the awaiting method.
 */
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using IFlow.Properties;
using FDeviceDriver;

namespace IFlow {
    public partial class MainForm {

        #region UI operations for FDeviceConnect events

        /// <summary>
        /// 连接设备后初始化设备状态显示
        /// </summary>
        private async Task InitializingDeviceStateDisplayTasks() {
            // A TaskCompletionSource completes once, and the Try* calls make any later completion
            // attempt a no-op.
            var tcs = new TaskCompletionSource<bool>();
            var da = new FDeviceDriver.ProtocolIFlow();
            bool ok = true;

            Action showProgress = () => {
                try {
                    this.tssCollectState.Text = Resources.strConnectingOnIFlow;
                    this.tssCollectState.ForeColor = System.Drawing.Color.Orange;
                } catch { }
            };

            Action<DeviceState> onComplete = state => {
                try {
                    // Connected or Ready yields true and Error yields false. Any other state
                    // leaves the task pending.
                    if (state == DeviceState.Connected || state == DeviceState.Ready) tcs.TrySetResult(true);
                    else if (state == DeviceState.Error) tcs.TrySetResult(false);
                } catch { }
            };

            Action doConnect = () => {
                try {
                    // A query failure faults the task, so the later await rethrows and the catch
                    // block takes over; the queued Connected result is then ignored.
                    da.QueryInstrument(this.iflowDevice.DeviceSocket);
                } catch (Exception ex) { tcs.TrySetException(ex); }
            };

            // This step shows both outcomes: red failure text when ok is false, otherwise it
            // restores UI bindings and shows blue ready text.
            Action fail = () => {
                try {
                    if (!ok) {
                        this.tssCollectState.Text = Resources.strConnectIFlowDeviceFailed;
                        this.tssCollectState.ForeColor = System.Drawing.Color.Red;
                    } else {
                        RestoreUIBindingsAfterDeviceReconnect();
                        this.tssCollectState.Text = Resources.strIFlowDeviceReady;
                        this.tssCollectState.ForeColor = System.Drawing.Color.Blue;
                    }
                } catch { }
            };

            try {
                await FlushAndBarrier.Enqueue("ShowConnecting", showProgress);
                await FlushAndBarrier.Enqueue("ConnectDevice", doConnect);
                await FlushAndBarrier.Enqueue("OnConnected", () => onComplete(DeviceState.Connected));
                // The queue is drained before awaiting the result, so the connect and completion
                // steps have already run.
                await FlushAndBarrier.WaitAsync();
                ok = await tcs.Task;
                await FlushAndBarrier.Enqueue("Fail", fail);
                await FlushAndBarrier.WaitAsync();
            } catch {
                ok = false;
                await FlushAndBarrier.Enqueue("OnFailed", () => onComplete(DeviceState.Error));
                await FlushAndBarrier.Enqueue("Fail", fail);
                await FlushAndBarrier.WaitAsync();
            }
        }

        #endregion UI operations for FDeviceConnect events
    }
}
