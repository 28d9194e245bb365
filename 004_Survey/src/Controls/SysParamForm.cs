/*
 * Shows and edits the display units, alarm settings, time zone and north type held in
 * HiMaxSys.CurrentDisplayConfig. The constructor applies theme colours and records the form's
 * size; OnLoad rescales the children to the size the form has by then and calls Init, which fills
 * each drop-down and selects the entry matching the stored setting. From then on each control's
 * change handler writes its value straight into curDisplay, so there is no separate apply step,
 * and OnClosing persists the config through SaveParam. The speed limit is kept in the unit whose
 * SpeedFactor is 1.0 and converted on both display and entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using WeifenLuo.WinFormsUI.Docking;
using HCollector.DataSturct;
using Survey.Properties;
using HCollector;
using FCollector.DataStruct;

namespace Survey.Controls
{
    /// <summary>
    /// 用于设置显示参数和报警参数
    /// </summary>
    public partial class SysParamForm : Form
    {
        /// <summary>
        /// 北向类型变更事件
        /// </summary>
        public event EventHandler NorthChanged;

        /// <summary>
        /// Size right after InitializeComponent has applied the resource layout; OnLoad compares
        /// the load-time size with it to get the scale ratio.
        /// </summary>
        private Size oldSize;

        /// <summary>
        /// Config object the handlers write into directly, taken from HiMaxSys.CurrentDisplayConfig
        /// at construction; edits take effect as each control changes.
        /// </summary>
        private DisplayConfig curDisplay;

        /// <summary>
        /// 构造函数
        /// </summary>
        public SysParamForm()
        {
            InitializeComponent();

            #region 2010年12月14日
            //解决闪烁问题
            this.SetStyle(ControlStyles.UserPaint |
               ControlStyles.AllPaintingInWmPaint |
               ControlStyles.DoubleBuffer, true);
            #endregion

            // Must follow InitializeComponent so the recorded size is the designed one, not a
            // default.
            oldSize = this.Size;
            curDisplay = HiMaxSys.CurrentDisplayConfig;

           // Runs after InitializeComponent, so the theme colours replace the designer's
           // SystemColors.Control background.
           this. BackColor =HiMaxSys.themestyle.Backgroudcolor;
           this.ForeColor =HiMaxSys.themestyle.Text_forecolor;

            groupBox1.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            groupBox1.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            groupBox2.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            groupBox2.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            groupBox3.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            groupBox3.ForeColor = HiMaxSys.themestyle.Text_forecolor;

            // Only direct children of each group box are recoloured; a control nested one level
            // deeper keeps its designer colours.
            foreach (Control ctrl in groupBox2.Controls)
            {
                ctrl.BackColor =HiMaxSys.themestyle.Backgroudcolor;
                ctrl.ForeColor =HiMaxSys.themestyle.Text_forecolor;
            }

            foreach (Control ctrl in groupBox3.Controls)
            {
                ctrl.BackColor =HiMaxSys.themestyle.Backgroudcolor;
                ctrl.ForeColor =HiMaxSys.themestyle.Text_forecolor;
            }

            foreach (Control ctrl in groupBox1.Controls)
            {
                ctrl.BackColor =HiMaxSys.themestyle.Backgroudcolor;
                ctrl.ForeColor =HiMaxSys.themestyle.Text_forecolor;
            }
        }

        /// <summary>
        /// 加载
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // Scale also resizes the form itself, so the current size is saved and restored,
            // leaving only the children scaled. Example: designed at 400x300 and 800x600 at load
            // gives a factor of 2 on both axes. The designer sets AutoScaleMode to None, so this
            // is the only automatic rescaling.
            Size savedSize = this.Size;
            this.Scale(new SizeF(Width / (float)oldSize.Width, Height / (float)oldSize.Height));
            this.Size = savedSize;

            // Init runs before base.OnLoad, so the drop-downs are filled and selected before Load
            // subscribers see the form.
            Init();
            base.OnLoad(e);
        }

        /// <summary>
        /// 保存设置参数
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(CancelEventArgs e)
        {
            //返回前保存
            HiMaxSys.CurrentDisplayConfig.SaveParam();
            // The base call is made after saving, so a Closing subscriber that cancels does not
            // stop the save.
            base.OnClosing(e);
        }

        /// <summary>
        /// 初始化内容
        /// </summary>
        private void Init()
        {
            #region 速度单位
            ComboxItem[] speeds = new ComboxItem[]{   
                new ComboxItem(SpeedUnits.MS,Resources.StringMS),
                new ComboxItem(SpeedUnits.KMH,Resources.StringKmh),
                new ComboxItem(SpeedUnits.KN,Resources.StringKn),
            };

            // Setting SelectedItem below raises SelectedIndexChanged, so the matching handler runs
            // and writes the same value back to curDisplay. If no item matches the stored value,
            // nothing is selected and the handler does not run.
            comboBoxSpeed.Items.AddRange(speeds);
            foreach (ComboxItem item in speeds)
            {
                if ((SpeedUnits)item.Data == curDisplay.DisplayUnits.SpeedUnit)
                {
                    comboBoxSpeed.SelectedItem = item;
                    break;
                }
            }
            #endregion

            #region 距离单位
            ComboxItem[] distances = new ComboxItem[]{
                new ComboxItem(DistanceUnits.Meter,Resources.StringMeter),
                new ComboxItem(DistanceUnits.KM,Resources.StringKm),
                new ComboxItem(DistanceUnits.NM,Resources.StringNm),
            };

            comboBoxDist.Items.AddRange(distances);
            foreach (ComboxItem item in distances)
            {
                if ((DistanceUnits)item.Data == curDisplay.DisplayUnits.DistanceUnit)
                {
                    comboBoxDist.SelectedItem = item;
                    break;
                }
            }
            #endregion

            #region 面积单位
            ComboxItem[] areas = new ComboxItem[]{
                new ComboxItem(AreaUnits.M2,Resources.StringM2),
                new ComboxItem(AreaUnits.KM2,Resources.StringKm2),
                new ComboxItem(AreaUnits.NM2,Resources.StringKn2),
            };

            cbxArea.Items.AddRange(areas);
            foreach (ComboxItem item in areas)
            {
                if ((AreaUnits)item.Data == curDisplay.DisplayUnits.AreaUnit)
                {
                    cbxArea.SelectedItem = item;
                    break;
                }
            }
            #endregion

            #region 坐标单位
            ComboxItem[] coords = new ComboxItem[]{
                new ComboxItem(CoordUnits.Degree,Resources.StringDegree),
                new ComboxItem(CoordUnits.DM,Resources.StringDM),
                new ComboxItem(CoordUnits.DMS,Resources.StringDMS),
            };
            comboBoxCoord.Items.AddRange(coords);
            foreach (ComboxItem item in coords)
            {
                if ((CoordUnits)item.Data == curDisplay.DisplayUnits.CoordUnit)
                {
                    comboBoxCoord.SelectedItem = item;
                    break;
                }
            }
            #endregion

            #region 报警参数
            checkBoxShallowAlarm.Checked = curDisplay.AlarmsParam.ShallowAlarm;
            checkBoxSpeedAlarm.Checked = curDisplay.AlarmsParam.SpeedAlarm;
            checkBoxRecordAlarm.Checked = curDisplay.AlarmsParam.RecordErrorAlarm;
            // Assigning Text rather than Value lets the control parse the string; the handlers
            // fire from the resulting value change.
            numericUpDownShallow.Text = curDisplay.AlarmsParam.ShallowLimit.ToString();
            labelSpeedUnit.Text = SpeedUnitString(curDisplay.DisplayUnits.SpeedUnit);
            // Converts the stored limit into the displayed unit by dividing by the unit's factor.
            // Example: a stored 10 shown in km/h is 10 / (1 / 3.6) = 36.
            numericUpDownSpeed.Text = (curDisplay.AlarmsParam.SpeedLimit / SpeedFactor(curDisplay.DisplayUnits.SpeedUnit)).ToString();
            numericUpDownSoundSize.Text = curDisplay.AlarmsParam.SoundSize.ToString();
            #endregion

            #region 时区
            ComboxItem[] zones = new ComboxItem[]{
				new ComboxItem(-12.0,"UTC -12:00"),new ComboxItem(-11.0,"UTC -11:00"),new ComboxItem(-10.0,"UTC -10:00"),new ComboxItem(-9.0,"UTC -09:00"),
                new ComboxItem(-8.0,"UTC -08:00"),new ComboxItem(-7.0,"UTC -07:00"),new ComboxItem(-6.0,"UTC -06:00"),new ComboxItem(-5.0,"UTC -05:00"),
                new ComboxItem(-4.5,"UTC -04:30"),new ComboxItem(-4.0,"UTC -04:00"),new ComboxItem(-3.5,"UTC -03:30"),new ComboxItem(-3.0,"UTC -03:00"),
                new ComboxItem(-2.0,"UTC -02:00"),new ComboxItem(-1.0,"UTC -01:00"),new ComboxItem(0.0,"UTC +00:00"),new ComboxItem(1.0,"UTC +01:00"),
                new ComboxItem(2.0,"UTC +02:00"),new ComboxItem(3.0,"UTC +03:00"),new ComboxItem(3.5,"UTC +03:30"),new ComboxItem(4.0,"UTC +04:00"),
                new ComboxItem(4.5,"UTC +04:30"),new ComboxItem(5.0,"UTC +05:00"),new ComboxItem(5.5,"UTC +05:30"),new ComboxItem(5.75,"UTC +05:45"),
                new ComboxItem(6.0,"UTC +06:00"),new ComboxItem(6.5,"UTC +06:30"),new ComboxItem(7.0,"UTC +07:00"),new ComboxItem(8.0,"UTC +08:00"),
                new ComboxItem(9.0,"UTC +09:00"),new ComboxItem(9.5,"UTC +09:30"),new ComboxItem(10.0,"UTC +10:00"),new ComboxItem(11.0,"UTC +11:00"),
                new ComboxItem(12.0,"UTC +12:00"),new ComboxItem(13.0,"UTC +13:00") 
            };
            comboBoxZone.Items.AddRange(zones);
            foreach (ComboxItem item in zones)
            {
                // Exact double comparison; every listed offset, including 5.75 and -4.5, is
                // exactly representable, so a TimeZone saved from this list matches again.
                if ((double)item.Data == curDisplay.TimeZone)
                {
                    comboBoxZone.SelectedItem = item;
                    break;
                }
            }
            #endregion

            #region 北向类型
            ComboxItem[] northTypeItems = new ComboxItem[]{
                new ComboxItem(NorthType.Local,Resources.StringLocalNorth),
                new ComboxItem(NorthType.WGS84,Resources.StringWGS84North)
            };
            comboBoxNorth.Items.AddRange(northTypeItems);
            foreach (ComboxItem item in northTypeItems)
            {
                // Selecting the matching north type here also raises NorthChanged once during
                // load.
                if ((NorthType)item.Data == curDisplay.NorthType)
                {

                    comboBoxNorth.SelectedItem = item;
                    break;
                }
            }
            #endregion
        }

        /// <summary>
        /// 将速度单元转换为提示语
        /// </summary>
        /// <param name="unit"></param>
        /// <returns></returns>
        private string SpeedUnitString(SpeedUnits unit)
        {
            // Unknown units give an empty label rather than throwing.
            switch (unit)
            {
                case SpeedUnits.MS: return Resources.StringMS;
                case SpeedUnits.KMH: return Resources.StringKmh;
                case SpeedUnits.KN: return Resources.StringKn;
                default: return string.Empty;
            }
        }


        /// <summary>
        /// Multiplier from the displayed speed unit to the stored unit: 1.0 for MS, 1/3.6 for KMH,
        /// 463/900 (about 0.5144) for KN. Unknown units fall back to 1.0, the same as MS.
        /// </summary>
        private double SpeedFactor(SpeedUnits unit)
        {
            switch (unit)
            {
                case SpeedUnits.MS:
                    return 1.0;
                case SpeedUnits.KMH:
                    return 1.0 / 3.6;
                case SpeedUnits.KN:
                    return 463.0 / 900.0;
                default:
                    return 1.0;
            }
        }

        private void comboBoxSpeed_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The limit is captured in the stored unit using the old unit before the unit is
            // replaced, so the same physical speed is re-expressed. Example: 36 in km/h gives 36 /
            // 3.6 = 10; switching to KN displays 10 / (463 / 900) ≈ 19.438, which the control
            // shows to 3 decimal places.
            double oldSpeed = SpeedFactor(curDisplay.DisplayUnits.SpeedUnit) * (double)numericUpDownSpeed.Value;
            curDisplay.DisplayUnits.SpeedUnit = (SpeedUnits)((ComboxItem)comboBoxSpeed.SelectedItem).Data;

            // The unit is already updated on the previous lines, so if this text changes the
            // value, numericUpDownSpeed_ValueChanged recomputes SpeedLimit with the new factor
            // rather than the old one.
            numericUpDownSpeed.Text = (oldSpeed / SpeedFactor(curDisplay.DisplayUnits.SpeedUnit)).ToString();

            labelSpeedUnit.Text = SpeedUnitString(curDisplay.DisplayUnits.SpeedUnit);
        }

        private void comboBoxDist_SelectedIndexChanged(object sender, EventArgs e)
        {
            curDisplay.DisplayUnits.DistanceUnit = (DistanceUnits)((ComboxItem)comboBoxDist.SelectedItem).Data;
        }

        private void comboBoxCoord_SelectedIndexChanged(object sender, EventArgs e)
        {
            curDisplay.DisplayUnits.CoordUnit = (CoordUnits)((ComboxItem)comboBoxCoord.SelectedItem).Data;
        }

        private void numericUpDownShallow_ValueChanged(object sender, EventArgs e)
        {
            curDisplay.AlarmsParam.ShallowLimit = (double)numericUpDownShallow.Value;
        }

        private void numericUpDownSpeed_ValueChanged(object sender, EventArgs e)
        {
            // Stores the limit in the factor-1.0 unit; the control's range (0 to 1000, 3 decimals)
            // applies to the displayed unit, not the stored one.
            curDisplay.AlarmsParam.SpeedLimit = SpeedFactor(curDisplay.DisplayUnits.SpeedUnit) * (double)numericUpDownSpeed.Value;
        }

        private void numericUpDownSoundSize_ValueChanged(object sender, EventArgs e)
        {
            // The designer limits this control to a maximum of 10, so the cast to int is given a
            // whole number in that range.
            curDisplay.AlarmsParam.SoundSize = (int)numericUpDownSoundSize.Value;
        }

        private void checkBoxShallowAlarm_CheckedChanged(object sender, EventArgs e)
        {
            curDisplay.AlarmsParam.ShallowAlarm = checkBoxShallowAlarm.Checked;
        }

        private void checkBoxSpeedAlarm_CheckedChanged(object sender, EventArgs e)
        {
            curDisplay.AlarmsParam.SpeedAlarm = checkBoxSpeedAlarm.Checked;
        }

        private void checkBoxRecordAlarm_CheckedChanged(object sender, EventArgs e)
        {
            curDisplay.AlarmsParam.RecordErrorAlarm = checkBoxRecordAlarm.Checked;
        }

        private void comboBoxZone_SelectedIndexChanged(object sender, EventArgs e)
        {
            curDisplay.TimeZone = (double)((ComboxItem)comboBoxZone.SelectedItem).Data;
        }

        private void comboBoxNorth_SelectedIndexChanged(object sender, EventArgs e)
        {
            curDisplay.NorthType = (NorthType)((ComboxItem)comboBoxNorth.SelectedItem).Data;
            // Raised after NorthType is updated, so subscribers read the new value from the
            // config.
            if (NorthChanged != null) NorthChanged(this, new EventArgs());
        }

        private void cbxArea_SelectedIndexChanged(object sender, EventArgs e)
        {
            curDisplay.DisplayUnits.AreaUnit = (AreaUnits)((ComboxItem)cbxArea.SelectedItem).Data;
        }

        #region Component Designer generated code

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Disposes only the designer's component container; the controls are released by
            // base.Dispose through the form's Controls collection.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化部件
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SysParamForm));
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.comboBoxNorth = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBoxZone = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.numericUpDownSoundSize = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBoxRecordAlarm = new System.Windows.Forms.CheckBox();
            this.labelSpeedUnit = new System.Windows.Forms.Label();
            this.numericUpDownSpeed = new System.Windows.Forms.NumericUpDown();
            this.checkBoxSpeedAlarm = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.numericUpDownShallow = new System.Windows.Forms.NumericUpDown();
            this.checkBoxShallowAlarm = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.cbxArea = new System.Windows.Forms.ComboBox();
            this.comboBoxCoord = new System.Windows.Forms.ComboBox();
            this.lblArea = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.comboBoxDist = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.comboBoxSpeed = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSoundSize)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownShallow)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.comboBoxNorth);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.comboBoxZone);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // comboBoxNorth
            // 
            resources.ApplyResources(this.comboBoxNorth, "comboBoxNorth");
            this.comboBoxNorth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxNorth.FormattingEnabled = true;
            this.comboBoxNorth.Name = "comboBoxNorth";
            this.comboBoxNorth.SelectedIndexChanged += new System.EventHandler(this.comboBoxNorth_SelectedIndexChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // comboBoxZone
            // 
            resources.ApplyResources(this.comboBoxZone, "comboBoxZone");
            this.comboBoxZone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxZone.FormattingEnabled = true;
            this.comboBoxZone.Name = "comboBoxZone";
            this.comboBoxZone.SelectedIndexChanged += new System.EventHandler(this.comboBoxZone_SelectedIndexChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // numericUpDownSoundSize
            // 
            resources.ApplyResources(this.numericUpDownSoundSize, "numericUpDownSoundSize");
            this.numericUpDownSoundSize.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownSoundSize.Name = "numericUpDownSoundSize";
            this.numericUpDownSoundSize.ValueChanged += new System.EventHandler(this.numericUpDownSoundSize_ValueChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.numericUpDownSoundSize);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.checkBoxRecordAlarm);
            this.groupBox1.Controls.Add(this.labelSpeedUnit);
            this.groupBox1.Controls.Add(this.numericUpDownSpeed);
            this.groupBox1.Controls.Add(this.checkBoxSpeedAlarm);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.numericUpDownShallow);
            this.groupBox1.Controls.Add(this.checkBoxShallowAlarm);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // checkBoxRecordAlarm
            // 
            resources.ApplyResources(this.checkBoxRecordAlarm, "checkBoxRecordAlarm");
            this.checkBoxRecordAlarm.Name = "checkBoxRecordAlarm";
            this.checkBoxRecordAlarm.UseVisualStyleBackColor = true;
            this.checkBoxRecordAlarm.CheckedChanged += new System.EventHandler(this.checkBoxRecordAlarm_CheckedChanged);
            // 
            // labelSpeedUnit
            // 
            resources.ApplyResources(this.labelSpeedUnit, "labelSpeedUnit");
            this.labelSpeedUnit.Name = "labelSpeedUnit";
            // 
            // numericUpDownSpeed
            // 
            resources.ApplyResources(this.numericUpDownSpeed, "numericUpDownSpeed");
            this.numericUpDownSpeed.DecimalPlaces = 3;
            this.numericUpDownSpeed.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownSpeed.Name = "numericUpDownSpeed";
            this.numericUpDownSpeed.ValueChanged += new System.EventHandler(this.numericUpDownSpeed_ValueChanged);
            // 
            // checkBoxSpeedAlarm
            // 
            resources.ApplyResources(this.checkBoxSpeedAlarm, "checkBoxSpeedAlarm");
            this.checkBoxSpeedAlarm.Name = "checkBoxSpeedAlarm";
            this.checkBoxSpeedAlarm.UseVisualStyleBackColor = true;
            this.checkBoxSpeedAlarm.CheckedChanged += new System.EventHandler(this.checkBoxSpeedAlarm_CheckedChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // numericUpDownShallow
            // 
            resources.ApplyResources(this.numericUpDownShallow, "numericUpDownShallow");
            this.numericUpDownShallow.DecimalPlaces = 2;
            this.numericUpDownShallow.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownShallow.Name = "numericUpDownShallow";
            this.numericUpDownShallow.ValueChanged += new System.EventHandler(this.numericUpDownShallow_ValueChanged);
            // 
            // checkBoxShallowAlarm
            // 
            resources.ApplyResources(this.checkBoxShallowAlarm, "checkBoxShallowAlarm");
            this.checkBoxShallowAlarm.Name = "checkBoxShallowAlarm";
            this.checkBoxShallowAlarm.UseVisualStyleBackColor = true;
            this.checkBoxShallowAlarm.CheckedChanged += new System.EventHandler(this.checkBoxShallowAlarm_CheckedChanged);
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.cbxArea);
            this.groupBox3.Controls.Add(this.comboBoxCoord);
            this.groupBox3.Controls.Add(this.lblArea);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.comboBoxDist);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.comboBoxSpeed);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // cbxArea
            // 
            resources.ApplyResources(this.cbxArea, "cbxArea");
            this.cbxArea.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxArea.FormattingEnabled = true;
            this.cbxArea.Name = "cbxArea";
            this.cbxArea.SelectedIndexChanged += new System.EventHandler(this.cbxArea_SelectedIndexChanged);
            // 
            // comboBoxCoord
            // 
            resources.ApplyResources(this.comboBoxCoord, "comboBoxCoord");
            this.comboBoxCoord.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCoord.FormattingEnabled = true;
            this.comboBoxCoord.Name = "comboBoxCoord";
            this.comboBoxCoord.SelectedIndexChanged += new System.EventHandler(this.comboBoxCoord_SelectedIndexChanged);
            // 
            // lblArea
            // 
            resources.ApplyResources(this.lblArea, "lblArea");
            this.lblArea.Name = "lblArea";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // comboBoxDist
            // 
            resources.ApplyResources(this.comboBoxDist, "comboBoxDist");
            this.comboBoxDist.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDist.FormattingEnabled = true;
            this.comboBoxDist.Name = "comboBoxDist";
            this.comboBoxDist.SelectedIndexChanged += new System.EventHandler(this.comboBoxDist_SelectedIndexChanged);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // comboBoxSpeed
            // 
            resources.ApplyResources(this.comboBoxSpeed, "comboBoxSpeed");
            this.comboBoxSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSpeed.FormattingEnabled = true;
            this.comboBoxSpeed.Name = "comboBoxSpeed";
            this.comboBoxSpeed.SelectedIndexChanged += new System.EventHandler(this.comboBoxSpeed_SelectedIndexChanged);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // SysParamForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SysParamForm";
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSoundSize)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownShallow)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Designer container for non-control components; Dispose releases it when not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ComboBox comboBoxCoord;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox comboBoxDist;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox comboBoxSpeed;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.NumericUpDown numericUpDownSpeed;
        private System.Windows.Forms.CheckBox checkBoxSpeedAlarm;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numericUpDownShallow;
        private System.Windows.Forms.CheckBox checkBoxShallowAlarm;
        private System.Windows.Forms.CheckBox checkBoxRecordAlarm;
        private System.Windows.Forms.Label labelSpeedUnit;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ComboBox comboBoxZone;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numericUpDownSoundSize;
        private System.Windows.Forms.ComboBox comboBoxNorth;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cbxArea;
        private System.Windows.Forms.Label lblArea;
        #endregion
    }
}
