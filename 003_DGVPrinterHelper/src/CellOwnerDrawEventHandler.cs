/*
 * Declares a handler signature that takes a sender object and DGVCellDrawingEventArgs.
 */
namespace DGVPrinterHelper
{
    public delegate void CellOwnerDrawEventHandler(object sender, DGVCellDrawingEventArgs e);
}
