/*
 * Paints a check box whose tick colour and glyph background colour are set through two properties.
 * When the control paints, GenerateRects works out a 12-pixel glyph square and a text rectangle
 * from CheckAlign, RightToLeft and the current size. The paint code then fills the glyph, draws a
 * tick when Checked or a radial gradient dot when Indeterminate, and outlines the glyph. Last it
 * draws the text with flags from CalculateFlags. Setting either colour property triggers a
 * repaint, and OwnerDraw shifts each ARGB channel of a colour by an offset, clamped to 0–255.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace RalreRio
{
    public class ColoredCheckBox : CheckBox
    {
        /// <summary>
        /// Colour of the tick, of the centre of the Indeterminate gradient, and of the glyph border
        /// while the control is enabled.
        /// </summary>
        private Color checkColor;
        /// <summary>
        /// Fill colour of the glyph square and the outer colour of the Indeterminate gradient.
        /// </summary>
        private Color checkBGColor;
        /// <summary>
        /// Masks used with a bitwise AND against CheckAlign to tell whether the glyph sits on the
        /// right or left edge; the Center values match neither mask.
        /// </summary>
        private static readonly ContentAlignment anyRightAlign = ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight;
        private static readonly ContentAlignment anyLeftAlign = ContentAlignment.TopLeft | ContentAlignment.MiddleLeft | ContentAlignment.BottomLeft;
        /// <summary>
        /// Side length in pixels of the glyph square, shared by all instances.
        /// </summary>
        private static int glyphSize = 12;

        public ColoredCheckBox()
        {
            // UserPaint hands all drawing to OnPaint, and ResizeRedraw is needed because glyph and
            // text positions depend on Width and Height.
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor |
                     ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            checkColor = SystemColors.WindowText;
            checkBGColor = SystemColors.Window;
        }

        [DefaultValue(typeof(Color), "SystemColors.WindowText")]
        [Description("CheckBox选中时勾号的颜色")]
        public Color CheckColor
        {
            get
            {
                return this.checkColor;
            }
            set
            {
                this.checkColor = value;
                // Invalidate makes the new colour show at once instead of at the next unrelated
                // repaint.
                this.Invalidate();
            }
        }

        [DefaultValue(typeof(Color), "SystemColors.Window")]
        [Description("CheckBox选择框的背景颜色")]
        public Color CheckBGColor
        {
            get { return this.checkBGColor; }
            set
            {
                this.checkBGColor = value;
                this.Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            base.OnPaintBackground(e);

            Graphics g = e.Graphics;
            Rectangle glyphRect;
            Rectangle textRect;
            // Both rectangles are recomputed on every paint, so a change to size, CheckAlign or
            // RightToLeft needs no cached layout to be reset.
            GenerateRects(out glyphRect, out textRect);
            g.SmoothingMode = SmoothingMode.AntiAlias;

            // A disabled control keeps its fill colour but gets a ControlDark border and, further
            // down, GrayText text.
            Color borderColor = this.Enabled ? this.checkColor : SystemColors.ControlDark;

            // Background
            using (SolidBrush bgBrush = new SolidBrush(this.checkBGColor)) { g.FillRectangle(bgBrush, glyphRect); }

            // The Check
            if (this.CheckState == CheckState.Checked)
            {
                DrawCheckGlyph(g, glyphRect, this.checkColor);
            }
            else if (this.CheckState == CheckState.Indeterminate)
            {
                // The dot is shrunk by one pixel on each side so it stays inside the border, then
                // restored so the border is drawn around the full glyph square.
                glyphRect.Inflate(-1, -1);
                using (GraphicsPath path = new GraphicsPath())
                {
                    path.AddEllipse(glyphRect);
                    using (PathGradientBrush brush = new PathGradientBrush(path))
                    {
                        brush.CenterColor = this.checkColor;
                        brush.SurroundColors = new Color[] { this.checkBGColor };
                        Blend blend = new Blend();
                        blend.Positions = new float[] { 0, 0.4f, 1 };
                        // With these factors the centre colour fades out quickly: at 40% of the
                        // way from the edge inward only 30% of the centre colour shows.
                        blend.Factors = new float[] { 0, 0.3f, 1 };
                        brush.Blend = blend;
                        g.FillEllipse(brush, glyphRect);
                    }
                }
                glyphRect.Inflate(1, 1);
            }

            // Border
            using (Pen pen = new Pen(borderColor)) { g.DrawRectangle(pen, glyphRect); }

            Color textColor = this.Enabled ? this.ForeColor : SystemColors.GrayText;
            // RightToLeft is passed separately so CalculateFlags can mirror the text alignment.
            TextRenderer.DrawText(g, this.Text, this.Font, textRect, textColor,
                ColoredCheckBox.CalculateFlags(this.TextAlign, this.RightToLeft == RightToLeft.Yes));
        }

        /// <summary>
        /// Each branch sets the glyph X and Y and a text rectangle beside or around it. Example:
        /// Height 20, MiddleLeft, left-to-right gives glyph Y (20-12)/2 = 4, X 1 and Right 13, so
        /// the text starts at 15 with width Width-17.
        /// </summary>
        private void GenerateRects(out Rectangle glyphRect, out Rectangle textRect)
        {
            glyphRect = new Rectangle(0, 0, glyphSize, glyphSize);
            textRect = Rectangle.Empty;

            bool isLeft = (ColoredCheckBox.anyLeftAlign & this.CheckAlign) != 0;
            bool isRight = (ColoredCheckBox.anyRightAlign & this.CheckAlign) != 0;
            // In right-to-left layout a left CheckAlign puts the glyph on the right edge and a
            // right CheckAlign puts it on the left, so the side depends on both values.
            bool layoutRTL = this.RightToLeft == RightToLeft.Yes;
            ContentAlignment checkAlign = this.CheckAlign;

            if ((isLeft && !layoutRTL) || (isRight && layoutRTL))
            {
                switch (checkAlign)
                {
                    case ContentAlignment.TopLeft:
                    case ContentAlignment.TopRight:
                        glyphRect.Y = 2;
                        break;
                    case ContentAlignment.MiddleLeft:
                    case ContentAlignment.MiddleRight:
                        glyphRect.Y = (this.Height - glyphSize) / 2;
                        break;
                    case ContentAlignment.BottomLeft:
                    case ContentAlignment.BottomRight:
                        glyphRect.Y = this.Height - glyphSize - 2;
                        break;
                }
                glyphRect.X = 1;
                textRect = new Rectangle(glyphRect.Right + 2, 0, this.Width - glyphRect.Right - 4, this.Height);
            }
            else if ((isLeft && layoutRTL) || (isRight && !layoutRTL))
            {
                switch (checkAlign)
                {
                    case ContentAlignment.TopLeft:
                    case ContentAlignment.TopRight:
                        glyphRect.Y = 2;
                        break;
                    case ContentAlignment.MiddleLeft:
                    case ContentAlignment.MiddleRight:
                        glyphRect.Y = (this.Height - glyphSize) / 2;
                        break;
                    case ContentAlignment.BottomLeft:
                    case ContentAlignment.BottomRight:
                        glyphRect.Y = this.Height - glyphSize - 2;
                        break;
                }
                // Glyph kept 1 pixel from the right edge: with Width 100 it starts at 87, while
                // the text runs from 2 for 82 pixels and ends at 84.
                glyphRect.X = this.Width - glyphSize - 1;
                textRect = new Rectangle(2, 0, this.Width - glyphSize - 6, this.Height);
            }
            else
            {
                // Only the Center alignments reach this branch; the glyph is centred horizontally
                // and the text spans the full width less a 2-pixel margin on each side.
                switch (checkAlign)
                {
                    case ContentAlignment.TopCenter:
                        glyphRect.Y = 2;
                        // TopCenter puts the text below the glyph: the text starts at 16 and its
                        // height leaves a 2-pixel margin at the bottom.
                        textRect.Y = glyphRect.Bottom + 2;
                        textRect.Height = this.Height - glyphSize - 6;
                        break;
                    case ContentAlignment.MiddleCenter:
                        glyphRect.Y = (this.Height - glyphSize) / 2;
                        textRect.Y = 0;
                        textRect.Height = this.Height;
                        break;
                    case ContentAlignment.BottomCenter:
                        glyphRect.Y = this.Height - glyphSize - 2;
                        textRect.Y = 0;
                        textRect.Height = this.Height - glyphSize - 6;
                        break;
                }
                glyphRect.X = (this.Width - glyphSize) / 2;
                textRect.X = 2;
                textRect.Width = this.Width - 4;
            }
        }

        private void DrawCheckGlyph(Graphics g, Rectangle bounds, Color color)
        {
            PointF[] pointFs = new PointF[3];
            // The three points are fractions of the bounds, so the tick scales with the glyph. For
            // a 12x12 glyph at (1,4) they fall near (3.7,8.8), (5.8,12) and (10,6.7).
            pointFs[0] = new PointF(bounds.X + bounds.Width / 4.5f, bounds.Y + bounds.Height / 2.5f);
            pointFs[1] = new PointF(bounds.X + bounds.Width / 2.5f, bounds.Bottom - bounds.Height / 3F);
            pointFs[2] = new PointF(bounds.Right - bounds.Width / 4f, bounds.Y + bounds.Height / 4.5f);
            using (Pen pen = new Pen(color, 2)) { g.DrawLines(pen, pointFs); }
        }

        /// <summary>
        /// Adds each offset to the matching channel and clamps the result to 0–255. Example: R 250
        /// with +10 gives 255, and G 5 with -20 gives 0.
        /// </summary>
        private Color OwnerDraw(Color basis, int alphOffset, int redOffset, int greOffset, int bluOffset)
        {
            // 越界处理，最终的颜色范围在0～255
            int diffA = basis.A;
            int diffR = basis.R;
            int diffG = basis.G;
            int diffB = basis.B;

            if (alphOffset + diffA > 255)
            {
                diffA = 255;
            }
            else
            {
                diffA = Math.Max(diffA + alphOffset, 0);
            }

            if (redOffset + diffR > 255)
            {
                diffR = 255;
            }
            else
            {
                diffR = Math.Max(diffR + redOffset, 0);
            }

            if (greOffset + diffG > 255)
            {
                diffG = 255;
            }
            else
            {
                diffG = Math.Max(diffG + greOffset, 0);
            }

            if (bluOffset + diffB > 255)
            {
                diffB = 255;
            }
            else
            {
                diffB = Math.Max(diffB + bluOffset, 0);
            }

            return Color.FromArgb(diffA, diffR, diffG, diffB);
        }

        internal static TextFormatFlags CalculateFlags(ContentAlignment alignment, bool rightToLeft)
        {
            // SingleLine is always set, so the text stays on one line whatever the alignment.
            TextFormatFlags flags = TextFormatFlags.SingleLine | TextFormatFlags.WordBreak;

            if (rightToLeft)
            {
                // Right is added before the alignment switch, so in right-to-left mode the Left
                // alignments still render right-aligned.
                flags |= TextFormatFlags.Right | TextFormatFlags.RightToLeft;
            }

            switch (alignment)
            {
                case ContentAlignment.TopLeft:
                    // Default is zero, so TopLeft adds nothing and keeps the top-left placement
                    // that zero flags give.
                    flags |= TextFormatFlags.Default;
                    break;
                case ContentAlignment.TopCenter:
                    flags |= TextFormatFlags.HorizontalCenter;
                    break;
                case ContentAlignment.TopRight:
                    flags |= TextFormatFlags.Right;
                    break;
                case ContentAlignment.MiddleLeft:
                    flags |= TextFormatFlags.VerticalCenter;
                    break;
                case ContentAlignment.MiddleCenter:
                    flags |= TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
                    break;
                case ContentAlignment.MiddleRight:
                    flags |= TextFormatFlags.Right | TextFormatFlags.VerticalCenter;
                    break;
                case ContentAlignment.BottomLeft:
                    flags |= TextFormatFlags.Bottom;
                    break;
                case ContentAlignment.BottomCenter:
                    flags |= TextFormatFlags.Bottom | TextFormatFlags.HorizontalCenter;
                    break;
                case ContentAlignment.BottomRight:
                    flags |= TextFormatFlags.Bottom | TextFormatFlags.Right;
                    break;
            }

            return flags;
        }
    }
}
