/*
 * Draws a map grid layer onto this layer's device context. On each Invalidate, DrawGrid takes the
 * ground distance spanned by the layer's height, divides it into gridSpace intervals, and rounds
 * the result with DataFormat. It then converts that spacing to pixels and draws either dotted
 * lines or small crosses, rotated by the coordinate layer's current angle and shifted by the pan
 * offsets. A scale bar showing the spacing and the current scale is drawn near the top right.
 * Lines that reach the left or bottom edge get labels, either in degrees through ToFormatCoord or
 * as projected values from HiMaxSys.CurrentCoord.BLtoxy, depending on coordType. The private
 * overloads draw the same grid on unrotated screen axes.
 */
using System;
using System.Drawing;

using WindowsAPI;
using Collector;
using SurveyLib;
using HCollector;
using HCollector.DataSturct;

namespace SingleSurveyLib
{
    public partial class GridLayerEx : ChartLayer
    {
        /// <summary>
        /// Win32 DrawText format flags, used only by DrawGridTip; DT_BOTTOM takes effect only
        /// together with DT_SINGLELINE.
        /// </summary>
        private const int DT_CENTER = 0x1;
        private const int DT_BOTTOM = 0x8;
        private const int DT_SINGLELINE = 0x20;
        private const int DT_NOCLIP = 0x100;

        /// <summary>
        /// Supplies every distance, pixel length, angle, scale and screen-to-coordinate conversion
        /// used in drawing.
        /// </summary>
        private CoordinateLayer coordLayer;
        /// <summary>
        /// Gates only the coordinate labels of both label overloads; the scale bar in DrawGridTip
        /// is drawn regardless.
        /// </summary>
        private bool enableCoordText = true;
        /// <summary>
        /// Type_UTMCoord labels with the projected values from BLtoxy; any other value labels with
        /// degrees.
        /// </summary>
        private GridCoordType coordType = GridCoordType.Type_BLH;
        private GridDrawType drawType;
        /// <summary>
        /// Number of intervals the layer's ground height is split into before DataFormat rounds the
        /// spacing; it changes only through the DrawType setter.
        /// </summary>
        private int gridSpace = 4;
        /// <summary>True while north is up: labels are written unrotated.</summary>
        protected bool NorthUpMode = true;
        /// <summary>Pan offsets in pixels; only their remainder modulo the grid step moves the grid.</summary>
        protected int XOffSet;
        protected int YOffSet;

        /// <summary>
        /// coord is dereferenced in the base call for its LayerSize, so a null coord throws before
        /// the field is set.
        /// </summary>
        public GridLayerEx(IntPtr hwnd, CoordinateLayer coord) : base(hwnd, coord.LayerSize)
        {
            coordLayer = coord;
        }

        public GridLayerEx(IntPtr hwnd, CoordinateLayer coord, int id) : base(hwnd, coord.LayerSize, id)
        {
            coordLayer = coord;
        }

        public bool EnableCoordText
        {
            set { enableCoordText = value; }
            get { return enableCoordText; }
        }

        public GridCoordType CoordType
        {
            set { coordType = value; }
            get { return coordType; }
        }

        public GridDrawType DrawType
        {
            set
            {
                drawType = value;
                // Cross mode uses 6 intervals and other modes use 4. For a layer 900 units tall,
                // cross mode gives DataFormat(150) = 100 and other modes give DataFormat(225) =
                // 200.
                if (drawType == GridDrawType.Type_Cross) gridSpace = 6;
                else gridSpace = 4;
            }
            get { return drawType; }
        }

        public override void Invalidate()
        {
            // Holding LayerDCLock keeps the base invalidate, the grid drawing onto LayerDC and the
            // IsNull reset together with respect to any other holder of that lock.
            lock (LayerDCLock)
            {
                base.Invalidate();
                DrawGrid(LayerDC);
                IsNull = false;
            }
        }

        /// <summary>
        /// Only stores the flag; the label methods read it during the next drawing.
        /// </summary>
        public void CurrentUpDirectionChanged(bool northUp)
        {
            NorthUpMode = northUp;
        }

