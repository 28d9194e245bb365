/*
 * Provides a borderless form for setting up a network GNSS receiver, connecting to it and watching
 * its incoming data as ASCII text, hex bytes or a decoded position summary, and for setting the
 * antenna height. The constructor works on a clone of the project's network device settings.
 * butConnect_Click parses the four address and port fields into that clone, stores a copy back to
 * the project task, and opens the device through OpenGpsNet, which subscribes a raw-data handler
 * and a position handler. Both handlers run off the UI thread and marshal their work through
 * Invoke: the raw-data handler writes text in ASCII and hex modes, and the position handler writes
 * it in Result mode. The shared isRefreshGPS flag hands control of the status label from the
 * raw-data handler to the position handler once a located point arrives. Closing the form writes
 * the local IP and port back to the project and disposes the device.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using HCollector.DataSturct;
using DeviceDriver.GpsDriver;
using DeviceDriver;
using HCollector.Controls;
using System.Net;
using DeviceDriver.NetConnect;
using QUADATIA.CommunicationLibrary;

namespace DeviceConnect
{
    /// <summary>
    /// GPS设备网口设备
    /// </summary>
    public class GPSNetForm : Form
    {
        #region 字段

        /// <summary>
        /// 设备指令
        /// </summary>
        private QuadatiaGpsNet gpsDevice = null;

        /// <summary>
        /// 连接设备
        /// </summary>
        private GNSSDeviceNet connectDevice = null;

        /// <summary>
        /// 显示类型
        /// </summary>
        private MessageType showType = MessageType.AscII;

        /// <summary>
        /// 是否已收到GPS定位点
        /// </summary>
        private bool isRefreshGPS = false;

        #endregion

        #region 构造方法
        /// <summary>
        /// 默认构造方法，业务模式时使用
        /// </summary>
        public GPSNetForm()
        {
            // InitializeComponent must run first because the following lines set the state of
            // controls it creates.
            InitializeComponent();
            // Working on a clone means edits made here do not reach the project's DeviceGPSNet
            // until butConnect_Click stores a fresh clone back or OnClosing writes the local
            // fields.
            connectDevice = (GNSSDeviceNet)HCollector.DataSturct.HiMaxSys.ProjectTask.DeviceGPSNet.Clone();
            // The form starts disconnected, so only the Connect button is usable.
            butDisconnect.Enabled = false;
            butConnect.Enabled = true;
            // android starts disabled; the next line raises chkGPSNetEnable_CheckedChanged only if
            // the stored flag is true, and that handler then enables android and locks the local
            // IP and port fields.
            android.Enabled = false;
            chkGPSNetEnable.Checked = HCollector.DataSturct.HiMaxSys.ProjectTask.IsGPSNetEnable;
        }

        #endregion

        #region 定义事件
        #region 设备监听
        /// <summary>
        /// GPS定位点接收时触发
        /// </summary>
        /// <param name="e">定位点</param>
        private void gpsDevice_GetGpsPoint(GpsPoint e)
        {
            // Set before anything else so that gpsDevice_GetNewDataEvent stops driving the status
            // label once a located point has arrived; OpenGpsNet resets it for each new
            // connection.
            isRefreshGPS = true;
            // The device's shared message object is read here instead of the GpsPoint argument,
            // and the delegate below captures it.
            GpsDataEx data = gpsDevice.Msg;
            //根据实时数据显示GPS指持数据
            if (this.IsHandleCreated)
            {
                // Invoke is synchronous, so the device callback waits until the UI thread has run
                // the block; the IsHandleCreated check avoids calling Invoke before the form has a
                // window handle.
                Invoke(new EventHandler(delegate
                {
                    // Any fix time earlier than the fixed cutoff date counts as invalid. The
                    // status label then turns red, and in Result mode the time line of the block
                    // is highlighted.
                    bool isInvalid = data.Time.Data.CompareTo(new DateTime(2013, 1, 1)) < 0;
                    if (isInvalid)
                    {
                        LocationType.Text = Properties.Resources.GPS数据无效;
                        LocationType.ForeColor = Color.Red;
                    }
                    else
                    {
                        LocationType.Text = Properties.Resources.GPS连接成功;
                        LocationType.ForeColor = Color.Lime;
                    }

                    // The status label is updated in every display mode, but the result text is
                    // appended only in Result mode, because the raw-data handler writes the text
                    // in the other modes.
                    if (showType != MessageType.Result) return;

                    // start records where the new block begins so that part of it can be selected
                    // and coloured afterwards.
                    Int32 start = showBox.Text.Length;
                    string resultBlock = GetGpsDate(showType, data, null);
                    showBox.AppendText(resultBlock);
                    showBox.ScrollToCaret();//滚动条滚动到最下面

                    if (isInvalid)
                    {
                        // GetResultString begins every block with a line break, so searching from
                        // index 1 skips that leading '\r' and finds the end of the time line. The
                        // selection then runs from start+1 for index-1 characters.
                        Int32 index = resultBlock.IndexOf('\r', 1);
                        if (index > 2)
                        {
                            showBox.Select(start + 1, index - 1);
                        }
                        // The red colour applies to the current selection, which is left in place
                        // so the flagged timestamp stays marked.
                        showBox.SelectionColor = Color.Red;
                    }
                    else
                    {
                        // For valid data the caret moves to the end of the appended block, so
                        // nothing is selected.
                        showBox.SelectionStart = start + resultBlock.Length;
                    }
                }));

            }
        }

        /// <summary>
        /// gps接收数据时触发
        /// </summary>
        /// <param name="e">gps数据</param>
        /// <param name="rawData">原始数据</param>
        private void gpsDevice_GetNewDataEvent(DeviceDriver.GpsDriver.GpsDataEx e, byte[] rawData)
        {
            // Invoke needs a window handle, so data that arrives before the handle exists is not
            // shown.
            if (!this.IsHandleCreated) return;
            // In Result mode gpsDevice_GetGpsPoint writes the text, so raw packets are not
            // displayed here.
            if (showType == MessageType.Result) return;
            Invoke(new EventHandler(delegate
            {
                //设置真实数据
                showBox.AppendText(GetGpsDate(showType, e, rawData));
                // Moving the caret to the end before ScrollToCaret keeps the newest data in view.
                showBox.SelectionStart = showBox.Text.Length;
                // After scrolling, each packet's Position.GetNew flag drives the status label
                // until gpsDevice_GetGpsPoint sets isRefreshGPS.
                showBox.ScrollToCaret();//滚动条滚动到最下面

                //根据实时数据显示GPS指持数据
                if (!isRefreshGPS)
                    LocationTypeShow(e.Position.GetNew);
            }));
        }

        /// <summary>
        /// 根据实时数据显示GPS指持数据
        /// </summary>
        /// <param name="isSuccess">数据处理时返回</param>
        private void LocationTypeShow(bool isSuccess)
        {
            // Called only from inside the Invoke block of gpsDevice_GetNewDataEvent, so it runs on
            // the UI thread.
            if (isSuccess)
            {
                LocationType.Text = Properties.Resources.GPS连接成功;
                LocationType.ForeColor = Color.Lime;
            }
            else
            {
                LocationType.Text = Properties.Resources.GPS连接失败;
                LocationType.ForeColor = Color.Red;
            }
        }
        #endregion

        #region 窗体响应
        /// <summary>
        /// 窗体加载事件
        /// </summary>
        /// <param name="sender">触发对象</param>
        /// <param name="e">鼠标参数</param>
        void mainForm_Load(object sender, EventArgs e)
        {
            // Fills the address list and port box from connectDevice, which the constructor has
            // already cloned.
            IpShow();
            portShow();
        }
        /// <summary>
        /// 窗体关闭事件
        /// </summary>
        /// <param name="sender">触发对象</param>
        /// <param name="e">事件参数</param>
        private void mainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            //关闭窗体时断开连接
            if (gpsDevice != null)
            {
                // Releases the device connection when the form closes.
                gpsDevice.Dispose();
            }
        }

        #endregion

        #region 控件响应
        /// <summary>
        /// 显示模式选择碰触事件
        /// </summary>
        /// <param name="sender">触发对象</param>
        /// <param name="e">鼠标参数</param>
        private void ascII_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires both on the radio button that gains the check and on the one
            // that loses it, so this guard lets only the newly checked button set showType. hex
            // and result use the same guard.
            if (!ascII.Checked) return;
            showType = MessageType.AscII;
        }

        /// <summary>
        /// 显示模式选择碰触事件
        /// </summary>
        /// <param name="sender">触发对象</param>
        /// <param name="e">鼠标参数</param>
        private void hex_CheckedChanged(object sender, EventArgs e)
        {
            if (!hex.Checked) return;
            showType = MessageType.Hex;
        }

        /// <summary>
        /// 显示模式选择碰触事件
        /// </summary>
        /// <param name="sender">触发对象</param>
        /// <param name="e">鼠标参数</param>
        private void result_CheckedChanged(object sender, EventArgs e)
        {
            if (!result.Checked) return;
            // Switching to Result moves text output from gpsDevice_GetNewDataEvent to
            // gpsDevice_GetGpsPoint.
            showType = MessageType.Result;
        }

        /// <summary>
        /// GPS网口启用选择事件
        /// </summary>
        /// <param name="sender">触发对象</param>
        /// <param name="e">鼠标参数</param>
        private void chkGPSNetEnable_CheckedChanged(object sender, EventArgs e)
        {
            // Written straight to the project task rather than to the clone, so the flag takes
            // effect without a connect.
            HCollector.DataSturct.HiMaxSys.ProjectTask.IsGPSNetEnable = chkGPSNetEnable.Checked;
            // When the flag is checked, the local IP and port are locked and the android height
            // option opens; clearing it reverses this. The connect and disconnect handlers also
            // set ReceiveIP and port Enabled on their own.
            if (chkGPSNetEnable.Checked)
            {
                android.Enabled = true;
                port.Enabled = false;
                ReceiveIP.Enabled = false;
            }
            else
            {
                android.Enabled = false;
                port.Enabled = true;
                ReceiveIP.Enabled = true;
            }
        }

        /// <summary>
        /// 监听器失去焦点事件
        /// </summary>
        /// <param name="sender">触发对象</param>
        /// <param name="e">鼠标参数</param>
        private void ReceiveIP_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 发送IP失去焦点事件
        /// </summary>
        /// <param name="sender">触发对象</param>
        /// <param name="e">鼠标参数</param>
        private void SendIP_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 端口失去焦点事件
        /// </summary>
        /// <param name="sender">触发对象</param>
        /// <param name="e">鼠标参数</param>
        private void port_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 发送端口失去焦点事件
        /// </summary>
        /// <param name="sender">触发对象</param>
        /// <param name="e">鼠标参数</param>
        private void SendPort_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 根据杆高类型启用/禁止手动输入
        /// </summary>
        /// <param name="sender">触发对象</param>
        /// <param name="e">鼠标参数</param>
        private void SwitchBoatType(object sender, EventArgs e)
        {
            // Hooked to manual.CheckedChanged, so the height box can be edited only while manual
            // is selected; manual_Click below applies the same rule on a click.
            numericUpDown1.Enabled = manual.Checked;
        }

        /// <summary>
        /// 手动输入杆高点击事件
        /// </summary>
        /// <param name="sender">触发对象</param>
        /// <param name="e">鼠标参数</param>
        private void manual_Click(object sender, EventArgs e)
        {
            if (manual.Checked)
            {
                numericUpDown1.Enabled = true;
            }
            else
            {
                numericUpDown1.Enabled = false;
            }
        }

        /// <summary>
        /// 设置GPS杆高
        /// </summary>
        /// <param name="sender">触发对象</param>
        /// <param name="e">鼠标参数</param>
        private void wire_CheckedChanged(object sender, EventArgs e)
        {
            // This handler is hooked to the Click event, not CheckedChanged; the guard skips it
            // unless the button ends up checked.
            if (!wire.Checked) return;
            double AntennaHeight = HCollector.DataSturct.HiMaxSys.ProjectTask.BoatShape.AntennaHeight;
            // The dialog starts from the project's stored antenna height. Only an OK result writes
            // the new height back to the project task and refreshes numericUpDown1.
            WireLineForm frmWire = new WireLineForm(AntennaHeight);
            if (frmWire.ShowDialog() == DialogResult.OK)
            {
                HCollector.DataSturct.HiMaxSys.ProjectTask.BoatShape.AntennaHeight = frmWire.AntennaHeight;
                AntennaHeightShow();//设置天线的杆高
            }
        }

        /// <summary>
        /// 设置GPS杆高
        /// </summary>
        /// <param name="sender">触发对象</param>
        /// <param name="e">鼠标参数</param>
        private void android_CheckedChanged(object sender, EventArgs e)
        {
            // Same guard as wire. This path also disconnects the live link before opening the
            // dialog, which receives the connectDevice settings clone.
            if (!android.Checked) return;
            //断开设备
            butDisconnect_Click(sender, e);
            double AntennaHeight = HCollector.DataSturct.HiMaxSys.ProjectTask.BoatShape.AntennaHeight;
            WaterLevelForm frmTheodolite = new WaterLevelForm(connectDevice, AntennaHeight);
            if (frmTheodolite.ShowDialog() == DialogResult.OK)
            {
                HCollector.DataSturct.HiMaxSys.ProjectTask.BoatShape.AntennaHeight = frmTheodolite.AntennaHeight;
                AntennaHeightShow();//设置天线的杆高
            }
        }

        /// <summary>
        /// 连接设备
        /// </summary>
        /// <param name="sender">触发对象</param>
        /// <param name="e">鼠标参数</param>
        private void butConnect_Click(object sender, EventArgs e)
        {
            // The four values are parsed in order, and the first bad one jumps to the catch. Any
            // fields already assigned stay in connectDevice, but nothing is saved to the project
            // and no connection is opened.
            try
            {
            //绑定PC ip
            connectDevice.localIPAddress = IPAddress.Parse(ReceiveIP.Text);

            //绑定PC端口
            connectDevice.localPort = int.Parse(this.port.Text);

            //绑定设备ip
            connectDevice.remoteIPAddress = IPAddress.Parse(SendIP.Text);

            //绑定设备端口
            connectDevice.remotePort = int.Parse(SendPort.Text);
            }
            catch
            {
                // A malformed address or port is reported as on closing, and nothing is connected.
                IPAddress ip;
                // If both IP fields parse, the failure must have come from a port, so the port
                // message is shown; otherwise the receive-IP message is shown, including when only
                // SendIP is bad.
                MessageBox.Show(IPAddress.TryParse(ReceiveIP.Text, out ip) && IPAddress.TryParse(SendIP.Text, out ip) ? Properties.Resources.端口错误 : Properties.Resources.接收IP错误);
                return;
            }

            //保存文件内容
            HCollector.DataSturct.HiMaxSys.ProjectTask.DeviceGPSNet = (GNSSDeviceNet)connectDevice.Clone();

            //连接设备
            OpenGpsNet(connectDevice);

            // The local fields are locked and the buttons swapped only after the settings were
            // stored back to the project and OpenGpsNet subscribed the handlers.
            ReceiveIP.Enabled = false;
            port.Enabled = false;
            butConnect.Enabled = false;
            butDisconnect.Enabled = true;
        }

        /// <summary>
        /// 断开设备
        /// </summary>
        /// <param name="sender">触发对象</param>
        /// <param name="e">鼠标参数</param>
        private void butDisconnect_Click(object sender, System.EventArgs e)
        {
            // Detaches the raw-data handler and then disposes the device. android_CheckedChanged
            // also calls this before opening its dialog.
            if (this.gpsDevice != null)
            {
                this.gpsDevice.GetNewDataEvent -= new ProtocolUDP<GpsDataEx>.GetNewData(gpsDevice_GetNewDataEvent);
                gpsDevice.Dispose();
            }

            // Re-enables the local IP and port fields whatever the state of chkGPSNetEnable.
            ReceiveIP.Enabled = true;
            port.Enabled = true;
            butDisconnect.Enabled = false;
            butConnect.Enabled = true;
        }

        #endregion
        #endregion

        #region 私有方法
        /// <summary>
        /// 界面上IP地址显示
        /// </summary>
        private void IpShow()
        {
            // Lists the host's own addresses. The saved local address comes first and is selected
            // through SelectedIndex 0; host addresses whose text equals it are skipped so it
            // appears only once.
            string hostName = System.Net.Dns.GetHostName();

            System.Net.IPAddress[] addressList = System.Net.Dns.GetHostAddresses(hostName);
            this.ReceiveIP.Items.Clear();
            ReceiveIP.Items.Add(connectDevice.localIPAddress.ToString());
            for (int i = 0; i < addressList.Length; i++)
            {
                System.Net.IPAddress ip = addressList[i];
                if (ip.ToString() != connectDevice.localIPAddress.ToString())
                    ReceiveIP.Items.Add(ip.ToString());
            }
            ReceiveIP.SelectedIndex = 0;
        }

        /// <summary>
        /// 界面上端口显示
        /// </summary>
        private void portShow()
        {
            // Shows the saved local port; it is parsed again only on connect and on close.
            port.Text = connectDevice.localPort.ToString();
        }


        /// <summary>
        /// 打开网络连接
        /// </summary>
        private void OpenGpsNet(GNSSDeviceNet m_Device)
        {
            // Resets the flag so the status label follows raw packets again until the first
            // located point on this connection.
            isRefreshGPS = false;
            //打开网络连接
            gpsDevice = DeviceManager.OpenQuadatiaGpsNet(m_Device);
            // The raw-data event feeds the ASCII and hex display, and the Position event feeds the
            // Result display and the valid/invalid status label.
            gpsDevice.GetNewDataEvent += new ProtocolUDP<GpsDataEx>.GetNewData(gpsDevice_GetNewDataEvent);
            gpsDevice.Msg.Position.GetNewData += gpsDevice_GetGpsPoint;
        }

        /// <summary>
        /// 显示GPS杆高
        /// </summary>
        private void AntennaHeightShow()
        {
            // Shows the stored height with three decimals, for example 1.5 becomes "1.500",
            // matching the three DecimalPlaces of numericUpDown1.
            numericUpDown1.Text = HCollector.DataSturct.HiMaxSys.ProjectTask.BoatShape.AntennaHeight.ToString("0.000");
        }

        /// <summary>
        /// 获取显示数据
        /// </summary>
        /// <param name="messageType">显示类型</param>
        /// <param name="data">gps数据</param>
        /// <param name="oriData">原始数据</param>
        /// <returns>所需的显示的格式数据</returns>
        private string GetGpsDate(MessageType messageType, GpsDataEx data, byte[] oriData)
        {
            string strData = null;
            // Picks a formatter by display mode, and any unlisted mode falls back to ASCII. Result
            // uses only data, which is why gpsDevice_GetGpsPoint can pass null raw bytes; ASCII
            // and hex use only the raw bytes.
            switch (messageType)
            {
                case MessageType.AscII:
                    strData = GetAsciiString(oriData);
                    break;
                case MessageType.Hex:
                    strData = GetHexString(oriData);
                    break;
                case MessageType.Result:
                    strData = GetResultString(data);
                    break;
                default:
                    strData = GetAsciiString(oriData);
                    break;
            }

            return strData;
        }

        #region 三种显示方式的字符串值
        /// <summary>
        /// 将字节数组按ASCII转换显示
        /// </summary>
        /// <param name="strDate">字节数组</param>
        /// <returns>由字节数组组成的字符串</returns>
        private string GetAsciiString(byte[] strDate)
        {
            //设置每个Byte值
            StringBuilder sb = new StringBuilder();
            // Encoding.ASCII turns each byte above 0x7F into '?', so binary content shows as
            // question marks.
            sb.Append(System.Text.Encoding.ASCII.GetString(strDate));
            return sb.ToString();
        }

        /// <summary>
        /// 将16进制转换显示
        /// </summary>
        /// <param name="strDate">字节数组</param>
        /// <returns>由字节数组组成的字符串</returns>
        private string GetHexString(byte[] strDate)
        {
            //设置每个Byte值
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < strDate.Length; i++)
            {
                // Each byte becomes two uppercase hex digits and a space, so the bytes 0x24, 0x0A
                // give "24 0A ".
                sb.Append((strDate[i].ToString("X2")) + " ");
            }
            return sb.ToString();
        }

        /// <summary>
        /// 计算结果显示
        /// </summary>
        /// <param name="value">gps数据</param>
        /// <returns>计算结果显示字符串</returns>
        private string GetResultString(GpsDataEx value)
        {
            StringBuilder sb = new StringBuilder();
            // The leading blank line starts each block on its own line; gpsDevice_GetGpsPoint
            // relies on it when it searches for '\r' from index 1.
            sb.AppendLine();
            //设置Time
            sb.AppendLine(HCollector.DataSturct.Units.ToDateTime(value.Time.Data));
            //设置Blh-B
            sb.Append(Properties.Resources.纬度);
            // B and L are stored in radians and converted to degrees before formatting, so π/4
            // becomes 45.
            sb.AppendLine((value.Position.Data.Blh84.B * 180 / Math.PI).ToString(@"R0051时分度秒461D1Dc1C0b121K"));
            //设置Blh-L
            sb.Append(Properties.Resources.经度);
            sb.AppendLine((value.Position.Data.Blh84.L * 180 / Math.PI).ToString(@"R0051时分度秒461D1Dc1C0b121K"));
            //设置Blh-H
            sb.Append(Properties.Resources.高程);
            // The displayed height is H minus the project's antenna height, so H 12.300 with an
            // antenna of 2.000 gives 10.300; changing the antenna height shifts every later block.
            sb.AppendLine((value.Position.Data.Blh84.H - HCollector.DataSturct.HiMaxSys.ProjectTask.BoatShape.AntennaHeight).ToString(@"R0051时分度秒461D1Dc1C04b1201k"));
            //设置定位状态
            sb.Append(Properties.Resources.状态);
            sb.AppendLine(GetResultPositionType(value.Position.Data.PositionType));
            //设置卫星数
            sb.Append(Properties.Resources.卫星数);
            // The satellite count is taken from the first element of TrackNum only.
            sb.AppendLine(value.Position.Data.TrackNum[0].ToString());
            return sb.ToString();
        }

        /// <summary>
        /// 获取数据模式
        /// </summary>
        /// <param name="val">数据模式</param>
        /// <returns>具体的数据模式</returns>
        private string GetResultPositionType(QUADATIA.CommunicationLibrary.GpsPositionType val)
        {
            // A position type not listed in the switch keeps the unknown text. Three types share
            // one resource string.
            string state = Properties.Resources.未知;
            switch (val)
            {
                case QUADATIA.CommunicationLibrary.GpsPositionType.NOFIX:
                    state = Properties.Resources.正在搜索;
                    break;
                case QUADATIA.CommunicationLibrary.GpsPositionType.SINGLE:
                    state = Properties.Resources.单点解;
                    break;
                case QUADATIA.CommunicationLibrary.GpsPositionType.PSRDIFF:
                    state = Properties.Resources.伪距差分解;
                    break;
                case QUADATIA.CommunicationLibrary.GpsPositionType.INS_NORTKPOOR:
                case QUADATIA.CommunicationLibrary.GpsPositionType.SPPFLOAT:
                case QUADATIA.CommunicationLibrary.GpsPositionType.SPPFIX:
                    state = Properties.Resources.航迹推算定位;
                    break;
                case QUADATIA.CommunicationLibrary.GpsPositionType.Angle:
                    state = Properties.Resources.固定解;
                    break;
                case QUADATIA.CommunicationLibrary.GpsPositionType.FLOATRTK:
                    state = Properties.Resources.浮动RTK;
                    break;
            }

            return state;
        }
        #endregion
        #endregion

        #region 其他
        /// <summary>
        /// 窗体关闭时触发
        /// </summary>
        /// <param name="e">关闭参数</param>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // The local IP and port are written straight to the project's DeviceGPSNet on every
            // close, even if Connect was never pressed.
            try
            {
            HCollector.DataSturct.HiMaxSys.ProjectTask.DeviceGPSNet.localIPAddress = IPAddress.Parse(ReceiveIP.Text);
            }
            catch
            {
                MessageBox.Show( Properties.Resources.接收IP错误);
                ReceiveIP.Focus();
            }
            // Each field is parsed in its own try block, so a bad IP does not stop the port from
            // being saved, and the reverse. On failure a message is shown and focus moves to the
            // field.
            try
            {
                HCollector.DataSturct.HiMaxSys.ProjectTask.DeviceGPSNet.localPort = int.Parse(port.Text);
            }
            catch
            {
                MessageBox.Show( Properties.Resources.端口错误);
                port.Focus();
            }

            // e is not changed by either failure, so the base closing logic runs with whatever
            // cancel state it already had.
            base.OnClosing(e);
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components holds designer-created components that are not controls; the controls
            // themselves are released by base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 窗体设计器生成的代码

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GPSNetForm));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkGPSNetEnable = new System.Windows.Forms.CheckBox();
            this.ReceiveIP = new System.Windows.Forms.ComboBox();
            this.SendIP = new System.Windows.Forms.TextBox();
            this.port = new System.Windows.Forms.TextBox();
            this.SendPort = new System.Windows.Forms.TextBox();
            this.LocationType = new System.Windows.Forms.Label();
            this.butDisconnect = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.result = new System.Windows.Forms.RadioButton();
            this.hex = new System.Windows.Forms.RadioButton();
            this.ascII = new System.Windows.Forms.RadioButton();
            this.butConnect = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.android = new System.Windows.Forms.RadioButton();
            this.wire = new System.Windows.Forms.RadioButton();
            this.manual = new System.Windows.Forms.RadioButton();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.showBox = new System.Windows.Forms.RichTextBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.chkGPSNetEnable);
            this.groupBox1.Controls.Add(this.ReceiveIP);
            this.groupBox1.Controls.Add(this.SendIP);
            this.groupBox1.Controls.Add(this.port);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.SendPort);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // chkGPSNetEnable
            // 
            resources.ApplyResources(this.chkGPSNetEnable, "chkGPSNetEnable");
            this.chkGPSNetEnable.Name = "chkGPSNetEnable";
            this.chkGPSNetEnable.UseVisualStyleBackColor = true;
            this.chkGPSNetEnable.CheckedChanged += new System.EventHandler(this.chkGPSNetEnable_CheckedChanged);
            // 
            // ReceiveIP
            // 
            resources.ApplyResources(this.ReceiveIP, "ReceiveIP");
            this.ReceiveIP.FormattingEnabled = true;
            this.ReceiveIP.Name = "ReceiveIP";
            this.ReceiveIP.Leave += new System.EventHandler(this.ReceiveIP_Leave);
            // 
            // SendIP
            // 
            resources.ApplyResources(this.SendIP, "SendIP");
            this.SendIP.Name = "SendIP";
            this.SendIP.Leave += new System.EventHandler(this.SendIP_Leave);
            // 
            // port
            // 
            resources.ApplyResources(this.port, "port");
            this.port.Name = "port";
            this.port.Leave += new System.EventHandler(this.port_Leave);
            // 
            // SendPort
            // 
            resources.ApplyResources(this.SendPort, "SendPort");
            this.SendPort.Name = "SendPort";
            this.SendPort.Leave += new System.EventHandler(this.SendPort_Leave);
            // 
            // LocationType
            // 
            resources.ApplyResources(this.LocationType, "LocationType");
            this.LocationType.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LocationType.Name = "LocationType";
            // 
            // butDisconnect
            // 
            resources.ApplyResources(this.butDisconnect, "butDisconnect");
            this.butDisconnect.Name = "butDisconnect";
            this.butDisconnect.UseVisualStyleBackColor = true;
            this.butDisconnect.Click += new System.EventHandler(this.butDisconnect_Click);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // result
            // 
            resources.ApplyResources(this.result, "result");
            this.result.Name = "result";
            this.result.UseVisualStyleBackColor = true;
            this.result.CheckedChanged += new System.EventHandler(this.result_CheckedChanged);
            // 
            // hex
            // 
            resources.ApplyResources(this.hex, "hex");
            this.hex.Name = "hex";
            this.hex.UseVisualStyleBackColor = true;
            this.hex.CheckedChanged += new System.EventHandler(this.hex_CheckedChanged);
            // 
            // ascII
            // 
            resources.ApplyResources(this.ascII, "ascII");
            this.ascII.Checked = true;
            this.ascII.Name = "ascII";
            this.ascII.TabStop = true;
            this.ascII.UseVisualStyleBackColor = true;
            this.ascII.CheckedChanged += new System.EventHandler(this.ascII_CheckedChanged);
            // 
            // butConnect
            // 
            resources.ApplyResources(this.butConnect, "butConnect");
            this.butConnect.Name = "butConnect";
            this.butConnect.UseVisualStyleBackColor = true;
            this.butConnect.Click += new System.EventHandler(this.butConnect_Click);
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.numericUpDown1);
            this.groupBox2.Controls.Add(this.android);
            this.groupBox2.Controls.Add(this.wire);
            this.groupBox2.Controls.Add(this.manual);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // numericUpDown1
            // 
            resources.ApplyResources(this.numericUpDown1, "numericUpDown1");
            this.numericUpDown1.DecimalPlaces = 3;
            this.numericUpDown1.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.numericUpDown1.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDown1.Name = "numericUpDown1";
            // 
            // android
            // 
            resources.ApplyResources(this.android, "android");
            this.android.Name = "android";
            this.android.UseVisualStyleBackColor = true;
            this.android.Click += new System.EventHandler(this.android_CheckedChanged);
            // 
            // wire
            // 
            resources.ApplyResources(this.wire, "wire");
            this.wire.Name = "wire";
            this.wire.UseVisualStyleBackColor = true;
            this.wire.Click += new System.EventHandler(this.wire_CheckedChanged);
            // 
            // manual
            // 
            resources.ApplyResources(this.manual, "manual");
            this.manual.Checked = true;
            this.manual.Name = "manual";
            this.manual.TabStop = true;
            this.manual.UseVisualStyleBackColor = true;
            this.manual.CheckedChanged += new System.EventHandler(this.SwitchBoatType);
            this.manual.Click += new System.EventHandler(this.manual_Click);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // showBox
            // 
            resources.ApplyResources(this.showBox, "showBox");
            this.showBox.Name = "showBox";
            this.showBox.ReadOnly = true;
            // 
            // GPSNetForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.showBox);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.LocationType);
            this.Controls.Add(this.butDisconnect);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.butConnect);
            this.Controls.Add(this.result);
            this.Controls.Add(this.ascII);
            this.Controls.Add(this.hex);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "GPSNetForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.mainForm_FormClosing);
            this.Load += new System.EventHandler(this.mainForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// These controls are created and laid out in InitializeComponent, which also attaches the
        /// handlers above: android and wire use Click, while manual uses both CheckedChanged and
        /// Click.
        /// </summary>
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox SendIP;
        private System.Windows.Forms.TextBox port;
        private System.Windows.Forms.TextBox SendPort;
        private System.Windows.Forms.Button butConnect;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.NumericUpDown numericUpDown1;
        private System.Windows.Forms.RadioButton android;
        private System.Windows.Forms.RadioButton wire;
        private System.Windows.Forms.RadioButton manual;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox ReceiveIP;
        private System.Windows.Forms.RadioButton result;
        private System.Windows.Forms.RadioButton hex;
        private System.Windows.Forms.RadioButton ascII;
        private System.Windows.Forms.Label LocationType;
        private System.Windows.Forms.Button butDisconnect;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox chkGPSNetEnable;
        private System.Windows.Forms.RichTextBox showBox;

        #endregion
    }
}
