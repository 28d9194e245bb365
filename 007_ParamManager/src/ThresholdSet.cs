/*
 * Provides a dialog for editing five survey-line thresholds: four velocities shown in the user's
 * current velocity unit, and one echo value stored without conversion. On load it sets the unit
 * labels and fills the boxes from `line`, converting stored values with ChangeVelocityUnit. While
 * editing, each ValueChanged handler converts the box back with BackVelocityUnit and turns it red
 * if it differs from `line.CurParaSet`. OK writes the converted values into `line.BackPara`, and
 * ApplyAllThresholdSet writes the same values into every line held by `fSurveyLineManager`. Both
 * fields must refer to live objects before the form loads or any handler runs.
 */
using FSurveyLib;
using System;
using System.Windows.Forms;
using FCollector.DataStruct;
using FCollector.Functions;
using System.ComponentModel;
using System.Drawing;

namespace ParamManager
{
    /// <summary>
    /// 设置阈值，可应用于当前测线或应用于所有测线
    /// </summary>
    public partial class ThresholdSet : Form
    {
        /// <summary>
        /// Source of the line list that ApplyAllThresholdSet writes to.
        /// </summary>
        private FSurveyLineManager fSurveyLineManager; //测线管理器
        /// <summary>
        /// Line that every handler reads from or writes to; the load step and the ValueChanged
        /// handlers dereference it without a null check.
        /// </summary>
        private FSurveyLine line;//采集数据
        /// <summary>
        /// Chooses where InitData reads from: nonzero means `BackPara`, zero means `CurParaSet`.
        /// </summary>
        private int flag = 0;
        private IContainer components;
        private Label label1;
        private Label label2;
        private Label lblBVEUnit;
        private Label lblWVEUnit;
        private Label label5;
        private GroupBox groupBox1;
        private NumericUpDown numBtmErrorSpeed;
        private NumericUpDown numWaterErrorSpeed;
        private NumericUpDown numBtmVerpeed;
        private NumericUpDown numWaterVerSpeed;
        private NumericUpDown numEcho;
        private Button btOK;
        private Label lblWREUnit;
        private Label lblBREUnit;
        private Label label4;
        private Label label3;

        public ThresholdSet()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so it centres the form at its resource-defined size.
            CenterToScreen();//框体居中
        }

        //初始化输入框的单位
        private void ThresholdSet_Load(object sender, EventArgs e)
        {
            // Each unit label becomes "m/s(" plus the current unit name plus ")"; for example, the
            // name "X" gives "m/s(X)".
            this.lblBREUnit.Text = "m/s" + "(" + UnitSystem.GetUnitName(FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Velocityunit) + ")";
            this.lblBVEUnit.Text = "m/s" + "(" + UnitSystem.GetUnitName(FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Velocityunit) + ")";
            this.lblWREUnit.Text = "m/s" + "(" + UnitSystem.GetUnitName(FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Velocityunit) + ")";
            this.lblWVEUnit.Text = "m/s" + "(" + UnitSystem.GetUnitName(FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Velocityunit) + ")";
            // Runs after the labels are set; assigning each Value here fires ValueChanged, so the
            // red or black colouring is already right when the form first shows.
            InitData();
        }
        /// <summary>
        /// 确定按钮的动作处理函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btOK_Click(object sender, EventArgs e)
        {
            float bm;

            {
                bm = (float)numBtmErrorSpeed.Value;
                // Stores the value in the unit that BackVelocityUnit returns, the reverse of the
                // ChangeVelocityUnit step in InitData.
                bm = (float)iFlowUnit.BackVelocityUnit((double)bm, IFlowSys.IFowTask.CurUnit.Velocityunit);
                line.BackPara.Boaterror = bm;
            }
            {
                bm = (float)numWaterErrorSpeed.Value;
                bm = (float)iFlowUnit.BackVelocityUnit((double)bm, IFlowSys.IFowTask.CurUnit.Velocityunit);
                line.BackPara.Watererror = bm;
            }
            {
                bm = (float)numBtmVerpeed.Value;
                bm = (float)iFlowUnit.BackVelocityUnit((double)bm, IFlowSys.IFowTask.CurUnit.Velocityunit);
                line.BackPara.Boatup = bm;
            }
            {
                bm = (float)numWaterVerSpeed.Value;
                bm = (float)iFlowUnit.BackVelocityUnit((double)bm, IFlowSys.IFowTask.CurUnit.Velocityunit);
                line.BackPara.Waterup = bm;
            }
            {
                // The echo threshold is copied as-is, with no unit conversion.
                line.BackPara.Fishstr = (float)numEcho.Value;
            }
        }

