namespace FSurvey.Controls
{
    partial class BottomTrackForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BottomTrackForm));
            this.label1 = new System.Windows.Forms.Label();
            this.txtVel1 = new System.Windows.Forms.TextBox();
            this.txtVel2 = new System.Windows.Forms.TextBox();
            this.txtVel3 = new System.Windows.Forms.TextBox();
            this.txtVel4 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtDepth1 = new System.Windows.Forms.TextBox();
            this.txtDepth2 = new System.Windows.Forms.TextBox();
            this.txtDepth3 = new System.Windows.Forms.TextBox();
            this.txtDepth4 = new System.Windows.Forms.TextBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.lblBtmSpeedUnit = new System.Windows.Forms.Label();
            this.lblBeamDeepUnit = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtVel1
            // 
            resources.ApplyResources(this.txtVel1, "txtVel1");
            this.txtVel1.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.txtVel1.Name = "txtVel1";
            this.txtVel1.ReadOnly = true;
            // 
            // txtVel2
            // 
            resources.ApplyResources(this.txtVel2, "txtVel2");
            this.txtVel2.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.txtVel2.Name = "txtVel2";
            this.txtVel2.ReadOnly = true;
            // 
            // txtVel3
            // 
            resources.ApplyResources(this.txtVel3, "txtVel3");
            this.txtVel3.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.txtVel3.Name = "txtVel3";
            this.txtVel3.ReadOnly = true;
            // 
            // txtVel4
            // 
            resources.ApplyResources(this.txtVel4, "txtVel4");
            this.txtVel4.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.txtVel4.Name = "txtVel4";
            this.txtVel4.ReadOnly = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txtDepth1
            // 
            resources.ApplyResources(this.txtDepth1, "txtDepth1");
            this.txtDepth1.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.txtDepth1.Name = "txtDepth1";
            this.txtDepth1.ReadOnly = true;
            // 
            // txtDepth2
            // 
            resources.ApplyResources(this.txtDepth2, "txtDepth2");
            this.txtDepth2.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.txtDepth2.Name = "txtDepth2";
            this.txtDepth2.ReadOnly = true;
            // 
            // txtDepth3
            // 
            resources.ApplyResources(this.txtDepth3, "txtDepth3");
            this.txtDepth3.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.txtDepth3.Name = "txtDepth3";
            this.txtDepth3.ReadOnly = true;
            // 
            // txtDepth4
            // 
            resources.ApplyResources(this.txtDepth4, "txtDepth4");
            this.txtDepth4.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.txtDepth4.Name = "txtDepth4";
            this.txtDepth4.ReadOnly = true;
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            // 
            // lblBtmSpeedUnit
            // 
            resources.ApplyResources(this.lblBtmSpeedUnit, "lblBtmSpeedUnit");
            this.lblBtmSpeedUnit.Name = "lblBtmSpeedUnit";
            // 
            // lblBeamDeepUnit
            // 
            resources.ApplyResources(this.lblBeamDeepUnit, "lblBeamDeepUnit");
            this.lblBeamDeepUnit.Name = "lblBeamDeepUnit";
            // 
            // BottomTrackForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblBeamDeepUnit);
            this.Controls.Add(this.lblBtmSpeedUnit);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.txtDepth4);
            this.Controls.Add(this.txtDepth3);
            this.Controls.Add(this.txtDepth2);
            this.Controls.Add(this.txtDepth1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtVel4);
            this.Controls.Add(this.txtVel3);
            this.Controls.Add(this.txtVel2);
            this.Controls.Add(this.txtVel1);
            this.Controls.Add(this.label1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.HideOnClose = true;
            this.Icon = global::FSurvey.Properties.Resources.iflow1;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BottomTrackForm";
            this.ShowIcon = false;
            this.TopMost = true;
            this.DockStateChanged += new System.EventHandler(this.BottomTrackForm_DockStateChanged);
            this.Load += new System.EventHandler(this.BottomTrackForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtVel1;
        private System.Windows.Forms.TextBox txtVel2;
        private System.Windows.Forms.TextBox txtVel3;
        private System.Windows.Forms.TextBox txtVel4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtDepth1;
        private System.Windows.Forms.TextBox txtDepth2;
        private System.Windows.Forms.TextBox txtDepth3;
        private System.Windows.Forms.TextBox txtDepth4;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label lblBtmSpeedUnit;
        private System.Windows.Forms.Label lblBeamDeepUnit;
    }
}
