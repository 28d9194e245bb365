/*
 * Renders a map layer's coordinate grid into the layer's device context through raw GDI calls.
 * Invalidate drives the whole path under LayerDCLock by calling DrawGrid. DrawGrid turns the layer
 * height into a rounded ground step with DataFormat, converts it to pixels, and draws either
 * dotted full-length lines or small crosses rotated to the map's current angle, then adds a scale
 * bar with scale text. Line ends that land on the left or bottom edge are labelled with geographic
 * or projected coordinates, chosen by CoordType and formatted by ToFormatCoord. Pens and fonts are
 * created per call and deleted before each method returns.
 */
using System;
using System.Drawing;
using Collector;
using HCollector.DataSturct;
using WindowsAPI;

namespace SingleSurveyLib
{
    public partial class GridLayerEx : ChartLayer
    {
        
        /// <summary>
        /// Only the label methods read this; when it is false they return before creating a font,
        /// so grid lines still draw but no coordinate text appears.
        /// </summary>
        public bool EnableCoordText
        {
            set { enableCoordText = value; }
            get { return enableCoordText; }
        }
        /// <summary>
        /// Type_BL labels with degrees from the screen-to-coordinate conversion; any other value
        /// projects the point through HiMaxSys.CurrentCoord.BLtoxy and prints the projected number.
        /// </summary>
        public GridCoordType CoordType
        {
            set { coordType = value; }
            get { return coordType; }
        }
        /// <summary>
        /// Setting the draw type also sets how many grid steps DrawGrid aims to fit into the layer
        /// height: 6 for crosses and 4 for anything else, so cross grids come out denser.
        /// </summary>
        public GridDrawType DrawType
        {
            set
            {
                drawType = value;
                switch (drawType)
                {
                    case GridDrawType.Type_Cross:
                        {
                            gridSpace = 6;
                            break;
                        }
                    default:
                        {
                            gridSpace = 4;
                            break;
                        }
                }
            }
            get { return drawType; }
        }

        /// <summary>
        /// Redraws the grid into LayerDC while holding LayerDCLock, so the base reset, the drawing
        /// and the clearing of IsNull happen as one step for other users of the same lock.
        /// </summary>
        public override void Invalidate()
        {
            lock (LayerDCLock)
            {
                base.Invalidate();
                DrawGrid(LayerDC);
                IsNull = false;
            }
        }

        /// <summary>
        /// Only records the mode and redraws nothing, so the new orientation shows up in the labels
        /// at the next Invalidate.
        /// </summary>
        public void CurrentUpDirectionChanged(bool northUp)
        {
            NorthUpMode = northUp;
        }

        /// <summary>
        /// Snaps a positive length to a round step of 1, 2 or 5 times a power of ten. The digit
        /// count gives index, and data holds 10^index plus 5, 2 and 1 times 10^(index-1); z moves
        /// to the nearer bound it lies between, with ties going to the lower one. Example: dx=37
        /// gives index 2 and data 100/50/20/10; 37 lies in [20,50) and is above 35, so the result
        /// is 50. In the same way dx=1234 gives 1000 and dx=7 gives 5. Zero returns 1 before the
        /// logarithm is taken.
        /// </summary>
        protected long DataFormat(long dx)
        {
            int index;
            long[] data;
            long z, r;
            if (dx == 0)
                return 1;
            index = 1 + (int)Math.Log10(dx * 1.0);
            data = new long[4];
            data[0] = (long)Math.Pow(10, index);
            data[1] = 5 * (long)Math.Pow(10, index - 1);
            data[2] = 2 * (long)Math.Pow(10, index - 1);
            data[3] = (long)Math.Pow(10, index - 1);
            // Because data[0] is the first power of ten above dx, r is zero for any positive dx
            // and z starts out as dx itself.
            r = dx / data[0] * data[0];
            z = dx - r;
            if (z < data[0] && z >= data[1])
                z = z > (data[0] + data[1]) / 2 ? data[0] : data[1];
            if (z < data[1] && z >= data[2])
                z = z > (data[1] + data[2]) / 2 ? data[1] : data[2];
            if (z < data[2] && z >= data[3])
                z = z > (data[2] + data[3]) / 2 ? data[2] : data[3];
            if (z < data[3] && z >= 0)
                z = z > data[3] / 2 ? data[3] : 0;
            dx = z + r;
            // For results of two or more digits the ones digit is cut back to 0 or 5, so 57 would
            // become 55 and 53 would become 50. The snapped steps are already multiples of 10 here
            // and pass through unchanged.
            if (index > 1)
            {
                if (dx / 10.0 - (long)(dx / 10.0) >= 0.5)
                    dx = (long)(dx / 10.0) * 10 + 5;
                else
                    dx = (long)(dx / 10.0) * 10;
            }
            return dx;
        }

