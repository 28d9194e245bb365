/*
 * Builds the project window's toolbar, project tree and two context menus, and wires their clicks
 * to handlers. Names and resource keys come from GetLocalizedText by numeric id. Small helpers
 * raise events and record flow entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Newtonsoft.Json;
using FCollector.DataStruct;
using FCollector.Functions;
using ResourceLibrary.Properties;
using FCollector;
using FCollector.Controls;
using FSurveyLib;

namespace FProjectTask
{
    public partial class ProjectInfo : BaseWindow
    {
        /// <summary>
        /// Layout is suspended on every container before configuration and resumed afterwards, so
        /// controls are positioned once.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ProjectInfo));
            toolStrip1 = new ToolStrip();
            newProject = new ToolStripButton();
            tsnOpenProject = new ToolStripButton();
            tsbDelLine = new ToolStripButton();
            tsbQuickProject = new ToolStripButton();
            projectTreeView = new TreeView();
            tspTop = new ToolStripPanel();
            contextMenuStrip = new ContextMenuStrip(components);
            deleteLine = new ToolStripMenuItem();
            tsmAverage = new ToolStripMenuItem();
            tsmDataSegment = new ToolStripMenuItem();
            tsmOperaReset = new ToolStripMenuItem();
            tsmiMBDetect = new ToolStripMenuItem();
            tsmSaveAs = new ToolStripMenuItem();
            contextMenuStrip1 = new ContextMenuStrip(components);
            newLine = new ToolStripMenuItem();
            deleteLine1 = new ToolStripMenuItem();
            toolStrip1.SuspendLayout();
            tspTop.SuspendLayout();
            contextMenuStrip.SuspendLayout();
            contextMenuStrip1.SuspendLayout();
            SuspendLayout();

            resources.ApplyResources(toolStrip1, (string)GetLocalizedText(5358));
            toolStrip1.Items.AddRange(new ToolStripItem[] { newProject, tsnOpenProject, tsbDelLine, tsbQuickProject });
            toolStrip1.Name = (string)GetLocalizedText(5358);

            newProject.Image = (Image)GetNewProjectResource();
            resources.ApplyResources(newProject, (string)GetLocalizedText(5382));
            newProject.Name = (string)GetLocalizedText(5382);
            newProject.Click += new EventHandler(newProject_Click);

            resources.ApplyResources(tsnOpenProject, (string)GetLocalizedText(5406));
            tsnOpenProject.Image = (Image)GetOpenFileResource();
            tsnOpenProject.Name = (string)GetLocalizedText(5406);
            tsnOpenProject.Click += new EventHandler(tsbOpenProject_Click);

            resources.ApplyResources(tsbDelLine, (string)GetLocalizedText(5438));
            tsbDelLine.Image = (Image)GetDeleteLineResource();
            tsbDelLine.Name = (string)GetLocalizedText(5438);
            tsbDelLine.Click += new EventHandler(tsbDelLine_Click);

            resources.ApplyResources(tsbQuickProject, (string)GetLocalizedText(5462));
            tsbQuickProject.Image = (Image)GetNewProjectResource();
            tsbQuickProject.Name = (string)GetLocalizedText(5462);
            tsbQuickProject.Click += new EventHandler(tsbQuickProject_Click);

            resources.ApplyResources(projectTreeView, (string)GetLocalizedText(5496));
            projectTreeView.ItemHeight = 18;
            projectTreeView.Name = (string)GetLocalizedText(5496);
            projectTreeView.Nodes.AddRange(new TreeNode[] { (TreeNode)resources.GetObject((string)GetLocalizedText(5530)) });
            projectTreeView.NodeMouseClick += new TreeNodeMouseClickEventHandler(projectTreeView_NodeMouseClick);

            tspTop.Controls.Add(toolStrip1);
            resources.ApplyResources(tspTop, (string)GetLocalizedText(5576));
            tspTop.Name = (string)GetLocalizedText(5576);
            tspTop.Orientation = Orientation.Horizontal;
            tspTop.RowMargin = new Padding(3, 0, 0, 0);

            contextMenuStrip.Items.AddRange(new ToolStripItem[] { deleteLine, tsmAverage, tsmDataSegment, tsmOperaReset, tsmiMBDetect, tsmSaveAs });
            contextMenuStrip.Name = (string)GetLocalizedText(5592);
            resources.ApplyResources(contextMenuStrip, (string)GetLocalizedText(5630));

            deleteLine.Name = (string)GetLocalizedText(5666);
            resources.ApplyResources(deleteLine, (string)GetLocalizedText(5666));
            deleteLine.Click += new EventHandler(deleteLine_Click1);

            tsmAverage.Name = (string)GetLocalizedText(5690);
            resources.ApplyResources(tsmAverage, (string)GetLocalizedText(5690));
            tsmAverage.Click += new EventHandler(tsmAverage_Click);

            tsmDataSegment.Name = (string)GetLocalizedText(5714);
            resources.ApplyResources(tsmDataSegment, (string)GetLocalizedText(5714));
            tsmDataSegment.Click += new EventHandler(tsmDataSegment_Click);

            tsmOperaReset.Name = (string)GetLocalizedText(5746);
            resources.ApplyResources(tsmOperaReset, (string)GetLocalizedText(5746));
            tsmOperaReset.Click += new EventHandler(tsmOperaReset_Click);

            tsmiMBDetect.Name = (string)GetLocalizedText(5776);
            resources.ApplyResources(tsmiMBDetect, (string)GetLocalizedText(5776));
            tsmiMBDetect.Click += new EventHandler(tsmiMBDetect_Click);

            tsmSaveAs.Name = (string)GetLocalizedText(5804);
            resources.ApplyResources(tsmSaveAs, (string)GetLocalizedText(5804));
            tsmSaveAs.Click += new EventHandler(tsmSaveAs_Click);

            contextMenuStrip1.Items.AddRange(new ToolStripItem[] { newLine });
            contextMenuStrip1.Name = (string)GetLocalizedText(5592);
            resources.ApplyResources(contextMenuStrip1, (string)GetLocalizedText(5592));

            newLine.Name = (string)GetLocalizedText(5826);
            resources.ApplyResources(newLine, (string)GetLocalizedText(5826));
            newLine.Click += new EventHandler(newLine_Click);

            deleteLine1.Name = (string)GetLocalizedText(5844);
            resources.ApplyResources(deleteLine1, (string)GetLocalizedText(5844));

            resources.ApplyResources(this, (string)GetLocalizedText(166));
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(projectTreeView);
            Controls.Add(tspTop);
            Name = (string)GetLocalizedText(5870);
            FormClosing += new FormClosingEventHandler(ProjectInfo_FormClosing);
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            tspTop.ResumeLayout(false);
            tspTop.PerformLayout();
            contextMenuStrip.ResumeLayout(false);
            contextMenuStrip1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        private void RaiseCloseAndDeviceConn(bool isValid)
        {
            // Exceptions from CloseAndDeviceConn subscribers are swallowed, so raising it never
            // fails the caller.
            try
            {
                CloseAndDeviceConn?.Invoke(isValid);
            }
            catch { }
        }
        private void RunPendingAction(object sender, EventArgs e)
        {
            // Copying to a local means a concurrent clear of StopDataAutoPalying cannot null it between
            // the check and the call.
            Action action = StopDataAutoPalying;
            if (action == null) return;
            action();
        }
        private void AddFlowRecord(iFlowInfo record)
        {
            // Requires surveyLineManager.CurrentLine to be set.
            surveyLineManager.CurrentLine.iFlowRecordList.Add(record);
        }

        internal static object GetLocalizedText(int id)
        {
            // The result is typed object, so callers cast it to string.
            return Localization.ResourceLookup.ol99ukmDA(id);
        }
    }
}
