namespace Survey.Controls
{
    partial class MapSettingForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MapSettingForm));
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.ShallowContour = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.SafeDepthNumUD = new System.Windows.Forms.NumericUpDown();
            this.DeepContour = new System.Windows.Forms.NumericUpDown();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.ChartDisplay = new System.Windows.Forms.CheckedListBox();
            this.InverseSelect = new System.Windows.Forms.LinkLabel();
            this.SelectNone = new System.Windows.Forms.LinkLabel();
            this.SelectAll = new System.Windows.Forms.LinkLabel();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBoxColor = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBoxStyle = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.comboBoxColorMode = new System.Windows.Forms.ComboBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label7 = new System.Windows.Forms.Label();
            this.comboBoxStandard = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.ShallowContour)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SafeDepthNumUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DeepContour)).BeginInit();
            this.groupBox10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Font = null;
            this.label3.Name = "label3";
            // 
            // ShallowContour
            // 
            this.ShallowContour.AccessibleDescription = null;
            this.ShallowContour.AccessibleName = null;
            resources.ApplyResources(this.ShallowContour, "ShallowContour");
            this.ShallowContour.DecimalPlaces = 1;
            this.ShallowContour.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.ShallowContour.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.ShallowContour.Name = "ShallowContour";
            this.ShallowContour.Value = new decimal(new int[] { 2, 0, 0, 0 });
            this.ShallowContour.ValueChanged += new System.EventHandler(this.ShallowContour_ValueChanged);
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Font = null;
            this.label2.Name = "label2";
            // 
            // SafeDepthNumUD
            // 
            this.SafeDepthNumUD.AccessibleDescription = null;
            this.SafeDepthNumUD.AccessibleName = null;
            resources.ApplyResources(this.SafeDepthNumUD, "SafeDepthNumUD");
            this.SafeDepthNumUD.DecimalPlaces = 1;
            this.SafeDepthNumUD.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.SafeDepthNumUD.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.SafeDepthNumUD.Name = "SafeDepthNumUD";
            this.SafeDepthNumUD.Value = new decimal(new int[] { 30, 0, 0, 0 });
            this.SafeDepthNumUD.ValueChanged += new System.EventHandler(this.SafeDepthNumUD_ValueChanged);
            // 
            // DeepContour
            // 
            this.DeepContour.AccessibleDescription = null;
            this.DeepContour.AccessibleName = null;
            resources.ApplyResources(this.DeepContour, "DeepContour");
            this.DeepContour.DecimalPlaces = 1;
            this.DeepContour.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.DeepContour.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.DeepContour.Name = "DeepContour";
            this.DeepContour.Value = new decimal(new int[] { 30, 0, 0, 0 });
            this.DeepContour.ValueChanged += new System.EventHandler(this.DeepContour_ValueChanged);
            // 
            // groupBox10
            // 
            this.groupBox10.AccessibleDescription = null;
            this.groupBox10.AccessibleName = null;
            resources.ApplyResources(this.groupBox10, "groupBox10");
            this.groupBox10.BackgroundImage = null;
            this.groupBox10.Controls.Add(this.ChartDisplay);
            this.groupBox10.Controls.Add(this.InverseSelect);
            this.groupBox10.Controls.Add(this.SelectNone);
            this.groupBox10.Controls.Add(this.SelectAll);
            this.groupBox10.Font = null;
            this.groupBox10.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.TabStop = false;
            this.groupBox10.Tag = "";
            // 
            // ChartDisplay
            // 
            this.ChartDisplay.AccessibleDescription = null;
            this.ChartDisplay.AccessibleName = null;
            resources.ApplyResources(this.ChartDisplay, "ChartDisplay");
            this.ChartDisplay.BackgroundImage = null;
            this.ChartDisplay.CheckOnClick = true;
            this.ChartDisplay.FormattingEnabled = true;
            this.ChartDisplay.MultiColumn = true;
            this.ChartDisplay.Name = "ChartDisplay";
            this.ChartDisplay.SelectedIndexChanged += new System.EventHandler(this.ChartDisplay_SelectedIndexChanged);
            // 
            // InverseSelect
            // 
            this.InverseSelect.AccessibleDescription = null;
            this.InverseSelect.AccessibleName = null;
            this.InverseSelect.ActiveLinkColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.InverseSelect, "InverseSelect");
            this.InverseSelect.DisabledLinkColor = System.Drawing.SystemColors.GrayText;
            this.InverseSelect.ForeColor = System.Drawing.SystemColors.ControlText;
            this.InverseSelect.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.InverseSelect.LinkColor = System.Drawing.Color.Blue;
            this.InverseSelect.Name = "InverseSelect";
            this.InverseSelect.TabStop = true;
            this.InverseSelect.UseCompatibleTextRendering = true;
            this.InverseSelect.VisitedLinkColor = System.Drawing.SystemColors.HotTrack;
            this.InverseSelect.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.InverseSelect_LinkClicked);
            // 
            // SelectNone
            // 
            this.SelectNone.AccessibleDescription = null;
            this.SelectNone.AccessibleName = null;
            this.SelectNone.ActiveLinkColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.SelectNone, "SelectNone");
            this.SelectNone.DisabledLinkColor = System.Drawing.SystemColors.GrayText;
            this.SelectNone.ForeColor = System.Drawing.SystemColors.ControlText;
            this.SelectNone.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.SelectNone.LinkColor = System.Drawing.Color.Blue;
            this.SelectNone.Name = "SelectNone";
            this.SelectNone.TabStop = true;
            this.SelectNone.UseCompatibleTextRendering = true;
            this.SelectNone.VisitedLinkColor = System.Drawing.SystemColors.HotTrack;
            this.SelectNone.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.SelectNone_LinkClicked);
            // 
            // SelectAll
            // 
            this.SelectAll.AccessibleDescription = null;
            this.SelectAll.AccessibleName = null;
            this.SelectAll.ActiveLinkColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.SelectAll, "SelectAll");
            this.SelectAll.DisabledLinkColor = System.Drawing.SystemColors.GrayText;
            this.SelectAll.ForeColor = System.Drawing.SystemColors.ControlText;
            this.SelectAll.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.SelectAll.LinkColor = System.Drawing.Color.Blue;
            this.SelectAll.Name = "SelectAll";
            this.SelectAll.TabStop = true;
            this.SelectAll.UseCompatibleTextRendering = true;
            this.SelectAll.VisitedLinkColor = System.Drawing.SystemColors.HotTrack;
            this.SelectAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.SelectAll_LinkClicked);
            // 
            // label4
            // 
            this.label4.AccessibleDescription = null;
            this.label4.AccessibleName = null;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Font = null;
            this.label4.Name = "label4";
            // 
            // comboBoxColor
            // 
            this.comboBoxColor.AccessibleDescription = null;
            this.comboBoxColor.AccessibleName = null;
            resources.ApplyResources(this.comboBoxColor, "comboBoxColor");
            this.comboBoxColor.BackgroundImage = null;
            this.comboBoxColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxColor.Font = null;
            this.comboBoxColor.FormattingEnabled = true;
            this.comboBoxColor.Items.AddRange(new object[] {
            resources.GetString("comboBoxColor.Items"),
            resources.GetString("comboBoxColor.Items1")});
            this.comboBoxColor.Name = "comboBoxColor";
            this.comboBoxColor.SelectedIndexChanged += new System.EventHandler(this.comboBoxColor_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AccessibleDescription = null;
            this.label5.AccessibleName = null;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Font = null;
            this.label5.Name = "label5";
            // 
            // comboBoxStyle
            // 
            this.comboBoxStyle.AccessibleDescription = null;
            this.comboBoxStyle.AccessibleName = null;
            resources.ApplyResources(this.comboBoxStyle, "comboBoxStyle");
            this.comboBoxStyle.BackgroundImage = null;
            this.comboBoxStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStyle.Font = null;
            this.comboBoxStyle.FormattingEnabled = true;
            this.comboBoxStyle.Items.AddRange(new object[] {
            resources.GetString("comboBoxStyle.Items"),
            resources.GetString("comboBoxStyle.Items1")});
            this.comboBoxStyle.Name = "comboBoxStyle";
            this.comboBoxStyle.SelectedIndexChanged += new System.EventHandler(this.comboBoxStyle_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AccessibleDescription = null;
            this.label6.AccessibleName = null;
            resources.ApplyResources(this.label6, "label6");
            this.label6.Font = null;
            this.label6.Name = "label6";
            // 
            // comboBoxColorMode
            // 
            this.comboBoxColorMode.AccessibleDescription = null;
            this.comboBoxColorMode.AccessibleName = null;
            resources.ApplyResources(this.comboBoxColorMode, "comboBoxColorMode");
            this.comboBoxColorMode.BackgroundImage = null;
            this.comboBoxColorMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxColorMode.Font = null;
            this.comboBoxColorMode.FormattingEnabled = true;
            this.comboBoxColorMode.Items.AddRange(new object[] {
            resources.GetString("comboBoxColorMode.Items"),
            resources.GetString("comboBoxColorMode.Items1"),
            resources.GetString("comboBoxColorMode.Items2"),
            resources.GetString("comboBoxColorMode.Items3"),
            resources.GetString("comboBoxColorMode.Items4")});
            this.comboBoxColorMode.Name = "comboBoxColorMode";
            this.comboBoxColorMode.SelectedIndexChanged += new System.EventHandler(this.comboBoxColorMode_SelectedIndexChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.AccessibleDescription = null;
            this.pictureBox1.AccessibleName = null;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.BackgroundImage = null;
            this.pictureBox1.Font = null;
            this.pictureBox1.Image = Survey.Properties.Resources.border2;
            this.pictureBox1.ImageLocation = null;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // label7
            // 
            this.label7.AccessibleDescription = null;
            this.label7.AccessibleName = null;
            resources.ApplyResources(this.label7, "label7");
            this.label7.Font = null;
            this.label7.Name = "label7";
            // 
            // comboBoxStandard
            // 
            this.comboBoxStandard.AccessibleDescription = null;
            this.comboBoxStandard.AccessibleName = null;
            resources.ApplyResources(this.comboBoxStandard, "comboBoxStandard");
            this.comboBoxStandard.BackgroundImage = null;
            this.comboBoxStandard.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStandard.Font = null;
            this.comboBoxStandard.FormattingEnabled = true;
            this.comboBoxStandard.Items.AddRange(new object[] {
            resources.GetString("comboBoxStandard.Items"),
            resources.GetString("comboBoxStandard.Items1"),
            resources.GetString("comboBoxStandard.Items2")});
            this.comboBoxStandard.Name = "comboBoxStandard";
            this.comboBoxStandard.SelectedIndexChanged += new System.EventHandler(this.comboBoxStandard_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.AccessibleDescription = null;
            this.groupBox1.AccessibleName = null;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackgroundImage = null;
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.DeepContour);
            this.groupBox1.Controls.Add(this.SafeDepthNumUD);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.ShallowContour);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Font = null;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.AccessibleDescription = null;
            this.panel1.AccessibleName = null;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackgroundImage = null;
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.comboBoxStandard);
            this.panel1.Controls.Add(this.groupBox10);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.comboBoxColor);
            this.panel1.Controls.Add(this.comboBoxColorMode);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.comboBoxStyle);
            this.panel1.Font = null;
            this.panel1.Name = "panel1";
            // 
            // MapSettingForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = null;
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = null;
            this.Name = "MapSettingForm";
            ((System.ComponentModel.ISupportInitialize)(this.ShallowContour)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SafeDepthNumUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DeepContour)).EndInit();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown ShallowContour;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.CheckedListBox ChartDisplay;
        private System.Windows.Forms.LinkLabel SelectAll;
        private System.Windows.Forms.LinkLabel SelectNone;
        private System.Windows.Forms.LinkLabel InverseSelect;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown DeepContour;
        private System.Windows.Forms.NumericUpDown SafeDepthNumUD;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox comboBoxColor;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox comboBoxStyle;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox comboBoxColorMode;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox comboBoxStandard;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel panel1;
    }
}
