/*
 * Renders a map grid layer into the layer's device context through GDI calls. Invalidate locks the
 * context and calls DrawGrid, which turns the view height into a map distance, rounds a fraction
 * of it to a 1, 2 or 5 step with DataFormat, and converts that step back to pixels. DrawGrid then
 * draws either dotted lines or small crosses, rotated by the coordinate layer's current angle, and
 * finishes with a scale bar and scale text near the top right. The dotted variant labels lines
 * where they meet the view's left or bottom edge through DrawLatText and DrawLongText, which use
 * ToFormatCoord for degree labels. Each redraw reads shared state: drawType and gridSpace,
 * coordType, enableCoordText, NorthUpMode and the XOffSet/YOffSet pan offsets.
 */
using System;
using System.Linq;
using Collector;
using HCollector;
using System.Drawing;
using WindowsAPI;
using SCollector;
using HCollector.DataSturct;
using System.Runtime.CompilerServices;

namespace SingleSurveyLib
{
    public partial class GridLayerEx : ChartLayer
    {
        /// <summary>
        /// Numeric values of the Win32 GDI constants with these names, passed unchanged to the GDI
        /// wrapper; TA_LEFT and TA_TOP are both 0, so TA_LEFT | TA_TOP is simply 0.
        /// </summary>
        private const int TRANSPARENT = 1;
        private const int PS_SOLID = 0;
        private const int PS_DOT = 2;
        private const int TA_LEFT = 0;
        private const int TA_TOP = 0;
        private const int TA_BOTTOM = 8;
        /// <summary>
        /// DrawText format flags: DT_BOTTOM only takes effect together with DT_SINGLELINE, and
        /// DT_NOCLIP lets text run past its rectangle.
        /// </summary>
        private const int DT_CENTER = 0x0001;
        private const int DT_BOTTOM = 0x0008;
        private const int DT_SINGLELINE = 0x0020;
        private const int DT_NOCLIP = 0x0100;

