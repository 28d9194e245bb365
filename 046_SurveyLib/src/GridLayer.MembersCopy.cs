/*
 * Draws a coordinate grid and a scale bar onto the layer's device context through GDI calls.
 * Invalidate takes LayerDCLock, lets the base class run, then calls DrawGrid. DrawGrid maps the
 * four screen corners to grid coordinates, uses DataFormat to pick a rounded step that it shrinks
 * until it spans fewer than 200 pixels or five retries are spent, and converts that step into grid
 * units through CoordConvert. It then passes the visible bounds and the step to DrawCrossGrid or
 * DrawDotGrid, and to DrawGridTip when EnableGridTip is set. gridSpace, reset by the DrawType
 * setter, is the divisor the step search starts from, and every pen and font created here is
 * selected back out and deleted before its method returns.
 */
using System;
using System.Drawing;
using Collector;
using HCollector;
using HCollector.Controls;
using HCollector.DataSturct;
using HCollector.FunctionClass;

namespace SurveyLib
{
    public partial class GridLayer : ChartLayer
    {
        #region 图层属性

        /// <summary>
        /// Read only by DrawDotGrid: when false the dotted lines are still drawn but no coordinate
        /// labels are written; DrawCrossGrid never looks at it.
        /// </summary>
        public bool EnableCoordText
        {
            get
            {
                return enableCoordText;
            }
            set
            {
                enableCoordText = value;
            }
        }

        /// <summary>
        /// Chooses how DrawDotGrid labels lines: Type_NEH converts through CurrentCoord.BLtoxy,
        /// Type_BLH goes through ToFormatCoord, and any other value prints the raw grid value with
        /// seven decimals.
        /// </summary>
        public GridCoordType CoordType
        {
            get
            {
                return coordType;
            }
            set
            {
                coordType = value;
            }
        }

        /// <summary>
        /// Setting the type also resets gridSpace, the divisor DrawGrid starts its step search
        /// with: 6 for Type_Cross and 4 for anything else, so crosses start from a finer step. Only
        /// Type_Dot selects DrawDotGrid; every other value draws crosses.
        /// </summary>
        public GridDrawType DrawType
        {
            get
            {
                return drawType;
            }
            set
            {
                drawType = value;
                if (drawType == GridDrawType.Type_Cross)
                {
                    gridSpace = 6;
                }
                else
                {
                    gridSpace = 4;
                }
            }
        }

        public override string LayerName
        {
            get
            {
                return Properties.Resources.StrGridLayer;
            }
        }

        #endregion
        /// <summary>
        /// 刷新图层
        /// </summary>
        public override void Invalidate()
        {
            // The lock keeps LayerDC from being used elsewhere while it is redrawn;
            // base.Invalidate runs before DrawGrid so the grid is drawn after whatever the base
            // does to the context, and IsNull is cleared only once drawing has finished.
            lock (LayerDCLock)
            {
                base.Invalidate();
                DrawGrid(LayerDC);
                IsNull = false;
            }
        }


        #region 私有字段属性

        /// <summary>
        /// 对数据进行格式化
        /// </summary>
        /// <param name="dx"></param>
        /// <returns></returns>
        protected long DataFormat(long dx)
        {
            int i;
            long s;
            long[] e;
            long nVal;
            // Zero would make Log10 return negative infinity, so it maps straight to 1.
            if (dx == 0)
                return 1;
            // i is the digit count of dx, so e holds 10^i and the 5, 2 and 1 multiples of
            // 10^(i-1); for dx = 3700, i = 4 and e = 10000, 5000, 2000, 1000.
            i = 1 + (int)Math.Log10(dx * 1.0d);
            e = new long[4];
            e[0] = (long)Math.Pow(10, i);
            e[1] = 5 * (long)Math.Pow(10, i - 1);
            e[2] = 2 * (long)Math.Pow(10, i - 1);
            e[3] = (long)Math.Pow(10, i - 1);

            //最近数换算
            s = dx / e[0] * e[0];
            // s keeps any part of dx at or above e[0], which is zero when dx has exactly i digits,
            // so nVal is then dx itself.
            nVal = dx - s;

            // The bands are tested from the top down, and each snaps nVal to its nearer bound,
            // with ties going to the lower one; a snapped value sits on a band edge, so no later
            // test matches it. Tracing 3700: it lies in [2000, 5000), the midpoint is 3500, so it
            // becomes 5000.
            if (nVal < e[0] && nVal >= e[1])
            {
                if (nVal <= (e[0] + e[1]) / 2)
                    nVal = e[1];
                else
                    nVal = e[0];
            }
            if (nVal < e[1] && nVal >= e[2])
            {
                if (nVal <= (e[1] + e[2]) / 2)
                    nVal = e[2];
                else
                    nVal = e[1];
            }
            if (nVal < e[2] && nVal >= e[3])
            {
                if (nVal <= (e[2] + e[3]) / 2)
                    nVal = e[3];
                else
                    nVal = e[2];
            }
            // Below e[3] the value rounds to either 0 or e[3], using half of e[3] as the dividing
            // point.
            if (nVal < e[3] && nVal >= 0)
            {
                if (nVal <= e[3] / 2)
                    nVal = 0;
                else
                    nVal = e[3];
            }

            dx = nVal + s;
            // Single-digit results return here, so 7 becomes 5, because 7 is not above the
            // midpoint 7 of [5, 10).
            if (i <= 1)
            {
                return dx;
            }
            // Longer values are forced to end in 0 or 5: a tenths fraction of 0.5 or more keeps
            // the tens and adds 5, otherwise the units are dropped, so 1237 gives 1235 and 1232
            // gives 1230.
            if (dx / 10.0d - (long)(dx / 10.0d) >= 0.5)
            {
                dx = (long)(dx / 10.0d) * 10 + 5;
            }
            else
            {
                dx = (long)(dx / 10.0d) * 10;
            }
            return dx;
        }