        protected void DrawGrid(IntPtr hdc)
        {
            int imode;
            int iSpace;
            Rectangle clientRect;
            double xSpace;
            double space;

            // Mode 1 is GDI's transparent background, so text and dotted lines leave what lies
            // beneath visible; the previous mode is restored at the end.
            imode = GDI.SetBkMode(hdc, 1);

            #region Get ClientDC Rectangle And  Sets
            // The rectangle starts at 0,0 with the layer size, so its left edge is x=0 and its
            // bottom is y=Height, which are the values the label edge tests compare against.
            clientRect = new Rectangle();
            clientRect.Size = LayerSize;
            #endregion

            // This is the ground distance covered by the layer height; dividing it by gridSpace
            // and snapping it gives the step. Example: 4936 units over 4 steps is 1234, which
            // snaps to 1000, and iSpace is then the pixel length of 1000 units at the current
            // scale.
            xSpace = coordLayer.GetDistance(clientRect.Height);

            space = DataFormat((long)(xSpace / gridSpace));
            iSpace = (int)Math.Round(coordLayer.GetScreenLength(space));
            // Only Type_Dot selects the line grid; every other draw type, Type_Cross included,
            // draws crosses.
            switch (drawType)
            {
                case GridDrawType.Type_Dot:
                    {
                        DrawDotGrid(hdc, clientRect, iSpace, coordLayer.CurrentAngle);
                        break;
                    }
                default:
                    {
                        DrawCrossGrid(hdc, clientRect, iSpace, coordLayer.CurrentAngle);
                        break;
                    }
            }
            // The tip receives the ground step rather than pixels, so its label shows world units
            // and it recomputes the bar's pixel width itself.
            DrawGridTip(hdc, clientRect, space);
            GDI.SetBkMode(hdc, imode);
        }

        /// <summary>
        /// Draws a scale bar one grid step long near the top right, and writes the step value and
        /// the current map scale in a 40-pixel-high box around the bar.
        /// </summary>
        protected void DrawGridTip(IntPtr hdc, Rectangle rect, double space)
        {
            int iWidth;
            Point point;
            WindowsAPI.RECT cRect;
            string text;
            string text1;
            int oldFont, newFont, oldMode;
            int pen, penOld;
            int oldAlign; //用来保存以前的对齐方式

            iWidth = (int)Math.Round(coordLayer.GetScreenLength(space));
            // The bar's left end sits 280 pixels plus the bar's own width in from the right edge
            // and 25 pixels down, so the bar always ends 280 pixels short of the right edge
            // whatever its length.
            point = new Point(rect.Right - iWidth - 280, rect.Top + 25);

            #region Draw Scale
            //比例尺标注
            pen = GDI.CreatePen(0, 4, GDI.RGB(0, 0, 0));
            penOld = GDI.SelectObject(hdc, pen);
            GDI.MoveTo(hdc, point.X, point.Y);
            GDI.LineTo(hdc, point.X + iWidth, point.Y);
            GDI.SelectObject(hdc, penOld);
            GDI.DeleteObject(pen);

            // A thinner pen draws the end ticks, each reaching 5 pixels above and below the bar;
            // the right tick is shifted 2 pixels past the bar's end.
            pen = GDI.CreatePen(0, 2, GDI.RGB(0, 0, 0));
            penOld = GDI.SelectObject(hdc, pen);
            GDI.MoveTo(hdc, point.X, point.Y + 5);
            GDI.LineTo(hdc, point.X, point.Y - 5);
            GDI.MoveTo(hdc, point.X + iWidth + 2, point.Y + 5);
            GDI.LineTo(hdc, point.X + iWidth + 2, point.Y - 5);
            GDI.SelectObject(hdc, penOld);
            GDI.DeleteObject(pen);
            #endregion

            newFont = GDI.CreateFont(18, 0, 0, 0, 400, 0, 0, 0, 0, 0, 0, 0, 32, "宋体");

            oldFont = GDI.SelectObject(hdc, newFont);
            oldMode = GDI.SetBkMode(hdc, 1);
            oldAlign = GDI.SetTextAlign(hdc, 0);

            // The box spans the bar's width and 20 pixels above and below it. Both texts are drawn
            // into this same box with different DrawText flags, so they sit at different places
            // inside it.
            cRect = new WindowsAPI.RECT();
            cRect.Left = point.X;
            cRect.Right = point.X + iWidth;
            cRect.Top = point.Y - 20;
            cRect.Bottom = point.Y + 20;

            // The step value is formatted with LayerFormatColumn.ScaleFormat and followed by the
            // TextInfo.Scale text.
            text1 = String.Concat(space.ToString(LayerFormatColumn.ScaleFormat), TextInfo.Scale);
            GDI.DrawText(hdc, text1, StringStream.GetByteCount(text1), ref cRect, 289);

            text = String.Concat(TextInfo.NorthPoint, coordLayer.CurrentScale.ToString());
            GDI.DrawText(hdc, text, StringStream.GetByteCount(text), ref cRect, 297);

            // The mode, alignment and font captured above are restored before the font is deleted,
            // so the DC goes back to DrawGrid in the state it arrived in.
            GDI.SetBkMode(hdc, oldMode);
            GDI.SetTextAlign(hdc, oldAlign);
            GDI.SelectObject(hdc, oldFont);
            GDI.DeleteObject(newFont);
        }

