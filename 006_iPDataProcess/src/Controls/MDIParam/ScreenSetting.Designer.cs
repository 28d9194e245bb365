namespace iPDataProcess.Controls.MDIParam
{
    partial class ScreenSetting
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScreenSetting));
            this.numLowCor = new System.Windows.Forms.NumericUpDown();
            this.numBtmCorr = new System.Windows.Forms.NumericUpDown();
            this.gbDepthFiliter = new System.Windows.Forms.GroupBox();
            this.cbxThreeBeam = new System.Windows.Forms.CheckBox();
            this.cbBtmFiliter = new System.Windows.Forms.CheckBox();
            this.cbFiliter = new System.Windows.Forms.CheckBox();
            this.cbWeightDepth = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.rdoUnEstimate = new System.Windows.Forms.RadioButton();
            this.rdoIsEstimate = new System.Windows.Forms.RadioButton();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.rdoMaxBottom = new System.Windows.Forms.RadioButton();
            this.rdoRiverBottomDepth = new System.Windows.Forms.RadioButton();
            this.rdoBottomDepth = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.numLowCor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBtmCorr)).BeginInit();
            this.gbDepthFiliter.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.SuspendLayout();
            // 
            // numLowCor
            // 
            resources.ApplyResources(this.numLowCor, "numLowCor");
            this.numLowCor.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numLowCor.Name = "numLowCor";
            // 
            // numBtmCorr
            // 
            resources.ApplyResources(this.numBtmCorr, "numBtmCorr");
            this.numBtmCorr.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numBtmCorr.Name = "numBtmCorr";
            // 
            // gbDepthFiliter
            // 
            this.gbDepthFiliter.Controls.Add(this.cbBtmFiliter);
            this.gbDepthFiliter.Controls.Add(this.cbFiliter);
            this.gbDepthFiliter.Controls.Add(this.cbWeightDepth);
            resources.ApplyResources(this.gbDepthFiliter, "gbDepthFiliter");
            this.gbDepthFiliter.Name = "gbDepthFiliter";
            this.gbDepthFiliter.TabStop = false;
            // 
            // cbxThreeBeam
            // 
            resources.ApplyResources(this.cbxThreeBeam, "cbxThreeBeam");
            this.cbxThreeBeam.Name = "cbxThreeBeam";
            this.cbxThreeBeam.UseVisualStyleBackColor = true;
            // 
            // cbBtmFiliter
            // 
            resources.ApplyResources(this.cbBtmFiliter, "cbBtmFiliter");
            this.cbBtmFiliter.Name = "cbBtmFiliter";
            this.cbBtmFiliter.UseVisualStyleBackColor = true;
            // 
            // cbFiliter
            // 
            resources.ApplyResources(this.cbFiliter, "cbFiliter");
            this.cbFiliter.Name = "cbFiliter";
            this.cbFiliter.UseVisualStyleBackColor = true;
            // 
            // cbWeightDepth
            // 
            resources.ApplyResources(this.cbWeightDepth, "cbWeightDepth");
            this.cbWeightDepth.Name = "cbWeightDepth";
            this.cbWeightDepth.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.rdoUnEstimate);
            this.groupBox8.Controls.Add(this.rdoIsEstimate);
            resources.ApplyResources(this.groupBox8, "groupBox8");
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.TabStop = false;
            // 
            // rdoUnEstimate
            // 
            resources.ApplyResources(this.rdoUnEstimate, "rdoUnEstimate");
            this.rdoUnEstimate.Name = "rdoUnEstimate";
            this.rdoUnEstimate.UseVisualStyleBackColor = true;
            // 
            // rdoIsEstimate
            // 
            resources.ApplyResources(this.rdoIsEstimate, "rdoIsEstimate");
            this.rdoIsEstimate.Checked = true;
            this.rdoIsEstimate.Name = "rdoIsEstimate";
            this.rdoIsEstimate.TabStop = true;
            this.rdoIsEstimate.UseVisualStyleBackColor = true;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.rdoMaxBottom);
            this.groupBox6.Controls.Add(this.rdoRiverBottomDepth);
            this.groupBox6.Controls.Add(this.rdoBottomDepth);
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            // 
            // rdoMaxBottom
            // 
            resources.ApplyResources(this.rdoMaxBottom, "rdoMaxBottom");
            this.rdoMaxBottom.Name = "rdoMaxBottom";
            this.rdoMaxBottom.UseVisualStyleBackColor = true;
            // 
            // rdoRiverBottomDepth
            // 
            resources.ApplyResources(this.rdoRiverBottomDepth, "rdoRiverBottomDepth");
            this.rdoRiverBottomDepth.Name = "rdoRiverBottomDepth";
            this.rdoRiverBottomDepth.UseVisualStyleBackColor = true;
            // 
            // rdoBottomDepth
            // 
            resources.ApplyResources(this.rdoBottomDepth, "rdoBottomDepth");
            this.rdoBottomDepth.Checked = true;
            this.rdoBottomDepth.Name = "rdoBottomDepth";
            this.rdoBottomDepth.TabStop = true;
            this.rdoBottomDepth.UseVisualStyleBackColor = true;
            // 
            // ScreenSetting
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.groupBox8);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.cbxThreeBeam);
            this.Controls.Add(this.numBtmCorr);
            this.Controls.Add(this.numLowCor);
            this.Controls.Add(this.gbDepthFiliter);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ScreenSetting";
            ((System.ComponentModel.ISupportInitialize)(this.numLowCor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBtmCorr)).EndInit();
            this.gbDepthFiliter.ResumeLayout(false);
            this.gbDepthFiliter.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.NumericUpDown numBtmCorr;
        private System.Windows.Forms.NumericUpDown numLowCor;
        private System.Windows.Forms.GroupBox gbDepthFiliter;
        private System.Windows.Forms.CheckBox cbBtmFiliter;
        private System.Windows.Forms.CheckBox cbFiliter;
        private System.Windows.Forms.CheckBox cbWeightDepth;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox cbxThreeBeam;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.RadioButton rdoMaxBottom;
        private System.Windows.Forms.RadioButton rdoRiverBottomDepth;
        private System.Windows.Forms.RadioButton rdoBottomDepth;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.RadioButton rdoUnEstimate;
        private System.Windows.Forms.RadioButton rdoIsEstimate;
    }
}
