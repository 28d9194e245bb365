/*
 * Draws a map grid and a scale bar into the layer's drawing surface under a lock, then marks the
 * layer as drawn. DrawGrid works out the grid-coordinate box covered by the visible screen and
 * picks a rounded spacing with DataFormat. It converts that spacing through a projection at the
 * screen origin and hands the result to either a labelled-line renderer or a cross-mark renderer,
 * chosen by DrawType. A scale tip can then be drawn over it. The properties EnableCoordText,
 * CoordType and DrawType are read during each redraw, so changes show up at the next Invalidate.
 */
using System;
using System.Drawing;
using System.Threading;
using Collector;
using HCollector.Controls;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using SurveyLib.Properties;
using WindowsAPI;

namespace SurveyLib
{
    public partial class GridLayer : ChartLayer
    {
        /// <summary>
        /// Only DrawDotGrid reads this flag; it turns the coordinate labels beside each grid line
        /// on or off. DrawCrossGrid draws no text.
        /// </summary>
        public bool EnableCoordText
        {
            set
            {
                this.enableCoordText = value;
            }
            get
            {
                return this.enableCoordText;
            }
        }

        /// <summary>
        /// Chooses how DrawDotGrid labels each line: projected north/east values, formatted
        /// latitude/longitude, or the raw grid value for any other type.
        /// </summary>
        public GridCoordType CoordType
        {
            set
            {
                this.coordType = value;
            }
            get
            {
                return this.coordType;
            }
        }

        /// <summary>
        /// Setting the draw type also resets gridSpace, the number of intervals DrawGrid aims for
        /// across the screen height.
        /// </summary>
        public GridDrawType DrawType
        {
            set
            {
                this.drawType = value;
                // Cross mode divides the height into 6 intervals instead of 4, so it starts with a
                // finer spacing.
                bool flag = drawType == GridDrawType.Type_Cross;
                if (flag)
                {
                    this.gridSpace = 6;
                }
                else
                {
                    this.gridSpace = 4;
                }
            }
            get
            {
                return this.drawType;
            }
        }

        public override string LayerName
        {
            get
            {
                return Resources.StrGridLayer;
            }
        }

        /// <summary>
        /// Redraws the whole grid synchronously into LayerDC while holding LayerDCLock, so no other
        /// code using the same lock touches the surface mid-draw.
        /// </summary>
        public override void Invalidate()
        {
            object obj = LayerDCLock;
            bool flag = false;
            try
            {
                // The ref flag records whether the lock was really taken, so the finally block
                // releases it only if it was acquired.
                Monitor.Enter(obj, ref flag);
                base.Invalidate();
                // base.Invalidate runs first, and the grid is then drawn onto the surface it
                // leaves behind.
                DrawGrid(LayerDC);
                IsNull = false;
            }
            finally
            {
                if (flag)
                {
                    Monitor.Exit(obj);
                }
            }
        }

