using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace UpgradeCollector.Function
{
    /// <summary>
    /// 控件扩展方法
    /// </summary>
    public static class ControlExtension
    {
        /// <summary>
        /// 正在移动的控件及其计时器
        /// </summary>
        private static readonly Dictionary<Control, Timer> movingTimers = new Dictionary<Control, Timer>();

        /// <summary>
        /// 控件位置渐变:每次移动step像素,直到到达目标位置。
        /// 再次调用时以新的目标和步长替换正在进行的移动。
        /// </summary>
        /// <param name="control">控件</param>
        /// <param name="location">目标位置</param>
        /// <param name="step">每次移动的步长(像素)</param>
        public static void LocationGradualChange(this Control control, Point location, int step)
        {
            Timer timer;
            // Any earlier move is stopped first, so only one timer ever moves a control.
            if (movingTimers.TryGetValue(control, out timer))
            {
                timer.Stop();
                timer.Dispose();
                movingTimers.Remove(control);
            }

            // Before the control is shown there is nothing to animate.
            if (!control.IsHandleCreated || !control.Visible || step <= 0)
            {
                control.Location = location;
                return;
            }

            timer = new Timer();
            timer.Interval = 10;
            timer.Tick += (s, e) =>
            {
                // A disposed control is dropped so the dictionary does not keep it alive.
                if (control.IsDisposed)
                {
                    timer.Stop();
                    timer.Dispose();
                    movingTimers.Remove(control);
                    return;
                }
                Point cur = control.Location;
                // Each axis moves at most step pixels and never overshoots. From X 0 toward 25
                // with step 10, it goes 10, 20, 25.
                int x = cur.X + Math.Sign(location.X - cur.X) * Math.Min(step, Math.Abs(location.X - cur.X));
                int y = cur.Y + Math.Sign(location.Y - cur.Y) * Math.Min(step, Math.Abs(location.Y - cur.Y));
                control.Location = new Point(x, y);
                // The timer is removed only on arrival. A new call replaces it through the
                // dictionary.
                if (control.Location == location)
                {
                    timer.Stop();
                    timer.Dispose();
                    movingTimers.Remove(control);
                }
            };
            movingTimers[control] = timer;
            timer.Start();
        }
    }
}
