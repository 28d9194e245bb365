/*
 * A dialog that edits the edge parameters held in a survey line's BackPara: Sidenum, Leftstart,
 * two distances and two Alpha coefficients. On load, InitData fills the controls from CurParaSet
 * or BackPara, depending on flag, and converts the distances into the task's current length unit.
 * The OK button writes the control values back into this line's BackPara, converting the distances
 * back. ApplyAll writes the same values into every line of the manager. Each three-item checked
 * list acts as a single choice: items 0 and 1 stand for fixed coefficients, and item 2 enables a
 * numeric box for a typed one.
 */
using FCollector.DataStruct;
using FCollector.Functions;
using FSurveyLib;
using ParamManager.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ParamManager
{
	public partial class EdgeSet : Form
	{
		public EdgeSet()
		{
			InitializeComponent();
		}

		private void EdgeSet_Load(object sender, EventArgs e)
		{
			// Both unit labels get the same fixed prefix plus the current length unit name in
			// parentheses. They are set before InitData so the labels match the unit that InitData
			// converts into.
			this.lblStartDistUnit.Text = "Б│╗у╗ЪЕбйудЉ(" + UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit) + ")";
			this.lblEndDistUnit.Text = "Б│╗у╗ЪЕбйудЉ(" + UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit) + ")";
			this.InitData();
		}

		public void btOK_Click(object sender, EventArgs e)
		{
			float distance = 0f;
			float startCoeff = 0f;
			float endCoeff = 0f;
			this.line.BackPara.Sidenum = (int)this.numPing.Value;
			this.line.BackPara.Leftstart = this.cboStartEdge.SelectedIndex;
			distance = (float)this.numStartDis.Value;
			// The box shows the current display unit, so the value is converted back with
			// BackLengthUnit before it is stored. InitData does the reverse with ChangeLengthUnit.
			distance = (float)iFlowUnit.BackLengthUnit((double)distance, IFlowSys.IFowTask.CurUnit.Lengthunit);
			this.line.BackPara.Dist[0] = distance;
			distance = (float)this.numEndDis.Value;
			distance = (float)iFlowUnit.BackLengthUnit((double)distance, IFlowSys.IFowTask.CurUnit.Lengthunit);
			this.line.BackPara.Dist[1] = distance;
			startCoeff = 0f;
			// The first checked item wins. Item 0 gives 0.3535 and item 1 gives 0.91. Only when
			// neither is checked is the typed value in numStartCoeff used.
			if (this.clbStartEdge.GetItemChecked(0))
			{
				startCoeff = 0.3535f;
			}
			else if (this.clbStartEdge.GetItemChecked(1))
			{
				startCoeff = 0.91f;
			}
			else
			{
				startCoeff = (float)this.numStartCoeff.Value;
			}
			this.line.BackPara.Alpha[0] = startCoeff;
			endCoeff = 0f;
			if (this.clbEndEdge.GetItemChecked(0))
			{
				endCoeff = 0.3535f;
			}
			else if (this.clbEndEdge.GetItemChecked(1))
			{
				endCoeff = 0.91f;
			}
			else
			{
				endCoeff = (float)this.numEndCoeff.Value;
			}
			this.line.BackPara.Alpha[1] = endCoeff;
			// Shown as a dialog (EdgeSet(line)), OK ends it with OK.
			if (this.Modal)
				this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Repeats the OK mapping for every line in the manager, so all lines get identical values.
		/// Unlike OK, it never sets DialogResult. The controls are re-read on each pass, but
		/// nothing changes them inside the loop.
		/// </summary>
		public void ApplyAll()
		{
			FSurveyLine[] lines = this.fSurveyLineManager.Lines;
			for (int i = 0; i < lines.Length; i++)
			{
				FSurveyLine fsurveyLine = lines[i];
				fsurveyLine.BackPara.Sidenum = (int)this.numPing.Value;
				fsurveyLine.BackPara.Leftstart = this.cboStartEdge.SelectedIndex;
				float distance = (float)this.numStartDis.Value;
				distance = (float)iFlowUnit.BackLengthUnit((double)distance, IFlowSys.IFowTask.CurUnit.Lengthunit);
				fsurveyLine.BackPara.Dist[0] = distance;
				distance = (float)this.numEndDis.Value;
				distance = (float)iFlowUnit.BackLengthUnit((double)distance, IFlowSys.IFowTask.CurUnit.Lengthunit);
				fsurveyLine.BackPara.Dist[1] = distance;
				if (this.clbStartEdge.GetItemChecked(0))
				{
					fsurveyLine.BackPara.Alpha[0] = 0.3535f;
				}
				else if (this.clbStartEdge.GetItemChecked(1))
				{
					fsurveyLine.BackPara.Alpha[0] = 0.91f;
				}
				else
				{
					fsurveyLine.BackPara.Alpha[0] = (float)this.numStartCoeff.Value;
				}
				if (this.clbEndEdge.GetItemChecked(0))
				{
					fsurveyLine.BackPara.Alpha[1] = 0.3535f;
				}
				else if (this.clbEndEdge.GetItemChecked(1))
				{
					fsurveyLine.BackPara.Alpha[1] = 0.91f;
				}
				else
				{
					fsurveyLine.BackPara.Alpha[1] = (float)this.numEndCoeff.Value;
				}
			}
		}

		/// <summary>
		/// Makes the list act as a single choice. When an unchecked item is being checked, every
		/// item is first unchecked, then the pending item's new state is forced to Checked.
		/// SetItemChecked re-enters this handler only for the item that was checked, whose
		/// CurrentValue is Checked, so that call returns at once. When the user clicks an item that
		/// is already checked, the early return lets it become unchecked.
		/// </summary>
		private void clbStartEdge_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			if (e.CurrentValue == CheckState.Checked)
			{
				return;
			}
			for (int i = 0; i < ((CheckedListBox)sender).Items.Count; i++)
			{
				((CheckedListBox)sender).SetItemChecked(i, false);
			}
			e.NewValue = CheckState.Checked;
		}

		/// <summary>
		/// Maps a stored coefficient to a list index by comparing its ToString text. "0" gives 0,
		/// "0.91" gives 1, and any other text gives 2. For example, 0.91f becomes "0.91" and
		/// selects item 1.
		/// </summary>
		private int ShoreType(float data)
		{
			int result = 0;
			string dataText = data.ToString();
			if (dataText == "0")
			{
				result = 0;
			}
			else if (dataText == "0.91")
			{
				result = 1;
			}
			else
			{
				result = 2;
			}
			return result;
		}

		private void clbEndEdge_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			if (e.CurrentValue == CheckState.Checked)
			{
				return;
			}
			for (int i = 0; i < ((CheckedListBox)sender).Items.Count; i++)
			{
				((CheckedListBox)sender).SetItemChecked(i, false);
			}
			e.NewValue = CheckState.Checked;
		}

		/// <summary>
		/// When flag is 0 the controls are filled from CurParaSet; otherwise they come from
		/// BackPara. Assigning a NumericUpDown Value outside its Minimum/Maximum throws
		/// ArgumentOutOfRangeException. The distance boxes allow at most 10000, so a converted
		/// distance above that fails here.
		/// </summary>
		private void InitData()
		{
			float distance = 0f;
			if (this.flag == 0)
			{
				this.numPing.Value = new decimal(this.line.CurParaSet.Sidenum);
				this.cboStartEdge.SelectedIndex = this.line.CurParaSet.Leftstart;
				distance = this.line.CurParaSet.Dist[0];
				distance = (float)iFlowUnit.ChangeLengthUnit((double)distance, IFlowSys.IFowTask.CurUnit.Lengthunit);
				this.numStartDis.Value = Convert.ToDecimal(distance);
				distance = this.line.CurParaSet.Dist[1];
				distance = (float)iFlowUnit.ChangeLengthUnit((double)distance, IFlowSys.IFowTask.CurUnit.Lengthunit);
				this.numEndDis.Value = Convert.ToDecimal(distance);
				// Checking the item goes through the ItemCheck handler, which clears the other
				// items first. The coefficient box is filled and enabled only when item 2 ends up
				// checked.
				this.clbStartEdge.SetItemChecked(this.ShoreType(this.line.CurParaSet.Alpha[0]), true);
				this.clbEndEdge.SetItemChecked(this.ShoreType(this.line.CurParaSet.Alpha[1]), true);
				if (this.clbStartEdge.GetItemChecked(2))
				{
					this.numStartCoeff.Value = Convert.ToDecimal(this.line.CurParaSet.Alpha[0]);
					this.numStartCoeff.Enabled = true;
				}
				else
				{
					this.numStartCoeff.Enabled = false;
				}
				if (this.clbEndEdge.GetItemChecked(2))
				{
					this.numEndCoeff.Value = Convert.ToDecimal(this.line.CurParaSet.Alpha[1]);
					this.numEndCoeff.Enabled = true;
				}
				else
				{
					this.numEndCoeff.Enabled = false;
				}
			}
			else
			{
				this.numPing.Value = new decimal(this.line.BackPara.Sidenum);
				this.cboStartEdge.SelectedIndex = this.line.BackPara.Leftstart;
				distance = this.line.BackPara.Dist[0];
				distance = (float)iFlowUnit.ChangeLengthUnit((double)distance, IFlowSys.IFowTask.CurUnit.Lengthunit);
				this.numStartDis.Value = Convert.ToDecimal(distance);
				distance = this.line.BackPara.Dist[1];
				distance = (float)iFlowUnit.ChangeLengthUnit((double)distance, IFlowSys.IFowTask.CurUnit.Lengthunit);
				this.numEndDis.Value = Convert.ToDecimal(distance);
				this.clbStartEdge.SetItemChecked(this.ShoreType(this.line.BackPara.Alpha[0]), true);
				this.clbEndEdge.SetItemChecked(this.ShoreType(this.line.BackPara.Alpha[1]), true);
				if (this.clbStartEdge.GetItemChecked(2))
				{
					this.numStartCoeff.Value = Convert.ToDecimal(this.line.BackPara.Alpha[0]);
					this.numStartCoeff.Enabled = true;
				}
				else
				{
					this.numStartCoeff.Enabled = false;
				}
				if (this.clbEndEdge.GetItemChecked(2))
				{
					this.numEndCoeff.Value = Convert.ToDecimal(this.line.BackPara.Alpha[1]);
					this.numEndCoeff.Enabled = true;
				}
				else
				{
					this.numEndCoeff.Enabled = false;
				}
			}
		}

		/// <summary>
		/// Restores a box that was left blank to 0, setting both Value and Text so the display and
		/// the stored value agree. The four handlers below do the same for their own boxes.
		/// </summary>
		private void numPing_Validated(object sender, EventArgs e)
		{
			UpDownBase upDownBox = this.numPing;
			if (string.IsNullOrEmpty(upDownBox.Text))
			{
				this.numPing.Value = decimal.Zero;
				upDownBox.Text = "0";
			}
		}

		private void numStartDis_Validated(object sender, EventArgs e)
		{
			UpDownBase upDownBox = this.numStartDis;
			if (string.IsNullOrEmpty(upDownBox.Text))
			{
				this.numStartDis.Value = decimal.Zero;
				upDownBox.Text = "0";
			}
		}

		private void numStartCoeff_Validated(object sender, EventArgs e)
		{
			UpDownBase upDownBox = this.numStartCoeff;
			if (string.IsNullOrEmpty(upDownBox.Text))
			{
				this.numStartCoeff.Value = decimal.Zero;
				upDownBox.Text = "0";
			}
		}

		private void numEndDis_Validated(object sender, EventArgs e)
		{
			UpDownBase upDownBox = this.numEndDis;
			if (string.IsNullOrEmpty(upDownBox.Text))
			{
				this.numEndDis.Value = decimal.Zero;
				upDownBox.Text = "0";
			}
		}

		private void numEndCoeff_Validated(object sender, EventArgs e)
		{
			UpDownBase upDownBox = this.numEndCoeff;
			if (string.IsNullOrEmpty(upDownBox.Text))
			{
				this.numEndCoeff.Value = decimal.Zero;
				upDownBox.Text = "0";
			}
		}

		private void clbStartEdge_Click(object sender, EventArgs e)
		{
			this.clbStartEdge_SelectedIndexChanged(sender, e);
		}

		/// <summary>
		/// Enforces a single check by matching the selected item's text against every item's text.
		/// The coefficient box is enabled only when the selected text equals Resources.strParams. A
		/// null selection leaves everything as it is.
		/// </summary>
		private void clbStartEdge_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.clbStartEdge.SelectedItem == null)
			{
				return;
			}
			string selectedText = Convert.ToString(this.clbStartEdge.SelectedItem);
			for (int i = 0; i < this.clbStartEdge.Items.Count; i++)
			{
				if (Convert.ToString(this.clbStartEdge.Items[i]) != selectedText)
				{
					this.clbStartEdge.SetItemChecked(i, false);
				}
				else
				{
					this.clbStartEdge.SetItemChecked(i, true);
				}
			}
			if (selectedText == Resources.strParams)
			{
				this.numStartCoeff.Enabled = true;
				return;
			}
			this.numStartCoeff.Enabled = false;
		}

		/// <summary>
		/// Click and DoubleClick both re-run the selection logic, so clicking the already-selected
		/// item still re-applies the single check.
		/// </summary>
		private void clbStartEdge_DoubleClick(object sender, EventArgs e)
		{
			this.clbStartEdge_SelectedIndexChanged(sender, e);
		}

		private void clbEndEdge_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.clbEndEdge.SelectedItem == null)
			{
				return;
			}
			string selectedText = Convert.ToString(this.clbEndEdge.SelectedItem);
			for (int i = 0; i < this.clbEndEdge.Items.Count; i++)
			{
				if (Convert.ToString(this.clbEndEdge.Items[i]) != selectedText)
				{
					this.clbEndEdge.SetItemChecked(i, false);
				}
				else
				{
					this.clbEndEdge.SetItemChecked(i, true);
				}
			}
			if (selectedText == Resources.strParams)
			{
				this.numEndCoeff.Enabled = true;
				return;
			}
			this.numEndCoeff.Enabled = false;
		}

		private void clbEndEdge_Click(object sender, EventArgs e)
		{
			this.clbEndEdge_SelectedIndexChanged(sender, e);
		}

		/// <summary>
		/// Acts only when flag is 1 and IsManual is set. It then re-syncs each coefficient box's
		/// Enabled state with whether item 2 of its list is checked.
		/// </summary>
		private void cboStartEdge_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.flag != 1 || !this.IsManual)
			{
				return;
			}
			if (this.clbStartEdge.GetItemChecked(2))
			{
				this.numStartCoeff.Enabled = true;
			}
			else
			{
				this.numStartCoeff.Enabled = false;
			}
			if (this.clbEndEdge.GetItemChecked(2))
			{
				this.numEndCoeff.Enabled = true;
			}
			else
			{
				this.numEndCoeff.Enabled = false;
			}
		}

		/// <summary>
		/// Returns the first checked index among exactly three items. It returns -1 when the list
		/// does not have three items or none is checked.
		/// </summary>
		private int GetBoxListCheckIndex(CheckedListBox clb)
		{
			if (clb.Items.Count != 3)
			{
				return -1;
			}
			if (clb.GetItemChecked(0))
			{
				return 0;
			}
			if (clb.GetItemChecked(1))
			{
				return 1;
			}
			if (clb.GetItemChecked(2))
			{
				return 2;
			}
			return -1;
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
		/// Builds the controls, loading texts and list items from resources. The three-item order
		/// in each checked list is what gives indexes 0, 1 and 2 their meaning in the code above.
		/// The distance boxes use two decimals with a maximum of 10000, and the coefficient boxes
		/// use four decimals.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(EdgeSet));
			this.label1 = new Label();
			this.label2 = new Label();
			this.label3 = new Label();
			this.cboStartEdge = new ComboBox();
			this.groupBox1 = new GroupBox();
			this.clbStartEdge = new CheckedListBox();
			this.numStartCoeff = new NumericUpDown();
			this.label5 = new Label();
			this.label4 = new Label();
			this.label6 = new Label();
			this.groupBox2 = new GroupBox();
			this.clbEndEdge = new CheckedListBox();
			this.numEndCoeff = new NumericUpDown();
			this.label8 = new Label();
			this.label7 = new Label();
			this.groupBox3 = new GroupBox();
			this.numPing = new NumericUpDown();
			this.numStartDis = new NumericUpDown();
			this.btOK = new Button();
			this.numEndDis = new NumericUpDown();
			this.lblStartDistUnit = new Label();
			this.lblEndDistUnit = new Label();
			this.groupBox1.SuspendLayout();
			((ISupportInitialize)this.numStartCoeff).BeginInit();
			this.groupBox2.SuspendLayout();
			((ISupportInitialize)this.numEndCoeff).BeginInit();
			this.groupBox3.SuspendLayout();
			((ISupportInitialize)this.numPing).BeginInit();
			((ISupportInitialize)this.numStartDis).BeginInit();
			((ISupportInitialize)this.numEndDis).BeginInit();
			base.SuspendLayout();
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			this.cboStartEdge.DropDownStyle = ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.cboStartEdge, "cboStartEdge");
			this.cboStartEdge.FormattingEnabled = true;
			this.cboStartEdge.Items.AddRange(new object[]
			{
				resources.GetString("cboStartEdge.Items"),
				resources.GetString("cboStartEdge.Items1")
			});
			this.cboStartEdge.Name = "cboStartEdge";
			this.cboStartEdge.SelectedIndexChanged += new EventHandler(this.cboStartEdge_SelectedIndexChanged);
			this.groupBox1.Controls.Add(this.clbStartEdge);
			this.groupBox1.Controls.Add(this.numStartCoeff);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.label4);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			this.clbStartEdge.BackColor = SystemColors.Control;
			this.clbStartEdge.FormattingEnabled = true;
			this.clbStartEdge.Items.AddRange(new object[]
			{
				resources.GetString("clbStartEdge.Items"),
				resources.GetString("clbStartEdge.Items1"),
				resources.GetString("clbStartEdge.Items2")
			});
			resources.ApplyResources(this.clbStartEdge, "clbStartEdge");
			this.clbStartEdge.Name = "clbStartEdge";
			this.clbStartEdge.ItemCheck += new ItemCheckEventHandler(this.clbStartEdge_ItemCheck);
			this.clbStartEdge.Click += new EventHandler(this.clbStartEdge_Click);
			this.clbStartEdge.SelectedIndexChanged += new EventHandler(this.clbStartEdge_SelectedIndexChanged);
			this.clbStartEdge.DoubleClick += new EventHandler(this.clbStartEdge_DoubleClick);
			this.numStartCoeff.DecimalPlaces = 4;
			resources.ApplyResources(this.numStartCoeff, "numStartCoeff");
			this.numStartCoeff.Name = "numStartCoeff";
			this.numStartCoeff.Validated += new EventHandler(this.numStartCoeff_Validated);
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			this.groupBox2.Controls.Add(this.clbEndEdge);
			this.groupBox2.Controls.Add(this.numEndCoeff);
			this.groupBox2.Controls.Add(this.label8);
			this.groupBox2.Controls.Add(this.label7);
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			this.clbEndEdge.BackColor = SystemColors.Control;
			this.clbEndEdge.FormattingEnabled = true;
			this.clbEndEdge.Items.AddRange(new object[]
			{
				resources.GetString("clbEndEdge.Items"),
				resources.GetString("clbEndEdge.Items1"),
				resources.GetString("clbEndEdge.Items2")
			});
			resources.ApplyResources(this.clbEndEdge, "clbEndEdge");
			this.clbEndEdge.Name = "clbEndEdge";
			this.clbEndEdge.ItemCheck += new ItemCheckEventHandler(this.clbEndEdge_ItemCheck);
			this.clbEndEdge.Click += new EventHandler(this.clbEndEdge_Click);
			this.clbEndEdge.SelectedIndexChanged += new EventHandler(this.clbEndEdge_SelectedIndexChanged);
			this.clbEndEdge.DoubleClick += new EventHandler(this.clbEndEdge_Click);
			this.numEndCoeff.DecimalPlaces = 4;
			resources.ApplyResources(this.numEndCoeff, "numEndCoeff");
			this.numEndCoeff.Name = "numEndCoeff";
			this.numEndCoeff.Validated += new EventHandler(this.numEndCoeff_Validated);
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			this.groupBox3.Controls.Add(this.numPing);
			this.groupBox3.Controls.Add(this.label1);
			this.groupBox3.Controls.Add(this.label2);
			this.groupBox3.Controls.Add(this.cboStartEdge);
			resources.ApplyResources(this.groupBox3, "groupBox3");
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.TabStop = false;
			resources.ApplyResources(this.numPing, "numPing");
			this.numPing.Name = "numPing";
			this.numPing.Validated += new EventHandler(this.numPing_Validated);
			this.numStartDis.DecimalPlaces = 2;
			resources.ApplyResources(this.numStartDis, "numStartDis");
			this.numStartDis.Maximum = new decimal(new int[]
			{
				10000,
				0,
				0,
				0
			});
			this.numStartDis.Name = "numStartDis";
			this.numStartDis.Validated += new EventHandler(this.numStartDis_Validated);
			resources.ApplyResources(this.btOK, "btOK");
			this.btOK.Name = "btOK";
			this.btOK.UseVisualStyleBackColor = true;
			this.btOK.Click += new EventHandler(this.btOK_Click);
			this.numEndDis.DecimalPlaces = 2;
			resources.ApplyResources(this.numEndDis, "numEndDis");
			this.numEndDis.Maximum = new decimal(new int[]
			{
				10000,
				0,
				0,
				0
			});
			this.numEndDis.Name = "numEndDis";
			this.numEndDis.Validated += new EventHandler(this.numEndDis_Validated);
			resources.ApplyResources(this.lblStartDistUnit, "lblStartDistUnit");
			this.lblStartDistUnit.Name = "lblStartDistUnit";
			resources.ApplyResources(this.lblEndDistUnit, "lblEndDistUnit");
			this.lblEndDistUnit.Name = "lblEndDistUnit";
			resources.ApplyResources(this, "$this");
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.numStartDis);
			base.Controls.Add(this.numEndDis);
			base.Controls.Add(this.btOK);
			base.Controls.Add(this.groupBox3);
			base.Controls.Add(this.groupBox2);
			base.Controls.Add(this.label6);
			base.Controls.Add(this.label3);
			base.Controls.Add(this.groupBox1);
			base.Controls.Add(this.lblStartDistUnit);
			base.Controls.Add(this.lblEndDistUnit);
			base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			base.Name = "EdgeSet";
			base.Load += new EventHandler(this.EdgeSet_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((ISupportInitialize)this.numStartCoeff).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			((ISupportInitialize)this.numEndCoeff).EndInit();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			((ISupportInitialize)this.numPing).EndInit();
			((ISupportInitialize)this.numStartDis).EndInit();
			((ISupportInitialize)this.numEndDis).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		/// <summary>
		/// Source of the lines that ApplyAll overwrites.
		/// </summary>
		private FSurveyLineManager fSurveyLineManager;

		/// <summary>
		/// The line whose BackPara the OK button writes and whose parameters InitData reads.
		/// </summary>
		private FSurveyLine line;

		/// <summary>
		/// Selects the source InitData reads from: 0 means CurParaSet, anything else means
		/// BackPara. The start-edge combo handler reacts only when it is 1.
		/// </summary>
		private int flag;

		/// <summary>
		/// Together with flag being 1, allows the start-edge combo handler to re-sync the
		/// coefficient boxes.
		/// </summary>
		public bool IsManual;

		private IContainer components;

		private Label label1;

		private Label label2;

		private Label label3;

		private ComboBox cboStartEdge;

		private GroupBox groupBox1;

		private Label label5;

		private Label label4;

		private Label label6;

		private GroupBox groupBox2;

		private Label label8;

		private Label label7;

		private GroupBox groupBox3;

		private Button btOK;

		private NumericUpDown numStartDis;

		private NumericUpDown numPing;

		private NumericUpDown numStartCoeff;

		private NumericUpDown numEndDis;

		private NumericUpDown numEndCoeff;

		/// <summary>
		/// Three items: two fixed coefficients and a typed one, the last of which enables
		/// numStartCoeff.
		/// </summary>
		private CheckedListBox clbStartEdge;

		private CheckedListBox clbEndEdge;

		private Label lblStartDistUnit;

		private Label lblEndDistUnit;
	}
}
