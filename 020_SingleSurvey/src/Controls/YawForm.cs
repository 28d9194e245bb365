/*
 * Shows a docked, always-on-top panel that draws a horizontal bar for a signed distance and lists
 * start and end distances, two headings and an offset angle in a status strip. Each property
 * setter stores its value and rewrites its own status label. CurrentDistance, the two range
 * buttons, resizing and SetTheme redraw the bar through FreshInfo, which builds a new bitmap, has
 * DrawYawStatusBar paint it and swaps it in as the picture box background. The form's own code
 * keeps the range symmetric (MinDistance equals -MaxDistance). Fonts and margins scale by the
 * picture box height compared with the height recorded on the sixth draw.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using HCollector.DataSturct;
using HCollector.Controls;
namespace SingleSurvey.Controls
{
    public class YawForm : DockContent
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbDown;
        private System.Windows.Forms.ToolStripButton tsbUp;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tslStartDistance;
        private System.Windows.Forms.ToolStripStatusLabel tslEndDistance;
        private System.Windows.Forms.ToolStripStatusLabel tslPLineHeading;
        private System.Windows.Forms.ToolStripStatusLabel tslBoateHeading;
        private System.Windows.Forms.ToolStripStatusLabel tslYaw;

        /// <summary>
        /// InitializeComponent must run first because the setters called by YawStatusInit write
        /// into the status labels; SetTheme then ends with the first FreshInfo, so the bar is drawn
        /// once the constructor returns.
        /// </summary>
        public YawForm()
        {
            InitializeComponent();
            YawStatusInit();
            SetTheme();
        }
        /// <summary>
        /// Going through the properties rather than the fields fills every status label, for
        /// example "0.00m" for both distances.
        /// </summary>
        private void YawStatusInit()
        {
            StartDistance = 0.0;
            EndDistance = 0.0;
            PLineHeading = 0.0;
            BoatHeading = 0.0;
            AngleOffset = 0.0;
        }
        /// <summary>
        /// The redraw at the end is needed because DrawYawStatusBar picks black or white text from
        /// the theme type, and that text is baked into the bitmap.
        /// </summary>
        public void SetTheme()
        {
            this.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            this.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            this.panel1.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            this.panel1.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            this.pictureBox1.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            this.pictureBox1.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            this.toolStrip1.BackColor = HiMaxSys.themestyle.MenubarbackColor;
            this.toolStrip1.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            this.statusStrip1.BackColor = HiMaxSys.themestyle.MenubarbackColor;
            this.statusStrip1.ForeColor = HiMaxSys.themestyle.Text_forecolor;

            foreach (ToolStripItem item in this.toolStrip1.Items)
            {
                item.ForeColor = HiMaxSys.themestyle.Text_forecolor;
                item.BackColor = HiMaxSys.themestyle.MenubarbackColor;
            }
            foreach (ToolStripItem item in this.statusStrip1.Items)
            {
                item.ForeColor = HiMaxSys.themestyle.Text_forecolor;
                item.BackColor = HiMaxSys.themestyle.MenubarbackColor;
            }
            FreshInfo();
        }

        /// <summary>
        /// 最大显示距离
        /// </summary>
        private double _maxDistance = 2000.0;
        /// <summary>
        /// Setting MaxDistance or MinDistance does not redraw; callers in this class call FreshInfo
        /// themselves afterwards.
        /// </summary>
        public double MaxDistance
        {
            get
            {
                return this._maxDistance;
            }
            set
            {
                this._maxDistance = value;
            }
        }

        /// <summary>
        /// 最小显示距离
        /// </summary>
        private double _minDistance = -2000.0;
        public double MinDistance
        {
            get
            {
                return this._minDistance;
            }
            set
            {
                this._minDistance = value;
            }
        }
        private double _currentDistance;
        /// <summary>
        /// Reaching or passing the current limit widens the range to a round number, so the marker
        /// never sits beyond the bar ends after this setter.
        /// </summary>
        public double CurrentDistance
        {
            get
            {
                return this._currentDistance;
            }
            set
            {
                this._currentDistance = value;
                double tempCurrentDistance = Math.Abs(_currentDistance);
                double standardDistance = 0;
                if (tempCurrentDistance >= MaxDistance)
                {
                    // order is ten to the power (digit count minus one) of the rounded-up
                    // magnitude; for -2345.6 this gives 2346, four digits, order 1000, standard
                    // ceil(2.3456)*1000 = 3000, so the range becomes -3000 to 3000. Exactly 2000
                    // stays 2000.
                    double order = (Math.Pow(10, (Math.Ceiling(Math.Abs(tempCurrentDistance)).ToString().Length - 1)));
                    standardDistance = Math.Ceiling(Math.Abs(tempCurrentDistance) / order) * order;
                    MaxDistance = standardDistance;
                    MinDistance = -standardDistance;
                }
                FreshInfo();
            }
        }

        /// <summary>
        /// 扫海线路起点离岸距离
        /// </summary>
        private double _startDistance;
        public double StartDistance
        {
            get
            {
                return this._startDistance;
            }
            set
            {
                this._startDistance = value;

                // Magnitudes over 1000 are shown in kilometres with two decimals, e.g. 1500 gives
                // "1.50km"; exactly 1000 still shows "1000.00m". EndDistance follows the same
                // rule.
                if (Math.Abs(_startDistance) > 1000.0)
                {
                    this.tslStartDistance.Text = Properties.Resources.StrStartDistance + ((_startDistance) / 1000.0).ToString("0.00") + "km";
                    return;
                }

                this.tslStartDistance.Text = Properties.Resources.StrStartDistance + (_startDistance).ToString("0.00") + "m";
            }
        }

        /// <summary>
        /// 扫海线路终点离岸距离
        /// </summary>
        private double _endDistance;
        public double EndDistance
        {
            get
            {
                return this._endDistance;
            }
            set
            {
                this._endDistance = value;

                if (Math.Abs(_endDistance) > 1000.0)
                {
                    this.tslEndDistance.Text = Properties.Resources.StrEndDistance + (_endDistance / 1000.0).ToString("0.00") + "km";
                    return;
                }
                else
                {
                    this.tslEndDistance.Text = Properties.Resources.StrEndDistance + (_endDistance).ToString("0.00") + "m";
                    return;
                }
            }
        }

        private double _pLineHeading;
        public double PLineHeading
        {
            get
            {
                return this._pLineHeading;
            }
            set
            {
                this._pLineHeading = value;
                // The heading uses default double formatting, so unlike the distances it has no
                // fixed number of decimals.
                this.tslPLineHeading.Text = Properties.Resources.StrPlineHeading + this._pLineHeading.ToString() + Properties.Resources.StrAngleUnits;
            }
        }

        private double _boatHeading;
        public double BoatHeading
        {
            get { return this._boatHeading; }
            set
            {
                this._boatHeading = value;
                this.tslBoateHeading.Text = Properties.Resources.StrBoatHeading + this._boatHeading.ToString() + Properties.Resources.StrAngleUnits;
            }
        }


        private double _angleOffset;
        public double AngleOffset
        {
            get
            {
                return this._angleOffset;
            }
            set
            {
                this._angleOffset = value;
                this.tslYaw.Text = Properties.Resources.StrYaw + this._angleOffset.ToString() + Properties.Resources.StrAngleUnits;
            }
        }


        /// <summary>
        /// 刷新yaw信息
        /// </summary>
        private void FreshInfo()
        {
            // A zero-sized picture box, e.g. while the form is collapsed, would make the Bitmap
            // constructor throw, so drawing is skipped.
            if (this.pictureBox1.Height <= 0)
            {
                return;
            }
            if (this.pictureBox1.Width <= 0)
            {
                return;
            }
            // k counts finished draws, so the height is captured on the sixth draw and kept as the
            // baseline for all later scaling.
            if (k == 5)
            {
                this.rectHeight = this.pictureBox1.Height;
            }
            ///根据缩放比例缩放
            float multtimes = 1.0f;
            if (this.rectHeight > 0)
            {
                ///根据图像展示的框的高度计算整体比例
                multtimes = pictureBox1.Height / (float) this.rectHeight;
            }
            // Shrinking below the baseline never scales down, and tm keeps only the integer part,
            // so 2.67 gives a top margin of 10*2 = 20 pixels.
            if (multtimes < 1.0f)
            {
                multtimes = 1.0f;
            }
            int tm = (int)multtimes;
            Image image = new Bitmap(this.pictureBox1.Width, this.pictureBox1.Height);
            // The drawing area leaves 10 pixels on each side and reserves the status strip's
            // height at the bottom.
            Rectangle rectDisplay = new Rectangle(10, 10 * tm, this.pictureBox1.Width - 20, this.pictureBox1.Height - 11 - this.statusStrip1.Height);
            DrawYawStatusBar(image, rectDisplay, this._maxDistance, this._minDistance,
                this._currentDistance);
            // The new image is assigned before the old one is disposed, so the picture box never
            // holds a disposed image, and each redraw frees the previous bitmap.
            Image oldImage = this.pictureBox1.BackgroundImage;
            this.pictureBox1.BackgroundImage = image;
            if (oldImage != null)
            {
                oldImage.Dispose();
            }
        }
        /// <summary>
        /// Baseline height for scaling; 0 means not yet captured.
        /// </summary>
        public int rectHeight = 0;

        /// <summary>
        /// 在图像中绘制偏航状态条
        /// </summary>
        /// <param name="image">用于绘制的图像</param>
        /// <param name="rectDisplay">绘制显示最大矩形框图</param>
        /// <param name="MaxDistance">最大值</param>
        /// <param name="MinDistance">最小值</param>
        /// <param name="CurrentDistance">当前值</param>
        protected void DrawYawStatusBar(Image image, Rectangle rectDisplay, double MaxDistance, double MinDistance, double CurrentDistance)
        {
            // The scale is recomputed here. multtimes is not raised to 1 in this method; only tm
            // is. multtimes still drives the value font and the position of the value text, and
            // the font size is clamped further down.
            if (k == 5)
            {
                this.rectHeight = this.pictureBox1.Height;
            }
            ///根据缩放比例缩放
            float multtimes = 1.0f;
            if (this.rectHeight != 0)
            {
                ///根据图像展示的框的高度计算整体比例
                multtimes = pictureBox1.Height / (float)this.rectHeight;
            }

            int tm = (int)multtimes;
            if (multtimes < 1.0f)
            {
                tm = 1;
            }

            int infoHeight = 0;
            // The line heights of the two fonts reserve a row above the bar for the value text and
            // a row below it for the tick labels.
            using (Font fontInfo = new Font("宋体", 12))
            {
                infoHeight = fontInfo.Height;
            }
            int orderHeight = 0;
            using (Font fontOrder = new Font("宋体", 9))
            {
                orderHeight = fontOrder.Height;
            }

            // The bar is inset 15 pixels on each side and sits between those two rows, each scaled
            // by tm.
            int xPos = rectDisplay.X + 15;
            int yPos = rectDisplay.Y + 2 * tm + infoHeight * tm;
            int width = rectDisplay.Width - 30;
            int height = rectDisplay.Height - infoHeight * tm
                - orderHeight * tm - 2 * tm;

            Rectangle rectYaw = new Rectangle(xPos, yPos, width, height);
            using (Graphics g = Graphics.FromImage(image))
            {
                // The left half is filled coral and the right half green, splitting the bar at the
                // zero point.
                using (Brush leftBrush = new SolidBrush(Color.LightCoral))
                {
                    g.FillRectangle(leftBrush, new Rectangle(rectYaw.X, rectYaw.Y, rectYaw.Width / 2, rectYaw.Height));
                }
                using (Brush rightBrush = new SolidBrush(Color.Lime))
                {
                    g.FillRectangle(rightBrush, new Rectangle(rectYaw.X + rectYaw.Width / 2, rectYaw.Y, rectYaw.Width / 2, rectYaw.Height));
                }
                ///绘制条形框
                g.DrawRectangle(Pens.Black, rectYaw);
                ///绘制刻度
                double rectBite = rectYaw.Width / (40 / 0.5);
                using (Font fontOrder = new Font("宋体", 9))
                {
                    for (int i = 0; i < 81; i++)
                    {
                        PointF topPoint, bottomPoint;
                        float sizeTimes = 0.75f;
                        string sDrawValue;
                        // Every tenth tick starts at mid-height instead of three quarters down, so
                        // it is drawn twice as long.
                        if (i % 10 == 0)
                        {
                            sizeTimes = 0.5f;
                        }
                        topPoint = new PointF((float)(rectYaw.X + rectBite * i), (float)(rectYaw.Y + rectYaw.Height * sizeTimes));
                        bottomPoint = new PointF((float)(rectYaw.X + rectBite * i), rectYaw.Y + rectYaw.Height);
                        g.DrawLine(Pens.Black, bottomPoint, topPoint);
                        // Labels follow the bar's uneven scale: ticks 0, 10 and 20 show
                        // MinDistance, a tenth of it and a hundredth of it, tick 40 is zero, and
                        // ticks 60, 70 and 80 mirror these for MaxDistance; all other ticks get an
                        // empty label.
                        if (i == 10)
                        {
                            sDrawValue = (MinDistance / 10).ToString("0.00");

                        }
                        else if (i == 0)
                        {
                            sDrawValue = MinDistance.ToString("0.00");
                        }

                        else if (i == 20)
                            sDrawValue = (MinDistance / 100).ToString("0.00");
                        else if (i == 40)
                            sDrawValue = "0.00";
                        else if (i == 60)
                            sDrawValue = (MaxDistance / 100).ToString("0.00");
                        else if (i == 70)
                            sDrawValue = (MaxDistance / 10).ToString("0.00");
                        else if (i == 80)
                            sDrawValue = MaxDistance.ToString("0.00");
                        else

                            sDrawValue = "";
                        if (HiMaxSys.themestyle.Type == ThemeStyle.ThemeStyleMode.Day)
                        {
                            // Shifting left by 4 pixels per character roughly centres the label
                            // under its tick.
                            g.DrawString(sDrawValue, fontOrder, Brushes.Black, new PointF(
                            bottomPoint.X - sDrawValue.Length * 4, bottomPoint.Y));


                        }
                        else
                        {
                            g.DrawString(sDrawValue, fontOrder, Brushes.White, new PointF(
                                  bottomPoint.X - sDrawValue.Length * 4, bottomPoint.Y));
                        }


                    }
                }
                ///绘制数值
                double pointX = 0;
                // The position is piecewise linear. Magnitudes up to MaxDistance/100 fill the
                // middle half (ticks 20 to 60), up to MaxDistance/10 fill the next eighth on each
                // side, and up to MaxDistance fill the outer eighths. Negative branches offset
                // from MinDistance, which lines up with the left labels while the range is
                // symmetric.
                double iCurrentDistance = Math.Abs(CurrentDistance);
                if (iCurrentDistance >= 0.0f && iCurrentDistance <= MaxDistance / 100)
                {
                    // With MaxDistance 2000, width 800 and X 0: the first step is 20, and a
                    // distance of 10 gives 400 + 200/20*10 = 500, i.e. tick 50.
                    pointX = rectYaw.X + rectYaw.Width / 2.0 + (rectYaw.Width / 4) / (MaxDistance / 100) * CurrentDistance;
                }
                else if (iCurrentDistance > MaxDistance / 100 && iCurrentDistance <= MaxDistance / 10)
                {
                    if (CurrentDistance > 0)
                    {
                        // A distance of 110 gives 600 + 100/180*(110 - 20) = 650, halfway between
                        // ticks 60 and 70.
                        pointX = rectYaw.X + rectYaw.Width * 3 / 4.0 + (rectYaw.Width / 8) /
                             ((MaxDistance / 10) - MaxDistance / 100) * (CurrentDistance - MaxDistance / 100);
                    }
                    else
                    {
                        // A distance of -110 gives 200 + 100/180*(-110 + 20) = 150, halfway
                        // between ticks 20 and 10.
                        pointX = rectYaw.X + rectYaw.Width / 4.0 + (rectYaw.Width / 8) /
                            ((MaxDistance / 10) - MaxDistance / 100) * (CurrentDistance - MinDistance / 100);
                    }
                }
                else if (iCurrentDistance > MaxDistance / 10 && iCurrentDistance <= MaxDistance)
                {
                    if (CurrentDistance > 0)
                    {
                        // A distance of 1100 gives 700 + 100/1800*(1100 - 200) = 750, halfway
                        // between ticks 70 and 80.
                        pointX = rectYaw.X + rectYaw.Width * 7 / 8.0 + (rectYaw.Width / 8) /
                             (MaxDistance - MaxDistance / 10) * (CurrentDistance - MaxDistance / 10);
                    }
                    else
                    {
                        pointX = rectYaw.X + rectYaw.Width / 8.0 + (rectYaw.Width / 8) /
                             (MaxDistance - MaxDistance / 10) * (CurrentDistance - MinDistance / 10);
                    }
                }
                else
                {
                    // Beyond the range the marker is pinned to the bar's end on that side.
                    if (CurrentDistance > 0)
                    {
                        pointX = rectYaw.X + rectYaw.Width;
                    }
                    else
                    {
                        pointX = rectYaw.X;
                    }
                }
                // The marker is a pentagon: its tip touches the bar's bottom edge at pointX, its
                // sides rise to the top edge 10 pixels either way, and it ends in a band 2*tm
                // pixels above the bar.
                PointF[] downTriangle = new PointF[5];
                downTriangle[0] = new PointF((float)pointX, rectYaw.Y + rectYaw.Height);
                downTriangle[1] = new PointF((float)pointX - 10, rectYaw.Y);
                downTriangle[2] = new PointF((float)pointX - 10, rectYaw.Y - 2 * tm);
                downTriangle[3] = new PointF((float)pointX + 10, rectYaw.Y - 2 * tm);
                downTriangle[4] = new PointF((float)pointX + 10, rectYaw.Y);
                g.FillPolygon(Brushes.Gray, downTriangle);
                g.DrawPolygon(Pens.Black, downTriangle);
                string distanceInfo = "";
                // Uses the same kilometre switch above 1000 as the status labels.
                if (Math.Abs(CurrentDistance) > 1000.0)
                {
                    distanceInfo += (CurrentDistance / 1000.0).ToString("0.00") + "km";
                }
                else
                {
                    distanceInfo += CurrentDistance.ToString("0.00") + "m";
                }
                // The value font scales with the height ratio but stays between 12 and 50 points;
                // for example, 2.0 gives 28, 0.5 gives 12 and 4.0 gives 50.
                float fontSize = 14.0f * multtimes;
                fontSize = fontSize > 12.0f ? fontSize : 12.0f;
                fontSize = fontSize < 50.0f ? fontSize : 50.0f;
                using (Font valueFont = new Font("宋体", fontSize, FontStyle.Bold))
                {
                    if (HiMaxSys.themestyle.Type == ThemeStyle.ThemeStyleMode.Day)
                    {
                        g.DrawString(distanceInfo, valueFont, Brushes.Black
                            , new PointF(rectYaw.X + rectYaw.Width / 2f - distanceInfo.Length * 5 * multtimes, rectDisplay.Y - 9 * multtimes));
                    }
                    else
                    {
                        g.DrawString(distanceInfo, valueFont, Brushes.White
                            , new PointF(rectYaw.X + rectYaw.Width / 2f - distanceInfo.Length * 5 * multtimes, rectDisplay.Y - 9 * multtimes));
                    }
                }
            }

            // Counting here is what lets the k == 5 checks capture the baseline height once.
            k++;

        }
        public int k = 0;
        /// <summary>
        /// 窗体关闭事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void YawForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            HiMaxSys.CurrentDisplayConfig.ShowYawInfo = true;
        }

        /// <summary>
        /// Narrows the range by 100 on each side; the check keeps MaxDistance at 100 or more, e.g.
        /// 200 steps to 100 and then stops.
        /// </summary>
        private void tsbDown_Click(object sender, EventArgs e)
        {
            if (_maxDistance >= 200)
            {
                MaxDistance -= 100;
                MinDistance += 100;
                FreshInfo();
            }
        }

        /// <summary>
        /// Widens the range by 100 on each side up to 2000. A range already widened past 1900 by
        /// CurrentDistance cannot be widened further here.
        /// </summary>
        private void tsbUp_Click(object sender, EventArgs e)
        {
            if (_maxDistance <= 1900)
            {
                MaxDistance += 100;
                MinDistance -= 100;
                FreshInfo();
            }

        }

        private void YawForm_SizeChanged(object sender, EventArgs e)
        {
            Size clientSize = this.ClientSize;
            // A minimised or collapsed form reports an empty client area, and redrawing is skipped
            // then.
            if (clientSize.Width <= 0 || clientSize.Height <= 0)
            {
                return;
            }
            FreshInfo();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sizes, positions, docking and texts come from the form's resource file through
        /// ApplyResources. The colours set here are replaced by SetTheme, which the constructor
        /// calls afterwards.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(YawForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tslStartDistance = new System.Windows.Forms.ToolStripStatusLabel();
            this.tslEndDistance = new System.Windows.Forms.ToolStripStatusLabel();
            this.tslPLineHeading = new System.Windows.Forms.ToolStripStatusLabel();
            this.tslBoateHeading = new System.Windows.Forms.ToolStripStatusLabel();
            this.tslYaw = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbDown = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbUp = new System.Windows.Forms.ToolStripButton();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.pictureBox1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // statusStrip1
            // 
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslStartDistance,
            this.tslEndDistance,
            this.tslPLineHeading,
            this.tslBoateHeading,
            this.tslYaw});
            this.statusStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            // 
            // tslStartDistance
            // 
            resources.ApplyResources(this.tslStartDistance, "tslStartDistance");
            this.tslStartDistance.AutoToolTip = true;
            this.tslStartDistance.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.tslStartDistance.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tslStartDistance.Name = "tslStartDistance";
            // 
            // tslEndDistance
            // 
            resources.ApplyResources(this.tslEndDistance, "tslEndDistance");
            this.tslEndDistance.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.tslEndDistance.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tslEndDistance.Name = "tslEndDistance";
            // 
            // tslPLineHeading
            // 
            resources.ApplyResources(this.tslPLineHeading, "tslPLineHeading");
            this.tslPLineHeading.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.tslPLineHeading.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tslPLineHeading.Name = "tslPLineHeading";
            // 
            // tslBoateHeading
            // 
            resources.ApplyResources(this.tslBoateHeading, "tslBoateHeading");
            this.tslBoateHeading.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.tslBoateHeading.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tslBoateHeading.Name = "tslBoateHeading";
            // 
            // tslYaw
            // 
            resources.ApplyResources(this.tslYaw, "tslYaw");
            this.tslYaw.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tslYaw.Name = "tslYaw";
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.SystemColors.ControlDark;
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbDown,
            this.toolStripSeparator4,
            this.toolStripSeparator5,
            this.tsbUp});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // tsbDown
            // 
            this.tsbDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tsbDown, "tsbDown");
            this.tsbDown.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.tsbDown.Name = "tsbDown";
            this.tsbDown.Click += new System.EventHandler(this.tsbDown_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // tsbUp
            // 
            this.tsbUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tsbUp, "tsbUp");
            this.tsbUp.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.tsbUp.Name = "tsbUp";
            this.tsbUp.Click += new System.EventHandler(this.tsbUp_Click);
            // 
            // YawForm
            // 
            this.AutoHidePortion = 0.15;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "YawForm";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.YawForm_FormClosing);
            this.SizeChanged += new System.EventHandler(this.YawForm_SizeChanged);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
