/*
 * Code-behind helpers for the DiskManage form that update the progress bar, the project-info box
 * and the status tips, and that write received data chunks to disk. SaveReceivedData reuses the
 * FileName field across calls: the first chunk creates the file, and later chunks append while the
 * file on disk is still shorter than the expected size. Written bytes are added to curSize.
 * Failures are passed to IFlowSys.SendCurRunnningErrInfo instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using FDeviceConnect.Properties;
using FCollector.DataStruct;
using FDeviceDriver;

namespace FDeviceConnect
{
    public partial class DiskManage : Form
    {
        /// <summary>
        /// 진행 상태 바와 진행률 표시를 갱신하는 함수
        /// </summary>
        /// <param name="ProgValue"></param>
        private void UpdateProgressBar(float ProgValue)
        {
            // Negative values leave the bar and label unchanged; values of 100 or more are clamped
            // to 100.
            if (ProgValue < 0f)
                return;

            if (ProgValue >= 100f)
                ProgValue = 100f;

            // The cast truncates, so 57.8 shows as 57 on the bar, while the label formats the
            // float itself.
            tspbProcessBar.Value = (int)ProgValue;
            tsslProgInfo.Text = ProgValue.ToString("") + "";
        }

        /// <summary>
        /// 프로젝트 정보 텍스트박스를 설정하는 함수
        /// </summary>
        /// <param name="proInfo"></param>
        private void SetProjectInfo(string proInfo)
        {
            // An empty string clears the box; any other text is appended to what is already shown,
            // so callers reset with empty before adding new info.
            if (proInfo == string.Empty)
            {
                tbxProInfo.Text = string.Empty;
                return;
            }

            tbxProInfo.AppendText(proInfo);
        }

        /// <summary>
        /// 데이터 검증 결과를 표시하는 함수
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="isTrue"></param>
        private void ShowVerifyResult(string fileName, bool isTrue)
        {
            // The UI culture is set before reading Resources so the localized strings follow the
            // selected language: 0 gives Korean, anything else gives English.
            if (IFlowSys.CurrentLanguage == 0)
                Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("ko-KR");
            else
                Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");

            string textValue = fileName + "";
            if (isTrue)
            {
                textValue = textValue + Resources.strDataVerificationOK;
                // During a data sync with a target path, a successful check sets DialogResult,
                // which ends a modal ShowDialog call on this form.
                if (this.isDataSync && filePath != string.Empty)
                    this.DialogResult = DialogResult.OK;
            }
            else
            {
                textValue = textValue + Resources.strDataVerificationErr;
            }

            ShowStorageProgressTip(new string[] { textValue }, 0);
        }

        /// <summary>
        /// 수신한 데이터를 보관 경로의 파일에 기록하는 함수
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="fileSize"></param>
        /// <param name="data"></param>
        private void SaveReceivedData(string fileName, int fileSize, byte[] data)
        {
            if (IFlowSys.CurrentLanguage == 0)
                Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("ko-KR");
            else
                Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");

            // Everything from the found index onward is cut off, and the remaining stem must
            // prefix FileName for the chunk to be accepted.
            int extIndex = fileName.LastIndexOf("");
            fileName = fileName.Remove(extIndex);

            if (FileName == string.Empty || !FileName.StartsWith(fileName))
            {
                MessageBox.Show(Resources.strFileNameError);
                return;
            }

            if (!Directory.Exists(directory))
            {
                MessageBox.Show(Resources.strFileSavePathError);
                return;
            }

            string message = string.Empty;
            string path = directory + "" + FileName;

            try
            {
                FileStream fs = null;
                if (File.Exists(path))
                {
                    // A shorter existing file is treated as a partial download and resumed by
                    // appending. An equal or larger one counts as a separate earlier copy.
                    if (new FileInfo(path).Length < fileSize)
                    {
                        // 이어받기: 기존 파일 뒤에 추가
                        fs = new FileStream(path, FileMode.Append);
                    }
                    else
                    {
                        // 같은 이름의 파일이 있으면 번호를 붙여 새 파일 생성
                        int count = 0;
                        // The counter rises until a free name is found. For example, if the base
                        // name and suffix 1 exist, suffix 2 is used. FileName is updated, so later
                        // chunks of this transfer reach the new file, which passes the prefix
                        // check and the append branch.
                        while (File.Exists(path))
                        {
                            count++;
                            string suffix = "" + count.ToString() + "";
                            FileName = fileName + suffix + "";
                            path = directory + "" + FileName;
                        }

                        fs = File.Create(path);
                        message = Resources.strCreateFile + FileName + Resources.strFileSize
                            + ((float)(FileSize / 1024)).ToString("") + "";
                        ShowStorageProgressTip(new string[] { message }, 1);
                    }
                }
                else
                {
                    fs = File.Create(path);
                    message = Resources.strCreateFile + FileName;
                    ShowStorageProgressTip(new string[] { message }, 1);
                }

                fs.Write(data, 0, data.Length);
                message = Resources.strWriteFileSize + (data.Length / 1024f).ToString("") + "";
                ShowStorageProgressTip(new string[] { message }, 1);
                // curSize grows by the bytes written in this call, across all chunks of the
                // transfer.
                curSize = curSize + data.Length;
                fs.Flush();
                fs.Close();
            }
            catch (Exception exp)
            {
                //
                string NamespaceName = MethodBase.GetCurrentMethod().DeclaringType.Namespace;
                // The namespace, class and method names are joined into a location string for the
                // error handler. If no handler is set, the exception is dropped.
                string ClassName = MethodBase.GetCurrentMethod().DeclaringType.FullName;
                string FunctionName = MethodBase.GetCurrentMethod().Name;
                string RunningSystemInfo = NamespaceName + "." + ClassName + "." + FunctionName;
                //       
                IFlowSys.SendCurRunnningErrInfo?.Invoke(RunningSystemInfo, exp);
            }
        }
    }
}
