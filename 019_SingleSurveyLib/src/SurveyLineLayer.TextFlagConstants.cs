/*
 * Draws the records of survey lines onto this chart layer and keeps a list of the drawn records
 * for hit-testing by Select. Invalidate works out the point size and spacing in screen pixels from
 * the display settings and clears the list. It then reprojects the last finished background image,
 * draws the newly buffered records and the depth legend, and starts or signals the background
 * thread that runs DrawMap. DrawMap redraws every visible line into redrawMegerLayer, publishes a
 * copy to redrawChartMap, overlays the buffered records and projects the result onto this layer.
 * The flags restartDrawLayer and updateDrawLayer are shared between the caller of Invalidate and
 * that thread; they make a pass stop early or run again when the view changes while drawing.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Collections.Generic;
using WindowsAPI;
using Collector;
using SurveyLib;
using HCollector.DataSturct;
using SCollector.FunctionClass;
namespace SingleSurveyLib
{
    public partial class SurveyLineLayer : ChartLayer
    {
        /// <summary>
        /// DrawText format flags, combined with | by the text helpers below. TextCalcRect makes
        /// DrawText only measure the string into the rectangle without drawing it, so each label is
        /// measured first and then drawn centred.
        /// </summary>
        const int TextCenter = 0x1;
        const int TextVCenter = 0x4;
        const int TextSingleLine = 0x20;
        const int TextNoClip = 0x100;
        const int TextCalcRect = 0x400;

        /// <summary>
        /// The display name is read from the resources on every get.
        /// </summary>
        public override string LayerName
        {
            get { return Properties.Resources.StrSurveyLineLayer; }
        }

        /// <summary>
        /// Display settings read by every drawing method here. drawPointSize and drawPointSpace are
        /// derived from them only in Invalidate, so assigning new settings changes the sizes only
        /// after the next Invalidate.
        /// </summary>
        SCollector.FunctionClass.RecordDisplay currentDisplay;
        /// <summary>
        /// 当前记录图层的显示模式
        /// </summary>
        public SCollector.FunctionClass.RecordDisplay CurrentDisplayParams
        {
            get
            {
                return currentDisplay;
            }
            set
            {
                currentDisplay = value;
            }
        }

        void surveyLineManager_AfterAddSurveyLine(object sender, SurveyLine line)
        {
            // Dropping the remembered record keeps the first batch of a new line from being joined
            // to the last point of the previous line in DrawBufferRecords.
            lastDrawRecord = null;
        }

        bool Contain(AreaRect rect, ref int size)
        {
            // The four corners of the geographic rectangle are projected to screen points and
            // clipped against the layer bounds. The result tells whether any part is on screen,
            // and gives a rough screen size.
            Point[] pts = new Point[5];
            coordLayer.CoordToScreen(rect.ToNorth, rect.ToEast, ref pts[0]);
            coordLayer.CoordToScreen(rect.ToNorth, rect.ToWest, ref pts[1]);
            coordLayer.CoordToScreen(rect.ToSouth, rect.ToWest, ref pts[2]);
            coordLayer.CoordToScreen(rect.ToSouth, rect.ToEast, ref pts[3]);
            // Repeating the first corner closes the polygon before clipping.
            pts[4] = pts[0];
            AreaClip.ClipPolygon(ref pts, new Rectangle(new Point(), LayerSize));
            // Fewer than three points after clipping means the rectangle is off screen; false is
            // returned and size keeps its old value.
            if (pts.Length > 2)
            {
                // Size is the distance between points 0 and 2 of the clipped polygon, which for an
                // unclipped rectangle are opposite corners. Example: corners (0,0) and (30,40)
                // give sqrt(900+1600) = 50 pixels.
                int m = pts[0].X - pts[2].X;
                int m1 = pts[0].Y - pts[2].Y;
                size = (int)Math.Sqrt(m * m + m1 * m1);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 在最新的数据点之后填充回波数据
        /// </summary>
        public void DrawBufferRecords()
        {
            // Takes the records buffered since the last flush and draws them straight onto this
            // layer, so new data appears without waiting for a full background redraw.
            lastRecords = (SingleRecord[])surveyLineManager.GetBuffer();
            Rectangle rect = new Rectangle(new Point(), LayerSize);
            List<SingleRecord> rs = new List<SingleRecord>();
            // The last record of the previous batch is put first so DrawRecord has a track point
            // to continue from. Without it, the first new point would start a fresh track and
            // leave a gap between batches.
            if (lastDrawRecord != null)
            {
                rs.Add(lastDrawRecord);
            }
            rs.AddRange(lastRecords);
            lock (LayerDCLock)
            {
                // IsNull is cleared only when DrawRecord reports that it drew a track or mark
                // point.
                if (DrawRecord(this, rs.ToArray(), rect, coordLayer, surveyLineManager.CurrentLineName))
                {
                    IsNull = false;
                }
            }
            // An empty buffer leaves lastDrawRecord pointing at the older record, so the track
            // still joins up on the next batch.
            if (lastRecords.Length > 0)
            {
                lastDrawRecord = lastRecords[lastRecords.Length - 1];
            }
            // lastRecords still holds the array read above after the flush; DrawMap draws it again
            // on top of each full redraw.
            surveyLineManager.FlushBuffer();
        }

        public override void Invalidate()
        {
            // Point size in pixels is clamped to 0..100. Example: a RectSize that maps to 140
            // pixels gives drawPointSize 100.
            int size = (int)coordLayer.GetScreenLength(this.currentDisplay.RectSize);
            if (size < 0)
                size = 0;
            else if (size > 100)
                size = 100;
            drawPointSize = size;
            // Spacing is at least 5 pixels and never smaller than the point size. Example: a
            // spacing of 3 pixels with drawPointSize 8 becomes 5, then 8.
            size = (int)coordLayer.GetScreenLength(this.currentDisplay.ShowSpace);
            if (size < 5)
            {
                size = 5;
            }
            if (size < drawPointSize)
            {
                size = drawPointSize;
            }
            drawPointSpace = size;//绘图间隔不小于绘图点大小
            // Screen positions change with the view, so the hit-test list is emptied here and
            // refilled as records are drawn again.
            lock (displayRecordsLock)
            {
                displayRecords.Clear();
            }
            lock (LayerDCLock)
            {
                base.Invalidate();
                // redrawChartMapFlag is set by DrawMap once a full render exists. Reprojecting
                // that image to the current view shows the old result at the new position until
                // the thread finishes a new pass.
                if (redrawChartMapFlag)
                {
                    Collector.CoordinateLayer.LayerCoordinateConvert(coordLayer, this, redrawChartMap, redrawChartMap);
                }
                // DrawBufferRecords takes LayerDCLock again; this works because the same thread
                // already holds it and C# locks are reentrant.
                DrawBufferRecords();
                // The legend is drawn after the records so it stays on top of them.
                if (DrawGradient(this.LayerDC))
                {
                    IsNull = false;
                }
            }
            //如果绘图线程未启动，则启动绘图线程
            if (processStatus == ProcessStatus.Stopped)
            {
                // The thread gets the caller's cultures so resource strings and number formats
                // match the UI. processStatus is set to Normal before Start, so a second
                // Invalidate before the thread runs only sets the flags and does not start another
                // thread.
                drawThread = new System.Threading.Thread(this.DrawMap);
                restartDrawLayer = false;
                drawThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                drawThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                processStatus = ProcessStatus.Normal;
                drawThread.IsBackground = true;
                drawThread.Start();//开始执行绘图线程
            }
            else
            {
                // While a pass runs, a scale change on a rendered map, outside follow mode, makes
                // DrawRecords abort the current pass. updateDrawLayer makes DrawMap run one more
                // pass in every case.
                if (!FollowMode && redrawChartMapFlag && redrawChartMap.CurrentScale != coordLayer.CurrentScale)
                {
                    restartDrawLayer = true;
                }
                updateDrawLayer = true;
            }
        }

        /// <summary>
        /// Draws a colour legend only in ColorCloth mode. The bar sits at x=10 from y=125, is
        /// LayerSize.Height-200 high and is split into four equal bands. Each band is filled with a
        /// gradient between the colours of its two bounding depths, and a tick and a value are
        /// drawn at each boundary. Returns true only when it drew. Example: MinDepth 0 and MaxDepth
        /// 20 give labels 0, 5, 10, 15, 20, with "≥" on the top one and "≤" on the bottom one.
        /// </summary>
        bool DrawGradient(IntPtr hdc)
        {
            Rectangle rect = new Rectangle(10, 125, 10, this.LayerSize.Height - 200);
            double min = currentDisplay.MinDepth;
            double max = currentDisplay.MaxDepth;
            PointF[] pts = new PointF[]{new PointF(rect.X, rect.Y),
                             new PointF(rect.X, rect.Y+rect.Height/4f),
                             new PointF(rect.X, rect.Y+rect.Height/2f),
                             new PointF(rect.X, rect.Y+rect.Height*3/4f),
                             new PointF(rect.X, rect.Y+rect.Height)
            };
            double[] values = new double[] { min,min + (max - min) / 4,min + (max - min) / 2,min + (max - min) * 3 / 4, min + (max - min) };
            // The mode is checked after the values are built; on false the callers leave IsNull as
            // it was.
            if (currentDisplay.ColorMode != RecordColorMode.ColorCloth)
            {
                return false;
            }
            Color[] colors = new Color[] { 
                HCollector.FunctionClass.ConvertTools.GetDepthColor(values[0], min,max),
                HCollector.FunctionClass.ConvertTools.GetDepthColor(values[1], min,max),
                HCollector.FunctionClass.ConvertTools.GetDepthColor(values[2], min,max),
                HCollector.FunctionClass.ConvertTools.GetDepthColor(values[3], min,max),
                HCollector.FunctionClass.ConvertTools.GetDepthColor(values[4], min,max)
            };
            using (Graphics g = Graphics.FromHdc(hdc))
            {
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                using (Pen axisPen = new Pen(HiMaxSys.themestyle.Text_forecolor, 2))
                using (Font textFont = new Font(Properties.Resources.SongtiFont, 10))
                using (StringFormat sf = new StringFormat())
                using (Brush txtBrush = new SolidBrush(HiMaxSys.themestyle.Text_forecolor))
                {
                    sf.LineAlignment = StringAlignment.Center;
                    for (int i = 0; i < 4; i++)
                    {
                        // Band i spans from boundary i down to boundary i+1, so four bands use all
                        // five points.
                        RectangleF gradientRect = new RectangleF(pts[i].X, pts[i].Y, rect.Width, pts[i + 1].Y - pts[i].Y);
                        string value = values[i].ToString(Properties.Resources._F3);
                        using (System.Drawing.Drawing2D.LinearGradientBrush gradientBrush = new System.Drawing.Drawing2D.LinearGradientBrush(
                             new PointF(pts[i].X, pts[i].Y - 1), pts[i + 1], colors[i], colors[i + 1]))
                        {
                            g.FillRectangle(gradientBrush, gradientRect);
                        }
                        // A 5-pixel tick to the right of the bar at the top of each band, with its
                        // label just after the tick.
                        g.DrawLine(axisPen, pts[i].X + rect.Width, pts[i].Y + 1, pts[i].X + rect.Width + 5, pts[i].Y + 1);
                        if (i == 0)
                        {
                            value = "≥" + value;
                        }
                        g.DrawString(value, textFont, txtBrush, pts[i].X + rect.Width + 5, pts[i].Y + 1, sf);
                    }
                    // The bottom boundary has no band of its own, so its tick and "≤" label are
                    // drawn after the loop.
                    g.DrawLine(axisPen, pts[4].X + rect.Width, pts[4].Y - 1, pts[4].X + rect.Width + 5, pts[4].Y - 1);
                    g.DrawString("≤" + values[4].ToString(Properties.Resources._F3), textFont, txtBrush, pts[4].X + rect.Width + 5, pts[4].Y + 1, sf);
                }
            }
            return true;
        }

        public override void Dispose()
        {
            // The drawing thread is stopped before the two off-screen layers it uses are disposed;
            // any exception while stopping it is ignored.
            if (drawThread != null)
            {
                try
                {
                    if (drawThread.IsAlive)
                    {
                        drawThread.Abort();
                    }
                }
                catch { }
            }
            redrawChartMap.Dispose();
            redrawMegerLayer.Dispose();
            base.Dispose();
        }

        void DrawMap()
        {
            // Each pass copies the current view into redrawMegerLayer, redraws all lines there,
            // publishes a copy to redrawChartMap, overlays the buffered records, then projects the
            // image onto this layer and pushes it to the screen. The loop repeats while Invalidate
            // asked for an update during the pass.
            processStatus = ProcessStatus.Normal;
            while (true)
            {
                // Both flags are cleared at the start, so any request made during this pass is
                // seen by the checks below.
                restartDrawLayer = false;
                updateDrawLayer = false;
                redrawMegerLayer.MinScale = coordLayer.MinScale;
                redrawMegerLayer.CurrentAngle = coordLayer.CurrentAngle;
                redrawMegerLayer.CurrentScale = coordLayer.CurrentScale;
                redrawMegerLayer.CurrentOrgPt = coordLayer.CurrentOrgPt;
                // The off-screen layer is resized only when the size differs; otherwise it is just
                // cleared.
                if (redrawMegerLayer.LayerSize != this.LayerSize)
                {
                    redrawMegerLayer.Resize(this.LayerSize);
                }
                else
                {
                    redrawMegerLayer.Clear();
                }
                // If a new request already arrived before drawing began, the pass starts over with
                // the newer view.
                if (updateDrawLayer)
                {//绘制前已请求更新，则重新开始
                    continue;
                }
                // DrawRecords returns early when restartDrawLayer is set; the partial image is
                // still published and the loop runs again because updateDrawLayer is also set.
                DrawRecords(redrawMegerLayer, redrawMegerLayer);
                lock (redrawChartMap.LayerDCLock)
                {
                    // redrawChartMap keeps the finished image together with the view it was drawn
                    // at, which Invalidate needs to reproject it to a later view.
                    if (redrawChartMap.LayerSize != this.LayerSize)
                    {
                        redrawChartMap.Resize(this.LayerSize);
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
                // lastRecords is null until the first DrawBufferRecords. The buffered records are
                // drawn after the copy, so redrawChartMap does not contain them.
                if (lastRecords != null)
                {
                    Rectangle rect = new Rectangle(new Point(), LayerSize);
                    List<SingleRecord> recordList = new List<SingleRecord>();
                    if (lastDrawRecord != null)
                    {
                        recordList.Add(lastDrawRecord);
                    }
                    recordList.AddRange(lastRecords);
                    if (DrawRecord(redrawMegerLayer, recordList.ToArray(), rect, redrawMegerLayer, surveyLineManager.CurrentLineName))
                    {
                        redrawMegerLayer.IsNull = false;
                    }
                }
                lock (LayerDCLock)
                {
                    // The image was drawn with the view captured at the start of the pass;
                    // LayerCoordinateConvert maps it to coordLayer's current view in case the user
                    // panned or zoomed meanwhile.
                    Clear();
                    Collector.CoordinateLayer.LayerCoordinateConvert(coordLayer, this, redrawMegerLayer, redrawMegerLayer);
                    if (DrawGradient(this.LayerDC))
                    {
                        IsNull = false;
                    }
                }
                UpdateToScreen();
                // The thread ends only after a pass with no new request. processStatus then goes
                // back to Stopped, so the next Invalidate starts a new thread.
                if (!updateDrawLayer)
                {
                    break;
                }
            }
            processStatus = ProcessStatus.Stopped;
        }

        bool DrawRecordEx(ChartLayer drawLayer, SingleRecord[] records, Rectangle clipRect, CoordinateLayer coord, string lineName)
        {
            // Another renderer with stricter thinning than DrawRecord. Mark points are drawn only
            // when at least 2*drawPointSpace away from the last drawn mark, and other records only
            // when at least drawPointSpace away from the last drawn one. Other records are skipped
            // entirely when ShowMarkPoint is on. Track points come from all records, on screen or
            // not, and the clipped polyline is drawn at the end. Returns true if any point or
            // track segment was drawn.
            SCollector.FunctionClass.RecordDisplay displayParams = currentDisplay;
            bool result = false;
            List<Point> trackLinePoints = new List<Point>();
            // lastPoint and lastMarkPoint start at (0,0). Example: with drawPointSpace 8, a first
            // ordinary point at (3,4) is within 8 on both axes and is skipped.
            Point lastPoint = new Point(), lastMarkPoint = new Point(), pt;
            for (int i = 0; i < records.Length; i++)
            {
                SingleRecord sr = records[i];
                pt = coord.CoordToScreen(new PointXY(sr.SampleB, sr.SampleL));
                // A track point is kept when it moves more than 5 pixels on either axis from the
                // last kept one. Example: last (100,100), new (104,106) is kept because 6 > 5.
                if (trackLinePoints.Count == 0
                    || Math.Abs(pt.X - trackLinePoints[trackLinePoints.Count - 1].X) > 5
                    || Math.Abs(pt.Y - trackLinePoints[trackLinePoints.Count - 1].Y) > 5)
                { //如果相对于上个点拉开了距离，则记录航迹点
                    trackLinePoints.Add(pt);
                }
                // Off-screen records still added their track point above, so the line can run
                // through the clip edge.
                if (!clipRect.Contains(pt))
                { //如果不包含当前位置
                    continue;
                }
                bool isMarkPoint = (sr.SampleQuality & SRecordQuality.MarkPoint) == SRecordQuality.MarkPoint;
                if (isMarkPoint)
                {
                    // A record is skipped only when it is close on both axes. Example:
                    // drawPointSpace 6, last mark (100,100): (110,100) is skipped since 10 < 12
                    // and 0 < 12, but (113,100) is drawn.
                    if (Math.Abs(pt.X - lastMarkPoint.X) < drawPointSpace * 2 && Math.Abs(pt.Y - lastMarkPoint.Y) < drawPointSpace * 2)
                    {
                        continue;
                    }
                    lastMarkPoint = pt;
                }
                else
                {
                    if (displayParams.ShowMarkPoint)
                    {
                        continue;
                    }
                    if (Math.Abs(pt.X - lastPoint.X) < drawPointSpace && Math.Abs(pt.Y - lastPoint.Y) < drawPointSpace)
                    {
                        continue;
                    }
                    lastPoint = pt;
                }
                result = true;
                // Every record drawn here becomes selectable through Select.
                lock (displayRecordsLock)
                {
                    displayRecords.Add(new SelectRecordValue(lineName, sr));
                }
                lock (drawLayer.LayerDCLock)
                {
                    IntPtr hdc = drawLayer.LayerDC;
                    // The pen, background mode and text colour set here are restored and the pen
                    // deleted at the end of this block, after the shape and label calls.
                    Color color = GetPointColor(sr);
                    int c = WindowsAPI.GDI.RGB(color.R, color.G, color.B);
                    int pen = WindowsAPI.GDI.CreatePen(0, 1, c);
                    int oldPenPtr = WindowsAPI.GDI.SelectObject(hdc, pen);
                    int nBefore = WindowsAPI.GDI.SetBkMode(hdc, 1);
                    int oldTextColor = WindowsAPI.GDI.SetTextColor(hdc, c);
                    RecordDisplayType markType = displayParams.Type;
                    switch (markType)
                    {
                        // Filled square centred on the point. Integer halving makes odd sizes lose
                        // a pixel: size 5 gives X-2 to X+2.
                        case RecordDisplayType.图标:
                            {
                                int brush = WindowsAPI.GDI.CreateSolidBrush(c);
                                WindowsAPI.RECT rect = new WindowsAPI.RECT();
                                rect.Left = pt.X - drawPointSize / 2;
                                rect.Right = pt.X + drawPointSize / 2;
                                rect.Top = pt.Y - drawPointSize / 2;
                                rect.Bottom = pt.Y + drawPointSize / 2;
                                WindowsAPI.GDI.FillRect(hdc, ref rect, brush);
                                WindowsAPI.GDI.DeleteObject(brush);
                            }
                            break;
                        // The brush must be selected for Ellipse to fill; it is swapped back
                        // before being deleted.
                        case RecordDisplayType.几何:
                            {
                                int brush = WindowsAPI.GDI.CreateSolidBrush(c);
                                int oldBrush = WindowsAPI.GDI.SelectObject(hdc, brush);
                                WindowsAPI.RECT rect = new WindowsAPI.RECT();
                                rect.Left = pt.X - drawPointSize / 2;
                                rect.Right = pt.X + drawPointSize / 2;
                                rect.Top = pt.Y - drawPointSize / 2;
                                rect.Bottom = pt.Y + drawPointSize / 2;
                                WindowsAPI.GDI.Ellipse(hdc, rect.Left, rect.Top, rect.Right, rect.Bottom);
                                WindowsAPI.GDI.SelectObject(hdc, oldBrush);
                                WindowsAPI.GDI.DeleteObject(brush);
                            }
                            break;
                        case RecordDisplayType.文本:
                            DrawTextPoint(hdc, pt, drawPointSize, c, sr);
                            break;
                    }
                    // Mark points in icon or geometry mode also get a ring of radius
                    // drawPointSize, drawn with stock object 5 selected in place of the current
                    // object.
                    if (isMarkPoint && (markType == RecordDisplayType.图标 || markType == RecordDisplayType.几何))
                    {
                        int oldSolidPen = WindowsAPI.GDI.SelectObject(hdc, WindowsAPI.GDI.GetStockObject(5));
                        WindowsAPI.GDI.Ellipse(hdc, pt.X - drawPointSize, pt.Y - drawPointSize, pt.X + drawPointSize, pt.Y + drawPointSize);
                        WindowsAPI.GDI.SelectObject(hdc, oldSolidPen);
                    }
                    // The mark number is measured with TextCalcRect, then centred under the point
                    // starting drawPointSize below it, with 2 pixels of padding on each side and 4
                    // in height. The font height is clamped to 12..24. Example: text width 20 at X
                    // 100 gives left 88 and right 112.
                    if (isMarkPoint && displayParams.ShowCode)
                    {//绘制序号标记
                        int fontHeight = drawPointSize;
                        if (fontHeight < 12)
                        {
                            fontHeight = 12;
                        }
                        else if (fontHeight > 24)
                        {
                            fontHeight = 24;
                        }
                        int font = WindowsAPI.GDI.CreateFont(fontHeight, 0, "宋体");
                        int oldFont = WindowsAPI.GDI.SelectObject(hdc, font);
                        int oldNullPen = WindowsAPI.GDI.SelectObject(hdc, WindowsAPI.GDI.GetStockObject(5));
                        WindowsAPI.RECT textRect = new WindowsAPI.RECT();
                        string str = sr.MarkNumber.ToString();
                        WindowsAPI.GDI.DrawText(hdc, str, Collector.StringStream.GetByteCount(str), ref textRect, TextCalcRect | TextNoClip | TextSingleLine);
                        int nWidth = textRect.Right - textRect.Left;
                        int nHeight = textRect.Bottom - textRect.Top;
                        textRect.Left = pt.X - nWidth / 2 - 2;
                        textRect.Right = pt.X + nWidth / 2 + 2;
                        textRect.Top = pt.Y + drawPointSize;
                        textRect.Bottom = pt.Y + drawPointSize + nHeight + 4;
                        WindowsAPI.GDI.DrawText(hdc, str, Collector.StringStream.GetByteCount(str), ref textRect, TextCenter | TextVCenter | TextSingleLine | TextNoClip);
                        WindowsAPI.GDI.SelectObject(hdc, oldNullPen);
                        WindowsAPI.GDI.SelectObject(hdc, oldFont);
                        WindowsAPI.GDI.DeleteObject(font);
                    }
                    WindowsAPI.GDI.SelectObject(hdc, oldPenPtr);
                    WindowsAPI.GDI.DeleteObject(pen);
                    WindowsAPI.GDI.SetBkMode(hdc, nBefore);
                    WindowsAPI.GDI.SetTextColor(hdc, oldTextColor);
                }
            }
            // The track is drawn only when lines are enabled and at least two track points exist.
            if (!HiMaxSys.CurrentDisplayConfig.IsShowLine || trackLinePoints.Count <= 1)
            {
                return result;
            }
            // Clipping can split the track into several visible runs, each drawn as its own
            // polyline.
            Point[][] lines = AreaClip.ClipPolyline(trackLinePoints.ToArray(), clipRect);
            if (lines.Length == 0)
            {
                return result;
            }
            lock (drawLayer.LayerDCLock)
            {//绘制航迹线
                IntPtr hdc = drawLayer.LayerDC;
                // All track runs share one dark green pen, which is deleted after use.
                int linePen = WindowsAPI.GDI.CreatePen(0, 1, WindowsAPI.GDI.RGB(0, 100, 0));
                int oldLinePen = WindowsAPI.GDI.SelectObject(hdc, linePen);
                foreach (Point[] line in lines)
                {
                    if (line.Length == 0)
                    {
                        continue;
                    }
                    WindowsAPI.GDI.Polyline(hdc, line, line.Length);
                    result = true;
                }
                WindowsAPI.GDI.SelectObject(hdc, oldLinePen);
                WindowsAPI.GDI.DeleteObject(linePen);
            }
            return result;
        }

        bool DrawRecord(ChartLayer drawLayer, SingleRecord[] records, Rectangle clipRect, CoordinateLayer coord, string lineName)
        {
            // Main renderer used by DrawBufferRecords, DrawMap and DrawRecords, walking records in
            // order. For an off-screen record, a segment is drawn with GDI+ from the previous
            // on-screen point out to it. For an on-screen record, track and mark points extend the
            // track once they move more than drawPointSpaceN pixels. Mark symbols, numbers and
            // line-name labels are drawn, and the record is added to displayRecords. Returns true
            // once any on-screen track or mark point is seen.
            IntPtr coDC = drawLayer.LayerDC;
            // Other lines are thinned at 5 pixels. The current line uses 0, so any 1-pixel move
            // adds a track point: with a 1-pixel step, 1 > 0 passes.
            int drawPointSpaceN = 5;
            if (lineName == surveyLineManager.CurrentLineName)
            {//当前测线不做抽稀
                drawPointSpaceN = 0;
            }
            bool result = false;
            List<Point> trackLinePoints = new List<Point>();
            Point pt1 = new Point(), pt2, pt;
            // The Graphics object is used only for the segments that leave the screen; everything
            // else is drawn with GDI calls on the same DC.
            using (Graphics g = System.Drawing.Graphics.FromHdc(coDC))
            {
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                lock (drawLayer.LayerDCLock)
                {
                    for (int i = 0; i < records.Length; i++)
                    {
                        SingleRecord sr = records[i];
                        pt = coord.CoordToScreen(new PointXY(sr.SampleB, sr.SampleL));
                        if (!clipRect.Contains(pt))
                        { //如果不包含当前位置
                            // pt1 starts at (0,0), and (0,0) is treated as "no previous point". A
                            // segment out of the screen is drawn only after a track point was
                            // already drawn in this call.
                            if (clipRect.Contains(pt1))
                            { //如果前一个位置在范围内
                                pt2 = new Point();
                                if (pt1 != pt2 && trackLinePoints.Count != 0)
                                {
                                    using (Pen pen = new Pen(GetPointColor(sr), 1))
                                    {
                                        g.DrawLine(pen, pt1, pt);
                                    }
                                }
                            }
                            // pt1 is updated for off-screen records too, so the next on-screen
                            // track point can draw the segment coming back in from it.
                            pt1 = pt;
                        }
                        else
                        {
                            Color c = GetPointColor(sr);
                            int color = GDI.RGB(c.R, c.G, c.B);
                            int pen = GDI.CreatePen(0, 1, color);
                            int oldPenPtr = GDI.SelectObject(coDC, pen);
                            int nBefore = GDI.SetBkMode(coDC, 1);
                            // Track points and mark points both take part in the track line.
                            if ((sr.SampleQuality & SRecordQuality.TrackLinePoint) == SRecordQuality.TrackLinePoint || (sr.SampleQuality & SRecordQuality.MarkPoint) != 0)
                            {
                                if (trackLinePoints.Count == 0)
                                {//如果是第一个点
                                    result = true;
                                    trackLinePoints.Add(pt);
                                    // For the first on-screen track point, a non-zero pt1 means an
                                    // earlier record exists, usually off screen, so the segment
                                    // entering the screen is drawn from it.
                                    if (i != 0)
                                    {
                                        pt2 = new Point();
                                        if (pt1 != pt2)
                                        {//如果前一个点不在当前屏幕范围内
                                            // DrawTrackLine uses the pen selected just above, so
                                            // the segment takes this record's colour.
                                            DrawTrackLine(coDC, pt1, pt, color);
                                        }
                                    }
                                }
                                else if ((Math.Abs(pt.X - trackLinePoints[trackLinePoints.Count - 1].X) > drawPointSpaceN) ||
                                    (Math.Abs(pt.Y - trackLinePoints[trackLinePoints.Count - 1].Y) > drawPointSpaceN))
                                { //如果相对于上个点拉开了距离，则开始绘制
                                    DrawTrackLine(coDC, trackLinePoints[trackLinePoints.Count - 1], pt, color);
                                    trackLinePoints.Add(pt);
                                }
                                pt1 = pt;
                            }
                            // DrawMarkPoint and DrawMarkNumber check ShowMarkPoint themselves, so
                            // result can be true here even when they draw nothing.
                            if ((sr.SampleQuality & SRecordQuality.MarkPoint) == SRecordQuality.MarkPoint)
                            {
                                result = true;
                                DrawMarkPoint(coDC, pt, color, sr);
                                DrawMarkNumber(coDC, pt, color, sr);
                            }
                            GDI.SelectObject(coDC, oldPenPtr);
                            GDI.DeleteObject(pen);
                            GDI.SetBkMode(coDC, nBefore);
                            if (lineName == surveyLineManager.CurrentLineName)
                            {//绘制测线文本
                                // Tag must hold a boxed bool here. When it is true, the current
                                // line is labelled at mark 1 and at the manager's current
                                // MarkNumber; otherwise only at mark 1.
                                if ((bool)Tag)
                                {
                                    if (records[i].MarkNumber == 1 || records[i].MarkNumber == surveyLineManager.MarkNumber)
                                    {
                                        DrawLineName(coDC, pt, ColorTranslator.ToWin32(HiMaxSys.themestyle.Text_forecolor), lineName);
                                    }
                                }
                                else
                                {
                                    if (records[i].MarkNumber == 1)
                                    {
                                        DrawLineName(coDC, pt, ColorTranslator.ToWin32(HiMaxSys.themestyle.Text_forecolor), lineName);
                                    }
                                }
                            }
                            else
                            {//其他线
                                // Other lines are labelled at mark 1, or at the last record of the
                                // first cell DrawRecords drew for the line (cellCount 1; cells are
                                // walked from last to first).
                                if (records[i].MarkNumber == 1 || ((cellCount == 1) && (i == records.Length - 1)))
                                {
                                    DrawLineName(coDC, pt, ColorTranslator.ToWin32(HiMaxSys.themestyle.Text_forecolor), lineName);
                                }
                            }
                            // Every on-screen record is added to the hit-test list, including
                            // records that are neither track nor mark points.
                            lock (displayRecordsLock)
                            {
                                displayRecords.Add(new SelectRecordValue(lineName, sr));
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 取相应记录点的颜色
        /// </summary>
        /// <param name="sr"></param>
        /// <returns></returns>
        Color GetPointColor(SingleRecord sr)
        {
            // Records blue unless the mode picks a colour. Example for OneChannelOneColor with
            // DepthThreshold 10: depth 10 takes ColorsTemplate[0] and 10.5 takes [1]. A NaN depth
            // passes neither test and stays blue. Templates shorter than the mode needs also leave
            // blue.
            SCollector.FunctionClass.RecordDisplay displayParams = currentDisplay;
            double depth = sr.SampleDepthH;
            Color color = Color.Blue;
            switch (displayParams.ColorMode)
            {
                case RecordColorMode.AllDisplayOnly:
                    if (displayParams.ColorsTemplate.Length == 0)
                        break;
                    color = displayParams.ColorsTemplate[0];
                    break;
                case RecordColorMode.OneChannelOneColor:
                    if (displayParams.ColorsTemplate.Length < 2)
                        break;
                    if (depth <= displayParams.DepthThreshold)
                    {
                        color = displayParams.ColorsTemplate[0];
                    }
                    else if (depth > displayParams.DepthThreshold)
                    {
                        color = displayParams.ColorsTemplate[1];
                    }
                    break;
                case RecordColorMode.ColorTable:
                    if (displayParams.ColorTable == null)
                        break;
                    // The first table entry with Min <= depth < Max wins. Example: entries [0,5)
                    // and [5,10) put depth 5 in the second; depth 10 matches neither and stays
                    // blue.
                    foreach (ColorTable table in displayParams.ColorTable)
                    {
                        if (depth >= table.Min && depth < table.Max)
                        {
                            color = table.Color;
                            // This break leaves only the foreach; the break after the loop ends
                            // the case.
                            break;
                        }
                    }
                    break;
                case RecordColorMode.ColorCloth:
                    color = HCollector.FunctionClass.ConvertTools.GetDepthColor(depth, displayParams.MinDepth, displayParams.MaxDepth);
                    break;
                default:
                    color = Color.Blue;
                    break;
            }
            return color;

        }

        /// <summary>
        /// 绘制一个记录点
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="pt"></param>
        /// <param name="color"></param>
        /// <param name="sr"></param>
        /// <returns></returns>
        void DrawMarkPoint(IntPtr hdc, Point pt, int color, SingleRecord sr)
        {
            // Nothing is drawn unless ShowMarkPoint is on and the record carries the mark flag;
            // the shape then follows the display Type at drawPointSize.
            if (!currentDisplay.ShowMarkPoint)
            {
                return;
            }
            if ((sr.SampleQuality & SRecordQuality.MarkPoint) != SRecordQuality.MarkPoint)
            {
                return;
            }
            RecordDisplayType markType = currentDisplay.Type;
            switch (markType)
            {
                case RecordDisplayType.图标:
                    DrawRectPoint(hdc, pt, drawPointSize, color);
                    break;
                case RecordDisplayType.文本:
                    DrawTextPoint(hdc, pt, drawPointSize, color, sr);
                    break;
                case RecordDisplayType.几何:
                    DrawEllipsePoint(hdc, pt, drawPointSize, color);
                    break;
            }
            return;
        }

        /// <summary>
        /// 图标点
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="pt"></param>
        /// <param name="pointSize"></param>
        /// <param name="color"></param>
        void DrawRectPoint(IntPtr hdc, Point pt, int pointSize, int color)
        {
            // A zero size skips the fill, but the ring of radius pointSize is still drawn.
            if (0 != pointSize)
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
            // Ring twice the point size around the filled square, drawn with stock object 5
            // selected and then restored.
            int oldSolidPen = WindowsAPI.GDI.SelectObject(hdc, WindowsAPI.GDI.GetStockObject(5));
            WindowsAPI.GDI.Ellipse(hdc, pt.X - pointSize, pt.Y - pointSize, pt.X + pointSize, pt.Y + pointSize);
            WindowsAPI.GDI.SelectObject(hdc, oldSolidPen);
        }

        /// <summary>
        /// 几何点
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="pt"></param>
        /// <param name="pointSize"></param>
        /// <param name="color"></param>
        void DrawEllipsePoint(IntPtr hdc, Point pt, int pointSize, int color)
        {
            // The filled ellipse is inscribed in the same integer-halved square as DrawRectPoint;
            // a zero size skips it.
            if (0 != pointSize)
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
            int oldSolidPen = WindowsAPI.GDI.SelectObject(hdc, WindowsAPI.GDI.GetStockObject(5));
            WindowsAPI.GDI.Ellipse(hdc, pt.X - pointSize, pt.Y - pointSize, pt.X + pointSize, pt.Y + pointSize);
            WindowsAPI.GDI.SelectObject(hdc, oldSolidPen);
        }

        /// <summary>
        /// 文本模式
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="pt"></param>
        /// <param name="pointSize"></param>
        /// <param name="color"></param>
        /// <param name="sr"></param>
        /// <returns></returns>
        void DrawTextPoint(IntPtr hdc, Point pt, int pointSize, int color, SingleRecord sr)
        {
            // Depth points show their depth, formatted with the _F2 resource string and prefixed
            // with "*" when flagged invalid. The text starts at pt.X and is centred vertically on
            // the point, with the font height clamped to 12..48.
            if ((sr.SampleQuality & SRecordQuality.DepthPoint) == SRecordQuality.DepthPoint)
            {
                int fontHeight = pointSize;
                if (fontHeight < 12)
                {
                    fontHeight = 12;
                }
                else if (fontHeight > 48)
                {
                    fontHeight = 48;
                }
                int font = WindowsAPI.GDI.CreateFont(fontHeight, 0, "宋体");
                int oldFont = WindowsAPI.GDI.SelectObject(hdc, font);
                WindowsAPI.RECT rect = new WindowsAPI.RECT();
                rect.Left = pt.X;
                rect.Right = pt.X + pointSize;
                rect.Top = pt.Y - pointSize / 2;
                rect.Bottom = pt.Y + pointSize / 2;
                string str = sr.SampleDepthH.ToString(Properties.Resources._F2);
                if ((sr.SampleQuality & SRecordQuality.InvalidDepth) == SRecordQuality.InvalidDepth)
                {
                    str = "*" + str;
                }
                // The text colour is set to the record colour and left set when this method
                // returns.
                WindowsAPI.GDI.SetTextColor(hdc, color);
                WindowsAPI.GDI.DrawText(hdc, str, Collector.StringStream.GetByteCount(str), ref rect, TextVCenter | TextSingleLine | TextNoClip);
                WindowsAPI.GDI.SelectObject(hdc, oldFont);
                WindowsAPI.GDI.DeleteObject(font);
            }
            // Mark points get a filled triangle with its tip at pt and its base to the left.
            // Example: pointSize 10 gives (X,Y), (X-6,Y-5), (X-6,Y+5).
            if ((sr.SampleQuality & SRecordQuality.MarkPoint) == SRecordQuality.MarkPoint)
            {
                int brush = WindowsAPI.GDI.CreateSolidBrush(color);
                int oldBrush = WindowsAPI.GDI.SelectObject(hdc, brush);
                Point[] pts = new Point[] { pt, new Point(pt.X - pointSize * 3 / 5, pt.Y - pointSize / 2), new Point(pt.X - pointSize * 3 / 5, pt.Y + pointSize / 2), pt };
                WindowsAPI.GDI.Polygon(hdc, pts, pts.Length);
                WindowsAPI.GDI.SelectObject(hdc, oldBrush);
                WindowsAPI.GDI.DeleteObject(brush);
            }
        }

        /// <summary>
        /// 绘制序号标记
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="pt"></param>
        /// <param name="color"></param>
        /// <param name="sr"></param>
        void DrawMarkNumber(IntPtr hdc, Point pt, int color, SingleRecord sr)
        {
            // Draws a number only when ShowMarkPoint is on, the record is a mark point and
            // ShowCode is on. The layout matches the number label in DrawRecordEx, and the
            // previous text colour is restored at the end.
            SCollector.FunctionClass.RecordDisplay displayParams = currentDisplay;
            if (!displayParams.ShowMarkPoint)
            {
                return;
            }
            if ((sr.SampleQuality & SRecordQuality.MarkPoint) != SRecordQuality.MarkPoint)
            {
                return;
            }
            if (!displayParams.ShowCode)
            {
                return;
            }

            int nBefore = WindowsAPI.GDI.SetTextColor(hdc, color);
            int fontHeight = drawPointSize;
            if (fontHeight < 12)
            {
                fontHeight = 12;
            }
            else if (fontHeight > 24)
            {
                fontHeight = 24;
            }
            int font = WindowsAPI.GDI.CreateFont(fontHeight, 0, "宋体");
            int oldFont = WindowsAPI.GDI.SelectObject(hdc, font);
            int oldNullPen = WindowsAPI.GDI.SelectObject(hdc, WindowsAPI.GDI.GetStockObject(5));
            WindowsAPI.RECT rect = new WindowsAPI.RECT();
            string str = sr.MarkNumber.ToString();
            WindowsAPI.GDI.DrawText(hdc, str, Collector.StringStream.GetByteCount(str), ref rect, TextCalcRect | TextNoClip | TextSingleLine);
            int nWidth = rect.Right - rect.Left;
            int nHeight = rect.Bottom - rect.Top;
            rect.Left = pt.X - nWidth / 2 - 2;
            rect.Right = pt.X + nWidth / 2 + 2;
            rect.Top = pt.Y + drawPointSize;
            rect.Bottom = pt.Y + drawPointSize + nHeight + 4;
            WindowsAPI.GDI.DrawText(hdc, str, Collector.StringStream.GetByteCount(str), ref rect, TextCenter | TextVCenter | TextSingleLine | TextNoClip);
            WindowsAPI.GDI.SelectObject(hdc, oldNullPen);
            WindowsAPI.GDI.SelectObject(hdc, oldFont);
            WindowsAPI.GDI.DeleteObject(font);
            WindowsAPI.GDI.SetTextColor(hdc, nBefore);
        }

        void DrawLineName(IntPtr hdc, Point pt, int color, string lineName)
        {
            // Centres the line name horizontally on the point with its top at pt.Y, whereas mark
            // numbers start drawPointSize lower. The font height is clamped to 13..24, and the
            // text is measured first with TextCalcRect.
            int nBefore = WindowsAPI.GDI.SetTextColor(hdc, color);
            int nBkBefore = WindowsAPI.GDI.SetBkMode(hdc, 0);
            int fontHeight = drawPointSize;
            if (fontHeight < 13)
            {
                fontHeight = 13;
            }
            else if (fontHeight > 24)
            {
                fontHeight = 24;
            }
            int font = WindowsAPI.GDI.CreateFont(fontHeight, 0, "宋体");
            int oldFont = WindowsAPI.GDI.SelectObject(hdc, font);
            WindowsAPI.RECT rect = new WindowsAPI.RECT();
            WindowsAPI.GDI.DrawText(hdc, lineName, Collector.StringStream.GetByteCount(lineName), ref rect, TextCalcRect | TextNoClip | TextSingleLine);
            int nWidth = rect.Right - rect.Left;
            int nHeight = rect.Bottom - rect.Top;
            rect.Left = pt.X - nWidth / 2 - 2;
            rect.Right = pt.X + nWidth / 2 + 2;
            rect.Top = pt.Y;
            rect.Bottom = pt.Y + nHeight + 4;
            WindowsAPI.GDI.DrawText(hdc, lineName, Collector.StringStream.GetByteCount(lineName), ref rect, TextCenter | TextVCenter | TextSingleLine | TextNoClip);
            WindowsAPI.GDI.SelectObject(hdc, nBkBefore);
            WindowsAPI.GDI.SelectObject(hdc, oldFont);
            WindowsAPI.GDI.DeleteObject(font);
            WindowsAPI.GDI.SetTextColor(hdc, nBefore);
        }

        void DrawTrackLine(IntPtr hdc, Point pt1, Point pt2, int color)
        {
            // Uses whichever pen is selected on hdc; nothing is drawn when lines are hidden in the
            // display config.
            if (HiMaxSys.CurrentDisplayConfig.IsShowLine)
            {
                WindowsAPI.GDI.MoveTo(hdc, pt1.X, pt1.Y);
                WindowsAPI.GDI.LineTo(hdc, pt2.X, pt2.Y);
            }
        }

        /// <summary>
        /// 绘制录制点
        /// </summary>
        void DrawRecords(ChartLayer drawLayer, CoordinateLayer coord)
        {
            // Walks lines and their cells from last to first, checking restartDrawLayer before
            // each, so DrawMap can abandon a stale pass quickly. Hidden lines, empty lines and
            // empty cells are skipped, and so are lines and cells that Contain finds off screen.
            // Any exception ends the drawing silently.
            Rectangle rect = new Rectangle(new Point(), drawLayer.LayerSize);
            try
            {
                SurveyLine[] lines = (SurveyLine[])surveyLineManager.SurveyLines;
                SingleRecord[] records;
                for (int lineIndex = lines.Length - 1; lineIndex >= 0; lineIndex--)
                {
                    if (restartDrawLayer)
                    {//检查是否需要重绘，当开启重绘后，DrawMap方法将重新绘制
                        return;
                    }
                    SurveyLine line = lines[lineIndex];
                    // cellCount counts the cells drawn for this line and feeds DrawRecord's rule
                    // for labelling other lines.
                    cellCount = 0;
                    if (!line.bShow)
                    {//如果图层不显示，则不绘制
                        continue;
                    }
                    if (line.CellsCount == 0)
                    {//如果此线没有数据单元，则继续下一个
                        continue;
                    }
                    int lineSize = 0;
                    if (!Contain(line.ShowRect, ref lineSize))
                    {//如果此线不在屏幕范围内，则继续下一个
                        continue;
                    }
                    int cellsCount = line.CellsCount;
                    // A line whose on-screen size is below drawPointSpace draws only one cell: the
                    // loop then runs only for cell 0.
                    if (lineSize < drawPointSpace)
                    {//测线在屏幕上过小时只绘制一个单元
                        cellsCount = 1;
                    }
                    for (int i = cellsCount - 1; i >= 0; i--)
                    {//循环每个数据单元，i用于记数单元数
                        if (restartDrawLayer)
                        {//检查是否需要重绘，当开启重绘后，DrawMap方法将重新绘制
                            return;
                        }
                        RecordPointsCell cell = line[i];
                        if (cell.Count == 0)
                        {//如果此单元没有数据，则继续下一个单元
                            continue;
                        }
                        int size = 0;
                        if (!Contain(cell.ShowRect, ref size))
                        {
                            continue;
                        }
                        // A cell smaller than drawPointSpace on screen contributes only its first
                        // and last records. Example: drawPointSpace 8 and a cell size of 6 draw
                        // two records instead of the whole cell.
                        if (size >= drawPointSpace)
                        {
                            records = cell.Records;
                        }
                        else
                        {//单元在屏幕上过小时只绘制首尾两点
                            records = new SingleRecord[] { cell[0], cell[cell.Count - 1] };
                        }
                        cellCount++;
                        if (DrawRecord(drawLayer, records, rect, coord, line.LineName))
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

        public SelectRecordValue Select(Point pt)
        {
            // Linear search through the records drawn since the last Invalidate, reprojecting each
            // one with the current view. Returns the first record within 10 pixels on both axes,
            // or null. Example: a click at (100,100) hits a record at (109,95) but not one at
            // (110,100), because the test is strict.
            Point point;
            lock (displayRecordsLock)
            {
                foreach (SelectRecordValue srvalue in displayRecords)
                {
                    int size = 10;
                    point = coordLayer.CoordToScreen(new PointXY(srvalue.Record.SampleB, srvalue.Record.SampleL));
                    if (Math.Abs(point.X - pt.X) < size)
                    {
                        if (Math.Abs(point.Y - pt.Y) < size)
                        {
                            return srvalue;
                        }
                    }
                }
            }
            return null;
        }
    }
}