        /// <summary>
        /// 将此处的阈值方值设置应用于所有测线
        /// </summary>
        public void ApplyAllThresholdSet()
        {
            // An empty array makes the loop do nothing.
            FSurveyLine[] Lines = fSurveyLineManager.Lines;

            for (int i = 0; i < Lines.Length; i++)
            {
                // This local hides the `line` field, so every line in the manager gets the same
                // values read from the boxes.
                FSurveyLine line = Lines[i];

                float bm;

                bm = (float)numBtmErrorSpeed.Value;
                bm = (float)iFlowUnit.BackVelocityUnit(bm, IFlowSys.IFowTask.CurUnit.Velocityunit);
                line.BackPara.Boaterror = bm;

                bm = (float)numWaterErrorSpeed.Value;
                bm = (float)iFlowUnit.BackVelocityUnit(bm, IFlowSys.IFowTask.CurUnit.Velocityunit);
                line.BackPara.Watererror = bm;

                bm = (float)numBtmVerpeed.Value;
                bm = (float)iFlowUnit.BackVelocityUnit(bm, IFlowSys.IFowTask.CurUnit.Velocityunit);
                line.BackPara.Boatup = bm;

                bm = (float)numWaterVerSpeed.Value;
                bm = (float)iFlowUnit.BackVelocityUnit(bm, IFlowSys.IFowTask.CurUnit.Velocityunit);
                line.BackPara.Waterup = bm;

                // Stores the echo value unconverted, matching btOK_Click.
                line.BackPara.Fishstr = (float)numEcho.Value;

            }
        }


        //初始化数据
        private void InitData()
        {

            float flValue;

            // When flag is nonzero the boxes show `BackPara`; otherwise they show `CurParaSet`,
            // the same values the ValueChanged handlers compare against.
            if (flag != 0)
            {
                flValue = line.BackPara.Boaterror;
                flValue = (float)iFlowUnit.ChangeVelocityUnit(
                    flValue, IFlowSys.IFowTask.CurUnit.Velocityunit);
                // NumericUpDown throws ArgumentOutOfRangeException if the converted value is above
                // Maximum, which is 10 for the two error-speed boxes.
                numBtmErrorSpeed.Value = Convert.ToDecimal(flValue);

                flValue = line.BackPara.Watererror;
                flValue = (float)iFlowUnit.ChangeVelocityUnit(
                    flValue, IFlowSys.IFowTask.CurUnit.Velocityunit);
                numWaterErrorSpeed.Value = Convert.ToDecimal(flValue);

                flValue = line.BackPara.Boatup;
                flValue = (float)iFlowUnit.ChangeVelocityUnit(
                    flValue, IFlowSys.IFowTask.CurUnit.Velocityunit);
                numBtmVerpeed.Value = Convert.ToDecimal(flValue);

                flValue = line.BackPara.Waterup;
                flValue = (float)iFlowUnit.ChangeVelocityUnit(
                    flValue, IFlowSys.IFowTask.CurUnit.Velocityunit);
                numWaterVerSpeed.Value = Convert.ToDecimal(flValue);

                // The echo box has a Maximum of 255, so a larger stored value throws here.
                numEcho.Value = Convert.ToDecimal(line.BackPara.Fishstr);
            }
            else
            {
                flValue = line.CurParaSet.Boaterror;
                flValue = (float)iFlowUnit.ChangeVelocityUnit(
                    flValue, IFlowSys.IFowTask.CurUnit.Velocityunit);
                numBtmErrorSpeed.Value = Convert.ToDecimal(flValue);


                flValue = line.CurParaSet.Watererror;
                flValue = (float)iFlowUnit.ChangeVelocityUnit(
                    flValue, IFlowSys.IFowTask.CurUnit.Velocityunit);
                numWaterErrorSpeed.Value = Convert.ToDecimal(flValue);

                flValue = line.CurParaSet.Boatup;
                flValue = (float)iFlowUnit.ChangeVelocityUnit(
                    flValue, IFlowSys.IFowTask.CurUnit.Velocityunit);
                numBtmVerpeed.Value = Convert.ToDecimal(flValue);

                flValue = line.CurParaSet.Waterup;
                flValue = (float)iFlowUnit.ChangeVelocityUnit(
                    flValue, IFlowSys.IFowTask.CurUnit.Velocityunit);
                numWaterVerSpeed.Value = Convert.ToDecimal(flValue);

                numEcho.Value = Convert.ToDecimal(line.CurParaSet.Fishstr);
            }
        }

        /// <summary>
        /// Leaving the box with empty text resets it to 1. Setting Value also fires ValueChanged,
        /// so the colour is updated too.
        /// </summary>
        private void numBtmErrorSpeed_Validated(object sender, EventArgs e)
        {
            UpDownBase udb = this.numBtmErrorSpeed;
            if (String.IsNullOrEmpty(udb.Text))
            {
                numBtmErrorSpeed.Value = 1M;
                udb.Text = "1";
            }
        }

