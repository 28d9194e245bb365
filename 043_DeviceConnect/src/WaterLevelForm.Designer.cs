#pragma warning disable 1591

namespace DeviceConnect
{
    partial class WaterLevelForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WaterLevelForm));
            this.btnClearNumber = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.btnGetheight = new System.Windows.Forms.Button();
            this.lblInputlevel = new System.Windows.Forms.Label();
            this.numUpDownStep = new System.Windows.Forms.NumericUpDown();
            this.txtInputheight = new System.Windows.Forms.TextBox();
            this.txtShowheight = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownStep)).BeginInit();
            this.SuspendLayout();
            // 
            // btnClearNumber
            // 
            resources.ApplyResources(this.btnClearNumber, "btnClearNumber");
            this.btnClearNumber.Name = "btnClearNumber";
            this.btnClearNumber.UseVisualStyleBackColor = true;
            this.btnClearNumber.Click += new System.EventHandler(this.btnClearNumber_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // btnGetheight
            // 
            resources.ApplyResources(this.btnGetheight, "btnGetheight");
            this.btnGetheight.Name = "btnGetheight";
            this.btnGetheight.UseVisualStyleBackColor = true;
            this.btnGetheight.Click += new System.EventHandler(this.btnGetheight_Click);
            // 
            // lblInputlevel
            // 
            resources.ApplyResources(this.lblInputlevel, "lblInputlevel");
            this.lblInputlevel.Name = "lblInputlevel";
            // 
            // numUpDownStep
            // 
            this.numUpDownStep.DecimalPlaces = 3;
            this.numUpDownStep.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            resources.ApplyResources(this.numUpDownStep, "numUpDownStep");
            this.numUpDownStep.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numUpDownStep.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.numUpDownStep.Name = "numUpDownStep";
            this.numUpDownStep.ValueChanged += new System.EventHandler(this.numUpDownStep_ValueChanged);
            // 
            // txtInputheight
            // 
            resources.ApplyResources(this.txtInputheight, "txtInputheight");
            this.txtInputheight.Name = "txtInputheight";
            // 
            // txtShowheight
            // 
            resources.ApplyResources(this.txtShowheight, "txtShowheight");
            this.txtShowheight.Name = "txtShowheight";
            // 
            // WaterLevelForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.txtShowheight);
            this.Controls.Add(this.numUpDownStep);
            this.Controls.Add(this.txtInputheight);
            this.Controls.Add(this.lblInputlevel);
            this.Controls.Add(this.btnGetheight);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnClearNumber);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WaterLevelForm";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WaterLevelForm_FormClosing);
            this.Load += new System.EventHandler(this.WaterLevelForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownStep)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnClearNumber;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btnGetheight;
        private System.Windows.Forms.Label lblInputlevel;
        private System.Windows.Forms.NumericUpDown numUpDownStep;
        private System.Windows.Forms.TextBox txtInputheight;
        private System.Windows.Forms.TextBox txtShowheight;
    }
}

#pragma warning restore 1591
