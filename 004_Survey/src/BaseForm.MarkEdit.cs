/*
 * Edits existing chart marks (points, lines and areas) in place, and draws a rubber-band line
 * while a point mark is being dragged. The mouse-up handlers take the release position in map
 * coordinates and turn positions into screen pixels with the coordinate layer's CoordToScreen, so
 * their pixel tolerances do not change with zoom. The line and area handlers measure against the
 * position stored in the clickPos field and ignore releases within 20 px of it. Otherwise they
 * dispatch by shape to private helpers. The circle and rectangle helpers read the circleLineOpara,
 * rectAreaOpara and circleAreaOpara fields to choose between resizing and moving.
 */
using System;
using System.Linq;

using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;

using Collector;

using SurveyLib;

using WeifenLuo.WinFormsUI.Docking;
using Survey.Properties;
using System.Windows.Forms;
using QUADATIACore;
using ControlLib;

namespace Survey
{
    public partial class BaseForm : DockContent
    {
        /// <summary>
        /// Called on cursor redraw; does nothing until a mark is being edited (editMark set) and
        /// the cursor layer's Tag holds a position.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void markEditLayer_CursorRedraw()
        {
            if (editMark == null)
            {
                return;
            }
            else if (chartLayersViewer.CursorLayer.Tag != null)
            {
                // The 3D layer is switched off before drawing the rubber band over the chart.
                chartLayersViewer.Show3DLayer = false;
                PointXY scrPos = (PointXY)chartLayersViewer.CursorLayer.Tag;
                // Dispatch compares exact runtime types, so any editMark that is neither exactly
                // MarkPoint nor exactly MarkLine takes the last branch and is cast to MarkArea.
                if (editMark.GetType() == typeof(MarkPoint))
                {
                    MarkPoint editMarkPt = (MarkPoint)editMark;
                    DrawEraserPoint_Edit(scrPos, editMarkPt);
                }
                else if (editMark.GetType() == typeof(MarkLine))
                {
                    MarkLine editMarkLn = (MarkLine)editMark;
                    DrawEraserLine_Edit(scrPos, editMarkLn);
                }
                else
                {
                    MarkArea editMarkAr = (MarkArea)editMark;
                    DrawEraserArea_Edit(scrPos, editMarkAr);
                }
            }
        }

        /// <summary>
        /// Moves a point mark to the release position only if that position is more than 15 × Scale
        /// screen pixels from the mark's current spot. For example, with Scale 1 a release 10 px
        /// away leaves the mark alone, while one 20 px away moves it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void markEditLayer_MouseUp_Point(PointXY pos, MarkPoint editMarkPt)
        {
            Point scrHintPos = chartLayersViewer.CoordinateLayer.CoordToScreen(pos);

            Point newPt = chartLayersViewer.CoordinateLayer.CoordToScreen(editMarkPt.Position);
            double dist = Math.Sqrt((scrHintPos.X - newPt.X) * (scrHintPos.X - newPt.X) + (scrHintPos.Y - newPt.Y) * (scrHintPos.Y - newPt.Y));
            // This is the same 15 × Scale threshold DrawEraserPoint_Edit uses, so the rubber band
            // is shown exactly when a release would move the point.
            if (dist > 15.0 * editMarkPt.Scale)
            {
                editMarkPt.Position = pos;
            }
        }
    
        /// <summary>
        /// Reshapes a line mark after a drag. Releases within 20 screen pixels of clickPos count as
        /// clicks and change nothing; the rest go to the circle or polyline editor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void markEditLayer_MouseUp_Line(PointXY pos, MarkLine editMarkLn)
        {
            Point scrHintPos = chartLayersViewer.CoordinateLayer.CoordToScreen(pos);
            chartLayersViewer.CoordinateLayer.CoordToScreen(editMarkLn[0]);

            // clickPt is passed on to EditPolyLine so it can find which vertex the drag started
            // on.
            Point clickPt = chartLayersViewer.CoordinateLayer.CoordToScreen(clickPos);
            double dist = Math.Sqrt((scrHintPos.X - clickPt.X) * (scrHintPos.X - clickPt.X) + (scrHintPos.Y - clickPt.Y) * (scrHintPos.Y - clickPt.Y));
            if (dist < 20.0)
            {
                return;
            }
            else if (editMarkLn.ShapeType != MarkLineShape.Circle)
            {
                //线状物
                EditPolyLine(pos, clickPt, editMarkLn);
            }
            else
            {
                EditCircleLine(pos, editMarkLn);
            }
        }

