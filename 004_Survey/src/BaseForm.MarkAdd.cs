/*
 * Builds survey marks (points, lines and areas) from mouse clicks on the mark drawing layer and
 * draws dashed rubber-band previews while the mouse moves. Each MouseDown handler passes the
 * clicked map position and the mark in progress to a shape-specific Add method. That method
 * appends the point and, once the shape has enough points, puts the mark into the List<Mark> held
 * in markDrawLayer.Tag. Point, circle and rectangle handlers also store a clone of the mark in
 * addMark. The DrawEraser methods paint onto a temporary Graphics of chartLayersViewer; the
 * double-click handlers end open-ended polylines, curves and polygons through MarkLayer_Reset.
 */
using Collector;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SurveyLib;

namespace Survey
{
    public partial class BaseForm:WeifenLuo.WinFormsUI.Docking.DockContent
    {
        /// <summary>
        /// Half the side, in screen pixels, of the white square that marks a snapped point: 10
        /// gives a 20 by 20 square centred on the point.
        /// </summary>
        private const int POINTMOVE = 10;

        /// <summary>
        /// A point mark is complete after one click, so it is placed, listed and cloned into
        /// addMark at once.
        /// </summary>
        protected void markDrawLayer_MouseDown_Point(PointXY pos, MarkPoint markPt)
        {
            // markDrawLayer.Tag must hold the List<Mark> of the layer; the cast throws if it holds
            // anything else.
            List<Mark> markList = (List<Mark>)this.markDrawLayer.Tag;
            markPt.Position = pos;
            markList.Add(markPt);

            this.addMark = (MarkPoint)markPt.Clone();

        }
        
        protected void markDrawLayer_MouseDown_Line(PointXY pos, MarkLine markLn)
        {
            // CURVE and any unlisted line shape share the curve path, so an unknown shape is built
            // like a curve.
            switch (markLn.ShapeType)
            {
                case MarkLineShape.POLYLINE:
                    this.AddPolyLine(pos, markLn);
                    break;
                case MarkLineShape.CIRCLE:
                    this.AddCircleLine(pos, markLn);
                    break;  
                case MarkLineShape.CURVE:
                default:
                    this.AddCurveLine(pos, markLn);
                    break;
            }
        }


        protected void markDrawLayer_MouseDown_Area(PointXY pos, MarkArea markAr)
        {
            // Area shapes not listed here ignore the click.
            switch (markAr.ShapeType)
            {
                case MarkAreaShape.POLYGON:                    
                    this.AddPolygonArea(pos, markAr);
                    break;
                case MarkAreaShape.RECTANGLE:
                    this.AddRectangleArea(pos, markAr);
                    break;
                case MarkAreaShape.CIRCLE:
                    this.AddCircleArea(pos, markAr);
                    break;
                default:
                    break;
            }
        }

        protected void markDrawLayer_MouseDoubleClick_Line(PointXY pos, MarkLine markLn)
        {
            // A circle line is completed by its second click, so a double-click does not end it.
            if (markLn.ShapeType == MarkLineShape.CIRCLE)
                return;
            this.MarkLayer_Reset();
        }

        protected void markDrawLayer_MouseDoubleClick_Area(PointXY pos, MarkArea markAr)
        {
            // Rectangles and circles are completed by their second click; only polygons, which
            // take any number of points, are ended by double-click.
            if (markAr.ShapeType != MarkAreaShape.POLYGON)
                return;
            this.MarkLayer_Reset();
        }

        private void AddCircleLine(PointXY pos, MarkLine markLn)
        {
            // First click stores the centre and returns, leaving addMark unchanged; any later
            // click adds the radius point and lists the mark.
            switch (markLn.PointsCount)
            {
                case 0:
                    markLn.AddNewPoint(pos);
                    return;
                default:
                    List<Mark> markList = (List<Mark>)this.markDrawLayer.Tag;
                    // Radius is the map distance from the stored centre to the click; the second
                    // point is a PointXY built from that radius and 0, not the clicked position.
                    double radius = PointXY.Distance(markLn[0].dNorth, markLn[0].dEast, pos.dNorth, pos.dEast);
                    markLn.AddNewPoint(new PointXY(radius, 0));
                    markList.Add(markLn);
                    break;
            }

            this.addMark = (MarkLine)markLn.Clone();
        }

