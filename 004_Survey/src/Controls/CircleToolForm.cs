/*
 * Provides a small tool window whose link labels switch the inherited currentOperation between
 * moving a point, setting a point and deleting the mark. Each switch raises OnOperationChanged so
 * listeners can react. Move and set-point are the selectable modes, and the visited styling shows
 * which one is active. On load and on Reset the form returns to move mode by calling the move
 * handler directly.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using HCollector.Controls;


namespace Survey.Controls
{
    public class CircleToolForm : MarkToolForm
    {
        private IContainer components;
        private LinkLabel linkLabelMove;
        private LinkLabel linkLabelSetPoint;
        private LinkLabel linkLabelDelete;
        private LinkLabel linkLabelExit;

        public CircleToolForm()
        {
            InitializeComponent();
        }

        private void linkLabelMove_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The two visited flags act as a selection marker, so only the active mode among move
            // and set-point shows as visited.
            linkLabelMove.LinkVisited = true;
            linkLabelSetPoint.LinkVisited = false;
            currentOperation = Operation.MovePoint;
            this.OnOperationChanged();
        }

        private void linkLabelDeletePoint_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            currentOperation = Operation.DeletePoint;
            linkLabelMove.LinkVisited = false;
            linkLabelSetPoint.LinkVisited = false;
            this.OnOperationChanged();
        }

        private void linkLabelSetPoint_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            currentOperation = Operation.SetPoint;
            linkLabelSetPoint.LinkVisited = true;
            linkLabelMove.LinkVisited = false;
            this.OnOperationChanged();
        }

        private void linkLabelDelete_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            currentOperation = Operation.Delete;
            this.OnOperationChanged();
            // The form closes only after OnOperationChanged has already reported the Delete
            // operation.
            this.Close();
        }

        private void linkLabelExit_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.Close();
        }

        private void CircleToolForm_Load(object sender, EventArgs e)
        {
            // The window opens in move mode. A new empty Link is passed only because the
            // event-args constructor needs one, and the handler never reads it.
            this.linkLabelMove_LinkClicked(sender, new LinkLabelLinkClickedEventArgs(new LinkLabel.Link()));
        }

        public override void Reset()
        {
            // Reset applies the same default as load. The sender is a throwaway object because the
            // handler never reads it.
            this.linkLabelMove_LinkClicked(new object(), new LinkLabelLinkClickedEventArgs(new LinkLabel.Link()));
        }

        protected override void Dispose(bool disposing)
         {
            // Child components are released only on explicit disposal, not on the finalizer path.
            if (disposing && (this.components != null))
            {
                 this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CircleToolForm));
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
            // CircleToolForm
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
            this.Name = "CircleToolForm";
            this.Load += new System.EventHandler(this.CircleToolForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
