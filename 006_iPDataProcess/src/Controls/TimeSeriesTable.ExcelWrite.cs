/*
 * Exports the time series grid to an .xls workbook with NPOI, and sets which water-velocity menu
 * items are visible for the current calculation type. WriteInformation first writes a six-row
 * block of settings from bratezaManager.CurParaSet. It then writes the header texts of the visible
 * grid columns and copies their cell values as text below that block, saving the result to the
 * given path. dataGridView1_MouseUp reads bratezaManager.extractSet.CacuType on every right-button
 * release, so the item visibility follows the setting at that moment.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Data.OleDb;
using iPCollector.DataStruct;
using FCollector.Controls;
using WeifenLuo.WinFormsUI.Docking;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System.Windows.Forms.DataVisualization.Charting;
using iPTranslator.Data;

namespace iPDataProcess.Controls
{
    public partial class TimeSeriesTable : BaseWindow
    {
        /// <summary>
        /// 将表格数据导出excel
        /// </summary>
        /// <param name="path"></param>
        void WriteInformation(string path)
        {
            // The workbook is built entirely in memory and is only written to disk at the end,
            // inside the column check.
            HSSFWorkbook workbook = new HSSFWorkbook();
            HSSFSheet sheet = (HSSFSheet)workbook.CreateSheet("Sheet1");
            // Holds one entry per grid column, true for visible columns. The data loop uses it to
            // skip hidden columns by grid index.
            List<bool> isEdit = new List<bool>();
            // With no columns, nothing is built or saved, so no file is created at the path.
            if (dataGridView1.ColumnCount != 0)
            {
                //表头设置
                for (int i = 0; i < 6; i++)
                {
                    // Rows 0 to 5 each get two string cells: a label in column 0 and its value in
                    // column 1. Row 5 stays blank as a spacer before the column headers in row 6.
                    HSSFRow row = (HSSFRow)sheet.CreateRow(i);
                    for (int j = 0; j < 2; j++)
                    {
                        HSSFCell cell = (HSSFCell)row.CreateCell(j, CellType.String);
                        switch (i)
                        {
                            case 0:
                                if (j == 0)
                                    cell.SetCellValue("时间序列数据表");
                                else
                                    cell.SetCellValue("");
                                break;
                            case 1:
                                if (j == 0)
                                {
                                    cell.SetCellValue("流速基准");
                                }
                                else
                                {
                                    // A Reference value outside 0 to 3 leaves the value cell
                                    // empty.
                                    string reference = "";
                                    if (bratezaManager.CurParaSet.Reference == 0)
                                        reference = "正北";
                                    else if (bratezaManager.CurParaSet.Reference == 1)
                                        reference = "相对航向";
                                    else if (bratezaManager.CurParaSet.Reference == 2)
                                        reference = "正东";
                                    else if (bratezaManager.CurParaSet.Reference == 3)
                                        reference = UIData.GetString("Reference.Reference1");
                                    cell.SetCellValue(reference);
                                }
                                break;
                            case 2:
                                if (j == 0)
                                {
                                    cell.SetCellValue("航向基准");
                                }
                                else
                                {
                                    // Any nonzero ReferHeading selects the Reference2 text, and
                                    // zero selects Reference3.
                                    string referenceText = "";
                                    if (bratezaManager.CurParaSet.ReferHeading != 0)
                                        referenceText = UIData.GetString("Reference.Reference2");
                                    else
                                        referenceText = UIData.GetString("Reference.Reference3");
                                    cell.SetCellValue(referenceText);
                                }
                                break;
                            case 3:
                                if (j == 0)
                                    cell.SetCellValue("水深(m)");
                                else
                                    cell.SetCellValue(bratezaManager.CurParaSet.Draught);
                                break;
                            case 4:
                                if (j == 0)
                                    cell.SetCellValue("磁偏角(°)");
                                else
                                    cell.SetCellValue(bratezaManager.CurParaSet.Declination);
                                break;
                            case 5:
                                cell.SetCellValue("");
                                break;
                        }
                    }
                }
                //列头写入,并记录列是否可见
                HSSFRow headRow = (HSSFRow)sheet.CreateRow(6);
                // cellIndex counts only visible columns, so hidden columns leave no gaps. For
                // example, visible A, hidden B and visible C give isEdit [true, false, true], with
                // A in cell 0 and C in cell 1.
                int cellIndex = 0;
                for (int i = 0; i < dataGridView1.ColumnCount; i++)
                {
                    if (dataGridView1.Columns[i].Visible == false)
                    {
                        isEdit.Add(false);
                    }
                    else
                    {
                        HSSFCell headCell = (HSSFCell)headRow.CreateCell(cellIndex, CellType.String);
                        headCell.SetCellValue(dataGridView1.Columns[i].HeaderText);
                        isEdit.Add(true);
                        cellIndex++;
                    }
                }
                //表格内容写入
                for (int i = 0; i < dataGridView1.RowCount; i++)
                {
                    // Data starts at sheet row 7, directly below the header row. Grid row i
                    // therefore lands on sheet row i + 7.
                    HSSFRow rowNext = (HSSFRow)sheet.CreateRow(i + 7);
                    DataGridViewRow gridRow = dataGridView1.Rows[i];
                    // Reset for each row so the output cells line up with the compacted header
                    // cells.
                    cellIndex = 0;
                    for (int j = 0; j < gridRow.Cells.Count; j++)
                    {
                        // isEdit is indexed by grid column position, which matches the cell
                        // position j within each grid row.
                        if (isEdit[j] == false)
                            continue;
                        HSSFCell cell2 = (HSSFCell)rowNext.CreateCell(cellIndex);
                        cell2.SetCellType(CellType.String);
                        string dataStr = "";
                        // A null cell value is written as an empty string, and every other value
                        // is written through ToString.
                        if (gridRow.Cells[j].Value != null)
                        {
                            dataStr = gridRow.Cells[j].Value.ToString();
                        }
                        cell2.SetCellValue(dataStr);
                        cellIndex++;
                    }
                }
                for (int i = 0; i < dataGridView1.Columns.Count; i++)
                {
                    sheet.AutoSizeColumn(i + 6);
                }
                //写入Excel
                using (FileStream fs = new FileStream(path, FileMode.Create))
                {
                    // The stream was opened with FileMode.Create, so an existing file at the path
                    // is overwritten.
                    workbook.Write(fs, false);
                }
            }

        }
        private void dataGridView1_MouseUp(object sender, MouseEventArgs e)
        {
            // Only the right button changes anything, and each release re-reads CacuType.
            if (e.Button == MouseButtons.Right)
            {
                // CacuType 0 leaves only the 0.5 item visible.
                if (bratezaManager.extractSet.CacuType == 0)
                {
                    tsmiWaterVel0_2.Visible = false;
                    tsmiWaterVel0_4.Visible = false;
                    tsmiWaterVel0_5.Visible = true;
                    tsmiWaterVel0_6.Visible = false;
                    tsmiWaterVel0_8.Visible = false;
                }
                else if (bratezaManager.extractSet.CacuType == 1)
                {
                    // CacuType 1 shows the 0.2, 0.6 and 0.8 items.
                    tsmiWaterVel0_2.Visible = true;
                    tsmiWaterVel0_4.Visible = false;
                    tsmiWaterVel0_5.Visible = false;
                    tsmiWaterVel0_6.Visible = true;
                    tsmiWaterVel0_8.Visible = true;
                }
                else if (bratezaManager.extractSet.CacuType == 2)
                {
                    // CacuType 2 adds the 0.4 item to the type 1 set. Any other CacuType value
                    // leaves the visibility from the previous right-click unchanged.
                    tsmiWaterVel0_2.Visible = true;
                    tsmiWaterVel0_4.Visible = true;
                    tsmiWaterVel0_5.Visible = false;
                    tsmiWaterVel0_6.Visible = true;
                    tsmiWaterVel0_8.Visible = true;
                }

            }
        }



    }
}
