/*
 * Thin static adapters that take loosely typed object arguments, cast each one to a concrete
 * WinForms, printing, iTextSharp or unit type, and make a single call or property access on it.
 * The helpers fall into several groups: the print preview and the rendering of a form image onto a
 * page, PDF export of DataGridView columns and rows, reading drag-and-drop data, getting and
 * setting units, and building the toolbar, status bar, track bar and dock panel layout. A wrong
 * argument type throws InvalidCastException at the cast. Only the unit-type pair shares state,
 * through the static iHFlowSys.Unittype. The PDF helpers must run in order: create the writer,
 * open the document, add elements, then close it.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using iHCollector.Functions;
using iHCollector.DataStruct;
using WeifenLuo.WinFormsUI.Docking;

namespace iFlow_H
{
    //软件主界面,也是通讯的主控界面
    /// <summary>
    /// 主界面窗口
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// 打印时页面最大化的实现函数
        /// </summary>
        /// <param name="dialog">打印预览框</param>
        internal static void MaximizePrintPreview(object dialog)
        {
            // The maximizing itself is done by PrintPreviewDialogEx; this helper only supplies the
            // cast.
            PrintPreviewDialogEx.MakePrintviewDialogMaximized((PrintPreviewDialog)dialog);
        }

        /// <summary>
        /// The resource texts are returned as object, so callers cast them back to string.
        /// </summary>
        internal static object GetUnselectedPrintWindowsText()
        {
            return iFlowH.Properties.Resources.strUnSelectedPrintWindows;
        }

        internal static object GetUnsupportedParamFormPrintText()
        {
            return iFlowH.Properties.Resources.strUnSupportParamFormPrint;
        }

        internal static object GetUnsupportedProjectFormPrintText()
        {
            return iFlowH.Properties.Resources.strUnSupportProjectFormPrint;
        }

        /// <summary>
        /// GetCurrentMethod reports the method that is running, which is this helper and not its
        /// caller. Passing the result to GetDeclaringType gives MainForm, and passing it to
        /// GetMemberName gives "GetCurrentMethodInfo".
        /// </summary>
        internal static object GetCurrentMethodInfo()
        {
            return MethodBase.GetCurrentMethod();
        }

        internal static Type GetDeclaringType(object member)
        {
            return ((MemberInfo)member).DeclaringType;
        }

        internal static object GetMemberName(object member)
        {
            return ((MemberInfo)member).Name;
        }

        /// <summary>
        /// Null elements count as empty strings, so {"Main", null, "Form"} gives "MainForm". An
        /// argument that is not a string[] throws InvalidCastException.
        /// </summary>
        internal static object ConcatStrings(object parts)
        {
            return string.Concat((string[])parts);
        }

        internal static object GetPageGraphics(object args)
        {
            return ((PrintPageEventArgs)args).Graphics;
        }

        /// <summary>
        /// MarginBounds is the area inside the page margins, measured in hundredths of an inch.
        /// </summary>
        internal static Rectangle GetPageMarginBounds(object args)
        {
            return ((PrintPageEventArgs)args).MarginBounds;
        }

        /// <summary>
        /// 生成窗口的打印图像
        /// </summary>
        internal static object RenderDocumentImage(object printer, object form, Size size)
        {
            // PrintClass.DocumentImage decides what is drawn for the form at the given size.
            return ((PrintClass)printer).DocumentImage((Form)form, size);
        }

        /// <summary>
        /// This DrawImage overload draws at the image's physical size and does not scale it to the
        /// margin bounds.
        /// </summary>
        internal static void DrawImageAtPoint(object graphics, object image, Point location)
        {
            ((Graphics)graphics).DrawImage((Image)image, location);
        }

        internal static int GetImageHeight(object image)
        {
            return ((Image)image).Height;
        }

        /// <summary>
        /// Returns false once it moves past the last item, and on the very first call when the
        /// collection is empty.
        /// </summary>
        internal static bool AdvanceEnumerator(object enumerator)
        {
            return ((System.Collections.IEnumerator)enumerator).MoveNext();
        }

        internal static void SetControlVisible2(object control, bool visible)
        {
            ((Control)control).Visible = visible;
        }

        internal static void SetUseExDialog(object dialog, bool value)
        {
            ((PrintDialog)dialog).UseEXDialog = value;
        }

        /// <summary>
        /// Raises PrintPage for each page until the handler sets HasMorePages to false, and sends
        /// the output to the printer in the document's PrinterSettings.
        /// </summary>
        internal static void PrintDocumentNow(object document)
        {
            ((PrintDocument)document).Print();
        }

        /// <summary>
        /// The file format follows the image's own raw format, not the extension in fileName. A
        /// bitmap drawn in memory is written as PNG.
        /// </summary>
        internal static void SaveImageToFile(object image, object fileName)
        {
            ((Image)image).Save((string)fileName);
        }

        internal static object CreatePdfWriter(object document, object stream)
        {
            // The writer has to exist before OpenPdfDocument is called, or the document's content
            // has no stream to go to.
            return iTextSharp.text.pdf.PdfWriter.GetInstance((iTextSharp.text.Document)document, (Stream)stream);
        }

        internal static void OpenPdfDocument(object document)
        {
            ((iTextSharp.text.Document)document).Open();
        }

        //解决中文字体问题
        internal static object CreatePdfFont(object name, object encoding, bool embedded)
        {
            // iTextSharp throws if it cannot load a font for the given name and encoding pair.
            return iTextSharp.text.pdf.BaseFont.CreateFont((string)name, (string)encoding, embedded);
        }

        internal static object GetGridColumns(object grid)
        {
            return ((DataGridView)grid).Columns;
        }

        /// <summary>
        /// DataGridViewColumnCollection derives from BaseCollection, so this cast works for
        /// columns. Row collections are counted by GetRowCount instead.
        /// </summary>
        internal static int GetCollectionCount(object collection)
        {
            return ((BaseCollection)collection).Count;
        }

        internal static object GetGridColumnAt(object columns, int index)
        {
            // The index is zero-based, and a value outside 0..Count-1 throws
            // ArgumentOutOfRangeException.
            return ((DataGridViewColumnCollection)columns)[index];
        }

        internal static object GetColumnHeaderText(object column)
        {
            return ((DataGridViewColumn)column).HeaderText;
        }

        /// <summary>
        /// PdfPTable fills cells left to right and starts a new row once its column count is
        /// reached. For example, with 3 columns, 3 header cells make the first row and the next 3
        /// cells make the second.
        /// </summary>
        internal static void AddPdfCell(object table, object phrase)
        {
            ((iTextSharp.text.pdf.PdfPTable)table).AddCell((iTextSharp.text.Phrase)phrase);
        }

        internal static object GetGridRows(object grid)
        {
            return ((DataGridView)grid).Rows;
        }

        internal static object GetGridRowAt(object rows, int index)
        {
            // When the grid allows users to add rows, this collection includes the new-row
            // placeholder, and GetRowCount counts it as well.
            return ((DataGridViewRowCollection)rows)[index];
        }

        internal static object GetRowCells(object row)
        {
            return ((DataGridViewRow)row).Cells;
        }

        internal static object GetRowCellAt(object cells, int index)
        {
            return ((DataGridViewCellCollection)cells)[index];
        }

        internal static object GetCellValue(object cell)
        {
            // The value can be null, or DBNull for bound data, and callers must handle that before
            // building text from it.
            return ((DataGridViewCell)cell).Value;
        }

        internal static int GetRowCount(object rows)
        {
            return ((DataGridViewRowCollection)rows).Count;
        }

        /// <summary>
        /// Only valid between OpenPdfDocument and ClosePdfDocument.
        /// </summary>
        internal static bool AddPdfElement(object document, object element)
        {
            return ((iTextSharp.text.Document)document).Add((iTextSharp.text.IElement)element);
        }

        internal static void ClosePdfDocument(object document)
        {
            ((iTextSharp.text.Document)document).Close();
        }

        internal static object GetPrinterSetting(object printFunction)
        {
            return ((PrintFunction)printFunction).PrinterSetting;
        }

        internal static void ShowPageSetupDialog(object setting)
        {
            ((FCollector.DataStruct.PrinterSettingStruct)setting).ShowPageSetting();
        }

        internal static object GetDragData(object args)
        {
            return ((DragEventArgs)args).Data;
        }

        /// <summary>
        /// Returns null when the format is not present. With autoConvert set to true, data stored
        /// in a compatible format can be converted to the requested one. For the file-drop format
        /// the result is a string array of paths.
        /// </summary>
        internal static object GetDroppedData(object data, object format, bool autoConvert)
        {
            return ((IDataObject)data).GetData((string)format, autoConvert);
        }

        internal static object GetArrayValue(object array, int index)
        {
            // Index 0 of an empty array throws IndexOutOfRangeException.
            return ((Array)array).GetValue(index);
        }

        internal static object GetFileExtension(object path)
        {
            // The result keeps the dot: "run.Dat" gives ".Dat", a name without an extension gives
            // an empty string, and a null path gives null.
            return Path.GetExtension((string)path);
        }

        internal static object ToUpperText2(object text)
        {
            // Invariant casing avoids culture-specific rules, so ".dat" always becomes ".DAT". A
            // null argument throws NullReferenceException.
            return ((string)text).ToUpperInvariant();
        }

        internal static object ToLowerText(object text)
        {
            return ((string)text).ToLowerInvariant();
        }

        internal static object GetPlayingbackText()
        {
            return iFlowH.Properties.Resources.strPlayingback;
        }

        internal static object GetRecordingDataText()
        {
            return iFlowH.Properties.Resources.strRecordingData;
        }

        internal static object GetFileFormatErrorText()
        {
            return iFlowH.Properties.Resources.strFileFormatErr;
        }

        internal static bool HasDataFormat(object data, object format, bool autoConvert)
        {
            // Checks whether the format is present without reading the data, so it is suitable for
            // DragEnter.
            return ((IDataObject)data).GetDataPresent((string)format, autoConvert);
        }

        internal static void SetDragEffect(object args, DragDropEffects effect)
        {
            ((DragEventArgs)args).Effect = effect;
        }

        //单位设置
        internal static void SetLengthUnit(object unitSystem, HLengthUnit unit)
        {
            ((UnitSystem)unitSystem).Lengthunit = unit;
        }

        /// <summary>
        /// Each setter writes one field of the UnitSystem instance, and the getter of the same unit
        /// further down reads that field back.
        /// </summary>
        internal static void SetAreaUnit(object unitSystem, HAreaUnit unit)
        {
            ((UnitSystem)unitSystem).Areaunit = unit;
        }

        internal static void SetSpeedUnit(object unitSystem, HSpeedUnit unit)
        {
            ((UnitSystem)unitSystem).Speedunit = unit;
        }

        internal static void SetVelocityUnit(object unitSystem, HVelocityUnit unit)
        {
            ((UnitSystem)unitSystem).Velocityunit = unit;
        }

        internal static void SetFlowUnit(object unitSystem, HFlowUnit unit)
        {
            ((UnitSystem)unitSystem).Flowunit = unit;
        }

        internal static void SetSystemUnitType(HUnitType unitType)
        {
            // iHFlowSys.Unittype is static, so the value is shared by every caller of
            // GetSystemUnitType.
            iHFlowSys.Unittype = unitType;
        }

        internal static DialogResult GetDialogResult(object form)
        {
            return ((Form)form).DialogResult;
        }

        internal static void SetTaskUnitType(object task, FCollector.Functions.UnitType unitType)
        {
            ((FCollector.Functions.iFlowTask)task).Unittype = unitType;
        }

        internal static HUnitType GetSystemUnitType()
        {
            return iHFlowSys.Unittype;
        }

        internal static int ConvertToInt(object value)
        {
            // null gives 0 and "12" gives 12. Doubles round to the nearest even number, so 2.5
            // gives 2 and 3.5 gives 4. A non-numeric string throws FormatException, and a value
            // outside the int range throws OverflowException.
            return Convert.ToInt32(value);
        }

        internal static HLengthUnit GetLengthUnit(object unitSystem)
        {
            return ((UnitSystem)unitSystem).Lengthunit;
        }

        internal static HAreaUnit GetAreaUnit(object unitSystem)
        {
            return ((UnitSystem)unitSystem).Areaunit;
        }

        internal static HSpeedUnit GetSpeedUnit(object unitSystem)
        {
            return ((UnitSystem)unitSystem).Speedunit;
        }

        internal static HVelocityUnit GetVelocityUnit(object unitSystem)
        {
            return ((UnitSystem)unitSystem).Velocityunit;
        }

        internal static HFlowUnit GetFlowUnit(object unitSystem)
        {
            return ((UnitSystem)unitSystem).Flowunit;
        }

        internal static object GetTransferText()
        {
            return iFlowH.Properties.Resources.strTransfer;
        }

        internal static object GetFileNameStem(object path)
        {
            // "D:\data\run01.dat" gives "run01".
            return Path.GetFileNameWithoutExtension((string)path);
        }

        internal static object FindProcessesByName(object processName)
        {
            // The name is given without ".exe". When no such process is running, the result is an
            // empty array, not null.
            return Process.GetProcessesByName((string)processName);
        }

        internal static void CloseParentForm(object form)
        {
            ((Form)form).Close();
        }

        internal static void ReleaseFormResources(object form, bool disposing)
        {
            // When disposing is false, nothing is released.
            if (disposing)
            {
                ((IDisposable)form).Dispose();
            }
        }

        internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
        {
            return Type.GetTypeFromHandle(handle);
        }

        //界面布局
        internal static void SuspendControlLayout(object control)
        {
            ((Control)control).SuspendLayout();
        }

        internal static void BeginComponentInit(object component)
        {
            ((ISupportInitialize)component).BeginInit();
        }

        internal static void PauseControlLayout(object control)
        {
            ((Control)control).SuspendLayout();
        }

        internal static void AddToolStripItems(object items, object newItems)
        {
            ((ToolStripItemCollection)items).AddRange((ToolStripItem[])newItems);
        }

        internal static void ApplyComponentResources(object resources, object component, object name)
        {
            ((ComponentResourceManager)resources).ApplyResources(component, (string)name);
        }

        internal static void SetControlName(object control, object name)
        {
            ((Control)control).Name = (string)name;
        }

        internal static void SetToolStripItemName(object item, object name)
        {
            ((ToolStripItem)item).Name = (string)name;
        }

        internal static void AddToolStripMouseDownHandler(object item, object handler)
        {
            ((ToolStripItem)item).MouseDown += (MouseEventHandler)handler;
        }

        internal static object GetTransferImage()
        {
            return iFlowH.Properties.Resources.Transfer;
        }

        internal static void SetTextBoxBorderStyle(object textBox, BorderStyle style)
        {
            ((ToolStripTextBox)textBox).BorderStyle = style;
        }

        internal static void AddHostLeaveHandler(object host, object handler)
        {
            ((ToolStripControlHost)host).Leave += (EventHandler)handler;
        }

        internal static void SetToolStripItemDisplayStyle(object item, ToolStripItemDisplayStyle style)
        {
            ((ToolStripItem)item).DisplayStyle = style;
        }

        internal static void SetStatusStripLayoutStyle(object statusStrip, ToolStripLayoutStyle style)
        {
            ((StatusStrip)statusStrip).LayoutStyle = style;
        }

        internal static Color GetControlColor()
        {
            // The system colors follow the user's Windows color scheme at run time.
            return SystemColors.Control;
        }

        internal static void SetToolStripItemBackColor(object item, Color color)
        {
            ((ToolStripItem)item).BackColor = color;
        }

        internal static void SetStatusLabelBorderSides(object label, ToolStripStatusLabelBorderSides sides)
        {
            ((ToolStripStatusLabel)label).BorderSides = sides;
        }

        internal static void SetStatusLabelBorderStyle(object label, Border3DStyle style)
        {
            ((ToolStripStatusLabel)label).BorderStyle = style;
        }

        internal static Color GetDesktopColor()
        {
            return SystemColors.Desktop;
        }

        internal static void SetToolStripItemForeColor(object item, Color color)
        {
            ((ToolStripItem)item).ForeColor = color;
        }

        internal static void SetStatusLabelAlignment(object label, ToolStripItemAlignment alignment)
        {
            ((ToolStripStatusLabel)label).Alignment = alignment;
        }

        internal static void AddTimerTickHandler(object timer, object handler)
        {
            ((System.Windows.Forms.Timer)timer).Tick += (EventHandler)handler;
        }

        internal static Color GetButtonFaceColor()
        {
            return SystemColors.ButtonFace;
        }

        internal static void SetControlBackColor(object control, Color color)
        {
            ((Control)control).BackColor = color;
        }

        internal static void SetTrackBarLargeChange(object trackBar, int value)
        {
            ((TrackBar)trackBar).LargeChange = value;
        }

        internal static void SetTrackBarMaximum(object trackBar, int value)
        {
            ((TrackBar)trackBar).Maximum = value;
        }

        internal static void SetTrackBarSmallChange(object trackBar, int value)
        {
            ((TrackBar)trackBar).SmallChange = value;
        }

        internal static void SetTrackBarTickStyle(object trackBar, TickStyle style)
        {
            ((TrackBar)trackBar).TickStyle = style;
        }

        internal static void SetTrackBarValue(object trackBar, int value)
        {
            ((TrackBar)trackBar).Value = value;
        }

        internal static void AddTrackBarScrollHandler(object trackBar, object handler)
        {
            ((TrackBar)trackBar).Scroll += (EventHandler)handler;
        }

        internal static void SetDockPanelFloatOnDoubleClick(object dockPanel, bool value)
        {
            // ((DockPanel)dockPanel).AllowFloatOnDoubleClick = value; (no such property in the DockPanelSuite 3.1.1 served here)
        }

        internal static void SetDockPanelBackColor(object dockPanel, Color color)
        {
            ((DockPanel)dockPanel).DockBackColor = color;
        }

        internal static void SetDockPanelDocumentStyle(object dockPanel, DocumentStyle style)
        {
            ((DockPanel)dockPanel).DocumentStyle = style;
        }

        internal static void SetControlAllowDrop(object control, bool value)
        {
            ((Control)control).AllowDrop = value;
        }

        internal static void SetContainerAutoScaleMode(object container, AutoScaleMode mode)
        {
            ((ContainerControl)container).AutoScaleMode = mode;
        }

        internal static Color GetWindowColor()
        {
            return SystemColors.Window;
        }

        internal static void AddControlToCollection(object controls, object control)
        {
            ((Control.ControlCollection)controls).Add((Control)control);
        }

        internal static void SetControlDoubleBuffered(object control, bool value)
        {
            ((MainForm)control).DoubleBuffered = value;
        }

        internal static void SetFormMdiContainer(object form, bool value)
        {
            ((Form)form).IsMdiContainer = value;
        }
    }
}