        /// <summary>
        /// 画点格网
        /// </summary>
        protected void DrawDotGrid(IntPtr hdc, Rectangle clientRect, int space, double angle)
        {
            // Lines are laid out in an unrotated frame reaching three times the client size in
            // every direction, so they still cover the whole view once rotated about the screen
            // origin. Each line is rotated by PI minus angle, clipped to the client rectangle with
            // Cohen-Sutherland and drawn. Clipped ends on the left or bottom edge get labels.
            int pen, penOld;
            int k, m;
            double cos_a, sin_a;
            double xOffset, yOffset;
            int ki, kj;
            Point pt1, pt2, pt3, pt4;
            Point tmp4, tmp3, tmp2, tmp1;

            // Pen style 2 draws dotted lines in GDI, and width 0 gives one-pixel lines.
            pen = GDI.CreatePen(2, 0, GDI.RGB(7, 7, 7));
            penOld = GDI.SelectObject(hdc, pen);
            sin_a = Math.Sin(Math.PI - angle);
            cos_a = Math.Cos(Math.PI - angle);

            // The pixel offsets are rotated into the grid's frame so that panning shifts the lines
            // along the rotated axes; only their remainder modulo the spacing is used below.
            xOffset = (XOffSet * cos_a + YOffSet * sin_a);
            yOffset = (YOffSet * cos_a - XOffSet * sin_a);

            // The count covers the span from -3H to 3H using integer division, so a spacing of 0
            // throws DivideByZeroException. Example: Height 600 and space 100 give 37 rows.
            for (kj = 0; kj <= (clientRect.Height * 6 / space); kj++)
            {
                // A negative offset gives a negative remainder in C#, which only shifts the phase
                // of the lines by less than one step.
                m = (int)(-3 * clientRect.Height + yOffset % space + kj * space); //根据比例尺计算格网的间距
                pt4 = new Point((-3 * clientRect.Width), (m));
                pt3 = new Point((clientRect.Width * 3), (m));

                // This is the standard 2-D rotation of both ends about the screen origin.
                tmp2 = new Point((int)(pt4.X * cos_a - pt4.Y * sin_a), (int)(pt4.X * sin_a + pt4.Y * cos_a));//转换坐标，把给定格网的起止点转化为屏幕坐标，然后画线
                tmp1 = new Point((int)(pt3.X * cos_a - pt3.Y * sin_a), (int)(pt3.X * sin_a + pt3.Y * cos_a));//这样就解决了以前只能显示屏幕中间部分格网的情形。
                // Clipping rewrites both points in place, and the edge tests below depend on
                // clipped ends landing exactly on x=0 or y=Height.
                AreaClip.Cohen_SuntherLand(ref tmp2, ref tmp1, clientRect);

                GDI.MoveTo(hdc, tmp2.X, tmp2.Y);
                GDI.LineTo(hdc, tmp1.X, tmp1.Y);

                // Rectangle.Contains excludes the right and bottom edges, so a line is skipped
                // when both clipped ends are outside the view or on those edges.
                if (!clientRect.Contains(tmp2) && !clientRect.Contains(tmp1))
                {
                    continue;
                }

                // One line can meet more than one of these tests, so it can be labelled more than
                // once. The first argument is the labelled end, and the second shows which way the
                // line runs.
                if (tmp2.X == 0)
                {
                    DrawLatText(hdc, clientRect, tmp2, tmp1, angle);
                }
                if (tmp1.X == 0)
                {
                    DrawLatText(hdc, clientRect, tmp1, tmp2, angle);
                }
                if (tmp2.Y == clientRect.Height)
                {
                    DrawLatText(hdc, clientRect, tmp2, tmp1, angle);
                }
                if (tmp1.Y == clientRect.Height)
                {
                    DrawLatText(hdc, clientRect, tmp1, tmp2, angle);
                }
            }

            // The perpendicular set of lines goes through the same steps but is labelled through
            // DrawLongText instead of DrawLatText.
            for (ki = 0; ki <= (clientRect.Width * 6 / space); ki++)
            {
                k = (int)(-3 * clientRect.Width + xOffset % space + ki * space);
                pt1 = new Point(k, (-3 * clientRect.Height));
                pt2 = new Point(k, (clientRect.Height * 3));

                tmp4 = new Point((int)(pt1.X * cos_a - pt1.Y * sin_a), (int)(pt1.X * sin_a + pt1.Y * cos_a));
                tmp3 = new Point((int)(pt2.X * cos_a - pt2.Y * sin_a), (int)(pt2.X * sin_a + pt2.Y * cos_a));

                AreaClip.Cohen_SuntherLand(ref tmp4, ref tmp3, clientRect);

                GDI.MoveTo(hdc, tmp4.X, tmp4.Y);
                GDI.LineTo(hdc, tmp3.X, tmp3.Y);

                if (!clientRect.Contains(tmp4) && !clientRect.Contains(tmp3))
                {
                    continue;
                }

                if (tmp4.X == 0)
                {
                    DrawLongText(hdc, clientRect, tmp4, tmp3, angle);
                }
                if (tmp3.X == 0)
                {
                    DrawLongText(hdc, clientRect, tmp3, tmp4, angle);
                }
                if (tmp4.Y == clientRect.Height)
                {
                    DrawLongText(hdc, clientRect, tmp4, tmp3, angle);
                }
                if (tmp3.Y == clientRect.Height)
                {
                    DrawLongText(hdc, clientRect, tmp3, tmp4, angle);
                }
            }

            GDI.SelectObject(hdc, penOld);
            GDI.DeleteObject(pen);
        }
        /// <summary>
        /// 画交叉网格信息
        /// </summary> 
        protected void DrawCrossGrid(IntPtr hdc, Rectangle clientRect, int space, double angle)
        {
            // Draws an 8-pixel cross at every node of the rotated lattice instead of full lines,
            // and draws no labels. Nothing is clipped here, so nodes outside the view are left to
            // the DC's clipping. The node count is (6H/space+1)×(6W/space+1), for example 37×49
            // for an 800×600 layer at space 100.
            int k, m;
            double cos_a, sin_a;
            double xOffset, yOffset;
            int ki, kj;
            Point pt1, pt2, pt3, pt4, pt5, pt6;
            int pen, penOld;
            pen = GDI.CreatePen(0, 0, GDI.RGB(Color.Black.R, Color.Black.G, Color.Black.B));
            penOld = GDI.SelectObject(hdc, pen);
            sin_a = Math.Sin(Math.PI - angle);
            cos_a = Math.Cos(Math.PI - angle);

            // The offsets are rotated with the same form as the node rotation below, x cos minus y
            // sin and x sin plus y cos.
            xOffset = (XOffSet * cos_a - YOffSet * sin_a);
            yOffset = (XOffSet * sin_a + YOffSet * cos_a);

            for (kj = 0; kj <= (clientRect.Height * 6 / space); kj++)
            {
                m = (int)(-3 * clientRect.Height + yOffset % space + kj * space);//根据比例尺计算格网的间距

                for (ki = 0; ki <= (clientRect.Width * 6 / space); ki++)
                {
                    k = (int)(-3 * clientRect.Width + xOffset % space + ki * space);
                    // Each node gets a horizontal stroke from k-4 to k+4 and a vertical stroke
                    // from m-4 to m+4, and each stroke is rotated before it is drawn.
                    pt1 = new Point(k - 4, m);
                    pt2 = new Point(k + 4, m);

                    pt3 = new Point((int)((pt1.X) * cos_a - (pt1.Y) * sin_a), (int)((pt1.X) * sin_a + (pt1.Y) * cos_a));
                    pt4 = new Point((int)((pt2.X) * cos_a - (pt2.Y) * sin_a), (int)((pt2.X) * sin_a + (pt2.Y) * cos_a));

                    GDI.MoveTo(hdc, pt3.X, pt3.Y);
                    GDI.LineTo(hdc, pt4.X, pt4.Y);

                    pt5 = new Point(k, m - 4);
                    pt6 = new Point(k, m + 4);

                    pt3 = new Point((int)((pt5.X) * cos_a - (pt5.Y) * sin_a),
                                      (int)((pt5.X) * sin_a + (pt5.Y) * cos_a));
                    pt4 = new Point((int)((pt6.X) * cos_a - (pt6.Y) * sin_a),
                                      (int)((pt6.X) * sin_a + (pt6.Y) * cos_a));

                    GDI.MoveTo(hdc, pt3.X, pt3.Y);
                    GDI.LineTo(hdc, pt4.X, pt4.Y);
                }
            }

            GDI.SelectObject(hdc, penOld);
            GDI.DeleteObject(pen);
        }

