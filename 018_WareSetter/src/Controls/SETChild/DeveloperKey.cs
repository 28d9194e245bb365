/*
 * A modal dialog that compares a typed key against one fixed string. A match sets the access flag
 * and starts a 500 ms timer, which shows a success message and then closes the dialog. Every close
 * reports OK, so callers learn the result from ACCESS.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using WareSetter.Properties;

namespace WareSetter.Controls.SETChild
{
    public class DeveloperKey : Form
    {
        /// <summary>
        /// Set only by a matching key and never cleared, so a later wrong entry does not revoke it.
        /// </summary>
        bool access;
        private System.Windows.Forms.Timer timer;
        private int runTimes;

        private IContainer components = null;
        private Label label1;
        private TextBox tbxKeyString;
        private Button btnVerification;
        private Button btnClose;
        private Label lblTips;

        public bool ACCESS { get => access; }

        public DeveloperKey()
        {
            timer = new System.Windows.Forms.Timer();
            timer.Tick += new EventHandler(Timer_Tick);
            timer.Interval = 500;

            InitializeComponent();
        }

        /// <summary>
        /// Ticks arrive every 500 ms after a match. Tick one only counts; tick two (about 1 s)
        /// shows the green success text; tick three (about 1.5 s) waits 500 ms more and clicks
        /// Close, about 2 s in all.
        /// </summary>
        private void Timer_Tick(object sender, EventArgs e)
        {
            if (runTimes == 2)
            {
                Thread.Sleep(500);
                btnClose.PerformClick();  //等待时间到自动关闭
            }
            else if (runTimes == 1)
            {
                lblTips.Text = Resources.strVerificationPassed;
                lblTips.ForeColor = Color.Green;
            }

            runTimes++;
        }

        private void btnVerification_Click(object sender, EventArgs e)
        {
            string ret = tbxKeyString.Text;

            // An empty box gets its own message, separate from a wrong key.
            if (ret == null || ret == "")
            {
                lblTips.Text = Resources.strKeyIsNull;
                lblTips.ForeColor = Color.Red;
            }
            else if(ret.Equals("DEVELOPER_KEY_PLACEHOLDER"))
            {
                access = true;
                lblTips.Text = Resources.strVerifyKeyInfo;
                lblTips.ForeColor = Color.Black;
                timer.Start();
            }
            else
            {
                lblTips.Text = Resources.strVertifyfault;
                lblTips.ForeColor = Color.Red;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void DeveloperKey_FormClosing(object sender, FormClosingEventArgs e)
        {
            timer.Tick -= new EventHandler(Timer_Tick);
            // Replaces the Cancel that btnClose assigns, so the result is OK however the dialog
            // closes.
            DialogResult = DialogResult.OK;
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DeveloperKey));
            this.label1 = new Label();
            this.tbxKeyString = new TextBox();
            this.btnVerification = new Button();
            this.btnClose = new Button();
            this.lblTips = new Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tbxKeyString
            // 
            this.tbxKeyString.BackColor = SystemColors.Window;
            resources.ApplyResources(this.tbxKeyString, "tbxKeyString");
            this.tbxKeyString.Name = "tbxKeyString";
            // 
            // btnVerification
            // 
            resources.ApplyResources(this.btnVerification, "btnVerification");
            this.btnVerification.Name = "btnVerification";
            this.btnVerification.UseVisualStyleBackColor = true;
            this.btnVerification.Click += new EventHandler(this.btnVerification_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // lblTips
            // 
            resources.ApplyResources(this.lblTips, "lblTips");
            this.lblTips.ForeColor = Color.Red;
            this.lblTips.Name = "lblTips";
            // 
            // DeveloperKey
            // 
            this.AcceptButton = this.btnVerification;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.Controls.Add(this.lblTips);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnVerification);
            this.Controls.Add(this.tbxKeyString);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeveloperKey";
            this.ShowIcon = false;
            this.FormClosing += new FormClosingEventHandler(this.DeveloperKey_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
