using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using HCollector;
using HCollector.DataSturct;
using WeifenLuo.WinFormsUI.Docking;
using Collector;
using SurveyLib;
using SingleSurvey.Properties;
using System.Drawing.Drawing2D;
using Crom.Controls.Docking;
using HCameraFuction;
using Crom.Controls;
using SingleSurveyLib;
using DeviceDriver;
using System.Runtime.CompilerServices;
using Survey;

namespace SingleSurvey
{
    public partial class SurveyMainForm : BaseForm
    {
        #region 关闭和初始化

        protected override void OnClosing(CancelEventArgs e)
        {
            // Confirmation is only asked while a single-beam survey is recording. Answering No
            // cancels the close before any shutdown work starts.
            if (SurveyInfo.Recording && IsSingleSurvey)
            {
                if (MessageBox.Show(
                    Resources.EnsureQuit, Resources.Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) ==
                    DialogResult.No)
                {
                    e.Cancel = true;
                }
            }
            // CanCloseForm is only consulted if the user has not already cancelled. Any veto stops
            // all of the saving and shutdown below.
            if (!e.Cancel && !CloseCurrentToolForm())
            {
                e.Cancel = true;
            }
            if (!e.Cancel)
            {
                //保存地图显示状态
                HiMaxSys.CurrentDisplayConfig.SaveParam();
                surveyLineLayer.Tag = true;
                // Recording is cleared before the line manager is closed and the ports are shut,
                // so nothing keeps writing to them during teardown.
                SurveyInfo.Recording = false;

                SingleSurveyLib.SingleSurveyLineManager lineManager = (SingleSurveyLib.SingleSurveyLineManager)surveyLineManager;
                lineManager.FlushBuffer();

                ClosePortList();
                // Handlers are detached before disposal so theme or sounder events raised during
                // shutdown do not reach a form that is closing.
                ThemeChange -= new MyOwn(ThemeSet);
                (SurveyInfo as SingleSurveyInfo).SingleSounderChanged -= new EventHandler(DrawSounderStatus);
                HiMaxSys.ProjectTask.SaveParam(HiMaxSys.CurrentProjectPath);
                // Disposal comes last because Close on the same manager and SaveCurrentIni run
                // earlier in this sequence.
                surveyLineManager.Dispose();
            }
            // The base handler runs on every path, whether the close was cancelled or not.
            base.OnClosing(e);
        }

