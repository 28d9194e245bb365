/*
 * A Windows Forms dialog for picking one of five serial ports, showing a matching settings form
 * inside a panel, and sending a command through the connected device's data analyzer. Replies from
 * the analyzer appear in a rich text box. The Load handler selects the first port, which sets
 * SendCMD.CV, and subscribes to the analyzer's reply event. On Send, GetCommSetting reads that
 * same CV value. FormClosing unsubscribes from the event and sets the analyzer back to NoWork.
 */
using System;
using FDeviceDriver;
using System.Windows.Forms;
using FDeviceConnect.CommSetting;
using FDeviceConnect.Properties;
using FCollector.DataStruct;
using QUADATIA.CommunicationLibrary;
using HCollector.FunctionClass;
using System.IO.Ports;
using static FCollector.DataStruct.IFlowSys;

namespace FDeviceConnect
{
	public partial class CommunicationManage : Form
	{
		/// <summary>
		/// One settings form reused for COM1 to COM3; GetCommSetting reads its BaudrateCMD and
		/// IsSend.
		/// </summary>
		private BaudrateSet baudrateSet;
		private string[] CommList;
		/// <summary>
		/// The caller must assign this before the form loads. If it is null at Load, no replies are
		/// shown and Send only reports that no device is present.
		/// </summary>
		public QuadatiaIFlow iFlow;
		private IFlowDevice iFlowDevice;
		private System.ComponentModel.IContainer components;
		private GroupBox gbxSetting;
		private RichTextBox rtbMessage;
		private Button btnClose;
		private ComboBox cmbCommClass;
		private Button btnSend;
		private CheckBox cbxCommPort;
		private Panel pnlContainnerConfig;

		public CommunicationManage()
		{
			baudrateSet = new BaudrateSet();
			CommList = new string[]
			{
				"COM1","COM2","COM3","COM4","COM5"
			};
			InitializeComponent();
			InitCommClass();
			iFlowDevice = (IFlowDevice)IFlowSys.IFowTask.iFlowDevice.Clone();
		}

		private void InitCommClass()
		{
			cmbCommClass.BeginUpdate();
			cmbCommClass.Items.Clear();
			cmbCommClass.Items.AddRange(CommList);
			cmbCommClass.EndUpdate();
		}

		private void CommunicationManage_Load(object sender, EventArgs e)
		{
			// Setting index 0 raises SelectedIndexChanged, which sets SendCMD.CV to COM1 and
			// embeds baudrateSet; the ShowForm below then embeds the same form again.
			cmbCommClass.SelectedIndex = 0;
			ShowForm(baudrateSet);
			// This is the only place the reply handler is subscribed, so an iFlow assigned after
			// Load never feeds rtbMessage.
			if (iFlow != null && ((ReceiveEx<ProtocolIFlow, ADPInfo>)(object)iFlow).DataAnalyzer != null)
			{
				((ReceiveEx<ProtocolIFlow, ADPInfo>)(object)iFlow).DataAnalyzer.OnCommSettingReturnInfo += ShowCommSettingReturnInfo;
			}
		}

		/// <summary>
		/// COM1 to COM3 share baudrateSet. COM4 and COM5 get an empty Form, and GetCommSetting
		/// returns null for them, so no line ending is added.
		/// </summary>
		private void cmbCommClass_SelectedIndexChanged(object sender, EventArgs e)
		{
			string commName = cmbCommClass.SelectedItem.ToString();
			if (commName == "COM1")
			{
				IFlowSys.SendCMD.CV = "COM1";
				ShowForm(baudrateSet);
			}
			else if (commName == "COM2")
			{
				IFlowSys.SendCMD.CV = "COM2";
				ShowForm(baudrateSet);
			}
			else if (commName == "COM3")
			{
				IFlowSys.SendCMD.CV = "COM3";
				ShowForm(baudrateSet);
			}
			else if (commName == "COM4")
			{
				IFlowSys.SendCMD.CV = "COM4";
				ShowForm(new Form());
			}
			else if (commName == "COM5")
			{
				IFlowSys.SendCMD.CV = "COM5";
				ShowForm(new Form());
			}
		}

		private void Combox_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Swallows every key press, so the port can only be changed by picking from the list.
			e.Handled = true;
		}

		private void ShowForm(Form form)
		{
			pnlContainnerConfig.Controls.Clear();
			// A top-level form cannot be added to another control's Controls collection, so
			// TopLevel must be cleared before the Add below.
			form.TopLevel = false;
			form.FormBorderStyle = FormBorderStyle.None;
			form.Dock = DockStyle.Fill;
			pnlContainnerConfig.Controls.Add(form);
			form.Show();
		}

		private void ShowCommSettingReturnInfo(string Msg, bool IsSend)
		{
			if (IsHandleCreated)
			{
				// Invoke runs the append on the UI thread and needs a created window handle;
				// messages arriving before that are dropped.
				Invoke((EventHandler)delegate
				{
					if (Msg != "")
					{
						string message = "";
						if (IsSend)
						{
							message += "";
						}
						else
						{
							message += "";
						}
						message += Msg;
						rtbMessage.AppendText(message);
					}
				});
			}
		}

