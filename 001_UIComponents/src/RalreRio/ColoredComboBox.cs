/*
 * Owner-drawn combo box that paints its own frame, background and drop-down button over the native
 * rendering. Each paint message is handled by the base control first, then RenderComboBox draws a
 * border, fills the strip between the text area and the button, and paints a gradient button with
 * a triangular arrow. Painting reads cached button and text rectangles, which are filled from the
 * native GetComboBoxInfo call once the window handle exists. The three colour properties repaint
 * the control when changed, and OnDrawItem paints each list entry's background and text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace RalreRio
{
    public class ColoredComboBox : ComboBox
    {
        private Color _BaseColor;
        private Color _BorderColor;
        private Color _ArrowColor;
        /// <summary>
        /// Button rectangle as reported by GetComboBoxInfo; it stays empty until UpdateRectangles
        /// first runs.
        /// </summary>
        private Rectangle _ArrowRectangle;
        /// <summary>
        /// Text area inset 3 pixels from each edge and shortened by the button width;
        /// DrawBackground excludes it so the native text is not painted over.
        /// </summary>
        private Rectangle _ContentRectangle;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ColoredComboBox()
        {
            _BaseColor = SystemColors.WindowText;
            _BorderColor = SystemColors.WindowText;
            _ArrowColor = SystemColors.Window;
            // Fixed owner-draw mode gives every list item the same height and sends item painting
            // through OnDrawItem.
            base.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            base.DrawMode = DrawMode.OwnerDrawFixed;
        }

        /// <summary>
        /// Base of the button's gradient in RenderBackground; an alpha above 80 also adds the white
        /// gloss.
        /// </summary>
        [DefaultValue(typeof(Color), "SystemColors.WindowText"), Description("下拉按钮背景颜色")]
        public Color BaseColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._BaseColor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Invalidates only when the colour really changes, which avoids a needless
                // repaint.
                if (this._BaseColor != value)
                {
                    this._BaseColor = value;
                    base.Invalidate();
                }
            }
        }

        [DefaultValue(typeof(Color), "SystemColors.WindowText"), Description("边框的颜色")]
        public Color BorderColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._BorderColor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this._BorderColor != value)
                {
                    this._BorderColor = value;
                    base.Invalidate();
                }
            }
        }

        [DefaultValue(typeof(Color), "SystemColors.WindowText"), Description("下拉按钮颜色")]
        public Color ArrowColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._ArrowColor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this._ArrowColor != value)
                {
                    this._ArrowColor = value;
                    base.Invalidate();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // The handle exists at this point, so UpdateRectangles can pass it to GetComboBoxInfo.
            this.UpdateRectangles();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Size can change before the handle exists, and reading Handle inside UpdateRectangles
            // would create it early, so the update waits for OnCreateControl.
            if (base.IsHandleCreated)
            {
                this.UpdateRectangles();
                base.Invalidate();
            }
        }

        private void UpdateRectangles()
        {
            ComboBoxInfo comboBoxInfo = new ComboBoxInfo();
            // The native call requires cbSize to hold the struct's marshalled size before it is
            // made.
            comboBoxInfo.cbSize = Marshal.SizeOf(comboBoxInfo);
            GetComboBoxInfo(base.Handle, ref comboBoxInfo);
            // The button rectangle and content rectangle are worked out when the handle is
            // created and again whenever the size changes.
            this._ArrowRectangle = comboBoxInfo.rcButton.ToRectangle();
            // Example: a 121x21 control with a 17-pixel button gives a text area at (3,3) sized
            // 121-17-6 = 98 by 21-6 = 15.
            this._ContentRectangle = new Rectangle(3, 3, base.Width - this._ArrowRectangle.Width - 6, base.Height - 6);
            if (base.RightToLeft == RightToLeft.Yes)
            {
                // In right-to-left layout the button sits on the left, so the text area is moved
                // right past the button's right edge.
                this._ContentRectangle.X += this._ArrowRectangle.Right;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void WndProc(ref Message m)
        {
            int messageId = m.Msg;
            // 15 is the Win32 WM_PAINT message; every other message goes straight to the base
            // control.
            if (messageId == 15)
            {
                this.WmPaint(ref m);
                return;
            }
            base.WndProc(ref m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WmPaint(ref Message m)
        {
            // The base control paints first, so its text and state are already drawn before the
            // custom frame and button go on top.
            base.WndProc(ref m);
            this.RenderComboBox(ref m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RenderComboBox(ref Message m)
        {
            Rectangle rectangle = new Rectangle(Point.Empty, base.Size);
            // Drawing goes to the window's own device context; the Graphics is disposed in finally
            // so it is released even if a draw call throws.
            Graphics graphics = Graphics.FromHwnd(m.HWnd);
            try
            {
                this.DrawBorder(graphics, rectangle);
                this.DrawBackground(graphics, rectangle, this._ArrowRectangle);
                this.DrawArrowButton(graphics, this._ArrowRectangle);
            }
            finally
            {
                if (graphics != null)
                {
                    graphics.Dispose();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawBorder(Graphics g, Rectangle rect)
        {
            Color borderColor = base.Enabled ? this._BorderColor : SystemColors.ControlDarkDark;
            Pen pen = new Pen(borderColor);
            try
            {
                // A one-pixel pen draws one pixel past the rectangle's right and bottom, so
                // shrinking by one keeps the outline inside; a 100-wide control is outlined on x
                // 0..99.
                rect.Width--;
                rect.Height--;
                g.DrawRectangle(pen, rect);
            }
            finally
            {
                if (pen != null)
                {
                    pen.Dispose();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawBackground(Graphics g, Rectangle contentRect, Rectangle arrowRect)
        {
            SolidBrush brush = new SolidBrush(SystemColors.Window);
            try
            {
                // The one-pixel inset keeps the fill inside the border; arrowRect is a copy, so
                // the cached field is unchanged.
                contentRect.Inflate(-1, -1);
                arrowRect.Inflate(-1, -1);
                Region region = new Region(contentRect);
                try
                {
                    // Removing the text area and the button leaves only the ring between the
                    // border and the content, which is filled with the window colour.
                    region.Exclude(this._ContentRectangle);
                    region.Exclude(arrowRect);
                    g.FillRegion(brush, region);
                    // Covers the gap between the text area and the button, widened by 2 on each
                    // side. Example: content right 101, arrow left 104 and top 1 give x 99, width
                    // 104-101+4 = 7, height Height-2.
                    g.FillRectangle(brush, this._ContentRectangle.Right - 2, contentRect.Top, arrowRect.Left - this._ContentRectangle.Right + 4, base.Height - 2 * contentRect.Top);
                }
                finally
                {
                    if (region != null)
                    {
                        region.Dispose();
                    }
                }
            }
            finally
            {
                if (brush != null)
                {
                    brush.Dispose();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawArrowButton(Graphics g, Rectangle arrowRect)
        {
            // A disabled control draws its arrow in ControlDarkDark, the same colour DrawBorder
            // uses.
            Color color = base.Enabled ? this._ArrowColor : SystemColors.ControlDarkDark;
            Rectangle rectangle2 = arrowRect;
            // A further one-pixel inset keeps the gradient off the button's edge.
            rectangle2.Inflate(-1, -1);
            this.RenderArrowButton(g, rectangle2, this._BaseColor, color, LinearGradientMode.Vertical);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void RenderArrowButton(Graphics g, Rectangle arrowRect, Color baseColor, Color arrowColor, LinearGradientMode mode)
        {
            // 0.45 puts the gradient's sharp step just under half the button height.
            RenderBackground(g, arrowRect, baseColor, 0.45f, mode);
            SolidBrush brush = new SolidBrush(arrowColor);
            try
            {
                this.RenderArrow(g, arrowRect, brush);
            }
            finally
            {
                if (brush != null)
                {
                    brush.Dispose();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void RenderArrow(Graphics g, Rectangle arrowRect, Brush _brush)
        {
            // The downward triangle is built around the centre and spans 5 pixels across and 3
            // down; centre (108,10) gives (106,9), (111,9), (108,12).
            Point point = new Point(arrowRect.Left + (arrowRect.Width / 2), arrowRect.Top + (arrowRect.Height / 2));
            Point[] points = new Point[] { new Point(point.X - 2, point.Y - 1), new Point(point.X + 3, point.Y - 1), new Point(point.X, point.Y + 2) };
            g.FillPolygon(_brush, points);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RenderBackground(Graphics g, Rectangle rect, Color baseColor, float stopPosition, LinearGradientMode mode)
        {
            // The two Transparent end colours are replaced by InterpolationColors set below.
            LinearGradientBrush brush = new LinearGradientBrush(rect, Color.Transparent, Color.Transparent, mode);
            try
            {
                // The stops are a lightened edge colour, a slightly lightened colour up to
                // stopPosition, the base colour from just after it, and the lightened colour again
                // at the far edge. GetColor adds offsets per channel with clamping, so red 240
                // plus 0x23 becomes 255.
                Color[] colors = new Color[] { GetColor(baseColor, 0, 0x23, 0x18, 9), GetColor(baseColor, 0, 13, 8, 3), baseColor, GetColor(baseColor, 0, 0x23, 0x18, 9) };
                ColorBlend blend = new ColorBlend();
                // Positions must rise from 0 to 1, which holds only while stopPosition is at most
                // 0.95.
                blend.Positions = new float[] { 0f, stopPosition, stopPosition + 0.05f, 1f };
                blend.Colors = colors;
                brush.InterpolationColors = blend;
                g.FillRectangle(brush, rect);
                // Only fairly opaque base colours get the half-transparent white gloss over the
                // leading stopPosition share of the rectangle: the top in vertical mode, otherwise
                // the left.
                if (baseColor.A > 80)
                {
                    Rectangle rectangle = rect;
                    if (mode == LinearGradientMode.Vertical)
                    {
                        // Truncated to an int, so a height of 15 times 0.45 = 6.75 becomes 6.
                        rectangle.Height = (int) (rectangle.Height * stopPosition);
                    }
                    else
                    {
                        rectangle.Width = (int) (rect.Width * stopPosition);
                    }
                    SolidBrush brush2 = new SolidBrush(Color.FromArgb(0x80, 0xff, 0xff, 0xff));
                    try
                    {
                        g.FillRectangle(brush2, rectangle);
                    }
                    finally
                    {
                        if (brush2 != null)
                        {
                            brush2.Dispose();
                        }
                    }
                }
            }
            finally
            {
                if (brush != null)
                {
                    brush.Dispose();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetColor(Color color, int a, int r, int g, int b)
        {
            int alpha = color.A;
            int red = color.R;
            int green = color.G;
            int blue = color.B;

            // Each channel gets its offset and is clamped to 0..255; negative offsets stop at 0,
            // and a zero offset keeps the channel as it is.
            if (a + alpha <= 0xff)
            {
                a = Math.Max(0, a + alpha);
            }
            else
            {
                a = 0xff;
            }

            if (r + red <= 0xff)
            {
                r = Math.Max(0, r + red);
            }
            else
            {
                r = 0xff;
            }

            if (g + green <= 0xff)
            {
                g = Math.Max(0, g + green);
            }
            else
            {
                g = 0xff;
            }

            if (b + blue <= 0xff)
            {
                b = Math.Max(0, b + blue);
            }
            else
            {
                b = 0xff;
            }

            return Color.FromArgb(a, r, g, b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            Rectangle boundBox = e.Bounds;
            // Index is -1 when there is no item to draw, so nothing is painted.
            if (e.Index < 0)
            {
                return;
            }

            string itemText = base.GetItemText(base.Items[e.Index]);

            // The state is compared for equality rather than tested per flag, so the dark fill
            // applies only when exactly these two flags are set; every other state uses the window
            // colour.
            if (e.State == (DrawItemState.NoAccelerator | DrawItemState.NoFocusRect))
            {
                e.Graphics.FillRectangle(new SolidBrush(SystemColors.ControlDark), boundBox);
            }
            else
            {
                e.Graphics.FillRectangle(new SolidBrush(SystemColors.Window), boundBox);
            }

            // Item text uses the border colour and sits 2 pixels below the item's top.
            e.Graphics.DrawString(itemText, base.Font, new SolidBrush(this._BorderColor), boundBox.Left, boundBox.Top + 2);
            e.DrawFocusRectangle();
        }

        /// <summary>
        /// Four ints in left, top, right, bottom order, matching the native RECT layout.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct NativeRect
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;

            public Rectangle ToRectangle()
            {
                return Rectangle.FromLTRB(Left, Top, Right, Bottom);
            }
        }

        /// <summary>
        /// Sequential layout matching the native COMBOBOXINFO, so GetComboBoxInfo can fill it by
        /// reference.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct ComboBoxInfo
        {
            public int cbSize;
            public NativeRect rcItem;
            public NativeRect rcButton;
            public int stateButton;
            public IntPtr hwndCombo;
            public IntPtr hwndEdit;
            public IntPtr hwndList;
        }

        [DllImport("user32.dll")]
        private static extern bool GetComboBoxInfo(IntPtr hwndCombo, ref ComboBoxInfo info);
    }
}
