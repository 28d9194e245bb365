/*
 * Static helpers that each take their arguments as object, cast them to a concrete type (a
 * WinForms grid, control, dialog or form, an ADO.NET table, a Spire.Xls workbook or sheet, a unit
 * system), then do one read, write or call. Because of these casts, passing the wrong runtime type
 * throws InvalidCastException inside the helper, not at the call site. The helpers fall into
 * groups: grid and control layout, check-box wiring, table column and row building, localized
 * resource text and unit conversion, and a file dialog followed by Excel load, page setup and
 * save. Every helper is marked NoInlining, so each call stays a separate stack frame.
 */
using FCollector.DataStruct;
using FCollector.Document;
using FCollector.Functions;
using Spire.Xls;
using Spire.Xls.Collections;
using Spire.Xls.Core.Spreadsheet;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using static FCollector.DataStruct.FSurveyLine;

namespace FReport
{
    public partial class FlowSummary_old1 : DockContent
    {

        /// <summary>
        /// Reads the on-screen rectangle of one grid cell: b is the column index, c the row index,
        /// and d asks WinForms to clip the rectangle to the visible part of the cell (cutOverflow).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Rectangle GridCellDisplayRectangle(object a, int b, int c, bool d)
        {
            return ((DataGridView)a).GetCellDisplayRectangle(b, c, d);
        }

        /// <summary>
        /// Gives a column's current pixel width, which changes as the user resizes the column.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GridColumnWidth(object a)
        {
            return ((DataGridViewColumn)a).Width;
        }

        /// <summary>
        /// Moves a control within its parent's client coordinates; the Point must already be in
        /// that space, such as a value derived from GridCellDisplayRectangle.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlLocation(object a, Point b)
        {
            ((Control)a).Location = b;
        }

        /// <summary>
        /// Subscribes b, which must be an EventHandler, to the check box's CheckedChanged event.
        /// Each call adds one more subscription, so wiring the same handler twice makes it run
        /// twice per toggle.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddCheckedChangedHandler(object a, object b)
        {
            ((CheckBox)a).CheckedChanged += (EventHandler)b;
        }

        /// <summary>
        /// Returns the control's child collection typed as object, so that it can be handed
        /// straight to AddChildControl.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetChildControls(object a)
        {
            return ((Control)a).Controls;
        }

        /// <summary>
        /// Adds a child to a collection taken from GetChildControls. Adding a control that already
        /// has a parent moves it to this one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddChildControl(object a, object b)
        {
            ((Control.ControlCollection)a).Add((Control)b);
        }

        /// <summary>
        /// Count of a List&lt;bool&gt;; zero for an empty list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int BoolListCount(object a)
        {
            return ((List<bool>)a).Count;
        }

        /// <summary>
        /// Removes one row from a grid's row collection; the row object must belong to that
        /// collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveGridRow(object a, object b)
        {
            ((DataGridViewRowCollection)a).Remove((DataGridViewRow)b);
        }

        /// <summary>
        /// Row height in pixels, for use in layout math together with GridCellDisplayRectangle and
        /// GetControlHeight.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GridRowHeight(object a)
        {
            return ((DataGridViewRow)a).Height;
        }

        /// <summary>
        /// Width of any Control in pixels.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetControlWidth(object a)
        {
            return ((Control)a).Width;
        }

        /// <summary>
        /// Returns the same Control.Width value as GetControlWidth.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetControlWidthOf(object a)
        {
            return ((Control)a).Width;
        }

        /// <summary>
        /// Number of rows in a grid row collection. If the grid allows adding rows, its new-row
        /// placeholder is counted too.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GridRowCount(object a)
        {
            return ((DataGridViewRowCollection)a).Count;
        }

        /// <summary>
        /// Shows or hides a control; a hidden control stays in its parent's collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlVisible(object a, bool b)
        {
            ((Control)a).Visible = b;
        }

        /// <summary>
        /// Current height of a control in pixels.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetControlHeight(object a)
        {
            return ((Control)a).Height;
        }

