using System;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using DeviceDriver;
using DeviceDriver.GpsDriver;
using FDeviceDriver;
using FDeviceConnect.Properties;

namespace FDeviceConnect
{
    /// <summary>
    /// 设备配置部件公共界面：端口、波特率、连接/断开
    /// (the tabs of DeviceConnContainer that connect one device through a port)
    /// </summary>
    public abstract class PortDeviceTab : Form
    {
        protected ComboBox cbPortName;
        protected ComboBox cbBaudRate;
        protected Button btnConnect;
        protected Label lblState;

        protected PortDeviceTab(string portLabel, string baudLabel)
        {
            Label label1 = new Label { Text = portLabel, Location = new Point(12, 15), AutoSize = true };
            Label label2 = new Label { Text = baudLabel, Location = new Point(12, 45), AutoSize = true };
            cbPortName = new ComboBox { Location = new Point(100, 12), Size = new Size(120, 21) };
            cbBaudRate = new ComboBox { Location = new Point(100, 42), Size = new Size(120, 21) };
            btnConnect = new Button { Location = new Point(100, 75), Size = new Size(120, 25) };
            lblState = new Label { Location = new Point(12, 110), AutoSize = true };
            btnConnect.Click += new EventHandler(btnConnect_Click);
            Controls.AddRange(new Control[] { label1, label2, cbPortName, cbBaudRate, btnConnect, lblState });
            // Filling the lists is left to Load so the virtual FillPorts and the abstract members
            // are not called before the derived constructor has run.
            Load += new EventHandler(PortDeviceTab_Load);
        }

        /// <summary>
        /// 设备已连接
        /// </summary>
        protected abstract bool IsConnected { get; }

        /// <summary>
        /// 按界面参数连接设备，成功返回true
        /// </summary>
        protected abstract bool ConnectDevice(string port, string baud);

        /// <summary>
        /// 断开设备
        /// </summary>
        protected abstract void DisconnectDevice();

        /// <summary>
        /// 当前保存的端口、波特率
        /// </summary>
        protected abstract string SavedPort { get; }
        protected abstract string SavedBaud { get; }

        protected virtual void FillPorts()
        {
            cbPortName.Items.AddRange(SerialPort.GetPortNames());
            cbBaudRate.Items.AddRange(new object[] { "4800", "9600", "19200", "38400", "57600", "115200" });
            // The saved values are written as text, so they show even when that port is not in the
            // current list.
            cbPortName.Text = SavedPort;
            cbBaudRate.Text = SavedBaud;
        }

        private void PortDeviceTab_Load(object sender, EventArgs e)
        {
            FillPorts();
            UpdateState();
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            // IsConnected is true only with a non-null device object, so DisconnectDevice can rely
            // on its field being set.
            if (IsConnected)
            {
                DisconnectDevice();
            }
            else if (!ConnectDevice(cbPortName.Text, cbBaudRate.Text))
            {
                MessageBox.Show(Resources.strPortNotOpen, Resources.strTip);
            }
            // This runs after either branch, so the combo boxes stay locked exactly while a device
            // is open.
            UpdateState();
        }

        protected void UpdateState()
        {
            bool connected = IsConnected;
            btnConnect.Text = connected ? Resources.strBreak : Resources.strConnect;
            lblState.Text = connected ? Resources.strConnect : Resources.StrDevUnconnected;
            cbPortName.Enabled = !connected;
            cbBaudRate.Enabled = !connected;
        }
    }

    /// <summary>
    /// GNSS设备配置部件
    /// </summary>
    public class GNSSDevice : PortDeviceTab
    {
        private QuadatiaGpsEx gnss;

        public QuadatiaGpsEx GNSS { get { return gnss; } }

        public GNSSDevice(QuadatiaGpsEx gnssDevice) : base("GNSS", "BaudRate")
        {
            gnss = gnssDevice;
        }

        /// <summary>
        /// A device passed in already open counts as connected from the first Load.
        /// </summary>
        protected override bool IsConnected { get { return gnss != null && gnss.Comm.IsOpen; } }
        protected override string SavedPort { get { return FCollector.DataStruct.IFlowSys.IFowTask.GNSSSetting.PortName; } }
        protected override string SavedBaud { get { return FCollector.DataStruct.IFlowSys.IFowTask.GNSSSetting.BaudRate.ToString(); } }

        protected override bool ConnectDevice(string port, string baud)
        {
            int rate;
            // Only a non-empty port and a numeric rate go on, for example "115200"; "" or "fast"
            // returns false before the settings are touched.
            if (string.IsNullOrEmpty(port) || !int.TryParse(baud, out rate))
                return false;
            HCollector.DataSturct.GpsDevice setting = FCollector.DataStruct.IFlowSys.IFowTask.GNSSSetting;
            // The port and rate go into the shared settings before opening, so they are kept even
            // when the open fails.
            setting.PortName = port;
            setting.BaudRate = rate;
            gnss = FDeviceManager.OpenQuadatiaGps(setting);
            return IsConnected;
        }

