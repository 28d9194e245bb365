namespace iPDataProcess.Controls.MDIParam
{
    partial class CollectionMode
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CollectionMode));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbSeaBed = new System.Windows.Forms.RadioButton();
            this.rbSurface = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rbFixedPoint = new System.Windows.Forms.RadioButton();
            this.rbGo = new System.Windows.Forms.RadioButton();
            this.cbxCtrlPoint = new System.Windows.Forms.CheckBox();
            this.numCtrlRange = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.gbxGNSSCtrlPoint = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCtrlRange)).BeginInit();
            this.gbxGNSSCtrlPoint.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbSeaBed);
            this.groupBox1.Controls.Add(this.rbSurface);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // rbSeaBed
            // 
            resources.ApplyResources(this.rbSeaBed, "rbSeaBed");
            this.rbSeaBed.Name = "rbSeaBed";
            this.rbSeaBed.TabStop = true;
            this.rbSeaBed.UseVisualStyleBackColor = true;
            this.rbSeaBed.CheckedChanged += new System.EventHandler(this.rbSeaBed_CheckedChanged);
            // 
            // rbSurface
            // 
            resources.ApplyResources(this.rbSurface, "rbSurface");
            this.rbSurface.Name = "rbSurface";
            this.rbSurface.TabStop = true;
            this.rbSurface.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rbFixedPoint);
            this.groupBox2.Controls.Add(this.rbGo);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // rbFixedPoint
            // 
            resources.ApplyResources(this.rbFixedPoint, "rbFixedPoint");
            this.rbFixedPoint.Name = "rbFixedPoint";
            this.rbFixedPoint.TabStop = true;
            this.rbFixedPoint.UseVisualStyleBackColor = true;
            // 
            // rbGo
            // 
            resources.ApplyResources(this.rbGo, "rbGo");
            this.rbGo.Name = "rbGo";
            this.rbGo.TabStop = true;
            this.rbGo.UseVisualStyleBackColor = true;
            this.rbGo.CheckedChanged += new System.EventHandler(this.rbGo_CheckedChanged);
            // 
            // cbxCtrlPoint
            // 
            resources.ApplyResources(this.cbxCtrlPoint, "cbxCtrlPoint");
            this.cbxCtrlPoint.Name = "cbxCtrlPoint";
            this.cbxCtrlPoint.UseVisualStyleBackColor = true;
            // 
            // numCtrlRange
            // 
            this.numCtrlRange.DecimalPlaces = 2;
            this.numCtrlRange.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            resources.ApplyResources(this.numCtrlRange, "numCtrlRange");
            this.numCtrlRange.Name = "numCtrlRange";
            this.numCtrlRange.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // gbxGNSSCtrlPoint
            // 
            this.gbxGNSSCtrlPoint.Controls.Add(this.cbxCtrlPoint);
            this.gbxGNSSCtrlPoint.Controls.Add(this.numCtrlRange);
            this.gbxGNSSCtrlPoint.Controls.Add(this.label1);
            resources.ApplyResources(this.gbxGNSSCtrlPoint, "gbxGNSSCtrlPoint");
            this.gbxGNSSCtrlPoint.Name = "gbxGNSSCtrlPoint";
            this.gbxGNSSCtrlPoint.TabStop = false;
            // 
            // CollectionMode
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.gbxGNSSCtrlPoint);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CollectionMode";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCtrlRange)).EndInit();
            this.gbxGNSSCtrlPoint.ResumeLayout(false);
            this.gbxGNSSCtrlPoint.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rbSeaBed;
        private System.Windows.Forms.RadioButton rbSurface;
        private System.Windows.Forms.RadioButton rbFixedPoint;
        private System.Windows.Forms.RadioButton rbGo;
        private System.Windows.Forms.CheckBox cbxCtrlPoint;
        private System.Windows.Forms.NumericUpDown numCtrlRange;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox gbxGNSSCtrlPoint;
    }
}
