/*
 * Shows echo sampling values for the current survey line's flow info in a grid of five columns: a
 * depth, then one value per beam. The grid refreshes whenever the line reports a new flow info.
 * CurrentLineChange moves the event subscription to the new line and refreshes at once. The
 * handler rebuilds depthList, then ClearData resizes the grid rows and SetDisplayData fills them,
 * both marshalled to the UI thread once the window handle exists. A user close hides the form
 * rather than closing it, and hiding it through docking calls ChangeMenuView.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using FCollector.Controls;
using FCollector.DataStruct;
using FCollector.Functions;
using WeifenLuo.WinFormsUI.Docking;
using FSurvey.Properties;

namespace FSurvey.Controls.SamplingDataForm
{
    public partial class VelSamplingForm : BaseGridViewer
    {
        FSurveyLine surveyLine;
        public MethodInvoker ChangeMenuView;
        List<string> depthList;
        string[] headerData = new string[] { Resources.strDepth, Resources.strBeam1, Resources.strBeam2, Resources.strBeam3, Resources.strBeam4 };
        string[] tooltipList = new string[] { Resources.strDepth, Resources.strBeam1, Resources.strBeam2, Resources.strBeam3, Resources.strBeam4 };
        /// <summary>
        /// One width per column, in the same order as headerData.
        /// </summary>
        int[] headerWidth = { 133, 110, 110, 110, 110 };
        int[] headerWidthEnglish = { 133, 110, 110, 110, 110 };
        private IContainer components;

        public void CurrentLineChange(FSurveyLine line)
        {
            if (line == null)
                return;
            // Unsubscribing from the previous line stops its flow info events from still rewriting
            // this grid.
            if (surveyLine != null)
                surveyLine.OnCurIflowInfoChange -= SurveyLine_OnCurIflowInfoChange;
            surveyLine = line;
            surveyLine.OnCurIflowInfoChange += SurveyLine_OnCurIflowInfoChange;
            // Refreshes straight away with the line's present flow info, so the grid does not stay
            // stale until the next change event.
            SurveyLine_OnCurIflowInfoChange(surveyLine, surveyLine.CurIflowInfo);
        }


        private void SurveyLine_OnCurIflowInfoChange(object sender, iFlowInfo flowInfo)
        {
            FSurveyLine tmp;
            ADPInfo adpInfo;
            if (flowInfo == null)
                return;
            tmp = sender as FSurveyLine;
            if (tmp == null)
                return;
            adpInfo = tmp.CurIflowInfo.OriADPData;
            // Depths come from the line's current flow info and the work frequency, while the cell
            // values come from flowInfo; they are indexed together, so both must describe the same
            // sampling count.
            depthList = adpInfo.VerSampling.GetDepthList(adpInfo.FixedLeader.SystemMode.WorkFrequency).ToList();
            // Invoke runs the delegate synchronously on the UI thread, so ClearData finishes
            // before SetDisplayData starts. Before the handle exists, both are called directly.
            if (IsHandleCreated)
                Invoke(new EventHandler(delegate { ClearData(); }));
            else
                ClearData();
            if (IsHandleCreated)
                Invoke(new EventHandler(delegate { SetDisplayData(flowInfo.OriADPData, flowInfo); }));
            else
                SetDisplayData(flowInfo.OriADPData, flowInfo);
        }
        /// <summary>
        /// 清空数据
        /// </summary>
        private void ClearData()
        {
            // Rows are rebuilt only when the count differs. For example, 20 rows and 20 depths
            // keep the existing rows, whose values are then overwritten; 20 rows and 25 depths
            // clear the grid and add 25 empty rows.
            if (dataViewer1.Rows.Count != depthList.Count)
            {
                dataViewer1.Rows.Clear();
                if (depthList.Count > 0)
                    dataViewer1.Rows.Add(depthList.Count);

            }
        }
        /// <summary>
        /// 设置数据
        /// </summary>
        private void SetDisplayData(ADPInfo adp, iFlowInfo obj)
        {
            // The buffer is created once, outside the loop, and its value cells are reset to "0"
            // on each row, so a cell whose value fails FMath.IsValid shows "0".
            string[] str = new string[5] { "0", "0", "0", "0", "0"};


            float temp;

            int i = 0;
            // The index i is used for depthList, EchoSamplingList and the grid rows, so each must
            // hold at least VerSampling.Count entries.
            for (; i < adp.VerSampling.Count; i++)
            {
                str[0] = depthList[i];
                str[1] = str[2] = str[3] = str[4] = "0";
                temp = adp.VerSampling.EchoSamplingList[i].Cell1;
                if (FMath.IsValid(temp))
                    str[1] = temp.ToString("0.00");
                temp = adp.VerSampling.EchoSamplingList[i].Cell2;
                if (FMath.IsValid(temp))
                    str[2] = temp.ToString("0.00");
                temp = adp.VerSampling.EchoSamplingList[i].Cell3;
                if (FMath.IsValid(temp))
                    str[3] = temp.ToString("0.00");
                temp = adp.VerSampling.EchoSamplingList[i].Cell4;
                if (FMath.IsValid(temp))
                    str[4] = temp.ToString("0.00");
                dataViewer1.Rows[i].SetValues(str);
            }

        }

        private void VelSamplingForm_DockStateChanged(object sender, EventArgs e)
        {
            // ChangeMenuView must be assigned before the form can be hidden through docking, since
            // it is invoked without a null check.
            if (IsHidden)
                ChangeMenuView.Invoke();
        }

        private void VelSamplingForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a user close is cancelled, so the form stays available to show again. Hide runs
            // for every close reason.
            if (e.CloseReason == CloseReason.UserClosing)
                e.Cancel = true;
            Hide();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(VelSamplingForm));
            SuspendLayout();
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Name = "VelSamplingForm";
            ShowIcon = false;
            DockStateChanged += new EventHandler(VelSamplingForm_DockStateChanged);
            FormClosing += new FormClosingEventHandler(VelSamplingForm_FormClosing);
            ResumeLayout(false);
        }
    }
}
