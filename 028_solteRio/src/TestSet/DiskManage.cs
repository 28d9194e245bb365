/*
 * Runs disk operations on a connected device through iHFlow.DataAnalyzer: mounting the disk,
 * querying its file list and pulling every file to the PC. Each button handler first checks that
 * the analyzer exists and that the port returned by GetComm is open. It then clears earlier event
 * subscriptions with DisConnectTextShow, attaches only the handlers that operation needs, and
 * starts the request. Most callbacks reach the controls through Invoke, and only once the window
 * handle exists, and report into the command list or the text box.
 */
using System;
using System.IO;
using System.Windows.Forms;
using iHCollector.DataStruct;
using HCollector;
using solteRioDriver;
using HFlowReceiver = HCollector.FunctionClass.ReceiveEx<solteRioDriver.ProtocolH_IFlow, iHCollector.DataStruct.HPD0Info>;

namespace solteRio.TestSet
{
    public partial class DiskManage : Form
    {
        /// <summary>
        /// Detaches every form handler from the analyzer's events, so a new operation starts
        /// without handlers left over from an earlier one. Removing a handler that is not attached
        /// does nothing in C#, so calling this repeatedly is harmless.
        /// </summary>
        private void DisConnectTextShow()
        {
            if (iHFlow != null && iHFlow.DataAnalyzer != null)
            {
                iHFlow.DataAnalyzer.SendSerialPortFileData -= DataAnalyzer_OnGetSerialPortData;
                iHFlow.DataAnalyzer.SendFileDataContext -= DataAnalyzer_OnGetSerialPortAllData;
                iHFlow.DataAnalyzer.SendFileDataContext -= DataAnalyzer_OnGetSerialPortAllData1;
                iHFlow.DataAnalyzer.SendingStrs -= ShowAdcpDeviceInfo;
                iHFlow.DataAnalyzer.SendingStrs -= ShowStorageText;
                iHFlow.DataAnalyzer.SendingStrs -= ShowFormatText;
                iHFlow.DataAnalyzer.SendingStrs -= ShowStorageProgressTip;
                iHFlow.DataAnalyzer.SendFileInfoList -= ShowFileQueryResult;
                iHFlow.DataAnalyzer.SendFileDataInfo -= UpdateCurrentFileInfo;
                iHFlow.DataAnalyzer.SendFileDataInfo -= ShowCurrentFileInfo;
                iHFlow.DataAnalyzer.SendDataVerificationResult -= ShowDataVerificationResult;
                iHFlow.DataAnalyzer.UpdateReceiveFileInfos -= ShowProgressBarStatus;
                iHFlow.DataAnalyzer.FileDataCheckError -= DataAnalyzer_FileDataCheckError;
                iHFlow.DataAnalyzer.OnOpenDiskDisplay -= OpenDiskDisplay;
            }
        }

        private void ShowDataVerificationResult(string fileName, bool isTrue)
        {
            // Invoke needs a window handle, so a result that arrives before the handle exists is
            // dropped without any message.
            if (IsHandleCreated)
            {
                Invoke(new EventHandler((sender, e) =>
                {
                    if (!isTrue)
                    {
                        FillCommandList(new string[] { "数据校验失败", "点击开始获取文件" }, 4);
                    }
                    else
                    {
                        FillCommandList(new string[] { "校验文件成功", "点击开始获取文件" }, 1);
                    }
                }));
            }
        }

        /// <summary>
        /// The handler the export button attaches for file content; it lists the file name and size
        /// and does not write the bytes anywhere.
        /// </summary>
        private void DataAnalyzer_OnGetSerialPortAllData1(byte[] data, string fileName, int fileSize)
        {
            if (IsHandleCreated)
            {
                Invoke(new EventHandler((sender, e) =>
                {
                    FillCommandList(new string[] { fileName, "文件大小:" + fileSize }, 0);
                }));
            }
        }

        /// <summary>
        /// Writes the bytes to DirectoryFd/DiskData/&lt;configured serial port&gt;/fileName. The
        /// write happens only when the combined path stays inside that folder, so a device-supplied
        /// name containing ".." or a rooted path is skipped.
        /// </summary>
        private void DataAnalyzer_OnGetSerialPortAllData(byte[] data, string fileName, int fileSize)
        {
            if (IsHandleCreated)
            {
                Invoke(new EventHandler((sender, e) =>
                {
                    string saveDir = Path.Combine(FunctionClass.DirectoryFd, "DiskData", iHFlow.GetIFlowHConfig().SerialPort);
                    string savePath = Path.Combine(saveDir, fileName);
                    if (IsInsideFolder(saveDir, savePath))
                    {
                        SaveFileRevData(data, savePath);
                    }
                }));
            }
        }

