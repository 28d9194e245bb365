/*
 * Opens, watches and closes a network link to an ADCP device whose address and port come from the
 * shared IFlowSys task settings. Load copies those settings into the address and port boxes. When
 * the form was given an existing DSP device, Load also subscribes to that device's state changes.
 * The connect button switches on its own text: one branch checks the port, stores the typed
 * address, opens the device, publishes it through IFlowSys.Device and handshakes; the other sends
 * a reset, then closes and disposes the device. State events are moved onto the UI thread to
 * update the status picture, the info text and IFlowSys.DeviceState, and closing the form saves
 * the device parameters.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using FCollector.DataStruct;
using FCollector.Functions;
using FDeviceDriver;
using QUADATIA.CommunicationLibrary;
using FDeviceConnect.Properties;

namespace FDeviceConnect
{
    #region 网络端口测试调试类
    /// <summary>
    /// 网络端口测试调试类
    /// </summary>
    public class ADCPDeviceNet : Form
    {
        #region 属性域
        /// <summary>
        /// zhd网络ADCP设备
        /// </summary>
        QuadatiaIFlow adcpDevice;
        /// <summary>
        /// adcp设置
        /// </summary>
        FCollector.DataStruct.IFlowDevice adcpSetting;
        /// <summary>
        /// adcp命令发送
        /// </summary>
        iFlowSendCMD sendCMD;

        #endregion

        #region 构造函数
        /// <summary>
        /// 网络端口测试调试构造函数
        /// </summary>
        public ADCPDeviceNet()
        {
            sendCMD = new iFlowSendCMD();
            InitializeComponent();
            // InitializeComponent must run first, because Load writes these settings into controls
            // that it creates.
            adcpSetting = IFlowSys.IFowTask.iFlowDevice;
        }

        /// <summary>
        /// Takes a device that is already open, so Load can subscribe to it without the connect
        /// button being clicked.
        /// </summary>
        public ADCPDeviceNet(QuadatiaIFlow adcp) : this()
        {
            adcpDevice = adcp;
        }

        /// <summary>
        /// 窗体启动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NetPortDebug_Load(object sender, EventArgs e)
        {
            iPTextBoxExt.IPText = adcpSetting.IP;
            tbxPort.Text = adcpSetting.PortNumber.ToString();

            // With no device, Load only fills the two boxes.
            if (adcpDevice == null)
                return;
            if (adcpSetting.DeviceType == IFlowMessageType.DSP)
            {
                adcpDevice.DataAnalyzer.OnStateChange += DataAnalyzer_OnStateChange;
                adcpDevice.DataAnalyzer.State = adcpDevice.DataAnalyzer.State;
            }
        }
        #endregion

        #region 初始组件

        /// <summary>
        /// 连接
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnConnect_Click(object sender, EventArgs e)
        {
            if (!CheckPortNumInvalid())
            {
                MessageBox.Show(FCollector.Properties.Resources.strMsg_PortInvalid);
                return;
            }

            // The button text is the only connect/disconnect state, so it is compared with the two
            // resource strings.
            if (btnConnect.Text == Properties.Resources.strConnect)
            {
                // The text switches before the open succeeds. If the open or the handshake fails
                // below, a second click runs the disconnect branch.
                btnConnect.Text = Properties.Resources.strBreak;

                adcpSetting.DeviceType = IFlowMessageType.DSP;
                // The link opens on the address and port typed in the boxes.
                adcpSetting.IP = iPTextBoxExt.IPText;
                adcpSetting.PortNumber = int.Parse(tbxPort.Text);

                // The opened device is also stored globally, so other code that reads
                // IFlowSys.Device sees this link.
                adcpDevice = FDeviceManager.OpenQuadatiaIFlowNet(adcpSetting);
                IFlowSys.Device = adcpDevice;

                if (!adcpDevice.Comm.IsOpen)
                    return;

                adcpDevice.DataAnalyzer.OnStateChange += DataAnalyzer_OnStateChange;

                if (!adcpDevice.DataAnalyzer.Handshake(adcpDevice.Comm))
                    return;

                // Runs only after a successful handshake, and locks the address inputs until the
                // link is broken.
                btnNetReset.Enabled = false;
                iPTextBoxExt.Enabled = false;
                tbxPort.Enabled = false;

                return;
            }

            if (btnConnect.Text == Properties.Resources.strBreak)
            {
                if (adcpDevice != null)
                {
                    try
                    {
                        if (adcpDevice.Comm.IsOpen)
                        {
                            // Sends the reset command only while the link is open. Any exception
                            // is printed and ignored, so the teardown below still runs.
                            adcpDevice.Comm.Write(sendCMD.Reset);
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message ?? "");
                    }

                    // Marks the link as failed and detaches this form's handler before closing and
                    // disposing. Clearing the field makes ADCP return null and lets a later Load
                    // skip the subscription.
                    adcpDevice.DataAnalyzer.State = DeviceState.NetDeviceException;
                    adcpDevice.DataAnalyzer.OnStateChange -= this.DataAnalyzer_OnStateChange;

                    this.adcpDevice.Close();
                    this.adcpDevice.Dispose();
                    this.adcpDevice = null;
                }

                // Blocks the UI thread for half a second before the inputs are enabled again.
                Thread.Sleep(500);

                btnNetReset.Enabled = true;
                iPTextBoxExt.Enabled = true;
                tbxPort.Enabled = true;

                picStatus.Image = Properties.Resources.InValid;
                btnConnect.Text = Properties.Resources.strConnect;
            }
        }

        /// <summary>
        /// 采集机状态变化
        /// </summary>
        /// <param name="obj"></param>
        private void DataAnalyzer_OnStateChange(DeviceState obj)
        {
            // Copies the argument for the closure, because BeginInvoke runs the lambda later on
            // the UI thread.
            DeviceState sectorNum = obj;

            // Calls made before the form has a window handle are dropped; all others are queued to
            // the UI thread.
            if (!this.IsHandleCreated)
                return;

            // BeginInvoke posts the update without waiting, so the device thread that raised the
            // event is not held up.
            this.BeginInvoke(new EventHandler((sender, e) =>
            {
                if (sectorNum == DeviceState.NetDeviceException)
                {
                    this.picStatus.Image = Properties.Resources.InValid;
                    IFlowSys.DeviceState = (int)DeviceState.NetDeviceException;
                    return;
                }

                if (sectorNum == DeviceState.Normal)
                {
                    this.picStatus.Image = Properties.Resources.Normal;

                    // Frequency must hold at least six characters, or Substring throws. For
                    // example, "ABCDEF1200" gives "1200", followed by the serial number and the
                    // DSP and FPGA versions between the bracket strings.
                    this.textBox1.Text = IFlowSys.Frequency.Substring(6, (IFlowSys.Frequency.Length - 6)) + Properties.Resources.strBracketLeft
                        + IFlowSys.SerialNum + Properties.Resources.strBracketRight + Properties.Resources.StrDSP 
                        + IFlowSys.DSPSoftVersion + Properties.Resources.strBracketRight + Properties.Resources.StrFPGA 
                        + IFlowSys.FPGASoftVersion;

                    IFlowSys.DeviceState = (int)DeviceState.Normal;
                    return;
                }

                // A remote close only changes the picture and leaves IFlowSys.DeviceState as it
                // was.
                if (sectorNum == DeviceState.NetRemoteClosed)
                {
                    this.picStatus.Image = Properties.Resources.InValid;
                }
            }));
        }

        /// <summary>
        /// 检查端口设置是否异常
        /// </summary>
        public bool CheckPortNumInvalid()
        {
            string textPort;
            int i;

            // Returns true only for a whole number from 1 to 65534. An empty box, non-digits, or a
            // value too big for int all give false.
            textPort = tbxPort.Text;

            if (textPort == string.Empty)
            {
                return false;
            }

            if (!int.TryParse(textPort, out i))
            {
                return false;
            }

            if (i <= 0)
            {
                // Replaces a value of zero or below in the box; for example, "0" becomes "502",
                // the call returns false and the click shows the invalid-port message.
                tbxPort.Text = "502";
                return false;
            }
            if (i >= 65535)
            {
                // For example, "70000" is replaced with "65531" and still rejected, so the user
                // has to click again.
                tbxPort.Text = "65531";
                return false;
            }

            return true;
        }

        /// <summary>
        /// 端口设置按键事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbxPort_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Digits and backspace (char 8) reach the box; any other key is marked handled and
            // dropped. Pasted text is not filtered here.
            if (!char.IsDigit(e.KeyChar))
            {
                if (e.KeyChar != (char)8)
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// 关闭连接窗口时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ADCPDeviceNet_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only the handler is detached; the device stays open, and the owner can still reach
            // it through ADCP.
            if (this.adcpDevice != null)
            {
                this.adcpDevice.DataAnalyzer.OnStateChange -= this.DataAnalyzer_OnStateChange;
            }

            // The settings file path is built from the application's startup folder, and the
            // parameters are saved on every close.
            string clientSettingPath = Application.StartupPath + "\\Dat\\Client\\clientSetting.dat";
            IFlowSys.IFowTask.SaveDeviceParam(clientSettingPath);
            // Setting DialogResult during FormClosing makes ShowDialog return OK however the
            // window was closed.
            DialogResult = DialogResult.OK;
        }
        #endregion

        #region 属性设置

        /// <summary>
        /// ADCP
        /// </summary>
        public QuadatiaIFlow ADCP
        {
            // Null before any connection and after a disconnect.
            get { return adcpDevice; }
        }

        /// <summary>
        /// 重写dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Disposes only the designer components container; the device is closed by the
            // disconnect branch, not here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 组件设计器相关
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region 设计器生成代码
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = 
                new System.ComponentModel.ComponentResourceManager(typeof(ADCPDeviceNet));
            groupBox1 = new GroupBox();
            iPTextBoxExt = new ControlLib.IPTextBox();
            btnNetReset = new Button();
            textBox1 = new TextBox();
            tbxPort = new TextBox();
            label2 = new Label();
            label1 = new Label();
            picStatus = new PictureBox();
            btnConnect = new Button();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(picStatus)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(groupBox1, "groupBox1");
            groupBox1.Controls.Add(iPTextBoxExt);
            groupBox1.Controls.Add(btnNetReset);
            groupBox1.Controls.Add(textBox1);
            groupBox1.Controls.Add(tbxPort);
            groupBox1.Controls.Add(label2);
            groupBox1.Controls.Add(label1);
            groupBox1.Name = "groupBox1";
            groupBox1.TabStop = false;
            // 
            // iPTextBoxExt
            // 
            resources.ApplyResources(iPTextBoxExt, "iPTextBoxExt");
            iPTextBoxExt.AutoValidate = AutoValidate.EnablePreventFocusChange;
            iPTextBoxExt.BackColor = System.Drawing.Color.Black;
            iPTextBoxExt.BorderStyle = BorderStyle.Fixed3D;
            iPTextBoxExt.Name = "iPTextBoxExt";
            iPTextBoxExt.IPText = resources.GetString("iPTextBoxExt.Value");
            // 
            // btnNetReset
            // 
            resources.ApplyResources(btnNetReset, "btnNetReset");
            btnNetReset.BackColor = System.Drawing.SystemColors.Control;
            btnNetReset.Name = "btnNetReset";
            btnNetReset.UseVisualStyleBackColor = false;
            // 
            // textBox1
            // 
            resources.ApplyResources(textBox1, "textBox1");
            textBox1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            textBox1.Name = "textBox1";
            // 
            // tbxPort
            // 
            resources.ApplyResources(tbxPort, "tbxPort");
            tbxPort.BackColor = System.Drawing.SystemColors.ControlLightLight;
            tbxPort.Name = "tbxPort";
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // picStatus
            // 
            resources.ApplyResources(picStatus, "picStatus");
            picStatus.Image = Properties.Resources.InValid;
            picStatus.Name = "picStatus";
            picStatus.TabStop = false;
            // 
            // btnConnect
            // 
            resources.ApplyResources(btnConnect, "btnConnect");
            btnConnect.BackColor = System.Drawing.SystemColors.Control;
            btnConnect.Name = "btnConnect";
            btnConnect.UseVisualStyleBackColor = false;
            btnConnect.Click += new EventHandler(btnConnect_Click);
            // 
            // ADCPDeviceNet
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(btnConnect);
            this.Controls.Add(picStatus);
            this.Controls.Add(groupBox1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "ADCPDeviceNet";
            this.FormClosing += new FormClosingEventHandler(ADCPDeviceNet_FormClosing);
            this.Load += new EventHandler(NetPortDebug_Load);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(picStatus)).EndInit();
            this.ResumeLayout(false);
        }
        
        #endregion
        #endregion

        #region 属性域
        /// <summary>
        /// groupBox1
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// picturStatus
        /// </summary>
        private System.Windows.Forms.PictureBox picStatus;
        /// <summary>
        /// buttonConnect
        /// </summary>
        private System.Windows.Forms.Button btnConnect;
        /// <summary>
        /// label2
        /// </summary>
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// label1
        /// </summary>
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// textBoxPort
        /// </summary>
        private System.Windows.Forms.TextBox tbxPort;
        /// <summary>
        /// textBox1
        /// </summary>
        private System.Windows.Forms.TextBox textBox1;
        /// <summary>
        /// buttonReset
        /// </summary>
        private System.Windows.Forms.Button btnNetReset;
        /// <summary>
        /// ipTextBoxExt1
        /// </summary>
        private ControlLib.IPTextBox iPTextBoxExt;
        #endregion
    }
    #endregion
}