        /// <summary>
        /// Rounds a positive length to a "nice" step of 1, 2 or 5 times a power of ten, choosing
        /// the nearer candidate. Example: 3700 gives num = 4 and candidates 10000, 5000, 2000 and
        /// 1000. 3700 lies in [2000, 5000) and is above the midpoint 3500, so the result is 5000.
        /// Likewise 47 becomes 50, and 7 becomes 5 because 7 is not above the midpoint 7.
        /// </summary>
        protected long DataFormat(long dx)
        {
            // Zero would break the logarithm below, so it maps to the smallest step, 1.
            if (dx == 0L)
            {
                return 1L;
            }
            // num is the digit count of dx, so the candidates bracket dx from 10^(num-1) up to
            // 10^num.
            int num = 1 + (int)Math.Log10(dx * 1.0);
            long[] array = new long[4];
            array[0] = (long)Math.Pow(10.0, num);
            array[1] = 5L * (long)Math.Pow(10.0, num - 1);
            array[2] = 2L * (long)Math.Pow(10.0, num - 1);
            array[3] = (long)Math.Pow(10.0, num - 1);
            // num3 is the part of dx above a whole multiple of 10^num, and num2 is the remainder
            // that gets rounded.
            long num3 = dx / array[0] * array[0];
            long num2 = dx - num3;
            // Each band test needs num2 to be below its upper candidate. A value snapped to a
            // candidate in one band therefore fails the later tests and is not moved again.
            if (num2 < array[0] && num2 >= array[1])
            {
                num2 = num2 <= (array[0] + array[1]) / 2L ? array[1] : array[0];
            }
            if (num2 < array[1] && num2 >= array[2])
            {
                num2 = num2 <= (array[1] + array[2]) / 2L ? array[2] : array[1];
            }
            if (num2 < array[2] && num2 >= array[3])
            {
                num2 = num2 <= (array[2] + array[3]) / 2L ? array[3] : array[2];
            }
            // Below the smallest candidate, the remainder rounds down to 0 or up to 10^(num-1).
            if (num2 < array[3] && num2 >= 0L)
            {
                num2 = num2 <= array[3] / 2L ? 0L : array[3];
            }
            dx = num2 + num3;
            // For multi-digit values, the result is snapped to the tens digit: to a trailing 5 if
            // the units part is at least half of ten, otherwise to a trailing 0.
            if (num > 1)
            {
                if (dx / 10.0 - (long)(dx / 10.0) >= 0.5)
                {
                    dx = (long)(dx / 10.0) * 10L + 5L;
                }
                else
                {
                    dx = (long)(dx / 10.0) * 10L;
                }
            }
            return dx;
        }

        /// <summary>
        /// Computes the grid spacing and its on-screen length, then delegates drawing. DrawDotGrid
        /// or DrawCrossGrid takes the spacing in grid units, and DrawGridTip takes both the grid
        /// length and the rounded metre value.
        /// </summary>
        protected void DrawGrid(IntPtr hdc)
        {
            AreaRect areaRect = default(AreaRect);
            // Maps all four screen corners into grid coordinates. Their min/max gives a bounding
            // box that still covers the screen when the view is rotated.
            PointXY[] array = new PointXY[4];
            array[0] = coordLayer.ScreenToGrid(new Point(0, 0));
            array[1] = coordLayer.ScreenToGrid(new Point(0, LayerSize.Height));
            array[2] = coordLayer.ScreenToGrid(new Point(LayerSize.Width, LayerSize.Height));
            array[3] = coordLayer.ScreenToGrid(new Point(LayerSize.Width, 0));
            // The first corner seeds all four edges, and later corners only widen them.
            for (int i = 0; i < array.Length; i++)
            {
                double val;
                if (i == 0)
                {
                    areaRect.ToWest = (val = array[i].dEast);
                    areaRect.ToEast = val;
                    areaRect.ToSouth = (val = array[i].dNorth);
                    areaRect.ToNorth = val;
                    continue;
                }
                if (array[i].dEast > areaRect.ToEast)
                {
                    areaRect.ToEast = array[i].dEast;
                }
                if (array[i].dEast < areaRect.ToWest)
                {
                    areaRect.ToWest = array[i].dEast;
                }
                if (array[i].dNorth < areaRect.ToSouth)
                {
                    areaRect.ToSouth = array[i].dNorth;
                }
                if (array[i].dNorth > areaRect.ToNorth)
                {
                    areaRect.ToNorth = array[i].dNorth;
                }
            }
            // The spacing is based on the north–south extent only. The metres are scaled by 1000
            // before DataFormat, so rounding works in millimetres. Example: with a height of 1000
            // and gridSpace 4, the input is 250000, which rounds to 200000 and gives 200.
            double num = areaRect.ToNorth - areaRect.ToSouth;
            double num3 = DataFormat((long)(num / gridSpace * 1000.0)) / 1000.0;
            int num4 = gridSpace;
            // While one spacing is 200 or more screen pixels, the divisor is doubled and the
            // spacing recomputed, at most 5 times. This keeps the grid from getting too sparse
            // when zoomed in.
            for (int j = 0; j < 5; j++)
            {
                if ((int)coordLayer.GetScreenLength(num3) < 200)
                {
                    break;
                }
                num4 *= 2;
                num3 = DataFormat((long)(num / num4 * 1000.0)) / 1000.0;
            }
            // Projects the screen origin's coordinate, steps num3 metres east in projected space
            // and converts both points back to grid units. The east difference is the grid-unit
            // length of num3 metres at that spot.
            PointXY origin = coordLayer.ScreenToCoord(default(Point));
            CoordConvert coordConvert = new CoordConvert(origin.dEast);
            PointXY pointXY = coordConvert.BLtoxy(origin.dNorth, origin.dEast);
            PointXY pointXY2 = default(PointXY);
            pointXY2.dNorth = pointXY.dNorth;
            pointXY2.dEast = num3 + pointXY.dEast;
            PointXY toBL = coordConvert.xyToBL(pointXY.dNorth, pointXY.dEast);
            PointXY toBL2 = coordConvert.xyToBL(pointXY2.dNorth, pointXY2.dEast);
            PointXY grid = coordLayer.CoordToGrid(toBL.dNorth, toBL.dEast);
            PointXY grid2 = coordLayer.CoordToGrid(toBL2.dNorth, toBL2.dEast);
            double space = Math.Abs(grid.dEast - grid2.dEast);
            if (GridDrawType.Type_Dot == drawType)
            {
                DrawDotGrid(hdc, areaRect, space);
            }
            else
            {
                DrawCrossGrid(hdc, areaRect, space);
            }
            // The scale tip is drawn after the grid, so it appears on top.
            bool enableGridTip = EnableGridTip;
            if (enableGridTip)
            {
                DrawGridTip(hdc, space, num3);
            }
        }

