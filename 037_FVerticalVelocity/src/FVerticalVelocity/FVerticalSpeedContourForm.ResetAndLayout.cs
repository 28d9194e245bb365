/*
 * Resets and redraws a vertical-speed view built from three parts: plotViewer1, the velocity plot
 * pvVel, and panFlow, whose background shows a flow bitmap rendered from flowCellInfo.
 * ResetFormToInitState swaps the survey line being observed, clears the shared lists and redraws
 * everything empty, switching to the UI thread when needed. GetFlowData and GetVelData each add
 * one entry per vertical to flowCellInfo and velDisplayData. RefreshLayoutView later renders those
 * lists, so the entries must be added before it runs. MouseMsg turns a zero-based index into the
 * survey line's one-based current vertical.
 */
using FCollector.Controls;
using FCollector.DataStruct;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using NPOI.SS.Formula.Functions;
using NPOI.HSSF.Record;
using NPOI.SS.UserModel;


namespace FVerticalVelocity {
    public partial class FVerticalSpeedContourForm : BaseGraphViewer {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ResetFormToInitState(FSurveyLine line)
        {
            if (line != null)
            {
                // The old line is unsubscribed before it is replaced, so its data-change events
                // stop reaching this form; a clone of it is kept in oldline.
                if (surveyLine != null)
                {
                    surveyLine.OnVerticalDataChange -= SurveyLine_OnCurDataChange;
                    oldline = (FSurveyLine)surveyLine.Clone();
                }
                surveyLine = line;
                surveyLine.OnVerticalDataChange += SurveyLine_OnCurDataChange;
            }
            // The lists are cleared even when line is null, so a null argument empties the view
            // but keeps the current line and its subscription.
            allDisplayData.Clear();
            histogramData.Clear();
            surfaceDepth.Clear();
            bottomDepth.Clear();
            riverBtmDepth.Clear();
            velDisplayData.Clear();
            flowCellInfo.Clear();
            if (plotViewer1.ToolMsgList != null)
                plotViewer1.ToolMsgList.Clear();
            depthList = null;
            plotViewer1.MaxViewX = 6.82f;
            plotViewer1.IsDrawWarn = false;
            plotViewer1.MaxViewY = 100f;
            plotViewer1.Size = new Size(116, 141);
            plotViewer1.MinViewY = 16.6f;
            plotViewer1.FixView = true;
            var dataArray = new DisplayBaseData[0];
            plotViewer1.AutoView = false;
            plotViewer1.SetData(dataArray);
            plotViewer1.FixView = false;
            plotViewer1.Invalidate();
            Bitmap bitmap = null;
            // Off the UI thread the control updates run through the synchronous Invoke. The lambda
            // writes the captured bitmap, so its value can be read once Invoke returns.
            if (this.InvokeRequired)
            {
                this.Invoke(new EventHandler((s, e) => {
                    pvVel.SetData(velDisplayData.ToArray());
                    pvVel.Invalidate();
                    plotViewer1.SetData(dataArray);
                    bitmap = (Bitmap)plotViewer1.GetFlowPlane(flowCellInfo.ToArray(), this.panFlow.Width);
                }));
            }
            else
            {
                pvVel.SetData(velDisplayData.ToArray());
                pvVel.Invalidate();
                plotViewer1.SetData(dataArray);
                bitmap = (Bitmap)plotViewer1.GetFlowPlane(flowCellInfo.ToArray(), this.panFlow.Width);
            }
            // A null bitmap leaves panFlow's existing background image in place.
            if (bitmap != null)
            {
                Action applyImage = () => {
                    panFlow.BackgroundImageLayout = ImageLayout.Stretch;
                    panFlow.BackgroundImage = bitmap;
                };
                if (this.InvokeRequired)
                    this.Invoke(applyImage);
                else
                    applyImage();
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetFlowData(int pingNum, VerticalData data, ref float QTotal) {
            var cellInfo = new CellInfo();
            cellInfo.FlowData = data.FlowData;
            cellInfo.CurVerNum = pingNum;
            cellInfo.Progress = panFlow.Width / 4;
            cellInfo.Size = new SizeF(1, panFlow.Width / +2);
            this.flowCellInfo.Add(cellInfo);
            QTotal += data.FlowData;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetVelData(int pingNum, VerticalData data) {
            // Builds a vertical bar at x = pingNum + 0.5, so it sits in the middle of its slot.
            // The bar runs from zero to the velocity, converted to the current velocity unit.
            var pList = new List<PointF>();
            pList.Add(new PointF(pingNum + 0.5f, 0));
            float xdata = data.Velocity;
            // NaN is left unconverted and kept out of Math.Max, so a missing velocity does not
            // change the axis maximum.
            if (!float.IsNaN(xdata)) {
                xdata = (float)CMGetDisplayValue(
                    xdata, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.VelUnit);
                // MaxValueY only ever grows here, keeping the tallest converted velocity seen so
                // far.
                pvVel.MaxValueY = Math.Max(pvVel.MaxValueY, xdata);
            }
            pList.Add(new PointF(pingNum + 0.5f, xdata));
            var p = new DisplayLineData();
            p.Name = FWords.ChenXiang;
            p.PenLine = 5;
            p.PenColor = plotViewer1.ForeColor;
            p.SetData(pList.ToArray());
            velDisplayData.Add(p);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RefreshLayoutView() {
            Bitmap bitmap;
            plotViewer1.Refresh();
            pvVel.Refresh();
            bitmap = (Bitmap)plotViewer1.GetFlowPlane(flowCellInfo.ToArray(), panFlow.Width);
            if (bitmap != null) {
                panFlow.BackgroundImageLayout = ImageLayout.Stretch;
                panFlow.BackgroundImage = bitmap;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FVerticalSpeedContourForm_DockStateChanged(object sender, EventArgs e) {
          // ChangeMenuView is raised only when the form is not floating. The null-conditional
          // skips the call when the event has no subscribers.
          if (DockState != DockState.Float)
                this.ChangeMenuView?.Invoke();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MouseMsg(int index) {
            // The index is zero-based and CurVerNum is one-based, so index 2 selects vertical 3.
            // An index out of range, or no survey line, is ignored. Choosing the vertical that is
            // already current returns early without a refresh.
            if (this.surveyLine != null && index >= 0 && index < this.surveyLine.VerticalDataList.Count) {
                if (index == this.surveyLine.CurVerNum - 1)
                {
                    return;
                }

                reload = false;
                this.surveyLine.CurVerNum = index + 1;
                this.surveyLine.RefreshCurDate();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FVerticalSpeedContourForm_Shown(object sender, EventArgs e) => 
            plotViewer1.Refresh();
    }
}
