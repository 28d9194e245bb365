using System;
using System.Drawing;
using System.Windows.Forms;

namespace FProjectTask
{
    /// <summary>
    /// A confirmation window: shows a message and closes with OK (go on) or Cancel (stay). The
    /// project, survey and vertical windows ask it before leaving a running survey or playback.
    /// </summary>
    public class InfoReminder : Form
    {
        private Label lblMessage;
        private Button btnOK;
        private Button btnCancel;

        public InfoReminder(string message)
        {
            InitializeComponent();
            lblMessage.Text = message;
        }

        /// <summary>
        /// Whether the user may decline: with false only OK is offered.
        /// </summary>
        public void ShowInfo(bool canCancel)
        {
            btnCancel.Visible = canCancel;
            this.ControlBox = canCancel;
        }

        /// <summary>
        /// Same as ShowInfo.
        /// </summary>
        public void Show(bool canCancel)
        {
            ShowInfo(canCancel);
        }

        private void InitializeComponent()
        {
            this.lblMessage = new Label();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lblMessage.Location = new Point(16, 16);
            this.lblMessage.Size = new Size(328, 60);
            this.lblMessage.Name = "lblMessage";
            this.btnOK.Location = new Point(188, 88);
            this.btnOK.Size = new Size(75, 25);
            this.btnOK.Text = "OK";
            this.btnOK.Name = "btnOK";
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnCancel.Location = new Point(269, 88);
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(360, 125);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "InfoReminder";
            this.Text = "Tips";
            this.ResumeLayout(false);
        }
    }
}
