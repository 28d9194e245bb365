using System;
using System.Drawing;
using System.Windows.Forms;

namespace iPAssistTools
{
    /// <summary>
    /// System log window: shows the current day's log that the program's Logger writes.
    /// </summary>
    public class LogReader : Form
    {
        private TextBox txtLog;

        public LogReader()
        {
            txtLog = new TextBox();
            txtLog.Multiline = true;
            txtLog.ReadOnly = true;
            txtLog.ScrollBars = ScrollBars.Both;
            txtLog.WordWrap = false;
            txtLog.Dock = DockStyle.Fill;
            txtLog.BackColor = SystemColors.Window;
            Controls.Add(txtLog);
            Text = "Log";
            ClientSize = new Size(640, 420);
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterParent;
            Load += new EventHandler(LogReader_Load);
        }

        private void LogReader_Load(object sender, EventArgs e)
        {
            // Read once on load, so the text is a snapshot and does not follow later writes to the
            // log.
            txtLog.Text = iPCollector.DataStruct.Logger.getInstance.ReadLog();
            // Move the caret to the end and scroll there, so the last-written entries show first.
            txtLog.SelectionStart = txtLog.TextLength;
            txtLog.ScrollToCaret();
        }
    }
}
