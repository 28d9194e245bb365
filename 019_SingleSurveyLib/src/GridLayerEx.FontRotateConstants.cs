/*
 * Draws a coordinate or screen grid onto the layer's own device context with Win32 GDI calls, then
 * adds a scale bar and optional edge labels. Invalidate takes LayerDCLock and calls DrawGrid.
 * DrawGrid turns the ground distance across the visible height into a rounded spacing with
 * DataFormat and converts that spacing to pixels through coordLayer. It then draws a dotted-line
 * grid or a cross grid rotated by coordLayer.CurrentAngle, and finally the scale tip. While
 * EnableCoordText is set, the grid routines label lines that reach the left or bottom edge, using
 * ToFormatCoord or CurrentCoord.BLtoxy depending on CoordType. Every pen and font the routines
 * create is deleted before they return.
 */
using System;
using System.Drawing;
using Collector;
using SurveyLib;
using WindowsAPI;


namespace SingleSurveyLib
{
    /// <summary>
    /// 重载的格网层，支持显示经纬度、屏幕坐标格网
    /// </summary>
    public partial class GridLayerEx : ChartLayer
    {
        #region private field
        /// <summary>
        /// Starts false because that is the bool default. While it is false, all four label methods
        /// return before creating a font, so only lines, crosses and the scale tip are drawn.
        /// </summary>
        private bool enableCoordText;
        /// <summary>
        /// Only the comparison with GridCoordType.Type_Screen is used. Type_Screen labels come from
        /// CurrentCoord.BLtoxy; any other value formats dNorth or dEast through ToFormatCoord.
        /// </summary>
        private GridCoordType coordType;
        /// <summary>
        /// Chooses between DrawCrossGrid and DrawDotGrid in DrawGrid. It also fixes gridSpace
        /// through the DrawType setter.
        /// </summary>
        private GridDrawType drawType;

        /// <summary>
        /// These are raw GDI values: a background mode for SetBkMode, alignment flags for
        /// SetTextAlign, and format flags for DrawText. FONT_QUALITY_ROTATE is passed as
        /// CreateFont's quality argument only when NorthUpMode is false.
        /// </summary>
        private const int TRANSPARENT = 1;
        private const int TA_LEFT = 0;
        private const int TA_BOTTOM = 8;
        private const int DT_CENTER = 0x1;
        private const int DT_BOTTOM = 0x8;
        private const int DT_SINGLELINE = 0x20;
        private const int DT_NOCLIP = 0x100;
        private const int FONT_QUALITY_ROTATE = 8;
        #endregion

        #region property
        /// <summary>
        /// 控制坐标文字的显示，默认值为不显示
        /// </summary>
        public bool EnableCoordText
        {
            set { this.enableCoordText = value; }
            get { return this.enableCoordText; }
        }
        /// <summary>
        /// 格网类型-屏幕格网或坐标格网
        /// </summary>
        public GridCoordType CoordType
        {
            set { this.coordType = value; }
            get { return this.coordType; }
        }
        /// <summary>
        /// 坐标格网类型属性
        /// </summary>
        public GridDrawType DrawType
        {
            // gridSpace is the number of spacings DrawGrid aims to fit into the visible height: 6
            // for crosses, 4 otherwise. The change only shows at the next Invalidate, because
            // nothing here redraws.
            set 
            {
                drawType = value;
                if (drawType == GridDrawType.Type_Cross)
                    gridSpace = 6;
                else
                    gridSpace = 4;
                return;
            }
            get { return this.drawType; }
        }

        #endregion

        #region method
        /// <summary>
        /// 重载无效函数
        /// </summary>
        public override void Invalidate()
        {
            // The base call runs first and the grid is drawn after it, so the grid lands on
            // whatever the base step leaves in LayerDC. The lock keeps any other code that locks
            // LayerDCLock away from the DC until IsNull is cleared.
            lock(this.LayerDCLock)
            {
                base.Invalidate();
                this.DrawGrid(this.LayerDC);
                this.IsNull = false;
            }
        }
        /// <summary>
        /// 切换北向朝上状态
        /// </summary>
        public void CurrentUpDirectionChanged(bool northUp)
        {
            // Only the stored flag changes here. It affects the label font quality and the N/E
            // suffixes in screen mode the next time the grid is drawn.
            NorthUpMode = northUp;
        }
        #endregion

