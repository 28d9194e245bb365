using System.Drawing;
using System.Windows.Forms;

namespace UpgradeCollector.Controls.Component
{
    /// <summary>
    /// 无边框窗体的容器面板:双缓冲,绘制一像素的窗体边框
    /// </summary>
    public class ContainerPanel : Panel
    {
        public ContainerPanel()
        {
            // ResizeRedraw repaints the whole panel on resize, so no old border lines stay behind.
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Pen pen = new Pen(Color.DarkGray))
            {
                // DrawRectangle covers width+1 pixels, so the -1 keeps the right and bottom edges
                // inside.
                e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            }
        }
    }
}
