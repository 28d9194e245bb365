using FCollector.DataStruct;
using FCollector.Functions;
using FReport.Functions;
using FReport.Properties;
using Newtonsoft.Json;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using Spire.Xls;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;
using Workbook = Spire.Xls.Workbook;
using ConverterSetting = Spire.Xls.Core.Converter.Exporting.EMF.ConverterSetting;

namespace FReport
{
    public partial class FlowResult : Form
    {
        /// <summary>
        /// Every wrapper here takes and returns object and casts inside, so a wrong argument type
        /// fails at run time with InvalidCastException, not at compile time. NoInlining keeps each
        /// wrapper as its own call frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SerializeJson(object a, Formatting b) => JsonConvert.SerializeObject(a, b);

        /// <summary>
        /// Directory.GetParent returns null for a root path, so callers that pass the result on to
        /// GetFileSystemFullName must expect a null parent.
        /// </summary>
// Repeat: FlowResult.DialogAndWorkbookWrappers.cs holds GetParentDirectory (same signature); this copy stays out.
#if REPEAT_OF_FULLER_COPY
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetParentDirectory(object a) => (object)Directory.GetParent((string)a);
#endif

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFileSystemFullName(object a) => ((FileSystemInfo)a).FullName;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteAllText(object a, object b) => File.WriteAllText((string)a, (string)b);

        /// <summary>
        /// NPOI ShiftRows moves rows b through c by d rows; a negative d moves them up. Rows
        /// shifted onto existing rows overwrite them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShiftSheetRows(object a, int b, int c, int d) => ((ISheet)a).ShiftRows(b, c, d);

        /// <summary>
        /// If the char array is null or empty, TrimStart strips leading white space instead of
        /// nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object TrimStartChars(object a, object b) => ((string)a).TrimStart((char[])b);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCreationHelper(object a) => ((IWorkbook)a).GetCreationHelper();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateRichText(object a, object b) => ((ICreationHelper)a).CreateRichTextString((string)b);

// Repeat: FlowResult.LeaderAndRecordWrappers.cs holds the fuller CreateDataFormat (any IWorkbook); this XSSF-only copy stays out.
#if REPEAT_OF_FULLER_COPY
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateDataFormat(object a) => (object)((XSSFWorkbook)a).CreateDataFormat();
#endif

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStrRight1() => Resources.strRight1;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStrLeft1() => Resources.strLeft1;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStrFlowErrTip() => Resources.strFlowErrTip;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRow1Data(object a, object b, object c, object d) => XMLFormatData.GetRow1DataList((string)a, (string)b, (string)c, (string)d);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRow2Data(object a, object b, object c, object d) => XMLFormatData.GetRow2DataList((string)a, (string)b, (string)c, (string)d);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRow3Data(object a, object b, object c, object d) => XMLFormatData.GetRow3DataList((string)a, (string)b, (string)c, (string)d);

        /// <summary>
        /// This cast requires a List&lt;int&gt;; a List of any other element type throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetIntListCount(object a) => ((List<int>)a).Count;

        /// <summary>
        /// Substring throws ArgumentOutOfRangeException when b + c runs past the end, for example b
        /// = 3 and c = 5 on a 6-character string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SubstringRange(object a, int b, int c) => ((string)a).Substring(b, c);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRow4Data(object a, object b, object c, object d) => XMLFormatData.GetRow4DataList((string)a, (string)b, (string)c, (string)d);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRow5Data(object a, object b, object c, object d) => XMLFormatData.GetRow5DataList((string)a, (string)b, (string)c, (string)d);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRow6Data(object a, object b, object c, object d) => XMLFormatData.GetRow6DataList((string)a, (string)b, (string)c, (string)d);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ReferType GetCurRefer(object a) => ((iFlowTask)a).CurRefer;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRow7Data(object a, object b, object c, object d) => XMLFormatData.GetRow7DataList((string)a, (string)b, (string)c, (string)d);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRow8Data(object a, object b, object c, object d) => XMLFormatData.GetRow8DataList((string)a, (string)b, (string)c, (string)d);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRow9Data(object a, object b, object c, object d) => XMLFormatData.GetRow9DataList((string)a, (string)b, (string)c, (string)d);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRow10Data(object a, object b, object c, object d) => XMLFormatData.GetRow10DataList((string)a, (string)b, (string)c, (string)d);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRow11Data(object a, object b, object c, object d) => XMLFormatData.GetRow11DataList((string)a, (string)b, (string)c, (string)d);

        /// <summary>
        /// Only the row 12 and row 13 builders take fewer than four strings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRow12Data(object a, object b) => XMLFormatData.GetRow12DataList((string)a, (string)b);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRow13Data() => XMLFormatData.GetRow13DataList();

