/*
 * Provides a window for configuring and watching a heading and attitude device on a serial port.
 * The port, baud rate and device type chosen in the combo boxes are written straight into the
 * shared PRHDevice object `seting`. Opening uses DeviceManager to create either a heading GPS
 * connection (device type entry 5) or a compass connection, and subscribes to that connection's
 * data event. Each incoming frame is echoed raw as ASCII or hex, decoded into a readable line, and
 * drives a red or green status light. Closing the connection or the window unsubscribes both
 * handlers and closes both connections, and closing the window also saves the project parameters.
 */
using HCollector;
using HCollector.Controls;
using HCollector.DataSturct;
using System;
using System.Text;
using System.Windows.Forms;
using System.IO.Ports;
using HCollector.FunctionClass;
using DeviceDriver;
using System.Linq;
using QUADATIA.CommunicationLibrary;
using DeviceDriver.GpsDriver;
using DeviceConnect.Properties;

namespace DeviceConnect
{
    /// <summary>
    /// 通用姿态航向设备窗口类
    /// </summary>
    public partial class PRHForm : Form
    {
        /// <summary>
        /// 航向姿态仰角设备对象
        /// </summary>
        private QuadatiaCompass pgqPRH;
        /// <summary>
        /// GPS设备对象
        /// </summary>
        private QuadatiaGpsEx gps;
        /// <summary>
        /// 串口设备
        /// </summary>
        private PRHDevice seting;
        /// <summary>
        /// 显示几进制字符串
        /// </summary>
        private MessageType messageType;

        /// <summary>
        /// 航向姿态仰角类型显示
        /// </summary>
        private string[] typeNames;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblState;
        private System.Windows.Forms.Button btnClosePortName;
        private System.Windows.Forms.Button btnIsOpen;
        private System.Windows.Forms.Label lblDeviceType;
        private System.Windows.Forms.ComboBox cmbDeviceType;
        private System.Windows.Forms.Label lblBaudRate;
        private System.Windows.Forms.ComboBox cmbBaudRate;
        private System.Windows.Forms.Label lblPortName;
        private System.Windows.Forms.ComboBox cmbPortName;
        private System.Windows.Forms.Label lblLed;
        private System.Windows.Forms.Label lblData;
        private System.Windows.Forms.Label lblReceive;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.RichTextBox txtData;
        private System.Windows.Forms.RichTextBox txtReceiveStringPRH;
        private System.Windows.Forms.CheckBox cbFrmString;
        private System.Windows.Forms.Button btnBaudRateTest;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Button btnIsSet;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="seting">航向姿态传感器设备参数</param>
        public PRHForm(PRHDevice seting)
        {
            // The labels pair by position with the device types built in LoadDeviceTypes, so entry
            // 5 labels PrhGpsHeading, the entry OpenCom checks by index; reordering this array
            // relabels the device list.
            typeNames = new string[] { Resources.Even, Resources.Odd, Resources.Mark + Resources.Configuration, Resources.Space, Resources.LeftHand, Resources.RightHand, Resources.QUADATIA_TIA02, "CHC-IMU435", Resources.Normal };
            InitializeComponent();
            // Both connection objects exist before any port is opened, so the Close and
            // unsubscribe calls in OpenCom, CloseCom and FormClosing have an object to act on.
            this.pgqPRH = QuadatiaCompassFactory.CreateQuadatiaCompass(PRHMessageType.PrhCHC_IMU435);
            this.gps = QuadatiaGpsFactoryEx.CreateQuadatiaGps(GpsMessageType.Nmea);
            this.seting = seting;
            // Raw bytes are shown as ASCII until the hex checkbox is ticked.
            this.messageType = MessageType.AscII;
        }

        /// <summary>
        /// 窗口加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PRHForm_Load(object sender, EventArgs e)
        {
            // Lists must be filled before the selections below; setting a selection fires the
            // SelectedIndexChanged handlers, which write back into seting. For example, if the
            // saved port is not present, index 0 is selected, PortChanged sets PortName to "", and
            // OpenCom then refuses to open.
            this.LoadPortNames();
            this.LoadBaudRates();
            this.LoadDeviceTypes();
            if (this.cmbPortName.Items.Contains(this.seting.PortName))
                this.cmbPortName.SelectedItem = this.seting.PortName;
            else
                this.cmbPortName.SelectedIndex = 0;
            // The saved rate is matched against the boxed int items, so only rates added in
            // LoadBaudRates can be selected here.
            this.cmbBaudRate.SelectedItem = this.seting.BaudRate;
            // The window starts in the closed state, with only Open available.
            this.btnIsOpen.Enabled = true;
            this.btnClosePortName.Enabled = false;
        }