        private void numWaterErrorSpeed_Validated(object sender, EventArgs e)
        {
            UpDownBase udb = this.numWaterErrorSpeed;
            if (String.IsNullOrEmpty(udb.Text))
            {
                // This box's default is 1.0668. Its text is taken from Value so it shows the four
                // decimal places the box is set to.
                numWaterErrorSpeed.Value = 1.0668M;
                udb.Text = numWaterErrorSpeed.Value.ToString();
            }
        }

        private void numBtmVerpeed_Validated(object sender, EventArgs e)
        {
            UpDownBase udb = this.numBtmVerpeed;
            if (String.IsNullOrEmpty(udb.Text))
            {
                // This box's default is 0.5.
                numBtmVerpeed.Value = .5M;
                udb.Text = numBtmVerpeed.Value.ToString();
            }
        }

        private void numWaterVerSpeed_Validated(object sender, EventArgs e)
        {
            UpDownBase udb = this.numWaterVerSpeed;
            if (String.IsNullOrEmpty(udb.Text))
            {
                numWaterVerSpeed.Value = 1M;
                udb.Text = "1";
            }
        }

        private void numEcho_Validated(object sender, EventArgs e)
        {
            UpDownBase udb = this.numEcho;
            if (String.IsNullOrEmpty(udb.Text))
            {
                // The echo box's default is 50.
                numEcho.Value = 50M;
                udb.Text = "50";
            }
        }

        /// <summary>
        /// Converts the displayed value back to the stored unit before comparing it with
        /// `CurParaSet`. The test is exact float equality, so any difference, including rounding
        /// from the four-decimal display, turns the text red.
        /// </summary>
        private void numBtmErrorSpeed_ValueChanged(object sender, EventArgs e)
        {
            float value = (float)numBtmErrorSpeed.Value;
            value = (float)iFlowUnit.BackVelocityUnit(value, IFlowSys.IFowTask.CurUnit.Velocityunit);
            if (line.CurParaSet.Boaterror == value)
            {
                numBtmErrorSpeed.ForeColor = Color.Black;
            }
            else
            {
                numBtmErrorSpeed.ForeColor = Color.Red;
            }
        }

        private void numWaterErrorSpeed_ValueChanged(object sender, EventArgs e)
        {
            float value = (float)numWaterErrorSpeed.Value;
            value = (float)iFlowUnit.BackVelocityUnit(value, IFlowSys.IFowTask.CurUnit.Velocityunit);
            if (line.CurParaSet.Watererror == value)
            {
                numWaterErrorSpeed.ForeColor = Color.Black;
            }
            else
            {
                numWaterErrorSpeed.ForeColor = Color.Red;
            }
        }

        private void numBtmVerpeed_ValueChanged(object sender, EventArgs e)
        {
            float value = (float)numBtmVerpeed.Value;
            value = (float)iFlowUnit.BackVelocityUnit(value, IFlowSys.IFowTask.CurUnit.Velocityunit);
            if (line.CurParaSet.Boatup == value)
            {
                numBtmVerpeed.ForeColor = Color.Black;
            }
            else
            {
                numBtmVerpeed.ForeColor = Color.Red;
            }
        }

        private void numWaterVerSpeed_ValueChanged(object sender, EventArgs e)
        {
            float value = (float)numWaterVerSpeed.Value;
            value = (float)iFlowUnit.BackVelocityUnit(value, IFlowSys.IFowTask.CurUnit.Velocityunit);
            if (line.CurParaSet.Waterup == value)
            {
                numWaterVerSpeed.ForeColor = Color.Black;
            }
            else
            {
                numWaterVerSpeed.ForeColor = Color.Red;
            }
        }

