/*
 * Handles the plan-line layout part of the navigation form's toolbar, and keeps the chart viewer
 * in step with the line-design tool forms. Choosing a layout type from the drop-down menu opens
 * the matching design form through ShowLineLayouForm and stores the chosen menu item in the layout
 * button's Tag. A later click on that button reopens the same layout type. The design forms report
 * back through event handlers: point selection draws a marker on the cursor layer, and point
 * changes overwrite the point list kept in lineLayoutLayer's Tag. Each change ends with an
 * Invalidate of chartLayersViewer so the viewer repaints.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Collector;
using DeviceDriver;
using DeviceDriver.GpsDriver;
using FCollector.DataStruct;
using HCameraFuction;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using MapImport;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using PlanLine.FunctionClass;
using Survey;
using Survey.Controls;
using SurveyLib;
using WindowsAPI;
using QUADATIA;
using DataRow = System.Data.DataRow;
using DataTable = System.Data.DataTable;
using Encoding = System.Text.Encoding;
using Line = SurveyLib.Line;
using MessageBox = System.Windows.Forms.MessageBox;
using Operation = Collector.Operation;
using PointXY = Collector.PointXY;
using Rectangle = System.Drawing.Rectangle;
using SingleSurvey.DataStruct;
using Timer = System.Windows.Forms.Timer;
using System.Text;
using SingleSurveyLib;
using SingleSurvey;

namespace FSurvey
{
    /// <summary>
    /// 导航界面
    /// </summary>
    public partial class FormNavi : BaseForm
    {
        private Survey.Controls.DrawPLContainer formContainer;
        /// <summary>
        /// Layer that previews the line being designed; its Tag is read as a List&lt;PointXY&gt;,
        /// which the point-change handlers empty and refill in place.
        /// </summary>
        private Collector.ChartLayer lineLayoutLayer;
        private List<HCollector.DataSturct.SingleRecord> singleRecords;
        protected SingleSurveyLib.ShipLayer shipLayer;
        protected SurveyLib.ProMapManager proMapLayerData;
        protected SurveyLib.ProMapLayer proMapLayer;
        private System.Threading.Thread FormInit;
        protected SurveyLib.GridLayer gridLayer;
        protected HCollector.FunctionClass.HiMaxTask currentTask;
        public SurveyLib.Line catchPlanLine;
        protected DeviceDriver.GpsDriver.QuadatiaGpsEx gps;
        public MethodInvoker ChangeMenuView;
        protected SingleSurvey.EditMode editMode;
        private MyOwn myOwn;
        private string outPutGGA;
        private List<string> aa;
        protected SingleSurvey.Controls.StatusForm statusForm;
        protected Collector.PointXY lastShipPosition;
        protected double HeadingCorrect;
        protected double HeadingInput;
        protected SingleSurvey.HeadingType headingType;
        protected bool LockBoat;
        protected bool IsNorthUp;
        protected bool FollowBoat;
        private int lastMouseMoveTick;
        private System.Drawing.Point lastMouseMovePoint;
        private FCollector.DataStruct.FSurveyLine surveyLine;
        private float heading;
        private System.Windows.Forms.Timer transportTimer;
        private SingleSurvey.DataStruct.YawData yawData;
        private YawEventHandler yawEventHandler;
        private int TimeFlag;
        protected SingleSurveyLib.SurveyLineLayer surveyLineLayer;
        private ResetMapImportEventHandler resetMapImportEventHandler;
        private System.Text.StringBuilder sb;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStripButton tsbBoatLock;
        private System.Windows.Forms.ToolStripButton tsbSelectLine;
        private System.Windows.Forms.ToolStripButton tsbSelectBlock;
        private System.Windows.Forms.ToolStripButton toolStripButtonLayoutMenu;
        private System.Windows.Forms.ToolStripButton toolStripButtonLayout;
        private System.Windows.Forms.ContextMenuStrip layoutMenu;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemChannel;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemArea;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemParallel;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemVerticlal;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSector;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSemi;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDrawLine;
        private System.Windows.Forms.ToolStripMenuItem tsmiDxfManager;

        private void planLineForm_DrawRefEvent()
        {
            // Reloads plan-line data from its source, then invalidates the viewer so the reloaded
            // lines are painted on the next repaint.
            planLineLayerData.Load();
            chartLayersViewer.Invalidate();
        }
        private void toolStripMenuItemRefreshPlanLine_Click(object sender, EventArgs e)
        {
            // Same reload-and-repaint steps as planLineForm_DrawRefEvent, run on demand from the
            // menu.
            planLineLayerData.Load();
            chartLayersViewer.Invalidate();
        }

        private void toolStripMenuItemDrawLine_Click(object sender, EventArgs e)
        {
            // Check states are set here because the button handler below is then called directly,
            // not by a real click.
            this.toolStripButtonDrawLine.Checked = true;
            toolStripButtonLayout.Checked = false;
            // A dummy sender and empty args are passed, so toolStripButtonDrawLine_Click must not
            // depend on either of them.
            this.toolStripButtonDrawLine_Click(new object(), new EventArgs());
        }
        /// <summary>
        /// The layout, layout-menu and draw-line buttons are enabled when the pointer is over
        /// the layout button, and stay enabled on leave so they can still be clicked.
        /// </summary>
        private void toolStripButtonLayout_MouseEnter(object sender, EventArgs e)
        {
            toolStripButtonLayout.Enabled = true;
            toolStripButtonLayoutMenu.Enabled = true;
            toolStripButtonDrawLine.Enabled = true;
        }
        private void toolStripButtonLayout_MouseLeave(object sender, EventArgs e)
        {
            // Same three assignments as on enter, so leaving the button never disables anything.
            toolStripButtonLayout.Enabled = true;
            toolStripButtonLayoutMenu.Enabled = true;
            toolStripButtonDrawLine.Enabled = true;
        }
        public void toolStripButtonLayoutMenu_Click(object sender, EventArgs e)
        {
            // Finds the x offset of the menu button by summing the widths of every item before it;
            // for example, two preceding items of widths 24 and 30 give right = 54.
            int right = 0;
            foreach (ToolStripItem item in toolStrip1.Items)
            {
                if (item == this.toolStripButtonLayoutMenu)
                {
                    break;
                }
                // If the menu button were not in toolStrip1.Items, the loop would run to the end
                // and right would be the total width of all items.
                right += item.Width;
            }
            // Converts the offset to screen coordinates with y at the strip's bottom edge, so the
            // menu drops directly below the button.
            layoutMenu.Show(toolStrip1.PointToScreen(new Point(right, toolStrip1.Height)));
        }

        private void toolStripSplitButtonLayout_Click(object sender, EventArgs e)
        {
            // Repeats the layout type last chosen from the menu, as recorded in Tag by the
            // per-type click handlers; if Tag is null or matches none of the six items, the click
            // does nothing.
            if (toolStripButtonLayout.Tag == this.toolStripMenuItemChannel) { ShowLineLayouForm(DrawLineOperation.DoChannelLine); return; }
            if (toolStripButtonLayout.Tag == this.toolStripMenuItemVerticlal) { ShowLineLayouForm(DrawLineOperation.DoVerticlalLine); return; }
            if (toolStripButtonLayout.Tag == this.toolStripMenuItemParallel) { ShowLineLayouForm(DrawLineOperation.DoParallelLine); return; }
            if (toolStripButtonLayout.Tag == this.toolStripMenuItemSector) { ShowLineLayouForm(DrawLineOperation.DoSectorLine); return; }
            if (toolStripButtonLayout.Tag == this.toolStripMenuItemSemi) { ShowLineLayouForm(DrawLineOperation.DoSemiLine); return; }
            if (toolStripButtonLayout.Tag == this.toolStripMenuItemArea) { ShowLineLayouForm(DrawLineOperation.DoAreaLine); return; }
        }


        private void toolStripButtonDrawChannelLines_Click(object sender, EventArgs e)
        {
            // The draw-line and layout buttons act as a pair: checking one unchecks the other.
            toolStripButtonDrawLine.Checked = false;
            toolStripButtonLayout.Checked = true;
            ShowLineLayouForm(DrawLineOperation.DoChannelLine);
            // Recording the sender lets toolStripSplitButtonLayout_Click reopen the same layout
            // type later; the casts below throw if sender is not a ToolStripMenuItem.
            toolStripButtonLayout.Tag = sender;
            // Copying the image and tooltip makes the layout button show which layout type it will
            // repeat.
            toolStripButtonLayout.Image = ((ToolStripMenuItem)sender).Image;
            toolStripButtonLayout.ToolTipText = ((ToolStripMenuItem)sender).ToolTipText;
        }

        private void toolStripButtonDrawAreaLines_Click(object sender, EventArgs e)
        {
            // Same steps as the channel handler, for area layout.
            toolStripButtonDrawLine.Checked = false;
            toolStripButtonLayout.Checked = true;
            ShowLineLayouForm(DrawLineOperation.DoAreaLine);
            toolStripButtonLayout.Tag = sender;
            toolStripButtonLayout.Image = ((ToolStripMenuItem)sender).Image;
            toolStripButtonLayout.ToolTipText = ((ToolStripMenuItem)sender).ToolTipText;
        }

        private void toolStripButtonDrawParallelLines_Click(object sender, EventArgs e)
        {
            // Same steps as the channel handler, for parallel layout.
            toolStripButtonDrawLine.Checked = false;
            toolStripButtonLayout.Checked = true;
            ShowLineLayouForm(DrawLineOperation.DoParallelLine);
            toolStripButtonLayout.Tag = sender;
            toolStripButtonLayout.Image = ((ToolStripMenuItem)sender).Image;
            toolStripButtonLayout.ToolTipText = ((ToolStripMenuItem)sender).ToolTipText;
        }

        private void toolStripButtonDrawVerticlalLines_Click(object sender, EventArgs e)
        {
            // Same steps as the channel handler, for vertical layout.
            toolStripButtonDrawLine.Checked = false;
            toolStripButtonLayout.Checked = true;
            ShowLineLayouForm(DrawLineOperation.DoVerticlalLine);
            toolStripButtonLayout.Tag = sender;
            toolStripButtonLayout.Image = ((ToolStripMenuItem)sender).Image;
            toolStripButtonLayout.ToolTipText = ((ToolStripMenuItem)sender).ToolTipText;
        }

        private void toolStripButtonDrawSectorLines_Click(object sender, EventArgs e)
        {
            // Same steps as the channel handler, for sector layout.
            toolStripButtonDrawLine.Checked = false;
            toolStripButtonLayout.Checked = true;
            ShowLineLayouForm(DrawLineOperation.DoSectorLine);
            toolStripButtonLayout.Tag = sender;
            toolStripButtonLayout.Image = ((ToolStripMenuItem)sender).Image;
            toolStripButtonLayout.ToolTipText = ((ToolStripMenuItem)sender).ToolTipText;
        }

        private void toolStripButtonDrawSemiLines_Click(object sender, EventArgs e)
        {
            // Same steps as the channel handler, for semicircle layout.
            toolStripButtonDrawLine.Checked = false;
            toolStripButtonLayout.Checked = true;
            ShowLineLayouForm(DrawLineOperation.DoSemiLine);
            toolStripButtonLayout.Tag = sender;
            toolStripButtonLayout.Image = ((ToolStripMenuItem)sender).Image;
            toolStripButtonLayout.ToolTipText = ((ToolStripMenuItem)sender).ToolTipText;
        }
        #region ==============手簿画线部分===========
        private void layoutPlanLineForm_LinePointsSelected(object sender, PointXY point)
        {
            // Clears the cursor layer first so only the newest selected point stays marked.
            chartLayersViewer.CursorLayer.Clear();
            IntPtr hdc = chartLayersViewer.CursorLayer.LayerDC;
            // Converts the map coordinate of the selected point to a screen pixel, because the
            // marker is drawn straight into the layer's device context.
            Point location = chartLayersViewer.CoordinateLayer.CoordToScreen(point);
            DrawFocusedPoint(hdc, location);
            this.chartLayersViewer.Invalidate();
        }

        private void layoutPlanLineForm_FormClosed(object sender, EventArgs e)
        {
            // Resets the viewer's operation when the design form closes, and drops the reference
            // to the closed form.
            chartLayersViewer.CurrentOperation = Operation.NoneOperation;
            currentToolForm = null;
        }

        private void layoutPlanLineForm_LinePointsChanged(object sender, PointXY[] points)
        {
            // Nothing to preview until the layout layer exists; point events that arrive earlier
            // are ignored.
            if (lineLayoutLayer == null)
            {
                return;
            }
            // The list is cleared and refilled in place, not replaced, so the layer's Tag keeps
            // pointing to the same list object.
            var loc_points = (List<PointXY>)lineLayoutLayer.Tag;
            loc_points.Clear();
            loc_points.AddRange(points);
            // The layer is redrawn from the new points before the viewer is invalidated, so the
            // repaint shows the updated line.
            lineLayoutLayer.Redraw();
            // Clearing the cursor layer's Tag and contents removes any focus marker left by an
            // earlier point selection.
            chartLayersViewer.CursorLayer.Tag = null;
            chartLayersViewer.CursorLayer.Clear();
            this.chartLayersViewer.Invalidate();
        }
        /// <summary>
        /// 扇型线设计中间点移动时设置线只有两个点,在这时要用到chartlayer的tag标志赋值为null如果SectorLine不运行这段程序此时，如果中间点移动则不能跟随，运行下这个函数添加中间点就可以了
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="pos"></param>
        private void SectorLine_CenterPointChanged(object sender, PointXY pos)
        {
            // Same guard as in layoutPlanLineForm_LinePointsChanged; no preview layer means
            // nothing to update.
            if (lineLayoutLayer == null)
            {
                return;
            }
            var loc_points = (List<PointXY>)lineLayoutLayer.Tag;
            // The preview list is cut down to the single center point, so after a move the preview
            // holds one point at pos.
            loc_points.Clear();
            loc_points.Add(pos);
            lineLayoutLayer.Redraw();
            // Resets the cursor layer the same way as a full point change, removing the stale
            // marker before the repaint.
            chartLayersViewer.CursorLayer.Tag = null;
            chartLayersViewer.CursorLayer.Clear();
            this.chartLayersViewer.Invalidate();
        }
        #endregion
    }
}
