/*
 * Draws a map grid layer into LayerDC: either rotated dotted grid lines with coordinate labels on
 * the left and bottom edges, or a lattice of small crosses, plus a scale bar showing one grid
 * interval and the current scale. Invalidate is the entry point. It locks the DC and calls
 * DrawGrid, which turns the layer height into a rounded interval through DataFormat, then hands
 * the pixel spacing to DrawDotGrid or DrawCrossGrid and finally to DrawGridTip. DrawDotGrid clips
 * each line and passes its edge endpoints to DrawLatText or DrawLongText, which convert them to
 * coordinates and format them, partly through ToFormatCoord. The draw type, gridSpace, coordType,
 * enableCoordText, NorthUpMode, XOffSet, YOffSet and coordLayer are shared state. Changing any of
 * them takes effect only at the next Invalidate.
 */
using Collector;
using System;
using System.Drawing;
using System.Linq;
using WindowsAPI;
using HCollector.DataSturct;
using SurveyData;

namespace SingleSurveyLib
{
    public partial class GridLayerEx : ChartLayer
    {
        /// <summary>
        /// Turns the edge coordinate labels on or off. DrawLatText and DrawLongText test it before
        /// anything else, and the change shows only after the next Invalidate.
        /// </summary>
        public bool EnableCoordText
        {
            set { enableCoordText = value; }
            get { return enableCoordText; }
        }
        /// <summary>
        /// Chooses how edge labels are built. TYPE_WGS84_DEGREE formats the converted point as
        /// degrees through ToFormatCoord. Any other value passes it through BLtoxy and prints a
        /// whole number with thousands separators.
        /// </summary>
        public GridCoordType CoordType
        {
            set { coordType = value; }
            get { return coordType; }
        }
        /// <summary>
        /// Setting the draw type also sets gridSpace, the number of intervals DrawGrid aims to fit
        /// into the layer height: 6 for Type_Cross, 4 for every other type including Type_Mix. The
        /// getter only returns the type.
        /// </summary>
        public GridDrawType DrawType
        {
            set
            {
                drawType = value;
                if (drawType != GridDrawType.Type_Cross)
                {
                    gridSpace = 4;
                }
                else
                {
                    gridSpace = 6;
                }
            }
            get { return drawType; }
        }

