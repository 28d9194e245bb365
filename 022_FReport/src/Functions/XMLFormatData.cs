/*
 * Builds an Excel XML Spreadsheet (SpreadsheetML) document as arrays of text fragments, one
 * fragment per output line. The row builders produce a twelve-row block of station and equipment
 * fields, a thirteen-column title row and one row per measurement. The caller concatenates those
 * row arrays and wraps them innermost first: CreateDataTable, then CreateWorkSheet, then
 * AddWorkBookData, which nests Table inside Worksheet inside Workbook. Every method is static and
 * shares no state; each builds a fresh List and returns a new array. SecurityElement.Escape is
 * applied to every caller value except the row id in GetTestRowDataList.
 */
using System.Collections.Generic;
using System.Security;
namespace FReport.Functions
{
    public class XMLFormatData
    {
        /// <summary>
        /// Both constants are static readonly rather than const, so other assemblies read the value
        /// at run time instead of compiling in their own copy.
        /// </summary>
        public static readonly string AnnounceInfo = "* 测站手簿导出的测验数据文件";

        public static readonly string AppFile = "reportAutoRecord.CrossJson";

        /// <summary>
        /// Wraps already-built worksheet fragments in the workbook envelope. The result is the
        /// whole document, so it must be the last wrapper applied. Its elements are meant to be
        /// written out one per line.
        /// </summary>
        public static string[] AddWorkBookData(string[] data)
        {
            List<string> list = new List<string>();
            // The XML declaration must be the very first text of the file, so it is added before
            // anything else and the caller must not prepend fragments to the returned array.
            string item = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>";
            list.Add(item);
            // This processing instruction marks the file as an Excel spreadsheet, so Windows
            // offers Excel to open it even though it is plain XML.
            item = "<?mso-application progid=\"Excel.Sheet\"?>";
            list.Add(item);
            // The Workbook start tag is split over four elements and is left open until the ss
            // namespace line closes it with '>'. The caller must join the elements with whitespace
            // such as a newline. Joining them with an empty separator would run the attributes
            // together and make the XML invalid.
            item = "<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\"";
            list.Add(item);
            item = "xmlns:o=\"urn:schemas-microsoft-com:office:office\"";
            list.Add(item);
            item = "xmlns:x=\"urn:schemas-microsoft-com:office:excel\"";
            list.Add(item);
            // The ss prefix declared here is the same namespace as the default one. That lets the
            // inner fragments use ss:Name, ss:StyleID and ss:Type, while x: relies on the excel
            // namespace declared above.
            item = "xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">";
            list.Add(item);
            // The data is inserted verbatim without escaping, so it must already be well-formed
            // markup, normally the output of CreateWorkSheet.
            list.AddRange(data);
            item = "</Workbook>";
            list.Add(item);
            return list.ToArray();
        }
        /// <summary>
        /// Wraps table fragments in a single worksheet. The sheet name is fixed, so every worksheet
        /// built by this method is named Sheet1.
        /// </summary>
        public static string[] CreateWorkSheet(string[] data)
        {
            List<string> list = new List<string>();
            string item = "<Worksheet ss:Name=\"Sheet1\">";
            list.Add(item);
            list.AddRange(data);
            item = "</Worksheet>";
            list.Add(item);
            return list.ToArray();
        }
        /// <summary>
        /// Wraps row fragments, header rows first and then measurement rows, in the Table element.
        /// The result is what CreateWorkSheet expects as its data.
        /// </summary>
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
        /// Lays out ten columns, not sixteen. Column 1 is blank, the date spans columns 2 to 4,
        /// then blank, weather, blank, station name and blank follow in columns 5 to 9, and the
        /// station number sits in column 10. Its value columns therefore do not line up with those
        /// of rows 2 to 11.
        /// </summary>
        public static string[] GetRow1DataList(string date, string weather, string stationName, string stationNum)
        {
            List<string> list = new List<string>();
            string item = "";
            item = "<Row>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            // MergeAcross=2 makes the cell cover itself plus two more columns, three in total.
            // Every later cell in the row shifts right by two extra columns.
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\">" + SecurityElement.Escape(date) + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + SecurityElement.Escape(weather) + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + SecurityElement.Escape(stationName) + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            // The station number is the only value in this row written with style s21. s13 and s21
            // are only referenced in this class, not defined here.
            item = "<Cell ss:StyleID=\"s21\"><Data ss:Type=\"String\">" + SecurityElement.Escape(stationNum) + "</Data></Cell>";
            list.Add(item);
            item = "</Row>";
            list.Add(item);
            return list.ToArray();
        }
        /// <summary>
        /// Uses exactly the sixteen declared columns. There are four pairs of a blank three-column
        /// merged span and one value cell, so wind lands in column 4, survey count in 8, boat type
        /// in 12 and computer name in 16. Adding a cell or widening a span would exceed
        /// ExpandedColumnCount.
        /// </summary>
        public static string[] GetRow2DataList(string wind, string surveyCount, string boatType, string computerName)
        {
            List<string> list = new List<string>();
            string item = "";
            item = "<Row>";
            list.Add(item);
            // The blank merged cells hold no text. Their only effect is to push each value cell
            // three columns to the right.
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + SecurityElement.Escape(wind) + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            // SecurityElement.Escape replaces <, >, &, quotes and apostrophes with entities so
            // that text such as "A&B" stays well-formed. A null argument yields null, and
            // concatenating null gives an empty string, so the cell comes out empty.
            item = "<Cell ss:StyleID=\"s21\"><Data ss:Type=\"String\">" + SecurityElement.Escape(surveyCount) + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + SecurityElement.Escape(boatType) + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + SecurityElement.Escape(computerName) + "</Data></Cell>";
            list.Add(item);
            item = "</Row>";
            list.Add(item);
            return list.ToArray();
        }
        /// <summary>
        /// Follows the same four-pair, sixteen-column pattern as row 2, with values in columns 4,
        /// 8, 12 and 16. The times are written as text exactly as the caller formatted them.
        /// </summary>
        public static string[] GetRow3DataList(string coordType, string startTime, string endTime, string averageTime)
        {
            List<string> list = new List<string>();
            string item = "";
            item = "<Row>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + SecurityElement.Escape(coordType) + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + SecurityElement.Escape(startTime) + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + SecurityElement.Escape(endTime) + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + SecurityElement.Escape(averageTime) + "</Data></Cell>";
            list.Add(item);
            item = "</Row>";
            list.Add(item);
            return list.ToArray();
        }
        /// <summary>
        /// Same sixteen-column layout. The firmware and software version values use style s21,
        /// while device type and GPS type use s13.
        /// </summary>
        public static string[] GetRow4DataList(string deviceType, string firmwareVersion, string sorftwareVersion, string GPSType)
        {
            List<string> list = new List<string>();
            string item = "";
            item = "<Row>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + SecurityElement.Escape(deviceType) + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s21\"><Data ss:Type=\"String\">" + SecurityElement.Escape(firmwareVersion) + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s21\"><Data ss:Type=\"String\">" + SecurityElement.Escape(sorftwareVersion) + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + SecurityElement.Escape(GPSType) + "</Data></Cell>";
            list.Add(item);
            item = "</Row>";
            list.Add(item);
            return list.ToArray();
        }
        /// <summary>
        /// Same sixteen-column layout. Only the last value, in column 16, uses style s21.
        /// </summary>
        public static string[] GetRow5DataList(string compassType, string sounderType, string ADCPType, string magicDeclination)
        {
            List<string> list = new List<string>();
            string item = "";
            item = "<Row>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + SecurityElement.Escape(compassType) + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + SecurityElement.Escape(sounderType) + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + SecurityElement.Escape(ADCPType) + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s21\"><Data ss:Type=\"String\">" + SecurityElement.Escape(magicDeclination) + "</Data></Cell>";
            list.Add(item);
            item = "</Row>";
            list.Add(item);
            return list.ToArray();
        }
        /// <summary>
        /// Same sixteen-column layout. The data file path is escaped like any other value, so path
        /// characters such as '&amp;' are kept intact in the cell.
        /// </summary>
        public static string[] GetRow6DataList(string measuredRate, string dataFilePath, string projectFileName, string leftSideMethod)
        {
            List<string> list = new List<string>();
            string item = "";
            item = "<Row>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s21\"><Data ss:Type=\"String\">" + SecurityElement.Escape(measuredRate) + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + SecurityElement.Escape(dataFilePath) + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + SecurityElement.Escape(projectFileName) + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + SecurityElement.Escape(leftSideMethod) + "</Data></Cell>";
            list.Add(item);
            item = "</Row>";
            list.Add(item);
            return list.ToArray();
        }
        /// <summary>
        /// Same sixteen-column layout. The values in columns 12 and 16 use style s21, and those in
        /// columns 4 and 8 use s13.
        /// </summary>
        public static string[] GetRow7DataList(string rightSideMethod, string traceRefer, string depthRefer, string probeDepth)
        {
            List<string> list = new List<string>();
            string item = "";
            item = "<Row>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + SecurityElement.Escape(rightSideMethod) + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + SecurityElement.Escape(traceRefer) + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s21\"><Data ss:Type=\"String\">" + SecurityElement.Escape(depthRefer) + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s21\"><Data ss:Type=\"String\">" + SecurityElement.Escape(probeDepth) + "</Data></Cell>";
            list.Add(item);
            item = "</Row>";
            list.Add(item);
            return list.ToArray();
        }
        /// <summary>
        /// Same sixteen-column layout. Only the value in column 16 uses style s21.
        /// </summary>
        public static string[] GetRow8DataList(string blindSize, string ceilSize, string ceilNum, string saltContent)
        {
            List<string> list = new List<string>();
            string item = "";
            item = "<Row>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + SecurityElement.Escape(blindSize) + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + SecurityElement.Escape(ceilSize) + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + SecurityElement.Escape(ceilNum) + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s21\"><Data ss:Type=\"String\">" + SecurityElement.Escape(saltContent) + "</Data></Cell>";
            list.Add(item);
            item = "</Row>";
            list.Add(item);
            return list.ToArray();
        }
        /// <summary>
        /// Same sixteen-column layout. The values in columns 12 and 16 use style s21.
        /// </summary>
        public static string[] GetRow9DataList(string waterPing, string bottomPing, string powerExponent, string startWaterLevel)
        {
            List<string> list = new List<string>();
            string item = "";
            item = "<Row>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + SecurityElement.Escape(waterPing) + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + SecurityElement.Escape(bottomPing) + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s21\"><Data ss:Type=\"String\">" + SecurityElement.Escape(powerExponent) + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s21\"><Data ss:Type=\"String\">" + SecurityElement.Escape(startWaterLevel) + "</Data></Cell>";
            list.Add(item);
            item = "</Row>";
            list.Add(item);
            return list.ToArray();
        }
        /// <summary>
        /// Same sixteen-column layout, and all four values in this row use style s21.
        /// </summary>
        public static string[] GetRow10DataList(string endWaterLevel, string averageWaterLevel, string relevantWaterLevel, string borrWaterLevel)
        {
            List<string> list = new List<string>();
            string item = "";
            item = "<Row>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s21\"><Data ss:Type=\"String\">" + SecurityElement.Escape(endWaterLevel) + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s21\"><Data ss:Type=\"String\">" + SecurityElement.Escape(averageWaterLevel) + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s21\"><Data ss:Type=\"String\">" + SecurityElement.Escape(relevantWaterLevel) + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s21\"><Data ss:Type=\"String\">" + SecurityElement.Escape(borrWaterLevel) + "</Data></Cell>";
            list.Add(item);
            item = "</Row>";
            list.Add(item);
            return list.ToArray();
        }
        /// <summary>
        /// Same sixteen-column layout, and all four values use style s13.
        /// </summary>
        public static string[] GetRow11DataList(string sectionLocation, string surveyMethd, string recorder, string siteReviewer)
        {
            List<string> list = new List<string>();
            string item = "";
            item = "<Row>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + SecurityElement.Escape(sectionLocation) + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + SecurityElement.Escape(surveyMethd) + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + SecurityElement.Escape(recorder) + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + SecurityElement.Escape(siteReviewer) + "</Data></Cell>";
            list.Add(item);
            item = "</Row>";
            list.Add(item);
            return list.ToArray();
        }
        /// <summary>
        /// Has only two pairs and so fills eight columns: reviewer in column 4, note in column 8.
        /// Columns 9 to 16 are left unset in this row.
        /// </summary>
        public static string[] GetRow12DataList(string reviewer, string note)
        {
            List<string> list = new List<string>();
            string item = "";
            item = "<Row>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + SecurityElement.Escape(reviewer) + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\" ss:MergeAcross=\"2\"><Data ss:Type=\"String\"></Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + SecurityElement.Escape(note) + "</Data></Cell>";
            list.Add(item);
            item = "</Row>";
            list.Add(item);
            return list.ToArray();
        }
        /// <summary>
        /// Emits the fixed column titles above the measurement rows. There is no merging here, so
        /// the thirteen titles occupy columns 1 to 13. They sit in the same order, and with the
        /// same s13 or s21 style per column, as the cells from GetTestRowDataList. The literals
        /// contain no XML special characters, so they are written without escaping.
        /// </summary>
        public static string[] GetRow13DataList()
        {
            List<string> list = new List<string>();
            string item = "";
            item = "<Row>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">测次编号</Data></Cell>";
            list.Add(item);
            // The second title sits over the value GetTestRowDataList receives as heading. The
            // third and fourth titles sit over leftDistance and rightDisance.
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">起点距/m</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">左岸距/m</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">右岸距/m</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">数据文件</Data></Cell>";
            list.Add(item);
            // The s21 titles start at column 6 and run to column 12. They match the columns where
            // GetTestRowDataList writes its numeric results with s21.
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
            // The last title, column 13, heads the note column.
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">备注</Data></Cell>";
            list.Add(item);
            item = "</Row>";
            list.Add(item);
            return list.ToArray();
        }
        /// <summary>
        /// Builds one measurement row of thirteen cells in title-row order. The id is not a cell.
        /// Each call adds one table row, so the combined header and measurement count must stay
        /// within the 50 declared rows.
        /// </summary>
        public static string[] GetTestRowDataList(string id, string testNum, string heading, string leftDistance, string rightDisance, string dataFileName, string flowQuantity, string sectionArea, string avergeFlow, string maxFlow, string averageDepth, string maxDepth, string riverWide, string note)
        {
            List<string> list = new List<string>();
            string item = "";
            // Both null and an empty id take the else branch. The null check comes second, but it
            // still works because null != string.Empty is true and evaluation then reaches id !=
            // null.
            if (id != string.Empty && id != null)
            {
                // A non-empty id is kept as an XML comment right after the start tag. Spreadsheet
                // readers ignore comments, so it adds no cell but stays in the file text. Unlike
                // every other value, it is inserted without SecurityElement.Escape.
                item = "<Row><!--" + id + "-->";
            }
            else
            {
                item = "<Row>";
            }
            list.Add(item);
            // The first column, the survey number, uses style s21 to match its title. Columns 2 to
            // 5 below use s13.
            item = "<Cell ss:StyleID=\"s21\"><Data ss:Type=\"String\">" + SecurityElement.Escape(testNum) + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + SecurityElement.Escape(heading) + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + SecurityElement.Escape(leftDistance) + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + SecurityElement.Escape(rightDisance) + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + SecurityElement.Escape(dataFileName) + "</Data></Cell>";
            list.Add(item);
            // Every measurement, including numeric results such as flow and area, is written with
            // Type String. The spreadsheet therefore stores it as text exactly as the caller
            // formatted it, for example "12.50" stays "12.50".
            item = "<Cell ss:StyleID=\"s21\"><Data ss:Type=\"String\">" + SecurityElement.Escape(flowQuantity) + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s21\"><Data ss:Type=\"String\">" + SecurityElement.Escape(sectionArea) + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s21\"><Data ss:Type=\"String\">" + SecurityElement.Escape(avergeFlow) + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s21\"><Data ss:Type=\"String\">" + SecurityElement.Escape(maxFlow) + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s21\"><Data ss:Type=\"String\">" + SecurityElement.Escape(averageDepth) + "</Data></Cell>";
            list.Add(item);
            item = "<Cell ss:StyleID=\"s21\"><Data ss:Type=\"String\">" + SecurityElement.Escape(maxDepth) + "</Data></Cell>";
            list.Add(item);
            // The river width is the last of the seven s21 columns, column 12.
            item = "<Cell ss:StyleID=\"s21\"><Data ss:Type=\"String\">" + SecurityElement.Escape(riverWide) + "</Data></Cell>";
            list.Add(item);
            // The note goes in the last column, 13th, which is within the 16 columns declared for
            // the table.
            item = "<Cell ss:StyleID=\"s13\"><Data ss:Type=\"String\">" + SecurityElement.Escape(note) + "</Data></Cell>";
            list.Add(item);
            item = "</Row>";
            list.Add(item);
            return list.ToArray();
        }
    }
}