		private void btnSend_Click(object sender, EventArgs e)
		{
			if (iFlow == null || ((ReceiveEx<ProtocolIFlow, ADPInfo>)(object)iFlow).DataAnalyzer == null || !((ReceiveEx<ProtocolIFlow, ADPInfo>)(object)iFlow).Comm.IsOpen)
			{
				string Msg = Resources.strNoADCPDevice;
				MessageBox.Show(Msg);
				return;
			}
			string cM = "";
			if (cbxCommPort.Checked)
			{
				cM = cM + "";
			}
			int[] commSetting = GetCommSetting(IFlowSys.SendCMD.CV);
			// Index 1 is the IsSend flag. Index 0 codes 0, 1 and 4 come from COM1, COM2 and COM3.
			// For example, COM2 with IsSend true gives {1,1}, and CR LF is appended.
			if (commSetting != null && commSetting[1] == 1)
			{
				switch (commSetting[0])
				{
					case 0:
					case 1:
					case 4:
						cM = cM + "\r\n";
						break;
				}
			}
			if (cM == "")
			{
				return;
			}
			((ReceiveEx<ProtocolIFlow, ADPInfo>)(object)iFlow).DataAnalyzer.CommModelSend(((ReceiveEx<ProtocolIFlow, ADPInfo>)(object)iFlow).Comm, cM);
		}

		/// <summary>
		/// Returns {code, send flag}. For COM1 to COM3 it also copies BaudrateCMD into SendCMD.CB.
		/// COM4 and COM5 give null, and any other name gives {0,0}.
		/// </summary>
		private int[] GetCommSetting(string CVType)
		{
			int[] commSetting = new int[2];
			string cV = CVType;
			if (cV == "COM1")
			{
				IFlowSys.SendCMD.CB = baudrateSet.BaudrateCMD;
				commSetting[0] = 0;
				commSetting[1] = (baudrateSet.IsSend ? 1 : 0);
				return commSetting;
			}
			if (cV == "COM2")
			{
				IFlowSys.SendCMD.CB = baudrateSet.BaudrateCMD;
				commSetting[0] = 1;
				commSetting[1] = (baudrateSet.IsSend ? 1 : 0);
				return commSetting;
			}
			if (cV == "COM3")
			{
				IFlowSys.SendCMD.CB = baudrateSet.BaudrateCMD;
				commSetting[0] = 4;
				commSetting[1] = (baudrateSet.IsSend ? 1 : 0);
				return commSetting;
			}
			if (cV == "COM4")
			{
				return null;
			}
			if (cV == "COM5")
			{
				return null;
			}
			return commSetting;
		}

		private void CommunicationManage_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Removing the handler stops the analyzer from calling into this closed form.
			if (iFlow != null && ((ReceiveEx<ProtocolIFlow, ADPInfo>)(object)iFlow).DataAnalyzer != null)
			{
				((ReceiveEx<ProtocolIFlow, ADPInfo>)(object)iFlow).DataAnalyzer.OnCommSettingReturnInfo -= ShowCommSettingReturnInfo;
				((ReceiveEx<ProtocolIFlow, ADPInfo>)(object)iFlow).DataAnalyzer.State = FDeviceDriver.DeviceState.NoWork;
			}
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommunicationManage));
			this.gbxSetting = new System.Windows.Forms.GroupBox();
			this.cmbCommClass = new System.Windows.Forms.ComboBox();
			this.pnlContainnerConfig = new System.Windows.Forms.Panel();
			this.cbxCommPort = new System.Windows.Forms.CheckBox();
			this.rtbMessage = new System.Windows.Forms.RichTextBox();
			this.btnClose = new System.Windows.Forms.Button();
			this.btnSend = new System.Windows.Forms.Button();
			this.gbxSetting.SuspendLayout();
			base.SuspendLayout();
			resources.ApplyResources(this.gbxSetting, "gbxSetting");
			this.gbxSetting.Controls.Add(this.cmbCommClass);
			this.gbxSetting.Controls.Add(this.pnlContainnerConfig);
			this.gbxSetting.Controls.Add(this.cbxCommPort);
			this.gbxSetting.Name = "gbxSetting";
			this.gbxSetting.TabStop = false;
			resources.ApplyResources(this.cmbCommClass, "cmbCommClass");
			this.cmbCommClass.FormattingEnabled = true;
			this.cmbCommClass.Name = "cmbCommClass";
			this.cmbCommClass.SelectedIndexChanged += new System.EventHandler(cmbCommClass_SelectedIndexChanged);
			this.cmbCommClass.KeyPress += new System.Windows.Forms.KeyPressEventHandler(Combox_KeyPress);
			resources.ApplyResources(this.pnlContainnerConfig, "pnlContainnerConfig");
			this.pnlContainnerConfig.Name = "pnlContainnerConfig";
			resources.ApplyResources(this.cbxCommPort, "cbxCommPort");
			this.cbxCommPort.Name = "cbxCommPort";
			this.cbxCommPort.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.rtbMessage, "rtbMessage");
			this.rtbMessage.Name = "rtbMessage";
			resources.ApplyResources(this.btnClose, "btnClose");
			this.btnClose.Name = "btnClose";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(btnClose_Click);
			resources.ApplyResources(this.btnSend, "btnSend");
			this.btnSend.Name = "btnSend";
			this.btnSend.UseVisualStyleBackColor = true;
			this.btnSend.Click += new System.EventHandler(btnSend_Click);
			resources.ApplyResources(this, "$this");
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			base.Controls.Add(this.btnSend);
			base.Controls.Add(this.btnClose);
			base.Controls.Add(this.rtbMessage);
			base.Controls.Add(this.gbxSetting);
			this.DoubleBuffered = true;
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			base.Name = "CommunicationManage";
			this.ShowIcon = false;
			base.FormClosing += new System.Windows.Forms.FormClosingEventHandler(CommunicationManage_FormClosing);
			base.Load += new System.EventHandler(CommunicationManage_Load);
			this.gbxSetting.ResumeLayout(false);
			this.gbxSetting.PerformLayout();
			base.ResumeLayout(false);
		}
	}
}
