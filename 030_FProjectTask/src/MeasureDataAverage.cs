using FCollector.DataStruct;
using FSurveyLib;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FProjectTask
{
    /// <summary>
    /// Averages a survey line's records in groups of a chosen count (FSurveyLineOperation
    /// .LineDataCaculate), starting again from the original records; AverNum keeps the count (the
    /// project window's "reset" restores the records one for one).
    /// </summary>
    public class MeasureDataAverage : Form
    {
        private readonly FSurveyLine line;
        private NumericUpDown numAverage;
        private Button btnOK;
        private Button btnCancel;

        public MeasureDataAverage(FSurveyLine line)
        {
            this.line = line;
            InitializeComponent();
            numAverage.Minimum = 1;
            numAverage.Maximum = 10000;
            numAverage.Value = Math.Max(1, line.AverNum);
        }

        /// <summary>
        /// Replaces the line's records by averages of count consecutive original records; false
        /// (nothing changed) when the line has no records or count is below 1.
        /// </summary>
        public bool ApplyAverage(int count)
        {
            if (count < 1)
                return false;
            if (line.OriFlowRecordList != null && line.OriFlowRecordList.Count > 0)
            {
                line.iFlowRecordList.Clear();
                line.iFlowRecordList.AddRange(line.OriFlowRecordList);
            }
            if (line.iFlowRecordList.Count == 0)
                return false;
            line.AverNum = count;
            FSurveyLineOperation.LineDataCaculate(line, count);
            return true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!ApplyAverage((int)numAverage.Value))
                return;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            numAverage = new NumericUpDown();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();
            Label lblCount = new Label { AutoSize = true, Location = new Point(16, 19), Text = "Records per average" };
            numAverage.Location = new Point(140, 16);
            numAverage.Size = new Size(80, 21);
            btnOK.Location = new Point(64, 52);
            btnOK.Size = new Size(75, 25);
            btnOK.Text = "OK";
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.Location = new Point(145, 52);
            btnCancel.Size = new Size(75, 25);
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { lblCount, numAverage, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(240, 90);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "MeasureDataAverage";
            Text = "Average";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
