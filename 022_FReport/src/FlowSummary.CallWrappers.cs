/*
 * Gathers static one-statement helpers for the FlowSummary docking form. Each helper takes its
 * targets as plain object, casts them to a WinForms, ADO.NET, resource or unit type, and then
 * reads a property, writes a property or makes one call. The helpers fall into groups: setting up
 * the grid and its backing DataTable, fetching localized header texts, reading and converting
 * measurement units, and reading cells from grid events. Apart from the static
 * IFlowSys.IsSelectLineName that one helper writes, they keep no state, so their call order does
 * not matter. Because the arguments are untyped, a wrong object type shows up as an
 * InvalidCastException inside the helper rather than as a compile error at the caller.
 */
using FCollector.DataStruct;
using FReport.Properties;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
namespace FReport
{
    public partial class FlowSummary : DockContent
    {
        /// <summary>
        /// Every helper here carries NoInlining, so the JIT keeps each one as a real call. This one
        /// reads the icon from the ResourceLibrary resources and returns it untyped, ready to be
        /// passed to SetFormIcon.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHydroFlowIcon()
        {
            return ResourceLibrary.Properties.Resource.SLHydroFlow;
        }

        /// <summary>
        /// The cast to Icon throws InvalidCastException if the object passed in is some other type,
        /// such as a Bitmap, so this helper works with GetHydroFlowIcon only while that resource is
        /// an Icon.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormIcon(object form, object icon)
        {
            ((Form)form).Icon = (Icon)icon;
        }

        /// <summary>
        /// Returns a constant. Because inlining is disabled, the JIT cannot fold the value into the
        /// caller, so a branch that tests it is still decided by a call at run time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysTrue()
        {
            return true;
        }

        /// <summary>
        /// Counterpart of AlwaysTrue: returns false, also through a call that is not inlined.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysFalse()
        {
            return false;
        }

