/*
 * Settings window with four tabs, where each tab embeds a child form that is not top-level, and
 * only one child exists at a time, tracked in currentShowForm. Load creates the survey child. Each
 * tab switch then closes the current child: if it is still undisposed afterwards, the switch is
 * cancelled, otherwise a fresh child of the new tab's type is created, subscribed and shown.
 * Events from the children are re-raised as this form's own events. Hiding or closing this window
 * hides or closes the current child first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using HCollector.DataSturct;
using Survey.Controls;
namespace SingleSurvey.Controls
{
	public class ParamsForm : Form
	{
		/// <summary>
		/// Output formats handed to the serial-output child each time the transmit tab is opened.
		/// </summary>
		private List<OutPortFormat> outPutFormatList;

		/// <summary>
		/// The one live embedded child form. It is null until Load runs, and the Selecting handler
		/// refuses any tab change while it is null.
		/// </summary>
		private Form currentShowForm;

		private IContainer components;

		private Panel panel1;

		private TabControl tabControl1;

		private TabPage tabPageSurveyParam;

		private TabPage tabPageDisplayParam;

		private TabPage tabPageSysParam;

		private TabPage tabPageTransmitParam;

		public event EventHandler RecordDisplayChanged;

		public event EventHandler GridShowChanged;

		public event EventHandler NorthChanged;

		public event EventHandler SerialPortChanged;

		/// <summary>
		/// Theme colors are applied after InitializeComponent, so they override the designer's
		/// SystemColors values.
		/// </summary>
		public ParamsForm()
		{
			this.outPutFormatList = new List<OutPortFormat>();
			this.InitializeComponent();
			this.tabPageSurveyParam.BackColor = HiMaxSys.themestyle.Backgroudcolor;
			this.tabPageDisplayParam.BackColor = HiMaxSys.themestyle.Backgroudcolor;
			this.tabPageSysParam.BackColor = HiMaxSys.themestyle.Backgroudcolor;
			this.tabPageTransmitParam.BackColor = HiMaxSys.themestyle.Backgroudcolor;
			this.BackColor = HiMaxSys.themestyle.Backgroudcolor;
			this.tabPageSurveyParam.ForeColor = HiMaxSys.themestyle.Text_forecolor;
			this.tabPageDisplayParam.ForeColor = HiMaxSys.themestyle.Text_forecolor;
			this.tabPageSysParam.ForeColor = HiMaxSys.themestyle.Text_forecolor;
			this.tabPageTransmitParam.ForeColor = HiMaxSys.themestyle.Text_forecolor;
			this.ForeColor = HiMaxSys.themestyle.Text_forecolor;
		}

		public ParamsForm(List<OutPortFormat> portList)
		{
			this.outPutFormatList = new List<OutPortFormat>();
			this.InitializeComponent();
			// Replaces the empty list created above with the caller's list reference, so the
			// output child sees the caller's list itself.
			this.outPutFormatList = portList;
			this.tabPageSurveyParam.BackColor = HiMaxSys.themestyle.Backgroudcolor;
			this.tabPageDisplayParam.BackColor = HiMaxSys.themestyle.Backgroudcolor;
			this.tabPageSysParam.BackColor = HiMaxSys.themestyle.Backgroudcolor;
			this.tabPageTransmitParam.BackColor = HiMaxSys.themestyle.Backgroudcolor;
			this.BackColor = HiMaxSys.themestyle.Backgroudcolor;
			this.tabPageSurveyParam.ForeColor = HiMaxSys.themestyle.Text_forecolor;
			this.tabPageDisplayParam.ForeColor = HiMaxSys.themestyle.Text_forecolor;
			this.tabPageSysParam.ForeColor = HiMaxSys.themestyle.Text_forecolor;
			this.tabPageTransmitParam.ForeColor = HiMaxSys.themestyle.Text_forecolor;
			this.ForeColor = HiMaxSys.themestyle.Text_forecolor;
		}

		/// <summary>
		/// Keeps the embedded child's visibility in step with this window, because the child is not
		/// a top-level form.
		/// </summary>
		protected override void OnVisibleChanged(EventArgs e)
		{
			if (this.currentShowForm != null)
			{
				this.currentShowForm.Visible = this.Visible;
			}
			base.OnVisibleChanged(e);
		}

		/// <summary>
		/// If the child is still undisposed after Close, this window's close is cancelled too, so
		/// it stays open as long as the child does.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e)
		{
			if (this.currentShowForm != null)
			{
				this.currentShowForm.Close();
				if (!this.currentShowForm.IsDisposed)
				{
					e.Cancel = true;
				}
			}
			base.OnClosing(e);
		}

		/// <summary>
		/// Only this initial survey child is resized to its tab page; children created later on tab
		/// switches keep their own size.
		/// </summary>
		private void ParamsForm_Load(object sender, EventArgs e)
		{
			SurveyParamForm surveyParamForm = new SurveyParamForm();
			surveyParamForm.TopLevel = false;
			this.tabPageSurveyParam.Controls.Add(surveyParamForm);
			surveyParamForm.Size = this.tabPageSurveyParam.Size;
			this.currentShowForm = surveyParamForm;
			surveyParamForm.Show();
		}

		/// <summary>
		/// If the target tab already holds a child of the matching type, nothing is closed and the
		/// selection proceeds.
		/// </summary>
		private void tabControl1_Selecting(object sender, TabControlCancelEventArgs e)
		{
			if (this.currentShowForm == null)
			{
				e.Cancel = true;
				return;
			}
			if (e.TabPage == this.tabPageSurveyParam)
			{
				if (this.currentShowForm.GetType() != typeof(SurveyParamForm))
				{
					// Close the outgoing child first; an undisposed result means it stayed open,
					// so the old tab remains selected.
					this.currentShowForm.Close();
					if (!this.currentShowForm.IsDisposed)
					{
						e.Cancel = true;
					}
					else
					{
						SurveyParamForm surveyParamForm = new SurveyParamForm();
						surveyParamForm.TopLevel = false;
						this.tabPageSurveyParam.Controls.Add(surveyParamForm);
						this.currentShowForm = surveyParamForm;
						surveyParamForm.Show();
						return;
					}
				}
			}
			else if (e.TabPage == this.tabPageDisplayParam)
			{
				if (this.currentShowForm.GetType() != typeof(DisplayParamForm))
				{
					this.currentShowForm.Close();
					if (!this.currentShowForm.IsDisposed)
					{
						e.Cancel = true;
					}
					else
					{
						DisplayParamForm displayParamForm = new DisplayParamForm();
						// Subscriptions are made on each new instance, because every switch back
						// to this tab builds a new child.
						displayParamForm.RecordDisplayChanged += new EventHandler(this.displayParamForm_RecordDisplayChanged);
						displayParamForm.GridShowChanged += new EventHandler(this.displayParamForm_GridShowChanged);
						displayParamForm.TopLevel = false;
						this.tabPageDisplayParam.Controls.Add(displayParamForm);
						displayParamForm.Show();
						this.currentShowForm = displayParamForm;
					}
				}
			}
			else if (e.TabPage == this.tabPageSysParam)
			{
				if (this.currentShowForm.GetType() != typeof(SysParamForm))
				{
					this.currentShowForm.Close();
					if (!this.currentShowForm.IsDisposed)
					{
						e.Cancel = true;
					}
					else
					{
						SysParamForm sysParamForm = new SysParamForm();
						sysParamForm.NorthChanged += new EventHandler(this.sysParamForm_NorthChanged);
						sysParamForm.TopLevel = false;
						this.tabPageSysParam.Controls.Add(sysParamForm);
						sysParamForm.Show();
						this.currentShowForm = sysParamForm;
					}
				}
			}
			else if (e.TabPage == this.tabPageTransmitParam && this.currentShowForm.GetType() != typeof(OutPutSerialPort))
			{
				this.currentShowForm.Close();
				if (!this.currentShowForm.IsDisposed)
				{
					e.Cancel = true;
				}
				else
				{
					// Passes the list held by this form, so each new instance starts from the same
					// output format collection.
					OutPutSerialPort outPutSerialPort = new OutPutSerialPort(this.outPutFormatList);
					outPutSerialPort.SerialPortChanged += new EventHandler(this.outPutSerialPort_SerialPortChanged);
					outPutSerialPort.TopLevel = false;
					this.tabPageTransmitParam.Controls.Add(outPutSerialPort);
					outPutSerialPort.Show();
					this.currentShowForm = outPutSerialPort;
				}
			}
		}

		/// <summary>
		/// The four forwarders pass the child form as sender, not this window, and do nothing when
		/// there are no subscribers.
		/// </summary>
		private void sysParamForm_NorthChanged(object sender, EventArgs e)
		{
			if (this.NorthChanged != null)
			{
				this.NorthChanged(sender, e);
			}
		}

		private void displayParamForm_GridShowChanged(object sender, EventArgs e)
		{
			if (this.GridShowChanged != null)
			{
				this.GridShowChanged(sender, e);
			}
		}

		private void displayParamForm_RecordDisplayChanged(object sender, EventArgs e)
		{
			if (this.RecordDisplayChanged != null)
			{
				this.RecordDisplayChanged(sender, e);
			}
		}

		private void outPutSerialPort_SerialPortChanged(object sender, EventArgs e)
		{
			if (this.SerialPortChanged != null)
			{
				this.SerialPortChanged(sender, e);
			}
		}

		/// <summary>
		/// Disposes only designer components; embedded children are owned through the tab pages'
		/// control collections.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (this.components != null && disposing)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. The transmit page's ButtonShadow back color and the form's Control
		/// color are overwritten by the constructors' theme colors.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(ParamsForm));
			this.panel1 = new Panel();
			this.tabControl1 = new TabControl();
			this.tabPageSurveyParam = new TabPage();
			this.tabPageDisplayParam = new TabPage();
			this.tabPageSysParam = new TabPage();
			this.tabPageTransmitParam = new TabPage();
			this.panel1.SuspendLayout();
			this.tabControl1.SuspendLayout();
			base.SuspendLayout();
			componentResourceManager.ApplyResources(this.panel1, "panel1");
			this.panel1.Controls.Add(this.tabControl1);
			this.panel1.Name = "panel1";
			componentResourceManager.ApplyResources(this.tabControl1, "tabControl1");
			this.tabControl1.Controls.Add(this.tabPageSurveyParam);
			this.tabControl1.Controls.Add(this.tabPageDisplayParam);
			this.tabControl1.Controls.Add(this.tabPageSysParam);
			this.tabControl1.Controls.Add(this.tabPageTransmitParam);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Selecting += new TabControlCancelEventHandler(this.tabControl1_Selecting);
			componentResourceManager.ApplyResources(this.tabPageSurveyParam, "tabPageSurveyParam");
			this.tabPageSurveyParam.Name = "tabPageSurveyParam";
			this.tabPageSurveyParam.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.tabPageDisplayParam, "tabPageDisplayParam");
			this.tabPageDisplayParam.Name = "tabPageDisplayParam";
			this.tabPageDisplayParam.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.tabPageSysParam, "tabPageSysParam");
			this.tabPageSysParam.Name = "tabPageSysParam";
			this.tabPageSysParam.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.tabPageTransmitParam, "tabPageTransmitParam");
			this.tabPageTransmitParam.BackColor = SystemColors.ButtonShadow;
			this.tabPageTransmitParam.Name = "tabPageTransmitParam";
			this.tabPageTransmitParam.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.None;
			this.BackColor = SystemColors.Control;
			base.Controls.Add(this.panel1);
			base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			this.Name = "ParamsForm";
			base.ShowInTaskbar = false;
			this.Load += new EventHandler(this.ParamsForm_Load);
			this.panel1.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}
