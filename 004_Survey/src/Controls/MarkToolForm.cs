using System;
using System.Runtime.CompilerServices;

namespace Survey.Controls
{
    /// <summary>
    /// Base of the floating mark-editing panels (point, line, rectangle, circle): a subclass sets
    /// currentOperation from its links and calls OnOperationChanged, the chart reads SelectedOperation.
    /// </summary>
    public class MarkToolForm : ToolForm
    {
        /// <summary>
        /// Starts as Select, the enum's zero value: nothing is picked until a link is clicked.
        /// </summary>
        protected MarkToolForm.Operation currentOperation;

        public event EventHandler OperationChanged;

        public MarkToolForm.Operation CurrentOperation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.currentOperation;
            }
        }

        public MarkToolForm.Operation SelectedOperation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.currentOperation;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void OnOperationChanged()
        {
            // With no subscribers the change is silent.
            if (this.OperationChanged != null)
            {
                this.OperationChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Puts the panel back to its first mode; each panel says which that is.
        /// </summary>
        public virtual void Reset()
        {
            this.currentOperation = MarkToolForm.Operation.Select;
        }

        public enum Operation
        {
            Select,
            MovePoint,
            DeletePoint,
            SetPoint,
            Delete
        }
    }
}