        //=================================================
        //function:	Invalidate
        //description:	文持模式返化后刷新图层作图
        //calls:	  DrawGrid 绘制
        //======================================================
        public override void Invalidate()
        {
            // Holds LayerDCLock for the whole redraw so no other user of LayerDC can draw between
            // base.Invalidate and DrawGrid. The grid is drawn after base.Invalidate, so it lands
            // on whatever that call leaves in LayerDC. IsNull is cleared only after drawing ends.
            lock(LayerDCLock)
            {
                base.Invalidate();
                DrawGrid(LayerDC);
                IsNull = false;
            }
        }
        //=================================================
        //function:	CurrentUpDirectionChanged
        //description:	当前坐标系变化， 更新图层
        //======================================================
        public void CurrentUpDirectionChanged(bool northUp)
        {
            // Only records the flag and redraws nothing. NorthUpMode feeds a font argument of the
            // edge labels and decides whether projected labels get an N or E suffix, so an
            // Invalidate is needed to show it.
            NorthUpMode = northUp;
        }
        //=================================================
        //function:	DataFormat
        //description:	格式化数点格网
        //======================================================
        protected long DataFormat(long dx)
        {
            // Zero maps to 1 so the grid interval in map units is never zero. Log10 below would
            // give negative infinity for it.
            if (dx == 0)
            {
                return 1;
            }

            //定义数据格式
            int nDigits = 1 + (int)Math.Log10(dx * 1.0);
            // nDataLens holds the candidates 10^n, 5·10^(n-1), 2·10^(n-1) and 10^(n-1), where n is
            // the digit count of dx, so dx is snapped onto a 1-2-5 series. For dx = 37: n = 2,
            // giving 100, 50, 20, 10.
            long[] nDataLens = new long[4];
            nDataLens[0] = (long)(Math.Pow(10.0, nDigits));
            nDataLens[1] = 5 * (long)(Math.Pow(10.0, nDigits - 1));
            nDataLens[2] = 2 * (long)(Math.Pow(10.0, nDigits - 1));
            nDataLens[3] = (long)(Math.Pow(10.0, nDigits - 1));

            //计算数据新长度
            long nStandLen;

            // Because nDataLens[0] is a power of ten above dx, the integer division gives 0 for
            // positive dx, and nDistance starts equal to dx.
            nStandLen = dx / nDataLens[0] * nDataLens[0];

            long nDistance = dx - nStandLen;

            // The checks run in sequence rather than as else-if, but each snapped value is at or
            // above the top of the next band, so at most one of them changes nDistance. Each band
            // rounds to its nearer end, with ties going down. For 37, band [20, 50) has midpoint
            // 35, and 37 > 35 gives 50.
            if (nDistance < nDataLens[0] && nDistance >= nDataLens[1])
            {
                nDistance = nDistance > (nDataLens[0] + nDataLens[1]) / 2 ? nDataLens[0] : nDataLens[1];
            }
            if (nDistance < nDataLens[1] && nDistance >= nDataLens[2])
            {
                nDistance = nDistance > (nDataLens[1] + nDataLens[2]) / 2 ? nDataLens[1] : nDataLens[2];
            }
            if (nDistance < nDataLens[2] && nDistance >= nDataLens[3])
            {
                nDistance = nDistance > (nDataLens[2] + nDataLens[3]) / 2 ? nDataLens[2] : nDataLens[3];
            }
            if (nDistance < nDataLens[3] && nDistance >= 0)
            {
                nDistance = nDistance > nDataLens[3] / 2 ? nDataLens[3] : 0;
            }

            dx = nStandLen + nDistance;

            // For results of two or more digits, rounds to a multiple of ten, or that multiple
            // plus five when the units digit is 5 or more: 50 stays 50, and 47 would become 45.
            // Single-digit results skip this step; for example dx = 7 gives 5, because 7 is not
            // above the midpoint 7 of [5, 10).
            if (nDigits > 1)
            {
                double dTens = dx / 10.0;
                if (dTens - (long)dTens >= 0.5)
                {
                    dx = (long)dTens * 10 + 5;
                }
                else
                {
                    dx = (long)dTens * 10;
                }
            }
            return dx;
        }
        //=================================================
        //function:	DrawGrid
        //description:	绘制点格网
        //calls:	  DrawDotGrid、DrawCrossGrid 绘制
        //======================================================
        protected void DrawGrid(IntPtr hdc)
        {
            // Background mode 1 is TRANSPARENT, so labels and scale text leave the pixels behind
            // them untouched. The previous mode is restored at the end.
            int oldBkMode = WindowsAPI.GDI.SetBkMode(hdc, 1);
            //绘制格网
            GridDrawType GridType = this.drawType;
            // Type_Mix takes the cross branch. In both branches the map distance spanned by the
            // layer height is divided by gridSpace, snapped by DataFormat and converted back to
            // whole pixels. Example: a height spanning 1000 units with gridSpace 6 gives 166,
            // which DataFormat turns into 200.
            if (GridType == GridDrawType.Type_Cross || GridType == GridDrawType.Type_Mix)//十字格
            {
                Rectangle rect = new Rectangle(new Point(), LayerSize);
                double nSpace = coordLayer.GetDistance(rect.Height);
                long nSpace_new = DataFormat((long)(nSpace / gridSpace));
                //将space_new在当前的比例尺上转换成屏幕值
                int nScreenLen = (int)(Math.Round(coordLayer.GetScreenLength(nSpace_new)));

                double Angle = coordLayer.CurrentAngle;
                DrawCrossGrid(hdc, rect, nScreenLen, Angle);
                // The scale bar is drawn after the grid so it sits on top of the grid marks.
                DrawGridTip(hdc, rect, nSpace_new);
            }
            else
            {
                //绘制点格网
                Rectangle rect = new Rectangle(new Point(), LayerSize);
                double nSpace = coordLayer.GetDistance(rect.Height);
                long nSpace_new = DataFormat((long)(nSpace / gridSpace));
                //将space_new在当前的比例尺上转换成屏幕值
                int nScreenLen = (int)(Math.Round(coordLayer.GetScreenLength(nSpace_new)));

                double Angle = coordLayer.CurrentAngle;
                DrawDotGrid(hdc, rect, nScreenLen, Angle);
                DrawGridTip(hdc, rect, nSpace_new);
            }
            WindowsAPI.GDI.SetBkMode(hdc, oldBkMode);
        }
        //==========================================================
        //function:	绘制格网距离
        //==========================================================
        protected void DrawGridTip(IntPtr hdc, Rectangle rect, double space)
        {
            // nOffset is the pixel length of one grid interval. The bar is placed so it ends 280
            // pixels left of the right edge and 25 pixels below the top.
            int nOffset = (int)(Math.Round(coordLayer.GetScreenLength(space)));
            Point basePt = new Point(rect.Right - nOffset - 280, rect.Top + 25);

            //画距离标
            int pen = WindowsAPI.GDI.CreatePen(0, 4, WindowsAPI.GDI.RGB(0, 0, 0));
            // Each pen is deselected before it is deleted, because a GDI object still selected
            // into a DC must not be deleted. The font below follows the same order.
            int oldpen = WindowsAPI.GDI.SelectObject(hdc, pen);
            WindowsAPI.GDI.MoveTo(hdc, basePt.X, basePt.Y);
            WindowsAPI.GDI.LineTo(hdc, basePt.X + nOffset, basePt.Y);
            WindowsAPI.GDI.SelectObject(hdc, oldpen);
            WindowsAPI.GDI.DeleteObject(pen);

            // Thin ticks 10 pixels tall mark both ends of the bar. The right tick sits 2 pixels
            // past the bar's end.
            pen = WindowsAPI.GDI.CreatePen(0, 2, WindowsAPI.GDI.RGB(0, 0, 0));
            oldpen = WindowsAPI.GDI.SelectObject(hdc, pen);
            WindowsAPI.GDI.MoveTo(hdc, basePt.X, basePt.Y + 5);
            WindowsAPI.GDI.LineTo(hdc, basePt.X, basePt.Y - 5);
            WindowsAPI.GDI.MoveTo(hdc, basePt.X + nOffset + 2, basePt.Y + 5);
            WindowsAPI.GDI.LineTo(hdc, basePt.X + nOffset + 2, basePt.Y - 5);
            WindowsAPI.GDI.SelectObject(hdc, oldpen);
            WindowsAPI.GDI.DeleteObject(pen);

            // Sets an 18-pixel font, transparent background and left/top alignment, saving each
            // previous value so it can be restored after the two labels.
            int font = WindowsAPI.GDI.CreateFont(18, 0, 0, 0, 400, 0, 0, 0, 0, 0, 0, 0, 32, "宋体");
            int oldFont = WindowsAPI.GDI.SelectObject(hdc, font);
            int oldBkMode = WindowsAPI.GDI.SetBkMode(hdc, 1);
            int savedState = WindowsAPI.GDI.SetTextAlign(hdc, 0);

            //写合适的文本
            RECT tipRect = new RECT();
            // The 40-pixel-tall rect is centred on the bar. Flags 1|32|256 are DT_CENTER,
            // DT_SINGLELINE and DT_NOCLIP, so the distance text sits centred at the top of the
            // rect, above the bar. Adding 8 (DT_BOTTOM) places the scale text at the bottom, below
            // the bar.
            tipRect.Left = basePt.X;
            tipRect.Right = basePt.X + nOffset;
            tipRect.Top = basePt.Y - 20;
            tipRect.Bottom = basePt.Y + 20;
            // "#,#" prints whole numbers with thousands separators, so 12000 prints as "12,000".
            string tipStr = space.ToString("#,#") + "数";
            WindowsAPI.GDI.DrawText(hdc, tipStr, Collector.StringStream.GetByteCount(tipStr), ref tipRect, 1 | 32 | 256);
            string scaleStr = coordLayer.CurrentScale.ToString();
            WindowsAPI.GDI.DrawText(hdc, scaleStr, Collector.StringStream.GetByteCount(scaleStr), ref tipRect, 1 | 8 | 32 | 256);

            WindowsAPI.GDI.SetBkMode(hdc, oldBkMode);
            WindowsAPI.GDI.SetTextAlign(hdc, savedState);
            WindowsAPI.GDI.SelectObject(hdc, oldFont);
            WindowsAPI.GDI.DeleteObject(font);
        }
        //=================================================
        //function:	DrawDotGrid
        //description:	绘制点格网
        //======================================================
        protected void DrawDotGrid(IntPtr hdc, Rectangle clientRect, int space, double angle)
        {
            // Style 2 with width 0 is a one-pixel PS_DOT pen, which gives the dotted grid lines.
            int uhPen = WindowsAPI.GDI.CreatePen(2, 0, WindowsAPI.GDI.RGB(7, 7, 7));
            int oldpen = WindowsAPI.GDI.SelectObject(hdc, uhPen);
            //绘制格网
            double sinValue = Math.Sin(Math.PI - angle);
            // Points are rotated about the top-left corner (0,0) by π - angle, using x·cos - y·sin
            // and x·sin + y·cos. XOffSet and YOffSet are turned into that same frame so the grid
            // moves with the panned map.
            double cosValue = Math.Cos(Math.PI - angle);
            double screenOffsetX = XOffSet * cosValue + YOffSet * sinValue;
            double screenOffsetY = YOffSet * cosValue - XOffSet * sinValue;

            // Lines are laid out in an unrotated frame running from -3 to +3 times the client
            // size, six screens across, so that after any rotation about the corner they still
            // cover the rect. With Height 600 and space 100 this gives 36, and the inclusive loop
            // draws 37 lines.
            int nLineNumPerScreenY = clientRect.Height * 6 / space;
            for (int j = 0; j <= nLineNumPerScreenY; j++)//y方向
            {
                //横线
                int nYOffset = (int)(-3 * clientRect.Height + screenOffsetY % space + j * space);
                // The rotated offset is reduced modulo space, so only its phase shifts the lines.
                // C# % on doubles keeps the dividend's sign, so the shift lies between -space and
                // space.
                Point pt1 = new Point(-3 * clientRect.Width, nYOffset);
                Point pt2 = new Point(3 * clientRect.Width, nYOffset);
                Point newPt1 = new Point((int)(pt1.X * cosValue - pt1.Y * sinValue), (int)(pt1.X * sinValue + pt1.Y * cosValue));
                Point newPt2 = new Point((int)(pt2.X * cosValue - pt2.Y * sinValue), (int)(pt2.X * sinValue + pt2.Y * cosValue));
                //传到截性函数中截性直线
                Collector.AreaClip.Cohen_SuntherLand(ref newPt1, ref newPt2, clientRect);
                // The clip call has replaced both endpoints by reference with the part of the line
                // inside clientRect, and only that part is drawn.
                WindowsAPI.GDI.MoveTo(hdc, newPt1.X, newPt1.Y);
                WindowsAPI.GDI.LineTo(hdc, newPt2.X, newPt2.Y);

                // Labels go only where a clipped end lies on the left edge (X == 0) or the bottom
                // edge (Y == Height). That end is passed first and the other end second, so the
                // text can be aligned toward the line. Rectangle.Contains excludes the bottom and
                // right edges, so an end with Y == Height passes this test only through the other
                // end.
                if (clientRect.Contains(newPt1) || clientRect.Contains(newPt2))
                {
                    //横线左侧的BL文字，直接写在边框上
                    if (newPt1.X == 0)
                    {
                        DrawLatText(hdc, clientRect, newPt1, newPt2, angle);
                    }
                    if (newPt2.X == 0)
                    {
                        DrawLatText(hdc, clientRect, newPt2, newPt1, angle);
                    }
                    if (newPt1.Y == clientRect.Height)
                    {
                        DrawLatText(hdc, clientRect, newPt1, newPt2, angle);
                    }
                    if (newPt2.Y == clientRect.Height)
                    {
                        DrawLatText(hdc, clientRect, newPt2, newPt1, angle);
                    }
                }
            }

            // Vertical lines use the same six-screen span along X, giving Width*6/space + 1 of
            // them, and are labelled through DrawLongText instead.
            int nLineNumPerScreenX = clientRect.Width * 6 / space;
            for (int i = 0; i <= nLineNumPerScreenX; i++)//x方向
            {
                //竖线
                int nXOffset = (int)(-3 * clientRect.Width + screenOffsetX % space + i * space);
                Point pt1 = new Point(nXOffset, -3 * clientRect.Height);
                Point pt2 = new Point(nXOffset, 3 * clientRect.Height);
                Point newPt1 = new Point((int)(pt1.X * cosValue - pt1.Y * sinValue), (int)(pt1.X * sinValue + pt1.Y * cosValue));
                Point newPt2 = new Point((int)(pt2.X * cosValue - pt2.Y * sinValue), (int)(pt2.X * sinValue + pt2.Y * cosValue));
                Collector.AreaClip.Cohen_SuntherLand(ref newPt1, ref newPt2, clientRect);
                WindowsAPI.GDI.MoveTo(hdc, newPt1.X, newPt1.Y);
                WindowsAPI.GDI.LineTo(hdc, newPt2.X, newPt2.Y);

                if (clientRect.Contains(newPt1) || clientRect.Contains(newPt2))
                {
                    //竖线端的空间文字，直接写在边框上
                    if (newPt1.X == 0)
                    {
                        DrawLongText(hdc, clientRect, newPt1, newPt2, angle);
                    }
                    if (newPt2.X == 0)
                    {
                        DrawLongText(hdc, clientRect, newPt2, newPt1, angle);
                    }
                    if (newPt1.Y == clientRect.Height)
                    {
                        DrawLongText(hdc, clientRect, newPt1, newPt2, angle);
                    }
                    if (newPt2.Y == clientRect.Height)
                    {
                        DrawLongText(hdc, clientRect, newPt2, newPt1, angle);
                    }
                }
            }
            // The old pen is reselected before the dotted pen is deleted.
            WindowsAPI.GDI.SelectObject(hdc, oldpen);
            WindowsAPI.GDI.DeleteObject(uhPen);
        }

