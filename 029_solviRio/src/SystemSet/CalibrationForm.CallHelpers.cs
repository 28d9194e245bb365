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
	internal static void ClearRowList(object e)
	{
		((List<DataGridViewRow>)e).Clear();
	}

	internal static void SortGrid(object e, object i, ListSortDirection k)
	{
		((DataGridView)e).Sort((DataGridViewColumn)i, k);
	}

	internal static object GetStrOK()
	{
		return Properties.Resources.strOK;
	}

	internal static void SetControlText(object e, object i)
	{
		((Control)e).Text = (string)i;
	}

	internal static object GetStrNO()
	{
		return Properties.Resources.strNO;
	}

	internal static object GetStrExemption()
	{
		return Properties.Resources.strExemption;
	}

	internal static decimal ParseDecimal(object e)
	{
		// This parses with the current culture, so the decimal separator depends on the user's
		// regional settings. A null, empty or malformed string throws.
		return decimal.Parse((string)e);
	}

	internal static decimal AbsDecimal(decimal e)
	{
		return Math.Abs(e);
	}

	internal static float DecimalToFloat(decimal e)
	{
		// Narrowing to float keeps only about seven significant digits. A reading with more digits
		// comes back changed, so a float compared with the original decimal may no longer be
		// equal.
		return (float)e;
	}

	internal static bool IsValidFloat(float e)
	{
		return FMath.IsValid(e);
	}

	internal static bool DecimalEquals(decimal e, decimal i)
	{
		return e == i;
	}

	internal static bool StringContains(object e, object i)
	{
		return ((string)e).Contains((string)i);
	}

	internal static object StringReplace(object e, object i, object k)
	{
		// An empty search string throws ArgumentException.
		return ((string)e).Replace((string)i, (string)k);
	}

	internal static int StringLength(object e)
	{
		return ((string)e).Length;
	}

	internal static decimal RoundDecimal(decimal e, int i)
	{
		// Math.Round defaults to banker's rounding, so a midpoint goes to the even digit. For
		// example, 2.5m rounds to 2 and 3.5m rounds to 4 at zero places.
		return Math.Round(e, i);
	}

	internal static double ParseDouble(object e)
	{
		return double.Parse((string)e);
	}

	internal static double AbsDouble(double e)
	{
		return Math.Abs(e);
	}

	internal static double Log10(double e)
	{
		// This returns negative infinity for zero and NaN for a negative input. Neither raises an
		// exception.
		return Math.Log10(e);
	}

	internal static double Pow(double e, double i)
	{
		return Math.Pow(e, i);
	}

	internal static double RoundDouble(double e, int i)
	{
		// Rounding a double works on its binary value. For example, 2.675 is stored just below
		// 2.675, so rounding it to two places gives 2.67, not 2.68.
		return Math.Round(e, i);
	}

	internal static int StringLastIndexOf(object e, object i)
	{
		// The string overload of LastIndexOf compares by culture, not ordinally.
		return ((string)e).LastIndexOf((string)i);
	}

	internal static double Sqrt(double e)
	{
		// A negative input gives NaN rather than throwing.
		return Math.Sqrt(e);
	}

	internal static int VelocityCount(object e)
	{
		return ((List<Velocity>)e).Count;
	}

	internal static object GetControlName(object e)
	{
		return ((Control)e).Name;
	}

	internal static void SetRadioChecked(object e, bool i)
	{
		((RadioButton)e).Checked = i;
	}

	internal static object CreateInstance(Type e)
	{
		// The type needs a public parameterless constructor. Without one, this throws
		// MissingMethodException.
		return Activator.CreateInstance(e);
	}

	internal static bool TypeEquals(Type e, Type i)
	{
		// This matches only the exact type. A derived type compares unequal.
		return e == i;
	}

	internal static CellType GetCellType(object e)
	{
		return ((ICell)e).CellType;
	}

	internal static double GetNumericCellValue(object e)
	{
		return ((ICell)e).NumericCellValue;
	}

	internal static object GetStringCellValue(object e)
	{
		// NPOI throws when the cell holds a number. Check GetCellType before calling this.
		return ((ICell)e).StringCellValue;
	}

	internal static object GetStrClickCal()
	{
		return Properties.Resources.strClickCal;
	}

	internal static DialogResult ShowFormDialog(object e)
	{
		return ((Form)e).ShowDialog();
	}

	internal static DialogResult GetFormDialogResult(object e)
	{
		return ((Form)e).DialogResult;
	}

	internal static void SetDefaultExt(object e, object i)
	{
		((FileDialog)e).DefaultExt = (string)i;
	}

	internal static void SetOverwritePrompt(object e, bool i)
	{
		((SaveFileDialog)e).OverwritePrompt = i;
	}

	internal static object NewCellStyle(object e)
	{
		// Every call adds a new style to the workbook. An .xls workbook holds only about 4000
		// styles, so share styles rather than creating one per cell.
		return ((IWorkbook)e).CreateCellStyle();
	}

	internal static void SetBorderTop(object e, NPOI.SS.UserModel.BorderStyle i)
	{
		((ICellStyle)e).BorderTop = i;
	}

	internal static void SetBorderBottom(object e, NPOI.SS.UserModel.BorderStyle i)
	{
		((ICellStyle)e).BorderBottom = i;
	}

	internal static void SetBorderLeft(object e, NPOI.SS.UserModel.BorderStyle i)
	{
		((ICellStyle)e).BorderLeft = i;
	}

	internal static void SetBorderRight(object e, NPOI.SS.UserModel.BorderStyle i)
	{
		((ICellStyle)e).BorderRight = i;
	}

	internal static object NewSheet(object e, object i)
	{
		return ((IWorkbook)e).CreateSheet((string)i);
	}

	internal static void WriteTitle(object e, object i, int rowNum, int startCol, int endCol)
	{
		CalibrationForm.CreateTitle(e, i, rowNum, startCol, endCol);
	}

	internal static object NewRow(object e, int i)
	{
		return ((ISheet)e).CreateRow(i);
	}

	internal static object NewCell(object e, int i)
	{
		return ((IRow)e).CreateCell(i);
	}

	internal static object SetCellString(object e, object i)
	{
		((ICell)e).SetCellValue((string)i); return e;
	}

	internal static void SetCellStyle(object e, object i)
	{
		((ICell)e).CellStyle = (ICellStyle)i;
	}

	internal static object SetCellNumber(object e, double i)
	{
		((ICell)e).SetCellValue(i); return e;
	}

	internal static void WriteWorkbook(object e, object i, bool k)
	{
		((IWorkbook)e).Write((Stream)i, k);
	}

	internal static object GetStrFileSaveSuccess()
	{
		return Properties.Resources.strFileSaveSuccess;
	}

	internal static object GetSheetWorkbook(object e)
	{
		return ((ISheet)e).Workbook;
	}

	internal static int AddMergedRegion(object e, object i)
	{
		// Only the top-left cell's value and style show across a merged region.
		return ((ISheet)e).AddMergedRegion((CellRangeAddress)i);
	}

	internal static object NewTitleStyle(object e)
	{
		return CalibrationForm.CreateTitleStyle(e);
	}

	internal static void ApplyMergedRegionBorder(object e, object i, object k)
	{
		CalibrationForm.SetBorderForMergedRegion(e, i, k);
	}

	internal static void SetHorizontalAlignment(object e, NPOI.SS.UserModel.HorizontalAlignment i)
	{
		((ICellStyle)e).Alignment = i;
	}

	internal static void SetVerticalAlignment(object e, VerticalAlignment i)
	{
		((ICellStyle)e).VerticalAlignment = i;
	}

	internal static object NewFont(object e)
	{
		return ((IWorkbook)e).CreateFont();
	}

	internal static void SetFontBold(object e, bool i)
	{
		((IFont)e).IsBold = i;
	}

	internal static void SetFontHeight(object e, double i)
	{
		((IFont)e).FontHeightInPoints = i;
	}

	internal static void SetStyleFont(object e, object i)
	{
		((ICellStyle)e).SetFont((IFont)i);
	}

	internal static int GetFirstRow(object e)
	{
		return ((CellRangeAddressBase)e).FirstRow;
	}

	internal static int GetFirstColumn(object e)
	{
		return ((CellRangeAddressBase)e).FirstColumn;
	}

	internal static int GetLastColumn(object e)
	{
		return ((CellRangeAddressBase)e).LastColumn;
	}

	internal static int GetLastRow(object e)
	{
		return ((CellRangeAddressBase)e).LastRow;
	}

	internal static object GetControlText(object e)
	{
		return ((Control)e).Text;
	}

	internal static object ConcatStrings(object e)
	{
		return string.Concat((string[])e);
	}

	internal static void AutoSizeColumn(object e, int i)
	{
		((ISheet)e).AutoSizeColumn(i);
	}

	internal static void SaveChartImage(object e, object i, global::System.Windows.Forms.DataVisualization.Charting.ChartImageFormat k)
	{
		((global::System.Windows.Forms.DataVisualization.Charting.Chart)e).SaveImage((Stream)i, k);
	}

	internal static object StreamToArray(object e)
	{
		// ToArray copies the whole buffer whatever the stream's position is. It does not need to
		// be rewound after SaveImage.
		return ((MemoryStream)e).ToArray();
	}

	internal static int AddWorkbookPicture(object e, object i, PictureType k)
	{
		return ((IWorkbook)e).AddPicture((byte[])i, k);
	}

	internal static object NewAnchor(object e, int i, int k, int n, int o, int p, int s, int t, int v)
	{
		// The arguments are the offsets dx1, dy1, dx2 and dy2, followed by col1, row1, col2 and
		// row2.
		return ((IDrawing)e).CreateAnchor(i, k, n, o, p, s, t, v);
	}

	internal static object NewPicture(object e, object i, int k)
	{
		return ((IDrawing)e).CreatePicture((IClientAnchor)i, k);
	}

	internal static void ResizePicture(object e)
	{
		((IPicture)e).Resize();
	}

	internal static object GetHitTestResult(object e)
	{
		return ((global::System.Windows.Forms.DataVisualization.Charting.ToolTipEventArgs)e).HitTestResult;
	}

	internal static global::System.Windows.Forms.DataVisualization.Charting.ChartElementType GetChartElementType(object e)
	{
		return ((global::System.Windows.Forms.DataVisualization.Charting.HitTestResult)e).ChartElementType;
	}

	internal static int GetPointIndex(object e)
	{
		// This is -1 when the hit is not on a data point.
		return ((global::System.Windows.Forms.DataVisualization.Charting.HitTestResult)e).PointIndex;
	}

	internal static object GetHitSeries(object e)
	{
		return ((global::System.Windows.Forms.DataVisualization.Charting.HitTestResult)e).Series;
	}

	internal static object GetPointToolTip(object e)
	{
		return ((global::System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties)e).ToolTip;
	}

	internal static void SetToolTipText(object e, object i, object k)
	{
		((ToolTip)e).SetToolTip((Control)i, (string)k);
	}

	internal static void SetToolTipActive(object e, bool i)
	{
		((ToolTip)e).Active = i;
	}

	internal static bool ColumnsContain(object e, object i)
	{
		return ((DataColumnCollection)e).Contains((string)i);
	}

	internal static object AddColumn(object e, object i)
	{
		// Adding a name that already exists throws DuplicateNameException. Check with
		// ColumnsContain first.
		return ((DataColumnCollection)e).Add((string)i);
	}

	internal static int ParseInt(object e)
	{
		// This throws on text outside the Int32 range and on non-numeric text such as "1.5".
		return int.Parse((string)e);
	}

	internal static bool IsNullOrWhiteSpace(object e)
	{
		return string.IsNullOrWhiteSpace((string)e);
	}

	internal static object GetRowValue(object e, object i)
	{
		// Looking up a column name that is not in the row's table throws ArgumentException.
		return ((DataRow)e)[(string)i];
	}

	internal static void SetRowValue(object e, object i, object k)
	{
		((DataRow)e)[(string)i] = k;
	}

	internal static int GetMouseRowIndex(object e)
	{
		// The column header row reports -1 here, so check for it before using this as a row index.
		return ((DataGridViewCellMouseEventArgs)e).RowIndex;
	}

	internal static int GetMouseColumnIndex(object e)
	{
		return ((DataGridViewCellMouseEventArgs)e).ColumnIndex;
	}

	internal static object GetStrCopy()
	{
		return Properties.Resources.StrCopy;
	}

	internal static bool ClipboardHasText()
	{
		// Clipboard calls need an STA thread, which the Windows Forms UI thread is.
		return Clipboard.ContainsText();
	}

	internal static object GetClipboardText()
	{
		// This returns an empty string when the clipboard holds no text.
		return Clipboard.GetText();
	}

	internal static object SplitByStrings(object e, object i, StringSplitOptions k)
	{
		return ((string)e).Split((string[])i, k);
	}

	internal static object GetCurrentCell(object e)
	{
		// This is null when the grid has no current cell.
		return ((DataGridView)e).CurrentCell;
	}

	internal static int GetCellRowIndex(object e)
	{
		return ((DataGridViewCell)e).RowIndex;
	}


	internal static object SplitByChars(object e, object i)
	{
		return ((string)e).Split((char[])i);
	}

	/// <summary>
	/// The indexer takes the column index first and the row index second, so i is the column and k
	/// is the row.
	/// </summary>
	internal static object GetGridCell(object e, int i, int k)
	{
		return ((DataGridView)e)[i, k];
	}

	internal static bool IsControlPressed(object e)
	{
		return ((KeyEventArgs)e).Control;
	}

	internal static Keys GetKeyCode(object e)
	{
		return ((KeyEventArgs)e).KeyCode;
	}

	internal static void SetKeyHandled(object e, bool i)
	{
		((KeyEventArgs)e).Handled = i;
	}

	internal static void DisposeForm(object e, bool i)
	{
		((CalibrationForm)e).Dispose(i);
	}

	internal static void SuspendControlLayout(object e)
	{
		((Control)e).SuspendLayout();
	}

	internal static void BeginInitComponent(object e)
	{
		((ISupportInitialize)e).BeginInit();
	}

	internal static void SuspendChildLayout(object e)
	{
		((Control)e).SuspendLayout();
	}

	internal static void ApplyResources(object e, object i, object k)
	{
		((ComponentResourceManager)e).ApplyResources(i, (string)k);
	}

	internal static object GetControls(object e)
	{
		return ((Control)e).Controls;
	}

	internal static void AddControl(object e, object i)
	{
		((global::System.Windows.Forms.Control.ControlCollection)e).Add((Control)i);
	}

	internal static void SetControlName(object e, object i)
	{
		((Control)e).Name = (string)i;
	}

	internal static void SetGroupTabStop(object e, bool i)
	{
		((GroupBox)e).TabStop = i;
	}

	internal static object GetResourceString(object e, object i)
	{
		// This returns null when the key is absent.
		return ((global::System.Resources.ResourceManager)e).GetString((string)i);
	}
}