        /// <summary>
        /// 窗口关闭事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PRHForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Handlers are removed first so frames arriving while the connections shut down no
            // longer reach this form.
            this.pgqPRH.OnData -= Compass_OnData;
            this.gps.OnData -= Gps_OnData;
            this.pgqPRH.Close();
            this.gps.Close();
            // Persists the current project parameters to the project path when the window closes.
            HiMaxSys.ProjectTask.SaveParam(HiMaxSys.CurrentProjectPath);
        }

        /// <summary>
        /// 航向姿态设备数据接收执行事件
        /// </summary>
        /// <param name="e"></param>
        /// <param name="commData"></param>
        private void Compass_OnData(CompassInfo e, byte[] commData)
        {
            // Invoke runs the update on the UI thread and waits for it; the handle check keeps
            // Invoke from being called before the window's handle exists.
            if (this.IsHandleCreated)
                this.Invoke(new System.EventHandler(delegate
                {
                    // messageType is read per frame, so toggling the checkbox changes only later
                    // frames; text already shown stays as it was.
                    if (this.messageType == MessageType.AscII)
                        this.txtData.AppendText(this.HexConvertASCII(commData));
                    else
                        this.txtData.AppendText(this.ByteToHexStr(commData));
                    // Moving the caret to the end and scrolling keeps the newest data visible.
                    this.txtData.SelectionStart = this.txtData.Text.Length;
                    this.txtData.ScrollToCaret();
                    this.txtReceiveStringPRH.AppendText(this.CompassInfoToString(e));
                    this.txtReceiveStringPRH.SelectionStart = this.txtReceiveStringPRH.Text.Length;
                    this.txtReceiveStringPRH.ScrollToCaret();
                    // The light is green if the heading is valid or the quality is anything but
                    // Invalid, so a frame with an invalid heading but a non-Invalid quality still
                    // shows green.
                    this.UpDateLED(e.HeadingValid || e.Quality != RPHInfo.RPHQuality.Invalid);
                }));
        }

        /// <summary>
        /// GPS连接对象数据接收执行事件
        /// </summary>
        /// <param name="e"></param>
        /// <param name="commData"></param>
        private void Gps_OnData(GpsDataEx e, byte[] commData)
        {
            if (this.IsHandleCreated)
                this.Invoke(new System.EventHandler(delegate
                {
                    if (this.messageType == MessageType.AscII)
                        this.txtData.AppendText(this.HexConvertASCII(commData));
                    else
                        this.txtData.AppendText(this.ByteToHexStr(commData));
                    this.txtData.SelectionStart = this.txtData.Text.Length;
                    this.txtData.ScrollToCaret();
                    this.txtReceiveStringPRH.AppendText(this.GpsDataToString(e));
                    this.txtReceiveStringPRH.SelectionStart = this.txtReceiveStringPRH.Text.Length;
                    this.txtReceiveStringPRH.ScrollToCaret();
                    // The GPS light is green only when e.Position.GetNew is true and red
                    // otherwise.
                    this.UpDateLED(e.Position.GetNew);
                }));
        }

        /// <summary>
        /// 状态指示灯更新
        /// </summary>
        /// <param name="btnState"></param>
        private void UpDateLED(bool btnState)
        {
            // The text and the colour change together, so the light's label and colour always
            // agree.
            if (btnState)
            {
                this.lblState.Text = Resources.GreenLight;
                this.lblState.ForeColor = System.Drawing.Color.Lime;
            }
            else
            {
                this.lblState.Text = Resources.RedLight;
                this.lblState.ForeColor = System.Drawing.Color.Red;
            }
        }

        /// <summary>
        /// 加载串口列表
        /// </summary>
        private void LoadPortNames()
        {
            // Index 0 is always the "none" entry, even when no ports exist; PortChanged treats
            // index 0 as no port, and the load handler falls back to it.
            string[] portNames = SerialPort.GetPortNames();
            this.cmbPortName.BeginUpdate();
            this.cmbPortName.Items.Clear();
            this.cmbPortName.Items.Add(Resources.PortNone);
            foreach (string portName in portNames)
            {
                this.cmbPortName.Items.Add(portName);
            }
            this.cmbPortName.EndUpdate();
        }

