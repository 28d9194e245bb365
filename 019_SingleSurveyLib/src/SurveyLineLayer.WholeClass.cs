/*
 * Draws survey records onto a chart layer as coloured track lines, mark symbols, mark numbers and
 * line names, and keeps a list of the drawn records for point picking. Incoming buffered records
 * are drawn straight onto this layer by DrawBufferRecords. Invalidate recomputes pixel sizes from
 * the display settings and refreshes the layer at once. It then starts or re-flags a background
 * thread, DrawMap, which redraws every visible line into an off-screen layer and copies the result
 * back. The UI thread and the background thread share the restart/update flags, the display-record
 * list and the layers' DC locks.
 */
using System;
using System.Collections.Generic;
using Collector;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using SingleSurveyLib.Properties;
using SurveyLib;
using HCollector.Controls;
using System.Drawing;
using System.Threading;
using SCollector.FunctionClass;
using WindowsAPI;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;

namespace SingleSurveyLib
{
    public partial class SurveyLineLayer : ChartLayer
    {
        /// <summary>
        /// Win32 DrawText format flags used by the text helpers; with DT_CALCRECT, DrawText only
        /// measures the text into the rectangle and draws nothing.
        /// </summary>
        private const int DT_CENTER = 0x1;
        private const int DT_VCENTER = 0x4;
        private const int DT_SINGLELINE = 0x20;
        private const int DT_NOCLIP = 0x100;
        private const int DT_CALCRECT = 0x400;

        /// <summary>
        /// Supplies the current view (scale, angle, origin) used to turn record coordinates into
        /// screen points.
        /// </summary>
        private CoordinateLayer coordLayer;
        private SingleSurveyLineManager surveyLineManager;
        private RecordDisplay currentDisplay;
        // The background pass draws into redrawMegerLayer; the finished picture and the view it was
        // drawn at are kept in redrawChartMap.
        private CoordinateLayer redrawMegerLayer;
        private CoordinateLayer redrawChartMap;
        /// <summary>
        /// Set once the background pass has copied its first finished picture; until then
        /// Invalidate does not read redrawChartMap.
        /// </summary>
        private bool redrawChartMapFlag;
        private Thread drawThread;
        /// <summary>
        /// Free means no background pass is running, so the next Invalidate starts a new DrawMap
        /// thread.
        /// </summary>
        private ProcessStatus processStatus = ProcessStatus.Free;
        /// <summary>
        /// Read by DrawRecords between lines and cells; when set, the current pass stops drawing at
        /// once.
        /// </summary>
        private volatile bool restartDrawLayer;
        /// <summary>
        /// Set by Invalidate while a pass runs, so DrawMap loops and draws again with the newest
        /// view.
        /// </summary>
        private volatile bool updateDrawLayer;
        /// <summary>
        /// The last batch taken from the manager's buffer; DrawMap draws it again on top of each
        /// finished picture.
        /// </summary>
        private SingleRecord[] lastRecords;
        /// <summary>
        /// Last record drawn from the buffer, put in front of the next batch so the track line
        /// joins up across batches.
        /// </summary>
        private SingleRecord lastDrawRecord;
        /// <summary>
        /// Marker size in pixels, kept in 0..100 by Invalidate.
        /// </summary>
        private int drawPointSize;
        /// <summary>
        /// Minimum on-screen size in pixels, at least 5 and at least drawPointSize, below which a
        /// line or cell is drawn in reduced form.
        /// </summary>
        private int drawPointSpace;
        /// <summary>
        /// Number of cells drawn so far for the line being drawn; DrawRecord uses the value 1 to
        /// place a line name.
        /// </summary>
        private int cellCount;
        /// <summary>
        /// Every record drawn since the last Invalidate, with its line name, searched by Select.
        /// </summary>
        private List<SelectRecordValue> displayRecords = new List<SelectRecordValue>();
        private object displayRecordsLock = new object();
        /// <summary>The view follows the boat: a scale change does not restart the background pass.</summary>
        public bool FollowMode;

        /// <summary>
        /// Passes -1 as the layer id.
        /// </summary>
        public SurveyLineLayer(IntPtr hwnd, CoordinateLayer coord, SingleSurveyLineManager manager)
            : this(hwnd, coord, manager, -1)
        {
        }

        public SurveyLineLayer(IntPtr hwnd, CoordinateLayer coord, SingleSurveyLineManager manager, int id)
            : base(hwnd, coord.LayerSize, id)
        {
            coordLayer = coord;
            surveyLineManager = manager;
            // Subscribes so that a newly added line clears lastDrawRecord and does not get joined
            // to the previous line's last point.
            surveyLineManager.AfterAddSurveyLine += surveyLineManager_AfterAddSurveyLine;
            SingleDisplayConfig config = HiMaxSys.CurrentDisplayConfig as SingleDisplayConfig;
            // Falls back to default display settings when the global config is not a
            // SingleDisplayConfig.
            currentDisplay = config != null ? config.RecordParam : new RecordDisplay();
            // Both off-screen layers start at the size of the given coordinate layer; DrawMap
            // resizes them when this layer's size changes.
            redrawMegerLayer = new CoordinateLayer(hwnd, coord.LayerSize);
            redrawChartMap = new CoordinateLayer(hwnd, coord.LayerSize);
            // DrawRecord reads Tag as a bool: whether the current line's name is shown at its last mark.
            Tag = false;
        }

