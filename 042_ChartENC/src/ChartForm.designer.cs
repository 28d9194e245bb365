namespace ChartENC
{
    partial class ChartForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChartForm));
            this.HPanel = new System.Windows.Forms.Panel();
            this.m_LogoBox = new System.Windows.Forms.PictureBox();
            this.m_CloseBox = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.m_TitleLabel = new System.Windows.Forms.Label();
            this.TabControl = new System.Windows.Forms.TabControl();
            this.m_EncTabPage = new System.Windows.Forms.TabPage();
            this.m_MainTabPage = new System.Windows.Forms.TabPage();
            this.m_ReachPanel = new System.Windows.Forms.Panel();
            this.m_S57Radio = new System.Windows.Forms.RadioButton();
            this.m_S63Radio = new System.Windows.Forms.RadioButton();
            this.m_CJ63Radio = new System.Windows.Forms.RadioButton();
            this.HPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_LogoBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_CloseBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.TabControl.SuspendLayout();
            this.m_MainTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // HPanel
            // 
            this.HPanel.Controls.Add(this.m_LogoBox);
            this.HPanel.Controls.Add(this.m_CloseBox);
            this.HPanel.Controls.Add(this.pictureBox1);
            this.HPanel.Controls.Add(this.m_TitleLabel);
            this.HPanel.Controls.Add(this.TabControl);
            resources.ApplyResources(this.HPanel, "HPanel");
            this.HPanel.Name = "HPanel";
            // 
            // m_LogoBox
            // 
            this.m_LogoBox.Image = global::ChartENC.Properties.Resources.seJL3NJ8ay();
            resources.ApplyResources(this.m_LogoBox, "m_LogoBox");
            this.m_LogoBox.Name = "m_LogoBox";
            this.m_LogoBox.TabStop = false;
            // 
            // m_CloseBox
            // 
            resources.ApplyResources(this.m_CloseBox, "llwHoFQJa");
            this.m_CloseBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_CloseBox.Image = global::ChartENC.Properties.Resources.T58LvhPwtS();
            this.m_CloseBox.Name = "llwHoFQJa";
            this.m_CloseBox.TabStop = false;
            this.m_CloseBox.Click += new System.EventHandler(this.m_CloseBox_Click);
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "tDZA2lOGS");
            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox1.Image = global::ChartENC.Properties.Resources.L12LUqeu1s();
            this.pictureBox1.Name = "tDZA2lOGS";
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // m_TitleLabel
            // 
            resources.ApplyResources(this.m_TitleLabel, "ylvDK9Rxo");
            this.m_TitleLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_TitleLabel.Name = "ylvDK9Rxo";
            // 
            // TabControl
            // 
            this.TabControl.Controls.Add(this.m_EncTabPage);
            this.TabControl.Controls.Add(this.m_MainTabPage);
            resources.ApplyResources(this.TabControl, "TabControl");
            this.TabControl.Name = "TabControl";
            this.TabControl.SelectedIndex = 0;
            this.TabControl.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.TabControl_Selecting);
            // 
            // m_EncTabPage
            // 
            resources.ApplyResources(this.m_EncTabPage, "m_EncTabPage");
            this.m_EncTabPage.Name = "m_EncTabPage";
            this.m_EncTabPage.UseVisualStyleBackColor = true;
            // 
            // m_MainTabPage
            // 
            this.m_MainTabPage.Controls.Add(this.m_ReachPanel);
            this.m_MainTabPage.Controls.Add(this.m_S57Radio);
            this.m_MainTabPage.Controls.Add(this.m_S63Radio);
            this.m_MainTabPage.Controls.Add(this.m_CJ63Radio);
            resources.ApplyResources(this.m_MainTabPage, "m_MainTabPage");
            this.m_MainTabPage.Name = "m_MainTabPage";
            this.m_MainTabPage.UseVisualStyleBackColor = true;
            // 
            // m_ReachPanel
            // 
            this.m_ReachPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.m_ReachPanel, "m_ReachPanel");
            this.m_ReachPanel.Name = "m_ReachPanel";
            // 
            // m_S57Radio
            // 
            resources.ApplyResources(this.m_S57Radio, "P5yV5oNq4");
            this.m_S57Radio.Name = "P5yV5oNq4";
            this.m_S57Radio.UseVisualStyleBackColor = true;
            this.m_S57Radio.CheckedChanged += new System.EventHandler(this.m_S57Radio_CheckedChanged);
            // 
            // m_S63Radio
            // 
            resources.ApplyResources(this.m_S63Radio, "fy7ZFfsEm");
            this.m_S63Radio.Checked = true;
            this.m_S63Radio.Name = "fy7ZFfsEm";
            this.m_S63Radio.TabStop = true;
            this.m_S63Radio.UseVisualStyleBackColor = true;
            this.m_S63Radio.CheckedChanged += new System.EventHandler(this.m_S63Radio_CheckedChanged);
            // 
            // m_CJ63Radio
            // 
            resources.ApplyResources(this.m_CJ63Radio, "hgNP5t5JK");
            this.m_CJ63Radio.Name = "hgNP5t5JK";
            this.m_CJ63Radio.UseVisualStyleBackColor = true;
            this.m_CJ63Radio.CheckedChanged += new System.EventHandler(this.m_CJ63Radio_CheckedChanged);
            // 
            // ChartForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.HPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ChartForm";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.ChartForm_Load);
            this.HPanel.ResumeLayout(false);
            this.HPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_LogoBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_CloseBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.TabControl.ResumeLayout(false);
            this.m_MainTabPage.ResumeLayout(false);
            this.m_MainTabPage.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel HPanel;
        private System.Windows.Forms.TabControl TabControl;
        private System.Windows.Forms.TabPage m_EncTabPage;
        private System.Windows.Forms.TabPage m_MainTabPage;
        private System.Windows.Forms.PictureBox m_CloseBox;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label m_TitleLabel;
        private System.Windows.Forms.PictureBox m_LogoBox;
        private System.Windows.Forms.RadioButton m_S63Radio;
        private System.Windows.Forms.RadioButton m_CJ63Radio;
        private System.Windows.Forms.RadioButton m_S57Radio;
        private System.Windows.Forms.Panel m_ReachPanel;
    }
}
