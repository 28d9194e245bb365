/*
 * A balloon-style popup offers three delete choices and a cancel link, records the chosen option,
 * and closes. The constructor applies HiMaxSys.themestyle text and background colours to each link
 * label and to the form. A caller reads ToolResult once the window has closed, but only when
 * DialogResult is OK. The Paint handler draws a separator line under the title.
 */
using System.ComponentModel;

using System.Drawing;

using System.Windows.Forms;
using HCollector.DataSturct;
using HCollector.Controls;

namespace Survey.Controls
{
    public class DeleteToolForm : BalloonWindow
    {
        public enum DeleteToolResult
        { 
            DeleteMark,
            DeletePlanLine,
            DeleteAll
        }

        /// <summary>
        /// Starts as DeleteAll, so after Cancel ToolResult still reads DeleteAll; check
        /// DialogResult before acting on it.
        /// </summary>
        private DeleteToolResult toolResult = DeleteToolResult.DeleteAll;

        public DeleteToolResult ToolResult
        {
            get { return toolResult; }
        }

        public DeleteToolForm()
        {
            // Must run before the colour assignments, because the link labels stay null until
            // InitializeComponent creates them.
            InitializeComponent();
            linkLabelDeleteMark.LinkColor = HiMaxSys.themestyle.Text_forecolor;
            linkLabelDeletePlanLine.LinkColor = HiMaxSys.themestyle.Text_forecolor;
            linkLabelDeleteAll.LinkColor = HiMaxSys.themestyle.Text_forecolor;
            linkLabelCancel.LinkColor = HiMaxSys.themestyle.Text_forecolor;

            linkLabelDeleteMark.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            linkLabelDeletePlanLine.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            linkLabelDeleteAll.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            linkLabelCancel.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            this.ForeColor = HiMaxSys.themestyle.Text_forecolor;

            linkLabelDeleteAll.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            linkLabelDeletePlanLine.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            linkLabelDeleteMark.BackColor =HiMaxSys.themestyle.Backgroudcolor;
            this.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            linkLabelCancel.BackColor = HiMaxSys.themestyle.Backgroudcolor;
        }

        private void linkLabelDeleteMark_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            toolResult = DeleteToolResult.DeleteMark;
            // Setting DialogResult before Close lets the caller tell a chosen option apart from
            // Cancel.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void linkLabelDeletePlanLine_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            toolResult = DeleteToolResult.DeletePlanLine; 
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void linkLabelDeleteAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            toolResult = DeleteToolResult.DeleteAll;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void linkLabelCancel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Cancel leaves toolResult as it was.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void DeleteToolForm_Paint(object sender, PaintEventArgs e)
        {
            using (Pen p = new Pen(SystemColors.InactiveBorder))
            {
                // Draws a full-width line three pixels below the title label's bottom edge, so a
                // title ending at y=20 gives a line at y=23; the using block disposes the pen
                // after each paint.
                e.Graphics.DrawLine(p, 0, labelTitle.Bottom + 3, this.Width, labelTitle.Bottom+3);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so this null check keeps Dispose from
            // throwing.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeleteToolForm));
            this.linkLabelDeletePlanLine = new System.Windows.Forms.LinkLabel();
            this.linkLabelDeleteMark = new System.Windows.Forms.LinkLabel();
            this.linkLabelDeleteAll = new System.Windows.Forms.LinkLabel();
            this.linkLabelCancel = new System.Windows.Forms.LinkLabel();
            this.labelTitle = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // linkLabelDeletePlanLine
            // 
            this.linkLabelDeletePlanLine.AccessibleDescription = null;
            this.linkLabelDeletePlanLine.AccessibleName = null;
            resources.ApplyResources(this.linkLabelDeletePlanLine, "linkLabelDeletePlanLine");
            this.linkLabelDeletePlanLine.Name = "linkLabelDeletePlanLine";
            this.linkLabelDeletePlanLine.TabStop = true;
            this.linkLabelDeletePlanLine.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelDeletePlanLine_LinkClicked);
            // 
            // linkLabelDeleteMark
            // 
            this.linkLabelDeleteMark.AccessibleDescription = null;
            this.linkLabelDeleteMark.AccessibleName = null;
            resources.ApplyResources(this.linkLabelDeleteMark, "linkLabelDeleteMark");
            this.linkLabelDeleteMark.Name = "linkLabelDeleteMark";
            this.linkLabelDeleteMark.TabStop = true;
            this.linkLabelDeleteMark.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelDeleteMark_LinkClicked);
            // 
            // linkLabelDeleteAll
            // 
            this.linkLabelDeleteAll.AccessibleDescription = null;
            this.linkLabelDeleteAll.AccessibleName = null;
            resources.ApplyResources(this.linkLabelDeleteAll, "linkLabelDeleteAll");
            this.linkLabelDeleteAll.Name = "linkLabelDeleteAll";
            this.linkLabelDeleteAll.TabStop = true;
            this.linkLabelDeleteAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelDeleteAll_LinkClicked);
            // 
            // linkLabelCancel
            // 
            this.linkLabelCancel.AccessibleDescription = null;
            this.linkLabelCancel.AccessibleName = null;
            resources.ApplyResources(this.linkLabelCancel, "linkLabelCancel");
            this.linkLabelCancel.Name = "linkLabelCancel";
            this.linkLabelCancel.TabStop = true;
            this.linkLabelCancel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelCancel_LinkClicked);
            // 
            // labelTitle
            // 
            this.labelTitle.AccessibleDescription = null;
            this.labelTitle.AccessibleName = null;
            resources.ApplyResources(this.labelTitle, "labelTitle");
            this.labelTitle.Name = "labelTitle";
            // 
            // DeleteToolForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.linkLabelCancel);
            this.Controls.Add(this.linkLabelDeleteAll);
            this.Controls.Add(this.linkLabelDeleteMark);
            this.Controls.Add(this.linkLabelDeletePlanLine);
            this.Icon = null;
            this.Name = "DeleteToolForm";
            this.Sleek = true;
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.DeleteToolForm_Paint);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private LinkLabel linkLabelDeletePlanLine;
        private LinkLabel linkLabelDeleteMark;
        private LinkLabel linkLabelDeleteAll;
        private LinkLabel linkLabelCancel;
        private Label labelTitle;
    }
}