        /// <summary>
        /// 画经度格网标识
        /// </summary>
        protected void DrawLongText(IntPtr hdc, Rectangle clientRect, Point pt1, Point pt2, double angle)
        {
            // Writes a label at line end pt1 when pt1 lies on the left edge (x=0) or the bottom
            // edge (y=Height); pt2, the other end, decides the alignment.
            int newFont;
            int oldAlign;
            double f1x, f1y;//保存经纬度
            string str;
            PointXY xyt;//保存逻辑坐标

            if (!enableCoordText)
            {
                return;
            }

            // CreateFont escapement is in tenths of a degree: the grid angle in whole degrees
            // times 10, plus 900, modulo 1800. The text therefore runs 90 degrees off the grid;
            // angle 0 gives 900 and PI/2 gives 0.
            newFont = GDI.CreateFont(15, 0, ((int)(180.0 * angle / Math.PI) * 10 + 900) % 1800, 0, 400, 0, 0, 0, 0, 0, 0, (NorthUpMode ? 0 : 8), 32, "宋体");
            int oldFont = GDI.SelectObject(hdc, newFont);
            oldAlign = GDI.SetTextAlign(hdc, 8);
            // The label value comes from converting the labelled end back to map coordinates.
            xyt = coordLayer.ScreenToCoord(pt1);
            str = "";
            f1x = f1y = 0;

            // In Type_BL mode the east value is shown in degrees through ToFormatCoord. Otherwise
            // the point is projected and its y result is printed, with EastText appended only when
            // north is not up.
            if (coordType == GridCoordType.Type_BL)
            {
                str = ToFormatCoord(xyt.dEast, CoordUnits.Units_Degree, false);
                if (xyt.dEast >= 0)
                    str += SouthText;
                else
                    str += WestText;
            }
            else
            {
                HiMaxSys.CurrentCoord.BLtoxy(xyt.dNorth, xyt.dEast, ref f1x, ref f1y);
                str = f1y.ToString(LayerFormatColumn.CoordFormat);
                if (!NorthUpMode)
                    str += EastText;
            }

            // Left-edge labels are drawn at x=0, and bottom-edge labels at the point itself. Align
            // 0 anchors the text by its top and align 8 by its bottom, chosen by whether the other
            // end lies below or above. A corner point meets both tests and is drawn twice.
            if (pt1.X == 0)
            {
                if (pt1.Y > pt2.Y)
                    oldAlign = GDI.SetTextAlign(hdc, 0);
                else
                    oldAlign = GDI.SetTextAlign(hdc, 8);
                GDI.TextOut(hdc, 0, pt1.Y, str, str.Length);
            }
            if (pt1.Y == clientRect.Height)
            {
                if (pt1.X > pt2.X)
                    oldAlign = GDI.SetTextAlign(hdc, 0);
                else
                    oldAlign = GDI.SetTextAlign(hdc, 8);
                GDI.TextOut(hdc, pt1.X, pt1.Y, str, str.Length);
            }

            // The alignment and the previous font are restored before the font handle is deleted.
            GDI.SetTextAlign(hdc, oldAlign);
            GDI.SelectObject(hdc, oldFont);
            GDI.DeleteObject(newFont);
        }

