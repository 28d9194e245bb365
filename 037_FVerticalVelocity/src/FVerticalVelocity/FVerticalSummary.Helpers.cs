using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Forms.VisualStyles;
using System.Xml.Linq;
using NPOI.SS.UserModel;

namespace FVerticalVelocity
{
    public partial class FVerticalSummary
    {
        /// <summary>Which table the summary shows; only table 1 has charts to show or hide.</summary>
        private int databaseId;
        private ToolStripMenuItem CMenu_AllChart = new ToolStripMenuItem { CheckState = CheckState.Checked };
        private DataGridViewScroll dataGridViewScroll;

        private enum DataGridViewScroll { Vertical, Horizontal }

        private enum ChartDisplayed { Show, Hide }

        /// <summary>Shows or hides every chart on the window.</summary>
        private void ElementFilter(ChartDisplayed displayed)
        {
            // An explicit stack instead of recursion reaches controls nested at any depth, such as
            // charts inside panels or tabs; each control is visited once.
            Stack<Control> controls = new Stack<Control>(new Control[] { this });
            while (controls.Count > 0)
            {
                Control control = controls.Pop();
                if (control is Chart)
                    control.Visible = displayed == ChartDisplayed.Show;
                foreach (Control child in control.Controls)
                    controls.Push(child);
            }
        }

