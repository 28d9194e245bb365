/*
 * Plots two per-cell velocity series against distance for the survey line's current flow record,
 * and redraws whenever that record or the unit system changes. CurrentLineChange subscribes to the
 * line's change event, and the handler passes the record's PD0 data to DisplayData. DisplayData
 * converts units, splits each series into runs of valid cells, builds the plot lines and computes
 * the axis ranges. oriProperty keeps the computed ranges and curProperty the ranges entered in the
 * property dialog; isX and isDepth decide which range the view uses after each redraw. The tooltip
 * reads cellArray at the index of the nearest distance, so distanceList and cellArray are
 * index-aligned.
 */
using FCollector.Controls;
using FCollector.DataStruct;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using FCollector.Functions;
using FSurvey.Controls.MDIChild;
using iHCollector.Controls;
using iHCollector.DataStruct;
using iHCollector.Functions;

namespace solviRio
{
    public class InstantSpeedForm : BaseGraphViewer
    {
        #region Field
        /// <summary>
        /// Line whose current flow record is plotted; it is replaced by CurrentLineChange and by
        /// the sender of each change event.
        /// </summary>
        private HSurveyLine surveyLine;
        private List<DisplayBaseData> allDisplayData;
        /// <summary>
        /// Per-cell velocities of the last drawn profile; entry i belongs to distanceList[i].
        /// </summary>
        private List<DepthCellStruct> cellArray;
        /// <summary>
        /// Cell distances in the current length unit; the last entry becomes the X maximum.
        /// </summary>
        private List<float> distanceList;
        /// <summary>
        /// Axis ranges computed from the data on each redraw; a double click and the dialog's
        /// recover option restore them.
        /// </summary>
        private PropertyData oriProperty;
        /// <summary>
        /// Axis ranges last entered in the property dialog.
        /// </summary>
        private PropertyData curProperty;
        private PropertyForm property;
        /// <summary>
        /// True when the Y axis follows the computed range; false keeps curProperty's Y range
        /// across redraws. isX does the same for the X axis.
        /// </summary>
        private bool isDepth = true;
        private bool isX = true;

        /// <summary>
        /// Invoked when the form becomes hidden through a dock state change.
        /// </summary>
        public MethodInvoker ChangeMenuView;

        private System.ComponentModel.IContainer components;
        private ContextMenuStrip cmsProperty;
        private ToolStripMenuItem tsmProperty;
        #endregion

        #region Constructor
        public InstantSpeedForm()
        {
            InitializeComponent();

            allDisplayData = new List<DisplayBaseData>();

            oriProperty = new PropertyData();
            curProperty = new PropertyData();

            // The unit-change subscription is removed again in the closing handler.
            plotViewer1.ToolTipMsg += PlotViewer1_ToolTipMsg;
            iHFlowSys.OnUnitTypeChange += ChangeUnitLabelInfos;
        }
        public InstantSpeedForm(HSurveyLine line) : this()
        {
            // Only subscribes; nothing is drawn until the line raises its change event.
            CurrentLineChange(line);
        }

        #endregion

        #region Function

