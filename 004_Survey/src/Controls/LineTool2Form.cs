/*
 * Presents a dockable panel of link labels for choosing an editing operation on a line, and
 * announces each choice through the OperationChanged event. Each click handler stores its choice
 * in currentOperation before raising the event, so subscribers read CurrentOperation inside their
 * handler. The three point modes are exclusive: the chosen link is marked visited and the other
 * two are cleared. Delete raises the event and then closes the form, while Exit only closes it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Survey.Properties;
using WeifenLuo.WinFormsUI.Docking;
using System.Drawing;

namespace Survey.Controls
{
    public class LineTool2Form : ToolForm
    {
        /// <summary>
        /// Backs Selected; the property setter also relabels linkLabelSelected, so assign through
        /// the property to keep the text in step.
        /// </summary>
        private bool selected;
        /// <summary>
        /// Starts as MovePoint, the enum's first member with value 0, so a first click on the Move
        /// link returns early and raises no event.
        /// </summary>
        private Operation currentOperation;
        private IContainer components;
        private LinkLabel linkLabelMove;
        private LinkLabel linkLabelDeletePoint;
        private LinkLabel linkLabelSetPoint;
        private LinkLabel linkLabelDelete;
        private LinkLabel linkLabelExit;
        private LinkLabel linkLabelSelected;
        private LinkLabel linkLabelReverse;

        public event EventHandler OperationChanged;

        public Operation CurrentOperation
        {
            get
            {
                return this.currentOperation;
            }
        }

        public bool Selected 
        { 
            get 
            { 
                return this.selected; 
            } 
            set 
            { 
                this.selected = value;
                // When selected is true the link shows StringUnselected, otherwise StringSelected.
                this.linkLabelSelected.Text = this.selected ? Resources.StringUnselected : Resources.StringSelected;
            } 
        }

        /// <summary>
        /// With no subscribers this does nothing.
        /// </summary>
        private void OnOperationChanged()
        {
            if (this.OperationChanged != null)
            {
                this.OperationChanged(this, new EventArgs());
            }
        }

        private void linkLabelMove_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Clicking the mode that is already active is ignored, so no duplicate event is
            // raised.
            if (this.currentOperation == Operation.MovePoint)
            {
                return;
            }
            this.currentOperation = Operation.MovePoint;
            this.linkLabelMove.LinkVisited = true;
            this.linkLabelDeletePoint.LinkVisited = false;
            this.linkLabelSetPoint.LinkVisited = false;
            
            this.OnOperationChanged();
        }

        private void linkLabelDeletePoint_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (this.currentOperation == Operation.DeletePoint)
            {
                return;
            }
            this.currentOperation = Operation.DeletePoint;
            this.linkLabelMove.LinkVisited = false;
            this.linkLabelDeletePoint.LinkVisited = true;
            this.linkLabelSetPoint.LinkVisited = false;

            this.OnOperationChanged();
        }

        private void linkLabelSetPoint_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (this.currentOperation == Operation.SetPoint)
            {
                return;
            }
            this.currentOperation = Operation.SetPoint;
            this.linkLabelMove.LinkVisited = false;
            this.linkLabelDeletePoint.LinkVisited = false;
            this.linkLabelSetPoint.LinkVisited = true;

            this.OnOperationChanged();
        }

        private void linkLabelDelete_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (this.currentOperation == Operation.Delete)
            {
                return;
            }
            this.currentOperation = Operation.Delete;
            // The event is raised before Close, so subscribers see Operation.Delete while the form
            // is still open.
            this.OnOperationChanged();
            this.Close();
        }

        private void linkLabelExit_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.Close();
        }

        private void linkLabelSelected_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Unlike the point modes, this raises the event on every click; subscribers read
            // Selected for the toggled state.
            this.Selected = !this.Selected;
            this.currentOperation = Operation.Selected;
            this.OnOperationChanged();
        }

        private void linkLabelReverse_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Raises the event on every click and leaves the point-mode LinkVisited marks
            // unchanged.
            this.currentOperation = Operation.Reverse;
            this.OnOperationChanged();
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose, and only if it
            // exists.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LineTool2Form));
            this.linkLabelMove = new LinkLabel();
            this.linkLabelDeletePoint = new LinkLabel();
            this.linkLabelSetPoint = new LinkLabel();
            this.linkLabelDelete = new LinkLabel();
            this.linkLabelExit = new LinkLabel();
            this.linkLabelSelected = new LinkLabel();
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

            this.linkLabelSelected.AccessibleDescription = null;
            this.linkLabelSelected.AccessibleName = null;
            resources.ApplyResources(this.linkLabelSelected, "linkLabelSelected");
            this.linkLabelSelected.Font = null;
            this.linkLabelSelected.Name = "linkLabelSelected";
            this.linkLabelSelected.TabStop = true;
            this.linkLabelSelected.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelSelected_LinkClicked);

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
            this.Controls.Add(this.linkLabelSelected);
            this.Controls.Add(this.linkLabelExit);
            this.Controls.Add(this.linkLabelDelete);
            this.Controls.Add(this.linkLabelSetPoint);
            this.Controls.Add(this.linkLabelDeletePoint);
            this.Controls.Add(this.linkLabelMove);
            this.Icon = null;
            this.Name = "LineTool2Form";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Values reported through CurrentOperation when OperationChanged fires.
        /// </summary>
        public enum Operation
        {
            MovePoint,
            DeletePoint,
            SetPoint,
            Reverse,
            Delete,
            Selected,
        }
    }
}