        #region protected_function
        /// <summary>
        /// 对坐标差值进行规格化显示，坐标差值规格化为1，2，5，10
        /// </summary>
        protected long DataFormat(long dx)
        {
            // Snaps dx to a 1-2-5 step of its leading decade. For dx=37, power=2 and the grades
            // are 100, 50, 20 and 10. 37 lies in [20,50) and exceeds (50+20)/2=35, so it becomes
            // 50. For dx=7 the grades are 10, 5, 2 and 1, and 7 ≤ (10+5)/2=7, so it becomes 5.
            int power; //最高位数值级

            long[] m_dzGrade = new long[4];                         //多级规格;
                      
            // A zero distance yields a spacing of 1 rather than a zero that would later divide the
            // pixel loops.
            if(dx == 0)
                return 1;    
            //获取最高位数值   
            power = 1 + (int)Math.Log10((double)(dx));
            //级别为10
            m_dzGrade[0] = (long)Math.Pow(10.0, power);
            //级别为2
            m_dzGrade[2] = 2 * (long)Math.Pow(10.0, power - 1);
            //级别为5
            m_dzGrade[1] = 5 * (long)Math.Pow(10.0, power - 1);
            //级别为1
            m_dzGrade[3] = (long)Math.Pow(10.0, power - 1);

            //取整
            long v1 = (dx / m_dzGrade[0]) * (m_dzGrade[0]);
            // v1 is 0 whenever dx < m_dzGrade[0], so v2 is then the whole value being snapped.
            long v2 = dx - v1;

            //余数规格化为10或5
            if (v2 < m_dzGrade[0] && v2 >= m_dzGrade[1])
            {
                // The range checks run in sequence on the updated v2. A value already snapped to a
                // grade fails every later check because each later range lies strictly below that
                // grade. For example, 37 → 50 stops here.
                if (v2 <= (m_dzGrade[0] + m_dzGrade[1]) / 2)
                    v2 = m_dzGrade[1];
                else
                    v2 = m_dzGrade[0];
            }
            //余数规格化为5或2
            if (v2 < m_dzGrade[1] && v2 >= m_dzGrade[2])
            {
                if (v2 <= (m_dzGrade[1] + m_dzGrade[2]) / 2)
                    v2 = m_dzGrade[2];
                else
                    v2 = m_dzGrade[1];
            }
            //余数规格化为2或1
            if (v2 < m_dzGrade[2] && v2 >= m_dzGrade[3])
            {
                if (v2 <= (m_dzGrade[2] + m_dzGrade[3]) / 2)
                    v2 = m_dzGrade[3];
                else
                    v2 = m_dzGrade[2];
            }
            //余数规格化为1或0
            if (v2 < m_dzGrade[3] && v2 >= 0)
            {
                // Below the smallest grade the value rounds to 0 or to one grade, with the
                // midpoint going down. For instance, 4 with grade 10 becomes 0.
                if (v2 <= m_dzGrade[3] / 2)
                    v2 = 0;
                else
                    v2 = m_dzGrade[3];
            }

            dx = v2 + v1;
            //多位数值时个位规格化为0或5
            if (power > 1)
            {
                // For two or more digits the final value is forced to end in 0 or 5. Snapped
                // grades such as 50 or 200 already end in 0 and pass through unchanged.
                if ((dx / 10.0 - (long)(dx / 10.0)) >= 0.5)
                    dx = (long)(dx / 10.0) * 10 + 5;
                else
                    dx = (long)(dx / 10.0) * 10;
            }
            // Example: dx=130 gives grades 1000, 500, 200 and 100. 130 lies in [100,200) and is
            // ≤150, so the result is 100.
            return dx;
        }
        /// <summary>
        /// Order matters here: the grid goes down first and the scale tip last, so the tip's lines
        /// sit on top of the grid. The background mode is restored only after both.
        /// </summary>
        protected void DrawGrid(IntPtr hdc)
        {
            //设置透明背景模式
            int nOldBkMode = WindowsAPI.GDI.SetBkMode(hdc, TRANSPARENT);
            // The client rectangle starts at (0,0). The rotated routines rotate about that corner
            // and treat X==0 and Y==Height as the left and bottom label edges.
            Rectangle clientRect = new Rectangle(new Point(), this.LayerSize);
            double ds = 0;
            // Ground distance covered by the layer's height, measured in coordLayer units.
            ds = coordLayer.GetDistance(clientRect.Height);
            // Example: a height of 300 with the cross grid gives 300/6=50, and DataFormat(50)
            // returns 50. With the dot grid, 300/4=75 also snaps to 50.
            long dzMeasureSpace = this.DataFormat((long)((ds) / gridSpace));
            // The pixel spacing must be positive. The grid loops divide by it and take remainders
            // with it, so a zero here throws.
            int space = (int)Math.Round(coordLayer.GetScreenLength(dzMeasureSpace));
            if (drawType == GridDrawType.Type_Cross)
                this.DrawCrossGrid(hdc, clientRect, space, coordLayer.CurrentAngle);
            else
                this.DrawDotGrid(hdc, clientRect, space, coordLayer.CurrentAngle);
            // Receives the rounded ground spacing, not the pixel spacing, so the tip prints the
            // same number that produced the grid.
            this.DrawGridTip(hdc, clientRect, dzMeasureSpace);
            //恢复背景模式
            WindowsAPI.GDI.SetBkMode(hdc, nOldBkMode);
            return;
        }
        /// <summary>
        /// Draws a scale bar whose length equals one grid spacing, with the spacing printed above
        /// it and a second text line below it.
        /// </summary>
        protected void DrawGridTip(IntPtr hdc, Rectangle rect, double space)
        {
            int width;
            Point drawPt;
            WindowsAPI.RECT tipRect;

            //取格网间距对应的屏幕长度
            width = (int)Math.Round(coordLayer.GetScreenLength(space));
            // The bar ends 280 px short of the right edge and sits 25 px below the top. Its left
            // end moves left as the bar grows longer.
            drawPt = new Point(rect.Right - width - 280, rect.Top + 25);

            //绘制间距横线
            int pen = WindowsAPI.GDI.CreatePen(0, 4, WindowsAPI.GDI.RGB(0, 0, 0));
            // Each pen is selected, used, then deselected before deletion, because a pen still
            // selected into the DC should not be deleted.
            int oldPen = WindowsAPI.GDI.SelectObject(hdc, pen);
            WindowsAPI.GDI.MoveTo(hdc, drawPt.X, drawPt.Y);
            WindowsAPI.GDI.LineTo(hdc, drawPt.X + width, drawPt.Y);
            WindowsAPI.GDI.SelectObject(hdc, oldPen);
            WindowsAPI.GDI.DeleteObject(pen);

            //绘制间距两端竖线
            pen = WindowsAPI.GDI.CreatePen(0, 2, WindowsAPI.GDI.RGB(0, 0, 0));
            oldPen = WindowsAPI.GDI.SelectObject(hdc, pen);
            WindowsAPI.GDI.MoveTo(hdc, drawPt.X, drawPt.Y + 5);
            WindowsAPI.GDI.LineTo(hdc, drawPt.X, drawPt.Y - 5);
            // The right tick is placed 2 px past the bar's end, and each tick spans ±5 px around
            // the bar.
            WindowsAPI.GDI.MoveTo(hdc, drawPt.X + width + 2, drawPt.Y + 5);
            WindowsAPI.GDI.LineTo(hdc, drawPt.X + width + 2, drawPt.Y - 5);
            WindowsAPI.GDI.SelectObject(hdc, oldPen);
            WindowsAPI.GDI.DeleteObject(pen);

            //绘制提示文字
            int font = WindowsAPI.GDI.CreateFont(18, 0, 0, 0, 400, 0, 0, 0, 0, 0, 0, 0, 32, "Arial");
            int old = WindowsAPI.GDI.SelectObject(hdc, font);
            int oldBkMode = WindowsAPI.GDI.SetBkMode(hdc, TRANSPARENT);
            int oldAlign = WindowsAPI.GDI.SetTextAlign(hdc, TA_LEFT);

            tipRect = new WindowsAPI.RECT();
            tipRect.Left = drawPt.X;
            tipRect.Right = drawPt.X + width;
            // The text box spans 20 px above and below the bar. Without DT_VCENTER, a single line
            // goes to the top of the box, and DT_BOTTOM in the second call puts that line at the
            // bottom.
            tipRect.Top = drawPt.Y - 20;
            tipRect.Bottom = drawPt.Y + 20;

            //间距值显示在上方
            string spaceStr = space.ToString("0.000000") + "m";
            // The count passed to DrawText comes from Collector.StringStream.GetByteCount, not
            // from spaceStr.Length.
            WindowsAPI.GDI.DrawText(hdc, spaceStr, Collector.StringStream.GetByteCount(spaceStr), ref tipRect, DT_CENTER | DT_SINGLELINE | DT_NOCLIP);
            //当前比例尺显示在下方
            string strCur = "当前北向方向：" + coordLayer.CurrentScale.ToString();
            // DT_NOCLIP lets a string wider than the bar spill past tipRect instead of being cut
            // off.
            WindowsAPI.GDI.DrawText(hdc, strCur, Collector.StringStream.GetByteCount(strCur), ref tipRect, DT_CENTER | DT_BOTTOM | DT_SINGLELINE | DT_NOCLIP);

            // State is restored in reverse order of setup, then the font is deselected and
            // deleted.
            WindowsAPI.GDI.SetBkMode(hdc, oldBkMode);
            WindowsAPI.GDI.SetTextAlign(hdc, oldAlign);
            WindowsAPI.GDI.SelectObject(hdc, old);
            WindowsAPI.GDI.DeleteObject(font);
        }
        /// <summary>
        /// Draws dotted lines in a square three times the client size in every direction around the
        /// origin, rotated by (π − angle) about (0,0) and clipped to the client rectangle. Lines
        /// whose clipped end touches the left or bottom edge get labels.
        /// </summary>
        protected void DrawDotGrid(IntPtr hdc, Rectangle clientRect, int space, double angle)
        {
            int color = WindowsAPI.GDI.RGB(7, 7, 7);
            // Style 2 with width 0 gives a one-pixel dotted pen, which is what makes this the dot
            // grid.
            int oldPen = WindowsAPI.GDI.CreatePen(2, 0, color);
            int old = WindowsAPI.GDI.SelectObject(hdc, oldPen);

            // The same cosine and sine are reused for every endpoint below, so the whole grid
            // turns as one.
            double offsetCos = Math.Cos(Math.PI - angle) ;
            double offsetSin = Math.Sin(Math.PI - angle);
            // The layer's pan offsets are rotated into the grid's frame. Only their remainder
            // modulo space is used, so panning shifts lines within one spacing and never moves the
            // band itself.
            double x1 = XOffSet * offsetCos + YOffSet * offsetSin;
            double y1 = YOffSet * offsetCos - XOffSet * offsetSin;

            Point pt1;
            Point pt2;
            Point pt3;
            Point pt4;

            //绘制横线并标注纬度
            int y = 0;
            // The band is 6 × height tall, giving height*6/space + 1 lines. For height 600 and
            // space 50 that is 73 lines.
            while (y <= clientRect.Height * 6 / space)
            {
                // Rows start at −3 × height, so after rotation the band still covers the screen at
                // any angle.
                int yOffset = (int)(-3 * clientRect.Height + y1 % space + y * space);
                Point ptx1 = new Point(-3 * clientRect.Width, yOffset);
                Point ptx2 = new Point(clientRect.Width * 3, yOffset);
                // This is a standard 2-D rotation of each endpoint, truncated to int.
                pt1 = new Point((int)(ptx1.X * offsetCos - ptx1.Y * offsetSin), (int)(ptx1.X * offsetSin + ptx1.Y * offsetCos));
                pt2 = new Point((int)(ptx2.X * offsetCos - ptx2.Y * offsetSin), (int)(ptx2.X * offsetSin + ptx2.Y * offsetCos));

                // Clipping pulls both endpoints onto the rectangle's border, which is why the
                // following checks compare coordinates with exactly 0 and Height.
                Collector.AreaClip.Cohen_SuntherLand(ref pt1, ref pt2, clientRect);

                WindowsAPI.GDI.MoveTo(hdc, pt1.X, pt1.Y);
                WindowsAPI.GDI.LineTo(hdc, pt2.X, pt2.Y);

                // The endpoint lying on the edge is passed first as the label position. The other
                // endpoint is passed only to choose the text alignment.
                if (clientRect.Contains(pt1) || clientRect.Contains(pt2))
                {
                    if (pt1.X == 0)
                        DrawLatText(hdc, clientRect, pt1, pt2, angle);
                    if (pt2.X == 0)
                        DrawLatText(hdc, clientRect, pt2, pt1, angle);
                    if (pt1.Y == clientRect.Height)
                        DrawLatText(hdc, clientRect, pt1, pt2, angle);
                    if (pt2.Y == clientRect.Height)
                        DrawLatText(hdc, clientRect, pt2, pt1, angle);
                }
                y++;
            }

            //绘制竖线并标注经度
            int x = 0;
            // Columns use the same scheme as the rows, with the width in place of the height and
            // x1 in place of y1.
            while (x <= clientRect.Width * 6 / space)
            {
                int xOffset = (int)(-3 * clientRect.Width + x1 % space + x * space);
                Point pty1 = new Point(xOffset, -3 * clientRect.Height);
                Point pty2 = new Point(xOffset, 3 * clientRect.Height);
                pt3 = new Point((int)(pty1.X * offsetCos - pty1.Y * offsetSin), (int)(pty1.X * offsetSin + pty1.Y * offsetCos));
                pt4 = new Point((int)(pty2.X * offsetCos - pty2.Y * offsetSin), (int)(pty2.X * offsetSin + pty2.Y * offsetCos));

                Collector.AreaClip.Cohen_SuntherLand(ref pt3, ref pt4, clientRect);

                WindowsAPI.GDI.MoveTo(hdc, pt3.X, pt3.Y);
                WindowsAPI.GDI.LineTo(hdc, pt4.X, pt4.Y);

                if (clientRect.Contains(pt3) || clientRect.Contains(pt4))
                {
                    if (pt3.X == 0)
                        DrawLongText(hdc, clientRect, pt3, pt4, angle);
                    if (pt4.X == 0)
                        DrawLongText(hdc, clientRect, pt4, pt3, angle);
                    if (pt3.Y == clientRect.Height)
                        DrawLongText(hdc, clientRect, pt3, pt4, angle);
                    if (pt4.Y == clientRect.Height)
                        DrawLongText(hdc, clientRect, pt4, pt3, angle);
                }
                x++;
            }
            // The pen created at the start is deselected before it is deleted.
            WindowsAPI.GDI.SelectObject(hdc, old);
            WindowsAPI.GDI.DeleteObject(oldPen);
            return;
        }
        /// <summary>
        /// Draws a small rotated cross at every grid intersection in the same 6×-size band, without
        /// clipping or labels. The offsets are rotated with the opposite sign arrangement from
        /// DrawDotGrid.
        /// </summary>
        protected void DrawCrossGrid(IntPtr hdc, Rectangle clientRect, int space, double angle)
        {
            int oldPen = WindowsAPI.GDI.CreatePen(0, 0, WindowsAPI.GDI.RGB(Color.Black.R, Color.Black.G, Color.Black.B));
            int old = WindowsAPI.GDI.SelectObject(hdc, oldPen);

            double offsetCos = Math.Cos(Math.PI - angle);
            double offsetSin = Math.Sin(Math.PI - angle);
            double x1 = XOffSet * offsetCos - YOffSet * offsetSin;
            double y1 = XOffSet * offsetSin + YOffSet * offsetCos;
    
            Point pt1;
            Point pt2;
            Point pt3;
            Point pt4;
            int y = 0;
            // The nested loops run (height*6/space + 1) × (width*6/space + 1) times. A small space
            // makes this the costliest path.
            while (y <= clientRect.Height * 6 / space)
            {
                int yOffset = (int)(-3 * clientRect.Height + y1 % space + y * space);
                int x = 0;
                while (x <= clientRect.Width * 6 / space)
                {
                    int xOffset = (int)(-3 * clientRect.Width + x1 % space + x * space);

                    //绘制交点横线
                    pt1 = new Point(xOffset - 4, yOffset);
                    // The arms reach ±4 px from the intersection in the grid's own frame and are
                    // rotated afterwards, so the crosses tilt with the grid.
                    pt2 = new Point(xOffset + 4, yOffset);
                    pt3 = new Point((int)(pt1.X * offsetCos - pt1.Y * offsetSin), (int)(pt1.X * offsetSin + pt1.Y * offsetCos));
                    pt4 = new Point((int)(pt2.X * offsetCos - pt2.Y * offsetSin), (int)(pt2.X * offsetSin + pt2.Y * offsetCos));
                    WindowsAPI.GDI.MoveTo(hdc, pt3.X, pt3.Y);
                    WindowsAPI.GDI.LineTo(hdc, pt4.X, pt4.Y);

                    //绘制交点竖线
                    pt1 = new Point(xOffset, yOffset - 4);
                    pt2 = new Point(xOffset, yOffset + 4);
                    pt3 = new Point((int)(pt1.X * offsetCos - pt1.Y * offsetSin), (int)(pt1.X * offsetSin + pt1.Y * offsetCos));
                    pt4 = new Point((int)(pt2.X * offsetCos - pt2.Y * offsetSin), (int)(pt2.X * offsetSin + pt2.Y * offsetCos));
                    WindowsAPI.GDI.MoveTo(hdc, pt3.X, pt3.Y);
                    WindowsAPI.GDI.LineTo(hdc, pt4.X, pt4.Y);

                    x++;
                }
                y++;
            }

            WindowsAPI.GDI.SelectObject(hdc, old);
            WindowsAPI.GDI.DeleteObject(oldPen);
            return;
        }
        #endregion
        #region private_function
        /// <summary>
        /// 绘制纬度，沿格网边线绘制
        /// </summary>
        protected void DrawLatText(IntPtr hdc, Rectangle clientRect, Point pt1, Point pt2, double angle)
        {
            int nOldTextAlign;
            int font;
            Collector.PointXY pt;

            string drawStr;
            double dLat=0,dLon=0;

            // This return comes before any font is created or any DC state is changed, so it needs
            // no cleanup.
            if (!enableCoordText)
                return;

            //设置显示字体，随格网旋转
            font = WindowsAPI.GDI.CreateFont(15, 0, (int)(180.0 * angle / Math.PI) * 10 % 1800, 0, 400, 0, 0, 0, 0, 0, 0, NorthUpMode ? 0 : FONT_QUALITY_ROTATE, 32, "Arial");
            // The escapement passed just above is in tenths of a degree. Degrees are truncated to
            // an int first, then multiplied by 10, and the result is wrapped below 1800. For angle
            // 0.5 rad, 28.6° becomes 280; for π, it becomes 1800 % 1800 = 0.
            int oldFont = WindowsAPI.GDI.SelectObject(hdc, font);
            nOldTextAlign = WindowsAPI.GDI.SetTextAlign(hdc, TA_LEFT);
            //计算开始点的坐标值
            pt = coordLayer.ScreenToCoord(pt1);
            // The clipped edge point is converted back to map coordinates, so the label shows
            // where the line meets the screen border.
            drawStr = "";
            // COORD_DEG matches neither unit branch in ToFormatCoord, so it takes that method's
            // six-decimal form with its hemisphere suffix. N or S is then appended again here.
            if (coordType != GridCoordType.Type_Screen)
            {
                drawStr = ToFormatCoord(pt.dNorth, HCollector.DataSturct.CoordUnits.COORD_DEG, true);
                if (pt.dNorth >= 0.0)
                    drawStr = drawStr + "N";
                else
                    drawStr = drawStr + "S";
            }
            else
            {
                // dNorth and dEast are passed through BLtoxy, and only the first output is
                // printed, with six decimals.
                HCollector.DataSturct.HiMaxSys.CurrentCoord.BLtoxy(pt.dNorth, pt.dEast, ref dLat, ref dLon);
                drawStr = dLat.ToString("0.000000");
                if (!NorthUpMode)
                    drawStr = drawStr + "N";
            }

            //左边线标注
            if (pt1.X == 0)
            {
                // On the left edge, alignment depends on whether the line runs upward (pt1 below
                // pt2) or downward from the label point.
                if (pt1.Y > pt2.Y)
                    nOldTextAlign = WindowsAPI.GDI.SetTextAlign(hdc, TA_LEFT);
                else
                    nOldTextAlign = WindowsAPI.GDI.SetTextAlign(hdc, TA_BOTTOM);
                WindowsAPI.GDI.TextOut(hdc, 0, pt1.Y, drawStr, drawStr.Length);
            }
            //下边线标注
            if (pt1.Y == clientRect.Height)
            {
                // The bottom-edge label is drawn at the clipped point itself and uses the same
                // alignment rule with X instead of Y.
                if (pt1.X > pt2.X)
                    nOldTextAlign = WindowsAPI.GDI.SetTextAlign(hdc, TA_LEFT);
                else
                    nOldTextAlign = WindowsAPI.GDI.SetTextAlign(hdc, TA_BOTTOM);
                WindowsAPI.GDI.TextOut(hdc, pt1.X, pt1.Y, drawStr, drawStr.Length);
            }
            // The font is deselected by restoring oldFont before DeleteObject.
            WindowsAPI.GDI.SetTextAlign(hdc, nOldTextAlign);
            WindowsAPI.GDI.SelectObject(hdc, oldFont);
            WindowsAPI.GDI.DeleteObject(font);
        }

