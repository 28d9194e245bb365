/*
 * Draws a survey line's verticals as three linked views: a depth-by-vertical contour of cell
 * velocities with surface and bottom lines in plotViewer1, a bar of each vertical's mean velocity
 * in pvVel, and a strip of each vertical's share of total flow painted as a bitmap on panFlow.
 * SurveyLine_OnCurDataChange does the work and runs in three cases: when the attached line raises
 * OnVerticalDataChange, after a unit change, and after a colour-range edit. It clears the shared
 * display lists, refills them through GetVelData and GetFlowData, stores the computed ranges in
 * oriProperty and pushes everything to the viewers on the UI thread. A line must first be attached
 * with SetSurveyLine or ResetFormToInitState. The property dialog and the axis handlers keep user
 * ranges in curProperty and in the isX, isY and isColor flags, and each rebuild applies them
 * again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using FSurvey.Controls.MDIChild;
using FCollector.Controls;
using System.Drawing;
using FCollector.DataStruct;
using FCollector.Functions;
using FCollector;
using FVerticalVelocity.Properties;
using System.Reflection;



namespace FVerticalVelocity
{
    public partial class FVerticalSpeedContourForm : FCollector.Controls.BaseGraphViewer
    {
        /// <summary>
        /// The line whose verticals are drawn; set by SetSurveyLine or ResetFormToInitState, and
        /// the only line whose OnVerticalDataChange this form is subscribed to.
        /// </summary>
        FCollector.DataStruct.FSurveyLine surveyLine = null;
        /// <summary>
        /// A clone of the previously attached line, kept so a rebuild can tell by FileName that a
        /// different file was loaded and drop the user's custom ranges.
        /// </summary>
        FCollector.DataStruct.FSurveyLine oldline = null;
        int loadCount = 0;
        FSurvey.Controls.MDIChild.PropertyForm property;
        /// <summary>
        /// oriProperty holds the axis and colour ranges computed by the last full rebuild;
        /// curProperty holds the user's ranges from the property dialog.
        /// </summary>
        PropertyData oriProperty;
        PropertyData curProperty;
        /// <summary>
        /// Cleared by MouseMsg so the next data-change event only redraws instead of rebuilding;
        /// that event sets it back to true.
        /// </summary>
        bool reload = true; //第一次绘图，必须获取相关的数据
        /// <summary>
        /// Each flag being true means a rebuild applies the computed range from oriProperty, false
        /// means the user range in curProperty; loading a different file sets all three back to
        /// true.
        /// </summary>
        bool isColor = true;
        bool isX = true;
        bool isY = true;

        /// <summary>
        /// Items handed to plotViewer1, in order: the cell histogram, the surface line, then the
        /// bottom line.
        /// </summary>
        List<DisplayBaseData> allDisplayData;

        /// <summary>
        /// velDisplayData holds one bar per vertical for pvVel; flowCellInfo holds one flow-share
        /// cell per vertical for the panFlow bitmap.
        /// </summary>
        List<DisplayBaseData> velDisplayData;
        List<CellInfo> flowCellInfo;

        /// <summary>
        /// histogramData holds every velocity cell; surfaceDepth and bottomDepth are polylines
        /// whose points are collected as tops and bottoms during a rebuild.
        /// </summary>
        DisplayHistogramData histogramData;
        DisplayLineData surfaceDepth;
        DisplayLineData bottomDepth;

        /// <summary>
        /// Depth list of the last profiled vertical handled in a rebuild; the tooltip falls back to
        /// it for columns without drawn cells.
        /// </summary>
        float[] depthList;
        /// <summary>
        /// Clone of the ADP info of the first profiled vertical in a rebuild, used for the
        /// edge-column tooltips.
        /// </summary>
        ADPInfo adpInfo;
        /// <summary>
        /// Called when the docked form becomes hidden.
        /// </summary>
        public MethodInvoker ChangeMenuView;
        public event Action<int> RefreshCurPinForPlayBack;
        public FVerticalSpeedContourForm()
        {
            InitializeComponent();

            velDisplayData = new List<DisplayBaseData>();

            //剖面线水面深度
            surfaceDepth = new DisplayLineData();
            surfaceDepth.Name = Resources.strSurfaceDepth;
            surfaceDepth.DisplayType = DisplayModeType.Line;
            surfaceDepth.PenColor = System.Drawing.Color.BlueViolet;

            //剖面线底部深度
            bottomDepth = new DisplayLineData();
            bottomDepth.Name = Resources.strBottomDepth;
            bottomDepth.DisplayType = DisplayModeType.Line;
            bottomDepth.PenColor = System.Drawing.Color.SandyBrown;

            allDisplayData = new List<DisplayBaseData>();
            oriProperty = new PropertyData();
            curProperty = new PropertyData();

            this.flowCellInfo = new List<CellInfo>();

            histogramData = new DisplayHistogramData();

            // Removed again in FormClosing; the handler reruns the rebuild so every value is
            // converted to the new units.
            IFlowSys.IFowTask.OnUnitTypeChange += new Action(this.ChangeUnitLabelInfos);
            // Double-clicking the contour restores the computed ranges kept in oriProperty.
            this.plotViewer1.DoubleClickMsg += new FCollector.Controls.PlotViewer.MouseDoubleClickEventHandle(this.PlotViewer1_DoubleClickMsg);
        }

        /// <summary>
        /// Only the viewer's ranges change; isX and isY are left as they are, so a later rebuild
        /// still applies a custom range if one was chosen.
        /// </summary>
        void PlotViewer1_DoubleClickMsg()
        {
            plotViewer1.MinY = oriProperty.MinY;

            plotViewer1.MaxY = oriProperty.MaxY;
            plotViewer1.MinX = oriProperty.MinX;
            plotViewer1.MaxX = oriProperty.MaxX;
            
        }

        /// <summary>
        /// Maps a survey status to the viewer flags: Surveying or Playback enables moving and the
        /// cursor, Init turns moving off but the cursor on, Checking, Ready, PlaybackCreate and
        /// Stop turn both off, and any other status only turns the cursor on.
        /// </summary>
        void IFowTask_OnSurveyStatusChange(SurveyStatusType obj)
        {
            if (obj == SurveyStatusType.Surveying || obj == SurveyStatusType.Playback)
            {
                plotViewer1.IsMove = true;
            }
            else if (obj == SurveyStatusType.Init)
            {
                plotViewer1.IsMove = false;
            }
            else if (obj == SurveyStatusType.Checking || obj == SurveyStatusType.Ready
                || obj == SurveyStatusType.PlaybackCreate || obj == SurveyStatusType.Stop)
            {
                plotViewer1.IsMove = false;
                plotViewer1.IsCursor = false;
                return;
            }

            plotViewer1.IsCursor = true;
        }

        private void ChangeUnitLabelInfos()
        {
            // Invoke runs the rebuild on the thread that owns the form's handle and needs that
            // handle to exist, so a change arriving before then is ignored.
            if (this.IsHandleCreated)
                this.Invoke(new EventHandler(RefreshAfterUnitChange));
        }

        /// <summary>
        /// Reruns the full rebuild for the attached line so depths and velocities are converted
        /// again with the new units; does nothing before a line is attached.
        /// </summary>
        private void RefreshAfterUnitChange(object sender, EventArgs e)
        {
            if (surveyLine == null)
                return;

            SurveyLine_OnCurDataChange(surveyLine);
        }


        /// <summary>
        /// 设置生成矢量图的数据
        /// </summary>
        /// <param name="line"></param>
        public void SetSurveyLine(FSurveyLine line)
        {
            // A null line is ignored and the current line stays attached. Attaching draws nothing
            // by itself; the chart is built on the new line's next OnVerticalDataChange.
            if (line == null)
                return;

            if (surveyLine != null)
            {
                // The old line is cloned before switching so the next rebuild can compare FileName
                // and reset custom ranges when a different file arrives.
                oldline = surveyLine.Clone();
                surveyLine.OnVerticalDataChange -= SurveyLine_OnCurDataChange;
            }

            this.surveyLine = line;

            surveyLine.OnVerticalDataChange += SurveyLine_OnCurDataChange;

        }

        /// <summary>
        /// Rebuilds or refreshes all three views. When reload is false only the viewer is redrawn.
        /// In playback only the cursor moves and the stored display data is reused. Otherwise every
        /// vertical becomes cells, top and bottom points, a velocity bar and a flow cell, and the
        /// colour limits and ranges are recomputed. Apart from the reload shortcut and a non-line
        /// argument, user ranges are then applied and the data is sent to the viewers and the flow
        /// panel.
        /// </summary>
        void SurveyLine_OnCurDataChange(object obj)
        {
            DisplayBaseData[] dataArray = null;
            Bitmap bitmap = null;

            // Only the selected vertical changed, so the contour is not rebuilt; the flag is
            // restored so the following event rebuilds as usual.
            if (!reload)
            {
                plotViewer1.IsMove = true;
                plotViewer1.InvalidateViewer();
                reload = true;
                return;
            }

            // A null argument also fails this test, so ChangeColor called before a line is
            // attached returns here.
            if (!(obj is FSurveyLine))
                return;

            // A different file was attached since the last check: user ranges give way to the
            // computed ones, and oldline is updated so this happens once per file change.
            if (surveyLine.FileName != null && oldline != null && surveyLine.FileName != oldline.FileName)
            {
                isX = true;
                isY = true;
                isColor = true;
                oldline = surveyLine.Clone();
            }

            // In playback the previously built data is kept and only the cursor moves, with
            // CurVerNum as its X position.
            if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.Playback)
            {
                plotViewer1.CurserPoint = new PointF(surveyLine.CurVerNum, 0);
            }
            else
            {
                // totalFlow sums every vertical's FlowData through GetFlowData and is later used
                // to turn each flow cell into a share.
                float totalFlow = 0;

                this.allDisplayData.Clear();
                this.velDisplayData.Clear();
                this.histogramData.DataClear();
                this.surfaceDepth.DataClear();
                this.bottomDepth.DataClear();
                this.flowCellInfo.Clear();

                List<PointF> tops = new List<PointF>();

                List<PointF> bottoms = new List<PointF>();

                // The minimums and the Y maximums restart from 0 so the Math.Max calls over depths
                // and velocities start fresh; the X range is set after the loop.
                this.plotViewer1.MaxY = 0;
                this.plotViewer1.MinX = 0;
                this.plotViewer1.MinY = 0;
                this.pvVel.MaxY = 0;
                this.pvVel.MinX = 0;
                this.pvVel.MinY = 0;

                depthList = new float[0];

                bool first = true;
                // Depth used for the tops and the fallback bottoms of the edge points; it keeps
                // this starting value until the first profiled vertical sets it from its Dtop.
                float depth = 32768;
                int count = surveyLine.VerticalDataList.Count;
                int start = 0;
                float dep = 0;

                // velList collects every valid converted cell velocity plus the edge mean
                // velocities and is used only to pick colour limits; cells accumulates histogram
                // cells across all verticals; lastCellCount is the number of cells the latest
                // profiled vertical added.
                List<float> velList = new List<float>();
                List<CellInfo> cells = new List<CellInfo>();
                int lastCellCount = 0;

                for (int i = start; i < count; i++)
                {
                    if (surveyLine.VerticalDataList[i] == null)
                    {
                        continue;
                    }

                    VerticalData tempData = (VerticalData)surveyLine.VerticalDataList[i].Clone();
                    ADPInfo adp = tempData.info.OriADPData;

                    // Verticals without ADP data other than the last are skipped here; vertical 0
                    // is built instead inside the first block, from the first profiled vertical.
                    if (adp == null)
                    {
                        //只处理最后一条垂线
                        if (i != count - 1)
                            continue;

                        dep = tempData.Velocity;

                        if (FMath.IsValid(dep))
                        {
                            dep = (float)iFlowUnit.ChangeVelocityUnit(dep, IFlowSys.IFowTask.CurUnit.Velocityunit);
                            velList.Add(dep);

                            // The last vertical has no cells of its own, so it reuses the rows (Y
                            // and height) of the cells added by the previous profiled vertical,
                            // filled with its own mean velocity; end is fixed before the loop so
                            // newly added cells are not read back.
                            int end = cells.Count - 1;
                            for (int k = cells.Count - lastCellCount; k < end; k++)
                            {
                                CellInfo cell = new CellInfo();
                                cell.X = i;
                                cell.FillData = dep;
                                cell.Y = cells[k].Y;
                                cell.RectSize = cells[k].RectSize;
                                cells.Add(cell);
                            }
                        }

                        // The edge bottom is EdgeDepth in the length unit, or the first profiled
                        // vertical's top depth when EdgeDepth is 0; both points sit at X = i + 1,
                        // the right end of the last column.
                        bottoms.Add(new PointF(i + 1, tempData.EdgeDepth == 0 ? depth : (float)iFlowUnit.ChangeLengthUnit(tempData.EdgeDepth, IFlowSys.IFowTask.CurUnit.Lengthunit)));
                        tops.Add(new PointF(i + 1, depth));

                        GetVelData(i, tempData);
                        GetFlowData(i, tempData, ref totalFlow);
                        continue;
                    }

                    lastCellCount = 0;

                    // Overwritten by every profiled vertical, so after the loop it holds the last
                    // one's list.
                    depthList = tempData.info.DepthList.ToArray();

                    dep = tempData.info.CurSingleData.Dtop;
                    if (FMath.IsValid(dep))
                        dep = (float)iFlowUnit.ChangeLengthUnit(dep, IFlowSys.IFowTask.CurUnit.Lengthunit);

                    // Cells whose top lies above this Dtop, converted and rounded to 4 decimals,
                    // are dropped below; an invalid Dtop is left unconverted.
                    float topLimit = (float)Math.Round(dep, 4);

                    //底部画条带图
                    for (int j = 0; j < tempData.info.CurSingleData.CellNumH; j++)
                    {
                        CellInfo cell = new CellInfo();
                        cell.X = i;

                        // Bins beyond the water layers plus surface cells reported in the ADP data
                        // are skipped.
                        if (adp.FixedLeader.WaterLayerCount + adp.SurfaceLeader.CellCount <= j)
                            continue;

                        // Deltopcell shifts j past the removed top cells, so CellVel and depthList
                        // are both indexed by j + Deltopcell.
                        dep = tempData.CellVel[j + surveyLine.BackPara.Deltopcell];

                        if (!FMath.IsValid(dep))
                            continue;

                        dep = (float)iFlowUnit.ChangeVelocityUnit(dep, IFlowSys.IFowTask.CurUnit.Velocityunit);
                        // The velocity joins velList even if one of the two depth checks below
                        // later drops the cell.
                        velList.Add(dep);
                        cell.FillData = dep;

                        if (j + surveyLine.BackPara.Deltopcell > depthList.Length - 1)
                            continue;

                        dep = depthList[j + surveyLine.BackPara.Deltopcell];
                        dep = (float)iFlowUnit.ChangeLengthUnit(dep, IFlowSys.IFowTask.CurUnit.Lengthunit);

                        float cellHeight;
                        // The first SurfaceLeader.CellCount cells, minus those removed by
                        // Deltopcell, use the surface cell thickness; deeper cells use the
                        // water-layer thickness.
                        if (j < adp.SurfaceLeader.CellCount - surveyLine.BackPara.Deltopcell)
                            cellHeight = (float)iFlowUnit.ChangeLengthUnit(adp.SurfaceLeader.CellThickness, IFlowSys.IFowTask.CurUnit.Lengthunit);
                        else
                            cellHeight = (float)iFlowUnit.ChangeLengthUnit(adp.FixedLeader.WaterLayerThickness, IFlowSys.IFowTask.CurUnit.Lengthunit);

                        // depthList gives the cell centre, so the top edge is the centre minus
                        // half the height: a centre of 2.0 with height 0.5 gives Y 1.75 and a
                        // rectangle reaching down to 2.25.
                        cell.Y = float.Parse((dep - cellHeight / 2f).ToString(""));

                        cell.RectSize = new SizeF(1, cellHeight);

                        // Only cells that are kept are counted in lastCellCount, which the last
                        // vertical uses to copy rows.
                        if (cell.Y < topLimit)
                            continue;

                        lastCellCount++;
                        cells.Add(cell);
                    }

                    // This runs once, on the first profiled vertical. It stores its ADP info for
                    // the edge tooltips and builds vertical 0 from it. When vertical 0 is itself
                    // that profiled vertical, its cells, velocity bar and flow are added below
                    // like any other, so they are not added here a second time.
                    if (first)
                    {
                        adpInfo = (ADPInfo)adp.Clone();

                        dep = surveyLine.VerticalDataList[0].Velocity;

                        if (i != 0 && FMath.IsValid(dep))
                        {
                            dep = (float)iFlowUnit.ChangeVelocityUnit(dep, IFlowSys.IFowTask.CurUnit.Velocityunit);
                            velList.Add(dep);

                            // Here cells holds only this vertical's cells, since every earlier
                            // vertical without ADP data was skipped. Each Insert at k shifts the
                            // originals right by one, so after k inserts original cell k sits at
                            // index 2k: at k 1 the list is n0, c0, c1 and cells[2] is c1.
                            int end = cells.Count - 1;
                            for (int k = 0; k < end; k++)
                            {
                                CellInfo cell = new CellInfo();
                                cell.X = 0;
                                cell.FillData = dep;
                                cell.Y = cells[2 * k].Y;
                                cell.RectSize = cells[2 * k].RectSize;
                                cells.Insert(k, cell);
                            }
                        }

                        if (i != 0)
                            GetVelData(0, surveyLine.VerticalDataList[0]);

                        // Vertical 0's top uses this profiled vertical's Dtop, or 0 when invalid;
                        // that value also stays in depth for the last vertical's edge points.
                        dep = FMath.IsValid(tempData.info.CurSingleData.Dtop) ? tempData.info.CurSingleData.Dtop : 0;
                        depth = (float)iFlowUnit.ChangeLengthUnit(dep, IFlowSys.IFowTask.CurUnit.Lengthunit);

                        bottoms.Add(new PointF(0, surveyLine.VerticalDataList[0].EdgeDepth == 0 ? depth : (float)iFlowUnit.ChangeLengthUnit(surveyLine.VerticalDataList[0].EdgeDepth, IFlowSys.IFowTask.CurUnit.Lengthunit)));
                        tops.Add(new PointF(0, depth));

                        if (i != 0)
                            GetFlowData(0, surveyLine.VerticalDataList[0], ref totalFlow);

                        first = false;
                    }

                    float bottom;
                    // For the last profiled vertical the lines run to i + 1 to reach the right end
                    // of the X range; with more than two verticals a point at i is added too, so
                    // both points share one depth and the line is flat across that column.
                    if (i == count - 1)
                    {
                        dep = tempData.info.CurSingleData.Dtop;
                        if (FMath.IsValid(dep))
                            dep = (float)iFlowUnit.ChangeLengthUnit(dep, IFlowSys.IFowTask.CurUnit.Lengthunit);

                        if (count > 2)
                            tops.Add(new PointF(i, dep));
                        tops.Add(new PointF(i + 1, dep));

                        bottom = tempData.info.CurSingleData.Dbottom;
                        if (FMath.IsValid(bottom))
                            bottom = (float)iFlowUnit.ChangeLengthUnit(bottom, IFlowSys.IFowTask.CurUnit.Lengthunit);

                        // A negative bottom falls back to the Y of bottoms entry i - start - 1,
                        // which is entry i - 1 because start is 0.
                        if (count > 2)
                            bottoms.Add(new PointF(i, bottom < 0 ? bottoms[i - start - 1].Y : bottom));
                        bottoms.Add(new PointF(i + 1, bottom < 0 ? bottoms[i - start - 1].Y : bottom));
                    }
                    else
                    {
                        dep = tempData.info.CurSingleData.Dtop;
                        if (FMath.IsValid(dep))
                            dep = (float)iFlowUnit.ChangeLengthUnit(dep, IFlowSys.IFowTask.CurUnit.Lengthunit);

                        // Middle verticals get one point at the column centre i + 0.5.
                        tops.Add(new PointF(i + 0.5f, dep));

                        bottom = tempData.info.CurSingleData.Dbottom;
                        if (FMath.IsValid(bottom))
                            bottom = (float)iFlowUnit.ChangeLengthUnit(bottom, IFlowSys.IFowTask.CurUnit.Lengthunit);

                        bottoms.Add(new PointF(i + 0.5f, bottom < 0 ? bottoms[i - start - 1].Y : bottom));
                    }

                    // The contour's Y maximum is the deepest valid vertical depth plus 1 in the
                    // length unit: depths 3.2 and 4.5 give MaxY 5.5.
                    dep = tempData.Depth;
                    if (FMath.IsValid(dep))
                    {
                        dep = (float)iFlowUnit.ChangeLengthUnit(dep, IFlowSys.IFowTask.CurUnit.Lengthunit);
                        plotViewer1.MaxY = Math.Max(plotViewer1.MaxY, dep + 1);
                    }

                    GetVelData(i, tempData);

                    GetFlowData(i, tempData, ref totalFlow);
                }

                this.histogramData.AddData(cells.ToArray());

                // After sorting, the first value from the low end for which FMath.IsErrorData
                // returns true becomes MinColor, and the first from the high end becomes MaxColor,
                // each rounded to 3 decimals; if no value matches, the previous limit stays.
                velList.Sort();

                for (int k = 0; k < velList.Count; k++)
                {
                    if (FMath.IsErrorData(velList[k], velList.ToArray()))
                    {
                        this.histogramData.Gradientcolor.MinColor = (float)Math.Round(velList[k], 3);
                        break;
                    }
                }

                for (int k = velList.Count - 1; k >= 0; k--)
                {
                    if (FMath.IsErrorData(velList[k], velList.ToArray()))
                    {
                        this.histogramData.Gradientcolor.MaxColor = (float)Math.Round(velList[k], 3);
                        break;
                    }
                }

                for (int i = 0; i < flowCellInfo.Count; i++)
                {
                    //流量占比
                    if (totalFlow != 0)
                        flowCellInfo[i].FillData = (float)Math.Round(flowCellInfo[i].FillData / totalFlow, 2);

                    else
                        flowCellInfo[i].FillData = 0;

                    if (flowCellInfo[i].FillData <= 0.05)
                        flowCellInfo[i].Fillcolor = (Color.Lime);

                    else if (flowCellInfo[i].FillData < 1)
                        flowCellInfo[i].Fillcolor = (Color.Yellow);

                    else
                        flowCellInfo[i].Fillcolor = (Color.Red);

                }

                // X spans start to count, so vertical i fills [i, i + 1]; both viewers use the
                // same span so their columns line up.
                this.plotViewer1.MinX = start;
                this.plotViewer1.MaxX = count;
                this.pvVel.MinX = start;
                this.pvVel.MaxX = count;

                // The computed ranges and colour limits are saved as the originals that the
                // recover options and double-click return to.
                this.oriProperty.MinX = this.plotViewer1.MinX;

                this.oriProperty.MaxX = this.plotViewer1.MaxX;

                this.oriProperty.MinY = this.plotViewer1.MinY;

                this.oriProperty.MaxY = this.plotViewer1.MaxY;

                this.oriProperty.MinData = this.histogramData.Gradientcolor.MinColor;

                this.oriProperty.MaxData = this.histogramData.Gradientcolor.MaxColor;

                this.allDisplayData.Add(this.histogramData);

                // Leftstart picks the orientation: nonzero uses DOWN for the contour and UP for
                // the bars, zero uses the mirrored form of each, so both views flip together.
                if (surveyLine.BackPara.Leftstart != 0)
                {
                    this.plotViewer1.CoordMode = CoordModeType.DOWN;
                    this.pvVel.CoordMode = CoordModeType.UP;
                }
                else
                {
                    this.plotViewer1.CoordMode = CoordModeType.DOWN_MIRROR;
                    this.pvVel.CoordMode = CoordModeType.UP_MIRROR;
                }

                this.surfaceDepth.AddData(tops.ToArray());

                this.allDisplayData.Add(this.surfaceDepth);

                this.bottomDepth.AddData(bottoms.ToArray());

                this.allDisplayData.Add(this.bottomDepth);
            }

            // Runs after both the rebuild and the playback paths: colour limits come from
            // oriProperty unless the user chose custom ones, and custom X and Y ranges override
            // what the rebuild computed.
            if (isColor)
            {
                this.histogramData.Gradientcolor.MaxColor = oriProperty.MaxData;

                this.histogramData.Gradientcolor.MinColor = oriProperty.MinData;
            }
            else
            {
                this.histogramData.Gradientcolor.MaxColor = curProperty.MaxData;

                this.histogramData.Gradientcolor.MinColor = curProperty.MinData;
            }

            if (!isX)
            {
                plotViewer1.MaxX = curProperty.MaxX;
                plotViewer1.MinX = curProperty.MinX;
            }

            if (!isY)
            {
                plotViewer1.MaxY = curProperty.MaxY;
                plotViewer1.MinY = curProperty.MinY;
            }

            dataArray = allDisplayData.ToArray();

            bitmap = null;

            // With a window handle the viewers are fed on the UI thread through Invoke, and before
            // that they are fed directly; DrawFlowDataPer renders the flow cells at the panel's
            // height into a bitmap.
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler(delegate
                {
                    pvVel.SetDisplayData(velDisplayData.ToArray());

                    plotViewer1.SetDisplayData(dataArray);

                    bitmap = plotViewer1.DrawFlowDataPer(flowCellInfo.ToArray(), panFlow.Height);
                }));
            }
            else
            {
                pvVel.SetDisplayData(velDisplayData.ToArray());

                plotViewer1.SetDisplayData(dataArray);

                bitmap = plotViewer1.DrawFlowDataPer(flowCellInfo.ToArray(), panFlow.Height);
            }

            // The bitmap is stretched over the panel background, set through Invoke when called
            // off the UI thread.
            if (bitmap != null)
            {
                Action applyImage = () =>
                {
                    panFlow.BackgroundImageLayout = ImageLayout.Stretch;

                    panFlow.BackgroundImage = bitmap;
                };
                if (this.InvokeRequired)
                    this.Invoke(applyImage);
                else
                    applyImage();
            }
        }

        /// <summary>
        /// 每条垂线的流速图形数据
        /// </summary>
        /// <param name="pingNum">当前条带的数列，从0开始</param>
        /// <param name="data"></param>
        public void GetVelData(int pingNum, VerticalData data)
        {
            // Builds a segment at the column centre from 0 up to the converted mean velocity and
            // adds it to velDisplayData, while pvVel.MaxY grows to the largest valid velocity:
            // vertical 3 with 0.8 gives the points (3.5, 0) and (3.5, 0.8).
            List<PointF> velMsg = new List<PointF>();

            velMsg.Add(new PointF(pingNum + 0.5f, 0));

            float dep = data.Velocity;

            // An invalid velocity is left unconverted and kept out of Math.Max, so it does not
            // change the axis maximum.
            if (FMath.IsValid(dep))
            {
                dep = (float)iFlowUnit.ChangeVelocityUnit(dep, IFlowSys.IFowTask.CurUnit.Velocityunit);

                pvVel.MaxY = Math.Max(pvVel.MaxY, dep);
            }

            velMsg.Add(new PointF(pingNum + 0.5f, dep));

            // Drawn 5 wide in plotViewer1's vector colour so the bars match the contour's vector
            // colour.
            DisplayLineData displayV = new DisplayLineData();

            displayV.Name = Resources.strVerticalVel;

            displayV.PenLine = 5;

            displayV.PenColor = plotViewer1.VectorColor;

            displayV.AddData(velMsg.ToArray());

            this.velDisplayData.Add(displayV);
        }

        /// <summary>
        /// 垂直方向上流量,大条带图
        /// </summary>
        /// <param name="pingNum"></param>
        /// <param name="data"></param>
        /// <param name="QTotal">累计流量</param>
        public void GetFlowData(int pingNum, VerticalData data, ref float QTotal)
        {

            // Adds one cell per vertical and adds its FlowData to QTotal; FillData keeps the raw
            // flow until the rebuild divides it by the total. The cell fills the middle half of
            // panFlow, with integer division: a height of 50 gives Y 12 and a height of 25.
            CellInfo info = new CellInfo();

            info.X = pingNum;

            info.Y = panFlow.Height / 4;

            info.FillData = data.FlowData;

            QTotal += data.FlowData;

            info.RectSize = new SizeF(1, panFlow.Height / 2);

            flowCellInfo.Add(info);
        }




        /// <summary>
        /// 重置为初始状态
        /// </summary>
        public void ResetFormToInitState(FSurveyLine line)
        {
            // With a non-null line it rebinds the same way as SetSurveyLine; with null the current
            // line stays attached.
            if (line != null)
            {
                if (surveyLine != null)
                {
                    surveyLine.OnVerticalDataChange -= SurveyLine_OnCurDataChange;

                    oldline = surveyLine.Clone();
                }

                this.surveyLine = line;

                surveyLine.OnVerticalDataChange += SurveyLine_OnCurDataChange;
            }

            // Clears the contour data and its tooltips and restores the default scales; pvVel,
            // velDisplayData and flowCellInfo are left as they are.
            this.allDisplayData.Clear();

            this.histogramData.DataClear();

            this.surfaceDepth.DataClear();

            this.bottomDepth.DataClear();

            if (plotViewer1.ToolMsgList != null)
                this.plotViewer1.ToolMsgList.Clear();

            this.depthList = null;

            this.plotViewer1.HScale = 6.82f;

            this.plotViewer1.IsCursor = false;

            this.plotViewer1.MaxX = 100;

            this.plotViewer1.MinimumSize = new Size(116, 141);

            this.plotViewer1.VScale = 16.6f;

            this.plotViewer1.FixView = true;

            // FixView is on only while the empty data set is passed in, and off again before
            // ResetDataView.
            DisplayBaseData[] displayBaseData = new DisplayBaseData[0];

            this.plotViewer1.IsMove = false;

            this.plotViewer1.SetDisplayData(displayBaseData);

            this.plotViewer1.FixView = false;

            this.plotViewer1.ResetDataView();
        }

        /// <summary>
        /// Wheel input goes to plotViewer1.MouseWheelFunc; base.OnMouseWheel is not called, so the
        /// form's own MouseWheel event is not raised.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            plotViewer1.MouseWheelFunc(e);
        }

        /// <summary>
        /// 设置横轴信息
        /// </summary>
        /// <param name="left"></param>
        /// <param name="right"></param>
        /// <param name="recover"></param>
        private void ChangeXRange(float left, float right, bool recover)
        {
            // recover true restores the computed range and false applies left and right; either
            // way the given range is stored in curProperty, and isX keeps the choice so every
            // later rebuild applies it again.
            isX = recover;

            curProperty.MinX = left;
            curProperty.MaxX = right;

            if (isX)
            {
                plotViewer1.MinX = oriProperty.MinX;
                plotViewer1.MaxX = oriProperty.MaxX;
            }

            else
            {
                plotViewer1.MinX = curProperty.MinX;
                plotViewer1.MaxX = curProperty.MaxX;
            }

            plotViewer1.Group_RulurModeChange();
        }


        /// <summary>
        /// 设置纵轴信息
        /// </summary>
        /// <param name="top"></param>
        /// <param name="bottom"></param>
        /// <param name="recover"></param>
        private void ChangeDepth(float top, float bottom, bool recover)
        {
            // Same scheme as ChangeXRange for depth: top becomes MinY and bottom becomes MaxY, and
            // isY keeps the choice for later rebuilds.
            isY = recover;

            curProperty.MinY = top;
            curProperty.MaxY = bottom;

            if (isY)
            {
                plotViewer1.MinY = oriProperty.MinY;

                plotViewer1.MaxY = oriProperty.MaxY;
            }
            else
            {
                plotViewer1.MinY = curProperty.MinY;
                plotViewer1.MaxY = curProperty.MaxY;

            }

            plotViewer1.Group_RulurModeChange();
        }

        private void plotViewer1_MouseDown(object sender, MouseEventArgs e)
        {
            // Right-click opens the property menu at the pointer, except during playback.
            if (e.Button == MouseButtons.Right && IFlowSys.IFowTask.SurveyStatus != SurveyStatusType.Playback)
            {
                this.cmsAttribute.Show(MousePosition.X, MousePosition.Y);
            }
        }


        private void tsmProperty_Click(object sender, EventArgs e)
        {
            // The dialog starts from what is on screen. A new dialog is made on each click, and
            // its Updatedata event sends changes to Update while it is shown modally.
            this.curProperty.MinY = plotViewer1.MinY;

            this.curProperty.MaxY = plotViewer1.MaxY;

            this.curProperty.MinX = plotViewer1.MinX;

            this.curProperty.MaxX = plotViewer1.MaxX;

            this.curProperty.MinData = this.histogramData.Gradientcolor.MinColor;

            this.curProperty.MaxData = this.histogramData.Gradientcolor.MaxColor;

            property = new PropertyForm(curProperty, oriProperty, ImageCategory.SpeedContour);

            property.Updatedata += this.Update;

            property.ShowDialog();
        }


        private void Update(Operation operation, PropertyData cur, PropertyData ori, bool check)
        {
            // Both property objects are replaced by the dialog's; check is passed on as recover,
            // true meaning a return to the computed range, and any other operation is ignored.
            this.oriProperty = ori;
            //更新界面
            this.curProperty = cur;
            switch (operation)
            {
                case Operation.Xaxis:
                    this.ChangeXRange(curProperty.MinX, curProperty.MaxX, check);
                    return;
                case Operation.Yaxis:
                    ChangeDepth(curProperty.MinY, curProperty.MaxY, check);
                    return;
                case Operation.Gradation:
                    ChangeColor(curProperty.MinData, curProperty.MaxData, check);
                    return;
                default:
                    return;
            }
        }


        /// <summary>
        /// 变换柱状图的数据
        /// </summary>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <param name="recover"></param>
        void ChangeColor(float min, float max, bool recover)
        {
            // Unlike the axis changes, colour limits take effect only through a rebuild, which
            // applies the curProperty or oriProperty limits at its end depending on isColor.
            isColor = recover;

            curProperty.MinData = min;

            curProperty.MaxData = max;

            SurveyLine_OnCurDataChange(this.surveyLine);
        }

        private void FVerticalSpeedContourForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Removing through a new delegate works because delegates compare equal by target and
            // method; the form's handlers are detached from the unit event, the line and both
            // viewers.
            IFlowSys.IFowTask.OnUnitTypeChange -= new Action(this.ChangeUnitLabelInfos);

            if (this.surveyLine != null)
                surveyLine.OnVerticalDataChange -= SurveyLine_OnCurDataChange;

            this.plotViewer1.DownMsg -= new PlotViewer.MouseDownEventHandle(this.MouseMsg);

            this.plotViewer1.ToolTipMsg -= new PlotViewer.TooltipChangedEventHandler(this.MouseMoveTooltipMsg);

            this.plotViewer1.DoubleClickMsg -= new PlotViewer.MouseDoubleClickEventHandle(this.PlotViewer1_DoubleClickMsg);

            pvVel.ToolTipMsg -= new PlotViewer.TooltipChangedEventHandler(this.MouseMoveTooltipMsgVel);

        }

        void MouseMsg(int index)
        {
            // index is zero-based and CurVerNum one-based, so clicking column 4 sets CurVerNum 5;
            // an out-of-range index or the vertical already selected does nothing.
            if (index < 0)
                return;

            if (index >= surveyLine.VerticalDataList.Count)
                return;

            if (index == this.surveyLine.CurVerNum - 1)
                return;

            // Cleared before RefreshVeltical so the next SurveyLine_OnCurDataChange only redraws
            // instead of rebuilding.
            reload = false;

            surveyLine.CurVerNum = (index + 1);

            surveyLine.RefreshVeltical();
        }

        private void FVerticalSpeedContourForm_Shown(object sender, EventArgs e)
        {
            // Runs Group_RulurModeChange once the form is first displayed.
            this.plotViewer1.Group_RulurModeChange();
        }
        private void FVerticalSpeedContourForm_DockStateChanged(object sender, System.EventArgs e)
        {
            // Tells the owner through ChangeMenuView when docking leaves the form hidden.
            if (IsHidden && ChangeMenuView != null)
                ChangeMenuView();
        }

        private void MouseMoveTooltipMsgVel(PointF position)
        {
            // The list is emptied first, so a -1 coordinate, a missing line or an empty line
            // leaves no tooltip.
            if (pvVel.ToolMsgList != null)
                pvVel.ToolMsgList.Clear();
            else
                pvVel.ToolMsgList = new List<ToolTipData>();

            ToolTipData tip = new ToolTipData();

            if (position.X == -1)
            { return; }

            if (position.Y == -1)
                return;

            if (surveyLine == null)
                return;

            if (surveyLine.VerticalDataList.Count == 0)
                return;

            // X is truncated and clamped to the verticals: X 7.8 picks index 7, shown as number 8,
            // and anything past the end picks the last vertical.
            int index = (int)position.X;

            if (index >= surveyLine.VerticalDataList.Count)
                index = surveyLine.VerticalDataList.Count - 1;

            if (index < 0)
                index = 0;

            VerticalData dataBottom;

            dataBottom = (VerticalData)surveyLine.VerticalDataList[index].Clone();

            tip.Name = Resources.strVerticalNum;

            tip.Data = (index + 1).ToString();
            pvVel.ToolMsgList.Add(tip);

            tip = new ToolTipData();

            tip.Name = Resources.strFlowRate;

            // Rounded to 3 places, then shown with two decimals; an invalid velocity shows
            // strBadData with no unit.
            tip.Data = (FMath.IsValid(dataBottom.Velocity) ? ((float)Math.Round(dataBottom.Velocity, 3)).ToString("f2") : Resources.strBadData);
            tip.Unit = FMath.IsValid(dataBottom.Velocity) ? UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Velocityunit) : "";

            this.pvVel.ToolMsgList.Add(tip);
        }


        private void MouseMoveTooltipMsg(PointF position)
        {
            // Emptied first for the same reason as in MouseMoveTooltipMsgVel; index is truncated
            // and clamped the same way below.
            if (plotViewer1.ToolMsgList != null)
                plotViewer1.ToolMsgList.Clear();
            else
                plotViewer1.ToolMsgList = new List<ToolTipData>();

            ToolTipData tip = new ToolTipData();

            if (position.X == -1)
            { return; }

            if (position.Y == -1)
                return;

            if (surveyLine == null)
                return;

            if (surveyLine.VerticalDataList.Count == 0)
                return;

            int index = (int)position.X;

            if (index >= surveyLine.VerticalDataList.Count)
                index = surveyLine.VerticalDataList.Count - 1;

            if (index < 0)
                index = 0;

            VerticalData dataBottom = (VerticalData)surveyLine.VerticalDataList[index].Clone();

            iFlowInfo info = (iFlowInfo)dataBottom.info.Clone();

            // The edge verticals were drawn from the first profiled vertical's ADP info, so their
            // tooltips use that same info for the cell height; before any profiled vertical there
            // is none, and no tooltip is shown.
            if (index == 0 || index == surveyLine.VerticalDataList.Count - 1)
                info.OriADPData = adpInfo == null ? null : (ADPInfo)adpInfo.Clone();

            if (info.OriADPData == null)
                return;

            // The displayed depth adds half of the water-layer thickness to the cell's top Y,
            // surface cells included.
            float cellHeight = info.OriADPData.FixedLeader.WaterLayerThickness;

            if (FMath.IsValid(cellHeight))
                cellHeight = (float)iFlowUnit.ChangeLengthUnit(cellHeight, IFlowSys.IFowTask.CurUnit.Lengthunit);

            // The hovered column's cells are searched for one whose span from Y to Y + height
            // holds the pointer; cellIndex is its position among that column's drawn cells.
            List<CellInfo> pingCells = histogramData.SingleData.Where(t => t.X == index).ToList();

            if (pingCells.Count > 0)
            {
                List<CellInfo> singleCell = pingCells.Where(t => t.Y <= position.Y && position.Y <= t.Y + t.RectSize.Height).ToList();

                if (singleCell.Count <= 0)
                    return;

                int cellIndex = pingCells.FindIndex(t => t.Y == singleCell[0].Y);

                tip = new ToolTipData();
                tip.Name = Resources.strVerticalNum;
                tip.Data = (index + 1).ToString();
                plotViewer1.ToolMsgList.Add(tip);

                tip = new ToolTipData();
                tip.Name = Resources.strWaterDepth;
                // The cell centre in the length unit: Y 1.75 with a thickness of 0.5 shows 2.
                tip.Data = Convert.ToSingle(singleCell[0].Y + 0.5 * cellHeight).ToString("");
                tip.Unit = UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit);
                plotViewer1.ToolMsgList.Add(tip);

                tip = new ToolTipData();
                tip.Name = Resources.strFlowRate;
                tip.Data = FMath.IsValid(singleCell[0].FillData) ? Math.Round(singleCell[0].FillData, 3).ToString() : Resources.strBadData;
                tip.Unit = FMath.IsValid(singleCell[0].FillData) ? UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Velocityunit) : "";
                plotViewer1.ToolMsgList.Add(tip);

                tip = new ToolTipData();
                tip.Name = Resources.strFlowDirection;

                // Edge columns show the vertical's Direction. Other columns read Vcell with a
                // stride of four per cell at offset one, after shifting by Deltopcell: cellIndex 2
                // with Deltopcell 1 reads Vcell[13].
                if (index == 0 || index == surveyLine.VerticalDataList.Count - 1)
                {
                    tip.Data = dataBottom.Direction.ToString("");
                    tip.Unit = "";
                }
                else
                {
                    float direction = info.CurSingleData.Vcell[4 * (cellIndex + surveyLine.BackPara.Deltopcell) + 1];
                    tip.Data = FMath.IsValid(direction) ? Math.Round(direction, 2).ToString() : Resources.strBadData;
                    tip.Unit = "";
                }

                plotViewer1.ToolMsgList.Add(tip);
            }
            else
            {
                // A column without drawn cells shows the first depthList entry within half a cell
                // of the pointer; if none matches, only the vertical-number entry stays in the
                // list.
                tip = new ToolTipData();
                tip.Name = Resources.strVerticalNum;
                tip.Data = (index + 1).ToString();
                plotViewer1.ToolMsgList.Add(tip);

                tip = new ToolTipData();
                tip.Name = Resources.strWaterDepth;

                if (depthList == null)
                {
                    tip.Data = Resources.strBadData;
                }
                else
                {
                    float[] depths = depthList.Where(t => t <= position.Y + 0.5 * cellHeight && position.Y <= t + 0.5 * cellHeight).ToArray();

                    if (depths.Length == 0)
                        return;

                    float depth = depths[0];

                    if (FMath.IsValid(depth))
                        depth = (float)iFlowUnit.ChangeLengthUnit(depth, IFlowSys.IFowTask.CurUnit.Lengthunit);

                    tip.Data = depth.ToString("");
                }

                tip.Unit = UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit);
                plotViewer1.ToolMsgList.Add(tip);

                tip = new ToolTipData();
                tip.Name = Resources.strFlowRate;
                tip.Data = Resources.strBadData;
                tip.Unit = "";
                plotViewer1.ToolMsgList.Add(tip);

                tip = new ToolTipData();
                tip.Name = Resources.strFlowDirection;
                tip.Data = Resources.strBadData;
                tip.Unit = "";
                plotViewer1.ToolMsgList.Add(tip);
            }
        }
        /// <summary>
        /// Disposes the components container, which owns the context menu and pvVel created with
        /// it, then the base viewer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
