namespace FDeviceConnect
{
    public partial class BeamCorrectForm1 : System.Windows.Forms.Form
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BeamCorrectForm1));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.gbxBeam = new System.Windows.Forms.GroupBox();
            this.sbtnDefault = new UpgradeCollector.Controls.Component.SplitButton();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmDefault = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmTransfer = new System.Windows.Forms.ToolStripMenuItem();
            this.tbxColum00 = new System.Windows.Forms.TextBox();
            this.cmsRightClickMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFillin = new System.Windows.Forms.ToolStripMenuItem();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.cbWorkMode = new System.Windows.Forms.ComboBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label10 = new System.Windows.Forms.Label();
            this.tbxColum01 = new System.Windows.Forms.TextBox();
            this.tbxColum02 = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tbxColum03 = new System.Windows.Forms.TextBox();
            this.tbxColum04 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbxColum05 = new System.Windows.Forms.TextBox();
            this.tbxColum23 = new System.Windows.Forms.TextBox();
            this.tbxColum15 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbxColum06 = new System.Windows.Forms.TextBox();
            this.tbxColum07 = new System.Windows.Forms.TextBox();
            this.tbxColum22 = new System.Windows.Forms.TextBox();
            this.tbxColum14 = new System.Windows.Forms.TextBox();
            this.btnSending = new System.Windows.Forms.Button();
            this.tbxColum08 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tbxColum09 = new System.Windows.Forms.TextBox();
            this.tbxColum21 = new System.Windows.Forms.TextBox();
            this.tbxColum13 = new System.Windows.Forms.TextBox();
            this.tbxInfos = new System.Windows.Forms.TextBox();
            this.tbxColum10 = new System.Windows.Forms.TextBox();
            this.tbxColum16 = new System.Windows.Forms.TextBox();
            this.tbxColum11 = new System.Windows.Forms.TextBox();
            this.tbxColum20 = new System.Windows.Forms.TextBox();
            this.tbxColum12 = new System.Windows.Forms.TextBox();
            this.tbxColum17 = new System.Windows.Forms.TextBox();
            this.tbxColum18 = new System.Windows.Forms.TextBox();
            this.tbxColum19 = new System.Windows.Forms.TextBox();
            this.tabData = new System.Windows.Forms.TabControl();
            this.tabMain = new System.Windows.Forms.TabPage();
            this.tbxColum24 = new System.Windows.Forms.TextBox();
            this.cmsRightClickMenu1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiCopy1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tbxColum31 = new System.Windows.Forms.TextBox();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.tbxColum30 = new System.Windows.Forms.TextBox();
            this.tbxColum39 = new System.Windows.Forms.TextBox();
            this.tbxColum32 = new System.Windows.Forms.TextBox();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.tbxColum29 = new System.Windows.Forms.TextBox();
            this.tbxColum38 = new System.Windows.Forms.TextBox();
            this.tbxColum33 = new System.Windows.Forms.TextBox();
            this.tbxColum28 = new System.Windows.Forms.TextBox();
            this.tbxColum34 = new System.Windows.Forms.TextBox();
            this.tbxColum37 = new System.Windows.Forms.TextBox();
            this.tbxColum27 = new System.Windows.Forms.TextBox();
            this.tbxColum25 = new System.Windows.Forms.TextBox();
            this.tbxColum35 = new System.Windows.Forms.TextBox();
            this.tbxColum36 = new System.Windows.Forms.TextBox();
            this.tbxColum26 = new System.Windows.Forms.TextBox();
            this.tabMinor = new System.Windows.Forms.TabPage();
            this.tbxColum124 = new System.Windows.Forms.TextBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.tbxColum125 = new System.Windows.Forms.TextBox();
            this.tbxColum126 = new System.Windows.Forms.TextBox();
            this.tbxColum127 = new System.Windows.Forms.TextBox();
            this.tbxColum128 = new System.Windows.Forms.TextBox();
            this.tbxColum129 = new System.Windows.Forms.TextBox();
            this.tbxColum139 = new System.Windows.Forms.TextBox();
            this.tbxColum130 = new System.Windows.Forms.TextBox();
            this.tbxColum131 = new System.Windows.Forms.TextBox();
            this.tbxColum138 = new System.Windows.Forms.TextBox();
            this.tbxColum132 = new System.Windows.Forms.TextBox();
            this.tbxColum133 = new System.Windows.Forms.TextBox();
            this.tbxColum137 = new System.Windows.Forms.TextBox();
            this.tbxColum134 = new System.Windows.Forms.TextBox();
            this.tbxColum135 = new System.Windows.Forms.TextBox();
            this.tbxColum136 = new System.Windows.Forms.TextBox();
            this.btnReading = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnDataClear = new System.Windows.Forms.Button();
            this.btnInputOK = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnInput = new System.Windows.Forms.Button();
            this.rowMergeView1 = new FCollector.Controls.RowMergeView();
            this.Column2 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label4 = new System.Windows.Forms.Label();
            this.gbxRead = new System.Windows.Forms.GroupBox();
            this.btnReadClear = new System.Windows.Forms.Button();
            this.btnMore = new System.Windows.Forms.Button();
            this.lblBottom = new System.Windows.Forms.Label();
            this.gbxBeam.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.cmsRightClickMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tabData.SuspendLayout();
            this.tabMain.SuspendLayout();
            this.cmsRightClickMenu1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            this.tabMinor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rowMergeView1)).BeginInit();
            this.gbxRead.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxBeam
            // 
            this.gbxBeam.Controls.Add(this.sbtnDefault);
            this.gbxBeam.Controls.Add(this.tbxColum00);
            this.gbxBeam.Controls.Add(this.pictureBox2);
            this.gbxBeam.Controls.Add(this.cbWorkMode);
            this.gbxBeam.Controls.Add(this.pictureBox1);
            this.gbxBeam.Controls.Add(this.label10);
            this.gbxBeam.Controls.Add(this.tbxColum01);
            this.gbxBeam.Controls.Add(this.tbxColum02);
            this.gbxBeam.Controls.Add(this.label5);
            this.gbxBeam.Controls.Add(this.tbxColum03);
            this.gbxBeam.Controls.Add(this.tbxColum04);
            this.gbxBeam.Controls.Add(this.label3);
            this.gbxBeam.Controls.Add(this.tbxColum05);
            this.gbxBeam.Controls.Add(this.tbxColum23);
            this.gbxBeam.Controls.Add(this.tbxColum15);
            this.gbxBeam.Controls.Add(this.label2);
            this.gbxBeam.Controls.Add(this.tbxColum06);
            this.gbxBeam.Controls.Add(this.tbxColum07);
            this.gbxBeam.Controls.Add(this.tbxColum22);
            this.gbxBeam.Controls.Add(this.tbxColum14);
            this.gbxBeam.Controls.Add(this.btnSending);
            this.gbxBeam.Controls.Add(this.tbxColum08);
            this.gbxBeam.Controls.Add(this.label1);
            this.gbxBeam.Controls.Add(this.tbxColum09);
            this.gbxBeam.Controls.Add(this.tbxColum21);
            this.gbxBeam.Controls.Add(this.tbxColum13);
            this.gbxBeam.Controls.Add(this.tbxInfos);
            this.gbxBeam.Controls.Add(this.tbxColum10);
            this.gbxBeam.Controls.Add(this.tbxColum16);
            this.gbxBeam.Controls.Add(this.tbxColum11);
            this.gbxBeam.Controls.Add(this.tbxColum20);
            this.gbxBeam.Controls.Add(this.tbxColum12);
            this.gbxBeam.Controls.Add(this.tbxColum17);
            this.gbxBeam.Controls.Add(this.tbxColum18);
            this.gbxBeam.Controls.Add(this.tbxColum19);
            resources.ApplyResources(this.gbxBeam, "gbxBeam");
            this.gbxBeam.Name = "gbxBeam";
            this.gbxBeam.TabStop = false;
            this.gbxBeam.MouseClick += new System.Windows.Forms.MouseEventHandler(Send_Mouse_Click);
            // 
            // sbtnDefault
            // 
            this.sbtnDefault.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.sbtnDefault, "sbtnDefault");
            this.sbtnDefault.ContextMenuStrip = this.contextMenuStrip1;
            this.sbtnDefault.Name = "sbtnDefault";
            this.sbtnDefault.UseVisualStyleBackColor = false;
            this.sbtnDefault.Click += new System.EventHandler(sbtnDefault_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.tsmDefault,
                this.tsmTransfer});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            // 
            // tsmDefault
            // 
            this.tsmDefault.Name = "tsmDefault";
            resources.ApplyResources(this.tsmDefault, "tsmDefault");
            // 
            // tsmTransfer
            // 
            this.tsmTransfer.Name = "tsmTransfer";
            resources.ApplyResources(this.tsmTransfer, "tsmTransfer");
            this.tsmTransfer.Click += new System.EventHandler(btnTransfor_Click);
            // 
            // tbxColum00
            // 
            this.tbxColum00.BackColor = System.Drawing.Color.White;
            this.tbxColum00.ContextMenuStrip = this.cmsRightClickMenu;
            resources.ApplyResources(this.tbxColum00, "tbxColum00");
            this.tbxColum00.Name = "tbxColum00";
            this.tbxColum00.TextChanged += new System.EventHandler(textBox1_TextChanged);
            this.tbxColum00.Leave += new System.EventHandler(Colums_Leave);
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
            this.tsmiCopy.Click += new System.EventHandler(tsmiCopy_Click);
            // 
            // tsmiFillin
            // 
            this.tsmiFillin.Name = "tsmiFillin";
            resources.ApplyResources(this.tsmiFillin, "tsmiFillin");
            this.tsmiFillin.Click += new System.EventHandler(tsmiFillin_Click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackgroundImage = global::FDeviceConnect.Properties.Resources.left;
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            this.pictureBox2.MouseClick += new System.Windows.Forms.MouseEventHandler(Send_Mouse_Click);
            // 
            // cbWorkMode
            // 
            this.cbWorkMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbWorkMode.FormattingEnabled = true;
            this.cbWorkMode.Items.AddRange(new object[] {
                resources.GetString("cbWorkMode.Items"),
                resources.GetString("cbWorkMode.Items1")});
            resources.ApplyResources(this.cbWorkMode, "cbWorkMode");
            this.cbWorkMode.Name = "cbWorkMode";
            this.cbWorkMode.SelectedIndexChanged += new System.EventHandler(cbWorkMode_SelectedIndexChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = global::FDeviceConnect.Properties.Resources.right;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseClick += new System.Windows.Forms.MouseEventHandler(Send_Mouse_Click);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // tbxColum01
            // 
            this.tbxColum01.BackColor = System.Drawing.Color.White;
            this.tbxColum01.ContextMenuStrip = this.cmsRightClickMenu;
            resources.ApplyResources(this.tbxColum01, "tbxColum01");
            this.tbxColum01.Name = "tbxColum01";
            this.tbxColum01.TextChanged += new System.EventHandler(textBox1_TextChanged);
            this.tbxColum01.Leave += new System.EventHandler(Colums_Leave);
            // 
            // tbxColum02
            // 
            this.tbxColum02.BackColor = System.Drawing.Color.White;
            this.tbxColum02.ContextMenuStrip = this.cmsRightClickMenu;
            resources.ApplyResources(this.tbxColum02, "tbxColum02");
            this.tbxColum02.Name = "tbxColum02";
            this.tbxColum02.TextChanged += new System.EventHandler(textBox1_TextChanged);
            this.tbxColum02.Leave += new System.EventHandler(Colums_Leave);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // tbxColum03
            // 
            this.tbxColum03.BackColor = System.Drawing.Color.White;
            this.tbxColum03.ContextMenuStrip = this.cmsRightClickMenu;
            resources.ApplyResources(this.tbxColum03, "tbxColum03");
            this.tbxColum03.Name = "tbxColum03";
            this.tbxColum03.TextChanged += new System.EventHandler(textBox1_TextChanged);
            this.tbxColum03.Leave += new System.EventHandler(Colums_Leave);
            // 
            // tbxColum04
            // 
            this.tbxColum04.BackColor = System.Drawing.Color.White;
            this.tbxColum04.ContextMenuStrip = this.cmsRightClickMenu;
            resources.ApplyResources(this.tbxColum04, "tbxColum04");
            this.tbxColum04.Name = "tbxColum04";
            this.tbxColum04.TextChanged += new System.EventHandler(textBox1_TextChanged);
            this.tbxColum04.Leave += new System.EventHandler(Colums_Leave);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // tbxColum05
            // 
            this.tbxColum05.BackColor = System.Drawing.Color.White;
            this.tbxColum05.ContextMenuStrip = this.cmsRightClickMenu;
            resources.ApplyResources(this.tbxColum05, "tbxColum05");
            this.tbxColum05.Name = "tbxColum05";
            this.tbxColum05.TextChanged += new System.EventHandler(textBox1_TextChanged);
            this.tbxColum05.Leave += new System.EventHandler(Colums_Leave);
            // 
            // tbxColum23
            // 
            this.tbxColum23.BackColor = System.Drawing.Color.White;
            this.tbxColum23.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbxColum23, "tbxColum23");
            this.tbxColum23.Name = "tbxColum23";
            this.tbxColum23.ReadOnly = true;
            // 
            // tbxColum15
            // 
            this.tbxColum15.BackColor = System.Drawing.Color.White;
            this.tbxColum15.ContextMenuStrip = this.cmsRightClickMenu;
            resources.ApplyResources(this.tbxColum15, "tbxColum15");
            this.tbxColum15.Name = "tbxColum15";
            this.tbxColum15.TextChanged += new System.EventHandler(textBox1_TextChanged);
            this.tbxColum15.Leave += new System.EventHandler(Colums_Leave);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // tbxColum06
            // 
            this.tbxColum06.BackColor = System.Drawing.Color.White;
            this.tbxColum06.ContextMenuStrip = this.cmsRightClickMenu;
            resources.ApplyResources(this.tbxColum06, "tbxColum06");
            this.tbxColum06.Name = "tbxColum06";
            this.tbxColum06.TextChanged += new System.EventHandler(textBox1_TextChanged);
            this.tbxColum06.Leave += new System.EventHandler(Colums_Leave);
            // 
            // tbxColum07
            // 
            this.tbxColum07.BackColor = System.Drawing.Color.White;
            this.tbxColum07.ContextMenuStrip = this.cmsRightClickMenu;
            resources.ApplyResources(this.tbxColum07, "tbxColum07");
            this.tbxColum07.Name = "tbxColum07";
            this.tbxColum07.TextChanged += new System.EventHandler(textBox1_TextChanged);
            this.tbxColum07.Leave += new System.EventHandler(Colums_Leave);
            // 
            // tbxColum22
            // 
            this.tbxColum22.BackColor = System.Drawing.Color.White;
            this.tbxColum22.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbxColum22, "tbxColum22");
            this.tbxColum22.Name = "tbxColum22";
            this.tbxColum22.ReadOnly = true;
            // 
            // tbxColum14
            // 
            this.tbxColum14.BackColor = System.Drawing.Color.White;
            this.tbxColum14.ContextMenuStrip = this.cmsRightClickMenu;
            resources.ApplyResources(this.tbxColum14, "tbxColum14");
            this.tbxColum14.Name = "tbxColum14";
            this.tbxColum14.TextChanged += new System.EventHandler(textBox1_TextChanged);
            this.tbxColum14.Leave += new System.EventHandler(Colums_Leave);
            // 
            // btnSending
            // 
            resources.ApplyResources(this.btnSending, "btnSending");
            this.btnSending.Name = "btnSending";
            this.btnSending.UseVisualStyleBackColor = true;
            this.btnSending.Click += new System.EventHandler(btnSending_Click);
            // 
            // tbxColum08
            // 
            this.tbxColum08.BackColor = System.Drawing.Color.White;
            this.tbxColum08.ContextMenuStrip = this.cmsRightClickMenu;
            resources.ApplyResources(this.tbxColum08, "tbxColum08");
            this.tbxColum08.Name = "tbxColum08";
            this.tbxColum08.TextChanged += new System.EventHandler(textBox1_TextChanged);
            this.tbxColum08.Leave += new System.EventHandler(Colums_Leave);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tbxColum09
            // 
            this.tbxColum09.BackColor = System.Drawing.Color.White;
            this.tbxColum09.ContextMenuStrip = this.cmsRightClickMenu;
            resources.ApplyResources(this.tbxColum09, "tbxColum09");
            this.tbxColum09.Name = "tbxColum09";
            this.tbxColum09.TextChanged += new System.EventHandler(textBox1_TextChanged);
            this.tbxColum09.Leave += new System.EventHandler(Colums_Leave);
            // 
            // tbxColum21
            // 
            this.tbxColum21.BackColor = System.Drawing.Color.White;
            this.tbxColum21.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbxColum21, "tbxColum21");
            this.tbxColum21.Name = "tbxColum21";
            this.tbxColum21.ReadOnly = true;
            // 
            // tbxColum13
            // 
            this.tbxColum13.BackColor = System.Drawing.Color.White;
            this.tbxColum13.ContextMenuStrip = this.cmsRightClickMenu;
            resources.ApplyResources(this.tbxColum13, "tbxColum13");
            this.tbxColum13.Name = "tbxColum13";
            this.tbxColum13.TextChanged += new System.EventHandler(textBox1_TextChanged);
            this.tbxColum13.Leave += new System.EventHandler(Colums_Leave);
            // 
            // tbxInfos
            // 
            resources.ApplyResources(this.tbxInfos, "tbxInfos");
            this.tbxInfos.Name = "tbxInfos";
            // 
            // tbxColum10
            // 
            this.tbxColum10.BackColor = System.Drawing.Color.White;
            this.tbxColum10.ContextMenuStrip = this.cmsRightClickMenu;
            resources.ApplyResources(this.tbxColum10, "tbxColum10");
            this.tbxColum10.Name = "tbxColum10";
            this.tbxColum10.TextChanged += new System.EventHandler(textBox1_TextChanged);
            this.tbxColum10.Leave += new System.EventHandler(Colums_Leave);
            // 
            // tbxColum16
            // 
            this.tbxColum16.BackColor = System.Drawing.Color.White;
            this.tbxColum16.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbxColum16, "tbxColum16");
            this.tbxColum16.Name = "tbxColum16";
            this.tbxColum16.ReadOnly = true;
            // 
            // tbxColum11
            // 
            this.tbxColum11.BackColor = System.Drawing.Color.White;
            this.tbxColum11.ContextMenuStrip = this.cmsRightClickMenu;
            resources.ApplyResources(this.tbxColum11, "tbxColum11");
            this.tbxColum11.Name = "tbxColum11";
            this.tbxColum11.TextChanged += new System.EventHandler(textBox1_TextChanged);
            this.tbxColum11.Leave += new System.EventHandler(Colums_Leave);
            // 
            // tbxColum20
            // 
            this.tbxColum20.BackColor = System.Drawing.Color.White;
            this.tbxColum20.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbxColum20, "tbxColum20");
            this.tbxColum20.Name = "tbxColum20";
            this.tbxColum20.ReadOnly = true;
            // 
            // tbxColum12
            // 
            this.tbxColum12.BackColor = System.Drawing.Color.White;
            this.tbxColum12.ContextMenuStrip = this.cmsRightClickMenu;
            resources.ApplyResources(this.tbxColum12, "tbxColum12");
            this.tbxColum12.Name = "tbxColum12";
            this.tbxColum12.TextChanged += new System.EventHandler(textBox1_TextChanged);
            this.tbxColum12.Leave += new System.EventHandler(Colums_Leave);
            // 
            // tbxColum17
            // 
            this.tbxColum17.BackColor = System.Drawing.Color.White;
            this.tbxColum17.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbxColum17, "tbxColum17");
            this.tbxColum17.Name = "tbxColum17";
            this.tbxColum17.ReadOnly = true;
            // 
            // tbxColum18
            // 
            this.tbxColum18.BackColor = System.Drawing.Color.White;
            this.tbxColum18.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbxColum18, "tbxColum18");
            this.tbxColum18.Name = "tbxColum18";
            this.tbxColum18.ReadOnly = true;
            // 
            // tbxColum19
            // 
            this.tbxColum19.BackColor = System.Drawing.Color.White;
            this.tbxColum19.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbxColum19, "tbxColum19");
            this.tbxColum19.Name = "tbxColum19";
            this.tbxColum19.ReadOnly = true;
            // 
            // tabData
            // 
            this.tabData.Controls.Add(this.tabMain);
            this.tabData.Controls.Add(this.tabMinor);
            resources.ApplyResources(this.tabData, "tabData");
            this.tabData.Name = "tabData";
            this.tabData.SelectedIndex = 0;
            // 
            // tabMain
            // 
            this.tabMain.Controls.Add(this.tbxColum24);
            this.tabMain.Controls.Add(this.tbxColum31);
            this.tabMain.Controls.Add(this.pictureBox6);
            this.tabMain.Controls.Add(this.tbxColum30);
            this.tabMain.Controls.Add(this.tbxColum39);
            this.tabMain.Controls.Add(this.tbxColum32);
            this.tabMain.Controls.Add(this.pictureBox5);
            this.tabMain.Controls.Add(this.tbxColum29);
            this.tabMain.Controls.Add(this.tbxColum38);
            this.tabMain.Controls.Add(this.tbxColum33);
            this.tabMain.Controls.Add(this.tbxColum28);
            this.tabMain.Controls.Add(this.tbxColum34);
            this.tabMain.Controls.Add(this.tbxColum37);
            this.tabMain.Controls.Add(this.tbxColum27);
            this.tabMain.Controls.Add(this.tbxColum25);
            this.tabMain.Controls.Add(this.tbxColum35);
            this.tabMain.Controls.Add(this.tbxColum36);
            this.tabMain.Controls.Add(this.tbxColum26);
            resources.ApplyResources(this.tabMain, "tabMain");
            this.tabMain.Name = "tabMain";
            this.tabMain.UseVisualStyleBackColor = true;
            // 
            // tbxColum24
            // 
            this.tbxColum24.BackColor = System.Drawing.Color.White;
            this.tbxColum24.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbxColum24.ContextMenuStrip = this.cmsRightClickMenu1;
            resources.ApplyResources(this.tbxColum24, "tbxColum24");
            this.tbxColum24.Name = "tbxColum24";
            this.tbxColum24.ReadOnly = true;
            // 
            // cmsRightClickMenu1
            // 
            this.cmsRightClickMenu1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.tsmiCopy1});
            this.cmsRightClickMenu1.Name = "cmsRightClickMenu1";
            resources.ApplyResources(this.cmsRightClickMenu1, "cmsRightClickMenu1");
            // 
            // tsmiCopy1
            // 
            this.tsmiCopy1.Name = "tsmiCopy1";
            resources.ApplyResources(this.tsmiCopy1, "tsmiCopy1");
            this.tsmiCopy1.Click += new System.EventHandler(tsmiCopy1_Click);
            // 
            // tbxColum31
            // 
            this.tbxColum31.BackColor = System.Drawing.Color.White;
            this.tbxColum31.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbxColum31.ContextMenuStrip = this.cmsRightClickMenu1;
            resources.ApplyResources(this.tbxColum31, "tbxColum31");
            this.tbxColum31.Name = "tbxColum31";
            this.tbxColum31.ReadOnly = true;
            // 
            // pictureBox6
            // 
            this.pictureBox6.BackgroundImage = global::FDeviceConnect.Properties.Resources.left;
            resources.ApplyResources(this.pictureBox6, "pictureBox6");
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.TabStop = false;
            // 
            // tbxColum30
            // 
            this.tbxColum30.BackColor = System.Drawing.Color.White;
            this.tbxColum30.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbxColum30.ContextMenuStrip = this.cmsRightClickMenu1;
            resources.ApplyResources(this.tbxColum30, "tbxColum30");
            this.tbxColum30.Name = "tbxColum30";
            this.tbxColum30.ReadOnly = true;
            // 
            // tbxColum39
            // 
            this.tbxColum39.BackColor = System.Drawing.Color.White;
            this.tbxColum39.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbxColum39.ContextMenuStrip = this.cmsRightClickMenu1;
            resources.ApplyResources(this.tbxColum39, "tbxColum39");
            this.tbxColum39.Name = "tbxColum39";
            this.tbxColum39.ReadOnly = true;
            // 
            // tbxColum32
            // 
            this.tbxColum32.BackColor = System.Drawing.Color.White;
            this.tbxColum32.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbxColum32.ContextMenuStrip = this.cmsRightClickMenu1;
            resources.ApplyResources(this.tbxColum32, "tbxColum32");
            this.tbxColum32.Name = "tbxColum32";
            this.tbxColum32.ReadOnly = true;
            // 
            // pictureBox5
            // 
            this.pictureBox5.BackgroundImage = global::FDeviceConnect.Properties.Resources.right;
            resources.ApplyResources(this.pictureBox5, "pictureBox5");
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.TabStop = false;
            // 
            // tbxColum29
            // 
            this.tbxColum29.BackColor = System.Drawing.Color.White;
            this.tbxColum29.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbxColum29.ContextMenuStrip = this.cmsRightClickMenu1;
            resources.ApplyResources(this.tbxColum29, "tbxColum29");
            this.tbxColum29.Name = "tbxColum29";
            this.tbxColum29.ReadOnly = true;
            // 
            // tbxColum38
            // 
            this.tbxColum38.BackColor = System.Drawing.Color.White;
            this.tbxColum38.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbxColum38.ContextMenuStrip = this.cmsRightClickMenu1;
            resources.ApplyResources(this.tbxColum38, "tbxColum38");
            this.tbxColum38.Name = "tbxColum38";
            this.tbxColum38.ReadOnly = true;
            // 
            // tbxColum33
            // 
            this.tbxColum33.BackColor = System.Drawing.Color.White;
            this.tbxColum33.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbxColum33.ContextMenuStrip = this.cmsRightClickMenu1;
            resources.ApplyResources(this.tbxColum33, "tbxColum33");
            this.tbxColum33.Name = "tbxColum33";
            this.tbxColum33.ReadOnly = true;
            // 
            // tbxColum28
            // 
            this.tbxColum28.BackColor = System.Drawing.Color.White;
            this.tbxColum28.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbxColum28.ContextMenuStrip = this.cmsRightClickMenu1;
            resources.ApplyResources(this.tbxColum28, "tbxColum28");
            this.tbxColum28.Name = "tbxColum28";
            this.tbxColum28.ReadOnly = true;
            // 
            // tbxColum34
            // 
            this.tbxColum34.BackColor = System.Drawing.Color.White;
            this.tbxColum34.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbxColum34.ContextMenuStrip = this.cmsRightClickMenu1;
            resources.ApplyResources(this.tbxColum34, "tbxColum34");
            this.tbxColum34.Name = "tbxColum34";
            this.tbxColum34.ReadOnly = true;
            // 
            // tbxColum37
            // 
            this.tbxColum37.BackColor = System.Drawing.Color.White;
            this.tbxColum37.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbxColum37.ContextMenuStrip = this.cmsRightClickMenu1;
            resources.ApplyResources(this.tbxColum37, "tbxColum37");
            this.tbxColum37.Name = "tbxColum37";
            this.tbxColum37.ReadOnly = true;
            // 
            // tbxColum27
            // 
            this.tbxColum27.BackColor = System.Drawing.Color.White;
            this.tbxColum27.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbxColum27.ContextMenuStrip = this.cmsRightClickMenu1;
            resources.ApplyResources(this.tbxColum27, "tbxColum27");
            this.tbxColum27.Name = "tbxColum27";
            this.tbxColum27.ReadOnly = true;
            // 
            // tbxColum25
            // 
            this.tbxColum25.BackColor = System.Drawing.Color.White;
            this.tbxColum25.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbxColum25.ContextMenuStrip = this.cmsRightClickMenu1;
            resources.ApplyResources(this.tbxColum25, "tbxColum25");
            this.tbxColum25.Name = "tbxColum25";
            this.tbxColum25.ReadOnly = true;
            // 
            // tbxColum35
            // 
            this.tbxColum35.BackColor = System.Drawing.Color.White;
            this.tbxColum35.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbxColum35.ContextMenuStrip = this.cmsRightClickMenu1;
            resources.ApplyResources(this.tbxColum35, "tbxColum35");
            this.tbxColum35.Name = "tbxColum35";
            this.tbxColum35.ReadOnly = true;
            // 
            // tbxColum36
            // 
            this.tbxColum36.BackColor = System.Drawing.Color.White;
            this.tbxColum36.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbxColum36.ContextMenuStrip = this.cmsRightClickMenu1;
            resources.ApplyResources(this.tbxColum36, "tbxColum36");
            this.tbxColum36.Name = "tbxColum36";
            this.tbxColum36.ReadOnly = true;
            // 
            // tbxColum26
            // 
            this.tbxColum26.BackColor = System.Drawing.Color.White;
            this.tbxColum26.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbxColum26.ContextMenuStrip = this.cmsRightClickMenu1;
            resources.ApplyResources(this.tbxColum26, "tbxColum26");
            this.tbxColum26.Name = "tbxColum26";
            this.tbxColum26.ReadOnly = true;
            // 
            // tabMinor
            // 
            this.tabMinor.Controls.Add(this.tbxColum124);
            this.tabMinor.Controls.Add(this.pictureBox3);
            this.tabMinor.Controls.Add(this.pictureBox4);
            this.tabMinor.Controls.Add(this.tbxColum125);
            this.tabMinor.Controls.Add(this.tbxColum126);
            this.tabMinor.Controls.Add(this.tbxColum127);
            this.tabMinor.Controls.Add(this.tbxColum128);
            this.tabMinor.Controls.Add(this.tbxColum129);
            this.tabMinor.Controls.Add(this.tbxColum139);
            this.tabMinor.Controls.Add(this.tbxColum130);
            this.tabMinor.Controls.Add(this.tbxColum131);
            this.tabMinor.Controls.Add(this.tbxColum138);
            this.tabMinor.Controls.Add(this.tbxColum132);
            this.tabMinor.Controls.Add(this.tbxColum133);
            this.tabMinor.Controls.Add(this.tbxColum137);
            this.tabMinor.Controls.Add(this.tbxColum134);
            this.tabMinor.Controls.Add(this.tbxColum135);
            this.tabMinor.Controls.Add(this.tbxColum136);
            resources.ApplyResources(this.tabMinor, "tabMinor");
            this.tabMinor.Name = "tabMinor";
            this.tabMinor.UseVisualStyleBackColor = true;
            // 
            // tbxColum124
            // 
            this.tbxColum124.BackColor = System.Drawing.Color.White;
            this.tbxColum124.ContextMenuStrip = this.cmsRightClickMenu1;
            resources.ApplyResources(this.tbxColum124, "tbxColum124");
            this.tbxColum124.Name = "tbxColum124";
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackgroundImage = global::FDeviceConnect.Properties.Resources.left;
            resources.ApplyResources(this.pictureBox3, "pictureBox3");
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox4
            // 
            this.pictureBox4.BackgroundImage = global::FDeviceConnect.Properties.Resources.right;
            resources.ApplyResources(this.pictureBox4, "pictureBox4");
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.TabStop = false;
            // 
            // tbxColum125
            // 
            this.tbxColum125.BackColor = System.Drawing.Color.White;
            this.tbxColum125.ContextMenuStrip = this.cmsRightClickMenu1;
            resources.ApplyResources(this.tbxColum125, "tbxColum125");
            this.tbxColum125.Name = "tbxColum125";
            // 
            // tbxColum126
            // 
            this.tbxColum126.BackColor = System.Drawing.Color.White;
            this.tbxColum126.ContextMenuStrip = this.cmsRightClickMenu1;
            resources.ApplyResources(this.tbxColum126, "tbxColum126");
            this.tbxColum126.Name = "tbxColum126";
            // 
            // tbxColum127
            // 
            this.tbxColum127.BackColor = System.Drawing.Color.White;
            this.tbxColum127.ContextMenuStrip = this.cmsRightClickMenu1;
            resources.ApplyResources(this.tbxColum127, "tbxColum127");
            this.tbxColum127.Name = "tbxColum127";
            // 
            // tbxColum128
            // 
            this.tbxColum128.BackColor = System.Drawing.Color.White;
            this.tbxColum128.ContextMenuStrip = this.cmsRightClickMenu1;
            resources.ApplyResources(this.tbxColum128, "tbxColum128");
            this.tbxColum128.Name = "tbxColum128";
            // 
            // tbxColum129
            // 
            this.tbxColum129.BackColor = System.Drawing.Color.White;
            this.tbxColum129.ContextMenuStrip = this.cmsRightClickMenu1;
            resources.ApplyResources(this.tbxColum129, "tbxColum129");
            this.tbxColum129.Name = "tbxColum129";
            // 
            // tbxColum139
            // 
            this.tbxColum139.BackColor = System.Drawing.Color.White;
            this.tbxColum139.ContextMenuStrip = this.cmsRightClickMenu1;
            resources.ApplyResources(this.tbxColum139, "tbxColum139");
            this.tbxColum139.Name = "tbxColum139";
            // 
            // tbxColum130
            // 
            this.tbxColum130.BackColor = System.Drawing.Color.White;
            this.tbxColum130.ContextMenuStrip = this.cmsRightClickMenu1;
            resources.ApplyResources(this.tbxColum130, "tbxColum130");
            this.tbxColum130.Name = "tbxColum130";
            // 
            // tbxColum131
            // 
            this.tbxColum131.BackColor = System.Drawing.Color.White;
            this.tbxColum131.ContextMenuStrip = this.cmsRightClickMenu1;
            resources.ApplyResources(this.tbxColum131, "tbxColum131");
            this.tbxColum131.Name = "tbxColum131";
            // 
            // tbxColum138
            // 
            this.tbxColum138.BackColor = System.Drawing.Color.White;
            this.tbxColum138.ContextMenuStrip = this.cmsRightClickMenu1;
            resources.ApplyResources(this.tbxColum138, "tbxColum138");
            this.tbxColum138.Name = "tbxColum138";
            // 
            // tbxColum132
            // 
            this.tbxColum132.BackColor = System.Drawing.Color.White;
            this.tbxColum132.ContextMenuStrip = this.cmsRightClickMenu1;
            resources.ApplyResources(this.tbxColum132, "tbxColum132");
            this.tbxColum132.Name = "tbxColum132";
            // 
            // tbxColum133
            // 
            this.tbxColum133.BackColor = System.Drawing.Color.White;
            this.tbxColum133.ContextMenuStrip = this.cmsRightClickMenu1;
            resources.ApplyResources(this.tbxColum133, "tbxColum133");
            this.tbxColum133.Name = "tbxColum133";
            // 
            // tbxColum137
            // 
            this.tbxColum137.BackColor = System.Drawing.Color.White;
            this.tbxColum137.ContextMenuStrip = this.cmsRightClickMenu1;
            resources.ApplyResources(this.tbxColum137, "tbxColum137");
            this.tbxColum137.Name = "tbxColum137";
            // 
            // tbxColum134
            // 
            this.tbxColum134.BackColor = System.Drawing.Color.White;
            this.tbxColum134.ContextMenuStrip = this.cmsRightClickMenu1;
            resources.ApplyResources(this.tbxColum134, "tbxColum134");
            this.tbxColum134.Name = "tbxColum134";
            // 
            // tbxColum135
            // 
            this.tbxColum135.BackColor = System.Drawing.Color.White;
            this.tbxColum135.ContextMenuStrip = this.cmsRightClickMenu1;
            resources.ApplyResources(this.tbxColum135, "tbxColum135");
            this.tbxColum135.Name = "tbxColum135";
            // 
            // tbxColum136
            // 
            this.tbxColum136.BackColor = System.Drawing.Color.White;
            this.tbxColum136.ContextMenuStrip = this.cmsRightClickMenu1;
            resources.ApplyResources(this.tbxColum136, "tbxColum136");
            this.tbxColum136.Name = "tbxColum136";
            // 
            // btnReading
            // 
            resources.ApplyResources(this.btnReading, "btnReading");
            this.btnReading.Name = "btnReading";
            this.btnReading.UseVisualStyleBackColor = true;
            this.btnReading.Click += new System.EventHandler(btnReading_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(btnClose_Click);
            // 
            // btnDataClear
            // 
            resources.ApplyResources(this.btnDataClear, "btnDataClear");
            this.btnDataClear.Name = "btnDataClear";
            this.btnDataClear.UseVisualStyleBackColor = true;
            this.btnDataClear.Click += new System.EventHandler(btnDataClear_Click);
            // 
            // btnInputOK
            // 
            resources.ApplyResources(this.btnInputOK, "btnInputOK");
            this.btnInputOK.Name = "btnInputOK";
            this.btnInputOK.UseVisualStyleBackColor = true;
            this.btnInputOK.Click += new System.EventHandler(btnInputOK_Click);
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(btnDelete_Click);
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(btnAdd_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnInput);
            this.groupBox1.Controls.Add(this.rowMergeView1);
            this.groupBox1.Controls.Add(this.btnInputOK);
            this.groupBox1.Controls.Add(this.btnDataClear);
            this.groupBox1.Controls.Add(this.btnDelete);
            this.groupBox1.Controls.Add(this.btnAdd);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // btnInput
            // 
            resources.ApplyResources(this.btnInput, "btnInput");
            this.btnInput.Name = "btnInput";
            this.btnInput.UseVisualStyleBackColor = true;
            this.btnInput.Click += new System.EventHandler(btnInput_Click);
            // 
            // rowMergeView1
            // 
            this.rowMergeView1.AllowUserToAddRows = false;
            this.rowMergeView1.AllowUserToDeleteRows = false;
            this.rowMergeView1.BackgroundColor = System.Drawing.Color.White;
            this.rowMergeView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.rowMergeView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                this.Column2,
                this.Column3,
                this.Column4,
                this.Column5,
                this.Column6});
            resources.ApplyResources(this.rowMergeView1, "rowMergeView1");
            this.rowMergeView1.GridColor = System.Drawing.SystemColors.ControlDark;
            this.rowMergeView1.Name = "rowMergeView1";
            this.rowMergeView1.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.rowMergeView1.RowTemplate.Height = 23;
            // 
            // Column2
            // 
            this.Column2.DataPropertyName = "A";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column2.DefaultCellStyle = dataGridViewCellStyle1;
            this.Column2.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            resources.ApplyResources(this.Column2, "Column2");
            this.Column2.Items.AddRange(new object[] {
                "001",
                "002",
                "003",
                "004",
                "005",
                "006",
                "007",
                "008",
                "009",
                "010"});
            this.Column2.Name = "Column2";
            this.Column2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // Column3
            // 
            this.Column3.DataPropertyName = "B";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column3.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.Column3, "Column3");
            this.Column3.Name = "Column3";
            this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column4
            // 
            this.Column4.DataPropertyName = "C";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column4.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.Column4, "Column4");
            this.Column4.Name = "Column4";
            this.Column4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column5
            // 
            this.Column5.DataPropertyName = "D";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column5.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.Column5, "Column5");
            this.Column5.Name = "Column5";
            this.Column5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column6
            // 
            this.Column6.DataPropertyName = "E";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column6.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.Column6, "Column6");
            this.Column6.Name = "Column6";
            this.Column6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // gbxRead
            // 
            this.gbxRead.Controls.Add(this.btnReadClear);
            this.gbxRead.Controls.Add(this.label4);
            this.gbxRead.Controls.Add(this.btnReading);
            this.gbxRead.Controls.Add(this.tabData);
            resources.ApplyResources(this.gbxRead, "gbxRead");
            this.gbxRead.Name = "gbxRead";
            this.gbxRead.TabStop = false;
            this.gbxRead.MouseClick += new System.Windows.Forms.MouseEventHandler(Read_Mouse_Click);
            // 
            // btnReadClear
            // 
            resources.ApplyResources(this.btnReadClear, "btnReadClear");
            this.btnReadClear.Name = "btnReadClear";
            this.btnReadClear.UseVisualStyleBackColor = true;
            this.btnReadClear.Click += new System.EventHandler(btnReadClear_Click);
            // 
            // btnMore
            // 
            this.btnMore.BackgroundImage = global::FDeviceConnect.Properties.Resources.down;
            resources.ApplyResources(this.btnMore, "btnMore");
            this.btnMore.Name = "btnMore";
            this.btnMore.UseVisualStyleBackColor = true;
            this.btnMore.Click += new System.EventHandler(btnMore_Click);
            // 
            // lblBottom
            // 
            resources.ApplyResources(this.lblBottom, "lblBottom");
            this.lblBottom.Name = "lblBottom";
            // 
            // BeamCorrectForm1
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnMore);
            this.Controls.Add(this.lblBottom);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbxRead);
            this.Controls.Add(this.gbxBeam);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BeamCorrectForm1";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(BeamCorrect_FormClosing);
            this.Load += new System.EventHandler(BeamCorrect_Load);
            this.gbxBeam.ResumeLayout(false);
            this.gbxBeam.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.cmsRightClickMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tabData.ResumeLayout(false);
            this.tabMain.ResumeLayout(false);
            this.tabMain.PerformLayout();
            this.cmsRightClickMenu1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            this.tabMinor.ResumeLayout(false);
            this.tabMinor.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rowMergeView1)).EndInit();
            this.gbxRead.ResumeLayout(false);
            this.gbxRead.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
