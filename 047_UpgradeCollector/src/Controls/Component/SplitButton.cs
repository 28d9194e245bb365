using System.Drawing;
using System.Windows.Forms;

namespace UpgradeCollector.Controls.Component
{
    /// <summary>
    /// 带下拉箭头的按钮:点击箭头区域(AlwaysDropDown时点击任意处)在按钮下方弹出ContextMenuStrip
    /// </summary>
    public class SplitButton : Button
    {
        /// <summary>
        /// 下拉箭头区域宽度
        /// </summary>
        private const int SplitWidth = 18;

        /// <summary>
        /// 点击按钮任意处都弹出菜单
        /// </summary>
        public bool AlwaysDropDown { get; set; }

        /// <summary>
        /// 点击按钮部分(箭头区域以外)
        /// </summary>
        public event System.EventHandler ButtonClick;

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            // Only the rightmost SplitWidth (18) pixels open the menu, unless AlwaysDropDown is
            // set. The menu opens just under the button's bottom edge.
            if (mevent.Button == MouseButtons.Left && ContextMenuStrip != null
                && (AlwaysDropDown || mevent.X >= Width - SplitWidth))
            {
                ContextMenuStrip.Show(this, new Point(0, Height));
            }
            else if (mevent.Button == MouseButtons.Left && ClientRectangle.Contains(mevent.Location))
            {
                ButtonClick?.Invoke(this, System.EventArgs.Empty);
            }
            // The base call still raises Click, including when the menu was opened.
            base.OnMouseUp(mevent);
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            // Small down arrow in the split area.
            int cx = Width - SplitWidth / 2;
            // cx is the middle of the arrow area. For Width 100 it is 91, giving an arrow 8 pixels
            // wide and 4 high.
            int cy = Height / 2;
            Point[] arrow = { new Point(cx - 4, cy - 2), new Point(cx + 4, cy - 2), new Point(cx, cy + 2) };
            using (Brush brush = new SolidBrush(Enabled ? ForeColor : SystemColors.GrayText))
            {
                pevent.Graphics.FillPolygon(brush, arrow);
            }
        }
    }
}
