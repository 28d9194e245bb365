/*
 * Confines the mouse pointer to a control's on-screen client area and lifts that confinement by
 * clearing the clip.
 */
using System.Drawing;
using System.Windows.Forms;

namespace FCollector.Controls
{
    public class CursorOperate
    {
        //cursor
        public void LockCursor(Control _MouseControl)
        {
            Cursor.Clip = (_MouseControl.RectangleToScreen(new Rectangle(0, 0, _MouseControl.ClientSize.Width, _MouseControl.ClientSize.Height)));
        }
        public void ReleaseCursor()
        {
            Cursor.Clip = Rectangle.Empty;
        }
    }
}
