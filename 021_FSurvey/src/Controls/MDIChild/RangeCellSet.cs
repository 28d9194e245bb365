using System;
using System.Drawing;
using System.Windows.Forms;

namespace FSurvey.Controls.MDIChild
{
    /// <summary>
    /// 分层流速设置: the cell count and the first and last layer of the stratified velocity.
    /// PropertyForm shows it as an embedded panel and calls btApply_Click when its own Apply is pressed.
    /// </summary>
    public class RangeCellSet : Form
    {
        public delegate void AttributeChangeEventHandler(int cellNum, int startLy, int endLy, bool recover);
        public event AttributeChangeEventHandler AttributeChange;

        public Button btOK;
        public Button btApply;
        public Button btCancel;
        private NumericUpDown numCellNum;
        private NumericUpDown numStartLy;
        private NumericUpDown numEndLy;
        private CheckBox cbRecovery;

        public RangeCellSet()
        {
            btOK = new Button { Text = "OK", Location = new Point(12, 120), Size = new Size(75, 23) };
            btApply = new Button { Text = "Apply", Location = new Point(93, 120), Size = new Size(75, 23) };
            btCancel = new Button { Text = "Cancel", Location = new Point(174, 120), Size = new Size(75, 23) };
            btOK.Click += btOK_Click;
            btApply.Click += btApply_Click;
            btCancel.Click += btCancel_Click;
            numCellNum = new NumericUpDown { Minimum = 1, Maximum = 1000, DecimalPlaces = 0, Location = new Point(12, 12), Size = new Size(100, 21) };
            numStartLy = new NumericUpDown { Minimum = 0, Maximum = 1000, DecimalPlaces = 0, Location = new Point(12, 39), Size = new Size(100, 21) };
            numEndLy = new NumericUpDown { Minimum = 0, Maximum = 1000, DecimalPlaces = 0, Location = new Point(12, 66), Size = new Size(100, 21) };
            Controls.AddRange(new Control[] { numCellNum, numStartLy, numEndLy });
            cbRecovery = new CheckBox { Text = "Recovery", Location = new Point(130, 12), AutoSize = true };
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
            // The first layer must lie above the last one.
            if (!cbRecovery.Checked && numStartLy.Value > numEndLy.Value)
            {
                MessageBox.Show(Properties.Resources.strRange);
                return;
            }
            AttributeChange?.Invoke((int)numCellNum.Value, (int)numStartLy.Value, (int)numEndLy.Value, cbRecovery.Checked);
        }
    }
}
