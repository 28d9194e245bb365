/*
 * A dialog that edits one survey line's flow-processing parameters: top and bottom methods, their
 * coefficients, top and bottom cell deletions, an angle, and a section area chosen in a three-item
 * checked list. On Load, InitData fills the controls from the line's CurParaSet when flag is 0 and
 * from its BackPara otherwise. btOK_Click writes the controls back into that line's BackPara, and
 * ApplyAllFlowSet writes them into every line of fSurveyLineManager. While editing, change
 * handlers color a control red when its value differs from CurParaSet and black when it matches,
 * and the area-list handlers keep the checks and the angle input in step with the chosen area.
 * line has to be assigned before the form loads, since the load and change handlers dereference
 * it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using FCollector.DataStruct;
using FSurveyLib;
using ParamManager.Properties;

namespace ParamManager
{
	public partial class FlowSet : Form
	{
		/// <summary>
		/// Supplies the Lines array that ApplyAllFlowSet overwrites; no other method here reads it.
		/// </summary>
		private FSurveyLineManager fSurveyLineManager;
		/// <summary>
		/// The line being edited: CurParaSet is the reference for red/black coloring and the load
		/// source when flag is 0, and BackPara is what the OK button writes.
		/// </summary>
		private FSurveyLine line;
		/// <summary>
		/// Selects the load source in InitData: 0 loads CurParaSet, any other value loads BackPara.
		/// </summary>
		private int flag;

		public FlowSet()
		{
            InitializeComponent();
        }

        /// <summary>
        /// InitData runs on Load, after construction, so line must be set between creating the form
        /// and showing it.
        /// </summary>
        private void FlowSet_Load(object sender, EventArgs e)
        {
            this.InitData();
        }

        #region 应用和保存事件

        /// <summary>
        /// Copies the controls into line.BackPara only; CurParaSet is untouched, so red markers
        /// stay until that set changes. Coefficients pass decimal to float to double and are
        /// rounded to 4 places to strip float error: 0.1667m becomes about 0.16670000553 as a
        /// float, and Math.Round returns 0.1667. The angle is stored as a float with no rounding,
        /// and cell counts are truncated by the int cast.
        /// </summary>
        public void btOK_Click(object sender, EventArgs e)
        {
            int areaIndex = 0;
            this.line.BackPara.Topmethod = this.cboTopMethod.SelectedIndex;
            this.line.BackPara.Btmmethod = this.cboBottomMethod.SelectedIndex;
            this.line.BackPara.CoeffTop = Math.Round((float)this.numPowerTop.Value, 4);
            this.line.BackPara.CoeffBtm = Math.Round((float)this.numPowerBtm.Value, 4);
            this.line.BackPara.Deltopcell = (int)this.numDelTop.Value;
            this.line.BackPara.Delbtmcell = (int)this.numDelBtm.Value;
            this.line.BackPara.Angle = (float)this.numAngle.Value;
            // The loop keeps the last checked index. If nothing is checked, areaIndex stays 0 and the
            // first area is saved.
            for (int i = 0; i < this.ClbArea.Items.Count; i++)
            {
                if (this.ClbArea.GetItemChecked(i))
                {
                    areaIndex = i;
                }
            }
            this.line.BackPara.Sectarea = areaIndex;
        }

        /// <summary>
        /// Writes the same control values into BackPara of each line in the manager. Unlike
        /// btOK_Click, when no area is checked, each line keeps its own Sectarea; when several are
        /// checked, the last one wins.
        /// </summary>
        public void ApplyAllFlowSet()
        {
            FSurveyLine[] lines = fSurveyLineManager.Lines;
            for (int j = 0; j < lines.Length; j++)
            {
                FSurveyLine fSurveyLine = lines[j];
                fSurveyLine.BackPara.Topmethod = this.cboTopMethod.SelectedIndex;
                fSurveyLine.BackPara.Btmmethod = this.cboBottomMethod.SelectedIndex;
                fSurveyLine.BackPara.CoeffTop = Math.Round((float)this.numPowerTop.Value, 4);
                fSurveyLine.BackPara.CoeffBtm = Math.Round((float)this.numPowerBtm.Value, 4);
                fSurveyLine.BackPara.Deltopcell = (int)this.numDelTop.Value;
                fSurveyLine.BackPara.Delbtmcell = (int)this.numDelBtm.Value;
                fSurveyLine.BackPara.Angle = (float)this.numAngle.Value;
                for (int i = 0; i < this.ClbArea.Items.Count; i++)
                {
                    if (this.ClbArea.GetItemChecked(i))
                    {
                        fSurveyLine.BackPara.Sectarea = i;
                    }
                }
            }
        }

        /// <summary>
        /// Makes a newly checked item the only checked one. Returning early when CurrentValue is
        /// Checked lets an uncheck go through, and it also ends the nested ItemCheck that
        /// SetItemChecked(i, false) raises on a checked item. After clearing, NewValue is forced to
        /// Checked so the clicked item ends up checked. The angle box follows the saved
        /// BackPara.Sectarea being 1, not the item just clicked.
        /// </summary>
        private void ClbArea_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            int i;
            if (e.CurrentValue == CheckState.Checked)
            {
                return;
            }
            for (i = 0; i < this.ClbArea.Items.Count; i++)
            {
                this.ClbArea.SetItemChecked(i, false);
            }
            e.NewValue = CheckState.Checked;
            if (this.line.BackPara.Sectarea == 1)
            {
                this.numAngle.Enabled = true;
                return;
            }
            this.numAngle.Enabled = false;
        }

        /// <summary>
        /// Setting SelectedIndex, Value and the checked item raises the change handlers, so colors
        /// are computed as the controls fill. Sectarea must be 0 to 2 to match the three area
        /// items, and each numeric value must lie within its control's Minimum and Maximum, or the
        /// setters throw.
        /// </summary>
        private void InitData()
        {
            if (this.flag == 0)
            {
                this.cboTopMethod.SelectedIndex = this.line.CurParaSet.Topmethod;
                this.cboBottomMethod.SelectedIndex = this.line.CurParaSet.Btmmethod;
                this.numPowerTop.Value = Math.Round(Convert.ToDecimal(this.line.CurParaSet.CoeffTop), 4);
                this.numPowerBtm.Value = Math.Round(Convert.ToDecimal(this.line.CurParaSet.CoeffBtm), 4);
                this.numDelTop.Value = Convert.ToDecimal(this.line.CurParaSet.Deltopcell);
                this.numDelBtm.Value = Convert.ToDecimal(this.line.CurParaSet.Delbtmcell);
                this.numAngle.Value = Convert.ToDecimal(this.line.CurParaSet.Angle);
                this.ClbArea.SetItemChecked(this.line.CurParaSet.Sectarea, true);
            }
            else
            {
                this.cboTopMethod.SelectedIndex = this.line.BackPara.Topmethod;
                this.cboBottomMethod.SelectedIndex = this.line.BackPara.Btmmethod;
                this.numPowerTop.Value = Math.Round(Convert.ToDecimal(this.line.BackPara.CoeffTop), 4);
                this.numPowerBtm.Value = Math.Round(Convert.ToDecimal(this.line.BackPara.CoeffBtm), 4);
                this.numDelTop.Value = Convert.ToDecimal(this.line.BackPara.Deltopcell);
                this.numDelBtm.Value = Convert.ToDecimal(this.line.BackPara.Delbtmcell);
                this.numAngle.Value = Convert.ToDecimal(this.line.BackPara.Angle);
                this.ClbArea.SetItemChecked(this.line.BackPara.Sectarea, true);
            }
        }

        #endregion


        /// <summary>
        /// Checks the selected item and unchecks the rest by comparing display text, so items with
        /// equal text would all be checked. The angle input is enabled only when the selected text
        /// equals Resources.strVerticalAngel, and the list turns red when the selected index
        /// differs from CurParaSet.Sectarea. With no selection, SelectedItem is null, ToString
        /// throws, and the empty catch leaves everything as it was.
        /// </summary>
        private void ClbArea_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                string selectedText = this.ClbArea.SelectedItem.ToString();
                for (int i = 0; i < this.ClbArea.Items.Count; i++)
                {
                    if (this.ClbArea.Items[i].ToString() == selectedText)
                    {
                        this.ClbArea.SetItemChecked(i, true);
                    }
                    else
                    {
                        this.ClbArea.SetItemChecked(i, false);
                    }
                }
                if (selectedText == Resources.strVerticalAngel)
                {
                    this.numAngle.Enabled = true;
                }
                else
                {
                    this.numAngle.Enabled = false;
                }
                if (this.line.CurParaSet.Sectarea == this.ClbArea.SelectedIndex)
                {
                    this.ClbArea.ForeColor = Color.Black;
                    return;
                }
                this.ClbArea.ForeColor = Color.Red;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Click and DoubleClick rerun the selection logic, so clicking an already selected item,
        /// which raises no SelectedIndexChanged, still resyncs the checks, the angle state and the
        /// color.
        /// </summary>
        private void ClbArea_Click(object sender, EventArgs e)
        {
            this.ClbArea_SelectedIndexChanged(sender, e);
        }

        private void ClbArea_DoubleClick(object sender, EventArgs e)
        {
            this.ClbArea_SelectedIndexChanged(sender, e);
        }

        #region turbo数据格式控制

        /// <summary>
        /// A box left blank is reset to 0, and its text is shown as the localized zero string from
        /// BackProc_V2.msgtip; setting Value also raises ValueChanged, which recolors the box. The
        /// four handlers below do the same for their own boxes.
        /// </summary>
        private void numPowerTop_Validated(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Convert.ToString(this.numPowerTop.Text)))
            {
                this.numPowerTop.Value = 0;
                this.numPowerTop.Text = BackProc_V2.msgtip.GetString("strZero");
            }
        }

        private void numPowerBtm_Validated(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Convert.ToString(this.numPowerBtm.Text)))
            {
                this.numPowerBtm.Value = 0;
                this.numPowerBtm.Text = BackProc_V2.msgtip.GetString("strZero");
            }
        }

        private void numDelTop_Validated(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Convert.ToString(this.numDelTop.Text)))
            {
                this.numDelTop.Value = 0;
                this.numDelTop.Text = BackProc_V2.msgtip.GetString("strZero");
            }
        }

        private void numDelBtm_Validated(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Convert.ToString(this.numDelBtm.Text)))
            {
                this.numDelBtm.Value = 0;
                this.numDelBtm.Text = BackProc_V2.msgtip.GetString("strZero");
            }
        }

        private void numAngle_Validated(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Convert.ToString(this.numAngle.Text)))
            {
                this.numAngle.Value = 0;
                this.numAngle.Text = BackProc_V2.msgtip.GetString("strZero");
            }
        }

        #endregion

        #region 下拉框实时控制

        /// <summary>
        /// Red marks a top method that differs from CurParaSet.Topmethod; the bottom-method handler
        /// below does the same for Btmmethod.
        /// </summary>
        private void cboTopMethod_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.line.CurParaSet.Topmethod != this.cboTopMethod.SelectedIndex)
            {
                cboTopMethod.ForeColor = Color.Red;
                return;
            }
            cboTopMethod.ForeColor = Color.Black;//与现有实施情况是否相同
        }

        private void cboBottomMethod_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.line.CurParaSet.Btmmethod != this.cboBottomMethod.SelectedIndex)
            {
                cboBottomMethod.ForeColor = Color.Red;
                return;
            }
            cboBottomMethod.ForeColor = Color.Black;//与现有实施情况是否相同
        }
        #endregion

        #region NumericUpDown颜色变化

        /// <summary>
        /// Compares against CurParaSet, not BackPara, so a value saved with OK but not yet present
        /// in CurParaSet stays red. The four handlers below follow the same rule.
        /// </summary>
        private void numPowerTop_ValueChanged(object sender, EventArgs e)
        {
            if (line.CurParaSet.CoeffTop != (double)numPowerTop.Value)
            {
                numPowerTop.ForeColor = Color.Red;
                return;
            }
            numPowerTop.ForeColor = Color.Black;
        }

        private void numPowerBtm_ValueChanged(object sender, EventArgs e)
        {
            if (line.CurParaSet.CoeffBtm != (double)numPowerBtm.Value)
            {
                numPowerBtm.ForeColor = Color.Red;
                return;
            }
            numPowerBtm.ForeColor = Color.Black;

        }

        /// <summary>
        /// The integer cell count is compared with the decimal cast to float, so a value of 3
        /// matches Deltopcell 3.
        /// </summary>
        private void numDelTop_ValueChanged(object sender, EventArgs e)
        {
            if (line.CurParaSet.Deltopcell != (float)numDelTop.Value)
            {
                numDelTop.ForeColor = Color.Red;
                return;
            }
            numDelTop.ForeColor = Color.Black;
        }

        private void numDelBtm_ValueChanged(object sender, EventArgs e)
        {
            if (line.CurParaSet.Delbtmcell != (float)numDelBtm.Value)
            {
                numDelBtm.ForeColor = Color.Red;
                return;
            }
            numDelBtm.ForeColor = Color.Black;
        }

        /// <summary>
        /// numAngle allows two decimals; 12.35m cast to float equals a stored Angle of 12.35f, so
        /// that case shows black.
        /// </summary>
        private void numAngle_ValueChanged(object sender, EventArgs e)
        {
            if (line.CurParaSet.Angle != (float)numAngle.Value)
            {
                numAngle.ForeColor = Color.Red;
                return;
            }
            numAngle.ForeColor = Color.Black;
        }
        #endregion

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit dispose; base disposal of the form and
            // its controls follows in either case.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls, loads their localized text and layout from the form's resources,
        /// and wires every handler above. The numeric boxes are wrapped in BeginInit/EndInit so
        /// their limits and value apply together; numDelTop and numDelBtm top out at 10000, and
        /// numAngle at 360 with two decimals. CheckOnClick on ClbArea means a single click both
        /// selects and checks an item, so ItemCheck and SelectedIndexChanged can fire from the same
        /// click.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(FlowSet));
            this.label1 = new System.Windows.Forms.Label();
            this.cboTopMethod = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cboBottomMethod = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.numPowerTop = new System.Windows.Forms.NumericUpDown();
            this.numPowerBtm = new System.Windows.Forms.NumericUpDown();
            this.numDelTop = new System.Windows.Forms.NumericUpDown();
            this.numDelBtm = new System.Windows.Forms.NumericUpDown();
            this.numAngle = new System.Windows.Forms.NumericUpDown();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ClbArea = new System.Windows.Forms.CheckedListBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btOK = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numPowerTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPowerBtm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDelTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDelBtm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAngle)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            componentResourceManager.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cboTopMethod
            // 
            this.cboTopMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTopMethod.FormattingEnabled = true;
            this.cboTopMethod.Items.AddRange(new object[] {
            componentResourceManager.GetString("cboTopMethod.Items"),
            componentResourceManager.GetString("cboTopMethod.Items1"),
            componentResourceManager.GetString("cboTopMethod.Items2")});
            componentResourceManager.ApplyResources(this.cboTopMethod, "cboTopMethod");
            this.cboTopMethod.Name = "cboTopMethod";
            this.cboTopMethod.SelectedIndexChanged += new System.EventHandler(this.cboTopMethod_SelectedIndexChanged);
            // 
            // label2
            // 
            componentResourceManager.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cboBottomMethod
            // 
            this.cboBottomMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBottomMethod.FormattingEnabled = true;
            this.cboBottomMethod.Items.AddRange(new object[] {
            componentResourceManager.GetString("cboBottomMethod.Items"),
            componentResourceManager.GetString("cboBottomMethod.Items1")});
            componentResourceManager.ApplyResources(this.cboBottomMethod, "cboBottomMethod");
            this.cboBottomMethod.Name = "cboBottomMethod";
            this.cboBottomMethod.SelectedIndexChanged += new System.EventHandler(this.cboBottomMethod_SelectedIndexChanged);
            // 
            // label3
            // 
            componentResourceManager.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            componentResourceManager.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            componentResourceManager.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label6
            // 
            componentResourceManager.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label7
            // 
            componentResourceManager.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // numPowerTop
            // 
            componentResourceManager.ApplyResources(this.numPowerTop, "numPowerTop");
            this.numPowerTop.DecimalPlaces = 4;
            this.numPowerTop.Name = "numPowerTop";
            this.numPowerTop.ValueChanged += new System.EventHandler(this.numPowerTop_ValueChanged);
            this.numPowerTop.Validated += new System.EventHandler(this.numPowerTop_Validated);
            // 
            // numPowerBtm
            // 
            componentResourceManager.ApplyResources(this.numPowerBtm, "numPowerBtm");
            this.numPowerBtm.DecimalPlaces = 4;
            this.numPowerBtm.Name = "numPowerBtm";
            this.numPowerBtm.ValueChanged += new System.EventHandler(this.numPowerBtm_ValueChanged);
            this.numPowerBtm.Validated += new System.EventHandler(this.numPowerBtm_Validated);
            // 
            // numDelTop
            // 
            componentResourceManager.ApplyResources(this.numDelTop, "numDelTop");
            this.numDelTop.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numDelTop.Name = "numDelTop";
            this.numDelTop.ValueChanged += new System.EventHandler(this.numDelTop_ValueChanged);
            this.numDelTop.Validated += new System.EventHandler(this.numDelTop_Validated);
            // 
            // numDelBtm
            // 
            componentResourceManager.ApplyResources(this.numDelBtm, "numDelBtm");
            this.numDelBtm.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numDelBtm.Name = "numDelBtm";
            this.numDelBtm.ValueChanged += new System.EventHandler(this.numDelBtm_ValueChanged);
            this.numDelBtm.Validated += new System.EventHandler(this.numDelBtm_Validated);
            // 
            // numAngle
            // 
            componentResourceManager.ApplyResources(this.numAngle, "numAngle");
            this.numAngle.DecimalPlaces = 2;
            this.numAngle.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.numAngle.Name = "numAngle";
            this.numAngle.ValueChanged += new System.EventHandler(this.numAngle_ValueChanged);
            this.numAngle.Validated += new System.EventHandler(this.numAngle_Validated);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ClbArea);
            componentResourceManager.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // ClbArea
            // 
            this.ClbArea.BackColor = System.Drawing.SystemColors.Control;
            this.ClbArea.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ClbArea.CheckOnClick = true;
            this.ClbArea.FormattingEnabled = true;
            this.ClbArea.Items.AddRange(new object[] {
            componentResourceManager.GetString("ClbArea.Items"),
            componentResourceManager.GetString("ClbArea.Items1"),
            componentResourceManager.GetString("ClbArea.Items2")});
            componentResourceManager.ApplyResources(this.ClbArea, "ClbArea");
            this.ClbArea.Name = "ClbArea";
            this.ClbArea.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.ClbArea_ItemCheck);
            this.ClbArea.Click += new System.EventHandler(this.ClbArea_Click);
            this.ClbArea.DoubleClick += new System.EventHandler(this.ClbArea_DoubleClick);
            this.ClbArea.SelectedIndexChanged += new System.EventHandler(this.ClbArea_SelectedIndexChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.numAngle);
            this.groupBox2.Controls.Add(this.numDelBtm);
            this.groupBox2.Controls.Add(this.numDelTop);
            this.groupBox2.Controls.Add(this.numPowerBtm);
            this.groupBox2.Controls.Add(this.numPowerTop);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.cboTopMethod);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.cboBottomMethod);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label4);
            componentResourceManager.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // btOK
            // 
            componentResourceManager.ApplyResources(this.btOK, "btOK");
            this.btOK.Name = "btOK";
            this.btOK.UseVisualStyleBackColor = false;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // FlowSet
            // 
            componentResourceManager.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FlowSet";
            this.Load += new System.EventHandler(this.FlowSet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numPowerTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPowerBtm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDelTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDelBtm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAngle)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Designer container released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private ComboBox cboTopMethod;
        private ComboBox cboBottomMethod;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private NumericUpDown numPowerTop;
        private NumericUpDown numPowerBtm;
        private NumericUpDown numDelTop;
        private NumericUpDown numDelBtm;
        private NumericUpDown numAngle;
        /// <summary>
        /// Area list with three resource-loaded items; the index of its checked item is the value
        /// stored in Sectarea.
        /// </summary>
        private CheckedListBox ClbArea;
        private Button btOK;



    }
}
