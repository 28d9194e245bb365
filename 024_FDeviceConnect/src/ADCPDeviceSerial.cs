/*
 * A Windows Forms dialog for choosing a serial port and baud rate, then connecting to or
 * disconnecting from a QuadatiaIFlow device. Port and baud choices are written into the device
 * settings taken from the shared task configuration. Those settings are saved to the config file
 * when the dialog closes. A connect opens the device through FDeviceManager, subscribes to its
 * analyzer's state events, publishes it in IFlowSys.Device and performs a handshake. State events
 * are marshalled to the UI thread, where they drive the status icon, the summary text box and the
 * shared IFlowSys.DeviceState. The connect button's text doubles as the connection state, so
 * connect and disconnect share one handler.
 */
namespace FDeviceConnect
{
    using FDeviceDriver;
    using QUADATIA.CommunicationLibrary;
    using System;
    using System.ComponentModel;
    using System.IO.Ports;
    using System.Reflection;
    using System.Windows.Forms;
    using FDeviceConnect.Properties;

    /// <summary>
    /// 设备监测连接窗口
    /// </summary>
    public class ADCPDeviceSerial : Form
    {
        private IContainer components;

        /// <summary>
        /// ADCP
        /// </summary>
        private QuadatiaIFlow adcpDevice;

        /// <summary>
        /// ADCP 配置项
        /// </summary>
        private FCollector.DataStruct.IFlowDevice adcpSetting;

        /// <summary>
        /// 发送命令
        /// </summary>
        private FCollector.DataStruct.iFlowSendCMD sendCMD;

        /// <summary>
        /// Labels and text boxes below are created and laid out by InitializeComponent.
        /// </summary>
        private Label label1;

        /// <summary>
        /// Index 0 of this list is always the close-port entry; the port handler maps it to an
        /// empty PortName.
        /// </summary>
        private ComboBox cbPortName;
        private ComboBox cbBaudRate;
        private Button btnStartTest;
        private Button btnComProperty;
        private GroupBox groupBox3;
        private TextBox txbFPGASoftVersion;
        private Label label8;
        private TextBox txbSerialNum;
        private Label label7;
        private TextBox txbDSPSoftVersion;
        private Label label6;
        private TextBox txbFirmVersion;
        private Label label5;
        /// <summary>
        /// Shows Resources.Normal while connected or receiving and Resources.InValid otherwise.
        /// </summary>
        private PictureBox picStatus;
        private Label label2;
        /// <summary>
        /// Read-only summary of the connected device, filled when the state becomes Connected.
        /// </summary>
        private TextBox textBox1;