        /// <summary>
        /// When AutoGenerateColumns is on, assigning a DataTable makes the grid create one column
        /// per DataColumn. The column-index helpers below only find those columns after this call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGridDataSource(object grid, object dataSource)
        {
            ((DataGridView)grid).DataSource = dataSource;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGridColumns(object grid)
        {
            return ((DataGridView)grid).Columns;
        }

        /// <summary>
        /// The indexer throws ArgumentOutOfRangeException when the index is negative or not below
        /// the column count.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGridColumnAt(object columns, int index)
        {
            return ((DataGridViewColumnCollection)columns)[index];
        }

        /// <summary>
        /// Works on any DataGridViewBand, whether column or row. Freezing a column also freezes
        /// every column shown to its left, so freezing index 2 keeps columns 0 through 2 fixed
        /// while the rest scroll.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBandFrozen(object band, bool frozen)
        {
            ((DataGridViewBand)band).Frozen = frozen;
        }

        /// <summary>
        /// The grid-wide style is the fallback for every cell whose own, row or column style leaves
        /// a value unset. An alignment set here therefore reaches all such cells at once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGridDefaultCellStyle(object grid)
        {
            return ((DataGridView)grid).DefaultCellStyle;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCellStyleAlignment(object style, DataGridViewContentAlignment alignment)
        {
            ((DataGridViewCellStyle)style).Alignment = alignment;
        }

        /// <summary>
        /// WinForms rejects widths below 2 with ArgumentOutOfRangeException. If the column's
        /// current Width is below the new minimum, the Width is raised to match it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetColumnMinimumWidth(object column, int width)
        {
            ((DataGridViewColumn)column).MinimumWidth = width;
        }

        /// <summary>
        /// Returns the band's own style, so changes to it override the grid-wide default only for
        /// that one column or row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBandDefaultCellStyle(object band)
        {
            return ((DataGridViewBand)band).DefaultCellStyle;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTableColumns(object table)
        {
            return ((DataTable)table).Columns;
        }

        /// <summary>
        /// The DataColumnCollection indexer throws IndexOutOfRangeException for an index outside 0
        /// to Count-1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDataColumnAt(object columns, int index)
        {
            return ((DataColumnCollection)columns)[index];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDataColumnName(object column)
        {
            return ((DataColumn)column).ColumnName;
        }

        /// <summary>
        /// Accepts any InternalDataCollectionBase, such as the column collection from
        /// GetTableColumns or the row collection from GetTableRows. A grid collection fails this
        /// cast and needs GetBaseCollectionCount instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetDataCollectionCount(object collection)
        {
            return ((InternalDataCollectionBase)collection).Count;
        }

        /// <summary>
        /// With NotSortable, clicking the header no longer reorders the rows or shows a sort glyph.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetColumnSortMode(object column, DataGridViewColumnSortMode sortMode)
        {
            ((DataGridViewColumn)column).SortMode = sortMode;
        }

        /// <summary>
        /// Accepts a BaseCollection such as the DataGridViewColumnCollection from GetGridColumns.
        /// The grid's row collection does not derive from BaseCollection, so the row total comes
        /// from GetGridRowCount.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetBaseCollectionCount(object collection)
        {
            return ((BaseCollection)collection).Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGridRows(object grid)
        {
            return ((DataGridView)grid).Rows;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGridRowAt(object rows, int index)
        {
            return ((DataGridViewRowCollection)rows)[index];
        }

        /// <summary>
        /// Setting ReadOnly on a column makes every cell in it read-only even while the grid itself
        /// is editable.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBandReadOnly(object band, bool readOnly)
        {
            ((DataGridViewBand)band).ReadOnly = readOnly;
        }

        /// <summary>
        /// RowCount includes the blank new-row placeholder when AllowUserToAddRows is true. In that
        /// case a table with 5 data rows reports 6.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetGridRowCount(object grid)
        {
            return ((DataGridView)grid).RowCount;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetControlHeight(object control)
        {
            return ((Control)control).Height;
        }

        /// <summary>
        /// Size is a struct, so the caller receives a copy; changing that copy does not change the
        /// control's minimum.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Size GetControlMinimumSize(object control)
        {
            return ((Control)control).MinimumSize;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlHeight(object control, int height)
        {
            ((Control)control).Height = height;
        }

        /// <summary>
        /// Writes the shared static IFlowSys.IsSelectLineName, so every reader of that field sees
        /// the chosen name, not only this form. A non-string object throws InvalidCastException;
        /// null is stored as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetIsSelectLineName(object lineName)
        {
            IFlowSys.IsSelectLineName = (string)lineName;
        }

        /// <summary>
        /// A null list passes the cast and then throws NullReferenceException when Count is read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetSurveyLineCount(object lines)
        {
            return ((List<FSurveyLine>)lines).Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemText(object item, object text)
        {
            ((ToolStripItem)item).Text = (string)text;
        }

        /// <summary>
        /// Each call adds another subscription, so calling it twice for one header cell makes the
        /// handler run twice per click. The handler must be a HeaderEventHander delegate or the
        /// cast throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddCheckBoxClickedHandler(object headerCell, object handler)
        {
            ((FlowSummary.DatagridviewCheckboxHeaderCell)headerCell).OnCheckBoxClicked += (FlowSummary.DatagridviewCheckboxHeaderCell.HeaderEventHander)handler;
        }

        /// <summary>
        /// Replaces the column's header cell, for example with the checkbox header cell whose click
        /// event is wired through AddCheckBoxClickedHandler.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetColumnHeaderCell(object column, object headerCell)
        {
            ((DataGridViewColumn)column).HeaderCell = (DataGridViewColumnHeaderCell)headerCell;
        }

        /// <summary>
        /// The handle keeps the target reachable until Free is called on it. With
        /// GCHandleType.Pinned the object must be blittable, otherwise Alloc throws
        /// ArgumentException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static GCHandle AllocHandle(object target, GCHandleType type)
        {
            return GCHandle.Alloc(target, type);
        }

        /// <summary>
        /// GCHandle.FromIntPtr turns the returned IntPtr back into the same handle, so the object
        /// can be carried through code that only passes pointers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static IntPtr HandleToIntPtr(GCHandle handle)
        {
            return GCHandle.ToIntPtr(handle);
        }

        /// <summary>
        /// Like every Resources getter here, this reads the string through the generated
        /// ResourceManager, so the text follows Resources.Culture, or the current UI culture when
        /// that is unset.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAllCheckText()
        {
            return Resources.strAllCheck;
        }

        /// <summary>
        /// Gives the same Type object that typeof yields for the type the handle names.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
        {
            return Type.GetTypeFromHandle(handle);
        }

        /// <summary>
        /// Throws DuplicateNameException when the table already has a column of that name, compared
        /// case-insensitively, so the texts used as column names must all differ.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AddDataColumn(object columns, object columnName, Type type)
        {
            return ((DataColumnCollection)columns).Add((string)columnName, type);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMeasureNameText()
        {
            return Resources.strMeasureName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStartEdgeText()
        {
            return Resources.strStartEdge;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPingCollectNumText()
        {
            return Resources.strPingCollectNum;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStartTimeText()
        {
            return Resources.strStartTime;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTotalQ1Text()
        {
            return Resources.strTotalQ1;
        }

        /// <summary>
        /// Returns the flow unit chosen in the unit system. Its type matches the second argument of
        /// ChangeFlow, and the value can also be passed to GetUnitName for display.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static FCollector.Functions.FlowUnit GetFlowUnit(object unitSystem)
        {
            return ((FCollector.Functions.UnitSystem)unitSystem).Flowunit;
        }

        /// <summary>
        /// The unit enum arrives boxed as object and is passed through unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUnitName(object unit)
        {
            return FCollector.Functions.UnitSystem.GetUnitName(unit);
        }

        /// <summary>
        /// String.Concat treats a null argument as empty, so a missing piece simply drops out; an
        /// argument that is not a string fails the cast before the concatenation runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object Concat4(object a, object b, object c, object d)
        {
            return string.Concat((string)a, (string)b, (string)c, (string)d);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRelativelyPoorText()
        {
            return Resources.strRelativelyPoor;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTotalAreaText()
        {
            return Resources.strTotalArea;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static FCollector.Functions.AreaUnit GetAreaUnit(object unitSystem)
        {
            return ((FCollector.Functions.UnitSystem)unitSystem).Areaunit;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAverageDischargeText()
        {
            return Resources.strAverageDischarge;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static FCollector.Functions.VelocityUnit GetVelocityUnit(object unitSystem)
        {
            return ((FCollector.Functions.UnitSystem)unitSystem).Velocityunit;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFlowRateText()
        {
            return Resources.strFlowRate;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFlowDirectionText()
        {
            return Resources.strFlowDirection;
        }

        /// <summary>
        /// Two-part form of Concat4, with the same handling of null and non-string arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object Concat2(object a, object b)
        {
            return string.Concat((string)a, (string)b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMaxFlowRateText()
        {
            return Resources.strMaxFlowRate;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBoatSpeedText()
        {
            return Resources.strBoatSpeed;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static FCollector.Functions.SpeedUnit GetSpeedUnit(object unitSystem)
        {
            return ((FCollector.Functions.UnitSystem)unitSystem).Speedunit;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHeadText()
        {
            return Resources.strHead;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAreaDivideByWidthText()
        {
            return Resources.strAreaDivideByWidth;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static FCollector.Functions.LengthUnit GetLengthUnit(object unitSystem)
        {
            return ((FCollector.Functions.UnitSystem)unitSystem).Lengthunit;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetActualTrafficRateText()
        {
            return Resources.strActualTrafficRate;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWaterDepth1Text()
        {
            return Resources.strWaterDepth1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMaxWaterDepthText()
        {
            return Resources.strMaxWaterDepth;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRiverWidthText()
        {
            return Resources.strRiverWidth;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPathLength1Text()
        {
            return Resources.strPathLength1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLineDis1Text()
        {
            return Resources.strLineDis1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLeft1Text()
        {
            return Resources.strLeft1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRight1Text()
        {
            return Resources.strRight1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFlowRateReferenceText()
        {
            return Resources.strFlowRateReference;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWaterDepthReferenceText()
        {
            return Resources.strWaterDepthReference;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetQtopText()
        {
            return Resources.strQtop;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetQbottomText()
        {
            return Resources.strQbottom;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetQleftText()
        {
            return Resources.strQleft;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetQrightText()
        {
            return Resources.strQright;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLeftText()
        {
            return Resources.strLeft;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRightText()
        {
            return Resources.strRight;
        }

        /// <summary>
        /// Passes the integer straight to BadlineToString and returns its result untyped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBadlineText(int para)
        {
            return BadlineToString(para);
        }

        /// <summary>
        /// Math.Abs(-3.5) gives 3.5; NaN stays NaN.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double AbsValue(double value)
        {
            return Math.Abs(value);
        }

        /// <summary>
        /// Hands the value and target unit to iFlowUnit.ChangeFlowUnit. The Change helpers below do
        /// the same for area, velocity, speed and length, each taking the enum from its matching
        /// Get...Unit helper.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double ChangeFlow(double value, FCollector.Functions.FlowUnit unit)
        {
            return iFlowUnit.ChangeFlowUnit(value, unit);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double ChangeArea(double value, FCollector.Functions.AreaUnit unit)
        {
            return iFlowUnit.ChangeAreaUnit(value, unit);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double ChangeVelocity(double value, FCollector.Functions.VelocityUnit unit)
        {
            return iFlowUnit.ChangeVelocityUnit(value, unit);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double ChangeSpeed(double value, FCollector.Functions.SpeedUnit unit)
        {
            return iFlowUnit.ChangeSpeedUnit(value, unit);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double ChangeLength(double value, FCollector.Functions.LengthUnit unit)
        {
            return iFlowUnit.ChangeLengthUnit(value, unit);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTableRows(object table)
        {
            return ((DataTable)table).Rows;
        }

        /// <summary>
        /// Passes the integer straight to ReferenceToString and returns its result untyped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetReferenceText(int para)
        {
            return ReferenceToString(para);
        }

        /// <summary>
        /// Values are matched to columns by position. Passing more values than the table has
        /// columns throws ArgumentException; passing fewer leaves the remaining columns at their
        /// default values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AddDataRow(object rows, object values)
        {
            return ((DataRowCollection)rows).Add((object[])values);
        }

        /// <summary>
        /// Compares string contents rather than references. Two nulls count as equal, and null
        /// against any text does not.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringEquals(object a, object b)
        {
            return (string)a == (string)b;
        }

        /// <summary>
        /// Parses using the current culture, so "1.5" reads as 1.5 where the period is the decimal
        /// separator but can fail or mean something else where it is not. Text that cannot be
        /// parsed throws FormatException; a null string gives 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double ParseDouble(object text)
        {
            return Convert.ToDouble((string)text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBottomTrackText()
        {
            return Resources.strBottomTrack;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNoneText()
        {
            return Resources.strNone;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBottomDepthText()
        {
            return Resources.strBottomDepth;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRiverDepthText()
        {
            return Resources.strRiverDepth;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMaxCellDepthText()
        {
            return Resources.strMaxCellDepth;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAverageText()
        {
            return Resources.strAverage;
        }

        /// <summary>
        /// Rounds halves to even, so RoundValue(0.125, 2) gives 0.12, not 0.13. A digits value
        /// outside 0 to 15 throws ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double RoundValue(double value, int digits)
        {
            return Math.Round(value, digits);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStandardDeviationText()
        {
            return Resources.strStandardDeviation;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStandardDeviationToAverageText()
        {
            return Resources.strStandardDeviationToAverage;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetRedColor()
        {
            return Color.Red;
        }

        /// <summary>
        /// Sets the text color only in this style object. A cell, row or column style with its own
        /// ForeColor still takes precedence where it applies.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCellStyleForeColor(object style, Color color)
        {
            ((DataGridViewCellStyle)style).ForeColor = color;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetBlackColor()
        {
            return Color.Black;
        }

        /// <summary>
        /// Clear sets Count to 0 but keeps the list's capacity, so refilling it to a similar size
        /// does not reallocate.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearDoubleList(object list)
        {
            ((List<double>)list).Clear();
        }

        /// <summary>
        /// RowIndex is -1 when the event comes from the column header row, so check it before using
        /// it to index cells.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetCellEventRowIndex(object e)
        {
            return ((DataGridViewCellEventArgs)e).RowIndex;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetCellEventColumnIndex(object e)
        {
            return ((DataGridViewCellEventArgs)e).ColumnIndex;
        }

        /// <summary>
        /// The indexer takes the column first and then the row, so GetGridCell(grid, 3, 0) is the
        /// fourth column of the first row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGridCell(object grid, int columnIndex, int rowIndex)
        {
            return ((DataGridView)grid)[columnIndex, rowIndex];
        }

        /// <summary>
        /// Value is untyped; for bound cells with no data it can be null or DBNull.Value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCellValue(object cell)
        {
            return ((DataGridViewCell)cell).Value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCellValue(object cell, object value)
        {
            ((DataGridViewCell)cell).Value = value;
        }

        /// <summary>
        /// Commits the current cell edit. It returns false when the value cannot be committed, for
        /// example when it fails to parse, and the cell then stays in edit mode.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool EndGridEdit(object grid)
        {
            return ((DataGridView)grid).EndEdit();
        }

        /// <summary>
        /// On a form shown with ShowDialog, setting any value other than None closes the form and
        /// makes ShowDialog return that value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDialogResult(object form, DialogResult result)
        {
            ((Form)form).DialogResult = result;
        }

        /// <summary>
        /// Throws InvalidOperationException when the row is the uncommitted new row, and
        /// ArgumentException when it does not belong to this collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveGridRow(object rows, object row)
        {
            ((DataGridViewRowCollection)rows).Remove((DataGridViewRow)row);
        }

        /// <summary>
        /// For header cells the index is -1: the column header row has RowIndex -1, and the row
        /// header column has ColumnIndex -1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetPaintingColumnIndex(object e)
        {
            return ((DataGridViewCellPaintingEventArgs)e).ColumnIndex;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetPaintingRowIndex(object e)
        {
            return ((DataGridViewCellPaintingEventArgs)e).RowIndex;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowCells(object row)
        {
            return ((DataGridViewRow)row).Cells;
        }

        /// <summary>
        /// The index is the cell's column index within the row; GetCellAt(GetRowCells(row), 0) is
        /// the row's first cell.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCellAt(object cells, int index)
        {
            return ((DataGridViewCellCollection)cells)[index];
        }
    }
}
