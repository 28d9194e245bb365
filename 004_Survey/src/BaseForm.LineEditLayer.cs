/*
 * Lets the user edit one plan line interactively on the chart viewer. LineEditLayer_Init copies
 * the selected line's points into a working list and hides the original line. It then adds an
 * overlay layer whose redraw handler draws that copy, and can open the tool window whose operation
 * changes set the edit mode, cursor and status tip. Mouse moves store the position in the cursor
 * layer's Tag, and the cursor redraw draws a preview around the vertex index held in the edit
 * layer's Tag. LineEditLayer_Dispose writes the copy back to the line, or removes the line if
 * fewer than two points remain, saves the plan, and removes the layer, the handler and the tool
 * window.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Collector;
using ControlLib;
using Survey.Controls;
using SurveyLib;
using WeifenLuo.WinFormsUI.Docking;
using WindowsAPI;

namespace Survey
{
    /// <summary>
    /// 业务的基窗口
    /// </summary>
    public partial class BaseForm : DockContent
    {
        #region 编辑测线

        /// <summary>
        /// 编辑测线菜单点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lineEditForm_OperationChanged(Object sender, EventArgs e)
        {
            string tipText;
            // Reverse and Delete act at once and return without touching the status tip. The three
            // point operations store EditLineOperation so that PlanLine_ViewerCursorChanged can
            // restore the same cursor later. Any other operation is ignored.
            switch (lineEditForm.CurrentOperation)
            {
                case LineToolForm.Operation.Reverse:            // 反转
                    ReverseEditLine();
                    return;
                case LineToolForm.Operation.DeletePoint:        // 删除点
                    EditLineOperation = lineEditForm.CurrentOperation;
                    // Cursor indices 11, 12 and 13 are paired with the same modes in
                    // PlanLine_ViewerCursorChanged, so the two switches must be changed together.
                    chartLayersViewer.Cursor = chartViewerCursor[12];
                    tipText = Global.plcProduct.badCatchPoint;
                    break;
                case LineToolForm.Operation.SetPoint:           // 增加点
                    EditLineOperation = lineEditForm.CurrentOperation;
                    chartLayersViewer.Cursor = chartViewerCursor[13];
                    tipText = Global.plcProduct.canCatchPoint;
                    break;
                case LineToolForm.Operation.Delete:             // 删除
                    if (EditLine == null) return;
                    // Only the plan manager entry is removed here; the plan is saved in
                    // LineEditLayer_Dispose.
                    planLineLayer.PlanManager.Remove(EditLine);
                    return;
                case LineToolForm.Operation.MovePoint:          // 移动点
                    EditLineOperation = lineEditForm.CurrentOperation;
                    chartLayersViewer.Cursor = chartViewerCursor[11];
                    tipText = Global.plcProduct.canCatchPort;
                    break;
                default:
                    return;
            }
            toolStripStatusLabelTip.Text = tipText;
        }

        /// <summary>
        /// 反转编辑的测线
        /// </summary>
        protected void ReverseEditLine()
        {
            if (EditLineData == null)
                return;
            // Only the working copy is reversed; EditLine's own points change when Dispose copies
            // the list back.
            EditLineData.Reverse();
            lineEditLayer.Refresh();
            chartLayersViewer.AbortOperation();
        }

        /// <summary>
        /// 图层进行初始化录入或编辑的操作
        /// </summary>
        /// <param name="initForm">是否执行窗口初始化</param>
        protected void LineEditLayer_Init(bool initForm)
        {
            // Dropping any earlier overlay first lets Init be called again without stacking
            // layers.
            if (lineEditLayer != null)
            {
                chartLayersViewer.RemoveLayer(lineEditLayer);
                lineEditLayer.Dispose();
                lineEditLayer = null;
            }
            if (EditLine == null) return;

            // Edits act on this copy, not on EditLine. EditLine is marked not displayed and is set
            // displayed again only when Dispose writes the copy back.
            EditLineData = new List<PointXY>();
            EditLineData.AddRange(EditLine.LinePoints);
            EditLine.IsDisplay = false;
            // Moving points is the default mode each time editing starts.
            EditLineOperation = Survey.Controls.LineToolForm.Operation.MovePoint;

            lineEditLayer = chartLayersViewer.CreateCompatibleLayer();
            lineEditLayer.RedrawEvent += new EventHandler(lineEditLayer_RedrawEvent);
            // The edit layer's Tag is cast to the index of the vertex being edited, and the cursor
            // layer's Tag holds the last mouse position. Clearing both means no preview is drawn
            // until they are set again.
            lineEditLayer.Tag = null;
            chartLayersViewer.AddLayer(lineEditLayer);
            chartLayersViewer.CursorLayer.Tag = null;
            lineEditLayer.Refresh();
            planLineLayer.Refresh();
            chartLayersViewer.AbortOperation();

            // When initForm is false, no tool window is created and any existing lineEditForm is
            // kept.
            if (initForm == true)
            {
                lineEditForm = new LineToolForm();
                lineEditForm.Init(this);
                // Centres the tool window horizontally over workArea, 5 pixels below its top. For
                // example, with Left 0, Width 1000 and a form width of 200, x is 400 before
                // conversion to client coordinates.
                lineEditForm.Location = PointToClient(new Point(workArea.Left + workArea.Width / 2 - lineEditForm.Width / 2, workArea.Top + 5));
                lineEditForm.OperationChanged += new EventHandler(lineEditForm_OperationChanged);
                lineEditForm.FormClosed += new FormClosedEventHandler(LineEditForm_FormClosed);
                lineEditForm.Show();
            }
            chartLayersViewer.Refresh();
            // Each Init adds this handler and each Dispose that finds a layer removes one copy.
            ViewerCursorChanged += new EventHandler(PlanLine_ViewerCursorChanged);
        }

        /// <summary>
        /// 清理编辑测线数据
        /// </summary>
        protected void LineEditLayer_Dispose()
        {
            // Write-back and teardown run only while an edit layer exists, but the tool window is
            // closed in every case.
            if (lineEditLayer != null)
            {
                if (EditLineData != null)
                {
                    // A line cut down to one point by DeletePoint is removed from the plan instead
                    // of being stored. Two or more points replace the line's points in their
                    // edited order.
                    if (EditLineData.Count >= 2)
                    {
                        EditLine.Clear();
                        EditLine.AddRange(EditLineData.ToArray());
                        // IsDisplay is cleared while editing starts and set again only after a
                        // successful save.
                        EditLine.IsDisplay = true;
                    }
                    else
                        planLineLayer.PlanManager.Remove(EditLine);
                    planLineLayer.Refresh();
                    planLineLayer.PlanManager.Save();
                }
                chartLayersViewer.RemoveLayer(lineEditLayer);
                lineEditLayer.Dispose();
                lineEditLayer = null;
                EditLineData = null;
                EditLine = null;
                chartLayersViewer.CursorLayer.Clear();
                chartLayersViewer.CursorLayer.Tag = null;
                chartLayersViewer.AbortOperation();
                // Unsubscribing with a new delegate works because delegates compare equal by
                // target and method.
                ViewerCursorChanged -= new EventHandler(PlanLine_ViewerCursorChanged);
            }

            if (lineEditForm != null)
                lineEditForm.Close();
        }

        /// <summary>
        /// 当光标改变时，触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PlanLine_ViewerCursorChanged(object sender, EventArgs e)
        {
            // Runs only in the OverCatch viewer operation. It resets the cursor and tip to match
            // the stored edit mode, using the same indices as lineEditForm_OperationChanged.
            if (chartLayersViewer.CurrentOperation != Operation.OverCatch)
                return;
            switch (EditLineOperation)
            {
                case LineToolForm.Operation.SetPoint:
                    chartLayersViewer.Cursor = chartViewerCursor[13];
                    toolStripStatusLabelTip.Text = Global.plcProduct.canCatchPoint;
                    break;
                case LineToolForm.Operation.DeletePoint:
                    chartLayersViewer.Cursor = chartViewerCursor[12];
                    toolStripStatusLabelTip.Text = Global.plcProduct.badCatchPoint;
                    break;
                case LineToolForm.Operation.MovePoint:
                    chartLayersViewer.Cursor = chartViewerCursor[11];
                    toolStripStatusLabelTip.Text = Global.plcProduct.canCatchPort;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 重绘编辑的测线
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lineEditLayer_RedrawEvent(object sender, EventArgs e)
        {
            if (EditLineData == null) return;
            // Converts every working point to screen coordinates. Clipping to the client rectangle
            // can split the line into several parts, and each part is drawn as a dashed polyline
            // with caps at its ends.
            lineEditLayer.EnabledAntiAlias(false);
            List<Point> points = new List<Point>();
            foreach (PointXY p in EditLineData)
            {
                points.Add(chartLayersViewer.CoordinateLayer.CoordToScreen(p));
            }
            Point[][] parts = AreaClip.ClipPolyline(points.ToArray(), chartLayersViewer.ClientRectangle);
            using (Graphics g = Graphics.FromHdc(lineEditLayer.Hdc))
            {
                using (Pen p1 = new Pen(Color.FromArgb(252, 127, 68), 2))
                {
                    p1.StartCap = LineCap.RoundAnchor;
                    p1.EndCap = LineCap.ArrowAnchor;
                    p1.CustomStartCap = new AdjustableArrowCap(6, 8, true);
                    p1.DashStyle = DashStyle.Dash;
                    for (int i = 0; i < parts.Length; i++)
                    {
                        Point[] part = parts[i];
                        g.DrawLines(p1, part);
                    }
                }
            }
            // Vertex markers use the unclipped screen points, so only vertices inside the viewer's
            // client rectangle are marked.
            foreach (Point p in points)
            {
                if (chartLayersViewer.ClientRectangle.Contains(p))
                    DrawFocusedPoint(lineEditLayer.Hdc, p);
            }
        }

        /// <summary>
        /// 编辑测线的捕捉操作
        /// </summary>
        /// <param name="pos"></param>
        protected void LineEditLayer_MouseMove(PointXY pos)
        {
            // Drawing is deferred: LineEditLayer_CursorRedraw reads this Tag when the cursor layer
            // is updated.
            chartLayersViewer.CursorLayer.Tag = pos;
            chartLayersViewer.UpdateCursorLayerToScreen();
        }

        /// <summary>
        /// 编辑测线重绘方法
        /// </summary>
        protected void LineEditLayer_CursorRedraw()
        {
            if (chartLayersViewer.CursorLayer.Tag == null) return;
            chartLayersViewer.CursorLayer.EnabledAntiAlias(false);
            PointXY pt = (PointXY)chartLayersViewer.CursorLayer.Tag;
            IntPtr hdc = chartLayersViewer.CursorLayer.Hdc;
            // Without a vertex index in the edit layer's Tag, no preview is drawn. When
            // CanCatchPort is set and CatchPoint finds a target, pt is replaced through ref and a
            // catch marker is drawn, so the preview uses the caught position.
            if (lineEditLayer.Tag == null) return;
            if (CanCatchPort && CatchPoint(chartLayersViewer.CoordinateLayer.CoordToScreen(pt), ref pt))
                DrawCatchPoint(hdc, chartLayersViewer.CoordinateLayer.CoordToScreen(pt));

            // The preview runs from the previous vertex through the cursor to the next vertex. For
            // index 0 of a three-point line it holds only the cursor and point 1. A one-point list
            // leaves only the cursor point and returns below.
            int index = (int)lineEditLayer.Tag;
            if (index < 0 || index >= EditLineData.Count) return;
            List<Point> points = new List<Point>();
            if (index - 1 >= 0)
            {
                points.Add(chartLayersViewer.CoordinateLayer.CoordToScreen(EditLineData[index - 1]));
            }
            points.Add(chartLayersViewer.CoordinateLayer.CoordToScreen(pt));

            if (index + 1 < EditLineData.Count)
            {
                points.Add(chartLayersViewer.CoordinateLayer.CoordToScreen(EditLineData[index + 1]));
            }
            if (points.Count <= 1) return;

            // The previous pen and raster mode are restored and the created pen is deleted
            // afterwards, so the cursor layer's device context is left as it was and no GDI pen is
            // kept.
            int pen = Gdi32.CreatePen(1, 1, Gdi32.RGB(252, 127, 68));
            int oldPen = Gdi32.SelectObject(hdc, pen);
            int oldRop = Gdi32.SetROP2(hdc, 1);
            Point[][] parts = AreaClip.ClipPolyline(points.ToArray(), chartLayersViewer.ClientRectangle);
            for (int i = 0; i < parts.Length; i++)
            {
                Point[] part = parts[i];
                Gdi32.Polyline(hdc, part, part.Length);
            }
            Gdi32.SetROP2(hdc, oldRop);
            Gdi32.SelectObject(hdc, oldPen);
            Gdi32.DeleteObject(pen);
        }

        #endregion
    }
}
