/*
 * Renders a review layer: the DXF entities and depth soundings held by a ProMapManager are
 * projected through a CoordinateLayer's scale, origin and angle and drawn with GDI and GDI+ calls
 * onto a layer surface. Invalidate chooses the path. With fewer than 500 objects it draws straight
 * onto this layer. Otherwise it starts a background thread that draws into the off-screen merger,
 * copies the result into this layer and into the cached lastChartMap, then pushes it to the
 * screen. The UI thread and the worker share processStatus and restartDrawLayer under
 * drawStatusSync, and each surface is touched under its own LayerDCLock.
 */
using Collector;
using DXFReader;
using DXFReader.BLOCKS;
using DXFReader.DataStruct;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using SCollector.FunctionClass;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Threading;
using WindowsAPI;

namespace SurveyLib
{
    /// <summary>
    /// 审图层
    /// </summary>
    public partial class ProMapLayer : ChartLayer
    {
        #region 属性
        /// <summary>
        /// 图层名称
        /// </summary>
        override public string LayerName
        {
            get { return Properties.Resources.StrProMapLayer; }
        }
        /// <summary>
        /// lastChartMap
        /// </summary>
        private CoordinateLayer lastChartMap = null;
        /// <summary>
        /// lastChartMap复位标志
        /// </summary>
        private bool lastChartMapFlag = false;
        /// <summary>
        /// 坐标图层
        /// </summary>
        private CoordinateLayer coordLayer;
        /// <summary>
        /// 绘制线程
        /// </summary>
        private Thread drawThread = null;
        /// <summary>
        /// 绘制线程结果数据
        /// </summary>
        private volatile bool restartDrawLayer = false;
        /// <summary>
        /// Guards the status check against the end of a background redraw.
        /// </summary>
        private readonly object drawStatusSync = new object();
        /// <summary>
        /// 审图数据对象
        /// </summary>
        private ProMapManager proMapLayerData = null;
        /// <summary>
        /// 审图数据对象
        /// </summary>
        public ProMapManager ProMapLayerData
        {
            get { return proMapLayerData; }
        }
        /// <summary>
        /// 处理任务线程状态
        /// </summary>
        private ProcessStatus processStatus = ProcessStatus.Free;
        /// <summary>
        /// 当前绘制状态
        /// </summary>
        public ProcessStatus CurrentProcessStatus
        {
            // Read without drawStatusSync, so the value can change right after it is returned; a
            // caller can only treat it as a snapshot.
            get { return processStatus; }
        }
        /// <summary>
        /// 图层合并容器
        /// </summary>
        private ChartLayer merger;
        #endregion
        /// <summary>
        /// 审图层构造函数
        /// </summary>
        /// <param name="hwnd">图层句柄</param>
        /// <param name="coord">绑定的坐标层</param>
        /// <param name="data">绑定的审图数据管理器</param>
        public ProMapLayer(System.IntPtr hwnd, CoordinateLayer coord, ProMapManager data)
            : base(hwnd, coord.LayerSize)
        {
            // Every surface is sized from the coordinate layer at construction; later size changes
            // are picked up by DrawMap, which resizes merger and lastChartMap to LayerSize before
            // using them.
            this.coordLayer = coord;
            this.proMapLayerData = data;

            // merger is the background pass's own drawing surface, so the long draw does not touch
            // this layer's DC until the finished image is copied over.
            this.merger = new ChartLayer(Hwnd, this.LayerSize);

            // lastChartMap holds a copy of the last completed background pass together with the
            // scale, origin and angle it was stored with; it and this layer get the coordinate
            // layer's transparent colour, and DrawMap passes this layer's colour on to merger
            // before each pass.
            lastChartMap = new CoordinateLayer(Hwnd, LayerSize);
            lastChartMap.TransparentColor = coord.TransparentColor;
            TransparentColor = coord.TransparentColor;
        }

        /// <summary>
        /// 审图层构造函数
        /// </summary>
        /// <param name="hwnd"></param>
        /// <param name="coord"></param>
        /// <param name="data"></param>
        /// <param name="id"></param>
        public ProMapLayer(System.IntPtr hwnd, CoordinateLayer coord, ProMapManager data, int id)
            : base(hwnd, coord.LayerSize, id)
        {
            // Same setup as the other constructor, with the id forwarded to the base ChartLayer.
            this.coordLayer = coord;
            this.proMapLayerData = data;
            this.merger = new ChartLayer(Hwnd, this.LayerSize);

            lastChartMap = new CoordinateLayer(Hwnd, LayerSize);
            lastChartMap.TransparentColor = coord.TransparentColor;
            TransparentColor = coord.TransparentColor;
        }

        /// <summary>
        /// 刷新图层
        /// </summary>
        override public void Invalidate()
        {
            // Any exception from either path is swallowed by the empty catch, so the caller gets
            // no signal that a redraw failed.
            try
            {
                // Path choice: with, say, 120 objects everything is drawn synchronously on the
                // calling thread; at 500 or more the work moves to a background thread and this
                // call returns at once.
                if (proMapLayerData.ObjectCount < 500)
                {
                    // base.Invalidate and the direct draw run together under LayerDCLock, so a
                    // background pass cannot copy its image into this DC between them.
                    lock (this.LayerDCLock)
                    {
                        base.Invalidate();
                        // Draws on this layer's DC directly; on this path nothing is copied into
                        // merger or lastChartMap.
                        DrawMap(this);
                    }
                    return;
                }
                lock (this.LayerDCLock)
                {
                    base.Invalidate();
                    // lastChartMapFlag becomes true only after a background pass has stored its
                    // image and view state; until then the cached layer has nothing to offer, and
                    // only afterwards is it handed to LayerCoordinateConvert together with the
                    // coordinate layer and this layer, ahead of starting the new pass.
                    if (lastChartMapFlag)
                    {
                        CoordinateLayer.LayerCoordinateConvert(coordLayer, this, lastChartMap, lastChartMap);
                    }
                }
                // drawStatusSync makes this busy check and the worker's final restart check
                // mutually exclusive: a request either sees Free and starts a thread, or sees a
                // running pass and sets restartDrawLayer before that pass can decide to stop, so
                // no request is lost.
                lock (drawStatusSync)
                {
                    if (processStatus != ProcessStatus.Free)
                    {
                        // The running worker sees this flag in its per-entity checks (abandoning
                        // the current pass), in its do-while condition, or in its final check, and
                        // in each case redraws with the current view.
                        restartDrawLayer = true;
                        return;
                    }
                    // A new Thread is created for every started pass; the field is overwritten, so
                    // Dispose only stops the most recent one.
                    drawThread = new Thread(new ThreadStart(this.DrawMap));
                    restartDrawLayer = false;
                    // Copying the caller's cultures makes number formatting, such as the depth
                    // labels' "0.00", use the same decimal separator as the UI thread.
                    drawThread.CurrentCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
                    drawThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
                    // A background thread does not keep the process alive at exit if a pass is
                    // still running.
                    drawThread.IsBackground = true;
                    // Status is set before Start, still inside the lock, so a second Invalidate
                    // arriving before the thread is scheduled already sees the pass as busy.
                    processStatus = ProcessStatus.Runing;
                    drawThread.Start();
                }
            }
            catch { }
        }
        /// <summary>
        /// 释放资源
        /// </summary>
        override public void Dispose()
        {
            // drawThread is set only when a background pass was started; the synchronous path
            // never creates one.
            if (drawThread != null)
                try
                {
                    // Stops a draw that may still be running and waits for it, so it no longer
                    // touches the surfaces once they are freed; any exception from the abort is
                    // swallowed.
                    drawThread.Abort();
                    drawThread.Join();
                }
                catch { }

            // The surfaces are freed under this layer's LayerDCLock, the lock Invalidate and the
            // worker take when they touch this layer's DC.
            lock (LayerDCLock)
            {
                lastChartMap.Dispose();
                merger.Dispose();
            }

            // The base layer is disposed last, after the surfaces that were created from its Hwnd
            // and LayerSize.
            base.Dispose();
        }
        /// <summary>
        /// 绘制审图数据
        /// </summary>
        private void DrawMap()
        {
            // Runs on the worker thread created in Invalidate; the status was already Runing there
            // and is set again here, and this method sets it back to Free at its end.
            processStatus = ProcessStatus.Runing;
        // Jump target for a restart requested after the drawing loop ended; every pass starts
        // again from a resized or cleared merger.
        redraw:
            do
            {
                // Cleared at the start of each pass; a request arriving during the pass sets it
                // again, which makes DrawMap(ChartLayer) return early and the loop repeat, so only
                // a pass that ran to completion is copied.
                restartDrawLayer = false;

                // Taken from this layer every pass, so both surfaces share one transparent colour
                // when the image is copied.
                merger.TransparentColor = TransparentColor;
                //修改大小
                if (merger.LayerSize != LayerSize)
                {
                    // After a size change, such as a window resize, merger is resized to match
                    // instead of being cleared.
                    merger.Resize(LayerSize);
                }
                else
                {
                    merger.Clear();
                }

                // merger's own lock is held during the long draw, not this layer's, so Invalidate
                // and Dispose are not blocked on LayerDCLock meanwhile.
                lock (merger.LayerDCLock)
                {
                    DrawMap(merger);
                }
            } while (restartDrawLayer);
            
            //拷贝
            lock (LayerDCLock)
            {
                // The finished image replaces this layer's content; IsNull is cleared here when
                // merger got content, never set, so an empty pass leaves it as base.Invalidate
                // left it.
                merger.CopyTo(LayerDC, new Point(0, 0), false);

                // 没有对象
                if (!merger.IsNull)
                    IsNull = false;
            }

            // The same image goes to lastChartMap, resized first if the layer size changed,
            // together with the coordinate layer's scale, origin and angle as they are at this
            // moment; Invalidate relies on these once lastChartMapFlag is set.
            lock (lastChartMap.LayerDCLock)
            {
                //（重要）刷新完成前复位lastChartMap坐标
                if (lastChartMap.LayerSize != LayerSize)
                {
                    //修改大小
                    lastChartMap.Resize(LayerSize);
                }
                merger.CopyTo(lastChartMap.LayerDC, new Point(0, 0), false);

                if (!merger.IsNull)
                    lastChartMap.IsNull = false;

                lastChartMap.CurrentScale = coordLayer.CurrentScale;
                lastChartMap.CurrentOrgPt = coordLayer.CurrentOrgPt;
                lastChartMap.CurrentAngle = coordLayer.CurrentAngle;

                // Set only after both image and view state are stored.
                lastChartMapFlag = true;
            }

            //刷新屏幕
            UpdateToScreen();
            // Final check under drawStatusSync: if Invalidate asked for a restart after the loop
            // ended, jumping back (which releases the lock) runs another full pass; otherwise Free
            // is published while Invalidate is locked out, so its next call starts a new thread.
            lock (drawStatusSync)
            {
                // A request that arrived after the last pass check starts another pass.
                if (restartDrawLayer)
                {
                    goto redraw;
                }

                processStatus = ProcessStatus.Free;
            }
        }

