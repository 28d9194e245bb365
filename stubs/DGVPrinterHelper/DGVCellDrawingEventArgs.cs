// Stand-in for the outside open-source grid printer's DGVCellDrawingEventArgs (DGVPrinterHelper),
// the argument of the part's own CellOwnerDrawEventHandler delegate (003): what a handler needs to
// draw one grid cell itself.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DGVPrinterHelper
{
    public partial class DGVCellDrawingEventArgs : EventArgs
    {
        public Graphics g;
        public RectangleF DrawingBounds;
        public DataGridViewCellStyle CellStyle;
        public int row;
        public int column;
        public bool Handled;

        public DGVCellDrawingEventArgs(Graphics graphics, RectangleF bounds, DataGridViewCellStyle style, int row, int column)
        {
            g = graphics;
            DrawingBounds = bounds;
            CellStyle = style;
            this.row = row;
            this.column = column;
        }
    }
}
