using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Threading;
using System.IO.Ports;
using System.Text;

using System.Threading.Tasks;
using System.Windows.Forms;

using QUADATIA.CommunicationLibrary;

using HCollector.DataSturct;
using HCollector.Controls;

using FCollector.DataStruct;

using solteRioDriver;

namespace solteRio.Connect
{
    public class HADCPDevice : Form {

        private solteRioDriver.QuadatiaHIFlow adcpDevice;
        public solteRioDriver.QuadatiaHIFlow ADCP
        {
            get { return adcpDevice; }
        }

        /// <summary>
        /// 直那模式
        /// </summary>
        public bool IsDL
        {
            get { return cbxDirectConnect.Checked; }
        }

        /// <summary>
        /// 设备设置
        /// </summary>
        private IFlowDevice adcpSetting;

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbPortName;
        private System.Windows.Forms.ComboBox cbBaudRate;
        private System.Windows.Forms.Button btnStartTest;
        private System.Windows.Forms.Button btnComProperty;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox txbFPGASoftVersion;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txbSerialNum;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txbDSPSoftVersion;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txbFirmVersion;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.PictureBox picStatus;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtHandShake;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Label label3;
        private CheckBox cbxDirectConnect;

        public HADCPDevice()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
            //设置动画双缓冲
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
            //设置控件动画
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);

            adcpSetting = FCollector.DataStruct.IFlowSys.IFowTask.iFlowDevice;

