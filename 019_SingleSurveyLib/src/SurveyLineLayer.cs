/*
 * Draws sounding records of survey lines onto a chart layer: track lines, mark symbols, mark
 * numbers, line names and a depth gradient legend. DrawBufferRecords adds each new buffered batch
 * straight onto the visible layer, re-including the last record already drawn so the track stays
 * continuous. Invalidate recomputes point size and spacing, reprojects the last full redraw, draws
 * the buffer and legend, then starts the DrawMap thread or flags a running one to loop again or
 * abandon its pass. DrawMap renders all visible lines through DrawRecords into redrawMegerLayer,
 * keeps a copy in redrawChartMap for later reprojection, and converts the result onto this layer.
 * DrawRecord is the shared renderer and also fills displayRecords, which Select searches for hit
 * testing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;
using Collector;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using SCollector.FunctionClass;
using SurveyLib;
using WindowsAPI;

namespace SingleSurveyLib
{
    /// \~chinese
    /// <summary>测线图层</summary>
    /// \~english
    /// <summary>The Survey line layer.</summary>
    public partial class SurveyLineLayer : ChartLayer
    {
        /// \~chinese
        /// <summary>用于显示的参数</summary>
        /// \~english
        /// <summary>The current display parameter.</summary>
        public RecordDisplay CurrentDisplayParams
        {
            get { return currentDisplay; }
            set
            {
                // Stored without redrawing. Point size and spacing derived from it change only at
                // the next Invalidate, while colors and mark options are read from it on every
                // draw.
                currentDisplay = value;
            }
        }
        /// \~chinese
        /// <summary>获取图层名</summary>
        /// \~english
        /// <summary>Gets the layer name.</summary>
        public override string LayerName
        {
            get { return Properties.Resources.StrSurveyLineLayer; }
        }
        void surveyLineManager_AfterAddSurveyLine(object sender, SurveyLine line)
        {

            // Clears the anchor record, so the next buffered batch is drawn without a record from
            // before the line was added at its head.
            lastDrawRecord = null;
        }
        /// <summary>
        /// Projects the four corners of an area rectangle to the screen and clips that polygon to
        /// the layer bounds. More than two remaining vertices means the rectangle is at least
        /// partly visible. size is then the distance between the first and third vertices, which is
        /// the NE to SW diagonal when nothing was clipped.
        /// </summary>
        bool Contain(AreaRect rect, ref int size)
        {
            Point[] pts;
            pts = new Point[5];
            coordLayer.CoordToScreen(rect.ToNorth, rect.ToEast, ref pts[0]);
            coordLayer.CoordToScreen(rect.ToNorth, rect.ToWest, ref pts[1]);
            coordLayer.CoordToScreen(rect.ToSouth, rect.ToWest, ref pts[2]);
            coordLayer.CoordToScreen(rect.ToSouth, rect.ToEast, ref pts[3]);
            // Repeats the first corner so the ring is closed before clipping.
            pts[4] = pts[0];

            // pts is passed by ref and its Length is tested afterwards, so the clipper's resulting
            // array decides visibility.
            AreaClip.ClipPolygon(ref pts, new Rectangle(new Point(0, 0), LayerSize));
            if (pts.Length > 2)
            {
                int xV = pts[0].X - pts[2].X;
                int yV = pts[0].Y - pts[2].Y;

                // For example, a vertex 30 px right of and 40 px above the third one gives
                // sqrt(900 + 1600) = 50.
                size = (int)Math.Sqrt(xV * xV + yV * yV);
                return true;
            }
            return false;
        }

        /// \~chinese
        /// <summary>
        /// 绘制缓存的测线记录
        /// </summary>
        /// \~english
        /// <summary>Draws the records from buffer.</summary>
        public void DrawBufferRecords()
        {
            // Incremental path: draws only the records collected since the last flush, on top of
            // what the layer already shows.
            Rectangle clip;
            List<SingleRecord> drawRecords;
            // Kept in lastRecords so that DrawMap can overlay the same batch after a full redraw.
            lastRecords = surveyLineManager.GetBuffer();
            clip = new Rectangle(new Point(0, 0), LayerSize);
            drawRecords = new List<SingleRecord>();
            if (lastDrawRecord != null)
                drawRecords.Add(lastDrawRecord);
            drawRecords.AddRange(lastRecords);//上次绘制的最后一个点可能有变化，因此添加上次最后的点和这次一起绘制
            // The lock is needed because the DrawMap thread clears and rewrites this layer's
            // device context.
            lock (LayerDCLock)
            {
                if (DrawRecord(this, drawRecords.ToArray(), clip, coordLayer, surveyLineManager.CurrentLineName))
                    IsNull = false;
            }
            // Only a non-empty batch moves the anchor. An empty batch keeps the previous last
            // record for the next call.
            if (lastRecords.Length != 0)
                lastDrawRecord = lastRecords[lastRecords.Length - 1];
            // The buffer is flushed only after its records were drawn and stored in lastRecords.
            surveyLineManager.FlushBuffer();
        }
        /// \~chinese
        /// <summary>无效化图层</summary>
        /// <remarks>无效化图层会使图层重新绘制</remarks>
        /// \~english
        /// <summary>Invalidate the instance.</summary>
        /// <remarks>After calling it the layer will be redrawn.</remarks>
        public override void Invalidate()
        {
            // Point size is the display's RectSize converted to screen pixels and clamped to
            // 0..100. For example, 140 px becomes 100 and a negative length becomes 0.
            int newDrawPointSpace;
            newDrawPointSpace = (int)coordLayer.GetScreenLength(currentDisplay.RectSize);
            if (newDrawPointSpace < 0)
                newDrawPointSpace = 0;
            if (newDrawPointSpace > 100)
                newDrawPointSpace = 100;
            drawPointSize = newDrawPointSpace;
            // Spacing is ShowSpace in pixels, at least 5 and never below the point size. For
            // example, ShowSpace of 3 px with a point size of 8 gives 8. DrawRecords compares line
            // and cell sizes against this value.
            newDrawPointSpace = (int)coordLayer.GetScreenLength(currentDisplay.ShowSpace);
            if (newDrawPointSpace < 5)
                newDrawPointSpace = 5;
            if (newDrawPointSpace < drawPointSize)
                newDrawPointSpace = drawPointSize;
            drawPointSpace = newDrawPointSpace;
            lock (displayRecordsLock)
            {
                // Screen positions are about to change, so the hit-test list is emptied.
                // DrawRecord refills it as records are redrawn.
                displayRecords.Clear();
            }
            lock (LayerDCLock)
            {
                // Lock order here is LayerDCLock, then redrawChartMap.LayerDCLock. DrawMap never
                // holds both at once.
                base.Invalidate();
                // Once a full redraw exists, its image is converted from the coordinates it was
                // drawn in to this layer's current ones. The view then shows content at once while
                // the thread redraws.
                if (redrawChartMapFlag)
                    lock (redrawChartMap.LayerDCLock)
                        CoordinateLayer.LayerCoordinateConvert(coordLayer, this, redrawChartMap, redrawChartMap);
                // DrawBufferRecords takes LayerDCLock again. Monitor locks are reentrant on the
                // same thread, so this nesting does not block.
                DrawBufferRecords();
                // The legend is drawn last so it sits above the records.
                if (DrawGradient(LayerDC)) IsNull = false;
            }
            // While a pass runs, no second thread is started. updateDrawLayer makes DrawMap loop
            // once more. restartDrawLayer makes DrawRecords return early, and it is set only
            // outside follow mode when the stored map's scale differs from the current one.
            if (processStatus != ProcessStatus.Stoped)
            {
                if (!FollowMode && redrawChartMapFlag && redrawChartMap.CurrentScale != coordLayer.CurrentScale)
                    restartDrawLayer = true;
                updateDrawLayer = true;
                return;
            }
            // processStatus is set to Running before Start, so an Invalidate arriving before
            // DrawMap begins takes the flag path instead of starting another thread.
            drawThread = new Thread(DrawMap);
            restartDrawLayer = false;
            // Copying the cultures makes number formatting in labels drawn by the thread match the
            // UI thread.
            drawThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            drawThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            processStatus = ProcessStatus.Running;
            // A background thread does not keep the process alive on exit.
            drawThread.IsBackground = true;

            drawThread.Start();
        }

        bool DrawGradient(IntPtr hdc)
        {
            // Only gradient mode draws a legend. A true result lets callers mark the layer as not
            // empty.
            if (currentDisplay.ColorMode == RecordColorMode.Gradient)
            {
                double min;
                double max;
                double step;
                Rectangle rect;
                PointF[] pts;
                Color[] colors;
                Graphics g;
                double[] temp;
                min = currentDisplay.MinDepth;
                max = currentDisplay.MaxDepth;
                // Five depth stops at the quarters of the range. For example, min 0 and max 20
                // give 0, 5, 10, 15 and 20.
                step = max - min;
                temp = new double[] {
                                        min, 
                                        min +step/4, 
                                        min +step/2, 
                                        min +step*3/4, 
                                        min + step
                                    };
                // Colors come from the same ConvertTools.GetDepthColor that GetPointColor uses in
                // gradient mode, so the legend matches the records.
                colors = new Color[] { 
                                          ConvertTools.GetDepthColor(temp[0], min, max)
                                        , ConvertTools.GetDepthColor(temp[1],min,max)
                                        , ConvertTools.GetDepthColor(temp[2], min, max)
                                        , ConvertTools.GetDepthColor(temp[3], min, max)
                                        , ConvertTools.GetDepthColor(temp[4], min, max)
                };
                // The bar is 10 px wide at x 10, starting at y 125 and ending 75 px above the
                // layer bottom. A 600 px high layer gives a 400 px bar from 125 to 525.
                rect = new Rectangle(10, 125, 10, LayerSize.Height - 200);
                // Stop positions split the bar at the same quarters as the depths. With the 400 px
                // bar they fall every 100 px.
                pts = new PointF[] {
                    new PointF(rect.X, rect.Y),
                    new PointF(rect.X, rect.Y + rect.Height / 4f),
                    new PointF(rect.X, rect.Y + rect.Height / 2f),
                    new PointF(rect.X, rect.Y + rect.Height * 3 / 4f),
                    new PointF(rect.X, rect.Y + rect.Height),
                };

                // The Graphics wraps the layer's device context and is disposed by the using
                // block.
                g = Graphics.FromHdc(hdc);
                using (g)
                {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.SmoothingMode = SmoothingMode.HighQuality;
                    g.CompositingQuality = CompositingQuality.HighQuality;
                    using (Pen borderPen = new Pen(HiMaxSys.themestyle.Text_forecolor, 2))
                    using (Font font = new Font(Properties.Resources.Font_S, 10f))
                    {
                        StringFormat stf = new StringFormat();
                        stf.LineAlignment = StringAlignment.Center;
                        using (Brush brush = new SolidBrush(HiMaxSys.themestyle.Text_forecolor))
                        {
                            // Four segments, each filled with a linear gradient between two
                            // neighbouring stop colors, plus a 5 px tick and the depth label at
                            // its top edge. The gradient starts one pixel above the segment.
                            for (int i = 0; i < 4; i++)
                            {
                                RectangleF rt = new RectangleF(pts[i].X, pts[i].Y, rect.Width, pts[i + 1].Y - pts[i].Y);
                                using (LinearGradientBrush lBrush = new LinearGradientBrush(new PointF(pts[i].X, pts[i].Y - 1), pts[i + 1], colors[i], colors[i + 1]))
                                    g.FillRectangle(lBrush, rt);
                                g.DrawLine(borderPen, pts[i].X + rect.Width, pts[i].Y + 1, pts[i].X + rect.Width + 5, pts[i].Y + 1);
                                string txt = temp[i].ToString(Properties.Resources.StrF);
                                // The first label gets the StrLess prefix, marking depths at or
                                // below the minimum.
                                if (i == 0)
                                {
                                    txt = Properties.Resources.StrLess + txt;
                                }
                                g.DrawString(txt, font, brush, pts[i].X + rect.Width + 5, pts[i].Y + 1, stf);

                            }
                            // The bottom tick is drawn one pixel inside the bar end, and its label
                            // gets the StrGreater prefix for depths beyond the maximum.
                            g.DrawLine(borderPen, pts[4].X + rect.Width, pts[4].Y - 1, pts[4].X + rect.Width + 5, pts[4].Y - 1);
                            g.DrawString(Properties.Resources.StrGreater + temp[4].ToString(Properties.Resources.StrF), font, brush, pts[4].X + rect.Width + 5, pts[4].Y + 1, stf);
                        }
                    }
                }
                return true;
            }
            return false;
        }
        #region IDisposable 成员

        /// \~chinese
        /// <summary>
        /// 释放由SurveyLineLayer类使用的所有资源
        /// 绘制线程以及资源将被撤销
        /// </summary>
        /// \~english
        /// <summary>Releases all resources used by the SurveyLineLayer.</summary>
        public override void Dispose()
        {
            // The redraw thread writes into redrawMegerLayer and redrawChartMap, so it is stopped
            // before those layers are disposed.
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

        #endregion
        void DrawMap()
        {
            // Thread body. Each pass redraws every visible line off screen, then replaces the
            // visible layer's contents. It repeats while Invalidate has requested another pass.
            Rectangle clip;
            List<SingleRecord> drawRecords;
            processStatus = ProcessStatus.Running;
            do
            {
                // Flags are cleared at the start of the pass, so an Invalidate during this pass
                // sets them again and forces a new one.
                restartDrawLayer = false;
                updateDrawLayer = false;
                // The off-screen layer captures the view's scale, angle and origin. Later
                // conversion maps from these values to whatever the view is when the pass ends.
                redrawMegerLayer.MinScale = coordLayer.MinScale;
                redrawMegerLayer.CurrentAngle = coordLayer.CurrentAngle;
                redrawMegerLayer.CurrentScale = coordLayer.CurrentScale;
                redrawMegerLayer.CurrentOrgPt = coordLayer.CurrentOrgPt;
                if (redrawMegerLayer.LayerSize != LayerSize)
                    redrawMegerLayer.Resize(LayerSize);
                else
                    redrawMegerLayer.Clear();
                // If an Invalidate arrived during setup, the pass restarts. The do-while condition
                // is true in that case.
                if (updateDrawLayer)
                    continue;
                // redrawMegerLayer is both the drawing target and the coordinate converter, so
                // records land in the captured view.
                DrawRecords(redrawMegerLayer, redrawMegerLayer);
                // The copy is made under redrawChartMap's lock because Invalidate reads that
                // layer. Its coordinates are stored with it, and redrawChartMapFlag lets
                // Invalidate reproject it from now on.
                lock (redrawChartMap.LayerDCLock)
                {
                    if (redrawChartMap.LayerSize != LayerSize)
                        redrawChartMap.Resize(LayerSize);
                    redrawMegerLayer.CopyTo(redrawChartMap.LayerDC, new Point(0, 0), false);
                    if (!redrawMegerLayer.IsNull)
                        redrawChartMap.IsNull = false;
                    redrawChartMap.MinScale = redrawMegerLayer.MinScale;
                    redrawChartMap.CurrentAngle = redrawMegerLayer.CurrentAngle;
                    redrawChartMap.CurrentOrgPt = redrawMegerLayer.CurrentOrgPt;
                    redrawChartMap.CurrentScale = redrawMegerLayer.CurrentScale;
                    redrawChartMapFlag = true;
                }
                // The latest buffered batch, with its anchor, is drawn after the copy. It reaches
                // this layer but not redrawChartMap.
                if (lastRecords != null)
                {
                    clip = new Rectangle(new Point(0, 0), LayerSize);
                    drawRecords = new List<SingleRecord>();
                    if (lastDrawRecord != null)
                        drawRecords.Add(lastDrawRecord);
                    drawRecords.AddRange(lastRecords);//上次绘制的最后一个点可能有变化，因此添加上次最后的点和这次一起绘制
                    if (DrawRecord(redrawMegerLayer, drawRecords.ToArray(), clip, redrawMegerLayer, surveyLineManager.CurrentLineName))
                        redrawMegerLayer.IsNull = false;
                }
                // The visible layer is cleared and refilled from the off-screen image, converted
                // to coordLayer's current view. The view may have changed during the pass.
                lock (LayerDCLock)
                {
                    Clear();
                    CoordinateLayer.LayerCoordinateConvert(coordLayer, this, redrawMegerLayer, redrawMegerLayer);
                    if (DrawGradient(LayerDC)) IsNull = false;
                }
                // The layer is pushed to the screen after each pass, so the user sees intermediate
                // results even if another pass follows.
                UpdateToScreen();
            } while (updateDrawLayer);
            // Marks the thread finished, so the next Invalidate starts a new one.
            processStatus = ProcessStatus.Stoped;
        }
        /// \~chinese
        /// <summary>
        /// 绘制测线记录
        /// </summary>
        /// <param name="drawLayer">The draw layer.</param>
        /// <param name="records"> records</param>
        /// <param name="clipRect">clipping rectangle</param>
        /// <param name="coord">coord</param>
        /// <param name="lineName">survey line name</param>
        /// <returns>Returns <c> true </c> if a track or mark point was drawn; otherwise, false.</returns>
        /// \~english
        /// <summary>
        /// Draw record.
        /// </summary>
        /// <param name="drawLayer">The draw layer.</param>
        /// <param name="records"> records</param>
        /// <param name="clipRect">clipping rectangle</param>
        /// <param name="coord">coord</param>
        /// <param name="lineName">survey line name</param>
        /// <returns>Returns <c> true </c> if a track or mark point was drawn; otherwise, false.</returns>
        bool DrawRecord(ChartLayer drawLayer, SingleRecord[] records, Rectangle clipRect, CoordinateLayer coord, string lineName)
        {
            // Draws one batch of records in order. Records flagged as turn water or mark form a
            // polyline of track vertices. Marks also get a symbol and number, selected records get
            // the line name, and every on-screen record becomes selectable. lastPoint holds the
            // previous relevant screen point, with (0,0) meaning none yet.
            IntPtr dc;
            bool isDraw;
            int depthPointSpace;
            dc = drawLayer.LayerDC;
            // Minimum movement, in pixels on either axis, before a new track vertex is drawn. It
            // is 0 for the line being recorded and 5 for others. From (100,100) to (103,104), the
            // current line draws a segment and other lines skip it.
            depthPointSpace = 5;
            if (lineName == surveyLineManager.CurrentLineName)
                depthPointSpace = 0;
            isDraw = false;
            List<Point> lastTrackPt = new List<Point>();
            Point lastPoint = new Point();
            using (Graphics dc2 = Graphics.FromHdc(dc))
            {
                dc2.SmoothingMode = SmoothingMode.AntiAlias;
                dc2.SmoothingMode = SmoothingMode.HighQuality;
                dc2.CompositingQuality = CompositingQuality.HighQuality;
                lock (drawLayer.LayerDCLock)
                {
                    for (int i = 0; i < records.Length; i++)
                    {
                        SingleRecord sr = records[i];//获取记录
                        Point pt = coord.CoordToScreen(new PointXY(sr.SampleB, sr.SampleL));//坐标转换为屏幕坐标
                        // An off-screen record draws at most a segment out to it from an on-screen
                        // previous point. That keeps the track running to the edge. The record
                        // gets no symbol or label and is not added to the selection list.
                        if (!clipRect.Contains(pt))//不在绘图区域之内
                        {
                            if (clipRect.Contains(lastPoint))//但是原始点在绘图区域以内
                            {
                                Point pt1 = lastPoint;
                                // The (0,0) check is needed because the clip rectangle starts at
                                // the origin and therefore contains the default point.
                                if (pt1 != new Point() && lastTrackPt.Count != 0)
                                {
                                    Pen pcolor;
                                    pcolor = new Pen(GetPointColor(sr), 1);
                                    dc2.DrawLine(pcolor, lastPoint, pt);
                                    pcolor.Dispose();
                                }
                            }
                            lastPoint = pt;
                            continue;
                        }
                        // A GDI pen in the record's color is selected into the device context for
                        // DrawTrackLine and the ellipse outlines. The old pen and background mode
                        // are restored at the end of the record.
                        Color colorPen = GetPointColor(sr);
                        int color = GDI.RGB(colorPen.R, colorPen.G, colorPen.B);
                        int hPen = GDI.CreatePen(0, 1, color);
                        int oldPen = GDI.SelectObject(dc, hPen);
                        int oldBkMod = GDI.SetBkMode(dc, 1);
                        // IsTurnWater must match all of its bits, while IsMark needs any of its
                        // bits.
                        if ((sr.SampleQuality & SampleQuality.IsTurnWater) == SampleQuality.IsTurnWater ||
                            (sr.SampleQuality & SampleQuality.IsMark) != 0)
                        {
                            // The first track vertex of the batch connects back to lastPoint
                            // unless it is the first record. In incremental drawing this joins the
                            // new batch to the anchor record.
                            if (lastTrackPt.Count == 0)
                            {
                                isDraw = true;
                                lastTrackPt.Add(pt);
                                if (i != 0)
                                {
                                    Point pt1 = lastPoint;
                                    if (pt1 != new Point())
                                    {
                                        DrawTrackLine(dc, lastPoint, pt, color);
                                    }
                                }
                            }
                            else
                            {
                                Point lastTrack = lastTrackPt[(lastTrackPt.Count - 1)];
                                int pixelXX;
                                int pixelXY;
                                pixelXX = pt.X;
                                pixelXY = lastTrack.X;
                                int pixelYX;
                                int pixelYY;
                                pixelYX = pt.Y;
                                pixelYY = lastTrack.Y;
                                // Points too close to the last drawn vertex are skipped, but
                                // lastPoint still advances below.
                                if (Math.Abs(pixelXX - pixelXY) > depthPointSpace || Math.Abs(pixelYX - pixelYY) > depthPointSpace)
                                {
                                    DrawTrackLine(dc, lastTrack, pt, color);
                                    lastTrackPt.Add(pt);
                                }
                            }
                            lastPoint = pt;
                        }
                        #region 点
                        // DrawMarkPoint and DrawMarkNumber also check ShowMarkPoint, so only marks
                        // with that option on are drawn.
                        if ((sr.SampleQuality & SampleQuality.IsMark) != 0)
                        {
                            isDraw = true;


                            DrawMarkPoint(dc, pt, color, sr);
                            DrawMarkNumber(dc, pt, color, sr);
                        }
                        #endregion

                        GDI.SelectObject(dc, oldPen);
                        GDI.DeleteObject(hPen);
                        GDI.SetBkMode(dc, oldBkMod);
                        // For the line being recorded, the name goes at mark number 1. It also
                        // goes at surveyLineManager.MarkNumber when Tag is true.
                        if (surveyLineManager.CurrentLineName == lineName)
                        {
                            if ((bool)Tag)
                            {

                                if (records[i].MarkNumber == 1 ||
                                    records[i].MarkNumber == surveyLineManager.MarkNumber)
                                {
                                    DrawLineName(dc, pt, ColorTranslator.ToWin32(HiMaxSys.themestyle.Text_forecolor), lineName);
                                }
                            }
                            else
                            {
                                if (records[i].MarkNumber == 1)
                                {
                                    DrawLineName(dc, pt, ColorTranslator.ToWin32(HiMaxSys.themestyle.Text_forecolor), lineName);
                                }
                            }
                        }
                        else
                        {
                            // cellCount is reset per line in DrawRecords and counted up before
                            // each call. Cells are visited from the last, so a count of 1 means
                            // this batch is the highest visible cell and its final record gets the
                            // name.
                            if (records[i].MarkNumber == 1 || /*只有一个测线的时候绘制末端的线名*/1 == cellCount && i == records.Length - 1)
                            {
                                DrawLineName(dc, pt, ColorTranslator.ToWin32(HiMaxSys.themestyle.Text_forecolor), lineName);
                            }
                        }
                        // Every on-screen record is added under its line name, which is what
                        // Select searches.
                        lock (displayRecordsLock)
                            displayRecords.Add(new SelectRecordValue(lineName, sr));
                    }
                }
                dc2.Dispose();
            }
            return isDraw;
        }
        /// \~chinese
        /// <summary>
        /// 获取点的颜色
        /// </summary>
        /// <param name="sr">被查询的测量点</param>
        /// <returns>颜色</returns>
        /// \~english
        /// <summary>Gets the color of the point.</summary>
        /// <returns>The point color.</returns>
        Color GetPointColor(SingleRecord sr)
        {
            //获取记录绘制颜色
            RecordDisplay rcd;
            // Blue is the fallback whenever the mode's data does not yield a color.
            Color color;
            RecordColorMode rcm;
            double depth;
            ColorTable[] colorTempArry;
            int colorIndex;
            ColorTable ct;
            rcd = currentDisplay;
            depth = sr.SampleDepthH;//深度
            color = Color.Blue;
            rcm = rcd.ColorMode;
            if (rcm == RecordColorMode.Single)
            {
                // Single mode uses the first template color if the template has any.
                if (rcd.ColorsTemplate.Length != 0)
                    color = rcd.ColorsTemplate[0];
            }
            else
                if (rcm == RecordColorMode.DepthThen)
            {
                // DepthThen needs at least two template colors. Depths at or below the threshold
                // take the first and deeper ones the second. A NaN depth matches neither branch
                // and stays blue.
                if (rcd.ColorsTemplate.Length >= 2)
                {
                    if (depth <= rcd.DepthThreshold)//小于线门限设置
                        color = rcd.ColorsTemplate[0];//第一种颜色
                    else if (depth > rcd.DepthThreshold)
                        color = rcd.ColorsTemplate[1];//第二种颜色
                }
            }
            else
                    if (rcm == RecordColorMode.ColorTemplate)
            {
                // The first table entry whose half-open range [Min, Max) holds the depth wins.
                // With [0,5) and [5,10), a depth of 5 takes the second entry, and a depth outside
                // all entries stays blue.
                if (rcd.ColorTable != null)
                {
                    colorTempArry = rcd.ColorTable;
                    for (colorIndex = 0; colorIndex < colorTempArry.Length; colorIndex++)
                    {
                        ct = colorTempArry[colorIndex];
                        if (depth >= ct.Min && depth < ct.Max)//为此深度
                        {
                            color = ct.Color;
                            break;
                        }
                    }
                }
            }
            else
                        if (rcm == RecordColorMode.Gradient)
            {
                // Same mapping the gradient legend uses, so record colors line up with the legend
                // labels.
                color = ConvertTools.GetDepthColor(depth, rcd.MinDepth, rcd.MaxDepth);

            }
            return color;
        }
        //用Brush绘制一个大点
        void DrawMarkPoint(IntPtr hdc, Point pt, int color, SingleRecord sr)
        {
            // Draws the mark symbol chosen by the display type, sized by drawPointSize. Any other
            // type draws no symbol.
            RecordDisplay rcd;
            RecordDisplayType rdt;
            rcd = currentDisplay;
            //有效的时候
            if (rcd.ShowMarkPoint)
            {
                if ((sr.SampleQuality & SampleQuality.IsMark) != 0)
                {
                    rdt = rcd.Type;

                    switch (rdt)
                    {
                        case RecordDisplayType.Ellipse:
                            DrawEllipsePoint(hdc, pt, drawPointSize, color);//绘制成椭圆类型

                            break;
                        case RecordDisplayType.Rectangle:
                            DrawRectPoint(hdc, pt, drawPointSize, color);
                            break;
                        case RecordDisplayType.Text:
                            DrawTextPoint(hdc, pt, drawPointSize, color, sr);//绘制成文本类型

                            break;
                    }
                }
            }
        }
        void DrawRectPoint(IntPtr hdc, Point pt, int pointSize, int color)
        {

            // A filled square centred on the point, with each half side pointSize / 2 in integer
            // division. Size 7 gives a 6 px square.
            int oldBrush;
            int hBrush;
            RECT rectAngle;

            if (pointSize != 0)
            {
                hBrush = GDI.CreateSolidBrush(color);
                rectAngle = new RECT();
                rectAngle.Left = pt.X - pointSize / 2;
                rectAngle.Right = pt.X + pointSize / 2;
                rectAngle.Top = pt.Y - pointSize / 2;
                rectAngle.Bottom = pt.Y + pointSize / 2;
                GDI.FillRect(hdc, ref rectAngle, hBrush);
                GDI.DeleteObject(hBrush);
            }
            // Then an outer ellipse of radius pointSize is drawn with stock object 5 selected as
            // brush and with the pen DrawRecord selected. The previous brush is restored
            // afterwards.
            oldBrush = GDI.SelectObject(hdc, GDI.GetStockObject(5));
            GDI.Ellipse(
                               hdc,
                               pt.X - pointSize,
                               pt.Y - pointSize,
                               pt.X + pointSize,
                               pt.Y + pointSize);
            GDI.SelectObject(hdc, oldBrush);
        }
        void DrawEllipsePoint(IntPtr hdc, Point pt, int pointSize, int color)
        {
            // A filled circle of diameter about pointSize, outlined by the selected pen. It is
            // followed by the same outer ring as the rectangle symbol.
            RECT rectAngle;
            int oldBrush;
            int hBrush;
            int orgBrush;
            if (pointSize != 0)
            {
                hBrush = GDI.CreateSolidBrush(color);
                oldBrush = GDI.SelectObject(hdc, hBrush);
                rectAngle = new RECT();
                rectAngle.Left = pt.X - pointSize / 2;
                rectAngle.Right = pt.X + pointSize / 2;
                rectAngle.Top = pt.Y - pointSize / 2;
                rectAngle.Bottom = pt.Y + pointSize / 2;
                GDI.Ellipse(hdc, rectAngle.Left, rectAngle.Top, rectAngle.Right, rectAngle.Bottom);
                GDI.SelectObject(hdc, oldBrush);
                GDI.DeleteObject(hBrush);
            }
            // Drawn even when pointSize is 0, in which case the ellipse collapses onto the point.
            orgBrush = GDI.SelectObject(hdc, GDI.GetStockObject(5));
            GDI.Ellipse(
                hdc,
                pt.X - pointSize,
                pt.Y - pointSize,
                pt.X + pointSize,
                pt.Y + pointSize);
            GDI.SelectObject(hdc, orgBrush);

        }
        //绘制文本模式
        void DrawTextPoint(IntPtr hdc, Point pt, int pointSize, int color, SingleRecord sr)
        {
            int size;
            int oldFont;
            RECT rectAngle;
            int oldBrush;
            int hBrush;
            string depthText;
            int hFont;
            Point[] polygonPts;

            // Valid records show their depth with two decimals. Font height is pointSize clamped
            // to 12..48.
            if ((sr.SampleQuality & SampleQuality.IsValid) != 0)
            {
                //获取字体大小
                size = pointSize;
                if (size < 12)
                    size = 12;
                if (size > 48)
                    size = 48;
                hFont = GDI.CreateFont(size, 0, Properties.Resources.tahoma_);
                oldFont = GDI.SelectObject(hdc, hFont);
                rectAngle = new RECT();
                // The text box starts at the point and extends pointSize to the right, centred
                // vertically. DT_NOCLIP lets longer text run past it.
                rectAngle.Left = pt.X;
                rectAngle.Right = pt.X + pointSize;
                rectAngle.Top = pt.Y - pointSize / 2;
                rectAngle.Bottom = pt.Y + pointSize / 2;
                //获取文本
                depthText = sr.SampleDepthH.ToString("f2");
                // Records that begin a turn line get the StrTurningL prefix before the depth.
                if ((sr.SampleQuality & SampleQuality.IsTurnLineBegin) != 0)
                {
                    depthText = Properties.Resources.StrTurningL + depthText;
                }
                GDI.SetTextColor(hdc, color);
                //绘制深度文本
                GDI.DrawText(hdc, depthText, StringStream.GetByteCount(depthText), ref rectAngle, (int)TextDrawMethod.DT_NOCLIP | (int)TextDrawMethod.DT_VCENTER | (int)TextDrawMethod.DT_SINGLELINE);
                GDI.SelectObject(hdc, oldFont);
                GDI.DeleteObject(hFont);
            }
            // Marks add a filled triangle with its apex at the point and its base to the left.
            // Size 10 puts the base at x minus 6, from y minus 5 to y plus 5.
            if ((sr.SampleQuality & SampleQuality.IsMark) != 0)
            {
                hBrush = GDI.CreateSolidBrush(color);
                oldBrush = GDI.SelectObject(hdc, hBrush);
                polygonPts = new Point[] { pt,
                                                    new Point(pt.X - pointSize * 3 / 5, pt.Y - pointSize / 2),
                                                    new Point(pt.X - pointSize * 3 / 5, pt.Y + pointSize / 2),
                                                    pt};//绘制三角形
                GDI.Polygon(hdc, polygonPts, polygonPts.Length);
                GDI.SelectObject(hdc, oldBrush);
                GDI.DeleteObject(hBrush);
            }
        }
        //绘制标记点的点号
        void DrawMarkNumber(IntPtr hdc, Point pt, int color, SingleRecord sr)
        {
            RecordDisplay rcd;
            int size;
            int oldTextColor;
            int hFont;
            int oldFont;
            int oldBrush;
            RECT textRect;
            string textt;
            int textRectWidth;
            int textRectHeight;
            rcd = currentDisplay;

            // Draws the mark number only when both mark points and codes are enabled. Font height
            // is drawPointSize clamped to 12..24.
            if (rcd.ShowMarkPoint)
            {
                if ((sr.SampleQuality & SampleQuality.IsMark) != 0)
                {
                    //绘制标记点
                    if (rcd.ShowCode)
                    {
                        oldTextColor = GDI.SetTextColor(hdc, color);
                        //获取字体大小
                        size = drawPointSize;
                        if (size < 12)
                            size = 12;
                        if (size > 24)
                            size = 24;
                        hFont = GDI.CreateFont(size, 0, Properties.Resources.tahoma_);
                        oldFont = GDI.SelectObject(hdc, hFont);
                        oldBrush = GDI.SelectObject(hdc, GDI.GetStockObject(5));
                        textRect = new RECT();
                        textt = sr.MarkNumber.ToString();
                        //绘制标记点文本
                        GDI.DrawText(hdc, textt, StringStream.GetByteCount(textt), ref textRect, (int)TextDrawMethod.DT_CALCRECT | (int)TextDrawMethod.DT_NOCLIP | (int)TextDrawMethod.DT_SINGLELINE);
                        textRectWidth = textRect.Right - textRect.Left;
                        textRectHeight = textRect.Bottom - textRect.Top;
                        // The text is centred horizontally with 2 px padding on each side, and
                        // placed drawPointSize below the point with 4 px extra height. A 20 px
                        // wide number spans x minus 12 to x plus 12.
                        textRect.Left = pt.X - textRectWidth / 2 - 2;
                        textRect.Right = pt.X + textRectWidth / 2 + 2;
                        textRect.Top = pt.Y + drawPointSize;
                        textRect.Bottom = pt.Y + drawPointSize + textRectHeight + 4;
                        GDI.DrawText(hdc, textt, StringStream.GetByteCount(textt), ref textRect, (int)TextDrawMethod.DT_CENTER | (int)TextDrawMethod.DT_VCENTER | (int)TextDrawMethod.DT_SINGLELINE | (int)TextDrawMethod.DT_NOCLIP);
                        // Brush, font and text color are restored, and the created font is
                        // deleted, leaving the device context as DrawRecord expects.
                        GDI.SelectObject(hdc, oldBrush);
                        GDI.SelectObject(hdc, oldFont);
                        GDI.DeleteObject(hFont);
                        GDI.SetTextColor(hdc, oldTextColor);
                    }
                }
            }
        }
        /// \~chinese
        /// <summary>
        /// 绘制测线名
        /// </summary>
        /// <param name="hdc">dc</param>
        /// <param name="pt">脚印坐标</param>
        /// <param name="color">测线名颜色</param>
        /// <param name="lineName">测线名</param>
        /// \~english
        /// <summary>
        /// Draws the line name.
        /// </summary>
        /// <param name="hdc">Hdc.</param>
        /// <param name="pt">Footprint.</param>
        /// <param name="color">Color.</param>
        /// <param name="lineName">Survey line name.</param>
        void DrawLineName(IntPtr hdc, Point pt, int color, string lineName)
        {
            int oldTextColor;
            int oldBkMod;
            int size;
            int hFont;
            int oldFont;
            RECT textRect;
            int textRectWidth;
            int textRectHeight;
            // The background mode is switched only while drawing the name. The font height is
            // drawPointSize clamped to 13..24.
            oldTextColor = GDI.SetTextColor(hdc, color);
            oldBkMod = GDI.SetBkMode(hdc, 0);
            //获取字体大小
            size = drawPointSize;
            if (size < 13)
                size = 13;
            if (size > 24)
                size = 24;
            hFont = GDI.CreateFont(size, 0, Properties.Resources.tahoma_);
            oldFont = GDI.SelectObject(hdc, hFont);

            textRect = new RECT();
            // The first call measures the text. The name is then centred horizontally on the point
            // and hangs down from its y position.
            GDI.DrawText(hdc, lineName, StringStream.GetByteCount(lineName), ref textRect, (int)TextDrawMethod.DT_CALCRECT | (int)TextDrawMethod.DT_NOCLIP | (int)TextDrawMethod.DT_SINGLELINE);
            textRectWidth = textRect.Right - textRect.Left;
            textRectHeight = textRect.Bottom - textRect.Top;
            textRect.Left = pt.X - textRectWidth / 2 - 2;
            textRect.Right = pt.X + textRectWidth / 2 + 2;
            textRect.Top = pt.Y;
            textRect.Bottom = pt.Y + textRectHeight + 4;
            GDI.DrawText(hdc, lineName, StringStream.GetByteCount(lineName), ref textRect, (int)TextDrawMethod.DT_CENTER | (int)TextDrawMethod.DT_VCENTER | (int)TextDrawMethod.DT_SINGLELINE | (int)TextDrawMethod.DT_NOCLIP);
            GDI.SetBkMode(hdc, oldBkMod);
            GDI.SelectObject(hdc, oldFont);
            GDI.DeleteObject(hFont);
            GDI.SetTextColor(hdc, oldTextColor);
        }
        /// \~chinese
        /// <summary>
        /// 绘制连接各个点的轨迹线
        /// </summary>
        /// <param name="hdc">绘制线所用设备句柄</param>
        /// <param name="pt1">线段其中一端的坐标</param>
        /// <param name="pt2">线段另外一端的坐标</param>
        /// <param name="color">线段颜色</param>
        /// \~english
        /// <summary>Draw a line which connecting the pts.</summary>
        /// <param name="hdc">Draw line use dc</param>
        /// <param name="pt1">One point</param>
        /// <param name="pt2">The other one point</param>
        /// <param name="color">The color of the line</param>
        void DrawTrackLine(IntPtr hdc, Point pt1, Point pt2, int color)
        {
            // Uses whatever pen is selected in hdc, which inside DrawRecord is the record's color.
            // The global IsShowLine can hide all tracks while marks are still drawn.
            if (HiMaxSys.CurrentDisplayConfig.IsShowLine)
            {
                GDI.MoveTo(hdc, pt1.X, pt1.Y);
                GDI.LineTo(hdc, pt2.X, pt2.Y);
            }
        }


        /// \~chinese
        /// <summary>
        /// 绘制测量记录
        /// 根据当前可见范围搜索可见的测线单元进行绘制
        /// </summary>
        /// <param name="drawLayer">绘制在此图层上</param>
        /// <param name="coord">坐标转换器</param>
        /// \~english
        /// <summary>Draws the records of the visible cells of every shown survey line.</summary>
        /// <param name="drawLayer"> Draws on drawLayer.</param>
        /// <param name="coord">Coord</param>
        void DrawRecords(ChartLayer drawLayer, CoordinateLayer coord)
        {
            // Walks lines and their cells from last to first. It skips hidden, empty or off-screen
            // ones and reduces detail for anything smaller on screen than drawPointSpace.
            Rectangle clipRect;
            SurveyLine surveyLine;
            int cellIndex;
            int cellsCount;
            int lineSize;
            int cellSize;
            int i;
            RecordPointsCell rpc;
            SingleRecord[] srs;
            clipRect = new Rectangle(new Point(0, 0), drawLayer.LayerSize);

            try
            {
                SurveyLine[] surveyLines;
                surveyLines = surveyLineManager.SurveyLines;
                for (i = surveyLines.Length - 1; i >= 0; i--)
                {
                    // restartDrawLayer is checked before every line and cell, so an Invalidate
                    // that changes scale can abandon a pass quickly.
                    if (restartDrawLayer)
                        return;
                    surveyLine = surveyLines[i];//获取一条测线
                    cellCount = 0;
                    if (!surveyLine.bShow)
                        continue;
                    if (surveyLine.CellsCount == 0)
                        continue;
                    lineSize = 0;
                    if (!Contain(surveyLine.ShowRect, ref lineSize))
                        continue;
                    cellsCount = surveyLine.CellsCount;
                    // A line whose on-screen size is below the spacing only visits cell 0.
                    if (lineSize < drawPointSpace)
                        cellsCount = 1;
                    for (cellIndex = cellsCount - 1; cellIndex >= 0; cellIndex--)
                    {
                        if (restartDrawLayer)
                            return;

                        rpc = (RecordPointsCell)surveyLine[cellIndex];
                        if (rpc.Count == 0)
                            continue;
                        cellSize = 0;
                        if (!Contain(rpc.ShowRect, ref cellSize))
                            continue;
                        // Cells at least drawPointSpace across draw all their records. Smaller
                        // ones draw only their first and last record. With a spacing of 20, a cell
                        // 12 px across draws two records.
                        if (cellSize >= drawPointSpace)
                            srs = (SingleRecord[])rpc.Records;
                        else
                            srs = new SingleRecord[] { (SingleRecord)rpc[0], (SingleRecord)rpc[rpc.Count - 1] };
                        cellCount++;
                        if (DrawRecord(drawLayer, srs, clipRect, coord, surveyLine.LineName))
                            drawLayer.IsNull = false;
                    }
                }
            }
            catch
            {
            }
        }

        #region ISelect 成员
        /// \~chinese
        /// <summary>
        /// 选择点[坐标]位置上的测量点
        /// </summary>
        /// <param name="pt">屏幕坐标位置</param>
        /// <returns></returns>
        /// \~english
        /// <summary>Selects record on point of coord [point.x,point.y].</summary>
        public SelectRecordValue Select(Point pt)
        {
            // Searches records in the order they were drawn and recomputes each screen position
            // with the current view. It returns the first one within 9 px on both axes. A record
            // at (100,100) matches a click at (109,95) but not at (110,100).
            Point recordPt;
            SelectRecordValue srv;
            // The lock is needed because DrawRecord adds to this list from the redraw thread, and
            // Invalidate clears it.
            lock (displayRecordsLock)
            {
                foreach (SelectRecordValue sr1 in displayRecords)
                {
                    recordPt = coordLayer.CoordToScreen(new PointXY(sr1.Record.SampleB, sr1.Record.SampleL));
                    if (Math.Abs(recordPt.X - pt.X) >= 10) continue;
                    if (Math.Abs(recordPt.Y - pt.Y) >= 10) continue;
                    {
                        srv = sr1;

                        return srv;

                    }
                }
                // No hit, including when nothing has been drawn since the last Invalidate.
                return null;
            }
        }

        #endregion

    }
}
