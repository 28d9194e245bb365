using HCollector.Controls;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;


namespace Survey.Controls
{
    partial class MarkPointToolForm
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MarkPointToolForm));
            this.linkLabelMove = new System.Windows.Forms.LinkLabel();
            this.linkLabelSetPoint = new System.Windows.Forms.LinkLabel();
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
            // linkLabelSetPoint
            // 
            this.linkLabelSetPoint.AccessibleDescription = null;
            this.linkLabelSetPoint.AccessibleName = null;
            resources.ApplyResources(this.linkLabelSetPoint, "linkLabelSetPoint");
            this.linkLabelSetPoint.Font = null;
            this.linkLabelSetPoint.Name = "linkLabelSetPoint";
            this.linkLabelSetPoint.TabStop = true;
            this.linkLabelSetPoint.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelSetPoint_LinkClicked);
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
            // MarkPointToolForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.linkLabelExit);
            this.Controls.Add(this.linkLabelDelete);
            this.Controls.Add(this.linkLabelSetPoint);
            this.Controls.Add(this.linkLabelMove);
            this.Icon = null;
            this.Name = "MarkPointToolForm";
            this.Load += new System.EventHandler(this.MarkPointToolForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private LinkLabel linkLabelMove;
        private LinkLabel linkLabelSetPoint;
        private LinkLabel linkLabelDelete;
        private LinkLabel linkLabelExit;
    }
}
