using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace FReport.Controls
{
    /// <summary>
    /// A grid whose column headers can be grouped: a column listed in SpanRows shows a shared upper
    /// header (the group's text over SpanInfo.Count columns from SpanInfo.Start) above its own
    /// text, which takes the lower half of the header row. The printing helper draws the same
    /// two-level header from SpanRows.
    /// </summary>
    public class RowMergeView : DataGridView
    {
        /// <summary>Column index -> the group header that column belongs to.</summary>
        public Dictionary<int, SpanInfo> SpanRows { get; } = new Dictionary<int, SpanInfo>();

        /// <summary>
        /// Groups count columns from column start under one upper header with text.
        /// </summary>
        public void AddSpanHeader(int start, int count, string text)
        {
            for (int i = 0; i < count; i++)
            {
                SpanRows[start + i] = new SpanInfo(text, i, start, start + count - 1);
            }
        }

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex == -1 && e.ColumnIndex >= 0 && SpanRows.ContainsKey(e.ColumnIndex))
            {
                SpanInfo span = SpanRows[e.ColumnIndex];
                e.PaintBackground(e.CellBounds, false);
                Rectangle lower = new Rectangle(e.CellBounds.X, e.CellBounds.Y + e.CellBounds.Height / 2, e.CellBounds.Width - 1, e.CellBounds.Height / 2 - 1);
                using (Pen pen = new Pen(GridColor))
                {
                    e.Graphics.DrawLine(pen, lower.Left, lower.Top, lower.Right, lower.Top);
                }
                TextRenderer.DrawText(e.Graphics, e.Value == null ? "" : e.Value.ToString(), e.CellStyle.Font, lower, e.CellStyle.ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                // The group text is drawn once, across the group's columns, from its first column.
                if (span.Position == 0)
                {
                    int width = 0;
                    for (int i = span.Start; i <= span.End && i < Columns.Count; i++)
                    {
                        width += Columns[i].Width;
                    }
                    Rectangle upper = new Rectangle(e.CellBounds.X, e.CellBounds.Y, width - 1, e.CellBounds.Height / 2);
                    TextRenderer.DrawText(e.Graphics, span.Text, e.CellStyle.Font, upper, e.CellStyle.ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                }
                e.Handled = true;
                return;
            }
            base.OnCellPainting(e);
        }
    }

    /// <summary>One column's place in a grouped header.</summary>
    public struct SpanInfo
    {
        public string Text;
        public int Position;
        public int Start;
        public int End;

        public SpanInfo(string text, int position, int start, int end)
        {
            Text = text;
            Position = position;
            Start = start;
            End = end;
        }
    }
}
