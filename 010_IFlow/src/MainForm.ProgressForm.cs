/*
 * Holds the progress and message routines for file loading. Save-progress callbacks are marshalled
 * onto the UI thread and update the status-bar bar. A routine lists line files that failed.
 * Another routine briefly shows a topmost loading dialog on its own STA thread and closes it once
 * it has appeared.
 */
using IFlow.Properties;

using FCollector.DataStruct;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace IFlow {

    partial class MainForm {

        #region Form#1 Progress routines

        //保存测线文件的eventHadler，刷新进度条
        //progress: 进度值, maximum: 进度最大值
        private void CallbackMethodSFProgress(int progress, int maximum) {
            // Invoke blocks the caller until the UI thread applies the update. Maximum is set
            // before Value, and the bar hides once Value reaches Maximum, for example 100 of 100.
            this.Invoke(new EventHandler(delegate (object sender, EventArgs e) {
                this.tspbFileLoadingbar.Visible = true;
                this.tspbFileLoadingbar.Maximum = maximum;
                this.tspbFileLoadingbar.Value = progress;
                if (this.tspbFileLoadingbar.Value == this.tspbFileLoadingbar.Maximum) {
                    this.tspbFileLoadingbar.Visible = false;
                }
            }));
        }

        //打开测线文件的eventHadler
        private void CallbackMethodOFProgress(int progress, int maximum) {
          
        }

        //显示出错的测线文件列表
        private void ShowErrorLineReport(List<string> ErrorLineList) {
            this.Invoke(new EventHandler(delegate (object sender, EventArgs e) {
                // An empty list does nothing. Otherwise the bar is completed at 1 of 1 and hidden
                // before the message box.
                if (ErrorLineList.Count > 0) {
                    this.tspbFileLoadingbar.Maximum = 1;
                    this.tspbFileLoadingbar.Value = 1;
                    this.tspbFileLoadingbar.Visible = false;
                    string text = Resources.strLineFileListHeader;
                    foreach (string line in ErrorLineList) {
                        text = text + line + "STR_2420";
                    }
                    // Removes the last character of the built list before the closing text is
                    // appended.
                    text = text.Substring(0, text.Length - 1);
                    text = text + "STR_2426";
                    text = text + Resources.strLineFileListEnder;
                    MessageBox.Show(text);
                }
            }));
        }

        private long _progressnumvalue = 0;
        //启动进度条窗体
        private void LoadingDetectToolTip() {
            FDeviceConnect.ConnectLoading connectLoading = null;
            System.Threading.AutoResetEvent loadingReady = new System.Threading.AutoResetEvent(false);
            // A separate STA background thread gives the dialog its own message loop, and WaitOne
            // blocks the caller until it is shown.
            System.Threading.Thread loadingThread = new System.Threading.Thread(() => {
                try {
                    connectLoading = new FDeviceConnect.ConnectLoading();
                    connectLoading.TopMost = true;
                    // Signals once the dialog is shown, so its handle exists before the waiting
                    // thread calls Invoke. The catch also signals, so WaitOne
                    // cannot hang.
                    connectLoading.Shown += (s, e) => loadingReady.Set();
                    connectLoading.ShowDialog();
                }
                catch {
                    loadingReady.Set();
                }
            });
            loadingThread.SetApartmentState(System.Threading.ApartmentState.STA);
            loadingThread.IsBackground = true;
            loadingThread.Start();
            loadingReady.WaitOne();
            try {
                if (connectLoading != null) {
                    // Close is marshalled to the dialog's own thread, which ends ShowDialog so
                    // that thread can exit. Errors here are ignored.
                    connectLoading.Invoke(new Action(() => connectLoading.Close()));
                }
            }
            catch { }
        }

       
        //进度条初始化
        private void InitializeProgressBar(ToolStripProgressBar progressBar, int value, int maximun=100) {
            // Maximum is set before Value so the value is checked against the new range.
            progressBar.Visible = true;
            progressBar.Maximum = maximun;
            progressBar.Value = value;
        }
        #endregion Form#1 Progress routines
    }
}
