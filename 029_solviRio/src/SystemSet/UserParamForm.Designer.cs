namespace solviRio.SystemSet
{
    partial class UserParamForm
    {
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserParamForm));
            this.gbEnvironment = new System.Windows.Forms.GroupBox();
            this.numTemperature = new System.Windows.Forms.NumericUpDown();
            this.lbPosition = new System.Windows.Forms.Label();
            this.numRoll = new System.Windows.Forms.NumericUpDown();
            this.chkTemperature = new System.Windows.Forms.CheckBox();
            this.numSal = new System.Windows.Forms.NumericUpDown();
            this.rbOpen = new System.Windows.Forms.RadioButton();
            this.rbClose = new System.Windows.Forms.RadioButton();
            this.label15 = new System.Windows.Forms.Label();
            this.abRight = new System.Windows.Forms.RadioButton();
            this.numSound = new System.Windows.Forms.NumericUpDown();
            this.rbLeft = new System.Windows.Forms.RadioButton();
            this.numPitch = new System.Windows.Forms.NumericUpDown();
            this.chkTransducerDepthFromSensor = new System.Windows.Forms.CheckBox();
            this.numAngle = new System.Windows.Forms.NumericUpDown();
            this.numTransducerDepth = new System.Windows.Forms.NumericUpDown();
            this.chkSalinity = new System.Windows.Forms.CheckBox();
            this.lbADCPDepth = new System.Windows.Forms.Label();
            this.lblSoundUnit = new System.Windows.Forms.Label();
            this.lblTransducerDepthUnit = new System.Windows.Forms.Label();
            this.chkRoll = new System.Windows.Forms.CheckBox();
            this.chkPitch = new System.Windows.Forms.CheckBox();
            this.chkSound = new System.Windows.Forms.CheckBox();
            this.lblADCPDepthUnit = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.lblBlindRangeUnit = new System.Windows.Forms.Label();
            this.cboBlindRange = new System.Windows.Forms.ComboBox();
            this.gbParam = new System.Windows.Forms.GroupBox();
            this.gbEnable = new System.Windows.Forms.GroupBox();
            this.gbAdvanced = new System.Windows.Forms.GroupBox();
            this.dateTime_Start = new System.Windows.Forms.DateTimePicker();
            this.cbSaveParam = new System.Windows.Forms.CheckBox();
            this.cbFlowZero = new System.Windows.Forms.CheckBox();
            this.cbIsFlowCaculate = new System.Windows.Forms.CheckBox();
            this.chkSaveData = new System.Windows.Forms.CheckBox();
            this.cmbDataType = new System.Windows.Forms.ComboBox();
            this.cbDataFormat = new System.Windows.Forms.ComboBox();
            this.cbStartTime = new System.Windows.Forms.CheckBox();//配置开始时间
            this.btAdvanced = new System.Windows.Forms.Button();
            this.btOK = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.numADCPDepth = new System.Windows.Forms.NumericUpDown();
            this.cboImpulseNumToWater = new System.Windows.Forms.ComboBox();
            this.cboImpulseNumToEarth = new System.Windows.Forms.ComboBox();
            this.cboCellSize = new System.Windows.Forms.ComboBox();
            this.cbLevel = new System.Windows.Forms.ComboBox();
            this.cbVerticalPing = new System.Windows.Forms.ComboBox();
            this.cbVelType = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.nudMsMzNum = new System.Windows.Forms.NumericUpDown();
            this.numTN = new System.Windows.Forms.NumericUpDown();
            this.label18 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.numTimeoPing = new System.Windows.Forms.NumericUpDown();
            this.numPingNumMax = new System.Windows.Forms.NumericUpDown();
            this.numWA = new System.Windows.Forms.NumericUpDown();
            this.numWC = new System.Windows.Forms.NumericUpDown();
            this.nudCellCount = new System.Windows.Forms.NumericUpDown();
            this.cbAverageInterval = new System.Windows.Forms.ComboBox();
            this.cboFuzzySpeed = new System.Windows.Forms.ComboBox();
            this.lblCellSizeUnit = new System.Windows.Forms.Label();
            this.lblSleepTime = new System.Windows.Forms.Label();
            this.lblFuzzySpeedUnit = new System.Windows.Forms.Label();
            this.numTimeBetPings = new System.Windows.Forms.NumericUpDown();

            this.gbParam.SuspendLayout();
            this.gbEnable.SuspendLayout();
            this.gbEnvironment.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTemperature)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRoll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSound)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPitch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAngle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTransducerDepth)).BeginInit();
            this.gbAdvanced.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numADCPDepth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMsMzNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTN)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTimeoPing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPingNumMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCellCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTimeBetPings)).BeginInit();
            this.SuspendLayout();
            // 
            // gbEnvironment
            // 
            resources.ApplyResources(this.gbEnvironment, "gbEnvironment");
            this.gbEnvironment.Controls.Add(this.lblSoundUnit);
            this.gbEnvironment.Controls.Add(this.lblTransducerDepthUnit);
            this.gbEnvironment.Controls.Add(this.lblADCPDepthUnit);
            this.gbEnvironment.Controls.Add(this.chkTransducerDepthFromSensor);
            this.gbEnvironment.Controls.Add(this.numTransducerDepth);
            this.gbEnvironment.Controls.Add(this.numSal);
            this.gbEnvironment.Controls.Add(this.chkRoll);
            this.gbEnvironment.Controls.Add(this.chkPitch);
            this.gbEnvironment.Controls.Add(this.chkTemperature);
            this.gbEnvironment.Controls.Add(this.chkSalinity);
            this.gbEnvironment.Controls.Add(this.chkSound);
            this.gbEnvironment.Controls.Add(this.abRight);
            this.gbEnvironment.Controls.Add(this.rbLeft);
            this.gbEnvironment.Controls.Add(this.lbADCPDepth);
            this.gbEnvironment.Controls.Add(this.numRoll);
            this.gbEnvironment.Controls.Add(this.lbPosition);
            this.gbEnvironment.Controls.Add(this.numADCPDepth);
            this.gbEnvironment.Controls.Add(this.numAngle);
            this.gbEnvironment.Controls.Add(this.numPitch);
            this.gbEnvironment.Controls.Add(this.numTemperature);
            this.gbEnvironment.Controls.Add(this.label12);
            this.gbEnvironment.Controls.Add(this.numSound);
            this.gbEnvironment.Name = "gbEnvironment";
            this.gbEnvironment.TabStop = false;
            // 
            // numTemperature
            // 
            resources.ApplyResources(this.numTemperature, "numTemperature");
            this.numTemperature.DecimalPlaces = 2;
            this.numTemperature.Maximum = new decimal(new int[] {
            40,
            0,
            0,
            0});
            this.numTemperature.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            -2147483648});
            this.numTemperature.Name = "numTemperature";
            this.numTemperature.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // lbPosition
            // 
            resources.ApplyResources(this.lbPosition, "lbPosition");
            this.lbPosition.Name = "lbPosition";
            // 
            // numRoll
            // 
            resources.ApplyResources(this.numRoll, "numRoll");
            this.numRoll.DecimalPlaces = 2;
            this.numRoll.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numRoll.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            -2147483648});
            this.numRoll.Name = "numRoll";
            // 
            // chkTemperature
            // 
            resources.ApplyResources(this.chkTemperature, "chkTemperature");
            this.chkTemperature.Checked = true;
            this.chkTemperature.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTemperature.Name = "chkTemperature";
            this.chkTemperature.UseVisualStyleBackColor = true;
            this.chkTemperature.CheckedChanged += new System.EventHandler(this.chkTemperature_CheckedChanged);
            // 
            // numSal
            // 
            resources.ApplyResources(this.numSal, "numSal");
            this.numSal.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numSal.Name = "numSal";

            // 
            // rbOpen
            // 
            resources.ApplyResources(this.rbOpen, "rbOpen");
            this.rbOpen.Checked = true;
            this.rbOpen.Name = "rbOpen";
            this.rbOpen.TabStop = true;
            this.rbOpen.UseVisualStyleBackColor = true;
            this.rbOpen.CheckedChanged += new System.EventHandler(this.rbOpen_CheckedChanged);
            // 
            // rbClose
            // 
            resources.ApplyResources(this.rbClose, "rbClose");
            this.rbClose.Name = "rbClose";
            this.rbClose.TabStop = true;
            this.rbClose.UseVisualStyleBackColor = true;
            this.rbClose.CheckedChanged += new System.EventHandler(this.rbClose_CheckedChanged);
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";

            // 
            // abRight
            // 
            resources.ApplyResources(this.abRight, "abRight");
            this.abRight.Checked = true;
            this.abRight.Name = "abRight";
            this.abRight.TabStop = true;
            this.abRight.UseVisualStyleBackColor = true;
            this.abRight.CheckedChanged += new System.EventHandler(this.abRight_CheckedChanged);

            // 
            // numSound
            // 
            resources.ApplyResources(this.numSound, "numSound");
            this.numSound.Maximum = new decimal(new int[] {
            1600,
            0,
            0,
            0});
            this.numSound.Minimum = new decimal(new int[] {
            1400,
            0,
            0,
            0});
            this.numSound.Name = "numSound";
            this.numSound.Value = new decimal(new int[] {
            1500,
            0,
            0,
            0});

            // 
            // rbLeft
            // 
            resources.ApplyResources(this.rbLeft, "rbLeft");
            this.rbLeft.Name = "rbLeft";
            this.rbLeft.UseVisualStyleBackColor = true;
            this.rbLeft.CheckedChanged += new System.EventHandler(this.rbLeft_CheckedChanged);

            // 
            // numPitch
            // 
            resources.ApplyResources(this.numPitch, "numPitch");
            this.numPitch.DecimalPlaces = 2;
            this.numPitch.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numPitch.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            -2147483648});
            this.numPitch.Name = "numPitch";
            // 
            // chkTransducerDepthFromSensor
            // 
            resources.ApplyResources(this.chkTransducerDepthFromSensor, "chkTransducerDepthFromSensor");
            this.chkTransducerDepthFromSensor.Checked = true;
            this.chkTransducerDepthFromSensor.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTransducerDepthFromSensor.Name = "chkTransducerDepthFromSensor";
            this.chkTransducerDepthFromSensor.UseVisualStyleBackColor = true;
            this.chkTransducerDepthFromSensor.CheckedChanged += new System.EventHandler(this.chkTransducerDepthFromSensor_CheckedChanged);
            // 
            // numAngle
            // 
            resources.ApplyResources(this.numAngle, "numAngle");
            this.numAngle.DecimalPlaces = 2;
            this.numAngle.Maximum = new decimal(new int[] {
            90,
            0,
            0,
            0});
            this.numAngle.Minimum = new decimal(new int[] {
            90,
            0,
            0,
            -2147483648});
            this.numAngle.Name = "numAngle";
            // 
            // numTransducerDepth
            // 
            resources.ApplyResources(this.numTransducerDepth, "numTransducerDepth");
            this.numTransducerDepth.DecimalPlaces = 2;
            this.numTransducerDepth.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            65536});
            this.numTransducerDepth.Name = "numTransducerDepth";
            // 
            // chkSalinity
            // 
            resources.ApplyResources(this.chkSalinity, "chkSalinity");
            this.chkSalinity.Name = "chkSalinity";
            this.chkSalinity.UseVisualStyleBackColor = true;
            this.chkSalinity.CheckedChanged += new System.EventHandler(this.chkSalinity_CheckedChanged);
            // 
            // lbADCPDepth
            // 
            resources.ApplyResources(this.lbADCPDepth, "lbADCPDepth");
            this.lbADCPDepth.Name = "lbADCPDepth";
            // 
            // lblSoundUnit
            // 
            resources.ApplyResources(this.lblSoundUnit, "lblSoundUnit");
            this.lblSoundUnit.Name = "lblSoundUnit";
            // 
            // lblTransducerDepthUnit
            // 
            resources.ApplyResources(this.lblTransducerDepthUnit, "lblTransducerDepthUnit");
            this.lblTransducerDepthUnit.Name = "lblTransducerDepthUnit";
            // 
            // chkRoll
            // 
            resources.ApplyResources(this.chkRoll, "chkRoll");
            this.chkRoll.Checked = true;
            this.chkRoll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRoll.Name = "chkRoll";
            this.chkRoll.UseVisualStyleBackColor = true;
            this.chkRoll.CheckedChanged += new System.EventHandler(this.chkRoll_CheckedChanged);
            // 
            // chkPitch
            // 
            resources.ApplyResources(this.chkPitch, "chkPitch");
            this.chkPitch.Checked = true;
            this.chkPitch.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPitch.Name = "chkPitch";
            this.chkPitch.UseVisualStyleBackColor = true;
            this.chkPitch.CheckedChanged += new System.EventHandler(this.chkPitch_CheckedChanged);
            // 
            // chkSound
            // 
            resources.ApplyResources(this.chkSound, "chkSound");
            this.chkSound.Checked = true;
            this.chkSound.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSound.Name = "chkSound";
            this.chkSound.UseVisualStyleBackColor = true;
            this.chkSound.CheckedChanged += new System.EventHandler(this.chkSound_CheckedChanged);
            // 
            // lblADCPDepthUnit
            // 
            resources.ApplyResources(this.lblADCPDepthUnit, "lblADCPDepthUnit");
            this.lblADCPDepthUnit.Name = "lblADCPDepthUnit";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // lblBlindRangeUnit
            // 
            resources.ApplyResources(this.lblBlindRangeUnit, "lblBlindRangeUnit");
            this.lblBlindRangeUnit.Name = "lblBlindRangeUnit";
            // 
            // cboBlindRange
            // 
            resources.ApplyResources(this.cboBlindRange, "cboBlindRange");
            this.cboBlindRange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBlindRange.FormattingEnabled = true;
            this.cboBlindRange.Items.AddRange(new object[] {
            resources.GetString("cboBlindRange.Items"),
            resources.GetString("cboBlindRange.Items1"),
            resources.GetString("cboBlindRange.Items2"),
            resources.GetString("cboBlindRange.Items3"),
            resources.GetString("cboBlindRange.Items4"),
            resources.GetString("cboBlindRange.Items5")});
            this.cboBlindRange.Name = "cboBlindRange";
            // 
            // gbParam
            // 
            resources.ApplyResources(this.gbParam, "gbParam");
            this.gbParam.Controls.Add(this.lblFuzzySpeedUnit);
            this.gbParam.Controls.Add(this.lblCellSizeUnit);
            this.gbParam.Controls.Add(this.lblBlindRangeUnit);
            this.gbParam.Controls.Add(this.label9);
            this.gbParam.Controls.Add(this.label1);
            this.gbParam.Controls.Add(this.cbVerticalPing);
            this.gbParam.Controls.Add(this.label3);
            this.gbParam.Controls.Add(this.label11);
            this.gbParam.Controls.Add(this.label4);
            this.gbParam.Controls.Add(this.cboImpulseNumToEarth);
            this.gbParam.Controls.Add(this.label5);
            this.gbParam.Controls.Add(this.label10);
            this.gbParam.Controls.Add(this.label6);
            this.gbParam.Controls.Add(this.numTimeoPing);
            this.gbParam.Controls.Add(this.cboFuzzySpeed);
            this.gbParam.Controls.Add(this.cboBlindRange);
            this.gbParam.Controls.Add(this.cboCellSize);
            this.gbParam.Controls.Add(this.nudCellCount);
            this.gbParam.Controls.Add(this.cboImpulseNumToWater);
            this.gbParam.Controls.Add(this.numTimeBetPings);
            this.gbParam.Controls.Add(this.label7);
            this.gbParam.Name = "gbParam";
            this.gbParam.TabStop = false;
            // 
            // gbAdvanced
            // 
            resources.ApplyResources(this.gbAdvanced, "gbAdvanced");
            this.gbAdvanced.Controls.Add(this.cmbDataType);
            this.gbAdvanced.Controls.Add(this.chkSaveData);
            this.gbAdvanced.Controls.Add(this.label8);
            this.gbAdvanced.Controls.Add(this.nudMsMzNum);
            this.gbAdvanced.Controls.Add(this.cbSaveParam);
            this.gbAdvanced.Controls.Add(this.cbFlowZero);
            this.gbAdvanced.Controls.Add(this.cbIsFlowCaculate);
            this.gbAdvanced.Controls.Add(this.numPingNumMax);
            this.gbAdvanced.Controls.Add(this.label2);
            this.gbAdvanced.Controls.Add(this.dateTime_Start);
            this.gbAdvanced.Controls.Add(this.btAdvanced);
            this.gbAdvanced.Controls.Add(this.rbClose);
            this.gbAdvanced.Controls.Add(this.label16);
            this.gbAdvanced.Controls.Add(this.rbOpen);
            this.gbAdvanced.Controls.Add(this.numWA);
            this.gbAdvanced.Controls.Add(this.label19);
            this.gbAdvanced.Controls.Add(this.label15);
            this.gbAdvanced.Controls.Add(this.numTN);
            this.gbAdvanced.Controls.Add(this.numWC);
            this.gbAdvanced.Controls.Add(this.lblSleepTime);
            this.gbAdvanced.Controls.Add(this.cbStartTime);
            this.gbAdvanced.Name = "gbAdvanced";
            this.gbAdvanced.TabStop = false;
            // 
            // dateTime_Start
            // 
            resources.ApplyResources(this.dateTime_Start, "dateTime_Start");
            this.dateTime_Start.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTime_Start.Name = "dateTime_Start";
            // 
            // cbSaveParam
            // 
            resources.ApplyResources(this.cbSaveParam, "cbSaveParam");
            this.cbSaveParam.Name = "cbSaveParam";
            this.cbSaveParam.UseVisualStyleBackColor = true;
            // 
            // cbFlowZero
            // 
            resources.ApplyResources(this.cbFlowZero, "cbFlowZero");
            this.cbFlowZero.Name = "cbFlowZero";
            this.cbFlowZero.UseVisualStyleBackColor = true;
            // 
            // cbIsFlowCaculate
            // 
            resources.ApplyResources(this.cbIsFlowCaculate, "cbIsFlowCaculate");
            this.cbIsFlowCaculate.Name = "cbIsFlowCaculate";
            this.cbIsFlowCaculate.UseVisualStyleBackColor = true;
            this.cbIsFlowCaculate.CheckedChanged += new System.EventHandler(this.cbIsFlowCaculate_CheckedChanged);
            // 
            // chkSaveData
            // 
            resources.ApplyResources(this.chkSaveData, "chkSaveData");
            this.chkSaveData.Name = "chkSaveData";
            this.chkSaveData.UseVisualStyleBackColor = true;
            // 
            // cmbDataType
            // 
            resources.ApplyResources(this.cmbDataType, "cmbDataType");
            this.cmbDataType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDataType.FormattingEnabled = true;
            this.cmbDataType.Items.AddRange(new object[] {
            resources.GetString("cmbDataType.Items"),
            resources.GetString("cmbDataType.Items1")});
            this.cmbDataType.Name = "cmbDataType";
            
            // 
            // cbStartTime
            // 
            resources.ApplyResources(this.cbStartTime, "checkBox_Starttime");
            this.cbStartTime.Name = "checkBox_Starttime";
            this.cbStartTime.UseVisualStyleBackColor = true;
            // 
            // btAdvanced
            // 
            resources.ApplyResources(this.btAdvanced, "btAdvanced");
            this.btAdvanced.BackColor = System.Drawing.Color.Transparent;
            this.btAdvanced.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btAdvanced.FlatAppearance.BorderSize = 0;
            this.btAdvanced.Name = "btAdvanced";
            this.btAdvanced.UseVisualStyleBackColor = false;
            this.btAdvanced.Click += new System.EventHandler(this.btAdvanced_Click);
            // 
            // btCancel
            // 
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.Name = "btCancel";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";

            // 
            // numADCPDepth
            // 
            resources.ApplyResources(this.numADCPDepth, "enableADCPDepth");
            this.numADCPDepth.DecimalPlaces = 3;
            this.numADCPDepth.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.numADCPDepth.Minimum = new decimal(new int[] {
            200,
            0,
            0,
            -2147483648});
            this.numADCPDepth.Name = "enableADCPDepth";

            // 
            // cboImpulseNumToWater
            // 
            resources.ApplyResources(this.cboImpulseNumToWater, "cboImpulseNumToWater");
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
            this.cboImpulseNumToWater.Name = "cboImpulseNumToWater";
            this.cboImpulseNumToWater.TextChanged += new System.EventHandler(this.cboImpulseNumToWater_TextChanged);
            // 
            // cboImpulseNumToEarth
            // 
            resources.ApplyResources(this.cboImpulseNumToEarth, "cboImpulseNumToEarth");
            this.cboImpulseNumToEarth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboImpulseNumToEarth.FormatString = "N0";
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
            // 
            // cboCellSize
            // 
            resources.ApplyResources(this.cboCellSize, "cboCellSize");
            this.cboCellSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCellSize.FormattingEnabled = true;
            this.cboCellSize.Items.AddRange(new object[] {
            resources.GetString("cboCellSize.Items"),
            resources.GetString("cboCellSize.Items1"),
            resources.GetString("cboCellSize.Items2"),
            resources.GetString("cboCellSize.Items3"),
            resources.GetString("cboCellSize.Items4")});
            this.cboCellSize.Name = "cboCellSize";
            // 
            // cbLevel
            // 
            resources.ApplyResources(this.cbLevel, "cbLevel");
            this.cbLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLevel.FormattingEnabled = true;
            this.cbLevel.Items.AddRange(new object[] {
            resources.GetString("cbLevel.Items"),
            resources.GetString("cbLevel.Items1"),
            resources.GetString("cbLevel.Items2")});
            this.cbLevel.Name = "cbLevel";
            // 
            // cbVerticalPing
            // 
            resources.ApplyResources(this.cbVerticalPing, "cbVerticalPing");
            this.cbVerticalPing.DisplayMember = "Text";
            this.cbVerticalPing.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbVerticalPing.FormattingEnabled = true;
            this.cbVerticalPing.Items.AddRange(new object[] {
            resources.GetString("cbVerticalPing.Items"),
            resources.GetString("cbVerticalPing.Items1"),
            resources.GetString("cbVerticalPing.Items2"),
            resources.GetString("cbVerticalPing.Items3"),
            resources.GetString("cbVerticalPing.Items4"),
            resources.GetString("cbVerticalPing.Items5")});
            this.cbVerticalPing.Name = "cbVerticalPing";
            this.cbVerticalPing.ValueMember = "Text";
            // 
            // cbVelType
            // 
            resources.ApplyResources(this.cbVelType, "cbVelType");
            this.cbVelType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbVelType.FormattingEnabled = true;
            this.cbVelType.Items.AddRange(new object[] {
            resources.GetString("cbVelType.Items"),
            resources.GetString("cbVelType.Items1")});
            this.cbVelType.Name = "cbVelType";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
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
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // nudMsMzNum
            // 
            resources.ApplyResources(this.nudMsMzNum, "numMsMzNum");
            this.nudMsMzNum.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudMsMzNum.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudMsMzNum.Name = "numMsMzNum";
            this.nudMsMzNum.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // numTN
            // 
            resources.ApplyResources(this.numTN, "numTN");
            this.numTN.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numTN.Name = "numTN";
            this.numTN.Value = new decimal(new int[] {
            300,
            0,
            0,
            0});
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.ForeColor = System.Drawing.Color.Red;
            this.label19.Name = "label19";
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
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // numTimeoPing
            // 
            resources.ApplyResources(this.numTimeoPing, "numTimeoPing");
            this.numTimeoPing.DecimalPlaces = 2;
            this.numTimeoPing.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numTimeoPing.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numTimeoPing.Name = "numTimeoPing";

            // 
            // numPingNumMax
            // 
            resources.ApplyResources(this.numPingNumMax, "numPingNumMax");
            this.numPingNumMax.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numPingNumMax.Name = "numPingNumMax";
            this.numPingNumMax.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // numWA
            // 
            resources.ApplyResources(this.numWA, "numWA");
            this.numWA.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numWA.Name = "numWA";
            this.numWA.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // numWC
            // 
            resources.ApplyResources(this.numWC, "numWC");
            this.numWC.Maximum = new decimal(new int[] {
            64,
            0,
            0,
            0});
            this.numWC.Name = "numWC";
            // 
            // nudCellCount
            // 
            resources.ApplyResources(this.nudCellCount, "numCellCount");
            this.nudCellCount.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.nudCellCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudCellCount.Name = "numCellCount";
            this.nudCellCount.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.nudCellCount.ValueChanged += new System.EventHandler(this.nudCellCount_ValueChanged);
            // 
            // cbAverageInterval
            // 
            resources.ApplyResources(this.cbAverageInterval, "cbAverageInterval");
            this.cbAverageInterval.BackColor = System.Drawing.Color.White;
            this.cbAverageInterval.DropDownHeight = 100;
            this.cbAverageInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAverageInterval.DropDownWidth = 88;
            this.cbAverageInterval.FormatString = "N0";
            this.cbAverageInterval.FormattingEnabled = true;
            this.cbAverageInterval.Name = "cbAverageInterval";
            // 
            // cboFuzzySpeed
            // 
            resources.ApplyResources(this.cboFuzzySpeed, "cboFuzzySpeed");
            this.cboFuzzySpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFuzzySpeed.FormattingEnabled = true;
            this.cboFuzzySpeed.Items.AddRange(new object[] {
            resources.GetString("cboFuzzySpeed.Items"),
            resources.GetString("cboFuzzySpeed.Items1"),
            resources.GetString("cboFuzzySpeed.Items2"),
            resources.GetString("cboFuzzySpeed.Items3")});
            this.cboFuzzySpeed.Name = "cboFuzzySpeed";
            // 
            // lblCellSizeUnit
            // 
            resources.ApplyResources(this.lblCellSizeUnit, "label20");
            this.lblCellSizeUnit.Name = "label20";
            // 
            // lblSleepTime
            // 
            resources.ApplyResources(this.lblSleepTime, "lblSleepTime");
            this.lblSleepTime.Name = "lblSleepTime";
            // 
            // lblFuzzySpeedUnit
            // 
            resources.ApplyResources(this.lblFuzzySpeedUnit, "lbFuzzySpeedUnit");
            this.lblFuzzySpeedUnit.Name = "lbFuzzySpeedUnit";
            // 
            // numTimeBetPings
            // 
            resources.ApplyResources(this.numTimeBetPings, "numTimeBetPings");
            this.numTimeBetPings.DecimalPlaces = 2;
            this.numTimeBetPings.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numTimeBetPings.Name = "numTimeBetPings";
            this.numTimeBetPings.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numTimeBetPings.ValueChanged += new System.EventHandler(this.numTimeBetPings_ValueChanged);
            this.numTimeBetPings.Leave += new System.EventHandler(this.numTimeBetPings_Leave);
            // 
            // gbEnable
            // 
            resources.ApplyResources(this.gbEnable, "gbEnable");
            this.gbEnable.Controls.Add(this.cbLevel);
            this.gbEnable.Controls.Add(this.label18);
            this.gbEnable.Controls.Add(this.cbVelType);
            this.gbEnable.Controls.Add(this.label17);
            this.gbEnable.Controls.Add(this.cbDataFormat);
            this.gbEnable.Controls.Add(this.label21);
            this.gbEnable.Controls.Add(this.label13);
            this.gbEnable.Controls.Add(this.cbAverageInterval);
            this.gbEnable.Name = "gbEnable";
            this.gbEnable.TabStop = false;
            // 
            // cbDataFormat
            // 
            resources.ApplyResources(this.cbDataFormat, "cbDataFormat");
            this.cbDataFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDataFormat.FormattingEnabled = true;
            this.cbDataFormat.Items.AddRange(new object[] {
            resources.GetString("cbDataFormat.Items")});
            this.cbDataFormat.Name = "cbDataFormat";
            this.cbDataFormat.SelectedIndexChanged += new System.EventHandler(this.cbDataFormat_SelectedIndexChanged);
            // 
            // btOK
            // 
            resources.ApplyResources(this.btOK, "btOK");
            this.btOK.Name = "btOK";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // UserParamForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.gbEnvironment);
            this.Controls.Add(this.gbAdvanced);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.gbParam);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.gbEnable);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "UserParamForm";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.numTimeBetPings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCellCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTimeoPing)).EndInit();
            this.gbParam.ResumeLayout(false);
            this.gbParam.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWA)).EndInit();
            this.gbAdvanced.ResumeLayout(false);
            this.gbAdvanced.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMsMzNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPingNumMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAngle)).EndInit();
            this.gbEnvironment.ResumeLayout(false);
            this.gbEnvironment.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTransducerDepth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRoll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numADCPDepth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPitch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTemperature)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSound)).EndInit();
            this.gbEnable.ResumeLayout(false);
            this.gbEnable.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion




    }
}
