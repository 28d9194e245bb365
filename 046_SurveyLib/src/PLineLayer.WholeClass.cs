/*
 * Draws plan lines and base lines onto a chart layer's device context and runs hit tests against
 * them in screen, grid or geodetic coordinates. Invalidate redraws everything under LayerDCLock.
 * It empties the label list, lets each base line draw itself, then lays the caught line over them
 * in red with an arrow cap. Every screen position comes from the CoordinateLayer given to the
 * constructor. Most point hit tests skip lines whose IsOnScreen flag is false, so their answers
 * depend on the state left by the last drawing pass. Several catch methods also change Selected
 * flags, the manager's CurrentBaseLine, or trigger a full redraw.
 */
using System;
using System.Collections.Generic;
using WindowsAPI;
using System.Drawing;
using Collector;
using System.Drawing.Drawing2D;
using HCollector.DataSturct;
using HCollector.Controls;
using SurveyLib.Properties;

namespace SurveyLib
{
    /// <summary>
    /// 管理规划线的类
    /// </summary>
    public partial class PLineLayer : ChartLayer
    {
        /// <summary>
        /// Used by every draw and hit test to project survey coordinates to layer pixels or to grid
        /// coordinates; its LayerSize also sizes the base layer.
        /// </summary>
        private CoordinateLayer coordLayer;
        /// <summary>
        /// Holds both the plain plan lines and the base lines; several catch methods write the
        /// caught base line back into its CurrentBaseLine.
        /// </summary>
        private PLManager planManager;
        /// <summary>
        /// Screen points that already carry a number label in the current drawing pass. Invalidate
        /// empties it, and DrawFlagPoint skips the text for any new point within 10 px of one
        /// listed here, so ends drawn on top of each other get one label.
        /// </summary>
        private List<Point> flagPointList = new List<Point>();
        /// <summary>
        /// Pushed into every BaseLine's ShowLineNum during Invalidate, so a change shows only after
        /// the next redraw.
        /// </summary>
        private bool showLineNum;
        /// <summary>
        /// 规划数据
        /// </summary>
        public PLManager PlanManager
        {
            get { return planManager; }
        }

        /// <summary>
        /// 是否显示线段编号
        /// </summary>
        public bool ShowLineNum
        {
            get { return showLineNum; }
            set { showLineNum = value; }
        }

