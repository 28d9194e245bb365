/*
 * Draws survey plan lines onto the layer's device context and answers hit tests against them.
 * Invalidate clears the shared flagPointList, has each base line draw itself, then draws the
 * caught line on top in red with an arrow end. The Line drawing path maps points to screen, thins
 * them, clips them to the layer and draws them with a GDI pen, then labels the ends through
 * DrawFlagPoint, which uses flagPointList to keep labels at least 10 px apart. Several
 * screen-space catch methods skip lines whose IsOnScreen flag was cleared by the last draw, so a
 * redraw should run before they are used; some of them also change Selected, CurrentBaseLine or
 * trigger a redraw.
 */
#region Using directives
using System;
using System.Collections.Generic;
using Collector;
using System.Drawing;
using HCollector.DataSturct;
using HCollector.Controls;
using WindowsAPI;
using SurveyLib.Properties;
using System.Drawing.Drawing2D;
using HCollector.FunctionClass;

#endregion

namespace SurveyLib {
    public partial class PLineLayer : ChartLayer {
        /// <summary>
        /// The manager whose BaseLines and PlanLines are read by every draw and catch method here.
        /// </summary>
        public PLManager PlanManager {
            get {
                return planManager;
            }
        }

        /// <summary>
        /// Copied onto each base line inside Invalidate, so a change only shows after the next
        /// Invalidate.
        /// </summary>
        public bool ShowLineNum {
            get { return showLineNum; }
            set { showLineNum = value; }
        }

        /// <summary>
        /// The line drawn last by Invalidate in red with an arrow end; null means nothing extra is
        /// drawn.
        /// </summary>
        public Line CatchPlanLine {
            get { return planline; }
            set { planline = value; }
        }

        public override string LayerName {
            get {

                return Resources.StrPlanLineLayer; 
            }
        }

        /// <summary>
        /// The whole redraw holds LayerDCLock, so other code taking the same lock never sees
        /// LayerDC half drawn.
        /// </summary>
        public override void Invalidate() {
            lock (LayerDCLock) {
                base.Invalidate();
                // Cleared on every redraw so the label spacing test only compares against labels
                // placed in this pass; otherwise old positions would hide new labels.
                lock (flagPointList) {
                    flagPointList.Clear();
                }
                BaseLine[] baseLines = planManager.BaseLines;
                // The bound is BaseLinesCount rather than the array length, so only the first
                // BaseLinesCount entries are drawn.
                for (int i = 0; i < planManager.BaseLinesCount; i++) {
                    BaseLine bline = baseLines[i];
                    bline.ShowLineNum = ShowLineNum;
                    DrawPlanLine(LayerDC, coordLayer, bline);
                    // IsNull is only cleared here; this method never sets it back to true.
                    if (bline.IsOnScreen) {
                        IsNull = false;
                    }
                }
                // Drawn after all base lines so the caught line lies on top of them.
                DrawCatchLine(LayerDC, CatchPlanLine);
            }
        }

        /// <summary>
        /// Maps the line's points to screen, clips them to the layer rectangle and draws each
        /// visible piece with a GDI+ pen. A line with fewer than two points, or with nothing left
        /// after clipping, returns without drawing.
        /// </summary>
        protected void DrawCatchLine(IntPtr hdc, Line CatchPlanLine) {
            if (CatchPlanLine != null) {
                List<Point> pointList = new List<Point>();
                PointXY[] xyp = CatchPlanLine.LinePoints;
                Point pt;
                for (int i = 0; i < xyp.Length; i++) {
                    PointXY xPoint = xyp[i];
                    pt = coordLayer.CoordToScreen(xPoint);
                    pointList.Add(pt);
                }
                Point[][] pointArray;
                Rectangle rect = new Rectangle(new Point(), LayerSize);
                // A single point cannot form a polyline, so there is nothing to clip or draw.
                if (pointList.Count > 1) {
                    pointArray = Collector.AreaClip.ClipPolyline(pointList.ToArray(), rect);
                }
                else {
                    return;
                }
                if (pointArray.Length == 0) {
                    return;
                }
                using (Graphics gHDC = Graphics.FromHdc(hdc)) {
                    // The pen is one pixel wider than the line's own width, e.g. LineWidth 2 gives
                    // a 3 px pen.
                    using (Pen planPen = new Pen(Color.FromArgb(255, 0, 0), (float)(CatchPlanLine.LineWidth + 1))) {
                        planPen.StartCap = System.Drawing.Drawing2D.LineCap.RoundAnchor;
                        planPen.EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
                        // This filled arrow cap, 6 wide and 8 high, replaces the ArrowAnchor end
                        // cap set just above.
                        planPen.CustomEndCap = new AdjustableArrowCap(6, 8, true);
                        planPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                        //绘制线型
                        for (int i = 0; i < pointArray.Length; i++) {
                            Point[] point = pointArray[i];
                            gHDC.DrawLines(planPen, point);
                        }
                    }
                }
                return;
            }
        }

