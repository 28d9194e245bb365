/*
 * Runs a tabbed dialog in which each device is set up on its own embedded setup form, and reports
 * which devices to keep. InitializeComponent builds the tabs, then InitializeDevice creates seven
 * setup forms around the devices held in the fields, or around null, and places each one in a tab.
 * When the dialog closes by any route other than Cancel, FormClosing reads the forms in a fixed
 * order and keeps each device that is open or non-null. It also sets flags in the shared static
 * task and status state and picks the profiler connection type. Callers then read the results
 * through the typed properties or their object-typed aliases.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FDeviceConnect
{
    /// <summary>
    /// Tabbed dialog that hosts one embedded setup form per device. On closing other than by Cancel
    /// it keeps whichever devices ended up connected and reports the profiler connection type in
    /// ADCPType.
    /// </summary>
    public class DeviceConnContainer : Form
    {
        /// <summary>
        /// These device fields start as the constructor's arguments, or null with the default
        /// constructor. They are replaced only in FormClosing's OK path; on Cancel they keep their
        /// starting values.
        /// </summary>
        private FDeviceDriver.QuadatiaIFlow adcpDevice;
        private DeviceDriver.GpsDriver.QuadatiaGpsEx gnssDevice;
        private DeviceDriver.QuadatiaCompass mruDevice;
        private DeviceDriver.QuadatiaSounder sounderDevice;
        private FDeviceDriver.QuadatiaIFlow_Server socketDevice;
        /// <summary>
        /// Set by btCancel_Click and read by FormClosing, then cleared there.
        /// </summary>
        private bool cancelled;

        /// <summary>
        /// 流速剖面仪实时数据通信设备命令、数据收发实例
        /// </summary>
        public FDeviceDriver.QuadatiaIFlow ADCP { get { return adcpDevice; } }
        /// <summary>
        /// GNSS实时数据通信设备命令、数据收发实例
        /// </summary>
        public DeviceDriver.GpsDriver.QuadatiaGpsEx GNSS { get { return gnssDevice; } }
        /// <summary>
        /// MRU实时数据通信设备命令、数据收发实例
        /// </summary>
        public DeviceDriver.QuadatiaCompass MRU { get { return mruDevice; } }
        /// <summary>
        /// 测深仪实时数据通信设备命令、数据收发实例 
        /// </summary>
        public DeviceDriver.QuadatiaSounder SOUNDER { get { return sounderDevice; } }

        /// <summary>
        /// 主机端控制仪器实时数据通信设备命令、数据收发实例
        /// </summary>
        public FDeviceDriver.QuadatiaIFlow_Server ADCPNetPort { get { return socketDevice; } }
        /// <summary>
        /// 本次通信设备选择结果 主机或仪器
        /// </summary>
        public FCollector.DataStruct.IFlowMessageType ADCPType;

        // The programs read the devices above under these names.
        public object Gps { get { return gnssDevice; } }
        public object Gnss { get { return gnssDevice; } }
        public object device_GNSS { get { return gnssDevice; } }
        /// <summary>
        /// Each alias returns the same field as its typed property, so it shows the values after
        /// the dialog has closed; callers must cast the result back.
        /// </summary>
        public object ReadGps() { return gnssDevice; }
        public object Compass { get { return mruDevice; } }
        public object CompassDevice { get { return mruDevice; } }
        public object device_MRU { get { return mruDevice; } }
        public object ReadCompass() { return mruDevice; }
        public object Gadget { get { return adcpDevice; } }
        public object Iflow { get { return adcpDevice; } }
        public object device_IFlow { get { return adcpDevice; } }
        public object ReadADCP() { return adcpDevice; }
        public object Sounder { get { return sounderDevice; } }
        public object device_Sounder { get { return sounderDevice; } }
        public object ReadSounder() { return sounderDevice; }
        public object ADCP_Net { get { return socketDevice; } }
        public object ReadADCPNet() { return socketDevice; }

        /// <summary>
        /// GNSS配置部件
        /// </summary>
        private GNSSDevice gnssSet;
        /// <summary>
        /// ADCP配置部件
        /// </summary>
        private ADCPDeviceSerial adcpSet;
        /// <summary>
        /// MRU磁航向传感器配置部件
        /// </summary>
        private CompassDevice1 mruSet;
        /// <summary>
        /// 测深仪配置部件
        /// </summary>
        private solteRio.Connect.DepthDeviceForm sounderSet;

        /// <summary>
        /// 仪器设备配置部件
        /// </summary>
        private ADCPDeviceSelf autoSet;
        /// <summary>
        /// 网口服务端ADCP配置部件
        /// </summary>
        private NetPortDebug adcpNetS;
        /// <summary>
        /// 网口客户端ADCP配置部件
        /// </summary>
        private ADCPDeviceNet adcpNetC;

        /// <summary>
        /// This is the designer container, and Dispose is the only place it is disposed.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panelADCP;
        private System.Windows.Forms.Button btOK;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.TabControl tabEquipment;
        private System.Windows.Forms.TabPage tpGNSS;
        private System.Windows.Forms.TabPage tpCompass;
        private System.Windows.Forms.TabPage tpSounder;
        private System.Windows.Forms.TabPage tpAuto;
        private System.Windows.Forms.Panel panelSounder;
        private System.Windows.Forms.Panel panelAuto;
        private System.Windows.Forms.Panel panelCompass;
        private System.Windows.Forms.Panel panelGNSS;
        private System.Windows.Forms.TabPage tpADCP;
        /// <summary>
        /// These two are TabPages rather than Panels, so the network setup forms are added straight
        /// to the tab pages.
        /// </summary>
        private System.Windows.Forms.TabPage PanelNetS;
        private System.Windows.Forms.TabPage PanelNetC;

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public DeviceConnContainer()
        {
             // This must come before InitializeDevice, because that method adds the setup forms to
             // the panels created here.
             InitializeComponent();
            InitializeDevice();
        }
        /// <summary>
        /// 以当前已连接的设备构造：各配置部件沿用这些设备
        /// </summary>
        public DeviceConnContainer(FDeviceDriver.QuadatiaIFlow adcp, DeviceDriver.GpsDriver.QuadatiaGpsEx gnss, DeviceDriver.QuadatiaCompass mru,
            DeviceDriver.QuadatiaSounder sounder, FDeviceDriver.QuadatiaIFlow_Server socket, FCollector.DataStruct.IFlowMessageType adcpType)
        {
            // The fields and ADCPType must be set before InitializeDevice, because it reads
            // ADCPType to choose which of the three ADCP setup forms receives the current ADCP.
            adcpDevice = adcp;
            gnssDevice = gnss;
            mruDevice = mru;
            sounderDevice = sounder;
            socketDevice = socket;
            ADCPType = adcpType;
            InitializeComponent();
            InitializeDevice();
        }
        /// <summary>
        /// 设备配置容器构造时 设备部件实例化
        /// </summary>
        private void InitializeDevice()
        {
            //串口配置部件 仅串口通信时沿用当前ADCP设备
            adcpSet = new ADCPDeviceSerial(ADCPType == FCollector.DataStruct.IFlowMessageType.Master ? adcpDevice : null);
            // A Form can only be added to another control's Controls when TopLevel is false;
            // WinForms throws otherwise.
            adcpSet.TopLevel = false;                   //非独立窗体 嵌入ADCP串口配置Panel
            adcpSet.FormBorderStyle = FormBorderStyle.None;
            adcpSet.Visible = true;

            // gnssDevice is passed as it is, which is null when the default constructor was used.
            gnssSet = new GNSSDevice(gnssDevice);       //GNSS设备
            gnssSet.TopLevel = false;                   //非独立窗体 嵌入GNSS设备配置Panel
            gnssSet.FormBorderStyle = FormBorderStyle.None;
            gnssSet.Visible = true;

            mruSet = new CompassDevice1(mruDevice);     //MRU磁航向传感器设备
            mruSet.TopLevel = false;                    //非独立窗体 嵌入MRU磁航向传感器配置Panel
            mruSet.FormBorderStyle = FormBorderStyle.None;
            mruSet.Visible = true;

            //仪器配置部件 仅仪器自身通信时沿用当前ADCP设备
            autoSet = new ADCPDeviceSelf(ADCPType == FCollector.DataStruct.IFlowMessageType.NetPort ? adcpDevice : null);
            autoSet.TopLevel = false;                   //非独立窗体 嵌入仪器配置Panel
            autoSet.FormBorderStyle = FormBorderStyle.None;
            autoSet.Visible = true;

            // Unlike the other setup forms, this one is not given the current sounder.
            sounderSet = new solteRio.Connect.DepthDeviceForm();  //测深仪设备
            sounderSet.TopLevel = false;                    //非独立窗体 嵌入测深仪配置Panel
            sounderSet.FormBorderStyle = FormBorderStyle.None;
            sounderSet.Visible = true;

            // The server socket device is handed over whatever ADCPType is.
            adcpNetS = new NetPortDebug(socketDevice);  //网口服务端
            adcpNetS.TopLevel = false;                  //非独立窗体 嵌入ADCP网口配置Panel
            adcpNetS.FormBorderStyle = FormBorderStyle.None;
            adcpNetS.Visible = true;

            //网口客户端 仅网口客户端通信时沿用当前ADCP设备
            adcpNetC = new ADCPDeviceNet(ADCPType == FCollector.DataStruct.IFlowMessageType.LoggerNet ? adcpDevice : null);
            adcpNetC.TopLevel = false;                  //非独立窗体 嵌入ADCP网口配置Panel
            adcpNetC.FormBorderStyle = FormBorderStyle.None;
            adcpNetC.Visible = true;

            // Each setup form is added to its own tab, so each one shows only when its tab is
            // selected.
            panelADCP.Controls.Add(adcpSet);
            panelGNSS.Controls.Add(gnssSet);
            panelCompass.Controls.Add(mruSet);
            panelAuto.Controls.Add(autoSet);
            panelSounder.Controls.Add(sounderSet);
            PanelNetS.Controls.Add(adcpNetS);
            PanelNetC.Controls.Add(adcpNetC);
            // Mono's modal loop disables every other open form, these embedded pages too: enable them once shown.
            Shown += (s, e) => { foreach (Form page in new Form[] { adcpSet, gnssSet, mruSet, autoSet, sounderSet, adcpNetS, adcpNetC }) page.Enabled = true; };
        }

        #region Form Control
        /// <summary>
        /// 设备配置容器关闭前
        /// </summary>
        private void DeviceConnContainer_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancel closes the embedded forms and keeps the devices and type the dialog was
            // handed.
            if (cancelled)
            {
                // Cleared so the flag does not carry over into another close of the same instance.
                cancelled = false;
                adcpSet.Close();
                gnssSet.Close();
                mruSet.Close();
                autoSet.Close();
                sounderSet.Close();
                adcpNetS.Close();
                adcpNetC.Close();
                // The fields and ADCPType are left untouched, so the getters return what the
                // constructor set.
                DialogResult = DialogResult.Cancel;
                return;
            }
            // The serial result is taken as the baseline even when it is null, with type Master;
            // the network client and self-connection checks below can override it.
            adcpDevice = adcpSet.ADCP;      //ADCP串口设备赋值
            ADCPType = FCollector.DataStruct.IFlowMessageType.Master;

            // A device counts only if its port is open. The shared flags below are only ever set
            // to true here and are never cleared.
            if (gnssSet.GNSS != null && gnssSet.GNSS.Comm.IsOpen)     //GNSS为可选项 可能未接 需要判空
            {
                gnssDevice = gnssSet.GNSS;
                // StatusChange is called after GPSStatus is set, so that whatever it triggers sees
                // the new value.
                FCollector.DataStruct.IFlowSys.IFowTask.GNSSEnable = true;
                FCollector.DataStruct.iFlowAcquireStatue.GPSStatus = true;
                FCollector.DataStruct.iFlowAcquireStatue.StatusChange();
            }
            if (mruSet.MRU != null && mruSet.MRU.Comm.IsOpen)        //MRU为可选项 可能未接 需要判空
            {
                mruDevice = mruSet.MRU;
                FCollector.DataStruct.IFlowSys.IFowTask.MRUEnable = true;
            }
            // If this check passes, it overrides the serial baseline. For example, with the serial
            // form open but the self-connection form also open, adcpDevice becomes SelfADCP and
            // the type becomes NetPort.
            if (autoSet.SelfADCP != null && autoSet.SelfADCP.Comm.IsOpen)
            {
                adcpDevice = autoSet.SelfADCP;  //通过仪器配置部件设置ADCP
                ADCPType = FCollector.DataStruct.IFlowMessageType.NetPort;
            }
            if (sounderSet.Sounder != null && sounderSet.Sounder.Comm.IsOpen)    //测深仪为可选项 可能未接 需要判空
            {
                sounderDevice = sounderSet.Sounder;
                // DepthFlag is set to 1 only when the sounder's port is open; otherwise the value
                // is left as it was.
                FCollector.DataStruct.IFlowSys.IFowTask.ParaSet.DepthFlag = 1;
            }
            // Only null is checked here, not whether the socket is open, and ADCPType is not
            // changed.
            if (adcpNetS.adcpSocket != null)          //ADCP网口服务端非空
            {
                socketDevice = adcpNetS.adcpSocket;     //服务端仪器设备赋值
            }
            // This check runs last, so it wins. For example, if both the self-connection form and
            // the network client form hold devices, the result is adcpNetC.ADCP with type
            // LoggerNet.
            if (adcpNetC.ADCP != null)          //ADCP网口客户端非空
            {
                adcpDevice = adcpNetC.ADCP;     //ADCP设备赋值
                ADCPType = FCollector.DataStruct.IFlowMessageType.LoggerNet;
            }

            // The setup forms are closed only after all their properties have been read above.
            adcpSet.Close();                //本地配置容器关闭
            gnssSet.Close();
            mruSet.Close();
            autoSet.Close();
            sounderSet.Close();
            adcpNetS.Close();
            adcpNetC.Close();
            // Set on every close other than Cancel, the window frame's too.
            DialogResult = DialogResult.OK;         //OK
        }
        /// <summary>
        /// OK
        /// </summary>
        private void btOK_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing with cancelled still false, so the OK path runs.
            Close();
        }
        /// <summary>
        /// Cancel
        /// </summary>
        private void btCancel_Click(object sender, EventArgs e)
        {
            // Marks the close so the connected devices are not kept and the result is Cancel.
            cancelled = true;
            Close();
        }
        private void tabEquipment_Selected(object sender, TabControlEventArgs e)
        {
            
        }
        #endregion

        /// <summary>
        /// Disposes the designer container only when called from Dispose(), then hands over to
        /// Form's own disposal.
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
        /// Layout, text and sizes come from the form's resources through ApplyResources, between
        /// SuspendLayout and ResumeLayout. The tabs are added in the order ADCP, GNSS, compass,
        /// sounder, self-connection, network server and network client. The FormClosing hook that
        /// drives the result logic is attached near the end.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceConnContainer));
            this.panelADCP = new System.Windows.Forms.Panel();
            this.btOK = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.tabEquipment = new System.Windows.Forms.TabControl();
            this.tpADCP = new System.Windows.Forms.TabPage();
            this.tpGNSS = new System.Windows.Forms.TabPage();
            this.panelGNSS = new System.Windows.Forms.Panel();
            this.tpCompass = new System.Windows.Forms.TabPage();
            this.panelCompass = new System.Windows.Forms.Panel();
            this.tpSounder = new System.Windows.Forms.TabPage();
            this.panelSounder = new System.Windows.Forms.Panel();
            this.tpAuto = new System.Windows.Forms.TabPage();
            this.panelAuto = new System.Windows.Forms.Panel();
            this.PanelNetS = new System.Windows.Forms.TabPage();
            this.PanelNetC = new System.Windows.Forms.TabPage();
            this.tabEquipment.SuspendLayout();
            this.tpADCP.SuspendLayout();
            this.tpGNSS.SuspendLayout();
            this.tpCompass.SuspendLayout();
            this.tpSounder.SuspendLayout();
            this.tpAuto.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelADCP
            // 
            resources.ApplyResources(this.panelADCP, "panelADCP");
            this.panelADCP.BackColor = System.Drawing.SystemColors.Window;
            this.panelADCP.Name = "panelADCP";
            // 
            // btOK
            // 
            resources.ApplyResources(this.btOK, "btOK");
            this.btOK.BackColor = System.Drawing.SystemColors.Control;
            this.btOK.Name = "btOK";
            this.btOK.UseVisualStyleBackColor = false;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btCancel
            // 
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.BackColor = System.Drawing.SystemColors.Control;
            this.btCancel.Name = "btCancel";
            this.btCancel.UseVisualStyleBackColor = false;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // tabEquipment
            // 
            resources.ApplyResources(this.tabEquipment, "tabEquipment");
            this.tabEquipment.Controls.Add(this.tpADCP);
            this.tabEquipment.Controls.Add(this.tpGNSS);
            this.tabEquipment.Controls.Add(this.tpCompass);
            this.tabEquipment.Controls.Add(this.tpSounder);
            this.tabEquipment.Controls.Add(this.tpAuto);
            this.tabEquipment.Controls.Add(this.PanelNetS);
            this.tabEquipment.Controls.Add(this.PanelNetC);
            this.tabEquipment.Name = "tabEquipment";
            this.tabEquipment.SelectedIndex = 0;
            this.tabEquipment.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabEquipment_Selected);
            // 
            // tpADCP
            // 
            resources.ApplyResources(this.tpADCP, "tpADCP");
            this.tpADCP.Controls.Add(this.panelADCP);
            this.tpADCP.Name = "tpADCP";
            this.tpADCP.UseVisualStyleBackColor = true;
            // 
            // tpGNSS
            // 
            resources.ApplyResources(this.tpGNSS, "tpGNSS");
            this.tpGNSS.Controls.Add(this.panelGNSS);
            this.tpGNSS.Name = "tpGNSS";
            this.tpGNSS.UseVisualStyleBackColor = true;
            // 
            // panelGNSS
            // 
            resources.ApplyResources(this.panelGNSS, "panelGNSS");
            this.panelGNSS.BackColor = System.Drawing.SystemColors.Window;
            this.panelGNSS.Name = "panelGNSS";
            // 
            // tpCompass
            // 
            resources.ApplyResources(this.tpCompass, "tpCompass");
            this.tpCompass.Controls.Add(this.panelCompass);
            this.tpCompass.Name = "tpCompass";
            this.tpCompass.UseVisualStyleBackColor = true;
            // 
            // panelCompass
            // 
            resources.ApplyResources(this.panelCompass, "panelCompass");
            this.panelCompass.BackColor = System.Drawing.SystemColors.Window;
            this.panelCompass.Name = "panelCompass";
            // 
            // tpSounder
            // 
            resources.ApplyResources(this.tpSounder, "tpSounder");
            this.tpSounder.Controls.Add(this.panelSounder);
            this.tpSounder.Name = "tpSounder";
            this.tpSounder.UseVisualStyleBackColor = true;
            // 
            // panelSounder
            // 
            resources.ApplyResources(this.panelSounder, "panelSounder");
            this.panelSounder.BackColor = System.Drawing.SystemColors.Window;
            this.panelSounder.Name = "panelSounder";
            // 
            // tpAuto
            // 
            resources.ApplyResources(this.tpAuto, "tpAuto");
            this.tpAuto.Controls.Add(this.panelAuto);
            this.tpAuto.Name = "tpAuto";
            this.tpAuto.UseVisualStyleBackColor = true;
            // 
            // panelAuto
            // 
            resources.ApplyResources(this.panelAuto, "panelAuto");
            this.panelAuto.BackColor = System.Drawing.SystemColors.Window;
            this.panelAuto.Name = "panelAuto";
            // 
            // PanelNetS
            // 
            resources.ApplyResources(this.PanelNetS, "PanelNetS");
            this.PanelNetS.Name = "PanelNetS";
            this.PanelNetS.UseVisualStyleBackColor = true;
            // 
            // PanelNetC
            // 
            resources.ApplyResources(this.PanelNetC, "PanelNetC");
            this.PanelNetC.Name = "PanelNetC";
            this.PanelNetC.UseVisualStyleBackColor = true;
            // 
            // DeviceConnContainer
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.tabEquipment);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOK);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeviceConnContainer";
            this.ShowIcon = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DeviceConnContainer_FormClosing);
            this.tabEquipment.ResumeLayout(false);
            this.tpADCP.ResumeLayout(false);
            this.tpGNSS.ResumeLayout(false);
            this.tpCompass.ResumeLayout(false);
            this.tpSounder.ResumeLayout(false);
            this.tpAuto.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
