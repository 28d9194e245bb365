using System;
using System.ComponentModel;
using System.Windows.Forms;
using solteRioDriver;
using solteRioDriver.Controls;
using iHCollector.DataStruct;
using HCollector.FunctionClass;
using QUADATIA.CommunicationLibrary;

namespace solteRio.Connect
{
    /// <summary>
    /// 水文设备连接--同时连接流速和水位设备
    /// </summary>
    public partial class DeviceConnectForm : Form
    {       
        /// <summary>
        ///flow Device
        /// </summary>
        HADCPDevice adcpSet;

        /// <summary>
        /// water level device
        /// </summary>
        WaterLevelForm waterLevel;

        /// <summary>
        /// H ADCP
        /// </summary>
        public QuadatiaHIFlow ADCP{get { return hflow; }}

        /// <summary>
        /// Water Level
        /// </summary>
        public QuadatiaWaterLevel WaterLevel{get { return levelDevice; }}
        QuadatiaHIFlow hflow;
        private IContainer components;
        QuadatiaWaterLevel levelDevice;
        bool cancelled;
        public DeviceConnectForm()
        {
        	// Runs before InitializeComponent, because the layout code reads its text and names
        	// through resource lookups.
        	PrepareRuntime();
        	AttachInstance(this);
        	// The resource helpers cast their arguments to the exact WinForms types, so a wrong
        	// object throws InvalidCastException here rather than failing silently.
        	InitializeComponent();
        }

        /// <summary>
        /// Opens the dialog on the devices already connected: the flow and level pages start from them.
        /// </summary>
        public DeviceConnectForm(QuadatiaHIFlow adcp, QuadatiaWaterLevel level) : this()
        {
        	hflow = adcp;
        	levelDevice = level;
        	InitializeDevice();
        }

        public object GetAdcpDevice()
        {
        	return hflow;
        }

        public object GetLevelDevice()
        {
        	return levelDevice;
        }

        /// <summary>
        /// initDevice
        /// </summary>
        private void InitializeDevice()
        {
        	// The flow page is made a child window with no border. A WinForms form can only be
        	// added to another control's Controls once TopLevel is false; otherwise Add throws.
        	adcpSet = new HADCPDevice(hflow);
        	SetTopLevel(adcpSet, false);
        	SetFormBorderStyle(adcpSet, FormBorderStyle.None);
        	// The level page is set up the same way. It is built from the current levelDevice, so
        	// an earlier gauge reappears on this page.
        	waterLevel = new WaterLevelForm(levelDevice);
        	SetTopLevel(waterLevel, false);
        	SetFormBorderStyle(waterLevel, FormBorderStyle.None);
        	// Add to the tab pages only after TopLevel is turned off, since adding first would
        	// throw.
        	AddControl(GetControls(tabHADCP), adcpSet);
        	AddControl(GetControls(tabDepth), waterLevel);
        	// Mono raises a page's Shown when it is made visible, before its Load fills its lists, and its modal
        	// loop disables every form open before it: the pages are made visible once the dialog is shown.
        	Shown += (s, e) => { SetVisible(adcpSet, true); SetVisible(waterLevel, true); };
        }
        
        /// <summary>
        /// keep the connected devices
        /// </summary>
        private void DeviceConnect_FormClosing(object sender, FormClosingEventArgs e)
        {
        	// Cancel closes the child forms and keeps the earlier devices and mode.
        	if (cancelled)
        	{
        		cancelled = false;
        		CloseForm(adcpSet);
        		CloseForm(waterLevel);
        		SetDialogResult(this, DialogResult.Cancel);
        		return;
        	}
        	// Reads the flow device before the child forms close, and replaces hflow on every
        	// close other than Cancel. adcpSet and waterLevel must already exist, or
        	// this throws.
        	hflow = (QuadatiaHIFlow)GetAdcp(adcpSet);
        	// The mode goes into the shared iHFlowSys setting, not this form, so other code sees
        	// it after the dialog is gone.
        	if (IsDownloadMode(adcpSet))
        	{
        		iHFlowSys.HdeviceType = HDeviceType.DL;
        	}
        	else
        	{
        		iHFlowSys.HdeviceType = HDeviceType.HADCP;
        	}
        	// Keeps the gauge only when its link is open. When it is null or closed, levelDevice
        	// stays at its earlier value rather than becoming null.
        	if (GetLevelDevice(waterLevel) != null && IsCommOpen(GetComm(GetLevelDevice(waterLevel))))
        	{
        		levelDevice = (QuadatiaWaterLevel)GetLevelDevice(waterLevel);
        	}
        	// Closing the child forms comes last, so their state has already been read above.
        	CloseForm(adcpSet);
        	CloseForm(waterLevel);
        	// The result is OK for every close other than Cancel.
        	SetDialogResult(this, DialogResult.OK);
        }

        /// <summary>
        /// connect device
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
        	// Closing starts the FormClosing handler, which does the saving.
        	CloseWindow(this);
        }

