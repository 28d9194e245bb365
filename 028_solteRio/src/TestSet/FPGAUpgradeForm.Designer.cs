using FCollector.DataStruct;
using solteRioDriver;

namespace solteRio.TestSet
{
    partial class FPGAUpgradeForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FPGAUpgradeForm));
            this.label1 = new System.Windows.Forms.Label();
            this.txtFilepath = new System.Windows.Forms.TextBox();
            this.btnView = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.rtbContent = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, ClsInternational.GetValueByName(34));
            this.label1.Name = ClsInternational.GetValueByName(34);
            // 
            // txtFilepath
            // 
            resources.ApplyResources(this.txtFilepath, ClsInternational.GetValueByName(1392));
            this.txtFilepath.Name = ClsInternational.GetValueByName(1392);
            // 
            // btnView
            // 
            resources.ApplyResources(this.btnView, ClsInternational.GetValueByName(1418));
            this.btnView.BackColor = System.Drawing.SystemColors.Window;
            this.btnView.Name = ClsInternational.GetValueByName(1418);
            this.btnView.UseVisualStyleBackColor = false;
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, ClsInternational.GetValueByName(1436));
            this.btnOk.BackColor = System.Drawing.SystemColors.Window;
            this.btnOk.Name = ClsInternational.GetValueByName(1436);
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // progressBar1
            // 
            resources.ApplyResources(this.progressBar1, ClsInternational.GetValueByName(1450));
            this.progressBar1.Name = ClsInternational.GetValueByName(1450);
            // 
            // rtbContent
            // 
            resources.ApplyResources(this.rtbContent, ClsInternational.GetValueByName(1478));
            this.rtbContent.Name = ClsInternational.GetValueByName(1478);
            // 
            // FPGAUpgradeForm
            // 
            resources.ApplyResources(this, ClsInternational.GetValueByName(228));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.rtbContent);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnView);
            this.Controls.Add(this.txtFilepath);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = ClsInternational.GetValueByName(1502);
            this.ShowIcon = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FPGAUpdateForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtFilepath;
        private System.Windows.Forms.Button btnView;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.RichTextBox rtbContent;
    }
}