        /// <summary>
        /// 绘制经度，沿格网边线绘制
        /// </summary>
        protected void DrawLongText(IntPtr hdc, Rectangle clientRect, Point pt1, Point pt2, double angle)
        {
            // Mirrors DrawLatText for the columns. It labels east values and rotates the text by a
            // further 900 tenths (90°), so it runs along the column. For angle 0 the escapement is
            // 900; for π/2 it is 1800 % 1800 = 0.
            int nOldTextAlign;
            int font;
            Collector.PointXY pt;

            string drawStr;
            double dLat = 0, dLon = 0;

            if (!enableCoordText)
                return;

            //设置显示字体，随格网旋转
            font = WindowsAPI.GDI.CreateFont(15, 0, ((int)(180.0 * angle / Math.PI) * 10 + 900) % 1800, 0, 400, 0, 0, 0, 0, 0, 0, NorthUpMode ? 0 : FONT_QUALITY_ROTATE, 32, "Arial");
            WindowsAPI.GDI.SelectObject(hdc, font);
            // Starts bottom-aligned, unlike DrawLatText, which starts left-aligned. The edge
            // branches below may then replace the alignment.
            nOldTextAlign = WindowsAPI.GDI.SetTextAlign(hdc, TA_BOTTOM);
            pt = coordLayer.ScreenToCoord(pt1);
            drawStr = "";
            if (coordType != GridCoordType.Type_Screen)
            {
                // false asks ToFormatCoord for an E/W suffix. As with latitude, the hemisphere
                // letter is then appended once more here.
                drawStr = ToFormatCoord(pt.dEast, HCollector.DataSturct.CoordUnits.COORD_DEG, false);
                if (pt.dEast >= 0.0)
                    drawStr = drawStr + "E";
                else
                    drawStr = drawStr + "W";
            }
            else
            {
                // Same conversion as for latitude, but the second output of BLtoxy is printed.
                HCollector.DataSturct.HiMaxSys.CurrentCoord.BLtoxy(pt.dNorth, pt.dEast, ref dLat, ref dLon);
                drawStr = dLon.ToString("0.000000");
                if (!NorthUpMode)
                    drawStr = drawStr + "E";
            }

            //左边线标注
            if (pt1.X == 0)
            {
                // Same left-edge and bottom-edge alignment rules as DrawLatText, applied to the
                // column's clipped endpoints.
                if (pt1.Y > pt2.Y)
                    nOldTextAlign = WindowsAPI.GDI.SetTextAlign(hdc, TA_LEFT);
                else
                    nOldTextAlign = WindowsAPI.GDI.SetTextAlign(hdc, TA_BOTTOM);
                WindowsAPI.GDI.TextOut(hdc, 0, pt1.Y, drawStr, drawStr.Length);
            }
            //下边线标注
            if (pt1.Y == clientRect.Height)
            {
                if (pt1.X > pt2.X)
                    nOldTextAlign = WindowsAPI.GDI.SetTextAlign(hdc, TA_LEFT);
                else
                    nOldTextAlign = WindowsAPI.GDI.SetTextAlign(hdc, TA_BOTTOM);
                WindowsAPI.GDI.TextOut(hdc, pt1.X, pt1.Y, drawStr, drawStr.Length);
            }
            WindowsAPI.GDI.SetTextAlign(hdc, nOldTextAlign);
            WindowsAPI.GDI.DeleteObject(font);
        }
        /// <summary>
        /// flag chooses N/S (true) or E/W (false), and the sign of value chooses between the two
        /// letters. Only COORD_DEG_MIN and COORD_DEG_MIN_SEC have their own layouts; every other
        /// unit gets six decimals and a colon before the letter.
        /// </summary>
        public string ToFormatCoord(double value, HCollector.DataSturct.CoordUnits unit, bool flag)
        {
            bool neg;
            int dd;
            double mm;
            int mmi;
            double ss;

            // The sign is kept separately, so the degree, minute and second parts are always
            // non-negative and the hemisphere letter carries the sign.
            neg = (value < 0);
            value = Math.Abs(value);
            // Rounding to 10 decimals removes tiny floating errors before splitting into parts.
            value = Math.Round(value, 10);

            if (unit == HCollector.DataSturct.CoordUnits.COORD_DEG_MIN)
            {
                dd = (int)value;
                mm = (value - dd) * 60;

                // Minutes that round to 60 at 8 decimals carry into the next degree. For example,
                // 10.99999999995 gives 11:0.0000 rather than 10:60.0000.
                if (Math.Round(mm, 8) >= 60.0)
                {
                    dd = dd + 1;
                    mm = 0;
                }

                if (flag)
                {
                    return dd + ":" + mm.ToString("0.0000") + ":" + (neg ? "S" : "N");
                }
                else
                {
                    return dd + ":" + mm.ToString("0.0000") + ":" + (neg ? "W" : "E");
                }
            }
            else if (unit == HCollector.DataSturct.CoordUnits.COORD_DEG_MIN_SEC)
            {
                dd = (int)value;
                mmi = (int)((value - dd) * 60);
                // Seconds come from the fractional minutes. For 1.5, dd=1, mmi=30 and ss=0, which
                // prints "1:30:0.00N" when flag is true.
                ss = (((value - dd) * 60) - mmi) * 60;

                // When seconds round to 60 at 5 decimals, they reset to 0 and carry into the
                // minutes, and 60 minutes then carry into a degree.
                if (Math.Round(ss, 5) >= 60.0)
                {
                    ss = 0;
                    mmi = mmi + 1;
                    if (mmi >= 60)
                    {
                        mmi = 0;
                        dd = dd + 1;
                    }
                }

                if (flag)
                {
                    return dd + ":" + mmi.ToString("00") + ":" + ss.ToString("0.00") + (neg ? "S" : "N") ;
                }
                else
                {
                    return dd + ":" + mmi.ToString("00") + ":" + ss.ToString("0.00") + (neg ? "W" : "E");
                }
            }


            // This form has a colon before the letter, while the degree-minute-second form puts
            // the letter straight after the seconds.
            if (flag)
            {
                return value.ToString("0.000000") + ":" + (neg ? "S" : "N");
            }
            else
            {
                return value.ToString("0.000000") + ":" + (neg ? "W" : "E");
            }
        }

