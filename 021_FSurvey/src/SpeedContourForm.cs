using WeifenLuo.WinFormsUI.Docking;
using FCollector.Controls;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using FCollector.DataStruct;
using FCollector.Functions;
using System;

using FSurvey.Controls.MDIChild;

namespace FSurvey
{
    public partial class SpeedContourForm : BaseGraphViewer
    {
        /// <summary>
        /// 当前数据数据
        /// </summary>
        FSurveyLine surveyLine = null;
        FSurveyLine oldline = null;

        int loadCount = 0;

        bool suppressInitialLayoutRefresh = true;

        PropertyForm property = null;

        PropertyData oriProperty = new PropertyData();

        PropertyData curProperty = new PropertyData();

        private bool reload = true;

        bool isColor = true;

        bool isX = true;

        bool isY = true;

        List<DisplayBaseData> allDisplayData = new List<DisplayBaseData>();

        DisplayHistogramData histogramData = new DisplayHistogramData();

        DisplayLineData surfaceDepth = new DisplayLineData();

        DisplayLineData bottomDepth = new DisplayLineData();

        DisplayLineData riverBtmDepth = new DisplayLineData();

        float[] depthList = null;

        public MethodInvoker ChangeMenuView = null;

        public event Action<int> RefreshCurPinForPlayBack;

        public SpeedContourForm()
        {
            InitializeComponent();
        }

        private void SpeedContourForm_Load(object sender, EventArgs e)
        {
            surfaceDepth.Name = Properties.Resources.strSurfaceDepth;
            surfaceDepth.PenColor = Color.BlueViolet;
            surfaceDepth.DisplayType = DisplayModeType.Line;
            IFlowSys.IFowTask.OnUnitTypeChange += ChangeUnitLabelInfos;
            bottomDepth.Name = Properties.Resources.strBottomDepth;
            bottomDepth.PenColor = Color.SandyBrown;
            bottomDepth.DisplayType = DisplayModeType.Line;
            riverBtmDepth.Name = Properties.Resources.strRiverDepth;
            riverBtmDepth.PenColor = Color.Black;
            riverBtmDepth.PenLine = 2;
            riverBtmDepth.DisplayType = DisplayModeType.Line;
            if (IFlowSys.iFlowTypeDsg == iFlowTypeDsg.River)
            {
                this.Icon = ResourceLibrary.Properties.Resource.SLHydroFlow;
            }
            plotViewer1.ToolMsgList = new List<ToolTipData>();
            plotViewer1.DownMsg += MouseMsg;
            plotViewer1.ToolTipMsg += MouseMoveTooltipMsg;
            plotViewer1.DoubleClickMsg += PlotViewer1_DoubleClickMsg;
            plotViewer1.HRulerRange = new Range(-10000d, 100000d);
            plotViewer1.VRulerRange = new Range(-20000d, 20000d);
            IFlowSys.IFowTask.OnSurveyStatusChange += IFowTask_OnSurveyStatusChange;
        }

        private void PlotViewer1_DoubleClickMsg()
        {
            try
            {
                plotViewer1.MinY = oriProperty.MinY;
                plotViewer1.MaxY = oriProperty.MaxY;
                plotViewer1.MinX = oriProperty.MinX;
                plotViewer1.MaxX = oriProperty.MaxX;
                plotViewer1.IsMouse = true;
                // The double-click restores the default axes, then redraws at the current ping.
                // IsMouse is set only for the length of the redraw.
                ResultData res = GetResultData(surveyLine.CurIflowInfo, surveyLine.CurIndex);
                if (res == null)
                {
                    plotViewer1.IsMouse = false;
                    return;
                }
                plotViewer1.CurserPoint = new PointF(res.PingNum, 0);
                SurveyLine_OnCurDataChange(surveyLine);
                plotViewer1.IsMouse = false;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        private void IFowTask_OnSurveyStatusChange(SurveyStatusType obj)
        {
            // While surveying, stopped or bottom tracking, the cursor is hidden and panning is
            // off. Every other status shows the cursor and then sets its own pan and wheel mode.
            if (obj == SurveyStatusType.Surveying || obj == SurveyStatusType.Stop || obj == SurveyStatusType.BottomTracking)
            {
                plotViewer1.IsCursor = false;
                plotViewer1.IsMove = false;
                plotViewer1.IsMouseWheel = true;
            }
            else
            {
                plotViewer1.IsCursor = true;
            }

            switch (obj)
            {
                case SurveyStatusType.Playback:
                    plotViewer1.IsMove = false;
                    plotViewer1.IsMouseWheel = true;
                    break;
                case SurveyStatusType.DataViewing:
                    plotViewer1.IsMove = true;
                    plotViewer1.IsMouseWheel = false;
                    break;
                case SurveyStatusType.WaitSurvey:
                    plotViewer1.IsMove = false;
                    plotViewer1.IsMouseWheel = false;
                    break;
                default:
                    break;
            }
        }

        private void ChangeUnitLabelInfos()//委托事件 
        {
            // Unit changes can come from another thread, and Invoke needs a created handle, so
            // before that the change is ignored.
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler(RefreshForUnitChange));
            }
        }

        private void RefreshForUnitChange(object sender, EventArgs e)
        {
            if (surveyLine == null)
            {
                return;
            }
            if (surveyLine.CurIflowInfo == null)
            {
                return;
            }
            plotViewer1.IsMouse = true;
            SurveyLine_OnCurDataChange(surveyLine);
            plotViewer1.IsMouse = false;
        }

