using System;
using System.Drawing;
using System.Windows.Forms;

namespace FSurvey.Controls.MDIChild
{
    /// <summary>
    /// 水流速矢量设置: the colour and scale of the water velocity vectors.
    /// PropertyForm shows it as an embedded panel and calls btApply_Click when its own Apply is pressed.
    /// </summary>
    public class VelVectorForm : Form
    {
        public delegate void AttributeChangeEventHandler(Color vectorColor, float vectorScale, bool recover);
        public event AttributeChangeEventHandler AttributeChange;

        public Button btOK;
        public Button btApply;
        public Button btCancel;
        private Button btColor;
        private NumericUpDown numScale;
        private CheckBox cbRecovery;
        private Color vectorColor = Color.Black;

        public VelVectorForm()
        {
            btOK = new Button { Text = "OK", Location = new Point(12, 120), Size = new Size(75, 23) };
            btApply = new Button { Text = "Apply", Location = new Point(93, 120), Size = new Size(75, 23) };
            btCancel = new Button { Text = "Cancel", Location = new Point(174, 120), Size = new Size(75, 23) };
            btOK.Click += btOK_Click;
            btApply.Click += btApply_Click;
            btCancel.Click += btCancel_Click;
            btColor = new Button { Text = "Color", BackColor = vectorColor, Location = new Point(12, 12), Size = new Size(100, 23) };
            btColor.Click += (s, e) =>
            {
                using (ColorDialog dlg = new ColorDialog { Color = vectorColor })
                {
                    if (dlg.ShowDialog() == DialogResult.OK) { vectorColor = dlg.Color; btColor.BackColor = vectorColor; }
                }
            };
            numScale = new NumericUpDown { Minimum = 0, Maximum = 1000, DecimalPlaces = 2, Location = new Point(12, 50), Size = new Size(100, 21) };
            numScale.Value = 1;
            Controls.AddRange(new Control[] { btColor, numScale });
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
            AttributeChange?.Invoke(vectorColor, (float)numScale.Value, cbRecovery.Checked);
        }
    }
}
