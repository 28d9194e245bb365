/*
 * Runs the line-layout tools of a plan-line survey window. A dropdown on the toolbar picks one of
 * six layout operations and passes it to ShowLineLayouForm. The main layout button remembers the
 * last pick, so clicking it runs that operation again. While a layout is in progress, a temporary
 * chart layer keeps its points in a List<PointXY> stored in the layer's Tag, and the tool form's
 * events overwrite those points and redraw. LineLayoutLayer_Init must run before those handlers
 * can store points, because they return early while the layer is null; LineLayoutLayer_Dispose
 * removes the layer again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Collector;
using SurveyLib;
using ControlLib;
using Cursor = System.Windows.Forms.Cursor;
using System.Runtime.CompilerServices;
using DisplayMode = SingleSurvey.DisplayMode;

namespace PlanLine
{
    public partial class PlanLineMainForm : Survey.BaseForm
    {
        Survey.Controls.DrawPLContainer formContainer;

        /// <summary>
        /// Temporary layer for the layout in progress; its Tag always holds the List&lt;PointXY&gt;
        /// created in LineLayoutLayer_Init, and it is null when no layout is open.
        /// </summary>
        Collector.ChartLayer lineLayoutLayer;


        private DrawHandler drawHandler;

        public bool IsSurveyOpen;

        ProMapLayer proMapLayer;

        //建立一个变量proMapLayerData来保存洞图
        protected ProMapManager proMapLayerData;


        System.Threading.Thread FormInit;

        protected AreaSelectedMode SelectedMode;

        private Action<Line[]> linesHandler;

        DisplayMode isSimpleMode;

        int lastMouseMoveTick;
        Point lastMouseMovePoint;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripMain;
        private System.Windows.Forms.ToolStripButton toolStripButtonUndo;
        private System.Windows.Forms.ToolStripButton toolStripButtonRedo;
        private System.Windows.Forms.ToolStripButton toolStripButtonLayoutMenu;
        private System.Windows.Forms.ToolStripButton toolStripButtonLayout;
        private System.Windows.Forms.ContextMenuStrip layoutMenu;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemChannel;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemArea;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemParallel;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemVerticlal;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSector;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSemi;
        private System.Windows.Forms.ToolStripButton toolStripButtonDelete;
        private System.Windows.Forms.ToolStripButton toolStripButtonPlanLineImport;
        private System.Windows.Forms.ToolStripButton toolStripButtonPlanLineExport;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;

        #region layout

        /// <summary>
        /// Checks both the main layout button and its dropdown-arrow button, so the pair highlights
        /// as one split button.
        /// </summary>
        private void toolStripButtonLayout_MouseEnter(object sender, EventArgs e)
        {
            toolStripButtonLayout.Checked = true;
            toolStripButtonLayoutMenu.Checked = true;
        }

        /// <summary>
        /// Unchecks both halves together, matching MouseEnter.
        /// </summary>
        private void toolStripButtonLayout_MouseLeave(object sender, EventArgs e)
        {
            toolStripButtonLayout.Checked = false;
            toolStripButtonLayoutMenu.Checked = false;
        }

        private void toolStripButtonLayoutMenu_Click(object sender, EventArgs e)
        {
            // Adds up the widths of the toolbar items before the dropdown button to find its left
            // edge; for example, items 23 and 6 pixels wide give 29, so the menu opens at
            // toolStrip1.Left + 29, just under the toolbar, converted to screen coordinates.
            int width = 0;
            foreach (ToolStripItem item in toolStrip1.Items){if (item == toolStripButtonLayoutMenu) break; width += item.Width; }
            layoutMenu.Show(this.PointToScreen(new Point(toolStrip1.Left + width, toolStrip1.Bottom)));
        }

        #region 线型布设菜单
        private void toolStripSplitButtonLayout_Click(object sender, EventArgs e)
        {
            // Tag holds whichever menu item was chosen last, compared by reference; if Tag is null
            // or matches no item, the click does nothing.
            if (toolStripButtonLayout.Tag == toolStripMenuItemParallel) ShowLineLayouForm(FunctionClass.DrawLineOperation.DoParallelLine);
            else if (toolStripButtonLayout.Tag == toolStripMenuItemVerticlal) ShowLineLayouForm(FunctionClass.DrawLineOperation.DoVerticlalLine);
            else if (toolStripButtonLayout.Tag == toolStripMenuItemChannel) ShowLineLayouForm(FunctionClass.DrawLineOperation.DoChannelLine);
            else if (toolStripButtonLayout.Tag == toolStripMenuItemSector) ShowLineLayouForm(FunctionClass.DrawLineOperation.DoSectorLine);
            else if (toolStripButtonLayout.Tag == toolStripMenuItemArea) ShowLineLayouForm(FunctionClass.DrawLineOperation.DoAreaLine);
            else if (toolStripButtonLayout.Tag == toolStripMenuItemSemi) ShowLineLayouForm(FunctionClass.DrawLineOperation.DoSemiLine);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void toolStripButtonDrawChannelLines_Click(object sender, EventArgs e)
        {
            // Each menu handler runs its operation, then copies the item into Tag, Image and Text
            // of the main button so a later click on it repeats this choice; the casts throw if
            // sender is not a ToolStripMenuItem.
            ShowLineLayouForm(FunctionClass.DrawLineOperation.DoChannelLine);
            toolStripButtonLayout.Tag = sender;
            toolStripButtonLayout.Image = ((ToolStripMenuItem)sender).Image;
            toolStripButtonLayout.Text = ((ToolStripMenuItem)sender).Text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void toolStripButtonDrawAreaLines_Click(object sender, EventArgs e)
        {
            ShowLineLayouForm(FunctionClass.DrawLineOperation.DoAreaLine);
            toolStripButtonLayout.Tag = sender;
            toolStripButtonLayout.Image = ((ToolStripMenuItem)sender).Image;
            toolStripButtonLayout.Text = ((ToolStripMenuItem)sender).Text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void toolStripButtonDrawParallelLines_Click(object sender, EventArgs e)
        {
            ShowLineLayouForm(FunctionClass.DrawLineOperation.DoParallelLine);
            toolStripButtonLayout.Tag = sender;
            toolStripButtonLayout.Image = ((ToolStripMenuItem)sender).Image;
            toolStripButtonLayout.Text = ((ToolStripMenuItem)sender).Text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void toolStripButtonDrawVerticlalLines_Click(object sender, EventArgs e)
        {
            ShowLineLayouForm(FunctionClass.DrawLineOperation.DoVerticlalLine);
            toolStripButtonLayout.Tag = sender;
            toolStripButtonLayout.Image = ((ToolStripMenuItem)sender).Image;
            toolStripButtonLayout.Text = ((ToolStripMenuItem)sender).Text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void toolStripButtonDrawSectorLines_Click(object sender, EventArgs e)
        {
            ShowLineLayouForm(FunctionClass.DrawLineOperation.DoSectorLine);
            toolStripButtonLayout.Tag = sender;
            toolStripButtonLayout.Image = ((ToolStripMenuItem)sender).Image;
            toolStripButtonLayout.Text = ((ToolStripMenuItem)sender).Text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void toolStripButtonDrawSemiLines_Click(object sender, EventArgs e)
        {
            ShowLineLayouForm(FunctionClass.DrawLineOperation.DoSemiLine);
            toolStripButtonLayout.Tag = sender;
            toolStripButtonLayout.Image = ((ToolStripMenuItem)sender).Image;
            toolStripButtonLayout.Text = ((ToolStripMenuItem)sender).Text;
        }

        #region LayoutPlanLineForm

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void layoutPlanLineForm_LinePointsSelected(object sender, PointXY point)
        {
            // Invalidates the cursor layer before drawing, then converts the map point to screen
            // pixels and draws the focus marker straight into the layer's device context.
            chartLayersViewer.CursorLayer.Invalidate();
            IntPtr handle = chartLayersViewer.CursorLayer.LayerDC;
            Point pt = chartLayersViewer.CoordinateLayer.CoordToScreen(point);
            DrawFocusedPoint(handle, pt);
            chartLayersViewer.Refresh();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void layoutPlanLineForm_FormClosed(object sender, EventArgs e)
        {
            // When the tool form closes, the viewer goes back to the GetItem operation and
            // currentToolForm is cleared, so other code sees that no tool is open.
            chartLayersViewer.CurrentOperation = Operation.GetItem;
            this.currentToolForm = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void layoutPlanLineForm_LinePointsChanged(object sender,PointXY[] points)
        {
            if (lineLayoutLayer == null)
                return;
            // Relies on LineLayoutLayer_Init having put a List<PointXY> in Tag; the list is
            // cleared and refilled in place, so the layer keeps the same instance.
            List<PointXY> list = (List<PointXY>)lineLayoutLayer.Tag;
            list.Clear();

            list.AddRange(points);

            lineLayoutLayer.Invalidate();
            // Clears the cursor layer's Tag and invalidates it along with the layout layer, so the
            // next Refresh draws both against the new points.
            chartLayersViewer.CursorLayer.Tag = null;
            chartLayersViewer.CursorLayer.Invalidate();
            chartLayersViewer.Refresh();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SectorLine_CenterPointChanged(object sender, PointXY pos)
        {
            if (lineLayoutLayer == null)
                return;
            // A sector layout keeps only its center, so after this the list holds exactly one
            // point.
            List<PointXY> list = (List<PointXY>)lineLayoutLayer.Tag;
            list.Clear();
            list.Add(pos);

            lineLayoutLayer.Invalidate();
            chartLayersViewer.CursorLayer.Tag = null;
            chartLayersViewer.CursorLayer.Invalidate();
            chartLayersViewer.Refresh();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CatchPoint2(Point point, ref PointXY result)
        {
            // Checks the stored layout points first and returns the first one, in list order,
            // whose screen position is inside the viewer and less than 10 pixels away on both
            // axes; a point at (100,200) matches a click at (108,195), while one at (110,200) does
            // not.
            if (lineLayoutLayer != null)
            {
                List<PointXY> points = (List<PointXY>)lineLayoutLayer.Tag;
                for (int i = 0; i < points.Count; i++)
                {
                    PointXY p = points[i];

                    System.Drawing.Point pt = this.chartLayersViewer.CoordinateLayer.CoordToScreen(p);
                    Rectangle bounds = this.chartLayersViewer.ClientRectangle;
                    if (bounds.Contains(pt) && Math.Abs(pt.X - point.X) < 10 && Math.Abs(pt.Y - point.Y) < 10)
                    {
                        result = p;
                        return true;
                    }
                }
            }
            // Runs when no layout point matched or no layout layer exists, letting planLineLayer
            // try to snap to one of its ports.
            return planLineLayer.CatchPort(point, ref result);
        }
        #endregion
        #endregion

        #region 初始化LineLayout
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void LineLayoutLayer_Init()
        {
            // Calling Init again removes and disposes the previous layer first, so the viewer
            // holds at most one layout layer and each layout starts with an empty list.
            if (lineLayoutLayer != null)
            {
                this.chartLayersViewer.RemoveLayer(lineLayoutLayer);
                this.lineLayoutLayer.Dispose();
                this.lineLayoutLayer = null;
            }
            this.lineLayoutLayer = this.chartLayersViewer.CreateCompatibleLayer();
            // The redraw handler is attached and the list placed in Tag before the layer is added
            // to the viewer.
            this.lineLayoutLayer.RedrawEvent += new System.EventHandler(lineLayoutLayer_RedrawEvent);
            List<PointXY> lines = new List<PointXY>();
            this.lineLayoutLayer.Tag = lines;
            this.chartLayersViewer.AddLayer(this.lineLayoutLayer);
            // Clears the cursor layer's Tag so nothing from an earlier layout carries into the new
            // one.
            chartLayersViewer.CursorLayer.Tag = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void LineLayoutLayer_Dispose()
        {
            // The call is harmless when no layer exists; otherwise it also clears the cursor layer
            // and refreshes the viewer so the layout drawing disappears.
            if (lineLayoutLayer != null)
            {
                this.chartLayersViewer.RemoveLayer(lineLayoutLayer);
                this.lineLayoutLayer.Dispose();
                this.lineLayoutLayer = null;
                this.chartLayersViewer.CursorLayer.Clear();
                chartLayersViewer.CursorLayer.Tag = null;
                this.chartLayersViewer.Refresh();
            }
            // This runs whether or not a layout layer existed; when the open tool is a
            // PlanDrawForm, planDrawform is saved and this form is activated again.
            if ((currentToolForm != null) && (currentToolForm is Survey.Controls.PlanDrawForm))
            {
                this.planDrawform.Save();
                this.Activate();
            }
        }
        #endregion

        #endregion
    }
}
