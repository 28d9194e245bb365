namespace FlowSurvey
{
    partial class FlowSurveyForm
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FlowSurveyForm));
            this.lblTip = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblTip
            // 
            this.lblTip.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblTip, "lblTip");
            this.lblTip.ForeColor = System.Drawing.Color.White;
            this.lblTip.Name = "lblTip";
            // 
            // FlowSurveyForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.BackgroundImage = global::FlowSurvey.Properties.Resources.Hi_FLowWin;
            this.Controls.Add(this.lblTip);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FlowSurveyForm";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.FlowSurveyForm_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblTip;
    }
}
