/*
 * Fills the left-hand calibration grid from an Excel file the user picks, choosing one of three
 * read paths by what the first row of the parsed table contains. The paths are a merged read
 * through ExcelDataProcess, a direct NPOI read of the first sheet, or a plain copy of the rows
 * already parsed. Each path writes straight into the four cells of dgvDataLeft rather than through
 * a bound DataTable. Afterwards the velocity-calculation button and the weighted-value group are
 * enabled only when both the left and right grids hold more than one row. A second handler appends
 * blank rows for manual entry.
 */
using FCollector.DataStruct;
using iHDataProcess;
using solviRio.Properties;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace solviRio.SystemSet
{
    public partial class CalibrationForm : Form
    {

        private void btInputL_Click(object sender, EventArgs e)
        {
            DataTable dataTable = null;
            int rowIndex = 0;
            int mergedIndex = 0;

            int dataRowIndex = 0;
            int columnIndex = 0;

            try
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.InitialDirectory = IFlowSys.OpenFileInitPath;
                openFileDialog.Filter = "Excel|*.xlsx;*.xls";
                openFileDialog.RestoreDirectory = true;
                if (openFileDialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                // The grid's current table is kept before the grid is detached from it, so the
                // column set-up below can reuse it.
                dataTable = (DataTable)dgvDataLeft.DataSource;
                // dataL is a form-level field. The branch checks below read its first row, and the
                // plain-copy path reads its rows.
                dataL = ExcelDataProcess.ReadExcelData(openFileDialog.FileName);
                rowIndex = 0;

                if (dataL != null)
                {
                    // Rows are later added to the grid directly, and DataGridView refuses
                    // programmatic row adds while it is data-bound, so the binding is cleared
                    // first.
                    dgvDataLeft.DataSource = null;
                    // Only columns 0, 1 and 3 are renamed. Column 2 keeps whatever name the reader
                    // gave it.
                    dataL.Columns[0].ColumnName = WeightedColumnHelper.TimeColumnName;
                    dataL.Columns[1].ColumnName = WeightedColumnHelper.SpeedColumnName;
                    dataL.Columns[3].ColumnName = WeightedColumnHelper.ToolDatumDepthColumnName;

                    if (dataTable == null)
                    {
                        dataTable = new DataTable();
                    }
                    dataTable.Columns.Add(WeightedColumnHelper.TimeColumnName, typeof(string));
                    dataTable.Columns.Add(WeightedColumnHelper.SpeedColumnName, typeof(string));
                    dataTable.Columns.Add(WeightedColumnHelper.LatColumnName, typeof(string));
                    dataTable.Columns.Add(WeightedColumnHelper.ToolDatumDepthColumnName, typeof(string));
                    dataTable.Rows.Clear();
                    dgvDataLeft.Rows.Clear();

                    // The first row holds header text, and it picks the format. If it has that
                    // exact UTC header literal, the merged reader is used. If it has the time
                    // column name, the file is re-read with NPOI. Anything else is treated as a
                    // plain table.
                    if (dataL.Rows[0].ItemArray.Contains("时间(UTC)"))
                    {
                        mergedDatasL = ExcelDataProcess.ReadAndProcessExcelData(openFileDialog.FileName);
                        // Each merged record fills one grid row: time in cell 0, LonTools in cell
                        // 1, LatTools in cell 2 and DepthTools in cell 3.
                        for (mergedIndex = 0; mergedIndex < mergedDatasL.Count; mergedIndex++)
                        {
                            rowIndex = dgvDataLeft.Rows.Add();
                            DateTime timeTools = mergedDatasL[mergedIndex].TimeTools;
                            dgvDataLeft.Rows[rowIndex].Cells[0].Value = timeTools.ToString();
                            double lonTools = mergedDatasL[mergedIndex].LonTools;
                            dgvDataLeft.Rows[rowIndex].Cells[1].Value = lonTools.ToString();
                            double latTools = mergedDatasL[mergedIndex].LatTools;
                            dgvDataLeft.Rows[rowIndex].Cells[2].Value = latTools.ToString();
                            double depthTools = mergedDatasL[mergedIndex].DepthTools;
                            dgvDataLeft.Rows[rowIndex].Cells[3].Value = depthTools.ToString();
                        }
                    }
                    else if (dataL.Rows[0].ItemArray.Contains(WeightedColumnHelper.TimeColumnName))
                    {
                        LoadExcelData(openFileDialog.FileName, dgvDataLeft);
                    }
                    else
                    {
                        // The loop starts at 1 to skip the header row. Cell 2 is left empty on
                        // this path.
                        for (dataRowIndex = 1; dataRowIndex < dataL.Rows.Count; dataRowIndex++)
                        {
                            rowIndex = dgvDataLeft.Rows.Add();
                            dgvDataLeft.Rows[rowIndex].Cells[0].Value = dataL.Rows[dataRowIndex][0].ToString();
                            dgvDataLeft.Rows[rowIndex].Cells[1].Value = dataL.Rows[dataRowIndex][1].ToString();
                            dgvDataLeft.Rows[rowIndex].Cells[3].Value = dataL.Rows[dataRowIndex][3].ToString();
                        }
                    }

                    // Sorting is turned off so the grid keeps the row order of the file.
                    for (columnIndex = 0; columnIndex < dgvDataLeft.Columns.Count; columnIndex++)
                    {
                        dgvDataLeft.Columns[columnIndex].SortMode = DataGridViewColumnSortMode.NotSortable;
                    }
                    dgvDataLeft.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                }

                // Both grids must have more than one row. For example, 5 left rows and 1 right row
                // disable the calculation.
                if (dgvDataLeft.Rows.Count > 1 && dgvDataRight.Rows.Count > 1)
                {
                    btVelCalculate.Enabled = true;
                    gbWeightedValue.Enabled = true;
                }
                else
                {
                    btVelCalculate.Enabled = false;
                    gbWeightedValue.Enabled = false;
                }
                // This keeps the button and the group in the same state.
                btVelCalculate.Enabled = gbWeightedValue.Enabled;
            }
            catch (Exception ex)
            {
                // An exception from the dialog, the read or the grid fill ends here. Rows added
                // before the failure stay in the grid.
                MessageBox.Show(string.Format(Resources.QTpH_XLSXReadException, ex.Message), Resources.QTpH_XLSXErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void LoadExcelData(string filePath, DataGridView dataGridView1)
        {
            NPOI.SS.UserModel.IWorkbook workbook = null;
            try
            {
                if (!File.Exists(filePath))
                {
                    MessageBox.Show(string.Format(Resources.QTpH2_XLSXException, filePath), Resources.QTpH_XLSXErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                // The workbook is built inside the using block, so the file is released before the
                // sheet is walked.
                using (FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    // The extension is lower-cased, so ".XLSX" also takes the XSSF path. Every
                    // other extension, including ".xls", goes to HSSF.
                    if (Path.GetExtension(filePath).ToLower().Contains(".xlsx"))
                    {
                        workbook = new NPOI.XSSF.UserModel.XSSFWorkbook(fileStream, false);
                    }
                    else
                    {
                        workbook = new NPOI.HSSF.UserModel.HSSFWorkbook(fileStream);
                    }
                }
                NPOI.SS.UserModel.ISheet sheet = workbook.GetSheetAt(0);
                int rowIndex = 0;
                // Reading starts at index 2, skipping the first two sheet rows. LastRowNum is
                // zero-based and inclusive, so rows 0 to 10 give up to 9 grid rows.
                for (int rowIdx = 2; rowIdx <= sheet.LastRowNum; rowIdx++)
                {
                    NPOI.SS.UserModel.IRow row = sheet.GetRow(rowIdx);
                    // GetRow returns null for rows that were never written. Those are skipped, so
                    // gaps in the sheet add no blank grid rows.
                    if (row != null)
                    {
                        rowIndex = dgvDataLeft.Rows.Add();
                        dataGridView1.Rows[rowIndex].Cells[0].Value = GetCellValue(row.GetCell(0), typeof(DateTime)).ToString();
                        dataGridView1.Rows[rowIndex].Cells[1].Value = GetCellValue(row.GetCell(1), typeof(double));
                        // Grid cell 2 is taken from sheet column 16, not column 2.
                        dataGridView1.Rows[rowIndex].Cells[2].Value = GetCellValue(row.GetCell(16), typeof(double));
                        dataGridView1.Rows[rowIndex].Cells[3].Value = GetCellValue(row.GetCell(3), typeof(double));
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format(Resources.QTpH_XLSXReadException, ex.Message), Resources.QTpH_XLSXErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void btAddL_Click(object sender, EventArgs e)
        {
            // The new row is empty, for manual entry.
            DataGridViewRow dataGridViewRow = new DataGridViewRow();
            dgvDataLeft.Rows.Add(dataGridViewRow);
        }
    }
}
