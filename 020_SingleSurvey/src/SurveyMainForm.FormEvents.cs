using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SurveyLib;
using Crom.Controls;

using Survey;
using Collector;

using Survey.Controls;
using System.Drawing;



using SounderCollection;
using WindowsAPI ;
using SingleSurveyLib;
using SingleSurvey.Controls;
using MapImport;
using System.Media;
using WeifenLuo.WinFormsUI.Docking;
using HCameraFuction;
using PlanLine;
using HCollector.DataSturct;


using QUADATIACore;
using SCollector;
namespace SingleSurvey
{
    public partial class SurveyMainForm : BaseForm
    {
        #region 变量
        #endregion
        #region NMEA
        #endregion
        #region  Event 型
        #region MainForm对象


        #endregion
        #region 实时监测对象

        #region lineObjectEvents
        #region 公共对象
        int lastMinScree = int.MaxValue;

        #endregion
  
        /// <summary>
        /// Picks the line to edit from those under the clicked point: none clears the choice, one
        /// is taken directly, and several open a chooser placed at the click in screen coordinates.
        /// </summary>
        void LineObjectSelectOperation(Point pt, BaseLine[] lines)
        {
            if (lines.Length == 0)
            {
                editBaseLine = null;
            }
            else if (lines.Length == 1)
            {
                editBaseLine = lines[0];
            }
            else
            {
                using (PlanLine.Controls.SelectLineForm sForm=new PlanLine.Controls.SelectLineForm(lines))
                {
                    sForm.StartPosition = FormStartPosition.Manual;
                    sForm.Location = chartLayersViewer.PointToScreen(pt);
                    if (sForm.ShowDialog() == DialogResult.OK)
                    {
                        editBaseLine = lines[sForm.choosedIndex];
                    }
                }
            }

            // When nothing is picked or the chooser is cancelled, the current selection and
            // operation stay as they were.
            if (editBaseLine == null)
                return;
            // Only one line is selected at a time; the edit mode is set before the line is marked
            // selected.
            foreach (BaseLine selected in planLineLayer.PlanManager.BaseLines) selected.Selected = false;
            editBaseLine.coordLayer = chartLayersViewer.CoordinateLayer;
            chartLayersViewer.CurrentOperation = Collector.Operation.LineObjectEdit;
            editBaseLine.Selected = true;
        }
        #endregion
        /// <summary>
        /// Keeps the captured plan line in step with changes to its parent line set.
        /// </summary>
        protected void lineSet_DataChangeEventHander(BaseLine baseline)
        {
            if (planLineLayer == null)
                return;

            // Change events can come from another thread; the handler marshals itself onto the UI
            // thread before touching the layer.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<BaseLine>(lineSet_DataChangeEventHander), new object[] { baseline });
                return;
            }

            // Only the container holding the captured line matters. The line is found again by its
            // addNum and cloned, so later edits to the set do not alter the captured copy; if it
            // is gone the capture is cleared.
            if (CatchPlanLine != null && CatchPlanLine.Container == baseline)
            {
                Line line = baseline.CatchLine(CatchPlanLine.addNum);
                CatchPlanLine = line == null ? null : (Line)line.Clone();

                planLineLayer.CatchPlanLine = CatchPlanLine;
            }

        }
        #endregion
        private void planDrawform_FormClosed(object sender, FormClosedEventArgs e)
        {
            planDrawform = null;
        }
        #endregion

        #region 工具组件
        #endregion
        #region 画布中的交互处理
        #endregion
        #region  界面设置   


        #region 界面触发事件
        private void SurveyMainForm_VisibleChanged(object sender, EventArgs e)
        {

            if (statusForm != null)
                statusForm.Visible = this.Visible;
            if (currentToolForm != null)
                currentToolForm.Visible = this.Visible;
        }
        private void SurveyMainForm_Shown(object sender, EventArgs e)
        {


        }
        #endregion
    
#if OTHER_MAP_ENGINE // statusForm_ScaleChangedEvent: uncalled; written against another map engine (BackGroundChartScale, SetChartScale)
        private void statusForm_ScaleChangedEvent(object sender, int Scale)
        {
            // Only rescales when the value differs, so a scale echoed back from the viewer does
            // not set it a second time.
            if (chartLayersViewer.BackGroundChartScale != Scale)
                this.chartLayersViewer.SetChartScale(Scale, chartLayersViewer.ClientCenter);
        }
#endif

