using FCollector.DataStruct;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace FSurvey.Controls
{
    /// <summary>
    /// Cuts a survey line down to a range of its pings (1-based, both ends included): the line's
    /// records become that range of its original records, recomputed, and the line is marked as a
    /// subsection (the project window's "reset" restores the whole line).
    /// </summary>
    public class DataSegment : Form
    {
        private readonly FSurveyLine line;
        private NumericUpDown numStart;
        private NumericUpDown numEnd;
        private Button btnOK;
        private Button btnCancel;

        public DataSegment(FSurveyLine line)
        {
            this.line = line;
            InitializeComponent();
            int count = SourceRecords().Count;
            numStart.Minimum = numEnd.Minimum = 1;
            // Math.Max keeps Maximum at or above Minimum when the line has no records.
            numStart.Maximum = numEnd.Maximum = Math.Max(1, count);
            // A stored 0 or out-of-range ping is clamped into 1..count. For example, 0 with 50
            // pings shows 1.
            numStart.Value = Math.Max(1, Math.Min(count, line.DS_PingMinNum));
            // A DS_PingMaxNum of 0 or less means no segment yet, so the end defaults to the last
            // ping.
            numEnd.Value = Math.Max(1, Math.Min(count, line.DS_PingMaxNum > 0 ? line.DS_PingMaxNum : count));
        }

        // The whole line's records: the original ones when they are kept, else the working list.
        private List<iFlowInfo> SourceRecords()
        {
            // Reading the kept originals means a later cut is measured against the whole line, not
            // the previous segment.
            return line.OriFlowRecordList != null && line.OriFlowRecordList.Count > 0 ? line.OriFlowRecordList : line.iFlowRecordList;
        }

        /// <summary>
        /// Keeps pings first..last of the line; false (and nothing changed) for an empty or reversed range.
        /// </summary>
        public bool ApplySegment(int first, int last)
        {
            List<iFlowInfo> source = SourceRecords();
            // An empty source always fails here, which keeps the last-record lookup below from
            // indexing -1.
            if (first < 1 || last > source.Count || first > last)
                return false;
            // GetRange copies the range out before Clear. This matters because the source can be
            // iFlowRecordList itself.
            List<iFlowInfo> segment = source.GetRange(first - 1, last - first + 1);
            line.iFlowRecordList.Clear();
            line.iFlowRecordList.AddRange(segment);
            // Each kept record is recomputed with its new 0-based position.
            for (int i = 0; i < line.iFlowRecordList.Count; i++)
                line.iFlowRecordList[i].GetIFlowData(i, 0, 0);
            line.DS_PingMinNum = first;
            line.DS_PingMaxNum = last;
            IFlowSys.DS_PingMinNum = first;
            IFlowSys.DS_PingMaxNum = last;
            line.IsSubsection = true;
            // The range check guarantees at least one record, so this index is valid.
            line.CurIflowInfo = line.iFlowRecordList[line.iFlowRecordList.Count - 1];
            line.UpdateSummaryResult(line.CurIflowInfo, false);
            return true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!ApplySegment((int)numStart.Value, (int)numEnd.Value))
            {
                MessageBox.Show("The end ping must not come before the start ping.");
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            numStart = new NumericUpDown();
            numEnd = new NumericUpDown();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();
            Label lblStart = new Label { AutoSize = true, Location = new Point(16, 19), Text = "Start ping" };
            Label lblEnd = new Label { AutoSize = true, Location = new Point(16, 51), Text = "End ping" };
            numStart.Location = new Point(120, 16);
            numEnd.Location = new Point(120, 48);
            numStart.Size = numEnd.Size = new Size(100, 21);
            btnOK.Location = new Point(64, 84);
            btnOK.Size = new Size(75, 25);
            btnOK.Text = "OK";
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.Location = new Point(145, 84);
            btnCancel.Size = new Size(75, 25);
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { lblStart, lblEnd, numStart, numEnd, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(240, 122);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DataSegment";
            Text = "Data segment";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
