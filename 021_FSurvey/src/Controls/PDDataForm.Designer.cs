namespace FSurvey.Controls
{
    partial class PDDataForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PDDataForm));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPD3 = new System.Windows.Forms.TabPage();
            this.lblPD3Text = new System.Windows.Forms.Label();
            this.txtPD3DepthAvg = new System.Windows.Forms.TextBox();
            this.txtPD3Depth4 = new System.Windows.Forms.TextBox();
            this.txtPD3Depth3 = new System.Windows.Forms.TextBox();
            this.txtPD3WtmVelUp = new System.Windows.Forms.TextBox();
            this.txtPD3BtmVelUp = new System.Windows.Forms.TextBox();
            this.txtPD3Depth2 = new System.Windows.Forms.TextBox();
            this.txtPD3WtmVelEast = new System.Windows.Forms.TextBox();
            this.txtPD3BtmVelEast = new System.Windows.Forms.TextBox();
            this.txtPD3Roll = new System.Windows.Forms.TextBox();
            this.txtPD10DepthStdDev = new System.Windows.Forms.TextBox();
            this.txtPD10Depth = new System.Windows.Forms.TextBox();
            this.txtPD3Temperature = new System.Windows.Forms.TextBox();
            this.txtPD3Pitch = new System.Windows.Forms.TextBox();
            this.txtPD3Heading = new System.Windows.Forms.TextBox();
            this.txtPD3Time = new System.Windows.Forms.TextBox();
            this.txtPD3Depth1 = new System.Windows.Forms.TextBox();
            this.txtPD3WtmVelNorth = new System.Windows.Forms.TextBox();
            this.txtPD3BtmVelNorth = new System.Windows.Forms.TextBox();
            this.lblPD10DepthUnit = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblPD3BeamDeepUnit = new System.Windows.Forms.Label();
            this.lblPD3WtmSpeedUnit = new System.Windows.Forms.Label();
            this.lblPD3BtmSpeedUnit = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtPD3ID = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPD4 = new System.Windows.Forms.TabPage();
            this.lblPD4Text = new System.Windows.Forms.Label();
            this.txtPD4Depth4 = new System.Windows.Forms.TextBox();
            this.txtPD4Depth3 = new System.Windows.Forms.TextBox();
            this.txtPD5DMGWtmVelUp = new System.Windows.Forms.TextBox();
            this.txtPD4WtmVelUp = new System.Windows.Forms.TextBox();
            this.txtPD5DMGEVelWtm = new System.Windows.Forms.TextBox();
            this.txtPD4EVelWtm = new System.Windows.Forms.TextBox();
            this.txtPD5DMGEVelBtm = new System.Windows.Forms.TextBox();
            this.txtPD4EVelBtm = new System.Windows.Forms.TextBox();
            this.txtPD5DMGBtmVelUp = new System.Windows.Forms.TextBox();
            this.txtPD4BtmVelUp = new System.Windows.Forms.TextBox();
            this.txtPD4RefLayEnd = new System.Windows.Forms.TextBox();
            this.txtPD4Depth2 = new System.Windows.Forms.TextBox();
            this.txtPD5DMGWtmVelEast = new System.Windows.Forms.TextBox();
            this.txtPD4WtmVelEast = new System.Windows.Forms.TextBox();
            this.txtPD5DMGBtmVelEast = new System.Windows.Forms.TextBox();
            this.txtPD4BtmVelEast = new System.Windows.Forms.TextBox();
            this.txtPD5Roll = new System.Windows.Forms.TextBox();
            this.txtPD5Depth = new System.Windows.Forms.TextBox();
            this.txtPD5Salinity = new System.Windows.Forms.TextBox();
            this.txtPD4SpeedOfSound = new System.Windows.Forms.TextBox();
            this.txtPD4Temperature = new System.Windows.Forms.TextBox();
            this.txtPD5Pitch = new System.Windows.Forms.TextBox();
            this.txtPD5Heading = new System.Windows.Forms.TextBox();
            this.txtPD4Time = new System.Windows.Forms.TextBox();
            this.txtPD4RefLayStart = new System.Windows.Forms.TextBox();
            this.txtPD4Depth1 = new System.Windows.Forms.TextBox();
            this.txtPD5DMGWtmVelNorth = new System.Windows.Forms.TextBox();
            this.txtPD4WtmVelNorth = new System.Windows.Forms.TextBox();
            this.lblPD5DepthUnit = new System.Windows.Forms.Label();
            this.txtPD5DMGBtmVelNorth = new System.Windows.Forms.TextBox();
            this.txtPD4BtmVelNorth = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.lblPD4SoundSpeedUnit = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.lblPD4RefLayUnit = new System.Windows.Forms.Label();
            this.lblPD4BeamDeepUnit = new System.Windows.Forms.Label();
            this.lblPD5DMGWtmUnit = new System.Windows.Forms.Label();
            this.lblPD4WtmSpeedUnit = new System.Windows.Forms.Label();
            this.lblPD5DMGBtmUnit = new System.Windows.Forms.Label();
            this.lblPD4BtmSpeedUnit = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.txtPD4Bytes = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtPD4ID = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.tabPD22 = new System.Windows.Forms.TabPage();
            this.txtPD22PressDepth = new System.Windows.Forms.TextBox();
            this.txtPD22Salinity = new System.Windows.Forms.TextBox();
            this.txtPD22SpeedOfSound = new System.Windows.Forms.TextBox();
            this.txtPD22Temperature = new System.Windows.Forms.TextBox();
            this.lblPD22DepthUnit = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.lblPD22SoundSpeedUnit = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.label50 = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.txtPD22BeamEVel = new System.Windows.Forms.TextBox();
            this.txtPD22EarthEVel = new System.Windows.Forms.TextBox();
            this.txtPD22Depth3 = new System.Windows.Forms.TextBox();
            this.txtPD22EarthVelUp = new System.Windows.Forms.TextBox();
            this.txtPD22BeamVelUp = new System.Windows.Forms.TextBox();
            this.txtPD22Depth2 = new System.Windows.Forms.TextBox();
            this.txtPD22EarthVelEast = new System.Windows.Forms.TextBox();
            this.txtPD22BeamVelEast = new System.Windows.Forms.TextBox();
            this.txtPD22Depth4 = new System.Windows.Forms.TextBox();
            this.txtPD22EarthDir = new System.Windows.Forms.TextBox();
            this.txtPD22EarthVel = new System.Windows.Forms.TextBox();
            this.txtPD22Roll = new System.Windows.Forms.TextBox();
            this.txtPD22Pitch = new System.Windows.Forms.TextBox();
            this.txtPD22Heading = new System.Windows.Forms.TextBox();
            this.txtPD22Time = new System.Windows.Forms.TextBox();
            this.txtPD22Depth1 = new System.Windows.Forms.TextBox();
            this.txtPD22EarthVelNorth = new System.Windows.Forms.TextBox();
            this.txtPD22BeamVelNorth = new System.Windows.Forms.TextBox();
            this.label43 = new System.Windows.Forms.Label();
            this.lblPD22SpeedUnit = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.lblPD22BeamDeepUnit = new System.Windows.Forms.Label();
            this.lblPD22EarthSpeedUnit = new System.Windows.Forms.Label();
            this.lblPD22BeamSpeedUnit = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.txtPD22EnsCount = new System.Windows.Forms.TextBox();
            this.txtPD22ID = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.tabPD6 = new System.Windows.Forms.TabPage();
            this.rtPDData = new System.Windows.Forms.RichTextBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsnOpenFile = new System.Windows.Forms.ToolStripLabel();
            this.tabControl1.SuspendLayout();
            this.tabPD3.SuspendLayout();
            this.tabPD4.SuspendLayout();
            this.tabPD22.SuspendLayout();
            this.tabPD6.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tabPD3);
            this.tabControl1.Controls.Add(this.tabPD4);
            this.tabControl1.Controls.Add(this.tabPD22);
            this.tabControl1.Controls.Add(this.tabPD6);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPD3
            // 
            resources.ApplyResources(this.tabPD3, "tabPD3");
            this.tabPD3.Controls.Add(this.lblPD3Text);
            this.tabPD3.Controls.Add(this.txtPD3DepthAvg);
            this.tabPD3.Controls.Add(this.txtPD3Depth4);
            this.tabPD3.Controls.Add(this.txtPD3Depth3);
            this.tabPD3.Controls.Add(this.txtPD3WtmVelUp);
            this.tabPD3.Controls.Add(this.txtPD3BtmVelUp);
            this.tabPD3.Controls.Add(this.txtPD3Depth2);
            this.tabPD3.Controls.Add(this.txtPD3WtmVelEast);
            this.tabPD3.Controls.Add(this.txtPD3BtmVelEast);
            this.tabPD3.Controls.Add(this.txtPD3Roll);
            this.tabPD3.Controls.Add(this.txtPD10DepthStdDev);
            this.tabPD3.Controls.Add(this.txtPD10Depth);
            this.tabPD3.Controls.Add(this.txtPD3Temperature);
            this.tabPD3.Controls.Add(this.txtPD3Pitch);
            this.tabPD3.Controls.Add(this.txtPD3Heading);
            this.tabPD3.Controls.Add(this.txtPD3Time);
            this.tabPD3.Controls.Add(this.txtPD3Depth1);
            this.tabPD3.Controls.Add(this.txtPD3WtmVelNorth);
            this.tabPD3.Controls.Add(this.txtPD3BtmVelNorth);
            this.tabPD3.Controls.Add(this.lblPD10DepthUnit);
            this.tabPD3.Controls.Add(this.label5);
            this.tabPD3.Controls.Add(this.label3);
            this.tabPD3.Controls.Add(this.lblPD3BeamDeepUnit);
            this.tabPD3.Controls.Add(this.lblPD3WtmSpeedUnit);
            this.tabPD3.Controls.Add(this.lblPD3BtmSpeedUnit);
            this.tabPD3.Controls.Add(this.label6);
            this.tabPD3.Controls.Add(this.label4);
            this.tabPD3.Controls.Add(this.label2);
            this.tabPD3.Controls.Add(this.txtPD3ID);
            this.tabPD3.Controls.Add(this.label24);
            this.tabPD3.Controls.Add(this.label10);
            this.tabPD3.Controls.Add(this.label9);
            this.tabPD3.Controls.Add(this.label8);
            this.tabPD3.Controls.Add(this.label1);
            this.tabPD3.Name = "tabPD3";
            this.tabPD3.UseVisualStyleBackColor = true;
            // 
            // lblPD3Text
            // 
            resources.ApplyResources(this.lblPD3Text, "lblPD3Text");
            this.lblPD3Text.Name = "lblPD3Text";
            // 
            // txtPD3DepthAvg
            // 
            resources.ApplyResources(this.txtPD3DepthAvg, "txtPD3DepthAvg");
            this.txtPD3DepthAvg.Name = "txtPD3DepthAvg";
            // 
            // txtPD3Depth4
            // 
            resources.ApplyResources(this.txtPD3Depth4, "txtPD3Depth4");
            this.txtPD3Depth4.Name = "txtPD3Depth4";
            // 
            // txtPD3Depth3
            // 
            resources.ApplyResources(this.txtPD3Depth3, "txtPD3Depth3");
            this.txtPD3Depth3.Name = "txtPD3Depth3";
            // 
            // txtPD3WtmVelUp
            // 
            resources.ApplyResources(this.txtPD3WtmVelUp, "txtPD3WtmVelUp");
            this.txtPD3WtmVelUp.Name = "txtPD3WtmVelUp";
            // 
            // txtPD3BtmVelUp
            // 
            resources.ApplyResources(this.txtPD3BtmVelUp, "txtPD3BtmVelUp");
            this.txtPD3BtmVelUp.Name = "txtPD3BtmVelUp";
            // 
            // txtPD3Depth2
            // 
            resources.ApplyResources(this.txtPD3Depth2, "txtPD3Depth2");
            this.txtPD3Depth2.Name = "txtPD3Depth2";
            // 
            // txtPD3WtmVelEast
            // 
            resources.ApplyResources(this.txtPD3WtmVelEast, "txtPD3WtmVelEast");
            this.txtPD3WtmVelEast.Name = "txtPD3WtmVelEast";
            // 
            // txtPD3BtmVelEast
            // 
            resources.ApplyResources(this.txtPD3BtmVelEast, "txtPD3BtmVelEast");
            this.txtPD3BtmVelEast.Name = "txtPD3BtmVelEast";
            // 
            // txtPD3Roll
            // 
            resources.ApplyResources(this.txtPD3Roll, "txtPD3Roll");
            this.txtPD3Roll.Name = "txtPD3Roll";
            // 
            // txtPD10DepthStdDev
            // 
            resources.ApplyResources(this.txtPD10DepthStdDev, "txtPD10DepthStdDev");
            this.txtPD10DepthStdDev.Name = "txtPD10DepthStdDev";
            // 
            // txtPD10Depth
            // 
            resources.ApplyResources(this.txtPD10Depth, "txtPD10Depth");
            this.txtPD10Depth.Name = "txtPD10Depth";
            // 
            // txtPD3Temperature
            // 
            resources.ApplyResources(this.txtPD3Temperature, "txtPD3Temperature");
            this.txtPD3Temperature.Name = "txtPD3Temperature";
            // 
            // txtPD3Pitch
            // 
            resources.ApplyResources(this.txtPD3Pitch, "txtPD3Pitch");
            this.txtPD3Pitch.Name = "txtPD3Pitch";
            // 
            // txtPD3Heading
            // 
            resources.ApplyResources(this.txtPD3Heading, "txtPD3Heading");
            this.txtPD3Heading.Name = "txtPD3Heading";
            // 
            // txtPD3Time
            // 
            resources.ApplyResources(this.txtPD3Time, "txtPD3Time");
            this.txtPD3Time.Name = "txtPD3Time";
            // 
            // txtPD3Depth1
            // 
            resources.ApplyResources(this.txtPD3Depth1, "txtPD3Depth1");
            this.txtPD3Depth1.Name = "txtPD3Depth1";
            // 
            // txtPD3WtmVelNorth
            // 
            resources.ApplyResources(this.txtPD3WtmVelNorth, "txtPD3WtmVelNorth");
            this.txtPD3WtmVelNorth.Name = "txtPD3WtmVelNorth";
            // 
            // txtPD3BtmVelNorth
            // 
            resources.ApplyResources(this.txtPD3BtmVelNorth, "txtPD3BtmVelNorth");
            this.txtPD3BtmVelNorth.Name = "txtPD3BtmVelNorth";
            // 
            // lblPD10DepthUnit
            // 
            resources.ApplyResources(this.lblPD10DepthUnit, "lblPD10DepthUnit");
            this.lblPD10DepthUnit.Name = "lblPD10DepthUnit";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // lblPD3BeamDeepUnit
            // 
            resources.ApplyResources(this.lblPD3BeamDeepUnit, "lblPD3BeamDeepUnit");
            this.lblPD3BeamDeepUnit.Name = "lblPD3BeamDeepUnit";
            // 
            // lblPD3WtmSpeedUnit
            // 
            resources.ApplyResources(this.lblPD3WtmSpeedUnit, "lblPD3WtmSpeedUnit");
            this.lblPD3WtmSpeedUnit.Name = "lblPD3WtmSpeedUnit";
            // 
            // lblPD3BtmSpeedUnit
            // 
            resources.ApplyResources(this.lblPD3BtmSpeedUnit, "lblPD3BtmSpeedUnit");
            this.lblPD3BtmSpeedUnit.Name = "lblPD3BtmSpeedUnit";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txtPD3ID
            // 
            resources.ApplyResources(this.txtPD3ID, "txtPD3ID");
            this.txtPD3ID.Name = "txtPD3ID";
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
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
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tabPD4
            // 
            resources.ApplyResources(this.tabPD4, "tabPD4");
            this.tabPD4.Controls.Add(this.lblPD4Text);
            this.tabPD4.Controls.Add(this.txtPD4Depth4);
            this.tabPD4.Controls.Add(this.txtPD4Depth3);
            this.tabPD4.Controls.Add(this.txtPD5DMGWtmVelUp);
            this.tabPD4.Controls.Add(this.txtPD4WtmVelUp);
            this.tabPD4.Controls.Add(this.txtPD5DMGEVelWtm);
            this.tabPD4.Controls.Add(this.txtPD4EVelWtm);
            this.tabPD4.Controls.Add(this.txtPD5DMGEVelBtm);
            this.tabPD4.Controls.Add(this.txtPD4EVelBtm);
            this.tabPD4.Controls.Add(this.txtPD5DMGBtmVelUp);
            this.tabPD4.Controls.Add(this.txtPD4BtmVelUp);
            this.tabPD4.Controls.Add(this.txtPD4RefLayEnd);
            this.tabPD4.Controls.Add(this.txtPD4Depth2);
            this.tabPD4.Controls.Add(this.txtPD5DMGWtmVelEast);
            this.tabPD4.Controls.Add(this.txtPD4WtmVelEast);
            this.tabPD4.Controls.Add(this.txtPD5DMGBtmVelEast);
            this.tabPD4.Controls.Add(this.txtPD4BtmVelEast);
            this.tabPD4.Controls.Add(this.txtPD5Roll);
            this.tabPD4.Controls.Add(this.txtPD5Depth);
            this.tabPD4.Controls.Add(this.txtPD5Salinity);
            this.tabPD4.Controls.Add(this.txtPD4SpeedOfSound);
            this.tabPD4.Controls.Add(this.txtPD4Temperature);
            this.tabPD4.Controls.Add(this.txtPD5Pitch);
            this.tabPD4.Controls.Add(this.txtPD5Heading);
            this.tabPD4.Controls.Add(this.txtPD4Time);
            this.tabPD4.Controls.Add(this.txtPD4RefLayStart);
            this.tabPD4.Controls.Add(this.txtPD4Depth1);
            this.tabPD4.Controls.Add(this.txtPD5DMGWtmVelNorth);
            this.tabPD4.Controls.Add(this.txtPD4WtmVelNorth);
            this.tabPD4.Controls.Add(this.lblPD5DepthUnit);
            this.tabPD4.Controls.Add(this.txtPD5DMGBtmVelNorth);
            this.tabPD4.Controls.Add(this.txtPD4BtmVelNorth);
            this.tabPD4.Controls.Add(this.label14);
            this.tabPD4.Controls.Add(this.lblPD4SoundSpeedUnit);
            this.tabPD4.Controls.Add(this.label7);
            this.tabPD4.Controls.Add(this.label11);
            this.tabPD4.Controls.Add(this.lblPD4RefLayUnit);
            this.tabPD4.Controls.Add(this.lblPD4BeamDeepUnit);
            this.tabPD4.Controls.Add(this.lblPD5DMGWtmUnit);
            this.tabPD4.Controls.Add(this.lblPD4WtmSpeedUnit);
            this.tabPD4.Controls.Add(this.lblPD5DMGBtmUnit);
            this.tabPD4.Controls.Add(this.lblPD4BtmSpeedUnit);
            this.tabPD4.Controls.Add(this.label23);
            this.tabPD4.Controls.Add(this.label15);
            this.tabPD4.Controls.Add(this.label27);
            this.tabPD4.Controls.Add(this.label16);
            this.tabPD4.Controls.Add(this.label26);
            this.tabPD4.Controls.Add(this.label17);
            this.tabPD4.Controls.Add(this.txtPD4Bytes);
            this.tabPD4.Controls.Add(this.label13);
            this.tabPD4.Controls.Add(this.txtPD4ID);
            this.tabPD4.Controls.Add(this.label12);
            this.tabPD4.Controls.Add(this.label25);
            this.tabPD4.Controls.Add(this.label18);
            this.tabPD4.Controls.Add(this.label19);
            this.tabPD4.Controls.Add(this.label20);
            this.tabPD4.Controls.Add(this.label22);
            this.tabPD4.Controls.Add(this.label21);
            this.tabPD4.Name = "tabPD4";
            this.tabPD4.UseVisualStyleBackColor = true;
            // 
            // lblPD4Text
            // 
            resources.ApplyResources(this.lblPD4Text, "lblPD4Text");
            this.lblPD4Text.Name = "lblPD4Text";
            // 
            // txtPD4Depth4
            // 
            resources.ApplyResources(this.txtPD4Depth4, "txtPD4Depth4");
            this.txtPD4Depth4.Name = "txtPD4Depth4";
            // 
            // txtPD4Depth3
            // 
            resources.ApplyResources(this.txtPD4Depth3, "txtPD4Depth3");
            this.txtPD4Depth3.Name = "txtPD4Depth3";
            // 
            // txtPD5DMGWtmVelUp
            // 
            resources.ApplyResources(this.txtPD5DMGWtmVelUp, "txtPD5DMGWtmVelUp");
            this.txtPD5DMGWtmVelUp.Name = "txtPD5DMGWtmVelUp";
            // 
            // txtPD4WtmVelUp
            // 
            resources.ApplyResources(this.txtPD4WtmVelUp, "txtPD4WtmVelUp");
            this.txtPD4WtmVelUp.Name = "txtPD4WtmVelUp";
            // 
            // txtPD5DMGEVelWtm
            // 
            resources.ApplyResources(this.txtPD5DMGEVelWtm, "txtPD5DMGEVelWtm");
            this.txtPD5DMGEVelWtm.Name = "txtPD5DMGEVelWtm";
            // 
            // txtPD4EVelWtm
            // 
            resources.ApplyResources(this.txtPD4EVelWtm, "txtPD4EVelWtm");
            this.txtPD4EVelWtm.Name = "txtPD4EVelWtm";
            // 
            // txtPD5DMGEVelBtm
            // 
            resources.ApplyResources(this.txtPD5DMGEVelBtm, "txtPD5DMGEVelBtm");
            this.txtPD5DMGEVelBtm.Name = "txtPD5DMGEVelBtm";
            // 
            // txtPD4EVelBtm
            // 
            resources.ApplyResources(this.txtPD4EVelBtm, "txtPD4EVelBtm");
            this.txtPD4EVelBtm.Name = "txtPD4EVelBtm";
            // 
            // txtPD5DMGBtmVelUp
            // 
            resources.ApplyResources(this.txtPD5DMGBtmVelUp, "txtPD5DMGBtmVelUp");
            this.txtPD5DMGBtmVelUp.Name = "txtPD5DMGBtmVelUp";
            // 
            // txtPD4BtmVelUp
            // 
            resources.ApplyResources(this.txtPD4BtmVelUp, "txtPD4BtmVelUp");
            this.txtPD4BtmVelUp.Name = "txtPD4BtmVelUp";
            // 
            // txtPD4RefLayEnd
            // 
            resources.ApplyResources(this.txtPD4RefLayEnd, "txtPD4RefLayEnd");
            this.txtPD4RefLayEnd.Name = "txtPD4RefLayEnd";
            // 
            // txtPD4Depth2
            // 
            resources.ApplyResources(this.txtPD4Depth2, "txtPD4Depth2");
            this.txtPD4Depth2.Name = "txtPD4Depth2";
            // 
            // txtPD5DMGWtmVelEast
            // 
            resources.ApplyResources(this.txtPD5DMGWtmVelEast, "txtPD5DMGWtmVelEast");
            this.txtPD5DMGWtmVelEast.Name = "txtPD5DMGWtmVelEast";
            // 
            // txtPD4WtmVelEast
            // 
            resources.ApplyResources(this.txtPD4WtmVelEast, "txtPD4WtmVelEast");
            this.txtPD4WtmVelEast.Name = "txtPD4WtmVelEast";
            // 
            // txtPD5DMGBtmVelEast
            // 
            resources.ApplyResources(this.txtPD5DMGBtmVelEast, "txtPD5DMGBtmVelEast");
            this.txtPD5DMGBtmVelEast.Name = "txtPD5DMGBtmVelEast";
            // 
            // txtPD4BtmVelEast
            // 
            resources.ApplyResources(this.txtPD4BtmVelEast, "txtPD4BtmVelEast");
            this.txtPD4BtmVelEast.Name = "txtPD4BtmVelEast";
            // 
            // txtPD5Roll
            // 
            resources.ApplyResources(this.txtPD5Roll, "txtPD5Roll");
            this.txtPD5Roll.Name = "txtPD5Roll";
            // 
            // txtPD5Depth
            // 
            resources.ApplyResources(this.txtPD5Depth, "txtPD5Depth");
            this.txtPD5Depth.Name = "txtPD5Depth";
            // 
            // txtPD5Salinity
            // 
            resources.ApplyResources(this.txtPD5Salinity, "txtPD5Salinity");
            this.txtPD5Salinity.Name = "txtPD5Salinity";
            // 
            // txtPD4SpeedOfSound
            // 
            resources.ApplyResources(this.txtPD4SpeedOfSound, "txtPD4SpeedOfSound");
            this.txtPD4SpeedOfSound.Name = "txtPD4SpeedOfSound";
            // 
            // txtPD4Temperature
            // 
            resources.ApplyResources(this.txtPD4Temperature, "txtPD4Temperature");
            this.txtPD4Temperature.Name = "txtPD4Temperature";
            // 
            // txtPD5Pitch
            // 
            resources.ApplyResources(this.txtPD5Pitch, "txtPD5Pitch");
            this.txtPD5Pitch.Name = "txtPD5Pitch";
            // 
            // txtPD5Heading
            // 
            resources.ApplyResources(this.txtPD5Heading, "txtPD5Heading");
            this.txtPD5Heading.Name = "txtPD5Heading";
            // 
            // txtPD4Time
            // 
            resources.ApplyResources(this.txtPD4Time, "txtPD4Time");
            this.txtPD4Time.Name = "txtPD4Time";
            // 
            // txtPD4RefLayStart
            // 
            resources.ApplyResources(this.txtPD4RefLayStart, "txtPD4RefLayStart");
            this.txtPD4RefLayStart.Name = "txtPD4RefLayStart";
            // 
            // txtPD4Depth1
            // 
            resources.ApplyResources(this.txtPD4Depth1, "txtPD4Depth1");
            this.txtPD4Depth1.Name = "txtPD4Depth1";
            // 
            // txtPD5DMGWtmVelNorth
            // 
            resources.ApplyResources(this.txtPD5DMGWtmVelNorth, "txtPD5DMGWtmVelNorth");
            this.txtPD5DMGWtmVelNorth.Name = "txtPD5DMGWtmVelNorth";
            // 
            // txtPD4WtmVelNorth
            // 
            resources.ApplyResources(this.txtPD4WtmVelNorth, "txtPD4WtmVelNorth");
            this.txtPD4WtmVelNorth.Name = "txtPD4WtmVelNorth";
            // 
            // lblPD5DepthUnit
            // 
            resources.ApplyResources(this.lblPD5DepthUnit, "lblPD5DepthUnit");
            this.lblPD5DepthUnit.Name = "lblPD5DepthUnit";
            // 
            // txtPD5DMGBtmVelNorth
            // 
            resources.ApplyResources(this.txtPD5DMGBtmVelNorth, "txtPD5DMGBtmVelNorth");
            this.txtPD5DMGBtmVelNorth.Name = "txtPD5DMGBtmVelNorth";
            // 
            // txtPD4BtmVelNorth
            // 
            resources.ApplyResources(this.txtPD4BtmVelNorth, "txtPD4BtmVelNorth");
            this.txtPD4BtmVelNorth.Name = "txtPD4BtmVelNorth";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // lblPD4SoundSpeedUnit
            // 
            resources.ApplyResources(this.lblPD4SoundSpeedUnit, "lblPD4SoundSpeedUnit");
            this.lblPD4SoundSpeedUnit.Name = "lblPD4SoundSpeedUnit";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // lblPD4RefLayUnit
            // 
            resources.ApplyResources(this.lblPD4RefLayUnit, "lblPD4RefLayUnit");
            this.lblPD4RefLayUnit.Name = "lblPD4RefLayUnit";
            // 
            // lblPD4BeamDeepUnit
            // 
            resources.ApplyResources(this.lblPD4BeamDeepUnit, "lblPD4BeamDeepUnit");
            this.lblPD4BeamDeepUnit.Name = "lblPD4BeamDeepUnit";
            // 
            // lblPD5DMGWtmUnit
            // 
            resources.ApplyResources(this.lblPD5DMGWtmUnit, "lblPD5DMGWtmUnit");
            this.lblPD5DMGWtmUnit.Name = "lblPD5DMGWtmUnit";
            // 
            // lblPD4WtmSpeedUnit
            // 
            resources.ApplyResources(this.lblPD4WtmSpeedUnit, "lblPD4WtmSpeedUnit");
            this.lblPD4WtmSpeedUnit.Name = "lblPD4WtmSpeedUnit";
            // 
            // lblPD5DMGBtmUnit
            // 
            resources.ApplyResources(this.lblPD5DMGBtmUnit, "lblPD5DMGBtmUnit");
            this.lblPD5DMGBtmUnit.Name = "lblPD5DMGBtmUnit";
            // 
            // lblPD4BtmSpeedUnit
            // 
            resources.ApplyResources(this.lblPD4BtmSpeedUnit, "lblPD4BtmSpeedUnit");
            this.lblPD4BtmSpeedUnit.Name = "lblPD4BtmSpeedUnit";
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // txtPD4Bytes
            // 
            resources.ApplyResources(this.txtPD4Bytes, "txtPD4Bytes");
            this.txtPD4Bytes.Name = "txtPD4Bytes";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // txtPD4ID
            // 
            resources.ApplyResources(this.txtPD4ID, "txtPD4ID");
            this.txtPD4ID.Name = "txtPD4ID";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // tabPD22
            // 
            resources.ApplyResources(this.tabPD22, "tabPD22");
            this.tabPD22.Controls.Add(this.txtPD22PressDepth);
            this.tabPD22.Controls.Add(this.txtPD22Salinity);
            this.tabPD22.Controls.Add(this.txtPD22SpeedOfSound);
            this.tabPD22.Controls.Add(this.txtPD22Temperature);
            this.tabPD22.Controls.Add(this.lblPD22DepthUnit);
            this.tabPD22.Controls.Add(this.label45);
            this.tabPD22.Controls.Add(this.lblPD22SoundSpeedUnit);
            this.tabPD22.Controls.Add(this.label47);
            this.tabPD22.Controls.Add(this.label48);
            this.tabPD22.Controls.Add(this.label49);
            this.tabPD22.Controls.Add(this.label50);
            this.tabPD22.Controls.Add(this.label51);
            this.tabPD22.Controls.Add(this.txtPD22BeamEVel);
            this.tabPD22.Controls.Add(this.txtPD22EarthEVel);
            this.tabPD22.Controls.Add(this.txtPD22Depth3);
            this.tabPD22.Controls.Add(this.txtPD22EarthVelUp);
            this.tabPD22.Controls.Add(this.txtPD22BeamVelUp);
            this.tabPD22.Controls.Add(this.txtPD22Depth2);
            this.tabPD22.Controls.Add(this.txtPD22EarthVelEast);
            this.tabPD22.Controls.Add(this.txtPD22BeamVelEast);
            this.tabPD22.Controls.Add(this.txtPD22Depth4);
            this.tabPD22.Controls.Add(this.txtPD22EarthDir);
            this.tabPD22.Controls.Add(this.txtPD22EarthVel);
            this.tabPD22.Controls.Add(this.txtPD22Roll);
            this.tabPD22.Controls.Add(this.txtPD22Pitch);
            this.tabPD22.Controls.Add(this.txtPD22Heading);
            this.tabPD22.Controls.Add(this.txtPD22Time);
            this.tabPD22.Controls.Add(this.txtPD22Depth1);
            this.tabPD22.Controls.Add(this.txtPD22EarthVelNorth);
            this.tabPD22.Controls.Add(this.txtPD22BeamVelNorth);
            this.tabPD22.Controls.Add(this.label43);
            this.tabPD22.Controls.Add(this.lblPD22SpeedUnit);
            this.tabPD22.Controls.Add(this.label31);
            this.tabPD22.Controls.Add(this.lblPD22BeamDeepUnit);
            this.tabPD22.Controls.Add(this.lblPD22EarthSpeedUnit);
            this.tabPD22.Controls.Add(this.lblPD22BeamSpeedUnit);
            this.tabPD22.Controls.Add(this.label35);
            this.tabPD22.Controls.Add(this.label36);
            this.tabPD22.Controls.Add(this.label37);
            this.tabPD22.Controls.Add(this.txtPD22EnsCount);
            this.tabPD22.Controls.Add(this.txtPD22ID);
            this.tabPD22.Controls.Add(this.label28);
            this.tabPD22.Controls.Add(this.label38);
            this.tabPD22.Controls.Add(this.label40);
            this.tabPD22.Controls.Add(this.label41);
            this.tabPD22.Controls.Add(this.label30);
            this.tabPD22.Controls.Add(this.label42);
            this.tabPD22.Name = "tabPD22";
            this.tabPD22.UseVisualStyleBackColor = true;
            // 
            // txtPD22PressDepth
            // 
            resources.ApplyResources(this.txtPD22PressDepth, "txtPD22PressDepth");
            this.txtPD22PressDepth.Name = "txtPD22PressDepth";
            // 
            // txtPD22Salinity
            // 
            resources.ApplyResources(this.txtPD22Salinity, "txtPD22Salinity");
            this.txtPD22Salinity.Name = "txtPD22Salinity";
            // 
            // txtPD22SpeedOfSound
            // 
            resources.ApplyResources(this.txtPD22SpeedOfSound, "txtPD22SpeedOfSound");
            this.txtPD22SpeedOfSound.Name = "txtPD22SpeedOfSound";
            // 
            // txtPD22Temperature
            // 
            resources.ApplyResources(this.txtPD22Temperature, "txtPD22Temperature");
            this.txtPD22Temperature.Name = "txtPD22Temperature";
            // 
            // lblPD22DepthUnit
            // 
            resources.ApplyResources(this.lblPD22DepthUnit, "lblPD22DepthUnit");
            this.lblPD22DepthUnit.Name = "lblPD22DepthUnit";
            // 
            // label45
            // 
            resources.ApplyResources(this.label45, "label45");
            this.label45.Name = "label45";
            // 
            // lblPD22SoundSpeedUnit
            // 
            resources.ApplyResources(this.lblPD22SoundSpeedUnit, "lblPD22SoundSpeedUnit");
            this.lblPD22SoundSpeedUnit.Name = "lblPD22SoundSpeedUnit";
            // 
            // label47
            // 
            resources.ApplyResources(this.label47, "label47");
            this.label47.Name = "label47";
            // 
            // label48
            // 
            resources.ApplyResources(this.label48, "label48");
            this.label48.Name = "label48";
            // 
            // label49
            // 
            resources.ApplyResources(this.label49, "label49");
            this.label49.Name = "label49";
            // 
            // label50
            // 
            resources.ApplyResources(this.label50, "label50");
            this.label50.Name = "label50";
            // 
            // label51
            // 
            resources.ApplyResources(this.label51, "label51");
            this.label51.Name = "label51";
            // 
            // txtPD22BeamEVel
            // 
            resources.ApplyResources(this.txtPD22BeamEVel, "txtPD22BeamEVel");
            this.txtPD22BeamEVel.Name = "txtPD22BeamEVel";
            // 
            // txtPD22EarthEVel
            // 
            resources.ApplyResources(this.txtPD22EarthEVel, "txtPD22EarthEVel");
            this.txtPD22EarthEVel.Name = "txtPD22EarthEVel";
            // 
            // txtPD22Depth3
            // 
            resources.ApplyResources(this.txtPD22Depth3, "txtPD22Depth3");
            this.txtPD22Depth3.Name = "txtPD22Depth3";
            // 
            // txtPD22EarthVelUp
            // 
            resources.ApplyResources(this.txtPD22EarthVelUp, "txtPD22EarthVelUp");
            this.txtPD22EarthVelUp.Name = "txtPD22EarthVelUp";
            // 
            // txtPD22BeamVelUp
            // 
            resources.ApplyResources(this.txtPD22BeamVelUp, "txtPD22BeamVelUp");
            this.txtPD22BeamVelUp.Name = "txtPD22BeamVelUp";
            // 
            // txtPD22Depth2
            // 
            resources.ApplyResources(this.txtPD22Depth2, "txtPD22Depth2");
            this.txtPD22Depth2.Name = "txtPD22Depth2";
            // 
            // txtPD22EarthVelEast
            // 
            resources.ApplyResources(this.txtPD22EarthVelEast, "txtPD22EarthVelEast");
            this.txtPD22EarthVelEast.Name = "txtPD22EarthVelEast";
            // 
            // txtPD22BeamVelEast
            // 
            resources.ApplyResources(this.txtPD22BeamVelEast, "txtPD22BeamVelEast");
            this.txtPD22BeamVelEast.Name = "txtPD22BeamVelEast";
            // 
            // txtPD22Depth4
            // 
            resources.ApplyResources(this.txtPD22Depth4, "txtPD22Depth4");
            this.txtPD22Depth4.Name = "txtPD22Depth4";
            // 
            // txtPD22EarthDir
            // 
            resources.ApplyResources(this.txtPD22EarthDir, "txtPD22EarthDir");
            this.txtPD22EarthDir.Name = "txtPD22EarthDir";
            // 
            // txtPD22EarthVel
            // 
            resources.ApplyResources(this.txtPD22EarthVel, "txtPD22EarthVel");
            this.txtPD22EarthVel.Name = "txtPD22EarthVel";
            // 
            // txtPD22Roll
            // 
            resources.ApplyResources(this.txtPD22Roll, "txtPD22Roll");
            this.txtPD22Roll.Name = "txtPD22Roll";
            // 
            // txtPD22Pitch
            // 
            resources.ApplyResources(this.txtPD22Pitch, "txtPD22Pitch");
            this.txtPD22Pitch.Name = "txtPD22Pitch";
            // 
            // txtPD22Heading
            // 
            resources.ApplyResources(this.txtPD22Heading, "txtPD22Heading");
            this.txtPD22Heading.Name = "txtPD22Heading";
            // 
            // txtPD22Time
            // 
            resources.ApplyResources(this.txtPD22Time, "txtPD22Time");
            this.txtPD22Time.Name = "txtPD22Time";
            // 
            // txtPD22Depth1
            // 
            resources.ApplyResources(this.txtPD22Depth1, "txtPD22Depth1");
            this.txtPD22Depth1.Name = "txtPD22Depth1";
            // 
            // txtPD22EarthVelNorth
            // 
            resources.ApplyResources(this.txtPD22EarthVelNorth, "txtPD22EarthVelNorth");
            this.txtPD22EarthVelNorth.Name = "txtPD22EarthVelNorth";
            // 
            // txtPD22BeamVelNorth
            // 
            resources.ApplyResources(this.txtPD22BeamVelNorth, "txtPD22BeamVelNorth");
            this.txtPD22BeamVelNorth.Name = "txtPD22BeamVelNorth";
            // 
            // label43
            // 
            resources.ApplyResources(this.label43, "label43");
            this.label43.Name = "label43";
            // 
            // lblPD22SpeedUnit
            // 
            resources.ApplyResources(this.lblPD22SpeedUnit, "lblPD22SpeedUnit");
            this.lblPD22SpeedUnit.Name = "lblPD22SpeedUnit";
            // 
            // label31
            // 
            resources.ApplyResources(this.label31, "label31");
            this.label31.Name = "label31";
            // 
            // lblPD22BeamDeepUnit
            // 
            resources.ApplyResources(this.lblPD22BeamDeepUnit, "lblPD22BeamDeepUnit");
            this.lblPD22BeamDeepUnit.Name = "lblPD22BeamDeepUnit";
            // 
            // lblPD22EarthSpeedUnit
            // 
            resources.ApplyResources(this.lblPD22EarthSpeedUnit, "lblPD22EarthSpeedUnit");
            this.lblPD22EarthSpeedUnit.Name = "lblPD22EarthSpeedUnit";
            // 
            // lblPD22BeamSpeedUnit
            // 
            resources.ApplyResources(this.lblPD22BeamSpeedUnit, "lblPD22BeamSpeedUnit");
            this.lblPD22BeamSpeedUnit.Name = "lblPD22BeamSpeedUnit";
            // 
            // label35
            // 
            resources.ApplyResources(this.label35, "label35");
            this.label35.Name = "label35";
            // 
            // label36
            // 
            resources.ApplyResources(this.label36, "label36");
            this.label36.Name = "label36";
            // 
            // label37
            // 
            resources.ApplyResources(this.label37, "label37");
            this.label37.Name = "label37";
            // 
            // txtPD22EnsCount
            // 
            resources.ApplyResources(this.txtPD22EnsCount, "txtPD22EnsCount");
            this.txtPD22EnsCount.Name = "txtPD22EnsCount";
            // 
            // txtPD22ID
            // 
            resources.ApplyResources(this.txtPD22ID, "txtPD22ID");
            this.txtPD22ID.Name = "txtPD22ID";
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            // 
            // label38
            // 
            resources.ApplyResources(this.label38, "label38");
            this.label38.Name = "label38";
            // 
            // label40
            // 
            resources.ApplyResources(this.label40, "label40");
            this.label40.Name = "label40";
            // 
            // label41
            // 
            resources.ApplyResources(this.label41, "label41");
            this.label41.Name = "label41";
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.Name = "label30";
            // 
            // label42
            // 
            resources.ApplyResources(this.label42, "label42");
            this.label42.Name = "label42";
            // 
            // tabPD6
            // 
            resources.ApplyResources(this.tabPD6, "tabPD6");
            this.tabPD6.Controls.Add(this.rtPDData);
            this.tabPD6.Name = "tabPD6";
            this.tabPD6.UseVisualStyleBackColor = true;
            // 
            // rtPDData
            // 
            resources.ApplyResources(this.rtPDData, "rtPDData");
            this.rtPDData.Name = "rtPDData";
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsnOpenFile});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // tsnOpenFile
            // 
            resources.ApplyResources(this.tsnOpenFile, "tsnOpenFile");
            this.tsnOpenFile.Image = global::FSurvey.Properties.Resources.OpenFile;
            this.tsnOpenFile.Name = "tsnOpenFile";
            this.tsnOpenFile.Click += new System.EventHandler(this.tsnOpenFile_Click);
            // 
            // PDDataForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.toolStrip1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.HideOnClose = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PDDataForm";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.DockStateChanged += new System.EventHandler(this.PDDataForm_DockStateChanged);
            this.Load += new System.EventHandler(this.PDDataForm_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPD3.ResumeLayout(false);
            this.tabPD3.PerformLayout();
            this.tabPD4.ResumeLayout(false);
            this.tabPD4.PerformLayout();
            this.tabPD22.ResumeLayout(false);
            this.tabPD22.PerformLayout();
            this.tabPD6.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPD3;
        private System.Windows.Forms.Label lblPD3Text;
        private System.Windows.Forms.TextBox txtPD3DepthAvg;
        private System.Windows.Forms.TextBox txtPD3Depth4;
        private System.Windows.Forms.TextBox txtPD3Depth3;
        private System.Windows.Forms.TextBox txtPD3WtmVelUp;
        private System.Windows.Forms.TextBox txtPD3BtmVelUp;
        private System.Windows.Forms.TextBox txtPD3Depth2;
        private System.Windows.Forms.TextBox txtPD3WtmVelEast;
        private System.Windows.Forms.TextBox txtPD3BtmVelEast;
        private System.Windows.Forms.TextBox txtPD3Roll;
        private System.Windows.Forms.TextBox txtPD10DepthStdDev;
        private System.Windows.Forms.TextBox txtPD10Depth;
        private System.Windows.Forms.TextBox txtPD3Temperature;
        private System.Windows.Forms.TextBox txtPD3Pitch;
        private System.Windows.Forms.TextBox txtPD3Heading;
        private System.Windows.Forms.TextBox txtPD3Time;
        private System.Windows.Forms.TextBox txtPD3Depth1;
        private System.Windows.Forms.TextBox txtPD3WtmVelNorth;
        private System.Windows.Forms.TextBox txtPD3BtmVelNorth;
        private System.Windows.Forms.Label lblPD10DepthUnit;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblPD3BeamDeepUnit;
        private System.Windows.Forms.Label lblPD3WtmSpeedUnit;
        private System.Windows.Forms.Label lblPD3BtmSpeedUnit;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtPD3ID;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabPage tabPD4;
        private System.Windows.Forms.Label lblPD4Text;
        private System.Windows.Forms.TextBox txtPD4Depth4;
        private System.Windows.Forms.TextBox txtPD4Depth3;
        private System.Windows.Forms.TextBox txtPD5DMGWtmVelUp;
        private System.Windows.Forms.TextBox txtPD4WtmVelUp;
        private System.Windows.Forms.TextBox txtPD5DMGEVelWtm;
        private System.Windows.Forms.TextBox txtPD4EVelWtm;
        private System.Windows.Forms.TextBox txtPD5DMGEVelBtm;
        private System.Windows.Forms.TextBox txtPD4EVelBtm;
        private System.Windows.Forms.TextBox txtPD5DMGBtmVelUp;
        private System.Windows.Forms.TextBox txtPD4BtmVelUp;
        private System.Windows.Forms.TextBox txtPD4RefLayEnd;
        private System.Windows.Forms.TextBox txtPD4Depth2;
        private System.Windows.Forms.TextBox txtPD5DMGWtmVelEast;
        private System.Windows.Forms.TextBox txtPD4WtmVelEast;
        private System.Windows.Forms.TextBox txtPD5DMGBtmVelEast;
        private System.Windows.Forms.TextBox txtPD4BtmVelEast;
        private System.Windows.Forms.TextBox txtPD5Roll;
        private System.Windows.Forms.TextBox txtPD5Depth;
        private System.Windows.Forms.TextBox txtPD5Salinity;
        private System.Windows.Forms.TextBox txtPD4SpeedOfSound;
        private System.Windows.Forms.TextBox txtPD4Temperature;
        private System.Windows.Forms.TextBox txtPD5Pitch;
        private System.Windows.Forms.TextBox txtPD5Heading;
        private System.Windows.Forms.TextBox txtPD4Time;
        private System.Windows.Forms.TextBox txtPD4RefLayStart;
        private System.Windows.Forms.TextBox txtPD4Depth1;
        private System.Windows.Forms.TextBox txtPD5DMGWtmVelNorth;
        private System.Windows.Forms.TextBox txtPD4WtmVelNorth;
        private System.Windows.Forms.Label lblPD5DepthUnit;
        private System.Windows.Forms.TextBox txtPD5DMGBtmVelNorth;
        private System.Windows.Forms.TextBox txtPD4BtmVelNorth;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label lblPD4SoundSpeedUnit;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label lblPD4RefLayUnit;
        private System.Windows.Forms.Label lblPD4BeamDeepUnit;
        private System.Windows.Forms.Label lblPD5DMGWtmUnit;
        private System.Windows.Forms.Label lblPD4WtmSpeedUnit;
        private System.Windows.Forms.Label lblPD5DMGBtmUnit;
        private System.Windows.Forms.Label lblPD4BtmSpeedUnit;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtPD4Bytes;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtPD4ID;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TabPage tabPD22;
        private System.Windows.Forms.TextBox txtPD22PressDepth;
        private System.Windows.Forms.TextBox txtPD22Salinity;
        private System.Windows.Forms.TextBox txtPD22SpeedOfSound;
        private System.Windows.Forms.TextBox txtPD22Temperature;
        private System.Windows.Forms.Label lblPD22DepthUnit;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label lblPD22SoundSpeedUnit;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.TextBox txtPD22BeamEVel;
        private System.Windows.Forms.TextBox txtPD22EarthEVel;
        private System.Windows.Forms.TextBox txtPD22Depth3;
        private System.Windows.Forms.TextBox txtPD22EarthVelUp;
        private System.Windows.Forms.TextBox txtPD22BeamVelUp;
        private System.Windows.Forms.TextBox txtPD22Depth2;
        private System.Windows.Forms.TextBox txtPD22EarthVelEast;
        private System.Windows.Forms.TextBox txtPD22BeamVelEast;
        private System.Windows.Forms.TextBox txtPD22Depth4;
        private System.Windows.Forms.TextBox txtPD22EarthDir;
        private System.Windows.Forms.TextBox txtPD22EarthVel;
        private System.Windows.Forms.TextBox txtPD22Roll;
        private System.Windows.Forms.TextBox txtPD22Pitch;
        private System.Windows.Forms.TextBox txtPD22Heading;
        private System.Windows.Forms.TextBox txtPD22Time;
        private System.Windows.Forms.TextBox txtPD22Depth1;
        private System.Windows.Forms.TextBox txtPD22EarthVelNorth;
        private System.Windows.Forms.TextBox txtPD22BeamVelNorth;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label lblPD22SpeedUnit;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label lblPD22BeamDeepUnit;
        private System.Windows.Forms.Label lblPD22EarthSpeedUnit;
        private System.Windows.Forms.Label lblPD22BeamSpeedUnit;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.TextBox txtPD22EnsCount;
        private System.Windows.Forms.TextBox txtPD22ID;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.TabPage tabPD6;
        private System.Windows.Forms.RichTextBox rtPDData;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripLabel tsnOpenFile;
    }
}