        /// <summary>
        /// Draws a scale bar whose length is the screen length of space, with the label also taken
        /// from space. The overload below is the one DrawGrid calls; it labels with a separate
        /// metre value.
        /// </summary>
        protected void DrawGridTip(IntPtr hdc, double space)
        {
            int num = (int)Math.Round(coordLayer.GetScreenLength(space));
            // The bar sits 25 px in from the bottom-left corner, or 25 px from the right edge when
            // GridTipAlignRight is set.
            Point point = new Point(25, LayerSize.Height - 25);
            bool gridTipAlignRight = GridTipAlignRight;
            if (gridTipAlignRight)
            {
                point.X = LayerSize.Width - num - point.X;
            }
            // A 4-px pen draws the bar. It is deselected and deleted before the next pen is
            // created, so no GDI pen is left behind.
            int num2 = WindowsAPI.GDI.CreatePen(0, 4, TalsaTecSys.themestyle.GDI_textforecolor);
            int num3 = WindowsAPI.GDI.SelectObject(hdc, num2);
            WindowsAPI.GDI.MoveTo(hdc, point.X, point.Y);
            WindowsAPI.GDI.LineTo(hdc, point.X + num, point.Y);
            WindowsAPI.GDI.SelectObject(hdc, num3);
            WindowsAPI.GDI.DeleteObject(num2);
            // A 2-px pen draws the end ticks, 5 px above and below the bar. The right tick is
            // offset 2 px past the bar end.
            num2 = WindowsAPI.GDI.CreatePen(0, 2, TalsaTecSys.themestyle.GDI_textforecolor);
            num3 = WindowsAPI.GDI.SelectObject(hdc, num2);
            WindowsAPI.GDI.MoveTo(hdc, point.X, point.Y + 5);
            WindowsAPI.GDI.LineTo(hdc, point.X, point.Y - 5);
            WindowsAPI.GDI.MoveTo(hdc, point.X + num + 2, point.Y + 5);
            WindowsAPI.GDI.LineTo(hdc, point.X + num + 2, point.Y - 5);
            WindowsAPI.GDI.SelectObject(hdc, num3);
            WindowsAPI.GDI.DeleteObject(num2);
            int num4 = WindowsAPI.GDI.CreateFont(15, 0, 0, 0, 400, 0, 0, 0, 0, 0, 0, 0, 32, Resources.StrFontName);
            int num5 = WindowsAPI.GDI.SelectObject(hdc, num4);
            // Each previous DC setting returned here is restored at the end of the method, so
            // later drawing on the same DC is not affected.
            int num6 = WindowsAPI.GDI.SetBkMode(hdc, 1);
            bool flag = TalsaTecSys.themestyle.Type == ThemeStyle.ThemeStyleMode.Light;
            int num7;
            if (flag)
            {
                num7 = WindowsAPI.GDI.SetTextColor(hdc, WindowsAPI.GDI.RGB(0, 0, 0));
            }
            else
            {
                num7 = WindowsAPI.GDI.SetTextColor(hdc, WindowsAPI.GDI.RGB(240, 240, 240));
            }
            int num8 = WindowsAPI.GDI.SetTextAlign(hdc, 0);
            // The text box spans the bar's width and 20 px above and below it. Both strings are
            // drawn into this same box with different DrawText flags.
            RECT rECT = default(RECT);
            rECT.Left = point.X;
            rECT.Right = point.X + num;
            rECT.Top = point.Y - 20;
            rECT.Bottom = point.Y + 20;
            string lpString = space.ToString(Resources.StrGridTip) + Resources.StrMeter;
            WindowsAPI.GDI.DrawText(hdc, lpString, StringStream.GetByteCount(lpString), ref rECT, 289);
            string text = Resources.StrScale + coordLayer.CurrentScale.ToString();
            WindowsAPI.GDI.DrawText(hdc, text, StringStream.GetByteCount(text), ref rECT, 297);
            WindowsAPI.GDI.SetTextColor(hdc, num7);
            WindowsAPI.GDI.DeleteObject(num7);
            WindowsAPI.GDI.SetBkMode(hdc, num6);
            WindowsAPI.GDI.SetTextAlign(hdc, num8);
            WindowsAPI.GDI.SelectObject(hdc, num5);
            WindowsAPI.GDI.DeleteObject(num4);
        }

