using System.Drawing;
using System.Windows.Forms;

namespace FReport.Controls
{
    /// <summary>
    /// A small borderless "please wait" window shown while a report is written; the caller shows
    /// it and closes it when the work is done.
    /// </summary>
    public class Tip : Form
    {
        private Label lblTip;

        public Tip()
        {
            lblTip = new Label();
            lblTip.Dock = DockStyle.Fill;
            lblTip.TextAlign = ContentAlignment.MiddleCenter;
            lblTip.Text = "...";
            Controls.Add(lblTip);
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            ClientSize = new Size(220, 60);
        }
    }
}