        private void AddPolyLine(PointXY pos, MarkLine markLn)
        {
            List<Mark> markList = (List<Mark>)this.markDrawLayer.Tag;

            //捕捉特殊点
            if (usingCatchEndPoint)
            {
                // CatchPoint2 may move pos onto a nearby special point before it is stored.
                this.CatchPoint2(ref pos);
            }
            markLn.AddNewPoint(pos);

            // The mark is listed only when its count reaches exactly 2, so later points extend the
            // same mark without adding it to the list again.
            if (markLn.PointsCount == 2)
            {
                markList.Add(markLn);
            }
        }
        /// <summary>
        /// 绘制锁定的曲线
        /// </summary>
        /// <param name="pos"></param>
        /// <param name="markLn"></param>
        private void AddCurveLine(PointXY pos, MarkLine markLn)
        {
            List<Mark> markList = (List<Mark>)this.markDrawLayer.Tag;

            //捕捉特殊点
            if (usingCatchEndPoint)
            {
                this.CatchPoint2(ref pos);
            }
            markLn.AddNewPoint(pos);

            //检验是否达到4个点
            if (markLn.PointsCount == 4)
            {
                markList.Add(markLn);
            }
        }
        private void AddPolygonArea(PointXY pos, MarkArea markAr)
        {
            List<Mark> markList = (List<Mark>)this.markDrawLayer.Tag;
            markAr.AddNewPoint(pos);

            // A polygon is listed once it has three points; further points until the double-click
            // extend it.
            if (markAr.PointsCount == 3)
            {
                markList.Add(markAr);
            }
        }
        private void AddRectangleArea(PointXY pos, MarkArea markAr)
        {
            // First click stores one corner; the next click stores the opposite corner, lists the
            // mark and clones it into addMark.
            switch (markAr.PointsCount)
            {
                case 0:
                    markAr.AddNewPoint(pos);
                    return;
                default:
                    if (markAr.PointsCount != 0) 
                    { 
                        List<Mark> markList = (List<Mark>)this.markDrawLayer.Tag;
                        markAr.AddNewPoint(pos);
                        markList.Add(markAr);
                    }
                    break;
            }

            this.addMark = (MarkArea)markAr.Clone();
        }

