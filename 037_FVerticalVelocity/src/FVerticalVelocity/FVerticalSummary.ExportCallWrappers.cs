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
        /// Every helper in this class takes its receiver as object and casts it on entry. A
        /// receiver of the wrong type fails with InvalidCastException, and a null one fails with
        /// NullReferenceException at the member access. NoInlining keeps each call as its own stack
        /// frame, so an exception from NPOI, Spire.XLS or System.IO names the helper that made the
        /// call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void Qjw5fnIPoOQe9KgUbcp(object a, bool b) { ((Spire.Xls.Core.Spreadsheet.XlsWorksheet)a).GridLinesVisible = b; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void WFUhywIx7CoktPMSp5h(object a, Spire.Xls.OrderType b) { ((Spire.Xls.Core.Spreadsheet.XlsPageSetupBase)a).Order = b; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object sKdlYKIZy0s2shjIwtj(object a) { return ((Spire.Xls.Worksheet)a).AllocatedRange; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object xWp3c0IMtra6Mcy64wk(object a) { return ((Spire.Xls.Workbook)a).Styles; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object xL7BXpIv0itF4FoM8Sl(object a, object b) { return ((Spire.Xls.Collections.StylesCollection)a).Add((string)b); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CL4JybIjQ7309csjaEw(object a) { return ((Spire.Xls.CellStyle)a).Font; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void fH04mXIDY8tTMFuVThy(object a, object b) { ((Spire.Xls.ExcelFont)a).FontName = (string)b; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void A8tYEaI5olbX81BRjxi(object a, double b) { ((Spire.Xls.ExcelFont)a).Size = b; }
        /// <summary>
        /// Assigning the style applies it to every cell in the range.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void Q9EkG3IAd2X7q6xTLSu(object a, object b) { ((Spire.Xls.CellRange)a).Style = (Spire.Xls.CellStyle)b; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CEkgRZI4UcIOQZGGTXo(object a) { return ((System.Windows.Forms.FileDialog)a).FileName; }
        /// <summary>
        /// The FileFormat argument, not the file extension, decides the format written.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void WpmHkcIViNKSvf7Hsl2(object a, object b, Spire.Xls.FileFormat d) { ((Spire.Xls.Workbook)a).SaveToFile((string)b, d); }
        /// <summary>
        /// Each time this accessor runs, the resource string is looked up in the current UI
        /// culture's resources.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object X0JL7hIfZaC8JqSucep() { return FVerticalVelocity.Properties.Resources.strFileTransferSucceed; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Windows.Forms.DialogResult qPHuW1IQnFYIPGGu6Mi(object a) { return System.Windows.Forms.MessageBox.Show((string)a); }
        /// <summary>
        /// This opens the path with its associated application. The result is null when no new
        /// process is started.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object t0jehcI2HyM7OSUtYK3(object a) { return System.Diagnostics.Process.Start((string)a); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object DLbRjCIRSn00nrgm3jb() { return FVerticalVelocity.Properties.Resources.strPleaseCheckPath; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object E7syj1I1ks9bhu9R0tO() { return FVerticalVelocity.Properties.Resources.strSaveExcel; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int HEHxKWIT0yidT73sxeX(object a) { return ((System.Collections.Generic.List<string>)a).Count; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object NejXxtI7mWxXyDgETHA() { return FVerticalVelocity.Properties.Resources.strExportError; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool Xg1XCHIXVXsGtcHTN5C(object a) { return ResourceLibrary.Common.FileOperateHelper.IsFileLocked((string)a); }
        /// <summary>
        /// This message comes from FCollector's resources, not from this assembly's.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object Okyk1HIFUi4pHXno49v() { return FCollector.Properties.Resources.strMsg_FileInUse; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object FqU2oNIwcCqgJuTQPuR() { return FVerticalVelocity.Properties.Resources.strTips; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Windows.Forms.DialogResult YwwRViIzhhPZMnVamPh(object a, object b, System.Windows.Forms.MessageBoxButtons d, System.Windows.Forms.MessageBoxIcon e) { return System.Windows.Forms.MessageBox.Show((string)a, (string)b, d, e); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object c02cM60pBKcp84rcIV4() { return FVerticalVelocity.Properties.Resources.strExportSuccess; }
        /// <summary>
        /// When the grid allows users to add rows, this count includes the blank new-row
        /// placeholder.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int DN56MW0khYqxMn6QQDH(object a) { return ((System.Windows.Forms.DataGridViewRowCollection)a).Count; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object V9jcWE08bSgSZfX7cyG() { return FVerticalVelocity.Properties.Resources.strVerticalInfo; }
        /// <summary>
        /// NPOI throws for a sheet name longer than 31 characters, one containing : \ / ? * [ ], or
        /// one that repeats an existing name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object Kgtati0GSTh6qys9yHa(object a, object b) { return ((NPOI.HSSF.UserModel.HSSFWorkbook)a).CreateSheet((string)b); }
        /// <summary>
        /// Row indexes are zero-based; an .xls sheet has rows 0 to 65535.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object FxTC3q0U5m7PTUAPNkk(object a, int b) { return ((NPOI.HSSF.UserModel.HSSFSheet)a).CreateRow(b); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object RVI93L03QOkaSdiw4yI(object a) { return ((System.Windows.Forms.BaseCollection)a).GetEnumerator(); }
        /// <summary>
        /// Current throws InvalidOperationException before the first MoveNext and after MoveNext
        /// has returned false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object jIvRIY0qu6wePs13Te0(object a) { return ((System.Collections.IEnumerator)a).Current; }
        /// <summary>
        /// Visible comes from DataGridViewBand, so the same helper serves both columns and rows.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool tV6de10rlAQja1FmnZQ(object a) { return ((System.Windows.Forms.DataGridViewBand)a).Visible; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object MeP76F0o7h9ndYydqDF(object a) { return ((System.Windows.Forms.DataGridViewColumn)a).Name; }
        /// <summary>
        /// Column indexes are zero-based; an .xls row has columns 0 to 255.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object OUlu8x0KTadj0vLrEXS(object a, int b, NPOI.SS.UserModel.CellType d) { return ((NPOI.HSSF.UserModel.HSSFRow)a).CreateCell(b, d); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object mXnOD90hGKQcApwql7m(object a) { return ((NPOI.HSSF.UserModel.HSSFSheet)a).Workbook; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object HnuGAR0Hi01MDURu4Bu(object a) { return ((NPOI.SS.UserModel.IWorkbook)a).CreateFont(); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void UF9fVC0tTWxCn9BWXmW(object a, object b) { ((NPOI.HSSF.UserModel.HSSFFont)a).FontName = (string)b; }
        /// <summary>
        /// HSSF stores font height in twentieths of a point, so 10.5 points is kept as 210.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void IkmNqT0IsRdTcoOngM6(object a, double b) { ((NPOI.HSSF.UserModel.HSSFFont)a).FontHeightInPoints = b; }
        /// <summary>
        /// The end index is exclusive: ApplyFont(0, 3, f) styles the first three characters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void pcNQOJ00tiSgSsi00k5(object a, int b, int d, object e) { ((NPOI.HSSF.UserModel.HSSFRichTextString)a).ApplyFont(b, d, (NPOI.SS.UserModel.IFont)e); }
        /// <summary>
        /// A rich text string keeps the per-character fonts applied with ApplyFont. The plain
        /// string overload uses only the cell style's font.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object tXVxgy06g6Y4nK6QhGO(object a, object b) { ((NPOI.HSSF.UserModel.HSSFCell)a).SetCellValue((NPOI.SS.UserModel.IRichTextString)b); return a; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CldwuY0iMS7ZXaETXEd(object a, object b) { ((NPOI.HSSF.UserModel.HSSFCell)a).SetCellValue((string)b); return a; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool JRFfCj0Cn3w2tkh4sGH(object a) { return ((System.Collections.IEnumerator)a).MoveNext(); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void sZuHnd0d34onAqXdKNu(object a) { ((System.IDisposable)a).Dispose(); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object VfRDwL0ctAnCT8yJl03(object a, int b) { return ((NPOI.HSSF.UserModel.HSSFRow)a).CreateCell(b); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object hPJoKi0S6msH0og7l5r(object a, NPOI.SS.UserModel.CellType b) { ((NPOI.HSSF.UserModel.HSSFCell)a).SetCellType(b); return a; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object dkjBMJ0eYv5Y1WrsAEJ(object a, double b) { ((NPOI.HSSF.UserModel.HSSFCell)a).SetCellValue(b); return a; }
        /// <summary>
        /// The flag is NPOI's leaveOpen, as in the .xlsx write.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void Fh1mH309J9qNfZUo7xN(object a, object b, bool d) { ((NPOI.HSSF.UserModel.HSSFWorkbook)a).Write((System.IO.Stream)b, d); }
        /// <summary>
        /// AutoSizeColumn measures the cells already written, so it has to run after the data rows
        /// are filled.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void QuJwH60mPRlycPNtcT6(object a, int b) { ((NPOI.SS.UserModel.ISheet)a).AutoSizeColumn(b); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double bDYpNs0yH5mYwBTEZtf(object a, int b) { return ((NPOI.SS.UserModel.ISheet)a).GetColumnWidth(b); }
        /// <summary>
        /// Widths are in 1/256 of a character width, so 20 characters is 5120. A width above 255
        /// characters (65280) makes NPOI throw.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void RgXRMR0uvgjbmg1bDBt(object a, int b, double d) { ((NPOI.SS.UserModel.ISheet)a).SetColumnWidth(b, d); }
        /// <summary>
        /// An .xls workbook holds at most about 4000 cell styles. Styles should therefore be
        /// created once and shared rather than created per cell.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object kWJ6NP0JvIsr9ktrDRk(object a) { return ((NPOI.HSSF.UserModel.HSSFWorkbook)a).CreateCellStyle(); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object LfhDEx0nYZjlmPnAte1(object a) { return ((NPOI.HSSF.UserModel.HSSFWorkbook)a).CreateFont(); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DPRPDI0LjZBx2F9dTOD(object a, object b) { ((NPOI.HSSF.UserModel.HSSFCellStyle)a).SetFont((NPOI.SS.UserModel.IFont)b); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void vipC6g0a1K6A15Fnktb(object a, object b) { ((NPOI.HSSF.UserModel.HSSFCell)a).CellStyle = (NPOI.SS.UserModel.ICellStyle)b; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object kVmN2N0OBNsAhyZPhUn() { return FVerticalVelocity.Properties.Resources.strSaveFile; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int MPC4PM0B1R4ScZ255oG(object a) { return ((System.Collections.Generic.List<int>)a).Count; }
        /// <summary>
        /// This returns null when the workbook has no sheet by that name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object df57S50sqnXaMywpVeG(object a, object b) { return ((NPOI.XSSF.UserModel.XSSFWorkbook)a).GetSheet((string)b); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object nIWTCS0EebxLMh1bAl8(object a) { return ((FCollector.DataStruct.iFlowInfo)a).OriADPData; }
        /// <summary>
        /// This returns null for a row that has never been created; such a row needs CreateRow
        /// before use.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object z2FDdB0Nfw4UEKxomU1(object a, int b) { return ((NPOI.SS.UserModel.ISheet)a).GetRow(b); }
        /// <summary>
        /// This returns null for a cell that has never been created in this row.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object c9fF560gZj6TRx7q911(object a, int b) { return ((NPOI.SS.UserModel.IRow)a).GetCell(b); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object PVxX0d0bGj428l9Z12A(object a, object b) { ((NPOI.SS.UserModel.ICell)a).SetCellValue((string)b); return a; }
        /// <summary>
        /// The result is negative when the second time is later. Subtraction ignores DateTime.Kind,
        /// so a local time and a UTC time differ by the offset.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.TimeSpan iyMoFq0W1IU0cHBPG3W(System.DateTime a, System.DateTime b) { return a - b; }
        /// <summary>
        /// A null or empty character array trims trailing white space rather than nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object qYmVSq0YJFhLmlUCtu4(object a, object b) { return ((string)a).TrimEnd((char[])b); }
        /// <summary>
        /// Null elements count as empty strings; a null array throws ArgumentNullException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object TqNIvp0lxSIlnrO9wPB(object a) { return string.Concat((string[])a); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object VwM8ET0PYpodXiYDPRw(object a) { return ((FCollector.DataStruct.ADPInfo)a).FixedLeader; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static FCollector.DataStruct.SystemModeStruct leLLbq0xPXjeOxs9wf3(object a) { return ((FCollector.DataStruct.ADPDS_Fix_FixLeader)a).SystemMode; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int yeCRed0Zl82hM7CFNhr(object a) { return ((FCollector.DataStruct.ADPDS_Fix_FixLeader)a).WaterMode; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int j4iZfQ0Mfa9M6q7b7YM(object a) { return ((FCollector.DataStruct.ADPDS_Fix_FixLeader)a).Frequency; }
        /// <summary>
        /// Any null part is joined as an empty string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object Mjg0ka0veWuE1HH2DyL(object a, object b, object d) { return string.Concat((string)a, (string)b, (string)d); }
        /// <summary>
        /// LastRowNum is zero-based: a sheet whose last row sits at index 9 returns 9. A shift that
        /// should reach the bottom of the sheet uses this value as its end row.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int dJl8hk0jdO31QHsRlZ2(object a) { return ((NPOI.SS.UserModel.ISheet)a).LastRowNum; }
        /// <summary>
        /// The arguments are first row, last row, shift count, copy row height and reset original
        /// row height. A positive count moves rows down. For example, shifting rows 3 to LastRowNum
        /// by 2 leaves rows 3 and 4 empty, and they have to be created again before cells are
        /// written there.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void yVpkuq0DbKttqhGpyTP(object a, int b, int d, int e, bool g, bool i) { ((NPOI.SS.UserModel.ISheet)a).ShiftRows(b, d, e, g, i); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object T5uZye05LBXamj9QBjM(object a, int b) { return ((NPOI.SS.UserModel.ISheet)a).CreateRow(b); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void WfgAx60AG7s6XHGUa8Q(object a, float b) { ((NPOI.SS.UserModel.IRow)a).HeightInPoints = b; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object PLfyLS04cYtHer01pE2(object a, int b) { return ((NPOI.SS.UserModel.IRow)a).CreateCell(b); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object P6wjaH0VYMrOBulqODa() { return FVerticalVelocity.Properties.Resources.strLeft1; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GryCAB0f0SrsuBs9QdH() { return FVerticalVelocity.Properties.Resources.strWaterSide; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object tLMpKJ0Q3RrNvwrmujk() { return FVerticalVelocity.Properties.Resources.strRight1; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object aMvDKd024MgovKLl08G(object a, double b) { ((NPOI.SS.UserModel.ICell)a).SetCellValue(b); return a; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void HJSiue0R8MHtMZ3cjJr(object a, object b) { SaveXlsxWorkbookWithCompatFix(a, b); }
        /// <summary>
        /// This returns false rather than throwing when the path is null, malformed or not
        /// accessible, so false does not by itself mean the file is absent.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool pXpLrs01gQLCYwN8evM(object a) { return System.IO.File.Exists((string)a); }
        /// <summary>
        /// The flag is NPOI's leaveOpen. When it is false, Write closes the target stream once the
        /// workbook is written.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void gIYQ5R0TvUPnQEhrEIw(object a, object b, bool d) { ((NPOI.XSSF.UserModel.XSSFWorkbook)a).Write((System.IO.Stream)b, d); }
        /// <summary>
        /// ToArray copies the whole buffer regardless of Position. It still works after the
        /// MemoryStream has been closed, so the workbook bytes survive a Write that closes the
        /// stream.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object Dlin1O07SDLpNuh9F08(object a) { return ((System.IO.MemoryStream)a).ToArray(); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object PIghiJ0XEkAjqCYYJuR(object a) { return CleanXlsxForOfficeExcel(a); }
        /// <summary>
        /// This creates the file, or overwrites an existing one completely.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void es7eDp0FQqLv1qyDia1(object a, object b) { System.IO.File.WriteAllBytes((string)a, (byte[])b); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DfiXx20wZnShemQ32aj(object a, object b, int d, int e) { ((System.IO.Stream)a).Write((byte[])b, d, e); }
        /// <summary>
        /// After bytes are written into a stream, Position sits at the end. It has to go back to 0
        /// before the same stream is read or opened as a zip archive, or the reader sees no data.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void aqjqNi0z5DNSZBNZ8YZ(object a, long b) { ((System.IO.Stream)a).Position = b; }
        /// <summary>
        /// Delete works only on an archive opened in Update mode and throws NotSupportedException
        /// otherwise. Deleting while enumerating the archive's Entries throws
        /// InvalidOperationException, so entries to drop have to be collected into a separate list
        /// first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void wGHrEs6pncenWGOM6kH(object a) { ((System.IO.Compression.ZipArchiveEntry)a).Delete(); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void PiF6Vb6kLAGdrWxNbIY(object a) { RemovePrinterSettingsContentTypes(a); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object F5DDek68TB7DAvB5S3I(object a) { return ((System.IO.Compression.ZipArchiveEntry)a).FullName; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void OIHT2G6GMEQjdickJOa(object a, object b) { RemovePrinterSettingsRelationships(a, b); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void Y9Ewr76UTLSw2fvdm8n(object a, object b) { RemovePageSetupRelationshipId(a, b); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void XVAT6I63Max57oNntNs(object a, object b) { RemoveEmptyCustomDashLists(a, b); }
        /// <summary>
        /// This returns null when the archive has no entry with that exact full name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object jUihla6qU6G4VtyTH8h(object a, object b) { return ((System.IO.Compression.ZipArchive)a).GetEntry((string)b); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object E3OSY16r5Antl1p1rqA(object a) { return LoadXmlEntry(a); }
        /// <summary>
        /// Root is null only for a document with no root element.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object xcZRVD6oljXdTRu8lnJ(object a) { return ((System.Xml.Linq.XDocument)a).Root; }
        /// <summary>
        /// A string of the form "{namespace}local" becomes a namespaced name. A plain string gets
        /// no namespace, so it will not match a namespaced attribute.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object JXsqFj6KAqDmJFPEe1M(object a) { return (System.Xml.Linq.XName)(string)a; }
        /// <summary>
        /// This returns null when the element has no attribute with that name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object bVUluE6hGjw6gceRgBS(object a, object b) { return ((System.Xml.Linq.XElement)a).Attribute((System.Xml.Linq.XName)b); }
        /// <summary>
        /// The explicit string cast turns a null attribute into null instead of throwing, so a
        /// missing attribute reads as null here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object eBCgQr6Hmfr7d3lU0pQ(object a) { return (string)(System.Xml.Linq.XAttribute)a; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int BOXxE56tpMIo4oSKLAQ(object a, object b, System.StringComparison d) { return ((string)a).IndexOf((string)b, d); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool SjWGjg6IVDyrLHFrYGT(object a, object b, System.StringComparison d) { return ((string)a).Equals((string)b, d); }
        /// <summary>
        /// XNode.Remove throws InvalidOperationException when the node has no parent. Removing
        /// nodes while a lazy Elements() or Descendants() query is still being enumerated can skip
        /// nodes, so the matches need to be materialized before removal.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void bnPn4p608jt6WZB1WqF(object a) { ((System.Xml.Linq.XNode)a).Remove(); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void HWXDk666GMtLwxlABfS(object a, object b, object d) { SaveXmlEntry(a, b, d); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object lTbYI86ieax8ZQKP2Pl(object a) { return (System.Xml.Linq.XNamespace)(string)a; }
        /// <summary>
        /// Joining a namespace and a local name gives the same XName as the braced
        /// "{namespace}local" form.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object a0uFsa6CjXkvyMxF281(object a, object b) { return (System.Xml.Linq.XNamespace)a + (string)b; }
        /// <summary>
        /// This throws InvalidOperationException when the attribute has no parent element.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void EJc3oi6dUp57egUeB9d(object a) { ((System.Xml.Linq.XAttribute)a).Remove(); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool qFDfM56cLhPLwqHI3tI(object a) { return ((System.Xml.Linq.XElement)a).HasElements; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool nYRZ2o6SLsY1d7hPC6P(object a) { return ((System.Xml.Linq.XElement)a).HasAttributes; }
        /// <summary>
        /// In Update mode an entry allows one open stream at a time. The returned stream has to be
        /// disposed before the entry is opened again or deleted.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object dQ1hqy6eFsyi9ujEOBf(object a) { return ((System.IO.Compression.ZipArchiveEntry)a).Open(); }
        /// <summary>
        /// When handed to a StreamWriter, Encoding.UTF8 writes a byte-order mark, so text written
        /// with it starts with one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object yal3rn69Fve7LtYChqm() { return System.Text.Encoding.UTF8; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object YXNb9U6m44rqL2pDKKb(object a, System.Xml.Linq.LoadOptions b) { return System.Xml.Linq.XDocument.Load((System.IO.TextReader)a, b); }
        /// <summary>
        /// The same rules apply as for the other entry delete: Update mode only, and never during
        /// enumeration of Entries.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void Nk2xWr6ySIoRxYcxvvn(object a) { ((System.IO.Compression.ZipArchiveEntry)a).Delete(); }
        /// <summary>
        /// CreateEntry never replaces an entry with the same name; it adds a duplicate. An entry
        /// being rewritten has to be deleted first, or the archive ends up holding two parts under
        /// one path.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object bO6sbA6utR1TkaVUpDE(object a, object b) { return ((System.IO.Compression.ZipArchive)a).CreateEntry((string)b); }
    }
}
