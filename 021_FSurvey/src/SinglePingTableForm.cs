/*
 * Shows a survey line's current flow info in a grid. CurrentLineChange moves this form's handler
 * from the previous FSurveyLine to the new one and renders that line's current info at once. Later
 * changes reach SurveyLine_OnCurIflowInfoChange, which stores the depth list and passes the data
 * to SetDisplayData on the UI thread. InitDataGrView sets the widths, header and row count, and
 * GetPrintData refreshes before handing out the grid.
 */
using FCollector.Controls;
using FCollector.DataStruct;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace FSurvey
{
    public partial class SinglePingTableForm : BaseGridViewer
    {
        /// <summary>
        /// Survey 当前Survey
        /// </summary>
        FSurveyLine surveyLine;
        /// <summary>
        /// ChangeMenuView
        /// </summary>
        public MethodInvoker ChangeMenuView;
       List<float> depthList;
        string[] headerData;
        /// <summary>
        /// Twenty-five column widths: 50 for the first column, 70 for the second and 80 for the
        /// rest. The English array holds the same values.
        /// </summary>
        int[] headerWidth = new int[] { 50, 70, 80, 80, 80, 80, 80, 80, 80, 80, 80, 80, 80, 80, 80, 80, 80, 80, 80, 80, 80, 80, 80, 80, 80 };
        int[] headerWidthEnglish = new int[] { 50, 70, 80, 80, 80, 80, 80, 80, 80, 80, 80, 80, 80, 80, 80, 80, 80, 80, 80, 80, 80, 80, 80, 80, 80 };
        private System.ComponentModel.IContainer components;

        private void InitDataGrView()
        {
            if (IFlowSys.CurrentLanguage == 0)
            {
                dataViewer1.HeadWidth = headerWidth ;
            }
            else
            {
                dataViewer1.HeadWidth = headerWidthEnglish;
            }

            dataViewer1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.None;
            dataViewer1.GridHeader = headerData;

            int rowCount = 0;
            if (IFlowSys.SendCMD.ToString().Length >= 2)
            {
                // The row count is the first two characters of SendCMD as a number, plus one. For
                // "15…" this gives 16 rows. If SendCMD is shorter than two characters, the grid
                // has no rows.
                rowCount = int.Parse(IFlowSys.SendCMD.ToString().Substring(0, 2)) + 1;
            }

            dataViewer1.RowCount = rowCount;
            dataViewer1.Columns[0].ReadOnly = true;
            dataViewer1.Columns[1].ReadOnly = true;
        }
        /// <summary>
        /// 当FSurveyLine改变时
        /// </summary>
        /// <param name="line"></param>
        public void CurrentLineChange(FSurveyLine line)
        {
            if (line == null)
                return;

            // Unhooking the old line stops its updates from still redrawing this form.
            if (surveyLine != null)
                surveyLine.OnCurIflowInfoChange -= this.SurveyLine_OnCurIflowInfoChange;

            surveyLine = line;

            surveyLine.OnCurIflowInfoChange += this.SurveyLine_OnCurIflowInfoChange;
            // Renders the new line's current info now instead of waiting for its next change.
            this.SurveyLine_OnCurIflowInfoChange(this.surveyLine, surveyLine.CurIflowInfo);

        }

        public void SurveyLine_OnCurIflowInfoChange(object sender, iFlowInfo flowInfo)
        {
            if (flowInfo == null)
                return;

            // Updates are ignored unless the sender is an FSurveyLine, because the depth list is
            // read from the sender rather than from flowInfo.
            if (!(sender is FSurveyLine line))
                return;
            depthList = line.CurIflowInfo.DepthList;



            // The event may be raised off the UI thread, so Invoke runs the update on the
            // control's thread and waits for it.
            if (this.InvokeRequired)
            {
                this.Invoke(new EventHandler((le, ae) =>
                {
                    SetDisplayData(flowInfo.OriADPData, flowInfo);

                }));

            }
            else
            {
                SetDisplayData(flowInfo.OriADPData, flowInfo);

            }

        }

        public override DataGridView GetPrintData()
        {

            // Refreshes first so the printed grid holds current values.
            RefreshData();
            return dataViewer1;
        }
    }
}
