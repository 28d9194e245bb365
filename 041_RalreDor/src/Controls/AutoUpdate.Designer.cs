namespace RalreDor.Controls
{
    partial class AutoUpdate
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoUpdate));
            this.lblSorftwareName = new System.Windows.Forms.Label();
            this.pbxClose = new System.Windows.Forms.PictureBox();
            this.toolTips = new System.Windows.Forms.ToolTip(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.tbxInstallPKG = new System.Windows.Forms.TextBox();
            this.btnFileChoose = new System.Windows.Forms.Button();
            this.lblSHA1 = new System.Windows.Forms.Label();
            this.tbxSHA1 = new System.Windows.Forms.TextBox();
            this.cbxValidate = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnInstall = new System.Windows.Forms.Button();
            this.tbxInstallInfo = new System.Windows.Forms.TextBox();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.pbxClose)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSorftwareName
            // 
            resources.ApplyResources(this.lblSorftwareName, "lblSorftwareName");
            this.lblSorftwareName.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSorftwareName.Name = "lblSorftwareName";
            this.toolTips.SetToolTip(this.lblSorftwareName, resources.GetString("lblSorftwareName.ToolTip"));
            // 
            // pbxClose
            // 
            resources.ApplyResources(this.pbxClose, "pbxClose");
            this.pbxClose.BackgroundImage = global::RalreDor.Properties.Resources.btn_Close;
            this.pbxClose.Name = "pbxClose";
            this.pbxClose.TabStop = false;
            this.toolTips.SetToolTip(this.pbxClose, resources.GetString("pbxClose.ToolTip"));
            this.pbxClose.Click += new System.EventHandler(this.pbxClose_Click);
            this.pbxClose.Paint += new System.Windows.Forms.PaintEventHandler(this.pbxClose_Paint);
            this.pbxClose.MouseLeave += new System.EventHandler(this.pbxClose_MouseLeave);
            this.pbxClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbxClose_MouseMove);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.toolTips.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            // 
            // tbxInstallPKG
            // 
            resources.ApplyResources(this.tbxInstallPKG, "tbxInstallPKG");
            this.tbxInstallPKG.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbxInstallPKG.Name = "tbxInstallPKG";
            this.toolTips.SetToolTip(this.tbxInstallPKG, resources.GetString("tbxInstallPKG.ToolTip"));
            // 
            // btnFileChoose
            // 
            resources.ApplyResources(this.btnFileChoose, "btnFileChoose");
            this.btnFileChoose.BackColor = System.Drawing.SystemColors.Window;
            this.btnFileChoose.Name = "btnFileChoose";
            this.toolTips.SetToolTip(this.btnFileChoose, resources.GetString("btnFileChoose.ToolTip"));
            this.btnFileChoose.UseVisualStyleBackColor = false;
            this.btnFileChoose.Click += new System.EventHandler(this.btnFileChoose_Click);
            // 
            // lblSHA1
            // 
            resources.ApplyResources(this.lblSHA1, "lblSHA1");
            this.lblSHA1.Name = "lblSHA1";
            this.toolTips.SetToolTip(this.lblSHA1, resources.GetString("lblSHA1.ToolTip"));
            // 
            // tbxSHA1
            // 
            resources.ApplyResources(this.tbxSHA1, "tbxSHA1");
            this.tbxSHA1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbxSHA1.Name = "tbxSHA1";
            this.toolTips.SetToolTip(this.tbxSHA1, resources.GetString("tbxSHA1.ToolTip"));
            // 
            // cbxValidate
            // 
            resources.ApplyResources(this.cbxValidate, "cbxValidate");
            this.cbxValidate.Name = "cbxValidate";
            this.toolTips.SetToolTip(this.cbxValidate, resources.GetString("cbxValidate.ToolTip"));
            this.cbxValidate.UseVisualStyleBackColor = true;
            this.cbxValidate.CheckedChanged += new System.EventHandler(this.cbxValidate_CheckedChanged);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackColor = System.Drawing.SystemColors.Window;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Tag = "";
            this.toolTips.SetToolTip(this.btnCancel, resources.GetString("btnCancel.ToolTip"));
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnInstall
            // 
            resources.ApplyResources(this.btnInstall, "btnInstall");
            this.btnInstall.BackColor = System.Drawing.SystemColors.Window;
            this.btnInstall.Name = "btnInstall";
            this.toolTips.SetToolTip(this.btnInstall, resources.GetString("btnInstall.ToolTip"));
            this.btnInstall.UseVisualStyleBackColor = false;
            this.btnInstall.Click += new System.EventHandler(this.btnInstall_Click);
            // 
            // tbxInstallInfo
            // 
            resources.ApplyResources(this.tbxInstallInfo, "tbxInstallInfo");
            this.tbxInstallInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbxInstallInfo.Name = "tbxInstallInfo";
            this.toolTips.SetToolTip(this.tbxInstallInfo, resources.GetString("tbxInstallInfo.ToolTip"));
            // 
            // openFileDialog
            // 
            resources.ApplyResources(this.openFileDialog, "openFileDialog");
            // 
            // AutoUpdate
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.tbxInstallInfo);
            this.Controls.Add(this.btnInstall);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.cbxValidate);
            this.Controls.Add(this.tbxSHA1);
            this.Controls.Add(this.lblSHA1);
            this.Controls.Add(this.btnFileChoose);
            this.Controls.Add(this.tbxInstallPKG);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblSorftwareName);
            this.Controls.Add(this.pbxClose);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AutoUpdate";
            this.toolTips.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Load += new System.EventHandler(this.AutoUpdate_Load);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseUp);
            ((System.ComponentModel.ISupportInitialize)(this.pbxClose)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblSorftwareName;
        private System.Windows.Forms.PictureBox pbxClose;
        private System.Windows.Forms.ToolTip toolTips;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbxInstallPKG;
        private System.Windows.Forms.Button btnFileChoose;
        private System.Windows.Forms.Label lblSHA1;
        private System.Windows.Forms.TextBox tbxSHA1;
        private System.Windows.Forms.CheckBox cbxValidate;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnInstall;
        private System.Windows.Forms.TextBox tbxInstallInfo;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
    }
}
