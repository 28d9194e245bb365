/*
 * Draws and manages the chart layer used for picking boundary and section lines, and also saves or
 * deletes plan base lines. LineDrawLayer_Init creates a compatible layer whose Tag holds a
 * List<PointXY>, and its redraw handler paints that list as a clipped polyline with dots. The tool
 * form's events feed this list: a points change replaces its contents, a save calls
 * LineDrawLayer_MouseDoubleClick, and closing the form empties the list and returns the viewer to
 * Browse. The Tag casts need LineDrawLayer_Init to have run first. GDI pens and brushes are
 * created per paint, selected into the layer's DC, then restored and deleted.
 */
using Survey.Controls;
using SurveyLib;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Collector;
using System.Drawing;
using static WindowsAPI.GDI;

namespace Survey
{
    public partial class BaseForm : DockContent
    {
        // 设计线编辑窗口保存数据事件
        protected void lineSetForm_DataChangeEventHander(object sender, BaseLineArgs e)
        {
            // Without a plan line layer the event is ignored and nothing is refreshed.
            if (planLineLayer == null)
                return;

            //  删除线
            if (e.IsDelete)
            {
                // A new line was never added to the manager, so it has nothing to remove; only the
                // editing references are dropped.
                if (!e.IsNewLine)
                {
                    planLineLayer.PlanManager.Remove(editBaseLine);
                }
                // Both references are cleared so no later save or redraw acts on the deleted line.
                planLineLayer.PlanManager.CurrentBaseLine = null;
                editBaseLine = null;
            }
            else //  保存线数据到XML文件中
            {
                // A new line is added first, the manager's lines are numbered again, and then the
                // whole set is saved.
                if (e.IsNewLine)
                {
                    planLineLayer.PlanManager.Add(editBaseLine);
                    planLineLayer.PlanManager.ReIndex();
                }
                planLineLayer.PlanManager.Save();
            }

            // Both branches end here, so the plan layer and the viewer always repaint after a save
            // or a delete.
            planLineLayer.Refresh();
            chartLayersViewer.Refresh();
        }

        // 关闭窗口
        protected void formContainer_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only point selection and line drawing are reset on close. The operation passes
            // through Null before Default, and any other operation is left unchanged.
            if (chartLayersViewer.CurrentOperation == Collector.Operation.SelectPoint
                || chartLayersViewer.CurrentOperation == Collector.Operation.DrawLine)
            {
                chartLayersViewer.CurrentOperation = Collector.Operation.Null;
                chartLayersViewer.CurrentOperation = Collector.Operation.Default;
            }
        }

        /// <summary>
        /// Draws four blue corner brackets in a 20-pixel box around pt. For pt (100,50), the
        /// top-left bracket runs from (90,45) to (90,40) to (95,40).
        /// </summary>
        protected void DrawFocusedPoint(IntPtr hdc, Point pt)
        {
            int hPen, hOldPen;
            hPen = WindowsAPI.WinAPI.CreatePen(0, 1, WindowsAPI.WinAPI.RGB(0, 0, 255));
            hOldPen = SelectObject(hdc, hPen);

            MoveToEx(hdc, pt.X - 10, pt.Y - 5);
            LineTo(hdc, pt.X - 10, pt.Y - 10);
            LineTo(hdc, pt.X - 5, pt.Y - 10);
            MoveToEx(hdc, pt.X + 10, pt.Y - 5);
            LineTo(hdc, pt.X + 10, pt.Y - 10);
            LineTo(hdc, pt.X + 5, pt.Y - 10);
            MoveToEx(hdc, pt.X - 10, pt.Y + 5);
            LineTo(hdc, pt.X - 10, pt.Y + 10);
            LineTo(hdc, pt.X - 5, pt.Y + 10);
            MoveToEx(hdc, pt.X + 10, pt.Y + 5);
            LineTo(hdc, pt.X + 10, pt.Y + 10);
            LineTo(hdc, pt.X + 5, pt.Y + 10);
            // The old pen is selected back before DeleteObject, so the created pen is not in use
            // when it is deleted.
            SelectObject(hdc, hOldPen);

            WindowsAPI.WinAPI.DeleteObject(hPen);
        }

        /// <summary>
        /// Draws a 2-pixel blue circle of radius 10 around pt. The hollow stock brush leaves its
        /// inside unfilled, and only the created pen is deleted afterwards.
        /// </summary>
        protected void DrawCatchPoint(IntPtr hdc, Point pt)
        {
            int hPen, hOldPen;
            hPen = WindowsAPI.WinAPI.CreatePen(0, 2, WindowsAPI.WinAPI.RGB(0, 0, 255));
            hOldPen = SelectObject(hdc, hPen);
            int hOldBrush = SelectObject(hdc, WindowsAPI.WinAPI.GetStockObject(WindowsAPI.WinAPI.StockObjects.HOLLOW_BRUSH));
            Ellipse(hdc, pt.X - 10, pt.Y - 10, pt.X + 10, pt.Y + 10);
            SelectObject(hdc, hOldBrush);
            SelectObject(hdc, hOldPen);
            WindowsAPI.WinAPI.DeleteObject(hPen);
        }


        // 输入地形特征点
        private void drawPlanLineForm_LinePointsSelected(object sender, PointXY point)
        {
            // The cursor layer is refreshed first, which removes the previous marker before the
            // bracket is drawn at the point's screen position.
            chartLayersViewer.CursorLayer.Refresh();
            IntPtr hdc = chartLayersViewer.CursorLayer.BeginPaint();
            DrawFocusedPoint(hdc, chartLayersViewer.CoordinateLayer.CoordToScreen(point));
            chartLayersViewer.Refresh();
        }

