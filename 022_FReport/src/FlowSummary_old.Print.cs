/*
 * Exports the visible contents of the dgFlow grid to a spreadsheet file chosen by the user. An
 * NPOI workbook first receives the header texts and cell values as strings, and its columns are
 * auto-sized. That workbook is serialized to memory, reloaded with Spire.Xls and copied into a
 * Spire sheet. The Spire sheet already carries the header, footer, margins, fit-to-page and
 * page-break setup, and is then saved through a save dialog.
 */
using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using FCollector;

namespace FReport
{
    public partial class FlowSummary_old : DockContent
    {
        private void btPrint_Click(object sender, EventArgs e)
        {
            Spire.Xls.Workbook book = new Spire.Xls.Workbook();
            //添加一个worksheet并命名
            Spire.Xls.Worksheet sheet = book.Worksheets.Add(Properties.Resources.strFlowSummaryTable);
            //隐藏book中第一个worksheet的网格线
            book.Worksheets[0].GridLinesVisible = false;

            // 页眉页脚
            sheet.PageSetup.LeftHeader = "";
            // The page header text comes from dgFlow.Tag, so Tag must be set before printing or
            // ToString throws on null.
            sheet.PageSetup.CenterHeader = dgFlow.Tag.ToString();
            sheet.PageSetup.RightHeader = "";
            // Excel header codes: the footer reads as the page count, a slash, then the current
            // page number.
            sheet.PageSetup.CenterFooter = "&N / &P ";

            // 页面设置
            Spire.Xls.Core.Spreadsheet.XlsPageSetupBase setupBase = sheet.PageSetup as Spire.Xls.Core.Spreadsheet.XlsPageSetupBase;
            // Margins are set in inches, so 1 / 2.54 gives one centimetre on each side.
            setupBase.BottomMargin = (1 / 2.54);
            setupBase.TopMargin = (1 / 2.54);
            setupBase.LeftMargin = (1 / 2.54);
            setupBase.RightMargin = (1 / 2.54);
            sheet.PageSetup.Order = Spire.Xls.OrderType.OverThenDown;
            sheet.PageSetup.IsFitToPage = true;
            // Together with FitToPagesWide, this scales the printout to one page in each
            // direction.
            sheet.PageSetup.FitToPagesTall = 1;
            sheet.PageSetup.FitToPagesWide = 1;


            int rowBegin = 0;
            int lastCount = 0;
            // One more than the visible data rows, to count the header row; rowBegin is 0, so 120
            // visible rows give 121.
            int rowNum = dgFlow.Rows.GetRowCount(DataGridViewElementStates.Visible) + rowBegin + 1; // ～～～～～表格最大行数

            // Adds a break every 52 rows while more than 52 remain; for 121 rows, breaks go at 52
            // and 104, and the last 17 rows need none.
            while ((rowNum - lastCount) > 52)
            {
                lastCount += 52;
                // The break is placed at the element of the sheet's CellList at index lastCount +
                // rowBegin.
                sheet.HPageBreaks.Add(sheet.Range.CellList[lastCount + rowBegin]);
            }

            NPOI.HSSF.UserModel.HSSFWorkbook workbook = new NPOI.HSSF.UserModel.HSSFWorkbook();
            // Row 0 holds the column headers; data rows follow from row 1.
            NPOI.HSSF.UserModel.HSSFSheet NPOIsheet = (NPOI.HSSF.UserModel.HSSFSheet)workbook.CreateSheet(Properties.Resources.strFlowSummaryTable);
            NPOI.HSSF.UserModel.HSSFRow row0 = (NPOI.HSSF.UserModel.HSSFRow)NPOIsheet.CreateRow(0);
            // The loop runs over all columns and skips the hidden ones.
            for (int k = 0; k < dgFlow.Columns.Count; k++)
            {
                if (dgFlow.Columns[k].Visible)
                {
                    // The cell keeps the grid's column index k, so a hidden column leaves an empty
                    // spreadsheet column.
                    NPOI.HSSF.UserModel.HSSFCell cell = (NPOI.HSSF.UserModel.HSSFCell)row0.CreateCell(k, NPOI.SS.UserModel.CellType.String);

                    NPOI.HSSF.UserModel.HSSFFont fontStyle = (NPOI.HSSF.UserModel.HSSFFont)workbook.CreateFont();
                    fontStyle.FontName = "宋体";
                    fontStyle.FontHeightInPoints = 12;
                    NPOI.HSSF.UserModel.HSSFRichTextString textstr = new NPOI.HSSF.UserModel.HSSFRichTextString(dgFlow.Columns[k].HeaderText);
                    textstr.ApplyFont(0, ("" + dgFlow.Columns[k].HeaderText).Length, fontStyle);

                    cell.SetCellValue(dgFlow.Columns[k].HeaderText);
                }
            }
            foreach (DataGridViewRow Row in dgFlow.Rows)
            {
                if (!Row.Visible)
                {
                    continue;
                }
                // Rows are placed by their grid index plus one for the header, so hidden rows
                // leave blank rows rather than being packed together.
                NPOI.HSSF.UserModel.HSSFRow row = (NPOI.HSSF.UserModel.HSSFRow)NPOIsheet.CreateRow(Row.Index - rowBegin + 1);
                for (int k = 0; k < dgFlow.Columns.Count; k++)
                {
                    if (dgFlow.Columns[k].Visible)
                    {
                        NPOI.HSSF.UserModel.HSSFCell cell = (NPOI.HSSF.UserModel.HSSFCell)row.CreateCell(k, NPOI.SS.UserModel.CellType.String);
                        NPOI.HSSF.UserModel.HSSFFont fontStyle = (NPOI.HSSF.UserModel.HSSFFont)workbook.CreateFont();
                        fontStyle.FontName = "宋体";
                        fontStyle.FontHeightInPoints = 12;
                        // A null cell value is written as an empty string.
                        NPOI.HSSF.UserModel.HSSFRichTextString textstr = new NPOI.HSSF.UserModel.HSSFRichTextString(Row.Cells[k].Value == null ? "" : Row.Cells[k].Value.ToString());
                        textstr.ApplyFont(0, (Row.Cells[k].Value == null ? "" : Row.Cells[k].Value.ToString()).Length, fontStyle);

                        cell.SetCellValue(Row.Cells[k].Value == null ? "" : Row.Cells[k].Value.ToString());
                    }
                }
            }
            // Widens each visible column to fit the text written above.
            for (int k = 0; k < dgFlow.Columns.Count; k++)
            {
                if (dgFlow.Columns[k].Visible)
                {
                    NPOIsheet.AutoSizeColumn(k);
                }
            }

            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            // The HSSF workbook is written to memory; ToArray then feeds a fresh stream,
            // positioned at its start, to Spire's loader.
            workbook.Write(ms, false);
            // The table written above is read back and copied into the sheet that is saved.
            Spire.Xls.Workbook gridBook = new Spire.Xls.Workbook();
            gridBook.LoadFromStream(new System.IO.MemoryStream(ms.ToArray()));
            // Brings the grid contents into the sheet whose page setup was prepared above.
            sheet.CopyFrom(gridBook.Worksheets[0]);

            // The file is saved in the 2016 workbook format, whatever extension the user types.
            Spire.Xls.FileFormat fileFormat = Spire.Xls.FileFormat.Version2016;
            sheet.AutoFitColumn(1);
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    book.SaveToFile(saveFileDialog.FileName, fileFormat);
                    // After the success message is dismissed with OK, the saved file is opened
                    // with its default application.
                    if (MessageBox.Show(Properties.Resources.strExportSuccess) == DialogResult.OK)
                    {
                        System.Diagnostics.Process.Start(saveFileDialog.FileName);
                    }
                }
                catch (Exception)
                {
                    // A failure while saving or opening the file is reported with a generic error
                    // message, and the exception is not kept.
                    MessageBox.Show(Properties.Resources.strExportError);
                }
            }
        }
    }
}
