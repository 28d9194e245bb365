using System;
using FCollector.Controls;

namespace FVerticalVelocity
{
    public partial class FVerticalProjectInfo : BaseWindow
    {
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FVerticalProjectInfo));
            this.projectTreeView = new System.Windows.Forms.TreeView();
            this.tsnOpenProject = new System.Windows.Forms.ToolStripButton();
            this.tspTop = new System.Windows.Forms.ToolStripPanel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.newProject = new System.Windows.Forms.ToolStripButton();
            this.tsbDelLine = new System.Windows.Forms.ToolStripButton();
            this.tsmDataSegment = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.newLine = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteLine1 = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteLine = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmAverage = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmOperaReset = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMBDetect = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbQuickProject = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1.SuspendLayout();
            this.tspTop.SuspendLayout();
            this.contextMenuStrip.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // projectTreeView
            // 
            resources.ApplyResources(this.projectTreeView, "projectTreeView");
            this.projectTreeView.ItemHeight = 14;
            this.projectTreeView.Name = "projectTreeView";
            this.projectTreeView.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            ((System.Windows.Forms.TreeNode)(resources.GetObject("projectTreeView.Nodes")))});
            this.projectTreeView.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.projectTreeView_BeforeSelect);
            this.projectTreeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.projectTreeView_NodeMouseClick);
            // 
            // tsnOpenProject
            // 
            resources.ApplyResources(this.tsnOpenProject, "tsnOpenProject");
            this.tsnOpenProject.Image = global::FVerticalVelocity.Properties.Resources.松开;
            this.tsnOpenProject.Name = "tsnOpenProject";
            this.tsnOpenProject.Click += new System.EventHandler(this.tsbOpenProject_Click);
            // 
            // tspTop
            // 
            this.tspTop.Controls.Add(this.toolStrip1);
            resources.ApplyResources(this.tspTop, "tspTop");
            this.tspTop.Name = "tspTop";
            this.tspTop.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.tspTop.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newProject,
            this.tsnOpenProject,
            this.tsbDelLine,
            this.tsbQuickProject});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // contextMenuStrip
            // 
            resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteLine,
            this.tsmAverage,
            this.tsmDataSegment,
            this.tsmOperaReset,
            this.tsmiMBDetect,
            this.tsmSaveAs});
            this.contextMenuStrip.Name = "contextMenuStrip";
            // 
            // newProject
            // 
            resources.ApplyResources(this.newProject, "newProject");
            this.newProject.Image = global::FVerticalVelocity.Properties.Resources.新建工程;
            this.newProject.Name = "newProject";
            this.newProject.Click += new System.EventHandler(this.newProject_Click);
            // 
            // tsbDelLine
            // 
            resources.ApplyResources(this.tsbDelLine, "tsbDelLine");
            this.tsbDelLine.Name = "tsbDelLine";
            this.tsbDelLine.Click += new System.EventHandler(this.tsbDelLine_Click);
            // 
            // tsmDataSegment
            // 
            resources.ApplyResources(this.tsmDataSegment, "tsmDataSegment");
            this.tsmDataSegment.Name = "tsmDataSegment";
            this.tsmDataSegment.Click += new System.EventHandler(this.tsmDataSegment_Click);
            // 
            // tsmSaveAs
            // 
            resources.ApplyResources(this.tsmSaveAs, "tsmSaveAs");
            this.tsmSaveAs.Name = "tsmSaveAs";
            this.tsmSaveAs.Click += new System.EventHandler(this.tsmSaveAs_Click);
            // 
            // contextMenuStrip1
            // 
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newLine});
            this.contextMenuStrip1.Name = "contextMenuStrip";
            // 
            // newLine
            // 
            resources.ApplyResources(this.newLine, "newLine");
            this.newLine.Name = "newLine";
            this.newLine.Click += new System.EventHandler(this.newLine_Click);
            // 
            // deleteLine1
            // 
            resources.ApplyResources(this.deleteLine1, "deleteLine1");
            this.deleteLine1.Name = "deleteLine1";
            // 
            // deleteLine
            // 
            resources.ApplyResources(this.deleteLine, "deleteLine");
            this.deleteLine.Name = "deleteLine";
            this.deleteLine.Click += new System.EventHandler(this.deleteLine_Click1);
            // 
            // tsmAverage
            // 
            resources.ApplyResources(this.tsmAverage, "tsmAverage");
            this.tsmAverage.Name = "tsmAverage";
            this.tsmAverage.Click += new System.EventHandler(this.tsmAverage_Click);
            // 
            // tsmOperaReset
            // 
            resources.ApplyResources(this.tsmOperaReset, "tsmOperaReset");
            this.tsmOperaReset.Name = "tsmOperaReset";
            this.tsmOperaReset.Click += new System.EventHandler(this.tsmOperaReset_Click);
            // 
            // tsmiMBDetect
            // 
            resources.ApplyResources(this.tsmiMBDetect, "tsmiMBDetect");
            this.tsmiMBDetect.Name = "tsmiMBDetect";
            this.tsmiMBDetect.Click += new System.EventHandler(this.tsmiMBDetect_Click);
            // 
            // tsbQuickProject
            // 
            this.tsbQuickProject.Image = global::FVerticalVelocity.Properties.Resources.新建工程;
            resources.ApplyResources(this.tsbQuickProject, "tsbQuickProject");
            this.tsbQuickProject.Name = "tsbQuickProject";
            this.tsbQuickProject.Click += new System.EventHandler(this.tsbQuickProject_Click);
            // 
            // ProjectInfo
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.projectTreeView);
            this.Controls.Add(this.tspTop);
            this.Name = "ProjectInfo";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ProjectInfo_FormClosing);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tspTop.ResumeLayout(false);
            this.tspTop.PerformLayout();
            this.contextMenuStrip.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private void NotifyCloseAndDeviceConn(bool isValid)
        {
            try
            {
                CloseAndDeviceConn?.Invoke(isValid);
            }
            catch
            {

            }
        }
        private void RaiseAction(object sender, EventArgs e)
        {
            Action action;
            if ((action = CloseCurProject) != null)
            {
                action();
            }
        }
    }
}
