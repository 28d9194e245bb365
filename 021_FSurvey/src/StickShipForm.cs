/*
 * Draws a plan-view plot of a survey line's boat track and per-ping water velocity vectors inside
 * a docked graph form. A line is bound through CurrentLineChange or ResetFormToInitState, and
 * every change event it raises makes SurveyLine_OnCurIflowInfoChange rebuild the bottom-track, GGA
 * and VTG polylines, the boat marker and the vectors from the line's record list, then push them
 * to plotViewer1. The view range either grows to enclose the data or, in fixed-track mode, follows
 * the latest boat position. Ranges and vector style chosen in the property dialog live in
 * curProperty and are reapplied on each rebuild while the isX, isY and isVelVec flags are false;
 * oriProperty holds the computed values they fall back to.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using FCollector.Controls;
using FCollector.DataStruct;
using FCollector.Functions;
using FSurvey.Controls.MDIChild;
using FSurvey.Properties;
using ResourceLibrary.Properties;

namespace FSurvey
{
    public partial class StickShipForm : BaseGraphViewer
    {
        /// <summary>
        /// True until CompleteInitialLayout runs; while set, the Shown and plot SizeChanged
        /// handlers do nothing, so the range is not recomputed from layout sizes that are not yet
        /// final.
        /// </summary>
        private bool suppressInitialLayoutRefresh = true;

        /// <summary>
        /// Line whose records are plotted; the form stays subscribed to its change event until
        /// another line replaces it.
        /// </summary>
        private FSurveyLine surveyLine = null;

        /// <summary>
        /// Called when the form becomes hidden; it must be assigned before that happens because the
        /// dock handler calls it without a null check.
        /// </summary>
        public MethodInvoker ChangeMenuView;

        #region 内部变量

        /// <summary>
        /// Converted east/north positions of each ping for the three position sources, rebuilt from
        /// scratch on every refresh and then copied into the matching track objects.
        /// </summary>
        private List<PointF> btmLine = new List<PointF>();
        private List<PointF> ggaLine = new List<PointF>();
        private List<PointF> vtgLine = new List<PointF>();

        private List<DisplayBaseData> allDisplayData = new List<DisplayBaseData>();//所有需要显示的数据，受菜单栏控制
        /// <summary>
        /// Scratch list holding the two points (start, end) of the vector being built; each
        /// CaculatePoint call clears and refills it.
        /// </summary>
        private List<PointF> velLine = new List<PointF>();
        private float speedMax = 0;
        /// <summary>
        /// Last current direction read by CaculatePoint, in degrees, where 0 points to +Y and 90 to
        /// +X.
        /// </summary>
        private float theta = 0;

        /// <summary>
        /// Polyline objects handed to the plot; their colour and label are set once in the
        /// constructor and only their points change afterwards.
        /// </summary>
        private DisplayLineData BtmTracks = new DisplayLineData();
        private DisplayLineData GGATracks = new DisplayLineData();
        private DisplayLineData VTGTracks = new DisplayLineData();

        /// <summary>
        /// Marker placed at the latest boat position that has a reference.
        /// </summary>
        private DisplayRectData boatPoint = new DisplayRectData();

        /// <summary>
        /// Running extent of boat positions and, outside fixed-track mode, of vector end points;
        /// reset to oriMinMax at each rebuild and reused by RefreshPlotAfterSizeChanged.
        /// </summary>
        private float minX;//临时在算法中用来记录最小值  
        private float maxX;
        private float minY;
        private float maxY;

        /// <summary>
        /// Dialog opened from the context menu; its Updatedata event feeds Update.
        /// </summary>
        private PropertyForm property;
        private PropertyData oriProperty = new PropertyData();  //初始值，打开窗体时
        /// <summary>
        /// Values last chosen in the property dialog; applied instead of computed ones for each
        /// axis, or for the vector style, whose flag below is false.
        /// </summary>
        private PropertyData curProperty = new PropertyData();
        /// <summary>
        /// True means the matching axis range (or, for isVelVec, the vector colour and scale)
        /// follows computed values; false keeps the user's curProperty values across rebuilds.
        /// </summary>
        private bool isY = true;//重置调用函数
        private bool isX = true;
        private bool isVelVec = true;


        /// <summary>
        /// Copy of the previously bound line, compared by FileName to detect that a different file
        /// is shown so the view and override flags can be reset.
        /// </summary>
        private FSurveyLine oldline = null;

        /// <summary>
        /// When true, the view is centred on the latest boat position and sized from the vector
        /// length instead of growing to fit the whole track.
        /// </summary>
        private bool fixTrack = false;

        private float fixSize = 0;//速度矢量箭头的大小

        private int lastCount = 0;//保存上一次的数据格式

        #endregion

        /// <summary>
        /// Default range for a fresh view on both axes; its span of 2 is also the divisor for the
        /// vector scale ratio.
        /// </summary>
        private readonly float[] oriMinMax = { -1, 1 };

        /// <summary>
        /// Vector label read from resources once at construction.
        /// </summary>
        private string WaterVel = "";

        /// <summary>
        /// Sets the fixed colours and labels of the three tracks and subscribes to unit changes so
        /// the plot is rebuilt in the new length unit; the icon is only replaced when the system
        /// type is StickShip.
        /// </summary>
        public StickShipForm()
        {
            InitializeComponent();

            WaterVel = Resources.strWaterVel;

            BtmTracks.PenColor = Color.Red;
            BtmTracks.Name = Resources.strBottomTrack;

            GGATracks.PenColor = Color.Green;
            GGATracks.Name = Resources.strGGA;

            VTGTracks.PenColor = Color.Orange;
            VTGTracks.Name = Resources.strVTG;

            IFlowSys.IFowTask.OnUnitTypeChange += ChangeUnitLabelInfos;

            if (IFlowSys.iFlowTypeDsg != iFlowTypeDsg.StickShip)
            {
                return;
            }

            this.Icon = ResourceLibrary.Properties.Resource.SLHydroFlow;
        }

        /// <summary>
        /// Binds a new line: a null line is ignored, the previous line is cloned into oldline
        /// before being unsubscribed so a file switch can be detected, and lastCount is cleared so
        /// the next ping count is not compared with the old line's count.
        /// </summary>
        public void CurrentLineChange(FSurveyLine line)
        {
            if (line == null)
            {
                return;
            }
            if (surveyLine != null)
            {
                oldline = surveyLine.Clone();
                surveyLine.OnCurIflowInfoChange -= SurveyLine_OnCurIflowInfoChange;
            }
            surveyLine = line;
            surveyLine.OnCurIflowInfoChange += SurveyLine_OnCurIflowInfoChange;

            this.lastCount = 0;
        }

        /// <summary>
        /// Rebuilds everything drawn from the bound line's records. It clears all lists and tracks,
        /// walks the first PingNum records, converts each position into the current length unit,
        /// chooses the boat position by the record's reference, widens the extent and builds a
        /// velocity vector for every referenced ping while vectors are shown. It then sets the view
        /// range, adds the tracks for checked references on the UI thread and hands the collected
        /// objects to plotViewer1.
        /// </summary>
        private void SurveyLine_OnCurIflowInfoChange(object sender, iFlowInfo flowInfo)
        {
            if (!(sender is FSurveyLine))
            {
                return;
            }
            minX = oriMinMax[0];  //初始化最大值好最小值
            minY = oriMinMax[0];
            maxX = oriMinMax[1];
            maxY = oriMinMax[1];
            // Extent and collections are reset before the null checks, so an event without data
            // leaves the form's lists empty while the plot keeps what it last received.
            allDisplayData.Clear();
            btmLine.Clear();
            ggaLine.Clear();
            vtgLine.Clear();
            velLine.Clear();
            BtmTracks.DataClear();
            GGATracks.DataClear();
            VTGTracks.DataClear();

            ResultData curdata = new ResultData();
            PointF boatPos = new PointF();
            boatPoint.Data = new PointF(0, 0);

            // The record list is copied to an array once, so the loop and the later vector pass
            // index the same records.
            iFlowInfo[] iFlows = surveyLine.iFlowRecordList.ToArray();
            if (flowInfo == null)
            {
                return;
            }
            if (flowInfo.CurSingleData == null)
            {
                return;
            }

            // PingNum of the changed record, not the list length, sets how many records are drawn.
            int count = flowInfo.CurSingleData.PingNum;
            // The range goes back to -1..1 on the first ping, when the ping count is lower than on
            // the previous call, or when the file name differs from oldline; otherwise the
            // non-fixed branch below only ever widens the range.
            if (count <= 1 || lastCount > count
                || (oldline != null && surveyLine.FileName != null && surveyLine.FileName != oldline.FileName))
            {
                plotViewer1.MinY = oriMinMax[0];
                plotViewer1.MinX = oriMinMax[0];
                plotViewer1.MaxX = oriMinMax[1];
                plotViewer1.MaxY = oriMinMax[1];
            }
            lastCount = count;

            PointF velPos = new PointF(0, 0);
            PointF centerPos = new PointF(0, 0);
            float[] ratio = { 1, 1 };
            Dictionary<int, PointF> bottomPoints = new Dictionary<int, PointF>();

            #region 数据填充
            // PingNum can exceed the records held; the first index past the array clamps count to
            // the array length, which ends the loop on the next check.
            for (int i = 0; i < count; i++)
            {
                if (i >= iFlows.Length)
                {
                    count = iFlows.Length;
                    continue;
                }
                // The last record processed stays in curdata and decides below which reference's
                // menu item is forced on.
                curdata = (ResultData)iFlows[i].CurSingleData.Clone();
                if (curdata == null)
                {
                    continue;
                }

                float x, y;
                x = curdata.BottomPosTrack[0];
                y = curdata.BottomPosTrack[1];
                // Positions are converted from stored units into the current length unit; the
                // tooltip converts the cursor back the other way to compare with stored values.
                x = (float)iFlowUnit.ChangeLengthUnit(x, IFlowSys.IFowTask.CurUnit.Lengthunit);
                y = (float)iFlowUnit.ChangeLengthUnit(y, IFlowSys.IFowTask.CurUnit.Lengthunit);
                PointF btmPos = new PointF(x, y);

                x = curdata.GGAPosTrack[0];
                y = curdata.GGAPosTrack[1];
                x = (float)iFlowUnit.ChangeLengthUnit(x, IFlowSys.IFowTask.CurUnit.Lengthunit);
                y = (float)iFlowUnit.ChangeLengthUnit(y, IFlowSys.IFowTask.CurUnit.Lengthunit);
                PointF ggaPos = new PointF(x, y);

                x = curdata.VTGPosTrack[0];
                y = curdata.VTGPosTrack[1];
                x = (float)iFlowUnit.ChangeLengthUnit(x, IFlowSys.IFowTask.CurUnit.Lengthunit);
                y = (float)iFlowUnit.ChangeLengthUnit(y, IFlowSys.IFowTask.CurUnit.Lengthunit);
                PointF vtgPos = new PointF(x, y);

                btmLine.Add(btmPos);
                ggaLine.Add(ggaPos);
                vtgLine.Add(vtgPos);

                // Reference picks which of the three converted positions is the boat position; a
                // None reference skips the ping right after, so it neither moves the marker nor
                // extends the range nor gets a vector.
                switch (curdata.Reference)
                {
                    case ReferType.Bottom: //底跟踪
                        boatPos = btmPos;
                        break;
                    case ReferType.GGA: //GPS
                        boatPos = ggaPos;
                        break;
                    case ReferType.VTG:
                        boatPos = vtgPos;
                        break;
                }

                if (curdata.Reference == ReferType.None)
                {
                    continue;
                }

                boatPoint.Data = boatPos;
                minY = Math.Min(minY, boatPos.Y);
                minX = Math.Min(minX, boatPos.X);
                maxX = Math.Max(maxX, boatPos.X);
                maxY = Math.Max(maxY, boatPos.Y);

                // The centre used by fixed-track mode only follows positions that pass
                // FMath.IsValid, so it stays at the last valid one.
                if (FMath.IsValid(boatPos.X) && FMath.IsValid(boatPos.Y))
                {
                    centerPos.X = boatPos.X;
                    centerPos.Y = boatPos.Y;
                }

                // With vectors switched off nothing more is done for this ping.
                if (!tsmVel.Checked)
                {
                    continue;
                }

                // Fixed-track mode draws each vector at once with the unscaled length and keeps
                // the last end point for sizing the view; otherwise the start point is stored by
                // ping index and the vector is built after the range is known, because its length
                // depends on that range.
                if (fixTrack)
                {
                    velPos = CaculatePoint(curdata, boatPos);
                }
                else
                {
                    bottomPoints.Add(i, boatPos);
                }
            }

            // The view becomes a square of half-width 1.5 × fixSize around the latest valid boat
            // position, where fixSize is the largest vector length seen since fixed-track was
            // switched on. Example: centre (10, 20) and last vector end (13, 24) give size 5, so
            // the view becomes 2.5..17.5 by 12.5..27.5.
            if (fixTrack && tsmVel.Checked)
            {
                float size = GetFixSize(centerPos, velPos);
                if (size > 0 && size > fixSize)
                {
                    fixSize = size;
                }
                this.plotViewer1.MinX = centerPos.X - fixSize * 1.5f;
                this.plotViewer1.MaxX = centerPos.X + fixSize * 1.5f;
                this.plotViewer1.MinY = centerPos.Y - fixSize * 1.5f;
                this.plotViewer1.MaxY = centerPos.Y + fixSize * 1.5f;
            }
            else
            {
                // wh is the aspect ratio of the plotting area without rulers;
                // IntervalTool.SetXYBeginEnd returns {minX, maxX, minY, maxY} from the extent and
                // wh, and each bound is applied only if it widens the current view.
                float wh = (plotViewer1.Width - plotViewer1.VRulerWidth) / (float)(plotViewer1.Height - plotViewer1.HRulerHeight);
                float[] minmax = IntervalTool.SetXYBeginEnd(minX, maxX, minY, maxY, wh);
                if (plotViewer1.MinX > minmax[0])
                {
                    plotViewer1.MinX = minmax[0];
                }
                if (plotViewer1.MaxX < minmax[1])
                {
                    plotViewer1.MaxX = minmax[1];
                }
                if (plotViewer1.MinY > minmax[2])
                {
                    plotViewer1.MinY = minmax[2];
                }
                if (plotViewer1.MaxY < minmax[3])
                {
                    plotViewer1.MaxY = minmax[3];
                }
                // Ratio is the view span relative to the default span of 2, so vectors scale with
                // the zoom. Example: a view from -50 to 150 gives ratio 100, and the vector length
                // becomes CurVel × 15 × 100 × 0.01 = 15 × CurVel.
                ratio[0] = (plotViewer1.MaxX - plotViewer1.MinX) / (oriMinMax[1] - oriMinMax[0]);
                ratio[1] = (plotViewer1.MaxY - plotViewer1.MinY) / (oriMinMax[1] - oriMinMax[0]);

                // Each vector is built from a fresh clone of the record, found by the ping index
                // saved in the loop.
                foreach (KeyValuePair<int, PointF> item in bottomPoints)
                {
                    CaculatePoint((ResultData)iFlows[item.Key].CurSingleData.Clone(), item.Value, ratio);
                }
            }

            BtmTracks.AddData(btmLine.ToArray());
            GGATracks.AddData(ggaLine.ToArray());
            VTGTracks.AddData(vtgLine.ToArray());

            // Tracks and marker are added on the UI thread, where the menu items are read and set;
            // a track is shown when its item is checked or its type is the last ping's reference,
            // and in that case the item is checked too, so unchecking the active reference is
            // undone by the next rebuild. Vectors were added during the loop, so they come before
            // tracks and marker in allDisplayData.
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler((sender, args) =>
                {
                    if (tsmBTM.Checked || curdata.Reference == ReferType.Bottom)
                    {
                        allDisplayData.Add(BtmTracks);
                        tsmBTM.Checked = true;
                    }
                    if (tsmGGA.Checked || curdata.Reference == ReferType.GGA)
                    {
                        allDisplayData.Add(GGATracks);
                        tsmGGA.Checked = true;
                    }
                    if (tsmVTG.Checked || curdata.Reference == ReferType.VTG)
                    {
                        allDisplayData.Add(VTGTracks);
                        tsmVTG.Checked = true;
                    }
                    allDisplayData.Add(boatPoint);
                }));
            }

            // After a file switch all user overrides are dropped and oldline is refreshed, so the
            // comparison fires once per switch.
            if (oldline != null && surveyLine.FileName != null && surveyLine.FileName != oldline.FileName)
            {
                isY = true;
                isX = true;
                isVelVec = true;
                oldline = surveyLine.Clone();
            }
            #endregion

            #region 更新画图数据
            // oriProperty records the range and vector style just computed so the dialog and
            // double-click can return to them; the branches below then write the user's
            // curProperty values back to the plot for each part whose flag is false.
            this.oriProperty.MinX = this.plotViewer1.MinX;
            this.oriProperty.MaxX = this.plotViewer1.MaxX;
            this.oriProperty.MinY = this.plotViewer1.MinY;
            this.oriProperty.MaxY = this.plotViewer1.MaxY;
            this.oriProperty.VectorColor = this.plotViewer1.VectorColor;
            this.oriProperty.VectorScale = this.plotViewer1.VectorScale;

            if (isX)
            {
                this.oriProperty.MinX = this.plotViewer1.MinX;
                this.oriProperty.MaxX = this.plotViewer1.MaxX;
            }
            else
            {
                this.plotViewer1.MinX = curProperty.MinX;
                this.plotViewer1.MaxX = curProperty.MaxX;
            }

            if (isY)
            {
                this.oriProperty.MinY = this.plotViewer1.MinY;
                this.oriProperty.MaxY = this.plotViewer1.MaxY;
            }
            else
            {
                this.plotViewer1.MinY = curProperty.MinY;
                this.plotViewer1.MaxY = curProperty.MaxY;
            }

            if (this.isVelVec)
            {
                this.oriProperty.VectorColor = this.plotViewer1.VectorColor;
                this.oriProperty.VectorScale = this.plotViewer1.VectorScale;
            }
            else
            {
                this.plotViewer1.VectorColor = this.curProperty.VectorColor;
                this.plotViewer1.VectorScale = this.curProperty.VectorScale;
            }

            // SetDisplayData runs on the UI thread once the window exists; before that it is
            // called directly, and the list then holds only the vectors because tracks and marker
            // are added only inside the earlier Invoke.
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler((sender, args) =>
                {
                    plotViewer1.SetDisplayData(allDisplayData.ToArray());
                }));
            }
            else
            {
                plotViewer1.SetDisplayData(allDisplayData.ToArray());
            }
            #endregion
        }

        /// <summary>
        /// Returns the default -1..1 range widened to include one record's boat position, in the
        /// current length unit. The index order is minY, minX, maxX, maxY; for boat position (3,
        /// -5) the result is {-5, -1, 3, 1}. A None reference returns four zeros.
        /// </summary>
        private float[] GetCurViewMinMaxValue(ResultData data)
        {
            PointF boatPos = new PointF();
            float x, y;
            float[] minmax = new float[4];

            x = data.BottomPosTrack[0];
            y = data.BottomPosTrack[1];
            x = (float)iFlowUnit.ChangeLengthUnit(x, IFlowSys.IFowTask.CurUnit.Lengthunit);
            y = (float)iFlowUnit.ChangeLengthUnit(y, IFlowSys.IFowTask.CurUnit.Lengthunit);
            PointF btmPos = new PointF(x, y);

            x = data.GGAPosTrack[0];
            y = data.GGAPosTrack[1];
            x = (float)iFlowUnit.ChangeLengthUnit(x, IFlowSys.IFowTask.CurUnit.Lengthunit);
            y = (float)iFlowUnit.ChangeLengthUnit(y, IFlowSys.IFowTask.CurUnit.Lengthunit);
            PointF ggaPos = new PointF(x, y);

            x = data.VTGPosTrack[0];
            y = data.VTGPosTrack[1];
            x = (float)iFlowUnit.ChangeLengthUnit(x, IFlowSys.IFowTask.CurUnit.Lengthunit);
            y = (float)iFlowUnit.ChangeLengthUnit(y, IFlowSys.IFowTask.CurUnit.Lengthunit);
            PointF vtgPos = new PointF(x, y);

            switch (data.Reference)
            {
                case ReferType.Bottom: //底跟踪
                    boatPos = btmPos;
                    break;
                case ReferType.GGA: //GPS
                    boatPos = ggaPos;
                    break;
                case ReferType.VTG:
                    boatPos = vtgPos;
                    break;
            }

            if (data.Reference == ReferType.None)
            {
                return minmax;
            }
            //当前数据的预计绘图范围
            minmax[0] = Math.Min(oriMinMax[0], boatPos.Y);
            minmax[1] = Math.Min(oriMinMax[0], boatPos.X);
            minmax[2] = Math.Max(oriMinMax[1], boatPos.X);
            minmax[3] = Math.Max(oriMinMax[1], boatPos.Y);

            return minmax;
        }

        /// <summary>
        /// Returns the form to its designer defaults: rebinds the line when one is given (cloning
        /// the old one into oldline first), clears all data and tooltips, restores the -1..1 range,
        /// scales and minimum size, and pushes an empty display. FixView is held true while the
        /// empty set is applied and released before ResetDataView. lastCount, the extent fields and
        /// the override flags are left unchanged.
        /// </summary>
        public void ResetFormToInitState(FSurveyLine line)
        {
            if (line != null)
            {
                if (surveyLine != null)
                {
                    surveyLine.OnCurIflowInfoChange -= SurveyLine_OnCurIflowInfoChange;
                    oldline = surveyLine.Clone();
                }
                surveyLine = line;
                surveyLine.OnCurIflowInfoChange += SurveyLine_OnCurIflowInfoChange;
            }

            allDisplayData.Clear();
            btmLine.Clear();
            ggaLine.Clear();
            vtgLine.Clear();
            velLine.Clear();
            BtmTracks.DataClear();
            GGATracks.DataClear();
            VTGTracks.DataClear();
            if (this.plotViewer1.ToolMsgList != null)
            {
                this.plotViewer1.ToolMsgList.Clear();
            }

            plotViewer1.HScale = 224.5f;
            plotViewer1.MaxX = oriMinMax[1];
            plotViewer1.MaxY = oriMinMax[1];
            plotViewer1.MinimumSize = new Size(116, 141);
            plotViewer1.MinX = oriMinMax[0];
            plotViewer1.MinY = oriMinMax[0];
            plotViewer1.VScale = 148.5f;
            plotViewer1.FixView = true;

            DisplayBaseData[] displayBaseData = new DisplayBaseData[0];
            plotViewer1.SetDisplayData(displayBaseData);

            plotViewer1.FixView = false;
            plotViewer1.ResetDataView();
        }

        /// <summary>
        /// Euclidean distance from the centre to the vector end, or 0 when any coordinate fails
        /// FMath.IsValid. Example: centre (0, 0) and end (3, 4) give 5.
        /// </summary>
        private float GetFixSize(PointF centerP, PointF VelP)
        {
            float dist;
            if (FMath.IsValid(centerP.X) && FMath.IsValid(centerP.Y))
            {
                if (FMath.IsValid(VelP.X) && FMath.IsValid(VelP.Y))
                {
                    if (FMath.IsValid(VelP.X))
                    {
                        dist = (float)Math.Sqrt(Math.Pow(VelP.X - centerP.X, 2) + Math.Pow(VelP.Y - centerP.Y, 2));
                        return dist;
                    }
                }
            }
            return dist = 0;
        }

        /// <summary>
        /// 单位改变时，刷新显示
        /// </summary>
        private void ChangeUnitLabelInfos()
        {
            // The rebuild runs through Invoke on the UI thread; before the handle exists the unit
            // change is ignored here and the next data event draws in the new unit.
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler((o, a) =>
                {
                    if (surveyLine == null)
                    {
                        return;
                    }
                    SurveyLine_OnCurIflowInfoChange(surveyLine, surveyLine.CurIflowInfo);
                }));
            }
        }

        /// <summary>
        /// Calls the base implementation but discards its result and returns
        /// plotViewer1.MergeViewer.
        /// </summary>
        public override System.Drawing.Bitmap GetPrintImage()
        {
            base.GetPrintImage();
            return plotViewer1.MergeViewer;
        }

        #region 辅助函数
        private void StickShipForm_DockStateChanged(object sender, EventArgs e)
        {

            // Only the change to hidden calls ChangeMenuView; other dock changes are ignored.
            if(this.IsHidden)
            {
                ChangeMenuView();
            }
        }

        #region public(fix to private)

        /// <summary>
        /// Setting this syncs the menu check, restarts fixSize from zero so the view is sized
        /// afresh from the next vectors, and sets FixView on the plot to the same value.
        /// </summary>
        public bool FixTrack
        {
            get { return fixTrack; }
            set
            {
                fixTrack = value;
                tsmiFixTrack.Checked = fixTrack;
                this.fixSize = 0;
                plotViewer1.FixView = fixTrack;
            }
        }
        #endregion

        #region private
        /// <summary>
        /// 该函数实现对二维矢量的计算，计算出速度矢量起始点与终点
        /// </summary>
        /// <param name="data">单笔数据</param>
        /// <param name="point">速度矢量起始点</param>
        /// <returns>速度矢量的终点</returns>
        private PointF CaculatePoint(ResultData data, PointF point)
        {
            PointF endPoint = new PointF(0, 0);
            DisplayLineData velTrack;
            velTrack = new DisplayLineData();
            // velLine is cleared here so each vector has exactly two points, the start given and
            // the end computed below.
            velLine.Clear();
            theta = data.CurDir;
            velLine.Add(point);
            if (!FMath.IsValid(theta))
            {
                endPoint = point;
            }
            else
            {
                // Direction becomes a math angle with 90 - CurDir, so 0 points to +Y and 90 to +X;
                // length is CurVel × 15 in plot units with no zoom scaling. Example: CurVel 0.2
                // and CurDir 90 from (0, 0) end at (3, 0). An invalid direction gives a
                // zero-length vector at the start point.
                endPoint.X = point.X + (float)(data.CurVel * 15 * Math.Cos(FMath.AngleToRadian(90 - theta)));
                endPoint.Y = point.Y + (float)(data.CurVel * 15 * Math.Sin(FMath.AngleToRadian(90 - theta)));
            }

            bool isAdd = false;
            try
            {
                // Each call adds its own new two-point line to allDisplayData, so one vector
                // object is added per ping during a rebuild.
                Monitor.Enter(velTrack, ref isAdd);
                velLine.Add(endPoint);
                velTrack.Name = Resources.strWaterVel;
                velTrack.PenLine = 1.0f;
                velTrack.PenColor = plotViewer1.VectorColor;
                PointF[] Points = velLine.ToArray();
                velTrack.AddData(Points);
                this.allDisplayData.Add(velTrack);
            }
            finally
            {
                if (isAdd)
                {
                    Monitor.Exit(velTrack);
                }
            }

            return endPoint;
        }
        /// <summary>
        /// Same as the two-argument overload except that the length is multiplied by ratio × 0.01
        /// per axis and the end point widens the extent, so a later RefreshPlotAfterSizeChanged
        /// keeps vector tips in view. It returns nothing because the caller has already sized the
        /// view.
        /// </summary>
        private void CaculatePoint(ResultData data, PointF point, float[] ratio)
        {
            PointF endPoint = new PointF(0, 0);
            DisplayLineData velTrack;
            velTrack = new DisplayLineData();
            velLine.Clear();
            theta = data.CurDir;
            velLine.Add(point);
            if (!FMath.IsValid(theta))
            {
                endPoint = point;
            }
            else
            {
                // Unequal ratios stretch the vector. Example: ratio {100, 50}, CurVel 1 and CurDir
                // 45 give dx = 15 × 1 × 0.707 ≈ 10.6 and dy = 15 × 0.5 × 0.707 ≈ 5.3.
                endPoint.X = point.X + (float)(data.CurVel * 15 * ratio[0] * 0.01 * Math.Cos(FMath.AngleToRadian(90 - theta)));
                endPoint.Y = point.Y + (float)(data.CurVel * 15 * ratio[1] * 0.01 * Math.Sin(FMath.AngleToRadian(90 - theta)));
            }
            minY = Math.Min(minY, endPoint.Y);
            minX = Math.Min(minX, endPoint.X);
            maxX = Math.Max(maxX, endPoint.X);
            maxY = Math.Max(maxY, endPoint.Y);
            bool isAdd = false;
            try
            {
                Monitor.Enter(velTrack, ref isAdd);
                velLine.Add(endPoint);
                velTrack.Name = WaterVel;
                velTrack.PenLine = 1.0f;
                velTrack.PenColor = plotViewer1.VectorColor;
                PointF[] Points = velLine.ToArray();
                velTrack.AddData(Points);
                this.allDisplayData.Add(velTrack);
            }
            finally
            {
                if (isAdd)
                {
                    Monitor.Exit(velTrack);
                }
            }
        }

        private void StickShipForm_Load(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Does nothing until CompleteInitialLayout has run, or when the plot has a background
        /// image; otherwise calls Group_RulurModeChange on the plot.
        /// </summary>
        private void StickShipForm_Shown(object sender, EventArgs e)
        {
            if (suppressInitialLayoutRefresh)
            {
                return;
            }
            if (this.plotViewer1.BackgroundImage != null)
            {
                return;
            }
            this.plotViewer1.Group_RulurModeChange();
        }

        /// <summary>
        /// One-shot end of the startup phase: the first call lifts the suppression and fits the
        /// range to the current extent; later calls return at once.
        /// </summary>
        public void CompleteInitialLayout()
        {
            if (!suppressInitialLayoutRefresh)
            {
                return;
            }
            suppressInitialLayoutRefresh = false;
            RefreshPlotAfterSizeChanged();
        }

        /// <summary>
        /// Recomputes the range from the stored extent and the plot's aspect ratio and sets it
        /// outright, so it can shrink as well as grow. Example: a 500 × 350 plot with 50-pixel
        /// rulers gives wh = 450 / 300 = 1.5.
        /// </summary>
        private void RefreshPlotAfterSizeChanged()
        {
            float wh;
            float[] rangex;
            wh = (plotViewer1.Width - plotViewer1.VRulerWidth) / (float)(plotViewer1.Height - plotViewer1.HRulerHeight);
            rangex = IntervalTool.SetXYBeginEnd(minX,
                                              maxX,
                                             minY,
                                             maxY,
                                             wh);
            plotViewer1.MinX = rangex[0];
            plotViewer1.MaxX = rangex[1];
            plotViewer1.MinY = rangex[2];
            plotViewer1.MaxY = rangex[3];
            plotViewer1.Group_RulurModeChange();
        }
        /// <summary>
        /// Restores the computed range and sets all three override flags so rebuilds follow the
        /// data again; the vector colour and scale on the plot are not reset here.
        /// </summary>
        private void PlotViewer1_DoubleClickMsg()
        {
            plotViewer1.MinY = oriProperty.MinY;
            plotViewer1.MaxY = oriProperty.MaxY;
            plotViewer1.MinX = oriProperty.MinX;
            plotViewer1.MaxX = oriProperty.MaxX;
            this.isY = true;
            this.isX = true;
            this.isVelVec = true;
        }

        /// <summary>
        /// 修改x轴的范围
        /// </summary>
        /// <param name="start">起始位置</param>
        /// <param name="end">终止位置</param>
        private void ChangeXRange(float start, float end, bool recover)
        {
            // A user axis range leaves fixed-track mode. recover true restores oriProperty's range
            // and unlocks the view; false applies start..end and sets FixView so the plot keeps
            // it. The values are stored in curProperty either way.
            FixTrack = false;
            this.isX = recover;
            curProperty.MinX = start;
            curProperty.MaxX = end;

            if (isX)
            {
                this.plotViewer1.MinX = oriProperty.MinX;
                this.plotViewer1.MaxX = oriProperty.MaxX;
                this.plotViewer1.FixView = false;
            }
            else
            {
                this.plotViewer1.MinX = curProperty.MinX;
                this.plotViewer1.MaxX = curProperty.MaxX;
                this.plotViewer1.FixView = true;
            }
            this.plotViewer1.Group_RulurModeChange();
        }

        private void ChangeDepth(float top, float bottom, bool recover)
        {
            // Same steps as ChangeXRange for the Y axis, driven by isY.
            FixTrack = false;
            this.isY = recover;
            curProperty.MinY = top;
            curProperty.MaxY = bottom;

            if (isY)
            {
                plotViewer1.MinY = oriProperty.MinY;
                plotViewer1.MaxY = oriProperty.MaxY;
                plotViewer1.FixView = false;
            }
            else
            {
                plotViewer1.MinY = curProperty.MinY;
                plotViewer1.MaxY = curProperty.MaxY;
                plotViewer1.FixView = true;
            }
            plotViewer1.Group_RulurModeChange();
        }

        /// <summary>
        /// 修改速度矢量的属性参数
        /// </summary>
        /// <param name="vectorColor">色彩</param>
        /// <param name="vectorScale">箭头比例因子</param>
        private void ChangeVelVector(Color vectorColor, float vectorScale, bool recover)
        {
            // Vector changes keep fixed-track mode; recover chooses between the computed style in
            // oriProperty and the given one, and since CaculatePoint reads
            // plotViewer1.VectorColor, the choice colours vectors built in later rebuilds.
            this.isVelVec = recover;
            curProperty.VectorColor = vectorColor;
            curProperty.VectorScale = vectorScale;

            if (isVelVec)
            {
                plotViewer1.VectorColor = oriProperty.VectorColor;
                plotViewer1.VectorScale = oriProperty.VectorScale;
            }
            else
            {
                plotViewer1.VectorColor = curProperty.VectorColor;
                plotViewer1.VectorScale = curProperty.VectorScale;
            }
            plotViewer1.Group_RulurModeChange();
        }

        private void Update(Operation operation, PropertyData cur, PropertyData ori, bool check)
        {
            // Callback from PropertyForm. Both property objects are replaced by the dialog's
            // instances before dispatch, and check is passed on as the recover flag; Gradation
            // changes nothing in this form.
            this.curProperty = cur;
            this.oriProperty = ori;

            switch (operation)
            {
                case Operation.Xaxis://+-
                    {
                        ChangeXRange(curProperty.MinX, curProperty.MaxX, check);
                    }
                    break;
                case Operation.Yaxis:
                    {
                        ChangeDepth(curProperty.MinY, curProperty.MaxY, check);
                    }
                    break;
                case Operation.Gradation:
                    {
                    }
                    break;
                case Operation.WaterVelVector:
                    {
                        ChangeVelVector(curProperty.VectorColor, curProperty.VectorScale, check);
                    }
                    break;
                default:
                    break;
            }
        }

        #endregion
        #endregion

        #region 菜单响应事件
        private void tsmBTM_Click(object sender, EventArgs e)
        {
            // Each menu toggle flips its check and rebuilds with the line's current record;
            // nothing happens before a line is bound.
            if (surveyLine == null)
            {
                return;
            }
            tsmBTM.Checked = !tsmBTM.Checked;
            this.SurveyLine_OnCurIflowInfoChange(surveyLine, surveyLine.CurIflowInfo);
        }

        private void tsmGGA_Click(object sender, EventArgs e)
        {
            if (surveyLine == null)
            {
                return;
            }
            // Toggles the GGA track; the rebuild re-checks it while GGA is the last ping's
            // reference.
            tsmGGA.Checked = !tsmGGA.Checked;
            this.SurveyLine_OnCurIflowInfoChange(surveyLine, surveyLine.CurIflowInfo);
        }
        private void tsmVTG_Click(object sender, EventArgs e)
        {
            if (surveyLine == null)
            {
                return;
            }
            // Toggles the VTG track; the rebuild re-checks it while VTG is the last ping's
            // reference.
            tsmVTG.Checked = !tsmVTG.Checked;
            this.SurveyLine_OnCurIflowInfoChange(surveyLine, surveyLine.CurIflowInfo);
        }

        private void tsmVel_Click(object sender, EventArgs e)
        {
            if (surveyLine == null)
            {
                return;
            }
            // Toggles velocity vectors; the rebuild creates them only while this item is checked.
            tsmVel.Checked = !tsmVel.Checked;
            this.SurveyLine_OnCurIflowInfoChange(surveyLine, surveyLine.CurIflowInfo);
        }
        #endregion

        #region 画图控件响应事件

        private void plotViewer1_SizeChanged(object sender, EventArgs e)
        {
            // Ignored during startup; afterwards every resize refits the range to the extent,
            // replacing the range the plot had.
            if (suppressInitialLayoutRefresh)
            {
                return;
            }
            RefreshPlotAfterSizeChanged();
        }

        #endregion
        /// <summary>
        /// Fills the plot's tooltip list for a cursor position given in plot units. The cursor is
        /// converted back to stored units, compared with the valid north coordinates of the active
        /// reference's track, and the last record on the near side is chosen: for Y ≥ 0 the last
        /// whose north value is ≤ Y, otherwise the last whose value is ≥ Y. Example: north values
        /// 0, 2, 5, 3 and Y = 4 select the fourth record (3).
        /// </summary>
        private void MouseMoveTooltipMsg(PointF position)
        {
            float curlocation;
            float min, max;
            ToolTipData toolTipDataX, toolTipDataY1, toolTipDataY2, toolTipDataY3, toolTipDataY4;
            ResultData curdata;
            iFlowInfo[] iflows;
            float[] yArray;
            ReferType reference;

            string str = "";

            // The list is cleared or created first, so every early return leaves no tooltip.
            if (plotViewer1.ToolMsgList != null)
            {
                plotViewer1.ToolMsgList.Clear();
            }
            else
            {
                plotViewer1.ToolMsgList = new List<ToolTipData>();
            }

            // Either coordinate equal to -1 leaves the list empty.
            if (position.X == -1f)
            {
                return;
            }
            if (position.Y == -1f)
            {
                return;
            }
            max = 0f;

            var tempLoaction = new PointF(
                                 (float)iFlowUnit.BackLengthUnit(position.X, IFlowSys.IFowTask.CurUnit.Lengthunit),
                                 (float)iFlowUnit.BackLengthUnit(position.Y, IFlowSys.IFowTask.CurUnit.Lengthunit));

            if (surveyLine == null)
            {
                return;
            }

            if (surveyLine.iFlowRecordList.Count == 0)
            {
                return;
            }

            str = Reference(surveyLine.CurIflowInfo.CurSingleData.Reference);
            curdata = new ResultData();
            toolTipDataY1 = new ToolTipData();
            toolTipDataX = new ToolTipData();
            toolTipDataY2 = new ToolTipData();
            toolTipDataY3 = new ToolTipData();
            toolTipDataY4 = new ToolTipData();

            iflows = (iFlowInfo[])surveyLine.iFlowRecordList.ToArray().Clone();
            if (iflows == null)
            {
                return;
            }
            yArray = null;
            curlocation = 0f;
            reference = surveyLine.CurIflowInfo.CurSingleData.Reference;

            // Each case repeats the same search on a different position track; ReferType.None uses
            // NonePosTrack.
            switch (reference)
            {
                case ReferType.Bottom:
                    yArray = (float[])iflows.Select(t => t.CurSingleData.BottomPosTrack[1]).ToArray().Clone();
                    min = GetMin(yArray);
                    max = GetMax(yArray);
                    if (min > tempLoaction.Y)
                    {
                        return;
                    }
                    if (max < tempLoaction.Y)
                    {
                        return;
                    }
                    if (tempLoaction.Y >= 0)
                    {
                        curdata = iflows.ToList().FindLast(t => t.CurSingleData.BottomPosTrack[1] <= tempLoaction.Y).CurSingleData;
                    }
                    else
                    {
                        curdata = iflows.ToList().FindLast(t => t.CurSingleData.BottomPosTrack[1] >= tempLoaction.Y).CurSingleData;
                    }
                    curlocation = curdata.BottomPosTrack[0];
                    curlocation = (float)iFlowUnit.ChangeLengthUnit(curlocation, IFlowSys.IFowTask.CurUnit.Lengthunit);
                    toolTipDataX.Data = Math.Round(curlocation, 1).ToString();
                    curlocation = curdata.BottomPosTrack[1];
                    curlocation = (float)iFlowUnit.ChangeLengthUnit(curlocation, IFlowSys.IFowTask.CurUnit.Lengthunit);
                    toolTipDataY2.Data = Math.Round(curlocation, 1).ToString();
                    break;
                case ReferType.GGA:
                    yArray = (float[])iflows.Select(t => t.CurSingleData.GGAPosTrack[1]).ToArray().Clone();
                    min = GetMin(yArray);
                    max = GetMax(yArray);
                    if (min > tempLoaction.Y)
                    {
                        return;
                    }
                    if (max < tempLoaction.Y)
                    {
                        return;
                    }
                    if (tempLoaction.Y >= 0)
                    {
                        curdata = iflows.ToList().FindLast(t => t.CurSingleData.GGAPosTrack[1] <= tempLoaction.Y).CurSingleData;
                    }
                    else
                    {
                        curdata = iflows.ToList().FindLast(t => t.CurSingleData.GGAPosTrack[1] >= tempLoaction.Y).CurSingleData;
                    }
                    curlocation = curdata.GGAPosTrack[0];
                    curlocation = (float)iFlowUnit.ChangeLengthUnit(curlocation, IFlowSys.IFowTask.CurUnit.Lengthunit);
                    toolTipDataX.Data = Math.Round(curlocation, 1).ToString();
                    curlocation = curdata.GGAPosTrack[1];
                    curlocation = (float)iFlowUnit.ChangeLengthUnit(curlocation, IFlowSys.IFowTask.CurUnit.Lengthunit);
                    toolTipDataY2.Data = Math.Round(curlocation, 1).ToString();
                    break;
                case ReferType.VTG:
                    yArray = (float[])iflows.Select(t => t.CurSingleData.VTGPosTrack[1]).ToArray().Clone();
                    min = GetMin(yArray);
                    max = GetMax(yArray);
                    if (min > tempLoaction.Y)
                    {
                        return;
                    }
                    if (max < tempLoaction.Y)
                    {
                        return;
                    }
                    if (tempLoaction.Y >= 0)
                    {
                        curdata = iflows.ToList().FindLast(t => t.CurSingleData.VTGPosTrack[1] <= tempLoaction.Y).CurSingleData;
                    }
                    else
                    {
                        curdata = iflows.ToList().FindLast(t => t.CurSingleData.VTGPosTrack[1] >= tempLoaction.Y).CurSingleData;
                    }
                    curlocation = curdata.VTGPosTrack[0];
                    curlocation = (float)iFlowUnit.ChangeLengthUnit(curlocation, IFlowSys.IFowTask.CurUnit.Lengthunit);
                    toolTipDataX.Data = Math.Round(curlocation, 1).ToString();
                    curlocation = curdata.VTGPosTrack[1];
                    curlocation = (float)iFlowUnit.ChangeLengthUnit(curlocation, IFlowSys.IFowTask.CurUnit.Lengthunit);
                    toolTipDataY2.Data = Math.Round(curlocation, 1).ToString();
                    break;
                case ReferType.None:
                    yArray = (float[])iflows.Select(t => t.CurSingleData.NonePosTrack[1]).ToArray().Clone();
                    min = GetMin(yArray);
                    max = GetMax(yArray);
                    if (min > tempLoaction.Y)
                    {
                        return;
                    }
                    if (max < tempLoaction.Y)
                    {
                        return;
                    }
                    if (tempLoaction.Y >= 0)
                    {
                        curdata = iflows.ToList().FindLast(t => t.CurSingleData.NonePosTrack[1] <= tempLoaction.Y).CurSingleData;
                    }
                    else
                    {
                        curdata = iflows.ToList().FindLast(t => t.CurSingleData.NonePosTrack[1] >= tempLoaction.Y).CurSingleData;
                    }
                    curlocation = curdata.NonePosTrack[0];
                    curlocation = (float)iFlowUnit.ChangeLengthUnit(curlocation, IFlowSys.IFowTask.CurUnit.Lengthunit);
                    toolTipDataX.Data = Math.Round(curlocation, 1).ToString();
                    curlocation = curdata.NonePosTrack[1];
                    curlocation = (float)iFlowUnit.ChangeLengthUnit(curlocation, IFlowSys.IFowTask.CurUnit.Lengthunit);
                    toolTipDataY2.Data = Math.Round(curlocation, 1).ToString();
                    break;
                default:
                    break;
            }

            // Shows the reference label, east and north distances rounded to 1 place in the
            // current length unit, speed rounded to 3 places and direction to 2; a speed or
            // direction failing FMath.IsValid shows the bad-data text instead.
            toolTipDataY1.Name = Resources.strFlowRateReference;
            toolTipDataY1.Data = str;
            plotViewer1.ToolMsgList.Add(toolTipDataY1);

            toolTipDataX.Name = Resources.strEastDistance;
            toolTipDataX.Unit = UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit);
            plotViewer1.ToolMsgList.Add(toolTipDataX);

            toolTipDataY2.Name = Resources.strNorthDistance;
            toolTipDataY2.Unit = UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit);
            plotViewer1.ToolMsgList.Add(toolTipDataY2);

            toolTipDataY3.Name = Resources.strFlowRate;
            toolTipDataY3.Data = FMath.IsValid(curdata.CurVel) ? Math.Round(curdata.CurVel, 3).ToString() : Resources.strBadData;
            toolTipDataY3.Unit = FMath.IsValid(curdata.CurVel) ? UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Velocityunit) : "";
            plotViewer1.ToolMsgList.Add(toolTipDataY3);

            toolTipDataY4.Name = Resources.strFlowDirection;
            toolTipDataY4.Data = FMath.IsValid(curdata.CurDir) ? Math.Round(curdata.CurDir, 2).ToString() : Resources.strBadData;
            toolTipDataY4.Unit = FMath.IsValid(curdata.CurVel) ? "°" : "";
            plotViewer1.ToolMsgList.Add(toolTipDataY4);
        }

        /// <summary>
        /// Smallest value passing FMath.IsValid, or -32768 when none do; GetMax mirrors it, so with
        /// no valid values the tooltip's max check rejects any cursor Y above -32768.
        /// </summary>
        private float GetMin(float[] data)
        {
            var returnValue = 0f;
            var dataList = data.Where(t => FMath.IsValid(t)).ToList();
            if (dataList == null || dataList.Count == 0)
            {
                returnValue = -32768f;
            }
            else
            {
                returnValue = dataList.Min();
            }

            return returnValue;
        }

        private float GetMax(float[] data)
        {
            var returnValue = 0f;
            var dataList = data.Where(t => FMath.IsValid(t)).ToList();
            if (dataList == null || dataList.Count == 0)
            {
                returnValue = -32768f;
            }
            else
            {
                returnValue = dataList.Max();
            }

            return returnValue;
        }

        /// <summary>
        /// Wheel events over the form go to the plot's handler; the base method is not called.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            plotViewer1.MouseWheelFunc(e);
        }

        /// <summary>
        /// Label for a reference type; unlisted values fall back to the bottom-track label.
        /// </summary>
        private string Reference(ReferType type) => type switch
        {
            ReferType.Bottom => Resources.strBottomTrack,
            ReferType.GGA => Resources.strGGA,
            ReferType.VTG => Resources.strVTG,
            ReferType.None => Resources.strNone,
            _ => Resources.strBottomTrack,
        };
        private void plotViewer1_MouseDown(object sender, MouseEventArgs e)
        {
            // Right-click opens the context menu at the screen cursor position.
            if (e.Button == MouseButtons.Right)
            {
                cmsAttribute.Show(MousePosition.X, MousePosition.Y);
            }
        }

        #region cmsgra菜单栏事件响应

        /// <summary>
        /// 显示属性对话框用于修改属性
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmProperty_Click(object sender, EventArgs e)
        {
            // The dialog starts from what the plot shows now, including the gradation colour
            // range; oriProperty goes in as the values to return to.
            curProperty.MinX = plotViewer1.MinX;
            curProperty.MaxX = plotViewer1.MaxX;
            curProperty.MinY = plotViewer1.MinY;
            curProperty.MaxY = plotViewer1.MaxY;
            curProperty.VectorColor = plotViewer1.VectorColor;
            curProperty.VectorScale = plotViewer1.VectorScale;
            curProperty.MinData = plotViewer1.GradationData.MinColor;
            curProperty.MaxData = plotViewer1.GradationData.MaxColor;

            // A new dialog is created on each click and shown modally; its changes arrive through
            // Update.
            property = new PropertyForm(curProperty, oriProperty, ImageCategory.StickShip);
            property.Updatedata += Update;
            property.ShowDialog();
        }

        #endregion
        private void tsmiFixTrack_Click(object sender, EventArgs e)
        {
            // Three cases: a checked item turns fixed-track off; an unchecked item turns it on
            // only when the plot view is free; if a user range locks the view, both axes are
            // restored to the computed range instead and fixed-track stays off.
            if (tsmiFixTrack.Checked)
            {
                FixTrack = false;
            }
            else if (plotViewer1.FixView == false)
            {
                FixTrack = true;
            }
            else
            {
                ChangeXRange(curProperty.MinX, curProperty.MaxX, true);//刷新数据
                ChangeDepth(curProperty.MinY, curProperty.MaxY, true);
            }
        }

        /// <summary>
        /// 只导出时间段内的数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiFrameSelect_Click(object sender, EventArgs e)
        {
            // Only the shared flag changes; the plot is not redrawn.
            tsmiFrameSelect.Checked = !tsmiFrameSelect.Checked;
            IFlowSys.FrameSelect = tsmiFrameSelect.Checked;//保存到静态类中
        }

        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on explicit disposal; the base class always
            // finishes.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region InitializeComponent
        #region components
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Context menu holding the track, vector, fixed-track, property and frame-selection items,
        /// opened by plotViewer1_MouseDown.
        /// </summary>
        private ContextMenuStrip cmsAttribute;
        private ToolStripMenuItem tsmBTM;
        private ToolStripMenuItem tsmGGA;
        private ToolStripMenuItem tsmVTG;
        private ToolStripMenuItem tsmVel;
        private ToolStripMenuItem tsmProperty;
        private ToolStripMenuItem tsmiFixTrack;
        private ToolStripMenuItem tsmiFrameSelect;

        #endregion
        /// <summary>
        /// Designer setup: the plot starts at -1..1 on both axes with its origin at bottom left,
        /// two-decimal rulers and tooltips on; the bottom-track and vector items start checked, the
        /// others unchecked; the form hides instead of closing.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StickShipForm));
            cmsAttribute = new System.Windows.Forms.ContextMenuStrip(this.components);
            tsmBTM = new System.Windows.Forms.ToolStripMenuItem();
            tsmGGA = new System.Windows.Forms.ToolStripMenuItem();
            tsmVTG = new System.Windows.Forms.ToolStripMenuItem();
            tsmVel = new System.Windows.Forms.ToolStripMenuItem();
            tsmiFixTrack = new System.Windows.Forms.ToolStripMenuItem();
            tsmProperty = new System.Windows.Forms.ToolStripMenuItem();
            tsmiFrameSelect = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(plotViewer1)).BeginInit();
            cmsAttribute.SuspendLayout();
            SuspendLayout();
            // 
            // plotViewer1
            // 
            resources.ApplyResources(plotViewer1, "plotViewer1");
            plotViewer1.CoordMode = FCollector.Controls.CoordModeType.LeftBottom;
            plotViewer1.Extremum = true;
            plotViewer1.HRulerDisplay = FCollector.Controls.HRulerType.ScaleA;
            plotViewer1.HRulerFormat = "F2";
            plotViewer1.HScale = 224.5F;
            plotViewer1.IsToolTip = true;
            plotViewer1.MaxX = 1F;
            plotViewer1.MaxY = 1F;
            plotViewer1.MergeViewer = (Bitmap)resources.GetObject("plotViewer1.MergeViewer");
            plotViewer1.MinimumSize = new System.Drawing.Size(116, 141);
            plotViewer1.MinX = -1F;
            plotViewer1.MinY = -1F;
            plotViewer1.OperationMode = FCollector.Controls.OperationModeType.Normal;
            plotViewer1.VRulerDisplay = FCollector.Controls.VRulerType.Left;
            plotViewer1.VRulerFormat = "F2";
            plotViewer1.VScale = 148.5F;
            plotViewer1.SizeChanged += plotViewer1_SizeChanged;
            plotViewer1.MouseDown += plotViewer1_MouseDown;
            // 
            // cmsAttribute
            // 
            resources.ApplyResources(cmsAttribute, "cmsAttribute");
            cmsAttribute.Items.AddRange(new ToolStripItem[] { tsmBTM, tsmGGA, tsmVTG, tsmVel, tsmiFixTrack, tsmProperty, tsmiFrameSelect });
            cmsAttribute.Name = "cmsAttribute";
            // 
            // tsmBTM
            // 
            resources.ApplyResources(tsmBTM, "tsmBTM");
            tsmBTM.Checked = true;
            tsmBTM.CheckState = System.Windows.Forms.CheckState.Checked;
            tsmBTM.Name = "tsmBTM";
            tsmBTM.Click += tsmBTM_Click;
            // 
            // tsmGGA
            // 
            resources.ApplyResources(tsmGGA, "tsmGGA");
            tsmGGA.Name = "tsmGGA";
            tsmGGA.Click += tsmGGA_Click;
            // 
            // tsmVTG
            // 
            resources.ApplyResources(tsmVTG, "tsmVTG");
            tsmVTG.Name = "tsmVTG";
            tsmVTG.Click += tsmVTG_Click;
            // 
            // tsmVel
            // 
            resources.ApplyResources(tsmVel, "tsmVel");
            tsmVel.Checked = true;
            tsmVel.CheckState = System.Windows.Forms.CheckState.Checked;
            tsmVel.Name = "tsmVel";
            tsmVel.Click += tsmVel_Click;
            // 
            // tsmiFixTrack
            // 
            resources.ApplyResources(tsmiFixTrack, "tsmiFixTrack");
            tsmiFixTrack.Name = "tsmiFixTrack";
            tsmiFixTrack.Click += tsmiFixTrack_Click;
            // 
            // tsmProperty
            // 
            resources.ApplyResources(tsmProperty, "tsmProperty");
            tsmProperty.Name = "tsmProperty";
            tsmProperty.Click += tsmProperty_Click;
            // 
            // tsmiFrameSelect
            // 
            resources.ApplyResources(tsmiFrameSelect, "tsmiFrameSelect");
            tsmiFrameSelect.Name = "tsmiFrameSelect";
            tsmiFrameSelect.Click += tsmiFrameSelect_Click;
            // 
            // StickShipForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.DoubleBuffered = true;
            this.HideOnClose = true;
            this.Name = "StickShipForm";
            this.DockStateChanged += StickShipForm_DockStateChanged;
            this.Load += StickShipForm_Load;
            this.Shown += StickShipForm_Shown;
            this.Controls.SetChildIndex(this.plotViewer1, 0);
            ((System.ComponentModel.ISupportInitialize)(plotViewer1)).EndInit();
            cmsAttribute.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
