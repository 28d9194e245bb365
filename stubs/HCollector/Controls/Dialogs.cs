// Stand-in for the outside HCollector.Controls dialogs that 043 opens: SetPortForm (serial
// settings beyond port and baud rate) and WireLineForm (antenna height entered by hand, as
// measured with a wire line). Plain WinForms dialogs; OK keeps the edit, Cancel drops it.
using System;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using HCollector.DataSturct;

namespace HCollector.Controls
{
    public partial class SetPortForm : Form
    {
        private readonly ComboBox cmbDataBits = new ComboBox();
        private readonly ComboBox cmbStopBits = new ComboBox();
        private readonly ComboBox cmbParity = new ComboBox();
        private readonly ComboBox cmbHandshake = new ComboBox();
        private readonly CheckBox chkDtr = new CheckBox();
        private readonly CheckBox chkRts = new CheckBox();

        /// <summary>The edited settings; a copy, so the caller's object changes only if it takes it.</summary>
        public PortSettings Settings { get; private set; }

        public SetPortForm(PortSettings settings)
        {
            Settings = (PortSettings)(settings ?? new PortSettings()).Clone();
            Text = "Port";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(260, 230);
            cmbDataBits.Items.AddRange(new object[] { 5, 6, 7, 8 });
            cmbStopBits.Items.AddRange(new object[] { StopBits.One, StopBits.OnePointFive, StopBits.Two });
            cmbParity.Items.AddRange(new object[] { Parity.None, Parity.Odd, Parity.Even, Parity.Mark, Parity.Space });
            cmbHandshake.Items.AddRange(new object[] { Handshake.None, Handshake.XOnXOff, Handshake.RequestToSend, Handshake.RequestToSendXOnXOff });
            cmbDataBits.SelectedItem = Settings.DataBits;
            cmbStopBits.SelectedItem = Settings.StopBits;
            cmbParity.SelectedItem = Settings.Parity;
            cmbHandshake.SelectedItem = Settings.Handshake;
            chkDtr.Checked = Settings.DtrEnable;
            chkRts.Checked = Settings.RtsEnable;
            chkDtr.Text = "DTR";
            chkRts.Text = "RTS";
            int y = 10;
            foreach (Control[] row in new Control[][] {
                new Control[] { new Label { Text = "Data bits" }, cmbDataBits },
                new Control[] { new Label { Text = "Stop bits" }, cmbStopBits },
                new Control[] { new Label { Text = "Parity" }, cmbParity },
                new Control[] { new Label { Text = "Handshake" }, cmbHandshake },
                new Control[] { chkDtr, chkRts } })
            {
                row[0].SetBounds(10, y, 100, 23);
                row[1].SetBounds(120, y, 120, 23);
                if (row[1] is ComboBox) ((ComboBox)row[1]).DropDownStyle = ComboBoxStyle.DropDownList;
                Controls.AddRange(row);
                y += 30;
            }
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            ok.SetBounds(90, y + 10, 75, 23);
            cancel.SetBounds(170, y + 10, 75, 23);
            ok.Click += delegate { Apply(); };
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        private void Apply()
        {
            if (cmbDataBits.SelectedItem != null) Settings.DataBits = (int)cmbDataBits.SelectedItem;
            if (cmbStopBits.SelectedItem != null) Settings.StopBits = (StopBits)cmbStopBits.SelectedItem;
            if (cmbParity.SelectedItem != null) Settings.Parity = (Parity)cmbParity.SelectedItem;
            if (cmbHandshake.SelectedItem != null) Settings.Handshake = (Handshake)cmbHandshake.SelectedItem;
            Settings.DtrEnable = chkDtr.Checked;
            Settings.RtsEnable = chkRts.Checked;
        }
    }

    public partial class WireLineForm : Form
    {
        private readonly NumericUpDown numHeight = new NumericUpDown();

        /// <summary>The antenna height, metres; set from the box when OK is pressed.</summary>
        public double AntennaHeight { get; private set; }

        public WireLineForm(double antennaHeight)
        {
            AntennaHeight = antennaHeight;
            Text = "Wire line";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(260, 80);
            numHeight.DecimalPlaces = 3;
            numHeight.Minimum = -1000;
            numHeight.Maximum = 1000;
            numHeight.Value = (decimal)Math.Max(-1000, Math.Min(1000, antennaHeight));
            Label label = new Label { Text = "Antenna height (m)" };
            label.SetBounds(10, 12, 110, 23);
            numHeight.SetBounds(125, 10, 120, 23);
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            ok.SetBounds(90, 45, 75, 23);
            cancel.SetBounds(170, 45, 75, 23);
            ok.Click += delegate { AntennaHeight = (double)numHeight.Value; };
            Controls.AddRange(new Control[] { label, numHeight, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }
}
