/*
 * Draws dashed red rubber-band feedback on the chart viewer while an existing line or area mark is
 * dragged for editing, and records which edit operation the drag implies. Both drawing methods
 * convert the current pointer position and the stored clickPos to screen pixels. They hit-test the
 * click against 20-pixel handle boxes around the shape's vertices, corners or centre, then draw
 * straight onto a fresh Graphics obtained from the viewer. Circle and rectangle shapes also set
 * circleLineOpara, circleAreaOpara or rectAreaOpara to ChangeSize, Move or None as a side effect.
 * GetEraserRect turns a pointer position and an anchor corner into a rectangle with non-negative
 * width and height.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ControlLib;
using WeifenLuo.WinFormsUI.Docking;
using Collector;
using SurveyLib;
using DeviceDriver;

namespace Survey
{
    public partial class BaseForm : DockContent
    {
        /// <summary>
        /// 绘制线目标橡皮区
        /// </summary>
        /// <param name="pos"></param>
        /// <param name="editMarkLn"></param>
        private void DrawEraserLine_Edit(PointXY pos, MarkLine editMarkLn)
        {
            // The Graphics and pen are created before the try block and released in the finally
            // block, so every early return below still disposes both.
            Graphics g = chartLayersViewer.CreateGraphics();
            Pen pen = new Pen(Color.Red, 2);
            try
            {
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

                // clickPos holds the point where the drag began; converting it and the current
                // position to screen pixels lets the fixed 10-pixel tolerances below work at any
                // zoom.
                Point mousePt = this.chartLayersViewer.CoordinateLayer.CoordToScreen(pos);
                Point clickPt = this.chartLayersViewer.CoordinateLayer.CoordToScreen(this.clickPos);

                // For a circle, point 0 is the centre and the radius is read from point 1's dNorth
                // value, which GetScreenLength turns into a pixel length.
                if (editMarkLn.ShapeType == MarkLineShape.Circle)
                {
                    Point pt = this.chartLayersViewer.CoordinateLayer.CoordToScreen(editMarkLn[0]);

                    // Dividing the screen radius by √2 places the four resize handles on the
                    // circle at the 45° diagonals; for example, a 100-pixel radius gives halfSide
                    // 70 (truncated from 70.7), so the handles sit at centre ±70 on both axes.
                    int halfSide = (int)(GetScreenLength(editMarkLn[0], editMarkLn[1].dNorth, this.chartLayersViewer.CoordinateLayer) / Math.Sqrt(2d));
                    Point[] circlePoints = new Point[4];
                    circlePoints[0] = new Point(pt.X - halfSide, pt.Y - halfSide);
                    circlePoints[1] = new Point(pt.X + halfSide, pt.Y - halfSide);
                    circlePoints[2] = new Point(pt.X - halfSide, pt.Y + halfSide);
                    circlePoints[3] = new Point(pt.X + halfSide, pt.Y + halfSide);

                    #region 选择已存在的橡皮区,进行编辑
                    // Each handle box is 20×20 pixels centred on its point, giving a ±10-pixel
                    // grab tolerance.
                    Rectangle moveRect = new Rectangle(pt.X - 10, pt.Y - 10, 20, 20);
                    Rectangle rect1 = new Rectangle(circlePoints[0].X - 10, circlePoints[0].Y - 10, 20, 20);
                    Rectangle rect2 = new Rectangle(circlePoints[1].X - 10, circlePoints[1].Y - 10, 20, 20);
                    Rectangle rect3 = new Rectangle(circlePoints[2].X - 10, circlePoints[2].Y - 10, 20, 20);
                    Rectangle rect4 = new Rectangle(circlePoints[3].X - 10, circlePoints[3].Y - 10, 20, 20);

                    // Resize is tested before move, so when a corner box overlaps the centre box
                    // (halfSide under 20 pixels) a click in the overlap counts as a resize.
                    if (rect1.Contains(clickPt) || rect2.Contains(clickPt) || rect3.Contains(clickPt) || rect4.Contains(clickPt))//调整大小
                    {
                        // While the pointer is still inside a handle box, nothing is drawn and the
                        // operation field keeps its previous value.
                        if (rect1.Contains(mousePt) || rect2.Contains(mousePt) || rect3.Contains(mousePt) || rect4.Contains(mousePt))
                        {
                            return;
                        }

                        circleLineOpara = MarkEditOperation.ChangeSize;

                        #region 拖动出一个橡皮区
                        g.DrawLine(pen, pt, mousePt);

                        // The preview radius is the pixel distance from centre to pointer; a
                        // centre of (100,100) and a pointer at (130,140) give radius 50 and an
                        // ellipse bounded by (50,50,100,100).
                        float radius = (float)Math.Sqrt((pt.X - mousePt.X) * (pt.X - mousePt.X)
                            + (pt.Y - mousePt.Y) * (pt.Y - mousePt.Y));
                        g.DrawEllipse(pen, pt.X - radius, pt.Y - radius, 2 * radius, 2 * radius);
                        #endregion
                    }
                    else if (moveRect.Contains(clickPt))//移动
                    {
                        if (moveRect.Contains(mousePt))
                        {
                            return;
                        }

                        // A move is previewed only as a line from the current centre to the
                        // pointer.
                        circleLineOpara = MarkEditOperation.Move;
                        g.DrawLine(pen, pt, mousePt);
                    }
                    else
                    {
                        // A click away from every handle overwrites any operation left from an
                        // earlier drag with None.
                        circleLineOpara = MarkEditOperation.None;
                    }
                    #endregion
                }
                else
                {
                    // Line shapes other than circles are edited vertex by vertex: FindPointInRect
                    // gives the index of a vertex inside the 20-pixel box around the click, or -1
                    // when there is none.
                    Rectangle clickRect = new Rectangle(clickPt.X - 10, clickPt.Y - 10, 20, 20);
                    int index = editMarkLn.FindPointInRect(clickRect, chartLayersViewer.CoordinateLayer);
                    if (index == -1)
                    {
                        return;
                    }

                    // An open line's end vertices have only one neighbour, so only the single
                    // adjacent segment is previewed; interior vertices preview both segments.
                    if (index == 0)
                    {
                        g.DrawLine(pen, mousePt, this.chartLayersViewer.CoordinateLayer.CoordToScreen(editMarkLn[index + 1]));
                    }
                    else if (index == editMarkLn.PointsCount - 1)
                    {
                        g.DrawLine(pen, mousePt, this.chartLayersViewer.CoordinateLayer.CoordToScreen(editMarkLn[index - 1]));
                    }
                    else
                    {
                        g.DrawLine(pen, mousePt, this.chartLayersViewer.CoordinateLayer.CoordToScreen(editMarkLn[index + 1]));
                        g.DrawLine(pen, mousePt, this.chartLayersViewer.CoordinateLayer.CoordToScreen(editMarkLn[index - 1]));
                    }
                }
            }
            finally
            {
                g.Dispose();
                pen.Dispose();
            }
        }

        /// <summary>
        /// 绘制面目标橡皮区
        /// </summary>
        /// <param name="pos"></param>
        /// <param name="editMarkAr"></param>
        private void DrawEraserArea_Edit(PointXY pos, MarkArea editMarkAr)
        {
            Graphics g = chartLayersViewer.CreateGraphics();
            Pen pen = new Pen(Color.Red, 2);
            try
            {
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

                Point mousePt = this.chartLayersViewer.CoordinateLayer.CoordToScreen(pos);
                Point clickPt = this.chartLayersViewer.CoordinateLayer.CoordToScreen(this.clickPos);

                // Only polygon, rectangle and circle areas are handled; any other shape type draws
                // nothing.
                switch (editMarkAr.ShapeType)
                {
                    case MarkAreaShape.Polygon:
                        {
                            Rectangle clickRect = new Rectangle(clickPt.X - 10, clickPt.Y - 10, 20, 20);
                            int index = editMarkAr.FindPointInRect(clickRect, chartLayersViewer.CoordinateLayer);
                            if (index == -1)
                            {
                                return;
                            }

                            // A polygon is closed, so the first and last vertices are neighbours;
                            // with four vertices, dragging vertex 0 previews lines to vertices 1
                            // and 3.
                            int lastIndex = editMarkAr.PointsCount - 1;
                            if (index == 0)
                            {
                                g.DrawLine(pen, mousePt, this.chartLayersViewer.CoordinateLayer.CoordToScreen(editMarkAr[index + 1]));
                                g.DrawLine(pen, mousePt, this.chartLayersViewer.CoordinateLayer.CoordToScreen(editMarkAr[lastIndex]));
                            }
                            else if (index == lastIndex)
                            {
                                g.DrawLine(pen, mousePt, this.chartLayersViewer.CoordinateLayer.CoordToScreen(editMarkAr[index - 1]));
                                g.DrawLine(pen, mousePt, this.chartLayersViewer.CoordinateLayer.CoordToScreen(editMarkAr[0]));
                            }
                            else
                            {
                                g.DrawLine(pen, mousePt, this.chartLayersViewer.CoordinateLayer.CoordToScreen(editMarkAr[index + 1]));
                                g.DrawLine(pen, mousePt, this.chartLayersViewer.CoordinateLayer.CoordToScreen(editMarkAr[index - 1]));
                            }
                        }
                        break;
                    case MarkAreaShape.Rectangle:
                        {
                            // A rectangle area is stored as two opposite corners in points 0 and 1
                            // in either order; the min/max values below normalise them to
                            // screen-space edges.
                            Point firstPt = this.chartLayersViewer.CoordinateLayer.CoordToScreen(editMarkAr[0]);
                            Point secondPt = this.chartLayersViewer.CoordinateLayer.CoordToScreen(editMarkAr[1]);

                            int MinX = Math.Min(firstPt.X, secondPt.X);
                            int MinY = Math.Min(firstPt.Y, secondPt.Y);
                            int MaxX = Math.Max(firstPt.X, secondPt.X);
                            int MaxY = Math.Max(firstPt.Y, secondPt.Y);

                            // Indices 0–3 run top-left, top-right, bottom-right, bottom-left in
                            // screen coordinates (y grows downward), and index 4 is the centre;
                            // with MinX 10 and MaxX 31 the centre X is 21/2+10 = 20 through
                            // integer division.
                            Point[] rectPoints = new Point[5];
                            rectPoints[0] = new Point(MinX, MinY);
                            rectPoints[1] = new Point(MaxX, MinY);
                            rectPoints[2] = new Point(MaxX, MaxY);
                            rectPoints[3] = new Point(MinX, MaxY);
                            //中心点
                            rectPoints[4] = new Point((MaxX - MinX) / 2 + MinX, (MaxY - MinY) / 2 + MinY);

                            #region 选择已存在的橡皮区,进行编辑
                            Rectangle moveRect = new Rectangle(rectPoints[4].X - 10, rectPoints[4].Y - 10, 20, 20);
                            Rectangle rect1 = new Rectangle(rectPoints[0].X - 10, rectPoints[0].Y - 10, 20, 20);
                            Rectangle rect2 = new Rectangle(rectPoints[1].X - 10, rectPoints[1].Y - 10, 20, 20);
                            Rectangle rect3 = new Rectangle(rectPoints[2].X - 10, rectPoints[2].Y - 10, 20, 20);
                            Rectangle rect4 = new Rectangle(rectPoints[3].X - 10, rectPoints[3].Y - 10, 20, 20);

                            // Each corner handle is paired with its diagonally opposite corner as
                            // the fixed anchor (0 with 2, 1 with 3, 2 with 0, 3 with 1). Unlike
                            // the circle case, the preview is drawn even while the pointer is
                            // still inside the handle box.
                            if (rect1.Contains(clickPt))//调整大小
                            {
                                g.DrawRectangle(pen, GetEraserRect(mousePt, rectPoints[2]));
                                rectAreaOpara = MarkEditOperation.ChangeSize;
                            }
                            else if (rect2.Contains(clickPt))
                            {
                                g.DrawRectangle(pen, GetEraserRect(mousePt, rectPoints[3]));
                                rectAreaOpara = MarkEditOperation.ChangeSize;
                            }
                            else if (rect3.Contains(clickPt))
                            {
                                g.DrawRectangle(pen, GetEraserRect(mousePt, rectPoints[0]));
                                rectAreaOpara = MarkEditOperation.ChangeSize;
                            }
                            else if (rect4.Contains(clickPt))
                            {
                                g.DrawRectangle(pen, GetEraserRect(mousePt, rectPoints[1]));
                                rectAreaOpara = MarkEditOperation.ChangeSize;
                            }
                            else if (moveRect.Contains(clickPt))//移动
                            {
                                // Moving is previewed only after the pointer leaves the centre
                                // box, as a line from the rectangle's centre to the pointer.
                                if (moveRect.Contains(mousePt))
                                {
                                    return;
                                }

                                rectAreaOpara = MarkEditOperation.Move;
                                g.DrawLine(pen, rectPoints[4], mousePt);
                            }
                            else
                            {
                                rectAreaOpara = MarkEditOperation.None;
                            }
                            #endregion
                        }
                        break;
                    case MarkAreaShape.Circle:
                        {
                            // The same centre-plus-radius layout and handle logic as the circle
                            // line, except that the result goes into circleAreaOpara.
                            Point pt = this.chartLayersViewer.CoordinateLayer.CoordToScreen(editMarkAr[0]);

                            int halfSide = (int)(GetScreenLength(editMarkAr[0], editMarkAr[1].dNorth, this.chartLayersViewer.CoordinateLayer) / Math.Sqrt(2d));
                            Point[] circlePoints = new Point[4];
                            circlePoints[0] = new Point(pt.X - halfSide, pt.Y - halfSide);
                            circlePoints[1] = new Point(pt.X + halfSide, pt.Y - halfSide);
                            circlePoints[2] = new Point(pt.X - halfSide, pt.Y + halfSide);
                            circlePoints[3] = new Point(pt.X + halfSide, pt.Y + halfSide);

                            #region 选择已存在的橡皮区,进行编辑
                            Rectangle moveRect = new Rectangle(pt.X - 10, pt.Y - 10, 20, 20);
                            Rectangle rect1 = new Rectangle(circlePoints[0].X - 10, circlePoints[0].Y - 10, 20, 20);
                            Rectangle rect2 = new Rectangle(circlePoints[1].X - 10, circlePoints[1].Y - 10, 20, 20);
                            Rectangle rect3 = new Rectangle(circlePoints[2].X - 10, circlePoints[2].Y - 10, 20, 20);
                            Rectangle rect4 = new Rectangle(circlePoints[3].X - 10, circlePoints[3].Y - 10, 20, 20);

                            if (rect1.Contains(clickPt) || rect2.Contains(clickPt) || rect3.Contains(clickPt) || rect4.Contains(clickPt))//调整大小
                            {
                                if (rect1.Contains(mousePt) || rect2.Contains(mousePt) || rect3.Contains(mousePt) || rect4.Contains(mousePt))
                                {
                                    return;
                                }

                                circleAreaOpara = MarkEditOperation.ChangeSize;

                                #region 拖动出一个橡皮区
                                g.DrawLine(pen, pt, mousePt);

                                float radius = (float)Math.Sqrt((pt.X - mousePt.X) * (pt.X - mousePt.X)
                                    + (pt.Y - mousePt.Y) * (pt.Y - mousePt.Y));
                                g.DrawEllipse(pen, pt.X - radius, pt.Y - radius, 2 * radius, 2 * radius);
                                #endregion
                            }
                            else if (moveRect.Contains(clickPt))//移动
                            {
                                if (moveRect.Contains(mousePt))
                                {
                                    return;
                                }

                                circleAreaOpara = MarkEditOperation.Move;
                                g.DrawLine(pen, pt, mousePt);
                            }
                            else
                            {
                                circleAreaOpara = MarkEditOperation.None;
                            }
                            #endregion
                        }
                        break;
                }
            }
            finally
            {
                g.Dispose();
                pen.Dispose();
            }
        }

        /// <summary>
        /// 获得矩形橡皮擦Rect
        /// </summary>
        /// <param name="mousePt"></param>
        /// <param name="rectPt"></param>
        /// <returns></returns>
        private Rectangle GetEraserRect(Point mousePt, Point rectPt)
        {
            // Width and Height first hold the larger coordinates and become sizes only in the
            // return statement. For a pointer at (50,80) and an anchor at (20,30), the result is
            // Rectangle(20,30,30,50) whichever point is passed first.
            int X, Y, Width, Height;
            X = Math.Min(mousePt.X, rectPt.X);
            Y = Math.Min(mousePt.Y, rectPt.Y);
            Width = Math.Max(mousePt.X, rectPt.X);
            Height = Math.Max(mousePt.Y, rectPt.Y);

            return new Rectangle(X, Y, Width - X, Height - Y);
        }
    }
}
