/*
 * A Windows Forms dialog that reads and writes a device's type, serial number and firmware
 * versions through a QuadatiaHIFlow. Reading asks the flow's DataAnalyzer to query the device over
 * Comm. The OnLogInfo handler appends the log text and copies the static IFlowSys values into the
 * text boxes. Writing is gated by a check box: it encodes the type and serial boxes into a
 * three-entry list, sends it with InitAboutDevice, then stores the new values in IFlowSys. The
 * form subscribes to OnLogInfo in its constructor and unsubscribes when closing.
 */
using FCollector.DataStruct;
using HCollector.FunctionClass;
using iHCollector.DataStruct;
using solteRio.Properties;
using solteRioDriver;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using QUADATIA.CommunicationLibrary;

namespace solteRio.TestSet
{
	public class HDeviceSerialNumber : Form
	{
		private AutoResetEvent autoEvent;

		private QuadatiaHIFlow iHFlow;

		private IContainer components;

		private TextBox txtfpga;

		private TextBox txtdsp;

		private TextBox txtserialnum;

		private TextBox txttype;

		private Label label2;

		private Label label3;

		private Label label4;

		private Label label5;

		private Button btnReading;

		private Button btnDevInit;

		private Button btnClose;

		private Button btneg;

		private Label label1;

		private TextBox tbxInfo;

		private CheckBox cbInit;

		public HDeviceSerialNumber(QuadatiaHIFlow iflow)
		{
			InitializeComponent();
			ShowIcon = false;
			// The init button starts disabled, so writing needs cbInit ticked first.
			btnDevInit.Enabled = false;
			autoEvent = new AutoResetEvent(false);
			iHFlow = iflow;
            // This subscription is removed in the FormClosing handler, so the analyzer holds no
            // handler for a closed form.
            iHFlow.DataAnalyzer.OnLogInfo += DataAnalyzer_OnLogInfo;
		}

		/// <summary>
		/// Invoke runs the update on the thread that owns the form's handle. Before a handle exists
		/// Invoke would throw, so the delegate then runs directly.
		/// </summary>
		private void DataAnalyzer_OnLogInfo(string obj)
		{
			EventHandler updateInfo = delegate
			{
				TextBox textBox = tbxInfo;
				textBox.Text += obj;
				// A non-empty Frequency other than the three known codes leaves txttype unchanged
				// instead of clearing it.
				if (IFlowSys.Frequency != "")
				{
					if (IFlowSys.Frequency == "18GY")
					{
						txttype.Text = "HDV-18GY";
					}
					else if (IFlowSys.Frequency == "12T")
					{
						txttype.Text = "HDV-12T";
					}
					else if (IFlowSys.Frequency == "12GY")
					{
						txttype.Text = "HDV-12GY";
					}
				}
				else
				{
					txttype.Text = "";
				}
				if (IFlowSys.SerialNum != "")
				{
					txtserialnum.Text = IFlowSys.SerialNum;
				}
				else
				{
					txtserialnum.Text = "";
				}
				if (IFlowSys.DSPSoftVersion != "")
				{
					txtdsp.Text = IFlowSys.DSPSoftVersion;
				}
				else
				{
					txtdsp.Text = "";
				}
				if (IFlowSys.FPGASoftVersion != "")
				{
					txtfpga.Text = IFlowSys.FPGASoftVersion;
				}
				else
				{
					txtfpga.Text = "";
				}
			};
			if (IsHandleCreated)
			{
				Invoke(updateInfo);
			}
			else
			{
				updateInfo(this, EventArgs.Empty);
			}
		}

		private void btnReading_Click(object sender, EventArgs e)
		{
            iHFlow.DataAnalyzer.ReadDeviceInfo(iHFlow.Comm);
		}