	    /// <summary>
	    /// Swaps the display settings; the pixel sizes derived from them are only recomputed on the
	    /// next Invalidate.
	    /// </summary>
	    public RecordDisplay CurrentDisplayParams
	    {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return currentDisplay; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { currentDisplay = value; }
	    }
        public override string LayerName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Resources.StrSurveyLineLayer;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void surveyLineManager_AfterAddSurveyLine(object sender, SurveyLine line)
        {
            lastDrawRecord = null;
        }
        /// <summary>
        /// Projects the four corners of an area onto the screen and clips them to the layer. It
        /// returns false when the area is off screen. Otherwise size is set to the pixel distance
        /// between points 0 and 2 of the clipped polygon. For example, (100,50) and (40,10) give
        /// width 60 and height 40, so size = sqrt(3600+1600) ≈ 72.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool Contain(AreaRect rect,ref int size)
        {
            Point[] pts = new Point[5];
            coordLayer.CoordToScreen(rect.ToNorth, rect.ToEast, ref pts[0]);
            coordLayer.CoordToScreen(rect.ToNorth, rect.ToWest, ref pts[1]);
            coordLayer.CoordToScreen(rect.ToSouth, rect.ToWest, ref pts[2]);
            coordLayer.CoordToScreen(rect.ToSouth, rect.ToEast, ref pts[3]);
            // Closes the ring by repeating the first corner.
            pts[4] = pts[0];
            AreaClip.ClipPolygon(ref pts, new System.Drawing.Rectangle(new Point(0, 0), LayerSize));
            // Two or fewer points left after clipping means no part of the area lies inside the
            // layer.
            if (pts.Length <= 2) return false;
            int width =  pts[0].X - pts[2].X;
            int height = pts[0].Y - pts[2].Y;
            size = (int)Math.Sqrt(width * width + height * height);
            return true;
        }
        /// <summary>
        /// Draws the manager's buffered records directly onto this layer, then clears the buffer.
        /// The previous batch's last record leads the list so the track continues from where it
        /// stopped. The batch is kept in lastRecords so DrawMap can draw it again over a finished
        /// background picture.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DrawBufferRecords()
        {
            Rectangle clipRect;
            List<SingleRecord> records;
            lastRecords = surveyLineManager.GetBuffer();
            clipRect = new Rectangle(new Point(0, 0), LayerSize);
            records = new List<SingleRecord>();
            if (lastDrawRecord != null)
            {
                records.Add(lastDrawRecord);
            }
            records.AddRange(lastRecords);
            // Monitor locks are reentrant, so DrawRecord's own lock on this layer's LayerDCLock
            // does not block while this one is held.
            lock (LayerDCLock)
            {
                if (DrawRecord(this, records.ToArray(), clipRect, coordLayer, surveyLineManager.CurrentLineName))
                {
                    IsNull = false;
                }
            }
            // An empty batch keeps the old lastDrawRecord, so the next non-empty batch still
            // connects to it.
            if (lastRecords.Length != 0)
            {
                lastDrawRecord = lastRecords[lastRecords.Length - 1];
            }
            // The buffer is flushed only after drawing, so records arriving in a later call form
            // the next batch.
            surveyLineManager.FlushBuffer();
        }
        /// <summary>
        /// Runs on the caller's thread. It recomputes marker size and spacing and clears the pick
        /// list. It then redraws this layer from the last finished background picture, the buffered
        /// records and the legend. Finally it starts a background pass, or flags the running one to
        /// restart or repeat.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Invalidate()
        {
            // Clamps the marker size to 0..100 pixels; for example, a RectSize that maps to 130
            // pixels gives drawPointSize 100.
            int screenLength = (int)coordLayer.GetScreenLength(currentDisplay.RectSize);//计算标记矩形大小
            if (screenLength < 0)
            {
                screenLength = 0;
            }
            if (screenLength > 100)
            {
                screenLength = 100;
            }
            drawPointSize = screenLength;

            // Spacing is at least 5 pixels and never smaller than the marker; with a ShowSpace of
            // 3 pixels and drawPointSize 8, drawPointSpace becomes 8.
            screenLength = (int)coordLayer.GetScreenLength(currentDisplay.ShowSpace);//计算记录最小间距指标
            if (screenLength < 5)
            {
                screenLength = 5;
            }
            if (screenLength < drawPointSize)
            {
                screenLength = drawPointSize;
            }
            drawPointSpace = screenLength;

            // Records drawn at the old view are dropped from the pick list; drawing below adds
            // back the ones drawn now.
            lock (displayRecordsLock)
            {
                displayRecords.Clear();
            }
            lock (LayerDCLock)
            {
                base.Invalidate();
                // Passes the last finished picture and the view stored with it, together with the
                // current view and this layer, to LayerCoordinateConvert, under the picture's own
                // lock because DrawMap writes it.
                if (redrawChartMapFlag)
                {
                    lock (redrawChartMap.LayerDCLock)
                        CoordinateLayer.LayerCoordinateConvert(coordLayer, this, redrawChartMap, redrawChartMap);
                }
                DrawBufferRecords();
                if (DrawGradient(LayerDC))
                {
                    IsNull = false;
                }
            }
            // Cultures are copied so that number formats such as "F1" and "F2" on the drawing
            // thread match the caller's thread.
            if (processStatus == ProcessStatus.Free)
            {
                drawThread = new Thread(DrawMap);
                restartDrawLayer = false;
                drawThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                drawThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                processStatus = ProcessStatus.Runing;
                drawThread.IsBackground = true;
                drawThread.Start();
                return;
            }
            // While a pass runs, only a scale change outside follow mode aborts it. Any other
            // change lets it finish and then loop once more through updateDrawLayer.
            if (!FollowMode && redrawChartMapFlag && redrawChartMap.CurrentScale != coordLayer.CurrentScale)
            {
                restartDrawLayer = true;
            }
            updateDrawLayer = true;
        }
        /// <summary>
        /// Draws a vertical depth legend onto the given DC and returns true, but only when the
        /// colour mode is 3; for any other mode nothing is drawn and false is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool DrawGradient(IntPtr hdc)
        {
            double minValue,maxValue;
            double[] gradientValue;
            Rectangle drawRect;
            PointF[] positions;
            Color[] colors;
            minValue = currentDisplay.MinDepth;
            maxValue = currentDisplay.MaxDepth;

            // Splits the depth range into quarters. For example, MinDepth 0 and MaxDepth 20 give
            // labels 0, 5, 10, 15 and 20.
            double dv = maxValue - minValue;
            gradientValue = new double[]{minValue, minValue + dv / 4.0, minValue + dv / 2.0, minValue + dv * 3 / 4.0, minValue + dv };

            
            // The bar is 10 pixels wide at x=10, starting at y=125. Its height is the layer height
            // minus 200, so a 600-pixel layer gives a bar from 125 to 525 with boundaries every
            // 100 pixels.
            drawRect = new Rectangle(10, 125, 10, LayerSize.Height - 200);
            positions = new PointF[]{
                new PointF(drawRect.X, drawRect.Y),
                new PointF(drawRect.X, drawRect.Y + drawRect.Height / 4.0f),
                new PointF(drawRect.X, drawRect.Y + drawRect.Height /2.0f),
                new PointF(drawRect.X, drawRect.Y + drawRect.Height * 3 / 4.0f),
                new PointF(drawRect.X, drawRect.Y + drawRect.Height)
                };
            // Each boundary takes the depth colour of its own value, so the bar reproduces the
            // colours that GetPointColor gives records in mode 3.
            colors = new Color[] { 
                ConvertTools.GetDepthColor(gradientValue[0], minValue, maxValue), 
                ConvertTools.GetDepthColor(gradientValue[1], minValue, maxValue),
                ConvertTools.GetDepthColor(gradientValue[2], minValue, maxValue), 
                ConvertTools.GetDepthColor(gradientValue[3], minValue, maxValue),
                ConvertTools.GetDepthColor(gradientValue[4], minValue, maxValue) };
            if (currentDisplay.ColorMode == (RecordColorMode)3) // gradient by depth: 049 has no value for it (reported)
            {
                using (Graphics g = Graphics.FromHdc(hdc))
                {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.SmoothingMode = SmoothingMode.HighQuality;
                    g.CompositingQuality = CompositingQuality.HighQuality;
                    using (Pen pen = new Pen(HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor, 2))
                    {
                        using (Font font = new Font("Sarasa Mono SC", 10))
                        {
                            StringFormat stringFormat = new StringFormat();
                            stringFormat.LineAlignment = StringAlignment.Center;

                            using (Brush brush = new SolidBrush(HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor))
                            {
                                // Fills four segments, each fading from the colour of its upper
                                // boundary to that of its lower one, and puts a tick and a
                                // one-decimal label at each upper boundary.
                                for (int i = 0; i < 4; i++)
                                {
                                    RectangleF rectf = new RectangleF(positions[i].X, positions[i].Y, drawRect.Width, positions[i + 1].Y - positions[i].Y);
                                    using (LinearGradientBrush brush2 = new LinearGradientBrush(new PointF(positions[i].X, positions[i].Y - 1), positions[i + 1], colors[i], colors[i + 1]))
                                    {
                                        g.FillRectangle(brush2, rectf);
                                    }

                                    g.DrawLine(pen, positions[i].X + drawRect.Width, positions[i].Y + 1, positions[i].X + drawRect.Width + 5, positions[i].Y + 1);
                                    string p1 = gradientValue[i].ToString("F1");
                                    // The top label gets a leading dash prefix.
                                    if (i == 0)
                                    {
                                        p1 = "－ " + p1;
                                    }
                                    g.DrawString(p1, font, brush, positions[i].X + drawRect.Width + 5,
                                        positions[i].Y + 1, stringFormat);
                                }
                                // The bottom boundary gets its own tick and a label prefixed with
                                // "＞".
                                g.DrawLine(pen, positions[4].X + drawRect.Width, positions[4].Y - 1, positions[4].X + drawRect.Width + 5, positions[4].Y - 1);
                                g.DrawString("＞" + gradientValue[4].ToString("F1"),
                                    font, brush, positions[4].X + drawRect.Width + 5,
                                        positions[4].Y + 1, stringFormat);

                            }
                        }
                    }
                }
                return true;
            }
            return false;


        }
        /// <summary>
        /// Aborts the background thread if it is still running and ignores any exception from that.
        /// It then releases both off-screen layers before the base layer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Dispose()
        {
            if (drawThread != null)
            {
                try
                {
                    if (drawThread.IsAlive)
                        drawThread.Abort();
                }
                catch { }
            }
            redrawChartMap.Dispose();
            redrawMegerLayer.Dispose();
            base.Dispose();
        }
        /// <summary>
        /// Body of the background thread. Each round copies the current view onto redrawMegerLayer
        /// and draws all visible lines into it. It publishes a copy in redrawChartMap and draws the
        /// last buffered batch on top. It then rebuilds this layer from it at the current view. If
        /// Invalidate asked for an update during the round, the loop runs again; otherwise
        /// processStatus returns to Free.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawMap()
        {
            processStatus = ProcessStatus.Runing;
            while (true)
            {
                // Flags are cleared before the view is copied, so a change made after this point
                // is seen by the checks below.
                restartDrawLayer = false;
                updateDrawLayer = false;

                redrawMegerLayer.MinScale = coordLayer.MinScale;
                redrawMegerLayer.CurrentAngle = coordLayer.CurrentAngle;
                redrawMegerLayer.CurrentScale = coordLayer.CurrentScale;
                redrawMegerLayer.CurrentOrgPt = coordLayer.CurrentOrgPt;

                // The off-screen layer follows this layer's size; resizing takes the place of
                // clearing.
                if (!redrawMegerLayer.LayerSize.Equals(LayerSize))
                {
                    redrawMegerLayer.Resize(LayerSize);
                }
                else
                {
                    redrawMegerLayer.Clear();
                }

                // If the view changed while the layer was being prepared, start over before
                // spending time on drawing.
                if (updateDrawLayer)
                {
                    continue;
                }

                // May return early when restartDrawLayer is set; the partial picture still goes
                // through the steps below, and the loop then repeats because Invalidate also sets
                // updateDrawLayer.
                DrawRecords(redrawMegerLayer, redrawMegerLayer);

                // Held while the picture and its view are replaced, so Invalidate never converts a
                // picture whose stored view does not match it.
                lock (redrawChartMap.LayerDCLock)
                {
                    if (!redrawChartMap.LayerSize.Equals(LayerSize))
                    {
                        redrawChartMap.Resize(LayerSize);
                    }
                    redrawMegerLayer.CopyTo(redrawChartMap.LayerDC, new Point(0, 0), false);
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

                if (lastRecords != null)
                {
                    Rectangle drawRect = new Rectangle(new Point(0, 0), LayerSize);
                    List<SingleRecord> records = new List<SingleRecord>();
                    // lastDrawRecord is normally the same object as the batch's last record,
                    // because DrawBufferRecords stores it that way. It is put in front only when
                    // it differs, for example when the last batch was empty, so the join point is
                    // not drawn twice.
                    if (lastDrawRecord != null && (lastRecords.Length == 0 || !ReferenceEquals(lastDrawRecord, lastRecords[lastRecords.Length - 1])))
                        records.Add(lastDrawRecord);
                    records.AddRange(lastRecords);

                    if (DrawRecord(redrawMegerLayer, records.ToArray(), drawRect, redrawMegerLayer, surveyLineManager.CurrentLineName))
                    {
                        redrawMegerLayer.IsNull = false;
                    }
                }

                lock (LayerDCLock)
                {
                    // This layer is cleared and rebuilt from the off-screen picture at the current
                    // view, with the legend on top, all under its DC lock.
                    Clear();
                    CoordinateLayer.LayerCoordinateConvert(coordLayer, this, redrawMegerLayer, redrawMegerLayer);

                    if (DrawGradient(LayerDC))
                    {
                        IsNull = false;
                    }
                }
                UpdateToScreen();

                // An update requested during this round causes another full round; otherwise the
                // thread ends.
                if (updateDrawLayer)
                {
                    continue;
                }
                break;
            }
            processStatus = ProcessStatus.Free;
        }

        /// <summary>
        /// Draws one run of records onto drawLayer's DC and returns true if any record joined the
        /// track or showed a mark. Points outside clipRect are only linked to the previous in-view
        /// point with a thin line. Points inside can add a track segment, a mark symbol, a mark
        /// number and the line name, and are added to the pick list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool DrawRecord(ChartLayer drawLayer, SingleRecord[] records, Rectangle clipRect, CoordinateLayer coord, string lineName)
        {
            IntPtr hdc = drawLayer.LayerDC;
            // Minimum pixel step between kept track points. It is 5 for other lines and 0 for the
            // current line, so the current line keeps every point that moves at all.
            int drawSize = 5;
            if (string.Equals(lineName, surveyLineManager.CurrentLineName))
            {
                drawSize = 0;
            }
            bool draw = false;

            List<Point> points = new List<Point>();
            // (0,0) serves as "no previous point", so a real point at the screen origin is treated
            // the same way.
            Point trackPoint = new Point(0,0);
            using (Graphics g = Graphics.FromHdc(hdc))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.SmoothingMode = SmoothingMode.HighQuality;
                g.CompositingQuality = CompositingQuality.HighQuality;
                lock (drawLayer.LayerDCLock)
                {
                    for (int i = 0; i < records.Length; i++)
                    {
                        SingleRecord sr = records[i];
                        Point currentPoint = coord.CoordToScreen(new PointXY(sr.SampleB, sr.SampleL));
                        if (!clipRect.Contains(currentPoint))
                        {
                            // Leaving the view draws one segment from the last in-view point to
                            // the outside point, but only after the track has started. A point
                            // that stays outside just becomes the new trackPoint.
                            if (clipRect.Contains(trackPoint) && trackPoint != new Point(0, 0) && points.Count != 0)
                            {
                                Pen linePen = new Pen(GetPointColor(sr), 1);

                                g.DrawLine(linePen, trackPoint, currentPoint);
                                linePen.Dispose();
                            }
                            trackPoint = currentPoint;
                            continue;
                        }
                        Color vColor = GetPointColor(sr);
                        // A GDI pen in the record's colour is selected into the DC so that
                        // DrawTrackLine and the ellipse outlines of the marks use it. Transparent
                        // background mode keeps text from painting a box.
                        int color = WindowsAPI.GDI.RGB(vColor.R, vColor.G, vColor.B);
                        int pen = WindowsAPI.GDI.CreatePen(0, 1, color);
                        int oldpen = WindowsAPI.GDI.SelectObject(hdc, pen);
                        int oldBkMode = WindowsAPI.GDI.SetBkMode(hdc, WindowsAPI.GDI.TRANSPARENT);
                        // Only records with bit 32 or bit 4 of SampleQuality take part in the
                        // track line.
                        if( ((int)sr.SampleQuality & 32) == 32 ||  ((int)sr.SampleQuality & 0x4) != 0)//如果是重新布线数据或者是标记数
                        {
                            if (points.Count == 0)
                            {
                                draw = true;
                                points.Add(currentPoint);
                                // The first track point of the run is joined back to an earlier
                                // point when one exists, for example one just outside the view.
                                if(i!=0 && trackPoint != new Point(0,0))
                                {
                                    DrawTrackLine(hdc, trackPoint, currentPoint, color);

                                }
                            }
                            else
                            {
                                // With drawSize 5, a point 3 pixels right and 4 down of the last
                                // kept point is skipped, while one 6 pixels right is kept and
                                // joined.
                                if ( Math.Abs(currentPoint.X - points[points.Count - 1].X) > drawSize ||
                                    Math.Abs(currentPoint.Y - points[points.Count-1].Y) > drawSize )
                                {
                                    
                                    DrawTrackLine(hdc, points[points.Count - 1], currentPoint, color);
                                    points.Add(currentPoint);
                                }
                            }
                            trackPoint = currentPoint;
                        }
                        // Bit 4 of SampleQuality is what makes a record show a mark symbol and its
                        // number.
                        if(((int)sr.SampleQuality & 4) != 0)
                        {
                            draw = true;
                            DrawMarkPoint(hdc, currentPoint, color, sr);
                            DrawMarkNumber(hdc, currentPoint, color, sr);
                        }

                        // Restores the DC's previous pen and background mode and deletes this
                        // record's pen, so no GDI object outlives the loop pass.
                        WindowsAPI.GDI.SelectObject(hdc,oldpen);
                        WindowsAPI.GDI.DeleteObject(pen);
                        WindowsAPI.GDI.SetBkMode(hdc, oldBkMode);
                        // For the current line the name goes at mark 1. When Tag is true it also
                        // goes at the mark whose number equals the manager's MarkNumber. Other
                        // lines get it at mark 1, or at the last record of the first cell drawn
                        // for that line.
                        if (string.Equals(lineName, surveyLineManager.CurrentLineName))
                        {
                            if ((bool)Tag)
                            {
                                if(records[i].MarkNumber == 1 || records[i].MarkNumber == surveyLineManager.MarkNumber)
                                {
                                    DrawLineName(hdc, currentPoint, ColorTranslator.ToWin32(HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor), lineName);
                                }
                            }
                            else
                            {
                                if (records[i].MarkNumber == 1 )
                                    DrawLineName(hdc, currentPoint, ColorTranslator.ToWin32(HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor), lineName);
                            }
                        }
                        else
                        {
                            if (records[i].MarkNumber == 1 || (cellCount == 1 && i == records.Length - 1))
                            {
                                DrawLineName(hdc, currentPoint, ColorTranslator.ToWin32(HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor), lineName);
                            }
                        }
                        // Every in-view record is kept with its line name so Select can find it
                        // later.
                        lock (displayRecordsLock)
                        {
                            displayRecords.Add(new SelectRecordValue(lineName, sr));
                        }

                    }
                }
                g.Dispose();
            }
            return draw;
        }