        private void numEcho_ValueChanged(object sender, EventArgs e)
        {
            // Compares without conversion, because the echo value is stored as displayed.
            if (line.CurParaSet.Fishstr == (float)numEcho.Value)
            {
                numEcho.ForeColor = Color.Black;
            }
            else
            {
                numEcho.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// 清除资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Disposes only the designer container; the controls are released through
            // `base.Dispose`.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Creates the controls and applies localized text and layout from resources by name. It
        /// sets the numeric limits (Maximum 10 for the error speeds, 255 for echo, four decimal
        /// places for the velocities) and wires the ValueChanged, Validated, Click and Load
        /// handlers. SuspendLayout and BeginInit stay paired with ResumeLayout and EndInit so the
        /// limits and values are committed together.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ThresholdSet));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblBVEUnit = new System.Windows.Forms.Label();
            this.lblWVEUnit = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblWREUnit = new System.Windows.Forms.Label();
            this.lblBREUnit = new System.Windows.Forms.Label();
            this.numEcho = new System.Windows.Forms.NumericUpDown();
            this.numWaterVerSpeed = new System.Windows.Forms.NumericUpDown();
            this.numBtmVerpeed = new System.Windows.Forms.NumericUpDown();
            this.numWaterErrorSpeed = new System.Windows.Forms.NumericUpDown();
            this.numBtmErrorSpeed = new System.Windows.Forms.NumericUpDown();
            this.btOK = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numEcho)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWaterVerSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBtmVerpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWaterErrorSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBtmErrorSpeed)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // lblBVEUnit
            // 
            resources.ApplyResources(this.lblBVEUnit, "lblBVEUnit");
            this.lblBVEUnit.Name = "lblBVEUnit";
            // 
            // lblWVEUnit
            // 
            resources.ApplyResources(this.lblWVEUnit, "lblWVEUnit");
            this.lblWVEUnit.Name = "lblWVEUnit";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.lblWREUnit);
            this.groupBox1.Controls.Add(this.lblBREUnit);
            this.groupBox1.Controls.Add(this.numEcho);
            this.groupBox1.Controls.Add(this.numWaterVerSpeed);
            this.groupBox1.Controls.Add(this.numBtmVerpeed);
            this.groupBox1.Controls.Add(this.numWaterErrorSpeed);
            this.groupBox1.Controls.Add(this.numBtmErrorSpeed);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.lblWVEUnit);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.lblBVEUnit);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // lblWREUnit
            // 
            resources.ApplyResources(this.lblWREUnit, "lblWREUnit");
            this.lblWREUnit.Name = "lblWREUnit";
            // 
            // lblBREUnit
            // 
            resources.ApplyResources(this.lblBREUnit, "lblBREUnit");
            this.lblBREUnit.Name = "lblBREUnit";
            // 
            // numEcho
            // 
            resources.ApplyResources(this.numEcho, "numEcho");
            this.numEcho.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numEcho.Name = "numEcho";
            this.numEcho.ValueChanged += new System.EventHandler(this.numEcho_ValueChanged);
            this.numEcho.Validated += new System.EventHandler(this.numEcho_Validated);
            // 
            // numWaterVerSpeed
            // 
            this.numWaterVerSpeed.DecimalPlaces = 4;
            resources.ApplyResources(this.numWaterVerSpeed, "numWaterVerSpeed");
            this.numWaterVerSpeed.Name = "numWaterVerSpeed";
            this.numWaterVerSpeed.ValueChanged += new System.EventHandler(this.numWaterVerSpeed_ValueChanged);
            this.numWaterVerSpeed.Validated += new System.EventHandler(this.numWaterVerSpeed_Validated);
            // 
            // numBtmVerpeed
            // 
            this.numBtmVerpeed.DecimalPlaces = 4;
            resources.ApplyResources(this.numBtmVerpeed, "numBtmVerpeed");
            this.numBtmVerpeed.Name = "numBtmVerpeed";
            this.numBtmVerpeed.ValueChanged += new System.EventHandler(this.numBtmVerpeed_ValueChanged);
            this.numBtmVerpeed.Validated += new System.EventHandler(this.numBtmVerpeed_Validated);
            // 
            // numWaterErrorSpeed
            // 
            this.numWaterErrorSpeed.DecimalPlaces = 4;
            resources.ApplyResources(this.numWaterErrorSpeed, "numWaterErrorSpeed");
            this.numWaterErrorSpeed.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numWaterErrorSpeed.Name = "numWaterErrorSpeed";
            this.numWaterErrorSpeed.ValueChanged += new System.EventHandler(this.numWaterErrorSpeed_ValueChanged);
            this.numWaterErrorSpeed.Validated += new System.EventHandler(this.numWaterErrorSpeed_Validated);
            // 
            // numBtmErrorSpeed
            // 
            this.numBtmErrorSpeed.DecimalPlaces = 4;
            resources.ApplyResources(this.numBtmErrorSpeed, "numBtmErrorSpeed");
            this.numBtmErrorSpeed.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numBtmErrorSpeed.Name = "numBtmErrorSpeed";
            this.numBtmErrorSpeed.ValueChanged += new System.EventHandler(this.numBtmErrorSpeed_ValueChanged);
            this.numBtmErrorSpeed.Validated += new System.EventHandler(this.numBtmErrorSpeed_Validated);
            // 
            // btOK
            // 
            resources.ApplyResources(this.btOK, "btOK");
            this.btOK.Name = "btOK";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // ThresholdSet
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ThresholdSet";
            this.Load += new System.EventHandler(this.ThresholdSet_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numEcho)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWaterVerSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBtmVerpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWaterErrorSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBtmErrorSpeed)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