        private void PlotViewer1_ToolTipMsg(PointF position)
        {
            try
            {
                // The list is reset first, so every early return leaves an empty tooltip.
                plotViewer1.ToolMsgList = new List<ToolTipData>();

                if (surveyLine?.CurHflowInfo == null)
                {
                    return;
                }

                // A coordinate of -1 is treated as no valid cursor position.
                if (position.X == -1 || position.Y == -1)
                    return;

                if (distanceList == null)
                    return;

                ToolTipData data = new ToolTipData();
                ToolTipData data1 = new ToolTipData();
                ToolTipData data2 = new ToolTipData();

                // Picks the distance closest to the cursor. OrderBy is stable, so on a tie the
                // earlier entry wins: with distances {0.5, 1.0, 1.5} and X = 1.25, both neighbours
                // are 0.25 away and 1.0 (index 1) is chosen.
                float distance = distanceList.OrderBy(s => Math.Abs(s - position.X)).First();
                // FindIndex returns the first equal entry, so duplicate distances always resolve
                // to the lower cell index.
                int index = distanceList.FindIndex(x => x.Equals(distance));

                data.Name = Properties.Resources.strDistance;
                data.Data = distance.ToString("0.00");
                data.Unit = iHCollector.Functions.UnitSystem.GetUnitName(iHFlowSys.CurUnit.Lengthunit);
                plotViewer1.ToolMsgList.Add(data);

                data1.Name = Properties.Resources.strBeam1;
                // An invalid cell shows the bad-data text with an empty unit instead of a number.
                data1.Data =
                    FCollector.Functions.FMath.IsValid(cellArray[index].Cell1)
                        ? (iHFlowUnit.ChangeVelocityUnit(cellArray[index].Cell1,
                            iHFlowSys.CurUnit.Velocityunit)).ToString("0.00")
                        : Properties.Resources.strBadData;
                data1.Unit = FCollector.Functions.FMath.IsValid(cellArray[index].Cell1) ? iHCollector.Functions.UnitSystem.GetUnitName(iHFlowSys.CurUnit.Speedunit) : "";
                plotViewer1.ToolMsgList.Add(data1);

                data2.Name = Properties.Resources.strBeam2;
                data2.Data =
                    FCollector.Functions.FMath.IsValid(cellArray[index].Cell2)
                        ? (iHFlowUnit.ChangeVelocityUnit(cellArray[index].Cell2,
                            iHFlowSys.CurUnit.Velocityunit)).ToString("0.00")
                        : Properties.Resources.strBadData;
                data2.Unit = FCollector.Functions.FMath.IsValid(cellArray[index].Cell2) ? iHCollector.Functions.UnitSystem.GetUnitName(iHFlowSys.CurUnit.Speedunit) : "";
                plotViewer1.ToolMsgList.Add(data2);
            }
            catch
            { }
        }

        public void CurrentLineChange(HSurveyLine line)
        {
            // Detaches from the previous line first, so the form never follows two lines at once.
            // A null line leaves it detached from every line.
            if (surveyLine != null)
                surveyLine.OnCurHflowInfoChange -= SurveyLine_OnCurHflowInfoChange;

            if (line == null)
                return;

            surveyLine = line;
            surveyLine.OnCurHflowInfoChange += SurveyLine_OnCurHflowInfoChange;
        }

        private void SurveyLine_OnCurHflowInfoChange(object sender)
        {
            // A sender that is not an HSurveyLine sets the field to null, and the method returns.
            // ChangeUnitLabelInfos also calls this method directly to redraw in new units.
            surveyLine = sender as HSurveyLine;

            if (surveyLine?.CurHflowInfo == null)
            {
                return;
            }

            if (surveyLine.CurHflowInfo.OriPD0Data == null)
            {
                return;
            }

            HPD0Info adp = surveyLine.CurHflowInfo.OriPD0Data;

            DisplayData(adp);
        }


