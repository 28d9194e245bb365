/*
 * Static helpers in the partial form class, each taking its arguments as object, casting them to a
 * concrete Windows Forms, ADO.NET, charting, plot or configuration type, and doing one property
 * access or library call. A wrong argument type fails with InvalidCastException at the cast. A
 * null argument passes the cast but fails with NullReferenceException on the member access that
 * follows. No helper keeps state, so order matters only as the wrapped APIs need it: set dialog
 * properties before ShowCommonDialog and read GetFileName after it. An enumerator must get
 * MoveNextItem returning true before GetEnumeratorCurrent is read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using iHDataProcess;
using iHCollector.Functions;
using iHCollector.DataStruct;
using iHCollector.Controls;
using FCollector.Functions;
using FCollector.Controls;

namespace solviRio.SystemSet
{
    public partial class VelCaculateForm : Form
    {
        #region HELPERS

        internal static void CloseForm(object form)
        {
            ((Form)form).Close();
        }

        internal static bool GetRadioChecked(object radio)
        {
            return ((RadioButton)radio).Checked;
        }

        internal static decimal GetNumericValue(object numeric)
        {
            return ((NumericUpDown)numeric).Value;
        }

        internal static float DecimalToSingle(decimal value)
        {
            // A float keeps about seven significant digits, so 1.23456789m becomes roughly
            // 1.234568f.
            return Convert.ToSingle(value);
        }

        internal static short DecimalToInt16(decimal value)
        {
            // Convert.ToInt16 rounds halves to even: 2.5 gives 2 and 3.5 gives 4. A value outside
            // -32768..32767, such as 40000, throws OverflowException.
            return Convert.ToInt16(value);
        }

        internal static void SetDialogResult(object form, DialogResult result)
        {
            ((Form)form).DialogResult = result;
        }

        internal static void SetInitialDirectory(object dialog, object directory)
        {
            ((FileDialog)dialog).InitialDirectory = (string)directory;
        }

        internal static void SetFilter(object dialog, object filter)
        {
            ((FileDialog)dialog).Filter = (string)filter;
        }

        internal static void SetRestoreDirectory(object dialog, bool restore)
        {
            ((FileDialog)dialog).RestoreDirectory = restore;
        }

        internal static DialogResult ShowCommonDialog(object dialog)
        {
            // Blocks until the user closes the dialog. OK and Cancel are the usual results; only
            // OK means GetFileName holds a chosen path.
            return ((CommonDialog)dialog).ShowDialog();
        }

        internal static object GetGridDataSource(object grid)
        {
            return ((DataGridView)grid).DataSource;
        }

        internal static object GetFileName(object dialog)
        {
            return ((FileDialog)dialog).FileName;
        }

        internal static object ReadExcel(object fileName)
        {
            // Returns the reader's result unchanged as object. The caller must know its concrete
            // type, such as the DataTable that GetTableColumns expects.
            return ExcelDataProcess.ReadExcelData((string)fileName);
        }

        internal static void SetGridDataSource(object grid, object source)
        {
            ((DataGridView)grid).DataSource = source;
        }

        internal static object GetTableColumns(object table)
        {
            return ((DataTable)table).Columns;
        }

        internal static object GetColumnAt(object columns, int index)
        {
            return ((DataColumnCollection)columns)[index];
        }

        internal static object GetElevationText()
        {
            return solviRio.Properties.Resources.strElevation;
        }

        internal static void SetColumnName(object column, object name)
        {
            ((DataColumn)column).ColumnName = (string)name;
        }

        internal static object GetBehalfVelText()
        {
            return solviRio.Properties.Resources.strBehalfVel;
        }

        internal static object GetAvaVelText()
        {
            return solviRio.Properties.Resources.strAvaVel;
        }

        internal static Type TypeFromHandle(RuntimeTypeHandle handle)
        {
            // Turns a runtime handle into a Type, the same Type that typeof yields. AddTableColumn
            // uses it to set the column's data type.
            return Type.GetTypeFromHandle(handle);
        }

        internal static object AddTableColumn(object columns, object name, Type type)
        {
            // Returns the new DataColumn. A name already in the collection, compared
            // case-insensitively, throws DuplicateNameException.
            return ((DataColumnCollection)columns).Add((string)name, type);
        }

        internal static object GetTableRows(object table)
        {
            return ((DataTable)table).Rows;
        }

        internal static void ClearTableRows(object rows)
        {
            ((DataRowCollection)rows).Clear();
        }

        internal static object GetGridRows(object grid)
        {
            return ((DataGridView)grid).Rows;
        }

        internal static void ClearGridRows(object rows)
        {
            ((DataGridViewRowCollection)rows).Clear();
        }

        internal static object GetDataRowAt(object rows, int index)
        {
            return ((DataRowCollection)rows)[index];
        }

        internal static object GetRowItem(object row, int index)
        {
            return ((DataRow)row)[index];
        }

        internal static int AddGridRow(object rows)
        {
            // Returns the index of the added row, which GetGridRowAt can use to reach its cells.
            // Adding rows this way also fails on a data-bound grid.
            return ((DataGridViewRowCollection)rows).Add();
        }

        internal static object GetGridRowAt(object rows, int index)
        {
            return ((DataGridViewRowCollection)rows)[index];
        }

        internal static object GetRowCells(object row)
        {
            return ((DataGridViewRow)row).Cells;
        }

        internal static object GetCellAt(object cells, int index)
        {
            return ((DataGridViewCellCollection)cells)[index];
        }

        internal static void SetCellValue(object cell, object value)
        {
            ((DataGridViewCell)cell).Value = value;
        }

        internal static int GetDataCollectionCount(object collection)
        {
            // Works for DataColumnCollection and DataRowCollection, which share this base class.
            return ((InternalDataCollectionBase)collection).Count;
        }

        internal static object GetGridColumns(object grid)
        {
            return ((DataGridView)grid).Columns;
        }

        internal static object GetGridColumnAt(object columns, int index)
        {
            return ((DataGridViewColumnCollection)columns)[index];
        }

        internal static void SetColumnSortMode(object column, DataGridViewColumnSortMode mode)
        {
            ((DataGridViewColumn)column).SortMode = mode;
        }

        internal static int GetBaseCollectionCount(object collection)
        {
            // Accepts any BaseCollection-derived collection. A DataGridViewRowCollection does not
            // derive from it and fails the cast.
            return ((BaseCollection)collection).Count;
        }

        internal static void SetPlotMaxX(object plot, float value)
        {
            ((PlotViewer)plot).MaxX = value;
        }

        internal static void SetPlotMaxY(object plot, float value)
        {
            ((PlotViewer)plot).MaxY = value;
        }

        internal static void SetPlotMinY(object plot, float value)
        {
            ((PlotViewer)plot).MinY = value;
        }

        internal static Color GetBlackColor()
        {
            return Color.Black;
        }

        internal static object GetDataCollectionEnumerator(object collection)
        {
            // Pairs with MoveNextItem, GetEnumeratorCurrent and DisposeObject to walk a collection
            // by hand: call MoveNextItem before each read of Current and stop when it returns
            // false.
            return ((InternalDataCollectionBase)collection).GetEnumerator();
        }

        internal static object GetEnumeratorCurrent(object enumerator)
        {
            return ((System.Collections.IEnumerator)enumerator).Current;
        }

        internal static object GetItemArray(object row)
        {
            return ((DataRow)row).ItemArray;
        }

        internal static bool CheckNumericText(object text)
        {
            // Returns ToolFunction.Justice2's verdict on the text unchanged. A null string is
            // passed straight through to it.
            return ToolFunction.Justice2((string)text);
        }

        internal static float ToSingle(object value)
        {
            // Convert.ToSingle gives 0 for null. It throws InvalidCastException for DBNull and
            // FormatException for non-numeric text.
            return Convert.ToSingle(value);
        }

        internal static bool MoveNextItem(object enumerator)
        {
            return ((System.Collections.IEnumerator)enumerator).MoveNext();
        }

        internal static void DisposeObject(object disposable)
        {
            ((IDisposable)disposable).Dispose();
        }

        internal static int GetFloatListCount(object list)
        {
            return ((List<float>)list).Count;
        }

        internal static object PointListToArray(object list)
        {
            // Produces the PointF[] that AddLineData requires, since AddLineData casts its second
            // argument to that array type.
            return ((List<PointF>)list).ToArray();
        }

        internal static void AddLineData(object lineData, object points)
        {
            ((DisplayLineData)lineData).AddData((PointF[])points);
        }

        internal static void SetPlotDisplayData(object plot, object data)
        {
            ((PlotViewer)plot).SetDisplayData((DisplayBaseData)data);
        }

        internal static int AddGridRowObject(object rows, object row)
        {
            return ((DataGridViewRowCollection)rows).Add((DataGridViewRow)row);
        }

        internal static object GetSelectedRows(object grid)
        {
            return ((DataGridView)grid).SelectedRows;
        }

        internal static object GetBaseCollectionEnumerator(object collection)
        {
            return ((BaseCollection)collection).GetEnumerator();
        }

        internal static bool IsNewGridRow(object row)
        {
            // The grid's uncommitted new-entry row cannot be removed: Remove throws
            // InvalidOperationException for it. Test each row with this before RemoveGridRow.
            return ((DataGridViewRow)row).IsNewRow;
        }

        internal static void RemoveGridRow(object rows, object row)
        {
            ((DataGridViewRowCollection)rows).Remove((DataGridViewRow)row);
        }

        internal static object GetDataOutputText()
        {
            return solviRio.Properties.Resources.strDataOutput;
        }

        internal static void SetDialogTitle(object dialog, object title)
        {
            ((FileDialog)dialog).Title = (string)title;
        }

        internal static object GridToDataTable(object grid)
        {
            return ExcelDataProcess.DataGridViewToDatatable((DataGridView)grid);
        }

        internal static int GetFilterIndex(object dialog)
        {
            // FilterIndex is one-based. With a filter of two pairs, choosing the second pair gives
            // 2.
            return ((FileDialog)dialog).FilterIndex;
        }

        internal static bool WriteTableToExcel(object table, object fileName, int mode)
        {
            // The mode integer and the success flag pass through unchanged. Callers can pick
            // GetSaveCompletedText or GetSaveFailedText from the returned bool.
            return ExcelDataProcess.DataTableToExcel((DataTable)table, (string)fileName, mode);
        }

        internal static object GetSaveCompletedText()
        {
            return solviRio.Properties.Resources.strFileSaveCompleted;
        }

        internal static DialogResult ShowMessage(object text)
        {
            // A single-argument message box shows only an OK button, so this returns OK unless the
            // box is closed another way.
            return MessageBox.Show((string)text);
        }

        internal static object GetSaveFailedText()
        {
            return solviRio.Properties.Resources.strFileSaveFailed;
        }

        internal static double ToDouble(object value)
        {
            // Null converts to 0, and string values are parsed with the current culture.
            return Convert.ToDouble(value);
        }

        internal static double StringToDouble(object text)
        {
            return Convert.ToDouble((string)text);
        }

        internal static object DoubleListToArray(object list)
        {
            // The area helpers cast their inputs to double[], so List<double> data goes through
            // here first.
            return ((List<double>)list).ToArray();
        }

        internal static int GetDoubleListCount(object list)
        {
            return ((List<double>)list).Count;
        }

        internal static object MultiLineArea(object xValues, object yValues, int start, int end)
        {
            // The arrays and the start and end indexes go to HAreaCaculate.MultiLine unchanged,
            // and its result is returned as object.
            return HAreaCaculate.MultiLine((double[])xValues, (double[])yValues, start, end);
        }

        internal static decimal DoubleToDecimal(double value)
        {
            // NaN, infinities and magnitudes beyond about 7.9e28 throw OverflowException.
            return Convert.ToDecimal(value);
        }

        internal static void SetNumericValue(object numeric, decimal value)
        {
            ((NumericUpDown)numeric).Value = value;
        }

        internal static double DecimalToDouble(decimal value)
        {
            return Convert.ToDouble(value);
        }

        internal static decimal Int32ToDecimal(int value)
        {
            return Convert.ToDecimal(value);
        }

        internal static object MultiLineAreaFitted(object xValues, object yValues, object fitValues, int start, int end)
        {
            // Overload taking a third array of fitted values alongside x and y, with the same
            // start and end passed through.
            return HAreaCaculate.MultiLine((double[])xValues, (double[])yValues, (double[])fitValues, start, end);
        }

        internal static object GetChartSeries(object chart)
        {
            return ((System.Windows.Forms.DataVisualization.Charting.Chart)chart).Series;
        }

        internal static void ClearSeries(object series)
        {
            ((System.Collections.ObjectModel.Collection<System.Windows.Forms.DataVisualization.Charting.Series>)series).Clear();
        }

        internal static void SetControlVisible(object control, bool visible)
        {
            ((Control)control).Visible = visible;
        }

        internal static object GetStartupPath()
        {
            // The path has no trailing separator, so a file name joined with ConcatTwo needs its
            // own leading separator.
            return Application.StartupPath;
        }

        internal static object ConcatTwo(object first, object second)
        {
            // string.Concat treats a null part as empty, so ("a", null) gives "a".
            return string.Concat((string)first, (string)second);
        }

        internal static object LoadLastParameters(object config, object keys, object section, object fileName)
        {
            // Keys, section and file name go to LastConfig.LoadLastPara unchanged, and its result
            // is returned as object.
            return ((LastConfig)config).LoadLastPara((string[])keys, (string)section, (string)fileName);
        }

        internal static void SetControlEnabled(object control, bool enabled)
        {
            ((Control)control).Enabled = enabled;
        }

        internal static VelParam GetLineParam(object line)
        {
            return ((HSurveyLine)line).CurParam;
        }

        internal static object SubstringFrom(object text, int start)
        {
            // start equal to the length yields an empty string; a larger start throws
            // ArgumentOutOfRangeException. For example, ("abc", 1) gives "bc".
            return ((string)text).Substring(start);
        }

        internal static int ParseInt(object text)
        {
            // Unlike the Convert helpers, int.Parse throws ArgumentNullException on null and
            // FormatException on text with a decimal point, such as "3.0".
            return int.Parse((string)text);
        }

        internal static object SplitText(object text, object separators)
        {
            // Empty entries are kept: "1,,2" split on ',' gives three parts, the middle one empty.
            return ((string)text).Split((char[])separators);
        }

        internal static int GetStringListCount(object list)
        {
            return ((List<string>)list).Count;
        }

        internal static decimal ParseDecimal(object text)
        {
            // Throws ArgumentNullException on null, where StringToDecimal returns 0 for the same
            // input. Both parse with the current culture.
            return decimal.Parse((string)text);
        }

        internal static void SetRadioChecked(object radio, bool value)
        {
            ((RadioButton)radio).Checked = value;
        }

        internal static decimal StringToDecimal(object text)
        {
            return Convert.ToDecimal((string)text);
        }

        internal static void SetCommandIQ(object command, object value)
        {
            ((iHFlowCommand)command).IQ = (string)value;
        }

        internal static object ConcatArray(object parts)
        {
            return string.Concat((string[])parts);
        }

        internal static void SetCommandIV(object command, object value)
        {
            ((iHFlowCommand)command).IV = (string)value;
        }

        internal static object ConcatFour(object first, object second, object third, object fourth)
        {
            return string.Concat((string)first, (string)second, (string)third, (string)fourth);
        }

        internal static void SetCommandIS(object command, object value)
        {
            ((iHFlowCommand)command).IS = (string)value;
        }

        internal static object GetCommandIQ(object command)
        {
            return ((iHFlowCommand)command).IQ;
        }

        internal static bool WriteIniValue(object config, object section, object key, object value)
        {
            // Section, key and value go to LastConfig.INIWriteValue unchanged, and its bool result
            // is returned as given.
            return ((LastConfig)config).INIWriteValue((string)section, (string)key, (string)value);
        }

        internal static object GetCommandIV(object command)
        {
            return ((iHFlowCommand)command).IV;
        }

        internal static object GetCommandIS(object command)
        {
            return ((iHFlowCommand)command).IS;
        }

        internal static object GetControlName(object control)
        {
            return ((Control)control).Name;
        }

        internal static bool TextContains(object text, object part)
        {
            // string.Contains(string) is ordinal and case-sensitive, and a null part throws
            // ArgumentNullException.
            return ((string)text).Contains((string)part);
        }

        internal static decimal GetNumericMaximum(object numeric)
        {
            return ((NumericUpDown)numeric).Maximum;
        }

        internal static bool IsGreater(decimal left, decimal right)
        {
            // Strict comparison: equal values give false. A value equal to the control's Maximum
            // therefore still passes as in range.
            return left > right;
        }

        internal static decimal GetNumericMinimum(object numeric)
        {
            return ((NumericUpDown)numeric).Minimum;
        }

        internal static bool IsLess(decimal left, decimal right)
        {
            return left < right;
        }

        internal static decimal AddDecimal(decimal left, decimal right)
        {
            // Decimal addition is always checked and throws OverflowException past about 7.9e28,
            // whatever the project's overflow setting.
            return left + right;
        }

        internal static decimal CastToDecimal(int value)
        {
            // Implicit int-to-decimal widening is exact for every int, giving the same result as
            // Int32ToDecimal.
            return value;
        }

        #endregion
    }
}