        private void CloseOtherForm()
        {
            if (this.alertInfo != null)
            {
                this.alertInfo.Close();
                this.alertInfo = null;
            }
            if (this.cameraPreview != null)
            {
                this.cameraPreview.Close();
                this.cameraPreview = null;
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            if (this.statusForm != null)
            {
                // The status form's theme handler is removed before the form is closed, so theme
                // changes never call into a closed form.
                ThemeChange -= new MyOwn(statusForm.SetTheme);
                this.statusForm.Close();
                this.statusForm = null;
            }
            if (chartLayersViewer != null)
            {
                chartLayersViewer.RedrawEvent -= chartLayersViewer_RedrawEvent;
            }
            if (null != this.surveyInit)
            {
                try
                {
                    // Abort may throw if the thread has already finished or was never started. The
                    // error is ignored so the rest of the close still runs.
                    this.surveyInit.Abort();
                }
                catch
                {
                }
            }
            this.CloseOtherForm();
            base.OnClosed(e);
        }
        #endregion

        #region 各种事件重载

        protected override void OnSizeChanged(EventArgs e)
        {
            // The tool form width is only recorded while it is docked, taken as the window width
            // minus the status form width.
            if (IsToolFormDocked())
            {
                if (statusForm != null)
                    currentToolFormWidth = this.Width - statusForm.Width;
            }
            base.OnSizeChanged(e);
        }
        #endregion

        #region ChartLayersViewer

        #region 事件

        /// <summary>
        /// 图层显示控制器显示范围全图
        /// </summary>
        protected void toolStripButtonZoomAll_Click(object sender, EventArgs e)
        {
            // selfRect starts empty and grows with the extent of each visible, non-empty layer.
            // Hidden layers do not affect the fit.
            AreaRect selfRect = new AreaRect();
            AreaRect tempRect = new AreaRect();

            if (planLineLayer != null && planLineLayer.CanShow)
            {
                tempRect = planLineLayer.PlanManager.AllView;
                if (!tempRect.IsEmpty)
                    selfRect = finalAreaRect(selfRect, tempRect);
            }

            if (proMapLayer != null && proMapLayer.CanShow)
            {
                tempRect = proMapLayer.ProMapLayerData.CoordRect;
                if (!tempRect.IsEmpty)
                    selfRect = finalAreaRect(selfRect, tempRect);
            }

            if (surveyLineLayer != null && surveyLineLayer.CanShow)
            {
                tempRect = (surveyLineManager as SingleSurveyLineManager).TotalRect;
                if (!tempRect.IsEmpty)
                    selfRect = finalAreaRect(selfRect, tempRect);
            }

            if (markLayer != null && markLayer.CanShow)
            {
                tempRect = markLayer.GetAreaRect();
                if (!tempRect.IsEmpty)
                    selfRect = finalAreaRect(selfRect, tempRect);
            }

            // If no visible layer has any extent, the current view is left unchanged instead of
            // zooming to an empty rectangle.
            if (selfRect.IsEmpty)
                return;

            chartLayersViewer.ZoomView(selfRect);
        }

        /// <summary>
        /// Returns the union of two map rectangles, taking the larger east and north and the
        /// smaller west and south. An empty rectangle on either side is skipped, so union(empty, R)
        /// gives R. Example: E10 N20 W0 S5 with E15 N18 W3 S-2 gives E15 N20 W0 S-2.
        /// </summary>
        private AreaRect finalAreaRect(AreaRect rect1, AreaRect rect2)
        {
            AreaRect finalRect = new AreaRect();

            if (rect2.IsEmpty)
                return finalRect;

            if (rect1.IsEmpty)
                return finalRect = rect2;

            finalRect.ToEast = rect1.ToEast > rect2.ToEast ? rect1.ToEast : rect2.ToEast;
            finalRect.ToNorth = rect1.ToNorth > rect2.ToNorth ? rect1.ToNorth : rect2.ToNorth;
            finalRect.ToWest = rect1.ToWest < rect2.ToWest ? rect1.ToWest : rect2.ToWest;
            finalRect.ToSouth = rect1.ToSouth < rect2.ToSouth ? rect1.ToSouth : rect2.ToSouth;

            return finalRect;
        }

        /// <summary>
        /// GPS升降高度改变时触发的事件
        /// </summary>
        protected void CoordinateLayer_ScaleChanged(object sender, EventArgs e)
        {
            //更改控制器上显示的数据
            if (statusForm != null)
                statusForm.ShowLayerScale = chartLayersViewer.CoordinateLayer.CurrentScale;
        }

        protected void CursorLayer_RedrawEvent(object sender, EventArgs e)
        {
            if (chartLayersViewer.CurrentOperation == Operation.PlanLine)
            {
                LineDrawLayer_CursorRedraw();
            }
            else if (chartLayersViewer.CurrentOperation == Operation.Measure1)
            {
                MeasureLayer_CursorRedraw();
            }
#if OTHER_MAP_ENGINE // no code sets these operations; their handlers (polygon drawing, split, point change, merge, map centre) belong to another map engine
            else if (chartLayersViewer.CurrentOperation == Operation.DrawPolygon)
            {
                DrawPolygon_CursorRedraw();
            }
            else if (chartLayersViewer.CurrentOperation == Operation.SplitPolygon)
            {
                SplitPolygon_CursorRedraw();
            }
            else if (chartLayersViewer.CurrentOperation == Operation.ChangePoint)
            {
                ChangePoint_CursorRedraw();
            }
            else if (chartLayersViewer.CurrentOperation == Operation.MergePolygn)
            {
                MergePolygon_CursorRedraw();
            }
            else if (chartLayersViewer.CurrentOperation == Operation.SetMapCenter)
            {
                SetMapCenter_CursorRedraw();
            }
#endif
            else if (chartLayersViewer.CurrentOperation == Operation.LineLayouting)
            {
                LineLayoutLayer_CursorRedraw();
            }
        }

        private void chartLayersViewer_MouseMove(object sender, MouseEventArgs e)
        {
            // Moves of less than 3 pixels on both axes from the last handled point are ignored,
            // which cuts redraw work. The reference point only advances on a handled move, so slow
            // drift still gets through once it adds up to 3 pixels.
            if ((Math.Abs(lastMouseMovePoint.X - e.X) < 3) &&
                (Math.Abs(lastMouseMovePoint.Y - e.Y) < 3))
                return;
            // Events are also dropped unless at least 25 ms have passed since the last handled
            // move. Math.Abs keeps the check working when Environment.TickCount wraps from
            // positive to negative after about 24.9 days of uptime.
            if (Math.Abs(Environment.TickCount - lastMouseMoveTick) < 25)
                return;

            PointXY coord = chartLayersViewer.CoordinateLayer.ScreenToCoord(e.Location);

            if (chartLayersViewer.CurrentOperation == Operation.PlanLine)
            {
                ChartLayer cursorLayer = chartLayersViewer.CursorLayer;
                if (cursorLayer.Tag != null)
                {
                    List<PointXY> temps = cursorLayer.Tag as List<PointXY>;

                    // The cursor layer's Tag holds the rubber-band points of the plan line being
                    // drawn. With no point placed, nothing follows the mouse. With one fixed
                    // point, a trailing point is appended. After that the last point is moved to
                    // the cursor, so the list always ends with exactly one floating point.
                    switch (temps.Count)
                    {
                        case 0:
                            break;

                        case 1:
                            temps.Add(coord);
                            chartLayersViewer.UpdateCursorLayerToScreen();
                            break;

                        default:
                            temps[temps.Count - 1] = coord;
                            chartLayersViewer.UpdateCursorLayerToScreen();
                            break;
                    }
                }
            }
            else if (chartLayersViewer.CurrentOperation == Operation.Measure1)
            {
                MeasureLayer_MouseMove(coord);
            }
#if OTHER_MAP_ENGINE // no code sets these operations; their handlers (polygon drawing, split, point change, merge, map centre) belong to another map engine
            else if (chartLayersViewer.CurrentOperation == Operation.DrawPolygon)
            {
                DrawPolygonProcessing(coord);
            }
            else if (chartLayersViewer.CurrentOperation == Operation.SplitPolygon)
            {
                // The rubber-band edit line is only shown while the cursor is on the base line
                // being split.
                if (editBaseLine != null && editBaseLine.ContainsFix(coord))
                {
                    //显示橡皮筋效果
                    (planLineLayer as PLManager).SetEditLine(editBaseLine);
                    chartLayersViewer.Redraw();
                }
            }
            else if (chartLayersViewer.CurrentOperation == Operation.ChangePoint)
            {
                ChangePointProcessing(coord);
            }
            else if (chartLayersViewer.CurrentOperation == Operation.MergePolygn)
            {
                // Merge and map-centre updates only run while the left button is held, which makes
                // them drag operations.
                if (e.Button == MouseButtons.Left)
                    MergePolygonProcessing(coord);
            }
            else if (chartLayersViewer.CurrentOperation == Operation.SetMapCenter)
            {
                if (e.Button == MouseButtons.Left)
                    SetMapCenterProcessing(coord);
            }
#endif
            else if (chartLayersViewer.CurrentOperation == Operation.LineLayouting)
            {
                LineLayoutLayer_MouseMove(coord);
            }

            UpdateCursorCoord(coord);
            // The tick and point are only updated here, after a move has been handled. A move that
            // returns early therefore never resets the throttle.
            lastMouseMoveTick = Environment.TickCount;
            lastMouseMovePoint = e.Location;
        }

        private void chartLayersViewer_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Only a left double-click finishes measuring or drawing a polygon, or commits a point
            // change.
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            if (chartLayersViewer.CurrentOperation == Operation.Measure1)
            {
                MeasureLayer_MouseDoubleClick();
            }
#if OTHER_MAP_ENGINE // no code sets these operations; their handlers (polygon drawing, split, point change, merge, map centre) belong to another map engine
            else if (chartLayersViewer.CurrentOperation == Operation.DrawPolygon)
            {
                DrawPolygonFinished();
            }
            else if (chartLayersViewer.CurrentOperation == Operation.ChangePoint)
            {
                PointXY coord = chartLayersViewer.CoordinateLayer.ScreenToCoord(e.Location);
                ChangePointProcessingAfterLoad(coord);
            }
#endif
        }
        #endregion

        #endregion
    }
}
