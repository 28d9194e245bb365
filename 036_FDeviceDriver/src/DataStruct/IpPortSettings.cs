using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using HCollector.FunctionClass;

namespace FDeviceDriver.DataStruct
{
    /// <summary>
    /// 网络地址与端口设置：one address and port per IPAndPortType, kept in IpPortSettings.ini
    /// beside the program ([type] IP=, Port=). The dialog edits and saves them; the driver reads
    /// them (e.g. where PD0 frames are relayed by UDP).
    /// </summary>
    public class IpPortSettings : Form
    {
        private readonly IPAndPortType type;
        private readonly TextBox tbxIP = new TextBox();
        private readonly NumericUpDown nudPort = new NumericUpDown();

        public string IP { get; set; }

        public int Port { get; set; }

        private static INIClass Ini
        {
            // Each access makes a new INIClass, so every read or write goes to the file as it is
            // at that moment.
            get { return new INIClass(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IpPortSettings.ini")); }
        }

        public IpPortSettings(IPAndPortType type)
        {
            this.type = type;
            IP = Ini.IniReadValue(type.ToString(), "IP");
            IPAddress address;
            if (!IPAddress.TryParse(IP, out address))
            {
                IP = "127.0.0.1";
            }
            int port;
            // A missing or non-numeric Port gives 0, because TryParse sets its out value to 0 when
            // it fails.
            int.TryParse(Ini.IniReadValue(type.ToString(), "Port"), out port);
            Port = port;

            Text = type.ToString();
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new System.Drawing.Size(260, 110);
            Label labIP = new Label { Text = "IP", Location = new System.Drawing.Point(12, 15), AutoSize = true };
            Label labPort = new Label { Text = "Port", Location = new System.Drawing.Point(12, 45), AutoSize = true };
            tbxIP.SetBounds(70, 12, 170, 21);
            tbxIP.Text = IP;
            nudPort.SetBounds(70, 42, 170, 21);
            nudPort.Maximum = 65535;
            // Clamping keeps a stored port such as 70000 from making Value throw; it shows as
            // 65535 instead.
            nudPort.Value = Math.Max(0, Math.Min(65535, Port));
            Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK };
            btnOK.SetBounds(165, 75, 75, 23);
            btnOK.Click += btnOK_Click;
            Controls.AddRange(new Control[] { labIP, tbxIP, labPort, nudPort, btnOK });
            AcceptButton = btnOK;
        }

        /// <summary>
        /// Saves the address and port; an address that is no IP address keeps the dialog open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            IPAddress address;
            if (!IPAddress.TryParse(tbxIP.Text.Trim(), out address))
            {
                // Setting None cancels the close that the OK button's DialogResult would otherwise
                // cause.
                DialogResult = DialogResult.None;
                tbxIP.Focus();
                return;
            }
            // The parsed address's own text is saved, not the raw text from the box.
            IP = address.ToString();
            Port = (int)nudPort.Value;
            // One INIClass instance is used for both writes.
            INIClass ini = Ini;
            ini.IniWriteValue(type.ToString(), "IP", IP);
            ini.IniWriteValue(type.ToString(), "Port", Port.ToString());
        }
    }
}
