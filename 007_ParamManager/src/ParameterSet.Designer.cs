namespace ParamManager
{
    partial class ParameterSet
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParameterSet));
            this.cbWorkMode = new System.Windows.Forms.ComboBox();
            this.label29 = new System.Windows.Forms.Label();
            this.cboPingSurface = new System.Windows.Forms.ComboBox();
            this.label28 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cboImpulseNumToWater = new System.Windows.Forms.ComboBox();
            this.nudTransducerDepthSet = new System.Windows.Forms.NumericUpDown();
            this.cboImpulseNumToEarth = new System.Windows.Forms.ComboBox();
            this.txtTransducerDepthOffset = new System.Windows.Forms.TextBox();
            this.numTimeBetPings = new System.Windows.Forms.NumericUpDown();
            this.cboCellSize = new System.Windows.Forms.ComboBox();
            this.nudCellCount = new System.Windows.Forms.NumericUpDown();
            this.cboTimeOfDataArray = new System.Windows.Forms.ComboBox();
            this.cboPingNumOfFifthBeam = new System.Windows.Forms.ComboBox();
            this.nudSalinitySet = new System.Windows.Forms.NumericUpDown();
            this.cboBlindRange = new System.Windows.Forms.ComboBox();
            this.cboFuzzySpeed = new System.Windows.Forms.ComboBox();
            this.numDistance = new System.Windows.Forms.NumericUpDown();
            this.label30 = new System.Windows.Forms.Label();
            this.cboBlindRangeK = new System.Windows.Forms.ComboBox();
            this.cboCellSizeK = new System.Windows.Forms.ComboBox();
            this.nudFuzzySpeedK = new System.Windows.Forms.NumericUpDown();
            this.nudCellCountK = new System.Windows.Forms.NumericUpDown();
            this.label14 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.chkTransducerDepthFromSensor = new System.Windows.Forms.CheckBox();
            this.cbSality = new System.Windows.Forms.CheckBox();
            this.cbWater = new System.Windows.Forms.CheckBox();
            this.cbSurface = new System.Windows.Forms.CheckBox();
            this.lblAWDUnit = new System.Windows.Forms.Label();
            this.lblBlindDistUnit = new System.Windows.Forms.Label();
            this.lblDistance = new System.Windows.Forms.Label();
            this.lblBlindDistKUnit = new System.Windows.Forms.Label();
            this.lblCellSizeUnit = new System.Windows.Forms.Label();
            this.lblCellSizeKUnit = new System.Windows.Forms.Label();
            this.lblBlurVelUnit = new System.Windows.Forms.Label();
            this.lblBlurVelKUnit = new System.Windows.Forms.Label();
            this.btnSenior = new System.Windows.Forms.Button();
            this.btImportSection = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.gbSurfaceSet = new System.Windows.Forms.GroupBox();
            this.rbFreeSection = new System.Windows.Forms.RadioButton();
            this.rbFixedSection = new System.Windows.Forms.RadioButton();
            this.gbWaterSet = new System.Windows.Forms.GroupBox();
            this.gbPingNum = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.gbSectionSet = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.nudTransducerDepthSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTimeBetPings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCellCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSalinitySet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDistance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudFuzzySpeedK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCellCountK)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.gbSurfaceSet.SuspendLayout();
            this.gbWaterSet.SuspendLayout();
            this.gbPingNum.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.gbSectionSet.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbWorkMode
            // 
            this.cbWorkMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbWorkMode.FormattingEnabled = true;
            this.cbWorkMode.Items.AddRange(new object[] {
            resources.GetString("cbWorkMode.Items"),
            resources.GetString("cbWorkMode.Items1"),
            resources.GetString("cbWorkMode.Items2"),
            resources.GetString("cbWorkMode.Items3"),
            resources.GetString("cbWorkMode.Items4"),
            resources.GetString("cbWorkMode.Items5")});
            resources.ApplyResources(this.cbWorkMode, "cbWorkMode");
            this.cbWorkMode.Name = "cbWorkMode";
            this.cbWorkMode.SelectedIndexChanged += new System.EventHandler(this.cbWorkMode_SelectedIndexChanged);
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            // 
            // cboPingSurface
            // 
            resources.ApplyResources(this.cboPingSurface, "cboPingSurface");
            this.cboPingSurface.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPingSurface.FormattingEnabled = true;
            this.cboPingSurface.Items.AddRange(new object[] {
            resources.GetString("cboPingSurface.Items"),
            resources.GetString("cboPingSurface.Items1"),
            resources.GetString("cboPingSurface.Items2"),
            resources.GetString("cboPingSurface.Items3"),
            resources.GetString("cboPingSurface.Items4"),
            resources.GetString("cboPingSurface.Items5"),
            resources.GetString("cboPingSurface.Items6"),
            resources.GetString("cboPingSurface.Items7"),
            resources.GetString("cboPingSurface.Items8"),
            resources.GetString("cboPingSurface.Items9")});
            this.cboPingSurface.Name = "cboPingSurface";
            this.cboPingSurface.SelectedIndexChanged += new System.EventHandler(this.cboPingSurface_SelectedIndexChanged);
            this.cboPingSurface.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboPingSurface_KeyPress);
            this.cboPingSurface.Leave += new System.EventHandler(this.cboPingSurface_Leave);
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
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
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cboImpulseNumToWater
            // 
            this.cboImpulseNumToWater.FormattingEnabled = true;
            this.cboImpulseNumToWater.Items.AddRange(new object[] {
            resources.GetString("cboImpulseNumToWater.Items"),
            resources.GetString("cboImpulseNumToWater.Items1"),
            resources.GetString("cboImpulseNumToWater.Items2"),
            resources.GetString("cboImpulseNumToWater.Items3"),
            resources.GetString("cboImpulseNumToWater.Items4"),
            resources.GetString("cboImpulseNumToWater.Items5"),
            resources.GetString("cboImpulseNumToWater.Items6"),
            resources.GetString("cboImpulseNumToWater.Items7"),
            resources.GetString("cboImpulseNumToWater.Items8"),
            resources.GetString("cboImpulseNumToWater.Items9"),
            resources.GetString("cboImpulseNumToWater.Items10")});
            resources.ApplyResources(this.cboImpulseNumToWater, "cboImpulseNumToWater");
            this.cboImpulseNumToWater.Name = "cboImpulseNumToWater";
            this.cboImpulseNumToWater.SelectedIndexChanged += new System.EventHandler(this.cboImpulseNumToWater_SelectedIndexChanged);
            this.cboImpulseNumToWater.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboImpulseNumToWater_KeyPress);
            this.cboImpulseNumToWater.Leave += new System.EventHandler(this.cboImpulseNumToWater_Leave);
            // 
            // nudTransducerDepthSet
            // 
            resources.ApplyResources(this.nudTransducerDepthSet, "nudTransducerDepthSet");
            this.nudTransducerDepthSet.DecimalPlaces = 3;
            this.nudTransducerDepthSet.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            65536});
            this.nudTransducerDepthSet.Name = "nudTransducerDepthSet";
            this.nudTransducerDepthSet.Leave += new System.EventHandler(this.nudTransducerDepthSet_Leave);
            // 
            // cboImpulseNumToEarth
            // 
            resources.ApplyResources(this.cboImpulseNumToEarth, "cboImpulseNumToEarth");
            this.cboImpulseNumToEarth.FormattingEnabled = true;
            this.cboImpulseNumToEarth.Items.AddRange(new object[] {
            resources.GetString("cboImpulseNumToEarth.Items"),
            resources.GetString("cboImpulseNumToEarth.Items1"),
            resources.GetString("cboImpulseNumToEarth.Items2"),
            resources.GetString("cboImpulseNumToEarth.Items3"),
            resources.GetString("cboImpulseNumToEarth.Items4"),
            resources.GetString("cboImpulseNumToEarth.Items5"),
            resources.GetString("cboImpulseNumToEarth.Items6"),
            resources.GetString("cboImpulseNumToEarth.Items7"),
            resources.GetString("cboImpulseNumToEarth.Items8"),
            resources.GetString("cboImpulseNumToEarth.Items9"),
            resources.GetString("cboImpulseNumToEarth.Items10")});
            this.cboImpulseNumToEarth.Name = "cboImpulseNumToEarth";
            this.cboImpulseNumToEarth.SelectedIndexChanged += new System.EventHandler(this.cboImpulseNumToEarth_SelectedIndexChanged);
            this.cboImpulseNumToEarth.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboImpulseNumToEarth_KeyPress);
            this.cboImpulseNumToEarth.Leave += new System.EventHandler(this.cboImpulseNumToEarth_Leave);
            // 
            // txtTransducerDepthOffset
            // 
            resources.ApplyResources(this.txtTransducerDepthOffset, "txtTransducerDepthOffset");
            this.txtTransducerDepthOffset.Name = "txtTransducerDepthOffset";
            this.txtTransducerDepthOffset.TabStop = false;
            this.txtTransducerDepthOffset.Tag = "";
            // 
            // numTimeBetPings
            // 
            this.numTimeBetPings.DecimalPlaces = 2;
            resources.ApplyResources(this.numTimeBetPings, "numTimeBetPings");
            this.numTimeBetPings.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numTimeBetPings.Name = "numTimeBetPings";
            this.numTimeBetPings.Leave += new System.EventHandler(this.numTimeBetPings_Leave);
            // 
            // cboCellSize
            // 
            this.cboCellSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cboCellSize, "cboCellSize");
            this.cboCellSize.FormattingEnabled = true;
            this.cboCellSize.Items.AddRange(new object[] {
            resources.GetString("cboCellSize.Items"),
            resources.GetString("cboCellSize.Items1"),
            resources.GetString("cboCellSize.Items2"),
            resources.GetString("cboCellSize.Items3"),
            resources.GetString("cboCellSize.Items4"),
            resources.GetString("cboCellSize.Items5"),
            resources.GetString("cboCellSize.Items6"),
            resources.GetString("cboCellSize.Items7"),
            resources.GetString("cboCellSize.Items8"),
            resources.GetString("cboCellSize.Items9")});
            this.cboCellSize.Name = "cboCellSize";
            this.cboCellSize.SelectedIndexChanged += new System.EventHandler(this.cboCellSize_SelectedIndexChanged);
            // 
            // nudCellCount
            // 
            this.nudCellCount.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.nudCellCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            resources.ApplyResources(this.nudCellCount, "nudCellCount");
            this.nudCellCount.Name = "nudCellCount";
            this.nudCellCount.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.nudCellCount.Leave += new System.EventHandler(this.nudCellCount_Leave);
            // 
            // cboTimeOfDataArray
            // 
            this.cboTimeOfDataArray.FormattingEnabled = true;
            this.cboTimeOfDataArray.Items.AddRange(new object[] {
            resources.GetString("cboTimeOfDataArray.Items"),
            resources.GetString("cboTimeOfDataArray.Items1"),
            resources.GetString("cboTimeOfDataArray.Items2"),
            resources.GetString("cboTimeOfDataArray.Items3"),
            resources.GetString("cboTimeOfDataArray.Items4"),
            resources.GetString("cboTimeOfDataArray.Items5"),
            resources.GetString("cboTimeOfDataArray.Items6"),
            resources.GetString("cboTimeOfDataArray.Items7"),
            resources.GetString("cboTimeOfDataArray.Items8"),
            resources.GetString("cboTimeOfDataArray.Items9")});
            resources.ApplyResources(this.cboTimeOfDataArray, "cboTimeOfDataArray");
            this.cboTimeOfDataArray.Name = "cboTimeOfDataArray";
            this.cboTimeOfDataArray.TextChanged += new System.EventHandler(this.cboTimeOfDataArray_TextChanged);
            this.cboTimeOfDataArray.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboTimeOfDataArray_KeyPress);
            this.cboTimeOfDataArray.Leave += new System.EventHandler(this.cboTimeOfDataArray_Leave);
            // 
            // cboPingNumOfFifthBeam
            // 
            this.cboPingNumOfFifthBeam.FormattingEnabled = true;
            this.cboPingNumOfFifthBeam.Items.AddRange(new object[] {
            resources.GetString("cboPingNumOfFifthBeam.Items"),
            resources.GetString("cboPingNumOfFifthBeam.Items1"),
            resources.GetString("cboPingNumOfFifthBeam.Items2")});
            resources.ApplyResources(this.cboPingNumOfFifthBeam, "cboPingNumOfFifthBeam");
            this.cboPingNumOfFifthBeam.Name = "cboPingNumOfFifthBeam";
            this.cboPingNumOfFifthBeam.SelectedIndexChanged += new System.EventHandler(this.cboPingNumOfFifthBeam_SelectedIndexChanged);
            this.cboPingNumOfFifthBeam.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboPingNumOfFifthBeam_KeyPress);
            this.cboPingNumOfFifthBeam.Leave += new System.EventHandler(this.cboPingNumOfFifthBeam_Leave);
            // 
            // nudSalinitySet
            // 
            this.nudSalinitySet.Maximum = new decimal(new int[] {
            45,
            0,
            0,
            0});
            resources.ApplyResources(this.nudSalinitySet, "nudSalinitySet");
            this.nudSalinitySet.Name = "nudSalinitySet";
            this.nudSalinitySet.Leave += new System.EventHandler(this.nudSalinitySet_Leave);
            // 
            // cboBlindRange
            // 
            this.cboBlindRange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cboBlindRange, "cboBlindRange");
            this.cboBlindRange.FormattingEnabled = true;
            this.cboBlindRange.Items.AddRange(new object[] {
            resources.GetString("cboBlindRange.Items"),
            resources.GetString("cboBlindRange.Items1"),
            resources.GetString("cboBlindRange.Items2"),
            resources.GetString("cboBlindRange.Items3"),
            resources.GetString("cboBlindRange.Items4"),
            resources.GetString("cboBlindRange.Items5"),
            resources.GetString("cboBlindRange.Items6")});
            this.cboBlindRange.Name = "cboBlindRange";
            this.cboBlindRange.SelectedIndexChanged += new System.EventHandler(this.cboBlindRange_SelectedIndexChanged);
            // 
            // cboFuzzySpeed
            // 
            this.cboFuzzySpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFuzzySpeed.FormattingEnabled = true;
            this.cboFuzzySpeed.Items.AddRange(new object[] {
            resources.GetString("cboFuzzySpeed.Items"),
            resources.GetString("cboFuzzySpeed.Items1"),
            resources.GetString("cboFuzzySpeed.Items2"),
            resources.GetString("cboFuzzySpeed.Items3"),
            resources.GetString("cboFuzzySpeed.Items4")});
            resources.ApplyResources(this.cboFuzzySpeed, "cboFuzzySpeed");
            this.cboFuzzySpeed.Name = "cboFuzzySpeed";
            this.cboFuzzySpeed.SelectedIndexChanged += new System.EventHandler(this.cboFuzzySpeed_SelectedIndexChanged);
            // 
            // numDistance
            // 
            this.numDistance.DecimalPlaces = 2;
            this.numDistance.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this.numDistance, "numDistance");
            this.numDistance.Maximum = new decimal(new int[] {
            43,
            0,
            0,
            65536});
            this.numDistance.Minimum = new decimal(new int[] {
            27,
            0,
            0,
            131072});
            this.numDistance.Name = "numDistance";
            this.numDistance.Value = new decimal(new int[] {
            12,
            0,
            0,
            65536});
            this.numDistance.ValueChanged += new System.EventHandler(this.numDistance_ValueChanged);
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.Name = "label30";
            // 
            // cboBlindRangeK
            // 
            this.cboBlindRangeK.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBlindRangeK.FormattingEnabled = true;
            this.cboBlindRangeK.Items.AddRange(new object[] {
            resources.GetString("cboBlindRangeK.Items"),
            resources.GetString("cboBlindRangeK.Items1"),
            resources.GetString("cboBlindRangeK.Items2"),
            resources.GetString("cboBlindRangeK.Items3"),
            resources.GetString("cboBlindRangeK.Items4"),
            resources.GetString("cboBlindRangeK.Items5"),
            resources.GetString("cboBlindRangeK.Items6")});
            resources.ApplyResources(this.cboBlindRangeK, "cboBlindRangeK");
            this.cboBlindRangeK.Name = "cboBlindRangeK";
            this.cboBlindRangeK.SelectedIndexChanged += new System.EventHandler(this.cboBlindRangeK_SelectedIndexChanged);
            // 
            // cboCellSizeK
            // 
            this.cboCellSizeK.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCellSizeK.FormattingEnabled = true;
            this.cboCellSizeK.Items.AddRange(new object[] {
            resources.GetString("cboCellSizeK.Items"),
            resources.GetString("cboCellSizeK.Items1"),
            resources.GetString("cboCellSizeK.Items2")});
            resources.ApplyResources(this.cboCellSizeK, "cboCellSizeK");
            this.cboCellSizeK.Name = "cboCellSizeK";
            this.cboCellSizeK.SelectedIndexChanged += new System.EventHandler(this.cboCellSizeK_SelectedIndexChanged);
            // 
            // nudFuzzySpeedK
            // 
            resources.ApplyResources(this.nudFuzzySpeedK, "nudFuzzySpeedK");
            this.nudFuzzySpeedK.DecimalPlaces = 2;
            this.nudFuzzySpeedK.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudFuzzySpeedK.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudFuzzySpeedK.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudFuzzySpeedK.Name = "nudFuzzySpeedK";
            this.nudFuzzySpeedK.Value = new decimal(new int[] {
            40,
            0,
            0,
            131072});
            // 
            // nudCellCountK
            // 
            this.nudCellCountK.Maximum = new decimal(new int[] {
            250,
            0,
            0,
            0});
            resources.ApplyResources(this.nudCellCountK, "nudCellCountK");
            this.nudCellCountK.Name = "nudCellCountK";
            this.nudCellCountK.Value = new decimal(new int[] {
            11,
            0,
            0,
            0});
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // label32
            // 
            resources.ApplyResources(this.label32, "label32");
            this.label32.Name = "label32";
            // 
            // chkTransducerDepthFromSensor
            // 
            resources.ApplyResources(this.chkTransducerDepthFromSensor, "chkTransducerDepthFromSensor");
            this.chkTransducerDepthFromSensor.Name = "chkTransducerDepthFromSensor";
            this.chkTransducerDepthFromSensor.UseVisualStyleBackColor = true;
            this.chkTransducerDepthFromSensor.CheckedChanged += new System.EventHandler(this.chkTransducerDepthFromSensor_CheckedChanged);
            // 
            // cbSality
            // 
            resources.ApplyResources(this.cbSality, "cbSality");
            this.cbSality.Name = "cbSality";
            this.cbSality.UseVisualStyleBackColor = true;
            this.cbSality.CheckedChanged += new System.EventHandler(this.cbSality_CheckedChanged);
            // 
            // cbWater
            // 
            resources.ApplyResources(this.cbWater, "cbWater");
            this.cbWater.Checked = true;
            this.cbWater.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbWater.Name = "cbWater";
            this.cbWater.UseVisualStyleBackColor = true;
            this.cbWater.CheckedChanged += new System.EventHandler(this.cbWater_CheckedChanged);
            // 
            // cbSurface
            // 
            resources.ApplyResources(this.cbSurface, "cbSurface");
            this.cbSurface.Checked = true;
            this.cbSurface.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbSurface.Name = "cbSurface";
            this.cbSurface.UseVisualStyleBackColor = true;
            this.cbSurface.CheckedChanged += new System.EventHandler(this.cbSurface_CheckedChanged);
            // 
            // lblAWDUnit
            // 
            resources.ApplyResources(this.lblAWDUnit, "lblAWDUnit");
            this.lblAWDUnit.Name = "lblAWDUnit";
            // 
            // lblBlindDistUnit
            // 
            resources.ApplyResources(this.lblBlindDistUnit, "lblBlindDistUnit");
            this.lblBlindDistUnit.Name = "lblBlindDistUnit";
            // 
            // lblDistance
            // 
            resources.ApplyResources(this.lblDistance, "lblDistance");
            this.lblDistance.Name = "lblDistance";
            // 
            // lblBlindDistKUnit
            // 
            resources.ApplyResources(this.lblBlindDistKUnit, "lblBlindDistKUnit");
            this.lblBlindDistKUnit.Name = "lblBlindDistKUnit";
            // 
            // lblCellSizeUnit
            // 
            resources.ApplyResources(this.lblCellSizeUnit, "lblCellSizeUnit");
            this.lblCellSizeUnit.Name = "lblCellSizeUnit";
            // 
            // lblCellSizeKUnit
            // 
            resources.ApplyResources(this.lblCellSizeKUnit, "lblCellSizeKUnit");
            this.lblCellSizeKUnit.Name = "lblCellSizeKUnit";
            // 
            // lblBlurVelUnit
            // 
            resources.ApplyResources(this.lblBlurVelUnit, "lblBlurVelUnit");
            this.lblBlurVelUnit.Name = "lblBlurVelUnit";
            // 
            // lblBlurVelKUnit
            // 
            resources.ApplyResources(this.lblBlurVelKUnit, "lblBlurVelKUnit");
            this.lblBlurVelKUnit.Name = "lblBlurVelKUnit";
            // 
            // btnSenior
            // 
            resources.ApplyResources(this.btnSenior, "btnSenior");
            this.btnSenior.Name = "btnSenior";
            this.btnSenior.UseVisualStyleBackColor = true;
            this.btnSenior.Click += new System.EventHandler(this.btnSenior_Click);
            // 
            // btImportSection
            // 
            resources.ApplyResources(this.btImportSection, "btImportSection");
            this.btImportSection.Name = "btImportSection";
            this.btImportSection.UseVisualStyleBackColor = true;
            this.btImportSection.Click += new System.EventHandler(this.btImportSection_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.cbSality);
            this.groupBox1.Controls.Add(this.lblAWDUnit);
            this.groupBox1.Controls.Add(this.label29);
            this.groupBox1.Controls.Add(this.chkTransducerDepthFromSensor);
            this.groupBox1.Controls.Add(this.numTimeBetPings);
            this.groupBox1.Controls.Add(this.txtTransducerDepthOffset);
            this.groupBox1.Controls.Add(this.cboTimeOfDataArray);
            this.groupBox1.Controls.Add(this.label26);
            this.groupBox1.Controls.Add(this.label27);
            this.groupBox1.Controls.Add(this.nudTransducerDepthSet);
            this.groupBox1.Controls.Add(this.label23);
            this.groupBox1.Controls.Add(this.nudSalinitySet);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cbSurface);
            this.groupBox2.Controls.Add(this.gbSurfaceSet);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // gbSurfaceSet
            // 
            resources.ApplyResources(this.gbSurfaceSet, "gbSurfaceSet");
            this.gbSurfaceSet.Controls.Add(this.cboBlindRangeK);
            this.gbSurfaceSet.Controls.Add(this.label30);
            this.gbSurfaceSet.Controls.Add(this.nudFuzzySpeedK);
            this.gbSurfaceSet.Controls.Add(this.nudCellCountK);
            this.gbSurfaceSet.Controls.Add(this.numDistance);
            this.gbSurfaceSet.Controls.Add(this.label32);
            this.gbSurfaceSet.Controls.Add(this.lblDistance);
            this.gbSurfaceSet.Controls.Add(this.label31);
            this.gbSurfaceSet.Controls.Add(this.label21);
            this.gbSurfaceSet.Controls.Add(this.label28);
            this.gbSurfaceSet.Controls.Add(this.lblBlurVelKUnit);
            this.gbSurfaceSet.Controls.Add(this.cboCellSizeK);
            this.gbSurfaceSet.Controls.Add(this.lblBlindDistKUnit);
            this.gbSurfaceSet.Controls.Add(this.lblCellSizeKUnit);
            this.gbSurfaceSet.Name = "gbSurfaceSet";
            this.gbSurfaceSet.TabStop = false;
            this.gbSurfaceSet.Paint += new System.Windows.Forms.PaintEventHandler(this.gbSurfaceSet_Paint);
            // 
            // label31
            // 
            resources.ApplyResources(this.label31, "label31");
            this.label31.Name = "label31";
            // 
            // rbFreeSection
            // 
            resources.ApplyResources(this.rbFreeSection, "rbFreeSection");
            this.rbFreeSection.Name = "rbFreeSection";
            this.rbFreeSection.TabStop = true;
            this.rbFreeSection.UseVisualStyleBackColor = true;
            this.rbFreeSection.CheckedChanged += new System.EventHandler(this.rbFreeSection_CheckedChanged);
            // 
            // rbFixedSection
            // 
            resources.ApplyResources(this.rbFixedSection, "rbFixedSection");
            this.rbFixedSection.Name = "rbFixedSection";
            this.rbFixedSection.TabStop = true;
            this.rbFixedSection.UseVisualStyleBackColor = true;
            // 
            // gbWaterSet
            // 
            this.gbWaterSet.Controls.Add(this.lblBlurVelUnit);
            this.gbWaterSet.Controls.Add(this.lblBlindDistUnit);
            this.gbWaterSet.Controls.Add(this.label3);
            this.gbWaterSet.Controls.Add(this.lblCellSizeUnit);
            this.gbWaterSet.Controls.Add(this.nudCellCount);
            this.gbWaterSet.Controls.Add(this.label1);
            this.gbWaterSet.Controls.Add(this.label2);
            this.gbWaterSet.Controls.Add(this.label4);
            this.gbWaterSet.Controls.Add(this.cboCellSize);
            this.gbWaterSet.Controls.Add(this.cboBlindRange);
            this.gbWaterSet.Controls.Add(this.cboFuzzySpeed);
            this.gbWaterSet.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.gbWaterSet, "gbWaterSet");
            this.gbWaterSet.Name = "gbWaterSet";
            this.gbWaterSet.TabStop = false;
            this.gbWaterSet.Paint += new System.Windows.Forms.PaintEventHandler(this.gbWaterSet_Paint);
            // 
            // gbPingNum
            // 
            this.gbPingNum.Controls.Add(this.cboPingNumOfFifthBeam);
            this.gbPingNum.Controls.Add(this.cboPingSurface);
            this.gbPingNum.Controls.Add(this.label7);
            this.gbPingNum.Controls.Add(this.cboImpulseNumToEarth);
            this.gbPingNum.Controls.Add(this.label14);
            this.gbPingNum.Controls.Add(this.cboImpulseNumToWater);
            this.gbPingNum.Controls.Add(this.label6);
            this.gbPingNum.Controls.Add(this.label5);
            resources.ApplyResources(this.gbPingNum, "gbPingNum");
            this.gbPingNum.Name = "gbPingNum";
            this.gbPingNum.TabStop = false;
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.gbWaterSet);
            this.groupBox3.Controls.Add(this.cbWater);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // gbSectionSet
            // 
            resources.ApplyResources(this.gbSectionSet, "gbSectionSet");
            this.gbSectionSet.Controls.Add(this.btImportSection);
            this.gbSectionSet.Controls.Add(this.rbFixedSection);
            this.gbSectionSet.Controls.Add(this.rbFreeSection);
            this.gbSectionSet.Name = "gbSectionSet";
            this.gbSectionSet.TabStop = false;
            // 
            // ParameterSet
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbSectionSet);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.gbPingNum);
            this.Controls.Add(this.cbWorkMode);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnSenior);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ParameterSet";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.ParameterSet_Load);
            this.VisibleChanged += new System.EventHandler(this.ParameterSet_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.nudTransducerDepthSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTimeBetPings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCellCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSalinitySet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDistance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudFuzzySpeedK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCellCountK)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.gbSurfaceSet.ResumeLayout(false);
            this.gbSurfaceSet.PerformLayout();
            this.gbWaterSet.ResumeLayout(false);
            this.gbWaterSet.PerformLayout();
            this.gbPingNum.ResumeLayout(false);
            this.gbPingNum.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.gbSectionSet.ResumeLayout(false);
            this.gbSectionSet.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Button btnSenior;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lblAWDUnit;
        private System.Windows.Forms.Label lblBlindDistUnit;
        private System.Windows.Forms.Label lblDistance;
        private System.Windows.Forms.Label lblBlindDistKUnit;
        private System.Windows.Forms.Label lblCellSizeUnit;
        private System.Windows.Forms.Label lblCellSizeKUnit;
        private System.Windows.Forms.Label lblBlurVelUnit;
        private System.Windows.Forms.Label lblBlurVelKUnit;
        private System.Windows.Forms.ComboBox cbWorkMode;
        private System.Windows.Forms.ComboBox cboPingSurface;
        private System.Windows.Forms.ComboBox cboImpulseNumToWater;
        private System.Windows.Forms.ComboBox cboImpulseNumToEarth;
        private System.Windows.Forms.ComboBox cboCellSize;
        private System.Windows.Forms.ComboBox cboTimeOfDataArray;
        private System.Windows.Forms.ComboBox cboPingNumOfFifthBeam;
        private System.Windows.Forms.ComboBox cboBlindRange;
        private System.Windows.Forms.ComboBox cboFuzzySpeed;
        private System.Windows.Forms.ComboBox cboBlindRangeK;
        private System.Windows.Forms.ComboBox cboCellSizeK;
        private System.Windows.Forms.NumericUpDown nudTransducerDepthSet;
        private System.Windows.Forms.TextBox txtTransducerDepthOffset;
        private System.Windows.Forms.NumericUpDown numTimeBetPings;
        private System.Windows.Forms.NumericUpDown nudCellCount;
        private System.Windows.Forms.NumericUpDown nudSalinitySet;
        private System.Windows.Forms.NumericUpDown numDistance;
        private System.Windows.Forms.NumericUpDown nudFuzzySpeedK;
        private System.Windows.Forms.NumericUpDown nudCellCountK;
        private System.Windows.Forms.CheckBox chkTransducerDepthFromSensor;
        private System.Windows.Forms.CheckBox cbSality;
        private System.Windows.Forms.CheckBox cbWater;
        private System.Windows.Forms.CheckBox cbSurface;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox gbSurfaceSet;
        private System.Windows.Forms.RadioButton rbFreeSection;
        private System.Windows.Forms.RadioButton rbFixedSection;
        private System.Windows.Forms.GroupBox gbWaterSet;
        private System.Windows.Forms.Button btImportSection;
        private System.Windows.Forms.GroupBox gbPingNum;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox gbSectionSet;
    }
}