        /// <summary>
        /// 画纬度格网标识
        /// </summary>
        protected void DrawLatText(IntPtr hdc, Rectangle clientRect, Point pt1, Point pt2, double angle)
        {
            // This mirrors DrawLongText for the other set of lines. The text runs along the grid
            // angle itself, and alignment starts anchored by the top. Type_BL labels use the north
            // value, while projected labels use the x result.
            int newFont;
            int oldAlign;
            double f1x, f1y;//保存经纬度
            string str;
            PointXY xyt;//保存逻辑坐标

            if (!enableCoordText)
            {
                return;
            }

            newFont = GDI.CreateFont(15, 0, (int)(180.0 * angle / Math.PI) * 10 % 1800, 0, 400, 0, 0, 0, 0, 0, 0, (NorthUpMode ? 0 : 8), 32, "宋体");
            int oldFont = GDI.SelectObject(hdc, newFont);
            oldAlign = GDI.SetTextAlign(hdc, 0);
            xyt = coordLayer.ScreenToCoord(pt1);
            str = "";
            f1x = f1y = 0;

            if (coordType == GridCoordType.Type_BL)
            {
                str = ToFormatCoord(xyt.dNorth, CoordUnits.Units_Degree, true);
                if (xyt.dNorth >= 0)
                    str += NorthText;
                else
                    str += SouthText;
            }
            else
            {
                HiMaxSys.CurrentCoord.BLtoxy(xyt.dNorth, xyt.dEast, ref f1x, ref f1y);
                str = f1x.ToString(LayerFormatColumn.CoordFormat);
                if (!NorthUpMode)
                    str += NorthText;
            }

            if (pt1.X == 0)
            {
                if (pt1.Y > pt2.Y)
                    oldAlign = GDI.SetTextAlign(hdc, 0);
                else
                    oldAlign = GDI.SetTextAlign(hdc, 8);
                GDI.TextOut(hdc, 0, pt1.Y, str, str.Length);
            }
            if (pt1.Y == clientRect.Height)
            {
                if (pt1.X > pt2.X)
                    oldAlign = GDI.SetTextAlign(hdc, 0);
                else
                    oldAlign = GDI.SetTextAlign(hdc, 8);
                GDI.TextOut(hdc, pt1.X, pt1.Y, str, str.Length);
            }

            GDI.SetTextAlign(hdc, oldAlign);
            GDI.SelectObject(hdc, oldFont);
            GDI.DeleteObject(newFont);
        }