        /// <summary>
        /// 计算两点之间的距离
        /// </summary>
        /// <param name="pt1">测深点</param>
        /// <param name="pt2">测深点</param>
        /// <returns></returns>
        private double GetDistance(PointXY pt1, PointXY pt2)
        {
            // Plain Euclidean distance on the north and east components; for example N 3, E 0 to N
            // 0, E 4 gives sqrt(9 + 16) = 5.
            double dy = pt1.dNorth - pt2.dNorth;
            double dx = pt1.dEast - pt2.dEast;
            return Math.Sqrt(dy * dy + dx * dx);
        }
        /// <summary>
        /// 在图层上绘制审图的对象
        /// </summary>
        /// <param name="layer"></param>
        private void DrawMap(ChartLayer layer)
        {
            // layer is this layer on the synchronous path or merger on the background path; either
            // way the clip rectangle comes from this layer's LayerSize, which DrawMap resizes
            // merger to match.
            IntPtr hDC = layer.LayerDC;
            Rectangle clipRect = new Rectangle(new Point(0, 0), this.LayerSize);

            #region 绘制dxf映射数据
            // The whole DXF section is skipped when the layer has no device context; the depth
            // points below are still processed.
            if (hDC.ToInt32() != 0)
            {
                // Entity groups are drawn in a fixed order, so later groups (texts, points,
                // dimensions, blocks, and finally depth points) paint over earlier ones; every
                // loop checks restartDrawLayer before each entity so a pending restart abandons
                // the pass within one entity.
                foreach (DXFLine line in this.proMapLayerData.DxfLines)
                {
                    if (restartDrawLayer) return;
                    // Each Draw overload reports whether it put something on the surface (some
                    // kinds report true unconditionally), and a true result clears the layer's
                    // IsNull.
                    if (Draw(hDC, line, clipRect))
                        layer.IsNull = false;
                }
                foreach (DXFLWPolyline polyLine in this.proMapLayerData.DxfLwPolylines)
                {
                    if (restartDrawLayer) return;
                    if (Draw(hDC, polyLine, clipRect))
                        layer.IsNull = false;
                }
                foreach (DXFPolyline polyline in this.proMapLayerData.DxfPolylines)
                {
                    if (restartDrawLayer) return;
                    if (Draw(hDC, polyline, clipRect))
                        layer.IsNull = false;
                }
                foreach (DXFArc arc in this.proMapLayerData.DxfArcs)
                {
                    if (restartDrawLayer) return;
                    if (Draw(hDC, arc, clipRect))
                        layer.IsNull = false;
                }
                foreach (DXFCircle circle in this.proMapLayerData.DxfCircles)
                {
                    if (restartDrawLayer) return;
                    if (Draw(hDC, circle, clipRect))
                        layer.IsNull = false;
                }
                foreach (DXFEllipse ellipse in this.proMapLayerData.DxfEllipses)
                {
                    if (restartDrawLayer) return;
                    if (Draw(hDC, ellipse, clipRect))
                        layer.IsNull = false;
                }

                // Splines go through GDI+ with one Graphics wrapping the same DC for the whole
                // loop; the using block disposes it even on an early return.
                using (Graphics grh = Graphics.FromHdc(hDC))
                {
                    foreach (DXFSpline Spline in this.proMapLayerData.DxfSpline)
                    {
                        if (restartDrawLayer) return;
                        if (Draw(grh, Spline, clipRect))
                            layer.IsNull = false;

                    }
                }

                foreach (DXFText text in this.proMapLayerData.DxfTexts)
                {
                    if (restartDrawLayer) return;
                    if (Draw(hDC, text, clipRect))
                        layer.IsNull = false;
                }
                foreach (DXFPoint point in this.proMapLayerData.DxfPoint)
                {
                    if (restartDrawLayer) return;
                    if (Draw(hDC, point, clipRect))
                        layer.IsNull = false;
                }
                foreach (DXFDimension dimension in this.proMapLayerData.DxfDimension)
                {
                    if (restartDrawLayer) return;
                    if (Draw(hDC, dimension, clipRect))
                        layer.IsNull = false;
                }
                //绘制独立实体中的文字属性
                foreach (DXFAttrib dxfAttrib in this.proMapLayerData.DXFAttrib)
                {
                    if (restartDrawLayer) return;
                    if (Draw(hDC, dxfAttrib, clipRect))
                        layer.IsNull = false;
                }
                //绘制块
                if (this.proMapLayerData.Blocks.Blocks != null)
                {
                    // Block definitions are drawn from their stored entities at those entities'
                    // own coordinates through the normal Draw overloads, with no insert offset,
                    // rotation or scale; only lines, lightweight polylines, arcs and dimensions
                    // are handled, other kinds inside a block are passed over, and this loop has
                    // no restartDrawLayer check.
                    foreach (DXFBlockElement blockElement in this.proMapLayerData.Blocks.Blocks.Values)
                    {   
                        //再绘制块
                        foreach (DXFLayer item in blockElement.BlockData)
                        {
                            if (item is DXFLine)
                            {
                                DXFLine data = (item as DXFLine);
                                if (Draw(hDC, data, clipRect))
                                    layer.IsNull = false;
                            }
                            if (item is DXFLWPolyline)
                            {
                                DXFLWPolyline data = (item as DXFLWPolyline);
                                if (Draw(hDC, data, clipRect))
                                    layer.IsNull = false;
                            }
                            if (item is DXFArc)
                            {
                                DXFArc data = (item as DXFArc);
                                if (Draw(hDC, data, clipRect))
                                    layer.IsNull = false;
                            }
                            if (item is DXFDimension)
                            {
                                DXFDimension data = (item as DXFDimension);
                                if (Draw(hDC, data, clipRect))
                                    layer.IsNull = false;
                            }
                        }
                    }
                }
            }
            #endregion
            #region 绘制测深点
            // referPoint starts at the screen origin and carries the last drawn position from one
            // sounding to the next so DrawDepth can thin out soundings that land almost on top of
            // each other; flagSize sets both the marker size and that thinning distance.
            Point referPoint = new Point(0, 0);
            int flagSize = 4;
            PointXY referPt = new PointXY();
            foreach (PointNED sr in this.proMapLayerData.DepthPoint)
            {
                // Soundings also honour a restart; they come after all DXF content so their
                // markers and labels sit on top.
                if (restartDrawLayer) return;
                if (DrawDepth(hDC, ref referPoint, sr, flagSize, clipRect))
                    layer.IsNull = false;
                referPt.dEast = sr.Y;
                referPt.dNorth = sr.X;
            }
            #endregion
        }