        /// <summary>
        /// 数据格式定义
        /// </summary>
        /// <param name="dx"></param>
        /// <returns></returns>
        protected long DataFormat(long dx)
        {
            // Zero returns 1 and does not reach Math.Log10, which would give negative infinity for
            // 0.
            if (dx == 0) return 1;
            // digitCount is the digit count of dx, so dx < diu[0] and high is always 0 for positive
            // input.
            int digitCount = 1 + (int)Math.Log10(dx * 1.0);
            // Snap ladder of 10, 5, 2 and 1 times 10^(digitCount−1). For dx = 37, digitCount is 2
            // and the ladder is 100, 50, 20, 10.
            long[] diu = new long[4];
            diu[0] = (long)Math.Pow(10, digitCount);
            diu[1] = 5 * (long)Math.Pow(10, digitCount - 1);
            diu[2] = 2 * (long)Math.Pow(10, digitCount - 1);
            diu[3] = (long)Math.Pow(10, digitCount - 1);
            long high = dx / diu[0] * diu[0];
            long y = dx - high;
            // Each band snaps to its upper or lower rung at the integer midpoint, with ties going
            // down: 37 lies in [20,50) with midpoint 35 and becomes 50, 35 becomes 20, and 80
            // exceeds 75 and becomes 100. A snapped value is never below the next band's floor, so
            // only one of these tests changes y.
            if (y < diu[0] && y >= diu[1])
            {
                if (y > (diu[0] + diu[1]) / 2) y = diu[0];
                else y = diu[1];
            }
            if (y < diu[1] && y >= diu[2])
            {
                if (y > (diu[1] + diu[2]) / 2) y = diu[1];
                else y = diu[2];
            }
            if (y < diu[2] && y >= diu[3])
            {
                if (y > (diu[2] + diu[3]) / 2) y = diu[2];
                else y = diu[3];
            }
            if (y < diu[3] && y >= 0)
            {
                if (y > diu[3] / 2) y = diu[3];
                else y = 0;
            }
            dx = y + high;
            if (digitCount > 1)
            {
                if (dx / 10.0 - (long)(dx / 10.0) >= 0.5) dx = (long)(dx / 10.0) * 10 + 5;
                else dx = (long)(dx / 10.0) * 10;
            }
            return dx;
        }

        /// <summary>
        /// 将格网点显示出来
        /// </summary>
        /// <param name="hdc">dc</param>
        protected void DrawGrid(IntPtr hdc)
        {
            // Transparent background so the grid and text leave the layer's existing pixels
            // visible; the previous mode is restored at the end.
            int bkMode = WindowsAPI.GDI.SetBkMode(hdc, WindowsAPI.GDI.TRANSPARENT);
            Rectangle rect;
            rect = new Rectangle(new Point(), LayerSize);
            // Example: 600 pixels spanning 1000 units with gridSpace 4 gives 250, whose ladder is
            // 1000, 500, 200, 100. Since 250 lies in [200,500) with midpoint 350, gridDistance is
            // 200. The long cast keeps whole units only.
            double gridDistance = DataFormat((long)(coordLayer.GetDistance(rect.Height) / gridSpace));
            int space = (int)(Math.Round(coordLayer.GetScreenLength(gridDistance)));

            // Both grid drawers divide integers by space for their loop bounds, so a spacing that
            // rounds to 0 pixels would throw; the grid is skipped instead.
            if (space > 0)
            {
                if (drawType == GridDrawType.Type_Dot)
                    DrawDotGrid(hdc, rect, space, coordLayer.CurrentAngle);
                else
                    DrawCrossGrid(hdc, rect, space, coordLayer.CurrentAngle);
            }
            // The scale bar is drawn even when the grid itself was skipped.
            DrawGridTip(hdc, rect, gridDistance);

            WindowsAPI.GDI.SetBkMode(hdc, bkMode);
        }

