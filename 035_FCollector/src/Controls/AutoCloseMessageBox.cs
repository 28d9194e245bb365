/*
 * Shows a top-most message form that hides itself after a countdown in seconds. Show and
 * ShowDialog pass the title, message and timeout to InitView, which starts a one-second timer and
 * writes the first tip. Each tick lowers the remaining count, refreshes the tip label, and hides
 * the form once the count is already zero. Ordinary close requests are turned into hiding, so one
 * instance can be shown again and again.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace FCollector.Controls
{
    public class AutoCloseMessageBox : Form
    {
        private Timer timer;

        /// <summary>
        /// Seconds left in the countdown, set by InitView and lowered by Timer_Tick, which never
        /// takes it below zero.
        /// </summary>
        int curTime;

        private IContainer components;
        private TextBox tbxMessage;
        private Button btnClose;
        private Label lblTips;

        /// <summary>
        /// Constructor
        /// </summary>
        public AutoCloseMessageBox()
        {
            InitializeComponent();

            if (timer == null)
            {
                timer = new Timer();
            }
            timer.Interval = 1000;
            // The tick handler is attached once here, so showing the same instance again does not
            // add a second handler.
            timer.Tick += Timer_Tick;
        }

        /// <summary>
        /// Timer_Tick
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Timer_Tick(object sender, EventArgs e)
        {
            // With a timeout of 3, the ticks show 2, 1 and 0, and the fourth tick finds zero and
            // hides the form, about four seconds after it was shown.
            if (curTime == 0)
            {
                timer.Stop();
                this.Hide();
            }

            if (curTime > 0)
            {
                curTime--;
            }
            SetTips(curTime);
        }

        /// <summary>
        /// Show AutoMessagebox and timeout hide
        /// </summary>
        /// <param name="title"></param>
        /// <param name="message"></param>
        /// <param name="timeout"></param>
        public void Show(string title, string message, int timeout)
        {
            // A timeout of zero or less shows nothing.
            if (timeout > 0)
            {
                InitView(title, message, timeout);
                this.Show();
            }
        }

        /// <summary>
        /// Show AutoMessagebox as dialog and timeout hide
        /// </summary>
        /// <param name="title"></param>
        /// <param name="message"></param>
        /// <param name="timeout"></param>
        public void ShowDialog(string title, string message, int timeout)
        {
            if (timeout > 0)
            {
                InitView(title, message, timeout);
                this.ShowDialog();
            }
        }

        /// <summary>
        /// InitView
        /// </summary>
        /// <param name="title"></param>
        /// <param name="message"></param>
        /// <param name="timeout"></param>
        private void InitView(string title, string message, int timeout)
        {
            this.Text = title;
            curTime = timeout;
            this.tbxMessage.Text = message;

            if (timer != null)
            {
                timer.Start();
                // Writing the tip at once shows the full count before the first tick arrives.
                SetTips(curTime);
            }
        }

        /// <summary>
        /// Close Button Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Stopping the timer here keeps later ticks from running while the form is hidden; the
            // next InitView starts it again.
            if(timer.Enabled)
                timer.Stop();

            this.Hide();
        }

        private void SetTips(int sec)
        {
            // The label reads the remaining seconds followed by the resource text, so 3 gives "3"
            // plus that text.
            lblTips.Text = sec + Properties.Resources.strAutoCloseTips;
        }

        private void AutoCloseMessageBox_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Close requests other than application exit or system shutdown are cancelled, so the
            // form is only hidden and the same instance can be shown again.
            if (e.CloseReason == CloseReason.ApplicationExitCall || e.CloseReason == CloseReason.WindowsShutDown)
            {
                // For application exit or shutdown the close goes ahead, and the countdown is
                // stopped.
                timer.Stop();
                return;
            }
            e.Cancel = true;
            this.Hide();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AutoCloseMessageBox));
            this.tbxMessage = new TextBox();
            this.btnClose = new Button();
            this.lblTips = new Label();
            this.SuspendLayout();
            // 
            // tbxMessage
            // 
            resources.ApplyResources(this.tbxMessage, "tbxMessage");
            this.tbxMessage.BorderStyle = BorderStyle.None;
            this.tbxMessage.Name = "tbxMessage";
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // lblTips
            // 
            resources.ApplyResources(this.lblTips, "lblTips");
            this.lblTips.Name = "lblTips";
            // 
            // AutoCloseMessageBox
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.lblTips);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.tbxMessage);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AutoCloseMessageBox";
            this.TopMost = true;
            this.FormClosing += new FormClosingEventHandler(this.AutoCloseMessageBox_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