        /// <summary>
        /// ADCP
        /// </summary>
        public QuadatiaIFlow ADCP
        {
            get
            {
                // Null before a connect and after any disconnect. Closing the form only
                // unsubscribes, so a still-connected device stays open and reachable here.
                return this.adcpDevice;
            }
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        public ADCPDeviceSerial()
        {
            this.InitializeComponent();

            // Port, baud and serial-settings edits made in this dialog go into this object, which
            // is what FormClosing saves.
            this.adcpSetting = FCollector.DataStruct.IFlowSys.IFowTask.iFlowDevice;

            this.sendCMD = new FCollector.DataStruct.iFlowSendCMD();

            // This runs before the Load handler fills the port and baud lists. The Shown handler
            // repeats the selection once those lists exist.
            this.InitializeSetting();
        }

        /// <summary>
        /// Takes a device opened earlier. Load then subscribes to its state events so the status
        /// icon reflects it.
        /// </summary>
        public ADCPDeviceSerial(QuadatiaIFlow adcp) : this()
        {
            this.adcpDevice = adcp;
        }

        /// <summary>
        /// 开始/连接
        /// </summary>
        /// <param name="sender">事件参数</param>
        /// <param name="e">触发事件</param>
        private void btnStartTest_Click(object sender, EventArgs e)
        {
            try
            {
                // The button text is the connection state: strConnect means disconnected and
                // strBreak means connected.
                if (this.btnStartTest.Text == Resources.strConnect)
                {
                    // Load checks for this same DeviceType before subscribing to an existing
                    // device's events.
                    this.adcpSetting.DeviceType = FCollector.DataStruct.IFlowMessageType.GetMeasureData;
                    this.adcpDevice = FDeviceManager.OpenQuadatiaIFlow(this.adcpSetting);
                    // OpenQuadatiaIFlow can return a device whose port failed to open; it is torn
                    // down in the same order as a normal disconnect so the analysis thread is
                    // released before the port is closed.
                    if (!this.adcpDevice.Comm.IsOpen)
                    {
                        this.adcpDevice.DataAnalyzer.State = DeviceState.DisConnect;
                        this.adcpDevice.DataAnalyzer.ReleaseAnalysisThread();

                        this.adcpDevice.DataAnalyzer.OnStateChange -= this.DataAnalyzer_OnStateChange;

                        this.adcpDevice.Close();
                        this.adcpDevice.Dispose();
                        this.adcpDevice = null;
                        return;                        
                    }

                    // Publishes the open device globally so code outside this form uses the same
                    // instance.
                    FCollector.DataStruct.IFlowSys.Device = adcpDevice;

                    // The text switches before the handshake. If the handshake fails, the button
                    // still offers disconnect, but the port, baud and settings controls stay
                    // enabled.
                    this.btnStartTest.Text = Resources.strBreak;

                    // 记录设备的在线Device状态
                    this.adcpDevice.DataAnalyzer.OnStateChange += this.DataAnalyzer_OnStateChange;

                    if (this.adcpDevice.DataAnalyzer.Handshake(this.adcpDevice.Comm))
                    {
                        this.btnComProperty.Enabled = false;
                        this.cbBaudRate.Enabled = false;
                        this.cbPortName.Enabled = false;

                        // The frequency and DSP version are read after a successful handshake.
                        // The version is parsed with the invariant culture, so "5.40" passes the
                        // check and "5.30" does not under any system culture.
                        if ((FCollector.DataStruct.IFlowSys.Frequency == "2352") && (double.Parse(FCollector.DataStruct.IFlowSys.DSPSoftVersion, System.Globalization.CultureInfo.InvariantCulture) >= 5.31))
                        {
                            // Only set when both conditions hold; otherwise Newcrc and Process
                            // keep whatever values they already had. For example, Frequency "2352"
                            // with DSP "5.31" sets Newcrc to 1.
                            FCollector.DataStruct.IFlowSys.IFowTask.extra.Newcrc = 1;

                            // In developer mode Process becomes 1, otherwise 0.
                            if (FCollector.DataStruct.iFlowWareSetting.DeveloperMode)
                            {
                                FCollector.DataStruct.IFlowSys.IFowTask.extra.Process = 1;
                            }
                            else
                            {
                                FCollector.DataStruct.IFlowSys.IFowTask.extra.Process = 0;
                            }
                        }
                    }
                }
                else if (this.btnStartTest.Text == Resources.strBreak)
                {
                    // With no device, a disconnect only resets the controls and icon.
                    if (this.adcpDevice != null)
                    {
                        try
                        {
                            // Reset is sent only on an open port. A failed write is printed to the
                            // console and teardown continues.
                            if (this.adcpDevice.Comm.IsOpen)
                            {
                                this.adcpDevice.Comm.Write(this.sendCMD.Reset);
                            }
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine(ex.Message ?? "");
                        }

                        // The analyzer is marked disconnected and its thread released before
                        // unsubscribing and closing the port.
                        this.adcpDevice.DataAnalyzer.State = DeviceState.DisConnect;
                        this.adcpDevice.DataAnalyzer.ReleaseAnalysisThread();
                        this.adcpDevice.DataAnalyzer.OnStateChange -= this.DataAnalyzer_OnStateChange;

                        this.adcpDevice.Close();
                        this.adcpDevice.Dispose();

                        this.adcpDevice = null;
                    }

                    // Blocks the UI thread for half a second before the controls are re-enabled.
                    System.Threading.Thread.Sleep(500);

                    this.btnComProperty.Enabled = true;
                    this.cbBaudRate.Enabled = true;
                    this.cbPortName.Enabled = true;

                    this.picStatus.Image = Resources.InValid;

                    // Restoring strConnect makes the next click take the connect branch.
                    this.btnStartTest.Text = Resources.strConnect;
                }
            }
            catch (Exception ex)
            {
                // Builds a tag from the namespace, the full type name (which already includes the
                // namespace) and the method name, all joined with underscores.
                string nameSpace = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace;
                string typeName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;

                string error = nameSpace + "_" + typeName + "_" + methodName;
                // With no subscriber, the exception is dropped without any report.
                FCollector.DataStruct.IFlowSys.SendCurRunnningErrInfo?.Invoke(error, ex);
            }
        }

        /// <summary>
        /// 数据分析状态刷新代理
        /// </summary>
        /// <param name="obj">连接状态</param>
        private void DataAnalyzer_OnStateChange(DeviceState obj)
        {
            // 检查调用该方法是否需要调用Invoke
            if (this.InvokeRequired)
            {
                // 创建一个代理变量，用于接收需要处理的参数
                this.BeginInvoke(new Action(() => this.UpdateDeviceState(obj)));
            }
            else
            {
                // Already on the UI thread, so the controls are updated directly.
                this.UpdateDeviceState(obj);
            }
        }

        private void UpdateDeviceState(DeviceState obj)
        {
            // Stays empty unless the shared Frequency is longer than 6 characters.
            string Frequency = string.Empty;
            switch (obj)
            {
                case DeviceState.Connected:
                    this.picStatus.Image = Resources.Normal;

                    if (!string.IsNullOrEmpty(FCollector.DataStruct.IFlowSys.Frequency) && FCollector.DataStruct.IFlowSys.Frequency.Length > 6)
                    {
                        // Keeps everything from index 6 onward; a 9-character value shows its last
                        // 3 characters.
                        Frequency = FCollector.DataStruct.IFlowSys.Frequency.Substring(6);
                    }

                    // 将信息显示在窗口
                    this.textBox1.Text = Frequency + Resources.strSpace +
                                         (FCollector.DataStruct.IFlowSys.SerialNum ?? string.Empty) + Resources.StrComma +
                                         Resources.StrDSP + (FCollector.DataStruct.IFlowSys.DSPSoftVersion ?? string.Empty) + Resources.StrComma +
                                         Resources.StrFPGA + (FCollector.DataStruct.IFlowSys.FPGASoftVersion ?? string.Empty);

                    // 更新当前设备状态
                    FCollector.DataStruct.IFlowSys.DeviceState = (int)DeviceState.Connected;
                    // The state is stored as an int in the shared IFlowSys.DeviceState.
                    break;
                // Receiving only refreshes the icon and leaves the shared DeviceState unchanged.
                // Any state not listed here changes nothing.
                case DeviceState.Receiving:
                    this.picStatus.Image = Resources.Normal;
                    break;
                case DeviceState.DisConnect:

                    // Disconnect clears the icon but leaves textBox1 showing the last device
                    // summary.
                    this.picStatus.Image = Resources.InValid;

                    // 更新当前设备状态
                    FCollector.DataStruct.IFlowSys.DeviceState = (int)DeviceState.DisConnect;
                    break;
            }
        }

        /// <summary>
        /// 结束测试
        /// </summary>
        /// <param name="sender">事件参数</param>
        /// <param name="e">触发事件</param>
        private void btnEndTest_Click(object sender, EventArgs e)
        {
            // Mirrors the disconnect branch of btnStartTest_Click. In addition, it re-enables
            // btnStartTest, and it leaves the button text unchanged.
            if (this.adcpDevice != null)
            {
                try
                {
                    if (this.adcpDevice.Comm.IsOpen)
                    {
                        this.adcpDevice.Comm.Write(this.sendCMD.Reset);
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message ?? "");
                }

                // The analyzer is marked disconnected before unsubscribing, then the device is
                // closed, disposed and dropped.
                this.adcpDevice.DataAnalyzer.State = DeviceState.DisConnect;
                this.adcpDevice.DataAnalyzer.OnStateChange -= this.DataAnalyzer_OnStateChange;

                this.adcpDevice.Close();
                this.adcpDevice.Dispose();

                this.adcpDevice = null;
            }

            this.btnComProperty.Enabled = true;
            this.cbBaudRate.Enabled = true;
            this.cbPortName.Enabled = true;
            this.btnStartTest.Enabled = true;

            this.picStatus.Image = Resources.InValid;
        }

        /// <summary>
        /// 初始化窗口时，触发的方法
        /// </summary>
        /// <param name="sender">事件参数</param>
        /// <param name="e">触发事件</param>
        private void FrmDeviceConnect_Load(object sender, EventArgs e)
        {
            // Both lists are filled here, before Shown selects the saved values.
            this.UpdateComName();
            this.UpdateComBaund();

            // 界面加载的时候，要更新当前设备状态
            if (this.adcpDevice != null)
            {
                // Only a device opened for measurement data gets this form's handler.
                if (this.adcpSetting.DeviceType == FCollector.DataStruct.IFlowMessageType.GetMeasureData)
                {
                    this.adcpDevice.DataAnalyzer.OnStateChange += this.DataAnalyzer_OnStateChange;

                    // Writes the current state back to itself right after subscribing, so any
                    // notification the setter raises reaches the new handler and sets the icon for
                    // an already-open device.
                    this.adcpDevice.DataAnalyzer.State = this.adcpDevice.DataAnalyzer.State;
                }
            }
        }

        /// <summary>
        /// 更新串口名称
        /// </summary>
        private void UpdateComName()
        {
            // BeginUpdate and EndUpdate group the clear and re-add into one redraw.
            this.cbPortName.BeginUpdate();
            string[] ports = SerialPort.GetPortNames();
            FDeviceManager.GetComsWithoutBthModem();
            this.cbPortName.Items.Clear();
            // Added first so it always sits at index 0.
            this.cbPortName.Items.Add(Resources.StringClosePort);
            for (int i = 0; i < ports.Length; i++)
            {
                string port = ports[i];
                // Skips port names already listed, so each name appears once.
                if (!this.cbPortName.Items.Contains(port))
                {
                    this.cbPortName.Items.Add(port);
                }
            }

            this.cbPortName.EndUpdate();
        }

        /// <summary>
        /// 更新波特率
        /// </summary>
        private void UpdateComBaund()
        {
            // Items are boxed ints, which is what cbBaudRate_SelectedIndexChanged casts back to
            // int.
            this.cbBaudRate.BeginUpdate();
            this.cbBaudRate.Items.Clear();
            this.cbBaudRate.Items.Add(9600);
            this.cbBaudRate.Items.Add(19200);
            this.cbBaudRate.Items.Add(38400);
            this.cbBaudRate.Items.Add(57600);
            this.cbBaudRate.Items.Add(115200);
            this.cbBaudRate.EndUpdate();
        }

        /// <summary>
        /// 初始化设置
        /// </summary>
        private void InitializeSetting()
        {
            //设置当前端口
            if (this.cbPortName.Items.Count > 0)
            {
                // Matches by string comparison against the saved PortName; the first equal item is
                // selected.
                foreach (object item in this.cbPortName.Items)
                {
                    if (item.ToString() == this.adcpSetting.PortName)
                    {
                        this.cbPortName.SelectedItem = item;
                        break;
                    }
                }
            }

            // 设置当前波特率
            foreach (object item in this.cbBaudRate.Items)
            {
                // The saved int baud rate is compared as text, so 115200 matches the list item
                // 115200. A rate not in the list leaves no selection.
                if (item.ToString() == this.adcpSetting.BaudRate.ToString())
                {
                    this.cbBaudRate.SelectedItem = item;
                    break;
                }
            }
        }

        /// <summary>
        /// 设置波特率
        /// </summary>
        /// <param name="sender">事件参数</param>
        /// <param name="e">触发事件</param>
        private void cbBaudRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Works only while SelectedItem holds one of the int items added by UpdateComBaund.
            this.adcpSetting.BaudRate = (int)this.cbBaudRate.SelectedItem;
        }

