/*
 * Draws a map grid layer onto the layer's device context: grid lines or crosses, edge coordinate
 * labels and a scale bar. Invalidate locks the layer DC and calls DrawGrid. DrawGrid divides the
 * distance coordLayer reports for the layer height by gridSpace, snaps the result to a round step
 * with DataFormat, and converts that step to pixels before dispatching to the rotated line or
 * cross grid and then the scale tip. The line grid labels lines that end on the left or bottom
 * edge; the label methods turn screen points into coordinates and format them. DrawType,
 * CoordType, EnableCoordText and NorthUpMode steer what is drawn.
 */
using System;
using System.Linq;
using System.Drawing;
using WindowsAPI;
using Collector;
using System.Runtime.CompilerServices;
using HCollector.DataSturct;

namespace SingleSurveyLib
{
    public partial class GridLayerEx : ChartLayer
    {
        /// <summary>
        /// Standard Win32 DrawText flag values; DrawGridTip combines them to center single-line
        /// text without clipping, with DT_BOTTOM pushing the second label to the bottom of the box.
        /// </summary>
        private const int DT_CENTER = 0x1;
        private const int DT_BOTTOM = 0x8;
        private const int DT_SINGLELINE = 0x20;
        private const int DT_NOCLIP = 0x100;

        /// <summary>
        /// Gates all four label methods, each of which returns before creating a font when this is
        /// false; grid lines and the scale bar are still drawn.
        /// </summary>
        private bool enableCoordText = true;

