using System;
using System.Drawing;
using System.Windows.Forms;
using iHCollector.Controls;

namespace solviRio.SystemSet
{
    /// <summary>
    /// Chooses the first and last ensemble of the line that are used: on OK the line's
    /// startIndex/endIndex (0-based) are set in place.
    /// </summary>
    public class DataRangeSelectForm : Form
    {
        private HSurveyLine line;
        private NumericUpDown numStart = new NumericUpDown();
        private NumericUpDown numEnd = new NumericUpDown();
        private Button btOK = new Button();
        private Button btCancel = new Button();

        public DataRangeSelectForm(HSurveyLine line)
        {
            this.line = line;
            int count = line != null && line.OriHPD0RecordList != null ? line.OriHPD0RecordList.Count : 0;
            this.Text = "DataRangeSelectForm";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ClientSize = new Size(260, 120);
            // With no records both bounds are 0, so the spinners can only show 0. Otherwise they
            // count from 1.
            numStart.Minimum = numEnd.Minimum = count > 0 ? 1 : 0;
            numStart.Maximum = numEnd.Maximum = count;
            // Value is set only after Minimum and Maximum, because NumericUpDown throws for a
            // value outside its range. The stored 0-based start is clamped into the spinner's
            // range.
            numStart.Value = line != null ? Math.Min(Math.Max(line.startIndex + 1, numStart.Minimum), numStart.Maximum) : numStart.Minimum;
            // An endIndex not past startIndex counts as unset, and the end then defaults to the
            // last record. For example, endIndex 9 with 20 records shows 10.
            numEnd.Value = line != null && line.endIndex > line.startIndex ? Math.Min(line.endIndex + 1, count) : count;
            this.Controls.Add(new Label { Text = "Start", Location = new Point(12, 15), AutoSize = true });
            this.Controls.Add(new Label { Text = "End", Location = new Point(12, 45), AutoSize = true });
            numStart.Location = new Point(80, 12);
            numEnd.Location = new Point(80, 42);
            btOK.Text = "OK";
            btOK.Location = new Point(92, 84);
            btOK.Click += new EventHandler(btOK_Click);
            btCancel.Text = "Cancel";
            btCancel.Location = new Point(173, 84);
            btCancel.DialogResult = DialogResult.Cancel;
            this.Controls.AddRange(new Control[] { numStart, numEnd, btOK, btCancel });
            this.AcceptButton = btOK;
            this.CancelButton = btCancel;
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            // A reversed range keeps the dialog open and leaves the line untouched.
            if (numStart.Value > numEnd.Value)
            {
                MessageBox.Show(numStart.Value + " > " + numEnd.Value);
                return;
            }
            if (line != null)
            {
                // This converts back to 0-based, so spinner 1 becomes index 0. With no records
                // both indexes become -1.
                line.startIndex = (int)numStart.Value - 1;
                line.endIndex = (int)numEnd.Value - 1;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