        /// <summary>
        /// 加载波特率列表
        /// </summary>
        private void LoadBaudRates()
        {
            // Items are added as boxed ints because BaudRateChanged unboxes SelectedItem with an
            // (int) cast.
            this.cmbBaudRate.BeginUpdate();
            this.cmbBaudRate.Items.Clear();
            this.cmbBaudRate.Items.Add(4800);
            this.cmbBaudRate.Items.Add(9600);
            this.cmbBaudRate.Items.Add(19200);
            this.cmbBaudRate.Items.Add(38400);
            this.cmbBaudRate.Items.Add(57600);
            this.cmbBaudRate.Items.Add(115200);
            this.cmbBaudRate.EndUpdate();
        }

        /// <summary>
        /// 加载航向姿态仰角类型列表
        /// </summary>
        private void LoadDeviceTypes()
        {
            this.cmbDeviceType.BeginUpdate();
            this.cmbDeviceType.Items.Clear();
            // Each entry pairs a PRHMessageType, kept in Obj, with its label; Obj is cast back to
            // PRHMessageType by FindIndex and by cmbDeviceType_SelectedIndexChanged, and position
            // 5 must stay PrhGpsHeading for OpenCom.
            DeviceTypeIndex[] types = new DeviceTypeIndex[9];
            types[0] = new DeviceTypeIndex(PRHMessageType.PrhHCP1200, this.typeNames[0]);
            types[1] = new DeviceTypeIndex(PRHMessageType.PrhHP1471, this.typeNames[1]);
            types[2] = new DeviceTypeIndex(PRHMessageType.PrhPL5032, this.typeNames[2]);
            types[3] = new DeviceTypeIndex(PRHMessageType.PrhPL5032DM, this.typeNames[3]);
            types[4] = new DeviceTypeIndex(PRHMessageType.PrhQUADATIACompass0814, this.typeNames[4]);
            types[5] = new DeviceTypeIndex(PRHMessageType.PrhGpsHeading, this.typeNames[5]);
            types[6] = new DeviceTypeIndex(PRHMessageType.PrhZHDTIA02, this.typeNames[6]);
            types[7] = new DeviceTypeIndex(PRHMessageType.PrhCHC_IMU435, this.typeNames[7]);
            types[8] = new DeviceTypeIndex(PRHMessageType.PrhNormal, this.typeNames[8]);
            foreach (DeviceTypeIndex type in types)
            {
                this.cmbDeviceType.Items.Add(type);
            }
            this.cmbDeviceType.EndUpdate();
            // An unknown saved type gives -1 and falls back to index 0; selecting it fires the
            // change handler, which overwrites seting.DeviceType with PrhHCP1200.
            int index = Array.FindIndex(types, i => ((PRHMessageType)i.Obj) == this.seting.DeviceType);
            if (index == -1)
                this.cmbDeviceType.SelectedIndex = 0;
            else
                this.cmbDeviceType.SelectedIndex = index;
        }

