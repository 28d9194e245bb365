/*
 * A settings dialog that keeps one project storage path in a private field and shows it in a
 * read-only-looking text box. On load the field is copied into the box, and the folder picker and
 * leaving the box copy the box text back into the field. Callers read the result through the
 * ProjectFilePath getter. Only the first button and first text box are wired to handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WareSetter.Controls.SETChild
{
    public class PropSet : Form
    {
        private string projectFilePath = "";
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbxStoragePath;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnCacheChoose;
        private System.Windows.Forms.Label lblLine1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label lblLine2;
        private System.Windows.Forms.Button btnDefultChoose;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox cbxStartPageSet;
        private System.Windows.Forms.CheckBox cbxCloseSavePages;
        private System.Windows.Forms.CheckBox cbxAutoSaveData;

        public PropSet()
        {
            InitializeComponent();
        }

        public string ProjectFilePath
        {
            private set
            {
            }
            get
            {
                return this.projectFilePath;
            }
        }

        private void SpaceSet_Load(object sender, EventArgs e)
        {
            // The field starts as an empty string, so the box is blank unless the field was set
            // before the form loaded.
            tbxStoragePath.Text = projectFilePath;
        }

        private void btnFolderChoose_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
            {
                folderBrowserDialog.Description = WareSetter.Properties.Resources.strProjectSavePath;
                folderBrowserDialog.ShowDialog();
                // A fresh dialog returns an empty SelectedPath on cancel, so this test keeps a
                // cancel from clearing the stored path.
                if (folderBrowserDialog.SelectedPath != null && folderBrowserDialog.SelectedPath != "")
                {
                    this.tbxStoragePath.Text = folderBrowserDialog.SelectedPath;
                    this.projectFilePath = this.tbxStoragePath.Text;
                }
            }
        }

        /// <summary>
        /// Typed edits reach the field only when focus leaves the box; reading ProjectFilePath
        /// before then returns the older value.
        /// </summary>
        private void tbxStoragePath_Leave(object sender, EventArgs e)
        {
            this.projectFilePath = tbxStoragePath.Text;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Text, size and position come from the form's resource file through ApplyResources, while
        /// the handlers for load, click and leave are attached here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PropSet));
            this.label1 = new System.Windows.Forms.Label();
            this.tbxStoragePath = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnCacheChoose = new System.Windows.Forms.Button();
            this.lblLine1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.lblLine2 = new System.Windows.Forms.Label();
            this.btnDefultChoose = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.cbxStartPageSet = new System.Windows.Forms.CheckBox();
            this.cbxCloseSavePages = new System.Windows.Forms.CheckBox();
            this.cbxAutoSaveData = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tbxStoragePath
            // 
            resources.ApplyResources(this.tbxStoragePath, "tbxStoragePath");
            this.tbxStoragePath.BackColor = System.Drawing.SystemColors.Control;
            this.tbxStoragePath.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbxStoragePath.Name = "tbxStoragePath";
            this.tbxStoragePath.Leave += new System.EventHandler(this.tbxStoragePath_Leave);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // btnCacheChoose
            // 
            resources.ApplyResources(this.btnCacheChoose, "btnCacheChoose");
            this.btnCacheChoose.Name = "btnCacheChoose";
            this.btnCacheChoose.UseVisualStyleBackColor = true;
            this.btnCacheChoose.Click += new System.EventHandler(this.btnFolderChoose_Click);
            // 
            // lblLine1
            // 
            resources.ApplyResources(this.lblLine1, "lblLine1");
            this.lblLine1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLine1.Name = "lblLine1";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.BackColor = System.Drawing.SystemColors.Control;
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.Name = "textBox1";
            // 
            // lblLine2
            // 
            resources.ApplyResources(this.lblLine2, "lblLine2");
            this.lblLine2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLine2.Name = "lblLine2";
            // 
            // btnDefultChoose
            // 
            resources.ApplyResources(this.btnDefultChoose, "btnDefultChoose");
            this.btnDefultChoose.Name = "btnDefultChoose";
            this.btnDefultChoose.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // cbxStartPageSet
            // 
            resources.ApplyResources(this.cbxStartPageSet, "cbxStartPageSet");
            this.cbxStartPageSet.Name = "cbxStartPageSet";
            this.cbxStartPageSet.UseVisualStyleBackColor = true;
            // 
            // cbxCloseSavePages
            // 
            resources.ApplyResources(this.cbxCloseSavePages, "cbxCloseSavePages");
            this.cbxCloseSavePages.Name = "cbxCloseSavePages";
            this.cbxCloseSavePages.UseVisualStyleBackColor = true;
            // 
            // cbxAutoSaveData
            // 
            resources.ApplyResources(this.cbxAutoSaveData, "cbxAutoSaveData");
            this.cbxAutoSaveData.Name = "cbxAutoSaveData";
            this.cbxAutoSaveData.UseVisualStyleBackColor = true;
            // 
            // PropSet
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbxStartPageSet);
            this.Controls.Add(this.cbxCloseSavePages);
            this.Controls.Add(this.cbxAutoSaveData);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnDefultChoose);
            this.Controls.Add(this.lblLine2);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.tbxStoragePath);
            this.Controls.Add(this.lblLine1);
            this.Controls.Add(this.btnCacheChoose);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "PropSet";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.SpaceSet_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