        //绘制测线

        private void DrawPlanLine(IntPtr hdc, CoordinateLayer coord, Line line) {
            // A line with fewer than two points is neither drawn nor labelled, and its IsOnScreen
            // flag is left as it was.
            if (line.LinePoints.Length <= 1) {
                return;
            }
            Rectangle rect = new Rectangle(new Point(), this.LayerSize);
            List<Point> pointList = new List<Point>();
            PointXY[] xyp = line.LinePoints;
            PointXY xPoint;
            Point pt;
            for (int i = 0; i < xyp.Length; i++) {
                xPoint = xyp[i];
                pt = coord.CoordToScreen(xPoint);
                // A point is kept only if it lies more than 5 px from the last kept point on
                // either axis; e.g. after (100,100), (103,104) is dropped and (106,100) kept. The
                // first point is always kept, so the end label sits on the last kept point, not
                // always the true end.
                if (pointList.Count <= 0 || DistanceTest(pt, pointList[pointList.Count - 1], 5)) {
                    pointList.Add(pt);
                }
            }
            // Reset before clipping and set again below if any piece or end label is visible;
            // CatchPort and the Line catch methods skip lines left false.
            line.IsOnScreen = false;
            Point[][] pointArray = Collector.AreaClip.ClipPolyline(pointList.ToArray(), rect);
            if (pointArray != null && pointArray.Length != 0) {
                line.IsOnScreen = true;
                int penWidth;
                // Border lines get a 2 px pen, all others 1 px.
                if (line.IsBorder) {
                    penWidth = 2;
                }
                else {
                    penWidth = 1;
                }
                int LineColor;
                // Selected lines are orange in both themes; unselected lines are black in the
                // BlackOrWhite theme and near white otherwise.
                if (HiMaxSys.themestyle.Type == ThemeStyle.ThemeStyleMode.BlackOrWhite) {
                    if (line.Selected) {
                        LineColor = GDI.RGB(252, 127, 68);
                    }
                    else {
                        LineColor = GDI.RGB(0, 0, 0);
                    }
                }
                else {
                    if (line.Selected) {
                        LineColor = GDI.RGB(252, 127, 68);
                    }
                    else {
                        LineColor = GDI.RGB(240, 240, 240);
                    }
                }
                int penStyle;
                // Under the Win32 pen styles, 1 is dashed and 0 is solid, so selected lines draw
                // dashed.
                if (line.Selected) {
                    penStyle = 1;
                }
                else {
                    penStyle = 0;
                }
                int penType = WindowsAPI.GDI.CreatePen(penStyle, penWidth, LineColor);
                // The old pen is selected back before the new one is deleted, so the DC never
                // holds a deleted pen.
                int OldPen = WindowsAPI.GDI.SelectObject(hdc, penType);
                for (int i = 0; i < pointArray.Length; i++) {
                    Point[] point = pointArray[i];
                    if (point != null) {
                        GDI.Polyline(hdc, point, point.Length);
                    }
                }
                WindowsAPI.GDI.SelectObject(hdc, OldPen);
                WindowsAPI.GDI.DeleteObject(penType);
            }
            // The end markers and labels are drawn even when no clipped piece is visible, as long
            // as the end point itself lies inside the layer.
            bool DrawFlag = false;
            string strLineNumber = line.LineNumber.ToString();
            // With two or more kept points the start gets a circle and the end gets an arrow aimed
            // along the last kept segment; each is drawn only if that point is inside the layer.
            if (pointList.Count > 1) {
                //绘制箭头
                if (rect.Contains(pointList[0])) {
                    DrawFlag = DrawFlagPoint(hdc, pointList[0], pointList[1], strLineNumber, line.Selected, false);
                }
                if (rect.Contains(pointList[pointList.Count - 1])) {
                    // DrawFlag is overwritten here when the end is visible; both calls return
                    // true, so either visible end marks the line on screen.
                    DrawFlag = DrawFlagPoint(hdc, pointList[pointList.Count - 1], pointList[pointList.Count - 2], strLineNumber, line.Selected, true);
                }
            }
            else if (pointList.Count > 0) {
                // All points collapsed within 5 px of the first, so a single circle marker and
                // label are drawn at that point.
                if (rect.Contains(pointList[0])) {
                    DrawFlag = DrawFlagPoint(hdc, pointList[0], strLineNumber, line.Selected, true);
                }
            }
            if (DrawFlag) {
                line.IsOnScreen = true;
            }
        }

