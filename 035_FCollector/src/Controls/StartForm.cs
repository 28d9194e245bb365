using System;
using System.Drawing;
using System.Windows.Forms;

namespace FCollector.Controls
{
    /// <summary>
    /// Start-up window of the collectors: a borderless window in the middle of the screen that
    /// tells the program is loading. The programs make it before their task object.
    /// </summary>
    public class StartForm : Form
    {
        private Label lblTip;

        public StartForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            lblTip = new Label();
            SuspendLayout();
            // 
            // lblTip
            // 
            lblTip.Dock = DockStyle.Fill;
            lblTip.Name = "lblTip";
            lblTip.Text = "Loading...";
            lblTip.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // StartForm
            // 
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(400, 200);
            Controls.Add(lblTip);
            FormBorderStyle = FormBorderStyle.None;
            Name = "StartForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ResumeLayout(false);
        }
    }
}