        /// <summary>
        /// An axis-aligned variant of the cross grid. It starts at the client corner shifted by the
        /// pan offset remainders, and covers only the client area instead of a 6× band.
        /// </summary>
        private void DrawCrossGrid(IntPtr hdc, Rectangle clientRect, int space)
        {
            int oldPen = WindowsAPI.GDI.CreatePen(0, 0, WindowsAPI.GDI.RGB(Color.Black.R, Color.Black.G, Color.Black.B));
            int old = WindowsAPI.GDI.SelectObject(hdc, oldPen);

            int y = 0;
            int yAsix;
            while (y <= clientRect.Height / space)
            {
                // YOffSet % space keeps the first row within one spacing of the top, so the grid
                // tracks panning.
                yAsix = clientRect.Top + YOffSet % space + y * space;
                int x = 0;
                while (x <= clientRect.Width / space)
                {
                    int xAsix = clientRect.Left + XOffSet % space + x * space;
                    //绘制交点
                    WindowsAPI.GDI.MoveTo(hdc, xAsix - 4, yAsix);
                    WindowsAPI.GDI.LineTo(hdc, xAsix + 5, yAsix);
                    WindowsAPI.GDI.MoveTo(hdc, xAsix, yAsix - 4);
                    WindowsAPI.GDI.LineTo(hdc, xAsix, yAsix + 5);
                    // The longitude label is requested for every intersection of every row, so
                    // each column is labelled once per row, all at the bottom edge.
                    this.DrawLongText(hdc, clientRect, xAsix);

                    x++;
                }
               
                this.DrawLatText(hdc, clientRect, yAsix);
                y++;
            }

            WindowsAPI.GDI.SelectObject(hdc, old);
            WindowsAPI.GDI.DeleteObject(oldPen);
            return;
        }