        /// <summary>
        /// 当前Line数据变化
        /// </summary>
        /// <param name="line">Line数据</param>
        public void CurrentLineChange(FSurveyLine line)
        {
            if (line == null) return;
            if (surveyLine != null)
            {
                // The previous line is cloned so that a later rebuild can detect a change of file
                // by name.
                oldline = surveyLine.Clone();
                surveyLine.OnCurDataChange -= SurveyLine_OnCurDataChange;
            }
            surveyLine = line;

            surveyLine.OnCurDataChange += SurveyLine_OnCurDataChange;
            SurveyLine_OnCurDataChange(surveyLine);
        }

        private void SurveyLine_OnCurDataChange(object obj)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<object>(SurveyLine_OnCurDataChange), obj);
                return;
            }
            // reload is cleared while this form itself moves the current ping, so the change event
            // only redraws the cursor and does not rebuild the whole contour. It is set again here
            // for the next change.
            if (!reload)
            {
                plotViewer1.IsMove = true;
                plotViewer1.InvalidateViewer();
                reload = true;
                return;
            }
            if (!(obj is FSurveyLine))
            {
                return;
            }
            if (surveyLine.iFlowRecordList.Count <= 0)
            {
                return;
            }
            //按文件变化,重新生成
            if (surveyLine.FileName != null && oldline != null)
            {
                if (surveyLine.FileName != oldline.FileName)
                {
                    isX = true;
                    isY = true;
                    isColor = true;
                    oldline = surveyLine.Clone();
                    plotViewer1.IsMove = false;
                }
            }

            // In data-viewing mode only the cursor moves to the current ping, and the plot built
            // earlier is kept.
            if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.DataViewing)
            {
                var curRes = GetResultData(surveyLine.CurIflowInfo, surveyLine.CurIndex);
                if (curRes == null)
                {
                    return;
                }
                plotViewer1.CurserPoint = new PointF(curRes.PingNum, 0);
            }
            else
            {
                allDisplayData.Clear();
                histogramData.DataClear();
                surfaceDepth.DataClear();
                bottomDepth.DataClear();
                riverBtmDepth.DataClear();

                List<PointF> surfaceList = new List<PointF>();
                List<PointF> bottomList = new List<PointF>();
                List<PointF> riverBtmList = new List<PointF>();

                plotViewer1.MaxY = 0;
                plotViewer1.MinX = 0;
                plotViewer1.MinY = 0;
                depthList = new float[0];

                int count = surveyLine.iFlowRecordList.Count;

                int END_INDEX = count;

                int START_INDEX = 0;

                SurveyStatusType status = IFlowSys.IFowTask.SurveyStatus;
                // In cache mode, during live surveying with more pings than the cache limit, only
                // the cached window from startIndex to endIndex inclusive is rebuilt.
                if (iFlowWareSetting.UseCache
                    && (status == SurveyStatusType.Stop || status == SurveyStatusType.Surveying || status == SurveyStatusType.BottomTracking)
                    && count > iFlowWareSetting.CacheMaxPingSum)
                {
                    END_INDEX = surveyLine.endIndex + 1;
                    START_INDEX = surveyLine.startIndex;
                }

                LengthUnit lengthUnit = IFlowSys.IFowTask.CurUnit.Lengthunit;
                VelocityUnit velocityUnit = IFlowSys.IFowTask.CurUnit.Velocityunit;

                float dadcp = surveyLine.BackPara.Dadcp;
                if (FMath.IsValid(dadcp))
                {
                    dadcp = (float)iFlowUnit.ChangeLengthUnit(dadcp, lengthUnit);
                }
                plotViewer1.DADCP = dadcp;

                List<float> allData = new List<float>();
                float minDtop = 0;
                float lastSurface = 0;

                for (int i = START_INDEX; i < END_INDEX; i++)
                {
                    iFlowInfo info = surveyLine.iFlowRecordList[i];
                    var res = GetResultData(info, i);
                    if (res == null)
                    {
                        continue;
                    }
                    if (info.OriADPData == null)
                    {
                        continue;
                    }
                    var adpInfo = info.OriADPData;
                    depthList = info.DepthList.ToArray();

                    float surface = res.Dtop;
                    // Zero doubles as "not yet set", so a real Dtop of exactly 0 keeps being
                    // replaced by the next reading.
                    if (minDtop == 0)
                    {
                        minDtop = res.Dtop;
                    }
                    if (minDtop > res.Dtop)
                    {
                        minDtop = res.Dtop;
                    }
                    if (FMath.IsValid(surface))
                    {
                        surface = (float)iFlowUnit.ChangeLengthUnit(surface, lengthUnit);
                    }
                    float topLimit = (float)Math.Round(surface, 4);

                    float curSurface;
                    if (IFlowSys.IFowTask.SysPara.WN_kp != 0)
                    {
                        curSurface = adpInfo.SurfaceLeader.TopDistance;
                    }
                    else if (depthList.Length > 0)
                    {
                        curSurface = depthList[0];
                    }
                    else
                    {
                        curSurface = 0;
                    }
                    // lastSurface only records the first nonzero surface. Afterwards it changes
                    // only when the surface drops.
                    if (lastSurface == 0)
                    {
                        lastSurface = curSurface;
                    }

                    // Surface compensation: when the surface reading changes between pings, the
                    // gap is filled with added cells at the shallowest Dtop. Their value is the
                    // first Vcell entry times 1.05, and they are flagged IsAdd so tooltips show
                    // them as bad data.
                    if (IFlowSys.IFowTask.meaScreenConfig.Compensation == 1 && i > 0)
                    {
                        // The surface dropped, so every earlier ping gets a filler of the new gap
                        // height. This rescans all previous pings, which makes the whole rebuild
                        // quadratic in the number of pings when it fires often.
                        if (lastSurface > curSurface)
                        {
                            for (int n = 0; n < i; n++)
                            {
                                var preRes = GetResultData(surveyLine.iFlowRecordList[n], n);
                                if (preRes == null)
                                {
                                    continue;
                                }
                                CellInfo fillCell = new CellInfo();
                                fillCell.X = n;
                                fillCell.Y = (float)iFlowUnit.ChangeLengthUnit(minDtop, lengthUnit);
                                fillCell.RectSize = new SizeF(1, (float)iFlowUnit.ChangeLengthUnit(Math.Abs(curSurface - lastSurface), lengthUnit));
                                fillCell.IsAdd = true;
                                fillCell.FillData = preRes.Vcell[0] * 1.05f;
                                histogramData.AddData(fillCell);
                            }
                            lastSurface = curSurface;
                        }
                        else if (lastSurface < curSurface)
                        {
                            CellInfo fillCell = new CellInfo();
                            fillCell.X = i;
                            fillCell.Y = (float)iFlowUnit.ChangeLengthUnit(minDtop, lengthUnit);
                            fillCell.RectSize = new SizeF(1, (float)iFlowUnit.ChangeLengthUnit(Math.Abs(curSurface - lastSurface), lengthUnit));
                            fillCell.IsAdd = true;
                            fillCell.FillData = res.Vcell[0] * 1.05f;
                            histogramData.AddData(fillCell);
                        }
                    }

                    int cellCount = res.CellNumH;
                    if (IFlowSys.SendCMD.CustomCMD.Contains("CMD"))
                    {
                        cellCount = adpInfo.SurfaceLeader.CellCount;
                    }

                    //逐个contour
                    for (int j = 0; j < cellCount; j++)
                    {
                        CellInfo cellInfo = new CellInfo();
                        cellInfo.X = i;
                        // Cells beyond the sum of fixed-leader and surface-leader counts have no
                        // data slot, which guards the Vcell and depthList indexing when cellCount
                        // comes from elsewhere.
                        if (adpInfo.FixedLeader.WaterLayerCount + adpInfo.SurfaceLeader.CellCount <= j)
                        {
                            continue;
                        }
                        // Vcell holds four floats per cell with speed at offset 0, so cell j after
                        // skipping Deltopcell top cells reads index 4*(j+Deltopcell); with
                        // Deltopcell 2 and j 0 this is Vcell[8].
                        float cell = res.Vcell[4 * (j + surveyLine.BackPara.Deltopcell)];
                        if (!FMath.IsValid(cell))
                        {
                            continue;
                        }
                        cell = (float)iFlowUnit.ChangeVelocityUnit(cell, velocityUnit);
                        allData.Add(cell);
                        cellInfo.FillData = cell;

                        float cellpos = (float)iFlowUnit.ChangeLengthUnit(depthList[j + surveyLine.BackPara.Deltopcell], lengthUnit);
                        float cellunit;
                        // The first SurfaceLeader.CellCount cells, minus the skipped top cells,
                        // are surface cells with their own thickness. Cells below them use the
                        // fixed-leader layer thickness.
                        if (j < adpInfo.SurfaceLeader.CellCount - surveyLine.BackPara.Deltopcell)
                        {
                            cellunit = adpInfo.SurfaceLeader.CellThickness;
                        }
                        else
                        {
                            cellunit = adpInfo.FixedLeader.WaterLayerThickness;
                        }
                        cellunit = (float)iFlowUnit.ChangeLengthUnit(cellunit, lengthUnit);
                        // Y is the top edge of the cell: centre depth minus half the thickness.
                        // With a centre of 1.30 and a thickness of 0.20 this is 1.20. It is
                        // rounded to two decimals so that it matches exactly in tooltip lookups.
                        cellInfo.Y = float.Parse((cellpos - cellunit / 2f).ToString("F2"));
                        cellInfo.RectSize = new SizeF(1, cellunit);
                        // Cells whose top edge is above the water surface for this ping are not
                        // drawn.
                        if (cellInfo.Y < topLimit)
                        {
                            continue;
                        }
                        histogramData.AddData(cellInfo);
                    }

                    float dtop = res.Dtop;
                    if (IFlowSys.IFowTask.meaScreenConfig.Compensation == 1)
                    {
                        dtop = minDtop;
                    }

                    // Surface, bottom and riverbed lines are drawn as steps. The first ping gets
                    // points at i and i+1, middle pings one point at i+0.5, and the last ping
                    // points at i and i+1 again, so each line spans the full X range from
                    // START_INDEX to END_INDEX.
                    if (i == START_INDEX)
                    {
                        if (FMath.IsValid(dtop))
                        {
                            dtop = (float)iFlowUnit.ChangeLengthUnit(dtop, lengthUnit);
                            surfaceList.Add(new PointF(i, dtop));
                            surfaceList.Add(new PointF(i + 1, dtop));
                        }
                        float bottom = res.Dbottom;
                        if (FMath.IsValid(bottom))
                        {
                            bottom = (float)iFlowUnit.ChangeLengthUnit(bottom, lengthUnit);
                            bottomList.Add(new PointF(i, bottom < 0 ? dtop : bottom));
                            bottomList.Add(new PointF(i + 1, bottom < 0 ? dtop : bottom));
                        }
                        #region 河底线
                        float river = res.Hmean;
                        if (FMath.IsValid(river))
                        {
                            river = (float)iFlowUnit.ChangeLengthUnit(river, lengthUnit);
                            riverBtmList.Add(new PointF(i, river < 0 ? dtop : river));
                            riverBtmList.Add(new PointF(i + 1, river < 0 ? dtop : river));
                        }
                        #endregion
                    }
                    else if (i == END_INDEX - 1)
                    {
                        if (FMath.IsValid(dtop))
                        {
                            // The last surface point uses the shallowest Dtop seen, not this
                            // ping's Dtop.
                            dtop = (float)iFlowUnit.ChangeLengthUnit(minDtop, lengthUnit);
                            // With two pings or fewer, the point at i would repeat the one the
                            // first ping already placed at i+1.
                            if (END_INDEX > 2)
                            {
                                surfaceList.Add(new PointF(i, dtop));
                            }
                            surfaceList.Add(new PointF(i + 1, dtop));
                        }
                        float bottom = res.Dbottom;
                        if (FMath.IsValid(bottom))
                        {
                            bottom = (float)iFlowUnit.ChangeLengthUnit(bottom, lengthUnit);
                            // A negative bottom reuses the previous point's Y, or the surface when
                            // no bottom point exists yet.
                            float bottomY = bottom < 0 ? (bottomList.Count > 0 ? bottomList[bottomList.Count - 1].Y : dtop) : bottom;
                            if (END_INDEX > 2)
                            {
                                bottomList.Add(new PointF(i, bottomY));
                            }
                            bottomList.Add(new PointF(i + 1, bottomY));
                        }
                        #region 河底线
                        float river = res.Hmean;
                        if (FMath.IsValid(river))
                        {
                            river = (float)iFlowUnit.ChangeLengthUnit(river, lengthUnit);
                            float riverY = river < 0 ? (riverBtmList.Count > 0 ? riverBtmList[riverBtmList.Count - 1].Y : dtop) : river;
                            if (END_INDEX > 2)
                            {
                                riverBtmList.Add(new PointF(i, riverY));
                            }
                            riverBtmList.Add(new PointF(i + 1, riverY));
                        }
                        #endregion
                    }
                    else
                    {
                        if (FMath.IsValid(dtop))
                        {
                            dtop = (float)iFlowUnit.ChangeLengthUnit(dtop, lengthUnit);
                            surfaceList.Add(new PointF((float)(i + 0.5), dtop));
                        }
                        float bottom = res.Dbottom;
                        if (FMath.IsValid(bottom))
                        {
                            bottom = (float)iFlowUnit.ChangeLengthUnit(bottom, lengthUnit);
                            bottomList.Add(new PointF((float)(i + 0.5), bottom < 0 ? (bottomList.Count > 0 ? bottomList[bottomList.Count - 1].Y : dtop) : bottom));
                        }
                        #region 河底线
                        float river = res.Hmean;
                        if (FMath.IsValid(river))
                        {
                            river = (float)iFlowUnit.ChangeLengthUnit(river, lengthUnit);
                            riverBtmList.Add(new PointF((float)(i + 0.5), river < 0 ? (riverBtmList.Count > 0 ? riverBtmList[riverBtmList.Count - 1].Y : dtop) : river));
                        }
                        #endregion
                    }

                    float depth = res.Hmean;
                    if (FMath.IsValid(depth))
                    {
                        depth = (float)iFlowUnit.ChangeLengthUnit(depth, lengthUnit);
                    }
                    // The depth axis reaches 1 unit past the deepest mean depth. If Hmean is
                    // invalid, the raw invalid value still goes into Max.
                    plotViewer1.MaxY = Math.Max(plotViewer1.MaxY, depth + 1);
                }

                // Colour range: large outliers are dropped first. Min is the lowest value that
                // IsErrorData accepts, and max is the highest accepted value, or simply the
                // largest value when there are 5000 values or fewer.
                allData.Sort();
                var allDataauto = RemoveLargeOutliers_IQR(allData, 1.5f);
                float[] autoArray = allDataauto.ToArray();
                for (int n = 0; n < allDataauto.Count; n++)
                {
                    if (FMath.IsErrorData(allDataauto[n], autoArray))
                    {
                        histogramData.Gradientcolor.MinColor = (float)Math.Round(allDataauto[n], 3);
                        break;
                    }
                }
                for (int n = allDataauto.Count - 1; n >= 0; n--)
                {
                    if (allDataauto.Count <= 5000 || FMath.IsErrorData(allDataauto[n], autoArray))
                    {
                        histogramData.Gradientcolor.MaxColor = (float)Math.Round(allDataauto[n], 3);
                        break;
                    }
                }

                plotViewer1.MinX = START_INDEX;
                plotViewer1.MaxX = END_INDEX;
                // The default view and colour range are kept here, so a double-click or the
                // property dialog's recover option can restore them.
                oriProperty.MinX = plotViewer1.MinX;
                oriProperty.MaxX = plotViewer1.MaxX;
                oriProperty.MinY = plotViewer1.MinY;
                oriProperty.MaxY = plotViewer1.MaxY;
                oriProperty.MinData = histogramData.Gradientcolor.MinColor;
                oriProperty.MaxData = histogramData.Gradientcolor.MaxColor;
                allDisplayData.Add(histogramData);

                if (surveyLine.BackPara.Leftstart != 0)
                {
                    plotViewer1.CoordMode = CoordModeType.LeftTop;
                }
                else
                {
                    plotViewer1.CoordMode = CoordModeType.RightTop;
                }

                if (IFlowSys.IFowTask.meaScreenConfig.Compensation == 1)
                {
                    // With compensation on, the whole surface line is flattened to the shallowest
                    // Dtop, converted to the current length unit.
                    float flatDtop = (float)iFlowUnit.ChangeLengthUnit(minDtop, lengthUnit);
                    surfaceList = surfaceList.Select(point => new PointF(point.X, flatDtop)).ToList();
                }
                surfaceDepth.AddData(surfaceList.ToArray());
                allDisplayData.Add(surfaceDepth);
                bottomDepth.AddData(bottomList.ToArray());
                allDisplayData.Add(bottomDepth);

                //河流河底线
                if (IFlowSys.IFowTask.meaScreenConfig.WaterDepthSmooth == 1)
                {
                    riverBtmList = ResourceLibrary.Common.DataSmoother.SmoothRiverBottomWithMedian(riverBtmList, 15);
                }
                riverBtmDepth.AddData(riverBtmList.ToArray());
                allDisplayData.Add(riverBtmDepth);
            }

            // When the user has fixed a range (isColor, isX or isY false), it overrides the
            // freshly computed defaults after every rebuild.
            if (isColor)
            {
                histogramData.Gradientcolor.MaxColor = oriProperty.MaxData;
                histogramData.Gradientcolor.MinColor = oriProperty.MinData;
            }
            else
            {
                histogramData.Gradientcolor.MaxColor = curProperty.MaxData;
                histogramData.Gradientcolor.MinColor = curProperty.MinData;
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

            DisplayBaseData[] dataArray = allDisplayData.ToArray();
            // Data changes may arrive from a non-UI thread. Once the handle exists, the viewer is
            // updated through Invoke.
            if (IsHandleCreated)
            {
                Invoke((MethodInvoker)(() => plotViewer1.SetDisplayData(dataArray)));
            }
            else
            {
                plotViewer1.SetDisplayData(dataArray);
            }
        }

        /// <summary>
        ///<param name="data">待处理的float数组</param>
        ///<param name="k">IQR倍数</param> 
        /// </summary>
        public static List<float> RemoveLargeOutliers_IQR(List<float> data, float k = 1.5f)
        {
            // 1. 输入验证
            if (data == null || data.Count < 4) // 至少需要4个点计算四分位数
                return data == null ? new List<float>() : new List<float>(data);

            // 2. 计算Q1, Q3, IQR
            List<float> sorted = data.OrderBy(x => x).ToList();
            // Despite the names, the 10th and 90th percentiles are used, and the upper bound is Q3
            // plus one spread. k is not used. Example: Q1 0.1 and Q3 0.9 give a bound of 1.7.
            float Q1 = Percentile(sorted, 10);
            float Q3 = Percentile(sorted, 90);
            float IQR = Q3 - Q1;

            // 3. 计算异常值上界
            float upperBound = Q3 + IQR;

            // 4. 过滤过大值（保留正常值和过小值）
            return data.Where(x => x <= upperBound).ToList();
        }

        /// <summary>
        /// 计算百分位数（线性插值法）
        /// </summary>
        private static float Percentile(List<float> sortedData, float percentile)
        {
            // Linear interpolation between neighbours. For 11 values at 90 the index is 9.0, which
            // picks sortedData[9]. For 10 values it is 8.1, which gives 0.9*s[8] + 0.1*s[9].
            float index = (sortedData.Count - 1) * percentile / 100f;
            int floorIndex = (int)Math.Floor(index);
            int ceilIndex = (int)Math.Ceiling(index);

            if (floorIndex == ceilIndex)
                return sortedData[floorIndex];

            float fraction = index - floorIndex;
            return sortedData[floorIndex] * (1 - fraction) + sortedData[ceilIndex] * fraction;
        }

        /// <summary>
        /// 重置当前图像到初始状态
        /// </summary>
        public void ResetFormToInitState(FSurveyLine line)
        {
            if (line != null)
            {
                if (surveyLine != null)
                {
                    surveyLine.OnCurDataChange -= SurveyLine_OnCurDataChange;
                    oldline = surveyLine.Clone();
                }
                surveyLine = line;
                surveyLine.OnCurDataChange += SurveyLine_OnCurDataChange;
            }

            allDisplayData.Clear();
            histogramData.DataClear();
            surfaceDepth.DataClear();
            bottomDepth.DataClear();
            riverBtmDepth.DataClear();

            if (plotViewer1.ToolMsgList != null)
            {
                plotViewer1.ToolMsgList.Clear();
            }
            depthList = null;

            plotViewer1.HScale = 6.82f;
            plotViewer1.IsCursor = false;
            plotViewer1.MaxX = 100;
            plotViewer1.MinimumSize = new Size(116, 141);
            plotViewer1.VScale = 16.6f;
            // FixView is on while the empty data set is applied, then turned off before the view
            // is reset, so the reset scales come into effect.
            plotViewer1.FixView = true;

            DisplayBaseData[] emptyData = new DisplayBaseData[0];
            plotViewer1.SetDisplayData(emptyData);

            plotViewer1.FixView = false;
            plotViewer1.ResetDataView();
        }

        public override Bitmap GetPrintImage()
        {
            // The base call runs for its side effects only. The image returned is the viewer's
            // merged bitmap.
            base.GetPrintImage();
            return plotViewer1.MergeViewer;
        }
        private void SpeedContourForm_DockStateChanged(object sender, EventArgs e)
        {
            if (IsHidden)
            {
                ChangeMenuView?.Invoke();
            }

        }


        private void MouseMsg(int index)
        {
            if (surveyLine == null)
            {
                return;
            }
            if (surveyLine.CurIflowInfo == null)
            {
                return;
            }
            if (IFlowSys.ChangeProject) return;

            ResultData res = GetResultData(surveyLine.CurIflowInfo, surveyLine.CurIndex);
            if (res == null)
            {
                return;
            }

            // A click outside the records, or on the ping already current (PingNum is one-based),
            // just puts the cursor back on the current ping.
            if (index < 0 || index >= surveyLine.iFlowRecordList.Count || index == res.PingNum - 1)
            {
                plotViewer1.CurserPoint = new PointF(res.PingNum, 0);
                return;
            }

            // reload is off while the current ping is set, so the change event it raises only
            // redraws.
            reload = false;

            surveyLine.CurIflowInfo = surveyLine.iFlowRecordList[index];

            reload = true;
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.Playback)
            {
                plotViewer1.IsMove = false;
                plotViewer1.IsMouseWheel = true;
            }
            plotViewer1.MouseWheelFunc(e);
        }

        /// <summary>
        /// 改变x轴坐标范围
        /// </summary>
        private void ChangeXRange(float left, float right, bool recover)
        {
            // recover true means the default range is used. The values typed in are still stored
            // in curProperty.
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
        /// 改变y轴坐标范围
        /// </summary>
        private void ChangeDepth(float top, float bottom, bool recover)
        {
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
        /// <summary>
        /// 顯示更改屬性的窗口
        /// </summary>
        private void plotViewer1_MouseDown(object sender, MouseEventArgs e)
        {
            switch (e.Button)
            {
                case MouseButtons.Left:
                    if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.Playback)
                    {
                        // reload is off while playback is told about the clicked ping, so the
                        // resulting data change does not rebuild the plot.
                        reload = false;
                        RefreshCurPinForPlayBack?.Invoke(surveyLine.iFlowRecordList.IndexOf(surveyLine.CurIflowInfo));
                        reload = true;
                    }
                    break;
                case MouseButtons.Right:
                    if (IFlowSys.IFowTask.SurveyStatus != SurveyStatusType.DataViewing)
                    {
                        cmsAttribute.Show(Control.MousePosition.X, Control.MousePosition.Y);
                    }
                    break;
                default:
                    break;
            }
        }



        private void tsmProperty_Click(object sender, EventArgs e)
        {
            curProperty.MaxX = plotViewer1.MaxX;
            curProperty.MinX = plotViewer1.MinX;

            curProperty.MaxY = plotViewer1.MaxY;
            curProperty.MinY = plotViewer1.MinY;

            curProperty.MaxData = histogramData.Gradientcolor.MaxColor;
            curProperty.MinData = histogramData.Gradientcolor.MinColor;

            property = new PropertyForm(curProperty, oriProperty, ImageCategory.SpeedContour);
            property.Updatedata += Update;
            property.ShowDialog();
        }
        /// <summary>
        /// 更改顯示的窗口屬性
        /// </summary>
        private void Update(Operation operation, PropertyData cur, PropertyData ori, bool check)
        {

            curProperty = cur;
            oriProperty = ori;
            switch (operation)
            {
                case Operation.Yaxis:
                    ChangeDepth(curProperty.MinY, curProperty.MaxY, check);
                    break;
                case Operation.Xaxis:
                    ChangeXRange(curProperty.MinX, curProperty.MaxX, check);
                    break;
                case Operation.Gradation:
                    ChangeColor(curProperty.MinData, curProperty.MaxData, check);
                    break;
            }
        }
        /// <summary>
        /// 更改顯示的顏色
        /// </summary>
        private void ChangeColor(float min, float max, bool recover)
        {
            isColor = recover;
            curProperty.MinData = min;
            curProperty.MaxData = max;
            if (isColor)
            {
                histogramData.Gradientcolor.MinColor = oriProperty.MinData;
                histogramData.Gradientcolor.MaxColor = oriProperty.MaxData;
            }
            else
            {
                histogramData.Gradientcolor.MinColor = curProperty.MinData;
                histogramData.Gradientcolor.MaxColor = curProperty.MaxData;
            }
            plotViewer1.Group_RulurModeChange();
        }

        private void plotViewer1_SizeChanged(object sender, EventArgs e)
        {

            // Ruler refreshes are held back until CompleteInitialLayout, so resizes during startup
            // do no work.
            if (suppressInitialLayoutRefresh)
            {
                return;
            }

            plotViewer1.Group_RulurModeChange();
        }

        public void CompleteInitialLayout()
        {
            if (suppressInitialLayoutRefresh)
            {
                suppressInitialLayoutRefresh = false;
                plotViewer1.Group_RulurModeChange();
            }
        }

        #region 获取显示的垂线数据
        /// <summary>
        /// 获取显示的垂线数据
        /// </summary>
        /// <param name="info">数据对象</param>
        /// <param name="pingIndex">垂线序号</param>
        /// <returns></returns>
        private ResultData GetResultData(iFlowInfo info, int pingIndex)
        {
            if (info == null)
            {
                return null;
            }
            // The result is computed on demand when it is missing and raw data exists. A clone is
            // returned so that unit conversion by callers does not change the stored result.
            var s = info.CurSingleData;
            if (s == null && info.OriADPData != null)
            {
                info.GetIFlowData(pingIndex, 0, 0);
                s = info.CurSingleData;
            }
            if (s == null)
            {
                return null;
            }
            return (ResultData)s.Clone();
        }



        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 关闭窗口释放资源
        /// <summary>
        /// 窗口关闭时释放资源
        /// </summary>
        ~SpeedContourForm()
        {
            // These handlers are only removed when the finalizer runs. The static unit event keeps
            // a reference to this form until then.
            IFlowSys.IFowTask.OnUnitTypeChange -= ChangeUnitLabelInfos;
            plotViewer1.DownMsg -= MouseMsg;
            plotViewer1.ToolTipMsg -= MouseMoveTooltipMsg;
            plotViewer1.DoubleClickMsg -= PlotViewer1_DoubleClickMsg;

        }
        #endregion

        /// <summary>
        /// 创建tooltip
        /// </summary>
        /// <param name="position">tooltip位置</param>
        private void MouseMoveTooltipMsg(PointF position)
        {
            // The tooltip list is cleared first so that an early return leaves at most partial
            // content for the hovered position.
            if (plotViewer1.ToolMsgList != null)
            {
                plotViewer1.ToolMsgList.Clear();
            }
            else
            {
                plotViewer1.ToolMsgList = new List<ToolTipData>();
            }
            ToolTipData toolMsg = new ToolTipData();

            if (position.X == -1)
            {
                return;
            }
            if (position.Y == -1)
            {
                return;
            }
            if (surveyLine == null)
            {
                return;
            }
            if (surveyLine.iFlowRecordList.Count == 0)
            {
                return;
            }

            int index = (int)position.X;

            // The pointer may fall past the data after recording ends, so the index is clamped
            // into the record list.
            if (index >= surveyLine.iFlowRecordList.Count)//当数据采集完成后新增加的数据
            {
                index = surveyLine.iFlowRecordList.Count - 1;
            }
            if (index < 0)
            {
                index = 0;
            }

            var pr = GetResultData(surveyLine.iFlowRecordList[index], index);

            if (pr == null)
            {
                return;
            }
            if (surveyLine.iFlowRecordList[index].OriADPData == null)
            {
                return;
            }

            var adpInfo = surveyLine.iFlowRecordList[index].OriADPData;
            float layerThickness = adpInfo.FixedLeader.WaterLayerThickness;
            if (FMath.IsValid(layerThickness))
            {
                layerThickness = (float)iFlowUnit.ChangeLengthUnit(layerThickness, IFlowSys.IFowTask.CurUnit.Lengthunit);
            }
            float cellThickness = adpInfo.SurfaceLeader.CellThickness;
            if (FMath.IsValid(cellThickness))
            {
                cellThickness = (float)iFlowUnit.ChangeLengthUnit(cellThickness, IFlowSys.IFowTask.CurUnit.Lengthunit);
            }

            //深度
            List<CellInfo> cells = histogramData.SingleData.Where(t => t.X == index).ToList();

            if (cells.Count <= 0)
            {
                toolMsg.Name = Properties.Resources.strPingNum;
                toolMsg.Data = (index + 1).ToString();
                plotViewer1.ToolMsgList.Add(toolMsg);

                toolMsg = new ToolTipData();
                toolMsg.Name = Properties.Resources.strWaterDepth1;
                if (depthList == null)
                {
                    toolMsg.Data = Properties.Resources.strBadData;
                }
                else
                {
                    // With no cells for this ping, the depth shown is the first bin centre within
                    // half a layer of the pointer. If there is none, the tooltip keeps only the
                    // ping number.
                    float[] depths = depthList.Where(t =>
                    {
                        float d = FMath.IsValid(t) ? (float)iFlowUnit.ChangeLengthUnit(t, IFlowSys.IFowTask.CurUnit.Lengthunit) : t;
                        return d <= position.Y + 0.5 * layerThickness && position.Y <= d + 0.5 * layerThickness;
                    }).ToArray();
                    if (depths.Length == 0)
                    {
                        return;
                    }
                    float waterDepth = depths[0];
                    if (FMath.IsValid(waterDepth))
                    {
                        waterDepth = (float)iFlowUnit.ChangeLengthUnit(waterDepth, IFlowSys.IFowTask.CurUnit.Lengthunit);
                    }
                    toolMsg.Data = waterDepth.ToString("F2");
                }
                toolMsg.Unit = UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit);
                plotViewer1.ToolMsgList.Add(toolMsg);

                toolMsg = new ToolTipData();
                toolMsg.Name = Properties.Resources.strFlowRate;
                toolMsg.Data = Properties.Resources.strBadData;
                toolMsg.Unit = "";
                plotViewer1.ToolMsgList.Add(toolMsg);

                toolMsg = new ToolTipData();
                toolMsg.Name = Properties.Resources.strFlowDirection;
                toolMsg.Data = Properties.Resources.strBadData;
                toolMsg.Unit = "";
                plotViewer1.ToolMsgList.Add(toolMsg);
                return;
            }

            List<CellInfo> singleCell = cells.Where(t => t.Y <= position.Y && position.Y <= t.Y + t.RectSize.Height).ToList();
            if (singleCell.Count <= 0)
            {
                return;
            }
            // Position of the hovered cell among this ping's cells. Cells are added top to bottom,
            // so this index separates surface-leader cells from fixed-leader layers below.
            int cellIndex = cells.FindIndex(t => t.Y == singleCell[0].Y);

            toolMsg.Name = Properties.Resources.strPingNum;
            toolMsg.Data = (index + 1).ToString();
            plotViewer1.ToolMsgList.Add(toolMsg);

            if (singleCell[0].IsAdd)
            {
                toolMsg = new ToolTipData();
                toolMsg.Name = Properties.Resources.strWaterDepth1;
                toolMsg.Data = Properties.Resources.strBadData;
                plotViewer1.ToolMsgList.Add(toolMsg);

                toolMsg = new ToolTipData();
                toolMsg.Name = Properties.Resources.strFlowRate;
                toolMsg.Data = Properties.Resources.strBadData;
                plotViewer1.ToolMsgList.Add(toolMsg);

                toolMsg = new ToolTipData();
                toolMsg.Name = Properties.Resources.strFlowDirection;
                toolMsg.Data = Properties.Resources.strBadData;
                plotViewer1.ToolMsgList.Add(toolMsg);
                return;
            }

            toolMsg = new ToolTipData();
            toolMsg.Name = Properties.Resources.strWaterDepth1;
            // Cells past the surface-leader count use the fixed-leader layer thickness, and the
            // ones above use the surface cell thickness, the same split used when the cells were
            // built.
            if (cellIndex >= adpInfo.SurfaceLeader.CellCount)
            {
                toolMsg.Data = Convert.ToSingle(singleCell[0].Y + 0.5 * layerThickness).ToString("F2");
            }
            else
            {
                toolMsg.Data = Convert.ToSingle(singleCell[0].Y + 0.5 * cellThickness).ToString("F2");
            }
            toolMsg.Unit = UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit);
            plotViewer1.ToolMsgList.Add(toolMsg);

            var flowRate = new ToolTipData();
            flowRate.Name = Properties.Resources.strFlowRate;
            float fillData = singleCell[0].FillData;
            flowRate.Data = FMath.IsValid(fillData) ? Math.Round(fillData, 3).ToString() : Properties.Resources.strBadData;
            flowRate.Unit = FMath.IsValid(fillData) ? UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Velocityunit) : "";
            plotViewer1.ToolMsgList.Add(flowRate);

            // Filler cells added for surface compensation have no Vcell entry and skipped cells
            // leave gaps, so the cell's bin is found by matching its top edge as it was built.
            float[] pingDepths = surveyLine.iFlowRecordList[index].DepthList.ToArray();
            for (int d = surveyLine.BackPara.Deltopcell; d < pingDepths.Length; d++)
            {
                float binThickness = d < adpInfo.SurfaceLeader.CellCount ? adpInfo.SurfaceLeader.CellThickness : adpInfo.FixedLeader.WaterLayerThickness;
                binThickness = (float)iFlowUnit.ChangeLengthUnit(binThickness, IFlowSys.IFowTask.CurUnit.Lengthunit);
                float binPos = (float)iFlowUnit.ChangeLengthUnit(pingDepths[d], IFlowSys.IFowTask.CurUnit.Lengthunit);
                if (float.Parse((binPos - binThickness / 2f).ToString("F2")) == singleCell[0].Y)
                {
                    cellIndex = d - surveyLine.BackPara.Deltopcell;
                    break;
                }
            }

            //方向
            var direction = new ToolTipData();
            direction.Name = Properties.Resources.strFlowDirection;
            // Direction sits one slot after speed in each four-float group of Vcell. cellIndex is
            // the bin below the skipped top cells, so with Deltopcell 1 and cellIndex 3 this reads
            // Vcell[17].
            float directionValue = pr.Vcell[4 * (cellIndex + surveyLine.BackPara.Deltopcell) + 1];
            direction.Data = FMath.IsValid(directionValue) ? Math.Round(directionValue, 2).ToString() : Properties.Resources.strBadData;
            direction.Unit = FMath.IsValid(directionValue) ? "°" : "";
            plotViewer1.ToolMsgList.Add(direction);
        }

        private void SpeedContourForm_Shown(object sender, EventArgs e)
        {
            // The first refresh is left to CompleteInitialLayout while startup layout is still
            // pending.
            if (suppressInitialLayoutRefresh)
            {
                return;
            }
            //第一次打开这个窗口比较早，函數中的不能正常刷新，所以第一次在Shwon事件里刷新一下
            if (plotViewer1.BackgroundImage == null)
            {
                plotViewer1.Group_RulurModeChange();
            }
        }
    }
}
