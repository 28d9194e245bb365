/*
 * Holds one height for a tide dialog: the constructor's value is shown to four decimals, Calc can
 * replace it with surface height minus gauge reading, and Apply parses the box and passes the
 * number to SendDarum subscribers.
 */
using System;
using System.Windows.Forms;

namespace QUADATIA.CoordSetCE.ctl
{
    /// <summary>
    /// RTK tide page: the height of the water-gauge zero (the chart datum height used for tide
    /// reduction). It can be typed directly or worked out from an RTK height of the water surface
    /// and the gauge reading at the same moment (zero = surface height - reading). Apply sends the
    /// value through SendDarum.
    /// </summary>
    public class RTKTide : Form
    {
        public delegate void SendDarumEventHandler(double chartDatum);

        public event SendDarumEventHandler SendDarum;

        private TextBox tbZero;
        private TextBox tbSurface;
        private TextBox tbReading;
        private Button btCalc;
        private Button btApply;

        public RTKTide(double chartDatum)
        {
            InitializeComponent();
            tbZero.Text = chartDatum.ToString("0.0000");
        }

        private void InitializeComponent()
        {
            tbZero = new TextBox();
            tbSurface = new TextBox();
            tbReading = new TextBox();
            btCalc = new Button();
            btApply = new Button();
            Label lbSurface = new Label();
            Label lbReading = new Label();
            Label lbZero = new Label();

            lbSurface.Text = "RTK水面高程(m)";
            lbSurface.SetBounds(12, 15, 120, 20);
            tbSurface.SetBounds(140, 12, 100, 21);
            lbReading.Text = "水尺读数(m)";
            lbReading.SetBounds(12, 45, 120, 20);
            tbReading.SetBounds(140, 42, 100, 21);
            btCalc.Text = "计算";
            btCalc.SetBounds(250, 41, 75, 23);
            btCalc.Click += new EventHandler(btCalc_Click);
            lbZero.Text = "测量水尺零点(m)";
            lbZero.SetBounds(12, 80, 120, 20);
            tbZero.SetBounds(140, 77, 100, 21);
            btApply.Text = "应用";
            btApply.SetBounds(250, 76, 75, 23);
            btApply.Click += new EventHandler(btApply_Click);

            Controls.AddRange(new Control[] { lbSurface, tbSurface, lbReading, tbReading, btCalc, lbZero, tbZero, btApply });
            ClientSize = new System.Drawing.Size(340, 115);
            Text = "RTK Tide";
        }

        private void btCalc_Click(object sender, EventArgs e)
        {
            double surface, reading;
            // Both boxes are parsed with the current culture, and a failure in either leaves
            // tbZero unchanged.
            if (!double.TryParse(tbSurface.Text, out surface) || !double.TryParse(tbReading.Text, out reading))
            {
                MessageBox.Show("参数输入错误");
                return;
            }
            // For example, a surface of 12.5 and a reading of 1.25 show 11.2500; nothing is sent
            // until Apply.
            tbZero.Text = (surface - reading).ToString("0.0000");
        }

        private void btApply_Click(object sender, EventArgs e)
        {
            double zero;
            // The box is parsed again here, so hand edits made after Calc are what gets sent.
            if (!double.TryParse(tbZero.Text, out zero))
            {
                MessageBox.Show("参数输入错误");
                return;
            }
            // With no subscriber, Apply does nothing.
            if (SendDarum != null)
                SendDarum(zero);
        }
    }
}
