/*
 * Draws survey-line records on this chart layer through a foreground path and a background thread
 * that share state. Invalidate derives symbol size and spacing from the display settings, empties
 * the hit-test list, re-projects the cached line map, adds the manager's buffered records and the
 * depth legend, then starts DrawMap or flags the running pass to repeat or abort. DrawMap draws
 * the visible lines into redrawMegerLayer, caches a copy in redrawChartMap and composites onto
 * this layer. DrawRecord adds every record it places on screen to displayRecords, which Select
 * searches; LayerDCLock and displayRecordsLock guard the device contexts and that list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;
using WindowsAPI;
using SurveyLib;

using Collector;
using SCollector;
using SCollector.FunctionClass;
using HCollector.DataSturct;
using HCollector;
using HCollector.FunctionClass;
using HCollector.Controls;
 

namespace SingleSurveyLib
{
    public partial class SurveyLineLayer : ChartLayer
    {
        /// <summary>
        /// Display settings that the draw routines read on each call. GetPointColor picks up a
        /// change at once, but drawPointSize and drawPointSpace, which are derived from these
        /// settings, change only on the next Invalidate.
        /// </summary>
        public RecordDisplay CurrentDisplayParams
        {
            get { return currentDisplay; }
            set { currentDisplay = value; }
        }


        public override string LayerName
        {
            get { return Properties.Resources.StrSurveyLineLayer; }
        }

        /// <summary>
        /// Forgetting the last drawn record means the next DrawBufferRecords starts the new line's
        /// track fresh. Otherwise it would prepend the previous line's final record and join the
        /// two lines with a segment.
        /// </summary>
        private void surveyLineManager_AfterAddSurveyLine(object sender, SurveyLine line)
        {
            lastDrawRecord = null;
        }

        /// <summary>
        /// 判断勘探线是否在显示范围内。
        /// </summary>
        /// <param name="rect"></param>
        /// <returns></returns>
        private bool Contain(AreaRect rect,ref int size)
        {
            // Projects the area's four corners to screen, clips that polygon to the layer bounds
            // and reports whether anything stays visible. size receives the screen distance
            // between points 0 and 2 of the clipped polygon and is left untouched when false is
            // returned. The fifth slot repeats the first corner to close the ring before clipping.
            Point[] pts = new Point[5];
            // Corners are projected in the order north-east, north-west, south-west, south-east,
            // so points 0 and 2 start out as diagonal corners.
            coordLayer.CoordToScreen(rect.ToNorth, rect.ToEast, ref pts[0]);
            coordLayer.CoordToScreen(rect.ToNorth, rect.ToWest, ref pts[1]);
            coordLayer.CoordToScreen(rect.ToSouth, rect.ToWest, ref pts[2]);
            coordLayer.CoordToScreen(rect.ToSouth, rect.ToEast, ref pts[3]);
            pts[4] = pts[0];

            // ClipPolygon replaces pts by reference, so the length tested next is that of the
            // clipped result. Two or fewer points means the area lies outside the layer.
            AreaClip.ClipPolygon(ref pts, new Rectangle(new Point(), this.LayerSize));

            if (pts.Length <= 2)
            {
                return false;
            }

            // For an unclipped area, size is the on-screen diagonal: corners 30 px apart
            // horizontally and 40 px vertically give sqrt(900 + 1600) = 50.
            int dwidth = pts[0].X - pts[2].X;
            int dhigth = pts[0].Y - pts[2].Y;
            size = (int)Math.Sqrt(dwidth * dwidth + dhigth * dhigth);

            return true;
        }

        public void DrawBufferRecords()
        {
            // Draws the records the manager has buffered since the last call straight onto this
            // layer. The previously drawn record goes first so the first new point connects to the
            // track already on screen. The last new record is kept for the next call, and the
            // buffer is flushed only after drawing so no record is dropped. lastRecords also stays
            // set for DrawMap, which draws these same records on top of its background pass.
            lastRecords = surveyLineManager.GetBuffer();

            // The clip area is the whole layer, so only records projected inside it are drawn and
            // listed for Select.
            Rectangle clipRect = new Rectangle(new Point(), LayerSize);

            List<SingleRecord> records;
            if (lastDrawRecord == null)
            {
                records = new List<SingleRecord>();
            }
            else
            {
                records = new List<SingleRecord>();
                records.Add(lastDrawRecord);
            }

            records.AddRange(lastRecords);

            // Monitor.Enter with lockTaken makes the finally release only a lock that was actually
            // taken. Invalidate calls this while already holding LayerDCLock, which works because
            // Monitor locks are reentrant on the same thread.
            object locker = LayerDCLock;

            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(locker, ref lockTaken);

                //处理参与绘图的记录
                if (DrawRecord(this, records.ToArray(), clipRect, coordLayer, surveyLineManager.CurrentLineName))
                {
                    IsNull = false;
                }
            }
            finally { if (lockTaken) System.Threading.Monitor.Exit(locker); }

            // With an empty buffer the previous lastDrawRecord is kept, so the next batch still
            // joins the existing track.
            if (lastRecords.Length != 0)
            {
                lastDrawRecord = lastRecords[lastRecords.Length - 1];
            }

            surveyLineManager.FlushBuffer();
        }

        public override void Invalidate()
        {
            // drawPointSize is the screen length of RectSize clamped to 0..100 px; for example,
            // 130 becomes 100. drawPointSpace is the screen length of ShowSpace, raised to at
            // least 5 and then to at least drawPointSize. For example, ShowSpace of 3 px with a
            // point size of 8 gives 5 and then 8, so the thinning distance is never smaller than a
            // symbol.
            int drawSize = (int)coordLayer.GetScreenLength(currentDisplay.RectSize);
            if (drawSize < 0)
            {
                drawSize = 0;
            }
            if (drawSize > 100)
            {
                drawSize = 100;
            }
            drawPointSize = drawSize;

            int size = (int)coordLayer.GetScreenLength(currentDisplay.ShowSpace);
            if (size < 5)
            {
                size = 5;
            }
            if (size < drawPointSize)
            {
                size = drawPointSize;
            }
            drawPointSpace = size;

            // Screen positions are about to change, so the hit-test list is emptied. The
            // DrawRecord calls that follow refill it with what is actually drawn.
            lock (displayRecordsLock)
            {
                displayRecords.Clear();
            }

            // Under LayerDCLock the layer is reset. When redrawChartMapFlag says a cached line map
            // exists, that map is re-projected from its stored view into the current view. The
            // buffered records and the legend then go on top. Holding the lock keeps DrawMap from
            // compositing into the same DC partway through this sequence.
            lock (LayerDCLock)
            {
                base.Invalidate();

                if (redrawChartMapFlag)
                {
                    CoordinateLayer.LayerCoordinateConvert(coordLayer, this, redrawChartMap, redrawChartMap);
                }

                DrawBufferRecords();

                if (DrawGradient(LayerDC))
                {
                    IsNull = false;
                }
            }

            // When no background pass is running, a new DrawMap thread is started with this
            // thread's cultures so resource strings and number formats match the UI, and the
            // method returns without setting the flags. processStatus is set to None before Start.
            // A second Invalidate that arrives before the thread runs therefore falls through to
            // the flag branch instead of starting another thread.
            if (processStatus == ProcessStatus.Finished)
            {
                drawThread = new Thread(new ThreadStart(DrawMap));
                restartDrawLayer = false;

                drawThread.CurrentCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
                drawThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentUICulture;

                processStatus = ProcessStatus.None;
                drawThread.IsBackground = true;
                drawThread.Start();
                return;
            }

            // A pass that is already running is asked to loop again through updateDrawLayer. If
            // the view is not following and the scale also differs from the cached map's,
            // restartDrawLayer makes DrawRecords abandon the current pass early so the repeat
            // starts sooner.
            if (FollowMode == false && redrawChartMapFlag && redrawChartMap.CurrentScale != coordLayer.CurrentScale)
            {
                restartDrawLayer = true;
            }

            updateDrawLayer = true;
        }

        /// <summary>
        /// 绘制深度渐变图例。
        /// </summary>
        /// <param name="hdc">画的设备</param>
        /// <returns>true画成功</returns>
        private bool DrawGradient(IntPtr hdc)
        {

            // Draws a vertical depth legend only in Gradient colour mode and returns true only
            // when it did; callers use that result to mark the layer non-empty. Five depths are
            // spaced evenly from MinDepth to MaxDepth, so 0 to 100 gives 0, 25, 50, 75 and 100.
            // Each depth gets its colour from the same GetDepthColor call that GetPointColor uses,
            // so the legend matches the points.
            if (currentDisplay.ColorMode == RecordColorMode.Gradient)
            {
                double startDepth = currentDisplay.MinDepth; //开始深度
                double endDepth = currentDisplay.MaxDepth;
                double eachSpace = endDepth - startDepth;

                double[] drawdepths = new double[5];
                drawdepths[0] = startDepth;
                drawdepths[1] = startDepth + eachSpace / 4;
                drawdepths[2] = startDepth + eachSpace / 2;
                drawdepths[3] = startDepth + eachSpace * 3 / 4;
                drawdepths[4] = startDepth + eachSpace;

                // The bar is 10 px wide, starts at (10, 125) and leaves 200 px of the layer height
                // unused. For example, a 600 px layer gives a 400 px bar split into four 100 px
                // segments at y = 125, 225, 325, 425 and 525.
                Rectangle drawRect = new Rectangle(10, 125, 10, (LayerSize.Height - 200));

                PointF[] pts = new PointF[5];
                pts[0] = new PointF(drawRect.X, drawRect.Y);
                pts[1] = new PointF(drawRect.X, drawRect.Y + drawRect.Height / 4f);
                pts[2] = new PointF(drawRect.X, drawRect.Y + drawRect.Height / 2f);
                pts[3] = new PointF(drawRect.X, drawRect.Y + drawRect.Height * 3 / 4f);
                pts[4] = new PointF(drawRect.X, drawRect.Y + drawRect.Height);

                Color[] drawColors = new Color[5];

                drawColors[0] = ConvertTools.GetDepthColor(drawdepths[0], startDepth, endDepth);
                drawColors[1] = ConvertTools.GetDepthColor(drawdepths[1], startDepth, endDepth);
                drawColors[2] = ConvertTools.GetDepthColor(drawdepths[2], startDepth, endDepth);
                drawColors[3] = ConvertTools.GetDepthColor(drawdepths[3], startDepth, endDepth);
                drawColors[4] = ConvertTools.GetDepthColor(drawdepths[4], startDepth, endDepth);


                // The smoothing settings apply only to this Graphics, which is disposed in the
                // finally block even if drawing throws. The pen, font and brushes are released by
                // their using blocks.
                Graphics g = Graphics.FromHdc(hdc);
                try
                {
                    g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                    g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                    g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;

                    using (Pen pen = new Pen(HCollector.DataSturct.TalsaTecSys.themestyle.Text_forecolor, 2))
                    using (Font font = new Font("Verdana", 10))
                    {
                        StringFormat sf = new StringFormat();
                        sf.LineAlignment = StringAlignment.Center;

                        using (Brush txtColor = new SolidBrush(HCollector.DataSturct.TalsaTecSys.themestyle.Text_forecolor))
                        {
                            // Each of the four segments is filled with a linear gradient between
                            // the colours of its two bounding depths and gets a 5 px tick and a
                            // label at its top edge. The top label is prefixed with '<', and the
                            // bottom label, drawn after the loop, with '>'. The '####' format
                            // rounds the depths to whole numbers.
                            for (int i = 0; i < 4; i++)
                            {
                                RectangleF fillRect = new RectangleF(pts[i].X, pts[i].Y, drawRect.Width, (pts[i + 1].Y - pts[i].Y));

                                using (LinearGradientBrush br = new LinearGradientBrush(new PointF(pts[i].X, pts[i].Y - 1), pts[i + 1], drawColors[i], drawColors[i + 1]))
                                {
                                    g.FillRectangle(br, fillRect);
                                }

                                g.DrawLine(pen, pts[i].X + drawRect.Width, pts[i].Y + 1, pts[i].X + drawRect.Width + 5, pts[i].Y + 1);

                                string depthValue = drawdepths[i].ToString("####");
                                if (i == 0)
                                {
                                    depthValue = "<" + depthValue;
                                }
                                g.DrawString(depthValue, font, txtColor, pts[i].X + drawRect.Width + 5, pts[i].Y + 1, sf);
                            }

                            // The bottom tick sits one pixel above the bar's end, while the other
                            // ticks sit one pixel below their segment tops. This keeps the bottom
                            // tick level with the bar's last row.
                            g.DrawLine(pen, pts[4].X + drawRect.Width, pts[4].Y - 1, pts[4].X + drawRect.Width + 5, pts[4].Y - 1);

                            g.DrawString(">" + drawdepths[4].ToString("####"), font, txtColor, pts[4].X + drawRect.Width + 5, pts[4].Y + 1, sf);
                        }
                    }
                }
                finally
                {
                    g.Dispose();
                }
                return true;
            }
            return false;
        }

        public override void Dispose()
        {
            // The background thread writes into redrawMegerLayer and redrawChartMap, so it is
            // aborted before those two layers are disposed. Any exception from the abort is
            // ignored so that disposal continues.
            if (drawThread != null)
            {
                try
                {
                    if (drawThread.IsAlive)
                        drawThread.Abort();
                }
                catch
                {
                }
            }

            redrawChartMap.Dispose();
            redrawMegerLayer.Dispose();

            base.Dispose();
        }


        /// <summary>
        /// 绘制线程
        /// </summary>
        private void DrawMap()
        {
            // Background redraw loop. Each pass clears both flags, draws all lines into the merge
            // layer, copies them into redrawChartMap, adds the buffered records and composites the
            // merge layer onto this layer. If Invalidate sets updateDrawLayer during a pass, the
            // loop runs again with the newer view. processStatus becomes Finished only after a
            // pass ends with no such request, and that is what lets the next Invalidate start a
            // new thread.
            processStatus = ProcessStatus.None;

            while (true)
            {
                restartDrawLayer = false;
                updateDrawLayer = false;

                //同步缓冲层与坐标层的显示参数
                redrawMegerLayer.MinScale = coordLayer.MinScale;
                // Copying the view of coordLayer here pins it for the whole pass. Later view
                // changes take effect only through the re-projection at the end or through another
                // loop iteration.
                redrawMegerLayer.CurrentAngle = coordLayer.CurrentAngle;
                redrawMegerLayer.CurrentScale = coordLayer.CurrentScale;
                redrawMegerLayer.CurrentOrgPt = coordLayer.CurrentOrgPt;

                // The merge layer is resized to match this layer or else cleared, so each pass
                // starts from an empty buffer of the right size.
                if (redrawMegerLayer.LayerSize != LayerSize)
                {
                    redrawMegerLayer.Resize(LayerSize);
                }
                else
                {
                    redrawMegerLayer.Clear();
                }

                // A view change that arrived while the buffer was being prepared restarts the pass
                // at once, before any line is drawn with outdated parameters.
                if (updateDrawLayer)
                {
                    continue;
                }

                // The merge layer serves as both target and coordinate system, so lines are
                // projected with the view captured at the top of the pass rather than the live
                // coordLayer.
                DrawRecords(redrawMegerLayer, redrawMegerLayer);

                //锁定缓冲层设备，避免画层上映射不存在内容
                lock (((ChartLayer)redrawChartMap).LayerDCLock)
                {
                    // Inside redrawChartMap's lock, the cached map is sized and receives a copy of
                    // the lines just drawn. It also takes over the merge layer's view parameters,
                    // so Invalidate's LayerCoordinateConvert can re-project it from the view it
                    // was drawn in. Setting redrawChartMapFlag tells Invalidate that a cache
                    // exists.
                    if (redrawChartMap.LayerSize != LayerSize)
                    {
                        redrawChartMap.Resize(LayerSize);
                    }

                    redrawMegerLayer.CopyTo(redrawChartMap.LayerDC, new Point(), false);

                    if (!redrawMegerLayer.IsNull)
                    {
                        redrawChartMap.IsNull = false;
                    }

                    redrawChartMap.MinScale = redrawMegerLayer.MinScale;
                    redrawChartMap.CurrentAngle = redrawMegerLayer.CurrentAngle;
                    redrawChartMap.CurrentOrgPt = redrawMegerLayer.CurrentOrgPt;
                    redrawChartMap.CurrentScale = redrawMegerLayer.CurrentScale;

                    redrawChartMapFlag = true;
                }

                // The buffered records are drawn on the merge layer after its copy to
                // redrawChartMap, so they appear in this pass's output but not in the cache;
                // Invalidate draws them itself through DrawBufferRecords. The previous
                // lastDrawRecord goes first so the track stays connected.
                if (lastRecords != null)
                {
                    Rectangle clipRect = new Rectangle(new Point(), LayerSize);

                    List<SingleRecord> records = new List<SingleRecord>();
                    if (lastDrawRecord != null)
                    {
                        records.Add(lastDrawRecord);
                    }
                    records.AddRange(lastRecords);

                    if (DrawRecord(redrawMegerLayer, records.ToArray(), clipRect, redrawMegerLayer, surveyLineManager.CurrentLineName))
                    {
                        redrawMegerLayer.IsNull = false;
                    }
                }

                lock (LayerDCLock)
                {
                    // Under LayerDCLock this layer is cleared and the merge layer is projected
                    // into the current view of coordLayer, which may have changed while the pass
                    // ran. The legend is then added, and UpdateToScreen shows the result.
                    Clear();
                    CoordinateLayer.LayerCoordinateConvert(coordLayer, this, redrawMegerLayer, redrawMegerLayer);

                    if (DrawGradient(LayerDC))
                    {
                        IsNull = false;
                    }
                }

                UpdateToScreen();

                // Stopping only when no new request came in during the pass means the final image
                // uses the latest view.
                if (updateDrawLayer == false)
                {
                    break;
                }
            }

            processStatus = ProcessStatus.Finished;
        }

        /// <summary>
        /// 记录绘图函数。
        /// </summary>
        /// <param name="drawLayer">画的层</param>
        /// <param name="records">记录</param>
        /// <param name="clipRect">裁剪区</param>
        /// <param name="coord">坐标层</param>
        /// <param name="lineName">线名</param>
        /// <returns></returns>
        private bool DrawRecordEx(ChartLayer drawLayer, SingleRecord[] records, Rectangle clipRect, CoordinateLayer coord, string lineName)
        {
            // Draws records using GDI calls only. A track point is collected for each record whose
            // screen position moves more than 5 px on either axis from the last collected point.
            // The track is clipped and drawn as dark green polylines at the end. Symbols are drawn
            // only for records inside clipRect that survive thinning, and each drawn record is
            // added to displayRecords. Returns true when any symbol or track piece was drawn.
            RecordDisplay display = this.currentDisplay;
            bool retVal = false;

            List<Point> drawPts = new List<Point>();
            Point linePt = new Point();
            Point markPt = new Point();

            for (int i = 0; i < records.Length; i++)
            {
                SingleRecord sr = records[i];
                // The position comes from SampleB and SampleL through the coordinate layer that is
                // passed in, so the same records can be projected with coordLayer or with a
                // buffer's captured view.
                Point pt = coord.CoordToScreen(new PointXY(sr.SampleB, sr.SampleL));

                //记录轨迹线的点
                if (drawPts.Count == 0 ||
                    Math.Abs(pt.X - drawPts[drawPts.Count - 1].X) > 5 ||
                    Math.Abs(pt.Y - drawPts[drawPts.Count - 1].Y) > 5)
                {
                    drawPts.Add(pt);
                }

                //所在区域之外
                if (!clipRect.Contains(pt))
                {
                    continue;
                }

                //判断重叠点
                if ((sr.SampleQuality & 0x4) == 0)
                {
                    // Records without bit 0x4 are not drawn at all while ShowMarkPoint is set.
                    // Otherwise such a record is skipped when it lies within drawPointSpace on
                    // both axes of the last one drawn. Records with the bit are thinned at twice
                    // that distance against the last record with the bit: with a spacing of 8, a
                    // record 10 px to the right is skipped and one 16 px to the right is not.
                    if (display.ShowMarkPoint)
                    {
                        continue;
                    }

                    if (Math.Abs(pt.X - linePt.X) < drawPointSpace &&
                        Math.Abs(pt.Y - linePt.Y) < drawPointSpace)
                    {
                        continue;
                    }
                    linePt = pt;
                }
                else
                {
                    if (Math.Abs(pt.X - markPt.X) < drawPointSpace * 2 &&
                        Math.Abs(pt.Y - markPt.Y) < drawPointSpace * 2)
                    {
                        continue;
                    }
                    markPt = pt;
                }

                retVal = true;

                lock (displayRecordsLock)
                {
                    this.displayRecords.Add(new SelectRecordValue(lineName, sr));
                }

                // Each record is drawn while holding drawLayer's DC lock. A 1 px pen and text
                // colour in the record's colour are selected and background mode 1 is set. All of
                // these are restored and the pen is deleted at the end of the block, so the DC is
                // left as it was found.
                lock (drawLayer.LayerDCLock)
                {
                    Color showColor = GetPointColor(sr);
                    int color = ColorTranslator.ToWin32(showColor);

                    IntPtr drawDC = drawLayer.LayerDC;
                    int prePen = GDI.CreatePen(0, 1, color);
                    int preObj = GDI.SelectObject(drawDC, prePen);
                    int preBk = GDI.SetBkMode(drawDC, 1);
                    int preColor = GDI.SetTextColor(drawDC, color);

                    switch (display.Type)
                    {
                        case RecordDisplayType.Rectangle:
                            {
                                int brush = GDI.CreateSolidBrush(color);

                                RECT rect = new RECT();
                                // The symbol extends drawPointSize / 2 on each side using integer
                                // division, so an odd size such as 7 gives a 6 px square. A record
                                // with bit 0x4 also gets a ring of radius drawPointSize around it.
                                rect.Left = pt.X - drawPointSize / 2;
                                rect.Right = pt.X + drawPointSize / 2;
                                rect.Top = pt.Y - drawPointSize / 2;
                                rect.Bottom = pt.Y + drawPointSize / 2;
                                GDI.FillRect(drawDC, ref rect, brush);

                                GDI.DeleteObject(brush);

                                if ((sr.SampleQuality & 0x4) != 0)
                                {
                                    int oldBrush = GDI.SelectObject(drawDC, GDI.GetStockObject(5));
                                    GDI.Ellipse(drawDC, pt.X - drawPointSize, pt.Y - drawPointSize, pt.X + drawPointSize, pt.Y + drawPointSize);
                                    GDI.SelectObject(drawDC, oldBrush);
                                }
                                break;
                            }
                        case RecordDisplayType.Ellipse:
                            {
                                int brush = GDI.CreateSolidBrush(color);
                                int oldBrush = GDI.SelectObject(drawDC, brush);

                                RECT rect = new RECT();
                                rect.Left = pt.X - drawPointSize / 2;
                                rect.Right = pt.X + drawPointSize / 2;
                                rect.Top = pt.Y - drawPointSize / 2;
                                rect.Bottom = pt.Y + drawPointSize / 2;
                                GDI.Ellipse(drawDC, rect.Left, rect.Top, rect.Right, rect.Bottom);

                                GDI.SelectObject(drawDC, oldBrush);
                                GDI.DeleteObject(brush);

                                if ((sr.SampleQuality & 0x4) != 0)
                                {
                                    int nullBrush = GDI.SelectObject(drawDC, GDI.GetStockObject(5));
                                    GDI.Ellipse(drawDC, pt.X - drawPointSize, pt.Y - drawPointSize, pt.X + drawPointSize, pt.Y + drawPointSize);
                                    GDI.SelectObject(drawDC, nullBrush);
                                }
                                break;
                            }
                        case RecordDisplayType.Text:
                            {
                                // In Text mode only records with bit 0x1 show their SampleDepthH,
                                // in a font of drawPointSize clamped to 12..48, with an 'S='
                                // prefix when bit 0x8 is set. Records with bit 0x4 also get a
                                // filled triangle whose tip is the point and whose base lies 3/5
                                // of drawPointSize to its left.
                                if ((sr.SampleQuality & 0x1) != 0)
                                {
                                    int fontSize = drawPointSize;
                                    if (fontSize < 12)
                                    {
                                        fontSize = 12;
                                    }
                                    if (fontSize > 48)
                                    {
                                        fontSize = 48;
                                    }

                                    int fontObj = GDI.CreateFont(fontSize, 0, "Verdana");
                                    int oldFont = GDI.SelectObject(drawDC, fontObj);

                                    RECT rect = new RECT();
                                    rect.Left = pt.X;
                                    rect.Right = pt.X + drawPointSize;
                                    rect.Top = pt.Y - drawPointSize / 2;
                                    rect.Bottom = pt.Y + drawPointSize / 2;

                                    string drawText = sr.SampleDepthH.ToString("####");
                                    if ((sr.SampleQuality & 0x8) != 0)
                                    {
                                        drawText = "S=" + drawText;
                                    }
                                    GDI.DrawText(drawDC, drawText, StringStream.GetByteCount(drawText), ref rect, 292);

                                    GDI.SelectObject(drawDC, oldFont);
                                    GDI.DeleteObject(fontObj);
                                }

                                if ((sr.SampleQuality & 0x4) != 0)
                                {
                                    int brush = GDI.CreateSolidBrush(color);
                                    int oldBrush = GDI.SelectObject(drawDC, brush);

                                    Point[] arrow = new Point[4];
                                    arrow[0] = pt;
                                    arrow[1] = new Point(pt.X - drawPointSize * 3 / 5, pt.Y - drawPointSize / 2);
                                    arrow[2] = new Point(pt.X - drawPointSize * 3 / 5, pt.Y + drawPointSize / 2);
                                    arrow[3] = pt;
                                    GDI.Polygon(drawDC, arrow, arrow.Length);

                                    GDI.SelectObject(drawDC, oldBrush);
                                    GDI.DeleteObject(brush);
                                }
                                break;
                            }
                        default:
                            break;
                    }

                    //绘制记录号
                    if ((sr.SampleQuality & 0x4) != 0 && display.ShowCode)
                    {
                        // Records with bit 0x4 get their MarkNumber below the symbol while
                        // ShowCode is set. The first DrawText call fills rect with the text's
                        // extent, which is then used to centre the number horizontally on the
                        // point, starting drawPointSize below it.
                        int fontSize = drawPointSize;
                        if (fontSize < 12)
                        {
                            fontSize = 12;
                        }
                        if (fontSize > 24)
                        {
                            fontSize = 24;
                        }

                        int fontObj = GDI.CreateFont(fontSize, 0, "Verdana");
                        int oldFont = GDI.SelectObject(drawDC, fontObj);
                        int oldBrush = GDI.SelectObject(drawDC, GDI.GetStockObject(5));

                        RECT rect = new RECT();
                        string numberText = sr.MarkNumber.ToString();
                        GDI.DrawText(drawDC, numberText, StringStream.GetByteCount(numberText), ref rect, 1312);

                        int width = rect.Right - rect.Left;
                        int height = rect.Bottom - rect.Top;

                        rect.Left = pt.X - width / 2 - 2;
                        rect.Right = pt.X + width / 2 + 2;
                        rect.Top = pt.Y + drawPointSize;
                        rect.Bottom = pt.Y + drawPointSize + height + 4;
                        GDI.DrawText(drawDC, numberText, StringStream.GetByteCount(numberText), ref rect, 293);

                        GDI.SelectObject(drawDC, oldBrush);
                        GDI.SelectObject(drawDC, oldFont);
                        GDI.DeleteObject(fontObj);
                    }

                    //恢复之前的画笔
                    GDI.SelectObject(drawDC, preObj);
                    GDI.DeleteObject(prePen);
                    GDI.SetBkMode(drawDC, preBk);
                    GDI.SetTextColor(drawDC, preColor);
                }
            }

            //绘制轨迹线
            if (HCollector.DataSturct.TalsaTecSys.CurrentDisplayConfig.IsShowLine && drawPts.Count > 1)
            {
                // Clipping to clipRect can split the track into several separate pieces. Empty
                // pieces are skipped, and any piece that is drawn makes the result true.
                Point[][] lines = AreaClip.ClipPolyline(drawPts.ToArray(), clipRect);
                if (lines.Length != 0)
                {
                    lock (drawLayer.LayerDCLock)
                    {
                        IntPtr drawDC = drawLayer.LayerDC;
                        // The track uses its own 1 px pen, RGB(0, 100, 0), independent of the
                        // record colours.
                        int linePen = GDI.CreatePen(0, 1, GDI.RGB(0, 100, 0));
                        int preObj = GDI.SelectObject(drawDC, linePen);

                        foreach (Point[] line in lines)
                        {
                            if (line.Length == 0)
                            {
                                continue;
                            }

                            GDI.Polyline(drawDC, line, line.Length);
                            retVal = true;
                        }

                        GDI.SelectObject(drawDC, preObj);
                        GDI.DeleteObject(linePen);
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// 记录绘图函数。
        /// </summary>
        /// <param name="drawLayer">画的层</param>
        /// <param name="records">记录</param>
        /// <param name="clipRect">裁剪区</param>
        /// <param name="coord">坐标层</param>
        /// <param name="lineName">线名</param>
        /// <returns></returns>
        private bool DrawRecord(ChartLayer drawLayer, SingleRecord[] records, Rectangle clipRect, CoordinateLayer coord, string lineName)
        {
            // Main record drawer, used by DrawBufferRecords, DrawMap and DrawRecords. It walks the
            // records in order under drawLayer's DC lock and builds a track from records with bit
            // 0x20 or 0x4. It draws symbols and numbers for records with bit 0x4, places line
            // names at chosen records, and adds every record inside clipRect to displayRecords.
            // Returns true once a track starts or a mark is drawn.
            IntPtr hdc = drawLayer.LayerDC;

            //当前线不做点间距过滤
            int space = 5;
            // The current line keeps every track point that moves at all (space 0). Other lines
            // drop track points within 5 px on both axes of the last kept point: with the last
            // kept point at (100,100), (104,103) is dropped and (106,100) is joined.
            if (lineName == surveyLineManager.CurrentLineName)
            {
                space = 0;
            }

            bool retVal = false;

            List<Point> drawPts = new List<Point>();
            Point lastPt = new Point();

            // GDI+ is used only for a segment that leaves clipRect; everything else goes through
            // GDI calls on the same hdc.
            Graphics g = Graphics.FromHdc(hdc);
            try
            {
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;

                object lockThis = drawLayer.LayerDCLock;
                bool lockTaken = false;
                try
                {
                    // The whole batch is drawn under drawLayer's DC lock, so other drawing or
                    // compositing that takes the same lock cannot interleave with it.
                    System.Threading.Monitor.Enter(lockThis, ref lockTaken);
                    for (int i = 0; i < records.Length; i++)
                    {
                        SingleRecord sr = records[i];
                        Point currentPoint = coord.CoordToScreen(new PointXY(sr.SampleB, sr.SampleL));

                        //所在区域之外
                        if (!clipRect.Contains(currentPoint))
                        {
                            // A record outside clipRect is not drawn. If the previous point was
                            // inside, is not (0,0) and a track has begun, a 1 px segment in this
                            // record's colour runs out to it so the track reaches the edge. lastPt
                            // then holds the outside point, and a first track point later in the
                            // batch connects back to it.
                            if (clipRect.Contains(lastPt))
                            {
                                Point blank = new Point();
                                if (lastPt != blank && drawPts.Count != 0)
                                {
                                    Pen pen = new Pen(GetPointColor(sr), 1f);

                                    //上一点在区域内，画出到区域外的线段
                                    g.DrawLine(pen, lastPt, currentPoint);

                                    pen.Dispose();
                                }
                            }
                            lastPt = currentPoint;
                            continue;
                        }

                        Color showColor = GetPointColor(sr);
                        int color = ColorTranslator.ToWin32(showColor);

                        int backcolor = color;
                        // Each record inside clipRect gets its own 1 px pen in its own colour. The
                        // pen is selected here and is restored and deleted only after that
                        // record's marks and names are drawn.
                        int prePen = GDI.CreatePen(0, 1, backcolor);

                        int preObj = GDI.SelectObject(hdc, prePen);
                        int preBk = GDI.SetBkMode(hdc, 1);

                        //画线条点记录
                        if (((sr.SampleQuality & 0x20) == 0x20) ||
                            ((sr.SampleQuality & 0x4) != 0))
                        {
                            //判断是否第一次画图
                            if (drawPts.Count == 0)
                            {
                                // The first track point of the batch starts drawPts. When it is
                                // not the first record and lastPt is set, usually to an earlier
                                // point outside clipRect, a segment joins the two so a track
                                // entering the view is drawn from outside.
                                retVal = true;

                                drawPts.Add(currentPoint);
                                //线条预处理判断
                                if (i != 0)
                                {
                                    //初始值不做画图
                                    if (lastPt != new Point())
                                    {
                                        DrawTrackLine(hdc, lastPt, currentPoint, color);
                                    }
                                }
                            }
                            else
                            {
                                if (Math.Abs(currentPoint.X - drawPts[drawPts.Count - 1].X) <= space &&
                                     Math.Abs(currentPoint.Y - drawPts[drawPts.Count - 1].Y) <= space)
                                {
                                }
                                else
                                {
                                    // A kept point is joined to the last kept point, not to
                                    // lastPt, so points that were dropped never start segments.
                                    DrawTrackLine(hdc, drawPts[drawPts.Count - 1], currentPoint, color);
                                    drawPts.Add(currentPoint);
                                }
                            }
                            lastPt = currentPoint;
                        }
                        // Bit 0x4 marks a record that gets a symbol and, when enabled, its number.
                        // Both use the pen and colour selected above, which is why the DC state is
                        // restored only afterwards.
                        if ((sr.SampleQuality & 4) != 0)
                        {
                            retVal = true;
                            DrawMarkPoint(hdc, currentPoint, color, sr);
                            DrawMarkNumber(hdc, currentPoint, color, sr);
                        }

                        //恢复之前的画笔
                        GDI.SelectObject(hdc, preObj);
                        GDI.DeleteObject(prePen);
                        GDI.SetBkMode(hdc, preBk);

                        // On the current line, a name is drawn at mark number 1, and also at the
                        // manager's MarkNumber when Tag is true. On other lines, a name is drawn
                        // at mark number 1 and at the batch's last record when cellCount is 1.
                        // During DrawRecords, cellCount of 1 means the batch is the first cell
                        // drawn for that line, which is its highest-index cell being drawn.
                        if (surveyLineManager.CurrentLineName == lineName)
                        {
                            if ((bool)Tag)
                            {
                                if ((records[i].MarkNumber == 1) ||
                                    (records[i].MarkNumber == surveyLineManager.MarkNumber))
                                {
                                    //画线名
                                    DrawLineName(hdc, currentPoint, ColorTranslator.ToWin32(HCollector.DataSturct.TalsaTecSys.themestyle.Text_forecolor), lineName);
                                }
                            }
                            else
                            {
                                if (records[i].MarkNumber == 1)
                                {
                                    //画线名
                                    DrawLineName(hdc, currentPoint, ColorTranslator.ToWin32(HCollector.DataSturct.TalsaTecSys.themestyle.Text_forecolor), lineName);
                                }
                            }
                        }
                        else
                        {
                            if (records[i].MarkNumber == 1 || (1==cellCount&&i==records.Length-1))
                            {
                                //画线名
                                DrawLineName(hdc, currentPoint, ColorTranslator.ToWin32(HCollector.DataSturct.TalsaTecSys.themestyle.Text_forecolor), lineName);
                               
                            }
                        }

                        // Every record inside clipRect is listed for Select, including records
                        // whose track point was dropped.
                        lock (displayRecordsLock)
                        {
                            this.displayRecords.Add(new SelectRecordValue(lineName, sr));
                        }
                    }
                }
                finally { if (lockTaken) System.Threading.Monitor.Exit(lockThis); }

                g.Dispose();
            }
            finally
            {
                if (g != null)
                {
                    g.Dispose();
                }
            }

            return retVal;
        }

        /// <summary>
        /// 得到颜色。
        /// </summary>
        /// <param name="sr"></param>
        /// <returns></returns>
        private Color GetPointColor(SingleRecord sr)
        {
            // Picks a colour according to ColorMode, defaulting to blue when the mode's data is
            // absent or no rule matches. Single uses the first template colour. TwoColor compares
            // SampleDepthH with DepthThreshold: with a threshold of 10, depth 10 gets the first
            // colour and 10.5 the second. Auto takes the first ColorTable entry with Min <= depth
            // < Max, so with [0,10) and [10,20), depth 10 gets the second entry and 20 gets blue.
            // Gradient maps the depth through GetDepthColor.
            RecordDisplay display = this.currentDisplay;
            double depth = sr.SampleDepthH;

            Color showColor = Color.Blue;

            switch (display.ColorMode)
            {
                case RecordColorMode.Single:
                    {
                        if (((Array)display.ColorsTemplate).Length == 0)
                        {
                            break;
                        }

                        showColor = ((Color[])display.ColorsTemplate)[0];
                        break;
                    }
                case RecordColorMode.TwoColor:
                    {
                        if (((Array)display.ColorsTemplate).Length < 2)
                        {
                            break;
                        }

                        if (depth <= display.DepthThreshold)
                        {
                            showColor = ((Color[])display.ColorsTemplate)[0];
                        }
                        else if (depth > display.DepthThreshold)
                        {
                            showColor = ((Color[])display.ColorsTemplate)[1];
                        }
                        break;
                    }
                case RecordColorMode.Auto:
                    {
                        if (display.ColorTable == null)
                        {
                            break;
                        }

                        ColorTable[] ct = display.ColorTable;

                        int i = 0;
                        // Entries are checked in array order, so when ranges overlap the earlier
                        // entry wins.
                        while (true)
                        {
                            if (i >= ct.Length)
                            {
                                break;
                            }

                            ColorTable c = ct[i];
                            if (depth >= c.Min && depth < c.Max)
                            {
                                showColor = c.Color;
                                break;
                            }

                            i++;
                        }
                        break;
                    }
                case RecordColorMode.Gradient:
                    showColor = ConvertTools.GetDepthColor(depth, display.MinDepth, display.MaxDepth);
                    break;
                default:
                    showColor = Color.Blue;
                    break;
            }
            return showColor;
        }


        /// <summary>
        /// 绘制标记点。
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="pt"></param>
        /// <param name="color"></param>
        /// <param name="sr"></param>
        private void DrawMarkPoint(IntPtr hdc, Point pt, int color, SingleRecord sr)
        {
            RecordDisplay display = this.currentDisplay;

            // Symbols are drawn only for records with bit 0x4 while ShowMarkPoint is set, in the
            // shape of display.Type at drawPointSize. A Type not listed in the switch draws
            // nothing.
            if ((sr.SampleQuality & 0x4) != 0)
            {
                if (display.ShowMarkPoint)
                {
                    switch (display.Type)
                    {
                        case RecordDisplayType.Rectangle:
                            DrawRectPoint(hdc, pt, drawPointSize, color);
                            break;
                        case RecordDisplayType.Ellipse:
                            DrawEllipsePoint(hdc, pt, drawPointSize, color);
                            break;
                        case RecordDisplayType.Text:
                            DrawTextPoint(hdc, pt, drawPointSize, color, sr);
                            break;
                        default:
                            return;
                    }
                }
            }
        }

        /// <summary>
        /// 绘制矩形标记点。
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="pt"></param>
        /// <param name="pointSize"></param>
        /// <param name="color"></param>
        private void DrawRectPoint(IntPtr hdc, Point pt, int pointSize, int color)
        {
            // A size of 0 skips the fill. The outer circle of radius pointSize is drawn with the
            // caller's pen while stock object 5 is selected in place of the brush, and the
            // previous object is then reselected.
            if (pointSize != 0)
            {
                int brush = GDI.CreateSolidBrush(color);

                RECT rect = new RECT();
                rect.Left = pt.X - pointSize / 2;
                rect.Right = pt.X + pointSize / 2 ;
                rect.Top = pt.Y - pointSize / 2;
                rect.Bottom = pt.Y + pointSize / 2;

                GDI.FillRect(hdc, ref rect, brush);
                GDI.DeleteObject(brush);
            }

            //外框
            int oldBrush = GDI.SelectObject(hdc, GDI.GetStockObject(5));

            GDI.Ellipse(hdc, pt.X - pointSize, pt.Y - pointSize, pt.X + pointSize, pt.Y + pointSize);

            GDI.SelectObject(hdc, oldBrush);
        }

        /// <summary>
        /// 绘制圆形标记点。
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="pt"></param>
        /// <param name="pointSize"></param>
        /// <param name="color"></param>
        private void DrawEllipsePoint(IntPtr hdc, Point pt, int pointSize, int color)
        {
            // Uses the same layout as DrawRectPoint: a filled circle of diameter pointSize / 2 *
            // 2, then an outer circle of radius pointSize. The fill brush is selected, used,
            // deselected and only then deleted, because a GDI object should not be deleted while
            // it is selected.
            if (pointSize != 0)
            {
                int brush = GDI.CreateSolidBrush(color);
                int prevBrush = GDI.SelectObject(hdc, brush);

                RECT rect = new RECT();
                rect.Left = pt.X - pointSize / 2;
                rect.Right = pt.X + pointSize / 2;
                rect.Top = pt.Y - pointSize / 2;
                rect.Bottom = pt.Y + pointSize / 2;

                GDI.Ellipse(hdc, rect.Left, rect.Top, rect.Right, rect.Bottom);

                GDI.SelectObject(hdc, prevBrush);
                GDI.DeleteObject(brush);
            }

            //外框
            int oldBrush = GDI.SelectObject(hdc, GDI.GetStockObject(5));

            GDI.Ellipse(hdc, pt.X - pointSize, pt.Y - pointSize, pt.X + pointSize, pt.Y + pointSize);

            GDI.SelectObject(hdc, oldBrush);
        }

        /// <summary>
        /// 绘制文字标记点。
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="pt"></param>
        /// <param name="pointSize"></param>
        /// <param name="color"></param>
        /// <param name="sr"></param>
        private void DrawTextPoint(IntPtr hdc, Point pt, int pointSize, int color, SingleRecord sr)
        {
            // Depth text is drawn only for records with bit 0x1. It starts at the point and is
            // pointSize wide, in a font of pointSize clamped to 12..48, and bit 0x8 adds the 'S='
            // prefix.
            if ((sr.SampleQuality & 0x1) != 0)
            {
                int fontSize = pointSize;
                if (fontSize < 12)
                {
                    fontSize = 12;
                }

                if (fontSize > 48)
                {
                    fontSize = 48;
                }

                int fontObj = GDI.CreateFont(fontSize, 0, "Verdana");
                int oldFont = GDI.SelectObject(hdc, fontObj);

                RECT rect = new RECT();
                rect.Left = pt.X;
                rect.Right = pt.X + pointSize;
                rect.Top = pt.Y - pointSize / 2;
                rect.Bottom = pt.Y + pointSize / 2;

                string drawText = sr.SampleDepthH.ToString("####");

                if ((sr.SampleQuality & 0x8) == 0x8)
                {
                    drawText = "S=" + drawText;
                }

                GDI.SetTextColor(hdc, color);
                GDI.DrawText(hdc, drawText, StringStream.GetByteCount(drawText), ref rect, 292);

                //恢复
                GDI.SelectObject(hdc, oldFont);
                GDI.DeleteObject(fontObj);
            }

            if ((sr.SampleQuality & 0x4) != 0)
            {
                int brush = GDI.CreateSolidBrush(color);
                int oldBrush = GDI.SelectObject(hdc, brush);

                // The triangle's tip is the point itself and its base sits 3/5 of pointSize to the
                // left: pointSize 10 at (100,50) gives corners (94,45) and (94,55). The fourth
                // vertex repeats the tip to close the outline.
                Point[] arrow=new Point[4];
                arrow[0] = pt;
                arrow[1] = new Point(pt.X - pointSize*3/5, pt.Y - pointSize / 2);
                arrow[2] = new Point(pt.X - pointSize*3/5, pt.Y + pointSize / 2);
                arrow[3] = pt;
                GDI.Polygon(hdc, arrow, arrow.Length);

                GDI.SelectObject(hdc, oldBrush);
                GDI.DeleteObject(brush);
            }
        }

        /// <summary>
        /// 绘制记录号。
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="pt"></param>
        /// <param name="color"></param>
        /// <param name="sr"></param>
        private void DrawMarkNumber(IntPtr hdc, Point pt, int color, SingleRecord sr)
        {
            // Draws the MarkNumber only when ShowMarkPoint and ShowCode are both set and the
            // record has bit 0x4. Text colour, font and brush are saved and restored, so the
            // caller's DC state is unchanged.
            RecordDisplay display = this.currentDisplay;
            if (!display.ShowMarkPoint)
            {
                return;
            }

            if ((sr.SampleQuality & 0x4) == 0)
            {
                return;
            }

            if (!display.ShowCode)
            {
                return;
            }

            int oldColor = GDI.SetTextColor(hdc, color);

            // The font height is drawPointSize clamped to 12..24, but the placement below uses the
            // unclamped drawPointSize as the gap under the point.
            int pointSize = drawPointSize;

            if (pointSize < 12)
            {
                pointSize = 12;
            }

            if (pointSize > 24)
            {
                pointSize = 24;
            }

            int fontObj = GDI.CreateFont(pointSize, 0, "Verdana");
            int oldFont = GDI.SelectObject(hdc, fontObj);
            int oldBrush = GDI.SelectObject(hdc, GDI.GetStockObject(5));

            RECT rect = new RECT();

            string drawText = sr.MarkNumber.ToString();
            // This first call fills rect with the number's extent. With width 20, height 14, a
            // point at (100,100) and drawPointSize 8, the second call draws into left 88, right
            // 112, top 108 and bottom 126. That centres the number below the symbol with 2 px of
            // padding at each side.
            GDI.DrawText(hdc, drawText, StringStream.GetByteCount(drawText), ref rect, 1312);

            int width = rect.Right - rect.Left;
            int height = rect.Bottom - rect.Top;

            rect.Left = pt.X - width / 2 - 2;
            rect.Right = pt.X + width / 2 + 2;
            rect.Top = pt.Y + drawPointSize;
            rect.Bottom = pt.Y + drawPointSize + height + 4;

            GDI.DrawText(hdc, drawText, StringStream.GetByteCount(drawText), ref rect, 293);

            //恢复
            GDI.SelectObject(hdc, oldBrush);
            GDI.SelectObject(hdc, oldFont);
            GDI.DeleteObject(fontObj);
            GDI.SetTextColor(hdc, oldColor);
        }

        /// <summary>
        /// 绘制线名。
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="pt"></param>
        /// <param name="color"></param>
        /// <param name="lineName"></param>
        private void DrawLineName(IntPtr hdc, Point pt, int color, string lineName)
        {
            // Writes lineName centred horizontally with its top at the point, in the given colour
            // and a font of drawPointSize clamped to 13..24. As in DrawMarkNumber, the rect
            // returned by the first DrawText call gives the size used to build the placement
            // rectangle.
            string drawText = lineName;

            int oldColor = GDI.SetTextColor(hdc, color);
            int oldBkMode = GDI.SetBkMode(hdc, 0);

            int i = drawPointSize;
            if (i < 13)
            {
                i = 13;
            }
            if (i > 24)
            {
                i = 24;
            }

            int fontObj = GDI.CreateFont(i, 0, "Verdana");
            int oldFont = GDI.SelectObject(hdc, fontObj);

            RECT rect = new RECT();
            GDI.DrawText(hdc, drawText, StringStream.GetByteCount(drawText), ref rect, 1312);

            int width = rect.Right - rect.Left;
            int height = rect.Bottom - rect.Top;
            rect.Left = pt.X - width / 2 - 2;
            rect.Right = pt.X + width / 2 + 2;
            rect.Top = pt.Y;
            rect.Bottom = pt.Y + height + 4;
            GDI.DrawText(hdc, drawText, StringStream.GetByteCount(drawText), ref rect, 293);

            //恢复
            GDI.SelectObject(hdc, oldBkMode);
            GDI.SelectObject(hdc, oldFont);
            GDI.DeleteObject(fontObj);
            GDI.SetTextColor(hdc, oldColor);
        }

        /// <summary>
        /// 绘制轨迹线。
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="pt1"></param>
        /// <param name="pt2"></param>
        /// <param name="color"></param>
        private void DrawTrackLine(IntPtr hdc, Point pt1, Point pt2, int color)
        {
            //绘制轨迹线
            if (HCollector.DataSturct.TalsaTecSys.CurrentDisplayConfig.IsShowLine)
            {
                // Segments use whatever pen the caller has selected, so DrawRecord's per-record
                // pen gives each segment its record's colour. Nothing is drawn while IsShowLine is
                // off.
                GDI.MoveTo(hdc, pt1.X, pt1.Y);
                GDI.LineTo(hdc, pt2.X, pt2.Y);
            }
        }

        /// <summary>
        /// 绘制记录。
        /// </summary>
        /// <param name="drawLayer">缓冲层</param>
        /// <param name="coord">坐标层</param>
        private void DrawRecords(ChartLayer drawLayer, CoordinateLayer coord)
        {  
            // Draws every visible line into drawLayer for DrawMap. Lines and cells are walked from
            // last to first, and restartDrawLayer is checked before each one so a pending view
            // change ends the pass at once. Any exception is swallowed, leaving whatever was drawn
            // up to that point.
            Rectangle clipRect = new Rectangle(new Point(), drawLayer.LayerSize);
         
                try
                {
                    // The array is read once per pass. Its order decides stacking, since the loop
                    // draws index 0 last and later-drawn lines paint over earlier ones.
                    SurveyLine[] lines = surveyLineManager.SurveyLines;

                    //逆序绘图，子勘探线是最早绘制的
                    for (int indexSurvey = lines.Length - 1; indexSurvey >= 0; indexSurvey--)
                    {
                        if (restartDrawLayer)
                        {
                            return;
                        }

                        SurveyLine line = lines[indexSurvey];
                        cellCount = 0;
                        // Hidden lines, lines without cells and lines whose ShowRect lies off
                        // screen are skipped. Contain also returns the line's on-screen diagonal.
                        if (line.bShow == false)
                        {
                            continue;
                        }
                        if (line.CellsCount == 0)
                        {
                            continue;
                        }
                        int pointCount = 0;
                        if (Contain(line.ShowRect, ref pointCount) == false)
                        {
                            continue;
                        }

                        //线在屏幕上过小时只绘制第一个cell
                        int drawCellsCount = line.CellsCount;
                        // A line whose diagonal is shorter than drawPointSpace is reduced to its
                        // cell at index 0; for example, a spacing of 8 with a diagonal of 5 px.
                        if (pointCount < drawPointSpace)
                        {
                            drawCellsCount = 1;
                        }

                        //完成cell降序绘制
                        for (int indexCell = drawCellsCount - 1; indexCell >= 0; indexCell--)
                        {
                            if (restartDrawLayer)
                            {
                                return;
                            }

                            // Empty cells and cells whose ShowRect is off screen are skipped
                            // without counting toward cellCount.
                            RecordPointsCell cell = (RecordPointsCell)line[indexCell];
                            if (cell.Count == 0)
                            {
                                continue;
                            }

                            int cellPointCount = 0;
                            if (Contain(cell.ShowRect, ref cellPointCount) == false)
                            {
                                continue;
                            }

                            SingleRecord[] records;
                            // A cell that spans less than drawPointSpace on screen is drawn from
                            // its first and last records only, which is enough for one track
                            // segment between them.
                            if (cellPointCount >= drawPointSpace)
                            {
                                records = cell.Records;
                            }
                            else
                            {
                                records = new SingleRecord[2] { cell[0], cell[cell.Count - 1] };
                            }

                            // cellCount is reset for each line and incremented before each
                            // DrawRecord call. DrawRecord uses it to place the name of a line that
                            // is not current.
                            cellCount++;

                            if (DrawRecord(drawLayer, records, clipRect, coord, line.LineName) == true)
                            {
                                drawLayer.IsNull = false;
                            }
                        }
                    }
                }
                catch
                {
                }
           
        }

        /// <summary>
        /// 取点对应的观测线记录。
        /// </summary>
        /// <param name="pt"></param>
        /// <returns></returns>
        public SelectRecordValue Select(Point pt)
        {
            // Returns the first listed record whose current screen position is within 9 px of pt
            // on both axes; a click 9 px away matches and one 10 px away does not. The scan runs
            // in drawing order under displayRecordsLock, and null means no drawn record is near.
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(displayRecordsLock, ref lockTaken);
                foreach (SelectRecordValue val in this.displayRecords)
                {
                    SingleRecord sr = val.Record;
                    Point scPt = coordLayer.CoordToScreen(new PointXY(sr.SampleB, sr.SampleL));
                    if (Math.Abs(scPt.X - pt.X) < 10)
                    {
                        if (Math.Abs(scPt.Y - pt.Y) < 10)
                        {
                            return val;
                        }
                    }
                }
            }
            finally { if (lockTaken) System.Threading.Monitor.Exit(displayRecordsLock); }
            return null;
        }

    }
}
