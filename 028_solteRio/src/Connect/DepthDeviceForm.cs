/*
 * A Windows Forms dialog lets the user pick a serial port, baud rate and sounder type, then open
 * or break a depth sounder link. The constructor fills the port and baud lists, then takes the
 * shared sounder setting so the saved values are preselected and the combo handlers write into
 * that shared object. The connect button passes that setting to DeviceManager.OpenQuadatiaSounder,
 * hooks the data handler, and sets the controls and status image from whether the port actually
 * opened. Closing the form unhooks the handler from an open link and saves the device parameters
 * to a file under the startup folder.
 */
using DeviceConnect;
using DeviceDriver;
using HCollector.DataSturct;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FDeviceDriver;
using System.Runtime.CompilerServices;

namespace solteRio.Connect
{
	public partial class DepthDeviceForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Stays null until the connect button first opens a link; the Sounder property hands it
		/// out as is.
		/// </summary>
		private QuadatiaSounder sounder;
		/// <summary>
		/// Holds the port name and baud rate. The first instance is replaced in the constructor by
		/// the shared setting, and only that shared object is read and written afterwards.
		/// </summary>
		private SounderDevice sounderDevice;
		/// <summary>
		/// The display names are matched by index to the message types in UpdateSounderType, so
		/// both lists must keep the same order and length.
		/// </summary>
		private string[] SounderType;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Button btnConnect;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ComboBox cbDeviceType;
		private System.Windows.Forms.ComboBox cbBaudRate;
		private System.Windows.Forms.ComboBox cbPortName;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblDepthDevType;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button btnClear;
		private System.Windows.Forms.TextBox txtHandShake;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DepthDeviceForm()
		{
			this.sounderDevice = new SounderDevice();
			this.SounderType = new string[12]
			{
				solteRio.Properties.Resources.StringQuadatiaSounder,
				"NMEA0183",
				solteRio.Properties.Resources.StringOdem,
				"Sonar Micro（315DF）",
				solteRio.Properties.Resources.StringSDH_13D,
				solteRio.Properties.Resources.StringSouth,
				"测深仪（22DF）",
				"ATLAS 3010",
				"单波速Force",
				"单波速Rock",
				solteRio.Properties.Resources.StringOtherNMEASounder,
				solteRio.Properties.Resources.StringUserDefinedType
			};
			// InitializeComponent must run before the two fill calls, because they add items to
			// combos that it creates.
			InitializeComponent();
			UpdateComName();
			UpdateComBaund();
			// The shared setting is taken before InitializeSetting, so the combos start from the
			// saved port and baud rate, and the combo handlers write into this same object.
			this.sounderDevice = FCollector.DataStruct.IFlowSys.IFowTask.SounderSetting;
			// Setting SelectedItem here raises the combos' SelectedIndexChanged handlers, which
			// write the same values back into the shared setting.
			InitializeSetting();
			UpdateSounderType();
		}