        #endregion

        #region 网格绘制

        /// <summary>
        /// Rebuilds the whole grid for the current view from coordLayer's conversions and
        /// LayerSize; it must run with LayerDC already locked, as Invalidate does.
        /// </summary>
        protected void DrawGrid(IntPtr hdc)
        {

            AreaRect bounds;//地图显示范围
            bounds = new AreaRect();

            // Mapping all four corners rather than two lets the box cover the view even when
            // coordLayer has a rotation angle; bounds becomes the north-aligned box around them.
            PointXY[] pList = new PointXY[4];
            pList[0] = coordLayer.ScreenToGrid(new Point(0, 0));
            pList[1] = coordLayer.ScreenToGrid(new Point(0, LayerSize.Height));
            pList[2] = coordLayer.ScreenToGrid(new Point(LayerSize.Width, LayerSize.Height));
            pList[3] = coordLayer.ScreenToGrid(new Point(LayerSize.Width, 0));

            double x = 0;
            int i = 0;
            for (; i < pList.Length; i++)
            {
                // The first corner seeds all four edges so the later comparisons only ever widen
                // the box.
                if (i == 0)
                {
                    bounds.ToWest = bounds.ToEast = pList[i].dEast;
                    bounds.ToSouth = bounds.ToNorth = pList[i].dNorth;
                    continue;
                }
                if (pList[i].dEast > bounds.ToEast)
                {
                    bounds.ToEast = pList[i].dEast;
                }
                if (pList[i].dEast < bounds.ToWest)
                {
                    bounds.ToWest = pList[i].dEast;
                }
                if (pList[i].dNorth < bounds.ToSouth)
                {
                    bounds.ToSouth = pList[i].dNorth;
                }
                if (pList[i].dNorth > bounds.ToNorth)
                {
                    bounds.ToNorth = pList[i].dNorth;
                }
            }

            // height is the north extent; dividing by gridSpace and scaling by 1000 lets
            // DataFormat, which works on longs, keep three decimals. Tracing height 1000 with
            // gridSpace 4: 250000 becomes 200000, so x = 200.
            double height = bounds.ToNorth - bounds.ToSouth;
            int space = gridSpace;
            x = DataFormat((long)(height / gridSpace * 1000d)) / 1000d;//(长)长度/间隔 得出比例如1m 100 1km 10000

            // While x still spans 200 or more screen pixels, the divisor doubles and x is
            // recomputed, at most five times; with height 1000 the divisor 8 gives 125000, which
            // DataFormat turns into 100000, so x = 100. After the fifth doubling x is used without
            // a further check.
            for (int count = 0; count < 5; count++)
            {
                if ((int)coordLayer.GetScreenLength(x) < 200)
                {
                    break;
                }
                space *= 2;
                x = DataFormat((long)(height / space * 1000d)) / 1000d;
            }

            // x is then applied as an eastward offset in the space BLtoxy produces: the coordinate
            // under the top-left screen point is converted with a CoordConvert built from its own
            // east value, shifted east by x, and both points are converted back and mapped to
            // grid.
            PointXY pCenter = coordLayer.ScreenToCoord(new Point(0, 0));
            CoordConvert convert = new CoordConvert(pCenter.dEast);
            PointXY pStart = convert.BLtoxy(pCenter.dNorth, pCenter.dEast);
            PointXY pNext = new PointXY();
            pNext.dNorth = pStart.dNorth;
            pNext.dEast = x + pStart.dEast;
            PointXY pStartB = convert.xyToBL(pStart.dNorth, pStart.dEast);
            PointXY pNextB = convert.xyToBL(pNext.dNorth, pNext.dEast);
            PointXY pStartGrid = coordLayer.CoordToGrid(pStartB.dNorth, pStartB.dEast);
            PointXY pNextGrid = coordLayer.CoordToGrid(pNextB.dNorth, pNextB.dEast);
            // The east gap between the two grid points is the drawing step, and Abs keeps it
            // positive whichever way the axes run.
            double gridStep = Math.Abs(pStartGrid.dEast - pNextGrid.dEast);

            if (drawType != GridDrawType.Type_Dot)
            {
                DrawCrossGrid(hdc, bounds, gridStep);
            }
            else
            {
                DrawDotGrid(hdc, bounds, gridStep);
            }
            // The tip gets the grid step, which sets the bar's on-screen length, and x, which is
            // printed as its label.
            if (EnableGridTip)
            {
                DrawGridTip(hdc, gridStep, x);
            }
        }