        /// <summary>
        /// 绘制格网标注(单位:米)
        /// </summary>
        /// <param name="hdc">dc</param>
        /// <param name="rect">rect</param>
        /// <param name="space">间距</param>
        protected void DrawGridTip(IntPtr hdc, Rectangle rect, double space)
        {
            Point oriPoint;
            // The bar's pixel length equals one grid step, because it is converted from the same
            // gridDistance.
            int textSize = (int)(Math.Round(coordLayer.GetScreenLength(space)));

            // The bar's right end lies 280 pixels inside the right edge, and the bar sits 25
            // pixels below the top.
            oriPoint = new Point(rect.Right - textSize - 280, rect.Top + 25);

            int pen = GDI.CreatePen(0, 4, GDI.RGB(0, 0, 0));
            int lastObj = GDI.SelectObject(hdc, pen);
            GDI.MoveTo(hdc, oriPoint.X, oriPoint.Y);
            GDI.LineTo(hdc, oriPoint.X + textSize, oriPoint.Y);
            GDI.SelectObject(hdc, lastObj);
            GDI.DeleteObject(pen);

            // End ticks are 10 pixels tall with a 2-pixel pen; the right tick stands 2 pixels past
            // the bar's end.
            pen = GDI.CreatePen(0, 2, GDI.RGB(0, 0, 0));
            lastObj = GDI.SelectObject(hdc, pen);
            GDI.MoveTo(hdc, oriPoint.X, oriPoint.Y + 5);
            GDI.LineTo(hdc, oriPoint.X, oriPoint.Y - 5);
            GDI.MoveTo(hdc, oriPoint.X + textSize + 2, oriPoint.Y + 5);
            GDI.LineTo(hdc, oriPoint.X + textSize + 2, oriPoint.Y - 5);
            GDI.SelectObject(hdc, lastObj);
            GDI.DeleteObject(pen);

            int font = GDI.CreateFont(18, 0, 0, 0, 400, 0, 0, 0, 0, 0, 0, 0, 32, "宋体");
            int oldFont = GDI.SelectObject(hdc, font);
            int bkMode = GDI.SetBkMode(hdc, GDI.TRANSPARENT);
            int oldAlign = GDI.SetTextAlign(hdc, 0);

            // A 40-pixel band centred on the bar: the spacing text is top-aligned above the bar
            // and the scale text bottom-aligned below it, both centred over the bar's length.
            WindowsAPI.RECT re = new WindowsAPI.RECT();
            re.Left = oriPoint.X;
            re.Right = oriPoint.X + textSize;
            re.Top = oriPoint.Y - 20;
            re.Bottom = oriPoint.Y + 20;

            // The format drops trailing zeros, so a spacing of 200 prints as 200米.
            string spaceFormatStr = space.ToString("0.#########") + "米";
            GDI.DrawText(hdc, spaceFormatStr, StringStream.GetByteCount(spaceFormatStr), ref re, DT_SINGLELINE | DT_NOCLIP | DT_CENTER);

            string scaleContent = "比例尺:" + coordLayer.CurrentScale.ToString();
            GDI.DrawText(hdc, scaleContent, StringStream.GetByteCount(scaleContent), ref re, DT_SINGLELINE | DT_NOCLIP | DT_BOTTOM | DT_CENTER);

            GDI.SetBkMode(hdc, bkMode);
            GDI.SetTextAlign(hdc, oldAlign);
            GDI.SelectObject(hdc, oldFont);
            GDI.DeleteObject(font);
        }

