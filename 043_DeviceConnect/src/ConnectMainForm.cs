/*
 * Hosts a separately created ConnectForm as an owned window laid over this form's client area. The
 * constructor sizes the client area to fit that form plus the frame border. When this form is
 * first shown, the inner form gets this form as its owner, is placed at the client origin and is
 * shown. After that, changes to this form's visibility, its moves and its closing are passed on to
 * the inner form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using HCollector.Controls;

namespace DeviceConnect
{
    public class ConnectMainForm : BalloonWindow
    {
        private ConnectForm againstModeForm;
        /// <summary>
        /// Stays false until the first Shown event. This keeps early visibility changes from
        /// showing the inner form before it has an owner and a position.
        /// </summary>
        private bool postpone = false;
        private IContainer components = null;
        #region 设计器支持代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ConnectMainForm));
            this.SuspendLayout();
            // 
            // ConnectMainForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((byte)(81)), ((byte)(81)), ((byte)(81)));
            this.Name = "ConnectMainForm";
            this.Shown += new System.EventHandler(this.ConnectMainForm_Shown);
            this.LocationChanged += new System.EventHandler(this.ConnectMainForm_LocationChanged);
            this.ResumeLayout(false);

        }
        #endregion
        public ConnectMainForm()
        {
            InitializeComponent();
            againstModeForm = new ConnectForm();
            ClientSize = new Size(againstModeForm.Width + SystemInformation.FrameBorderSize.Width, againstModeForm.Height + SystemInformation.FrameBorderSize.Height);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            if (againstModeForm != null && postpone)
                againstModeForm.Visible = Visible;
            base.OnVisibleChanged(e);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            if (againstModeForm != null)
                againstModeForm.Close();
            base.OnClosing(e);
        }

        private void ConnectMainForm_Shown(object sender, EventArgs e)
        {
            if (againstModeForm != null)
            {
                postpone = true;
                againstModeForm.Owner = this;
                // Converts client point (0,0) to screen coordinates, so the inner form covers the
                // client area and not the title bar.
                againstModeForm.Location = this.PointToScreen(new Point(0, 0));
                againstModeForm.Show();
            }
        }

        private void ConnectMainForm_LocationChanged(object sender, EventArgs e)
        {
            if (againstModeForm == null || !this.Visible)
                return;
            againstModeForm.Location = this.PointToScreen(new Point(0, 0));
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
