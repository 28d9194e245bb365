/*
 * Declares the callback signature that the grid printing helper uses to let callers draw cells
 * themselves.
 */
namespace DGVPrinterHelper
{
    public delegate void CellOwnerDrawEventHandler(object sender, DGVCellDrawingEventArgs e);
}
