namespace SingleSurvey.Controls
{ 
    partial class SurveysExportFrm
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SurveysExportFrm));
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btn_cancel = new System.Windows.Forms.Button();
            this.btn_export = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.btn_selectPath = new System.Windows.Forms.Button();
            this.txt_savePath = new System.Windows.Forms.TextBox();
            this.lb_savepath = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ck_delete_data = new System.Windows.Forms.CheckBox();
            this.ck_export_after_survery = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.clb_ExportFileType = new System.Windows.Forms.CheckedListBox();
            this.panel7 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.cmb_mode = new System.Windows.Forms.ComboBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.btn_copy = new System.Windows.Forms.Button();
            this.lb_InfoLeft = new System.Windows.Forms.ListBox();
            this.btn_remove = new System.Windows.Forms.Button();
            this.lb_InfoRight = new System.Windows.Forms.ListBox();
            this.lb_chooseAttr = new System.Windows.Forms.Label();
            this.lb_allAttr = new System.Windows.Forms.Label();
            this.lbl_system_info = new System.Windows.Forms.Label();
            this.lbl_project_info = new System.Windows.Forms.Label();
            this.tab_SelectAttr = new System.Windows.Forms.TabControl();
            this.lb_survey_text = new System.Windows.Forms.ListBox();
            this.lb_survey_csv = new System.Windows.Forms.ListBox();
            this.lb_survey_excel = new System.Windows.Forms.ListBox();
            this.lb_chartLayer_copy = new System.Windows.Forms.ListBox();
            this.lb_chartLayer_remove = new System.Windows.Forms.ListBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.rbt_data = new System.Windows.Forms.RadioButton();
            this.rbt_file = new System.Windows.Forms.RadioButton();
            this.btn_OK = new System.Windows.Forms.Button();
            this.OpenFileDlg = new System.Windows.Forms.OpenFileDialog();
            this.SaveFileDlg = new System.Windows.Forms.SaveFileDialog();
            this.FolderBrowserDlg = new System.Windows.Forms.FolderBrowserDialog();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.groupBox3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel7.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panel4.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.tab_SelectAttr.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = System.Drawing.Color.Transparent;
            this.groupBox3.Controls.Add(this.panel2);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.ForeColor = System.Drawing.Color.White;
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.btn_cancel);
            this.panel2.Controls.Add(this.btn_export);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.ForeColor = System.Drawing.Color.White;
            this.panel2.Name = "panel2";
            // 
            // btn_cancel
            // 
            resources.ApplyResources(this.btn_cancel, "btn_cancel");
            this.btn_cancel.ForeColor = System.Drawing.Color.White;
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.UseVisualStyleBackColor = true;
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            // 
            // btn_export
            // 
            resources.ApplyResources(this.btn_export, "btn_export");
            this.btn_export.ForeColor = System.Drawing.Color.White;
            this.btn_export.Name = "btn_export";
            this.btn_export.UseVisualStyleBackColor = true;
            this.btn_export.Click += new System.EventHandler(this.btn_export_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.panel6, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.groupBox3, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.panel3, 0, 0);
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.ForeColor = System.Drawing.Color.White;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.Transparent;
            this.panel6.Controls.Add(this.btn_selectPath);
            this.panel6.Controls.Add(this.txt_savePath);
            this.panel6.Controls.Add(this.lb_savepath);
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Name = "panel6";
            // 
            // btn_selectPath
            // 
            resources.ApplyResources(this.btn_selectPath, "btn_selectPath");
            this.btn_selectPath.ForeColor = System.Drawing.Color.White;
            this.btn_selectPath.Name = "btn_selectPath";
            this.btn_selectPath.UseVisualStyleBackColor = true;
            this.btn_selectPath.Click += new System.EventHandler(this.btn_selectPath_Click);
            // 
            // txt_savePath
            // 
            this.txt_savePath.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(86)))), ((int)(((byte)(103)))));
            resources.ApplyResources(this.txt_savePath, "txt_savePath");
            this.txt_savePath.ForeColor = System.Drawing.Color.White;
            this.txt_savePath.Name = "txt_savePath";
            // 
            // lb_savepath
            // 
            resources.ApplyResources(this.lb_savepath, "lb_savepath");
            this.lb_savepath.ForeColor = System.Drawing.Color.White;
            this.lb_savepath.Name = "lb_savepath";
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.panel1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.ForeColor = System.Drawing.Color.White;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.ck_delete_data);
            this.panel1.Controls.Add(this.ck_export_after_survery);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.ForeColor = System.Drawing.Color.White;
            this.panel1.Name = "panel1";
            // 
            // ck_delete_data
            // 
            resources.ApplyResources(this.ck_delete_data, "ck_delete_data");
            this.ck_delete_data.ForeColor = System.Drawing.Color.White;
            this.ck_delete_data.Name = "ck_delete_data";
            this.ck_delete_data.UseVisualStyleBackColor = true;
            // 
            // ck_export_after_survery
            // 
            resources.ApplyResources(this.ck_export_after_survery, "ck_export_after_survery");
            this.ck_export_after_survery.ForeColor = System.Drawing.Color.White;
            this.ck_export_after_survery.Name = "ck_export_after_survery";
            this.ck_export_after_survery.UseVisualStyleBackColor = true;
            this.ck_export_after_survery.CheckedChanged += new System.EventHandler(this.ck_export_after_survery_CheckedChanged);
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.ForeColor = System.Drawing.Color.White;
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.clb_ExportFileType);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.ForeColor = System.Drawing.Color.White;
            this.panel5.Name = "panel5";
            // 
            // clb_ExportFileType
            // 
            this.clb_ExportFileType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            resources.ApplyResources(this.clb_ExportFileType, "clb_ExportFileType");
            this.clb_ExportFileType.ForeColor = System.Drawing.Color.Black;
            this.clb_ExportFileType.FormattingEnabled = true;
            this.clb_ExportFileType.Name = "clb_ExportFileType";
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.Name = "panel7";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.cmb_mode, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel3, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.tab_SelectAttr, 0, 1);
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.ForeColor = System.Drawing.Color.White;
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            // 
            // cmb_mode
            // 
            this.cmb_mode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(60)))), ((int)(((byte)(82)))));
            this.cmb_mode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_mode.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.cmb_mode, "cmb_mode");
            this.cmb_mode.FormattingEnabled = true;
            this.cmb_mode.Name = "cmb_mode";
            this.cmb_mode.SelectedIndexChanged += new System.EventHandler(this.cmb_mode_SelectedIndexChanged);
            // 
            // panel4
            // 
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // groupBox4
            // 
            this.groupBox4.BackColor = System.Drawing.Color.Transparent;
            this.groupBox4.Controls.Add(this.panel4);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.ForeColor = System.Drawing.Color.White;
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // btn_copy
            // 
            this.btn_copy.Anchor = System.Windows.Forms.AnchorStyles.None;
            resources.ApplyResources(this.btn_copy, "btn_copy");
            this.btn_copy.ForeColor = System.Drawing.Color.White;
            this.btn_copy.Name = "btn_copy";
            this.btn_copy.UseVisualStyleBackColor = true;
            this.btn_copy.Click += new System.EventHandler(this.btn_copy_Click);
            // 
            // lb_InfoLeft
            // 
            this.lb_InfoLeft.AllowDrop = true;
            this.lb_InfoLeft.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            this.lb_InfoLeft.FormattingEnabled = true;
            resources.ApplyResources(this.lb_InfoLeft, "lb_InfoLeft");
            this.lb_InfoLeft.Name = "lb_InfoLeft";
            this.lb_InfoLeft.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lb_InfoLeft.DragDrop += new System.Windows.Forms.DragEventHandler(this.lb_InfoLeft_DragDrop);
            this.lb_InfoLeft.DragEnter += new System.Windows.Forms.DragEventHandler(this.lb_InfoLeft_DragEnter);
            this.lb_InfoLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lb_InfoLeft_MouseDown);
            // 
            // btn_remove
            // 
            this.btn_remove.Anchor = System.Windows.Forms.AnchorStyles.None;
            resources.ApplyResources(this.btn_remove, "btn_remove");
            this.btn_remove.ForeColor = System.Drawing.Color.White;
            this.btn_remove.Name = "btn_remove";
            this.btn_remove.UseVisualStyleBackColor = true;
            this.btn_remove.Click += new System.EventHandler(this.btn_remove_Click);
            // 
            // lb_InfoRight
            // 
            this.lb_InfoRight.AllowDrop = true;
            this.lb_InfoRight.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            this.lb_InfoRight.FormattingEnabled = true;
            resources.ApplyResources(this.lb_InfoRight, "lb_InfoRight");
            this.lb_InfoRight.Name = "lb_InfoRight";
            this.lb_InfoRight.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lb_InfoRight.DragDrop += new System.Windows.Forms.DragEventHandler(this.lb_InfoRight_DragDrop);
            this.lb_InfoRight.DragEnter += new System.Windows.Forms.DragEventHandler(this.lb_InfoRight_DragEnter);
            this.lb_InfoRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lb_InfoRight_MouseDown);
            // 
            // lb_chooseAttr
            // 
            resources.ApplyResources(this.lb_chooseAttr, "lb_chooseAttr");
            this.lb_chooseAttr.ForeColor = System.Drawing.Color.White;
            this.lb_chooseAttr.Name = "lb_chooseAttr";
            // 
            // lb_allAttr
            // 
            resources.ApplyResources(this.lb_allAttr, "lb_allAttr");
            this.lb_allAttr.ForeColor = System.Drawing.Color.White;
            this.lb_allAttr.Name = "lb_allAttr";
            // 
            // lbl_system_info
            // 
            resources.ApplyResources(this.lbl_system_info, "lbl_system_info");
            this.lbl_system_info.ForeColor = System.Drawing.Color.White;
            this.lbl_system_info.Name = "lbl_system_info";
            // 
            // lbl_project_info
            // 
            resources.ApplyResources(this.lbl_project_info, "lbl_project_info");
            this.lbl_project_info.ForeColor = System.Drawing.Color.White;
            this.lbl_project_info.Name = "lbl_project_info";
            // 
            // tab_SelectAttr
            // 
            this.tab_SelectAttr.Controls.Add(this.tabPage3);
            this.tabPage3.Controls.Add(this.lb_survey_text);
            this.tabPage3.Controls.Add(this.lb_survey_csv);
            this.tabPage3.Controls.Add(this.lb_survey_excel);
            this.tabPage3.Controls.Add(this.lb_chartLayer_copy);
            this.tabPage3.Controls.Add(this.lb_chartLayer_remove);
            resources.ApplyResources(this.tab_SelectAttr, "tab_SelectAttr");
            this.tab_SelectAttr.Name = "tab_SelectAttr";
            this.tab_SelectAttr.SelectedIndex = 0;
            // 
            // lb_survey_text
            // 
            resources.ApplyResources(this.lb_survey_text, "lb_survey_text");
            this.lb_survey_text.Items.AddRange(new object[] {
            resources.GetString("lb_survey_text.Items"),
            resources.GetString("lb_survey_text.Items1"),
            resources.GetString("lb_survey_text.Items2"),
            resources.GetString("lb_survey_text.Items3"),
            resources.GetString("lb_survey_text.Items4"),
            resources.GetString("lb_survey_text.Items5"),
            resources.GetString("lb_survey_text.Items6"),
            resources.GetString("lb_survey_text.Items7"),
            resources.GetString("lb_survey_text.Items8"),
            resources.GetString("lb_survey_text.Items9"),
            resources.GetString("lb_survey_text.Items10"),
            resources.GetString("lb_survey_text.Items11"),
            resources.GetString("lb_survey_text.Items12"),
            resources.GetString("lb_survey_text.Items13"),
            resources.GetString("lb_survey_text.Items14"),
            resources.GetString("lb_survey_text.Items15"),
            resources.GetString("lb_survey_text.Items16"),
            resources.GetString("lb_survey_text.Items17"),
            resources.GetString("lb_survey_text.Items18"),
            resources.GetString("lb_survey_text.Items19"),
            resources.GetString("lb_survey_text.Items20"),
            resources.GetString("lb_survey_text.Items21"),
            resources.GetString("lb_survey_text.Items22"),
            resources.GetString("lb_survey_text.Items23"),
            resources.GetString("lb_survey_text.Items24"),
            resources.GetString("lb_survey_text.Items25")});
            this.lb_survey_text.Name = "lb_survey_text";
            // 
            // lb_survey_csv
            // 
            resources.ApplyResources(this.lb_survey_csv, "lb_survey_csv");
            this.lb_survey_csv.Items.AddRange(new object[] {
            resources.GetString("lb_survey_csv.Items"),
            resources.GetString("lb_survey_csv.Items1"),
            resources.GetString("lb_survey_csv.Items2"),
            resources.GetString("lb_survey_csv.Items3"),
            resources.GetString("lb_survey_csv.Items4"),
            resources.GetString("lb_survey_csv.Items5"),
            resources.GetString("lb_survey_csv.Items6"),
            resources.GetString("lb_survey_csv.Items7"),
            resources.GetString("lb_survey_csv.Items8"),
            resources.GetString("lb_survey_csv.Items9"),
            resources.GetString("lb_survey_csv.Items10"),
            resources.GetString("lb_survey_csv.Items11"),
            resources.GetString("lb_survey_csv.Items12"),
            resources.GetString("lb_survey_csv.Items13"),
            resources.GetString("lb_survey_csv.Items14"),
            resources.GetString("lb_survey_csv.Items15"),
            resources.GetString("lb_survey_csv.Items16"),
            resources.GetString("lb_survey_csv.Items17"),
            resources.GetString("lb_survey_csv.Items18"),
            resources.GetString("lb_survey_csv.Items19"),
            resources.GetString("lb_survey_csv.Items20"),
            resources.GetString("lb_survey_csv.Items21"),
            resources.GetString("lb_survey_csv.Items22"),
            resources.GetString("lb_survey_csv.Items23"),
            resources.GetString("lb_survey_csv.Items24"),
            resources.GetString("lb_survey_csv.Items25")});
            this.lb_survey_csv.Name = "lb_survey_csv";
            // 
            // lb_survey_excel
            // 
            resources.ApplyResources(this.lb_survey_excel, "lb_survey_excel");
            this.lb_survey_excel.Items.AddRange(new object[] {
            resources.GetString("lb_survey_excel.Items"),
            resources.GetString("lb_survey_excel.Items1"),
            resources.GetString("lb_survey_excel.Items2"),
            resources.GetString("lb_survey_excel.Items3"),
            resources.GetString("lb_survey_excel.Items4"),
            resources.GetString("lb_survey_excel.Items5"),
            resources.GetString("lb_survey_excel.Items6"),
            resources.GetString("lb_survey_excel.Items7"),
            resources.GetString("lb_survey_excel.Items8"),
            resources.GetString("lb_survey_excel.Items9"),
            resources.GetString("lb_survey_excel.Items10"),
            resources.GetString("lb_survey_excel.Items11"),
            resources.GetString("lb_survey_excel.Items12"),
            resources.GetString("lb_survey_excel.Items13"),
            resources.GetString("lb_survey_excel.Items14"),
            resources.GetString("lb_survey_excel.Items15"),
            resources.GetString("lb_survey_excel.Items16"),
            resources.GetString("lb_survey_excel.Items17"),
            resources.GetString("lb_survey_excel.Items18"),
            resources.GetString("lb_survey_excel.Items19"),
            resources.GetString("lb_survey_excel.Items20"),
            resources.GetString("lb_survey_excel.Items21"),
            resources.GetString("lb_survey_excel.Items22"),
            resources.GetString("lb_survey_excel.Items23"),
            resources.GetString("lb_survey_excel.Items24"),
            resources.GetString("lb_survey_excel.Items25")});
            this.lb_survey_excel.Name = "lb_survey_excel";
            // 
            // lb_chartLayer_copy
            // 
            resources.ApplyResources(this.lb_chartLayer_copy, "lb_chartLayer_copy");
            this.lb_chartLayer_copy.Items.AddRange(new object[] {
            resources.GetString("lb_chartLayer_copy.Items"),
            resources.GetString("lb_chartLayer_copy.Items1"),
            resources.GetString("lb_chartLayer_copy.Items2"),
            resources.GetString("lb_chartLayer_copy.Items3")});
            this.lb_chartLayer_copy.Name = "lb_chartLayer_copy";
            // 
            // lb_chartLayer_remove
            // 
            resources.ApplyResources(this.lb_chartLayer_remove, "lb_chartLayer_remove");
            this.lb_chartLayer_remove.Items.AddRange(new object[] {
            resources.GetString("lb_chartLayer_remove.Items"),
            resources.GetString("lb_chartLayer_remove.Items1"),
            resources.GetString("lb_chartLayer_remove.Items2"),
            resources.GetString("lb_chartLayer_remove.Items3"),
            resources.GetString("lb_chartLayer_remove.Items4"),
            resources.GetString("lb_chartLayer_remove.Items5"),
            resources.GetString("lb_chartLayer_remove.Items6"),
            resources.GetString("lb_chartLayer_remove.Items7"),
            resources.GetString("lb_chartLayer_remove.Items8"),
            resources.GetString("lb_chartLayer_remove.Items9"),
            resources.GetString("lb_chartLayer_remove.Items10"),
            resources.GetString("lb_chartLayer_remove.Items11"),
            resources.GetString("lb_chartLayer_remove.Items12"),
            resources.GetString("lb_chartLayer_remove.Items13"),
            resources.GetString("lb_chartLayer_remove.Items14"),
            resources.GetString("lb_chartLayer_remove.Items15"),
            resources.GetString("lb_chartLayer_remove.Items16")});
            this.lb_chartLayer_remove.Name = "lb_chartLayer_remove";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 3;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.Controls.Add(this.btn_copy, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.btn_remove, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.rbt_data, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.rbt_file, 2, 1);
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            // 
            // rbt_data
            // 
            resources.ApplyResources(this.rbt_data, "rbt_data");
            this.rbt_data.ForeColor = System.Drawing.Color.White;
            this.rbt_data.Name = "rbt_data";
            this.rbt_data.UseVisualStyleBackColor = true;
            this.rbt_data.CheckedChanged += new System.EventHandler(this.rbt_data_CheckedChanged);
            // 
            // rbt_file
            // 
            resources.ApplyResources(this.rbt_file, "rbt_file");
            this.rbt_file.Checked = true;
            this.rbt_file.ForeColor = System.Drawing.Color.White;
            this.rbt_file.Name = "rbt_file";
            this.rbt_file.TabStop = true;
            this.rbt_file.UseVisualStyleBackColor = true;
            this.rbt_file.CheckedChanged += new System.EventHandler(this.rbt_data_CheckedChanged);
            // 
            // btn_OK
            // 
            resources.ApplyResources(this.btn_OK, "btn_OK");
            this.btn_OK.ForeColor = System.Drawing.Color.White;
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // OpenFileDlg
            // 
            this.OpenFileDlg.FileName = "openFileDlg1";
            resources.ApplyResources(this.OpenFileDlg, "OpenFileDlg");
            // 
            // SaveFileDlg
            // 
            resources.ApplyResources(this.SaveFileDlg, "SaveFileDlg");
            // 
            // tabPage3
            // 
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // SurveysExportFrm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.tableLayoutPanel1);
            this.MinimumSize = new System.Drawing.Size(0, 50);
            this.Name = "SurveysExportFrm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SurveysExportFrm_FormClosing);
            this.Load += new System.EventHandler(this.SurveysExportFrm_Load);
            this.groupBox3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.tab_SelectAttr.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btn_cancel;
        private System.Windows.Forms.Button btn_export;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Button btn_selectPath;
        private System.Windows.Forms.TextBox txt_savePath;
        private System.Windows.Forms.Label lb_savepath;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox ck_delete_data;
        private System.Windows.Forms.CheckBox ck_export_after_survery;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.CheckedListBox clb_ExportFileType;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.ComboBox cmb_mode;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button btn_copy;
        private System.Windows.Forms.ListBox lb_InfoLeft;
        private System.Windows.Forms.Button btn_remove;
        private System.Windows.Forms.ListBox lb_InfoRight;
        private System.Windows.Forms.Label lb_chooseAttr;
        private System.Windows.Forms.Label lb_allAttr;
        private System.Windows.Forms.Label lbl_system_info;
        private System.Windows.Forms.Label lbl_project_info;
        private System.Windows.Forms.TabControl tab_SelectAttr;
        private System.Windows.Forms.ListBox lb_survey_text;
        private System.Windows.Forms.ListBox lb_survey_csv;
        private System.Windows.Forms.ListBox lb_survey_excel;
        private System.Windows.Forms.ListBox lb_chartLayer_copy;
        private System.Windows.Forms.ListBox lb_chartLayer_remove;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.RadioButton rbt_data;
        private System.Windows.Forms.RadioButton rbt_file;
        private System.Windows.Forms.Button btn_OK;
        private System.Windows.Forms.OpenFileDialog OpenFileDlg;
        private System.Windows.Forms.SaveFileDialog SaveFileDlg;
        private System.Windows.Forms.FolderBrowserDialog FolderBrowserDlg;
        private System.Windows.Forms.TabPage tabPage3;




    }
}
