using System;
using System.Drawing;
using System.Windows.Forms;
using Collector;
using HCollector.DataSturct;
using Survey;
using Survey.Controls;
using SurveyLib;
using PlanLine.FunctionClass;
using DisplayMode = SingleSurvey.DisplayMode;

namespace PlanLine
{
    /// <summary>
    /// 平面线窗口: 布设窗体、初始化线程和光标层的其余成员
    /// </summary>
    public partial class PlanLineMainForm : BaseForm
    {
        /// <summary>
        /// 构造时的初始化: 建立布设线图层，挂接光标层和显示设置
        /// </summary>
        private void Init(DisplayConfig config)
        {
            // The chart layer goes in first: the layers built after it take their ids from it.
            ChartMapInit();
            // A layer handed in by the caller is kept; otherwise the form builds its own.
            if (planLineLayer == null)
                PlanLineInit();
            // Subscribed only once planLineLayer exists, whether the caller handed it in or
            // PlanLineInit built it.
            planLineLayer.PlanManager.SaveEvent += new EventHandler(PlanManager_SaveEvent);
            InitViewerCursor();
            // Only stores isSimpleMode here; OnDisplayModeApplied later puts it on the toolbar.
            applyDisplayMode();
        }

        /// <summary>
        /// 打开指定线型的布设窗体: 新建基线，窗体容器收点，完成后由 lineSetForm_DataChangeEventHander 存入
        /// </summary>
        private void ShowLineLayouForm(DrawLineOperation lineOperation)
        {
            // If the open tool form refuses to close, no new layout starts.
            if (!CloseCurrentToolForm())
                return;
            BaseLine line = new BaseLineFactory().CreateBaseLine(lineOperation);
            // A null line from the factory opens no form and leaves editBaseLine as it was.
            if (line == null)
                return;
            line.lineNum = planLineLayer.PlanManager.FindAvailableIndex();
            // lineNum counts from zero and the name from one, so index 0 gives a name ending in
            // "1".
            line.lineName = Properties.Resources.StringBaseLine + (line.lineNum + 1).ToString();
            line.coordLayer = chartLayersViewer.CoordinateLayer;
            editBaseLine = line;

            planDrawform = (PlanDrawForm)line.CreateLineForm();
            planDrawform.CreateNewLine = true;
            planDrawform.AutoSize = true;
            planDrawform.LinePointsChanged += new PlanDrawForm.LinePointsChangedHandler(layoutPlanLineForm_LinePointsChanged);
            planDrawform.DataChangeEventHander += new EventHandler<BaseLineArgs>(lineSetForm_DataChangeEventHander);
            planDrawform.FormClosed += new FormClosedEventHandler(planDrawform_FormClosed);

            formContainer = new DrawPLContainer();
            formContainer.ChildForm = planDrawform;
            // The container forwards each picked point to the form and its completion to Save.
            formContainer.LinePointAdd += new DrawPLContainer.LinePointAddHandler(planDrawform.AddPoint);
            formContainer.LinePointsAddComplete += new DrawPLContainer.LinePointsAddCompleteHandler(planDrawform.Save);
            formContainer.FormClosing += new FormClosingEventHandler(formContainer_FormClosing);
            formContainer.FormClosed += new FormClosedEventHandler(layoutPlanLineForm_FormClosed);
            formContainer.Owner = this;
            currentToolForm = planDrawform;

            LineLayoutLayer_Init();
            chartLayersViewer.CurrentOperation = Operation.Zoom_mode;
            formContainer.Show();
        }