        protected override void DisconnectDevice()
        {
            gnss.Close();
            gnss = null;
        }
    }

    /// <summary>
    /// MRU磁航向传感器配置部件
    /// </summary>
    public class CompassDevice1 : PortDeviceTab
    {
        private QuadatiaCompass mru;

        public QuadatiaCompass MRU { get { return mru; } }

        public CompassDevice1(QuadatiaCompass mruDevice) : base("MRU", "BaudRate")
        {
            mru = mruDevice;
        }

        protected override bool IsConnected { get { return mru != null && mru.Comm.IsOpen; } }
        protected override string SavedPort { get { return FCollector.DataStruct.IFlowSys.IFowTask.MRUSeting.PortName; } }
        protected override string SavedBaud { get { return FCollector.DataStruct.IFlowSys.IFowTask.MRUSeting.BaudRate.ToString(); } }

        protected override bool ConnectDevice(string port, string baud)
        {
            int rate;
            if (string.IsNullOrEmpty(port) || !int.TryParse(baud, out rate))
                return false;
            HCollector.DataSturct.PRHDevice setting = FCollector.DataStruct.IFlowSys.IFowTask.MRUSeting;
            setting.PortName = port;
            setting.BaudRate = rate;
            mru = FDeviceManager.OpenQuadatiaCompass(setting);
            return IsConnected;
        }

        protected override void DisconnectDevice()
        {
            mru.Close();
            mru = null;
        }
    }

    /// <summary>
    /// 仪器设备配置部件（仪器自身串口通信）
    /// </summary>
    public class ADCPDeviceSelf : PortDeviceTab
    {
        private QuadatiaIFlow selfADCP;

        public QuadatiaIFlow SelfADCP { get { return selfADCP; } }

        public ADCPDeviceSelf(QuadatiaIFlow adcpDevice) : base("ADCP", "BaudRate")
        {
            selfADCP = adcpDevice;
        }

        protected override bool IsConnected { get { return selfADCP != null && selfADCP.Comm.IsOpen; } }
        protected override string SavedPort { get { return FCollector.DataStruct.IFlowSys.IFowTask.iFlowDevice.PortName; } }
        protected override string SavedBaud { get { return FCollector.DataStruct.IFlowSys.IFowTask.iFlowDevice.BaudRate.ToString(); } }

        protected override bool ConnectDevice(string port, string baud)
        {
            int rate;
            if (string.IsNullOrEmpty(port) || !int.TryParse(baud, out rate))
                return false;
            FCollector.DataStruct.IFlowDevice setting = FCollector.DataStruct.IFlowSys.IFowTask.iFlowDevice;
            setting.PortName = port;
            setting.BaudRate = rate;
            setting.DeviceType = FCollector.DataStruct.IFlowMessageType.NetPort;
            selfADCP = FDeviceManager.OpenQuadatiaIFlowSelf(setting);
            // A device that did not open is dropped, so IsConnected is false afterwards.
            if (!IsConnected)
            {
                selfADCP = null;
                return false;
            }
            return true;
        }

        protected override void DisconnectDevice()
        {
            selfADCP.Close();
            selfADCP = null;
        }
    }

    /// <summary>
    /// 网口服务端ADCP配置部件：本机端口监听，等待仪器连接
    /// </summary>
    public class NetPortDebug : PortDeviceTab
    {
        public QuadatiaIFlow_Server adcpSocket;

        /// <summary>
        /// The base labels "IP" and "Port" turn the port box into the IP field and the baud box
        /// into the port-number field.
        /// </summary>
        public NetPortDebug(QuadatiaIFlow_Server socketDevice) : base("IP", "Port")
        {
            adcpSocket = socketDevice;
        }

        /// <summary>
        /// Connected here means a server object is held, not that the instrument has attached to
        /// it.
        /// </summary>
        protected override bool IsConnected { get { return adcpSocket != null; } }
        protected override string SavedPort { get { return FCollector.DataStruct.IFlowSys.IFowTask.iFlowDevice.IP; } }
        protected override string SavedBaud { get { return FCollector.DataStruct.IFlowSys.IFowTask.iFlowDevice.PortNumber.ToString(); } }

        /// <summary>
        /// No serial ports or baud rates are listed, since these boxes hold an address and a
        /// number.
        /// </summary>
        protected override void FillPorts()
        {
            cbPortName.Text = SavedPort;
            cbBaudRate.Text = SavedBaud;
        }

        protected override bool ConnectDevice(string ip, string port)
        {
            int number;
            if (!int.TryParse(port, out number))
                return false;
            QuadatiaIFlow_Server server = new QuadatiaIFlow_Server();
            // When binding fails, no server is kept and the previous adcpSocket stays as it was.
            if (!server.IsBind(ip, number))
                return false;
            server.Connect();
            adcpSocket = server;
            return true;
        }

        protected override void DisconnectDevice()
        {
            adcpSocket.Close();
            adcpSocket = null;
        }
    }
}
