/*
 * Draws survey-line records onto a chart layer and keeps a list of the records drawn on screen.
 * Invalidate works out point size and spacing from the display settings. It then paints new
 * buffered records straight onto the layer and, when the last background pass is COMPLETE, starts
 * DrawMap on its own thread. DrawMap redraws every visible line into the offscreen
 * redrawMegerLayer, keeps a copy in redrawChartMap, and maps the result back onto this layer. The
 * threads coordinate through the restartDrawLayer/updateDrawLayer flags, processStatus and the
 * LayerDCLock/displayRecordsLock locks. Select hit-tests the records collected in displayRecords.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Threading;
using WindowsAPI;
using Collector;
using HCollector.FunctionClass;
using HCollector.Controls;
using SCollector.FunctionClass;
using HCollector.DataSturct;
using SurveyLib;


namespace SingleSurveyLib
{
    public partial class SurveyLineLayer : ChartLayer
    {
        #region 变量

        /// <summary>
        /// Exposes currentDisplay. Invalidate reads it for point size and spacing, so those changes
        /// apply at the next Invalidate. The draw methods read colour mode, shape and flags from it
        /// each time they run.
        /// </summary>
        public RecordDisplay CurrentDisplayParams
        {
            get { return currentDisplay; }
            set { currentDisplay = value; }
        }

        /// <summary>
        /// Returns the localized layer name from the library's resources.
        /// </summary>
        public override string LayerName
        {
            get { return global::SingleSurveyLib.Properties.Resources.StrSurveyLineLayer; }
        }

        #endregion


        #region 方法

        /// <summary>
        /// DrawBufferRecords puts lastDrawRecord in front of each new batch so the track joins up.
        /// Clearing it when a line is added means the new line's first batch is not linked to the
        /// previous line's last point.
        /// </summary>
        void surveyLineManager_AfterAddSurveyLine(object sender, SurveyLine line)
        {
            lastDrawRecord = null;
        }

        /// <summary>
        /// Projects the four corners of rect to screen and clips that quadrilateral to the layer
        /// bounds. It returns false when fewer than three vertices remain; size is then left as the
        /// caller set it. Otherwise size is the distance between vertices 0 and 2 of the clipped
        /// polygon. Those vertices need not be the original corners after clipping.
        /// </summary>
        bool Contain(AreaRect rect, ref int size)
        {
            Rectangle cRect = new Rectangle(new Point(0, 0), this.LayerSize);
            // Five points, the last repeating the first, so the polygon is closed for ClipPolygon.
            Point[] od = new Point[5];
            coordLayer.CoordToScreen(rect.ToNorth, rect.ToEast, ref od[0]);
            coordLayer.CoordToScreen(rect.ToNorth, rect.ToWest, ref od[1]);
            coordLayer.CoordToScreen(rect.ToSouth, rect.ToWest, ref od[2]);
            coordLayer.CoordToScreen(rect.ToSouth, rect.ToEast, ref od[3]);
            od[4] = od[0];

            // ClipPolygon replaces od through the ref, so its length after this call is the
            // clipped vertex count.
            AreaClip.ClipPolygon(ref od, cRect);
            if (od.Length <= 2) return false;
            // Example: vertex 0 at (130,140) and vertex 2 at (100,100) give dx 30, dy 40, so size
            // 50.
            int dx = od[0].X - od[2].X;
            int dy = od[0].Y - od[2].Y;
            size = (int)Math.Sqrt(dx * dx + dy * dy);
            return true;
        }

        /// <summary>
        /// 绘制缓冲区的object列表
        /// </summary>
        public void DrawBufferRecords()
        {
            // Takes the pending records and draws them with the live coordLayer under LayerDCLock.
            // It then remembers the last one and flushes the manager's buffer. lastRecords is kept
            // in a field because DrawMap paints the same batch onto its offscreen layer.
            lastRecords = surveyLineManager.GetBuffer();

            Rectangle rect = new Rectangle(new Point(0, 0), this.LayerSize);
            List<SingleRecord> rs = new List<SingleRecord>();

            // Prepending the previous batch's last record lets DrawRecord link the first new point
            // to the end of the already drawn track.
            if (lastDrawRecord != null)
                rs.Add(lastDrawRecord);
            rs.AddRange(lastRecords);

            lock (LayerDCLock)
            {
                // Passing CurrentLineName makes DrawRecord use a threshold of 0 px for track
                // points, so every on-screen step of the current line is joined.
                if (DrawRecord(this, (SingleRecord[])rs.ToArray(), rect, this.coordLayer, surveyLineManager.CurrentLineName))
                    IsNull = false;
            }

            // Only a non-empty batch moves the anchor; an empty batch keeps the previous last
            // record.
            if (lastRecords.Length > 0)
                lastDrawRecord = lastRecords[lastRecords.Length - 1];

            // Flushed after drawing, so the records fetched above are the ones just painted.
            surveyLineManager.FlushBuffer();
        }

        /// <summary>
        /// 提交
        /// </summary>
        public override void Invalidate()
        {
            // drawPointSize is the screen length of RectSize, clamped to 0..100 px. For example, a
            // RectSize mapping to 130 px gives 100.
            int pointSize;

            pointSize = (int)this.coordLayer.GetScreenLength(this.currentDisplay.RectSize);
            if (pointSize < 0)
                pointSize = 0;
            if (pointSize > 100)
                pointSize = 100;
            this.drawPointSize = pointSize;

            // drawPointSpace is the screen length of ShowSpace, raised to at least 5 px and at
            // least drawPointSize. For example, 3 px with a point size of 8 gives 8.
            pointSize = (int)this.coordLayer.GetScreenLength(this.currentDisplay.ShowSpace);
            if (pointSize < 5)
                pointSize = 5;
            if (pointSize < this.drawPointSize)
                pointSize = this.drawPointSize;
            this.drawPointSpace = pointSize;

            lock (displayRecordsLock)
            {
                // Screen positions change on invalidation, so the hit-test list is emptied and
                // then refilled by the draw calls below and in DrawMap.
                displayRecords.Clear();
            }

            lock (LayerDCLock)
            {
                // Everything from clearing to redrawing happens under LayerDCLock, so DrawMap
                // cannot paint this layer halfway through.
                base.Invalidate();

                // redrawChartMapFlag is set by DrawMap once a full image exists. Mapping that
                // image from its saved coordinate state to the current one gives an immediate
                // preview until the next background pass finishes.
                if (this.redrawChartMapFlag)
                {
                    CoordinateLayer.LayerCoordinateConvert(this.coordLayer, this, this.redrawChartMap, this.redrawChartMap);
                }

                // LayerDCLock is already held here. C# locks are re-entrant for the same thread,
                // so the nested lock in DrawBufferRecords does not block.
                this.DrawBufferRecords();

                // The legend is drawn after the records so it stays on top.
                if (this.DrawGradient(this.LayerDC))
                    this.IsNull = false;
            }

            // A new pass starts only after the previous one set COMPLETE. The thread copies the
            // caller's cultures so number formats match the UI. Returning here skips setting
            // updateDrawLayer, because the fresh thread already works from the current view.
            if (this.processStatus == ProcessStatus.COMPLETE)
            {
                this.drawThread = new Thread(this.DrawMap);
                this.restartDrawLayer = false;
                this.drawThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                this.drawThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                this.processStatus = default(ProcessStatus);
                this.drawThread.IsBackground = true;
                this.drawThread.Start();
                return;
            }

            // A pass is still running. Outside follow mode, a scale change since the last full
            // image sets restartDrawLayer, which makes DrawRecords abandon its loop.
            // updateDrawLayer makes DrawMap run one more pass.
            if (!this.FollowMode)
            {
                if (this.redrawChartMapFlag
                &&  this.redrawChartMap.CurrentScale != this.coordLayer.CurrentScale)
                {
                    this.restartDrawLayer = true;
                }
            }
            this.updateDrawLayer = true;
        }

        /// <summary>
        /// Draws a depth legend only in GRADIENT mode and returns whether it drew. The bar is 10 px
        /// wide at x=10, starts at y=125 and is LayerSize.Height-200 tall. It is split into four
        /// segments at five evenly spaced depths. For example, Min 0 and Max 20 give labels 0, 5,
        /// 10, 15 and 20; the first is prefixed with StrLessThan and the last with StrGreaterThan.
        /// </summary>
        bool DrawGradient(IntPtr hdc)
        {
            double Min, Max, Diff;
            double[] ds;
            Rectangle rect;
            PointF[] fps;
            Color[] Clr;

            if (this.currentDisplay.ColorMode == RecordColorMode.GRADIENT)
            {
                rect = new Rectangle(10, 125, 10, this.LayerSize.Height - 200);
                Min = this.currentDisplay.MinDepth;
                Max = this.currentDisplay.MaxDepth;
                Diff = Max - Min;
                fps = new PointF[]
            	{      	    
                    new PointF(rect.X, rect.Y),
                    new PointF(rect.X, rect.Y + rect.Height/4f),
                    new PointF(rect.X, rect.Y + rect.Height/2f),
                    new PointF(rect.X, rect.Y + rect.Height*3/4f),
                    new PointF(rect.X, rect.Y + rect.Height)
                };
                ds = new double[]
                {
                    Min,
                    Min + Diff/4,
                    Min + Diff/2,
                    Min + Diff*3/4,
                    Min + Diff
                };
                Clr = new Color[]
                {
                    ConvertTools.GetDepthColor(ds[0], Min, Max),
                    ConvertTools.GetDepthColor(ds[1], Min, Max),
                    ConvertTools.GetDepthColor(ds[2], Min, Max),
                    ConvertTools.GetDepthColor(ds[3], Min, Max),
                    ConvertTools.GetDepthColor(ds[4], Min, Max)
                };

                // The GDI+ objects are nested in try/finally so each is disposed even if a later
                // step throws.
                Graphics g = Graphics.FromHdc(hdc);
                try
                {
                    g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                    g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                    g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;

                    Pen p = new Pen(HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor, 2);
                    try
                    {
                        Font font = new Font(Collector.Properties.Settings.Default.FontStandard, 10f);
                        try
                        {
                            StringFormat format = new StringFormat();
                            format.LineAlignment = StringAlignment.Center;

                            Brush b = new SolidBrush(HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor);

                            try
                            {
                                for (int i = 0; i < 4; i++)
                                {
                                    // Each segment spans from division i down to division i+1.
                                    RectangleF r = new RectangleF(fps[i].X, fps[i].Y, rect.Width, fps[i + 1].Y - fps[i].Y);
                                    // The brush runs from this division to the next with their two
                                    // colours, so neighbouring segments meet at the same colour.
                                    using (System.Drawing.Drawing2D.LinearGradientBrush br = new System.Drawing.Drawing2D.LinearGradientBrush(new PointF(fps[i].X, fps[i].Y - 1), fps[i + 1], Clr[i], Clr[i + 1]))
                                    {
                                        g.FillRectangle(br, r);
                                    }
                                    // A 5 px tick to the right of the bar marks each division, and
                                    // its label starts where the tick ends.
                                    g.DrawLine(p, fps[i].X + rect.Width, fps[i].Y + 1, fps[i].X + rect.Width + 5, fps[i].Y + 1);

                                    String s = ds[i].ToString(Properties.Resources.StrMeterFormat);
                                    if (i == 0) s = Properties.Resources.StrLessThan + s;
                                    g.DrawString(s, font, b, fps[i].X + rect.Width + 5, fps[i].Y + 1, format);
                                }
                                // The fifth division has no segment below it, so its tick and
                                // label are drawn after the loop.
                                g.DrawLine(p, fps[4].X + rect.Width, fps[4].Y - 1, fps[4].X + rect.Width + 5, fps[4].Y - 1);
                                g.DrawString(Properties.Resources.StrGreaterThan + ds[4].ToString(Properties.Resources.StrMeterFormat), font, b, fps[4].X + rect.Width + 5, fps[4].Y + 1, format);
                            }
                            finally
                            {
                                if (b != null)
                                {
                                    ((IDisposable)(b)).Dispose();
                                }
                            }
                        }
                        finally
                        {
                            if (font != null)
                            {
                                ((IDisposable)(font)).Dispose();
                            }
                        }
                    }
                    finally
                    {
                        if (p != null)
                        {
                            ((IDisposable)(p)).Dispose();
                        }
                    }
                }
                finally
                {
                    if (g != null)
                    {
                        ((IDisposable)(g)).Dispose();
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Stops the background draw thread before disposing the offscreen layers it uses; any
        /// exception from Abort is ignored. The base layer is disposed last.
        /// </summary>
        public override void Dispose()
        {
            if (this.drawThread != null)
            {
                try
                {
                    if (this.drawThread.IsAlive)
                        this.drawThread.Abort();
                }
                catch 
                {
                }
            }
            this.redrawChartMap.Dispose();
            this.redrawMegerLayer.Dispose();
            base.Dispose();
        }

        /// <summary>
        /// Runs on the background thread. Each pass snapshots the view into redrawMegerLayer, draws
        /// every visible line there, and copies that image and its coordinate state to
        /// redrawChartMap for Invalidate. It then adds the buffered records, maps the result onto
        /// this layer and pushes it to screen. The loop repeats while updateDrawLayer was set
        /// during the pass, then COMPLETE allows Invalidate to start the next thread.
        /// </summary>
        void DrawMap()
        {
            this.processStatus = default(ProcessStatus);

            while (true)
            {
                // Both flags are cleared at the start of a pass, so only an Invalidate arriving
                // during this pass can set them again.
                this.restartDrawLayer = false;
                this.updateDrawLayer = false;

                // The offscreen layer takes a snapshot of the current view. If coordLayer changes
                // later, updateDrawLayer triggers another pass.
                this.redrawMegerLayer.MinScale = this.coordLayer.MinScale;
                this.redrawMegerLayer.CurrentAngle = this.coordLayer.CurrentAngle;
                this.redrawMegerLayer.CurrentScale = this.coordLayer.CurrentScale;
                this.redrawMegerLayer.CurrentOrgPt = this.coordLayer.CurrentOrgPt;

                if (this.redrawMegerLayer.LayerSize != this.LayerSize)
                {
                    this.redrawMegerLayer.Resize(this.LayerSize);
                }
                else
                {
                    this.redrawMegerLayer.Clear();
                }

                // A view change during the resize or clear restarts the pass without drawing.
                if (this.updateDrawLayer) continue;

                // redrawMegerLayer is both the target and the coordinate mapper, so records are
                // projected with the snapshot view. The call returns early if restartDrawLayer is
                // set.
                this.DrawRecords(this.redrawMegerLayer, this.redrawMegerLayer);

                lock (this.redrawChartMap.LayerDCLock)
                {
                    if (this.redrawChartMap.LayerSize != this.LayerSize)
                    {
                        this.redrawChartMap.Resize(this.LayerSize);
                    }
                    // The full-line image is copied before buffered records are added below, so
                    // redrawChartMap holds only what DrawRecords produced.
                    this.redrawMegerLayer.CopyTo(this.redrawChartMap.LayerDC, default(Point), false);
                    if (!this.redrawMegerLayer.IsNull)
                    {
                        this.redrawChartMap.IsNull = false;
                    }
                    this.redrawChartMap.MinScale = this.redrawMegerLayer.MinScale;
                    this.redrawChartMap.CurrentAngle = this.redrawMegerLayer.CurrentAngle;
                    this.redrawChartMap.CurrentOrgPt = this.redrawMegerLayer.CurrentOrgPt;
                    this.redrawChartMap.CurrentScale = this.redrawMegerLayer.CurrentScale;
                    this.redrawChartMapFlag = true;
                }

                // The latest buffered batch, plus its anchor record, is drawn onto the offscreen
                // image using the snapshot coordinates.
                if (this.lastRecords != null)
                {
                    Rectangle rect = new Rectangle(new Point(0, 0), this.LayerSize);
                    List<SingleRecord> rs = new List<SingleRecord>();

                    if (this.lastDrawRecord != null)
                    {
                        rs.Add(this.lastDrawRecord);
                    }
                    rs.AddRange(this.lastRecords);

                    if (this.DrawRecord(this.redrawMegerLayer, (SingleRecord[])rs.ToArray(), rect, this.redrawMegerLayer, this.surveyLineManager.CurrentLineName))
                    {
                        this.redrawMegerLayer.IsNull = false;
                    }
                }

                lock (this.LayerDCLock)
                {
                    // LayerCoordinateConvert maps from the snapshot view to the current
                    // coordLayer. A pan or zoom during the pass still lands in the right place.
                    this.Clear();
                    // 覆盖新的coordLayer到旧的
                    CoordinateLayer.LayerCoordinateConvert(this.coordLayer, this, this.redrawMegerLayer, this.redrawMegerLayer);
                    if (this.DrawGradient(this.LayerDC))
                    {
                        this.IsNull = false;
                    }
                }

                // The screen is updated outside LayerDCLock, after the layer has been rebuilt.
                this.UpdateToScreen();

                // Without a new Invalidate during the pass the loop ends; otherwise it redraws
                // with the newer view.
                if (!this.updateDrawLayer) break;
            }

            this.processStatus = ProcessStatus.COMPLETE;
        }

        /// <summary>
        /// A pure-GDI renderer. Points kept for the track are those more than 5 px from the last
        /// kept one, including off-screen points. Only on-screen points are drawn: marks must be at
        /// least 2×drawPointSpace from the last drawn mark, and other points at least
        /// drawPointSpace from the last drawn point. The track is drawn once at the end as clipped
        /// polylines with a fixed RGB(0,100,0) pen. Returns true if any point or line was drawn.
        /// </summary>
        bool DrawRecordEx(ChartLayer drawLayer, SingleRecord[] records, Rectangle clipRect, CoordinateLayer coord, string lineName)
        {
            RecordDisplay rd;
            bool bReturn;
            List<Point> colPoints;
            Point p1, p2;
            int i;
            SingleRecord record;
            Point p;
            IntPtr hdc;
            double d;
            Color color;
            int rgbColor, hPen, hOldPen1, prevBkMode, prevTextColor;
            ColorTable[] ctb;
            int ic;
            ColorTable pctb;
            int hbrush, hOldBrush1, hStock, hOldStock;
            WindowsAPI.RECT rct;
            string strDepth;
            int fontSize, hFont, hOldFont;
            Point[] pps;
            int lnWidth, lnHeight;
            string ln;
            Point[][] ppsv;
            IntPtr hdcDrawLine;
            Point[] plss;

            rd = this.currentDisplay;
            bReturn = false;
            colPoints = new List<Point>();
            p1 = new Point();
            p2 = new Point();
            for (i = 0; i < records.Length; i++)
            {
                record = records[i];
                p = coord.CoordToScreen(new PointXY(record.SampleB, record.SampleL));

                // Track points are collected before the clip test, so the polyline keeps vertices
                // outside the view for ClipPolyline to cut at the edge.
                if (colPoints.Count == 0
                ||  Math.Abs(p.X - colPoints[colPoints.Count - 1].X) > 5
                ||  Math.Abs(p.Y - colPoints[colPoints.Count - 1].Y) > 5)
                {
                    colPoints.Add(p);
                }

                if (!clipRect.Contains(p)) continue;

                // A point is skipped only when it is close on both axes. Example: spacing 10, last
                // mark at (100,100) and a new mark at (115,105) give dx 15 < 20 and dy 5 < 20, so
                // it is skipped.
                if ((record.SampleQuality & SampleQualityType.MARK) == SampleQualityType.MARK)
                {
                    if (Math.Abs(p.X - p2.X) < this.drawPointSpace * 2
                    &&  Math.Abs(p.Y - p2.Y) < this.drawPointSpace * 2) continue;
                    p2 = p;
                }
                else
                {
                    // With ShowMarkPoint set, only mark records are drawn here.
                    if (rd.ShowMarkPoint) continue;
                    if (Math.Abs(p.X - p1.X) < this.drawPointSpace
                    &&  Math.Abs(p.Y - p1.Y) < this.drawPointSpace) continue;
                    p1 = p;
                }

                bReturn = true;

                // 保存绘制点
                lock (this.displayRecordsLock)
                {
                    // Every drawn point is recorded with its line name so Select can find it
                    // later.
                    this.displayRecords.Add(new SelectRecordValue(lineName, record));
                }

                lock (drawLayer.LayerDCLock)
                {
                    color = Color.Blue;
                    hdc = drawLayer.LayerDC;
                    d = record.SampleDepthH;
                    // Blue unless a mode picks another colour. CONTROLED uses template 0 for
                    // depths at or below the threshold and template 1 above it. RATIONED takes the
                    // first table entry with Min <= depth < Max.
                    switch (rd.ColorMode)
                    {
                        case RecordColorMode.SINGLE:
                            if (rd.ColorsTemplate.Length == 0) break;
                            color = rd.ColorsTemplate[0];
                            break;
                        case RecordColorMode.CONTROLED:
                            if (rd.ColorsTemplate.Length < 2) break;
                            if (d <= rd.DepthThreshold)
                                color = rd.ColorsTemplate[0];
                            else if (d > rd.DepthThreshold)
                                color = rd.ColorsTemplate[1];
                            break;
                        case RecordColorMode.RATIONED:
                            if (rd.ColorTable == null) break;
                            ctb = rd.ColorTable;
                            for (ic = 0; ic < ctb.Length; ic++)
                            {
                                pctb = ctb[ic];
                                if (d >= pctb.Min)
                                {
                                    if (d < pctb.Max)
                                    {
                                        color = pctb.Color;
                                        break;
                                    }
                                }
                            }
                            break;
                        case RecordColorMode.GRADIENT:
                            color = ConvertTools.GetDepthColor(d, rd.MinDepth, rd.MaxDepth);
                            break;
                        default:
                            break;
                    }

                    // Pen, background mode and text colour are saved here and restored at the end
                    // of each record, so the DC is left as it was found.
                    rgbColor = WindowsAPI.GDI.RGB(color.R, color.G, color.B);
                    hPen = WindowsAPI.GDI.CreatePen(0, 1, rgbColor);
                    hOldPen1 = WindowsAPI.GDI.SelectObject(hdc, hPen);
                    prevBkMode = WindowsAPI.GDI.SetBkMode(hdc, 1);
                    prevTextColor = WindowsAPI.GDI.SetTextColor(hdc, rgbColor);

                    // 画点
                    switch (rd.Type)
                    {
                        // Filled square of about drawPointSize using integer halves; size 7 gives
                        // a 6 px square. Marks also get an outline circle of radius drawPointSize.
                        case RecordDisplayType.RECT:
                            hbrush = WindowsAPI.GDI.CreateSolidBrush(rgbColor);
                            rct = new WindowsAPI.RECT();
                            rct.Left = p.X - this.drawPointSize / 2;
                            rct.Right = p.X + this.drawPointSize / 2;
                            rct.Top = p.Y - this.drawPointSize / 2;
                            rct.Bottom = p.Y + this.drawPointSize / 2;
                            WindowsAPI.GDI.FillRect(hdc, ref rct, hbrush);
                            WindowsAPI.GDI.DeleteObject(hbrush);
                            if ((record.SampleQuality & SampleQualityType.MARK) == SampleQualityType.MARK)
                            {
                                hOldStock = WindowsAPI.GDI.SelectObject(hdc, WindowsAPI.GDI.GetStockObject(5));
                                WindowsAPI.GDI.Ellipse(hdc, p.X - this.drawPointSize, p.Y - this.drawPointSize, p.X + this.drawPointSize, p.Y + this.drawPointSize);
                                WindowsAPI.GDI.SelectObject(hdc, hOldStock);
                            }
                            break;
                        // Same as RECT but an ellipse. The brush is selected first so Ellipse
                        // fills with the record colour.
                        case RecordDisplayType.ELLIPSE:
                            hbrush = WindowsAPI.GDI.CreateSolidBrush(rgbColor);
                            hOldBrush1 = WindowsAPI.GDI.SelectObject(hdc, hbrush);
                            rct = new WindowsAPI.RECT();
                            rct.Left = p.X - this.drawPointSize / 2;
                            rct.Right = p.X + this.drawPointSize / 2;
                            rct.Top = p.Y - this.drawPointSize / 2;
                            rct.Bottom = p.Y + this.drawPointSize / 2;
                            WindowsAPI.GDI.Ellipse(hdc, rct.Left, rct.Top, rct.Right, rct.Bottom);
                            WindowsAPI.GDI.SelectObject(hdc, hOldBrush1);
                            WindowsAPI.GDI.DeleteObject(hbrush);
                            if ((record.SampleQuality & SampleQualityType.MARK) == SampleQualityType.MARK)
                            {
                                hOldStock = WindowsAPI.GDI.SelectObject(hdc, WindowsAPI.GDI.GetStockObject(5));
                                WindowsAPI.GDI.Ellipse(hdc, p.X - this.drawPointSize, p.Y - this.drawPointSize, p.X + this.drawPointSize, p.Y + this.drawPointSize);
                                WindowsAPI.GDI.SelectObject(hdc, hOldStock);
                            }
                            break;
                        // Depth text is drawn only for records with the DEPTH flag, with the font
                        // clamped to 12..48. Mark records also get a triangle with its tip at the
                        // point and its base 3/5 of drawPointSize to the left.
                        case RecordDisplayType.TEXT:
                            // 画水深
                            if ((record.SampleQuality & SampleQualityType.DEPTH) == SampleQualityType.DEPTH)
                            {
                                fontSize = this.drawPointSize;
                                if (fontSize < 12)
                                    fontSize = 12;
                                if (fontSize > 48)
                                    fontSize = 48;
                                hFont = WindowsAPI.GDI.CreateFont(fontSize, 0, Collector.Properties.Settings.Default.FontStandard);
                                hOldFont = WindowsAPI.GDI.SelectObject(hdc, hFont);
                                rct = new WindowsAPI.RECT();
                                rct.Left = p.X;
                                rct.Right = p.X + this.drawPointSize;
                                rct.Top = p.Y - this.drawPointSize / 2;
                                rct.Bottom = p.Y + this.drawPointSize / 2;
                                strDepth = d.ToString(Collector.Properties.Resources.StrMeterFormat);
                                if ((record.SampleQuality & SampleQualityType.EDITED) == SampleQualityType.EDITED)
                                    strDepth = "" + strDepth;
                                WindowsAPI.GDI.DrawText(hdc, strDepth, StringStream.GetByteCount(strDepth), ref rct, 292);
                                WindowsAPI.GDI.SelectObject(hdc, hOldFont);
                                WindowsAPI.GDI.DeleteObject(hFont);
                            }
                            // 画箭头
                            if ((record.SampleQuality & SampleQualityType.MARK) == SampleQualityType.MARK)
                            {
                                hbrush = WindowsAPI.GDI.CreateSolidBrush(rgbColor);
                                hOldBrush1 = WindowsAPI.GDI.SelectObject(hdc, hbrush);
                                pps = new Point[]
                                {
                                    p,
                                    new Point(p.X - this.drawPointSize * 3 / 5, p.Y - this.drawPointSize / 2),
                                    new Point(p.X - this.drawPointSize * 3 / 5, p.Y + this.drawPointSize / 2),
                                    p
                                };
                                WindowsAPI.GDI.Polygon(hdc, pps, pps.Length);
                                WindowsAPI.GDI.SelectObject(hdc, hOldBrush1);
                                WindowsAPI.GDI.DeleteObject(hbrush);
                            }
                            break;
                        default:
                            break;
                    }

                    // 画点号
                    if ((record.SampleQuality & SampleQualityType.MARK) == SampleQualityType.MARK)
                    {
                        if (rd.ShowCode)
                        {
                            fontSize = this.drawPointSize;
                            if (fontSize < 12)
                                fontSize = 12;
                            if (fontSize > 24)
                                fontSize = 24;
                            hFont = WindowsAPI.GDI.CreateFont(fontSize, 0, Collector.Properties.Settings.Default.FontStandard);
                            hOldFont = WindowsAPI.GDI.SelectObject(hdc, hFont);
                            hStock = WindowsAPI.GDI.SelectObject(hdc, WindowsAPI.GDI.GetStockObject(5));
                            rct = new WindowsAPI.RECT();
                            ln = record.MarkNumber.ToString();
                            WindowsAPI.GDI.DrawText(hdc, ln, StringStream.GetByteCount(ln), ref rct, 1312);
                            lnWidth = rct.Right - rct.Left;
                            lnHeight = rct.Bottom - rct.Top;
                            rct.Left = p.X - lnWidth / 2 - 2;
                            rct.Right = p.X + lnWidth / 2 + 2;
                            rct.Top = p.Y + this.drawPointSize;
                            rct.Bottom = p.Y + this.drawPointSize + lnHeight + 4;
                            WindowsAPI.GDI.DrawText(hdc, ln, StringStream.GetByteCount(ln), ref rct, 293);
                            WindowsAPI.GDI.SelectObject(hdc, hStock);
                            WindowsAPI.GDI.SelectObject(hdc, hOldFont);
                            WindowsAPI.GDI.DeleteObject(hFont);
                        }
                    }

                    WindowsAPI.GDI.SelectObject(hdc, hOldPen1);
                    WindowsAPI.GDI.DeleteObject(hPen);
                    WindowsAPI.GDI.SetBkMode(hdc, prevBkMode);
                    WindowsAPI.GDI.SetTextColor(hdc, prevTextColor);
                }
            }

			// 画航迹线
            if (!HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.IsShowLine) return bReturn;
            if (colPoints.Count <= 1) return bReturn;

            // ClipPolyline returns the pieces inside clipRect; empty pieces are skipped, and
            // drawing any piece makes the result true.
            ppsv = (Point[][])AreaClip.ClipPolyline((Point[])colPoints.ToArray(), clipRect);
            if (ppsv.Length == 0) return bReturn;

            lock (drawLayer.LayerDCLock)
            {
                hdcDrawLine = drawLayer.LayerDC;
                hPen = WindowsAPI.GDI.CreatePen(0, 1, WindowsAPI.GDI.RGB(0, 100, 0));
                hOldPen1 = WindowsAPI.GDI.SelectObject(hdcDrawLine, hPen);

                for (i = 0; i < ppsv.Length; i++)
                {
                    plss = ppsv[i];
                    if (plss.Length == 0) continue;

                    WindowsAPI.GDI.Polyline(hdcDrawLine, plss, plss.Length);

                    bReturn = true;
                }

                WindowsAPI.GDI.SelectObject(hdcDrawLine, hOldPen1);
                WindowsAPI.GDI.DeleteObject(hPen);
            }

            return bReturn;
        }
        
        /// <summary>
        /// Main renderer used by DrawRecords, DrawBufferRecords and DrawMap. Only LINEMARK or MARK
        /// records extend the track, and MARK records get their symbol and number. Line names label
        /// the records with mark number 1 and a few other records. Every on-screen record goes into
        /// displayRecords. Returns true once a track point or mark is drawn.
        /// </summary>
        bool DrawRecord(ChartLayer drawLayer, SingleRecord[] records, Rectangle clipRect, CoordinateLayer coord, string lineName)
        {
            IntPtr hdc;
            int size;
            bool bReturn;
            List<Point> colPoints;
            Point p2;

            hdc = drawLayer.LayerDC;

            // Track spacing is 5 px for other lines and 0 px for the current line, so every move
            // of the live line is drawn.
            size = 5;
            if (lineName == surveyLineManager.CurrentLineName)
                size = 0;

			bReturn = false;
            colPoints = new List<Point>();
            p2 = new Point();

            // GDI+ on the same DC draws the antialiased segments that leave the view. The rest is
            // drawn with GDI pens.
            Graphics g = Graphics.FromHdc(hdc);

            try
            {
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;

                lock (drawLayer.LayerDCLock)
                {
                    for (int i = 0; i < records.Length; i++)
                    {
                        SingleRecord record = records[i];

                        Point p = coord.CoordToScreen(new PointXY(record.SampleB, record.SampleL));

                        if (!clipRect.Contains(p))
                        {
                            // Example: a previous point at (50,50) inside the view and the current
                            // one at (-20,60) outside draw a segment toward the edge. The next
                            // off-screen point then has p2 outside, so no further segment is
                            // drawn.
                            if (clipRect.Contains(p2)
                                && p2 != default(Point)
                                && colPoints.Count != 0)
                            {
                                Pen poinColor = new Pen(GetPointColor(record), 1);
                                g.DrawLine(poinColor, p2, p);
                                poinColor.Dispose();
                            }

                            p2 = p;
                            continue;
                        }

                        Color c = GetPointColor(record);
                        int rgbColor = WindowsAPI.GDI.RGB(c.R, c.G, c.B);
                        int hPen1 = WindowsAPI.GDI.CreatePen(0, 1, rgbColor);
                        int hOldPen1 = WindowsAPI.GDI.SelectObject(hdc, hPen1);
                        int prevBkMode = WindowsAPI.GDI.SetBkMode(hdc, 1);
                        // 画航迹线
                        if ((record.SampleQuality & SampleQualityType.LINEMARK) == SampleQualityType.LINEMARK
                        || (record.SampleQuality & SampleQualityType.MARK) == SampleQualityType.MARK)
                        {
                            // The first track point in this call starts colPoints. If it is not
                            // the first record and an earlier point exists, it is linked back to
                            // that point, as when a track re-enters the view.
                            if (colPoints.Count == 0)
                            {
                                bReturn = true;
                                colPoints.Add(p);

                                if (i != 0 && p2 != default(Point))
                                    DrawTrackLine(hdc, p2, p, rgbColor);
                            }
                            else
                            {
                                // Example with size 5: last (100,100) and new (103,104) is
                                // skipped, while new (106,100) is joined and kept.
                                if (Math.Abs(p.X - colPoints[colPoints.Count - 1].X) > size
                                || Math.Abs(p.Y - colPoints[colPoints.Count - 1].Y) > size)
                                {
                                    DrawTrackLine(hdc, colPoints[colPoints.Count - 1], p, rgbColor);
                                    colPoints.Add(p);
                                }
                            }

                            p2 = p;
                        }

                        if ((record.SampleQuality & SampleQualityType.MARK) == SampleQualityType.MARK)
                        {
                            bReturn = true;
                            DrawMarkPoint(hdc, p, rgbColor, record);
                            DrawMarkNumber(hdc, p, rgbColor, record);
                        }

                        WindowsAPI.GDI.SelectObject(hdc, hOldPen1);
                        WindowsAPI.GDI.DeleteObject(hPen1);
                        WindowsAPI.GDI.SetBkMode(hdc, prevBkMode);

                        // 画线名
                        if (surveyLineManager.CurrentLineName == lineName)
                        {
                            if (this.Tag is DragLine)
                            {
                                if (records[i].MarkNumber == 1
                                    || records[i].MarkNumber == surveyLineManager.MarkNumber)
                                {
                                    DrawLineName(hdc, p, System.Drawing.ColorTranslator.ToWin32(HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor), lineName);
                                }
                            }
                            else if (records[i].MarkNumber == 1)
                            {
                                DrawLineName(hdc, p, System.Drawing.ColorTranslator.ToWin32(HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor), lineName);
                            }
                        }
                        else
                        {
                            if (records[i].MarkNumber == 1
                                || (this.cellCount == 1 && (i == (records.Length - 1))))
                            {
                                DrawLineName(hdc, p, System.Drawing.ColorTranslator.ToWin32(HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor), lineName);
                            }
                        }

                        // 保存绘制点
                        lock (this.displayRecordsLock)
                        {
                            // Every on-screen record is listed, whether or not anything was drawn
                            // for it.
                            this.displayRecords.Add(new SelectRecordValue(lineName, record));
                        }
                    }
                }

                g.Dispose();
            }
            finally
            {
                if (g != null)
                {
                    ((IDisposable)(g)).Dispose();
                }
            }
            return bReturn;
        }

        /// <summary>
        /// Uses the same colour rules as DrawRecordEx; blue is the fallback for every mode.
        /// Example, CONTROLED with threshold 10: depth 10 gives template 0 and 10.5 gives template
        /// 1. A NaN depth fails both comparisons and stays blue. RATIONED with [0,5) and [5,10):
        /// depth 5 takes the second entry, and depth 12 stays blue.
        /// </summary>
        Color GetPointColor(SingleRecord sr)
        {
            RecordDisplay rd;
            double dValue;
            Color ret;
            RecordColorMode colorMode;
            ColorTable[] ctb;
            int i;
            ColorTable cTable;
            
            rd = this.currentDisplay;
            dValue = sr.SampleDepthH;
            ret = Color.Blue;
            colorMode = rd.ColorMode;
            switch (colorMode)
            {
                case RecordColorMode.SINGLE:
                    if (rd.ColorsTemplate.Length == 0) break;
                    ret = rd.ColorsTemplate[0];
                    break;
                case RecordColorMode.CONTROLED:
                    if (rd.ColorsTemplate.Length < 2) break;
                    if (dValue <= rd.DepthThreshold)
                        ret = rd.ColorsTemplate[0];
                    else if (dValue > rd.DepthThreshold)
                        ret = rd.ColorsTemplate[1];
                    break;
                case RecordColorMode.RATIONED:
                    if (rd.ColorTable == null) break;
                    ctb = rd.ColorTable;
                    for (i = 0; i < ctb.Length; i++)
                    {
                        cTable = ctb[i];
                        if (dValue < cTable.Max)
                        {
                            if (dValue >= cTable.Min)
                            {
                                ret = cTable.Color;
                                break;
                            }
                        }
                    }
                    break;
                case RecordColorMode.GRADIENT:
                    ret = ConvertTools.GetDepthColor(dValue, rd.MinDepth, rd.MaxDepth);
                    break;
                default:
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Draws nothing unless ShowMarkPoint is on and the record is a MARK. The outline comes
        /// from the pen the caller selected into hdc.
        /// </summary>
        private void DrawMarkPoint(IntPtr hdc, Point pt, int color, SingleRecord sr)
        {
            RecordDisplay rd = this.currentDisplay;
            if (!rd.ShowMarkPoint) return;
            if ((sr.SampleQuality & SampleQualityType.MARK) != SampleQualityType.MARK) return;
            RecordDisplayType rdType = rd.Type;
            switch (rd.Type)
            {
                case RecordDisplayType.RECT:
                    DrawRectPoint(hdc, pt, this.drawPointSize, color);
                    break;
                case RecordDisplayType.TEXT:
                    DrawTextPoint(hdc, pt, this.drawPointSize, color, sr);
                    break;
                case RecordDisplayType.ELLIPSE:
                    DrawEllipsePoint(hdc, pt, this.drawPointSize, color);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The square is filled only for a non-zero size. The outline circle of radius pointSize is
        /// always drawn. Example, size 9: the square spans x-4..x+4 and the circle x-9..x+9.
        /// </summary>
        private void DrawRectPoint(IntPtr hdc, Point pt, int pointSize, int color)
        {
            if (pointSize != 0)
            {
                int hbrush = WindowsAPI.GDI.CreateSolidBrush(color);
                WindowsAPI.RECT rect = new WindowsAPI.RECT();
                rect.Left = pt.X - pointSize / 2;
                rect.Right = pt.X + pointSize / 2;
                rect.Top = pt.Y - pointSize / 2;
                rect.Bottom = pt.Y + pointSize / 2;
                WindowsAPI.GDI.FillRect(hdc, ref rect, hbrush);
                WindowsAPI.GDI.DeleteObject(hbrush);
            }
            int prevStockP = WindowsAPI.GDI.SelectObject(hdc, WindowsAPI.GDI.GetStockObject(5));//取得画空心笔刷
            WindowsAPI.GDI.Ellipse(hdc, pt.X - pointSize, pt.Y - pointSize, pt.X + pointSize, pt.Y + pointSize);
            WindowsAPI.GDI.SelectObject(hdc, prevStockP);
        }
        /// <summary>
        /// The brush is selected so Ellipse fills it with the record colour, then restored and
        /// deleted. A second, larger ellipse of radius pointSize is drawn with the stock object
        /// from GetStockObject(5).
        /// </summary>
        private void DrawEllipsePoint(IntPtr hdc, Point pt, int pointSize, int color)
        {
            if (pointSize != 0)
            {
                int hbrush = WindowsAPI.GDI.CreateSolidBrush(color);
                int prevBrush1 = WindowsAPI.GDI.SelectObject(hdc, hbrush);
                WindowsAPI.RECT rect = new WindowsAPI.RECT();
                rect.Left = pt.X - pointSize / 2;
                rect.Right = pt.X + pointSize / 2;
                rect.Top = pt.Y - pointSize / 2;
                rect.Bottom = pt.Y + pointSize / 2;
                WindowsAPI.GDI.Ellipse(hdc, rect.Left, rect.Top, rect.Right, rect.Bottom);
                WindowsAPI.GDI.SelectObject(hdc, prevBrush1);
                WindowsAPI.GDI.DeleteObject(hbrush);
            }
            int prevBrush = WindowsAPI.GDI.SelectObject(hdc, WindowsAPI.GDI.GetStockObject(5));
            WindowsAPI.GDI.Ellipse(hdc, pt.X - pointSize, pt.Y - pointSize, pt.X + pointSize, pt.Y + pointSize);
            WindowsAPI.GDI.SelectObject(hdc, prevBrush);
        }
        /// <summary>
        /// Depth text needs the DEPTH flag and uses a font clamped to 12..48. It sits in a box
        /// starting at the point and pointSize wide. Marks add the triangle with its tip at the
        /// point.
        /// </summary>
        private void DrawTextPoint(IntPtr hdc, Point pt, int pointSize, int color, SingleRecord sr)
        {
            WindowsAPI.RECT rect;

            // 画水深
            if ((sr.SampleQuality & SampleQualityType.DEPTH) == SampleQualityType.DEPTH)
            {
                int fontSize = pointSize;
                if (fontSize < 12) fontSize = 12;
                if (fontSize > 48) fontSize = 48;
                int hFont = WindowsAPI.GDI.CreateFont(fontSize, 0, Collector.Properties.Settings.Default.FontStandard);
                int hOldFont = WindowsAPI.GDI.SelectObject(hdc, hFont);
                rect = new WindowsAPI.RECT();
                rect.Left = pt.X;
                rect.Right = pt.X + pointSize;
                rect.Top = pt.Y - pointSize / 2;
                rect.Bottom = pt.Y + pointSize / 2;
                string strDepth = sr.SampleDepthH.ToString(Collector.Properties.Resources.StrMeterFormat);
                if ((sr.SampleQuality & SampleQualityType.EDITED) == SampleQualityType.EDITED)
                    strDepth = "" + strDepth;
                WindowsAPI.GDI.SetTextColor(hdc, color);
                WindowsAPI.GDI.DrawText(hdc, strDepth, StringStream.GetByteCount(strDepth), ref rect, 292);
                WindowsAPI.GDI.SelectObject(hdc, hOldFont);
                WindowsAPI.GDI.DeleteObject(hFont);
            }

            // 画箭头
            if ((sr.SampleQuality & SampleQualityType.MARK) == SampleQualityType.MARK)
            {
                int hbrush = WindowsAPI.GDI.CreateSolidBrush(color);
                int prevBrush = WindowsAPI.GDI.SelectObject(hdc, hbrush);
                Point[] pps = new Point[] 
                {
                    pt,
                    new Point(pt.X - pointSize * 3 / 5, pt.Y-pointSize/2),
                    new Point(pt.X - pointSize * 3 / 5, pt.Y+pointSize/2),
                    pt
                };
                WindowsAPI.GDI.Polygon(hdc, pps, pps.Length);
                WindowsAPI.GDI.SelectObject(hdc, prevBrush);
                WindowsAPI.GDI.DeleteObject(hbrush);
            }
        }
        /// <summary>
        /// Needs ShowMarkPoint, a MARK record and ShowCode. The number is measured first, then
        /// centred below the point. The text colour is restored afterwards.
        /// </summary>
        private void DrawMarkNumber(IntPtr hdc, Point pt, int color, SingleRecord sr)
        {
            RecordDisplay rd = this.currentDisplay;
            if (!rd.ShowMarkPoint) return;
            if ((sr.SampleQuality & SampleQualityType.MARK) != SampleQualityType.MARK) return;
            if (!rd.ShowCode) return;
            int textColor = WindowsAPI.GDI.SetTextColor(hdc, color);
            int fontSize = drawPointSize;
            if (fontSize < 12) fontSize = 12;
            if (fontSize > 24) fontSize = 24;
            int hFont = WindowsAPI.GDI.CreateFont(fontSize, 0, Collector.Properties.Settings.Default.FontStandard);
            int hOldFont = WindowsAPI.GDI.SelectObject(hdc, hFont);
            int prevBrush = WindowsAPI.GDI.SelectObject(hdc, WindowsAPI.GDI.GetStockObject(5));
            WindowsAPI.RECT rect = new WindowsAPI.RECT();
            string ln = sr.MarkNumber.ToString();
            WindowsAPI.GDI.DrawText(hdc, ln, StringStream.GetByteCount(ln), ref rect, 1312);
            int lnWidth = rect.Right - rect.Left;
            int lnHeight = rect.Bottom - rect.Top;
            rect.Left = pt.X - lnWidth / 2 - 2;
            rect.Right = pt.X + lnWidth / 2 + 2;
            rect.Top = pt.Y + drawPointSize;
            rect.Bottom = pt.Y + drawPointSize + lnHeight + 4;
            WindowsAPI.GDI.DrawText(hdc, ln, StringStream.GetByteCount(ln), ref rect, 293);
            WindowsAPI.GDI.SelectObject(hdc, prevBrush);
            WindowsAPI.GDI.SelectObject(hdc, hOldFont);
            WindowsAPI.GDI.DeleteObject(hFont);
            WindowsAPI.GDI.SetTextColor(hdc, textColor);
        }
        /// <summary>
        /// Font is clamped to 13..24. The name is measured with an empty rect, then centred
        /// horizontally with its top edge at the point.
        /// </summary>
        private void DrawLineName(IntPtr hdc, Point pt, int color, string lineName)
        {
            int textColor = WindowsAPI.GDI.SetTextColor(hdc, color);
            int prevBkMode = WindowsAPI.GDI.SetBkMode(hdc, 0);
            int fontSize = this.drawPointSize;
            if (fontSize < 13) fontSize = 13;
            if (fontSize > 24) fontSize = 24;
            int hFont = WindowsAPI.GDI.CreateFont(fontSize, 0, Collector.Properties.Settings.Default.FontStandard);
            int hOldFont = WindowsAPI.GDI.SelectObject(hdc, hFont);
            WindowsAPI.RECT rect = new WindowsAPI.RECT();
            WindowsAPI.GDI.DrawText(hdc, lineName, StringStream.GetByteCount(lineName), ref rect, 1312);
            int textWidth = (rect.Right - rect.Left);
            int textHeight = (rect.Bottom - rect.Top);
            rect.Left = pt.X - textWidth / 2 - 2;
            rect.Right = pt.X + textWidth / 2 + 2;
            rect.Top = pt.Y;
            rect.Bottom = pt.Y + textHeight + 4;
            WindowsAPI.GDI.DrawText(hdc, lineName, StringStream.GetByteCount(lineName), ref rect, 293);
            WindowsAPI.GDI.SetBkMode(hdc, prevBkMode);
            WindowsAPI.GDI.SelectObject(hdc, hOldFont);
            WindowsAPI.GDI.DeleteObject(hFont);
            WindowsAPI.GDI.SetTextColor(hdc, textColor);
        }
        /// <summary>
        /// Draws with whichever pen is selected into hdc; DrawRecord selects one in the record's
        /// colour before calling. Nothing is drawn unless the global display config enables lines.
        /// </summary>
        private void DrawTrackLine(IntPtr hdc, Point pt1, Point pt2, int color)
        {
            if (HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.IsShowLine)
            {
                WindowsAPI.GDI.MoveTo(hdc, pt1.X, pt1.Y);
                WindowsAPI.GDI.LineTo(hdc, pt2.X, pt2.Y);
            }
        }

        /// <summary>
        /// 绘制对象列表
        /// </summary>
        /// <param name="drawLayer"></param>
        /// <param name="coord"></param>
        void DrawRecords(ChartLayer drawLayer, CoordinateLayer coord)
        {
            // Lines are walked from last to first. restartDrawLayer is checked before each line
            // and each cell, so a newer Invalidate can cut the pass short. Any exception ends
            // drawing quietly.
            Rectangle clipRect;
            int i;
            SurveyLine[] ls;
            SurveyLine line;
            int tickCount;
            int size;
            int size1;
            int cellsCount;
            RecordPointsCell cell;
            SingleRecord[] records;

            clipRect = new Rectangle(new Point(0, 0), drawLayer.LayerSize);
            try
            {
                ls = surveyLineManager.SurveyLines;
                tickCount = Environment.TickCount;
                for (i = ls.Length - 1; i >= 0; i--)
                {
                    if (restartDrawLayer) return;
                    line = ls[i];
                    // Reset for each line so DrawRecord can tell when it is drawing the first cell
                    // of that line.
                    this.cellCount = 0;

                    if (!line.bShow) continue;
                    if (line.CellsCount == 0) continue;

                    size = 0;
                    // Lines whose bounding area misses the screen are skipped; size becomes the
                    // on-screen diagonal.
                    if (!Contain(line.ShowRect, ref size)) continue;

                    cellsCount = line.CellsCount;
                    // A line smaller on screen than the point spacing draws only cell 0, since the
                    // loop then runs for j = 0 alone.
                    if (size < this.drawPointSpace)
                        cellsCount = 1;

                    for (int j = cellsCount - 1; j >= 0; j--)
                    {
                        if (restartDrawLayer) return;
                        cell = (RecordPointsCell)line[j];
                        if (cell.Count == 0) continue;

                        size1 = 0;
                        // Each cell is clipped on its own bounding area, and size1 holds its
                        // on-screen diagonal.
                        if (!Contain(cell.ShowRect, ref size1)) continue;

                        if (size1 >= this.drawPointSpace)
                        {
                            records = (SingleRecord[])cell.Records;
                        }
                        else
                        {
                            // A cell smaller than the spacing is reduced to its first and last
                            // records. Example: spacing 10 and a 6 px diagonal draw two records.
                            records = new SingleRecord[] { (SingleRecord)cell[0], (SingleRecord)cell[cell.Count - 1] };
                        }

                        cellCount++;

                        if (DrawRecord(drawLayer, records, clipRect, coord, line.LineName))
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
        /// Under displayRecordsLock, so no draw thread can change the list during the scan. Each
        /// stored record is projected with the current coordLayer, and the first within 9 px on
        /// both axes is returned. Returns null when none is close or the list is empty.
        /// </summary>
        public SelectRecordValue Select(Point pt)
        {
            List<SelectRecordValue> items;
            SingleRecord record;
            Point p;

            lock (this.displayRecordsLock)
            {
                items = this.displayRecords;
                foreach (SelectRecordValue srv in items)
                {
                    record = srv.Record;
                    p = this.coordLayer.CoordToScreen(new PointXY(record.SampleB, record.SampleL));
                    if (Math.Abs(p.X - pt.X) < 10 && Math.Abs(p.Y - pt.Y) < 10)
                        return srv;
                }

                return null;
            }
        }
        #endregion
    }
}
