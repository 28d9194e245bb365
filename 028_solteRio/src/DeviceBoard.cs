/*
 * Draws a semicircular gauge on a PictureBox in two layers: a static dial in BackgroundImage and a
 * triangular needle drawn over it. InitialCanvas must run first, after sizing, because it sets the
 * diameter, the scale factor and the label step that every drawing method reads. drawBackImage
 * renders the arc, ticks and labels once, and RefreshPin (or DrawPin, onto a caller's Graphics)
 * redraws only the needle from ChangeValue. Both layers share one centre: horizontally
 * mid-control, and vertically moved down by half the radius less a scaled 10px so the upper
 * half-circle fits.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using solteRio.Properties;


namespace solteRio
{
    /// <summary>
    /// Angles follow GDI+: degrees run clockwise from the positive x-axis with y pointing down, so
    /// 270° is straight up and the dial spans 180° (left) to 360° (right).
    /// </summary>
    public class DeviceBoard : PictureBox
    {
        /// <summary>
        /// Upper limit on the dial diameter in pixels, and the reference size for multiple: at
        /// 371px the dial is drawn at scale 1.
        /// </summary>
        private int maxSize;
        private float multiple; //根据显示区域放大或缩小的倍数
        private float diameter; //仪表盘的直径

        /// <summary>
        /// Step between neighbouring numeric labels, set by InitialCanvas from MaxValue.
        /// </summary>
        private int intervalValue;
        private float minValue;
        private float maxValue;
        /// <summary>
        /// Current reading; the needle turns ChangeValue / MaxValue × 90° from vertical, so
        /// readings from -MaxValue to MaxValue cover the dial.
        /// </summary>
        private float changeValue;

        private Color pinColor;

        private IContainer components;

        [Category("jalritia"), Description("仪表盘显示的最小值")]
        public float MinValue
        {
            get { return minValue; }
            // Only values strictly below MaxValue are accepted; otherwise a warning box appears
            // and the value falls back to 0, so setting 90 while MaxValue is 90 leaves MinValue at
            // 0.
            set
            {
                if (value < this.MaxValue)
                {
                    minValue = value;
                }
                else
                {
                    MessageBox.Show(Resources.strWarning, Resources.strWarn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    minValue = 0f;
                }
            }
        }

        [Category("jalritia"), Description("仪表盘上显示的最大值")]
        public float MaxValue
        {
            get { return maxValue; }
            // The mirror rule is that the value must be strictly above MinValue, else a warning is
            // shown and the value resets to 90. A new range shows only after InitialCanvas and
            // drawBackImage run again.
            set
            {
                if (value > this.MinValue)
                {
                    maxValue = value;
                    
                }
                else
                {
                    MessageBox.Show(Resources.strWarning, Resources.strWarn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    maxValue = 90f;
                }
            }
        }
        
        public float ChangeValue
        {
            get { return changeValue; }
            // Only stores the value; the needle moves when RefreshPin or DrawPin is called.
            set { changeValue = value; }
        }

        public Color PinColor
        {
            get { return pinColor; }
            set { pinColor = value; }
        }
        public DeviceBoard()
        {
            // Written to the field, so the MaxValue check and its warning box don't run during
            // construction.
            maxSize = 371;
            maxValue = 90f;
            multiple = 1.0f;
            InitializeComponent();
            this.SetStyle(ControlStyles.UserPaint, true);
            // Buffered painting, so replacing BackgroundImage or Image does not draw straight to
            // the screen piece by piece.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
            this.UpdateStyles();
            this.BackColor = Color.Transparent;
            pinColor = Color.FromArgb(191, 148, 28);
        }

        public void InitialCanvas()
        {
            // The half-dial is about twice as wide as tall, so a wide control is limited by its
            // height. For example, 900x300 gives 2·300−15 = 585, and 300x200 gives 300−15 = 285.
            if (this.Width > 2 * this.Height)
            {
                diameter = 2 * this.Height - 15;
            }
            else
            {
                diameter = this.Width - 15;
            }
            // Four labels per side, so MaxValue is split into thirds and truncated to an integer.
            // Example: 0..90 gives 30 (labels 0, 30, 60, 90), and 0..100 gives 33.
            intervalValue = (int)(MaxValue / 3f);
            // Scale factor against 371, used to shrink fixed pixel offsets: 285 gives about 0.77.
            // A larger diameter such as 585 is clamped to 371 with multiple 1, so the dial never
            // grows past maxSize.
            multiple = diameter / maxSize;
            if (multiple > 1.0f)
            {
                diameter = maxSize;
                multiple = 1.0f;
            }
        }

        /// <summary>
        /// 绘制仪表盘背景图
        /// </summary>
        public void drawBackImage()
        {
            Bitmap bitmap = new Bitmap(this.Width, this.Height);
            Graphics g = Graphics.FromImage(bitmap);
            g.SmoothingMode = SmoothingMode.HighQuality;
            // For a 300x200 control with diameter 285: r = 142.5 and y = 100 + 71.25 − 7.68 ≈
            // 163.6.
            float r = diameter / 2;
            float x = this.Width / 2;
            float y = this.Height / 2 + r / 2 - 10 * multiple;

            //画圆弧
            float drawBeginCorner = (float)((float)r * Math.Cos(3.05432619099008));
            float drawBeginCorner1 = (float)((float)r * Math.Sin(3.05432619099008));

            float drawEndCorner = (float)((float)r * Math.Cos(0.087266462599716));
            float drawEndCorner1 = (float)((float)r * Math.Sin(0.087266462599716));
            // Everything after this is drawn relative to the dial centre.
            g.TranslateTransform(x, y);
            using (Pen p_arc = new Pen(new SolidBrush(Color.FromArgb(0,0,0)), 3))
            {
                g.DrawArc(p_arc, -r, -r, diameter, diameter, 175f, 190f);
                g.DrawLine(p_arc, drawBeginCorner, drawBeginCorner1, drawEndCorner, drawEndCorner1);
            }
            float beginAngle = 180f;
            float changeAngle = 0;
            //画刻度
            for (int i = 0; i <= 30; i += 1)
            {
                double drawAngle = (beginAngle + changeAngle) * Math.PI / 180;
                if (i % 5 == 0)
                {
                    float x1 = (float)((r - 5) * Math.Cos(drawAngle));
                    float y1 = (float)((r - 5) * Math.Sin(drawAngle));
                    float x2 = (float)((r - 15) * Math.Cos(drawAngle));
                    float y2 = (float)((r - 15) * Math.Sin(drawAngle));
                    using (Pen p_jd = new Pen(new SolidBrush(Color.FromArgb(0, 0, 0)), 2))
                    {
                        g.DrawLine(p_jd, x1, y1, x2, y2);
                    }
                }
                else
                {
                    float x1 = (float)((r - 5) * Math.Cos(drawAngle));
                    float y1 = (float)((r - 5) * Math.Sin(drawAngle));
                    float x2 = (float)((r - 10) * Math.Cos(drawAngle));
                    float y2 = (float)((r - 10) * Math.Sin(drawAngle));
                    using (Pen p_jd = new Pen(new SolidBrush(Color.FromArgb(0, 0, 0)), 1))
                    {
                        g.DrawLine(p_jd, x1, y1, x2, y2);
                    }
                }
                changeAngle += 6f;
            }
            //计数
            using (Font ft_capacity = new Font(Resources.strFont, 9, FontStyle.Bold))
            {
                beginAngle = 270f;
                changeAngle = 0;
                Color writeColor = Color.Gray;
                // On the right half, angles 270, 300, 330 and 360 carry 0, 1, 2 and 3 ×
                // intervalValue, which is 0, 30, 60 and 90 for MaxValue 90. Each branch shifts the
                // text by its measured size so it sits inside the arc.
                for (int i = 0; i < 4; i++)
                {
                    int capacity = i * intervalValue;
                    SizeF drawSize = g.MeasureString(capacity.ToString(), ft_capacity);
                    double drawAngle = (changeAngle + beginAngle) * Math.PI / 180;
                    float drawX = (float)((r - 18) * Math.Cos(drawAngle));
                    float drawY = (float)((r - 18) * Math.Sin(drawAngle));
                    if (changeAngle == 0)
                    {
                        g.DrawString(capacity.ToString(), ft_capacity, new SolidBrush(writeColor), drawX - drawSize.Width / 2, drawY);
                    }
                    else if (changeAngle == 30)
                    {
                        g.DrawString(capacity.ToString(), ft_capacity, new SolidBrush(writeColor), drawX - drawSize.Width + 5 * multiple, drawY - drawSize.Height / 2 + 10 * multiple);
                    }
                    else if (changeAngle == 60)
                    {
                        g.DrawString(capacity.ToString(), ft_capacity, new SolidBrush(writeColor), drawX - drawSize.Width, drawY - drawSize.Height / 2 + 5 * multiple);
                    }
                    else if (changeAngle == 90)
                    {
                        g.DrawString(capacity.ToString(), ft_capacity, new SolidBrush(writeColor), drawX - drawSize.Width, drawY - drawSize.Height / 2);
                    }
                    changeAngle += 30;
                }

                beginAngle = 270f;
                changeAngle = 0;
                // On the left half, angles 270, 240, 210 and 180 carry 0, −1, −2 and −3 ×
                // intervalValue. No branch matches changeAngle 0, so the shared 0 label is drawn
                // only once, by the loop above.
                for (int j = 0; j < 4; j++)
                {
                    int capacity = -j * intervalValue;
                    SizeF drawSize = g.MeasureString(capacity.ToString(), ft_capacity);
                    double drawAngle = (changeAngle + beginAngle) * Math.PI / 180;
                    float drawX = (float)((r - 18 * multiple) * Math.Cos(drawAngle));
                    float drawY = (float)((r - 18 * multiple) * Math.Sin(drawAngle));
                    if (changeAngle == -30)
                    {
                        g.DrawString(capacity.ToString(), ft_capacity, Brushes.Gray, drawX, drawY + drawSize.Height / 2);
                    }
                    else if (changeAngle == -60)
                    {
                        g.DrawString(capacity.ToString(), ft_capacity, Brushes.Gray, drawX + drawSize.Width / 2 - 10 * multiple, drawY + drawSize.Height / 2 - 5 * multiple);
                    }
                    else if (changeAngle == -90)
                    {
                        g.DrawString(capacity.ToString(), ft_capacity, Brushes.Gray, drawX + drawSize.Width / 2, drawY - drawSize.Height / 2);
                    }
                    changeAngle -= 30;
                }
            }
            g.Dispose();
            // The dial is shown through a copy of the finished bitmap.
            this.BackgroundImage = new Bitmap(bitmap);
        }

        /// <summary>
        /// Draws the needle into an offscreen bitmap with the same centre, then paints that bitmap
        /// onto the caller's Graphics at the origin, leaving Image unchanged.
        /// </summary>
        public void DrawPin(Graphics g)
        {
            Bitmap bitmap = new Bitmap(this.Width, this.Height);

            Graphics g_bmp = Graphics.FromImage(bitmap);
            g_bmp.SmoothingMode = SmoothingMode.HighQuality;

            float r = diameter / 2;
            float x = this.Width / 2;
            float y = this.Height / 2 + r / 2 - 10 * multiple;
            g_bmp.TranslateTransform(x, y);
            // The needle starts pointing up, so 0 aims at the 0 label and MaxValue aims at the
            // right end. For example, MaxValue 90 and ChangeValue 45 give a 45° clockwise turn;
            // −90 gives the left end.
            float angle = (float)(this.ChangeValue / this.MaxValue * 90);
            g_bmp.RotateTransform(angle);
            float angle_ry = 270;
            double drawAngle = (angle + angle_ry) * Math.PI / 180;
            float x1 = (float)(r * Math.Cos(drawAngle));
            float y1 = (float)(r * Math.Sin(drawAngle));
            // Triangle needle with its tip 15px inside the arc and an 8px-wide base centred on the
            // dial centre.
            PointF curve = new PointF(0, -r + 15);
            PointF point1 = new PointF(-4, 0);
            PointF point2 = new PointF(4, 0);
            PointF[] curvePoints = { curve, point1, point2 };
            g_bmp.FillPolygon(new SolidBrush(PinColor), curvePoints);
            g.DrawImage(bitmap, 0, 0);
            g_bmp.Dispose();
        }

        /// <summary>
        /// Draws the same needle but stores it as the control's Image, which the PictureBox draws
        /// over BackgroundImage.
        /// </summary>
        public void RefreshPin()
        {
            Bitmap bitmap = new Bitmap(this.Width, this.Height);
            Graphics g = Graphics.FromImage(bitmap);
            g.SmoothingMode = SmoothingMode.HighQuality;
            float r = diameter / 2;
            float x = this.Width / 2;
            float y = this.Height / 2 + r / 2 - 10 * multiple;
            
            g.TranslateTransform(x, y);
            float angle = (float)(this.ChangeValue / this.MaxValue * 90);
            g.RotateTransform(angle);
            float angle_ry = 270;
            double drawAngle = (angle + angle_ry) * Math.PI / 180;
            float x1 = (float)(r * Math.Cos(drawAngle));
            float y1 = (float)(r * Math.Sin(drawAngle));
            PointF curve = new PointF(0, -r + 15);
            PointF point1 = new PointF(-4, 0);
            PointF point2 = new PointF(4, 0);
            PointF[] curvePoints = { curve, point1, point2 };
            g.FillPolygon(new SolidBrush(PinColor), curvePoints);
            g.Dispose();
            // The previous needle bitmap is disposed before it is replaced.
            if (this.Image != null)
            { this.Image.Dispose(); }
            this.Image = new Bitmap(bitmap);
        }
        
        private void DeviceBoard_Paint(object sender, PaintEventArgs e)
        {
            
        }

        /// <summary>
        /// Disposes the components container when disposing managed resources and it exists, then
        /// lets PictureBox release its own.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码
        /// <summary>
        /// Only attaches the Paint handler, wrapped in BeginInit/EndInit with layout suspended.
        /// </summary>
        private void InitializeComponent()
        {
            ((ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // DeviceBoard
            // 
            this.Paint += new PaintEventHandler(DeviceBoard_Paint);
            ((ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
