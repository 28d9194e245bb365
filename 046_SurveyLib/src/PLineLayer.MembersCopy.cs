/*
 * Draws the plan and design lines held by a PLManager onto the layer's device context, and finds
 * which of them lie under a screen point, inside a rectangle or near a coordinate. Invalidate
 * clears flagPointList and draws every base line through BaseLine.DrawBaseLine, then draws the
 * caught line on top as a red arrowed polyline. The Line overload of DrawPlanLine projects points
 * to the screen, drops crowded points, clips to the layer and labels both ends through
 * DrawFlagPoint. DrawFlagPoint shares flagPointList with Invalidate so that labels do not overlap.
 * Most Catch methods skip lines whose IsOnScreen flag is false, so they depend on the state left
 * by the last draw.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using WindowsAPI;
using Collector;
using HCollector.Controls;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using SurveyLib.Properties;

namespace SurveyLib
{
    /// <summary>
    /// 设计与计划线 
    /// </summary>
    public partial class PLineLayer:ChartLayer
    {
        /// <summary>
        /// Supplies the plan lines (PlanLines, cast to Line[]) and the base lines (BaseLines, cast
        /// to BaseLine[]) that every draw and catch method walks.
        /// </summary>
        PLManager planManager;//计划线
        bool showLineNum = false;
        /// <summary>
        /// Drawn last in Invalidate, so it appears above all other lines; null means nothing is
        /// highlighted.
        /// </summary>
        Line catchPlanLine;//被捕捉到的计划线

        /// <summary>
        /// 计划线（设计线）
        /// </summary>
        public PLManager PlanManager
        {
            get { return planManager; }
        }

        /// <summary>
        /// 显示线路编号
        /// </summary>
        public bool ShowLineNum
        {
            get { return showLineNum; }
            // Takes effect only on the next Invalidate, which copies it onto each base line before
            // drawing.
            set { showLineNum = value; }
        }

        /// <summary>
        /// 显示被捕捉到的计划线
        /// </summary>
        public Line CatchPlanLine
        {
            get { return catchPlanLine; }
            // Setting this does not redraw; the new line appears only after the next Invalidate.
            set { catchPlanLine = value; }
        }

        /// <summary>
        /// 图层名称
        /// </summary>
        public override string LayerName
        {
            get {return Resources.StrPlanLineLayer; }
        }

        /// <summary>
        /// 使图层无效,必须重画
        /// </summary>
        public override void Invalidate()
        {
            // The lock stops other threads from using LayerDC while the layer is redrawn.
            lock (LayerDCLock)//防止线程异常
            {
                // The base class is reset before any drawing. flagPointList is then emptied so
                // that label spacing starts fresh for this frame. The caught line is drawn after
                // the loop so it stays on top.
                base.Invalidate();
                //清空标志点
                flagPointList.Clear();
                //画线
                for (int i = 0; i < planManager.BaseLinesCount; i++)
                {
                    // BaseLines is cast again on every pass, and BaseLinesCount bounds the index,
                    // so the count must not exceed the array length.
                    BaseLine line = ((BaseLine[])planManager.BaseLines)[i];
                    line.ShowLineNum = ShowLineNum;
                    DrawPlanLine(LayerDC, coordLayer, line);//画线
                    if (line.IsOnScreen)
                    {
                        // IsNull is cleared here once any base line reports that it is on screen;
                        // this loop never sets it back to true.
                        IsNull = false;
                    }
                }
                //画被捕捉的线
                DrawCatchLine(LayerDC, CatchPlanLine);
            }
        }

        //画被捕捉的线
        protected void DrawCatchLine(IntPtr hdc, Line CatchPlanLine)
        {
            // A null line means there is nothing to highlight.
            if (CatchPlanLine == null) return;
            List<Point> pl = new List<Point>();
            // Unlike DrawPlanLine, every point is projected here, including points that fall close
            // together.
            PointXY[] pds = CatchPlanLine.LinePoints;//点
            for (int i = 0; i < pds.Length; i++)
            {
                PointXY pd = pds[i];
                pl.Add(coordLayer.CoordToScreen(pd));
            }
            // A polyline needs at least two screen points.
            if (pl.Count <= 1) return;
            //螺旋缩放框
            Rectangle rect = new Rectangle(new Point(0, 0), LayerSize);
            // Clipping to the layer rectangle can split the line into several pieces, or remove it
            // entirely when it is off screen.
            Point[][] lines = AreaClip.ClipPolyline(pl.ToArray(), rect);
            if (lines.Length == 0) return;

            // Draws with GDI+ on the same hdc; the Graphics and the Pen are disposed once every
            // piece is drawn.
            Graphics g = Graphics.FromHdc(hdc);
            // The line is solid red and one pixel wider than its own LineWidth, so it covers the
            // normal drawing of the line.
            Pen pen = new Pen(Color.FromArgb(255, 0, 0), CatchPlanLine.LineWidth+1);
            pen.StartCap = LineCap.RoundAnchor;
            pen.EndCap = LineCap.ArrowAnchor;
            // In GDI+, setting CustomEndCap replaces the ArrowAnchor set above with a filled arrow
            // 6 wide and 8 high.
            pen.CustomEndCap = new AdjustableArrowCap(6, 8, true);
            pen.DashStyle = DashStyle.Solid;
            // Each clipped piece is drawn on its own, so each visible piece gets its own start
            // anchor and end arrow.
            for (int i = 0;i < lines.Length; i++ )
            {
                Point[] pls = lines[i];
                g.DrawLines(pen, pls);
            }
            pen.Dispose();
            g.Dispose();
        }

        //画计划线
        void DrawPlanLine(IntPtr hdc, CoordinateLayer coord, Line line)
        {
            // With fewer than two points nothing is drawn, and IsOnScreen keeps its old value.
            if (line.LinePoints.Length <= 1) return;
            //螺旋缩放框
            Rectangle rect = new Rectangle(new Point(0, 0), LayerSize);
            bool endPoint = false;
            List<Point> pl = new List<Point>();
            PointXY[] pds = line.LinePoints;//点
            for (int i = 0; i < pds.Length; i++)
            {
                PointXY pd = pds[i];
                Point p = coord.CoordToScreen(pd);
                //相距过近的点不加入
                if (pl.Count <= 0 || DistanceTest(p, pl[pl.Count - 1], 5))
                {
                    pl.Add(p);
                }
            }
            // Reset before clipping. It becomes true again if a clipped piece remains, or later if
            // an end label is drawn.
            line.IsOnScreen = false;
            Point[][] lines = AreaClip.ClipPolyline(pl.ToArray(), rect);

            if (lines != null && lines.Length != 0)
            {
                line.IsOnScreen = true;
                int lineWidth = line.IsBorder ? 2 : 1;
                int lineColor = 0;
                if (HiMaxSys.themestyle.Type == ThemeStyle.ThemeStyleMode.White)
                {
                    lineColor = line.Selected ? WindowsAPI.GDI.RGB(252, 127, 68) : WindowsAPI.GDI.RGB(0, 0, 0);
                }
                else
                {
                    lineColor = line.Selected ? WindowsAPI.GDI.RGB(252, 127, 68) : WindowsAPI.GDI.RGB(240, 240, 240);
                }

                // Pen style is 1 for a selected line and 0 otherwise.
                int points = WindowsAPI.GDI.CreatePen(line.Selected ? 1 : 0, lineWidth, lineColor);
                // The old pen is selected back in before the new pen is deleted, so the DC never
                // holds a deleted object.
                int oldPen = WindowsAPI.GDI.SelectObject(hdc, points);
                for (int i = 0; i < lines.Length; i++)
                {
                    Point[] linesp = lines[i];
                    // Null pieces returned by the clipper are skipped.
                    if (linesp == null) continue;
                    WindowsAPI.GDI.Polyline(hdc, linesp, linesp.Length);
                }
                WindowsAPI.GDI.SelectObject(hdc, oldPen);
                WindowsAPI.GDI.DeleteObject(points);
            }

            string text = line.LineNumber.ToString();
            // For two or more kept points, the first point gets a circle (endPoint false) and the
            // last point gets an arrow aimed away from the point before it. Each mark is drawn
            // only if its point lies inside the layer.
            if (pl.Count > 1)
            {
                if (rect.Contains(pl[0]))
                {
                    endPoint = DrawFlagPoint(hdc, pl[0], pl[1], text, line.Selected, false);
                }
                if (rect.Contains(pl[pl.Count - 1]))
                {
                    endPoint = DrawFlagPoint(hdc, pl[pl.Count - 1], pl[pl.Count - 2], text, line.Selected, true);
                }
            }
            else if (pl.Count > 0 && rect.Contains(pl[0]))
            {
                endPoint = DrawFlagPoint(hdc, pl[0], text, line.Selected, true);
            }
            // A visible end mark makes the line count as on screen even when clipping left nothing
            // to draw.
            if (endPoint)
            {
                line.IsOnScreen = true;
            }
        }

        //画计划线
        void DrawPlanLine(IntPtr hdc, CoordinateLayer coord, BaseLine line)
        {
            // Invalidate passes a variable typed BaseLine, so this overload is chosen and drawing
            // is left to BaseLine.DrawBaseLine.
            line.DrawBaseLine(hdc, coord);
        }

        //在屏幕上画一个红色标志点
        bool DrawFlagPoint(IntPtr hdc,Point pt,string text,bool selected,bool endPoint)
        {
            bool value=false;
            // When endPoint is true, draws a hollow circle spanning pt±3, red or orange when
            // selected, and makes the method return true even if the label is skipped.
            if (endPoint)
            {
                int pointcolor = selected ? WindowsAPI.GDI.RGB(252, 127, 68) : WindowsAPI.GDI.RGB(255, 0, 0);
                int points = GDI.CreatePen(0, 1, pointcolor);
                int oldPen = GDI.SelectObject(hdc, points);
                int oldBrush = GDI.SelectObject(hdc, GDI.GetStockObject(5));//空画刷
                GDI.Ellipse(hdc,pt.X - 3, pt.Y - 3, pt.X + 3, pt.Y + 3);
                GDI.SelectObject(hdc, oldPen);
                GDI.SelectObject(hdc, oldBrush);
                GDI.DeleteObject(points);
                value=true;
            }
            // The label is skipped if any label already drawn this frame is within 10 px on both
            // axes. In that case the method returns true only if the circle was drawn.
            for (int i = flagPointList.Count-1; i >= 0; i--)
            {
                if (!DistanceTest(flagPointList[i], pt, 10))
                {
                    return value;
                }
            }
            // Records this label position so that later labels nearby are suppressed until the
            // next Invalidate clears the list.
            flagPointList.Add(pt);

            int pencolor = 0;
            if (HiMaxSys.themestyle.Type == ThemeStyle.ThemeStyleMode.White)
            {
                pencolor = selected ? WindowsAPI.GDI.RGB(252, 127, 68) : WindowsAPI.GDI.RGB(81, 81, 81);
            }
            else
            {
                pencolor = selected ? WindowsAPI.GDI.RGB(252, 127, 68) : WindowsAPI.GDI.RGB(240, 240, 240);
            }
            // Background mode 1 and the theme text colour are applied only for the TextOut call,
            // then restored. The text goes 5 px right of and below the point, with the length
            // taken from StringStream.GetByteCount.
            int oldBkMode = WindowsAPI.GDI.SetBkMode(hdc, 1);
            int oldTextColor = GDI.SetTextColor(hdc, pencolor);
            WindowsAPI.GDI.TextOut(hdc, pt.X + 5, pt.Y + 5, text, StringStream.GetByteCount(text));
            GDI.SetTextColor(hdc, oldTextColor);
            WindowsAPI.GDI.SetBkMode(hdc, oldBkMode);
            value = true;
            return value;
        }

        //在屏幕上画一个红色标志点
        bool DrawFlagPoint(IntPtr hdc, Point pt, Point pt2, string text, bool selected, bool endPoint)
        {
            bool value = false;
            int pointcolor = selected ? WindowsAPI.GDI.RGB(252, 127, 68) : WindowsAPI.GDI.RGB(255, 0, 0);
            int points = GDI.CreatePen(0, 1, pointcolor);
            int oldPen = GDI.SelectObject(hdc, points);
            int oldBrush = GDI.SelectObject(hdc, GDI.GetStockObject(5));//空画刷
            // a is the direction from pt2 to pt, measured from the +Y axis because Atan2 takes dx
            // first. p1 and p2 lie 8 px back from pt along that direction turned by ±30°. For
            // example, pt=(100,100) and pt2=(100,90) give a=0, p1=(104,94) and p2=(96,94), so the
            // head points away from pt2.
            if (endPoint)
            {
                //画箭头
                double a = Math.Atan2(pt.X - pt2.X, pt.Y - pt2.Y);
                double n = Math.PI / 6;
                double l = 8;

                Point p1 = new Point((int)(pt.X - Math.Sin(a - n) * l), pt.Y - (int)(Math.Cos(a - n) * l));
                Point p2 = new Point((int)(pt.X - Math.Sin(a + n) * l), pt.Y - (int)(Math.Cos(a + n) * l));

                List<Point> pls = new List<Point>();
                pls.Add(pt);
                pls.Add(p1);
                pls.Add(p2);
                // The head is drawn as a closed outline pt→p1→p2→pt with Polyline, so the null
                // brush leaves it unfilled.
                pls.Add(pt);

                GDI.Polyline(hdc, pls.ToArray(), pls.Count);
            }
            else
            {
                // The start of the line is marked with a hollow circle spanning pt±3.
                GDI.Ellipse(hdc, pt.X - 3, pt.Y - 3, pt.X + 3, pt.Y + 3);
            }
            GDI.SelectObject(hdc, oldPen);
            GDI.SelectObject(hdc, oldBrush);
            GDI.DeleteObject(points);
            // The mark has always been drawn by this point, so this overload returns true whether
            // or not the label is drawn.
            value = true;

            for (int i = flagPointList.Count - 1; i >= 0; i--)
            {
                if (!DistanceTest(flagPointList[i], pt, 10))
                {
                    return value;
                }
            }
            flagPointList.Add(pt);

            int pencolor = 0;
            if (HiMaxSys.themestyle.Type == ThemeStyle.ThemeStyleMode.White)
            {
                pencolor = selected ? WindowsAPI.GDI.RGB(252, 127, 68) : WindowsAPI.GDI.RGB(81, 81, 81);
            }
            else
            {
                pencolor = selected ? WindowsAPI.GDI.RGB(252, 127, 68) : WindowsAPI.GDI.RGB(240, 240, 240);
            }
            int oldBkMode = WindowsAPI.GDI.SetBkMode(hdc, 1);
            int oldTextColor = GDI.SetTextColor(hdc, pencolor);
            WindowsAPI.GDI.TextOut(hdc, pt.X + 5, pt.Y + 5, text, StringStream.GetByteCount(text));
            GDI.SetTextColor(hdc, oldTextColor);
            WindowsAPI.GDI.SetBkMode(hdc, oldBkMode);
            value = true;
            return value;
        }

        //判断两点是否超出给定象素范围
        bool DistanceTest(Point p1,Point p2,int D)
        {
            // Returns true when the points differ by more than D on X or on Y. With D=5, (0,0) and
            // (5,5) give false, and (0,0) and (6,0) give true.
            if(Math.Abs(p1.X-p2.X)>D||Math.Abs(p1.Y-p2.Y)>D)
            {
                return true;
            }
            return false;
        }

        //确定点是否在端点上
        public bool CatchPort(Point pt, ref PointXY result)
        {
            //螺旋缩放框
            Rectangle rect = new Rectangle(new Point(0, 0), LayerSize);
            //判断点是否在计划线的端点
            Line[] lines = (Line[])planManager.PlanLines;
            // Walks only plan lines marked on screen, and ignores vertices outside the layer. It
            // returns the first vertex within 9 px on both axes in list order, not the nearest
            // one, and leaves result unchanged when there is no match.
            for (int i = 0; i < lines.Length; i++)
            {
                Line line = lines[i];
                if (!line.IsOnScreen) continue;
                for (int j = 0; j < line.Count; j++)
                {
                    Point p = coordLayer.CoordToScreen(line[j]);
                    if (!rect.Contains(p)) continue;
                    if (Math.Abs(p.X - pt.X) < 10 && Math.Abs(p.Y-pt.Y)<10)
                    {
                        result = line[j];
                        return true;
                    }
                }
            }
            return false;
        }

        //确定点是否在线上
        public bool CatchLine(Point pt, ref Line resultline)
        {
            //螺旋缩放框
            Rectangle rect = new Rectangle(pt.X-5, pt.Y-5, 10, 10);
            //判断点是否在计划线上
            Line[] lines = (Line[])planManager.PlanLines;
            // The probe box spans pt−5 to pt+5. A line is hit when clipping its full screen
            // polyline to the box leaves any piece. The first hit in list order wins.
            for (int i = 0; i < lines.Length; i++)
            {
                Line line = lines[i];
                if (!line.IsOnScreen) continue;
                Point[] parr=new Point[line.Count];
                for (int n = 0; n < line.Count; n++)
                {
                    parr[n] = coordLayer.CoordToScreen(line[n]);
                }
                if (AreaClip.ClipPolyline(parr, rect).Length > 0)
                {
                    resultline = line;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The hit test is delegated to BaseLine.IsSelected. The first hit becomes CurrentBaseLine,
        /// is marked Selected and is redrawn at once. Other base lines keep their Selected state.
        /// </summary>
        public bool CatchLine(Point pt, ref BaseLine resultline)
        {
            //判断点是否在计划线段上
            BaseLine[] baselines = (BaseLine[])planManager.BaseLines;
            for (int i = 0; i < baselines.Length; i++)
            {
                BaseLine baseline = baselines[i];
                if (!baseline.IsOnScreen) continue;
                if (!baseline.IsSelected(pt,coordLayer)) continue;
                planManager.CurrentBaseLine = baseline;
                resultline = baseline;
                baseline.Selected = true;
                Invalidate();
                return true;
            }
            return false;
        }

        /// <summary>
        /// 捕捉工程线
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="resultline"></param>
        /// <returns></returns>
        public bool CatchCommmonBaseLine(Point pt, ref BaseLine resultline)
        {
            //判断点是否在计划线段上
            BaseLine[] baselines = (BaseLine[])planManager.BaseLines;
            for (int i = 0; i < baselines.Length; i++)
            {
                BaseLine baseline = baselines[i];
                if (!baseline.IsOnScreen) continue;
                // Only CommonBaseLine instances are considered. Unlike CatchLine, this does not
                // change CurrentBaseLine.
                if (!(baseline is CommonBaseLine)) continue;
                if (!baseline.IsSelected(pt, coordLayer)) continue;
                resultline = baseline;
                baseline.Selected = true;
                Invalidate();
                return true;
            }
            return false;
        }

        //根据坐标找到线路
        public bool CatchBaseLines(Point pt, ref BaseLine[] resultline)
        {
            // Collects every on-screen base line under the point. CurrentBaseLine ends as the last
            // hit in list order. Nothing is selected or redrawn, and resultline is unchanged when
            // there are no hits.
            List<BaseLine> baseLineArray = new List<BaseLine>();
            //判断点是否在计划线段上
            BaseLine[] baselines = (BaseLine[])planManager.BaseLines;
            for (int i = 0; i < baselines.Length; i++)
            {
                BaseLine baseline = baselines[i];
                if (!baseline.IsOnScreen) continue;
                if (!baseline.IsSelected(pt, coordLayer)) continue;
                planManager.CurrentBaseLine = baseline;
                baseLineArray.Add(baseline);
            }
            if (baseLineArray.Count > 0)
            {
                resultline = baseLineArray.ToArray();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Works like CatchLine(Point, ref BaseLine) but leaves Selected alone and does not redraw.
        /// </summary>
        public bool CatchLineEx(Point pt, ref BaseLine resultline)
        {
            //判断点是否在计划线段上
            BaseLine[] baselines = (BaseLine[])planManager.BaseLines;
            for (int i = 0; i < baselines.Length; i++)
            {
                BaseLine baseline = baselines[i];
                if (!baseline.IsOnScreen) continue;
                if (!baseline.IsSelected(pt, coordLayer)) continue;
                planManager.CurrentBaseLine = baseline;
                resultline = baseline;
                return true;
            }
            return false;
        }

        //线路按照一 个坐标点确定范围
        public bool OnLine(PointXY centerPt, double radius, ref Line line)
        {
            // The radius is capped at 100000 and is used in the grid units returned by
            // CoordToGrid.
            if (radius > 100000) radius = 100000;
            PointXY pt = coordLayer.CoordToGrid(centerPt.dNorth, centerPt.dEast);
            // Builds a closed square ring with side 2×radius around the grid point. For a centre
            // of (1000,2000) and radius 50, north runs 950–1050 and east 1950–2050.
            PointXY[] pds = new PointXY[5];
            pds[0].dNorth = pt.dNorth - radius;
            pds[0].dEast = pt.dEast - radius;
            pds[1].dNorth = pt.dNorth - radius;
            pds[1].dEast = pt.dEast + radius;
            pds[2].dNorth = pt.dNorth + radius;
            pds[2].dEast = pt.dEast + radius;
            pds[3].dNorth = pt.dNorth + radius;
            pds[3].dEast = pt.dEast - radius;
            pds[4] = pds[0];
            List<Line> ln = new List<Line>();
            // Unlike the screen-based catches, every plan line is tested here, whether or not it
            // is on screen.
            Line[] planLines = (Line[])planManager.PlanLines;
            for (int i = 0; i < planLines.Length; i++)
            {
                List<PointXY> pl = new List<PointXY>();
                PointXY[] PlanPoints = planLines[i].LinePoints;
                for (int j = 0; j < planLines[i].Count; j++)
                {
                    PointXY planPoint = coordLayer.CoordToGrid(PlanPoints[j].dNorth, PlanPoints[j].dEast);
                    pl.Add(planPoint);
                }
                if (AreaClip.PolylineCross(pl.ToArray(), pds))
                {
                    ln.Add(planLines[i]);
                }
            }
            if (ln.Count <= 0) return false;
            // Only segments closer than radius replace the candidate. If none is closer, the first
            // crossing line is returned and the result is still true.
            double num = radius;
            line = ln[0];
            //找出最近的线路
            foreach (Line l in ln)
            {
                for (int k = 0; k < l.Count - 1; k++)
                {
                    double d = FunctionOfLine.msDistancePointToSegment(pt, coordLayer.CoordToGrid(l[k].dNorth, l[k].dEast), coordLayer.CoordToGrid(l[k + 1].dNorth, l[k + 1].dEast));
                    if (d < num)
                    {
                        num = d;
                        line = l;
                    }
                }
            }
            return true;
        }

        //确定线 路在一个经纬度的范围
        public bool CatchLine(PointXY centerPt, double radius, ref Line line)
        {
            if (radius > 100000) radius = 100000;
            // The converter is built from the centre's dEast. The square is built in projected
            // x/y, then converted back with xyToBL so it can be compared with the stored line
            // points.
            CoordConvert coord = new CoordConvert(centerPt.dEast);
            PointXY pt = coord.BLtoxy(centerPt.dNorth, centerPt.dEast);
            PointXY[] pds = new PointXY[5];
            pds[0].dNorth = pt.dNorth - radius;
            pds[0].dEast = pt.dEast - radius;
            pds[1].dNorth = pt.dNorth - radius;
            pds[1].dEast = pt.dEast + radius;
            pds[2].dNorth = pt.dNorth + radius;
            pds[2].dEast = pt.dEast + radius;
            pds[3].dNorth = pt.dNorth + radius;
            pds[3].dEast = pt.dEast - radius;
            pds[4] = pds[0];
            PointXY[] pds2 = new PointXY[5] {
                coord.xyToBL(pds[0].dNorth,pds[0].dEast),
                coord.xyToBL(pds[1].dNorth,pds[1].dEast),
                coord.xyToBL(pds[2].dNorth,pds[2].dEast),
                coord.xyToBL(pds[3].dNorth,pds[3].dEast),
                coord.xyToBL(pds[4].dNorth,pds[4].dEast)
            };
            object o = planManager.BaseLines;
            List<BaseLine> fl = new List<BaseLine>();
            // A base line is added once, at the first of its lines that crosses the square.
            BaseLine[] baselines = (BaseLine[])o;
            for (int i = 0; i < baselines.Length; ++i)
            {
                BaseLine bl = baselines[i];
                for (int j = 0; j < bl.LineCount; j++)
                {
                    //跨越边界
                    if (AreaClip.PolylineCross(bl[j].LinePoints, pds2))
                    {
                        fl.Add(bl);
                        break;
                    }
                }
            }
            if (fl.Count <= 0) return false;
            double num = radius;
            // The starting choice is the first Line of the first candidate. Distances below are
            // measured from centerPt to the line points as stored, and each closer segment moves
            // the selection. Lines that are not closer and not the current choice are deselected.
            line = ((Line[])fl[0].Lines)[0];
            foreach (BaseLine fb in fl)
            {
                for (int k = 0; k < fl.Count; k++)
                {
                    Line[] ls = (Line[])fl[k].Lines;
                    for (int n = 0; n < ls.Length; n++)
                    {
                        Line l = ls[n];
                        for (int j = 0; j < l.Count - 1; j++)
                        {
                            double d = FunctionOfLine.msDistancePointToSegment(centerPt, l[j], l[j + 1]);
                            if (d < num)
                            {
                                num = d;
                                line.Selected = false;
                                line = l;
                                line.Selected = true;
                            }
                            else if (l != line)
                            {
                                l.Selected = false;
                            }
                        }
                    }
                }
            }
            return true;
        }

        //完全位于矩形内的线路
        Line[] CatchLines(Rectangle rect, BaseLine baseline)
        {
            // Only this base line's lines are checked, without regard to IsOnScreen. A line is
            // kept when every vertex projects inside rect, so a line with no points counts as
            // inside.
            List<Line> lines = new List<Line>();
            Line[] planLine = (Line[])baseline.Lines;
            foreach (Line line in planLine)
            {
                bool inside = true;
                for (int i = 0; i < line.Count; i++)
                {
                    Point p = coordLayer.CoordToScreen(line[i]);
                    if (!rect.Contains(p))
                    {
                        inside = false;
                        break;
                    }
                }
                if (inside)
                {
                    lines.Add(line);
                }
            }
            return lines.ToArray();
        }

        //完全位于矩形内的线段
        public BaseLine[] CatchBaseLines(Rectangle rect)
        {
            // A base line is returned only if it is on screen and every vertex of every one of its
            // lines lies inside rect. A base line with no lines is included.
            List<BaseLine> resultline = new List<BaseLine>();
            //判断点是否在计划线段上
            BaseLine[] baselines = (BaseLine[])planManager.BaseLines;
            for (int i = 0; i < baselines.Length; i++)
            {
                BaseLine baseline = baselines[i];
                if (!baseline.IsOnScreen) continue;
                bool inside = true;
                for (int j = 0; j < baseline.LineCount; j++)
                {
                    for (int l = 0; l < baseline[j].Count; l++)
                    {
                        Point p = coordLayer.CoordToScreen(baseline[j][l]);
                        if (!rect.Contains(p))
                        {
                            inside = false;
                            break;
                        }
                    }
                    if (!inside) break;//跳出循环不判断下一条线了
                }
                if (inside)
                {
                    resultline.Add(baseline);
                }
            }
            return resultline.ToArray();
        }

        //确定矩形范围内的线路
        public Line[] CatchLinesInRectangle(Rectangle rect, BaseLine[] baseLineArray)
        {
            // Merges CatchLines results for each given base line, in array order.
            List<Line> lines = new List<Line>();
            for (int i = 0; i < baseLineArray.Length; i++)
            {
                BaseLine baseline = baseLineArray[i];
                Line[] ls = CatchLines(rect, baseline);
                if (ls.Length > 0)
                {
                    lines.AddRange(ls);
                }
            }
            return lines.ToArray();
        }

        //线段范围内的线路
        public Line[] CatchLinesCrossWithRectangle(PointXY[] pdlist,BaseLine[] baseLineArray)
        {
            // Every line whose points cross the pdlist polygon is returned as the result of
            // Clone(), not as the stored Line object. pdlist must use the same coordinate space as
            // LinePoints.
            List<Line> lines = new List<Line>();
            for (int i = 0; i < baseLineArray.Length; i++)
            {
                BaseLine baseline = baseLineArray[i];
                for (int j = 0; j < baseline.LineCount; j++)
                {
                    if (AreaClip.PolylineCross(baseline[j].LinePoints,pdlist))
                    {
                        lines.Add((Line)baseline[j].Clone());
                    }
                }
            }
            return lines.ToArray();
        }
    }
}