        /// <summary>
        /// 通讯端口发生改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PortChanged(object sender, EventArgs e)
        {
            // The "none" entry maps to an empty name, which OpenCom rejects.
            this.seting.PortName = this.cmbPortName.SelectedIndex == 0 ? "" : (string)this.cmbPortName.SelectedItem;
        }
        /// <summary>
        /// 波特率发生改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BaudRateChanged(object sender, EventArgs e)
        {
            // Unboxes directly, which requires every item in the list to be an int.
            this.seting.BaudRate = (int)this.cmbBaudRate.SelectedItem;
        }
        /// <summary>
        /// 航向姿态仰角类型选项改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbDeviceType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The device type is stored as soon as it is selected; the combo box is disabled while
            // a connection is open, so the type cannot change mid-session.
            this.seting.DeviceType = (PRHMessageType)((DeviceTypeIndex)this.cmbDeviceType.SelectedItem).Obj;
        }
        /// <summary>
        /// 打开端口按键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OpenCom(object sender, EventArgs e)
        {
            // With no port chosen, only a message is shown and nothing is opened or closed.
            if (this.seting.PortName == "")
            {
                MessageBox.Show(Resources.PortEmpty, Resources.PortableUsesErrors, MessageBoxButtons.OK);
                return;
            }

            // Entry 5 is the GPS heading type; it is read through a GPS connection built from the
            // project's GPS device and seting, and its data goes to Gps_OnData, while every other
            // type uses the compass connection.
            if (this.cmbDeviceType.SelectedIndex == 5)
            {
                // Both connections are closed before one is replaced, so switching device types
                // between opens leaves only the new connection running.
                this.pgqPRH.Close();
                this.gps.Close();
                this.gps = DeviceManager.OpenHeadingGps(HiMaxSys.ProjectTask.DeviceGPS, seting);
                // If the port did not open, the method returns before subscribing, leaving the
                // controls enabled so the settings can be changed and the open retried.
                if (!this.gps.Comm.IsOpen)
                    return;
                this.gps.OnData += Gps_OnData;
            }
            else
            {
                this.pgqPRH.Close();
                this.gps.Close();
                this.pgqPRH = DeviceManager.OpenQuadatiaCompass(this.seting);
                if (!this.pgqPRH.Comm.IsOpen)
                    return;
                this.pgqPRH.OnData += Compass_OnData;
            }

            // The settings are locked while the connection is open; CloseCom unlocks them.
            this.cmbDeviceType.Enabled = false;
            this.cmbBaudRate.Enabled = false;
            this.cmbPortName.Enabled = false;
            this.btnIsOpen.Enabled = false;
            this.btnClosePortName.Enabled = true;
        }
        /// <summary>
        /// 关闭端口按键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CloseCom(object sender, EventArgs e)
        {
            // Both handlers are removed because either one may be attached; removing a handler
            // that was never added has no effect.
            this.pgqPRH.OnData -= Compass_OnData;
            this.gps.OnData -= Gps_OnData;
            this.pgqPRH.Close();
            this.gps.Close();
            this.cmbDeviceType.Enabled = true;
            this.cmbBaudRate.Enabled = true;
            this.cmbPortName.Enabled = true;
            this.btnIsOpen.Enabled = true;
            this.btnClosePortName.Enabled = false;
        }

        /// <summary>
        /// 字节数组转ASCII字符串
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private string HexConvertASCII(byte[] data)
        {
            StringBuilder builder = new StringBuilder();
            // Encoding.ASCII turns bytes above 127 into '?'.
            builder.Append(Encoding.ASCII.GetString(data));
            return builder.ToString();
        }

        /// <summary>
        /// 字节数组转十六进制字符串
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private string ByteToHexStr(byte[] data)
        {
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < data.Length; i++)
            {
                // Each byte becomes two uppercase hex digits and a space, e.g. {0x24, 0x0A} gives
                // "24 0A ", so consecutive frames join without running together.
                builder.Append(data[i].ToString("X2") + " ");
            }
            return builder.ToString();
        }

        /// <summary>
        /// GPS数据转显示字符串
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private string GpsDataToString(GpsDataEx data)
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendLine(data.Time.Data.ToString());
            builder.Append(Resources.Latitude);
            // B and L are converted from radians to degrees and shown to eight decimals; e.g. π/6
            // rad gives 30.00000000.
            double degree = data.Position.Data.Blh84.B * 180d / Math.PI;
            builder.Append(degree.ToString("0.00000000"));
            builder.Append("  ");
            builder.Append(Resources.Longitude);
            degree = data.Position.Data.Blh84.L * 180d / Math.PI;
            builder.Append(degree.ToString("0.00000000"));
            builder.Append("  ");
            builder.Append(Resources.PositionType);
            // Ending with AppendLine makes each GPS frame a two-line block: the time, then
            // latitude, longitude and solution type.
            builder.AppendLine(this.PositionTypeToString(data.Position.Data.PositionType));
            return builder.ToString();
        }

        /// <summary>
        /// 航向姿态数据转显示字符串
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private string CompassInfoToString(CompassInfo data)
        {
            // Angles in degrees to two decimals and heave in metres to three, one reading a line.
            StringBuilder builder = new StringBuilder();
            builder.Append("H: " + data.Heading.ToString("0.00") + "  ");
            builder.Append("R: " + data.Roll.ToString("0.00") + "  ");
            builder.Append("P: " + data.Pitch.ToString("0.00") + "  ");
            builder.AppendLine("Heave: " + data.Heave.ToString("0.000"));
            return builder.ToString();
        }

        /// <summary>
        /// 解状态转显示字符串
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private string PositionTypeToString(GpsPositionType type)
        {
            // Pps, Waas and Sbas share one label, and Float and any unlisted value fall to the
            // Float label.
            switch (type)
            {
                case GpsPositionType.Invalid:
                    return Resources.PositionInvalid;
                case GpsPositionType.Single:
                    return Resources.PositionSingle;
                case GpsPositionType.Differential:
                    return Resources.PositionDifferential;
                case GpsPositionType.Pps:
                case GpsPositionType.Waas:
                case GpsPositionType.Sbas:
                    return Resources.PositionSbas;
                case GpsPositionType.Fixed:
                    return Resources.PositionFixed;
                case GpsPositionType.Estimated:
                    return Resources.PositionEstimated;
                case GpsPositionType.Float:
                default:
                    return Resources.PositionFloat;
            }
        }

        /// <summary>
        /// 显示格式选项改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbFrmString_CheckedChanged(object sender, EventArgs e)
        {
            // Ticked means hex; unticked returns to ASCII.
            if (this.cbFrmString.Checked)
                this.messageType = MessageType.Hex;
            else
                this.messageType = MessageType.AscII;
        }

        /// <summary>
        /// 设置按键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OpenSetPort(object sender, EventArgs e)
        {
            var form = new SetPortForm(seting.Settings);
            // Settings is replaced only when the dialog returns OK; any other result keeps the
            // current value.
            this.seting.Settings = form.ShowDialog() == DialogResult.OK ? form.Settings : this.seting.Settings;
        }

        /// <summary>
        /// 波特率测试窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OpenBaudRateForm(object sender, EventArgs e)
        {
            // The connection is closed first so the port is free for the modal baud rate test,
            // which receives seting; the controls come back enabled afterwards.
            this.CloseCom(sender, e);
            var form = new BaundRateTestForm(null, null, seting);
            form.ShowDialog();
        }

        /// <summary>
        /// Disposes the designer container, which holds the tooltip; the device connections are
        /// closed in FormClosing, not here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout from localized resources and wires the handlers. Because the combo box
        /// SelectedIndexChanged events are hooked up here, before Load runs, the selections made
        /// during Load already write into seting.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PRHForm));
            this.lblState = new System.Windows.Forms.Label();
            this.btnClosePortName = new System.Windows.Forms.Button();
            this.btnIsOpen = new System.Windows.Forms.Button();
            this.lblDeviceType = new System.Windows.Forms.Label();
            this.cmbDeviceType = new System.Windows.Forms.ComboBox();
            this.lblBaudRate = new System.Windows.Forms.Label();
            this.cmbBaudRate = new System.Windows.Forms.ComboBox();
            this.lblPortName = new System.Windows.Forms.Label();
            this.cmbPortName = new System.Windows.Forms.ComboBox();
            this.lblLed = new System.Windows.Forms.Label();
            this.lblData = new System.Windows.Forms.Label();
            this.lblReceive = new System.Windows.Forms.Label();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.btnIsSet = new System.Windows.Forms.Button();
            this.btnBaudRateTest = new System.Windows.Forms.Button();
            this.cbFrmString = new System.Windows.Forms.CheckBox();
            this.txtReceiveStringPRH = new System.Windows.Forms.RichTextBox();
            this.txtData = new System.Windows.Forms.RichTextBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblState
            // 
            resources.ApplyResources(this.lblState, "lblState");
            this.lblState.Name = "lblState";
            // 
            // btnClosePortName
            // 
            resources.ApplyResources(this.btnClosePortName, "btnClosePortName");
            this.btnClosePortName.Name = "btnClosePortName";
            this.btnClosePortName.UseVisualStyleBackColor = true;
            this.btnClosePortName.Click += new System.EventHandler(this.CloseCom);
            // 
            // btnIsOpen
            // 
            resources.ApplyResources(this.btnIsOpen, "btnIsOpen");
            this.btnIsOpen.Name = "btnIsOpen";
            this.btnIsOpen.UseVisualStyleBackColor = true;
            this.btnIsOpen.Click += new System.EventHandler(this.OpenCom);
            // 
            // lblDeviceType
            // 
            resources.ApplyResources(this.lblDeviceType, "lblDeviceType");
            this.lblDeviceType.Name = "lblDeviceType";
            // 
            // cmbDeviceType
            // 
            this.cmbDeviceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDeviceType.FormattingEnabled = true;
            resources.ApplyResources(this.cmbDeviceType, "cmbDeviceType");
            this.cmbDeviceType.Name = "cmbDeviceType";
            this.cmbDeviceType.SelectedIndexChanged += new System.EventHandler(this.cmbDeviceType_SelectedIndexChanged);
            // 
            // lblBaudRate
            // 
            resources.ApplyResources(this.lblBaudRate, "lblBaudRate");
            this.lblBaudRate.Name = "lblBaudRate";
            // 
            // cmbBaudRate
            // 
            this.cmbBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBaudRate.FormattingEnabled = true;
            resources.ApplyResources(this.cmbBaudRate, "cmbBaudRate");
            this.cmbBaudRate.Name = "cmbBaudRate";
            this.cmbBaudRate.SelectedIndexChanged += new System.EventHandler(this.BaudRateChanged);
            // 
            // lblPortName
            // 
            resources.ApplyResources(this.lblPortName, "lblPortName");
            this.lblPortName.Name = "lblPortName";
            // 
            // cmbPortName
            // 
            this.cmbPortName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPortName.FormattingEnabled = true;
            resources.ApplyResources(this.cmbPortName, "cmbPortName");
            this.cmbPortName.Name = "cmbPortName";
            this.cmbPortName.SelectedIndexChanged += new System.EventHandler(this.PortChanged);
            // 
            // lblLed
            // 
            resources.ApplyResources(this.lblLed, "lblLed");
            this.lblLed.Name = "lblLed";
            // 
            // lblData
            // 
            resources.ApplyResources(this.lblData, "lblData");
            this.lblData.Name = "lblData";
            // 
            // lblReceive
            // 
            resources.ApplyResources(this.lblReceive, "lblReceive");
            this.lblReceive.Name = "lblReceive";
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.btnIsSet);
            this.pnlMain.Controls.Add(this.btnBaudRateTest);
            this.pnlMain.Controls.Add(this.cmbBaudRate);
            this.pnlMain.Controls.Add(this.cbFrmString);
            this.pnlMain.Controls.Add(this.txtReceiveStringPRH);
            this.pnlMain.Controls.Add(this.txtData);
            this.pnlMain.Controls.Add(this.lblData);
            this.pnlMain.Controls.Add(this.lblReceive);
            this.pnlMain.Controls.Add(this.lblLed);
            this.pnlMain.Controls.Add(this.cmbPortName);
            this.pnlMain.Controls.Add(this.lblState);
            this.pnlMain.Controls.Add(this.lblPortName);
            this.pnlMain.Controls.Add(this.btnClosePortName);
            this.pnlMain.Controls.Add(this.btnIsOpen);
            this.pnlMain.Controls.Add(this.lblBaudRate);
            this.pnlMain.Controls.Add(this.lblDeviceType);
            this.pnlMain.Controls.Add(this.cmbDeviceType);
            resources.ApplyResources(this.pnlMain, "pnlMain");
            this.pnlMain.Name = "pnlMain";
            // 
            // btnIsSet
            // 
            resources.ApplyResources(this.btnIsSet, "btnIsSet");
            this.btnIsSet.Name = "btnIsSet";
            this.btnIsSet.UseVisualStyleBackColor = true;
            this.btnIsSet.Click += new System.EventHandler(this.OpenSetPort);
            // 
            // btnBaudRateTest
            // 
            this.btnBaudRateTest.Image = Resources.BaudRateTest;
            resources.ApplyResources(this.btnBaudRateTest, "btnBaudRateTest");
            this.btnBaudRateTest.Name = "btnBaudRateTest";
            this.toolTip.SetToolTip(this.btnBaudRateTest, resources.GetString("btnBaudRateTest.ToolTip"));
            this.btnBaudRateTest.UseVisualStyleBackColor = true;
            this.btnBaudRateTest.Click += new System.EventHandler(this.OpenBaudRateForm);
            // 
            // cbFrmString
            // 
            resources.ApplyResources(this.cbFrmString, "cbFrmString");
            this.cbFrmString.Name = "cbFrmString";
            this.cbFrmString.UseVisualStyleBackColor = true;
            this.cbFrmString.CheckedChanged += new System.EventHandler(this.cbFrmString_CheckedChanged);
            // 
            // txtReceiveStringPRH
            // 
            resources.ApplyResources(this.txtReceiveStringPRH, "txtReceiveStringPRH");
            this.txtReceiveStringPRH.Name = "txtReceiveStringPRH";
            this.txtReceiveStringPRH.ReadOnly = true;
            // 
            // txtData
            // 
            resources.ApplyResources(this.txtData, "txtData");
            this.txtData.Name = "txtData";
            this.txtData.ReadOnly = true;
            // 
            // PRHForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pnlMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "PRHForm";
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PRHForm_FormClosing);
            this.Load += new System.EventHandler(this.PRHForm_Load);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
