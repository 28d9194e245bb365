/*
 * Lets a form drive a device's storage over its open communication link. On load it asks the
 * device to open its disk. The search button asks for the file list. Export asks for the checked
 * files to be sent to a chosen folder. Each request first hooks form methods onto the device's
 * data-analyzer events, then calls the matching analyzer method with the link, so replies arrive
 * through those handlers. Handlers that touch controls hand the work to the UI thread with
 * BeginInvoke.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using FCollector.DataStruct;
using FDeviceDriver;

namespace FDeviceConnect
{
    public partial class DiskManage : Form
    {
        /// <summary>
        /// Does nothing unless a device with an analyzer exists and its link is open.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            if (adcpDevice != null && adcpDevice.DataAnalyzer != null)
            {
                if (adcpDevice.Comm.IsOpen)
                {
                    DisConnectTextShow();
                    // The progress-tip handler is unhooked so file-list traffic is not shown as
                    // progress. The list handler is hooked before the query is sent so the reply
                    // is not missed.
                    adcpDevice.DataAnalyzer.SendingStrs -= new Action<string[], int>(ShowStorageProgressTip);
                    adcpDevice.DataAnalyzer.SendFileInfoList += new Action<string>(ShowFileQueryResult);
                    adcpDevice.DataAnalyzer.DiskFileNamesQuery(adcpDevice.Comm);
                }
            }
        }

        private void ShowFileQueryResult(string fileInfoList)
        {
            string[] fileInfos = null;
            // Handles only a reply that is non-empty, spans several lines and mentions the flash
            // store; anything else is ignored.
            if (fileInfoList != "" && fileInfoList.Contains("\r\n") && fileInfoList.Contains("Flash"))
            {
                if (fileInfoList.Contains("Size:"))
                {
                    // When a size report is present, only the text up to the first line break is
                    // kept and shown as the tip.
                    int lineEnd = fileInfoList.IndexOf("\r\n");
                    fileInfoList = fileInfoList.Substring(0, lineEnd);
                }
                ShowStorageProgressTip(new string[] { fileInfoList }, 1);
                int runLine = 0;
                int mecLine = 0;
                // Splitting on both CR and LN keeps an empty entry between each pair. For
                // "A\r\nRun\r\nf1\r\nx.mec" the lines are A, "", Run, "", f1, "", x.mec. That
                // gives runLine 2 and mecLine 6.
                string[] lines = fileInfoList.Split(new char[] { '\r', '\n' });
                for (int k = 0; k < lines.Length; k++)
                {
                    // A later match overwrites an earlier one, so the last "Run" line and the last
                    // ".mec" line win.
                    if (lines[k].Contains("Run"))
                    {
                        runLine = k;
                    }
                    else if (lines[k].Contains(".mec"))
                    {
                        mecLine = k;
                    }
                }
                // The entries strictly between the two markers are taken; in the example that is
                // "", f1 and "" (length 6 − 2 − 1 = 3).
                if (mecLine > runLine)
                {
                    fileInfos = new string[mecLine - runLine - 1];
                    Array.Copy(lines, runLine + 1, fileInfos, 0, fileInfos.Length);
                    UpdateFileGridInfos(fileInfos);
                }
            }
        }

        private void UpdateFileGridInfos(string[] fileInfo)
        {
            // A null or empty list leaves the grid untouched.
            if (fileInfo == null || fileInfo.Length == 0)
            {
                return;
            }
            // BeginInvoke needs a window handle, so nothing is posted before the form has one.
            if (IsHandleCreated)
            {
                BeginInvoke(new EventHandler(delegate(object s, EventArgs args)
                {
                }));
            }
        }

        private void btnExportFile_Click(object sender, EventArgs e)
        {
            if (directory == "")
            {
                MessageBox.Show("请先选择存储文件的路径！");
                return;
            }
            if (!Directory.Exists(directory))
            {
                MessageBox.Show("选择的存储文件路径不存在");
                return;
            }
            ListView.CheckedListViewItemCollection checkedItems = lvFileList.CheckedItems;
            if (checkedItems.Count <= 0)
            {
                MessageBox.Show("请选择文件!");
                return;
            }
            // Each checked row's second column holds the device file name sent in the handshake.
            string[] fileNames = new string[checkedItems.Count];
            for (int i = 0; i < checkedItems.Count; i++)
            {
                fileNames[i] = checkedItems[i].SubItems[1].Text;
            }
            // The path and selection checks come first so the user is warned even when no device
            // is attached.
            if (adcpDevice == null || adcpDevice.DataAnalyzer == null)
            {
                return;
            }
            if (adcpDevice.Comm.IsOpen)
            {
                DisConnectTextShow();
                // The file-info, data and verification handlers are hooked before the handshake
                // starts the transfer that raises them.
                adcpDevice.DataAnalyzer.SendFileDataInfo += new Action<string, int>(UpdateCurrentFileInfo);
                adcpDevice.DataAnalyzer.SendingStrs -= new Action<string[], int>(ShowStorageProgressTip);
                adcpDevice.DataAnalyzer.SendSerialPortFileData += new Action<byte[], string, int>(DataAnalyzer_OnGetSerialPortData);
                adcpDevice.DataAnalyzer.SendDataVerificationResult += new Action<string, bool>(ShowDataVerificationResult);
                adcpDevice.DataAnalyzer.HandshakeMT(adcpDevice.Comm, fileNames);
            }
        }

        private void UpdateCurrentFileInfo(string fileName, int fileSize)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler(delegate(object s, EventArgs args)
                {
                }));
            }
        }

        private void DataAnalyzer_OnGetSerialPortData(byte[] data, string fileName, int fileSize)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler(delegate(object s, EventArgs args)
                {
                }));
            }
        }

        private void tsbtnChoosePath_Click(object sender, EventArgs e)
        {
            // The chosen folder is stored both in the toolbar box and in the field that export
            // checks.
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                tstbxFilePath.Text = folderBrowserDialog1.SelectedPath;
                directory = folderBrowserDialog1.SelectedPath;
            }
        }

        private void DiskManage_Load(object sender, EventArgs e)
        {
            // Starts the date picker at the current local time.
            dtpDateTimeSet.Value = DateTime.Now.ToLocalTime();
            if (adcpDevice != null && adcpDevice.DataAnalyzer != null)
            {
                if (adcpDevice.Comm.IsOpen)
                {
                    ShowStorageProgressTip(new string[] { Properties.Resources.OpenDiskTip }, 0);
                    // The open-disk handler is hooked before the request so the device's answer
                    // reaches OpenDiskDisplay.
                    adcpDevice.DataAnalyzer.OnOpenDiskDisplay += new Action<bool>(OpenDiskDisplay);
                    adcpDevice.DataAnalyzer.SendOpenDisk(adcpDevice.Comm);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when called from Dispose, not from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