        /// <summary>
        /// 在光标层上标出当前线段的长度(米)，写在线段中点旁
        /// </summary>
        private void DrawSegmentLength(IntPtr hdc, PointXY start, PointXY end)
        {
            double length = HiMaxSys.CurrentCoord.Distance(start.dNorth, start.dEast, end.dNorth, end.dEast);
            Point p1 = chartLayersViewer.CoordinateLayer.CoordToScreen(start);
            Point p2 = chartLayersViewer.CoordinateLayer.CoordToScreen(end);
            string lengthLabel = length.ToString("F2") + "m";
            // Mode 1 is GDI's transparent background, so the label does not blank the chart under
            // it. The old mode and colour are restored afterwards because the cursor layer's DC is
            // shared.
            int oldBkMode = WindowsAPI.GDI.SetBkMode(hdc, 1);
            int oldColor = WindowsAPI.GDI.SetTextColor(hdc, WindowsAPI.GDI.RGB(252, 127, 68));
            // The label sits 5 px right of and below the midpoint, using integer division. Ends at
            // (100,40) and (200,80) put it at (155,65).
            WindowsAPI.GDI.TextOut(hdc, (p1.X + p2.X) / 2 + 5, (p1.Y + p2.Y) / 2 + 5, lengthLabel, lengthLabel.Length);
            WindowsAPI.GDI.SetTextColor(hdc, oldColor);
            WindowsAPI.GDI.SetBkMode(hdc, oldBkMode);
        }

        /// <summary>
        /// 双击时重新显示还开着的平面设计窗体
        /// </summary>
        private void ShowPlanDrawform()
        {
            if (planDrawform == null || planDrawform.IsDisposed)
                return;
            planDrawform.Show();
            planDrawform.Activate();
        }

        /// <summary>
        /// 结束图面绘制: 关闭当前工具窗体
        /// </summary>
        private void CloseForms()
        {
            CloseCurrentToolForm();
        }

        private void chartLayersViewer_OperationStart(object sender, EventArgs e)
        {
            UpdateViewerCursor();
        }

        private void chartLayersViewer_OperationEnd(object sender, EventArgs e)
        {
            UpdateViewerCursor();
            chartLayersViewer.UpdateCursorLayerToScreen();
        }

        /// <summary>
        /// 绘点状态下在光标处标出焦点
        /// </summary>
        private void RedrawCurrentPoint()
        {
            // The tag holds the focused point only while points are being drawn; any other tag
            // draws nothing.
            if (!(chartLayersViewer.CursorLayer.Tag is PointXY))
                return;
            Point pt = chartLayersViewer.CoordinateLayer.CoordToScreen((PointXY)chartLayersViewer.CursorLayer.Tag);
            DrawFocusedPoint(chartLayersViewer.CursorLayer.LayerDC, pt);
        }

        /// <summary>
        /// 关闭前先关掉工具窗体；工具窗体不肯关闭时窗口也不关闭
        /// </summary>
        private bool CanCloseForm()
        {
            return CloseCurrentToolForm();
        }

        private void ReleaseResources()
        {
            LineLayoutLayer_Dispose();
            DisposeCursors();
        }

        private void InitThreadStart()
        {
            // A thread abort, or the form being disposed during load, ends the loader quietly;
            // other exceptions are not caught.
            try
            {
                Init();
            }
            catch (System.Threading.ThreadAbortException)
            {
            }
            catch (ObjectDisposedException)
            {
                // The form closed while the loader thread was still marshalling to it.
            }
        }

        private void OnInitStarted(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
        }

        /// <summary>
        /// 由显示设置得出工具条的显示方式(只算，不动界面: 在加载线程上调用)
        /// </summary>
        private void applyDisplayMode()
        {
            isSimpleMode = HiMaxSys.CurrentDisplayConfig.ToolStripPlanline.ShowText ? DisplayMode.Defualt : DisplayMode.OnlyIcon;
        }

        private void OnDisplayModeApplied(object sender, EventArgs e)
        {
            IsSimpleMode = isSimpleMode;
            DisplayBackground(HiMaxSys.CurrentDisplayConfig.ToolStripPlanline.Show3D);
        }

        private void CheckProMapLayerInited(object sender, EventArgs e)
        {
            // Restores the wait cursor set by OnInitStarted.
            Cursor = Cursors.Default;
            if (proMapLayer != null)
                chartLayersViewer.Invalidate();
        }