        /// <summary>
        /// Ceiling rounds toward positive infinity: 2.1 gives 3, and -2.1 gives -2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double Ceiling(double a) => Math.Ceiling(a);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTestRowData(object a, object b, object c, object d, object e, object f, object g, object h, object i, object n, object o, object p, object q, object r) => XMLFormatData.GetTestRowDataList((string)a, (string)b, (string)c, (string)d, (string)e, (string)f, (string)g, (string)h, (string)i, (string)n, (string)o, (string)p, (string)q, (string)r);

        /// <summary>
        /// ToArray copies the list, so clearing the list afterwards with ClearStringList leaves the
        /// array intact.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object StringListToArray(object a) => ((List<string>)a).ToArray();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateDataTable(object a) => XMLFormatData.CreateDataTable((string[])a);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearStringList(object a) => ((List<string>)a).Clear();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateWorkSheet(object a) => XMLFormatData.CreateWorkSheet((string[])a);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AddWorkBookData(object a) => XMLFormatData.AddWorkBookData((string[])a);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StartsWith(object a, object b) => ((string)a).StartsWith((string)b);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringNotEquals(object a, object b) => (string)a != (string)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToCharArray(object a) => ((string)a).ToCharArray();

        /// <summary>
        /// SubstringFrom with b equal to the length returns an empty string. Any larger b throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SubstringFrom(object a, int b) => ((string)a).Substring(b);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStrText() => Resources.strText;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStrAllFile() => Resources.strAllFile;

        /// <summary>
        /// FilterIndex counts from 1, not 0, so 1 selects the first filter pair.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFilterIndex(object a, int b) => ((FileDialog)a).FilterIndex = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStrModel() => Resources.strModel;

        /// <summary>
        /// On .NET Framework, Encoding.Default is the machine's ANSI code page, so a file written
        /// on one machine may read back differently on a machine with another code page.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDefaultEncoding() => Encoding.Default;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetControlListCount(object a) => ((List<Control>)a).Count;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControlName(object a) => ((Control)a).Name;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteLine(object a, object b) => ((TextWriter)a).WriteLine((string)b);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseWriter(object a) => ((TextWriter)a).Close();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseStream(object a) => ((Stream)a).Close();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStrTemplateSave() => Resources.strTemplateSave;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetExecutablePath() => Application.ExecutablePath;

        /// <summary>
        /// ReadLine returns null at the end of the stream, so callers must check for null or
        /// EndOfStream before using the line.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadLine(object a) => ((TextReader)a).ReadLine();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringContains(object a, object b) => ((string)a).Contains((string)b);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsEndOfStream(object a) => ((StreamReader)a).EndOfStream;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUnitName(object a) => UnitSystem.GetUnitName(a);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static SystemModeStruct GetSystemMode(object a) => ((ADPDS_Fix_FixLeader)a).SystemMode;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static FCollector.DataStruct.GPGGA GetGnssData(object a) => ((iFlowInfo)a).GNSSData;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetVelmeniaSoftVer() => Resources.VelmeniaSoftVer;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStrIFlowVer() => Resources.striFlowVer;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMachineName() => Environment.MachineName;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float GetMeanWaterLevel(object a) => ((MeasureEnvironment)a).MeanWaterLevel;

        /// <summary>
        /// Casting a double to decimal throws OverflowException for NaN, infinity or values beyond
        /// the decimal range. Only about 15 significant digits carry over.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal DoubleToDecimal(double a) => (decimal)a;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStrDeviceName() => Resources.strDviceName;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetVelmeniaName() => Resources.VelmeniaName;

        /// <summary>
        /// Convert.ToDecimal returns 0 for a null string, while ParseDecimal throws for null. Both
        /// follow the current culture's decimal separator.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal ConvertToDecimal(object a) => Convert.ToDecimal((string)a);

        /// <summary>
        /// double.Parse uses the current culture, so "1.5" can fail or misread where the comma is
        /// the decimal separator.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double ParseDouble(object a) => double.Parse((string)a);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal ParseDecimal(object a) => decimal.Parse((string)a);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal AbsDecimal(decimal a) => Math.Abs(a);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object RegexMatch(object a, object b) => Regex.Match((string)a, (string)b);

        /// <summary>
        /// A failed Regex.Match still returns a Match object, with Index 0, so check Success before
        /// relying on the index.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetCaptureIndex(object a) => ((Capture)a).Index;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object StringReplace(object a, object b, object c) => ((string)a).Replace((string)b, (string)c);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double AbsDouble(double a) => Math.Abs(a);

        /// <summary>
        /// Log10 returns -Infinity for 0 and NaN for negative input. For example, Log10(250) is
        /// about 2.398.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double Log10(double a) => Math.Log10(a);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double Pow(double a, double b) => Math.Pow(a, b);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsValidFloat(float a) => FMath.IsValid(a);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int LastIndexOf(object a, object b) => ((string)a).LastIndexOf((string)b);

        /// <summary>
        /// Converting decimal to float rounds to about 7 significant digits.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float DecimalToFloat(decimal a) => (float)a;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool DecimalGreaterOrEqual(decimal a, decimal b) => a >= b;