        /// <summary>
        /// Drawing is left entirely to BaseLine.DrawBaseLine; this is the overload Invalidate
        /// calls, since it passes a BaseLine.
        /// </summary>
        private void DrawPlanLine(IntPtr hdc, CoordinateLayer coord, BaseLine line) {
            line.DrawBaseLine(hdc, coord);
        }


        //绘制流动的小旗子

        private bool DrawFlagPoint(IntPtr hdc, Point pt, string text, bool selected, bool endPoint) {
            // Draws a 3 px radius outlined circle when endPoint is set, then the label at an
            // offset of (5,5) unless another label of this pass is within 10 px. Returns true when
            // the label is drawn, otherwise whether the circle was drawn.
            bool result = false;
            int FlagSideLength = 3;
            if (endPoint) {
                int FillColor;
                if (selected) {
                    FillColor = GDI.RGB(252, 127, 68);    //选择测线时的填充色
                }
                else {
                    FillColor = GDI.RGB(255, 0, 0);   //非选择状态时的填充色
                }
                int FillPen = WindowsAPI.GDI.CreatePen(0, 1, FillColor);
                int OldPen = WindowsAPI.GDI.SelectObject(hdc, FillPen);
                // The stock null brush makes Ellipse draw only an outline; the brush it replaces
                // is selected back afterwards.
                int point1 = WindowsAPI.GDI.SelectObject(hdc, WindowsAPI.GDI.GetStockObject(WindowsAPI.GDI.NULL_BRUSH));
                WindowsAPI.GDI.Ellipse(hdc, pt.X - FlagSideLength, pt.Y - FlagSideLength, pt.X + FlagSideLength, pt.Y + FlagSideLength);
                WindowsAPI.GDI.SelectObject(hdc, OldPen);
                WindowsAPI.GDI.SelectObject(hdc, point1);
                WindowsAPI.GDI.DeleteObject(FillPen);
                result = true;
            }
            // Scans this pass's labels newest first; one within 10 px on both axes skips the text.
            // E.g. with a label at (200,200), a point at (208,195) gets no text while (211,195)
            // does.
            int num2 = flagPointList.Count - 1;
            while (num2 >= 0) {
                if (!DistanceTest(flagPointList[num2], pt, 10)) {
                    return result;
                }
                num2--;
            }
            flagPointList.Add(pt);
            int BrushColor;
            if (HiMaxSys.themestyle.Type == ThemeStyle.ThemeStyleMode.BlackOrWhite) {
                if (selected) {
                    BrushColor = GDI.RGB(252, 127, 68);    //选择测线时的填充色
                }
                else {
                    BrushColor = GDI.RGB(81, 81, 81);
                }
            }
            else {
                if (selected) {
                    BrushColor = GDI.RGB(252, 127, 68);    //选择测线时的填充色
                }
                else {
                    BrushColor = GDI.RGB(240, 240, 240); // 前景色白色
                }
            }
            // Background mode 1 is transparent, so the text has no box behind it; the previous
            // mode and text color are restored after TextOut.
            int point0 = WindowsAPI.GDI.SetBkMode(hdc, 1); // 背景设置透明 
            int point2 = WindowsAPI.GDI.SetTextColor(hdc, BrushColor);
            string chinese = text;
            // The length passed to TextOut comes from StringStream.GetByteCount, not from
            // text.Length.
            int num = StringStream.GetByteCount(chinese);
            WindowsAPI.GDI.TextOut(hdc, pt.X + 5, pt.Y + 5, text, num);
            WindowsAPI.GDI.SetTextColor(hdc, point2);
            WindowsAPI.GDI.SetBkMode(hdc, point0);
            return true;
        }

