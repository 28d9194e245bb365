/*
 * Gives the rest of CalibrationForm static one-step wrappers. Each takes loosely typed object
 * arguments, casts them to a concrete WinForms, ADO.NET, charting or NPOI type, and makes one
 * member call, property read or property write. Callers keep grids, rows, dialogs, workbooks,
 * sheets and cells as object and route each operation through the matching helper. A wrong
 * argument type therefore shows up here as an InvalidCastException. The helpers keep no state, so
 * any required order, such as creating a workbook style before setting its borders and assigning
 * it to a cell, comes from the calling code.
 */
using FCollector;
using FCollector.Functions;
using iHCollector;
using NPOI.HSSF.UserModel;
using NPOI.SS.Util;
using NPOI.SS.UserModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

#nullable disable
namespace solviRio.SystemSet;

public partial class CalibrationForm : Form
{
	/// <summary>
	/// The argument must really be a List&lt;DataGridViewRow&gt;; any other list type fails the
	/// cast instead of being cleared.
	/// </summary>
	internal static void ClearRowList(object rows)
	{
		((List<DataGridViewRow>)rows).Clear();
	}

	internal static void SortGrid(object grid, object column, ListSortDirection direction)
	{
		((DataGridView)grid).Sort((DataGridViewColumn)column, direction);
	}

	/// <summary>
	/// Resource strings are looked up through the generated Resources class, so the text follows
	/// the current UI culture unless Resources.Culture is set.
	/// </summary>
	internal static object GetStrOK()
	{
		return Properties.Resources.strOK;
	}

	internal static void SetControlText(object control, object text)
	{
		((Control)control).Text = (string)text;
	}

	internal static object GetStrNO()
	{
		return Properties.Resources.strNO;
	}

	internal static object GetStrExemption()
	{
		return Properties.Resources.strExemption;
	}

	/// <summary>
	/// decimal.Parse uses the current culture, so "1,5" and "1.5" may parse differently or fail
	/// with FormatException depending on regional settings.
	/// </summary>
	internal static decimal ParseDecimal(object text)
	{
		return decimal.Parse((string)text);
	}

	internal static decimal AbsDecimal(decimal value)
	{
		return Math.Abs(value);
	}

	/// <summary>
	/// The cast rounds to the nearest float, keeping roughly seven significant digits, so
	/// 123456.789m comes back as about 123456.8f.
	/// </summary>
	internal static float DecimalToFloat(decimal value)
	{
		return (float)value;
	}

	internal static bool IsValidFloat(float value)
	{
		return FMath.IsValid(value);
	}

	/// <summary>
	/// Decimal equality compares value and ignores scale, so 1.0m and 1.00m are equal.
	/// </summary>
	internal static bool DecimalEquals(decimal left, decimal right)
	{
		return left == right;
	}

	/// <summary>
	/// string.Contains(string) is an ordinal, case-sensitive match.
	/// </summary>
	internal static bool StringContains(object text, object part)
	{
		return ((string)text).Contains((string)part);
	}

	/// <summary>
	/// Replaces every occurrence, matching ordinally.
	/// </summary>
	internal static object StringReplace(object text, object oldValue, object newValue)
	{
		return ((string)text).Replace((string)oldValue, (string)newValue);
	}

	internal static int StringLength(object text)
	{
		return ((string)text).Length;
	}

	/// <summary>
	/// Math.Round on decimal uses round-half-to-even by default: 2.345m to 2 decimals gives 2.34,
	/// while 2.355m gives 2.36.
	/// </summary>
	internal static decimal RoundDecimal(decimal value, int decimals)
	{
		return Math.Round(value, decimals);
	}

	/// <summary>
	/// Like ParseDecimal, this parses with the current culture and throws FormatException on text
	/// that is not a number.
	/// </summary>
	internal static double ParseDouble(object text)
	{
		return double.Parse((string)text);
	}

	internal static double AbsDouble(double value)
	{
		return Math.Abs(value);
	}

	/// <summary>
	/// Math.Log10 returns negative infinity for 0 and NaN for negative input rather than throwing.
	/// </summary>
	internal static double Log10(double value)
	{
		return Math.Log10(value);
	}

	internal static double Pow(double value, double power)
	{
		return Math.Pow(value, power);
	}