        /// <summary>
        /// Gates all four label-drawing methods, which return at once when this is false; the scale
        /// text from DrawGridTip is drawn regardless.
        /// </summary>
        public bool EnableCoordText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{enableCoordText = value;}
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{return enableCoordText;}
        }
        /// <summary>
        /// Chooses the label style: XY labels come from the BLtoxy conversion, while any other
        /// value gives degree text from ToFormatCoord.
        /// </summary>
        public GridCoordType CoordType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { coordType = value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return coordType; }
        }
        /// <summary>
        /// Setting the draw type also sets gridSpace, the number of grid steps DrawGrid fits into
        /// the view height.
        /// </summary>
        public GridDrawType DrawType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                drawType = value;
                // Type_Cross asks for 6 steps per view height; any other value, Type_None
                // included, asks for 4.
                if (drawType == GridDrawType.Type_Cross)
                {
                    gridSpace = 6;
                }
                else
                {
                    gridSpace = 4;
                }
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return drawType; }
        }
        /// <summary>
        /// 重绘
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Invalidate()
        {
            // The lock keeps LayerDC from being used elsewhere while it is redrawn; IsNull is
            // cleared only after the grid has been drawn.
            lock (LayerDCLock)
            {
                base.Invalidate();
                DrawGrid(LayerDC);
                IsNull = false;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CurrentUpDirectionChanged(bool northUp)
        {
            // Only stores the flag; the labels, font argument and suffixes that depend on it
            // change on the next Invalidate, since no redraw is started here.
            NorthUpMode = northUp;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected long DataFormat(long dx)
        {
            // Zero returns 1, so callers get a nonzero step.
            if (dx == 0)
            {
                return 1;
            }
            // nLevel is the digit count of dx, and dFactor holds 10^n, 5·10^(n-1), 2·10^(n-1) and
            // 10^(n-1). For example, dx = 3700 gives nLevel 4 and factors 10000, 5000, 2000, 1000.
            int nLevel = 1 + (int)Math.Log10(dx * 1d);
            long[] dFactor = new long[4];
            dFactor[0] = (long)Math.Pow(10, nLevel);
            dFactor[1] = 5 * (long)Math.Pow(10, nLevel - 1);
            dFactor[2] = 2 * (long)Math.Pow(10, nLevel - 1);
            dFactor[3] = (long)Math.Pow(10, nLevel - 1);
            long nLoseDigit = dx / dFactor[0] * dFactor[0];
            long newDy = dx - nLoseDigit;

            // The four brackets are checked in order, and each snaps the remainder to the nearer
            // bound, ties going to the lower one. A value snapped upward is no longer below its
            // old bracket's lower bound, so later brackets leave it alone. For 3700 the [2000,
            // 5000) bracket has midpoint 3500, so 3700 becomes 5000.
            if (newDy < dFactor[0] && newDy >= dFactor[1])
            {
                if (newDy <= (dFactor[0] + dFactor[1]) / 2)
                    newDy = dFactor[1];
                else
                    newDy = dFactor[0];
            }
            if (newDy < dFactor[1] && newDy >= dFactor[2])
            {
                if (newDy <= (dFactor[1] + dFactor[2]) / 2)
                    newDy = dFactor[2];
                else
                    newDy = dFactor[1];
            }
            if (newDy < dFactor[2] && newDy >= dFactor[3])
            {
                if (newDy <= (dFactor[2] + dFactor[3]) / 2)
                    newDy = dFactor[3];
                else
                    newDy = dFactor[2];
            }
            // Below the smallest factor the value snaps to 0 or 10^(n-1). For dx = 3 (factors 10,
            // 5, 2, 1), the earlier [2, 5) bracket already turned 3 into 2, because 3 is not above
            // the midpoint (5 + 2) / 2 = 3.
            if (newDy < dFactor[3] && newDy >= 0)
            {
                if (newDy <= dFactor[3] / 2)
                    newDy = 0;
                else
                    newDy = dFactor[3];
            }

            dx = newDy + nLoseDigit;
            // For multi-digit results the last digit is set to 5 when it was 5 or more and to 0
            // otherwise. One-digit results skip this, so 2 stays 2.
            if (nLevel > 1)
            {
                if (dx / 10d - (long)(dx / 10d) >= 0.5)
                    dx = (long)(dx / 10d) * 10 + 5;
                else
                    dx = (long)(dx / 10d) * 10;
            }
            return dx;
        }
        /// <summary>
        /// 绘制网格
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void DrawGrid(IntPtr hdc)
        {
            // Transparent background mode keeps text and dotted lines from painting over the layer
            // behind; the previous mode is restored at the end.
            int hOldBack = GDI.SetBkMode(hdc, TRANSPARENT);
            Rectangle clientRect = new Rectangle(new Point(0, 0), LayerSize);
            // xSpace is the map distance covered by the view height, and ySpace is the rounded map
            // step, about one gridSpace-th of it. For example, 3700 map units with gridSpace 4
            // gives 925, which DataFormat turns into 1000.
            double xSpace = coordLayer.GetDistance(clientRect.Height);
            double ySpace = DataFormat((long)(xSpace / gridSpace));
            // The pixel length of one grid step drives both grid routines, while the scale tip
            // gets the map-unit step so it can print it.
            int screenSpace = (int)Math.Round(coordLayer.GetScreenLength(ySpace));
            // Only Type_None gives dotted lines; every other draw type gets crosses.
            if (drawType == GridDrawType.Type_None)
            {
                DrawDotGrid(hdc, clientRect, screenSpace, coordLayer.CurrentAngle);
            }
            else
            {
                DrawCrossGrid(hdc, clientRect, screenSpace, coordLayer.CurrentAngle);
            }
            DrawGridTip(hdc, clientRect, ySpace);
            GDI.SetBkMode(hdc, hOldBack);
        }
        /// <summary>
        /// 绘制网格提示
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void DrawGridTip(IntPtr hdc, Rectangle rect, double space)
        {
            // The bar ends spacesc + 280 pixels left of the right edge, 25 pixels below the top,
            // and is as long on screen as one grid step.
            int spacesc = (int)Math.Round(coordLayer.GetScreenLength(space));
            Point startPoint = new Point(rect.Right - spacesc - 280, rect.Top + 25);

            // A 4-pixel black bar is drawn first, then 2-pixel end ticks reaching 5 pixels above
            // and below it; each pen is swapped out and deleted right after use so no GDI object
            // is left selected or leaked.
            int pen = GDI.CreatePen(PS_SOLID, 4, GDI.RGB(0, 0, 0));
            int hOldPen = GDI.SelectObject(hdc, pen);
            GDI.MoveTo(hdc, startPoint.X, startPoint.Y);
            GDI.LineTo(hdc, startPoint.X + spacesc, startPoint.Y);
            GDI.SelectObject(hdc, hOldPen);
            GDI.DeleteObject(pen);

            pen = GDI.CreatePen(PS_SOLID, 2, GDI.RGB(0, 0, 0));
            hOldPen = GDI.SelectObject(hdc, pen);
            GDI.MoveTo(hdc, startPoint.X, startPoint.Y + 5);
            GDI.LineTo(hdc, startPoint.X, startPoint.Y - 5);
            GDI.MoveTo(hdc, startPoint.X + spacesc + 2, startPoint.Y + 5);
            GDI.LineTo(hdc, startPoint.X + spacesc + 2, startPoint.Y - 5);
            GDI.SelectObject(hdc, hOldPen);
            GDI.DeleteObject(pen);

            int hFontTip = GDI.CreateFont(18, 0, 0, 0, 400, 0, 0, 0, 0, 0, 0, 0, 32, GetString(0));
            int hOldFont = GDI.SelectObject(hdc, hFontTip);
            int hOldBack = GDI.SetBkMode(hdc, TRANSPARENT);
            int hOldAlign = GDI.SetTextAlign(hdc, TA_LEFT | TA_TOP);

            // The text rectangle spans the bar and reaches 20 pixels above and below it. The first
            // DrawText, without DT_BOTTOM, puts the step length at the rectangle's top, above the
            // bar; the second, with DT_BOTTOM, puts the scale text at its bottom, below the bar.
            WindowsAPI.RECT textRect = default(WindowsAPI.RECT);
            textRect.Left = startPoint.X;
            textRect.Right = startPoint.X + spacesc;
            textRect.Top = startPoint.Y - 20;
            textRect.Bottom = startPoint.Y + 20;

            // The step is formatted with the looked-up format string plus a looked-up suffix, and
            // the length passed to DrawText comes from StringStream.GetByteCount rather than
            // string.Length.
            string strSpace = space.ToString(GetString(14)) + GetString(20);
            GDI.DrawText(hdc, strSpace, Collector.StringStream.GetByteCount(strSpace), ref textRect, DT_CENTER | DT_SINGLELINE | DT_NOCLIP);
            string strScale = GetString(26) + coordLayer.CurrentScale.ToString();
            GDI.DrawText(hdc, strScale, Collector.StringStream.GetByteCount(strScale), ref textRect, DT_CENTER | DT_BOTTOM | DT_SINGLELINE | DT_NOCLIP);

            GDI.SetBkMode(hdc, hOldBack);
            GDI.SetTextAlign(hdc, hOldAlign);
            GDI.SelectObject(hdc, hOldFont);
            GDI.DeleteObject(hFontTip);
        }
        /// <summary>
        /// 绘制点画线网格
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void DrawDotGrid(IntPtr hdc, Rectangle clientRect, int space, double angle)
        {
            int pen = GDI.CreatePen(PS_DOT, 0, GDI.RGB(7, 7, 7));
            int hOldPen = GDI.SelectObject(hdc, pen);
            // Both grids rotate by π − angle about the screen origin, and the pan offsets are
            // rotated into the same frame so the grid moves with the map.
            double sin = Math.Sin(Math.PI - angle);
            double cos = Math.Cos(Math.PI - angle);
            double xOffset = XOffSet * cos + YOffSet * sin;
            double yOffset = YOffSet * cos - XOffSet * sin;

            // Lines run from −3 to +3 view sizes in the unrotated frame, so the row count is
            // 6·Height/space; for a 600-pixel-high view and a 100-pixel step that is 37 rows.
            // Taking yOffset % space keeps the first line within one step of −3·Height.
            for (int row = 0; row <= clientRect.Height * 6 / space; row++)
            {
                int y = (int)(-3 * clientRect.Height + yOffset % space + row * space);
                Point left = new Point(-3 * clientRect.Width, y);
                Point right = new Point(clientRect.Width * 3, y);
                Point p1 = new Point((int)(left.X * cos - left.Y * sin), (int)(left.X * sin + left.Y * cos));
                Point p2 = new Point((int)(right.X * cos - right.Y * sin), (int)(right.X * sin + right.Y * cos));
                // The endpoints come back through ref from the clip call against clientRect; the
                // label checks below compare them with the view's left edge (X == 0) and bottom
                // edge (Y == Height).
                Collector.AreaClip.Cohen_SuntherLand(ref p1, ref p2, clientRect);
                GDI.MoveTo(hdc, p1.X, p1.Y);
                GDI.LineTo(hdc, p2.X, p2.Y);
                // Lines whose returned endpoints both lie outside the view get no label. An
                // endpoint on the left or bottom edge is labelled, and the other endpoint is
                // passed along so the label routine can tell which way the line runs.
                if (clientRect.Contains(p1) || clientRect.Contains(p2))
                {
                    if (p1.X == 0)
                        DrawLatText(hdc, clientRect, p1, p2, angle);
                    if (p2.X == 0)
                        DrawLatText(hdc, clientRect, p2, p1, angle);
                    if (p1.Y == clientRect.Height)
                        DrawLatText(hdc, clientRect, p1, p2, angle);
                    if (p2.Y == clientRect.Height)
                        DrawLatText(hdc, clientRect, p2, p1, angle);
                }
            }

            // Columns mirror the rows: each vertical line of the unrotated frame is rotated,
            // clipped and labelled as a longitude line.
            for (int col = 0; col <= clientRect.Width * 6 / space; col++)
            {
                int x = (int)(-3 * clientRect.Width + xOffset % space + col * space);
                Point top = new Point(x, -3 * clientRect.Height);
                Point bottom = new Point(x, 3 * clientRect.Height);
                Point p1 = new Point((int)(top.X * cos - top.Y * sin), (int)(top.X * sin + top.Y * cos));
                Point p2 = new Point((int)(bottom.X * cos - bottom.Y * sin), (int)(bottom.X * sin + bottom.Y * cos));
                Collector.AreaClip.Cohen_SuntherLand(ref p1, ref p2, clientRect);
                GDI.MoveTo(hdc, p1.X, p1.Y);
                GDI.LineTo(hdc, p2.X, p2.Y);
                if (clientRect.Contains(p1) || clientRect.Contains(p2))
                {
                    if (p1.X == 0)
                        DrawLongText(hdc, clientRect, p1, p2, angle);
                    if (p2.X == 0)
                        DrawLongText(hdc, clientRect, p2, p1, angle);
                    if (p1.Y == clientRect.Height)
                        DrawLongText(hdc, clientRect, p1, p2, angle);
                    if (p2.Y == clientRect.Height)
                        DrawLongText(hdc, clientRect, p2, p1, angle);
                }
            }

            GDI.SelectObject(hdc, hOldPen);
            GDI.DeleteObject(pen);
        }
        /// <summary>
        /// 绘制格网
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void DrawCrossGrid(IntPtr hdc, Rectangle clientRect, int space, double angle)
        {
            // One black solid pen, 0 wide, is shared by every cross arm.
            int pen = GDI.CreatePen(PS_SOLID, 0, GDI.RGB(Color.Black.R, Color.Black.G, Color.Black.B));
            int hOldPen = GDI.SelectObject(hdc, pen);
            double sin = Math.Sin(Math.PI - angle);
            double cos = Math.Cos(Math.PI - angle);
            double xOffset = XOffSet * cos + YOffSet * sin;
            double yOffset = YOffSet * cos - XOffSet * sin;

            // As in DrawDotGrid, crosses span three view sizes on each side of the origin, so
            // after any rotation they still cover the whole view.
            for (int row = 0; row <= clientRect.Height * 6 / space; row++)
            {
                // The row and column positions match DrawDotGrid's, so switching draw types keeps
                // the grid points in place. A 600 by 800 view with a 100-pixel step draws 37 · 49
                // = 1813 crosses.
                int y = (int)(-3 * clientRect.Height + yOffset % space + row * space);
                for (int col = 0; col <= clientRect.Width * 6 / space; col++)
                {
                    int x = (int)(-3 * clientRect.Width + xOffset % space + col * space);

                    // Each cross has two arms reaching 4 pixels either side of the grid point, and
                    // each arm is rotated like the dotted lines.
                    Point start = new Point(x - 4, y);
                    Point end = new Point(x + 4, y);
                    Point p1 = new Point((int)(start.X * cos - start.Y * sin), (int)(start.X * sin + start.Y * cos));
                    Point p2 = new Point((int)(end.X * cos - end.Y * sin), (int)(end.X * sin + end.Y * cos));
                    GDI.MoveTo(hdc, p1.X, p1.Y);
                    GDI.LineTo(hdc, p2.X, p2.Y);

                    start = new Point(x, y - 4);
                    end = new Point(x, y + 4);
                    p1 = new Point((int)(start.X * cos - start.Y * sin), (int)(start.X * sin + start.Y * cos));
                    p2 = new Point((int)(end.X * cos - end.Y * sin), (int)(end.X * sin + end.Y * cos));
                    GDI.MoveTo(hdc, p1.X, p1.Y);
                    GDI.LineTo(hdc, p2.X, p2.Y);
                }
            }

            GDI.SelectObject(hdc, hOldPen);
            GDI.DeleteObject(pen);
        }
        /// <summary>
        /// 绘制纬度文本
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void DrawLatText(IntPtr hdc, Rectangle clientRect, Point pt1, Point pt2, double angle)
        {
            if (!enableCoordText)
            {
                return;
            }
            // The third font argument is the text rotation in tenths of a degree, taken modulo
            // 1800 so a half turn folds back to upright. An angle of 200° gives 2000 % 1800 = 200.
            int hFontTip = GDI.CreateFont(15, 0, (int)(180d * angle / Math.PI) * 10 % 1800, 0, 400, 0, 0, 0, 0, 0, 0, NorthUpMode ? 0 : 8, 32, GetString(0));
            int hOldFont = GDI.SelectObject(hdc, hFontTip);
            int hOldAlign = GDI.SetTextAlign(hdc, TA_LEFT | TA_TOP);
            Collector.PointXY pStartPoint = coordLayer.ScreenToCoord(pt1);
            string coord_text = "";
            double dLat = 0, dLong = 0;
            // In XY mode the point goes through HiMaxSys.CurrentCoord.BLtoxy and the first result
            // is printed. Otherwise the north value is formatted as degrees, and a suffix is then
            // chosen by its sign.
            if (coordType == GridCoordType.XY)
            {
                HiMaxSys.CurrentCoord.BLtoxy(pStartPoint.dNorth, pStartPoint.dEast, ref dLat, ref dLong);
                coord_text = dLat.ToString(GetString(14));
                if (!NorthUpMode)
                {
                    coord_text += GetString(34);
                }
            }
            else
            {
                coord_text = ToFormatCoord(pStartPoint.dNorth, CoordUnits.pst_Degree, true);
                coord_text += pStartPoint.dNorth >= 0 ? GetString(34) : GetString(40);
            }
            // On the left edge, text is bottom-aligned when the line heads downward from this
            // point and top-aligned otherwise. The same rule uses X for the bottom edge, and a
            // corner point matches both checks and is drawn twice.
            if (pt1.X == 0)
            {
                hOldAlign = GDI.SetTextAlign(hdc, pt1.Y <= pt2.Y ? TA_BOTTOM : (TA_LEFT | TA_TOP));
                GDI.TextOut(hdc, 0, pt1.Y, coord_text, coord_text.Length);
            }
            if (pt1.Y == clientRect.Height)
            {
                hOldAlign = GDI.SetTextAlign(hdc, pt1.X <= pt2.X ? TA_BOTTOM : (TA_LEFT | TA_TOP));
                GDI.TextOut(hdc, pt1.X, pt1.Y, coord_text, coord_text.Length);
            }
            GDI.SetTextAlign(hdc, hOldAlign);
            GDI.SelectObject(hdc, hOldFont);
            GDI.DeleteObject(hFontTip);
        }
        /// <summary>
        /// 绘制经度文本
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void DrawLongText(IntPtr hdc, Rectangle clientRect, Point pt1, Point pt2, double angle)
        {
            if (!enableCoordText)
            {
                return;
            }
            // Adding 900 turns longitude text a quarter turn from latitude text before the same
            // modulo-1800 fold.
            int hFontTip = GDI.CreateFont(15, 0, ((int)(180d * angle / Math.PI) * 10 + 900) % 1800, 0, 400, 0, 0, 0, 0, 0, 0, NorthUpMode ? 0 : 8, 32, GetString(0));
            int hOldFont = GDI.SelectObject(hdc, hFontTip);
            int hOldAlign = GDI.SetTextAlign(hdc, TA_BOTTOM);
            Collector.PointXY pStartPoint = coordLayer.ScreenToCoord(pt1);
            string coord_text = "";
            double dLat = 0, dLong = 0;
            // Same flow as DrawLatText, but it prints the second BLtoxy result or the east value,
            // with the longitude suffixes.
            if (coordType == GridCoordType.XY)
            {
                HiMaxSys.CurrentCoord.BLtoxy(pStartPoint.dNorth, pStartPoint.dEast, ref dLat, ref dLong);
                coord_text = dLong.ToString(GetString(14));
                if (!NorthUpMode)
                {
                    coord_text += GetString(46);
                }
            }
            else
            {
                coord_text = ToFormatCoord(pStartPoint.dEast, CoordUnits.pst_Degree, false);
                coord_text += pStartPoint.dEast >= 0 ? GetString(46) : GetString(52);
            }
            if (pt1.X == 0)
            {
                hOldAlign = GDI.SetTextAlign(hdc, pt1.Y <= pt2.Y ? TA_BOTTOM : (TA_LEFT | TA_TOP));
                GDI.TextOut(hdc, 0, pt1.Y, coord_text, coord_text.Length);
            }
            if (pt1.Y == clientRect.Height)
            {
                hOldAlign = GDI.SetTextAlign(hdc, pt1.X <= pt2.X ? TA_BOTTOM : (TA_LEFT | TA_TOP));
                GDI.TextOut(hdc, pt1.X, pt1.Y, coord_text, coord_text.Length);
            }
            GDI.SetTextAlign(hdc, hOldAlign);
            GDI.SelectObject(hdc, hOldFont);
            GDI.DeleteObject(hFontTip);
        }
        /// <summary>
        /// 格式化坐标文本
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ToFormatCoord(double value, HCollector.DataSturct.CoordUnits unit, bool flag)
        {
            // The sign is kept apart and the magnitude rounded to 10 decimals, which removes
            // floating noise before it is split into parts. flag picks the latitude prefix and
            // suffix pair, while its absence picks the longitude suffixes.
            bool pm = value < 0;
            value = Math.Abs(value);
            value = Math.Round(value, 10);
            // Degrees and minutes: if the minutes round to 60 at 8 decimals, they carry into the
            // degree and restart at 0.
            if (unit == CoordUnits.pst_Minute)
            {
                int degree = (int)value;
                double minute = (value - degree) * 60;
                if (Math.Round(minute, 8) >= 60)
                {
                    degree++;
                    minute = 0;
                }
                if (flag)
                {
                    return GetString(58) + degree.ToString() + GetString(64) + minute.ToString(GetString(70)) + GetString(84) + (pm ? GetString(40) : GetString(34));
                }
                return degree.ToString() + GetString(64) + minute.ToString(GetString(70)) + GetString(84) + (pm ? GetString(52) : GetString(46));
            }
            // Degrees, minutes and seconds: 30.5125 gives 30°, 30′ and about 45″. Seconds that
            // round to 60 at 5 decimals carry into the minutes, and 60 minutes then carry into the
            // degree.
            if (unit == CoordUnits.pst_DMS)
            {
                int degree = (int)value;
                int minute = (int)((value - degree) * 60);
                double second = ((value - degree) * 60 - minute) * 60;
                if (Math.Round(second, 5) >= 60)
                {
                    minute++;
                    second = 0;
                }
                if (minute >= 60)
                {
                    degree++;
                    minute = 0;
                }
                if (flag)
                {
                    return GetString(58) + degree.ToString() + GetString(64) + minute.ToString(GetString(90)) + GetString(84) + second.ToString(GetString(98)) + GetString(112) + (pm ? GetString(40) : GetString(34));
                }
                return degree.ToString() + GetString(64) + minute.ToString(GetString(90)) + GetString(84) + second.ToString(GetString(98)) + GetString(112) + (pm ? GetString(52) : GetString(46));
            }
            // pst_Degree and any other unit print the decimal value with the looked-up format.
            if (flag)
            {
                return GetString(58) + value.ToString(GetString(118)) + GetString(64) + (pm ? GetString(40) : GetString(34));
            }
            return value.ToString(GetString(118)) + GetString(64) + (pm ? GetString(52) : GetString(46));
        }
        /// <summary>
        /// 绘制格网
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawCrossGrid(IntPtr hdc, Rectangle clientRect, int space)
        {
            // Axis-aligned cross grid: no rotation, grid points at clientRect.Left/Top plus the
            // offset remainder. LineTo leaves out its end pixel, so the arms from −4 to +5 cover
            // −4 through +4. The longitude label is drawn for every cross and the latitude label
            // once per row.
            int pen = GDI.CreatePen(PS_SOLID, 0, GDI.RGB(Color.Black.R, Color.Black.G, Color.Black.B));
            int hOldPen = GDI.SelectObject(hdc, pen);
            for (int row = 0; row <= clientRect.Height / space; row++)
            {
                int y = clientRect.Top + YOffSet % space + row * space;
                for (int col = 0; col <= clientRect.Width / space; col++)
                {
                    int x = clientRect.Left + XOffSet % space + col * space;
                    GDI.MoveTo(hdc, x - 4, y);
                    GDI.LineTo(hdc, x + 5, y);
                    GDI.MoveTo(hdc, x, y - 4);
                    GDI.LineTo(hdc, x, y + 5);
                    DrawLongText(hdc, clientRect, x);
                }
                DrawLatText(hdc, clientRect, y);
            }
            GDI.SelectObject(hdc, hOldPen);
            GDI.DeleteObject(pen);
        }
        /// <summary>
        /// 绘制点画线网格
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawDotGrid(IntPtr hdc, Rectangle clientRect, int space)
        {
            // Axis-aligned dotted grid spanning only the view itself, with a latitude label at
            // each row's left end and a longitude label at each column's bottom end.
            int pen = GDI.CreatePen(PS_DOT, 0, GDI.RGB(7, 7, 7));
            int hOldPen = GDI.SelectObject(hdc, pen);
            for (int row = 0; row <= clientRect.Height / space; row++)
            {
                int y = clientRect.Top + YOffSet % space + row * space;
                GDI.MoveTo(hdc, clientRect.Left, y);
                GDI.LineTo(hdc, clientRect.Right, y);
                DrawLatText(hdc, clientRect, y);
            }
            for (int col = 1; col <= clientRect.Width / space; col++)
            {
                int x = clientRect.Left + XOffSet % space + col * space;
                GDI.MoveTo(hdc, x, clientRect.Top);
                GDI.LineTo(hdc, x, clientRect.Bottom);
                DrawLongText(hdc, clientRect, x);
            }
            GDI.SelectObject(hdc, hOldPen);
            GDI.DeleteObject(pen);
        }
        /// <summary>
        /// 绘制纬度文本
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawLatText(IntPtr hdc, Rectangle clientRect, int nOffset)
        {
            if (!enableCoordText)
            {
                return;
            }
            // Horizontal font, and TA_BOTTOM puts the text just above the row line at the left
            // edge; the coordinate is read at that same left-edge point.
            int hFontTip = GDI.CreateFont(15, 0, 0, 0, 400, 0, 0, 0, 0, 0, 0, 0, 32, GetString(0));
            int hOldFont = GDI.SelectObject(hdc, hFontTip);
            int hOldAlign = GDI.SetTextAlign(hdc, TA_BOTTOM);
            Collector.PointXY pStartPoint = coordLayer.ScreenToCoord(new Point(clientRect.Left, nOffset));
            string coord_text = "";
            double dLat = 0, dLong = 0;
            if (coordType == GridCoordType.XY)
            {
                HiMaxSys.CurrentCoord.BLtoxy(pStartPoint.dNorth, pStartPoint.dEast, ref dLat, ref dLong);
                coord_text = dLat.ToString(GetString(14));
            }
            else
            {
                coord_text = ToFormatCoord(pStartPoint.dNorth, CoordUnits.pst_Degree, true);
            }
            GDI.TextOut(hdc, clientRect.Left, nOffset, coord_text, coord_text.Length);
            GDI.SetTextAlign(hdc, hOldAlign);
            GDI.SelectObject(hdc, hOldFont);
            GDI.DeleteObject(hFontTip);
        }
        /// <summary>
        /// 绘制经度文本
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawLongText(IntPtr hdc, Rectangle clientRect, int nOffset)
        {
            if (!enableCoordText)
            {
                return;
            }
            // The third argument is 900, a quarter turn, so the text runs up along the column; the
            // coordinate is read where the column meets the bottom edge.
            int hFontTip = GDI.CreateFont(15, 0, 900, 0, 400, 0, 0, 0, 0, 0, 0, 0, 32, GetString(0));
            int hOldFont = GDI.SelectObject(hdc, hFontTip);
            int hOldAlign = GDI.SetTextAlign(hdc, TA_BOTTOM);
            Collector.PointXY pStartPoint = coordLayer.ScreenToCoord(new Point(nOffset, clientRect.Bottom));
            string coord_text = "";
            double dLat = 0, dLong = 0;
            if (coordType == GridCoordType.XY)
            {
                HiMaxSys.CurrentCoord.BLtoxy(pStartPoint.dNorth, pStartPoint.dEast, ref dLat, ref dLong);
                coord_text = dLong.ToString(GetString(14));
            }
            else
            {
                coord_text = ToFormatCoord(pStartPoint.dEast, CoordUnits.pst_Degree, false);
            }
            GDI.TextOut(hdc, nOffset, clientRect.Bottom, coord_text, coord_text.Length);
            GDI.SetTextAlign(hdc, hOldAlign);
            GDI.SelectObject(hdc, hOldFont);
            GDI.DeleteObject(hFontTip);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetString(int index)
        {
            // Every label, format string and font name in this class comes from this lookup by
            // integer index; the cast throws if the lookup returns an object that is not a string.
            return (string)btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(index);
        }
    }
}
