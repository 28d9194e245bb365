namespace iPDataOutput.Controls
{
    partial class DataCutForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataCutForm));
            this.gbOriginal = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btOriScan = new System.Windows.Forms.Button();
            this.txtOriPath = new System.Windows.Forms.TextBox();
            this.gbResult = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btResultScan = new System.Windows.Forms.Button();
            this.txtResultPath = new System.Windows.Forms.TextBox();
            this.btTrabsfer = new System.Windows.Forms.Button();
            this.btClear = new System.Windows.Forms.Button();
            this.gbRange = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.numRangeEnd = new System.Windows.Forms.NumericUpDown();
            this.numRangeStart = new System.Windows.Forms.NumericUpDown();
            this.labTip = new System.Windows.Forms.Label();
            this.gbOriginal.SuspendLayout();
            this.gbResult.SuspendLayout();
            this.gbRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRangeEnd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRangeStart)).BeginInit();
            this.SuspendLayout();
            // 
            // gbOriginal
            // 
            resources.ApplyResources(this.gbOriginal, "gbOriginal");
            this.gbOriginal.Controls.Add(this.label1);
            this.gbOriginal.Controls.Add(this.btOriScan);
            this.gbOriginal.Controls.Add(this.txtOriPath);
            this.gbOriginal.Name = "gbOriginal";
            this.gbOriginal.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btOriScan
            // 
            resources.ApplyResources(this.btOriScan, "btOriScan");
            this.btOriScan.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btOriScan.Name = "btOriScan";
            this.btOriScan.UseVisualStyleBackColor = false;
            this.btOriScan.Click += new System.EventHandler(this.btOriScan_Click);
            // 
            // txtOriPath
            // 
            resources.ApplyResources(this.txtOriPath, "txtOriPath");
            this.txtOriPath.Name = "txtOriPath";
            this.txtOriPath.TextChanged += new System.EventHandler(this.txtOriPath_TextChanged);
            // 
            // gbResult
            // 
            resources.ApplyResources(this.gbResult, "gbResult");
            this.gbResult.Controls.Add(this.label2);
            this.gbResult.Controls.Add(this.btResultScan);
            this.gbResult.Controls.Add(this.txtResultPath);
            this.gbResult.Name = "gbResult";
            this.gbResult.TabStop = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // btResultScan
            // 
            resources.ApplyResources(this.btResultScan, "btResultScan");
            this.btResultScan.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btResultScan.Name = "btResultScan";
            this.btResultScan.UseVisualStyleBackColor = false;
            this.btResultScan.Click += new System.EventHandler(this.btResultScan_Click);
            // 
            // txtResultPath
            // 
            resources.ApplyResources(this.txtResultPath, "txtResultPath");
            this.txtResultPath.Name = "txtResultPath";
            // 
            // btTrabsfer
            // 
            resources.ApplyResources(this.btTrabsfer, "btTrabsfer");
            this.btTrabsfer.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btTrabsfer.Name = "btTrabsfer";
            this.btTrabsfer.UseVisualStyleBackColor = false;
            this.btTrabsfer.Click += new System.EventHandler(this.btTrabsfer_Click);
            // 
            // btClear
            // 
            resources.ApplyResources(this.btClear, "btClear");
            this.btClear.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btClear.Name = "btClear";
            this.btClear.UseVisualStyleBackColor = false;
            this.btClear.Click += new System.EventHandler(this.btClear_Click);
            // 
            // gbRange
            // 
            resources.ApplyResources(this.gbRange, "gbRange");
            this.gbRange.Controls.Add(this.label4);
            this.gbRange.Controls.Add(this.label3);
            this.gbRange.Controls.Add(this.numRangeEnd);
            this.gbRange.Controls.Add(this.numRangeStart);
            this.gbRange.Name = "gbRange";
            this.gbRange.TabStop = false;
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
            // numRangeEnd
            // 
            resources.ApplyResources(this.numRangeEnd, "numRangeEnd");
            this.numRangeEnd.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numRangeEnd.Name = "numRangeEnd";
            this.numRangeEnd.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // numRangeStart
            // 
            resources.ApplyResources(this.numRangeStart, "numRangeStart");
            this.numRangeStart.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numRangeStart.Name = "numRangeStart";
            this.numRangeStart.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // labTip
            // 
            resources.ApplyResources(this.labTip, "labTip");
            this.labTip.Name = "labTip";
            // 
            // DataCutForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Controls.Add(this.labTip);
            this.Controls.Add(this.btClear);
            this.Controls.Add(this.btTrabsfer);
            this.Controls.Add(this.gbRange);
            this.Controls.Add(this.gbResult);
            this.Controls.Add(this.gbOriginal);
            this.Name = "DataCutForm";
            this.ShowIcon = false;
            this.gbOriginal.ResumeLayout(false);
            this.gbOriginal.PerformLayout();
            this.gbResult.ResumeLayout(false);
            this.gbResult.PerformLayout();
            this.gbRange.ResumeLayout(false);
            this.gbRange.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRangeEnd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRangeStart)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox gbOriginal;
        private System.Windows.Forms.GroupBox gbResult;
        private System.Windows.Forms.Button btTrabsfer;
        private System.Windows.Forms.Button btClear;
        private System.Windows.Forms.Button btOriScan;
        private System.Windows.Forms.TextBox txtOriPath;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btResultScan;
        private System.Windows.Forms.TextBox txtResultPath;
        private System.Windows.Forms.GroupBox gbRange;
        private System.Windows.Forms.NumericUpDown numRangeStart;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown numRangeEnd;
        private System.Windows.Forms.Label labTip;
    }
}
