/*
 * Static helpers for the FlowResult form. Each one makes a single call on a WinForms control, file
 * dialog or message box, on a string or file path, on an NPOI workbook, sheet, row, cell, style or
 * font, or on a stream or XML document. Most take and return object and cast inside, so a wrong
 * argument type fails as an InvalidCastException inside the helper rather than at compile time.
 * Every helper is static and marked NoInlining, so the JIT keeps each one as its own call. None of
 * them keeps state. The caller holds the dialog, workbook, style and stream objects and passes
 * them from one helper to the next, for example creating a style and a font, joining them, and
 * then putting the style on a cell.
 */
namespace FReport
{
    public partial class FlowResult : System.Windows.Forms.Form
    {
        /// <summary>
        /// Calls ModuleInit.ModuleInitializer.Initialize with no arguments; any exception it throws
        /// reaches the caller unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void InitializeRuntime() { ModuleInit.ModuleInitializer.Initialize(); }
        /// <summary>
        /// A non-Control first argument throws InvalidCastException; a null second argument passes
        /// through as a null string, which Control.Text stores as an empty string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void SetControlText(object a, object b) { ((System.Windows.Forms.Control)a).Text = (string)b; }
        /// <summary>
        /// Explicit float-to-decimal conversion rounds to about seven significant digits, so 0.1f
        /// becomes 0.1m rather than the float's exact binary value; NaN, infinity or values beyond
        /// decimal's range throw OverflowException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static decimal ToDecimal(float a) { return (decimal)a; }
        /// <summary>
        /// NumericUpDown rejects a Value outside its Minimum..Maximum range with
        /// ArgumentOutOfRangeException, so the range has to be set before this call; ToDecimal
        /// feeds it from a float.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void SetNumericValue(object a, decimal b) { ((System.Windows.Forms.NumericUpDown)a).Value = b; }
        /// <summary>
        /// Returns the SLHydroFlow resource as object; SetFormIcon casts its argument to
        /// System.Drawing.Icon, so the two work together only if that resource is an Icon.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetFlowIcon() { return ResourceLibrary.Properties.Resource.SLHydroFlow; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void SetFormIcon(object a, object b) { ((System.Windows.Forms.Form)a).Icon = (System.Drawing.Icon)b; }
        /// <summary>
        /// ReturnTrue and ReturnFalse yield constants, so a branch on either one always takes the
        /// same path.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static bool ReturnTrue() { return true; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static bool ReturnFalse() { return false; }
        /// <summary>
        /// GetManagerLines and GetManagerCurrentLine return whatever the FSurveyLineManager
        /// properties return, null included, with no check.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetManagerLines(object a) { return ((FSurveyLib.FSurveyLineManager)a).Lines; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetManagerCurrentLine(object a) { return ((FSurveyLib.FSurveyLineManager)a).CurrentLine; }
        /// <summary>
        /// The two count helpers cast to concrete List types with FSurveyLine and iFlowInfo
        /// elements, so any other collection type throws InvalidCastException; a null list throws
        /// NullReferenceException, and an empty one yields 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static int GetSurveyLineCount(object a) { return ((System.Collections.Generic.List<FCollector.DataStruct.FSurveyLine>)a).Count; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static int GetFlowInfoCount(object a) { return ((System.Collections.Generic.List<FCollector.DataStruct.iFlowInfo>)a).Count; }
        /// <summary>
        /// The float overload of Math.Abs never throws: -2.5f gives 2.5f, NaN stays NaN, and -0f
        /// gives 0f.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static float AbsFloat(float a) { return System.Math.Abs(a); }
        /// <summary>
        /// Reads the static IFlowSys.CurrentProjectPath on every call, so the result follows
        /// whichever project is current at that moment.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetCurrentProjectPath() { return FCollector.DataStruct.IFlowSys.CurrentProjectPath; }
        /// <summary>
        /// Both sides are cast to string before ==, which makes this an ordinal value comparison,
        /// not reference equality: two nulls compare equal, null against "" does not, and case
        /// matters, so "A" differs from "a".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static bool StringEquals(object a, object b) { return (string)a == (string)b; }
        /// <summary>
        /// The text getters read strings from the generated FReport or FCollector Resources
        /// classes, which look them up through the resource manager for the current UI culture.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetNoDataText() { return FReport.Properties.Resources.strNoData; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetTipsText() { return FReport.Properties.Resources.strTips; }
        /// <summary>
        /// Shows a modal box with text a and caption b and returns the button that closed it, for
        /// example Yes or No for MessageBoxButtons.YesNo.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static System.Windows.Forms.DialogResult ShowMessageWithButtons(object a, object b, System.Windows.Forms.MessageBoxButtons c) { return System.Windows.Forms.MessageBox.Show((string)a, (string)b, c); }
        /// <summary>
        /// DirectoryInfo.Parent is null for a drive root, and GetFileSystemName on that null throws
        /// NullReferenceException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetParentDirectory(object a) { return ((System.IO.DirectoryInfo)a).Parent; }
        /// <summary>
        /// Name is only the last path segment: for a folder path ending in proj it is proj, and for
        /// a file it includes the extension, as in report.xlsx.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetFileSystemName(object a) { return ((System.IO.FileSystemInfo)a).Name; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetSaveFileText() { return FReport.Properties.Resources.strSaveFile; }
        /// <summary>
        /// The SetDialog helpers all configure one FileDialog, and they must run before
        /// ShowCommonDialog for that showing to use them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void SetDialogTitle(object a, object b) { ((System.Windows.Forms.FileDialog)a).Title = (string)b; }
        /// <summary>
        /// Fetches text by integer key from StringTable.Reader; what each key maps to is defined by
        /// that reader, not here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static string GetString(int a) { return StringTable.Reader.GetString(a); }
        /// <summary>
        /// Filter must be description|pattern pairs joined by |, as in "Excel|*.xlsx|All|*.*"; an
        /// odd number of parts makes FileDialog throw ArgumentException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void SetDialogFilter(object a, object b) { ((System.Windows.Forms.FileDialog)a).Filter = (string)b; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void SetDialogInitialDirectory(object a, object b) { ((System.Windows.Forms.FileDialog)a).InitialDirectory = (string)b; }
        /// <summary>
        /// With RestoreDirectory set to true, the dialog puts the process's current directory back
        /// after it closes, so later relative paths are not resolved against the folder the user
        /// browsed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void SetDialogRestoreDirectory(object a, bool b) { ((System.Windows.Forms.FileDialog)a).RestoreDirectory = b; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void SetDialogFileName(object a, object b) { ((System.Windows.Forms.FileDialog)a).FileName = (string)b; }
        /// <summary>
        /// Blocks until the dialog closes; only DialogResult.OK means FileName holds a newly chosen
        /// path, while Cancel leaves the earlier FileName in place.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static System.Windows.Forms.DialogResult ShowCommonDialog(object a) { return ((System.Windows.Forms.CommonDialog)a).ShowDialog(); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetDialogFileName(object a) { return ((System.Windows.Forms.FileDialog)a).FileName; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static bool IsFileLocked(object a) { return ResourceLibrary.Common.FileOperateHelper.IsFileLocked((string)a); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetFileInUseText() { return FCollector.Properties.Resources.strMsg_FileInUse; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetTipText() { return FReport.Properties.Resources.strTip; }
        /// <summary>
        /// Same as ShowMessageWithButtons, with a MessageBoxIcon added to the box.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static System.Windows.Forms.DialogResult ShowMessageWithIcon(object a, object b, System.Windows.Forms.MessageBoxButtons c, System.Windows.Forms.MessageBoxIcon d) { return System.Windows.Forms.MessageBox.Show((string)a, (string)b, c, d); }
        /// <summary>
        /// ToLower uses the current culture, so under a Turkish culture "I" becomes a dotless i and
        /// extension checks can differ; ToUpperText follows the same rule.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object ToLowerText(object a) { return ((string)a).ToLower(); }
        /// <summary>
        /// EndsWith(string) is case-sensitive and culture-sensitive, so "a.XLSX" does not end with
        /// ".xlsx" unless it is lowered first; a null b throws ArgumentNullException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static bool EndsWithText(object a, object b) { return ((string)a).EndsWith((string)b); }
        /// <summary>
        /// GetExtension keeps the dot and the case: "out.Xlsx" gives ".Xlsx", a name with no dot
        /// gives "", and null gives null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetFileExtension(object a) { return System.IO.Path.GetExtension((string)a); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetExportErrorText() { return FReport.Properties.Resources.strExportError; }
        /// <summary>
        /// The one-argument Show gives an OK button and an empty caption.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static System.Windows.Forms.DialogResult ShowMessage(object a) { return System.Windows.Forms.MessageBox.Show((string)a); }
        /// <summary>
        /// FilterIndex is 1-based: with filter "Excel|*.xlsx|CSV|*.csv", picking CSV yields 2.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static int GetDialogFilterIndex(object a) { return ((System.Windows.Forms.FileDialog)a).FilterIndex; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetExportSuccessText() { return FReport.Properties.Resources.strExportSuccess; }
        /// <summary>
        /// File.Exists returns false instead of throwing for null, an empty path, a directory, or a
        /// path the process cannot access.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static bool FileExists(object a) { return System.IO.File.Exists((string)a); }
        /// <summary>
        /// Process.Start on a file path opens it with its associated program; it may return null
        /// when no new process is started, and it throws Win32Exception when no program is
        /// associated.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object StartProcess(object a) { return System.Diagnostics.Process.Start((string)a); }
        /// <summary>
        /// Close on a form shown modally hides it and ends ShowDialog; on a modeless form it also
        /// disposes the form.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void CloseForm(object a) { ((System.Windows.Forms.Form)a).Close(); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetExceptionMessage(object a) { return ((System.Exception)a).Message; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetCheckPathText() { return FReport.Properties.Resources.strPleaseCheckPath; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object ToUpperText(object a) { return ((string)a).ToUpper(); }
        /// <summary>
        /// StartupPath is the folder of the executable without a trailing separator, so text joined
        /// onto it with ConcatText has to begin with a separator.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetStartupPath() { return System.Windows.Forms.Application.StartupPath; }
        /// <summary>
        /// string.Concat treats null as empty, so ConcatText(null, "x") gives "x".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object ConcatText(object a, object b) { return string.Concat((string)a, (string)b); }
        /// <summary>
        /// GetWorkbookSheet, CreateWorkbookCellStyle and CreateWorkbookFont accept any IWorkbook.
        /// The Xssf variants cast to XSSFWorkbook, so an HSSF workbook passed to them throws
        /// InvalidCastException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetWorkbookSheet(object a, object b) { return ((NPOI.SS.UserModel.IWorkbook)a).GetSheet((string)b); }
        /// <summary>
        /// A created style or font belongs to its workbook and has no effect until SetCellStyleFont
        /// joins the font to the style and SetCellStyle puts the style on a cell.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object CreateWorkbookCellStyle(object a) { return ((NPOI.SS.UserModel.IWorkbook)a).CreateCellStyle(); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object CreateWorkbookFont(object a) { return ((NPOI.SS.UserModel.IWorkbook)a).CreateFont(); }
        /// <summary>
        /// FontHeightInPoints is given in points, so 12 means 12 pt.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void SetFontHeight(object a, double b) { ((NPOI.SS.UserModel.IFont)a).FontHeightInPoints = b; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void SetCellStyleFont(object a, object b) { ((NPOI.SS.UserModel.ICellStyle)a).SetFont((NPOI.SS.UserModel.IFont)b); }
        /// <summary>
        /// GetRow and GetCell return null for a row or cell that was never created, so results need
        /// a null check, or CreateSheetRow and CreateRowCell must be used instead.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetSheetRow(object a, int b) { return ((NPOI.SS.UserModel.ISheet)a).GetRow(b); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetRowCell(object a, int b) { return ((NPOI.SS.UserModel.IRow)a).GetCell(b); }
        /// <summary>
        /// The cell refers to the style rather than copying it, so changing that style object later
        /// changes every cell that uses it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void SetCellStyle(object a, object b) { ((NPOI.SS.UserModel.ICell)a).CellStyle = (NPOI.SS.UserModel.ICellStyle)b; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetXssfSheet(object a, object b) { return ((NPOI.XSSF.UserModel.XSSFWorkbook)a).GetSheet((string)b); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object CreateXssfCellStyle(object a) { return ((NPOI.XSSF.UserModel.XSSFWorkbook)a).CreateCellStyle(); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object CreateXssfFont(object a) { return ((NPOI.XSSF.UserModel.XSSFWorkbook)a).CreateFont(); }
        /// <summary>
        /// CellType tells which getter is valid: in NPOI, reading StringCellValue from a Numeric
        /// cell, or NumericCellValue from a String cell, throws, so check the type before reading.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static NPOI.SS.UserModel.CellType GetCellType(object a) { return ((NPOI.SS.UserModel.ICell)a).CellType; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetCellString(object a) { return ((NPOI.SS.UserModel.ICell)a).StringCellValue; }
        /// <summary>
        /// SetCellString, SetCellNumber, SetCellBoolean and SetCellRichText return the same cell
        /// they were given, not a new object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object SetCellString(object a, object b) { ((NPOI.SS.UserModel.ICell)a).SetCellValue((string)b); return a; }
        /// <summary>
        /// NumericCellValue is a double, and Excel dates are stored as numbers, so a date cell
        /// reads as its serial day count.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static double GetCellNumber(object a) { return ((NPOI.SS.UserModel.ICell)a).NumericCellValue; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object SetCellNumber(object a, double b) { ((NPOI.SS.UserModel.ICell)a).SetCellValue(b); return a; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static bool GetCellBoolean(object a) { return ((NPOI.SS.UserModel.ICell)a).BooleanCellValue; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object SetCellBoolean(object a, bool b) { ((NPOI.SS.UserModel.ICell)a).SetCellValue(b); return a; }
        /// <summary>
        /// LastCellNum is one past the last cell index, or -1 for a row with no cells: a row with
        /// cells 0 to 4 gives 5, so a loop runs while i &lt; LastCellNum.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static short GetLastCellNum(object a) { return ((NPOI.SS.UserModel.IRow)a).LastCellNum; }
        /// <summary>
        /// LastRowNum is the 0-based index of the last row, inclusive: rows 0 to 9 give 9, so a
        /// loop runs while i &lt;= LastRowNum.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static int GetLastRowNum(object a) { return ((NPOI.SS.UserModel.ISheet)a).LastRowNum; }
        /// <summary>
        /// WriteXssfWorkbook and WriteWorkbook pass c straight through as the second argument of
        /// the workbook's Write, and the caller still owns the stream and releases it, for example
        /// through DisposeObject.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void WriteXssfWorkbook(object a, object b, bool c) { ((NPOI.XSSF.UserModel.XSSFWorkbook)a).Write((System.IO.Stream)b, c); }
        /// <summary>
        /// The cast to IDisposable means a null or non-disposable argument throws instead of being
        /// skipped.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void DisposeObject(object a) { ((System.IDisposable)a).Dispose(); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void WriteWorkbook(object a, object b, bool c) { ((NPOI.SS.UserModel.IWorkbook)a).Write((System.IO.Stream)b, c); }
        /// <summary>
        /// In NPOI, CreateRow and CreateCell replace any row or cell already at that index and drop
        /// its contents, so existing data is read with GetSheetRow or GetRowCell first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object CreateSheetRow(object a, int b) { return ((NPOI.SS.UserModel.ISheet)a).CreateRow(b); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object CreateRowCell(object a, int b) { return ((NPOI.SS.UserModel.IRow)a).CreateCell(b); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void SetXssfFontHeight(object a, double b) { ((NPOI.XSSF.UserModel.XSSFFont)a).FontHeightInPoints = b; }
        /// <summary>
        /// The Xssf font and style setters mirror the IFont and ICellStyle setters further down but
        /// require XSSFFont and XSSFCellStyle objects, such as those made by CreateXssfFont and
        /// CreateXssfCellStyle.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void SetXssfFontName(object a, object b) { ((NPOI.XSSF.UserModel.XSSFFont)a).FontName = (string)b; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void SetXssfFontBold(object a, bool b) { ((NPOI.XSSF.UserModel.XSSFFont)a).IsBold = b; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetControlText(object a) { return ((System.Windows.Forms.Control)a).Text; }
        /// <summary>
        /// Length counts UTF-16 code units, not bytes, and a null string throws
        /// NullReferenceException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static int GetTextLength(object a) { return ((string)a).Length; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static int GetXssfRichTextLength(object a) { return ((NPOI.XSSF.UserModel.XSSFRichTextString)a).Length; }
        /// <summary>
        /// ApplyFont covers characters from b up to but not including c, so
        /// ApplyXssfRichTextFont(s, 0, GetXssfRichTextLength(s), font) formats the whole text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void ApplyXssfRichTextFont(object a, int b, int c, object d) { ((NPOI.XSSF.UserModel.XSSFRichTextString)a).ApplyFont(b, c, (NPOI.SS.UserModel.IFont)d); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void SetXssfFontUnderline(object a, NPOI.SS.UserModel.FontUnderlineType b) { ((NPOI.XSSF.UserModel.XSSFFont)a).Underline = b; }
        /// <summary>
        /// A rich text value carries its own fonts for character ranges, which the cell shows
        /// instead of its style's font for those ranges.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object SetCellRichText(object a, object b) { ((NPOI.SS.UserModel.ICell)a).SetCellValue((NPOI.SS.UserModel.IRichTextString)b); return a; }
        /// <summary>
        /// Wrap text, vertical alignment and the four borders are set on the style object, so every
        /// cell that shares the style changes together.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void SetXssfWrapText(object a, bool b) { ((NPOI.XSSF.UserModel.XSSFCellStyle)a).WrapText = b; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void SetXssfVerticalAlignment(object a, NPOI.SS.UserModel.VerticalAlignment b) { ((NPOI.XSSF.UserModel.XSSFCellStyle)a).VerticalAlignment = b; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void SetXssfBorderBottom(object a, NPOI.SS.UserModel.BorderStyle b) { ((NPOI.XSSF.UserModel.XSSFCellStyle)a).BorderBottom = b; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void SetXssfBorderLeft(object a, NPOI.SS.UserModel.BorderStyle b) { ((NPOI.XSSF.UserModel.XSSFCellStyle)a).BorderLeft = b; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void SetXssfBorderRight(object a, NPOI.SS.UserModel.BorderStyle b) { ((NPOI.XSSF.UserModel.XSSFCellStyle)a).BorderRight = b; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void SetXssfBorderTop(object a, NPOI.SS.UserModel.BorderStyle b) { ((NPOI.XSSF.UserModel.XSSFCellStyle)a).BorderTop = b; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void SetXssfCellStyleFont(object a, object b) { ((NPOI.XSSF.UserModel.XSSFCellStyle)a).SetFont((NPOI.SS.UserModel.IFont)b); }
        /// <summary>
        /// Writes to standard output, which a Windows Forms process started without a console does
        /// not show.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void WriteConsoleLine(object a) { System.Console.WriteLine((string)a); }
        /// <summary>
        /// IsNullOrEmpty is true for null and "" but false for "  ", because whitespace is not
        /// checked.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static bool IsNullOrEmptyText(object a) { return string.IsNullOrEmpty((string)a); }
        /// <summary>
        /// The IFont setters accept fonts from either workbook kind, unlike the Xssf variants.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void SetFontName(object a, object b) { ((NPOI.SS.UserModel.IFont)a).FontName = (string)b; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void SetFontBold(object a, bool b) { ((NPOI.SS.UserModel.IFont)a).IsBold = b; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void SetFontUnderline(object a, NPOI.SS.UserModel.FontUnderlineType b) { ((NPOI.SS.UserModel.IFont)a).Underline = b; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static int GetRichTextLength(object a) { return ((NPOI.SS.UserModel.IRichTextString)a).Length; }
        /// <summary>
        /// Same range rule as ApplyXssfRichTextFont, with c exclusive, but this one works on any
        /// IRichTextString.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void ApplyRichTextFont(object a, int b, int c, object d) { ((NPOI.SS.UserModel.IRichTextString)a).ApplyFont(b, c, (NPOI.SS.UserModel.IFont)d); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void SetWrapText(object a, bool b) { ((NPOI.SS.UserModel.ICellStyle)a).WrapText = b; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void SetVerticalAlignment(object a, NPOI.SS.UserModel.VerticalAlignment b) { ((NPOI.SS.UserModel.ICellStyle)a).VerticalAlignment = b; }
        /// <summary>
        /// The border setters take a BorderStyle such as Thin, and each side has to be set on its
        /// own.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void SetBorderBottom(object a, NPOI.SS.UserModel.BorderStyle b) { ((NPOI.SS.UserModel.ICellStyle)a).BorderBottom = b; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void SetBorderLeft(object a, NPOI.SS.UserModel.BorderStyle b) { ((NPOI.SS.UserModel.ICellStyle)a).BorderLeft = b; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void SetBorderRight(object a, NPOI.SS.UserModel.BorderStyle b) { ((NPOI.SS.UserModel.ICellStyle)a).BorderRight = b; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void SetBorderTop(object a, NPOI.SS.UserModel.BorderStyle b) { ((NPOI.SS.UserModel.ICellStyle)a).BorderTop = b; }
        /// <summary>
        /// GetBytes on Encoding.UTF8 gives bare bytes without the byte-order mark, and "é" becomes
        /// 2 bytes, so the count passed to WriteStream must be the byte array's length, not the
        /// string's.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetUtf8Encoding() { return System.Text.Encoding.UTF8; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetEncodedBytes(object a, object b) { return ((System.Text.Encoding)a).GetBytes((string)b); }
        /// <summary>
        /// Stream.Write(buffer, offset, count) throws ArgumentException when offset + count exceeds
        /// the array length.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void WriteStream(object a, object b, int c, int d) { ((System.IO.Stream)a).Write((byte[])b, c, d); }
        /// <summary>
        /// CreateXmlDeclaration needs version "1.0" and a standalone value of "yes", "no", null or
        /// empty, otherwise it throws ArgumentException. The node stays detached until
        /// AppendXmlChild adds it ahead of the root element.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object CreateXmlDeclaration(object a, object b, object c, object d) { return ((System.Xml.XmlDocument)a).CreateXmlDeclaration((string)b, (string)c, (string)d); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object AppendXmlChild(object a, object b) { return ((System.Xml.XmlNode)a).AppendChild((System.Xml.XmlNode)b); }
        /// <summary>
        /// CreateElement makes an element that belongs to the document but sits outside its tree.
        /// It appears in output only after AppendXmlChild, which returns the appended node so that
        /// children can be added under it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object CreateXmlElement(object a, object b) { return ((System.Xml.XmlDocument)a).CreateElement((string)b); }
    }
}
