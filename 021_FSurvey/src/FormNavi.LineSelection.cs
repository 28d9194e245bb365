/*
 * Handles mouse and wheel events on the chart viewer so the user can select planned survey lines
 * and then delete, edit or move them. A left-button release in point-select mode is treated either
 * as a box selection, which offers deletion of every matched line, or as a click, which hands the
 * lines under the cursor to the line editor or to the line-object mover depending on EditMode1.
 * LineObjectSelectOperation switches the viewer into SelectedBaseLine mode, so later releases go
 * to editBaseLine.MouseUpS until LineEditForm2_FormClosed returns the viewer to SelectPoint. The
 * fields editBaseLine and catchPlanLine carry the chosen base line and its caught line between
 * these handlers, and lineSet_DataChangeEventHander refreshes catchPlanLine when its container
 * changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Drawing;

using Survey;
using Survey.Controls;

using SurveyLib;
using Collector;

using SingleSurvey;
using SingleSurvey.Controls;
using PlanLine;

namespace FSurvey
{
    public partial class FormNavi : BaseForm
    {
        /// <summary>
        /// 图层上的鼠标松开
        /// </summary>
        /// <param name="sender">鼠标事件</param>
        /// <param name="e">鼠标事件</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void chartLayersViewer_MouseUp(object sender, MouseEventArgs e)
        {
            // Converted before the button checks because only the SelectedBaseLine branch uses the
            // map coordinate; the selection logic works in screen pixels.
            PointXY pt = chartLayersViewer.CoordinateLayer.ScreenToCoord(e.Location);

            if (e.Button == MouseButtons.Middle)
            {
                // The middle button always resets the view to show everything and skips all
                // selection handling.
                toolStripButtonZoomAll_Click(this, EventArgs.Empty);
                return;
            }

            if (e.Button == MouseButtons.Left)
            {
                GetPlottingAreaBounds();

                //判断是不是框选
                if (chartLayersViewer.CurrentOperation == Operation.SelectPoint)
                {
                    // Tag holds the drag's anchor points; null means no drag began in this viewer,
                    // so there is nothing to select and Tag is left as it is.
                    if (chartLayersViewer.CursorLayer.Tag == null)
                        return;

                    List<PointXY> tag = (List<PointXY>)chartLayersViewer.CursorLayer.Tag;
                    if (tag.Count > 0)
                    {
                        Point start = chartLayersViewer.CoordinateLayer.CoordToScreen(tag[0]);
                        // A movement of 5 pixels or more on either axis counts as a box drag; for
                        // example, a press at (100,100) and a release at (103,104) counts as a
                        // click.
                        if (Math.Abs(e.X - start.X) >= 5 || Math.Abs(e.Y - start.Y) >= 5)
                        {
                            //计算框选的线
                            Rectangle rect = new Rectangle();
                            rect.X = Math.Min(start.X, e.X);
                            rect.Y = Math.Min(start.Y, e.Y);
                            rect.Width = Math.Abs(e.X - start.X);
                            rect.Height = Math.Abs(e.Y - start.Y);

                            BaseLine[] lines = new BaseLine[0];
                            // A left-to-right drag asks the layer for lines caught by the screen
                            // rectangle, while a right-to-left drag is tested in map coordinates
                            // against the two stored anchor points.
                            if (start.X < e.X)
                            {
                                lines = planLineLayer.CatchBaseLines(rect);
                            }
                            else if (tag.Count >= 2)
                            {
                                BaseLine[] allLines = planLineLayer.PlanManager.BaseLines;
                                // Closed rectangle in north/east coordinates whose last vertex
                                // repeats the first, built from the opposite corners tag[0] and
                                // tag[1].
                                var area = new[]
                                {
                                    new PointXY(tag[0].dNorth, tag[0].dEast),
                                    new PointXY(tag[0].dNorth, tag[1].dEast),
                                    new PointXY(tag[1].dNorth, tag[1].dEast),
                                    new PointXY(tag[1].dNorth, tag[0].dEast),
                                    new PointXY(tag[0].dNorth, tag[0].dEast)
                                };

                                List<BaseLine> selectedLines = new List<BaseLine>();
                                foreach (var s in allLines)
                                {
                                    for (int x = 0; x < s.BaseLines.Length; x++)
                                    {
                                        // A base line is picked when any entry of its BaseLines
                                        // array passes the polygon test.
                                        if (AreaClip.PtInPolygon(s.BaseLines[x], area))
                                        {
                                            selectedLines.Add(s);
                                        }
                                    }
                                }
                                lines = selectedLines.ToArray();
                            }

                            if (lines.Length != 0)
                            {
                                DeleteToolForm deleteToolForm = new DeleteToolForm();
                                // The delete chooser opens at the release point in screen
                                // coordinates.
                                deleteToolForm.Location = chartLayersViewer.PointToScreen(e.Location);

                                if (deleteToolForm.ShowDialog() == DialogResult.OK)
                                {
                                    // Both delete choices remove each matched line from the plan
                                    // manager and then save the plan once.
                                    if (deleteToolForm.ToolResult == DeleteToolForm.DeleteToolResult.DeletePlanLine)
                                    {
                                        foreach (var s in lines)
                                        {
                                            planLineLayer.PlanManager.Remove(s);
                                        }
                                        planLineLayer.PlanManager.Save();
                                    }
                                    else if (deleteToolForm.ToolResult == DeleteToolForm.DeleteToolResult.DeleteAll)
                                    {
                                        foreach (var s in lines)
                                        {
                                            planLineLayer.PlanManager.Remove(s);
                                        }
                                        planLineLayer.PlanManager.Save();
                                    }
                                }

                                // The modal dialog can outlive the viewer, so the redraw below is
                                // skipped once the viewer has been disposed.
                                if (chartLayersViewer.IsDisposed)
                                    return;

                                // Matched lines are deselected whether or not anything was
                                // deleted, so a cancelled box leaves no highlight.
                                foreach (var s in lines)
                                {
                                    s.Selected = false;
                                }
                                planLineLayer.Redraw();
                                chartLayersViewer.Invalidate();
                            }
                        }
                        else
                        {
                            BaseLine[] lines = new BaseLine[0];
                            // A short click selects by hit-testing at the cursor; nothing happens
                            // if no line is caught or the edit mode is neither LineObject nor
                            // Line.
                            if (planLineLayer.CatchBaseLines(e.Location, ref lines))
                            {
                                if (EditMode1 == EditMode.LineObject)
                                {
                                    LineObjectSelectOperation(e.Location, lines);
                                }
                                else if (EditMode1 == EditMode.Line)
                                {
                                    LineSelectOperation(e.Location, lines);
                                }
                            }
                        }
                    }

                    // Clearing the anchors ends the drag, so the next press starts a new
                    // selection.
                    chartLayersViewer.CursorLayer.Tag = null;
                    chartLayersViewer.Refresh();
                }
                else if (chartLayersViewer.CurrentOperation == Operation.SelectedBaseLine)
                {
                    if (editBaseLine != null)
                    {
                        // In SelectedBaseLine mode the release is forwarded in map coordinates to
                        // the line chosen by LineObjectSelectOperation.
                        editBaseLine.MouseUpS(pt);
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void chartLayersViewer_MouseWheel(object sender, MouseEventArgs e)
        {
            // Throttles bound recalculation: with a limit of 4 the product passes 1000 only after
            // more than 250 ms since the last update, so a higher limit allows more frequent
            // updates.
            if (this.chartLayersViewer.MouseWheelFrequencyLimit * (Environment.TickCount - TimeFlag) > 1000)
            {
                GetPlottingAreaBounds();
                TimeFlag = Environment.TickCount;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LineSelectOperation(Point pt, BaseLine[] lines)
        {
            SurveyLib.Line catchLine = null;

            foreach (var line in lines)
            {
                // Each candidate gets the coordinate layer only for the hit test; the line that is
                // hit keeps it, and the others have it reset to null.
                line.coordLayer = chartLayersViewer.CoordinateLayer;
                catchLine = line.SelectLineFromPoint(pt);
                if (catchLine != null)
                {
                    editBaseLine = line;
                    editBaseLine.Selected = false;
                    break;
                }
                line.coordLayer = null;
            }

            // When no candidate contains the point, editBaseLine and catchPlanLine stay as they
            // were.
            if (catchLine == null)
                return;

            // The existing caught line is kept when it has the same totalNum, so only a different
            // line replaces it.
            if (catchPlanLine == null || catchPlanLine.totalNum != catchLine.totalNum)
            {
                catchPlanLine = catchLine;
            }

            UpdateCatchLine();
            // Must run after catchPlanLine is assigned, because it writes the line width into it.
            GetCatchLineWidth(editBaseLine);

            CatchLineEditForm catchLineEditForm = new CatchLineEditForm(editBaseLine, catchPlanLine);
            try
            {
                catchLineEditForm.StartPosition = FormStartPosition.CenterParent;
                catchLineEditForm.Owner = this;
                catchLineEditForm.ShowDialog();
            }
            finally
            {
                catchLineEditForm?.Dispose();
            }

            chartLayersViewer.Update();
            // The plan is saved after the modal editor closes, whether or not the user changed
            // anything.
            planLineLayer.PlanManager.Save();
            planLineLayer.Redraw();
            chartLayersViewer.Invalidate();
        }

        /// <summary>
        /// Copies a simplification width into catchPlanLine chosen by lineType: 4 reads the
        /// parallel parameters, 2 or 5 read the cross parameters, and any other type reads the base
        /// line's own width, with the int cast dropping any fraction.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetCatchLineWidth(BaseLine baseline)
        {
            //获得正在采集的线的化简线宽
            if (baseline.lineType == 4)
            {
                //如果是主测线的平行辅助线就获得平移值并其为化简线宽
                PlanLine.FunctionClass.ParrCrossBaseLine ParrCrossBaseLine = baseline as PlanLine.FunctionClass.ParrCrossBaseLine;
                // The as-cast gives null if a type-4 line is not a ParrCrossBaseLine.
                catchPlanLine.LineWidth = (int)ParrCrossBaseLine.ParallPar.LineWidth;
                return;
            }
            else if (baseline.lineType == 2 || baseline.lineType == 5)
            {
                //如果是主测线的垂直辅助线就取垂直间距设置值为化简线宽
                PlanLine.FunctionClass.ParrCrossBaseLine ParrCrossBaseLine = baseline as PlanLine.FunctionClass.ParrCrossBaseLine;
                catchPlanLine.LineWidth = (int)ParrCrossBaseLine.CrossPar.LineWidth;

                return;
            }
            else
            {
                //除此以外，就获得Line类型里的化简线宽即可
                catchPlanLine.LineWidth = (int)baseline.LineWidth;
                return;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LineObjectSelectOperation(Point pt, BaseLine[] lines)
        {
            // A single candidate is taken directly, and two or more open a chooser at the click
            // position.
            if (lines.Length == 1)
            {
                editBaseLine = lines[0];
            }
            else
            {
                //弹出测线选择对话框
                PlanLine.Controls.SelectLineForm selectLineForm = new PlanLine.Controls.SelectLineForm(lines);
                try
                {
                    selectLineForm.StartPosition = FormStartPosition.Manual;
                    selectLineForm.Location = chartLayersViewer.PointToScreen(pt);
                    if (selectLineForm.ShowDialog() == DialogResult.OK)
                    {
                        int index = selectLineForm.choosedIndex;
                        // choosedIndex indexes the same lines array that was passed to the
                        // chooser.
                        editBaseLine = lines[index];
                    }
                    else
                    {
                        // A cancelled chooser picks no line, so none is selected or moved.
                        return;
                    }
                }
                finally
                {
                    selectLineForm?.Dispose();
                }
            }
            if (editBaseLine == null)
                return;

            // Selecting the line and giving it the coordinate layer prepares it for the MouseUpS
            // calls that SelectedBaseLine mode routes to it.
            editBaseLine.Selected = true;
            editBaseLine.coordLayer = chartLayersViewer.CoordinateLayer;
            chartLayersViewer.CurrentOperation = Operation.SelectedBaseLine;
            chartLayersViewer.Update();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void lineSet_DataChangeEventHander(BaseLine baseline)
        {
            if (planLineLayer == null)
                return;
            // Reacts only when the changed base line is the container of the line being collected.
            if (catchPlanLine == null || catchPlanLine.Container != baseline)
                return;

            // The line is fetched again by addNum and cloned, and it becomes null when the base
            // line no longer yields it; the layer is then given the same reference.
            var line = baseline.CatchLine(catchPlanLine.addNum);
            this.catchPlanLine = line == null ? null : (SurveyLib.Line)(line.Clone());

            planLineLayer.CatchPlanLine = catchPlanLine;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LineEditForm2_FormClosed(object sender, EventArgs e)
        {
            // Closing the line editor ends SelectedBaseLine mode, so mouse releases go back to
            // selection.
            chartLayersViewer.CurrentOperation = Operation.SelectPoint;
        }

        /// <summary>
        /// 窗口关闭后将planDrawform赋为null
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void planDrawform_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Dropping the reference lets other code tell that the drawing form is no longer open.
            planDrawform = null;
        }
    }
}