        private void FrmDeviceConnect_Shown(object sender, EventArgs e)
        {
            // 设置当前端口
            if (this.cbPortName.Items.Count > 0)
            {
                // The saved name is read before the loop. Selecting index 0 inside the loop runs
                // cbComName_SelectedIndexChanged, which clears adcpSetting.PortName, so reading
                // first keeps the saved name even if that write reaches the same setting object.
                string savedPortName = FCollector.DataStruct.IFlowSys.IFowTask.iFlowDevice.PortName;
                foreach (object item in this.cbPortName.Items)
                {
                    // Each non-matching item before a match selects index 0. With items [close,
                    // COM1, COM3] and a saved "COM3", the loop lands on COM3. With no match, it
                    // ends on the close-port entry.
                    if (item.ToString() == savedPortName)
                    {
                        this.cbPortName.SelectedItem = item;
                        break;
                    }
                    else
                    {
                        this.cbPortName.SelectedIndex = 0;
                    }
                }
            }

            // 设置当前波特率
            foreach (object item in this.cbBaudRate.Items)
            {
                // Leaves the baud selection untouched when the saved rate is not one of the listed
                // values.
                if (item.ToString() == FCollector.DataStruct.IFlowSys.IFowTask.iFlowDevice.BaudRate.ToString())
                {
                    this.cbBaudRate.SelectedItem = item;
                    break;
                }
            }
        }