        /// <summary>
        /// Same layout as the two-argument version, but the bar length comes from space (grid
        /// units) and the label text comes from orSpace (the rounded metre value). This overload
        /// also passes an explicit character set to CreateFont.
        /// </summary>
        protected void DrawGridTip(IntPtr hdc, double space, double orSpace)
        {
            int num = (int)Math.Round(coordLayer.GetScreenLength(space));
            Point point = new Point(25, LayerSize.Height - 25);
            bool gridTipAlignRight = GridTipAlignRight;
            if (gridTipAlignRight)
            {
                point.X = LayerSize.Width - num - point.X;
            }
            int num2 = WindowsAPI.GDI.CreatePen(0, 4, TalsaTecSys.themestyle.GDI_textforecolor);
            int num3 = WindowsAPI.GDI.SelectObject(hdc, num2);
            WindowsAPI.GDI.MoveTo(hdc, point.X, point.Y);
            WindowsAPI.GDI.LineTo(hdc, point.X + num, point.Y);
            WindowsAPI.GDI.SelectObject(hdc, num3);
            WindowsAPI.GDI.DeleteObject(num2);
            num2 = WindowsAPI.GDI.CreatePen(0, 2, TalsaTecSys.themestyle.GDI_textforecolor);
            num3 = WindowsAPI.GDI.SelectObject(hdc, num2);
            WindowsAPI.GDI.MoveTo(hdc, point.X, point.Y + 5);
            WindowsAPI.GDI.LineTo(hdc, point.X, point.Y - 5);
            WindowsAPI.GDI.MoveTo(hdc, point.X + num + 2, point.Y + 5);
            WindowsAPI.GDI.LineTo(hdc, point.X + num + 2, point.Y - 5);
            WindowsAPI.GDI.SelectObject(hdc, num3);
            WindowsAPI.GDI.DeleteObject(num2);
            int charSet = 134;
            int num4 = WindowsAPI.GDI.CreateFont(15, 0, 0, 0, 400, 0, 0, 0, charSet, 0, 0, 0, 32, Resources.StrFontName);
            int num5 = WindowsAPI.GDI.SelectObject(hdc, num4);
            int num6 = WindowsAPI.GDI.SetBkMode(hdc, 1);
            bool flag = TalsaTecSys.themestyle.Type == ThemeStyle.ThemeStyleMode.Light;
            int num7;
            if (flag)
            {
                num7 = WindowsAPI.GDI.SetTextColor(hdc, WindowsAPI.GDI.RGB(0, 0, 0));
            }
            else
            {
                num7 = WindowsAPI.GDI.SetTextColor(hdc, WindowsAPI.GDI.RGB(240, 240, 240));
            }
            int num8 = WindowsAPI.GDI.SetTextAlign(hdc, 0);
            RECT rECT = default(RECT);
            rECT.Left = point.X;
            rECT.Right = point.X + num;
            rECT.Top = point.Y - 20;
            rECT.Bottom = point.Y + 20;
            // The distance label uses orSpace, so the printed number is the rounded metre value
            // rather than the converted grid length.
            string lpString = orSpace.ToString(Resources.StrGridTip) + Resources.StrMeter;
            WindowsAPI.GDI.DrawText(hdc, lpString, StringStream.GetByteCount(lpString), ref rECT, 289);
            string text = Resources.StrScale + coordLayer.CurrentScale.ToString();
            WindowsAPI.GDI.DrawText(hdc, text, StringStream.GetByteCount(text), ref rECT, 297);
            WindowsAPI.GDI.SetTextColor(hdc, num7);
            WindowsAPI.GDI.DeleteObject(num7);
            WindowsAPI.GDI.SetBkMode(hdc, num6);
            WindowsAPI.GDI.SetTextAlign(hdc, num8);
            WindowsAPI.GDI.SelectObject(hdc, num5);
            WindowsAPI.GDI.DeleteObject(num4);
        }