        /// <summary>
        /// Draws a scale bar whose length is space measured on screen, with space printed above it
        /// and the current scale below; it differs from the three-argument overload only in the
        /// label value and the character-set argument passed to CreateFont.
        /// </summary>
        protected void DrawGridTip(IntPtr hdc, double space)
        {
            int textLength;
            Point origin;
            int gridPen, gridOldPen;
            int oldFont;
            int tFont;
            int oldRGB;
            int oldAlign;
            int oldMode;
            WindowsAPI.RECT textRect;
            string tipText, tipText2;

            textLength = (int)Math.Round(coordLayer.GetScreenLength(space));
            //起始坐标
            origin = new Point(25, LayerSize.Height - 25);
            // The bar sits 25 pixels above the bottom and 25 pixels in from the left, or from the
            // right edge when GridTipAlignRight is set; a width of 480 and a 100-pixel bar give X
            // = 355.
            if (GridTipAlignRight)
            {
                origin.X = LayerSize.Width - textLength - origin.X;
            }

            //横线
            gridPen = WindowsAPI.GDI.CreatePen(WindowsAPI.GDI.PS_SOLID, 4, TalsaTecSys.themestyle.GDI_textforecolor);
            // Each pen is selected, used, and then the previous object is reselected before
            // DeleteObject, since a pen still selected into a DC should not be deleted.
            gridOldPen = WindowsAPI.GDI.SelectObject(hdc, gridPen);
            //线起始位置
            WindowsAPI.GDI.MoveTo(hdc, origin.X, origin.Y);
            WindowsAPI.GDI.LineTo(hdc, origin.X + textLength, origin.Y);
            WindowsAPI.GDI.SelectObject(hdc, gridOldPen);
            WindowsAPI.GDI.DeleteObject(gridPen);

            //竖线
            gridPen = WindowsAPI.GDI.CreatePen(WindowsAPI.GDI.PS_SOLID, 2, TalsaTecSys.themestyle.GDI_textforecolor);
            gridOldPen = WindowsAPI.GDI.SelectObject(hdc, gridPen);
            WindowsAPI.GDI.MoveTo(hdc, origin.X, origin.Y + 5);
            WindowsAPI.GDI.LineTo(hdc, origin.X, origin.Y - 5);
            // The end ticks are 10 pixels tall, and the right one stands 2 pixels past the bar's
            // end.
            WindowsAPI.GDI.MoveTo(hdc, origin.X + textLength + 2, origin.Y + 5);
            WindowsAPI.GDI.LineTo(hdc, origin.X + textLength + 2, origin.Y - 5);
            WindowsAPI.GDI.SelectObject(hdc, gridOldPen);
            WindowsAPI.GDI.DeleteObject(gridPen);

            tFont = WindowsAPI.GDI.CreateFont(15, 0, 0, 0,
                WindowsAPI.GDI.FW_NORMAL, 0, 0, 0,
                0, 0, 0, 0, 32, string.Empty);
            oldFont = WindowsAPI.GDI.SelectObject(hdc, tFont);
            oldMode = WindowsAPI.GDI.SetBkMode(hdc, WindowsAPI.GDI.TRANSPARENT);
            // The text colour follows the theme: black for Light and near-white otherwise; the old
            // colour is kept for restoring.
            if (TalsaTecSys.themestyle.Type == ThemeStyle.ThemeStyleMode.Light)
            {
                oldRGB = WindowsAPI.GDI.SetTextColor(hdc, WindowsAPI.GDI.RGB(0, 0, 0));
            }
            else
            {
                oldRGB = WindowsAPI.GDI.SetTextColor(hdc, WindowsAPI.GDI.RGB(240, 240, 240));
            }
            oldAlign = WindowsAPI.GDI.SetTextAlign(hdc, 0);

            //初始化文本矩形
            textRect = new WindowsAPI.RECT();
            //左边
            textRect.Left = origin.X;
            //右边
            textRect.Right = origin.X + textLength;
            // The text box spans the bar's width and 20 pixels above and below it; the first
            // DrawText uses single-line top placement and the second DT_BOTTOM, so the distance
            // sits above the bar and the scale below.
            textRect.Top = origin.Y - 20;
            textRect.Bottom = origin.Y + 20;

            //绘制网格标识文字
            tipText = space.ToString(("F7")) + " E";
            WindowsAPI.GDI.DrawText(hdc, tipText, StringStream.GetByteCount(tipText), ref textRect, WindowsAPI.GDI.DT_CENTER | WindowsAPI.GDI.DT_SINGLELINE | WindowsAPI.GDI.DT_NOCLIP);
            tipText2 = "N" + coordLayer.CurrentScale.ToString();
            WindowsAPI.GDI.DrawText(hdc, tipText2, StringStream.GetByteCount(tipText2), ref textRect, WindowsAPI.GDI.DT_CENTER | WindowsAPI.GDI.DT_BOTTOM | WindowsAPI.GDI.DT_SINGLELINE | WindowsAPI.GDI.DT_NOCLIP);

            // State is restored after drawing, and the font is deleted only after the old font is
            // selected back.
            WindowsAPI.GDI.SetTextColor(hdc, oldRGB);
            WindowsAPI.GDI.DeleteObject(oldRGB);
            WindowsAPI.GDI.SetBkMode(hdc, oldMode);
            WindowsAPI.GDI.SetTextAlign(hdc, oldAlign);
            WindowsAPI.GDI.SelectObject(hdc, oldFont);
            WindowsAPI.GDI.DeleteObject(tFont);
        }

