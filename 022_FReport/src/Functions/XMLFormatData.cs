using System.Collections.Generic;
namespace FReport.Functions
{
    /// <summary>
    /// Static helpers that each return one fragment of an Excel 2003 XML spreadsheet as separate
    /// text lines. The caller builds from the inside out: rows first, then CreateDataTable,
    /// CreateWorkSheet and finally AddWorkBookData. Each wrapper only puts an opening and closing
    /// tag around the lines it is given, so nesting depends entirely on that call order.
    /// </summary>
    public class XMLFormatData
    {
        public static readonly string AnnounceInfo = "* 测站手簿导出的测验数据文件";

        public static readonly string AppFile = "reportAutoRecord.CrossJson";

        public static string[] AddWorkBookData(string[] data)
        {
            List<string> list = new List<string>();
            // The XML declaration has to be the very first line of the output. The mso-application
            // instruction after it lets Windows open the file in Excel instead of a generic XML
            // viewer.
            string item = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>";
            list.Add(item);
            item = "<?mso-application progid=\"Excel.Sheet\"?>";
            list.Add(item);
            // The Workbook start tag spans four list entries. Its attributes are only complete
            // once the line ending in ">" is added, so any namespace added here must come before
            // that line. The x and ss prefixes used by the table, row and cell helpers are
            // declared only in this tag.
            item = "<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\"";
            list.Add(item);
            item = "xmlns:o=\"urn:schemas-microsoft-com:office:office\"";
            list.Add(item);
            item = "xmlns:x=\"urn:schemas-microsoft-com:office:excel\"";
            list.Add(item);
            item = "xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">";
            list.Add(item);
            // Everything passed in is placed between the opening and closing Workbook tags without
            // checking. If the cells use style IDs, the Styles element that defines them has to be
            // part of this array and come before the Worksheet lines. Otherwise Excel cannot
            // resolve s13 and s21.
            list.AddRange(data);
            item = "</Workbook>";
            list.Add(item);
            return list.ToArray();
        }
        public static string[] CreateWorkSheet(string[] data)
        {
            List<string> list = new List<string>();
            // The sheet name is fixed, so one workbook built with this helper can hold only one
            // uniquely named sheet.
            string item = "<Worksheet ss:Name=\"Sheet1\">";
            list.Add(item);
            list.AddRange(data);
            item = "</Worksheet>";
            list.Add(item);
            return list.ToArray();
        }
        public static string[] CreateDataTable(string[] data)
        {
            List<string> list = new List<string>();
            // Excel refuses to load the file if the table holds more rows or columns than these
            // declared counts. The twelve header rows plus the column-title row use 13 of the 50
            // rows, which leaves room for at most 37 measurement rows. Raise ExpandedRowCount if
            // more rows may be written, and keep every row within 16 columns.
            string item = "<Table ss:ExpandedColumnCount=\"16\" ss:ExpandedRowCount=\"50\" x:FullColumns=\"1\" x:FullRows=\"1\">";
            list.Add(item);
            list.AddRange(data);
            item = "</Table>";
            list.Add(item);
            return list.ToArray();
        }
        /// <summary>
        /// Top row of the report. Cells are positional: the blank cell is column 1, and the date
        /// merge takes columns 2 to 4. After that, blank and value cells alternate, with weather in
        /// column 6, station name in 8 and station number in 10.
        /// </summary>
        public static string[] GetRow1DataList(string date, string weather, string stationName, string stationNum)
        {
            List<string> list = new List<string>();
            string item = "";
            item = "<Row>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            // MergeAcross="2" joins this cell with the two cells to its right, so it fills three
            // columns. The next cell starts after the merged block. Changing a merge count shifts
            // every later value in the row.
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\">" + date + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + weather + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + stationName + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            // s13 and s21 are two different cell styles. s21 is used for the station number and,
            // in the other rows, for most numeric values. Every cell is still written as
            // ss:Type="String", so Excel stores these numbers as text.
            item = "<Cell ss:StyleID=\"s21\"><Data ss:Type=\"String\">" + stationNum + "</Data></Cell>";
            list.Add(item);
            item = "</Row>";
            list.Add(item);
            return list.ToArray();
        }
        /// <summary>
        /// Header rows 2 to 11 share one layout. A blank three-column merge is followed by a single
        /// value cell, and this repeats four times. With this layout, each value lands in the 4th,
        /// 8th, 12th or 16th column of the row.
        /// </summary>
        public static string[] GetRow2DataList(string wind, string surveyCount, string boatType, string computerName)
        {
            List<string> list = new List<string>();
            string item = "";
            item = "<Row>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + wind + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            // The value cells in a row use either s13 or s21 independently of their position. Keep
            // each value's style when reordering parameters so the formatting moves with the
            // value.
            item = "<Cell ss:StyleID=\"s21\"><Data ss:Type=\"String\">" + surveyCount + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + boatType + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + computerName + "</Data></Cell>";
            list.Add(item);
            item = "</Row>";
            list.Add(item);
            return list.ToArray();
        }
        public static string[] GetRow3DataList(string coordType, string startTime, string endTime, string averageTime)
        {
            List<string> list = new List<string>();
            string item = "";
            item = "<Row>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + coordType + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + startTime + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + endTime + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + averageTime + "</Data></Cell>";
            list.Add(item);
            item = "</Row>";
            list.Add(item);
            return list.ToArray();
        }
        /// <summary>
        /// The parameter order defines where each value appears on the sheet. Swapping two
        /// arguments at a call site swaps them in the report without any error.
        /// </summary>
        public static string[] GetRow4DataList(string deviceType, string firmwareVersion, string sorftwareVersion, string GPSType)
        {
            List<string> list = new List<string>();
            string item = "";
            item = "<Row>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + deviceType + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s21\"><Data ss:Type=\"String\">" + firmwareVersion + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s21\"><Data ss:Type=\"String\">" + sorftwareVersion + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + GPSType + "</Data></Cell>";
            list.Add(item);
            item = "</Row>";
            list.Add(item);
            return list.ToArray();
        }
        public static string[] GetRow5DataList(string compassType, string sounderType, string ADCPType, string magicDeclination)
        {
            List<string> list = new List<string>();
            string item = "";
            item = "<Row>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + compassType + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + sounderType + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + ADCPType + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s21\"><Data ss:Type=\"String\">" + magicDeclination + "</Data></Cell>";
            list.Add(item);
            item = "</Row>";
            list.Add(item);
            return list.ToArray();
        }
        public static string[] GetRow6DataList(string measuredRate, string dataFilePath, string projectFileName, string leftSideMethod)
        {
            List<string> list = new List<string>();
            string item = "";
            item = "<Row>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s21\"><Data ss:Type=\"String\">" + measuredRate + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + dataFilePath + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + projectFileName + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + leftSideMethod + "</Data></Cell>";
            list.Add(item);
            item = "</Row>";
            list.Add(item);
            return list.ToArray();
        }
        public static string[] GetRow7DataList(string rightSideMethod, string traceRefer, string depthRefer, string probeDepth)
        {
            List<string> list = new List<string>();
            string item = "";
            item = "<Row>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + rightSideMethod + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + traceRefer + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s21\"><Data ss:Type=\"String\">" + depthRefer + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s21\"><Data ss:Type=\"String\">" + probeDepth + "</Data></Cell>";
            list.Add(item);
            item = "</Row>";
            list.Add(item);
            return list.ToArray();
        }
        public static string[] GetRow8DataList(string blindSize, string ceilSize, string ceilNum, string saltContent)
        {
            List<string> list = new List<string>();
            string item = "";
            item = "<Row>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + blindSize + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + ceilSize + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + ceilNum + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s21\"><Data ss:Type=\"String\">" + saltContent + "</Data></Cell>";
            list.Add(item);
            item = "</Row>";
            list.Add(item);
            return list.ToArray();
        }
        public static string[] GetRow9DataList(string waterPing, string bottomPing, string powerExponent, string startWaterLevel)
        {
            List<string> list = new List<string>();
            string item = "";
            item = "<Row>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + waterPing + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + bottomPing + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s21\"><Data ss:Type=\"String\">" + powerExponent + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s21\"><Data ss:Type=\"String\">" + startWaterLevel + "</Data></Cell>";
            list.Add(item);
            item = "</Row>";
            list.Add(item);
            return list.ToArray();
        }
        /// <summary>
        /// In this row all four values are water levels, so every value cell uses s21.
        /// </summary>
        public static string[] GetRow10DataList(string endWaterLevel, string averageWaterLevel, string relevantWaterLevel, string borrWaterLevel)
        {
            List<string> list = new List<string>();
            string item = "";
            item = "<Row>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s21\"><Data ss:Type=\"String\">" + endWaterLevel + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s21\"><Data ss:Type=\"String\">" + averageWaterLevel + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s21\"><Data ss:Type=\"String\">" + relevantWaterLevel + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s21\"><Data ss:Type=\"String\">" + borrWaterLevel + "</Data></Cell>";
            list.Add(item);
            item = "</Row>";
            list.Add(item);
            return list.ToArray();
        }
        public static string[] GetRow11DataList(string sectionLocation, string surveyMethd, string recorder, string siteReviewer)
        {
            List<string> list = new List<string>();
            string item = "";
            item = "<Row>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + sectionLocation + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + surveyMethd + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + recorder + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + siteReviewer + "</Data></Cell>";
            list.Add(item);
            item = "</Row>";
            list.Add(item);
            return list.ToArray();
        }
        /// <summary>
        /// The last header row has only two label/value pairs. It spans 8 columns, while the other
        /// header rows span more.
        /// </summary>
        public static string[] GetRow12DataList(string reviewer, string note)
        {
            List<string> list = new List<string>();
            string item = "";
            item = "<Row>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + reviewer + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + note + "</Data></Cell>";
            list.Add(item);
            item = "</Row>";
            list.Add(item);
            return list.ToArray();
        }
        /// <summary>
        /// Column-title row for the measurement table. It has 13 cells with no merges, one per
        /// column. GetTestRowDataList writes its 13 values in the same left-to-right order, so a
        /// column added or moved here must be added or moved there too.
        /// </summary>
        public static string[] GetRow13DataList()
        {
            List<string> list = new List<string>();
            string item = "";
            item = "<Row>";
            list.Add(item);
            // Only the first five titles and the last one use s13. The measured quantities in
            // between use s21, the same style as the matching cells in each measurement row.
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">测次编号</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">起点距/m</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">左岸距/m</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">右岸距/m</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">数据文件</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s21\"><Data ss:Type=\"String\">流量/m/s</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s21\"><Data ss:Type=\"String\">断面面积/m²</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s21\"><Data ss:Type=\"String\">平均流速/m/s</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s21\"><Data ss:Type=\"String\">最大流速/m/s</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s21\"><Data ss:Type=\"String\">平均水深/m</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s21\"><Data ss:Type=\"String\">最大水深/m</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s21\"><Data ss:Type=\"String\">河面宽/m</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">备注</Data></Cell>";
            list.Add(item);
            item = "</Row>";
            list.Add(item);
            return list.ToArray();
        }
        /// <summary>
        /// Writes one measurement row under the titles from GetRow13DataList. It has no merged
        /// cells, so testNum is column 1 and note is column 13. Each parameter fills the column
        /// whose title sits at the same position, in argument order.
        /// </summary>
        public static string[] GetTestRowDataList(string id, string testNum, string heading, string leftDistance, string rightDisance, string dataFileName, string flowQuantity, string sectionArea, string avergeFlow, string maxFlow, string averageDepth, string maxDepth, string riverWide, string note)
        {
            List<string> list = new List<string>();
            string item = "";
            // The id is not shown as a cell. A non-empty id is written as an XML comment right
            // after the Row tag, so it stays in the file without appearing in Excel. A null or
            // empty id gives a plain Row tag, and the row's cells are the same either way.
            if (id != string.Empty && id != null)
            {
                item = "<Row><!--" + id + "-->";
            }
            else
            {
                item = "<Row>";
            }
            list.Add(item);
            // The test number uses s21 even though its title cell uses s13, so the row and its
            // title are styled differently in the first column.
            item = "<Cell ss:StyleID=\"s21\"><Data ss:Type=\"String\">" + testNum + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + heading + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + leftDistance + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + rightDisance + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + dataFileName + "</Data></Cell>";
            list.Add(item);
            // Columns 6 to 12 carry the measured values (discharge, area, mean and maximum
            // velocity, mean and maximum depth, width). They use s21 to match their titles and are
            // written as text like every other cell.
            item = "<Cell ss:StyleID=\"s21\"><Data ss:Type=\"String\">" + flowQuantity + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s21\"><Data ss:Type=\"String\">" + sectionArea + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s21\"><Data ss:Type=\"String\">" + avergeFlow + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s21\"><Data ss:Type=\"String\">" + maxFlow + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s21\"><Data ss:Type=\"String\">" + averageDepth + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s21\"><Data ss:Type=\"String\">" + maxDepth + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s21\"><Data ss:Type=\"String\">" + riverWide + "</Data></Cell>";
            list.Add(item);
            // The note goes in the last column, 13th, which is within the 16 columns declared for
            // the table.
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + note + "</Data></Cell>";
            list.Add(item);
            item = "</Row>";
            list.Add(item);
            return list.ToArray();
        }
    }
}
