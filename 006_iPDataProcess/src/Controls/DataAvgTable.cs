/*
 * Shows layered average records in a docked grid and exports the visible columns to Excel or CSV.
 * Records arrive through the manager's average-output event and are marshalled to the UI thread.
 * UpdateTableInfo then resets the rows, trims and regrows the per-layer column pairs and fills the
 * cells, and DataDisplay applies the context-menu visibility. Columns 0 to 6 are fixed fields, and
 * layer n occupies columns 7+2n (velocity) and 8+2n (direction). The last record list is kept so
 * toggling the valid-layer filter can rebuild without new data, and export snapshots the grid on
 * the UI thread before writing the file on a background task.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using FCollector.Controls;
using FCollector.Functions;
using iPCollector.DataStruct;
using iPDataProcess.Properties;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace iPDataProcess.Controls
{
    /// <summary>
    /// 分层均值剖面显示窗口。
    /// </summary>
    public partial class DataAvgTable : BaseWindow
    {
        /// <summary>
        /// Raises the average-output event and supplies CurParaSet, whose reference, heading,
        /// draught and declination fill the export settings rows; it stays null when the
        /// parameterless constructor is used.
        /// </summary>
        private iPCollector.DataStruct.brateZaManager bratezaManager;
        /// <summary>
        /// Replaced with a new instance on every export; it gives the save dialog its starting
        /// folder and records the folder the user picks.
        /// </summary>
        private iPCollector.Functions.HistoryDirectory historyDirectory;
        /// <summary>
        /// Last record list shown. UpdateTableInfo swaps a null argument for an empty list, so this
        /// is never null after construction, and it is reused when the valid-layer filter is
        /// toggled.
        /// </summary>
        private List<ADCPAVGDATA> currentAvgDataList;

        /// <summary>
        /// 主窗体注入的菜单状态刷新回调。
        /// </summary>
        public MethodInvoker ChangeMenuView;

        /// <summary>
        /// 构造函数。
        /// </summary>
        public DataAvgTable()
        {
            // Created before the grid is built so RefreshTable_Click can rebuild from it even if
            // no data event has arrived yet.
            currentAvgDataList = new List<ADCPAVGDATA>();
            InitializeComponent();
            // Must run after InitializeComponent, which creates dataGridView1.
            DataGridViewInit();
        }

        /// <summary>
        /// Chains to the parameterless constructor so the grid exists before the handler is
        /// subscribed; from then on each manager output replaces the table contents.
        /// </summary>
        public DataAvgTable(iPCollector.DataStruct.brateZaManager manager) : this()
        {
            bratezaManager = manager;
            bratezaManager.OnAvgDataOutPutChange += projectMangerAvgTable_OnCurLineChange;
        }

        /// <summary>
        /// 窗口停靠状态变化时刷新主菜单显示。
        /// </summary>
        /// <param name="sender">事件来源。</param>
        /// <param name="e">事件参数。</param>
        private void DataAvgTable_DockStateChanged(object sender, EventArgs e)
        {
            // HideOnClose is set, so closing the window hides it rather than disposing it; the
            // callback lets the owner update its menu to match.
            if (IsHidden)
            {
                if (ChangeMenuView != null)
                    ChangeMenuView();
            }
        }

        /// <summary>
        /// 初始化数据显示表及固定列。
        /// </summary>
        private void DataGridViewInit()
        {
            dataGridView1.Columns.Clear();
            // The bound DataTable holds the seven fixed fields plus the first layer pair, nine
            // columns in all; layers beyond the first are added later as unbound grid columns.
            DataTable dt = new DataTable();
            dt.Columns.Add(Resources.strDataGroupId);
            dt.Columns.Add(Resources.strObserveTime);
            dt.Columns.Add(Resources.strWaterDepth);
            dt.Columns.Add(Resources.strLatitude);
            dt.Columns.Add(Resources.strLongitude);
            dt.Columns.Add(Resources.strShipVel);
            dt.Columns.Add(Resources.strShipDir);
            dt.Columns.Add(Resources.strLayer + "1" + Resources.strVelValue);
            dt.Columns.Add(Resources.strLayer + "1" + Resources.strDir);
            dataGridView1.DataSource = dt;
            dataGridView1.RowHeadersVisible = false;
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView1.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView1.RowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // Sorting is disabled so grid row i stays the row that UpdateTableInfo fills from
            // record i.
            for (int i = 0; i < dataGridView1.Columns.Count; i++)
            {
                dataGridView1.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            // Starts with 30 empty placeholder rows before any data arrives.
            RowRefresh(30);
        }

        /// <summary>
        /// 根据记录数刷新显示行数，并移除超出首层的分层列。
        /// </summary>
        /// <param name="rowCount">记录数。</param>
        private void RowRefresh(int rowCount)
        {
            DataTable dt = dataGridView1.DataSource as DataTable;
            if (null != dt)
            {
                // Clearing the bound rows also drops the values held in unbound layer columns, so
                // every refresh starts from blank cells.
                dt.Rows.Clear();
                // Zero records still shows 30 empty placeholder rows rather than an empty grid.
                if (0 == rowCount)
                {
                    rowCount = 30;
                }
                for (int i = 0; i < rowCount; i++)
                {
                    dt.Rows.Add();
                }
                // Removes from the end so indexes stay valid. For example, 17 columns (five
                // layers) drops indexes 16 down to 9, leaving the nine bound columns, which
                // include layer 1.
                for (int i = dataGridView1.Columns.Count - 1; i >= 9; i--)
                {
                    dataGridView1.Columns.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// 更新分层均值剖面表格显示。
        /// </summary>
        /// <param name="data">当前剖面分层均值数据。</param>
        public void projectMangerAvgTable_OnCurLineChange(List<ADCPAVGDATA> data)
        {
            // Invoke runs the update on the UI thread and blocks the raising thread until it
            // finishes. Before the handle exists there is no UI thread to marshal to, so the
            // update runs directly.
            if (IsHandleCreated)
            {
                this.Invoke(new EventHandler((sender, e) =>
                {
                    UpdateTableInfo(data);
                }));
                return;
            }
            UpdateTableInfo(data);
        }

        /// <summary>
        /// 更新分层均值剖面表格中的基础列、船速船向以及各层流速流向。
        /// </summary>
        /// <param name="data">当前剖面分层均值数据。</param>
        private void UpdateTableInfo(List<ADCPAVGDATA> data)
        {
            currentAvgDataList = data ?? new List<ADCPAVGDATA>();
            // RowRefresh creates exactly one row per record, or the 30 placeholders when empty.
            // User-added rows are disabled, so the loop below can index the list by grid row.
            RowRefresh(currentAvgDataList.Count);
            // With no records the placeholders stay blank and column visibility is left as it was.
            if (currentAvgDataList.Count <= 0)
                return;

            // Layer columns are sized to the record with the most layers, so records with fewer
            // layers leave their trailing cells blank.
            int layerCount = GetLayerColumnCount(currentAvgDataList);
            EnsureLayerColumns(layerCount);

            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                ADCPAVGDATA avgData = currentAvgDataList[i];
                // The group number is the 1-based row position, not a field of the record.
                dataGridView1.Rows[i].Cells[0].Value = (i + 1).ToString();
                dataGridView1.Rows[i].Cells[1].Value = avgData.RTCTime.ToString();
                dataGridView1.Rows[i].Cells[2].Value = avgData.MeanDepth.ToString("0.00");
                dataGridView1.Rows[i].Cells[3].Value = avgData.Latitude;
                dataGridView1.Rows[i].Cells[4].Value = avgData.Longitude;
                // AvgBoat holds ship speed at index 0 and ship direction at index 1, both shown
                // with two decimals.
                dataGridView1.Rows[i].Cells[5].Value = avgData.AvgBoat[0].ToString("0.00");
                dataGridView1.Rows[i].Cells[6].Value = avgData.AvgBoat[1].ToString("0.00");

                for (int layer = 0; layer < layerCount; layer++)
                {
                    string velocity = "";
                    string direction = "";
                    // A layer is filled only when it exists in this record and, with the
                    // valid-layer filter on, its index is below ValidCell. For example, ValidCell
                    // 3 with five layer columns fills layers 0 to 2 and blanks 3 and 4.
                    if ((!tsmiOnlyShowValidLayer.Checked || layer < avgData.ValidCell)
                        && avgData.AvgVcell != null && avgData.AvgVcell.Count > layer)
                    {
                        // Index 0 of a layer entry is velocity and index 1 is direction; values
                        // that FMath.IsValid rejects are shown blank instead of as a number.
                        velocity = FMath.IsValid(avgData.AvgVcell[layer][0])
                            ? avgData.AvgVcell[layer][0].ToString("0.00")
                            : "";
                        direction = FMath.IsValid(avgData.AvgVcell[layer][1])
                            ? avgData.AvgVcell[layer][1].ToString("0.00")
                            : "";
                    }
                    // Layer n maps to columns 7+2n and 8+2n, so the third layer (n = 2) goes to
                    // columns 11 and 12.
                    dataGridView1.Rows[i].Cells[7 + layer * 2].Value = velocity;
                    dataGridView1.Rows[i].Cells[8 + layer * 2].Value = direction;
                }
            }

            // Reapplies menu visibility to the fixed columns after the rebuild.
            DataDisplay();
        }

        /// <summary>
        /// 动态补齐分层列，避免固定层数导致超过显示范围的数据无法展示。
        /// </summary>
        /// <param name="layerCount">当前数据需要展示的层数。</param>
        private void EnsureLayerColumns(int layerCount)
        {
            // Counts the layer pairs already present after the seven fixed columns. After
            // RowRefresh this is 1, so a request for 3 layers adds pairs for layers 2 and 3 at
            // columns 9 to 12. A request at or below the existing count changes nothing.
            int existingLayerCount = Math.Max((dataGridView1.ColumnCount - 7) / 2, 0);
            for (int layer = existingLayerCount; layer < layerCount; layer++)
            {
                dataGridView1.Columns.Add("", Resources.strLayer + (layer + 1).ToString() + Resources.strVelValue);
                dataGridView1.Columns.Add("", Resources.strLayer + (layer + 1).ToString() + Resources.strDir);
                // Newly added columns would otherwise be sortable, unlike the ones set up in
                // DataGridViewInit.
                dataGridView1.Columns[7 + layer * 2].SortMode = DataGridViewColumnSortMode.NotSortable;
                dataGridView1.Columns[8 + layer * 2].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        /// <summary>
        /// 获取当前数据中单高度层结果所需的最大层数。
        /// </summary>
        /// <param name="data">分层均值数据。</param>
        /// <returns>单高度层结果层数。</returns>
        private int GetLayerColumnCount(List<ADCPAVGDATA> data)
        {
            // Returns 0 for no data, and records with a null AvgVcell add nothing to the count.
            if (data == null || data.Count == 0)
                return 0;

            int layerCount = 0;
            foreach (ADCPAVGDATA avgData in data)
            {
                if (avgData.AvgVcell != null && avgData.AvgVcell.Count > layerCount)
                    layerCount = avgData.AvgVcell.Count;
            }
            return layerCount;
        }

        /// <summary>
        /// 将各项参数信息输出到Excel的指定sheet中，并设置Excel写入的选项以实现在Excel中的排版
        /// </summary>
        /// <param name="path">Excel的路径，绝对路径</param>
        private void WriteInformation(String path)
        {
            if (dataGridView1.ColumnCount == 0)
                return;
            // Builds the sheet straight from the live grid: six settings rows at indexes 0 to 5,
            // the header of visible columns at row 6 and grid rows from row 7.
            XSSFWorkbook m_Workbook = new XSSFWorkbook();
            XSSFSheet sheet = (XSSFSheet)m_Workbook.CreateSheet(Resources.strDataAvgTable);
            int sheetColumn = 0;
            XSSFRow RowSetting, RowTm1, CreateRow;
            XSSFCell m_Cell;
            string _val;
            // Records for each grid column whether it was exported, so the data rows skip the same
            // hidden columns as the header and stay aligned with it.
            List<bool> isVisible = new List<bool>();
            #region 输出参数设置等行
            for (int i = 0; i < 6; i++)
            {
                RowSetting = (XSSFRow)sheet.CreateRow(i);
                for (int j = 0; j < 2; j++)
                {
                    m_Cell = (XSSFCell)RowSetting.CreateCell(j, CellType.String);
                    switch (i)
                    {
                        case 0:
                            if (0 == j) m_Cell.SetCellValue(Resources.strConfigParam);
                            else m_Cell.SetCellValue("");
                            break;
                        case 1:
                            if (0 == j)
                            {
                                m_Cell.SetCellValue(Resources.strReferVship);
                            }
                            else
                            {
                                // Reference codes 0 to 3 each select a resource label; any other
                                // code writes an empty cell.
                                if (0 == bratezaManager.CurParaSet.Reference) _val = Resources.strBtm;
                                else if (1 == bratezaManager.CurParaSet.Reference) _val = Resources.strOuterCompass;
                                else if (2 == bratezaManager.CurParaSet.Reference) _val = Resources.strInnerCompass;
                                else if (3 == bratezaManager.CurParaSet.Reference) _val = Resources.strNone;
                                else _val = "";
                                m_Cell.SetCellValue(_val);
                            }
                            break;
                        case 2:
                            if (0 == j) m_Cell.SetCellValue(Resources.strReferHeading);
                            else if (0 == bratezaManager.CurParaSet.ReferHeading) m_Cell.SetCellValue(Resources.strInnerCompass);
                            else m_Cell.SetCellValue(Resources.strOuterCompass);
                            break;
                        case 3:
                            if (0 == j) m_Cell.SetCellValue(Resources.strDraught);
                            else m_Cell.SetCellValue(bratezaManager.CurParaSet.Draught);
                            break;
                        case 4:
                            if (0 == j) m_Cell.SetCellValue(Resources.strHeadingAngle);
                            else m_Cell.SetCellValue(bratezaManager.CurParaSet.Declination);
                            break;
                        case 5:
                            m_Cell.SetCellValue("");
                            break;
                    }
                }
            }
            #endregion
            #region 输出表格数据
            RowTm1 = (XSSFRow)sheet.CreateRow(6);

            #region 创建表头
            for (int j = 0; j < dataGridView1.ColumnCount; j++)
            {
                if (dataGridView1.Columns[j].Visible)
                {
                    m_Cell = (XSSFCell)RowTm1.CreateCell(sheetColumn, CellType.String);
                    m_Cell.SetCellValue(dataGridView1.Columns[j].HeaderText);
                    isVisible.Add(true);
                    sheetColumn += 1;
                }
                else
                {
                    isVisible.Add(false);
                }
            }
            #endregion
            for (int i = 0; i < dataGridView1.RowCount; i++)
            {
                CreateRow = (XSSFRow)sheet.CreateRow(i + 7);
                DataGridViewRow row = dataGridView1.Rows[i];
                sheetColumn = 0;
                for (int j = 0; j < row.Cells.Count; j++)
                {
                    if (isVisible[j])
                    {
                        m_Cell = (XSSFCell)CreateRow.CreateCell(sheetColumn);
                        m_Cell.SetCellType(CellType.String);
                        if (row.Cells[j].Value != null)
                            m_Cell.SetCellValue(row.Cells[j].Value.ToString());
                        else
                            m_Cell.SetCellValue("");
                        sheetColumn = sheetColumn + 1;
                    }
                }
            }
            #endregion
            for (int i = 0; i < dataGridView1.Columns.Count; i++)
                sheet.AutoSizeColumn(i + 6);
            // FileMode.Create replaces an existing file at the path.
            using (FileStream file = new FileStream(path, FileMode.Create))
            {
                m_Workbook.Write(file, false);
            }
        }

        /// <summary>
        /// 处理 导出 按钮被按下的事件。
        /// </summary>
        /// <param name="sender">事件来源。</param>
        /// <param name="e">事件参数。</param>
        private async void tsmiExport_Click(object sender, EventArgs e)
        {
            historyDirectory = new iPCollector.Functions.HistoryDirectory();
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.Title = Resources.strSaveFile;
                saveFileDialog.Filter = "Excel 2007 (*.xlsx)|*.xlsx|CSV (*.csv)|*.csv";
                // Starts in the folder remembered from an earlier export.
                saveFileDialog.InitialDirectory = historyDirectory.GetHistoryFilePath();

                if (saveFileDialog.ShowDialog() != DialogResult.OK)
                    return;
                // A file held open elsewhere is refused before any writing, so the user gets a
                // message instead of an I/O error.
                if (iPCollector.Functions.FileFunction.FileIsOpen(saveFileDialog.FileName))
                {
                    MessageBox.Show(Resources.strFileOpen);
                    return;
                }
                // The folder is remembered even if the export later fails.
                historyDirectory.SaveOpenFilePath(Path.GetDirectoryName(saveFileDialog.FileName));

                // Built here on the UI thread because the background task must not touch the grid
                // or the menus.
                ExportData exportData = CreateExportData();
                // No visible columns means there is nothing to export, and the method returns
                // without a message.
                if (exportData.Headers.Count == 0)
                    return;

                Cursor tempCursor = Cursor.Current;
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    // Disabling the item prevents a second export from starting while this one is
                    // still writing.
                    tsmiExport.Enabled = false;
                    // Only a .csv extension, in any letter case, selects CSV; every other name,
                    // including .xlsx, is written as Excel.
                    string extension = Path.GetExtension(saveFileDialog.FileName).ToLowerInvariant();
                    // Awaiting keeps the UI responsive. An exception thrown inside the task is
                    // rethrown here and reported by the catch below.
                    await Task.Run(() =>
                    {
                        if (extension == ".csv")
                            WriteCsvInformation(exportData, saveFileDialog.FileName);
                        else
                            WriteInformation(exportData, saveFileDialog.FileName);
                    });
                    MessageBox.Show(Resources.strDataOutPut);
                }
                catch (Exception exception)
                {
                    MessageBox.Show(exception.Message);
                }
                finally
                {
                    // Runs on both success and failure, so the menu item and the cursor are
                    // restored either way.
                    tsmiExport.Enabled = true;
                    Cursor.Current = tempCursor;
                }
            }
        }

        /// <summary>
        /// 创建当前分层均值数据的导出快照，避免后台线程直接访问WinForms控件。
        /// </summary>
        /// <returns>分层均值导出数据。</returns>
        private ExportData CreateExportData()
        {
            ExportData exportData = new ExportData();
            if (dataGridView1.ColumnCount == 0)
                return exportData;

            // Reference codes 0 to 3 map to the strBtm, strOuterCompass, strInnerCompass and
            // strNone labels; any other code leaves the text empty.
            string referenceText = "";
            if (bratezaManager.CurParaSet.Reference == 0)
                referenceText = Resources.strBtm;
            else if (bratezaManager.CurParaSet.Reference == 1)
                referenceText = Resources.strOuterCompass;
            else if (bratezaManager.CurParaSet.Reference == 2)
                referenceText = Resources.strInnerCompass;
            else if (bratezaManager.CurParaSet.Reference == 3)
                referenceText = Resources.strNone;

            string headingText;
            // Heading reference 0 selects the inner compass label; any other value selects the
            // outer one.
            if (bratezaManager.CurParaSet.ReferHeading == 0)
                headingText = Resources.strInnerCompass;
            else
                headingText = Resources.strOuterCompass;

            // Six settings rows, the last a blank separator, come before the table, so both
            // writers put the header on the seventh line.
            exportData.SettingRows.Add(new string[] { Resources.strConfigParam, "" });
            exportData.SettingRows.Add(new string[] { Resources.strReferVship, referenceText });
            exportData.SettingRows.Add(new string[] { Resources.strReferHeading, headingText });
            // Draught and declination are converted with the current culture's number format.
            exportData.SettingRows.Add(new string[] { Resources.strDraught, bratezaManager.CurParaSet.Draught.ToString() });
            exportData.SettingRows.Add(new string[] { Resources.strHeadingAngle, bratezaManager.CurParaSet.Declination.ToString() });
            exportData.SettingRows.Add(new string[] { "", "" });

            // Only visible columns are exported. visibleColumns keeps their grid indexes so each
            // row picks the same cells as the header.
            List<int> visibleColumns = new List<int>();
            for (int i = 0; i < dataGridView1.ColumnCount; i++)
            {
                if (dataGridView1.Columns[i].Visible)
                {
                    visibleColumns.Add(i);
                    exportData.Headers.Add(dataGridView1.Columns[i].HeaderText);
                }
            }

            // Placeholder rows are included, so exporting with no data writes 30 rows of empty
            // strings.
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                DataGridViewRow row = dataGridView1.Rows[i];
                // Skips the grid's editing placeholder row if one exists.
                if (row.IsNewRow)
                    continue;

                string[] csvRow = new string[visibleColumns.Count];
                for (int j = 0; j < visibleColumns.Count; j++)
                {
                    object value = row.Cells[visibleColumns[j]].Value;
                    // Cell values are exported as their displayed strings, and null becomes empty.
                    csvRow[j] = value == null ? "" : value.ToString();
                }
                exportData.Rows.Add(csvRow);
            }
            return exportData;
        }

        /// <summary>
        /// 导出快照生成单高度层结果Excel。
        /// </summary>
        /// <param name="exportData">导出快照。</param>
        /// <param name="path">导出路径。</param>
        private void WriteInformation(ExportData exportData, String path)
        {
            XSSFWorkbook workbook = new XSSFWorkbook();
            XSSFSheet sheet = (XSSFSheet)workbook.CreateSheet(Resources.strDataAvgTable);
            // rowIndex advances across the settings, header and data rows, so with six settings
            // rows the header lands on row 6 and the first record on row 7.
            int rowIndex = 0;

            for (int i = 0; i < exportData.SettingRows.Count; i++)
            {
                XSSFRow settingRow = (XSSFRow)sheet.CreateRow(rowIndex);
                for (int j = 0; j < exportData.SettingRows[i].Length; j++)
                {
                    // Every cell is typed as a string, so numeric fields such as depth arrive in
                    // Excel as text.
                    XSSFCell cell = (XSSFCell)settingRow.CreateCell(j, CellType.String);
                    cell.SetCellValue(exportData.SettingRows[i][j]);
                }
                rowIndex++;
            }

            XSSFRow headerRow = (XSSFRow)sheet.CreateRow(rowIndex);
            for (int i = 0; i < exportData.Headers.Count; i++)
            {
                XSSFCell cell = (XSSFCell)headerRow.CreateCell(i, CellType.String);
                cell.SetCellValue(exportData.Headers[i]);
            }

            rowIndex++;
            for (int i = 0; i < exportData.Rows.Count; i++)
            {
                XSSFRow dataRow = (XSSFRow)sheet.CreateRow(rowIndex++);
                for (int j = 0; j < exportData.Rows[i].Length; j++)
                {
                    XSSFCell cell = (XSSFCell)dataRow.CreateCell(j, CellType.String);
                    cell.SetCellValue(exportData.Rows[i][j]);
                }
            }

            // Widths are in 1/256ths of a character, so 20 * 256 makes each exported column about
            // 20 characters wide.
            for (int i = 0; i < exportData.Headers.Count; i++)
            {
                sheet.SetColumnWidth(i, 20 * 256);
            }

            // FileMode.Create truncates an existing file; FileShare.Read lets other readers open
            // it while it is being written.
            using (FileStream file = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.Read))
            {
                workbook.Write(file, false);
            }
        }

        /// <summary>
        /// 根据导出快照生成CSV文件。
        /// </summary>
        /// <param name="exportData">导出快照。</param>
        /// <param name="path">导出路径。</param>
        private void WriteCsvInformation(ExportData exportData, String path)
        {
            // UTF8Encoding(true) writes a byte order mark at the start, and append is false, so an
            // existing file is replaced.
            using (StreamWriter writer = new StreamWriter(path, false, new System.Text.UTF8Encoding(true)))
            {
                for (int i = 0; i < exportData.SettingRows.Count; i++)
                {
                    // Settings, header and data rows are written in the same order as the Excel
                    // sheet, one line each, with every field escaped.
                    writer.WriteLine(string.Join(",", exportData.SettingRows[i].Select(EscapeCsvValue)));
                }

                writer.WriteLine(string.Join(",", exportData.Headers.Select(EscapeCsvValue)));

                for (int i = 0; i < exportData.Rows.Count; i++)
                {
                    writer.WriteLine(string.Join(",", exportData.Rows[i].Select(EscapeCsvValue)));
                }
            }
        }

        /// <summary>
        /// 将单元格内容转换为CSV可安全输出的值。
        /// </summary>
        /// <param name="value">原始单元格值。</param>
        /// <returns>CSV安全值。</returns>
        private string EscapeCsvValue(string value)
        {
            if (value == null)
                return "";
            // Embedded quotes are doubled first, so wrapping the value in quotes afterwards keeps
            // them literal.
            if (value.Contains("\""))
                value = value.Replace("\"", "\"\"");
            // Values containing a comma or a line break are wrapped in quotes; for example 12,5 is
            // written as "12,5" so it stays one field.
            if (value.Contains(",") || value.Contains("\r") || value.Contains("\n"))
                return "\"" + value + "\"";
            return value;
        }

        /// <summary>
        /// 提供分层均值导出Excel所需的数据快照。
        /// </summary>
        private sealed class ExportData
        {
            /// <summary>
            /// 构造函数。
            /// </summary>
            public ExportData()
            {
                // All three lists are created here and only their contents change later, so the
                // writers can iterate them without null checks.
                SettingRows = new List<string[]>();
                Headers = new List<string>();
                Rows = new List<string[]>();
            }

            /// <summary>
            /// Each settings row is a label and value pair.
            /// </summary>
            public List<string[]> SettingRows { get; private set; }

            public List<string> Headers { get; private set; }

            /// <summary>
            /// Each row array has one entry per header, in the same order.
            /// </summary>
            public List<string[]> Rows { get; private set; }
        }

        /// <summary>
        /// 处理 刷新列 按钮被按下的事件。
        /// </summary>
        /// <param name="sender">事件来源。</param>
        /// <param name="e">事件参数。</param>
        private void RefreshTable_Click(object sender, EventArgs e)
        {
            // Every context-menu item except export is wired to this handler, and the handler
            // flips Checked itself.
            ToolStripMenuItem menu = sender as ToolStripMenuItem;
            bool isLayerItem = menu.Name == tsmiLayerVnorth.Name || menu.Name == tsmiLayerVeast.Name ||
                menu.Name == tsmiLayerVel.Name || menu.Name == tsmiLayerDir.Name;
            bool isShipItem = menu.Name == tsmiAvgShipVel.Name || menu.Name == tsmiAvgShipDir.Name;
            // Checking a parent checks all its children, and checking a child rechecks the parent
            // only when every sibling is checked. For example, with three of the four layer items
            // checked, checking the fourth also checks tsmiLayerWaterVel.
            if (!menu.Checked)
            {
                menu.Checked = true;
                if (menu.Name == tsmiShipVel.Name)
                {
                    tsmiAvgShipVel.Checked = true;
                    tsmiAvgShipDir.Checked = true;
                }
                else if (menu.Name == tsmiLayerWaterVel.Name)
                {
                    tsmiLayerVnorth.Checked = true;
                    tsmiLayerVeast.Checked = true;
                    tsmiLayerVel.Checked = true;
                    tsmiLayerDir.Checked = true;
                }

                if (isShipItem && tsmiAvgShipVel.Checked && tsmiAvgShipDir.Checked)
                    tsmiShipVel.Checked = true;

                if (isLayerItem && tsmiLayerVnorth.Checked && tsmiLayerVeast.Checked &&
                    tsmiLayerVel.Checked && tsmiLayerDir.Checked)
                    tsmiLayerWaterVel.Checked = true;
            }
            else
            {
                // Unchecking a parent clears all its children, while unchecking any one child
                // clears the parent.
                menu.Checked = false;
                if (menu.Name == tsmiShipVel.Name)
                {
                    tsmiAvgShipVel.Checked = false;
                    tsmiAvgShipDir.Checked = false;
                }
                else if (menu.Name == tsmiLayerWaterVel.Name)
                {
                    tsmiLayerVnorth.Checked = false;
                    tsmiLayerVeast.Checked = false;
                    tsmiLayerVel.Checked = false;
                    tsmiLayerDir.Checked = false;
                }

                if (isShipItem)
                    tsmiShipVel.Checked = false;

                if (isLayerItem)
                    tsmiLayerWaterVel.Checked = false;
            }

            // The valid-layer filter changes cell contents rather than column visibility, so it
            // needs a full rebuild from the stored list.
            if (menu.Name == tsmiOnlyShowValidLayer.Name)
            {
                UpdateTableInfo(currentAvgDataList);
                return;
            }
            DataDisplay();
        }

        /// <summary>
        /// 根据菜单勾选状态刷新表格列显示。
        /// </summary>
        public void DataDisplay()
        {
            // Only the seven fixed columns are controlled here, and layer columns keep whatever
            // visibility they have. Ship speed and direction follow the child items, and the
            // parent tsmiShipVel acts only through the children it toggles.
            if (tsmiGroupId.Checked)
            {
                JudgeShowOrHide(tsmiGroupId.Checked, 0);
            }
            else
            {
                JudgeShowOrHide(false, 0);
            }

            if (tsmiTime.Checked)
            {
                JudgeShowOrHide(tsmiTime.Checked, 1);
            }
            else
            {
                JudgeShowOrHide(false, 1);
            }

            if (tsmiWaterDepth.Checked)
            {
                JudgeShowOrHide(tsmiWaterDepth.Checked, 2);
            }
            else
            {
                JudgeShowOrHide(false, 2);
            }

            if (tsmiLatitude.Checked)
            {
                JudgeShowOrHide(tsmiLatitude.Checked, 3);
            }
            else
            {
                JudgeShowOrHide(false, 3);
            }

            if (tsmiLongitude.Checked)
            {
                JudgeShowOrHide(tsmiLongitude.Checked, 4);
            }
            else
            {
                JudgeShowOrHide(false, 4);
            }

            if (tsmiAvgShipVel.Checked)
            {
                JudgeShowOrHide(tsmiAvgShipVel.Checked, 5);
            }
            else
            {
                JudgeShowOrHide(false, 5);
            }

            if (tsmiAvgShipDir.Checked)
            {
                JudgeShowOrHide(tsmiAvgShipDir.Checked, 6);
            }
            else
            {
                JudgeShowOrHide(false, 6);
            }
        }

        /// <summary>
        /// 根据是否显示将指定列显示或隐藏
        /// </summary>
        /// <param name="isChecked">是否显示该列。</param>
        /// <param name="colunmIndex">列索引。</param>
        private void JudgeShowOrHide(bool isChecked, int colunmIndex)
        {
            // Both branches leave Visible equal to isChecked; colunmIndex must name an existing
            // column.
            if (isChecked)
            {
                dataGridView1.Columns[colunmIndex].Visible = isChecked;
                return;
            }
            dataGridView1.Columns[colunmIndex].Visible = false;
        }

        /// <summary>
        /// 清理组件资源。
        /// </summary>
        /// <param name="disposing">是否由Dispose方法调用。</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the context menu created in InitializeComponent, so disposing it
            // also releases the menu.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 初始化窗口控件布局、菜单和事件绑定。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataAvgTable));
            this.cmsTable = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiGroupId = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTime = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiShipVel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAvgShipVel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAvgShipDir = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLayerWaterVel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLayerVnorth = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLayerVeast = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLayerVel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLayerDir = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiWaterDepth = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLatitude = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLongitude = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOnlyShowValidLayer = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiExport = new System.Windows.Forms.ToolStripMenuItem();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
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
            // 
            // cmsTable
            // 
            this.cmsTable.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiGroupId,
            this.tsmiTime,
            this.tsmiShipVel,
            this.tsmiLayerWaterVel,
            this.tsmiWaterDepth,
            this.tsmiLatitude,
            this.tsmiLongitude,
            this.tsmiOnlyShowValidLayer,
            this.tsmiExport});
            this.cmsTable.Name = "cmsTable";
            resources.ApplyResources(this.cmsTable, "cmsTable");
            // 
            // tsmiGroupId
            // 
            this.tsmiGroupId.Checked = true;
            this.tsmiGroupId.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiGroupId.Name = "tsmiGroupId";
            resources.ApplyResources(this.tsmiGroupId, "tsmiGroupId");
            this.tsmiGroupId.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiTime
            // 
            this.tsmiTime.Checked = true;
            this.tsmiTime.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiTime.Name = "tsmiTime";
            resources.ApplyResources(this.tsmiTime, "tsmiTime");
            this.tsmiTime.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiShipVel
            // 
            this.tsmiShipVel.Checked = true;
            this.tsmiShipVel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiShipVel.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiAvgShipVel,
            this.tsmiAvgShipDir});
            this.tsmiShipVel.Name = "tsmiShipVel";
            resources.ApplyResources(this.tsmiShipVel, "tsmiShipVel");
            this.tsmiShipVel.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiAvgShipVel
            // 
            this.tsmiAvgShipVel.Checked = true;
            this.tsmiAvgShipVel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiAvgShipVel.Name = "tsmiAvgShipVel";
            resources.ApplyResources(this.tsmiAvgShipVel, "tsmiAvgShipVel");
            this.tsmiAvgShipVel.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiAvgShipDir
            // 
            this.tsmiAvgShipDir.Checked = true;
            this.tsmiAvgShipDir.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiAvgShipDir.Name = "tsmiAvgShipDir";
            resources.ApplyResources(this.tsmiAvgShipDir, "tsmiAvgShipDir");
            this.tsmiAvgShipDir.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiLayerWaterVel
            // 
            this.tsmiLayerWaterVel.Checked = true;
            this.tsmiLayerWaterVel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiLayerWaterVel.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiLayerVnorth,
            this.tsmiLayerVeast,
            this.tsmiLayerVel,
            this.tsmiLayerDir});
            this.tsmiLayerWaterVel.Name = "tsmiLayerWaterVel";
            resources.ApplyResources(this.tsmiLayerWaterVel, "tsmiLayerWaterVel");
            this.tsmiLayerWaterVel.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiLayerVnorth
            // 
            this.tsmiLayerVnorth.Checked = true;
            this.tsmiLayerVnorth.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiLayerVnorth.Name = "tsmiLayerVnorth";
            resources.ApplyResources(this.tsmiLayerVnorth, "tsmiLayerVnorth");
            this.tsmiLayerVnorth.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiLayerVeast
            // 
            this.tsmiLayerVeast.Checked = true;
            this.tsmiLayerVeast.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiLayerVeast.Name = "tsmiLayerVeast";
            resources.ApplyResources(this.tsmiLayerVeast, "tsmiLayerVeast");
            this.tsmiLayerVeast.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiLayerVel
            // 
            this.tsmiLayerVel.Checked = true;
            this.tsmiLayerVel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiLayerVel.Name = "tsmiLayerVel";
            resources.ApplyResources(this.tsmiLayerVel, "tsmiLayerVel");
            this.tsmiLayerVel.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiLayerDir
            // 
            this.tsmiLayerDir.Checked = true;
            this.tsmiLayerDir.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiLayerDir.Name = "tsmiLayerDir";
            resources.ApplyResources(this.tsmiLayerDir, "tsmiLayerDir");
            this.tsmiLayerDir.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiWaterDepth
            // 
            this.tsmiWaterDepth.Checked = true;
            this.tsmiWaterDepth.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiWaterDepth.Name = "tsmiWaterDepth";
            resources.ApplyResources(this.tsmiWaterDepth, "tsmiWaterDepth");
            this.tsmiWaterDepth.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiLatitude
            // 
            this.tsmiLatitude.Checked = true;
            this.tsmiLatitude.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiLatitude.Name = "tsmiLatitude";
            resources.ApplyResources(this.tsmiLatitude, "tsmiLatitude");
            this.tsmiLatitude.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiLongitude
            // 
            this.tsmiLongitude.Checked = true;
            this.tsmiLongitude.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiLongitude.Name = "tsmiLongitude";
            resources.ApplyResources(this.tsmiLongitude, "tsmiLongitude");
            this.tsmiLongitude.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiOnlyShowValidLayer
            // 
            this.tsmiOnlyShowValidLayer.Name = "tsmiOnlyShowValidLayer";
            this.tsmiOnlyShowValidLayer.Text = "";
            resources.ApplyResources(this.tsmiOnlyShowValidLayer, "tsmiOnlyShowValidLayer");
            this.tsmiOnlyShowValidLayer.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiExport
            // 
            this.tsmiExport.Name = "tsmiExport";
            resources.ApplyResources(this.tsmiExport, "tsmiExport");
            this.tsmiExport.Click += new System.EventHandler(this.tsmiExport_Click);
            // 
            // DataAvgTable
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataGridView1);
            this.HideOnClose = true;
            this.Name = "DataAvgTable";
            this.ShowIcon = false;
            this.DockStateChanged += new System.EventHandler(this.DataAvgTable_DockStateChanged);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.cmsTable.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The menu items' Checked states are the only record of which fixed columns are shown and
        /// whether the valid-layer filter is on; every item starts checked except
        /// tsmiOnlyShowValidLayer.
        /// </summary>
        private ContextMenuStrip cmsTable;
        private ToolStripMenuItem tsmiGroupId;
        private ToolStripMenuItem tsmiTime;
        private ToolStripMenuItem tsmiShipVel;
        private ToolStripMenuItem tsmiAvgShipVel;
        private ToolStripMenuItem tsmiAvgShipDir;
        private ToolStripMenuItem tsmiLayerWaterVel;
        private ToolStripMenuItem tsmiLayerVnorth;
        private ToolStripMenuItem tsmiLayerVeast;
        private ToolStripMenuItem tsmiLayerVel;
        private ToolStripMenuItem tsmiLayerDir;
        private ToolStripMenuItem tsmiWaterDepth;
        private ToolStripMenuItem tsmiLatitude;
        private ToolStripMenuItem tsmiLongitude;
        /// <summary>
        /// Starts unchecked, so every layer present in a record is shown until the user turns the
        /// filter on.
        /// </summary>
        private ToolStripMenuItem tsmiOnlyShowValidLayer;
        private ToolStripMenuItem tsmiExport;
        /// <summary>
        /// 剖面均值数据显示表格。
        /// </summary>
        public DataGridView dataGridView1;

        #endregion
    }
}
