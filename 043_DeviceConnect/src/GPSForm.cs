/*
 * A Windows Forms page that lets the user pick a GPS port (a COM name, or a port returned by a
 * Bluetooth dialog), a baud rate and a device type, then connect the driver and watch its incoming
 * data as hex, ASCII or a decoded position summary. Port, baud rate, device type and port settings
 * are edited on m_GpsDeviceInfo, a clone of the project's GPS device, which is copied back and
 * saved only when the form closes; antenna height is instead written straight to the project's
 * boat shape. Connecting subscribes oListenData to every raw packet and oNewGpsData to each new
 * position, and both hand their UI work to the UI thread through Invoke. Disconnect, closing, the
 * water-level dialog and the baud-rate test all unhook both handlers and close the driver. Load
 * fills the lists and Shown then selects the stored port and baud rate, so the selection handlers
 * copy those values into the working clone.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO.Ports;
using QUADATIA.CommunicationLibrary;

namespace DeviceConnect
{
    /// <summary>
    /// Borderless form whose controls are built in InitializeComponent; the combo-box and
    /// radio-button handlers below are the only writers of the working device copy and the display
    /// mode.
    /// </summary>
    public class GPSForm : Form
    {
        #region 变量定义

        /// <summary>
        /// Replaced with the driver returned by OpenQuadatiaGps on each connect; the instance
        /// created in the constructor is only used when no connection is made.
        /// </summary>
        private DeviceDriver.GpsDriver.QuadatiaGpsEx m_GpsDriver;
        /// <summary>
        /// Working copy of the project's GPS device; the combo handlers and the settings dialogs
        /// change it, and FormClosing clones it back into the project before saving.
        /// </summary>
        private HCollector.DataSturct.GpsDevice m_GpsDeviceInfo;
        /// <summary>
        /// Chooses what the monitor box shows: Hex and AscII are written by oListenData from raw
        /// bytes, Result by oNewGpsData from decoded data; the three radio buttons set it.
        /// </summary>
        private MessageType m_MessageType = MessageType.AscII;
        /// <summary>
        /// 数据监视状态
        /// </summary>
        private bool m_ListenDataState = false;

        #endregion

        /// <summary>
        /// 初始化窗口
        /// </summary>
        #region Initialize
        public GPSForm()
        {
            InitializeComponent();

            m_GpsDriver = DeviceDriver.GpsDriver.QuadatiaGpsFactoryEx.CreateQuadatiaGps(HCollector.DataSturct.GpsMessageType.QUADATIA);
            // Cloned so that edits made on this form do not reach the project's device object
            // until FormClosing copies them back.
            m_GpsDeviceInfo = (HCollector.DataSturct.GpsDevice)HCollector.DataSturct.HiMaxSys.ProjectTask.DeviceGPS.Clone();
            m_MessageType = MessageType.AscII;
        }

        /// <summary>
        /// 窗口载入事件
        /// </summary>
        /// <param name="e"></param>
        private void GPSForm_Load(object sender, EventArgs e)
        {
            //设置窗体的默认值 
            #region 设置窗体的默认值

            GetAviablePorts();
            // Must run before the SelectedIndex assignment below, because GetBoatType is what
            // fills cbBoatShape.
            GetBaudRates();
            GetBoatType();
            GetDevicePostion();

            //若配置文件的值不在列表范围内，则恢复默认仪器类型
            try
            {
                // The list holds GpsType.Length entries plus a trailing custom entry, so a stored
                // type equal to GpsType.Length selects the custom entry. Setting the index fires
                // cbBoatShape_SelectedIndexChanged, which writes the type into m_GpsDeviceInfo.
                this.cbBoatShape.SelectedIndex = HCollector.DataSturct.HiMaxSys.ProjectTask.DeviceGPS.DeviceType;
            }
            catch
            {
                this.cbBoatShape.SelectedIndex = 0;
            }
            // No driver is open yet, so only Connect is available.
            this.btnConnectGPS.Enabled = true;
            this.btnDisConnectGPS.Enabled = false;
            #endregion
        }

        /// <summary>
        /// 添加可用端口列表
        /// </summary>
        private void GetAviablePorts()
        {
            //检测可用COM口
            string[] ports = SerialPort.GetPortNames();

            // The three fixed entries sit at indexes 0, 1 and 2, which cbPort_SelectedIndexChanged
            // treats by position; real port names start at index 3, so with COM1 and COM3 present
            // the list is none, default, Bluetooth, COM1, COM3.
            cbPort.BeginUpdate();
            cbPort.Items.Clear();
            cbPort.Items.Add(Properties.Resources.strPortNone);
            cbPort.Items.Add(Properties.Resources.strPortDefault);
            cbPort.Items.Add(Properties.Resources.strPortBluetooth);
            foreach (string s in ports)
            {
                cbPort.Items.Add(s);
            }
            cbPort.EndUpdate();
        }

        /// <summary>
        /// 添加波特率列表
        /// </summary>
        private void GetBaudRates()
        {
            this.cbBoardRate.BeginUpdate();
            this.cbBoardRate.Items.Clear();
            // Rates are added as boxed ints; cbBoardRate_SelectedIndexChanged unboxes with an
            // (int) cast, and GPSForm_Shown matches the stored int rate against them by value.
            this.cbBoardRate.Items.Add(4800);
            this.cbBoardRate.Items.Add(9600);
            this.cbBoardRate.Items.Add(19200);
            this.cbBoardRate.Items.Add(38400);
            this.cbBoardRate.Items.Add(57600);
            this.cbBoardRate.Items.Add(115200);
            this.cbBoardRate.EndUpdate();
        }

        /// <summary>
        /// 获取设备类型
        /// </summary>
        private void GetBoatType()
        {
            cbBoatShape.BeginUpdate();
            cbBoatShape.Items.Clear();
            // Each entry stores its own index in Obj, which becomes the device type; with three
            // known types the entries carry 0, 1, 2 and the custom entry 3.
            for (int i = 0; i < HCollector.DataSturct.GpsDevice.GpsType.Length; i++)
            {
                DeviceTypeIndex item = new DeviceTypeIndex();
                item.Type = HCollector.DataSturct.GpsDevice.GpsType[i];
                item.Obj = i;
                cbBoatShape.Items.Add(item);
            }
            cbBoatShape.Items.Add(new DeviceTypeIndex(HCollector.DataSturct.GpsDevice.GpsType.Length, Properties.Resources.strCustomDevice));
            cbBoatShape.EndUpdate();
        }

        /// <summary>
        /// 写入设备高程
        /// </summary>
        private void GetDevicePostion()
        {
            // Shown with three decimals, matching the control's DecimalPlaces of 3.
            this.nupAntennaHeight.Text = HCollector.DataSturct.HiMaxSys.ProjectTask.BoatShape.AntennaHeight.ToString("0.000");
        }

        #endregion

        /// <summary>
        /// 控件事件
        /// </summary>
        #region 常规选项卡

        private void cbPort_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Cleared on every port change so that oListenData sends a Bluetooth address only
            // while the Bluetooth entry is the current choice.
            HCollector.DataSturct.HiMaxSys.BlutoothAdress = string.Empty;

            if (cbPort.SelectedIndex == 0)
            {
                this.m_GpsDeviceInfo.PortName = Properties.Resources.strPortNone;
            }
            else if (cbPort.SelectedIndex == 1)
            {
                this.m_GpsDeviceInfo.PortName = Properties.Resources.strPortDefault;
            }
            else if (cbPort.SelectedIndex == 2)
            {
                // The dialog is shown only when its DialogResult is not already No; PortName and
                // the address are read from it in either case.
                BlueTooths blueTooth = new BlueTooths();
                if (blueTooth.DialogResult != DialogResult.No)
                {
                    blueTooth.ShowDialog();
                }
                m_GpsDeviceInfo.PortName = blueTooth.PortName;
                HCollector.DataSturct.HiMaxSys.BlutoothAdress = blueTooth.CurrentAdress;
            }
            else
            {
                // Entries from index 3 on are the plain port name strings added by
                // GetAviablePorts.
                string item = (string)cbPort.SelectedItem;
                this.m_GpsDeviceInfo.PortName = item;
            }
        }

        private void cbBoardRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Requires the selected item to be a boxed int, as GetBaudRates adds them.
            this.m_GpsDeviceInfo.BaudRate = (int)cbBoardRate.SelectedItem;
        }

        private void cbBoatShape_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Obj holds the list position given by GetBoatType, so the stored type equals the
            // entry's index.
            this.m_GpsDeviceInfo.DeviceType = (int)((DeviceTypeIndex)cbBoatShape.SelectedItem).Obj;
        }

        private void btnConnectGPS_Click(object sender, EventArgs e)
        {
            // Reset so that oListenData keeps updating the state label until the first new
            // position arrives.
            this.m_ListenDataState = false;

            //检测用户是否正确选择端口
            if (this.m_GpsDeviceInfo.PortName == Properties.Resources.strPortNone ||
                this.m_GpsDeviceInfo.PortName == Properties.Resources.strPortDefault)
            {
                // The two placeholder entries name no real port; the Bluetooth entry passes this
                // check with whatever port name its dialog returned.
                MessageBox.Show(Properties.Resources.strNoPortSeclected, 
                                Properties.Resources.errPrompt, 
                                MessageBoxButtons.OK);
                return;
            }

            //打开GPS端口
            this.m_GpsDriver = DeviceDriver.DeviceManager.OpenQuadatiaGps(this.m_GpsDeviceInfo);
            // If the port did not open, the form stays in the disconnected state with no handlers
            // attached, though m_GpsDriver now holds the returned driver.
            if (this.m_GpsDriver.Comm.IsOpen == false) return;

            // Raw packets go to oListenData and decoded positions to oNewGpsData; Connect is
            // disabled below, so these subscriptions cannot be added twice without a disconnect
            // between them.
            m_GpsDriver.OnData += new HCollector.FunctionClass.ReceiveEx<DeviceDriver.GpsDriver.ProtocolGpsEx, DeviceDriver.GpsDriver.GpsDataEx>.DataDispatched(oListenData);
            m_GpsDriver.DataAnalyzer.Msg.Position.GetNewData += new DeviceDriver.GpsDriver.RealTimeDataEx<QUADATIA.CommunicationLibrary.GpsPoint>.GetNewDataHandler(oNewGpsData);

            // Port, rate and type are locked while connected because the open driver was built
            // from the current settings.
            this.cbBoardRate.Enabled = false;
            this.cbPort.Enabled = false;
            this.cbBoatShape.Enabled = false;
            this.btnConnectGPS.Enabled = false; 
            this.btnDisConnectGPS.Enabled = true;
        }

        private void btnDisConnectGPS_Click(object sender, EventArgs e)
        {
            // Also called directly by rbWaterLevel_Click and btnSetPort_Click, so it runs whether
            // or not a connection is open.
            this.cbBoardRate.Enabled = true;
            this.cbPort.Enabled = true;
            this.cbBoatShape.Enabled = true;
            this.btnConnectGPS.Enabled = true;
            this.btnDisConnectGPS.Enabled = false;

            // A new delegate naming the same method on this instance compares equal to the one
            // added in btnConnectGPS_Click, so this removes it; removing a handler that was never
            // added has no effect.
            this.m_GpsDriver.OnData -= new HCollector.FunctionClass.ReceiveEx<DeviceDriver.GpsDriver.ProtocolGpsEx, DeviceDriver.GpsDriver.GpsDataEx>.DataDispatched(oListenData);
            this.m_GpsDriver.DataAnalyzer.Msg.Position.GetNewData -= new DeviceDriver.GpsDriver.RealTimeDataEx<QUADATIA.CommunicationLibrary.GpsPoint>.GetNewDataHandler(oNewGpsData);

            this.m_GpsDriver.Close();
        }

        private void GPSForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Handlers are removed and the port closed before the settings are committed, whether
            // or not a connection was made.
            m_GpsDriver.OnData -= new HCollector.FunctionClass.ReceiveEx<DeviceDriver.GpsDriver.ProtocolGpsEx, DeviceDriver.GpsDriver.GpsDataEx>.DataDispatched(oListenData);
            m_GpsDriver.DataAnalyzer.Msg.Position.GetNewData -= new DeviceDriver.GpsDriver.RealTimeDataEx<QUADATIA.CommunicationLibrary.GpsPoint>.GetNewDataHandler(oNewGpsData);

            //释放端口
            this.m_GpsDriver.Close();

            // Cloned again so the project and this form do not share one device object; SaveParam
            // then writes the project to its current path.
            HCollector.DataSturct.HiMaxSys.ProjectTask.DeviceGPS = (HCollector.DataSturct.GpsDevice)this.m_GpsDeviceInfo.Clone();

            HCollector.DataSturct.HiMaxSys.ProjectTask.SaveParam(HCollector.DataSturct.HiMaxSys.CurrentProjectPath);
        }

        private void rbGPSAntennaHeight_CheckedChanged(object sender, EventArgs e)
        {
            // The height can be typed only while the GPS antenna height option is selected; the
            // other two options obtain it from their dialogs.
            if (this.rbGPSAntennaHeight.Checked) this.nupAntennaHeight.Enabled = true;
            else this.nupAntennaHeight.Enabled = false;
        }

        private void rbGPSAntennaHeight_Click(object sender, EventArgs e)
        {
            if (this.rbGPSAntennaHeight.Checked) this.nupAntennaHeight.Enabled = true;
            else this.nupAntennaHeight.Enabled = false;
        }

        private void rbWireLine_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void rbWaterLevel_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void rbAscII_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires on both the newly checked and the unchecked button, so each
            // handler acts only when its own button becomes checked.
            if (this.rbAscII.Checked) this.m_MessageType = MessageType.AscII;
        }

        private void rbHex_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rbHex.Checked) this.m_MessageType = MessageType.Hex;
        }

        private void rbResult_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rbResult.Checked) this.m_MessageType = MessageType.Result;
        }

        private void nupAntennaHeight_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Value is already updated when this event fires, while the edit text may still
                // hold the previous entry.
                HCollector.DataSturct.HiMaxSys.ProjectTask.BoatShape.AntennaHeight = (double)this.nupAntennaHeight.Value;
            }
            catch
            {
                // Any failure while storing resets both the project's height and the box to zero.
                HCollector.DataSturct.HiMaxSys.ProjectTask.BoatShape.AntennaHeight = 0.0;
                this.nupAntennaHeight.Text = "0.000";
            }
        }

        private void rbWireLine_Click(object sender, EventArgs e)
        {
            // Click fires even when the button is not checked, so the dialog opens only when this
            // option is the selected one.
            if (this.rbWireLine.Checked == false) return;

            // The dialog starts from the current height; only OK stores its result, and
            // GetDevicePostion then refreshes the box.
            HCollector.Controls.WireLineForm dlg = new HCollector.Controls.WireLineForm(HCollector.DataSturct.HiMaxSys.ProjectTask.BoatShape.AntennaHeight);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                HCollector.DataSturct.HiMaxSys.ProjectTask.BoatShape.AntennaHeight = dlg.AntennaHeight;
                GetDevicePostion();
            }
        }

        private void rbWaterLevel_Click(object sender, EventArgs e)
        {
            if (this.rbWaterLevel.Checked == false) return;

            // Closes the port and unhooks the handlers before the dialog, which receives the
            // working device settings.
            btnDisConnectGPS_Click(sender, e);
            double height = HCollector.DataSturct.HiMaxSys.ProjectTask.BoatShape.AntennaHeight;
            WaterLevelForm dlg = new WaterLevelForm(this.m_GpsDeviceInfo, height);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                HCollector.DataSturct.HiMaxSys.ProjectTask.BoatShape.AntennaHeight = dlg.AntennaHeight;
                this.GetDevicePostion();
            }
        }

        private void btnSetPort_Click(object sender, EventArgs e)
        {
            btnDisConnectGPS_Click(sender, e);
            // Disconnected first, like the water-level option; the dialog receives the working
            // device object directly.
            BaundRateTestForm dlg = new BaundRateTestForm(m_GpsDeviceInfo, null, null);
            dlg.ShowDialog();
        }

        private void btnSetPortFunc_Click(object sender, EventArgs e)
        {
            // Settings are replaced only on OK, so cancelling keeps the previous values.
            HCollector.Controls.SetPortForm settingDlg = new HCollector.Controls.SetPortForm(this.m_GpsDeviceInfo.Settings);
            if (settingDlg.ShowDialog() == DialogResult.OK)
            {
                this.m_GpsDeviceInfo.Settings = settingDlg.Settings;
            }
        }

        private void GPSForm_Shown(object sender, EventArgs e)
        {
            // A stored port name that is no longer in the list falls back to index 0, the none
            // entry; either assignment fires cbPort_SelectedIndexChanged, which writes PortName
            // back.
            if (this.cbPort.Items.Contains(HCollector.DataSturct.HiMaxSys.ProjectTask.DeviceGPS.PortName))
            {
                this.cbPort.SelectedItem = HCollector.DataSturct.HiMaxSys.ProjectTask.DeviceGPS.PortName;
            }
            else
            {
                this.cbPort.SelectedIndex = 0;
            }
            // Item matching uses Equals, so the stored int matches the boxed int entry of the same
            // value.
            this.cbBoardRate.SelectedItem = HCollector.DataSturct.HiMaxSys.ProjectTask.DeviceGPS.BaudRate;
        }

        #endregion

        /// <summary>
        /// 数据处理
        /// </summary>
        #region HandleData
        private void oNewGpsData(QUADATIA.CommunicationLibrary.GpsPoint point)
        {
            // Handler for each new position; it may be called off the UI thread, which is why the
            // label and text box are touched only inside the Invoke below.
            DeviceDriver.GpsDriver.GpsDataEx data;
            // Set before anything else so that oListenData stops driving the state label from now
            // on.
            this.m_ListenDataState = true;
            // The analyzer's current message object is read when the delegate runs rather than
            // copied here.
            data = this.m_GpsDriver.DataAnalyzer.Msg;

            MethodInvoker method = new MethodInvoker(delegate()
            {
                // A fix time earlier than a fixed cutoff date is treated as an invalid time and
                // shown in red.
                bool timeInvalid = data.Time.Data.CompareTo(new DateTime(2013, 1, 1)) < 0;
                if (timeInvalid)
                {
                    this.lblGpsState.Text = Properties.Resources.strGpsTimeInvalid;
                    this.lblGpsState.ForeColor = Color.Red;
                }
                else
                {
                    this.lblGpsState.Text = Properties.Resources.strGpsNormal;
                    this.lblGpsState.ForeColor = Color.Lime;
                }

                // Only Result mode appends text here; Hex and AscII output comes from oListenData.
                if (m_MessageType != MessageType.Result) return;

                // Length before appending marks where the new text begins, for colouring the time
                // line below.
                int start = this.rtbListenData.Text.Length;
                string sz = GetDataText(m_MessageType, data, null);
                this.rtbListenData.AppendText(sz);
                this.rtbListenData.ScrollToCaret();
                if (timeInvalid)
                {
                    // ToResult starts with a newline, so searching from index 1 finds the '\r'
                    // that ends the time line; for a newline, a 19-character time and '\r', end is
                    // 21 and the selection covers 20 characters from start + 1.
                    int end = sz.IndexOf('\r', 1);
                    if (end > 2) this.rtbListenData.Select(start + 1, end - 1);
                    this.rtbListenData.SelectionColor = Color.Red;
                }
                else
                {
                    this.rtbListenData.SelectionStart = start + sz.Length;
                }
            });

            // Invoke runs the delegate on the UI thread and waits for it; without a window handle
            // the update is skipped.
            if (this.IsHandleCreated) this.Invoke(method);
        }

        private void oListenData(DeviceDriver.GpsDriver.GpsDataEx data, byte[] commData)
        {
            // While a Bluetooth address is recorded, every raw packet is checked as a reply and
            // the address may be written back to the device.
            if (HCollector.DataSturct.HiMaxSys.BlutoothAdress != string.Empty)
            {
                string reply = ToAscII(commData);
                WriteBluetoothAdress(reply, HCollector.DataSturct.HiMaxSys.BlutoothAdress);
            }

            // Result output is produced by oNewGpsData, so raw packets are not shown in that mode.
            if (m_MessageType == MessageType.Result) return;
            if (this.IsHandleCreated == false) return;

            MethodInvoker m = delegate()
            {
                rtbListenData.AppendText(GetDataText(m_MessageType, data, commData));
                rtbListenData.SelectionStart = rtbListenData.Text.Length;
                rtbListenData.ScrollToCaret();
                // Until oNewGpsData first runs, the label reflects whether the packet brought a
                // new position.
                if (m_ListenDataState == false)
                {
                    UpdateGpsState(data.Position.GetNew);
                }
            };
            this.Invoke(m);
        }

        private void WriteBluetoothAdress(string reply, string adress)
        {
            int state = 0;
            GetReplyState(reply, out state);
            // Only a nonzero reply state causes the address line to be written to the port.
            if (state != 0)
            {
                this.m_GpsDriver.Comm.Write("" + adress + Environment.NewLine);
            }
        }

        private void GetReplyState(string reply, out int state)
        {
            // A missing start marker gives state 1; otherwise later checks overwrite earlier ones,
            // so the last test that matches decides the state, and none matching leaves 0.
            state = 0;
            int start = reply.IndexOf("");
            if (start == -1)
            {
                state = 1;
                return;
            }
            if (reply.IndexOf("", start) != -1) state = 2;
            if (reply.IndexOf("", start) != -1) state = 3;
            if (reply.IndexOf("", start) != -1) state = 0;
        }

        private void UpdateGpsState(bool hasNewData)
        {
            // Green normal text when the packet carried a new position, red no-data text
            // otherwise.
            if (hasNewData)
            {
                this.lblGpsState.Text = Properties.Resources.strGpsNormal;
                this.lblGpsState.ForeColor = Color.Lime;
            }
            else
            {
                this.lblGpsState.Text = Properties.Resources.strGpsNoData;
                this.lblGpsState.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// 转换数据
        /// </summary>
        /// <param name="type"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        private string GetDataText(MessageType type, DeviceDriver.GpsDriver.GpsDataEx data, byte[] commData)
        {
            string sz = string.Empty;

            // Hex and AscII format the raw bytes and Result the decoded data; oNewGpsData passes
            // null bytes and calls this only in Result mode.
            switch(type)
            {
                case MessageType.Hex:
                    sz = ToHex(commData);
                    break;
                case MessageType.AscII:
                    sz = ToAscII(commData);
                    break;
                case MessageType.Result:
                    sz = ToResult(data);
                    break;
                default:
                    sz = ToAscII(commData);
                    break;
            }

            return sz;
        }

        private string GetGpsPositionDataTypeText(QUADATIA.CommunicationLibrary.GpsPositionType type)
        {
            string sz = string.Empty;
            // Three RTK-related types share the RTK text, and any type not listed gets the generic
            // text.
            switch (type)
            {
                case QUADATIA.CommunicationLibrary.GpsPositionType.PPS_FAILED:
                    sz = Properties.Resources.PositionFailed;
                    break;
                case QUADATIA.CommunicationLibrary.GpsPositionType.PPS_STAND_ALONE:
                    sz = Properties.Resources.PPS;
                    break;
                case QUADATIA.CommunicationLibrary.GpsPositionType.PPS_DIFFERENTIAL:
                    sz = Properties.Resources.DGPS;
                    break;
                case QUADATIA.CommunicationLibrary.GpsPositionType.PPS_RTK:
                case QUADATIA.CommunicationLibrary.GpsPositionType.TRACK_RTK:
                case QUADATIA.CommunicationLibrary.GpsPositionType.TRACK_FLOAT_INTELLIGENT_DIFFERENTIAL:
                    sz = Properties.Resources.RTK;
                    break;
                case QUADATIA.CommunicationLibrary.GpsPositionType.PPS_FLOAT_RTK:
                    sz = Properties.Resources.RTKFloat;
                    break;
                case QUADATIA.CommunicationLibrary.GpsPositionType.PPS_FLOAT_INTELLIGENT_DIFFERENTIAL:
                    sz = Properties.Resources.IntelligentFloat;
                    break;
                default:
                    sz = Properties.Resources.PositionOther;
                    break;
            }
            return sz;
        }

        private string ToHex(byte[] data)
        {
            StringBuilder sb = new StringBuilder();
            foreach(byte b in data)
            {
                // Each byte becomes two uppercase hex digits and a space, so bytes 0x0D, 0x0A give
                // "0D 0A ".
                sb.Append((string.Concat(b.ToString("X2"), " ")));
            }

            return sb.ToString();
        }

        private string ToAscII(byte[] data)
        {
            StringBuilder sb = new StringBuilder();

            // Bytes above 0x7F come out as '?' with Encoding.ASCII.
            sb.Append(Encoding.ASCII.GetString(data));
            string sz = sb.ToString();
            return sz;
        }

        private string ToResult(DeviceDriver.GpsDriver.GpsDataEx data)
        {
            StringBuilder sb = new StringBuilder();

            // Leading newline separates each summary from earlier output and is what oNewGpsData's
            // search from index 1 relies on.
            sb.AppendLine();

            //UTC时间
            sb.AppendLine(HCollector.DataSturct.Units.ToDateTime(data.Time.Data));

            //纬度
            sb.Append(Properties.Resources.Lat);
            // Latitude and longitude are held in radians and shown in degrees with eight decimals;
            // 0.5 rad gives 28.64788976.
            sb.AppendLine((data.Position.Data.Blh84.B * 180/Math.PI).ToString("0.00000000"));

            //经度
            sb.Append(Properties.Resources.Lon);
            sb.AppendLine((data.Position.Data.Blh84.L * 180 / Math.PI).ToString("0.00000000"));

            //大地高
            sb.Append(Properties.Resources.H);
            // The displayed height is the ellipsoidal height minus the antenna height, e.g. 12.5 m
            // minus 1.8 m gives 10.7 m.
            sb.AppendLine((data.Position.Data.Blh84.H - HCollector.DataSturct.HiMaxSys.ProjectTask.BoatShape.AntennaHeight).ToString("0.000000000000000"));

            //数据类型
            sb.Append(Properties.Resources.PositionType);
            sb.AppendLine(GetGpsPositionDataTypeText(data.Position.Data.PositionType));

            //卫数
            sb.Append(Properties.Resources.StarNum);
            // Only the first element of TrackNum is shown as the satellite count.
            sb.AppendLine(data.Position.Data.TrackNum[0].ToString());

            return sb.ToString();
        }
        #endregion

        #region InitializeComponent

        /// <summary>
        /// Owns the tooltip; Dispose releases it along with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox cbPort;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.ComboBox cbBoardRate;
        private System.Windows.Forms.Label lblBaudRate;
        private System.Windows.Forms.ComboBox cbBoatShape;
        private System.Windows.Forms.Label lblDeviceType;
        private System.Windows.Forms.Button btnConnectGPS;
        private System.Windows.Forms.Button btnDisConnectGPS;
        private System.Windows.Forms.Label lblGpsState;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Label lblMessageType;
        private System.Windows.Forms.RichTextBox rtbListenData;
        private System.Windows.Forms.GroupBox gbAntennaHeight;
        private System.Windows.Forms.Label lblAntennaHeight;
        private System.Windows.Forms.Label lblUnit;
        private System.Windows.Forms.RadioButton rbWireLine;
        private System.Windows.Forms.RadioButton rbGPSAntennaHeight;
        private System.Windows.Forms.RadioButton rbWaterLevel;
        private System.Windows.Forms.RadioButton rbResult;
        private System.Windows.Forms.RadioButton rbHex;
        private System.Windows.Forms.RadioButton rbAscII;
        private System.Windows.Forms.NumericUpDown nupAntennaHeight;
        private System.Windows.Forms.Button btnSetPort;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Button btnSetPortFunc;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls from resources and wires every handler above; rbAscII
        /// starts checked to match the default display mode, rbGPSAntennaHeight starts checked so
        /// the height box is editable, and the height box steps by 0.001 up to 1000.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GPSForm));
            this.cbPort = new System.Windows.Forms.ComboBox();
            this.lblPort = new System.Windows.Forms.Label();
            this.cbBoardRate = new System.Windows.Forms.ComboBox();
            this.lblBaudRate = new System.Windows.Forms.Label();
            this.cbBoatShape = new System.Windows.Forms.ComboBox();
            this.lblDeviceType = new System.Windows.Forms.Label();
            this.btnConnectGPS = new System.Windows.Forms.Button();
            this.btnDisConnectGPS = new System.Windows.Forms.Button();
            this.lblGpsState = new System.Windows.Forms.Label();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.btnSetPortFunc = new System.Windows.Forms.Button();
            this.btnSetPort = new System.Windows.Forms.Button();
            this.rbResult = new System.Windows.Forms.RadioButton();
            this.rbHex = new System.Windows.Forms.RadioButton();
            this.rbAscII = new System.Windows.Forms.RadioButton();
            this.gbAntennaHeight = new System.Windows.Forms.GroupBox();
            this.nupAntennaHeight = new System.Windows.Forms.NumericUpDown();
            this.rbWaterLevel = new System.Windows.Forms.RadioButton();
            this.rbWireLine = new System.Windows.Forms.RadioButton();
            this.rbGPSAntennaHeight = new System.Windows.Forms.RadioButton();
            this.lblAntennaHeight = new System.Windows.Forms.Label();
            this.lblUnit = new System.Windows.Forms.Label();
            this.rtbListenData = new System.Windows.Forms.RichTextBox();
            this.lblMessageType = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pnlMain.SuspendLayout();
            this.gbAntennaHeight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupAntennaHeight)).BeginInit();
            this.SuspendLayout();
            // 
            // cbPort
            // 
            this.cbPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPort.FormattingEnabled = true;
            resources.ApplyResources(this.cbPort, "cbPort");
            this.cbPort.Name = "cbPort";
            this.cbPort.SelectedIndexChanged += new System.EventHandler(this.cbPort_SelectedIndexChanged);
            // 
            // lblPort
            // 
            resources.ApplyResources(this.lblPort, "lblPort");
            this.lblPort.Name = "lblPort";
            // 
            // cbBoardRate
            // 
            this.cbBoardRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBoardRate.FormattingEnabled = true;
            resources.ApplyResources(this.cbBoardRate, "cbBoardRate");
            this.cbBoardRate.Name = "cbBoardRate";
            this.cbBoardRate.SelectedIndexChanged += new System.EventHandler(this.cbBoardRate_SelectedIndexChanged);
            // 
            // lblBaudRate
            // 
            resources.ApplyResources(this.lblBaudRate, "lblBaudRate");
            this.lblBaudRate.Name = "lblBaudRate";
            // 
            // cbBoatShape
            // 
            this.cbBoatShape.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBoatShape.FormattingEnabled = true;
            resources.ApplyResources(this.cbBoatShape, "cbBoatShape");
            this.cbBoatShape.Name = "cbBoatShape";
            this.cbBoatShape.SelectedIndexChanged += new System.EventHandler(this.cbBoatShape_SelectedIndexChanged);
            // 
            // lblDeviceType
            // 
            resources.ApplyResources(this.lblDeviceType, "lblDeviceType");
            this.lblDeviceType.Name = "lblDeviceType";
            // 
            // btnConnectGPS
            // 
            resources.ApplyResources(this.btnConnectGPS, "btnConnectGPS");
            this.btnConnectGPS.Name = "btnConnectGPS";
            this.btnConnectGPS.UseVisualStyleBackColor = true;
            this.btnConnectGPS.Click += new System.EventHandler(this.btnConnectGPS_Click);
            // 
            // btnDisConnectGPS
            // 
            resources.ApplyResources(this.btnDisConnectGPS, "btnDisConnectGPS");
            this.btnDisConnectGPS.Name = "btnDisConnectGPS";
            this.btnDisConnectGPS.UseVisualStyleBackColor = true;
            this.btnDisConnectGPS.Click += new System.EventHandler(this.btnDisConnectGPS_Click);
            // 
            // lblGpsState
            // 
            resources.ApplyResources(this.lblGpsState, "lblGpsState");
            this.lblGpsState.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblGpsState.Name = "lblGpsState";
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.SystemColors.Control;
            this.pnlMain.Controls.Add(this.btnSetPortFunc);
            this.pnlMain.Controls.Add(this.btnSetPort);
            this.pnlMain.Controls.Add(this.rbResult);
            this.pnlMain.Controls.Add(this.rbHex);
            this.pnlMain.Controls.Add(this.rbAscII);
            this.pnlMain.Controls.Add(this.gbAntennaHeight);
            this.pnlMain.Controls.Add(this.rtbListenData);
            this.pnlMain.Controls.Add(this.lblGpsState);
            this.pnlMain.Controls.Add(this.cbPort);
            this.pnlMain.Controls.Add(this.btnDisConnectGPS);
            this.pnlMain.Controls.Add(this.btnConnectGPS);
            this.pnlMain.Controls.Add(this.cbBoardRate);
            this.pnlMain.Controls.Add(this.lblDeviceType);
            this.pnlMain.Controls.Add(this.cbBoatShape);
            this.pnlMain.Controls.Add(this.lblPort);
            this.pnlMain.Controls.Add(this.lblBaudRate);
            this.pnlMain.Controls.Add(this.lblMessageType);
            resources.ApplyResources(this.pnlMain, "pnlMain");
            this.pnlMain.Name = "pnlMain";
            // 
            // btnSetPortFunc
            // 
            resources.ApplyResources(this.btnSetPortFunc, "btnSetPortFunc");
            this.btnSetPortFunc.Name = "btnSetPortFunc";
            this.btnSetPortFunc.UseVisualStyleBackColor = true;
            this.btnSetPortFunc.Click += new System.EventHandler(this.btnSetPortFunc_Click);
            // 
            // btnSetPort
            // 
            resources.ApplyResources(this.btnSetPort, "btnSetPort");
            this.btnSetPort.Name = "btnSetPort";
            this.toolTip.SetToolTip(this.btnSetPort, resources.GetString("btnSetPort.ToolTip"));
            this.btnSetPort.UseVisualStyleBackColor = true;
            this.btnSetPort.Click += new System.EventHandler(this.btnSetPort_Click);
            // 
            // rbResult
            // 
            resources.ApplyResources(this.rbResult, "rbResult");
            this.rbResult.Name = "rbResult";
            this.rbResult.UseVisualStyleBackColor = true;
            this.rbResult.CheckedChanged += new System.EventHandler(this.rbResult_CheckedChanged);
            // 
            // rbHex
            // 
            resources.ApplyResources(this.rbHex, "rbHex");
            this.rbHex.Name = "rbHex";
            this.rbHex.UseVisualStyleBackColor = true;
            this.rbHex.CheckedChanged += new System.EventHandler(this.rbHex_CheckedChanged);
            // 
            // rbAscII
            // 
            resources.ApplyResources(this.rbAscII, "rbAscII");
            this.rbAscII.Checked = true;
            this.rbAscII.Name = "rbAscII";
            this.rbAscII.TabStop = true;
            this.rbAscII.UseVisualStyleBackColor = true;
            this.rbAscII.CheckedChanged += new System.EventHandler(this.rbAscII_CheckedChanged);
            // 
            // gbAntennaHeight
            // 
            this.gbAntennaHeight.Controls.Add(this.nupAntennaHeight);
            this.gbAntennaHeight.Controls.Add(this.rbWaterLevel);
            this.gbAntennaHeight.Controls.Add(this.rbWireLine);
            this.gbAntennaHeight.Controls.Add(this.rbGPSAntennaHeight);
            this.gbAntennaHeight.Controls.Add(this.lblAntennaHeight);
            this.gbAntennaHeight.Controls.Add(this.lblUnit);
            resources.ApplyResources(this.gbAntennaHeight, "gbAntennaHeight");
            this.gbAntennaHeight.Name = "gbAntennaHeight";
            this.gbAntennaHeight.TabStop = false;
            // 
            // nupAntennaHeight
            // 
            this.nupAntennaHeight.DecimalPlaces = 3;
            this.nupAntennaHeight.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            resources.ApplyResources(this.nupAntennaHeight, "nupAntennaHeight");
            this.nupAntennaHeight.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nupAntennaHeight.Name = "nupAntennaHeight";
            this.nupAntennaHeight.ValueChanged += new System.EventHandler(this.nupAntennaHeight_ValueChanged);
            // 
            // rbWaterLevel
            // 
            resources.ApplyResources(this.rbWaterLevel, "rbWaterLevel");
            this.rbWaterLevel.Name = "rbWaterLevel";
            this.rbWaterLevel.UseVisualStyleBackColor = true;
            this.rbWaterLevel.CheckedChanged += new System.EventHandler(this.rbWaterLevel_CheckedChanged);
            this.rbWaterLevel.Click += new System.EventHandler(this.rbWaterLevel_Click);
            // 
            // rbWireLine
            // 
            resources.ApplyResources(this.rbWireLine, "rbWireLine");
            this.rbWireLine.Name = "rbWireLine";
            this.rbWireLine.UseVisualStyleBackColor = true;
            this.rbWireLine.CheckedChanged += new System.EventHandler(this.rbWireLine_CheckedChanged);
            this.rbWireLine.Click += new System.EventHandler(this.rbWireLine_Click);
            // 
            // rbGPSAntennaHeight
            // 
            resources.ApplyResources(this.rbGPSAntennaHeight, "rbGPSAntennaHeight");
            this.rbGPSAntennaHeight.Checked = true;
            this.rbGPSAntennaHeight.Name = "rbGPSAntennaHeight";
            this.rbGPSAntennaHeight.TabStop = true;
            this.rbGPSAntennaHeight.UseVisualStyleBackColor = true;
            this.rbGPSAntennaHeight.CheckedChanged += new System.EventHandler(this.rbGPSAntennaHeight_CheckedChanged);
            this.rbGPSAntennaHeight.Click += new System.EventHandler(this.rbGPSAntennaHeight_Click);
            // 
            // lblAntennaHeight
            // 
            resources.ApplyResources(this.lblAntennaHeight, "lblAntennaHeight");
            this.lblAntennaHeight.Name = "lblAntennaHeight";
            // 
            // lblUnit
            // 
            resources.ApplyResources(this.lblUnit, "lblUnit");
            this.lblUnit.Name = "lblUnit";
            // 
            // rtbListenData
            // 
            resources.ApplyResources(this.rtbListenData, "rtbListenData");
            this.rtbListenData.Name = "rtbListenData";
            this.rtbListenData.ReadOnly = true;
            // 
            // lblMessageType
            // 
            resources.ApplyResources(this.lblMessageType, "lblMessageType");
            this.lblMessageType.Name = "lblMessageType";
            // 
            // GPSForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pnlMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "GPSForm";
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GPSForm_FormClosing);
            this.Load += new System.EventHandler(this.GPSForm_Load);
            this.Shown += new System.EventHandler(this.GPSForm_Shown);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.gbAntennaHeight.ResumeLayout(false);
            this.gbAntennaHeight.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupAntennaHeight)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