        /// <summary>
        /// Same bar as the two-argument overload: space fixes the bar's pixel length, while
        /// orSpace, the value DrawGrid had before converting to grid units, is what gets printed.
        /// </summary>
        protected void DrawGridTip(IntPtr hdc, double space, double orSpace)
        {
            int textLength;
            Point origin;
            int gridPen, gridOldPen;
            int oldFont;
            int tFont;
            int oldRGB;
            int oldAlign;
            int oldMode;
            WindowsAPI.RECT textRect;
            string tipText, tipText2;

            textLength = (int)Math.Round(coordLayer.GetScreenLength(space));
            //起始坐标
            origin = new Point(25, LayerSize.Height - 25);
            if (GridTipAlignRight)
            {
                origin.X = LayerSize.Width - textLength - origin.X;
            }

            //横线
            gridPen = WindowsAPI.GDI.CreatePen(WindowsAPI.GDI.PS_SOLID, 4, TalsaTecSys.themestyle.GDI_textforecolor);
            gridOldPen = WindowsAPI.GDI.SelectObject(hdc, gridPen);
            //线起始位置
            WindowsAPI.GDI.MoveTo(hdc, origin.X, origin.Y);
            WindowsAPI.GDI.LineTo(hdc, origin.X + textLength, origin.Y);
            WindowsAPI.GDI.SelectObject(hdc, gridOldPen);
            WindowsAPI.GDI.DeleteObject(gridPen);

            //竖线
            gridPen = WindowsAPI.GDI.CreatePen(WindowsAPI.GDI.PS_SOLID, 2, TalsaTecSys.themestyle.GDI_textforecolor);
            gridOldPen = WindowsAPI.GDI.SelectObject(hdc, gridPen);
            WindowsAPI.GDI.MoveTo(hdc, origin.X, origin.Y + 5);
            WindowsAPI.GDI.LineTo(hdc, origin.X, origin.Y - 5);
            WindowsAPI.GDI.MoveTo(hdc, origin.X + textLength + 2, origin.Y + 5);
            WindowsAPI.GDI.LineTo(hdc, origin.X + textLength + 2, origin.Y - 5);
            WindowsAPI.GDI.SelectObject(hdc, gridOldPen);
            WindowsAPI.GDI.DeleteObject(gridPen);

            // The character-set argument 134 is the only difference from the other overload's
            // font.
            tFont = WindowsAPI.GDI.CreateFont(15, 0, 0, 0,
                WindowsAPI.GDI.FW_NORMAL, 0, 0, 0,
                134, 0, 0, 0, 32, string.Empty);
            oldFont = WindowsAPI.GDI.SelectObject(hdc, tFont);
            oldMode = WindowsAPI.GDI.SetBkMode(hdc, WindowsAPI.GDI.TRANSPARENT);
            if (TalsaTecSys.themestyle.Type == ThemeStyle.ThemeStyleMode.Light)
            {
                oldRGB = WindowsAPI.GDI.SetTextColor(hdc, WindowsAPI.GDI.RGB(0, 0, 0));
            }
            else
            {
                oldRGB = WindowsAPI.GDI.SetTextColor(hdc, WindowsAPI.GDI.RGB(240, 240, 240));
            }
            oldAlign = WindowsAPI.GDI.SetTextAlign(hdc, 0);

            //初始化文本矩形
            textRect = new WindowsAPI.RECT();
            //左边
            textRect.Left = origin.X;
            //右边
            textRect.Right = origin.X + textLength;
            textRect.Top = origin.Y - 20;
            textRect.Bottom = origin.Y + 20;

            //绘制网格标识文字
            tipText = orSpace.ToString(("F7")) + " E";
            // The label uses orSpace, so the bar length and the printed number come from different
            // values.
            WindowsAPI.GDI.DrawText(hdc, tipText, StringStream.GetByteCount(tipText), ref textRect, WindowsAPI.GDI.DT_CENTER | WindowsAPI.GDI.DT_SINGLELINE | WindowsAPI.GDI.DT_NOCLIP);
            tipText2 = "N" + coordLayer.CurrentScale.ToString();
            WindowsAPI.GDI.DrawText(hdc, tipText2, StringStream.GetByteCount(tipText2), ref textRect, WindowsAPI.GDI.DT_CENTER | WindowsAPI.GDI.DT_BOTTOM | WindowsAPI.GDI.DT_SINGLELINE | WindowsAPI.GDI.DT_NOCLIP);

            WindowsAPI.GDI.SetTextColor(hdc, oldRGB);
            WindowsAPI.GDI.DeleteObject(oldRGB);
            WindowsAPI.GDI.SetBkMode(hdc, oldMode);
            WindowsAPI.GDI.SetTextAlign(hdc, oldAlign);
            WindowsAPI.GDI.SelectObject(hdc, oldFont);
            WindowsAPI.GDI.DeleteObject(tFont);
        }