        /// <summary>
        /// Builds a coordinate label from a signed decimal-degree value. The sign is split off
        /// first and picks the hemisphere text; flag true gives the latitude form with CoordPrefix
        /// and north/south, and false gives the longitude form with east/west. Rounding to 10
        /// decimals before splitting keeps tiny floating errors from making the whole-degree part
        /// one too low.
        /// </summary>
        public string ToFormatCoord(double value, CoordUnits unit, bool flag)
        {
            int deg, min;
            double sec;
            double minute;
            bool sign;

            sign = value < 0;
            value = Math.Abs(value);
            value = Math.Round(value, 10);

            // This branch gives degrees and decimal minutes; minutes that round to 60 at 8
            // decimals carry into the degree.
            if (unit == CoordUnits.Units_DegreeText)
            {
                deg = (int)value;	// whole number of degrees 
                minute = (value - deg) * 60;	//parts left, convert to minutes
                if (Math.Round(minute, 8) >= 60)
                {
                    deg++;
                    minute = 0;
                }

                if (flag)
                {
                    //纬度
                    return String.Concat(new string[] { CoordPrefix, deg.ToString(), DegreeSign, minute.ToString(MinuteFormat), MinuteSign, sign ? SouthText : NorthText });
                }
                else
                {
                    //经度
                    return String.Concat(new string[] { deg.ToString(), DegreeSign, minute.ToString(MinuteFormat), MinuteSign, sign ? WestText : EastText });
                }
            }
            else if (unit == CoordUnits.Units_DegreeMinSec)
            {
                // This branch gives degrees, whole minutes and decimal seconds, with carries.
                // Example: 30.9999999999 gives deg 30, min 59 and sec about 59.9999996. That
                // rounds to 60 at 5 decimals, so sec becomes 0 and min 60, then min becomes 0 and
                // deg 31.
                deg = (int)value;	// whole number of degrees 
                min = (int)((value - deg) * 60);	//parts left, convert to minutes,
                sec = ((value - deg) * 60 - min) * 60;	//sec is left from minutes, convert to seconds..

                if (Math.Round(sec, 5) >= 60)
                {
                    sec = 0;
                    min++;
                }
                if (min >= 60)
                {
                    min = 0;
                    deg++;
                }

                if (flag)
                {
                    //纬度
                    return String.Concat(new string[] { CoordPrefix, deg.ToString(), DegreeSign, min.ToString(MinuteIntFormat), MinuteSign, sec.ToString(SecondFormat), SecondSign, sign ? SouthText : NorthText });
                }
                else
                {
                    //经度
                    return String.Concat(new string[] { deg.ToString(), DegreeSign, min.ToString(MinuteIntFormat), MinuteSign, sec.ToString(SecondFormat), SecondSign, sign ? WestText : EastText });
                }
            }
            else
            {
                // Any other unit prints the absolute value in decimal degrees to nine places,
                // following DegreeFormat.
                if (flag)
                {
                    return String.Concat(CoordPrefix, value.ToString(DegreeFormat), DegreeSign, sign ? SouthText : NorthText);
                }
                else
                {
                    return String.Concat(value.ToString(DegreeFormat), DegreeSign, sign ? WestText : EastText);
                }
            }
        }