        /// <summary>
        /// not connect device
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
        	// Cancel marks the close so the selected devices are not kept and the result is Cancel.
        	cancelled = true;
        	CloseWindow(this);
        }

        /// <summary>
        /// releases resources
        /// </summary>
        protected override void Dispose(bool disposing)
        {
        	// Managed components are disposed only on an explicit Dispose, not during
        	// finalization.
        	if (disposing && components != null)
        	{
        		DisposeObject(components);
        	}
        	base.Dispose(disposing);
        }

        internal static void PrepareRuntime()
        {
            Startup.BootstrapHelper.Initialize();
        }

        /// <summary>
        /// These helpers cast their object argument to the WinForms type they need. A wrong or null
        /// argument throws InvalidCastException or NullReferenceException.
        /// </summary>
        /// <summary>
        /// Registers the form with the obfuscator's runtime; it does no work for a job.
        /// </summary>
        internal static void AttachInstance(object e)
        {
        }

        internal static void SetTopLevel(object e, bool g)
        {
            ((Form)e).TopLevel = g;
        }

        internal static void SetFormBorderStyle(object e, FormBorderStyle g)
        {
            ((Form)e).FormBorderStyle = g;
        }

        internal static void SetVisible(object e, bool g)
        {
            ((Control)e).Visible = g;
        }

        internal static object GetControls(object e)
        {
            return ((Control)e).Controls;
        }

        internal static void AddControl(object e, object g)
        {
            ((Control.ControlCollection)e).Add((Control)g);
        }

        internal static object GetAdcp(object e)
        {
            return ((HADCPDevice)e).ADCP;
        }

        internal static bool IsDownloadMode(object e)
        {
            return ((HADCPDevice)e).IsDL;
        }

        internal static object GetLevelDevice(object e)
        {
            return ((WaterLevelForm)e).LevelDevice;
        }

        internal static object GetComm(object e)
        {
            // Throws InvalidCastException unless the level device is a ReceiveEx with exactly
            // these type arguments.
            return ((ReceiveEx<ProtocolWaterLevel, WaterLevelInfo>)e).Comm;
        }

        internal static bool IsCommOpen(object e)
        {
            return ((ICommunication)e).IsOpen;
        }

        internal static void CloseForm(object e)
        {
            ((Form)e).Close();
        }

        internal static void SetDialogResult(object e, System.Windows.Forms.DialogResult g)
        {
            ((System.Windows.Forms.Form)e).DialogResult = g;
        }

        internal static void CloseWindow(object e)
        {
            ((Form)e).Close();
        }

        internal static void DisposeObject(object e)
        {
            ((System.IDisposable)e).Dispose();
        }

        internal static System.RuntimeTypeHandle ResolveTypeHandle(int token)
        {
            return Metadata.MetadataResolver.GetTypeHandle(token);
        }

        internal static Type ToType(System.RuntimeTypeHandle e)
        {
            return System.Type.GetTypeFromHandle(e);
        }

        internal static void SuspendTabLayout(object e)
        {
            ((Control)e).SuspendLayout();
        }

        internal static void SuspendFormLayout(object e)
        {
            ((Control)e).SuspendLayout();
        }

        internal static object GetResourceString(int e)
        {
            return ResourceAccess.ResourceLookup.GetString(e);
        }

        internal static void ApplyResourceText(object e, object g, object m)
        {
            ((System.ComponentModel.ComponentResourceManager)e).ApplyResources(g, (string)m);
        }

        internal static void SetControlName(object e, object g)
        {
            ((Control)e).Name = (string)g;
        }

        internal static void SetSelectedIndex(object e, int g)
        {
            ((System.Windows.Forms.TabControl)e).SelectedIndex = g;
        }

        internal static void SetTabVisualStyle(object e, bool g)
        {
            ((System.Windows.Forms.TabPage)e).UseVisualStyleBackColor = g;
        }

        internal static System.Drawing.Color GetWindowColor()
        {
            return System.Drawing.SystemColors.Window;
        }

        internal static void SetBackColor(object e, System.Drawing.Color g)
        {
            ((Control)e).BackColor = g;
        }

        internal static void SetButtonVisualStyle(object e, bool g)
        {
            ((System.Windows.Forms.ButtonBase)e).UseVisualStyleBackColor = g;
        }

        internal static void AddClickHandler(object e, object g)
        {
            ((Control)e).Click += (EventHandler)g;
        }

        internal static void SetAutoScaleMode(object e, System.Windows.Forms.AutoScaleMode g)
        {
            ((System.Windows.Forms.ContainerControl)e).AutoScaleMode = g;
        }

        internal static object GetChildControls(object e)
        {
            return ((Control)e).Controls;
        }

        internal static void SetComponentName(object e, object g)
        {
            ((Control)e).Name = (string)g;
        }

        internal static void SetShowIcon(object e, bool g)
        {
            ((System.Windows.Forms.Form)e).ShowIcon = g;
        }

        internal static void AddFormClosingHandler(object e, object g)
        {
            ((System.Windows.Forms.Form)e).FormClosing += (FormClosingEventHandler)g;
        }

        internal static void ResumeTabLayout(object e, bool g)
        {
            ((Control)e).ResumeLayout(g);
        }

        internal static void ResumeFormLayout(object e, bool g)
        {
            ((Control)e).ResumeLayout(g);
        }
    }
}
