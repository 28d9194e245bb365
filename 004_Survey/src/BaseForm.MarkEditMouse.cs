/*
 * Lets the user edit map marks (points, circles and polyline or polygon vertices) shown in
 * chartLayersViewer, and routes mouse events on the edit layer. Mouse-down records clickPos and
 * either selects a mark into editMark and opens its tool form, or hands the click to
 * ToolFormEvent. The editing methods read editMark and clickPos and open a coordinate dialog near
 * the mark. Each stored position is passed through BLtoxy before it is shown and through xytoBL
 * before it is saved, so the dialogs work in the other coordinate form. After each change the edit
 * layer is redrawn and the viewer refreshed.
 */
using HCollector.DataSturct;
using System;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Survey.Controls;
using Collector;
using SurveyLib;


namespace Survey
{
    public partial class BaseForm : DockContent
    {
        #region 设置坐标
        /// <summary>
        /// 设置点标记坐标
        /// </summary>
        void BaseForm_SetPointCoord()
        {
            MarkPoint point;
            Point p;
            PointXY BLpoint;
            CoordInputForm inputForm;
            PointXY inputPoint;
            if (editMark == null)
                return;
            if (editMark is MarkPoint)
            {
                point = (MarkPoint)editMark;
                // CoordToScreen gives a point in the viewer's client area, and PointToScreen below
                // turns it into desktop coordinates, so the dialog opens over the mark.
                p = chartLayersViewer.CoordinateLayer.CoordToScreen(point.Position);

                BLpoint = new PointXY();
                HiMaxSys.CurrentCoord.BLtoxy(point.Position.dNorth, point.Position.dEast, ref BLpoint.dNorth, ref BLpoint.dEast);
                inputForm = new Survey.Controls.CoordInputForm(BLpoint);
                inputForm.Location = chartLayersViewer.PointToScreen(p);

                // On cancel nothing is changed and the tool form is shown again, which needs
                // markToolForm to be a MarkPointToolForm here.
                if (inputForm.ShowDialog() == DialogResult.OK)
                {
                    inputPoint = new PointXY();
                    HiMaxSys.CurrentCoord.xytoBL(inputForm.Pos.dNorth, inputForm.Pos.dEast, ref inputPoint.dNorth, ref inputPoint.dEast);
                    point.Position = inputPoint;

                    markEditLayer.Redraw();
                    chartLayersViewer.Refresh();
                }
                else
                {
                    ((MarkPointToolForm)markToolForm).Show();
                }
            }
        }

        /// <summary>
        /// 设置圆心、半径
        /// </summary>
        void BaseForm_SetCircleCoord()
        {
            MarkLine line;
            Point p;
            PointXY BLpoint;
            double r;
            SurveyLib.MarkArea area;
            Point p2;
            PointXY BLpoint2;
            double r2;
            CircleCoordInputForm inputForm2;
            PointXY inputPoint2;
            if (editMark == null)
                return;
            if (editMark is MarkArea)
            {
                area = (MarkArea)editMark;
                if (area.ShapeType == MarkAreaShape.Circle)
                {
                    p2 = chartLayersViewer.CoordinateLayer.CoordToScreen(area[0]);

                    BLpoint2 = new PointXY();
                    HiMaxSys.CurrentCoord.BLtoxy(area[0].dNorth, area[0].dEast, ref BLpoint2.dNorth, ref BLpoint2.dEast);
                    // The radius is not passed through the coordinate conversion; it goes to the
                    // dialog as stored.
                    r2 = area[1].dNorth;
                    inputForm2 = new CircleCoordInputForm(BLpoint2, r2);
                    inputForm2.Location = chartLayersViewer.PointToScreen(p2);

                    if (inputForm2.ShowDialog() == DialogResult.OK)
                    {
                        inputPoint2 = new PointXY();
                        HiMaxSys.CurrentCoord.xytoBL(inputForm2.Pos.dNorth, inputForm2.Pos.dEast, ref inputPoint2.dNorth, ref inputPoint2.dEast);
                        
                        area[0] = inputPoint2;
                        // The radius is stored as the first constructor argument with 0 as the
                        // second, matching the dNorth read above.
                        area[1] = new PointXY(inputForm2.Radius, 0);

                        markEditLayer.Redraw();
                        chartLayersViewer.Refresh();
                    }
                    else
                    {
                        ((CircleToolForm)markToolForm).Show();
                    }
                }
            }
            else if (editMark is MarkLine)
            {
                line = (MarkLine)editMark;
                if (line.ShapeType == MarkLineShape.Circle)
                {
                    p = chartLayersViewer.CoordinateLayer.CoordToScreen(line[0]);

                    BLpoint = new PointXY();
                    HiMaxSys.CurrentCoord.BLtoxy(line[0].dNorth, line[0].dEast, ref BLpoint.dNorth, ref BLpoint.dEast);
                    r = line[1].dNorth;
                    CircleCoordInputForm inputForm = new CircleCoordInputForm(BLpoint, r);
                    inputForm.Location = chartLayersViewer.PointToScreen(p);

                    if (inputForm.ShowDialog() == DialogResult.OK)
                    {
                        PointXY inputPoint;
                        inputPoint = new PointXY();
                        HiMaxSys.CurrentCoord.xytoBL(inputForm.Pos.dNorth, inputForm.Pos.dEast, ref inputPoint.dNorth, ref inputPoint.dEast);
                        
                        line[0] = inputPoint;
                        line[1] = new PointXY(inputForm.Radius, 0);

                        markEditLayer.Redraw();
                        chartLayersViewer.Refresh();
                    }
                    else
                    {
                        ((CircleToolForm)markToolForm).Show();
                    }
                }
            }
        }
        #endregion

