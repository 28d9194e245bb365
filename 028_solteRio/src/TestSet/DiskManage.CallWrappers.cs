/*
 * Gives the DiskManage form one small static method per framework or library operation, so callers
 * can pass each operand as a plain object. Each method casts its arguments back to the concrete
 * type it expects, such as a SerialPort, a ListView or its draw and click event args, a
 * BinaryWriter, the protocol flow or a string, and then forwards exactly one property read, setter
 * or call. No wrapper keeps state; results come straight from the cast object or from statics such
 * as Properties.Resources and Cursors. A wrongly typed argument fails with InvalidCastException at
 * the cast, and a null target fails on the member access that follows.
 */
using QUADATIA.CommunicationLibrary;
using solteRioDriver;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace solteRio.TestSet
{
	public partial class DiskManage : Form
	{
		/// <summary>
		/// Reads IsOpen through the ICommunication interface, so any implementation of it is
		/// accepted rather than one concrete class.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsCommunicationOpen(object communication)
		{
			return ((ICommunication)communication).IsOpen;
		}

		/// <summary>
		/// The port name comes back typed as object even though it is a string, so the caller must
		/// cast it back before using it as text.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPortName(object port)
		{
			return ((SerialPort)port).PortName;
		}

		/// <summary>
		/// Settings are returned as stored on the port, whether or not it is open; a port built
		/// with the parameterless constructor reports 9600 baud, 8 data bits, StopBits.One,
		/// Parity.None and Handshake.None.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetBaudRate(object port)
		{
			return ((SerialPort)port).BaudRate;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetDataBits(object port)
		{
			return ((SerialPort)port).DataBits;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static StopBits GetStopBits(object port)
		{
			return ((SerialPort)port).StopBits;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Parity GetParity(object port)
		{
			return ((SerialPort)port).Parity;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static System.IO.Ports.Handshake GetHandshake(object port)
		{
			return ((SerialPort)port).Handshake;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetDtrEnable(object port)
		{
			return ((SerialPort)port).DtrEnable;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetRtsEnable(object port)
		{
			return ((SerialPort)port).RtsEnable;
		}

		/// <summary>
		/// Delegates are immutable, so the combined list is a new object the caller must store; a
		/// null first argument yields the second unchanged, and the second's handlers run after the
		/// first's.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CombineDelegates(object first, object second)
		{
			return Delegate.Combine((Delegate)first, (Delegate)second);
		}

		/// <summary>
		/// This and the other flow wrappers (StopSending2, HandshakeMm, HandshakeMe, HandshakeMt,
		/// HandshakeMl, SendOpenDiskCommand) do not consult IsCommunicationOpen, so any need for an
		/// open link is left to the caller or to ProtocolH_IFlow.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RunHandshake(object flow, object communication)
		{
			((ProtocolH_IFlow)flow).Handshake((ICommunication)communication);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetColumnIndex(object args)
		{
			return ((DrawListViewColumnHeaderEventArgs)args).ColumnIndex;
		}

		/// <summary>
		/// Only the header background is painted; text and any check box must be drawn separately,
		/// for example with DrawCheckBox using GetGraphics and GetBounds.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DrawColumnBackground(object args)
		{
			((DrawListViewColumnHeaderEventArgs)args).DrawBackground();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetColumnHeader(object args)
		{
			return ((DrawListViewColumnHeaderEventArgs)args).Header;
		}

		/// <summary>
		/// Tag is untyped, so a column's flag survives only as whatever object SetHeaderTag stored,
		/// usually read back through ToBool.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHeaderTag(object header)
		{
			return ((ColumnHeader)header).Tag;
		}

		/// <summary>
		/// Convert.ToBoolean returns false for null, so an untagged header reads as false; a string
		/// tag must parse as "True" or "False", or a FormatException is thrown.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool ToBool(object value)
		{
			return Convert.ToBoolean(value);
		}

		/// <summary>
		/// GetCurrentMethod reports the method whose body calls it, so this returns the MethodBase
		/// of CurrentMethodInfo itself, not of its caller; NoInlining keeps that frame distinct.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CurrentMethodInfo()
		{
			return MethodBase.GetCurrentMethod();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Type GetDeclaringType(object member)
		{
			return ((MemberInfo)member).DeclaringType;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetMemberName(object member)
		{
			return ((MemberInfo)member).Name;
		}

		/// <summary>
		/// Null entries become empty text, so {"a", null, "b"} gives "ab"; a null array throws
		/// ArgumentNullException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatStrings(object values)
		{
			return string.Concat((string[])values);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetGraphics(object args)
		{
			return ((DrawListViewColumnHeaderEventArgs)args).Graphics;
		}

		/// <summary>
		/// Bounds is the header cell rectangle in ListView client coordinates, so a check box
		/// placed inside a header must be offset from Bounds.X and Bounds.Y.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Rectangle GetBounds(object args)
		{
			return ((DrawListViewColumnHeaderEventArgs)args).Bounds;
		}

		/// <summary>
		/// The location is the glyph's top-left corner; visual styles are used when the application
		/// has them enabled, otherwise the classic look is drawn.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DrawCheckBox(object graphics, Point location, CheckBoxState state)
		{
			CheckBoxRenderer.DrawCheckBox((Graphics)graphics, location, state);
		}

		/// <summary>
		/// Setting DrawDefault to true makes the ListView paint the part itself once the handler
		/// returns; false keeps only what the handler drew. The two setters below work the same way
		/// for items and sub-items.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetColumnDrawDefault(object args, bool value)
		{
			((DrawListViewColumnHeaderEventArgs)args).DrawDefault = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetItemDrawDefault(object args, bool value)
		{
			((DrawListViewItemEventArgs)args).DrawDefault = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSubItemDrawDefault(object args, bool value)
		{
			((DrawListViewSubItemEventArgs)args).DrawDefault = value;
		}

		/// <summary>
		/// Column is the zero-based index of the clicked header, so it can be passed straight to
		/// GetColumnHeaderAt.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetClickedColumn(object args)
		{
			return ((ColumnClickEventArgs)args).Column;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetColumns(object listView)
		{
			return ((ListView)listView).Columns;
		}

		/// <summary>
		/// An index outside 0 to Count minus 1 throws ArgumentOutOfRangeException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetColumnHeaderAt(object columns, int index)
		{
			return ((ListView.ColumnHeaderCollection)columns)[index];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetHeaderTag(object header, object tag)
		{
			((ColumnHeader)header).Tag = tag;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetItems(object listView)
		{
			return ((ListView)listView).Items;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetItemEnumerator(object items)
		{
			return ((ListView.ListViewItemCollection)items).GetEnumerator();
		}

		/// <summary>
		/// Current is valid only after MoveEnumeratorNext has returned true; an iteration loop
		/// calls GetItemEnumerator, then alternates MoveEnumeratorNext and this getter until false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetEnumeratorCurrent(object enumerator)
		{
			return ((IEnumerator)enumerator).Current;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetItemChecked(object item, bool value)
		{
			((ListViewItem)item).Checked = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool MoveEnumeratorNext(object enumerator)
		{
			return ((IEnumerator)enumerator).MoveNext();
		}

		/// <summary>
		/// Throws InvalidCastException when the object does not implement IDisposable, so an object
		/// that may not be disposable must be checked first.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DisposeObject(object disposable)
		{
			((IDisposable)disposable).Dispose();
		}

		/// <summary>
		/// Invalidate only queues a repaint; painting happens later on the UI thread's message
		/// loop.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InvalidateControl(object control)
		{
			((Control)control).Invalidate();
		}

		/// <summary>
		/// InvokeRequired is also false while the control has no handle yet, which is why
		/// IsControlHandleCreated exists alongside it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsInvokeRequired(object control)
		{
			return ((Control)control).InvokeRequired;
		}

		/// <summary>
		/// Posts the delegate to the UI thread and returns an IAsyncResult at once without waiting;
		/// it throws InvalidOperationException if the control's handle is not yet created.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object BeginInvokeControl(object control, object method)
		{
			return ((Control)control).BeginInvoke((Delegate)method);
		}

		/// <summary>
		/// Values outside Minimum to Maximum throw ArgumentOutOfRangeException; with the default
		/// range of 0 to 100, a value of 101 fails.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetProgressValue(object progressBar, int value)
		{
			((ToolStripProgressBar)progressBar).Value = value;
		}

		/// <summary>
		/// A null argument becomes empty text, so ("Done", null) yields "Done".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatTwoStrings(object first, object second)
		{
			return string.Concat((string)first, (string)second);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetItemText(object item, object text)
		{
			((ToolStripItem)item).Text = (string)text;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void StopSending2(object flow, object communication)
		{
			((ProtocolH_IFlow)flow).StopSending((ICommunication)communication);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void HandshakeMm(object flow, object communication)
		{
			((ProtocolH_IFlow)flow).HandshakeMM((ICommunication)communication);
		}

		/// <summary>
		/// AppendLine adds Environment.NewLine and returns the same builder, so the result can be
		/// chained.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object AppendLineText(object builder, object line)
		{
			return ((StringBuilder)builder).AppendLine((string)line);
		}

		/// <summary>
		/// Unlike BeginInvokeControl this blocks until the delegate has run on the UI thread and
		/// returns its result; if the UI thread is itself waiting on the calling thread, both stay
		/// blocked.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object InvokeControl(object control, object method)
		{
			return ((Control)control).Invoke((Delegate)method);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AppendTextBoxText(object textBox, object text)
		{
			((TextBoxBase)textBox).AppendText((string)text);
		}

		/// <summary>
		/// Each resource getter looks the string up for the current UI culture on every call; the
		/// object can go straight to ShowMessageBox or ShowMessage, which cast it back to string.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetFormatUsbPrompt()
		{
			return solteRio.Properties.Resources.strSureFormatUSB;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTipText()
		{
			return solteRio.Properties.Resources.strTip;
		}

		/// <summary>
		/// The DialogResult reflects the button pressed, for example Yes or No when
		/// MessageBoxButtons.YesNo is passed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowMessageBox(object text, object caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return MessageBox.Show((string)text, (string)caption, buttons, icon);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void HandshakeMe(object flow, object communication)
		{
			((ProtocolH_IFlow)flow).HandshakeME((ICommunication)communication);
		}

		/// <summary>
		/// Flush pushes buffered bytes to the stream. Close disposes the writer and, unless it was
		/// built with leaveOpen, also closes the stream, so calling Dispose after Close does
		/// nothing more.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void FlushWriter(object writer)
		{
			((BinaryWriter)writer).Flush();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseWriter(object writer)
		{
			((BinaryWriter)writer).Close();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DisposeWriter(object writer)
		{
			((BinaryWriter)writer).Dispose();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDeviceState(object flow, HDeviceState state)
		{
			((ProtocolH_IFlow)flow).State = state;
		}

		/// <summary>
		/// Removes the last occurrence of value's invocation list; it returns source unchanged when
		/// value is absent, and null when nothing remains.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object RemoveDelegate(object source, object value)
		{
			return Delegate.Remove((Delegate)source, (Delegate)value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatThreeStrings(object first, object second, object third)
		{
			return string.Concat((string)first, (string)second, (string)third);
		}

		/// <summary>
		/// The comparison is ordinal and case-sensitive; two nulls compare equal.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool AreStringsEqual(object first, object second)
		{
			return (string)first == (string)second;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPathEmptyMessage()
		{
			return solteRio.Properties.Resources.strPathEmpty;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowMessage(object text)
		{
			return MessageBox.Show((string)text);
		}

		/// <summary>
		/// Returns false for null, empty or malformed paths and for folders the process cannot
		/// read, rather than throwing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool DirectoryExists(object path)
		{
			return Directory.Exists((string)path);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPathExistMessage()
		{
			return solteRio.Properties.Resources.strPathExist;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void HandshakeMt(object flow, object communication)
		{
			((ProtocolH_IFlow)flow).HandshakeMT((ICommunication)communication);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsControlHandleCreated(object control)
		{
			return ((Control)control).IsHandleCreated;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SendOpenDiskCommand(object flow, object communication)
		{
			((ProtocolH_IFlow)flow).SendOpenDisk((ICommunication)communication);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDiskOpenMessage()
		{
			return solteRio.Properties.Resources.strDiskIsOpen;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDiskUnOpenMessage()
		{
			return solteRio.Properties.Resources.strDiskUnOpen;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void HandshakeMl(object flow, object communication)
		{
			((ProtocolH_IFlow)flow).HandshakeML((ICommunication)communication);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool AreStringsDifferent(object first, object second)
		{
			return (string)first != (string)second;
		}

		/// <summary>
		/// Ordinal and case-sensitive; a null value throws ArgumentNullException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool StringContains(object text, object value)
		{
			return ((string)text).Contains((string)value);
		}

		/// <summary>
		/// Culture-sensitive search: "abc" with "c" gives 2, a missing value gives -1, and an empty
		/// value gives 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int StringIndexOf(object text, object value)
		{
			return ((string)text).IndexOf((string)value);
		}

		/// <summary>
		/// Removes count characters from startIndex, so "abcdef" with (1, 2) gives "adef"; a
		/// negative start, such as an unchecked -1 from StringIndexOf, or a range past the end
		/// throws ArgumentOutOfRangeException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object RemoveStringRange(object text, int startIndex, int count)
		{
			return ((string)text).Remove(startIndex, count);
		}

		/// <summary>
		/// Adjacent separators yield empty entries, so "a,,b" split on ',' gives {"a", "", "b"}; a
		/// null or empty separator array splits on whitespace.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object SplitString(object text, object separators)
		{
			return ((string)text).Split((char[])separators);
		}

		/// <summary>
		/// Throws ArgumentException when either range runs past its array; overlapping ranges
		/// within one array are copied correctly.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CopyArray(object source, int sourceIndex, object destination, int destinationIndex, int length)
		{
			Array.Copy((Array)source, sourceIndex, (Array)destination, destinationIndex, length);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTipsText()
		{
			return solteRio.Properties.Resources.strTips;
		}

		/// <summary>
		/// CheckedItems stays empty while CheckBoxes is false, so GetCheckedItemCount reports 0 in
		/// that case.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCheckedItems(object listView)
		{
			return ((ListView)listView).CheckedItems;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetCheckedItemCount(object checkedItems)
		{
			return ((ListView.CheckedListViewItemCollection)checkedItems).Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSelectFileMessage()
		{
			return solteRio.Properties.Resources.strPleaseSelectFile;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCheckedItemAt(object checkedItems, int index)
		{
			return ((ListView.CheckedListViewItemCollection)checkedItems)[index];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSubItems(object item)
		{
			return ((ListViewItem)item).SubItems;
		}

		/// <summary>
		/// Index 0 is the item's own text and real sub-items start at 1, so for a row showing
		/// "file.bin" and "1024", [0] is "file.bin" and [1] is "1024".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSubItemAt(object subItems, int index)
		{
			return ((ListViewItem.ListViewSubItemCollection)subItems)[index];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSubItemText(object subItem)
		{
			return ((ListViewItem.ListViewSubItem)subItem).Text;
		}

		/// <summary>
		/// The file names must be an actual string[]; a list or other collection fails the cast.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void HandshakeMtWithFiles(object flow, object communication, object fileNames)
		{
			((ProtocolH_IFlow)flow).HandshakeMT((ICommunication)communication, (string[])fileNames);
		}

		/// <summary>
		/// ShowDialog returns OK when the user confirms and Cancel otherwise; SelectedPath is
		/// meaningful only after OK and is empty if nothing was chosen.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowCommonDialog(object dialog)
		{
			return ((CommonDialog)dialog).ShowDialog();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSelectedPath(object dialog)
		{
			return ((FolderBrowserDialog)dialog).SelectedPath;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCheckMemoryMessage()
		{
			return solteRio.Properties.Resources.strCheckMenory;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Type TypeFromHandle(RuntimeTypeHandle handle)
		{
			return Type.GetTypeFromHandle(handle);
		}

		/// <summary>
		/// SuspendLayout calls nest through a counter, so each one must be balanced by a
		/// ResumeLayout before layout runs again.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SuspendControlLayout(object control)
		{
			((Control)control).SuspendLayout();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SuspendChildLayout(object control)
		{
			((Control)control).SuspendLayout();
		}

		/// <summary>
		/// ApplyResources sets the component's properties from entries named after the given name,
		/// such as "name.Text", for the current UI culture.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ApplyComponentResources(object resources, object component, object name)
		{
			((ComponentResourceManager)resources).ApplyResources(component, (string)name);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetToolStripItems(object toolStrip)
		{
			return ((ToolStrip)toolStrip).Items;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddToolStripItems(object items, object newItems)
		{
			((ToolStripItemCollection)items).AddRange((ToolStripItem[])newItems);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlName2(object control, object name)
		{
			((Control)control).Name = (string)name;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetToolStripItemName(object item, object name)
		{
			((ToolStripItem)item).Name = (string)name;
		}

		/// <summary>
		/// The default MergeIndex of -1 appends the item at the end when tool strips merge; other
		/// values set its position in the target.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetMergeIndex(object item, int index)
		{
			((ToolStripItem)item).MergeIndex = index;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetListViewBorderStyle(object listView, BorderStyle style)
		{
			((ListView)listView).BorderStyle = style;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetListViewCheckBoxes(object listView, bool value)
		{
			((ListView)listView).CheckBoxes = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddColumnHeaders(object columns, object headers)
		{
			((ListView.ColumnHeaderCollection)columns).AddRange((ColumnHeader[])headers);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDefaultCursor()
		{
			return Cursors.Default;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlCursor(object control, object cursor)
		{
			((Control)control).Cursor = (Cursor)cursor;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFullRowSelect(object listView, bool value)
		{
			((ListView)listView).FullRowSelect = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetHideSelection(object listView, bool value)
		{
			((ListView)listView).HideSelection = value;
		}

		/// <summary>
		/// With OwnerDraw true, the ListView raises its DrawColumnHeader, DrawItem and DrawSubItem
		/// events for painting, which is where the DrawDefault setters above apply.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetOwnerDraw(object listView, bool value)
		{
			((ListView)listView).OwnerDraw = value;
		}

		/// <summary>
		/// Any order other than SortOrder.None sorts items by the text of their first column and
		/// keeps new items in that order.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSorting(object listView, SortOrder order)
		{
			((ListView)listView).Sorting = order;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetUseCompatibleStateImageBehavior(object listView, bool value)
		{
			((ListView)listView).UseCompatibleStateImageBehavior = value;
		}
	}
}