        //绘制流动的小旗子
        private bool DrawFlagPoint(IntPtr hdc, Point pt, Point pt2, string text, bool selected, bool endPoint) {
            // pt is where the marker goes and pt2 its neighbour on the line, which sets the arrow
            // direction. endPoint draws an outlined arrowhead at pt, otherwise an outlined circle;
            // the label rule is the same as in the single-point overload.
            bool result = false;
            int FillColor;
            if (selected) {
                FillColor = GDI.RGB(252, 127, 68);    //选择测线时的填充色
            }
            else {
                FillColor = GDI.RGB(255, 0, 0);   //非选择状态时的填充色
            }
            if (endPoint) {
                // Atan2 takes dx first, so the angle is measured from the screen Y axis. Both
                // wings lie 30 degrees either side, 8 px back toward pt2. E.g. pt (100,100), pt2
                // (100,50) gives angle 0 and wings at (104,94) and (96,94).
                double angle = Math.Atan2(pt.X - pt2.X, pt.Y - pt2.Y);
                double arrowAngle = Math.PI / 6;
                double arrowLength = 8;
                Point leftPoint = new Point((int)(pt.X - Math.Sin(angle - arrowAngle) * arrowLength), pt.Y - (int)(Math.Cos(angle - arrowAngle) * arrowLength));
                Point rightPoint = new Point((int)(pt.X - Math.Sin(angle + arrowAngle) * arrowLength), pt.Y - (int)(Math.Cos(angle + arrowAngle) * arrowLength));
                List<Point> arrowPoints = new List<Point>();
                // The list ends at pt again so Polyline closes the triangle outline.
                arrowPoints.Add(pt);
                arrowPoints.Add(leftPoint);
                arrowPoints.Add(rightPoint);
                arrowPoints.Add(pt);
                int FillPen = WindowsAPI.GDI.CreatePen(0, 1, FillColor);
                int OldPen = WindowsAPI.GDI.SelectObject(hdc, FillPen);
                int point1 = WindowsAPI.GDI.SelectObject(hdc, WindowsAPI.GDI.GetStockObject(WindowsAPI.GDI.NULL_BRUSH));
                GDI.Polyline(hdc, arrowPoints.ToArray(), arrowPoints.Count);
                WindowsAPI.GDI.SelectObject(hdc, OldPen);
                WindowsAPI.GDI.SelectObject(hdc, point1);
                WindowsAPI.GDI.DeleteObject(FillPen);
                result = true;
            }
            else {
                int FlagSideLength = 3;
                int FillPen = WindowsAPI.GDI.CreatePen(0, 1, FillColor);
                int OldPen = WindowsAPI.GDI.SelectObject(hdc, FillPen);
                int point1 = WindowsAPI.GDI.SelectObject(hdc, WindowsAPI.GDI.GetStockObject(WindowsAPI.GDI.NULL_BRUSH));
                WindowsAPI.GDI.Ellipse(hdc, pt.X - FlagSideLength, pt.Y - FlagSideLength, pt.X + FlagSideLength, pt.Y + FlagSideLength);
                WindowsAPI.GDI.SelectObject(hdc, OldPen);
                WindowsAPI.GDI.SelectObject(hdc, point1);
                WindowsAPI.GDI.DeleteObject(FillPen);
                result = true;
            }
            // Same 10 px spacing test as the other overload; the arrow or circle stays drawn even
            // when the text is skipped.
            int num2 = flagPointList.Count - 1;
            while (num2 >= 0) {
                if (!DistanceTest(flagPointList[num2], pt, 10)) {
                    return result;
                }
                num2--;
            }
            flagPointList.Add(pt);
            int BrushColor;
            if (HiMaxSys.themestyle.Type == ThemeStyle.ThemeStyleMode.BlackOrWhite) {
                if (selected) {
                    BrushColor = GDI.RGB(252, 127, 68);    //选择测线时的填充色
                }
                else {
                    BrushColor = GDI.RGB(81, 81, 81);
                }
            }
            else {
                if (selected) {
                    BrushColor = GDI.RGB(252, 127, 68);    //选择测线时的填充色
                }
                else {
                    BrushColor = GDI.RGB(240, 240, 240); // 前景色白色
                }
            }
            int point0 = WindowsAPI.GDI.SetBkMode(hdc, 1); // 背景设置透明 
            int point2 = WindowsAPI.GDI.SetTextColor(hdc, BrushColor);
            string chinese = text;
            int num = StringStream.GetByteCount(chinese);
            WindowsAPI.GDI.TextOut(hdc, pt.X + 5, pt.Y + 5, text, num);
            WindowsAPI.GDI.SetTextColor(hdc, point2);
            WindowsAPI.GDI.SetBkMode(hdc, point0);
            return true;

        }

