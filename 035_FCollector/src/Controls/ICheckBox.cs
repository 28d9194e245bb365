/*
 * Draws a CheckBox entirely by itself in one of three ways: by cropping one frame out of a
 * five-frame strip image, by painting a box and check mark in a chosen colour, or, when Appearance
 * is Button, by showing per-state bitmaps with the Image property centred on top. The mouse
 * overrides move a shared ControlState through the MouseState property, and its setter invalidates
 * the control so that OnPaint redraws with the new state. OnPaint gets the box and text rectangles
 * from CalculateRect, passes the box to the routine for the current mode, then draws the text.
 * Helper methods recolour, grey out or crop bitmaps, and Dispose releases every bitmap assigned
 * through the properties.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace FCollector.Controls
{
    [ToolboxBitmap(typeof(CheckBox))]
    public class ICheckBox : CheckBox
    {
        #region enum
        /// <summary>
        /// Visual state driven by the mouse handlers below; they only ever set Normal, Hover and
        /// Pressed, so Focused is reached only if MouseState is set from elsewhere.
        /// </summary>
        public enum ControlState
        {
            Normal,
            Hover,
            Pressed,
            Focused
        }

        public enum DrawMode
        {
            Draw,    // 自绘制
            Image,   // 绘制图片
        }
        #endregion

        /// <summary>
        /// Always square: BoxWidth writes the same value to both width and height, and
        /// CalculateRect positions the box from it.
        /// </summary>
        private Size boxSize;
        /// <summary>
        /// Also reachable as a public field; writing the field directly skips the Invalidate in the
        /// BaseImageSplitWidth setter, so the control repaints only when something else invalidates
        /// it.
        /// </summary>
        public int baseImageSplitWidth;
        private Bitmap baseImage;
        private ControlState state;
        private DrawMode drawMode;
        private Color boxBaseColor;

        /// <summary>
        /// 鼠标滑过的图片
        /// </summary>
        private Bitmap btnMouseOverImage;

        /// <summary>
        /// 鼠标按下的图片
        /// </summary>
        private Bitmap btnMouseDownImage;

        /// <summary>
        /// 按钮默认图片
        /// </summary>
        private Bitmap btnMouseNormalImage;

        /// <summary>
        /// Bit masks over ContentAlignment; CalculateRect ANDs CheckAlign with them to tell which
        /// side of the control the box sits on.
        /// </summary>
        private static readonly ContentAlignment RightAlignment = ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight;
        private static readonly ContentAlignment LeftAligbment = ContentAlignment.TopLeft | ContentAlignment.MiddleLeft | ContentAlignment.BottomLeft;

        public ICheckBox()
        {
            // These defaults match the DefaultValue attributes on BaseImageSplitWidth, BoxDrawMode
            // and BoxBaseColor, so the designer treats them as unchanged and does not serialize
            // them.
            baseImageSplitWidth = 88;
            drawMode = DrawMode.Image;
            boxBaseColor = Color.FromArgb(51, 161, 224);
            // UserPaint with AllPaintingInWmPaint hands all drawing to OnPaint, and double
            // buffering stops flicker on each Invalidate. SupportsTransparentBackColor must be set
            // before the next line, because WinForms rejects a transparent BackColor without it.
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint, true);
            BackColor = Color.Transparent;
            AutoSize = false;
            boxSize = new Size(20, 20);
        }

        [Browsable(true)]
        [Description("选框状态的背景图像,该图像包含5个状态,正常、划过、选中、未选不可用，选中不可用"
            + "，图像总宽度应不小于BaseImageSplitWidth*5")]
        [Category("Custom")]
        public Bitmap BaseImage
        {
            get { return baseImage; }
            // Replacing the image does not dispose the old one; Dispose releases only the bitmap
            // held at that time.
            set
            {
                if (value != baseImage)
                {
                    baseImage = value;
                    Invalidate();
                }
            }
        }

        [Browsable(true)]
        [Category("Custom")]
        [Description("背景图像分割的宽度,即每个状态图像的宽度")]
        [DefaultValue(88)]
        public int BaseImageSplitWidth
        {
            get { return baseImageSplitWidth; }
            set
            {
                if (value != baseImageSplitWidth)
                {
                    baseImageSplitWidth = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// 选框大小
        /// </summary>
        [DefaultValue(typeof(Size), "20")]
        [Category("Custom")]
        [Browsable(true), Description("选框的大小")]
        public int BoxWidth
        {
            get { return boxSize.Width; }
            // A new value is applied to both sides of boxSize, so the box stays square.
            set
            {
                if (boxSize.Width != value)
                {
                    boxSize = new Size(value, value);
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// The setter ignores its value and always passes false, so the control keeps the size it
        /// is given and the layout in CalculateRect stays predictable.
        /// </summary>
        public override bool AutoSize { get => base.AutoSize; set => base.AutoSize = false; }

        [Browsable(true)]
        [DefaultValue(typeof(DrawMode), "Image")]
        [Description("checkbox的绘制方式")]
        [Category("Custom")]
        public DrawMode BoxDrawMode
        {
            get { return drawMode; }
            set
            {
                if (drawMode != value)
                {
                    drawMode = value;
                    Invalidate();
                }
            }
        }

        [Description("checkbox的框颜色")]
        [DefaultValue(typeof(Color), "51,161,224")]
        [Category("Custom")]
        [Browsable(true)]
        public Color BoxBaseColor
        {
            get { return boxBaseColor; }
            // Invalidates on every assignment, even when the colour is unchanged.
            set
            {
                boxBaseColor = value;
                Invalidate();
            }
        }

        #region Appearance为Button时的设置
        [Browsable(true)]
        [Category("Custom")]
        [DefaultValue(null)]
        [Description("鼠标滑过图片，当Appearance为Button时生效，一般和Image属性一起使用。")]
        public Bitmap ButtonMouseOver
        {
            get { return btnMouseOverImage; }
            // Unlike ButtonNormalImage, this setter and the ButtonMouseDown setter do not
            // invalidate, so a new bitmap appears only on the next repaint.
            set { btnMouseOverImage = value; }
        }

        [Browsable(true)]
        [Category("Custom")]
        [DefaultValue(null)]
        [Description("鼠标按下图片，当Appearance为Button时生效，一般和Image属性一起使用。")]
        public Bitmap ButtonMouseDown
        {
            get { return btnMouseDownImage; }
            set { btnMouseDownImage = value; }
        }

        [Browsable(true)]
        [Category("Custom")]
        [DefaultValue(null)]
        [Description("按钮默认图片，当Appearance为Button时生效。")]
        public Bitmap ButtonNormalImage
        {
            get { return btnMouseNormalImage; }
            set
            {
                btnMouseNormalImage = value;
                Invalidate();
            }
        }

        #endregion


        internal ControlState MouseState
        {
            get { return state; }
            // Setting MouseState is how every mouse handler triggers a repaint; assigning the same
            // state again does nothing.
            set
            {
                if (state != value)
                {
                    state = value;
                    Invalidate();
                }
            }
        }

        // CheckBox的位置
        private void CalculateRect(out Rectangle boxRect, out Rectangle textRect)
        {
            boxRect = new Rectangle(Point.Empty, boxSize);
            textRect = Rectangle.Empty;
            // RightToLeft mirrors the layout: a left-aligned box is drawn on the right when
            // RightToLeft is Yes, and a right-aligned box on the left.
            bool leftAlign = (LeftAligbment & CheckAlign) != 0;
            bool rightAlign = (RightAlignment & CheckAlign) != 0;
            bool isRTLRight = RightToLeft == RightToLeft.Yes;
            // Example with Height 30, BoxWidth 20 and MiddleLeft: Y = (30-20)/2 = 5 and X = 1, so
            // boxRect.Right is 21. The text then starts at 23, is moved to 24 by the final step,
            // and has width Width-25.
            if ((leftAlign && !isRTLRight) || (rightAlign && isRTLRight))
            {
                // 选框在左侧
                switch (CheckAlign)
                {
                    case ContentAlignment.TopLeft:
                    case ContentAlignment.TopRight:
                        boxRect.Y = 2;
                        break;
                    case ContentAlignment.MiddleLeft:
                    case ContentAlignment.MiddleRight:
                        boxRect.Y = (Height - BoxWidth) / 2;
                        break;
                    case ContentAlignment.BottomLeft:
                    case ContentAlignment.BottomRight:
                        boxRect.Y = Height - BoxWidth - 2;
                        break;
                }
                boxRect.X = 1;
                textRect = new Rectangle(boxRect.Right + 2, 0, Width - boxRect.Right - 4, Height);
            }
            else if ((rightAlign && !isRTLRight) || (leftAlign && isRTLRight))
            {
                // 选框在右侧
                switch (CheckAlign)
                {
                    case ContentAlignment.TopLeft:
                    case ContentAlignment.TopRight:
                        boxRect.Y = 2;
                        break;
                    case ContentAlignment.MiddleLeft:
                    case ContentAlignment.MiddleRight:
                        boxRect.Y = (Height - BoxWidth) / 2;
                        break;
                    case ContentAlignment.BottomLeft:
                    case ContentAlignment.BottomRight:
                        boxRect.Y = Height - BoxWidth - 2;
                        break;
                }
                // The box keeps a 1-pixel margin from the right edge, and the text fills the space
                // to its left.
                boxRect.X = Width - BoxWidth - 1;
                textRect = new Rectangle(2, 0, Width - BoxWidth - 6, Height);
            }
            else
            {
                // 选框居中
                switch (CheckAlign)
                {
                    case ContentAlignment.TopCenter:
                        boxRect.Y = 2;
                        textRect.Y = boxRect.Bottom + 2;
                        textRect.Height = Height - BoxWidth - 6;
                        break;
                    case ContentAlignment.MiddleCenter:
                        boxRect.Y = (Height - BoxWidth) / 2;
                        textRect.Y = 0;
                        textRect.Height = Height;
                        break;
                    case ContentAlignment.BottomCenter:
                        boxRect.Y = Height - BoxWidth - 2;
                        textRect.Y = 0;
                        textRect.Height = Height - BoxWidth - 6;
                        break;
                }
                boxRect.X = (Width - BoxWidth) / 2;
                textRect.X = 2;
                textRect.Width = Width - 4;
            }
            // Applies to every layout, shifting the text 1 pixel right without shrinking its
            // width.
            textRect.X += 1;
        }

        // 复选的图形
        private void DrawCheckedFlag(Graphics graphics, Rectangle rect, Color color)
        {
            PointF[] points = new PointF[3];
            // Three points of a tick scaled to the box. For a 20x20 rect at (1,5) they are about
            // (5.4,13), (9,18.3) and (16,9.4), and are joined with a 2-pixel pen.
            points[0] = new PointF(rect.X + rect.Width / 4.5f, rect.Y + rect.Height / 2.5f);
            points[1] = new PointF(rect.X + rect.Width / 2.5f, rect.Bottom - rect.Height / 3f);
            points[2] = new PointF(rect.Right - rect.Width / 4f, rect.Y + rect.Height / 4.5f);
            using (Pen pen = new Pen(color, 2))
            {
                graphics.DrawLines(pen, points);
            }
        }

        // 获取指定的颜色
        private Color GetColor(Color colorBase, int a, int r, int g, int b)
        {
            // Adds a signed offset to each channel and clamps the result to 0..255. Base
            // (51,161,224) plus (35,24,9) gives (86,185,233); plus (-35,-24,-9) gives
            // (16,137,215).
            int a0 = (colorBase.A + a > 255) ? 255 : colorBase.A + a;
            int r0 = (colorBase.R + r > 255) ? 255 : colorBase.R + r;
            int g0 = (colorBase.G + g > 255) ? 255 : colorBase.G + g;
            int b0 = (colorBase.B + b > 255) ? 255 : colorBase.B + b;
            return Color.FromArgb(
                Math.Max(a0, 0),
                Math.Max(r0, 0),
                Math.Max(g0, 0),
                Math.Max(b0, 0));
        }

        // 根据指定的drawMode绘制图形
        private void DrawModeWork(Graphics g, Rectangle boxRect)
        {
            bool drawInner = false;  // 是否绘制内框
            Color drawColor;   // 绘制颜色
            Color innerColor;  // 内框的颜色
            Color outerColor;  // 外框的颜色
            // Hover lightens the tick and Pressed darkens it, both adding a 2-pixel inner frame in
            // their own colour. Normal and Focused draw no inner frame. When disabled, every part
            // uses ControlDark, and drawInner stays false so no inner frame is drawn.
            if (Enabled)
            {
                switch (MouseState)
                {
                    case ControlState.Hover:
                        outerColor = boxBaseColor;
                        innerColor = boxBaseColor;
                        drawColor = GetColor(boxBaseColor, 0, 35, 24, 9);
                        drawInner = true;
                        break;
                    case ControlState.Pressed:
                        outerColor = boxBaseColor;
                        innerColor = GetColor(boxBaseColor, 0, -13, -8, -3);
                        drawColor = GetColor(boxBaseColor, 0, -35, -24, -9);
                        drawInner = true;
                        break;
                    default:
                        outerColor = boxBaseColor;
                        innerColor = Color.Empty;
                        drawColor = boxBaseColor;
                        break;
                }
            }
            else
            {
                outerColor = SystemColors.ControlDark;
                innerColor = SystemColors.ControlDark;
                drawColor = SystemColors.ControlDark;
            }
            // 绘制白色背景
            using (SolidBrush solidBrush = new SolidBrush(Color.White))
            {
                // The box is filled white first so the frames and marks are drawn over a known
                // background, not the transparent control background.
                g.FillRectangle(solidBrush, boxRect);
            }
            // 绘制内框
            if (drawInner)
            {
                using (Pen innerPen = new Pen(innerColor, 2))
                {
                    // The 2-pixel inner frame goes down before the 1-pixel outer border, so the
                    // border drawn last stays on top.
                    g.DrawRectangle(innerPen, boxRect);
                }
            }
            //绘制里面的样式
            if (CheckState == CheckState.Checked)
            {
                DrawCheckedFlag(g, boxRect, drawColor);
            }
            else if (CheckState == CheckState.Indeterminate)
            {
                // Indeterminate shows a radial gradient that fades from white at the ellipse edge
                // toward drawColor at the centre. The rect is shrunk by 1 to keep the ellipse off
                // the border, then restored so the border uses the full box.
                boxRect.Inflate(-1, -1);
                using (GraphicsPath graphicsPath = new GraphicsPath())
                {
                    graphicsPath.AddEllipse(boxRect);
                    using (PathGradientBrush pathGradientBrush = new PathGradientBrush(graphicsPath))
                    {
                        pathGradientBrush.CenterColor = drawColor;
                        pathGradientBrush.SurroundColors = new Color[] { Color.White };
                        var blend = new Blend();
                        blend.Positions = new float[] { 0.0f, 0.4f, 1.0f };
                        blend.Factors = new float[] { 0.0f, 0.3f, 1.0f };
                        pathGradientBrush.Blend = blend;
                        g.FillEllipse(pathGradientBrush, boxRect);
                    }
                }
                boxRect.Inflate(1, 1);
            }
            //绘制边框
            using (Pen pen = new Pen(outerColor))
            {
                g.DrawRectangle(pen, boxRect);
            }
        }

        // 绘制图片
        private void ImageModeWork(Graphics g, Rectangle boxRect)
        {
            if (baseImage == null)
            {
                return;
            }
            int index;   // 获取bitmap资源的位置
            // Frame indexes in BaseImage: 0 normal, 1 hover, 2 checked, 3 disabled unchecked, 4
            // disabled checked. Checked is true for Indeterminate too, and Pressed while unchecked
            // shows frame 0.
            if (Enabled)
            {
                if (Checked)
                    index = 2;
                else
                    index = (state == ControlState.Hover) ? 1 : 0;
            }
            else
            {
                index = Checked ? 4 : 3;
            }
            // GetImagePart returns a new bitmap each paint, so it is disposed right after drawing;
            // it throws if the strip is too narrow for the chosen frame.
            using (Bitmap bitmap = GetImagePart(baseImage, baseImageSplitWidth, index))
            {
                // 关键点,请不要用BitBlt或DrawImage(image,bound,bound,GraphicsUnit)这个重载
                g.DrawImage(bitmap, boxRect, new RectangleF(Point.Empty, bitmap.Size), GraphicsUnit.Pixel);
            }
        }

        // 绘制button样式的图片
        private void DrawButton(Graphics g, Rectangle boxRect)
        {
            Bitmap bitmap = null;
            // The mouse state picks the first bitmap, but a checked button always shows the
            // pressed bitmap, whatever the hover state.
            switch (state)
            {
                case ControlState.Hover:
                    bitmap = btnMouseOverImage;
                    break;
                case ControlState.Normal:
                    bitmap = btnMouseNormalImage;
                    break;
                case ControlState.Pressed:
                case ControlState.Focused:
                    bitmap = btnMouseDownImage;
                    break;
            }
            if (Checked)
                bitmap = btnMouseDownImage;

            if (bitmap != null)
            {
                if (Enabled)
                {
                    g.DrawImage(bitmap, boxRect,
                        new Rectangle(Point.Empty, bitmap.Size),
                        GraphicsUnit.Pixel);
                }
                else
                {
                    // 绘制不可用状态图片
                    if (!Checked && btnMouseNormalImage != null)
                        bitmap = btnMouseNormalImage;
                    using (Bitmap grayBmp = new Bitmap(bitmap))
                    {
                        GrayImage(grayBmp);
                        g.DrawImage(grayBmp, boxRect,
                            new Rectangle(Point.Empty, grayBmp.Size), GraphicsUnit.Pixel);
                    }
                }
            }
            if (Image != null)
            {
                // Centres the Image within the button without scaling; for a 100x40 area and a
                // 16x16 image it is drawn at (42,12).
                Rectangle img_bound = new Rectangle(
                    boxRect.X + (boxRect.Width - Image.Width) / 2,
                    boxRect.Y + (boxRect.Height - Image.Height) / 2,
                    Image.Width, Image.Height);
                if (Enabled)
                {
                    g.DrawImage(Image, img_bound, new Rectangle(Point.Empty, Image.Size), GraphicsUnit.Pixel);
                }
                else
                {
                    using (Bitmap img = new Bitmap(Image))
                    {
                        GrayImage(img);
                        g.DrawImage(img, img_bound, new Rectangle(Point.Empty, img.Size), GraphicsUnit.Pixel);
                    }
                }
            }
        }

        #region 重载父类方法
        protected override void OnMouseEnter(EventArgs eventargs)
        {
            base.OnMouseEnter(eventargs);
            MouseState = ControlState.Hover;
        }

        protected override void OnMouseLeave(EventArgs eventargs)
        {
            base.OnMouseLeave(eventargs);
            MouseState = ControlState.Normal;
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            base.OnMouseDown(mevent);
            // Only a single left click shows Pressed; double clicks and other buttons keep the
            // current look.
            if (mevent.Clicks != 1 || mevent.Button != MouseButtons.Left)
                return;
            MouseState = ControlState.Pressed;
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            base.OnMouseUp(mevent);
            if (mevent.Button != MouseButtons.Left)
                return;
            if (mevent.Clicks != 1)
                return;
            // Releasing inside the control returns to Hover; releasing after dragging outside
            // returns to Normal.
            MouseState = ClientRectangle.Contains(mevent.Location) ? ControlState.Hover : ControlState.Normal;
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            // The background is painted here because UserPaint gives OnPaint all drawing; the
            // quality settings then smooth the tick, ellipse and scaled images.
            OnPaintBackground(pevent);
            pevent.Graphics.SmoothingMode = SmoothingMode.HighQuality;
            pevent.Graphics.CompositingQuality = CompositingQuality.HighQuality;
            pevent.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            pevent.Graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;

            // In button mode the image and text fill the whole client area.
            Rectangle clipRect = ClientRectangle;

            // Button appearance uses the whole client area for the images and text and skips the
            // box layout entirely.
            if (Appearance == Appearance.Button)
            {
                DrawButton(pevent.Graphics, clipRect);
                TextRenderer.DrawText(pevent.Graphics, Text, Font, clipRect,
                    Enabled ? ForeColor : SystemColors.GrayText,
                    Color.Gray);
                return;
            }

            // 计算绘制文本的范围与绘制图形的范围
            CalculateRect(out Rectangle boxRect, out Rectangle textRect);
            // Any mode other than Image, which here means DrawMode.Draw, paints the box with
            // shapes.
            switch (drawMode)
            {
                case DrawMode.Image:
                    ImageModeWork(pevent.Graphics, boxRect);
                    break;
                default:
                    DrawModeWork(pevent.Graphics, boxRect);
                    break;
            }
            TextRenderer.DrawText(pevent.Graphics, Text, Font, textRect,
                Enabled ? ForeColor : SystemColors.GrayText,
                Color.Gray);
        }

        protected override void Dispose(bool disposing)
        {
            // The control owns every bitmap assigned through its properties: they are disposed
            // here, so a bitmap shared with other code becomes unusable once this control is
            // disposed.
            if (disposing)
            {
                if (baseImage != null)
                    baseImage.Dispose();
                if (btnMouseDownImage != null)
                    btnMouseDownImage.Dispose();
                if (btnMouseOverImage != null)
                    btnMouseOverImage.Dispose();
                if (btnMouseNormalImage != null)
                    btnMouseNormalImage.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        // 灰度化图像
        unsafe private static void GrayImage(object bmp)
        {
            if (bmp == null)
                return;
            var rect = new Rectangle(0, 0, (bmp as Bitmap).Width, (bmp as Bitmap).Height);
            // Bytes per pixel, such as 4 for 32bpp and 3 for 24bpp; the loop steps the pointer by
            // this amount.
            int pixelSize = System.Drawing.Image.GetPixelFormatSize((bmp as Bitmap).PixelFormat) / 8;   // 每个像素的字节数
            // The bits are locked in the bitmap's own format, so the loop works on the raw bytes
            // and UnlockBits writes the changes back.
            BitmapData bmpData = (bmp as Bitmap).LockBits(rect, ImageLockMode.ReadWrite, (bmp as Bitmap).PixelFormat);

            int width = bmpData.Width;
            int height = bmpData.Height;

            // Padding at the end of each row. For example, 5 pixels at 3 bytes each is 15 bytes,
            // and a stride of 16 leaves 1 byte to skip.
            int offset_x = bmpData.Stride - bmpData.Width * pixelSize;   //每行结尾不满的数据补0

            byte* p = (byte*)bmpData.Scan0;
            for (int row = 0; row < height; row++)
            {
                for (int column = 0; column < width; column++)
                {
                    // Treats bytes 2, 1 and 0 as red, green and blue and writes the weighted
                    // luminance into all three; any alpha byte is left untouched. The weights sum
                    // to 1, so the result fits a byte; (200,100,50) becomes 124.
                    p[2] = p[1] = *p = (byte)(p[2] * 0.299
                        + p[1] * 0.587 + *p * 0.114);
                    p += pixelSize;
                }
                p += offset_x;
            }
            (bmp as Bitmap).UnlockBits(bmpData);
        }

        private static Bitmap GetImagePart(object bmp, int blockWidth, int index)
        {
            // Frame index times frame width gives the left edge of the slice; an edge past the
            // image width throws.
            int x = blockWidth * index;
            if (x > (bmp as Bitmap).Width)
                throw new Exception(Properties.Resources.strImageWidthExceeded);
            int width = blockWidth;
            // A last frame cut short by the strip width is copied as far as it goes. With frame
            // width 88, index 2 and a strip 200 wide, x is 176 and only 24 columns are copied.
            if (x + width > (bmp as Bitmap).Width)
                width = (bmp as Bitmap).Width - x;
            var rect = new Rectangle(x, 0, width, (bmp as Bitmap).Height);
            // 创建bitmap
            Bitmap bitmap = new Bitmap(blockWidth, (bmp as Bitmap).Height,
                System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.Transparent);
                g.SmoothingMode = SmoothingMode.HighQuality;
                g.DrawImage(bmp as Bitmap, new Rectangle(Point.Empty,
                    bitmap.Size), rect, GraphicsUnit.Pixel);
            }
            return bitmap;
        }
    }
}
