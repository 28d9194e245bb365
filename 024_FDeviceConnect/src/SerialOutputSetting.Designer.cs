namespace FDeviceConnect
{
    partial class SerialOutputSetting
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SerialOutputSetting));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnData3 = new System.Windows.Forms.Button();
            this.btnData2 = new System.Windows.Forms.Button();
            this.btnData1 = new System.Windows.Forms.Button();
            this.cmbPortRate3 = new System.Windows.Forms.ComboBox();
            this.cmbPortRate2 = new System.Windows.Forms.ComboBox();
            this.cmbPortRate1 = new System.Windows.Forms.ComboBox();
            this.lblRate3 = new System.Windows.Forms.Label();
            this.lblRate2 = new System.Windows.Forms.Label();
            this.lblRate1 = new System.Windows.Forms.Label();
            this.cmbPortName3 = new System.Windows.Forms.ComboBox();
            this.cmbPortName2 = new System.Windows.Forms.ComboBox();
            this.cmbPortName1 = new System.Windows.Forms.ComboBox();
            this.cbxPort3 = new System.Windows.Forms.CheckBox();
            this.cbxPort2 = new System.Windows.Forms.CheckBox();
            this.cbxPort1 = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnData3);
            this.groupBox1.Controls.Add(this.btnData2);
            this.groupBox1.Controls.Add(this.btnData1);
            this.groupBox1.Controls.Add(this.cmbPortRate3);
            this.groupBox1.Controls.Add(this.cmbPortRate2);
            this.groupBox1.Controls.Add(this.cmbPortRate1);
            this.groupBox1.Controls.Add(this.lblRate3);
            this.groupBox1.Controls.Add(this.lblRate2);
            this.groupBox1.Controls.Add(this.lblRate1);
            this.groupBox1.Controls.Add(this.cmbPortName3);
            this.groupBox1.Controls.Add(this.cmbPortName2);
            this.groupBox1.Controls.Add(this.cmbPortName1);
            this.groupBox1.Controls.Add(this.cbxPort3);
            this.groupBox1.Controls.Add(this.cbxPort2);
            this.groupBox1.Controls.Add(this.cbxPort1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // btnData3
            // 
            resources.ApplyResources(this.btnData3, "btnData3");
            this.btnData3.Name = "btnData3";
            this.btnData3.UseVisualStyleBackColor = true;
            this.btnData3.Click += new System.EventHandler(this.SelectData_Click);
            // 
            // btnData2
            // 
            resources.ApplyResources(this.btnData2, "btnData2");
            this.btnData2.Name = "btnData2";
            this.btnData2.UseVisualStyleBackColor = true;
            this.btnData2.Click += new System.EventHandler(this.SelectData_Click);
            // 
            // btnData1
            // 
            resources.ApplyResources(this.btnData1, "btnData1");
            this.btnData1.Name = "btnData1";
            this.btnData1.UseVisualStyleBackColor = true;
            this.btnData1.Click += new System.EventHandler(this.SelectData_Click);
            // 
            // cmbPortRate3
            // 
            this.cmbPortRate3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPortRate3.FormattingEnabled = true;
            resources.ApplyResources(this.cmbPortRate3, "cmbPortRate3");
            this.cmbPortRate3.Name = "cmbPortRate3";
            this.cmbPortRate3.SelectedIndexChanged += new System.EventHandler(this.ComboxSelectIndexChanged_Click);
            // 
            // cmbPortRate2
            // 
            this.cmbPortRate2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPortRate2.FormattingEnabled = true;
            resources.ApplyResources(this.cmbPortRate2, "cmbPortRate2");
            this.cmbPortRate2.Name = "cmbPortRate2";
            this.cmbPortRate2.SelectedIndexChanged += new System.EventHandler(this.ComboxSelectIndexChanged_Click);
            // 
            // cmbPortRate1
            // 
            this.cmbPortRate1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPortRate1.FormattingEnabled = true;
            resources.ApplyResources(this.cmbPortRate1, "cmbPortRate1");
            this.cmbPortRate1.Name = "cmbPortRate1";
            this.cmbPortRate1.SelectedIndexChanged += new System.EventHandler(this.ComboxSelectIndexChanged_Click);
            // 
            // lblRate3
            // 
            resources.ApplyResources(this.lblRate3, "lblRate3");
            this.lblRate3.Name = "lblRate3";
            // 
            // lblRate2
            // 
            resources.ApplyResources(this.lblRate2, "lblRate2");
            this.lblRate2.Name = "lblRate2";
            // 
            // lblRate1
            // 
            resources.ApplyResources(this.lblRate1, "lblRate1");
            this.lblRate1.Name = "lblRate1";
            // 
            // cmbPortName3
            // 
            this.cmbPortName3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPortName3.FormattingEnabled = true;
            resources.ApplyResources(this.cmbPortName3, "cmbPortName3");
            this.cmbPortName3.Name = "cmbPortName3";
            this.cmbPortName3.SelectedIndexChanged += new System.EventHandler(this.ComboxSelectIndexChanged_Click);
            // 
            // cmbPortName2
            // 
            this.cmbPortName2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPortName2.FormattingEnabled = true;
            resources.ApplyResources(this.cmbPortName2, "cmbPortName2");
            this.cmbPortName2.Name = "cmbPortName2";
            this.cmbPortName2.SelectedIndexChanged += new System.EventHandler(this.ComboxSelectIndexChanged_Click);
            // 
            // cmbPortName1
            // 
            this.cmbPortName1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPortName1.FormattingEnabled = true;
            resources.ApplyResources(this.cmbPortName1, "cmbPortName1");
            this.cmbPortName1.Name = "cmbPortName1";
            this.cmbPortName1.SelectedIndexChanged += new System.EventHandler(this.ComboxSelectIndexChanged_Click);
            // 
            // cbxPort3
            // 
            resources.ApplyResources(this.cbxPort3, "cbxPort3");
            this.cbxPort3.Name = "cbxPort3";
            this.cbxPort3.UseVisualStyleBackColor = true;
            this.cbxPort3.Click += new System.EventHandler(this.CheckBoxPort_Click);
            // 
            // cbxPort2
            // 
            resources.ApplyResources(this.cbxPort2, "cbxPort2");
            this.cbxPort2.Name = "cbxPort2";
            this.cbxPort2.UseVisualStyleBackColor = true;
            this.cbxPort2.Click += new System.EventHandler(this.CheckBoxPort_Click);
            // 
            // cbxPort1
            // 
            resources.ApplyResources(this.cbxPort1, "cbxPort1");
            this.cbxPort1.Name = "cbxPort1";
            this.cbxPort1.UseVisualStyleBackColor = true;
            this.cbxPort1.Click += new System.EventHandler(this.CheckBoxPort_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // SerialOutputSetting
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SerialOutputSetting";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.SerialOutputSetting_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.ComboBox cmbPortName3;
        private System.Windows.Forms.ComboBox cmbPortName2;
        private System.Windows.Forms.ComboBox cmbPortName1;
        private System.Windows.Forms.CheckBox cbxPort3;
        private System.Windows.Forms.CheckBox cbxPort2;
        private System.Windows.Forms.CheckBox cbxPort1;
        private System.Windows.Forms.Button btnData3;
        private System.Windows.Forms.Button btnData2;
        private System.Windows.Forms.Button btnData1;
        private System.Windows.Forms.ComboBox cmbPortRate3;
        private System.Windows.Forms.ComboBox cmbPortRate2;
        private System.Windows.Forms.ComboBox cmbPortRate1;
        private System.Windows.Forms.Label lblRate3;
        private System.Windows.Forms.Label lblRate2;
        private System.Windows.Forms.Label lblRate1;
    }
}