        /// <summary>
        /// Draws dotted north and east lines across bounds, at most 50 of each, clipped to the
        /// layer. When EnableCoordText is set, it writes a label where a line's clipped end lies on
        /// the left or bottom edge.
        /// </summary>
        private void DrawDotGrid(IntPtr hdc, AreaRect rect, double space)
        {
            Rectangle clientRect;
            int mPen;
            int oldPen;
            int oldRGB;
            int oldMode;
            double orign;
            int tFont;
            int oldIFont;
            double angle;
            int align, oldAlign;
            string pNum;

            Point tPoints, tPointe;//屏幕坐标
            PointXY pPointB;//大地坐标

            clientRect = new Rectangle(new Point(0, 0), LayerSize);
            // A transparent background mode stops the label text from painting filled boxes over
            // the map.
            oldMode = WindowsAPI.GDI.SetBkMode(hdc, WindowsAPI.GDI.TRANSPARENT);

            if (TalsaTecSys.themestyle.Type == ThemeStyle.ThemeStyleMode.Light)
            {
                mPen = WindowsAPI.GDI.CreatePen(WindowsAPI.GDI.PS_DOT, 0, WindowsAPI.GDI.RGB(7, 7, 7));
                oldRGB = WindowsAPI.GDI.SetTextColor(hdc, WindowsAPI.GDI.RGB(0, 0, 0));
            }
            else
            {
                mPen = WindowsAPI.GDI.CreatePen(WindowsAPI.GDI.PS_DOT, 0, WindowsAPI.GDI.RGB(240, 240, 240));
                oldRGB = WindowsAPI.GDI.SetTextColor(hdc, WindowsAPI.GDI.RGB(240, 240, 240));
            }
            oldPen = WindowsAPI.GDI.SelectObject(hdc, mPen);

            // The view angle in degrees is folded into -90..90: 120 gives 120 % 180 = 120, then
            // 120 - 180 = -60; -120 becomes -(180 - 120) = -60.
            angle = (int)(180 * coordLayer.CurrentAngle / Math.PI) % 180;
            if (angle > 90)
            {
                angle -= 180;
            }
            else if (angle < -90)
            {
                angle = -(180 + angle);
            }

            // The two themes' fonts differ only in one CreateFont argument, 4 against 0;
            // escapement is given in tenths of a degree, hence angle * 10.
            if (TalsaTecSys.themestyle.Type == ThemeStyle.ThemeStyleMode.Light)
            {
                tFont = WindowsAPI.GDI.CreateFont(12, 0, (int)(angle * 10), 0,
                WindowsAPI.GDI.FW_NORMAL, 0, 0, 0, 0, 0, 0, 4, 32, string.Empty);
            }
            else
            {
                tFont = WindowsAPI.GDI.CreateFont(12, 0, (int)(angle * 10), 0,
                WindowsAPI.GDI.FW_NORMAL, 0, 0, 0, 0, 0, 0, 0, 32, string.Empty);
            }
            oldIFont = WindowsAPI.GDI.SelectObject(hdc, tFont);

            //横线
            orign = (int)(rect.ToSouth / space);
            // Truncating south/space toward zero gives a multiple of space near the south edge,
            // and candidates below the edge are skipped; south 3.5 with space 1 starts at 3, skips
            // it, and draws from 4.
            orign *= space;
            // At most 50 candidate values are tried, so no more than 50 horizontal lines are drawn
            // per redraw.
            for (int i = 0; i < 50; i++)
            {
                double n;
                n = orign + i * space;
                if (n < rect.ToSouth)
                {
                    continue;
                }
                if (n > rect.ToNorth)
                {
                    break;
                }

                tPoints = coordLayer.GridToScreen(new PointXY(n, rect.ToWest));
                tPointe = coordLayer.GridToScreen(new PointXY(n, rect.ToEast));
                // The clip call may move both endpoints onto clientRect; a false result skips both
                // the line and its label.
                if (!AreaClip.Cohen_SuntherLand(ref tPoints, ref tPointe, clientRect))
                {
                    continue;
                }
                WindowsAPI.GDI.MoveTo(hdc, tPoints.X, tPoints.Y);
                WindowsAPI.GDI.LineTo(hdc, tPointe.X, tPointe.Y);

                if (!enableCoordText)
                {
                    continue;
                }

                // The label coordinate is taken at the line's east end, and the endpoints are
                // swapped so tPoints is the left-hand one, where the text goes.
                pPointB = coordLayer.GridToCoord(n, rect.ToEast);
                if (tPoints.X > tPointe.X)
                {
                    Point temp = tPoints;
                    tPoints = tPointe;
                    tPointe = temp;
                }

                // Type_NEH converts the coordinate through CurrentCoord and prints north unsigned,
                // picking the suffix resource by its sign.
                if (coordType == GridCoordType.Type_NEH)
                {
                    double north = 0;
                    double east = 0;
                    TalsaTecSys.CurrentCoord.BLtoxy(pPointB.dNorth, pPointB.dEast, ref north, ref east);
                    if (north > 0)
                    {
                        pNum = north.ToString(("F7")) + Properties.Resources.StrW;
                    }
                    else
                    {
                        pNum = (-north).ToString(("F7")) + Properties.Resources.StrE;
                    }
                }
                else if (coordType == GridCoordType.Type_BLH)
                {
                    pNum = ToFormatCoord(pPointB.dNorth, TalsaTecSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, true);
                }
                else
                {
                    pNum = n.ToString(("F7"));
                }

                // Only a left end lying on the left or bottom edge gets a label; on the left edge
                // TA_BOTTOM is used when the left end is higher on screen than the right end,
                // otherwise the default alignment 0.
                align = 0;
                if (tPoints.X == clientRect.Left)
                {
                    if (tPoints.Y < tPointe.Y)
                    {
                        align = WindowsAPI.GDI.TA_BOTTOM;
                    }
                }
                else if (tPoints.Y == clientRect.Bottom)
                {
                    align = WindowsAPI.GDI.TA_BOTTOM;
                }
                else
                {
                    continue;
                }

                // The previous alignment is restored after each label so every label starts from
                // the same state.
                oldAlign = WindowsAPI.GDI.SetTextAlign(hdc, align);
                WindowsAPI.GDI.TextOut(hdc, tPoints.X, tPoints.Y, pNum, StringStream.GetByteCount(pNum));
                WindowsAPI.GDI.SetTextAlign(hdc, oldAlign);
            }
            // The horizontal-label font is released before the vertical lines get a font turned a
            // further 90 degrees.
            WindowsAPI.GDI.SelectObject(hdc, oldIFont);
            WindowsAPI.GDI.DeleteObject(tFont);

            // The angle plus 90 is folded the same way: -60 becomes 30, 60 becomes 150 and then
            // -30, and 0 stays at 90.
            angle += 90;
            if (angle > 90)
            {
                angle -= 180;
            }
            else if (angle < -90)
            {
                angle = -(180 + angle);
            }

            if (TalsaTecSys.themestyle.Type == ThemeStyle.ThemeStyleMode.Light)
            {
                tFont = WindowsAPI.GDI.CreateFont(12, 0, (int)(angle * 10), 0,
                WindowsAPI.GDI.FW_NORMAL, 0, 0, 0, 0, 0, 0, 4, 32, string.Empty);
            }
            else
            {
                tFont = WindowsAPI.GDI.CreateFont(12, 0, (int)(angle * 10), 0,
                WindowsAPI.GDI.FW_NORMAL, 0, 0, 0, 0, 0, 0, 0, 32, string.Empty);
            }
            oldIFont = WindowsAPI.GDI.SelectObject(hdc, tFont);

            //竖线
            orign = (int)(rect.ToWest / space);
            // The east origin uses the same truncation as the north one, applied to the west edge.
            orign *= space;
            for (int j = 0; j < 50; j++)
            {
                double e;
                e = orign + j * space;
                if (e < rect.ToWest)
                {
                    continue;
                }
                if (e > rect.ToEast)
                {
                    break;
                }

                tPoints = coordLayer.GridToScreen(new PointXY(rect.ToSouth, e));
                tPointe = coordLayer.GridToScreen(new PointXY(rect.ToNorth, e));
                if (!AreaClip.Cohen_SuntherLand(ref tPoints, ref tPointe, clientRect))
                {
                    continue;
                }
                WindowsAPI.GDI.MoveTo(hdc, tPoints.X, tPoints.Y);
                WindowsAPI.GDI.LineTo(hdc, tPointe.X, tPointe.Y);

                if (!enableCoordText)
                {
                    continue;
                }

                // Vertical labels use the coordinate at the north end, and the swap makes tPoints
                // the end lower on screen, since screen Y grows downward.
                pPointB = coordLayer.GridToCoord(rect.ToNorth, e);
                if (tPoints.Y < tPointe.Y)
                {
                    Point temp = tPoints;
                    tPoints = tPointe;
                    tPointe = temp;
                }

                // Type_NEH shows east unsigned, with its sign folded into the suffix resource.
                if (coordType == GridCoordType.Type_NEH)
                {
                    double north = 0;
                    double east = 0;
                    TalsaTecSys.CurrentCoord.BLtoxy(pPointB.dNorth, pPointB.dEast, ref north, ref east);
                    if (east > 0)
                    {
                        pNum = east.ToString(("F7")) + Properties.Resources.StrE;
                    }
                    else
                    {
                        pNum = (-east).ToString(("F7")) + Properties.Resources.StrW;
                    }
                }
                else if (coordType == GridCoordType.Type_BLH)
                {
                    pNum = ToFormatCoord(pPointB.dEast, TalsaTecSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, false);
                }
                else
                {
                    pNum = e.ToString(("F7"));
                }

                // A bottom-edge end is bottom-aligned, and also right-aligned when the line leans
                // left as it rises; a left-edge end uses default alignment; ends on other edges
                // get no label.
                if (tPoints.Y == clientRect.Bottom)
                {
                    if (tPoints.X <= tPointe.X)
                    {
                        align = WindowsAPI.GDI.TA_BOTTOM;
                    }
                    else
                    {
                        align = WindowsAPI.GDI.TA_BOTTOM | WindowsAPI.GDI.TA_RIGHT;
                    }
                }
                else if (tPoints.X == clientRect.Left)
                {
                    align = 0;
                }
                else
                {
                    continue;
                }

                oldAlign = WindowsAPI.GDI.SetTextAlign(hdc, align);
                WindowsAPI.GDI.TextOut(hdc, tPoints.X, tPoints.Y, pNum, StringStream.GetByteCount(pNum));
                WindowsAPI.GDI.SetTextAlign(hdc, oldAlign);
            }

            // The text colour, font, background mode and pen are put back, and each created object
            // is deleted after its predecessor is reselected.
            WindowsAPI.GDI.SetTextColor(hdc, oldRGB);
            WindowsAPI.GDI.DeleteObject(oldRGB);
            WindowsAPI.GDI.SelectObject(hdc, oldIFont);
            WindowsAPI.GDI.DeleteObject(tFont);
            WindowsAPI.GDI.SetBkMode(hdc, oldMode);
            //将旧图形选回（退出前将先前设备描绘矩阵的回传值选回）
            WindowsAPI.GDI.SelectObject(hdc, oldPen);
            //删除旧画笔（释放资源）
            WindowsAPI.GDI.DeleteObject(mPen);
        }