        //=================================================
        //function:	DrawCrossGrid
        //description:	绘制十字格网
        //======================================================
        protected void DrawCrossGrid(IntPtr hdc, Rectangle clientRect, int space, double angle)
        {
            // A single solid pen of minimum width draws every cross arm.
            int penBlack = WindowsAPI.GDI.CreatePen(0, 0, WindowsAPI.GDI.RGB(Color.Black.R, Color.Black.G, Color.Black.B));
            int oldpen = WindowsAPI.GDI.SelectObject(hdc, penBlack);

            //绘制格网
            double sinValue = Math.Sin(Math.PI - angle);
            double cosValue = Math.Cos(Math.PI - angle);
            // The sign arrangement of this rotated pan offset matches the one in DrawDotGrid.
            double screenOffsetX = XOffSet * cosValue + YOffSet * sinValue;
            double screenOffsetY = YOffSet * cosValue - XOffSet * sinValue;
            // Every intersection of the same six-screen lattice gets a plus mark whose arms reach
            // 4 pixels each way before rotation. An 800×600 rect at space 100 draws 49 × 37 = 1813
            // crosses. These marks are not clipped and carry no labels.
            for (int j = 0; j <= clientRect.Height * 6 / space; j++)
            {
                int nYOffset = (int)(-3 * clientRect.Height + screenOffsetY % space + j * space);
                for (int i = 0; i <= clientRect.Width * 6 / space; i++)
                {
                    int nXOffset = (int)(-3 * clientRect.Width + screenOffsetX % space + i * space);
                    //水平线
                    Point pt1 = new Point(nXOffset - 4, nYOffset);
                    Point pt2 = new Point(nXOffset + 4, nYOffset);
                    Point newPt1 = new Point((int)(pt1.X * cosValue - pt1.Y * sinValue), (int)(pt1.X * sinValue + pt1.Y * cosValue));
                    Point newPt2 = new Point((int)(pt2.X * cosValue - pt2.Y * sinValue), (int)(pt2.X * sinValue + pt2.Y * cosValue));
                    WindowsAPI.GDI.MoveTo(hdc, newPt1.X, newPt1.Y);
                    WindowsAPI.GDI.LineTo(hdc, newPt2.X, newPt2.Y);

                    //垂直线
                    pt1 = new Point(nXOffset, nYOffset - 4);
                    pt2 = new Point(nXOffset, nYOffset + 4);
                    newPt1 = new Point((int)(pt1.X * cosValue - pt1.Y * sinValue), (int)(pt1.X * sinValue + pt1.Y * cosValue));
                    newPt2 = new Point((int)(pt2.X * cosValue - pt2.Y * sinValue), (int)(pt2.X * sinValue + pt2.Y * cosValue));
                    WindowsAPI.GDI.MoveTo(hdc, newPt1.X, newPt1.Y);
                    WindowsAPI.GDI.LineTo(hdc, newPt2.X, newPt2.Y);
                }
            }
            WindowsAPI.GDI.SelectObject(hdc, oldpen);
            WindowsAPI.GDI.DeleteObject(penBlack);
        }