	/// <summary>
	/// Rounds half to even on the binary value, so 2.675 rounds to 2.67 because its stored double
	/// is slightly below 2.675.
	/// </summary>
	internal static double RoundDouble(double value, int digits)
	{
		return Math.Round(value, digits);
	}

	/// <summary>
	/// Returns -1 when part does not occur; the string overload compares with the current culture.
	/// </summary>
	internal static int StringLastIndexOf(object text, object part)
	{
		return ((string)text).LastIndexOf((string)part);
	}

	/// <summary>
	/// Negative input yields NaN, not an exception.
	/// </summary>
	internal static double Sqrt(double value)
	{
		return Math.Sqrt(value);
	}

	internal static int VelocityCount(object list)
	{
		return ((List<Velocity>)list).Count;
	}

	internal static object GetControlName(object control)
	{
		return ((Control)control).Name;
	}

	internal static void SetRadioChecked(object radio, bool value)
	{
		((RadioButton)radio).Checked = value;
	}

	/// <summary>
	/// Activator.CreateInstance needs a public parameterless constructor and throws
	/// MissingMethodException otherwise.
	/// </summary>
	internal static object CreateInstance(Type type)
	{
		return Activator.CreateInstance(type);
	}

	/// <summary>
	/// Compares Type objects exactly, so a derived type does not match its base type.
	/// </summary>
	internal static bool TypeEquals(Type left, Type right)
	{
		return left == right;
	}

	/// <summary>
	/// A formula cell reports Formula here, not the type of its cached result.
	/// </summary>
	internal static CellType GetCellType(object cell)
	{
		return ((ICell)cell).CellType;
	}

	/// <summary>
	/// NPOI throws for a text cell, so checking GetCellType decides between this and
	/// GetStringCellValue.
	/// </summary>
	internal static double GetNumericCellValue(object cell)
	{
		return ((ICell)cell).NumericCellValue;
	}

	internal static object GetStringCellValue(object cell)
	{
		return ((ICell)cell).StringCellValue;
	}

	internal static object GetStrClickCal()
	{
		return Properties.Resources.strClickCal;
	}

	/// <summary>
	/// ShowDialog blocks until the form closes and returns the result the form set.
	/// </summary>
	internal static DialogResult ShowFormDialog(object form)
	{
		return ((Form)form).ShowDialog();
	}

	internal static DialogResult GetFormDialogResult(object form)
	{
		return ((Form)form).DialogResult;
	}

	/// <summary>
	/// DefaultExt is given without the leading dot and is appended only when the user types a name
	/// with no extension.
	/// </summary>
	internal static void SetDefaultExt(object dialog, object extension)
	{
		((FileDialog)dialog).DefaultExt = (string)extension;
	}

	internal static void SetOverwritePrompt(object dialog, bool value)
	{
		((SaveFileDialog)dialog).OverwritePrompt = value;
	}

	/// <summary>
	/// A style belongs to the workbook that created it and can only be assigned to cells of that
	/// workbook; each call adds another style to the file.
	/// </summary>
	internal static object NewCellStyle(object workbook)
	{
		return ((IWorkbook)workbook).CreateCellStyle();
	}

	internal static void SetBorderTop(object style, NPOI.SS.UserModel.BorderStyle border)
	{
		((ICellStyle)style).BorderTop = border;
	}

	internal static void SetBorderBottom(object style, NPOI.SS.UserModel.BorderStyle border)
	{
		((ICellStyle)style).BorderBottom = border;
	}

	internal static void SetBorderLeft(object style, NPOI.SS.UserModel.BorderStyle border)
	{
		((ICellStyle)style).BorderLeft = border;
	}

	internal static void SetBorderRight(object style, NPOI.SS.UserModel.BorderStyle border)
	{
		((ICellStyle)style).BorderRight = border;
	}

	/// <summary>
	/// NPOI rejects a sheet name that duplicates an existing sheet or breaks the sheet-name rules.
	/// </summary>
	internal static object NewSheet(object workbook, object name)
	{
		return ((IWorkbook)workbook).CreateSheet((string)name);
	}

	/// <summary>
	/// Forwards to CreateTitle with the same row and column span.
	/// </summary>
	internal static void WriteTitle(object title, object sheet, int rowNum, int startCol, int endCol)
	{
		CalibrationForm.CreateTitle(title, sheet, rowNum, startCol, endCol);
	}