        /// <summary>
        /// This variant is unrotated: crosses sit on a grid aligned to the client rectangle,
        /// starting at its top-left shifted by the offsets modulo the spacing. Each node also calls
        /// the bottom-edge label at its x, and each row calls the left-edge label at its y.
        /// </summary>
        private void DrawCrossGrid(IntPtr hdc, Rectangle clientRect, int space)
        {
            int pen, penOld;
            int k, m;
            int ki, kj;

            pen = GDI.CreatePen(0, 0, GDI.RGB(Color.Black.R, Color.Black.G, Color.Black.B));
            penOld = GDI.SelectObject(hdc, pen);

            for (kj = 0; kj <= (clientRect.Height / space); kj++)
            {
                m = clientRect.Top + YOffSet % space + kj * space;
                for (ki = 0; ki <= (clientRect.Width / space); ki++)
                {
                    k = clientRect.Left + XOffSet % space + ki * space;
                    GDI.MoveTo(hdc, k - 4, m);
                    // GDI's LineTo stops one pixel short of its end point, so ending at +5 makes
                    // each stroke run from -4 to +4.
                    GDI.LineTo(hdc, k + 5, m);
                    GDI.MoveTo(hdc, k, m - 4);
                    GDI.LineTo(hdc, k, m + 5);

                    DrawLongText(hdc, clientRect, k);
                }
                DrawLatText(hdc, clientRect, m);
            }

            GDI.SelectObject(hdc, penOld);
            GDI.DeleteObject(pen);
        }

        /// <summary>
        /// This unrotated dotted grid draws horizontal lines from kj=0 and vertical lines from i=1,
        /// each spanning the full client width or height, and labels every line.
        /// </summary>
        private void DrawDotGrid(IntPtr hdc, Rectangle clientRect, int space)
        {
            int pen, penOld;
            int k, m;
            int kj;
            int i;

            pen = GDI.CreatePen(2, 0, GDI.RGB(7, 7, 7));
            penOld = GDI.SelectObject(hdc, pen);

            //画横轴
            kj = 0;
            // This uses integer division again, so a spacing of 0 throws before any line is drawn.
            while (kj <= (clientRect.Height / space))
            {
                //根据比例尺计算格网的间距
                m = clientRect.Top + YOffSet % space + kj * space;
                GDI.MoveTo(hdc, clientRect.Left, m);
                GDI.LineTo(hdc, clientRect.Right, m);

                DrawLatText(hdc, clientRect, m);
                kj++;
            }

            i = 1;
            while (i <= (clientRect.Width / space))
            {
                k = clientRect.Left + XOffSet % space + i * space;	//根据比例尺计算格网的间距
                GDI.MoveTo(hdc, k, clientRect.Top);
                GDI.LineTo(hdc, k, clientRect.Bottom);

                DrawLongText(hdc, clientRect, k);
                i++;
            }

            GDI.SelectObject(hdc, penOld);
            GDI.DeleteObject(pen);
        }

