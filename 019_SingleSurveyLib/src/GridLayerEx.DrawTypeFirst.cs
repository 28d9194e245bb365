/*
 * Draws a map grid layer onto a GDI device context: rotated dashed lines or crosses, a scale bar
 * showing the ground distance per grid step and the map scale, and optional coordinate labels on
 * the left and bottom edges. Invalidate is the entry point. Under LayerDCLock it runs the base
 * redraw and then DrawGrid on LayerDC. DrawGrid takes the ground distance across the view height
 * from coordLayer, divides it by gridSpace (set through DrawType) and rounds it to a tidy value
 * with DataFormat. It converts that value back to a pixel step and passes the step and
 * coordLayer.CurrentAngle to a grid routine and to the scale bar. Labels map a screen point back
 * through coordLayer.ScreenToCoord and format it with ToFormatCoord or
 * TalsaTecSys.CurrentCoord.BLtoxy, depending on coordType; most routines select their own pen or
 * font, then reselect the earlier object and delete theirs.
 */
using System;
using WindowsAPI;
using System.Drawing;
using Collector;
using HCollector.DataSturct;
using System.Runtime.CompilerServices;

namespace SingleSurveyLib
{
    public partial class GridLayerEx : ChartLayer
    {
        /// <summary>
        /// 设置网格模式
        /// </summary>
        public GridDrawType DrawType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Setting the mode also sets gridSpace, the number of grid steps DrawGrid fits
                // into the view height: 6 for crosses and 4 for any other mode, so the cross grid
                // gets a smaller step.
                drawType = value;
                switch (drawType)
                {
                    case GridDrawType.Type_Cross:
                        {
                            gridSpace = 6;
                        }
                        break;
                    default:
                        {
                            gridSpace = 4;
                        }
                        break;
                }

            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return drawType;
            }
        }

        /// <summary>
        /// 设置/获取显示坐标值
        /// </summary>
        public bool EnableCoordText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                enableCoordText = value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return enableCoordText;
            }
        }

        /// <summary>
        /// 获取/设置坐标格式
        /// </summary>
        public GridCoordType CoordType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                coordType = value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return coordType;
            }
        }

        /// <summary>
        /// 刷新视图
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Invalidate()
        {
            // The lock keeps other users of LayerDC out while the whole redraw runs. The grid is
            // drawn after base.Invalidate so it lands on top of whatever that call puts on
            // LayerDC, and IsNull is cleared only once the grid is drawn.
            lock (LayerDCLock)
            {
                base.Invalidate();
                DrawGrid(LayerDC);
                IsNull = false;
            }
        }

        /// <summary>
        /// 导航视图上下地图方向改变,刷新视图
        /// </summary>
        /// <param name="northUp"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CurrentUpDirectionChanged(bool northUp)
        {
            // Only stores the mode and redraws nothing, so label fonts and the E/N suffixes change
            // on the next Invalidate.
            NorthUpMode = northUp;
        }

        /// <summary>
        /// 将距离格式化
        /// </summary>
        /// <param name="dx"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected long DataFormat(long dx)
        {
            // Zero maps to 1, so the grid step distance handed back is never zero.
            if (dx == 0)
            {
                return 1;
            }

            // long_Less is the digit count n of dx: 37 gives 1+1=2 and 140 gives 3. SpaceValue
            // then holds 10^n, 5·10^(n-1), 2·10^(n-1) and 10^(n-1), for example 100, 50, 20 and 10
            // when n is 2.
            int long_Less = 1 + (int)Math.Log10(dx * 1.0);
            long[] SpaceValue = new long[4];//临界值
            //整数处理
            SpaceValue[0] = (long)Math.Pow(10, long_Less);
            SpaceValue[1] = (5) * (long)Math.Pow(10, long_Less - 1);
            SpaceValue[2] = (2) * (long)Math.Pow(10, long_Less - 1);
            SpaceValue[3] = (long)Math.Pow(10, long_Less - 1);

            long x = 0;
            // result is the whole multiple of SpaceValue[0] in dx and x is the remainder. Because
            // dx has n digits and SpaceValue[0] is 10^n, result is normally 0 and x is dx itself.
            long result = dx / SpaceValue[0] * SpaceValue[0];
            x = dx - result;

            // The ladder snaps x to the nearer of its two bracketing values, with ties going to
            // the smaller one. 37 lies between 20 and 50 (integer midpoint 35), so it becomes 50.
            // 140 lies between 100 and 200 (midpoint 150), so it becomes 100. With n=1, 3 stays 2
            // because the midpoint (5+2)/2 is 3, while 4 becomes 5.
            if (x >= SpaceValue[0])
            {
            }
            else if (x >= SpaceValue[1])
            {
                if (x <= (SpaceValue[0] + SpaceValue[1]) / 2)
                {
                    x = SpaceValue[1];
                }
                else
                {
                    x = SpaceValue[0];
                }
            }
            else if (x >= SpaceValue[2])
            {
                if (x <= (SpaceValue[1] + SpaceValue[2]) / 2)
                {
                    x = SpaceValue[2];
                }
                else
                {
                    x = SpaceValue[1];
                }
            }
            else if (x >= SpaceValue[3])
            {
                if (x <= (SpaceValue[2] + SpaceValue[3]) / 2)
                {
                    x = SpaceValue[3];
                }
                else
                {
                    x = SpaceValue[2];
                }
            }
            else if (x >= 0)
            {
                if (x <= SpaceValue[3] / 2)
                {
                    x = 0;
                }
                else
                {
                    x = SpaceValue[3];
                }
            }
            dx = x + result;

            //小数处理
            if (long_Less > 1)
            {
                // For two or more digits, the value is cut to a multiple of ten, plus 5 when the
                // units digit is 5 or more. The snapped values above already end in 0 in that
                // case, so 50 stays 50.
                if (dx / 10.0 - (long)(dx / 10.0) >= 0.5)
                {
                    dx = ((long)(dx / 10.0)) * 10 + 5;
                }
                else
                {
                    dx = ((long)(dx / 10.0)) * 10;
                }
            }

            return dx;
        }

        /// <summary>
        /// 绘制网格
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void DrawGrid(IntPtr hdc)
        {
            // The background mode is set to 1 and restored at the end; DrawGridTip sets and
            // restores the same mode again for its text.
            int oldBkMode = GDI.SetBkMode(hdc, 1);
            Rectangle clientRect = new Rectangle(new Point(0, 0), LayerSize);

            // For example, if GetDistance reports 1480 over the view height and gridSpace is 4,
            // then 370 goes to DataFormat and comes back as 500. The long cast drops fractions, so
            // a step under 1 becomes 0 and then 1.
            double distance = DataFormat((long)(coordLayer.GetDistance(clientRect.Height) / gridSpace));
            double space = coordLayer.GetScreenLength(distance);
            // The grid routines divide the view size by this pixel step, so a step that rounds to
            // 0 pixels makes their integer division throw DivideByZeroException.
            int dSpace = (int)Math.Round(space);
            //获取地图方向
            if (drawType == GridDrawType.Type_Dot)
            {
                // Dot mode draws lines and every other mode draws crosses. The scale bar gets the
                // tidy distance, not the rounded pixel step, so its label shows the snapped value.
                DrawDotGrid(hdc, clientRect, dSpace, coordLayer.CurrentAngle);
            }
            else
            {
                DrawCrossGrid(hdc, clientRect, dSpace, coordLayer.CurrentAngle);
            }
            DrawGridTip(hdc, clientRect, distance);
            GDI.SetBkMode(hdc, oldBkMode);
        }

        /// <summary>
        /// 绘画标尺
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void DrawGridTip(IntPtr hdc, Rectangle rect, double space)
        {
            //距离格式
            int ixmStringLength = (int)Math.Round(coordLayer.GetScreenLength(space));
            // The bar is one grid step long in pixels. Its right end sits 280 px in from the right
            // edge, and it runs 25 px below the top.
            Point point = new Point(rect.Right - ixmStringLength - 280, rect.Top + 25);
            // A 4-px pen draws the bar. A 2-px pen then draws 10-px ticks at both ends, with the
            // right tick placed 2 px past the bar's end.
            int penBLACK1_1 = GDI.CreatePen(0, 4, GDI.RGB(0, 0, 0));
            int penOld = GDI.SelectObject(hdc, penBLACK1_1);
            GDI.MoveTo(hdc, point.X, point.Y);
            GDI.LineTo(hdc, point.X + ixmStringLength, point.Y);
            GDI.SelectObject(hdc, penOld);
            GDI.DeleteObject(penBLACK1_1);

            penBLACK1_1 = GDI.CreatePen(0, 2, GDI.RGB(0, 0, 0));
            penOld = GDI.SelectObject(hdc, penBLACK1_1);
            GDI.MoveTo(hdc, point.X, point.Y + 5);
            GDI.LineTo(hdc, point.X, point.Y - 5);
            GDI.MoveTo(hdc, point.X + ixmStringLength + 2, point.Y + 5);
            GDI.LineTo(hdc, point.X + ixmStringLength + 2, point.Y - 5);
            GDI.SelectObject(hdc, penOld);
            GDI.DeleteObject(penBLACK1_1);

            int height = GDI.CreateFont(18, 0, 0, 0, 400, 0, 0, 0, 0, 0, 0, 0, 32, "宋体");
            int hfont = GDI.SelectObject(hdc, height);
            int oldBkMode = GDI.SetBkMode(hdc, 1);
            int oldTextAlign = GDI.SetTextAlign(hdc, 0);
            //绘制网格标尺
            int nHeight = 20;
            // One rectangle, as wide as the bar and reaching 20 px above and below it, receives
            // both strings; they differ only in the DrawText format value (289 for the distance,
            // 297 for the scale).
            WindowsAPI.RECT rt = new WindowsAPI.RECT();
            rt.Left = point.X;
            rt.Right = point.X + ixmStringLength;
            rt.Top = point.Y - nHeight;
            rt.Bottom = point.Y + nHeight;
            //拼接距离字符串
            string strDistance = space.ToString("0.0") + "米";
            GDI.DrawText(hdc, strDistance, StringStream.GetByteCount(strDistance), ref rt, 289);
            string fxStr1 = ":1" + coordLayer.CurrentScale.ToString();
            GDI.DrawText(hdc, fxStr1, StringStream.GetByteCount(fxStr1), ref rt, 297);
            // Mode, alignment and font are put back before the created font is deleted, so it is
            // no longer selected when freed.
            GDI.SetBkMode(hdc, oldBkMode);
            GDI.SetTextAlign(hdc, oldTextAlign);
            GDI.SelectObject(hdc, hfont);
            GDI.DeleteObject(height);
            return;
        }

        /// <summary>
        /// 画虚线网格
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void DrawDotGrid(IntPtr hdc, Rectangle clientRect, int space, double angle)
        {
            int penColor = GDI.CreatePen(2, 0, GDI.RGB(0x07, 0x07, 0x07));
            int penOld = GDI.SelectObject(hdc, penColor);

            // Points are rotated about the screen origin (top-left corner) by π−angle, using
            // x·cos−y·sin and x·sin+y·cos. An angle of π leaves points unrotated; an angle of 0
            // turns them half a turn, negating both coordinates.
            double sinA = Math.Sin(Math.PI - angle);
            double cosA = Math.Cos(Math.PI - angle);

            // The pan offset is rotated into the same frame. Taken modulo space below, it moves
            // the lines with panning but never by more than one step.
            double xShift = XOffSet * cosA + YOffSet * sinA;
            double yShift = YOffSet * cosA - XOffSet * sinA;

            // Lines are laid in an unrotated band from −3 to +3 times the view size so that, after
            // rotation about the corner, they still cover the view. For example, Height 400 and
            // space 50 give 400·6/50 = 48, so 49 horizontal lines from about −1200 to +1200.
            for (int i = 0; i <= clientRect.Height * 6 / space; i++)
            {
                int yStart = (int)(-3 * clientRect.Height + yShift % space + i * space);
                Point pt1 = new Point(-3 * clientRect.Width, yStart);
                Point pt2 = new Point(clientRect.Width * 3, yStart);

                Point pos11 = new Point((int)(pt1.X * cosA - pt1.Y * sinA), (int)(pt1.X * sinA + pt1.Y * cosA));
                Point pos12 = new Point((int)(pt2.X * cosA - pt2.Y * sinA), (int)(pt2.X * sinA + pt2.Y * cosA));
                // The clip call adjusts both endpoints by reference against clientRect before
                // drawing, so the label tests below see the clipped points.
                AreaClip.Cohen_SuntherLand(ref pos11, ref pos12, clientRect);
                GDI.MoveTo(hdc, pos11.X, pos11.Y);
                GDI.LineTo(hdc, pos12.X, pos12.Y);

                // Rectangle.Contains excludes the bottom and right edges, so an endpoint with Y
                // equal to Height only passes through the other endpoint. A label goes at each
                // endpoint on the left edge or the bottom edge, with that endpoint passed first
                // and the other endpoint giving the line's direction. A corner endpoint can match
                // two tests and be labelled twice.
                if (clientRect.Contains(pos11) || clientRect.Contains(pos12))
                {
                    if (pos11.X == 0)
                    {
                        DrawLatText(hdc, clientRect, pos11, pos12, angle);
                    }
                    if (pos12.X == 0)
                    {
                        DrawLatText(hdc, clientRect, pos12, pos11, angle);
                    }
                    if (pos11.Y == clientRect.Height)
                    {
                        DrawLatText(hdc, clientRect, pos11, pos12, angle);
                    }
                    if (pos12.Y == clientRect.Height)
                    {
                        DrawLatText(hdc, clientRect, pos12, pos11, angle);
                    }
                }
            }

            // Vertical lines repeat the same scheme using xShift and the width, and DrawLongText
            // labels them.
            for (int j = 0; j <= clientRect.Width * 6 / space; j++)
            {
                int xStart = (int)(-3 * clientRect.Width + xShift % space + j * space);
                Point pt1 = new Point(xStart, -3 * clientRect.Height);
                Point pt2 = new Point(xStart, 3 * clientRect.Height);

                Point pos11 = new Point((int)(pt1.X * cosA - pt1.Y * sinA), (int)(pt1.X * sinA + pt1.Y * cosA));
                Point pos12 = new Point((int)(pt2.X * cosA - pt2.Y * sinA), (int)(pt2.X * sinA + pt2.Y * cosA));
                AreaClip.Cohen_SuntherLand(ref pos11, ref pos12, clientRect);
                GDI.MoveTo(hdc, pos11.X, pos11.Y);
                GDI.LineTo(hdc, pos12.X, pos12.Y);

                if (clientRect.Contains(pos11) || clientRect.Contains(pos12))
                {
                    if (pos11.X == 0)
                    {
                        DrawLongText(hdc, clientRect, pos11, pos12, angle);
                    }
                    if (pos12.X == 0)
                    {
                        DrawLongText(hdc, clientRect, pos12, pos11, angle);
                    }
                    if (pos11.Y == clientRect.Height)
                    {
                        DrawLongText(hdc, clientRect, pos11, pos12, angle);
                    }
                    if (pos12.Y == clientRect.Height)
                    {
                        DrawLongText(hdc, clientRect, pos12, pos11, angle);
                    }
                }
            }
            // The old pen is reselected before the created pen is deleted.
            GDI.SelectObject(hdc, penOld);
            GDI.DeleteObject(penColor);
            return;
        }

        /// <summary>
        /// 画交叉网格
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void DrawCrossGrid(IntPtr hdc, Rectangle clientRect, int space, double angle)
        {
            // One pen draws every cross. It is reselected away and deleted after both loops.
            int cxLine = GDI.CreatePen(0, 0, GDI.RGB(Color.Black.R, Color.Black.G, Color.Black.B));
            int penOld = GDI.SelectObject(hdc, cxLine);

            double sinA = Math.Sin(Math.PI - angle);
            double cosA = Math.Cos(Math.PI - angle);

            // The pan offset is rotated into the grid frame, as in the dot grid.
            double xShift = XOffSet * cosA + YOffSet * sinA;
            double yShift = YOffSet * cosA - XOffSet * sinA;

            // The crosses are laid out from −3 to +3 times the view size, 6·Height/space rows and
            // 6·Width/space columns. Each cross has 4 px arms before rotation, and it is
            // not clipped.
            for (int i = 0; i <= clientRect.Height * 6 / space; i++)
            {
                int yOffset = (int)(-3 * clientRect.Height + yShift % space + i * space);
                // Each cross is two rotated strokes, and the count grows with both loops. For
                // example, a 400×600 view with space 50 gives 49 rows by 73 columns, 3577 crosses,
                // most of them off-screen.
                for (int j = 0; j <= clientRect.Width * 6 / space; j++)
                {
                    int xOffset = (int)(-3 * clientRect.Width + xShift % space + j * space);

                    Point pt1 = new Point(xOffset - 4, yOffset);
                    Point pt2 = new Point(xOffset + 4, yOffset);
                    Point pos11 = new Point((int)(pt1.X * cosA - pt1.Y * sinA), (int)(pt1.X * sinA + pt1.Y * cosA));
                    Point pos12 = new Point((int)(pt2.X * cosA - pt2.Y * sinA), (int)(pt2.X * sinA + pt2.Y * cosA));
                    GDI.MoveTo(hdc, pos11.X, pos11.Y);
                    GDI.LineTo(hdc, pos12.X, pos12.Y);

                    pt1 = new Point(xOffset, yOffset - 4);
                    pt2 = new Point(xOffset, yOffset + 4);
                    pos11 = new Point((int)(pt1.X * cosA - pt1.Y * sinA), (int)(pt1.X * sinA + pt1.Y * cosA));
                    pos12 = new Point((int)(pt2.X * cosA - pt2.Y * sinA), (int)(pt2.X * sinA + pt2.Y * cosA));
                    GDI.MoveTo(hdc, pos11.X, pos11.Y);
                    GDI.LineTo(hdc, pos12.X, pos12.Y);
                }
            }

            GDI.SelectObject(hdc, penOld);
            GDI.DeleteObject(cxLine);
        }

        /// <summary>
        /// 画端点网格
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawCrossGrid(IntPtr hdc, Rectangle clientRect, int space)
        {
            int cxLine = GDI.CreatePen(0, 0, GDI.RGB(Color.Black.R, Color.Black.G, Color.Black.B));
            int oldPen = GDI.SelectObject(hdc, cxLine);

            // This grid is unrotated and starts at the rectangle's top-left corner plus the offset
            // remainder. The offset is cast to int before %, and a negative offset gives a
            // negative remainder in C#, which starts the grid above or left of the edge. Rows and
            // columns run from 0 to size/space inclusive.
            for (int k = 0; k <= clientRect.Height / space; k++)
            {
                int y = clientRect.Top + (int)YOffSet % space + k * space;
                for (int j = 0; j <= clientRect.Width / space; j++)
                {
                    int x = clientRect.Left + (int)XOffSet % space + j * space;
                    GDI.MoveTo(hdc, x - 4, y);
                    // GDI LineTo stops one pixel short of its end point, so x+5 gives arms
                    // reaching x+4, matching x−4. DrawLongText runs once per cross, so each column
                    // label is redrawn on every row, while DrawLatText runs once per row.
                    GDI.LineTo(hdc, x + 5, y);
                    GDI.MoveTo(hdc, x, y - 4);
                    GDI.LineTo(hdc, x, y + 5);
                    // 端点网格坐标
                    DrawLongText(hdc, clientRect, x);
                }
                DrawLatText(hdc, clientRect, y);
            }

            GDI.SelectObject(hdc, oldPen);
            GDI.DeleteObject(cxLine);
        }

        /// <summary>
        /// 画直线虚线网格
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawDotGrid(IntPtr hdc, Rectangle clientRect, int space)
        {
            int penColor = GDI.CreatePen(2, 0, GDI.RGB(0x07, 0x07, 0x07));
            int penOld = GDI.SelectObject(hdc, penColor);

            // Each horizontal line spans the full rectangle and gets a label at the left edge.
            for (int k = 0; k <= clientRect.Height / space; k++)
            {
                int y = clientRect.Top + (int)YOffSet % space + k * space;
                GDI.MoveTo(hdc, clientRect.Left, y);
                GDI.LineTo(hdc, clientRect.Right, y);
                DrawLatText(hdc, clientRect, y);
            }

            // Columns start at j=1, so the line at the bare offset remainder is not drawn; each
            // drawn column gets a label at the bottom.
            for (int j = 1; j <= clientRect.Width / space; j++)
            {
                int x = clientRect.Left + (int)XOffSet % space + j * space;
                GDI.MoveTo(hdc, x, clientRect.Top);
                GDI.LineTo(hdc, x, clientRect.Bottom);
                DrawLongText(hdc, clientRect, x);
            }

            GDI.SelectObject(hdc, penOld);
            GDI.DeleteObject(penColor);
        }

        /// <summary>
        /// 绘画纬坐标值
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void DrawLatText(IntPtr hdc, Rectangle clientRect, System.Drawing.Point pt1, System.Drawing.Point pt2, double angle)
        {
            // Nothing is created or drawn while coordinate text is off.
            if (!enableCoordText)
            {
                return;
            }

            //字符角度 
            int lnTextAngle = GDI.CreateFont(15, 0, (int)(180 * angle / Math.PI) * 10 % 1800,
                0, 400, 0, 0, 0, 0, 0, 0, NorthUpMode ? 0 : 8, 32, "宋体");
            // The font above takes its escapement in tenths of a degree. The angle is truncated to
            // whole degrees before the ×10 and then taken modulo 1800, so π/2 gives 900 and π
            // gives 0. One CreateFont argument switches between 0 and 8 with NorthUpMode.
            int oldFont = GDI.SelectObject(hdc, lnTextAngle);
            int lnText = GDI.SetTextAlign(hdc, 0);

            // The label shows the coordinate at pt1, the endpoint that lies on the edge.
            PointXY pxy = coordLayer.ScreenToCoord(pt1);

            string y = "";
            double coordX = 0, coordY = 0;
            // In BL mode the north value is printed as decimal degrees with an N or S suffix.
            // Otherwise BLtoxy converts the point and coordX is printed with one decimal, with "E"
            // appended when the map is not north-up.
            if (coordType == GridCoordType.Type_BL)
            {
                y = ToFormatCoord(pxy.dNorth, CoordUnits.Type_DEGREE, false);
            }
            else
            {
                TalsaTecSys.CurrentCoord.BLtoxy(pxy.dNorth, pxy.dEast, ref coordX, ref coordY);
                y = coordX.ToString("0.0");
                if (!NorthUpMode)
                {
                    y = y + "E";
                }
            }

            // On the left edge the text goes at x 0 and pt1's y. The alignment is 8 when the line
            // runs downward from pt1 and 0 otherwise. On the bottom edge the choice depends on
            // whether the line runs rightward, and a bottom-left corner point runs both blocks.
            if (pt1.X == 0)
            {
                if (pt1.Y <= pt2.Y)
                    lnText = GDI.SetTextAlign(hdc, 8);
                else
                    lnText = GDI.SetTextAlign(hdc, 0);
                GDI.TextOut(hdc, 0, pt1.Y, y, y.Length);
            }
            if (pt1.Y == clientRect.Height)
            {
                if (pt1.X <= pt2.X)
                    lnText = GDI.SetTextAlign(hdc, 8);
                else
                    lnText = GDI.SetTextAlign(hdc, 0);
                GDI.TextOut(hdc, pt1.X, pt1.Y, y, y.Length);
            }
            GDI.SetTextAlign(hdc, lnText);
            GDI.SelectObject(hdc, oldFont);
            GDI.DeleteObject(lnTextAngle);
        }

        /// <summary>
        /// 绘画径坐标值
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void DrawLongText(IntPtr hdc, Rectangle clientRect, System.Drawing.Point pt1, System.Drawing.Point pt2, double angle)
        {
            if (!enableCoordText)
            {
                return;
            }

            //调整字符角度
            int lnTextAngle = GDI.CreateFont(15, 0, ((int)(180 * angle / Math.PI) * 10 + 900) % 1800,
                0, 400, 0, 0, 0, 0, 0, 0, NorthUpMode ? 0 : 8, 32, "宋体");
            // The escapement is 900 more than in DrawLatText before the modulo, so these labels
            // stand a quarter turn from the latitude labels; an angle of 0 gives 900.
            int oldFont = GDI.SelectObject(hdc, lnTextAngle);
            int lnText = GDI.SetTextAlign(hdc, 8);

            PointXY pxy = coordLayer.ScreenToCoord(pt1);

            string x = "";
            double coordX = 0, coordY = 0;
            // In BL mode the east value gets a W or E suffix. Otherwise coordY is printed with one
            // decimal, plus "N" when the map is not north-up.
            if (coordType == GridCoordType.Type_BL)
            {
                x = ToFormatCoord(pxy.dEast, CoordUnits.Type_DEGREE, true);
            }
            else
            {
                TalsaTecSys.CurrentCoord.BLtoxy(pxy.dNorth, pxy.dEast, ref coordX, ref coordY);
                x = coordY.ToString("0.0");
                if (!NorthUpMode)
                {
                    x = x + "N";
                }
            }

            if (pt1.X == 0)
            {
                if (pt1.Y <= pt2.Y)
                    lnText = GDI.SetTextAlign(hdc, 8);
                else
                    lnText = GDI.SetTextAlign(hdc, 0);
                GDI.TextOut(hdc, 0, pt1.Y, x, x.Length);
            }
            if (pt1.Y == clientRect.Height)
            {
                if (pt1.X <= pt2.X)
                    lnText = GDI.SetTextAlign(hdc, 8);
                else
                    lnText = GDI.SetTextAlign(hdc, 0);
                GDI.TextOut(hdc, pt1.X, pt1.Y, x, x.Length);
            }
            GDI.SetTextAlign(hdc, lnText);
            GDI.SelectObject(hdc, oldFont);
            GDI.DeleteObject(lnTextAngle);
        }

        /// <summary>
        /// 绘画纬坐标值
        /// </summary>
        /// <param name="nOffset">纵向屏幕位置</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawLatText(IntPtr hdc, Rectangle clientRect, int nOffset)
        {
            if (!enableCoordText)
            {
                return;
            }

            // This font is unrotated. The coordinate is read at the left edge on row nOffset, and
            // the text is drawn at that same point.
            int lnTextFont = GDI.CreateFont(15, 0, 0, 0, 400, 0, 0, 0, 0, 0, 0, 0, 32, "宋体");
            GDI.SelectObject(hdc, lnTextFont);
            int lnText = GDI.SetTextAlign(hdc, 8);

            PointXY pxy = coordLayer.ScreenToCoord(new Point(clientRect.Left, nOffset));

            string y = "";
            double coordX = 0, coordY = 0;
            // The non-BL branch prints coordX with one decimal and no suffix, whatever NorthUpMode
            // is.
            if (coordType == GridCoordType.Type_BL)
            {
                y = ToFormatCoord(pxy.dNorth, CoordUnits.Type_DEGREE, true);
            }
            else
            {
                TalsaTecSys.CurrentCoord.BLtoxy(pxy.dNorth, pxy.dEast, ref coordX, ref coordY);
                y = coordX.ToString("0.0");
            }
            GDI.TextOut(hdc, clientRect.Left, nOffset, y, y.Length);
            GDI.SetTextAlign(hdc, lnText);
            GDI.DeleteObject(lnTextFont);
        }

        /// <summary>
        /// 绘画径坐标值
        /// </summary>
        /// <param name="nOffset">横向屏幕位置</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawLongText(IntPtr hdc, Rectangle clientRect, int nOffset)
        {
            if (!enableCoordText)
            {
                return;
            }

            // A fixed escapement of 900 sets the text vertically. The coordinate is read at column
            // nOffset on clientRect.Bottom, and the text is drawn there.
            int lnTextAngle = GDI.CreateFont(15, 0, 900, 0, 400, 0, 0, 0, 0, 0, 0, 0, 32, "宋体");
            GDI.SelectObject(hdc, lnTextAngle);
            int lnText = GDI.SetTextAlign(hdc, 8);

            PointXY pxy = coordLayer.ScreenToCoord(new Point(nOffset, clientRect.Bottom));

            string x = "";
            double coordX = 0, coordY = 0;
            if (coordType == GridCoordType.Type_BL)
            {
                x = ToFormatCoord(pxy.dEast, CoordUnits.Type_DEGREE, false);
            }
            else
            {
                TalsaTecSys.CurrentCoord.BLtoxy(pxy.dNorth, pxy.dEast, ref coordX, ref coordY);
                x = coordY.ToString("0.0");
            }
            GDI.TextOut(hdc, nOffset, clientRect.Bottom, x, x.Length);
            GDI.SetTextAlign(hdc, lnText);
            GDI.DeleteObject(lnTextAngle);
        }

        /// <summary>
        /// 计算经纬度值
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ToFormatCoord(double value, CoordUnits unit, bool flag)
        {
            // The sign is taken before the value is made positive, so the suffix carries it: flag
            // true picks W for negative values and E otherwise, and false picks S or N. Rounding
            // to 10 places removes floating-point noise before the value is split, for example
            // -12.5 in degrees with flag false gives "12.50000000°S".
            bool bwe = value < 0;
            int D = 0, F = 0;
            double M = 0, S = 0;
            value = Math.Abs(value);
            value = Math.Round(value, 10);
            if (unit == CoordUnits.Type_MINUTES)
            {
                // In minutes mode 30.5 splits into D 30 and M 30, which gives "30°30.00000000′E"
                // with flag true. If the minutes round to 60 at 8 places, they carry into D.
                D = (int)(value);
                M = (value - D) * 60;
                if (Math.Round(M, 8) >= 60)
                {
                    D++;
                    M = 0;
                }

                if (flag)
                    return D + "°" + M.ToString("0.00000000") + "′" + (bwe ? "W" : "E");
                else
                    return D + "°" + M.ToString("0.00000000") + "′" + (bwe ? "S" : "N");
            }
            else if (unit == CoordUnits.Type_SECONDS)
            {
                // In seconds mode 120.2575 splits into D 120, F 15 (0.2575·60 = 15.45) and S about
                // 27, which gives "120°15′27.000″E". Seconds rounding to 60 carry into F, and F
                // reaching 60 carries into D.
                D = (int)(value);
                F = (int)((value - D) * 60);
                S = ((value - D) * 60 - F) * 60;
                if (Math.Round(S, 5) >= 60)
                {
                    F++;
                    S = 0;
                }
                if (F >= 60)
                {
                    D++;
                    F = 0;
                }

                if (flag)
                    return D + "°" + F + "′" + S.ToString("0.000") + "″" + (bwe ? "W" : "E");
                else
                    return D + "°" + F + "′" + S.ToString("0.000") + "″" + (bwe ? "S" : "N");
            }

            // Any other unit, including Type_DEGREE used by every label routine, prints decimal
            // degrees with 8 places. ToString follows the current culture's decimal separator.
            if (flag)
            {
                return value.ToString("0.00000000") + "°" + (bwe ? "W" : "E");
            }
            else
            {
                return value.ToString("0.00000000") + "°" + (bwe ? "S" : "N");
            }
        }
    }
}
