/*
 * Draws survey-line sample records onto a chart layer and keeps that drawing in step with the
 * current map view. Invalidate recomputes marker size and spacing from the display settings. It
 * then repaints at once from a cached map plus newly buffered records, and either starts a
 * background DrawMap thread or signals the one already running. DrawMap redraws every visible
 * survey line into redrawMegerLayer, copies the result into the redrawChartMap cache and converts
 * it into this layer; DrawRecords walks lines and cells and hands record arrays to DrawRecord,
 * which plots tracks, marks, mark numbers and line names. Every plotted record is added to
 * displayRecords, which Select hit-tests. The updateDrawLayer and restartDrawLayer flags let the
 * UI thread restart or cut short a background pass, and the LayerDCLock objects guard each bitmap
 * that both threads touch.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Drawing;
using System.Drawing.Drawing2D;
using HCollector.DataSturct;
using HCollector.Controls;
using WindowsAPI;
using SCollector.FunctionClass;
using Collector;
using System.Runtime.CompilerServices;

namespace SingleSurveyLib
{
    public partial class SurveyLineLayer : ChartLayer
    {
        /// <summary>
        /// Display settings read by every drawing method. The setter only stores the object, so a
        /// new marker size, spacing or colour mode takes effect on the next Invalidate, which
        /// derives drawPointSize and drawPointSpace from it.
        /// </summary>
        public RecordDisplay CurrentDisplayParams
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return currentDisplay;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                currentDisplay = value;
            }
        }

        /// <summary>
        /// Display name of the layer, taken from the library's resource strings so it follows the
        /// UI language.
        /// </summary>
        public override string LayerName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return SingleSurveyLib.Properties.Resources.StrSurveyLineLayer;
            }
        }

        /// <summary>
        /// Runs when the manager adds a survey line. Clearing lastDrawRecord stops the next
        /// DrawBufferRecords from prepending the old line's last record, so the new line's first
        /// point is not joined by a track to the previous line.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void surveyLineManager_AfterAddSurveyLine(object sender, SurveyLine line)
        {
            lastDrawRecord = null;
        }

        /// <summary>
        /// Tests whether a geographic rectangle shows on the layer. The four corners are projected
        /// to screen points, the ring is closed by repeating the first corner, and it is clipped to
        /// the layer bounds. On success, size receives an on-screen diagonal that DrawRecords
        /// compares with drawPointSpace to decide how much detail to draw.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool Contain(AreaRect rect, ref int size)
        {
            Point[] arr = new Point[5];
            coordLayer.CoordToScreen(rect.ToNorth, rect.ToEast, ref arr[0]);
            coordLayer.CoordToScreen(rect.ToNorth, rect.ToWest, ref arr[1]);
            coordLayer.CoordToScreen(rect.ToSouth, rect.ToWest, ref arr[2]);
            coordLayer.CoordToScreen(rect.ToSouth, rect.ToEast, ref arr[3]);
            arr[4] = arr[0];
            AreaClip.ClipPolygon(ref arr, new Rectangle(Point.Empty, this.LayerSize));
            // Clipping leaves two points or fewer when the rectangle lies wholly off the layer;
            // that counts as not visible, and size keeps the caller's value.
            if (arr.Length <= 2)
            {
                return false;
            }
            // Distance between the first and third points of the clipped ring, which before
            // clipping are opposite corners. Example: a difference of 30 px in X and 40 px in Y
            // gives size 50.
            int num = arr[0].X - arr[2].X;
            int num2 = arr[0].Y - arr[2].Y;
            size = (int)Math.Sqrt(num * num + num2 * num2);
            return true;
        }

        /// <summary>
        /// Draws records collected in the manager's buffer since the last call straight onto this
        /// layer, without waiting for a full background redraw. The batch is kept in lastRecords so
        /// DrawMap can paint it again over its own result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DrawBufferRecords()
        {
            lastRecords = surveyLineManager.GetBuffer();
            Rectangle clipRect = new Rectangle(Point.Empty, LayerSize);
            List<SingleRecord> list = new List<SingleRecord>();
            // Prepending the last record of the previous batch lets DrawRecord draw the track
            // segment that joins the earlier batch to the first new point.
            if (lastDrawRecord != null)
            {
                list.Add(lastDrawRecord);
            }
            list.AddRange(lastRecords);
            lock (LayerDCLock)
            {
                // Buffered records are drawn as the current line, so DrawRecord uses a zero-pixel
                // thinning threshold and draws line labels by the current-line rules.
                if (DrawRecord(this, list.ToArray(), clipRect, coordLayer, surveyLineManager.CurrentLineName))
                {
                    IsNull = false;
                }
            }
            // An empty batch leaves lastDrawRecord unchanged, so the next non-empty batch still
            // connects to the last point drawn.
            if (lastRecords.Length != 0)
            {
                lastDrawRecord = lastRecords[lastRecords.Length - 1];
            }
            // The buffer is flushed only after drawing, once lastRecords holds the array that
            // DrawMap reuses as its overlay.
            surveyLineManager.FlushBuffer();
        }

        /// <summary>
        /// Repaints the layer for the current view. It first refreshes the marker metrics, then
        /// paints a quick preview made of the cached map, the buffered records and the depth
        /// legend. Finally it starts DrawMap, or tells an already running pass to loop or abort.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Invalidate()
        {
            // Marker size in pixels is the screen length of the display's RectSize, clamped to
            // 0..100.
            int num = (int)coordLayer.GetScreenLength(currentDisplay.RectSize);
            if (num < 0)
            {
                num = 0;
            }
            if (num > 100)
            {
                num = 100;
            }
            drawPointSize = num;
            // Spacing between drawn markers is at least 5 px and never smaller than the marker
            // itself. Example: RectSize maps to 8 px and ShowSpace to 3 px, so drawPointSpace
            // becomes max(5, 8) = 8.
            num = (int)coordLayer.GetScreenLength(currentDisplay.ShowSpace);
            if (num < 5)
            {
                num = 5;
            }
            if (num < drawPointSize)
            {
                num = drawPointSize;
            }
            drawPointSpace = num;
            // Screen positions of old entries are no longer valid, and the redraw adds every
            // plotted record again, so the list is emptied first.
            lock (displayRecordsLock)
            {
                displayRecords.Clear();
            }
            lock (LayerDCLock)
            {
                base.Invalidate();
                // Once DrawMap has filled the cache, it is reprojected from the view it was drawn
                // in to the current view. This shows something right away while the background
                // pass redraws.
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
            // With no pass running, a new background thread is started and the status is set to
            // Process before Start, so a second Invalidate right after will not start another
            // thread.
            if (processStatus == ProcessStatus.Stop)
            {
                drawThread = new Thread(DrawMap);
                restartDrawLayer = false;
                // The drawing thread takes the caller's cultures, so resource strings and number
                // formats in labels match the UI thread.
                drawThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                drawThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                processStatus = ProcessStatus.Process;
                drawThread.IsBackground = true;
                drawThread.Start();
                return;
            }
            // When the scale has changed and the layer is not in follow mode, restartDrawLayer
            // makes DrawRecords give up its current pass early. Otherwise the pass finishes and
            // then loops because of updateDrawLayer.
            if (!FollowMode && redrawChartMapFlag && redrawChartMap.CurrentScale != coordLayer.CurrentScale)
            {
                restartDrawLayer = true;
            }
            // DrawMap checks this flag after preparing its bitmap and again at the end of each
            // pass, and runs another pass when it is set.
            updateDrawLayer = true;
        }

        /// <summary>
        /// Paints a vertical depth colour legend on the left edge, only in Depth colour mode. It
        /// returns true when something was drawn so callers can clear IsNull.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool DrawGradient(IntPtr hdc)
        {
            if (currentDisplay.ColorMode != RecordColorMode.Depth)
            {
                return false;
            }
            double num = currentDisplay.MinDepth;
            double num2 = currentDisplay.MaxDepth;
            double num3 = num2 - num;
            // Five stops at min, quarters and max. Example: MinDepth 0 and MaxDepth 20 give 0, 5,
            // 10, 15 and 20.
            double[] array = new double[5]
            {
                num,
                num + num3 / 4.0,
                num + num3 / 2.0,
                num + num3 * 3.0 / 4.0,
                num + num3
            };
            // The bar is 10 px wide at x = 10, starts at y = 125, and leaves 200 px of the layer
            // height unused. Example: a 600 px high layer gives a 400 px bar with stops at y =
            // 125, 225, 325, 425 and 525.
            Rectangle rectangle = new Rectangle(10, 125, 10, LayerSize.Height - 200);
            PointF[] p = new PointF[5]
            {
                new PointF(rectangle.X, rectangle.Y),
                new PointF(rectangle.X, (float)rectangle.Y + (float)rectangle.Height / 4f),
                new PointF(rectangle.X, (float)rectangle.Y + (float)rectangle.Height / 2f),
                new PointF(rectangle.X, (float)rectangle.Y + (float)rectangle.Height * 3f / 4f),
                new PointF(rectangle.X, rectangle.Y + rectangle.Height)
            };
            Color[] colors = new Color[5]
            {
                HCollector.FunctionClass.ConvertTools.GetDepthColor(array[0], num, num2),
                HCollector.FunctionClass.ConvertTools.GetDepthColor(array[1], num, num2),
                HCollector.FunctionClass.ConvertTools.GetDepthColor(array[2], num, num2),
                HCollector.FunctionClass.ConvertTools.GetDepthColor(array[3], num, num2),
                HCollector.FunctionClass.ConvertTools.GetDepthColor(array[4], num, num2)
            };
            using (Graphics graphics = Graphics.FromHdc(hdc))
            {
                graphics.SmoothingMode = SmoothingMode.AntiAlias;
                graphics.SmoothingMode = SmoothingMode.HighQuality;
                graphics.CompositingQuality = CompositingQuality.HighQuality;
                using (Pen pen = new Pen(HiMaxSys.themestyle.Text_forecolor, 2f))
                {
                    using (Font font = new Font(SingleSurveyLib.Properties.Resources.StrFontSystem, 10f))
                    {
                        StringFormat stringFormat = new StringFormat();
                        stringFormat.LineAlignment = StringAlignment.Center;
                        using (SolidBrush solidBrush = new SolidBrush(HiMaxSys.themestyle.Text_forecolor))
                        {
                            // Four segments, each filled with a linear gradient between the
                            // colours of its two stops, so the bar matches GetDepthColor at every
                            // stop.
                            for (int i = 0; i < 4; i++)
                            {
                                RectangleF rect = new RectangleF(p[i].X, p[i].Y, rectangle.Width, p[i + 1].Y - p[i].Y);
                                // The gradient starts one pixel above the segment top, which makes
                                // sure the top row of the rectangle already falls inside the
                                // brush's colour range.
                                using (LinearGradientBrush linearGradientBrush = new LinearGradientBrush(new PointF(p[i].X, p[i].Y - 1f), p[i + 1], colors[i], colors[i + 1]))
                                {
                                    graphics.FillRectangle(linearGradientBrush, rect);
                                }
                                // A 5 px tick to the right of the bar marks each stop, and its
                                // value is written beside it with one decimal and centred
                                // vertically.
                                graphics.DrawLine(pen, p[i].X + (float)rectangle.Width, p[i].Y + 1f, p[i].X + (float)rectangle.Width + 5f, p[i].Y + 1f);
                                string text = array[i].ToString("f1");
                                // The lowest value is labelled with the less-than prefix, because
                                // GetDepthColor gives shallower depths the same end colour.
                                if (i == 0)
                                {
                                    text = SingleSurveyLib.Properties.Resources.StrLessThan + text;
                                }
                                graphics.DrawString(text, font, solidBrush, (float)rectangle.X + (float)rectangle.Width + 5f, (float)p[i].Y + 1f, stringFormat);
                            }
                            // The bottom tick is drawn one pixel above the bar's lower edge so it
                            // stays beside the bar, and the max label gets the more-than prefix.
                            graphics.DrawLine(pen, p[4].X + (float)rectangle.Width, p[4].Y - 1f, p[4].X + (float)rectangle.Width + 5f, p[4].Y - 1f);
                            graphics.DrawString(SingleSurveyLib.Properties.Resources.StrMoreThan + array[4].ToString("f1"), font, solidBrush, (float)rectangle.X + (float)rectangle.Width + 5f, (float)p[4].Y + 1f, stringFormat);
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Stops the drawing thread before the two cache layers it writes to are disposed. Any
        /// exception from the abort is ignored, so the disposal still runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Dispose()
        {
            if (drawThread != null)
            {
                try
                {
                    if (drawThread.IsAlive)
                    {
                        drawThread.Abort();
                    }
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
        /// Body of the background drawing thread. Each pass snapshots the view transform, draws all
        /// lines into redrawMegerLayer, publishes the result to the redrawChartMap cache, overlays
        /// the buffered records, and converts the bitmap into this layer. It repeats while
        /// Invalidate keeps setting updateDrawLayer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawMap()
        {
            processStatus = ProcessStatus.Process;
            while (true)
            {
                // Both flags are reset at the top of each pass, so only Invalidate calls made
                // during this pass can cause a restart or another loop.
                this.restartDrawLayer = false;
                updateDrawLayer = false;
                // The transform is copied once per pass, so panning or zooming during a pass does
                // not mix two views in one bitmap.
                redrawMegerLayer.MinScale = coordLayer.MinScale;
                redrawMegerLayer.CurrentAngle = coordLayer.CurrentAngle;
                redrawMegerLayer.CurrentScale = coordLayer.CurrentScale;
                redrawMegerLayer.CurrentOrgPt = coordLayer.CurrentOrgPt;
                if (redrawMegerLayer.LayerSize != LayerSize)
                {
                    redrawMegerLayer.Resize(LayerSize);
                }
                else
                {
                    redrawMegerLayer.Clear();
                }
                // If Invalidate ran while the bitmap was being resized or cleared, the snapshot is
                // already stale and the pass starts over before any drawing.
                if (updateDrawLayer)
                {
                    continue;
                }
                // redrawMegerLayer serves as both target and coordinate source, so records are
                // projected with the snapshot rather than with the live coordLayer.
                DrawRecords(redrawMegerLayer, redrawMegerLayer);
                // The cache is written under its own lock because Invalidate reads it on the UI
                // thread to build the preview.
                lock (redrawChartMap.LayerDCLock)
                {
                    if (redrawChartMap.LayerSize != LayerSize)
                    {
                        redrawChartMap.Resize(LayerSize);
                    }
                    redrawMegerLayer.CopyTo(redrawChartMap.LayerDC, default(Point), false);
                    if (!redrawMegerLayer.IsNull)
                    {
                        redrawChartMap.IsNull = false;
                    }
                    redrawChartMap.MinScale = redrawMegerLayer.MinScale;
                    redrawChartMap.CurrentAngle = redrawMegerLayer.CurrentAngle;
                    redrawChartMap.CurrentOrgPt = redrawMegerLayer.CurrentOrgPt;
                    redrawChartMap.CurrentScale = redrawMegerLayer.CurrentScale;
                    // From now on Invalidate can preview from the cache; its stored transform
                    // tells LayerCoordinateConvert how to map it to later views.
                    redrawChartMapFlag = true;
                }
                // Records drawn by DrawBufferRecords since the last pass are painted again here,
                // so the finished bitmap also shows the live track. This happens after the copy,
                // so the cache does not include them.
                if (lastRecords != null)
                {
                    Rectangle showRect = new Rectangle(Point.Empty, LayerSize);
                    List<SingleRecord> list = new List<SingleRecord>();
                    if (lastDrawRecord != null)
                    {
                        list.Add(lastDrawRecord);
                    }
                    list.AddRange(lastRecords);
                    if (DrawRecord(redrawMegerLayer, list.ToArray(), showRect, redrawMegerLayer, surveyLineManager.CurrentLineName))
                    {
                        redrawMegerLayer.IsNull = false;
                    }
                }
                // The layer is cleared and refilled from the new bitmap under its lock, so a
                // concurrent DrawBufferRecords cannot write between the clear and the copy.
                lock (LayerDCLock)
                {
                    Clear();
                    CoordinateLayer.LayerCoordinateConvert(coordLayer, this, redrawMegerLayer, redrawMegerLayer);
                    if (DrawGradient(LayerDC))
                    {
                        IsNull = false;
                    }
                }
                UpdateToScreen();
                // A pass during which Invalidate set updateDrawLayer is discarded and redrawn;
                // otherwise the thread exits.
                if (!updateDrawLayer)
                {
                    break;
                }
            }
            // Marking Stop lets the next Invalidate start a fresh thread.
            this.processStatus = ProcessStatus.Stop;
        }

        /// <summary>
        /// Alternative record renderer that uses only raw GDI. It thins markers by drawPointSpace
        /// and draws the whole track at the end as one clipped polyline in a fixed green pen. It
        /// returns true if any marker or track segment was drawn.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool DrawRecordEx(ChartLayer drawLayer, SingleRecord[] records, Rectangle clipRect, CoordinateLayer coord, string lineName)
        {
            RecordDisplay display = currentDisplay;
            bool result = false;
            List<Point> list = new List<Point>();
            Point lastMarkPoint = default(Point);
            Point lastSlipPoint = default(Point);
            for (int i = 0; i < records.Length; i++)
            {
                SingleRecord source = records[i];
                Point point = coord.CoordToScreen(new PointXY(source.SampleB, source.SampleL));
                if (list.Count == 0)
                {
                    list.Add(point);
                }
                else
                {
                    Point last = list[list.Count - 1];
                    // A track vertex is kept only when it moves more than 5 px on either axis from
                    // the last kept vertex, and points outside the clip rectangle are kept as
                    // well.
                    if (Math.Abs(point.X - last.X) > 5 || Math.Abs(point.Y - last.Y) > 5)
                    {
                        list.Add(point);
                    }
                }
                // Points off the clip rectangle still shape the track but get no marker and are
                // not added to displayRecords.
                if (!clipRect.Contains(point))
                {
                    continue;
                }
                // Slip-flagged records are thinned to one per 2 × drawPointSpace in both axes.
                // Example: with spacing 8, a slip point 10 px right of and 3 px below the last
                // drawn one is skipped, since both offsets are under 16.
                bool slip = (source.SampleQuality & SampleQuality.SlipFlag) != 0;
                if (slip)
                {
                    if (Math.Abs(point.X - lastSlipPoint.X) < drawPointSpace * 2 && Math.Abs(point.Y - lastSlipPoint.Y) < drawPointSpace * 2)
                    {
                        continue;
                    }
                    lastSlipPoint = point;
                }
                else
                {
                    // Records without the slip flag are skipped whenever ShowMarkPoint is set.
                    // Otherwise they are thinned by drawPointSpace against lastMarkPoint, which
                    // starts at the screen origin.
                    if (display.ShowMarkPoint)
                    {
                        continue;
                    }
                    if (Math.Abs(point.X - lastMarkPoint.X) < drawPointSpace && Math.Abs(point.Y - lastMarkPoint.Y) < drawPointSpace)
                    {
                        continue;
                    }
                    lastMarkPoint = point;
                }
                result = true;
                lock (displayRecordsLock)
                {
                    displayRecords.Add(new SelectRecordValue(lineName, source));
                }
                lock (drawLayer.LayerDCLock)
                {
                    Color sourceColor = Color.Blue;
                    IntPtr hdc = drawLayer.LayerDC;
                    double depth = source.SampleDepthH;
                    // The colour rules here are the same as in GetPointColor, with blue when no
                    // rule applies.
                    switch (display.ColorMode)
                    {
                        case RecordColorMode.Single:
                            if (display.ColorsTemplate.Length != 0)
                            {
                                sourceColor = display.ColorsTemplate[0];
                            }
                            break;
                        case RecordColorMode.Polarity:
                            if (display.ColorsTemplate.Length >= 2)
                            {
                                if (depth <= display.DepthThreshold)
                                {
                                    sourceColor = display.ColorsTemplate[0];
                                }
                                else if (depth > display.DepthThreshold)
                                {
                                    sourceColor = display.ColorsTemplate[1];
                                }
                            }
                            break;
                        case RecordColorMode.Temp:
                            if (display.ColorTable != null)
                            {
                                ColorTable[] array = display.ColorTable;
                                for (int j = 0; j < array.Length; j++)
                                {
                                    ColorTable colorTable = array[j];
                                    if (depth >= colorTable.Min && depth < colorTable.Max)
                                    {
                                        sourceColor = colorTable.Color;
                                        break;
                                    }
                                }
                            }
                            break;
                        case RecordColorMode.Depth:
                            sourceColor = HCollector.FunctionClass.ConvertTools.GetDepthColor(depth, display.MinDepth, display.MaxDepth);
                            break;
                    }
                    // Each drawn record creates its own pen and sets text colour and background
                    // mode; all of them are restored and the pen deleted at the end of the block,
                    // so the DC is left as it was found.
                    int color = GDI.RGB(sourceColor.R, sourceColor.G, sourceColor.B);
                    int pen = GDI.CreatePen(0, 1, color);
                    int oldPen = GDI.SelectObject(hdc, pen);
                    int oldBkMode = GDI.SetBkMode(hdc, 1);
                    int oldTextColor = GDI.SetTextColor(hdc, color);
                    switch (display.Type)
                    {
                        // A filled square of side drawPointSize. Slip records also get an unfilled
                        // circle of radius drawPointSize drawn with the selected pen, so the ring
                        // is twice the square's width.
                        case RecordDisplayType.Square:
                            {
                                int brush = GDI.CreateSolidBrush(color);
                                RECT r = default(RECT);
                                r.Left = point.X - drawPointSize / 2;
                                r.Right = point.X + drawPointSize / 2;
                                r.Top = point.Y - drawPointSize / 2;
                                r.Bottom = point.Y + drawPointSize / 2;
                                GDI.FillRect(hdc, ref r, brush);
                                GDI.DeleteObject(brush);
                                if (slip)
                                {
                                    int oldBrush = GDI.SelectObject(hdc, GDI.GetStockObject(5));
                                    GDI.Ellipse(hdc, point.X - drawPointSize, point.Y - drawPointSize, point.X + drawPointSize, point.Y + drawPointSize);
                                    GDI.SelectObject(hdc, oldBrush);
                                }
                                break;
                            }
                        case RecordDisplayType.Circle:
                            {
                                int brush = GDI.CreateSolidBrush(color);
                                int oldBrush = GDI.SelectObject(hdc, brush);
                                RECT r = default(RECT);
                                r.Left = point.X - drawPointSize / 2;
                                r.Right = point.X + drawPointSize / 2;
                                r.Top = point.Y - drawPointSize / 2;
                                r.Bottom = point.Y + drawPointSize / 2;
                                GDI.Ellipse(hdc, r.Left, r.Top, r.Right, r.Bottom);
                                GDI.SelectObject(hdc, oldBrush);
                                GDI.DeleteObject(brush);
                                if (slip)
                                {
                                    int oldNullBrush = GDI.SelectObject(hdc, GDI.GetStockObject(5));
                                    GDI.Ellipse(hdc, point.X - drawPointSize, point.Y - drawPointSize, point.X + drawPointSize, point.Y + drawPointSize);
                                    GDI.SelectObject(hdc, oldNullBrush);
                                }
                                break;
                            }
                        // Triangle mode writes the depth value to the right of the point when the
                        // record has a depth, and draws a small filled arrowhead for slip records.
                        case RecordDisplayType.Triangle:
                            {
                                if ((source.SampleQuality & SampleQuality.Depth) != 0)
                                {
                                    int fontSize = drawPointSize;
                                    if (fontSize < 12)
                                    {
                                        fontSize = 12;
                                    }
                                    else if (fontSize > 48)
                                    {
                                        fontSize = 48;
                                    }
                                    int font = GDI.CreateFont(fontSize, 0, SingleSurveyLib.Properties.Resources.StrFontSystem);
                                    int oldFont = GDI.SelectObject(hdc, font);
                                    RECT r = default(RECT);
                                    r.Left = point.X;
                                    r.Right = point.X + drawPointSize;
                                    r.Top = point.Y - drawPointSize / 2;
                                    r.Bottom = point.Y + drawPointSize / 2;
                                    string text = depth.ToString(string.Concat("f", SingleSurveyLib.Properties.Resources.StrFpointhDigit));
                                    if ((source.SampleQuality & SampleQuality.PreDepth) != 0)
                                    {
                                        text = SingleSurveyLib.Properties.Resources.StrPreDepth + text;
                                    }
                                    GDI.DrawText(hdc, text, StringStream.GetByteCount(text), ref r, 292);
                                    GDI.SelectObject(hdc, oldFont);
                                    GDI.DeleteObject(font);
                                }
                                if (slip)
                                {
                                    int brush = GDI.CreateSolidBrush(color);
                                    int oldBrush = GDI.SelectObject(hdc, brush);
                                    // The arrowhead tip is at the point and its base lies 3/5 of
                                    // the size to the left. Example: size 10 gives base corners at
                                    // (x-6, y-5) and (x-6, y+5).
                                    Point[] points = new Point[4]
                                    {
                                        point,
                                        new Point(point.X - drawPointSize * 3 / 5, point.Y - drawPointSize / 2),
                                        new Point(point.X - drawPointSize * 3 / 5, point.Y + drawPointSize / 2),
                                        point
                                    };
                                    GDI.Polygon(hdc, points, points.Length);
                                    GDI.SelectObject(hdc, oldBrush);
                                    GDI.DeleteObject(brush);
                                }
                                break;
                            }
                    }
                    // The mark number font is clamped to 12..24 px; the text is measured first and
                    // then centred under the marker, starting drawPointSize below the point.
                    if (slip && display.ShowCode)
                    {
                        int fontSize = drawPointSize;
                        if (fontSize < 12)
                        {
                            fontSize = 12;
                        }
                        else if (fontSize > 24)
                        {
                            fontSize = 24;
                        }
                        int font = GDI.CreateFont(fontSize, 0, SingleSurveyLib.Properties.Resources.StrFontSystem);
                        int oldFont = GDI.SelectObject(hdc, font);
                        int oldBrush = GDI.SelectObject(hdc, GDI.GetStockObject(5));
                        RECT r = default(RECT);
                        string text = source.MarkNumber.ToString();
                        // This call starts from an empty RECT and is used to measure: the width
                        // and height are read back from r before the real draw.
                        GDI.DrawText(hdc, text, StringStream.GetByteCount(text), ref r, 1312);
                        int width = r.Right - r.Left;
                        int height = r.Bottom - r.Top;
                        r.Left = point.X - width / 2 - 2;
                        r.Right = point.X + width / 2 + 2;
                        r.Top = point.Y + drawPointSize;
                        r.Bottom = point.Y + drawPointSize + height + 4;
                        GDI.DrawText(hdc, text, StringStream.GetByteCount(text), ref r, 293);
                        GDI.SelectObject(hdc, oldBrush);
                        GDI.SelectObject(hdc, oldFont);
                        GDI.DeleteObject(font);
                    }
                    GDI.SelectObject(hdc, oldPen);
                    GDI.DeleteObject(pen);
                    GDI.SetBkMode(hdc, oldBkMode);
                    GDI.SetTextColor(hdc, oldTextColor);
                }
            }
            // The track is drawn only when the display config enables lines and there are at least
            // two vertices.
            if (!HiMaxSys.CurrentDisplayConfig.IsShowLine || list.Count <= 1)
            {
                return result;
            }
            // The polyline is split into pieces that lie inside the clip rectangle, and each
            // non-empty piece is drawn on its own.
            Point[][] lines = AreaClip.ClipPolyline(list.ToArray(), clipRect);
            if (lines.Length == 0)
            {
                return result;
            }
            lock (drawLayer.LayerDCLock)
            {
                IntPtr hdc = drawLayer.LayerDC;
                int pen = GDI.CreatePen(0, 1, GDI.RGB(0, 100, 0));
                int oldPen = GDI.SelectObject(hdc, pen);
                for (int k = 0; k < lines.Length; k++)
                {
                    Point[] line = lines[k];
                    if (line.Length == 0)
                    {
                        continue;
                    }
                    GDI.Polyline(hdc, line, line.Length);
                    result = true;
                }
                GDI.SelectObject(hdc, oldPen);
                GDI.DeleteObject(pen);
            }
            return result;
        }

        /// <summary>
        /// Draws one array of records from a single survey line onto drawLayer, projected with
        /// coord. Survey and slip records form the track; slip records also get a mark point and a
        /// mark number, and line names are written at chosen records. Every record inside clipRect
        /// is added to displayRecords. Returns true when a track point or a mark was drawn.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool DrawRecord(ChartLayer drawLayer, SingleRecord[] records, Rectangle clipRect, CoordinateLayer coord, string lineName)
        {
            IntPtr intPtr = drawLayer.LayerDC;
            // Track thinning threshold in pixels. It is 5 for other lines and 0 for the current
            // line, so every move of the live line's position extends its track.
            int num = 5;
            if (lineName == surveyLineManager.CurrentLineName)
            {
                num = 0;
            }
            bool result = false;
            List<Point> list = new List<Point>();
            // Screen position of the previous record (or last track point). (0,0) is treated as
            // not set, so no segment is drawn from it.
            Point emptyLine = default(Point);
            // GDI+ and raw GDI calls both draw on the same DC in this method: the GDI+ pen for
            // segments leaving the clip rectangle, raw GDI for everything else.
            using (Graphics graphics = Graphics.FromHdc(intPtr))
            {
                graphics.SmoothingMode = SmoothingMode.AntiAlias;
                graphics.SmoothingMode = SmoothingMode.HighQuality;
                graphics.CompositingQuality = CompositingQuality.HighQuality;
                lock (drawLayer.LayerDCLock)
                {
                    for (int i = 0; i < records.Length; i++)
                    {
                        SingleRecord sRecord = records[i];
                        Point point = coord.CoordToScreen(new PointXY(sRecord.SampleB, sRecord.SampleL));
                        // For a point outside the clip rectangle, a segment is drawn from the
                        // previous point if that one was inside and the track has started. This
                        // way the track visibly runs off the edge instead of stopping short.
                        if (!clipRect.Contains(point))
                        {
                            if (clipRect.Contains(emptyLine))
                            {
                                if (emptyLine != Point.Empty && list.Count != 0)
                                {
                                    using (Pen pen = new Pen(GetPointColor(sRecord), 1f))
                                    {
                                        graphics.DrawLine(pen, emptyLine, point);
                                    }
                                }
                            }
                            emptyLine = point;
                            continue;
                        }

                        // A pen of the record's colour is selected for this record, so
                        // DrawTrackLine and the mark-point outlines use it. It is restored and
                        // deleted once the record is done.
                        Color pointColor = GetPointColor(sRecord);
                        int color = GDI.RGB(pointColor.R, pointColor.G, pointColor.B);
                        int linePen = GDI.CreatePen(0, 1, color);
                        int oldPen = GDI.SelectObject(intPtr, linePen);
                        int oldBkMode = GDI.SetBkMode(intPtr, 1);
                        // Only records flagged as survey or slip extend the track. The first point
                        // that enters the clip rectangle is joined to the previous point, which
                        // can lie outside it, so the track re-enters from the edge.
                        if ((sRecord.SampleQuality & SampleQuality.Survey) == SampleQuality.Survey || (sRecord.SampleQuality & SampleQuality.SlipFlag) != 0)
                        {
                            if (list.Count == 0)
                            {
                                result = true;
                                list.Add(point);
                                if (i != 0 && emptyLine != Point.Empty)
                                {
                                    DrawTrackLine(intPtr, emptyLine, point, color);
                                }
                            }
                            else if (Math.Abs(point.X - list[list.Count - 1].X) > num || Math.Abs(point.Y - list[list.Count - 1].Y) > num)
                            {
                                // Moved more than num px on either axis: draw a segment from the
                                // last kept vertex and keep this point. Smaller moves are not
                                // kept, and the next point is measured from the same vertex.
                                DrawTrackLine(intPtr, list[list.Count - 1], point, color);
                                list.Add(point);
                            }
                            emptyLine = point;
                        }
                        // Slip records also get a marker and a mark number, and each of those
                        // methods checks the display flags itself.
                        if ((sRecord.SampleQuality & SampleQuality.SlipFlag) != 0)
                        {
                            result = true;
                            DrawMarkPoint(intPtr, point, color, sRecord);
                            DrawMarkNumber(intPtr, point, color, sRecord);
                        }
                        GDI.SelectObject(intPtr, oldPen);
                        GDI.DeleteObject(linePen);
                        GDI.SetBkMode(intPtr, oldBkMode);
                        // Name labels on the current line go at mark 1, plus the manager's
                        // MarkNumber when Tag is true. On other lines they go at mark 1, or at the
                        // last record of the array when this is the first cell DrawRecords has
                        // drawn for that line.
                        if (surveyLineManager.CurrentLineName == lineName)
                        {
                            if ((bool)Tag)
                            {
                                if (records[i].MarkNumber == 1 || records[i].MarkNumber == surveyLineManager.MarkNumber)
                                {
                                    DrawLineName(intPtr, point, ColorTranslator.ToWin32(HiMaxSys.themestyle.Text_forecolor), lineName);
                                }
                            }
                            else if (records[i].MarkNumber == 1)
                            {
                                DrawLineName(intPtr, point, ColorTranslator.ToWin32(HiMaxSys.themestyle.Text_forecolor), lineName);
                            }
                        }
                        else if (records[i].MarkNumber == 1 || 1 == cellCount && i == records.Length - 1)
                        {
                            DrawLineName(intPtr, point, ColorTranslator.ToWin32(HiMaxSys.themestyle.Text_forecolor), lineName);
                        }
                        // Every record inside the clip rectangle is registered for Select, whether
                        // or not it produced a track point or a marker.
                        lock (displayRecordsLock)
                        {
                            displayRecords.Add(new SelectRecordValue(lineName, sRecord));
                        }
                    }
                }
                graphics.Dispose();
            }
            return result;
        }

        /// <summary>
        /// Picks a record's colour from its SampleDepthH using the current colour mode. The result
        /// is blue when the mode's data is missing or no rule matches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private System.Drawing.Color GetPointColor(SingleRecord sr)
        {
            RecordDisplay recordDisplay = currentDisplay;
            double sampleDepthH = sr.SampleDepthH;
            Color result = Color.Blue;
            switch (recordDisplay.ColorMode)
            {
                case RecordColorMode.Single:
                    if (recordDisplay.ColorsTemplate.Length != 0)
                    {
                        result = recordDisplay.ColorsTemplate[0];
                    }
                    break;
                // Polarity needs at least two template colours: depths up to and including the
                // threshold take the first, deeper ones the second. Example: threshold 10 and
                // depth 10 gives the first colour.
                case RecordColorMode.Polarity:
                    if (recordDisplay.ColorsTemplate.Length >= 2)
                    {
                        if (sampleDepthH <= recordDisplay.DepthThreshold)
                        {
                            result = recordDisplay.ColorsTemplate[0];
                        }
                        else if (sampleDepthH > recordDisplay.DepthThreshold)
                        {
                            result = recordDisplay.ColorsTemplate[1];
                        }
                    }
                    break;
                // Temp mode takes the first table entry with Min <= depth < Max. A depth equal to
                // an entry's Max falls to the next entry or stays blue.
                case RecordColorMode.Temp:
                    if (recordDisplay.ColorTable != null)
                    {
                        ColorTable[] colorTable = recordDisplay.ColorTable;
                        for (int num = 0; num < colorTable.Length; num++)
                        {
                            ColorTable colorTable2 = colorTable[num];
                            if (sampleDepthH >= colorTable2.Min && sampleDepthH < colorTable2.Max)
                            {
                                result = colorTable2.Color;
                                break;
                            }
                        }
                    }
                    break;
                case RecordColorMode.Depth:
                    result = HCollector.FunctionClass.ConvertTools.GetDepthColor(sampleDepthH, recordDisplay.MinDepth, recordDisplay.MaxDepth);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Draws the marker shape for a slip-flagged record when mark points are shown, choosing
        /// the shape by display type and using the current drawPointSize.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawMarkPoint(IntPtr hdc, Point pt, int color, SingleRecord sr)
        {
            RecordDisplay recordDisplay = currentDisplay;
            if (!recordDisplay.ShowMarkPoint)
            {
                return;
            }
            if ((sr.SampleQuality & SampleQuality.SlipFlag) == 0)
            {
                return;
            }
            switch (recordDisplay.Type)
            {
                case RecordDisplayType.Circle:
                    DrawEllipsePoint(hdc, pt, drawPointSize, color);
                    break;
                case RecordDisplayType.Square:
                    DrawRectPoint(hdc, pt, drawPointSize, color);
                    break;
                case RecordDisplayType.Triangle:
                    DrawTextPoint(hdc, pt, drawPointSize, color, sr);
                    break;
            }
        }

        /// <summary>
        /// Filled square of side pointSize centred on the point, followed by an unfilled ring of
        /// radius pointSize drawn with the pen the caller selected. When pointSize is 0, only the
        /// ring call is made.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawRectPoint(IntPtr hdc, Point pt, int pointSize, int color)
        {
            if (pointSize != 0)
            {
                int brush = GDI.CreateSolidBrush(color);
                RECT r = default(RECT);
                // Integer halving drops odd remainders. Example: pointSize 7 gives 3 px on each
                // side, so the square is 6 px wide.
                r.Left = pt.X - pointSize / 2;
                r.Right = pt.X + pointSize / 2;
                r.Top = pt.Y - pointSize / 2;
                r.Bottom = pt.Y + pointSize / 2;
                GDI.FillRect(hdc, ref r, brush);
                GDI.DeleteObject(brush);
            }
            int oldBrush = GDI.SelectObject(hdc, GDI.GetStockObject(5));
            GDI.Ellipse(hdc, pt.X - pointSize, pt.Y - pointSize, pt.X + pointSize, pt.Y + pointSize);
            GDI.SelectObject(hdc, oldBrush);
        }

        /// <summary>
        /// Filled circle of diameter pointSize with a ring of radius pointSize around it. The
        /// temporary brush is selected and then restored before it is deleted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawEllipsePoint(IntPtr hdc, Point pt, int pointSize, int color)
        {
            if (pointSize != 0)
            {
                int brush = GDI.CreateSolidBrush(color);
                int oldBrush = GDI.SelectObject(hdc, brush);
                RECT r = default(RECT);
                r.Left = pt.X - pointSize / 2;
                r.Right = pt.X + pointSize / 2;
                r.Top = pt.Y - pointSize / 2;
                r.Bottom = pt.Y + pointSize / 2;
                GDI.Ellipse(hdc, r.Left, r.Top, r.Right, r.Bottom);
                GDI.SelectObject(hdc, oldBrush);
                GDI.DeleteObject(brush);
            }
            int oldNullBrush = GDI.SelectObject(hdc, GDI.GetStockObject(5));
            GDI.Ellipse(hdc, pt.X - pointSize, pt.Y - pointSize, pt.X + pointSize, pt.Y + pointSize);
            GDI.SelectObject(hdc, oldNullBrush);
        }

        /// <summary>
        /// Text-style marker: the depth value beside the point when the record carries a depth, and
        /// a filled arrowhead pointing at the point when it is slip-flagged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawTextPoint(IntPtr hdc, Point pt, int pointSize, int color, SingleRecord sr)
        {
            if ((sr.SampleQuality & SampleQuality.Depth) != 0)
            {
                // Font height follows the marker size but is clamped to 12..48 px. Example: size 8
                // gives 12 px, and size 60 gives 48 px.
                int num = pointSize;
                if (num < 12)
                {
                    num = 12;
                }
                else if (num > 48)
                {
                    num = 48;
                }
                int font = GDI.CreateFont(num, 0, SingleSurveyLib.Properties.Resources.StrFontSystem);
                int oldFont = GDI.SelectObject(hdc, font);
                RECT r = default(RECT);
                r.Left = pt.X;
                r.Right = pt.X + pointSize;
                r.Top = pt.Y - pointSize / 2;
                r.Bottom = pt.Y + pointSize / 2;
                // The number of decimals comes from a resource string added to the "f" format, and
                // a prefix marks predicted depths.
                string text = sr.SampleDepthH.ToString(string.Concat("f", SingleSurveyLib.Properties.Resources.StrFpointhDigit));
                if ((sr.SampleQuality & SampleQuality.PreDepth) != 0)
                {
                    text = SingleSurveyLib.Properties.Resources.StrPreDepth + text;
                }
                GDI.SetTextColor(hdc, color);
                GDI.DrawText(hdc, text, StringStream.GetByteCount(text), ref r, 292);
                GDI.SelectObject(hdc, oldFont);
                GDI.DeleteObject(font);
            }
            // Same arrowhead as in DrawRecordEx: tip at the point, base 3/5 of pointSize to the
            // left, pointSize tall.
            if ((sr.SampleQuality & SampleQuality.SlipFlag) != 0)
            {
                int brush = GDI.CreateSolidBrush(color);
                int oldBrush = GDI.SelectObject(hdc, brush);
                Point[] points = new Point[4]
                {
                    pt,
                    new Point(pt.X - pointSize * 3 / 5, pt.Y - pointSize / 2),
                    new Point(pt.X - pointSize * 3 / 5, pt.Y + pointSize / 2),
                    pt
                };
                GDI.Polygon(hdc, points, points.Length);
                GDI.SelectObject(hdc, oldBrush);
                GDI.DeleteObject(brush);
            }
        }

        /// <summary>
        /// Writes a slip record's mark number centred under its marker, only when mark points and
        /// codes are both shown. The text colour is restored afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawMarkNumber(IntPtr hdc, Point pt, int color, SingleRecord sr)
        {
            RecordDisplay recordDisplay = currentDisplay;
            if (!recordDisplay.ShowMarkPoint)
            {
                return;
            }
            if ((sr.SampleQuality & SampleQuality.SlipFlag) == 0 || !recordDisplay.ShowCode)
            {
                return;
            }
            int oldTextColor = GDI.SetTextColor(hdc, color);
            // Font height is drawPointSize clamped to 12..24 px.
            int num = drawPointSize;
            if (num < 12)
            {
                num = 12;
            }
            else if (num > 24)
            {
                num = 24;
            }
            int font = GDI.CreateFont(num, 0, SingleSurveyLib.Properties.Resources.StrFontSystem);
            int oldFont = GDI.SelectObject(hdc, font);
            int oldBrush = GDI.SelectObject(hdc, GDI.GetStockObject(5));
            RECT r = default(RECT);
            string text = sr.MarkNumber.ToString();
            // Drawing into an empty RECT here serves as measurement: width and height are read
            // back from r.
            GDI.DrawText(hdc, text, StringStream.GetByteCount(text), ref r, 1312);
            int width = r.Right - r.Left;
            int height = r.Bottom - r.Top;
            // The label box is padded 2 px on each side and 4 px in height, and starts
            // drawPointSize below the point so it clears the marker. Example: text 20×14 at point
            // (100, 50) with size 8 gives left 88, right 112, top 58, bottom 76.
            r.Left = pt.X - width / 2 - 2;
            r.Right = pt.X + width / 2 + 2;
            r.Top = pt.Y + drawPointSize;
            r.Bottom = pt.Y + drawPointSize + height + 4;
            GDI.DrawText(hdc, text, StringStream.GetByteCount(text), ref r, 293);
            GDI.SelectObject(hdc, oldBrush);
            GDI.SelectObject(hdc, oldFont);
            GDI.DeleteObject(font);
            GDI.SetTextColor(hdc, oldTextColor);
        }

        /// <summary>
        /// Writes a line's name centred horizontally with its top at the point, in the colour
        /// passed in. Text colour and background mode are set only for this call and restored
        /// after.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawLineName(IntPtr hdc, Point pt, int color, string lineName)
        {
            int oldTextColor = GDI.SetTextColor(hdc, color);
            int oldBkMode = GDI.SetBkMode(hdc, 0);
            // Font height is drawPointSize clamped to 13..24 px.
            int num = drawPointSize;
            if (num < 13)
            {
                num = 13;
            }
            else if (num > 24)
            {
                num = 24;
            }
            int font = GDI.CreateFont(num, 0, SingleSurveyLib.Properties.Resources.StrFontSystem);
            int oldFont = GDI.SelectObject(hdc, font);
            RECT r = default(RECT);
            // The first call measures the name into the empty RECT; the second draws it in the box
            // built from that size.
            GDI.DrawText(hdc, lineName, StringStream.GetByteCount(lineName), ref r, 1312);
            int width = r.Right - r.Left;
            int height = r.Bottom - r.Top;
            r.Left = pt.X - width / 2 - 2;
            r.Right = pt.X + width / 2 + 2;
            r.Top = pt.Y;
            r.Bottom = pt.Y + height + 4;
            GDI.DrawText(hdc, lineName, StringStream.GetByteCount(lineName), ref r, 293);
            GDI.SetBkMode(hdc, oldBkMode);
            GDI.SelectObject(hdc, oldFont);
            GDI.DeleteObject(font);
            GDI.SetTextColor(hdc, oldTextColor);
        }

        /// <summary>
        /// Draws one track segment with whatever pen is selected in hdc, only when the display
        /// config enables lines.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawTrackLine(IntPtr hdc, Point pt1, Point pt2, int color)
        {
            if (HiMaxSys.CurrentDisplayConfig.IsShowLine)
            {
                GDI.MoveTo(hdc, pt1.X, pt1.Y);
                GDI.LineTo(hdc, pt2.X, pt2.Y);
            }
        }

        /// <summary>
        /// Draws every visible survey line onto drawLayer, from the last line to the first and from
        /// the last cell to the first. Detail is reduced when a line or cell is smaller on screen
        /// than drawPointSpace, and the loop checks restartDrawLayer to give up early.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawRecords(ChartLayer drawLayer, CoordinateLayer coord)
        {
            Rectangle rect = new Rectangle(Point.Empty, drawLayer.LayerSize);
            try
            {
                SurveyLine[] surveyLines = surveyLineManager.SurveyLines;
                for (int i = surveyLines.Length - 1; i >= 0; i--)
                {
                    // Set by Invalidate when the scale changes, so a pass that is already out of
                    // date stops drawing.
                    if (restartDrawLayer)
                    {
                        return;
                    }
                    SurveyLine surveyLine = surveyLines[i];
                    // cellCount counts the cells drawn for this line; DrawRecord uses it to put a
                    // name label at the end of the first cell it draws.
                    cellCount = 0;
                    if (!surveyLine.bShow || surveyLine.CellsCount == 0)
                    {
                        continue;
                    }
                    int size = 0;
                    // A line whose bounding rectangle is off screen is skipped without visiting
                    // its cells.
                    if (!Contain(surveyLine.ShowRect, ref size))
                    {
                        continue;
                    }
                    int cellsCount = surveyLine.CellsCount;
                    // A line smaller on screen than the marker spacing is cut to one cell: the
                    // loop then visits only index 0.
                    if (size < drawPointSpace)
                    {
                        cellsCount = 1;
                    }
                    for (int j = cellsCount - 1; j >= 0; j--)
                    {
                        if (restartDrawLayer)
                        {
                            return;
                        }
                        RecordPointsCell recordPointsCell = surveyLine[j];
                        if (recordPointsCell.Count == 0)
                        {
                            continue;
                        }
                        int cellSize = 0;
                        if (!Contain(recordPointsCell.ShowRect, ref cellSize))
                        {
                            continue;
                        }
                        SingleRecord[] records;
                        // A cell smaller than the spacing is drawn as just its first and last
                        // records, so it still shows as a short track.
                        if (cellSize >= drawPointSpace)
                        {
                            records = recordPointsCell.Records;
                        }
                        else
                        {
                            records = new SingleRecord[]
                            {
                                recordPointsCell[0],
                                recordPointsCell[recordPointsCell.Count - 1]
                            };
                        }
                        cellCount++;
                        if (DrawRecord(drawLayer, records, rect, coord, surveyLine.LineName))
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
        /// Returns the first displayed record, in the order records were drawn, whose position in
        /// the current view lies within 9 px of pt on both axes; returns null when none is that
        /// close. Positions are projected again with coordLayer on every call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SelectRecordValue Select(Point pt)
        {
            lock (displayRecordsLock)
            {
                foreach (SelectRecordValue displayRecord in displayRecords)
                {
                    SingleRecord record = displayRecord.Record;
                    Point point = coordLayer.CoordToScreen(new PointXY(record.SampleB, record.SampleL));
                    // The test is strictly less than 10 px on each axis, so the hit area is a
                    // square, not a circle.
                    if (Math.Abs(point.X - pt.X) >= 10)
                    {
                        continue;
                    }
                    if (Math.Abs(point.Y - pt.Y) >= 10)
                    {
                        continue;
                    }
                    return displayRecord;
                }
            }
            return null;
        }
    }
}
