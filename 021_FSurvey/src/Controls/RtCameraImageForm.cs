/*
 * Embeds a camera preview form in a dockable window that is hidden rather than destroyed on close.
 * The constructor builds the preview, adds it to pnlContainer once InitializeComponent has created
 * it, and Load makes it visible; hiding the window runs the ChangeMenuView callback.
 */
using ResourceLibrary.Properties;
using System;
using System.Windows.Forms;

using WeifenLuo.WinFormsUI.Docking;

namespace FSurvey.Controls
{
    public partial class RtCameraImageForm : DockContent
    {
        private HCameraFuction.Preview cameraPreview;

        public RtCameraImageForm()
        {
            cameraPreview = new HCameraFuction.Preview();

            // A form must have TopLevel false before it can be added as a child control of the
            // panel.
            cameraPreview.TopLevel = false;
            cameraPreview.FormBorderStyle = FormBorderStyle.None;
            cameraPreview.Dock = DockStyle.Fill;
            cameraPreview.CloseButtonVisible = false;

            InitializeComponent();

            // pnlContainer exists only after InitializeComponent, so this must come after it.
            pnlContainer.Controls.Clear();
            pnlContainer.Controls.Add(this.cameraPreview);

            if (FCollector.DataStruct.IFlowSys.iFlowTypeDsg == FCollector.DataStruct.iFlowTypeDsg.FirstDetectionGeneration)
            {
                this.Icon = Resource.SLHydroFlow;
            }
        }

        /// <summary>
        /// Invoked without a null check, so it must be assigned before the window can be hidden.
        /// </summary>
        public MethodInvoker ChangeMenuView;
        private void RtCameraImageForm_DockStateChanged(object sender, EventArgs e)
        {
            if(this.IsHidden)
                ChangeMenuView();
        }

        private void RtCameraImageForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.Hide();
            // Cancelling keeps the window and its preview alive for reuse.
            e.Cancel = true;
        }

        private void RtCameraImageForm_Load(object sender, EventArgs e)
        {
            cameraPreview.Show();
        }
    }
}
