/*
 * Represents a map markup area shaped as a polygon, rectangle or circle, drawn onto a device
 * context and hit-tested against screen points and rectangles. Vertices stay in map coordinates
 * and are converted to screen pixels through CoordinateLayer on every draw or select call. A
 * polygon uses every stored point, a rectangle uses points 0 and 1 as opposite corners, and a
 * circle uses point 0 as its centre and the dNorth of point 1 as its radius in planar ground
 * units. Draw clears _isShown and sets it only when part of the shape lands on the layer. The
 * point overload of Select returns false unless IsShown holds, so point selection depends on the
 * most recent Draw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;

using Collector;
using WindowsAPI;
using HCollector.FunctionClass;

namespace SurveyLib
{
    /// <summary>
    /// 标绘区域类型
    /// </summary>
    public class MarkArea : Mark
    {
        /// <summary>
        /// AddNewPoint never appends a point equal to the current last one, but the indexer setter
        /// can write any value at an existing index.
        /// </summary>
        private List<PointXY> _points = new List<PointXY>();  //标绘点集(DMS坐标)

        private MarkAreaStyle _areaStyle;   //标绘区域风格
        private DashStyle _lineStyle;   //标绘区域外边线风格
        private double _lineWidth;  //标绘区域外边线宽
        /// <summary>
        /// Both colours are kept as int RGB values and turned into Color through
        /// ConvertTools.RgbToColor only when drawing.
        /// </summary>
        private int _colorLine;         //标绘区域边线颜色
        private int _colorArea;         //标绘区域填充颜色

        /// <summary>
        /// Rectangle and Circle read only points 0 and 1, and GetAreaRect indexes point 1 for them
        /// after checking only for an empty list, so these shapes need at least two points.
        /// </summary>
        private MarkAreaShape _shapeType;   //标绘区域的形状

        //获取标绘区域范围点集
        public PointXY this[int index]
        {
            get
            {
                // Out-of-range reads return a default PointXY instead of throwing, so a caller
                // cannot tell a bad index from a stored point that equals the default.
                if (index >= _points.Count || index < 0) return new PointXY();

                return _points[index];
            }
            set
            {
                // Out-of-range writes are silently ignored, so the indexer cannot append; use
                // AddNewPoint for that.
                if (index >= _points.Count || index < 0) return;

                _points[index] = value;
            }
        }
        //获取标绘区域范围点集长度
        public int PointsCount
        {
            get { return _points.Count; }
        }

        /// <summary>
        /// 标绘区域与图形
        /// </summary>
        public MarkAreaShape ShapeType
        {
            get { return _shapeType; }

            set { _shapeType = value; }
        }

        //标绘区域填充风格
        public MarkAreaStyle AreaStyle
        {
            get { return _areaStyle; }

            set { _areaStyle = value; }
        }

        //标绘区域边线类型
        public DashStyle LineStyle
        {
            get { return _lineStyle; }

            set { _lineStyle = value; }
        }

        //标绘区域边线线宽
        public double LineWidth
        {
            get { return _lineWidth; }

            set { _lineWidth = value; }
        }

        //标绘区域边线颜色
        public int ColorLine
        {
            get { return _colorLine; }

            set { _colorLine = value; }
        }

        //标绘区域填充颜色
        public int ColorArea
        {
            get { return _colorArea; }

            set { _colorArea = value; }
        }


        /// <summary>
        /// 增加新的点集
        /// </summary>
        /// <param name="pos"></param>
        public void AddNewPoint(PointXY pos)
        {
            //第一个点增加都可以
            if (_points.Count == 0) _points.Add(pos);
            //不存在,就存入
            else if (!_points[_points.Count - 1].Equals(pos)) _points.Add(pos);
        }
       
        /// <summary>
        /// 添加新点集
        /// </summary>
        /// <param name="pts"></param>
        public void AddNewPoints(PointXY[] pts)
        {
            // Each point goes through AddNewPoint, so only consecutive repeats are dropped: the
            // input A, A, B, A is stored as A, B, A.
            foreach (var item in pts)
            {
                AddNewPoint(item);
            }
        }

        //移除所有已经存在的点
        public void RemoveAllPoints()
        {
            // After clearing, Draw and both Select overloads return early until at least two
            // points are added again.
            _points.Clear();
        }

        //移除一个点
        public void RemovePoint(int index)
        {
            // An invalid index makes the call a no-op instead of throwing.
            if (index < 0 || index > _points.Count - 1)
            {
                return;
            }

            _points.RemoveAt(index);
        }


        //覆盖基类的绘图方法
        public override void Draw(IntPtr hdc, CoordinateLayer coord)
        {
            //非显示状态,直接返回
            if (_isDisplay == false) return;

            // The flag is reset before the early returns, so a mark with too few points counts as
            // not shown for point selection.
            _isShown = false;
            if (_points == null) return;
            // With fewer than two points nothing is drawn, and the selection marks are skipped
            // too.
            if (_points.Count < 2) return;

            //获取绘图环境
            using (Graphics grh = Graphics.FromHdc(hdc))
            using (Pen pen = new Pen(ConvertTools.RgbToColor(_colorLine), (float)_lineWidth)
            {
                DashStyle = _lineStyle
            })
            {
                Brush brush = null;
                // For UnFill the shape helpers skip the fill call, so the red brush chosen here is
                // not painted.
                switch (_areaStyle)
                {
                    case MarkAreaStyle.UnFill:
                        brush = new SolidBrush(Color.Red);
                        break;
                    case MarkAreaStyle.Solid:
                        brush = new SolidBrush(ConvertTools.RgbToColor(_colorArea));
                        break;
                    case MarkAreaStyle.Patten:
                        // The transparent background lets the map show through between the hatch
                        // lines.
                        brush = new HatchBrush(HatchStyle.DiagonalCross, ConvertTools.RgbToColor(_colorArea), Color.Transparent);
                        break;
                    default:
                        brush = new SolidBrush(Color.Red);
                        break;
                }

                switch (_shapeType)
                {
                    case MarkAreaShape.Polygon:
                        {
                            // This return leaves both using blocks, so a two-point polygon draws
                            // nothing and does not reach the selection marks below.
                            if (_points.Count < 3) return;

                            DrawPolygonArea(grh, pen, brush, coord);
                        }
                        break;
                    case MarkAreaShape.Rectangle:
                        {
                            DrawRectArea(grh, pen, brush, coord);
                        }
                        break;
                    case MarkAreaShape.Circle:
                        {
                            DrawCircleArea(grh, pen, brush, coord);
                        }
                        break;
                }


                //销毁非托管对象
                brush.Dispose();
            }
            
            //画出选择线
            if (_isSelected)
            {
                // Selection marks are drawn with raw GDI on the same hdc after the Graphics object
                // is disposed, so they paint on top of the shape.
                DrawSearchLines(hdc, coord);
            }
        }
        
        //是否选中标绘区域  
        public override bool Select(Point pt, CoordinateLayer coord)
        {
            //不显示时,或不足2个点,均直接返回 
            if (!IsShown || _points.Count <= 1) return false;

            // Shape values other than these three fall through to return false.
            switch (_shapeType)
            {
                case MarkAreaShape.Polygon:
                    return SelectPolygon(pt, coord);
                case MarkAreaShape.Rectangle:
                    return SelectRectangle(pt, coord);
                case MarkAreaShape.Circle:
                    return SelectCircle(pt, coord);
            }

            return false;
        }

        //判断矩形选框是否和当前标绘图形相交
        public override bool Select(Rectangle rect, CoordinateLayer coord)
        {
            //判断选中
            if (_points.Count <= 1) return false;

            // Builds a closed five-point ring from the selection rectangle; Rectangle(10,20,30,40)
            // gives (10,20),(40,20),(40,60),(10,60),(10,20).
            Point[] ptArray = new Point[5];
            ptArray[0] = new Point(rect.X, rect.Y);
            ptArray[1] = new Point(ptArray[0].X + rect.Width, rect.Y);
            ptArray[2] = new Point(ptArray[0].X + rect.Width, ptArray[0].Y + rect.Height);
            ptArray[3] = new Point(ptArray[0].X, ptArray[0].Y + rect.Height);
            ptArray[4] = ptArray[0];

            switch (_shapeType)
            {
                case MarkAreaShape.Polygon:
                    return SelectPolygon(ptArray, coord);
                case MarkAreaShape.Rectangle:
                    // The rectangle shape is compared with the selection Rectangle directly rather
                    // than through the ring.
                    return SelectRectangle(rect, coord);
                case MarkAreaShape.Circle:
                    return SelectCircle(ptArray, coord);
            }

            return false;
        }

        /// <summary>
        /// 查找在矩形范围内的点
        /// </summary>
        /// <param name="rect">矩形区域</param>
        /// <param name="coord">坐标结构</param>
        /// <returns>返回点的索引,如果没找到返回-1</returns>
        public int FindPointInRect(Rectangle rect, CoordinateLayer coord)
        {
            // The match uses screen positions computed at call time, so the result depends on the
            // current view of coord.
            return _points.FindIndex(m =>
            {
                return rect.Contains(coord.CoordToScreen(m));
            });
        }


        //获取标绘区域最小包围盒
        public override AreaRect GetAreaRect(CoordinateLayer coord)
        {
            AreaRect rect = new AreaRect();
            PointXY pt;

            // An empty point list gives a default AreaRect.
            if (_points.Count == 0) return new AreaRect();

            //多边形,直接按照遍历所有点计算得到
            if (_shapeType == MarkAreaShape.Polygon)
            {
                // Seeding all four bounds with the first point keeps the min/max loop correct
                // without sentinel values.
                rect.ToEast = rect.ToWest = _points[0].dEast;
                rect.ToSouth = rect.ToNorth = _points[0].dNorth;

                foreach (var item in _points)
                {
                    if (rect.ToNorth < item.dNorth) rect.ToNorth = item.dNorth;
                    if (rect.ToWest > item.dEast) rect.ToWest = item.dEast;
                    if (rect.ToSouth > item.dNorth) rect.ToSouth = item.dNorth;
                    if (rect.ToEast < item.dEast) rect.ToEast = item.dEast;
                }

                return rect;
            }
            else if (_shapeType == MarkAreaShape.Rectangle)
            {
                // The two corners may be stored in any order; Min and Max normalise them.
                rect.ToWest = Math.Min(_points[0].dEast, _points[1].dEast);
                rect.ToEast = Math.Max(_points[0].dEast, _points[1].dEast);
                rect.ToNorth = Math.Max(_points[0].dNorth, _points[1].dNorth);
                rect.ToSouth = Math.Min(_points[0].dNorth, _points[1].dNorth);

                return rect;
            }
            else if (_shapeType == MarkAreaShape.Circle)
            {
                // The centre is moved into grid units so the radius can be added as a plain
                // offset. Both axes use _points[1].dNorth because that field holds the radius. For
                // a grid centre of (1000, 500) and radius 20, the NE corner is (1020, 520) and the
                // SW corner is (980, 480), each converted back.
                PointXY ptCenter = coord.CoordToGrid(_points[0].dNorth, _points[0].dEast);

                pt = coord.GridToCoord(ptCenter.dNorth + _points[1].dNorth,
                    ptCenter.dEast + _points[1].dNorth);
                rect.ToNorth = pt.dNorth;
                rect.ToEast = pt.dEast;

                pt = coord.GridToCoord(ptCenter.dNorth - _points[1].dNorth,
                    ptCenter.dEast - _points[1].dNorth);
                rect.ToSouth = pt.dNorth;
                rect.ToWest = pt.dEast;
            }

            return rect;
        }

        //克隆
        public override Mark Clone()
        {
            // Only style and shape fields are copied; the clone starts with an empty point list.
            // No base-class fields are assigned in this initializer.
            return new MarkArea
            {
                _areaStyle = _areaStyle,
                _colorArea = _colorArea,
                _colorLine = _colorLine,
                _lineWidth = _lineWidth,
                _lineStyle = _lineStyle,
                _shapeType = _shapeType,
                _points = new List<PointXY>(),
            };
        }

        /// <summary>
        /// The click is tested in map coordinates, and a copy closed with the first point is used
        /// so _points itself is not changed.
        /// </summary>
        private bool SelectPolygon(Point pt, CoordinateLayer coord)
        {
            //转换成地理坐标,闭合开来,进行判断
            PointXY dmsPt = coord.ScreenToCoord(pt);
            List<PointXY> _newPts = new List<PointXY>();
            _newPts.AddRange(_points);
            _newPts.Add(_points[0]);

            //判断点击选择
            return (AreaClip.PtInPolygon(dmsPt, _newPts.ToArray()));
        }

        /// <summary>
        /// Here the test runs in screen coordinates: the vertices are projected, closed, and
        /// intersected with the ring built by Select(Rectangle).
        /// </summary>
        private bool SelectPolygon(Point[] pts, CoordinateLayer coord)
        {
            //转换成屏幕坐标,闭合开来,进行判断
            List<Point> _newPts = new List<Point>();
            for (int i = 0; i < _points.Count; i++)
            {
                _newPts.Add(coord.CoordToScreen(_points[i]));
            }
            _newPts.Add(_newPts[0]);

            //判断点击选择
            return AreaClip.PolygonIntersect(_newPts.ToArray(), pts);
        }

        //选中矩形
        private bool SelectRectangle(Point pt, CoordinateLayer coord)
        {
            // The two stored corners are projected and normalised; corners at (100,50) and (40,80)
            // give Rectangle(40,50,60,30).
            Point[] ptArray = new Point[2];

            ptArray[0] = coord.CoordToScreen(_points[0]);
            ptArray[1] = coord.CoordToScreen(_points[1]);

            Rectangle rect = new Rectangle(Math.Min(ptArray[0].X, ptArray[1].X),
                Math.Min(ptArray[0].Y, ptArray[1].Y),
                Math.Abs(ptArray[0].X - ptArray[1].X),
                Math.Abs(ptArray[0].Y - ptArray[1].Y));

            // Rectangle.Contains includes the left and top edges but excludes the right and bottom
            // ones, and a zero-width or zero-height rectangle contains nothing.
            return rect.Contains(pt);
        }

        //选择矩形范围
        private bool SelectRectangle(Rectangle rectSelect, CoordinateLayer coord)
        {
            Point[] ptArray = new Point[2];

            ptArray[0] = coord.CoordToScreen(_points[0]);
            ptArray[1] = coord.CoordToScreen(_points[1]);

            Rectangle rect = new Rectangle(Math.Min(ptArray[0].X, ptArray[1].X),
                Math.Min(ptArray[0].Y, ptArray[1].Y),
                Math.Abs(ptArray[0].X - ptArray[1].X),
                Math.Abs(ptArray[0].Y - ptArray[1].Y));

            // The selection succeeds when the two screen rectangles overlap at all.
            return rect.IntersectsWith(rectSelect);
        }

        //选择圆形
        private bool SelectCircle(Point pt, CoordinateLayer coord)
        {
            // The hit area is a 12-sided polygon whose radius is the projected radius plus 10
            // pixels, giving the user a tolerance margin around the circle.
            Point ptCenter;
            int radius;
            Point[] ptArry;

            //计算圆心
            ptCenter = coord.CoordToScreen(_points[0]);

            //计算半径
            radius = (int)GetScreenLength(_points[0], _points[1].dNorth, coord);

            //获得圆的点集
            ptArry = GetCircleArea(ptCenter, radius + 10, 12);

            //判断选择的点的集合
            return AreaClip.PtInPolygon(pt, ptArry);
        }

        //选中圆形
        private bool SelectCircle(Point[] pts, CoordinateLayer coord)
        {
            // The selection ring from Select(Rectangle) is tested against the same enlarged
            // 12-sided approximation used for point selection.
            Point ptCenter;
            int radius;
            Point[] ptArry;

            //计算圆心
            ptCenter = coord.CoordToScreen(_points[0]);

            //计算半径
            radius = (int)GetScreenLength(_points[0], _points[1].dNorth, coord);

            //获得圆的点集
            ptArry = GetCircleArea(ptCenter, radius + 10, 12);

            //判断选择的点的集合
            return AreaClip.PolygonIntersect(pts, ptArry);
        }


        //绘制多边形
        private void DrawPolygonArea(Graphics grh, Pen pen, Brush brush, CoordinateLayer coord)
        {
            // Projects the vertices, thins out close ones, closes the ring, clips it to the layer
            // and then fills and outlines the result.
            List<Point> _listPts;
            Point ptLast, pt;
            Point[] polygon;

            //裁剪区域
            Rectangle rect = new Rectangle(new Point(), coord.LayerSize);

            //转换点集坐标,过近的点不加入
            _listPts = new List<Point>();
            for (int i = 0; i < _points.Count; i++)
            {
                pt = coord.CoordToScreen(_points[i]);

                //首点直接加入
                if (_listPts.Count != 0)
                {
                    ptLast = _listPts[_listPts.Count - 1];
                    // A point is skipped only when it is within 10 px of the last kept point on
                    // both axes. With the last kept point at (100,100), (108,95) is dropped and
                    // (112,95) is kept. Comparing against the last kept point lets a slow run of
                    // points thin out.
                    if (Math.Abs(ptLast.X - pt.X) <= 10 && Math.Abs(ptLast.Y - pt.Y) <= 10)
                    {
                        continue;
                    }
                }

                _listPts.Add(pt);
                // Vertex squares are painted before the fill and outline, so a fill can cover the
                // half of each square that lies inside the area.
                DrawLinePoint(grh, pt, coord, pen);
            }
            //闭合
            _listPts.Add(_listPts[0]);
            // Repeating the first point closes the ring so DrawLines draws the final edge and the
            // clipper receives a closed polygon.
            polygon = _listPts.ToArray();

            //裁剪
            AreaClip.ClipPolygon(ref polygon, rect);

            //绘制多边形
            if (polygon.Length >= 2)
            {
                // The mark counts as shown only when clipping leaves at least two points.
                _isShown = true;
                if (_areaStyle != MarkAreaStyle.UnFill)
                {
                    grh.FillPolygon(brush, polygon);
                }

                grh.DrawLines(pen, polygon);
            }
        }

        //绘制矩形
        private void DrawRectArea(Graphics grh, Pen pen, Brush brush, CoordinateLayer coord)
        {
            Rectangle rect;
            Point[] ptArrayDraw;
            Point[] ptArray = new Point[2];

            //矩形和区域直接裁剪
            rect = new Rectangle(new Point(), coord.LayerSize);

            //转化
            ptArray[0] = coord.CoordToScreen(_points[0]);
            ptArray[1] = coord.CoordToScreen(_points[1]);

            // The two missing corners are made by swapping the north and east values of the stored
            // corners, which gives a ring that runs around the rectangle in order.
            ptArrayDraw = new Point[] { 
                            ptArray[0], 
                            coord.CoordToScreen(new PointXY(_points[0].dNorth, _points[1].dEast)),
                            ptArray[1],
                            coord.CoordToScreen(new PointXY(_points[1].dNorth,_points[0].dEast)),
                };

            //闭合
            List<Point> _listPts = new List<Point>(ptArrayDraw);
            _listPts.Add(ptArrayDraw[0]);
            ptArrayDraw = _listPts.ToArray();

            // Clipping to the layer rectangle can shrink the array, and it can become empty when
            // the rectangle is fully off-screen.
            AreaClip.ClipPolygon(ref ptArrayDraw, rect);

            //绘制
            if (ptArrayDraw.Length > 0)
            {
                // Unlike the polygon path, any remaining point marks the rectangle as shown.
                _isShown = true;

                if (_areaStyle != MarkAreaStyle.UnFill)
                {
                    grh.FillPolygon(brush, ptArrayDraw);
                }

                grh.DrawLines(pen, ptArrayDraw);
            }
        }

        //绘制圆形
        private void DrawCircleArea(Graphics grh, Pen pen, Brush brush, CoordinateLayer coord)
        {
            Rectangle rectTemp;
            Point[] ptArray;
            double radius;//半径

            Rectangle rect = new Rectangle(new Point(), coord.LayerSize);

            ptArray = new Point[_points.Count];
            ptArray[0] = coord.CoordToScreen(_points[0]);
            radius = GetScreenLength(_points[0], _points[1].dNorth, coord);

            // A quick cull test uses the circle's bounding box with the radius truncated to int;
            // an off-layer circle returns without setting _isShown.
            rectTemp = new Rectangle(ptArray[0].X - (int)radius, ptArray[0].Y - (int)radius, 2 * (int)radius, 2 * (int)radius);
            if (rect.IntersectsWith(rectTemp) == false) return;

            if (_areaStyle != MarkAreaStyle.UnFill)
            {
                // Fill and outline use the untruncated double radius, so they can extend slightly
                // beyond the box used for culling.
                grh.FillEllipse(brush, (float)(ptArray[0].X - radius), (float)(ptArray[0].Y - radius),
                    2 * (float)radius, 2 * (float)radius);
            }

            grh.DrawEllipse(pen, (float)(ptArray[0].X - radius), (float)(ptArray[0].Y - radius),
                2 * (float)radius, 2 * (float)radius);

            _isShown = true;
        }

        //绘制选中什么的控制点
        private void DrawSearchLines(IntPtr hdc, CoordinateLayer coord)
        {
            //根据中心点得到区域和矩形
            Rectangle rect = new Rectangle(new Point(), coord.LayerSize);

            //根据绘制点的类型进行绘制
            switch (_shapeType)
            {
                case MarkAreaShape.Polygon:
                    {
                        DrawSearchLines_Polygon(hdc, coord, rect);
                    }
                    break;
                case MarkAreaShape.Rectangle:
                    {
                        DrawSearchLines_Rectangle(hdc, coord, rect);
                    }
                    break;
                case MarkAreaShape.Circle:
                    {
                        DrawSearchLines_Circle(hdc, coord, rect);
                    }
                    break;
            }
        }

        //绘制点
        private void DrawSearchPoint(IntPtr hdc, Point pt, int radius)
        {
            // Halving makes the corner brackets span from radius/2 to radius; with 10 the bracket
            // legs run from 5 px to 10 px away from the centre.
            radius /= 2;

            // In GDI, style 0 is a solid pen, so this creates a one-pixel blue pen.
            int pen = GDI.CreatePen(0, 1, GDI.RGB(0, 0, 255));
            int oldPen = GDI.SelectObject(hdc, pen);

            //左上角
            GDI.MoveTo(hdc, pt.X - 2 * radius, pt.Y - radius);
            GDI.LineTo(hdc, pt.X - 2 * radius, pt.Y - 2 * radius);
            GDI.LineTo(hdc, pt.X - radius, pt.Y - 2 * radius);

            //右上角
            GDI.MoveTo(hdc, pt.X + 2 * radius, pt.Y - radius);
            GDI.LineTo(hdc, pt.X + 2 * radius, pt.Y - 2 * radius);
            GDI.LineTo(hdc, pt.X + radius, pt.Y - 2 * radius);

            //左下角
            GDI.MoveTo(hdc, pt.X - 2 * radius, pt.Y + radius);
            GDI.LineTo(hdc, pt.X - 2 * radius, pt.Y + 2 * radius);
            GDI.LineTo(hdc, pt.X - radius, pt.Y + 2 * radius);

            //右下角
            GDI.MoveTo(hdc, pt.X + 2 * radius, pt.Y + radius);
            GDI.LineTo(hdc, pt.X + 2 * radius, pt.Y + 2 * radius);
            GDI.LineTo(hdc, pt.X + radius, pt.Y + 2 * radius);

            //中心点
            GDI.MoveTo(hdc, pt.X, pt.Y);
            // GDI Ellipse fills with whatever brush is currently selected into hdc; the MoveTo
            // before it does not affect the ellipse.
            GDI.Ellipse(hdc, pt.X - 3, pt.Y - 3, pt.X + 3, pt.Y + 3);

            // The old pen is selected back before DeleteObject so the pen is no longer selected
            // into the DC when it is deleted.
            GDI.SelectObject(hdc, oldPen);
            GDI.DeleteObject(pen);
        }

        //绘制区域中的搜索点
        private void DrawSearchLines_Polygon(IntPtr hdc, CoordinateLayer coord, Rectangle clipRect)
        {
            // Only vertices that project inside the layer get a marker.
            Point pt;
            foreach (var item in _points)
            {
                pt = coord.CoordToScreen(item);
                if (clipRect.Contains(pt))
                {
                    DrawSearchPoint(hdc, pt, 10);
                }
            }

        }

        //绘制矩形范围的搜索点
        private void DrawSearchLines_Rectangle(IntPtr hdc, CoordinateLayer coord, Rectangle clipRect)
        {
            Point ptBegin, ptEnd;
            int left, top, right, bottom;
            Point[] pts = new Point[5];

            //开始结束坐标
            ptBegin = coord.CoordToScreen(_points[0]);
            ptEnd = coord.CoordToScreen(_points[1]);

            left = Math.Min(ptBegin.X, ptEnd.X);
            top = Math.Min(ptBegin.Y, ptEnd.Y);
            right = Math.Max(ptBegin.X, ptEnd.X);
            bottom = Math.Max(ptBegin.Y, ptEnd.Y);

            pts[0] = new Point(left, top);
            pts[1] = new Point(right, top);
            pts[2] = new Point(right, bottom);
            pts[3] = new Point(left, bottom);
            // The centre marker uses integer division; left 10 and right 21 give x = 15.
            pts[4] = new Point((right - left) / 2 + left, (bottom - top) / 2 + top);
            DrawSearchPoint(hdc, pts[0], 10);
            DrawSearchPoint(hdc, pts[1], 10);
            DrawSearchPoint(hdc, pts[2], 10);
            DrawSearchPoint(hdc, pts[3], 10);
            DrawSearchPoint(hdc, pts[4], 10);
        }

        //绘制圆形范围的搜索点
        private void DrawSearchLines_Circle(IntPtr hdc, CoordinateLayer coord, Rectangle clipRect)
        {
            // Dividing the radius by √2 puts the four markers on the circle at the 45° diagonals;
            // a 100 px radius gives offsets of 70, about 99 px from the centre.
            Point ptCenter;
            int radius;
            Point[] pts = new Point[4];

            //计算圆心
            ptCenter = coord.CoordToScreen(_points[0]);

            //计算半径
            radius = (int)(GetScreenLength(_points[0], _points[1].dNorth, coord) / Math.Sqrt(2));

            //四个点
            pts[0] = new Point(ptCenter.X - radius, ptCenter.Y - radius);
            pts[1] = new Point(ptCenter.X + radius, ptCenter.Y - radius);
            pts[2] = new Point(ptCenter.X - radius, ptCenter.Y + radius);
            pts[3] = new Point(ptCenter.X + radius, ptCenter.Y + radius);

            DrawSearchPoint(hdc, pts[0], 10);
            DrawSearchPoint(hdc, pts[1], 10);
            DrawSearchPoint(hdc, pts[2], 10);
            DrawSearchPoint(hdc, pts[3], 10);
            DrawSearchPoint(hdc, ptCenter, 10);
        }

        //根据中心点以及半径得到圆的点集
        private Point[] GetCircleArea(Point pos, int radius, int N)
        {
            // The angle advances by 2π/N starting from 0, while a stays 0 throughout; for N = 12
            // each step is 30°.
            double a, b;
            double x, y, n;
            List<Point> ptList;

            ptList = new List<Point>();

            //画多边形直线的角度度数
            b = 2 * Math.PI / N;

            for (a = 0.0, n = 0.0; n < N * b; n += b)
            {
                //x,y点坐标
                x = pos.X + radius * Math.Cos(a + n);
                y = pos.Y + radius * Math.Sin(a + n);
                // Coordinates are truncated to int, so the vertices can sit up to one pixel toward
                // the origin.
                ptList.Add(new Point((int)x, (int)y));
            }

            // Repeating the first vertex closes the ring for PtInPolygon and PolygonIntersect.
            ptList.Add(ptList[0]);
            return ptList.ToArray();
        }

        //通过实际长度得到画图的长度
        private double GetScreenLength(PointXY pt, double lenth, CoordinateLayer coord)
        {
            // Converts a ground length to pixels by offsetting pt northward by lenth in planar
            // units, converting back, projecting both points and measuring the pixel distance.
            double realLength;
            Point ptScreenBefore, ptScreenAfter;

            PointXY pt2;

            // CoordConvert is built from pt.dEast, and the point is converted to planar x/y with
            // BLtoxy before the offset is added.
            HCollector.FunctionClass.CoordConvert convert = new HCollector.FunctionClass.CoordConvert(pt.dEast);
            PointXY ptxy = convert.BLtoxy(pt.dNorth, pt.dEast);
            pt2 = new PointXY(ptxy.dNorth + lenth, ptxy.dEast);
            PointXY ptBL = convert.xyToBL(pt2.dNorth, pt2.dEast);

            ptScreenBefore = coord.CoordToScreen(ptBL);
            ptScreenAfter = coord.CoordToScreen(pt);

            // Euclidean pixel distance, so a view that is rotated or scaled differently per axis
            // still yields a single radius.
            double dx = ptScreenBefore.X - ptScreenAfter.X;
            double dy = ptScreenBefore.Y - ptScreenAfter.Y;

            realLength = Math.Sqrt(dx * dx + dy * dy);

            return realLength;
        }

        //重载绘制线条方法
        private void DrawLinePoint(Graphics grh, Point start, CoordinateLayer coord, Pen pen)
        {
            // Draws a 6×6 square in the pen colour centred on a vertex, only when the vertex lies
            // inside the layer.
            Rectangle rect;
            Brush brush;

            rect = new Rectangle(new Point(), coord.LayerSize);

            if (rect.Contains(start))
            {
                brush = new SolidBrush(pen.Color);
                using (brush)
                {
                    grh.FillRectangle(brush, new Rectangle(start.X - 3, start.Y - 3, 6, 6));
                }
            }
        }
    }
}
