/*
 * Reads cross-section data from a CSV or Excel file the user picks into a DataTable. When the
 * table has rows, it is stored in IFlowSys.dataTableSection. A message box reports success or
 * failure. CSV lines are split on commas, and the first line gives the column names. Excel files
 * are read through NPOI from the first sheet: columns are named by index and the header row is
 * skipped. A help handler sets tooltip text, and Dispose releases the form's components.
 */
#define TRACE
#region 命名空间引用
using FCollector;
using FCollector.DataStruct;
using ShareResource;
using System;
using System.IO;
using System.Windows.Forms;
using System.Data;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
#endregion
namespace FProjectTask
{
    public partial class QuickProject : Form
    {

        #region(加载断面)
        private void btImportSection_Click(object sender, EventArgs e)
        {
            var openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "断面数据文件(*.xls;*.xlsx;*.csv)|*.xls;*.xlsx;*.csv";
            // The dialog opens in IFlowSys.OpenFileInitPath, and RestoreDirectory puts the
            // process's current directory back after the dialog closes.
            openFileDialog.InitialDirectory = IFlowSys.OpenFileInitPath;
            openFileDialog.RestoreDirectory = true;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                DataTable dataTableSection = null;
                DataColumn column = null;
                IWorkbook workbook = null;
                ICell cell = null;
                // Declared outside the try so the catch block can close it if reading fails.
                FileStream fileStream = null;
                #region csv文件
                try
                {
                    // EndsWith here is case-sensitive, so a name ending in ".CSV" does not match
                    // and goes to the Excel branch.
                    if (openFileDialog.FileName.EndsWith(".csv"))
                    {
                        using (StreamReader sr = new StreamReader(openFileDialog.FileName))
                        {
                            dataTableSection = new DataTable();
                            var title = sr.ReadLine();
                            if (title != null)
                            {
                                // Every comma separates a field, with no quote handling.
                                // Columns.Add throws on a repeated non-empty name, which the catch
                                // below reports as a load failure.
                                var Titles = title.Split(',');
                                if (Titles != null)
                                {
                                    for (int i = 0; i < Titles.Length; i++)
                                    {
                                        string columnName = Titles[i];
                                        dataTableSection.Columns.Add(columnName);
                                    }
                                }
                            }
                            while (!sr.EndOfStream)
                            {
                                var line = sr.ReadLine();
                                if (line != null)
                                {
                                    var Arrays = line.Split(',');
                                    if (Arrays != null)
                                    {
                                        // Rows.Add throws if a line has more fields than there are
                                        // header columns; a shorter line leaves the remaining
                                        // columns empty. A blank line splits into one empty string
                                        // and still adds a row.
                                        dataTableSection.Rows.Add(Arrays);
                                    }
                                }
                            }
                        }
                    }
                    #endregion

                    #region excel文件
                    else
                    {
                        // FileShare.Read lets other programs keep reading the file while it is
                        // open here.
                        fileStream = new FileStream(openFileDialog.FileName, FileMode.Open, FileAccess.Read, FileShare.Read);
                        using (fileStream)
                        {
                            if (openFileDialog.FileName.EndsWith(".xlsx"))
                            {
                                workbook = new XSSFWorkbook(fileStream, false);
                            }
                            else if (openFileDialog.FileName.EndsWith(".xls"))
                            {
                                workbook = new HSSFWorkbook(fileStream);
                            }
                            else
                            {
                                // Names that match neither lower-case extension, such as ".XLSX",
                                // are opened with the older binary .xls reader.
                                workbook = new HSSFWorkbook(fileStream);
                            }

                            if (workbook == null)
                            {
                                MessageBoxHelp.Show(ShareResource.ShareResource.Instance.FlowData.LoadSectionDataFail);
                                return;
                            }
                            else
                            {
                                ISheet sheet = workbook.GetSheetAt(0);
                                dataTableSection = new DataTable();
                                if (sheet == null)
                                {
                                    MessageBoxHelp.Show(ShareResource.ShareResource.Instance.FlowData.LoadSectionDataFail);
                                    return;
                                }
                                // LastRowNum is the zero-based index of the last row, so 0 means
                                // the sheet holds at most a header row. Returning inside the using
                                // block still closes the stream.
                                if (sheet.LastRowNum <= 0)
                                {
                                    MessageBoxHelp.Show(ShareResource.ShareResource.Instance.FlowData.LoadSectionDataFail);
                                    return;
                                }
                                IRow headerRow = sheet.GetRow(0);
                                // cellCount is one past the highest index of a non-null header
                                // cell. For example, header cells at indexes 0, 1 and 3 give
                                // cellCount 4, so columns "0" to "3" are created.
                                int cellCount = 0;
                                // LastCellNum is one past the last cell index, and -1 when the row
                                // has no cells. A missing header row makes headerRow null, and the
                                // resulting exception is reported by the catch below.
                                for (int k = 0; k < headerRow.LastCellNum; k++)
                                {
                                    if (headerRow.GetCell(k) != null)
                                    {
                                        cellCount = k + 1;
                                    }
                                }

                                for (int j = 0; j < cellCount; j++)
                                {
                                    // Columns are named "0", "1" and so on; the header text itself
                                    // is not used. A DataColumn made this way has type string, so
                                    // the booleans, numbers and dates stored below are converted
                                    // to text.
                                    column = new DataColumn(j.ToString());
                                    dataTableSection.Columns.Add(column);
                                }
                                // The loop starts after the first row, so the header row is
                                // skipped, as in the CSV path.
                                for (int i = sheet.FirstRowNum + 1; i <= sheet.LastRowNum; i++)
                                {
                                    IRow row1 = sheet.GetRow(i);
                                    if (row1 == null) continue;
                                    DataRow dataRow = dataTableSection.NewRow();
                                    // Cells at or beyond cellCount are dropped. Columns before the
                                    // row's first cell keep the new row's default DBNull value.
                                    for (int j = row1.FirstCellNum; j < cellCount; j++)
                                    {
                                        cell = row1.GetCell(j);
                                        if (cell == null)
                                        {
                                            // A missing cell becomes an empty string, while a cell
                                            // of Blank type becomes DBNull; both read back as ""
                                            // in the check below.
                                            dataRow[j] = "";
                                        }
                                        else
                                        {
                                            CellType cellType = cell.CellType;
                                            switch (cellType)
                                            {
                                                case CellType.Blank:
                                                    dataRow[j] = DBNull.Value;
                                                    break;
                                                case CellType.Boolean:
                                                    dataRow[j] = cell.BooleanCellValue;
                                                    break;
                                                case CellType.Error:
                                                case CellType.Unknown:
                                                    dataRow[j] = cell.ToString();
                                                    break;
                                                case CellType.Formula:
                                                    // Formula cells are stored as the cell's string
                                                    // form, the same as error cells.
                                                    dataRow[j] = cell.ToString();
                                                    break;
                                                case CellType.Numeric:

                                                    // A numeric cell with a date format is stored as a
                                                    // DateTime; any other numeric cell is stored as a
                                                    // double.
                                                    if (DateUtil.IsCellDateFormatted(cell))
                                                    {
                                                        dataRow[j] = cell.DateCellValue;
                                                    }
                                                    else
                                                    {
                                                        dataRow[j] = cell.NumericCellValue;
                                                    }
                                                    break;
                                                case CellType.String:
                                                    dataRow[j] = cell.StringCellValue;
                                                    break;
                                            }
                                        }
                                    }
                                    // A row is kept only if it has cells, its first cell lies
                                    // inside the column range, and that cell's value is not "".
                                    // For example, a row whose first cell is Blank holds DBNull
                                    // there, which gives "" and drops the row.
                                    if (row1.FirstCellNum != -1 && row1.FirstCellNum < cellCount && dataRow[row1.FirstCellNum].ToString() != "")
                                    {
                                        dataTableSection.Rows.Add(dataRow);
                                    }
                                }
                            }
                        }
                    }
                    #endregion

                    // With zero rows, any table loaded earlier stays in IFlowSys.dataTableSection,
                    // but the success message below is still shown.
                    if (dataTableSection.Rows.Count > 0)
                    {
                        IFlowSys.dataTableSection = dataTableSection;
                    }
                    MessageBoxHelp.Show(ShareResource.ShareResource.Instance.FlowData.LoadSectionDataSuc);
                }
                catch (Exception)
                {
                    MessageBoxHelp.Show(ShareResource.ShareResource.Instance.FlowData.LoadSectionDataFail);
                    // fileStream is null on the CSV path, and the using block has already closed
                    // it in the Excel path, so this only matters if an exception came before the
                    // using began.
                    if (fileStream != null)
                    {
                        fileStream.Close();
                    }
                }
            }
        }
        #endregion
        #region(提示按钮)
        private void picHelp_Click(object sender, EventArgs e)
        {
            string txt = ShareResource.ShareResource.Instance.FlowData.HelpDescribe;
            // The text is assigned on click, so the tooltip appears on pictureBox1 when the
            // pointer next hovers over it.
            toolTip1.SetToolTip(pictureBox1, txt);
        }
        #endregion
        //清理所有正在使用的资源
        protected override void Dispose(bool disposing)
        {
            // disposing is true only for an explicit Dispose call. Only then are the managed
            // designer components in components released, before the base Form cleans up.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
