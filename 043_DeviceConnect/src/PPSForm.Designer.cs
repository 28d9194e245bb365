using System;

namespace DeviceConnect
{
    partial class PPSForm
    {
        /// <summary>
        /// 设计器必需的变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PPSForm));
            this.panelMain = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbZdaBaudRate = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbZdaPort = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbPpsBaudRate = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbPpsPort = new System.Windows.Forms.ComboBox();
            this.lblPpsStatus = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnOpen = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.rtbOutput = new System.Windows.Forms.RichTextBox();
            this.serialPortPps = new System.IO.Ports.SerialPort(this.components);
            this.rbResult = new System.Windows.Forms.RadioButton();
            this.rbAscii = new System.Windows.Forms.RadioButton();
            this.panelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            resources.ApplyResources(this.panelMain, "Enw9xe4I34");
            this.panelMain.Controls.Add(this.rbResult);
            this.panelMain.Controls.Add(this.rbAscii);
            this.panelMain.Controls.Add(this.rtbOutput);
            this.panelMain.Controls.Add(this.lblPpsStatus);
            this.panelMain.Controls.Add(this.btnClose);
            this.panelMain.Controls.Add(this.btnOpen);
            this.panelMain.Controls.Add(this.label5);
            this.panelMain.Controls.Add(this.cmbPpsBaudRate);
            this.panelMain.Controls.Add(this.label4);
            this.panelMain.Controls.Add(this.cmbPpsPort);
            this.panelMain.Controls.Add(this.label1);
            this.panelMain.Controls.Add(this.cmbZdaBaudRate);
            this.panelMain.Controls.Add(this.label2);
            this.panelMain.Controls.Add(this.cmbZdaPort);
            this.panelMain.Controls.Add(this.label3);
            this.panelMain.Name = "Enw9xe4I34";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "jmf9temSj6");
            this.label1.Name = "jmf9temSj6";
            // 
            // cmbZdaBaudRate
            // 
            resources.ApplyResources(this.cmbZdaBaudRate, "ii593im72H");
            this.cmbZdaBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbZdaBaudRate.FormattingEnabled = true;
            this.cmbZdaBaudRate.Name = "ii593im72H";
            this.cmbZdaBaudRate.SelectedIndexChanged += new System.EventHandler(this.cmbZdaBaudRate_SelectedIndexChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "wnp9W6yBmc");
            this.label2.Name = "wnp9W6yBmc";
            // 
            // cmbZdaPort
            // 
            resources.ApplyResources(this.cmbZdaPort, "H4s9mBvFqR");
            this.cmbZdaPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbZdaPort.FormattingEnabled = true;
            this.cmbZdaPort.Name = "H4s9mBvFqR";
            this.cmbZdaPort.SelectedIndexChanged += new System.EventHandler(this.cmbZdaPort_SelectedIndexChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "Jup9dXfTCQ");
            this.label3.Name = "Jup9dXfTCQ";
            // 
            // cmbPpsBaudRate
            // 
            resources.ApplyResources(this.cmbPpsBaudRate, "tTR9e72JS6");
            this.cmbPpsBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPpsBaudRate.FormattingEnabled = true;
            this.cmbPpsBaudRate.Name = "tTR9e72JS6";
            this.cmbPpsBaudRate.SelectedIndexChanged += new System.EventHandler(this.cmbPpsBaudRate_SelectedIndexChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "pI39B5Meij");
            this.label4.Name = "pI39B5Meij";
            // 
            // cmbPpsPort
            // 
            resources.ApplyResources(this.cmbPpsPort, "w009s4I8iQ");
            this.cmbPpsPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPpsPort.FormattingEnabled = true;
            this.cmbPpsPort.Name = "w009s4I8iQ";
            this.cmbPpsPort.SelectedIndexChanged += new System.EventHandler(this.cmbPpsPort_SelectedIndexChanged);
            // 
            // lblPpsStatus
            // 
            resources.ApplyResources(this.lblPpsStatus, "fA2974j4Qk");
            this.lblPpsStatus.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPpsStatus.Name = "fA2974j4Qk";
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "v459aNVaFI");
            this.btnClose.Name = "v459aNVaFI";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnOpen
            // 
            resources.ApplyResources(this.btnOpen, "aP19PYxyBL");
            this.btnOpen.Name = "aP19PYxyBL";
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "ywO9c9UUOn");
            this.label5.Name = "ywO9c9UUOn";
            // 
            // rtbOutput
            // 
            resources.ApplyResources(this.rtbOutput, "Wnd95bGu69");
            this.rtbOutput.Name = "Wnd95bGu69";
            this.rtbOutput.ReadOnly = true;
            // 
            // rbResult
            // 
            resources.ApplyResources(this.rbResult, "FtP9Gg3Qjk");
            this.rbResult.Name = "FtP9Gg3Qjk";
            this.rbResult.UseVisualStyleBackColor = true;
            this.rbResult.CheckedChanged += new System.EventHandler(this.rbResult_CheckedChanged);
            // 
            // rbAscii
            // 
            resources.ApplyResources(this.rbAscii, "N9A9jAdwbw");
            this.rbAscii.Checked = true;
            this.rbAscii.Name = "N9A9jAdwbw";
            this.rbAscii.TabStop = true;
            this.rbAscii.UseVisualStyleBackColor = true;
            this.rbAscii.CheckedChanged += new System.EventHandler(this.rbAscii_CheckedChanged);
            // 
            // serialPortPps
            // 
            this.serialPortPps.PinChanged += new System.IO.Ports.SerialPinChangedEventHandler(this.OnPinChanged);
            // 
            // PPSForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panelMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "PPSForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PPSForm_FormClosing);
            this.Load += new System.EventHandler(this.PPSForm_Load);
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel panelMain;

        private System.Windows.Forms.Label label1;

        private System.Windows.Forms.ComboBox cmbZdaBaudRate;

        private System.Windows.Forms.Label label2;

        private System.Windows.Forms.ComboBox cmbZdaPort;

        private System.Windows.Forms.Label label3;

        private System.Windows.Forms.ComboBox cmbPpsBaudRate;

        private System.Windows.Forms.Label label4;

        private System.Windows.Forms.ComboBox cmbPpsPort;

        private System.Windows.Forms.Label lblPpsStatus;

        private System.Windows.Forms.Button btnClose;

        private System.Windows.Forms.Button btnOpen;

        private System.Windows.Forms.Label label5;

        private System.Windows.Forms.RichTextBox rtbOutput;

        private System.IO.Ports.SerialPort serialPortPps;
        private System.Windows.Forms.RadioButton rbResult;
        private System.Windows.Forms.RadioButton rbAscii;

    }
}