        /// <summary>
        /// Picks a record's colour from its depth under the current colour mode. Blue is returned
        /// whenever the mode's data gives nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Color GetPointColor(SingleRecord sr)
        {
            RecordDisplay param = currentDisplay;
            double depth;
            Color color = Color.Blue;
            ColorTable[] rect;
            RecordColorMode colorMode = param.ColorMode;

            depth = sr.SampleDepthH;
            switch (colorMode)
            {
                case RecordColorMode.Colorful:
                    rect = param.ColorTable;
                    // Colorful: the first table entry whose range holds the depth wins, with Min
                    // inclusive and Max exclusive; a depth outside every range stays blue.
                    if (param.ColorTable == null || rect.Length == 0) break;
                    foreach (ColorTable ct in rect)
                    {
                        if (depth < ct.Max && depth >= ct.Min)
                        {
                            color = ct.Color;
                            break;
                        }
                    }
                    break;
                case RecordColorMode.Single:
                    if (param.ColorsTemplate.Length == 0)
                        break;
                    color = param.ColorsTemplate[0];
                    break;
                // Double: a depth equal to the threshold takes the first colour; for example, with
                // threshold 10, depth 10 gives the first and 10.1 the second. A NaN depth matches
                // neither test and stays blue.
                case RecordColorMode.Double:
                    if (param.ColorsTemplate.Length < 2)
                        break;
                    if (depth <= param.DepthThreshold)
                    {
                        color = param.ColorsTemplate[0];
                    }
                    else if (depth > param.DepthThreshold)
                    {
                        color = param.ColorsTemplate[1];
                    }
                    break;
                case (RecordColorMode)3: // gradient by depth: 049 has no value for it (reported)
                    color = ConvertTools.GetDepthColor(depth, param.MinDepth, param.MaxDepth);
                    break;


            }
            return color;
        }
        /// <summary>
        /// Draws the mark symbol chosen by the display type, but only when mark points are shown
        /// and the record has bit 4 set. Unlisted types draw nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void DrawMarkPoint(IntPtr hdc, Point pt, int color, SingleRecord sr)
        {
            if (!currentDisplay.ShowMarkPoint) return;
            if (((int)sr.SampleQuality & 4) == 0) return;
            RecordDisplayType markType = currentDisplay.Type;
            switch (markType)
            {
                default:
                    return;
                case RecordDisplayType.Rectangle:
                    DrawRectPoint(hdc, pt, drawPointSize, color);
                    break;
                case RecordDisplayType.Circle://椭圆
                    DrawEllipsePoint(hdc, pt, drawPointSize, color);
                    break;
                case (RecordDisplayType)2: // depth text: 049 has no value for it (reported)
                    DrawTextPoint(hdc, pt, drawPointSize, color, sr);
                    break;
            }
        }

