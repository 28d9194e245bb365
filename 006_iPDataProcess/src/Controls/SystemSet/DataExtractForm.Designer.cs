namespace iPDataProcess.Controls.SystemSet
{
    partial class DataExtractForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataExtractForm));
            this.tabDataExtract = new System.Windows.Forms.TabControl();
            this.tabVel = new System.Windows.Forms.TabPage();
            this.tabAverage = new System.Windows.Forms.TabPage();
            this.tabDepth = new System.Windows.Forms.TabPage();
            this.tabDataExtract.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabDataExtract
            // 
            resources.ApplyResources(this.tabDataExtract, "tabDataExtract");
            this.tabDataExtract.Controls.Add(this.tabVel);
            this.tabDataExtract.Controls.Add(this.tabAverage);
            this.tabDataExtract.Controls.Add(this.tabDepth);
            this.tabDataExtract.Name = "tabDataExtract";
            this.tabDataExtract.SelectedIndex = 0;
            // 
            // tabVel
            // 
            resources.ApplyResources(this.tabVel, "tabVel");
            this.tabVel.Name = "tabVel";
            this.tabVel.UseVisualStyleBackColor = true;
            // 
            // tabAverage
            // 
            resources.ApplyResources(this.tabAverage, "tabAverage");
            this.tabAverage.Name = "tabAverage";
            this.tabAverage.UseVisualStyleBackColor = true;
            // 
            // tabDepth
            // 
            resources.ApplyResources(this.tabDepth, "tabDepth");
            this.tabDepth.Name = "tabDepth";
            this.tabDepth.UseVisualStyleBackColor = true;
            // 
            // DataExtractForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ShowIcon = false;
            this.Controls.Add(this.tabDataExtract);
            this.Name = "DataExtractForm";
            this.tabDataExtract.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabDataExtract;
        private System.Windows.Forms.TabPage tabVel;
        private System.Windows.Forms.TabPage tabDepth;
        private System.Windows.Forms.TabPage tabAverage;




    }
}
