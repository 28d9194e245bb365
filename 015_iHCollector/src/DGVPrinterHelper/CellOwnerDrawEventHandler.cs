/*
 * Declares a delegate type whose handlers take a sender and DGVCellDrawingEventArgs.
 */
namespace DGVPrinterHelper {
    public delegate void CellOwnerDrawEventHandler(object sender, DGVCellDrawingEventArgs e);
}