        #region 工具界面

        #region 交互绘图触发
        private void LineEditForm2_FormClosed(object sender, EventArgs e)
        {
            chartLayersViewer.CurrentOperation = Collector.Operation.Drag;
            this.lineEditForm2 = null;

        }
#if OTHER_MAP_ENGINE // lineEditForm2_OperationChanged: uncalled; written against another line tool form (Operation.DeleteLine/CreateLine..., IsCatch, Survey.Cursors)
        /// <summary>
        /// Maps the tool panel's operation onto the chart's edit mode, cursor and status hint.
        /// Delete and create return early, so they do not share the later branches.
        /// </summary>
        private void lineEditForm2_OperationChanged(object sender, EventArgs e)
        {
            {
                if (lineEditForm2.Operation == LineTool2Form.Operation.DeleteLine)
                {
                    this.EditLineOperation = LineToolForm.Operation.DeleteLine;
                    if (EditLine != null)
                    {
                        // Removing a line that is not in the list leaves the list unchanged.
                        planLineLayer.Lines.Remove(EditLine);
                    }
                    return;
                }
                if (lineEditForm2.Operation == LineTool2Form.Operation.CreateLine)
                {
                    this.EditLineOperation = LineToolForm.Operation.Null;
                    chartLayersViewer.Cursor = chartViewerCursor[(int)Survey.Cursors.Init];
                    toolStripStatusLabelTip.Text = res.createLine;
                    return ;
                }
                if (lineEditForm2.Operation == LineTool2Form.Operation.MoveLine)
                {
                    this.EditLineOperation = LineToolForm.Operation.MoveLine;
                    chartLayersViewer.Cursor = chartViewerCursor[(int)Survey.Cursors.Move];
                    toolStripStatusLabelTip.Text = res.moveLine;

                }
                else if (lineEditForm2.Operation == LineTool2Form.Operation.ModifyLine)
                {
                    this.EditLineOperation = LineToolForm.Operation.ModifyLine;
                    chartLayersViewer.Cursor = chartViewerCursor[(int)Survey.Cursors.Edit];
                    toolStripStatusLabelTip.Text = res.modifyLine;

                }
                else if (lineEditForm2.Operation == LineTool2Form.Operation.CatchLine)
                {
                    // The captured line follows the tool's catch toggle and is pushed to the plan
                    // layer in both states, so turning it off also clears the display.
                    if (lineEditForm2.IsCatch)
                    {
                        this.CatchPlanLine = EditLine;
                    }
                    else
                    {
                        this.CatchPlanLine = null;
                    }
                    planLineLayer.CatchPlanLine = CatchPlanLine;
                }
                else if (lineEditForm2.Operation == LineTool2Form.Operation.Cancel)
                {
                    this.Activate();
                }
            }
        }
#endif
        #endregion
   
       
      
        #endregion

        #endregion

        #region  延展菜单栏

        #endregion

      
        #region
        #region 用户登录界面
        #endregion

        #endregion

        #region 主题设置

        #endregion

        #region 右键菜单
        #endregion

        #region 图层快捷按钮
        #region 当前图层设置