        /// <summary>
        /// 点
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="clientRect"></param>
        /// <param name="space"></param>
        /// <param name="angle"></param>
        protected void DrawDotGrid(IntPtr hdc, Rectangle clientRect, int space, double angle)
        {
            // Full lines drawn with pen style 2, the dotted GDI pen style.
            int pen = GDI.CreatePen(2, 0, GDI.RGB(7, 7, 7));
            int old = GDI.SelectObject(hdc, pen);

            //需要决定横纵坐标的屏幕轴距为:space
            double sinAngle = Math.Sin(Math.PI - angle);
            // Both rotated drawers turn each point about the layer origin (0,0) by π − angle, with
            // x' = x·cos − y·sin and y' = x·sin + y·cos. An angle of π gives the identity; an
            // angle of 0 gives a half turn, (x,y) → (−x,−y).
            double cosAngle = Math.Cos(Math.PI - angle);
            // Pan offsets are turned with the same rotation. At angle 0 they become −XOffSet and
            // −YOffSet, and the line is negated afterwards, so a row lands at y ≈ 3·Height −
            // row·space + YOffSet % space and panning moves it the same way as when unrotated.
            double xOffset = XOffSet * cosAngle + YOffSet * sinAngle;
            double yOffset = YOffSet * cosAngle - XOffSet * sinAngle;
            Point pt1, pt2, upt1, upt2;

            //横线
            for (int row = 0; row <= clientRect.Height * 6 / space; row++)
            {
                // Rows cover −3·Height to +3·Height so the band can still reach the layer after
                // rotation about its corner. For Height 600 and space 50 that is 73 rows. C# % on
                // a double keeps the dividend's sign, so a negative offset shifts the grid back by
                // up to one step.
                int startY = (int)(-3 * clientRect.Height + yOffset % space + row * space);
                pt1 = new Point(-3 * clientRect.Width, startY);
                pt2 = new Point(clientRect.Width * 3, startY);
                upt1 = new Point((int)(pt1.X * cosAngle - pt1.Y * sinAngle), (int)(pt1.X * sinAngle + pt1.Y * cosAngle));
                upt2 = new Point((int)(pt2.X * cosAngle - pt2.Y * sinAngle), (int)(pt2.X * sinAngle + pt2.Y * cosAngle));
                // Both endpoints are passed by ref with the layer rectangle; the label tests below
                // look for endpoints lying exactly on the left edge (X == 0) or the bottom edge (Y
                // == Height).
                AreaClip.Cohen_SuntherLand(ref upt1, ref upt2, clientRect);
                GDI.MoveTo(hdc, upt1.X, upt1.Y);
                GDI.LineTo(hdc, upt2.X, upt2.Y);

                // Rectangle.Contains excludes the right and bottom edges, so an endpoint at Y ==
                // Height counts only through the other endpoint being inside.
                if (clientRect.Contains(upt1) || clientRect.Contains(upt2))
                {
                    // The edge endpoint is passed first and the other endpoint second; the label
                    // method compares them to choose the text alignment.
                    if (upt1.X == 0) DrawLatText(hdc, clientRect, upt1, upt2, angle);
                    if (upt2.X == 0) DrawLatText(hdc, clientRect, upt2, upt1, angle);
                    if (upt1.Y == clientRect.Height) DrawLatText(hdc, clientRect, upt1, upt2, angle);
                    if (upt2.Y == clientRect.Height) DrawLatText(hdc, clientRect, upt2, upt1, angle);
                }
            }

            //竖线
            for (int column = 0; column <= clientRect.Width * 6 / space; column++)
            {
                // Columns use the rotated X offset and label with DrawLongText, in the same way
                // the rows use DrawLatText.
                int startX = (int)(-3 * clientRect.Width + xOffset % space + column * space);
                pt1 = new Point(startX, -3 * clientRect.Height);
                pt2 = new Point(startX, 3 * clientRect.Height);
                upt1 = new Point((int)(pt1.X * cosAngle - pt1.Y * sinAngle), (int)(pt1.X * sinAngle + pt1.Y * cosAngle));
                upt2 = new Point((int)(pt2.X * cosAngle - pt2.Y * sinAngle), (int)(pt2.X * sinAngle + pt2.Y * cosAngle));
                AreaClip.Cohen_SuntherLand(ref upt1, ref upt2, clientRect);
                GDI.MoveTo(hdc, upt1.X, upt1.Y);
                GDI.LineTo(hdc, upt2.X, upt2.Y);

                if (clientRect.Contains(upt1) || clientRect.Contains(upt2))
                {
                    if (upt1.X == 0) DrawLongText(hdc, clientRect, upt1, upt2, angle);
                    if (upt2.X == 0) DrawLongText(hdc, clientRect, upt2, upt1, angle);
                    if (upt1.Y == clientRect.Height) DrawLongText(hdc, clientRect, upt1, upt2, angle);
                    if (upt2.Y == clientRect.Height) DrawLongText(hdc, clientRect, upt2, upt1, angle);
                }
            }

            GDI.SelectObject(hdc, old);
            GDI.DeleteObject(pen);
        }

