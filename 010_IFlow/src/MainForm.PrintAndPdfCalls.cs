/*
 * Static pass-through helpers for MainForm that cover device communication, project and task
 * saving, printing, PDF export and status text. Each helper takes its operands as object, casts
 * them to the concrete type, and makes one call or reads or writes one property. A wrong runtime
 * type therefore fails at the cast with InvalidCastException, not inside the called API.
 * NoInlining keeps every helper a separate call that the JIT will not merge into its caller. The
 * PDF helpers have to run in order: CreatePdfWriter, then OpenPdfDocument, then AddPdfCell and
 * AddPdfElement, then ClosePdfDocument.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

using FCollector;
using FCollector.DataStruct;
using FCollector.Functions;
using FProjectTask;
using FDeviceConnect;
using FReport;
using FReport.Functions;
using FResult.Controls;
using FSurveyLib;
using QUADATIA.CommunicationLibrary;

using WeifenLuo.WinFormsUI.Docking;


namespace IFlow
{
    public partial class MainForm : Form
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool OpenCommunication(object communication) { return ((ICommunication)communication).Open(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatText(object format, object arg) { return string.Format((string)format, arg); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetExceptionMessage(object exception) { return ((Exception)exception).Message; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsTimerEnabled(object timer) { return ((System.Windows.Forms.Timer)timer).Enabled; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetOpenProjectTips() { return IFlow.Properties.Resources.strOpenProjectTips; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSaveProgramText() { return IFlow.Properties.Resources.strSavepgm; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTipsText() { return IFlow.Properties.Resources.strTips; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowMessageBox(object text, object caption, MessageBoxButtons buttons) { return MessageBox.Show((string)text, (string)caption, buttons); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool SaveTaskParameters(object task, object path) { return ((iFlowTask)task).SaveParamV3((string)path); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSaveSuccessText() { return IFlow.Properties.Resources.strSaveSuccessed; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSelectSavePathText() { return IFlow.Properties.Resources.strSelectFileSavePath; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFolderDialogDescription(object dialog, object description) { ((FolderBrowserDialog)dialog).Description = (string)description; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFolderDialogShowNewButton(object dialog, bool show) { ((FolderBrowserDialog)dialog).ShowNewFolderButton = show; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSelectedFolderPath(object dialog) { return ((FolderBrowserDialog)dialog).SelectedPath; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetParentDirectory2(object path) { return Directory.GetParent((string)path); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool SaveMmtFile(object file, object path, object lines, object name) { return ((MMTFile)file).Save((string)path, (FSurveyLine[])lines, (string)name); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetFlowInfoCount(object list) { return ((System.Collections.Generic.List<iFlowInfo>)list).Count; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetStringListCount(object list) { return ((System.Collections.Generic.List<string>)list).Count; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatStrings(object first, object second, object third) { return string.Concat((string)first, (string)second, (string)third); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatStrings(object first, object second) { return string.Concat((string)first, (string)second); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetStringLength2(object text) { return ((string)text).Length; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object RemoveSubstring(object text, int startIndex, int count) { return ((string)text).Remove(startIndex, count); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLineSaveHeader() { return IFlow.Properties.Resources.strLineSaveHeader; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLineSaveFooter() { return IFlow.Properties.Resources.strLineSaveEnder; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCurrentRefer(object task, ReferType refer) { ((iFlowTask)task).CurRefer = refer; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetFlowData(object info, int first, int second, int third) { return ((iFlowInfo)info).GetIFlowData(first, second, third); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrentResultData(object info) { return ((iFlowInfo)info).CurResultData; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeArrayFromField(object array, System.RuntimeFieldHandle field) { System.Runtime.CompilerServices.RuntimeHelpers.InitializeArray((Array)array, field); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLastPingData(object line, object data) { ((FSurveyLine)line).LastPingData = (iFlowInfo)data; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLastPingData(object line) { return ((FSurveyLine)line).LastPingData; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsResultSaved(object save) { return ((ResultDataSave)save).IsSave; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResultSavePath(object save) { return ((ResultDataSave)save).PD7SaveDirectory; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SaveClbFile(object clbData, object line, object path) { ((ClbData)clbData).SaveClbDataFile((FSurveyLine)line, (string)path); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPrintGraphics(object args) { return ((PrintPageEventArgs)args).Graphics; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetInterpolationMode(object graphics, InterpolationMode mode) { ((Graphics)graphics).InterpolationMode = mode; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSmoothingMode(object graphics, SmoothingMode mode) { ((Graphics)graphics).SmoothingMode = mode; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPixelOffsetMode(object graphics, PixelOffsetMode mode) { ((Graphics)graphics).PixelOffsetMode = mode; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCompositingQuality(object graphics, CompositingQuality quality) { ((Graphics)graphics).CompositingQuality = quality; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float GetGraphicsDpiX(object graphics) { return ((Graphics)graphics).DpiX; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float GetGraphicsDpiY(object graphics) { return ((Graphics)graphics).DpiY; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Rectangle GetPrintMarginBounds(object args) { return ((PrintPageEventArgs)args).MarginBounds; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double RoundValue(double value) { return Math.Round(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Int32 GetMaxInt(Int32 first, Int32 second) { return Math.Max(first, second); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Rectangle GetPrintPageBounds(object args) { return ((PrintPageEventArgs)args).PageBounds; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDockPanelFloatWindowSize(object panel, Size size) { ((DockPanel)panel).DefaultFloatWindowSize = size; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlVisible2(object control, bool visible) { ((Control)control).Visible = visible; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBitmapResolution(object bitmap, float dpiX, float dpiY) { ((Bitmap)bitmap).SetResolution(dpiX, dpiY); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateGraphicsFromImage(object image) { return Graphics.FromImage((Image)image); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetWhiteColor() { return Color.White; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearGraphics(object graphics, Color color) { ((Graphics)graphics).Clear(color); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateDocumentImage(object printClass, object form, Size size) { return ((PrintClass)printClass).DocumentImage((Form)form, size); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DrawImageInRectangle(object graphics, object image, Rectangle rect) { ((Graphics)graphics).DrawImage((Image)image, rect); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetControlWidth2(object control) { return ((Control)control).Width; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetControlHeight(object control) { return ((Control)control).Height; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetImageWidth(object image) { return ((Image)image).Width; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetImageHeight(object image) { return ((Image)image).Height; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DrawControlToBitmap(object control, object bitmap, Rectangle rect) { ((Control)control).DrawToBitmap((Bitmap)bitmap, rect); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeImage(object image) { ((Image)image).Dispose(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeOtherImage(object image) { ((Image)image).Dispose(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CloneImage(object image) { return ((Image)image).Clone(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static GraphicsUnit GetPageUnit(object graphics) { return ((Graphics)graphics).PageUnit; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPageUnit(object graphics, GraphicsUnit unit) { ((Graphics)graphics).PageUnit = unit; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DrawImageAtLocation(object graphics, object image, Int32 x, Int32 y, Int32 width, Int32 height) { ((Graphics)graphics).DrawImage((Image)image, x, y, width, height); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPrintDialogUseExDialog(object dialog, bool useExDialog) { ((PrintDialog)dialog).UseEXDialog = useExDialog; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void StartPrinting(object document) { ((PrintDocument)document).Print(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PrintFlowSummaryPage(object helper, object sender, object args, object report) { ((FlowSummaryPrintHelper)helper).PrintFlowSummary(sender, (PrintPageEventArgs)args, (WinRiverIIReport)report); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFileDialogDefaultExt(object dialog, object extension) { ((FileDialog)dialog).DefaultExt = (string)extension; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SaveImage(object image, object path) { ((Image)image).Save((string)path); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowWinRiverReport(object report) { ((WinRiverIIReport)report).Display(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearWinRiverReportData(object report) { ((WinRiverIIReport)report).DataClear(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPaperSetResource() { return IFlow.Properties.Resources.PaperSet; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPageSettingText() { return IFlow.Properties.Resources.strPageSetting; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFlowRecordReportTitle() { return IFlow.Properties.Resources.striFlowRecordResultReport; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetIFlowIcon() { return IFlow.Properties.Resources.iflow1; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPrintPreviewIcon(object dialog, object icon) { ((PrintPreviewDialog)dialog).Icon = (Icon)icon; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPrinterConnectedText() { return IFlow.Properties.Resources.strIsPrinterConnected; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreatePdfWriter(object document, object stream) { return iTextSharp.text.pdf.PdfWriter.GetInstance((iTextSharp.text.Document)document, (System.IO.Stream)stream); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void OpenPdfDocument(object document) { ((iTextSharp.text.Document)document).Open(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateBaseFont(object name, object encoding, bool embedded) { return iTextSharp.text.pdf.BaseFont.CreateFont((string)name, (string)encoding, embedded); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGridColumns(object grid) { return ((DataGridView)grid).Columns; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetBaseCollectionCount(object collection) { return ((BaseCollection)collection).Count; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGridColumnAt(object columns, int index) { return ((DataGridViewColumnCollection)columns)[index]; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetColumnHeaderText(object column) { return ((DataGridViewColumn)column).HeaderText; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddPdfCell(object table, object phrase) { ((iTextSharp.text.pdf.PdfPTable)table).AddCell((iTextSharp.text.Phrase)phrase); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGridRows(object grid) { return ((DataGridView)grid).Rows; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGridRowAt(object rows, int index) { return ((DataGridViewRowCollection)rows)[index]; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowCells(object row) { return ((DataGridViewRow)row).Cells; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowCellAt(object cells, int index) { return ((DataGridViewCellCollection)cells)[index]; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCellValue(object cell) { return ((DataGridViewCell)cell).Value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetGridRowCount(object rows) { return ((DataGridViewRowCollection)rows).Count; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AddPdfElement(object document, object element) { return ((iTextSharp.text.Document)document).Add((iTextSharp.text.IElement)element); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClosePdfDocument(object document) { ((iTextSharp.text.Document)document).Close(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStatusNoneText() { return IFlow.Properties.Resources.strStatusNone; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStatusNoProjectSendText() { return IFlow.Properties.Resources.strStatusNoProjectSend; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStatusPlaybackText() { return IFlow.Properties.Resources.strStatusPlayback; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStatusPlaybackAutoText() { return IFlow.Properties.Resources.strStatusPlaybackAuto; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStatusReadyText() { return IFlow.Properties.Resources.strStatusReady; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStatusRecordingText() { return IFlow.Properties.Resources.strStatusRecording; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSoftwareInfoText() { return IFlow.Properties.Resources.strSorftWareInfo; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDragData(object args) { return ((DragEventArgs)args).Data; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDragDataOfFormat(object data, object format, bool autoConvert) { return ((IDataObject)data).GetData((string)format, autoConvert); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetArrayValue(object array, int index) { return ((Array)array).GetValue(index); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToUpperText(object text) { return ((string)text).ToUpperInvariant(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToLowerText(object text) { return ((string)text).ToLowerInvariant(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPlayingbackText() { return IFlow.Properties.Resources.strPlayingback; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRecordingDataText() { return IFlow.Properties.Resources.strRecordingData; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFileFormatErrorText() { return IFlow.Properties.Resources.StringFileFormatErr; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static TimeSpan GetTimeDifference(DateTime later, DateTime earlier) { return later - earlier; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long ConvertToLong(double value) { return Convert.ToInt64(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCurrentProjectPath(object path) { IFlowSys.CurrentProjectPath = (string)path; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void OpenProjectLinesFile(object project, object path, int mode) { ((ProjectInfo)project).OpenLinesFile((string)path, mode); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetProjectLineManager(object project, object manager) { ((ProjectInfo)project).SetLineManager((FSurveyLineManager)manager); }
    }
}
