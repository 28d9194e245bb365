/*
 * Shows a small balloon popup that asks whether to delete the lines on the screen or all lines, or
 * to cancel. Each link handler records the choice in ToolResult, sets DialogResult and closes the
 * popup, so the caller reads ToolResult after the popup returns OK. The theme colors are applied
 * after InitializeComponent, and the Paint handler draws a separator under the title.
 */
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using System.Drawing;
using HCollector.Controls;
using HCollector.DataSturct;


namespace PlanLine.Controls
{
    public class DeleteAllToolForm : BalloonWindow
    {
        /// <summary>
        /// Starts as DeleteAll and Cancel leaves it unchanged, so a cancelled popup still reports
        /// DeleteAll; check DialogResult first.
        /// </summary>
        private DeleteLineResult toolResult = DeleteLineResult.DeleteAll;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.LinkLabel linkLabelDeleteScreen;
        private System.Windows.Forms.LinkLabel linkLabelAll;
        private System.Windows.Forms.LinkLabel linkLabelCancel;

        /// <summary>
        /// Holds a real choice only when DialogResult is OK.
        /// </summary>
        public DeleteLineResult ToolResult { get { return toolResult; } }

        public enum DeleteLineResult
        {
            DeleteScreen,   //删除屏幕
            DeleteAll       //删除全部
        }

        public DeleteAllToolForm()
        {
            InitializeComponent();

            // Set after InitializeComponent so these colors override the ones loaded from
            // resources.
            this.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            this.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            labelTitle.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            labelTitle.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            linkLabelDeleteScreen.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            linkLabelDeleteScreen.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            // A LinkLabel draws its link text in LinkColor, so setting ForeColor alone would not
            // recolor it.
            linkLabelDeleteScreen.LinkColor = HiMaxSys.themestyle.Text_forecolor;
            linkLabelAll.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            linkLabelAll.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            linkLabelAll.LinkColor = HiMaxSys.themestyle.Text_forecolor;

            linkLabelCancel.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            linkLabelCancel.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            linkLabelCancel.LinkColor = HiMaxSys.themestyle.Text_forecolor;
        }

        private void DeleteAllToolForm_Paint(object sender, PaintEventArgs e)
        {
            using (Pen pen = new Pen(SystemColors.InactiveBorder))               //上面的灰线
                e.Graphics.DrawLine(pen, 0, labelTitle.Bottom + 3, this.Width, labelTitle.Bottom + 3);
        }

        private void linkLabelDeleteScreen_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.toolResult = DeleteLineResult.DeleteScreen;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void linkLabelAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.toolResult = DeleteLineResult.DeleteAll;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void linkLabelCancel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Leaves toolResult as it was.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            // The field is checked for null before it is disposed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Text, sizes and positions come from the form's resources through ApplyResources.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeleteAllToolForm));
            this.labelTitle = new System.Windows.Forms.Label();
            this.linkLabelDeleteScreen = new System.Windows.Forms.LinkLabel();
            this.linkLabelAll = new System.Windows.Forms.LinkLabel();
            this.linkLabelCancel = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.AccessibleDescription = null;
            this.labelTitle.AccessibleName = null;
            resources.ApplyResources(this.labelTitle, "labelTitle");
            this.labelTitle.Font = null;
            this.labelTitle.Name = "labelTitle";
            // 
            // linkLabelDeleteScreen
            // 
            this.linkLabelDeleteScreen.AccessibleDescription = null;
            this.linkLabelDeleteScreen.AccessibleName = null;
            resources.ApplyResources(this.linkLabelDeleteScreen, "linkLabelDeleteScreen");
            this.linkLabelDeleteScreen.Font = null;
            this.linkLabelDeleteScreen.Name = "linkLabelDeleteScreen";
            this.linkLabelDeleteScreen.TabStop = true;
            this.linkLabelDeleteScreen.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelDeleteScreen_LinkClicked);
            // 
            // linkLabelAll
            // 
            this.linkLabelAll.AccessibleDescription = null;
            this.linkLabelAll.AccessibleName = null;
            resources.ApplyResources(this.linkLabelAll, "linkLabelAll");
            this.linkLabelAll.Font = null;
            this.linkLabelAll.Name = "linkLabelAll";
            this.linkLabelAll.TabStop = true;
            this.linkLabelAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelAll_LinkClicked);
            // 
            // linkLabelCancel
            // 
            this.linkLabelCancel.AccessibleDescription = null;
            this.linkLabelCancel.AccessibleName = null;
            resources.ApplyResources(this.linkLabelCancel, "linkLabelCancel");
            this.linkLabelCancel.Font = null;
            this.linkLabelCancel.Name = "linkLabelCancel";
            this.linkLabelCancel.TabStop = true;
            this.linkLabelCancel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelCancel_LinkClicked);
            // 
            // DeleteAllToolForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackgroundImage = null;
            this.Controls.Add(this.linkLabelCancel);
            this.Controls.Add(this.linkLabelAll);
            this.Controls.Add(this.linkLabelDeleteScreen);
            this.Controls.Add(this.labelTitle);
            this.Icon = null;
            this.Name = "DeleteAllToolForm";
            this.Sleek = true;
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.DeleteAllToolForm_Paint);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
