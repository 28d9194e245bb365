/*
 * Restyles the plan-line main form from the current theme in HiMaxSys.themestyle and handles two
 * toolbar actions: zooming the chart viewer to cover all plan lines plus the project map, and
 * deleting plan lines either all at once or only those crossing the visible screen area. Both
 * toolbar handlers read and change the shared planLineLayer, proMapLayer and chartLayersViewer
 * fields. Deletion persists through PlanManager.Save before the layer and viewer are redrawn.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Crom.Controls.Docking;
using Collector;
using Crom.Controls;
using HCollector;
using PlanLine.Controls;
using SurveyLib;
using ControlLib;
using HCollector.Controls;
using HCollector.DataSturct;
using Microsoft.Win32;
using Survey;


namespace PlanLine
{
    /// <summary>
    /// 测图主窗体_PlanLine.
    /// </summary>
    public partial class PlanLineMainForm : BaseForm
    {
        #region[皮肤颜色的改变]
        /// <summary>
        /// 皮肤颜色的改变
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ThemeSet()
        {
            // When the chart layer can show, only the Night and Day theme types switch its map
            // palette; any other type leaves MapColor unchanged. Otherwise the viewer's text color
            // follows the theme.
            if (chartViewerLayer.CanShow)
            {
                if (HiMaxSys.themestyle.Type == ThemeStyle.ThemeStyleMode.Night)
                {
                    chartViewerLayer.MapColor = ColorMode.Night;
                }
                else if (HiMaxSys.themestyle.Type == ThemeStyle.ThemeStyleMode.Day)
                {
                    chartViewerLayer.MapColor = ColorMode.Day;
                }
            }
            else
            {
                this.chartLayersViewer.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            }
            // Only ToolStripButton items are recolored here; separators, labels and other toolbar
            // item kinds keep their colors.
            foreach (ToolStripItem control in this.toolStrip1.Items)
            {
                if (control is ToolStripButton)
                {
                    control.BackColor = HiMaxSys.themestyle.MenubarbackColor;
                    control.ForeColor = HiMaxSys.themestyle.MenuFont;
                }
            }
            statusStrip1.ForeColor = HiMaxSys.themestyle.MenuFont;
            foreach (ToolStripItem control in this.statusStrip1.Items)
            {
                if (control is ToolStripStatusLabel)
                {
                    control.BackColor = HiMaxSys.themestyle.MenubarbackColor;
                    control.ForeColor = HiMaxSys.themestyle.MenuFont;
                }
            }
            // Every direct child control of the form is recolored, with no type filter, so
            // controls nested deeper are reached only if their own colors are inherited.
            foreach (Control control in this.Controls)
            {
                control.BackColor = HiMaxSys.themestyle.MenubarbackColor;
                control.ForeColor = HiMaxSys.themestyle.MenuFont;
            }
            foreach (ToolStripItem control in this.layoutMenu.Items)
            {
                if (control is ToolStripMenuItem)
                {
                    control.BackColor = HiMaxSys.themestyle.MenubarbackColor;
                    control.ForeColor = HiMaxSys.themestyle.MenuFont;
                }
            }
        }
        #endregion


        /// <summary>
        /// 放大至全图
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void toolStripButtonZoomAll_Click(object sender, EventArgs e)
        {
            // Both rectangles start as default AreaRect values, so a missing layer leaves its
            // rectangle in that default state for the checks below.
            AreaRect curRect = new AreaRect();
            AreaRect mapRect = new AreaRect();
            if (this.planLineLayer != null)
            {
                curRect = this.planLineLayer.PlanManager.AllView;
            }

            if (this.proMapLayer != null)
            {
                mapRect = this.proMapLayer.ProMapLayerData.CoordRect;

                // A plan extent that is empty and has a zero north/east corner counts as having no
                // plan lines, so the map extent is used as is.
                if (curRect.IsEmpty && curRect.ToNorth == 0 && curRect.ToEast == 0)
                {
                    curRect = mapRect;
                }
                else
                {
                    // Otherwise the plan extent is widened to enclose the map extent. For example,
                    // plan East 100 and West 50 with map East 120 and West 40 gives East 120 and
                    // West 40; North and South are merged the same way.
                    if (!mapRect.IsEmpty || mapRect.ToNorth != 0 || mapRect.ToEast != 0)
                    {
                        if (curRect.ToEast < mapRect.ToEast)
                        {
                            curRect.ToEast = mapRect.ToEast;
                        }
                        if (curRect.ToWest > mapRect.ToWest)
                        {
                            curRect.ToWest = mapRect.ToWest;
                        }
                        if (curRect.ToNorth < mapRect.ToNorth)
                        {
                            curRect.ToNorth = mapRect.ToNorth;
                        }
                        if (curRect.ToSouth > mapRect.ToSouth)
                        {
                            curRect.ToSouth = mapRect.ToSouth;
                        }
                    }
                }
            }

            // A non-empty extent is zoomed to as a whole.
            if (!curRect.IsEmpty)
            {
                this.chartLayersViewer.ZoomView(curRect);
                return;
            }

            // An empty extent with a zero corner means nothing to show, so the view is left
            // unchanged.
            if (curRect.ToNorth == 0 && curRect.ToEast == 0)
            {
                return;
            }
            // An empty extent with a non-zero corner is treated as a single position and centered
            // at the current scale.
            this.chartLayersViewer.FlyTo(curRect.ToNorth, curRect.ToEast, this.chartLayersViewer.CoordinateLayer.CurrentScale);
        }

        /// <summary>
        /// 删除按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void toolStripButtonDelete_Click(object sender, EventArgs e)
        {
            DeleteAllToolForm delete_all_tool = new DeleteAllToolForm();
            // The dialog is placed by passing the clicked button's bounds origin through the
            // viewer's PointToScreen.
            delete_all_tool.Location = this.chartLayersViewer.PointToScreen(new Point(((ToolStripButton)sender).Bounds.X, ((ToolStripButton)sender).Bounds.Y));
            // Five points hold a closed ring, with the last point repeating the first.
            PointXY[] circle_select_poly = new PointXY[5];

            if (delete_all_tool.ShowDialog() == DialogResult.OK)
            {
                switch (delete_all_tool.ToolResult)
                {
                    case DeleteAllToolForm.DeleteLineResult.DeleteAll:
                        // Every plan line is removed, whatever its position.
                        this.planLineLayer.PlanManager.Clear();
                        break;
                    case DeleteAllToolForm.DeleteLineResult.DeleteScreen:
                        {
                            // The corners of the viewer's client area, in the pixels ScreenToCoord takes.
                            Rectangle bounds = this.chartLayersViewer.ClientRectangle;
                            //第一个点
                            circle_select_poly[0] = this.chartLayersViewer.CoordinateLayer.ScreenToCoord(new Point(bounds.Left, bounds.Top));
                            //第二个点
                            circle_select_poly[1] = this.chartLayersViewer.CoordinateLayer.ScreenToCoord(new Point(bounds.Right, bounds.Top));
                            //第三个点
                            circle_select_poly[2] = this.chartLayersViewer.CoordinateLayer.ScreenToCoord(new Point(bounds.Right, bounds.Bottom));
                            //第四个点
                            circle_select_poly[3] = this.chartLayersViewer.CoordinateLayer.ScreenToCoord(new Point(bounds.Left, bounds.Bottom));
                            //第五个点
                            circle_select_poly[4] = circle_select_poly[0];

                            // The count is read again on each pass, and i advances only when
                            // nothing is removed, because RemoveAt moves the next line into index
                            // i.
                            for (int i = 0; i < this.planLineLayer.PlanManager.BaseLinesCount;)
                            {
                                // A line is deleted when its base lines intersect the screen
                                // polygon, so lines only partly on screen are removed too.
                                if (AreaClip.PolygonIntersect(this.planLineLayer.PlanManager[i].BaseLines, circle_select_poly))
                                {
                                    this.planLineLayer.PlanManager.RemoveAt(i);
                                }
                                else
                                {
                                    i++;
                                }
                            }
                            break;
                        }
                }
                // Saving and redrawing run for any OK result, including a ToolResult that neither
                // case handles.
                this.planLineLayer.PlanManager.Save();
                this.planLineLayer.Invalidate();
                this.chartLayersViewer.Refresh();
            }
        }

    }
}
