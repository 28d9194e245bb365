/*
 * Wraps single framework or library operations in internal static helpers on MainForm so callers
 * can pass arguments typed as object. Most helpers cast their arguments to one concrete type and
 * then read or write a property, add or remove an event handler, or make one call. The helpers
 * cover printing, controls, docked windows, files, serial ports and device connections. Resource
 * getters return the stored text or image as object, so the caller casts it back. A wrong argument
 * type throws InvalidCastException, and a null argument usually fails when its member is accessed;
 * no helper keeps state between calls.
 */
using CoordSys;
using FCollector.DataStruct;
using FDeviceConnect;
using FDeviceDriver;
using FReport.Functions;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using MapImport;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using WareSetter.Function;
using FSurveyLib;
using WareSetter.Controls;
using IFlow.Properties;

using PrintService = iHCollector.Functions.PrintService;
namespace IFlow
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// A null form casts to null, and reading CurSet then throws NullReferenceException.
		/// </summary>
		internal static bool ReadModeSwitchCurSet(object form)
		{
            return ((ModeSwitchForm)form).CurSet;
		}
		/// <summary>
		/// Process.Start reads StartInfo, so this assignment has to happen before the process is
		/// started.
		/// </summary>
		internal static void SetProcessStartInfo(object process, object startInfo)
		{
            ((Process)process).StartInfo = (ProcessStartInfo)startInfo;
		}
		/// <summary>
		/// Application.DoEvents handles queued window messages on the calling thread, so event
		/// handlers can run re-entrantly before this returns.
		/// </summary>
		internal static void ProcessPendingEvents()
		{
            Application.DoEvents();
		}
		internal static bool CreateDeveloperKey(object path)
		{
            return ModeUpdater.CreateDeveloperKeyFile((string)path);
		}
		/// <summary>
		/// File.Delete does not throw if the file is missing, but it throws on a null or invalid
		/// path.
		/// </summary>
		internal static void DeleteFile(object path)
		{
            File.Delete((string)path);
		}
		/// <summary>
		/// DefaultPageSettings is a reference to the document's own PageSettings, so the setters
		/// below change how this document prints.
		/// </summary>
		internal static object GetDefaultPageSettings(object document)
		{
			return ((PrintDocument)document).DefaultPageSettings;
		}
		internal static object GetPrintSettings()
		{
			return PrintSettings.Instance;
		}
		internal static object GetPageMargins(object pageSettings)
		{
			return ((PageSettings)pageSettings).Margins;
		}
		/// <summary>
		/// Margins are measured in hundredths of an inch, so a 100 margin is one inch.
		/// </summary>
		internal static void SetPageMargins(object pageSettings, object margins)
		{
            ((PageSettings)pageSettings).Margins = (Margins)margins;
		}
		internal static void SetLandscape(object pageSettings, bool landscape)
		{
            ((PageSettings)pageSettings).Landscape = landscape;
		}
		internal static object GetPaperSize(object pageSettings)
		{
			return ((PageSettings)pageSettings).PaperSize;
		}
		internal static void SetPaperSize(object pageSettings, object paperSize)
		{
            ((PageSettings)pageSettings).PaperSize = (PaperSize)paperSize;
		}
		/// <summary>
		/// When OriginAtMargins is true, page drawing coordinates start at the margin corner
		/// instead of the printable-area corner.
		/// </summary>
		internal static bool IsOriginAtMargins(object document)
		{
			return ((PrintDocument)document).OriginAtMargins;
		}
		/// <summary>
		/// Removing a handler that was never added does nothing. Calling this before
		/// AddPrintPageHandler keeps one document from raising the same handler twice per page.
		/// </summary>
		internal static void RemovePrintPageHandler(object document, object handler)
		{
            ((PrintDocument)document).PrintPage -= (PrintPageEventHandler)handler;
		}
		internal static void AddPrintPageHandler(object document, object handler)
		{
            ((PrintDocument)document).PrintPage += (PrintPageEventHandler)handler;
		}
		internal static object GetControls(object control)
		{
			return ((Control)control).Controls;
		}
		/// <summary>
		/// Find matches the Name property and searches nested children only when searchAllChildren
		/// is true. It throws ArgumentNullException for a null or empty key and returns an empty
		/// array when nothing matches.
		/// </summary>
		internal static object FindControls(object controls, object key, bool searchAllChildren)
		{
			return ((Control.ControlCollection)controls).Find((string)key, searchAllChildren);
		}
		/// <summary>
		/// An index outside the collection throws ArgumentOutOfRangeException.
		/// </summary>
		internal static object GetToolStripItemAt(object items, int index)
		{
			return ((ToolStripItemCollection)items)[index];
		}
		internal static object GetPrintIcon()
		{
			return Resources.PrintPrint;
		}
		internal static void SetToolStripItemImage(object item, object image)
		{
            ((ToolStripItem)item).Image = (Image)image;
		}
		internal static object GetPrintText()
		{
			return Resources.strPrint;
		}
		internal static void SetToolStripItemToolTip(object item, object text)
		{
            ((ToolStripItem)item).ToolTipText = (string)text;
		}
		internal static object GetSaveFileIcon()
		{
			return Resources.savefile;
		}
		internal static object GetExportTipText()
		{
			return Resources.strTipExport;
		}
		internal static object GetPrintPreviewTitle()
		{
			return Resources.striFlowReportPrintPreView;
		}
		internal static void SetControlText(object control, object text)
		{
            ((Control)control).Text = (string)text;
		}
		internal static void SetShowIcon(object form, bool show)
		{
            ((Form)form).ShowIcon = show;
		}
		internal static object GetDockPanelContents(object panel)
		{
			return ((DockPanel)panel).Contents;
		}
		/// <summary>
		/// Use with GetDockContentAt to walk the panel's contents by index from 0 to Count minus 1.
		/// </summary>
		internal static int GetDockContentCount(object contents)
		{
			return ((DockContentCollection)contents).Count;
		}
		internal static object GetDockContentAt(object contents, int index)
		{
			return ((DockContentCollection)contents)[index];
		}
		internal static DockState GetDockState(object content)
		{
			return ((DockContent)content).DockState;
		}
		internal static bool CanControlFocus(object control)
		{
			return ((Control)control).CanFocus;
		}
		internal static object GetDockHandler(object content)
		{
			return ((DockContent)content).DockHandler;
		}
		/// <summary>
		/// Reads the activation flag from the handler returned by GetDockHandler, not from the
		/// content itself.
		/// </summary>
		internal static bool IsContentActivated(object handler)
		{
			return ((DockContentHandler)handler).IsActivated;
		}
		internal static object GetControlName(object control)
		{
			return ((Control)control).Name;
		}
		internal static object GetViewDataForGrid(object viewData, object grid)
		{
			return ((GetViewData)viewData).ViewData((DataGridView)grid);
		}
		internal static object GetPrintDataTableResult(object service, object table)
		{
			return ((PrintService)service).PrintDataTable((DataTable)table);
		}
		internal static void MaximizePrintPreview(object dialog)
		{
			PrintPreviewDialogEx.MakePrintviewDialogMaximized((PrintPreviewDialog)dialog);
		}
		internal static object GetUnselectedPrintWindowsText()
		{
			return Resources.strUnSelectedPrintWindows;
		}
		internal static object GetUnsupportedParamFormText()
		{
			return Resources.strUnSupportParamFormPrint;
		}
		internal static object GetUnsupportedProjectFormText()
		{
			return Resources.strUnSupportProjectFormPrint;
		}
		internal static object GetUnsupportedNavigationFormText()
		{
			return Resources.strUnSupportNavigationFormPrint;
		}
		internal static void SetFormStartPosition(object form, FormStartPosition position)
		{
            ((Form)form).StartPosition = position;
		}
		internal static void ShowControl(object control)
		{
			((Control)control).Show();
		}
		/// <summary>
		/// An owned form stays above its owner and is minimized and closed along with it.
		/// </summary>
		internal static void SetFormOwner(object form, object owner)
		{
            ((Form)form).Owner = (Form)owner;
		}
		internal static void AddFormClosedHandler(object form, object handler)
		{
            ((Form)form).FormClosed += (FormClosedEventHandler)handler;
		}
		internal static void SetIsMdiContainer(object form, bool isContainer)
		{
            ((Form)form).IsMdiContainer = isContainer;
		}
		/// <summary>
		/// Scroll bars appear once the client area is smaller than this size, for example at a
		/// width under 800 when the size is 800 by 600.
		/// </summary>
		internal static void SetAutoScrollMinSize(object control, Size size)
		{
            ((ScrollableControl)control).AutoScrollMinSize = size;
		}
		internal static object GetCurrentProjectPath()
		{
			return IFlowSys.CurrentProjectPath;
		}
		internal static object GetControlText(object control)
		{
			return ((Control)control).Text;
		}
		internal static object GetFormIcon(object form)
		{
			return ((Form)form).Icon;
		}
		internal static void SetFormIcon(object form, object icon)
		{
            ((Form)form).Icon = (Icon)icon;
		}
		internal static object GetCheckProjectText()
		{
			return Resources.strCheckProject;
		}
		internal static object GetCreateProjectFailedText()
		{
			return Resources.strCreatProFailed;
		}
		internal static bool IsControlDisposed(object control)
		{
			return ((Control)control).IsDisposed;
		}
		internal static void AddYawHandler(object navi, object handler)
		{
            ((FSurvey.FormNavi)navi).YawEvent += (FSurvey.FormNavi.YawEventHandler)handler;
		}
		internal static object GetParentDirectory(object directory)
		{
			// Parent is null for a root directory such as C:\, so callers must allow for a null
			// result.
			return ((DirectoryInfo)directory).Parent;
		}
		internal static object GetFileSystemName(object info)
		{
			return ((FileSystemInfo)info).Name;
		}
		/// <summary>
		/// For C:\proj\a.dat, GetFileSystemName returns "a.dat" and this returns "C:\proj\a.dat".
		/// </summary>
		internal static object GetFileSystemFullName(object info)
		{
			return ((FileSystemInfo)info).FullName;
		}
		internal static object GetProjectDamFullPath(object folder, object fileName)
		{
			return IFlowSys.GetProjectDamPath((string)folder, (string)fileName);
		}
		/// <summary>
		/// Unlike IsTextBlank, a string of spaces counts as not empty here, so "  " gives false.
		/// </summary>
		internal static bool IsTextEmpty(object text)
		{
			return string.IsNullOrEmpty((string)text);
		}
		/// <summary>
		/// "C:\proj\run.dat" gives "run", and a null path gives null.
		/// </summary>
		internal static object GetFileBaseName(object path)
		{
			return Path.GetFileNameWithoutExtension((string)path);
		}
		internal static void SetCoordShowClose(object form, bool show)
		{
            ((CoordForm)form).ShowClose = show;
		}
		internal static void SetCoordShowHeaderText(object form, bool show)
		{
            ((CoordForm)form).ShowHeaderText = show;
		}
		internal static void SetCoordShowLine(object form, bool show)
		{
            ((CoordForm)form).ShowLine = show;
		}
		internal static void SetCoordFillTabControl(object form, DockStyle style)
		{
            ((CoordForm)form).FillTabControl = style;
		}
		internal static object GetCoordinateParaText()
		{
			return Resources.strCoordinatePara;
		}
		internal static void SetFormBorderStyle(object form, FormBorderStyle style)
		{
            ((Form)form).FormBorderStyle = style;
		}
		/// <summary>
		/// Whitespace-only text counts as blank, so "  " gives true; null and "" give true as well.
		/// </summary>
		internal static bool IsTextBlank(object text)
		{
			return string.IsNullOrWhiteSpace((string)text);
		}
		internal static object GetWorkingNotOperateText()
		{
			return Resources.strWorkingNotOperate;
		}
		internal static void SetMapImportShowClose(object form, bool show)
		{
            ((MapImportForm)form).ShowClose = show;
		}
		internal static void SetMapImportShowHeaderText(object form, bool show)
		{
            ((MapImportForm)form).ShowHeaderText = show;
		}
		internal static void SetMapImportShowLine(object form, bool show)
		{
            ((MapImportForm)form).ShowLine = show;
		}
		internal static void SetMapImportFillForm(object form, DockStyle style)
		{
            ((MapImportForm)form).FillForm = style;
		}
		internal static void SetFormMaximizeBox(object form, bool show)
		{
            ((Form)form).MaximizeBox = show;
		}
		internal static void SetFormMinimizeBox(object form, bool show)
		{
            ((Form)form).MinimizeBox = show;
		}
		internal static object GetImportBasemapText()
		{
			return Resources.strImportBasemap;
		}
		/// <summary>
		/// SystemColors.Control is the current Windows theme's face colour for controls, so it
		/// follows user theme changes.
		/// </summary>
		internal static Color GetControlSystemColor()
		{
			return SystemColors.Control;
		}
		internal static void SetControlBackColor(object control, Color color)
		{
            ((Control)control).BackColor = color;
		}
		internal static void ResetNaviMapImport(object navi)
		{
			((FSurvey.FormNavi)navi).ResetMapImport();
		}
		internal static object GetSelectLineText()
		{
			return Resources.strSelectLine;
		}
		internal static void NotifyAcquireStatusChange()
		{
			iFlowAcquireStatue.StatusChange();
		}
		internal static object GetReceiveComm(object receiver)
		{
			// The cast only succeeds for a ReceiveEx closed over exactly ProtocolIFlow and
			// ADPInfo.
			return ((ReceiveEx<ProtocolIFlow, ADPInfo>)receiver).Comm;
		}
		internal static bool IsToolStripItemEnabled(object item)
		{
			return ((ToolStripItem)item).Enabled;
		}
		internal static object GetGnssConnection(object container)
		{
			return ((DeviceConnContainer)container).GNSS;
		}
		internal static object GetMruConnection(object container)
		{
			return ((DeviceConnContainer)container).MRU;
		}
		/// <summary>
		/// Paired with AddCompassNewDataHandler. Removing first, then adding, leaves exactly one
		/// subscription of the same delegate.
		/// </summary>
		internal static void RemoveCompassNewDataHandler(object compass, object handler)
		{
            ((CompassInfo)compass).GetNewData -= (CompassInfo.GetNewDataHandle)handler;
		}
		internal static void AddCompassNewDataHandler(object compass, object handler)
		{
            ((CompassInfo)compass).GetNewData += (CompassInfo.GetNewDataHandle)handler;
		}
		internal static void SetSendCommandGt(object command, object value)
		{
            ((iFlowSendCMD)command).GT = (string)value;
		}
		internal static void SetSendCommandQc(object command, object value)
		{
            ((iFlowSendCMD)command).QC = (string)value;
		}
		internal static object GetAdcpConnection(object container)
		{
			return ((DeviceConnContainer)container).ADCP;
		}
		internal static void AddAdpNewDataHandler(object info, object handler)
		{
            ((ADPInfo)info).GetNewData += (ADPInfo.GetNewDataHandle)handler;
		}
		internal static void SetProtocolState(object protocol, DeviceState state)
		{
            ((ProtocolIFlow)protocol).State = state;
		}
		internal static object GetSounderConnection(object container)
		{
			return ((DeviceConnContainer)container).SOUNDER;
		}
		internal static object GetAdcpNetPort(object container)
		{
			return ((DeviceConnContainer)container).ADCPNetPort;
		}
		/// <summary>
		/// Paired with AddQuadatiaDisplayHandler; removing a handler that was never added does
		/// nothing.
		/// </summary>
		internal static void RemoveQuadatiaDisplayHandler(object server, object handler)
		{
            ((QuadatiaIFlow_Server)server).Display -= (QuadatiaIFlow_Server.RecieveDataDisplayHandler)handler;
		}
		internal static void AddQuadatiaDisplayHandler(object server, object handler)
		{
            ((QuadatiaIFlow_Server)server).Display += (QuadatiaIFlow_Server.RecieveDataDisplayHandler)handler;
		}
		/// <summary>
		/// CDHolding throws InvalidOperationException when the port is not open, so check
		/// IsSerialPortOpen first.
		/// </summary>
		internal static bool IsCarrierDetected(object port)
		{
			return ((SerialPort)port).CDHolding;
		}
		internal static object GetAvailablePortNames()
		{
			// Returns a string array that is empty when no ports exist; the names come in no
			// guaranteed order.
			return SerialPort.GetPortNames();
		}
		internal static object GetSerialPortName(object port)
		{
			return ((SerialPort)port).PortName;
		}
		internal static bool IsSerialPortOpen(object port)
		{
			return ((SerialPort)port).IsOpen;
		}
		internal static object GetCommBreakText()
		{
			return Resources.strCommBreak;
		}
		internal static object GetNoCommText()
		{
			return Resources.strNoComm;
		}
		internal static object GetCommErrorText()
		{
			return Resources.strCommErr;
		}
		internal static void StopProtocolAnalysis(object protocol)
		{
			((ProtocolIFlow)protocol).ReleaseAnalysisThread();
		}
		/// <summary>
		/// Blocks the calling thread, so a long value on the UI thread freezes the window; 0 only
		/// gives up the rest of the time slice.
		/// </summary>
		internal static void SleepThread(int milliseconds)
		{
			Thread.Sleep(milliseconds);
		}
		/// <summary>
		/// double.Parse uses the current culture, so "1,5" parses as 1.5 under a comma-decimal
		/// culture but fails or misreads under others. Bad text throws FormatException and null
		/// throws ArgumentNullException.
		/// </summary>
		internal static double ParseDouble(object text)
		{
			return double.Parse((string)text);
		}
		internal static object ToStringArray(object list)
		{
			// ToArray copies the list, so later changes to the list do not affect the returned
			// array.
			return ((List<string>)list).ToArray();
		}
		internal static object GetNoPortText()
		{
			return Resources.strNoPort;
		}
		/// <summary>
		/// The apartment state has to be set before the thread starts; calling this on a running
		/// thread throws.
		/// </summary>
		internal static void SetThreadApartmentState(object thread, ApartmentState state)
		{
            ((Thread)thread).SetApartmentState(state);
		}
	}
}
