/*
 * Draws survey-line tracks and record points onto a chart layer, using raw GDI handles for points,
 * pens and text and GDI+ for a depth color legend. Invalidate recomputes pixel sizes from the
 * display settings, quickly re-projects the last finished full drawing, and paints newly buffered
 * records. It then starts a background DrawMap thread, or, if one is still running, sets
 * updateDrawLayer so that thread runs another pass. DrawMap renders every visible line into
 * redrawMegerLayer through DrawRecords and DrawRecord, snapshots the result into redrawChartMap,
 * and converts it onto this layer. DrawRecord also fills displayRecords, which Select searches;
 * LayerDCLock, redrawChartMap.LayerDCLock and displayRecordsLock guard the state shared between
 * callers and the drawing thread.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using Collector;
using SCollector.FunctionClass;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using WindowsAPI;

namespace SingleSurveyLib
{
    /// <summary>
    /// 测线图层
    /// </summary>
    public partial class SurveyLineLayer : ChartLayer
    {
        /// <summary>
        /// 空画刷(GetStockObject)
        /// </summary>
        private const int NullBrush = 5;

        /// <summary>
        /// Replaces the settings read by every drawing method; the pixel sizes derived from them
        /// (drawPointSize, drawPointSpace) are only recomputed by the next Invalidate.
        /// </summary>
        public RecordDisplay CurrentDisplayParams
        {
            get { return currentDisplay; }
            set { currentDisplay = value; }
        }

        public override string LayerName
        {
            // The display name is read from the resource strings each time rather than stored in a
            // field.
            get { return Properties.Resources.StrSurveyLineLayer; }
        }

        /// <summary>
        /// Clearing lastDrawRecord keeps the next DrawBufferRecords call from prepending a record
        /// taken before the new line was added, so no track segment joins the old line to the new
        /// one.
        /// </summary>
        private void surveyLineManager_AfterAddSurveyLine(object sender, SurveyLine line)
        {
            lastDrawRecord = null;
        }

        /// <summary>
        /// 是否包含在可视区域中,并计算矩形区域跨度
        /// </summary>
        /// <param name="rect"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        private bool Contain(Collector.AreaRect rect, ref int size)
        {
            System.Drawing.Point[] pts = null;

            // The four corners are projected in the order NE, NW, SW, SE, and slot 4 repeats the
            // first corner so the polygon is closed before clipping.
            pts = new System.Drawing.Point[5];

            this.coordLayer.CoordToScreen(rect.ToNorth, rect.ToEast, ref pts[0]);

            this.coordLayer.CoordToScreen(rect.ToNorth, rect.ToWest, ref pts[1]);

            this.coordLayer.CoordToScreen(rect.ToSouth, rect.ToWest, ref pts[2]);

            this.coordLayer.CoordToScreen(rect.ToSouth, rect.ToEast, ref pts[3]);

            pts[4] = pts[0];

            // ClipPolygon takes the array by ref and may replace it with the outline clipped to
            // the layer bounds; fewer than three remaining points means the area does not reach
            // the visible rectangle.
            Collector.AreaClip.ClipPolygon(ref pts, new System.Drawing.Rectangle(System.Drawing.Point.Empty, this.LayerSize));

            if (pts.Length <= 2) return false;

            //算多边形长
            int y = pts[0].X - pts[2].X;

            int x = pts[0].Y - pts[2].Y;

            // size is the pixel distance between clipped points 0 and 2, which is the NE–SW
            // diagonal when nothing was clipped; e.g. pts[0]=(130,40) and pts[2]=(100,80) give
            // sqrt(30²+40²)=50. DrawRecords compares this value with drawPointSpace to decide how
            // much detail to draw.
            size = (int)Math.Sqrt(System.Convert.ToDouble(y * y + x * x));

            return true;
        }

        /// <summary>
        /// 绘制缓存记录
        /// </summary>
        public void DrawBufferRecords()
        {
            System.Drawing.Rectangle rect = default(System.Drawing.Rectangle);

            List<SingleRecord> buffer = null;

            // Takes the records the manager buffered since the last flush; they stay in
            // lastRecords so the DrawMap thread can also paint them onto its off-screen image.
            this.lastRecords = this.surveyLineManager.GetBuffer();

            rect = new System.Drawing.Rectangle(System.Drawing.Point.Empty, this.LayerSize);

            buffer = new List<SingleRecord>();

            // Prepending the last record drawn by the previous call lets DrawRecord join its track
            // segment to the first new record instead of leaving a gap between batches.
            if (this.lastDrawRecord != null) buffer.Add(this.lastDrawRecord);

            buffer.AddRange(this.lastRecords);

            // Records are drawn straight onto this layer's DC under LayerDCLock, because DrawMap
            // clears and rewrites the same DC from its own thread.
            lock (this.LayerDCLock)
            {
                if (DrawRecord(this, buffer.ToArray(), rect, this.coordLayer, this.surveyLineManager.CurrentLineName))
                {
                    this.IsNull = false;
                }
            }

            if (this.lastRecords.Length != 0)
            {
                // The newest record becomes the anchor for the next call; when the buffer was
                // empty the previous anchor is kept.
                this.lastDrawRecord = this.lastRecords[(this.lastRecords.Length - 1)];
            }

            // The buffer is flushed only after drawing, so the next GetBuffer returns only records
            // that arrived later.
            this.surveyLineManager.FlushBuffer();
        }

        /// <summary>
        /// 使显示失效
        /// </summary>
        public override void Invalidate()
        {
            int temp = 0;

            //记录点大小
            temp = (int)this.coordLayer.GetScreenLength(this.currentDisplay.RectSize);

            // The point size in pixels is RectSize converted at the current scale and clamped to
            // 0..100; a size of 0 makes the point routines skip their filled center.
            if (temp < 0) temp = 0;
            else if (temp > 100) temp = 100;

            this.drawPointSize = temp;

            //记录点间距阀值
            temp = (int)this.coordLayer.GetScreenLength(this.currentDisplay.ShowSpace);

            // The spacing threshold is at least 5 px and never smaller than the point size; e.g.
            // RectSize mapping to 8 px and ShowSpace to 3 px gives drawPointSize 8 and
            // drawPointSpace 3 → 5 → 8.
            if (temp < 5) temp = 5;

            if (temp < this.drawPointSize) temp = this.drawPointSize;

            this.drawPointSpace = temp;

            lock (displayRecordsLock)
            {
                // Clearing the hit-test list means Select only finds records drawn after this
                // call, either by DrawBufferRecords below or by the next DrawMap pass.
                this.displayRecords.Clear();
            }

            //更新窗口显示层
            lock (this.LayerDCLock)
            {
                base.Invalidate();

                //如果已重画地图层，直接用重画地图层更新显示
                if (this.redrawChartMapFlag)
                {
                    // Once DrawMap has finished at least one pass, redrawChartMap holds a complete
                    // drawing with its own scale, angle and origin; converting it into
                    // coordLayer's current view gives an immediate approximate picture until a new
                    // background pass replaces it.
                    CoordinateLayer.LayerCoordinateConvert(this.coordLayer,
                                                           this,
                                                           this.redrawChartMap,
                                                           this.redrawChartMap);
                }

                // Newly buffered records and the depth legend are drawn over that picture while
                // LayerDCLock is still held.
                this.DrawBufferRecords();

                if (this.DrawGradient(this.LayerDC)) this.IsNull = false;
            }

            // A new thread is started only after the previous DrawMap has reached Finished.
            // Setting Default here, before the thread runs, keeps a second Invalidate from
            // starting another thread in the meantime.
            if (this.processStatus == ProcessStatus.Finished)
            {
                this.drawThread = new Thread(new ThreadStart(this.DrawMap));

                this.restartDrawLayer = false;

                // The worker takes the caller's cultures, so numbers formatted during drawing,
                // such as the "f2" depth labels, use the same culture as the calling thread.
                this.drawThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;

                this.drawThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;

                this.processStatus = ProcessStatus.Default;

                // A background thread does not keep the process alive on exit.
                this.drawThread.IsBackground = true;

                this.drawThread.Start();
            }
            else
            {
                // While a pass is running, a scale change outside FollowMode, measured against the
                // last finished snapshot, sets restartDrawLayer so DrawRecords abandons the
                // current pass early. updateDrawLayer is set in every case so DrawMap loops once
                // more with the new view.
                if (!this.FollowMode && this.redrawChartMapFlag &&
                    this.redrawChartMap.CurrentScale != this.coordLayer.CurrentScale)
                {
                    this.restartDrawLayer = true;
                }

                this.updateDrawLayer = true;
            }
        }

        /// <summary>
        /// Paints a vertical depth legend near the left edge and returns true when the color mode
        /// is Depth; any other mode draws nothing and returns false, so callers leave IsNull
        /// unchanged.
        /// </summary>
        private bool DrawGradient(IntPtr hdc)
        {
            System.Double minDepth = default(System.Double);
            System.Double maxDepth = 0;
            System.Double temp = default(System.Double);
            System.Double[] depths = default(System.Double[]);
            System.Drawing.Rectangle depthRect = default(System.Drawing.Rectangle);
            System.Drawing.PointF[] pts = null;
            System.Drawing.Color[] colors = null;

            Graphics g = null;

            if (this.currentDisplay.ColorMode != RecordColorMode.Depth) return false;

            maxDepth = this.currentDisplay.MaxDepth;

            minDepth = this.currentDisplay.MinDepth;

            temp = maxDepth - minDepth;

            // The band is 10 px wide at x=10, starting 125 px from the top and ending 75 px above
            // the bottom; e.g. a 600 px high layer gives a height of 400 and stops at y=125, 225,
            // 325, 425 and 525.
            depthRect = new System.Drawing.Rectangle(10, 125, 10, this.LayerSize.Height - 200);

            pts = new System.Drawing.PointF[]{
            new System.Drawing.PointF(depthRect.X, depthRect.Y),
            new System.Drawing.PointF(depthRect.X, depthRect.Y + depthRect.Height / 4f),
            new System.Drawing.PointF(depthRect.X, depthRect.Y + depthRect.Height / 2f),
            new System.Drawing.PointF(depthRect.X, depthRect.Y + depthRect.Height * 3 / 4f),
            new System.Drawing.PointF(depthRect.X, depthRect.Y + depthRect.Height)};

            // The depth values at the same five stops split min..max into quarters; MinDepth 0 and
            // MaxDepth 20 give 0, 5, 10, 15 and 20. They are colored with GetDepthColor, the same
            // function GetPointColor uses in Depth mode, so the legend matches the points.
            depths = new double[]{minDepth, minDepth + temp / 4, minDepth + (temp / 2), minDepth + temp * 3 / 4,
            minDepth + temp };

            colors = new System.Drawing.Color[]{ConvertTools.GetDepthColor(depths[0], minDepth, maxDepth),
            ConvertTools.GetDepthColor(depths[1], minDepth, maxDepth),
            ConvertTools.GetDepthColor(depths[2], minDepth, maxDepth),
            ConvertTools.GetDepthColor(depths[3], minDepth, maxDepth),
            ConvertTools.GetDepthColor(depths[4], minDepth, maxDepth)
          };

            try
            {
                // The Graphics object wraps the layer's DC for this call only and is disposed in
                // the finally block even if drawing throws.
                g = Graphics.FromHdc(hdc);

                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

                g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;

                using (Pen borderPen = new Pen(HCollector.DataSturct.TalsaTecSys.themestyle.Text_forecolor, 2.0f))
                {
                    using (System.Drawing.Font byteFt = new System.Drawing.Font("Arial", 10))
                    {
                        using (System.Drawing.StringFormat format = new System.Drawing.StringFormat())
                        {
                            format.LineAlignment = System.Drawing.StringAlignment.Center;

                            using (System.Drawing.Brush bstr = new System.Drawing.SolidBrush(HCollector.DataSturct.TalsaTecSys.themestyle.Text_forecolor))
                            {
                                // Each of the four quarters is filled with a two-color linear
                                // gradient between its end stops. It also gets a 5 px tick to the
                                // right of the band and a label vertically centered on its top
                                // stop; the first label is prefixed "<".
                                for (int i = 0; i < 4; i++)
                                {
                                    System.Drawing.RectangleF rectf = new System.Drawing.RectangleF(pts[i].X, pts[i].Y, depthRect.Width, pts[i + 1].Y - pts[i].Y);

                                    string dstr = null;

                                    using (System.Drawing.Drawing2D.LinearGradientBrush lgb = new System.Drawing.Drawing2D.LinearGradientBrush(new System.Drawing.PointF(pts[i].X, pts[i].Y - 1), pts[i + 1], colors[i], colors[i + 1]))
                                    {
                                        g.FillRectangle(lgb, rectf);
                                    }

                                    g.DrawLine(borderPen, pts[i].X + depthRect.Width, pts[i].Y + 1, pts[i].X + depthRect.Width + 5, pts[i].Y + 1);

                                    dstr = depths[i].ToString("f2");

                                    if (i == 0) dstr = "<" + dstr;

                                    g.DrawString(dstr, byteFt, bstr, pts[i].X + depthRect.Width + 5, pts[i].Y + 1, format); //绘制深度值,垂直居中
                                }

                                // The bottom stop is handled after the loop: its tick sits 1 px
                                // above the band's end, while the others sit 1 px below their
                                // stop, and its label is prefixed ">", e.g. ">20.00".
                                g.DrawLine(borderPen, pts[4].X + depthRect.Width, pts[4].Y - 1, pts[4].X + depthRect.Width + 5, pts[4].Y - 1);

                                g.DrawString(">" + depths[4].ToString("f2"), byteFt, bstr, pts[4].X + depthRect.Width + 5, pts[4].Y + 1, format);
                            }
                        }
                    }
                }
            }
            finally
            {
                if (g != null) g.Dispose();
            }

            return true;
        }

        /// <summary>
        /// Stops the drawing thread before disposing redrawChartMap and redrawMegerLayer, the two
        /// layers DrawMap draws into; any exception from the abort is ignored.
        /// </summary>
        public override void Dispose()
        {
            if (this.drawThread != null)
            {
                try
                {
                    if (this.drawThread.IsAlive) this.drawThread.Abort();
                }
                catch { }
            }

            this.redrawChartMap.Dispose();

            this.redrawMegerLayer.Dispose();

            base.Dispose();
        }

        /// <summary>
        /// Runs on the background thread. Each pass redraws all lines off-screen in the view that
        /// is current at the start of the pass, publishes the result as redrawChartMap, and shows
        /// it. The loop repeats while Invalidate set updateDrawLayer during the pass, then reports
        /// Finished.
        /// </summary>
        private void DrawMap()
        {
            System.Drawing.Rectangle drawRect = default(System.Drawing.Rectangle);

            List<SingleRecord> records = default(List<SingleRecord>);

            this.processStatus = ProcessStatus.Default;

            do
            {
                // Both flags are reset at the top of each pass, so only requests made during this
                // pass trigger another one.
                this.restartDrawLayer = false;

                this.updateDrawLayer = false;

                // The off-screen layer takes a copy of coordLayer's view, so the whole pass
                // projects with one consistent scale, angle and origin even if coordLayer changes
                // meanwhile.
                this.redrawMegerLayer.MinScale = this.coordLayer.MinScale;

                this.redrawMegerLayer.CurrentAngle = this.coordLayer.CurrentAngle;

                this.redrawMegerLayer.CurrentScale = this.coordLayer.CurrentScale;

                this.redrawMegerLayer.CurrentOrgPt = this.coordLayer.CurrentOrgPt;

                // The off-screen layer follows this layer's size; when the size is unchanged it is
                // only cleared for the new pass.
                if (this.redrawMegerLayer.LayerSize != this.LayerSize)
                {
                    this.redrawMegerLayer.Resize(this.LayerSize);
                }
                else
                {
                    this.redrawMegerLayer.Clear();
                }

                // In a do-while loop, continue jumps to the while test; updateDrawLayer is true
                // here, so a request that arrived during setup restarts the pass without drawing
                // anything.
                if (this.updateDrawLayer) continue;

                // The off-screen layer is both the target and the coordinate source, so every
                // point is projected with the snapshotted view.
                DrawRecords(this.redrawMegerLayer, this.redrawMegerLayer);

                // The finished drawing and its view parameters are copied into redrawChartMap
                // together under that layer's lock, so its pixels and its view stay consistent
                // with each other. redrawChartMapFlag then lets Invalidate reuse it.
                lock (this.redrawChartMap.LayerDCLock)
                {
                    if (this.redrawChartMap.LayerSize != this.LayerSize)
                    {
                        this.redrawChartMap.Resize(this.LayerSize);
                    }

                    this.redrawMegerLayer.CopyTo(this.redrawChartMap.LayerDC, System.Drawing.Point.Empty, false);

                    if (!this.redrawMegerLayer.IsNull) this.redrawChartMap.IsNull = false;

                    this.redrawChartMap.MinScale = this.redrawMegerLayer.MinScale;

                    this.redrawChartMap.CurrentAngle = this.redrawMegerLayer.CurrentAngle;

                    this.redrawChartMap.CurrentOrgPt = this.redrawMegerLayer.CurrentOrgPt;

                    this.redrawChartMap.CurrentScale = this.redrawMegerLayer.CurrentScale;

                    this.redrawChartMapFlag = true;
                }

                // Records still held in lastRecords are painted onto the off-screen image, joined
                // to lastDrawRecord. This happens after the copy into redrawChartMap, so only the
                // image shown below gets them.
                if (this.lastRecords != null)
                {
                    drawRect = new System.Drawing.Rectangle(System.Drawing.Point.Empty, this.LayerSize);

                    records = new List<SingleRecord>();

                    if (this.lastDrawRecord != null) records.Add(this.lastDrawRecord);

                    records.AddRange(this.lastRecords);

                    if (DrawRecord(this.redrawMegerLayer, records.ToArray(), drawRect, this.redrawMegerLayer, this.surveyLineManager.CurrentLineName))
                    {
                        this.redrawMegerLayer.IsNull = false;
                    }
                }

                // Under LayerDCLock the layer is cleared and replaced with the off-screen image,
                // reprojected into coordLayer's current view because that view may have moved
                // during the pass. The legend is then redrawn before the screen is updated.
                lock (this.LayerDCLock)
                {
                    this.Clear();

                    CoordinateLayer.LayerCoordinateConvert(this.coordLayer, this, this.redrawMegerLayer, this.redrawMegerLayer);

                    if (this.DrawGradient(this.LayerDC)) this.IsNull = false;
                }

                this.UpdateToScreen();
            }
            while (this.updateDrawLayer);

            // Finished lets the next Invalidate start a new thread instead of only setting
            // updateDrawLayer.
            this.processStatus = ProcessStatus.Finished;
        }

        /// <summary>
        /// 绘制记录点和轨迹线
        /// </summary>
        private bool DrawRecord(ChartLayer drawLayer,
                                SingleRecord[] records,
                                System.Drawing.Rectangle clipRect,
                                CoordinateLayer coord, String lineName)
        {
            // Returns true when at least one record joined the track or was drawn as a mark point;
            // records outside clipRect only contribute edge segments. drawLayer supplies the DC
            // and its lock, and coord supplies the projection.
            IntPtr hdc = drawLayer.LayerDC;
            // A track vertex within linePointSpace pixels of the previous vertex on both axes is
            // skipped. The value is 5 for other lines and 0 for the current line, so a move from
            // (100,100) to (103,104) is dropped on an old line but drawn on the live one.
            int linePointSpace = 5;
            bool result = false;
            List<System.Drawing.Point> linePoints = null;
            System.Drawing.Point lastPt = default(System.Drawing.Point);

            //当前测线不过滤相近的轨迹点
            if (lineName == this.surveyLineManager.CurrentLineName) linePointSpace = 0;

            linePoints = new List<System.Drawing.Point>();

            // Point.Empty serves as "no previous point", so a point projected exactly to (0,0) is
            // treated as having no predecessor.
            lastPt = System.Drawing.Point.Empty;

            using (Graphics g = Graphics.FromHdc(hdc))
            {
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

                g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;

                // The layer lock is held for the whole array so another thread cannot clear or
                // copy the DC mid-draw. When DrawBufferRecords already holds this same lock, the
                // nested lock still succeeds because C# locks are reentrant.
                lock (drawLayer.LayerDCLock)
                {
                    for (int i = 0; i < records.Length; i++)
                    {
                        SingleRecord record = records[i];

                        System.Drawing.Point pt = coord.CoordToScreen(new PointXY(record.SampleB, record.SampleL));

                        // An off-screen point is not marked. If the previous point was inside and
                        // a track already exists, a 1 px GDI+ line in this record's color runs
                        // from it to the outside point.
                        if (!clipRect.Contains(pt))
                        {
                            //绘制伸出可视区域的轨迹线
                            if (clipRect.Contains(lastPt))
                            {
                                if (lastPt != System.Drawing.Point.Empty && linePoints.Count != 0)
                                {
                                    using (Pen p = new Pen(GetPointColor(record), 1f))
                                    {
                                        g.DrawLine(p, lastPt, pt);
                                    }
                                }
                            }

                            lastPt = pt;

                            continue;
                        }

                        Color ptColor = GetPointColor(record);

                        int color = WindowsAPI.GDI.RGB(ptColor.R, ptColor.G, ptColor.B);

                        // Each visible record gets its own GDI pen in its color, selected into the
                        // DC so DrawTrackLine and the point outlines use it; the pen is deselected
                        // and deleted after the record is drawn.
                        int newPen = WindowsAPI.GDI.CreatePen(0, 1, color);

                        int oldPen = WindowsAPI.GDI.SelectObject(hdc, newPen);

                        int oldMode = WindowsAPI.GDI.SetBkMode(hdc, 1);

                        // Records with SampleQuality bit 32 or bit 4 set become track vertices;
                        // other visible records are neither joined nor marked but are still
                        // registered in displayRecords.
                        if (((int)record.SampleQuality & 32) == 32 || ((int)record.SampleQuality & 4) != 0)
                        {
                            // The first track vertex in this array sets result. If an earlier
                            // record was off-screen (i > 0 and lastPt set), it also draws the
                            // segment entering the visible area.
                            if (linePoints.Count == 0)
                            {
                                result = true;

                                linePoints.Add(pt);

                                if (i != 0 && lastPt != System.Drawing.Point.Empty)
                                {
                                    DrawTrackLine(hdc, lastPt, pt, color);
                                }
                            }
                            else
                            {
                                System.Drawing.Point linePoint = linePoints[linePoints.Count - 1];

                                // Later vertices are joined from the last accepted vertex rather
                                // than from lastPt, so skipped close points leave no gaps in the
                                // line.
                                if (Math.Abs(pt.X - linePoint.X) > linePointSpace || Math.Abs(pt.Y - linePoint.Y) > linePointSpace)
                                {
                                    DrawTrackLine(hdc, linePoint, pt, color);

                                    linePoints.Add(pt);
                                }
                            }

                            lastPt = pt;
                        }

                        // Records with bit 4 set also get the point symbol and, when enabled, the
                        // mark number.
                        if (((int)record.SampleQuality & 4) != 0)
                        {
                            result = true;

                            //绘制采集点
                            DrawMarkPoint(hdc, pt, color, record);

                            DrawMarkNumber(hdc, pt, color, record);
                        }

                        //恢复原先画笔
                        WindowsAPI.GDI.SelectObject(hdc, oldPen);

                        WindowsAPI.GDI.DeleteObject(newPen);

                        WindowsAPI.GDI.SetBkMode(hdc, oldMode);

                        //显示测线名称
                        {
                            // On the current line, names appear at MarkNumber 1, and also at the
                            // manager's MarkNumber when Tag is true; Tag must hold a boxed bool or
                            // the cast throws. On other lines, names appear at MarkNumber 1 and at
                            // the last record of the first cell DrawRecords draws for that line,
                            // which is the highest-index visible cell because cells are walked
                            // backwards.
                            if (this.surveyLineManager.CurrentLineName == lineName)
                            {
                                if ((bool)this.Tag)
                                {
                                    if (records[i].MarkNumber == 1 || records[i].MarkNumber == surveyLineManager.MarkNumber)
                                    {
                                        DrawLineName(hdc,
                                                    pt,
                                                    ColorTranslator.ToWin32(
                                                        HCollector.DataSturct.TalsaTecSys.themestyle.Text_forecolor),
                                                    lineName);
                                    }
                                }
                                else if (records[i].MarkNumber == 1)
                                {
                                    DrawLineName(hdc,
                                                pt,
                                                ColorTranslator.ToWin32(
                                                    HCollector.DataSturct.TalsaTecSys.themestyle.Text_forecolor),
                                                lineName);
                                }
                            }
                            else if (records[i].MarkNumber == 1 || ((cellCount == 1) && (i == records.Length - 1)))
                            {
                                DrawLineName(hdc,
                                            pt,
                                            ColorTranslator.ToWin32(
                                                HCollector.DataSturct.TalsaTecSys.themestyle.Text_forecolor),
                                            lineName);
                            }
                        }

                        // Every visible record is registered with its line name, so Select can
                        // find it until the next Invalidate clears the list.
                        lock (this.displayRecordsLock)
                        {
                            this.displayRecords.Add(new SelectRecordValue(lineName, record));
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 根据记录参数获得记录绘制颜色
        /// </summary>
        /// <param name="sr"></param>
        /// <returns></returns>
        private Color GetPointColor(SingleRecord sr)
        {
            // Blue is the fallback whenever the mode's data is missing or no rule matches; the
            // depth value is used in every mode.
            Color result = Color.Blue;
            RecordDisplay record = default(RecordDisplay);
            double dataObj = default(double);
            RecordColorMode colorMode = RecordColorMode.Empty;
            SCollector.FunctionClass.ColorTable[] ctTable = null;
            int ctIndex = 0;
            SCollector.FunctionClass.ColorTable ct = default(SCollector.FunctionClass.ColorTable);

            record = this.currentDisplay;

            dataObj = sr.SampleDepthH;

            colorMode = record.ColorMode;

            switch (colorMode)
            {
                case SCollector.FunctionClass.RecordColorMode.Empty:
                    {
                        if (((record.ColorsTemplate).Length == 0))
                        {
                            break;
                        }
                        result = record.ColorsTemplate[0];

                        break;
                    }
                case SCollector.FunctionClass.RecordColorMode.OneColor:
                    {
                        if (((record.ColorsTemplate).Length < 2))
                        {
                            break;
                        }
                        // OneColor is a two-color threshold: depths up to and including
                        // DepthThreshold take color 0 and larger ones take color 1. Fewer than two
                        // template colors leaves Blue.
                        if ((dataObj <= record.DepthThreshold))
                        {
                            result = record.ColorsTemplate[0];

                            break;
                        }

                        if (dataObj > record.DepthThreshold) result = record.ColorsTemplate[1];

                        break;
                    }
                case SCollector.FunctionClass.RecordColorMode.ColorTable:
                    {
                        if (record.ColorTable == null)
                        {
                            break;
                        }
                        ctTable = record.ColorTable;

                        // The first table entry with Min <= depth < Max wins; with entries [0,5)
                        // and [5,10), a depth of 5 takes the second color and 10 matches nothing,
                        // so it stays Blue.
                        for (ctIndex = 0; ctIndex < ctTable.Length; ctIndex++)
                        {
                            ct = ctTable[ctIndex];

                            if ((dataObj < ct.Max))
                            {
                                if ((dataObj >= ct.Min))
                                {
                                    result = ct.Color;
                                    break;
                                }
                            }
                        }

                        break;
                    }
                case SCollector.FunctionClass.RecordColorMode.Depth:
                    {
                        // Depth mode maps the depth into MinDepth..MaxDepth through GetDepthColor,
                        // the same scale DrawGradient shows.
                        result = HCollector.FunctionClass.ConvertTools.GetDepthColor(dataObj, record.MinDepth, record.MaxDepth);
                        break;
                    }
                default:
                    {
                        break;
                    }
            }

            return result;
        }

        /// <summary>
        /// 绘制采集点图形
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="pt"></param>
        /// <param name="color"></param>
        /// <param name="sr"></param>
        private void DrawMarkPoint(IntPtr hdc, System.Drawing.Point pt, int color, SingleRecord sr)
        {
            RecordDisplay displayParams = default(RecordDisplay);

            RecordDisplayType type = default(RecordDisplayType);

            displayParams = this.currentDisplay;

            // ShowMarkPoint and SampleQuality bit 4 are both checked here as well, so nothing is
            // drawn for other records whichever caller reaches this method.
            if ((displayParams.ShowMarkPoint == false)) return;

            if (((int)sr.SampleQuality & 4) == 0) return;

            type = displayParams.Type;

            // The symbol type selects a square, text or ellipse; any type not listed draws
            // nothing.
            switch (type)
            {
                case SCollector.FunctionClass.RecordDisplayType.Default:
                    {
                        DrawRectPoint(hdc, pt, drawPointSize, color);

                        break;
                    }
                case SCollector.FunctionClass.RecordDisplayType.Text:
                    {
                        DrawTextPoint(hdc, pt, drawPointSize, color, sr);

                        break;
                    }
                case SCollector.FunctionClass.RecordDisplayType.Ellipse:
                    {
                        DrawEllipsePoint(hdc, pt, drawPointSize, color);

                        break;
                    }
            }
        }

        /// <summary>
        /// 画矩形记录点
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="pt"></param>
        /// <param name="pointSize"></param>
        /// <param name="color"></param>
        private void DrawRectPoint(IntPtr hdc,
                                  System.Drawing.Point pt,
                                  int pointSize,
                                  int color)
        {
            WindowsAPI.RECT rect = default(WindowsAPI.RECT);

            int oldBrush = 0, newBrush = 0;

            // With pointSize 7, integer halving gives a filled square from x-3 to x+3. FillRect
            // uses the brush without selecting it, so the DC's selected brush is unchanged for the
            // ring below.
            if (pointSize != 0)
            {
                newBrush = WindowsAPI.GDI.CreateSolidBrush(color);

                rect = default(WindowsAPI.RECT);

                rect.Left = pt.X - (pointSize / 2);

                rect.Right = pt.X + (pointSize / 2);

                rect.Top = pt.Y - (pointSize / 2);

                rect.Bottom = pt.Y + (pointSize / 2);

                WindowsAPI.GDI.FillRect(hdc, ref rect, newBrush);

                WindowsAPI.GDI.DeleteObject(newBrush);
            }

            //外圈只画边框
            oldBrush = WindowsAPI.GDI.SelectObject(hdc, WindowsAPI.GDI.GetStockObject(NullBrush));

            // The ring has radius pointSize and is drawn with the pen DrawRecord selected; the
            // previously selected brush is restored afterwards.
            WindowsAPI.GDI.Ellipse(hdc, pt.X - pointSize, pt.Y - pointSize,
                                  pt.X + pointSize, pt.Y + pointSize);

            WindowsAPI.GDI.SelectObject(hdc, oldBrush);
        }

        /// <summary>
        /// 画椭圆记录点
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="pt"></param>
        /// <param name="pointSize"></param>
        /// <param name="color"></param>
        private void DrawEllipsePoint(IntPtr hdc,
                                    System.Drawing.Point pt,
                                    int pointSize,
                                    int color)
        {
            int newBrush = 0, oldBrush = 0, nullBrush = 0;

            WindowsAPI.RECT rect;

            // The inner disc is drawn by Ellipse with the solid brush selected, so it is filled in
            // color and outlined with the current pen. The brush is deselected before it is
            // deleted, because a GDI object should not be deleted while it is selected into a DC.
            if (pointSize != 0)
            {
                newBrush = WindowsAPI.GDI.CreateSolidBrush(color);

                oldBrush = WindowsAPI.GDI.SelectObject(hdc, newBrush);

                rect = default(WindowsAPI.RECT);

                rect.Left = pt.X - (pointSize / 2);

                rect.Right = pt.X + (pointSize / 2);

                rect.Top = pt.Y - (pointSize / 2);

                rect.Bottom = pt.Y + (pointSize / 2);

                WindowsAPI.GDI.Ellipse(hdc, rect.Left, rect.Top, rect.Right, rect.Bottom);

                WindowsAPI.GDI.SelectObject(hdc, oldBrush); //设置为原来的笔刷

                WindowsAPI.GDI.DeleteObject(newBrush);
            }

            //外圈只画边框
            nullBrush = WindowsAPI.GDI.SelectObject(hdc, WindowsAPI.GDI.GetStockObject(NullBrush));

            // The same hollow outer ring as in DrawRectPoint, spanning x-7..x+7 for a point size
            // of 7.
            WindowsAPI.GDI.Ellipse(hdc, pt.X - pointSize, pt.Y - pointSize,
                                  pt.X + pointSize, pt.Y + pointSize);

            WindowsAPI.GDI.SelectObject(hdc, nullBrush);
        }

        /// <summary>
        /// 绘制文本记录点
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="pt"></param>
        /// <param name="pointSize"></param>
        /// <param name="color"></param>
        /// <param name="sr"></param>
        private void DrawTextPoint(IntPtr hdc,
                                  System.Drawing.Point pt,
                                  int pointSize,
                                  int color,
                                  SingleRecord sr)
        {
            WindowsAPI.RECT rect;
            string text = null;
            int fontSize = 0;
            int newBrush = 0, oldBrush = 0;

            int newFont = 0;

            int oldFont = 0;

            // SampleQuality bit 1 adds a depth label. Its font height is the point size clamped to
            // 12..48, and its box starts at the point, extends pointSize to the right and is
            // vertically centered on it; bit 8 prefixes "<".
            if (((int)sr.SampleQuality & 1) != 0)
            {
                fontSize = pointSize;

                if (fontSize < 12) fontSize = 12;
                else if (fontSize > 48) fontSize = 48;

                newFont = WindowsAPI.GDI.CreateFont(fontSize, 0, "Arial");

                oldFont = WindowsAPI.GDI.SelectObject(hdc, newFont);

                rect = default(WindowsAPI.RECT);

                rect.Left = pt.X;

                rect.Right = pt.X + (pointSize);

                rect.Top = pt.Y - (pointSize / 2);

                rect.Bottom = pt.Y + (pointSize / 2);

                text = sr.SampleDepthH.ToString("f2");

                if (((int)sr.SampleQuality & 8) != 0)
                {
                    text = "<" + text;
                }

                WindowsAPI.GDI.SetTextColor(hdc, color);

                WindowsAPI.GDI.DrawText(hdc, text, StringStream.GetByteCount(text), ref rect, 292);

                WindowsAPI.GDI.SelectObject(hdc, oldFont);

                WindowsAPI.GDI.DeleteObject(newFont);
            }

            // Bit 4 adds a filled triangle whose tip is the point and whose base lies to the left;
            // with pointSize 10 its corners are pt, (x-6,y-5) and (x-6,y+5), and the repeated pt
            // closes the polygon.
            if (((int)sr.SampleQuality & 4) != 0)
            {
                newBrush = WindowsAPI.GDI.CreateSolidBrush(color);

                oldBrush = WindowsAPI.GDI.SelectObject(hdc, newBrush);

                System.Drawing.Point[] pts = new System.Drawing.Point[]{pt, new System.Drawing.Point(pt.X - pointSize * 3 / 5, pt.Y - pointSize / 2),
            new System.Drawing.Point(pt.X - pointSize * 3 / 5, pt.Y + pointSize / 2), pt
          };

                WindowsAPI.GDI.Polygon(hdc, pts, pts.Length);

                WindowsAPI.GDI.SelectObject(hdc, oldBrush);

                WindowsAPI.GDI.DeleteObject(newBrush);
            }
        }

        /// <summary>
        /// 绘制编号信息
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="pt"></param>
        /// <param name="color"></param>
        /// <param name="sr"></param>
        private void DrawMarkNumber(IntPtr hdc, System.Drawing.Point pt, int color, SingleRecord sr)
        {
            RecordDisplay displayParams = default(RecordDisplay);
            int newFont = 0, oldFont = 0, pointSize = 0;

            //绘制编号信息
            WindowsAPI.RECT textRect;
            string numberString = null;
            int oldColor = 0;
            int oldBrush = 0;
            int dispw = 0, disph = 0;

            displayParams = this.currentDisplay;

            // Returns early unless mark points and codes are both shown and bit 4 is set; the DC's
            // text color is saved here and restored at the end.
            if ((displayParams.ShowMarkPoint == false)) return;

            if (((int)sr.SampleQuality & 4) == 0) return;

            if ((displayParams.ShowCode == false)) return;

            oldColor = WindowsAPI.GDI.SetTextColor(hdc, color);

            pointSize = this.drawPointSize;

            // The font height follows the point size, clamped to 12..24.
            if (pointSize < 12) pointSize = 12;
            else if (pointSize > 24) pointSize = 24;

            newFont = WindowsAPI.GDI.CreateFont(pointSize, 0, "Arial");

            oldFont = WindowsAPI.GDI.SelectObject(hdc, newFont);

            oldBrush = WindowsAPI.GDI.SelectObject(hdc, WindowsAPI.GDI.GetStockObject(NullBrush));

            textRect = default(WindowsAPI.RECT);

            numberString = sr.MarkNumber.ToString();

            //计算编号的范围将编号居中绘制
            WindowsAPI.GDI.DrawText(hdc, numberString, StringStream.GetByteCount(numberString), ref textRect, 1312);

            // The first DrawText call fills textRect with the label's extent; the box is then
            // widened 2 px on each side and placed below the symbol. E.g. a 20×14 label at
            // (200,100) with drawPointSize 8 gives Left 188, Right 212, Top 108, Bottom 126.
            dispw = textRect.Right - textRect.Left;

            disph = textRect.Bottom - textRect.Top;

            textRect.Left = pt.X - dispw / 2 - 2;

            textRect.Right = pt.X + dispw / 2 + 2;

            textRect.Top = pt.Y + drawPointSize;

            textRect.Bottom = pt.Y + drawPointSize + disph + 4;

            //绘制编号
            WindowsAPI.GDI.DrawText(hdc, numberString, StringStream.GetByteCount(numberString), ref textRect, 293);

            // The brush and font are restored before the created font is deleted, so the font is
            // no longer selected when it is freed.
            WindowsAPI.GDI.SelectObject(hdc, oldBrush);

            WindowsAPI.GDI.SelectObject(hdc, oldFont);

            WindowsAPI.GDI.DeleteObject(newFont);

            WindowsAPI.GDI.SetTextColor(hdc, oldColor); //设置为原来的颜色
        }

        /// <summary>
        /// 绘制测线名称
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="pt"></param>
        /// <param name="color"></param>
        /// <param name="lineName"></param>
        private void DrawLineName(IntPtr hdc,
                                    System.Drawing.Point pt,
                                    int color,
                                    String lineName)
        {
            WindowsAPI.RECT textRect;
            int newTextFont = 0;
            int oldTextFont = 0;
            int oldColor = 0;
            int oldMode = 0;
            int pointSize = 1;
            int pointDisItemW = 0;
            int pointDisItemH = 0;

            // Uses the same measure-then-center steps as DrawMarkNumber, but the font is clamped
            // to 13..24 and the box starts at the point itself rather than below the symbol.
            oldColor = WindowsAPI.GDI.SetTextColor(hdc, color);

            oldMode = WindowsAPI.GDI.SetBkMode(hdc, 0);

            pointSize = drawPointSize;

            if (pointSize < 13) pointSize = 13;
            else if (pointSize > 24) pointSize = 24;

            newTextFont = WindowsAPI.GDI.CreateFont(pointSize, 0, "Arial");

            oldTextFont = WindowsAPI.GDI.SelectObject(hdc, newTextFont);

            //设置名称绘制区
            {
                textRect = default(WindowsAPI.RECT);

                WindowsAPI.GDI.DrawText(hdc, lineName, StringStream.GetByteCount(lineName), ref textRect, 1312);

                pointDisItemW = textRect.Right - textRect.Left;

                pointDisItemH = textRect.Bottom - textRect.Top;

                textRect.Left = pt.X - pointDisItemW / 2 - 2;

                textRect.Right = pt.X + pointDisItemW / 2 + 2;

                textRect.Top = pt.Y;

                textRect.Bottom = (pt.Y + pointDisItemH + 4);
            }

            WindowsAPI.GDI.DrawText(hdc, lineName, StringStream.GetByteCount(lineName), ref textRect, 293);

            WindowsAPI.GDI.SelectObject(hdc, oldMode);

            WindowsAPI.GDI.SelectObject(hdc, oldTextFont);

            WindowsAPI.GDI.DeleteObject(newTextFont);

            WindowsAPI.GDI.SetTextColor(hdc, oldColor);
        }

        /// <summary>
        /// 绘制轨迹线
        /// </summary>
        private void DrawTrackLine(IntPtr hdc, System.Drawing.Point pt1, System.Drawing.Point pt2, int color)
        {
            // Draws with whatever pen is selected in the DC, so it must be called while DrawRecord
            // has its per-record pen selected. When IsShowLine is off, no segment is drawn, but
            // callers still advance their vertices.
            if (HCollector.DataSturct.TalsaTecSys.CurrentDisplayConfig.IsShowLine)
            {
                WindowsAPI.GDI.MoveTo(hdc, pt1.X, pt1.Y);

                WindowsAPI.GDI.LineTo(hdc, pt2.X, pt2.Y);
            }
        }

        /// <summary>
        /// 绘制测线
        /// </summary>
        /// <param name="drawLayer"></param>
        /// <param name="coord"></param>
        private void DrawRecords(ChartLayer drawLayer,
                                      CoordinateLayer coord)
        {
            // The clip area is the target layer's full size, so records are tested against the
            // off-screen layer rather than this one.
            System.Drawing.Rectangle clipRect = new System.Drawing.Rectangle(System.Drawing.Point.Empty, drawLayer.LayerSize);

            int i = 0;

            SurveyLine line = null;

            // Any exception ends the pass for all remaining lines without reaching DrawMap, which
            // then publishes what had been drawn so far.
            try
            {
                SurveyLine[] surveyLines = this.surveyLineManager.SurveyLines;

                int lineSize, cellSize, j, cellsCount;

                SingleRecord[] cellRecords = null;

                //遍历每条测线
                for (i = surveyLines.Length - 1; i >= 0; i--)
                {
                    // Lines are visited from last to first. restartDrawLayer, set by Invalidate,
                    // is checked before each line and each cell so a stale pass stops quickly.
                    if (this.restartDrawLayer) return;

                    line = surveyLines[i];

                    // cellCount counts the cells drawn for this line and is read by DrawRecord's
                    // line-name rule; it is reset even for lines that are skipped below.
                    this.cellCount = 0;

                    if ((line.bShow == false)) continue;

                    if (line.CellsCount == 0) continue;

                    lineSize = 0;

                    // Lines whose display area is entirely off-screen are skipped; otherwise
                    // lineSize receives the on-screen diagonal computed by Contain.
                    if (!Contain(line.ShowRect, ref lineSize)) continue;

                    // When the whole line spans less than drawPointSpace on screen, cellsCount
                    // becomes 1 and the loop below runs only for cell 0.
                    cellsCount = line.CellsCount;  //获得单元数量

                    //测线跨度小于记录点间距时只绘制一个单元
                    if (lineSize < this.drawPointSpace) cellsCount = 1;

                    //遍历每个单元
                    for (j = cellsCount - 1; j >= 0; j--)
                    {
                        if (this.restartDrawLayer) return;

                        RecordPointsCell cell = line[j];

                        if (cell.Count == 0) continue;

                        cellSize = 0;

                        if (!Contain(cell.ShowRect, ref cellSize)) continue;

                        // A cell smaller than drawPointSpace is reduced to its first and last
                        // record; e.g. with drawPointSpace 8, a cell 6 px across draws two
                        // records, joined by one track segment.
                        if (cellSize < this.drawPointSpace)
                        {
                            cellRecords = new SingleRecord[] { cell[0], cell[(cell.Count - 1)] };
                        }
                        else
                        {
                            cellRecords = cell.Records;
                        }

                        this.cellCount += 1;

                        if (this.DrawRecord(drawLayer, cellRecords, clipRect, coord, line.LineName))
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
        /// 筛选记录值
        /// </summary>
        public SelectRecordValue Select(System.Drawing.Point pt)
        {
            // Checks registered records in insertion order and returns the first whose screen
            // position lies within 9 px of pt on both axes (a square, not a circle), or null when
            // none does. Positions are reprojected with the current coordLayer view, not the view
            // they were drawn with.
            lock (this.displayRecordsLock)
            {
                foreach (SelectRecordValue srv in this.displayRecords)
                {
                    SingleRecord record = srv.Record;

                    System.Drawing.Point pt1 = this.coordLayer.CoordToScreen(new PointXY(record.SampleB, record.SampleL));

                    if (Math.Abs(pt1.X - pt.X) < 10)
                    {
                        if (Math.Abs(pt1.Y - pt.Y) < 10)
                        {
                            return srv;
                        }
                    }
                }
            }

            return null;
        }
    }
}