        /// <summary>
        /// Minimum size of a control. Read it before calling SetControlHeight, because WinForms
        /// will not let a control shrink below this size.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Size GetControlMinimumSize(object a)
        {
            return ((Control)a).MinimumSize;
        }

        /// <summary>
        /// Sets the height of a control. WinForms clamps the value to the control's MinimumSize and
        /// MaximumSize; for example, a request of 10 with a minimum height of 20 ends up as 20.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlHeight(object a, int b)
        {
            ((Control)a).Height = b;
        }

        /// <summary>
        /// Current Checked state of a check box.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsCheckBoxChecked(object a)
        {
            return ((CheckBox)a).Checked;
        }

        /// <summary>
        /// Returns the control's Name property, typed as object so it can be passed to
        /// StringEquals.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControlName(object a)
        {
            return ((Control)a).Name;
        }

        /// <summary>
        /// Compares by string value, not by reference. Two nulls are equal; a null and any non-null
        /// string are not.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringEquals(object a, object b)
        {
            return (string)a == (string)b;
        }

        /// <summary>
        /// Writes IFlowSys.IsSelectLineName, a static value that every part of the program reading
        /// IFlowSys sees. A non-string argument throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSelectLineName(object a)
        {
            IFlowSys.IsSelectLineName = (string)a;
        }

        /// <summary>
        /// Number of survey lines in a List&lt;FSurveyLine&gt;; zero when the list is empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int SurveyLineCount(object a)
        {
            return ((List<FSurveyLine>)a).Count;
        }

        /// <summary>
        /// Sets the caption of a menu or toolbar item.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemText(object a, object b)
        {
            ((ToolStripItem)a).Text = (string)b;
        }

        /// <summary>
        /// Localized text from the resources; the generated Resources class picks the culture
        /// through its Culture property.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AllCheckText()
        {
            return Properties.Resources.strAllCheck;
        }

        /// <summary>
        /// Sets the display caption of a table column. Unlike the column name, the caption does not
        /// have to be unique.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetColumnCaption(object a, object b)
        {
            ((DataColumn)a).Caption = (string)b;
        }

        /// <summary>
        /// Localized text that pairs with AllCheckText, for the opposite state of a select-all
        /// toggle.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AllNoCheckText()
        {
            return Properties.Resources.strAllNoCheck;
        }

        /// <summary>
        /// Number of check boxes in a List&lt;CheckBox&gt;.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int CheckBoxListCount(object a)
        {
            return ((List<CheckBox>)a).Count;
        }

        /// <summary>
        /// Allocates a GC handle of the given type for object a. The handle keeps a reachable until
        /// it is freed with GCHandle.Free. A Pinned handle also needs a blittable object and fixes
        /// its address in memory.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static GCHandle AllocHandle(object a, GCHandleType b)
        {
            return GCHandle.Alloc(a, b);
        }

        /// <summary>
        /// Turns a handle into an IntPtr that GCHandle.FromIntPtr can turn back into the same
        /// handle.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static IntPtr HandleToIntPtr(GCHandle a)
        {
            return GCHandle.ToIntPtr(a);
        }

        /// <summary>
        /// Resolves a metadata token against the module that contains FlowSummary_old1 and returns
        /// its runtime type handle. A token that does not name a type in that module throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeTypeHandle ResolveTypeHandle(int token)
        {
            return typeof(FReport.FlowSummary_old1).Module.ResolveType(token).TypeHandle;
        }

        /// <summary>
        /// Gets the Type for a handle, such as one from ResolveTypeHandle; together the two calls
        /// turn a token into a Type that AddDataColumn can use.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type TypeFromHandle(RuntimeTypeHandle a)
        {
            return Type.GetTypeFromHandle(a);
        }

        /// <summary>
        /// Adds a column with name b and type c, and returns the new DataColumn. A name already in
        /// use in the table throws DuplicateNameException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AddDataColumn(object a, object b, Type c)
        {
            return ((DataColumnCollection)a).Add((string)b, c);
        }