		/// <summary>
		/// The 14-character minimum covers the last step, Substring(8, 6), which reads positions 8
		/// to 13. The list sent holds, in order: the type code, a code rebuilt from characters 0 to
		/// 7, and a resource prefix plus characters 8 to 13.
		/// </summary>
		private void btnDevInit_Click(object sender, EventArgs e)
		{
			string typeCode = "";
			List<string> list = new List<string>();
			if (txttype.Text == "" || txtserialnum.Text.Length < 14)
			{
				MessageBox.Show(Resources.strSerialNumMsg);
				return;
			}
			// If the text contains none of the three names, typeCode stays empty and is still
			// added to the list.
			if (txttype.Text.Contains("HDV-18GY"))
			{
				typeCode = "18GY";
			}
			else if (txttype.Text.Contains("HDV-12GY"))
			{
				typeCode = "12GY";
			}
			else if (txttype.Text.Contains("HDV-12T"))
			{
				typeCode = "12T";
			}
			list.Add(typeCode);
			string serialCode = "";
			string serialNum = txtserialnum.Text;
			// Each position is compared with resource strings. A character that matches none adds
			// nothing, so serialCode can be shorter than the eight source characters.
			string first = serialNum.Substring(0, 1);
			if (first == GetStringResource(1704))
			{
				serialCode = GetStringResource(1710);
			}
			if (first == GetStringResource(1720))
			{
				serialCode = GetStringResource(1726);
			}
			if (first == GetStringResource(1736))
			{
				serialCode = GetStringResource(1742);
			}
			if (first == GetStringResource(1752))
			{
				serialCode = GetStringResource(1758);
			}
			// Characters 1 and 2 are matched as one two-character unit.
			string model = serialNum.Substring(1, 2);
			if (model == GetStringResource(1768))
			{
				serialCode += GetStringResource(1776);
			}
			if (model == GetStringResource(1782))
			{
				serialCode += GetStringResource(1790);
			}
			// Character 3 is copied unchanged. Characters 4 to 7 are each mapped on their own.
			serialCode += serialNum.Substring(3, 1);
			if (serialNum.Substring(4, 1) == GetStringResource(1796))
			{
				serialCode += GetStringResource(1776);
			}
			if (serialNum.Substring(4, 1) == GetStringResource(1802))
			{
				serialCode += GetStringResource(1790);
			}
			if (serialNum.Substring(5, 1) == GetStringResource(1796))
			{
				serialCode += GetStringResource(1776);
			}
			if (serialNum.Substring(5, 1) == GetStringResource(1808))
			{
				serialCode += GetStringResource(1790);
			}
			if (serialNum.Substring(6, 1) == GetStringResource(1796))
			{
				serialCode += GetStringResource(1776);
			}
			if (serialNum.Substring(6, 1) == GetStringResource(1814))
			{
				serialCode += GetStringResource(1790);
			}
			if (serialNum.Substring(7, 1) == GetStringResource(1796))
			{
				serialCode += GetStringResource(1776);
			}
			if (serialNum.Substring(7, 1) == GetStringResource(1820))
			{
				serialCode += GetStringResource(1790);
			}
			list.Add(serialCode);
			string serialTail = GetStringResource(1826) + txtserialnum.Text.Substring(8, 6);
			list.Add(serialTail);
            iHFlow.DataAnalyzer.InitAboutDevice(iHFlow.Comm, list);
			// Frequency gets a resource prefix followed by the full display text, such as
			// HDV-18GY, not the bare type code.
			IFlowSys.Frequency = GetStringResource(1834) + txttype.Text;
			IFlowSys.SerialNum = txtserialnum.Text;
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Fills the boxes with sample values from resources only; nothing is sent to the device.
		/// </summary>
		private void btneg_Click(object sender, EventArgs e)
		{
			txttype.Text = "HDV-18GY";
			txtserialnum.Text = GetStringResource(1850);
			txtdsp.Text = GetStringResource(1882);
			txtfpga.Text = GetStringResource(1882);
		}

		private void checkBox1_CheckedChanged(object sender, EventArgs e)
		{
			if (!cbInit.Checked)
			{
				btnDevInit.Enabled = false;
			}
			else
			{
				btnDevInit.Enabled = true;
			}
		}

		private void HDeviceSerialNumber_FormClosing(object sender, FormClosingEventArgs e)
		{
            iHFlow.DataAnalyzer.OnLogInfo -= DataAnalyzer_OnLogInfo;
		}

		/// <summary>
		/// Every comparison string and prefix used in serial encoding comes from this numeric-id
		/// lookup.
		/// </summary>
		internal static string GetStringResource(int id)
		{
			return ResourceAccess.ResourceLookup.ol99ukmDA(id);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// ApplyResources takes each control's text, size and position from the form's resource set
		/// under the control's name.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HDeviceSerialNumber));
			this.txtfpga = new System.Windows.Forms.TextBox();
			this.txtdsp = new System.Windows.Forms.TextBox();
			this.txtserialnum = new System.Windows.Forms.TextBox();
			this.txttype = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.btnReading = new System.Windows.Forms.Button();
			this.btnDevInit = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.btneg = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.tbxInfo = new System.Windows.Forms.TextBox();
			this.cbInit = new System.Windows.Forms.CheckBox();
			base.SuspendLayout();
			resources.ApplyResources(this.txtfpga, "txtfpga");
			this.txtfpga.Name = "txtfpga";
			this.txtfpga.ReadOnly = true;
			resources.ApplyResources(this.txtdsp, "txtdsp");
			this.txtdsp.Name = "txtdsp";
			this.txtdsp.ReadOnly = true;
			resources.ApplyResources(this.txtserialnum, "txtserialnum");
			this.txtserialnum.Name = "txtserialnum";
			resources.ApplyResources(this.txttype, "txttype");
			this.txttype.Name = "txttype";
			this.txttype.Tag = "HDV";
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			resources.ApplyResources(this.btnReading, "btnReading");
			this.btnReading.Name = "btnReading";
			this.btnReading.UseVisualStyleBackColor = true;
			this.btnReading.Click += new System.EventHandler(btnReading_Click);
			resources.ApplyResources(this.btnDevInit, "btnDevInit");
			this.btnDevInit.Name = "btnDevInit";
			this.btnDevInit.UseVisualStyleBackColor = true;
			this.btnDevInit.Click += new System.EventHandler(btnDevInit_Click);
			resources.ApplyResources(this.btnClose, "btnClose");
			this.btnClose.Name = "btnClose";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(btnClose_Click);
			resources.ApplyResources(this.btneg, "btneg");
			this.btneg.Name = "btneg";
			this.btneg.UseVisualStyleBackColor = true;
			this.btneg.Click += new System.EventHandler(btneg_Click);
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			resources.ApplyResources(this.tbxInfo, "tbxInfo");
			this.tbxInfo.Name = "tbxInfo";
			resources.ApplyResources(this.cbInit, "cbInit");
			this.cbInit.Name = "cbInit";
			this.cbInit.UseVisualStyleBackColor = true;
			this.cbInit.CheckedChanged += new System.EventHandler(checkBox1_CheckedChanged);
			resources.ApplyResources(this, "$this");
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.Controls.Add(this.cbInit);
			base.Controls.Add(this.tbxInfo);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.btneg);
			base.Controls.Add(this.btnClose);
			base.Controls.Add(this.btnDevInit);
			base.Controls.Add(this.btnReading);
			base.Controls.Add(this.txtfpga);
			base.Controls.Add(this.txtdsp);
			base.Controls.Add(this.txtserialnum);
			base.Controls.Add(this.txttype);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.label3);
			base.Controls.Add(this.label4);
			base.Controls.Add(this.label5);
			this.Name = "HDeviceSerialNumber";
			base.ShowIcon = false;
			base.FormClosing += new System.Windows.Forms.FormClosingEventHandler(HDeviceSerialNumber_FormClosing);
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