        /// <summary>
        /// Fills a square of side about pointSize centred on the point, using integer halves, so
        /// size 7 gives a square from pt-3 to pt+3. It then draws a ring of radius pointSize with
        /// the pen currently in the DC, using a null brush so the square is not covered. When
        /// pointSize is 0 the fill is skipped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void DrawRectPoint(IntPtr hdc, Point pt, int pointSize, int color)
        {
            if (pointSize != 0)
            {
                int brush = WindowsAPI.GDI.CreateSolidBrush(color);
                WindowsAPI.RECT rect = new WindowsAPI.RECT();
                rect.Left = pt.X - pointSize / 2;
                rect.Right = pt.X + pointSize / 2;
                rect.Top = pt.Y - pointSize / 2;
                rect.Bottom = pt.Y + pointSize / 2;
                WindowsAPI.GDI.FillRect(hdc, ref rect, brush);
                WindowsAPI.GDI.DeleteObject(brush);
            }
            int oldBrush = WindowsAPI.GDI.SelectObject(hdc, WindowsAPI.GDI.GetStockObject(WindowsAPI.GDI.NULL_BRUSH));
            WindowsAPI.GDI.Ellipse(hdc, pt.X - pointSize, pt.Y - pointSize, pt.X + pointSize, pt.Y + pointSize);
            WindowsAPI.GDI.SelectObject(hdc, oldBrush);
        }