	/// <summary>
	/// Indices are zero-based; creating a row at an index that already has one replaces that row.
	/// </summary>
	internal static object NewRow(object sheet, int rowIndex)
	{
		return ((ISheet)sheet).CreateRow(rowIndex);
	}

	internal static object NewCell(object row, int columnIndex)
	{
		return ((IRow)row).CreateCell(columnIndex);
	}

	/// <summary>
	/// Returns the same cell so a caller can style it next without keeping another reference.
	/// </summary>
	internal static object SetCellString(object cell, object text)
	{
		((ICell)cell).SetCellValue((string)text); return cell;
	}

	internal static void SetCellStyle(object cell, object style)
	{
		((ICell)cell).CellStyle = (ICellStyle)style;
	}

	internal static object SetCellNumber(object cell, double value)
	{
		((ICell)cell).SetCellValue(value); return cell;
	}

	/// <summary>
	/// With leaveOpen false, NPOI closes the stream after writing.
	/// </summary>
	internal static void WriteWorkbook(object workbook, object stream, bool leaveOpen)
	{
		((IWorkbook)workbook).Write((Stream)stream, leaveOpen);
	}

	internal static object GetStrFileSaveSuccess()
	{
		return Properties.Resources.strFileSaveSuccess;
	}

	internal static object GetSheetWorkbook(object sheet)
	{
		return ((ISheet)sheet).Workbook;
	}

	/// <summary>
	/// Only the top-left cell of a merged region shows a value, and borders must be set cell by
	/// cell, which ApplyMergedRegionBorder handles.
	/// </summary>
	internal static int AddMergedRegion(object sheet, object region)
	{
		return ((ISheet)sheet).AddMergedRegion((CellRangeAddress)region);
	}

	internal static object NewTitleStyle(object workbook)
	{
		return CalibrationForm.CreateTitleStyle(workbook);
	}

	internal static void ApplyMergedRegionBorder(object sheet, object region, object style)
	{
		CalibrationForm.SetBorderForMergedRegion(sheet, region, style);
	}

	internal static void SetHorizontalAlignment(object style, NPOI.SS.UserModel.HorizontalAlignment alignment)
	{
		((ICellStyle)style).Alignment = alignment;
	}

	internal static void SetVerticalAlignment(object style, VerticalAlignment alignment)
	{
		((ICellStyle)style).VerticalAlignment = alignment;
	}

	internal static object NewFont(object workbook)
	{
		return ((IWorkbook)workbook).CreateFont();
	}

	internal static void SetFontBold(object font, bool value)
	{
		((IFont)font).IsBold = value;
	}

	internal static void SetFontHeight(object font, double points)
	{
		((IFont)font).FontHeightInPoints = points;
	}

	internal static void SetStyleFont(object style, object font)
	{
		((ICellStyle)style).SetFont((IFont)font);
	}

	/// <summary>
	/// Region bounds are zero-based and inclusive, so A1:C1 gives FirstRow 0, FirstColumn 0,
	/// LastColumn 2, LastRow 0.
	/// </summary>
	internal static int GetFirstRow(object region)
	{
		return ((CellRangeAddressBase)region).FirstRow;
	}

	internal static int GetFirstColumn(object region)
	{
		return ((CellRangeAddressBase)region).FirstColumn;
	}

	internal static int GetLastColumn(object region)
	{
		return ((CellRangeAddressBase)region).LastColumn;
	}

	internal static int GetLastRow(object region)
	{
		return ((CellRangeAddressBase)region).LastRow;
	}

	internal static object GetControlText(object control)
	{
		return ((Control)control).Text;
	}

	/// <summary>
	/// string.Concat treats null elements of the array as empty strings.
	/// </summary>
	internal static object ConcatStrings(object parts)
	{
		return string.Concat((string[])parts);
	}

	/// <summary>
	/// AutoSizeColumn measures the rendered width of every cell in the column, so it grows slower
	/// as the sheet gets larger.
	/// </summary>
	internal static void AutoSizeColumn(object sheet, int columnIndex)
	{
		((ISheet)sheet).AutoSizeColumn(columnIndex);
	}

