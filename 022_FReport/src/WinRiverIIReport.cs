using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FCollector.DataStruct;
using FReport.Controls;
using FSurveyLib;

namespace FReport
{
    /// <summary>
    /// The discharge record of the loaded survey lines in the classic WinRiver II layout: one row
    /// per line (start bank, start time, top / measured / bottom / left / right / total discharge,
    /// width, area, mean water speed) and a last row with the means. The discharge columns share a
    /// grouped header. FlowSummaryPrintHelper prints this form's labels and rowMergeView2.
    /// </summary>
    public class WinRiverIIReport : Form
    {
        private readonly FSurveyLineManager surveyManager;
        private readonly List<FSurveyLine> lines = new List<FSurveyLine>();
        public RowMergeView rowMergeView2;
        private Label lblTitle;
        private Button btnOK;

        public WinRiverIIReport(FSurveyLineManager surveyManager)
        {
            this.surveyManager = surveyManager;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            lblTitle = new Label();
            rowMergeView2 = new RowMergeView();
            btnOK = new Button();
            lblTitle.AutoSize = true;
            lblTitle.Location = new Point(12, 9);
            lblTitle.Text = "Discharge record";
            rowMergeView2.Location = new Point(12, 32);
            rowMergeView2.Size = new Size(860, 380);
            rowMergeView2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            rowMergeView2.AllowUserToAddRows = false;
            rowMergeView2.ReadOnly = true;
            rowMergeView2.RowHeadersVisible = false;
            rowMergeView2.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            rowMergeView2.ColumnHeadersHeight = 46;
            btnOK.Text = "OK";
            btnOK.Location = new Point(797, 420);
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.DialogResult = DialogResult.OK;
            ClientSize = new Size(884, 455);
            Controls.Add(lblTitle);
            Controls.Add(rowMergeView2);
            Controls.Add(btnOK);
            AcceptButton = btnOK;
            StartPosition = FormStartPosition.CenterParent;
            Text = "WinRiver II";
            string[] columns = { "Line", "Start bank", "Start time", "Top", "Measured", "Bottom", "Left", "Right", "Total", "Width", "Area", "Mean speed" };
            foreach (string column in columns)
            {
                rowMergeView2.Columns.Add(column, column);
            }
            rowMergeView2.AddSpanHeader(3, 6, "Discharge");
        }

        /// <summary>Takes the lines the survey manager holds now.</summary>
        public void ReadSurveyData()
        {
            lines.Clear();
            if (surveyManager != null)
            {
                lines.AddRange(surveyManager.Lines.Where(l => l != null && l.summaryResult.result != null));
            }
        }

        /// <summary>The section settings come with the lines; nothing else is read.</summary>
        public void ReadSectionManager()
        {
        }

        /// <summary>Fills the grid from the lines read last: a row each, then the means.</summary>
        public void Display()
        {
            rowMergeView2.Rows.Clear();
            foreach (FSurveyLine line in lines)
            {
                ResultData r = line.summaryResult.result;
                bool leftStart = line.BackPara.Leftstart == 1;
                rowMergeView2.Rows.Add(line.LineName, leftStart ? "Left" : "Right",
                    new DateTime(1970, 1, 1).AddSeconds(r.StartTime).ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss"),
                    Format(r.QTop), Format(r.QReal), Format(r.QBottom),
                    Format(leftStart ? r.QStart : r.QEnd), Format(leftStart ? r.QEnd : r.QStart),
                    Format(r.QTotal), Format(r.Wide), Format(r.SArea), Format(r.VelMean));
            }
            if (lines.Count > 0)
            {
                Func<Func<ResultData, double>, string> mean = f => Format(lines.Average(l => f(l.summaryResult.result)));
                rowMergeView2.Rows.Add("Mean", "", "", mean(r => r.QTop), mean(r => r.QReal), mean(r => r.QBottom),
                    Format(lines.Average(l => l.BackPara.Leftstart == 1 ? l.summaryResult.result.QStart : l.summaryResult.result.QEnd)),
                    Format(lines.Average(l => l.BackPara.Leftstart == 1 ? l.summaryResult.result.QEnd : l.summaryResult.result.QStart)),
                    mean(r => r.QTotal), mean(r => r.Wide), mean(r => r.SArea), mean(r => r.VelMean));
            }
        }

        /// <summary>Reads the lines again and shows them.</summary>
        public void FormRefresh()
        {
            ReadSurveyData();
            Display();
        }

        /// <summary>Texts stay as set: the resource texts are chosen by the program's culture.</summary>
        public void ChangeViewChine()
        {
        }

        /// <summary>Forgets the lines and empties the grid.</summary>
        public void DataClear()
        {
            lines.Clear();
            rowMergeView2.Rows.Clear();
        }

        private static string Format(double value)
        {
            return double.IsNaN(value) || double.IsInfinity(value) ? "" : value.ToString("0.000");
        }
    }
}