        //判断测线端点间的距离
        private bool DistanceTest(Point p1, Point p2, int D) {
            // True when the points differ by more than D on either axis, false when they are
            // within D on both; e.g. with D 5, (0,0) and (5,3) give false, (0,0) and (6,0) give
            // true.
            if (Math.Abs(p1.X - p2.X) > D || Math.Abs(p1.Y - p2.Y) > D) {
                return true;
            }
            return false;
        }

        //捕获端点
        public bool CatchPort(Point pt, ref PointXY result) {
            // Returns the first vertex, in PlanLines order, of an on-screen plan line that maps
            // inside the layer and lies under 10 px from pt on both axes; result is left unchanged
            // when nothing is found.
            Rectangle rect = new Rectangle(new Point(), this.LayerSize);
            Line[] lineArray = (Line[])planManager.PlanLines;
            for (int i = 0; i < lineArray.Length; i++) {
                Line line0 = lineArray[i];
                if (!line0.IsOnScreen) {
                    continue;
                }
                for (int j = 0; j < line0.Count; j++) {
                    Point pt2 = coordLayer.CoordToScreen(line0[j]);
                    if (!rect.Contains(pt2)) {
                        continue;
                    }
                    if (Math.Abs(pt2.X - pt.X) < 10) {
                        if (Math.Abs(pt2.Y - pt.Y) < 10) {
                            result = line0[j];
                            return true;
                        }
                    }
                }
            }
            return false;

        }

