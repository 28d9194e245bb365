/*
 * A topmost floating panel of six link labels lets the user pick an editing operation for a line.
 * Each click stores the choice in currentOperation and raises OperationChanged, so listeners read
 * CurrentOperation from inside their handler. The three point modes mark only their own link as
 * visited, which shows the active mode. Delete records its operation, notifies and then closes the
 * form, while Exit only closes it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using HCollector.Controls;

namespace Survey.Controls
{
    public partial class LineToolForm : ToolForm
    {
        /// <summary>
        /// Starts as MovePoint, the enum's zero value, while no link is marked visited.
        /// </summary>
        private LineToolForm.Operation currentOperation;
        private IContainer components;
        private LinkLabel linkLabelMove;
        private LinkLabel linkLabelDeletePoint;
        private LinkLabel linkLabelSetPoint;
        private LinkLabel linkLabelDelete;
        private LinkLabel linkLabelExit;
        private LinkLabel linkLabelReverse;

        public event EventHandler OperationChanged;

        public LineToolForm.Operation CurrentOperation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.currentOperation;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnOperationChanged()
        {
            // With no subscribers the event is skipped, so changing the mode needs no listener.
            if (this.OperationChanged != null)
            {
                this.OperationChanged(this, new EventArgs());
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void linkLabelMove_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Because the field starts as MovePoint, a first click on Move returns here without
            // marking its link or raising the event. A repeat click on the active mode does the
            // same.
            if (this.currentOperation != LineToolForm.Operation.MovePoint)
            {
                this.currentOperation = LineToolForm.Operation.MovePoint;
                this.linkLabelMove.LinkVisited = true;
                this.linkLabelDeletePoint.LinkVisited = false;
                this.linkLabelSetPoint.LinkVisited = false;
                this.OnOperationChanged();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void linkLabelDeletePoint_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (this.currentOperation != LineToolForm.Operation.DeletePoint)
            {
                this.currentOperation = LineToolForm.Operation.DeletePoint;
                this.linkLabelMove.LinkVisited = false;
                this.linkLabelDeletePoint.LinkVisited = true;
                this.linkLabelSetPoint.LinkVisited = false;
                this.OnOperationChanged();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void linkLabelSetPoint_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (this.currentOperation != LineToolForm.Operation.SetPoint)
            {
                this.currentOperation = LineToolForm.Operation.SetPoint;
                this.linkLabelMove.LinkVisited = false;
                this.linkLabelDeletePoint.LinkVisited = false;
                this.linkLabelSetPoint.LinkVisited = true;
                this.OnOperationChanged();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void linkLabelDelete_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {

            // A second Delete click returns without notifying or closing again.
            if (this.currentOperation == LineToolForm.Operation.Delete) return;
            
            this.currentOperation = LineToolForm.Operation.Delete;
            this.OnOperationChanged();
            // Close runs after the notification, so handlers still see Delete in CurrentOperation
            // while the form is open.
            this.Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void linkLabelExit_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Leaves currentOperation unchanged and raises no event.
            this.Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void linkLabelReverse_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // There is no equality guard, so each click raises OperationChanged again. Visited
            // states are untouched, so the last point mode's link stays marked.
            this.currentOperation = LineToolForm.Operation.Reverse;
            this.OnOperationChanged();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose, not during
            // finalization.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LineToolForm));
            this.linkLabelMove = new LinkLabel();
            this.linkLabelDeletePoint = new LinkLabel();
            this.linkLabelSetPoint = new LinkLabel();
            this.linkLabelDelete = new LinkLabel();
            this.linkLabelExit = new LinkLabel();
            this.linkLabelReverse = new LinkLabel();
            this.SuspendLayout();
            this.linkLabelMove.AccessibleDescription = null;
            this.linkLabelMove.AccessibleName = null;
            resources.ApplyResources(this.linkLabelMove, "linkLabelMove");
            this.linkLabelMove.Font = null;
            this.linkLabelMove.Name = "linkLabelMove";
            this.linkLabelMove.TabStop = true;
            this.linkLabelMove.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelMove_LinkClicked);
            this.linkLabelDeletePoint.AccessibleDescription = null;
            this.linkLabelDeletePoint.AccessibleName = null;
            resources.ApplyResources(this.linkLabelDeletePoint, "linkLabelDeletePoint");
            this.linkLabelDeletePoint.Font = null;
            this.linkLabelDeletePoint.Name = "linkLabelDeletePoint";
            this.linkLabelDeletePoint.TabStop = true;
            this.linkLabelDeletePoint.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelDeletePoint_LinkClicked);
            this.linkLabelSetPoint.AccessibleDescription = null;
            this.linkLabelSetPoint.AccessibleName = null;
            resources.ApplyResources(this.linkLabelSetPoint, "linkLabelSetPoint");
            this.linkLabelSetPoint.Font = null;
            this.linkLabelSetPoint.Name = "linkLabelSetPoint";
            this.linkLabelSetPoint.TabStop = true;
            this.linkLabelSetPoint.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelSetPoint_LinkClicked);
            this.linkLabelDelete.AccessibleDescription = null;
            this.linkLabelDelete.AccessibleName = null;
            resources.ApplyResources(this.linkLabelDelete, "linkLabelDelete");
            this.linkLabelDelete.Font = null;
            this.linkLabelDelete.Name = "linkLabelDelete";
            this.linkLabelDelete.TabStop = true;
            this.linkLabelDelete.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelDelete_LinkClicked);
            this.linkLabelExit.AccessibleDescription = null;
            this.linkLabelExit.AccessibleName = null;
            resources.ApplyResources(this.linkLabelExit, "linkLabelExit");
            this.linkLabelExit.Font = null;
            this.linkLabelExit.Name = "linkLabelExit";
            this.linkLabelExit.TabStop = true;
            this.linkLabelExit.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelExit_LinkClicked);
            this.linkLabelReverse.AccessibleDescription = null;
            this.linkLabelReverse.AccessibleName = null;
            resources.ApplyResources(this.linkLabelReverse, "linkLabelReverse");
            this.linkLabelReverse.Font = null;
            this.linkLabelReverse.Name = "linkLabelReverse";
            this.linkLabelReverse.TabStop = true;
            this.linkLabelReverse.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelReverse_LinkClicked);
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.linkLabelReverse);
            this.Controls.Add(this.linkLabelExit);
            this.Controls.Add(this.linkLabelDelete);
            this.Controls.Add(this.linkLabelSetPoint);
            this.Controls.Add(this.linkLabelDeletePoint);
            this.Controls.Add(this.linkLabelMove);
            this.Icon = null;
            this.Name = "LineToolControl";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// MovePoint comes first, so it is the default held by currentOperation.
        /// </summary>
        public enum Operation
        {
            MovePoint,
            DeletePoint,
            SetPoint,
            Reverse,
            Delete
        }
    }
}
