/*
 * Draws a survey map layer from the DXF drawing entities and depth soundings held in
 * proMapLayerData, painting onto GDI device contexts through the WindowsAPI GDI wrapper and, for
 * splines and fills, through System.Drawing. Invalidate picks the route: small data sets are drawn
 * straight into this layer on the calling thread, while larger ones are drawn on a background
 * thread into the merger buffer. The finished image is then copied both into this layer and into
 * lastChartMap, which also records the view scale, origin and angle it was drawn at.
 * processStatus, restartDrawLayer and drawThread are shared between the caller and the worker, and
 * drawStatusSync orders the start of a worker against its final stop. The per-entity Draw
 * overloads project map coordinates through coordLayer and return a flag telling the caller to
 * clear the target layer's IsNull.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;

using Collector;
using HCollector;
using HCollector.Controls;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using DXFReader;
using DXFReader.DataStruct;
using DXFReader.BLOCKS;
using SCollector.FunctionClass;
using SurveyLib.Properties;

using WindowsAPI;

namespace SurveyLib
{
    public partial class ProMapLayer : ChartLayer
    {
        /// <summary>
        /// Layer name shown to the user; it is read from the project resources on every get.
        /// </summary>
        public override string LayerName
        {
            get {return Resources.StrProMapLayer;}
        }

        // Guards the status check against the end of a background redraw.
        private readonly object drawStatusSync = new object();

        // 数据管理
        public ProMapManager ProMapLayerData
        {
            get
            {
                return proMapLayerData;
            }
        }

        // 绘制状态
        public ProcessStatus CurrentProcessStatus
        {
            get
            {
                return processStatus;
            }
        }

        #region 更新图层
        /// <summary>
        /// Redraws the whole map. Small data sets are drawn synchronously. Large ones first show
        /// the last finished image, then either start a worker thread or ask a running worker to
        /// start over. Any exception raised in here is caught and ignored, so a failure leaves the
        /// layer as far as it got.
        /// </summary>
        public override void Invalidate()
        {
            try
            {
                // The cut-off is the total object count. With 499 objects the caller waits for a
                // full pass; with 500 or more the pass moves to drawThread and this method returns
                // at once.
                if (proMapLayerData.ObjectCount < 500)
                {
                    // 数据量小，直接绘制
                    lock (LayerDCLock)
                    {
                        // base.Invalidate runs under LayerDCLock before the full pass. The pass
                        // then paints into this layer's own DC on the calling thread, so the lock
                        // is held until every entity is drawn.
                        base.Invalidate();

                        DrawMap(this);
                    }
                }
                else
                {
                    lock (LayerDCLock)
                    {
                        base.Invalidate();

                        // lastChartMapFlag becomes true only after the worker has filled
                        // lastChartMap once. Until then nothing is put on screen before the
                        // background pass ends.
                        if (lastChartMapFlag)
                        {
                            // The last completed image is passed to
                            // CoordinateLayer.LayerCoordinateConvert along with coordLayer, so the
                            // user keeps seeing the previous picture while the new pass runs.
                            // lastChartMap supplies the scale, origin and angle the worker stored
                            // with it.
                            CoordinateLayer.LayerCoordinateConvert(coordLayer, this, lastChartMap, lastChartMap);
                        }
                    }

                    // This lock pairs with the final check in the worker. A request cannot fall
                    // between the worker's last look at restartDrawLayer and its switch to
                    // Stopped, so every request either restarts the current worker or starts a new
                    // one.
                    lock (drawStatusSync)
                    {
                        if (this.processStatus != ProcessStatus.Stopped)
                        {
                            // A worker is already running. Setting the flag makes
                            // DrawMap(ChartLayer) return at its next entity check and sends the
                            // worker round its loop again, so the view it finishes with is the
                            // latest one.
                            restartDrawLayer = true;
                        }
                        else
                        {
                            // 独立线程执行
                            drawThread = new Thread(DrawMap);
                            // Cleared before the thread starts, so a request left over from an
                            // earlier run cannot cut the first pass short.
                            restartDrawLayer = false;
                            // The worker copies the caller's cultures. Resource lookups and the
                            // culture-dependent formatting of depth labels then match the UI
                            // thread.
                            this.drawThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                            this.drawThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                            // As a background thread, it does not keep the process alive if the
                            // application exits mid-draw.
                            this.drawThread.IsBackground = true;
                            // Running is set here, before Start, not only by the worker. A second
                            // Invalidate that arrives before the new thread is scheduled sees
                            // Running and just sets the restart flag instead of starting a second
                            // worker.
                            this.processStatus = ProcessStatus.Running;
                            this.drawThread.Start();
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The buffers are disposed under the layer lock so a copy in progress on the worker
        /// finishes first. The worker is aborted and waited for before that, so it no longer
        /// touches the buffers once they are disposed. Any exception from Abort is swallowed.
        /// </summary>
        public override void Dispose()
        {
            // 关闭线程
            if (this.drawThread != null)
            {
                try
                {
                    // Join waits for the aborted thread to unwind, so the disposals below never
                    // overlap its last writes.
                    drawThread.Abort();
                    drawThread.Join();
                }
                catch
                {
                }
            }

            // 锁定释放
            lock (LayerDCLock)
            {
                // lastChartMap and merger are the two buffers the worker draws into; base.Dispose
                // comes after them.
                lastChartMap.Dispose();
                merger.Dispose();
            }

            base.Dispose();
        }
        #endregion
       
        #region 事件函数      
        /// <summary>
        /// Background worker body. It repeats full passes into merger until no restart is pending,
        /// publishes the result to this layer and to lastChartMap, refreshes the screen, and then
        /// marks the status Stopped.
        /// </summary>
        private void DrawMap()
        {
            // Invalidate already set Running under drawStatusSync. Setting it again here keeps the
            // status correct if the thread is started some other way.
            this.processStatus = ProcessStatus.Running;

        // Target of the goto below. A late restart request jumps back here and runs a whole new
        // series of passes with the same thread.
        redraw:
            do
            {
                // The flag is cleared at the start of each pass. A request that arrives during the
                // pass sets it again, DrawMap(ChartLayer) returns early, and the while condition
                // runs the pass once more on a freshly cleared buffer.
                restartDrawLayer = false;

                // 建立缓冲区
                merger.TransparentColor = TransparentColor;
                // The buffer is resized when the layer size has changed and only cleared
                // otherwise. In both cases each pass starts from an empty image and never paints
                // over a half-finished one.
                if (merger.LayerSize != this.LayerSize)
                {
                    merger.Resize(this.LayerSize);
                }
                else
                {
                    merger.Clear();
                }

                // 绘制地图
                lock (merger.LayerDCLock)
                {
                    // Drawing into merger, not into this layer, keeps a partly drawn frame off the
                    // screen. Only a pass that ran to the end is copied out below.
                    DrawMap(merger);
                }
            }
            while (restartDrawLayer);

            lock (LayerDCLock)
            {
                // The finished image replaces this layer's content under LayerDCLock, the same
                // lock Invalidate holds while it puts the cached image on screen.
                merger.CopyTo(this.LayerDC, new Point(), false);
                // IsNull is only ever cleared here, never set back. A blank pass leaves the
                // layer's earlier flag as it was.
                if (!merger.IsNull)
                {
                    this.IsNull = false;
                }
            }

            // 建立缓冲区
            lock (lastChartMap.LayerDCLock)
            {
                // lastChartMap keeps the last full image at the current layer size, so Invalidate
                // can show it straight away the next time the view changes.
                if (lastChartMap.LayerSize != this.LayerSize)
                {
                    lastChartMap.Resize(this.LayerSize);
                }

                merger.CopyTo(lastChartMap.LayerDC, new Point(), false);
                if (!merger.IsNull)
                {
                    lastChartMap.IsNull = false;
                }

                // The view parameters are stored with the image. Invalidate can then tell where
                // the cached pixels belong once the user has panned, zoomed or rotated.
                lastChartMap.CurrentScale = coordLayer.CurrentScale;
                lastChartMap.CurrentOrgPt = coordLayer.CurrentOrgPt;
                lastChartMap.CurrentAngle = coordLayer.CurrentAngle;
                lastChartMapFlag = true;
            }

            // The screen refresh happens outside both buffer locks, after the new image has been
            // copied.
            this.UpdateToScreen();
            lock (drawStatusSync)
            {
                // A request that arrived after the last pass check starts another pass.
                if (restartDrawLayer)
                {
                    // The jump keeps processStatus at Running, so an Invalidate racing with this
                    // point still only sets the flag and never starts a second worker.
                    goto redraw;
                }

                // Stopped is set under the same lock Invalidate checks, so the next request will
                // start a new worker.
                this.processStatus = ProcessStatus.Stopped;
            }
        }
        #endregion

        #region 封装函数
        /// <summary>
        /// 图纸标绘
        /// </summary>
        private void DrawMap(ChartLayer layer)
        {
            // Draws every entity class onto the given layer's DC, in a fixed order: lines, both
            // polyline kinds, arcs, circles, ellipses, splines, texts, points, dimensions,
            // attributes, block contents and finally depth soundings. Each overload's true result
            // clears layer.IsNull. Each loop checks restartDrawLayer first and abandons the pass
            // as soon as a restart is requested.
            IntPtr hdc = layer.LayerDC;

            // 界面交互
            Rectangle clipRegion = new Rectangle(new Point(), this.LayerSize);
            // One index is reused by all the entity loops below. Each loop sets it back to zero.
            int nRect;

            // With no DC there is nothing to paint the DXF entities on, so all the entity passes
            // are skipped.
            if (hdc != IntPtr.Zero)
            {
                // 绘制直线
                DXFLine[] lines = proMapLayerData.DxfLines;
                for (nRect = 0; nRect < lines.Length; nRect++)
                {
                    // Returning in the middle leaves the target half drawn. The worker throws that
                    // buffer away by clearing it on its next pass, and the synchronous path
                    // normally sees the flag as false.
                    if (this.restartDrawLayer)
                    {
                        return;
                    }

                    DXFLine line = lines[nRect];
                    if (Draw(hdc, line, clipRegion))
                    {
                        layer.IsNull = false;
                    }
                }

                // 绘制多边形
                DXFLWPolyline[] AryPolyLines;
                AryPolyLines = proMapLayerData.DxfLwPolylines;
                for (nRect = 0; nRect < AryPolyLines.Length; nRect++)
                {
                    if (this.restartDrawLayer)
                    {
                        return;
                    }

                    DXFLWPolyline polyLine = AryPolyLines[nRect];
                    if (Draw(hdc, polyLine, clipRegion))
                    {
                        layer.IsNull = false;
                    }
                }

                DXFPolyline[] AryPolylines;
                AryPolylines = proMapLayerData.DxfPolylines;
                for (nRect = 0; nRect < AryPolylines.Length; nRect++)
                {
                    if (this.restartDrawLayer)
                    {
                        return;
                    }

                    DXFPolyline polyLine = AryPolylines[nRect];
                    if (Draw(hdc, polyLine, clipRegion))
                    {
                        layer.IsNull = false;
                    }
                }

                // 绘制圆弧
                DXFArc[] AryArcs;
                AryArcs = proMapLayerData.DxfArcs;
                for (nRect = 0; nRect < AryArcs.Length; nRect++)
                {
                    if (this.restartDrawLayer)
                    {
                        return;
                    }

                    DXFArc arc = AryArcs[nRect];
                    if (Draw(hdc, arc, clipRegion))
                    {
                        layer.IsNull = false;
                    }
                }

                // 绘制圆
                DXFCircle[] AryCircles;
                AryCircles = proMapLayerData.DxfCircles;
                for (nRect = 0; nRect < AryCircles.Length; nRect++)
                {
                    if (this.restartDrawLayer)
                    {
                        return;
                    }

                    DXFCircle circle = AryCircles[nRect];
                    if (Draw(hdc, circle, clipRegion))
                    {
                        layer.IsNull = false;
                    }
                }

                // 绘制椭圆
                DXFEllipse[] AryEllipses;
                AryEllipses = proMapLayerData.DxfEllipses;
                for (nRect = 0; nRect < AryEllipses.Length; nRect++)
                {
                    if (this.restartDrawLayer)
                    {
                        return;
                    }

                    DXFEllipse ellipse = AryEllipses[nRect];
                    if (Draw(hdc, ellipse, clipRegion))
                    {
                        layer.IsNull = false;
                    }
                }

                // 绘制样条曲线
                using (Graphics grh = Graphics.FromHdc(hdc))
                {
                    // One GDI+ Graphics wraps the same DC for all splines, because the spline
                    // overload draws through System.Drawing instead of raw GDI calls. It is
                    // disposed before the text pass goes back to plain GDI.
                    DXFSpline[] aryBezier = proMapLayerData.DxfSpline;
                    for (nRect = 0; nRect < aryBezier.Length; nRect++)
                    {
                        if (this.restartDrawLayer)
                        {
                            return;
                        }

                        DXFSpline bezier = aryBezier[nRect];
                        if (Draw(grh, bezier, clipRegion))
                        {
                            layer.IsNull = false;
                        }
                    }
                }

                // 绘制文本
                DXFText[] text;
                text = proMapLayerData.DxfTexts;
                for (nRect = 0; nRect < text.Length; nRect++)
                {
                    if (this.restartDrawLayer)
                    {
                        return;
                    }

                    DXFText aNode = text[nRect];
                    if (Draw(hdc, aNode, clipRegion))
                    {
                        layer.IsNull = false;
                    }
                }

                // 绘制点
                DXFPoint[] AryPoints;
                AryPoints = proMapLayerData.DxfPoint;
                for (nRect = 0; nRect < AryPoints.Length; nRect++)
                {
                    if (this.restartDrawLayer)
                    {
                        return;
                    }

                    DXFPoint dxfPoint = AryPoints[nRect];
                    if (Draw(hdc, dxfPoint, clipRegion))
                    {
                        layer.IsNull = false;
                    }
                }

                // 绘制标注
                DXFDimension[] AryDimensions;
                AryDimensions = proMapLayerData.DxfDimension;
                for (nRect = 0; nRect < AryDimensions.Length; nRect++)
                {
                    if (this.restartDrawLayer)
                    {
                        return;
                    }

                    DXFDimension dimension = AryDimensions[nRect];
                    if (Draw(hdc, dimension, clipRegion))
                    {
                        layer.IsNull = false;
                    }
                }

                // 绘制属性值
                DXFAttrib[] AryAttribs;
                AryAttribs = proMapLayerData.DXFAttrib;
                for (nRect = 0; nRect < AryAttribs.Length; nRect++)
                {
                    if (this.restartDrawLayer)
                    {
                        return;
                    }

                    DXFAttrib attrib = AryAttribs[nRect];
                    if (Draw(hdc, attrib, clipRegion))
                    {
                        layer.IsNull = false;
                    }
                }

                // 按照块，炸开
                if (proMapLayerData.Blocks.Blocks != null)
                {                        
                    // Block definitions are drawn by type at their stored coordinates, without any
                    // insert position, rotation or scale. This loop handles only lines,
                    // lightweight polylines, arcs and dimensions, and it does not check the
                    // restart flag.
                    foreach (DXFBlockElement blockele in proMapLayerData.Blocks.Blocks.Values)
                    {
                        DXFLayer[] layers = blockele.BlockData;

                        foreach (DXFLayer layerVal in layers)
                        {
                            if (layerVal is DXFLine)
                            {
                                if (Draw(hdc, (DXFLine)layerVal, clipRegion))
                                {
                                    layer.IsNull = false;
                                }
                            }

                            if (layerVal is DXFLWPolyline)
                            {
                                if (Draw(hdc, (DXFLWPolyline)layerVal, clipRegion))
                                {
                                    layer.IsNull = false;
                                }
                            }

                            if (layerVal is DXFArc)
                            {
                                if (Draw(hdc, (DXFArc)layerVal, clipRegion))
                                {
                                    layer.IsNull = false;
                                }
                            }

                            if (layerVal is DXFDimension)
                            {
                                if (Draw(hdc, (DXFDimension)layerVal, clipRegion))
                                {
                                    layer.IsNull = false;
                                }
                            }
                        }
                    }
                }
            }

            // 参考深度
            Point referPoint = new Point();
            // Marker size in pixels, passed to DrawDepth. It also sets the minimum spacing between
            // markers and the size of the label box.
            int flagSize = 4;

            // 绘制深度点
            PointNED[] depPoints = proMapLayerData.DepthPoint;
            int count;

            // One referPoint is carried through the whole loop, so each sounding is compared only
            // with the last one that was placed or that fell off screen.
            for (count = 0; count < depPoints.Length; count++)
            {
                if (this.restartDrawLayer)
                {
                    return;
                }

                PointNED sr = depPoints[count];
                if (DrawDepth(hdc, ref referPoint, sr, flagSize, clipRegion))
                {
                    layer.IsNull = false;
                }
            }
        }

        private double GetDistance(Collector.PointXY pt1, Collector.PointXY pt2)
        {
            double res;
            double len;
            double len1;
            len = pt1.dNorth - pt2.dNorth;
            len1 = pt1.dEast - pt2.dEast;
            res = Math.Sqrt(len * len + len1 * len1);

            return res;
        }      

        /// <summary>
        /// Picks the marker colour for a depth sounding from the current display configuration's
        /// record settings. The absolute depth is used, and Blue is returned whenever the chosen
        /// mode has no usable data.
        /// </summary>
        private Color GetPointColor(PointNED sr)
        {
            // The current display config is cast through object to SingleDisplayConfig. Any other
            // config type throws InvalidCastException here.
            RecordDisplay param = ((SingleDisplayConfig)(object)HiMaxSys.CurrentDisplayConfig).RecordParam;
            double depth = Math.Abs(sr.Depth); // 绝对值
            Color res = Color.Blue;
            ColorTable[] aryColor;
            int count;
            ColorTable tryColor;

            switch (param.ColorMode)
            {
                case RecordColorMode.RcmNone:
                    // With an empty template the result stays Blue; otherwise the first template
                    // colour is used for every sounding.
                    if (param.ColorsTemplate.Length == 0)
                    {
                        break;
                    }
                    res = param.ColorsTemplate[0];
                    break;
                case RecordColorMode.RcmDepth:
                    // Depth mode needs two template colours: index 0 for shallow and index 1 for
                    // deep.
                    if (param.ColorsTemplate.Length < 2)
                    {
                        break;
                    }

                    // For example, with a threshold of 10, a depth of -12.3 gives 12.3, which is
                    // above the threshold, so template colour 1 is used. A depth exactly at the
                    // threshold goes to colour 0.
                    if (depth <= param.DepthThreshold)
                    {
                        res = param.ColorsTemplate[0];
                    }
                    else if (depth > param.DepthThreshold)
                    {
                        res = param.ColorsTemplate[1];
                    }
                    break;
                case RecordColorMode.RcmSystem:
                    if (param.ColorTable == null)
                    {
                        break;
                    }

                    aryColor = param.ColorTable;
                    // The table is searched in order, and the first band with Min <= depth < Max
                    // wins. For a depth of 5 and bands [0,5) and [5,10), the second band is
                    // chosen. A depth that fits no band stays Blue.
                    for (count = 0; count < aryColor.Length; count++)
                    {
                        tryColor = aryColor[count];
                        if (depth >= tryColor.Min && depth < tryColor.Max)
                        {
                            res = tryColor.Color;
                            break;
                        }
                    }

                    break;
                case RecordColorMode.RcmCustomized:
                    // Customised mode hands the depth and the configured range to
                    // ConvertTools.GetDepthColor.
                    res = ConvertTools.GetDepthColor(depth, param.MinDepth, param.MaxDepth);
                    break;
                default:
                    break;
            }

            return res;
        }
        #endregion

        #region 绘制函数
        /// <summary>
        /// Draws one depth sounding as a filled triangle pointing at its position, with its depth
        /// as a label. Soundings too close on screen to the previous one are skipped. referPoint is
        /// updated for the caller's next call, and the method returns true only when it painted.
        /// </summary>
        private bool DrawDepth(IntPtr hdc, ref Point referPoint, PointNED sr, int flagSize, Rectangle clipRect)
        {
            bool res = false;
            // Skip rule: with flagSize 4 the limit is 2 pixels, so a sounding is skipped when it
            // is within 1 pixel of referPoint on both axes. One that is 2 pixels away on either
            // axis is drawn.
            Point out1 = this.coordLayer.CoordToScreen(new Collector.PointXY(sr.North, sr.East));

            // 与上一点过近，不绘制
            if (Math.Abs(out1.X - referPoint.X) < flagSize / 2 && Math.Abs(out1.Y - referPoint.Y) < flagSize / 2)
            {
                return res;
            }

            Color clr = Color.Red;
            // Two software types always use red; every other type asks GetPointColor.
            if (HiMaxSys.SoftwareType != HiMaxType.HmBSPS && HiMaxSys.SoftwareType != HiMaxType.HmDrill)
            {
                clr = this.GetPointColor(sr);
            }

            // Off-screen soundings still move referPoint, so the spacing check compares with them
            // too.
            if (!clipRect.Contains(out1))
            {
                referPoint = out1;
                return res;
            }

            // The same GDI colour value is used for the pen, the label text and the fill brush
            // created below.
            int color = GDI.RGB(clr.R, clr.G, clr.B);
            int penColor = GDI.CreatePen(0, 1, color);
            int preColor = GDI.SelectObject(hdc, penColor);
            int preBkMode = GDI.SetBkMode(hdc, 1);
            int preTextColor = GDI.SetTextColor(hdc, color);

            // 字号限制在12~48之间
            int fontSize = flagSize;
            // The label size is kept between 12 and 48. DrawMap passes 4, so the clamp always
            // raises it to 12, while flagSize itself stays 4 for the triangle and label box.
            if (fontSize < 12)
            {
                fontSize = 12;
            }
            else if (fontSize > 48)
            {
                fontSize = 48;
            }

            int wordPen = GDI.CreateFont(fontSize, 0, "宋体");
            int oldFont = GDI.SelectObject(hdc, wordPen);

            // The label box is flagSize wide and flagSize high, running from the sounding up and
            // to the right. With flagSize 4 at (100,50) it spans x 100..104 and y 46..50.
            RECT rect = new RECT();
            rect.Left = out1.X;
            rect.Right = out1.X + flagSize;
            rect.Top = out1.Y - flagSize;
            rect.Bottom = out1.Y;

            // Fixed five integer digits and two decimals, with the sign kept. For example, 12.5
            // becomes "00012.50" and -3 becomes "-00003.00".
            string strup = sr.Depth.ToString("00000.00");
            // The length passed to DrawText is a byte count taken from StringStream.
            GDI.DrawText(hdc, strup, StringStream.GetByteCount(strup), ref rect, 296);
            GDI.SelectObject(hdc, oldFont);
            GDI.DeleteObject(wordPen);

            // 绘制标志
            int brush = GDI.CreateSolidBrush(color);
            int oldBrush = GDI.SelectObject(hdc, brush);
            // The closed triangle has its tip at the sounding and its base to the left. With
            // flagSize 4 at (100,50), the integer maths gives 4*3/5 = 2 and 4/2 = 2, so the base
            // corners are (98,48) and (98,52).
            Point[] flag = new Point[]
            {
                out1,
                new Point(out1.X - flagSize * 3 / 5, out1.Y - flagSize / 2),
                new Point(out1.X - flagSize * 3 / 5, out1.Y + flagSize / 2),
                out1
            };
            GDI.Polygon(hdc, flag, flag.Length);
            GDI.SelectObject(hdc, oldBrush);

            // 销毁句柄
            GDI.DeleteObject(brush);
            // The pen, background mode and text colour are restored after the brush and font, so
            // the DC goes back to how it was found and the GDI objects can be deleted.
            GDI.SelectObject(hdc, preColor);
            GDI.DeleteObject(penColor);
            GDI.SetBkMode(hdc, preBkMode);
            GDI.SetTextColor(hdc, preTextColor);

            res = true;
            // referPoint moves only after a sounding is drawn or falls off screen; a skipped
            // near-duplicate leaves it in place.
            referPoint = out1;
            return res;
        }

        /// <summary>
        /// A DXF point becomes one pixel in its layer colour, and only when it projects inside the
        /// clip rectangle.
        /// </summary>
        private bool Draw(IntPtr hdc, DXFPoint point, Rectangle clipRect)
        {
            bool res = false;
            Point dot;

            dot = coordLayer.CoordToScreen(new Collector.PointXY(point.Point.X, point.Point.Y));
            if (clipRect.Contains(dot))
            {
                GDI.SetPixel(hdc, dot.X, dot.Y, GDI.RGB(point.LayerColor.R, point.LayerColor.G, point.LayerColor.B));
                res = true;
            }

            return res;
        }

        /// <summary>
        /// Draws a block reference. Insertion points outside the clip are skipped. The block is
        /// looked up by name, and the call returns true even when no block of that name exists.
        /// </summary>
        private bool Draw(IntPtr hdc, DXFInsert insert, Rectangle clipRect)
        {
            bool res = false;
            DXFBlockElement box;
            Point dot;

            dot = this.coordLayer.CoordToScreen(new Collector.PointXY(insert.InsertPosition.X, insert.InsertPosition.Y));
            if (!clipRect.Contains(dot))
            {
                return res;
            }

            box = null;
            // ContainsKey is checked before the indexer, so an unknown block name gives null
            // instead of an exception.
            if (proMapLayerData.Blocks.Blocks.ContainsKey(insert.BlockName))
            {
                box = proMapLayerData.Blocks.Blocks[insert.BlockName];
            }

            if (box != null)
            {
                DrawBlock(hdc, insert, box, clipRect);
            }

            res = true;
            return res;
        }

        /// <summary>
        /// Draws an attribute value as rotated text at its projected position. When the scaled
        /// height falls below 4 pixels it becomes a single pixel.
        /// </summary>
        private bool Draw(IntPtr hdc, DXFAttrib attrib, Rectangle clipRect)
        {
            bool res = false;
            Point mpt;
            int k;
            string dtst;
            string mapText;
            int h, width;
            int font;
            int oldfont;
            int oldAlign;
            int oldBkMode;
            int oldColor;

            mpt = coordLayer.CoordToScreen(new Collector.PointXY(attrib.Position.X, attrib.Position.Y));
            if (!clipRect.Contains(mpt))
            {
                return res;
            }

            // The angle is passed to CreateFont in tenths of a degree: the attribute's own angle
            // plus the view rotation converted from radians. For example, 30 degrees plus a view
            // angle of pi/6 gives (30 + 30) * 10 = 600.
            k = (int)((attrib.Angle + coordLayer.CurrentAngle * 180 / Math.PI) * 10.0);

            dtst = attrib.AttribValue;
            // An empty value is replaced by a fixed fallback label, so something is always
            // printed.
            if (dtst == "")
            {
                dtst = "拖揽螺母";
            }

            // mapText is the resource string StringMap after re-encoding. Attributes whose
            // TextType equals it get a slightly smaller scale factor below and a different font
            // face.
            mapText = Encoding.UTF8.GetString(Encoding.Default.GetBytes(Resources.StringMap));
            if (attrib.TextType == mapText)
            {
                // The height grows with TextHeight and shrinks as CurrentScale grows. For example,
                // a TextHeight of 0.4 at scale 1000 gives 0.4/0.4*2000/1000 = 2 pixels with the
                // other factor, or 1 with this one; both are below 4, so only a pixel is drawn.
                h = (int)(attrib.TextHeight / 0.4 * 1900 / coordLayer.CurrentScale);
            }
            else
            {
                h = (int)(attrib.TextHeight / 0.4 * 2000 / coordLayer.CurrentScale);
            }

            // 字体过小，只绘制点
            if (h < 4)
            {
                // Under the black theme, layer colours are replaced by blue, here and in every
                // other themed overload.
                if (HiMaxSys.themestyle.Type != ThemeStyle.ThemeStyleMode.StyleBlack)
                {
                    GDI.SetPixel(hdc, mpt.X, mpt.Y, GDI.RGB(attrib.LayerColor.R, attrib.LayerColor.G, attrib.LayerColor.B));
                }
                else
                {
                    GDI.SetPixel(hdc, mpt.X, mpt.Y, GDI.RGB(Color.Blue.R, Color.Blue.G, Color.Blue.B));
                }

                return true;
            }

            // The replace works on attrib.AttribValue again, not on dtst. The fallback label
            // contains no marker, so the result is the same.
            if (dtst.Contains("%%d"))
            {
                dtst = attrib.AttribValue.Replace("%%d", "°");
            }

            // Map-type text with no "\U+30be" sequence gets one face; every other case gets the
            // other.
            if (attrib.TextType == mapText && !dtst.Contains("\\U+30be"))
            {
                font = GDI.CreateFont(h, 0, k, 0, 400, 0, 0, 0, 0, 0, 0, 0, 32, "微软雅黑");
            }
            else
            {
                font = GDI.CreateFont(h, 0, k, 0, 400, 0, 0, 0, 0, 0, 0, 0, 32, "宋体");
            }

            oldfont = GDI.SelectObject(hdc, font);
            oldAlign = GDI.SetTextAlign(hdc, 24);
            oldBkMode = GDI.SetBkMode(hdc, 1);

            if (HiMaxSys.themestyle.Type != ThemeStyle.ThemeStyleMode.StyleBlack)
            {
                oldColor = GDI.SetTextColor(hdc, GDI.RGB(attrib.LayerColor.R, attrib.LayerColor.G, attrib.LayerColor.B));
            }
            else
            {
                oldColor = GDI.SetTextColor(hdc, GDI.RGB(Color.Blue.R, Color.Blue.G, Color.Blue.B));
            }

            // TextOut receives the string's length in the system default encoding, not its
            // character count.
            width = Encoding.Default.GetByteCount(dtst);
            GDI.TextOut(hdc, mpt.X, mpt.Y, dtst, width);

            // Colour, background mode, alignment and font are restored in the reverse order they
            // were changed, before the created font is deleted.
            GDI.SetTextColor(hdc, oldColor);
            GDI.SetBkMode(hdc, oldBkMode);
            GDI.SetTextAlign(hdc, oldAlign);
            GDI.SelectObject(hdc, oldfont);
            GDI.DeleteObject(font);
            
            res = true;
            return res;
        }

        /// <summary>
        /// Draws the entities of one block definition for an insert. Point and polyline offsets are
        /// measured from the insertion's screen position, and lines use their own map coordinates.
        /// Polyline and hatch vertices are rotated by the insert angle and scaled per axis. Nothing
        /// here is checked against clipRect except lines.
        /// </summary>
        private void DrawBlock(IntPtr hdc, DXFInsert insert, DXFBlockElement block, Rectangle clipRect)
        {
            Point a;
            Point b;
            DXFLayer[] blockData;
            DXFLayer layerVal;
            DXFPoint ptVal;
            DXFLine line;
            Point start;
            Point end;
            Point[][] point;
            int pen;
            int oldPen;
            DXFLWPolyline plyline;
            DXFPolyline polyline;
            double widthLine;
            List<Point> nodes;
            int count;
            double x;
            double y;
            double len;
            double theta;
            double cosA;
            double sinA;
            double sine;
            double cosine;

            // a is the screen anchor; b is rebuilt from a for every vertex, so offsets never add
            // up from one vertex to the next.
            a = coordLayer.CoordToScreen(new Collector.PointXY(insert.InsertPosition.X, insert.InsertPosition.Y));
            b = a;

            blockData = block.BlockData;

            for (count = 0; count < blockData.Length; count++)
            {
                layerVal = blockData[count];

                if (layerVal is DXFPoint)
                {
                    ptVal = (DXFPoint)layerVal;
                    b = a;
                    // Point entities are placed by their offsets converted to screen lengths. Y is
                    // subtracted because screen Y grows downward. Insert rotation and scale are
                    // not applied to them.
                    b.X += (int)coordLayer.GetScreenLength(ptVal.Point.X);
                    b.Y -= (int)coordLayer.GetScreenLength(ptVal.Point.Y);
                    GDI.SetPixel(hdc, b.X, b.Y, GDI.RGB(insert.LayerColor.R, insert.LayerColor.G, insert.LayerColor.B));
                }

                if (layerVal is DXFLine)
                {
                    line = (DXFLine)layerVal;
                    // Lines inside a block are projected from their own coordinates, not offset
                    // from the insert, and are clipped like top-level lines.
                    start = coordLayer.CoordToScreen(new Collector.PointXY(line.StartPoint.X, line.StartPoint.Y));
                    end = coordLayer.CoordToScreen(new Collector.PointXY(line.EndPoint.X, line.EndPoint.Y));

                    point = AreaClip.ClipPolyline(new Point[] { start, end }, clipRect);
                    if (point.Length != 0 && point[0].Length > 1)
                    {
                        pen = GDI.CreatePen(0, (int)line.LayerLineWidth, GDI.RGB(line.LayerColor.R, line.LayerColor.G, line.LayerColor.B));
                        oldPen = GDI.SelectObject(hdc, pen);
                        GDI.MoveTo(hdc, point[0][0].X, point[0][0].Y);
                        GDI.LineTo(hdc, point[0][1].X, point[0][1].Y);
                        GDI.SelectObject(hdc, oldPen);
                        GDI.DeleteObject(pen);
                    }
                }

                if (layerVal is DXFLWPolyline)
                {
                    plyline = (DXFLWPolyline)layerVal;
                    nodes = new List<Point>();

                    foreach (PointD pt in plyline.NodePoint)
                    {
                        // The offset is split into a length and a direction, rotated by the
                        // negated insert angle, then scaled. For example, x=10, y=0 and Rotate=90
                        // give theta=-pi/2, cosA=1, sinA=0, sine=-1 and cosine=0, so X gains 0 and
                        // Y drops by 10: the vertex ends up 10 pixels above the anchor.
                        x = coordLayer.GetScreenLength(pt.X);
                        y = coordLayer.GetScreenLength(pt.Y);
                        len = Math.Sqrt(Math.Pow(x, 2) + Math.Pow(y, 2));

                        // 按插入角度旋转
                        b = a;
                        // A zero-length offset would divide by zero when the direction is taken,
                        // so such a vertex is placed on the anchor itself.
                        if (len > 0)
                        {
                            theta = -insert.Rotate / 180.0 * Math.PI;
                            cosA = x / len;
                            sinA = y / len;
                            sine = Math.Sin(theta);
                            cosine = Math.Cos(theta);
                            b.X += (int)(len * (cosA * cosine + sinA * sine) * insert.Scale.X);
                            b.Y -= (int)(len * (sinA * cosine - cosA * sine) * insert.Scale.Y);
                        }

                        nodes.Add(b);
                    }

                    // The pen width is the polyline's fixed width in screen pixels, truncated to
                    // an integer. The colour comes from the insert, not the entity.
                    widthLine = coordLayer.GetScreenLength(plyline.FixWidth);
                    pen = GDI.CreatePen(0, (int)widthLine, GDI.RGB(insert.LayerColor.R, insert.LayerColor.G, insert.LayerColor.B));
                    oldPen = GDI.SelectObject(hdc, pen);
                    GDI.Polyline(hdc, nodes.ToArray(), nodes.Count);
                    GDI.SelectObject(hdc, oldPen);
                    GDI.DeleteObject(pen);
                }

                if (layerVal is DXFPolyline)
                {
                    polyline = (DXFPolyline)layerVal;
                    nodes = new List<Point>();

                    foreach (DXFVertex vertex in polyline.Vertexs)
                    {
                        x = coordLayer.GetScreenLength(vertex.X);
                        y = coordLayer.GetScreenLength(vertex.Y);
                        len = Math.Sqrt(Math.Pow(x, 2) + Math.Pow(y, 2));

                        // 按插入角度旋转
                        b = a;
                        if (len > 0)
                        {
                            theta = -insert.Rotate / 180.0 * Math.PI;
                            cosA = x / len;
                            sinA = y / len;
                            sine = Math.Sin(theta);
                            cosine = Math.Cos(theta);
                            b.X += (int)(len * (cosA * cosine + sinA * sine) * insert.Scale.X);
                            b.Y -= (int)(len * (sinA * cosine - cosA * sine) * insert.Scale.Y);
                        }

                        nodes.Add(b);
                    }

                    widthLine = coordLayer.GetScreenLength(polyline.LayerLineWidth);
                    pen = GDI.CreatePen(0, (int)widthLine, GDI.RGB(insert.LayerColor.R, insert.LayerColor.G, insert.LayerColor.B));
                    oldPen = GDI.SelectObject(hdc, pen);
                    GDI.Polyline(hdc, nodes.ToArray(), nodes.Count);
                    GDI.SelectObject(hdc, oldPen);
                    GDI.DeleteObject(pen);
                }

                // Each hatch boundary is filled and then outlined in the insert colour through
                // GDI+, with its vertices placed by the same rotate-and-scale rule.
                if (layerVal is DXFHatch)
                {
                    DXFLWPolyline[] bondarys;

                    bondarys = ((DXFHatch)layerVal).BoundaryArray;

                    foreach (DXFLWPolyline bondary in bondarys)
                    {
                        nodes = new List<Point>();

                        foreach (PointD point1 in bondary.NodePoint)
                        {
                            x = coordLayer.GetScreenLength(point1.X);
                            y = coordLayer.GetScreenLength(point1.Y);
                            len = Math.Sqrt(Math.Pow(x, 2) + Math.Pow(y, 2));

                            // 按插入角度旋转
                            b = a;
                            if (len > 0)
                            {
                                theta = -insert.Rotate / 180.0 * Math.PI;
                                cosA = x / len;
                                sinA = y / len;
                                sine = Math.Sin(theta);
                                cosine = Math.Cos(theta);
                                b.X += (int)(len * (cosA * cosine + sinA * sine) * insert.Scale.X);
                                b.Y -= (int)(len * (sinA * cosine - cosA * sine) * insert.Scale.Y);
                            }

                            nodes.Add(b);
                        }

                        // 填充区域
                        using (Graphics g = Graphics.FromHdc(hdc))
                        {
                            using (Brush brush = new SolidBrush(insert.LayerColor))
                            {
                                g.FillPolygon(brush, nodes.ToArray());
                            }

                            using (Pen hatchPen = new Pen(insert.LayerColor))
                            {
                                g.DrawPolygon(hatchPen, nodes.ToArray());
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills each hatch boundary directly from map coordinates, with no insert offset. Vertices
        /// outside the layer are dropped, and the method always returns true.
        /// </summary>
        private bool Draw(IntPtr hdc, DXFInsert insert, DXFHatch hatch)
        {
            DXFLWPolyline[] bondarys;
            List<Point> nodes;
            PointD[] vs;
            Point pnt;
            Rectangle rect;
            int count;
            int nodeCount;

            bondarys = hatch.BoundaryArray;
            for (count = 0; count < bondarys.Length; count++)
            {
                DXFLWPolyline bondary = bondarys[count];
                nodes = new List<Point>();
                vs = bondary.NodePoint;

                for (nodeCount = 0; nodeCount < vs.Length; nodeCount++)
                {
                    // Points outside the layer are simply left out rather than clipped, so a
                    // boundary that is partly off screen is filled using only its visible
                    // vertices.
                    pnt = coordLayer.CoordToScreen(new Collector.PointXY(vs[nodeCount].X, vs[nodeCount].Y));
                    rect = new Rectangle(new Point(), coordLayer.LayerSize);
                    if (rect.Contains(pnt))
                    {
                        nodes.Add(pnt);
                    }
                }

                // More than three kept vertices are needed, so a triangle whose three corners are
                // all visible is not filled.
                if (nodes.Count > 3)
                {
                    using (Graphics g = Graphics.FromHdc(hdc))
                    {
                        using (Brush brush = new SolidBrush(bondary.LayerColor))
                        {
                            g.FillPolygon(brush, nodes.ToArray());
                        }

                        using (Pen pen = new Pen(bondary.LayerColor))
                        {
                            g.DrawPolygon(pen, nodes.ToArray());
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Draws the last line of a DXF text entity with rotation and theme colour, or a single
        /// pixel at its alignment point when the text would be smaller than 4 pixels. Only the
        /// insertion position is tested against the clip.
        /// </summary>
        private bool Draw(IntPtr hdc, DXFText text, Rectangle clipRect)
        {
            bool res = false;
            Point endPnt, alignPnt;
            string str;
            int size;
            int angle;
            int font;
            int oldFont;
            int oldAlign;
            int oldBkMode;
            int oldColor;
            int count;

            // 窗口扫描
            endPnt = this.coordLayer.CoordToScreen(new Collector.PointXY(text.Position.X, text.Position.Y));
            if (!clipRect.Contains(endPnt))
            {
                return res;
            }

            // The alignment point is used only for the tiny-text pixel; full text is placed at the
            // insertion position.
            alignPnt = this.coordLayer.CoordToScreen(new Collector.PointXY(text.TextAlignment.X, text.TextAlignment.Y));
            // The divisor here is 0.3, not the 0.4 used for attributes. For example, a TextHeight
            // of 0.3 at scale 100 gives 0.3/0.3*2000/100 = 20 pixels.
            size = (int)((text.TextHeight / 0.3 * 2000 / coordLayer.CurrentScale));

            // 字体过小，只绘制点
            if (size < 4)
            {
                if (HiMaxSys.themestyle.Type != ThemeStyle.ThemeStyleMode.StyleBlack)
                {
                    GDI.SetPixel(hdc, alignPnt.X, alignPnt.Y, GDI.RGB(text.LayerColor.R, text.LayerColor.G, text.LayerColor.B));
                }
                else
                {
                    GDI.SetPixel(hdc, alignPnt.X, alignPnt.Y, GDI.RGB(Color.Blue.R, Color.Blue.G, Color.Blue.B));
                }

                return true;
            }

            // Same tenths-of-a-degree angle as for attributes: the text angle plus the view angle
            // in degrees.
            angle = (int)((text.Angle + coordLayer.CurrentAngle * 180 / Math.PI) * 10.0);

            str = text.Text;
            if (str.Contains("%%d"))
            {
                str = text.Text.Replace("%%d", "°");
            }

            // 只显示最后一行
            count = str.LastIndexOf("\n");
            // LastIndexOf gives -1 when there is no newline, so the whole string is kept. For
            // "A\nB" it gives 1, so only "B" is drawn.
            str = str.Substring(count + 1, str.Length - (count + 1));

            // 设置字体
            font = GDI.CreateFont(size, 0, angle, 0, 400, 0, 0, 0, 0, 0, 0, 0, 32, "宋体");
            oldFont = GDI.SelectObject(hdc, font);
            oldAlign = GDI.SetTextAlign(hdc, 24); // 文本对齐方式
            oldBkMode = GDI.SetBkMode(hdc, 1);

            if (HiMaxSys.themestyle.Type != ThemeStyle.ThemeStyleMode.StyleBlack)
            {
                oldColor = GDI.SetTextColor(hdc, GDI.RGB(text.LayerColor.R, text.LayerColor.G, text.LayerColor.B));
            }
            else
            {
                oldColor = GDI.SetTextColor(hdc, GDI.RGB(Color.Blue.R, Color.Blue.G, Color.Blue.B));
            }

            // As with attributes, the length passed to TextOut is a byte count in the default
            // encoding.
            count = Encoding.Default.GetByteCount(str);
            GDI.TextOut(hdc, endPnt.X, endPnt.Y, str, count);

            GDI.SetTextColor(hdc, oldColor);
            GDI.SetBkMode(hdc, oldBkMode);
            GDI.SetTextAlign(hdc, oldAlign);
            GDI.SelectObject(hdc, oldFont);

            // 清空
            GDI.DeleteObject(font);

            // 有效绘制信息
            res = true;
            return res;
        }

        private bool Draw(IntPtr hdc, DXFEllipse ellipse, Rectangle clipRect)
        {
            bool res = false;
            return res;
        }

        /// <summary>
        /// Draws an arc with AngleArc. The centre and radius come from the box spanned by the
        /// projected start and end points, not from a stored centre; the start angle comes from the
        /// DXF angle plus the view rotation.
        /// </summary>
        private bool Draw(IntPtr hdc, DXFArc arc, Rectangle clipRect)
        {
            bool res = false;
            Point startPnt, endPnt;
            Rectangle rectAngle;
            Point centerPnt, midPnt;
            int pen;
            int oldPen;
            int size;
            int width;
            int height;
            double startAngle;
            float scanAngle;

            // 窗口扫描
            startPnt = this.coordLayer.CoordToScreen(new Collector.PointXY(arc.StartPoint.X, arc.StartPoint.Y));
            endPnt = this.coordLayer.CoordToScreen(new Collector.PointXY(arc.EndPoint.X, arc.EndPoint.Y));

            // Width and height may be negative when the end point lies left of or above the start
            // point; the intersect test works on this raw rectangle.
            rectAngle = new Rectangle(startPnt.X, startPnt.Y, endPnt.X - startPnt.X, endPnt.Y - startPnt.Y);

            if (!rectAngle.IntersectsWith(clipRect))
            {
                return res;
            }

            // The centre is the midpoint of the start and end points.
            centerPnt = new Point((rectAngle.Left + rectAngle.Right) / 2, (rectAngle.Top + rectAngle.Bottom) / 2);

            width = rectAngle.Right - rectAngle.Left;
            height = rectAngle.Bottom - rectAngle.Top;
            // The radius is half the box diagonal divided by root two. For a 100 by 100 box that
            // is sqrt(20000)/1.414/2, which is about 50.
            size = (int)(Math.Sqrt(width * width + height * height) / Math.Sqrt(2.0) / 2);

            scanAngle = (float)(arc.EndAngle - arc.StartAngle);
            // The start angle is turned into radians and the view rotation, already in radians, is
            // added. It goes back to degrees for AngleArc.
            startAngle = arc.StartAngle / 180 * Math.PI + coordLayer.CurrentAngle;

            // 直角坐标系中方向与屏幕坐标不一致，牵扯Y方向问题
            midPnt = new Point(centerPnt.X + (int)(size * Math.Cos(startAngle)), (int)(centerPnt.Y - size * Math.Sin(startAngle)));

            // A sweep of zero or less is wrapped by one turn. For example, a start of 350 and an
            // end of 10 give -340, which becomes a 20-degree sweep; equal angles give a full 360.
            if (scanAngle <= 0)
            {
                // 角度环绕
                scanAngle += 360;
            }

            if (HiMaxSys.themestyle.Type != ThemeStyle.ThemeStyleMode.StyleBlack)
            {
                pen = GDI.CreatePen(0, (int)arc.LayerLineWidth, GDI.RGB(arc.LayerColor.R, arc.LayerColor.G, arc.LayerColor.B));
            }
            else
            {
                pen = GDI.CreatePen(0, (int)arc.LayerLineWidth, GDI.RGB(Color.Blue.R, Color.Blue.G, Color.Blue.B));
            }

            oldPen = GDI.SelectObject(hdc, pen);
            // Starting at the arc's computed start point means the segment AngleArc draws from the
            // current position to the arc is at most a few pixels long.
            GDI.MoveTo(hdc, midPnt.X, midPnt.Y);
            GDI.AngleArc(hdc, centerPnt.X, centerPnt.Y, size, (float)(startAngle * 180 / Math.PI), scanAngle);
            GDI.SelectObject(hdc, oldPen);
            GDI.DeleteObject(pen);

            res = true;
            return res;
        }

        /// <summary>
        /// Draws a circle outline in its projected square. It skips circles whose square misses the
        /// view, and circles that fully enclose the view so that no part of the outline could show.
        /// </summary>
        private bool Draw(IntPtr hdc, DXFCircle circle, Rectangle clipRect)
        {
            bool res = false;
            Point LnTop, LnBottom, Ln;
            int size;
            Point startPnt, endPnt;
            Rectangle rectAngle;
            int pen;
            int oldPen;

            // 窗口扫描
            Ln = this.coordLayer.CoordToScreen(new Collector.PointXY(circle.Center.X, circle.Center.Y));
            // The screen radius is the distance from the centre to the point one radius east of
            // it, so the view rotation does not change it.
            LnTop = this.coordLayer.CoordToScreen(new Collector.PointXY(circle.Center.X, circle.Center.Y + circle.Radiu));

            // The radius in pixels is the screen distance between the projected centre and the
            // second projected point.
            size = (int)Math.Sqrt((double)(LnTop.X - Ln.X) * (LnTop.X - Ln.X) + (double)(LnTop.Y - Ln.Y) * (LnTop.Y - Ln.Y));
            startPnt = new Point(Ln.X - size, Ln.Y - size);
            endPnt = new Point(Ln.X + size, Ln.Y + size);

            // The bounding square runs from centre minus radius to centre plus radius on both
            // axes.
            rectAngle = new Rectangle(startPnt.X, startPnt.Y, endPnt.X - startPnt.X, endPnt.Y - startPnt.Y);

            if (!rectAngle.IntersectsWith(clipRect))
            {
                return res;
            }

            // 视图完全处于圆内，不绘制
            if (rectAngle.Contains(clipRect) && CornersInsideCircle(Ln, size, clipRect))
            {
                // The square holding the view is not enough on its own, because the square's
                // corners lie outside the circle. Only when all four view corners are also
                // strictly inside does the outline miss the view.
                return res;
            }

            if (HiMaxSys.themestyle.Type != ThemeStyle.ThemeStyleMode.StyleBlack)
            {
                pen = GDI.CreatePen(0, (int)circle.LayerLineWidth, GDI.RGB(circle.LayerColor.R, circle.LayerColor.G, circle.LayerColor.B));
            }
            else
            {
                pen = GDI.CreatePen(0, (int)circle.LayerLineWidth, GDI.RGB(Color.Blue.R, Color.Blue.G, Color.Blue.B));
            }

            oldPen = GDI.SelectObject(hdc, pen);
            GDI.SelectObject(hdc, GDI.GetStockObject(5));
            // The ellipse is drawn in the same square that was tested, so the culling and the
            // drawing agree.
            GDI.Ellipse(hdc, rectAngle.X, rectAngle.Y, rectAngle.X + rectAngle.Width, rectAngle.Y + rectAngle.Height);
            GDI.SelectObject(hdc, oldPen);
            GDI.DeleteObject(pen);

            res = true;
            return res;
        }

        /// <summary>
        /// Whether all four corners of the box lie strictly inside the circle.
        /// </summary>
        private static bool CornersInsideCircle(Point center, int radiu, Rectangle box)
        {
            Point[] corners = new Point[]
            {
                new Point(box.Left, box.Top),
                new Point(box.Right, box.Top),
                new Point(box.Left, box.Bottom),
                new Point(box.Right, box.Bottom)
            };
            // The sums are done in long. A radius of 50000 pixels squares to 2.5e9, which would
            // overflow an int.
            long r2 = (long)radiu * radiu;
            foreach (Point c in corners)
            {
                long dx = (long)c.X - center.X;
                long dy = (long)c.Y - center.Y;
                // A corner exactly on the circle counts as outside, so the circle is drawn. For
                // example, with centre (0,0), radius 10 and a box from 0 to 5, the far corner
                // (5,5) gives 50 < 100, so all four corners are inside.
                if (dx * dx + dy * dy >= r2)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Draws a line after clipping it to the view. Only the first two points of the first
        /// clipped piece are used, and it returns false when no visible part remains.
        /// </summary>
        private bool Draw(IntPtr hdc, DXFLine line, Rectangle clipRect)
        {
            bool res = false;
            Point startPnt, endPnt;
            Point[][] point;
            int pen;
            int oldPen;

            startPnt = this.coordLayer.CoordToScreen(new Collector.PointXY(line.StartPoint.X, line.StartPoint.Y));
            endPnt = this.coordLayer.CoordToScreen(new Collector.PointXY(line.EndPoint.X, line.EndPoint.Y));

            // The clipper returns pieces as point arrays. An empty result, or a piece with a
            // single point, means nothing of the line lies in the view.
            point = AreaClip.ClipPolyline(new Point[] { startPnt, endPnt }, clipRect);
            if (point.Length == 0 || point[0].Length <= 1)
            {
                return res;
            }

            if (HiMaxSys.themestyle.Type != ThemeStyle.ThemeStyleMode.StyleBlack)
            {
                pen = GDI.CreatePen(0, (int)line.LayerLineWidth, GDI.RGB(line.LayerColor.R, line.LayerColor.G, line.LayerColor.B));
            }
            else
            {
                pen = GDI.CreatePen(0, (int)line.LayerLineWidth, GDI.RGB(Color.Blue.R, Color.Blue.G, Color.Blue.B));
            }

            oldPen = GDI.SelectObject(hdc, pen);
            GDI.MoveTo(hdc, point[0][0].X, point[0][0].Y);
            GDI.LineTo(hdc, point[0][1].X, point[0][1].Y);
            GDI.SelectObject(hdc, oldPen);
            GDI.DeleteObject(pen);

            res = true;
            return res;
        }

        /// <summary>
        /// Fills each hatch boundary for an insert. Each vertex is projected from its own map
        /// position and then moved by its rotated and scaled offset, so the offset is added on top
        /// of the absolute projection. It always returns true.
        /// </summary>
        private bool Draw(IntPtr hdc, DXFInsert insert, DXFHatch hatch, Rectangle clipRect)
        {
            DXFLWPolyline[] bondarys;
            List<Point> nodes;
            PointD[] vs;
            Point pnt;
            int count;
            int nodeCount;
            double x;
            double y;
            double len;
            double theta;
            double cosA;
            double sinA;
            double sine;
            double cosine;

            bondarys = hatch.BoundaryArray;
            for (count = 0; count < bondarys.Length; count++)
            {
                DXFLWPolyline bondary = bondarys[count];
                nodes = new List<Point>();
                vs = bondary.NodePoint;

                for (nodeCount = 0; nodeCount < vs.Length; nodeCount++)
                {
                    x = coordLayer.GetScreenLength(vs[nodeCount].X);
                    y = coordLayer.GetScreenLength(vs[nodeCount].Y);
                    len = Math.Sqrt(Math.Pow(x, 2) + Math.Pow(y, 2));

                    // pnt starts at the vertex's absolute screen position. The rotated term below
                    // is added on top, using the same maths as DrawBlock.
                    pnt = coordLayer.CoordToScreen(new Collector.PointXY(vs[nodeCount].X, vs[nodeCount].Y));

                    // 按插入角度旋转
                    if (len > 0)
                    {
                        theta = -insert.Rotate / 180.0 * Math.PI;
                        cosA = x / len;
                        sinA = y / len;
                        sine = Math.Sin(theta);
                        cosine = Math.Cos(theta);
                        pnt.X += (int)(len * (cosA * cosine + sinA * sine) * insert.Scale.X);
                        pnt.Y -= (int)(len * (sinA * cosine - cosA * sine) * insert.Scale.Y);
                    }

                    nodes.Add(pnt);
                }

                // Any boundary with at least one vertex is filled and outlined.
                if (nodes.Count > 0)
                {
                    using (Graphics g = Graphics.FromHdc(hdc))
                    {
                        using (Brush brush = new SolidBrush(hatch.LayerColor))
                        {
                            g.FillPolygon(brush, nodes.ToArray());
                        }

                        using (Pen pen = new Pen(hatch.LayerColor))
                        {
                            g.DrawPolygon(pen, nodes.ToArray());
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Draws a dimension as its measurement line, clipped like a plain line, plus its text at
        /// the text centre through the text overload.
        /// </summary>
        private bool Draw(IntPtr hdc, DXFDimension dimension, Rectangle clipRect)
        {
            DXFText text;
            Point startPnt, endPnt;
            Point[][] point;
            int pen;
            int oldPen;

            // 标注文字
            text = new DXFText();
            // The text entity copies the dimension's text, colour and angle; its height and
            // alignment point keep the new object's defaults.
            text.Position = new PointD(dimension.TextCenterPoint.X, dimension.TextCenterPoint.Y, 0);
            text.Text = dimension.Text;
            text.LayerColor = dimension.LayerColor;
            text.Angle = dimension.Angle;

            // 标注线
            startPnt = this.coordLayer.CoordToScreen(new Collector.PointXY(dimension.MarkStart.X, dimension.MarkStart.Y));
            endPnt = this.coordLayer.CoordToScreen(new Collector.PointXY(dimension.MarkEnd.X, dimension.MarkEnd.Y));

            point = AreaClip.ClipPolyline(new Point[] { startPnt, endPnt }, clipRect);
            if (point.Length != 0 && point[0].Length > 1)
            {
                if (HiMaxSys.themestyle.Type != ThemeStyle.ThemeStyleMode.StyleBlack)
                {
                    pen = GDI.CreatePen(0, (int)dimension.LayerLineWidth, GDI.RGB(dimension.LayerColor.R, dimension.LayerColor.G, dimension.LayerColor.B));
                }
                else
                {
                    pen = GDI.CreatePen(0, (int)dimension.LayerLineWidth, GDI.RGB(Color.Blue.R, Color.Blue.G, Color.Blue.B));
                }

                oldPen = GDI.SelectObject(hdc, pen);
                GDI.MoveTo(hdc, point[0][0].X, point[0][0].Y);
                GDI.LineTo(hdc, point[0][1].X, point[0][1].Y);
                GDI.SelectObject(hdc, oldPen);
                GDI.DeleteObject(pen);
            }

            // The text result is ignored and true is returned, so DrawMap clears IsNull for every
            // dimension, even one wholly off screen.
            Draw(hdc, text, clipRect);
            return true;
        }

        /// <summary>
        /// Draws a lightweight polyline. Vertices are projected, consecutive duplicate pixels are
        /// dropped, the shape is closed for the listed flag values, and each clipped piece is drawn
        /// as its own GDI polyline.
        /// </summary>
        private bool Draw(IntPtr hdc, DXFLWPolyline polyLine, Rectangle clipRect)
        {
            bool res = false;
            PointD[] nodePoints;
            List<Point> nodes;
            Point pnt;
            Point[][] point;
            int count;
            int pen;
            int oldPen;

            nodePoints = polyLine.NodePoint;
            // Fewer than two vertices cannot make a segment, so nothing is drawn.
            if (nodePoints.Length < 2)
            {
                return res;
            }

            nodes = new List<Point>();
            for (count = 0; count < nodePoints.Length; count++)
            {
                // Duplicates are compared after projection. Two distinct map vertices that land on
                // the same pixel at a low zoom collapse into one.
                pnt = coordLayer.CoordToScreen(new Collector.PointXY(nodePoints[count].X, nodePoints[count].Y));

                // 去除重复点
                if (nodes.Count > 0 && pnt.Equals(nodes[nodes.Count - 1]))
                {
                    continue;
                }

                nodes.Add(pnt);
            }

            if (nodes.Count == 0)
            {
                return res;
            }

            // 闭合
            if (polyLine.Flag == 1 || polyLine.Flag == 129)
            {
                // Closing repeats the first projected point at the end. A closed square then has
                // five points, so the last edge survives clipping as well.
                nodes.Add(nodes[0]);
            }

            // Clipping can split one polyline into several visible runs when it leaves and
            // re-enters the view.
            point = AreaClip.ClipPolyline(nodes.ToArray(), clipRect);
            foreach (Point[] pPoints in point)
            {
                if (pPoints.Length <= 1)
                {
                    continue;
                }

                // A fresh pen is made and deleted for each run. The return value is true if any
                // run had at least two points.
                if (HiMaxSys.themestyle.Type != ThemeStyle.ThemeStyleMode.StyleBlack)
                {
                    pen = GDI.CreatePen(0, (int)polyLine.LayerLineWidth, GDI.RGB(polyLine.LayerColor.R, polyLine.LayerColor.G, polyLine.LayerColor.B));
                }
                else
                {
                    pen = GDI.CreatePen(0, (int)polyLine.LayerLineWidth, GDI.RGB(Color.Blue.R, Color.Blue.G, Color.Blue.B));
                }

                oldPen = GDI.SelectObject(hdc, pen);
                GDI.Polyline(hdc, pPoints, pPoints.Length);
                GDI.SelectObject(hdc, oldPen);
                GDI.DeleteObject(pen);

                res = true;
            }

            return res;
        }

        /// <summary>
        /// Draws a spline as a GDI+ cardinal curve through its fit points. It skips curves whose
        /// bounding box misses the view or that have too few points.
        /// </summary>
        private bool Draw(Graphics grh, DXFSpline bezier, Rectangle clipRect)
        {
            bool res = false;
            RECT rect = new RECT();
            List<Point> nodes = new List<Point>();
            PointD[] fitPoints;
            Rectangle bound;
            Point pnt;
            int count;

            fitPoints = bezier.FittingPoints;
            for (count = 0; count < fitPoints.Length; count++)
            {
                pnt = coordLayer.CoordToScreen(new Collector.PointXY(fitPoints[count].X, fitPoints[count].Y));
                nodes.Add(pnt);

                // The first fit point is added twice, so nodes always holds one more point than
                // there are fit points. Three fit points give four nodes and pass the count check
                // below.
                if (count == 0)
                {
                    rect.Left = rect.Right = pnt.X;
                    rect.Top = rect.Bottom = pnt.Y;
                    nodes.Add(pnt);
                }
                else
                {
                    // 更新外接矩形
                    if (pnt.X < rect.Left)
                    {
                        rect.Left = pnt.X;
                    }
                    else if (pnt.X > rect.Right)
                    {
                        rect.Right = pnt.X;
                    }

                    if (pnt.Y < rect.Top)
                    {
                        rect.Top = pnt.Y;
                    }
                    else if (pnt.Y > rect.Bottom)
                    {
                        rect.Bottom = pnt.Y;
                    }
                }
            }

            // A curve that is a straight horizontal or vertical run gives a zero-height or
            // zero-width box.
            bound = new Rectangle(rect.Left, rect.Top, rect.Right - rect.Left, rect.Bottom - rect.Top);
            if (!bound.IntersectsWith(clipRect))
            {
                return res;
            }

            // Three nodes or fewer, meaning two fit points or fewer, are skipped.
            if (nodes.Count <= 3)
            {
                return res;
            }

            // GDI+ takes the line width as a float directly; it is not converted to a screen
            // length the way the polyline widths are.
            using (Pen pen = new Pen(bezier.LayerColor, bezier.LayerLineWidth))
            {
                grh.DrawCurve(pen, nodes.ToArray());
                res = true;
            }

            return res;
        }

        /// <summary>
        /// Draws an old-style polyline from the vertices of type 8 only. The pen width comes from a
        /// vertex start width, and the shape is closed for three flag values; each clipped run is
        /// drawn separately.
        /// </summary>
        private bool Draw(IntPtr hdc, DXFPolyline polyLine, Rectangle clipRect)
        {
            bool res = false;
            DXFVertex[] vertexs;
            List<Point> nodes;
            double widthLine;
            Point pnt;
            Point[][] point;
            int count;
            int pen;
            int oldPen;

            vertexs = polyLine.Vertexs;
            // A polyline with no vertex array draws nothing.
            if (vertexs == null)
            {
                return res;
            }

            nodes = new List<Point>();
            widthLine = 0;

            for (count = 0; count < vertexs.Length; count++)
            {
                if (vertexs[count].VertexType != 8)
                {
                    continue;
                }

                pnt = coordLayer.CoordToScreen(new Collector.PointXY(vertexs[count].X, vertexs[count].Y));
                // The width is overwritten by every type-8 vertex, duplicates included, so the
                // whole polyline uses the last such vertex's start width in screen pixels.
                widthLine = coordLayer.GetScreenLength(vertexs[count].StartWidth);

                // 去除重复点
                if (nodes.Count > 0 && pnt.Equals(nodes[nodes.Count - 1]))
                {
                    continue;
                }

                nodes.Add(pnt);
            }

            // Two distinct projected points are needed; a polyline that shrinks to one pixel is
            // skipped.
            if (nodes.Count < 2)
            {
                return res;
            }

            // 闭合
            if (polyLine.Flag == 1 || polyLine.Flag == 129 || polyLine.Flag == 9)
            {
                nodes.Add(nodes[0]);
            }

            point = AreaClip.ClipPolyline(nodes.ToArray(), clipRect);
            foreach (Point[] pPoints in point)
            {
                if (pPoints.Length <= 1)
                {
                    continue;
                }

                // Unlike the lightweight overload, this pen ignores the theme and always uses the
                // layer colour.
                pen = GDI.CreatePen(0, (int)widthLine, GDI.RGB(polyLine.LayerColor.R, polyLine.LayerColor.G, polyLine.LayerColor.B));
                oldPen = GDI.SelectObject(hdc, pen);
                GDI.Polyline(hdc, pPoints, pPoints.Length);
                GDI.SelectObject(hdc, oldPen);
                GDI.DeleteObject(pen);

                res = true;
            }

            return res;
        }
        #endregion
    }
}
