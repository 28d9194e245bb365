namespace FSurvey.Controls.MDIChild
{
    partial class RangeYSet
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RangeYSet));
            this.btOK = new System.Windows.Forms.Button();
            this.btApply = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.gbRangeofY = new System.Windows.Forms.GroupBox();
            this.gbBottom = new System.Windows.Forms.GroupBox();
            this.numBottom = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.gbTop = new System.Windows.Forms.GroupBox();
            this.numTop = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.cbRecovery = new System.Windows.Forms.CheckBox();
            this.gbRangeofY.SuspendLayout();
            this.gbBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numBottom)).BeginInit();
            this.gbTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTop)).BeginInit();
            this.SuspendLayout();
            // 
            // btOK
            // 
            resources.ApplyResources(this.btOK, "btOK");
            this.btOK.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btOK.Name = "btOK";
            this.btOK.UseVisualStyleBackColor = false;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btApply
            // 
            resources.ApplyResources(this.btApply, "btApply");
            this.btApply.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btApply.Name = "btApply";
            this.btApply.UseVisualStyleBackColor = false;
            this.btApply.Click += new System.EventHandler(this.btApply_Click);
            // 
            // btCancel
            // 
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btCancel.Name = "btCancel";
            this.btCancel.UseVisualStyleBackColor = false;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // gbRangeofY
            // 
            resources.ApplyResources(this.gbRangeofY, "gbRangeofY");
            this.gbRangeofY.Controls.Add(this.cbRecovery);
            this.gbRangeofY.Controls.Add(this.gbBottom);
            this.gbRangeofY.Controls.Add(this.gbTop);
            this.gbRangeofY.Name = "gbRangeofY";
            this.gbRangeofY.TabStop = false;
            // 
            // gbBottom
            // 
            resources.ApplyResources(this.gbBottom, "gbBottom");
            this.gbBottom.Controls.Add(this.numBottom);
            this.gbBottom.Controls.Add(this.label2);
            this.gbBottom.Name = "gbBottom";
            this.gbBottom.TabStop = false;
            // 
            // numBottom
            // 
            resources.ApplyResources(this.numBottom, "numBottom");
            this.numBottom.DecimalPlaces = 1;
            this.numBottom.Maximum = new decimal(new int[] {
            20000,
            0,
            0,
            0});
            this.numBottom.Minimum = new decimal(new int[] {
            20000,
            0,
            0,
            -2147483648});
            this.numBottom.Name = "numBottom";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // gbTop
            // 
            resources.ApplyResources(this.gbTop, "gbTop");
            this.gbTop.Controls.Add(this.label1);
            this.gbTop.Controls.Add(this.numTop);
            this.gbTop.Name = "gbTop";
            this.gbTop.TabStop = false;
            // 
            // numTop
            // 
            resources.ApplyResources(this.numTop, "numTop");
            this.numTop.DecimalPlaces = 1;
            this.numTop.Maximum = new decimal(new int[] {
            20000,
            0,
            0,
            0});
            this.numTop.Minimum = new decimal(new int[] {
            20000,
            0,
            0,
            -2147483648});
            this.numTop.Name = "numTop";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cbRecovery
            // 
            resources.ApplyResources(this.cbRecovery, "cbRecovery");
            this.cbRecovery.Name = "cbRecovery";
            this.cbRecovery.UseVisualStyleBackColor = true;
            this.cbRecovery.CheckedChanged += new System.EventHandler(this.cbRecovery_CheckedChanged);
            // 
            // RangeYSet
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.btApply);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.gbRangeofY);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RangeYSet";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.RangeYSet_Load);
            this.gbRangeofY.ResumeLayout(false);
            this.gbRangeofY.PerformLayout();
            this.gbBottom.ResumeLayout(false);
            this.gbBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numBottom)).EndInit();
            this.gbTop.ResumeLayout(false);
            this.gbTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTop)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbRangeofY;
        private System.Windows.Forms.GroupBox gbTop;
        private System.Windows.Forms.GroupBox gbBottom;
        private System.Windows.Forms.NumericUpDown numTop;
        private System.Windows.Forms.NumericUpDown numBottom;
        private System.Windows.Forms.CheckBox cbRecovery;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.Button btOK;
        public System.Windows.Forms.Button btApply;
        public System.Windows.Forms.Button btCancel;
    }
}
