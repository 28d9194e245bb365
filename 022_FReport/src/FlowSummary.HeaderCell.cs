/*
 * Draws a check box centred in a DataGridView column header and turns a click on that box into a
 * toggle event. Paint stores the box's size and position, plus the cell origin, and OnMouseClick
 * later reads them to hit-test the click. A hit flips checkState, raises OnCheckBoxClicked with
 * the new state and asks the grid to repaint the cell. Hit testing uses whatever the last Paint
 * stored.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace FReport
{
    /// <summary>
    /// What the summary table's header check box reports when clicked: its new check state.
    /// </summary>
    public class DatagridviewCheckboxHeaderEventArgs : EventArgs
    {
        public bool CheckedState { get; set; }
    }

    public partial class FlowSummary
    {
        /// <summary>
        /// Column header cell that draws a check box; a click on the box flips checkState and raises
        /// OnCheckBoxClicked with the new state.
        /// </summary>
        public partial class DatagridviewCheckboxHeaderCell : DataGridViewColumnHeaderCell
        {
            public delegate void HeaderEventHander(object sender, DatagridviewCheckboxHeaderEventArgs e);
            public event HeaderEventHander OnCheckBoxClicked;

            private Point checkBoxLocation = new Point();
            private Size checkBoxSize = new Size();
            /// <summary>
            /// Public so other code can read or set it; setting it directly does not repaint, so
            /// the change shows on the next paint.
            /// </summary>
            public bool checkState = false;
            private Point cellLocation = new Point();

            protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
                DataGridViewElementStates dataGridViewElementState, object value, object formattedValue, string errorText,
                DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
            {
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState, value, formattedValue,
                    errorText, cellStyle, advancedBorderStyle, paintParts);
                CheckBoxState cbState = checkState ? CheckBoxState.CheckedNormal : CheckBoxState.UncheckedNormal;
                checkBoxSize = CheckBoxRenderer.GetGlyphSize(graphics, cbState);
                // Example: a 100x24 cell at (200,0) with a 13x13 glyph puts the box at (243,5);
                // integer division drops the half pixel.
                checkBoxLocation = new Point(cellBounds.Location.X + (cellBounds.Width - checkBoxSize.Width) / 2,
                    cellBounds.Location.Y + (cellBounds.Height - checkBoxSize.Height) / 2);
                cellLocation = cellBounds.Location;
                CheckBoxRenderer.DrawCheckBox(graphics, checkBoxLocation, cbState);
            }

            protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
            {
                // e.Location is relative to the cell; the box was drawn relative to the grid.
                Point p = new Point(e.X + cellLocation.X, e.Y + cellLocation.Y);
                // Both bounds are inclusive, so the hit area is one pixel wider and taller than
                // the glyph.
                if (p.X >= checkBoxLocation.X && p.X <= checkBoxLocation.X + checkBoxSize.Width &&
                    p.Y >= checkBoxLocation.Y && p.Y <= checkBoxLocation.Y + checkBoxSize.Height)
                {
                    checkState = !checkState;
                    OnCheckBoxClicked?.Invoke(this, new DatagridviewCheckboxHeaderEventArgs { CheckedState = checkState });
                    // Skipped when the cell is not attached to a grid.
                    DataGridView?.InvalidateCell(this);
                }
                // The base handler runs whether or not the box was hit.
                base.OnMouseClick(e);
            }
        }
    }
}