        /// <summary>
        /// 画纬度格网标识
        /// </summary>
        private void DrawLatText(IntPtr hdc, Rectangle clientRect, int nOffset)
        {
            // This unrotated left-edge label shows the coordinate at (Left, nOffset) as upright
            // text anchored by its bottom, and returns at once when coordinate text is disabled.
            int newFont;
            int oldAlign;
            double f1x, f1y;
            string str;
            PointXY xyt;

            if (!enableCoordText)
            {
                return;
            }

            newFont = GDI.CreateFont(15, 0, 0, 0, 400, 0, 0, 0, 0, 0, 0, 0, 32, "宋体");
            GDI.SelectObject(hdc, newFont);
            oldAlign = GDI.SetTextAlign(hdc, 8);
            xyt = coordLayer.ScreenToCoord(new Point(clientRect.Left, nOffset));

            str = "";
            f1x = f1y = 0;
            if (coordType == GridCoordType.Type_BL)
            {
                str = ToFormatCoord(xyt.dNorth, CoordUnits.Units_Degree, true);
            }
            else
            {
                HiMaxSys.CurrentCoord.BLtoxy(xyt.dNorth, xyt.dEast, ref f1x, ref f1y);
                str = f1x.ToString(LayerFormatColumn.CoordFormat);
            }

            GDI.TextOut(hdc, clientRect.Left, nOffset, str, str.Length);
            GDI.SetTextAlign(hdc, oldAlign);
            GDI.DeleteObject(newFont);
        }

        /// <summary>
        /// 画经度格网标识
        /// </summary>
        private void DrawLongText(IntPtr hdc, Rectangle clientRect, int nOffset)
        {
            // This unrotated bottom-edge label shows the coordinate at (nOffset, Bottom) with
            // escapement 900, so the text is turned 90 degrees and anchored by its bottom. Type_BL
            // uses the east value; otherwise the projected y result is printed.
            int newFont;
            int oldAlign;
            double f1x, f1y;
            string str;
            PointXY xyt;

            if (!enableCoordText)
            {
                return;
            }

            newFont = GDI.CreateFont(15, 0, 900, 0, 400, 0, 0, 0, 0, 0, 0, 0, 32, "宋体");
            GDI.SelectObject(hdc, newFont);
            oldAlign = GDI.SetTextAlign(hdc, 8);
            xyt = coordLayer.ScreenToCoord(new Point(nOffset, clientRect.Bottom));

            str = "";
            f1x = f1y = 0;
            if (coordType == GridCoordType.Type_BL)
            {
                str = ToFormatCoord(xyt.dEast, CoordUnits.Units_Degree, false);
            }
            else
            {
                HiMaxSys.CurrentCoord.BLtoxy(xyt.dNorth, xyt.dEast, ref f1x, ref f1y);
                str = f1y.ToString(LayerFormatColumn.CoordFormat);
            }

            GDI.TextOut(hdc, nOffset, clientRect.Bottom, str, str.Length);
            GDI.SetTextAlign(hdc, oldAlign);
            GDI.DeleteObject(newFont);
        }

        /// <summary>
        /// These are the label pieces that ToFormatCoord and the edge-label methods join around the
        /// numbers; the format strings go to double.ToString and int.ToString.
        /// </summary>
        private const string CoordPrefix = "";
        private const string DegreeSign = "";
        private const string MinuteSign = "";
        private const string SecondSign = "";
        private const string NorthText = "";
        private const string SouthText = "";
        private const string EastText = "";
        private const string WestText = "";
        private const string DegreeFormat = "0.000000000";
        private const string MinuteFormat = "";
        private const string MinuteIntFormat = "0";
        private const string SecondFormat = "";

        /// <summary>
        /// These pixel offsets shift the grid's phase, and only their remainder modulo the pixel
        /// spacing matters. For example, 130 with a spacing of 50 moves the grid by 30 pixels,
        /// before rotation in the angled drawers.
        /// </summary>
        protected int XOffSet;
        protected int YOffSet;

        /// <summary>
        /// These are the backing fields for CoordType, DrawType and EnableCoordText; DrawGrid reads
        /// drawType to pick the drawer.
        /// </summary>
        private GridCoordType coordType;
        private GridDrawType drawType;
        private Boolean enableCoordText;//格网信息指示坐标的显示是否可用
    }
}
