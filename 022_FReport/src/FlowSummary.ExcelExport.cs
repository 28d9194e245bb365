/*
 * Exports the flow summary grid to an .xls workbook or to a PDF. The Excel path matches visible
 * grid columns against ColnameList and records the matches in checkedList, keyed by ColnameList
 * index. It then writes a header row and one sheet row per grid row, using checkedList for the
 * data cells and for the column widths. Column 0 shows a checkbox glyph taken from cbHeader and
 * checklist. The PDF path writes a file with WriteInformationPDF, loads it into a Spire workbook,
 * sets page options on the first sheet and saves it as PDF.
 */
using System;
using System.IO;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using System.Collections.Generic;
using System.Drawing;
using Spire.Xls;
using NPOI.HSSF.UserModel;
using CellType = NPOI.SS.UserModel.CellType;

namespace FReport
{
    public partial class FlowSummary : DockContent
    {
        private void btnExportToExcel_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "Excel files (*.xls)|*.xls|All files (*.xls)|*.xls";
            dialog.Title = R.T("Select Excel Name");
            dialog.RestoreDirectory = true;
            dialog.InitialDirectory = new DirectoryInfo(Directory.GetCurrentDirectory()).ToString();
            dialog.FileName = loaddata.frepname;
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // A locked target stops the export before the file is overwritten.
            if (ResourceLibrary.Common.FileOperateHelper.IsFileLocked(dialog.FileName))
            {
                MessageBox.Show(R.T("File may be opening, please check and retry"), R.T("提示"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // Grid cells are read later by ColnameList index, so export runs only when the two
            // counts match; otherwise only a message is shown.
            if (ColnameList.Count == dataGridView1.ColumnCount)
            {
                WriteInformation(dataGridView1, dialog.FileName);
                MessageBox.Show(R.T("Export to Excel successfully"));
            }
            else
            {
                MessageBox.Show(R.T("請先點選全部流程"));
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void WriteInformation(DataGridView dgv, string path)
        {
            // An empty grid returns before any workbook is created, so no file is written.
            if (dgv.Rows.Count == 0)
                return;
            // Keys are ColnameList indexes and are reused as grid cell indexes, which relies on
            // the count check in the click handler.
            Dictionary<int, string> checkedList = new Dictionary<int, string>();
            var workbook = new HSSFWorkbook();
            var sheet = (HSSFSheet)workbook.CreateSheet(loaddata.frepname);

            int rowindex = 0, cellindex = 0;
            var headrow = (HSSFRow)sheet.CreateRow(0);
            foreach (DataGridViewColumn col in dgv.Columns)
            {
                if (!col.Visible)
                    continue;
                // A visible column becomes an output column only when its header text matches an
                // entry of ColnameList.
                for (int i = 0; i < ColnameList.Count; i++)
                {
                    // 檢查章節是否存在檢索表中
                    if (col.HeaderText != ColnameList[i])
                        continue;
                    checkedList.Add(i, col.HeaderText);
                    var cell = (HSSFCell)headrow.CreateCell(cellindex, CellType.String);
                    // The first listed column's header is prefixed with a glyph reflecting
                    // cbHeader.checkState, and only that glyph, the range 0 to 1, gets the 14 pt
                    // font.
                    if (i == 0)
                    {
                        string strcell = cbHeader.checkState ? "☑" : "☐";
                        strcell = strcell + col.HeaderText;
                        HSSFRichTextString ts = new HSSFRichTextString(strcell);
                        HSSFFont font = (HSSFFont)workbook.CreateFont();
                        font.FontName = "微軟正黑體";
                        font.FontHeightInPoints = 14;
                        ts.ApplyFont(0, 1, font);
                        cell.SetCellValue(ts);
                    }
                    else
                    {
                        cell.SetCellValue(col.HeaderText);
                    }
                    cellindex++;
                }
            }
            cellindex = 0;
            for (int i = 0; i < dgv.Rows.Count; i++)
            {
                // Grid row i goes to sheet row i + 1, because rowindex advances once per grid row
                // and the header holds row 0.
                var row = (HSSFRow)sheet.CreateRow(rowindex + 1);
                foreach (var item in checkedList)
                {
                    var cell = (HSSFCell)row.CreateCell(cellindex);
                    string strcell = "";
                    object value = dgv.Rows[i].Cells[item.Key].Value;
                    // Null values become blank cells, checked before the column-0 case, so a null
                    // first column gets no glyph.
                    if (value == null)
                    {
                        cell.SetCellType(CellType.Blank);
                        cell.SetCellValue(strcell);
                    }
                    else if (item.Key != 0)
                    {
                        strcell = value.ToString();
                        cell.SetCellValue(strcell);
                    }
                    else if (i >= checklist.Count)
                    {
                        cell.SetCellValue("");
                    }
                    else
                    {
                        strcell = checklist[i] ? "☑" : "☐";
                        HSSFRichTextString ts = new HSSFRichTextString(strcell);
                        HSSFFont font = (HSSFFont)workbook.CreateFont();
                        font.FontName = "微軟正黑體";
                        font.FontHeightInPoints = 14;
                        ts.ApplyFont(0, 1, font);
                        cell.SetCellValue(ts);
                    }
                    cellindex++;
                }
                rowindex++;
                cellindex = 0;
            }
            // Passing false keeps one Excel column per checkedList entry, matching the layout
            // written above.
            AdjustExportColumnWidths(sheet, checkedList, dgv.Rows, false);
            // FileMode.Create replaces any existing file at the chosen path.
            using (FileStream file = new FileStream(path, FileMode.Create))
            {
                workbook.Write(file, false);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnExportToPDF_Click(object sender, EventArgs e)
        {
            // The intermediate file is written under the startup folder before the dialog opens,
            // so it is produced even if the user cancels.
            Directory.CreateDirectory(Application.StartupPath + "\\PublicRepository");
            string rrpfile = Application.StartupPath + "\\PublicRepository\\Collect.pdf";
            WriteInformationPDF(dataGridView1, rrpfile);

            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "Pdf files (*.pdf)|*.pdf|All files (*.pdf)|*.pdf";
            dialog.Title = R.T("Select PDF Name");
            dialog.RestoreDirectory = true;
            dialog.InitialDirectory = new DirectoryInfo(Directory.GetCurrentDirectory()).ToString();
            dialog.FileName = loaddata.frepname;

            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // Any failure while loading, styling or saving ends in the same message, and nothing
            // is rethrown.
            try
            {
                Workbook wb = new Workbook();
                wb.LoadFromFile(rrpfile);
                int sheet = 0;

                {
                    // Only the first worksheet receives the A3 landscape page setup and gridlines.
                    var ws = wb.Worksheets[sheet];

                    ws.PageSetup.PaperSize = PaperSizeType.PaperA3; // 紙張大小 A3
                    ws.PageSetup.Orientation = PageOrientationType.Landscape; // 可選 Portrait 或 Landscape
                    ws.GridLineColor = ExcelColors.BlackCustom;
                    ws.GridLinesVisible = true;
                    ws.PageSetup.Order = OrderType.DownThenOver;
                    ws.PageSetup.Order = OrderType.OverThenDown;

                    // A new style carrying the font is applied to cell G1 alone.
                    var range = ws.Range["G1"];
                    CellStyle style = wb.Styles.Add("LeftAndRight");
                    style.Font.FontName = "微軟正黑體";
                    range.Style = style;
                }

                // After a successful save, the chosen path is passed to PublicFn.AutoOpenProcess.
                wb.SaveToFile(dialog.FileName, FileFormat.PDF);
                MessageBox.Show(R.T("Export to PDF successfully"));
                PublicFn.AutoOpenProcess(dialog.FileName);
            }
            catch
            {
                MessageBox.Show(R.T("Fail to save, PDF may be opening, please check and retry"));
            }
        }
        /// <summary>
        /// Widths are in NPOI units of 1/256 of a character. Each entry starts from its header text
        /// width and grows to its longest non-null cell text.
        /// </summary>
        private void AdjustExportColumnWidths(HSSFSheet sheet, Dictionary<int, string> checkedList, DataGridViewRowCollection rows, bool splitCheckColumn = false)
        {
            int excelColIndex = 0;

            foreach (var item in checkedList)
            {
                // With splitCheckColumn set, column 0 gets an extra 4-character column ahead of
                // its text column.
                if (splitCheckColumn && item.Key == 0)
                {
                    sheet.AutoSizeColumn(excelColIndex);
                    sheet.SetColumnWidth(excelColIndex, 256 * 4);
                    excelColIndex++;
                }

                sheet.AutoSizeColumn(excelColIndex);

                int maxTextWidth = GetExcelTextWidth(item.Value);

                foreach (DataGridViewRow row in rows)
                {
                    if (row.Cells[item.Key].Value != null)
                    {
                        maxTextWidth = Math.Max(
                            maxTextWidth,
                            GetExcelTextWidth(row.Cells[item.Key].Value.ToString())
                        );
                    }
                }

                // Two characters of padding are added. For example, a widest text of 4 gives (4 +
                // 2) * 256 = 1536.
                int premiumWidth = (maxTextWidth * 256) + (2 * 256);
                int compactWidth = Math.Max((int)sheet.GetColumnWidth(excelColIndex), premiumWidth);
                // The width is clamped to 8 to 40 characters, so the 1536 above becomes 2048, and
                // 50 characters of text are capped at 10240.
                compactWidth = Math.Min(Math.Max(compactWidth, 256 * 8), 256 * 40);

                sheet.SetColumnWidth(excelColIndex, compactWidth);
                excelColIndex++;
            }
        }

        /// <summary>
        /// Returns an estimated column width in characters, and 0 for null or empty text.
        /// </summary>
        private int GetExcelTextWidth(string text)
        {
            if (string.IsNullOrEmpty(text))
                return 0;

            int width = 0;

            foreach (char ch in text)
            {
                // Characters above code 255 count as two, so "AB中" gives 1 + 1 + 2 = 4.
                width += ch > 255 ? 2 : 1;
            }

            return width;
        }
    }
}