        /// <summary>
        /// Same 20-pixel click filter as the line handler, then dispatches on the area's shape. An
        /// unrecognised shape falls to the default case and leaves the mark unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void markEditLayer_MouseUp_Area(PointXY pos, MarkArea editMarkAr)
        {
            Point newPt = chartLayersViewer.CoordinateLayer.CoordToScreen(pos);

            Point clickPt = chartLayersViewer.CoordinateLayer.CoordToScreen(clickPos);
            if (Math.Sqrt((newPt.X - clickPt.X) * (newPt.X - clickPt.X) + (newPt.Y - clickPt.Y) * (newPt.Y - clickPt.Y))
                < 20.0)
            {
                return;
            }
            else
            {
                MarkAreaShape editShape = editMarkAr.ShapeType;
                switch (editShape)
                {
                    case MarkAreaShape.Polygon:
                         {
                             EditPolygonArea(pos, newPt, clickPt, editMarkAr);
                             break;
                         }
                    case MarkAreaShape.Rectangle:
                         {
                             EditRectangleArea(pos, newPt, clickPt, editMarkAr);
                             break;
                         }
                    case MarkAreaShape.Circle:
                         {
                             EditCircleArea(pos, newPt, clickPt, editMarkAr);
                             break;
                         }
                    default:
                        break;
                }
            }
        }

        #region 标志相关操作
        /// <summary>
        /// 编辑圆形线
        /// </summary>
        /// <param name="pos"></param>
        /// <param name="editMarkLn"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EditCircleLine(PointXY pos, MarkLine editMarkLn)
        {
            // circleLineOpara decides whether the drag resizes or moves the circle; any other
            // operation value does nothing.
            MarkEditOperation editOpara = circleLineOpara;
            switch (editOpara)
            {
                case MarkEditOperation.ChangeSize:
                    {
                        // 需要把地理长度转换成实际显示长度
                        editMarkLn[1] = new PointXY(Distance(editMarkLn[0].dNorth,
                            editMarkLn[0].dEast, pos.dNorth, pos.dEast), 0);
                        break;
                    }
                case MarkEditOperation.Move:
                    {
                        // Only the centre (index 0) is replaced; index 1 keeps the radius, so the
                        // circle moves without changing size.
                        editMarkLn[0] = pos;
                        break;
                    }
                default:
                    break;
            }
        }

        /// <summary>
        /// 编辑折线
        /// </summary>
        /// <param name="pos"></param>
        /// <param name="clickPt"></param>
        /// <param name="editMarkLn"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EditPolyLine(PointXY pos, Point clickPt, MarkLine editMarkLn)
        {
            // A 20×20 pixel box centred on the press point; FindPointInRect returns the index of a
            // vertex inside it, or -1. If no vertex is near, the line is left unchanged.
            Rectangle nearRect = new Rectangle(clickPt.X - 10, clickPt.Y - 10, 20, 20);
            int posIndex = editMarkLn.FindPointInRect(nearRect, chartLayersViewer.CoordinateLayer);    //点的序列号

            if (posIndex != -1)
            {
                //编辑点的位置
                editMarkLn[posIndex] = pos;
            }
        }

        /// <summary>
        /// 编辑多点区域
        /// </summary>
        /// <param name="pos"></param>
        /// <param name="newPt"></param>
        /// <param name="clickPt"></param>
        /// <param name="editMarkAr"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EditPolygonArea(PointXY pos, Point newPt, Point clickPt, MarkArea editMarkAr)
        {
            // Same vertex hit-test as EditPolyLine: the vertex found inside the 20×20 box around
            // the press point is moved to the release position.
            Rectangle nearRect = new Rectangle(clickPt.X - 10, clickPt.Y - 10, 20, 20);
            int posIndex = editMarkAr.FindPointInRect(nearRect, chartLayersViewer.CoordinateLayer);    //点的序列号
            if (posIndex != -1)
            {
                //编辑顶点的位置
                editMarkAr[posIndex] = pos;
            }
        }