        /// <summary>
        /// Draws full-length grid lines across the bounding box, clipped to the layer, and
        /// optionally labels each line where it meets the left or bottom screen edge. Horizontal
        /// lines come first with one rotated font, then vertical lines with a font turned a further
        /// 90 degrees.
        /// </summary>
        private void DrawDotGrid(IntPtr hdc, AreaRect rect, double space)
        {
            // rect2 is the layer's own pixel area. It is the clip window, and its Left and Bottom
            // edges decide where labels go.
            Rectangle rect2 = new Rectangle(new Point(0, 0), LayerSize);
            int oldBkMode = WindowsAPI.GDI.SetBkMode(hdc, 1);
            int pen;
            int oldTextColor;
            bool flag = TalsaTecSys.themestyle.Type == ThemeStyle.ThemeStyleMode.Light;
            if (flag)
            {
                pen = WindowsAPI.GDI.CreatePen(2, 0, WindowsAPI.GDI.RGB(7, 7, 7));
                oldTextColor = WindowsAPI.GDI.SetTextColor(hdc, WindowsAPI.GDI.RGB(0, 0, 0));
            }
            else
            {
                pen = WindowsAPI.GDI.CreatePen(2, 0, WindowsAPI.GDI.RGB(240, 240, 240));
                oldTextColor = WindowsAPI.GDI.SetTextColor(hdc, WindowsAPI.GDI.RGB(240, 240, 240));
            }
            int oldPen = WindowsAPI.GDI.SelectObject(hdc, pen);
            // The map rotation is turned into whole degrees in (-180, 180) and folded into [-90,
            // 90] so labels never read upside down. Example: 120 becomes -60.
            double angle = (int)(180.0 * coordLayer.CurrentAngle / Math.PI) % 180;
            if (angle > 90.0)
            {
                angle -= 180.0;
            }
            else if (angle < -90.0)
            {
                angle = -(180.0 + angle);
            }
            // Font quality depends on the theme: 4 for the light theme, 0 otherwise.
            int quality = TalsaTecSys.themestyle.Type == ThemeStyle.ThemeStyleMode.Light ? 4 : 0;
            int font = WindowsAPI.GDI.CreateFont(12, 0, (int)(angle * 10.0), 0, 400, 0, 0, 0, 0, 0, 0, quality, 32, Resources.StrFontName);
            int oldFont = WindowsAPI.GDI.SelectObject(hdc, font);
            // The first line is the multiple of space found by truncating ToSouth/space. Lines
            // below ToSouth are skipped, and the loop stops past ToNorth or after 50 lines.
            double start = (int)(rect.ToSouth / space);
            start *= space;
            for (int i = 0; i < 50; i++)
            {
                double north = start + i * space;
                if (north < rect.ToSouth)
                {
                    continue;
                }
                if (north > rect.ToNorth)
                {
                    break;
                }
                Point point = coordLayer.GridToScreen(new PointXY(north, rect.ToWest));
                Point point2 = coordLayer.GridToScreen(new PointXY(north, rect.ToEast));
                // Clips the segment to the layer rectangle; lines that fall wholly outside are
                // neither drawn nor labelled.
                if (!AreaClip.Cohen_SuntherLand(ref point, ref point2, rect2))
                {
                    continue;
                }
                WindowsAPI.GDI.MoveTo(hdc, point.X, point.Y);
                WindowsAPI.GDI.LineTo(hdc, point2.X, point2.Y);
                // Only the line is drawn when labels are disabled.
                if (!enableCoordText)
                {
                    continue;
                }
                PointXY coord = coordLayer.GridToCoord(north, rect.ToEast);
                // Orders the endpoints so point is the left end, where the label is anchored.
                if (point.X > point2.X)
                {
                    Point swap = point;
                    point = point2;
                    point2 = swap;
                }
                string text;
                // In NEH mode, the projected x value is printed with a North or South suffix by
                // its sign. In BLH mode, the latitude is formatted. Otherwise, the grid north
                // value is printed.
                if (coordType == GridCoordType.Type_NEH)
                {
                    double x = 0.0;
                    double y = 0.0;
                    TalsaTecSys.CurrentCoord.BLtoxy(coord.dNorth, coord.dEast, ref x, ref y);
                    if (x > 0.0)
                    {
                        text = x.ToString(Resources.StrGridTipFormat) + Resources.StrNorth;
                    }
                    else
                    {
                        text = (-x).ToString(Resources.StrGridTipFormat) + Resources.StrSouth;
                    }
                }
                else if (coordType == GridCoordType.Type_BLH)
                {
                    text = ToFormatCoord(coord.dNorth, TalsaTecSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, true);
                }
                else
                {
                    text = north.ToString(Resources.StrCoordFormat);
                }
                int align;
                // A label is drawn only if the left end touches the layer's left edge, with the
                // alignment set by the line's slope, or its bottom edge. Any other line stays
                // unlabelled.
                if (point.X == rect2.Left)
                {
                    align = point.Y >= point2.Y ? 0 : 8;
                }
                else if (point.Y == rect2.Bottom)
                {
                    align = 8;
                }
                else
                {
                    continue;
                }
                int oldAlign = WindowsAPI.GDI.SetTextAlign(hdc, align);
                WindowsAPI.GDI.TextOut(hdc, point.X, point.Y, text, StringStream.GetByteCount(text));
                WindowsAPI.GDI.SetTextAlign(hdc, oldAlign);
            }
            WindowsAPI.GDI.SelectObject(hdc, oldFont);
            WindowsAPI.GDI.DeleteObject(font);
            // Vertical lines run at right angles to the horizontal ones, so their font is turned
            // 90 degrees more and folded again. Example: -60 becomes 30.
            angle += 90.0;
            if (angle > 90.0)
            {
                angle -= 180.0;
            }
            else if (angle < -90.0)
            {
                angle = -(180.0 + angle);
            }
            quality = TalsaTecSys.themestyle.Type == ThemeStyle.ThemeStyleMode.Light ? 4 : 0;
            font = WindowsAPI.GDI.CreateFont(12, 0, (int)(angle * 10.0), 0, 400, 0, 0, 0, 0, 0, 0, quality, 32, Resources.StrFontName);
            oldFont = WindowsAPI.GDI.SelectObject(hdc, font);
            // East lines start at the truncated multiple of space at ToWest and follow the same
            // skip, stop and 50-line limits as the north lines.
            start = (int)(rect.ToWest / space);
            start *= space;
            for (int j = 0; j < 50; j++)
            {
                double east = start + j * space;
                if (east < rect.ToWest)
                {
                    continue;
                }
                if (east > rect.ToEast)
                {
                    break;
                }
                Point point3 = coordLayer.GridToScreen(new PointXY(rect.ToSouth, east));
                Point point4 = coordLayer.GridToScreen(new PointXY(rect.ToNorth, east));
                if (!AreaClip.Cohen_SuntherLand(ref point3, ref point4, rect2))
                {
                    continue;
                }
                WindowsAPI.GDI.MoveTo(hdc, point3.X, point3.Y);
                WindowsAPI.GDI.LineTo(hdc, point4.X, point4.Y);
                if (!enableCoordText)
                {
                    continue;
                }
                PointXY coord2 = coordLayer.GridToCoord(rect.ToNorth, east);
                // Swaps the endpoints so point3 is the lower one on screen, which is where the
                // label is anchored.
                if (point3.Y < point4.Y)
                {
                    Point swap = point3;
                    point3 = point4;
                    point4 = swap;
                }
                string text2;
                if (coordType == GridCoordType.Type_NEH)
                {
                    double x = 0.0;
                    double y = 0.0;
                    TalsaTecSys.CurrentCoord.BLtoxy(coord2.dNorth, coord2.dEast, ref x, ref y);
                    if (y > 0.0)
                    {
                        text2 = y.ToString(Resources.StrGridTipFormat) + Resources.StrEast;
                    }
                    else
                    {
                        text2 = (-y).ToString(Resources.StrGridTipFormat) + Resources.StrWest;
                    }
                }
                else if (coordType == GridCoordType.Type_BLH)
                {
                    text2 = ToFormatCoord(coord2.dEast, TalsaTecSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, false);
                }
                else
                {
                    text2 = east.ToString(Resources.StrCoordFormat);
                }
                // Labels on the bottom edge get alignment 8 or 10 depending on which way the line
                // leans. Labels on the left edge keep alignment 0, and lines touching neither edge
                // are skipped.
                int align2 = 0;
                if (point3.Y == rect2.Bottom)
                {
                    if (point3.X <= point4.X)
                    {
                        align2 |= 8;
                    }
                    else
                    {
                        align2 = 10;
                    }
                }
                else if (point3.X != rect2.Left)
                {
                    continue;
                }
                int oldAlign2 = WindowsAPI.GDI.SetTextAlign(hdc, align2);
                WindowsAPI.GDI.TextOut(hdc, point3.X, point3.Y, text2, StringStream.GetByteCount(text2));
                WindowsAPI.GDI.SetTextAlign(hdc, oldAlign2);
            }
            // Restores the text colour, font, background mode and pen saved at the start, and
            // deletes the font and pen this method created.
            WindowsAPI.GDI.SetTextColor(hdc, oldTextColor);
            WindowsAPI.GDI.DeleteObject(oldTextColor);
            WindowsAPI.GDI.SelectObject(hdc, oldFont);
            WindowsAPI.GDI.DeleteObject(font);
            WindowsAPI.GDI.SetBkMode(hdc, oldBkMode);
            WindowsAPI.GDI.SelectObject(hdc, oldPen);
            WindowsAPI.GDI.DeleteObject(pen);
        }