        public bool CatchLine(Point pt, ref Line resultline) {
            // The test box spans pt.X-5 to pt.X+5 and pt.Y-5 to pt.Y+5; a line is caught when
            // clipping its screen polyline to that box leaves anything, and the first such line
            // wins.
            Rectangle rect = new Rectangle(pt.X - 5, pt.Y - 5, 10, 10);
            Line[] l = (Line[])planManager.PlanLines;
            Line line0;
            Point[] pt2;

            for (int n = 0; n < l.Length; n++) {
                line0 = l[n];
                if (!line0.IsOnScreen) {
                    continue;
                }
                pt2 = new Point[line0.Count];
                for (int n2 = 0; n2 < line0.Count; n2++) {
                    pt2[n2] = coordLayer.CoordToScreen(line0[n2]);
                }

                Point[][] pa0 = Collector.AreaClip.ClipPolyline(pt2, rect);
                if (pa0.Length != 0) {
                    resultline = line0;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 捕获测深线
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="resultline"></param>
        /// <returns></returns>
        public bool CatchLine(Point pt, ref BaseLine resultline) {
            // The first on-screen base line whose own hit test accepts pt becomes CurrentBaseLine,
            // is marked Selected and the layer is redrawn at once. Other base lines keep their
            // Selected state.
            BaseLine[] l = planManager.BaseLines;
            for (int k = 0; k < l.Length; k++) {
                BaseLine line0 = l[k];
                if (line0.IsOnScreen) {
                    if (line0.IsSelected(pt, this.coordLayer)) {
                        planManager.CurrentBaseLine = line0;
                        line0.Selected = true;
                        this.Invalidate();
                        resultline = line0;
                        return true;
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// 捕获CommonBaseLiine类型的BaseLine
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="resultline"></param>
        /// <returns></returns>
        public bool CatchCommmonBaseLine(Point pt, ref BaseLine resultline) {
            // Like the BaseLine CatchLine but limited to CommonBaseLine instances, and it does not
            // change CurrentBaseLine.
            BaseLine[] l = planManager.BaseLines;
            for (int k = 0; k < l.Length; k++) {
                BaseLine line0 = l[k];
                if (!line0.IsOnScreen) continue;
                if (!(line0 is CommonBaseLine)) continue;
                if (!line0.IsSelected(pt, this.coordLayer)) continue;

                resultline = line0;
                line0.Selected = true;
                this.Invalidate();
                return true;
            }
            return false;

        }

        /// <summary>
        /// 捕获测深线
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="resultline"></param>
        /// <returns></returns>
        public bool CatchBaseLines(Point pt, ref BaseLine[] resultline) {
            // Collects every on-screen base line hit at pt; CurrentBaseLine ends as the last hit
            // in array order. No Selected flags change and no redraw happens; resultline is
            // untouched when nothing is hit.
            BaseLine[] l = planManager.BaseLines;
            List<BaseLine> blList = new List<BaseLine>();
            for (int k = 0; k < l.Length; k++) {
                BaseLine line0 = l[k];
                if (line0.IsOnScreen) {
                    if (line0.IsSelected(pt, this.coordLayer)) {
                        planManager.CurrentBaseLine = line0;
                        blList.Add(line0);
                    }
                }
            }
            if (blList.Count > 0) {
                resultline = blList.ToArray();
                return true;
            }
            return false;
        }


        /// <summary>
        /// 捕获测深线ex
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="resultline"></param>
        /// <returns></returns>
        public bool CatchLineEx(Point pt, ref BaseLine resultline) {
            // Same hit rule and CurrentBaseLine update as the BaseLine CatchLine, but without
            // touching Selected or redrawing.
            BaseLine[] l = planManager.BaseLines;
            for (int k = 0; k < l.Length; k++) {
                BaseLine line0 = l[k];
                if (line0.IsOnScreen) {
                    if (line0.IsSelected(pt, this.coordLayer)) {
                        planManager.CurrentBaseLine = line0;
                        resultline = line0;
                        return true;
                    }
                }
            }
            return false;
        }



        //捕获
        public bool OnLine(PointXY centerPt, double radius, ref Line line) {
            // Works in grid coordinates: plan lines whose grid polyline crosses a square of half
            // width radius around the centre become candidates, then the one with the nearest
            // segment wins. Returns false and leaves line unchanged when none cross.
            PointXY topLeft;
            PointXY topRight;
            PointXY bottomLeft;
            PointXY bottomRight;

            // The half width of the search square is capped at 100000.
            if (radius > 100000) {
                radius = 100000;
            }

            PointXY gridCenter = coordLayer.CoordToGrid(centerPt.dNorth, centerPt.dEast);
            topLeft = gridCenter; 
            topRight = gridCenter;
            bottomLeft = gridCenter;
            bottomRight = gridCenter;

            //左上角TopLeft
            topLeft.dNorth = topLeft.dNorth + radius;
            topLeft.dEast = topLeft.dEast - radius;
            //右上角TopRight

            topRight.dNorth = topRight.dNorth + radius;
            topRight.dEast = topRight.dEast + radius;
            //左下角  BottomLeft

            bottomLeft.dNorth = bottomLeft.dNorth - radius;
            bottomLeft.dEast = bottomLeft.dEast - radius;
            //右下角  BottomRight

            bottomRight.dNorth = bottomRight.dNorth - radius;
            bottomRight.dEast = bottomRight.dEast + radius;

            // The ring is closed by repeating the bottom left corner, as PolylineCross is given a
            // closed outline.
            PointXY[] pdlist = new PointXY[5];
            pdlist[0] = bottomLeft;
            pdlist[1] = bottomRight;
            pdlist[2] = topRight;
            pdlist[3] = topLeft;
            pdlist[4] = bottomLeft;

            List<Line> resultLines = new List<Line>();

            Line[] planLines = (Line[])planManager.PlanLines;
            for (int i = 0; i < planLines.Length; i++) {
                List<PointXY> gridPoints = new List<PointXY>();
                PointXY[] linePoints = planLines[i].LinePoints;
                for (int j = 0; j < planLines[i].Count; j++) {
                    gridPoints.Add(coordLayer.CoordToGrid(linePoints[j].dNorth, linePoints[j].dEast));
                }
                if (Collector.AreaClip.PolylineCross(gridPoints.ToArray(), pdlist)) {
                    resultLines.Add(planLines[i]);
                }
            }
            if (resultLines.Count <= 0) {
                return false;
            }
            // The search starts at radius, so if no segment is closer than radius the first
            // candidate is kept; e.g. radius 5 with candidates at 7 and 3 picks the second, with
            // both above 5 it picks the first.
            double minDistance = radius;
            line = resultLines[0];
            for (int j = 0; j < resultLines.Count; j++) {
                Line lineTmp = resultLines[j];
                // A line with n points has n-1 segments, so a single point line adds no distance.
                for (int i = 0; i < lineTmp.Count - 1; i++) {
                    PointXY gridStart = coordLayer.CoordToGrid(lineTmp[i].dNorth, lineTmp[i].dEast);
                    PointXY gridEnd = coordLayer.CoordToGrid(lineTmp[i + 1].dNorth, lineTmp[i + 1].dEast);
                    double dis = FunctionOfLine.msDistancePointToSegment(gridCenter, gridStart, gridEnd);
                    if (dis < minDistance) {
                        minDistance = dis;
                        line = lineTmp;
                    }

                }
            }
            return true;
        }
        //捕获
        public bool CatchLine(PointXY centerPt, double radius, ref Line line) {
            // Converts the centre with a CoordConvert built on its dEast, forms a square of half
            // width radius in the converted plane, and converts the corners back so they can be
            // compared with the base lines' stored points.
            PointXY TopLeft = new PointXY();
            PointXY TopRight = new PointXY();
            PointXY BottomLeft = new PointXY();
            PointXY BottomRight = new PointXY();
            PointXY[] TestPoints = new PointXY[5];
            // Same 100000 cap on the square's half width as in OnLine.
            if (radius > 100000) {
                radius = 100000;
            }
            CoordConvert convert = new CoordConvert(centerPt.dEast);
            PointXY tmp = convert.BLtoxy(centerPt.dNorth, centerPt.dEast);
            //左上角TopLeft
            TopLeft.dEast = tmp.dEast - radius;
            TopLeft.dNorth = tmp.dNorth + radius;
            //右上角TopRight
            TopRight.dEast = tmp.dEast + radius;
            TopRight.dNorth = tmp.dNorth + radius;
            //左下角  BottomLeft
            BottomLeft.dEast = tmp.dEast - radius;
            BottomLeft.dNorth = tmp.dNorth - radius;
            //右下角  BottomRight
            BottomRight.dEast = tmp.dEast + radius;
            BottomRight.dNorth = tmp.dNorth - radius;

            TestPoints[0] = convert.xyToBL(BottomLeft.dNorth, BottomLeft.dEast);
            TestPoints[1] = convert.xyToBL(BottomRight.dNorth, BottomRight.dEast);
            TestPoints[2] = convert.xyToBL(TopRight.dNorth, TopRight.dEast);
            TestPoints[3] = convert.xyToBL(TopLeft.dNorth, TopLeft.dEast);
            // The first corner is repeated to close the test ring.
            TestPoints[4] = TestPoints[0];
            List<BaseLine> resultLines = new List<BaseLine>();

            BaseLine[] pls = (BaseLine[])planManager.BaseLines; //把有关的线放到数组里
            for (int i = 0; i < pls.Length; i++) { //判断每条线是否与测试区域交会
                BaseLine bline = pls[i];

                // A base line is added once, at its first crossing subline; the break stops later
                // sublines from adding it again.
                for (int j = 0; j < bline.LineCount; j++) {
                    if (Collector.AreaClip.PolylineCross(bline[j].LinePoints, TestPoints)) {
                        resultLines.Add(bline);
                        break;
                    }
                }
            }

            if (resultLines.Count > 0) {
                // line starts as the first subline of the first candidate; if no segment is nearer
                // than radius it is returned with its Selected flag unchanged.
                double minDistance = radius;
                foreach (BaseLine resultLine in resultLines) {
                    // The inner loop rescans all candidates once per outer item; a winner must be
                    // strictly nearer than minDistance, so later passes cannot change the result.
                    for (int i = 0; i < resultLines.Count; i++) {
                        Line[] lx = (Line[])resultLines[i].Lines;
                        if (resultLine == resultLines[0] && i == 0) {
                            line = lx[0];
                        }
                        for (int j = 0; j < lx.Length; j++) {
                            for (int k = 0; k < lx[j].Count - 1; k++) {
                                convert.BLtoxy(lx[j][k].dNorth, lx[j][k].dEast);
                                convert.BLtoxy(lx[j][k + 1].dNorth, lx[j][k + 1].dEast);
                                // The distance is measured from centerPt to the segment's stored
                                // end points.
                                double dis = FunctionOfLine.msDistancePointToSegment(centerPt, lx[j][k], lx[j][k + 1]);
                                if (dis < minDistance) {
                                    minDistance = dis;
                                    // The previous best is deselected and the new one selected, so
                                    // the selection moves with the nearest subline found so far.
                                    line.Selected = false;
                                    line = lx[j];
                                    line.Selected = true;
                                }
                                else if (lx[j] != line) {
                                    // Any scanned subline that is not the current best is
                                    // deselected.
                                    lx[j].Selected = false;
                                }
                            }
                        }
                    }
                }
                return true;
            }


            return false;

        }

        private Line[] CatchLines(Rectangle rect, BaseLine baseline) {
            // Returns the sublines of baseline whose every vertex maps inside rect on screen; a
            // subline without points counts as inside.
            List<Line> lineList = new List<Line>();
            Line[] l = (Line[])baseline.Lines;
            Line line0;
            bool isInrect = false;

            for (int n = 0; n < l.Length; n++) {
                line0 = l[n];
                isInrect = true;

                for (int n2 = 0; n2 < line0.Count; n2++) {
                    if (!rect.Contains(coordLayer.CoordToScreen(line0[n2]))) {
                        isInrect = false;
                        break;
                    }

                }
                if (isInrect) {
                    lineList.Add(line0);
                }
            }
            return lineList.ToArray();
        }

        /// <summary>
        /// 捕获在矩形区域中基线
        /// </summary>
        /// <param name="rect"></param>
        /// <returns></returns>
        public BaseLine[] CatchBaseLines(Rectangle rect) {
            // Returns on-screen base lines whose every vertex, across all sublines, maps inside
            // rect; the isInrect condition stops the outer loop after the first vertex outside. A
            // base line with no sublines counts as inside.
            List<BaseLine> lList = new List<BaseLine>();
            BaseLine[] baseLineArray = (BaseLine[])planManager.BaseLines;
            BaseLine line0;
            bool isInrect = false;

            for (int n = 0; n < baseLineArray.Length; n++) {
                line0 = baseLineArray[n];
                if (line0.IsOnScreen) {
                    isInrect = true;
                    for (int n2 = 0; n2 < line0.LineCount && isInrect; n2++) {
                        for (int n3 = 0; n3 < line0[n2].Count; n3++) {
                            if (!rect.Contains(coordLayer.CoordToScreen(line0[n2][n3]))) {
                                isInrect = false;
                                break;
                            }
                        }
                    }
                    if (isInrect) {
                        lList.Add(line0);
                    }
                }
            }
            return lList.ToArray();
        }

        /// <summary>
        /// 捕获在矩形区域中的测线
        /// </summary>
        /// <param name="rect"></param>
        /// <param name="baseLineArray"></param>
        /// <returns></returns>
        public Line[] CatchLinesInRectangle(Rectangle rect, BaseLine[] baseLineArray) {
            // Concatenates CatchLines over the given base lines in their order; unlike
            // CatchBaseLines it does not check IsOnScreen.
            List<Line> lineList = new List<Line>();
            BaseLine[] baseLineArray1 = baseLineArray;
            for (int i = 0; i < baseLineArray1.Length; i++) {
                BaseLine baseLine0 = baseLineArray1[i];
                Line[] lineArray = CatchLines(rect, baseLine0);
                if (lineArray.Length != 0) {
                    lineList.AddRange(lineArray);
                }
            }
            return lineList.ToArray();
        }

        /// <summary>
        /// 捕获与矩形相交的测线
        /// </summary>
        /// <param name="pdlist"></param>
        /// <param name="baseLineArray"></param>
        /// <returns></returns>
        public Line[] CatchLinesCrossWithRectangle(PointXY[] pdlist, BaseLine[] baseLineArray) {
            // pdlist is tested directly against each subline's stored points, so it must be in the
            // same coordinates. Each crossing subline is added once, as the object returned by
            // Clone rather than the subline itself.
            List<Line> lineList = new List<Line>();
            BaseLine[] baseLineArray1 = baseLineArray;

            for (int i = 0; i < baseLineArray1.Length; i++) {
                BaseLine baseLine0 = baseLineArray1[i];
                for (int n3 = 0; n3 < baseLine0.LineCount; n3++) {
                    if (Collector.AreaClip.PolylineCross(baseLine0[n3].LinePoints, pdlist)) {
                        lineList.Add((Line)baseLine0[n3].Clone());
                    }

                }
            }

            return lineList.ToArray();

        }
    }
}
