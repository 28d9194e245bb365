/*
 * Draws a water-depth polyline for one survey line in a docked graph viewer. CurrentLineChange
 * subscribes to the line's OnCurHflowInfoChange event. Each time that event fires,
 * SurveyLine_OnCurHflowInfoChange rebuilds pointLine from the records' CurLevel values, converted
 * to the current length unit, and hands the points to plotViewer1. It then saves the resulting
 * axis range in oriProperty. The tooltip handler reads pointLine by hovered index, and a unit
 * change re-runs the same rebuild through RefreshCurrentLine.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using FCollector.Controls;
using System.ComponentModel;
using WeifenLuo.WinFormsUI.Docking;
using FCollector.DataStruct;
using FSurvey.Controls.MDIChild;
using System.Linq.Expressions;
using solviRio.Properties;
using iHCollector.Functions;
using iHCollector.Controls;
using iHCollector.DataStruct;
using FCollector.Functions;
using System.Runtime.CompilerServices;

namespace solviRio
{
    /// <summary>
    /// 测线水深图
    /// </summary>
    public class DepthForm : BaseGraphViewer
    {
        /// <summary>
        /// Line whose change event is attached; the change handler also overwrites it with the
        /// event sender.
        /// </summary>
        private HSurveyLine surveyLine = null;
        /// <summary>
        /// 水深折线
        /// </summary>
        private List<PointF> pointLine = new List<PointF>();
        /// <summary>
        /// 界面属性
        /// </summary>
        private PropertyData oriProperty = new PropertyData();
        private PropertyData curProperty = new PropertyData();
        /// <summary>
        /// Called without a null check when the pane becomes hidden, so it must be assigned before
        /// then.
        /// </summary>
        public MethodInvoker ChangeMenuView;
        private IContainer components;

        public DepthForm()
        {
            InitializeComponent();
            plotViewer1.ToolTipMsg += PlotViewer1_ToolTipMsg;
            iHFlowSys.OnUnitTypeChange += ChangeUnitLabelInfos;
        }
        public DepthForm(HSurveyLine line) : this()
        {
            // Only subscribes; nothing is plotted until the line raises its change event.
            CurrentLineChange(line);
        }

        private void PlotViewer1_ToolTipMsg(System.Drawing.PointF position)
        {
            try//避免出现坐标值为-1时，数组下标越界，停止运行的情况
            {
                plotViewer1.ToolMsgList = new List<ToolTipData>();
                if (surveyLine == null)
                    return;
                if (surveyLine.CurHflowInfo == null)
                    return;
                // The viewer reports -1 when the cursor has no valid position.
                if (position.X == -1)
                    return;
                if (position.Y == -1)
                    return;
                ToolTipData toolTipData = new ToolTipData();
                // The X coordinate is truncated to a pointLine index, e.g. 3.7 gives 3; an index
                // past the end throws and is swallowed by the catch.
                int i = (int)position.X;

                toolTipData.Name = Resources.strWaterDepth;
                toolTipData.Data = Convert.ToSingle(pointLine[i].Y).ToString("f2");
                toolTipData.Unit = iHCollector.Functions.UnitSystem.GetUnitName(iHFlowSys.CurUnit.Lengthunit);
                plotViewer1.ToolMsgList.Add(toolTipData);
            }
            catch
            {
            }
        }

        private void PlotViewer1_DownMsg(int index)
        {

        }

        /// <summary>
        /// Restores the axis range saved after the last rebuild, undoing drag or zoom.
        /// </summary>
        private void PlotViewer1_DoubleClickMsg()
        {
            plotViewer1.MinY = oriProperty.MinY;
            plotViewer1.MaxY = oriProperty.MaxY;
            plotViewer1.MinX = oriProperty.MinX;
            plotViewer1.MaxX = oriProperty.MaxX;
            plotViewer1.Group_RulurModeChange();
        }

        public void CurrentLineChange(HSurveyLine line)
        {
            // The old line is detached first so its events stop redrawing this view; with a null
            // line it stays detached but is still referenced.
            if (surveyLine != null)
                surveyLine.OnCurHflowInfoChange -= SurveyLine_OnCurHflowInfoChange;

            if (line == null)
                return;

            surveyLine = line;
            surveyLine.OnCurHflowInfoChange += SurveyLine_OnCurHflowInfoChange;
        }

        private void SurveyLine_OnCurHflowInfoChange(object sender)
        {
            int count = 0;
            float value;
            DisplayLineData depth;

            // The sender becomes the current line, and pointLine is emptied even if the cast
            // fails.
            surveyLine = sender as HSurveyLine;
            pointLine.Clear();
            if (surveyLine == null)
                return;

            depth = new DisplayLineData();
            // The range is zeroed before SetDisplayData and read back afterwards, so oriProperty
            // holds whatever range the viewer ends up with.
            plotViewer1.MinX = 0;
            plotViewer1.MaxX = 0;
            plotViewer1.MinY = 0;
            plotViewer1.MaxY = 0;

            // While paused or stopped, only the current result's PingNum records are plotted;
            // otherwise every record is.
            SurveyStatusType status = IFlowSys.IFowTask.SurveyStatus;
            if (status == SurveyStatusType.Pause || status == SurveyStatusType.Stop)
                count = surveyLine.CurHflowInfo.CurHResultData.PingNum;
            else
                count = surveyLine.HFlowRecordList.Count;

            value = 0;
            for (int i = 0; i < count; i++)
            {
                value = surveyLine.HFlowRecordList[i].CurHResultData.CurLevel;
                value = (float)iHFlowUnit.ChangeLengthUnit(value, iHFlowSys.CurUnit.Lengthunit);
                // The first point sits at 0, the last at count, and the others at i + 0.5. With
                // count 4 this gives x = 0, 1.5, 2.5, 4; with count 1 the only point is at 0.
                if (i == 0)
                {
                    //add first data
                    pointLine.Add(new PointF(i, value));
                }
                else if (i == count - 1)
                {
                    //add last data
                    pointLine.Add(new PointF(i + 1, value));
                }
                else
                {
                    //normal
                    pointLine.Add(new PointF((float)(i + 0.5), value));
                }
            }

            depth.PenColor = Color.DarkOrange;
            depth.AddData(pointLine.ToArray());

            // The event may come from another thread, so the data is set through Invoke once a
            // window handle exists.
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler((sender, e) => plotViewer1.SetDisplayData(depth)));
            }
            else
            {
                plotViewer1.SetDisplayData(depth);
            }

            // This snapshot is what a double-click restores.
            oriProperty.MinX = plotViewer1.MinX;
            oriProperty.MaxX = plotViewer1.MaxX;
            oriProperty.MinY = plotViewer1.MinY;
            oriProperty.MaxY = plotViewer1.MaxY;
        }

        /// <summary>
        /// The wheel is passed to the plot so it can zoom or scroll.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            plotViewer1.MouseWheelFunc(e);
        }

        private void DepthForm_DockStateChanged(object sender, EventArgs e)
        {
            //视图菜单
            if (IsHidden)
            {
                ChangeMenuView();
            }
        }

        /// <summary>
        /// Detaches the handlers so the survey line and the unit system no longer call into this
        /// form.
        /// </summary>
        private void DepthForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (surveyLine != null)
                surveyLine.OnCurHflowInfoChange -= SurveyLine_OnCurHflowInfoChange;

            plotViewer1.DoubleClickMsg -= PlotViewer1_DoubleClickMsg;
            plotViewer1.ToolTipMsg -= PlotViewer1_ToolTipMsg;

            iHFlowSys.OnUnitTypeChange -= ChangeUnitLabelInfos;

        }

        private void ChangeUnitLabelInfos()
        {
            if (this == null)
                return;

            // Invoke needs a live handle, so the refresh is skipped before creation or after
            // disposal.
            if (!this.IsHandleCreated)
                return;

            if (this.IsDisposed)
                return;

            // On the UI thread the refresh runs directly; from another thread it goes through Invoke.
            if (!this.InvokeRequired)
                RefreshCurrentLine();
            else
                this.Invoke(new MethodInvoker(RefreshCurrentLine));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DepthForm));
            ((ISupportInitialize)plotViewer1).BeginInit();
            SuspendLayout();
            // 
            // plotViewer1
            // 
            resources.ApplyResources(plotViewer1, "plotViewer1");
            plotViewer1.CoordMode = CoordModeType.Plotline;
            plotViewer1.Extremum = true;
            plotViewer1.HRulerDisplay = HRulerType.数值;
            plotViewer1.HRulerFormat = "f3";
            plotViewer1.HScale = 52.6F;
            plotViewer1.IsToolTip = true;
            plotViewer1.MergeViewer = ((global::System.Drawing.Bitmap)(resources.GetObject("plotViewer1.MergeViewer")));
            plotViewer1.OperationMode = OperationModeType.拖拽;
            plotViewer1.VRulerDisplay = VRulerType.数值;
            plotViewer1.VRulerFormat = "f3";
            plotViewer1.VScale = 18.2F;
            // 
            // DepthForm
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            HideOnClose = true;
            Name = "DepthForm";
            ShowIcon = false;
            DockStateChanged += DepthForm_DockStateChanged;
            FormClosing += DepthForm_FormClosing;
            ((ISupportInitialize)plotViewer1).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// Re-runs the rebuild with the current line, so values are converted again with the new
        /// length unit.
        /// </summary>
        private void RefreshCurrentLine()
        {
            if (IsDisposed)
                return;
            if (surveyLine == null)
                return;
            SurveyLine_OnCurHflowInfoChange(surveyLine);
        }
    }
}
