/*
 * Draws a parsed CAD drawing and surveyed depth soundings onto a chart layer's device context,
 * turning world coordinates into screen pixels through coordLayer. Invalidate picks the path.
 * Small drawings are drawn at once on the calling thread. Larger ones go to a background thread
 * that draws into the off-screen merger layer, then copies the result to the visible DC and to
 * lastChartMap, a cached picture stamped with the scale, origin and angle in force when it was
 * copied. Both threads share the restartDrawLayer flag, which makes a running pass stop and begin
 * again.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;

using System.Drawing;
using WindowsAPI;

using DXFReader;
using DXFReader.BLOCKS;
using DXFReader.DataStruct;

using Collector;

using HCollector;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using HCollector.Controls;
using SCollector.FunctionClass;
using SurveyLib.Properties;

namespace SurveyLib
{
    public partial class ProMapLayer : ChartLayer
    {
        /// <summary>
        /// The display name is read from the resource strings each time it is asked for.
        /// </summary>
        public override string LayerName
        {
            get
            {
                return Resources.StrProMapLayer;
            }
        }

        /// <summary>
        /// Gives callers the entity store that every pass reads. DrawMap reads its arrays afresh at
        /// the start of each entity loop, so entities replaced between passes show up on the next
        /// pass.
        /// </summary>
        public ProMapManager ProMapLayerData
        {
            get
            {
                return proMapLayerData;
            }
        }


        /// <summary>
        /// Reads busy from the moment a background pass is started until just after it has updated
        /// the screen, and idle otherwise. The synchronous path of Invalidate never changes it.
        /// </summary>
        public ProcessStatus CurrentProcessStatus
        {
            get
            {
                return processStatus;
            }
        }


        /// <summary>
        /// 刷新绘制
        /// </summary>
        public override void Invalidate()
        {
            // Any exception thrown by either redraw path is caught here and discarded, so callers
            // of Invalidate never see it.
            try
            {
                // ObjectCount chooses the path. Below 500 the whole drawing is redrawn on the
                // calling thread inside the DC lock; from 500 up the drawing moves to a background
                // thread. Example: 499 objects draw synchronously, while 500 take the threaded
                // path.
                if (proMapLayerData.ObjectCount < 500)
                {
                    lock (LayerDCLock)
                    {
                        base.Invalidate();
                        // base.Invalidate runs first, so the entities are drawn on top of whatever
                        // the base call leaves in LayerDC.
                        DrawMap(this);
                    }
                }
                else
                {
                    lock (LayerDCLock)
                    {
                        base.Invalidate();
                        // While the slow pass is pending, the last finished picture and the view
                        // it was taken under are handed to LayerCoordinateConvert together with
                        // coordLayer and this layer. lastChartMapFlag stays false until one
                        // background pass has finished, so the very first large redraw skips this
                        // step.
                        if (lastChartMapFlag)
                        {
                            Collector.CoordinateLayer.LayerCoordinateConvert(coordLayer, this, lastChartMap, lastChartMap);
                        }
                    }

                    // Only one drawing thread is started at a time. When idle, a new one starts;
                    // when busy, restartDrawLayer makes the running pass drop its current attempt
                    // and loop again. Many calls during one pass therefore cost one extra pass,
                    // not one thread each.
                    if (processStatus == ProcessStatus.idle)
                    {
                        // Cleared before the thread starts, so a request left over from an earlier
                        // pass cannot stop the new pass at its first check.
                        restartDrawLayer = false;
                        drawThread = new Thread(DrawMap);
                        // The thread takes the caller's cultures, so the depth labels formatted
                        // with ToString("f2") in DrawDepth use the same decimal separator as the
                        // UI thread.
                        drawThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                        drawThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;

                        // As a background thread it does not keep the process alive, so the
                        // process can exit while a pass is still running.
                        drawThread.IsBackground = true;

                        // Busy is set here, before Start, so a second Invalidate arriving before
                        // the new thread has run already sees busy and only requests a restart.
                        processStatus = ProcessStatus.busy;
                        drawThread.Start();
                    }
                    else
                    {
                        restartDrawLayer = true;
                    }
                }
            }
            catch
            {
            }
        }


        /// <summary>
        /// 释放
        /// </summary>
        public override void Dispose()
        {
            if (drawThread != null)
            {
                try
                {
                    // The thread is aborted and waited for before the bitmaps are disposed, so a
                    // running pass cannot touch freed DCs; the empty catch swallows whatever
                    // Abort throws.
                    drawThread.Abort();
                    drawThread.Join();
                }
                catch
                {
                }
            }

            // The DC lock is held while the two bitmaps are freed. The synchronous drawing in
            // Invalidate and the final copy into LayerDC in DrawMap take the same lock, so neither
            // can overlap this step.
            lock (LayerDCLock)
            {
                lastChartMap.Dispose();
                merger.Dispose();
            }

            base.Dispose();
        }



        /// <summary>
        /// 绘制图片 
        /// </summary>
        private void DrawMap()
        {
            // Set here as well as in Invalidate, so the status reads busy from the first line of
            // the pass however the pass was started.
            processStatus = ProcessStatus.busy;

            // Each turn of the loop is one complete attempt on an emptied merger. The loop repeats
            // only when a restart was requested during the attempt, so pieces of an abandoned
            // attempt never reach the visible layer.
            while (true)
            {
                restartDrawLayer = false;
                // Copied at every attempt, so a change to the layer's transparent colour is picked
                // up by the next attempt.
                merger.TransparentColor = TransparentColor;

                // merger is resized only when the layer size has changed; otherwise Clear wipes
                // the pixels left by the previous attempt.
                if (merger.LayerSize != this.LayerSize)
                {
                    merger.Resize(this.LayerSize);
                }
                else
                {
                    merger.Clear();
                }

                // Drawing holds merger's own DC lock, not this layer's. This layer's lock
                // therefore stays free for the quick LayerCoordinateConvert step in Invalidate
                // while the slow pass runs.
                lock (merger.LayerDCLock)
                {
                    DrawMap(merger);
                }

                // The flag is true here when Invalidate asked for a new pass during this attempt.
                // DrawMap(layer) has then returned early, and looping throws the half-drawn merger
                // away.
                if (!restartDrawLayer)
                {
                    break;
                }
            }

            // The finished image goes into the visible DC under its lock. IsNull is only ever
            // cleared here, never set, so an empty merger leaves the layer's previous IsNull value
            // unchanged.
            lock (LayerDCLock)
            {
                merger.CopyTo(LayerDC, new Point(0, 0), false);
                if (!merger.IsNull)
                {
                    IsNull = false;
                }
            }

            lock (lastChartMap.LayerDCLock)
            {
                // The same image is kept in lastChartMap, resized first if the layer size changed.
                // The scale, origin and angle of coordLayer are stored with it, and the next large
                // redraw in Invalidate reuses them.
                if (lastChartMap.LayerSize != this.LayerSize)
                {
                    lastChartMap.Resize(this.LayerSize);
                }

                merger.CopyTo(lastChartMap.LayerDC, new Point(0, 0), false);
                if (!merger.IsNull)
                {
                    lastChartMap.IsNull = false;
                }

                lastChartMap.CurrentScale = coordLayer.CurrentScale;
                lastChartMap.CurrentOrgPt = coordLayer.CurrentOrgPt;
                lastChartMap.CurrentAngle = coordLayer.CurrentAngle;

                // Set only after the pixels and the view values have been written in this pass.
                lastChartMapFlag = true;
            }

            UpdateToScreen();

            // The status goes back to idle only after the screen update. An Invalidate arriving
            // before this line only sets the restart flag, so the flag is read once more here and
            // such a request starts a new pass.
            processStatus = ProcessStatus.idle;
            if (restartDrawLayer)
            {
                Invalidate();
            }
        }


        //  计算距离
        private double GetDistance(PointXY pt1, PointXY pt2)
        {
            double tt = Math.Pow((pt1.dNorth - pt2.dNorth), 2) + Math.Pow((pt1.dEast - pt2.dEast), 2);

            return Math.Sqrt(tt);
        }


        /// <summary>
        /// 绘制地图
        /// </summary>
        /// <param name="layer"></param>
        private void DrawMap(ChartLayer layer)
        {
            // The layer argument decides the target: the synchronous path passes this layer and
            // the background pass passes merger. Entity kinds are drawn in a fixed order, and the
            // depth soundings come last, so later kinds paint over earlier ones. The clip
            // rectangle is the layer size placed at 0,0.
            IntPtr hdc = layer.LayerDC;
            Rectangle rect = new Rectangle(new Point(), this.LayerSize);

            // Every CAD entity loop sits inside this check; the depth sounding loop after it does
            // not.
            if (hdc != IntPtr.Zero)
            {
                DXFLine[] dxfLines = proMapLayerData.DxfLines;
                for (int i = 0; i < dxfLines.Length; i++)
                {
                    // Each entity loop checks restartDrawLayer before every entity and returns at
                    // once when a new pass has been requested, leaving the target half drawn. The
                    // background caller then loops and draws it again.
                    if (restartDrawLayer)
                    {
                        return;
                    }

                    DXFLine line = dxfLines[i];

                    if (Draw(hdc, line, rect))
                    {
                        // layer.IsNull is cleared as soon as any entity reports that it drew
                        // something; this method never sets it back to true.
                        layer.IsNull = false;
                    }
                }

                DXFLWPolyline[] dxfLwPolylines = proMapLayerData.DxfLwPolylines;
                for (int i = 0; i < dxfLwPolylines.Length; i++)
                {
                    if (restartDrawLayer)
                    {
                        return;
                    }

                    DXFLWPolyline polyLine = dxfLwPolylines[i];

                    if (Draw(hdc, polyLine, rect))
                    {
                        layer.IsNull = false;
                    }
                }

                DXFPolyline[] dxfPolylines = proMapLayerData.DxfPolylines;
                for (int i = 0; i < dxfPolylines.Length; i++)
                {
                    if (restartDrawLayer)
                    {
                        return;
                    }

                    DXFPolyline polyLine = dxfPolylines[i];

                    if (Draw(hdc, polyLine, rect))
                    {
                        layer.IsNull = false;
                    }
                }

                DXFArc[] dxfArcs = proMapLayerData.DxfArcs;
                for (int i = 0; i < dxfArcs.Length; i++)
                {
                    if (restartDrawLayer)
                    {
                        return;
                    }

                    DXFArc arc = dxfArcs[i];

                    if (Draw(hdc, arc, rect))
                    {
                        layer.IsNull = false;
                    }
                }

                DXFCircle[] dxfCircles = proMapLayerData.DxfCircles;
                for (int i = 0; i < dxfCircles.Length; i++)
                {
                    if (restartDrawLayer)
                    {
                        return;
                    }

                    DXFCircle circle = dxfCircles[i];

                    if (Draw(hdc, circle, rect))
                    {
                        layer.IsNull = false;
                    }
                }

                DXFEllipse[] dxfEllipses = proMapLayerData.DxfEllipses;
                for (int i = 0; i < dxfEllipses.Length; i++)
                {
                    if (restartDrawLayer)
                    {
                        return;
                    }

                    DXFEllipse ellipse = dxfEllipses[i];

                    if (Draw(hdc, ellipse, rect))
                    {
                        layer.IsNull = false;
                    }
                }

                // One Graphics object wraps the DC for all splines, because the spline overload
                // draws with GDI+ rather than raw GDI calls. It is disposed before the text loop
                // goes back to raw GDI on the same DC.
                using (Graphics grh = Graphics.FromHdc(hdc))
                {
                    DXFSpline[] dxfSpline = proMapLayerData.DxfSpline;
                    for (int i = 0; i < dxfSpline.Length; i++)
                    {
                        if (restartDrawLayer)
                        {
                            return;
                        }

                        DXFSpline bezier = dxfSpline[i];

                        if (Draw(grh, bezier, rect))
                        {
                            layer.IsNull = false;
                        }
                    }
                }

                DXFText[] dxfTexts = proMapLayerData.DxfTexts;
                for (int i = 0; i < dxfTexts.Length; i++)
                {
                    if (restartDrawLayer)
                    {
                        return;
                    }

                    DXFText text = dxfTexts[i];

                    if (Draw(hdc, text, rect))
                    {
                        layer.IsNull = false;
                    }
                }

                DXFPoint[] dxfPoint = proMapLayerData.DxfPoint;
                for (int i = 0; i < dxfPoint.Length; i++)
                {
                    if (restartDrawLayer)
                    {
                        return;
                    }

                    DXFPoint point = dxfPoint[i];

                    if (Draw(hdc, point, rect))
                    {
                        layer.IsNull = false;
                    }
                }

                DXFDimension[] dxfDimension = proMapLayerData.DxfDimension;
                for (int i = 0; i < dxfDimension.Length; i++)
                {
                    if (restartDrawLayer)
                    {
                        return;
                    }

                    DXFDimension dimension = dxfDimension[i];

                    if (Draw(hdc, dimension, rect))
                    {
                        layer.IsNull = false;
                    }
                }

                DXFAttrib[] dxfAttrib = proMapLayerData.DXFAttrib;
                for (int i = 0; i < dxfAttrib.Length; i++)
                {
                    if (restartDrawLayer)
                    {
                        return;
                    }

                    DXFAttrib attrib = dxfAttrib[i];

                    if (Draw(hdc, attrib, rect))
                    {
                        layer.IsNull = false;
                    }
                }

                // Block definitions are drawn directly. Each stored element goes through the same
                // overloads as top-level entities, at its own stored coordinates. Only lines,
                // light polylines, arcs and dimensions are handled; other element kinds in a block
                // are passed over. This loop has no restart check, so once reached it runs to the
                // end.
                if (proMapLayerData.Blocks.Blocks != null)
                {
                    foreach (DXFBlockElement blockElement in proMapLayerData.Blocks.Blocks.Values)
                    {
                        DXFLayer[] blockData = blockElement.BlockData;

                        for (int n = 0; n < blockData.Length; n++)
                        {
                            DXFLayer block = blockData[n];

                            if (block is DXFLine)
                            {
                                DXFLine line = (DXFLine)block;

                                if (Draw(hdc, line, rect))
                                {
                                    layer.IsNull = false;
                                }
                            }

                            if (block is DXFLWPolyline)
                            {
                                DXFLWPolyline polyLine = (DXFLWPolyline)block;

                                if (Draw(hdc, polyLine, rect))
                                {
                                    layer.IsNull = false;
                                }
                            }

                            if (block is DXFArc)
                            {
                                DXFArc arc = (DXFArc)block;

                                if (Draw(hdc, arc, rect))
                                {
                                    layer.IsNull = false;
                                }
                            }

                            if (block is DXFDimension)
                            {
                                DXFDimension dimension = (DXFDimension)block;

                                if (Draw(hdc, dimension, rect))
                                {
                                    layer.IsNull = false;
                                }
                            }
                        }
                    }
                }
            }

            // referPoint starts at 0,0 and carries the last drawn or off-screen sounding from one
            // DrawDepth call to the next, so soundings crowding one spot are thinned out. flagSize
            // sets both the thinning distance and the flag size.
            Point referPoint = new Point();
            int flagSize = 4;
            foreach (PointNED sr in proMapLayerData.DepthPoint)
            {
                if (restartDrawLayer)
                {
                    return;
                }

                if (DrawDepth(hdc, ref referPoint, sr, flagSize, rect))
                {
                    layer.IsNull = false;
                }
            }
        }



        /// <summary>
        /// 获取点符号颜色
        /// </summary>
        /// <param name="sr">采集点信息</param>
        /// <returns>颜色</returns>
        private Color GetPointColor(PointNED sr)
        {
            Color color;

            // Picks a sounding colour from the record display settings. It uses the absolute
            // depth, so negative and positive depths colour alike. Blue is the result whenever a
            // mode's data is missing or nothing matches. The cast throws if the current display
            // config is not a SingleDisplayConfig.
            RecordDisplay recordDisplay = ((SingleDisplayConfig)HiMaxSys.CurrentDisplayConfig).RecordParam;
            double curDepth = Math.Abs(sr.Depth);
            color = Color.Blue;
            switch (recordDisplay.ColorMode)
            {
                case RecordColorMode.SINGLE:
                    if (recordDisplay.ColorsTemplate.Length == 0)
                    {
                        break;
                    }
                    color = recordDisplay.ColorsTemplate[0];
                    break;

                // THRESHOLD needs at least two template colours. Example with DepthThreshold 5:
                // depth -5 gives 5, which is <= 5, so the first colour is used; depth -7 gives 7,
                // so the second. A NaN depth fails both comparisons and stays blue.
                case RecordColorMode.THRESHOLD:
                    if (recordDisplay.ColorsTemplate.Length < 2)
                    {
                        break;
                    }
                    if (curDepth <= recordDisplay.DepthThreshold)
                    {
                        color = recordDisplay.ColorsTemplate[0];
                    }
                    else if (curDepth > recordDisplay.DepthThreshold)
                    {
                        color = recordDisplay.ColorsTemplate[1];
                    }
                    break;

                // Table ranges are half-open, with Min included and Max excluded, and the first
                // matching entry wins. Example: with entries 0–5 and 5–10, a depth of 5 gets the
                // second colour, and a depth of 10 matches neither and stays blue.
                case RecordColorMode.COLORTABLE:
                    if (recordDisplay.ColorTable == null)
                    {
                        break;
                    }
                    for (int i = 0; i < recordDisplay.ColorTable.Length; i++)
                    {
                        ColorTable colorTable = recordDisplay.ColorTable[i];
                        if (curDepth >= colorTable.Min && curDepth < colorTable.Max)
                        {
                            color = colorTable.Color;
                            break;
                        }
                    }
                    break;

                case RecordColorMode.MULTI:
                    // MULTI leaves the mapping to ConvertTools.GetDepthColor, using the configured
                    // minimum and maximum depth.
                    color = ConvertTools.GetDepthColor(curDepth, recordDisplay.MinDepth, recordDisplay.MaxDepth);
                    break;

                default:
                    break;
            }
            return color;
        }


        /// <summary>
        /// 绘制深度
        /// </summary>
        /// <param name="hdc">设备上下文句柄</param>
        /// <param name="referPoint"></param>
        /// <param name="sr"></param>
        /// <param name="flagSize"></param>
        /// <param name="clipRect"></param>
        /// <returns></returns>
        private bool DrawDepth(IntPtr hdc, ref Point referPoint, PointNED sr, int flagSize, Rectangle clipRect)
        {
            bool res = false;
            Color color;
            int colorValue;
            int fontHeight;

            Point point = this.coordLayer.CoordToScreen(new PointXY(sr.North, sr.East));
            // A sounding is skipped when it lies less than flagSize/2 pixels from referPoint on
            // both axes. With flagSize 4 the limit is 2, so after 100,100 the point 101,101 is
            // skipped but 102,100 is drawn. A skipped point does not move referPoint, so a run of
            // close points is measured against the last one kept.
            if (Math.Abs(point.X - referPoint.X) < (flagSize / 2) && Math.Abs(point.Y - referPoint.Y) < (flagSize / 2))
            {
                return res;
            }

            color = Color.Red;
            // The Plus and Standard software types always draw soundings red; any other type asks
            // GetPointColor.
            if (HiMaxSys.SoftwareType != HiMaxType.Plus && HiMaxSys.SoftwareType != HiMaxType.Standard)
            {
                color = this.GetPointColor(sr);
            }

            // An off-screen sounding still becomes referPoint, so the next sounding is compared
            // with it. Nothing is drawn and false is returned.
            if (!clipRect.Contains(point))
            {
                referPoint = point;
                return res;
            }

            colorValue = GDI.RGB(color.R, color.G, color.B);

            // Pen, background mode and text colour are replaced here and restored at the end. Each
            // created object is selected out again before DeleteObject, because a GDI object still
            // selected into a DC should not be deleted.
            int pen = GDI.CreatePen(0, 1, colorValue);
            int oldPen = GDI.SelectObject(hdc, pen);
            int oldBkMode = GDI.SetBkMode(hdc, 1);
            int oldTextColor = GDI.SetTextColor(hdc, colorValue);

            // The font height is clamped to 12..48 pixels. A flagSize of 4 is below the floor, so
            // labels are 12 high; a flagSize of 60 would give 48.
            fontHeight = flagSize;
            if (fontHeight < 12)
            {
                fontHeight = 12;
            }
            else if (fontHeight > 48)
            {
                fontHeight = 48;
            }

            int font = GDI.CreateFont(fontHeight, 0, "宋体");
            int oldFont = GDI.SelectObject(hdc, font);

            // The label box is a flagSize square above and to the right of the sounding. For the
            // point 200,150 and flagSize 4 it spans Left 200, Right 204, Top 146, Bottom 150. The
            // format value passed to DrawText decides how the text sits relative to this box.
            RECT lr = new RECT();
            lr.Left = point.X;
            lr.Right = point.X + flagSize;
            lr.Top = point.Y - flagSize;
            lr.Bottom = point.Y;

            // Labels show the signed depth with two decimals: -3.456 becomes -3.46, written with
            // the decimal separator of the thread's culture.
            string text = sr.Depth.ToString("f2");
            //矩形区域内的文本显示
            GDI.DrawText(hdc, text, StringStream.GetByteCount(text), ref lr, 296);

            GDI.SelectObject(hdc, oldFont);
            GDI.DeleteObject(font);

            int brush = GDI.CreateSolidBrush(colorValue);
            int oldBrush = GDI.SelectObject(hdc, brush);
            // The flag is a filled triangle whose tip is the sounding point, pointing right. With
            // flagSize 4, 4*3/5 is 2 in integer division and 4/2 is 2, so the corners are x,y then
            // x-2,y-2 then x-2,y+2. The fourth point repeats the tip to close the shape.
            Point[] pts = new Point[]
            {
                point,
                new Point(point.X-(flagSize*3/5),point.Y-(flagSize/2)),
                new Point(point.X-(flagSize*3/5),point.Y+(flagSize/2)),
                point
            };
            GDI.Polygon(hdc, pts, pts.Length);
            GDI.SelectObject(hdc, oldBrush);
            GDI.DeleteObject(brush);

            GDI.SelectObject(hdc, oldPen);
            GDI.DeleteObject(pen);
            GDI.SetBkMode(hdc, oldBkMode);
            GDI.SetTextColor(hdc, oldTextColor);

            // Only a drawn sounding returns true, and that is what clears IsNull in DrawMap.
            res = true;
            referPoint = point;

            return res;
        }



        /// <summary>
        /// 绘制点
        /// </summary>
        /// <param name="hdc">图形上下文</param>
        /// <param name="point">点图元</param>
        /// <param name="clipRect">剪切区域</param>
        /// <returns>绘制结果</returns>
        private bool Draw(IntPtr hdc, DXFPoint point, Rectangle clipRect)
        {
            bool res;

            // A DXF point becomes one pixel in its layer colour. Unlike most overloads it ignores
            // the Blue_Mode theme. A point outside the view returns false.
            Point pt = this.coordLayer.CoordToScreen(new PointXY(point.Point.X, point.Point.Y));
            if (!clipRect.Contains(pt))
            {
                return false;
            }

            res = true;

            GDI.SetPixel(hdc, pt.X, pt.Y, GDI.RGB(point.LayerColor.R, point.LayerColor.G, point.LayerColor.B));

            return res;
        }




        /// <summary>
        /// 绘制构造块
        /// </summary>
        /// <param name="hdc">图形上下文</param>
        /// <param name="insert">构造块图元</param>
        /// <param name="clipRect">剪切区域</param>
        /// <returns>绘制结果</returns>
        private bool Draw(IntPtr hdc, DXFInsert insert, Rectangle clipRect)
        {
            bool res = false;

            // Only the insertion point is tested against the view, so an insert whose point is
            // off-screen is skipped even if part of its block would show. Once the point is in
            // view the method returns true, even when BlockName matches no block and nothing is
            // drawn.
            Point pt = this.coordLayer.CoordToScreen(new PointXY(insert.InsertPosition.X, insert.InsertPosition.Y));
            if (!clipRect.Contains(pt))
            {
                return res;
            }

            DXFBlockElement block = null;
            if (this.proMapLayerData.Blocks.Blocks.ContainsKey(insert.BlockName))
            {
                block = this.proMapLayerData.Blocks.Blocks[insert.BlockName];
            }

            if (block != null)
            {
                this.DrawBlock(hdc, insert, block, clipRect);
            }

            return true;
        }





        /// <summary>
        /// 绘制图块属性块
        /// </summary>
        /// <param name="hdc">图形上下文</param>
        /// <param name="attrib">属性值</param>
        /// <param name="clipRect">剪切区域</param>
        /// <returns>绘制结果</returns>
        private bool Draw(IntPtr hdc, DXFAttrib attrib, Rectangle clipRect)
        {
            bool res = false;

            Point pt = this.coordLayer.CoordToScreen(new PointXY(attrib.Position.X, attrib.Position.Y));
            if (!clipRect.Contains(pt))
            {
                return res;
            }

            // GDI font escapement is given in tenths of a degree. The attribute angle, in degrees,
            // is added to the view angle, in radians converted to degrees, and the sum is
            // multiplied by 10. Example: Angle 30 with no view rotation gives 300.
            int escapement = (int)((attrib.Angle + this.coordLayer.CurrentAngle * 180 / Math.PI) * 10);

            string text = attrib.AttribValue;
            if (text == "")
            {
                text = " ";
            }

            // stringMap is Resources.StringMap encoded in the system default code page and read
            // back as UTF-8. TextType is compared with it to choose both the height factor and the
            // font.
            string stringMap = Encoding.UTF8.GetString(Encoding.Default.GetBytes(Resources.StringMap));

            // The screen height is TextHeight/0.4 times 2000, or 1900 for the matching text type,
            // divided by the current scale and truncated. Example: TextHeight 2 at scale 1000
            // gives 5*2000/1000 = 10 pixels, or 9 with the 1900 factor.
            int fontHeight;
            if (attrib.TextType == stringMap)
            {
                fontHeight = (int)(attrib.TextHeight / 0.4 * 1900 / this.coordLayer.CurrentScale);
            }
            else
            {
                fontHeight = (int)(attrib.TextHeight / 0.4 * 2000 / this.coordLayer.CurrentScale);
            }

            // Text under 4 pixels high is replaced by a single pixel at the anchor. The pixel is
            // blue under the Blue_Mode theme and in the layer colour otherwise, and the method
            // returns true.
            if (fontHeight < 4)
            {
                if (HiMaxSys.themestyle.Type == ThemeStyle.ThemeStyleMode.Blue_Mode)
                {
                    GDI.SetPixel(hdc, pt.X, pt.Y, GDI.RGB(Color.Blue.R, Color.Blue.G, Color.Blue.B));
                }
                else
                {
                    GDI.SetPixel(hdc, pt.X, pt.Y, GDI.RGB(attrib.LayerColor.R, attrib.LayerColor.G, attrib.LayerColor.B));
                }
                return true;
            }

            // Every occurrence of "/WAS" is removed from the displayed text.
            if (attrib.AttribValue.Contains("/WAS"))
            {
                text = attrib.AttribValue.Replace("/WAS", "");
            }

            int newFont;
            // The first font name is used only for the matching text type when the text has no
            // slash; every other attribute uses the second. Both fonts share weight 400 and the
            // computed escapement.
            if (attrib.TextType == stringMap && !text.Contains("/"))
            {
                newFont = GDI.CreateFont(fontHeight, 0, escapement, 0, 400, 0, 0, 0, 0, 0, 0, 0, 32, "Arial");
            }
            else
            {
                newFont = GDI.CreateFont(fontHeight, 0, escapement, 0, 400, 0, 0, 0, 0, 0, 0, 0, 32, "宋体");
            }

            int selectObject = GDI.SelectObject(hdc, newFont);
            // Text alignment, background mode and text colour are changed for TextOut and then
            // restored together with the font. Later drawing on this DC therefore starts from the
            // states it had before.
            int oldTextAlign = GDI.SetTextAlign(hdc, 24);
            int oldBkMode = GDI.SetBkMode(hdc, 1);

            int oldTextColor;
            if (HiMaxSys.themestyle.Type == ThemeStyle.ThemeStyleMode.Blue_Mode)
            {
                oldTextColor = GDI.SetTextColor(hdc, GDI.RGB(Color.Blue.R, Color.Blue.G, Color.Blue.B));
            }
            else
            {
                oldTextColor = GDI.SetTextColor(hdc, GDI.RGB(attrib.LayerColor.R, attrib.LayerColor.G, attrib.LayerColor.B));
            }

            // The length passed to TextOut is the text's byte count in the system default
            // encoding, not its character count.
            GDI.TextOut(hdc, pt.X, pt.Y, text, Encoding.Default.GetByteCount(text));

            GDI.SetTextColor(hdc, oldTextColor);
            GDI.SetBkMode(hdc, oldBkMode);
            GDI.SetTextAlign(hdc, oldTextAlign);
            GDI.SelectObject(hdc, selectObject);
            GDI.DeleteObject(newFont);

            return true;
        }




        /// <summary>
        /// 绘制块图形
        /// </summary>
        /// <param name="hdc">图形上下文</param>
        /// <param name="insert">图块实体</param>
        /// <param name="block">图块构造块</param>
        /// <param name="clipRect">剪切区域</param>
        private void DrawBlock(IntPtr hdc, DXFInsert insert, DXFBlockElement block, Rectangle clipRect)
        {
            // Block contents are placed relative to the insert's screen position. Offsets are
            // turned into pixels with GetScreenLength; X is added and Y is subtracted because
            // screen Y grows downward.
            Point pt = this.coordLayer.CoordToScreen(new PointXY(insert.InsertPosition.X, insert.InsertPosition.Y));

            DXFLayer[] layer = block.BlockData;
            for (int i = 0; i < layer.Length; i++)
            {
                DXFLayer g = layer[i];

                if (g is DXFPoint)
                {
                    DXFPoint point = (DXFPoint)g;

                    Point ptl = pt;
                    ptl.X += (int)this.coordLayer.GetScreenLength(point.Point.X);
                    ptl.Y -= (int)this.coordLayer.GetScreenLength(point.Point.Y);

                    // Points in a block take the insert's colour, not their own.
                    GDI.SetPixel(hdc, ptl.X, ptl.Y, GDI.RGB(insert.LayerColor.R, insert.LayerColor.G, insert.LayerColor.B));
                }

                if (g is DXFLine)
                {
                    DXFLine line = (DXFLine)g;

                    Point startPt = this.coordLayer.CoordToScreen(new PointXY(line.StartPoint.X, line.StartPoint.Y));
                    Point endPt = this.coordLayer.CoordToScreen(new PointXY(line.EndPoint.X, line.EndPoint.Y));

                    Point[][] polyLines = AreaClip.ClipPolyline(new Point[] { startPt, endPt }, clipRect);

                    if (polyLines.Length > 0 && polyLines[0].Length > 1)
                    {
                        int pen = GDI.CreatePen(0, (int)line.LayerLineWidth, GDI.RGB(line.LayerColor.R, line.LayerColor.G, line.LayerColor.B));
                        int oldPen = GDI.SelectObject(hdc, pen);

                        GDI.MoveTo(hdc, polyLines[0][0].X, polyLines[0][0].Y);
                        GDI.LineTo(hdc, polyLines[0][1].X, polyLines[0][1].Y);

                        GDI.SelectObject(hdc, oldPen);
                        GDI.DeleteObject(pen);
                    }
                }

                if (g is DXFLWPolyline)
                {
                    DXFLWPolyline polyLine = (DXFLWPolyline)g;
                    List<Point> polyLinePoints = new List<Point>();

                    PointD[] pts = polyLine.NodePoint;
                    for (int j = 0; j < pts.Length; j++)
                    {
                        double dX = this.coordLayer.GetScreenLength(pts[j].X);
                        double dY = this.coordLayer.GetScreenLength(pts[j].Y);

                        double l = Math.Sqrt(Math.Pow(dX, 2) + Math.Pow(dY, 2));

                        // Each offset is rotated by insert.Rotate degrees and scaled by
                        // insert.Scale. l, csX and siX split the offset into a length and a
                        // direction, and the cos/sin sums rotate that direction. Example: offset
                        // 10,0 with Rotate 90 gives dR -π/2, sinR -1 and cosR 0, so X gains 0 and
                        // Y loses 10, which moves the point up the screen.
                        double dR = -insert.Rotate / 180 * Math.PI;
                        double csX = dX / l;
                        double siX = dY / l;
                        double sinR = Math.Sin(dR);
                        double cosR = Math.Cos(dR);

                        Point ptl = pt;
                        ptl.X += (int)(l * (csX * cosR + siX * sinR) * insert.Scale.X);
                        ptl.Y -= (int)(l * (siX * cosR - csX * sinR) * insert.Scale.Y);

                        polyLinePoints.Add(ptl);
                    }

                    // The pen width is the polyline's fixed width in screen pixels, and the colour
                    // is the insert's.
                    double lineWidth = this.coordLayer.GetScreenLength(polyLine.FixWidth);
                    int pen = GDI.CreatePen(0, (int)lineWidth, GDI.RGB(insert.LayerColor.R, insert.LayerColor.G, insert.LayerColor.B));
                    int oldPen = GDI.SelectObject(hdc, pen);

                    GDI.Polyline(hdc, polyLinePoints.ToArray(), polyLinePoints.Count);

                    GDI.SelectObject(hdc, oldPen);
                    GDI.DeleteObject(pen);
                }

                if (g is DXFPolyline)
                {
                    DXFPolyline polyLine = (DXFPolyline)g;
                    List<Point> polyLinePoints = new List<Point>();

                    DXFVertex[] pts = polyLine.Vertexs;
                    for (int j = 0; j < pts.Length; j++)
                    {
                        double dX = this.coordLayer.GetScreenLength(pts[j].X);
                        double dY = this.coordLayer.GetScreenLength(pts[j].Y);

                        double l = Math.Sqrt(Math.Pow(dX, 2) + Math.Pow(dY, 2));

                        double dR = -insert.Rotate / 180 * Math.PI;
                        double csX = dX / l;
                        double siX = dY / l;
                        double sinR = Math.Sin(dR);
                        double cosR = Math.Cos(dR);

                        Point vtr = pt;
                        vtr.X += (int)(l * (csX * cosR + siX * sinR) * insert.Scale.X);
                        vtr.Y -= (int)(l * (siX * cosR - csX * sinR) * insert.Scale.Y);

                        polyLinePoints.Add(vtr);
                    }

                    double lineWidth = this.coordLayer.GetScreenLength(polyLine.LayerLineWidth);
                    int pen = GDI.CreatePen(0, (int)lineWidth, GDI.RGB(insert.LayerColor.R, insert.LayerColor.G, insert.LayerColor.B));
                    int oldPen = GDI.SelectObject(hdc, pen);

                    GDI.Polyline(hdc, polyLinePoints.ToArray(), polyLinePoints.Count);

                    GDI.SelectObject(hdc, oldPen);
                    GDI.DeleteObject(pen);
                }

                if (g is DXFHatch)
                {
                    DXFLWPolyline[] dlp = ((DXFHatch)g).BoundaryArray;

                    for (int cs = 0; cs < dlp.Length; cs++)
                    {
                        DXFLWPolyline gcet = dlp[cs];
                        List<Point> polyLinePoints = new List<Point>();

                        PointD[] pts = gcet.NodePoint;
                        for (int j = 0; j < pts.Length; j++)
                        {
                            double dX = this.coordLayer.GetScreenLength(pts[j].X);
                            double dY = this.coordLayer.GetScreenLength(pts[j].Y);

                            double l = Math.Sqrt(Math.Pow(dX, 2) + Math.Pow(dY, 2));

                            double dR = -insert.Rotate / 180 * Math.PI;
                            double csX = dX / l;
                            double siX = dY / l;
                            double sinR = Math.Sin(dR);
                            double cosR = Math.Cos(dR);

                            Point vtr = pt;
                            vtr.X += (int)(l * (csX * cosR + siX * sinR) * insert.Scale.X);
                            vtr.Y -= (int)(l * (siX * cosR - csX * sinR) * insert.Scale.Y);

                            polyLinePoints.Add(vtr);
                        }

                        // Each hatch boundary is filled and then outlined in the insert's colour
                        // with GDI+, using a new Graphics object for each boundary.
                        using (Graphics grh = Graphics.FromHdc(hdc))
                        {
                            using (Brush b = new SolidBrush(insert.LayerColor))
                            {
                                grh.FillPolygon(b, polyLinePoints.ToArray());
                            }

                            using (Pen p = new Pen(insert.LayerColor))
                            {
                                grh.DrawPolygon(p, polyLinePoints.ToArray());
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 绘制填充(屏幕范围内的边界点)
        /// </summary>
        /// <param name="hdc">图形上下文</param>
        /// <param name="insert">图块实体</param>
        /// <param name="hatch">填充实体</param>
        /// <returns>绘制结果</returns>
        private bool Draw(IntPtr hdc, DXFInsert insert, DXFHatch hatch)
        {
            // Each boundary is converted point by point, and only vertices inside coordLayer's
            // layer size are kept. A boundary with more than three kept vertices is filled and
            // outlined in its own colour. The method returns true whatever was drawn.
            DXFLWPolyline[] dlp = hatch.BoundaryArray;
            for (int cs = 0; cs < dlp.Length; cs++)
            {
                DXFLWPolyline gcet = dlp[cs];
                List<Point> polyLinePoints = new List<Point>();

                PointD[] pts = gcet.NodePoint;

                for (int j = 0; j < pts.Length; j++)
                {
                    Point vt = this.coordLayer.CoordToScreen(new PointXY(pts[j].X, pts[j].Y));

                    Rectangle layerRect = new Rectangle(new Point(), this.coordLayer.LayerSize);
                    if (layerRect.Contains(vt))
                    {
                        polyLinePoints.Add(vt);
                    }
                }

                if (polyLinePoints.Count > 3)
                {
                    using (Graphics grh = Graphics.FromHdc(hdc))
                    {
                        using (Brush b = new SolidBrush(gcet.LayerColor))
                        {
                            grh.FillPolygon(b, polyLinePoints.ToArray());
                        }

                        using (Pen p = new Pen(gcet.LayerColor))
                        {
                            grh.DrawPolygon(p, polyLinePoints.ToArray());
                        }
                    }
                }
            }
            return true;
        }






        /// <summary>
        /// 绘制文本
        /// </summary>
        /// <param name="hdc">图形上下文</param>
        /// <param name="text">文本实体</param>
        /// <param name="clipRect">剪切区域</param>
        /// <returns>绘制结果</returns>
        private bool Draw(IntPtr hdc, DXFText text, Rectangle clipRect)
        {
            bool res = false;

            // Visibility is decided by Position, but the small-text pixel below is placed at
            // TextAlignment. The text is checked at one point and marked at another when the two
            // differ.
            Point pt = this.coordLayer.CoordToScreen(new PointXY(text.Position.X, text.Position.Y));
            if (!clipRect.Contains(pt))
            {
                return res;
            }

            Point alignPt = this.coordLayer.CoordToScreen(new PointXY(text.TextAlignment.X, text.TextAlignment.Y));

            // Here the height factor is 2000 over 0.3. Example: TextHeight 0.3 at scale 500 gives
            // 2000/500 = 4 pixels, just enough to draw; at scale 600 it gives 3, so only a pixel
            // is set.
            int fontHeight = (int)(text.TextHeight / 0.3 * 2000 / this.coordLayer.CurrentScale);
            if (fontHeight < 4)
            {
                if (HiMaxSys.themestyle.Type == ThemeStyle.ThemeStyleMode.Blue_Mode)
                {
                    GDI.SetPixel(hdc, alignPt.X, alignPt.Y, GDI.RGB(Color.Blue.R, Color.Blue.G, Color.Blue.B));
                }
                else
                {
                    GDI.SetPixel(hdc, alignPt.X, alignPt.Y, GDI.RGB(text.LayerColor.R, text.LayerColor.G, text.LayerColor.B));
                }
                return true;
            }

            int escapement = (int)((text.Angle + this.coordLayer.CurrentAngle * 180 / Math.PI) * 10);

            string textData;
            // Only the part after the last slash is shown: "A/B/C" gives index 3 and then "C".
            // With no slash LastIndexOf returns -1, so the substring starts at 0 and the whole
            // text is kept. A trailing slash leaves an empty string.
            int index = text.Text.LastIndexOf("/");
            textData = text.Text.Substring(index + 1, text.Text.Length - (index + 1));

            int newFont = GDI.CreateFont(fontHeight, 0, escapement, 0, 400, 0, 0, 0, 0, 0, 0, 0, 32, "宋体");
            int oldFont = GDI.SelectObject(hdc, newFont);
            int modeOfTextAlign = GDI.SetTextAlign(hdc, 24);
            int oldBkMode = GDI.SetBkMode(hdc, 1);

            int oldTextColor;
            if (HiMaxSys.themestyle.Type == ThemeStyle.ThemeStyleMode.Blue_Mode)
            {
                oldTextColor = GDI.SetTextColor(hdc, GDI.RGB(Color.Blue.R, Color.Blue.G, Color.Blue.B));
            }
            else
            {
                oldTextColor = GDI.SetTextColor(hdc, GDI.RGB(text.LayerColor.R, text.LayerColor.G, text.LayerColor.B));
            }

            // TextOut is anchored at Position, not at TextAlignment.
            GDI.TextOut(hdc, pt.X, pt.Y, textData, Encoding.Default.GetByteCount(textData));

            GDI.SetTextColor(hdc, oldTextColor);
            GDI.SetBkMode(hdc, oldBkMode);
            GDI.SetTextAlign(hdc, modeOfTextAlign);
            GDI.SelectObject(hdc, oldFont);
            GDI.DeleteObject(newFont);

            return true;
        }







        /// <summary>
        /// 绘制椭圆
        /// </summary>
        /// <param name="hdc">图形上下文</param>
        /// <param name="ellipse">椭圆图元</param>
        /// <param name="clipRect">剪切区域</param>
        /// <returns>绘制结果</returns>
        private bool Draw(IntPtr hdc, DXFEllipse ellipse, Rectangle clipRect)
        {
            return false;
        }







        /// <summary>
        /// 绘制圆弧
        /// </summary>
        /// <param name="hdc">图形上下文</param>
        /// <param name="arc">弧图元</param>
        /// <param name="clipRect">剪切区域</param>
        /// <returns>绘制结果</returns>
        private bool Draw(IntPtr hdc, DXFArc arc, Rectangle clipRect)
        {
            bool res = false;
            int oldPen;
            Point startPt, endPt;
            Rectangle rect;

            // Both end points are converted to screen coordinates, and the box they span decides
            // visibility. An arc whose end points span a box outside the view is skipped even if
            // its curve would reach into it.
            startPt = this.coordLayer.CoordToScreen(new PointXY(arc.StartPoint.X, arc.StartPoint.Y));
            endPt = this.coordLayer.CoordToScreen(new PointXY(arc.EndPoint.X, arc.EndPoint.Y));

            // The box spanned by the start and end points is normalised so that its width and
            // height are never negative.
            rect = new Rectangle(Math.Min(startPt.X, endPt.X), Math.Min(startPt.Y, endPt.Y), Math.Abs(endPt.X - startPt.X), Math.Abs(endPt.Y - startPt.Y));

            if (!rect.IntersectsWith(clipRect))
            {
                return res;
            }

            Point center;
            // Centre and radius come from that box alone. Its midpoint is the centre, and the
            // radius is the box diagonal divided by the square root of 2 and then by 2. Example:
            // ends at 0,0 and 100,100 give a 100 by 100 box, a diagonal of 141.4 and a radius of
            // 141.4/1.414/2 = 50, with the centre at 50,50.
            center = new Point((rect.Left + rect.Right) / 2, (rect.Top + rect.Bottom) / 2);

            int radiu = (int)(Math.Sqrt((rect.Right - rect.Left) * (rect.Right - rect.Left) + (rect.Bottom - rect.Top) * (rect.Bottom - rect.Top)) / Math.Sqrt(2) / 2);

            // The sweep is EndAngle minus StartAngle in degrees, and a zero or negative sweep gets
            // 360 added. Ends at 300 and 30 give -270 + 360 = 90, and equal angles give a full
            // circle.
            float sweepAngle = (float)(arc.EndAngle - arc.StartAngle);

            // The start angle is converted to radians and the view rotation is added; it is
            // converted back to degrees for AngleArc.
            double startAngle = arc.StartAngle / 180 * Math.PI + this.coordLayer.CurrentAngle;

            Point startPtl;

            // AngleArc draws a straight line from the current position to the start of the arc, so
            // the pen is moved to that start first and the line has zero length. The sine is
            // subtracted because screen Y grows downward.
            startPtl = new Point(center.X + (int)(radiu * Math.Cos(startAngle)), (int)(center.Y - radiu * Math.Sin(startAngle)));

            if (sweepAngle <= 0)
            {
                sweepAngle += 360;
            }

            if (HiMaxSys.themestyle.Type == ThemeStyle.ThemeStyleMode.Blue_Mode)
            {
                oldPen = GDI.CreatePen(0, (int)arc.LayerLineWidth, GDI.RGB(Color.Blue.R, Color.Blue.G, Color.Blue.B));
            }
            else
            {
                oldPen = GDI.CreatePen(0, (int)arc.LayerLineWidth, GDI.RGB(arc.LayerColor.R, arc.LayerColor.G, arc.LayerColor.B));
            }

            int selectObject = GDI.SelectObject(hdc, oldPen);
            GDI.MoveTo(hdc, startPtl.X, startPtl.Y);
            GDI.AngleArc(hdc, center.X, center.Y, radiu, (Single)(startAngle * 180 / Math.PI), sweepAngle);
            // SelectObject returns the object it replaces, which is this method's pen, so that
            // handle is the one deleted.
            selectObject = GDI.SelectObject(hdc, selectObject);
            GDI.DeleteObject(selectObject);

            return res = true;
        }





        /// <summary>
        /// 绘制圆
        /// </summary>
        /// <param name="hdc">图形上下文</param>
        /// <param name="circle">圆图元</param>
        /// <param name="clipRect">剪切区域</param>
        /// <returns>绘制结果</returns>
        private bool Draw(IntPtr hdc, DXFCircle circle, Rectangle clipRect)
        {
            bool res = false;
            int oldPen;
            Point centerPt, startPt, endPt;
            int radiu;
            Rectangle rect;

            centerPt = this.coordLayer.CoordToScreen(new PointXY(circle.Center.X, circle.Center.Y));
            Point leftTopPt = this.coordLayer.CoordToScreen(new PointXY(circle.Center.X - circle.Radiu, circle.Center.Y - circle.Radiu));
            Point rightBottomPt = this.coordLayer.CoordToScreen(new PointXY(circle.Center.X + circle.Radiu, circle.Center.Y + circle.Radiu));
            // The screen radius is the distance from the centre to the point one radius east of
            // it (the radius is kept in the same converted units as the centre), so the view
            // rotation does not change it.
            Point edgePt = this.coordLayer.CoordToScreen(new PointXY(circle.Center.X, circle.Center.Y + circle.Radiu));
            // Example: a centre at 400,300 and an edge point at 400,250 give a screen radius of
            // 50.
            radiu = (int)Math.Sqrt((double)(edgePt.X - centerPt.X) * (edgePt.X - centerPt.X) + (double)(edgePt.Y - centerPt.Y) * (edgePt.Y - centerPt.Y));
            // The circle is drawn in its bounding square. With centre 400,300 and radius 50 that
            // square runs from 350,250 to 450,350.
            startPt = new Point(centerPt.X - radiu, centerPt.Y - radiu);
            endPt = new Point(centerPt.X + radiu, centerPt.Y + radiu);

            rect = new Rectangle(startPt.X, startPt.Y, endPt.X - startPt.X, endPt.Y - startPt.Y);

            if (!rect.IntersectsWith(clipRect))
            {
                return res;
            }

            // When the view lies wholly inside the circle the outline cannot cross it, so nothing
            // is drawn. rect.Contains only shows that the view is inside the square;
            // CornersInsideCircle shows that all four corners are inside the circle itself.
            // Example: centre 500,500, radius 1000, view 0,0 to 800,600: the farthest corner is
            // about 707 away, so the circle is skipped.
            if (rect.Contains(clipRect) && CornersInsideCircle(centerPt, radiu, clipRect))
            {
                return res;
            }

            if (HiMaxSys.themestyle.Type == ThemeStyle.ThemeStyleMode.Blue_Mode)
            {
                oldPen = GDI.CreatePen(0, (int)circle.LayerLineWidth, GDI.RGB(Color.Blue.R, Color.Blue.G, Color.Blue.B));
            }
            else
            {
                oldPen = GDI.CreatePen(0, (int)circle.LayerLineWidth, GDI.RGB(circle.LayerColor.R, circle.LayerColor.G, circle.LayerColor.B));
            }

            int selectObject = GDI.SelectObject(hdc, oldPen);
            GDI.SelectObject(hdc, GDI.GetStockObject(5));

            GDI.Ellipse(hdc, rect.X, rect.Y, rect.X + rect.Width, rect.Y + rect.Height);
            selectObject = GDI.SelectObject(hdc, selectObject);
            GDI.DeleteObject(selectObject);

            return res = true;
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
            // Squares are computed in long so that large screen distances cannot overflow int. A
            // radius of 50,000 squares to 2.5 billion, which is beyond int's range.
            long r2 = (long)radiu * radiu;
            foreach (Point c in corners)
            {
                long dx = (long)c.X - center.X;
                long dy = (long)c.Y - center.Y;
                // A corner exactly on the circle counts as outside, so only strictly interior
                // corners pass. Rectangle.Right and Bottom are X+Width and Y+Height, one past the
                // last pixel.
                if (dx * dx + dy * dy >= r2)
                {
                    return false;
                }
            }
            return true;
        }





        /// <summary>
        /// 绘制直线
        /// </summary>
        /// <param name="hdc">图形上下文</param>
        /// <param name="line">线图元</param>
        /// <param name="clipRect">剪切区域</param>
        /// <returns>绘制结果</returns>
        private bool Draw(IntPtr hdc, DXFLine line, Rectangle clipRect)
        {
            bool res = false;
            int oldPen;
            Point startPt, endPt;
            Point[][] polyLines;

            startPt = this.coordLayer.CoordToScreen(new PointXY(line.StartPoint.X, line.StartPoint.Y));
            endPt = this.coordLayer.CoordToScreen(new PointXY(line.EndPoint.X, line.EndPoint.Y));

            // AreaClip.ClipPolyline returns the visible pieces. Only the first piece and its first
            // two points are used, and a piece with fewer than two points draws nothing.
            polyLines = AreaClip.ClipPolyline(new Point[] { startPt, endPt }, clipRect);

            if (polyLines.Length == 0 || polyLines[0].Length <= 1)
            {
                return res;
            }

            if (HiMaxSys.themestyle.Type == ThemeStyle.ThemeStyleMode.Blue_Mode)
            {
                oldPen = GDI.CreatePen(0, (int)line.LayerLineWidth, GDI.RGB(Color.Blue.R, Color.Blue.G, Color.Blue.B));
            }
            else
            {
                oldPen = GDI.CreatePen(0, (int)line.LayerLineWidth, GDI.RGB(line.LayerColor.R, line.LayerColor.G, line.LayerColor.B));
            }
            int selectObject = GDI.SelectObject(hdc, oldPen);

            GDI.MoveTo(hdc, polyLines[0][0].X, polyLines[0][0].Y);
            GDI.LineTo(hdc, polyLines[0][1].X, polyLines[0][1].Y);

            // SelectObject hands back this method's pen, and that handle is deleted once the
            // previous pen is selected again.
            selectObject = GDI.SelectObject(hdc, selectObject);
            GDI.DeleteObject(selectObject);

            return res = true;
        }




        /// <summary>
        /// 绘制构造块填充
        /// </summary>
        /// <param name="hdc">图形上下文</param>
        /// <param name="insert">图块图元</param>
        /// <param name="hatch">填充实体</param>
        /// <param name="clipRect">剪切区域</param>
        /// <returns>绘制结果</returns>
        private bool Draw(IntPtr hdc, DXFInsert insert, DXFHatch hatch, Rectangle clipRect)
        {
            DXFLWPolyline[] dlp = hatch.BoundaryArray;
            for (int cs = 0; cs < dlp.Length; cs++)
            {
                DXFLWPolyline gcet = dlp[cs];
                List<Point> polyLinePoints = new List<Point>();

                PointD[] pts = gcet.NodePoint;

                for (int j = 0; j < pts.Length; j++)
                {
                    double dX = this.coordLayer.GetScreenLength(pts[j].X);
                    double dY = this.coordLayer.GetScreenLength(pts[j].Y);
                    double l = Math.Sqrt(Math.Pow(dX, 2) + Math.Pow(dY, 2));

                    double dR = -insert.Rotate / 180 * Math.PI;
                    double csX = dX / l;
                    double siX = dY / l;
                    double sinR = Math.Sin(dR);
                    double cosR = Math.Cos(dR);

                    Point vtr = this.coordLayer.CoordToScreen(new PointXY(pts[j].X, pts[j].Y));
                    vtr.X += (int)(l * (csX * cosR + siX * sinR) * insert.Scale.X);
                    vtr.Y -= (int)(l * (siX * cosR - csX * sinR) * insert.Scale.Y);

                    polyLinePoints.Add(vtr);
                }

                if (polyLinePoints.Count > 0)
                {
                    using (Graphics grh = Graphics.FromHdc(hdc))
                    {
                        using (Brush b = new SolidBrush(hatch.LayerColor))
                        {
                            grh.FillPolygon(b, polyLinePoints.ToArray());
                        }

                        using (Pen p = new Pen(hatch.LayerColor))
                        {
                            grh.DrawPolygon(p, polyLinePoints.ToArray());
                        }
                    }
                }
            }

            return true;
        }
        



        /// <summary>
        /// 绘制CAD标注
        /// </summary>
        /// <param name="hdc">图形上下文</param>
        /// <param name="dimension">标注实体</param>
        /// <param name="clipRect">剪切区域</param>
        /// <returns>绘制结果</returns>
        private bool Draw(IntPtr hdc, DXFDimension dimension, Rectangle clipRect)
        {
            // The dimension text is drawn through the text overload as a new DXFText carrying the
            // text centre, text, colour and angle. Its other fields are left as the DXFText
            // constructor sets them.
            DXFText dt = new DXFText();
            dt.Position = new PointD(dimension.TextCenterPoint.X, dimension.TextCenterPoint.Y, 0);
            dt.Text = dimension.Text;
            dt.LayerColor = dimension.LayerColor;
            dt.Angle = dimension.Angle;

            Point startPt, endPt;

            startPt = this.coordLayer.CoordToScreen(new PointXY(dimension.MarkStart.X, dimension.MarkStart.Y));
            endPt = this.coordLayer.CoordToScreen(new PointXY(dimension.MarkEnd.X, dimension.MarkEnd.Y));

            // Only the MarkStart–MarkEnd line is drawn, clipped to the view. The text is drawn
            // even when that line is off-screen, and the method returns true either way.
            Point[][] polyLines = AreaClip.ClipPolyline(new Point[] { startPt, endPt }, clipRect);
            if (polyLines.Length > 0 && polyLines[0].Length > 1)
            {
                int oldPen;
                if (HiMaxSys.themestyle.Type == ThemeStyle.ThemeStyleMode.Blue_Mode)
                {
                    oldPen = GDI.CreatePen(0, (int)dimension.LayerLineWidth, GDI.RGB(Color.Blue.R, Color.Blue.G, Color.Blue.B));
                }
                else
                {
                    oldPen = GDI.CreatePen(0, (int)dimension.LayerLineWidth, GDI.RGB(dimension.LayerColor.R, dimension.LayerColor.G, dimension.LayerColor.B));
                }
                int selectObject = GDI.SelectObject(hdc, oldPen);

                GDI.MoveTo(hdc, polyLines[0][0].X, polyLines[0][0].Y);
                GDI.LineTo(hdc, polyLines[0][1].X, polyLines[0][1].Y);

                selectObject = GDI.SelectObject(hdc, selectObject);
                GDI.DeleteObject(selectObject);
            }

            this.Draw(hdc, dt, clipRect);

            return true;
        }



        /// <summary>
        /// 绘制轻量级折线
        /// </summary>
        /// <param name="hdc">图形上下文</param>
        /// <param name="polyLine">轻量级折线图元</param>
        /// <param name="clipRect">剪切区域</param>
        /// <returns>绘制结果</returns>
        private bool Draw(IntPtr hdc, DXFLWPolyline polyLine, Rectangle clipRect)
        {
            bool res = false;
            int oldPen;
            List<Point> polyLinePoints = new List<Point>();

            PointD[] pts = polyLine.NodePoint;

            // Fewer than two nodes draw nothing and return false.
            if (pts.Length < 2)
            {
                return res;
            }

            // Consecutive nodes that land on the same screen pixel are kept once. Example: nodes
            // mapping to 0,0, then 0,0, then 10,0 give 0,0 and 10,0.
            for (int i = 0; i < pts.Length; i++)
            {
                Point vt = this.coordLayer.CoordToScreen(new PointXY(pts[i].X, pts[i].Y));

                if (polyLinePoints.Count > 0)
                {
                    if (!vt.Equals(polyLinePoints[polyLinePoints.Count - 1]))
                    {
                        polyLinePoints.Add(vt);
                    }
                }
                else
                {
                    polyLinePoints.Add(vt);
                }
            }

            if (polyLinePoints.Count == 0)
            {
                return res;
            }

            // For Flag 1 or 129 the first point is appended so the outline closes; any other flag
            // leaves it open.
            if (polyLine.Flag == 1)
            {
                polyLinePoints.Add(polyLinePoints[0]);
            }
            else if (polyLine.Flag == 129)
            {
                polyLinePoints.Add(polyLinePoints[0]);
            }

            // Clipping can split the outline into several visible pieces, and each is drawn with
            // its own fresh pen. Pieces of one point are skipped, and true means at least one
            // piece was drawn.
            Point[][] polyLines = AreaClip.ClipPolyline(polyLinePoints.ToArray(), clipRect);

            for (int j = 0; j < polyLines.Length; j++)
            {
                Point[] pl = polyLines[j];
                if (pl.Length <= 1)
                {
                    continue;
                }

                if (HiMaxSys.themestyle.Type == ThemeStyle.ThemeStyleMode.Blue_Mode)
                {
                    oldPen = GDI.CreatePen(0, (int)polyLine.LayerLineWidth, GDI.RGB(Color.Blue.R, Color.Blue.G, Color.Blue.B));
                }
                else
                {
                    oldPen = GDI.CreatePen(0, (int)polyLine.LayerLineWidth, GDI.RGB(polyLine.LayerColor.R, polyLine.LayerColor.G, polyLine.LayerColor.B));
                }
                int clorPen = GDI.SelectObject(hdc, oldPen);

                GDI.Polyline(hdc, pl, pl.Length);

                GDI.SelectObject(hdc, clorPen);
                GDI.DeleteObject(oldPen);

                res = true;
            }

            return res;
        }



        /// <summary>
        /// 绘制样条曲线
        /// </summary>
        /// <param name="grh">GDI图形句柄</param>
        /// <param name="bezier">贝塞特线</param>
        /// <param name="clipRect">剪切区域</param>
        /// <returns>绘制结果</returns>
        private bool Draw(Graphics grh, DXFSpline bezier, Rectangle clipRect)
        {
            bool res = false;
            WindowsAPI.RECT rect = new WindowsAPI.RECT();

            List<Point> polyLine = new List<Point>();

            PointD[] pts = bezier.FittingPoints;

            Rectangle rectl;

            // One pass both builds the screen bounding box and drops consecutive duplicate points.
            // The first point sets all four box edges.
            for (int i = 0; i < pts.Length; i++)
            {
                Point pt = this.coordLayer.CoordToScreen(new PointXY(pts[i].X, pts[i].Y));

                if (i == 0)
                {
                    rect.Left = rect.Right = pt.X;
                    rect.Top = rect.Bottom = pt.Y;
                }

                if (pt.X < rect.Left)
                {
                    rect.Left = pt.X;
                }
                if (pt.X > rect.Right)
                {
                    rect.Right = pt.X;
                }
                if (pt.Y < rect.Top)
                {
                    rect.Top = pt.Y;
                }
                if (pt.Y > rect.Bottom)
                {
                    rect.Bottom = pt.Y;
                }

                if (polyLine.Count > 0)
                {
                    if (!pt.Equals(polyLine[polyLine.Count - 1]))
                    {
                        polyLine.Add(pt);
                    }
                }
                else
                {
                    polyLine.Add(pt);
                }
            }

            rectl = new Rectangle(rect.Left, rect.Top, rect.Right - rect.Left, rect.Bottom - rect.Top);
            // When the bounding box misses the view the curve is skipped and false is returned.
            if (!rectl.IntersectsWith(clipRect))
            {
                return res;
            }

            // DrawCurve draws a smooth curve through the given points rather than using them as
            // control points. It is called only with more than three points left after duplicates
            // are removed; otherwise nothing is drawn and false is returned.
            if (polyLine.Count > 3)
            {
                using (Pen pen = new Pen(bezier.LayerColor, bezier.LayerLineWidth))
                {
                    grh.DrawCurve(pen, polyLine.ToArray());
                    res = true;
                }
            }

            return res;
        }





        /// <summary>
        /// 绘制折线
        /// </summary>
        /// <param name="hdc">图形上下文句柄</param>
        /// <param name="polyLine">折线图元</param>
        /// <param name="clipRect">剪切区域</param>
        /// <returns>绘制结果</returns>
        private bool Draw(IntPtr hdc, DXFPolyline polyLine, Rectangle clipRect)
        {
            bool res = false;
            int oldPen;
            List<Point> polyLinePoints = new List<Point>();

            DXFVertex[] pts = polyLine.Vertexs;
            if (pts == null)
            {
                return res;
            }

            // The pen width is the StartWidth of the last vertex that passes the type test,
            // converted to a screen length. It stays 0 when no vertex passes.
            double lineWidth = 0;

            for (int i = 0; i < pts.Length; i++)
            {
                // Vertices of any other type are left out entirely, both from the outline and from
                // the width.
                if (pts[i].VertexType != 8 /*3D net*/)
                {
                    continue;
                }

                Point vt = this.coordLayer.CoordToScreen(new PointXY(pts[i].X, pts[i].Y));
                lineWidth = this.coordLayer.GetScreenLength(pts[i].StartWidth);

                if (polyLinePoints.Count > 0)
                {
                    if (!vt.Equals(polyLinePoints[polyLinePoints.Count - 1]))
                    {
                        polyLinePoints.Add(vt);
                    }
                }
                else
                {
                    polyLinePoints.Add(vt);
                }
            }

            // At least two distinct screen points are needed to draw anything.
            if (polyLinePoints.Count < 2)
            {
                return res;
            }

            // Flags 1, 129 and 9 close the outline by repeating the first point; other flags leave
            // it open.
            if (polyLine.Flag == 1)
            {
                polyLinePoints.Add(polyLinePoints[0]);
            }
            else if (polyLine.Flag == 129)
            {
                polyLinePoints.Add(polyLinePoints[0]);
            }
            else if (polyLine.Flag == 9)
            {
                polyLinePoints.Add(polyLinePoints[0]);
            }

            Point[][] polyLines = AreaClip.ClipPolyline(polyLinePoints.ToArray(), clipRect);

            for (int i = 0; i < polyLines.Length; i++)
            {
                Point[] pl = polyLines[i];
                if (pl.Length <= 1)
                {
                    continue;
                }

                // This overload always uses the layer colour; it has no Blue_Mode branch.
                oldPen = GDI.CreatePen(0, (int)lineWidth, GDI.RGB(polyLine.LayerColor.R, polyLine.LayerColor.G, polyLine.LayerColor.B));
                int color = GDI.SelectObject(hdc, oldPen);

                GDI.Polyline(hdc, pl, pl.Length);

                GDI.SelectObject(hdc, color);
                GDI.DeleteObject(oldPen);

                res = true;
            }

            return res;
        }

    }
}