        /// <summary>
        /// Like DrawRectPoint, but the inner shape is a filled ellipse outlined with the current
        /// pen. The selected brush is restored before it is deleted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void DrawEllipsePoint(IntPtr hdc, Point pt, int pointSize, int color)
        {
            if (pointSize != 0)
            {
                int brush = WindowsAPI.GDI.CreateSolidBrush(color);
                int oldBrush = WindowsAPI.GDI.SelectObject(hdc, brush);
                WindowsAPI.RECT rect = new WindowsAPI.RECT();
                rect.Left = pt.X - pointSize / 2;
                rect.Right = pt.X + pointSize / 2;
                rect.Top = pt.Y - pointSize / 2;
                rect.Bottom = pt.Y + pointSize / 2;
                WindowsAPI.GDI.Ellipse(hdc, rect.Left, rect.Top, rect.Right, rect.Bottom);
                WindowsAPI.GDI.SelectObject(hdc, oldBrush);
                WindowsAPI.GDI.DeleteObject(brush);
            }
            int oldObj = WindowsAPI.GDI.SelectObject(hdc, WindowsAPI.GDI.GetStockObject(WindowsAPI.GDI.NULL_BRUSH));
            WindowsAPI.GDI.Ellipse(hdc, pt.X - pointSize, pt.Y - pointSize, pt.X + pointSize, pt.Y + pointSize);
            WindowsAPI.GDI.SelectObject(hdc, oldObj);
        }