        /// <summary>
        /// 十字绘图
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="clientRect"></param>
        /// <param name="space"></param>
        /// <param name="angle"></param>
        protected void DrawCrossGrid(IntPtr hdc, Rectangle clientRect, int space, double angle)
        {
            // Solid black pen, style 0 and width 0.
            int pen = GDI.CreatePen(0, 0, GDI.RGB(System.Drawing.Color.Black.R, System.Drawing.Color.Black.G, System.Drawing.Color.Black.B));
            int old = GDI.SelectObject(hdc, pen);

            //需要决定横纵坐标的屏幕轴距为:space
            double sinAngle = Math.Sin(Math.PI - angle);
            double cosAngle = Math.Cos(Math.PI - angle);
            double xOffset = XOffSet * cosAngle + YOffSet * sinAngle;
            double yOffset = YOffSet * cosAngle - XOffSet * sinAngle;
            Point pt1, pt2, upt1, upt2;

            // No clipping and no labels: every crossing in the ±3× band is drawn, (Height·6/space
            // + 1)·(Width·6/space + 1) crosses in all, so small spacings cost many GDI calls.
            for (int row = 0; row <= clientRect.Height * 6 / space; row++)
            {
                // The cross grid uses the same rotated frame and rotated pan offset as the dot
                // grid.
                int startY = (int)(-3 * clientRect.Height + yOffset % space + row * space);
                for (int column = 0; column <= clientRect.Width * 6 / space; column++)
                {
                    int startX = (int)(-3 * clientRect.Width + xOffset % space + column * space);

                    // Arms run from −4 to +4 in the unrotated frame and are rotated like the dot
                    // grid's lines.
                    pt1 = new Point(startX - 4, startY);
                    pt2 = new Point(startX + 4, startY);
                    upt1 = new Point((int)(pt1.X * cosAngle - pt1.Y * sinAngle), (int)(pt1.X * sinAngle + pt1.Y * cosAngle));
                    upt2 = new Point((int)(pt2.X * cosAngle - pt2.Y * sinAngle), (int)(pt2.X * sinAngle + pt2.Y * cosAngle));
                    GDI.MoveTo(hdc, upt1.X, upt1.Y);
                    GDI.LineTo(hdc, upt2.X, upt2.Y);

                    pt1 = new Point(startX, startY - 4);
                    pt2 = new Point(startX, startY + 4);
                    upt1 = new Point((int)(pt1.X * cosAngle - pt1.Y * sinAngle), (int)(pt1.X * sinAngle + pt1.Y * cosAngle));
                    upt2 = new Point((int)(pt2.X * cosAngle - pt2.Y * sinAngle), (int)(pt2.X * sinAngle + pt2.Y * cosAngle));
                    GDI.MoveTo(hdc, upt1.X, upt1.Y);
                    GDI.LineTo(hdc, upt2.X, upt2.Y);
                }
            }

            GDI.SelectObject(hdc, old);
            GDI.DeleteObject(pen);
        }

        /// <summary>
        /// 绘制纬度标注
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="clientRect"></param>
        /// <param name="pt1"></param>
        /// <param name="pt2"></param>
        /// <param name="angle"></param>
        protected void DrawLatText(IntPtr hdc, Rectangle clientRect, Point pt1, Point pt2, double angle)
        {
            // Returns before any font is created when labels are disabled.
            if (!enableCoordText) return;

            // Escapement is in tenths of a degree: angle π/6 gives 30·10 = 300. Degrees are
            // truncated before scaling. The % 1800 turns 200° (2000) into 20° (200), the same line
            // direction turned half way round.
            int lFont = GDI.CreateFont(15, 0, (int)(180.0 * angle / Math.PI) * 10 % 1800, 0, 400, 0, 0, 0, 0, 0, 0, NorthUpMode ? 0 : 8, 32, "宋体");
            int oldFont = GDI.SelectObject(hdc, lFont);
            int oldAlign = GDI.SetTextAlign(hdc, 0);

            // The coordinate is read at the edge endpoint. The UTM branch labels parallels with xx
            // from BLtoxy, and the degree branch labels them with the latitude plus N or S.
            PointXY ptXY = coordLayer.ScreenToCoord(pt1);
            string tmpBuf = "";
            double xx = 0, yy = 0;
            if (coordType == GridCoordType.Type_UTMCoord)
            {
                HiMaxSys.CurrentCoord.BLtoxy(ptXY.dNorth, ptXY.dEast, ref xx, ref yy);
                tmpBuf = xx.ToString("0.#########");
                if (!NorthUpMode) tmpBuf = tmpBuf + "N";
            }
            else
            {
                tmpBuf = ToFormatCoord(ptXY.dNorth, CoordUnits.Degree, true);
            }

            // SetTextAlign 8 is TA_BOTTOM and 0 is TA_TOP|TA_LEFT, so the reference point becomes
            // the text's bottom or top depending on which way the line runs from the edge.
            if (pt1.X == 0)
            {
                if (pt1.Y <= pt2.Y) oldAlign = GDI.SetTextAlign(hdc, 8);
                else oldAlign = GDI.SetTextAlign(hdc, 0);
                GDI.TextOut(hdc, 0, pt1.Y, tmpBuf, tmpBuf.Length);
            }
            // An endpoint at the corner (0, Height) passes both tests and is written twice.
            if (pt1.Y == clientRect.Height)
            {
                if (pt1.X <= pt2.X) oldAlign = GDI.SetTextAlign(hdc, 8);
                else oldAlign = GDI.SetTextAlign(hdc, 0);
                GDI.TextOut(hdc, pt1.X, pt1.Y, tmpBuf, tmpBuf.Length);
            }

            GDI.SetTextAlign(hdc, oldAlign);
            GDI.SelectObject(hdc, oldFont);
            GDI.DeleteObject(lFont);
        }

