/*
 * Holds one survey line as an ordered list of geographic points (PointXY with dNorth/dEast) and
 * draws it onto a Win32 device context. A CoordinateLayer projects each point to screen pixels,
 * and AreaClip.ClipPolyline cuts the result to the layer's rectangle. Every read or change of the
 * point list takes linePointsLock, and the drawing methods work on an array snapshot of it. Each
 * GDI pen is selected into the DC, used, then the old pen is put back before the new one is
 * deleted. The extend methods convert the points to planar XY, lengthen the line by mileage,
 * convert back and replace the whole list. The shared BaseLine Container decides whether labels
 * are drawn and supplies the first line's number for short lines.
 */
using Collector;
using HCollector.Controls;
using HCollector.DataSturct;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using WindowsAPI;

namespace SurveyLib
{
    /// <summary>
    /// 测线
    /// </summary>
    public class Line : ICloneable
    {
        /// <summary>
        /// 在容器中的顺序号
        /// </summary>
        public long LineNumber;
        /// <summary>
        /// 是否被选中
        /// </summary>
        public bool Selected;
        /// <summary>
        /// 线的容器
        /// </summary>
        public BaseLine Container;
        /// <summary>
        /// 累计的顺序号
        /// </summary>
        public long totalNum;
        /// <summary>
        /// 线宽
        /// </summary>
        public int LineWidth = 1;
        /// <summary>
        /// 线颜色
        /// </summary>
        public int LineColor = 255;
        /// <summary>
        /// 测线的附加值，测量中为oldlinenum，其余情况为-1
        /// </summary>
        public long addNum = -1;
        /// <summary>
        /// 测线类型
        /// </summary>
        public LineType lineType = LineType.None;

        /// <summary>
        /// Guards every access to linePoints, so points can be added or cleared on one thread while
        /// another reads or draws them.
        /// </summary>
        private object linePointsLock = new object();
        private List<PointXY> linePoints = new List<PointXY>();
        /// <summary>
        /// 测线的点列表
        /// </summary>
        public PointXY[] LinePoints
        {
            // Returns a new array copied under the lock, so callers can loop over it while the
            // live list keeps changing; each call copies the whole list.
            get
            {
                lock (linePointsLock)
                {
                    return linePoints.ToArray();
                }
            }
        }
        /// <summary>
        /// 测线是否需要绘制
        /// </summary>
        private bool isDisplay = true;
        /// <summary>
        /// 测线是否需要绘制
        /// </summary>
        public bool IsDisplay
        {
            get { return isDisplay; }
            set { isDisplay = value; }
        }

        /// <summary>
        /// 是否在屏幕上
        /// </summary>
        private bool isOnScreen = false;
        /// <summary>
        /// 是否在屏幕上
        /// </summary>
        public bool IsOnScreen
        {
            get { return isOnScreen; }
            set { isOnScreen = value; }
        }
        /// <summary>
        /// 是否作为边界的测线
        /// </summary>
        private bool isBorder = false;
        /// <summary>
        /// 是否作为边界的测线
        /// </summary>
        public bool IsBorder
        {
            get { return isBorder; }
            set { isBorder = value; }
        }
        /// <summary>
        /// 获取指定编号处的经纬度点
        /// </summary>
        /// <param name="_index">编号</param>
        /// <returns>经纬度点</returns>
        public PointXY this[int _index]
        {
            // Throws ArgumentOutOfRangeException for an index below 0 or at or past Count, as List
            // indexing does.
            get
            {
                lock (linePointsLock)
                {
                    return linePoints[_index];
                }
            }
        }
        /// <summary>
        /// 获取测线的经纬度点的数量
        /// </summary>
        /// <returns>点的数量</returns>
        public int Count
        {
            get
            {
                lock (linePointsLock)
                {
                    return linePoints.Count;
                }
            }
        }