	/// <summary>
	/// The image is written at the stream's current position.
	/// </summary>
	internal static void SaveChartImage(object chart, object stream, global::System.Windows.Forms.DataVisualization.Charting.ChartImageFormat format)
	{
		((global::System.Windows.Forms.DataVisualization.Charting.Chart)chart).SaveImage((Stream)stream, format);
	}

	/// <summary>
	/// ToArray copies the whole written content regardless of the stream's Position, so no rewind
	/// is needed after SaveChartImage.
	/// </summary>
	internal static object StreamToArray(object stream)
	{
		return ((MemoryStream)stream).ToArray();
	}

	/// <summary>
	/// The returned index identifies the picture in the workbook and is what NewPicture expects.
	/// </summary>
	internal static int AddWorkbookPicture(object workbook, object data, PictureType format)
	{
		return ((IWorkbook)workbook).AddPicture((byte[])data, format);
	}

	/// <summary>
	/// dx/dy are offsets inside the corner cells, col1/row1 is the top-left cell, and col2/row2 is
	/// the bottom-right cell of the anchor.
	/// </summary>
	internal static object NewAnchor(object drawing, int dx1, int dy1, int dx2, int dy2, int col1, int row1, int col2, int row2)
	{
		return ((IDrawing)drawing).CreateAnchor(dx1, dy1, dx2, dy2, col1, row1, col2, row2);
	}

	internal static object NewPicture(object drawing, object anchor, int pictureIndex)
	{
		return ((IDrawing)drawing).CreatePicture((IClientAnchor)anchor, pictureIndex);
	}

	/// <summary>
	/// Resize makes the picture its natural size, keeping the anchor's top-left corner and moving
	/// the bottom-right one.
	/// </summary>
	internal static void ResizePicture(object picture)
	{
		((IPicture)picture).Resize();
	}

	internal static object GetHitTestResult(object args)
	{
		return ((global::System.Windows.Forms.DataVisualization.Charting.ToolTipEventArgs)args).HitTestResult;
	}

	internal static global::System.Windows.Forms.DataVisualization.Charting.ChartElementType GetChartElementType(object hitResult)
	{
		return ((global::System.Windows.Forms.DataVisualization.Charting.HitTestResult)hitResult).ChartElementType;
	}

	/// <summary>
	/// PointIndex is -1 when the hit is not on a data point, so check GetChartElementType before
	/// using it.
	/// </summary>
	internal static int GetPointIndex(object hitResult)
	{
		return ((global::System.Windows.Forms.DataVisualization.Charting.HitTestResult)hitResult).PointIndex;
	}

	internal static object GetHitSeries(object hitResult)
	{
		return ((global::System.Windows.Forms.DataVisualization.Charting.HitTestResult)hitResult).Series;
	}

	internal static object GetPointToolTip(object point)
	{
		return ((global::System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties)point).ToolTip;
	}

	internal static void SetToolTipText(object toolTip, object control, object text)
	{
		((ToolTip)toolTip).SetToolTip((Control)control, (string)text);
	}

	internal static void SetToolTipActive(object toolTip, bool value)
	{
		((ToolTip)toolTip).Active = value;
	}

	/// <summary>
	/// DataColumnCollection.Contains matches names case-insensitively.
	/// </summary>
	internal static bool ColumnsContain(object columns, object name)
	{
		return ((DataColumnCollection)columns).Contains((string)name);
	}

	/// <summary>
	/// Adding a name that already exists throws DuplicateNameException, which ColumnsContain can be
	/// used to avoid.
	/// </summary>
	internal static object AddColumn(object columns, object name)
	{
		return ((DataColumnCollection)columns).Add((string)name);
	}

	internal static int ParseInt(object text)
	{
		return int.Parse((string)text);
	}

	/// <summary>
	/// True for null, empty, or whitespace-only text.
	/// </summary>
	internal static bool IsNullOrWhiteSpace(object text)
	{
		return string.IsNullOrWhiteSpace((string)text);
	}

	/// <summary>
	/// An unknown column name throws ArgumentException; a database null comes back as DBNull.Value,
	/// not null.
	/// </summary>
	internal static object GetRowValue(object row, object columnName)
	{
		return ((DataRow)row)[(string)columnName];
	}

	internal static void SetRowValue(object row, object columnName, object value)
	{
		((DataRow)row)[(string)columnName] = value;
	}

