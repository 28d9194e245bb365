namespace Survey.Controls
{
    partial class NavigationForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NavigationForm));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tbRadius = new System.Windows.Forms.TextBox();
            this.cbxOpenOrClose = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnPick = new System.Windows.Forms.Button();
            this.btnLib = new System.Windows.Forms.Button();
            this.tbdEast = new System.Windows.Forms.TextBox();
            this.tbdNorth = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.gbx2 = new System.Windows.Forms.GroupBox();
            this.cmbWorkSelsect = new System.Windows.Forms.ComboBox();
            this.groupBox1.SuspendLayout();
            this.gbx2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.btnPick);
            this.groupBox1.Controls.Add(this.tbRadius);
            this.groupBox1.Controls.Add(this.btnLib);
            this.groupBox1.Controls.Add(this.tbdEast);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.tbdNorth);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // tbRadius
            // 
            resources.ApplyResources(this.tbRadius, "tbRadius");
            this.tbRadius.Name = "tbRadius";
            // 
            // cbxOpenOrClose
            // 
            resources.ApplyResources(this.cbxOpenOrClose, "cbxOpenOrClose");
            this.cbxOpenOrClose.Name = "cbxOpenOrClose";
            this.cbxOpenOrClose.UseVisualStyleBackColor = true;
            this.cbxOpenOrClose.CheckedChanged += new System.EventHandler(this.cbxOpenOrClose_CheckedChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // btnPick
            // 
            resources.ApplyResources(this.btnPick, "btnPick");
            this.btnPick.Name = "btnPick";
            this.btnPick.UseVisualStyleBackColor = true;
            this.btnPick.Click += new System.EventHandler(this.btnPick_Click);
            // 
            // btnLib
            // 
            resources.ApplyResources(this.btnLib, "btnLib");
            this.btnLib.Name = "btnLib";
            this.btnLib.UseVisualStyleBackColor = true;
            this.btnLib.Click += new System.EventHandler(this.btnLib_Click);
            // 
            // tbdEast
            // 
            resources.ApplyResources(this.tbdEast, "tbdEast");
            this.tbdEast.Name = "tbdEast";
            // 
            // tbdNorth
            // 
            resources.ApplyResources(this.tbdNorth, "tbdNorth");
            this.tbdNorth.Name = "tbdNorth";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // gbx2
            // 
            resources.ApplyResources(this.gbx2, "gbx2");
            this.gbx2.Controls.Add(this.label2);
            this.gbx2.Controls.Add(this.cmbWorkSelsect);
            this.gbx2.Controls.Add(this.cbxOpenOrClose);
            this.gbx2.Name = "gbx2";
            this.gbx2.TabStop = false;
            // 
            // cmbWorkSelsect
            // 
            resources.ApplyResources(this.cmbWorkSelsect, "cmbWorkSelsect");
            this.cmbWorkSelsect.FormattingEnabled = true;
            this.cmbWorkSelsect.Items.AddRange(new object[] {
            resources.GetString("cmbWorkSelsect.Items"),
            resources.GetString("cmbWorkSelsect.Items1"),
            resources.GetString("cmbWorkSelsect.Items2")});
            this.cmbWorkSelsect.Name = "cmbWorkSelsect";
            this.cmbWorkSelsect.SelectedIndexChanged += new System.EventHandler(this.cmbWorkSelsect_SelectedIndexChanged);
            // 
            // NavigationForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbx2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "NavigationForm";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbx2.ResumeLayout(false);
            this.gbx2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox tbdEast;
        private System.Windows.Forms.TextBox tbdNorth;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox cbxOpenOrClose;
        private System.Windows.Forms.TextBox tbRadius;
        private System.Windows.Forms.Button btnLib;
        private System.Windows.Forms.GroupBox gbx2;
        private System.Windows.Forms.Button btnPick;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbWorkSelsect;
    }
}
