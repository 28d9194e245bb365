// Stands in for AreaClip.GetRadialPoint of the outside chart-layer library (namespace Collector):
// where a ray from a point inside a screen rectangle, at a bearing in degrees (clockwise from
// screen up), leaves the rectangle. The survey window moves the boat there when it runs off screen.
using System;
using System.Drawing;

namespace Collector
{
    public static partial class AreaClip
    {
        /// <summary>
        /// The point where the ray from center at bearing angle (degrees, 0 = up, clockwise) meets
        /// the edge of rect, written into result; true when found. A center outside rect gives center
        /// itself and false.
        /// </summary>
        public static bool GetRadialPoint(Rectangle rect, Point center, double angle, ref Point result)
        {
            if (!rect.Contains(center))
            {
                result = center;
                return false;
            }
            double a = angle * Math.PI / 180;
            double dx = Math.Sin(a), dy = -Math.Cos(a);
            double t = double.MaxValue;
            if (dx > 0) t = Math.Min(t, (rect.Right - center.X) / dx);
            if (dx < 0) t = Math.Min(t, (rect.Left - center.X) / dx);
            if (dy > 0) t = Math.Min(t, (rect.Bottom - center.Y) / dy);
            if (dy < 0) t = Math.Min(t, (rect.Top - center.Y) / dy);
            result = new Point((int)Math.Round(center.X + dx * t), (int)Math.Round(center.Y + dy * t));
            return true;
        }
    }
}
