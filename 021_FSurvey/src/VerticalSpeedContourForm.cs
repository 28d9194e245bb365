/*
 * Draws a vertical speed contour for one survey line: each ping becomes a column of colored cells
 * filled with cell speed, overlaid with surface, water-bottom and river-bottom depth lines.
 * SurveyLine_OnCurDataChange is the single rebuild path. CurrentLineChange, unit changes and
 * double-clicks call it directly, and it also runs whenever the attached line raises
 * OnCurDataChange. Each full rebuild saves the automatic axis and color ranges in oriProperty, and
 * the isX, isY and isColor flags then choose between those and the user ranges in curProperty. The
 * reload flag lets mouse ping selection change the current record without a full rebuild. The
 * tooltip handler reads back the cells and depthList that the last rebuild left behind.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FCollector.Functions;
using FCollector.DataStruct;
using FCollector.Controls;
using FSurvey.Controls.MDIChild;

namespace FSurvey
{
    /// <summary>
    /// Speed contours.
    /// </summary>
    public partial class VerticalSpeedContourForm : FCollector.Controls.BaseGraphViewer
    {

        /// <summary>
        /// Recalling notification of playback of a specified point.
        /// </summary>
        public event Action<int> RefreshCurPinForPlayBack;

        /// <summary>
        /// Current line file.
        /// </summary>
        private FSurveyLine surveyLine;

        /// <summary>
        /// Previous line file.
        /// </summary>
        private FSurveyLine oldline;

        /// <summary>
        /// Loading times.
        /// </summary>
        private int loadCount;

        /// <summary>
        /// Display Settings form.
        /// </summary>
        private FSurvey.Controls.MDIChild.PropertyForm property;

        /// <summary>
        /// Initial display settings.
        /// </summary>
        private FSurvey.Controls.MDIChild.PropertyData oriProperty = new FSurvey.Controls.MDIChild.PropertyData();

        /// <summary>
        /// Current display settings.
        /// </summary>
        private FSurvey.Controls.MDIChild.PropertyData curProperty = new FSurvey.Controls.MDIChild.PropertyData();

        /// <summary>
        /// Reload the data.
        /// </summary>
        private bool reload = true;

        /// <summary>
        /// Restore color show.
        /// </summary>
        private bool isColor = true;

        /// <summary>
        /// Restore the x-axis display range.
        /// </summary>
        private bool isX = true;

        /// <summary>
        /// Recovery of the y-axis display range.
        /// </summary>
        private bool isY = true;

        /// <summary>
        /// Display series data collection.
        /// </summary>
        private List<DisplayBaseData> allDisplayData = new List<DisplayBaseData>();

        /// <summary>
        /// Color contour data.
        /// </summary>
        private DisplayHistogramData histogramData = new DisplayHistogramData();

        /// <summary>
        /// Display surface water depths.
        /// </summary>
        private DisplayLineData surfaceDepth = new DisplayLineData();

        /// <summary>
        /// Display water bottom depth.
        /// </summary>
        private DisplayLineData bottomDepth = new DisplayLineData();

        /// <summary>
        /// Display the bottom of the river depth.
        /// </summary>
        private DisplayLineData riverBtmDepth = new DisplayLineData();

        /// <summary>
        /// Depth data list.
        /// </summary>
        private float[] depthList;

        /// <summary>
        /// Switch menu view for property settings form.
        /// </summary>
        public MethodInvoker ChangeMenuView;

        /// <summary>
        /// Speed contours.
        /// </summary>
        public VerticalSpeedContourForm()
        {
            // Creates the plot viewer and the right-click menu and wires the Load, Shown,
            // DockStateChanged, MouseDown, SizeChanged and menu Click handlers; series styling and
            // the global event subscriptions wait for Load.
            InitializeComponent();
        }
        /// <summary>
        /// Load Event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SpeedContourForm_Load(object sender, EventArgs e)
        {
            // Styles the three depth line series once. Their point data is cleared and refilled on
            // each rebuild, while these names, colors and widths persist.
            surfaceDepth.Name = FSurvey.Properties.Resources.strSurfaceDepth;
            surfaceDepth.PenColor = Color.BlueViolet;
            surfaceDepth.DisplayType = DisplayModeType.Line;
            // Unit changes arrive through ChangeUnitLabelInfos, which marshals to the UI thread
            // before redrawing in the new units.
            IFlowSys.IFowTask.OnUnitTypeChange += ChangeUnitLabelInfos;
            bottomDepth.Name = FSurvey.Properties.Resources.strBottomDepth;
            bottomDepth.PenColor = Color.SandyBrown;
            bottomDepth.DisplayType = DisplayModeType.Line;
            riverBtmDepth.Name = FSurvey.Properties.Resources.strRiverDepth;
            riverBtmDepth.PenColor = Color.Black;
            riverBtmDepth.PenLine = 2f;
            riverBtmDepth.DisplayType = DisplayModeType.Line;
            if (IFlowSys.iFlowTypeDsg == iFlowTypeDsg.H2)
            {
                Icon = ResourceLibrary.Properties.Resource.SLHydroFlow;
            }
            // An empty tooltip list is created up front; MouseMoveTooltipMsg clears and refills it
            // on every move.
            plotViewer1.ToolMsgList = new List<ToolTipData>();
            // Clicks select a ping through MouseMsg, hovering fills the tooltip, and a
            // double-click restores the automatic ranges.
            plotViewer1.DownMsg += MouseMsg;
            plotViewer1.ToolTipMsg += new PlotViewer.TooltipChangedEventHandler(MouseMoveTooltipMsg);
            plotViewer1.DoubleClickMsg += new PlotViewer.MouseDoubleClickEventHandle(PlotViewer1_DoubleClickMsg); 
            plotViewer1.HRulerRange = new Range(-10000, 100000);
            plotViewer1.VRulerRange = new Range(-20000, 20000);
            // Survey status changes switch the viewer's cursor, drag and wheel modes.
            FCollector.DataStruct.IFlowSys.IFowTask.OnSurveyStatusChange += IFowTask_OnSurveyStatusChange;
        }

        /// <summary>
        /// Double  click event response method. Restore 1: 1.
        /// </summary>
        private void PlotViewer1_DoubleClickMsg()
        {
            try
            {
                // Puts back the axis ranges captured by the last full rebuild. The rebuild that
                // follows reapplies curProperty on any axis whose isX or isY flag is false, so the
                // restored range holds only on axes still in recover mode.
                plotViewer1.MinY = oriProperty.MinY;
                plotViewer1.MaxY = oriProperty.MaxY;
                plotViewer1.MinX = oriProperty.MinX;
                plotViewer1.MaxX = oriProperty.MaxX;
                plotViewer1.IsMouse = true;
                // Places the cursor at the current ping number before redrawing. With no line
                // attached this throws, and the catch below writes the message to the console.
                plotViewer1.CurserPoint = new PointF(surveyLine.CurIflowInfo.CurSingleData.PingNum, 0);
                SurveyLine_OnCurDataChange(surveyLine);
                plotViewer1.IsMouse = false;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Verifier status change event response method.
        /// </summary>
        /// <param name="obj"></param>
        private void IFowTask_OnSurveyStatusChange(FCollector.Functions.SurveyStatusType obj)
        {
            // Live acquisition states (Surveying, Create, Saving) hide the cursor and disable
            // dragging but keep wheel zoom.
            if (obj == SurveyStatusType.Surveying || obj == SurveyStatusType.Create || obj == SurveyStatusType.Saving)
            {
                plotViewer1.IsCursor = false;
                plotViewer1.IsMove = false;
                plotViewer1.IsMouseWheel = true;
            }
            else
            {
                // Every other state shows the cursor. Playback allows the wheel but not dragging,
                // Replay allows dragging but not the wheel, and Idle allows neither. Any other
                // state leaves both settings as they were.
                plotViewer1.IsCursor = true;
                if (obj == SurveyStatusType.Playback)
                {
                    plotViewer1.IsMove = false;
                    plotViewer1.IsMouseWheel = true;
                }
                else if (obj == SurveyStatusType.Replay)
                {
                    plotViewer1.IsMove = true;
                    plotViewer1.IsMouseWheel = false;
                }
                else if (obj == SurveyStatusType.Idle)
                {
                    plotViewer1.IsMove = false;
                    plotViewer1.IsMouseWheel = false;
                }
            }
        }
        /// <summary>
        /// Unit label switching.
        /// </summary>
        private void ChangeUnitLabelInfos()
        {
            // The event may come from a non-UI thread, so the redraw is marshalled with Invoke.
            // Before the handle exists nothing has been drawn yet, and the change is skipped.
            if (this.IsHandleCreated)
                this.Invoke(new EventHandler(RefreshForUnitChange));
        }
        /// <summary>
        /// Redraws the graphics after the unit has changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RefreshForUnitChange(object sender, EventArgs e)
        {
            // There is nothing to redraw until a line with a current record is attached.
            if (surveyLine == null)
                return;
            if (surveyLine.CurIflowInfo == null)
                return;
            // Rebuilds all series so depths and speeds are converted with the newly selected
            // units. IsMouse is set only for the duration of the rebuild.
            plotViewer1.IsMouse = true;
            SurveyLine_OnCurDataChange(surveyLine);
            plotViewer1.IsMouse = false;
        }
        /// <summary>
        /// The oscilloscope member selects the method to switch.
        /// </summary>
        /// <param name="line"></param>
        public void CurrentLineChange(FSurveyLine line)
        {
            if (line == null)
                return;
            // Detaches from the previous line so its later data changes no longer redraw this
            // form. A clone is kept so the rebuild can compare file names and detect a switch to a
            // different file. On the first call oldline stays null, so the reset branch in the
            // rebuild does not fire.
            if (surveyLine != null)
            {
                oldline = surveyLine.Clone();

                surveyLine.OnCurDataChange -= new Action<object>(SurveyLine_OnCurDataChange);
            }
            surveyLine = line;

            surveyLine.OnCurDataChange += new Action<object>(SurveyLine_OnCurDataChange);
            // Draws the new line immediately instead of waiting for its next data change.
            SurveyLine_OnCurDataChange(surveyLine);
        }
        /// <summary>
        /// Ground member data change triggers an event response method. Graphics Refresh.
        /// </summary>
        /// <param name="obj"></param>
        void SurveyLine_OnCurDataChange(object obj)
        {
            // Data changes can be raised off the UI thread. In that case the call is re-entered on
            // the UI thread and this invocation returns.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<object>(SurveyLine_OnCurDataChange), obj);
                return;
            }
            // reload is false only while MouseMsg or a playback click changes the current record.
            // The series already hold the right data then, so only the cursor needs repainting.
            // reload is set back to true here so the next change triggers a full rebuild.
            if (!reload)
            {
                plotViewer1.IsMove = true;
                plotViewer1.InvalidateViewer();
                reload = true;
                return;
            }
            // Only a line object triggers a rebuild, and an empty record list leaves the previous
            // drawing unchanged.
            if (!(obj is FSurveyLine))
                return;
            if (surveyLine.iFlowRecordList.Count <= 0)
                return;

            // Switching to a file with a different name drops any user-chosen axis and color
            // ranges. It also refreshes the clone, so this comparison fires only once per switch.
            if (surveyLine.FileName != null && oldline != null && surveyLine.FileName != oldline.FileName)
            {
                //A new line file restores the original display ranges.
                isX = true;
                isY = true;
                isColor = true;
                oldline = surveyLine.Clone();
                plotViewer1.IsMove = false;
            }

            // In Replay the series are left as they are, and only the cursor follows the current
            // ping.
            if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.Replay)
            {
                plotViewer1.CurserPoint = new PointF(surveyLine.CurIflowInfo.CurSingleData.PingNum, 0);
            }
            else
            {
                // Full rebuild: every series is emptied and refilled from the record list.
                allDisplayData.Clear();
                histogramData.DataClear();
                surfaceDepth.DataClear();
                bottomDepth.DataClear();
                riverBtmDepth.DataClear();

                List<PointF> positionlist = new List<PointF>(); //Surface position.
                List<PointF> bottomlist = new List<PointF>(); //Water bottom position.
                List<PointF> Riverbtmlist = new List<PointF>(); //River bottom position.

                // Axis limits start at zero. MaxY grows per ping below while MinY stays at zero,
                // so the automatic vertical range starts at depth zero.
                plotViewer1.MaxY = 0;
                plotViewer1.MinX = 0;
                plotViewer1.MinY = 0;
                depthList = new float[0];

                // By default every record is drawn. With the cache enabled and a live acquisition
                // holding more than CacheMaxPingSum records, only startIndex through endIndex
                // inclusive is drawn. For startIndex 200 and endIndex 699, the loop covers 200 to
                // 699 and the X axis spans 200 to 700.
                int endindex = surveyLine.iFlowRecordList.Count;
                int startindex = 0;
                if (iFlowWareSetting.UseCache)
                {
                    SurveyStatusType status = IFlowSys.IFowTask.SurveyStatus;
                    if ((status == SurveyStatusType.Create || status == SurveyStatusType.Surveying || status == SurveyStatusType.Saving)
                        && surveyLine.iFlowRecordList.Count > iFlowWareSetting.CacheMaxPingSum)
                    {
                        endindex = surveyLine.endIndex + 1;
                        startindex = surveyLine.startIndex;
                    }
                }

                // Dadcp is converted to the display length unit only when FMath.IsValid accepts
                // it; otherwise it is passed to the viewer unchanged.
                float dadcp = surveyLine.BackPara.Dadcp;
                if (FMath.IsValid(dadcp))
                    dadcp = (float)iFlowUnit.ChangeLengthUnit(dadcp, IFlowSys.IFowTask.CurUnit.Lengthunit);
                plotViewer1.DADCP = dadcp;

                // PingList collects every plotted cell speed and later sets the color scale.
                // minDtop and lastTopDistance use zero to mean not set yet.
                List<float> PingList = new List<float>();//Speed list.
                float minDtop = 0;
                float lastTopDistance = 0;

                for (int i = startindex; i < endindex; i++)
                {
                    // The result is cloned before use. depthList is overwritten on every ping, so
                    // after the loop it holds the depths of the last plotted ping, which the
                    // tooltip falls back on.
                    ResultData sigleresult = (ResultData)surveyLine.iFlowRecordList[i].CurSingleData.Clone();
                    ADPInfo config = surveyLine.iFlowRecordList[i].OriADPData;
                    depthList = surveyLine.iFlowRecordList[i].DepthList.ToArray();

                    // minDtop tracks the smallest Dtop seen so far in the window. It stays in the
                    // record's own unit and is converted wherever it is drawn.
                    float top = sigleresult.Dtop;
                    if (minDtop == 0)
                        minDtop = sigleresult.Dtop;
                    if (minDtop > sigleresult.Dtop)
                        minDtop = sigleresult.Dtop;
                    // topDepth is Dtop in display units rounded to four decimals; cells whose top
                    // edge lies above it are dropped below.
                    if (FMath.IsValid(top))
                        top = (float)iFlowUnit.ChangeLengthUnit(top, IFlowSys.IFowTask.CurUnit.Lengthunit);
                    float topDepth = (float)Math.Round(top, 4);

                    float topDistance;
                    // The reference for gap filling is the first cell depth when WN_kp is 0,
                    // otherwise the surface leader's TopDistance. The first ping's value seeds
                    // lastTopDistance.
                    if (IFlowSys.IFowTask.SysPara.WN_kp == 0)
                        topDistance = depthList[0];
                    else
                        topDistance = config.SurfaceLeader.TopDistance;
                    if (lastTopDistance == 0)
                        lastTopDistance = topDistance;

                    // With compensation on, a change in this reference between pings is filled
                    // with extra cells marked IsAdd. Each starts at minDtop and is as tall as the
                    // change.
                    if (IFlowSys.IFowTask.meaScreenConfig.Compensation == 1 && i > 0)
                    {
                        // When the reference shrinks, every earlier record from index 0 up to this
                        // ping gets a filler cell, and the new value becomes the reference.
                        // Example: a reference of 0.5 followed by 0.3 gives filler cells 0.2 tall,
                        // converted to display units, above all earlier pings.
                        if (lastTopDistance > topDistance)
                        {
                            //Fill the gap above the former pings.
                            double braveRatioDepth = Math.Abs(topDistance - lastTopDistance);
                            for (int k = 0; k < i; k++)
                            {
                                ResultData former = (ResultData)surveyLine.iFlowRecordList[k].CurSingleData.Clone();
                                CellInfo fillcell = new CellInfo();
                                fillcell.X = k;
                                fillcell.Y = (float)iFlowUnit.ChangeLengthUnit(minDtop, IFlowSys.IFowTask.CurUnit.Lengthunit);
                                fillcell.RectSize = new SizeF(1, (float)iFlowUnit.ChangeLengthUnit(braveRatioDepth, IFlowSys.IFowTask.CurUnit.Lengthunit));
                                fillcell.IsAdd = true;
                                // A filler cell takes the value at Vcell[2] of its own ping,
                                // scaled by 1.05. The tooltip reports filler cells as bad data
                                // whatever their value.
                                fillcell.FillData = former.Vcell[2] * 1.05f;
                                histogramData.AddData(fillcell);
                            }
                            lastTopDistance = topDistance;
                        }
                        else if (lastTopDistance < topDistance)
                        {
                            //Fill the gap above the current ping.
                            double braveRatioDepth = Math.Abs(topDistance - lastTopDistance);
                            // When the reference grows, only this ping gets a filler cell.
                            // lastTopDistance is not updated in this branch, so later pings keep
                            // being compared against the older, smaller value.
                            CellInfo cell = new CellInfo();
                            cell.X = i;
                            cell.Y = (float)iFlowUnit.ChangeLengthUnit(minDtop, IFlowSys.IFowTask.CurUnit.Lengthunit);
                            cell.RectSize = new SizeF(1, (float)iFlowUnit.ChangeLengthUnit(braveRatioDepth, IFlowSys.IFowTask.CurUnit.Lengthunit));
                            cell.IsAdd = true;
                            cell.FillData = sigleresult.Vcell[2] * 1.05f;
                            histogramData.AddData(cell);
                        }
                    }

                    // The number of cells to walk is CellNumH, or the surface leader's cell count
                    // when the custom command string contains "DS".
                    int cellCount = sigleresult.CellNumH;
                    if (IFlowSys.SendCMD.CustomCMD.Contains("DS"))
                    {
                        cellCount = config.SurfaceLeader.CellCount;
                    }

                    for (int j = 0; j < cellCount; j++)
                    {
                        CellInfo cell = new CellInfo();
                        cell.X = i;
                        // Cells beyond the configured water layers plus surface cells are skipped.
                        if (config.FixedLeader.WaterLayerCount + config.SurfaceLeader.CellCount <= j)
                            continue;

                        // Vcell holds four values per cell, and the value at offset 2 of cell j +
                        // Deltopcell is taken as the speed, so the first Deltopcell cells are left
                        // out. For j 0 and Deltopcell 1 the index is 6.
                        float speed = sigleresult.Vcell[4 * (j + surveyLine.BackPara.Deltopcell) + 2];
                        // Invalid speeds leave a hole in the column and do not affect the color
                        // scale.
                        if (!FMath.IsValid(speed))
                            continue;
                        speed = (float)iFlowUnit.ChangeVelocityUnit(speed, IFlowSys.IFowTask.CurUnit.Velocityunit);
                        PingList.Add(speed);
                        cell.FillData = speed;

                        // depthList gives each cell's center depth and is indexed with the same
                        // Deltopcell offset as the speeds.
                        float depth = depthList[j + surveyLine.BackPara.Deltopcell];
                        depth = (float)iFlowUnit.ChangeLengthUnit(depth, IFlowSys.IFowTask.CurUnit.Lengthunit);

                        float thickness;
                        // The first CellCount - Deltopcell drawn cells are surface cells and use
                        // the surface cell thickness; the rest use the water layer thickness.
                        if (config.SurfaceLeader.CellCount - surveyLine.BackPara.Deltopcell > 0
                            && j < config.SurfaceLeader.CellCount - surveyLine.BackPara.Deltopcell)
                            thickness = config.SurfaceLeader.CellThickness;
                        else
                            thickness = config.FixedLeader.WaterLayerThickness;
                        thickness = (float)iFlowUnit.ChangeLengthUnit(thickness, IFlowSys.IFowTask.CurUnit.Lengthunit);

                        // Y is the cell's top edge, rounded to two decimals through a string
                        // round-trip. A center depth of 2.00 with thickness 0.50 gives Y 1.75 and
                        // a cell spanning 1.75 to 2.25, one ping wide.
                        cell.Y = float.Parse((depth - thickness / 2f).ToString("F2"));
                        cell.RectSize = new SizeF(1, thickness);
                        // Cells whose top edge sits above the surface depth are not drawn.
                        if (cell.Y < topDepth)
                            continue;
                        histogramData.AddData(cell);
                    }

                    // Line points: the first ping adds points at i and i + 1 so each line starts
                    // flat across its column. Middle pings add one point at the column center i +
                    // 0.5, and the last ping adds i and i + 1 again.
                    if (i == startindex)
                    {
                        //Surface  location .
                        float surface = sigleresult.Dtop;
                        // With compensation on, the surface uses minDtop instead of this ping's
                        // Dtop.
                        if (IFlowSys.IFowTask.meaScreenConfig.Compensation == 1)
                            surface = minDtop;
                        if (FMath.IsValid(surface))
                        {
                            surface = (float)iFlowUnit.ChangeLengthUnit(surface, IFlowSys.IFowTask.CurUnit.Lengthunit);
                            positionlist.Add(new PointF(i, surface));
                            positionlist.Add(new PointF(i + 1, surface));
                        }

                        float bottom = sigleresult.Dbottom;
                        if (FMath.IsValid(bottom))
                        {
                            bottom = (float)iFlowUnit.ChangeLengthUnit(bottom, IFlowSys.IFowTask.CurUnit.Lengthunit);
                            // On the first ping, a negative bottom depth is replaced by the
                            // surface depth.
                            bottomlist.Add(new PointF(i, bottom < 0 ? surface : bottom));
                            bottomlist.Add(new PointF(i + 1, bottom < 0 ? surface : bottom));
                        }

                        // Hmean is drawn as the river bottom line and follows the same rules as
                        // the bottom depth.
                        float river = sigleresult.Hmean;
                        if (FMath.IsValid(river))
                        {
                            river = (float)iFlowUnit.ChangeLengthUnit(river, IFlowSys.IFowTask.CurUnit.Lengthunit);
                            Riverbtmlist.Add(new PointF(i, river < 0 ? surface : river));
                            Riverbtmlist.Add(new PointF(i + 1, river < 0 ? surface : river));
                        }
                    }
                    else if (i == endindex - 1)
                    {
                        float surface = sigleresult.Dtop;
                        if (IFlowSys.IFowTask.meaScreenConfig.Compensation == 1)
                            surface = minDtop;
                        if (FMath.IsValid(surface))
                        {
                            surface = (float)iFlowUnit.ChangeLengthUnit(minDtop, IFlowSys.IFowTask.CurUnit.Lengthunit);
                            // With two records starting at index zero, the first ping has already
                            // added x 1, so the last ping adds only x 2.
                            if (endindex > 2)
                                positionlist.Add(new PointF(i, surface));
                            positionlist.Add(new PointF(i + 1, surface));
                        }

                        float bottom = sigleresult.Dbottom;
                        if (FMath.IsValid(bottom))
                        {
                            bottom = (float)iFlowUnit.ChangeLengthUnit(bottom, IFlowSys.IFowTask.CurUnit.Lengthunit);
                            float ydata;
                            // On later pings, a negative depth repeats the previous point's depth,
                            // or falls back to the surface depth if no point exists yet.
                            if (bottom < 0)
                                ydata = bottomlist.Count > 0 ? bottomlist[bottomlist.Count - 1].Y : surface;
                            else
                                ydata = bottom;
                            if (endindex > 2)
                                bottomlist.Add(new PointF(i, ydata));
                            bottomlist.Add(new PointF(i + 1, ydata));
                        }

                        float river = sigleresult.Hmean;
                        if (FMath.IsValid(river))
                        {
                            river = (float)iFlowUnit.ChangeLengthUnit(river, IFlowSys.IFowTask.CurUnit.Lengthunit);
                            float ydata;
                            if (river < 0)
                                ydata = Riverbtmlist.Count > 0 ? Riverbtmlist[Riverbtmlist.Count - 1].Y : surface;
                            else
                                ydata = river;
                            if (endindex > 2)
                                Riverbtmlist.Add(new PointF(i, ydata));
                            Riverbtmlist.Add(new PointF(i + 1, ydata));
                        }
                    }
                    else
                    {
                        float surface = sigleresult.Dtop;
                        if (IFlowSys.IFowTask.meaScreenConfig.Compensation == 1)
                            surface = minDtop;
                        if (FMath.IsValid(surface))
                        {
                            surface = (float)iFlowUnit.ChangeLengthUnit(surface, IFlowSys.IFowTask.CurUnit.Lengthunit);
                            positionlist.Add(new PointF(i + 0.5f, surface));
                        }

                        float bottom = sigleresult.Dbottom;
                        if (FMath.IsValid(bottom))
                        {
                            bottom = (float)iFlowUnit.ChangeLengthUnit(bottom, IFlowSys.IFowTask.CurUnit.Lengthunit);
                            float ydata;
                            if (bottom < 0)
                                ydata = bottomlist.Count > 0 ? bottomlist[bottomlist.Count - 1].Y : surface;
                            else
                                ydata = bottom;
                            bottomlist.Add(new PointF(i + 0.5f, ydata));
                        }

                        float river = sigleresult.Hmean;
                        if (FMath.IsValid(river))
                        {
                            river = (float)iFlowUnit.ChangeLengthUnit(river, IFlowSys.IFowTask.CurUnit.Lengthunit);
                            float ydata;
                            if (river < 0)
                                ydata = Riverbtmlist.Count > 0 ? Riverbtmlist[Riverbtmlist.Count - 1].Y : surface;
                            else
                                ydata = river;
                            Riverbtmlist.Add(new PointF(i + 0.5f, ydata));
                        }
                    }

                    // MaxY ends one display unit below the deepest Hmean seen, so the deepest
                    // river bottom stays inside the plot.
                    float maxDepth = sigleresult.Hmean;
                    if (FMath.IsValid(maxDepth))
                        maxDepth = (float)iFlowUnit.ChangeLengthUnit(maxDepth, IFlowSys.IFowTask.CurUnit.Lengthunit);
                    plotViewer1.MaxY = Math.Max(plotViewer1.MaxY, maxDepth + 1f);
                }

                // Speeds are sorted so the first match scanning upward gives the color minimum and
                // the first match scanning downward gives the maximum, each rounded to three
                // decimals. If FMath.IsErrorData never returns true, the previous color limits
                // stay in place.
                PingList.Sort();
                for (int k = 0; k < PingList.Count; k++)
                {
                    if (FCollector.Functions.FMath.IsErrorData(PingList[k], PingList.ToArray()))
                    {
                        histogramData.Gradientcolor.MinColor = (float)Math.Round(PingList[k], 3);
                        break;
                    }
                }
                for (int k = PingList.Count - 1; k >= 0; k--)
                {
                    if (FCollector.Functions.FMath.IsErrorData(PingList[k], PingList.ToArray()))
                    {
                        histogramData.Gradientcolor.MaxColor = (float)Math.Round(PingList[k], 3);
                        break;
                    }
                }

                // The X axis spans the drawn window. The automatic ranges and colors are saved in
                // oriProperty as the targets for double-click and recover.
                plotViewer1.MinX = startindex;
                plotViewer1.MaxX = endindex;
                oriProperty.MinX = plotViewer1.MinX;
                oriProperty.MaxX = plotViewer1.MaxX;
                oriProperty.MinY = plotViewer1.MinY;
                oriProperty.MaxY = plotViewer1.MaxY;
                oriProperty.MinData = histogramData.Gradientcolor.MinColor;
                oriProperty.MaxData = histogramData.Gradientcolor.MaxColor;
                // Series are added in this order: contour cells, surface line, bottom line, river
                // bottom line.
                allDisplayData.Add(histogramData);

                // A Leftstart of 0 selects the VERTICAL coordinate mode; any other value selects
                // NORMAL_RIGHT_DOWN.
                if (surveyLine.BackPara.Leftstart == 0)
                {
                    plotViewer1.CoordMode = FCollector.Controls.CoordModeType.VERTICAL;
                }
                else
                {
                    plotViewer1.CoordMode = FCollector.Controls.CoordModeType.NORMAL_RIGHT_DOWN;
                }

                if (IFlowSys.IFowTask.meaScreenConfig.Compensation == 1)
                {
                    // With compensation on, the surface line is flattened to minDtop, converted to
                    // the current length unit.
                    float flatDtop = (float)iFlowUnit.ChangeLengthUnit(minDtop, IFlowSys.IFowTask.CurUnit.Lengthunit);
                    positionlist = positionlist.Select(o => new PointF(o.X, flatDtop)).ToList();
                }
                surfaceDepth.AddData(positionlist.ToArray());
                allDisplayData.Add(surfaceDepth);

                bottomDepth.AddData(bottomlist.ToArray());
                allDisplayData.Add(bottomDepth);

                if (IFlowSys.IFowTask.meaScreenConfig.WaterDepthSmooth == 1)
                {
                    // When WaterDepthSmooth is 1, the river bottom points pass through
                    // DataSmoother.SmoothRiverBottomWithMedian with an argument of 15 before being
                    // drawn.
                    Riverbtmlist = ResourceLibrary.Common.DataSmoother.SmoothRiverBottomWithMedian(Riverbtmlist, 15);
                }
                riverBtmDepth.AddData(Riverbtmlist.ToArray());
                allDisplayData.Add(riverBtmDepth);

                // The series received arrays from ToArray, so clearing these lists leaves the
                // drawn data intact.
                positionlist.Clear();
                bottomlist.Clear();
                Riverbtmlist.Clear();
            }

            // Replay and full rebuilds both end here. Each flag picks the saved automatic range
            // when true and the user range from curProperty when false.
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

            // The series are handed over on the UI thread. Invoke runs synchronously here because
            // this method has already moved onto that thread when needed.
            DisplayBaseData[] dataArray = allDisplayData.ToArray();
            if (this.IsHandleCreated)
                this.Invoke(new MethodInvoker(() => plotViewer1.SetDisplayData(dataArray)));
            else
                plotViewer1.SetDisplayData(dataArray);
        }
        /// <summary>
        /// Overwrite the original data initialization.
        /// </summary>
        /// <param name="line"></param>
        public void ResetFormToInitState(FSurveyLine line)
        {
            // Attaches to the new line as CurrentLineChange does, but without redrawing. A null
            // line keeps the current attachment and only clears the view.
            if (line != null)
            {
                if (surveyLine != null)
                {
                    surveyLine.OnCurDataChange -= new Action<object>(SurveyLine_OnCurDataChange);
                    oldline = surveyLine.Clone();
                }
                surveyLine = line;
                surveyLine.OnCurDataChange += new Action<object>(SurveyLine_OnCurDataChange);
            }

            // Empties every series and the tooltip, and drops depthList so the tooltip shows bad
            // data for depth until the next rebuild.
            allDisplayData.Clear();
            histogramData.DataClear();
            surfaceDepth.DataClear();
            bottomDepth.DataClear();
            riverBtmDepth.DataClear();
            if (plotViewer1.ToolMsgList != null)
                plotViewer1.ToolMsgList.Clear();

            depthList = null;

            // Scale and MaxX go back to the values set in InitializeComponent, and the cursor is
            // turned off.
            plotViewer1.HScale = 6.82f;
            plotViewer1.IsCursor = false;
            plotViewer1.MaxX = 100;
            plotViewer1.MinimumSize = new Size(116, 141);
            plotViewer1.VScale = 16.6f;

            // An empty data set is pushed while FixView is true, then FixView is released before
            // ResetDataView.
            plotViewer1.FixView = true;
            FCollector.Controls.DisplayBaseData[] a = new FCollector.Controls.DisplayBaseData[0];
            plotViewer1.SetDisplayData(a);
            plotViewer1.FixView = false;

            plotViewer1.ResetDataView();
        }
        /// <summary>
        /// Get a picture.
        /// </summary>
        /// <returns></returns>
        public override System.Drawing.Bitmap GetPrintImage()
        {
            // Runs the base implementation but returns the viewer's MergeViewer bitmap instead of
            // the base result.
            base.GetPrintImage();
            return plotViewer1.MergeViewer;
        }
        /// <summary>
        /// Form selection to toggle the menu operation.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SpeedContourForm_DockStateChanged(object sender, EventArgs e)
        {
            // When the form is hidden, the owner's ChangeMenuView callback is invoked, so it must
            // be assigned before the form can be hidden.
            if (this.IsHidden)
            {
                ChangeMenuView();
            }
        }
        /// <summary>
        /// Mouse click on a ping in the panel.
        /// </summary>
        /// <param name="index"></param>
        private void MouseMsg(int index)
        {
            // Clicks are ignored without a line and a current record, or while
            // IFlowSys.ChangeProject is true.
            if (surveyLine == null)
                return;
            if (surveyLine.CurIflowInfo == null)
                return;
            if (FCollector.DataStruct.IFlowSys.ChangeProject)
                return;

            // index is zero-based while PingNum is one-based, so index PingNum - 1 is the ping
            // already selected. Out-of-range clicks and clicks on that ping only move the cursor
            // back to the current ping.
            if (index < 0
                || index >= surveyLine.iFlowRecordList.Count
                || index == surveyLine.CurIflowInfo.CurSingleData.PingNum - 1)
            {
                plotViewer1.CurserPoint = new PointF(surveyLine.CurIflowInfo.CurSingleData.PingNum, 0);
                return;
            }

            // The record is selected with reload false. If the assignment raises OnCurDataChange,
            // the handler only repaints instead of rebuilding every series.
            reload = false;
            surveyLine.CurIflowInfo = surveyLine.iFlowRecordList[index];
            reload = true;
        }
        /// <summary>
        /// Load Event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SpeedContourForm_Shown(object sender, EventArgs e)
        {
            // Runs Group_RulurModeChange once the form is first shown, as the resize and property
            // handlers also do.
            plotViewer1.Group_RulurModeChange();
        }
        /// <summary>
        /// The mouse is moved over the panel to trigger event response method.
        /// </summary>
        /// <param name="position"></param>
        private void MouseMoveTooltipMsg(PointF position)
        {
            // The old tooltip is cleared first, so any early return below leaves the tooltip
            // empty.
            if (plotViewer1.ToolMsgList != null)
                plotViewer1.ToolMsgList.Clear();
            else
                plotViewer1.ToolMsgList = new List<ToolTipData>();

            ToolTipData data = new ToolTipData();
            // A coordinate of -1 is treated as no position under the mouse.
            if (position.X == -1 || position.Y == -1)
                return;
            if (surveyLine == null)
                return;
            if (surveyLine.iFlowRecordList.Count == 0)
                return;

            // The column index is the truncated X, clamped into the record list. X 12.7 reads
            // record 12, and an X beyond the last record reads the last one.
            int index = (int)position.X;
            if (index >= surveyLine.iFlowRecordList.Count)
                index = surveyLine.iFlowRecordList.Count - 1;
            if (index < 0)
                index = 0;

            // Layer and surface cell thicknesses come from this ping's configuration and are
            // converted to display units when valid.
            ADPInfo config = surveyLine.iFlowRecordList[index].OriADPData;
            float layerThickness = config.FixedLeader.WaterLayerThickness;
            if (FMath.IsValid(layerThickness))
                layerThickness = (float)iFlowUnit.ChangeLengthUnit(layerThickness, IFlowSys.IFowTask.CurUnit.Lengthunit);
            float min = config.SurfaceLeader.CellThickness;
            if (FMath.IsValid(min))
                min = (float)iFlowUnit.ChangeLengthUnit(min, IFlowSys.IFowTask.CurUnit.Lengthunit);

            // Cells are matched by column, and filler cells from gap filling are included.
            List<CellInfo> pingCells = histogramData.SingleData.Where(t => t.X == index).ToList();
            if (pingCells.Count <= 0)
            {
                // A column without cells lists the one-based ping number, a depth, and bad-data
                // placeholders for speed and direction.
                data.Name = FSurvey.Properties.Resources.strPingNum;
                data.Data = (index + 1).ToString();
                plotViewer1.ToolMsgList.Add(data);

                data = new ToolTipData();
                data.Name = FSurvey.Properties.Resources.strWaterDepth1;
                if (depthList == null)
                {
                    data.Data = FSurvey.Properties.Resources.strBadData;
                }
                else
                {
                    // The depth shown is the first entry of depthList, which holds the last
                    // plotted ping's depths, lying within half a layer thickness of the cursor Y.
                    // If none is found, the tooltip keeps only the ping number.
                    float[] depths = depthList.Where(t => t <= position.Y + 0.5 * layerThickness && position.Y <= t + 0.5 * layerThickness).ToArray();
                    if (depths.Length == 0)
                        return;
                    float depth = depths[0];
                    if (FMath.IsValid(depth))
                        depth = (float)iFlowUnit.ChangeLengthUnit(depth, IFlowSys.IFowTask.CurUnit.Lengthunit);
                    data.Data = depth.ToString("###0.##");
                }
                data.Unit = UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit);
                plotViewer1.ToolMsgList.Add(data);

                data = new ToolTipData();
                data.Name = FSurvey.Properties.Resources.strFlowRate;
                data.Data = FSurvey.Properties.Resources.strBadData;
                data.Unit = "";
                plotViewer1.ToolMsgList.Add(data);

                data = new ToolTipData();
                data.Name = FSurvey.Properties.Resources.strFlowDirection;
                data.Data = FSurvey.Properties.Resources.strBadData;
                data.Unit = "";
                plotViewer1.ToolMsgList.Add(data);
                return;
            }

            // The cell whose vertical span contains the cursor Y is chosen, and the first one
            // added wins where spans overlap. No match leaves the tooltip empty.
            List<CellInfo> singleCell = pingCells.Where(t => t.Y <= position.Y
                && position.Y <= t.Y + t.RectSize.Height
                ).ToList();
            if (singleCell.Count <= 0)
                return;

            // curlong is the position of that cell within its column. Positions below the surface
            // cell count use the surface cell thickness for the depth.
            int curlong = pingCells.FindIndex(t => t.Y == singleCell[0].Y);

            data.Name = FSurvey.Properties.Resources.strPingNum;
            data.Data = (index + 1).ToString();
            plotViewer1.ToolMsgList.Add(data);

            // Filler cells hold no measured data, so depth, speed and direction all show bad data.
            if (singleCell[0].IsAdd)
            {
                data = new ToolTipData();
                data.Name = FSurvey.Properties.Resources.strWaterDepth1;
                data.Data = FSurvey.Properties.Resources.strBadData;
                plotViewer1.ToolMsgList.Add(data);

                data = new ToolTipData();
                data.Name = FSurvey.Properties.Resources.strFlowRate;
                data.Data = FSurvey.Properties.Resources.strBadData;
                plotViewer1.ToolMsgList.Add(data);

                data = new ToolTipData();
                data.Name = FSurvey.Properties.Resources.strFlowDirection;
                data.Data = FSurvey.Properties.Resources.strBadData;
                plotViewer1.ToolMsgList.Add(data);
                return;
            }

            {
                ToolTipData dataTmp = new ToolTipData();
                dataTmp.Name = FSurvey.Properties.Resources.strWaterDepth1;
                float cellDepth;
                // The reported depth is the cell center: a top edge of 1.75 plus half of a 0.50
                // thickness gives 2.00.
                if (curlong >= config.SurfaceLeader.CellCount)
                    cellDepth = Convert.ToSingle(singleCell[0].Y + 0.5 * layerThickness);
                else
                    cellDepth = Convert.ToSingle(singleCell[0].Y + 0.5 * min);
                dataTmp.Data = cellDepth.ToString("###0.##");
                dataTmp.Unit = UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit);
                plotViewer1.ToolMsgList.Add(dataTmp);
            }
            {
                ToolTipData dataTmp = new ToolTipData();
                dataTmp.Name = FSurvey.Properties.Resources.strFlowRate;
                // Speed is shown rounded to three decimals with the velocity unit, or as bad data
                // with no unit when invalid.
                if (FMath.IsValid(singleCell[0].FillData))
                    dataTmp.Data = (Math.Round(singleCell[0].FillData, 3)).ToString();
                else
                    dataTmp.Data = FSurvey.Properties.Resources.strBadData;
                dataTmp.Unit = FMath.IsValid(singleCell[0].FillData)
                        ? UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Velocityunit)
                        : "";
                plotViewer1.ToolMsgList.Add(dataTmp);
            }
        }
        /// <summary>
        /// Mouse wheel events.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // In Playback, wheel zoom is forced on and dragging off before the wheel event is
            // passed to the viewer. In other states the viewer's current settings apply.
            if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.Playback)
            {
                plotViewer1.IsMove = false;
                plotViewer1.IsMouseWheel = true;
            }

            plotViewer1.MouseWheelFunc(e);
        }
        /// <summary>
        /// X-axis range control of the file open and die situations, to restore.
        /// </summary>
        /// <param name="left"></param>
        /// <param name="right"></param>
        /// <param name="recover"></param>
        private void ChangeXRange(float left, float right, bool recover)
        {
            // The requested range is stored in curProperty either way, so turning recover off
            // later can reuse it. The flag persists, and every later rebuild honors it.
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
        /// Y-axis range control of the file open and die situations, to restore.
        /// </summary>
        /// <param name="top"></param>
        /// <param name="bottom"></param>
        /// <param name="recover"></param>
        private void ChangeDepth(float top, float bottom, bool recover)
        {
            // Depth follows the same pattern as ChangeXRange: recover shows the automatic range
            // from oriProperty, otherwise the user range, and isY keeps that choice for later
            // rebuilds.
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
        /// Oscilloscope right-click in the panel to move the menu display.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void plotViewer1_MouseDown(object sender, MouseEventArgs e)
        {
            // Right-click opens the property menu in every state except Replay.
            if (e.Button == MouseButtons.Right && FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus != SurveyStatusType.Replay)
            {
                cmsAttribute.Show(Control.MousePosition.X, Control.MousePosition.Y);
                return;
            }
            // A left click in Playback reports the current record's index through
            // RefreshCurPinForPlayBack, with reload false so any data change raised synchronously
            // only repaints. IndexOf returns -1 if the current record is not in the list.
            if (e.Button == MouseButtons.Left && FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.Playback)
            {
                reload = false;
                int index;
                index = surveyLine.iFlowRecordList.IndexOf(surveyLine.CurIflowInfo);
                if (RefreshCurPinForPlayBack != null)
                {
                    RefreshCurPinForPlayBack(index);
                }
                reload = true;
            }
        }
        /// <summary>
        /// Properties Form -> Defaul settings.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmProperty_Click(object sender, EventArgs e)
        {
            // The dialog starts from what is on screen, including any zoom or drag, not from the
            // last saved user range.
            curProperty.MinY = plotViewer1.MinY;
            curProperty.MaxY = plotViewer1.MaxY;
            curProperty.MinX = plotViewer1.MinX;
            curProperty.MaxX = plotViewer1.MaxX;
            curProperty.MinData = histogramData.Gradientcolor.MinColor;
            curProperty.MaxData = histogramData.Gradientcolor.MaxColor;
            property = new FSurvey.Controls.MDIChild.PropertyForm(curProperty, oriProperty, ImageCategory.SpeedContour);
            // Each click builds a new dialog and subscribes Update to that instance.
            property.Updatedata += new PropertyForm.UpdadeData(Update);
            property.ShowDialog();
        }
        /// <summary>
        /// Properties Form -> Paramters updates events.
        /// </summary>
        /// <param name="operation">Update operation type(Color or Y-axes).</param>
        /// <param name="cur">Now properties data.</param>
        /// <param name="ori">Initial properties data.</param>
        /// <param name="check">Whether restoring.</param>
        private void Update(Operation operation, FSurvey.Controls.MDIChild.PropertyData cur, FSurvey.Controls.MDIChild.PropertyData ori, bool check)
        {
            // Both property objects are replaced by the dialog's instances before dispatching.
            // Operations other than Xaxis, Yaxis and Gradation change nothing else.
            curProperty = cur;
            oriProperty = ori;
            switch (operation)
            {
                case Operation.Xaxis:
                    ChangeXRange(curProperty.MinX, curProperty.MaxX,check);
                    break;
                case Operation.Yaxis:
                    ChangeDepth(curProperty.MinY, curProperty.MaxY,check);
                    break;
                case Operation.Gradation:
                    ChangeColor(curProperty.MinData, curProperty.MaxData,check);
                    break;
            }
        }
        /// <summary>
        /// Color control of the file open and die situations, to restore. 
        /// </summary>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <param name="recover"></param>
        private void ChangeColor(float min, float max,bool recover)
        {
            // Color limits follow the same recover pattern, and isColor is read again at the end
            // of each rebuild.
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
        /// <summary>
        /// Form size changes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void plotViewer1_SizeChanged(object sender, EventArgs e)
        {
            // Reruns Group_RulurModeChange whenever the viewer is resized.
            plotViewer1.Group_RulurModeChange(); 
        }

        protected override void Dispose(bool disposing)
        {
            // Disposing the designer container also releases the context menu, which was
            // registered with it in InitializeComponent.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        

        #region Code generated by the Windows Form Designer

        private IContainer components;
        private ContextMenuStrip cmsAttribute;
        private ToolStripMenuItem tsmProperty;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VerticalSpeedContourForm));
            this.cmsAttribute = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmProperty = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.plotViewer1)).BeginInit();
            this.cmsAttribute.SuspendLayout();
            this.SuspendLayout();
            // 
            // plotViewer1
            // 
            resources.ApplyResources(this.plotViewer1, "plotViewer1");
            this.plotViewer1.HRulerDisplay = FCollector.Controls.HRulerType.UP;
            this.plotViewer1.HRulerFormat = "0";
            this.plotViewer1.HScale = 6.82F;
            this.plotViewer1.IsCursor = true;
            this.plotViewer1.IsGradation = true;
            this.plotViewer1.IsToolTip = true;
            this.plotViewer1.MaxX = 100F;
            this.plotViewer1.MergeViewer = ((System.Drawing.Bitmap)(resources.GetObject("plotViewer1.MergeViewer")));
            this.plotViewer1.OperationMode = FCollector.Controls.OperationModeType.VERTICAL;
            this.plotViewer1.VRulerDisplay = FCollector.Controls.VRulerType.RIGHT;
            this.plotViewer1.VRulerFormat = "0";
            this.plotViewer1.VScale = 16.6F;
            this.plotViewer1.SizeChanged += new System.EventHandler(this.plotViewer1_SizeChanged);
            this.plotViewer1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.plotViewer1_MouseDown);
            // 
            // cmsAttribute
            // 
            this.cmsAttribute.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmProperty});
            this.cmsAttribute.Name = "cmsAttribute";
            resources.ApplyResources(this.cmsAttribute, "cmsAttribute");
            // 
            // tsmProperty
            // 
            this.tsmProperty.Name = "tsmProperty";
            resources.ApplyResources(this.tsmProperty, "tsmProperty");
            this.tsmProperty.Click += new System.EventHandler(this.tsmProperty_Click);
            // 
            // VerticalSpeedContourForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.DoubleBuffered = true;
            this.HideOnClose = true;
            this.Name = "VerticalSpeedContourForm";
            this.DockStateChanged += new System.EventHandler(this.SpeedContourForm_DockStateChanged);
            this.Load += new System.EventHandler(this.SpeedContourForm_Load);
            this.Shown += new System.EventHandler(this.SpeedContourForm_Shown);
            this.Controls.SetChildIndex(this.plotViewer1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.plotViewer1)).EndInit();
            this.cmsAttribute.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        
        #endregion
    }
}
