using System.Drawing;
using System.Windows.Forms;

namespace FDeviceConnect
{
    /// <summary>
    /// The disk window's layout: no designer file of the part held it. The file page lists the
    /// device's files (tool bar: disk query, export all, format, open disk, target folder); the
    /// time page exports the data recorded since a time. The log box and the status bar sit below.
    /// </summary>
    public partial class DiskManage
    {
        private Label labCurrentTips;
        private TextBox tbxOutput;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new Label();
            this.dtpDateTimeSet = new DateTimePicker();
            this.tbxOutputPath = new TextBox();
            this.label3 = new Label();
            this.statusStrip1 = new StatusStrip();
            this.toolStripStatusLabel1 = new ToolStripStatusLabel();
            this.tsslFileName = new ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new ToolStripStatusLabel();
            this.tsslFileSize = new ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new ToolStripStatusLabel();
            this.toolStripStatusLabel5 = new ToolStripStatusLabel();
            this.toolStripStatusLabel4 = new ToolStripStatusLabel();
            this.tspbProcessBar = new ToolStripProgressBar();
            this.tsslProgInfo = new ToolStripStatusLabel();
            this.btnExportTime = new Button();
            this.folderBrowserDialog1 = new FolderBrowserDialog();
            this.toolTip1 = new ToolTip(this.components);
            this.tbxProInfo = new TextBox();
            this.btnChoose = new Button();
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.tabPage2 = new TabPage();
            this.toolStrip1 = new ToolStrip();
            this.tsbtnDiskSearch = new ToolStripButton();
            this.tsbtnOutputAll = new ToolStripButton();
            this.tsbtnDiskClean = new ToolStripButton();
            this.tsbtnCommandDown = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolStripLabel1 = new ToolStripLabel();
            this.tstbxFilePath = new ToolStripTextBox();
            this.tsbtnChoosePath = new ToolStripButton();
            this.btnExportFile = new Button();
            this.btnSearch = new Button();
            this.lvFileList = new ListView();
            this.colCheck = new ColumnHeader();
            this.colFileName = new ColumnHeader();
            this.colSaveTime = new ColumnHeader();
            this.colFileSize = new ColumnHeader();
            this.lblLine = new Label();
            this.labCurrentTips = new Label();
            this.tbxOutput = new TextBox();
            this.statusStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // toolStrip1
            this.tsbtnDiskSearch.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbtnDiskSearch.Image = Properties.Resources.DiskSearchLogo;
            this.tsbtnDiskSearch.Name = "tsbtnDiskSearch";
            this.tsbtnDiskSearch.ToolTipText = "Disk storage";
            this.tsbtnDiskSearch.Click += new System.EventHandler(this.btnStorageQuery_Click);
            this.tsbtnOutputAll.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbtnOutputAll.Image = Properties.Resources.OutputAllBtnLogo;
            this.tsbtnOutputAll.Name = "tsbtnOutputAll";
            this.tsbtnOutputAll.ToolTipText = "Export all";
            this.tsbtnOutputAll.Click += new System.EventHandler(this.tsbtnOutputAll_Click);
            this.tsbtnDiskClean.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbtnDiskClean.Image = Properties.Resources.DiskCleanBtnLogo;
            this.tsbtnDiskClean.Name = "tsbtnDiskClean";
            this.tsbtnDiskClean.ToolTipText = "Format";
            this.tsbtnDiskClean.Click += new System.EventHandler(this.btnFormat_Click);
            this.tsbtnCommandDown.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbtnCommandDown.Image = Properties.Resources.CommandDown;
            this.tsbtnCommandDown.Name = "tsbtnCommandDown";
            this.tsbtnCommandDown.ToolTipText = "Open disk";
            this.tsbtnCommandDown.Click += new System.EventHandler(this.tsbtnCommandDown_Click);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Text = "Folder:";
            this.tstbxFilePath.Name = "tstbxFilePath";
            this.tstbxFilePath.ReadOnly = true;
            this.tstbxFilePath.Size = new Size(260, 25);
            this.tsbtnChoosePath.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbtnChoosePath.Image = Properties.Resources.ChooseBtnLogo;
            this.tsbtnChoosePath.Name = "tsbtnChoosePath";
            this.tsbtnChoosePath.ToolTipText = "Choose folder";
            this.tsbtnChoosePath.Click += new System.EventHandler(this.tsbtnChoosePath_Click);
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
                this.tsbtnDiskSearch, this.tsbtnOutputAll, this.tsbtnDiskClean, this.tsbtnCommandDown,
                this.toolStripSeparator1, this.toolStripLabel1, this.tstbxFilePath, this.tsbtnChoosePath });
            this.toolStrip1.Name = "toolStrip1";
            // lvFileList
            this.colCheck.Text = "";
            this.colCheck.Width = 24;
            this.colFileName.Text = "File";
            this.colFileName.Width = 200;
            this.colSaveTime.Text = "Saved";
            this.colSaveTime.Width = 150;
            this.colFileSize.Text = "Size";
            this.colFileSize.Width = 100;
            this.lvFileList.BorderStyle = BorderStyle.FixedSingle;
            this.lvFileList.CheckBoxes = true;
            this.lvFileList.Columns.AddRange(new ColumnHeader[] { this.colCheck, this.colFileName, this.colSaveTime, this.colFileSize });
            this.lvFileList.FullRowSelect = true;
            this.lvFileList.HideSelection = false;
            this.lvFileList.Location = new Point(6, 31);
            this.lvFileList.Name = "lvFileList";
            this.lvFileList.OwnerDraw = true;
            this.lvFileList.Size = new Size(500, 200);
            this.lvFileList.Sorting = SortOrder.Ascending;
            this.lvFileList.UseCompatibleStateImageBehavior = false;
            this.lvFileList.View = View.Details;
            this.lvFileList.ColumnClick += new ColumnClickEventHandler(this.lvFileList_ColumnClick);
            this.lvFileList.DrawColumnHeader += new DrawListViewColumnHeaderEventHandler(this.lvFileList_DrawColumnHeader);
            this.lvFileList.DrawItem += new DrawListViewItemEventHandler(this.lvFileList_DrawItem);
            this.lvFileList.DrawSubItem += new DrawListViewSubItemEventHandler(this.lvFileList_DrawSubItem);
            // btnSearch, btnExportFile
            this.btnSearch.Location = new Point(512, 31);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new Size(90, 25);
            this.btnSearch.Text = "Query files";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            this.btnExportFile.Location = new Point(512, 62);
            this.btnExportFile.Name = "btnExportFile";
            this.btnExportFile.Size = new Size(90, 25);
            this.btnExportFile.Text = "Export";
            this.btnExportFile.UseVisualStyleBackColor = true;
            this.btnExportFile.Click += new System.EventHandler(this.btnExportFile_Click);
            // labCurrentTips, tbxOutput: the file being exported
            this.labCurrentTips.AutoSize = true;
            this.labCurrentTips.Location = new Point(6, 240);
            this.labCurrentTips.Name = "labCurrentTips";
            this.labCurrentTips.Text = "";
            this.tbxOutput.Location = new Point(306, 237);
            this.tbxOutput.Name = "tbxOutput";
            this.tbxOutput.ReadOnly = true;
            this.tbxOutput.Size = new Size(200, 21);
            // tabPage1: files
            this.tabPage1.Controls.Add(this.tbxOutput);
            this.tabPage1.Controls.Add(this.labCurrentTips);
            this.tabPage1.Controls.Add(this.btnExportFile);
            this.tabPage1.Controls.Add(this.btnSearch);
            this.tabPage1.Controls.Add(this.lvFileList);
            this.tabPage1.Controls.Add(this.toolStrip1);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Text = "Files";
            this.tabPage1.UseVisualStyleBackColor = true;
            // tabPage2: export by time
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 20);
            this.label1.Name = "label1";
            this.label1.Text = "Start time:";
            this.dtpDateTimeSet.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dtpDateTimeSet.Format = DateTimePickerFormat.Custom;
            this.dtpDateTimeSet.Location = new Point(100, 16);
            this.dtpDateTimeSet.Name = "dtpDateTimeSet";
            this.dtpDateTimeSet.Size = new Size(200, 21);
            this.label3.AutoSize = true;
            this.label3.Location = new Point(12, 54);
            this.label3.Name = "label3";
            this.label3.Text = "Save to:";
            this.tbxOutputPath.Location = new Point(100, 50);
            this.tbxOutputPath.Name = "tbxOutputPath";
            this.tbxOutputPath.ReadOnly = true;
            this.tbxOutputPath.Size = new Size(300, 21);
            this.tbxOutputPath.DoubleClick += new System.EventHandler(this.tbxOutputPath_DoubleClick);
            this.btnChoose.Location = new Point(406, 48);
            this.btnChoose.Name = "btnChoose";
            this.btnChoose.Size = new Size(75, 25);
            this.btnChoose.Text = "...";
            this.btnChoose.UseVisualStyleBackColor = true;
            this.btnChoose.Click += new System.EventHandler(this.btnChoose_Click);
            this.btnExportTime.Location = new Point(406, 84);
            this.btnExportTime.Name = "btnExportTime";
            this.btnExportTime.Size = new Size(75, 25);
            this.btnExportTime.Text = "Export";
            this.btnExportTime.UseVisualStyleBackColor = true;
            this.btnExportTime.Click += new System.EventHandler(this.btnExportTime_Click);
            this.tabPage2.Controls.Add(this.label1);
            this.tabPage2.Controls.Add(this.dtpDateTimeSet);
            this.tabPage2.Controls.Add(this.label3);
            this.tabPage2.Controls.Add(this.tbxOutputPath);
            this.tabPage2.Controls.Add(this.btnChoose);
            this.tabPage2.Controls.Add(this.btnExportTime);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Text = "Export by time";
            this.tabPage2.UseVisualStyleBackColor = true;
            // tabControl1
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new Point(8, 8);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(620, 290);
            // lblLine, tbxProInfo: the device's replies
            this.lblLine.BorderStyle = BorderStyle.Fixed3D;
            this.lblLine.Location = new Point(8, 304);
            this.lblLine.Name = "lblLine";
            this.lblLine.Size = new Size(620, 2);
            this.tbxProInfo.Location = new Point(8, 312);
            this.tbxProInfo.Multiline = true;
            this.tbxProInfo.Name = "tbxProInfo";
            this.tbxProInfo.ReadOnly = true;
            this.tbxProInfo.ScrollBars = ScrollBars.Vertical;
            this.tbxProInfo.Size = new Size(620, 110);
            // statusStrip1
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Text = "File:";
            this.tsslFileName.Name = "tsslFileName";
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Text = "Size(KB):";
            this.tsslFileSize.Name = "tsslFileSize";
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel5.Name = "toolStripStatusLabel5";
            this.toolStripStatusLabel5.Spring = true;
            this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
            this.toolStripStatusLabel4.Text = "Progress:";
            this.tspbProcessBar.Name = "tspbProcessBar";
            this.tspbProcessBar.Size = new Size(150, 16);
            this.tsslProgInfo.Name = "tsslProgInfo";
            this.tsslProgInfo.Text = "0%";
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
                this.toolStripStatusLabel1, this.tsslFileName, this.toolStripStatusLabel3, this.tsslFileSize,
                this.toolStripStatusLabel2, this.toolStripStatusLabel5, this.toolStripStatusLabel4,
                this.tspbProcessBar, this.tsslProgInfo });
            this.statusStrip1.Name = "statusStrip1";
            // DiskManage
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(636, 452);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.lblLine);
            this.Controls.Add(this.tbxProInfo);
            this.Controls.Add(this.statusStrip1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DiskManage";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Disk";
            this.FormClosed += new FormClosedEventHandler(this.DiskManage_FormClosed);
            this.Load += new System.EventHandler(this.DiskManage_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