        /// <summary>
        /// 求点击处两条设计线的交点，标在光标层上并在状态栏写出坐标
        /// </summary>
        private void FindIntersection(Point location)
        {
            BaseLine[] lines = new BaseLine[0];
            // A false return means nothing lies under the click, and nothing changes.
            if (!planLineLayer.CatchBaseLines(location, ref lines))
                return;
            PointXY click = chartLayersViewer.CoordinateLayer.ScreenToCoord(location);
            PointXY best = new PointXY();
            double bestDistance = double.MaxValue;
            // b starts at a so that the sub-lines of one base line are also tested against each
            // other; the identical Line is skipped below.
            for (int a = 0; a < lines.Length; a++)
                for (int b = a; b < lines.Length; b++)
                    foreach (Line la in lines[a].Lines)
                        foreach (Line lb in lines[b].Lines)
                        {
                            if (la == lb)
                                continue;
                            // A Line with n points has n-1 segments, so one with fewer than two
                            // points adds none.
                            for (int i = 0; i < la.Count - 1; i++)
                                for (int j = 0; j < lb.Count - 1; j++)
                                {
                                    PointXY cross;
                                    if (!SegmentIntersection(la[i], la[i + 1], lb[j], lb[j + 1], out cross))
                                        continue;
                                    // Keeps the crossing nearest the click, in coordinate units.
                                    double d = PointXY.Distance(cross.dNorth, cross.dEast, click.dNorth, click.dEast);
                                    if (d < bestDistance)
                                    {
                                        bestDistance = d;
                                        best = cross;
                                    }
                                }
                        }
            // Still MaxValue means no segments crossed, so the cursor layer and the status text
            // are left untouched.
            if (bestDistance == double.MaxValue)
                return;
            // Stored so that RedrawCurrentPoint can draw it again later.
            chartLayersViewer.CursorLayer.Tag = best;
            DrawFocusedPoint(chartLayersViewer.CursorLayer.LayerDC, chartLayersViewer.CoordinateLayer.CoordToScreen(best));
            chartLayersViewer.UpdateCursorLayerToScreen();
            toolStripStatusLabelTip.Text = best.dNorth.ToString("F8") + ", " + best.dEast.ToString("F8");
        }

        /// <summary>
        /// 两线段的交点；平行或不相交时返回 false
        /// </summary>
        internal static bool SegmentIntersection(PointXY a1, PointXY a2, PointXY b1, PointXY b2, out PointXY cross)
        {
            cross = new PointXY();
            // Cross product of the two directions. It is zero for parallel or collinear segments
            // and for zero-length ones. The 1e-15 limit is absolute and does not scale with
            // coordinate size.
            double d = (a2.dEast - a1.dEast) * (b2.dNorth - b1.dNorth) - (a2.dNorth - a1.dNorth) * (b2.dEast - b1.dEast);
            if (Math.Abs(d) < 1e-15)
                return false;
            // t is the position along a and u the position along b. Both within [0,1] means the
            // crossing lies on both segments, ends included. For a (0,0)-(2,2) and b (0,2)-(2,0)
            // in (N,E): d=8, t=u=0.5, giving the crossing (1,1).
            double t = ((b1.dEast - a1.dEast) * (b2.dNorth - b1.dNorth) - (b1.dNorth - a1.dNorth) * (b2.dEast - b1.dEast)) / d;
            double u = ((b1.dEast - a1.dEast) * (a2.dNorth - a1.dNorth) - (b1.dNorth - a1.dNorth) * (a2.dEast - a1.dEast)) / d;
            if (t < 0 || t > 1 || u < 0 || u > 1)
                return false;
            cross = new PointXY(a1.dNorth + t * (a2.dNorth - a1.dNorth), a1.dEast + t * (a2.dEast - a1.dEast));
            return true;
        }
    }
}
