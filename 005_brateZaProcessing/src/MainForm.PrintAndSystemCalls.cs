/*
 * Thin forwarding helpers for MainForm: each static method takes untyped object arguments, casts
 * them to one concrete WinForms, drawing, printing, PDF, threading, reflection or library type,
 * and performs a single member access or call, returning any result as object or a plain value. An
 * argument of the wrong type raises InvalidCastException at the cast. A null argument reaching a
 * member access raises NullReferenceException. The methods keep no state of their own, so any
 * required order comes from the wrapped APIs, such as creating a PDF writer before opening its
 * document, or checking that a control has a handle before invoking on it. Every method carries
 * MethodImplOptions.NoInlining, so each call keeps its own stack frame.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using FCollector.Functions;
using iPAssistTools.Functions;
using iPCollector.DataStruct;
using iPCollector.Functions;
using PrintFunction = iPCollector.Functions.PrintFunction;
using PrintService = iHCollector.Functions.PrintService;
using PrintPreviewDialogEx = iHCollector.Functions.PrintPreviewDialogEx;
using LastConfig = FCollector.Functions.LastConfig;
using brateZaProcessing.Properties;
using WeifenLuo.WinFormsUI.Docking;

namespace brateZaProcessing
{
	public partial class MainForm : Form
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPrintString()
		{
			return Resources.strPrint;
		}

		/// <summary>
		/// The text argument must be a string or null; any other type fails the cast before the
		/// tooltip changes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetToolTipText(object item, object text)
		{
			((ToolStripItem)item).ToolTipText = (string)text;
		}

		/// <summary>
		/// Subscribes with +=, so passing the same delegate twice makes it run twice per click;
		/// RemoveClickHandler takes away one subscription per call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddClickHandler(object item, object handler)
		{
			((ToolStripItem)item).Click += (EventHandler)handler;
		}

		/// <summary>
		/// The index counts from zero: 0 puts the item first and an index equal to the current
		/// count appends it, while values outside 0..Count throw ArgumentOutOfRangeException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InsertToolStripItem(object items, int index, object item)
		{
			((ToolStripItemCollection)items).Insert(index, (ToolStripItem)item);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSaveFileIcon()
		{
			return Resources.savefile;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetExportTipText()
		{
			return Resources.strTipExport;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPrintPreviewFlowReportText()
		{
			return Resources.striFlowReportPrintPreView;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlText(object control, object text)
		{
			((Control)control).Text = (string)text;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetShowIcon(object form, bool value)
		{
			((Form)form).ShowIcon = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DockState GetDockState(object content)
		{
			return ((DockContent)content).DockState;
		}

		/// <summary>
		/// CanFocus is true only when the control has a window handle and it and its parents are
		/// visible and enabled, so a control inside a hidden panel reports false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsFocusable(object control)
		{
			return ((Control)control).CanFocus;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDockHandler(object content)
		{
			return ((DockContent)content).DockHandler;
		}

		/// <summary>
		/// Expects the handler object returned by GetDockHandler, not the DockContent itself;
		/// passing the content directly fails the cast.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsDockContentActivated(object handler)
		{
			return ((DockContentHandler)handler).IsActivated;
		}

		/// <summary>
		/// Same += rule as AddClickHandler; RemoveFormClosingHandler undoes one subscription.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddFormClosingHandler2(object form, object handler)
		{
			((Form)form).FormClosing += (FormClosingEventHandler)handler;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object BuildViewData(object viewData, object grid)
		{
			return ((GetViewData)viewData).ViewData((DataGridView)grid);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object PrintTableData(object printService, object table)
		{
			return ((PrintService)printService).PrintDataTable((DataTable)table);
		}

		/// <summary>
		/// Compares by value with ordinal rules, so "A" and "a" differ; two nulls count as equal,
		/// while null and any non-null string differ.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsStringDifferent(object left, object right)
		{
			return (string)left != (string)right;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void MaximizePrintPreview(object dialog)
		{
			PrintPreviewDialogEx.MakePrintviewDialogMaximized((PrintPreviewDialog)dialog);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetUnselectedPrintWindowsText()
		{
			return Resources.strUnSelectedPrintWindows;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetUnsupportedPropertiesPrintText()
		{
			return Resources.strUnSupportPropertiesFormPrint;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetUnsupportedProjectPrintText()
		{
			return Resources.strUnSupportProjectFormPrint;
		}

		/// <summary>
		/// GetCurrentMethod reports the method it runs in, which is GetCurrentMethodInfo itself;
		/// NoInlining keeps that frame separate so the result cannot shift to the method that made
		/// the call, and GetDeclaringType on it yields MainForm.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCurrentMethodInfo()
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
		/// Joins the elements in order with no separator, treating null elements as empty, e.g.
		/// {"Main", null, "Form"} gives "MainForm"; a null array throws ArgumentNullException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatStrings(object values)
		{
			return string.Concat((string[])values);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPageGraphics(object args)
		{
			return ((PrintPageEventArgs)args).Graphics;
		}

		/// <summary>
		/// MarginBounds is the page area inside the margins in hundredths of an inch; with one-inch
		/// margins its Left and Top are 100.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Rectangle GetPageMarginBounds(object args)
		{
			return ((PrintPageEventArgs)args).MarginBounds;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateDocumentImage(object printClass, object form, Size size)
		{
			return ((PrintClass)printClass).DocumentImage((Form)form, size);
		}

		/// <summary>
		/// DrawImage with a Point draws at the image's physical size derived from its resolution,
		/// so a 96-dpi bitmap 960 pixels wide spans ten inches, or 1000 page units.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DrawImageAtPoint(object graphics, object image, Point point)
		{
			((Graphics)graphics).DrawImage((System.Drawing.Image)image, point);
		}

		/// <summary>
		/// Height is in pixels, unlike the hundredths-of-an-inch units of GetPageMarginBounds, so
		/// layout arithmetic mixing them needs the image resolution.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetImageHeight(object image)
		{
			return ((System.Drawing.Image)image).Height;
		}

		/// <summary>
		/// Must be called and return true before GetEnumeratorCurrent reads Current; false means
		/// the sequence is exhausted.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool AdvanceEnumerator(object enumerator)
		{
			return ((System.Collections.IEnumerator)enumerator).MoveNext();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlVisible(object control, bool value)
		{
			((Control)control).Visible = value;
		}

		/// <summary>
		/// Has to be set before ShowCommonDialog displays the print dialog to take effect for that
		/// showing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetUseExDialog(object dialog, bool value)
		{
			((PrintDialog)dialog).UseEXDialog = value;
		}

		/// <summary>
		/// Blocks until the user closes the dialog and returns the button result, e.g.
		/// DialogResult.OK or Cancel.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowCommonDialog(object dialog)
		{
			return ((CommonDialog)dialog).ShowDialog();
		}

		/// <summary>
		/// Print raises the document's PrintPage event once per page, continuing while the handler
		/// sets HasMorePages; GetPageGraphics and GetPageMarginBounds read that event's arguments.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void PrintDocumentNow(object document)
		{
			((PrintDocument)document).Print();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSaveFileText()
		{
			return Resources.strSaveFile;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDialogTitle(object dialog, object title)
		{
			((FileDialog)dialog).Title = (string)title;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetInitialDirectory(object dialog, object directory)
		{
			((FileDialog)dialog).InitialDirectory = (string)directory;
		}

		/// <summary>
		/// True makes the dialog put the process's current directory back after closing, so
		/// relative paths used later are not resolved against the folder the user browsed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRestoreDirectory(object dialog, bool value)
		{
			((FileDialog)dialog).RestoreDirectory = value;
		}

		/// <summary>
		/// The filter is label and pattern pairs joined by '|', e.g. "Bitmap|*.bmp|All files|*.*";
		/// an odd number of parts throws ArgumentException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFileDialogFilter(object dialog, object filter)
		{
			((FileDialog)dialog).Filter = (string)filter;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSelectedFileName(object dialog)
		{
			return ((FileDialog)dialog).FileName;
		}

		/// <summary>
		/// Save without a format writes the image's own raw format, or PNG when no encoder exists
		/// for it; the extension of the name does not pick the format, so "out.jpg" can hold PNG
		/// data.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SaveImageToFile(object image, object fileName)
		{
			((System.Drawing.Image)image).Save((string)fileName);
		}

		/// <summary>
		/// GetInstance binds the document to the stream and has to happen before OpenPdfDocument.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreatePdfWriter(object document, object stream)
		{
			return iTextSharp.text.pdf.PdfWriter.GetInstance((iTextSharp.text.Document)document, (Stream)stream);
		}

		/// <summary>
		/// AddPdfElement works only between this call and ClosePdfDocument.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void OpenPdfDocument(object document)
		{
			((iTextSharp.text.Document)document).Open();
		}

		/// <summary>
		/// With embedded true the font data is written into the PDF so it renders where the font is
		/// not installed, at the cost of file size.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreatePdfFont(object name, object encoding, bool embedded)
		{
			return iTextSharp.text.pdf.BaseFont.CreateFont((string)name, (string)encoding, embedded);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetGridColumns(object grid)
		{
			return ((DataGridView)grid).Columns;
		}

		/// <summary>
		/// Accepts any BaseCollection, which covers the DataGridViewColumnCollection from
		/// GetGridColumns; the row collection from GetGridRows is not one and needs GetRowCount.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetCollectionCount(object collection)
		{
			return ((BaseCollection)collection).Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetColumnAt(object columns, int index)
		{
			return ((DataGridViewColumnCollection)columns)[index];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetColumnHeaderText(object column)
		{
			return ((DataGridViewColumn)column).HeaderText;
		}

		/// <summary>
		/// Cells fill the table left to right and a row completes once as many cells as the table's
		/// column count are added, so one header cell per grid column followed by one cell per grid
		/// cell keeps data under its headers.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddPdfCell(object table, object phrase)
		{
			((iTextSharp.text.pdf.PdfPTable)table).AddCell((iTextSharp.text.Phrase)phrase);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetGridRows(object grid)
		{
			return ((DataGridView)grid).Rows;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRowAt(object rows, int index)
		{
			return ((DataGridViewRowCollection)rows)[index];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRowCells(object row)
		{
			return ((DataGridViewRow)row).Cells;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCellAt(object cells, int index)
		{
			return ((DataGridViewCellCollection)cells)[index];
		}

		/// <summary>
		/// Value is null for an empty cell, including every cell of the grid's new-row placeholder.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCellValue(object cell)
		{
			return ((DataGridViewCell)cell).Value;
		}

		/// <summary>
		/// Count includes the placeholder new row when the grid lets users add rows, so a loop up
		/// to Count reaches one row of null values.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetRowCount(object rows)
		{
			return ((DataGridViewRowCollection)rows).Count;
		}

		/// <summary>
		/// Returns whether the element was accepted; adding while the document is not open throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool AddPdfElement(object document, object element)
		{
			return ((iTextSharp.text.Document)document).Add((iTextSharp.text.IElement)element);
		}

		/// <summary>
		/// Close finishes the PDF and, with the writer's default setting, also closes the stream
		/// given to CreatePdfWriter, so the file is incomplete until this runs.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ClosePdfDocument(object document)
		{
			((iTextSharp.text.Document)document).Close();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPrinterSetting(object printFunction)
		{
			return ((PrintFunction)printFunction).PrinterSetting;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ShowPageSetupDialog(object setting)
		{
			((PrinterSettingStruct)setting).ShowPageSetting();
		}

		/// <summary>
		/// ToUpper follows the thread's current culture, so under Turkish rules set through
		/// SetCurrentCulture "i" becomes "İ" rather than "I".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ToUpperText2(object text)
		{
			return ((string)text).ToUpper();
		}

		/// <summary>
		/// Parsing uses the current culture; "42" gives 42, while null throws
		/// ArgumentNullException, "4x" FormatException and "3000000000" OverflowException because
		/// it exceeds Int32.MaxValue.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ParseInt(object text)
		{
			return int.Parse((string)text);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AbortThread(object thread)
		{
			((Thread)thread).Abort();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCurrentThread()
		{
			return Thread.CurrentThread;
		}

		/// <summary>
		/// CurrentUICulture decides which localized resources a ResourceManager returns on this
		/// thread, while CurrentCulture governs numbers, dates and casing; the two are set
		/// independently.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetUiCulture(object thread)
		{
			return ((Thread)thread).CurrentUICulture;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetUiCulture(object thread, object culture)
		{
			((Thread)thread).CurrentUICulture = (CultureInfo)culture;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCurrentCulture(object thread)
		{
			return ((Thread)thread).CurrentCulture;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCurrentCulture(object thread, object culture)
		{
			((Thread)thread).CurrentCulture = (CultureInfo)culture;
		}

		/// <summary>
		/// A background thread does not keep the process alive: once all foreground threads end,
		/// the runtime stops it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetThreadBackground(object thread, bool value)
		{
			((Thread)thread).IsBackground = value;
		}

		/// <summary>
		/// A thread can be started only once; a second Start throws ThreadStateException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void StartThread(object thread)
		{
			((Thread)thread).Start();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RegisterHotKeyHandler(object hotKey, object keyItem, object handler)
		{
			((HotKey)hotKey).RegisterHotKey((HotKey.KeyItem)keyItem, (HotKey.HotkeyEventHandler)handler);
		}

		/// <summary>
		/// Removal needs the same key item and handler pair that RegisterHotKeyHandler received.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void UnregisterHotKeyHandler(object hotKey, object keyItem, object handler)
		{
			((HotKey)hotKey).UnRegisterHotKey((HotKey.KeyItem)keyItem, (HotKey.HotkeyEventHandler)handler);
		}

		/// <summary>
		/// DoEvents handles queued window messages on the calling thread, so event handlers such as
		/// clicks can run re-entrantly in the middle of the method that calls it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ProcessPendingEvents()
		{
			Application.DoEvents();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCultureName(object culture)
		{
			return ((CultureInfo)culture).Name;
		}

		/// <summary>
		/// Control.ControlCollection derives from ArrangedElementCollection, which is why this
		/// result fits GetArrangedElementCount and GetArrangedElementEnumerator.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetChildControls(object control)
		{
			return ((Control)control).Controls;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetArrangedElementCount(object collection)
		{
			return ((ArrangedElementCollection)collection).Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetArrangedElementEnumerator(object collection)
		{
			return ((ArrangedElementCollection)collection).GetEnumerator();
		}

		/// <summary>
		/// Current is meaningful only after AdvanceEnumerator returned true; clearing the
		/// collection during enumeration invalidates the enumerator.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetEnumeratorCurrent(object enumerator)
		{
			return ((System.Collections.IEnumerator)enumerator).Current;
		}

		/// <summary>
		/// Clear detaches the children but does not dispose them, so each removed child still needs
		/// DisposeComponent2 to release its window handle.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ClearControls(object controls)
		{
			((Control.ControlCollection)controls).Clear();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DisposeComponent2(object component)
		{
			((Component)component).Dispose();
		}

		/// <summary>
		/// Collect does not wait for finalizers; WaitForFinalizers blocks until those queued by the
		/// collection have run, so the order Collect then WaitForFinalizers matters.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CollectGarbage()
		{
			GC.Collect();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void WaitForFinalizers()
		{
			GC.WaitForPendingFinalizers();
		}

		/// <summary>
		/// Passes the bool from INIWriteValue back unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool WriteIniValue(object config, object section, object key, object value)
		{
			return ((LastConfig)config).INIWriteValue((string)section, (string)key, (string)value);
		}

		/// <summary>
		/// Removal needs a delegate equal to the added one, same method and target; removing one
		/// that was never added does nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RemoveClickHandler(object item, object handler)
		{
			((ToolStripItem)item).Click -= (EventHandler)handler;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RemoveActivatedHandler(object form, object handler)
		{
			((Form)form).Activated -= (EventHandler)handler;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RemoveDeactivateHandler(object form, object handler)
		{
			((Form)form).Deactivate -= (EventHandler)handler;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RemoveFormClosingHandler(object form, object handler)
		{
			((Form)form).FormClosing -= (FormClosingEventHandler)handler;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RemoveLoadHandler(object form, object handler)
		{
			((Form)form).Load -= (EventHandler)handler;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RemoveDragDropHandler(object control, object handler)
		{
			((Control)control).DragDrop -= (DragEventHandler)handler;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RemoveDragEnterHandler(object control, object handler)
		{
			((Control)control).DragEnter -= (DragEventHandler)handler;
		}

		/// <summary>
		/// Control.Invoke throws InvalidOperationException when neither the control nor a parent
		/// has a handle, so this check belongs before InvokeOnControl.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsControlHandleCreated(object control)
		{
			return ((Control)control).IsHandleCreated;
		}

		/// <summary>
		/// Runs the delegate on the thread that owns the control's handle and blocks until it
		/// finishes, returning its result; called on that thread it runs directly.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object InvokeOnControl(object control, object method)
		{
			return ((Control)control).Invoke((Delegate)method);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void LogMessage(object logger, object message)
		{
			((iPCollector.DataStruct.Logger)logger).Log((string)message);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void LogRunningError(object logger, object message, object exception)
		{
			((iPCollector.DataStruct.Logger)logger).WriteRunningErrInfo((string)message, (Exception)exception);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDragData(object args)
		{
			return ((DragEventArgs)args).Data;
		}

		/// <summary>
		/// GetData returns null when the format is absent; autoConvert true lets data stored in a
		/// compatible format be converted.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDataObjectData(object data, object format, bool autoConvert)
		{
			return ((IDataObject)data).GetData((string)format, autoConvert);
		}

		/// <summary>
		/// Reads one element of a one-dimensional array as object; an index outside its bounds
		/// throws IndexOutOfRangeException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetArrayValue(object array, int index)
		{
			return ((Array)array).GetValue(index);
		}

		/// <summary>
		/// For "C:\data\line1.txt" this returns "line1.txt" and GetFileNameWithoutExt returns
		/// "line1"; only the last extension is dropped, so "a.b.txt" gives "a.b".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetFileNameOnly(object path)
		{
			return Path.GetFileName((string)path);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetFileNameWithoutExt(object path)
		{
			return Path.GetFileNameWithoutExtension((string)path);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CloneSurveyLine(object line)
		{
			return ((iPSurveyLine)line).Clone();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool HasDataObjectFormat(object data, object format, bool autoConvert)
		{
			return ((IDataObject)data).GetDataPresent((string)format, autoConvert);
		}

		/// <summary>
		/// During DragEnter the effect set here decides the cursor and whether DragDrop is raised;
		/// DragDropEffects.None refuses the drop.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDragEffect(object args, DragDropEffects effect)
		{
			((DragEventArgs)args).Effect = effect;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTransferText()
		{
			return Resources.strTransfer;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTipsText()
		{
			return Resources.strTips;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowMessageBox(object text, object caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return MessageBox.Show((string)text, (string)caption, buttons, icon);
		}

		/// <summary>
		/// The name omits the ".exe" extension; the result is an array that is empty when no
		/// process matches.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetProcessesByName(object name)
		{
			return Process.GetProcessesByName((string)name);
		}

		/// <summary>
		/// Process.Start can return null when no new process is started, such as when an existing
		/// process takes over the file.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object StartProcess2(object fileName)
		{
			return Process.Start((string)fileName);
		}

		/// <summary>
		/// Close raises FormClosing, where a handler can cancel it; a non-modal form that does
		/// close is disposed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseWindow(object form)
		{
			((Form)form).Close();
		}

		/// <summary>
		/// Passing true releases managed components as well as unmanaged resources; false releases
		/// only unmanaged ones.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DisposeForm(object form, bool disposing)
		{
			((MainForm)form).Dispose(disposing);
		}
	}
}