        /// <summary>
        /// Both paths are resolved to full form, and the base gets exactly one trailing separator
        /// so a sibling such as "COM30" cannot match "COM3". For example, base "C:\d\COM3" and path
        /// "C:\d\COM3\..\x.bin" give root "C:\d\COM3\" and full path "C:\d\x.bin", which does not
        /// match, so the result is false. The match ignores case.
        /// </summary>
        private static bool IsInsideFolder(string baseDir, string path)
        {
            string root = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Only stepInfo[0] is read, so an empty array throws. Flags 0 and 1 wrap the text through
        /// Language.Tag with different first arguments, and any other flag shows the text
        /// unchanged.
        /// </summary>
        private void ShowStorageProgressTip(string[] stepInfo, int flag)
        {
            string showText = stepInfo[0];
            if (flag == 0)
            {
                showText = Language.Tag(332, showText, 342);
            }
            else if (flag == 1)
            {
                showText = Language.Tag(350, showText, 342);
            }
            TextboxShow(showText);
        }

        /// <summary>
        /// Returns silently when the analyzer is missing or the port is closed. Only the directory
        /// checks show a message.
        /// </summary>
        private void tsbtnOutputAll_Click(object sender, EventArgs e)
        {
            if (directory == string.Empty)
            {
                MessageBox.Show(Language.DirectoryEmptyTip);
                return;
            }
            if (!Directory.Exists(directory))
            {
                MessageBox.Show(Language.DirectoryNotExistTip);
                return;
            }
            if (iHFlow == null || iHFlow.DataAnalyzer == null)
            {
                return;
            }
            if (!GetComm(iHFlow).IsOpen)
            {
                return;
            }

            // Clearing first matters because += on a handler that is already attached adds a
            // second copy, which would report every event twice after repeated clicks.
            DisConnectTextShow();
            iHFlow.DataAnalyzer.SendingStrs += ShowStorageProgressTip;
            iHFlow.DataAnalyzer.SendFileDataInfo += ShowCurrentFileInfo;
            iHFlow.DataAnalyzer.SendFileDataContext += DataAnalyzer_OnGetSerialPortAllData1;
            iHFlow.DataAnalyzer.FileDataCheckError += DataAnalyzer_FileDataCheckError;
            iHFlow.DataAnalyzer.UpdateReceiveFileInfos += ShowProgressBarStatus;
            iHFlow.DataAnalyzer.FileSend(GetComm(iHFlow));
        }

        private void DataAnalyzer_FileDataCheckError(string obj)
        {
            if (IsHandleCreated)
            {
                Invoke(new EventHandler((sender, e) =>
                {
                    FillCommandList(new string[] { obj, "点击开始获取文件" }, 4);
                }));
            }
        }

        private void ShowCurrentFileInfo(string fileName, int fileSize)
        {
            if (IsHandleCreated)
            {
                Invoke(new EventHandler((sender, e) =>
                {
                    FillCommandList(new string[] { fileName, fileSize.ToString() }, 1);
                }));
            }
        }

        private void tsbtnCommandDown_Click(object sender, EventArgs e)
        {
            if (iHFlow == null || iHFlow.DataAnalyzer == null)
                return;
            // Removing and then adding keeps exactly one OpenDiskDisplay subscription however
            // often the button is pressed. This handler does not call DisConnectTextShow, so
            // subscriptions from an earlier search or export stay attached.
            if (GetComm(iHFlow).IsOpen)
            {
                iHFlow.DataAnalyzer.OnOpenDiskDisplay -= OpenDiskDisplay;
                iHFlow.DataAnalyzer.OnOpenDiskDisplay += OpenDiskDisplay;
                iHFlow.DataAnalyzer.LoadDisk(GetComm(iHFlow));
            }
        }

        /// <summary>
        /// Reports the mount result through the same text path as progress messages, always with
        /// flag 1.
        /// </summary>
        private void OpenDiskDisplay(bool isSuccess)
        {
            string textValue;
            if (isSuccess)
                textValue = Language.DefaultValue(349, "已挂载");
            else
                textValue = Language.DefaultValue(155, "未挂载");
            ShowStorageProgressTip(new string[] { textValue }, 1);

        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            if (iHFlow == null || iHFlow.DataAnalyzer == null)
            {
                return;
            }
            if (!GetComm(iHFlow).IsOpen)
            {
                return;
            }

            DisConnectTextShow();
            iHFlow.DataAnalyzer.SendingStrs += ShowStorageProgressTip;
            iHFlow.DataAnalyzer.SendFileInfoList += ShowFileQueryResult;
            iHFlow.DataAnalyzer.FileQuery(GetComm(iHFlow));
        }

        /// <summary>
        /// Parses the device's text reply into grid rows. A reply is ignored unless it contains
        /// both "File_Name" and "Dir_Name".
        /// </summary>
        private void ShowFileQueryResult(string fileInfoList)
        {
            string[] fileInfos = null;
            int nameLine = 0;
            int availableLine = 0;
            if (string.IsNullOrEmpty(fileInfoList))
            {
                return;
            }
            if (!fileInfoList.Contains("File_Name") || !fileInfoList.Contains("Dir_Name"))
            {
                return;
            }
            // A reply carrying this marker is cut just before its first "File_Name". nameLine then
            // stays 0, and rows are listed only when a "Dis_File_Available" line survives the cut.
            if (fileInfoList.Contains("删除"))
                fileInfoList = fileInfoList.Substring(0, fileInfoList.IndexOf("File_Name"));
            // The whole reply is echoed to the text box before parsing, even when no rows end up
            // listed.
            ShowStorageProgressTip(new string[] { fileInfoList }, 1);

            string[] lines = fileInfoList.Split(new char[] { '\r', '\n' });
            for (int index = 0; index < lines.Length; index++)
            {
                // A later "File_Name" line overwrites nameLine, so the last header found marks where
                // the listing starts.
                if (lines[index].Contains("File_Name"))
                {
                    nameLine = index;
                }
                else if (lines[index].Contains("Dis_File_Available"))
                {
                    availableLine = index;
                }
            }
            // If "Dis_File_Available" never appears, or appears before the last "File_Name" line,
            // availableLine stays at or below nameLine and nothing is listed.
            if (availableLine <= nameLine)
            {
                return;
            }
            // Splitting on '\r' and '\n' separately leaves an empty entry between each CRLF pair,
            // and these entries are kept. For example, "File_Name\r\na\r\nDis_File_Available"
            // splits into five entries with nameLine 0 and availableLine 4. That gives three rows:
            // "", "a" and "".
            fileInfos = new string[availableLine - nameLine - 1];
            Array.Copy(lines, nameLine + 1, fileInfos, 0, fileInfos.Length);
            UpdateFileGridInfos(fileInfos);
        }
    }
}