        /// <summary>
        /// Localized header text. This helper and the other parameterless resource getters below
        /// each return one string from Properties.Resources and nothing else.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object MeasureNameText()
        {
            return Properties.Resources.strMeasureName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object StartEdgeText()
        {
            return Properties.Resources.strStartEdge;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object PingCollectNumText()
        {
            return Properties.Resources.strPingCollectNum;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object StartTimeText()
        {
            return Properties.Resources.strStartTime;
        }

        /// <summary>
        /// Localized header text for the total discharge column. It is meant to be joined with a
        /// unit name through ConcatFour.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object TotalQText()
        {
            return Properties.Resources.strTotalQ1;
        }

        /// <summary>
        /// Reads the flow unit currently chosen in the unit system. That value is passed to
        /// GetUnitNameOf for the header text and to ToFlowUnit for the cell values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static FlowUnit GetFlowUnit(object a)
        {
            return ((UnitSystem)a).Flowunit;
        }

        /// <summary>
        /// Passes the boxed unit value to UnitSystem.GetUnitName and returns the text it gives
        /// back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUnitNameOf(object a)
        {
            return UnitSystem.GetUnitName(a);
        }

        /// <summary>
        /// Joins four strings in order, with null treated as empty; for example "Q", "(", "m3/s",
        /// ")" gives "Q(m3/s)".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatFour(object a, object b, object c, object d)
        {
            return string.Concat((string)a, (string)b, (string)c, (string)d);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object TotalAreaText()
        {
            return Properties.Resources.strTotalArea;
        }

        /// <summary>
        /// Area unit from the unit system; pairs with ToAreaUnit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static AreaUnit GetAreaUnit(object a)
        {
            return ((UnitSystem)a).Areaunit;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AverageDischargeText()
        {
            return Properties.Resources.strAverageDischarge;
        }

        /// <summary>
        /// Velocity unit from the unit system; pairs with ToVelocityUnit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static VelocityUnit GetVelocityUnit(object a)
        {
            return ((UnitSystem)a).Velocityunit;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FlowRateText()
        {
            return Properties.Resources.strFlowRate;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FlowDirectionText()
        {
            return Properties.Resources.strFlowDirection;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object MaxFlowRateText()
        {
            return Properties.Resources.strMaxFlowRate;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object BoatSpeedText()
        {
            return Properties.Resources.strBoatSpeed;
        }

        /// <summary>
        /// Speed unit from the unit system; pairs with ToSpeedUnit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static SpeedUnit GetSpeedUnit(object a)
        {
            return ((UnitSystem)a).Speedunit;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object HeadText()
        {
            return Properties.Resources.strHead;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AreaDivideByWidthText()
        {
            return Properties.Resources.strAreaDivideByWidth;
        }

        /// <summary>
        /// Length unit from the unit system; pairs with ToLengthUnit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static LengthUnit GetLengthUnit(object a)
        {
            return ((UnitSystem)a).Lengthunit;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ActualTrafficRateText()
        {
            return Properties.Resources.strActualTrafficRate;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object RelativelyPoorText()
        {
            return Properties.Resources.strRelativelyPoor;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object WaterDepthText()
        {
            return Properties.Resources.strWaterDepth1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object MaxWaterDepthText()
        {
            return Properties.Resources.strMaxWaterDepth;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object RiverWidthText()
        {
            return Properties.Resources.strRiverWidth;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object PathLengthText()
        {
            return Properties.Resources.strPathLength1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LineDisText()
        {
            return Properties.Resources.strLineDis1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FlowRateReferenceText()
        {
            return Properties.Resources.strFlowRateReference;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object WaterDepthReferenceText()
        {
            return Properties.Resources.strWaterDepthReference;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LeftText()
        {
            return Properties.Resources.strLeft;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object RightText()
        {
            return Properties.Resources.strRight;
        }

        /// <summary>
        /// Forwards the integer code to BadlineToString and returns the text for it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object BadlineText(int para)
        {
            return BadlineToString(para);
        }

        /// <summary>
        /// Magnitude of a value, so that for example -2.5 becomes 2.5 before it is shown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double AbsValue(double a)
        {
            return Math.Abs(a);
        }

        /// <summary>
        /// Passes a raw value and a target unit to iFlowUnit.ChangeFlowUnit and returns its result.
        /// The four conversion helpers that follow do the same for area, velocity, speed and
        /// length.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double ToFlowUnit(double a, FlowUnit b)
        {
            return iFlowUnit.ChangeFlowUnit(a, b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double ToAreaUnit(double a, AreaUnit b)
        {
            return iFlowUnit.ChangeAreaUnit(a, b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double ToVelocityUnit(double a, VelocityUnit b)
        {
            return iFlowUnit.ChangeVelocityUnit(a, b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double ToSpeedUnit(double a, SpeedUnit b)
        {
            return iFlowUnit.ChangeSpeedUnit(a, b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double ToLengthUnit(double a, LengthUnit b)
        {
            return iFlowUnit.ChangeLengthUnit(a, b);
        }

        /// <summary>
        /// Returns the table's row collection as object, for use with AddDataRow.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTableRows(object a)
        {
            return ((DataTable)a).Rows;
        }

        /// <summary>
        /// Forwards the integer code to ReferenceToString and returns the text for it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReferenceText(int para)
        {
            return ReferenceToString(para);
        }

        /// <summary>
        /// Appends a row built from an object array, with values matched to the columns by
        /// position. An array longer than the column count throws ArgumentException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AddDataRow(object a, object b)
        {
            return ((DataRowCollection)a).Add((object[])b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AverageText()
        {
            return Properties.Resources.strAverage;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object StandardDeviationText()
        {
            return Properties.Resources.strStandardDeviation;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object StandardDeviationToAverageText()
        {
            return Properties.Resources.strStandardDeviationToAverage;
        }

        /// <summary>
        /// Parses with the current culture's number format, so "1.5" parses only where '.' is the
        /// decimal separator. Null gives 0; malformed text throws FormatException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double ParseDouble(object a)
        {
            return Convert.ToDouble((string)a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object BottomTrackText()
        {
            return Properties.Resources.strBottomTrack;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object NoneText()
        {
            return Properties.Resources.strNone;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object BottomDepthText()
        {
            return Properties.Resources.strBottomDepth;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object RiverDepthText()
        {
            return Properties.Resources.strRiverDepth;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object MaxCellDepthText()
        {
            return Properties.Resources.strMaxCellDepth;
        }

        /// <summary>
        /// Color for cells to mark; the grid code pairs it with SetCellForeColor, and BlackColor
        /// sets them back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color RedColor()
        {
            return Color.Red;
        }

        /// <summary>
        /// Sets the text color on a cell style; every cell that shares this style object changes
        /// with it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCellForeColor(object a, Color b)
        {
            ((DataGridViewCellStyle)a).ForeColor = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color BlackColor()
        {
            return Color.Black;
        }

        /// <summary>
        /// Empties a List&lt;double&gt; in place, so every holder of the same list sees it empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearDoubleList(object a)
        {
            ((List<double>)a).Clear();
        }

        /// <summary>
        /// Row index from a cell event; it is -1 when the event comes from the column header.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetCellRowIndex(object a)
        {
            return ((DataGridViewCellEventArgs)a).RowIndex;
        }

        /// <summary>
        /// Column index from a cell event; it is -1 when the event comes from the row header.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetCellColumnIndex(object a)
        {
            return ((DataGridViewCellEventArgs)a).ColumnIndex;
        }

        /// <summary>
        /// Raw value of the cell, which can be null or DBNull; callers must check before casting.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCellValue(object a)
        {
            return ((DataGridViewCell)a).Value;
        }

        /// <summary>
        /// Sets the form's result. On a form opened with ShowDialog, setting it already ends the
        /// modal loop.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormDialogResult(object a, DialogResult b)
        {
            ((Form)a).DialogResult = b;
        }

        /// <summary>
        /// Closes the form; a modeless form is also disposed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseForm(object a)
        {
            ((Form)a).Close();
        }

        /// <summary>
        /// Folder of the running executable, used as a base path for output folders.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStartupPath()
        {
            return Application.StartupPath;
        }

        /// <summary>
        /// Creates the folder and any missing parents and returns its DirectoryInfo; an existing
        /// folder is not an error.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateFolder(object a)
        {
            return Directory.CreateDirectory((string)a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDialogTitle(object a, object b)
        {
            ((FileDialog)a).Title = (string)b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDialogFilter(object a, object b)
        {
            ((FileDialog)a).Filter = (string)b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDialogInitialDirectory(object a, object b)
        {
            ((FileDialog)a).InitialDirectory = (string)b;
        }

        /// <summary>
        /// When true, the process's current directory is put back after the dialog closes, so later
        /// relative paths still resolve.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDialogRestoreDirectory(object a, bool b)
        {
            ((FileDialog)a).RestoreDirectory = b;
        }

        /// <summary>
        /// Reads the shared IFlowSys.CurrentProjectPath.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrentProjectPath()
        {
            return IFlowSys.CurrentProjectPath;
        }

        /// <summary>
        /// Parent folder, or null when the folder is a root.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetParentDirectory(object a)
        {
            return ((DirectoryInfo)a).Parent;
        }

        /// <summary>
        /// Only the last part of the path, such as the folder name, without its parent path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFileSystemName(object a)
        {
            return ((FileSystemInfo)a).Name;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDialogFileName(object a, object b)
        {
            ((FileDialog)a).FileName = (string)b;
        }

        /// <summary>
        /// Shows the dialog modally and blocks until the user closes it. The file name is
        /// meaningful only after an OK result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowCommonDialog(object a)
        {
            return ((CommonDialog)a).ShowDialog();
        }

        /// <summary>
        /// Loads an Excel file into the workbook; a missing or unreadable file throws from
        /// Spire.Xls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void LoadWorkbook(object a, object b)
        {
            ((Workbook)a).LoadFromFile((string)b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWorksheets(object a)
        {
            return ((Workbook)a).Worksheets;
        }

        /// <summary>
        /// Returns the sheet at index b; in Spire.Xls the first sheet is index 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWorksheetAt(object a, int b)
        {
            return ((WorksheetsCollection)a)[b];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPageSetup(object a)
        {
            return ((Worksheet)a).PageSetup;
        }

        /// <summary>
        /// The cast succeeds only if the page-setup object returned by GetPageSetup derives from
        /// XlsPageSetupBase.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPaperSize(object a, PaperSizeType b)
        {
            ((XlsPageSetupBase)a).PaperSize = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPageOrientation(object a, PageOrientationType b)
        {
            ((XlsPageSetupBase)a).Orientation = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGridLineColor(object a, ExcelColors b)
        {
            ((XlsWorksheetBase)a).GridLineColor = b;
        }

        /// <summary>
        /// Casts to XlsWorksheet, a narrower type than the XlsWorksheetBase used by
        /// SetGridLineColor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGridLinesVisible(object a, bool b)
        {
            ((XlsWorksheet)a).GridLinesVisible = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPageOrder(object a, OrderType b)
        {
            ((XlsPageSetupBase)a).Order = b;
        }

        /// <summary>
        /// File path the user chose, read after ShowCommonDialog returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDialogFileName(object a)
        {
            return ((FileDialog)a).FileName;
        }

        /// <summary>
        /// Writes the workbook to path b in file format c, replacing any existing file there.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SaveWorkbook(object a, object b, FileFormat c)
        {
            ((Workbook)a).SaveToFile((string)b, c);
        }
    }
}