        /// <summary>
        /// 关闭窗口时触发的事件
        /// </summary>
        /// <param name="sender">事件参数</param>
        /// <param name="e">触发事件</param>
        private void FrmDeviceConnect_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The dialog reports OK however it is closed.
            this.DialogResult = DialogResult.OK;

            // Saves the device settings, including this dialog's port and baud edits, to the
            // config file under the application's startup folder.
            FCollector.DataStruct.IFlowSys.IFowTask.SaveDeviceParam(Application.StartupPath + Resources.iFlowConfigFile);

            if (this.adcpDevice != null)
            {
                // Only unsubscribes; an open device is left running for whoever reads the ADCP
                // property.
                this.adcpDevice.DataAnalyzer.OnStateChange -= this.DataAnalyzer_OnStateChange;
            }
        }

        /// <summary>
        /// 设置串口属性按钮
        /// </summary>
        /// <param name="sender">事件参数</param>
        /// <param name="e">触发事件</param>
        private void btnComProperty_Click(object sender, EventArgs e)
        {
            // The port-settings dialog starts from the current Settings. Those are replaced only
            // when it returns OK, and the using block disposes the dialog on either path.
            using (HCollector.Controls.SetPortForm sForm = new HCollector.Controls.SetPortForm(this.adcpSetting.Settings))
            {
                if (sForm.ShowDialog() != DialogResult.OK)
                {
                    // 如果不是正确返回，则不作任何处理
                    return;
                }

                this.adcpSetting.Settings = sForm.Settings;
            }
        }

