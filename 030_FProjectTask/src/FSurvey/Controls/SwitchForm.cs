using System.Drawing;
using System.Windows.Forms;

namespace FSurvey.Controls
{
    /// <summary>
    /// The "please wait" window shown while the configuration window applies its pages; the work
    /// closes it when done.
    /// </summary>
    public class SwitchForm : Form
    {
        private Label lblWait;

        public SwitchForm()
        {
            this.lblWait = new Label();
            this.SuspendLayout();
            this.lblWait.Dock = DockStyle.Fill;
            this.lblWait.TextAlign = ContentAlignment.MiddleCenter;
            this.lblWait.Text = "Please wait...";
            this.lblWait.Name = "lblWait";
            this.ClientSize = new Size(240, 60);
            this.Controls.Add(this.lblWait);
            this.ShowInTaskbar = false;
            this.Name = "SwitchForm";
            this.ResumeLayout(false);
        }
    }
}
