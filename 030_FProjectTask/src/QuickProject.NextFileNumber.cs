/*
 * Asks the device for its file list and returns the next free file number. It first subscribes a
 * one-shot callback to the analyzer's file-list event, then sends the open-disk and handshake
 * commands off the UI thread and waits up to the timeout for a reply. After the attempt, the
 * callback is detached and AlohaBack is called.
 */
using FDeviceDriver;
using FProjectTask.Properties;
using ParamManager;
using System;
using System.Windows.Forms;
using HCollector.FunctionClass;
using FCollector.DataStruct;
using System.Threading.Tasks;
using QUADATIA.CommunicationLibrary;

namespace FProjectTask
{
    public partial class QuickProject : Form
    {
        /// <summary>
        /// 获取下一个文件编号（异步）。
        /// 通过发送查询命令并解析回包中的所有 F_数字.txt，返回最大值+1（无编号时返回 1）。
        /// 设备不可用/超时/异常返回 -1。
        /// </summary>
        private async Task<int> TryGetNextFileNumberFromQuadatiaIFlowAsync(int timeoutMs = 3000)
        {
            var device = FCollector.DataStruct.IFlowSys.Device as QuadatiaIFlow;
            if (device == null || device.Comm == null || !device.Comm.IsOpen || device.DataAnalyzer == null)
                return -1;

            // 注册临时事件回调（收到就把文本丢给TCS）
            var tcs = new TaskCompletionSource<string>(TaskCreationOptions.RunContinuationsAsynchronously);
            // TrySetResult keeps only the first reply and ignores later events, and a null reply
            // becomes empty text.
            Action<string> handler = (content) => tcs.TrySetResult(content ?? string.Empty);

            // The handler is attached before any command is sent, so a fast reply is not lost.
            device.DataAnalyzer.SendFileInfoList += handler;

            try
            {
                // 后台线程发查询命令，避免 UI 卡死
                await Task.Run(() =>
                {
                    device.DataAnalyzer.SendOpenDisk(device.Comm);
                    device.DataAnalyzer.HandshakeML(device.Comm);
                });

                // 等待一次 GetFileInfoList 响应端内容返回（最多timeoutMs）
                var finished = await Task.WhenAny(tcs.Task, Task.Delay(timeoutMs));
                if (finished != tcs.Task)
                    return -1;

                // 从 content 中解析所有 F_数字.txt，取最大 + 1
                int maxNo = ParseMaxFileNumberFromContent(tcs.Task.Result);
                // If the parser returns 7, the result is 8, and a negative result gives 1.
                return maxNo >= 0 ? maxNo + 1 : 1;
            }
            catch
            {
                return -1;
            }
            finally
            {
                device.DataAnalyzer.SendFileInfoList -= handler;
                // Any error from AlohaBack is swallowed, so it cannot replace the value already
                // being returned.
                try
                {
                    // 解除状态
                    device.DataAnalyzer.AlohaBack((DeviceState)5);
                }
                catch { }
            }
        }
    }
}
