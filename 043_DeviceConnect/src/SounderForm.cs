/*
 * Lets the user choose a serial port, baud rate and sounder model, open a live link to the
 * sounder, watch the raw bytes and parsed depths, and save the edited settings when the form
 * closes. All edits go into _config, a clone of the project's sounder device: the combo box
 * handlers write into it, the open button passes it to DeviceManager.OpenQuadatiaSounder, and
 * FormClosing copies a clone back to the project and saves it. Incoming data arrives through the
 * sounder's OnData event, and Comm_OnDataReceive uses Invoke to run all display work on the form's
 * UI thread. The mark-order text box shows either a hex or an ASCII form of the order string, with
 * per-model defaults taken from _magicDic.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;
using DeviceConnect.Properties;
using DeviceDriver;
using DeviceDriver.SounderDriver;
using HCollector.Controls;
using HCollector.DataSturct;
using HCollector.FunctionClass;

namespace DeviceConnect
{
    public partial class SounderForm : Form
    {
        private Label label_Fn;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label10;
        private ComboBox comboBox_DeviceType;
        private ComboBox comboBox_Baudrate;
        private ComboBox comboBox_PortName;
        private TextBox textBox_NUM;
        private CheckBox cbHexOrder;
        private Panel p1;
        private RichTextBox richTextBox2;
        private CheckBox cbioformat;
        private RichTextBox richTextBox1;
        private Button btnStop;
        private Button btnOpen;
        private Button btnMore;
        private Button btnTest;
        private Button button1;
        private ToolTip toolTip1;

        /// <summary>
        /// The placeholder sounder gives the stop button and FormClosing a real object to
        /// unsubscribe from and Close even if no port is ever opened. _config is a clone, so
        /// nothing reaches the project until FormClosing copies it back.
        /// </summary>
        public SounderForm()
        {
            InitializeComponent();

            _sounder = QuadatiaSounderFactory.CreateQuadatiaSounder(SounderMessageType.SIMPLIFICATION);
            _config = (SounderDevice)HiMaxSys.ProjectTask.DeviceSounder.Clone();
            _txtCommMsgType = MessageType.AscII;
        }

        /// <summary>
        /// Display names of the sounder models. Index i here must match index i of _magicValues and
        /// of the tps array in FillDeviceTypes, because FillDeviceTypes pairs them by position.
        /// </summary>
        private string[] _magicOrder = new string[] { 
                Resources.BSE, 
                Resources.GYL93, 
                Resources.HD216_10, 
                Resources.HD216_06, 
                Resources.HD216_03, 
                Resources.G4_Series ,
                Resources.MPG,
                Resources.A131,
                Resources.HT7120,
                Resources.ARD,
                Resources.STATE,
                Resources.USER_DEFINED_SOUNDER
            };
        /// <summary>
        /// Default mark-order strings, one per entry of _magicOrder. The code treats each as the
        /// hex form: it is shown as is when cbHexOrder is checked and is passed through HexToAscii
        /// otherwise. The last two models have no default.
        /// </summary>
        private string[] _magicValues = new string[]
            {
                "BSE30",
                "GYL93",
                "HD216-10",
                "HD216-10",
                "HD216-10",
                "G-4", 
                "MPG",
                "DF-414",
                "HT7120",
                "Sam Doe",
                "",
                ""
            };
        /// <summary>
        /// Maps a display name to its default mark order. FillDeviceTypes fills it with Add, so the
        /// names in _magicOrder must be distinct, because Add throws on a repeated key.
        /// </summary>
        private Dictionary<string, string> _magicDic = new Dictionary<string, string>();


        private SounderDevice _config = null;
        private QuadatiaSounder _sounder = null;
        /// <summary>
        /// Chooses how raw received bytes are written to richTextBox1, and only affects data that
        /// arrives after it changes.
        /// </summary>
        private MessageType _txtCommMsgType = MessageType.AscII;

        /// <summary>
        /// The port list is filled first so the saved port can be matched. If the saved port is no
        /// longer present, index 0, the "none" placeholder, is selected, and its handler clears
        /// _config.PortName. FillDeviceTypes runs last because selecting a model rebuilds the baud
        /// list.
        /// </summary>
        private void SounderForm_Load(object sender, EventArgs e)
        {
            FillPortNames();
            FillBaudRates();
            FillDeviceTypes();

            if (comboBox_PortName.Items.Contains(HiMaxSys.ProjectTask.DeviceSounder.PortName))
            {
                comboBox_PortName.SelectedItem = HiMaxSys.ProjectTask.DeviceSounder.PortName;
            }
            else
            {
                comboBox_PortName.SelectedIndex = 0;
            }

            comboBox_Baudrate.SelectedItem = HiMaxSys.ProjectTask.DeviceSounder.BaudRate;
            btnOpen.Enabled = true;
            btnStop.Enabled = false;
        }

        /// <summary>
        /// Index 0 is the PORT_NONE placeholder added by FillPortNames. It is stored as an empty
        /// string, which sp_Open_button_ON_Click rejects before it tries to open a port.
        /// </summary>
        private void comboBox_PortName_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBox_PortName.SelectedIndex != 0)
            {
                _config.PortName = (string)comboBox_PortName.SelectedItem;
            }
            else
            {
                _config.PortName = "";
            }
        }

        /// <summary>
        /// The baud list holds boxed ints, so this unboxing cast matches what FillBaudRates and the
        /// device-type handler add.
        /// </summary>
        private void comboBox_Baudrate_SelectedIndexChanged(object sender, EventArgs e)
        {
            _config.BaudRate = (int)comboBox_Baudrate.SelectedItem;
        }


        /// <summary>
        /// The placeholder goes first so that index 0 always means "no port", and real names follow
        /// in the order GetPortNames returns them. BeginUpdate and EndUpdate stop the list from
        /// redrawing while it is refilled.
        /// </summary>
        private void FillPortNames()
        {
            string[] portNames = SerialPort.GetPortNames();
            comboBox_PortName.BeginUpdate();

            comboBox_PortName.Items.Clear();
            comboBox_PortName.Items.Add(Resources.PORT_NONE);
            foreach (string portName in portNames)
            {
                comboBox_PortName.Items.Add(portName);
            }

            comboBox_PortName.EndUpdate();
        }

        /// <summary>
        /// Builds the baud list from the saved model type. A user-defined sounder gets 256000 in
        /// place of 4800. comboBox_DeviceType_SelectedIndexChanged rebuilds the same list later,
        /// keyed by the selected index instead.
        /// </summary>
        private void FillBaudRates()
        {
            comboBox_Baudrate.BeginUpdate();
            comboBox_Baudrate.Items.Clear();
            if (_config.DeviceType == SounderMessageType.USER_DEFINED_SOUNDER)
            {
                comboBox_Baudrate.Items.Add(9600);
                comboBox_Baudrate.Items.Add(19200);
                comboBox_Baudrate.Items.Add(38400);
                comboBox_Baudrate.Items.Add(57600);
                comboBox_Baudrate.Items.Add(115200);
                comboBox_Baudrate.Items.Add(256000);
            }
            else
            {
                comboBox_Baudrate.Items.Add(4800);
                comboBox_Baudrate.Items.Add(9600);
                comboBox_Baudrate.Items.Add(19200);
                comboBox_Baudrate.Items.Add(38400);
                comboBox_Baudrate.Items.Add(57600);
                comboBox_Baudrate.Items.Add(115200);
            }
            comboBox_Baudrate.EndUpdate();
        }

        /// <summary>
        /// Unlocks the settings controls and closes the link. The handler is removed before Close
        /// so that no more received data reaches the form. btnTest_Click also calls this to free
        /// the port.
        /// </summary>
        private void sp_Open_OFF_Click(object sender, EventArgs e)
        {
            comboBox_Baudrate.Enabled = true;
            comboBox_PortName.Enabled = true;
            comboBox_DeviceType.Enabled = true;
            btnOpen.Enabled = true;
            btnStop.Enabled = false;
            btnMore.Enabled = true;

            _sounder.OnData -= Comm_OnDataReceive;
            _sounder.Close();
        }

        /// <summary>
        /// An empty PortName means the "none" entry is selected. If the port fails to open, the
        /// method returns and leaves the controls unlocked so the user can change settings. After a
        /// successful open, the settings controls are locked so _config cannot change while the
        /// link is live.
        /// </summary>
        private void sp_Open_button_ON_Click(object sender, EventArgs e)
        {
            if (_config.PortName == "")
            {
                MessageBox.Show(Resources.OPEN_PORT_FAILED, Resources.PROMPT, MessageBoxButtons.OK);
                return;
            }

            _sounder = DeviceManager.OpenQuadatiaSounder(_config);

            if (!_sounder.Comm.IsOpen)
            {
                return;
            }

            _sounder.OnData += Comm_OnDataReceive;

            comboBox_Baudrate.Enabled = false;
            comboBox_PortName.Enabled = false;
            comboBox_DeviceType.Enabled = false;
            btnOpen.Enabled = false;
            btnStop.Enabled = true;
            btnMore.Enabled = false;
        }

        /// <summary>
        /// Converts the text box between its hex and ASCII forms. If the conversion throws, for
        /// example when the typed text is not valid hex, the user's text is replaced by the
        /// selected model's default from _magicDic, shown in the format the box now uses.
        /// </summary>
        private void cbHexOrder_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (cbHexOrder.Checked)
                {
                    textBox_NUM.Text = AsciiToHex(textBox_NUM.Text);
                }
                else
                {
                    textBox_NUM.Text = HexToAscii(textBox_NUM.Text);
                }
            }
            catch
            {
                if (cbHexOrder.Checked)
                {
                    textBox_NUM.Text = _magicDic[comboBox_DeviceType.SelectedItem.ToString()];
                }
                else
                {
                    textBox_NUM.Text = HexToAscii(_magicDic[comboBox_DeviceType.SelectedItem.ToString()]);
                }
            }
        }

        /// <summary>
        /// Sets only the display format for raw bytes; parsing of the data is not affected.
        /// </summary>
        private void cbioformat_CheckedChanged(object sender, EventArgs e)
        {
            if (cbioformat.Checked)
            {
                _txtCommMsgType = MessageType.Hex;
            }
            else
            {
                _txtCommMsgType = MessageType.AscII;
            }
        }

        /// <summary>
        /// Pairs each model enum value with its display name and fills _magicDic in the same loop.
        /// The loop must finish before SelectedIndex is set, because setting it fires the selection
        /// handler, which reads _magicDic. The lookups there use SelectedItem.ToString(), so they
        /// work only if that returns the name passed here. If the saved type is not in the list,
        /// FindIndex returns -1 and the first model is selected.
        /// </summary>
        private void FillDeviceTypes()
        {
            comboBox_DeviceType.BeginUpdate();
            comboBox_DeviceType.Items.Clear();

            DeviceTypeIndex[] tps = new DeviceTypeIndex[12];
            tps[0] = new DeviceTypeIndex(SounderMessageType.BSE, _magicOrder[0]);
            tps[1] = new DeviceTypeIndex(SounderMessageType.GYL93, _magicOrder[1]);
            tps[2] = new DeviceTypeIndex(SounderMessageType.HD216_10, _magicOrder[2]);
            tps[3] = new DeviceTypeIndex(SounderMessageType.HD216_06, _magicOrder[3]);
            tps[4] = new DeviceTypeIndex(SounderMessageType.HD216_03, _magicOrder[4]);
            tps[5] = new DeviceTypeIndex(SounderMessageType.AUTO_TP7902, _magicOrder[5]);
            tps[6] = new DeviceTypeIndex(SounderMessageType.MPG, _magicOrder[6]);
            tps[7] = new DeviceTypeIndex(SounderMessageType.A131, _magicOrder[7]);
            tps[8] = new DeviceTypeIndex(SounderMessageType.HT7120, _magicOrder[8]);
            tps[9] = new DeviceTypeIndex(SounderMessageType.ARD, _magicOrder[9]);
            tps[10] = new DeviceTypeIndex(SounderMessageType.STATE, _magicOrder[10]);
            tps[11] = new DeviceTypeIndex(SounderMessageType.USER_DEFINED_SOUNDER, _magicOrder[11]);

            for (int i = 0; i < tps.Length; i++)
            {
                comboBox_DeviceType.Items.Add(tps[i]);
                _magicDic.Add(_magicOrder[i], _magicValues[i]);
            }
            comboBox_DeviceType.EndUpdate();

            int tmpIndex = Array.FindIndex(tps, tp => (SounderMessageType)tp.Obj == HiMaxSys.ProjectTask.DeviceSounder.DeviceType);

            comboBox_DeviceType.SelectedIndex = -1 != tmpIndex ? tmpIndex : 0;
        }

        /// <summary>
        /// Only the last entry, the user-defined model, enables the advanced-parameter button. The
        /// baud list is rebuilt and the saved rate reselected each time the selection changes. When
        /// the chosen model differs from the saved one, the mark order resets to that model's
        /// default; when it matches, the saved MarkOrder is kept. Any exception falls back to the
        /// default, or to an empty box when the index is past the dictionary.
        /// </summary>
        private void comboBox_DeviceType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                btnMore.Enabled = comboBox_DeviceType.SelectedIndex == comboBox_DeviceType.Items.Count - 1;

                comboBox_Baudrate.BeginUpdate();
                comboBox_Baudrate.Items.Clear();
                // The last entry of _magicOrder is the user-defined model, which gets 256000
                // instead of 4800.
                if (comboBox_DeviceType.SelectedIndex == comboBox_DeviceType.Items.Count - 1)
                {
                    comboBox_Baudrate.Items.Add(9600);
                    comboBox_Baudrate.Items.Add(19200);
                    comboBox_Baudrate.Items.Add(38400);
                    comboBox_Baudrate.Items.Add(57600);
                    comboBox_Baudrate.Items.Add(115200);
                    comboBox_Baudrate.Items.Add(256000);
                }
                else
                {
                    comboBox_Baudrate.Items.Add(4800);
                    comboBox_Baudrate.Items.Add(9600);
                    comboBox_Baudrate.Items.Add(19200);
                    comboBox_Baudrate.Items.Add(38400);
                    comboBox_Baudrate.Items.Add(57600);
                    comboBox_Baudrate.Items.Add(115200);
                }
                comboBox_Baudrate.EndUpdate();
                comboBox_Baudrate.SelectedItem = HiMaxSys.ProjectTask.DeviceSounder.BaudRate;

                _config.DeviceType = (SounderMessageType)((DeviceTypeIndex)comboBox_DeviceType.SelectedItem).Obj;

                if (_config.DeviceType != HiMaxSys.ProjectTask.DeviceSounder.DeviceType)
                {
                    _config.MarkOrder = _magicDic[comboBox_DeviceType.SelectedItem.ToString()];
                    if (cbHexOrder.Checked)
                    {
                        textBox_NUM.Text = _magicDic[comboBox_DeviceType.SelectedItem.ToString()];
                    }
                    else
                    {
                        textBox_NUM.Text = HexToAscii(_magicDic[comboBox_DeviceType.SelectedItem.ToString()]);
                    }
                }
                else
                {
                    _config.MarkOrder = HiMaxSys.ProjectTask.DeviceSounder.MarkOrder;
                    if (cbHexOrder.Checked)
                    {
                        textBox_NUM.Text = _config.MarkOrder;
                    }
                    else
                    {
                        textBox_NUM.Text = HexToAscii(_config.MarkOrder);
                    }
                }
            }
            catch
            {
                if (comboBox_DeviceType.SelectedIndex < _magicDic.Count)
                {
                    if (cbHexOrder.Checked)
                    {
                        textBox_NUM.Text = _magicDic[comboBox_DeviceType.SelectedItem.ToString()];
                    }
                    else
                    {
                        textBox_NUM.Text = _magicDic[comboBox_DeviceType.SelectedItem.ToString()];
                        textBox_NUM.Text = HexToAscii(textBox_NUM.Text);
                    }
                }
                else
                {
                    textBox_NUM.Text = "";
                }
            }
        }

        /// <summary>
        /// The mark order is always stored in hex form. When the hex box is checked, HexToAscii is
        /// called only to test that the text parses, and its result is discarded; if it fails, the
        /// model default is saved instead. When unchecked, the ASCII text is converted to hex. Then
        /// a clone of _config replaces the project's sounder device and the project is saved, so
        /// edits persist on close with no confirm step.
        /// </summary>
        private void SounderForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            _sounder.OnData -= Comm_OnDataReceive;
            _sounder.Close();

            if (cbHexOrder.Checked)
            {
                try
                {
                    HexToAscii(textBox_NUM.Text);
                    _config.MarkOrder = textBox_NUM.Text;
                }
                catch
                {
                    _config.MarkOrder = _magicDic[comboBox_DeviceType.SelectedItem.ToString()];
                }
            }
            else
            {
                _config.MarkOrder = AsciiToHex(textBox_NUM.Text);
            }

            HiMaxSys.ProjectTask.DeviceSounder = (SounderDevice)_config.Clone();
            HiMaxSys.ProjectTask.SaveParam(HiMaxSys.CurrentProjectPath);
        }

        /// <summary>
        /// The IsHandleCreated check skips Invoke when the window has no handle, because Invoke
        /// needs one. Invoke blocks the raising thread until the UI work is done. The fix label
        /// turns green only when the first quality byte is 1 and the data type is not None; a
        /// missing or empty Quality array counts as no fix.
        /// </summary>
        private void Comm_OnDataReceive(SounderInfo sounderInfo, byte[] commData)
        {
            if (!IsHandleCreated)
                return;

            Invoke(new EventHandler(delegate
            {
                if (_txtCommMsgType == MessageType.AscII)
                {
                    richTextBox1.AppendText(BytesToAsciiStr(commData));
                }
                else
                {
                    richTextBox1.AppendText(BytesToHexStr(commData));
                }
                richTextBox1.SelectionStart = richTextBox1.Text.Length;
                richTextBox1.ScrollToCaret();

                richTextBox2.AppendText(FormatDepth(sounderInfo));
                richTextBox2.SelectionStart = richTextBox2.Text.Length;
                richTextBox2.ScrollToCaret();

                if (null != sounderInfo.Quality && 0 < sounderInfo.Quality.Length && sounderInfo.Quality[0] == 1)
                {
                    SetFixState(sounderInfo.Type != SounderInfo.SounderDataType.None);
                }
                else
                {
                    SetFixState(false);
                }
            }));
        }

        /// <summary>
        /// Shows the fix state as the label's text and colour: green when fixed, red when not.
        /// </summary>
        private void SetFixState(bool isFixed)
        {
            if (isFixed)
            {
                this.label_Fn.Text = Resources.Fn;
                this.label_Fn.ForeColor = Color.Lime;
            }
            else
            {
                this.label_Fn.Text = Resources.Fn_NONE;
                this.label_Fn.ForeColor = Color.Red;
            }
        }

        private byte[] AsciiToBytes(string text)
        {
            return Encoding.ASCII.GetBytes(text);
        }

        /// <summary>
        /// Encoding.ASCII.GetString turns any byte above 0x7F into '?', so non-ASCII bytes in the
        /// hex text do not survive the conversion.
        /// </summary>
        private string HexToAscii(string hex)
        {
            return Encoding.ASCII.GetString(ConvertTools.HexStrToBytes(hex));
        }

        /// <summary>
        /// Encoding.ASCII.GetBytes maps non-ASCII characters to '?' (0x3F), so such characters in
        /// the text box are saved as 3F.
        /// </summary>
        private string AsciiToHex(string text)
        {
            return ConvertTools.BytesToHexStr(AsciiToBytes(text));
        }

        private string BytesToAsciiStr(byte[] data)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(Encoding.ASCII.GetString(data));
            return sb.ToString();
        }

        /// <summary>
        /// Each byte becomes two uppercase hex digits followed by a space, so the bytes {0x0D,
        /// 0x0A} give "0D 0A " with a trailing space. That space keeps successive chunks apart when
        /// they are appended.
        /// </summary>
        private string BytesToHexStr(byte[] data)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < data.Length; i++)
            {
                sb.Append(data[i].ToString("X2") + " ");
            }
            return sb.ToString();
        }

        /// <summary>
        /// High frequency uses the FORMAT_REVEIVE label, low frequency uses FORMAT_REVEIVE2, and
        /// dual frequency prints both depths with both labels. A quality byte of 0 inserts
        /// FORMAT_HAVE_NOT. Depths use two decimals, so 3.5 prints as "3.50". Any other type
        /// returns an empty string, so nothing is appended.
        /// </summary>
        private string FormatDepth(SounderInfo sounderInfo)
        {
            StringBuilder sb = new StringBuilder();
            if (sounderInfo.Type == SounderInfo.SounderDataType.HighFrequency)
            {
                sb.AppendLine(Resources.FORMAT_REVEIVE + sounderInfo.Depth[0].ToString("0.00") + Resources.FORMAT_METER + (0 == sounderInfo.Quality[0] ? Resources.FORMAT_HAVE_NOT : "") + Resources.FORMAT_QUALITY);
            }
            else if (sounderInfo.Type == SounderInfo.SounderDataType.LowFrequency)
            {
                sb.AppendLine(Resources.FORMAT_REVEIVE2 + sounderInfo.Depth[0].ToString("0.00") + Resources.FORMAT_METER + (0 == sounderInfo.Quality[0] ? Resources.FORMAT_HAVE_NOT : "") + Resources.FORMAT_QUALITY);
            }
            else if (sounderInfo.Type == SounderInfo.SounderDataType.DualFrequency)
            {
                sb.AppendLine(Resources.FORMAT_REVEIVE + sounderInfo.Depth[0].ToString("0.00") + Resources.FORMAT_METER + (0 == sounderInfo.Quality[0] ? Resources.FORMAT_HAVE_NOT : "") + ", " + Resources.FORMAT_REVEIVE2 + sounderInfo.Depth[1].ToString("0.00") + Resources.FORMAT_METER + (0 == sounderInfo.Quality[1] ? Resources.FORMAT_HAVE_NOT : "") + Resources.FORMAT_QUALITY);
            }
            return sb.ToString();
        }

        /// <summary>
        /// The edited user-defined parameters are written back only when the dialog returns OK;
        /// cancelling leaves the stored parameters unchanged.
        /// </summary>
        private void button_EditDeviceParam_Click(object sender, EventArgs e)
        {
            UserDefinedParams userPs = QuadatiaSounderFactory.ReadUserParams();
            SounderMoreForm frm = new SounderMoreForm(userPs);
            bool isAccepted = frm.ShowDialog() == DialogResult.OK;
            if (isAccepted)
            {
                userPs = frm.UserParams;
                QuadatiaSounderFactory.WriteUserParams(userPs);
            }
        }

        /// <summary>
        /// The live link is closed first so the test form can use the port. The form receives
        /// _config, so the test uses the settings currently chosen here.
        /// </summary>
        private void btnTest_Click(object sender, EventArgs e)
        {
            sp_Open_OFF_Click(sender, e);
            using (BaundRateTestForm frm = new BaundRateTestForm(null, _config, null))
            {
                frm.ShowDialog();
            }
        }


        /// <summary>
        /// The new settings go into _config only on OK, and they reach the project only when
        /// FormClosing saves.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            using (SetPortForm frm = new SetPortForm(_config.Settings))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    _config.Settings = frm.Settings;
                }
            }
        }
    }
}