        /// <summary>
        /// flag chooses the layout: true adds a leading StrDu and pads degrees to 2 digits, and a
        /// negative value takes StrE while a positive one takes StrW. false pads to 3 digits and
        /// reverses the suffixes.
        /// </summary>
        private string ToFormatCoord(double value, HCollector.DataSturct.CoordUnits unit, bool flag)
        {
            bool flaged;
            int dataCode;
            double subCode;
            int subSubCode;

            // The sign is removed first so the degree arithmetic works on a magnitude, and
            // rounding to ten places makes a value like 29.99999999999999 count as 30 before its
            // integer part is taken.
            flaged = value < 0;
            value = Math.Abs(value);
            //将value四舍五入，抹除value计算带来的误差
            value = Math.Round(value, 10);
            switch (unit)
            {
                // Degrees plus decimal minutes: 121.5 gives 121 and 30.00000. Minutes that round
                // to 60 at eight places carry into the degree and reset to 0.
                case HCollector.DataSturct.CoordUnits.DD:
                    dataCode = (int)value;
                    subCode = (value - dataCode) * 60;
                    if (Math.Round(subCode, 8) >= 60)
                    {
                        dataCode++;
                        subCode = 0;
                    }
                    if (flag)
                    {
                        return Properties.Resources.StrDu + dataCode.ToString().PadLeft(2, '0') + Properties.Resources.StrDu +
                            subCode.ToString("0.00000") + ((flaged) ? Properties.Resources.StrE : Properties.Resources.StrW);
                    }
                    return dataCode.ToString().PadLeft(3, '0') + Properties.Resources.StrDu +
                        subCode.ToString("0.00000") + ((flaged) ? Properties.Resources.StrW : Properties.Resources.StrE);

                // Degrees, whole minutes and seconds with five decimals: 30.5125 gives 30, 30 and
                // 45.00000. Seconds that round to 60 carry into minutes first, then 60 minutes
                // carry into degrees, so a double carry still works.
                case HCollector.DataSturct.CoordUnits.w3f:
                    dataCode = (int)value;
                    subSubCode = (int)((value - dataCode) * 60);
                    subCode = ((value - dataCode) * 60 - subSubCode) * 60;
                    if (Math.Round(subCode, 5) >= 60)
                    {
                        subSubCode++;
                        subCode = 0;
                    }
                    if (subSubCode >= 60)
                    {
                        dataCode++;
                        subSubCode = 0;
                    }
                    if (flag)
                    {
                        return Properties.Resources.StrDu + dataCode.ToString().PadLeft(2, '0') + Properties.Resources.StrDu +
                            subSubCode.ToString(("F0")) +
                            Properties.Resources.StrFen + subCode.ToString(("F5")) + Properties.Resources.StrMiao + ((flaged) ? Properties.Resources.StrE : Properties.Resources.StrW);
                    }
                    return dataCode.ToString().PadLeft(3, '0') + Properties.Resources.StrDu +
                        subSubCode.ToString(("F0")) +
                        Properties.Resources.StrFen + subCode.ToString(("F5")) + Properties.Resources.StrMiao + ((flaged) ? Properties.Resources.StrW : Properties.Resources.StrE);

                // Any other unit prints the decimal degrees with ten places, with the same suffix
                // rules as the other units.
                default:
                    if (flag)
                    {
                        return Properties.Resources.StrDu + value.ToString(("0.0000000000")).PadLeft(10, '0') + Properties.Resources.StrDu + ((flaged) ? Properties.Resources.StrE : Properties.Resources.StrW);
                    }
                    return value.ToString(("0.0000000000")).PadLeft(11, '0') + Properties.Resources.StrDu + ((flaged) ? Properties.Resources.StrW : Properties.Resources.StrE);
            }
        }

