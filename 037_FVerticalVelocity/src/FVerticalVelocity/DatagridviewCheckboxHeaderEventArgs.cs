using System;

namespace FVerticalVelocity
{
    /// <summary>
    /// What the summary table's header check box reports when clicked: its new check state.
    /// </summary>
    public class DatagridviewCheckboxHeaderEventArgs : EventArgs
    {
        public bool CheckedState { get; set; }
    }
}