        /// <summary>
        /// 展示剖面数据
        /// </summary>
        /// <param name="adp">剖面数据</param>
        private void DisplayData(HPD0Info adp)
        {
            // Each series is kept as a list of segments, where a segment is a run of consecutive
            // valid cells. Invalid cells therefore appear as gaps and are not bridged by a line.
            var beamAList = new List<List<PointF>>();
            var beamBList = new List<List<PointF>>();
            List<PointF> pointList = new List<PointF>();
            List<PointF> pointList2 = new List<PointF>();

            // Ranges restart at zero. If a guard below returns early, SetDisplayData is not called
            // and the viewer keeps whatever lines it was last given.
            plotViewer1.MinX = 0;
            plotViewer1.MaxX = 0;
            plotViewer1.MinY = 0;
            plotViewer1.MaxY = 0;

            allDisplayData.Clear();

            if (cellArray != null)
                cellArray.Clear();
            cellArray = new List<DepthCellStruct>();

            if (distanceList == null)
                distanceList = new List<float>();
            else
                distanceList.Clear();

            // Distances come from the line's flow record, not from the PD0 data. Their count can
            // differ from the cell count.
            foreach (var o in surveyLine.CurHflowInfo.DistanceList)
                distanceList.Add((float)(iHFlowUnit.ChangeLengthUnit(o, iHFlowSys.CurUnit.Lengthunit)));

            if (distanceList.Count <= 0)
                return;

            // Ibank 0 puts the origin at bottom left. Any other value puts it at bottom right, so
            // distance runs from the opposite side.
            if (iHFlowSys.Param.Ibank == 0)
                plotViewer1.CoordMode = CoordModeType.LeftBottom;
            else
                plotViewer1.CoordMode = CoordModeType.RightBottom;

            cellArray.AddRange(adp.RelativeVelocity.Velocity);
            // Fallback Y maximum. The loop below overwrites it when at least one line exists.
            plotViewer1.MaxY = 2f;

            int layerCount = adp.FixedLeader.WaterLayerCount;
            // Requires at least as many cells as water layers before indexing them.
            if (cellArray.Count < layerCount)
                return;

            // Example for beam 1 with 5 layers: Cell1 valid at 0, 1, 3 and 4 and invalid at 2.
            // Index 2 closes segment [0,1]; index 4 is the last layer, which closes segment [3,4].
            for (int i = 0; i < layerCount; i++)
            {
                bool isLast = i == layerCount - 1;

                bool valid1 = FCollector.Functions.FMath.IsValid(cellArray[i].Cell1);
                if (valid1)
                    pointList.Add(new PointF(distanceList[i], (float)(iHFlowUnit.ChangeVelocityUnit(cellArray[i].Cell1, iHFlowSys.CurUnit.Velocityunit))));
                if ((!valid1 || isLast) && pointList.Count > 0)
                {
                    beamAList.Add(pointList);
                    pointList = new List<PointF>();
                }

                bool valid2 = FCollector.Functions.FMath.IsValid(cellArray[i].Cell2);
                if (valid2)
                    pointList2.Add(new PointF(distanceList[i], (float)(iHFlowUnit.ChangeVelocityUnit(cellArray[i].Cell2, iHFlowSys.CurUnit.Velocityunit))));
                if ((!valid2 || isLast) && pointList2.Count > 0)
                {
                    beamBList.Add(pointList2);
                    pointList2 = new List<PointF>();
                }
            }

            // MinX stays 0 and MaxX is the last converted distance.
            plotViewer1.MaxX = distanceList[distanceList.Count - 1];

            if (IsHandleCreated)
            {
                // Invoke runs on the UI thread and waits until it finishes, so allDisplayData is
                // filled before the range loop below runs. Without a handle, no lines are added.
                Invoke(new EventHandler((sender, args) =>
                {
                    // CoorTrans 0 labels the series as the two beams; any other value labels them
                    // as X and Y velocity. The colours stay the same.
                    if (adp.FixedLeader.CoorTrans == 0)
                    {
                        foreach (var point in beamAList)
                            SetLineData(point.ToArray(), Color.Green, DashStyle.Solid, Properties.Resources.strBeam1, 1.7f);
                        foreach (var point in beamBList)
                            SetLineData(point.ToArray(), Color.Orange, DashStyle.Solid, Properties.Resources.strBeam2, 1.7f);
                    }
                    else
                    {
                        foreach (var point in beamAList)
                            SetLineData(point.ToArray(), Color.Green, DashStyle.Solid, Properties.Resources.strVelX, 1.7f);
                        foreach (var point in beamBList)
                            SetLineData(point.ToArray(), Color.Orange, DashStyle.Solid, Properties.Resources.strVelY, 1.7f);
                    }
                }));
            }

            float max, min;
            // The first segment seeds the Y range and later segments only widen it. Segments
            // spanning [-0.3, 0.8] and [-0.5, 0.4] give MinY -0.5 and MaxY 0.8. The cast holds
            // because only SetLineData adds entries.
            for (int s = 0; s < allDisplayData.Count; s++)
            {
                DisplayLineData line = allDisplayData[s] as DisplayLineData;
                min = line.Data.Min(point => point.Y);
                max = line.Data.Max(point => point.Y);

                if (s == 0)
                {
                    plotViewer1.MinY = min;
                    plotViewer1.MaxY = max;
                }
                if (min < plotViewer1.MinY)
                    plotViewer1.MinY = min;
                if (max > plotViewer1.MaxY)
                    plotViewer1.MaxY = max;
            }

            // The computed ranges are saved even when the view shows the user's range, so a reset
            // can return to them.
            oriProperty.MinX = plotViewer1.MinX;
            oriProperty.MaxX = plotViewer1.MaxX;
            oriProperty.MinY = plotViewer1.MinY;
            oriProperty.MaxY = plotViewer1.MaxY;

            // When a user range was applied from the dialog (isX or isDepth false), the computed
            // range is still stored as the original above, but the view keeps the user's range.
            // Only the axis that was fixed takes its range from curProperty.
            if (!isX || !isDepth)
            {
                plotViewer1.FixView = true;

                if (!isX)
                {
                    plotViewer1.MinX = curProperty.MinX;
                    plotViewer1.MaxX = curProperty.MaxX;
                }

                if (!isDepth)
                {
                    plotViewer1.MinY = curProperty.MinY;
                    plotViewer1.MaxY = curProperty.MaxY;
                }
            }

            // The viewer receives a copy of the list, taken after all lines and ranges are set.
            if (IsHandleCreated)
                Invoke(new EventHandler((sender, args) => plotViewer1.SetDisplayData(allDisplayData.ToArray())));
            else
                plotViewer1.SetDisplayData(allDisplayData.ToArray());
        }

