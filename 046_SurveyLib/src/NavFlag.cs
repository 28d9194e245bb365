using System;
using System.Drawing;
using WindowsAPI;

namespace SurveyLib
{
    /// <summary>
    /// 导航标志：由GPS天线位置推算设备位置（杆臂改正），以及在屏幕上绘制导航标志。
    /// </summary>
    public static class NavFlag
    {
        /// <summary>A plane position with height.</summary>
        public struct XYH
        {
            public double X;
            public double Y;
            public double H;
        }

        /// <summary>
        /// The plane position of a device whose offset from the antenna in the boat frame is
        /// (dx forward, dy starboard, dh up), the antenna being at (x, y, h): the offset is turned by
        /// roll, pitch and heading (radians, heading clockwise from north) and added.
        /// </summary>
        public static XYH GetWorkPositionA(double dx, double dy, double dh, double x, double y, double h,
            double heading, double pitch, double roll)
        {
            // Roll about the forward axis, then pitch about the starboard axis (bow up positive).
            double y1 = dy * Math.Cos(roll) - dh * Math.Sin(roll);
            double h1 = dy * Math.Sin(roll) + dh * Math.Cos(roll);
            double x2 = dx * Math.Cos(pitch) - h1 * Math.Sin(pitch);
            double h2 = dx * Math.Sin(pitch) + h1 * Math.Cos(pitch);
            XYH result;
            result.X = x + x2 * Math.Cos(heading) - y1 * Math.Sin(heading);
            result.Y = y + x2 * Math.Sin(heading) + y1 * Math.Cos(heading);
            result.H = h + h2;
            return result;
        }

        /// <summary>
        /// Draws a navigation mark (a circle with a cross) of the given COLORREF at the screen point;
        /// markType picks nothing else here. scale sizes it (1 is 8 pixels across).
        /// </summary>
        public static void DrawNavMark(IntPtr hdc, uint markType, Point pt, int color, double scale)
        {
            int r = Math.Max(2, (int)Math.Round(4 * (scale <= 0 ? 1 : scale)));
            int pen = GDI.CreatePen(GDI.PS_SOLID, 1, color);
            int oldPen = GDI.SelectObject(hdc, pen);
            int oldBrush = GDI.SelectObject(hdc, GDI.GetStockObject(GDI.NULL_BRUSH));
            GDI.Ellipse(hdc, pt.X - r, pt.Y - r, pt.X + r, pt.Y + r);
            GDI.MoveTo(hdc, pt.X - r, pt.Y);
            GDI.LineTo(hdc, pt.X + r, pt.Y);
            GDI.MoveTo(hdc, pt.X, pt.Y - r);
            GDI.LineTo(hdc, pt.X, pt.Y + r);
            GDI.SelectObject(hdc, oldBrush);
            GDI.SelectObject(hdc, oldPen);
            GDI.DeleteObject(pen);
        }
    }

}
