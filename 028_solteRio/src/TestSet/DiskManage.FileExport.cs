/*
 * Lists files stored on a connected device and exports the checked ones. On load, the form
 * subscribes to the analyzer's disk-display event and asks for file information. Export gathers a
 * name segment from each checked item, subscribes the progress, verification and data handlers,
 * and asks the analyzer to send those files. The UI handlers run their work through Invoke on the
 * form's thread and return early when no window handle exists yet.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Security.AccessControl;
using System.Security.Principal;
using solteRioDriver;
using System.Runtime.InteropServices.ComTypes;
using HCollector.FunctionClass;
using iHCollector.DataStruct;

namespace solteRio.TestSet
{
    /// <summary>
    /// 磁盘管理窗口
    /// </summary>
    public partial class DiskManage : Form
    {
        /// <summary>
        /// 更新文件列表
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateFileGridInfos(string[] fileInfo)
        {
            // Null or empty input returns without touching the list, so existing items are kept.
            if (fileInfo == null || fileInfo.Length == 0)
                return;

            // Invoke needs a window handle; without this check, an event raised before the form is
            // shown would throw.
            if (!this.IsHandleCreated)
                return;

            // Invoke blocks the calling thread until the UI thread has added every name.
            this.Invoke(new EventHandler(delegate
            {
                for (int i = 0; i < fileInfo.Length; i++)
                {
                    lvFileList.Items.Add(fileInfo[i]);
                }
            }));
        }

        /// <summary>
        /// 导出选中的每个文件
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnExportFile_Click(object sender, EventArgs e)
        {
            // The directory field is set by the path picker below, so export does nothing until an
            // existing folder has been chosen.
            if (!Directory.Exists(directory))
            {
                return;
            }
            System.Windows.Forms.ListView.CheckedListViewItemCollection cc = this.lvFileList.CheckedItems;
            if (cc.Count <= 0)
            {
                return;
            }
            string[] fileNames = new string[cc.Count];
            for (int i = 0; i < cc.Count; i++)
            {
                // Only the second dot-separated part of each item's text is sent, so "1.ABC.dat"
                // gives "ABC". Text with no dot throws IndexOutOfRangeException here.
                fileNames[i] = cc[i].Text.Split('.')[1];
            }
            // A missing or disconnected device shows the disconnect message instead of exporting.
            if (iHFlow == null || !iHFlow.IsDeviceStilConnect)
            {
                this.DisConnectTextShow();
                return;
            }
            if (iHFlow.DataAnalyzer == null)
            {
                return;
            }

            // The handlers are attached before the request, so events raised by
            // SendingDataAvailable reach this form.
            iHFlow.DataAnalyzer.SendingStrs += ShowStorageProgressTip;
            iHFlow.DataAnalyzer.SendFileDataInfo += UpdateCurrentFileInfo;
            iHFlow.DataAnalyzer.SendDataVerificationResult += ShowDataVerificationResult;
            iHFlow.DataAnalyzer.SendSerialPortFileData += DataAnalyzer_OnGetSerialPortData;

            iHFlow.DataAnalyzer.SendingDataAvailable(this.iHFlow.TypeName, fileNames);
        }

        /// <summary>
        /// 在进度条上显示信息
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateCurrentFileInfo(string fileName, int fileSize)
        {
            if (!this.IsHandleCreated)
                return;

            this.Invoke(new EventHandler(delegate
            {
                this.tsslProgInfo.Text = string.Format("正在提取文件：{0}，文件大小：{1}", fileName, fileSize);
                // The bar counts in thousandths of the size, so a 250000 file sets the maximum to
                // 250.
                this.tspbProcessBar.Maximum = (int)(fileSize * 0.001);
            }));
        }

        /// <summary>
        /// 更新文件提取进度
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DataAnalyzer_OnGetSerialPortData(byte[] data, string fileName, int fileSize)
        {
            if (!this.IsHandleCreated)
                return;

            this.Invoke(new EventHandler(delegate
            {
                // Value uses the same scaling as the maximum above, and a value outside the bar's
                // range throws.
                this.tspbProcessBar.Value = (int)(fileSize * 0.001);
            }));
        }

        /// <summary>
        /// 选择文件存储路径
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsbtnChoosePath_Click(object sender, EventArgs e)
        {
            if (this.folderBrowser.ShowDialog() == DialogResult.OK)
            {
                this.tstbxFilePath.Text = folderBrowser.SelectedPath;
                // This is the folder that export requires to exist.
                directory = folderBrowser.SelectedPath;
            }
        }

        /// <summary>
        /// 获取文件信息
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DiskManage_Load(object sender, EventArgs e)
        {
            if (this.iHFlow == null || this.iHFlow.IsDeviceStilConnect == false)
            {
                return;
            }

            if (iHFlow.DataAnalyzer == null)
            {
                return;
            }

            // Subscribing before the request ensures the reply's display event is not missed.
            iHFlow.DataAnalyzer.OnOpenDiskDisplay += OpenDiskDisplay;

            // Shows a status message while the file information is fetched.
            this.ShowStorageProgressTip(new string[] { "正在获取文件信息..." }, 0);

            iHFlow.DataAnalyzer.SendingDataInfoAvailable(this.iHFlow.TypeName);

        }


        /// <summary>
        /// 释放掉所有正在使用的资源
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // The components container is only disposed on an explicit dispose, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