        /// <summary>
        /// 绘制经度标注
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="clientRect"></param>
        /// <param name="pt1"></param>
        /// <param name="pt2"></param>
        /// <param name="angle"></param>
        protected void DrawLongText(IntPtr hdc, Rectangle clientRect, Point pt1, Point pt2, double angle)
        {
            if (!enableCoordText) return;

            // The +900 turns meridian labels a quarter turn past parallel labels before folding.
            // At angle π, parallel labels get 0 and meridian labels get 900, that is horizontal
            // and vertical.
            int lfont = GDI.CreateFont(15, 0, ((int)(180.0 * angle / Math.PI) * 10 + 900) % 1800, 0, 400, 0, 0, 0, 0, 0, 0, NorthUpMode ? 0 : 8, 32, "宋体");
            int oldFont = GDI.SelectObject(hdc, lfont);
            int oldAlign = GDI.SetTextAlign(hdc, 8);

            PointXY ptXY = coordLayer.ScreenToCoord(pt1);
            string tmpBuf = "";
            double xx = 0, yy = 0;
            if (coordType == GridCoordType.Type_UTMCoord)
            {
                HiMaxSys.CurrentCoord.BLtoxy(ptXY.dNorth, ptXY.dEast, ref xx, ref yy);
                tmpBuf = yy.ToString("0.#########");
                if (!NorthUpMode) tmpBuf = tmpBuf + "";
            }
            else
            {
                // The absolute value keeps ToFormatCoord from adding its '-' suffix, and the sign
                // returns as E or W: −73.5 gives 73.5°W.
                tmpBuf = ToFormatCoord(Math.Abs(ptXY.dEast), CoordUnits.Degree, false);
                if (ptXY.dEast >= 0) tmpBuf = tmpBuf + "E";
                else tmpBuf = tmpBuf + "W";
            }

            if (pt1.X == 0)
            {
                if (pt1.Y <= pt2.Y) oldAlign = GDI.SetTextAlign(hdc, 8);
                else oldAlign = GDI.SetTextAlign(hdc, 0);
                GDI.TextOut(hdc, 0, pt1.Y, tmpBuf, tmpBuf.Length);
            }
            if (pt1.Y == clientRect.Height)
            {
                if (pt1.X <= pt2.X) oldAlign = GDI.SetTextAlign(hdc, 8);
                else oldAlign = GDI.SetTextAlign(hdc, 0);
                GDI.TextOut(hdc, pt1.X, pt1.Y, tmpBuf, tmpBuf.Length);
            }

            GDI.SetTextAlign(hdc, oldAlign);
            GDI.SelectObject(hdc, oldFont);
            GDI.DeleteObject(lfont);
        }

