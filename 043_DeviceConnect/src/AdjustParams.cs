/*
 * Lets the user edit three device orientation offsets (heading, roll and pitch) and save them. The
 * constructor themes the panel and clones the project's shared position parameters. Load copies
 * the clone's values into three spin boxes. FormClosing reads them back, replaces the project's
 * parameters with the clone and saves the project.
 */
using HCollector.Controls;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using System;
using System.ComponentModel;
using System.Windows.Forms;
namespace DeviceConnect
{
	public class AdjustParams : Form
	{
		private DevicePosition devp;
		private IContainer components;
		private Panel panel1;
		private Label label1;
		private NumericUpDown numDevPH;
		private Label label2;
		private Label label3;
		private NumericUpDown numDevYW;
		private Label label4;
		private Label label6;
		private NumericUpDown numDevRO;
		private Label label7;
		public AdjustParams()
		{
			this.InitializeComponent();
			this.panel1.BackColor = HiMaxSys.themestyle.FormBackgroundcolor;
			// Edits go to a clone, so the shared parameters stay unchanged until the form closes.
			this.devp = (DevicePosition)HiMaxSys.ProjectTask.DevicePositionParam.Clone();
			foreach (Control control in this.panel1.Controls)
			{
				control.BackColor = HiMaxSys.themestyle.FormBackgroundcolor;
				control.ForeColor = HiMaxSys.themestyle.Text_forecolor;
			}
		}
		private void AdjustParams_Load(object sender, EventArgs e)
		{
			this.numDevYW.Text = this.devp.HeadingOffset.ToString();
			// numDevPH holds roll and numDevRO holds pitch.
			this.numDevPH.Text = this.devp.RollOffset.ToString();
			this.numDevRO.Text = this.devp.PitchOffset.ToString();
		}
		private void AdjustParams_FormClosing(object sender, FormClosingEventArgs e)
		{
			this.devp.RollOffset = (float)this.numDevPH.Value;
			this.devp.HeadingOffset = (float)this.numDevYW.Value;
			this.devp.PitchOffset = (float)this.numDevRO.Value;
			HiMaxSys.ProjectTask.DevicePositionParam = this.devp;
			// Runs on every close, so the values are saved however the form is dismissed.
			HiMaxSys.ProjectTask.SaveParam(HiMaxSys.CurrentProjectPath);
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Each spin box allows -90 to 90 in steps of 0.1, shown with three decimals.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(AdjustParams));
			this.panel1 = new Panel();
			this.numDevRO = new NumericUpDown();
			this.label1 = new Label();
			this.label7 = new Label();
			this.label3 = new Label();
			this.label2 = new Label();
			this.numDevPH = new NumericUpDown();
			this.numDevYW = new NumericUpDown();
			this.label4 = new Label();
			this.label6 = new Label();
			this.panel1.SuspendLayout();
			((ISupportInitialize)this.numDevRO).BeginInit();
			((ISupportInitialize)this.numDevPH).BeginInit();
			((ISupportInitialize)this.numDevYW).BeginInit();
			base.SuspendLayout();
			componentResourceManager.ApplyResources(this.panel1, "panel1");
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.numDevRO);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.numDevPH);
			this.panel1.Controls.Add(this.label4);
			this.panel1.Controls.Add(this.label6);
			this.panel1.Controls.Add(this.numDevYW);
			this.panel1.Controls.Add(this.label7);
			this.panel1.Name = "panel1";
			componentResourceManager.ApplyResources(this.numDevRO, "numDevRO");
			this.numDevRO.DecimalPlaces = 3;
			this.numDevRO.Increment = new decimal(new int[]
			{
				1,
				0,
				0,
				65536
			});
			this.numDevRO.Maximum = new decimal(new int[]
			{
				90,
				0,
				0,
				0
			});
			this.numDevRO.Minimum = new decimal(new int[]
			{
				90,
				0,
				0,
				-2147483648
			});
			this.numDevRO.Name = "numDevRO";
			componentResourceManager.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			componentResourceManager.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			componentResourceManager.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			componentResourceManager.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			componentResourceManager.ApplyResources(this.numDevPH, "numDevPH");
			this.numDevPH.DecimalPlaces = 3;
			this.numDevPH.Increment = new decimal(new int[]
			{
				1,
				0,
				0,
				65536
			});
			this.numDevPH.Maximum = new decimal(new int[]
			{
				90,
				0,
				0,
				0
			});
			this.numDevPH.Minimum = new decimal(new int[]
			{
				90,
				0,
				0,
				-2147483648
			});
			this.numDevPH.Name = "numDevPH";
			componentResourceManager.ApplyResources(this.numDevYW, "numDevYW");
			this.numDevYW.DecimalPlaces = 3;
			this.numDevYW.Increment = new decimal(new int[]
			{
				1,
				0,
				0,
				65536
			});
			this.numDevYW.Maximum = new decimal(new int[]
			{
				90,
				0,
				0,
				0
			});
			this.numDevYW.Minimum = new decimal(new int[]
			{
				90,
				0,
				0,
				-2147483648
			});
			this.numDevYW.Name = "numDevYW";
			componentResourceManager.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			componentResourceManager.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			componentResourceManager.ApplyResources(this, "$this");
			base.AutoScaleMode = AutoScaleMode.None;
			base.Controls.Add(this.panel1);
			base.FormBorderStyle = FormBorderStyle.None;
			base.Name = "AdjustParams";
			base.FormClosing += new FormClosingEventHandler(this.AdjustParams_FormClosing);
			base.Load += new EventHandler(this.AdjustParams_Load);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((ISupportInitialize)this.numDevRO).EndInit();
			((ISupportInitialize)this.numDevPH).EndInit();
			((ISupportInitialize)this.numDevYW).EndInit();
			base.ResumeLayout(false);
		}
	}
}