        /// <summary>
        /// Bit 1 draws the depth to two decimals to the right of the point, with a font height
        /// clamped to 12..48 and a "＜" prefix when bit 8 is set. Bit 4 draws a filled triangle
        /// whose tip is the point and whose base lies to the left. For example, pointSize 10 gives
        /// base corners (x-6, y-5) and (x-6, y+5).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void DrawTextPoint(IntPtr hdc, Point pt, int pointSize, int color, SingleRecord sr)
        {
            if (((int)sr.SampleQuality & 1) != 0)
            {
                int textSize = pointSize;
                if (textSize < 12)
                {
                    textSize = 12;
                }
                else if (textSize > 48)
                {
                    textSize = 48;
                }
                int font = WindowsAPI.GDI.CreateFont(textSize, 0, "Sarasa Mono SC");
                int oldFont = WindowsAPI.GDI.SelectObject(hdc, font);

                WindowsAPI.RECT rect = new WindowsAPI.RECT();
                rect.Left = pt.X;
                rect.Right = pt.X + pointSize;
                rect.Top = pt.Y - pointSize / 2;
                rect.Bottom = pt.Y + pointSize / 2;

                string markText = sr.SampleDepthH.ToString("F2");
                if (((int)sr.SampleQuality & 8) != 0)
                {
                    markText = "＜" + markText;
                }
                WindowsAPI.GDI.SetTextColor(hdc, color);
                WindowsAPI.GDI.DrawText(hdc, markText, StringStream.GetByteCount(markText), ref rect, DT_NOCLIP | DT_SINGLELINE | DT_VCENTER);
                WindowsAPI.GDI.SelectObject(hdc, oldFont);
                WindowsAPI.GDI.DeleteObject(font);
            }
            if (((int)sr.SampleQuality & 4) != 0)
            {
                int point = WindowsAPI.GDI.CreateSolidBrush(color);
                int oldBrush = WindowsAPI.GDI.SelectObject(hdc,point);
                Point[] pp = new Point[4];
                pp[0] = pt;
                pp[1] = new Point(pt.X - pointSize * 3 / 5, pt.Y - pointSize / 2);
                pp[2] = new Point(pt.X - pointSize * 3 / 5, pt.Y + pointSize / 2);
                pp[3] = pt;
                WindowsAPI.GDI.Polygon(hdc, pp, pp.Length);
                WindowsAPI.GDI.SelectObject(hdc, oldBrush);
                WindowsAPI.GDI.DeleteObject(point);
            }
        }


