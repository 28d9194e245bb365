namespace FSurvey.Controls
{
    partial class CompassCorrect1Form
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompassCorrect1Form));
            this.lblMGSize = new System.Windows.Forms.Label();
            this.tbxMGSize = new System.Windows.Forms.TextBox();
            this.tbxMGDirect = new System.Windows.Forms.TextBox();
            this.lblMGDirect = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblAngleCorrect = new System.Windows.Forms.Label();
            this.lblCorrectRate = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.tbxAngleCorrect = new System.Windows.Forms.TextBox();
            this.tbxCorrectRate = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblMGSize
            // 
            resources.ApplyResources(this.lblMGSize, "lblMGSize");
            this.lblMGSize.Name = "lblMGSize";
            this.lblMGSize.MouseHover += new System.EventHandler(this.Label_MouseHover);
            // 
            // tbxMGSize
            // 
            resources.ApplyResources(this.tbxMGSize, "tbxMGSize");
            this.tbxMGSize.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbxMGSize.Name = "tbxMGSize";
            this.tbxMGSize.ReadOnly = true;
            // 
            // tbxMGDirect
            // 
            resources.ApplyResources(this.tbxMGDirect, "tbxMGDirect");
            this.tbxMGDirect.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbxMGDirect.Name = "tbxMGDirect";
            this.tbxMGDirect.ReadOnly = true;
            // 
            // lblMGDirect
            // 
            resources.ApplyResources(this.lblMGDirect, "lblMGDirect");
            this.lblMGDirect.Name = "lblMGDirect";
            this.lblMGDirect.MouseHover += new System.EventHandler(this.Label_MouseHover);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label2.Name = "label2";
            // 
            // lblAngleCorrect
            // 
            resources.ApplyResources(this.lblAngleCorrect, "lblAngleCorrect");
            this.lblAngleCorrect.Name = "lblAngleCorrect";
            this.lblAngleCorrect.MouseHover += new System.EventHandler(this.Label_MouseHover);
            // 
            // lblCorrectRate
            // 
            resources.ApplyResources(this.lblCorrectRate, "lblCorrectRate");
            this.lblCorrectRate.Name = "lblCorrectRate";
            this.lblCorrectRate.MouseHover += new System.EventHandler(this.Label_MouseHover);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // tbxAngleCorrect
            // 
            resources.ApplyResources(this.tbxAngleCorrect, "tbxAngleCorrect");
            this.tbxAngleCorrect.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbxAngleCorrect.Name = "tbxAngleCorrect";
            this.tbxAngleCorrect.ReadOnly = true;
            // 
            // tbxCorrectRate
            // 
            resources.ApplyResources(this.tbxCorrectRate, "tbxCorrectRate");
            this.tbxCorrectRate.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbxCorrectRate.Name = "tbxCorrectRate";
            this.tbxCorrectRate.ReadOnly = true;
            // 
            // CompassCorrect1Form
            // 
            resources.ApplyResources(this, "$this");
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tbxCorrectRate);
            this.Controls.Add(this.tbxAngleCorrect);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.lblCorrectRate);
            this.Controls.Add(this.lblAngleCorrect);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblMGDirect);
            this.Controls.Add(this.tbxMGDirect);
            this.Controls.Add(this.tbxMGSize);
            this.Controls.Add(this.lblMGSize);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "CompassCorrect1Form";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.CompassCorrect1Form_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolTip tips = new System.Windows.Forms.ToolTip();
        private System.Windows.Forms.Label lblMGSize;
        private System.Windows.Forms.TextBox tbxMGSize;
        private System.Windows.Forms.TextBox tbxMGDirect;
        private System.Windows.Forms.Label lblMGDirect;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblAngleCorrect;
        private System.Windows.Forms.Label lblCorrectRate;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox tbxAngleCorrect;
        private System.Windows.Forms.TextBox tbxCorrectRate;
    }
}