        /// <summary>
        /// Formats an angle for a label. flag true means latitude: prefix, 2-digit degrees and a
        /// South/North suffix. Otherwise it means longitude: 3-digit degrees and a West/East
        /// suffix. The sign only chooses the suffix, and the magnitude is printed.
        /// </summary>
        private string ToFormatCoord(double value, CoordUnits unit, bool flag)
        {
            bool flag2 = value < 0.0;
            value = Math.Abs(value);
            // Rounding to 10 decimals removes floating-point noise before the minute and second
            // parts are split off.
            value = Math.Round(value, 10);
            // The Units_DDD branch prints whole degrees plus decimal minutes. Minutes that round
            // to 60 at 8 decimals carry into the degree, for example 30.9999999999 gives 31
            // degrees and 0 minutes.
            if (unit == CoordUnits.Units_DDD)
            {
                int num2 = (int)value;
                double num = (value - num2) * 60.0;
                if (Math.Round(num, 8) >= 60.0)
                {
                    num2++;
                    num = 0.0;
                }
                if (flag)
                {
                    return Resources.StrLatitudePrefix + num2.ToString().PadLeft(2, '0') + Resources.StrJWD + num.ToString(Resources.StrMinuteFormat) + (flag2 ? Resources.StrSouth : Resources.StrNorth);
                }
                return num2.ToString().PadLeft(3, '0') + Resources.StrJWD + num.ToString(Resources.StrMinuteFormat) + (flag2 ? Resources.StrWest : Resources.StrEast);
            }
            // The Units_DMS branch splits into degrees, whole minutes and seconds. Example:
            // 45.5125 gives 45°, 30.75 minutes, so 30 minutes and 45.00 seconds. Seconds that
            // round to 60 carry into minutes, and 60 minutes carry into degrees.
            if (unit == CoordUnits.Units_DMS)
            {
                int num2 = (int)value;
                int num3 = (int)((value - num2) * 60.0);
                double num = ((value - num2) * 60.0 - num3) * 60.0;
                if (Math.Round(num, 5) >= 60.0)
                {
                    num3++;
                    num = 0.0;
                }
                if (num3 >= 60)
                {
                    num2++;
                    num3 = 0;
                }
                if (flag)
                {
                    return Resources.StrLatitudePrefix + num2.ToString().PadLeft(2, '0') + Resources.StrJWD + num3.ToString("00") + Resources.StrMinute + num.ToString("00.00") + Resources.StrSecond + (flag2 ? Resources.StrSouth : Resources.StrNorth);
                }
                return num2.ToString().PadLeft(3, '0') + Resources.StrJWD + num3.ToString("00") + Resources.StrMinute + num.ToString("00.00") + Resources.StrSecond + (flag2 ? Resources.StrWest : Resources.StrEast);
            }
            // Any other unit prints decimal degrees, zero-padded to 10 characters for latitude and
            // 11 for longitude.
            if (flag)
            {
                return Resources.StrLatitudePrefix + value.ToString(Resources.StrDegreeFormat).PadLeft(10, '0') + Resources.StrJWD + (flag2 ? Resources.StrSouth : Resources.StrNorth);
            }
            return value.ToString(Resources.StrDegreeFormat).PadLeft(11, '0') + Resources.StrJWD + (flag2 ? Resources.StrWest : Resources.StrEast);
        }