        /// <summary>
        /// 在测线的末尾添加点
        /// </summary>
        /// <param name="pxy">点</param>
        public void Add(PointXY pxy)
        {
            lock (linePointsLock)
            {
                linePoints.Add(pxy);
            }
        }
        /// <summary>
        /// Appends the whole array in one locked step, so readers never see only part of it; Clone
        /// and the extend methods fill lines through this.
        /// </summary>
        public void AddRange(PointXY[] pxy)
        {
            lock (linePointsLock)
            {
                linePoints.AddRange(pxy);
            }
        }
        /// <summary>
        /// 测线的外包范围（北、南、东、西边界）；没有点时为空范围
        /// </summary>
        public AreaRect GetBound()
        {
            // The first point (i == 0) sets all four edges, and later points only widen them. For
            // example, points (N30,E120) and (N31,E119) give North 31, South 30, East 120, West
            // 119. With no points the loop never runs and the AreaRect keeps its constructor
            // values.
            AreaRect rect = new AreaRect();
            lock (linePointsLock)
            {
                for (int i = 0; i < linePoints.Count; i++)
                {
                    PointXY pt = linePoints[i];
                    if (i == 0 || pt.dNorth > rect.ToNorth) rect.ToNorth = pt.dNorth;
                    if (i == 0 || pt.dNorth < rect.ToSouth) rect.ToSouth = pt.dNorth;
                    if (i == 0 || pt.dEast > rect.ToEast) rect.ToEast = pt.dEast;
                    if (i == 0 || pt.dEast < rect.ToWest) rect.ToWest = pt.dEast;
                }
            }
            return rect;
        }
        /// <summary>
        /// 清除该测线的所有点
        /// </summary>
        public void Clear()
        {
            lock (linePointsLock)
            {
                linePoints.Clear();
            }
        }
        /// <summary>
        /// 修改指定编号处地点的信息，使用该方法遇上编号为index2的情况
        /// 如果编号index2大于已有的点数，则无法使用
        /// </summary>
        /// <param name="_index">点的编号</param>
        /// <param name="pxy">点</param>
        public void Edit(int _index, PointXY pxy)
        {
            // Only replaces an existing point; an index equal to Count throws instead of
            // appending, so use Add to grow the line.
            lock (linePointsLock)
            {
                linePoints[_index] = pxy;
            }
        }
        /// <summary>
        /// 反转测线的点的顺序
        /// </summary>
        public void Reverse()
        {
            lock (linePointsLock)
            {
                linePoints.Reverse();
            }
        }






        #region 方法成员
        /// <summary>
        /// 绘制该测线，方法约定重复调用，线宽均为lineWidth
        /// </summary>
        /// <param name="hdc">视图的设备上下文句柄</param>
        /// <param name="coord">绘制该测线的图层的坐标对象</param>
        /// <param name="selected">是否被选中</param>
        /// <param name="lineWidth">线宽</param>
        public void DrawLine(IntPtr hdc, CoordinateLayer coord, bool selected, int lineWidth = 1, int changeColor = 1)
        {
            // Uses red (RGB 255,0,0) for selection and the theme's text color as normalColor.
            DrawLine(hdc, coord, selected, GDI.RGB(255, 0, 0), HiMaxSys.themestyle.GDI_textforecolor, lineWidth, changeColor);
        }
        /// <summary>
        /// 绘制该测线，方法约定重复调用，线宽均为lineWidth
        /// </summary>
        /// <param name="hdc">视图在设备上下文句柄</param>
        /// <param name="coord">绘制该测线的图层的坐标对象</param>
        /// <param name="selected">是否被选中</param>
        /// <param name="selectedColor">被选中使用颜色</param>
        /// <param name="normalColor">正常使用颜色</param>
        /// <param name="lineWidth">线宽</param>
        public void DrawLine(IntPtr hdc, CoordinateLayer coord, bool selected, int selectedColor, int normalColor, int lineWidth, int changeColor)
        {
            // IsOnScreen stays false if the method returns early because nothing falls inside the
            // layer or the line is too short, and becomes true only after the full polyline is
            // drawn.
            IsOnScreen = false;
            Rectangle clipRect = new Rectangle(new Point(0, 0), coord.LayerSize);
            List<Point> pts = new List<Point>();
            // This loop reads a snapshot of the points taken under linePointsLock, so other
            // threads may add or clear points while drawing.
            foreach (PointXY pxy in LinePoints)
            {
                Point pt = coord.CoordToScreen(pxy);
                pts.Add(pt);
            }

            // Clipping can split one polyline into several visible pieces; an empty result means
            // no part lies within the layer.
            Point[][] pps = AreaClip.ClipPolyline(pts.ToArray(), clipRect);

            if (pps.Length == 0)
                return;

            // Length is measured in screen pixels over all projected points, not only the clipped
            // ones. Under 3 pixels, for example at a far zoom, only a 3x3 start marker and an
            // optional label are drawn instead of a polyline.
            if (ComulateMileage(pts) < 3)
            {
                //画起点
                int startPen = GDI.CreatePen(0, lineWidth, HiMaxSys.themestyle.GDI_textforecolor);
                int oldStartPen = GDI.SelectObject(hdc, startPen);
                GDI.Rectangle(hdc, pps[0][0].X, pps[0][0].Y, pps[0][0].X + 3, pps[0][0].Y + 3);
                GDI.SelectObject(hdc, oldStartPen);
                GDI.DeleteObject(startPen);

                if (!Container.ShowLineNum)
                    return;
                // Labels the short line with the number of the container's first line plus one,
                // not this line's own totalNum.
                DrawText(hdc, pps[0][0], HiMaxSys.themestyle.GDI_textforecolor, (Container.Lines[0].totalNum + 1).ToString(), coord, lineWidth);//为了让起始顺序号为1
                return;
            }

            int penStyle = selected ? 1 : 0;
            // A selected line uses selectedColor, a dashed-style pen (style 1) and one extra pixel
            // of width; an unselected one uses changeColor with a solid pen.
            int color = selected ? selectedColor : changeColor;
            // Above a scale of 100000 the width is forced to 1 before the selection bonus, so a
            // selected line is then 2 pixels wide.
            if (coord.CurrentScale > 100000)
                lineWidth = 1;
            int newPenWidth = selected ? lineWidth + 1 : lineWidth;
            int newPen = GDI.CreatePen(penStyle, newPenWidth, color);
            int oldPen = GDI.SelectObject(hdc, newPen);
            foreach (Point[] pp in pps)
            {
                if (pp == null) continue;
                GDI.Polyline(hdc, pp, pp.Length);
            }
            // The old pen is selected back before DeleteObject, because a pen still selected into
            // a DC should not be deleted.
            GDI.SelectObject(hdc, oldPen);
            GDI.DeleteObject(newPen);

            if (Container.ShowLineNum)
            {
                // The label sits at the last projected point, which may lie outside the clip
                // rectangle; TextOut offsets it by 5 pixels.
                DrawText(hdc, pts[pts.Count - 1], changeColor, (totalNum + 1).ToString(), coord, lineWidth);
            }
            IsOnScreen = true;
        }