        /// <summary>
        /// Marks each grid intersection inside bounds with a small cross, up to 50 rows by 50
        /// columns, with no labels; pen width 0 draws one-pixel lines.
        /// </summary>
        protected void DrawCrossGrid(IntPtr hdc, AreaRect rect, double space)
        {
            int gridPen, gridOldPen;
            double orignN, orignE;
            Point p;

            if (TalsaTecSys.themestyle.Type == ThemeStyle.ThemeStyleMode.Light)
            {
                gridPen = WindowsAPI.GDI.CreatePen(WindowsAPI.GDI.PS_SOLID, 0, WindowsAPI.GDI.RGB(7, 7, 7));
            }
            else
            {
                gridPen = WindowsAPI.GDI.CreatePen(WindowsAPI.GDI.PS_SOLID, 0, WindowsAPI.GDI.RGB(240, 240, 240));
            }
            gridOldPen = WindowsAPI.GDI.SelectObject(hdc, gridPen);

            // Both origins use the same truncation as DrawDotGrid, giving the first multiple of
            // space near the south and west edges.
            orignN = (int)(rect.ToSouth / space);
            orignN *= space;
            orignE = (int)(rect.ToWest / space);
            orignE *= space;

            for (int i = 0; i < 50; i++)
            {
                double n;
                n = orignN + i * space;
                if (n < rect.ToSouth)
                {
                    continue;
                }
                if (n > rect.ToNorth)
                {
                    break;
                }
                // The column loop restarts for each row, so e is recomputed from orignE every
                // time; continue skips columns west of the view, and break ends the row past its
                // east edge.
                for (int j = 0; j < 50; j++)
                {
                    double e;
                    e = orignE + j * space;
                    if (e < rect.ToWest)
                    {
                        continue;
                    }
                    if (e > rect.ToEast)
                    {
                        break;
                    }
                    // Each intersection is converted to the screen on its own, and a plus sign
                    // with arms 3 pixels long is drawn centred on it.
                    p = coordLayer.GridToScreen(new PointXY(n, e));
                    //竖线
                    WindowsAPI.GDI.MoveTo(hdc, p.X, p.Y + 3);
                    WindowsAPI.GDI.LineTo(hdc, p.X, p.Y - 3);
                    //横线
                    WindowsAPI.GDI.MoveTo(hdc, p.X + 3, p.Y);
                    WindowsAPI.GDI.LineTo(hdc, p.X - 3, p.Y);
                }
            }

            WindowsAPI.GDI.SelectObject(hdc, gridOldPen);
            WindowsAPI.GDI.DeleteObject(gridPen);
        }

        #endregion
    }
}
