/*
 * Lets the user pick serial ports and baud rates for a ZDA time-message device and a separate PPS
 * pulse line, open both, and check whether each decoded message arrives soon after a pulse. The
 * combo-box handlers edit a cloned copy of the project's PPS configuration, which is written back
 * and saved when the form closes. Opening runs OpenPpsPort and then OpenPpsDevice. Pulses arrive
 * as Ring pin changes, on the separate port or, when no PPS port is chosen, on the device's own
 * serial port. OnPinChanged stamps _PPSInfo, OnNewPpsInfo compares each message against that stamp
 * and consumes it, and OnDataDispatched echoes raw bytes in ASCII mode.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DeviceDriver;
using DeviceDriver.PPS;
using System.IO.Ports;
using HCollector.DataSturct;
using QUADATIA.CommunicationLibrary;

namespace DeviceConnect
{
    public partial class PPSForm : Form
    {
        /// <summary>
        /// Working copy of the project configuration; the form edits it freely and only assigns it
        /// back to the project in PPSForm_FormClosing.
        /// </summary>
        PPSDeviceConfig _PPSConfig = null;

        /// <summary>
        /// Device driver instance; OpenPpsDevice replaces it with a new one on every open, so
        /// handlers must be removed from the current instance before it is closed.
        /// </summary>
        PPSZDADevice PPSDeviceFlag = null;

        /// <summary>
        /// Holds the most recent pulse, not device data: OnPinChanged sets its Flag and Valid, and
        /// OnNewPpsInfo clears Valid once a message has been paired with it.
        /// </summary>
        PPSInfo _PPSInfo = null;

        /// <summary>
        /// Selects what rtbOutput shows: raw ASCII bytes or per-message interval results.
        /// </summary>
        MessageType _PPSType;
        public PPSForm()
        {
            _PPSInfo = new PPSInfo();
            _PPSType = MessageType.AscII;
            InitializeComponent();

            // Created here so PPSForm_FormClosing and btnClose_Click can query Comm.IsOpen even if
            // the device was never opened.
            PPSDeviceFlag = PPSZDAFactory.CreatePPSDevice(PPSType.QUADATIA_PPS);
            _PPSConfig = (PPSDeviceConfig)HCollector.DataSturct.HiMaxSys.ProjectTask.DevicePPS.Clone();
        }

        private void PPSForm_Load(object sender, EventArgs e)
        {
            string[] names = System.IO.Ports.SerialPort.GetPortNames();

            // Index 0 of each port list is a placeholder entry that the SelectedIndexChanged
            // handlers translate into an empty port name.
            cmbZdaPort.Items.Add(Properties.Resources.B7EAtwu8Fd());
            cmbZdaPort.Items.AddRange(names);
            cmbPpsPort.Items.Add(Properties.Resources.YahoBbgpJ0());
            cmbPpsPort.Items.AddRange(names);

            // Setting SelectedIndex or SelectedItem raises SelectedIndexChanged, which writes the
            // choice back into _PPSConfig; a saved port that no longer exists is therefore
            // replaced by "" through the placeholder.
            if (!cmbZdaPort.Items.Contains(_PPSConfig.ZDAPort))
            {
                cmbZdaPort.SelectedIndex = 0;
            }
            else
            {
                cmbZdaPort.SelectedItem = _PPSConfig.ZDAPort;
            }
            if (!cmbPpsPort.Items.Contains(_PPSConfig.PPSPort))
            {
                cmbPpsPort.SelectedIndex = 0;
            }
            else
            {
                cmbPpsPort.SelectedItem = _PPSConfig.PPSPort;
            }

            // Values are boxed ints, so Items.Contains matches a configured rate by value and the
            // handlers can cast SelectedItem back to int.
            object[] baudRates = new object[]
            {
                4800,
                9600,
                19200,
                38400,
                57600,
                115200
            };
            cmbZdaBaudRate.Items.AddRange(baudRates);
            cmbPpsBaudRate.Items.AddRange(baudRates);

            // A configured rate outside this list selects index 0, so the handler stores 4800 into
            // the configuration.
            if (!cmbZdaBaudRate.Items.Contains(_PPSConfig.ZDABaudRate))
            {
                cmbZdaBaudRate.SelectedIndex = 0;
            }
            else
            {
                cmbZdaBaudRate.SelectedItem = _PPSConfig.ZDABaudRate;
            }
            if (!cmbPpsBaudRate.Items.Contains(_PPSConfig.PPSBaudRate))
            {
                cmbPpsBaudRate.SelectedIndex = 0;
            }
            else
            {
                cmbPpsBaudRate.SelectedItem = _PPSConfig.PPSBaudRate;
            }
        }

        private void PPSForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            //如果PPS设备仍然打开着, 则关闭它
            if (PPSDeviceFlag.Comm.IsOpen)
            {
                //取消订阅
                PPSDeviceFlag.OnData -= new HCollector.FunctionClass.ReceiveEx<PPSZDADriver, PPSZDAProtocol>.DataDispatched(this.OnDataDispatched);
                // Handlers are removed before Close so no late data reaches this form during or
                // after closing.
                PPSDeviceFlag.DataAnalyzer.Msg.GetNewData -= new PPSZDAProtocol.GetNewDataHandle(this.OnNewPpsInfo);
                // The device's inner port only carries the PinChanged subscription when no
                // separate PPS port was chosen, matching the condition used in OpenPpsDevice.
                if (_PPSConfig.PPSPort == "")
                {
                    ((SystemSerialPort)PPSDeviceFlag.Comm)._innerComm.PinChanged -= new SerialPinChangedEventHandler(this.OnPinChanged);
                }
                PPSDeviceFlag.Close();
            }

            if (serialPortPps.IsOpen)
            {
                serialPortPps.Close();
            }

            // Stores the edited copy back on the project and persists it to the current project
            // path, whether or not anything was opened.
            HCollector.DataSturct.HiMaxSys.ProjectTask.DevicePPS = _PPSConfig;

            HCollector.DataSturct.HiMaxSys.ProjectTask.SaveParam(

                HCollector.DataSturct.HiMaxSys.CurrentProjectPath);
        }

        private void cmbZdaPort_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is the placeholder, stored as an empty port name.
            if (this.cmbZdaPort.SelectedIndex != 0)
            {
                _PPSConfig.ZDAPort = (string)this.cmbZdaPort.SelectedItem;
            }
            else
            {
                _PPSConfig.ZDAPort = "";
            }
        }

        private void cmbZdaBaudRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            _PPSConfig.ZDABaudRate = (int)cmbZdaBaudRate.SelectedItem;
        }

        /// <summary>
        /// An empty PPS port means pulses are read from the ZDA device's own serial port instead of
        /// serialPortPps.
        /// </summary>
        private void cmbPpsPort_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cmbPpsPort.SelectedIndex != 0)
            {
                _PPSConfig.PPSPort = (string)this.cmbPpsPort.SelectedItem;
            }
            else
            {
                _PPSConfig.PPSPort = "";
            }
        }

        private void cmbPpsBaudRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            _PPSConfig.PPSBaudRate = (int)cmbPpsBaudRate.SelectedItem;
        }

        /// <summary>
        /// Returns true without opening anything when no separate PPS port is chosen, so
        /// btnOpen_Click can continue to OpenPpsDevice.
        /// </summary>
        private bool OpenPpsPort()
        {
            bool opened = false;
            if (_PPSConfig.PPSPort == "")
            {
                return true;
            }
            try
            {
                serialPortPps.PortName = _PPSConfig.PPSPort;
                serialPortPps.BaudRate = _PPSConfig.PPSBaudRate;
                // serialPortPps.PinChanged is wired to OnPinChanged in the designer, so opening
                // the port starts delivering pulses.
                serialPortPps.Open();
                if (!serialPortPps.IsOpen)
                {
                    MessageBox.Show(Properties.Resources.raFhFq24xY());
                    opened = false;
                }
                else
                {
                    opened = true;
                }
            }
            catch
            {
                MessageBox.Show(Properties.Resources.raFhFq24xY());
                opened = false;
            }
            return opened;
        }

        private bool OpenPpsDevice()
        {
            bool opened = false;
            try
            {
                // A fresh device is built for each open; its setting string is the ZDA port name,
                // a separator from resources, and the baud rate.
                this.PPSDeviceFlag = PPSZDAFactory.CreatePPSDevice(PPSType.QUADATIA_PPS);
                this.PPSDeviceFlag.DeviceSetting = (this._PPSConfig.ZDAPort + Properties.Resources.h2jeYuSwiv + this._PPSConfig.ZDABaudRate);

                opened = this.PPSDeviceFlag.Open();
                if (opened)
                {
                    this.PPSDeviceFlag.OnData += new HCollector.FunctionClass.ReceiveEx<PPSZDADriver, PPSZDAProtocol>.DataDispatched(this.OnDataDispatched);
                    PPSZDAProtocol.GetNewDataHandle GetNewDataHandle = new PPSZDAProtocol.GetNewDataHandle(this.OnNewPpsInfo);
                    PPSDeviceFlag.DataAnalyzer.Msg.GetNewData += GetNewDataHandle;
                    // With no separate PPS port, the Ring line of the device's own serial port is
                    // watched for pulses instead.
                    if (this._PPSConfig.PPSPort == "")
                    {
                        ((SystemSerialPort)this.PPSDeviceFlag.Comm)._innerComm.PinChanged += new SerialPinChangedEventHandler(this.OnPinChanged);
                    }
                    opened = true;
                }
                else
                {
                    MessageBox.Show(Properties.Resources.NixoIookf4());
                    opened = false;
                }
            }
            catch
            {
                MessageBox.Show(Properties.Resources.NixoIookf4());
                opened = false;
            }
            return opened;
        }

        /// <summary>
        /// The PPS port is opened first; if the device then fails, that port is closed again so a
        /// later attempt can reopen it.
        /// </summary>
        private void btnOpen_Click(object sender, EventArgs e)
        {
            bool opened = OpenPpsPort();
            if (!opened)
            {
                return;
            }
            opened = OpenPpsDevice();
            if (opened)
            {
                // Settings are locked while open because the open ports were built from the
                // current configuration.
                cmbPpsBaudRate.Enabled = false;
                cmbZdaBaudRate.Enabled = false;
                cmbPpsPort.Enabled = false;
                btnOpen.Enabled = false;
                cmbZdaPort.Enabled = false;
                btnClose.Enabled = true;
            }
            else
            {
                if (serialPortPps.IsOpen)
                {
                    serialPortPps.Close();
                }
            }
        }

        /// <summary>
        /// Mirrors the open sequence in reverse; the new delegate instances remove the earlier
        /// subscriptions because delegates compare equal by target and method.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            bool portOpen = PPSDeviceFlag.Comm.IsOpen;
            if (portOpen)
            {
                PPSDeviceFlag.OnData -= new HCollector.FunctionClass.ReceiveEx<PPSZDADriver, PPSZDAProtocol>.DataDispatched(this.OnDataDispatched);
                PPSZDAProtocol.GetNewDataHandle GetNewDataHandle = new PPSZDAProtocol.GetNewDataHandle(this.OnNewPpsInfo);
                PPSDeviceFlag.DataAnalyzer.Msg.GetNewData -= GetNewDataHandle;
                if (_PPSConfig.PPSPort == "")
                {
                    ((SystemSerialPort)PPSDeviceFlag.Comm)._innerComm.PinChanged -= new SerialPinChangedEventHandler(this.OnPinChanged);
                }
                PPSDeviceFlag.Close();
            }



            portOpen = serialPortPps.IsOpen;
            if (portOpen)
            {
                serialPortPps.Close();
            }
            // Controls are unlocked even if nothing was open, so this also resets the form state.
            cmbPpsBaudRate.Enabled = true;
            cmbZdaBaudRate.Enabled = true;
            cmbPpsPort.Enabled = true;
            btnOpen.Enabled = true;
            cmbZdaPort.Enabled = true;
            btnClose.Enabled = false;
        }

        /// <summary>
        /// Ignored outside ASCII mode and before the window handle exists, since Invoke needs a
        /// handle to marshal onto the UI thread.
        /// </summary>
        private void OnDataDispatched(PPSZDAProtocol protocol, byte[] buffer)
        {
            PPSInfo Info = protocol;
            byte[] data = buffer;

            if (this._PPSType != MessageType.AscII || !this.IsHandleCreated)
            {
                return;
            }

            // Invoke blocks the calling thread until the UI thread has appended the bytes and
            // moved the caret to the end so the box scrolls.
            this.Invoke((EventHandler)delegate
            {
                this.rtbOutput.AppendText(Encoding.ASCII.GetString(data));

                this.rtbOutput.SelectionStart =

                    this.rtbOutput.TextLength;

                this.rtbOutput.ScrollToCaret();

                if (!Info.Valid)

                {

                    this.lblPpsStatus.Text =

                        Properties.Resources.XIco2iFiiI();

                    this.lblPpsStatus.ForeColor =

                        System.Drawing.Color.Red;

                }
            });
        }

        /// <summary>
        /// Pairs each decoded message with the latest pulse and updates the status label; the
        /// interval text is only written in Result mode.
        /// </summary>
        private void OnNewPpsInfo(PPSInfo newInfo)
        {
            PPSInfo Info = newInfo;
            if (!this.IsHandleCreated)
            {
                return;
            }
            this.Invoke((EventHandler)delegate
            {
                if (this._PPSType == MessageType.Result && _PPSInfo.Valid && Info.Valid)
                {
                    // Both Flags are millisecond tick values: for example a pulse at 1000500 and a
                    // message at 1000620 give 120.
                    int interval = Info.Flag - _PPSInfo.Flag;
                    System.Text.StringBuilder builder = new System.Text.StringBuilder();
                    builder.Append(HCollector.DataSturct.Units.ToDateTime(Info.Time) +

                        Properties.Resources._6nmxGFc9wX +

                        Properties.Resources.apOAFgDelV() +

                        Properties.Resources.St5qzyvp5a);

                    builder.AppendLine(interval.ToString() +

                        Properties.Resources.WKghBAkJ1b());

                    this.rtbOutput.AppendText(builder.ToString());

                    this.rtbOutput.SelectionStart =

                        this.rtbOutput.TextLength;

                    this.rtbOutput.ScrollToCaret();
                }

                // Status logic: a message from 0 to 999 ms after the pulse shows lime, any other
                // gap shows red; no pending pulse and an invalid message each show their own red
                // text.
                if (_PPSInfo.Valid && Info.Valid)

                {

                    int interval = Info.Flag - _PPSInfo.Flag;

                    if (interval >= 0 && interval < 1000)

                    {

                        this.lblPpsStatus.Text =

                            Properties.Resources.fjIAGIPE8n();

                        this.lblPpsStatus.ForeColor =

                            System.Drawing.Color.Lime;

                    }

                    else

                    {

                        this.lblPpsStatus.Text =

                            Properties.Resources.M2jAqMIHt4();

                        this.lblPpsStatus.ForeColor =

                            System.Drawing.Color.Red;

                    }

                }
                else if (!_PPSInfo.Valid)

                {

                    this.lblPpsStatus.Text =

                        Properties.Resources.iIlh5EOwUS();

                    this.lblPpsStatus.ForeColor =

                        System.Drawing.Color.Red;

                }
                else

                {

                    this.lblPpsStatus.Text =

                        Properties.Resources.XIco2iFiiI();

                    this.lblPpsStatus.ForeColor =

                        System.Drawing.Color.Red;

                }

                // Consumes the pulse so each pulse is paired with at most one message; a second
                // message without a new pulse falls into the no-pulse branch.
                _PPSInfo.Valid = false;
            });
        }

        private void OnPinChanged(object sender, SerialPinChangedEventArgs e)
        {
            // Only Ring pin transitions count as PPS pulses; other pin changes are ignored.
            if (e.EventType == SerialPinChange.Ring)
            {

                // Environment.TickCount gives milliseconds since system start, which OnNewPpsInfo
                // subtracts from the message Flag.
                _PPSInfo.Flag = System.Environment.TickCount;

                this._PPSInfo.Valid = true;

            }
        }

        /// <summary>
        /// Both radio buttons raise CheckedChanged on a switch; only the newly checked one acts,
        /// and the output is cleared so the two formats do not mix.
        /// </summary>
        private void rbAscii_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rbAscii.Checked)
            {
                _PPSType = MessageType.AscII;

                rtbOutput.Clear();
            }
        }

        private void rbResult_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rbResult.Checked)
            {
                _PPSType = MessageType.Result;

                rtbOutput.Clear();

            }
        }
    }
}
