/*
 * Lets the user pick a .pac file, load it into the shared IFlowSys.UpdateFileBytes buffer, and
 * push it to a device through the DataAnalyzer and Comm of the QuadatiaHIFlow passed in. Start
 * only begins a UD handshake. The bytes are sent when the analyzer raises OnDataOutput, and
 * progress and the final reply come back through two more analyzer events, each moved onto the UI
 * thread. Closing the form detaches all three handlers and empties the buffer, so a later form
 * finds no file loaded.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;
using HCollector.FunctionClass;
using solteRioDriver;
using iHCollector.DataStruct;
using FCollector.DataStruct;
using QUADATIA.CommunicationLibrary;
using solteRio.Properties;

namespace solteRio.TestSet
{
    /// <summary>
    /// 升级
    /// </summary>
    public class UpgradeDeviceForm : Form
    {
        /// <summary>
        /// 数据采集对象
        /// </summary>
        public QuadatiaHIFlow iHFlow;

        /// <summary>
        /// 仪器对象
        /// </summary>
        private IFlowDevice iFlowDevice;

        /// <summary>
        /// 升级文件路径
        /// </summary>
        private string filepath;

        private IContainer components;
        private Label label1;
        private TextBox txtFilepath;
        private Button btScan;
        private ProgressBar pbUpgrade;
        private Button btStart;
        private RichTextBox rtbContent;

        /// <summary>
        /// 构造函数
        /// </summary>
        public UpgradeDeviceForm()
        {
            this.InitializeComponent();
            this.iFlowDevice = new IFlowDevice();
            filepath = string.Empty;
        }

        /// <summary>
        /// 构造函数：升级给定的设备
        /// </summary>
        public UpgradeDeviceForm(QuadatiaHIFlow iflow) : this()
        {
            // The flow object supplies both the DataAnalyzer and the Comm channel used by Start,
            // by the data output handler and by the closing cleanup.
            this.iHFlow = iflow;
        }

        /// <summary>
        /// 数据输出
        /// </summary>
        private void DataAnalyzer_OnDataOutput()
        {
            // Sends the whole buffer loaded by btScan_Click over the same Comm link that the
            // handshake used.
            iHFlow.DataAnalyzer
                .OutputUpgrade(IFlowSys.UpdateFileBytes, this.iHFlow.Comm);
        }

        /// <summary>
        /// 处理升级进度委托
        /// </summary>
        /// <param name="obj">升级进度</param>
        private void DataAnalyzer_OnUpdateProcessDisplay(int obj)
        {
            // Progress can arrive from a non-UI thread. BeginInvoke queues the update without
            // blocking that thread, and the method then runs again on the UI thread.
            if (this.InvokeRequired)
            {
                Action<int> action = new Action<int>(this.DataAnalyzer_OnUpdateProcessDisplay);
                this.BeginInvoke(action, new object[]
                {
                    obj
                });
                return;
            }

            // The value must lie between the bar's Minimum and Maximum or the assignment throws.
            // For example, a report of 42 sets the bar to 42 and makes the text end in "42 %".
            this.pbUpgrade.Value = obj;
            this.rtbContent.Text = Resources.StrSendSoftwareAtRate + obj.ToString() + " " + "%";
        }

        /// <summary>
        /// 内容显示委托
        /// </summary>
        private void DataAnalyzer_OnUpdateContentDisplay(byte[] obj)
        {
            // The blocking Invoke makes the caller wait until the result line has been appended.
            if (this.InvokeRequired)
            {
                Action<byte[]> action = new Action<byte[]>(this.DataAnalyzer_OnUpdateContentDisplay);
                this.Invoke(action, new object[]
                {
                    obj
                });
                return;
            }

            // The reply is decoded with the system default code page. Any reply that does not
            // contain StrResult, including an empty one, is reported as a failure.
            if (Encoding.Default.GetString(obj).Contains(Resources.StrResult))
            {
                this.rtbContent.AppendText(Environment.NewLine + Resources.StrUpgradeSuccess);
            }
            else
            {
                this.rtbContent.AppendText(Environment.NewLine + Resources.StrUpgradeFail);
            }
        }

        /// <summary>
        /// 选择升级文件
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">事件</param>
        private void btScan_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.InitialDirectory = Application.ExecutablePath;
            openFileDialog.Filter = "pac(*.pac)|*.pac";
            openFileDialog.FilterIndex = 1;
            openFileDialog.RestoreDirectory = true;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                this.filepath = openFileDialog.FileName;
                this.txtFilepath.Text = this.filepath;
                // The file is read whole into the static buffer, replacing any earlier file, and
                // the UD command is regenerated after each load.
                FileStream fileStream = new FileStream(this.filepath, FileMode.Open, FileAccess.Read);
                try
                {
                    IFlowSys.UpdateFileBytes = new byte[fileStream.Length];
                    fileStream.Read(IFlowSys.UpdateFileBytes, 0, IFlowSys.UpdateFileBytes.Length);
                    IFlowSys.SendCMD.UD = IFlowSys.SendCMD.GetUDCommand();
                }
                finally
                {
                    if (fileStream != null)
                    {
                        fileStream.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// 开始升级
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">事件</param>
        private void btStart_Click(object sender, EventArgs e)
        {
            // An empty buffer means no file has been loaded since a form was last closed, so no
            // handshake is started.
            if (IFlowSys.UpdateFileBytes.Length == 0)
            {
                MessageBox.Show(Resources.StrNoValidSoftwareFile);
                return;
            }
            iHFlow.DataAnalyzer.HandshakeUD(this.iHFlow.Comm);
        }

        /// <summary>
        /// 窗体关闭
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">事件</param>
        private void UpgradeDeviceForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Detaching the handlers stops the analyzer from calling into this form after it
            // closes. The null check skips this step when there is no analyzer.
            if (iHFlow.DataAnalyzer != null)
            {
                iHFlow.DataAnalyzer.OnDataOutput -= new Action(this.DataAnalyzer_OnDataOutput);
                iHFlow.DataAnalyzer.OnUpdateProcessDisplay -= new Action<int>(this.DataAnalyzer_OnUpdateProcessDisplay);
                iHFlow.DataAnalyzer.OnUpdateContentDisplay -= new Action<byte[]>(this.DataAnalyzer_OnUpdateContentDisplay);
            }
            // Clearing the static buffer makes the Start check refuse to run until a new file is
            // chosen.
            IFlowSys.UpdateFileBytes = new byte[0];
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The text, size and position of each control come from the form's resource file through
        /// ApplyResources.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UpgradeDeviceForm));
            this.btScan = new Button();
            this.label1 = new Label();
            this.txtFilepath = new TextBox();
            this.pbUpgrade = new ProgressBar();
            this.btStart = new Button();
            this.rtbContent = new RichTextBox();
            this.SuspendLayout();
            //
            // btScan
            //
            resources.ApplyResources(this.btScan, "btScan");
            this.btScan.BackColor = SystemColors.Window;
            this.btScan.Name = "btScan";
            this.btScan.UseVisualStyleBackColor = false;
            this.btScan.Click += new EventHandler(this.btScan_Click);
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
            // pbUpgrade
            //
            resources.ApplyResources(this.pbUpgrade, "pbUpgrade");
            this.pbUpgrade.Name = "pbUpgrade";
            //
            // btStart
            //
            resources.ApplyResources(this.btStart, "btStart");
            this.btStart.Name = "btStart";
            this.btStart.UseVisualStyleBackColor = false;
            this.btStart.Click += new EventHandler(this.btStart_Click);
            //
            // rtbContent
            //
            resources.ApplyResources(this.rtbContent, "rtbContent");
            this.rtbContent.Name = "rtbContent";
            //
            // UpgradeDeviceForm
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Window;
            this.Controls.Add(this.rtbContent);
            this.Controls.Add(this.btScan);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtFilepath);
            this.Controls.Add(this.btStart);
            this.Controls.Add(this.pbUpgrade);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "UpgradeDeviceForm";
            this.ShowIcon = false;
            this.FormClosing += new FormClosingEventHandler(this.UpgradeDeviceForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
