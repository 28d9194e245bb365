namespace RalreDor.Controls
{
    partial class AutoUpdateOL
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoUpdateOL));
            this.btnUpdate = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pbxClose = new System.Windows.Forms.PictureBox();
            this.lblSorftwareName = new System.Windows.Forms.Label();
            this.lblCheckResult = new System.Windows.Forms.Label();
            this.pnlCheckResult = new System.Windows.Forms.Panel();
            this.tbxUpdateInfo = new System.Windows.Forms.TextBox();
            this.pnlChecking = new System.Windows.Forms.Panel();
            this.lblCheckInfo = new System.Windows.Forms.Label();
            this.pbxCheck = new System.Windows.Forms.PictureBox();
            this.tips = new System.Windows.Forms.ToolTip(this.components);
            this.pnlDownLoad = new System.Windows.Forms.Panel();
            this.lblProgressInfo = new System.Windows.Forms.Label();
            this.lblProgressValue = new System.Windows.Forms.Label();
            this.lblProgressName = new System.Windows.Forms.Label();
            this.lblIsNewTips = new System.Windows.Forms.Label();
            this.llblLookVersionInfo = new System.Windows.Forms.LinkLabel();
            this.pnlIsNew = new System.Windows.Forms.Panel();
            this.tbxVersionInfo = new System.Windows.Forms.TextBox();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.progressBar = new FCollector.Controls.IProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this.pbxClose)).BeginInit();
            this.pnlCheckResult.SuspendLayout();
            this.pnlChecking.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxCheck)).BeginInit();
            this.pnlDownLoad.SuspendLayout();
            this.pnlIsNew.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnUpdate
            // 
            resources.ApplyResources(this.btnUpdate, "btnUpdate");
            this.btnUpdate.BackColor = System.Drawing.SystemColors.Window;
            this.btnUpdate.Image = global::RalreDor.Properties.Resources.btn_Security;
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Tag = "";
            this.tips.SetToolTip(this.btnUpdate, resources.GetString("btnUpdate.ToolTip"));
            this.btnUpdate.UseVisualStyleBackColor = false;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackColor = System.Drawing.SystemColors.Window;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Tag = "Cancel";
            this.tips.SetToolTip(this.btnCancel, resources.GetString("btnCancel.ToolTip"));
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pbxClose
            // 
            resources.ApplyResources(this.pbxClose, "pbxClose");
            this.pbxClose.Name = "pbxClose";
            this.pbxClose.TabStop = false;
            this.tips.SetToolTip(this.pbxClose, resources.GetString("pbxClose.ToolTip"));
            this.pbxClose.Click += new System.EventHandler(this.pbxClose_Click);
            this.pbxClose.Paint += new System.Windows.Forms.PaintEventHandler(this.pbxClose_Paint);
            this.pbxClose.MouseLeave += new System.EventHandler(this.pbxClose_MouseLeave);
            this.pbxClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbxClose_MouseMove);
            // 
            // lblSorftwareName
            // 
            resources.ApplyResources(this.lblSorftwareName, "lblSorftwareName");
            this.lblSorftwareName.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSorftwareName.Name = "lblSorftwareName";
            this.tips.SetToolTip(this.lblSorftwareName, resources.GetString("lblSorftwareName.ToolTip"));
            // 
            // lblCheckResult
            // 
            resources.ApplyResources(this.lblCheckResult, "lblCheckResult");
            this.lblCheckResult.Name = "lblCheckResult";
            this.tips.SetToolTip(this.lblCheckResult, resources.GetString("lblCheckResult.ToolTip"));
            // 
            // pnlCheckResult
            // 
            resources.ApplyResources(this.pnlCheckResult, "pnlCheckResult");
            this.pnlCheckResult.Controls.Add(this.tbxUpdateInfo);
            this.pnlCheckResult.Name = "pnlCheckResult";
            this.tips.SetToolTip(this.pnlCheckResult, resources.GetString("pnlCheckResult.ToolTip"));
            // 
            // tbxUpdateInfo
            // 
            resources.ApplyResources(this.tbxUpdateInfo, "tbxUpdateInfo");
            this.tbxUpdateInfo.BackColor = System.Drawing.SystemColors.Window;
            this.tbxUpdateInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbxUpdateInfo.Name = "tbxUpdateInfo";
            this.tbxUpdateInfo.ReadOnly = true;
            this.tips.SetToolTip(this.tbxUpdateInfo, resources.GetString("tbxUpdateInfo.ToolTip"));
            // 
            // pnlChecking
            // 
            resources.ApplyResources(this.pnlChecking, "pnlChecking");
            this.pnlChecking.Controls.Add(this.lblCheckInfo);
            this.pnlChecking.Controls.Add(this.pbxCheck);
            this.pnlChecking.Name = "pnlChecking";
            this.tips.SetToolTip(this.pnlChecking, resources.GetString("pnlChecking.ToolTip"));
            // 
            // lblCheckInfo
            // 
            resources.ApplyResources(this.lblCheckInfo, "lblCheckInfo");
            this.lblCheckInfo.Name = "lblCheckInfo";
            this.tips.SetToolTip(this.lblCheckInfo, resources.GetString("lblCheckInfo.ToolTip"));
            // 
            // pbxCheck
            // 
            resources.ApplyResources(this.pbxCheck, "pbxCheck");
            this.pbxCheck.Name = "pbxCheck";
            this.pbxCheck.TabStop = false;
            this.tips.SetToolTip(this.pbxCheck, resources.GetString("pbxCheck.ToolTip"));
            // 
            // pnlDownLoad
            // 
            resources.ApplyResources(this.pnlDownLoad, "pnlDownLoad");
            this.pnlDownLoad.Controls.Add(this.progressBar);
            this.pnlDownLoad.Controls.Add(this.lblProgressInfo);
            this.pnlDownLoad.Controls.Add(this.lblProgressValue);
            this.pnlDownLoad.Controls.Add(this.lblProgressName);
            this.pnlDownLoad.Name = "pnlDownLoad";
            this.tips.SetToolTip(this.pnlDownLoad, resources.GetString("pnlDownLoad.ToolTip"));
            // 
            // lblProgressInfo
            // 
            resources.ApplyResources(this.lblProgressInfo, "lblProgressInfo");
            this.lblProgressInfo.Name = "lblProgressInfo";
            this.tips.SetToolTip(this.lblProgressInfo, resources.GetString("lblProgressInfo.ToolTip"));
            // 
            // lblProgressValue
            // 
            resources.ApplyResources(this.lblProgressValue, "lblProgressValue");
            this.lblProgressValue.Name = "lblProgressValue";
            this.tips.SetToolTip(this.lblProgressValue, resources.GetString("lblProgressValue.ToolTip"));
            // 
            // lblProgressName
            // 
            resources.ApplyResources(this.lblProgressName, "lblProgressName");
            this.lblProgressName.Name = "lblProgressName";
            this.tips.SetToolTip(this.lblProgressName, resources.GetString("lblProgressName.ToolTip"));
            // 
            // lblIsNewTips
            // 
            resources.ApplyResources(this.lblIsNewTips, "lblIsNewTips");
            this.lblIsNewTips.Name = "lblIsNewTips";
            this.tips.SetToolTip(this.lblIsNewTips, resources.GetString("lblIsNewTips.ToolTip"));
            // 
            // llblLookVersionInfo
            // 
            resources.ApplyResources(this.llblLookVersionInfo, "llblLookVersionInfo");
            this.llblLookVersionInfo.ActiveLinkColor = System.Drawing.Color.Black;
            this.llblLookVersionInfo.LinkColor = System.Drawing.Color.DarkSlateGray;
            this.llblLookVersionInfo.Name = "llblLookVersionInfo";
            this.llblLookVersionInfo.TabStop = true;
            this.tips.SetToolTip(this.llblLookVersionInfo, resources.GetString("llblLookVersionInfo.ToolTip"));
            this.llblLookVersionInfo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llblLookVersionInfo_LinkClicked);
            // 
            // pnlIsNew
            // 
            resources.ApplyResources(this.pnlIsNew, "pnlIsNew");
            this.pnlIsNew.Controls.Add(this.tbxVersionInfo);
            this.pnlIsNew.Controls.Add(this.llblLookVersionInfo);
            this.pnlIsNew.Controls.Add(this.lblIsNewTips);
            this.pnlIsNew.Name = "pnlIsNew";
            this.tips.SetToolTip(this.pnlIsNew, resources.GetString("pnlIsNew.ToolTip"));
            // 
            // tbxVersionInfo
            // 
            resources.ApplyResources(this.tbxVersionInfo, "tbxVersionInfo");
            this.tbxVersionInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbxVersionInfo.Name = "tbxVersionInfo";
            this.tips.SetToolTip(this.tbxVersionInfo, resources.GetString("tbxVersionInfo.ToolTip"));
            // 
            // timer
            // 
            this.timer.Interval = 500;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // progressBar
            // 
            resources.ApplyResources(this.progressBar, "progressBar");
            this.progressBar.Name = "progressBar";
            this.progressBar.Step = 5;
            this.tips.SetToolTip(this.progressBar, resources.GetString("progressBar.ToolTip"));
            // 
            // AutoUpdateOL
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.lblCheckResult);
            this.Controls.Add(this.lblSorftwareName);
            this.Controls.Add(this.pbxClose);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.pnlIsNew);
            this.Controls.Add(this.pnlDownLoad);
            this.Controls.Add(this.pnlCheckResult);
            this.Controls.Add(this.pnlChecking);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AutoUpdateOL";
            this.tips.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseUp);
            ((System.ComponentModel.ISupportInitialize)(this.pbxClose)).EndInit();
            this.pnlCheckResult.ResumeLayout(false);
            this.pnlCheckResult.PerformLayout();
            this.pnlChecking.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbxCheck)).EndInit();
            this.pnlDownLoad.ResumeLayout(false);
            this.pnlDownLoad.PerformLayout();
            this.pnlIsNew.ResumeLayout(false);
            this.pnlIsNew.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.PictureBox pbxClose;
        private System.Windows.Forms.Label lblSorftwareName;
        private System.Windows.Forms.Label lblCheckResult;
        private System.Windows.Forms.Panel pnlCheckResult;
        private System.Windows.Forms.TextBox tbxUpdateInfo;
        private System.Windows.Forms.Panel pnlChecking;
        private System.Windows.Forms.PictureBox pbxCheck;
        private System.Windows.Forms.Label lblCheckInfo;
        private System.Windows.Forms.ToolTip tips;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.Panel pnlDownLoad;
        private System.Windows.Forms.Label lblProgressName;
        private System.Windows.Forms.Label lblProgressValue;
        private System.Windows.Forms.Label lblProgressInfo;
        private FCollector.Controls.IProgressBar progressBar;
        private System.Windows.Forms.Label lblIsNewTips;
        private System.Windows.Forms.LinkLabel llblLookVersionInfo;
        private System.Windows.Forms.Panel pnlIsNew;
        private System.Windows.Forms.TextBox tbxVersionInfo;
    }
}