        /// <summary>
        /// 编辑矩形区域的标志
        /// </summary>
        /// <param name="pos"></param>
        /// <param name="newPt"></param>
        /// <param name="clickPt"></param>
        /// <param name="editMarkAr"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EditRectangleArea(PointXY pos, Point newPt, Point clickPt, MarkArea editMarkAr)
        {
            // The rectangle is stored as two opposite corners at indices 0 and 1; both operations
            // work in screen pixels.
            MarkEditOperation editOpara = rectAreaOpara;
            switch (editOpara)
            {
                case MarkEditOperation.ChangeSize:
                    {
                        Point minPos = chartLayersViewer.CoordinateLayer.CoordToScreen(editMarkAr[0]);
                        Point maxPos = chartLayersViewer.CoordinateLayer.CoordToScreen(editMarkAr[1]);
                        // The stored corners may be in any order, so they are normalised to
                        // min/max. Screen Y grows downward, so minY is the top edge and
                        // rectPoints[0..3] run top-left, top-right, bottom-right, bottom-left.
                        int minX = Math.Min(minPos.X, maxPos.X);
                        int minY = Math.Min(minPos.Y, maxPos.Y);
                        int maxX = Math.Max(minPos.X, maxPos.X);
                        int maxY = Math.Max(minPos.Y, maxPos.Y);
                        Point[] rectPoints = new Point[5];
                        rectPoints[0] = new Point(minX, minY);
                        rectPoints[1] = new Point(maxX, minY);
                        rectPoints[2] = new Point(maxX, maxY);
                        rectPoints[3] = new Point(minX, maxY);
                        rectPoints[4] = new Point((maxX - minX) / 2 + minX, (maxY - minY) / 2 + minY);

                        //判断修改区域
                        Rectangle leftUpDragRect = new Rectangle(rectPoints[0].X - 10, rectPoints[0].Y - 10, 20, 20);
                        Rectangle rightUpDragRect = new Rectangle(rectPoints[1].X - 10, rectPoints[1].Y - 10, 20, 20);
                        Rectangle rightBtnDragRect = new Rectangle(rectPoints[2].X - 10, rectPoints[2].Y - 10, 20, 20);
                        Rectangle leftBtnDragRect = new Rectangle(rectPoints[3].X - 10, rectPoints[3].Y - 10, 20, 20);
                        
                        // Only a press on a corner handle resizes; the opposite corner stays fixed
                        // and the rectangle is rebuilt from it and the release point. With corners
                        // (100,100) and (200,160), a press at (105,98) hits the top-left handle,
                        // and a release at (80,70) rebuilds from (80,70) to (200,160). Handles are
                        // tested in this order, so where they overlap on a small rectangle the
                        // earlier one wins. A press outside all handles changes nothing.
                        if (leftUpDragRect.Contains(clickPt))
                        {
                            // Both stored corners are cleared before the new pair from
                            // GetRectPoints is added, so the mark never holds more than the
                            // rebuilt set.
                            editMarkAr.RemoveAllPoints();
                            editMarkAr.AddNewPoints(GetRectPoints(newPt, rectPoints[2]));
                        }
                        else if (rightUpDragRect.Contains(clickPt))
                        {
                            editMarkAr.RemoveAllPoints();
                            editMarkAr.AddNewPoints(GetRectPoints(newPt, rectPoints[3]));
                        }
                        else if (rightBtnDragRect.Contains(clickPt))
                        {
                            editMarkAr.RemoveAllPoints();
                            editMarkAr.AddNewPoints(GetRectPoints(newPt, rectPoints[0]));
                        }
                        else if (leftBtnDragRect.Contains(clickPt))
                        {
                            editMarkAr.RemoveAllPoints();
                            editMarkAr.AddNewPoints(GetRectPoints(newPt, rectPoints[1]));
                        }
                        break;
                    }
                case MarkEditOperation.Move:
                    {
                        // Moves the rectangle so its centre lands on the release point, whatever
                        // its previous offset was. For example, corners (100,100) and (200,160)
                        // have centre (150,130); a release at (170,140) gives a gap of (-20,-10)
                        // and new corners (120,110) and (220,170). Integer division can shift the
                        // result by a pixel.
                        Point orPt = chartLayersViewer.CoordinateLayer.CoordToScreen(editMarkAr[0]);
                        Point maxPt = chartLayersViewer.CoordinateLayer.CoordToScreen(editMarkAr[1]);
                        int xGap1 = orPt.X + (maxPt.X - orPt.X) / 2 - newPt.X;
                        int yGap1 = orPt.Y + (maxPt.Y - orPt.Y) / 2 - newPt.Y;
                        editMarkAr[0] = chartLayersViewer.CoordinateLayer.ScreenToCoord(
                            new Point(orPt.X - xGap1, orPt.Y - yGap1));
                        editMarkAr[1] = chartLayersViewer.CoordinateLayer.ScreenToCoord(
                            new Point(maxPt.X - xGap1, maxPt.Y - yGap1));
                        break;
                    }
                default:
                    break;
            }
        }

