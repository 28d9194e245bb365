using System;
using System.Drawing;
using System.Windows.Forms;

namespace UpgradeCollector.Controls.Component
{
    /// <summary>
    /// 倒计时自动关闭的提示框:时间到时按"确定"关闭
    /// </summary>
    public class AutoCloseBox : Form
    {
        private readonly Label lblText;
        private readonly Button btnOK;
        private readonly Button btnCancel;
        private readonly Timer timer;
        private readonly string okText;
        private int leftSeconds;

        /// <param name="title">标题</param>
        /// <param name="text">提示内容</param>
        /// <param name="seconds">自动关闭的秒数</param>
        public AutoCloseBox(string title, string text, int seconds)
        {
            leftSeconds = seconds;
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            TopMost = true;
            ClientSize = new Size(300, 110);

            lblText = new Label { Text = text, Location = new Point(12, 12), Size = new Size(276, 50) };
            // The OK text is kept apart because the button's caption always carries the countdown
            // appended to it.
            okText = "OK";
            btnOK = new Button { DialogResult = DialogResult.OK, Location = new Point(132, 75), Size = new Size(75, 23) };
            btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(213, 75), Size = new Size(75, 23) };
            Controls.Add(lblText);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            // This must run after btnOK exists, since it writes its caption. With 5 seconds the
            // button starts as "OK (5)".
            ShowLeftSeconds();

            timer = new Timer { Interval = 1000 };
            timer.Tick += (s, e) =>
            {
                // With seconds at zero or less, the first tick, one second after showing, closes
                // the box.
                leftSeconds--;
                ShowLeftSeconds();
                if (leftSeconds <= 0)
                {
                    timer.Stop();
                    // A timeout returns OK, the same as pressing the button.
                    DialogResult = DialogResult.OK;
                    Close();
                }
            };
            // Counting starts only once the box is visible, so the full time is always shown.
            Shown += (s, e) => timer.Start();
        }

        private void ShowLeftSeconds()
        {
            btnOK.Text = okText + " (" + leftSeconds + ")";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The timer belongs to no components container, so it has to be released here.
                timer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
