/*
 * Shows a dialog where the user picks a .DAT firmware file and loads its bytes into the shared
 * IFlowSys.UpdateFileBytes buffer. On the user's confirmation, it asks the connected device to
 * handshake. After that, the form only reacts to DataAnalyzer events: UpdateProgressbar shows send
 * progress, DataOutput pushes the loaded bytes to the port, and UpdateRichtextbox reports the
 * final result. Closing detaches these handlers and empties the shared buffer, so a later session
 * must load a file again.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using FDeviceConnect.Properties;
using System.Threading;

using QUADATIA.CommunicationLibrary;
using FCollector.DataStruct;
using HCollector.FunctionClass;
using FDeviceDriver;

namespace FDeviceConnect
{
    /// <summary>
    /// 升级窗体
    /// </summary>
    public partial class FirmwareUpDateForm : Form
    {
        /// <summary>
        /// 工作流引用
        /// </summary>
        public QuadatiaIFlow iFlow;

        /// <summary>
        /// 文件路径
        /// </summary>
        private string filepath;

        private IContainer components;
        private Label label2;
        private ProgressBar progressBar1;
        private RichTextBox rtbContent;
        private Button btnOk;
        private Button btnView;
        private Label label1;
        private TextBox txtFilepath;

        public FirmwareUpDateForm()
        {
            InitializeComponent();

            this.filepath = string.Empty;
        }

        /// <summary>
        /// 打开文件
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            // Starts the dialog in the last folder a file was loaded from, if one is set and still
            // exists; otherwise it starts at the application's executable path.
            if (IFlowSys.DSPCachePath != "" && Directory.Exists(IFlowSys.DSPCachePath))
                fileDialog.InitialDirectory = IFlowSys.DSPCachePath;
            else
                fileDialog.InitialDirectory = Application.ExecutablePath;
            fileDialog.Filter = "(*.DAT文件)|*.DAT";
            fileDialog.FilterIndex = 1;
            fileDialog.RestoreDirectory = true;

            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                filepath = fileDialog.FileName;
                // Storing the folder in the shared IFlowSys state lets the next dialog reopen
                // there, even from a new instance of this form.
                IFlowSys.DSPCachePath = Path.GetDirectoryName(filepath);
                txtFilepath.Text = filepath;
            }
            else { return; }

            FileStream mySteam = null;
            try
            {
                // The file is read whole into the shared buffer, sized from the stream length, and
                // the stream is disposed in the finally block even if reading throws.
                mySteam = new FileStream(filepath, FileMode.Open, FileAccess.Read);
                IFlowSys.UpdateFileBytes = new byte[mySteam.Length];
                mySteam.Read(IFlowSys.UpdateFileBytes, 0, IFlowSys.UpdateFileBytes.Length);
                // The UD command is rebuilt each time a new file is loaded.
                IFlowSys.SendCMD.UD = IFlowSys.SendCMD.GetUDCommand();
            }
            finally
            {
                if (mySteam != null)
                {
                    mySteam.Dispose();
                }
            }          
        }

        /// <summary>
        /// 开始升级
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // An empty buffer means no file has been loaded since the last close, because closing
            // resets it to zero length.
            if (IFlowSys.UpdateFileBytes.Length == 0)
            {
                MessageBox.Show(Resources.StrNoValidSoftwareFile);
                return;
            }
            // The handshake needs a flow, its analyzer and an open port.
            if (iFlow == null || iFlow.DataAnalyzer == null || !iFlow.Comm.IsOpen)
            {
                MessageBox.Show(Resources.strNoADCPDevice);
                return;
            }

            // Only starts the handshake; erasing, sending and the result arrive later through
            // DataAnalyzer events.
            iFlow.DataAnalyzer.HandshakeUD(iFlow.Comm);//检查是否连上

        }
        /// <summary>
        /// 更新richedit输出信息
        /// </summary>
        /// <param name="mbyte"></param>
        private void UpdateRichtextbox(byte[] mbyte)
        {
            // Events may arrive off the UI thread. Invoke blocks the caller until the text is
            // appended, unlike the BeginInvoke used for progress.
            if (this.InvokeRequired)
            {
                Action<byte[]> mAction = UpdateRichtextbox;
                this.Invoke(mAction, new object[] { mbyte });
                return;
            }
            // Setting the UI culture here picks English resource strings when CurrentLanguage is 0
            // and Chinese strings otherwise.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(IFlowSys.CurrentLanguage == 0 ? "en-US" : "zh-cn");
            // The reply is decoded with the default encoding. Any occurrence of "hr" counts as
            // success, so a reply like "xxhrxx" succeeds, and anything else is reported as
            // failure.
            if (Encoding.Default.GetString(mbyte).Contains("hr"))
            {
                rtbContent.AppendText(System.Environment.NewLine + Resources.strUpgradeSuccess);
            }
            else
            {
                rtbContent.AppendText(System.Environment.NewLine + Resources.strUpgradeFail);
            }
        }

        /// <summary>
        /// 更新进度条
        /// </summary>
        /// <param name="percent"></param>
        private void UpdateProgressbar(int percent)
        {
            if (this.InvokeRequired)
            {
                Action<int> mAction = UpdateProgressbar;
                this.BeginInvoke(mAction, new object[] { percent });
                return;
            }
            System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(IFlowSys.CurrentLanguage == 0 ? "en-US" : "zh-cn");
            // ProgressBar throws ArgumentOutOfRangeException if percent is outside its Minimum to
            // Maximum range.
            progressBar1.Value = percent;
            // Replaces the whole text rather than appending, so only the latest rate is shown.
            rtbContent.Text = Resources.StrSendSoftwareAtRate + percent.ToString() + "%";
        }
        /// <summary>
        /// 开始擦除，发送数据
        /// </summary>
        private void DataOutput()
        {
            // Sends the entire buffer loaded by btnView_Click over the flow's port.
            iFlow.DataAnalyzer.OutputUpgrade(IFlowSys.UpdateFileBytes, iFlow.Comm);
        }
        /// <summary>
        /// 取消侦听
        /// </summary>
        private void LowerUpdateForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Unsubscribing stops the analyzer from calling into this form after it closes.
            if (iFlow != null)
            {
                iFlow.DataAnalyzer.OnUpdateProcessDisplay -= UpdateProgressbar;
                iFlow.DataAnalyzer.OnDataOutput -= DataOutput;
                iFlow.DataAnalyzer.OnUpdateContentDisplay -= UpdateRichtextbox;
            }
            // Resetting to an empty array makes btnOk_Click refuse to start until a file is loaded
            // again.
            IFlowSys.UpdateFileBytes = new byte[0];
        }

        /// <summary>
        /// 加载窗体
        /// </summary>
        private void LowerUpdateForm_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 窗体销毁时
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing); 
        }

        /// <summary>
        /// Sizes, positions and texts come from the form's resources, so the layout can differ per
        /// language.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FirmwareUpDateForm));
            this.label2 = new Label();
            this.progressBar1 = new ProgressBar();
            this.rtbContent = new RichTextBox();
            this.btnOk = new Button();
            this.btnView = new Button();
            this.label1 = new Label();
            this.txtFilepath = new TextBox();
            this.SuspendLayout();
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // progressBar1
            // 
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Name = "progressBar1";
            // 
            // rtbContent
            // 
            resources.ApplyResources(this.rtbContent, "rtbContent");
            this.rtbContent.BorderStyle = BorderStyle.FixedSingle;
            this.rtbContent.Name = "rtbContent";
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.BackColor = SystemColors.Window;
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnView
            // 
            resources.ApplyResources(this.btnView, "btnView");
            this.btnView.BackColor = SystemColors.Window;
            this.btnView.Name = "btnView";
            this.btnView.UseVisualStyleBackColor = false;
            this.btnView.Click += new EventHandler(this.btnView_Click);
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
            // FirmwareUpDateForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Window;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.rtbContent);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnView);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtFilepath);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FirmwareUpDateForm";
            this.ShowIcon = false;
            this.FormClosing += new FormClosingEventHandler(this.LowerUpdateForm_FormClosing);
            this.Load += new EventHandler(this.LowerUpdateForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