        /// <summary>
        /// 编辑圆形区域的标志
        /// </summary>
        /// <param name="pos"></param>
        /// <param name="newPt"></param>
        /// <param name="clickPt"></param>
        /// <param name="editMarkAr"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EditCircleArea(PointXY pos, Point newPt, Point clickPt, MarkArea editMarkAr)
        {
            // Mirrors EditCircleLine, but is driven by circleAreaOpara.
            MarkEditOperation editOpara = circleAreaOpara;
            switch (editOpara)
            {
                case MarkEditOperation.ChangeSize:
                    {
                        // The second stored point holds the radius: the Distance from the centre
                        // to the release position is passed as its first argument, with 0 as the
                        // second.
                        editMarkAr[1] = new PointXY(Distance(editMarkAr[0].dNorth,
                            editMarkAr[0].dEast, pos.dNorth, pos.dEast), 0);
                        break;
                    }
                case MarkEditOperation.Move:
                    {
                        // Only the centre is replaced, so the radius in index 1 is kept.
                        editMarkAr[0] = pos;
                        break;
                    }
                default:
                    break;
            }
        }

        /// <summary>
        /// 绘制编辑标志的点时的橡皮框
        /// </summary>
        /// <param name="pos"></param>
        /// <param name="editMarkPt"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawEraserPoint_Edit(PointXY pos, MarkPoint editMarkPt)
        {
            // The visible drawing area, from the layer origin to the layer size, is used to clip
            // the rubber-band line.
            Rectangle activeRect = new Rectangle(new Point(0, 0), chartLayersViewer.CoordinateLayer.LayerSize);
            Point editPtScrPos = chartLayersViewer.CoordinateLayer.CoordToScreen(editMarkPt.Position);
            Point crtMousePtScrPos = chartLayersViewer.CoordinateLayer.CoordToScreen(pos);

            double dist = Math.Sqrt((editPtScrPos.X - crtMousePtScrPos.X) * (editPtScrPos.X - crtMousePtScrPos.X)
                + (editPtScrPos.Y - crtMousePtScrPos.Y) * (editPtScrPos.Y - crtMousePtScrPos.Y));
            // Within 15 × Scale pixels no line is drawn, matching the threshold below which
            // markEditLayer_MouseUp_Point leaves the point in place.
            if (dist < 15.0 * editMarkPt.Scale)
            {
                return;
            }

            // Clips both endpoints in place through ref, so only the part of the segment inside
            // activeRect is drawn.
            AreaClip.Cohen_SuntherLand(ref editPtScrPos, ref crtMousePtScrPos, activeRect);

            // Draws straight onto the control's surface rather than in a Paint handler, so the
            // line lasts only until the control next repaints.
            using (Graphics gr = chartLayersViewer.CreateGraphics())
            {
                // Dashed 2-pixel pen; its colour is given as a Win32 colour value.
                using (Pen p = new Pen(ColorTranslator.FromWin32(0x3879E6), 2.0f))
                {
                    p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                    gr.DrawLine(p, editPtScrPos, crtMousePtScrPos);
                }
            }
        }
        #endregion
    }
}
