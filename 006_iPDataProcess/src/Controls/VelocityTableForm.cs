/*
 * Builds a 16-by-16 frequency table of direction against speed for one chosen velocity series of
 * the processed results, and can export it to an .xls sheet. The brateZaManager given to the
 * constructor raises OnDataOutPutChange. The handler stores the new DataOutPut, matches the
 * context menu to the manager's CacuType and refills the grid. The checked menu item, kept in
 * tsmiCheck, picks which Dir/Vel pair of each PostResultData is counted. DataGridViewInit lays out
 * the fixed grid that dataGridViewChange fills with percentages, and the export writes whatever
 * the grid shows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.ComponentModel.Design;
using System.Linq;
using System.Windows.Forms;
using iPCollector.DataStruct;
using FCollector.Controls;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using iPDataProcess.Properties;
using iPCollector.Functions;

namespace iPDataProcess.Controls
{
    /// <summary>
    /// 矢量表窗体类
    /// </summary>
    public class VelocityTableForm : BaseWindow
    {
        //配置参数类
        private brateZaManager bratezaManager;
        //保存打开打开文件路径
        private HistoryDirectory historyDirectory;
        //菜单里面的选择项
         private ToolStripMenuItem tsmiCheck;

         /// <summary>
         /// Replaced by each OnDataOutPutChange call; dataGridViewChange reads its resultData list.
         /// </summary>
         private DataOutPut data = new DataOutPut(true);//处理后的数据

         /// <summary>
         /// Called when the window becomes hidden; the owner must assign it first, because it is
         /// invoked without a null check.
         /// </summary>
         public MethodInvoker ChangeMenuView;

        private System.ComponentModel.IContainer components = null;
        private ContextMenuStrip cmsTable;
        private ToolStripMenuItem tsmiExport;
        private ToolStripMenuItem tsmiVel0;
        private ToolStripMenuItem tsmiVel0_2;
        private ToolStripMenuItem tsmiVel0_4;
        private ToolStripMenuItem tsmiVel0_5;
        private ToolStripMenuItem tsmiVel0_6;
        private ToolStripMenuItem tsmiVel0_8;
        private ToolStripMenuItem tsmiVel;
        private ToolStripMenuItem tsmiPingAvgVel;
        private ToolStripMenuItem tsmiShipVel;
        public DataGridView dataGridView1;

         /// <summary>
         /// 矢量表列表初始化
         /// </summary>
        public VelocityTableForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This handler may be raised off the UI thread; VelocityTable_OnCurLineChange deals with
        /// that. Only this constructor sets bratezaManager, which TsmiInit needs.
        /// </summary>
        public VelocityTableForm(brateZaManager manager) : this()
        {
            bratezaManager = manager;
            bratezaManager.OnDataOutPutChange += VelocityTable_OnCurLineChange;
        }
        /// <summary>
        /// 当停靠如果隐藏了该窗口，那么将替换掉菜单打开矢量表的为true的值，
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void VelocityTableForm_DockStateChanged(object sender, EventArgs e)
        {
            // ChangeMenuView is called without a null check, so it must be assigned before the
            // window can be hidden.
            if (IsHidden)
                 ChangeMenuView();
        }
        /// <summary>
        /// 初始化DataGridView中数据属性
        /// </summary>
        private void DataGridViewInit()
        {
            ////初始化dataGridView展示内容
            dataGridView1.Columns.Clear();
            // Columns.Clear first, so binding a new DataTable makes the grid create its columns
            // again from the table.
            DataTable dt = new DataTable();
            //添加列名
            DataColumn dc18 = dt.Columns.Add(Resources.strVelValue);
            // Column 0 holds the row label and columns 1 to 16 are the direction sectors, which is
            // why dataGridViewChange writes to Cells[j + 1].
            string[] columnNames = new string[]
                                           {"Dir01", "Dir02", "Dir03", "Dir04",
                                            "Dir05", "Dir06", "Dir07", "Dir08",
                                            "Dir09", "Dir10", "Dir11", "Dir12",
                                            "Dir13", "Dir14", "Dir15", "Dir16"};
            for (int i = 0; i < columnNames.Length; i++)
                dt.Columns.Add(columnNames[i]);

            ////添加行
            string[] rowNames = new string[]
                                           {"Time","Time","Time","Time","Time",
                                            "G1DFL", "G1RFL","G1Qua",
                                            "DG1DFL", "DG1RFL","DG1Qua",
                                            "G2DFL", "G2RFL",
                                            "G12Qua", "DG2DFL",
                                            "DG2RFL", "DG2Qua"};
            // Seventeen rows: dataGridViewChange fills rows 0 to 15 with speed classes and writes
            // column totals into the last row, index 16.
            for (int i = 0; i < rowNames.Length; i++)
                dt.Rows.Add(new object[] { rowNames[i] });

            dataGridView1.DataSource = dt;
            ////设置表格样式
            dataGridView1.RowHeadersVisible = false;
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridView1.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView1.RowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // Sorting is turned off so that row index i always stays speed class i when the table
            // is filled.
            for (int i = 0; i < dataGridView1.Columns.Count; i++)
                dataGridView1.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
        }
        

       /// <summary>
       /// 刷新dataGridView，清空数据
       /// </summary>
       /// <param name="rowCount">行数</param>
        private void RowRefresh(int rowCount)
        {
            ((DataTable)dataGridView1.DataSource).Rows.Clear();
            // A count of 0 gives 30 empty rows; any other count gives that many.
            if (rowCount == 0)
                rowCount = 30;
            for (int i = 0; i < rowCount; i++)
                ((DataTable)dataGridView1.DataSource).Rows.Add();
        }
        #region 初始化多彩表
        /// <summary>
        /// 刷新矢量表，重新读取配置文件
        /// </summary>
        /// <param name="data">数据</param>
        public void VelocityTable_OnCurLineChange(DataOutPut data)
        {
            // Without a window handle Invoke would throw, so before the form is shown the update
            // runs directly on the calling thread.
            if (!this.IsHandleCreated)
            {
                this.data = data;
                TsmiInit();
                dataGridViewChange();
            }
            else
            {
                // Invoke blocks the raising thread until the UI thread has stored the data and
                // redrawn. TsmiInit must run before dataGridViewChange because it may move the
                // selection to tsmiPingAvgVel.
                this.Invoke(new EventHandler((s, e) =>
                     {
                         this.data = data;
                         TsmiInit();
                         dataGridViewChange();
                     }));
            }
        }
        #endregion



        #region 控件事件执行内容


        #region 矢量表菜单，输出
        /// <summary>
        /// 进行矢量表的文件输出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiExport_Click(object sender, EventArgs e)
        {

            // A new HistoryDirectory each time; the start folder comes from it and the chosen
            // folder is saved back through it.
            historyDirectory = new iPCollector.Functions.HistoryDirectory();
            SaveFileDialog dialog = new SaveFileDialog();            
            dialog.Title = Resources.strSaveFile;
            dialog.InitialDirectory = historyDirectory.GetHistoryFilePath();
            dialog.Filter = "XLS Files (*.xls)|*.xls|All Files(*.*)|*.*";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // If FileFunction.FileIsOpen reports the chosen file, a message is shown and
                // nothing is written or saved as history.
                if (FileFunction.FileIsOpen(dialog.FileName))
                {
                    MessageBox.Show(Resources.strFileOpen);
                    return;
                }
                historyDirectory.SaveOpenFilePath(Path.GetDirectoryName(dialog.FileName));
                WriteInformation(dialog.FileName);
                MessageBox.Show(Resources.strDataOutPut);

            }
        }
        /// <summary>
        /// 通过NPOI进行矢量表的输出
        /// </summary>
        /// <param name="path">路径名称</param>
        private void WriteInformation(String path)
        {
            // With no columns, no file is created.
            if (dataGridView1.ColumnCount == 0)
                return;
            HSSFWorkbook workbook = new HSSFWorkbook();
            HSSFSheet sheet = (HSSFSheet)workbook.CreateSheet(Resources.strVelocityTable); //表明
            HSSFRow rowTitle = (HSSFRow)sheet.CreateRow(0);     //表的列头
            // blFlag[j] records whether grid column j is visible. Hidden columns are skipped, so
            // sheet cells are packed left: with column 2 hidden, grid column 3 goes to sheet
            // column 2.
            List<bool> blFlag = new List<bool>();
            int iTitleIndex = 0;
            for (int j = 0; j < dataGridView1.ColumnCount; j++)
            {
                if (dataGridView1.Columns[j].Visible == true)
                {
                    rowTitle.CreateCell(iTitleIndex, CellType.String).SetCellValue(dataGridView1.Columns[j].HeaderText); //写入列头
                    blFlag.Add(true);
                    iTitleIndex++;
                }
                else
                {
                    blFlag.Add(false);
                }
            }

            for (int i = 0; i < dataGridView1.RowCount; i++)
            {
                DataGridViewRow dr = dataGridView1.Rows[i];
                // Row 0 of the sheet is the header, so grid row i becomes sheet row i + 1.
                HSSFRow row1 = (HSSFRow)sheet.CreateRow(i + 1);
                int icountindex = 0;
                for (int j = 0; j < dr.Cells.Count; j++)
                {
                    if (blFlag[j])
                    {
                        HSSFCell newCell = (HSSFCell)row1.CreateCell(icountindex);
                        newCell.SetCellType(CellType.String);
                        // Empty grid cells become empty strings; every cell is written as text,
                        // including the percentage strings.
                        string drValue = "";
                        if (dr.Cells[j].Value != null)
                            drValue = dr.Cells[j].Value.ToString();
                        newCell.SetCellValue(drValue);
                        icountindex++;
                    }

                }
            }
            //自适应列宽度
            for (int j = 0; j < dataGridView1.Columns.Count; j++)
            {
                // Sizes as many sheet columns as the grid has, counting hidden ones.
                sheet.AutoSizeColumn(j);
            }
            // FileMode.Create overwrites an existing file.
            using (FileStream fs = new FileStream(path, FileMode.Create))
            {
                workbook.Write(fs, false);
            }
        }
        #endregion
        /// <summary>
        /// 当鼠标点击右键时出现菜单项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_MouseUp(object sender, MouseEventArgs e)
        {
            // Right-clicking brings the menu back in line with the current CacuType before it is
            // used.
            if (e.Button == MouseButtons.Right)
                TsmiInit();
        }
        /// <summary>
        /// 菜单初始化
        /// </summary>
        private void TsmiInit()
        {
            // CacuType 0 shows only tsmiVel0_5 of the five depth items; 1 shows 0_2, 0_6 and 0_8;
            // 2 adds 0_4. Any other value leaves visibility as it was.
            if (this.bratezaManager.extractSet.CacuType == 0)
            {
                tsmiVel0_2.Visible = false;
                tsmiVel0_4.Visible = false;
                tsmiVel0_5.Visible = true;
                tsmiVel0_6.Visible = false;
                tsmiVel0_8.Visible = false;
            }
            else if(this.bratezaManager.extractSet.CacuType == 2)
            {
                tsmiVel0_2.Visible = true;
                tsmiVel0_4.Visible = true;
                tsmiVel0_5.Visible = false;
                tsmiVel0_6.Visible = true;
                tsmiVel0_8.Visible = true;
            }
            else if(this.bratezaManager.extractSet.CacuType == 1)
            {
                tsmiVel0_2.Visible = true;
                tsmiVel0_4.Visible = false;
                tsmiVel0_5.Visible = false;
                tsmiVel0_6.Visible = true;
                tsmiVel0_8.Visible = true;
            }
            // Available is used because Visible reports false while the menu itself is closed. A
            // checked item that became unavailable is unchecked, and tsmiPingAvgVel becomes the
            // selection.
            for (int i = 0; i < cmsTable.Items.Count; i++)
            {
  
                // The cast works because every item in cmsTable is a ToolStripMenuItem.
                ToolStripMenuItem item=(ToolStripMenuItem)cmsTable.Items[i];
                if (item.Available)
                {
                    if (item.Checked)
                        tsmiCheck = item;
                }
                else if (item.Checked)
                {
                    item.Checked = false;
                    tsmiPingAvgVel.Checked = true;
                    tsmiCheck = tsmiPingAvgVel;
                }
            }
        }
        /// <summary>
        /// 矢量菜单项点击执行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiVel_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem tsmi = (ToolStripMenuItem)sender;
            // Makes the items act like radio buttons that can also be cleared. The clicked item
            // toggles and all others, tsmiExport included, are unchecked.
            for (int i = 0; i < cmsTable.Items.Count; i++)
            {
                ToolStripMenuItem item = (ToolStripMenuItem)cmsTable.Items[i];

                if (item != tsmi)
                    item.Checked = false;
                else
                    tsmi.Checked = !tsmi.Checked;
            }
            this.tsmiCheck = tsmi;
            // Clicking the checked item again clears the selection, and the grid goes back to an
            // empty layout.
            if (!tsmi.Checked)
                this.tsmiCheck = null;
            dataGridViewChange();//改变datagridview的数据
        }
        /// <summary>
        /// 矢量表数据重新计算并进行数据更新
        /// </summary>
        private void dataGridViewChange()
        {
            // With no series selected, or no results, the grid is rebuilt empty and nothing is
            // counted.
            if (this.tsmiCheck == null)
            { 
                DataGridViewInit();
                return;
            }
            if (data.resultData.Count <= 0)
            {
                DataGridViewInit();
                return;
            }

            // buf[row][column] counts records per speed class (row) and direction sector (column).
            double[][] buf=new double[16][];
            for (int i = 0;i< buf.Length; i++)
                buf[i] = new double[16] ;

            // This is above zero here because of the check just above, so the divisions below are
            // safe.
            double recordCount = data.resultData.Count;
            foreach (PostResultData item in data.resultData)
            {
                float dir = 0;
                float dVel = 0;
                // Matches on the item Names set in InitializeComponent. An unmatched name leaves
                // dir and dVel at 0, which counts the record in cell [0][0].
                switch (tsmiCheck.Name)
                {
                    case "tsmiVel":
                        dir = item.Dir;
                        dVel = item.Vel;
                        break;
                    case "tsmiVel0":
                        dir = item.Dir0;
                        dVel = item.Vel0;
                        break;
                    case "tsmiVel0_2":
                        dir = item.Dir0_2;
                        dVel = item.Vel0_2;
                        break;
                    case "tsmiVel0_4":
                        dir = item.Dir0_4;
                        dVel = item.Vel0_4;
                        break;
                    case "tsmiVel0_5":
                        dir = item.Dir0_5;
                        dVel = item.Vel0_5;
                        break;
                    case "tsmiVel0_6":
                        dir = item.Dir0_6;
                        dVel = item.Vel0_6;
                        break;
                    case "tsmiVel0_8":
                        dir = item.Dir0_8;
                        dVel = item.Vel0_8;
                        break;
                    case "tsmiShipVel":
                        dir = item.ShipDir;
                        dVel = item.ShipVel;
                        break;
                    case "tsmiPingAvgVel":
                        dir = item.PingAvgDir;
                        dVel = item.PingAvgVel;
                        break;
                }

                int colume = 0;
                int row = 0;
                // Sixteen 22.5-degree sectors centred on 0, 22.5, ... degrees, with column 0
                // wrapping across north. A value that matches no branch, such as 11.255 between
                // two bounds, keeps the default column 0. Example: dir 95 goes to column 4.
                if (dir >= 348.76 || dir <= 11.25) { colume = 0; }
                else if (dir >= 11.26 && dir <= 33.75) { colume = 1; }
                else if (dir >= 33.76 && dir <= 56.25) { colume = 2; }
                else if (dir >= 56.26 && dir <= 78.75) { colume = 3; }
                else if (dir >= 78.76 && dir <= 101.25) { colume = 4; }
                else if (dir >= 101.26 && dir <= 123.75) { colume = 5; }
                else if (dir >= 123.76 && dir <= 146.25) { colume = 6; }
                else if (dir >= 146.26 && dir <= 168.75) { colume = 7; }
                else if (dir >= 168.76 && dir <= 191.25) { colume = 8; }
                else if (dir >= 191.26 && dir <= 213.75) { colume = 9; }
                else if (dir >= 213.76 && dir <= 236.25) { colume = 10; }
                else if (dir >= 236.26 && dir <= 258.75) { colume = 11; }
                else if (dir >= 258.76 && dir <= 281.25) { colume = 12; }
                else if (dir >= 281.26 && dir <= 303.75) { colume = 13; }
                else if (dir >= 303.76 && dir <= 326.25) { colume = 14; }
                else if (dir >= 326.26 && dir <= 348.75) { colume = 15; }

                // Speed classes are 0.2 wide. Row 0 takes everything at or below 0.2, including
                // negatives, and row 15 takes 3 and above. Example: dVel 1.3 goes to row 6.
                if (dVel <= 0.2) { row = 0; }
                else if (dVel > 0.2 && dVel <= 0.4) { row = 1; }
                else if (dVel > 0.4 && dVel <= 0.6) { row = 2; }
                else if (dVel > 0.6 && dVel <= 0.8) { row = 3; }
                else if (dVel > 0.8 && dVel <= 1) { row = 4; }
                else if (dVel > 1 && dVel <= 1.2) { row = 5; }
                else if (dVel > 1.2 && dVel <= 1.4) { row = 6; }
                else if (dVel > 1.4 && dVel <= 1.6) { row = 7; }
                else if (dVel > 1.6 && dVel <= 1.8) { row = 8; }
                else if (dVel > 1.8 && dVel <= 2) { row = 9; }
                else if (dVel > 2 && dVel <= 2.2) { row = 10; }
                else if (dVel > 2.2 && dVel <= 2.4) { row = 11; }
                else if (dVel > 2.4 && dVel <= 2.6) { row = 12; }
                else if (dVel > 2.6 && dVel <= 2.8) { row = 13; }
                else if (dVel > 2.8 && dVel < 3) { row = 14; }
                else if (dVel >= 3) { row = 15; }
                buf[row][colume]++;
            }
            // stat[j] holds the running column total for direction sector j.
            double[] stat = new double[16];
            for (int i = 0; i < buf.Length; i++)
            {
                for (int j = 0; j < buf[i].Length; j++)
                {
                    // Each cell is that bin's share of all records. Example: 3 of 12 records gives
                    // 0.25, shown as "25.00%".
                    double d = buf[i][j] / recordCount;
                    string value = d.ToString("0.00%");
                    dataGridView1.Rows[i].Cells[j + 1].Value = value;
                    // The total adds up the rounded shown percentages, not the raw ratios, so the
                    // last row matches the sum of the visible cells. The grid must already hold
                    // the 17-row, 17-column layout from DataGridViewInit.
                    stat[j] += double.Parse(value.TrimEnd(new char[] { '%' })) / 100;
                    dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[j + 1].Value = stat[j].ToString("0.00%");
                }
            }
        }

        #endregion

        /// <summary>
        /// Frees the designer container, which owns cmsTable, before the base window cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every velocity item is wired to tsmiVel_Click and named to match a dataGridViewChange
        /// case. AllowUserToAddRows is false, so the grid's last row is the totals row. HideOnClose
        /// hides rather than closes the window, which fires DockStateChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VelocityTableForm));
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.cmsTable = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiVel0 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVel0_2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVel0_4 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVel0_5 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVel0_6 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVel0_8 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPingAvgVel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiShipVel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiExport = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.cmsTable.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.ContextMenuStrip = this.cmsTable;
            resources.ApplyResources(this.dataGridView1, "dataGridView1");
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGridView1_MouseUp);
            // 
            // cmsTable
            // 
            this.cmsTable.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiVel0,
            this.tsmiVel0_2,
            this.tsmiVel0_4,
            this.tsmiVel0_5,
            this.tsmiVel0_6,
            this.tsmiVel0_8,
            this.tsmiVel,
            this.tsmiPingAvgVel,
            this.tsmiShipVel,
            this.tsmiExport});
            this.cmsTable.Name = "cmsTable";
            resources.ApplyResources(this.cmsTable, "cmsTable");
            // 
            // tsmiVel0
            // 
            this.tsmiVel0.Name = "tsmiVel0";
            resources.ApplyResources(this.tsmiVel0, "tsmiVel0");
            this.tsmiVel0.Click += new System.EventHandler(this.tsmiVel_Click);
            // 
            // tsmiVel0_2
            // 
            this.tsmiVel0_2.Name = "tsmiVel0_2";
            resources.ApplyResources(this.tsmiVel0_2, "tsmiVel0_2");
            this.tsmiVel0_2.Click += new System.EventHandler(this.tsmiVel_Click);
            // 
            // tsmiVel0_4
            // 
            this.tsmiVel0_4.Name = "tsmiVel0_4";
            resources.ApplyResources(this.tsmiVel0_4, "tsmiVel0_4");
            this.tsmiVel0_4.Click += new System.EventHandler(this.tsmiVel_Click);
            // 
            // tsmiVel0_5
            // 
            this.tsmiVel0_5.Name = "tsmiVel0_5";
            resources.ApplyResources(this.tsmiVel0_5, "tsmiVel0_5");
            this.tsmiVel0_5.Click += new System.EventHandler(this.tsmiVel_Click);
            // 
            // tsmiVel0_6
            // 
            this.tsmiVel0_6.Name = "tsmiVel0_6";
            resources.ApplyResources(this.tsmiVel0_6, "tsmiVel0_6");
            this.tsmiVel0_6.Click += new System.EventHandler(this.tsmiVel_Click);
            // 
            // tsmiVel0_8
            // 
            this.tsmiVel0_8.Name = "tsmiVel0_8";
            resources.ApplyResources(this.tsmiVel0_8, "tsmiVel0_8");
            this.tsmiVel0_8.Click += new System.EventHandler(this.tsmiVel_Click);
            // 
            // tsmiVel
            // 
            this.tsmiVel.Name = "tsmiVel";
            resources.ApplyResources(this.tsmiVel, "tsmiVel");
            this.tsmiVel.Click += new System.EventHandler(this.tsmiVel_Click);
            // 
            // tsmiPingAvgVel
            // 
            this.tsmiPingAvgVel.Name = "tsmiPingAvgVel";
            resources.ApplyResources(this.tsmiPingAvgVel, "tsmiPingAvgVel");
            this.tsmiPingAvgVel.Click += new System.EventHandler(this.tsmiVel_Click);
            // 
            // tsmiShipVel
            // 
            this.tsmiShipVel.Name = "tsmiShipVel";
            resources.ApplyResources(this.tsmiShipVel, "tsmiShipVel");
            this.tsmiShipVel.Click += new System.EventHandler(this.tsmiVel_Click);
            // 
            // tsmiExport
            // 
            this.tsmiExport.Name = "tsmiExport";
            resources.ApplyResources(this.tsmiExport, "tsmiExport");
            this.tsmiExport.Click += new System.EventHandler(this.tsmiExport_Click);
            // 
            // VelocityTableForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ContextMenuStrip = this.cmsTable;
            this.Controls.Add(this.dataGridView1);
            this.HideOnClose = true;
            this.Name = "VelocityTableForm";
            this.ShowIcon = false;
            this.DockStateChanged += new System.EventHandler(this.VelocityTableForm_DockStateChanged);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.cmsTable.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
