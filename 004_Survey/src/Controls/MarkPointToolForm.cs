/*
 * Floating tool window for a point mark. Its link labels pick an operation, store it in the
 * inherited currentOperation and then call the inherited OnOperationChanged. Both loading the form
 * and Reset choose moving as the starting operation.
 */
using HCollector.Controls;
using System;
using System.Windows.Forms;

namespace Survey.Controls
{
    public partial class MarkPointToolForm : MarkToolForm
    {   
        public MarkPointToolForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only the Move link is shown as visited, so the user can see which of the two selectable
        /// modes is active.
        /// </summary>
        private void linkLabelMove_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            currentOperation = MarkToolForm.Operation.MovePoint;
            linkLabelMove.LinkVisited = true;
            linkLabelSetPoint.LinkVisited = false;
            OnOperationChanged();
        }

        /// <summary>
        /// DeletePoint is not one of the two selectable modes, so both visited marks are cleared.
        /// </summary>
        private void linkLabelDeletePoint_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            currentOperation = MarkToolForm.Operation.DeletePoint;
            linkLabelMove.LinkVisited = false;
            linkLabelSetPoint.LinkVisited = false;
            OnOperationChanged();
        }

        private void linkLabelSetPoint_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            currentOperation = MarkToolForm.Operation.SetPoint;
            linkLabelMove.LinkVisited = false;
            linkLabelSetPoint.LinkVisited = true;
            OnOperationChanged();
        }

        /// <summary>
        /// Delete is a one-shot action: the change is reported first and only then does the form
        /// close.
        /// </summary>
        private void linkLabelDelete_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            currentOperation = MarkToolForm.Operation.Delete;
            OnOperationChanged();
            Close();
        }

        private void linkLabelExit_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Close();

        }

        /// <summary>
        /// Reuses the Move handler with a new empty link, so the form opens in move mode.
        /// </summary>
        private void MarkPointToolForm_Load(object sender, EventArgs e)
        {
            linkLabelMove_LinkClicked(sender, new LinkLabelLinkClickedEventArgs(new LinkLabel.Link()));
        }

        /// <summary>
        /// Returns to the same move state as on load; the handler never reads its sender, so a
        /// plain object is passed.
        /// </summary>
        public override void Reset()
        {
            linkLabelMove_LinkClicked(new object(), new LinkLabelLinkClickedEventArgs(new LinkLabel.Link()));

        }

        /// <summary>
        /// 关闭窗口时发生
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The designer components are released only when disposing is true; base.Dispose runs
            // in either case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

  


    }



}