        //=================================================
        //function:	DrawLatText
        //======================================================
        protected void DrawLatText(IntPtr hdc, Rectangle clientRect, Point pt1, Point pt2, double angle)
        {
            // Returns before any GDI object is created, so with labels disabled the DC is left
            // untouched.
            if (enableCoordText == false)
            {
                return;
            }
            int nStyle;
            // Escapement is in tenths of a degree: the angle truncated to whole degrees, times
            // ten, wrapped below 1800. A 30-degree rotation gives 300, and 180 degrees wraps to 0.
            // The argument before 32 switches between 0 and 8 with NorthUpMode.
            int font = WindowsAPI.GDI.CreateFont(15, 0, (int)(180 * angle / Math.PI) * 10 % 1800, 0, 400, 0, 0, 0, 0, 0, 0,
            NorthUpMode ? (byte)(0) : (byte)(8), 32, "宋体");
            string strValue;
            double lat = 0, lng = 0;

            int oldFont = WindowsAPI.GDI.SelectObject(hdc, font);

            nStyle = WindowsAPI.GDI.SetTextAlign(hdc, 0);
            // pt1 is the endpoint on the edge. ScreenToCoord turns it into a PointXY whose dNorth
            // and dEast feed the label.
            PointXY pt = coordLayer.ScreenToCoord(pt1);
            strValue = "";

            // WGS84 labels format dNorth as degrees with flag true, then append N or S by its
            // sign. Otherwise BLtoxy converts dNorth and dEast, only lat is printed, "#,#" drops
            // its decimals (a zero prints as nothing), and N is added only when not north-up.
            if (coordType == GridCoordType.TYPE_WGS84_DEGREE)
            {
                strValue = ToFormatCoord(pt.dNorth, HCollector.DataSturct.CoordUnits.DEGREE, true);
                strValue += pt.dNorth >= 0 ? "N" : "S";
            }
            else
            {
                HCollector.DataSturct.TalsaTecSys.CurrentCoord.BLtoxy(pt.dNorth, pt.dEast, ref lat, ref lng);
                strValue = lat.ToString("#,#");
                if (!NorthUpMode)
                {
                    strValue += "N";
                }
            }

            // On the left edge the text starts at x = 0. It hangs below the point (0, TA_TOP) when
            // the other end is higher on screen, and sits above it (8, TA_BOTTOM) otherwise. The
            // bottom edge compares X the same way. At the corner (0, Height) both branches run.
            if (pt1.X == 0)
            {
                nStyle = WindowsAPI.GDI.SetTextAlign(hdc, pt1.Y > pt2.Y ? 0 : 8);
                WindowsAPI.GDI.TextOut(hdc, 0, pt1.Y, strValue, strValue.Length);
            }
            if (pt1.Y == clientRect.Height)
            {
                nStyle = WindowsAPI.GDI.SetTextAlign(hdc, pt1.X > pt2.X ? 0 : 8);
                WindowsAPI.GDI.TextOut(hdc, pt1.X, pt1.Y, strValue, strValue.Length);
            }
            WindowsAPI.GDI.SetTextAlign(hdc, nStyle);

            // The font is deselected before it is deleted.
            WindowsAPI.GDI.SelectObject(hdc, oldFont);
            WindowsAPI.GDI.DeleteObject(font);
        }
        //=================================================
        //function:	DrawLongText
        //======================================================
        protected void DrawLongText(IntPtr hdc, Rectangle clientRect, Point pt1, Point pt2, double angle)
        {
            if (enableCoordText == false)
            {
                return;
            }
            int nStyle;
            // Adding 900 turns the text a further 90 degrees, so on an unrotated map it reads
            // upward along the vertical lines. Unlike DrawLatText, alignment starts as TA_BOTTOM
            // (8).
            int font = WindowsAPI.GDI.CreateFont(15, 0, (900 + (int)(180 * angle / Math.PI) * 10) % 1800, 0, 400, 0, 0, 0, 0, 0, 0,
            (byte)(NorthUpMode ? 0 : 8), 32, "宋体");
            string strValue;
            double lat = 0, lng = 0;

            int oldFont = WindowsAPI.GDI.SelectObject(hdc, font);

            nStyle = WindowsAPI.GDI.SetTextAlign(hdc, 8);
            PointXY pt = coordLayer.ScreenToCoord(pt1);
            strValue = "";

            // WGS84 labels format dEast with flag false, then append E or W by its sign. The
            // projected branch prints lng rather than lat and adds E only when not north-up.
            if (coordType == GridCoordType.TYPE_WGS84_DEGREE)
            {
                strValue = ToFormatCoord(pt.dEast, HCollector.DataSturct.CoordUnits.DEGREE, false);
                strValue += pt.dEast >= 0 ? "E" : "W";
            }
            else
            {
                HCollector.DataSturct.TalsaTecSys.CurrentCoord.BLtoxy(pt.dNorth, pt.dEast, ref lat, ref lng);
                strValue = lng.ToString("#,#");
                if (!NorthUpMode)
                {
                    strValue += "E";
                }
            }

            // Alignment follows the same rule as the latitude labels: the end on the edge is
            // compared with the other end to choose TA_TOP or TA_BOTTOM.
            if (pt1.X == 0)
            {
                nStyle = WindowsAPI.GDI.SetTextAlign(hdc, pt1.Y > pt2.Y ? 0 : 8);
                WindowsAPI.GDI.TextOut(hdc, 0, pt1.Y, strValue, strValue.Length);
            }
            if (pt1.Y == clientRect.Height)
            {
                nStyle = WindowsAPI.GDI.SetTextAlign(hdc, pt1.X > pt2.X ? 0 : 8);
                WindowsAPI.GDI.TextOut(hdc, pt1.X, pt1.Y, strValue, strValue.Length);
            }
            WindowsAPI.GDI.SetTextAlign(hdc, nStyle);

            WindowsAPI.GDI.SelectObject(hdc, oldFont);
            WindowsAPI.GDI.DeleteObject(font);
        }
        /// <summary>
        /// The sign is taken before Abs and appears only as the suffix: flag true gives a fixed
        /// prefix with S or N, and false gives W or E. Rounding to 10 decimals strips floating
        /// noise before the value is split into parts.
        /// </summary>
        public string ToFormatCoord(double value, HCollector.DataSturct.CoordUnits unit, bool flag)
        {
            int d, m;
            double s;
            bool isNagtive = value < 0;

            value = Math.Abs(value);
            value = Math.Round(value, 10);
            if (unit == HCollector.DataSturct.CoordUnits.DEGREE_MINUTE)
            {
                // Whole degrees plus decimal minutes. Minutes that round to 60 at 8 decimals carry
                // into the degrees and reset to 0. Minutes use default double formatting.
                d = (int)value;
                double dm = (value - d) * 60;
                if (Math.Round(dm, 8) >= 60)
                {
                    d++;
                    dm = 0;
                }
                if (flag)
                {
                    return "纬" + d.ToString() + "度" + dm.ToString() + "分" + (isNagtive ? "S" : "N");
                }
                else
                {
                    return d.ToString() + "度" + dm.ToString() + "分" + (isNagtive ? "W" : "E");
                }
            }
            else if (unit == HCollector.DataSturct.CoordUnits.DEGREE_MINUTE_SECOND)
            {
                // Example: 12.5 with flag false gives d 12, m 30, s 0, formatted as "12度30分00秒E".
                // Seconds that round to 60 carry into minutes, and minutes that reach 60 carry
                // into degrees.
                d = (int)value;
                m = (int)((value - d) * 60);
                s = ((value - d) * 60 - m) * 60;
                if (Math.Round(s, 5) >= 60)
                {
                    m++;
                    s = 0;
                }
                if (m >= 60)
                {
                    d++;
                    m = 0;
                }
                if (flag)
                {
                    return "纬" + d.ToString() + "度" + m.ToString("00") + "分" + s.ToString("00.###") + "秒"
                        + (isNagtive ? "S" : "N");
                }
                else
                {
                    return d.ToString() + "度" + m.ToString("00") + "分" + s.ToString("00.###") + "秒"
                       + (isNagtive ? "W" : "E");
                }
            }
            else
            {
                // DEGREE and any other unit land here. "#,#.########" keeps up to eight decimals
                // with thousands separators and no forced leading zero, so 0.5 prints as ".5" and
                // 116.25 as "116.25".
                if (flag)
                {
                    return "纬" + value.ToString("#,#.########") + "度" + (isNagtive ? "S" : "N");
                }
                else
                {
                    return value.ToString("#,#.########") + "度" + (isNagtive ? "W" : "E");
                }
            }

        }
    }
}
