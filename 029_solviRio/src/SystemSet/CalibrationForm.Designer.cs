using System.Windows.Forms;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;

namespace solviRio.SystemSet
{
	public partial class CalibrationForm : Form
	{
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetSelectionMode(object grid, DataGridViewSelectionMode mode)
		{
			((DataGridView)grid).SelectionMode = mode;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool AlwaysTrue()
		{
			return true;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool AlwaysFalse()
		{
			return false;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static decimal GetNumericValue(object numeric)
		{
			return ((NumericUpDown)numeric).Value;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static decimal GetNumericMaximum(object numeric)
		{
			return ((NumericUpDown)numeric).Maximum;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool IsGreater(decimal left, decimal right)
		{
			return left > right;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetNumericValue(object numeric, decimal value)
		{
			((NumericUpDown)numeric).Value = value;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static decimal GetNumericMinimum(object numeric)
		{
			return ((NumericUpDown)numeric).Minimum;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool IsLess(decimal left, decimal right)
		{
			return left < right;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static decimal SubtractDecimals(decimal left, decimal right)
		{
			return left - right;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static decimal AddDecimals(decimal left, decimal right)
		{
			return left + right;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetGridRows(object grid)
		{
			return ((DataGridView)grid).Rows;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetEnumeratorOf(object source)
		{
			return ((global::System.Collections.IEnumerable)source).GetEnumerator();
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetCurrent(object enumerator)
		{
			return ((global::System.Collections.IEnumerator)enumerator).Current;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetRowCells(object row)
		{
			return ((DataGridViewRow)row).Cells;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetCellAt(object cells, int index)
		{
			return ((DataGridViewCellCollection)cells)[index];
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetCellValue(object cell)
		{
			return ((DataGridViewCell)cell).Value;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool IsNewGridRow(object row)
		{
			return ((DataGridViewRow)row).IsNewRow;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetGridRowAt(object rows, int index)
		{
			return ((DataGridViewRowCollection)rows)[index];
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool StringEquals(object left, object right)
		{
			return (string)left == (string)right;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object CloneBand(object band)
		{
			return ((DataGridViewBand)band).Clone();
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetCellValue(object cell, object value)
		{
			((DataGridViewCell)cell).Value = value;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static double ObjectToDouble(object value)
		{
			return System.Convert.ToDouble(value);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static double DecimalToDouble(decimal value)
		{
			return System.Convert.ToDouble(value);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int GetGridRowCount(object rows)
		{
			return ((DataGridViewRowCollection)rows).Count;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool MoveNextItem(object enumerator)
		{
			return ((global::System.Collections.IEnumerator)enumerator).MoveNext();
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void DisposeObject(object disposable)
		{
			((global::System.IDisposable)disposable).Dispose();
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int GetRowListCount(object list)
		{
			return ((global::System.Collections.Generic.List<DataGridViewRow>)list).Count;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetEmptyText()
		{
			return global::solviRio.Properties.Resources.strEmpty;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static DialogResult ShowMessage(object text)
		{
			return MessageBox.Show((string)text);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool CheckNumber(object text)
		{
			return global::iHCollector.Functions.ToolFunction.Justice2((string)text);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static double StringToDouble(object text)
		{
			return System.Convert.ToDouble((string)text);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool IsRadioChecked(object radio)
		{
			return ((RadioButton)radio).Checked;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object DoubleListToArray(object list)
		{
			return ((global::System.Collections.Generic.List<double>)list).ToArray();
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int GetDoubleListCount(object list)
		{
			return ((global::System.Collections.Generic.List<double>)list).Count;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object FitMultiLine(object xValues, object yValues, int order, int count)
		{
			return global::iHDataProcess.HAreaCaculate.MultiLine((double[])xValues, (double[])yValues, order, count);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static decimal DoubleToDecimal(double value)
		{
			return System.Convert.ToDecimal(value);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static decimal IntToDecimal(int value)
		{
			return System.Convert.ToDecimal(value);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object FitMultiLineTwoVariables(object xValues, object zValues, object yValues, int order, int count)
		{
			return global::iHDataProcess.HAreaCaculate.MultiLine((double[])xValues, (double[])zValues, (double[])yValues, order, count);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetChartSeries(object chart)
		{
			return ((Chart)chart).Series;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSeriesPoints(object series)
		{
			return ((Series)series).Points;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void ClearPoints(object points)
		{
			((global::System.Collections.ObjectModel.Collection<DataPoint>)points).Clear();
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void ClearSeries(object seriesCollection)
		{
			((global::System.Collections.ObjectModel.Collection<Series>)seriesCollection).Clear();
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetVisible(object control, bool visible)
		{
			((Control)control).Visible = visible;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetChartType(object series, SeriesChartType chartType)
		{
			((Series)series).ChartType = chartType;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static Color GetOrangeColor()
		{
			return Color.Orange;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetPointColor(object properties, Color color)
		{
			((DataPointCustomProperties)properties).Color = color;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetMarkerSize(object properties, int size)
		{
			((DataPointCustomProperties)properties).MarkerSize = size;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetMarkerStyle(object properties, MarkerStyle style)
		{
			((DataPointCustomProperties)properties).MarkerStyle = style;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetVisibleInLegend(object properties, bool visible)
		{
			((DataPointCustomProperties)properties).IsVisibleInLegend = visible;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ConcatFour(object first, object second, object third, object fourth)
		{
			return (string)first + (string)second + (string)third + (string)fourth;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetToolTip(object properties, object toolTip)
		{
			((DataPointCustomProperties)properties).ToolTip = (string)toolTip;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetBorderDashStyle(object properties, ChartDashStyle style)
		{
			((DataPointCustomProperties)properties).BorderDashStyle = style;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static Color GetBlueColor()
		{
			return Color.Blue;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetBorderWidth(object properties, int width)
		{
			((DataPointCustomProperties)properties).BorderWidth = width;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int AddPoint(object points, double x, double y)
		{
			return ((DataPointCollection)points).AddXY(x, y);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetInitialDirectory(object dialog, object directory)
		{
			((global::System.Windows.Forms.FileDialog)dialog).InitialDirectory = (string)directory;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetFilter(object dialog, object filter)
		{
			((global::System.Windows.Forms.FileDialog)dialog).Filter = (string)filter;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetRestoreDirectory(object dialog, bool restore)
		{
			((global::System.Windows.Forms.FileDialog)dialog).RestoreDirectory = restore;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static DialogResult ShowCommonDialog(object dialog)
		{
			return ((global::System.Windows.Forms.CommonDialog)dialog).ShowDialog();
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetDataSource(object grid)
		{
			return ((DataGridView)grid).DataSource;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetFileName(object dialog)
		{
			return ((global::System.Windows.Forms.FileDialog)dialog).FileName;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ReadExcel(object path)
		{
			return global::iHDataProcess.ExcelDataProcess.ReadExcelData((string)path);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetDataSource(object grid, object dataSource)
		{
			((DataGridView)grid).DataSource = dataSource;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetTableColumns(object table)
		{
			return ((global::System.Data.DataTable)table).Columns;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetTableColumnAt(object columns, int index)
		{
			return ((global::System.Data.DataColumnCollection)columns)[index];
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetTimeText()
		{
			return global::solviRio.Properties.Resources.strTime;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetColumnName(object column, object name)
		{
			((global::System.Data.DataColumn)column).ColumnName = (string)name;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetElevationText()
		{
			return global::solviRio.Properties.Resources.strElevation;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetAverageVelocityText()
		{
			return global::solviRio.Properties.Resources.strAvaVel;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::System.Type GetTypeFromHandle(global::System.RuntimeTypeHandle handle)
		{
			return System.Type.GetTypeFromHandle(handle);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object AddTableColumn(object columns, object name, global::System.Type type)
		{
			return ((global::System.Data.DataColumnCollection)columns).Add((string)name, type);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetRepresentativeVelocityText()
		{
			return global::solviRio.Properties.Resources.strBehalfVel;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetTableRows(object table)
		{
			return ((global::System.Data.DataTable)table).Rows;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void ClearTableRows(object rows)
		{
			((global::System.Data.DataRowCollection)rows).Clear();
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void ClearGridRows(object rows)
		{
			((DataGridViewRowCollection)rows).Clear();
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetTableRowAt(object rows, int index)
		{
			return ((global::System.Data.DataRowCollection)rows)[index];
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetItemArray(object row)
		{
			return ((global::System.Data.DataRow)row).ItemArray;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int AddGridRow(object rows)
		{
			return ((DataGridViewRowCollection)rows).Add();
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::System.DateTime GetMergedDateTime(object data)
		{
			return ((global::iHDataProcess.MergedData)data).MergedDateTime;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static double GetWaterLevel(object data)
		{
			return ((global::iHDataProcess.MergedData)data).WaterLevel;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static double GetRepresentativeFlowVelocity(object data)
		{
			return ((global::iHDataProcess.MergedData)data).RepresentativeFlowVelocity;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static double GetAverageFlowVelocity(object data)
		{
			return ((global::iHDataProcess.MergedData)data).AverageFlowVelocity;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int GetMergedDataCount(object list)
		{
			return ((global::System.Collections.Generic.List<global::iHDataProcess.MergedData>)list).Count;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetRowItem(object row, int index)
		{
			return ((global::System.Data.DataRow)row)[index];
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int GetDataCollectionCount(object collection)
		{
			return ((global::System.Data.InternalDataCollectionBase)collection).Count;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetGridColumns(object grid)
		{
			return ((DataGridView)grid).Columns;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetGridColumnAt(object columns, int index)
		{
			return ((DataGridViewColumnCollection)columns)[index];
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetSortMode(object column, DataGridViewColumnSortMode sortMode)
		{
			((DataGridViewColumn)column).SortMode = sortMode;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int GetBaseCollectionCount(object collection)
		{
			return ((global::System.Windows.Forms.BaseCollection)collection).Count;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetDefaultCellStyle(object grid)
		{
			return ((DataGridView)grid).DefaultCellStyle;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetCellAlignment(object style, DataGridViewContentAlignment alignment)
		{
			((DataGridViewCellStyle)style).Alignment = alignment;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetEnabled(object control, bool enabled)
		{
			((Control)control).Enabled = enabled;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool FileExists(object path)
		{
			return System.IO.File.Exists((string)path);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ConcatTwo(object first, object second)
		{
			return (string)first + (string)second;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static DialogResult ShowMessageBox(object text, object caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return MessageBox.Show((string)text, (string)caption, buttons, icon);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetExtension(object path)
		{
			return System.IO.Path.GetExtension((string)path);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ToLowerText(object text)
		{
			return ((string)text).ToLower();
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSheetAt(object workbook, int index)
		{
			return ((NPOI.SS.UserModel.IWorkbook)workbook).GetSheetAt(index);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSheetRow(object sheet, int index)
		{
			return ((NPOI.SS.UserModel.ISheet)sheet).GetRow(index);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSheetCell(object row, int index)
		{
			return ((NPOI.SS.UserModel.IRow)row).GetCell(index);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int GetLastRowNum(object sheet)
		{
			return ((NPOI.SS.UserModel.ISheet)sheet).LastRowNum;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetExceptionMessage(object exception)
		{
			return ((global::System.Exception)exception).Message;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int AddExistingGridRow(object rows, object row)
		{
			return ((DataGridViewRowCollection)rows).Add((DataGridViewRow)row);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSelectedRows(object grid)
		{
			return ((DataGridView)grid).SelectedRows;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetBaseCollectionEnumerator(object collection)
		{
			return ((BaseCollection)collection).GetEnumerator();
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void RemoveGridRow(object rows, object row)
		{
			((DataGridViewRowCollection)rows).Remove((DataGridViewRow)row);
		}
	}
}