        /// <summary>
        /// Marks each grid intersection with a small plus sign instead of lines. The marks are not
        /// clipped, and they are not rotated with the map.
        /// </summary>
        protected void DrawCrossGrid(IntPtr hdc, AreaRect rect, double space)
        {
            int num;
            bool flag = TalsaTecSys.themestyle.Type == ThemeStyle.ThemeStyleMode.Light;
            if (flag)
            {
                num = WindowsAPI.GDI.CreatePen(0, 0, WindowsAPI.GDI.RGB(7, 7, 7));
            }
            else
            {
                num = WindowsAPI.GDI.CreatePen(0, 0, WindowsAPI.GDI.RGB(240, 240, 240));
            }
            int num3 = WindowsAPI.GDI.SelectObject(hdc, num);
            // Both starting values are truncated multiples of space, found the same way as in
            // DrawDotGrid.
            double num7 = (int)(rect.ToSouth / space);
            num7 *= space;
            double num5 = (int)(rect.ToWest / space);
            num5 *= space;
            for (int i = 0; i < 50; i++)
            {
                double num8 = num7 + i * space;
                if (num8 < rect.ToSouth)
                {
                    continue;
                }
                if (num8 > rect.ToNorth)
                {
                    break;
                }
                // The nested loops allow up to 50 by 50 intersections. Each inner pass skips
                // columns west of the box and stops once past ToEast.
                for (int num4 = 0; num4 < 50; num4++)
                {
                    double num6 = num5 + num4 * space;
                    if (num6 < rect.ToWest)
                    {
                        continue;
                    }
                    if (num6 > rect.ToEast)
                    {
                        break;
                    }
                    // Each mark is two 6-px strokes, 3 px either side of the intersection point,
                    // vertical then horizontal.
                    Point point = coordLayer.GridToScreen(new PointXY(num8, num6));
                    WindowsAPI.GDI.MoveTo(hdc, point.X, point.Y + 3);
                    WindowsAPI.GDI.LineTo(hdc, point.X, point.Y - 3);
                    WindowsAPI.GDI.MoveTo(hdc, point.X + 3, point.Y);
                    WindowsAPI.GDI.LineTo(hdc, point.X - 3, point.Y);
                }
            }
            WindowsAPI.GDI.SelectObject(hdc, num3);
            WindowsAPI.GDI.DeleteObject(num);
        }
    }
}
