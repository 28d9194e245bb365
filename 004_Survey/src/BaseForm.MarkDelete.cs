/*
 * Handles deleting chart marks with the mouse and applies the style and operation changes chosen
 * for marks on this form. Mouse-down stores clickPos. Mouse-move puts the cursor position in the
 * cursor layer's Tag and repaints. The cursor redraw draws a dashed box from clickPos to that Tag.
 * Mouse-up then deletes either the one mark under a short click or the marks in the dragged box.
 * The status handlers copy point, line or area settings onto addMark or editMark, and the
 * operation handler sets the viewer's current operation. clickPos must be set by mouse-down before
 * mouse-up or the redraw reads it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Collector;
using WeifenLuo.WinFormsUI.Docking;
using SurveyLib;
using System.Drawing.Drawing2D;
using ControlLib;
using System.Drawing;
using HCollector.FunctionClass;
using HCollector;

namespace Survey
{
    public partial class BaseForm : DockContent
    {
        /// <summary>
        /// Orders the two screen points into a top-left and a bottom-right corner, then converts
        /// each to chart coordinates. For example, (50,10) and (20,40) become (20,10) and (50,40)
        /// before conversion.
        /// </summary>
        private PointXY[] GetRectPoints(Point mousePt, Point rectPt)
        {
            List<PointXY> pts = new List<PointXY>();
            int minX = Math.Min(mousePt.X, rectPt.X);
            int minY = Math.Min(mousePt.Y, rectPt.Y);
            int maxX = Math.Max(mousePt.X, rectPt.X);
            int maxY = Math.Max(mousePt.Y, rectPt.Y);
            pts.Add(chartLayersViewer.CoordinateLayer.ScreenToCoord(new Point(minX, minY)));
            pts.Add(chartLayersViewer.CoordinateLayer.ScreenToCoord(new Point(maxX, maxY)));
            return pts.ToArray();
        }
        protected void MarkLayer_MouseDown_Delete(PointXY pos)
        {
            // The start of the drag, which mouse-up and the dashed box both measure from.
            clickPos = pos;

        }
        protected void MarkLayer_MouseMove_Delete(PointXY pos)
        {
            // The Tag carries the live cursor position to the redraw callback, and Invalidate
            // causes that redraw.
            chartLayersViewer.CursorLayer.Tag = pos;
            chartLayersViewer.Invalidate();
        }

        protected void MarkLayer_CursorRedraw_Delete()
        {
            // Tag is null before the first move and after mouse-up clears it, so no box is drawn
            // then.
            if (chartLayersViewer.CursorLayer.Tag == null)
                return;
            PointXY pos = (PointXY)chartLayersViewer.CursorLayer.Tag;
            DrawEraserLine_Delete(pos);
        }

        protected void MarkLayer_MouseUp_Delete(PointXY pos)
        {
            // Both ends are compared in screen pixels, so the click threshold does not change with
            // zoom.
            Point mousePt = chartLayersViewer.CoordinateLayer.CoordToScreen(pos);
            Point clickPt = chartLayersViewer.CoordinateLayer.CoordToScreen(clickPos);
            // A move under 10 pixels counts as a click. A press at (100,100) released at (106,108)
            // is exactly 10 away, so it is treated as a drag box.
            if (Math.Sqrt((mousePt.X - clickPt.X) * (mousePt.X - clickPt.X) + (mousePt.Y - clickPt.Y) * (mousePt.Y - clickPt.Y)) < 10)
            {
                // The hit test uses the release position, and nothing is deleted if no mark is
                // caught.
                Mark hitMark = markLayer.CatchMark(pos);
                if (hitMark != null)
                {
                    markLayer.MarkLayerData.DeleteMark(hitMark);
                }
            }
            else
            {
                // For a drag, both corners are passed in chart coordinates to the layer's box
                // delete.
                Mark[] hitMarks = markLayer.DelMark(clickPos, pos);
            }
            // Clearing Tag stops the redraw from drawing the dashed box again.
            chartLayersViewer.CursorLayer.Tag = null;
            chartLayersViewer.Invalidate();
            // MakeDirty makes the mark layer rebuild its drawing without the deleted marks.
            markLayer.MakeDirty();
            chartLayersViewer.Invalidate();
        }

        private void DrawEraserLine_Delete(PointXY pos)
        {
            chartLayersViewer.CursorLayer.VirtualMap = false;
            // Draws straight onto the control's surface, outside the normal paint pass.
            using (Graphics g = chartLayersViewer.CreateGraphics())
            {
                using (Pen pen = new Pen(Color.FromArgb(219, 70, 165), 2))
                {
                    pen.DashStyle = DashStyle.Dash;
                    PointXY fromPos = clickPos;
                    // Reads the Tag rather than the pos argument; when called from the cursor
                    // redraw both hold the same value.
                    PointXY toPos = (PointXY)chartLayersViewer.CursorLayer.Tag;
                    Point fromPoint = chartLayersViewer.CoordinateLayer.CoordToScreen(fromPos);
                    Point toPoint = chartLayersViewer.CoordinateLayer.CoordToScreen(toPos);
                    // The smaller coordinates give the origin and the absolute differences give
                    // the size, so a drag in any direction draws a box. From (80,30) to (20,60)
                    // draws at (20,30), 60 wide and 30 high.
                    g.DrawRectangle(pen,
                     fromPoint.X < toPoint.X ? fromPoint.X : toPoint.X,
                     fromPoint.Y < toPoint.Y ? fromPoint.Y : toPoint.Y,
                     Math.Abs(toPoint.X - fromPoint.X),
                     Math.Abs(toPoint.Y - fromPoint.Y));
                }
            }
        }

        /// <summary>
        /// Looks for a line end point within a 20x20 pixel square centred on pos. It checks the
        /// MarkLine items in markDrawLayer.Tag first, then falls back to markLayer. pos is passed
        /// by ref to each catch call, which can replace it. When markDrawLayer is set, its Tag must
        /// be a List&lt;Mark&gt;, or the cast or the loop throws.
        /// </summary>
        private bool CatchPoint2(ref PointXY pos)
        {
            Point mousePt = chartLayersViewer.CoordinateLayer.CoordToScreen(pos);
            Rectangle catchRc = new Rectangle(mousePt.X - 10, mousePt.Y - 10, 20, 20);
            if (markDrawLayer != null)
                foreach (Mark mark in (List<Mark>)markDrawLayer.Tag)
                {
                    // This is an exact type match, so types derived from MarkLine are skipped
                    // here.
                    if (mark.GetType() == typeof(MarkLine))
                    {
                        if (((MarkLine)mark).CatchEndPoint(ref pos, catchRc, chartLayersViewer.CoordinateLayer))
                            return true;
                    }
                }
            return markLayer.CatchEndPoint(ref pos);
        }
        /// <summary>
        /// Changing the mark type drops any mark being added and resets the mark layer.
        /// </summary>
        private void SurveyMainForm_MarkTypeChanged(MarkType tp)
        {
            markTp = tp;
            addMark = null;
            MarkLayer_Reset();
        }

        private void SurveyMainForm_MarkPointStatusChanged(MarkPoint pt)
        {
            // A pending point is replaced by the given object itself rather than having its fields
            // copied.
            if (addMark != null)
            {
                if (addMark.GetType() == typeof(MarkPoint))
                {
                    addMark = pt;
                }
            }
            if (editMark != null)
            {
                // An edited point keeps its own object, and only type, message, colour and scale
                // are copied onto it.
                if (editMark.GetType() == typeof(MarkPoint))
                {
                    MarkPoint p = (MarkPoint)editMark;
                    p.MarkType = pt.MarkType;
                    p.Message = pt.Message;
                    p.MarkColor = pt.MarkColor;
                    p.Scale = pt.Scale;
                    if (markDrawLayer != null)
                    {
                        markDrawLayer.MakeDirty();
                    }
                    if (markEditLayer != null)
                    {
                        markEditLayer.MakeDirty();
                    }
                    chartLayersViewer.Invalidate();
                }
            }
        }

        private void SurveyMainForm_MarkLineStatusChanged(MarkLine ln)
        {
            if (addMark != null)
            {
                if (addMark.GetType() == typeof(MarkLine))
                {
                    MarkLine lnToAdd = (MarkLine)addMark;
                    // ShapeType is assigned only when it differs, and only for a mark being added;
                    // the edit branch below leaves ShapeType unchanged.
                    if (lnToAdd.ShapeType != ln.ShapeType)
                        lnToAdd.ShapeType = ln.ShapeType;
                    lnToAdd.LineColor = ln.LineColor;
                    lnToAdd.LineWidth = ln.LineWidth;
                    lnToAdd.LineStyle = ln.LineStyle;
                }
            }
            if (editMark != null)
            {
                if (editMark.GetType() == typeof(MarkLine))
                {
                    MarkLine mkLn = (MarkLine)editMark;
                    mkLn.LineColor = ln.LineColor;
                    mkLn.LineWidth = ln.LineWidth;
                    mkLn.LineStyle = ln.LineStyle;
                }
            }
            // Both layers are dirtied and repainted even when neither addMark nor editMark
            // matched.
            if (markDrawLayer != null)
            {
                markDrawLayer.MakeDirty();
            }
            if (markEditLayer != null)
            {
                markEditLayer.MakeDirty();
            }
            chartLayersViewer.Invalidate();
        }

        private void SurveyMainForm_MarkAreaStatusChanged(MarkArea ar)
        {
            if (addMark != null)
            {
                if (addMark.GetType() == typeof(MarkArea))
                {
                    MarkArea arToAdd = (MarkArea)addMark;
                    // As with lines, ShapeType is copied only onto an area being added, never onto
                    // one being edited.
                    if (arToAdd.ShapeType != ar.ShapeType)
                        arToAdd.ShapeType = ar.ShapeType;
                    arToAdd.ColorArea = ar.ColorArea;
                    arToAdd.ColorLine = ar.ColorLine;
                    arToAdd.LineWidth = ar.LineWidth;
                    arToAdd.AreaStyle = ar.AreaStyle;
                    arToAdd.LineStyle = ar.LineStyle;
                }
            }
            if (editMark != null)
            {
                if (editMark.GetType() == typeof(MarkArea))
                {
                    MarkArea mkAr = (MarkArea)editMark;
                    mkAr.ColorArea = ar.ColorArea;
                    mkAr.ColorLine = ar.ColorLine;
                    mkAr.LineWidth = ar.LineWidth;
                    mkAr.AreaStyle = ar.AreaStyle;
                    mkAr.LineStyle = ar.LineStyle;
                }
            }
            if (markDrawLayer != null)
            {
                markDrawLayer.MakeDirty();
            }
            if (markEditLayer != null)
            {
                markEditLayer.MakeDirty();
            }
            chartLayersViewer.Invalidate();
        }

        private void SurveyMainForm_MarkOperationChanged(MarkOperation operation, PointXY pos)
        {
            // Delete and DeleteAll both switch to DelMark, but DeleteAll clears the layer only if
            // the confirmation returns OK. InputAdd feeds pos to markDrawLayer_MouseDown as if it
            // were a click. A value not listed leaves the operation as it is, yet the layer is
            // still dirtied and repainted.
            switch (operation)
            {
                case MarkOperation.Add:
                    chartLayersViewer.CurrentOperation = Operation.MarkPoint;
                    break;
                case MarkOperation.Edit:
                    chartLayersViewer.CurrentOperation = Operation.MarkSelect;
                    break;
                case MarkOperation.Delete:
                    chartLayersViewer.CurrentOperation = Operation.DelMark;
                    break;
                case MarkOperation.DeleteAll:
                    chartLayersViewer.CurrentOperation = Operation.DelMark;
                    if (MessageBox.Show(this, "删除标记?", "确定", MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                        markLayer.Clear();
                    }
                    break;
                case MarkOperation.InputAdd:
                    chartLayersViewer.CurrentOperation = Operation.MarkPoint;
                    markDrawLayer_MouseDown(pos);
                    break;
                case MarkOperation.End:
                    chartLayersViewer.CurrentOperation = Operation.Pan;
                    break;
            }
            markLayer.MakeDirty();
            chartLayersViewer.Invalidate();
        }
        private void fm_MarkLinePointCatchStatusChanged(bool isUsingPointCatch)
        {
            // Stores whether line end point catching is turned on.
            this.usingCatchEndPoint = isUsingPointCatch;
        }
        /// <summary>
        /// 获取屏幕上长度
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="lenth"></param>
        /// <param name="coord"></param>
        /// <returns></returns>
        private double GetScreenLength(PointXY pt, double lenth, CoordinateLayer coord)
        {
            PointXY xy;
            Point p2, p1;
            // Converts pt with gkxy2ll, adds lenth to the dNorth of the result, converts back with
            // ll2gkxy, and then measures the pixel distance between the two screen points.
            double dN1 = pt.dNorth, dE1 = pt.dEast;
            CoordConvert cd = new CoordConvert(dE1);
            PointXY xy1 = cd.gkxy2ll(dN1, dE1);
            // The length is added along the north component of the converted point only.
            PointXY xy2 = new PointXY(xy1.dNorth + lenth, xy1.dEast);
            xy = cd.ll2gkxy(xy2.dNorth, xy2.dEast);
            p2 = coord.ToScreenPoint(xy);
            p1 = coord.ToScreenPoint(pt);
            double dx = p2.X - p1.X;
            double dy = p2.Y - p1.Y;
            // A straight-line pixel distance: a dx of 3 and a dy of 4 give 5.
            return Math.Sqrt(dx * dx + dy * dy);
        }
    }
}
