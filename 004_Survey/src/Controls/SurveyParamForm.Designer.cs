namespace Survey.Controls
{
    public partial class SurveyParamForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SurveyParamForm));
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.numericUpDownTimeLength = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownFileSize = new System.Windows.Forms.NumericUpDown();
            this.rdbtnRecordTime = new System.Windows.Forms.RadioButton();
            this.label6 = new System.Windows.Forms.Label();
            this.numericUpDownMarkNumber = new System.Windows.Forms.NumericUpDown();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBoxAutoCatch = new System.Windows.Forms.CheckBox();
            this.numericUpDownDelay = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkReturnData = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.numericUpDownDistSpace = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownTimeSpace = new System.Windows.Forms.NumericUpDown();
            this.radioButtonManual = new System.Windows.Forms.RadioButton();
            this.radioButtonDistSpace = new System.Windows.Forms.RadioButton();
            this.radioButtonTimeSpace = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButtonFloat = new System.Windows.Forms.RadioButton();
            this.radioButtonRTK = new System.Windows.Forms.RadioButton();
            this.radioButtonDiff = new System.Windows.Forms.RadioButton();
            this.radioButtonSingle = new System.Windows.Forms.RadioButton();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.checkBoxAutoOnline = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.nudGate = new System.Windows.Forms.NumericUpDown();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTimeLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFileSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMarkNumber)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDelay)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDistSpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTimeSpace)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudGate)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox4
            // 
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Controls.Add(this.label5);
            this.groupBox4.Controls.Add(this.radioButton1);
            this.groupBox4.Controls.Add(this.numericUpDownTimeLength);
            this.groupBox4.Controls.Add(this.numericUpDownFileSize);
            this.groupBox4.Controls.Add(this.rdbtnRecordTime);
            this.groupBox4.Controls.Add(this.label6);
            this.groupBox4.Controls.Add(this.numericUpDownMarkNumber);
            this.groupBox4.Controls.Add(this.radioButton2);
            this.groupBox4.Controls.Add(this.label8);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // radioButton1
            // 
            resources.ApplyResources(this.radioButton1, "radioButton1");
            this.radioButton1.Checked = true;
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.TabStop = true;
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // numericUpDownTimeLength
            // 
            resources.ApplyResources(this.numericUpDownTimeLength, "numericUpDownTimeLength");
            this.numericUpDownTimeLength.DecimalPlaces = 2;
            this.numericUpDownTimeLength.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownTimeLength.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownTimeLength.Name = "numericUpDownTimeLength";
            this.numericUpDownTimeLength.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownTimeLength.ValueChanged += new System.EventHandler(this.numericUpDownTimeLength_ValueChanged);
            // 
            // numericUpDownFileSize
            // 
            resources.ApplyResources(this.numericUpDownFileSize, "numericUpDownFileSize");
            this.numericUpDownFileSize.Name = "numericUpDownFileSize";
            this.numericUpDownFileSize.ValueChanged += new System.EventHandler(this.numericUpDownFileSize_ValueChanged);
            // 
            // rdbtnRecordTime
            // 
            resources.ApplyResources(this.rdbtnRecordTime, "rdbtnRecordTime");
            this.rdbtnRecordTime.Name = "rdbtnRecordTime";
            this.rdbtnRecordTime.TabStop = true;
            this.rdbtnRecordTime.UseVisualStyleBackColor = true;
            this.rdbtnRecordTime.CheckedChanged += new System.EventHandler(this.rdbtnRecordTime_CheckedChanged);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // numericUpDownMarkNumber
            // 
            resources.ApplyResources(this.numericUpDownMarkNumber, "numericUpDownMarkNumber");
            this.numericUpDownMarkNumber.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDownMarkNumber.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDownMarkNumber.Name = "numericUpDownMarkNumber";
            this.numericUpDownMarkNumber.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownMarkNumber.ValueChanged += new System.EventHandler(this.numericUpDownMarkNumber_ValueChanged);
            // 
            // radioButton2
            // 
            resources.ApplyResources(this.radioButton2, "radioButton2");
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.checkBoxAutoCatch);
            this.groupBox3.Controls.Add(this.numericUpDownDelay);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // checkBoxAutoCatch
            // 
            resources.ApplyResources(this.checkBoxAutoCatch, "checkBoxAutoCatch");
            this.checkBoxAutoCatch.Name = "checkBoxAutoCatch";
            this.checkBoxAutoCatch.UseVisualStyleBackColor = true;
            this.checkBoxAutoCatch.CheckedChanged += new System.EventHandler(this.checkBoxAutoCatch_CheckedChanged);
            // 
            // numericUpDownDelay
            // 
            resources.ApplyResources(this.numericUpDownDelay, "numericUpDownDelay");
            this.numericUpDownDelay.DecimalPlaces = 2;
            this.numericUpDownDelay.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownDelay.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownDelay.Name = "numericUpDownDelay";
            this.numericUpDownDelay.ValueChanged += new System.EventHandler(this.numericUpDownDelay_ValueChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.chkReturnData);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.numericUpDownDistSpace);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.numericUpDownTimeSpace);
            this.groupBox2.Controls.Add(this.radioButtonManual);
            this.groupBox2.Controls.Add(this.radioButtonDistSpace);
            this.groupBox2.Controls.Add(this.radioButtonTimeSpace);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // chkReturnData
            // 
            resources.ApplyResources(this.chkReturnData, "chkReturnData");
            this.chkReturnData.Checked = true;
            this.chkReturnData.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkReturnData.Name = "chkReturnData";
            this.chkReturnData.UseVisualStyleBackColor = true;
            this.chkReturnData.CheckedChanged += new System.EventHandler(this.chkReturnData_CheckedChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // numericUpDownDistSpace
            // 
            resources.ApplyResources(this.numericUpDownDistSpace, "numericUpDownDistSpace");
            this.numericUpDownDistSpace.DecimalPlaces = 2;
            this.numericUpDownDistSpace.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDownDistSpace.Name = "numericUpDownDistSpace";
            this.numericUpDownDistSpace.ValueChanged += new System.EventHandler(this.numericUpDownDistSpace_ValueChanged);
            // 
            // numericUpDownTimeSpace
            // 
            resources.ApplyResources(this.numericUpDownTimeSpace, "numericUpDownTimeSpace");
            this.numericUpDownTimeSpace.DecimalPlaces = 2;
            this.numericUpDownTimeSpace.Name = "numericUpDownTimeSpace";
            this.numericUpDownTimeSpace.ValueChanged += new System.EventHandler(this.numericUpDownTimeSpace_ValueChanged);
            // 
            // radioButtonManual
            // 
            resources.ApplyResources(this.radioButtonManual, "radioButtonManual");
            this.radioButtonManual.Name = "radioButtonManual";
            this.radioButtonManual.UseVisualStyleBackColor = true;
            this.radioButtonManual.CheckedChanged += new System.EventHandler(this.radioButtonInterval_CheckedChanged);
            // 
            // radioButtonDistSpace
            // 
            resources.ApplyResources(this.radioButtonDistSpace, "radioButtonDistSpace");
            this.radioButtonDistSpace.Name = "radioButtonDistSpace";
            this.radioButtonDistSpace.UseVisualStyleBackColor = true;
            this.radioButtonDistSpace.CheckedChanged += new System.EventHandler(this.radioButtonInterval_CheckedChanged);
            // 
            // radioButtonTimeSpace
            // 
            resources.ApplyResources(this.radioButtonTimeSpace, "radioButtonTimeSpace");
            this.radioButtonTimeSpace.Checked = true;
            this.radioButtonTimeSpace.Name = "radioButtonTimeSpace";
            this.radioButtonTimeSpace.TabStop = true;
            this.radioButtonTimeSpace.UseVisualStyleBackColor = true;
            this.radioButtonTimeSpace.CheckedChanged += new System.EventHandler(this.radioButtonInterval_CheckedChanged);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.radioButtonFloat);
            this.groupBox1.Controls.Add(this.radioButtonRTK);
            this.groupBox1.Controls.Add(this.radioButtonDiff);
            this.groupBox1.Controls.Add(this.radioButtonSingle);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // radioButtonFloat
            // 
            resources.ApplyResources(this.radioButtonFloat, "radioButtonFloat");
            this.radioButtonFloat.Name = "radioButtonFloat";
            this.radioButtonFloat.UseVisualStyleBackColor = true;
            this.radioButtonFloat.CheckedChanged += new System.EventHandler(this.radioButtonLimit_CheckedChanged);
            // 
            // radioButtonRTK
            // 
            resources.ApplyResources(this.radioButtonRTK, "radioButtonRTK");
            this.radioButtonRTK.Checked = true;
            this.radioButtonRTK.Name = "radioButtonRTK";
            this.radioButtonRTK.TabStop = true;
            this.radioButtonRTK.UseVisualStyleBackColor = true;
            this.radioButtonRTK.CheckedChanged += new System.EventHandler(this.radioButtonLimit_CheckedChanged);
            // 
            // radioButtonDiff
            // 
            resources.ApplyResources(this.radioButtonDiff, "radioButtonDiff");
            this.radioButtonDiff.Name = "radioButtonDiff";
            this.radioButtonDiff.UseVisualStyleBackColor = true;
            this.radioButtonDiff.CheckedChanged += new System.EventHandler(this.radioButtonLimit_CheckedChanged);
            // 
            // radioButtonSingle
            // 
            resources.ApplyResources(this.radioButtonSingle, "radioButtonSingle");
            this.radioButtonSingle.Name = "radioButtonSingle";
            this.radioButtonSingle.UseVisualStyleBackColor = true;
            this.radioButtonSingle.CheckedChanged += new System.EventHandler(this.radioButtonLimit_CheckedChanged);
            // 
            // groupBox5
            // 
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Controls.Add(this.label9);
            this.groupBox5.Controls.Add(this.checkBoxAutoOnline);
            this.groupBox5.Controls.Add(this.label7);
            this.groupBox5.Controls.Add(this.nudGate);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // checkBoxAutoOnline
            // 
            resources.ApplyResources(this.checkBoxAutoOnline, "checkBoxAutoOnline");
            this.checkBoxAutoOnline.Name = "checkBoxAutoOnline";
            this.checkBoxAutoOnline.UseVisualStyleBackColor = true;
            this.checkBoxAutoOnline.CheckedChanged += new System.EventHandler(this.checkBoxAutoOnline_CheckedChanged);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // nudGate
            // 
            resources.ApplyResources(this.nudGate, "nudGate");
            this.nudGate.DecimalPlaces = 2;
            this.nudGate.Name = "nudGate";
            this.nudGate.ValueChanged += new System.EventHandler(this.nudGate_ValueChanged);
            // 
            // SurveyParamForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SurveyParamForm";
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTimeLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFileSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMarkNumber)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDelay)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDistSpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTimeSpace)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudGate)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioButtonDiff;
        private System.Windows.Forms.RadioButton radioButtonSingle;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton radioButtonManual;
        private System.Windows.Forms.RadioButton radioButtonDistSpace;
        private System.Windows.Forms.RadioButton radioButtonTimeSpace;
        private System.Windows.Forms.RadioButton radioButtonRTK;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numericUpDownDistSpace;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numericUpDownTimeSpace;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown numericUpDownDelay;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown numericUpDownFileSize;
        private System.Windows.Forms.CheckBox checkBoxAutoCatch;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.NumericUpDown numericUpDownMarkNumber;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton rdbtnRecordTime;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown numericUpDownTimeLength;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.CheckBox checkBoxAutoOnline;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown nudGate;
        private System.Windows.Forms.CheckBox chkReturnData;
        private System.Windows.Forms.RadioButton radioButtonFloat;
    }
}
