/*
 * Builds the form's controls: a checkbox file list that draws its own headers, items and subitems,
 * a toolbar of image buttons with a path box, and a status strip with a progress bar. Each
 * control's events are wired to handlers, and two static helpers cast a passed object.
 */
using System.ComponentModel;

namespace solteRio.TestSet
{
    using global::iHCollector;
    using global::solteRioDriver;
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Drawing;
    using global::System.Windows.Forms;
    public partial class DiskManage : Form
    {
        /// <summary>
        /// Layout stays suspended on the form and both strips until every control is configured,
        /// then resumes once.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.components = new global::System.ComponentModel.Container();
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(DiskManage));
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
            this.folderBrowser = new FolderBrowserDialog();
            this.toolTip1 = new ToolTip(this.components);
            this.tbxProInfo = new TextBox();
            this.lvFileList = new ListView();
            this.colCheck = new ColumnHeader();
            this.colFileName = new ColumnHeader();
            this.colSaveTime = new ColumnHeader();
            this.colFileSize = new ColumnHeader();
            this.btnSearch = new Button();
            this.btnExportFile = new Button();
            this.toolStrip1 = new ToolStrip();
            this.tsbtnDiskSearch = new ToolStripButton();
            this.tsbtnOutputAll = new ToolStripButton();
            this.tsbtnDiskClean = new ToolStripButton();
            this.tsbtnCommandDown = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolStripLabel1 = new ToolStripLabel();
            this.tstbxFilePath = new ToolStripTextBox();
            this.tsbtnChoosePath = new ToolStripButton();
            this.lblLine = new Label();
            this.statusStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();

            componentResourceManager.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Items.AddRange(new ToolStripItem[]
            {
                this.toolStripStatusLabel1,
                this.tsslFileName,
                this.toolStripStatusLabel3,
                this.tsslFileSize,
                this.toolStripStatusLabel2,
                this.toolStripStatusLabel5,
                this.toolStripStatusLabel4,
                this.tspbProcessBar,
                this.tsslProgInfo
            });
            this.statusStrip1.Name = "statusStrip1";

            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            componentResourceManager.ApplyResources(this.toolStripStatusLabel1, "toolStripStatusLabel1");

            componentResourceManager.ApplyResources(this.tsslFileName, "FileName");
            this.tsslFileName.Name = "FileName";

            this.toolStripStatusLabel3.Name = "CheckLength";
            componentResourceManager.ApplyResources(this.toolStripStatusLabel3, "CheckLength");

            componentResourceManager.ApplyResources(this.tsslFileSize, "m_tsslFileSize");
            this.tsslFileSize.BorderSides = ToolStripStatusLabelBorderSides.Right | ToolStripStatusLabelBorderSides.Bottom;
            this.tsslFileSize.Name = "m_tsslFileSize";

            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            componentResourceManager.ApplyResources(this.toolStripStatusLabel2, "toolStripStatusLabel2");

            this.toolStripStatusLabel5.Name = "toolStripStatusLabel5";
            componentResourceManager.ApplyResources(this.toolStripStatusLabel5, "toolStripStatusLabel5");

            this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
            componentResourceManager.ApplyResources(this.toolStripStatusLabel4, "toolStripStatusLabel4");

            this.tspbProcessBar.Name = "m_tspbProcessBar";
            componentResourceManager.ApplyResources(this.tspbProcessBar, "m_tspbProcessBar");

            this.tsslProgInfo.Name = "m_tsslProgInfo";
            componentResourceManager.ApplyResources(this.tsslProgInfo, "m_tsslProgInfo");

            componentResourceManager.ApplyResources(this.tbxProInfo, "m_tbxProInfo");
            this.tbxProInfo.Name = "m_tbxProInfo";

            this.lvFileList.BorderStyle = BorderStyle.FixedSingle;
            this.lvFileList.CheckBoxes = true;
            this.lvFileList.Columns.AddRange(new ColumnHeader[]
            {
                this.colCheck,
                this.colFileName,
                this.colSaveTime,
                this.colFileSize
            });
            this.lvFileList.ForeColor = GetFileListForeColor();
            this.lvFileList.FullRowSelect = true;
            this.lvFileList.HideSelection = false;
            componentResourceManager.ApplyResources(this.lvFileList, "m_lvFileList");
            this.lvFileList.Name = "m_lvFileList";
            this.lvFileList.OwnerDraw = true;
            this.lvFileList.Sorting = SortOrder.Ascending;
            this.lvFileList.UseCompatibleStateImageBehavior = false;
            this.lvFileList.View = View.Details;
            this.lvFileList.ColumnClick += new ColumnClickEventHandler(this.lvFileList_ColumnClick);
            this.lvFileList.DrawColumnHeader += new DrawListViewColumnHeaderEventHandler(this.lvFileList_DrawColumnHeader);
            this.lvFileList.DrawItem += new DrawListViewItemEventHandler(this.lvFileList_DrawItem);
            this.lvFileList.DrawSubItem += new DrawListViewSubItemEventHandler(this.lvFileList_DrawSubItem);

