using System;
using System.Drawing;
using System.Windows.Forms;
using HCollector.DataSturct;
using SurveyLib;

namespace PlanLine.Controls
{
    /// <summary>
    /// 单击处有多条线路时列出供选择；choosedIndex 为所选线路在传入数组中的下标
    /// </summary>
    public class SelectLineForm : Form
    {
        /// <summary>
        /// Stays -1 after Escape, or when the form loses focus without a pick.
        /// </summary>
        public int choosedIndex = -1;
        private ListBox listBoxLines;

        public SelectLineForm(BaseLine[] lines)
        {
            listBoxLines = new ListBox();
            listBoxLines.Dock = DockStyle.Fill;
            // Without this, the list height snaps to whole rows instead of filling the computed
            // client height.
            listBoxLines.IntegralHeight = false;
            foreach (BaseLine line in lines)
                listBoxLines.Items.Add(line.ToString());
            listBoxLines.DoubleClick += new EventHandler(listBoxLines_DoubleClick);
            listBoxLines.KeyDown += new KeyEventHandler(listBoxLines_KeyDown);
            this.Controls.Add(listBoxLines);
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            // Height fits at most 10 rows, and longer lists scroll. For example, 3 lines at
            // ItemHeight 13 give 3*13+4 = 43 px. An empty array gives 4 px.
            this.ClientSize = new Size(160, Math.Min(lines.Length, 10) * listBoxLines.ItemHeight + 4);
            this.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            listBoxLines.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            listBoxLines.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            this.Deactivate += new EventHandler(SelectLineForm_Deactivate);
        }

        private void listBoxLines_DoubleClick(object sender, EventArgs e)
        {
            Choose();
        }

        private void listBoxLines_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                Choose();
            else if (e.KeyCode == Keys.Escape)
                this.DialogResult = DialogResult.Cancel;
        }

        private void Choose()
        {
            // Enter or a double-click with nothing selected does nothing, and the form stays open.
            if (listBoxLines.SelectedIndex < 0)
                return;
            choosedIndex = listBoxLines.SelectedIndex;
            // Setting DialogResult closes the form when it is shown with ShowDialog.
            this.DialogResult = DialogResult.OK;
        }

        private void SelectLineForm_Deactivate(object sender, EventArgs e)
        {
            // Clicking elsewhere dismisses the list without a choice.
            if (this.DialogResult == DialogResult.None)
                this.DialogResult = DialogResult.Cancel;
        }
    }

    /// <summary>
    /// 框选线路后确认删除的小窗
    /// </summary>
    public class DeleteLinesToolForm : HCollector.Controls.BalloonWindow
    {
        private Label labelTitle;
        private LinkLabel linkLabelOk;
        private LinkLabel linkLabelCancel;

        /// <summary>
        /// OK and Cancel only set DialogResult; this form deletes nothing itself.
        /// </summary>
        public DeleteLinesToolForm()
        {
            labelTitle = new Label();
            labelTitle.AutoSize = true;
            labelTitle.Location = new Point(8, 8);
            labelTitle.Text = Properties.Resources.StringLinesDelete;
            linkLabelOk = new LinkLabel();
            linkLabelOk.AutoSize = true;
            linkLabelOk.Location = new Point(8, 34);
            linkLabelOk.Text = "OK";
            linkLabelOk.LinkClicked += new LinkLabelLinkClickedEventHandler(linkLabelOk_LinkClicked);
            linkLabelCancel = new LinkLabel();
            linkLabelCancel.AutoSize = true;
            linkLabelCancel.Location = new Point(70, 34);
            linkLabelCancel.Text = "Cancel";
            linkLabelCancel.LinkClicked += new LinkLabelLinkClickedEventHandler(linkLabelCancel_LinkClicked);
            this.Controls.Add(labelTitle);
            this.Controls.Add(linkLabelOk);
            this.Controls.Add(linkLabelCancel);
            // Opens at whatever Location is set before it is shown.
            this.StartPosition = FormStartPosition.Manual;
            this.ClientSize = new Size(160, 58);
            this.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            this.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            linkLabelOk.LinkColor = HiMaxSys.themestyle.Text_forecolor;
            linkLabelCancel.LinkColor = HiMaxSys.themestyle.Text_forecolor;
        }

        private void linkLabelOk_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void linkLabelCancel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