            InitializeSetting();
		}

        public HADCPDevice(solteRioDriver.QuadatiaHIFlow adcp) : this()
        {
            adcpDevice = adcp;
        }

        #region 窗体方法

        private void DataAnalyzer_OnReceiveSend(string obj)
        {
            if (this.InvokeRequired)
            {
                Action<string> action = DataAnalyzer_OnReceiveSend;
                this.BeginInvoke(action, obj);
            }
            else
            {
                obj = obj.Replace("interception\r\n", "");

                txtHandShake.Text += obj + "\r\n";

                txtHandShake.Focus();
                txtHandShake.Select(txtHandShake.TextLength, 0);
                txtHandShake.ScrollToCaret();
            }
        }

        /// <summary>
        /// 开始流速仪设备测试
        /// </summary>
        private void btnStartTest_Click(object sender, System.EventArgs e)
        {
            bool isSelf = cbxDirectConnect.Checked;

            //判断用户的操作
            if (adcpDevice == null || !adcpDevice.Comm.IsOpen)
            {
                cbBaudRate.Enabled = false;
                cbPortName.Enabled = false;

                btnStartTest.Text = Properties.Resources.strBreak;

                btnComProperty.Enabled = false;

                Application.DoEvents();

                Task.Factory.StartNew(() =>
                {
                    if (this.IsHandleCreated)
                    {
                        this.Invoke(new EventHandler((o, a) =>
                        {
                            adcpSetting.DeviceType = IFlowMessageType.Normal;
                            adcpSetting.FormatName = "";

                            this.adcpDevice = HDeviceManager.OpenQuadatiaIFlowBreak(this.adcpSetting, !isSelf);

                            if (adcpDevice.Comm.IsOpen)
                            {
                                adcpDevice.DataAnalyzer.OnStateChange += DataAnalyzer_OnStateChange;
                                adcpDevice.DataAnalyzer.OnReceiveSend += DataAnalyzer_OnReceiveSend;

                                //设备发送消息
                                if (isSelf)
                                    adcpDevice.DataAnalyzer.SelfSending(adcpDevice.Comm);
                                else
                                    adcpDevice.DataAnalyzer.StopSending(adcpDevice.Comm);

                                // 控制系统变量
                                FCollector.DataStruct.IFlowSys.Device = adcpDevice;
                            }
                            else
                            {
                                btnStartTest.Text = Properties.Resources.strConnect;

                                cbBaudRate.Enabled = true;
                                cbPortName.Enabled = true;

                                btnComProperty.Enabled = true;

                                adcpDevice = null;
                            }
                        }));
                    }
                });
            }
            else
            {
                if (!isSelf)
                {
                    try
                    {
                        adcpDevice.Comm.Write(iHCollector.DataStruct.iHFlowSys.Command.Reset);
                    }
                    catch (System.Exception ex)
                    {
                        Console.WriteLine(ex.Message ?? "");
                    }
                }

                adcpDevice.DataAnalyzer.State = HDeviceState.Closed;

                adcpDevice.DataAnalyzer.OnStateChange -= DataAnalyzer_OnStateChange;
                adcpDevice.DataAnalyzer.OnReceiveSend -= DataAnalyzer_OnReceiveSend;

                adcpDevice.Close();
                adcpDevice.Dispose();

                adcpDevice = null;

                Thread.Sleep(500);

                btnComProperty.Enabled = true;

                cbBaudRate.Enabled = true;
                cbPortName.Enabled = true;

                picStatus.Image = Properties.Resources.InValid;

                btnStartTest.Text = Properties.Resources.strConnect;

                txbFirmVersion.Text = "";
                txbDSPSoftVersion.Text = "";
                txbSerialNum.Text = "";
                txbFPGASoftVersion.Text = "";
            }
        }

        /// <summary>
        /// 设备状态更改
        /// </summary>
        void DataAnalyzer_OnStateChange(HDeviceState obj)
        {
            if (this.IsHandleCreated)
            {                
                EventHandler action = (o, a) =>
                {
                    var state = obj;

                    if (state == HDeviceState.Receive || state == HDeviceState.NotSend)
                    {
                        picStatus.Image = Properties.Resources.Normal;

                        if (FCollector.DataStruct.IFlowSys.Frequency != null && FCollector.DataStruct.IFlowSys.Frequency.Length >= 6)
                        {
                            txbFirmVersion.Text = FCollector.DataStruct.IFlowSys.Frequency.Substring(6, FCollector.DataStruct.IFlowSys.Frequency.Length - 6);
                        }

                        if (FCollector.DataStruct.IFlowSys.SerialNum != null)
                        {
                            txbSerialNum.Text = FCollector.DataStruct.IFlowSys.SerialNum;
                        }

                        if (FCollector.DataStruct.IFlowSys.DSPSoftVersion != null)
                        {
                            txbDSPSoftVersion.Text = FCollector.DataStruct.IFlowSys.DSPSoftVersion;
                        }

                        if (FCollector.DataStruct.IFlowSys.FPGASoftVersion != null)
                        {
                            txbFPGASoftVersion.Text = FCollector.DataStruct.IFlowSys.FPGASoftVersion;
                        }
                    }
                    else if (state == HDeviceState.Sending)
                    {
                        picStatus.Image = Properties.Resources.Normal;
                    }
                    else if (state == HDeviceState.Closed)
                    {
                        picStatus.Image = Properties.Resources.InValid;
                    }

                };

                this.BeginInvoke(action);
            }
        }

        /// <summary>
        /// 选择串口时
        /// </summary>
        private void cbComName_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (cbPortName.SelectedIndex == 0)
                adcpSetting.PortName = "";
            else
                adcpSetting.PortName = (string)cbPortName.SelectedItem;
        }
        #endregion

        #region 窗体加载

        /// <summary>
        /// 载入可用的串口和波特率
        /// </summary>
        private void FrmDeviceConnect_Load(object sender, System.EventArgs e)
        {
            UpdateComName();

            UpdateComBaund();

            if (this.adcpDevice != null)
            {
                this.adcpDevice.DataAnalyzer.OnStateChange +=  DataAnalyzer_OnStateChange;
                this.adcpDevice.DataAnalyzer.State = this.adcpDevice.DataAnalyzer.State;
                this.adcpDevice.DataAnalyzer.OnReceiveSend += DataAnalyzer_OnReceiveSend;
            }

            //ADCP直连模式
            if (iHCollector.DataStruct.iHFlowSys.HdeviceType == iHCollector.DataStruct.HDeviceType.HIFlowDirect)
            {
                cbxDirectConnect.Checked = true;
            }
            else {
                cbxDirectConnect.Checked = false;
            }
        }

        /// <summary>
        /// 软件加载的时候更新串口
        /// </summary>
        private void UpdateComName() 
        {
            //搜索所有的串口
            string[] SSS = SerialPort.GetPortNames();

            //将搜索到的串口名字添加到ComboBox中
            cbPortName.BeginUpdate();
            cbPortName.Items.Clear();
            cbPortName.Items.Add(Properties.Resources.StringClosePort);
            for (int i = 0; i < SSS.Length; i++)
            {
                var m = SSS[i];
                cbPortName.Items.Add(m);
            }
            cbPortName.EndUpdate();
        }

        /// <summary>
        /// 绑定串口波特率
        /// </summary>
        private void UpdateComBaund()
        {
            //将可能的波特率添加到cbBaudRate中
            cbBaudRate.BeginUpdate();
            cbBaudRate.Items.Clear();
            cbBaudRate.Items.Add(4800);
            cbBaudRate.Items.Add(9600);
            cbBaudRate.Items.Add(19200);
            cbBaudRate.Items.Add(38400);
            cbBaudRate.Items.Add(57600);
            cbBaudRate.Items.Add(115200);
            cbBaudRate.EndUpdate();
        }

        private void InitializeSetting()
        {
            foreach (var item in cbPortName.Items)
            {
                if (item.ToString() == adcpSetting.PortName)
                {
                    cbPortName.SelectedItem = item;
                    break;
                }
            }
            
            foreach (var item in cbBaudRate.Items)
            {
                if (item.ToString() == adcpSetting.BaudRate.ToString())
                {
                    cbBaudRate.SelectedItem = item;
                    break;
                }
            }
        }

        #endregion

        #region 窗体事件
        private void cbBaudRate_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            int baud;
            if (cbBaudRate.SelectedItem != null && int.TryParse(cbBaudRate.SelectedItem.ToString(), out baud))
                adcpSetting.BaudRate = baud;
        }

        /// <summary>
        /// 加载已经连接的
        /// </summary>
        private void FrmDeviceConnect_Shown(object sender, System.EventArgs e)
        {
            //已经和端口连接的
            if (cbPortName.Items.Contains(FCollector.DataStruct.IFlowSys.IFowTask.iFlowDevice.PortName)) {
                cbPortName.SelectedItem = FCollector.DataStruct.IFlowSys.IFowTask.iFlowDevice.PortName;
            }
            else
            {
                cbPortName.SelectedIndex = 0;
            }

            cbBaudRate.SelectedItem = FCollector.DataStruct.IFlowSys.IFowTask.iFlowDevice.BaudRate;
        }
        #endregion

        /// <summary>
        /// 退出的时候保存端口参数
        /// </summary>
        private void FrmDeviceConnect_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            var fileName = System.Windows.Forms.Application.StartupPath + "\\Config.xml";

            FCollector.DataStruct.IFlowSys.IFowTask.SaveDeviceParam(fileName);

            if (adcpDevice != null) {
                adcpDevice.DataAnalyzer.OnStateChange -= DataAnalyzer_OnStateChange;
                adcpDevice.DataAnalyzer.OnReceiveSend -= DataAnalyzer_OnReceiveSend;
            }

            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void btnComProperty_Click(object sender, System.EventArgs e)
        {
            SetPortForm fdlg = new SetPortForm(adcpSetting.Settings);
            if (fdlg.ShowDialog() == DialogResult.OK)
            {
                adcpSetting.Settings = fdlg.Settings;
            }
        }
        /// <summary>
        /// 清除数据
        /// </summary>
        private void btClear_Click(object sender, System.EventArgs e)
        {
            txtHandShake.Text = "";
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HADCPDevice));
            this.label1 = new System.Windows.Forms.Label();
            this.cbPortName = new System.Windows.Forms.ComboBox();
            this.cbBaudRate = new System.Windows.Forms.ComboBox();
            this.btnStartTest = new System.Windows.Forms.Button();
            this.btnComProperty = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.cbxDirectConnect = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnClear = new System.Windows.Forms.Button();
            this.txtHandShake = new System.Windows.Forms.TextBox();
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
            this.cbPortName.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.cbPortName.FormattingEnabled = true;
            this.cbPortName.Name = "cbPortName";
            this.cbPortName.SelectedIndexChanged += new System.EventHandler(this.cbComName_SelectedIndexChanged);
            // 
            // cbBaudRate
            // 
            resources.ApplyResources(this.cbBaudRate, "cbBaudRate");
            this.cbBaudRate.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.cbBaudRate.FormattingEnabled = true;
            this.cbBaudRate.Items.AddRange(new object[] {
            resources.GetString("cbBaudRate.Items"),
            resources.GetString("cbBaudRate.Items1")});
            this.cbBaudRate.Name = "cbBaudRate";
            this.cbBaudRate.SelectedIndexChanged += new System.EventHandler(this.cbBaudRate_SelectedIndexChanged);
            // 
            // btnStartTest
            // 
            resources.ApplyResources(this.btnStartTest, "btnStartTest");
            this.btnStartTest.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btnStartTest.Name = "btnStartTest";
            this.btnStartTest.UseVisualStyleBackColor = false;
            this.btnStartTest.Click += new System.EventHandler(this.btnStartTest_Click);
            // 
            // btnComProperty
            // 
            resources.ApplyResources(this.btnComProperty, "btnComProperty");
            this.btnComProperty.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btnComProperty.Name = "btnComProperty";
            this.btnComProperty.UseVisualStyleBackColor = false;
            this.btnComProperty.Click += new System.EventHandler(this.btnComProperty_Click);
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.cbxDirectConnect);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.btnClear);
            this.groupBox3.Controls.Add(this.txtHandShake);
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
            // cbxDirectConnect
            // 
            resources.ApplyResources(this.cbxDirectConnect, "cbxDirectConnect");
            this.cbxDirectConnect.Name = "cbxDirectConnect";
            this.cbxDirectConnect.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // btnClear
            // 
            resources.ApplyResources(this.btnClear, "btnClear");
            this.btnClear.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btnClear.Name = "btnClear";
            this.btnClear.UseVisualStyleBackColor = false;
            this.btnClear.Click += new System.EventHandler(this.btClear_Click);
            // 
            // txtHandShake
            // 
            resources.ApplyResources(this.txtHandShake, "txtHandShake");
            this.txtHandShake.Name = "txtHandShake";
            // 
            // txbFPGASoftVersion
            // 
            resources.ApplyResources(this.txbFPGASoftVersion, "txbFPGASoftVersion");
            this.txbFPGASoftVersion.BackColor = System.Drawing.SystemColors.Window;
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
            this.txbSerialNum.BackColor = System.Drawing.SystemColors.Window;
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
            this.txbDSPSoftVersion.BackColor = System.Drawing.SystemColors.Window;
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
            this.txbFirmVersion.BackColor = System.Drawing.SystemColors.Window;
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
            this.picStatus.Image = Properties.Resources.InValid;
            this.picStatus.InitialImage = Properties.Resources.InValid;
            this.picStatus.Name = "picStatus";
            this.picStatus.TabStop = false;
            // 
            // HADCPDevice
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.picStatus);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.btnStartTest);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "HADCPDevice";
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
