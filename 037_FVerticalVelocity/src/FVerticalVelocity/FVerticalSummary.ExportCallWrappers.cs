/*
 * Thin static forwarders that let the rest of FVerticalSummary reach Spire.Xls, NPOI, WinForms,
 * file, zip and LINQ to XML members through object-typed parameters. Each method casts its
 * arguments to one concrete type and performs a single call or property access. It hands the
 * result back as object or a primitive, so callers cast again before using it. Together they cover
 * the export path: styling a Spire worksheet, building an HSSF or XSSF sheet from grid columns and
 * rows, writing it to a stream or file, reporting through resource strings and message boxes, and
 * editing xlsx zip entries and their XML. No member keeps state, so the order of calls is decided
 * entirely by the callers.
 */
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using ResourceLibrary.Common;
using FCollector.DataStruct;
using System.Diagnostics;

namespace FVerticalVelocity
{
    /// <summary>
    /// 垂直流速窗体
    /// </summary>
    public partial class FVerticalSummary : DockContent
    {
        /// <summary>
        /// NoInlining keeps every forwarder as its own call frame. If a holds the wrong type, the
        /// cast throws InvalidCastException. A null a passes the cast and fails at the member
        /// access with NullReferenceException instead.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetGridLinesVisible(object a, bool b) { ((Spire.Xls.Core.Spreadsheet.XlsWorksheet)a).GridLinesVisible = b; }
        /// <summary>
        /// Order belongs to the page setup, not the worksheet, so a must be the sheet's
        /// XlsPageSetupBase object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetOrder(object a, Spire.Xls.OrderType b) { ((Spire.Xls.Core.Spreadsheet.XlsPageSetupBase)a).Order = b; }
        /// <summary>
        /// AllocatedRange spans the block of cells in use, so a style applied to it covers all
        /// written data without fixed bounds.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetAllocatedRange(object a) { return ((Spire.Xls.Worksheet)a).AllocatedRange; }
        /// <summary>
        /// The result is the workbook's style collection, which StylesCollectionAdd below expects
        /// as its first argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetStyles(object a) { return ((Spire.Xls.Workbook)a).Styles; }
        /// <summary>
        /// Adds a style under the name b and returns the new CellStyle; its Font is reached through
        /// GetFont and then set by SetFontName and SetSize.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object StylesCollectionAdd(object a, object b) { return ((Spire.Xls.Collections.StylesCollection)a).Add((string)b); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFont(object a) { return ((Spire.Xls.CellStyle)a).Font; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFontName(object a, object b) { ((Spire.Xls.ExcelFont)a).FontName = (string)b; }
        /// <summary>
        /// Spire font size is given in points.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSize(object a, double b) { ((Spire.Xls.ExcelFont)a).Size = b; }
        /// <summary>
        /// Assigning the style to a range applies it to every cell in that range.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCellRangeStyle(object a, object b) { ((Spire.Xls.CellRange)a).Style = (Spire.Xls.CellStyle)b; }
        /// <summary>
        /// FileName holds an empty string until a file has been chosen in the dialog.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFileDialogFileName(object a) { return ((System.Windows.Forms.FileDialog)a).FileName; }
        /// <summary>
        /// Writes the whole workbook to path b in the format d.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void WorkbookSaveToFile(object a, object b, Spire.Xls.FileFormat d) { ((Spire.Xls.Workbook)a).SaveToFile((string)b, d); }
        /// <summary>
        /// Each resource getter reads the generated Properties.Resources property, which looks the
        /// string up for the current UI culture unless Resources.Culture is set. It returns the
        /// string typed as object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFileTransferSucceedText() { return FVerticalVelocity.Properties.Resources.strFileTransferSucceed; }
        /// <summary>
        /// The single-argument Show displays the text with only an OK button and an empty caption.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Windows.Forms.DialogResult MessageBoxShow(object a) { return System.Windows.Forms.MessageBox.Show((string)a); }
        /// <summary>
        /// With shell execution, which is the .NET Framework default, a document path opens in its
        /// associated program. The call can return null when no new process is started.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ProcessStart(object a) { return System.Diagnostics.Process.Start((string)a); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetPleaseCheckPathText() { return FVerticalVelocity.Properties.Resources.strPleaseCheckPath; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSaveExcelText() { return FVerticalVelocity.Properties.Resources.strSaveExcel; }
        /// <summary>
        /// The cast is to List&lt;string&gt; exactly, so passing a List&lt;int&gt; throws
        /// InvalidCastException; GetListCount covers List&lt;int&gt;.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetCount(object a) { return ((System.Collections.Generic.List<string>)a).Count; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetExportErrorText() { return FVerticalVelocity.Properties.Resources.strExportError; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool FileOperateHelperIsFileLocked(object a) { return ResourceLibrary.Common.FileOperateHelper.IsFileLocked((string)a); }
        /// <summary>
        /// This text comes from FCollector's resources, not this assembly's, so editing the
        /// FVerticalVelocity resx does not change it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetMsg_FileInUseText() { return FCollector.Properties.Resources.strMsg_FileInUse; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object FqU2oNIwcCqgJuTQPuR() { return FVerticalVelocity.Properties.Resources.strTips; }
        /// <summary>
        /// Here a is the message and b is the caption. The returned DialogResult names the button
        /// that closed the box, for example Yes or No when the buttons are YesNo.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Windows.Forms.DialogResult YwwRViIzhhPZMnVamPh(object a, object b, System.Windows.Forms.MessageBoxButtons d, System.Windows.Forms.MessageBoxIcon e) { return System.Windows.Forms.MessageBox.Show((string)a, (string)b, d, e); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetExportSuccessText() { return FVerticalVelocity.Properties.Resources.strExportSuccess; }
        /// <summary>
        /// The count includes the blank new-row placeholder while AllowUserToAddRows is true, so a
        /// grid showing 5 data rows reports 6.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetDataGridViewRowCollectionCount(object a) { return ((System.Windows.Forms.DataGridViewRowCollection)a).Count; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetVerticalInfoText() { return FVerticalVelocity.Properties.Resources.strVerticalInfo; }
        /// <summary>
        /// NPOI rejects sheet names longer than 31 characters, or containing characters such as / \
        /// ? * [ ] :, with an ArgumentException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object HSSFWorkbookCreateSheet(object a, object b) { return ((NPOI.HSSF.UserModel.HSSFWorkbook)a).CreateSheet((string)b); }
        /// <summary>
        /// Row indexes are zero-based, and the .xls format caps a sheet at 65,536 rows, so valid
        /// indexes run from 0 to 65535.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object HSSFSheetCreateRow(object a, int b) { return ((NPOI.HSSF.UserModel.HSSFSheet)a).CreateRow(b); }
        /// <summary>
        /// Together with JRFfCj0Cn3w2tkh4sGH (MoveNext), GetCurrent and DisposableDispose, this
        /// supports manual enumeration. Current is meaningful only after MoveNext has returned
        /// true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object BaseCollectionGetEnumerator(object a) { return ((System.Windows.Forms.BaseCollection)a).GetEnumerator(); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCurrent(object a) { return ((System.Collections.IEnumerator)a).Current; }
        /// <summary>
        /// Visible is declared on DataGridViewBand, the base of both rows and columns, so either
        /// can be passed here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetVisible(object a) { return ((System.Windows.Forms.DataGridViewBand)a).Visible; }
        /// <summary>
        /// Name is the column's programmatic name, not the HeaderText caption shown in the grid.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetName(object a) { return ((System.Windows.Forms.DataGridViewColumn)a).Name; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object HSSFRowCreateCell(object a, int b, NPOI.SS.UserModel.CellType d) { return ((NPOI.HSSF.UserModel.HSSFRow)a).CreateCell(b, d); }
        /// <summary>
        /// A font created through this workbook belongs to it and should only be applied to that
        /// workbook's cells.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetWorkbook(object a) { return ((NPOI.HSSF.UserModel.HSSFSheet)a).Workbook; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object WorkbookCreateFont(object a) { return ((NPOI.SS.UserModel.IWorkbook)a).CreateFont(); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetHSSFFontFontName(object a, object b) { ((NPOI.HSSF.UserModel.HSSFFont)a).FontName = (string)b; }
        /// <summary>
        /// NPOI stores font height in twentieths of a point, so 10.5 points is kept as 210.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFontHeightInPoints(object a, double b) { ((NPOI.HSSF.UserModel.HSSFFont)a).FontHeightInPoints = b; }
        /// <summary>
        /// The end index is exclusive: ApplyFont(0, 3, f) on "Depth" styles "Dep".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void HSSFRichTextStringApplyFont(object a, int b, int d, object e) { ((NPOI.HSSF.UserModel.HSSFRichTextString)a).ApplyFont(b, d, (NPOI.SS.UserModel.IFont)e); }
        /// <summary>
        /// Both SetCellValue forwarders return the same cell a, so the result can be passed
        /// straight into the next cell call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object HSSFCellSetCellValue(object a, object b) { ((NPOI.HSSF.UserModel.HSSFCell)a).SetCellValue((NPOI.SS.UserModel.IRichTextString)b); return a; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CldwuY0iMS7ZXaETXEd(object a, object b) { ((NPOI.HSSF.UserModel.HSSFCell)a).SetCellValue((string)b); return a; }
        /// <summary>
        /// MoveNext returns false once the enumerator moves past the last element; Current must not
        /// be read after that.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool JRFfCj0Cn3w2tkh4sGH(object a) { return ((System.Collections.IEnumerator)a).MoveNext(); }
        /// <summary>
        /// Throws InvalidCastException if the enumerator does not implement IDisposable.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DisposableDispose(object a) { ((System.IDisposable)a).Dispose(); }
        /// <summary>
        /// The cell is created blank; HSSFCellSetCellType can then fix its type before a value is
        /// written.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object HSSFRowCreateCell(object a, int b) { return ((NPOI.HSSF.UserModel.HSSFRow)a).CreateCell(b); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object HSSFCellSetCellType(object a, NPOI.SS.UserModel.CellType b) { ((NPOI.HSSF.UserModel.HSSFCell)a).SetCellType(b); return a; }
        /// <summary>
        /// Excel keeps numbers as doubles, so integers stay exact only up to 2^53.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object HSSFCellSetCellValue(object a, double b) { ((NPOI.HSSF.UserModel.HSSFCell)a).SetCellValue(b); return a; }
        /// <summary>
        /// Serializes the whole HSSF workbook into stream b; the flag d is passed unchanged as
        /// Write's second argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void HSSFWorkbookWrite(object a, object b, bool d) { ((NPOI.HSSF.UserModel.HSSFWorkbook)a).Write((System.IO.Stream)b, d); }
        /// <summary>
        /// AutoSizeColumn measures every cell in the column, so its cost grows with the number of
        /// rows.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SheetAutoSizeColumn(object a, int b) { ((NPOI.SS.UserModel.ISheet)a).AutoSizeColumn(b); }
        /// <summary>
        /// Widths are in 1/256 of a character width, so a 20-character column reads back as 5120.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double SheetGetColumnWidth(object a, int b) { return ((NPOI.SS.UserModel.ISheet)a).GetColumnWidth(b); }
        /// <summary>
        /// NPOI throws ArgumentException above Excel's 255-character limit, which is 65280 units.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SheetSetColumnWidth(object a, int b, double d) { ((NPOI.SS.UserModel.ISheet)a).SetColumnWidth(b, d); }
        /// <summary>
        /// An .xls workbook holds about 4,000 distinct cell formats, so a style is best created
        /// once and shared rather than made per cell.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object HSSFWorkbookCreateCellStyle(object a) { return ((NPOI.HSSF.UserModel.HSSFWorkbook)a).CreateCellStyle(); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object HSSFWorkbookCreateFont(object a) { return ((NPOI.HSSF.UserModel.HSSFWorkbook)a).CreateFont(); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void HSSFCellStyleSetFont(object a, object b) { ((NPOI.HSSF.UserModel.HSSFCellStyle)a).SetFont((NPOI.SS.UserModel.IFont)b); }
        /// <summary>
        /// NPOI rejects, with ArgumentException, a style created by a different workbook than the
        /// one owning the cell.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetHSSFCellCellStyle(object a, object b) { ((NPOI.HSSF.UserModel.HSSFCell)a).CellStyle = (NPOI.SS.UserModel.ICellStyle)b; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object kVmN2N0OBNsAhyZPhUn() { return FVerticalVelocity.Properties.Resources.strSaveFile; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetListCount(object a) { return ((System.Collections.Generic.List<int>)a).Count; }
        /// <summary>
        /// Returns null when no sheet has the name b.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object XSSFWorkbookGetSheet(object a, object b) { return ((NPOI.XSSF.UserModel.XSSFWorkbook)a).GetSheet((string)b); }
        /// <summary>
        /// OriADPData is read from an iFlowInfo. GetFixedLeader expects an ADPInfo, and the three
        /// leader getters below expect an ADPDS_Fix_FixLeader.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetOriADPData(object a) { return ((FCollector.DataStruct.iFlowInfo)a).OriADPData; }
        /// <summary>
        /// GetRow and RowGetCell return null for rows and cells never created, so they must be
        /// created before anything is written into them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object SheetGetRow(object a, int b) { return ((NPOI.SS.UserModel.ISheet)a).GetRow(b); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object RowGetCell(object a, int b) { return ((NPOI.SS.UserModel.IRow)a).GetCell(b); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CellSetCellValue(object a, object b) { ((NPOI.SS.UserModel.ICell)a).SetCellValue((string)b); return a; }
        /// <summary>
        /// Returns a minus b: 10:05:30 minus 10:00:00 gives 00:05:30, and a negative span when a is
        /// earlier. DateTime subtraction ignores Kind, so local and UTC values are compared by
        /// their raw ticks.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.TimeSpan iyMoFq0W1IU0cHBPG3W(System.DateTime a, System.DateTime b) { return a - b; }
        /// <summary>
        /// TrimEnd with the characters of b: "1,2,3," with {','} gives "1,2,3". A null or empty
        /// array trims whitespace instead.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object StringTrimEnd(object a, object b) { return ((string)a).TrimEnd((char[])b); }
        /// <summary>
        /// Null elements count as empty strings; a null array throws ArgumentNullException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object StringConcat(object a) { return string.Concat((string[])a); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFixedLeader(object a) { return ((FCollector.DataStruct.ADPInfo)a).FixedLeader; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static FCollector.DataStruct.SystemModeStruct GetSystemMode(object a) { return ((FCollector.DataStruct.ADPDS_Fix_FixLeader)a).SystemMode; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetWaterMode(object a) { return ((FCollector.DataStruct.ADPDS_Fix_FixLeader)a).WaterMode; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetFrequency(object a) { return ((FCollector.DataStruct.ADPDS_Fix_FixLeader)a).Frequency; }
        /// <summary>
        /// Nulls count as empty, so ("a", null, "c") gives "ac".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object StringConcat(object a, object b, object d) { return string.Concat((string)a, (string)b, (string)d); }
        /// <summary>
        /// LastRowNum is zero-based, and both an empty sheet and a sheet holding only row 0 report
        /// 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetLastRowNum(object a) { return ((NPOI.SS.UserModel.ISheet)a).LastRowNum; }
        /// <summary>
        /// The arguments are the first row, last row and shift count, followed by two row-height
        /// flags. ShiftRows(2, 10, 1, ...) moves rows 2 to 10 down to 3 to 11, leaving row 2 free
        /// for a new row.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SheetShiftRows(object a, int b, int d, int e, bool g, bool i) { ((NPOI.SS.UserModel.ISheet)a).ShiftRows(b, d, e, g, i); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object SheetCreateRow(object a, int b) { return ((NPOI.SS.UserModel.ISheet)a).CreateRow(b); }
        /// <summary>
        /// Sets the row height in points.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetHeightInPoints(object a, float b) { ((NPOI.SS.UserModel.IRow)a).HeightInPoints = b; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object RowCreateCell(object a, int b) { return ((NPOI.SS.UserModel.IRow)a).CreateCell(b); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetLeft1Text() { return FVerticalVelocity.Properties.Resources.strLeft1; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetWaterSideText() { return FVerticalVelocity.Properties.Resources.strWaterSide; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetRight1Text() { return FVerticalVelocity.Properties.Resources.strRight1; }
        /// <summary>
        /// Works on any ICell, so it serves both HSSF and XSSF sheets.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CellSetCellValue(object a, double b) { ((NPOI.SS.UserModel.ICell)a).SetCellValue(b); return a; }
        /// <summary>
        /// Both arguments go unchanged to SaveXlsxWorkbookWithCompatFix.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void CallSaveXlsxWorkbookWithCompatFix(object a, object b) { SaveXlsxWorkbookWithCompatFix(a, b); }
        /// <summary>
        /// File.Exists returns false, rather than throwing, for null, empty or malformed paths and
        /// for paths the process may not read, so false does not prove the file is absent.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool pXpLrs01gQLCYwN8evM(object a) { return System.IO.File.Exists((string)a); }
        /// <summary>
        /// An xlsx workbook is written as a zip package, which is why later steps can open the
        /// bytes as a ZipArchive.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void XSSFWorkbookWrite(object a, object b, bool d) { ((NPOI.XSSF.UserModel.XSSFWorkbook)a).Write((System.IO.Stream)b, d); }
        /// <summary>
        /// ToArray copies the whole buffer whatever the current Position is, so no rewind is needed
        /// first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object MemoryStreamToArray(object a) { return ((System.IO.MemoryStream)a).ToArray(); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CallCleanXlsxForOfficeExcel(object a) { return CleanXlsxForOfficeExcel(a); }
        /// <summary>
        /// Creates or overwrites the file at a, and throws IOException if another process holds it
        /// open.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void FileWriteAllBytes(object a, object b) { System.IO.File.WriteAllBytes((string)a, (byte[])b); }
        /// <summary>
        /// Writes e bytes of b starting at offset d; (buf, 0, buf.Length) writes the whole array.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void StreamWrite(object a, object b, int d, int e) { ((System.IO.Stream)a).Write((byte[])b, d, e); }
        /// <summary>
        /// Setting Position to 0 rewinds the stream so the next reader starts at the first byte.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetPosition(object a, long b) { ((System.IO.Stream)a).Position = b; }
        /// <summary>
        /// Delete works only on an archive opened in Update mode; otherwise it throws
        /// NotSupportedException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ZipArchiveEntryDelete(object a) { ((System.IO.Compression.ZipArchiveEntry)a).Delete(); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void CallRemovePrinterSettingsContentTypes(object a) { RemovePrinterSettingsContentTypes(a); }
        /// <summary>
        /// FullName is the entry's path inside the package, using forward slashes, such as
        /// "xl/worksheets/sheet1.xml".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFullName(object a) { return ((System.IO.Compression.ZipArchiveEntry)a).FullName; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void CallRemovePrinterSettingsRelationships(object a, object b) { RemovePrinterSettingsRelationships(a, b); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void CallRemovePageSetupRelationshipId(object a, object b) { RemovePageSetupRelationshipId(a, b); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void CallRemoveEmptyCustomDashLists(object a, object b) { RemoveEmptyCustomDashLists(a, b); }
        /// <summary>
        /// Returns null when no entry has exactly the name b.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ZipArchiveGetEntry(object a, object b) { return ((System.IO.Compression.ZipArchive)a).GetEntry((string)b); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CallLoadXmlEntry(object a) { return LoadXmlEntry(a); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetRoot(object a) { return ((System.Xml.Linq.XDocument)a).Root; }
        /// <summary>
        /// A string of the form "{namespace}local" is parsed into a namespace and a local name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ToXName(object a) { return (System.Xml.Linq.XName)(string)a; }
        /// <summary>
        /// Returns null when the element has no attribute named b.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object XElementAttribute(object a, object b) { return ((System.Xml.Linq.XElement)a).Attribute((System.Xml.Linq.XName)b); }
        /// <summary>
        /// The explicit string conversion yields null for a null attribute, so a missing attribute
        /// from XElementAttribute passes through without a separate check.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object eBCgQr6Hmfr7d3lU0pQ(object a) { return (string)(System.Xml.Linq.XAttribute)a; }
        /// <summary>
        /// Returns -1 when b is not found and 0 when b is empty, comparing by rule d.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int StringIndexOf(object a, object b, System.StringComparison d) { return ((string)a).IndexOf((string)b, d); }
        /// <summary>
        /// An instance call, so a null a throws NullReferenceException, while a null b simply gives
        /// false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool SjWGjg6IVDyrLHFrYGT(object a, object b, System.StringComparison d) { return ((string)a).Equals((string)b, d); }
        /// <summary>
        /// Remove throws InvalidOperationException when the node has no parent.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void XNodeRemove(object a) { ((System.Xml.Linq.XNode)a).Remove(); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void CallSaveXmlEntry(object a, object b, object d) { SaveXmlEntry(a, b, d); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ToXNamespace(object a) { return (System.Xml.Linq.XNamespace)(string)a; }
        /// <summary>
        /// Joins namespace a with local name b into a qualified XName.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object a0uFsa6CjXkvyMxF281(object a, object b) { return (System.Xml.Linq.XNamespace)a + (string)b; }
        /// <summary>
        /// Like XNodeRemove, this throws InvalidOperationException if the attribute has no parent
        /// element.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void XAttributeRemove(object a) { ((System.Xml.Linq.XAttribute)a).Remove(); }
        /// <summary>
        /// HasElements counts only child elements, not text. Together with HasAttributes it shows
        /// whether an element carries neither children nor attributes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetHasElements(object a) { return ((System.Xml.Linq.XElement)a).HasElements; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetHasAttributes(object a) { return ((System.Xml.Linq.XElement)a).HasAttributes; }
        /// <summary>
        /// In Update mode, each entry allows one open stream at a time, so the stream must be
        /// disposed before the entry is opened again.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ZipArchiveEntryOpen(object a) { return ((System.IO.Compression.ZipArchiveEntry)a).Open(); }
        /// <summary>
        /// This UTF8 instance has a byte-order mark as its preamble, so a StreamWriter built with
        /// it writes one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetEncodingUTF8() { return System.Text.Encoding.UTF8; }
        /// <summary>
        /// Options such as PreserveWhitespace keep whitespace nodes, so saving the document again
        /// changes less of its layout.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object XDocumentLoad(object a, System.Xml.Linq.LoadOptions b) { return System.Xml.Linq.XDocument.Load((System.IO.TextReader)a, b); }
        /// <summary>
        /// Deletes the entry exactly as ZipArchiveEntryDelete does, and likewise needs Update mode.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void Nk2xWr6ySIoRxYcxvvn(object a) { ((System.IO.Compression.ZipArchiveEntry)a).Delete(); }
        /// <summary>
        /// CreateEntry does not replace an entry with the same name; the archive would then hold
        /// both, so the old entry has to be deleted first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ZipArchiveCreateEntry(object a, object b) { return ((System.IO.Compression.ZipArchive)a).CreateEntry((string)b); }
    }
}