        /// <summary>
        /// An axis-aligned variant of the dotted grid. Full-width rows and full-height columns are
        /// each labelled through the int-offset overloads.
        /// </summary>
        private void DrawDotGrid(IntPtr hdc, Rectangle clientRect, int space)
        {
            int color = WindowsAPI.GDI.RGB(7, 7, 7);
            int oldPen = WindowsAPI.GDI.CreatePen(2, 0, color);
            int old = WindowsAPI.GDI.SelectObject(hdc, oldPen);

            int y = 0;
            while (y <= clientRect.Height / space)
            {
                int yAsix = clientRect.Top + YOffSet % space + y * space;
                WindowsAPI.GDI.MoveTo(hdc, clientRect.Left, yAsix);
                WindowsAPI.GDI.LineTo(hdc, clientRect.Right, yAsix);
                this.DrawLatText(hdc, clientRect, yAsix);
                y++;
            }

            // Columns start at index 1, while rows start at 0, so the column at the pan remainder
            // itself is not drawn.
            int x = 1;
            while (x <= clientRect.Width / space)
            {
                int xAsix = clientRect.Left + XOffSet % space + x * space;
                WindowsAPI.GDI.MoveTo(hdc, xAsix, clientRect.Top);
                WindowsAPI.GDI.LineTo(hdc, xAsix, clientRect.Bottom);
                this.DrawLongText(hdc, clientRect, xAsix);
                x++;
            }

            WindowsAPI.GDI.SelectObject(hdc, old);
            WindowsAPI.GDI.DeleteObject(oldPen);
            return;
        }

