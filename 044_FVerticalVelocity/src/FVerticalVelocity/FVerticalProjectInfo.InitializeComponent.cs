/*
 * Builds the window's docked toolbar, project tree and two context menus from resources, and wires
 * their events; dw runs the dr action when one is set.
 */
using FCollector.Controls;
using FCollector.Functions;
using FSurvey;
using FSurveyLib;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace FVerticalVelocity
{
    public partial class FVerticalProjectInfo : BaseWindow
    {
        private void dw(object sender, EventArgs e)
        {
            // Copying dr to a local first means a handler cleared between the null check and the
            // call cannot cause a null invocation.
            Action action = this.dr;
            if (action != null)
            {
                action();
            }
        }

        #region 设计器生成代码
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(FVerticalProjectInfo));
            this.toolStrip1 = new ToolStrip();
            this.newProject = new ToolStripButton();
            this.tsnOpenProject = new ToolStripButton();
            this.tsbDelLine = new ToolStripButton();
            this.projectTreeView = new TreeView();
            this.tspTop = new ToolStripPanel();
            this.contextMenuStrip = new ContextMenuStrip(this.components);
            this.deleteLine = new ToolStripMenuItem();
            this.tsmAverage = new ToolStripMenuItem();
            this.tsmDataSegment = new ToolStripMenuItem();
            this.tsmOperaReset = new ToolStripMenuItem();
            this.tsmiMBDetect = new ToolStripMenuItem();
            this.tsmSaveAs = new ToolStripMenuItem();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.newLine = new ToolStripMenuItem();
            this.deleteLine1 = new ToolStripMenuItem();
            this.toolStrip1.SuspendLayout();
            this.tspTop.SuspendLayout();
            this.contextMenuStrip.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            base.SuspendLayout();
            componentResourceManager.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Items.AddRange(new ToolStripItem[]
            {
                this.newProject,
                this.tsnOpenProject,
                this.tsbDelLine
            });
            this.toolStrip1.Name = "toolStrip1";
            componentResourceManager.ApplyResources(this.newProject, "newProject");
            this.newProject.Image = FVerticalVelocity.Properties.Resources.Vertical_New;
            this.newProject.Name = "newProject";
            this.newProject.Click += new EventHandler(this.newProject_Click);
            componentResourceManager.ApplyResources(this.tsnOpenProject, "tsnOpenProject");
            this.tsnOpenProject.Image = FVerticalVelocity.Properties.Resources.Vertical_Open;
            this.tsnOpenProject.Name = "tsnOpenProject";
            this.tsnOpenProject.Click += new EventHandler(this.tsbOpenProject_Click);
            componentResourceManager.ApplyResources(this.tsbDelLine, "tsbDelLine");
            this.tsbDelLine.Name = "tsbDelLine";
            this.tsbDelLine.Click += new EventHandler(this.tsbDelLine_Click);
            componentResourceManager.ApplyResources(this.projectTreeView, "projectTreeView");
            this.projectTreeView.SelectedImageIndex = 14;
            this.projectTreeView.Name = "projectTreeView";
            this.projectTreeView.Nodes.AddRange(new TreeNode[]
            {
                (TreeNode)componentResourceManager.GetObject("projectTreeView.Nodes")
            });
            this.projectTreeView.BeforeSelect += new TreeViewCancelEventHandler(this.projectTreeView_BeforeSelect);
            this.projectTreeView.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.projectTreeView_NodeMouseClick);
            this.tspTop.Controls.Add(this.toolStrip1);
            componentResourceManager.ApplyResources(this.tspTop, "tspTop");
            this.tspTop.Name = "tspTop";
            this.tspTop.Orientation = Orientation.Horizontal;
            this.tspTop.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.contextMenuStrip.Items.AddRange(new ToolStripItem[]
            {
                this.deleteLine,
                this.tsmAverage,
                this.tsmDataSegment,
                this.tsmOperaReset,
                this.tsmiMBDetect,
                this.tsmSaveAs
            });
            this.contextMenuStrip.Name = "contextMenuStrip1";
            componentResourceManager.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
            this.deleteLine.Name = "deleteLine";
            componentResourceManager.ApplyResources(this.deleteLine, "deleteLine");
            this.deleteLine.Click += new EventHandler(this.deleteLine_Click1);
            this.tsmAverage.Name = "tsmAverage";
            componentResourceManager.ApplyResources(this.tsmAverage, "tsmAverage");
            this.tsmAverage.Click += new EventHandler(this.tsmAverage_Click);
            this.tsmDataSegment.Name = "tsmDataSegment";
            componentResourceManager.ApplyResources(this.tsmDataSegment, "tsmDataSegment");
            this.tsmDataSegment.Click += new EventHandler(this.tsmDataSegment_Click);
            this.tsmOperaReset.Name = "tsmOperaReset";
            componentResourceManager.ApplyResources(this.tsmOperaReset, "tsmOperaReset");
            this.tsmOperaReset.Click += new EventHandler(this.tsmOperaReset_Click);
            this.tsmiMBDetect.Name = "tsmiMBDetect";
            componentResourceManager.ApplyResources(this.tsmiMBDetect, "tsmiMBDetect");
            this.tsmiMBDetect.Click += new EventHandler(this.tsmiMBDetect_Click);
            this.tsmSaveAs.Name = "tsmSaveAs";
            componentResourceManager.ApplyResources(this.tsmSaveAs, "tsmSaveAs");
            this.tsmSaveAs.Click += new EventHandler(this.tsmSaveAs_Click);
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[]
            {
                this.newLine
            });
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            componentResourceManager.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            this.newLine.Name = "newLine";
            componentResourceManager.ApplyResources(this.newLine, "newLine");
            this.newLine.Click += new EventHandler(this.newLine_Click);
            this.deleteLine1.Name = "deleteLine1";
            componentResourceManager.ApplyResources(this.deleteLine1, "deleteLine1");
            componentResourceManager.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.projectTreeView);
            base.Controls.Add(this.tspTop);
            base.Name = "FVerticalProjectInfo";
            base.FormClosing += new FormClosingEventHandler(this.ProjectInfo_FormClosing);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tspTop.ResumeLayout(false);
            this.tspTop.PerformLayout();
            this.contextMenuStrip.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
        #endregion
    }
}
