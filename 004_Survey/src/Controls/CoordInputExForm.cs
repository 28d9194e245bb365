/*
 * A modal dialog for entering one survey point, either as north/east values or as
 * latitude/longitude, converting between the two through HiMaxSys.CurrentCoord. The constructor
 * stores the starting point, Load switches the form to north/east mode, and the radio toggle
 * carries the current values across each time the mode changes. OK always stores the result in Pos
 * as north/east, and only after a round trip to latitude/longitude passes the range check. The
 * library button can fill either mode from the first coordinate the user picks.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Collector;
using HCollector.DataSturct;
using HCollector.FunctionClass;

namespace Survey.Controls
{
	public class CoordInputExForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// 坐标信息
		/// </summary>
		Collector.PointXY pos;
		/// <summary>
		/// Before OK this holds the point passed to the constructor; after OK it holds the entered
		/// point as north/east.
		/// </summary>
		public Collector.PointXY Pos
		{
			get { return pos; }
		}

		private System.ComponentModel.IContainer components;
		private HCollector.Controls.CoordTextBoxEx coordTextBoxLon;
		private HCollector.Controls.CoordTextBoxEx coordTextBoxLat;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Label labelB;
		private System.Windows.Forms.Label labelL;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.NumericUpDown numUDNorth;
		private System.Windows.Forms.NumericUpDown numUDEast;
		private System.Windows.Forms.RadioButton rdoBL;
		private System.Windows.Forms.RadioButton rdoXY;
		private System.Windows.Forms.Button btnChangeBLMode;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Button btnLibrary;

		public CoordInputExForm(PointXY pt)
		{
			InitializeComponent();

			// Both pairs of inputs share one position because only one pair is visible at a time.
			this.numUDNorth.Location = this.coordTextBoxLat.Location;
			this.numUDEast.Location = this.coordTextBoxLon.Location;
			// These limits widen the ±999999999 range set in InitializeComponent, so any projected
			// value is accepted.
			this.numUDEast.Maximum = decimal.MaxValue;
			this.numUDNorth.Maximum = decimal.MaxValue;
			this.numUDEast.Minimum = decimal.MinValue;
			this.numUDNorth.Minimum = decimal.MinValue;

			this.pos = pt;

			this.BackColor = HiMaxSys.themestyle.Backgroudcolor;
			this.ForeColor = HiMaxSys.themestyle.Text_forecolor;

			// Only direct children of the form are themed here.
			foreach (Control ctl in this.Controls)
			{
				if (ctl is Button)
				{
					ctl.ForeColor = HiMaxSys.themestyle.Text_forecolor;
					ctl.BackColor = HiMaxSys.themestyle.Button_backcolor;
				}
				else
				{
					ctl.ForeColor = HiMaxSys.themestyle.Text_forecolor;
					ctl.BackColor = HiMaxSys.themestyle.Backgroudcolor;
				}
			}
		}

		/// <summary>
		/// Checking rdoXY unchecks rdoBL, the designer default, which fires rdoBL_CheckedChanged
		/// and writes converted values into the numeric boxes.
		/// </summary>
		private void MarkCoordInputForm_Load(object sender, System.EventArgs e)
		{
			//更新界面
			rdoXY.Checked = true;

			// This runs after the conversion above and overwrites its result with the stored
			// point.
			this.numUDNorth.Text = pos.dNorth.ToString();
			this.numUDEast.Text = pos.dEast.ToString();
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{

			double B = 0, L = 0, x = 0, y = 0;
			if (rdoBL.Checked == true)
			{
				HiMaxSys.CurrentCoord.BLtoxy(coordTextBoxLat.Value, coordTextBoxLon.Value, ref x, ref y);
				this.pos = new PointXY(x, y);
			}
			else
			{
				this.pos = new PointXY((double)this.numUDNorth.Value, (double)this.numUDEast.Value);
			}

			// The converted latitude and longitude are used only to validate the point; inputs in
			// either mode are checked this way.
			HiMaxSys.CurrentCoord.xytoBL(pos.dNorth, pos.dEast, ref B, ref L);

			//判断我输入的有没有错误
			if (B > 90 || B < -90 || L > 180 || L < -180)
			{
				MessageBox.Show(Properties.Resources.StringCoordInputError, Properties.Resources.StringTips);
				// DialogResult stays unset here, so the dialog remains open for correction.
				return;
			}

			this.DialogResult = DialogResult.OK;
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Only rdoBL has this handler, so it runs on both check and uncheck and converts the
		/// visible values into the other mode.
		/// </summary>
		private void rdoBL_CheckedChanged(object sender, System.EventArgs e)
		{
			this.coordTextBoxLat.Visible = rdoBL.Checked;
			this.coordTextBoxLon.Visible = rdoBL.Checked;
			this.btnChangeBLMode.Visible = rdoBL.Checked;
			this.numUDNorth.Visible = !rdoBL.Checked;
			this.numUDEast.Visible = !rdoBL.Checked;

			if (rdoBL.Checked == true)
			{
				labelB.Text = Properties.Resources.StringB;
				labelL.Text = Properties.Resources.StringL;

				double B = 0, L = 0;
				HiMaxSys.CurrentCoord.xytoBL((double)numUDNorth.Value, (double)numUDEast.Value, ref B, ref L);
				// A conversion result outside ±90 or ±180 is shown as 0,0 rather than rejected.
				if (B > 90 || B < -90 || L > 180 || L < -180)
				{
					B = 0;
					L = 0;
				}
				//更新界面
				this.coordTextBoxLat.Value = B;
				this.coordTextBoxLon.Value = L;
			}
			else
			{
				labelB.Text = Properties.Resources.StringNorth;
				labelL.Text = Properties.Resources.StringEast;

				double x = 0, y = 0;
				HiMaxSys.CurrentCoord.BLtoxy(coordTextBoxLat.Value, coordTextBoxLon.Value, ref x, ref y);
				//更新界面
				this.numUDNorth.Text = x.ToString();
				this.numUDEast.Text = y.ToString();
			}
		}

		private void btnChangeBLMode_Click(object sender, System.EventArgs e)
		{
			// This cycles the shared unit mode, so 0→1→2→0 follows from the modulo. The latitude
			// box's mode drives both boxes.
			int iMod = (int)this.coordTextBoxLat.InputMode;
			iMod++;
			this.coordTextBoxLat.InputMode = (CoordUnits)(iMod % 3);
			this.coordTextBoxLon.InputMode = (CoordUnits)(iMod % 3);
		}

		private void btnLibrary_Click(object sender, System.EventArgs e)
		{
			HCollector.Controls.CoordLibraryForm form = new HCollector.Controls.CoordLibraryForm(false);
			form.FormBorderStyle = FormBorderStyle.FixedDialog;
			form.StartPosition = FormStartPosition.CenterScreen;
			if ((form.ShowDialog() == DialogResult.OK))
			{
				CoordLib[] datas = form.CoordData;
				// Only the first selected entry is used, and an empty selection leaves the inputs
				// unchanged.
				if (datas.Length > 0)
				{
					if (rdoXY.Checked == true)
					{
						this.numUDNorth.Text = datas[0].Coord.dNorth.ToString();
						this.numUDEast.Text = datas[0].Coord.dEast.ToString();
					}
					else
					{
						// In latitude/longitude mode the library value is converted and clamped to
						// 0,0 the same way as in rdoBL_CheckedChanged.
						double B = 0, L = 0;
						HiMaxSys.CurrentCoord.xytoBL(datas[0].Coord.dNorth, datas[0].Coord.dEast, ref B, ref L);
						if (B > 90 || B < -90 || L > 180 || L < -180)
						{
							B = 0;
							L = 0;
						}
						this.coordTextBoxLat.Value = B;
						this.coordTextBoxLon.Value = L;
					}
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows 窗体设计器生成的代码

		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CoordInputExForm));
			this.coordTextBoxLon = new HCollector.Controls.CoordTextBoxEx();
			this.coordTextBoxLat = new HCollector.Controls.CoordTextBoxEx();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.labelB = new System.Windows.Forms.Label();
			this.labelL = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.numUDNorth = new System.Windows.Forms.NumericUpDown();
			this.numUDEast = new System.Windows.Forms.NumericUpDown();
			this.rdoBL = new System.Windows.Forms.RadioButton();
			this.rdoXY = new System.Windows.Forms.RadioButton();
			this.btnChangeBLMode = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.btnLibrary = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numUDNorth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numUDEast)).BeginInit();
			this.SuspendLayout();

			resources.ApplyResources(this.coordTextBoxLon, "coordTextBoxLon");
			this.coordTextBoxLon.InputMode = CoordUnits.DegreeMinuteSecond;
			this.coordTextBoxLon.IsLatitude = false;
			this.coordTextBoxLon.Name = "coordTextBoxLon";
			this.coordTextBoxLon.Value = 0;

			resources.ApplyResources(this.coordTextBoxLat, "coordTextBoxLat");
			this.coordTextBoxLat.InputMode = CoordUnits.DegreeMinuteSecond;
			this.coordTextBoxLat.IsLatitude = true;
			this.coordTextBoxLat.Name = "coordTextBoxLat";
			this.coordTextBoxLat.Value = 0;

			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);

			resources.ApplyResources(this.btnOk, "btnOk");
			this.btnOk.Name = "btnOk";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);

			resources.ApplyResources(this.labelB, "labelB");
			this.labelB.Name = "labelB";

			resources.ApplyResources(this.labelL, "labelL");
			this.labelL.Name = "labelL";

			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";

			this.numUDNorth.DecimalPlaces = 4;
			resources.ApplyResources(this.numUDNorth, "numUDNorth");
			this.numUDNorth.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
			this.numUDNorth.Minimum = new decimal(new int[] {
            999999999,
            0,
            0,
            -2147483648});
			this.numUDNorth.Name = "numUDNorth";
			this.numUDNorth.Value = new decimal(new int[] {
            10,
            0,
            0,
            -2147483648});

			this.numUDEast.DecimalPlaces = 4;
			resources.ApplyResources(this.numUDEast, "numUDEast");
			this.numUDEast.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
			this.numUDEast.Minimum = new decimal(new int[] {
            999999999,
            0,
            0,
            -2147483648});
			this.numUDEast.Name = "numUDEast";

			resources.ApplyResources(this.rdoBL, "rdoBL");
			this.rdoBL.Checked = true;
			this.rdoBL.Name = "rdoBL";
			this.rdoBL.TabStop = true;
			this.rdoBL.UseVisualStyleBackColor = true;
			this.rdoBL.CheckedChanged += new System.EventHandler(this.rdoBL_CheckedChanged);

			resources.ApplyResources(this.rdoXY, "rdoXY");
			this.rdoXY.Name = "rdoXY";
			this.rdoXY.UseVisualStyleBackColor = true;

			this.btnChangeBLMode.Image = global::Survey.Properties.Resources.change;
			resources.ApplyResources(this.btnChangeBLMode, "btnChangeBLMode");
			this.btnChangeBLMode.Name = "btnChangeBLMode";
			this.toolTip1.SetToolTip(this.btnChangeBLMode, resources.GetString("btnChangeBLMode.ToolTip"));
			this.btnChangeBLMode.UseVisualStyleBackColor = true;
			this.btnChangeBLMode.Click += new System.EventHandler(this.btnChangeBLMode_Click);

			resources.ApplyResources(this.btnLibrary, "btnLibrary");
			this.btnLibrary.Name = "btnLibrary";
			this.btnLibrary.UseVisualStyleBackColor = true;
			this.btnLibrary.Click += new System.EventHandler(this.btnLibrary_Click);

			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.btnLibrary);
			this.Controls.Add(this.btnChangeBLMode);
			this.Controls.Add(this.rdoXY);
			this.Controls.Add(this.rdoBL);
			this.Controls.Add(this.numUDEast);
			this.Controls.Add(this.numUDNorth);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.coordTextBoxLon);
			this.Controls.Add(this.coordTextBoxLat);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.labelB);
			this.Controls.Add(this.labelL);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CoordInputExForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.TopMost = true;
			this.Load += new System.EventHandler(this.MarkCoordInputForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.numUDNorth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numUDEast)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