        /// <summary>
        /// 捕获的规划线
        /// </summary>
        public Line CatchPlanLine
        {
            // Invalidate draws this line last as a red arrowed overlay; null means no overlay.
            set;
            get;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="hwnd"></param>
        /// <param name="coord"></param>
        /// <param name="layerData"></param>
        public PLineLayer(IntPtr hwnd, CoordinateLayer coord, PLManager layerData)
            : base(hwnd, coord.LayerSize)
        {
            // Both constructors keep the same two references; the overload with an id only passes
            // that id on to the base layer.
            coordLayer = coord;

            planManager = layerData;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="hwnd"></param>
        /// <param name="coord"></param>
        /// <param name="layerData"></param>
        /// <param name="id"></param>
        public PLineLayer(IntPtr hwnd, CoordinateLayer coord, PLManager layerData, int id)
            : base(hwnd, coord.LayerSize, id)
        {
            coordLayer = coord;
            planManager = layerData;
        }

        /// <summary>
        /// 图层名称
        /// </summary>
        public override string LayerName
        {
            get { return Resources.StrPlanLineLayer; }
        }

        public override void Invalidate()
        {
            lock (LayerDCLock)
            {
                // The whole pass, overlay included, runs inside LayerDCLock, so other code taking
                // the same lock never sees LayerDC halfway through a redraw.
                base.Invalidate();
                // Emptied every pass so label de-duplication only compares against labels drawn on
                // this redraw.
                flagPointList.Clear();
                for (int i = 0; i < planManager.BaseLinesCount; i++)
                {
                    BaseLine line = planManager.BaseLines[i];
                    line.ShowLineNum = this.ShowLineNum;
                    // line has the static type BaseLine here, so this binds to the overload that
                    // hands drawing to BaseLine.DrawBaseLine, not to the Line overload.
                    this.DrawPlanLine(base.LayerDC, this.coordLayer, line);

                    // This method only ever clears IsNull; one base line reporting itself on
                    // screen is enough to mark the layer as having content.
                    if (line.IsOnScreen)
                        IsNull = false;
                }
                // Drawn after the base lines so the caught line stays on top of them.
                this.DrawCatchLine(base.LayerDC, this.CatchPlanLine);
            }
        }

        /// <summary>
        /// Projects every point of the caught line to the screen and clips the polyline to the
        /// layer rectangle. Each remaining piece is drawn with GDI+ as a solid red line with a
        /// round anchor at its start and an arrow at its end. Nothing is drawn when the line is
        /// null, projects to fewer than two points, or lies fully outside the layer.
        /// </summary>
        protected void DrawCatchLine(IntPtr hdc, Line CatchPlanLine)
        {
            if (CatchPlanLine != null)
            {
                List<Point> pts = new List<Point>();
                foreach (PointXY pxy in CatchPlanLine.LinePoints)
                {
                    pts.Add(this.coordLayer.CoordToScreen(pxy));
                }
                if (pts.Count > 1)
                {
                    Rectangle rect = new Rectangle(new Point(0, 0), LayerSize);
                    // Clipping can split the line into several pieces, and each piece gets its own
                    // caps, so a line that leaves and re-enters the view shows more than one
                    // arrow.
                    Point[][] line = AreaClip.ClipPolyline(pts.ToArray(), rect);
                    if (line.Length > 0)
                    {
                        using (Graphics g = Graphics.FromHdc(hdc))
                        {
                            // One pixel wider than the line's own width, so the overlay covers the
                            // normal drawing of the same line.
                            using (Pen p = new Pen(Color.FromArgb(255, 0, 0), CatchPlanLine.LineWidth + 1))
                            {
                                p.StartCap = LineCap.RoundAnchor;
                                p.EndCap = LineCap.ArrowAnchor;
                                p.CustomEndCap = new AdjustableArrowCap(6, 8, true);
                                p.DashStyle = DashStyle.Solid;
                                foreach (Point[] ps in line)
                                {
                                    g.DrawLines(p, ps);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws a plain Line with raw GDI calls and then places its start and end markers and
        /// number label. Along the way it sets line.IsOnScreen, which CatchPort and the screen
        /// CatchLine read. Lines with fewer than two stored points are skipped and their IsOnScreen
        /// flag is left as it was.
        /// </summary>
        private void DrawPlanLine(IntPtr hdc, CoordinateLayer coord, Line line)
        {
            if (line.LinePoints.Length > 1)
            {
                Rectangle rect = new Rectangle(new Point(0, 0), LayerSize);
                List<Point> pts = new List<Point>();
                foreach (PointXY pxy in line.LinePoints)
                {
                    Point pt = coord.CoordToScreen(pxy);
                    // Thins the projected points: a point is kept only if it is more than 5 px
                    // from the last kept point on X or Y. For example, screen points (10,10),
                    // (12,14), (20,10) keep (10,10) and (20,10), because (12,14) is within 5 px of
                    // (10,10) on both axes.
                    if (pts.Count > 0)
                    {
                        if (this.DistanceTest(pt, pts[pts.Count - 1], 5))
                            pts.Add(pt);
                    }
                    else
                    {
                        pts.Add(pt);
                    }
                }
                // Reset before clipping so a line that has scrolled fully out of view stops
                // counting as on screen.
                line.IsOnScreen = false;
                Point[][] _lines = AreaClip.ClipPolyline(pts.ToArray(), rect);
                if (_lines != null && _lines.Length > 0)
                {
                    line.IsOnScreen = true;
                    int lineWidth;
                    // lineWidth holds a GDI color here, not a width: orange when selected,
                    // otherwise black under the dark theme and light grey under the light theme.
                    if (HiMaxSys.themestyle.Type == ThemeStyle.ThemeStyleMode.Dark)
                    {
                        lineWidth = line.Selected ? WindowsAPI.GDI.RGB(252, 127, 68) : WindowsAPI.GDI.RGB(0, 0, 0);
                    }
                    else
                    {
                        lineWidth = line.Selected ? WindowsAPI.GDI.RGB(252, 127, 68) : WindowsAPI.GDI.RGB(240, 240, 240);
                    }
                    int width = line.IsBorder ? 2 : 1;
                    // Border lines get a 2-pixel pen and others a 1-pixel pen; the pen style
                    // argument is 1 for a selected line and 0 otherwise.
                    int hPen = WindowsAPI.GDI.CreatePen(line.Selected ? 1 : 0, width, lineWidth);
                    int hPenOld = WindowsAPI.GDI.SelectObject(hdc, hPen);
                    foreach (Point[] point in _lines)
                    {
                        if (point != null)
                            WindowsAPI.GDI.Polyline(hdc, point, point.Length);
                    }
                    // The old pen is selected back before DeleteObject because a GDI object should
                    // not be deleted while it is still selected into a device context.
                    WindowsAPI.GDI.SelectObject(hdc, hPenOld);
                    WindowsAPI.GDI.DeleteObject(hPen);
                }
                // The number text is prepared for the markers even when clipping left no visible
                // segment.
                string lineNumberText = line.LineNumber.ToString();
                {
                    bool markerDrawn = false;
                    // The start marker points its circle from pts[0]. The end marker takes
                    // pts[Count-2] so its arrow follows the last segment. If both ends are in
                    // view, markerDrawn keeps the end marker's result.
                    if (pts.Count > 1)
                    {
                        if (rect.Contains(pts[0]))
                        {
                            markerDrawn = DrawFlagPoint(hdc, pts[0], pts[1], lineNumberText, line.Selected, false);
                        }
                        if (rect.Contains(pts[pts.Count - 1]))
                        {
                            markerDrawn = DrawFlagPoint(hdc, pts[pts.Count - 1], pts[pts.Count - 2], lineNumberText, line.Selected, true);
                        }
                    }
                    else if (pts.Count > 0 && rect.Contains(pts[0]))
                    {
                        markerDrawn = DrawFlagPoint(hdc, pts[0], lineNumberText, line.Selected, true);
                    }
                    // Markers can mark the line visible on their own. If every vertex falls within
                    // 5 px of the first one, pts holds a single point; clipping then yields
                    // nothing, and only the single-point circle and label are drawn, which still
                    // sets IsOnScreen.
                    if (markerDrawn)
                    {
                        line.IsOnScreen = true;
                    }
                }
            }
        }

        /// <summary>
        /// Delegates to BaseLine.DrawBaseLine; this overload is the one Invalidate reaches for each
        /// base line.
        /// </summary>
        private void DrawPlanLine(IntPtr hdc, CoordinateLayer coord, BaseLine line)
        {
            line.DrawBaseLine(hdc, coord);
        }

        /// <summary>
        /// Marker for a lone point. When endPoint is true it draws a hollow circle of radius 3 in
        /// red, or orange when selected, and returns true even if the label is later suppressed. It
        /// then writes the label 5 px right and down from pt, unless a label was already placed
        /// within 10 px on both axes during this pass.
        /// </summary>
        private bool DrawFlagPoint(IntPtr hdc, Point pt, string text, bool selected, bool endPoint)
        {
            bool drawn = false;
            if (endPoint)
            {
                int flabPenWidth = selected ? WindowsAPI.GDI.RGB(252, 127, 68) : WindowsAPI.GDI.RGB(255, 0, 0);
                int hPen = WindowsAPI.GDI.CreatePen(0, 1, flabPenWidth);
                int hPenOld = WindowsAPI.GDI.SelectObject(hdc, hPen);
                // A null stock brush keeps the circle hollow; the previous brush is saved so it
                // can be restored after drawing.
                int hOldBrush = WindowsAPI.GDI.SelectObject(hdc, WindowsAPI.GDI.GetStockObject(WindowsAPI.GDI.Null_BRUSH));
                WindowsAPI.GDI.Ellipse(hdc, pt.X - 3, pt.Y - 3, pt.X + 3, pt.Y + 3);
                WindowsAPI.GDI.SelectObject(hdc, hPenOld);
                WindowsAPI.GDI.SelectObject(hdc, hOldBrush);
                WindowsAPI.GDI.DeleteObject(hPen);
                drawn = true;
            }
            // DistanceTest returning false means the two points are within 10 px on both axes. For
            // example, an earlier label at (100,100) blocks a new one at (106,92), but not one at
            // (111,100).
            for (int i = flagPointList.Count - 1; i >= 0; i--)
            {
                if (!DistanceTest(flagPointList[i], pt, 10))
                    return drawn;
            }
            // Recorded before drawing so later markers in the same pass avoid this position.
            flagPointList.Add(pt);
            int flagFontWith;
            if (HiMaxSys.themestyle.Type == ThemeStyle.ThemeStyleMode.Dark)
            {
                flagFontWith = selected ? WindowsAPI.GDI.RGB(252, 127, 68) : WindowsAPI.GDI.RGB(81, 81, 81);
            }
            else
            {
                flagFontWith = selected ? WindowsAPI.GDI.RGB(252, 127, 68) : WindowsAPI.GDI.RGB(240, 240, 240);
            }
            // Transparent background mode and the text color are set only for this call and
            // restored afterwards, so later drawing on the shared DC is unaffected.
            int drawBkMode = WindowsAPI.GDI.SetBkMode(hdc, WindowsAPI.GDI.TRANSPARENT);
            int color = WindowsAPI.GDI.SetTextColor(hdc, flagFontWith);
            WindowsAPI.GDI.TextOut(hdc, pt.X + 5, pt.Y + 5, text, StringStream.GetByteCount(text));
            WindowsAPI.GDI.SetTextColor(hdc, color);
            WindowsAPI.GDI.SetBkMode(hdc, drawBkMode);
            drawn = true;
            return drawn;
        }

        /// <summary>
        /// Marker that uses a neighbouring point pt2 for direction. With endPoint true it draws an
        /// arrowhead at pt pointing away from pt2; otherwise it draws the same hollow circle as the
        /// lone-point overload. The label and de-duplication rules also match that overload, and
        /// the return value is always true.
        /// </summary>
        private bool DrawFlagPoint(IntPtr hdc, Point pt, Point pt2, string text, bool selected, bool endPoint)
        {
            bool drawn = false;
            if (endPoint)
            {
                // Atan2 takes the X difference first, so the angle is measured from the +Y axis.
                // Example: pt (100,100), pt2 (90,100) gives angle pi/2. The 30-degree offsets with
                // length 8 then give (93,96) and (93,104), a head pointing along +X with its sides
                // running back toward pt2.
                double angle = Math.Atan2(pt.X - pt2.X, pt.Y - pt2.Y);
                double dAngle = 30 * Math.PI / 180;
                double dLen = 8;
                Point pt_1 = new Point((int)(pt.X - Math.Sin(angle - dAngle) * dLen), pt.Y - (int)(Math.Cos(angle - dAngle) * dLen));
                Point pt_2 = new Point((int)(pt.X - Math.Sin(angle + dAngle) * dLen), pt.Y - (int)(Math.Cos(angle + dAngle) * dLen));
                List<Point> pointList = new List<Point>();
                pointList.Add(pt);
                pointList.Add(pt_1);
                pointList.Add(pt_2);
                // Repeating pt closes the three points into a triangle outline through Polyline.
                pointList.Add(pt);
                int flabPenWidth = selected ? WindowsAPI.GDI.RGB(252, 127, 68) : WindowsAPI.GDI.RGB(255, 0, 0);
                int hPen = WindowsAPI.GDI.CreatePen(0, 1, flabPenWidth);
                int hPenOld = WindowsAPI.GDI.SelectObject(hdc, hPen);
                int hOldBrush = WindowsAPI.GDI.SelectObject(hdc, WindowsAPI.GDI.GetStockObject(WindowsAPI.GDI.Null_BRUSH));
                WindowsAPI.GDI.Polyline(hdc, pointList.ToArray(), pointList.Count);
                WindowsAPI.GDI.SelectObject(hdc, hPenOld);
                WindowsAPI.GDI.SelectObject(hdc, hOldBrush);
                WindowsAPI.GDI.DeleteObject(hPen);
                drawn = true;
            }
            else
            {
                int flabPenWidth = selected ? WindowsAPI.GDI.RGB(252, 127, 68) : WindowsAPI.GDI.RGB(255, 0, 0);
                int hPen = WindowsAPI.GDI.CreatePen(0, 1, flabPenWidth);
                int hPenOld = WindowsAPI.GDI.SelectObject(hdc, hPen);
                int hOldBrush = WindowsAPI.GDI.SelectObject(hdc, WindowsAPI.GDI.GetStockObject(WindowsAPI.GDI.Null_BRUSH));
                WindowsAPI.GDI.Ellipse(hdc, pt.X - 3, pt.Y - 3, pt.X + 3, pt.Y + 3);
                WindowsAPI.GDI.SelectObject(hdc, hPenOld);
                WindowsAPI.GDI.SelectObject(hdc, hOldBrush);
                WindowsAPI.GDI.DeleteObject(hPen);
                drawn = true;
            }
            for (int i = flagPointList.Count - 1; i >= 0; i--)
            {
                if (!DistanceTest(flagPointList[i], pt, 10))
                    return drawn;
            }
            flagPointList.Add(pt);
            int flagFontWith;
            if (HiMaxSys.themestyle.Type == ThemeStyle.ThemeStyleMode.Dark)
            {
                flagFontWith = selected ? WindowsAPI.GDI.RGB(252, 127, 68) : WindowsAPI.GDI.RGB(81, 81, 81);
            }
            else
            {
                flagFontWith = selected ? WindowsAPI.GDI.RGB(252, 127, 68) : WindowsAPI.GDI.RGB(240, 240, 240);
            }
            int drawBkMode = WindowsAPI.GDI.SetBkMode(hdc, WindowsAPI.GDI.TRANSPARENT);
            int color = WindowsAPI.GDI.SetTextColor(hdc, flagFontWith);
            WindowsAPI.GDI.TextOut(hdc, pt.X + 5, pt.Y + 5, text, StringStream.GetByteCount(text));
            WindowsAPI.GDI.SetTextColor(hdc, color);
            WindowsAPI.GDI.SetBkMode(hdc, drawBkMode);
            drawn = true;
            return drawn;
        }

        /// <summary>
        /// True when the points differ by more than D on X or Y, using a square window rather than
        /// a circle. Example: (0,0) and (3,6) with D 5 gives true, because Y differs by 6.
        /// </summary>
        private bool DistanceTest(Point p1, Point p2, int D)
        {
            if (Math.Abs(p1.X - p2.X) > D || Math.Abs(p1.Y - p2.Y) > D)
                return true;
            return false;
        }

        /// <summary>
        /// 捕获坐标点
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        public bool CatchPort(Point pt, ref PointXY result)
        {
            // Returns the first vertex of an on-screen plan line that projects inside the layer
            // and lies under 10 px from pt on both axes. Lines are scanned in manager order, so
            // when vertices overlap, the earlier line wins. result is left unchanged when nothing
            // is found.
            Rectangle rect = new Rectangle(new Point(0, 0), LayerSize);
            foreach (Line line in planManager.PlanLines)
            {
                if (line.IsOnScreen)
                {
                    for (int i = 0; i < line.Count; i++)
                    {
                        Point _pt = coordLayer.CoordToScreen(line[i]);
                        if (rect.Contains(_pt) && Math.Abs(_pt.X - pt.X) < 10 && Math.Abs(_pt.Y - pt.Y) < 10)
                        {
                            result = line[i];
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// 捕获规划线
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="resultline"></param>
        /// <returns></returns>
        public bool CatchLine(Point pt, ref Line resultline)
        {
            // A 10 by 10 pixel box centred on pt; a line is hit when any part of its projected
            // polyline survives clipping to this box.
            Rectangle mrect = new Rectangle(pt.X - 5, pt.Y - 5, 10, 10);
            foreach (Line line in planManager.PlanLines)
            {
                if (line.IsOnScreen)
                {
                    Point[] pts = new Point[line.Count];
                    for (int i = 0; i < line.Count; i++)
                    {
                        pts[i] = coordLayer.CoordToScreen(line[i]);
                    }
                    if (AreaClip.ClipPolyline(pts, mrect).Length > 0)
                    {
                        resultline = line;
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the first on-screen base line whose IsSelected accepts pt. It makes that line
        /// the manager's CurrentBaseLine, sets its Selected flag and redraws the whole layer at
        /// once. Selected flags on other base lines are not cleared here.
        /// </summary>
        public bool CatchLine(Point pt, ref BaseLine resultline)
        {
            foreach (BaseLine line in planManager.BaseLines)
            {
                if (line.IsOnScreen)
                {
                    if (line.IsSelected(pt, coordLayer))
                    {
                        planManager.CurrentBaseLine = line;
                        resultline = line;
                        line.Selected = true;
                        this.Invalidate();
                        return true;
                    }
                }
            }

            return false;
        }
        //公路设计线
        public bool CatchCommmonBaseLine(Point pt, ref BaseLine resultline)
        {
            // Same search as the base-line CatchLine, but only CommonBaseLine instances are
            // considered and CurrentBaseLine is not changed.
            foreach (BaseLine line in planManager.BaseLines)
            {
                if (line.IsOnScreen && line is CommonBaseLine)
                {
                    if (line.IsSelected(pt, coordLayer))
                    {
                        resultline = line;
                        line.Selected = true;
                        this.Invalidate();
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Collects every on-screen base line under pt instead of stopping at the first.
        /// CurrentBaseLine ends up as the last match in manager order. No Selected flag or redraw
        /// is touched, and resultline stays as it was when nothing matches.
        /// </summary>
        public bool CatchBaseLines(Point pt, ref BaseLine[] resultline)
        {
            List<BaseLine> baseLine = new List<BaseLine>();
            foreach (BaseLine line in planManager.BaseLines)
            {
                if (line.IsOnScreen)
                {
                    if (line.IsSelected(pt, coordLayer))
                    {
                        planManager.CurrentBaseLine = line;
                        baseLine.Add(line);
                    }
                }
            }
            if (baseLine.Count > 0)
            {
                resultline = baseLine.ToArray();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Like the base-line CatchLine but with no side effects beyond CurrentBaseLine: Selected
        /// is not set and the layer is not redrawn.
        /// </summary>
        public bool CatchLineEx(Point pt, ref BaseLine resultline)
        {
            foreach (BaseLine line in planManager.BaseLines)
            {
                if (line.IsOnScreen)
                {
                    if (line.IsSelected(pt, coordLayer))
                    {
                        planManager.CurrentBaseLine = line;
                        resultline = line;
                        return true;
                    }
                }
            }

            return false;
        }

        //求离选中点最近的线
        public bool OnLine(PointXY centerPt, double radius, ref Line line)
        {
            // Caps the search half-width at 100000 grid units before building the box.
            if (radius > 100000)
                radius = 100000;
            PointXY pxy = new PointXY();
            // The centre and every line vertex are converted to grid coordinates, so the box test
            // and the distances below share the radius's units.
            pxy = coordLayer.CoordToGrid(centerPt.dNorth, centerPt.dEast);
            PointXY[] rect = new PointXY[5];
            rect[0].dNorth = pxy.dNorth - radius;
            rect[0].dEast = pxy.dEast - radius;
            rect[1].dNorth = pxy.dNorth - radius;
            rect[1].dEast = pxy.dEast + radius;
            rect[2].dNorth = pxy.dNorth + radius;
            rect[2].dEast = pxy.dEast + radius;
            rect[3].dNorth = pxy.dNorth + radius;
            rect[3].dEast = pxy.dEast - radius;
            // The fifth corner repeats the first so the four corners form a closed square polygon
            // of side 2 * radius around the centre.
            rect[4] = rect[0];
            List<Line> lineList = new List<Line>();
            foreach (Line pl in planManager.PlanLines)
            {
                List<PointXY> Ps = new List<PointXY>();
                PointXY[] pPt = pl.LinePoints;
                for (int j = 0; j < pl.Count; j++)
                {
                    PointXY blpt = coordLayer.CoordToGrid(pPt[j].dNorth, pPt[j].dEast);
                    Ps.Add(blpt);
                }
                // Only plan lines that cross the square become candidates; the IsOnScreen flag is
                // not consulted here.
                if (AreaClip.PolylineCross(Ps.ToArray(), rect))
                    lineList.Add(pl);
            }
            if (lineList.Count > 0)
            {
                // Starting from the radius means a segment must be closer than the radius to
                // replace the default. If no segment is, the first candidate is still returned and
                // the result is still true.
                double bestDistance = radius;
                line = lineList[0];
                foreach (Line l in lineList)
                {
                    for (int j = 0; j < l.Count - 1; j++)
                    {
                        PointXY gridStart = coordLayer.CoordToGrid(l[j].dNorth, l[j].dEast);
                        PointXY gridEnd = coordLayer.CoordToGrid(l[j + 1].dNorth, l[j + 1].dEast);
                        // The distance is measured in grid units, like the radius.
                        double distance = FunctionOfLine.msDistancePointToSegment(pxy, gridStart, gridEnd);
                        if (distance < bestDistance)
                        {
                            bestDistance = distance;
                            line = l;
                        }
                    }

                }
                return true;
            }
            return false;
        }

        //求离选中点最近的线
        public bool CatchLine(PointXY centerPt, double radius, ref Line line)
        {
            // Takes a centre in geodetic form (north, east) and a radius in the planar units of
            // CoordConvert. The square is built in planar coordinates and its corners are
            // converted back so they can be tested against the base lines' stored points. Selected
            // flags are updated on the way: the best line ends selected, a line replaced as best
            // is cleared, and other non-best lines met in the scan are cleared too.
            if (radius > 100000)
                radius = 100000;
            PointXY pxy = new PointXY();
            // The converter is built from the centre's east value, and the same instance converts
            // in both directions below.
            HCollector.FunctionClass.CoordConvert convert = new HCollector.FunctionClass.CoordConvert(centerPt.dEast);
            pxy = convert.BLtoxy(centerPt.dNorth, centerPt.dEast);
            PointXY[] rect = new PointXY[5];
            rect[0].dNorth = pxy.dNorth - radius;
            rect[0].dEast = pxy.dEast - radius;
            rect[1].dNorth = pxy.dNorth - radius;
            rect[1].dEast = pxy.dEast + radius;
            rect[2].dNorth = pxy.dNorth + radius;
            rect[2].dEast = pxy.dEast + radius;
            rect[3].dNorth = pxy.dNorth + radius;
            rect[3].dEast = pxy.dEast - radius;
            rect[4] = rect[0];

            PointXY[] pPt = new PointXY[5]{
                        convert.xyToBL(rect[0].dNorth, rect[0].dEast),
                        convert.xyToBL(rect[1].dNorth, rect[1].dEast),
                        convert.xyToBL(rect[2].dNorth, rect[2].dEast),
                        convert.xyToBL(rect[3].dNorth, rect[3].dEast),
                        convert.xyToBL(rect[4].dNorth, rect[4].dEast)
            };
            BaseLine[] bls = planManager.BaseLines;
            List<BaseLine> BaseLineList = new List<BaseLine>();
            // A base line becomes a candidate as soon as any one of its sub-lines crosses the
            // square; break stops further checks on that base line.
            foreach (BaseLine bl in bls)
            {

                for (int i = 0; i < bl.LineCount; i++)
                {
                    if (AreaClip.PolylineCross(bl[i].LinePoints, pPt))
                    {
                        BaseLineList.Add(bl);
                        break;
                    }
                }
            }

            if (BaseLineList.Count > 0)
            {
                double bestDistance = radius;
                // The default result is the first sub-line of the last candidate; it stays the
                // result only if no segment beats the starting distance.
                line = BaseLineList[BaseLineList.Count - 1].Lines[0];
                {
                    for (int k = 0; k < BaseLineList.Count; k++)
                    {
                        foreach (Line l in BaseLineList[k].Lines)
                        {

                            for (int j = 0; j < l.Count - 1; j++)
                            {
                                convert.BLtoxy(l[j].dNorth, l[j].dEast);
                                convert.BLtoxy(l[j + 1].dNorth, l[j + 1].dEast);
                                double distance = FunctionOfLine.msDistancePointToSegment(centerPt, l[j], l[j + 1]);
                                if (distance < bestDistance)
                                {
                                    bestDistance = distance;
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


            return false;
        }

        /// <summary>
        /// Returns the sub-lines of one base line whose projected vertices all lie inside rect. A
        /// sub-line with no points passes, because the loop never clears allInside.
        /// </summary>
        private Line[] CatchLines(Rectangle rect, BaseLine baseline)
        {
            List<Line> lines = new List<Line>();
            foreach (Line line in baseline.Lines)
            {
                bool allInside = true;
                for (int i = 0; i < line.Count; i++)
                {
                    if (!rect.Contains(coordLayer.CoordToScreen(line[i])))
                    {
                        allInside = false; break;
                    }
                }
                if (allInside)
                {
                    lines.Add(line);
                }
            }
            return lines.ToArray();
        }

        /// <summary>
        /// Returns on-screen base lines whose every sub-line vertex projects inside rect; the inner
        /// break leaves the point loop and the outer break leaves the sub-line loop after the first
        /// point outside. A base line with no sub-lines counts as fully inside.
        /// </summary>
        public BaseLine[] CatchBaseLines(Rectangle rect)
        {
            List<BaseLine> baselineList = new List<BaseLine>();
            foreach (BaseLine line in planManager.BaseLines)
            {
                if (line.IsOnScreen)
                {
                    bool allInside = true;
                    for (int i = 0; i < line.LineCount; i++)
                    {
                        for (int j = 0; j < line[i].Count; j++)
                        {
                            if (!rect.Contains(coordLayer.CoordToScreen(line[i][j])))
                            {
                                allInside = false; break;
                            }
                        }
                        if (!allInside)
                        {
                            break;
                        }
                    }
                    if (allInside)
                    {
                        baselineList.Add(line);
                    }
                }
            }

            return baselineList.ToArray();
        }

        /// <summary>
        /// Concatenates CatchLines over the given base lines in array order; unlike CatchBaseLines,
        /// no IsOnScreen filter is applied.
        /// </summary>
        public Line[] CatchLinesInRectangle(Rectangle rect, BaseLine[] baseLineArray)
        {
            List<Line> lines = new List<Line>();
            foreach (BaseLine baseline in baseLineArray)
            {
                Line[] allLines = CatchLines(rect, baseline);
                if (allLines.Length > 0)
                {
                    lines.AddRange(allLines);
                }
            }
            return lines.ToArray();
        }

        /// <summary>
        /// 获取与区域相交的线段
        /// </summary>
        /// <param name="pdlist"></param>
        /// <param name="baseLineArray"></param>
        /// <returns></returns>
        public Line[] CatchLinesCrossWithRectangle(PointXY[] pdlist,BaseLine[] baseLineArray)
        {
            // Tests each sub-line's stored points against the polygon pdlist with no projection,
            // so pdlist must be in the same coordinates as the lines. Each match is added as the
            // result of its Clone() call rather than the stored Line.
            List<Line> lines = new List<Line>();
            foreach (BaseLine baseline in baseLineArray)
            {
                for (int i = 0; i < baseline.LineCount; i++)
                {
                    if (AreaClip.PolylineCross(baseline[i].LinePoints, pdlist))
                    {
                        lines.Add((Line)baseline[i].Clone());
                    }  
                }
            }
            return lines.ToArray();
        }
    }
}
