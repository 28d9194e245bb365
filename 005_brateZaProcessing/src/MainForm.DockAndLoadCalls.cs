/*
 * Thin static adapters that let code holding only `object` references drive the dock panel, menus,
 * forms, survey-line data, binary files, processes, background work, progress bars and print
 * settings. Each helper casts its arguments to one concrete type and makes a single member call or
 * property access, so a wrong runtime type throws InvalidCastException and a null argument throws
 * NullReferenceException at the member access. Some helpers only make sense in pairs or chains,
 * such as suspend/resume layout, allocate/free native memory, open/close a binary file, or
 * contents → handler → form → name. None of the helpers enforces that order itself.
 */
using HCollector.FunctionClass;
using iPAssistTools.Functions;
using iPCollector.DataStruct;
using iPDataProcess;
using iPDataProcess.Controls;
using brateZaProcessing.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
namespace brateZaProcessing
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// NoInlining keeps every helper in this class as its own call frame, so the JIT never
        /// folds the cast and call into the caller. Returns the shared singleton of the post system
        /// as an untyped object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPostSystem()
        {
            return iPCollector.DataStruct.brateZaSys.getInstance;
        }

        /// <summary>
        /// Returns the logger singleton. StartLogger expects exactly this object back, because it
        /// casts its argument to that same Logger type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLogger()
        {
            return iPCollector.DataStruct.Logger.getInstance;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void StartLogger(object logger)
        {
            ((iPCollector.DataStruct.Logger)logger).StartLog();
        }

        /// <summary>
        /// Used together with IsMenuItemChecked to toggle or read a menu check mark. The argument
        /// must be a ToolStripMenuItem, not just any ToolStripItem.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMenuItemChecked(object item, bool value)
        {
            ((ToolStripMenuItem)item).Checked = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlVisible2(object control, bool value)
        {
            ((Control)control).Visible = value;
        }

        /// <summary>
        /// The text is cast with `(string)`, so passing a non-string object throws rather than
        /// calling ToString.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetItemText(object item, object text)
        {
            ((ToolStripItem)item).Text = (string)text;
        }

        /// <summary>
        /// Turns a runtime type handle into a Type, which can then be passed to GetMarshalSize.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
        {
            return Type.GetTypeFromHandle(handle);
        }

        /// <summary>
        /// Gives the unmanaged size in bytes of the type, which can differ from its managed size.
        /// This is the usual size for AllocateNativeBuffer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetMarshalSize(Type type)
        {
            return Marshal.SizeOf(type);
        }

        /// <summary>
        /// Memory from AllocHGlobal is not tracked by the garbage collector, and its contents start
        /// uninitialised. Each buffer must be released exactly once through FreeNativeBuffer, or it
        /// leaks.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static IntPtr AllocateNativeBuffer(int size)
        {
            return Marshal.AllocHGlobal(size);
        }

        /// <summary>
        /// Releases a buffer from AllocateNativeBuffer. It must not be used again after this call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void FreeNativeBuffer(IntPtr buffer)
        {
            Marshal.FreeHGlobal(buffer);
        }

        /// <summary>
        /// Reads only the top-level Message; inner exceptions are not included.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetExceptionMessage(object exception)
        {
            return ((Exception)exception).Message;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowMessage(object text)
        {
            return MessageBox.Show((string)text);
        }

        /// <summary>
        /// Blocks until the form closes and returns its result. GetDialogResult can read the same
        /// value from the form afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowFormDialog(object form)
        {
            return ((Form)form).ShowDialog();
        }

        /// <summary>
        /// ToArray copies the list into a new array, so later changes to the list do not show up in
        /// the returned array.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToStringArray(object list)
        {
            return ((List<string>)list).ToArray();
        }

        /// <summary>
        /// Passes the copied lines to the manager and returns whatever success flag AddLines
        /// reports.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AppendLines(object manager, object lines)
        {
            return ((brateZaManager)manager).AddLines((string[])lines);
        }

        /// <summary>
        /// Should be matched by a later ResumeDockLayout on the same panel, so that layout is not
        /// left suspended while several contents are shown or moved.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SuspendDockLayout(object panel, bool allWindows)
        {
            ((DockPanel)panel).SuspendLayout(allWindows);
        }

        /// <summary>
        /// Docks the content into the panel in the given state. Many contents can go through this
        /// between SuspendDockLayout and ResumeDockLayout.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowContentInPanel(object content, object panel, DockState state)
        {
            ((DockContent)content).Show((DockPanel)panel, state);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDockPanel(object content)
        {
            return ((DockContent)content).DockPanel;
        }

        /// <summary>
        /// In the dock library, a value of 1 or less is read as a fraction of the panel width and a
        /// larger value as pixels. For example, 0.25 gives a quarter of the width and 250 gives 250
        /// pixels.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDockLeftPortion(object panel, double portion)
        {
            ((DockPanel)panel).DockLeftPortion = portion;
        }

        /// <summary>
        /// Returns the pane that currently hosts the content. ShowContentInPane can then place
        /// another content beside it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDockPane(object content)
        {
            return ((DockContent)content).Pane;
        }

        /// <summary>
        /// Splits the given pane and shows the content on the chosen side. The proportion controls
        /// how much of the space the new part takes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowContentInPane(object content, object pane, DockAlignment alignment, double proportion)
        {
            ((DockContent)content).Show((DockPane)pane, alignment, proportion);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ActivateContent(object content)
        {
            ((DockContent)content).Activate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void BringControlToFront(object control)
        {
            ((Control)control).BringToFront();
        }

        /// <summary>
        /// Closes a SuspendDockLayout. Passing performLayout as true applies the layout changes
        /// that were queued while it was suspended.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeDockLayout(object panel, bool performLayout, bool allWindows)
        {
            ((DockPanel)panel).ResumeLayout(performLayout, allWindows);
        }

        /// <summary>
        /// Assigning PanelPane moves the content into that pane.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetContentPane(object content, object pane)
        {
            ((DockContent)content).PanelPane = (DockPane)pane;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsContentHidden(object content)
        {
            return ((DockContent)content).IsHidden;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsMenuItemChecked(object item)
        {
            return ((ToolStripMenuItem)item).Checked;
        }

        /// <summary>
        /// Casts to TimeSeriesForm, so it only works for time-series windows. The two flags are
        /// passed through to DockWindowRefresh unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RefreshDockWindow(object form, bool first, bool second)
        {
            ((TimeSeriesForm)form).DockWindowRefresh(first, second);
        }

        /// <summary>
        /// GetDockContents, GetContentCount and GetContentAt together let a caller loop over every
        /// content of the panel by index. Valid indexes run from 0 to Count−1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDockContents(object panel)
        {
            return ((DockPanel)panel).Contents;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetContentCount(object contents)
        {
            return ((DockContentCollection)contents).Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetContentAt(object contents, int index)
        {
            return ((DockContentCollection)contents)[index];
        }

        /// <summary>
        /// From a content item, the handler gives access to its hidden state through
        /// IsHandlerHidden and to its hosting form through GetHandlerForm. GetControlName on that
        /// form then yields a name that can identify the window.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDockHandler2(object content)
        {
            return ((IDockContent)content).DockHandler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsHandlerHidden(object handler)
        {
            return ((DockContentHandler)handler).IsHidden;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHandlerForm(object handler)
        {
            return ((DockContentHandler)handler).Form;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControlName(object control)
        {
            return ((Control)control).Name;
        }

        /// <summary>
        /// Copies a list of string arrays into an array of arrays. Only the outer list is copied;
        /// the inner arrays are still shared.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToStringArrayList(object list)
        {
            return ((List<string[]>)list).ToArray();
        }

        /// <summary>
        /// Takes a Component, while DisposeObject accepts any IDisposable.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeComponent(object component)
        {
            ((Component)component).Dispose();
        }

        /// <summary>
        /// Application.Exit asks all message loops to end and closes the windows, then returns to
        /// the caller. Code after this call still runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ExitApplication()
        {
            Application.Exit();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void HideContent(object content)
        {
            ((DockContent)content).Hide();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowContent(object content)
        {
            ((DockContent)content).Show();
        }

        /// <summary>
        /// Casts to TimeSeriesForm, so the argument must be a time-series window.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DockTimeSeriesWindow(object form)
        {
            ((TimeSeriesForm)form).DockWindow();
        }

        /// <summary>
        /// Reads the result that was set on the form, usually after ShowFormDialog has returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult GetDialogResult(object form)
        {
            return ((Form)form).DialogResult;
        }

        /// <summary>
        /// Returns a resource string. The value comes from the project resources, not from code.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStartLoadDataText()
        {
            return Resources.strStartLoadData;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetSurveyLineCount(object list)
        {
            return ((List<iPSurveyLine>)list).Count;
        }

        /// <summary>
        /// string.Concat treats a null part as empty. For example, null and "x" give "x".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatStrings(object first, object second)
        {
            return string.Concat((string)first, (string)second);
        }

        /// <summary>
        /// Path.GetExtension keeps the leading period, so "line.Abc" gives ".Abc". A path with no
        /// extension gives an empty string. Together with ToUpperText and AreStringsEqual this
        /// allows a case-insensitive extension check.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFileExtension(object path)
        {
            return Path.GetExtension((string)path);
        }

        /// <summary>
        /// The invariant culture keeps the result the same on every system locale, so extension
        /// comparisons do not change with language settings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToUpperText(object text)
        {
            return ((string)text).ToUpperInvariant();
        }

        /// <summary>
        /// An ordinal, case-sensitive comparison. Two nulls count as equal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AreStringsEqual(object first, object second)
        {
            return (string)first == (string)second;
        }

        /// <summary>
        /// Returns the flag reported by Open. A successful open should be matched by
        /// CloseBinaryFile.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool OpenBinaryFile(object file, object path, OpenMode mode)
        {
            return ((CBinaryFile)file).Open((string)path, mode);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetOpenDataFailureTip()
        {
            return Resources.strOpenDataFailureTip;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseBinaryFile(object file)
        {
            ((CBinaryFile)file).Close();
        }

        /// <summary>
        /// Loads the line from the given path. RunFlowCalculation works on the line's data, but
        /// nothing in these helpers forces the read to happen first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ReadSurveyLine2(object line, object path)
        {
            ((iPSurveyLine)line).ReadSurveyLine((string)path);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RunFlowCalculation(object line)
        {
            ((iPSurveyLine)line).CalculateFlowResult();
        }

        /// <summary>
        /// The manager gets a snapshot array through SetSurveyLines. Items added to the list later
        /// are not in the manager's Lines unless the array is set again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToSurveyLineArray(object list)
        {
            return ((List<iPSurveyLine>)list).ToArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSurveyLines(object manager, object lines)
        {
            ((brateZaManager)manager).Lines = (iPSurveyLine[])lines;
        }

        /// <summary>
        /// Forwards the sender and arguments to the manager. The arguments must be an EventArgs or
        /// a type derived from it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RefreshLineAndChart(object manager, object sender, object args)
        {
            ((brateZaManager)manager).RefreshLineAndChartInfo(sender, (EventArgs)args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearMemory()
        {
            FCollector.Functions.GCCollect.ClearMemory();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLoadedText()
        {
            return Resources.strLoaded;
        }

        /// <summary>
        /// Works with any IDisposable, unlike DisposeComponent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeObject(object disposable)
        {
            ((IDisposable)disposable).Dispose();
        }

        /// <summary>
        /// Raises the item's click handling from code, as if the user had clicked it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClickItem(object item)
        {
            ((ToolStripItem)item).PerformClick();
        }

        /// <summary>
        /// Returns the manager's current array, which is the same object that SetSurveyLines
        /// assigned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSurveyLines(object manager)
        {
            return ((brateZaManager)manager).Lines;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetParamsSetText()
        {
            return Resources.strParamsSet;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetPostPointCount(object list)
        {
            return ((List<brateZaPoint>)list).Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAddControlPointText()
        {
            return Resources.strAddCtrPoint;
        }

        /// <summary>
        /// Process creates a StartInfo object on first access. SetWindowStyle and
        /// SetProcessFileName can therefore fill in the settings before StartProcess.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProcessStartInfo(object process)
        {
            return ((Process)process).StartInfo;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWindowStyle(object startInfo, ProcessWindowStyle style)
        {
            ((ProcessStartInfo)startInfo).WindowStyle = style;
        }

        /// <summary>
        /// The startup directory has no trailing separator. A file name joined to it with
        /// ConcatStrings must therefore start with one, and FileExists can check the result before
        /// it is started.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStartupPath()
        {
            return Application.StartupPath;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetProcessFileName(object startInfo, object fileName)
        {
            ((ProcessStartInfo)startInfo).FileName = (string)fileName;
        }

        /// <summary>
        /// Returns true when a new process resource is started, and false when an existing one is
        /// reused.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StartProcess(object process)
        {
            return ((Process)process).Start();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool FileExists(object path)
        {
            return File.Exists((string)path);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetProcessStartInfo(object process, object startInfo)
        {
            ((Process)process).StartInfo = (ProcessStartInfo)startInfo;
        }

        /// <summary>
        /// An owned form stays above its owner and is minimised and closed along with it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormOwner(object form, object owner)
        {
            ((Form)form).Owner = (Form)owner;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormTopMost(object form, bool value)
        {
            ((Form)form).TopMost = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlEnabled(object control, bool value)
        {
            ((Control)control).Enabled = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormBorderStyle(object form, FormBorderStyle style)
        {
            ((Form)form).FormBorderStyle = style;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormStartPosition(object form, FormStartPosition position)
        {
            ((Form)form).StartPosition = position;
        }

        /// <summary>
        /// The handler must be attached before StartBackgroundWork. RunWorkerAsync throws
        /// InvalidOperationException if the worker is still busy.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddDoWorkHandler(object worker, object handler)
        {
            ((BackgroundWorker)worker).DoWork += (DoWorkEventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void StartBackgroundWork(object worker, object argument)
        {
            ((BackgroundWorker)worker).RunWorkerAsync(argument);
        }

        /// <summary>
        /// IsInvokeRequired and BeginInvokeOnControl let a background thread marshal UI updates
        /// onto the control's thread. BeginInvoke needs the control's handle to already exist and
        /// returns at once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsInvokeRequired(object control)
        {
            return ((Control)control).InvokeRequired;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object BeginInvokeOnControl(object control, object method)
        {
            return ((Control)control).BeginInvoke((Delegate)method);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetItemVisible(object item, bool value)
        {
            ((ToolStripItem)item).Visible = value;
        }

        /// <summary>
        /// The progress bar's value must stay between Minimum and Maximum. If it does not, setting
        /// it throws ArgumentOutOfRangeException, so the maximum is normally set before any values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetProgressBarMaximum(object progressBar, int value)
        {
            ((ToolStripProgressBar)progressBar).Maximum = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetProgressBarValue(object progressBar, int value)
        {
            ((ToolStripProgressBar)progressBar).Value = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetProgressBarValue(object progressBar)
        {
            return ((ToolStripProgressBar)progressBar).Value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetProgressBarMaximum(object progressBar)
        {
            return ((ToolStripProgressBar)progressBar).Maximum;
        }

        /// <summary>
        /// Links the preview dialog to the document it will render.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPreviewDocument(object dialog, object document)
        {
            ((PrintPreviewDialog)dialog).Document = (PrintDocument)document;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDefaultPageSettings(object document)
        {
            return ((PrintDocument)document).DefaultPageSettings;
        }

        /// <summary>
        /// Returns the shared print settings object, which callers can use to fill in page
        /// settings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPrintSettingsInstance()
        {
            return PrintSettings.Instance;
        }

        /// <summary>
        /// Margins are measured in hundredths of an inch. For example, 100 is one inch.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPageMargins(object pageSettings)
        {
            return ((PageSettings)pageSettings).Margins;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPageMargins(object pageSettings, object margins)
        {
            ((PageSettings)pageSettings).Margins = (Margins)margins;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPageLandscape(object pageSettings, bool value)
        {
            ((PageSettings)pageSettings).Landscape = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPaperSize(object pageSettings)
        {
            return ((PageSettings)pageSettings).PaperSize;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPaperSize(object pageSettings, object paperSize)
        {
            ((PageSettings)pageSettings).PaperSize = (PaperSize)paperSize;
        }

        /// <summary>
        /// When OriginAtMargins is true, drawing coordinates start at the top-left margin instead
        /// of at the printable area's corner.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetOriginAtMargins(object document)
        {
            return ((PrintDocument)document).OriginAtMargins;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOriginAtMargins(object document, bool value)
        {
            ((PrintDocument)document).OriginAtMargins = value;
        }

        /// <summary>
        /// Removing a handler that is not attached does nothing. Removing before adding therefore
        /// keeps exactly one subscription, whereas adding twice would run the page handler twice
        /// per page.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemovePrintPageHandler(object document, object handler)
        {
            ((PrintDocument)document).PrintPage -= (PrintPageEventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddPrintPageHandler(object document, object handler)
        {
            ((PrintDocument)document).PrintPage += (PrintPageEventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControls(object control)
        {
            return ((Control)control).Controls;
        }

        /// <summary>
        /// Returns a Control array, which is empty when nothing matches. When the flag is true,
        /// nested children are searched too, and a null or empty name throws ArgumentException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FindControlsByName(object controls, object name, bool searchAllChildren)
        {
            return ((Control.ControlCollection)controls).Find((string)name, searchAllChildren);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetToolStripItems(object toolStrip)
        {
            return ((ToolStrip)toolStrip).Items;
        }

        /// <summary>
        /// The index must be between 0 and Count−1 of the item collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetToolStripItemAt(object items, int index)
        {
            return ((ToolStripItemCollection)items)[index];
        }

        /// <summary>
        /// Returns an image resource, which SetItemImage can assign to a tool strip item.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPrintIcon()
        {
            return Resources.PrintPrint;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetItemImage(object item, object image)
        {
            ((ToolStripItem)item).Image = (Image)image;
        }
    }
}