        /// <summary>
        /// SET DISPLAY LINE DATA in PLOTVIEWER
        /// </summary>
        /// <param name="echo">1*Beam cell point data List</param>
        /// <param name="color">Line Color</param>
        /// <param name="penStyle">Line Type</param>
        /// <param name="name">PLOT NAME</param>
        /// <param name="penline">LINE WIDTH</param>
        private void SetLineData(PointF[] echo, Color color, DashStyle penStyle, string name, float penline)
        {
            // Only appends to allDisplayData. The viewer sees the line when DisplayData passes it
            // the array.
            DisplayLineData display = new DisplayLineData();

            display.PenColor = color;
            display.PenStyle = penStyle;

            display.Name = name;
            display.DisplayType = DisplayModeType.Line;
            display.PenLine = penline;
            display.AddData(echo);

            allDisplayData.Add(display);
        }

        private void InstantSpeedForm_DockStateChanged(object sender, EventArgs e)
        {
            // Lets the owner update its menu when the panel is hidden.
            if (this.IsHidden)
                ChangeMenuView?.Invoke();
        }
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // The wheel goes to the viewer's own handler, and the base handler is not called.
            plotViewer1.MouseWheelFunc(e);
        }

        private void plotViewer1_DoubleClick(object sender, EventArgs e)
        {
            // Restores the computed ranges and clears both user-range flags and FixView, so later
            // redraws follow the data again.
            plotViewer1.MinY = oriProperty.MinY;
            plotViewer1.MaxY = oriProperty.MaxY;
            plotViewer1.MinX = oriProperty.MinX;
            plotViewer1.MaxX = oriProperty.MaxX;
            isX = true;
            isDepth = true;
            plotViewer1.FixView = false;
            plotViewer1.Group_RulurModeChange();
        }

