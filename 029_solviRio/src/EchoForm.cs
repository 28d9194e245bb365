/*
 * Plots the echo intensity of two beams against distance for the current survey line in a dockable
 * graph window. CurrentLineChange attaches the form to a line. Each change event on that line, and
 * each global unit change, rebuilds the plot through DisplayData. DisplayData converts the line's
 * distances to the current length unit and copies the echo cells into distanceList and cellArray.
 * Those fields are then shared with the tooltip handler, and the extents saved in oriProperty are
 * what a double-click restores.
 */
using FCollector;
using FCollector.Controls;
using FCollector.DataStruct;
using FSurvey.Controls.MDIChild;
using iHCollector.Controls;
using iHCollector.DataStruct;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace solviRio
{
    public class EchoForm : BaseGraphViewer
    {
        /// <summary>
        /// Line whose change event drives the plot; it is also the source for redraws after a unit
        /// change.
        /// </summary>
        HSurveyLine surveyLine;
        List<DisplayBaseData> allDisplayData;
        /// <summary>
        /// Echo cells of the last render; entry i pairs with distanceList[i].
        /// </summary>
        List<DepthCellStruct> cellArray;
        /// <summary>
        /// Distances already converted to the current length unit, so tooltip lookups compare
        /// against the plotted X values.
        /// </summary>
        List<float> distanceList;

        /// <summary>
        /// Axis extents captured at the end of each render and restored by a double-click.
        /// </summary>
        PropertyData oriProperty;
        PropertyData curProperty;

        /// <summary>
        /// Invoked without a null check when the form becomes hidden, so it must be assigned before
        /// then.
        /// </summary>
        public MethodInvoker ChangeMenuView;

        IContainer components;

        /// <summary>推移断面</summary>
        public EchoForm()
        {
            InitializeComponent();
            allDisplayData = new List<DisplayBaseData>();

            oriProperty = new PropertyData();
            curProperty = new PropertyData();
            plotViewer1.ToolTipMsg += PlotViewer1_ToolTipMsg;
            // A static event, so the subscription outlives the instance until FormClosing removes
            // it.
            iHCollector.DataStruct.iHFlowSys.OnUnitTypeChange += ChangeUnitLabelInfos;
        }
        public EchoForm(HSurveyLine line) : this()
        {
            CurrentLineChange(line);
        }
        /// <summary>当前测线发生改变</summary>
        public void CurrentLineChange(HSurveyLine line)
        {
            // Detaching first keeps only one line wired to this form; a null line still detaches
            // the old one but leaves surveyLine pointing to it.
            if (surveyLine != null) surveyLine.OnCurHflowInfoChange -= SurveyLine_OnCurHflowInfoChange;
            if (line != null)
            {
                surveyLine = line;
                surveyLine.OnCurHflowInfoChange += SurveyLine_OnCurHflowInfoChange;
            }
        }

        /// <summary>当前数据有所改变</summary>
        void SurveyLine_OnCurHflowInfoChange(object sender)
        {
            // The sender replaces the stored line; each guard below returns without touching the
            // current plot.
            surveyLine = sender as HSurveyLine;
            if (surveyLine == null) return;
            if (surveyLine.CurHflowInfo == null) return;
            HPD0Info oriD0;
            if (surveyLine.CurHflowInfo.OriPD0Data == null) return;
            oriD0 = surveyLine.CurHflowInfo.OriPD0Data;
            DisplayData(oriD0);
        }

        /// <summary>
        /// Rebuilds both beam series from one record and pushes them to the viewer, then saves the
        /// resulting extents as the reset view.
        /// </summary>
        void DisplayData(HPD0Info adp)
        {
            //add echo line
            List<PointF> beamA = new List<PointF>();
            List<PointF> beamB = new List<PointF>();

            // X starts at 0 and its maximum is set from the last distance later; Y is fixed at 100
            // to 200.
            plotViewer1.MinX = 0f;
            plotViewer1.MaxX = 0f;
            plotViewer1.MinY = 100f;
            plotViewer1.MaxY = 200f;

            allDisplayData.Clear();
            if (cellArray != null)
            {
                cellArray.Clear();
            }
            cellArray = new List<DepthCellStruct>();

            if (distanceList == null)
            {
                distanceList = new List<float>();
            }
            else
            {
                distanceList.Clear();
            }
            // Each distance is converted to the current length unit, so a unit change alters the X
            // values.
            foreach (float dist in surveyLine.CurHflowInfo.DistanceList)
            {
                distanceList.Add((float)iHCollector.DataStruct.iHFlowUnit.ChangeLengthUnit(dist, iHCollector.DataStruct.iHFlowSys.CurUnit.Lengthunit));
            }

            // Returns after allDisplayData was cleared but before the viewer is given the new,
            // empty list.
            if (distanceList.Count == 0) return;

            //声波回声
            cellArray.AddRange(adp.EchoIntensity.Intensity);

            // Ibank 0 gives an axis running min to max; any other value reverses it.
            if (iHCollector.DataStruct.iHFlowSys.Param.Ibank == 0)
            {
                plotViewer1.CoordMode = CoordModeType.MinToMax;
            }
            else
            {
                plotViewer1.CoordMode = FCollector.Controls.CoordModeType.MaxToMin;
            }

            // Each layer needs a cell; with fewer cells than layers nothing is drawn.
            if (cellArray.Count < adp.FixedLeader.WaterLayerCount) return;

            // Invalid cell values are skipped, so a beam line can have gaps; the distance at index
            // i is its X value.
            for (int i = 0; i < adp.FixedLeader.WaterLayerCount; i++)
            {
                if (FCollector.Functions.FMath.IsValid(cellArray[i].Cell1))
                    beamA.Add(new PointF((distanceList[i]), cellArray[i].Cell1));
                if (FCollector.Functions.FMath.IsValid(cellArray[i].Cell2))
                    beamB.Add(new PointF((distanceList[i]), cellArray[i].Cell2));
            }

            // With distances 0.5, 1.0, 1.5 the X range becomes 0 to 1.5.
            plotViewer1.MaxX = distanceList[distanceList.Count - 1];

            if (IsHandleCreated)
            {
                // Invoke runs synchronously on the UI thread, so both series are in allDisplayData
                // before the next block reads it.
                this.Invoke(new EventHandler((e, i) =>
                {
                    SetLineData(beamA.ToArray(), Color.Red, DashStyle.Solid, Properties.Resources.strBeam1, 1.7f);
                    SetLineData(beamB.ToArray(), Color.DarkBlue, DashStyle.Solid, Properties.Resources.strBeam2, 1.7f);
                }));
            }

            if (IsHandleCreated)
            {
                this.Invoke(new EventHandler((e, i) =>
                {
                    plotViewer1.SetDisplayData(allDisplayData.ToArray());
                }));
            }
            else
            {
                plotViewer1.SetDisplayData(allDisplayData.ToArray());
            }

            oriProperty.MinX = plotViewer1.MinX;
            oriProperty.MaxX = plotViewer1.MaxX;
            oriProperty.MinY = plotViewer1.MinY;
            oriProperty.MaxY = plotViewer1.MaxY;
        }

        /// <summary>
        /// Wraps one point array as a symbol line and queues it in allDisplayData; nothing is shown
        /// until SetDisplayData runs.
        /// </summary>
        void SetLineData(PointF[] echo, Color color, DashStyle penStyle, string name, float penline)
        {
            DisplayLineData beamData = new DisplayLineData();
            beamData.DisplayType = DisplayModeType.SymbolLine;
            beamData.PenColor = color;
            beamData.PenStyle = penStyle;
            beamData.PenLine = penline;
            beamData.AddData(echo);
            beamData.Name = name;
            allDisplayData.Add(beamData);
        }

        /// <summary>
        /// 鼠标按下
        /// </summary>
        private void PlotViewer1_DownMsg(int index)
        {
        }

        /// <summary>
        /// 点击图片获取当前游标的工具提示 定位特定采样点
        /// </summary>
        /// <param name="position"></param>
        private void PlotViewer1_ToolTipMsg(PointF position)
        {
            // Any exception is swallowed; ToolMsgList is reset first, so the tooltip shows
            // whatever was added before the failure.
            try
            {
                plotViewer1.ToolMsgList = new List<ToolTipData>();

                if (surveyLine == null || surveyLine.CurHflowInfo == null) return;
                // A coordinate of -1 is treated as no cursor position.
                if (position.X == -1f || position.Y == -1f) return;
                if (distanceList == null) return;

                ToolTipData tooldistance = new ToolTipData();
                ToolTipData dist1 = new ToolTipData();
                ToolTipData dist2 = new ToolTipData();

                // Nearest plotted distance: with 0.5, 1.0, 1.5 and a cursor at 1.2, the
                // differences are 0.7, 0.2 and 0.3, so 1.0 wins. Ties keep the earlier entry.
                float distance = distanceList.OrderBy(s => Math.Abs(s - position.X)).First();
                // FindIndex returns the first equal entry, so duplicate distances all map to the
                // earliest index.
                int RecordID = distanceList.FindIndex(x => x.Equals(distance));

                //显示距离
                tooldistance.Name = Properties.Resources.strDistance;
                tooldistance.Data = Convert.ToSingle(distance).ToString(Properties.Resources.strDataFormat);
                tooldistance.Unit = iHCollector.Functions.UnitSystem.GetUnitName(iHCollector.DataStruct.iHFlowSys.CurUnit.Lengthunit);
                plotViewer1.ToolMsgList.Add(tooldistance);

                //单元1数据
                dist1.Name = Properties.Resources.strBeam1;
                // Values failing IsValid show the bad-data text instead of a number.
                dist1.Data = (!FCollector.Functions.FMath.IsValid(cellArray[RecordID].Cell1)) ? Properties.Resources.strBadData : cellArray[RecordID].Cell1.ToString();
                plotViewer1.ToolMsgList.Add(dist1);
                dist2.Name = Properties.Resources.strBeam2;
                dist2.Data = (!FCollector.Functions.FMath.IsValid(cellArray[RecordID].Cell2)) ? Properties.Resources.strBadData : cellArray[RecordID].Cell2.ToString();
                plotViewer1.ToolMsgList.Add(dist2);
            }
            catch
            {
            }
        }

        private void PlotViewer1_DoubleClickMsg()
        {
        }

        private void IFowTask_OnSurveyStatusChange(FCollector.Functions.SurveyStatusType obj)
        {
        }

        #region Main Interface

        /// <summary>
        /// Hiding the docked form lets the owner update its menu through ChangeMenuView.
        /// </summary>
        void EchoForm_DockStateChanged(object sender, EventArgs e)
        {
            if (IsHidden)
            {
                ChangeMenuView.Invoke();
            }
        }
        /// <summary>
        /// Wheel input goes straight to the viewer instead of the base form.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            plotViewer1.MouseWheelFunc(e);
        }

        private void plotViewer1_DoubleClick(object sender, EventArgs e)
        {
            // Restores the extents saved by the last DisplayData, then calls Group_RulurModeChange
            // on the viewer.
            plotViewer1.MinY = oriProperty.MinY;
            plotViewer1.MaxY = oriProperty.MaxY;
            plotViewer1.MinX = oriProperty.MinX;
            plotViewer1.MaxX = oriProperty.MaxX;
            plotViewer1.Group_RulurModeChange();
        }

        /// <summary>
        /// Removes every subscription, including the static unit event that would otherwise keep
        /// calling this form.
        /// </summary>
        void EchoForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (surveyLine != null)
            {
                surveyLine.OnCurHflowInfoChange -= SurveyLine_OnCurHflowInfoChange;
            }
            plotViewer1.DoubleClickMsg -= PlotViewer1_DoubleClickMsg;
            iHCollector.DataStruct.iHFlowSys.OnUnitTypeChange -= ChangeUnitLabelInfos;
            plotViewer1.ToolTipMsg -= PlotViewer1_ToolTipMsg;
        }
        /// <summary>
        /// Re-runs the data handler on the UI thread so distances are converted again in the new
        /// unit; it does nothing before the window handle exists.
        /// </summary>
        void ChangeUnitLabelInfos()
        {
            if (IsHandleCreated)
            {
                this.Invoke(new EventHandler((e, i) =>
                {
                    if (surveyLine == null) return;
                    SurveyLine_OnCurHflowInfoChange(surveyLine);
                }));
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // 界面设计
        void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EchoForm));
            ((System.ComponentModel.ISupportInitialize)(this.plotViewer1)).BeginInit();
            this.SuspendLayout();
            //
            // graph
            //
            this.plotViewer1.CoordMode = CoordModeType.MinToMax;
            this.plotViewer1.Extremum = true;
            this.plotViewer1.HRulerDisplay = FCollector.Controls.HRulerType.OnBotton;
            this.plotViewer1.HRulerFormat = Properties.Resources.strDataFormat;
            this.plotViewer1.HRulerMarkUnit = Properties.Resources.strDefaultHRuler;
            this.plotViewer1.HScale = 49.6f;
            this.plotViewer1.IsToolTip = true;
            this.plotViewer1.MaxY = 255;
            this.plotViewer1.MergeViewer = ((System.Drawing.Bitmap)(resources.GetObject("plotViewer1.MergeViewer")));
            this.plotViewer1.OperationMode = FCollector.Controls.OperationModeType.Edit;
            this.plotViewer1.VRulerDisplay = FCollector.Controls.VRulerType.OnLeft;
            this.plotViewer1.VRulerFormat = Properties.Resources.strDataFormat;
            this.plotViewer1.VRulerMarkUnit = Properties.Resources.strDefaultVRuler;
            this.plotViewer1.VScale = 0.5294118f;
            this.plotViewer1.DoubleClick += new System.EventHandler(plotViewer1_DoubleClick);
            //
            // form
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.HideOnClose = true;

            this.Name = "EchoForm";  //将name定为EchoForm保存
            this.ShowIcon = false;
            this.Text = Properties.Resources.strEchoFormName;

            this.DockStateChanged += EchoForm_DockStateChanged;
            this.FormClosing += EchoForm_FormClosing;

            ((System.ComponentModel.ISupportInitialize)(this.plotViewer1)).EndInit();
            this.ResumeLayout(false);
        }
    }
    #endregion
}
