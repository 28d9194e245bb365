using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace HCameraFuction
{
    /// <summary>
    /// Live camera view. The camera is a device that is not here: this view shows no picture and
    /// only says so, so that the windows that host it can run.
    /// </summary>
    public partial class Preview : DockContent
    {
        private readonly Label lblNoCamera;

        public Preview()
        {
            lblNoCamera = new Label();
            lblNoCamera.Dock = DockStyle.Fill;
            lblNoCamera.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lblNoCamera.Text = "No camera";
            Controls.Add(lblNoCamera);
            Text = "Camera";
        }
    }
}