        private void InstantSpeedForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Detaches both subscriptions so the form no longer redraws for the line or for unit
            // changes.
            if (surveyLine != null)
                surveyLine.OnCurHflowInfoChange -= SurveyLine_OnCurHflowInfoChange;
            iHFlowSys.OnUnitTypeChange -= ChangeUnitLabelInfos;
        }


        private void tsmProperty_Click(object sender, EventArgs e)
        {

            // Takes the current view, including any zoom, as the dialog's starting values. The
            // colour range is copied from the gradation settings.
            curProperty.MinX = plotViewer1.MinX;
            curProperty.MaxX = plotViewer1.MaxX;
            curProperty.MinY = plotViewer1.MinY;
            curProperty.MaxY = plotViewer1.MaxY;
            curProperty.MinData = plotViewer1.GradationData.MinColor;
            curProperty.MaxData = plotViewer1.GradationData.MaxColor;

            property = new PropertyForm(curProperty, oriProperty, ImageCategory.SpeedProfile);
            // The modal dialog reports each change through Update.
            property.Updatedata += Update;
            property.ShowDialog();
        }

        private void Update(Operation operation, PropertyData cur, PropertyData ori, bool check)
        {
            // Both property objects are replaced with the dialog's. Only the Xaxis and Yaxis
            // operations change the view.
            curProperty = cur;
            oriProperty = ori;

            switch (operation)
            {
                case Operation.Xaxis:
                    ChangeXRange(curProperty.MinX, curProperty.MaxX, check);
                    break;
                case Operation.Yaxis:
                    ChangeDepth(curProperty.MinY, curProperty.MaxY, check);
                    break;
            }
        }

        //get min and max value ,and plotviewer need recover status
        private void ChangeXRange(float start, float end, bool recover)
        {
            // recover true shows the computed range but still stores the entered start and end in
            // curProperty. recover false shows the entered range, and DisplayData keeps it on
            // later redraws.
            isX = recover;
            curProperty.MinX = start;
            curProperty.MaxX = end;

            if (isX == true)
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
        private void ChangeDepth(float top, float bottom, bool recover)
        {
            // Works like ChangeXRange: top maps to MinY and bottom to MaxY. The recover flag
            // decides whether later redraws keep this range.
            isDepth = recover;
            curProperty.MinY = top;
            curProperty.MaxY = bottom;

            if (isDepth == true)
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

        private void ChangeUnitLabelInfos()
        {
            // Marshals to the UI thread and re-runs the change handler, so distances and
            // velocities are converted again into the new units. Without a handle the form is not
            // redrawn.
            if (this.IsHandleCreated)
                this.Invoke(new EventHandler((sender, args) =>
                {
                    if (surveyLine == null)
                        return;
                    SurveyLine_OnCurHflowInfoChange(surveyLine);
                }));
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes designer-created components such as the context menu before the base class
            // cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Attaches the property context menu to the plot and sets HideOnClose, so closing the
        /// panel hides it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InstantSpeedForm));
            this.cmsProperty = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmProperty = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.plotViewer1)).BeginInit();
            this.cmsProperty.SuspendLayout();
            this.SuspendLayout();
            // 
            // plotViewer1
            // 
            resources.ApplyResources(this.plotViewer1, "plotViewer1");
            this.plotViewer1.ContextMenuStrip = this.cmsProperty;
            this.plotViewer1.CoordMode = FCollector.Controls.CoordModeType.LeftBottom;
            this.plotViewer1.Extremum = true;
            this.plotViewer1.HRulerDisplay = FCollector.Controls.HRulerType.Bottom;
            this.plotViewer1.HRulerFormat = "0";
            this.plotViewer1.HScale = 437.5F;
            this.plotViewer1.IsToolTip = true;
            this.plotViewer1.MaxX = 2F;
            this.plotViewer1.MergeViewer = ((System.Drawing.Bitmap)(resources.GetObject("plotViewer1.MergeViewer")));
            this.plotViewer1.OperationMode = FCollector.Controls.OperationModeType.Zoom;
            this.plotViewer1.VRulerDisplay = FCollector.Controls.VRulerType.Left;
            this.plotViewer1.VRulerFormat = "0.0";
            this.plotViewer1.VScale = 11.1F;
            this.plotViewer1.DoubleClick += new System.EventHandler(this.plotViewer1_DoubleClick);
            // 
            // cmsProperty
            // 
            resources.ApplyResources(this.cmsProperty, "cmsProperty");
            this.cmsProperty.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmProperty});
            this.cmsProperty.Name = "cmsProperty";
            // 
            // tsmProperty
            // 
            resources.ApplyResources(this.tsmProperty, "tsmProperty");
            this.tsmProperty.Name = "tsmProperty";
            this.tsmProperty.Click += new System.EventHandler(this.tsmProperty_Click);
            // 
            // InstantSpeedForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.HideOnClose = true;
            this.Name = "InstantSpeedForm";
            this.ShowIcon = false;
            this.DockStateChanged += new System.EventHandler(this.InstantSpeedForm_DockStateChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.InstantSpeedForm_FormClosing);
            this.Controls.SetChildIndex(this.plotViewer1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.plotViewer1)).EndInit();
            this.cmsProperty.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
