/*
 * Stores a line mark as map-coordinate vertices plus color, width, dash style and shape, and draws
 * it onto a device-context handle as a polyline, chained cubic Béziers or a circle. For a circle
 * the first vertex is the center and the second vertex's dNorth holds a radius length, which
 * GetScreenLength turns into pixels. Draw clears _isShown, and the shape helpers set it again only
 * when something lands in the visible layer; point selection returns false until a Draw has marked
 * the mark shown. Hit tests and bounding boxes convert the vertices through the CoordinateLayer on
 * every call, so they follow the current view. When the mark is selected, blue bracket markers are
 * drawn with plain GDI calls after the GDI+ Graphics has been released.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

using Collector;
using HCollector.FunctionClass;

using WindowsAPI;

namespace SurveyLib
{
    public class MarkLine : Mark
    {
        /// <summary>
        /// Vertices in map coordinates, in drawing order. A circle reads only the first two
        /// entries: the center, and a point whose dNorth is the radius length.
        /// </summary>
        private List<PointXY> _points = new List<PointXY>();
        private DashStyle _lineStyle;
        private double _lineWidth;
        /// <summary>
        /// Color as an integer RGB value, converted with ConvertTools.RgbToColor whenever a pen is
        /// made.
        /// </summary>
        private int _lineColor;

        private MarkLineShape _shapeType;

        /// <summary>
        /// Out-of-range reads return a newly constructed PointXY instead of throwing, and
        /// out-of-range writes are ignored. Callers cannot detect a bad index through this
        /// accessor.
        /// </summary>
        public PointXY this[int index]
        {
            get
            {
                if (index >= _points.Count || index < 0)
                    return new PointXY();
                return _points[index];
            }
            set
            {
                if (index >= _points.Count || index < 0)
                    return;
                _points[index] = value;
            }
        }

        public int PointsCount
        {
            get { return _points.Count; }
        }

        /// <summary>
        /// 线型
        /// </summary>
        public DashStyle LineStyle
        {
            get { return _lineStyle; }
            set { _lineStyle = value; }
        }
        /// <summary>
        /// 图形类型
        /// </summary>
        public MarkLineShape ShapeType
        {
            get { return _shapeType; }
            set { _shapeType = value; }
        }
        /// <summary>
        /// 线的宽度
        /// </summary>
        public double LineWidth
        {
            get { return _lineWidth; }
            set { _lineWidth = value; }
        }
        /// <summary>
        /// 线的颜色
        /// </summary>
        public int LineColor
        {
            get { return _lineColor; }
            set { _lineColor = value; }
        }
        /// <summary>
        /// 绘制
        /// </summary>
        public override void Draw(IntPtr hdc, CoordinateLayer coord)
        {
            // A hidden mark returns before _isShown is cleared, so its previous shown state is
            // left unchanged.
            if (!_isDisplay)
                return;

            // Cleared on every visible draw. DrawPolyline, DrawCurveline and DrawCircle set it
            // again only when part of the shape falls inside the layer, and Select(Point) depends
            // on it.
            _isShown = false;

            if (_points == null)
                return;
            // Fewer than two vertices is not drawable. This also guarantees that the circle
            // helpers can read _points[1].
            if (_points.Count < 2)
                return;

            Graphics grh = Graphics.FromHdc(hdc);
            try
            {
                Pen pen = new Pen(ConvertTools.RgbToColor(_lineColor), (float)_lineWidth);
                try
                {
                    pen.DashStyle = _lineStyle;
                    // Any other shape value draws nothing and leaves _isShown false.
                    switch (_shapeType)
                    {
                        case MarkLineShape.PolyLine:
                            DrawPolyline(grh, pen, coord);
                            break;
                        case MarkLineShape.Curve:
                            DrawCurveline(grh, pen, coord);
                            break;
                        case MarkLineShape.Circle:
                            DrawCircle(grh, pen, coord);
                            break;
                        default:
                            break;
                    }
                }
                finally
                {
                    if (pen != null)
                        pen.Dispose();
                }
            }
            finally
            {
                if (grh != null)
                    grh.Dispose();
            }

            // Selection markers go straight to hdc through GDI, after the Graphics created from it
            // and the pen have been disposed.
            if (_isSelected)
                DrawSearchLines(hdc, coord);
        }

        public override bool Select(Point pt, CoordinateLayer coord)
        {
            // Point hits depend on the last Draw: a mark that was culled or never drawn cannot be
            // picked.
            if (!IsShown)
                return false;

            if (_points.Count <= 1)
                return false;

            if (_shapeType == MarkLineShape.Circle)
            {
                Point posCenter = coord.CoordToScreen(_points[0]);

                // Radius in pixels, derived from the map length stored in the second vertex's
                // dNorth.
                int radius = (int)GetScreenLength(_points[0], _points[1].dNorth, coord);

                Rectangle rectcir = new Rectangle(posCenter.X - radius, posCenter.Y - radius, 2 * radius, 2 * radius);

                // Tolerance square of 20×20 pixels centered on the click, i.e. 10 pixels each way.
                Rectangle rectSearch = new Rectangle(pt.X - 10, pt.Y - 10, 20, 20);

                Rectangle rectCenter = new Rectangle(posCenter.X - 10, posCenter.Y - 10, 20, 20);

                // Quick reject: a click more than 10 pixels outside the circle's bounding square
                // cannot hit it.
                if (!rectcir.IntersectsWith(rectSearch))
                    return false;

                // A click within 10 pixels of the center selects the circle, even though only the
                // outline is drawn.
                if (rectCenter.Contains(pt))
                    return true;

                // The outline is approximated by a 12-sided polygon and each edge is tested with
                // SelectLine. The repeated first vertex lets the last edge close the ring.
                Point[] aryPoints = GetCircleArea(posCenter, radius, 12);

                for (int i = 1; i < aryPoints.Length; ++i)
                {
                    if (FunctionOfLine.SelectLine(aryPoints[i - 1], aryPoints[i], pt))
                        return true;
                }

                return false;
            }

            Rectangle rectLayer = new Rectangle(new Point(), coord.LayerSize);

            for (int i = 1; i < _points.Count; ++i)
            {
                Point pos1 = coord.CoordToScreen(_points[i - 1]);

                Point pos2 = coord.CoordToScreen(_points[i]);

                Rectangle rect = new Rectangle(Math.Min(pos1.X, pos2.X), Math.Min(pos1.Y, pos2.Y), Math.Abs(pos1.X - pos2.X), Math.Abs(pos1.Y - pos2.Y));

                // Segments whose pixel bounding box misses the visible layer are skipped, so
                // off-screen parts cannot be clicked.
                if (!rectLayer.IntersectsWith(rect))
                    continue;

                if (FunctionOfLine.SelectLine(pos1, pos2, pt))
                    return true;
            }

            return false;
        }

        public override bool Select(Rectangle rect, CoordinateLayer coord)
        {
            // Unlike the point overload, this does not check IsShown.
            if (_points.Count <= 1)
                return false;

            // Closed ring of the rectangle: the top-left, top-right, bottom-right and bottom-left
            // corners, then the first corner again.
            Point[] aryPoints = new Point[5];

            aryPoints[0] = new Point(rect.X, rect.Y);

            aryPoints[1] = new Point(aryPoints[0].X + rect.Width, rect.Y);

            aryPoints[2] = new Point(aryPoints[0].X + rect.Width, aryPoints[0].Y + rect.Height);

            aryPoints[3] = new Point(aryPoints[0].X, aryPoints[0].Y + rect.Height);

            aryPoints[4] = aryPoints[0];

            if (_shapeType == MarkLineShape.Circle)
            {
                Point ptSta = coord.CoordToScreen(_points[0]);

                int radius = (int)GetScreenLength(_points[0], _points[1].dNorth, coord);

                // For a circle, the result is whether the 12-sided outline and the rectangle ring
                // intersect according to PolygonIntersect.
                return AreaClip.PolygonIntersect(GetCircleArea(ptSta, radius, 12), aryPoints);
            }

            Rectangle rectLayer = new Rectangle(new Point(), coord.LayerSize);

            for (int i = 1; i < _points.Count; i++)
            {
                Point ptSearch = coord.CoordToScreen(_points[i - 1]);

                Point pos = coord.CoordToScreen(_points[i]);

                Rectangle rectLine = new Rectangle(Math.Min(ptSearch.X, pos.X), Math.Min(ptSearch.Y, pos.Y), Math.Abs(ptSearch.X - pos.X), Math.Abs(ptSearch.Y - pos.Y));

                if (!rectLayer.IntersectsWith(rectLine))
                    continue;

                // Any visible segment that crosses the rectangle ring selects the whole line.
                if (AreaClip.LineCross(ptSearch, pos, aryPoints))
                    return true;
            }

            return false;
        }
        /// <summary>
        /// 捕捉端点
        /// </summary>
        /// <param name="pos"></param>
        /// <param name="rect"></param>
        /// <returns></returns>
        public bool CatchEndPoint(ref PointXY pos, Rectangle rect, CoordinateLayer coord)
        {
            // Circles never report a caught point.
            if (_shapeType == MarkLineShape.Circle)
                return false;

            // Any vertex qualifies, not only the ends. The first one in list order whose screen
            // position lies in rect wins.
            int indexPoint = _points.FindIndex((pt) => { return rect.Contains(coord.CoordToScreen(pt)); });

            if (indexPoint == -1)
                return false;

            // A new PointXY built from the stored north and east values is returned through pos.
            pos = new PointXY(_points[indexPoint].dNorth, _points[indexPoint].dEast);

            return true;
        }
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="pos"></param>
        public void AddNewPoint(PointXY pos)
        {
            if (_points.Count == 0)
            {
                _points.Add(pos);
                return;
            }
            PointXY pt = _points[_points.Count - 1];

            // Only a repeat of the last vertex is dropped (compared with Equals). An equal point
            // earlier in the list can still be added again.
            if (pt.Equals(pos))
                return;

            _points.Add(pos);
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public void RemovePoint(int index)
        {
            // Out-of-range indexes are ignored rather than throwing.
            if (index < 0 || index > _points.Count - 1)
                return;

            _points.RemoveAt(index);
        }
        /// <summary>
        /// find point in rect
        /// </summary>
        /// <param name="rect"></param>
        /// <returns></returns>
        public int FindPointInRect(Rectangle rect, CoordinateLayer coord)
        {
            // Returns -1 when no vertex's screen position lies in rect. Unlike CatchEndPoint,
            // circles are not excluded.
            return _points.FindIndex((pt) => { return rect.Contains(coord.CoordToScreen(pt)); });
        }
        /// <summary>
        /// 外接矩形
        /// </summary>
        /// <returns></returns>
        public override AreaRect GetAreaRect(CoordinateLayer coord)
        {
            AreaRect rect = new AreaRect();

            // With no vertices, a default-constructed AreaRect is returned.
            if (_points.Count == 0)
                return rect;

            // A circle needs both the center and the radius vertex. With only one vertex, it falls
            // through to the vertex box below.
            if (_shapeType == MarkLineShape.Circle && _points.Count >= 2)
            {
                // The center is moved into grid coordinates so the radius (the second vertex's
                // dNorth) can be added and subtracted on both axes. Both corners are then
                // converted back.
                PointXY posSta = coord.CoordToGrid(_points[0].dNorth, _points[0].dEast);

                PointXY posMax = coord.GridToCoord(posSta.dNorth + _points[1].dNorth, posSta.dEast + _points[1].dNorth);

                PointXY posMin = coord.GridToCoord(posSta.dNorth - _points[1].dNorth, posSta.dEast - _points[1].dNorth);

                rect.ToWest = posMin.dEast;

                rect.ToEast = posMax.dEast;

                rect.ToNorth = posMax.dNorth;

                rect.ToSouth = posMin.dNorth;

                return rect;
            }

            // Seed the box with the first vertex, then widen it. For example, vertices (north 10,
            // east 5) and (north 2, east 8) give ToNorth 10, ToSouth 2, ToEast 8 and ToWest 5.
            rect.ToEast = rect.ToWest = _points[0].dEast;

            rect.ToNorth = rect.ToSouth = _points[0].dNorth;

            foreach (PointXY pt in _points)
            {
                if (pt.dEast > rect.ToEast)
                    rect.ToEast = pt.dEast;

                if (pt.dEast < rect.ToWest)
                    rect.ToWest = pt.dEast;

                if (pt.dNorth > rect.ToNorth)
                    rect.ToNorth = pt.dNorth;

                if (pt.dNorth < rect.ToSouth)
                    rect.ToSouth = pt.dNorth;
            }

            return rect;
        }

        /// <summary>
        /// 克隆
        /// </summary>
        /// <returns></returns>
        public override Mark Clone()
        {
            // Copies the shape type and the three style fields only. The clone starts with an
            // empty vertex list.
            MarkLine line = new MarkLine();

            line._shapeType = _shapeType;

            line._lineColor = _lineColor;

            line._lineStyle = _lineStyle;

            line._lineWidth = _lineWidth;

            line._points = new List<PointXY>();

            return line;
        }

        /// <summary>
        /// 画折线
        /// </summary>
        /// <param name="grh"></param>
        /// <param name="pen"></param>
        private void DrawPolyline(Graphics grh, Pen pen, CoordinateLayer coord)
        {
            Point ptSta = new Point();

            Rectangle rect = new Rectangle(ptSta, coord.LayerSize);

            List<Point> points = new List<Point>();

            for (int i = 0; i < _points.Count; i++)
            {
                Point pos = coord.CoordToScreen(_points[i]);

                // The first vertex is always kept and marked.
                if (points.Count == 0)
                {
                    points.Add(pos);

                    DrawLinePoint(grh, pos, coord, pen);

                    continue;
                }

                ptSta = points[points.Count - 1];

                // A vertex within 10 pixels of the last kept one on both axes is dropped. After
                // (100,100), the point (108,95) is skipped, but (112,100) is kept because its X
                // differs by 12.
                if (Math.Abs(ptSta.X - pos.X) <= 10 && Math.Abs(ptSta.Y - pos.Y) <= 10)
                    continue;

                points.Add(pos);

                // Markers are drawn for kept vertices before clipping. DrawLinePoint itself skips
                // those outside the layer.
                DrawLinePoint(grh, pos, coord, pen);
            }

            // Clipping to the layer can split the line into several visible pieces. Pieces with a
            // single point are skipped when drawing.
            Point[][] pts = AreaClip.ClipPolyline(points.ToArray(), rect);

            // Set whenever clipping returns any piece, even if every piece has only one point.
            if (pts.Length > 0)
                _isShown = true;

            foreach (Point[] pt in pts)
            {
                if (pt.Length <= 1)
                    continue;

                grh.DrawLines(pen, pt);
            }
        }

        /// <summary>
        /// 画曲线
        /// </summary>
        /// <param name="grh"></param>
        /// <param name="pen"></param>
        private void DrawCurveline(Graphics grh, Pen pen, CoordinateLayer coord)
        {
            Point ptSta = new Point();

            Rectangle rect = new Rectangle(ptSta, coord.LayerSize);

            List<Point> points = new List<Point>();

            // Same 10-pixel thinning as DrawPolyline, but no vertex markers are drawn while
            // thinning.
            for (int i = 0; i < _points.Count; i++)
            {
                Point pos = coord.CoordToScreen(_points[i]);

                if (points.Count == 0)
                {
                    points.Add(pos);

                    continue;
                }

                ptSta = points[points.Count - 1];

                if (Math.Abs(ptSta.X - pos.X) <= 10 && Math.Abs(ptSta.Y - pos.Y) <= 10)
                    continue;

                points.Add(pos);
            }

            Point[][] pts = AreaClip.ClipPolyline(points.ToArray(), rect);

            if (pts.Length > 0)
                _isShown = true;

            foreach (Point[] pt in pts)
            {
                // Each clipped piece is drawn as chained cubic Béziers of four points that share
                // their end points. Seven points give n = 2 curves over indices 0–3 and 3–6. With
                // six points n = 1, and indices 4–5 are not drawn.
                int n = (pt.Length - 1) / 3;

                for (int j = 0; j < n; j++)
                {
                    List<Point> curvePoints = new List<Point>();

                    for (int k = 0; k < 4; k++)
                    {
                        curvePoints.Add(pt[3 * j + k]);
                    }

                    // Only each curve's end points get markers; the two control points in between
                    // are not marked.
                    DrawLinePoint(grh, curvePoints[0], coord, pen);

                    DrawLinePoint(grh, curvePoints[3], coord, pen);

                    grh.DrawBeziers(pen, curvePoints.ToArray());
                }
            }
        }

        /// <summary>
        /// 画圆
        /// </summary>
        private void DrawCircle(Graphics grh, Pen pen, CoordinateLayer coord)
        {
            Rectangle rectLayer = new Rectangle(new Point(), coord.LayerSize);

            Point posSta = coord.CoordToScreen(_points[0]);

            double radius = GetScreenLength(_points[0], _points[1].dNorth, coord);

            Rectangle rect = new Rectangle(posSta.X - (int)radius, posSta.Y - (int)radius, 2 * (int)radius, 2 * (int)radius);

            // Culls the circle when its integer bounding square misses the layer. The ellipse
            // itself is drawn with the unrounded float radius.
            if (!rectLayer.IntersectsWith(rect))
                return;

            grh.DrawEllipse(pen, (float)(posSta.X - radius), (float)(posSta.Y - radius), 2 * (float)radius, 2 * (float)radius);

            _isShown = true;
        }

        /// <summary>
        ///  画选择的点
        /// </summary>
        /// <param name="grh"></param>
        /// <param name="pen"></param>
        /// <param name="start"></param>
        /// <param name="coord"></param>
        private void DrawLinePoint(Graphics grh, Point start, CoordinateLayer coord, Pen pen)
        {
            // Fills a 6×6 square centered on the point in the pen's color, and does nothing when
            // the point lies outside the layer.
            Rectangle rect = new Rectangle(new Point(), coord.LayerSize);

            if (!rect.Contains(start))
                return;

            Brush brhSta = new SolidBrush(pen.Color);

            try
            {
                grh.FillRectangle(brhSta, new Rectangle(start.X - 3, start.Y - 3, 6, 6));
            }
            finally
            {
                if (brhSta != null)
                    brhSta.Dispose();
            }
        }

        /// <summary>
        /// Converts pt with BLtoxy, moves the result lenth units along dNorth, and converts back
        /// with xyToBL. It returns the pixel distance between the screen positions of the two
        /// points. The CoordConvert is constructed from pt.dEast.
        /// </summary>
        private double GetScreenLength(PointXY pt, double lenth, CoordinateLayer coord)
        {
            CoordConvert convert = new CoordConvert(pt.dEast);

            PointXY posxy = convert.BLtoxy(pt.dNorth, pt.dEast);

            PointXY pos = new PointXY(posxy.dNorth + lenth, posxy.dEast);

            pos = convert.xyToBL(pos.dNorth, pos.dEast);

            Point sta = coord.CoordToScreen(pos);

            Point end = coord.CoordToScreen(pt);

            double x = end.X - sta.X;

            double y = end.Y - sta.Y;

            return Math.Sqrt(x * x + y * y);
        }

        /// <summary>
        /// 画搜索点和线
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="coord"></param>
        private void DrawSearchLines(IntPtr hdc, CoordinateLayer coord)
        {
            Rectangle rect = new Rectangle(new Point(), coord.LayerSize);

            if (_shapeType == MarkLineShape.Circle)
            {
                Point pos = coord.CoordToScreen(_points[0]);

                // Dividing the pixel radius by √2 places the four markers on the circle at the 45°
                // diagonals. A 100-pixel radius gives offsets of 70.
                int radius = (int)(GetScreenLength(_points[0], _points[1].dNorth, coord) / Math.Sqrt(2));

                Point[] aryPoints = new Point[4];

                aryPoints[0] = new Point(pos.X - radius, pos.Y - radius);

                aryPoints[1] = new Point(pos.X + radius, pos.Y - radius);

                aryPoints[2] = new Point(pos.X - radius, pos.Y + radius);

                aryPoints[3] = new Point(pos.X + radius, pos.Y + radius);

                // Four markers on the outline plus one at the center. Unlike the vertex branch,
                // the circle branch does not check them against the layer.
                DrawSearchPoint(hdc, aryPoints[0], 10);
                DrawSearchPoint(hdc, aryPoints[1], 10);
                DrawSearchPoint(hdc, aryPoints[2], 10);
                DrawSearchPoint(hdc, aryPoints[3], 10);

                DrawSearchPoint(hdc, pos, 10);

                return;
            }

            foreach (PointXY ptxy in _points)
            {
                Point point = coord.CoordToScreen(ptxy);

                // Only vertices inside the layer get markers.
                if (!rect.Contains(point))
                    continue;

                DrawSearchPoint(hdc, point, 10);
            }
        }

        /// <summary>
        /// 绘制搜索点
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="pt"></param>
        /// <param name="radius"></param>
        private void DrawSearchPoint(IntPtr hdc, Point pt, int radius)
        {
            // The size argument is halved, so 10 becomes 5 and each bracket arm runs from 5 to 10
            // pixels off the point.
            radius = radius / 2;

            //select pen
            int penNew = GDI.CreatePen(GDI.PS_SOLID, 1, GDI.RGB(0, 0, 255));

            // The previous pen is kept so it can be selected back before the new pen is deleted. A
            // GDI object should not be deleted while it is still selected into a DC.
            int penOld = GDI.SelectObject(hdc, penNew);

            //左上
            GDI.MoveTo(hdc, pt.X - 2 * radius, pt.Y - radius);

            // Upper-left bracket: with radius 5 at (x,y), it runs from (x-10,y-5) up to
            // (x-10,y-10) and across to (x-5,y-10). The other three brackets mirror it.
            GDI.LineTo(hdc, pt.X - 2 * radius, pt.Y - 2 * radius);

            GDI.LineTo(hdc, pt.X - radius, pt.Y - 2 * radius);

            //右上
            GDI.MoveTo(hdc, pt.X + 2 * radius, pt.Y - radius);

            GDI.LineTo(hdc, pt.X + 2 * radius, pt.Y - 2 * radius);

            GDI.LineTo(hdc, pt.X + radius, pt.Y - 2 * radius);

            //左下
            GDI.MoveTo(hdc, pt.X - 2 * radius, pt.Y + radius);

            GDI.LineTo(hdc, pt.X - 2 * radius, pt.Y + 2 * radius);

            GDI.LineTo(hdc, pt.X - radius, pt.Y + 2 * radius);

            //右下
            GDI.MoveTo(hdc, pt.X + 2 * radius, pt.Y + radius);

            GDI.LineTo(hdc, pt.X + 2 * radius, pt.Y + 2 * radius);

            GDI.LineTo(hdc, pt.X + radius, pt.Y + 2 * radius);

            GDI.MoveTo(hdc, pt.X, pt.Y);

            // Small circle 6 pixels across, bounded by ±3 around the point.
            GDI.Ellipse(hdc, pt.X - 3, pt.Y - 3, pt.X + 3, pt.Y + 3);

            GDI.SelectObject(hdc, penOld);

            GDI.DeleteObject(penNew);//删除铅笔对象
        }

        /// <summary>
        /// 获取圆上的点
        /// </summary>        
        /// <param name="pos"></param>
        /// <param name="radius"></param>
        /// <param name="N"></param>
        /// <returns></returns>
        private Point[] GetCircleArea(Point pos, int radius, int N)
        {
            double x, y;

            List<Point> points = new List<Point>();

            double sigma = 0, a = 0, step;

            // Vertices are placed at angles 0, step, 2·step and so on, with step = 2π/N, and
            // truncated to integer pixels. Because screen Y grows downward, increasing angles run
            // clockwise on screen.
            step = 2 * Math.PI / N;

            while (sigma < N * step)
            {
                x = pos.X + radius * Math.Cos(a + sigma);

                y = pos.Y + radius * Math.Sin(a + sigma);

                points.Add(new Point((int)x, (int)y));

                sigma += step;
            }

            // The first vertex is appended again so the point list forms a closed ring.
            points.Add(points[0]);

            return points.ToArray();
        }
    }
}
