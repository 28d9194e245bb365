/*
 * Hosts a separate MapImportForm as an owned window laid over this balloon window. Each
 * constructor creates the import form and sizes this window's client area to the import form's
 * size plus the system frame border. On first show, the import form gets this window as owner, is
 * placed at this window's client origin and is shown. Later moves keep it there, visibility
 * changes are mirrored only after that first show, and closing this window closes the import form
 * too.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace MapImport
{
    public class ProMapMainForm : HCollector.Controls.BalloonWindow
    {
        private System.ComponentModel.IContainer components;

        private MapImportForm mapImport;
        /// <summary>
        /// Stays false until the Shown handler runs, so OnVisibleChanged cannot show the import
        /// form before it has an owner and a position.
        /// </summary>
        private bool flag;
        public ProMapMainForm()
        {
            InitializeComponent();
            this.mapImport = new MapImportForm();
            base.ClientSize = new System.Drawing.Size(mapImport.Size.Width + SystemInformation.FrameBorderSize.Width, mapImport.Size.Height + SystemInformation.FrameBorderSize.Height);
        }

        public ProMapMainForm(bool flag)
        {
            InitializeComponent();
            this.mapImport = new MapImportForm(flag);
            base.ClientSize = new System.Drawing.Size(mapImport.Size.Width + SystemInformation.FrameBorderSize.Width, mapImport.Size.Height + SystemInformation.FrameBorderSize.Height);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            if (mapImport != null && flag)
            {
                mapImport.Visible = this.Visible;
            }
            base.OnVisibleChanged(e);
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            if (mapImport != null)
            {
                mapImport.Close();
            }
            base.OnClosing(e);
        }

        private void ProMapMainForm_Shown(object sender, EventArgs e)
        {
            if (mapImport == null)
            {
                return;
            }
            flag = true;
            mapImport.Owner = this;
            mapImport.Location = this.PointToScreen(new Point(0, 0));
            mapImport.Show();
        }

        private void ProMapMainForm_LocationChanged(object sender, EventArgs e)
        {
            if (mapImport != null && this.Visible)
            {
                // Client point (0, 0) is mapped to screen coordinates, so the import form sits
                // over the client area and not over the title bar.
                mapImport.Location = this.PointToScreen(new Point(0, 0));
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProMapMainForm));
            this.SuspendLayout();
            // 
            // this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(81, 81, 81);
            this.Name = "ProMapMainForm";
            this.Shown += new System.EventHandler(this.ProMapMainForm_Shown);
            this.LocationChanged += new System.EventHandler(this.ProMapMainForm_LocationChanged);
            this.ResumeLayout(false);
        }
    }
}
