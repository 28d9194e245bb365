namespace QUADATIA.CoordSetCE
{
    partial class CoordSetCE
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CoordSetCE));
            this.tabCtrlPar = new System.Windows.Forms.TabControl();
            this.tabEllips = new System.Windows.Forms.TabPage();
            this.textDF = new System.Windows.Forms.TextBox();
            this.textDA = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cBDEllipse = new System.Windows.Forms.ComboBox();
            this.textSF = new System.Windows.Forms.TextBox();
            this.textSA = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cBSEllipse = new System.Windows.Forms.ComboBox();
            this.tabProj = new System.Windows.Forms.TabPage();
            this.cbTrueOrFlase = new System.Windows.Forms.ComboBox();
            this.textInput = new System.Windows.Forms.TextBox();
            this.listProjection = new System.Windows.Forms.ListView();
            this.columnName = new System.Windows.Forms.ColumnHeader();
            this.columnInfo = new System.Windows.Forms.ColumnHeader();
            this.cBProjection = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tabConvert = new System.Windows.Forms.TabPage();
            this.cBConvert = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.ctl7ParaEditor1 = new QUADATIA.CoordSetCE.ctl7ParaEditor();
            this.ctlParaPolyRegressionEditor1 = new QUADATIA.CoordSetCE.ctlParaPolyRegressionEditor();
            this.tabRTKTide = new System.Windows.Forms.TabPage();
            this.tabPane = new System.Windows.Forms.TabPage();
            this.textPInput = new System.Windows.Forms.TextBox();
            this.cBPane = new System.Windows.Forms.ComboBox();
            this.label28 = new System.Windows.Forms.Label();
            this.ctlParaPolyFitEditor1 = new QUADATIA.CoordSetCE.ctlParaPolyFitEditor();
            this.listXYGrid = new System.Windows.Forms.ListView();
            this.cHName = new System.Windows.Forms.ColumnHeader();
            this.cHData = new System.Windows.Forms.ColumnHeader();
            this.cBXYGridFile = new System.Windows.Forms.ComboBox();
            this.labelPane = new System.Windows.Forms.Label();
            this.tabHFix = new System.Windows.Forms.TabPage();
            this.textHInput = new System.Windows.Forms.TextBox();
            this.listHFix = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.cBHeightFix = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.cBHFixFile = new System.Windows.Forms.ComboBox();
            this.cBHCaluse = new System.Windows.Forms.ComboBox();
            this.labelHModel = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.textBoxOffsetH = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.textBoxOffsetY = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.textBoxOffsetX = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.tabPane2 = new System.Windows.Forms.TabPage();
            this.cbLGridFile = new System.Windows.Forms.ComboBox();
            this.cbBGridFile = new System.Windows.Forms.ComboBox();
            this.cBXYGridFile2 = new System.Windows.Forms.ComboBox();
            this.cbIsenableLGrid = new System.Windows.Forms.CheckBox();
            this.cbIsenableBGrid = new System.Windows.Forms.CheckBox();
            this.cbIsenable2ndXYGrid = new System.Windows.Forms.CheckBox();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.panel4 = new System.Windows.Forms.Panel();
            this.rbIsUseFullFormula = new System.Windows.Forms.RadioButton();
            this.rbIsUseSimpleFormula = new System.Windows.Forms.RadioButton();
            this.panel5 = new System.Windows.Forms.Panel();
            this.rbunknow = new System.Windows.Forms.RadioButton();
            this.rbmorph = new System.Windows.Forms.RadioButton();
            this.rbtranslation = new System.Windows.Forms.RadioButton();
            this.rbexpand = new System.Windows.Forms.RadioButton();
            this.cbIsHdpowerProcessingmode = new System.Windows.Forms.CheckBox();
            this.cbIsEncrypted = new System.Windows.Forms.CheckBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.rbIsUse1fFormula = new System.Windows.Forms.RadioButton();
            this.rbIsUseabFormula = new System.Windows.Forms.RadioButton();
            this.label10 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.tbDatumNames = new System.Windows.Forms.TextBox();
            this.btAddPredefined = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tabCtrlPar.SuspendLayout();
            this.tabEllips.SuspendLayout();
            this.tabProj.SuspendLayout();
            this.tabConvert.SuspendLayout();
            this.tabPane.SuspendLayout();
            this.tabHFix.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPane2.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabCtrlPar
            // 
            resources.ApplyResources(this.tabCtrlPar, "tabCtrlPar");
            this.tabCtrlPar.Controls.Add(this.tabEllips);
            this.tabCtrlPar.Controls.Add(this.tabProj);
            this.tabCtrlPar.Controls.Add(this.tabConvert);
            this.tabCtrlPar.Controls.Add(this.tabRTKTide);
            this.tabCtrlPar.Controls.Add(this.tabPane);
            this.tabCtrlPar.Controls.Add(this.tabHFix);
            this.tabCtrlPar.Controls.Add(this.tabPage2);
            this.tabCtrlPar.Controls.Add(this.tabPane2);
            this.tabCtrlPar.Controls.Add(this.tabPage1);
            this.tabCtrlPar.Name = "tabCtrlPar";
            this.tabCtrlPar.SelectedIndex = 0;
            this.tabCtrlPar.TabStop = false;
            this.tabCtrlPar.SelectedIndexChanged += new System.EventHandler(this.tabCtrlPar_SelectedIndexChanged);
            this.tabCtrlPar.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabCtrlPar_Selecting);
            // 
            // tabEllips
            // 
            resources.ApplyResources(this.tabEllips, "tabEllips");
            this.tabEllips.Controls.Add(this.textDF);
            this.tabEllips.Controls.Add(this.textDA);
            this.tabEllips.Controls.Add(this.label4);
            this.tabEllips.Controls.Add(this.label5);
            this.tabEllips.Controls.Add(this.label6);
            this.tabEllips.Controls.Add(this.cBDEllipse);
            this.tabEllips.Controls.Add(this.textSF);
            this.tabEllips.Controls.Add(this.textSA);
            this.tabEllips.Controls.Add(this.label3);
            this.tabEllips.Controls.Add(this.label2);
            this.tabEllips.Controls.Add(this.label1);
            this.tabEllips.Controls.Add(this.cBSEllipse);
            this.tabEllips.Name = "tabEllips";
            this.tabEllips.UseVisualStyleBackColor = true;
            // 
            // textDF
            // 
            resources.ApplyResources(this.textDF, "textDF");
            this.textDF.Name = "textDF";
            this.textDF.ReadOnly = true;
            // 
            // textDA
            // 
            resources.ApplyResources(this.textDA, "textDA");
            this.textDA.Name = "textDA";
            this.textDA.ReadOnly = true;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // cBDEllipse
            // 
            resources.ApplyResources(this.cBDEllipse, "cBDEllipse");
            this.cBDEllipse.Name = "cBDEllipse";
            this.cBDEllipse.SelectedIndexChanged += new System.EventHandler(this.cBDEllipse_SelectedIndexChanged);
            // 
            // textSF
            // 
            resources.ApplyResources(this.textSF, "textSF");
            this.textSF.Name = "textSF";
            this.textSF.ReadOnly = true;
            // 
            // textSA
            // 
            resources.ApplyResources(this.textSA, "textSA");
            this.textSA.Name = "textSA";
            this.textSA.ReadOnly = true;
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
            // cBSEllipse
            // 
            resources.ApplyResources(this.cBSEllipse, "cBSEllipse");
            this.cBSEllipse.Name = "cBSEllipse";
            this.cBSEllipse.SelectedIndexChanged += new System.EventHandler(this.cBSEllipse_SelectedIndexChanged);
            // 
            // tabProj
            // 
            resources.ApplyResources(this.tabProj, "tabProj");
            this.tabProj.Controls.Add(this.cbTrueOrFlase);
            this.tabProj.Controls.Add(this.textInput);
            this.tabProj.Controls.Add(this.listProjection);
            this.tabProj.Controls.Add(this.cBProjection);
            this.tabProj.Controls.Add(this.label7);
            this.tabProj.Name = "tabProj";
            this.tabProj.UseVisualStyleBackColor = true;
            // 
            // cbTrueOrFlase
            // 
            resources.ApplyResources(this.cbTrueOrFlase, "cbTrueOrFlase");
            this.cbTrueOrFlase.Items.AddRange(new object[] {
            resources.GetString("cbTrueOrFlase.Items"),
            resources.GetString("cbTrueOrFlase.Items1")});
            this.cbTrueOrFlase.Name = "cbTrueOrFlase";
            // 
            // textInput
            // 
            resources.ApplyResources(this.textInput, "textInput");
            this.textInput.BackColor = System.Drawing.SystemColors.Window;
            this.textInput.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textInput.Name = "textInput";
            // 
            // listProjection
            // 
            resources.ApplyResources(this.listProjection, "listProjection");
            this.listProjection.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnName,
            this.columnInfo});
            this.listProjection.FullRowSelect = true;
            this.listProjection.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listProjection.MultiSelect = false;
            this.listProjection.Name = "listProjection";
            this.listProjection.UseCompatibleStateImageBehavior = false;
            this.listProjection.View = System.Windows.Forms.View.Details;
            this.listProjection.SelectedIndexChanged += new System.EventHandler(this.listProjection_SelectedIndexChanged);
            // 
            // columnName
            // 
            resources.ApplyResources(this.columnName, "columnName");
            // 
            // columnInfo
            // 
            resources.ApplyResources(this.columnInfo, "columnInfo");
            // 
            // cBProjection
            // 
            resources.ApplyResources(this.cBProjection, "cBProjection");
            this.cBProjection.Name = "cBProjection";
            this.cBProjection.SelectedIndexChanged += new System.EventHandler(this.cBProjection_SelectedIndexChanged);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // tabConvert
            // 
            resources.ApplyResources(this.tabConvert, "tabConvert");
            this.tabConvert.Controls.Add(this.cBConvert);
            this.tabConvert.Controls.Add(this.label16);
            this.tabConvert.Controls.Add(this.ctl7ParaEditor1);
            this.tabConvert.Controls.Add(this.ctlParaPolyRegressionEditor1);
            this.tabConvert.Name = "tabConvert";
            this.tabConvert.UseVisualStyleBackColor = true;
            // 
            // cBConvert
            // 
            resources.ApplyResources(this.cBConvert, "cBConvert");
            this.cBConvert.Name = "cBConvert";
            this.cBConvert.SelectedIndexChanged += new System.EventHandler(this.cBConvert_SelectedIndexChanged);
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // ctl7ParaEditor1
            // 
            resources.ApplyResources(this.ctl7ParaEditor1, "ctl7ParaEditor1");
            this.ctl7ParaEditor1.Name = "ctl7ParaEditor1";
            // 
            // ctlParaPolyRegressionEditor1
            // 
            resources.ApplyResources(this.ctlParaPolyRegressionEditor1, "ctlParaPolyRegressionEditor1");
            this.ctlParaPolyRegressionEditor1.Name = "ctlParaPolyRegressionEditor1";
            // 
            // tabRTKTide
            // 
            resources.ApplyResources(this.tabRTKTide, "tabRTKTide");
            this.tabRTKTide.Name = "tabRTKTide";
            this.tabRTKTide.UseVisualStyleBackColor = true;
            // 
            // tabPane
            // 
            resources.ApplyResources(this.tabPane, "tabPane");
            this.tabPane.Controls.Add(this.textPInput);
            this.tabPane.Controls.Add(this.cBPane);
            this.tabPane.Controls.Add(this.label28);
            this.tabPane.Controls.Add(this.ctlParaPolyFitEditor1);
            this.tabPane.Controls.Add(this.listXYGrid);
            this.tabPane.Controls.Add(this.cBXYGridFile);
            this.tabPane.Controls.Add(this.labelPane);
            this.tabPane.Name = "tabPane";
            this.tabPane.UseVisualStyleBackColor = true;
            // 
            // textPInput
            // 
            resources.ApplyResources(this.textPInput, "textPInput");
            this.textPInput.BackColor = System.Drawing.SystemColors.Window;
            this.textPInput.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textPInput.Name = "textPInput";
            // 
            // cBPane
            // 
            resources.ApplyResources(this.cBPane, "cBPane");
            this.cBPane.Name = "cBPane";
            this.cBPane.SelectedIndexChanged += new System.EventHandler(this.cBPane_SelectedIndexChanged);
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            // 
            // ctlParaPolyFitEditor1
            // 
            resources.ApplyResources(this.ctlParaPolyFitEditor1, "ctlParaPolyFitEditor1");
            this.ctlParaPolyFitEditor1.Name = "ctlParaPolyFitEditor1";
            // 
            // listXYGrid
            // 
            resources.ApplyResources(this.listXYGrid, "listXYGrid");
            this.listXYGrid.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.cHName,
            this.cHData});
            this.listXYGrid.FullRowSelect = true;
            this.listXYGrid.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listXYGrid.MultiSelect = false;
            this.listXYGrid.Name = "listXYGrid";
            this.listXYGrid.UseCompatibleStateImageBehavior = false;
            this.listXYGrid.View = System.Windows.Forms.View.Details;
            this.listXYGrid.SelectedIndexChanged += new System.EventHandler(this.listXYGrid_SelectedIndexChanged);
            // 
            // cHName
            // 
            resources.ApplyResources(this.cHName, "cHName");
            // 
            // cHData
            // 
            resources.ApplyResources(this.cHData, "cHData");
            // 
            // cBXYGridFile
            // 
            resources.ApplyResources(this.cBXYGridFile, "cBXYGridFile");
            this.cBXYGridFile.Name = "cBXYGridFile";
            this.cBXYGridFile.SelectedIndexChanged += new System.EventHandler(this.cBXYGridFile_SelectedIndexChanged);
            // 
            // labelPane
            // 
            resources.ApplyResources(this.labelPane, "labelPane");
            this.labelPane.Name = "labelPane";
            // 
            // tabHFix
            // 
            resources.ApplyResources(this.tabHFix, "tabHFix");
            this.tabHFix.Controls.Add(this.textHInput);
            this.tabHFix.Controls.Add(this.listHFix);
            this.tabHFix.Controls.Add(this.cBHeightFix);
            this.tabHFix.Controls.Add(this.label9);
            this.tabHFix.Controls.Add(this.cBHFixFile);
            this.tabHFix.Controls.Add(this.cBHCaluse);
            this.tabHFix.Controls.Add(this.labelHModel);
            this.tabHFix.Name = "tabHFix";
            this.tabHFix.UseVisualStyleBackColor = true;
            // 
            // textHInput
            // 
            resources.ApplyResources(this.textHInput, "textHInput");
            this.textHInput.BackColor = System.Drawing.SystemColors.Window;
            this.textHInput.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textHInput.Name = "textHInput";
            // 
            // listHFix
            // 
            resources.ApplyResources(this.listHFix, "listHFix");
            this.listHFix.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listHFix.FullRowSelect = true;
            this.listHFix.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listHFix.MultiSelect = false;
            this.listHFix.Name = "listHFix";
            this.listHFix.UseCompatibleStateImageBehavior = false;
            this.listHFix.View = System.Windows.Forms.View.Details;
            this.listHFix.SelectedIndexChanged += new System.EventHandler(this.listHFix_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // cBHeightFix
            // 
            resources.ApplyResources(this.cBHeightFix, "cBHeightFix");
            this.cBHeightFix.Name = "cBHeightFix";
            this.cBHeightFix.SelectedIndexChanged += new System.EventHandler(this.cBHeightFix_SelectedIndexChanged);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // cBHFixFile
            // 
            resources.ApplyResources(this.cBHFixFile, "cBHFixFile");
            this.cBHFixFile.Name = "cBHFixFile";
            this.cBHFixFile.SelectedIndexChanged += new System.EventHandler(this.cBHFixFile_SelectedIndexChanged);
            // 
            // cBHCaluse
            // 
            resources.ApplyResources(this.cBHCaluse, "cBHCaluse");
            this.cBHCaluse.Name = "cBHCaluse";
            this.cBHCaluse.SelectedIndexChanged += new System.EventHandler(this.cBHCaluse_SelectedIndexChanged);
            // 
            // labelHModel
            // 
            resources.ApplyResources(this.labelHModel, "labelHModel");
            this.labelHModel.Name = "labelHModel";
            // 
            // tabPage2
            // 
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Controls.Add(this.groupBox1);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.textBoxOffsetH);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.textBoxOffsetY);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.textBoxOffsetX);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // textBoxOffsetH
            // 
            resources.ApplyResources(this.textBoxOffsetH, "textBoxOffsetH");
            this.textBoxOffsetH.Name = "textBoxOffsetH";
            this.textBoxOffsetH.TextChanged += new System.EventHandler(this.textBoxOffsetH_TextChanged);
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // textBoxOffsetY
            // 
            resources.ApplyResources(this.textBoxOffsetY, "textBoxOffsetY");
            this.textBoxOffsetY.Name = "textBoxOffsetY";
            this.textBoxOffsetY.TextChanged += new System.EventHandler(this.textBoxOffsetY_TextChanged);
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // textBoxOffsetX
            // 
            resources.ApplyResources(this.textBoxOffsetX, "textBoxOffsetX");
            this.textBoxOffsetX.Name = "textBoxOffsetX";
            this.textBoxOffsetX.TextChanged += new System.EventHandler(this.textBoxOffsetX_TextChanged);
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // tabPane2
            // 
            resources.ApplyResources(this.tabPane2, "tabPane2");
            this.tabPane2.Controls.Add(this.cbLGridFile);
            this.tabPane2.Controls.Add(this.cbBGridFile);
            this.tabPane2.Controls.Add(this.cBXYGridFile2);
            this.tabPane2.Controls.Add(this.cbIsenableLGrid);
            this.tabPane2.Controls.Add(this.cbIsenableBGrid);
            this.tabPane2.Controls.Add(this.cbIsenable2ndXYGrid);
            this.tabPane2.Name = "tabPane2";
            this.tabPane2.UseVisualStyleBackColor = true;
            this.tabPane2.Click += new System.EventHandler(this.tabPane2_Click);
            // 
            // cbLGridFile
            // 
            resources.ApplyResources(this.cbLGridFile, "cbLGridFile");
            this.cbLGridFile.Name = "cbLGridFile";
            this.cbLGridFile.SelectedIndexChanged += new System.EventHandler(this.cbLGridFile_SelectedIndexChanged);
            // 
            // cbBGridFile
            // 
            resources.ApplyResources(this.cbBGridFile, "cbBGridFile");
            this.cbBGridFile.Name = "cbBGridFile";
            this.cbBGridFile.SelectedIndexChanged += new System.EventHandler(this.cbBGridFile_SelectedIndexChanged);
            // 
            // cBXYGridFile2
            // 
            resources.ApplyResources(this.cBXYGridFile2, "cBXYGridFile2");
            this.cBXYGridFile2.Name = "cBXYGridFile2";
            this.cBXYGridFile2.SelectedIndexChanged += new System.EventHandler(this.cBXYGridFile2_SelectedIndexChanged);
            // 
            // cbIsenableLGrid
            // 
            resources.ApplyResources(this.cbIsenableLGrid, "cbIsenableLGrid");
            this.cbIsenableLGrid.Name = "cbIsenableLGrid";
            // 
            // cbIsenableBGrid
            // 
            resources.ApplyResources(this.cbIsenableBGrid, "cbIsenableBGrid");
            this.cbIsenableBGrid.Name = "cbIsenableBGrid";
            // 
            // cbIsenable2ndXYGrid
            // 
            resources.ApplyResources(this.cbIsenable2ndXYGrid, "cbIsenable2ndXYGrid");
            this.cbIsenable2ndXYGrid.Name = "cbIsenable2ndXYGrid";
            // 
            // tabPage1
            // 
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Controls.Add(this.panel4);
            this.tabPage1.Controls.Add(this.panel5);
            this.tabPage1.Controls.Add(this.cbIsHdpowerProcessingmode);
            this.tabPage1.Controls.Add(this.cbIsEncrypted);
            this.tabPage1.Controls.Add(this.label12);
            this.tabPage1.Controls.Add(this.label15);
            this.tabPage1.Controls.Add(this.panel3);
            this.tabPage1.Controls.Add(this.label10);
            this.tabPage1.Controls.Add(this.label8);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // panel4
            // 
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Controls.Add(this.rbIsUseFullFormula);
            this.panel4.Controls.Add(this.rbIsUseSimpleFormula);
            this.panel4.Name = "panel4";
            // 
            // rbIsUseFullFormula
            // 
            resources.ApplyResources(this.rbIsUseFullFormula, "rbIsUseFullFormula");
            this.rbIsUseFullFormula.Name = "rbIsUseFullFormula";
            this.rbIsUseFullFormula.CheckedChanged += new System.EventHandler(this.rbIsUseFullFormula_CheckedChanged);
            // 
            // rbIsUseSimpleFormula
            // 
            resources.ApplyResources(this.rbIsUseSimpleFormula, "rbIsUseSimpleFormula");
            this.rbIsUseSimpleFormula.Checked = true;
            this.rbIsUseSimpleFormula.Name = "rbIsUseSimpleFormula";
            this.rbIsUseSimpleFormula.TabStop = true;
            this.rbIsUseSimpleFormula.CheckedChanged += new System.EventHandler(this.rbIsUseSimpleFormula_CheckedChanged);
            // 
            // panel5
            // 
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Controls.Add(this.rbunknow);
            this.panel5.Controls.Add(this.rbmorph);
            this.panel5.Controls.Add(this.rbtranslation);
            this.panel5.Controls.Add(this.rbexpand);
            this.panel5.Name = "panel5";
            // 
            // rbunknow
            // 
            resources.ApplyResources(this.rbunknow, "rbunknow");
            this.rbunknow.Checked = true;
            this.rbunknow.Name = "rbunknow";
            this.rbunknow.TabStop = true;
            this.rbunknow.CheckedChanged += new System.EventHandler(this.rbexpand_CheckedChanged);
            // 
            // rbmorph
            // 
            resources.ApplyResources(this.rbmorph, "rbmorph");
            this.rbmorph.Name = "rbmorph";
            this.rbmorph.CheckedChanged += new System.EventHandler(this.rbexpand_CheckedChanged);
            // 
            // rbtranslation
            // 
            resources.ApplyResources(this.rbtranslation, "rbtranslation");
            this.rbtranslation.Name = "rbtranslation";
            this.rbtranslation.CheckedChanged += new System.EventHandler(this.rbexpand_CheckedChanged);
            // 
            // rbexpand
            // 
            resources.ApplyResources(this.rbexpand, "rbexpand");
            this.rbexpand.Name = "rbexpand";
            this.rbexpand.CheckedChanged += new System.EventHandler(this.rbexpand_CheckedChanged);
            // 
            // cbIsHdpowerProcessingmode
            // 
            resources.ApplyResources(this.cbIsHdpowerProcessingmode, "cbIsHdpowerProcessingmode");
            this.cbIsHdpowerProcessingmode.Name = "cbIsHdpowerProcessingmode";
            this.cbIsHdpowerProcessingmode.CheckedChanged += new System.EventHandler(this.cbIsHdpowerProcessingmode_CheckedChanged);
            // 
            // cbIsEncrypted
            // 
            resources.ApplyResources(this.cbIsEncrypted, "cbIsEncrypted");
            this.cbIsEncrypted.Name = "cbIsEncrypted";
            this.cbIsEncrypted.CheckStateChanged += new System.EventHandler(this.cbIsEncrypted_CheckStateChanged);
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Controls.Add(this.rbIsUse1fFormula);
            this.panel3.Controls.Add(this.rbIsUseabFormula);
            this.panel3.Name = "panel3";
            // 
            // rbIsUse1fFormula
            // 
            resources.ApplyResources(this.rbIsUse1fFormula, "rbIsUse1fFormula");
            this.rbIsUse1fFormula.Checked = true;
            this.rbIsUse1fFormula.Name = "rbIsUse1fFormula";
            this.rbIsUse1fFormula.TabStop = true;
            this.rbIsUse1fFormula.CheckedChanged += new System.EventHandler(this.rbIsUse1fFormula_CheckedChanged);
            // 
            // rbIsUseabFormula
            // 
            resources.ApplyResources(this.rbIsUseabFormula, "rbIsUseabFormula");
            this.rbIsUseabFormula.Name = "rbIsUseabFormula";
            this.rbIsUseabFormula.CheckedChanged += new System.EventHandler(this.rbIsUseabFormula_CheckedChanged);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.tbDatumNames);
            this.panel1.Controls.Add(this.btAddPredefined);
            this.panel1.Controls.Add(this.buttonSave);
            this.panel1.Controls.Add(this.comboBox1);
            this.panel1.Name = "panel1";
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // tbDatumNames
            // 
            resources.ApplyResources(this.tbDatumNames, "tbDatumNames");
            this.tbDatumNames.Name = "tbDatumNames";
            this.tbDatumNames.TextChanged += new System.EventHandler(this.cBDatumNames_TextChanged);
            // 
            // btAddPredefined
            // 
            resources.ApplyResources(this.btAddPredefined, "btAddPredefined");
            this.btAddPredefined.Name = "btAddPredefined";
            this.btAddPredefined.Click += new System.EventHandler(this.btAddPredefined_Click);
            // 
            // buttonSave
            // 
            resources.ApplyResources(this.buttonSave, "buttonSave");
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // comboBox1
            // 
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.DropDownWidth = 300;
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.DropDown += new System.EventHandler(this.comboBox1_DropDown);
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.tabCtrlPar);
            this.panel2.Name = "panel2";
            // 
            // CoordSetCE
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "CoordSetCE";
            this.tabCtrlPar.ResumeLayout(false);
            this.tabEllips.ResumeLayout(false);
            this.tabEllips.PerformLayout();
            this.tabProj.ResumeLayout(false);
            this.tabProj.PerformLayout();
            this.tabConvert.ResumeLayout(false);
            this.tabPane.ResumeLayout(false);
            this.tabPane.PerformLayout();
            this.tabHFix.ResumeLayout(false);
            this.tabHFix.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabPane2.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabCtrlPar;
        private System.Windows.Forms.TabPage tabProj;
        private System.Windows.Forms.ListView listProjection;
        private System.Windows.Forms.ColumnHeader columnName;
        private System.Windows.Forms.ColumnHeader columnInfo;
        private System.Windows.Forms.ColumnHeader cHData;
        private System.Windows.Forms.ComboBox cBProjection;
        private System.Windows.Forms.TextBox textInput;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cbTrueOrFlase;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.RadioButton rbIsUseabFormula;
        private System.Windows.Forms.RadioButton rbIsUse1fFormula;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox textBoxOffsetX;
        private System.Windows.Forms.TextBox textBoxOffsetY;
        private System.Windows.Forms.CheckBox cbIsHdpowerProcessingmode;
        private System.Windows.Forms.TextBox textBoxOffsetH;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.RadioButton rbunknow;
        private System.Windows.Forms.RadioButton rbmorph;
        private System.Windows.Forms.RadioButton rbexpand;
        private System.Windows.Forms.RadioButton rbtranslation;
        private System.Windows.Forms.CheckBox cbIsEncrypted;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.RadioButton rbIsUseSimpleFormula;
        private System.Windows.Forms.RadioButton rbIsUseFullFormula;
        private System.Windows.Forms.TextBox tbDatumNames;
        private System.Windows.Forms.ComboBox cBXYGridFile;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox cbBGridFile;
        private System.Windows.Forms.CheckBox cbIsenableBGrid;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button btAddPredefined;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.TabPage tabEllips;
        private System.Windows.Forms.TextBox textSF;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textDA;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cBSEllipse;
        private System.Windows.Forms.TextBox textDF;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cBDEllipse;
        private System.Windows.Forms.TextBox textSA;
        private System.Windows.Forms.TabPage tabRTKTide;
        private System.Windows.Forms.TabPage tabConvert;
        private System.Windows.Forms.ComboBox cBConvert;
        private System.Windows.Forms.Label label16;
        private ctl7ParaEditor ctl7ParaEditor1;
        private ctlParaPolyFitEditor ctlParaPolyFitEditor1;
        private ctlParaPolyRegressionEditor ctlParaPolyRegressionEditor1;
        private System.Windows.Forms.TabPage tabHFix;
        private System.Windows.Forms.ListView listHFix;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ComboBox cBHeightFix;
        private System.Windows.Forms.TextBox textHInput;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label labelHModel;
        private System.Windows.Forms.ComboBox cBHCaluse;
        private System.Windows.Forms.ComboBox cBHFixFile;
        private System.Windows.Forms.TabPage tabPane;
        private System.Windows.Forms.TextBox textPInput;
        private System.Windows.Forms.ComboBox cBPane;
        private System.Windows.Forms.Label labelPane;
        private System.Windows.Forms.ListView listXYGrid;
        private System.Windows.Forms.ColumnHeader cHName;
        private System.Windows.Forms.TabPage tabPane2;
        private System.Windows.Forms.ComboBox cBXYGridFile2;
        private System.Windows.Forms.CheckBox cbIsenable2ndXYGrid;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.CheckBox cbIsenableLGrid;
        private System.Windows.Forms.ComboBox cbLGridFile;
    }
}
