namespace DeviceConnect
{
    partial class SounderForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SounderForm));
            this.label_Fn = new System.Windows.Forms.Label();
            this.btnStop = new System.Windows.Forms.Button();
            this.btnOpen = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBox_DeviceType = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBox_Baudrate = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBox_PortName = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.textBox_NUM = new System.Windows.Forms.TextBox();
            this.cbHexOrder = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.p1 = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.btnTest = new System.Windows.Forms.Button();
            this.btnMore = new System.Windows.Forms.Button();
            this.richTextBox2 = new System.Windows.Forms.RichTextBox();
            this.cbioformat = new System.Windows.Forms.CheckBox();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.p1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_Fn
            // 
            resources.ApplyResources(this.label_Fn, "label_Fn");
            this.label_Fn.Name = "label_Fn";
            // 
            // btnStop
            // 
            resources.ApplyResources(this.btnStop, "btnStop");
            this.btnStop.Name = "btnStop";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.sp_Open_OFF_Click);
            // 
            // btnOpen
            // 
            resources.ApplyResources(this.btnOpen, "btnOpen");
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.sp_Open_button_ON_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // comboBox_DeviceType
            // 
            this.comboBox_DeviceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_DeviceType.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_DeviceType, "comboBox_DeviceType");
            this.comboBox_DeviceType.Name = "comboBox_DeviceType";
            this.comboBox_DeviceType.SelectedIndexChanged += new System.EventHandler(this.comboBox_DeviceType_SelectedIndexChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // comboBox_Baudrate
            // 
            this.comboBox_Baudrate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Baudrate.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_Baudrate, "comboBox_Baudrate");
            this.comboBox_Baudrate.Name = "comboBox_Baudrate";
            this.comboBox_Baudrate.SelectedIndexChanged += new System.EventHandler(this.comboBox_Baudrate_SelectedIndexChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // comboBox_PortName
            // 
            this.comboBox_PortName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_PortName.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_PortName, "comboBox_PortName");
            this.comboBox_PortName.Name = "comboBox_PortName";
            this.comboBox_PortName.SelectedIndexChanged += new System.EventHandler(this.comboBox_PortName_SelectedIndexChanged);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // textBox_NUM
            // 
            resources.ApplyResources(this.textBox_NUM, "textBox_NUM");
            this.textBox_NUM.Name = "textBox_NUM";
            // 
            // cbHexOrder
            // 
            resources.ApplyResources(this.cbHexOrder, "cbHexOrder");
            this.cbHexOrder.Checked = true;
            this.cbHexOrder.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbHexOrder.Name = "cbHexOrder";
            this.cbHexOrder.UseVisualStyleBackColor = true;
            this.cbHexOrder.CheckedChanged += new System.EventHandler(this.cbHexOrder_CheckedChanged);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // p1
            // 
            this.p1.Controls.Add(this.button1);
            this.p1.Controls.Add(this.btnTest);
            this.p1.Controls.Add(this.btnMore);
            this.p1.Controls.Add(this.richTextBox2);
            this.p1.Controls.Add(this.cbioformat);
            this.p1.Controls.Add(this.richTextBox1);
            this.p1.Controls.Add(this.label10);
            this.p1.Controls.Add(this.label6);
            this.p1.Controls.Add(this.label8);
            this.p1.Controls.Add(this.comboBox_PortName);
            this.p1.Controls.Add(this.label3);
            this.p1.Controls.Add(this.cbHexOrder);
            this.p1.Controls.Add(this.comboBox_Baudrate);
            this.p1.Controls.Add(this.textBox_NUM);
            this.p1.Controls.Add(this.label2);
            this.p1.Controls.Add(this.label7);
            this.p1.Controls.Add(this.comboBox_DeviceType);
            this.p1.Controls.Add(this.label_Fn);
            this.p1.Controls.Add(this.btnStop);
            this.p1.Controls.Add(this.label1);
            this.p1.Controls.Add(this.btnOpen);
            resources.ApplyResources(this.p1, "p1");
            this.p1.Name = "p1";
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnTest
            // 
            this.btnTest.Image = global::DeviceConnect.Properties.Resources.测试0;
            resources.ApplyResources(this.btnTest, "btnTest");
            this.btnTest.Name = "btnTest";
            this.toolTip1.SetToolTip(this.btnTest, resources.GetString("btnTest.ToolTip"));
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // btnMore
            // 
            resources.ApplyResources(this.btnMore, "btnMore");
            this.btnMore.Name = "btnMore";
            this.btnMore.UseVisualStyleBackColor = true;
            this.btnMore.Click += new System.EventHandler(this.button_EditDeviceParam_Click);
            // 
            // richTextBox2
            // 
            resources.ApplyResources(this.richTextBox2, "richTextBox2");
            this.richTextBox2.Name = "richTextBox2";
            this.richTextBox2.ReadOnly = true;
            // 
            // cbioformat
            // 
            resources.ApplyResources(this.cbioformat, "cbioformat");
            this.cbioformat.Name = "cbioformat";
            this.cbioformat.UseVisualStyleBackColor = true;
            this.cbioformat.CheckedChanged += new System.EventHandler(this.cbioformat_CheckedChanged);
            // 
            // richTextBox1
            // 
            resources.ApplyResources(this.richTextBox1, "richTextBox1");
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            // 
            // SounderForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.p1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SounderForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SounderForm_FormClosing);
            this.Load += new System.EventHandler(this.SounderForm_Load);
            this.p1.ResumeLayout(false);
            this.p1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
