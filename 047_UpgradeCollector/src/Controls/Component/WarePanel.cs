/*
 * A Windows Forms user control that shows one item's name, version, description and logo, and
 * reports the item's id through a callback when its button is clicked. setWareInfo fills the child
 * controls and stores the id in the button's Tag, which the click handler reads back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace UpgradeCollector.Controls.Component
{
    public class WarePanel : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btn_Sub;
        private TextRichBox richBoxDescription;
        private System.Windows.Forms.Label lab_Version;
        private System.Windows.Forms.Label lab_ProdName;
        private System.Windows.Forms.PictureBox panel_Logo;

        public WarePanel()
        {
            InitializeComponent();
            // Read mode is applied after InitializeComponent, because the rich text box exists
            // only once that method has created it.
            richBoxDescription.SetReadMode();
        }
        public Action<string> showWareDownLoadPnl;
        public void setWareInfo(string wareName,string version,string description,System.Drawing.Image logo,string id)
        {
            lab_Version.Text = version;
            richBoxDescription.Text = description;
            lab_ProdName.Text = wareName;
            panel_Logo.BackgroundImage = logo;
            btn_Sub.Tag = id;
        }
        void btn_Sub_MouseClick(object sender, MouseEventArgs e)
        {
            var id = btn_Sub.Tag.ToString();
            // With no callback assigned, a click does nothing beyond reading the id.
            if (showWareDownLoadPnl != null)
            {
                showWareDownLoadPnl(id);
            }
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WarePanel));
            this.btn_Sub = new System.Windows.Forms.Button();
            this.richBoxDescription = new TextRichBox();
            this.lab_Version = new System.Windows.Forms.Label();
            this.lab_ProdName = new System.Windows.Forms.Label();
            this.panel_Logo = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.panel_Logo)).BeginInit();
            this.SuspendLayout();
            // 
            // btn_Sub
            // 
            this.btn_Sub.BackColor = System.Drawing.SystemColors.Window;
            this.btn_Sub.FlatAppearance.BorderSize = 0;
            this.btn_Sub.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            this.btn_Sub.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Silver;
            resources.ApplyResources(this.btn_Sub, "btn_Sub");
            this.btn_Sub.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btn_Sub.Name = "btn_Sub";
            this.btn_Sub.UseVisualStyleBackColor = false;
            this.btn_Sub.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btn_Sub_MouseClick);
            // 
            // richBoxDescription
            // 
            this.richBoxDescription.BackColor = System.Drawing.SystemColors.Window;
            this.richBoxDescription.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richBoxDescription.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.richBoxDescription, "richBoxDescription");
            this.richBoxDescription.HideSelection = false;
            this.richBoxDescription.Name = "richBoxDescription";
            this.richBoxDescription.ReadOnly = true;
            this.richBoxDescription.ShortcutsEnabled = false;
            this.richBoxDescription.TabStop = false;
            // 
            // lab_Version
            // 
            resources.ApplyResources(this.lab_Version, "lab_Version");
            this.lab_Version.BackColor = System.Drawing.SystemColors.Window;
            this.lab_Version.Name = "lab_Version";
            // 
            // lab_ProdName
            // 
            resources.ApplyResources(this.lab_ProdName, "lab_ProdName");
            this.lab_ProdName.BackColor = System.Drawing.SystemColors.Window;
            this.lab_ProdName.Name = "lab_ProdName";
            // 
            // panel_Logo
            // 
            this.panel_Logo.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.panel_Logo, "panel_Logo");
            this.panel_Logo.Name = "panel_Logo";
            this.panel_Logo.TabStop = false;
            // 
            // WarePanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.btn_Sub);
            this.Controls.Add(this.richBoxDescription);
            this.Controls.Add(this.lab_Version);
            this.Controls.Add(this.lab_ProdName);
            this.Controls.Add(this.panel_Logo);
            this.DoubleBuffered = true;
            this.Name = "WarePanel";
            ((System.ComponentModel.ISupportInitialize)(this.panel_Logo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
