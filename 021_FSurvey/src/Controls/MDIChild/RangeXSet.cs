using System;
using System.Drawing;
using System.Windows.Forms;

namespace FSurvey.Controls.MDIChild
{
    /// <summary>
    /// X 轴范围设置: the start and end of the drawn X range, like RangeYSet for the Y range.
    /// PropertyForm shows it as an embedded panel and calls btApply_Click when its own Apply is pressed.
    /// </summary>
    public class RangeXSet : Form
    {
        public delegate void RangeXChangeEventHandler(float start, float end, bool recover);
        public event RangeXChangeEventHandler RangeXChange;

        public Button btOK;
        public Button btApply;
        public Button btCancel;
        private NumericUpDown numStart;
        private NumericUpDown numEnd;
        private CheckBox cbRecovery;
        private float start, end;

        public RangeXSet()
        {
            btOK = new Button { Text = "OK", Location = new Point(12, 120), Size = new Size(75, 23) };
            btApply = new Button { Text = "Apply", Location = new Point(93, 120), Size = new Size(75, 23) };
            btCancel = new Button { Text = "Cancel", Location = new Point(174, 120), Size = new Size(75, 23) };
            btOK.Click += btOK_Click;
            btApply.Click += btApply_Click;
            btCancel.Click += btCancel_Click;
            numStart = new NumericUpDown { Minimum = -20000, Maximum = 20000, DecimalPlaces = 2, Location = new Point(12, 12), Size = new Size(100, 21) };
            numEnd = new NumericUpDown { Minimum = -20000, Maximum = 20000, DecimalPlaces = 2, Location = new Point(12, 50), Size = new Size(100, 21) };
            Controls.AddRange(new Control[] { numStart, numEnd });
            cbRecovery = new CheckBox { Text = "Recovery", Location = new Point(12, 90), AutoSize = true };
            cbRecovery.CheckedChanged += (s, e) => { foreach (Control c in Controls) if (c is NumericUpDown) c.Enabled = !cbRecovery.Checked; };
            Controls.Add(cbRecovery);
            ClientSize = new Size(264, 155);
            Controls.AddRange(new Control[] { btOK, btApply, btCancel });
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            btApply_Click(sender, e);
            this.Hide();
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            this.Hide();
        }

        /// <summary>
        /// 应用，更新视图
        /// </summary>
        public void btApply_Click(object sender, EventArgs e)
        {
            if (!cbRecovery.Checked)
            {
                // An empty or reversed range is refused and the boxes go back to the last accepted one.
                if (numStart.Value >= numEnd.Value)
                {
                    MessageBox.Show(Properties.Resources.strRange);
                    numStart.Value = (decimal)start;
                    numEnd.Value = (decimal)end;
                    return;
                }
                start = (float)numStart.Value;
                end = (float)numEnd.Value;
                RangeXChange?.Invoke(start, end, false);
            }
            else
            {
                RangeXChange?.Invoke(start, end, true);
            }
        }
    }
}
