/*
 * Draws chart search results and manages interactive drawing of marks on layers of
 * chartLayersViewer. A search creates a layer, queries the chart at a point and shows the hits in
 * a MapSearchForm. For marks, MarkToolInit builds the MarkManager and the MarkLayer that holds
 * committed marks. MarkDrawLayer_Init opens a temporary drawing layer whose Tag is the list of new
 * marks. Mouse handlers branch on markTp and cast addMark, so the two must always agree.
 * MarkDrawLayer_Dispose commits the list to the manager, saves it and tears the layer down.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

using WeifenLuo.WinFormsUI.Docking;

using Collector;
using EncViewer;

using SurveyLib;
using static WindowsAPI.GDI;

using Survey.Controls;
namespace Survey
{
    /// <summary>
    /// 基础窗体类（海图显示部件）
    /// </summary>
    public partial class BaseForm : DockContent
    {
        /// <summary>
        /// 绘制查询海图结果绘制
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="lines"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawSearchLines(IntPtr hdc, Point[][] lines)
        {
            int hPenNew, hPenOld;
            // This is only another name for the caller's array, so the caller's lines are drawn as
            // passed.
            Point[][] bLines = lines;

            hPenNew = CreateSolidPen(0, 2, ColorTranslator.ToWin32(System.Drawing.Color.Blue));  // 蓝色实心画笔
            hPenOld = SelectObject(hdc, hPenNew);        // 选入设备

            // With an empty array nothing is drawn, but the pen is still created, selected and
            // deleted.
            for (int i = 0; i < bLines.Length; i++)
            {
                Point[] polyLine = bLines[i];
                Polyline(hdc, polyLine, polyLine.Length);
            }

            // 恢复设备并删除新建的画笔
            SelectObject(hdc, hPenOld);
            // The old pen is selected back first, because a GDI pen should not be deleted while it
            // is still selected into the device context.
            DeleteObject(hPenNew);
        }

        /// <summary>
        /// 绘制查询海图结果区域
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="polygon"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawSearchArea(IntPtr hdc, Point[] polygon)
        {
            int hPenNew, hPenOld, hBrushOld, bkModeOld;

            // Stock object 5 is selected as the brush and the background mode set to 1, so the
            // polygon outline is drawn without a fill.
            hBrushOld = SelectObject(hdc, GetStockObject(5));
            bkModeOld = SetBkMode(hdc, 1);
            hPenNew = CreateSolidPen(5, ColorTranslator.ToWin32(System.Drawing.Color.Red));  // 实心画笔
            hPenOld = SelectObject(hdc, hPenNew);        // 选入设备
           
            Polygon(hdc, polygon, polygon.Length);
            
            // 恢复设备并删除新建的画笔
            SelectObject(hdc, hPenOld);
            // Restoring happens in the same order the objects were replaced: pen, brush, then
            // background mode. The temporary pen is deleted only once it is no longer selected.
            SelectObject(hdc, hBrushOld);
            SetBkMode(hdc, bkModeOld);
            DeleteObject(hPenNew);
        }

        /// <summary>
        /// 海图主窗体地图查询
        /// </summary>
        /// <param name="pos"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void SearchChartMap(Point pos)
        {
            // Each search builds a new layer with an empty Tag. Its redraw is handled by
            // searchLayer_RedrawEvent.
            searchLayer = chartLayersViewer.CreateCompatibleLayer();
            searchLayer.RedrawEvent += new EventHandler(searchLayer_RedrawEvent);
            searchLayer.Tag = null;
            chartLayersViewer.AddLayer(searchLayer);

            // QuePoint's result is cast straight to MapQue[], so an object of any other type
            // throws InvalidCastException here. The same screen point, converted from viewer
            // coordinates, places the form and is passed to Show.
            Survey.Controls.MapSearchForm searchForm = new MapSearchForm((MapQue[])chartViewerLayer.QuePoint(pos));
            searchForm.QueResultSelected += new MapSearchForm.QueResultSelectedHandle(form_QueResultSelectedEvent);
            searchForm.Location = chartLayersViewer.PointToScreen(pos);
            searchForm.FormClosed += new FormClosedEventHandler(MapSearchForm_Closed);
            searchForm.Show(chartLayersViewer.PointToScreen(pos), true);
        }

        #region 标注显示绘制

        /// <summary>
        /// 标注绘制面板Load
        /// </summary>
        /// <param name="fm"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void MarkForm_Load(MarkForm fm)
        {
            fm.MarkOperationChanged += new MarkForm.MarkOperationHandler(SurveyMainForm_MarkOperationChanged);
            // The event subscriptions apply only to this form instance. This call also resets the
            // current mark to a new MarkPoint with markTp Point, so addMark and markTp start out
            // matching.
            usingCatchEndPoint = true;
            fm.MarkTypeChanged += new MarkForm.MarkTypeChangedHandler(SurveyMainForm_MarkTypeChanged);
            fm.MarkAreaStatusChanged += new MarkForm.MarkAreaStatusChangedHandler(SurveyMainForm_MarkAreaStatusChanged);
            fm.MarkPointStatusChanged += new MarkForm.MarkPointStatusChangedHandler(SurveyMainForm_MarkPointStatusChanged);
            fm.MarkLineStatusChanged += new MarkForm.MarkLineStatusChangedHandler(SurveyMainForm_MarkLineStatusChanged);
            fm.MarkLinePointCatchStatusChanged += new MarkForm.MarkLinePointCatchStatusChangedHandler(fm_MarkLinePointCatchStatusChanged);
            addMark = new MarkPoint();
            markTp = MarkType.Point;
        }

        /// <summary>
        /// 标注显示管理器初始化
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void MarkToolInit()
        {
            markLayerData = new MarkManager();
            MarkToolLayerInit();
        }

        /// <summary>
        /// 标注绘制图层初始化
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void MarkToolLayerInit()
        {
            // MyChartLayerList is cast to object[] and its first element's hash code, plus 4, goes
            // to the MarkLayer constructor. An empty list throws IndexOutOfRangeException.
            markLayer = new MarkLayer(chartLayersViewer.Handle, chartLayersViewer.CoordinateLayer, markLayerData, ((object[])chartLayersViewer.MyChartLayerList)[0].GetHashCode() + 4);
            chartLayersViewer.AddLayer(markLayer);
        }

        /// <summary>
        /// 显示标注工具窗体
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void toolStripButtonNode_Click(object sender, EventArgs e)
        {
            // The type check is exact, so only a MarkForm counts, not a subclass. Clicking while a
            // MarkForm is open just closes it, which makes the button a toggle.
            if (currentToolForm != null && currentToolForm.GetType() == typeof(MarkForm))
            {
                CloseCurrentToolForm();
                return;
            }
            // A different tool form must close successfully before the MarkForm opens. If
            // CloseCurrentToolForm returns false, nothing changes.
            if (!CloseCurrentToolForm())
            {
                return;
            }
            currentToolForm = new MarkForm(markLayer, editMark);
            currentToolForm.FormClosed += new FormClosedEventHandler(currentToolForm_FormClosed);
            currentToolForm.Owner = this;
            currentToolForm.Show();
            // The handlers are wired after Show and overwrite addMark and markTp with a point
            // mark.
            MarkForm_Load((MarkForm)currentToolForm);
        }

        /// <summary>
        /// 重置标注图层
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void MarkLayer_Reset()
        {
            // When a mark already exists, its clone replaces it, keeping its type. The switch
            // builds a fresh mark only when addMark is null. For a markTp outside the three cases,
            // addMark stays null.
            if (addMark != null)
            {
                addMark = addMark.Clone();
                return;
            }
            switch (markTp)
            {
                case MarkType.Point:
                    addMark = new MarkPoint();
                    break;
                case MarkType.Line:
                    addMark = new MarkLine();
                    break;
                case MarkType.Area:
                    addMark = new MarkArea();
                    break;
            }
        }

        /// <summary>
        /// 绘制标注图层初始化
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void MarkDrawLayer_Init()
        {
            // Any earlier drawing layer is removed and disposed first, so at most one drawing
            // layer is attached at a time.
            if (markDrawLayer != null)
            {
                chartLayersViewer.RemoveLayer(markDrawLayer);
                markDrawLayer.Dispose();
                markDrawLayer = null;
            }
            markDrawLayer = chartLayersViewer.CreateCompatibleLayer();
            markDrawLayer.RedrawEvent += new EventHandler(markDrawLayer_RedrawEvent);
            List<Mark> ms = new List<Mark>();
            // The empty list in Tag is where new marks collect. MarkDrawLayer_Dispose and the
            // redraw handler both cast Tag back to List<Mark>.
            markDrawLayer.Tag = ms;
            MarkLayer_Reset();
            chartLayersViewer.AddLayer(markDrawLayer);
            // Clearing the cursor Tag makes markDrawLayer_CursorRedraw skip drawing until the
            // mouse moves again.
            chartLayersViewer.CursorLayer.Tag = null;
        }

        /// <summary>
        /// 绘制标注图层释放
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void MarkDrawLayer_Dispose()
        {
            if (markDrawLayer == null)
            {
                return;
            }

            // This relies on MarkDrawLayer_Init having stored the list in Tag.
            List<Mark> ms = (List<Mark>)markDrawLayer.Tag;
            if (ms.Count > 0)
            {
                foreach (Mark item in ms)
                {
                    if (item is MarkLine)
                    {
                        MarkLine l = (MarkLine)item;
                        if (l.ShapeType == MarkLineShape.Curve)
                        {
                            // Curve-shaped lines are passed through CutCurveLine before being
                            // committed; other marks are committed as they are.
                            CutCurveLine(ref l);
                        }
                    }
                }
                // New marks are added to the manager, the committed layer is redrawn, and only
                // then is the data saved. An empty list skips all three steps.
                markLayer.MarkLayerData.AddNewMarks(ms.ToArray());
                markLayer.Redraw();
                markLayer.MarkLayerData.Save();
            }
            chartLayersViewer.RemoveLayer(markDrawLayer);
            markDrawLayer.Dispose();
            markDrawLayer = null;
            // After teardown, editMark is cleared and addMark is reset so the next drawing session
            // starts fresh. The cursor layer is cleared and the viewer is repainted.
            editMark = null;
            MarkLayer_Reset();
            chartLayersViewer.CursorLayer.Clear();
            chartLayersViewer.CursorLayer.Tag = null;
            chartLayersViewer.Invalidate();
        }

        /// <summary>
        /// 绘制监听
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void markDrawLayer_RedrawEvent(object sender, EventArgs e)
        {
            List<Mark> ms = (List<Mark>)markDrawLayer.Tag;
            IntPtr hdc = markDrawLayer.DC;
            if (ms.Count > 0)
            {
                foreach (var item in ms)
                {
                    item.Draw(hdc, chartLayersViewer.CoordinateLayer);
                }
                // NeedRedraw is cleared only when at least one mark was drawn. With an empty list
                // the flag is left as it was.
                markDrawLayer.NeedRedraw = false;
            }
        }

        /// <summary>
        /// 绘制标注图层的鼠标操作（单击）监听（二次封装）
        /// </summary>
        /// <param name="pos"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void markDrawLayer_MouseDown(PointXY pos)
        {
            // Clicks before MarkDrawLayer_Init, or after MarkDrawLayer_Dispose, are ignored.
            if (markDrawLayer == null)
            {
                return;
            }
            switch (markTp)
            {
                case MarkType.Point:
                    // The cast throws InvalidCastException if addMark's runtime type does not
                    // match markTp.
                    MarkPoint mp = (MarkPoint)addMark;
                    markDrawLayer_MouseDown_Point(pos, mp);
                    break;
                case MarkType.Line:
                    MarkLine ml = (MarkLine)addMark;
                    markDrawLayer_MouseDown_Line(pos, ml);
                    break;
                case MarkType.Area:
                    MarkArea ma = (MarkArea)addMark;
                    markDrawLayer_MouseDown_Area(pos, ma);
                    break;
            }
            // Only the drawing layer is redrawn here, then the viewer is invalidated to show it.
            markDrawLayer.Redraw();
            chartLayersViewer.Invalidate();
        }

        /// <summary>
        /// 鼠标方法
        /// </summary>
        /// <param name="pos"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void markDrawLayer_MouseMove(PointXY pos)
        {
            // The position is only stored here; markDrawLayer_CursorRedraw later reads it back
            // from the cursor layer's Tag.
            chartLayersViewer.CursorLayer.Tag = pos;
            chartLayersViewer.UpdateCursorLayerToScreen();
        }

        /// <summary>
        /// 光标重绘（橡皮擦/捕捉点）
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void markDrawLayer_CursorRedraw()
        {
            if (chartLayersViewer.CursorLayer.Tag == null)
            {
                return;
            }
            PointXY pos = (PointXY)chartLayersViewer.CursorLayer.Tag;
            // The cursor layer is marked as redrawn before any drawing. Point marks have no case,
            // so for them nothing is drawn on the cursor layer.
            chartLayersViewer.CursorLayer.NeedRedraw = false;
            switch (markTp)
            {
                case MarkType.Line:
                    MarkLine ml = (MarkLine)addMark;
                    // This draws the rubber-band segment from the line being built to the current
                    // mouse position.
                    DrawEraserLine_Add(pos, ml);
                    break;
                case MarkType.Area:
                    MarkArea ma = (MarkArea)addMark;
                    DrawEraserArea_Add(pos, ma);
                    break;
            }
        }

        /// <summary>
        /// 绘制标注图层的鼠标操作（双击）监听（二次封装）
        /// </summary>
        /// <param name="pos"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void markDrawLayer_MouseDoubleClick(PointXY pos)
        {
            // Unlike a single click, this method does not check whether markDrawLayer is null.
            switch (markTp)
            {
                case MarkType.Point:
                    {
                        MarkPoint mp = (MarkPoint)addMark;
                        // For point marks, a double click is handled the same way as a single
                        // click.
                        markDrawLayer_MouseDown_Point(pos, mp);
                    }
                    break;
                case MarkType.Line:
                    {
                        MarkLine ml = (MarkLine)addMark;
                        markDrawLayer_MouseDoubleClick_Line(pos, ml);
                    }
                    break;
                case MarkType.Area:
                    {
                        MarkArea ma = (MarkArea)addMark;
                        markDrawLayer_MouseDoubleClick_Area(pos, ma);
                    }
                    break;
            }
            // Here the committed markLayer is redrawn, not the drawing layer, and then the viewer
            // is invalidated.
            markLayer.Redraw();
            chartLayersViewer.Invalidate();
        }
        #endregion
    }
}
