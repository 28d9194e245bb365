using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using WindowsAPI;
using Survey;
using Survey.Controls;
using Collector;
using PlanLine.FunctionClass;

namespace SingleSurvey
{
    public partial class SurveyMainForm : BaseForm
    {
        #region defines

        /// <summary>
        /// 绘制功能界面控件
        /// </summary>
        /// <summary>
        /// 绘制线路功能用的图层
        /// </summary>

        #endregion

        #region 测量线路

        /// <summary>
        /// 开始测量环流线
        /// </summary>
        private void toolStripButtonDrawSectorLines_Click(object sender, EventArgs e)
        {
            // The draw-line button and the layout button act as exclusive modes.
            toolStripButtonDrawLine.Checked = false;
            toolStripButtonLayout.Checked = true;

            ShowLineLayouForm(DrawLineOperation.DoSectorLine);
            // Tag, image and text record which menu item started the layout, so the layout button
            // shows the active tool.
            toolStripButtonLayout.Tag = sender;
            toolStripButtonLayout.Image = ((ToolStripMenuItem)sender).Image;
            toolStripButtonLayout.Text = ((ToolStripMenuItem)sender).Text;
        }

        /// <summary>
        /// 开始测量环流线
        /// </summary>
        private void toolStripButtonDrawSemiLines_Click(object sender, EventArgs e)
        {
            toolStripButtonDrawLine.Checked = false;
            toolStripButtonLayout.Checked = true;
            ShowLineLayouForm(DrawLineOperation.DoSemiLine);
            toolStripButtonLayout.Tag = sender;
            toolStripButtonLayout.Image = ((ToolStripMenuItem)sender).Image;
            toolStripButtonLayout.Text = ((ToolStripMenuItem)sender).Text;
        }

        #endregion

        #region 布置测线功能

#if OTHER_MAP_ENGINE // layoutPlanLineForm_LinePointsSelected: uncalled; DrawSelectedLinePoint is no member here
        private void layoutPlanLineForm_LinePointsSelected(object sender, PointXY point)
        {
            // The user layer is redrawn first so an earlier selection mark is wiped before the new
            // one is drawn.
            chartLayersViewer.CursorLayer.Invalidate();
            IntPtr hdc = chartLayersViewer.CursorLayer.LayerDC;
            Point pt = chartLayersViewer.CoordinateLayer.CoordToScreen(point);
            DrawSelectedLinePoint(hdc, pt);
            chartLayersViewer.Refresh();
        }
#endif

        /// <summary>
        /// 关闭布置测线窗口
        /// </summary>
        private void layoutPlanLineForm_FormClosed(object sender, EventArgs e)
        {
            chartLayersViewer.CurrentOperation = Operation.MapShow;
            currentToolForm = null;
        }

        /// <summary>
        /// 改变绘制线路
        /// </summary>
        private void layoutPlanLineForm_LinePointsChanged(object sender, PointXY[] points)
        {
            // Point changes arriving before LineLayoutLayer_Init or after LineLayoutLayer_Dispose
            // are ignored.
            if (lineLayoutLayer == null)
            {
                return;
            }

            // The layer's Tag is the shared point list read by lineLayoutLayer_RedrawEvent; it is
            // refilled in place so that handler keeps the same list instance.
            List<PointXY> layoutPoints = (List<PointXY>)lineLayoutLayer.Tag;
            layoutPoints.Clear();
            layoutPoints.AddRange(points);
            lineLayoutLayer.Redraw();
            chartLayersViewer.CursorLayer.Tag = null;
            chartLayersViewer.CursorLayer.Invalidate();
            chartLayersViewer.Refresh();
        }

        #region SectorLine
        /// <summary>
        /// 圆心点改变
        /// </summary>
        private void SectorLine_CenterPointChanged(object sender, PointXY pos)
        {
            if (lineLayoutLayer == null)
            {
                return;
            }

            // A circle centre replaces any line points, so the redraw shows a single square
            // marker.
            List<PointXY> layoutPoints = (List<PointXY>)lineLayoutLayer.Tag;
            layoutPoints.Clear();
            layoutPoints.Add(pos);

            lineLayoutLayer.Redraw();
            chartLayersViewer.CursorLayer.Tag = null;
            chartLayersViewer.CursorLayer.Invalidate();
            chartLayersViewer.Refresh();
        }
        #endregion

        /// <summary>
        /// 获得绘制线路上指定点
        /// </summary>
        bool CatchPoint2(Point point, ref PointXY result)
        {
            if (lineLayoutLayer != null)
            {
                var plan = (List<PointXY>)lineLayoutLayer.Tag;
                //获得需要判断的点
                Point pt;
                Rectangle rect;
                // The last point is never tested here, so a click near only the final point falls
                // through to planLineLayer.CatchPort.
                for (int t = 0; t < plan.Count - 1; t++)
                {
                    PointXY planPoint = plan[t];
                    pt = chartLayersViewer.CoordinateLayer.CoordToScreen(planPoint);
                    rect = chartLayersViewer.Bounds;
                    //判断是否包含
                    if (rect.Contains(pt))
                        if (Math.Abs(pt.X - point.X) < 10 && Math.Abs(pt.Y - point.Y) < 10)
                        {
                            result = planPoint;
                            return true;
                        }
                }
            }
            return planLineLayer.CatchPort(point, ref result);
        }

