/*
 * Handles mouse releases on the chart viewer. The middle button switches to browsing. In
 * pointer-tool mode the left button picks a line or mark at the press point, or selects lines and
 * marks inside a dragged box and offers a delete dialog. The press points come from the list
 * stored in the viewer's Tag, whose first entry is compared with the release point. A click on a
 * line goes to LineSelectOperation, which finds the sub-line under the cursor, shares it with the
 * plan layer, sets its width through GetCatchLineWidth, shows an editor and saves the plan.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using ControlLib;
using SurveyLib;
using Collector;
using SCollector = Collector;
using WeifenLuo.WinFormsUI.Docking;
using HDC = PlanLine.FunctionClass;
using Survey.Controls;
using System.Drawing.Drawing2D;
using DeviceDriver;

namespace SingleSurvey
{
    public partial class SurveyMainForm : Survey.BaseForm
    {
        #region 事件处理
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void chartLayersViewer_MouseUp(object sender, MouseEventArgs e)
        {
            // Converted to map coordinates once up front; only the mark-move, mark-add and
            // start-point branches use it.
            PointXY point = this.chartLayersViewer.CoordinateLayer.ScreenToCoord(e.Location);
            //中键设置为浏览
            if (e.Button == MouseButtons.Middle)
            {
                // The middle button resets the operation whatever it was and skips all left-button
                // handling.
                this.chartLayersViewer.CurrentOperation = Operation.Browse;
                return;
            }
            if (e.Button != MouseButtons.Left) return;

            if (this.chartLayersViewer.CurrentOperation == Operation.PointerTool)
            {
                // Without a recorded press list the method returns here, leaving Tag and the
                // display untouched.
                if (this.chartLayersViewer.Tag == null) return;
                List<PointXY> pts = (List<PointXY>)this.chartLayersViewer.Tag;
                if (pts.Count > 0)
                {
                    // The first press point is mapped back to screen pixels so it can be compared
                    // with the release position.
                    Point ptMouse = this.chartLayersViewer.CoordinateLayer.CoordToScreen(pts[0]);
                    // A release within 4 pixels on both axes counts as a click: press (100,100)
                    // and release (104,97) is a click, release (105,100) is a drag.
                    if (Math.Abs(e.X - ptMouse.X) < 5 && Math.Abs(e.Y - ptMouse.Y) < 5)
                    {
                        // Empty placeholder that CatchBaseLines fills through the ref parameter.
                        SurveyLib.BaseLine[] baseLines = new SurveyLib.BaseLine[0];
                        //选择线
                        if (this.planLineLayer.CatchBaseLines(e.Location, ref baseLines))
                        {
                            // Only the LineObject and Line edit modes act on a caught line; in
                            // other modes the click does nothing.
                            if (this.editMode == EditMode.LineObject)
                            {
                                this.LineObjectSelectOperation(e.Location, baseLines);
                            }
                            else if (this.editMode == EditMode.Line)
                            {
                                this.LineSelectOperation(e.Location, baseLines);
                            }
                        }
                        //选择标注
                        else if ((this.editMark = this.markLayer.CatchMark(pts[0])) != null)
                        {
                            // A mark is only tried when no line was caught. It is hidden while it
                            // is dragged, and the next release goes to the MarkMove branch.
                            this.editMark.IsDisplay = false;
                            this.markLayer.Redraw();
                            this.chartLayersViewer.CurrentOperation = Operation.MarkMove;
                        }
                    }
                    else
                    {
                        // Min and Abs normalise the box, so dragging in any direction gives a
                        // positive width and height.
                        Rectangle selectRect = new Rectangle();
                        selectRect.X = Math.Min(ptMouse.X, e.X);
                        selectRect.Y = Math.Min(ptMouse.Y, e.Y);
                        selectRect.Width = Math.Abs(e.X - ptMouse.X);
                        selectRect.Height = Math.Abs(e.Y - ptMouse.Y);
                        SurveyLib.BaseLine[] selectedLines = new SurveyLib.BaseLine[0];
                        // A left-to-right drag hit-tests lines against the screen box. A
                        // right-to-left drag needs two press points and tests in map coordinates.
                        // An exactly vertical drag or a single point selects no lines.
                        if (ptMouse.X < e.X)
                        {
                            selectedLines = this.planLineLayer.CatchBaseLines(selectRect);
                        }
                        else if (pts.Count >= 2)
                        {
                            SurveyLib.BaseLine[] allLines = this.planLineLayer.PlanManager.BaseLines;
                            // Closed ring with the corners of pts[0] and pts[1]; the fifth vertex
                            // repeats the first to close the polygon.
                            PointXY[] pts1 = new PointXY[5] { new PointXY(pts[0].dNorth, pts[0].dEast), new PointXY(pts[0].dNorth, pts[1].dEast),
                                new PointXY(pts[1].dNorth, pts[1].dEast), new PointXY(pts[1].dNorth, pts[0].dEast),new PointXY(pts[0].dNorth, pts[0].dEast)};
                            List<SurveyLib.BaseLine> crossLines = new List<SurveyLib.BaseLine>();
                            for (int i = 0; i < allLines.Length; i++)
                            {
                                SurveyLib.BaseLine line = allLines[i];
                                for (int j = 0; j < line.LineCount; j++)
                                {
                                    // Only the first vertex of each sub-line is tested. A base
                                    // line is added once per sub-line that starts inside, so it
                                    // can appear several times.
                                    if (AreaClip.PtInPolygon(line[j][0], pts1))
                                    {
                                        crossLines.Add(line);
                                    }
                                }
                            }
                            selectedLines = crossLines.ToArray();
                        }
                        // Marks are always caught with the screen box, whatever the drag
                        // direction.
                        SurveyLib.Mark[] selectedMarks = this.markLayer.CatchMarks(selectRect);

                        if (selectedLines.Length > 0)
                        {
                            // Flagging the hits as selected highlights them while the delete
                            // dialog is open.
                            for (int i = 0; i < selectedLines.Length; i++)
                            {
                                selectedLines[i].Selected = true;
                            }
                            this.planLineLayer.Redraw();
                        }
                        if (selectedMarks.Length > 0)
                        {
                            for (int i = 0; i < selectedMarks.Length; i++)
                            {
                                selectedMarks[i].IsSeleted = true;
                            }
                            this.markLayer.Redraw();
                        }
                        if (selectedLines.Length + selectedMarks.Length > 0)
                        {
                            this.chartLayersViewer.Refresh();
                            // The modal dialog opens at the cursor and appears only when something
                            // was selected.
                            using (Survey.Controls.DeleteToolForm form = new Survey.Controls.DeleteToolForm())
                            {
                                form.Location = this.chartLayersViewer.PointToScreen(e.Location);
                                if (form.ShowDialog() == DialogResult.OK)
                                {
                                    switch (form.ToolResult)
                                    {
                                        case Survey.Controls.DeleteToolForm.DeleteToolResult.DeletePlanLine:
                                            if (selectedLines.Length > 0)
                                            {
                                                for (int i = 0; i < selectedLines.Length; i++)
                                                {
                                                    // Lines are removed one at a time and the plan is
                                                    // saved once afterwards.
                                                    this.planLineLayer.PlanManager.Remove(selectedLines[i]);
                                                }
                                                this.planLineLayer.PlanManager.Save();
                                            }
                                            break;
                                        case Survey.Controls.DeleteToolForm.DeleteToolResult.DeleteMark:
                                            if (selectedMarks.Length > 0)
                                            {
                                                // Marks are deleted as a batch and then saved.
                                                this.markLayer.MarkLayerData.DeleteMarks(selectedMarks);
                                                this.markLayer.MarkLayerData.Save();
                                            }
                                            break;
                                        case Survey.Controls.DeleteToolForm.DeleteToolResult.DeleteAll:
                                            if (selectedLines.Length > 0)
                                            {
                                                for (int i = 0; i < selectedLines.Length; i++)
                                                {
                                                    this.planLineLayer.PlanManager.Remove(selectedLines[i]);
                                                }
                                                this.planLineLayer.PlanManager.Save();
                                            }
                                            if (selectedMarks.Length > 0)
                                            {
                                                this.markLayer.MarkLayerData.DeleteMarks(selectedMarks);
                                                this.markLayer.MarkLayerData.Save();
                                            }
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                            // If the viewer was disposed while the dialog was open, the method
                            // returns before touching it again.
                            if (this.chartLayersViewer.IsDisposed) return;
                        }

                        // Selection flags are cleared whether or not anything was deleted, so the
                        // highlight lasts only as long as the dialog.
                        if (selectedLines.Length > 0)
                        {
                            for (int i = 0; i < selectedLines.Length; i++)
                            {
                                selectedLines[i].Selected = false;
                            }
                            this.planLineLayer.Redraw();
                        }
                        if (selectedMarks.Length > 0)
                        {
                            for (int i = 0; i < selectedMarks.Length; i++)
                            {
                                selectedMarks[i].IsSeleted = false;
                            }
                            this.markLayer.Redraw();
                        }
                        if (selectedLines.Length + selectedMarks.Length > 0)
                        {
                            this.chartLayersViewer.Refresh();
                        }
                    }
                }
                // The press list is cleared after every pointer-tool left release, so the next
                // drag starts fresh.
                this.chartLayersViewer.Tag = null;
                this.chartLayersViewer.Invalidate();
            }
            else if (this.chartLayersViewer.CurrentOperation == Operation.MarkMove)
            {
                // Dropping a dragged mark completes at the map coordinate of the release.
                this.markEditLayer_MouseUp(point);
            }
            else if (this.chartLayersViewer.CurrentOperation == Operation.MarkAdd)
            {
                // In add mode a mark is placed on release through the draw layer's handler.
                this.markDrawLayer_MouseDown(point);
            }
            //起点编辑
            else if (this.chartLayersViewer.CurrentOperation == Operation.StartPointEdit)
            {
                // Moves coordinate index 0 of the line being edited to the release point; nothing
                // happens if no line is being edited.
                if (editBaseLine != null)
                {
                    this.editBaseLine.SetIndexCoord(0, point);
                }
            }
        }


        #region 测线选择操作
        /// <summary>
        /// Tries the caught base lines in order. Each gets the viewer's coordinate layer for the
        /// duration of the hit test by CatchLineOf. The first hit keeps the layer and becomes
        /// editBaseLine; the lines that miss have it reset to null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LineSelectOperation(Point pt, SurveyLib.BaseLine[] lines)
        {
            //检测曲线的编辑点是否被选择
            SurveyLib.Line catchTempLine = null;
            SurveyLib.BaseLine[] selectedLines = lines;
            for (int i = 0; i < selectedLines.Length; i++)
            {
                BaseLine tempBaseline = selectedLines[i];
                tempBaseline.coordLayer = this.chartLayersViewer.CoordinateLayer;
                catchTempLine = CatchLineOf(tempBaseline, pt);
                if (catchTempLine != null)
                {
                    editBaseLine = tempBaseline;
                    // The edited base line loses its Selected flag, since the caught sub-line is
                    // shown separately.
                    editBaseLine.Selected = false;
                    break;
                }
                tempBaseline.coordLayer = null;
            }
            // With no sub-line under the cursor, editBaseLine keeps its previous value and nothing
            // else changes.
            if (catchTempLine == null) return;
            // The caught line is replaced only when its totalNum differs, so clicking the same
            // sub-line again keeps the existing CatchPlanLine object.
            if (this.CatchPlanLine == null || this.CatchPlanLine.totalNum != catchTempLine.totalNum)
            {
                this.CatchPlanLine = catchTempLine;
            }
            // The plan layer gets the same instance, so it draws the line being edited.
            this.planLineLayer.CatchPlanLine = this.CatchPlanLine;
            // Must run after CatchPlanLine is set, because it writes the width into that object.
            this.GetCatchLineWidth(editBaseLine);
            this.chartLayersViewer.Refresh();
            //显示线编辑信息
            using (SingleSurvey.Controls.CatchLineEditForm CatchLineEditor = new SingleSurvey.Controls.CatchLineEditForm(editBaseLine, CatchPlanLine))
            {
                CatchLineEditor.Owner = this;
                // Shown modally; the code below runs only after the editor closes.
                CatchLineEditor.ShowDialog();
            }
            if (editBaseLine.lineType == 1)
            {
                // For line type 1 the base line's start is snapped to the first point of the
                // caught line after editing.
                editBaseLine.SetIndexCoord(0, this.CatchPlanLine[0]);
            }
            this.chartLayersViewer.Refresh();
            // The plan is saved after every editor session, whatever the dialog result.
            this.planLineLayer.PlanManager.Save();
        }

        /// <summary>
        /// Copies a line width into CatchPlanLine according to the base line's type, and any
        /// fractional part is dropped by the (int) cast. For example, a width of 12.7 becomes 12.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetCatchLineWidth(SurveyLib.BaseLine baseline)
        {
            // This cast gives null for other classes; it is only dereferenced for types 2, 4 and
            // 5.
            HDC.ParrCrossBaseLine parrCrossLine = baseline as HDC.ParrCrossBaseLine;
            switch (baseline.lineType)
            {
                case 2:
                case 5:
                    // Types 2 and 5 take the width from the cross parameters.
                    CatchPlanLine.LineWidth = (int)parrCrossLine.CrossPar.LineWidth;
                    break;
                case 4:
                    // Type 4 takes the width from the parallel parameters.
                    CatchPlanLine.LineWidth = (int)parrCrossLine.ParallPar.LineWidth;
                    break;
                default:
                    // Any other type takes the base line's own width.
                    CatchPlanLine.LineWidth = (int)baseline.LineWidth;
                    break;
            }
        }
        #endregion
        #endregion
    }
}