        /// <summary>
        /// Casting decimal to int truncates toward zero: 3.9 gives 3 and -3.9 gives -3. Values
        /// outside the int range throw OverflowException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int DecimalToInt(decimal a) => (int)a;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool DecimalLess(decimal a, decimal b) => a < b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool DecimalGreater(decimal a, decimal b) => a > b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStrTemplateFile() => Resources.strTemplateFile;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadAllLines(object a, object b) => File.ReadAllLines((string)a, (Encoding)b);

        /// <summary>
        /// Convert.ToDateTime returns DateTime.MinValue for a null string and throws
        /// FormatException for text it cannot parse.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime ConvertToDateTime(object a) => Convert.ToDateTime((string)a);

        /// <summary>
        /// Dictionary keys are unique, so a duplicate timestamp can never add a second entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetTimeValueCount(object a) => ((Dictionary<DateTime, float>)a).Count;

        /// <summary>
        /// CreateDirectory does nothing if the directory already exists, and creates any missing
        /// parent directories.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateDirectory(object a) => Directory.CreateDirectory((string)a);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetConverterSetting(object a) => ((Workbook)a).ConverterSetting;

        /// <summary>
        /// SheetFitToPage makes Spire scale each sheet onto a single page when converting, for
        /// example to PDF.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSheetFitToPage(object a, bool b) => ((ConverterSetting)a).SheetFitToPage = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void LoadWorkbookFromFile(object a, object b) => ((Workbook)a).LoadFromFile((string)b);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SaveWorkbookToFile(object a, object b, FileFormat c) => ((Workbook)a).SaveToFile((string)b, c);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool RegexIsMatch(object a, object b) => Regex.IsMatch((string)a, (string)b);

        /// <summary>
        /// MemoryStream.ToArray copies the whole content no matter where the stream position is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object MemoryStreamToArray(object a) => ((MemoryStream)a).ToArray();

        /// <summary>
        /// The bytes returned here are what gets written to disk afterwards by WriteAllBytes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object StripPrinterSettings(object a) => RemovePrinterSettingsFromXlsx(a);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteAllBytes(object a, object b) => File.WriteAllBytes((string)a, (byte[])b);

        /// <summary>
        /// Deleting an entry works only when the archive was opened in Update mode. Once deleted,
        /// an entry must not be used again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DeleteZipEntry(object a) => ((ZipArchiveEntry)a).Delete();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void StripPrinterSettingsContentTypes(object a) => RemovePrinterSettingsContentTypes(a);

        /// <summary>
        /// FullName keeps the path inside the archive with forward slashes, for example
        /// "xl/worksheets/sheet1.xml", so comparisons must use that form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetZipEntryFullName(object a) => ((ZipArchiveEntry)a).FullName;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void StripPrinterSettingsRelationships(object a, object b) => RemovePrinterSettingsRelationships(a, b);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void StripPageSetupRelationshipId(object a, object b) => RemovePageSetupRelationshipId(a, b);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void StripEmptyCustomDashLists(object a, object b) => RemoveEmptyCustomDashLists(a, b);

        /// <summary>
        /// GetEntry returns null when no entry has that name, and the name match is case sensitive.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetZipEntry(object a, object b) => ((ZipArchive)a).GetEntry((string)b);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadXmlEntry(object a) => LoadXmlEntry(a);

        /// <summary>
        /// The cast from string to XNamespace returns the same shared instance for the same URI, so
        /// namespaces can be compared with ==.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToXNamespace(object a) => (XNamespace)(string)a;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDocumentRoot(object a) => ((XDocument)a).Root;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToXName(object a) => (XName)(string)a;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetElementAttribute(object a, object b) => ((XElement)a).Attribute((XName)b);

        /// <summary>
        /// The explicit string cast of a null XAttribute gives null rather than throwing, so a
        /// missing attribute reads as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAttributeValue(object a) => (string)(XAttribute)a;

        /// <summary>
        /// With StringComparison.Ordinal or OrdinalIgnoreCase the match does not depend on culture.
        /// The result is -1 when the substring is not found.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int IndexOfComparison(object a, object b, StringComparison c) => ((string)a).IndexOf((string)b, c);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetElementName(object a) => ((XElement)a).Name;

        /// <summary>
        /// XNamespace + local name builds a fully qualified XName. Element names from a different
        /// namespace never compare equal, even when the local names match.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CombineXName(object a, object b) => (XNamespace)a + (string)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool XNameEquals(object a, object b) => (XName)a == (XName)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringEqualsComparison(object a, object b, StringComparison c) => ((string)a).Equals((string)b, c);

        /// <summary>
        /// Remove throws if the node has no parent. Removing nodes while enumerating a live query
        /// changes the sequence, so collect the nodes into a list first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveNode(object a) => ((XNode)a).Remove();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteXmlEntry(object a, object b, object c) => SaveXmlEntry(a, b, c);
    }
}