        /// <summary>
        /// Draws the record's mark number centred below the marker when marks and codes are both
        /// shown. The font height is clamped to 12..24, and the text colour, font and brush are
        /// restored afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void DrawMarkNumber(IntPtr hdc, Point pt, int color, SingleRecord sr)
        {
            RecordDisplay param = currentDisplay;
            if (!param.ShowMarkPoint) return;
            if (((int)sr.SampleQuality & 4) == 0) return;
            if (!param.ShowCode) return;
            int oldColor = WindowsAPI.GDI.SetTextColor(hdc, color);
            int textSize = drawPointSize;
            if (textSize < 12)
            {
                textSize = 12;
            }
            else if (textSize > 24)
            {
                textSize = 24;
            }
            int font = WindowsAPI.GDI.CreateFont(textSize, 0, "Sarasa Mono SC");
            int oldFont = WindowsAPI.GDI.SelectObject(hdc, font);
            int oldBrush = WindowsAPI.GDI.SelectObject(hdc, WindowsAPI.GDI.GetStockObject(WindowsAPI.GDI.NULL_BRUSH));
            WindowsAPI.RECT rect = new WindowsAPI.RECT();
            string markText = sr.MarkNumber.ToString();
            // This call only measures: the empty rectangle receives the text's width and height.
            WindowsAPI.GDI.DrawText(hdc, markText, StringStream.GetByteCount(markText), ref rect, DT_CALCRECT | DT_NOCLIP | DT_SINGLELINE);

            int textWidth = rect.Right - rect.Left;
            int textHeight = rect.Bottom - rect.Top;

            // Centres the text on the point with 2 pixels of padding on each side and starts it
            // drawPointSize below. For example, text 20×14 at (100,100) with drawPointSize 8 gives
            // left 88, right 112, top 108, bottom 126.
            rect.Left = pt.X - textWidth / 2 - 2;
            rect.Right = pt.X + textWidth / 2 + 2;
            rect.Top = pt.Y + drawPointSize;
            rect.Bottom = pt.Y + drawPointSize + textHeight + 4;

            WindowsAPI.GDI.DrawText(hdc, markText, StringStream.GetByteCount(markText), ref rect, DT_CENTER | DT_VCENTER | DT_SINGLELINE | DT_NOCLIP);
            WindowsAPI.GDI.SelectObject(hdc, oldBrush);
            WindowsAPI.GDI.SelectObject(hdc, oldFont);
            WindowsAPI.GDI.DeleteObject(font);
            WindowsAPI.GDI.SetTextColor(hdc, oldColor);
        }

