namespace ParamManager
{
    partial class CoefficientSet
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CoefficientSet));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.numWaterCoff = new System.Windows.Forms.NumericUpDown();
            this.numBtmCoff = new System.Windows.Forms.NumericUpDown();
            this.btOK = new System.Windows.Forms.Button();
            this.btApply = new System.Windows.Forms.Button();
            this.gbxBeamCorrect = new System.Windows.Forms.GroupBox();
            this.sbtnDefault = new UpgradeCollector.Controls.Component.SplitButton();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiDefault = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTransfer = new System.Windows.Forms.ToolStripMenuItem();
            this.cbxBeamCorrect = new System.Windows.Forms.CheckBox();
            this.tabMatrixCorrect = new System.Windows.Forms.TabControl();
            this.tabMain = new System.Windows.Forms.TabPage();
            this.tbxColum00 = new System.Windows.Forms.TextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tbxColum15 = new System.Windows.Forms.TextBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.tbxColum14 = new System.Windows.Forms.TextBox();
            this.tbxColum04 = new System.Windows.Forms.TextBox();
            this.tbxColum11 = new System.Windows.Forms.TextBox();
            this.tbxColum08 = new System.Windows.Forms.TextBox();
            this.tbxColum10 = new System.Windows.Forms.TextBox();
            this.tbxColum12 = new System.Windows.Forms.TextBox();
            this.tbxColum07 = new System.Windows.Forms.TextBox();
            this.tbxColum01 = new System.Windows.Forms.TextBox();
            this.tbxColum06 = new System.Windows.Forms.TextBox();
            this.tbxColum05 = new System.Windows.Forms.TextBox();
            this.tbxColum03 = new System.Windows.Forms.TextBox();
            this.tbxColum09 = new System.Windows.Forms.TextBox();
            this.tbxColum02 = new System.Windows.Forms.TextBox();
            this.tbxColum13 = new System.Windows.Forms.TextBox();
            this.tabMinor = new System.Windows.Forms.TabPage();
            this.tbxColum31 = new System.Windows.Forms.TextBox();
            this.tbxColum30 = new System.Windows.Forms.TextBox();
            this.tbxColum29 = new System.Windows.Forms.TextBox();
            this.tbxColum28 = new System.Windows.Forms.TextBox();
            this.tbxColum27 = new System.Windows.Forms.TextBox();
            this.tbxColum26 = new System.Windows.Forms.TextBox();
            this.tbxColum25 = new System.Windows.Forms.TextBox();
            this.tbxColum24 = new System.Windows.Forms.TextBox();
            this.tbxColum23 = new System.Windows.Forms.TextBox();
            this.tbxColum22 = new System.Windows.Forms.TextBox();
            this.tbxColum21 = new System.Windows.Forms.TextBox();
            this.tbxColum20 = new System.Windows.Forms.TextBox();
            this.tbxColum19 = new System.Windows.Forms.TextBox();
            this.tbxColum18 = new System.Windows.Forms.TextBox();
            this.tbxColum17 = new System.Windows.Forms.TextBox();
            this.tbxColum16 = new System.Windows.Forms.TextBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.cmsRightClickMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFillin = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numWaterCoff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBtmCoff)).BeginInit();
            this.gbxBeamCorrect.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.tabMatrixCorrect.SuspendLayout();
            this.tabMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.tabMinor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.cmsRightClickMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.numWaterCoff);
            this.groupBox1.Controls.Add(this.numBtmCoff);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // numWaterCoff
            // 
            resources.ApplyResources(this.numWaterCoff, "numWaterCoff");
            this.numWaterCoff.DecimalPlaces = 4;
            this.numWaterCoff.Name = "numWaterCoff";
            this.numWaterCoff.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numWaterCoff.Validated += new System.EventHandler(this.numWaterCoff_Validated);
            // 
            // numBtmCoff
            // 
            resources.ApplyResources(this.numBtmCoff, "numBtmCoff");
            this.numBtmCoff.DecimalPlaces = 4;
            this.numBtmCoff.Name = "numBtmCoff";
            this.numBtmCoff.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numBtmCoff.Validated += new System.EventHandler(this.numBtmCoff_Validated);
            // 
            // btOK
            // 
            resources.ApplyResources(this.btOK, "btOK");
            this.btOK.Name = "btOK";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btApply
            // 
            resources.ApplyResources(this.btApply, "btApply");
            this.btApply.Name = "btApply";
            this.btApply.UseVisualStyleBackColor = true;
            this.btApply.Click += new System.EventHandler(this.btApply_Click);
            // 
            // gbxBeamCorrect
            // 
            resources.ApplyResources(this.gbxBeamCorrect, "gbxBeamCorrect");
            this.gbxBeamCorrect.Controls.Add(this.sbtnDefault);
            this.gbxBeamCorrect.Controls.Add(this.cbxBeamCorrect);
            this.gbxBeamCorrect.Controls.Add(this.tabMatrixCorrect);
            this.gbxBeamCorrect.Name = "gbxBeamCorrect";
            this.gbxBeamCorrect.TabStop = false;
            this.gbxBeamCorrect.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Mouse_Click);
            // 
            // sbtnDefault
            // 
            resources.ApplyResources(this.sbtnDefault, "sbtnDefault");
            this.sbtnDefault.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.sbtnDefault.ContextMenuStrip = this.contextMenuStrip1;
            this.sbtnDefault.Name = "sbtnDefault";
            this.sbtnDefault.UseVisualStyleBackColor = false;
            this.sbtnDefault.Click += new System.EventHandler(this.btnDefault_Click);
            // 
            // contextMenuStrip1
            // 
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiDefault,
            this.tsmiTransfer});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            // 
            // tsmiDefault
            // 
            resources.ApplyResources(this.tsmiDefault, "tsmiDefault");
            this.tsmiDefault.Name = "tsmiDefault";
            this.tsmiDefault.Click += new System.EventHandler(this.btnDefault_Click);
            // 
            // tsmiTransfer
            // 
            resources.ApplyResources(this.tsmiTransfer, "tsmiTransfer");
            this.tsmiTransfer.Name = "tsmiTransfer";
            this.tsmiTransfer.Click += new System.EventHandler(this.btnTransfor_Click);
            // 
            // cbxBeamCorrect
            // 
            resources.ApplyResources(this.cbxBeamCorrect, "cbxBeamCorrect");
            this.cbxBeamCorrect.Name = "cbxBeamCorrect";
            this.cbxBeamCorrect.UseVisualStyleBackColor = true;
            this.cbxBeamCorrect.CheckedChanged += new System.EventHandler(this.cbxBeamCorrect_CheckedChanged);
            // 
            // tabMatrixCorrect
            // 
            resources.ApplyResources(this.tabMatrixCorrect, "tabMatrixCorrect");
            this.tabMatrixCorrect.Controls.Add(this.tabMain);
            this.tabMatrixCorrect.Controls.Add(this.tabMinor);
            this.tabMatrixCorrect.Name = "tabMatrixCorrect";
            this.tabMatrixCorrect.SelectedIndex = 0;
            // 
            // tabMain
            // 
            resources.ApplyResources(this.tabMain, "tabMain");
            this.tabMain.BackColor = System.Drawing.SystemColors.Control;
            this.tabMain.Controls.Add(this.tbxColum00);
            this.tabMain.Controls.Add(this.pictureBox1);
            this.tabMain.Controls.Add(this.tbxColum15);
            this.tabMain.Controls.Add(this.pictureBox2);
            this.tabMain.Controls.Add(this.tbxColum14);
            this.tabMain.Controls.Add(this.tbxColum04);
            this.tabMain.Controls.Add(this.tbxColum11);
            this.tabMain.Controls.Add(this.tbxColum08);
            this.tabMain.Controls.Add(this.tbxColum10);
            this.tabMain.Controls.Add(this.tbxColum12);
            this.tabMain.Controls.Add(this.tbxColum07);
            this.tabMain.Controls.Add(this.tbxColum01);
            this.tabMain.Controls.Add(this.tbxColum06);
            this.tabMain.Controls.Add(this.tbxColum05);
            this.tabMain.Controls.Add(this.tbxColum03);
            this.tabMain.Controls.Add(this.tbxColum09);
            this.tabMain.Controls.Add(this.tbxColum02);
            this.tabMain.Controls.Add(this.tbxColum13);
            this.tabMain.Name = "tabMain";
            // 
            // tbxColum00
            // 
            resources.ApplyResources(this.tbxColum00, "tbxColum00");
            this.tbxColum00.Name = "tbxColum00";
            this.tbxColum00.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            this.tbxColum00.Leave += new System.EventHandler(this.Colums_Leave);
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Image = global::ParamManager.Properties.Resources.exception;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Mouse_Click);
            // 
            // tbxColum15
            // 
            resources.ApplyResources(this.tbxColum15, "tbxColum15");
            this.tbxColum15.Name = "tbxColum15";
            this.tbxColum15.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            this.tbxColum15.Leave += new System.EventHandler(this.Colums_Leave);
            // 
            // pictureBox2
            // 
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Image = global::ParamManager.Properties.Resources.good;
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            this.pictureBox2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Mouse_Click);
            // 
            // tbxColum14
            // 
            resources.ApplyResources(this.tbxColum14, "tbxColum14");
            this.tbxColum14.Name = "tbxColum14";
            this.tbxColum14.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            this.tbxColum14.Leave += new System.EventHandler(this.Colums_Leave);
            // 
            // tbxColum04
            // 
            resources.ApplyResources(this.tbxColum04, "tbxColum04");
            this.tbxColum04.Name = "tbxColum04";
            this.tbxColum04.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            this.tbxColum04.Leave += new System.EventHandler(this.Colums_Leave);
            // 
            // tbxColum11
            // 
            resources.ApplyResources(this.tbxColum11, "tbxColum11");
            this.tbxColum11.Name = "tbxColum11";
            this.tbxColum11.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            this.tbxColum11.Leave += new System.EventHandler(this.Colums_Leave);
            // 
            // tbxColum08
            // 
            resources.ApplyResources(this.tbxColum08, "tbxColum08");
            this.tbxColum08.Name = "tbxColum08";
            this.tbxColum08.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            this.tbxColum08.Leave += new System.EventHandler(this.Colums_Leave);
            // 
            // tbxColum10
            // 
            resources.ApplyResources(this.tbxColum10, "tbxColum10");
            this.tbxColum10.Name = "tbxColum10";
            this.tbxColum10.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            this.tbxColum10.Leave += new System.EventHandler(this.Colums_Leave);
            // 
            // tbxColum12
            // 
            resources.ApplyResources(this.tbxColum12, "tbxColum12");
            this.tbxColum12.Name = "tbxColum12";
            this.tbxColum12.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            this.tbxColum12.Leave += new System.EventHandler(this.Colums_Leave);
            // 
            // tbxColum07
            // 
            resources.ApplyResources(this.tbxColum07, "tbxColum07");
            this.tbxColum07.Name = "tbxColum07";
            this.tbxColum07.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            this.tbxColum07.Leave += new System.EventHandler(this.Colums_Leave);
            // 
            // tbxColum01
            // 
            resources.ApplyResources(this.tbxColum01, "tbxColum01");
            this.tbxColum01.Name = "tbxColum01";
            this.tbxColum01.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            this.tbxColum01.Leave += new System.EventHandler(this.Colums_Leave);
            // 
            // tbxColum06
            // 
            resources.ApplyResources(this.tbxColum06, "tbxColum06");
            this.tbxColum06.Name = "tbxColum06";
            this.tbxColum06.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            this.tbxColum06.Leave += new System.EventHandler(this.Colums_Leave);
            // 
            // tbxColum05
            // 
            resources.ApplyResources(this.tbxColum05, "tbxColum05");
            this.tbxColum05.Name = "tbxColum05";
            this.tbxColum05.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            this.tbxColum05.Leave += new System.EventHandler(this.Colums_Leave);
            // 
            // tbxColum03
            // 
            resources.ApplyResources(this.tbxColum03, "tbxColum03");
            this.tbxColum03.Name = "tbxColum03";
            this.tbxColum03.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            this.tbxColum03.Leave += new System.EventHandler(this.Colums_Leave);
            // 
            // tbxColum09
            // 
            resources.ApplyResources(this.tbxColum09, "tbxColum09");
            this.tbxColum09.Name = "tbxColum09";
            this.tbxColum09.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            this.tbxColum09.Leave += new System.EventHandler(this.Colums_Leave);
            // 
            // tbxColum02
            // 
            resources.ApplyResources(this.tbxColum02, "tbxColum02");
            this.tbxColum02.Name = "tbxColum02";
            this.tbxColum02.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            this.tbxColum02.Leave += new System.EventHandler(this.Colums_Leave);
            // 
            // tbxColum13
            // 
            resources.ApplyResources(this.tbxColum13, "tbxColum13");
            this.tbxColum13.Name = "tbxColum13";
            this.tbxColum13.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            this.tbxColum13.Leave += new System.EventHandler(this.Colums_Leave);
            // 
            // tabMinor
            // 
            resources.ApplyResources(this.tabMinor, "tabMinor");
            this.tabMinor.BackColor = System.Drawing.SystemColors.Control;
            this.tabMinor.Controls.Add(this.tbxColum31);
            this.tabMinor.Controls.Add(this.tbxColum30);
            this.tabMinor.Controls.Add(this.tbxColum29);
            this.tabMinor.Controls.Add(this.tbxColum28);
            this.tabMinor.Controls.Add(this.tbxColum27);
            this.tabMinor.Controls.Add(this.tbxColum26);
            this.tabMinor.Controls.Add(this.tbxColum25);
            this.tabMinor.Controls.Add(this.tbxColum24);
            this.tabMinor.Controls.Add(this.tbxColum23);
            this.tabMinor.Controls.Add(this.tbxColum22);
            this.tabMinor.Controls.Add(this.tbxColum21);
            this.tabMinor.Controls.Add(this.tbxColum20);
            this.tabMinor.Controls.Add(this.tbxColum19);
            this.tabMinor.Controls.Add(this.tbxColum18);
            this.tabMinor.Controls.Add(this.tbxColum17);
            this.tabMinor.Controls.Add(this.tbxColum16);
            this.tabMinor.Controls.Add(this.pictureBox4);
            this.tabMinor.Controls.Add(this.pictureBox3);
            this.tabMinor.Name = "tabMinor";
            // 
            // tbxColum31
            // 
            resources.ApplyResources(this.tbxColum31, "tbxColum31");
            this.tbxColum31.Name = "tbxColum31";
            // 
            // tbxColum30
            // 
            resources.ApplyResources(this.tbxColum30, "tbxColum30");
            this.tbxColum30.Name = "tbxColum30";
            // 
            // tbxColum29
            // 
            resources.ApplyResources(this.tbxColum29, "tbxColum29");
            this.tbxColum29.Name = "tbxColum29";
            // 
            // tbxColum28
            // 
            resources.ApplyResources(this.tbxColum28, "tbxColum28");
            this.tbxColum28.Name = "tbxColum28";
            // 
            // tbxColum27
            // 
            resources.ApplyResources(this.tbxColum27, "tbxColum27");
            this.tbxColum27.Name = "tbxColum27";
            // 
            // tbxColum26
            // 
            resources.ApplyResources(this.tbxColum26, "tbxColum26");
            this.tbxColum26.Name = "tbxColum26";
            // 
            // tbxColum25
            // 
            resources.ApplyResources(this.tbxColum25, "tbxColum25");
            this.tbxColum25.Name = "tbxColum25";
            // 
            // tbxColum24
            // 
            resources.ApplyResources(this.tbxColum24, "tbxColum24");
            this.tbxColum24.Name = "tbxColum24";
            // 
            // tbxColum23
            // 
            resources.ApplyResources(this.tbxColum23, "tbxColum23");
            this.tbxColum23.Name = "tbxColum23";
            // 
            // tbxColum22
            // 
            resources.ApplyResources(this.tbxColum22, "tbxColum22");
            this.tbxColum22.Name = "tbxColum22";
            // 
            // tbxColum21
            // 
            resources.ApplyResources(this.tbxColum21, "tbxColum21");
            this.tbxColum21.Name = "tbxColum21";
            // 
            // tbxColum20
            // 
            resources.ApplyResources(this.tbxColum20, "tbxColum20");
            this.tbxColum20.Name = "tbxColum20";
            // 
            // tbxColum19
            // 
            resources.ApplyResources(this.tbxColum19, "tbxColum19");
            this.tbxColum19.Name = "tbxColum19";
            // 
            // tbxColum18
            // 
            resources.ApplyResources(this.tbxColum18, "tbxColum18");
            this.tbxColum18.Name = "tbxColum18";
            // 
            // tbxColum17
            // 
            resources.ApplyResources(this.tbxColum17, "tbxColum17");
            this.tbxColum17.Name = "tbxColum17";
            // 
            // tbxColum16
            // 
            resources.ApplyResources(this.tbxColum16, "tbxColum16");
            this.tbxColum16.Name = "tbxColum16";
            // 
            // pictureBox4
            // 
            resources.ApplyResources(this.pictureBox4, "pictureBox4");
            this.pictureBox4.Image = global::ParamManager.Properties.Resources.good;
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.TabStop = false;
            // 
            // pictureBox3
            // 
            resources.ApplyResources(this.pictureBox3, "pictureBox3");
            this.pictureBox3.Image = global::ParamManager.Properties.Resources.exception;
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.TabStop = false;
            // 
            // cmsRightClickMenu
            // 
            resources.ApplyResources(this.cmsRightClickMenu, "cmsRightClick");
            this.cmsRightClickMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiCopy,
            this.tsmiFillin});
            this.cmsRightClickMenu.Name = "cmsRightClick";
            // 
            // tsmiCopy
            // 
            resources.ApplyResources(this.tsmiCopy, "tsmiCopy");
            this.tsmiCopy.Name = "tsmiCopy";
            this.tsmiCopy.Click += new System.EventHandler(this.tsmiCopy_Click);
            // 
            // tsmiFillin
            // 
            resources.ApplyResources(this.tsmiFillin, "tsmiFillin");
            this.tsmiFillin.Name = "tsmiFillin";
            this.tsmiFillin.Click += new System.EventHandler(this.tsmiFillin_Click);
            // 
            // CoefficientSet
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbxBeamCorrect);
            this.Controls.Add(this.btApply);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "CoefficientSet";
            this.Load += new System.EventHandler(this.CoefficientSet_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numWaterCoff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBtmCoff)).EndInit();
            this.gbxBeamCorrect.ResumeLayout(false);
            this.gbxBeamCorrect.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.tabMatrixCorrect.ResumeLayout(false);
            this.tabMain.ResumeLayout(false);
            this.tabMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.tabMinor.ResumeLayout(false);
            this.tabMinor.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.cmsRightClickMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
