/*
 * Overrides the base survey form's hooks for window lifetime, layer cursor and mouse events, mark
 * and plan-line data updates, and panel visibility. Closing detaches the map layer's redraw
 * handler and disposes cursors, and resizing re-lays out the components. Most layer event
 * overrides pass straight to the base class, while a few are left empty so those events do nothing
 * on this form. Data updates go to the form's mark manager, mark layer and plan-line manager. Each
 * visibility property reads the form's own control and sets through the base class, and all but
 * the device status panel then call RemoveAllObjectForDelete.
 */
#region using

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Survey;
using Survey.Controls;

using Collector;
using ControlLib;
using HCollector.Controls;
using MapImport;
using PlanLine;
using SingleSurvey.Controls;

using SurveyLib;
using SingleSurveyLib;


#endregion

namespace SingleSurvey
{
    public partial class SurveyMainForm : Survey.BaseForm
    {
        #region 窗体函数

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            
            base.OnClosing(e);
        }

        public override void Close()
        {
            base.Close();
        }

        protected override void OnClosed(EventArgs e)
        {
            // Removes the handler for mapLayer's redraw event so that the layer no longer calls
            // mapLayer_RedrawEvent on this form once it has closed.
            mapLayer.RedrawEvent -= new LayerViewer.Redraw(mapLayer_RedrawEvent);

            DisposeCursors();

            base.OnClosed(e);
        }

