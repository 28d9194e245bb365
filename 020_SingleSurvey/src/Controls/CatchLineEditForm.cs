using System;
using System.Windows.Forms;
using SurveyLib;

namespace SingleSurvey.Controls
{
    /// <summary>
    /// 捕获测线的编辑信息: 显示所属基线与线号，可改线宽，确定后写回捕获的线
    /// </summary>
    public class CatchLineEditForm : Form
    {
        private readonly Line line;
        private readonly NumericUpDown numericLineWidth = new NumericUpDown();
        private readonly Button buttonOK = new Button();
        private readonly Button buttonCancel = new Button();

        public CatchLineEditForm(BaseLine baseLine, Line catchLine)
        {
            line = catchLine;
            Text = baseLine.lineName + " - " + catchLine.ToString();
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new System.Drawing.Size(240, 80);

            Label label = new Label();
            label.Text = "线宽";
            label.SetBounds(12, 14, 60, 20);
            numericLineWidth.SetBounds(80, 12, 148, 20);
            // Minimum and Maximum come before Value, because a Value outside the range throws.
            numericLineWidth.Minimum = 1;
            numericLineWidth.Maximum = 100;
            // Clamped into 1..100 for the same reason: a width of 0 shows as 1, and 250 as 100.
            numericLineWidth.Value = Math.Max(1, Math.Min(100, catchLine.LineWidth));
            buttonOK.Text = "确定";
            buttonOK.SetBounds(72, 46, 75, 23);
            buttonOK.DialogResult = DialogResult.OK;
            // Click runs before the dialog closes with OK. Cancel leaves the line untouched.
            buttonOK.Click += new EventHandler(buttonOK_Click);
            buttonCancel.Text = "取消";
            buttonCancel.SetBounds(153, 46, 75, 23);
            buttonCancel.DialogResult = DialogResult.Cancel;
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            Controls.AddRange(new Control[] { label, numericLineWidth, buttonOK, buttonCancel });
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Writes straight into the caller's Line object. The value is always within 1..100.
            line.LineWidth = (int)numericLineWidth.Value;
        }
    }
}
