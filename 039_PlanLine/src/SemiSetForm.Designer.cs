namespace PlanLine
{
    partial class SemiSetForm
    {

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SemiSetForm));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.colorPicker1 = new HCollector.Controls.ColorPicker();
            this.btnMode = new System.Windows.Forms.Button();
            this.rdoNE = new System.Windows.Forms.RadioButton();
            this.rdoBL = new System.Windows.Forms.RadioButton();
            this.nudLineWidth = new System.Windows.Forms.NumericUpDown();
            this.nudNumsOfLinesInterval = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.lblLineNums = new System.Windows.Forms.Label();
            this.gbxEndBase = new System.Windows.Forms.GroupBox();
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.nudLastLineStartE = new System.Windows.Forms.NumericUpDown();
            this.nudLastLineStartN = new System.Windows.Forms.NumericUpDown();
            this.lblB3 = new System.Windows.Forms.Label();
            this.coordtbxLastLineStartB = new HCollector.Controls.CoordTextBoxEx();
            this.lblN3 = new System.Windows.Forms.Label();
            this.lblL3 = new System.Windows.Forms.Label();
            this.lblE2 = new System.Windows.Forms.Label();
            this.coordtbxLastLineStartL = new HCollector.Controls.CoordTextBoxEx();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.nudLastLineEndN = new System.Windows.Forms.NumericUpDown();
            this.nudLastLineEndE = new System.Windows.Forms.NumericUpDown();
            this.lblB2 = new System.Windows.Forms.Label();
            this.coordtbxLastLineEndB = new HCollector.Controls.CoordTextBoxEx();
            this.lblN1 = new System.Windows.Forms.Label();
            this.coordtbxLastLineEndL = new HCollector.Controls.CoordTextBoxEx();
            this.lblE = new System.Windows.Forms.Label();
            this.lblL2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.gbxStartBase = new System.Windows.Forms.GroupBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.nudFirstLineStartE = new System.Windows.Forms.NumericUpDown();
            this.nudFirstLineStartN = new System.Windows.Forms.NumericUpDown();
            this.lblL = new System.Windows.Forms.Label();
            this.coordtbxFirstLineStartB = new HCollector.Controls.CoordTextBoxEx();
            this.lblN = new System.Windows.Forms.Label();
            this.lblE4 = new System.Windows.Forms.Label();
            this.lblB = new System.Windows.Forms.Label();
            this.coordtbxFirstLineStartL = new HCollector.Controls.CoordTextBoxEx();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.nudFirstLineEndN = new System.Windows.Forms.NumericUpDown();
            this.nudFirstLineEndE = new System.Windows.Forms.NumericUpDown();
            this.lblL1 = new System.Windows.Forms.Label();
            this.coordtbxFirstLineEndB = new HCollector.Controls.CoordTextBoxEx();
            this.lblN4 = new System.Windows.Forms.Label();
            this.coordtbxFirstLineEndL = new HCollector.Controls.CoordTextBoxEx();
            this.lblE3 = new System.Windows.Forms.Label();
            this.lblB1 = new System.Windows.Forms.Label();
            this.btnApply = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudLineWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudNumsOfLinesInterval)).BeginInit();
            this.gbxEndBase.SuspendLayout();
            this.tabControl2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.groupBox7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudLastLineStartE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLastLineStartN)).BeginInit();
            this.tabPage4.SuspendLayout();
            this.groupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudLastLineEndN)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLastLineEndE)).BeginInit();
            this.gbxStartBase.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudFirstLineStartE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudFirstLineStartN)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudFirstLineEndN)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudFirstLineEndE)).BeginInit();
            this.SuspendLayout();
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            // 
            // lblName
            // 
            resources.ApplyResources(this.lblName, "lblName");
            // 
            // tbxLineName
            // 
            resources.ApplyResources(this.tbxLineName, "tbxLineName");
            // 
            // cbxDrawMode
            // 
            resources.ApplyResources(this.cbxDrawMode, "cbxDrawMode");
            // 
            // lblNunberTxt
            // 
            resources.ApplyResources(this.lblNunberTxt, "lblNunberTxt");
            // 
            // lblLineNum
            // 
            resources.ApplyResources(this.lblLineNum, "lblLineNum");
            // 
            // btnCoordLib
            // 
            resources.ApplyResources(this.btnCoordLib, "btnCoordLib");
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.colorPicker1);
            this.groupBox1.Controls.Add(this.btnMode);
            this.groupBox1.Controls.Add(this.rdoNE);
            this.groupBox1.Controls.Add(this.rdoBL);
            this.groupBox1.Controls.Add(this.nudLineWidth);
            this.groupBox1.Controls.Add(this.nudNumsOfLinesInterval);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.lblLineNums);
            this.groupBox1.Controls.Add(this.gbxEndBase);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.gbxStartBase);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // colorPicker1
            // 
            resources.ApplyResources(this.colorPicker1, "colorPicker1");
            this.colorPicker1.Color = System.Drawing.Color.Red;
            this.colorPicker1.EnableText = false;
            this.colorPicker1.FormattingEnabled = true;
            this.colorPicker1.Name = "colorPicker1";
            // 
            // btnMode
            // 
            resources.ApplyResources(this.btnMode, "btnMode");
            this.btnMode.Image = global::PlanLine.Properties.Resources.change;
            this.btnMode.Name = "btnMode";
            this.btnMode.UseVisualStyleBackColor = true;
            this.btnMode.Click += new System.EventHandler(this.btnMode_Click);
            // 
            // rdoNE
            // 
            resources.ApplyResources(this.rdoNE, "rdoNE");
            this.rdoNE.Name = "rdoNE";
            this.rdoNE.UseVisualStyleBackColor = true;
            // 
            // rdoBL
            // 
            resources.ApplyResources(this.rdoBL, "rdoBL");
            this.rdoBL.Checked = true;
            this.rdoBL.Name = "rdoBL";
            this.rdoBL.TabStop = true;
            this.rdoBL.UseVisualStyleBackColor = true;
            // 
            // nudLineWidth
            // 
            resources.ApplyResources(this.nudLineWidth, "nudLineWidth");
            this.nudLineWidth.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudLineWidth.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudLineWidth.Name = "nudLineWidth";
            this.nudLineWidth.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // nudNumsOfLinesInterval
            // 
            resources.ApplyResources(this.nudNumsOfLinesInterval, "nudNumsOfLinesInterval");
            this.nudNumsOfLinesInterval.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudNumsOfLinesInterval.Name = "nudNumsOfLinesInterval";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // lblLineNums
            // 
            resources.ApplyResources(this.lblLineNums, "lblLineNums");
            this.lblLineNums.Name = "lblLineNums";
            // 
            // gbxEndBase
            // 
            resources.ApplyResources(this.gbxEndBase, "gbxEndBase");
            this.gbxEndBase.Controls.Add(this.tabControl2);
            this.gbxEndBase.Name = "gbxEndBase";
            this.gbxEndBase.TabStop = false;
            // 
            // tabControl2
            // 
            resources.ApplyResources(this.tabControl2, "tabControl2");
            this.tabControl2.Controls.Add(this.tabPage3);
            this.tabControl2.Controls.Add(this.tabPage4);
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            // 
            // tabPage3
            // 
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.BackColor = System.Drawing.Color.Transparent;
            this.tabPage3.Controls.Add(this.groupBox7);
            this.tabPage3.Name = "tabPage3";
            // 
            // groupBox7
            // 
            resources.ApplyResources(this.groupBox7, "groupBox7");
            this.groupBox7.Controls.Add(this.nudLastLineStartE);
            this.groupBox7.Controls.Add(this.nudLastLineStartN);
            this.groupBox7.Controls.Add(this.lblB3);
            this.groupBox7.Controls.Add(this.coordtbxLastLineStartB);
            this.groupBox7.Controls.Add(this.lblN3);
            this.groupBox7.Controls.Add(this.lblL3);
            this.groupBox7.Controls.Add(this.lblE2);
            this.groupBox7.Controls.Add(this.coordtbxLastLineStartL);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.TabStop = false;
            // 
            // nudLastLineStartE
            // 
            resources.ApplyResources(this.nudLastLineStartE, "nudLastLineStartE");
            this.nudLastLineStartE.DecimalPlaces = 4;
            this.nudLastLineStartE.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.nudLastLineStartE.Minimum = new decimal(new int[] {
            999999999,
            0,
            0,
            -2147483648});
            this.nudLastLineStartE.Name = "nudLastLineStartE";
            // 
            // nudLastLineStartN
            // 
            resources.ApplyResources(this.nudLastLineStartN, "nudLastLineStartN");
            this.nudLastLineStartN.DecimalPlaces = 4;
            this.nudLastLineStartN.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.nudLastLineStartN.Minimum = new decimal(new int[] {
            999999999,
            0,
            0,
            -2147483648});
            this.nudLastLineStartN.Name = "nudLastLineStartN";
            // 
            // lblB3
            // 
            resources.ApplyResources(this.lblB3, "lblB3");
            this.lblB3.Name = "lblB3";
            // 
            // coordtbxLastLineStartB
            // 
            resources.ApplyResources(this.coordtbxLastLineStartB, "coordtbxLastLineStartB");
            this.coordtbxLastLineStartB.InputMode = default(HCollector.DataSturct.CoordUnits);
            this.coordtbxLastLineStartB.IsLatitude = true;
            this.coordtbxLastLineStartB.Name = "coordtbxLastLineStartB";
            this.coordtbxLastLineStartB.Value = 0D;
            // 
            // lblN3
            // 
            resources.ApplyResources(this.lblN3, "lblN3");
            this.lblN3.Name = "lblN3";
            // 
            // lblL3
            // 
            resources.ApplyResources(this.lblL3, "lblL3");
            this.lblL3.Name = "lblL3";
            // 
            // lblE2
            // 
            resources.ApplyResources(this.lblE2, "lblE2");
            this.lblE2.Name = "lblE2";
            // 
            // coordtbxLastLineStartL
            // 
            resources.ApplyResources(this.coordtbxLastLineStartL, "coordtbxLastLineStartL");
            this.coordtbxLastLineStartL.InputMode = default(HCollector.DataSturct.CoordUnits);
            this.coordtbxLastLineStartL.IsLatitude = false;
            this.coordtbxLastLineStartL.Name = "coordtbxLastLineStartL";
            this.coordtbxLastLineStartL.Value = 0D;
            // 
            // tabPage4
            // 
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.BackColor = System.Drawing.Color.Transparent;
            this.tabPage4.Controls.Add(this.groupBox6);
            this.tabPage4.Name = "tabPage4";
            // 
            // groupBox6
            // 
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.Controls.Add(this.nudLastLineEndN);
            this.groupBox6.Controls.Add(this.nudLastLineEndE);
            this.groupBox6.Controls.Add(this.lblB2);
            this.groupBox6.Controls.Add(this.coordtbxLastLineEndB);
            this.groupBox6.Controls.Add(this.lblN1);
            this.groupBox6.Controls.Add(this.coordtbxLastLineEndL);
            this.groupBox6.Controls.Add(this.lblE);
            this.groupBox6.Controls.Add(this.lblL2);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            // 
            // nudLastLineEndN
            // 
            resources.ApplyResources(this.nudLastLineEndN, "nudLastLineEndN");
            this.nudLastLineEndN.DecimalPlaces = 4;
            this.nudLastLineEndN.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.nudLastLineEndN.Minimum = new decimal(new int[] {
            999999999,
            0,
            0,
            -2147483648});
            this.nudLastLineEndN.Name = "nudLastLineEndN";
            // 
            // nudLastLineEndE
            // 
            resources.ApplyResources(this.nudLastLineEndE, "nudLastLineEndE");
            this.nudLastLineEndE.DecimalPlaces = 4;
            this.nudLastLineEndE.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.nudLastLineEndE.Minimum = new decimal(new int[] {
            999999999,
            0,
            0,
            -2147483648});
            this.nudLastLineEndE.Name = "nudLastLineEndE";
            // 
            // lblB2
            // 
            resources.ApplyResources(this.lblB2, "lblB2");
            this.lblB2.Name = "lblB2";
            // 
            // coordtbxLastLineEndB
            // 
            resources.ApplyResources(this.coordtbxLastLineEndB, "coordtbxLastLineEndB");
            this.coordtbxLastLineEndB.InputMode = default(HCollector.DataSturct.CoordUnits);
            this.coordtbxLastLineEndB.IsLatitude = true;
            this.coordtbxLastLineEndB.Name = "coordtbxLastLineEndB";
            this.coordtbxLastLineEndB.Value = 0D;
            // 
            // lblN1
            // 
            resources.ApplyResources(this.lblN1, "lblN1");
            this.lblN1.Name = "lblN1";
            // 
            // coordtbxLastLineEndL
            // 
            resources.ApplyResources(this.coordtbxLastLineEndL, "coordtbxLastLineEndL");
            this.coordtbxLastLineEndL.InputMode = default(HCollector.DataSturct.CoordUnits);
            this.coordtbxLastLineEndL.IsLatitude = false;
            this.coordtbxLastLineEndL.Name = "coordtbxLastLineEndL";
            this.coordtbxLastLineEndL.Value = 0D;
            // 
            // lblE
            // 
            resources.ApplyResources(this.lblE, "lblE");
            this.lblE.Name = "lblE";
            // 
            // lblL2
            // 
            resources.ApplyResources(this.lblL2, "lblL2");
            this.lblL2.Name = "lblL2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // gbxStartBase
            // 
            resources.ApplyResources(this.gbxStartBase, "gbxStartBase");
            this.gbxStartBase.Controls.Add(this.tabControl1);
            this.gbxStartBase.Name = "gbxStartBase";
            this.gbxStartBase.TabStop = false;
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.BackColor = System.Drawing.Color.Transparent;
            this.tabPage1.Controls.Add(this.groupBox3);
            this.tabPage1.Name = "tabPage1";
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox3.Controls.Add(this.nudFirstLineStartE);
            this.groupBox3.Controls.Add(this.nudFirstLineStartN);
            this.groupBox3.Controls.Add(this.lblL);
            this.groupBox3.Controls.Add(this.coordtbxFirstLineStartB);
            this.groupBox3.Controls.Add(this.lblN);
            this.groupBox3.Controls.Add(this.lblE4);
            this.groupBox3.Controls.Add(this.lblB);
            this.groupBox3.Controls.Add(this.coordtbxFirstLineStartL);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // nudFirstLineStartE
            // 
            resources.ApplyResources(this.nudFirstLineStartE, "nudFirstLineStartE");
            this.nudFirstLineStartE.DecimalPlaces = 4;
            this.nudFirstLineStartE.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.nudFirstLineStartE.Minimum = new decimal(new int[] {
            999999999,
            0,
            0,
            -2147483648});
            this.nudFirstLineStartE.Name = "nudFirstLineStartE";
            // 
            // nudFirstLineStartN
            // 
            resources.ApplyResources(this.nudFirstLineStartN, "nudFirstLineStartN");
            this.nudFirstLineStartN.DecimalPlaces = 4;
            this.nudFirstLineStartN.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.nudFirstLineStartN.Minimum = new decimal(new int[] {
            999999999,
            0,
            0,
            -2147483648});
            this.nudFirstLineStartN.Name = "nudFirstLineStartN";
            // 
            // lblL
            // 
            resources.ApplyResources(this.lblL, "lblL");
            this.lblL.Name = "lblL";
            // 
            // coordtbxFirstLineStartB
            // 
            resources.ApplyResources(this.coordtbxFirstLineStartB, "coordtbxFirstLineStartB");
            this.coordtbxFirstLineStartB.InputMode = default(HCollector.DataSturct.CoordUnits);
            this.coordtbxFirstLineStartB.IsLatitude = true;
            this.coordtbxFirstLineStartB.Name = "coordtbxFirstLineStartB";
            this.coordtbxFirstLineStartB.Value = 0D;
            // 
            // lblN
            // 
            resources.ApplyResources(this.lblN, "lblN");
            this.lblN.Name = "lblN";
            // 
            // lblE4
            // 
            resources.ApplyResources(this.lblE4, "lblE4");
            this.lblE4.Name = "lblE4";
            // 
            // lblB
            // 
            resources.ApplyResources(this.lblB, "lblB");
            this.lblB.Name = "lblB";
            // 
            // coordtbxFirstLineStartL
            // 
            resources.ApplyResources(this.coordtbxFirstLineStartL, "coordtbxFirstLineStartL");
            this.coordtbxFirstLineStartL.InputMode = default(HCollector.DataSturct.CoordUnits);
            this.coordtbxFirstLineStartL.IsLatitude = false;
            this.coordtbxFirstLineStartL.Name = "coordtbxFirstLineStartL";
            this.coordtbxFirstLineStartL.Value = 0D;
            // 
            // tabPage2
            // 
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.BackColor = System.Drawing.Color.Transparent;
            this.tabPage2.Controls.Add(this.groupBox4);
            this.tabPage2.Name = "tabPage2";
            // 
            // groupBox4
            // 
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Controls.Add(this.nudFirstLineEndN);
            this.groupBox4.Controls.Add(this.nudFirstLineEndE);
            this.groupBox4.Controls.Add(this.lblL1);
            this.groupBox4.Controls.Add(this.coordtbxFirstLineEndB);
            this.groupBox4.Controls.Add(this.lblN4);
            this.groupBox4.Controls.Add(this.coordtbxFirstLineEndL);
            this.groupBox4.Controls.Add(this.lblE3);
            this.groupBox4.Controls.Add(this.lblB1);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // nudFirstLineEndN
            // 
            resources.ApplyResources(this.nudFirstLineEndN, "nudFirstLineEndN");
            this.nudFirstLineEndN.DecimalPlaces = 4;
            this.nudFirstLineEndN.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.nudFirstLineEndN.Minimum = new decimal(new int[] {
            999999999,
            0,
            0,
            -2147483648});
            this.nudFirstLineEndN.Name = "nudFirstLineEndN";
            // 
            // nudFirstLineEndE
            // 
            resources.ApplyResources(this.nudFirstLineEndE, "nudFirstLineEndE");
            this.nudFirstLineEndE.DecimalPlaces = 4;
            this.nudFirstLineEndE.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.nudFirstLineEndE.Minimum = new decimal(new int[] {
            999999999,
            0,
            0,
            -2147483648});
            this.nudFirstLineEndE.Name = "nudFirstLineEndE";
            // 
            // lblL1
            // 
            resources.ApplyResources(this.lblL1, "lblL1");
            this.lblL1.Name = "lblL1";
            // 
            // coordtbxFirstLineEndB
            // 
            resources.ApplyResources(this.coordtbxFirstLineEndB, "coordtbxFirstLineEndB");
            this.coordtbxFirstLineEndB.InputMode = default(HCollector.DataSturct.CoordUnits);
            this.coordtbxFirstLineEndB.IsLatitude = true;
            this.coordtbxFirstLineEndB.Name = "coordtbxFirstLineEndB";
            this.coordtbxFirstLineEndB.Value = 0D;
            // 
            // lblN4
            // 
            resources.ApplyResources(this.lblN4, "lblN4");
            this.lblN4.Name = "lblN4";
            // 
            // coordtbxFirstLineEndL
            // 
            resources.ApplyResources(this.coordtbxFirstLineEndL, "coordtbxFirstLineEndL");
            this.coordtbxFirstLineEndL.InputMode = default(HCollector.DataSturct.CoordUnits);
            this.coordtbxFirstLineEndL.IsLatitude = false;
            this.coordtbxFirstLineEndL.Name = "coordtbxFirstLineEndL";
            this.coordtbxFirstLineEndL.Value = 0D;
            // 
            // lblE3
            // 
            resources.ApplyResources(this.lblE3, "lblE3");
            this.lblE3.Name = "lblE3";
            // 
            // lblB1
            // 
            resources.ApplyResources(this.lblB1, "lblB1");
            this.lblB1.Name = "lblB1";
            // 
            // btnApply
            // 
            resources.ApplyResources(this.btnApply, "btnApply");
            this.btnApply.Name = "btnApply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // SemiSetForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnApply);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SemiSetForm";
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.btnApply, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.tbxLineName, 0);
            this.Controls.SetChildIndex(this.lblName, 0);
            this.Controls.SetChildIndex(this.lblNunberTxt, 0);
            this.Controls.SetChildIndex(this.lblLineNum, 0);
            this.Controls.SetChildIndex(this.cbxDrawMode, 0);
            this.Controls.SetChildIndex(this.btnDelete, 0);
            this.Controls.SetChildIndex(this.btnCoordLib, 0);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudLineWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudNumsOfLinesInterval)).EndInit();
            this.gbxEndBase.ResumeLayout(false);
            this.tabControl2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudLastLineStartE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLastLineStartN)).EndInit();
            this.tabPage4.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudLastLineEndN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLastLineEndE)).EndInit();
            this.gbxStartBase.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudFirstLineStartE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudFirstLineStartN)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudFirstLineEndN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudFirstLineEndE)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Label lblLineNums;
        private System.Windows.Forms.NumericUpDown nudNumsOfLinesInterval;
        private System.Windows.Forms.RadioButton rdoBL;
        private System.Windows.Forms.GroupBox gbxStartBase;
        private System.Windows.Forms.RadioButton rdoNE;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBox3;
        private HCollector.Controls.CoordTextBoxEx coordtbxFirstLineStartL;
        private HCollector.Controls.CoordTextBoxEx coordtbxFirstLineEndB;
        private HCollector.Controls.CoordTextBoxEx coordtbxFirstLineEndL;
        private System.Windows.Forms.Label lblB1;
        private HCollector.Controls.CoordTextBoxEx coordtbxFirstLineStartB;
        private System.Windows.Forms.GroupBox gbxEndBase;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Label lblB2;
        private HCollector.Controls.CoordTextBoxEx coordtbxLastLineEndB;
        private HCollector.Controls.CoordTextBoxEx coordtbxLastLineEndL;
        private System.Windows.Forms.Label lblL2;
        private System.Windows.Forms.GroupBox groupBox7;
        private HCollector.Controls.CoordTextBoxEx coordtbxLastLineStartB;
        private HCollector.Controls.CoordTextBoxEx coordtbxLastLineStartL;
        private System.Windows.Forms.NumericUpDown nudLastLineEndN;
        private System.Windows.Forms.NumericUpDown nudLastLineEndE;
        private System.Windows.Forms.Label lblN1;
        private System.Windows.Forms.Label lblE;
        private System.Windows.Forms.NumericUpDown nudLastLineStartE;
        private System.Windows.Forms.NumericUpDown nudLastLineStartN;
        private System.Windows.Forms.Label lblN3;
        private System.Windows.Forms.Label lblE2;
        private System.Windows.Forms.NumericUpDown nudFirstLineEndN;
        private System.Windows.Forms.NumericUpDown nudFirstLineEndE;
        private System.Windows.Forms.NumericUpDown nudFirstLineStartE;
        private System.Windows.Forms.NumericUpDown nudFirstLineStartN;
        private System.Windows.Forms.Label lblN;
        private System.Windows.Forms.Label lblE4;
        private System.Windows.Forms.Label lblN4;
        private System.Windows.Forms.Button btnMode;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabControl tabControl2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage4;
        private HCollector.Controls.ColorPicker colorPicker1;
        private System.Windows.Forms.NumericUpDown nudLineWidth;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblB3;
        private System.Windows.Forms.Label lblL3;
        private System.Windows.Forms.Label lblL;
        private System.Windows.Forms.Label lblB;
        private System.Windows.Forms.Label lblL1;
        private System.Windows.Forms.Label lblE3;
    }
}