        private void drawPlanLineForm_DataSaved(object sender, EventArgs e)
        {
            LineDrawLayer_MouseDoubleClick();
        }

        /// <summary>
        /// The point list is emptied in place, so the layer stays attached and keeps the same Tag
        /// list.
        /// </summary>
        private void drawPlanLineForm_FormClosed(object sender, EventArgs e)
        {
            if (lineDrawLayer != null)
            {
                ((List<PointXY>)lineDrawLayer.Tag).Clear();
            }
            this.chartLayersViewer.CurrentOperation = Operation.Browse;
            currentToolForm = null;
        }

        private void drawPlanLineForm_LinePointsChanged(object sender, PointXY[] points)
        {
            if (lineDrawLayer == null)
                return;

            //  获取分界线
            List<PointXY> ptlist = (List<PointXY>)lineDrawLayer.Tag;
            // The contents are replaced inside the existing list, so the layer's Tag keeps
            // referring to the same object.
            ptlist.Clear();

            //  添加新数据
            ptlist.AddRange(points);

            lineDrawLayer.Refresh();
            // Clearing the cursor Tag drops the position stored by LineDrawLayer_MouseMove.
            chartLayersViewer.CursorLayer.Tag = null;
            chartLayersViewer.CursorLayer.Refresh();
            chartLayersViewer.Refresh();
        }

        //  初始化绘制分界线/剖面线图层
        protected void LineDrawLayer_Init()
        {
            // An existing layer is removed and disposed, so calling Init again starts with a new,
            // empty point list.
            if (lineDrawLayer != null)
            {
                chartLayersViewer.RemoveLayer(lineDrawLayer);
                lineDrawLayer.Dispose();
                lineDrawLayer = null;
            }
            lineDrawLayer = chartLayersViewer.CreateCompatibleLayer();

            //  添加重绘事件
            lineDrawLayer.RedrawEvent += new EventHandler(lineDrawLayer_RedrawEvent);
            //  重置分界线
            List<PointXY> ptlist = new List<PointXY>();
            lineDrawLayer.Tag = ptlist;
            //  添加分界线/剖面线
            chartLayersViewer.AddLayer(lineDrawLayer);
            chartLayersViewer.CursorLayer.Tag = null;
        }

        protected void LineDrawLayer_Dispose()
        {
            if (lineDrawLayer != null)
            {
                // The plan drawing form is disposed together with the layer.
                if (planDrawform != null)
                {
                    planDrawform.Dispose();
                }
                chartLayersViewer.RemoveLayer(lineDrawLayer);
                lineDrawLayer.Dispose();
                lineDrawLayer = null;
                chartLayersViewer.CursorLayer.Clear();
                chartLayersViewer.CursorLayer.Tag = null;
                chartLayersViewer.Refresh();
            }

            // This runs even when no layer exists, and closes the tool form only if it is a
            // PlanDrawForm.
            if (currentToolForm is PlanDrawForm)
            {
                CloseCurrentToolForm();
            }
        }

        // 分界线绘制图层的重绘事件
        private void lineDrawLayer_RedrawEvent(object sender, EventArgs e)
        {
            IntPtr hdc;
            int hPen, hOldPen, hBrush, hOldBrush;

            //  将绘制过的点转换为屏幕坐标
            List<PointXY> ptlist = (List<PointXY>)lineDrawLayer.Tag;
            // Every point is converted, including points that lie off-screen, because the polyline
            // is clipped later.
            List<Point> Tparts = new List<Point>();
            foreach (PointXY point in ptlist)
            {
                Tparts.Add(chartLayersViewer.CoordinateLayer.CoordToScreen(point));
            }

            hdc = lineDrawLayer.BeginPaint();
            lineDrawLayer.NeedRedraw = false;

            //  绘制分界线
            hPen = WindowsAPI.WinAPI.CreatePen(0, 1, WindowsAPI.WinAPI.RGB(252, 127, 68));
            hOldPen = SelectObject(hdc, hPen);
            // Clipping to the client rectangle can split one line into several pieces, and each
            // piece is drawn as its own polyline.
            Point[][] parts = AreaClip.ClipPolyline(Tparts.ToArray(), chartLayersViewer.ClientRectangle);
            for (int i = 0; i < parts.Length; i++)
            {
                Point[] pt = parts[i];
                Polyline(hdc, pt, pt.Length);
            }

            //  绘制特征点
            hBrush = WindowsAPI.WinAPI.CreateSolidBrush(WindowsAPI.WinAPI.RGB(252, 127, 68));
            hOldBrush = SelectObject(hdc, hBrush);
            foreach (Point p in Tparts)
            {
                // Dots are drawn only for on-screen points. Each one is a 6-pixel ellipse filled
                // with the orange brush and outlined with the pen.
                if (!chartLayersViewer.ClientRectangle.Contains(p)) continue;

                Ellipse(hdc, p.X - 3, p.Y - 3, p.X + 3, p.Y + 3);
            }
            // The original pen and brush are restored before the created ones are deleted.
            SelectObject(hdc, hOldPen);
            SelectObject(hdc, hOldBrush);
            WindowsAPI.WinAPI.DeleteObject(hPen);
            WindowsAPI.WinAPI.DeleteObject(hBrush);
        }

        protected void LineDrawLayer_MouseMove(PointXY pos)
        {
            if (formContainer != null)
                formContainer.CurPosition = pos;

            // The cursor layer's Tag holds the latest map position, and Invalidate asks the viewer
            // to repaint using it.
            chartLayersViewer.CursorLayer.Tag = pos;
            chartLayersViewer.Invalidate();
        }
    }
}
