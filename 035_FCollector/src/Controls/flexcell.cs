/*
 * Declares a list-view hit-test record, explicit group-state codes and six tab drawing modes
 * numbered 0 to 5.
 */
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing.Design;
using System.Drawing;
using System.Drawing.Imaging;



namespace FCollector.Controls
{
    public struct LVHITTESTINFO
    {
        public Point pt;
        public int flags;
        public int iItem;
        public int iSubItem;
        public int iGroup; // available only when group support is enabled in the list view
    } 

    public enum GroupState
    {
        /// <summary>
        /// COLLAPSIBLE (8) and COLLAPSED (1) use separate bits, so OR-ing them gives 9; EXPANDED is
        /// 0.
        /// </summary>
        COLLAPSIBLE = 8,
        COLLAPSED = 1,
        EXPANDED = 0
    }

    public enum TabDrawModeExt
    {
        Normal,
        OwnerDrawFixed,
        ImageAboveText,
        ImageBeforeText,
        TextAboveImage,
        TextBeforeImage
    }
}