	/// <summary>
	/// RowIndex is -1 when the header row is clicked, and ColumnIndex is -1 for the row header.
	/// </summary>
	internal static int GetMouseRowIndex(object args)
	{
		return ((DataGridViewCellMouseEventArgs)args).RowIndex;
	}

	internal static int GetMouseColumnIndex(object args)
	{
		return ((DataGridViewCellMouseEventArgs)args).ColumnIndex;
	}

	internal static object GetStrCopy()
	{
		return Properties.Resources.StrCopy;
	}

	/// <summary>
	/// Clipboard access requires the calling thread to be STA, which the WinForms UI thread is.
	/// </summary>
	internal static bool ClipboardHasText()
	{
		return Clipboard.ContainsText();
	}

	internal static object GetClipboardText()
	{
		return Clipboard.GetText();
	}

	/// <summary>
	/// With StringSplitOptions.RemoveEmptyEntries, blank lines between separators are dropped from
	/// the result.
	/// </summary>
	internal static object SplitByStrings(object text, object separators, StringSplitOptions options)
	{
		return ((string)text).Split((string[])separators, options);
	}

	/// <summary>
	/// CurrentCell is null when the grid has no current cell.
	/// </summary>
	internal static object GetCurrentCell(object grid)
	{
		return ((DataGridView)grid).CurrentCell;
	}

	internal static int GetCellRowIndex(object cell)
	{
		return ((DataGridViewCell)cell).RowIndex;
	}


	/// <summary>
	/// The char overload keeps empty entries, so "a\t\tb" split on tab yields three parts.
	/// </summary>
	internal static object SplitByChars(object text, object separators)
	{
		return ((string)text).Split((char[])separators);
	}

	/// <summary>
	/// The indexer takes the column index first and the row index second, so columnIndex comes before
	/// rowIndex.
	/// </summary>
	internal static object GetGridCell(object grid, int columnIndex, int rowIndex)
	{
		return ((DataGridView)grid)[columnIndex, rowIndex];
	}

	internal static bool IsControlPressed(object args)
	{
		return ((KeyEventArgs)args).Control;
	}

	internal static Keys GetKeyCode(object args)
	{
		return ((KeyEventArgs)args).KeyCode;
	}

	/// <summary>
	/// Setting Handled to true stops the control from also processing the key itself.
	/// </summary>
	internal static void SetKeyHandled(object args, bool value)
	{
		((KeyEventArgs)args).Handled = value;
	}

	/// <summary>
	/// Dispose(bool) is protected on Form, and this helper can reach it because it sits inside
	/// CalibrationForm.
	/// </summary>
	internal static void DisposeForm(object form, bool disposing)
	{
		((CalibrationForm)form).Dispose(disposing);
	}

	/// <summary>
	/// Each SuspendLayout must be matched by a ResumeLayout, or the control stops laying out its
	/// children.
	/// </summary>
	internal static void SuspendControlLayout(object control)
	{
		((Control)control).SuspendLayout();
	}

	/// <summary>
	/// BeginInit must be matched by EndInit before the component is used.
	/// </summary>
	internal static void BeginInitComponent(object component)
	{
		((ISupportInitialize)component).BeginInit();
	}

	internal static void SuspendChildLayout(object control)
	{
		((Control)control).SuspendLayout();
	}

	/// <summary>
	/// ApplyResources sets properties from resource entries named objectName.PropertyName for the
	/// current UI culture.
	/// </summary>
	internal static void ApplyResources(object resources, object value, object objectName)
	{
		((ComponentResourceManager)resources).ApplyResources(value, (string)objectName);
	}

	internal static object GetControls(object control)
	{
		return ((Control)control).Controls;
	}

	/// <summary>
	/// Adding a control to another collection moves it out of its previous parent.
	/// </summary>
	internal static void AddControl(object controls, object control)
	{
		((global::System.Windows.Forms.Control.ControlCollection)controls).Add((Control)control);
	}

	internal static void SetControlName(object control, object name)
	{
		((Control)control).Name = (string)name;
	}

	internal static void SetGroupTabStop(object groupBox, bool value)
	{
		((GroupBox)groupBox).TabStop = value;
	}

	/// <summary>
	/// ResourceManager.GetString returns null when no entry with that name exists.
	/// </summary>
	internal static object GetResourceString(object resources, object name)
	{
		return ((global::System.Resources.ResourceManager)resources).GetString((string)name);
	}
}