        /// <summary>
        /// 绘制辅助线
        /// </summary>
        /// <param name="hdc">视图在设备上下文句柄</param>
        /// <param name="coord">绘制该测线的图层的坐标对象</param>
        /// <param name="color">颜色</param>
        /// <param name="penStyle">线型</param>
        /// <param name="lineWidth">线宽</param>
        public void DrawAssistLine(IntPtr hdc, CoordinateLayer coord, int color, int penStyle, int lineWidth)
        {
            // Only pen styles 0, 1 and 2 are accepted; any other value throws before anything is
            // drawn.
            if (penStyle != 1 && penStyle != 2 && penStyle != 0)
                throw new Exception("绘制Assis线型错误！");
            IsOnScreen = false;
            Rectangle clipRect = new Rectangle(new Point(0, 0), coord.LayerSize);
            List<Point> pts = new List<Point>();
            // Same locked snapshot of the points as in DrawLine.
            foreach (PointXY pxy in LinePoints)
            {
                Point pt = coord.CoordToScreen(pxy);
                pts.Add(pt);
            }

            Point[][] pps = AreaClip.ClipPolyline(pts.ToArray(), clipRect);

            if (pps.Length == 0)
                return;
            // Each clipped piece is drawn with a width-1 pen in the given color.
            int newPenWidth = 1;
            int newPen = GDI.CreatePen(1, newPenWidth, color);
            int oldPen = GDI.SelectObject(hdc, newPen);
            foreach (Point[] pp in pps)
            {
                if (pp == null) continue;
                GDI.Polyline(hdc, pp, pp.Length);
            }

            GDI.SelectObject(hdc, oldPen);
            GDI.DeleteObject(newPen);
            IsOnScreen = false;
        }
        /// <summary>
        /// 计算测线实际长度
        /// </summary>
        /// <param name="list">点列表</param>
        /// <returns>长度</returns>
        public double ComulateMileage(List<Point> list)
        {
            // Sums straight segment lengths between consecutive screen points, so
            // (0,0),(3,4),(3,10) gives 5 + 6 = 11. Zero or one point gives 0.
            double sum = 0;
            for (int i = 0; i < list.Count - 1; ++i)
            {
                sum += Math.Sqrt((list[i].X - list[i + 1].X) * (list[i].X - list[i + 1].X)
                    + (list[i].Y - list[i + 1].Y) * (list[i].Y - list[i + 1].Y));
            }
            return sum;
        }

