namespace SingleSurvey.Controls
{
    partial class SurveyDXFExport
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SurveyDXFExport));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbLineName = new System.Windows.Forms.CheckBox();
            this.cbSelectNone = new System.Windows.Forms.CheckBox();
            this.cbSelectAll = new System.Windows.Forms.CheckBox();
            this.cbFaceMark = new System.Windows.Forms.CheckBox();
            this.cbLineMark = new System.Windows.Forms.CheckBox();
            this.cbPointMark = new System.Windows.Forms.CheckBox();
            this.cbMark = new System.Windows.Forms.CheckBox();
            this.cbSurLine = new System.Windows.Forms.CheckBox();
            this.btExport = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.AccessibleDescription = null;
            this.groupBox1.AccessibleName = null;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackgroundImage = null;
            this.groupBox1.Controls.Add(this.cbLineName);
            this.groupBox1.Controls.Add(this.cbSelectNone);
            this.groupBox1.Controls.Add(this.cbSelectAll);
            this.groupBox1.Controls.Add(this.cbFaceMark);
            this.groupBox1.Controls.Add(this.cbLineMark);
            this.groupBox1.Controls.Add(this.cbPointMark);
            this.groupBox1.Controls.Add(this.cbMark);
            this.groupBox1.Controls.Add(this.cbSurLine);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // cbLineName
            // 
            this.cbLineName.AccessibleDescription = null;
            this.cbLineName.AccessibleName = null;
            resources.ApplyResources(this.cbLineName, "cbLineName");
            this.cbLineName.BackgroundImage = null;
            this.cbLineName.Checked = true;
            this.cbLineName.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbLineName.Font = null;
            this.cbLineName.Name = "cbLineName";
            this.cbLineName.UseVisualStyleBackColor = true;
            this.cbLineName.CheckedChanged += new System.EventHandler(this.cbLineName_CheckedChanged);
            // 
            // cbSelectNone
            // 
            this.cbSelectNone.AccessibleDescription = null;
            this.cbSelectNone.AccessibleName = null;
            resources.ApplyResources(this.cbSelectNone, "cbSelectNone");
            this.cbSelectNone.BackgroundImage = null;
            this.cbSelectNone.Font = null;
            this.cbSelectNone.Name = "cbSelectNone";
            this.cbSelectNone.UseVisualStyleBackColor = true;
            this.cbSelectNone.CheckedChanged += new System.EventHandler(this.cbSelectNone_CheckedChanged);
            // 
            // cbSelectAll
            // 
            this.cbSelectAll.AccessibleDescription = null;
            this.cbSelectAll.AccessibleName = null;
            resources.ApplyResources(this.cbSelectAll, "cbSelectAll");
            this.cbSelectAll.BackgroundImage = null;
            this.cbSelectAll.Checked = true;
            this.cbSelectAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbSelectAll.Font = null;
            this.cbSelectAll.Name = "cbSelectAll";
            this.cbSelectAll.UseVisualStyleBackColor = true;
            this.cbSelectAll.CheckedChanged += new System.EventHandler(this.cbSelectAll_CheckedChanged);
            // 
            // cbFaceMark
            // 
            this.cbFaceMark.AccessibleDescription = null;
            this.cbFaceMark.AccessibleName = null;
            resources.ApplyResources(this.cbFaceMark, "cbFaceMark");
            this.cbFaceMark.BackgroundImage = null;
            this.cbFaceMark.Checked = true;
            this.cbFaceMark.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbFaceMark.Font = null;
            this.cbFaceMark.Name = "cbFaceMark";
            this.cbFaceMark.UseVisualStyleBackColor = true;
            this.cbFaceMark.CheckedChanged += new System.EventHandler(this.cbFaceMark_CheckedChanged);
            // 
            // cbLineMark
            // 
            this.cbLineMark.AccessibleDescription = null;
            this.cbLineMark.AccessibleName = null;
            resources.ApplyResources(this.cbLineMark, "cbLineMark");
            this.cbLineMark.BackgroundImage = null;
            this.cbLineMark.Checked = true;
            this.cbLineMark.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbLineMark.Font = null;
            this.cbLineMark.Name = "cbLineMark";
            this.cbLineMark.UseVisualStyleBackColor = true;
            this.cbLineMark.CheckedChanged += new System.EventHandler(this.cbLineMark_CheckedChanged);
            // 
            // cbPointMark
            // 
            this.cbPointMark.AccessibleDescription = null;
            this.cbPointMark.AccessibleName = null;
            resources.ApplyResources(this.cbPointMark, "cbPointMark");
            this.cbPointMark.BackgroundImage = null;
            this.cbPointMark.Checked = true;
            this.cbPointMark.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbPointMark.Font = null;
            this.cbPointMark.Name = "cbPointMark";
            this.cbPointMark.UseVisualStyleBackColor = true;
            this.cbPointMark.CheckedChanged += new System.EventHandler(this.cbPointMark_CheckedChanged);
            // 
            // cbMark
            // 
            this.cbMark.AccessibleDescription = null;
            this.cbMark.AccessibleName = null;
            resources.ApplyResources(this.cbMark, "cbMark");
            this.cbMark.BackgroundImage = null;
            this.cbMark.Checked = true;
            this.cbMark.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbMark.Font = null;
            this.cbMark.Name = "cbMark";
            this.cbMark.UseVisualStyleBackColor = true;
            this.cbMark.CheckedChanged += new System.EventHandler(this.cbMark_CheckedChanged);
            // 
            // cbSurLine
            // 
            this.cbSurLine.AccessibleDescription = null;
            this.cbSurLine.AccessibleName = null;
            resources.ApplyResources(this.cbSurLine, "cbSurLine");
            this.cbSurLine.BackgroundImage = null;
            this.cbSurLine.Font = null;
            this.cbSurLine.Name = "cbSurLine";
            this.cbSurLine.UseVisualStyleBackColor = true;
            this.cbSurLine.CheckedChanged += new System.EventHandler(this.cbSurLine_CheckedChanged);
            // 
            // btExport
            // 
            this.btExport.AccessibleDescription = null;
            this.btExport.AccessibleName = null;
            resources.ApplyResources(this.btExport, "btExport");
            this.btExport.BackgroundImage = null;
            this.btExport.Name = "btExport";
            this.btExport.UseVisualStyleBackColor = true;
            this.btExport.Click += new System.EventHandler(this.btExport_Click);
            // 
            // SurveyDXFExport
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.btExport);
            this.Controls.Add(this.groupBox1);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SurveyDXFExport";
            this.Load += new System.EventHandler(this.SurveyDXFExport_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox cbSelectNone;
        private System.Windows.Forms.CheckBox cbSelectAll;
        private System.Windows.Forms.CheckBox cbFaceMark;
        private System.Windows.Forms.CheckBox cbLineMark;
        private System.Windows.Forms.CheckBox cbPointMark;
        private System.Windows.Forms.CheckBox cbMark;
        private System.Windows.Forms.CheckBox cbSurLine;
        private System.Windows.Forms.Button btExport;
        private System.Windows.Forms.CheckBox cbLineName;
    }
}
