namespace FDeviceConnect
{
	public partial class BeamCorrectForm
	{
		#region Windows Form 設計工具產生的程式碼

		/// <summary>
		/// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器修改
		/// 這個方法的內容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BeamCorrectForm));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			this.gbxBeam = new System.Windows.Forms.GroupBox();
			this.tbxColum15 = new System.Windows.Forms.TextBox();
			this.cmsRightClickMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.tsmiCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiFillin = new System.Windows.Forms.ToolStripMenuItem();
			this.tbxColum14 = new System.Windows.Forms.TextBox();
			this.tbxColum13 = new System.Windows.Forms.TextBox();
			this.tbxColum12 = new System.Windows.Forms.TextBox();
			this.tbxColum11 = new System.Windows.Forms.TextBox();
			this.tbxColum10 = new System.Windows.Forms.TextBox();
			this.tbxColum09 = new System.Windows.Forms.TextBox();
			this.tbxColum08 = new System.Windows.Forms.TextBox();
			this.tbxColum07 = new System.Windows.Forms.TextBox();
			this.tbxColum06 = new System.Windows.Forms.TextBox();
			this.tbxColum05 = new System.Windows.Forms.TextBox();
			this.tbxColum04 = new System.Windows.Forms.TextBox();
			this.tbxColum03 = new System.Windows.Forms.TextBox();
			this.tbxColum02 = new System.Windows.Forms.TextBox();
			this.tbxColum01 = new System.Windows.Forms.TextBox();
			this.tbxColum00 = new System.Windows.Forms.TextBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.btnReading = new System.Windows.Forms.Button();
			this.btnSending = new System.Windows.Forms.Button();
			this.tbxInfos = new System.Windows.Forms.TextBox();
			this.btnClose = new System.Windows.Forms.Button();
			this.splitBtnDrop = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.tsmiDefault = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmi1200K = new System.Windows.Forms.ToolStripMenuItem();
			this.sbtnDefault = new UpgradeCollector.Controls.Component.SplitButton();
			this.pnlCorrectSend = new System.Windows.Forms.Panel();
			this.cbxBruning = new System.Windows.Forms.CheckBox();
			this.gbxSendInfo = new System.Windows.Forms.GroupBox();
			this.btnCorrectSend = new System.Windows.Forms.Button();
			this.lblBottomLine = new System.Windows.Forms.Label();
			this.lblMiddleLine1 = new System.Windows.Forms.Label();
			this.btnInputData = new System.Windows.Forms.Button();
			this.lblTopLine = new System.Windows.Forms.Label();
			this.gbxContainer = new System.Windows.Forms.GroupBox();
			this.pnlInputData = new System.Windows.Forms.Panel();
			this.btnInput = new System.Windows.Forms.Button();
			this.rowMergeView1 = new FCollector.Controls.RowMergeView();
			this.Column1 = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.Column2 = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.btnDataCheck = new System.Windows.Forms.Button();
			this.btnDataClear = new System.Windows.Forms.Button();
			this.rdb2 = new System.Windows.Forms.RadioButton();
			this.rdb1 = new System.Windows.Forms.RadioButton();
			this.rdb0 = new System.Windows.Forms.RadioButton();
			this.lblSurMethod = new System.Windows.Forms.Label();
			this.btnInputOK = new System.Windows.Forms.Button();
			this.btnDelete = new System.Windows.Forms.Button();
			this.btnAdd = new System.Windows.Forms.Button();
			this.lblTableName = new System.Windows.Forms.Label();
			this.gbxBeam.SuspendLayout();
			this.cmsRightClickMenu.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			this.splitBtnDrop.SuspendLayout();
			this.pnlCorrectSend.SuspendLayout();
			this.gbxSendInfo.SuspendLayout();
			this.gbxContainer.SuspendLayout();
			this.pnlInputData.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.rowMergeView1)).BeginInit();
			this.SuspendLayout();
			// 
			// gbxBeam
			// 
			this.gbxBeam.Controls.Add(this.tbxColum15);
			this.gbxBeam.Controls.Add(this.tbxColum14);
			this.gbxBeam.Controls.Add(this.tbxColum13);
			this.gbxBeam.Controls.Add(this.tbxColum12);
			this.gbxBeam.Controls.Add(this.tbxColum11);
			this.gbxBeam.Controls.Add(this.tbxColum10);
			this.gbxBeam.Controls.Add(this.tbxColum09);
			this.gbxBeam.Controls.Add(this.tbxColum08);
			this.gbxBeam.Controls.Add(this.tbxColum07);
			this.gbxBeam.Controls.Add(this.tbxColum06);
			this.gbxBeam.Controls.Add(this.tbxColum05);
			this.gbxBeam.Controls.Add(this.tbxColum04);
			this.gbxBeam.Controls.Add(this.tbxColum03);
			this.gbxBeam.Controls.Add(this.tbxColum02);
			this.gbxBeam.Controls.Add(this.tbxColum01);
			this.gbxBeam.Controls.Add(this.tbxColum00);
			this.gbxBeam.Controls.Add(this.pictureBox1);
			this.gbxBeam.Controls.Add(this.pictureBox2);
			resources.ApplyResources(this.gbxBeam, "gbxBeam");
			this.gbxBeam.Name = "gbxBeam";
			this.gbxBeam.TabStop = false;
			this.gbxBeam.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Mouse_Click);
			// 
			// tbxColum15
			// 
			this.tbxColum15.BackColor = System.Drawing.SystemColors.Window;
			this.tbxColum15.ContextMenuStrip = this.cmsRightClickMenu;
			resources.ApplyResources(this.tbxColum15, "tbxColum15");
			this.tbxColum15.Name = "tbxColum15";
			this.tbxColum15.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
			this.tbxColum15.Leave += new System.EventHandler(this.Colums_Leave);
			// 
			// cmsRightClickMenu
			// 
			this.cmsRightClickMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiCopy,
            this.tsmiFillin});
			this.cmsRightClickMenu.Name = "cmsRightClickMenu";
			resources.ApplyResources(this.cmsRightClickMenu, "cmsRightClickMenu");
			// 
			// tsmiCopy
			// 
			this.tsmiCopy.Name = "tsmiCopy";
			resources.ApplyResources(this.tsmiCopy, "tsmiCopy");
			this.tsmiCopy.Click += new System.EventHandler(this.tsmiCopy_Click);
			// 
			// tsmiFillin
			// 
			this.tsmiFillin.Name = "tsmiFillin";
			resources.ApplyResources(this.tsmiFillin, "tsmiFillin");
			this.tsmiFillin.Click += new System.EventHandler(this.tsmiFillin_Click);
			// 
			// tbxColum14
			// 
			this.tbxColum14.BackColor = System.Drawing.SystemColors.Window;
			this.tbxColum14.ContextMenuStrip = this.cmsRightClickMenu;
			resources.ApplyResources(this.tbxColum14, "tbxColum14");
			this.tbxColum14.Name = "tbxColum14";
			this.tbxColum14.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
			this.tbxColum14.Leave += new System.EventHandler(this.Colums_Leave);
			// 
			// tbxColum13
			// 
			this.tbxColum13.BackColor = System.Drawing.SystemColors.Window;
			this.tbxColum13.ContextMenuStrip = this.cmsRightClickMenu;
			resources.ApplyResources(this.tbxColum13, "tbxColum13");
			this.tbxColum13.Name = "tbxColum13";
			this.tbxColum13.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
			this.tbxColum13.Leave += new System.EventHandler(this.Colums_Leave);
			// 
			// tbxColum12
			// 
			this.tbxColum12.BackColor = System.Drawing.SystemColors.Window;
			this.tbxColum12.ContextMenuStrip = this.cmsRightClickMenu;
			resources.ApplyResources(this.tbxColum12, "tbxColum12");
			this.tbxColum12.Name = "tbxColum12";
			this.tbxColum12.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
			this.tbxColum12.Leave += new System.EventHandler(this.Colums_Leave);
			// 
			// tbxColum11
			// 
			this.tbxColum11.BackColor = System.Drawing.SystemColors.Window;
			this.tbxColum11.ContextMenuStrip = this.cmsRightClickMenu;
			resources.ApplyResources(this.tbxColum11, "tbxColum11");
			this.tbxColum11.Name = "tbxColum11";
			this.tbxColum11.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
			this.tbxColum11.Leave += new System.EventHandler(this.Colums_Leave);
			// 
			// tbxColum10
			// 
			this.tbxColum10.BackColor = System.Drawing.SystemColors.Window;
			this.tbxColum10.ContextMenuStrip = this.cmsRightClickMenu;
			resources.ApplyResources(this.tbxColum10, "tbxColum10");
			this.tbxColum10.Name = "tbxColum10";
			this.tbxColum10.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
			this.tbxColum10.Leave += new System.EventHandler(this.Colums_Leave);
			// 
			// tbxColum09
			// 
			this.tbxColum09.BackColor = System.Drawing.SystemColors.Window;
			this.tbxColum09.ContextMenuStrip = this.cmsRightClickMenu;
			resources.ApplyResources(this.tbxColum09, "tbxColum09");
			this.tbxColum09.Name = "tbxColum09";
			this.tbxColum09.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
			this.tbxColum09.Leave += new System.EventHandler(this.Colums_Leave);
			// 
			// tbxColum08
			// 
			this.tbxColum08.BackColor = System.Drawing.SystemColors.Window;
			this.tbxColum08.ContextMenuStrip = this.cmsRightClickMenu;
			resources.ApplyResources(this.tbxColum08, "tbxColum08");
			this.tbxColum08.Name = "tbxColum08";
			this.tbxColum08.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
			this.tbxColum08.Leave += new System.EventHandler(this.Colums_Leave);
			// 
			// tbxColum07
			// 
			this.tbxColum07.BackColor = System.Drawing.SystemColors.Window;
			this.tbxColum07.ContextMenuStrip = this.cmsRightClickMenu;
			resources.ApplyResources(this.tbxColum07, "tbxColum07");
			this.tbxColum07.Name = "tbxColum07";
			this.tbxColum07.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
			this.tbxColum07.Leave += new System.EventHandler(this.Colums_Leave);
			// 
			// tbxColum06
			// 
			this.tbxColum06.BackColor = System.Drawing.SystemColors.Window;
			this.tbxColum06.ContextMenuStrip = this.cmsRightClickMenu;
			resources.ApplyResources(this.tbxColum06, "tbxColum06");
			this.tbxColum06.Name = "tbxColum06";
			this.tbxColum06.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
			this.tbxColum06.Leave += new System.EventHandler(this.Colums_Leave);
			// 
			// tbxColum05
			// 
			this.tbxColum05.BackColor = System.Drawing.SystemColors.Window;
			this.tbxColum05.ContextMenuStrip = this.cmsRightClickMenu;
			resources.ApplyResources(this.tbxColum05, "tbxColum05");
			this.tbxColum05.Name = "tbxColum05";
			this.tbxColum05.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
			this.tbxColum05.Leave += new System.EventHandler(this.Colums_Leave);
			// 
			// tbxColum04
			// 
			this.tbxColum04.BackColor = System.Drawing.SystemColors.Window;
			this.tbxColum04.ContextMenuStrip = this.cmsRightClickMenu;
			resources.ApplyResources(this.tbxColum04, "tbxColum04");
			this.tbxColum04.Name = "tbxColum04";
			this.tbxColum04.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
			this.tbxColum04.Leave += new System.EventHandler(this.Colums_Leave);
			// 
			// tbxColum03
			// 
			this.tbxColum03.BackColor = System.Drawing.SystemColors.Window;
			this.tbxColum03.ContextMenuStrip = this.cmsRightClickMenu;
			resources.ApplyResources(this.tbxColum03, "tbxColum03");
			this.tbxColum03.Name = "tbxColum03";
			this.tbxColum03.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
			this.tbxColum03.Leave += new System.EventHandler(this.Colums_Leave);
			// 
			// tbxColum02
			// 
			this.tbxColum02.BackColor = System.Drawing.SystemColors.Window;
			this.tbxColum02.ContextMenuStrip = this.cmsRightClickMenu;
			resources.ApplyResources(this.tbxColum02, "tbxColum02");
			this.tbxColum02.Name = "tbxColum02";
			this.tbxColum02.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
			this.tbxColum02.Leave += new System.EventHandler(this.Colums_Leave);
			// 
			// tbxColum01
			// 
			this.tbxColum01.BackColor = System.Drawing.SystemColors.Window;
			this.tbxColum01.ContextMenuStrip = this.cmsRightClickMenu;
			resources.ApplyResources(this.tbxColum01, "tbxColum01");
			this.tbxColum01.Name = "tbxColum01";
			this.tbxColum01.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
			this.tbxColum01.Leave += new System.EventHandler(this.Colums_Leave);
			// 
			// tbxColum00
			// 
			this.tbxColum00.BackColor = System.Drawing.SystemColors.Window;
			this.tbxColum00.ContextMenuStrip = this.cmsRightClickMenu;
			resources.ApplyResources(this.tbxColum00, "tbxColum00");
			this.tbxColum00.Name = "tbxColum00";
			this.tbxColum00.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
			this.tbxColum00.Leave += new System.EventHandler(this.Colums_Leave);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = global::FDeviceConnect.Properties.Resources.GR_BEAM;
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			this.pictureBox1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Mouse_Click);
			// 
			// pictureBox2
			// 
			this.pictureBox2.Image = global::FDeviceConnect.Properties.Resources.GR_RN;
			resources.ApplyResources(this.pictureBox2, "pictureBox2");
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.TabStop = false;
			this.pictureBox2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Mouse_Click);
			// 
			// btnReading
			// 
			resources.ApplyResources(this.btnReading, "btnReading");
			this.btnReading.Name = "btnReading";
			this.btnReading.UseVisualStyleBackColor = true;
			this.btnReading.Click += new System.EventHandler(this.btnReading_Click);
			// 
			// btnSending
			// 
			resources.ApplyResources(this.btnSending, "btnSending");
			this.btnSending.Name = "btnSending";
			this.btnSending.UseVisualStyleBackColor = true;
			this.btnSending.Click += new System.EventHandler(this.btnSending_Click);
			// 
			// tbxInfos
			// 
			resources.ApplyResources(this.tbxInfos, "tbxInfos");
			this.tbxInfos.Name = "tbxInfos";
			// 
			// btnClose
			// 
			resources.ApplyResources(this.btnClose, "btnClose");
			this.btnClose.Name = "btnClose";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// splitBtnDrop
			// 
			this.splitBtnDrop.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiDefault,
            this.tsmi1200K});
			this.splitBtnDrop.Name = "splitBtnDrop";
			resources.ApplyResources(this.splitBtnDrop, "splitBtnDrop");
			// 
			// tsmiDefault
			// 
			this.tsmiDefault.Name = "tsmiDefault";
			resources.ApplyResources(this.tsmiDefault, "tsmiDefault");
			this.tsmiDefault.Click += new System.EventHandler(this.ShowExampleInfo_Click);
			// 
			// tsmi1200K
			// 
			this.tsmi1200K.Name = "tsmi1200K";
			resources.ApplyResources(this.tsmi1200K, "tsmi1200K");
			this.tsmi1200K.Click += new System.EventHandler(this.ShowExampleInfo_Click);
			// 
			// sbtnDefault
			// 
			resources.ApplyResources(this.sbtnDefault, "sbtnDefault");
			this.sbtnDefault.ContextMenuStrip = this.splitBtnDrop;
			this.sbtnDefault.Name = "sbtnDefault";
			this.sbtnDefault.UseVisualStyleBackColor = true;
			this.sbtnDefault.Click += new System.EventHandler(this.btnDefault_Click);
			// 
			// pnlCorrectSend
			// 
			this.pnlCorrectSend.Controls.Add(this.cbxBruning);
			this.pnlCorrectSend.Controls.Add(this.gbxSendInfo);
			this.pnlCorrectSend.Controls.Add(this.gbxBeam);
			this.pnlCorrectSend.Controls.Add(this.btnReading);
			this.pnlCorrectSend.Controls.Add(this.btnSending);
			this.pnlCorrectSend.Controls.Add(this.sbtnDefault);
			resources.ApplyResources(this.pnlCorrectSend, "pnlCorrectSend");
			this.pnlCorrectSend.Name = "pnlCorrectSend";
			// 
			// cbxBruning
			// 
			resources.ApplyResources(this.cbxBruning, "cbxBruning");
			this.cbxBruning.Name = "cbxBruning";
			this.cbxBruning.UseVisualStyleBackColor = true;
			this.cbxBruning.CheckedChanged += new System.EventHandler(this.cbxBruning_CheckedChanged);
			// 
			// gbxSendInfo
			// 
			this.gbxSendInfo.Controls.Add(this.tbxInfos);
			resources.ApplyResources(this.gbxSendInfo, "gbxSendInfo");
			this.gbxSendInfo.Name = "gbxSendInfo";
			this.gbxSendInfo.TabStop = false;
			// 
			// btnCorrectSend
			// 
			resources.ApplyResources(this.btnCorrectSend, "btnCorrectSend");
			this.btnCorrectSend.BackColor = System.Drawing.SystemColors.Control;
			this.btnCorrectSend.FlatAppearance.BorderColor = System.Drawing.SystemColors.ActiveBorder;
			this.btnCorrectSend.FlatAppearance.BorderSize = 0;
			this.btnCorrectSend.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ControlLight;
			this.btnCorrectSend.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnCorrectSend.Name = "btnCorrectSend";
			this.btnCorrectSend.UseVisualStyleBackColor = false;
			this.btnCorrectSend.Click += new System.EventHandler(this.btn_Click);
			// 
			// lblBottomLine
			// 
			this.lblBottomLine.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.lblBottomLine, "lblBottomLine");
			this.lblBottomLine.Name = "lblBottomLine";
			// 
			// lblMiddleLine1
			// 
			this.lblMiddleLine1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.lblMiddleLine1, "lblMiddleLine1");
			this.lblMiddleLine1.Name = "lblMiddleLine1";
			// 
			// btnInputData
			// 
			resources.ApplyResources(this.btnInputData, "btnInputData");
			this.btnInputData.BackColor = System.Drawing.SystemColors.Control;
			this.btnInputData.FlatAppearance.BorderColor = System.Drawing.SystemColors.ActiveBorder;
			this.btnInputData.FlatAppearance.BorderSize = 0;
			this.btnInputData.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ControlLight;
			this.btnInputData.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnInputData.Name = "btnInputData";
			this.btnInputData.UseVisualStyleBackColor = false;
			this.btnInputData.Click += new System.EventHandler(this.btn_Click);
			// 
			// lblTopLine
			// 
			this.lblTopLine.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.lblTopLine, "lblTopLine");
			this.lblTopLine.Name = "lblTopLine";
			// 
			// gbxContainer
			// 
			this.gbxContainer.Controls.Add(this.pnlInputData);
			this.gbxContainer.Controls.Add(this.pnlCorrectSend);
			resources.ApplyResources(this.gbxContainer, "gbxContainer");
			this.gbxContainer.Name = "gbxContainer";
			this.gbxContainer.TabStop = false;
			// 
			// pnlInputData
			// 
			this.pnlInputData.Controls.Add(this.btnInput);
			this.pnlInputData.Controls.Add(this.rowMergeView1);
			this.pnlInputData.Controls.Add(this.btnDataCheck);
			this.pnlInputData.Controls.Add(this.btnDataClear);
			this.pnlInputData.Controls.Add(this.rdb2);
			this.pnlInputData.Controls.Add(this.rdb1);
			this.pnlInputData.Controls.Add(this.rdb0);
			this.pnlInputData.Controls.Add(this.lblSurMethod);
			this.pnlInputData.Controls.Add(this.btnInputOK);
			this.pnlInputData.Controls.Add(this.btnDelete);
			this.pnlInputData.Controls.Add(this.btnAdd);
			this.pnlInputData.Controls.Add(this.lblTableName);
			resources.ApplyResources(this.pnlInputData, "pnlInputData");
			this.pnlInputData.Name = "pnlInputData";
			// 
			// btnInput
			// 
			resources.ApplyResources(this.btnInput, "btnInput");
			this.btnInput.Name = "btnInput";
			this.btnInput.UseVisualStyleBackColor = true;
			this.btnInput.Click += new System.EventHandler(this.btnInput_Click);
			// 
			// rowMergeView1
			// 
			this.rowMergeView1.AllowUserToAddRows = false;
			this.rowMergeView1.AllowUserToDeleteRows = false;
			this.rowMergeView1.BackgroundColor = System.Drawing.SystemColors.Window;
			this.rowMergeView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.rowMergeView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5});
			resources.ApplyResources(this.rowMergeView1, "rowMergeView1");
			this.rowMergeView1.GridColor = System.Drawing.SystemColors.ControlDark;
			this.rowMergeView1.Name = "rowMergeView1";
			this.rowMergeView1.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
			this.rowMergeView1.RowTemplate.Height = 23;
			this.rowMergeView1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Mouse_Click);
			// 
			// Column1
			// 
			this.Column1.DataPropertyName = "Data1";
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.Column1.DefaultCellStyle = dataGridViewCellStyle1;
			this.Column1.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
			resources.ApplyResources(this.Column1, "Column1");
			this.Column1.Items.AddRange(new object[] {
            "Item1",
            "Item2",
            "Item3",
            "Item4",
            "Item5"});
			this.Column1.Name = "Column1";
			this.Column1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			// 
			// Column2
			// 
			this.Column2.DataPropertyName = "Data2";
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.Column2.DefaultCellStyle = dataGridViewCellStyle2;
			this.Column2.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
			resources.ApplyResources(this.Column2, "Column2");
			this.Column2.Items.AddRange(new object[] {
            "Item1",
            "Item2",
            "Item3",
            "Item4",
            "Item5",
            "Item6",
            "Item7",
            "Item8",
            "Item9",
            "Item10"});
			this.Column2.Name = "Column2";
			this.Column2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			// 
			// Column3
			// 
			this.Column3.DataPropertyName = "Data3";
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.Column3.DefaultCellStyle = dataGridViewCellStyle3;
			resources.ApplyResources(this.Column3, "Column3");
			this.Column3.Name = "Column3";
			this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// Column4
			// 
			this.Column4.DataPropertyName = "Data4";
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.Column4.DefaultCellStyle = dataGridViewCellStyle4;
			resources.ApplyResources(this.Column4, "Column4");
			this.Column4.Name = "Column4";
			this.Column4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// Column5
			// 
			this.Column5.DataPropertyName = "Data5";
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.Column5.DefaultCellStyle = dataGridViewCellStyle5;
			resources.ApplyResources(this.Column5, "Column5");
			this.Column5.Name = "Column5";
			this.Column5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// btnDataCheck
			// 
			resources.ApplyResources(this.btnDataCheck, "btnDataCheck");
			this.btnDataCheck.Name = "btnDataCheck";
			this.btnDataCheck.UseVisualStyleBackColor = true;
			this.btnDataCheck.Click += new System.EventHandler(this.btnDataCheck_Click);
			// 
			// btnDataClear
			// 
			resources.ApplyResources(this.btnDataClear, "btnDataClear");
			this.btnDataClear.Name = "btnDataClear";
			this.btnDataClear.UseVisualStyleBackColor = true;
			this.btnDataClear.Click += new System.EventHandler(this.btnDataClear_Click);
			// 
			// rdb2
			// 
			resources.ApplyResources(this.rdb2, "rdb2");
			this.rdb2.Name = "rdb2";
			this.rdb2.UseVisualStyleBackColor = true;
			this.rdb2.CheckedChanged += new System.EventHandler(this.rdbtn_CheckedChanged);
			// 
			// rdb1
			// 
			resources.ApplyResources(this.rdb1, "rdb1");
			this.rdb1.Checked = true;
			this.rdb1.Name = "rdb1";
			this.rdb1.TabStop = true;
			this.rdb1.UseVisualStyleBackColor = true;
			this.rdb1.CheckedChanged += new System.EventHandler(this.rdbtn_CheckedChanged);
			// 
			// rdb0
			// 
			resources.ApplyResources(this.rdb0, "rdb0");
			this.rdb0.Name = "rdb0";
			this.rdb0.UseVisualStyleBackColor = true;
			this.rdb0.CheckedChanged += new System.EventHandler(this.rdbtn_CheckedChanged);
			// 
			// lblSurMethod
			// 
			resources.ApplyResources(this.lblSurMethod, "lblSurMethod");
			this.lblSurMethod.Name = "lblSurMethod";
			// 
			// btnInputOK
			// 
			resources.ApplyResources(this.btnInputOK, "btnInputOK");
			this.btnInputOK.Name = "btnInputOK";
			this.btnInputOK.UseVisualStyleBackColor = true;
			this.btnInputOK.Click += new System.EventHandler(this.btnInputOK_Click);
			// 
			// btnDelete
			// 
			resources.ApplyResources(this.btnDelete, "btnDelete");
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.UseVisualStyleBackColor = true;
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnAdd
			// 
			resources.ApplyResources(this.btnAdd, "btnAdd");
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.UseVisualStyleBackColor = true;
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// lblTableName
			// 
			resources.ApplyResources(this.lblTableName, "lblTableName");
			this.lblTableName.Name = "lblTableName";
			// 
			// BeamCorrectForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.gbxContainer);
			this.Controls.Add(this.lblTopLine);
			this.Controls.Add(this.btnInputData);
			this.Controls.Add(this.lblMiddleLine1);
			this.Controls.Add(this.lblBottomLine);
			this.Controls.Add(this.btnCorrectSend);
			this.Controls.Add(this.btnClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BeamCorrectForm";
			this.ShowInTaskbar = false;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BeamCorrect_FormClosing);
			this.Load += new System.EventHandler(this.BeamCorrect_Load);
			this.gbxBeam.ResumeLayout(false);
			this.gbxBeam.PerformLayout();
			this.cmsRightClickMenu.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			this.splitBtnDrop.ResumeLayout(false);
			this.pnlCorrectSend.ResumeLayout(false);
			this.pnlCorrectSend.PerformLayout();
			this.gbxSendInfo.ResumeLayout(false);
			this.gbxSendInfo.PerformLayout();
			this.gbxContainer.ResumeLayout(false);
			this.pnlInputData.ResumeLayout(false);
			this.pnlInputData.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.rowMergeView1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