            componentResourceManager.ApplyResources(this.colCheck, "m_colCheck");
            componentResourceManager.ApplyResources(this.colFileName, "m_colFileName");
            componentResourceManager.ApplyResources(this.colSaveTime, "m_colSaveTime");
            componentResourceManager.ApplyResources(this.colFileSize, "m_colFileSize");

            componentResourceManager.ApplyResources(this.btnSearch, "m_btnSearch");
            this.btnSearch.Name = "m_btnSearch";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new EventHandler(this.btnSearch_Click);

            componentResourceManager.ApplyResources(this.btnExportFile, "m_btnExportFile");
            this.btnExportFile.Name = "m_btnExportFile";
            this.btnExportFile.UseVisualStyleBackColor = true;
            this.btnExportFile.Click += new EventHandler(this.btnExportFile_Click);

            this.toolStrip1.BackColor = GetMenuBarColor();
            this.toolStrip1.Items.AddRange(new ToolStripItem[]
            {
                this.tsbtnDiskSearch,
                this.tsbtnOutputAll,
                this.tsbtnDiskClean,
                this.toolStripSeparator1,
                this.toolStripLabel1,
                this.tstbxFilePath,
                this.tsbtnChoosePath,
                this.tsbtnCommandDown
            });
            componentResourceManager.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";

            componentResourceManager.ApplyResources(this.tsbtnDiskSearch, "tsbtnDiskSearch");
            this.tsbtnDiskSearch.BackColor = GetTransparentColor();
            this.tsbtnDiskSearch.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbtnDiskSearch.Image = (Image)GetDiskSearchLogo();
            this.tsbtnDiskSearch.Name = "tsbtnDiskSearch";
            this.tsbtnDiskSearch.Click += new EventHandler(this.btnStorageQuery_Click);

            componentResourceManager.ApplyResources(this.tsbtnOutputAll, "m_tsbtnOutputAll");
            this.tsbtnOutputAll.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbtnOutputAll.Image = (Image)GetOutputAllButtonLogo();
            this.tsbtnOutputAll.Name = "m_tsbtnOutputAll";
            this.tsbtnOutputAll.Click += new EventHandler(this.tsbtnOutputAll_Click);

            componentResourceManager.ApplyResources(this.tsbtnDiskClean, "m_tsbtnDiskClean");
            this.tsbtnDiskClean.BackColor = GetTransparentColor();
            this.tsbtnDiskClean.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbtnDiskClean.Image = (Image)GetDiskCleanButtonLogo();
            this.tsbtnDiskClean.Name = "m_tsbtnDiskClean";
            this.tsbtnDiskClean.Click += new EventHandler(this.btnFormat_Click);

            componentResourceManager.ApplyResources(this.tsbtnCommandDown, "tsbtnDown");
            this.tsbtnCommandDown.BackColor = GetTransparentColor();
            this.tsbtnCommandDown.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbtnCommandDown.Image = (Image)GetCommandDownImage();
            this.tsbtnCommandDown.Name = "tsbtnDown";
            this.tsbtnCommandDown.Click += new EventHandler(this.tsbtnCommandDown_Click);

            this.toolStripSeparator1.Name = "toolStripSeparator1";
            componentResourceManager.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");

            componentResourceManager.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            this.toolStripLabel1.Name = "toolStripLabel1";

            componentResourceManager.ApplyResources(this.tstbxFilePath, "m_tstbxFilePath");
            this.tstbxFilePath.BackColor = GetControlColor();
            this.tstbxFilePath.BorderStyle = BorderStyle.None;
            this.tstbxFilePath.Name = "m_tstbxFilePath";

            componentResourceManager.ApplyResources(this.tsbtnChoosePath, "m_tsbtnFolder");
            this.tsbtnChoosePath.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.tsbtnChoosePath.Image = (Image)GetChooseButtonLogo();
            this.tsbtnChoosePath.Name = "m_tsbtnFolder";
            this.tsbtnChoosePath.Click += new EventHandler(this.tsbtnChoosePath_Click);

            this.lblLine.BorderStyle = BorderStyle.FixedSingle;
            componentResourceManager.ApplyResources(this.lblLine, "lblLine");
            this.lblLine.Name = "lblLine";

            componentResourceManager.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = GetControlColor();
            this.Controls.Add(this.lvFileList);
            this.Controls.Add(this.lblLine);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.btnExportFile);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.tbxProInfo);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDiskStorage";
            base.ShowIcon = false;
            this.FormClosed += new FormClosedEventHandler(this.DiskManage_FormClosed);
            this.Load += new EventHandler(this.DiskManage_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CloneFlowDevice(object e)
        {
            // Throws InvalidCastException if e is not an IFlowDevice.
            return ((FCollector.DataStruct.IFlowDevice)e).Clone();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static QUADATIA.CommunicationLibrary.ICommunication GetComm(object e)
        {
            // The cast fails unless e is this exact ReceiveEx instantiation or derives from it.
            return ((HCollector.FunctionClass.ReceiveEx<solteRioDriver.ProtocolH_IFlow, iHCollector.DataStruct.HPD0Info>)e).Comm;
        }
    }
}