        /// <summary>
        /// Floating panels are separate windows, so they are moved by hand to follow the work area:
        /// the line tool sits centred near the top, nudged 40 pixels left, and the status panel
        /// sits at the top right.
        /// </summary>
        private void SurveyMainForm_LocationChanged(object sender, EventArgs e)
        {
            if (!this.Visible)
                return;
            if (lineEditForm2 != null)
            {
                lineEditForm2.Location = PointToScreen(new System.Drawing.Point(this.workArea.Left + this.workArea.Width / 2 - lineEditForm2.Width / 2 - 40 , this.workArea.Top + 5));
            }
            if (statusForm != null)
            {
                statusForm.Location = PointToScreen(new System.Drawing.Point(this.workArea.Right - statusForm.Width,
                         this.workArea.Top));

            }
            lastClientCenter = chartLayersViewer.ClientCenter;
        }
        private void SurveyMainForm_SizeChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                // The status panel spans the full work area height.
                if (statusForm != null)
                    statusForm.Height = workArea.Height;
                if (lineEditForm2 != null)
                {
                    lineEditForm2.Location = PointToScreen(new System.Drawing.Point(this.workArea.Left + this.workArea.Width / 2 - lineEditForm2.Width / 2 - 40, this.workArea.Top + 5));
                }
                if (statusForm != null)
                {
                    statusForm.Location = PointToScreen(new System.Drawing.Point(this.workArea.Right - statusForm.Width,
                             this.workArea.Top));

                }
            }

            
           {
               // The shorter client side drives the rescale, so a square-ish resize keeps the same
               // ground span across the narrower axis.
               int minScree = ClientSize.Height > ClientSize.Width ? ClientSize.Width : ClientSize.Height;

               // int.MaxValue marks that no size has been seen yet, so the first resize records
               // the size and keeps the current scale.
               if (lastMinScree == int.MaxValue)
               {
                   lastMinScree = minScree;
               }
               // A minimised window reports zero client size; skipping it avoids a divide by zero
               // and keeps lastMinScree from being set to zero, which would break the next ratio.
               if(minScree != 0)
               {
                   // Scale grows in proportion to how much the short side shrank: at scale 1000,
                   // going from 800 to 400 pixels gives 1000 * 800 / 400 = 2000, so the same area
                   // still fits. Integer division truncates.
                   int scale = chartLayersViewer.CoordinateLayer.CurrentScale * lastMinScree / minScree;

                   chartLayersViewer.Invalidate();
                   // Recentres on the geographic point saved at the last redraw, so the chart
                   // keeps the same place in the middle after a resize instead of drifting with
                   // the pixel centre.
                   chartLayersViewer.FlyTo(lastGeoCenter.dNorth, lastGeoCenter.dEast, scale);
                   chartLayersViewer.Refresh();
#if OTHER_MAP_ENGINE // PauseDraw pauses the other map engine's background drawing; 001's LayerViewer draws synchronously and has nothing to pause
                   chartLayersViewer.PauseDraw();
#endif
                   lastMinScree = minScree;
               }

           }

        }
        #endregion
        #region 检查会话结束


        private void chartLayersViewer_RedrawEvent(IntPtr hdc)
        {
            if (userEventArgs != null && userEventArgs.IsOpen)
            {
                // Saves the geographic point under the view centre on each redraw while navigation
                // is active, for the resize handler to recentre on.
                lastGeoCenter = chartLayersViewer.CoordinateLayer.ScreenToCoord(chartLayersViewer.ClientCenter);
            }

           // Zero marks that no redraw has been timed yet. Math.Abs keeps the 12000 ms check
           // working when Environment.TickCount wraps to negative after about 24.9 days of uptime.
           if (lastLayerUpdate == 0)
                lastLayerUpdate = Environment.TickCount;
           else if (Math.Abs(Environment.TickCount - lastLayerUpdate) > 12000)
            {
#if OTHER_MAP_ENGINE // PauseDraw pauses the other map engine's background drawing; 001's LayerViewer draws synchronously and has nothing to pause
                chartLayersViewer.PauseDraw();
#endif
                lastLayerUpdate = Environment.TickCount;
            }
        }
        #endregion

        #region//图标大小设置
