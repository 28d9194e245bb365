/*
 * Reads spreadsheet files into tables or typed records and writes tables back to new workbook
 * files, using NPOI's HSSF classes for .xls and XSSF classes for .xlsx. ReadExcelData loads the
 * first sheet, or a comma/tab-separated text file, into a DataTable whose columns are named by
 * position. ReadAndProcessExcelData walks the first sheet from its second row, carries blank month
 * and day cells forward, and joins them with a time cell into a DateTime through the private cell
 * readers and MergeDateTime. MergeDateTimeColumns rewrites the first column of an already loaded
 * table in place, while DataGridViewToDatatable and DataTableToExcel copy a grid into a table and
 * a table into a file. The class keeps no state, and the methods that touch files open and dispose
 * their own stream.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace iHDataProcess
{
    public static class ExcelDataProcess
    {

        #region 读取Excel数据

        /// <summary>
        /// Returns null in several cases: when the path ends in none of xlsx, xls or csv; when the
        /// first sheet is missing; when LastRowNum is 0 or less, as in a sheet holding only a
        /// header row; or after any exception, whose message is shown in a message box.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataTable ReadExcelData(string filepath)
        {
            // Declared outside the try so the catch block can still close the stream.
            FileStream fs = null;

            DataColumn dc; DataRow dr;

            DataTable dt;
            try
            {
                // FileShare.Read lets other readers open the same file while this stream is open.
                using (fs = new FileStream(filepath, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    IWorkbook wb = null;
                    // EndsWith is case-sensitive here, so a path such as "DATA.XLSX" matches no
                    // branch and the method returns null.
                    if (filepath.EndsWith("xlsx")) //2007版本 
                    {
                        wb = new XSSFWorkbook(fs, false);
                    }
                    else if (filepath.EndsWith("xls")) //2003版本 
                    {
                        wb = new HSSFWorkbook(fs);
                    }

                    else if (filepath.EndsWith("csv")) //CVS
                    {

                        ISheet csv = new XSSFWorkbook().CreateSheet();

                        DataFormatter formatter = new DataFormatter();
                        using (StreamReader readerdata = new StreamReader(fs))
                        {
                            // Every text file gets exactly three columns, named "0", "1" and "2".
                            int rowcount = 0;
                            string strLine;
                            DataTable table = new DataTable();
                            string[] aryLine = null;
                            for (int columnCount = 0; columnCount < 3; columnCount++)
                            {
                                dc = new DataColumn(columnCount.ToString());
                                table.Columns.Add(dc);
                            }
                            while ((strLine = readerdata.ReadLine()) != null)
                            {
                                csv.CreateRow(rowcount++);
                                // Splits on commas and tabs alike, with no special handling of
                                // quotes, so "a,b" always becomes two fields.
                                aryLine = strLine.Split(new char[] { ',', '\t' });
                                dr = table.NewRow();
                                for (int j = 0; j < aryLine.Length; j++)
                                {
                                    // Field j goes into column j, so for a line "5,12,08:30:00"
                                    // the values 5, 12 and 08:30:00 land in columns 0, 1 and 2.
                                    dr[j] = aryLine[j];
                                }
                                table.Rows.Add(dr);
                            }
                            // Returning here disposes the reader and the outer stream, and the
                            // workbook code below never runs for text files.
                            return table;
                        }
                    }

                    //load file into datatable
                    if (wb == null) return null;

                    // Only the first sheet is read; any other sheets are ignored.
                    ISheet sheet = wb.GetSheetAt(0);

                    dt = new DataTable();
                    if (sheet == null) return null;
                    if (sheet.LastRowNum <= 0) return null;

                    IRow rowHead = null;
                    int headerCellCount = 0;
                    //获取第一行列头
                    rowHead = sheet.GetRow(0);
                    // The column count is the first header cell's index plus the number of non-null
                    // header cells, not the last header index. A header with a gap therefore drops
                    // the rightmost columns.
                    for (int n = 0; n < rowHead.LastCellNum; n++)
                        if (rowHead.GetCell(n) != null) headerCellCount++;
                    if (rowHead.FirstCellNum > 0) headerCellCount += rowHead.FirstCellNum;
                    for (int n = 0; n < headerCellCount; n++)
                    {
                        // Columns are named "0", "1" and so on, and they keep the default DataType
                        // of string, so callers address values by position.
                        dc = new DataColumn(n.ToString());
                        dt.Columns.Add(dc);
                    }

                    //load data
                    for (int m = sheet.FirstRowNum; m <= sheet.LastRowNum; m++)
                    {
                        // The loop starts at FirstRowNum, so the header row itself is also copied
                        // in as the first data row.
                        rowHead = sheet.GetRow(m);
                        if (rowHead != null)
                        {
                            dr = dt.NewRow();
                            // NPOI reports -1 for FirstCellNum and LastCellNum when a row has no
                            // cells, and such rows are skipped.
                            if (rowHead.FirstCellNum != -1 && rowHead.LastCellNum != -1)
                            {
                                // Columns before the row's first cell keep their default value,
                                // and cells at or beyond headerCellCount are ignored. With three
                                // header cells, a value in the fourth column is dropped.
                                for (int j = rowHead.FirstCellNum; j < headerCellCount; j++)
                                {
                                    ICell cell = rowHead.GetCell(j);

                                    if (cell == null)
                                        dr[j] = "";
                                    else
                                        switch (cell.CellType)
                                        {
                                            case CellType.Numeric:
                                                // Numbers shown with a date format are stored as
                                                // DateTime; all other numbers are stored as doubles.
                                                if (DateUtil.IsCellDateFormatted(cell))
                                                    dr[j] = cell.DateCellValue;
                                                else
                                                    dr[j] = cell.NumericCellValue;
                                                break;
                                            case CellType.String:
                                                dr[j] = cell.StringCellValue;
                                                break;
                                            case CellType.Boolean:
                                                dr[j] = cell.BooleanCellValue;
                                                break;
                                            // A Blank cell becomes DBNull, while a cell that does
                                            // not exist at all becomes an empty string.
                                            case CellType.Blank:
                                                dr[j] = DBNull.Value;
                                                break;
                                            // Formula and error cells fall back to their ToString
                                            // text.
                                            default:
                                                dr[j] = cell.ToString();
                                                break;
                                        }
                                }
                                //不追加无数据行
                                if (rowHead.FirstCellNum != -1 && rowHead.FirstCellNum < headerCellCount && dr[rowHead.FirstCellNum].ToString() != "")
                                {
                                    // A Blank first cell stores DBNull, whose ToString is "", so a
                                    // row whose first populated cell is blank fails the test above
                                    // and is not added.
                                    dt.Rows.Add(dr);
                                }
                            }
                        }
                    }

                    return dt;
                }
            }

            catch (Exception ex)
            {
                // Every failure ends here, so a null result does not tell the caller whether the
                // file was unreadable, empty or of an unknown type.
                MessageBox.Show(ex.Message);
                if (fs != null) fs.Close();
                return null;
            }
        }

        #endregion


        #region 新增：读取和处理Excel数据（合并日期列并处理空白单元格）

        /// <summary>
        /// 读取Excel数据并直接处理合并
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <returns>处理后的数据列表</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MergedData> ReadAndProcessExcelData(string filePath)
        {
            // Rows that throw are logged and skipped, so the list can hold fewer entries than the
            // sheet has data rows.
            List<MergedData> result = new List<MergedData>();

            using (var stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                IWorkbook workbook;
                // Only a .xlsx extension, compared case-insensitively, selects XSSF; every other
                // extension, .csv included, is opened as a binary .xls workbook.
                if (Path.GetExtension(filePath).ToLower() == ".xlsx")
                {
                    workbook = new XSSFWorkbook(stream, false);
                }
                else
                {
                    workbook = new HSSFWorkbook(stream);
                }

                ISheet sheet = workbook.GetSheetAt(0);

                // 用于存储上一行非空的月和日（初始值为0）
                int lastNonEmptyMonth = 0;
                // These values persist across rows so that blank month and day cells can inherit
                // the last non-zero value above them.
                int lastNonEmptyDay = 0;

                // Row 0 is treated as the header. Rows that do not exist are skipped without
                // resetting the carried month and day.
                for (int rowIndex = 1; rowIndex <= sheet.LastRowNum; rowIndex++) // 从第2行开始（跳过标题）
                {
                    IRow row = sheet.GetRow(rowIndex);
                    if (row != null)
                    {
                        try
                        {
                            // 处理月列（列0）
                            int month = GetCellIntValue(row.GetCell(0)); // 使用GetCellIntValue处理空白
                            // If column 0 reads 3, then blank, then 4, the months become 3, 3, 4.
                            // A blank before any non-zero value stays 0, and MergeDateTime then
                            // throws, so that row is skipped.
                            if (month == 0 && lastNonEmptyMonth > 0)
                            {
                                month = lastNonEmptyMonth; // 上一行非空则填充
                            }
                            else if (month > 0)
                            {
                                lastNonEmptyMonth = month; // 更新最后非空月
                            }

                            // 处理日列（列1）
                            int day = GetCellIntValue(row.GetCell(1)); // 使用GetCellIntValue处理空白
                            if (day == 0 && lastNonEmptyDay > 0)
                            {
                                day = lastNonEmptyDay; // 上一行非空则填充
                            }
                            else if (day > 0)
                            {
                                lastNonEmptyDay = day; // 更新最后非空日
                            }

                            string timeStr = "";
                            // If the text does not parse as a date/time, timeStr stays empty,
                            // parsing it in MergeDateTime throws, and the row is skipped.
                            if (DateTime.TryParse(GetCellValue(row.GetCell(2)), out DateTime timeValue))
                            {
                                // "HH" is the 24-hour form, so 2:05:09 PM becomes "14:05:09",
                                // which gives MergeDateTime three colon-separated parts.
                                timeStr = timeValue.ToString("HH:mm:ss");
                            }
                            // Text that does not parse as a number, and non-numeric cells, yield 0
                            // for these three readings.
                            double waterLevel = GetCellDoubleValue(row.GetCell(3));
                            double repFlowVel = GetCellDoubleValue(row.GetCell(4));
                            double avgFlowVel = GetCellDoubleValue(row.GetCell(5));

                            // The year comes from the current clock, not from the sheet.
                            DateTime mergedDateTime = MergeDateTime(month, day, timeStr);

                            // RowNumber is the 1-based sheet row. Time is seconds since midnight,
                            // so 14:05:09 gives 50709. Each flag is true when the raw cell reads 0
                            // and any earlier row supplied a non-zero value.
                            MergedData data = new MergedData()
                            {
                                RowNumber = rowIndex + 1,
                                Month = month,
                                Day = day,
                                Time = mergedDateTime.TimeOfDay.TotalSeconds, // 保持原有逻辑
                                MergedDateTime = mergedDateTime,
                                WaterLevel = waterLevel,
                                RepresentativeFlowVelocity = repFlowVel,
                                AverageFlowVelocity = avgFlowVel,
                                IsMonthAutoFilled = (GetCellIntValue(row.GetCell(0)) == 0 && lastNonEmptyMonth > 0), // 标记自动填充
                                IsDayAutoFilled = (GetCellIntValue(row.GetCell(1)) == 0 && lastNonEmptyDay > 0)    // 标记自动填充
                            };

                            result.Add(data);
                        }
                        catch (Exception ex)
                        {
                            // The logged row number is 1-based, matching RowNumber.
                            Console.WriteLine($"处理第{rowIndex + 1}行时出错: {ex.Message}");
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 合并日期时间
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static DateTime MergeDateTime(int month, int day, object time)
        {
            // Throws ArgumentException when month or day is 0, and also throws if the time text
            // lacks three numeric colon-separated parts. A month and day that are not valid
            // together, such as 2 and 30, make the DateTime constructor throw. Because hours,
            // minutes and seconds are added as offsets, "25:00:00" rolls into the next day.
            double hours, minutes, seconds;
            DateTime dt;

            if (month == 0 || day == 0)
                throw new ArgumentException("时间格式不正确，应为HH:mm:ss");

            // 解析时间字段
            string[] timeParts = time.ToString().Split(':');

            // 拆分小时、分钟、秒
            hours = double.Parse(timeParts[0]);
            minutes = double.Parse(timeParts[1]);
            seconds = double.Parse(timeParts[2]);

            // 使用当前年份构造新的日期
            dt = DateTime.Now;
            // The date starts at midnight of the current year; the time parts below are added to
            // it.
            dt = new DateTime(dt.Year, month, day);
            // 设置时分秒
            dt = dt.AddHours(hours);
            dt = dt.AddMinutes(minutes);

            // 把秒加进去（必须单独做，因为 AddSeconds 可能包含小数）
            dt = dt.AddSeconds(seconds);

            return dt;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int GetCellIntValue(object cell)
        {
            // A missing cell reads as 0, and callers treat 0 as "blank".
            if (cell == null) return 0;

            CellType cellType = ((ICell)cell).CellType;
            switch (cellType)
            {
                case CellType.Numeric:
                    // The cast truncates toward zero, so 3.9 becomes 3.
                    return (int)((ICell)cell).NumericCellValue;
                case CellType.String:
                    // Text is trimmed before parsing, so " 12 " reads as 12. Blank, boolean and
                    // formula cells all fall through to 0.
                    if (int.TryParse(((ICell)cell).StringCellValue?.Trim(), out int result))
                        return result;
                    return 0; // 空白字符串或无法转换则返回0
                default:
                    return 0; // 空白单元格或其他类型返回0
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetCellValue(object cell)
        {
            // Returns "" for a missing cell or an unhandled type. Date-formatted numbers are
            // turned into text with the current culture's DateTime format.
            if (cell == null) return "";

            CellType cellType = ((ICell)cell).CellType;
            switch (cellType)
            {
                case CellType.Numeric:
                    if (DateUtil.IsCellDateFormatted((ICell)cell))
                        return ((ICell)cell).DateCellValue.ToString();
                    else
                        return ((ICell)cell).NumericCellValue.ToString();
                case CellType.String:
                    return ((ICell)cell).StringCellValue;
                case CellType.Boolean:
                    return ((ICell)cell).BooleanCellValue.ToString();
                case CellType.Formula:
                    // For a formula cell, the cached value is read as text first. If that throws,
                    // it is read as a number, and if that throws too, the formula text is
                    // returned.
                    try
                    {
                        return ((ICell)cell).StringCellValue;
                    }
                    catch
                    {
                        try
                        {
                            return ((ICell)cell).NumericCellValue.ToString();
                        }
                        catch
                        {
                            return ((ICell)cell).CellFormula;
                        }
                    }
                default:
                    return "";
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static double GetCellDoubleValue(object cell)
        {
            // Works like GetCellIntValue but keeps the fractional part. String parsing follows the
            // current culture's number format.
            if (cell == null) return 0;

            CellType cellType = ((ICell)cell).CellType;
            switch (cellType)
            {
                case CellType.Numeric:
                    return ((ICell)cell).NumericCellValue;
                case CellType.String:
                    if (double.TryParse(((ICell)cell).StringCellValue?.Trim(), out double result))
                        return result;
                    return 0; // 空白字符串或无法转换则返回0
                default:
                    return 0; // 空白单元格或其他类型返回0
            }
        }

        #endregion

        #region 新增：合并日期时间列
        /// <summary>
        /// Expects column 0 to hold the month, column 1 the day, and column 2 text with a date part
        /// and a time part separated by a space. Calling this twice on one table throws, because
        /// the two column names already exist.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MergeDateTimeColumns(DataTable dataTable)
        {
            // 添加"合并日期时间"列和"年"列
            dataTable.Columns.Add("合并日期时间", typeof(DateTime));
            dataTable.Columns.Add("年", typeof(string));

            // 处理每一行数据
            foreach (DataRow row in dataTable.Rows)
            {
                try
                {
                    // 获取月、日、时间值
                    int month = Convert.ToInt32(row[0]);
                    int day = Convert.ToInt32(row[1]);
                    // Takes the second space-separated token, for example "8:30:00" from text in
                    // the form "<date> 8:30:00". If the text has no space, the index throws and
                    // the row is logged.
                    string time = (row[2].ToString().Split(' '))[1];

                    // 拆分小时、分钟、秒
                    double hours = double.Parse(time.Split(':')[0]);
                    double minutes = double.Parse(time.Split(':')[1]);
                    double seconds = double.Parse(time.Split(':')[2]);

                    DateTime mergedDateTime = DateTime.Now;

                    // 使用当前年份构造新的日期
                    mergedDateTime = new DateTime(mergedDateTime.Year, month, day);

                    // 设置时分秒
                    mergedDateTime = mergedDateTime.AddHours(hours);
                    mergedDateTime = mergedDateTime.AddMinutes(minutes);

                    // 秒处理（防止秒有小数）
                    mergedDateTime = mergedDateTime.AddSeconds(seconds);

                    // The result is written back into column 0 as text in the form "yyyy-MM-dd
                    // HH:mm:ss". A row that fails keeps its original values.
                    row[0] = mergedDateTime.ToString("yyyy-MM-dd HH:mm:ss");

                }
                catch (Exception ex)
                {
                    // 如果解析失败，记录错误
                    Console.WriteLine($"合并日期时间失败: {ex.Message}");
                }
            }
        }
        #endregion

        #region 转换DataTable为Excel

        /// <summary>
        /// 将dt里的数据导入到path的excel中
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="filepath"></param>
        /// <param name="filterFlag">=1：保存为xls类型文件，xlsx会被过滤掉；=0：保存为xlsx类型文件，xls会被过滤掉</param>

        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool DataTableToExcel(DataTable dt, string filepath, int filterFlag)
        {
            // Returns false without creating a file when the table is null or has no rows.
            // filterFlag 0 writes the XSSF format and 1 writes the HSSF format.
            bool bResult = false;
            IWorkbook wk = null;
            FileStream fs = null;
            try
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    if (filterFlag == 0) //保存为xlsx
                    {
                        wk = new XSSFWorkbook();
                    }
                    else if (filterFlag == 1) //保存为xls
                    {
                        wk = new HSSFWorkbook();
                    }

                    ISheet sheet = wk.CreateSheet("Sheet1");

                    int rowcount = dt.Rows.Count;
                    int columncount = dt.Columns.Count; //获取Datatable的总行数与总列数
                    // Sheet row 0 holds the column names, so data row k is written to sheet row k
                    // + 1.
                    IRow row = sheet.CreateRow(0);
                    ICell cell;
                    for (int m = 0; m < columncount; m++) //读取各列的列名，作为Excel的第一行
                    {
                        cell = row.CreateCell(m);
                        cell.SetCellValue(dt.Columns[m].ColumnName);
                    }

                    for (int k = 0; k < rowcount; k++)
                    {
                        row = sheet.CreateRow(k + 1);
                        for (int j = 0; j < columncount; j++)
                        {
                            double value = 0;
                            const string emptyString = "";
                            // Values whose text is empty, DBNull included, get no cell at all,
                            // which leaves gaps in the sheet.
                            if (!emptyString.Equals(dt.Rows[k][j].ToString()))
                            {
                                cell = row.CreateCell(j);
                                // Any value whose text parses as a double is stored as a number,
                                // so text such as "007" is written as 7.
                                if (Double.TryParse(dt.Rows[k][j].ToString(), out value))
                                    cell.SetCellValue(value);
                                else
                                    cell.SetCellValue(dt.Rows[k][j].ToString());
                            }
                        }
                    }
                    // File.Create overwrites any existing file at the path.
                    using (fs = File.Create(filepath))
                    {
                        wk.Write(fs, false);
                        bResult = true;
                    }



                }
                return bResult;
            }
            catch (Exception)
            {
                // The exception is swallowed, and the caller only sees false.
                if (fs != null) fs.Close();
                return false;
            }
        }



        /// <summary>
        /// DataGridView转换为DataTable
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataTable DataGridViewToDatatable(DataGridView gridView)
        {
            // Copies only visible columns and visible rows, and every table column has type
            // string. Two visible columns with the same header text make Columns.Add throw.
            DataTable tableInfo = default;
            DataColumn dc; DataRow dr;
            int j;
            int i = default;

            tableInfo = new DataTable();

            for (j = 0; j < gridView.Columns.Count; j++)
            {
                if (gridView.Columns[j].Visible)
                {
                    dc = new DataColumn(gridView.Columns[j].HeaderText, typeof(string));
                    tableInfo.Columns.Add(dc);
                }
            }

            // Rows.Count includes the grid's new-row placeholder when users may add rows, so that
            // row is copied too if it is visible.
            for (i = 0; i < gridView.Rows.Count; i++)
            {
                if (gridView.Rows[i].Visible)
                {
                    dr = tableInfo.NewRow();

                    int col = 0;
                    for (j = 0; j < gridView.Columns.Count; j++)
                    {
                        if (gridView.Columns[j].Visible)
                        {
                            // The value is looked up by the grid column's Name, while col counts
                            // only visible columns. If grid columns A (hidden), B and C exist, B
                            // fills table column 0.
                            dr[col] = gridView.Rows[i].Cells[gridView.Columns[j].Name].Value;
                            col++;
                        }
                    }

                    tableInfo.Rows.Add(dr);
                }
            }

            return tableInfo;
        }



        #endregion
    }
}
