/*
 * Merges two spreadsheets by time. ReadTable1 pulls date, start time, water level and mean
 * velocity from named columns. ReadTable2 pulls a timestamp plus every other column from a second
 * sheet. MatchData pairs each Table1 row with the nearest probed Table2 reading within 30 minutes,
 * and ExportToExcel writes the pairs to an .xlsx file. ReadTable2 also fills the static headerName
 * list that ExportToExcel uses for its extra column titles, so ReadTable2 must run before the
 * export and its column order must stay aligned with the records.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ExcelDataReader;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using FCollector.Properties;

public class ExcelDataMerger
{
    /// <summary>
    /// Holds the names of the Table2 columns other than the time column, in sheet order. Each
    /// ReadTable2 call clears and refills it, and ExportToExcel reads it. Being static, it is
    /// shared by all callers and holds only the latest read's headers.
    /// </summary>
    private static List<string> headerName=new List<string>();
    /// <summary>
    /// Returns one record per data row of the chosen sheet. An empty workbook or sheet gives an
    /// empty list, while a missing required column throws from FindColumnIndexes, outside the
    /// per-row try.
    /// </summary>
    public static List<Table1Record> ReadTable1(string filePath, string sheetName)
    {
        var result = new List<Table1Record>();
        // ExcelDataReader needs the code-page encodings registered on .NET Core to read legacy
        // .xls files.
        System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
        using (var stream = File.Open(filePath, FileMode.Open, FileAccess.Read))
        using (var reader = ExcelReaderFactory.CreateReader(stream))
        {
            // AsDataSet is called without configuration, so the header row is not consumed and
            // appears as Rows[0].
            var dataSet = reader.AsDataSet();

            if (dataSet == null || dataSet.Tables.Count == 0)
            {
                return result;
            }

            System.Data.DataTable dataTable = null;

            // 如果指定了sheetName，尝试按名称查找
            if (!string.IsNullOrWhiteSpace(sheetName))
            {
                foreach (System.Data.DataTable t in dataSet.Tables)
                {
                    // Names are trimmed and compared case-insensitively, so " data " matches a
                    // sheet named "Data".
                    if (string.Equals(t.TableName?.Trim(), sheetName.Trim(), StringComparison.OrdinalIgnoreCase))
                    {
                        dataTable = t;
                        break;
                    }
                }
            }

            // 如果未找到指定名称的工作表，使用第一个工作表
            if (dataTable == null)
            {
                // An unmatched or blank sheetName quietly falls back to the first sheet.
                dataTable = dataSet.Tables[0];
            }
            if (dataTable.Rows.Count == 0)
            {
                return result;
            }

            // 解析表头
            var headerValues = new List<string>();
            for (int col = 0; col < dataTable.Columns.Count; col++)
            {
                object headerObj = dataTable.Rows[0][col];
                // Empty header cells become empty strings, so every column keeps its position in
                // headerValues.
                headerValues.Add(headerObj != null ? headerObj.ToString()?.Trim() ?? "" : "");
            }
            
            // 查找列索引
            var columnIndexes = FindColumnIndexes(headerValues);
            
            // 读取数据行
            for (int r = 1; r < dataTable.Rows.Count; r++)
            {
                var row = dataTable.Rows[r];
                try
                {
                    // FindColumnIndexes has already thrown if any key were missing, so these
                    // lookups always find their column.
                    object dateCell = row[columnIndexes["日期"]];
                    object startTimeCell = row[columnIndexes["起始时间"]];
                    object endTimeCell = row[columnIndexes["结束时间"]];
                    object waterLevelCell = row[columnIndexes["平均水位"]];
                    object avgVelocityCell = row[columnIndexes["平均流速"]];
                    
                    // Date goes through GetObjectIntValue, so a real date cell becomes MMdd (5
                    // March gives 305). Times become HHmm text, and numbers that do not parse
                    // become 0.
                    var record = new Table1Record
                    {
                        Date = GetObjectIntValue(dateCell),
                        StartTime = GetObjectStringValue(startTimeCell),
                        EndTime = GetObjectStringValue(endTimeCell),
                        WaterLevel = GetObjectDoubleValue(waterLevelCell),
                        AvgVelocity = GetObjectDoubleValue(avgVelocityCell)
                    };
                    
                    result.Add(record);
                }
                catch (Exception ex)
                {
                    // A row that throws is logged and skipped, so one bad row does not stop the
                    // read.
                    Console.WriteLine(string.Format(FCollector.Properties.Resources.strReadTable1RowError, result.Count + 2, ex.Message));
                }
            }
        }
        return result;
    }
    
    // 查找列索引的辅助方法
    private static Dictionary<string, int> FindColumnIndexes(IEnumerable<string> headerValues)
    {
        // Maps each required header name to the first column whose header text contains it. If any
        // name has no column, it throws naming the first such name.
        var result = new Dictionary<string, int>();
        var requiredHeaders = new[] { "日期", "起始时间", "结束时间", "平均水位", "平均流速" };
        
        // 查找每个表头在第一行中的位置
        var headers = headerValues.ToList();
        for (int col = 0; col < headers.Count; col++)
        {
            string header = headers[col];
            if (string.IsNullOrWhiteSpace(header)) continue;
            
            foreach (var requiredHeader in requiredHeaders)
            {
                // Matching is by substring, so a header such as "日期(月日)" still counts as "日期". A
                // column serves at most one name, the earliest in requiredHeaders that it
                // contains, and a later column never replaces one already found.
                if (header.Contains(requiredHeader) && !result.ContainsKey(requiredHeader))
                {
                    result[requiredHeader] = col;
                    break;
                }
            }
        }
        
        // 确保所有必需的表头都被找到
        foreach (var requiredHeader in requiredHeaders)
        {
            if (!result.ContainsKey(requiredHeader))
            {
                throw new Exception(string.Format(FCollector.Properties.Resources.strColumnNotFound, requiredHeader));
            }
        }
        
        return result;
    }
    /// <summary>
    /// Reads the timestamp and all other columns of each row, keeping the other cells as raw
    /// objects. It also rebuilds headerName, clearing it first even when the workbook turns out to
    /// be empty.
    /// </summary>
    public static List<Table2Record> ReadTable2(string filePath, string sheetName)
    {
        var result = new List<Table2Record>();
        headerName.Clear();
        System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
        using (var stream = File.Open(filePath, FileMode.Open, FileAccess.Read))
        using (var reader = ExcelReaderFactory.CreateReader(stream))
        {
            var dataSet = reader.AsDataSet();

            if (dataSet == null || dataSet.Tables.Count == 0)
            {
                return result;
            }

            System.Data.DataTable dataTable = null;

            // 如果指定了sheetName，尝试按名称查找
            if (!string.IsNullOrWhiteSpace(sheetName))
            {
                foreach (System.Data.DataTable t in dataSet.Tables)
                {
                    if (string.Equals(t.TableName?.Trim(), sheetName.Trim(), StringComparison.OrdinalIgnoreCase))
                    {
                        dataTable = t;
                        break;
                    }
                }
            }

            // 如果未找到指定名称的工作表，使用第一个工作表
            if (dataTable == null)
            {
                dataTable = dataSet.Tables[0];
            }

            if (dataTable.Rows.Count == 0)
            {
                return result;
            }
            // 解析表头（从第一行获取）
            var headerValues = new List<string>();
            for (int col = 0; col < dataTable.Columns.Count; col++)
            {
                object headerObj = dataTable.Rows[0][col];
                headerValues.Add(headerObj != null ? headerObj.ToString()?.Trim() ?? "" : "");
            }
            
            // 查找"时间"列的索引位置
            int timeColumnIndex = -1;
            for (int i = 0; i < headerValues.Count; i++)
            {
                string header = headerValues[i];
                // The first header containing either resource text becomes the time column; any
                // later such column is treated as ordinary data.
                if (header.Contains(FCollector.Properties.Resources.strTime) || header.Contains(FCollector.Properties.Resources.strDateTime))
                {
                    timeColumnIndex = i;
                    break;
                }
            }
            
            if (timeColumnIndex == -1)
                throw new Exception(FCollector.Properties.Resources.strTimeColumnNotFound);
                
            // Every column except the time column is named, in the same order in which each record
            // keeps its values.
            for (int i = 0; i < headerValues.Count; i++)
            {
                if (i == timeColumnIndex) continue;
                string h = headerValues[i].Trim();
                // A blank header gets a generated name from the 1-based sheet column number, so
                // the third column uses 3.
                if(string.IsNullOrEmpty(h))h=string.Format(FCollector.Properties.Resources.strColumnFormat, i + 1);
                headerName.Add(h);
            }

            // 读取数据行
            for (int r = 1; r < dataTable.Rows.Count; r++)
            {
                var row = dataTable.Rows[r];
                try
                {
                    // 直接使用时间列的索引，获取对象而不是字符串
                    object timeCellObj = row[timeColumnIndex];
                    
                    // 尝试从单元格值解析DateTime
                    DateTime timeObj;
                    bool isParsed = false;
                    
                    // Three cell shapes are handled. A DateTime is used as is. A double is read as
                    // an OLE Automation date, where the fraction is the time of day (.5 is noon).
                    // Anything else goes through DateTime.TryParse under the current culture.
                    if (timeCellObj is DateTime dt)
                    {
                        timeObj = dt;
                        isParsed = true;
                    }
                    else if (timeCellObj is double d)
                    {
                        // ExcelDataReader可能会将日期作为double返回
                        try
                        {
                            // FromOADate throws for values outside its range; the catch treats the
                            // row as unparsed.
                            timeObj = DateTime.FromOADate(d);
                            isParsed = true;
                        }
                        catch
                        {
                            isParsed = false;
                            timeObj = default;
                        }
                    }
                    else
                    {
                        // 转换为字符串后尝试解析
                        string timeStr = GetObjectStringValue(timeCellObj);
                        isParsed = DateTime.TryParse(timeStr, out timeObj);
                    }
                    
                    // 如果成功解析时间
                    if (isParsed)
                    {
                        var record = new Table2Record
                        {
                            Time = timeObj,
                            OtherColumns = new List<object>()
                        };
                        
                        // 添加其他列（跳过时间列）
                        for (int col = 0; col < dataTable.Columns.Count; col++)
                        {
                            // Columns are added with the same order and skip as headerName, so
                            // OtherColumns[i] lines up with headerName[i] and with export column i
                            // + 4.
                            if (col != timeColumnIndex)
                            {
                                // Values stay as raw objects so that SetCellValue can later write
                                // numbers and booleans with their own types.
                                record.OtherColumns.Add(GetCellValueFromObject(dataTable.Rows[r][col]));
                            }
                        }

                        result.Add(record);
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(FCollector.Properties.Resources.strReadTable2RowError + ex.Message);
                }
            }
        }
        return result;
    }

    //数据匹配逻辑
    public static List<MatchedRecord> MatchData(List<Table1Record> table1,List<Table2Record> table2)
    {
        // Returns a MatchedRecord for each Table1 row with a Table2 reading within 30 minutes of
        // its start. Rows with no match, or with a date or time that cannot be built, are left
        // out.
        var results=new List<MatchedRecord>();
        var time=TimeSpan.FromMinutes(30);//设置容差
        //按时间排序表2数据
        var sortedTable2=table2.OrderBy(r=>r.Time).ToList();
        // Table1 gives month and day only: a record takes the year of the first reading, or the
        // next year when it would fall before that reading (readings that run into a new year).
        int year=sortedTable2.Count>0?sortedTable2[0].Time.Year:DateTime.Today.Year;
        foreach(var r1 in table1)
        {
            try
            {
                var targetTime= BuildDateTime(r1.Date,r1.StartTime,year);
                // Take a first reading at 2023-12-30 08:00 and a Table1 date of 102. That builds
                // 2023-01-02, well before the reading, so the target moves to 2024-01-02. A target
                // inside the 30-minute margin keeps its year.
                if(sortedTable2.Count>0&&targetTime<sortedTable2[0].Time-time)
                    targetTime=targetTime.AddYears(1);
                // FindClosestMatch needs the sorted copy; the caller's table2 list keeps its own
                // order.
                var match=FindClosestMatch(targetTime, sortedTable2, time);
                // The output carries the time built from Table1, not the matched reading's own
                // timestamp, together with that reading's other columns.
                if(match!=null)
                    results.Add(new MatchedRecord
                    {
                        Time = targetTime,
                        WaterLevel = r1.WaterLevel,
                        AvgVelocity = r1.AvgVelocity,
                        Table2Data = match.OtherColumns
                    });
            }
            catch(Exception ex)
            {
                Console.WriteLine(FCollector.Properties.Resources.strMatchError+ ex.Message);
            }
        }
        return results;
    }

    /// <summary>
    /// Turns an MMdd-style integer and a start time into a DateTime in the given year. The date is
    /// padded to three digits: 1231 gives month 12 day 31, and 305 gives month 3 day 05. A date of
    /// 5 becomes "005", month 0, which the DateTime constructor rejects. Five or more digits throw
    /// ArgumentException.
    /// </summary>
    private static DateTime BuildDateTime(int date,object timeStr,int year)
    {
        string dateStr=date.ToString().PadLeft(3,'0');
        int month,day;
        if(dateStr.Length==4)
        {
            month=int.Parse(dateStr.Substring(0,2));
            day=int.Parse(dateStr.Substring(2,2));
        }
        else if(dateStr.Length==3)
        {
            month=int.Parse(dateStr.Substring(0,1));
            day=int.Parse(dateStr.Substring(1,2));
        }
        else
        {
            throw new ArgumentException(string.Format(FCollector.Properties.Resources.strInvalidDateFormat, date));
        }
        
        // Start time is taken as HHmm text with any colon removed: "930" pads to "0930", giving
        // 09:30. Text that does not parse as digits throws, and MatchData then skips that record.
        timeStr = timeStr.ToString().Trim().Replace(":", "").PadLeft(4, '0');
        // Only the first four characters count, so "12:30:00" becomes "123000" and is read as
        // 12:30.
        int hour=int.Parse(((string)timeStr).Substring(0,2));
        int minute=int.Parse(((string)timeStr).Substring(2,2));
        // Out-of-range parts, such as day 31 in April or hour 25, make this constructor throw.
        return new DateTime(year,month,day,hour,minute,0);
    }

    //二分查找最邻近记录
    private static Table2Record? FindClosestMatch(DateTime targetTime,List<Table2Record> sortedRecords,TimeSpan tolerance)
    {
        // Binary search over the time-sorted list. Each probe is compared with the best so far,
        // and the search moves right when the probe is earlier than the target, left otherwise.
        // Only probed records are candidates, and a tie keeps the first probed. Take readings
        // 08:00, 08:40 and 09:10 with a target of 08:50: the 08:40 probe (10 minutes) beats the
        // 09:10 probe (20 minutes).
        int left = 0;
        int right = sortedRecords.Count - 1;
        Table2Record? bestMatch = null;
        double minDiffMinutes = double.MaxValue;// 初始化为最大值，用于跟踪最小差异
        while (left <= right)
        {
            int mid = (left + right) / 2;
            var record = sortedRecords[mid];
            double diff = Math.Abs((record.Time - targetTime).TotalMinutes);
            // 如果当前记录在容差范围内，并且比之前找到的最佳匹配更近，则更新
            if (diff <= tolerance.TotalMinutes && diff < minDiffMinutes)
            {
                minDiffMinutes = diff;
                bestMatch = record;
            }
            if (record.Time < targetTime) left = mid + 1;
            else right = mid - 1;
        }
        return bestMatch;
    }

    // 使用NPOI导出Excel
    public static void ExportToExcel(List<MatchedRecord> data, string outputPath)
    {
        // 创建新的工作簿（XSSF格式支持超过256列）
        IWorkbook workbook = new XSSFWorkbook();
        // Builds a single-sheet .xlsx. Column 0 holds the time as yyyy-MM-dd HH:mm text, columns 1
        // and 3 hold the Table1 values, and column 2 gets a heading. From column 4 on come each
        // record's Table2 values under the headerName titles from the latest ReadTable2 call.
        ISheet sheet = workbook.CreateSheet(FCollector.Properties.Resources.strMergedData);
        
        // 创建表头行
        IRow headerRow = sheet.CreateRow(0);
        headerRow.CreateCell(0).SetCellValue(FCollector.Properties.Resources.strTime);
        headerRow.CreateCell(1).SetCellValue(FCollector.Properties.Resources.strWaterLevel);
        headerRow.CreateCell(2).SetCellValue(FCollector.Properties.Resources.strRepresentativeVelocity);
        headerRow.CreateCell(3).SetCellValue(FCollector.Properties.Resources.strAverageVelocity);
        // 动态添加其他列的表头
        for (int i = 0; i < headerName.Count; i++)
        {
            headerRow.CreateCell(i + 4).SetCellValue(headerName[i]);
        }
        
        // 添加数据行
        for (int row = 0; row < data.Count; row++)
        {
            IRow dataRow = sheet.CreateRow(row + 1);
            var record = data[row];
            
            // 填充基本列
            dataRow.CreateCell(0).SetCellValue(record.Time.ToString("yyyy-MM-dd HH:mm"));
            dataRow.CreateCell(1).SetCellValue(record.WaterLevel);
            dataRow.CreateCell(3).SetCellValue(record.AvgVelocity);
            
            // 填充动态列
            if (record.Table2Data != null)
            {
                for (int col = 0; col < record.Table2Data.Count; col++)
                {
                    // SetCellValue picks the cell type from each raw value's runtime type.
                    SetCellValue(dataRow.CreateCell(col + 4), record.Table2Data[col]);
                }
            }
        }
        
        // 自动调整所有列宽
        for (int i = 0; i < headerRow.LastCellNum; i++)
        {
            // LastCellNum is one past the last header cell index, so every titled column is sized.
            sheet.AutoSizeColumn(i);
        }
        
        // 保存文件
        using (var fileStream = new FileStream(outputPath, FileMode.Create))
        {
            workbook.Write(fileStream, false);
        }
    }

    // 获取单元格整数值
    private static int GetCellIntValue(object cell)
    {
        // Expects an NPOI ICell; any other non-null object makes the cast throw
        // InvalidCastException. A non-numeric cell gives 0, and a numeric value is truncated
        // toward zero, so 7.9 gives 7.
        if (cell == null || ((ICell)cell).CellType != CellType.Numeric)
            return 0;
        return (int)((ICell)cell).NumericCellValue;
    }

    // 获取单元格双精度浮点值
    private static double GetCellDoubleValue(object cell)
    {
        // Same rules as GetCellIntValue, but the numeric value is returned without truncation.
        if (cell == null || ((ICell)cell).CellType != CellType.Numeric)
            return 0;
        return ((ICell)cell).NumericCellValue;
    }

    // 获取单元格字符串值
    private static string GetCellStringValue(object cell)
    {
        // Works on any object through ToString rather than casting to ICell.
        if (cell == null)
            return "";
            
        string? value = cell.ToString()?.Trim();
        
        return value ?? "";
    }
    // 获取单元格原始值（保持类型）
    private static object? GetCellValue(object cell)
    {
        if (cell == null)
            return null;
        // Formula, blank and error cells fall back to their ToString text.
        return ((ICell)cell).CellType switch
        {
            CellType.Numeric => ((ICell)cell).NumericCellValue,
            CellType.Boolean => ((ICell)cell).BooleanCellValue,
            CellType.String => ((ICell)cell).StringCellValue,
            _ => cell.ToString()
        };
    }
    
    // 获取对象的整数值（从对象类型）
    private static int GetObjectIntValue(object? value)
    {
        // Produces the MMdd integer that BuildDateTime expects. Numbers are truncated, and text is
        // parsed whole. Empty text, or text with no digits, gives 0.
        if (value == null) return 0;
        
        // 处理不同类型
        if (value is int intValue) return intValue;
        if (value is long longValue) return (int)longValue;
        if (value is double doubleValue) return (int)doubleValue;
        
        // 处理日期类型 (特别是代表 MMdd 格式的日期)
        if (value is DateTime dateTimeValue)
        {
            return dateTimeValue.Month * 100 + dateTimeValue.Day; // 转换为MMdd格式的整数
        }
        
        string? strValue = value.ToString()?.Trim();
        
        if (string.IsNullOrEmpty(strValue)) return 0;
        
        // 尝试直接解析为整数
        if (int.TryParse(strValue, out int result)) return result;
        
        // 尝试提取数字
        var digits = new string(strValue.Where(char.IsDigit).ToArray());
        // Digits are joined with no separator, so "03-05" gives 305 and "12月31日" gives 1231.
        return int.TryParse(digits, out int numResult) ? numResult : 0;
    }
    
    // 获取对象的double值（从对象类型）
    private static double GetObjectDoubleValue(object? value)
    {
        // Numeric types are widened to double. Text is parsed under the current culture, and
        // anything unparsable gives 0.
        if (value == null) return 0;
        
        // 处理不同类型
        if (value is double doubleValue) return doubleValue;
        if (value is float floatValue) return floatValue;
        if (value is int intValue) return intValue;
        if (value is long longValue) return longValue;
        if (value is decimal decimalValue) return (double)decimalValue;
        
        string? strValue = value.ToString()?.Trim();
        
        if (string.IsNullOrEmpty(strValue)) return 0;
        
        // 尝试直接解析
        if (double.TryParse(strValue, out double result)) return result;
        
        return 0;
    }
    
    // 获取对象的字符串值（从对象类型）
    private static string GetObjectStringValue(object? value)
    {
        // Produces the HHmm text BuildDateTime expects. Strings are trimmed, and DateTime values
        // are formatted as HHmm. A double strictly between 0 and 1 is read as a fraction of a day,
        // so 0.5 gives "1200".
        if (value == null) return "";
        
        // 常规字符串处理
        string? sValue = value as string;
        if (sValue != null) return sValue.Trim();
        
        // 处理DateTime类型 - 格式化为"HHmm"格式
        if (value is DateTime dateTimeValue)
        {
            return dateTimeValue.ToString("HHmm");
        }
        else if (value is double doubleValue)
        {
            if (doubleValue > 0 && doubleValue < 1) // 处理时间值(0-1之间的小数)
            {
                DateTime timeValue = DateTime.FromOADate(doubleValue);
                return timeValue.ToString("HHmm");
            }
            else
            {
                // Any other double, such as 930 meaning 09:30, becomes its plain text with the
                // strDateTime resource text removed.
                return doubleValue.ToString().Replace(FCollector.Properties.Resources.strDateTime,"").Trim();
            }
        }

        // Other types, including int, fall back to trimmed ToString text; an int 930 gives "930",
        // which BuildDateTime pads to "0930".
        return value.ToString().Trim();
    }
    
    // 从对象直接获取单元格值
    private static object? GetCellValueFromObject(object? value)
    {
        // 直接返回对象值，用于在SetCellValue中根据类型处理
        return value;
    }
    
    // 设置单元格值，支持多种数据类型
    private static void SetCellValue(ICell cell, object? value)
    {
        // Null becomes an empty string cell. Int, double and bool keep their types, and DateTime
        // uses NPOI's date overload. Long, decimal and any other type are written as their
        // ToString text.
        switch (value)
        {
            case null:
                cell.SetCellValue("");
                break;
            case int intValue:
                cell.SetCellValue(intValue);
                break;
            case double doubleValue:
                cell.SetCellValue(doubleValue);
                break;
            case bool boolValue:
                cell.SetCellValue(boolValue);
                break;
            case DateTime dateValue:
                cell.SetCellValue(dateValue);
                break;
            case string stringValue:
                cell.SetCellValue(stringValue);
                break;
            default:
                cell.SetCellValue(value.ToString());
                break;
        }
    }
}