#if OTHER_VERSION // cmstsmiBigIcon_Click: another version's handler, written against members that exist nowhere (res, an unqualified CurrentDisplayConfig); BaseForm's designer wires 004's BaseForm.ToolStrip.cs handler
        /// <summary>
        /// The click has already flipped Checked. The other sizes are unchecked first, and if
        /// DisplayIcon fails the item is checked again so the menu always shows a size.
        /// </summary>
        private void cmstsmiBigIcon_Click(object sender, EventArgs e)
        {
            if (!cmstsmiBigIcon.Checked)
            {

                CurrentDisplayConfig.ToolStripSurvey.IconSize = res.BigIcon;

            }
            else
            {
                CurrentDisplayConfig.ToolStripSurvey.IconSize = res.LargeIcon;
            }
            cmstsmiSmallIcon.Checked = false;
            cmstsmiMidIcon.Checked = false;
            if (!DisplayIcon(new Size(32, 32), cmstsmiBigIcon.Checked))
            {
                cmstsmiBigIcon.Checked = true;
            }


        }
#endif
#if OTHER_VERSION // cmstsmiMidIcon_Click: another version's handler, written against members that exist nowhere (res, an unqualified CurrentDisplayConfig); BaseForm's designer wires 004's BaseForm.IconDisplay.cs handler
        private void cmstsmiMidIcon_Click(object sender, EventArgs e)
        {
            if (cmstsmiMidIcon.Checked)
            {

                CurrentDisplayConfig.ToolStripSurvey.IconSize = res.MidIcon;
            }
            else
            {
                CurrentDisplayConfig.ToolStripSurvey.IconSize = res.BigIcon;
            }
            cmstsmiSmallIcon.Checked = false;
            cmstsmiBigIcon.Checked = false;
            if (!DisplayIcon(new Size(24, 24), cmstsmiMidIcon.Checked))
            {
                cmstsmiMidIcon.Checked = true;
            }
        }
#endif
#if OTHER_VERSION // cmstsmiSmallIcon_Click: another version's handler, written against members that exist nowhere (res, an unqualified CurrentDisplayConfig); BaseForm's designer wires 004's BaseForm.IconDisplay.cs handler
        /// <summary>
        /// Same pattern as the other sizes, with 20 by 20 icons.
        /// </summary>
        private void cmstsmiSmallIcon_Click(object sender, EventArgs e)
        {
            cmstsmiBigIcon.Checked = false;
            cmstsmiMidIcon.Checked = false;
            if (cmstsmiSmallIcon.Checked)
            {
                CurrentDisplayConfig.ToolStripSurvey.IconSize = res.SmallIcon;
            }
            else
            {
                CurrentDisplayConfig.ToolStripSurvey.IconSize = res.BigIcon;
            }

            if (!DisplayIcon(new Size(20, 20), cmstsmiSmallIcon.Checked))
            {
                cmstsmiSmallIcon.Checked = true;
            }


        }
#endif
#if OTHER_VERSION // cmstsmiDisplayText_Click: another version's handler, written against members that exist nowhere (res, an unqualified CurrentDisplayConfig); BaseForm's designer wires 004's BaseForm.ToolStrip.cs handler
        private void cmstsmiDisplayText_Click(object sender, EventArgs e)
        {

            CurrentDisplayConfig.ToolStripSurvey.ShowText = cmstsmiDisplayText.Checked;
            // If the labels cannot be changed, both the menu item and the saved setting go back to
            // showing text.
            if (!DisplayText(cmstsmiDisplayText.Checked))
            {
                cmstsmiDisplayText.Checked = true;
                CurrentDisplayConfig.ToolStripSurvey.ShowText = cmstsmiDisplayText.Checked;
            }
        }
#endif
#if OTHER_VERSION // cmstsmiDisplayBackground_Click: another version's handler, written against members that exist nowhere (res, an unqualified CurrentDisplayConfig); BaseForm's designer wires 004's BaseForm.ToolStrip.cs handler
        private void cmstsmiDisplayBackground_Click(object sender, EventArgs e)
        {
            DisplayBackground(cmstsmiDisplayBackground.Checked);
            CurrentDisplayConfig.ToolStripSurvey.Show3D = cmstsmiDisplayBackground.Checked;
        }
#endif
        #endregion

        #endregion
     
    }
}
