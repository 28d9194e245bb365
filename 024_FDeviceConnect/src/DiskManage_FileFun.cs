/*
 * Shows a device's file list, writes received file chunks to a local folder, and reports progress
 * and check errors for a disk-management form. Every method runs its work on the UI thread through
 * Invoke, so a receiving thread can call them. ShowSelectedFile must run first: it sets FileName
 * and FileSize, and SaveDiskFileData rejects chunks for any other name. SaveDiskFileData adds each
 * chunk's length to curSize until curSize reaches FileSize, then resets both counters to zero.
 */
using FCollector.DataStruct;
using FDeviceConnect.Properties;
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace FDeviceConnect
{
    public partial class DiskManage
    {
        /// <summary>
        /// 显示：显示屏文件列表
        /// </summary>
        /// <param name="fileInfo">文件信息列表</param>
        private void ShowDiskFileList(string[] fileInfo)
        {
            this.Invoke(new EventHandler(delegate
            {
                this.lvFileList.BeginUpdate();
                this.lvFileList.Items.Clear();
                for (var i = 0; i < fileInfo.Length; i++)
                {
                    var li = new ListViewItem();
                    // The first column is left blank, and each accepted line is split into three
                    // subitems.
                    li.Text = "";
                    // Lines of 32 characters or fewer are skipped. Longer lines are read as fixed
                    // columns: characters 0–10, characters 12–30, and everything from index 32 on,
                    // with one separator character between columns.
                    if (fileInfo[i].Length > 32)
                    {
                        var filename = fileInfo[i];
                        if (filename.Contains("\r\n")) { filename = filename.Replace("\r\n", ""); }

                        li.SubItems.Add(filename.Substring(0, 11));
                        li.SubItems.Add(filename.Substring(12, 19));
                        li.SubItems.Add(filename.Substring(32));
                        this.lvFileList.Items.Add(li);
                    }
                }

                this.lvFileList.EndUpdate();
            }));
        }

        /// <summary>
        /// 保存接收到的文件数据
        /// </summary>
        /// <param name="fileName">文件名</param>
        /// <param name="data">文件数据</param>
        private void SaveDiskFileData(string fileName, byte[] data)
        {
            this.Invoke(new EventHandler(delegate
            {
                // A chunk is accepted only when a file was chosen through ShowSelectedFile and the
                // incoming name matches it exactly. Otherwise nothing is written and curSize is
                // unchanged.
                if (this.FileName == string.Empty || fileName != this.FileName)
                {
                    MessageBox.Show(Resources.strFileInfoError);
                    return;
                }

                if (!Directory.Exists(this.directory))
                {
                    MessageBox.Show(Resources.strFileSavePathError);
                    return;
                }

                string tip = "";
                string filePath = this.directory + "\\" + this.FileName;
                try
                {
                    FileStream fileStream = null;
                    // An existing file is appended to, so chunks arrive in order and accumulate; a
                    // file left from an earlier download is replaced by the first chunk.
                    if (this.curSize > 0 && File.Exists(filePath))
                    {
                        fileStream = new FileStream(filePath, FileMode.Append);
                    }
                    else
                    {
                        fileStream = File.Create(filePath);
                        // The tip reports the expected total size in KB to two decimals, so a
                        // FileSize of 2048 shows as "2.00KB".
                        tip = "Create " + this.FileName + " " + (this.FileSize / 1024f).ToString("0.00") + "KB";
                        this.ShowStorageProgressTip(new string[] { tip }, 1);
                    }

                    fileStream.Write(data, 0, data.Length);
                    this.curSize = this.curSize + data.Length;
                    fileStream.Flush();
                    fileStream.Close();

                    tip = "Write " + this.FileName + " " + (data.Length / 1024f).ToString("0.00") + "KB";
                    this.ShowStorageProgressTip(new string[] { tip }, 1);

                    if (this.curSize < this.FileSize)
                    {
                        // The percentage is based on the bytes written so far. For example,
                        // curSize 512 of FileSize 2048 gives 25.
                        float pvalue = this.curSize * 100f / this.FileSize;  //进度值
                        this.ShowProgressBarStatus(pvalue);
                    }
                    else
                    {
                        // Reaching or passing FileSize ends the download. Because the counters are
                        // reset, the next chunk starts a new file with File.Create instead of
                        // appending.
                        this.ShowProgressBarStatus(100f);
                        this.curSize = 0;
                        this.FileSize = 0;
                        this.ShowStorageProgressTip(new string[] { this.FileName + " " + Resources.strFileWriteOver }, 1);
                    }
                }
                catch (Exception ex)
                {
                    //触发异常事件 
                    String nameSpaceMessage = MethodBase.GetCurrentMethod().DeclaringType.Namespace;
                    String classMessage = MethodBase.GetCurrentMethod().DeclaringType.FullName;
                    String methodMessage = MethodBase.GetCurrentMethod().Name;
                    // Builds a text tag from the namespace, the full type name and the method
                    // name.
                    String errMSG = nameSpaceMessage + "." + classMessage + "." + methodMessage;

                    // The error is passed on only if a handler is attached to
                    // SendCurRunnningErrInfo. Otherwise it is dropped silently.
                    IFlowSys.SendCurRunnningErrInfo?.Invoke(errMSG, ex);
                }
            }));
        }

        /// <summary>
        /// 显示文件校验错误
        /// </summary>
        /// <param name="obj">文件名</param>
        private void ShowFileCheckError(string obj)
        {
            this.Invoke(new EventHandler(delegate
            {
                // Sets the UI culture before the resource is read, so strFileCheckError comes out
                // in Chinese when CurrentLanguage is 0 and in English otherwise. The setting stays
                // on the UI thread afterwards.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(IFlowSys.CurrentLanguage == 0 ? "zh-CN" : "en-US");
                string tip = obj + " " + Resources.strFileCheckError;
                this.ShowStorageProgressTip(new string[] { tip }, 1);
            }));
        }

        /// <summary>
        /// 显示选择的文件信息
        /// </summary>
        /// <param name="fileName">文件名</param>
        /// <param name="fileSize">文件大小</param>
        private void ShowSelectedFile(string fileName, int fileSize)
        {
            this.Invoke(new EventHandler(delegate
            {
                // These values become the name that SaveDiskFileData checks against and the total
                // it measures progress toward.
                this.FileName = fileName;
                this.FileSize = fileSize;
                this.tsslFileName.Text = this.FileName;
                // Shows the size in KB to two decimals, without a unit.
                this.tsslFileSize.Text = (this.FileSize / 1024f).ToString("0.00");
            }));
        }
    }
}