        /// <summary>
        /// Draws the line name centred horizontally on the point with its top at the point's y. The
        /// font height is clamped to 13..24, and the text is measured first in the same way as in
        /// DrawMarkNumber.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void DrawLineName(IntPtr hdc, Point pt, int color, string lineName)
        {
            int oldColor = WindowsAPI.GDI.SetTextColor(hdc, color);
            int bkMode = WindowsAPI.GDI.SetBkMode(hdc, 0);
            int textSize = drawPointSize;
            if (textSize < 13)
            {
                textSize = 13;
            }
            else if (textSize > 24)
            {
                textSize = 24;
            }
            int font = WindowsAPI.GDI.CreateFont(textSize, 0, "Sarasa Mono SC");
            int oldObj = WindowsAPI.GDI.SelectObject(hdc, font);

            WindowsAPI.RECT rect = new WindowsAPI.RECT();
            WindowsAPI.GDI.DrawText(hdc, lineName, StringStream.GetByteCount(lineName), ref rect, DT_CALCRECT | DT_NOCLIP | DT_SINGLELINE);

            int textWidth = rect.Right - rect.Left;
            int textHeight = rect.Bottom - rect.Top;

            rect.Left = pt.X - textWidth / 2 - 2;
            rect.Right = pt.X + textWidth / 2 + 2;
            rect.Top = pt.Y;
            rect.Bottom = pt.Y + textHeight + 4;

            WindowsAPI.GDI.DrawText(hdc, lineName, StringStream.GetByteCount(lineName), ref rect, DT_CENTER | DT_VCENTER | DT_SINGLELINE | DT_NOCLIP);
            WindowsAPI.GDI.SelectObject(hdc, bkMode);
            WindowsAPI.GDI.SelectObject(hdc, oldObj);
            WindowsAPI.GDI.DeleteObject(font);
            WindowsAPI.GDI.SetTextColor(hdc, oldColor);
        }

        /// <summary>
        /// Draws a straight segment with whatever pen is selected in the DC (the record's pen set
        /// up in DrawRecord), unless the global config turns lines off.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void DrawTrackLine(IntPtr hdc, Point pt1, Point pt2, int color)
        {
            if (!HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.IsShowLine)
            {
                return;
            }
            WindowsAPI.GDI.MoveTo(hdc, pt1.X, pt1.Y);
            WindowsAPI.GDI.LineTo(hdc, pt2.X, pt2.Y);
        }

        /// <summary>
        /// Draws every shown line whose area is on screen, from the last line to the first and,
        /// within a line, from the last cell to the first. Small lines and cells are drawn in
        /// reduced form, and the pass stops as soon as restartDrawLayer is set. Any exception ends
        /// the pass without propagating.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void DrawRecords(ChartLayer drawLayer, CoordinateLayer coord)
        {
            Rectangle drawRect = new Rectangle(new Point(0, 0), drawLayer.LayerSize);
            try
            {
                SurveyLine[] lines = surveyLineManager.SurveyLines;
                int i = lines.Length - 1;
                int cellsToDraw;
                SingleRecord[] sr;

                SurveyLine line;
                while (i >= 0)
                {
                    if (restartDrawLayer)
                    {
                        return;
                    }
                    line = lines[i];
                    // Reset for each line, so the line-name rule in DrawRecord applies per line.
                    cellCount = 0;
                    if (line.bShow && line.CellsCount != 0)
                    {
                        int rectSize = 0;
                        if (Contain(line.ShowRect, ref rectSize))
                        {
                            cellsToDraw = line.CellsCount;
                            // A whole line smaller on screen than drawPointSpace is reduced to its
                            // cell 0 only.
                            if (rectSize < drawPointSpace)
                            {
                                cellsToDraw = 1;
                            }
                            int j = cellsToDraw - 1;
                            while (j >= 0)
                            {
                                if (restartDrawLayer)
                                {
                                    return;
                                }
                                if (line[j].Count != 0)
                                {
                                    int rectSizeEx = 0;
                                    if (Contain(line[j].ShowRect, ref rectSizeEx))
                                    {
                                        // A cell smaller than drawPointSpace is drawn as just its
                                        // first and last record, which still gives one segment and
                                        // its end marks.
                                        if (rectSizeEx < drawPointSpace)
                                        {
                                            sr = new SingleRecord[] { line[j][0], line[j][line[j].Count - 1] };
                                        }
                                        else
                                        {
                                            sr = line[j].Records;
                                        }
                                        cellCount++;
                                        if (DrawRecord(drawLayer, sr, drawRect, coord, line.LineName))
                                            drawLayer.IsNull = false;
                                    }
                                }
                                j--;
                            }
                        }
                    }
                    i--;
                }
            }
            catch
            {

            }
        }



        /// <summary>
        /// Returns the first drawn record whose current screen position is less than 10 pixels from
        /// pt on both axes, or null if none is. Positions come from coordLayer's current view, and
        /// the list holds only records drawn since the last Invalidate.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SelectRecordValue Select(Point pt)
        {
            lock (displayRecordsLock)
            {
                foreach (SelectRecordValue point in displayRecords)
                {
                    SingleRecord sr = point.Record;
                    var pt1 = coordLayer.CoordToScreen(new PointXY(sr.SampleB, sr.SampleL));
                    if (Math.Abs(pt1.Y - pt.Y) >= 10) continue;
                    if (Math.Abs(pt1.X - pt.X) >= 10) continue;
                    return point;
                }
                return null;
            }

        }

    }
}