        private void AddCircleArea(PointXY pos, MarkArea markAr)
        {
            switch (markAr.PointsCount)
            {
                case 0:
                    markAr.AddNewPoint(pos);
                    return;
                default:
                    // Radius is the map distance from the first click (the centre) to this click,
                    // stored the same way as for a circle line.
                    if (markAr.PointsCount != 0) 
                    { 
                        List<Mark> markList = (List<Mark>)this.markDrawLayer.Tag;
                        double radius = PointXY.Distance(markAr[0].dNorth, markAr[0].dEast, pos.dNorth, pos.dEast);
                        markAr.AddNewPoint(new PointXY(radius, 0));
                        markList.Add(markAr);
                    }
                    break;
            }

            this.addMark = (MarkArea)markAr.Clone();
        }
 

      
        /// <summary>
        /// 显示控制手簿的绘图方式
        /// </summary>
        private void DrawEraserLine_Add(PointXY endPos, MarkLine markLn)
        {
            // The Graphics and pen are disposed in the finally blocks, which also run after the
            // early return below.
            Graphics grh = this.chartLayersViewer.CreateGraphics();
            try
            {
                Pen pen = new Pen(Color.Gainsboro, 2f);
                try
                {
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

                    //得到移动过程中动态鼠标位置的Point
                    Point end = chartLayersViewer.CoordinateLayer.CoordToScreen(endPos);

                    //检验是否要进行捕捉特殊点
                    if (usingCatchEndPoint && this.CatchPoint2(ref endPos))
                    {
                        //捕捉到的点不是线条尾部时，显示白框
                        if (markLn.PointsCount == 0 || !endPos.Equals(markLn[markLn.PointsCount - 1]))
                        {
                            Point end1 = chartLayersViewer.CoordinateLayer.CoordToScreen(endPos);
                            Rectangle rectWhite = new Rectangle(end1.X - POINTMOVE, end1.Y - POINTMOVE,
                                2 * POINTMOVE, 2 * POINTMOVE);
                            grh.DrawRectangle(Pens.White, rectWhite);
                        }
                    }

                    // With no points yet only the snap marker can be shown; there is no segment to
                    // draw.
                    if (markLn.PointsCount == 0)
                        return;

                    //定义 检测区域矩形
                    Rectangle clipRectangle = new Rectangle(new Point(0, 0), this.chartLayersViewer.CoordinateLayer.DrawSize);

                    //实时显示从线条尾部到鼠标位置的动态线条
                    Point p = chartLayersViewer.CoordinateLayer.CoordToScreen(markLn[markLn.PointsCount - 1]);
                    // Clips the segment from the last point to the mouse to the drawing area; p
                    // and end are changed in place, so the radius below uses the clipped points.
                    Collector.AreaClip.Cohen_SuntherLand(ref p, ref end, clipRectangle);
                    grh.DrawLine(pen, p, end);
                    this.DrawLinePoint(grh, p, this.chartLayersViewer.CoordinateLayer, pen);

                    if (markLn.ShapeType == MarkLineShape.CIRCLE)
                    {
                        // Screen radius from the last point to the mouse; for p (100,100) and end
                        // (103,104) it is 5, giving an ellipse with corner (95,95) and size 10 by
                        // 10.
                        float dis = (float)Math.Sqrt((p.X - end.X) * (p.X - end.X) + (p.Y - end.Y) * (p.Y - end.Y));
                        grh.DrawEllipse(pen, p.X - dis, p.Y - dis, 2f * dis, 2f * dis);
                    }
                    else if (markLn.ShapeType == MarkLineShape.CURVE)
                    {
                        //如果是曲线 两点之间有辅助点
                        int subk = (markLn.PointsCount - 1) / 3;

                        for (int n = 3 * subk; n < markLn.PointsCount; n++)
                        {
                            Point pt = chartLayersViewer.CoordinateLayer.CoordToScreen(markLn[n]);
                            this.DrawLinePoint(grh, pt, this.chartLayersViewer.CoordinateLayer, pen);
                        }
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
        }

        /// <summary>
        /// 辅助函数 绘制点到绘制区域
        /// </summary>
        /// <param name="grh"></param>
        /// <param name="start"></param>
        /// <param name="coord"></param>
        /// <param name="pen"></param>
        private void DrawLinePoint(Graphics grh, Point start, CoordinateLayer coord,Pen pen)
        {
            // Points outside the control's drawing area are skipped rather than drawn.
            Rectangle rectangle = new Rectangle(new Point(0, 0), coord.DrawSize);
            if (rectangle.Contains(start) == false)
                return;
            using (Brush b = new SolidBrush(pen.Color))
            {
                // A filled 6 by 6 circle centred on the point, in the pen's colour.
                grh.FillEllipse(b, new Rectangle(start.X - 3, start.Y - 3, 6, 6));
            }

        }



        /// <summary>
        /// 显示控制手簿的绘图方式
        /// </summary>
        private void DrawEraserArea_Add(PointXY endPos, MarkArea markAr)
        {
            // With no stored point there is nothing to connect the mouse to, so nothing is drawn.
            if ((markAr.PointsCount == 0))
                return;
            Graphics grh = this.chartLayersViewer.CreateGraphics();
            try
            {
                Pen pen = new Pen(Color.Gainsboro, 2f);
                try
                {
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

                    Rectangle rectangle = new Rectangle(new Point(0, 0), this.chartLayersViewer.CoordinateLayer.DrawSize);
                    PointXY last = markAr[markAr.PointsCount - 1];
                    Point p = this.chartLayersViewer.CoordinateLayer.CoordToScreen(last);//得到在Control上的绘图点是多少
                    Point p1 = this.chartLayersViewer.CoordinateLayer.CoordToScreen(endPos);
                    // p is the area's last point and p1 the mouse position, both clipped to the
                    // drawing area.
                    Collector.AreaClip.Cohen_SuntherLand(ref p, ref p1, rectangle);

                    //只有一个点时，按区域形状绘制
                    if (markAr.PointsCount == 1)
                    {
                        this.DrawLinePoint(grh, p, this.chartLayersViewer.CoordinateLayer, pen);

                        if (markAr.ShapeType == MarkAreaShape.POLYGON)
                        {
                            grh.DrawLine(pen, p, p1);
                        }
                        else if (markAr.ShapeType == MarkAreaShape.RECTANGLE)
                        {
                            // The rectangle starts at the smaller coordinate on each axis so it
                            // draws for any drag direction; p (50,80) and p1 (20,100) give corner
                            // (20,80) and size 30 by 20.
                            grh.DrawRectangle(pen, p.X < p1.X ? p.X : p1.X, p.Y < p1.Y ? p.Y : p1.Y,
                                Math.Abs(p1.X - p.X), Math.Abs(p1.Y - p.Y));
                        }
                        else
                        {
                            grh.DrawLine(pen, p, p1);
                            float dis = (float)Math.Sqrt((p.X - p1.X) * (p.X - p1.X) + (p.Y - p1.Y) * (p.Y - p1.Y));
                            grh.DrawEllipse(pen, p.X - dis, p.Y - dis, 2f * dis, 2f * dis);
                        }
                        return;
                    }

                    //绘制终点到鼠标位置，以及起点到鼠标位置
                    PointXY ori = markAr[0];
                    Point p2 = this.chartLayersViewer.CoordinateLayer.CoordToScreen(ori);
                    // p1 is clipped a second time, against the first point, so both lines below
                    // end at this result.
                    Collector.AreaClip.Cohen_SuntherLand(ref p2, ref p1, rectangle);
                    grh.DrawLine(pen, p, p1);
                    // Lines from the last point and from the first point to the mouse preview how
                    // the polygon would close.
                    grh.DrawLine(pen, p2, p1);

                    //两个点时，连接终点和起点
                    if (markAr.PointsCount == 2)
                    {
                        grh.DrawLine(pen, p, p2);
                        this.DrawLinePoint(grh, p, this.chartLayersViewer.CoordinateLayer, pen);
                        this.DrawLinePoint(grh, p2, this.chartLayersViewer.CoordinateLayer, pen);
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
        }


    }
}
