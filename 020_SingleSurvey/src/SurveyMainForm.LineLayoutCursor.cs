/*
 * Draws live cursor feedback for the track layout layer and turns mouse clicks into plan drawing
 * input. The cursor redraw reads the cursor position from the cursor layer's Tag and the placed
 * points from the layout layer's Tag. It can snap to a catch point, then draws a line from the
 * last placed point to the cursor. The mouse-down handler passes either a caught base line or the
 * clicked coordinate to the plan drawing form. A mileage helper sums segment lengths, and three
 * events hand their subscribers to existing delegate fields.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Collector;
using static WindowsAPI.GDI;

namespace SingleSurvey
{
    public partial class SurveyMainForm : Survey.BaseForm
    {
        /// <summary>
        /// 轨迹图层鼠标重绘
        /// </summary>
        protected void LineLayoutLayer_CursorRedraw()
        {
            Collector.PointXY overPos;
            //鼠标在图上的位置
            IntPtr rawPtr;
            System.Drawing.Point lastPoint;
            System.Drawing.Point overPoint;
            System.Drawing.Point firstPoint;
            System.Collections.Generic.List<Collector.PointXY> lst;
            int pen;
            int oldPen;
            int oldBkMode;

            if (currentToolForm == null)
            {
                return;
            }

            if (chartLayersViewer.CursorLayer.Tag == null)
            {
                return;
            }

            // The cursor layer is invalidated first so the previous line from the last frame does
            // not remain when this frame draws a new one.
            chartLayersViewer.CursorLayer.Invalidate();

            overPos = (Collector.PointXY)chartLayersViewer.CursorLayer.Tag;

            rawPtr = chartLayersViewer.CursorLayer.LayerDC;

            if (CanCatchPort)
            {
                // The catch test uses the screen position. On success, overPos is replaced through
                // ref with the snapped coordinate, and the marker is drawn at that snapped point.
                if (CatchPoint2(chartLayersViewer.CoordinateLayer.CoordToScreen(overPos), ref overPos))
                {
                    DrawCatchPoint(rawPtr, chartLayersViewer.CoordinateLayer.CoordToScreen(overPos));
                }
            }

            // Sector base line tools get only the snap marker and no line to the cursor.
            if (currentToolForm is PlanLine.SectorBaseLineForm)
            {
                return;
            }

            // The layout layer's Tag must hold the list of points placed so far. With an empty
            // list, nothing more is drawn.
            lst = (System.Collections.Generic.List<Collector.PointXY>)lineLayoutLayer.Tag;

            if (lst.Count > 0)
            {
                lastPoint = chartLayersViewer.CoordinateLayer.CoordToScreen(lst[lst.Count - 1]);
                overPoint = chartLayersViewer.CoordinateLayer.CoordToScreen(overPos);

                pen = CreatePen(1, 1, RGB(252, 127, 68));
                oldPen = SelectObject(rawPtr, pen);
                oldBkMode = SetBkMode(rawPtr, 1);

                // 刷新显示填图线
                MoveTo(rawPtr, lastPoint.X, lastPoint.Y);
                LineTo(rawPtr, overPoint.X, overPoint.Y);

                // For area setting, a second line from the first placed point to the cursor
                // previews the closing edge of the area. It appears only once at least two points
                // exist.
                if (planDrawform is PlanLine.AreaSetForm)
                {
                    if (lst.Count > 1)
                    {
                        firstPoint = chartLayersViewer.CoordinateLayer.CoordToScreen(lst[0]);
                        MoveTo(rawPtr, firstPoint.X, firstPoint.Y);
                        LineTo(rawPtr, overPoint.X, overPoint.Y);
                    }
                }

                // The previous background mode and pen are restored before the pen is deleted.
                // This leaves the device context as it was found and frees the created pen.
                SetBkMode(rawPtr, oldBkMode);
                SelectObject(rawPtr, oldPen);
                DeleteObject(pen);

                DrawLineElement2(chartLayersViewer.CursorLayer.LayerDC, lst[lst.Count - 1], (Collector.PointXY)chartLayersViewer.CursorLayer.Tag);
            }
        }

        protected void LineLayoutLayer_MouseDown(Collector.PointXY pos)
        {
            System.Drawing.Point pt;

            SurveyLib.BaseLine baseLine;

            if (currentToolForm == null)
            {
                return;
            }

            if (!(currentToolForm is Survey.Controls.PlanDrawForm))
            {
                return;
            }

            // In from-line mode, a click that catches no common base line does nothing, and the
            // clicked point is not added.
            if (planDrawform.IsDrawFromLine)
            {
                baseLine = null;
                pt = chartLayersViewer.CoordinateLayer.CoordToScreen(pos);

                if (planLineLayer.CatchCommmonBaseLine(pt, ref baseLine))
                {
                    planDrawform.AddBaseLine(baseLine);
                    return;
                }
            }
            else
            {
                planDrawform.AddPoint(pos);
            }
        }

        #region 计算里程
        /// <summary>
        /// 计算起点GPS到终点坐标的里程
        /// </summary>
        /// <param name="XYline">点集合</param>
        /// <returns></returns>
        private double ComulateMileage(Collector.PointXY[] XYline)
        {
            double sum = 0;
            // Each pass adds the straight-line distance from point i to point i+1 in north/east
            // units, and the loop stops at the last index. For example, (0,0), (3,4), (3,10) gives
            // 5 + 6 = 11. Fewer than two points yield 0.
            for (int i = 0; i < XYline.Length; i++)
            {
                if (i == XYline.Length - 1)
                    break;
                sum = sum + Math.Sqrt((XYline[i].dNorth - XYline[i + 1].dNorth) * (XYline[i].dNorth - XYline[i + 1].dNorth) + (XYline[i].dEast - XYline[i + 1].dEast) * (XYline[i].dEast - XYline[i + 1].dEast));
            }
            return sum;
        }
        #endregion
        public event TrackRecordHandler TrackRecordChanged;
        public event ResetMapImportEventHandler MapImortReset;
        /// <summary>
        /// These accessors store handlers in the existing delegate fields, so the handlers run only
        /// where those fields are invoked.
        /// </summary>
        public event Action LayoutReset
        {
            add { simpleAction += value; }
            remove { simpleAction -= value; }
        }
        public event Action<string> LayoutChange
        {
            add { textAction += value; }
            remove { textAction -= value; }
        }
        public event EventHandler SendDockForm
        {
            add { commonEventHandler += value; }
            remove { commonEventHandler -= value; }
        }
    }
}