        /// <summary>
        /// 选择指定串口
        /// </summary>
        /// <param name="sender">事件参数</param>
        /// <param name="e">触发事件</param>
        private void cbComName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is the close-port entry, so the setting gets an empty port name instead of
            // the entry's text.
            if (this.cbPortName.SelectedIndex == 0)
            {
                this.adcpSetting.PortName = "";
                return;
            }

            // Every other item is a port name string from SerialPort.GetPortNames.
            this.adcpSetting.PortName = (string)this.cbPortName.SelectedItem;
        }

        /// <summary>
        /// 组件被释放时使用的清理资源
        /// </summary>
        /// <param name="disposing"> 如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the container's components only on an explicit dispose, then defers to the
            // base Form.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ADCPDeviceSerial));
            this.label1 = new System.Windows.Forms.Label();
            this.cbPortName = new System.Windows.Forms.ComboBox();
            this.cbBaudRate = new System.Windows.Forms.ComboBox();
            this.btnStartTest = new System.Windows.Forms.Button();
            this.btnComProperty = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.txbFPGASoftVersion = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txbSerialNum = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txbDSPSoftVersion = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txbFirmVersion = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.picStatus = new System.Windows.Forms.PictureBox();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cbPortName
            // 
            resources.ApplyResources(this.cbPortName, "cbPortName");
            this.cbPortName.BackColor = System.Drawing.Color.White;
            this.cbPortName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPortName.FormattingEnabled = true;
            this.cbPortName.Name = "cbPortName";
            this.cbPortName.SelectedIndexChanged += new System.EventHandler(this.cbComName_SelectedIndexChanged);
            // 
            // cbBaudRate
            // 
            resources.ApplyResources(this.cbBaudRate, "cbBaudRate");
            this.cbBaudRate.BackColor = System.Drawing.SystemColors.Window;
            this.cbBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBaudRate.FormattingEnabled = true;
            this.cbBaudRate.Name = "cbBaudRate";
            this.cbBaudRate.SelectedIndexChanged += new System.EventHandler(this.cbBaudRate_SelectedIndexChanged);
            // 
            // btnStartTest
            // 
            resources.ApplyResources(this.btnStartTest, "btnStartTest");
            this.btnStartTest.Name = "btnStartTest";
            this.btnStartTest.UseVisualStyleBackColor = false;
            this.btnStartTest.Click += new System.EventHandler(this.btnStartTest_Click);
            // 
            // btnComProperty
            // 
            resources.ApplyResources(this.btnComProperty, "btnComProperty");
            this.btnComProperty.BackColor = System.Drawing.SystemColors.Control;
            this.btnComProperty.Name = "btnComProperty";
            this.btnComProperty.UseVisualStyleBackColor = false;
            this.btnComProperty.Click += new System.EventHandler(this.btnComProperty_Click);
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.textBox1);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.btnComProperty);
            this.groupBox3.Controls.Add(this.txbFPGASoftVersion);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.txbSerialNum);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.cbPortName);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.txbDSPSoftVersion);
            this.groupBox3.Controls.Add(this.cbBaudRate);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.txbFirmVersion);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            // 
            // txbFPGASoftVersion
            // 
            resources.ApplyResources(this.txbFPGASoftVersion, "txbFPGASoftVersion");
            this.txbFPGASoftVersion.Name = "txbFPGASoftVersion";
            this.txbFPGASoftVersion.ReadOnly = true;
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // txbSerialNum
            // 
            resources.ApplyResources(this.txbSerialNum, "txbSerialNum");
            this.txbSerialNum.Name = "txbSerialNum";
            this.txbSerialNum.ReadOnly = true;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txbDSPSoftVersion
            // 
            resources.ApplyResources(this.txbDSPSoftVersion, "txbDSPSoftVersion");
            this.txbDSPSoftVersion.Name = "txbDSPSoftVersion";
            this.txbDSPSoftVersion.ReadOnly = true;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // txbFirmVersion
            // 
            resources.ApplyResources(this.txbFirmVersion, "txbFirmVersion");
            this.txbFirmVersion.Name = "txbFirmVersion";
            this.txbFirmVersion.ReadOnly = true;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // picStatus
            // 
            resources.ApplyResources(this.picStatus, "picStatus");
            this.picStatus.Image = global::FDeviceConnect.Properties.Resources.InValid;
            this.picStatus.InitialImage = global::FDeviceConnect.Properties.Resources.InValid;
            this.picStatus.Name = "picStatus";
            this.picStatus.TabStop = false;
            // 
            // ADCPDeviceSerial
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.picStatus);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.btnStartTest);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ADCPDeviceSerial";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmDeviceConnect_FormClosing);
            this.Load += new System.EventHandler(this.FrmDeviceConnect_Load);
            this.Shown += new System.EventHandler(this.FrmDeviceConnect_Shown);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