        /// <summary>
        /// 绘制箭头
        /// </summary>
        /// <param name="hdc">视图在设备上下文句柄</param>
        /// <param name="points">点</param>
        /// <param name="coord">坐标图层</param>
        /// <param name="selected">是否被选中</param>
        /// <param name="lineWidth">线宽</param>
        public void DrawArow(IntPtr hdc, Point[] points, CoordinateLayer coord, bool selected, int lineWidth)
        {
            if (points.Length < 2)
                return;

            // The arrow head points along the last segment. If the last two points coincide, the
            // loop looks backwards for an earlier point to use as p2, skipping points that share
            // an X or a Y with the current p2.
            Point p1 = points[points.Length - 1], p2 = points[points.Length - 2];
            if (p1.X == p2.X && p1.Y == p2.Y)
            {
                for (int i = points.Length - 2; i >= 0; i--)
                {
                    Point pi = points[i];
                    if (pi.X == p2.X || pi.Y == p2.Y)
                        continue;
                    p2 = pi;
                    break;
                }
            }
            // No arrow is drawn unless the tip p1 lies inside the layer rectangle.
            if (!IsPointOnScreen(p1, coord))
                return;

            int color;
            if (selected)
                color = GDI.RGB(0, 0, 0);
            else
                color = GDI.RGB(255, 0, 0);

            // Atan2(dx, dy) gives the segment direction measured from the Y axis; the two wings
            // are at plus and minus 30 degrees, each 10 + lineWidth pixels long. For p2=(0,0),
            // p1=(0,10) and lineWidth 1, theda is 0 and the wings end at (5,1) and (-5,1),
            // pointing back toward p2.
            double theda = Math.Atan2(p1.X - p2.X, p1.Y - p2.Y);
            double angle = Math.PI / 6;
            double length = 10 + lineWidth;

            Point pend0 = new Point((int)(p1.X - Math.Sin(theda - angle) * length), p1.Y - (int)(Math.Cos(theda - angle) * length));
            Point pend1 = new Point((int)(p1.X - Math.Sin(theda + angle) * length), p1.Y - (int)(Math.Cos(theda + angle) * length));

            List<Point> arrowPoints = new List<Point>();
            arrowPoints.Add(p1);

            //画终点
            arrowPoints.Add(pend0);
            arrowPoints.Add(pend1);
            // Going back to p1 closes the outline tip, wing, wing, tip, so Polyline draws a closed
            // triangle.
            arrowPoints.Add(p1);

            int newPenWidth = lineWidth;
            int newPen = GDI.CreatePen(0, newPenWidth, color);
            int oldPen = GDI.SelectObject(hdc, newPen);
            // A null brush is selected alongside the pen, and both are restored before the pen is
            // deleted.
            int oldBrush = GDI.SelectObject(hdc, GDI.GetStockObject(GDI.NULL_BRUSH));

            GDI.Polyline(hdc, arrowPoints.ToArray(), arrowPoints.Count);

            GDI.SelectObject(hdc, oldPen);
            GDI.SelectObject(hdc, oldBrush);
            GDI.DeleteObject(newPen);
        }
        /// <summary>
        /// 绘制圆圈，作用是表示该测线尚未绘制完成
        /// </summary>
        /// <param name="hdc">视图在设备上下文句柄</param>
        /// <param name="coord">坐标图层</param>
        /// <param name="pt">绘制的中心</param>
        /// <param name="selected">是否被选中</param>
        /// <param name="lineWidth">线宽</param>
        public void DrawCircle(IntPtr hdc, CoordinateLayer coord, Point pt, bool selected, int lineWidth)
        {
            int color;
            if (selected)
                color = GDI.RGB(0, 0, 0);
            else
                color = GDI.RGB(255, 0, 0);
            int pen = GDI.CreatePen(0, lineWidth, color);
            int hDefGDI = GDI.SelectObject(hdc, pen);
            int tmpBrush = GDI.SelectObject(hdc, GDI.GetStockObject(GDI.NULL_BRUSH));
            // The bounding box grows with the line width: at lineWidth 1 it spans pt plus or minus
            // 4 pixels, so the ring stays visible around a thick line end.
            GDI.Ellipse(hdc, pt.X - 3 - lineWidth, pt.Y - 3 - lineWidth, pt.X + 3 + lineWidth, pt.Y + 3 + lineWidth);
            GDI.SelectObject(hdc, hDefGDI);
            GDI.SelectObject(hdc, tmpBrush);
            GDI.DeleteObject(pen);
        }
        /// <summary>
        /// 在给定的地点显示一段文字
        /// </summary>
        /// <param name="hdc">视图在设备上下文句柄</param>
        /// <param name="pt">点的坐标</param>
        /// <param name="textColor">文字颜色</param>
        /// <param name="text">文字串</param>
        /// <param name="coord">绘制的图层的坐标对象</param>
        /// <param name="width">线宽</param>
        public void DrawText(IntPtr hdc, Point pt, int textColor, string text, CoordinateLayer coord = null, int width = 0)
        {
            // Transparent background mode keeps the label from painting a box over the map; the
            // old mode and text color are restored afterwards.
            int oldBkMode = GDI.SetBkMode(hdc, GDI.TRANSPARENT);
            int oldTextColor = GDI.SetTextColor(hdc, textColor);
            GDI.TextOut(hdc, pt.X + 5, pt.Y + 5, text, StringStream.GetByteCount(text));
            GDI.SetTextColor(hdc, oldTextColor);
            GDI.SetBkMode(hdc, oldBkMode);
        }
        /// <summary>
        /// 判断给定的点是不是在给定的图层的视野内
        /// </summary>
        /// <param name="pt">点的坐标</param>
        /// <param name="coord">坐标对象</param>
        /// <returns>如果点在坐标图层的视野内，则返回true，否则返回false</returns>
        public bool IsPointOnScreen(Point pt, CoordinateLayer coord)
        {
            if (coord == null)
                return false;
            // Rectangle.Contains excludes the right and bottom edges, so for an 800x600 layer
            // (799,599) is on screen and (800,0) is not. A null coord returns false.
            Rectangle rect = new Rectangle(new Point(0, 0), coord.LayerSize);
            if (rect.Contains(pt))
                return true;
            return false;
        }