        public override bool IsShowStatusForm
        {
            get
            {
                // The base getter is still evaluated as the left operand, but the result is always
                // false, so this form never reports that a status form should be shown.
                return base.IsShowStatusForm && false;
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            // Layout is redone before base.OnSizeChanged raises the SizeChanged event, so
            // subscribers see the components already placed for the new size.
            RelayoutComponents();

            base.OnSizeChanged(e);
        }

        #endregion

        #region 计量添加标点

        protected override void MeasureLayer_CursorRedraw()
        {
            // Takes the pick colour from the measure layer's current cursor colour in place of the
            // base behaviour.
            SetPickColor(measureLayer.CursorColor);
        }

        protected override void LineDrawLayer_CursorRedraw()
        {
            base.LineDrawLayer_CursorRedraw();
        }

        protected override void LineEditLayer_CursorRedraw()
        {
            base.LineEditLayer_CursorRedraw();
        }

        protected override void markDrawLayer_CursorRedraw()
        {
            base.markDrawLayer_CursorRedraw();
        }

        protected override void markEditLayer_CursorRedraw()
        {
            base.markEditLayer_CursorRedraw();
        }
        protected override void MarkLayer_CursorRedraw_Delete()
        {
            base.MarkLayer_CursorRedraw_Delete();
        }

        /// <summary>
        /// Left empty and without a base call, so mouse movement over the measure layer causes no
        /// action on this form.
        /// </summary>
        protected override void MeasureLayer_MouseMove(Collector.PointXY Point)
        {
        }

        /// <summary>
        /// Left empty like the measure layer handler, so mouse movement while drawing a line is
        /// ignored here.
        /// </summary>
        protected override void LineDrawLayer_MouseMove(PointXY Point)
        {
        }

        protected override void markDrawLayer_MouseMove(PointXY Point)
        {
            base.markDrawLayer_MouseMove(Point);
        }

        protected override void markEditLayer_MouseMove(PointXY Point)
        {
            base.markEditLayer_MouseMove(Point);
        }

        protected override void MarkLayer_MouseMove_Delete(PointXY Point)
        {
            base.MarkLayer_MouseMove_Delete(Point);
        }

        protected override void CursorMoveTo(SurveyLib.PointPlan move_point)
        {
            base.CursorMoveTo(move_point);
        }

        protected override void MeasureLayer_MouseDown(Collector.PointXY MouseXY)
        {
            base.MeasureLayer_MouseDown(MouseXY);
        }

        protected override void LineDrawLayer_MouseDown(Collector.PointXY MouseXY)
        {
            base.LineDrawLayer_MouseDown(MouseXY);
        }

        protected override void markDrawLayer_MouseDown(PointXY PointXY)
        {
            base.markDrawLayer_MouseDown(PointXY);
        }

        protected override void markEditLayer_MouseDown(PointXY PointXY)
        {
            base.markEditLayer_MouseDown(PointXY);
        }

        protected override void MarkLayer_MouseDown_Delete(PointXY MouseXY)
        {
            base.MarkLayer_MouseDown_Delete(MouseXY);
        }

        protected override void MeasureLayer_MouseDoubleClick()
        {
            base.MeasureLayer_MouseDoubleClick();
        }

        protected override void LineDrawLayer_MouseDoubleClick()
        {
            base.LineDrawLayer_MouseDoubleClick();
        }

        protected override void markDrawLayer_MouseDoubleClick(Collector.PointXY PointXY)
        {
            base.markDrawLayer_MouseDoubleClick(PointXY);
        }

        /// <summary>
        /// Empty override, so the viewer cursor is not updated by this form.
        /// </summary>
        protected override void UpdateViewerCursor()
        {
        }


        #endregion

        #region 数据更新

        /// <summary>
        /// AddMarks returns null on failure, which is reported as false. Otherwise only the first
        /// returned mark is used: the layer selects it by its coordinate and takes its display
        /// flag.
        /// </summary>
        protected override bool AddMark(MarkProperty markproperty, SurveyLib.PointPlan move_point)
        {
            SurveyLib.Mark[] addmarks = AddMarks(markproperty, move_point);
            if (addmarks == null) return false;

            markLayer.SelectMark(addmarks[0].Coord);
            markLayer.Mark_IsDisplay = addmarks[0].IsDisplay;

            return true;
        }

        protected override bool PlanLineManagerRemove(BaseLine _line)
        {
            // Returns true without checking any result from plManager.Remove.
            plManager.Remove(_line as BaseLine);
            return true;
        }

        protected override bool PlanLineManagerSaveLines()
        {
            return plManager.Save();
        }

        protected override void TransformMapTranslate(int index)
        {
            base.TransformMapTranslate(index);
        }

        /// <summary>
        /// Deletes the mark from the manager's stored data first and then from the drawn mark
        /// layer, so both hold the same set of marks.
        /// </summary>
        protected override void Remove(Mark select_mark)
        {
            markManager.DeleteMarks(new Mark[] { select_mark });
            markLayer.Remove(select_mark);
        }

        protected override bool MarkManagerDeleteMarks(SurveyLib.Mark[] marks)
        {
            return markManager.DeleteMarks(marks);
        }

        protected override void MarkManager_Save()
        {
            markManager.Save();
        }

        protected override SurveyLib.Mark MarkLayerSelect(PointXY xy)
        {
            return markLayer.SelectMark(xy);
        }

        protected override void MarkLayer_Modify()
        {
            markLayer.Modify();
        }

        protected override bool ModifyMarkData(PointXY aPointXY, MarkProperty aMarkProperty, string m_bl, int nAntennaHigh)
        {
            // Passes the map layer's current background map together with the point, property,
            // m_bl text and antenna height.
            return markManager.ModifyMarkData(aPointXY, aMarkProperty, m_bl, nAntennaHigh, mapLayer.BackGroundMap);
        }

        protected override bool ModifyNMarkData(Mark mark)
        {
            // Uses the mark's own MarkData, unlike the overload above that builds the change from
            // separate values.
            return markManager.ModifyMarkData(mark.MarkData);
        }
        #endregion

        #region DockPanel 根据状态显示/隐藏

        /// <summary>
        /// Each visibility getter reads the form's own control, while the setter lets the base
        /// class change the state.
        /// </summary>
        protected override bool MeasuerLayerVisible
        {
            get
            {
                return measureLayer.Visible;
            }
            set
            {
                base.MeasuerLayerVisible = value;

                // Called after the base setter on every assignment, whether the panel is shown or
                // hidden, so any objects held for deletion are cleared whenever panels switch.
                RemoveAllObjectForDelete();
            }
        }

        protected override bool MarkDrawLayerVisible
        {
            get
            {
                return markDrawController.Visible;
            }
            set
            {
                base.MarkDrawLayerVisible = value;

                RemoveAllObjectForDelete();
            }
        }

        protected override bool LineDrawLayerVisible
        {
            get
            {
                return lineDrawController.Visible;
            }
            set
            {
                base.LineDrawLayerVisible = value;

                RemoveAllObjectForDelete();
            }
        }

        public override bool LineEditLayerVisible
        {
            get
            {

                return lineEditController.Visible;
            }
            set
            {
                base.LineEditLayerVisible = value;

                RemoveAllObjectForDelete();
            }
        }

        public override bool MarkEditLayerVisible
        {
            get
            {
                return markEditController.Visible;
            }
            set
            {
                base.MarkEditLayerVisible = value;

                RemoveAllObjectForDelete();
            }
        }

        protected override bool DeviceStatusDockContainerVisible
        {
            get
            {
                return deviceStatusDockContainer.Visible;
            }
            set
            {
                // Unlike the layer and editor panels, changing device status visibility does not
                // call RemoveAllObjectForDelete.
                base.DeviceStatusDockContainerVisible = value;
            }
        }

        #endregion

        


    }
}
