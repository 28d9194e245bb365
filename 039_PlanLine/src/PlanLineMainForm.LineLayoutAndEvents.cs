/*
 * Draws and edits a planned line on a layered chart view. The layout layer's Tag holds the placed
 * vertices as a List<PointXY>, which the redraw handler paints as filled squares joined by solid
 * segments. Mouse moves store the cursor position in the cursor layer's Tag and invalidate the
 * view. The cursor redraw then shows snapping and a dashed preview from the last vertex to the
 * cursor. Mouse down hands the position to the active plan drawing tool. The file also holds a
 * mileage sum, lock-free event accessors, the display-mode switch and the constructors that hook
 * the cursor redraw.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Crom.Controls;
using Survey;
using Survey.Controls;
using System.Xml.Serialization;
using SurveyLib;
using Collector;
using System.Runtime.CompilerServices;
using DisplayMode = SingleSurvey.DisplayMode;
using Win32 = WindowsAPI.GDI;

namespace PlanLine
{
    /// <summary>
    /// 工程化的主编辑器
    /// </summary>
    public partial class PlanLineMainForm : BaseForm
    {
        /// <summary>
        /// 绘制布设线
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lineLayoutLayer_RedrawEvent(object sender, EventArgs e)
        {
            // Tag is expected to hold the vertex list; the as cast yields null for any other type.
            List<PointXY> xys = lineLayoutLayer.Tag as List<PointXY>;
            IntPtr hdc = lineLayoutLayer.LayerDC;

            // Each vertex gets one node and each consecutive pair one segment, so 3 points give 3
            // nodes and 2 segments; with no points nothing is drawn and IsNull is left unchanged.
            if (xys.Count > 1)
            {
                DrawLineElement2(hdc, xys[0]);
                for (int i = 1; i < xys.Count; i++)
                {
                    DrawLineElement2(hdc, xys[i]);
                    DrawLineElement2(hdc, xys[i - 1], xys[i]);
                }
                lineLayoutLayer.IsNull = false;
            }
            else if (xys.Count == 1)
            {
                DrawLineElement2(hdc, xys[0]);
                lineLayoutLayer.IsNull = false;
            }
        }

        /// <summary>
        /// 绘制BaseLine线段
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        private void DrawLineElement2(IntPtr hdc, PointXY start,PointXY end)
        {
            
            // Chart coordinates are converted to screen pixels on every redraw, so the line
            // follows zooming and panning.
            Point p = chartLayersViewer.CoordinateLayer.CoordToScreen(start);
            Point p2 = chartLayersViewer.CoordinateLayer.CoordToScreen(end);
            // A new 2-pixel pen is created for each segment and deleted at the end of the call.
            int hPen3 = Win32.CreatePen(0, 2, Win32.RGB(252, 127, 68));
            // 用刚创建的这个笔替换设备描述表中的旧笔;
            int hOldPen3 = Win32.SelectObject(hdc, hPen3);
            // The previous background mode is saved so it can be put back after the line is drawn.
            int oldBkMode = Win32.SetBkMode(hdc, 1);
            Win32.MoveTo(hdc, p.X, p.Y);
            Win32.LineTo(hdc, p2.X, p2.Y);
            Win32.SetBkMode(hdc, oldBkMode);
            //恢复设备描述表
            Win32.SelectObject(hdc, hOldPen3);
            // The pen is deselected before it is deleted, because a GDI object still selected into
            // a device context should not be deleted.
            Win32.DeleteObject(hPen3);
        }
        /// <summary>
        ///绘制节点
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="start"></param>
        private void DrawLineElement2(IntPtr hdc, PointXY start)
        {
            // Overload with one point draws a vertex node rather than a segment.
            Point p = chartLayersViewer.CoordinateLayer.CoordToScreen(start);

            int hPen3 = Win32.CreatePen(0, 1, Win32.RGB(252, 127, 68));
            // 用刚创建的这个笔替换设备描述表中的旧笔;
            int hOldPen3 = Win32.SelectObject(hdc, hPen3);
            int hBrush = Win32.CreateSolidBrush(Win32.RGB(252, 127, 68));
            int hOldBrush = Win32.SelectObject(hdc, hBrush);
            
            // The node is a square spanning 5 pixels either side of the vertex, outlined by the
            // 1-pixel pen and filled by the brush of the same colour.
            Win32.Rectangle(hdc, p.X - 5, p.Y - 5 , p.X + 5, p.Y + 5);
            
            //恢复设备描述表
            Win32.SelectObject(hdc, hOldPen3);
            // Both the old pen and the old brush are restored before the new ones are deleted.
            Win32.SelectObject(hdc, hOldBrush);
            Win32.DeleteObject(hPen3);
            Win32.DeleteObject(hBrush);
        }

        protected void LineLayoutLayer_MouseMove(PointXY pos)
        {
            if (null != formContainer)
                formContainer.CurPosition = pos;
            // The cursor position is handed to the cursor layer through its Tag, which
            // LineLayoutLayer_CursorRedraw reads back.
            chartLayersViewer.CursorLayer.Tag = pos;
            chartLayersViewer.Invalidate();
        }

        protected void LineLayoutLayer_CursorRedraw()
        {
            // With no tool open, no cursor feedback is drawn.
            if (currentToolForm == null)
            {
                return;
            }
            if (currentToolForm is PlanDrawForm)//平面元素
            {
                // Before the first mouse move the Tag holds no position, so there is nothing to
                // draw.
                if (!(chartLayersViewer.CursorLayer.Tag is PointXY))
                {
                    return;
                }
                chartLayersViewer.CursorLayer.IsNull = false;
                PointXY rPoint = (PointXY)chartLayersViewer.CursorLayer.Tag;
                IntPtr hdc = chartLayersViewer.CursorLayer.LayerDC;
                // CatchPoint2 can replace rPoint through ref with the caught point, so the marker
                // and the preview line below use the snapped position.
                if (CanCatchPort)
                {
                    //是否靠近断点
                    if (CatchPoint2(chartLayersViewer.CoordinateLayer.CoordToScreen(rPoint), ref rPoint))
                    {
                        DrawCatchPoint(hdc, chartLayersViewer.CoordinateLayer.CoordToScreen(rPoint));
                    }
                }
                // For this tool only the snap marker is shown, with no preview line.
                if (currentToolForm is SectorBaseLineForm)//断面要素光标
                {
                    return;
                }
                List<PointXY> lineXYs = (List<PointXY>)lineLayoutLayer.Tag;
                // With no vertices placed yet there is no last vertex to draw a preview from.
                if (lineXYs.Count > 0)
                {
                    Point start = chartLayersViewer.CoordinateLayer.CoordToScreen(lineXYs[lineXYs.Count - 1]);
                    Point end = chartLayersViewer.CoordinateLayer.CoordToScreen(rPoint);
                    // Pen style 1 gives a dashed line in GDI's numbering, which sets the preview
                    // apart from the solid segments already placed.
                    int hPen = Win32.CreatePen(1, 1, Win32.RGB(252, 127, 68));
                    // 用刚创建的这个笔替换设备描述表中的旧笔;
                    int hOldPen = Win32.SelectObject(hdc, hPen);
                    int oldBkMode = Win32.SetBkMode(hdc, 1);
                    Win32.MoveTo(hdc, start.X, start.Y);
                    Win32.LineTo(hdc, end.X, end.Y);
                    // While an area is being set, a second line from the first vertex to the
                    // cursor previews the closed shape; with vertices A and B and cursor C, the
                    // lines B–C and A–C are drawn.
                    if (planDrawform is AreaSetForm)//设置区域
                    {
                        if (lineXYs.Count > 1)
                        {
                            Point first = chartLayersViewer.CoordinateLayer.CoordToScreen(lineXYs[0]);
                            Win32.MoveTo(hdc, first.X, first.Y);
                            Win32.LineTo(hdc, end.X, end.Y);
                        }
                    }
                    // The DC state is restored before the length label is drawn on the same cursor
                    // layer DC.
                    Win32.SetBkMode(hdc, oldBkMode);
                    Win32.SelectObject(hdc, hOldPen);
                    Win32.DeleteObject(hPen);
                    //绘制当前线段长度
                    DrawSegmentLength(chartLayersViewer.CursorLayer.LayerDC, lineXYs[lineXYs.Count - 1], (PointXY)chartLayersViewer.CursorLayer.Tag);
                }
            }
        }
        /// <summary>
        /// 平面布设鼠标焦点
        /// </summary>
        /// <param name="pos">当前光标位置</param>
        protected void LineLayoutLayer_MouseDown(PointXY pos)
        {
            //从指定位置查询在此处的基本线
            BaseLine designLine;
            // A click is ignored unless a plan drawing tool is active.
            if (null != currentToolForm)
            {
                if (currentToolForm is PlanDrawForm)
                {
                    if (planDrawform.IsDrawFromLine)
                    {
                        // designLine is cleared before the ref call so that nothing from an
                        // earlier click is carried over.
                        designLine = null;
                        // In line mode the click adds an existing base line, and only when one is
                        // caught at that screen position; otherwise the click position becomes a
                        // new vertex.
                        if (planLineLayer.CatchCommmonBaseLine(chartLayersViewer.CoordinateLayer.CoordToScreen(pos), ref designLine))
                        {
                            planDrawform.AddBaseLine(designLine);
                        }
                    }
                    else
                    {
                        planDrawform.AddPoint(pos);
                    }
                }
            }
        }

        /// <summary>
        /// 计算设计线路里程
        /// </summary>
        /// <param name="XYline">设计线路</param>
        /// <returns>里程</returns>
        private double ComulateMileage(PointXY[] XYline)
        {
            // Sums the straight-line lengths between consecutive points; for (0,0), (3,4), (3,10)
            // in (north, east) this gives 5 + 6 = 11.
            double lineSum = 0;
            int i = 0;
            // An empty or single-point array skips the loop and returns 0.
            while (i < XYline.Length - 1)
            {
                lineSum = lineSum + Math.Sqrt((XYline[i].dNorth - XYline[i + 1].dNorth) * (XYline[i].dNorth - XYline[i + 1].dNorth) + (XYline[i].dEast - XYline[i + 1].dEast) * (XYline[i].dEast - XYline[i + 1].dEast));
                i++;
            }
            return lineSum;
        }

        public delegate void DrawHandler();

        /// <summary>
        /// 绘制参考信息委托
        /// </summary>
        public event DrawHandler DrawRefEvent
        {
            // Lock-free add: a combined delegate is built from a snapshot and installed only if
            // the field still equals that snapshot; if another thread changed it meanwhile, the
            // loop retries with the newer value.
            add
            {
                DrawHandler _origin =drawHandler;
                DrawHandler _comparand;

                do
                {
                    _comparand = _origin;
                    DrawHandler _value = (DrawHandler)Delegate.Combine(_comparand, value);
                    _origin = Interlocked.CompareExchange<DrawHandler>(ref drawHandler, _value, _comparand);
                }
                while (_origin != _comparand);
            }
            // Removal uses the same retry loop; removing a handler that is not registered leaves
            // the list unchanged.
            remove
            {
                DrawHandler _origin = drawHandler;
                DrawHandler _comparand;

                do
                {
                    _comparand = _origin;
                    DrawHandler _value = (DrawHandler)Delegate.Remove(_comparand, value);
                    _origin = Interlocked.CompareExchange<DrawHandler>(ref drawHandler, _value, _comparand);
                }
                while (_origin != _comparand);
            }
        }

        /// <summary>
        /// Same compare-and-swap pattern as DrawRefEvent, applied to the linesHandler field.
        /// </summary>
        public event Action<Line[]> SeletedAreaLineEventHander
        {
            add
            {
                Action<Line[]> _origin = linesHandler;
                Action<Line[]> _comparand;

                do
                {
                    _comparand = _origin;
                    Action<Line[]> _value = (Action<Line[]>)Delegate.Combine(_comparand, value);
                    _origin = Interlocked.CompareExchange<Action<Line[]>>(ref linesHandler, _value, _comparand);
                }
                while (_origin != _comparand);
            }
            remove
            {
                Action<Line[]> _origin = linesHandler;
                Action<Line[]> _comparand;

                do
                {
                    _comparand = _origin;
                    Action<Line[]> _value = (Action<Line[]>)Delegate.Remove(_comparand, value);
                    _origin = Interlocked.CompareExchange<Action<Line[]>>(ref linesHandler, _value, _comparand);
                }
                while (_origin != _comparand);
            }
        }
        /// <summary>
        /// 显示方式
        /// </summary>
        public DisplayMode IsSimpleMode
        {
            get { return isSimpleMode; }
            // The value is stored first and then applied to the display, and any unlisted mode
            // falls back to the default layout.
            set
            {
                isSimpleMode = value;
                switch (isSimpleMode)
                {
                    case DisplayMode.Defualt:
                        setDefaultMode();
                        break;
                    case DisplayMode.OnlyIcon:
                        DisplayIcon(new Size(23, 22), false);
                        break;
                    case DisplayMode.OnlyText:
                        DisplayText(true);
                        break;
                    default:
                        setDefaultMode();
                        break;
                }
            }
        }

        public PlanLineMainForm()
        {
            ChildType = 2;
            // InitializeComponent must run first, because the cursor layer hooked on the next line
            // belongs to the viewer it creates.
            InitializeComponent();
            
            chartLayersViewer.CursorLayer.RedrawEvent += new EventHandler( CursorLayer_RedrawEvent);
            
            // Init receives the current display configuration after the cursor redraw handler is
            // hooked.
            Init(HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig);
        }

        public PlanLineMainForm(PLineLayer plLayer)
        {
            ChildType = 2;
            InitializeComponent();

            chartLayersViewer.CursorLayer.RedrawEvent += new EventHandler(CursorLayer_RedrawEvent);
            // The supplied layer is assigned before Init runs, so Init sees it rather than an
            // unset field.
            planLineLayer = plLayer;
            Init(HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig);
        }

    }

}
