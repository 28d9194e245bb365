/*
 * Draws a dashed rubber-band rectangle over a control while the mouse drags. DrawStart fixes the
 * corner, confines the pointer and captures the mouse. Each move then redraws the frame at its new
 * size.
 */
using System.Drawing;
using System.Windows.Forms;

namespace FCollector.Controls
{
    public class dashRectangle
    {
        private Control _MouseControl;
        private Rectangle _MouseRect;
        public dashRectangle(Control InitControl, Rectangle InitRectangle)
        {
            _MouseControl = InitControl;
            _MouseRect = InitRectangle;
        }
        public bool isDrawRect(System.Drawing.Point p)
        {
            // Width or height turns negative when the point lies left of or above the start
            // corner; only a zero size returns false.
            _MouseRect.Width = p.X - _MouseRect.Left;
            _MouseRect.Height = p.Y - _MouseRect.Top;
            if (_MouseRect.Width == 0 || _MouseRect.Height == 0)
                return false;
            else
                return true;
        }
        public void ResizeToRectangle(System.Drawing.Point p)
        {
            // The reversible frame inverts the screen, so drawing it again at the old size erases
            // it before the new size is drawn.
            DrawRect();
            _MouseRect.Width = p.X - _MouseRect.Left;
            _MouseRect.Height = p.Y - _MouseRect.Top;
            DrawRect();
        }
        public void DrawRect()
        {	//drawRect
            // The rectangle is converted to screen coordinates because the frame is drawn on the
            // screen, not inside the control.
            ControlPaint.DrawReversibleFrame(_MouseControl.RectangleToScreen(_MouseRect), Color.White, FrameStyle.Dashed);	//画虚线框
        }
        public void DrawStart(System.Drawing.Point StartPoint)
        {
            _MouseRect = new Rectangle(StartPoint.X, StartPoint.Y, 0, 0);
            // Clipping to the client area keeps the drag inside the control.
            Cursor.Clip = (_MouseControl.RectangleToScreen(new Rectangle(0, 0, _MouseControl.ClientSize.Width, _MouseControl.ClientSize.Height)));
            _MouseControl.Capture = true;
        }
        public void ReleaseCursor()
        {
            if (Cursor.Clip != Rectangle.Empty)
                Cursor.Clip = (Rectangle.Empty);
        }
    }
}