        /// <summary>
        /// 获取测深点颜色
        /// </summary>
        /// <param name="sr">测深点数据</param>
        /// <returns></returns>
        private Color GetPointColor(PointNED sr)
        {
            // The colour rules come from the record parameters of the current display config.
            var rd = (HiMaxSys.CurrentDisplayConfig as SCollector.FunctionClass.SingleDisplayConfig).RecordParam;

            // Depth is compared as an absolute value, so -3.2 and 3.2 get the same colour; blue
            // stays whenever a mode's data is missing or no rule matches.
            double depth = Math.Abs(sr.Depth);
            //color
            Color color = Color.Blue;
            switch (rd.ColorMode)
            {
                case RecordColorMode.Double:
                    // Double mode needs at least two template colours: depths up to and including
                    // DepthThreshold take the first, deeper ones the second, e.g. threshold 5
                    // gives 5.0 the first colour and 5.01 the second; with fewer colours blue
                    // stays.
                    if (rd.ColorsTemplate.Length >= 2)
                    {
                        if (depth <= rd.DepthThreshold)
                        {
                            color = rd.ColorsTemplate[0];
                        }
                        else if (depth > rd.DepthThreshold)
                        {
                            color = rd.ColorsTemplate[1];
                        }
                    }
                    break;
                case (RecordColorMode)3: // FixedDepth: 049 has no value for it (reported)
                    // The colour is taken from GetDepthColor using the configured MinDepth and
                    // MaxDepth range.
                    color = HCollector.FunctionClass.ConvertTools.GetDepthColor(depth, rd.MinDepth, rd.MaxDepth);
                    break;
                case RecordColorMode.Single:
                    // Single mode uses the first template colour when one exists.
                    if (rd.ColorsTemplate.Length > 0)
                    {
                        color = rd.ColorsTemplate[0];
                    }
                    break;
                case RecordColorMode.Colorful:
                    // Colorful mode takes the first table entry whose half-open range [Min, Max)
                    // holds the depth, so with ranges 0-5 and 5-10 a depth of exactly 5 falls in
                    // the second; a depth outside every range, or a null table, keeps blue.
                    if (rd.ColorTable != null)
                    {
                        foreach (var c in rd.ColorTable)
                        {
                            if (depth >= c.Min && depth < c.Max)
                            {
                                color = c.Color;
                                break;
                            }
                        }
                    }
                    break;
            }

            return color;
        }

        /// <summary>
        /// 绘制测深点
        /// </summary>
        /// <param name="hdc">绘图上下文</param>
        /// <param name="referPoint">记录上一次绘制位置信息</param>
        /// <param name="sr">测深数据</param>
        /// <param name="flagSize">标记宽度</param>
        /// <param name="clipRect">绘图区域</param>
        /// <returns></returns>
        private bool DrawDepth(System.IntPtr hdc, ref Point referPoint, PointNED sr, int flagSize, Rectangle clipRect)
        {
            bool result = false;
            Point pt = coordLayer.CoordToScreen(new PointXY(sr.X, sr.Y));
            // Thinning: a sounding closer than flagSize/2 pixels on both axes to the last position
            // is skipped without moving referPoint; with flagSize 4 the limit is 2, so (101,100)
            // after (100,100) is skipped while (102,100) is drawn.
            if (Math.Abs(pt.X - referPoint.X) < flagSize / 2 && Math.Abs(pt.Y - referPoint.Y) < flagSize / 2)
            {
                return result;
            }
            // Red is kept for the 异常 and 水深 software types; all others take the depth-dependent
            // colour from GetPointColor.
            Color color = Color.Red;
            if (HiMaxSys.SoftwareType != HiMaxType.异常 && HiMaxSys.SoftwareType != HiMaxType.水深)
            {
                color = this.GetPointColor(sr);
            }
            //获取测深测深点的的颜色

            if (clipRect.Contains(pt))
            {
                // Every GDI object below is created, selected, then deselected and deleted, and
                // background mode and text colour are restored, so the DC is left as it was after
                // each sounding.
                int Depthcolor = GDI.RGB(color.R, color.G, color.B);
                int pen = GDI.CreatePen((int)GDI.PenType.PS_SOLID, 1, Depthcolor);
                int oldPen = GDI.SelectObject(hdc, pen);
                int oldBkMode = GDI.SetBkMode(hdc, (int)GDI.BkMode.TRANSPARENT);
                int oldColor = GDI.SetTextColor(hdc, Depthcolor);
                // Label height is flagSize clamped to 12..48 pixels; with flagSize 4 it becomes
                // 12.
                int textSize = flagSize;
                if (textSize < 12)
                    textSize = 12;
                else if (textSize > 48)
                    textSize = 48;
                //创建字体
                int font = GDI.CreateFont(textSize, 0, "Arial");
                int oldFont = GDI.SelectObject(hdc, font);

                // The text box starts at the point and spans flagSize pixels right and up, i.e.
                // (x, y-4) to (x+4, y) for flagSize 4; DT_VCENTER takes effect together with
                // DT_SINGLELINE and centres the label vertically in that box.
                RECT textRect = new RECT();
                textRect.Left = pt.X;
                textRect.Right = pt.X + flagSize;
                textRect.Top = pt.Y - flagSize;
                textRect.Bottom = pt.Y;
                // The label is the signed depth with two decimals, e.g. -12.3 becomes "-12.30".
                string depthText = sr.Depth.ToString("0.00");
                GDI.DrawText(hdc, depthText, StringStream.GetByteCount(depthText), ref textRect, GDI.DT_VCENTER | GDI.DT_LEFT | GDI.DT_SINGLELINE);
                GDI.SelectObject(hdc, oldFont);
                GDI.DeleteObject(font);

                int BrushColor = GDI.CreateSolidBrush(Depthcolor);
                int oldBrush = GDI.SelectObject(hdc, BrushColor);
                // The marker is a filled triangle with its tip at the sounding and its base
                // flagSize*3/5 pixels to the left and flagSize tall; with flagSize 4 and integer
                // division the corners are (x,y), (x-2,y-2), (x-2,y+2), and the last point repeats
                // the first.
                Point[] pts = new Point[4];
                pts[0].X = pt.X;
                pts[0].Y = pt.Y;

                pts[1].X = pt.X - flagSize * 3 / 5;
                pts[1].Y = pt.Y - flagSize / 2;

                pts[2].X = pt.X - flagSize * 3 / 5;
                pts[2].Y = pt.Y + flagSize / 2;

                pts[3].X = pt.X;
                pts[3].Y = pt.Y;
                GDI.Polygon(hdc, pts, pts.Length);

                GDI.SelectObject(hdc, oldBrush);
                GDI.DeleteObject(BrushColor);


                GDI.SelectObject(hdc, oldPen);
                GDI.DeleteObject(pen);
                GDI.SetBkMode(hdc, oldBkMode);
                GDI.SetTextColor(hdc, oldColor);
                result = true;
            }

            // referPoint moves to every sounding that passed the thinning test, including ones
            // outside clipRect, while the result is true only when something was drawn.
            referPoint = pt;
            return result;
        }
        /// <summary>
        /// 绘制点实体
        /// </summary>
        /// <param name="hdc">绘图上下文</param>
        /// <param name="point">点实体数据</param>
        /// <param name="clipRect">绘图区域</param>
        private bool Draw(System.IntPtr hdc, DXFPoint point, Rectangle clipRect)
        {
            // A point entity is a single pixel in its layer colour; points outside the clip
            // rectangle are skipped and report false.
            bool result = false;
            Point pt = coordLayer.CoordToScreen(new PointXY(point.Point.X, point.Point.Y));
            if (clipRect.Contains(pt))
            {
                GDI.SetPixel(hdc, pt.X, pt.Y, GDI.RGB(point.LayerColor.R, point.LayerColor.G, point.LayerColor.B));
                result = true;
            }
            return result;
        }

