/*
 * Handles the disk-management form's device operations (formatting, exporting all stored data,
 * opening the disk) and shows the analyzer's replies in the form. Each operation first calls
 * DisConnectTextShow to detach every reply handler this form may have attached. It then attaches
 * only the handlers it needs and sends its command over adcpDevice.Comm. Export handlers write
 * received bytes into the shared bwriter, and closing the form flushes and releases that writer
 * and puts the analyzer back into command mode.
 */
using FCollector.DataStruct;
using FDeviceDriver;
using HCollector;
using HCollector.FunctionClass;
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace FDeviceConnect
{
    public partial class DiskManage : Form
    {
        private void btnFormat_Click(object sender, EventArgs e)
        {
            // Formatting needs the device, its analyzer and an open port; if any is missing, the
            // click does nothing and no dialog is shown.
            if (adcpDevice == null || adcpDevice.DataAnalyzer == null)
                return;
            if (!adcpDevice.Comm.IsOpen)
                return;

            if (MessageBox.Show(Common.GetSpecialLangauage("请检查设备是否符合格式化要求，跳转后格式化时间较长，请耐心等候"), Common.GetSpecialLangauage("警告"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                //断开与前页面连接事件
                DisConnectTextShow();
                // Handlers are detached just before this, so ShowFormatText is attached once and
                // format replies aren't shown twice.
                adcpDevice.DataAnalyzer.SendingStrs += ShowFormatText;
                adcpDevice.DataAnalyzer.Format(adcpDevice.Comm);
            }
        }

        private void ShowFormatText(string[] formatStrs, int startindex)
        {
            // A null reply array is ignored rather than passed to GetUDiskString.
            if (formatStrs == null)
            {
                return;
            }

            //如果是格式化的定制文字， 调显示U盘的代码进行定制显示
            TextboxShow(GetUDiskString(formatStrs, startindex));

        }
        private void btnChoose_Click(object sender, EventArgs e)
        {
            // The choose button reuses the output-path double-click handler.
            tbxOutputPath_DoubleClick(sender, e);
        }

        private void DiskManage_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Flushing before closing keeps buffered export data in the file, and setting bwriter
            // to null makes any late data callback skip writing.
            if (bwriter != null)
            {
                bwriter.Flush();
                bwriter.Close();
                bwriter.Dispose();
                bwriter = null;
            }
            //断开与前页面连接事件
            DisConnectTextShow();

            if (adcpDevice == null || adcpDevice.DataAnalyzer == null)
                return;
            // The analyzer is put back into CommandMode when the form closes.
            adcpDevice.DataAnalyzer.State = DeviceState.CommandMode;
            adcpDevice.DataAnalyzer.OnOpenDiskDisplay -= OpenDiskDisplay;
        }

        private void DisConnectTextShow()
        {
            // In C#, removing a handler that was never added leaves a delegate unchanged, so every
            // handler can be removed here whatever the previous operation attached.
            if (adcpDevice != null && adcpDevice.DataAnalyzer != null)
            {
                //断开信号关联
                adcpDevice.DataAnalyzer.SendFileDataInfo -= UpdateCurrentFileInfo;
                adcpDevice.DataAnalyzer.SendingStrs -= ShowFormatText;
                adcpDevice.DataAnalyzer.SendFileInfoList -= ShowFileQueryResult;
                adcpDevice.DataAnalyzer.SendingStrs -= ShowStorageText;
                adcpDevice.DataAnalyzer.SendingStrs -= ShowAdcpDeviceInfo;
                adcpDevice.DataAnalyzer.UpdateReceiveFileInfos -= ShowProgressBarStatus;
                adcpDevice.DataAnalyzer.SendSerialPortFileData -= DataAnalyzer_OnGetSerialPortData;
                adcpDevice.DataAnalyzer.SendFileDataInfo -= ShowCurrentFileInfo;
                adcpDevice.DataAnalyzer.SendFileDataContext -= DataAnalyzer_OnGetSerialPortAllData1;
                adcpDevice.DataAnalyzer.SendFileDataContext -= DataAnalyzer_OnGetSerialPortAllData;
                adcpDevice.DataAnalyzer.SendingStrs -= ShowStorageProgressTip;
                adcpDevice.DataAnalyzer.OnGetYModemData -= DataAnalyzer_OnGetYModemData;
                adcpDevice.DataAnalyzer.OnOpenDiskDisplay -= OpenDiskDisplay;
                adcpDevice.DataAnalyzer.FileDataCheckError -= DataAnalyzer_FileDataCheckError;

                adcpDevice.DataAnalyzer.SendDataVerificationResult -= ShowDataVerificationResult;
            }
        }

        /// <summary>
        /// 接收到数据文件校验的结果
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="isTrue"></param>
        private void ShowDataVerificationResult(string fileName, bool isTrue)
        {
            // The label is updated only when this is called off the UI thread; a call on the UI
            // thread does nothing. Invoke blocks the analyzer's thread until the label is set.
            if (!InvokeRequired)
                return;
            Invoke((EventHandler)delegate
            {
                labCurrentTips.Text = fileName + (isTrue ? " " + Common.GetSpecialLangauage("校验成功") : " " + Common.GetSpecialLangauage("校验失败"));
            });
        }

        private void DataAnalyzer_OnGetSerialPortAllData1(byte[] data, string fileName, int fileSize)
        {
            if (!InvokeRequired)
                return;
            // The write runs on the UI thread through a synchronous Invoke, so chunks reach
            // bwriter in the order the analyzer raises them.
            Invoke((EventHandler)delegate
            {
                tbxOutput.Text = fileName;
                if (bwriter != null)
                {
                    bwriter.Write(data, 0, data.Length);
                }
            });
        }

        private void DataAnalyzer_OnGetSerialPortAllData(byte[] data, string fileName, int fileSize)
        {
            if (!InvokeRequired)
                return;
            // Same body as DataAnalyzer_OnGetSerialPortAllData1; tsbtnOutputAll_Click attaches the
            // other one.
            Invoke((EventHandler)delegate
            {
                tbxOutput.Text = fileName;
                if (bwriter != null)
                {
                    bwriter.Write(data, 0, data.Length);
                }

            });
        }

        private void ShowStorageProgressTip(string[] stepInfo, int flag)
        {
            // stepInfo must hold at least one element. For flag 0 and stepInfo {"X"}, the text
            // becomes the send-storage-command prefix, then "----X----". Flag 1 uses the success
            // prefix, and any other flag shows an empty string.
            string showContext = stepInfo[0];
            if (flag == 0)
            {
                showContext = "发送存储指令----" + showContext + "----";
            }
            else if (flag == 1)
            {
                showContext = "执行成功----" + showContext + "----";
            }
            else
            {
                showContext = string.Empty;
            }
            TextboxShow(showContext);
        }
        /// <summary>
        /// 数据导出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbtnOutputAll_Click(object sender, EventArgs e)
        {
            // Export requires a chosen output folder that still exists on disk, then a device with
            // an analyzer and an open port.
            if (directory == string.Empty)
            {
                MessageBox.Show(Common.GetSpecialLangauage("请选择输出文件夹"));
                return;
            }
            if (!Directory.Exists(directory))
            {
                MessageBox.Show(Common.GetSpecialLangauage("-文件夹不存在请重新选择-"));
                return;
            }
            if (adcpDevice == null || adcpDevice.DataAnalyzer == null)
                return;
            if (!adcpDevice.Comm.IsOpen)
                return;
            // Old handlers are detached first so repeated exports don't stack duplicate
            // subscriptions.
            DisConnectTextShow();
            adcpDevice.DataAnalyzer.SendingStrs += ShowStorageProgressTip;
            adcpDevice.DataAnalyzer.SendFileDataInfo += ShowCurrentFileInfo;
            adcpDevice.DataAnalyzer.SendFileDataContext += DataAnalyzer_OnGetSerialPortAllData1;
            adcpDevice.DataAnalyzer.FileDataCheckError += DataAnalyzer_FileDataCheckError;
            adcpDevice.DataAnalyzer.UpdateReceiveFileInfos += ShowProgressBarStatus;
            // HandshakeMT starts the exchange; data then arrives through the handlers attached
            // above.
            adcpDevice.DataAnalyzer.HandshakeMT(adcpDevice.Comm);
        }

        private void DataAnalyzer_FileDataCheckError(string obj)
        {
            // BeginInvoke needs a window handle, so messages raised before the handle exists, or
            // after it is gone, are dropped. The label is updated asynchronously without blocking
            // the analyzer.
            if (!IsHandleCreated)
                return;
            BeginInvoke((EventHandler)delegate
            {
                labCurrentTips.Text =  Common.GetSpecialLangauage("当前文件异常导出结束");
            });
        }

        private void ShowCurrentFileInfo(string fileName, int fileSize)
        {
            if (!IsHandleCreated)
                return;
            BeginInvoke((EventHandler)delegate
            {

                labCurrentTips.Text = fileName;
            });
        }

        private void tsbtnCommandDown_Click(object sender, EventArgs e)
        {
            // The command-download button opens the device's disk (OpenDisk).
            OpenDisk();
        }
        private void OpenDiskDisplay(bool isSuccess)
        {
            // Sets the UI culture of the thread raising this event: CurrentLanguage 0 gives
            // "zh-CN", any other value gives "en-US".
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(IFlowSys.CurrentLanguage == 0 ? "zh-CN" : "en-US");
            string successTips = string.Empty;
            successTips = isSuccess ? Common.GetSpecialLangauage("磁盘初始化成功") : Common.GetSpecialLangauage("存储功能开启失败");
            // Flag 1 makes ShowStorageProgressTip wrap the result text in its success prefix.
            ShowStorageProgressTip(new string[] { successTips }, 1);
        }
    }
}
