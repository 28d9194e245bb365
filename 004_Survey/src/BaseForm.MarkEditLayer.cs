/*
 * Lets the user edit one mark (editMark) on a separate overlay layer of chartLayersViewer.
 * MarkEditLayer_Init replaces any old overlay with a new compatible layer whose redraw handler
 * draws editMark as selected. If a mark is already set, it also opens a tool form chosen by the
 * mark's type and listens for viewer cursor changes. The tool form's OperationChanged event, the
 * cursor-change handler and ToolFormEvent all act on the operation the form has selected.
 * MarkEditLayer_Dispose shows the mark normally again, trims surplus curve points, removes the
 * overlay, unhooks the cursor handler and disposes the tool forms.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace Survey
{
    public partial class BaseForm : DockContent
    {
        #region 标识符编辑

        #region 创建标识层

        /// <summary>
        /// Any earlier overlay is removed from the viewer and disposed first, so calling this again
        /// replaces the layer instead of stacking a second one.
        /// </summary>
        protected void MarkEditLayer_Init()
        {
            if (markEditLayer != null)
            {
                chartLayersViewer.RemoveLayer(markEditLayer);
                markEditLayer.Dispose();
                markEditLayer = null;
            }

            markEditLayer =
                chartLayersViewer.CreateCompatibleLayer();
            // Without this handler the new layer would stay empty, because editMark is drawn only
            // when the layer raises RedrawEvent.
            markEditLayer.RedrawEvent += new EventHandler(markEditLayer_RedrawEvent);
            // The layer is reset before AddLayer and the first Redraw, so the first draw starts
            // from a reset state.
            MarkLayer_Reset();
            chartLayersViewer.AddLayer(markEditLayer);
            // Clears whatever object the cursor layer had tagged, so no earlier selection survives
            // into the new edit session.
            chartLayersViewer.
            CursorLayer.Tag = null;
            markEditLayer.Redraw();
            chartLayersViewer.Refresh();

            // editMark must be assigned before this call; otherwise no tool form opens and the
            // cursor handler is not attached.
            if (editMark != null)
            {
                SetToolForm();
                ViewerCursorChanged += new EventHandler(Mark_ViewerCursorChanged);
            }
        }
        #endregion
        #region 释放标识层
        /// <summary>
        /// Does nothing to the layer when no overlay exists, but still disposes any open tool form.
        /// </summary>
        protected void MarkEditLayer_Dispose()
        {
            if (markEditLayer != null)
            {
                if (editMark != null)
                {
                    // Undoes the flags set by markEditLayer_RedrawEvent, which leaves IsDisplay
                    // false while the overlay is drawing the mark.
                    editMark.IsDisplay = true;
                    editMark.IsSeleted = false;

                    if (editMark is SurveyLib.MarkLine)
                    {
                        SurveyLib.MarkLine line = (SurveyLib.MarkLine)editMark;
                        // Only curve lines are trimmed, so their stored point count ends as a
                        // multiple of three plus one.
                        if (line.ShapeType == SurveyLib.MarkLineShape.Curve)
                            CutCurveLine(ref line);
                    }

                    // The mark stayed in MarkLayerData throughout the edit (only hidden), so it is
                    // kept there and the mark layer redrawn to show it again.
                    markLayer.Redraw();
                }

                chartLayersViewer.RemoveLayer(markEditLayer);
                markEditLayer.Dispose();
                markEditLayer = null;

                editMark = null;

                chartLayersViewer.CursorLayer.Clear();
                chartLayersViewer.
                CursorLayer.Tag = null;
                chartLayersViewer.Refresh();

                // Removing works with a new delegate because delegates compare equal when their
                // target and method match.
                ViewerCursorChanged -= new EventHandler(Mark_ViewerCursorChanged);
            }

            if (markToolForm != null)
            {
                markToolForm.Dispose();
            }

            if (currentToolForm != null)
            {
                // The exact type is compared, so a form of a type derived from MarkForm is not
                // disposed here.
                if (currentToolForm.GetType() == typeof(Survey.Controls.MarkForm))
                {
                    ((Survey.Controls.MarkForm)currentToolForm).Dispose();
                }
            }
        }
        #endregion
        #region 曲线去多余节点
        /// <summary>
        /// Removes trailing points until (PointsCount - 1) is divisible by 3. For example, 9 points
        /// give 8 % 3 = 2, so two are removed and 7 remain, and (7 - 1) % 3 = 0. With 0 points, C#
        /// gives -1 % 3 = -1, so the loop does not run.
        /// </summary>
        private void CutCurveLine(ref SurveyLib.MarkLine line)
        {
            int surplus = (line.PointsCount - 1) % 3;
            if (surplus == 0) return;
            for (int i = 0; i < surplus; i++)
            {
                line.RemovePoint(line.PointsCount - 1);//去掉多余节点
            }
        }
        #endregion

        #region 鼠标指针改变回调函数
        /// <summary>
        /// Puts the edit cursor back whenever the viewer's cursor changes in EditMark mode. Cursor
        /// slots 11, 12 and 13 match the Select, DeletePoint and SetPoint operations, the same as
        /// in toolForm_OperationChanged. Any other operation leaves the cursor as it is.
        /// </summary>
        private void Mark_ViewerCursorChanged(Object sender, EventArgs e)
        {
            if (chartLayersViewer.CurrentOperation != Collector.Operation.EditMark)
                return;

            if (markToolForm == null)
                return;

            if (markToolForm.SelectedOperation == Survey.Controls.MarkToolForm.Operation.Select)
            {
                chartLayersViewer.Cursor = chartViewerCursor[11];
                toolStripStatusLabelTip.Text = ConstResource.Info.ChooseOper;
                return;
            }

            if (markToolForm.SelectedOperation == Survey.Controls.MarkToolForm.Operation.DeletePoint)
            {
                chartLayersViewer.Cursor = chartViewerCursor[12];
                toolStripStatusLabelTip.Text = ConstResource.Info.ChoosePointToDeleteIt;
                return;
            }

            if (markToolForm.SelectedOperation ==
                Survey.Controls.MarkToolForm.Operation.SetPoint)
            {
                chartLayersViewer.Cursor = chartViewerCursor[13];

                toolStripStatusLabelTip.Text = ConstResource.Info.ChoosePointPosition;
            }
        }
        #endregion
        #region 标识层发生变化时调用函数
        /// <summary>
        /// Draws the mark as selected onto the overlay's device context, in viewer coordinates.
        /// Afterwards IsDisplay is set back to false, so the mark is shown on the overlay and not
        /// by its normal display flag.
        /// </summary>
        private void markEditLayer_RedrawEvent(object sender, EventArgs e)
        {
            if (editMark != null)
            {
                editMark.IsSeleted = true;
                editMark.IsDisplay = true;
                editMark.Draw(markEditLayer.Hdc, chartLayersViewer.CoordinateLayer);
                editMark.IsDisplay = false;
                markEditLayer.ReOverDraw = false;
            }
        }
        #endregion

        /// <summary>
        /// After the tool form closes, markToolForm is null, so ToolFormEvent,
        /// Mark_ViewerCursorChanged and toolForm_OperationChanged all return early.
        /// </summary>
        private void toolForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            chartLayersViewer.CurrentOperation = Collector.Operation.None;
            markToolForm = null;
        }

        #region 对工具栏操作进行响应
        /// <summary>
        /// 对工具栏操作进行响应
        /// </summary>
        private void ToolFormEvent()
        {
            // Both the mark and its tool form are needed, because the operation is read from the
            // form and the edit is applied to the mark.
            if (editMark == null) return;
            if (markToolForm == null) return;

            switch (markToolForm.SelectedOperation)
            {
                // MovePoint and Delete do nothing here. Delete is carried out at once in
                // toolForm_OperationChanged.
                case Survey.Controls.MarkToolForm.Operation.MovePoint:
                case Survey.Controls.MarkToolForm.Operation.Delete:
                    break;
                case Survey.Controls.MarkToolForm.Operation.DeletePoint:

                    DeletePointOnLine();

                    break;
                case Survey.Controls.MarkToolForm.Operation.SetPoint:
                    //添加节点

                    SetPointOnMark();

                    break;
                default:
                    break;
            }
        }
        #endregion
        #region 根据标识选择对象类型，选择弹出的工具框
        /// <summary>
        /// 根据标识选择对象类型，设置标识编辑对话框
        /// </summary>
        private void SetToolForm()
        {
            // A point gets the point form. An arc line gets the same CircleToolForm as a circle
            // area, and any other line gets the line form.
            if (editMark is SurveyLib.MarkPoint)
            {
                markToolForm = new Survey.Controls.MarkPointToolForm();
            }
            else if (editMark is SurveyLib.MarkLine)
            {
                if (((SurveyLib.MarkLine)editMark).ShapeType ==
                    SurveyLib.MarkLineShape.Arc)
                {
                    markToolForm = new Survey.Controls.CircleToolForm();
                }
                else
                {
                    markToolForm = new Survey.Controls.MarkLineToolForm();
                }
            }
            else
            {
                // Any mark that is neither a point nor a line is cast to MarkArea, so a polygon
                // area is edited with the same line form as a polyline.
                SurveyLib.MarkAreaShape areaShape =
                    ((SurveyLib.MarkArea)editMark).ShapeType;
                switch (areaShape)
                {
                    case SurveyLib.MarkAreaShape.Polygon:
                        markToolForm = new Survey.Controls.MarkLineToolForm();
                        break;
                    case SurveyLib.MarkAreaShape.Rectangle:
                        markToolForm = new Survey.Controls.RectToolForm();
                        break;
                    case SurveyLib.MarkAreaShape.Circle:
                        markToolForm = new Survey.Controls.CircleToolForm();
                        break;
                    default:
                        break;
                }
            }
            markToolForm.Owner = this;
            // Centres the form horizontally over workArea, 5 pixels below its top, and converts
            // that position to screen coordinates. For example, with Left 0, Width 800 and a form
            // 200 wide, x = 0 + 400 - 100 = 300.
            markToolForm.Location = PointToScreen(new Point(workArea.Left +
                        workArea.Width / 2 - markToolForm.Width / 2,
                        workArea.Top + 5));
            markToolForm.FormClosed +=
                new System.Windows.Forms.FormClosedEventHandler(toolForm_FormClosed);
            markToolForm.OperationChanged +=
                new EventHandler(toolForm_OperationChanged);
            markToolForm.Show();
        }
        #endregion
        #region 对编辑操作类型改变时响应的事件
        /// <summary>
        /// 对编辑操作类型改变时响应的事件
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">事件参数</param>
        private void toolForm_OperationChanged(object sender, EventArgs e)
        {
            if (markToolForm == null) return;

            // 鼠标为删除图标
            if (markToolForm.SelectedOperation ==
                Survey.Controls.MarkToolForm.Operation.Delete)
            {
                if (editMark != null)
                {
                    // The mark is removed from the layer data as soon as Delete is chosen, with no
                    // confirmation. editMark still refers to the deleted mark.
                    markLayer.MarkLayerData.DeleteMark(editMark);
                    markLayer.Redraw();
                    chartLayersViewer.Refresh();
                }
                return;
            }

            // 鼠标为选择图标
            if (markToolForm.SelectedOperation ==
                Survey.Controls.MarkToolForm.Operation.Select)
            {
                chartLayersViewer.Cursor = chartViewerCursor[11];
                toolStripStatusLabelTip.Text = ConstResource.Info.ChooseOper;
                return;
            }

            // 鼠标为删除节点图标
            if (markToolForm.SelectedOperation ==
                Survey.Controls.MarkToolForm.Operation.DeletePoint)
            {
                chartLayersViewer.Cursor = chartViewerCursor[12];
                toolStripStatusLabelTip.Text =
                    (ConstResource.Info.ChoosePointToDeleteIt);
                return;
            }

            // 鼠标为编辑节点图标
            if (markToolForm.SelectedOperation ==
                Survey.Controls.MarkToolForm.Operation.SetPoint)
            {
                chartLayersViewer.Cursor = chartViewerCursor[13];
                toolStripStatusLabelTip.Text =
                    (ConstResource.Info.ChoosePointPosition);
                // For circle and point forms, choosing SetPoint also runs the coordinate setters
                // right away.
                if (markToolForm is Survey.Controls.CircleToolForm)
                {
                    BaseForm_SetCircleCoord();
                }
                if (markToolForm is Survey.Controls.MarkPointToolForm)
                {
                    BaseForm_SetPointCoord();
                }
            }
        }
        #endregion
        #endregion
    }
}