        /// <summary>
        /// 绘制插入实体
        /// </summary>
        /// <param name="hdc">绘图上下文</param>
        /// <param name="insert">插入实体数据</param>
        /// <param name="clipRect">绘图区域</param>
        private bool Draw(System.IntPtr hdc, DXFInsert insert, Rectangle clipRect)
        {
            // Visibility is decided by the insertion point alone: an insert whose point is
            // off-screen is skipped even if its shapes would reach into view.
            bool isNull = false;
            Point pt = coordLayer.CoordToScreen(new PointXY(insert.InsertPosition.X, insert.InsertPosition.Y));

            if (clipRect.Contains(pt))
            {
                DXFBlockElement bEle = null;
                // The block is looked up by name; an unknown name draws nothing, yet the method
                // still reports true because the insertion point was inside.
                if (this.proMapLayerData.Blocks.Blocks.ContainsKey(insert.BlockName))
                {
                    bEle = this.proMapLayerData.Blocks.Blocks[insert.BlockName];
                }
                if (bEle != null)
                {
                    DrawBlock(hdc, insert, bEle, clipRect);
                }
                isNull = true;
            }
            return isNull;
        }
        /// <summary>
        /// 绘制属性
        /// </summary>
        /// <param name="hdc">绘图上下文</param>
        /// <param name="attrib">文字属性</param>
        /// <param name="clipRect">绘图区域</param>
        /// <returns></returns>
        private bool Draw(System.IntPtr hdc, DXFAttrib attrib, Rectangle clipRect)
        {
            bool isNull = false;
            Point pt = coordLayer.CoordToScreen(new PointXY(attrib.Position.X, attrib.Position.Y));
            if (clipRect.Contains(pt))
            {
                Point pos = coordLayer.CoordToScreen(new PointXY(attrib.Position.X, attrib.Position.Y));
                int textHight = 0;
                int fontHandle = 0;
                // GDI escapement is in tenths of a degree: the attribute angle in degrees plus the
                // view angle converted from radians, times 10; e.g. 30 degrees with a view angle
                // of pi/6 gives (30 + 30) * 10 = 600.
                int fontDirection = (int)((attrib.Angle + coordLayer.CurrentAngle * 180 / Math.PI) * 10);
                string tempText = attrib.AttribValue;

                // An empty value is shown as "0".
                if (tempText == "")
                {
                    tempText = "0";
                }

                // This text-type comparison picks both the height factor here and the font face
                // further down.
                if (attrib.TextType == Encoding.UTF8.GetString(Encoding.Default.GetBytes(Properties.Resources.StringMap)))
                {
                    // Screen height grows with text height and shrinks with the current scale:
                    // height 2 at scale 1000 gives (2 / 0.4) * 1900 / 1000 = 9.5, truncated to 9,
                    // or 10 with the 2000 factor of the other branch.
                    textHight = (int)((attrib.TextHeight / 0.4) * 1900 / coordLayer.CurrentScale);
                }
                else
                {
                    textHight = (int)((attrib.TextHeight / 0.4) * 2000 / coordLayer.CurrentScale);
                }
                //距离太小就无需描绘文字了
                if (textHight < 4)
                {
                    // Below 4 pixels the attribute is reduced to one pixel at its position, blue
                    // on the 白色背景 theme and the layer colour otherwise, and still counts as drawn.
                    if (HiMaxSys.themestyle.Type == HCollector.DataSturct.ThemeStyle.ThemeStyleMode.白色背景)
                    {
                        GDI.SetPixel(hdc, pos.X, pos.Y, GDI.RGB(Color.Blue.R, Color.Blue.G, Color.Blue.B));
                    }
                    else
                    {
                        GDI.SetPixel(hdc, pos.X, pos.Y, GDI.RGB(attrib.LayerColor.R, attrib.LayerColor.G, attrib.LayerColor.B));
                    }
                    return true;
                }

                //****************数据库保存斜杠问题**********************
                if (attrib.AttribValue.Contains("\\P"))
                {
                    // Each literal \P sequence in the value is replaced by a line feed.
                    tempText = attrib.AttribValue.Replace("\\P", "\n");
                }


                if (attrib.TextType == Encoding.UTF8.GetString(Encoding.Default.GetBytes(Properties.Resources.StringMap)))
                {
                    // For that text type a value containing a hyphen uses plain Arial and any
                    // other value the "Arial Italic" face; other text types always use Arial;
                    // weight 400 is the normal weight.
                    if (tempText.Contains("-"))
                    {
                        fontHandle = GDI.CreateFont(textHight, 0, fontDirection, 0, 400, 0, 0, 0, 0, 0, 0, 0, 32, "Arial");
                    }
                    else
                    {
                        fontHandle = GDI.CreateFont(textHight, 0, fontDirection, 0, 400, 0, 0, 0, 0, 0, 0, 0, 32, "Arial Italic");
                    }
                }
                else
                {
                    fontHandle = GDI.CreateFont(textHight, 0, fontDirection, 0, 400, 0, 0, 0, 0, 0, 0, 0, 32, "Arial");
                }
                //创建字体


                int oldFont = GDI.SelectObject(hdc, fontHandle);
                // Baseline alignment makes pos the start of the text's baseline, and the
                // transparent background mode paints only the glyphs.
                int oldAlign = GDI.SetTextAlign(hdc, (int)GDI.AlignText.TA_BASELINE);
                int oldMode = GDI.SetBkMode(hdc, (int)GDI.BkMode.TRANSPARENT);
                int oldColor = 0;
                if (HiMaxSys.themestyle.Type == HCollector.DataSturct.ThemeStyle.ThemeStyleMode.白色背景)
                {
                    oldColor = GDI.SetTextColor(hdc, GDI.RGB(Color.Blue.R, Color.Blue.G, Color.Blue.B));
                }
                else
                {
                    oldColor = GDI.SetTextColor(hdc, GDI.RGB(attrib.LayerColor.R, attrib.LayerColor.G, attrib.LayerColor.B));
                }

                // The length passed is the byte count of the text in Encoding.Default rather than
                // tempText.Length, so for multibyte characters it is larger than the character
                // count.
                int strLen = Encoding.Default.GetByteCount(tempText);
                GDI.TextOut(hdc, pos.X, pos.Y, tempText, strLen);

                // State is restored in reverse order, and the font is deselected before
                // DeleteObject because a font still selected into a DC is not deleted.
                GDI.SetTextColor(hdc, oldColor);
                GDI.SetBkMode(hdc, oldMode);
                GDI.SetTextAlign(hdc, oldAlign);
                GDI.SelectObject(hdc, oldFont);
                GDI.DeleteObject(fontHandle);

                isNull = true;
            }
            return isNull;
        }
        /// <summary>
        /// 绘制块
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="insert"></param>
        /// <param name="block"></param>
        /// <param name="clipRect"></param>
        private void DrawBlock(System.IntPtr hdc, DXFInsert insert, DXFBlockElement block, Rectangle clipRect)
        {
            // Block content is placed relative to the insert's screen point: block-local sizes go
            // through GetScreenLength, and Y offsets are subtracted because screen Y grows
            // downward.
            Point pt = coordLayer.CoordToScreen(new PointXY(insert.InsertPosition.X, insert.InsertPosition.Y));

            // 绘制块
            Point newPt = pt;
            foreach (DXFLayer blockItem in block.BlockData)
            {
                // Point items are offset by their local X and Y but neither rotated nor scaled,
                // and take the insert's colour.
                if (blockItem is DXFPoint)
                {
                    newPt = pt;
                    DXFPoint point = (blockItem as DXFPoint);
                    newPt.X += (int)coordLayer.GetScreenLength(point.Point.X);
                    newPt.Y -= (int)coordLayer.GetScreenLength(point.Point.Y);

                    GDI.SetPixel(hdc, newPt.X, newPt.Y, GDI.RGB(insert.LayerColor.R, insert.LayerColor.G, insert.LayerColor.B));
                }
                // Line items are converted from their own coordinates with CoordToScreen rather
                // than offset from the insert point, then clipped, and only the first clipped
                // segment is drawn with the line's own colour and width.
                if (blockItem is DXFLine)
                {
                    DXFLine line = (blockItem as DXFLine);
                    List<Point> pts = new List<Point>();
                    Point fromPt = coordLayer.CoordToScreen(new PointXY(line.StartPoint.X, line.StartPoint.Y));
                    Point toPt = coordLayer.CoordToScreen(new PointXY(line.EndPoint.X, line.EndPoint.Y));

                    var clips = AreaClip.ClipPolyline(new Point[] { fromPt, toPt }, clipRect);
                    if (clips.Length > 0 && clips[0].Length > 1)
                    {
                        int pen = GDI.CreatePen(0, (int)line.LayerLineWidth, GDI.RGB(line.LayerColor.R, line.LayerColor.G, line.LayerColor.B));
                        int oldPen = GDI.SelectObject(hdc, pen);

                        GDI.MoveTo(hdc, clips[0][0].X, clips[0][0].Y);
                        GDI.LineTo(hdc, clips[0][1].X, clips[0][1].Y);

                        GDI.SelectObject(hdc, oldPen);
                        GDI.DeleteObject(pen);
                    }

                }
                if (blockItem is DXFLWPolyline)
                {
                    // Each node's offset becomes a length and direction and is rotated:
                    // cosA*cos(t) + sinA*sin(t) is cos(A - t), and with t = -Rotate it turns the
                    // offset counterclockwise by Rotate degrees before the insert's X and Y scale
                    // apply; e.g. a node 10 px along X with Rotate 90 and scale 1 lands 10 px
                    // above the insert point.
                    DXFLWPolyline polygon = (blockItem as DXFLWPolyline);
                    List<Point> pts = new List<Point>();
                    PointD[] nodes = polygon.NodePoint;

                    for (int k = 0; k < nodes.Length; k++)
                    {
                        double pointX = coordLayer.GetScreenLength(nodes[k].X);
                        double pointY = coordLayer.GetScreenLength(nodes[k].Y);

                        double tempDist = Math.Sqrt(Math.Pow(pointX, 2) + Math.Pow(pointY, 2));
                        double rotateAngleR = -insert.Rotate / 180 * Math.PI;
                        double cosA = pointX / tempDist;
                        double sinA = pointY / tempDist;
                        double sinAngle = Math.Sin(rotateAngleR);
                        double cosAngle = Math.Cos(rotateAngleR);
                        newPt = pt;
                        newPt.X += (int)(tempDist * (cosA * cosAngle + sinA * sinAngle) * insert.Scale.X);
                        newPt.Y -= (int)(tempDist * (sinA * cosAngle - cosA * sinAngle) * insert.Scale.Y);
                        pts.Add(newPt);
                    }
                    //线型
                    //坐标窗的边界
                    double lineWidth = coordLayer.GetScreenLength(polygon.FixWidth);
                    // Pen width is the fixed width in pixels, truncated, so widths under one pixel
                    // become 0, which GDI draws one pixel wide; the colour comes from the insert.
                    int pen = GDI.CreatePen(0, (int)lineWidth,
                            GDI.RGB(insert.LayerColor.R, insert.LayerColor.G, insert.LayerColor.B));
                    int oldPen = GDI.SelectObject(hdc, pen);
                    GDI.Polyline(hdc, pts.ToArray(), pts.ToArray().Length);
                    GDI.SelectObject(hdc, oldPen);
                    GDI.DeleteObject(pen);
                }
                // Heavy polylines get the same rotation and scaling; their width comes from
                // LayerLineWidth converted to pixels.
                if (blockItem is DXFPolyline)
                {
                    DXFPolyline polygon = (blockItem as DXFPolyline);
                    List<Point> pts = new List<Point>();
                    DXFVertex[] nodes = polygon.Vertexs;
                    for (int k = 0; k < nodes.Length; k++)
                    {
                        double pointX = coordLayer.GetScreenLength(nodes[k].X);
                        double pointY = coordLayer.GetScreenLength(nodes[k].Y);

                        double tempDist = Math.Sqrt(Math.Pow(pointX, 2) + Math.Pow(pointY, 2));
                        double rotateAngleR = -insert.Rotate / 180 * Math.PI;
                        double cosA = pointX / tempDist;
                        double sinA = pointY / tempDist;
                        double sinAngle = Math.Sin(rotateAngleR);
                        double cosAngle = Math.Cos(rotateAngleR);
                        newPt = pt;
                        newPt.X += (int)(tempDist * (cosA * cosAngle + sinA * sinAngle) * insert.Scale.X);
                        newPt.Y -= (int)(tempDist * (sinA * cosAngle - cosA * sinAngle) * insert.Scale.Y);
                        pts.Add(newPt);
                    }
                    //线型
                    //坐标窗的边界
                    double lineWidth = coordLayer.GetScreenLength(polygon.LayerLineWidth);
                    int pen = GDI.CreatePen(0, (int)lineWidth,
                            GDI.RGB(insert.LayerColor.R, insert.LayerColor.G, insert.LayerColor.B));
                    int oldPen = GDI.SelectObject(hdc, pen);
                    GDI.Polyline(hdc, pts.ToArray(), pts.ToArray().Length);
                    GDI.SelectObject(hdc, oldPen);
                    GDI.DeleteObject(pen);
                }
                // Hatch boundaries are transformed like polylines, then filled and outlined
                // through GDI+ in the insert's colour, with a separate Graphics on the shared DC
                // for each boundary.
                if (blockItem is DXFHatch)
                {
                    DXFLWPolyline[] lines = (blockItem as DXFHatch).BoundaryArray;
                    foreach (DXFLWPolyline polygon in lines)
                    {
                        List<Point> pts = new List<Point>();
                        PointD[] nodes = polygon.NodePoint;

                        double lineWidth = coordLayer.GetScreenLength(polygon.FixWidth);
                        for (int k = 0; k < nodes.Length; k++)
                        {
                            double pointX = coordLayer.GetScreenLength(nodes[k].X);
                            double pointY = coordLayer.GetScreenLength(nodes[k].Y);

                            double tempDist = Math.Sqrt(Math.Pow(pointX, 2) + Math.Pow(pointY, 2));
                            double rotateAngleR = -insert.Rotate / 180 * Math.PI;
                            double cosA = pointX / tempDist;
                            double sinA = pointY / tempDist;
                            double sinAngle = Math.Sin(rotateAngleR);
                            double cosAngle = Math.Cos(rotateAngleR);
                            newPt = pt;
                            newPt.X += (int)(tempDist * (cosA * cosAngle + sinA * sinAngle) * insert.Scale.X);
                            newPt.Y -= (int)(tempDist * (sinA * cosAngle - cosA * sinAngle) * insert.Scale.Y);
                            pts.Add(newPt);
                        }

                        //填充
                        using (Graphics g = Graphics.FromHdc(hdc))
                        {
                            using (Brush br = new SolidBrush(insert.LayerColor))
                            {
                                g.FillPolygon(br, pts.ToArray());
                            }
                            //边界
                            using (Pen pen = new Pen(insert.LayerColor))
                            {
                                g.DrawPolygon(pen, pts.ToArray());
                            }
                        }
                    }
                }

            }
        }
        /// <summary>
        /// 绘制块
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="insert"></param>
        /// <param name="hatch"></param>
        private bool Draw(System.IntPtr hdc, DXFInsert insert, DXFHatch hatch)
        {
            // Each boundary keeps only the nodes whose screen position lies inside the coordinate
            // layer's bounds, so a partly visible outline loses its outside corners; more than
            // three remaining nodes are needed to fill and outline it in the boundary's colour,
            // and the result is always true.
            DXFLWPolyline[] lines = hatch.BoundaryArray;
            foreach (DXFLWPolyline polygon in lines)
            {
                List<Point> pts = new List<Point>();
                PointD[] nodes = polygon.NodePoint;

                for (int k = 0; k < nodes.Length; k++)
                {
                    Point pt = coordLayer.CoordToScreen(new PointXY(nodes[k].X, nodes[k].Y));
                    Rectangle clipRect = new Rectangle(new Point(0, 0), coordLayer.LayerSize);
                    if (clipRect.Contains(pt))
                    {
                        pts.Add(pt);
                    }

                }
                if (pts.Count > 3)
                {
                    //填充
                    using (Graphics g = Graphics.FromHdc(hdc))
                    {
                        using (Brush br = new SolidBrush(polygon.LayerColor))
                        {
                            g.FillPolygon(br, pts.ToArray());
                        }
                        //边界
                        using (Pen pen = new Pen(polygon.LayerColor))
                        {
                            g.DrawPolygon(pen, pts.ToArray());
                        }
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// 绘制文字数据
        /// </summary>
        /// <param name="hdc">绘图上下文</param>
        /// <param name="text">文字数据</param>
        /// <param name="clipRect">绘图区域</param>
        private bool Draw(System.IntPtr hdc, DXFText text, Rectangle clipRect)
        {
            bool isNull = false;
            // Visibility and text placement use Position; the TextAlignment point below is only
            // used for the single-pixel fallback.
            Point pt = coordLayer.CoordToScreen(new PointXY(text.Position.X, text.Position.Y));
            if (clipRect.Contains(pt))
            {
                //获取当前比例尺下字体的大小
                Point pos = coordLayer.CoordToScreen(new PointXY(text.TextAlignment.X, text.TextAlignment.Y));

                // Height is text height / 0.3 * 2000 / scale: height 1.5 at scale 1000 gives 5 *
                // 2000 / 1000 = 10 pixels.
                int textHight = (int)((text.TextHeight / 0.3) * 2000 / coordLayer.CurrentScale);
                //距离太小就无需描绘文字了
                if (textHight < 4)
                {
                    if (HiMaxSys.themestyle.Type == HCollector.DataSturct.ThemeStyle.ThemeStyleMode.白色背景)
                    {
                        GDI.SetPixel(hdc, pos.X, pos.Y, GDI.RGB(Color.Blue.R, Color.Blue.G, Color.Blue.B));
                    }
                    else
                    {
                        GDI.SetPixel(hdc, pos.X, pos.Y, GDI.RGB(text.LayerColor.R, text.LayerColor.G, text.LayerColor.B));
                    }
                    return true;
                }

                //创建字体
                int fontDirection = (int)((text.Angle + coordLayer.CurrentAngle * 180 / Math.PI) * 10);
                string tempText = text.Text;
                if (text.Text.Contains("\\P"))
                {
                    tempText = text.Text.Replace("\\P", "\n");
                }

                //剔除单行文本前缀，其他的被截断
                int opt = text.Text.Length;
                int optex = text.Text.LastIndexOf(";");
                int cut = opt - (optex + 1);
                tempText = text.Text.Substring(optex + 1, cut);

                // Same font setup as attributes but always Arial; the output and restore sequence
                // matches the attribute path.
                int fontHandle = GDI.CreateFont(textHight, 0, fontDirection, 0, 400, 0, 0, 0, 0, 0, 0, 0, 32, "Arial");
                int oldFont = GDI.SelectObject(hdc, fontHandle);
                int oldAlign = GDI.SetTextAlign(hdc, (int)GDI.AlignText.TA_BASELINE);
                int oldMode = GDI.SetBkMode(hdc, (int)GDI.BkMode.TRANSPARENT);
                int oldColor = 0;
                if (HiMaxSys.themestyle.Type == HCollector.DataSturct.ThemeStyle.ThemeStyleMode.白色背景)
                {
                    oldColor = GDI.SetTextColor(hdc, GDI.RGB(Color.Blue.R, Color.Blue.G, Color.Blue.B));
                }
                else
                {
                    oldColor = GDI.SetTextColor(hdc, GDI.RGB(text.LayerColor.R, text.LayerColor.G, text.LayerColor.B));
                }

                int strLen = Encoding.Default.GetByteCount(tempText);
                GDI.TextOut(hdc, pt.X, pt.Y, tempText, strLen);

                GDI.SetTextColor(hdc, oldColor);
                GDI.SetBkMode(hdc, oldMode);
                GDI.SetTextAlign(hdc, oldAlign);
                GDI.SelectObject(hdc, oldFont);
                GDI.DeleteObject(fontHandle);

                isNull = true;
            }
            return isNull;
        }
        /// <summary>
        /// 绘制椭圆数据
        /// </summary>
        /// <param name="hdc">绘图上下文</param>
        /// <param name="ellipse">椭圆数据</param>
        /// <param name="clipRect">绘图区域</param>
        private bool Draw(System.IntPtr hdc, DXFEllipse ellipse, Rectangle clipRect)
        {
            return false;
        }
        /// <summary>
        /// 绘制圆弧数据
        /// </summary>
        /// <param name="hdc">绘图上下文</param>
        /// <param name="arc">圆弧数据</param>
        /// <param name="clipRect">绘图区域</param>
        private bool Draw(System.IntPtr hdc, DXFArc arc, Rectangle clipRect)
        {
            bool isNull = false;
            // The arc's screen rectangle is spanned by its start and end points, and its centre is
            // taken as the midpoint between them.
            Point fromPt = coordLayer.CoordToScreen(new PointXY(arc.StartPoint.X, arc.StartPoint.Y));
            Point toPt = coordLayer.CoordToScreen(new PointXY(arc.EndPoint.X, arc.EndPoint.Y));

            Rectangle arcRect = new Rectangle(fromPt.X, fromPt.Y, toPt.X - fromPt.X, toPt.Y - fromPt.Y);//弧的定位尺寸
            if (arcRect.IntersectsWith(clipRect))
            {
                Point cen = new Point((arcRect.Left + arcRect.Right) / 2, (arcRect.Top + arcRect.Bottom) / 2);
                //屏幕上的圆弧宽和高
                int width = arcRect.Right - arcRect.Left;
                int hight = arcRect.Bottom - arcRect.Top;

                // Radius is the rectangle's diagonal divided by sqrt(2) and by 2; e.g. a 60 by 80
                // rectangle has diagonal 100, giving 100 / 1.414 / 2 = 35 pixels.
                int drawRadii = (int)(Math.Sqrt(width * width + hight * hight) / Math.Sqrt(2) / 2);//圆弧半径
                // Sweep is end minus start angle in degrees; a non-positive sweep wraps by 360, so
                // start 350 and end 10 give -340 + 360 = 20.
                float sweepAngle = (float)(arc.EndAngle - arc.StartAngle);//圆弧扫过的角度
                // Start angle in radians including the view rotation; the begin point below
                // subtracts the sine term because screen Y grows downward.
                double radialAngle = (arc.StartAngle / 180.0 * Math.PI + coordLayer.CurrentAngle);//圆弧的开始角度
                Point beginPoint = new Point(cen.X + (int)(drawRadii * Math.Cos(radialAngle)),
                                (int)(cen.Y - drawRadii * Math.Sin(radialAngle)));
                if (sweepAngle <= 0)
                {
                    sweepAngle = sweepAngle + 360;
                }
                int penHandle = 0;
                // On the 白色背景 theme arcs, like lines, circles, lightweight polylines and texts,
                // are drawn in blue; otherwise in their layer colour.
                if (HiMaxSys.themestyle.Type == HCollector.DataSturct.ThemeStyle.ThemeStyleMode.白色背景)
                {
                    penHandle = GDI.CreatePen((int)GDI.PenType.PS_SOLID, (int)arc.LayerLineWidth,
                    GDI.RGB(Color.Blue.R, Color.Blue.G, Color.Blue.B));
                }
                else
                {
                    penHandle = GDI.CreatePen((int)GDI.PenType.PS_SOLID, (int)arc.LayerLineWidth,
                    GDI.RGB(arc.LayerColor.R, arc.LayerColor.G, arc.LayerColor.B));
                }

                int OrgPenHandle = GDI.SelectObject(hdc, penHandle);
                // AngleArc draws a straight line from the current position to the arc's start, so
                // the pen is first moved to the computed begin point to keep that segment to zero
                // length.
                GDI.MoveTo(hdc, beginPoint.X, beginPoint.Y);
                GDI.AngleArc(hdc, cen.X, cen.Y, drawRadii,
                    (float)(radialAngle / Math.PI * 180), sweepAngle);
                /*最近在实现画圆弧时遇到了问题，画出的弧只是一条直线，但是也不报错，
                费了不少时间才找到问题。原来是指定的角度不对，
                这个AngleArc函数在画弧的时候，是默认按照逆时针方向从X轴正方向开始画的。
                也就是说如果从X轴正方向顺时针开始画弧的话，StartAngle就成了负值，所以才出现了这种情况。*/
                GDI.SelectObject(hdc, OrgPenHandle);
                GDI.DeleteObject(penHandle);
                isNull = true;
            }
            return isNull;
        }
        /// <summary>
        /// 绘制圆数据
        /// </summary>
        /// <param name="hdc">绘图上下文</param>
        /// <param name="circle">圆数据</param>
        /// <param name="clipRect">绘图区域</param>
        private bool Draw(System.IntPtr hdc, DXFCircle circle, Rectangle clipRect)
        {
            bool isNull = false;
            Point cen = coordLayer.CoordToScreen(new PointXY(circle.Center.X, circle.Center.Y));
            // The screen radius is the distance from the centre to the point one radius east of
            // it (the radius is kept in the same converted units as the centre), so the view
            // rotation does not change it.
            Point edge = coordLayer.CoordToScreen(new PointXY(circle.Center.X, circle.Center.Y + circle.Radiu));
            int screenR = (int)Math.Sqrt((double)(edge.X - cen.X) * (edge.X - cen.X) + (double)(edge.Y - cen.Y) * (edge.Y - cen.Y));
            Point pt1 = new Point(cen.X - screenR, cen.Y - screenR);
            Point pt2 = new Point(cen.X + screenR, cen.Y + screenR);
            Rectangle circleRect = new Rectangle(pt1.X, pt1.Y, pt2.X - pt1.X, pt2.Y - pt1.Y);

            // The outline is skipped when it cannot reach the view: either its box misses the clip
            // rectangle, or the box contains it and all four clip corners lie inside the circle;
            // e.g. centre (400,300) with radius 1000 on an 800 by 600 view has its farthest corner
            // 500 px away, so nothing is drawn.
            if (circleRect.IntersectsWith(clipRect) && !(circleRect.Contains(clipRect) && CornersInsideCircle(cen, screenR, clipRect)))
            {
                int hPen = 0;
                if (HiMaxSys.themestyle.Type == HCollector.DataSturct.ThemeStyle.ThemeStyleMode.白色背景)
                {
                    hPen = GDI.CreatePen((int)GDI.PenType.PS_SOLID, (int)circle.LayerLineWidth,
                    GDI.RGB(Color.Blue.R, Color.Blue.G, Color.Blue.B));
                }
                else
                {
                    hPen = GDI.CreatePen((int)GDI.PenType.PS_SOLID, (int)circle.LayerLineWidth,
                    GDI.RGB(circle.LayerColor.R, circle.LayerColor.G, circle.LayerColor.B));
                }
                int oldPen = GDI.SelectObject(hdc, hPen);
                // The stock null brush is selected so Ellipse draws only the outline and leaves
                // the inside unfilled.
                GDI.SelectObject(hdc, GDI.GetStockObject(GDI.GDIObject.Null_Brush));
                GDI.Ellipse(hdc, circleRect.X, circleRect.Y,
                    circleRect.X + circleRect.Width,
                    circleRect.Y + circleRect.Height);
                GDI.SelectObject(hdc, oldPen);
                GDI.DeleteObject(hPen);

                isNull = true;
            }
            return isNull;
        }

        /// <summary>
        /// Whether all four corners of the box lie strictly inside the circle.
        /// </summary>
        private static bool CornersInsideCircle(Point center, int radiu, Rectangle box)
        {
            // Right and Bottom are the exclusive edges (X + Width, Y + Height), so the corners
            // tested lie one pixel past the last covered pixel.
            Point[] corners = new Point[]
            {
                new Point(box.Left, box.Top),
                new Point(box.Right, box.Top),
                new Point(box.Left, box.Bottom),
                new Point(box.Right, box.Bottom)
            };
            // Squares are computed in long because far off-screen coordinates such as 50000 would
            // overflow int when squared (2.5e9); a corner exactly on the circle counts as outside.
            long r2 = (long)radiu * radiu;
            foreach (Point c in corners)
            {
                long dx = (long)c.X - center.X;
                long dy = (long)c.Y - center.Y;
                if (dx * dx + dy * dy >= r2)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 绘制画线数据
        /// </summary>
        /// <param name="hdc">绘图上下文</param>
        /// <param name="line">画线数据</param>
        /// <param name="clipRect">绘图区域</param>
        private bool Draw(System.IntPtr hdc, DXFLine line, Rectangle clipRect)
        {
            bool isNull = false;
            Point fromPt = coordLayer.CoordToScreen(new PointXY(line.StartPoint.X, line.StartPoint.Y));
            Point toPt = coordLayer.CoordToScreen(new PointXY(line.EndPoint.X, line.EndPoint.Y));
            // ClipPolyline can return several pieces; a two-point line yields at most one, and
            // only its first two points are drawn.
            var clips = AreaClip.ClipPolyline(new Point[] { fromPt, toPt }, clipRect);
            if (clips.Length > 0 && clips[0].Length > 1)
            {
                int hPen = 0;
                if (HiMaxSys.themestyle.Type == HCollector.DataSturct.ThemeStyle.ThemeStyleMode.白色背景)
                {
                    hPen = GDI.CreatePen((int)GDI.PenType.PS_SOLID, (int)line.LayerLineWidth,
                    GDI.RGB(Color.Blue.R, Color.Blue.G, Color.Blue.B));
                }
                else
                {
                    hPen = GDI.CreatePen((int)GDI.PenType.PS_SOLID, (int)line.LayerLineWidth,
                    GDI.RGB(line.LayerColor.R, line.LayerColor.G, line.LayerColor.B));
                }
                int oldPen = GDI.SelectObject(hdc, hPen);

                GDI.MoveTo(hdc, clips[0][0].X, clips[0][0].Y);
                GDI.LineTo(hdc, clips[0][1].X, clips[0][1].Y);

                GDI.SelectObject(hdc, oldPen);
                GDI.DeleteObject(hPen);
                isNull = true;
            }
            return isNull;
        }
        /// <summary>
        /// 绘制标注数据
        /// </summary>
        /// <param name="hdc">绘图上下文</param>
        /// <param name="dimension">标注数据</param>
        /// <param name="clipRect">绘图区域</param>
        private bool Draw(System.IntPtr hdc, DXFDimension dimension, Rectangle clipRect)
        {
            //标注文字
            DXFText text = new DXFText();
            // The label is built as a text entity at the dimension's text centre, carrying its
            // text, colour and angle, and is drawn through Draw(DXFText) after the mark line.
            text.Position = new PointD(dimension.TextCenterPoint.X, dimension.TextCenterPoint.Y, 0);
            text.Text = dimension.Text;
            text.LayerColor = dimension.LayerColor;
            text.Angle = dimension.Angle;

            //标注线
            Point fromPt = coordLayer.CoordToScreen(new PointXY(dimension.MarkStart.X, dimension.MarkStart.Y));
            Point toPt = coordLayer.CoordToScreen(new PointXY(dimension.MarkEnd.X, dimension.MarkEnd.Y));
            // The mark line between MarkStart and MarkEnd is clipped and drawn like a plain line.
            var clips = AreaClip.ClipPolyline(new Point[] { fromPt, toPt }, clipRect);
            if (clips.Length > 0 && clips[0].Length > 1)
            {
                int hPen = 0;
                if (HiMaxSys.themestyle.Type == HCollector.DataSturct.ThemeStyle.ThemeStyleMode.白色背景)
                {
                    hPen = GDI.CreatePen((int)GDI.PenType.PS_SOLID, (int)dimension.LayerLineWidth,
                    GDI.RGB(Color.Blue.R, Color.Blue.G, Color.Blue.B));
                }
                else
                {
                    hPen = GDI.CreatePen((int)GDI.PenType.PS_SOLID, (int)dimension.LayerLineWidth,
                    GDI.RGB(dimension.LayerColor.R, dimension.LayerColor.G, dimension.LayerColor.B));
                }
                int oldPen = GDI.SelectObject(hdc, hPen);

                GDI.MoveTo(hdc, clips[0][0].X, clips[0][0].Y);
                GDI.LineTo(hdc, clips[0][1].X, clips[0][1].Y);

                GDI.SelectObject(hdc, oldPen);
                GDI.DeleteObject(hPen);
            }
            Draw(hdc, text, clipRect);
            // Always true, whether or not the line or the label was visible.
            return true;
        }
        #region GDI只支持贝塞尔曲线来描绘弯曲线
        /// <summary>
        /// 绘制插入块对象中的填充区域
        /// </summary>
        /// <param name="hdc">绘图上下文</param>
        /// <param name="insert">插入数据</param>
        /// <param name="hatch">HATCH数据</param>
        /// <param name="clipRect">绘图区域</param>
        private bool Draw(System.IntPtr hdc, DXFInsert insert, DXFHatch hatch, Rectangle clipRect)
        {
            // Each node starts from its own screen position, and the rotated, scaled offset of its
            // screen-length coordinates (the same rotation as in DrawBlock) is added on top; any
            // boundary with at least one point is filled and outlined in the hatch colour, and the
            // result is always true.
            DXFLWPolyline[] lines = hatch.BoundaryArray;
            foreach (DXFLWPolyline polygon in lines)
            {
                List<Point> pts = new List<Point>();
                PointD[] nodes = polygon.NodePoint;

                for (int k = 0; k < nodes.Length; k++)
                {

                    double pointX = coordLayer.GetScreenLength(nodes[k].X);
                    double pointY = coordLayer.GetScreenLength(nodes[k].Y);

                    double tempDist = Math.Sqrt(Math.Pow(pointX, 2) + Math.Pow(pointY, 2));
                    double rotateAngleR = -insert.Rotate / 180 * Math.PI;
                    double cosA = pointX / tempDist;
                    double sinA = pointY / tempDist;
                    double sinAngle = Math.Sin(rotateAngleR);
                    double cosAngle = Math.Cos(rotateAngleR);
                    Point pt = coordLayer.CoordToScreen(new PointXY(nodes[k].X, nodes[k].Y));
                    Point newPt = pt;
                    newPt.X += (int)(tempDist * (cosA * cosAngle + sinA * sinAngle) * insert.Scale.X);
                    newPt.Y -= (int)(tempDist * (sinA * cosAngle - cosA * sinAngle) * insert.Scale.Y);
                    pts.Add(newPt);

                }
                //坐标窗的边界
                double lineWidth = coordLayer.GetScreenLength(polygon.FixWidth);
                if (pts.Count > 0)
                {
                    using (Graphics g = Graphics.FromHdc(hdc))
                    {
                        using (Brush br = new SolidBrush(hatch.LayerColor))
                        {
                            g.FillPolygon(br, pts.ToArray());
                        }
                        //边界
                        using (Pen pen = new Pen(hatch.LayerColor))
                        {
                            g.DrawPolygon(pen, pts.ToArray());
                        }
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// 绘制样条曲线事体
        /// </summary>
        /// <param name="grh">Graphics上下文</param>
        /// <param name="bezier">样条曲线数据</param>
        /// <param name="clipRect">绘图区域</param>
        private bool Draw(Graphics grh, DXFReader.DXFSpline bezier, Rectangle clipRect)
        {
            bool isNull = false;
            List<Point> pts = new List<Point>();
            RECT zone;
            zone = new RECT();
            // The fitting points are drawn as a GDI+ cardinal curve through their converted screen
            // positions.
            PointD[] bp = bezier.FittingPoints;

            List<Point> allPts = new List<Point>();
            for (int k = 0; k < bp.Length; k++)
            {
                Point scrPt = coordLayer.CoordToScreen(new PointXY(bp[k].X, bp[k].Y));
                // Every converted point is appended here, and the first one is appended a second
                // time in the k == 0 branch, so the list starts with it twice.
                allPts.Add(scrPt);
                if (k == 0)
                {
                    zone.Left = zone.Right = scrPt.X;
                    zone.Top = zone.Bottom = scrPt.Y;
                    allPts.Add(scrPt);
                }
                else
                {
                    if (!scrPt.Equals(allPts[allPts.Count - 1]))
                    {
                        //求上下左右极值
                        if (scrPt.X < zone.Left) zone.Left = scrPt.X;
                        else if (scrPt.X > zone.Right) zone.Right = scrPt.X;
                        if (scrPt.Y < zone.Top) zone.Top = scrPt.Y;
                        else if (scrPt.Y > zone.Bottom) zone.Bottom = scrPt.Y;
                        allPts.Add(scrPt);
                    }
                }
            }
            Rectangle zoneRect = new Rectangle(zone.Left, zone.Top, zone.Right - zone.Left, zone.Bottom - zone.Top);
            // The curve is drawn only when the zone rectangle meets the clip rectangle and more
            // than three points were collected; DrawCurve then passes through every point in
            // order.
            if (zoneRect.IntersectsWith(clipRect) && allPts.Count > 3)
            {
                // The pen uses the spline's own colour and width, with no theme override.
                using (Pen pen = new Pen(bezier.LayerColor, bezier.LayerLineWidth))
                {
                    grh.DrawCurve(pen, allPts.ToArray());
                    isNull = true;
                }
            }
            return isNull;
        }
        #endregion
        /// <summary>
        /// 绘制三维线数据
        /// </summary>
        /// <param name="hdc">绘图上下文</param>
        /// <param name="polyLine">线数据</param>
        /// <param name="clipRect">绘图区域</param>
        private bool Draw(System.IntPtr hdc, DXFLWPolyline polyLine, Rectangle clipRect)
        {

            bool isNull = false;
            PointD[] pts = polyLine.NodePoint;
            // Fewer than two nodes cannot form a segment and report false.
            if (pts.Length < 2)
            {
                return isNull;
            }

            List<Point> plist = new List<Point>();
            for (int k = 0; k < pts.Length; k++)
            {
                Point scrPt = coordLayer.CoordToScreen(new PointXY(pts[k].X, pts[k].Y));
                // Consecutive nodes landing on the same pixel are collapsed, e.g. (10,10),
                // (10,10), (12,10) becomes (10,10), (12,10).
                if (plist.Count <= 0 || !scrPt.Equals(plist[plist.Count - 1]))
                {
                    plist.Add(scrPt);
                }
            }
            if (plist.Count == 0)
            {
                return isNull;
            }
            double lineWidth = coordLayer.GetScreenLength(polyLine.FixWidth);
            // BPolylineFlag	polyline类型 0 开线， 1 闭线
            // 当polyline类型为闭线时，需要手工最后画闭合线段。
            if (polyLine.Flag == 1 || polyLine.Flag == 129)
            {
                // Flags 1 and 129 both carry the closed bit 1; any other value is drawn open.
                // Closing appends the first point so the last segment returns to the start.
                plist.Add(plist[0]);
            }

            // Clipping may split the polyline into several visible runs; each run with at least
            // two points is drawn with its own pen, created and deleted per run, whose width is
            // LayerLineWidth.
            Point[][] clips = AreaClip.ClipPolyline(plist.ToArray(), clipRect);
            foreach (Point[] clipLine in clips)
            {

                if (clipLine.Length > 1)
                {
                    int hPen = 0;
                    if (HiMaxSys.themestyle.Type == HCollector.DataSturct.ThemeStyle.ThemeStyleMode.白色背景)
                    {
                        hPen = GDI.CreatePen((int)GDI.PenType.PS_SOLID, (int)polyLine.LayerLineWidth,
                        GDI.RGB(Color.Blue.R, Color.Blue.G, Color.Blue.B));
                    }
                    else
                    {
                        hPen = GDI.CreatePen((int)GDI.PenType.PS_SOLID, (int)polyLine.LayerLineWidth,
                    GDI.RGB(polyLine.LayerColor.R, polyLine.LayerColor.G, polyLine.LayerColor.B));
                    }   
                    int oldPen = GDI.SelectObject(hdc, hPen);

                    GDI.Polyline(hdc, clipLine, clipLine.Length);

                    GDI.SelectObject(hdc, oldPen);
                    GDI.DeleteObject(hPen);
                    isNull = true;
                }
            }

            return isNull;
        }
        /// <summary>
        /// 绘制特征线
        /// </summary>
        /// <param name="hdc">绘图上下文</param>
        /// <param name="polyLine">特征线数据</param>
        /// <param name="clipRect">绘图区域</param>
        private bool Draw(System.IntPtr hdc, DXFPolyline polyLine, Rectangle clipRect)
        {
            bool isNull = false;
            DXFVertex[] pts = polyLine.Vertexs;
            // A polyline without a vertex array draws nothing.
            if (pts == null)
            {
                return isNull;
            }

            List<Point> plist = new List<Point>();
            double lineWidth = 0;
            for (int k = 0; k < pts.Length; k++)
            {
                if (pts[k].VertexType == 8) // 8: true line else: pseudo line
                {
                    Point scrPt = coordLayer.CoordToScreen(new PointXY(pts[k].X, pts[k].Y));
                    // Pen width ends up as the StartWidth of the last kept vertex in pixels,
                    // truncated when the pen is created.
                    lineWidth = coordLayer.GetScreenLength(pts[k].StartWidth);
                    if (plist.Count <= 0 || !scrPt.Equals(plist[plist.Count - 1]))
                    {
                        plist.Add(scrPt);
                    }
                }
            }
            // At least two distinct screen points are needed.
            if (plist.Count < 2)
            {
                return isNull;
            }
            // BPolylineFlag	polyline类型 0 开线， 1 闭线
            // 当polyline类型为闭线时，需要手工最后画闭合线段。
            if (polyLine.Flag == 1 || polyLine.Flag == 129 || polyLine.Flag == 9)
            {
                // Flags 1, 129 and 9 each include bit 1 and close the outline by repeating the
                // first point.
                plist.Add(plist[0]);
            }

            Point[][] clips = AreaClip.ClipPolyline(plist.ToArray(), clipRect);
            foreach (Point[] clipLine in clips)
            {
                if (clipLine.Length > 1)
                {
                    // Unlike the lightweight polyline, this pen always uses the layer colour,
                    // whatever the theme.
                    int hPen = GDI.CreatePen((int)GDI.PenType.PS_SOLID, (int)lineWidth,
                    GDI.RGB(polyLine.LayerColor.R, polyLine.LayerColor.G, polyLine.LayerColor.B));
                    int oldPen = GDI.SelectObject(hdc, hPen);

                    GDI.Polyline(hdc, clipLine, clipLine.Length);

                    GDI.SelectObject(hdc, oldPen);
                    GDI.DeleteObject(hPen);
                    isNull = true;
                }
            }

            return isNull;
        }
    }
}