        /// <summary>
        /// 根据输入度等格式输出
        /// </summary>
        /// <param name="value">要转的数据</param>
        /// <param name="unit">度格式</param>
        /// <param name="flag">N-S-E-W格式</param>
        public string ToFormatCoord(double value, CoordUnits unit, bool flag)
        {
            // The sign is taken before Math.Abs and returns only as a suffix: S or N with flag
            // true, and '-' (negative) or nothing with flag false. For example, −10.5 in Degree
            // units with flag false gives 10.5°-. Rounding to 10 decimals comes before any
            // splitting.
            bool ns = value < 0.0;
            value = Math.Abs(value);
            value = Math.Round(value, 10);
            if (unit == CoordUnits.DegreeMinute)
            {
                // Minutes keep their fraction and carry into degrees when they round to 60 at 8
                // decimals; 10.5 with flag true gives 10°30'N.
                int degrees = (int)value;
                double minutes = (value - degrees) * 60.0;
                if (Math.Round(minutes, 8) >= 60.0)
                {
                    degrees++;
                    minutes = 0;
                }
                if (flag == true)
                    return degrees + "°" + minutes.ToString() + "'" + (ns ? "S" : "N");
                else
                    return degrees + "°" + minutes.ToString() + "'" + (ns ? "-" : "");
            }
            else if (unit == CoordUnits.DegreeMinuteSecond)
            {
                // Minutes are truncated and seconds keep the rest, so 10.5 gives 10°30'0". For
                // 10.9999999999, seconds come to about 59.9999996 and round to 60, which carries
                // through 60 minutes to 11°0'0".
                int degrees = (int)value;
                int minutes = (int)((value - degrees) * 60.0);
                double seconds = ((value - degrees) * 60 - minutes) * 60;
                if (Math.Round(seconds, 5) >= 60.0)
                {
                    minutes++;
                    seconds = 0;
                }
                if (minutes >= 60)
                {
                    degrees++;
                    minutes = 0;
                }
                if (flag == true)
                {
                    return degrees + "°" + minutes.ToString() + "'" + seconds.ToString() + "\"" + (ns ? "S" : "N");
                }
                else
                {
                    return degrees + "°" + minutes.ToString() + "'" + seconds.ToString() + "\"" + (ns ? "-" : "");
                }
            }
            else
            {
                // Degree output keeps up to 11 decimals without trailing zeros; 31.25 with flag
                // true gives 31.25°N.
                if (flag == true)
                {
                    string valueStr = value.ToString("0.###########");
                    return valueStr + "°" + (ns ? "S" : "N");
                }
                else
                {
                    string valueStr = value.ToString("0.###########");
                    return valueStr + "°" + (ns ? "-" : "");
                }
            }
        }

        /// <summary>
        /// 将格网点显示出来
        /// </summary>
        /// <param name="hdc">dc</param>
        /// <param name="clientRect">客户区</param>
        /// <param name="space">距离数据中间位置的间距</param>
        private void DrawCrossGrid(IntPtr hdc, Rectangle clientRect, int space)
        {
            // Unrotated variant: crosses sit on screen axes at Left + XOffSet % space and Top +
            // YOffSet % space plus whole steps, covering Height/space + 1 rows and Width/space + 1
            // columns.
            int colr = System.Drawing.Color.Black.R;
            int colg = System.Drawing.Color.Black.G;
            int colB = System.Drawing.Color.Black.B;
            int oldColor = GDI.CreatePen(0, 0, GDI.RGB((byte)colr, (byte)colg, (byte)colB));
            int previousColor = GDI.SelectObject(hdc, oldColor);

            int columnCount = 0;
            while (columnCount <= clientRect.Height / space)
            {
                int offset = clientRect.Top + YOffSet % space + columnCount * space;

                for (int j = 0; j <= clientRect.Width / space; j++)
                {
                    int oriX = clientRect.Left + XOffSet % space + j * space;

                    // LineTo stops one pixel short of its end point, so the range −4..+5 paints
                    // the nine pixels from −4 to +4.
                    GDI.MoveTo(hdc, oriX - 4, offset);
                    GDI.LineTo(hdc, oriX + 5, offset);
                    GDI.MoveTo(hdc, oriX, offset - 4);
                    GDI.LineTo(hdc, oriX, offset + 5);
                    // This call sits inside the column loop, so each column's label is written
                    // once per row at the same bottom position; row labels are written once per
                    // row.
                    DrawLongText(hdc, clientRect, oriX);
                }
                DrawLatText(hdc, clientRect, offset);
                columnCount++;
            }

            GDI.SelectObject(hdc, previousColor);
            GDI.DeleteObject(oldColor);
        }

