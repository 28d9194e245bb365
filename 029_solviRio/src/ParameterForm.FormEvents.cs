/*
 * Keeps a docked two-column parameter list in step with the current survey line and with the
 * global unit-type setting. CurrentLineChange moves the change subscription from the old line to
 * the new one. Load subscribes to unit changes and FormClosing drops both subscriptions. Each
 * handler passes its redraw to the form's thread through Invoke or BeginInvoke, and resizing the
 * list shares its width evenly across the columns.
 */
using FCollector.Controls;
using iHCollector.Controls;
using iHCollector.DataStruct;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace solviRio
{
    public partial class ParameterForm : BaseInfoViewer
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetViewColumsWidth()
        {
            if (infoViewer1.Columns.Count <= 0)
            {
                return;
            }
            foreach (ColumnHeader item in infoViewer1.Columns)
            {
                // Thirty pixels are held back before dividing, so a list 330 wide with two columns
                // gives (330 - 30) / 2 = 150 per column.
                item.Width = (infoViewer1.Width - 30) / infoViewer1.Columns.Count;
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CurrentLineChange(HSurveyLine line)
        {
            if (this.surveyLine != null)
            {
                this.surveyLine.OnCurHflowInfoChange -= SurveyLine_OnCurHflowInfoChange;
            }
            // A null line only unsubscribes, and the field keeps the old line; removing that
            // handler again at closing does nothing.
            if (line != null)
            {
                this.surveyLine = line;
                this.surveyLine.OnCurHflowInfoChange += SurveyLine_OnCurHflowInfoChange;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ParameterForm_DockStateChanged(object sender, EventArgs e)
        {
            if (!this.IsHidden)
            {
                this.ChangeMenuView?.Invoke();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void infoViewer1_SizeChanged(object sender, EventArgs e)
        {
            SetViewColumsWidth();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ParameterForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (surveyLine != null)
            {
                surveyLine.OnCurHflowInfoChange -= SurveyLine_OnCurHflowInfoChange;
            }

            iHFlowSys.OnUnitTypeChange -= ChangeUnitLabelInfos;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ChangeUnitLabelInfos()
        {
            // Invoke throws when no window handle exists yet. It waits until RefrashPramsInfos has
            // run on the form's thread.
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler((o, err) => this.RefrashPramsInfos()));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ParameterForm_Load(object sender, EventArgs e)
        {
            // Dropped again in ParameterForm_FormClosing.
            iHFlowSys.OnUnitTypeChange += ChangeUnitLabelInfos;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SurveyLine_OnCurHflowInfoChange(object sender)
        {
            // The line that raised the change becomes the current one; the rows are redrawn on the
            // form's thread.
            HSurveyLine line = sender as HSurveyLine;
            if (line == null)
            {
                return;
            }
            surveyLine = line;
            if (this.IsHandleCreated)
            {
                // BeginInvoke queues the refresh without waiting, so the line raising the event is
                // not held up by the redraw.
                this.BeginInvoke(new MethodInvoker(infoViewer1.RefreshData));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParameterForm));
            contextMenuStrip1 = new ContextMenuStrip(components);
            tsmConfig = new ToolStripMenuItem();
            chName = new ColumnHeader();
            chValue = new ColumnHeader();
            contextMenuStrip1.SuspendLayout();
            SuspendLayout();
            infoViewer1.AllowColumnReorder = true;
            infoViewer1.Columns.AddRange(new ColumnHeader[] { chName, chValue });
            infoViewer1.FullRowSelect = true;
            infoViewer1.HeaderStyle = ColumnHeaderStyle.None;
            resources.ApplyResources(infoViewer1, "infoViewer1");
            infoViewer1.View = View.Details;
            infoViewer1.SizeChanged += new EventHandler(infoViewer1_SizeChanged);
            contextMenuStrip1.Items.AddRange(new ToolStripItem[] { tsmConfig });
            contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(contextMenuStrip1, "contextMenuStrip1");
            tsmConfig.Name = "tsmConfig";
            resources.ApplyResources(tsmConfig, "tsmConfig");
            tsmConfig.Click += new EventHandler(tsmConfig_Click);
            resources.ApplyResources(chName, "chName");
            resources.ApplyResources(chValue, "chValue");
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            HideOnClose = true;
            Name = "ParameterForm";
            ShowIcon = false;
            DockStateChanged += new EventHandler(ParameterForm_DockStateChanged);
            FormClosing += new FormClosingEventHandler(ParameterForm_FormClosing);
            Load += new EventHandler(ParameterForm_Load);
            Controls.SetChildIndex(infoViewer1, 0);
            contextMenuStrip1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
