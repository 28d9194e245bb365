namespace FProjectTask
{
    using System;

    partial class QuickProject
    {

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuickProject));
            this.label2 = new System.Windows.Forms.Label();
            this.lblAWDUnit = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.chkTransducerDepthFromSensor = new System.Windows.Forms.CheckBox();
            this.nudTransducerDepthSet = new System.Windows.Forms.NumericUpDown();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.tbxFilePath = new System.Windows.Forms.TextBox();
            this.lblFilePath = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.tbxProjectFileName = new System.Windows.Forms.TextBox();
            this.lblFileName = new System.Windows.Forms.Label();
            this.tbxFileScan = new System.Windows.Forms.TextBox();
            this.btNewProject = new System.Windows.Forms.Button();
            this.picStatus = new System.Windows.Forms.PictureBox();
            this.lblFileScan = new System.Windows.Forms.Label();
            this.rbtnSmallVel = new System.Windows.Forms.RadioButton();
            this.rbtnBigVel = new System.Windows.Forms.RadioButton();
            this.gbPath = new System.Windows.Forms.GroupBox();
            this.pbOpen = new System.Windows.Forms.PictureBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.rbtnShallowHighPrecision = new System.Windows.Forms.RadioButton();
            this.rbtnIntellegentVel = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tbxSerialNumber = new System.Windows.Forms.TextBox();
            this.tbxFrequency = new System.Windows.Forms.TextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.numEndType = new System.Windows.Forms.NumericUpDown();
            this.numStartType = new System.Windows.Forms.NumericUpDown();
            this.lblStartType = new System.Windows.Forms.Label();
            this.lblStartDepth = new System.Windows.Forms.Label();
            this.numEndDepth = new System.Windows.Forms.NumericUpDown();
            this.numStartDepth = new System.Windows.Forms.NumericUpDown();
            this.lblEndDepth = new System.Windows.Forms.Label();
            this.lblEndType = new System.Windows.Forms.Label();
            this.numEndWaterLevel = new System.Windows.Forms.NumericUpDown();
            this.numStartWaterLevel = new System.Windows.Forms.NumericUpDown();
            this.lblEndWaterLevel = new System.Windows.Forms.Label();
            this.lblStartWaterLevel = new System.Windows.Forms.Label();
            this.numEndDist = new System.Windows.Forms.NumericUpDown();
            this.numStartDist = new System.Windows.Forms.NumericUpDown();
            this.lblEndDist = new System.Windows.Forms.Label();
            this.lblStartDist = new System.Windows.Forms.Label();
            this.lblNum = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbStartEdge = new System.Windows.Forms.ComboBox();
            this.txtNum = new System.Windows.Forms.TextBox();
            this.lblFlowCaculate = new System.Windows.Forms.Label();
            this.cbFlowCaculate = new System.Windows.Forms.ComboBox();
            this.gbSectionSet = new System.Windows.Forms.GroupBox();
            this.btImportSection = new System.Windows.Forms.Button();
            this.rbFixedSection = new System.Windows.Forms.RadioButton();
            this.rbFreeSection = new System.Windows.Forms.RadioButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.nudTransducerDepthSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus)).BeginInit();
            this.gbPath.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbOpen)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numEndType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStartType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numEndDepth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStartDepth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numEndWaterLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStartWaterLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numEndDist)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStartDist)).BeginInit();
            this.gbSectionSet.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.toolTip1.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            // 
            // lblAWDUnit
            // 
            resources.ApplyResources(this.lblAWDUnit, "lblAWDUnit");
            this.lblAWDUnit.Name = "lblAWDUnit";
            this.toolTip1.SetToolTip(this.lblAWDUnit, resources.GetString("lblAWDUnit.ToolTip"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.toolTip1.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            // 
            // chkTransducerDepthFromSensor
            // 
            resources.ApplyResources(this.chkTransducerDepthFromSensor, "chkTransducerDepthFromSensor");
            this.chkTransducerDepthFromSensor.Name = "chkTransducerDepthFromSensor";
            this.toolTip1.SetToolTip(this.chkTransducerDepthFromSensor, resources.GetString("chkTransducerDepthFromSensor.ToolTip"));
            this.chkTransducerDepthFromSensor.UseVisualStyleBackColor = true;
            this.chkTransducerDepthFromSensor.CheckedChanged += new System.EventHandler(this.chkTransducerDepthFromSensor_CheckedChanged);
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
            this.toolTip1.SetToolTip(this.nudTransducerDepthSet, resources.GetString("nudTransducerDepthSet.ToolTip"));
            this.nudTransducerDepthSet.Leave += new System.EventHandler(this.nudTransducerDepthSet_Leave);
            // 
            // btnBrowse
            // 
            resources.ApplyResources(this.btnBrowse, "btnBrowse");
            this.btnBrowse.Name = "btnBrowse";
            this.toolTip1.SetToolTip(this.btnBrowse, resources.GetString("btnBrowse.ToolTip"));
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // tbxFilePath
            // 
            resources.ApplyResources(this.tbxFilePath, "tbxFilePath");
            this.tbxFilePath.Name = "tbxFilePath";
            this.toolTip1.SetToolTip(this.tbxFilePath, resources.GetString("tbxFilePath.ToolTip"));
            // 
            // lblFilePath
            // 
            resources.ApplyResources(this.lblFilePath, "lblFilePath");
            this.lblFilePath.Name = "lblFilePath";
            this.toolTip1.SetToolTip(this.lblFilePath, resources.GetString("lblFilePath.ToolTip"));
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.toolTip1.SetToolTip(this.btnOK, resources.GetString("btnOK.ToolTip"));
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.toolTip1.SetToolTip(this.btnCancel, resources.GetString("btnCancel.ToolTip"));
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            this.toolTip1.SetToolTip(this.label6, resources.GetString("label6.ToolTip"));
            // 
            // tbxProjectFileName
            // 
            resources.ApplyResources(this.tbxProjectFileName, "tbxProjectFileName");
            this.tbxProjectFileName.Name = "tbxProjectFileName";
            this.toolTip1.SetToolTip(this.tbxProjectFileName, resources.GetString("tbxProjectFileName.ToolTip"));
            this.tbxProjectFileName.TextChanged += new System.EventHandler(this.tbxProjectFileName_TextChanged);
            // 
            // lblFileName
            // 
            resources.ApplyResources(this.lblFileName, "lblFileName");
            this.lblFileName.Name = "lblFileName";
            this.toolTip1.SetToolTip(this.lblFileName, resources.GetString("lblFileName.ToolTip"));
            // 
            // tbxFileScan
            // 
            resources.ApplyResources(this.tbxFileScan, "tbxFileScan");
            this.tbxFileScan.BackColor = System.Drawing.SystemColors.Window;
            this.tbxFileScan.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbxFileScan.Name = "tbxFileScan";
            this.tbxFileScan.ReadOnly = true;
            this.toolTip1.SetToolTip(this.tbxFileScan, resources.GetString("tbxFileScan.ToolTip"));
            // 
            // btNewProject
            // 
            resources.ApplyResources(this.btNewProject, "btNewProject");
            this.btNewProject.Name = "btNewProject";
            this.toolTip1.SetToolTip(this.btNewProject, resources.GetString("btNewProject.ToolTip"));
            this.btNewProject.UseVisualStyleBackColor = true;
            this.btNewProject.Click += new System.EventHandler(this.btNewProject_Click);
            // 
            // picStatus
            // 
            resources.ApplyResources(this.picStatus, "picStatus");
            this.picStatus.Name = "picStatus";
            this.picStatus.TabStop = false;
            this.toolTip1.SetToolTip(this.picStatus, resources.GetString("picStatus.ToolTip"));
            // 
            // lblFileScan
            // 
            resources.ApplyResources(this.lblFileScan, "lblFileScan");
            this.lblFileScan.Name = "lblFileScan";
            this.toolTip1.SetToolTip(this.lblFileScan, resources.GetString("lblFileScan.ToolTip"));
            // 
            // rbtnSmallVel
            // 
            resources.ApplyResources(this.rbtnSmallVel, "rbtnSmallVel");
            this.rbtnSmallVel.Name = "rbtnSmallVel";
            this.toolTip1.SetToolTip(this.rbtnSmallVel, resources.GetString("rbtnSmallVel.ToolTip"));
            this.rbtnSmallVel.UseVisualStyleBackColor = true;
            this.rbtnSmallVel.CheckedChanged += new System.EventHandler(this.rbtnSmallVel_CheckedChanged);
            // 
            // rbtnBigVel
            // 
            resources.ApplyResources(this.rbtnBigVel, "rbtnBigVel");
            this.rbtnBigVel.Name = "rbtnBigVel";
            this.toolTip1.SetToolTip(this.rbtnBigVel, resources.GetString("rbtnBigVel.ToolTip"));
            this.rbtnBigVel.UseVisualStyleBackColor = true;
            // 
            // gbPath
            // 
            resources.ApplyResources(this.gbPath, "gbPath");
            this.gbPath.Controls.Add(this.lblFilePath);
            this.gbPath.Controls.Add(this.tbxFilePath);
            this.gbPath.Controls.Add(this.btnBrowse);
            this.gbPath.Controls.Add(this.tbxFileScan);
            this.gbPath.Controls.Add(this.lblFileName);
            this.gbPath.Controls.Add(this.lblFileScan);
            this.gbPath.Controls.Add(this.label6);
            this.gbPath.Controls.Add(this.tbxProjectFileName);
            this.gbPath.Name = "gbPath";
            this.gbPath.TabStop = false;
            this.toolTip1.SetToolTip(this.gbPath, resources.GetString("gbPath.ToolTip"));
            // 
            // pbOpen
            // 
            resources.ApplyResources(this.pbOpen, "pbOpen");
            this.pbOpen.Name = "pbOpen";
            this.pbOpen.TabStop = false;
            this.pbOpen.Tag = "";
            this.toolTip1.SetToolTip(this.pbOpen, resources.GetString("pbOpen.ToolTip"));
            this.pbOpen.Click += new System.EventHandler(this.pbOpen_Click);
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.pictureBox1);
            this.groupBox2.Controls.Add(this.rbtnShallowHighPrecision);
            this.groupBox2.Controls.Add(this.rbtnIntellegentVel);
            this.groupBox2.Controls.Add(this.rbtnSmallVel);
            this.groupBox2.Controls.Add(this.rbtnBigVel);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            this.toolTip1.SetToolTip(this.groupBox2, resources.GetString("groupBox2.ToolTip"));
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBox1, resources.GetString("pictureBox1.ToolTip"));
            // 
            // rbtnShallowHighPrecision
            // 
            resources.ApplyResources(this.rbtnShallowHighPrecision, "rbtnShallowHighPrecision");
            this.rbtnShallowHighPrecision.Name = "rbtnShallowHighPrecision";
            this.toolTip1.SetToolTip(this.rbtnShallowHighPrecision, resources.GetString("rbtnShallowHighPrecision.ToolTip"));
            this.rbtnShallowHighPrecision.UseVisualStyleBackColor = true;
            // 
            // rbtnIntellegentVel
            // 
            resources.ApplyResources(this.rbtnIntellegentVel, "rbtnIntellegentVel");
            this.rbtnIntellegentVel.Name = "rbtnIntellegentVel";
            this.toolTip1.SetToolTip(this.rbtnIntellegentVel, resources.GetString("rbtnIntellegentVel.ToolTip"));
            this.rbtnIntellegentVel.UseVisualStyleBackColor = true;
            this.rbtnIntellegentVel.CheckedChanged += new System.EventHandler(this.rbtnSmallVel_CheckedChanged);
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.tbxSerialNumber);
            this.groupBox3.Controls.Add(this.tbxFrequency);
            this.groupBox3.Controls.Add(this.picStatus);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            this.toolTip1.SetToolTip(this.groupBox3, resources.GetString("groupBox3.ToolTip"));
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.toolTip1.SetToolTip(this.label5, resources.GetString("label5.ToolTip"));
            // 
            // tbxSerialNumber
            // 
            resources.ApplyResources(this.tbxSerialNumber, "tbxSerialNumber");
            this.tbxSerialNumber.Name = "tbxSerialNumber";
            this.toolTip1.SetToolTip(this.tbxSerialNumber, resources.GetString("tbxSerialNumber.ToolTip"));
            // 
            // tbxFrequency
            // 
            resources.ApplyResources(this.tbxFrequency, "tbxFrequency");
            this.tbxFrequency.Name = "tbxFrequency";
            this.toolTip1.SetToolTip(this.tbxFrequency, resources.GetString("tbxFrequency.ToolTip"));
            // 
            // groupBox4
            // 
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Controls.Add(this.label2);
            this.groupBox4.Controls.Add(this.nudTransducerDepthSet);
            this.groupBox4.Controls.Add(this.chkTransducerDepthFromSensor);
            this.groupBox4.Controls.Add(this.label1);
            this.groupBox4.Controls.Add(this.lblAWDUnit);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            this.toolTip1.SetToolTip(this.groupBox4, resources.GetString("groupBox4.ToolTip"));
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.toolTip1.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.numEndType);
            this.groupBox1.Controls.Add(this.numStartType);
            this.groupBox1.Controls.Add(this.lblStartType);
            this.groupBox1.Controls.Add(this.lblStartDepth);
            this.groupBox1.Controls.Add(this.numEndDepth);
            this.groupBox1.Controls.Add(this.numStartDepth);
            this.groupBox1.Controls.Add(this.lblEndDepth);
            this.groupBox1.Controls.Add(this.lblEndType);
            this.groupBox1.Controls.Add(this.numEndWaterLevel);
            this.groupBox1.Controls.Add(this.numStartWaterLevel);
            this.groupBox1.Controls.Add(this.lblEndWaterLevel);
            this.groupBox1.Controls.Add(this.lblStartWaterLevel);
            this.groupBox1.Controls.Add(this.numEndDist);
            this.groupBox1.Controls.Add(this.numStartDist);
            this.groupBox1.Controls.Add(this.lblEndDist);
            this.groupBox1.Controls.Add(this.lblStartDist);
            this.groupBox1.Controls.Add(this.lblNum);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.cmbStartEdge);
            this.groupBox1.Controls.Add(this.txtNum);
            this.groupBox1.Controls.Add(this.lblFlowCaculate);
            this.groupBox1.Controls.Add(this.cbFlowCaculate);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            this.toolTip1.SetToolTip(this.groupBox1, resources.GetString("groupBox1.ToolTip"));
            // 
            // numEndType
            // 
            resources.ApplyResources(this.numEndType, "numEndType");
            this.numEndType.DecimalPlaces = 4;
            this.numEndType.Name = "numEndType";
            this.toolTip1.SetToolTip(this.numEndType, resources.GetString("numEndType.ToolTip"));
            // 
            // numStartType
            // 
            resources.ApplyResources(this.numStartType, "numStartType");
            this.numStartType.DecimalPlaces = 4;
            this.numStartType.Name = "numStartType";
            this.toolTip1.SetToolTip(this.numStartType, resources.GetString("numStartType.ToolTip"));
            // 
            // lblStartType
            // 
            resources.ApplyResources(this.lblStartType, "lblStartType");
            this.lblStartType.Name = "lblStartType";
            this.toolTip1.SetToolTip(this.lblStartType, resources.GetString("lblStartType.ToolTip"));
            // 
            // lblStartDepth
            // 
            resources.ApplyResources(this.lblStartDepth, "lblStartDepth");
            this.lblStartDepth.Name = "lblStartDepth";
            this.toolTip1.SetToolTip(this.lblStartDepth, resources.GetString("lblStartDepth.ToolTip"));
            // 
            // numEndDepth
            // 
            resources.ApplyResources(this.numEndDepth, "numEndDepth");
            this.numEndDepth.DecimalPlaces = 2;
            this.numEndDepth.Name = "numEndDepth";
            this.toolTip1.SetToolTip(this.numEndDepth, resources.GetString("numEndDepth.ToolTip"));
            // 
            // numStartDepth
            // 
            resources.ApplyResources(this.numStartDepth, "numStartDepth");
            this.numStartDepth.DecimalPlaces = 2;
            this.numStartDepth.Name = "numStartDepth";
            this.toolTip1.SetToolTip(this.numStartDepth, resources.GetString("numStartDepth.ToolTip"));
            // 
            // lblEndDepth
            // 
            resources.ApplyResources(this.lblEndDepth, "lblEndDepth");
            this.lblEndDepth.Name = "lblEndDepth";
            this.toolTip1.SetToolTip(this.lblEndDepth, resources.GetString("lblEndDepth.ToolTip"));
            // 
            // lblEndType
            // 
            resources.ApplyResources(this.lblEndType, "lblEndType");
            this.lblEndType.Name = "lblEndType";
            this.toolTip1.SetToolTip(this.lblEndType, resources.GetString("lblEndType.ToolTip"));
            // 
            // numEndWaterLevel
            // 
            resources.ApplyResources(this.numEndWaterLevel, "numEndWaterLevel");
            this.numEndWaterLevel.DecimalPlaces = 2;
            this.numEndWaterLevel.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numEndWaterLevel.Minimum = new decimal(new int[] {
            9999,
            0,
            0,
            -2147483648});
            this.numEndWaterLevel.Name = "numEndWaterLevel";
            this.toolTip1.SetToolTip(this.numEndWaterLevel, resources.GetString("numEndWaterLevel.ToolTip"));
            // 
            // numStartWaterLevel
            // 
            resources.ApplyResources(this.numStartWaterLevel, "numStartWaterLevel");
            this.numStartWaterLevel.DecimalPlaces = 2;
            this.numStartWaterLevel.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numStartWaterLevel.Minimum = new decimal(new int[] {
            9999,
            0,
            0,
            -2147483648});
            this.numStartWaterLevel.Name = "numStartWaterLevel";
            this.toolTip1.SetToolTip(this.numStartWaterLevel, resources.GetString("numStartWaterLevel.ToolTip"));
            // 
            // lblEndWaterLevel
            // 
            resources.ApplyResources(this.lblEndWaterLevel, "lblEndWaterLevel");
            this.lblEndWaterLevel.Name = "lblEndWaterLevel";
            this.toolTip1.SetToolTip(this.lblEndWaterLevel, resources.GetString("lblEndWaterLevel.ToolTip"));
            // 
            // lblStartWaterLevel
            // 
            resources.ApplyResources(this.lblStartWaterLevel, "lblStartWaterLevel");
            this.lblStartWaterLevel.Name = "lblStartWaterLevel";
            this.toolTip1.SetToolTip(this.lblStartWaterLevel, resources.GetString("lblStartWaterLevel.ToolTip"));
            // 
            // numEndDist
            // 
            resources.ApplyResources(this.numEndDist, "numEndDist");
            this.numEndDist.DecimalPlaces = 2;
            this.numEndDist.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numEndDist.Name = "numEndDist";
            this.toolTip1.SetToolTip(this.numEndDist, resources.GetString("numEndDist.ToolTip"));
            // 
            // numStartDist
            // 
            resources.ApplyResources(this.numStartDist, "numStartDist");
            this.numStartDist.DecimalPlaces = 2;
            this.numStartDist.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numStartDist.Name = "numStartDist";
            this.toolTip1.SetToolTip(this.numStartDist, resources.GetString("numStartDist.ToolTip"));
            // 
            // lblEndDist
            // 
            resources.ApplyResources(this.lblEndDist, "lblEndDist");
            this.lblEndDist.Name = "lblEndDist";
            this.toolTip1.SetToolTip(this.lblEndDist, resources.GetString("lblEndDist.ToolTip"));
            // 
            // lblStartDist
            // 
            resources.ApplyResources(this.lblStartDist, "lblStartDist");
            this.lblStartDist.Name = "lblStartDist";
            this.toolTip1.SetToolTip(this.lblStartDist, resources.GetString("lblStartDist.ToolTip"));
            // 
            // lblNum
            // 
            resources.ApplyResources(this.lblNum, "lblNum");
            this.lblNum.Name = "lblNum";
            this.toolTip1.SetToolTip(this.lblNum, resources.GetString("lblNum.ToolTip"));
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            this.toolTip1.SetToolTip(this.label7, resources.GetString("label7.ToolTip"));
            // 
            // cmbStartEdge
            // 
            resources.ApplyResources(this.cmbStartEdge, "cmbStartEdge");
            this.cmbStartEdge.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStartEdge.FormattingEnabled = true;
            this.cmbStartEdge.Items.AddRange(new object[] {
            resources.GetString("cmbStartEdge.Items"),
            resources.GetString("cmbStartEdge.Items1")});
            this.cmbStartEdge.Name = "cmbStartEdge";
            this.toolTip1.SetToolTip(this.cmbStartEdge, resources.GetString("cmbStartEdge.ToolTip"));
            this.cmbStartEdge.SelectedIndexChanged += new System.EventHandler(this.cmbStartEdge_SelectedIndexChanged);
            // 
            // txtNum
            // 
            resources.ApplyResources(this.txtNum, "txtNum");
            this.txtNum.Name = "txtNum";
            this.txtNum.Tag = "";
            this.toolTip1.SetToolTip(this.txtNum, resources.GetString("txtNum.ToolTip"));
            // 
            // lblFlowCaculate
            // 
            resources.ApplyResources(this.lblFlowCaculate, "lblFlowCaculate");
            this.lblFlowCaculate.Name = "lblFlowCaculate";
            this.toolTip1.SetToolTip(this.lblFlowCaculate, resources.GetString("lblFlowCaculate.ToolTip"));
            // 
            // cbFlowCaculate
            // 
            resources.ApplyResources(this.cbFlowCaculate, "cbFlowCaculate");
            this.cbFlowCaculate.FormattingEnabled = true;
            this.cbFlowCaculate.Items.AddRange(new object[] {
            resources.GetString("cbFlowCaculate.Items"),
            resources.GetString("cbFlowCaculate.Items1")});
            this.cbFlowCaculate.Name = "cbFlowCaculate";
            this.toolTip1.SetToolTip(this.cbFlowCaculate, resources.GetString("cbFlowCaculate.ToolTip"));
            // 
            // gbSectionSet
            // 
            resources.ApplyResources(this.gbSectionSet, "gbSectionSet");
            this.gbSectionSet.Controls.Add(this.btImportSection);
            this.gbSectionSet.Controls.Add(this.rbFixedSection);
            this.gbSectionSet.Controls.Add(this.rbFreeSection);
            this.gbSectionSet.Name = "gbSectionSet";
            this.gbSectionSet.TabStop = false;
            this.toolTip1.SetToolTip(this.gbSectionSet, resources.GetString("gbSectionSet.ToolTip"));
            // 
            // btImportSection
            // 
            resources.ApplyResources(this.btImportSection, "btImportSection");
            this.btImportSection.Name = "btImportSection";
            this.toolTip1.SetToolTip(this.btImportSection, resources.GetString("btImportSection.ToolTip"));
            this.btImportSection.UseVisualStyleBackColor = true;
            // 
            // rbFixedSection
            // 
            resources.ApplyResources(this.rbFixedSection, "rbFixedSection");
            this.rbFixedSection.Name = "rbFixedSection";
            this.rbFixedSection.TabStop = true;
            this.toolTip1.SetToolTip(this.rbFixedSection, resources.GetString("rbFixedSection.ToolTip"));
            this.rbFixedSection.UseVisualStyleBackColor = true;
            // 
            // rbFreeSection
            // 
            resources.ApplyResources(this.rbFreeSection, "rbFreeSection");
            this.rbFreeSection.Name = "rbFreeSection";
            this.rbFreeSection.TabStop = true;
            this.toolTip1.SetToolTip(this.rbFreeSection, resources.GetString("rbFreeSection.ToolTip"));
            this.rbFreeSection.UseVisualStyleBackColor = true;
            // 
            // QuickProject
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbSectionSet);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.pbOpen);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.gbPath);
            this.Controls.Add(this.btNewProject);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "QuickProject";
            this.ShowIcon = false;
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.QuickProject_FormClosing);
            this.Load += new System.EventHandler(this.QuickProject_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nudTransducerDepthSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus)).EndInit();
            this.gbPath.ResumeLayout(false);
            this.gbPath.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbOpen)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numEndType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStartType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numEndDepth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStartDepth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numEndWaterLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStartWaterLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numEndDist)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStartDist)).EndInit();
            this.gbSectionSet.ResumeLayout(false);
            this.gbSectionSet.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