        /// <summary>Local time as seconds since 1970-01-01 (no zone conversion).</summary>
        private double DateTimeToSeconds(DateTime time)
        {
            // Subtraction ignores DateTime.Kind, so the count is in whatever clock the input uses:
            // one day after the epoch gives 86400, and earlier times give negative values.
            return (time - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds;
        }

        /// <summary>The inverse of DateTimeToSeconds (no zone conversion, unlike SecondsToDateTime).</summary>
        private DateTime SecondsToDateTime1(double second)
        {
            // The result has Kind Unspecified.
            return new DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds(second);
        }

        /// <summary>
        /// Moves rows startRow..endRow down by count and fills the gap with new rows shaped like the
        /// row that was at startRow (height, and a cell with its style in each of its columns).
        /// </summary>
        private void InsertRow(ISheet sheet, int startRow, int endRow, int count, bool copyRowHeight, bool resetOriginalRowHeight)
        {
            // A zero or negative count, or an inverted range, leaves the sheet untouched.
            if (count <= 0 || startRow > endRow)
                return;
            sheet.ShiftRows(startRow, endRow, count, copyRowHeight, resetOriginalRowHeight);
            // After the shift the row that was at startRow sits at startRow + count, so the
            // template is read from there: with startRow 5 and count 2 it is row 7.
            IRow template = sheet.GetRow(startRow + count);
            for (int i = startRow; i < startRow + count; i++)
            {
                IRow row = sheet.CreateRow(i);
                // When that row does not exist, the gap still gets plain empty rows.
                if (template == null)
                    continue;
                row.HeightInPoints = template.HeightInPoints;
                // FirstCellNum is -1 for a row without cells, hence the floor at 0; LastCellNum is
                // one past the last cell, so cells in columns 2 to 5 give 2 and 6.
                for (int c = Math.Max((int)template.FirstCellNum, 0); c < template.LastCellNum; c++)
                {
                    ICell cell = row.CreateCell(c);
                    ICell source = template.GetCell(c);
                    // Only the style is carried over; values, formulas and merged regions are not.
                    if (source != null)
                        cell.CellStyle = source.CellStyle;
                }
            }
        }

        /// <summary>Gives every cell of the row a centred, thin-bordered style in a font of the given size.</summary>
        private void SetCellStyle(IRow row, short fontSize)
        {
            if (row == null)
                return;
            IWorkbook workbook = row.Sheet.Workbook;
            IFont font = workbook.CreateFont();
            font.FontHeightInPoints = fontSize;
            // Every cell of the row shares this one style object, so changing it later changes
            // them all.
            ICellStyle style = workbook.CreateCellStyle();
            style.SetFont(font);
            style.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
            style.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
            style.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
            style.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            style.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
            style.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
            // RowStyle is for cells not yet made; cells that already exist keep their own style,
            // so the loop sets each one.
            row.RowStyle = style;
            foreach (ICell cell in row.Cells)
                cell.CellStyle = style;
        }

        /// <summary>
        /// Strips from an .xlsx package what Office Excel complains about: the printer-settings parts
        /// with their content types and relationships, the page setups' links to them and empty
        /// custom dash lists in drawings and charts.
        /// </summary>
        private static object CleanXlsxForOfficeExcel(object xlsxData)
        {
            // The bytes are copied into an expandable stream because Update mode must read, write
            // and seek, and a MemoryStream built over a byte array cannot grow. The input array is
            // left as is and a new one is returned.
            using (MemoryStream stream = new MemoryStream())
            {
                stream.Write((byte[])xlsxData, 0, ((byte[])xlsxData).Length);
                stream.Position = 0;
                using (ZipArchive archive = new ZipArchive(stream, ZipArchiveMode.Update, true))
                {
                    // ToList takes a snapshot first; deleting entries while enumerating Entries
                    // would throw.
                    foreach (ZipArchiveEntry entry in archive.Entries.Where(x => x.FullName.StartsWith("xl/printerSettings/", StringComparison.OrdinalIgnoreCase)).ToList())
                        entry.Delete();
                    // Content types and relationships are cleaned too, so nothing goes on naming
                    // the deleted parts.
                    RemovePrinterSettingsContentTypes(archive);
                    // A snapshot of names, since SaveXmlEntry deletes and re-creates entries
                    // during the loop.
                    foreach (string name in archive.Entries.Select(x => x.FullName).ToList())
                    {
                        if (name.StartsWith("xl/worksheets/_rels/", StringComparison.OrdinalIgnoreCase) && name.EndsWith(".rels", StringComparison.OrdinalIgnoreCase))
                            RemovePrinterSettingsRelationships(archive, name);
                        else if (name.StartsWith("xl/worksheets/", StringComparison.OrdinalIgnoreCase) && name.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
                            RemovePageSetupRelationshipId(archive, name);
                        else if ((name.StartsWith("xl/drawings/", StringComparison.OrdinalIgnoreCase) || name.StartsWith("xl/charts/", StringComparison.OrdinalIgnoreCase))
                            && name.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
                            RemoveEmptyCustomDashLists(archive, name);
                    }
                }
                // Read only after the archive is disposed: in Update mode the archive writes its
                // changes into the stream on disposal, and leaveOpen keeps the stream usable here.
                return stream.ToArray();
            }
        }

        /// <summary>Drops the [Content_Types].xml entries that name printer settings.</summary>
        private static void RemovePrinterSettingsContentTypes(object archive)
        {
            ZipArchiveEntry entry = ((ZipArchive)archive).GetEntry("[Content_Types].xml");
            if (entry == null)
                return;
            XDocument document = (XDocument)LoadXmlEntry(entry);
            bool changed = false;
            // A snapshot, so elements can be removed inside the loop.
            foreach (XElement element in document.Root.Elements().ToList())
            {
                // An absent attribute reads as empty and cannot match.
                string extension = (string)element.Attribute("Extension") ?? "";
                string contentType = (string)element.Attribute("ContentType") ?? "";
                string partName = (string)element.Attribute("PartName") ?? "";
                // A case-insensitive substring match on any one of the three attributes removes
                // the element.
                if (contentType.IndexOf("printerSettings", StringComparison.OrdinalIgnoreCase) >= 0
                    || partName.IndexOf("printerSettings", StringComparison.OrdinalIgnoreCase) >= 0
                    || extension.IndexOf("printerSettings", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    element.Remove();
                    changed = true;
                }
            }
            // Unchanged parts are not rewritten and keep their original bytes.
            if (changed)
                SaveXmlEntry(archive, "[Content_Types].xml", document);
        }

        /// <summary>Drops the relationships of a .rels part that point at printer settings.</summary>
        private static void RemovePrinterSettingsRelationships(object archive, object entryName)
        {
            ZipArchiveEntry entry = ((ZipArchive)archive).GetEntry((string)entryName);
            if (entry == null)
                return;
            XDocument document = (XDocument)LoadXmlEntry(entry);
            bool changed = false;
            foreach (XElement element in document.Root.Elements().ToList())
            {
                string type = (string)element.Attribute("Type") ?? "";
                string target = (string)element.Attribute("Target") ?? "";
                if (type.IndexOf("printerSettings", StringComparison.OrdinalIgnoreCase) >= 0
                    || target.IndexOf("printerSettings", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    element.Remove();
                    changed = true;
                }
            }
            if (changed)
                SaveXmlEntry(archive, entryName, document);
        }

        /// <summary>Drops the r:id of a worksheet's pageSetup (it pointed at the printer settings removed).</summary>
        private static void RemovePageSetupRelationshipId(object archive, object entryName)
        {
            ZipArchiveEntry entry = ((ZipArchive)archive).GetEntry((string)entryName);
            if (entry == null)
                return;
            XDocument document = (XDocument)LoadXmlEntry(entry);
            XNamespace r = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
            bool changed = false;
            // Only direct children of the worksheet root, matched by local name; the r:id
            // attribute is matched by its full namespace.
            foreach (XElement pageSetup in document.Root.Elements().Where(x => string.Equals(x.Name.LocalName, "pageSetup", StringComparison.Ordinal)).ToList())
            {
                XAttribute id = pageSetup.Attribute(r + "id");
                if (id != null)
                {
                    id.Remove();
                    changed = true;
                }
            }
            if (changed)
                SaveXmlEntry(archive, entryName, document);
        }

        /// <summary>Drops custDash elements that hold no dash stops.</summary>
        private static void RemoveEmptyCustomDashLists(object archive, object entryName)
        {
            ZipArchiveEntry entry = ((ZipArchive)archive).GetEntry((string)entryName);
            if (entry == null)
                return;
            XDocument document = (XDocument)LoadXmlEntry(entry);
            // Matched by local name at any depth, so custDash in any namespace counts; one with a
            // child or an attribute is kept.
            List<XElement> empty = document.Descendants().Where(x => x.Name.LocalName == "custDash" && !x.HasElements && !x.HasAttributes).ToList();
            foreach (XElement element in empty)
                element.Remove();
            if (empty.Count > 0)
                SaveXmlEntry(archive, entryName, document);
        }

        private static object LoadXmlEntry(object entry)
        {
            using (Stream stream = ((ZipArchiveEntry)entry).Open())
            using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
            {
                // PreserveWhitespace, together with DisableFormatting on save, keeps the
                // whitespace of a part as it was read.
                return XDocument.Load(reader, LoadOptions.PreserveWhitespace);
            }
        }

        /// <summary>Replaces the archive's entry of that name with the document.</summary>
        private static void SaveXmlEntry(object archive, object entryName, object document)
        {
            // Deleting and re-creating gives an empty entry; writing into the old one would keep
            // its tail whenever the new text is shorter.
            ZipArchiveEntry old = ((ZipArchive)archive).GetEntry((string)entryName);
            if (old != null)
                old.Delete();
            // Written as UTF-8 without a byte-order mark.
            ZipArchiveEntry entry = ((ZipArchive)archive).CreateEntry((string)entryName);
            using (Stream stream = entry.Open())
            using (StreamWriter writer = new StreamWriter(stream, new UTF8Encoding(false)))
            {
                ((XDocument)document).Save(writer, SaveOptions.DisableFormatting);
            }
        }

        public partial class DatagridviewCheckboxHeaderCell
        {
            /// <summary>Draws the header's check box in the middle of the cell.</summary>
            protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
                DataGridViewElementStates dataGridViewElementState, object value, object formattedValue, string errorText,
                DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
            {
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState, value, formattedValue,
                    errorText, cellStyle, advancedBorderStyle, paintParts);
                cbState = checkState ? CheckBoxState.CheckedNormal : CheckBoxState.UncheckedNormal;
                checkBoxSize = CheckBoxRenderer.GetGlyphSize(graphics, cbState);
                checkBoxLocation = new Point(cellBounds.Location.X + (cellBounds.Width - checkBoxSize.Width) / 2,
                    cellBounds.Location.Y + (cellBounds.Height - checkBoxSize.Height) / 2);
                // Kept for OnMouseClick, which tests clicks against the position drawn here.
                cellLocation = cellBounds.Location;
                CheckBoxRenderer.DrawCheckBox(graphics, checkBoxLocation, cbState);
            }

            /// <summary>A click on the box flips it and raises CheckBoxClicked with the new state.</summary>
            protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
            {
                // e.X and e.Y are relative to the cell while checkBoxLocation is in grid
                // coordinates, so the cell origin from the last Paint is added. Points on the box
                // edges count as hits.
                Point p = new Point(e.X + cellLocation.X, e.Y + cellLocation.Y);
                if (p.X >= checkBoxLocation.X && p.X <= checkBoxLocation.X + checkBoxSize.Width &&
                    p.Y >= checkBoxLocation.Y && p.Y <= checkBoxLocation.Y + checkBoxSize.Height)
                {
                    checkState = !checkState;
                    CheckBoxClicked?.Invoke(this, new DatagridviewCheckboxHeaderEventArgs { CheckedState = checkState });
                    // Repaints so the box shows the new state; the null check covers a header not
                    // placed in a grid.
                    DataGridView?.InvalidateCell(this);
                }
                // The base handler runs for every click, inside the box or not.
                base.OnMouseClick(e);
            }
        }
    }

    /// <summary>Reads numbers from the text of table cells.</summary>
    internal static class FBufferReader
    {
        /// <summary>The number the text holds, or NaN when it holds none.</summary>
        public static double convertStrToDouble(string str)
        {
            double value;
            // Invariant culture first, then the current one: "1.5" reads as 1.5 anywhere, while
            // "1,5" fails the invariant parse (Float allows no thousands separators) and reads as
            // 1.5 under a culture with a decimal comma. Null or empty text gives NaN.
            if (double.TryParse(str, NumberStyles.Float, CultureInfo.InvariantCulture, out value)
                || double.TryParse(str, NumberStyles.Float, CultureInfo.CurrentCulture, out value))
                return value;
            // NaN rather than 0 keeps an empty or unreadable cell apart from a real zero; NaN
            // compares false with every number, itself included.
            return double.NaN;
        }
    }

    /// <summary>
    /// Where the windows report what they produced (an exported summary). It keeps the report in the
    /// trace log; no service is asked.
    /// </summary>
    public sealed class Singleton
    {
        /// <summary>
        /// Created once when the class is initialised; the private constructor allows no other
        /// instance.
        /// </summary>
        public static readonly Singleton Instance = new Singleton();

        private Singleton() { }

        /// <summary>
        /// Only writes a line to the trace listeners; a null sender gives an empty title.
        /// </summary>
        public void messageReport(Form sender)
        {
            System.Diagnostics.Trace.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + (sender == null ? "" : sender.Text) + " report written");
        }
    }
}