        /// <summary>
        /// 按比例向两端延长
        /// </summary>
        /// <param name="leftRate">比例</param>
        /// <param name="rightRate">比例</param>
        public void ExtendLineByRate(double leftRate, double rightRate)
        {
            // The points are converted to planar XY so mileage can be measured, and the result is
            // converted back to lat/lon before it replaces the stored points.
            PointXY[] pp = CoordOperation.BLtoXY(LinePoints);
            int pvaliad = 0;
            double dist = CoordOperation.ComulateMileage(pp);
            // The two arguments are the start and end mileage passed to ComputeNewCoord. With dist
            // 1000, leftRate 0.1 and rightRate 0.2, they are -100 and 1200.
            CoordOperation.ComputeNewCoord(-leftRate * dist, (1 + rightRate) * dist, ref pp, ref pvaliad);
            // Clear and AddRange each take the lock separately, so a reader in between can briefly
            // see an empty line.
            Clear();
            AddRange(CoordOperation.XYtoBL(pp));
        }

        /// <summary>
        /// 给测线延长制定的长度
        /// </summary>
        /// <param name="leftLen">左边延长的长度</param>
        /// <param name="rightLen">右边延长的长度</param>
        public void ExtendLineByLength(double leftLen, double rightLen)
        {
            PointXY[] pp = CoordOperation.BLtoXY(LinePoints);
            int pvaliad = 0;
            double dist = CoordOperation.ComulateMileage(pp);
            // Same as ExtendLineByRate with absolute lengths: for dist 1000, leftLen 50 and
            // rightLen 30 the mileage range is -50 to 1030.
            CoordOperation.ComputeNewCoord(-leftLen, rightLen + dist, ref pp, ref pvaliad);
            Clear();
            AddRange(CoordOperation.XYtoBL(pp));
        }

        public override string ToString()
        {
            // Shows the same one-based number DrawLine uses as the line's label.
            return (totalNum + 1).ToString();
        }
        #endregion
        #region ICloneable 成员

        public object Clone()
        {
            // Copies numbering, type, color, width and the point list into a new Line. Selected,
            // LineNumber, IsDisplay, IsOnScreen and IsBorder keep their defaults. The copy refers
            // to the same Container object.
            Line copy = new Line();

            copy.addNum = addNum;
            copy.totalNum = totalNum;

            copy.lineType = lineType;
            copy.LineColor = LineColor;
            copy.LineWidth = LineWidth;

            //复制测线点队列也
            copy.AddRange(this.LinePoints);
            copy.Container = this.Container;
            return copy;
        }

        #endregion
    }

}
