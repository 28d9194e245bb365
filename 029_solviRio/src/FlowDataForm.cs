/*
 * Draws a survey line's per-record total flow as a green curve in a dockable graph window, and
 * shows the record number and flow in a hover tooltip. The form listens to the line's current-info
 * change event and to the global unit change event. Either event rebuilds the point list, converts
 * each flow to the current unit, passes the points to the plot viewer and saves the viewer's
 * resulting axis ranges. A double click restores those ranges, and FormClosing detaches both
 * handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

using System.Drawing;

using FCollector.Controls;
using FSurvey.Controls.MDIChild;
using iHCollector.DataStruct;

using iHCollector.Controls;
using iHCollector.Functions;

namespace solviRio
{
    public class FlowDataForm : BaseGraphViewer
    {
        /// <summary>
        /// The line whose change event is subscribed; the change handler also replaces it with the
        /// event sender.
        /// </summary>
        HSurveyLine surveyLine;

        /// <summary>
        /// Points from the last rebuild; the tooltip indexes into this list with the hovered X
        /// truncated to an integer.
        /// </summary>
        List<PointF> flowData;

        /// <summary>
        /// oriProperty holds the axis ranges read back from the viewer after the last data load,
        /// for the double-click reset.
        /// </summary>
        PropertyData oriProperty, curProperty;

        /// <summary>
        /// Called when the docked form becomes hidden; the owner assigns it.
        /// </summary>
        public MethodInvoker ChangeMenuView;

        public FlowDataForm()
        {
            InitializeComponent();

            curProperty = new PropertyData();
            flowData = new List<PointF>();
            oriProperty = new PropertyData();

            plotViewer1.ToolTipMsg += PlotViewer1_ToolTipMsg;
            // This subscription is removed in FormClosing.
            iHFlowSys.OnUnitTypeChange += new Action(ChangeUnitLabelInfos);
        }
        public FlowDataForm(HSurveyLine line) : this()
        {
            CurrentLineChange(line);
        }

        /// <summary>
        /// The message list is replaced first, so any early return leaves no tooltip, and a
        /// coordinate of -1 means no point. For example, X = 3.7 gives index 3, whose point is
        /// drawn at x 3.5. An index past the end of flowData throws, and the empty catch discards
        /// it.
        /// </summary>
        private void PlotViewer1_ToolTipMsg(PointF position)
        {
            try
            {
                plotViewer1.ToolMsgList = new List<ToolTipData>();

                if(surveyLine == null)
                {
                    return;
                }

                if (surveyLine.CurHflowInfo == null)
                {
                    return;
                }

                if(position.X == -1f)
                {
                    return;
                }

                if (position.Y == -1f)
                {
                    return;
                }

                ToolTipData e = new ToolTipData();

                ToolTipData data = new ToolTipData();

                int index = (int)position.X;

                e.Name = Properties.Resources.strEnsNmb;
                e.Data = Convert.ToSingle(index).ToString();

                plotViewer1.ToolMsgList.Add(e);

                data.Name = Properties.Resources.strTotalQ;

                data.Data = flowData[index].Y.ToString((Properties.Resources.strToolingMsg1));

                data.Unit = UnitSystem.GetUnitName(iHFlowSys.CurUnit.Flowunit);

                plotViewer1.ToolMsgList.Add(data);

            }
            catch
            {
            }

        }

        /// <summary>
        /// Unsubscribes from the previous line before subscribing to the new one. With a null
        /// argument it returns after unsubscribing, and surveyLine keeps pointing at the old line.
        /// </summary>
        public void CurrentLineChange(HSurveyLine line)
        {
            if (surveyLine != null)
            {
                surveyLine.OnCurHflowInfoChange -= new Action<object>(SurveyLine_OnCurHflowInfoChange);
            }

            if (line == null)
            {
                return;
            }

            surveyLine = line;

            surveyLine.OnCurHflowInfoChange += new Action<object>(SurveyLine_OnCurHflowInfoChange);
        }

        void SurveyLine_OnCurHflowInfoChange(object sender)
        {
            DisplayLineData flow = null;

            // A sender that is not an HSurveyLine sets the field to null and ends the rebuild.
            surveyLine = sender as HSurveyLine;

            if (surveyLine == null)
            {
                return;
            }

            flow = new DisplayLineData();

            flowData.Clear();

            int count = 0;

            // The axis ranges are zeroed before the new data is set, and the values the viewer
            // holds afterwards are saved into oriProperty below.
            plotViewer1.MinX = 0;
            plotViewer1.MaxX = 0;
            plotViewer1.MinY = 0;
            plotViewer1.MaxY = 0;

            // While measuring or paused, the point count comes from the current result's ping
            // number; otherwise it is the size of the record list.
            if (FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus == FCollector.Functions.SurveyStatusType.Measuring
                || FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus == FCollector.Functions.SurveyStatusType.Paused)
            {
                object currentInfo = surveyLine.CurHflowInfo;

                if (currentInfo != null)
                {
                    count = ((HFlowInfo)currentInfo).CurHResultData.PingNum;
                }
            }
            else
            {
                count = surveyLine.HFlowRecordList.Count;
            }

            for (int k = 0; k < count; k++)
            {
                double totalFlow;

                totalFlow = surveyLine.HFlowRecordList[k].CurHResultData.TotalFlow;

                totalFlow = iHFlowUnit.ChangeFlowUnit(totalFlow, iHFlowSys.CurUnit.Flowunit);

                // The first point is placed at x 0, the last at x = count, and the rest at k +
                // 0.5. For count 4 this gives x values 0, 1.5, 2.5 and 4. A single record falls
                // into the k == 0 branch and sits at 0.
                if (k == 0)
                {
                    flowData.Add(new PointF(k, Convert.ToSingle(totalFlow)));
                }
                else if (k == count - 1)
                {
                    flowData.Add(new PointF(k + 1, Convert.ToSingle(totalFlow)));
                }
                else
                {
                    flowData.Add(new PointF(k + 0.5f, Convert.ToSingle(totalFlow)));
                }
            }

            flow.PenColor = Color.Green;

            flow.AddData(flowData.ToArray());

            // Once a window handle exists, the update is marshalled to the UI thread with Invoke;
            // before that, the viewer is set directly.
            if (IsHandleCreated)
            {
                this.Invoke(new EventHandler(
                    delegate(object e, EventArgs i)
                    {
                        this.plotViewer1.SetDisplayData(flow);
                    }));
            }
            else
            {
                plotViewer1.SetDisplayData(flow);
            }

            // Saved so that a double click can return to this full view.
            oriProperty.MinX = plotViewer1.MinX;
            oriProperty.MaxX = plotViewer1.MaxX;
            oriProperty.MinY = plotViewer1.MinY;
            oriProperty.MaxY = plotViewer1.MaxY;
        }

        private void FlowDataForm_DockStateChanged(object sender, EventArgs e)
        {
            if (this.IsHidden)
            {
                ChangeMenuView();
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            plotViewer1.MouseWheelFunc(e);
        }

        /// <summary>
        /// Restores the ranges saved after the last rebuild, then calls the viewer's ruler-mode
        /// refresh.
        /// </summary>
        private void plotViewer1_DoubleClick(object sender, EventArgs e)
        {
            plotViewer1.MinX = oriProperty.MinX;
            plotViewer1.MaxX = oriProperty.MaxX;
            plotViewer1.MaxY = oriProperty.MaxY;
            plotViewer1.MinY = oriProperty.MinY;

            plotViewer1.Group_RulurModeChange();
        }

        /// <summary>
        /// Detaches both handlers added in the constructor and in CurrentLineChange.
        /// </summary>
        private void FlowDataForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (surveyLine != null)
            {
                surveyLine.OnCurHflowInfoChange -= new Action<object>(SurveyLine_OnCurHflowInfoChange);
            }

            iHFlowSys.OnUnitTypeChange -= new Action(ChangeUnitLabelInfos);
        }

        /// <summary>
        /// 改变单位
        /// </summary>
        void ChangeUnitLabelInfos()
        {
            // A unit change rebuilds the whole curve on the UI thread, and only after a handle
            // exists and a line is set.
            if (IsHandleCreated)
            {
                this.Invoke(new EventHandler(
                    delegate(object e, EventArgs i)
                    {
                        if (surveyLine == null)
                        {
                            return;
                        }

                        SurveyLine_OnCurHflowInfoChange(surveyLine);
                    }));
            }
        }

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FlowDataForm));
            this.plotViewer1.BeginInit();
            this.SuspendLayout();
            // 
            // plotViewer1
            // 
            this.plotViewer1.CoordMode = FCollector.Controls.CoordModeType.Origin;
            this.plotViewer1.Extremum = true;
            this.plotViewer1.HRulerDisplay = FCollector.Controls.HRulerType.Top;
            this.plotViewer1.HRulerFormat = "#0";
            resources.ApplyResources(this.plotViewer1, "plotViewer1");
            this.plotViewer1.HScale = 49.6F;
            this.plotViewer1.IsToolTip = true;
            this.plotViewer1.MergeViewer = ((System.Drawing.Bitmap)(resources.GetObject("plotViewer1.MergeViewer")));
            this.plotViewer1.OperationMode = FCollector.Controls.OperationModeType.RectZoom;
            this.plotViewer1.VRulerDisplay = FCollector.Controls.VRulerType.Left;
            this.plotViewer1.VRulerFormat = "#0";
            this.plotViewer1.VScale = 25.7F;
            this.plotViewer1.DoubleClick += new System.EventHandler(this.plotViewer1_DoubleClick);
            // 
            // FlowDataForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.HideOnClose = true;
            this.Name = "FlowDataForm";
            this.ShowIcon = false;
            this.DockStateChanged += new System.EventHandler(this.FlowDataForm_DockStateChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FlowDataForm_FormClosing);
            this.plotViewer1.EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
