/*
 * Static helpers for the docked flow summary window that wrap single library calls behind
 * object-typed parameters and return values. Most of them cast the argument to a concrete type and
 * forward one member access, so a wrong argument type throws InvalidCastException at the call
 * rather than at compile time. They cover four areas: resource texts and images, the NPOI HSSF
 * calls that build and write an .xls workbook from grid data, the enumerators and scroll event
 * data used while reading the grid, and the form's layout setup. The layout helpers follow the
 * WinForms initialization pattern: BeginInit and SuspendLayout go before property setup, and
 * EndInit, ResumeLayout and PerformLayout go after, each in matching pairs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace FReport
{
    public partial class FlowSummary_old1 : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        internal static object GetFileTransferSucceedText()
        {
            return FReport.Properties.Resources.strFileTransferSucceed;
        }

        internal static DialogResult ShowMessage(object text)
        {
            // The cast accepts only a string or null. The returned DialogResult tells which button
            // closed the box.
            return MessageBox.Show((string)text);
        }

        internal static object StartProcess(object path)
        {
            // On .NET Framework, Process.Start(string) uses the shell, so a document or folder
            // path opens with its associated program. It returns null when no new process resource
            // is started.
            return Process.Start((string)path);
        }

        internal static object GetPleaseCheckPathText()
        {
            return FReport.Properties.Resources.strPleaseCheckPath;
        }

        internal static int GetListCount(object list)
        {
            // Only List<string> is accepted. Any other list type throws even if it has a Count.
            return ((List<string>)list).Count;
        }

        internal static object GetExportErrorText()
        {
            return FReport.Properties.Resources.strExportError;
        }

        internal static object GetExportSuccessText()
        {
            return FReport.Properties.Resources.strExportSuccess;
        }

        internal static object GetFlowSummaryTableText()
        {
            return FReport.Properties.Resources.strFlowSummaryTable;
        }

        internal static object CreateSheet(object workbook, object sheetName)
        {
            // HSSFWorkbook writes the binary .xls format. The sheet returned is already attached
            // to the workbook.
            return ((HSSFWorkbook)workbook).CreateSheet((string)sheetName);
        }

        internal static object CreateRow(object sheet, int rowIndex)
        {
            // Row indexes are zero-based, so index 0 is the first row of the sheet.
            return ((HSSFSheet)sheet).CreateRow(rowIndex);
        }

        internal static object GetCollectionEnumerator(object collection)
        {
            // DataGridView column and cell collections derive from BaseCollection and can be
            // walked with this enumerator. The row collection does not derive from it.
            return ((BaseCollection)collection).GetEnumerator();
        }

        internal static object GetEnumeratorCurrent(object enumerator)
        {
            // Valid only after MoveNext has returned true. The item comes back as object and the
            // caller casts it.
            return ((IEnumerator)enumerator).Current;
        }

        internal static bool IsBandVisible(object band)
        {
            // DataGridViewBand is the base of both columns and rows, so one visibility check
            // serves either when deciding what to export.
            return ((DataGridViewBand)band).Visible;
        }

        internal static object GetColumnName(object column)
        {
            return ((DataGridViewColumn)column).Name;
        }

        /// <summary>
        /// Unlike CreateCell below, this fixes the cell type up front, before any value is set.
        /// </summary>
        internal static object CreateTypedCell(object row, int columnIndex, CellType cellType)
        {
            return ((HSSFRow)row).CreateCell(columnIndex, cellType);
        }

        internal static object GetSheetWorkbook(object sheet)
        {
            // Workbook comes back as object, which is why CreateFont casts to IWorkbook rather
            // than HSSFWorkbook.
            return ((HSSFSheet)sheet).Workbook;
        }

        internal static object CreateFont(object workbook)
        {
            // Fonts belong to the workbook, not to a cell. A font created here is then named,
            // sized and applied to rich text.
            return ((IWorkbook)workbook).CreateFont();
        }

        internal static void SetFontName(object font, object fontName)
        {
            ((HSSFFont)font).FontName = (string)fontName;
        }

        internal static void SetFontHeightInPoints(object font, double height)
        {
            ((HSSFFont)font).FontHeightInPoints = height;
        }

        /// <summary>
        /// The start index is inclusive and the end index exclusive. For a four-character title,
        /// ApplyFont(0, 4, font) styles the whole text and (0, 3, font) leaves the last character
        /// plain.
        /// </summary>
        internal static void ApplyRichTextFont(object richText, int startIndex, int endIndex, object font)
        {
            ((HSSFRichTextString)richText).ApplyFont(startIndex, endIndex, (IFont)font);
        }

        internal static object SetCellRichText(object cell, object richText)
        {
            // Passes through whatever NPOI's setter returns, so calls can be chained on the
            // result.
            return ((HSSFCell)cell).SetCellValue((IRichTextString)richText);
        }

        internal static object SetCellText(object cell, object text)
        {
            return ((HSSFCell)cell).SetCellValue((string)text);
        }

        internal static bool MoveNext(object enumerator)
        {
            // Must be called before each read of Current. A false result ends the walk, and
            // Current is undefined after that.
            return ((IEnumerator)enumerator).MoveNext();
        }

        internal static void DisposeObject(object disposable)
        {
            ((IDisposable)disposable).Dispose();
        }

        internal static object CreateCell(object row, int columnIndex)
        {
            // Creates a cell with NPOI's default type. SetCellType can change it later.
            return ((HSSFRow)row).CreateCell(columnIndex);
        }

        internal static object GetRowCells(object row)
        {
            return ((DataGridViewRow)row).Cells;
        }

        internal static object GetCellAt(object cells, int index)
        {
            // The index is the column position within the row. An index past the last cell throws
            // ArgumentOutOfRangeException.
            return ((DataGridViewCellCollection)cells)[index];
        }

        internal static object SetCellType(object cell, CellType cellType)
        {
            return ((HSSFCell)cell).SetCellType(cellType);
        }

        internal static void AutoSizeColumn(object sheet, int columnIndex)
        {
            ((HSSFSheet)sheet).AutoSizeColumn(columnIndex);
        }

        internal static void WriteWorkbook(object workbook, object stream, bool leaveOpen)
        {
            ((HSSFWorkbook)workbook).Write((Stream)stream, leaveOpen);
        }

        internal static ScrollOrientation GetScrollOrientation(object e)
        {
            return ((ScrollEventArgs)e).ScrollOrientation;
        }

        internal static int GetScrollNewValue(object e)
        {
            // Subtracting the old value from the new gives the scroll distance. For example, an
            // OldValue of 40 and a NewValue of 100 is a move of 60 in the scroll bar's units.
            return ((ScrollEventArgs)e).NewValue;
        }

        internal static int GetScrollOldValue(object e)
        {
            return ((ScrollEventArgs)e).OldValue;
        }

        internal static Point GetControlLocation(object control)
        {
            // Point is a struct, so changing the returned value does not move the control.
            return ((Control)control).Location;
        }

        internal static void DisposeForm(object form, bool disposing)
        {
            ((FlowSummary_old1)form).Dispose(disposing);
        }

        internal static void BeginInit(object component)
        {
            ((ISupportInitialize)component).BeginInit();
        }

        internal static void SuspendControlLayout(object control)
        {
            ((Control)control).SuspendLayout();
        }

        internal static void SuspendContainerLayout(object control)
        {
            ((Control)control).SuspendLayout();
        }

        internal static void SetAllowUserToAddRows(object grid, bool value)
        {
            ((DataGridView)grid).AllowUserToAddRows = value;
        }

        internal static void SetAllowUserToResizeRows(object grid, bool value)
        {
            ((DataGridView)grid).AllowUserToResizeRows = value;
        }

        internal static void SetAutoSizeColumnsMode(object grid, DataGridViewAutoSizeColumnsMode mode)
        {
            ((DataGridView)grid).AutoSizeColumnsMode = mode;
        }

        internal static Color GetWindowColor()
        {
            // SystemColors values follow the user's current Windows colour scheme instead of fixed
            // RGB values.
            return SystemColors.Window;
        }

        internal static void SetGridBackgroundColor(object grid, Color color)
        {
            ((DataGridView)grid).BackgroundColor = color;
        }

        internal static void SetGridBorderStyle(object grid, System.Windows.Forms.BorderStyle borderStyle)
        {
            ((DataGridView)grid).BorderStyle = borderStyle;
        }

        internal static Color GetControlColor()
        {
            return SystemColors.Control;
        }

        internal static void SetStyleBackColor(object style, Color color)
        {
            ((DataGridViewCellStyle)style).BackColor = color;
        }

        internal static void SetStyleFont(object style, object font)
        {
            ((DataGridViewCellStyle)style).Font = (System.Drawing.Font)font;
        }

        internal static Color GetWindowTextColor()
        {
            return SystemColors.WindowText;
        }

        internal static Color GetHighlightColor()
        {
            return SystemColors.Highlight;
        }

        internal static void SetStyleSelectionBackColor(object style, Color color)
        {
            ((DataGridViewCellStyle)style).SelectionBackColor = color;
        }

        internal static Color GetHighlightTextColor()
        {
            return SystemColors.HighlightText;
        }

        internal static void SetStyleSelectionForeColor(object style, Color color)
        {
            ((DataGridViewCellStyle)style).SelectionForeColor = color;
        }

        internal static void SetStyleWrapMode(object style, DataGridViewTriState wrapMode)
        {
            ((DataGridViewCellStyle)style).WrapMode = wrapMode;
        }

        internal static void SetColumnHeadersDefaultCellStyle(object grid, object style)
        {
            ((DataGridView)grid).ColumnHeadersDefaultCellStyle = (DataGridViewCellStyle)style;
        }

        internal static void SetColumnHeadersHeightSizeMode(object grid, DataGridViewColumnHeadersHeightSizeMode mode)
        {
            ((DataGridView)grid).ColumnHeadersHeightSizeMode = mode;
        }

        internal static void ApplyResources(object resources, object target, object name)
        {
            ((ComponentResourceManager)resources).ApplyResources(target, (string)name);
        }

        internal static void SetEditMode(object grid, DataGridViewEditMode mode)
        {
            ((DataGridView)grid).EditMode = mode;
        }

        internal static void SetRowHeadersDefaultCellStyle(object grid, object style)
        {
            ((DataGridView)grid).RowHeadersDefaultCellStyle = (DataGridViewCellStyle)style;
        }

        internal static void SetRowHeadersVisible(object grid, bool visible)
        {
            ((DataGridView)grid).RowHeadersVisible = visible;
        }

        internal static void SetRowsDefaultCellStyle(object grid, object style)
        {
            ((DataGridView)grid).RowsDefaultCellStyle = (DataGridViewCellStyle)style;
        }

        internal static object GetRowTemplate(object grid)
        {
            // New rows are cloned from RowTemplate. A height set on it applies to rows added
            // later, not to rows already present.
            return ((DataGridView)grid).RowTemplate;
        }

        internal static void SetRowHeight(object row, int height)
        {
            ((DataGridViewRow)row).Height = height;
        }

        internal static void AddCellPaintingHandler(object grid, object handler)
        {
            ((DataGridView)grid).CellPainting += (DataGridViewCellPaintingEventHandler)handler;
        }

        internal static void SetToolStripBackColor(object toolStrip, Color color)
        {
            ((ToolStrip)toolStrip).BackColor = color;
        }

        internal static object GetToolStripItems(object toolStrip)
        {
            return ((ToolStrip)toolStrip).Items;
        }

        internal static void AddToolStripItems(object items, object range)
        {
            ((ToolStripItemCollection)items).AddRange((ToolStripItem[])range);
        }

        internal static void SetItemDisplayStyle(object item, ToolStripItemDisplayStyle displayStyle)
        {
            ((ToolStripItem)item).DisplayStyle = displayStyle;
        }

        internal static object GetExcelLogo()
        {
            return FReport.Properties.Resources.ExcelLogo;
        }

        internal static void SetItemImage(object item, object image)
        {
            ((ToolStripItem)item).Image = (Image)image;
        }

        internal static void SetItemName(object item, object name)
        {
            ((ToolStripItem)item).Name = (string)name;
        }

        /// <summary>
        /// Like the painting handler, a repeated call subscribes the click handler again.
        /// </summary>
        internal static void AddItemClickHandler(object item, object handler)
        {
            ((ToolStripItem)item).Click += (EventHandler)handler;
        }

        internal static object GetPdfLogo()
        {
            return FReport.Properties.Resources.PDFLogo;
        }

        internal static object GetFlowTableImage()
        {
            return FReport.Properties.Resources.FlowTable;
        }

        internal static object GetClearLogo()
        {
            return FReport.Properties.Resources.ClearLogo;
        }

        internal static object GetFormCloseLogo()
        {
            return FReport.Properties.Resources.FormCloseLogo;
        }

        internal static void SetAutoScaleMode(object container, AutoScaleMode mode)
        {
            ((ContainerControl)container).AutoScaleMode = mode;
        }

        internal static object GetControls(object control)
        {
            return ((Control)control).Controls;
        }

        internal static void SetDoubleBuffered(object control, bool value)
        {
            ((FlowSummary_old1)control).DoubleBuffered = value;
        }

        internal static void SetMaximizeBox(object form, bool value)
        {
            ((Form)form).MaximizeBox = value;
        }

        internal static void SetMinimizeBox(object form, bool value)
        {
            ((Form)form).MinimizeBox = value;
        }

        internal static void SetControlName(object control, object name)
        {
            ((Control)control).Name = (string)name;
        }

        internal static void AddFormClosingHandler(object form, object handler)
        {
            ((Form)form).FormClosing += (FormClosingEventHandler)handler;
        }

        internal static void EndInit(object component)
        {
            ((ISupportInitialize)component).EndInit();
        }

        internal static void ResumeControlLayout(object control, bool performLayout)
        {
            ((Control)control).ResumeLayout(performLayout);
        }

        internal static void PerformControlLayout(object control)
        {
            ((Control)control).PerformLayout();
        }

        internal static void ResumeContainerLayout(object control, bool performLayout)
        {
            ((Control)control).ResumeLayout(performLayout);
        }

        internal static void PerformContainerLayout(object control)
        {
            ((Control)control).PerformLayout();
        }
    }
}
