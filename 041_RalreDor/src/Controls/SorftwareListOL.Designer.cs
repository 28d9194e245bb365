using RalreDor.Properties;
using UpgradeCollector.Function;
using UpgradeCollector.DataStruct.Pack;
using UpgradeCollector.DataStruct;
using UpgradeCollector.DataStruct.Patch;
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using UpgradeCollector.Controls.Component;

namespace RalreDor.Controls
{
    partial class SorftwareListOL
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(Boolean disposing)
        {
            if (disposing && (components != null))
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SorftwareListOL));
            this.lblOLList = new System.Windows.Forms.Label();
            this.lblTips = new System.Windows.Forms.Label();
            this.tmRefresh = new Timer(this.components);
            this.flpWareList = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlWareDownload = new System.Windows.Forms.Panel();
            this.pbxLogo = new PictureBox();
            this.lblFileSize = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblAviable = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblStepValue = new System.Windows.Forms.Label();
            this.lblInfo = new System.Windows.Forms.Label();
            this.lblInfoLabel = new System.Windows.Forms.Label();
            this.lblCacheTips = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOperation = new System.Windows.Forms.Button();
            this.pbDownloadBar = new FCollector.Controls.IProgressBar();
            this.cbxStartInstall = new System.Windows.Forms.CheckBox();
            this.lblStepLabel = new System.Windows.Forms.Label();
            this.btnChoose = new System.Windows.Forms.Button();
            this.tbxCachePath = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.lblReleaseTime = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblWareName = new System.Windows.Forms.Label();
            this.lklWebLoaction = new System.Windows.Forms.LinkLabel();
            this.lklReleaseInfo = new System.Windows.Forms.LinkLabel();
            this.pnlWareDownload.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // lblOLList
            // 
            resources.ApplyResources(this.lblOLList, "lblOLList");
            this.lblOLList.Name = "lblOLList";
            // 
            // lblTips
            // 
            resources.ApplyResources(this.lblTips, "lblTips");
            this.lblTips.Name = "lblTips";
            // 
            // tmRefresh
            // 
            this.tmRefresh.Interval = 900;
            // 
            // flpWareList
            // 
            resources.ApplyResources(this.flpWareList, "flpWareList");
            this.flpWareList.Name = "flpWareList";
            // 
            // pnlWareDownload
            // 
            resources.ApplyResources(this.pnlWareDownload, "pnlWareDownload");
            this.pnlWareDownload.Controls.Add(this.pbxLogo);
            this.pnlWareDownload.Controls.Add(this.lblFileSize);
            this.pnlWareDownload.Controls.Add(this.label1);
            this.pnlWareDownload.Controls.Add(this.lblAviable);
            this.pnlWareDownload.Controls.Add(this.label3);
            this.pnlWareDownload.Controls.Add(this.label2);
            this.pnlWareDownload.Controls.Add(this.lblStepValue);
            this.pnlWareDownload.Controls.Add(this.lblInfo);
            this.pnlWareDownload.Controls.Add(this.lblInfoLabel);
            this.pnlWareDownload.Controls.Add(this.lblCacheTips);
            this.pnlWareDownload.Controls.Add(this.btnCancel);
            this.pnlWareDownload.Controls.Add(this.btnOperation);
            this.pnlWareDownload.Controls.Add(this.pbDownloadBar);
            this.pnlWareDownload.Controls.Add(this.cbxStartInstall);
            this.pnlWareDownload.Controls.Add(this.lblStepLabel);
            this.pnlWareDownload.Controls.Add(this.btnChoose);
            this.pnlWareDownload.Controls.Add(this.tbxCachePath);
            this.pnlWareDownload.Controls.Add(this.label4);
            this.pnlWareDownload.Controls.Add(this.lblReleaseTime);
            this.pnlWareDownload.Controls.Add(this.lblVersion);
            this.pnlWareDownload.Controls.Add(this.lblWareName);
            this.pnlWareDownload.Controls.Add(this.lklWebLoaction);
            this.pnlWareDownload.Controls.Add(this.lklReleaseInfo);
            this.pnlWareDownload.Name = "pnlWareDownload";
            // 
            // pbxLogo
            // 
            resources.ApplyResources(this.pbxLogo, "pbxLogo");
            this.pbxLogo.Name = "pbxLogo";
            this.pbxLogo.TabStop = false;
            // 
            // lblFileSize
            // 
            resources.ApplyResources(this.lblFileSize, "lblFileSize");
            this.lblFileSize.Name = "lblFileSize";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lblAviable
            // 
            resources.ApplyResources(this.lblAviable, "lblAviable");
            this.lblAviable.Name = "lblAviable";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // lblStepValue
            // 
            resources.ApplyResources(this.lblStepValue, "lblStepValue");
            this.lblStepValue.Name = "lblStepValue";
            // 
            // lblInfo
            // 
            resources.ApplyResources(this.lblInfo, "lblInfo");
            this.lblInfo.Name = "lblInfo";
            // 
            // lblInfoLabel
            // 
            resources.ApplyResources(this.lblInfoLabel, "lblInfoLabel");
            this.lblInfoLabel.Name = "lblInfoLabel";
            // 
            // lblCacheTips
            // 
            resources.ApplyResources(this.lblCacheTips, "lblCacheTips");
            this.lblCacheTips.ForeColor = System.Drawing.Color.Red;
            this.lblCacheTips.Name = "lblCacheTips";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOperation
            // 
            resources.ApplyResources(this.btnOperation, "btnOperation");
            this.btnOperation.Name = "btnOperation";
            this.btnOperation.Tag = "Download";
            this.btnOperation.UseVisualStyleBackColor = true;
            this.btnOperation.Click += new System.EventHandler(this.btnOperation_Click);
            // 
            // pbDownloadBar
            // 
            resources.ApplyResources(this.pbDownloadBar, "pbDownloadBar");
            this.pbDownloadBar.Name = "pbDownloadBar";
            this.pbDownloadBar.Step = 1;
            this.pbDownloadBar.Value = 10;
            // 
            // cbxStartInstall
            // 
            resources.ApplyResources(this.cbxStartInstall, "cbxStartInstall");
            this.cbxStartInstall.Checked = true;
            this.cbxStartInstall.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxStartInstall.Name = "cbxStartInstall";
            this.cbxStartInstall.UseVisualStyleBackColor = true;
            this.cbxStartInstall.CheckedChanged += new System.EventHandler(this.cbxStartInstall_CheckedChanged);
            // 
            // lblStepLabel
            // 
            resources.ApplyResources(this.lblStepLabel, "lblStepLabel");
            this.lblStepLabel.Name = "lblStepLabel";
            // 
            // btnChoose
            // 
            resources.ApplyResources(this.btnChoose, "btnChoose");
            this.btnChoose.FlatAppearance.BorderSize = 0;
            this.btnChoose.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.btnChoose.Name = "btnChoose";
            this.btnChoose.UseVisualStyleBackColor = true;
            this.btnChoose.Click += new System.EventHandler(this.btnChoose_Click);
            // 
            // tbxCachePath
            // 
            resources.ApplyResources(this.tbxCachePath, "tbxCachePath");
            this.tbxCachePath.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbxCachePath.Name = "tbxCachePath";
            this.tbxCachePath.TextChanged += new System.EventHandler(this.tbxCachePath_TextChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // lblReleaseTime
            // 
            resources.ApplyResources(this.lblReleaseTime, "lblReleaseTime");
            this.lblReleaseTime.Name = "lblReleaseTime";
            // 
            // lblVersion
            // 
            resources.ApplyResources(this.lblVersion, "lblVersion");
            this.lblVersion.Name = "lblVersion";
            // 
            // lblWareName
            // 
            resources.ApplyResources(this.lblWareName, "lblWareName");
            this.lblWareName.Name = "lblWareName";
            // 
            // lklWebLoaction
            // 
            resources.ApplyResources(this.lklWebLoaction, "lklWebLoaction");
            this.lklWebLoaction.ActiveLinkColor = System.Drawing.Color.Teal;
            this.lklWebLoaction.LinkColor = System.Drawing.Color.DarkSlateGray;
            this.lklWebLoaction.Name = "lklWebLoaction";
            this.lklWebLoaction.TabStop = true;
            this.lklWebLoaction.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lklWebLoaction_LinkClicked);
            // 
            // lklReleaseInfo
            // 
            resources.ApplyResources(this.lklReleaseInfo, "lklReleaseInfo");
            this.lklReleaseInfo.ActiveLinkColor = System.Drawing.Color.Teal;
            this.lklReleaseInfo.LinkColor = System.Drawing.Color.DarkSlateGray;
            this.lklReleaseInfo.Name = "lklReleaseInfo";
            this.lklReleaseInfo.TabStop = true;
            this.lklReleaseInfo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lklReleaseInfo_LinkClicked);
            // 
            // SorftwareListOL
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.pnlWareDownload);
            this.Controls.Add(this.lblTips);
            this.Controls.Add(this.lblOLList);
            this.Controls.Add(this.flpWareList);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SorftwareListOL";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SorftwareListOL_FormClosing);
            this.Load += new System.EventHandler(this.SorftwareListOL_Load);
            this.pnlWareDownload.ResumeLayout(false);
            this.pnlWareDownload.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private Label lblOLList;
        private Label lblTips;
        private Timer tmRefresh;
        private FlowLayoutPanel flpWareList;
        private Panel pnlWareDownload;
        private Label lblReleaseTime;
        private Label lblVersion;
        private Label lblWareName;
        private Label lblFileSize;
        private Label label4;
        private TextBox tbxCachePath;
        private CheckBox cbxStartInstall;
        private Label lblStepLabel;
        private Button btnChoose;
        private FCollector.Controls.IProgressBar pbDownloadBar;
        private Button btnCancel;
        private Button btnOperation;
        private Label lblCacheTips;
        private Label lblInfoLabel;
        private Label lblStepValue;
        private Label lblInfo;
        private LinkLabel lklReleaseInfo;
        private Label label1;
        private LinkLabel lklWebLoaction;
        private Label label3;
        private Label label2;
        private Label lblAviable;
        private PictureBox pbxLogo;
    }
}