        public bool EnableCoordText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.enableCoordText = value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.enableCoordText;
            }
        }

        /// <summary>
        /// Coord84 sends label text through HiMaxSys.CurrentCoord.BLtoxy and prints two decimals;
        /// any other value formats the raw screen-to-coordinate result with ToFormatCoord.
        /// </summary>
        private GridCoordType coordType;

        public GridCoordType CoordType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.coordType = value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.coordType;
            }
        }

        private GridDrawType drawType;

        public GridDrawType DrawType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The setter also fixes how many grid cells DrawGrid fits into the layer height,
                // so changing the type changes the spacing on the next redraw.
                this.drawType = value;
                if (this.drawType == GridDrawType.Type_Cross)
                {
                    this.gridSpace = 6;
                }
                else
                {
                    this.gridSpace = 4;
                }
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.drawType;
            }
        }

        /// <summary>
        /// Redraws the whole layer; callers get a fully drawn DC only after this returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Invalidate()
        {
            // Holding LayerDCLock keeps the base reset, the grid drawing and the IsNull update
            // from interleaving with other code that takes the same lock on LayerDC.
            lock (LayerDCLock)
            {
                base.Invalidate();
                // Runs after base.Invalidate so the grid is painted over whatever the base call
                // leaves in the DC.
                this.DrawGrid(LayerDC);
                this.IsNull = false;
            }
        }

        /// <summary>
        /// Only stores the mode; the label fonts and direction letters pick it up on the next
        /// Invalidate.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CurrentUpDirectionChanged(bool northUp)
        {
            NorthUpMode = northUp;
        }

        /// <summary>
        /// Snaps a positive length to a round step of 1, 2 or 5 times a power of ten. For positive
        /// dx, tt is 0 because dx is below 10^nLen, so rest is dx itself. Example: dx = 3456 gives
        /// nLen = 4 and steps 10000, 5000, 2000, 1000; 3456 lies in [2000, 5000) and is at or below
        /// the midpoint 3500, so it becomes 2000. dx = 8000 passes the midpoint 7500 and becomes
        /// 10000.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected long DataFormat(long dx)
        {
            // Zero would make Log10 return negative infinity, so a unit step is returned instead.
            if (dx == 0)
            {
                return 1;
            }
            // nLen is the digit count of dx, e.g. 750 gives 1 + 2 = 3, so arry[0] is the next
            // power of ten above dx.
            int nLen = 1 + (int)Math.Log10(dx * 1.0);
            long[] arry = new long[4];
            arry[0] = (long)Math.Pow(10, nLen);
            arry[1] = 5 * (long)Math.Pow(10, nLen - 1);
            arry[2] = 2 * (long)Math.Pow(10, nLen - 1);
            arry[3] = (long)Math.Pow(10, nLen - 1);
            // Whole multiples of arry[0] are split off so only the remainder is snapped.
            long tt = dx / arry[0] * arry[0];
            long rest = dx - tt;

            // The checks run in descending order on the updated rest; once rest is snapped to a
            // band's lower bound it fails the next band's upper test, so each value is snapped at
            // most once.
            if (rest < arry[0] && rest >= arry[1])
            {
                rest = rest <= (arry[0] + arry[1]) / 2 ? arry[1] : arry[0];
            }
            if (rest < arry[1] && rest >= arry[2])
            {
                rest = rest <= (arry[1] + arry[2]) / 2 ? arry[2] : arry[1];
            }
            if (rest < arry[2] && rest >= arry[3])
            {
                rest = rest <= (arry[2] + arry[3]) / 2 ? arry[3] : arry[2];
            }
            if (rest < arry[3] && rest >= 0)
            {
                rest = rest <= arry[3] / 2 ? 0 : arry[3];
            }
            // Adds back the split-off multiple; with positive input tt is 0, so dx becomes the
            // snapped step.
            dx = rest + tt;

            // For values with two or more digits, rounds the result to a multiple of ten, or to a
            // value ending in 5 when its last digit is 5 or more.
            if (nLen > 1)
            {
                if (dx / 10.0 - (long)(dx / 10.0) >= 0.5)
                {
                    dx = (long)(dx / 10.0) * 10 + 5;
                }
                else
                {
                    dx = (long)(dx / 10.0) * 10;
                }
            }

            return dx;
        }

        /// <summary>
        /// Draws one full grid frame on hdc. The rectangle starts at (0,0), which the edge tests in
        /// the line grid rely on: X == 0 means the left edge and Y == Height the bottom.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void DrawGrid(IntPtr hdc)
        {
            // Mode 1 is the GDI transparent background, so text and dotted pens do not paint
            // background boxes; the previous mode is restored at the end.
            int nPreMode = GDI.SetBkMode(hdc, 1);
            Rectangle rect = new Rectangle(new System.Drawing.Point(), this.LayerSize);
            double distance = this.coordLayer.GetDistance(rect.Height);
            // Example: if GetDistance returns 3000 and gridSpace is 4, DataFormat(750) returns
            // 500, so each cell spans 500 ground units.
            double space = DataFormat((long)(distance / this.gridSpace));
            // The rounded ground step is converted back to pixels; the rotated grid loops divide
            // by this value.
            int nSpace = (int)Math.Round(this.coordLayer.GetScreenLength(space));
            // The check covers only the switch: a step that rounds to zero pixels would divide by
            // zero in the loop bounds. The scale tip below is still drawn.
            if (nSpace > 0)
            switch (this.drawType)
            {
                case GridDrawType.Type_Line:
                    this.DrawDotGrid(hdc, rect, nSpace, this.coordLayer.CurrentAngle);
                    break;
                default:
                    this.DrawCrossGrid(hdc, rect, nSpace, this.coordLayer.CurrentAngle);
                    break;
            }
            // Gets the unrounded ground step, so the label shows the same value the grid cells
            // use.
            this.DrawGridTip(hdc, rect, space);
            GDI.SetBkMode(hdc, nPreMode);
        }

        /// <summary>
        /// Draws a scale bar whose pixel length equals one grid step, with the step length above it
        /// and the current scale ratio below it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void DrawGridTip(IntPtr hdc, Rectangle rect, double space)
        {
            int nlen = (int)Math.Round(this.coordLayer.GetScreenLength(space));
            // The bar is anchored 280 pixels plus its own length in from the right edge and 25
            // pixels down, so longer steps move its left end further left.
            System.Drawing.Point pt = new System.Drawing.Point(rect.Right - nlen - 280, rect.Top + 25);
            // A 4-pixel solid pen draws the bar. The pen is selected out before DeleteObject,
            // because a GDI object must not be deleted while it is selected into a DC.
            int hPen = GDI.CreatePen(0, 4, GDI.RGB(0, 0, 0));
            int hPrePen = GDI.SelectObject(hdc, hPen);
            GDI.MoveTo(hdc, pt.X, pt.Y);
            GDI.LineTo(hdc, pt.X + nlen, pt.Y);
            GDI.SelectObject(hdc, hPrePen);
            GDI.DeleteObject(hPen);
            // Thinner 2-pixel pen for the two 10-pixel end ticks.
            hPen = GDI.CreatePen(0, 2, GDI.RGB(0, 0, 0));
            hPrePen = GDI.SelectObject(hdc, hPen);
            GDI.MoveTo(hdc, pt.X, pt.Y + 5);
            GDI.LineTo(hdc, pt.X, pt.Y - 5);
            // The right tick sits 2 pixels past the bar end.
            GDI.MoveTo(hdc, pt.X + nlen + 2, pt.Y + 5);
            GDI.LineTo(hdc, pt.X + nlen + 2, pt.Y - 5);
            GDI.SelectObject(hdc, hPrePen);
            GDI.DeleteObject(hPen);
            int hFont = GDI.CreateFont(18, 0, 0, 0, 400, 0, 0, 0, 0, 0, 0, 0, 32, "宋体");
            int hPreFont = GDI.SelectObject(hdc, hFont);
            int nPreMode = GDI.SetBkMode(hdc, 1);
            int nPreAlign = GDI.SetTextAlign(hdc, 0);
            // The 40-pixel-high box is centered on the bar. Top-aligned text lands above the bar,
            // and the DT_BOTTOM text lands below it.
            RECT rt = new RECT();
            rt.Left = pt.X;
            rt.Right = pt.X + nlen;
            rt.Top = pt.Y - 20;
            rt.Bottom = pt.Y + 20;
            // Two decimals followed by a distance unit suffix.
            string dis = space.ToString("F2") + "米";
            // The length argument comes from StringStream.GetByteCount, not from the string's
            // character count. DT_NOCLIP lets a label wider than a short bar spill past the box.
            GDI.DrawText(hdc, dis, Collector.StringStream.GetByteCount(dis), ref rt, DT_NOCLIP | DT_SINGLELINE | DT_CENTER);
            string scale = "1:" + this.coordLayer.CurrentScale.ToString();
            // Reuses the same box; DT_BOTTOM places the scale ratio at its lower edge.
            GDI.DrawText(hdc, scale, Collector.StringStream.GetByteCount(scale), ref rt, DT_NOCLIP | DT_SINGLELINE | DT_CENTER | DT_BOTTOM);
            GDI.SetBkMode(hdc, nPreMode);
            GDI.SetTextAlign(hdc, nPreAlign);
            GDI.SelectObject(hdc, hPreFont);
            GDI.DeleteObject(hFont);
        }

        /// <summary>
        /// Draws the line grid rotated by the map angle. Lines are built in an unrotated frame six
        /// views wide and tall, centered on the origin, so after any rotation they still cross the
        /// whole view. They are then rotated by PI minus angle and passed to Cohen_SuntherLand with
        /// clientRect, which can move both endpoints by ref. Lines that end on the left or bottom
        /// edge get a label.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void DrawDotGrid(IntPtr hdc, Rectangle clientRect, int space, double angle)
        {
            // Pen style 2 is the GDI dotted pen; its width is 0, in a near-black color.
            int hPen = GDI.CreatePen(2, 0, GDI.RGB(7, 7, 7));
            int hPrePen = GDI.SelectObject(hdc, hPen);
            double f_sin = Math.Sin(Math.PI - angle);
            double f_cos = Math.Cos(Math.PI - angle);
            // The pan offsets are rotated into the grid's frame so the grid phase follows the
            // panned map.
            double nRotatedX = this.XOffSet * f_cos + this.YOffSet * f_sin;
            double nRotatedY = this.YOffSet * f_cos - this.XOffSet * f_sin;

            // Example: a height of 600 and a space of 100 gives 36 + 1 = 37 horizontal lines,
            // spaced evenly from -1800 upward.
            for (int nTemp = 0; nTemp <= clientRect.Height * 6 / space; nTemp++)
            {
                // Taking the offset modulo space keeps the shift within one cell, so panning
                // slides the grid without changing how many lines are drawn.
                int y = (int)(-3 * clientRect.Height + nRotatedY % space + nTemp * space);
                System.Drawing.Point ptFrom = new System.Drawing.Point(-3 * clientRect.Width, y);
                System.Drawing.Point ptTo = new System.Drawing.Point(clientRect.Width * 3, y);
                // Standard 2D rotation of both endpoints by the angle whose sine and cosine were
                // computed above.
                System.Drawing.Point ptlocal = new System.Drawing.Point((int)(ptFrom.X * f_cos - ptFrom.Y * f_sin), (int)(ptFrom.X * f_sin + ptFrom.Y * f_cos));
                System.Drawing.Point ptremote = new System.Drawing.Point((int)(ptTo.X * f_cos - ptTo.Y * f_sin), (int)(ptTo.X * f_sin + ptTo.Y * f_cos));
                Collector.AreaClip.Cohen_SuntherLand(ref ptlocal, ref ptremote, clientRect);
                GDI.MoveTo(hdc, ptlocal.X, ptlocal.Y);
                GDI.LineTo(hdc, ptremote.X, ptremote.Y);
                // Lines that lie wholly outside the view are not labelled.
                if (clientRect.Contains(ptlocal) || clientRect.Contains(ptremote))
                {
                    // Each check passes the edge endpoint first, because the label methods format
                    // pt1 and use pt2 only to choose the text alignment. A line ending at the
                    // bottom-left corner matches two checks and is labelled twice.
                    if (ptlocal.X == 0)
                    {
                        this.DrawLatText(hdc, clientRect, ptlocal, ptremote, angle);
                    }
                    if (ptremote.X == 0)
                    {
                        this.DrawLatText(hdc, clientRect, ptremote, ptlocal, angle);
                    }
                    if (ptlocal.Y == clientRect.Height)
                    {
                        this.DrawLatText(hdc, clientRect, ptlocal, ptremote, angle);
                    }
                    if (ptremote.Y == clientRect.Height)
                    {
                        this.DrawLatText(hdc, clientRect, ptremote, ptlocal, angle);
                    }
                }
            }

            // Second family: vertical lines in the unrotated frame, labelled by DrawLongText
            // instead of DrawLatText.
            for (int nTemp = 0; nTemp <= clientRect.Width * 6 / space; nTemp++)
            {
                int x = (int)(-3 * clientRect.Width + nRotatedX % space + nTemp * space);
                System.Drawing.Point ptFrom = new System.Drawing.Point(x, -3 * clientRect.Height);
                System.Drawing.Point ptTo = new System.Drawing.Point(x, 3 * clientRect.Height);
                System.Drawing.Point ptlocal1 = new System.Drawing.Point((int)(ptFrom.X * f_cos - ptFrom.Y * f_sin), (int)(ptFrom.X * f_sin + ptFrom.Y * f_cos));
                System.Drawing.Point ptremote1 = new System.Drawing.Point((int)(ptTo.X * f_cos - ptTo.Y * f_sin), (int)(ptTo.X * f_sin + ptTo.Y * f_cos));
                Collector.AreaClip.Cohen_SuntherLand(ref ptlocal1, ref ptremote1, clientRect);
                GDI.MoveTo(hdc, ptlocal1.X, ptlocal1.Y);
                GDI.LineTo(hdc, ptremote1.X, ptremote1.Y);
                if (clientRect.Contains(ptlocal1) || clientRect.Contains(ptremote1))
                {
                    if (ptlocal1.X == 0)
                    {
                        this.DrawLongText(hdc, clientRect, ptlocal1, ptremote1, angle);
                    }
                    if (ptremote1.X == 0)
                    {
                        this.DrawLongText(hdc, clientRect, ptremote1, ptlocal1, angle);
                    }
                    if (ptlocal1.Y == clientRect.Height)
                    {
                        this.DrawLongText(hdc, clientRect, ptlocal1, ptremote1, angle);
                    }
                    if (ptremote1.Y == clientRect.Height)
                    {
                        this.DrawLongText(hdc, clientRect, ptremote1, ptlocal1, angle);
                    }
                }
            }

            GDI.SelectObject(hdc, hPrePen);
            GDI.DeleteObject(hPen);
        }

        /// <summary>
        /// Draws a small cross at every rotated lattice point across the six-view square. These
        /// crosses are neither clipped nor labelled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void DrawCrossGrid(IntPtr hdc, Rectangle clientRect, int space, double angle)
        {
            // Solid 1-pixel black pen.
            int hPen = GDI.CreatePen(0, 0, GDI.RGB(Color.Black.R, Color.Black.G, Color.Black.B));
            int hPrePen = GDI.SelectObject(hdc, hPen);
            double f_sin = Math.Sin(Math.PI - angle);
            double f_cos = Math.Cos(Math.PI - angle);
            // This rotation of the offsets uses the same matrix form as the endpoints below, so
            // the lattice phase turns with the crosses.
            double nRotatedX = this.XOffSet * f_cos - this.YOffSet * f_sin;
            double nRotatedY = this.XOffSet * f_sin + this.YOffSet * f_cos;
            // Like the line grid, the cross loops count cells across six views, starting at -3
            // times the size, so the crosses cover the whole extended square.
            for (int j = 0; j <= clientRect.Height * 6 / space; j++)
            {
                // Example: a 600 by 800 view with a space of 100 gives 37 rows by 49 columns, so
                // 1813 crosses.
                int y = (int)(-3 * clientRect.Height + nRotatedY % space + j * space);
                for (int i = 0; i <= clientRect.Width * 6 / space; i++)
                {
                    int x = (int)(-3 * clientRect.Width + nRotatedX % space + i * space);
                    // Each arm reaches 4 pixels either side of the lattice point before rotation;
                    // the horizontal arm is drawn first, then the vertical one.
                    System.Drawing.Point ptFrom = new System.Drawing.Point(x - 4, y);
                    System.Drawing.Point ptTo = new System.Drawing.Point(x + 4, y);
                    System.Drawing.Point ptlocal1 = new System.Drawing.Point((int)(ptFrom.X * f_cos - ptFrom.Y * f_sin), (int)(ptFrom.X * f_sin + ptFrom.Y * f_cos));
                    System.Drawing.Point ptremote1 = new System.Drawing.Point((int)(ptTo.X * f_cos - ptTo.Y * f_sin), (int)(ptTo.X * f_sin + ptTo.Y * f_cos));
                    GDI.MoveTo(hdc, ptlocal1.X, ptlocal1.Y);
                    GDI.LineTo(hdc, ptremote1.X, ptremote1.Y);
                    ptFrom = new System.Drawing.Point(x, y - 4);
                    ptTo = new System.Drawing.Point(x, y + 4);
                    ptlocal1 = new System.Drawing.Point((int)(ptFrom.X * f_cos - ptFrom.Y * f_sin), (int)(ptFrom.X * f_sin + ptFrom.Y * f_cos));
                    ptremote1 = new System.Drawing.Point((int)(ptTo.X * f_cos - ptTo.Y * f_sin), (int)(ptTo.X * f_sin + ptTo.Y * f_cos));
                    GDI.MoveTo(hdc, ptlocal1.X, ptlocal1.Y);
                    GDI.LineTo(hdc, ptremote1.X, ptremote1.Y);
                }
            }

            GDI.SelectObject(hdc, hPrePen);
            GDI.DeleteObject(hPen);
        }

        /// <summary>
        /// Unrotated cross grid over clientRect, starting at its top-left corner. Every cross
        /// triggers a longitude label, and every row triggers a latitude label.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawCrossGrid(IntPtr hdc, Rectangle clientRect, int space)
        {
            int hPen = GDI.CreatePen(0, 0, GDI.RGB(Color.Black.R, Color.Black.G, Color.Black.B));
            int hPrePen = GDI.SelectObject(hdc, hPen);
            // Integer division; the start is shifted by the offset modulo space, so row count is
            // height / space + 1.
            for (int i = 0; i <= clientRect.Height / space; i++)
            {
                int y = clientRect.Top + this.YOffSet % space + i * space;
                for (int n = 0; n <= clientRect.Width / space; n++)
                {
                    int x = clientRect.Left + this.XOffSet % space + n * space;
                    // GDI LineTo excludes its final pixel, so -4 to +5 draws a 9-pixel arm
                    // centered on x.
                    GDI.MoveTo(hdc, x - 4, y);
                    GDI.LineTo(hdc, x + 5, y);
                    GDI.MoveTo(hdc, x, y - 4);
                    GDI.LineTo(hdc, x, y + 5);
                    this.DrawLongText(hdc, clientRect, x);
                }
                this.DrawLatText(hdc, clientRect, y);
            }

            GDI.SelectObject(hdc, hPrePen);
            GDI.DeleteObject(hPen);
        }

        /// <summary>
        /// Unrotated line grid that spans clientRect exactly, labelling each line at its left or
        /// bottom end.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawDotGrid(IntPtr hdc, Rectangle clientRect, int space)
        {
            int hPen = GDI.CreatePen(2, 0, GDI.RGB(7, 7, 7));
            int hPrePen = GDI.SelectObject(hdc, hPen);
            for (int i = 0; i <= clientRect.Height / space; i++)
            {
                int y = clientRect.Top + this.YOffSet % space + i * space;
                GDI.MoveTo(hdc, clientRect.Left, y);
                GDI.LineTo(hdc, clientRect.Right, y);
                this.DrawLatText(hdc, clientRect, y);
            }
            // Starts at 1, so no vertical line is drawn at the first column position.
            for (int n = 1; n <= clientRect.Width / space; n++)
            {
                int x = clientRect.Left + this.XOffSet % space + n * space;
                GDI.MoveTo(hdc, x, clientRect.Top);
                GDI.LineTo(hdc, x, clientRect.Bottom);
                this.DrawLongText(hdc, clientRect, x);
            }

            GDI.SelectObject(hdc, hPrePen);
            GDI.DeleteObject(hPen);
        }

        /// <summary>
        /// Latitude label for an unrotated horizontal line at height nOffset, drawn at the left
        /// edge.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawLatText(IntPtr hdc, Rectangle clientRect, int nOffset)
        {
            if (!enableCoordText) return;
            // A 15-pixel font with escapement 0, so the text is horizontal.
            int hFont = GDI.CreateFont(15, 0, 0, 0, 400, 0, 0, 0, 0, 0, 0, 0, 32, "宋体");
            int hPreFont = GDI.SelectObject(hdc, hFont);
            // Alignment 8 is bottom alignment, so the text sits just above the line at nOffset.
            int nPreAlign = GDI.SetTextAlign(hdc, 8);
            // The label value is the coordinate of the line's left end.
            PointXY pt = this.coordLayer.ScreenToCoord(new System.Drawing.Point(clientRect.Left, nOffset));
            string strText = "";
            double B = 0;
            double L = 0;
            if (this.coordType != GridCoordType.Coord84)
            {
                strText = this.ToFormatCoord(pt.dNorth, CoordUnits.dmS, true);
            }
            else
            {
                // B and L start at 0 and are filled by reference; only B is shown here.
                HiMaxSys.CurrentCoord.BLtoxy(pt.dNorth, pt.dEast, ref B, ref L);
                strText = B.ToString("F2");
            }
            GDI.TextOut(hdc, clientRect.Left, nOffset, strText, strText.Length);
            GDI.SetTextAlign(hdc, nPreAlign);
            GDI.SelectObject(hdc, hPreFont);
            GDI.DeleteObject(hFont);
        }

        /// <summary>
        /// Longitude label for an unrotated vertical line at x, drawn at the bottom edge.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawLongText(IntPtr hdc, Rectangle clientRect, int nOffset)
        {
            if (!enableCoordText) return;
            // Escapement 900 is in tenths of a degree, so the text runs upward at 90 degrees along
            // the line.
            int hFont = GDI.CreateFont(15, 0, 900, 0, 400, 0, 0, 0, 0, 0, 0, 0, 32, "宋体");
            int hPreFont = GDI.SelectObject(hdc, hFont);
            int nPreAlign = GDI.SetTextAlign(hdc, 8);
            // The label value is the coordinate where the line meets the bottom edge.
            PointXY pt = this.coordLayer.ScreenToCoord(new System.Drawing.Point(nOffset, clientRect.Bottom));
            string strText = "";
            double B = 0;
            double L = 0;
            if (this.coordType != GridCoordType.Coord84)
            {
                strText = this.ToFormatCoord(pt.dEast, CoordUnits.dmS, false);
            }
            else
            {
                HiMaxSys.CurrentCoord.BLtoxy(pt.dNorth, pt.dEast, ref B, ref L);
                strText = L.ToString("F2");
            }
            GDI.TextOut(hdc, nOffset, clientRect.Bottom, strText, strText.Length);
            GDI.SetTextAlign(hdc, nPreAlign);
            GDI.SelectObject(hdc, hPreFont);
            GDI.DeleteObject(hFont);
        }

        /// <summary>
        /// Latitude label for a rotated grid line. pt1 is the endpoint on the left or bottom edge;
        /// pt2 only decides which side of the line the text is placed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void DrawLatText(IntPtr hdc, Rectangle clientRect, System.Drawing.Point pt1, System.Drawing.Point pt2, double angle)
        {
            if (!enableCoordText) return;
            // Escapement is whole degrees times ten, folded modulo 1800. Example: PI/6 gives 30
            // degrees, so 300; 200 degrees gives 2000 % 1800 = 200. The cast truncates before the
            // multiply, so fractional degrees are dropped.
            int hFont = GDI.CreateFont(15, 0, (int)(180 * angle / Math.PI) * 10 % 1800, 0, 400, 0, 0, 0, 0, 0, 0, NorthUpMode ? 0 : 8, 32, "宋体");
            int hPreFont = GDI.SelectObject(hdc, hFont);
            // The returned value is overwritten by the branch calls below, so the restore at the
            // end uses whichever alignment was replaced last.
            int nPreAlign = GDI.SetTextAlign(hdc, 0);
            PointXY pt = this.coordLayer.ScreenToCoord(pt1);
            string strText = "";
            double B = 0;
            double L = 0;
            if (this.coordType != GridCoordType.Coord84)
            {
                strText = this.ToFormatCoord(pt.dNorth, CoordUnits.dmS, true);
                // A direction letter is appended after ToFormatCoord's own letter, chosen from the
                // sign of dNorth.
                strText = strText + (pt.dNorth >= 0 ? "W" : "E");
            }
            else
            {
                HiMaxSys.CurrentCoord.BLtoxy(pt.dNorth, pt.dEast, ref B, ref L);
                strText = B.ToString("F2");
                if (!NorthUpMode)
                    strText = strText + "W";
            }
            // On the left edge the text is bottom-aligned when pt2 lies lower on screen or level,
            // and top-aligned otherwise.
            if (pt1.X == 0)
            {
                if (pt1.Y <= pt2.Y)
                    nPreAlign = GDI.SetTextAlign(hdc, 8);
                else
                    nPreAlign = GDI.SetTextAlign(hdc, 0);
                GDI.TextOut(hdc, 0, pt1.Y, strText, strText.Length);
            }
            // Same choice on the bottom edge, based on whether pt2 lies to the right.
            if (pt1.Y == clientRect.Height)
            {
                if (pt1.X <= pt2.X)
                    nPreAlign = GDI.SetTextAlign(hdc, 8);
                else
                    nPreAlign = GDI.SetTextAlign(hdc, 0);
                GDI.TextOut(hdc, pt1.X, pt1.Y, strText, strText.Length);
            }
            GDI.SetTextAlign(hdc, nPreAlign);
            GDI.SelectObject(hdc, hPreFont);
            GDI.DeleteObject(hFont);
        }

        /// <summary>
        /// Longitude label for a rotated grid line. It follows the same placement rules as the
        /// latitude label but formats dEast or L.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void DrawLongText(IntPtr hdc, Rectangle clientRect, System.Drawing.Point pt1, System.Drawing.Point pt2, double angle)
        {
            if (!enableCoordText) return;
            // The extra 900 turns the text 90 degrees further. Example: a 30-degree angle gives
            // (300 + 900) % 1800 = 1200, so 120 degrees.
            int hFont = GDI.CreateFont(15, 0, ((int)(180 * angle / Math.PI) * 10 + 900) % 1800, 0, 400, 0, 0, 0, 0, 0, 0, NorthUpMode ? 0 : 8, 32, "宋体");
            int hPreFont = GDI.SelectObject(hdc, hFont);
            int nPreAlign = GDI.SetTextAlign(hdc, 8);
            PointXY pt = this.coordLayer.ScreenToCoord(pt1);
            string strText = "";
            double B = 0;
            double L = 0;
            if (this.coordType != GridCoordType.Coord84)
            {
                strText = this.ToFormatCoord(pt.dEast, CoordUnits.dmS, false);
                // An extra letter chosen from the sign of dEast, after ToFormatCoord's own letter.
                strText = strText + (pt.dEast >= 0 ? "S" : "N");
            }
            else
            {
                HiMaxSys.CurrentCoord.BLtoxy(pt.dNorth, pt.dEast, ref B, ref L);
                strText = L.ToString("F2");
                if (!NorthUpMode)
                    strText = strText + "S";
            }
            if (pt1.X == 0)
            {
                if (pt1.Y <= pt2.Y)
                    nPreAlign = GDI.SetTextAlign(hdc, 8);
                else
                    nPreAlign = GDI.SetTextAlign(hdc, 0);
                GDI.TextOut(hdc, 0, pt1.Y, strText, strText.Length);
            }
            if (pt1.Y == clientRect.Height)
            {
                if (pt1.X <= pt2.X)
                    nPreAlign = GDI.SetTextAlign(hdc, 8);
                else
                    nPreAlign = GDI.SetTextAlign(hdc, 0);
                GDI.TextOut(hdc, pt1.X, pt1.Y, strText, strText.Length);
            }
            GDI.SetTextAlign(hdc, nPreAlign);
            GDI.SelectObject(hdc, hPreFont);
            GDI.DeleteObject(hFont);
        }

        /// <summary>
        /// Formats a coordinate by unit, with a hemisphere letter at the end. flag true uses E for
        /// negative and W otherwise; flag false uses N for negative and S otherwise. The sign
        /// itself is never printed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ToFormatCoord(double value, CoordUnits unit, bool flag)
        {
            // The sign is captured before Math.Abs, because it is needed only for the letter.
            bool blSignral = value < 0;
            value = Math.Abs(value);
            // Rounding to 10 places lets values a hair below a whole number, like 30.99999999999,
            // reach 31 before the integer part is taken.
            value = Math.Round(value, 10);
            switch (unit)
            {
                // Whole units followed by decimal minutes with no separator. Example: 12.5 gives
                // 12 and 30, printed as "1230.00000000'" plus the letter.
                case CoordUnits.dS:
                    int nUnits = (int)value;
                    double min = (value - nUnits) * 60;
                    // Minutes that round to 60 carry into the unit, so 60 minutes is never
                    // printed.
                    if (Math.Round(min, 8) >= 60)
                    {
                        nUnits++;
                        min = 0.0;
                    }

                    if (flag)
                    {
                        return "" + nUnits + "" + min.ToString("F8") + "\'" + (blSignral ? "E" : "W");
                    }

                    return nUnits + "" + min.ToString("F8") + "\'" + (blSignral ? "N" : "S");

                // Units, two-digit minutes and decimal seconds. Example: 12.75 gives 12, 45 and 0,
                // printed as "1245'0.00000000" followed by a quote and the letter.
                case CoordUnits.dcmS:
                    int nUnits1 = (int)value;
                    int nMinUnits1 = (int)((value - nUnits1) * 60);
                    double nSeUnits1 = ((value - nUnits1) * 60 - nMinUnits1) * 60;
                    // Seconds carry first so that the minute carry below can cascade into the
                    // units.
                    if (Math.Round(nSeUnits1, 5) >= 60)
                    {
                        nMinUnits1++;
                        nSeUnits1 = 0.0;
                    }

                    if (nMinUnits1 >= 60)
                    {
                        nUnits1++;
                        nMinUnits1 = 0;
                    }

                    if (flag)
                    {
                        return "" + nUnits1 + "" + nMinUnits1.ToString("00") + "\'" + nSeUnits1.ToString("F8") + "\"" + (blSignral ? "E" : "W");
                    }
                    return nUnits1 + "" + nMinUnits1.ToString("00") + "\'" + nSeUnits1.ToString("F8") + "\"" + (blSignral ? "N" : "S");

                // Any other unit prints the absolute value with eight decimals. Example: -3.5 with
                // flag false gives "3.50000000N".
                default:
                    if (flag)
                    {
                        return "" + value.ToString("F8") + "" + (blSignral ? "E" : "W");
                    }
                    return value.ToString("F8") + "" + (blSignral ? "N" : "S");
            }
        }
    }
}