        /// <summary>
        /// Labels a horizontal line at the left edge with unrotated text. The text sits
        /// bottom-aligned on the line, so it appears just above it.
        /// </summary>
        private void DrawLatText(IntPtr hdc, Rectangle clientRect, int nOffset)
        {
            int nOldTextAlign;
            int font;
            Collector.PointXY pt;
            double dLat = 0, dLon = 0;
            string drawStr;

            if (!enableCoordText)
                return;

            // Escapement 0 and quality 0 mean this label ignores both the grid angle and
            // NorthUpMode.
            font = WindowsAPI.GDI.CreateFont(15, 0, 0, 0, 400, 0, 0, 0, 0, 0, 0, 0, 32, "Arial");
            WindowsAPI.GDI.SelectObject(hdc, font);
            nOldTextAlign = WindowsAPI.GDI.SetTextAlign(hdc, TA_BOTTOM);
            // The map value is read where the row meets the left edge.
            pt = coordLayer.ScreenToCoord(new Point(clientRect.Left, nOffset));
            drawStr = "";
            if (coordType != GridCoordType.Type_Screen)
            {
                drawStr = ToFormatCoord(pt.dNorth, HCollector.DataSturct.CoordUnits.COORD_DEG, true);
            }
            else
            {
                HCollector.DataSturct.HiMaxSys.CurrentCoord.BLtoxy(pt.dNorth, pt.dEast, ref dLat, ref dLon);
                drawStr = dLat.ToString("0.000000");
            }
            WindowsAPI.GDI.TextOut(hdc, clientRect.Left, nOffset, drawStr, drawStr.Length);
            WindowsAPI.GDI.SetTextAlign(hdc, nOldTextAlign);
            WindowsAPI.GDI.DeleteObject(font);
        }
        /// <summary>
        /// Labels a vertical line at the bottom edge with text rotated 90° (escapement 900),
        /// reading upward along the column.
        /// </summary>
        private void DrawLongText(IntPtr hdc, Rectangle clientRect, int nOffset)
        {
            int nOldTextAlign;
            int font;
            Collector.PointXY pt;
            string drawStr;
            double dLat = 0, dLon = 0;

            if (!enableCoordText)
                return;

            font = WindowsAPI.GDI.CreateFont(15, 0, 900, 0, 400, 0, 0, 0, 0, 0, 0, 0, 32, "Arial");
            WindowsAPI.GDI.SelectObject(hdc, font);
            nOldTextAlign = WindowsAPI.GDI.SetTextAlign(hdc, TA_BOTTOM);
            // The map value is read where the column meets the bottom edge, which is also the
            // point where the text is drawn.
            pt = coordLayer.ScreenToCoord(new Point(nOffset, clientRect.Bottom));

            drawStr = "";
            if (coordType != GridCoordType.Type_Screen)
            {
                drawStr = ToFormatCoord(pt.dEast, HCollector.DataSturct.CoordUnits.COORD_DEG, false);
            }
            else
            {
                HCollector.DataSturct.HiMaxSys.CurrentCoord.BLtoxy(pt.dNorth, pt.dEast, ref dLat, ref dLon);
                drawStr = dLon.ToString("0.000000");
            }

            WindowsAPI.GDI.TextOut(hdc, nOffset, clientRect.Bottom, drawStr, drawStr.Length);
            WindowsAPI.GDI.SetTextAlign(hdc, nOldTextAlign);
            WindowsAPI.GDI.DeleteObject(font);
        }
        #endregion
    }

}
