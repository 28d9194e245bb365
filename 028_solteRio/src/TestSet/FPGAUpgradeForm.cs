/*
 * A window for picking an FPGA upgrade file, sending it to a device through iFlow's DataAnalyzer,
 * and reporting progress and outcome. btnView_Click loads the file into the shared static
 * IFlowSys.UpdateFileBytes, and btnOk_Click starts the transfer with HandshakeUF once a file and a
 * device are present. The progress and reply handlers marshal onto the UI thread with Invoke. A
 * progress report of 100 starts the writer timer, and Writer_Tick then waits for the reply flag or
 * gives up after 30 ticks. Closing detaches the analyzer handlers and the tick handler, and
 * empties the shared file bytes.
 */
using FCollector.DataStruct;
using solteRioDriver;
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace solteRio.TestSet
{
    public partial class FPGAUpgradeForm : Form
    {
        /// <summary>
        /// Stays null when the parameterless constructor is used, so button and closing code check
        /// it first.
        /// </summary>
        public QuadatiaHIFlow iFlow;
        private IFlowDevice iFlowDevice;
        /// <summary>
        /// Set by UpdateRichtextbox when any reply arrives; Writer_Tick reads and clears it along
        /// with isSucceed.
        /// </summary>
        bool isGetRlt = false;
        bool isSucceed = false;

        /// <summary>
        /// A Windows Forms timer, so its ticks run on the UI thread; at 900 ms, 30 ticks is about
        /// 27 s.
        /// </summary>
        private Timer writer;
        /// <summary>
        /// Counts ticks without a reply and is reset to 0 when a wait ends.
        /// </summary>
        private int times;//计数器
        private string filepath = string.Empty;
        public FPGAUpgradeForm()
        {
            InitializeComponent();
            iFlowDevice = (IFlowDevice)IFlowSys.IFowTask.iFlowDevice.Clone();
            writer = new Timer();
            writer.Interval = 900;
        }

        /// <summary>
        /// Chains to the parameterless constructor so the controls, device clone and timer exist
        /// before iFlow is set.
        /// </summary>
        public FPGAUpgradeForm(QuadatiaHIFlow iflow) : this()
        {
            iFlow = iflow;
        }

        private void btnView_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            // Opens in the folder remembered from the last pick, falling back to the executable
            // path when none is stored or the folder is gone.
            if (iHCollector.DataStruct.iHFlowSys.FPGACachePath != "")
            {
                if (Directory.Exists(iHCollector.DataStruct.iHFlowSys.FPGACachePath))
                {
                    openFileDialog1.InitialDirectory = iHCollector.DataStruct.iHFlowSys.FPGACachePath;
                }
                else
                {
                    openFileDialog1.InitialDirectory = Application.ExecutablePath;
                }
            }
            else
            {
                openFileDialog1.InitialDirectory = Application.ExecutablePath;
            }
            openFileDialog1.Filter = ClsInternational.GetValueByName(1324);
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.RestoreDirectory = true;
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                filepath = openFileDialog1.FileName;
                // Remembers the chosen folder for the next dialog.
                iHCollector.DataStruct.iHFlowSys.FPGACachePath = Path.GetDirectoryName(filepath);
                txtFilepath.Text = filepath;
                using (var fs = new FileStream(filepath, System.IO.FileMode.Open, FileAccess.Read))
                {
                    // Reads the whole file into the static buffer that btnOk_Click checks and
                    // DataOutput sends.
                    IFlowSys.UpdateFileBytes = new byte[fs.Length];
                    fs.Read(IFlowSys.UpdateFileBytes, 0, IFlowSys.UpdateFileBytes.Length);
                    IFlowSys.SendCMD.UF = IFlowSys.SendCMD.GetUFCommand();
                }
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // An empty buffer means no file has been loaded since start or since this form last
            // closed.
            if (IFlowSys.UpdateFileBytes.Length == 0)
            {
                MessageBox.Show(solteRio.Properties.Resources.StrNoValidSoftwareFile);
            }
            else if (iFlow != null)
            {
                iFlow.DataAnalyzer.HandshakeUF(iFlow.Comm);
            }
            else
            {
                MessageBox.Show(solteRio.Properties.Resources.strNoADCPDevice);
            }
        }
        private void UpdateRichtextbox(byte[] mbyte)
        {
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler(delegate
                {
                    // Any reply counts as a result; it succeeds only if the decoded text contains
                    // the localized marker string.
                    string reply = Encoding.Default.GetString(mbyte);
                    isGetRlt = true;
                    if (reply.Contains(ClsInternational.GetValueByName(2752)))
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

        private void UpdateProgressbar(int percent)
        {
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler(delegate
                {
                    // Values over 100 match neither branch and are ignored.
                    if (percent < 100)
                    {
                        progressBar1.Value = percent;
                        rtbContent.Text = solteRio.Properties.Resources.strSendFPGASoftwareAtRate + percent.ToString() + ClsInternational.GetValueByName(326);
                    }
                    else if (percent == 100)
                    {
                        // Repeated 100 reports act only once, while the bar is not yet at 100, so
                        // the timer is not restarted.
                        if (progressBar1.Value != 100)
                        {
                            progressBar1.Value = percent;
                            rtbContent.Text = solteRio.Properties.Resources.strSendFPGASoftwareAtRate + percent.ToString() + ClsInternational.GetValueByName(326);
                            if (!writer.Enabled)
                            {
                                writer.Start();
                            }
                        }
                    }
                }));
            }
        }

        private void UpdateProgressbar1(int percent)
        {
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler(delegate
                {
                    progressBar1.Value = percent;
                    // Shows the send stage as finished and the write stage as in progress,
                    // whatever the percent.
                    rtbContent.Text = solteRio.Properties.Resources.strSendFPGASoftwareAtRate + ClsInternational.GetValueByName(6882) + Environment.NewLine + solteRio.Properties.Resources.strWriteFPGASoftwareAtRate;
                }));
            }
        }

        private void Writer_Tick(object sender, EventArgs e)
        {
            int percent = 0;
            //触发场合：1、rtbctl有回显；2、tick超30秒；
            if (isGetRlt)
            {
                percent = 100;
                UpdateProgressbar1(percent);
                ShowResultInfoByRtbContent();
                times = 0;
                isGetRlt = false;
                isSucceed = false;
                writer.Stop();
                return;
            }
            else
            {
                // Percent grows by 8 per tick. With times = 12 it shows 96, and from times = 13
                // (104) the bar stops moving while the count keeps running.
                percent = times * 8;
                times++;
                if (percent < 100)
                {
                    UpdateProgressbar1(percent);
                }
                // After 30 ticks with no reply, shows the timeout text and resets state for the
                // next attempt.
                if (times >= 30)
                {
                    ShowOverTimeTipsInfo();
                    times = 0;
                    isGetRlt = false;
                    isSucceed = false;
                    writer.Stop();
                    return;
                }
                return;
            }
        }

        private void ShowResultInfoByRtbContent()
        {
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler(delegate
                {
                    // The early return keeps the failure text from being appended after the
                    // success text.
                    if (isSucceed)
                    {
                        rtbContent.AppendText(Environment.NewLine + solteRio.Properties.Resources.StrUpgradeSuccess);
                        return;
                    }
                    rtbContent.AppendText(Environment.NewLine + solteRio.Properties.Resources.StrUpgradeFail);
                }));
            }
        }

        private void ShowOverTimeTipsInfo()
        {
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler(delegate
                {
                    rtbContent.AppendText(Environment.NewLine + solteRio.Properties.Resources.strWriteOverTime);
                }));
            }
        }

        private void DataOutput()
        {
            // Sends the whole loaded file over iFlow's Comm; it relies on iFlow being set.
            iFlow.DataAnalyzer.OutputUpgrade(IFlowSys.UpdateFileBytes, iFlow.Comm);
        }
        private void FPGAUpdateForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (iFlow != null)
            {
                iFlow.DataAnalyzer.OnUpdateContentDisplay -= UpdateRichtextbox;
                iFlow.DataAnalyzer.OnUpdateProcessDisplay -= UpdateProgressbar;
                iFlow.DataAnalyzer.OnDataOutput -= DataOutput;
            }
            writer.Tick -= new EventHandler(Writer_Tick);
            // Clears the shared buffer so a later upgrade must pick a file again.
            IFlowSys.UpdateFileBytes = new byte[0];
        }
    }
}
