/*
 * Hosts a dialog that loads an FPGA firmware .bin file into the shared IFlowSys.UpdateFileBytes
 * and sends it to the device through iFlow. Clicking OK starts a handshake. When DataOutput sees
 * the UF command echoed back, it starts the transfer. UpdateProgressbar shows send progress, and
 * on reaching 100 it starts the writer timer. Writer_Tick then polls isGetRlt, which
 * UpdateRichtextbox sets when the device replies. The flags and the counter are only touched
 * inside Invoke or on timer ticks, so they stay on the UI thread. On closing, the analyzer
 * handlers are detached and the shared file bytes are cleared.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using FCollector.DataStruct;
using System.Threading;
using System.Globalization;

using FDeviceDriver;

namespace FDeviceConnect
{
    public partial class FPGAUpgradeForm : Form
    {
        public QuadatiaIFlow iFlow = null;   //设备协议数据处理类

        private bool isGetRlt = false;   //是否收到返回信息
        /// <summary>
        /// Valid only once isGetRlt is true: it is set when the reply text contains the localized
        /// success string.
        /// </summary>
        private bool isSucceed = false;

        /// <summary>
        /// Runs after the transfer reaches 100% to wait for the device's write result. Being a
        /// WinForms timer, it ticks on the UI thread.
        /// </summary>
        private System.Windows.Forms.Timer writer;
        /// <summary>
        /// Counts Writer_Tick calls without a result. It drives the fake progress and the timeout,
        /// and is reset to 0 whenever waiting ends.
        /// </summary>
        private int times = 0;

        private string filepath = string.Empty;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtFilepath;
        private System.Windows.Forms.Button btnView;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.RichTextBox rtbContent;

        public FPGAUpgradeForm()
        {
            InitializeComponent();
            writer = new System.Windows.Forms.Timer();
            // At 900 ms per tick, the 30-tick limit in Writer_Tick gives about 27 seconds before
            // the timeout message.
            writer.Interval = 900;
        }

        private void btnView_Click(object sender, EventArgs e)
        {
            OpenFileDialog OpenFPGAFirmware = new OpenFileDialog();
            // Reuses the last folder a firmware file was picked from, if it is set and still
            // exists.
            if (FCollector.DataStruct.IFlowSys.FPGACachePath != string.Empty && Directory.Exists(FCollector.DataStruct.IFlowSys.FPGACachePath))
            {
                OpenFPGAFirmware.InitialDirectory = FCollector.DataStruct.IFlowSys.FPGACachePath;
            }
            else
            {
                OpenFPGAFirmware.InitialDirectory = Application.ExecutablePath;
            }
            OpenFPGAFirmware.Filter = "bin(*.bin)|*.bin";
            OpenFPGAFirmware.RestoreDirectory = true;
            OpenFPGAFirmware.FilterIndex = 1;
            if (OpenFPGAFirmware.ShowDialog() == DialogResult.OK)
            {
                filepath = OpenFPGAFirmware.FileName;

                // Remembers this folder for the next time the dialog opens.
                FCollector.DataStruct.IFlowSys.FPGACachePath = Path.GetDirectoryName(filepath);

                txtFilepath.Text = filepath;

                FileStream fs = new FileStream(filepath, FileMode.Open, FileAccess.Read);
                try
                {
                    //                      分配一定的固定数组长度来保存文件
                    FCollector.DataStruct.IFlowSys.UpdateFileBytes = new byte[fs.Length];
                    //                      读取文件
                    fs.Read(FCollector.DataStruct.IFlowSys.UpdateFileBytes, 0, FCollector.DataStruct.IFlowSys.UpdateFileBytes.Length);
                    // The UF command is rebuilt after the new bytes are stored. DataOutput later
                    // looks for this value in device output to decide when to start sending.
                    FCollector.DataStruct.IFlowSys.SendCMD.UF = FCollector.DataStruct.IFlowSys.SendCMD.GetUFCommand();
                }
                finally
                {
                    if (fs != null)
                    {
                        fs.Dispose();
                    }
                }
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Closing the form resets UpdateFileBytes to an empty array, so this catches both "no
            // file chosen yet" and "form reopened".
            if (FCollector.DataStruct.IFlowSys.UpdateFileBytes.Length == 0)
            {
                MessageBox.Show(Properties.Resources.StrNoValidSoftwareFile);

                return;
            }

            if (iFlow != null)
            {
                if (iFlow.DataAnalyzer != null)
                {
                    if (iFlow.Comm.IsOpen)
                    {
                        // Only the handshake is sent here. The actual transfer starts later in
                        // DataOutput, when the device's reply contains the UF command.
                        iFlow.DataAnalyzer.HandshakeUF(iFlow.Comm);   //升级握手
                        return;
                    }
                }
            }

            MessageBox.Show(Properties.Resources.strNoADCPDevice);
        }

        /// <summary>
        /// 处理设备回复的升级结果信息
        /// </summary>
        /// <param name="mbyte"></param>
        private void UpdateRichtextbox(byte[] mbyte)
        {
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler(delegate
                    {
                        string info = Encoding.Default.GetString(mbyte);
                        isGetRlt = true;
                        // The reply is decoded with Encoding.Default and compared against the
                        // localized success text. Any other text counts as failure.
                        if (info.Contains(Properties.Resources.strUpgradeSuccess))
                        {
                            isSucceed = true;
                        }
                        else
                        {
                            isSucceed = false;
                        }
                    }));
            }
        }

        /// <summary>
        /// 更新进度
        /// </summary>
        /// <param name="percent"></param>
        private void UpdateProgressbar(int percent)
        {
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler(delegate
                    {
                        // Setting the UI culture makes the Properties.Resources lookups below
                        // return English when CurrentLanguage is 0 and Chinese otherwise.
                        Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo((FCollector.DataStruct.IFlowSys.CurrentLanguage == 0) ? "en-US" : "zh-CN");
                        if (percent < 100)
                        {
                            progressBar1.Value = percent;
                            rtbContent.Text = Properties.Resources.strSendFPGASoftwareAtRate + percent.ToString() + "%";
                            return;
                        }

                        // The progressBar1.Value check makes a repeated 100 report start the wait
                        // only once. Values above 100 are ignored.
                        if (percent == 100 && progressBar1.Value != 100)
                        {
                            progressBar1.Value = percent;
                            rtbContent.Text = Properties.Resources.strSendFPGASoftwareAtRate + percent.ToString() + "%";
                            if (!writer.Enabled)
                            {
                                writer.Start();
                            }
                        }
                    }));
            }
        }

        /// <summary>
        /// 发送固件时实时更新进度条
        /// </summary>
        /// <param name="percent"></param>
        private void UpdateProgressbar1(int percent)
        {
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler(delegate
                    {
                        Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo((FCollector.DataStruct.IFlowSys.CurrentLanguage == 0) ? "en-US" : "zh-CN");
                        progressBar1.Value = percent;
                        rtbContent.Text = Properties.Resources.strSendFPGASoftwareAtRate + "%" + System.Environment.NewLine + Properties.Resources.strWriteFPGASoftwareAtRate;
                    }));
            }
        }

        /// <summary>
        /// 写底板时定时器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Writer_Tick(object sender, EventArgs e)
        {
            int percent = 0;
            // The first tick after a device reply ends the wait: it shows the result, clears the
            // flags and stops the timer.
            if (isGetRlt)
            {
                percent = 100;
                UpdateProgressbar1(percent);

                ShowResultInfoByRtbContent();

                times = 0;
                isGetRlt = false;
                isSucceed = false;
                writer.Stop();
            }
            else
            {
                // Progress is faked from the tick count: tick 0 shows 0%, tick 12 shows 96%, and
                // from tick 13 (104) the bar stops advancing.
                percent = times * 8;
                times++;
                if (percent < 100)
                {
                    UpdateProgressbar1(percent);
                }

                // After 30 ticks with no reply, the wait gives up with the timeout message and
                // resets the same state as the success path.
                if (times >= 30)
                {
                    ShowOverTimeTipsInfo();

                    times = 0;
                    isGetRlt = false;
                    isSucceed = false;
                    writer.Stop();
                }
            }
        }

        /// <summary>
        /// 采用rtbContent显示结果信息
        /// </summary>
        private void ShowResultInfoByRtbContent()
        {
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler(delegate
                    {
                        Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo((FCollector.DataStruct.IFlowSys.CurrentLanguage == 0) ? "en-US" : "zh-CN");
                        if (isSucceed)
                        {
                            this.rtbContent.AppendText(Environment.NewLine + Properties.Resources.strUpgradeSuccess);
                            return;
                        }

                        this.rtbContent.AppendText(Environment.NewLine + Properties.Resources.strUpgradeFail);
                    }));
            }
        }

        /// <summary>
        /// 采用rtbContent显示超时信息
        /// </summary>
        private void ShowOverTimeTipsInfo()
        {
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler(delegate
                {
                    Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo((FCollector.DataStruct.IFlowSys.CurrentLanguage == 0) ? "en-US" : "zh-CN");
                    this.rtbContent.AppendText(Environment.NewLine + Properties.Resources.strWriteOverTime);
                }));
            }
        }

        private void DataOutput(string info)
        {
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo((FCollector.DataStruct.IFlowSys.CurrentLanguage == 0) ? "en-US" : "zh-CN");
            // The order of these checks matters: a message containing "OK" is reported as OK even
            // if it also contains a UF status. The UF echo that starts the upgrade is tested last.
            if (info.Contains("OK"))
            {
                SetContentText(Properties.Resources.strFPGAModel + "OK");
            }
            else if (info.Contains("UF FAILED"))
            {
                SetContentText(Properties.Resources.strFPGAModel + "UF FAILED");
            }
            else if (info.Contains("UF OVERTIME"))
            {
                SetContentText(Properties.Resources.strFPGAModel + "UF OVERTIME");
            }
            else if (info.Contains("UF ERROR"))
            {
                SetContentText(Properties.Resources.strFPGAModel + "UF ERROR");
            }
            else if (info.Contains(FCollector.DataStruct.IFlowSys.SendCMD.UF))
            {
                // Sends the whole loaded file. Progress then comes back through UpdateProgressbar.
                iFlow.DataAnalyzer.OutputUpgrade(FCollector.DataStruct.IFlowSys.UpdateFileBytes, iFlow.Comm);   //启动升级
            }
        }

        private void SetContentText(string text)
        {
            // Like the other UI updaters, this does nothing if the window handle does not exist
            // yet or anymore. It marshals to the UI thread, so the analyzer may call it from any
            // thread.
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler(delegate
                    {
                        rtbContent.Text = text;
                    }));
            }
        }

        private void FPGAUpdateForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (iFlow != null && iFlow.DataAnalyzer != null)
            {
                // Detaching these stops the analyzer from calling into a closed form. Otherwise
                // the IsHandleCreated checks would be the only guard.
                iFlow.DataAnalyzer.OnUpdateContentDisplay -= new Action<byte[]>(UpdateRichtextbox);   //反初始化
                iFlow.DataAnalyzer.OnUpdateProcessDisplay -= new Action<int>(UpdateProgressbar);
                iFlow.DataAnalyzer.OnDataOutputFPGA -= new Action<string>(DataOutput);
            }

            writer.Tick -= new EventHandler(Writer_Tick);

            // Clears the shared firmware buffer so a later OK click requires a new file choice.
            FCollector.DataStruct.IFlowSys.UpdateFileBytes = new byte[] { };   //清空升级文件
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls from the form's resources and wires the two button clicks and
        /// FormClosing. The timer's Tick is not wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FPGAUpgradeForm));
            this.label1 = new System.Windows.Forms.Label();
            this.txtFilepath = new System.Windows.Forms.TextBox();
            this.btnView = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.rtbContent = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtFilepath
            // 
            resources.ApplyResources(this.txtFilepath, "txtFilepath");
            this.txtFilepath.Name = "txtFilepath";
            // 
            // btnView
            // 
            resources.ApplyResources(this.btnView, "btnView");
            this.btnView.BackColor = System.Drawing.SystemColors.Window;
            this.btnView.Name = "btnView";
            this.btnView.UseVisualStyleBackColor = false;
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.BackColor = System.Drawing.SystemColors.Window;
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // progressBar1
            // 
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Name = "progressBar1";
            // 
            // rtbContent
            // 
            resources.ApplyResources(this.rtbContent, "rtbContent");
            this.rtbContent.Name = "rtbContent";
            // 
            // FPGAUpgradeForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.rtbContent);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnView);
            this.Controls.Add(this.txtFilepath);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FPGAUpgradeForm";
            this.ShowIcon = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FPGAUpdateForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