        #region 删除、设置标记点
        /// <summary>
        /// 删除标记上的点
        /// </summary>
        void DeletePointOnLine()
        {
            MarkLine line;
            Point p;
            Rectangle r;
            int iIndex;

            SurveyLib.MarkArea area;
            int iIndexArea;

            if (editMark == null)
                return;
            if (editMark is MarkLine)
            {
                line = (MarkLine)editMark;
                // A circle's two stored points are a center and a radius, not vertices, so circles
                // are skipped.
                if (line.ShapeType != MarkLineShape.Circle)
                {
                    //获得鼠标位置的矩形
                    p = chartLayersViewer.CoordinateLayer.CoordToScreen(clickPos);
                    // Hit box of 20 by 20 pixels centered on the click, giving 10 pixels of
                    // tolerance. For a click at screen (100, 50) it spans x 90 to 110 and y 40 to
                    // 60.
                    r = new Rectangle(p.X - 10, p.Y - 10, 20, 20);

                    // -1 means no vertex falls inside the box, and then nothing is removed.
                    iIndex = line.FindPointInRect(r, chartLayersViewer.CoordinateLayer);
                    if (iIndex != -1)
                    {
                        line.RemovePoint(iIndex);
                        // A line needs at least two points. Removing one point from a two-point
                        // line leaves one, and the whole mark is deleted.
                        if (line.PointsCount < 2)
                        {
                            markLayer.MarkLayerData.DeleteMark(editMark);
                        }
                    }
                }
            }
            else if (editMark is MarkArea)
            {
                area = (MarkArea)editMark;
                if (area.ShapeType == MarkAreaShape.MultiLine)
                {
                    //获得鼠标位置的矩形
                    p = chartLayersViewer.CoordinateLayer.CoordToScreen(clickPos);
                    r = new Rectangle(p.X - 10, p.Y - 10, 20, 20);

                    iIndexArea = area.FindPointInRect(r, chartLayersViewer.CoordinateLayer);
                    if (iIndexArea != -1)
                    {
                        area.RemovePoint(iIndexArea);

                        // An area needs at least three points, so a triangle that loses a vertex
                        // is deleted.
                        if (area.PointsCount < 3)
                        {
                            markLayer.MarkLayerData.DeleteMark(editMark);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 设置鼠标位置处标记点的坐标
        /// </summary>
        void SetPointOnMark()
        {
            Point p;
            Rectangle r;
            MarkLine line;
            int iIndex;
            PointXY BLpoint;
            CoordInputForm inputForm;
            PointXY position;
            PointXY inputPoint;
            SurveyLib.MarkArea area;
            int iIndexArea;
            PointXY BLpoint2;
            PointXY position2;
            CoordInputForm inputForm2;
            PointXY inputPoint2;

            if (editMark == null)
                return;
            //获得鼠标位置的矩形
            p = chartLayersViewer.CoordinateLayer.CoordToScreen(clickPos);
            // The box is built once here because both the line and area branches use it.
            r = new Rectangle(p.X - 10, p.Y - 10, 20, 20);
            if (editMark is MarkLine)
            {
                line = (MarkLine)editMark;
                if (line.ShapeType != MarkLineShape.Circle)
                {
                    iIndex = line.FindPointInRect(r, chartLayersViewer.CoordinateLayer);
                    if (iIndex == -1)
                        return;

                    BLpoint = new PointXY();
                    position = line[iIndex];
                    HiMaxSys.CurrentCoord.BLtoxy(position.dNorth, position.dEast, ref BLpoint.dNorth, ref BLpoint.dEast);
                    inputForm = new Survey.Controls.CoordInputForm(BLpoint);
                    // The dialog opens at the click position p, not at the vertex itself.
                    inputForm.Location = chartLayersViewer.PointToScreen(p);

                    if (inputForm.ShowDialog() == DialogResult.OK)
                    {
                        inputPoint = new PointXY();
                        HiMaxSys.CurrentCoord.xytoBL(inputForm.Pos.dNorth, inputForm.Pos.dEast, ref inputPoint.dNorth, ref inputPoint.dEast);
                        // Only the hit vertex is replaced; its index stays the same.
                        line[iIndex] = inputPoint;

                        markEditLayer.Redraw();
                        chartLayersViewer.Refresh();
                    }
                }
            }
            else if (editMark is MarkArea)
            {
                area = (MarkArea)editMark;
                // Only multi-line areas have editable vertices here; other area shapes are
                // ignored.
                if (area.ShapeType == MarkAreaShape.MultiLine)
                {
                    iIndexArea = area.FindPointInRect(r, chartLayersViewer.CoordinateLayer);
                    if (iIndexArea == -1)
                        return;

                    BLpoint2 = new PointXY();
                    position2 = area[iIndexArea];
                    HiMaxSys.CurrentCoord.BLtoxy(position2.dNorth, position2.dEast, ref BLpoint2.dNorth, ref BLpoint2.dEast);
                    inputForm2 = new Survey.Controls.CoordInputForm(BLpoint2);
                    inputForm2.Location = chartLayersViewer.PointToScreen(p);

                    if (inputForm2.ShowDialog() == DialogResult.OK)
                    {
                        inputPoint2 = new PointXY();
                        HiMaxSys.CurrentCoord.xytoBL(inputForm2.Pos.dNorth, inputForm2.Pos.dEast, ref inputPoint2.dNorth, ref inputPoint2.dEast);
                        // The converted point overwrites the vertex at the index found above.
                        area[iIndexArea] = inputPoint2;

                        markEditLayer.Redraw();
                        chartLayersViewer.Refresh();
                    }
                }
            }
        }
        #endregion

        #region evens释放编辑对象
        /// <summary>
        /// 鼠标按下，选择编辑对象
        /// </summary>
        /// <param name="pos"></param>
        protected void markEditLayer_MouseDown(PointXY pos)
        {
            // clickPos is stored before anything else, because DeletePointOnLine and
            // SetPointOnMark read it to find the vertex under this click.
            clickPos = pos;
            if (editMark == null)
            {
                // When no mark is being edited, this click selects one. A click that hits nothing
                // leaves editMark null, so the next click tries again.
                editMark = markLayer.SelectMark(pos);
                if (editMark != null)
                {
                    // The selected mark is hidden on the mark layer, and both layers are redrawn
                    // so that only the edit layer shows it while it is edited.
                    editMark.IsDisplay = false;
                    markLayer.Redraw();
                    markEditLayer.Redraw();
                    chartLayersViewer.Refresh();

                    // The tool form is set up only after editMark is set.
                    SetToolForm();
                }
            }
            else
            {
                // While a mark is already being edited, later clicks go to the tool form's current
                // action instead of selecting another mark.
                ToolFormEvent();
            }
        }

        /// <summary>
        /// 鼠标移动，记录当前位置
        /// </summary>
        /// <param name="pos"></param>
        protected void markEditLayer_MouseMove(PointXY pos)
        {
            // The cursor position is kept in the current layer's Tag and the viewer is invalidated
            // so that it repaints using it. MouseUp clears the Tag.
            chartLayersViewer.CurrentLayer.Tag = pos;
            chartLayersViewer.Invalidate();
        }

        /// <summary>
        /// 鼠标松开，绘图同时重新设置监测点图形
        /// </summary>
        /// <param name="pos"></param>
        protected void markEditLayer_MouseUp(PointXY pos)
        {
            MarkPoint point;
            MarkLine line;
            MarkArea area;

            // Without a mark being edited, mouse-up does nothing and the Tag set by MouseMove is
            // left as it is.
            if (editMark == null)
                return;
            // GetType().Equals tests for the exact type, so a subclass of MarkPoint or MarkLine
            // does not match here.
            if (editMark.GetType().Equals(typeof(MarkPoint)))
            {
                point = (MarkPoint)editMark;
                markEditLayer_MouseUp_Point(pos, point);
            }
            else if (editMark.GetType().Equals(typeof(MarkLine)))
            {
                line = (MarkLine)editMark;
                markEditLayer_MouseUp_Line(pos, line);
            }
            else
            {
                area = (MarkArea)editMark;
                markEditLayer_MouseUp_Area(pos, area);
            }

            // The cursor position is cleared only after the per-type handler has run, then the
            // edit layer is redrawn and the viewer refreshed.
            chartLayersViewer.CurrentLayer.Tag = null;
            chartLayersViewer.Invalidate();
            markEditLayer.Redraw();
            chartLayersViewer.Refresh();
        }
        #endregion
    }

}