        /// <summary>
        /// 初始化布局线层
        /// </summary>
        protected void LineLayoutLayer_Init()
        {
            // A second Init removes and disposes the previous layer first, so only one layout
            // layer stays attached to the viewer.
            if (lineLayoutLayer != null)
            {
                chartLayersViewer.RemoveLayer(lineLayoutLayer);
                lineLayoutLayer.Dispose();
                lineLayoutLayer = null;
            }
            // The RedrawEvent handler and the list Tag must both be set before the layer is added,
            // because its redraw casts Tag to List<PointXY>.
            lineLayoutLayer = chartLayersViewer.CreateCompatibleLayer();
            lineLayoutLayer.RedrawEvent += lineLayoutLayer_RedrawEvent;
            List<PointXY> list = new List<PointXY>();
            lineLayoutLayer.Tag = list;
            chartLayersViewer.AddLayer(lineLayoutLayer);
            chartLayersViewer.CursorLayer.Tag = null;
        }

#if OTHER_MAP_ENGINE // LineLayoutLayer_Dispose: uncalled; written against another plan drawing form (ResumeSelectedLinePoints, RefreshPlanDrawLayer)
        /// <summary>
        /// 布局线层
        /// </summary>
        protected void LineLayoutLayer_Dispose()
        {
            if ((object)lineLayoutLayer != null)
            {
                chartLayersViewer.RemoveLayer(lineLayoutLayer);
                lineLayoutLayer.Dispose();
                lineLayoutLayer = null;
                // The user layer still holds the selected-point mark and mouse position, so it is
                // cleared as well as the layout layer.
                chartLayersViewer.CursorLayer.Clear();
                ((ChartLayer)chartLayersViewer.CursorLayer).Tag = null;
                chartLayersViewer.Refresh();
            }
            // This runs even when no layout layer existed, so selected points of a plan drawing
            // form are restored either way.
            if (currentToolForm != null && currentToolForm is PlanDrawForm)
            {
                planDrawform.ResumeSelectedLinePoints();
                RefreshPlanDrawLayer();
            }
        }
#endif

        /// <summary>
        /// 图层重画事件
        /// </summary>
        private void lineLayoutLayer_RedrawEvent(object sender, EventArgs e)
        {
            List<PointXY> layoutPoints = (List<PointXY>)lineLayoutLayer.Tag;
            IntPtr hdc = lineLayoutLayer.LayerDC;

            // With n points, each point gets a square and each adjacent pair a segment: 3 points
            // draw 3 squares and 2 segments.
            if (layoutPoints.Count > 1)
            {
                DrawLineElement2(hdc, layoutPoints[0]);
                for (int i = 1; i < layoutPoints.Count; i++)
                {
                    DrawLineElement2(hdc, layoutPoints[i]);
                    DrawLineElement2(hdc, layoutPoints[i - 1], layoutPoints[i]);
                }
            }
            else if (layoutPoints.Count == 1)
            {
                DrawLineElement2(hdc, layoutPoints[0]);
            }
        }

        /// <summary>
        /// 绘制射线段
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        private void DrawLineElement2(IntPtr hdc, PointXY start, PointXY end)
        {
            Point logicalStart = chartLayersViewer.CoordinateLayer.CoordToScreen(start);
            Point logicalEnd = chartLayersViewer.CoordinateLayer.CoordToScreen(end);

            // The pen is selected into the DC, restored and deleted within this call, so no GDI
            // object outlives it.
            int hpen = GDI.CreatePen(0, 2, GDI.RGB(252, 127, 68));
            int oldpen = GDI.SelectObject(hdc, hpen);
            // Mode 1 is transparent background; the previous mode is restored after drawing.
            int oldBkMode = GDI.SetBkMode(hdc, GDI.TRANSPARENT);

            GDI.MoveTo(hdc, logicalStart.X, logicalStart.Y);
            GDI.LineTo(hdc, logicalEnd.X, logicalEnd.Y);
            GDI.SetBkMode(hdc, oldBkMode);
            GDI.SelectObject(hdc, oldpen);
            GDI.DeleteObject(hpen);
        }

        /// <summary>
        /// 绘制射线
        /// </summary>
        private void DrawLineElement2(IntPtr hdc, PointXY start)
        {
            Point logicalStart = chartLayersViewer.CoordinateLayer.CoordToScreen(start);
            int pen = GDI.CreatePen(0, 1, GDI.RGB(252, 127, 68));
            int oldpen = GDI.SelectObject(hdc, pen);
            int brush = GDI.CreateSolidBrush(GDI.RGB(252, 127, 68));
            int oldbrush = GDI.SelectObject(hdc, brush);
            // The square is 10 device pixels wide, centred on the point, e.g. a point at (100,50)
            // fills (95,45)-(105,55).
            GDI.Rectangle(hdc, logicalStart.X - 5, logicalStart.Y - 5, logicalStart.X + 5, logicalStart.Y + 5);
            GDI.SelectObject(hdc, oldpen);
            GDI.SelectObject(hdc, oldbrush);
            GDI.DeleteObject(pen);
            GDI.DeleteObject(brush);
        }

        /// <summary>
        /// 绘制线路上点移动
        /// </summary>
        protected void LineLayoutLayer_MouseMove(PointXY pos)
        {
            if (formContainer != null)
            {
                formContainer.CurPosition = pos;
            }
            chartLayersViewer.CursorLayer.Tag = pos;
            chartLayersViewer.Refresh();
        }
        #endregion


    }
}
