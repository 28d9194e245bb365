namespace FResult.Controls
{
    partial class AreaDataOutputForm
    {
        private System.ComponentModel.IContainer components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AreaDataOutputForm));
            this.label1 = new System.Windows.Forms.Label();
            this.numLength = new System.Windows.Forms.NumericUpDown();
            this.lblUnit = new System.Windows.Forms.Label();
            this.btOutput = new System.Windows.Forms.Button();
            this.btClose = new System.Windows.Forms.Button();
            this.gbDataOutput = new System.Windows.Forms.GroupBox();
            this.cbDepth = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lblStartuint = new System.Windows.Forms.Label();
            this.numDist = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numLength)).BeginInit();
            this.gbDataOutput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDist)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // numLength
            // 
            resources.ApplyResources(this.numLength, "numLength");
            this.numLength.DecimalPlaces = 2;
            this.numLength.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numLength.Name = "numLength";
            this.numLength.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numLength.ValueChanged += new System.EventHandler(this.numLength_ValueChanged);
            // 
            // lblUnit
            // 
            resources.ApplyResources(this.lblUnit, "lblUnit");
            this.lblUnit.Name = "lblUnit";
            // 
            // btOutput
            // 
            resources.ApplyResources(this.btOutput, "btOutput");
            this.btOutput.Name = "btOutput";
            this.btOutput.UseVisualStyleBackColor = true;
            this.btOutput.Click += new System.EventHandler(this.btOutput_Click);
            // 
            // btClose
            // 
            resources.ApplyResources(this.btClose, "btClose");
            this.btClose.Name = "btClose";
            this.btClose.UseVisualStyleBackColor = true;
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // gbDataOutput
            // 
            resources.ApplyResources(this.gbDataOutput, "gbDataOutput");
            this.gbDataOutput.Controls.Add(this.cbDepth);
            this.gbDataOutput.Controls.Add(this.label3);
            this.gbDataOutput.Controls.Add(this.lblStartuint);
            this.gbDataOutput.Controls.Add(this.numDist);
            this.gbDataOutput.Controls.Add(this.label2);
            this.gbDataOutput.Controls.Add(this.label1);
            this.gbDataOutput.Controls.Add(this.numLength);
            this.gbDataOutput.Controls.Add(this.lblUnit);
            this.gbDataOutput.Name = "gbDataOutput";
            this.gbDataOutput.TabStop = false;
            // 
            // cbDepth
            // 
            resources.ApplyResources(this.cbDepth, "cbDepth");
            this.cbDepth.FormattingEnabled = true;
            this.cbDepth.Items.AddRange(new object[] {
            resources.GetString("cbDepth.Items"),
            resources.GetString("cbDepth.Items1"),
            resources.GetString("cbDepth.Items2")});
            this.cbDepth.Name = "cbDepth";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // lblStartuint
            // 
            resources.ApplyResources(this.lblStartuint, "lblStartuint");
            this.lblStartuint.Name = "lblStartuint";
            // 
            // numDist
            // 
            resources.ApplyResources(this.numDist, "numDist");
            this.numDist.DecimalPlaces = 2;
            this.numDist.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numDist.Name = "numDist";
            this.numDist.ValueChanged += new System.EventHandler(this.numDist_ValueChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // AreaDataOutputForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbDataOutput);
            this.Controls.Add(this.btClose);
            this.Controls.Add(this.btOutput);
            this.Name = "AreaDataOutputForm";
            this.ShowIcon = false;
            ((System.ComponentModel.ISupportInitialize)(this.numLength)).EndInit();
            this.gbDataOutput.ResumeLayout(false);
            this.gbDataOutput.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDist)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numLength;
        private System.Windows.Forms.Label lblUnit;
        private System.Windows.Forms.Button btOutput;
        private System.Windows.Forms.Button btClose;
        private System.Windows.Forms.GroupBox gbDataOutput;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numDist;
        private System.Windows.Forms.Label lblStartuint;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbDepth;
    }
}
