namespace FDeviceDriver
{
    partial class BadCommdForm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BadCommdForm));
            this.lblbadCommd = new System.Windows.Forms.Label();
            this.lblbadcommdvalue = new System.Windows.Forms.Label();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // lblbadCommd
            // 
            resources.ApplyResources(this.lblbadCommd, "lblbadCommd");
            this.lblbadCommd.Name = "lblbadCommd";
            // 
            // lblbadcommdvalue
            // 
            resources.ApplyResources(this.lblbadcommdvalue, "lblbadcommdvalue");
            this.lblbadcommdvalue.Name = "lblbadcommdvalue";
            // 
            // BadCommdForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblbadcommdvalue);
            this.Controls.Add(this.lblbadCommd);
            this.Name = "BadCommdForm";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.BadCommdForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblbadCommd;
        private System.Windows.Forms.Label lblbadcommdvalue;
        public System.Windows.Forms.Timer timer;
    }
}
