/*
 * Static helpers for ParameterForm that each take loosely typed object arguments, cast them to a
 * concrete WinForms, DockPanel, string or project type, and make a single call or property access.
 * The helpers fall into groups: resource text getters for the parameter labels, accessors for list
 * view items, groups and columns, stepping through an enumerator, string operations, and the
 * layout and property setters used to build the form's controls. No state is kept between calls.
 * The only call-order rules are those of the wrapped APIs: advance an enumerator before reading
 * Current, and pair each suspend with a resume. Two instance members call the base class's closing
 * and dispose logic directly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace FSurvey
{
    public partial class ParameterForm : FCollector.Controls.BaseInfoViewer
    {
        /// <summary>
        /// Each text getter like this returns a string property of the project's
        /// Properties.Resources typed as object, so callers must cast the result back to string
        /// before string-specific use. The attribute keeps each helper a separate call rather than
        /// inlining it into its caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBankParaText()
        {
            return FSurvey.Properties.Resources.strBankPara;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLeftVelocityText()
        {
            return FSurvey.Properties.Resources.strLeftVelocity;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLeftDepthText()
        {
            return FSurvey.Properties.Resources.strLeftDepth;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLeftAreaText()
        {
            return FSurvey.Properties.Resources.strLeftArea;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRightDistanceText()
        {
            return FSurvey.Properties.Resources.strRightDistance;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRightVelocityText()
        {
            return FSurvey.Properties.Resources.strRightVelocity;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEndDepthText()
        {
            return FSurvey.Properties.Resources.strEndDepth;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEndAreaText()
        {
            return FSurvey.Properties.Resources.strEndArea;
        }
        /// <summary>
        /// The cast accepts only a DockContent. Any other object throws InvalidCastException
        /// instead of returning false, and a null argument throws NullReferenceException when
        /// IsHidden is read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsContentHidden(object content)
        {
            return ((DockContent)content).IsHidden;
        }
        /// <summary>
        /// Runs the delegate synchronously on the calling thread, with no marshaling to the UI
        /// thread. A null invoker throws NullReferenceException. A delegate of another type with
        /// the same signature fails the cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvokeMethod(object invoker)
        {
            ((MethodInvoker)invoker).Invoke();
        }
        /// <summary>
        /// A null owner passes the cast and clears any existing ownership. A non-null owner keeps
        /// this form above it and minimizes and restores the two together.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormOwner(object form, object owner)
        {
            ((Form)form).Owner = (Form)owner;
        }
        /// <summary>
        /// Blocks the caller until the dialog closes, then returns whatever DialogResult the form
        /// set. Closing through the window's close box yields Cancel.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowFormDialog(object form)
        {
            return ((Form)form).ShowDialog();
        }
        /// <summary>
        /// Returns the live item collection, not a copy, so passing it to ClearListItems empties
        /// the view itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetListItems(object listView)
        {
            return ((ListView)listView).Items;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearListItems(object items)
        {
            ((ListView.ListViewItemCollection)items).Clear();
        }
        /// <summary>
        /// Clears the list in place. Every other holder of the same list reference also sees it
        /// empty afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearInfoList(object list)
        {
            ((List<FCollector.DataStruct.InfoDataStruct>)list).Clear();
        }
        /// <summary>
        /// ResetParamStatus, SaveDisplayParam and LoadDisplayParam only forward to the
        /// DisplayConfig instance. The two bool results are passed back unchanged, and any
        /// exception those calls throw is not caught here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResetParamStatus(object config)
        {
            ((FCollector.Functions.DisplayConfig)config).ParamStatusReset();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool SaveDisplayParam(object config)
        {
            return ((FCollector.Functions.DisplayConfig)config).SaveParam();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool LoadDisplayParam(object config)
        {
            return ((FCollector.Functions.DisplayConfig)config).LoadParam();
        }
        /// <summary>
        /// Returns the enum's values as an Array, ordered by their underlying numeric values. The
        /// usual sequence is GetArrayEnumerator on this array, then MoveNextOf, then
        /// GetEnumeratorCurrent while MoveNextOf keeps returning true. A type that is not an enum
        /// throws ArgumentException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEnumValues(Type enumType)
        {
            return Enum.GetValues(enumType);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetArrayEnumerator(object array)
        {
            return ((Array)array).GetEnumerator();
        }
        /// <summary>
        /// Current is valid only after MoveNextOf has returned true. Reading it before the first
        /// advance or after the end throws InvalidOperationException for an array enumerator.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEnumeratorCurrent(object enumerator)
        {
            return ((IEnumerator)enumerator).Current;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPingCollectNumText()
        {
            return FSurvey.Properties.Resources.strPingCollectNum;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPeriodTimeText()
        {
            return FSurvey.Properties.Resources.strPeriodTime;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWaterDepthText()
        {
            return FSurvey.Properties.Resources.strWaterDepth1;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTotalQText()
        {
            return FSurvey.Properties.Resources.strTotalQ1;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTopQText()
        {
            return FSurvey.Properties.Resources.strTopQ1;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetQRealText()
        {
            return FSurvey.Properties.Resources.strQReal;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBottomQText()
        {
            return FSurvey.Properties.Resources.strBottomQ;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLeftQText()
        {
            return FSurvey.Properties.Resources.strLeftQ1;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRightQText()
        {
            return FSurvey.Properties.Resources.strRightQ1;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrentWaterVelText()
        {
            return FSurvey.Properties.Resources.strCurrentWaterVel;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrentWaterDirText()
        {
            return FSurvey.Properties.Resources.strCurrentWaterDir;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrentBoatVelText()
        {
            return FSurvey.Properties.Resources.strCurrentBoatVel;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrentBoatDirText()
        {
            return FSurvey.Properties.Resources.strCurrentBoatDir;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPathLengthText()
        {
            return FSurvey.Properties.Resources.strPathLength1;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLineDisText()
        {
            return FSurvey.Properties.Resources.strLineDis1;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDrtrackText()
        {
            return FSurvey.Properties.Resources.strDrtrack;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLongitudeText()
        {
            return FSurvey.Properties.Resources.strLongitude1;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLatitudeText()
        {
            return FSurvey.Properties.Resources.strLatitude1;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHeadText()
        {
            return FSurvey.Properties.Resources.strHead;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPitchText()
        {
            return FSurvey.Properties.Resources.strPitch;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRollText()
        {
            return FSurvey.Properties.Resources.strRoll;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTemperatureText()
        {
            return FSurvey.Properties.Resources.strTemperature;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSurfaceBinsNumText()
        {
            return FSurvey.Properties.Resources.strSurfaceBinsNum;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSurfaceCellSizeText()
        {
            return FSurvey.Properties.Resources.strSurfaceCellSize;
        }
        /// <summary>
        /// Returns false once the sequence is exhausted. For example, with a three-member enum it
        /// returns true three times, then false, and Current must not be read after that false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool MoveNextOf(object enumerator)
        {
            return ((IEnumerator)enumerator).MoveNext();
        }
        /// <summary>
        /// Works on any IDisposable. An object that does not implement it throws
        /// InvalidCastException, and a null argument throws NullReferenceException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeObject(object disposable)
        {
            ((IDisposable)disposable).Dispose();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetListGroups(object listView)
        {
            return ((ListView)listView).Groups;
        }
        /// <summary>
        /// Together with GetGroupAt, this allows indexed walks over the groups. Valid indices run
        /// from 0 to count minus 1, and a view with no groups returns 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetGroupCount(object groups)
        {
            return ((ListViewGroupCollection)groups).Count;
        }
        /// <summary>
        /// An index outside 0 to count minus 1 throws ArgumentOutOfRangeException. The returned
        /// group is the live ListViewGroup, typed as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGroupAt(object groups, int index)
        {
            return ((ListViewGroupCollection)groups)[index];
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetListColumns(object listView)
        {
            return ((ListView)listView).Columns;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetColumnCount(object columns)
        {
            return ((ListView.ColumnHeaderCollection)columns).Count;
        }
        /// <summary>
        /// The enumerator's elements are ColumnHeader objects, so each Current from
        /// GetEnumeratorCurrent can be passed to SetColumnWidth. Adding or removing columns during
        /// the walk would invalidate it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetColumnEnumerator(object columns)
        {
            return ((ListView.ColumnHeaderCollection)columns).GetEnumerator();
        }
        /// <summary>
        /// Width is in pixels and includes borders, so sizing columns from it can leave a scrollbar
        /// if their widths sum to the full value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetControlWidth(object control)
        {
            return ((Control)control).Width;
        }
        /// <summary>
        /// Besides pixel values, ListView treats -1 as sizing the column to its longest item and -2
        /// as sizing it to its header text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetColumnWidth(object column, int width)
        {
            ((ColumnHeader)column).Width = width;
        }
        /// <summary>
        /// A null text throws NullReferenceException, and a non-string argument throws
        /// InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetStringLength(object text)
        {
            return ((string)text).Length;
        }
        /// <summary>
        /// start plus length must not exceed the string's length, or ArgumentOutOfRangeException is
        /// thrown. For example, "12.5m" with start 0 and length 4 yields "12.5".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SubstringOf(object text, int start, int length)
        {
            return ((string)text).Substring(start, length);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PerformItemClick(object item)
        {
            ((ToolStripItem)item).PerformClick();
        }
        /// <summary>
        /// Uses string equality, which compares characters ordinally. Two nulls are not different,
        /// but null and an empty string are.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringsDiffer(object left, object right)
        {
            return (string)left != (string)right;
        }
        /// <summary>
        /// Returns a new char array on each call, so changing it does not change the source string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToCharArrayOf(object text)
        {
            return ((string)text).ToCharArray();
        }
        /// <summary>
        /// A start equal to the length returns an empty string, and a start beyond it throws
        /// ArgumentOutOfRangeException. For example, "Q=3.2" from 2 yields "3.2".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SubstringFrom(object text, int start)
        {
            return ((string)text).Substring(start);
        }
        /// <summary>
        /// Parsing follows the current culture's number format, so the decimal separator the text
        /// must use depends on that setting. A null string returns 0, and text that is not a number
        /// throws FormatException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float ToSingleValue(object text)
        {
            return Convert.ToSingle((string)text);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearViewerData(object viewer)
        {
            ((FCollector.Controls.InfoViewer)viewer).ClearData();
        }
        /// <summary>
        /// The base call runs BaseInfoViewer's OnFormClosing directly, without any override in
        /// ParameterForm. The FormClosing event is raised from there, and setting e.Cancel before
        /// this call affects what its handlers see.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void RaiseBaseFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetVelmeniaNameText()
        {
            return FSurvey.Properties.Resources.strVelmeniaName;
        }
        /// <summary>
        /// string.Concat treats null as an empty string. For example, "Name" with null yields
        /// "Name", and null with null yields an empty string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatStrings(object first, object second)
        {
            return string.Concat((string)first, (string)second);
        }
        /// <summary>
        /// Calls BaseInfoViewer's Dispose(bool) directly, skipping any override in ParameterForm,
        /// so the base releases its own resources through this path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void DisposeBase(bool disposing)
        {
            base.Dispose(disposing);
        }
        /// <summary>
        /// SuspendControlLayout and SuspendFormLayout make the same call. SuspendLayout nests by
        /// count, so each call must be matched by ResumeControlLayout or ResumeFormLayout before
        /// layout runs again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SuspendControlLayout(object control)
        {
            ((Control)control).SuspendLayout();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SuspendFormLayout(object control)
        {
            ((Control)control).SuspendLayout();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAllowColumnReorder(object listView, bool value)
        {
            ((ListView)listView).AllowColumnReorder = value;
        }
        /// <summary>
        /// Appends the headers in array order after any existing columns. A null array throws
        /// ArgumentNullException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddColumns(object columns, object headers)
        {
            ((ListView.ColumnHeaderCollection)columns).AddRange((ColumnHeader[])headers);
        }
        /// <summary>
        /// FullRowSelect only changes selection appearance when the view is in Details mode, which
        /// SetListView sets.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFullRowSelect(object listView, bool value)
        {
            ((ListView)listView).FullRowSelect = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetHeaderStyle(object listView, ColumnHeaderStyle style)
        {
            ((ListView)listView).HeaderStyle = style;
        }
        /// <summary>
        /// Reads the resource entries whose keys start with objectName and assigns the matching
        /// properties of value, using the current UI culture. Properties without an entry keep
        /// their values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplyResourcesTo(object resources, object value, object objectName)
        {
            ((ComponentResourceManager)resources).ApplyResources(value, (string)objectName);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetListView(object listView, View view)
        {
            ((ListView)listView).View = view;
        }
        /// <summary>
        /// Each call adds another subscription, so calling it twice with the same handler makes the
        /// handler run twice per size change.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddSizeChangedHandler(object control, object handler)
        {
            ((Control)control).SizeChanged += (EventHandler)handler;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetItemDisplayStyle(object item, ToolStripItemDisplayStyle style)
        {
            ((ToolStripItem)item).DisplayStyle = style;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetItemName(object item, object name)
        {
            ((ToolStripItem)item).Name = (string)name;
        }
        /// <summary>
        /// As with the other Add helpers, repeated calls stack handlers. Handlers added here run
        /// when PerformItemClick raises Click.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddItemClickHandler(object item, object handler)
        {
            ((ToolStripItem)item).Click += (EventHandler)handler;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddToolStripItems(object items, object newItems)
        {
            ((ToolStripItemCollection)items).AddRange((ToolStripItem[])newItems);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolStripLayoutStyle(object toolStrip, ToolStripLayoutStyle style)
        {
            ((ToolStrip)toolStrip).LayoutStyle = style;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlName(object control, object name)
        {
            ((Control)control).Name = (string)name;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAutoScaleMode(object container, AutoScaleMode mode)
        {
            ((ContainerControl)container).AutoScaleMode = mode;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetChildControls(object control)
        {
            return ((Control)control).Controls;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddChildControl(object controls, object control)
        {
            ((Control.ControlCollection)controls).Add((Control)control);
        }
        /// <summary>
        /// The cast is to ParameterForm rather than Control because DoubleBuffered is protected,
        /// and this class can only set it through an instance of its own type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDoubleBuffered(object control, bool value)
        {
            ((ParameterForm)control).DoubleBuffered = value;
        }
        /// <summary>
        /// When true, closing the dock content hides it so it can be shown again, rather than
        /// disposing it. IsContentHidden then reports the hidden state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetHideOnClose(object content, bool value)
        {
            ((DockContent)content).HideOnClose = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormName(object control, object name)
        {
            ((Control)control).Name = (string)name;
        }
        /// <summary>
        /// The handler runs each time the content's dock state changes, including when it is
        /// hidden, so it also fires after a close while HideOnClose is set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddDockStateChangedHandler(object content, object handler)
        {
            ((DockContent)content).DockStateChanged += (EventHandler)handler;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddLoadHandler(object form, object handler)
        {
            ((Form)form).Load += (EventHandler)handler;
        }
        /// <summary>
        /// Index 0 puts the control at the front of the z-order. Docked controls are laid out from
        /// the back of that order, so changing the index changes which docked control takes space
        /// first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetChildIndex(object controls, object control, int index)
        {
            ((Control.ControlCollection)controls).SetChildIndex((Control)control, index);
        }
        /// <summary>
        /// Ends one level of suspension. Passing false defers the layout pass, so
        /// PerformControlLayout must follow for any pending layout to be applied.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeControlLayout(object control, bool performLayout)
        {
            ((Control)control).ResumeLayout(performLayout);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PerformControlLayout(object control)
        {
            ((Control)control).PerformLayout();
        }
        /// <summary>
        /// Mirrors ResumeControlLayout for the form itself. Calling it with false and then
        /// PerformFormLayout applies the layout once after all children have been added and
        /// configured.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeFormLayout(object control, bool performLayout)
        {
            ((Control)control).ResumeLayout(performLayout);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PerformFormLayout(object control)
        {
            ((Control)control).PerformLayout();
        }
    }
}
