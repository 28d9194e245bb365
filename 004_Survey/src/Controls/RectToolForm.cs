/*
 * Small tool window whose link labels pick an editing operation. Each handler stores its choice in
 * the inherited currentOperation field and then calls the base OnOperationChanged. On load, move
 * is selected as the default. Delete notifies and then closes the window, while exit closes it
 * without touching the operation.
 */
using System;
using HCollector.Controls;

namespace Survey.Controls
{
    public class RectToolForm : MarkToolForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.LinkLabel linkLabelMove;
        private System.Windows.Forms.LinkLabel linkLabelDelete;
        private System.Windows.Forms.LinkLabel linkLabelExit;

        public RectToolForm()
        {
            InitializeComponent();
        }

        private void linkLabelMove_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // The field is set before OnOperationChanged so that anything reacting to the change
            // reads the new value; LinkVisited marks move as the chosen operation.
            currentOperation = Operation.MovePoint;
            linkLabelMove.LinkVisited = true;
            base.OnOperationChanged();
        }

        private void linkLabelDeletePoint_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            currentOperation = Operation.DeletePoint;
            linkLabelMove.LinkVisited = false;
            base.OnOperationChanged();
        }
        private void linkLabelSetPoint_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            currentOperation = Operation.SetPoint;
            linkLabelMove.LinkVisited = false;
            base.OnOperationChanged();
        }

        private void linkLabelDelete_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            currentOperation = Operation.Delete;
            // Notification comes before Close, so the delete choice is raised while the form is
            // still open.
            base.OnOperationChanged();
            this.Close();
        }

        private void linkLabelExit_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // Leaves currentOperation as it was and raises no change notification.
            this.Close();
        }

        private void RectToolForm_Load(object sender, EventArgs e)
        {
            // Reuses the move handler with a new empty Link argument, so the form opens with move
            // selected and the change already raised.
            linkLabelMove_LinkClicked(sender, new System.Windows.Forms.LinkLabelLinkClickedEventArgs(new System.Windows.Forms.LinkLabel.Link()));
        }

        protected override void Dispose(bool disposing)
        {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RectToolForm));
            this.linkLabelMove = new System.Windows.Forms.LinkLabel();            
            this.linkLabelDelete = new System.Windows.Forms.LinkLabel();
            this.linkLabelExit = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // linkLabelMove
            // 
            this.linkLabelMove.AccessibleDescription = null;
            this.linkLabelMove.AccessibleName = null;
            resources.ApplyResources(this.linkLabelMove, "linkLabelMove");
            this.linkLabelMove.Font = null;
            this.linkLabelMove.Name = "linkLabelMove";
            this.linkLabelMove.TabStop = true;
            this.linkLabelMove.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelMove_LinkClicked);           
            // 
            // linkLabelDelete
            // 
            this.linkLabelDelete.AccessibleDescription = null;
            this.linkLabelDelete.AccessibleName = null;
            resources.ApplyResources(this.linkLabelDelete, "linkLabelDelete");
            this.linkLabelDelete.Font = null;
            this.linkLabelDelete.Name = "linkLabelDelete";
            this.linkLabelDelete.TabStop = true;
            this.linkLabelDelete.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelDelete_LinkClicked);
            // 
            // linkLabelExit
            // 
            this.linkLabelExit.AccessibleDescription = null;
            this.linkLabelExit.AccessibleName = null;
            resources.ApplyResources(this.linkLabelExit, "linkLabelExit");
            this.linkLabelExit.Font = null;
            this.linkLabelExit.Name = "linkLabelExit";
            this.linkLabelExit.TabStop = true;
            this.linkLabelExit.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelExit_LinkClicked);
            // 
            // RectToolForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.linkLabelExit);
            this.Controls.Add(this.linkLabelDelete);
            this.Controls.Add(this.linkLabelMove);
            this.Icon = null;
            this.Name = "RectToolForm";
            this.Load += new System.EventHandler(this.RectToolForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
