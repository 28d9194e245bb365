/*
 * Plots a survey line's average velocity per record as one curve and shows the value under the
 * pointer as a tooltip. CurrentLineChange attaches a line by subscribing to its flow-info change
 * event. Each change rebuilds pointLine in the current velocity unit, hands it to plotViewer1 and
 * saves the viewer's resulting axis range in oriProperty. A global unit-type change replots the
 * same line through dc on the UI thread. Closing the form detaches both subscriptions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FCollector.Functions;
using FCollector.Controls;
using iHCollector.Controls;
using iHCollector.DataStruct;
namespace solviRio
{
    public class TimeVelocityForm : BaseGraphViewer
    {
        HSurveyLine surveyLine;
        /// <summary>
        /// 实际的数据
        /// </summary>
        List<DisplayBaseData> allDisplayData;

        /// <summary>
        /// 剖面曲线的数据点
        /// </summary>
        List<PointF> pointLine;

        /// <summary>
        /// 默认的坐标数据，用于放大缩小图形
        /// </summary>
        FSurvey.Controls.MDIChild.PropertyData oriProperty;

        /// <summary>
        /// 放大比例，
        /// 放大后的坐标数据
        /// </summary>
        FSurvey.Controls.MDIChild.PropertyData curProperty;

        /// <summary>
        /// Called with no null check when the form becomes hidden, so it must be assigned before
        /// the form can be hidden.
        /// </summary>
        public MethodInvoker ChangeMenuView;

        private IContainer components;

        // Methods
        public TimeVelocityForm()
        {
            allDisplayData = new List<DisplayBaseData>();
            pointLine = new List<PointF>();
            curProperty = new FSurvey.Controls.MDIChild.PropertyData();
            oriProperty = new FSurvey.Controls.MDIChild.PropertyData();
            InitializeComponent();
            this.plotViewer1.ToolTipMsg += PlotViewer1_ToolTipMsg;
            // Static event subscription; it is removed in TimeVelocityForm_FormClosing.
            iHFlowSys.OnUnitTypeChange += ChangeUnitLabelInfos;
        }
        public TimeVelocityForm(HSurveyLine line) : this()
        {
            CurrentLineChange(line);
        }

        private void PlotViewer1_ToolTipMsg(PointF position)
        {
            try
            {
                int number;
                // The list is replaced before any early return, so every failed check leaves an
                // empty tooltip instead of stale data.
                this.plotViewer1.ToolMsgList = new List<ToolTipData>();
                if (this.surveyLine == null)
                {
                    return;
                }
                if (this.surveyLine.CurHflowInfo == null)
                {
                    return;
                }
                if ((position.X == -1) || (position.Y == -1) || this.pointLine.Count == 0)
                {
                    return;
                }
                ToolTipData item = new ToolTipData();
                // X is truncated to an index and clamped to the last point. With 5 points, X = 7.8
                // gives index 4. Any exception in the handler is swallowed.
                number = (int)position.X;
                if (number > this.pointLine.Count - 1)
                {
                    number = this.pointLine.Count - 1;
                }
                item.Name = Properties.Resources.strFlowRate;
                item.Unit = iHCollector.Functions.UnitSystem.GetUnitName(iHFlowSys.CurUnit.Velocityunit);
                item.Data = Convert.ToSingle(this.pointLine[number].Y).ToString("f2");
                this.plotViewer1.ToolMsgList.Add(item);
            }
            catch
            {
            }
        }
        /// <summary>
        /// 修改当前的测线
        /// </summary>
        public void CurrentLineChange(HSurveyLine line)
        {
            // The previous line's handler is removed first, so only one line drives this form. A
            // null line only detaches; surveyLine keeps the old reference, so dc can still replot
            // it.
            if (this.surveyLine != null)
            {
                this.surveyLine.OnCurHflowInfoChange -= new Action<object>(this.SurveyLine_OnCurHflowInfoChange);
            }
            if (line != null)
            {
                this.surveyLine = line;
                this.surveyLine.OnCurHflowInfoChange += new Action<object>(this.SurveyLine_OnCurHflowInfoChange);
            }
        }

        /// <summary>
        /// 当前流量信息改变事件
        /// 绘图方法
        /// </summary>
        private void SurveyLine_OnCurHflowInfoChange(object sender)
        {
            float f;
            // A sender that is not an HSurveyLine clears the points and returns without redrawing.
            this.surveyLine = sender as HSurveyLine;
            this.pointLine.Clear();
            if (this.surveyLine == null)
            {
                return;
            }
            DisplayLineData depth = new DisplayLineData();
            HResultData hdata = new HResultData();
            int pointCount = 0;
            // The extents are zeroed before new data is set. The values read back after
            // SetDisplayData become the default zoom range.
            this.plotViewer1.MinX = 0f;
            this.plotViewer1.MaxX = 0f;
            this.plotViewer1.MinY = 0f;
            this.plotViewer1.MaxY = 0f;
            // While measuring or after measuring, the count is PingNum of the current result, or 0
            // if there is none. Otherwise there is one point per record.
            if ((FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus == FCollector.Functions.SurveyStatusType.测流中) || (FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus == FCollector.Functions.SurveyStatusType.已测量))
            {
                if (this.surveyLine.CurHflowInfo != null)
                {
                    hdata = this.surveyLine.CurHflowInfo.CurHResultData;
                    pointCount = (hdata).PingNum;
                }
            }
            else
            {
                pointCount = surveyLine.HFlowRecordList.Count;
            }
            f = 0f;
            // X positions put the first point at 0, the last at pointCount and the middle points at i +
            // 0.5. For pointCount = 4 that gives X = 0, 1.5, 2.5, 4. The loop indexes HFlowRecordList,
            // so pointCount must not exceed its count.
            for (int i = 0; i < pointCount; i++)
            {
                // CurAverageVel is converted into the velocity unit selected now, so replotting
                // after a unit change rescales the curve.
                f = (float)iHCollector.DataStruct.iHFlowUnit.ChangeVelocityUnit(this.surveyLine.HFlowRecordList[i].CurHResultData.CurAverageVel, iHCollector.DataStruct.iHFlowSys.CurUnit.Velocityunit);
                if (i == 0)
                {
                    this.pointLine.Add(new PointF(i, f));
                }
                else if (i != (pointCount - 1))
                {
                    this.pointLine.Add(new PointF((float)(i + 0.5), f));
                }
                else
                {
                    this.pointLine.Add(new PointF(i + 1, f));
                }
            }
            depth.PenColor = Color.Blue;
            depth.AddData(this.pointLine.ToArray());
            // Invoke runs the update on the UI thread and blocks until it finishes, so the extents
            // read below already reflect the new data. Before the handle exists, the data is set
            // directly.
            if (this.IsHandleCreated)
            {
                this.Invoke(new System.EventHandler(delegate { this.plotViewer1.SetDisplayData(depth); }));
            }
            else
            {
                this.plotViewer1.SetDisplayData(depth);
            }
            oriProperty.MinX = plotViewer1.MinX;
            oriProperty.MaxX = plotViewer1.MaxX;
            oriProperty.MinY = plotViewer1.MinY;
            oriProperty.MaxY = plotViewer1.MaxY;
        }

        private void TimeVelocityForm_DockStateChanged(object sender, EventArgs e)
        {
            // With HideOnClose set, closing hides the form instead of disposing it, so this path
            // also runs on close.
            if (this.IsHidden)
            {
                this.ChangeMenuView.Invoke();
            }
        }


        private void TimeVelocityForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.surveyLine != null)
            {
                // Detaching here keeps a closed form from replotting when the line changes.
                this.surveyLine.OnCurHflowInfoChange -= new Action<object>(this.SurveyLine_OnCurHflowInfoChange);
            }

            iHFlowSys.OnUnitTypeChange -= ChangeUnitLabelInfos;
        }

        private void ChangeUnitLabelInfos()
        {
            // Unit changes that arrive before the handle exists are ignored. Once it exists, dc
            // replots on the UI thread.
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler(this.dc));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TimeVelocityForm));
            ((ISupportInitialize)this.plotViewer1).BeginInit();
            this.SuspendLayout();
            resources.ApplyResources(this.plotViewer1, "plotViewer1");
            this.plotViewer1.CoordMode = CoordModeType.Virtual;
            this.plotViewer1.Extremum = true;
            this.plotViewer1.HRulerDisplay = HRulerType.BOTH;
            this.plotViewer1.HRulerFormat = "0.0";
            this.plotViewer1.HRulerMarkUnit = "ms";
            this.plotViewer1.HScale = 62f;
            this.plotViewer1.IsToolTip = true;
            this.plotViewer1.MergeViewer = (Bitmap)resources.GetObject("plotViewer1.MergeViewer");
            this.plotViewer1.VRulerDisplay = VRulerType.BOTH;
            this.plotViewer1.VScale = 17.1f;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.HideOnClose = true;
            this.Name = "TimeVelocityForm";
            this.ShowIcon = false;
            this.DockStateChanged += new EventHandler(this.TimeVelocityForm_DockStateChanged);
            this.FormClosing += new FormClosingEventHandler(this.TimeVelocityForm_FormClosing);
            ((ISupportInitialize)this.plotViewer1).EndInit();
            this.ResumeLayout(false);
        }
        /// <summary>
        /// Replots the attached line so the curve and tooltip values use the new unit. Nothing is
        /// replotted if no line is attached.
        /// </summary>
        private void dc(object sender, EventArgs e)
        {
            if (this.surveyLine == null)
            {
                return;
            }
            SurveyLine_OnCurHflowInfoChange(this.surveyLine);
        }

    }
}