		public QuadatiaSounder Sounder
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.sounder;
			}
		}

		/// <summary>
		/// Attached to OnData while a link is open, and detached when the link is broken or the
		/// form closes.
		/// </summary>
		private void Sounder_OnData(DepthInfo depthInfo, byte[] commData)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateComName()
		{
			string[] portNames = System.IO.Ports.SerialPort.GetPortNames();
			this.cbPortName.Items.Clear();
			// Item 0 is the close-port entry. cbPortName_SelectedIndexChanged maps index 0 to an
			// empty port name, so real ports start at index 1.
			this.cbPortName.Items.Add(solteRio.Properties.Resources.StringClosePort);
			for (int i = 0; i < portNames.Length; i++)
			{
				string portName = portNames[i];
				this.cbPortName.Items.Add(portName);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateComBaund()
		{
			this.cbBaudRate.BeginUpdate();
			this.cbBaudRate.Items.Clear();
			// Items are boxed ints. cbBaudRate_SelectedIndexChanged unboxes them with an (int)
			// cast, so items of any other type would throw there.
			this.cbBaudRate.Items.Add(4800);
			this.cbBaudRate.Items.Add(9600);
			this.cbBaudRate.Items.Add(19200);
			this.cbBaudRate.Items.Add(38400);
			this.cbBaudRate.Items.Add(57600);
			this.cbBaudRate.Items.Add(115200);
			this.cbBaudRate.EndUpdate();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeSetting()
		{
			// Items are matched by their text. If the saved port is not among the current ports,
			// nothing is selected and the setting keeps its old name.
			IEnumerator enumerator = this.cbPortName.Items.GetEnumerator();
			while (enumerator.MoveNext())
			{
				object current = enumerator.Current;
				
				if (current.ToString() != sounderDevice.PortName)
				{
					continue;
				}
				this.cbPortName.SelectedItem = current;
				break;
			}
			IEnumerator enumerator2 = this.cbBaudRate.Items.GetEnumerator();
			while (enumerator2.MoveNext())
			{
				object current2 = enumerator2.Current;
				
				// The match compares text, so a saved rate of 9600 selects the item 9600 because
				// both give "9600".
				if (current2.ToString() != sounderDevice.BaudRate.ToString())
				{
					continue;
				}
				this.cbBaudRate.SelectedItem = current2;
				break;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateSounderType()
		{
			this.cbDeviceType.BeginUpdate();
			this.cbDeviceType.Items.Clear();
			DeviceTypeIndex[] deviceTypes = new DeviceTypeIndex[12];
			deviceTypes[0] = new DeviceTypeIndex(SounderMessageType.GC100_315, this.SounderType[0]);
			deviceTypes[1] = new DeviceTypeIndex(SounderMessageType.NMEA_0183, this.SounderType[1]);
			deviceTypes[2] = new DeviceTypeIndex(SounderMessageType.Odem_Type, this.SounderType[2]);
			deviceTypes[3] = new DeviceTypeIndex(SounderMessageType.Sonar_MicroS315DF, this.SounderType[3]);
			deviceTypes[4] = new DeviceTypeIndex(SounderMessageType.SDH_13D, this.SounderType[4]);
			deviceTypes[5] = new DeviceTypeIndex(SounderMessageType.South, this.SounderType[5]);
			deviceTypes[6] = new DeviceTypeIndex(SounderMessageType.测深仪22DF, this.SounderType[6]);
			deviceTypes[7] = new DeviceTypeIndex(SounderMessageType.Atlas_3010, this.SounderType[7]);
			deviceTypes[8] = new DeviceTypeIndex(SounderMessageType.SoundSpeed_Force, this.SounderType[8]);
			deviceTypes[9] = new DeviceTypeIndex(SounderMessageType.SoundSpeed_Rock, this.SounderType[9]);
			deviceTypes[10] = new DeviceTypeIndex(SounderMessageType.OtherNMEA, this.SounderType[10]);
			deviceTypes[11] = new DeviceTypeIndex(SounderMessageType.UserDefined, this.SounderType[11]);
			for (int i = 0; i < deviceTypes.Length; i++)
			{
				this.cbDeviceType.Items.Add(deviceTypes[i]);
			}
			this.cbDeviceType.EndUpdate();
			// The current type is read from a different shared object,
			// HiMaxSys.ProjectTask.DeviceSounder, not from sounderDevice. If the type is not found
			// (-1), the first entry is selected.
			int index = Array.FindIndex(deviceTypes, tp => (SounderMessageType)tp.Obj == HCollector.DataSturct.HiMaxSys.ProjectTask.DeviceSounder.DeviceType);
			if (index == -1)
			{
				this.cbDeviceType.SelectedIndex = 0;
				return;
			}
			this.cbDeviceType.SelectedIndex = index;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ConnStatuChange(bool isConn)
		{
			// While connected, the port, baud and button2 controls are disabled so the settings
			// cannot change under an open port. btnConnect then shows the break text.
			if (isConn)
			{
				this.cbPortName.Enabled = false;
				this.cbBaudRate.Enabled = false;
				this.button2.Enabled = false;
				this.pictureBox1.Image = solteRio.Properties.Resources.Normal;
				this.btnConnect.Text = solteRio.Properties.Resources.strBreak;
			}
			else
			{
				this.cbPortName.Enabled = true;
				this.cbBaudRate.Enabled = true;
				this.button2.Enabled = true;
				this.pictureBox1.Image = solteRio.Properties.Resources.InValid;
				this.btnConnect.Text = solteRio.Properties.Resources.strConnect;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void cbPortName_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.cbPortName.SelectedIndex == 0)
			{
				// The close-port entry becomes an empty port name. Any other index stores the
				// listed port name.
				this.sounderDevice.PortName = "";
			}
			else
			{
				this.sounderDevice.PortName = (string)this.cbPortName.SelectedItem;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void cbBaudRate_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.sounderDevice.BaudRate = (int)this.cbBaudRate.SelectedItem;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DepthDevice_FormClosing(object sender, FormClosingEventArgs e)
		{
			// The handler is detached only when the port is open. The sounder itself is not closed
			// here.
			if (this.sounder != null && this.sounder.Comm.IsOpen)
			{
				this.sounder.OnData -= Sounder_OnData;
			}
			// The resource string is appended directly to the startup path, so it must supply its
			// own leading separator.
			string path = Application.StartupPath + solteRio.Properties.Resources.StringPathDeviceSounder;
			FCollector.DataStruct.IFlowSys.IFowTask.SaveDeviceParam(path);
		}

		/// <summary>
		/// Connects the sounder with the chosen settings, or breaks an open link.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnConnect_Click(object sender, EventArgs e)
		{
			// A missing or closed sounder means connect; an open one means break.
			if (this.sounder == null || !this.sounder.Comm.IsOpen)
			{
				// The result may be null or may have a closed port, so both are checked before the
				// handler is attached.
				this.sounder = DeviceManager.OpenQuadatiaSounder(this.sounderDevice);
				if (this.sounder != null && this.sounder.Comm.IsOpen)
				{
					this.sounder.OnData += Sounder_OnData;
				}
			}
			else
			{
				this.sounder.OnData -= Sounder_OnData;
				this.sounder.Close();
			}
			// The UI follows the real port state after the attempt. A failed open leaves the
			// settings enabled and the invalid image shown.
			ConnStatuChange(this.sounder != null && this.sounder.Comm.IsOpen);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnClear_Click(object sender, EventArgs e)
		{
			this.txtHandShake.Text = "";
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout code. Besides layout, it wires the Click, SelectedIndexChanged and
		/// FormClosing handlers; cbDeviceType gets no change handler.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(DepthDeviceForm));
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.btnConnect = new Button();
			this.groupBox1 = new GroupBox();
			this.lblDepthDevType = new Label();
			this.cbDeviceType = new ComboBox();
			this.cbBaudRate = new ComboBox();
			this.cbPortName = new ComboBox();
			this.button2 = new Button();
			this.label2 = new Label();
			this.label1 = new Label();
			this.label3 = new Label();
			this.btnClear = new Button();
			this.txtHandShake = new TextBox();
			((System.ComponentModel.ISupportInitialize)this.pictureBox1).BeginInit();
			this.groupBox1.SuspendLayout();
			base.SuspendLayout();
			this.pictureBox1.Image = solteRio.Properties.Resources.InValid;
			componentResourceManager.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			this.btnConnect.BackColor = SystemColors.ButtonHighlight;
			componentResourceManager.ApplyResources(this.btnConnect, "btnConnect");
			this.btnConnect.Name = "btnConnect";
			this.btnConnect.UseVisualStyleBackColor = false;
			this.btnConnect.Click += btnConnect_Click;
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.lblDepthDevType);
			this.groupBox1.Controls.Add(this.btnClear);
			this.groupBox1.Controls.Add(this.cbDeviceType);
			this.groupBox1.Controls.Add(this.txtHandShake);
			this.groupBox1.Controls.Add(this.cbBaudRate);
			this.groupBox1.Controls.Add(this.cbPortName);
			this.groupBox1.Controls.Add(this.button2);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label1);
			componentResourceManager.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			componentResourceManager.ApplyResources(this.lblDepthDevType, "lblDepthDevType");
			this.lblDepthDevType.Name = "lblDepthDevType";
			this.cbDeviceType.FormattingEnabled = true;
			componentResourceManager.ApplyResources(this.cbDeviceType, "cbDeviceType");
			this.cbDeviceType.Name = "cbDeviceType";
			this.cbBaudRate.BackColor = SystemColors.ButtonHighlight;
			this.cbBaudRate.FormattingEnabled = true;
			componentResourceManager.ApplyResources(this.cbBaudRate, "cbBaudRate");
			this.cbBaudRate.Name = "cbBaudRate";
			this.cbBaudRate.SelectedIndexChanged += cbBaudRate_SelectedIndexChanged;
			this.cbPortName.BackColor = SystemColors.ButtonHighlight;
			this.cbPortName.FormattingEnabled = true;
			componentResourceManager.ApplyResources(this.cbPortName, "cbPortName");
			this.cbPortName.Name = "cbPortName";
			this.cbPortName.SelectedIndexChanged += cbPortName_SelectedIndexChanged;
			this.button2.BackColor = SystemColors.ButtonHighlight;
			componentResourceManager.ApplyResources(this.button2, "button2");
			this.button2.Name = "button2";
			this.button2.UseVisualStyleBackColor = false;
			componentResourceManager.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			componentResourceManager.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			componentResourceManager.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			this.btnClear.BackColor = SystemColors.ButtonHighlight;
			componentResourceManager.ApplyResources(this.btnClear, "btnClear");
			this.btnClear.Name = "btnClear";
			this.btnClear.UseVisualStyleBackColor = false;
			this.btnClear.Click += btnClear_Click;
			componentResourceManager.ApplyResources(this.txtHandShake, "txtHandShake");
			this.txtHandShake.Name = "txtHandShake";
			componentResourceManager.ApplyResources(this, "$this");
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = SystemColors.Window;
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.btnConnect);
			this.Controls.Add(this.groupBox1);
			base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			base.Name = "DepthDeviceForm";
			base.ShowIcon = false;
			base.FormClosing += DepthDevice_FormClosing;
			((System.ComponentModel.ISupportInitialize)this.pictureBox1).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			base.ResumeLayout(false);
		}
	}
}