        /// <summary>
        /// 点
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="clientRect"></param>
        /// <param name="space"></param>
        private void DrawDotGrid(IntPtr hdc, Rectangle clientRect, int space)
        {
            // Rows start at index 0, and each row is labelled at the left edge.
            int oldColor = GDI.CreatePen(2, 0, GDI.RGB(7, 7, 7));
            int old = GDI.SelectObject(hdc, oldColor);

            int columnCount = 0;
            while (columnCount <= clientRect.Height / space)
            {
                int yOffset = clientRect.Top + YOffSet % space + columnCount * space;

                GDI.MoveTo(hdc, clientRect.Left, yOffset);
                GDI.LineTo(hdc, clientRect.Right, yOffset);

                DrawLatText(hdc, clientRect, yOffset);
                columnCount++;
            }

            // Columns start at index 1, so no vertical line is drawn at Left + XOffSet % space
            // itself.
            int GridXCount = 1;
            while (GridXCount <= (clientRect.Width / space))
            {
                int offset = clientRect.Left + XOffSet % space + GridXCount * space;

                GDI.MoveTo(hdc, offset, clientRect.Top);
                GDI.LineTo(hdc, offset, clientRect.Bottom);

                DrawLongText(hdc, clientRect, offset);
                GridXCount++;
            }

            GDI.SelectObject(hdc, old);
            GDI.DeleteObject(oldColor);
        }

        /// <summary>
        /// 绘制纬度标注
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="clientRect"></param>
        /// <param name="nOffset"></param>
        private void DrawLatText(IntPtr hdc, Rectangle clientRect, int nOffset)
        {
            PointXY ptXY;
            string tmpBuf;
            double yy, xx;

            if (!enableCoordText) return;

            // Unrotated row label: the coordinate at the row's left end is written bottom-aligned
            // at that point, as xx in UTM mode or latitude with N or S otherwise.
            int lFont = GDI.CreateFont(15, 0, 0, 0, 400, 0, 0, 0, 0, 0, 0, 0, 32, "宋体");
            GDI.SelectObject(hdc, lFont);
            int oldClr = GDI.SetTextAlign(hdc, 8);

            ptXY = coordLayer.ScreenToCoord(new Point(clientRect.Left, nOffset));

            tmpBuf = "";
            xx = 0;
            yy = 0;
            if (coordType == GridCoordType.Type_UTMCoord)
            {
                HiMaxSys.CurrentCoord.BLtoxy(ptXY.dNorth, ptXY.dEast, ref xx, ref yy);
                tmpBuf = xx.ToString("0.#########");
            }
            else tmpBuf = ToFormatCoord(ptXY.dNorth, CoordUnits.Degree, true);

            GDI.TextOut(hdc, clientRect.Left, nOffset, tmpBuf, tmpBuf.Length);

            GDI.SetTextAlign(hdc, oldClr);
            GDI.DeleteObject(lFont);
        }

        /// <summary>
        /// 绘制经度标注
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="clientRect"></param>
        /// <param name="nOffset"></param>
        private void DrawLongText(IntPtr hdc, Rectangle clientRect, int nOffset)
        {
            PointXY ptXY;
            string tmpBuf;
            double yy, xx;

            if (!enableCoordText) return;

            // Escapement 900 stands the text a quarter turn up.
            int lfont = GDI.CreateFont(15, 0, 900, 0, 400, 0, 0, 0, 0, 0, 0, 0, 32, "宋体");
            GDI.SelectObject(hdc, lfont);
            int oldClr = GDI.SetTextAlign(hdc, 8);

            // Clients read the coordinate at the column's bottom end. Degree labels use flag
            // false, so negative longitudes get a '-' suffix rather than E or W.
            ptXY = coordLayer.ScreenToCoord(new Point(nOffset, clientRect.Bottom));

            tmpBuf = "";
            xx = 0;
            yy = 0;
            if (coordType == GridCoordType.Type_UTMCoord)
            {
                HiMaxSys.CurrentCoord.BLtoxy(ptXY.dNorth, ptXY.dEast, ref xx, ref yy);
                tmpBuf = yy.ToString("0.#########");
            }
            else tmpBuf = ToFormatCoord(ptXY.dEast, CoordUnits.Degree, false);

            GDI.TextOut(hdc, nOffset, clientRect.Bottom, tmpBuf, tmpBuf.Length);

            GDI.SetTextAlign(hdc, oldClr);
            GDI.DeleteObject(lfont);
        }
    }
}
