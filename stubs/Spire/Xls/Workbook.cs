// Stand-in for Spire.Xls (not served here): the workbook calls of 037's vertical summary that turn a
// saved .xls into a PDF. LoadFromFile reads the cells with NPOI; SaveToFile(PDF) writes the first
// sheet's cell texts as a plain page grid (PDF 1.4, built-in Helvetica), page order and paper as set.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using Spire.Xls.Collections;
using Spire.Xls.Core.Spreadsheet;

namespace Spire.Xls
{
    public enum FileFormat { PDF, Version97to2003, Version2007 }
    public enum PaperSizeType { PaperA4, PaperA3 }
    public enum PageOrientationType { Portrait, Landscape }
    public enum OrderType { DownThenOver, OverThenDown }

    public static partial class ExcelColors
    {
        public static readonly Color Black = Color.Black;
    }

    public partial class ExcelFont
    {
        public string FontName { get; set; } = "Arial";
        public double Size { get; set; } = 10;
    }

    public partial class CellStyle
    {
        public CellStyle(string name) { Name = name; }
        public string Name { get; private set; }
        public ExcelFont Font { get; } = new ExcelFont();
    }

    public partial class CellRange
    {
        internal CellRange(Worksheet sheet) { Sheet = sheet; }
        internal Worksheet Sheet { get; private set; }
        /// <summary>Assigning the style applies it to every cell in the range.</summary>
        public CellStyle Style { get; set; }
    }

    public partial class Worksheet : XlsWorksheet
    {
        internal readonly List<string[]> Rows = new List<string[]>();
        public Worksheet() { AllocatedRange = new CellRange(this); }
        public CellRange AllocatedRange { get; private set; }
    }

    public partial class Workbook
    {
        public Workbook() { Styles = new StylesCollection(); }
        public List<Worksheet> Worksheets { get; } = new List<Worksheet>();
        public StylesCollection Styles { get; private set; }
        public string DefaultFontName { get; set; } = "Arial";
        public double DefaultFontSize { get; set; } = 10;

        public void LoadFromFile(string fileName)
        {
            Worksheets.Clear();
            using (FileStream fs = File.OpenRead(fileName))
            {
                NPOI.SS.UserModel.IWorkbook book = NPOI.SS.UserModel.WorkbookFactory.Create(fs);
                NPOI.SS.UserModel.DataFormatter fmt = new NPOI.SS.UserModel.DataFormatter();
                for (int s = 0; s < book.NumberOfSheets; s++)
                {
                    NPOI.SS.UserModel.ISheet src = book.GetSheetAt(s);
                    Worksheet sheet = new Worksheet();
                    for (int r = 0; r <= src.LastRowNum; r++)
                    {
                        NPOI.SS.UserModel.IRow row = src.GetRow(r);
                        if (row == null || row.LastCellNum <= 0) { sheet.Rows.Add(new string[0]); continue; }
                        string[] cells = new string[row.LastCellNum];
                        for (int c = 0; c < cells.Length; c++)
                        {
                            NPOI.SS.UserModel.ICell cell = row.GetCell(c);
                            cells[c] = cell == null ? "" : fmt.FormatCellValue(cell);
                        }
                        sheet.Rows.Add(cells);
                    }
                    Worksheets.Add(sheet);
                }
            }
        }

        /// <summary>
        /// Only PDF output is written, and only from the first worksheet; Spire.Xls also saves the
        /// Excel formats and puts every sheet in the PDF.
        /// </summary>
        public void SaveToFile(string fileName, FileFormat format)
        {
            if (format != FileFormat.PDF)
                throw new NotSupportedException("Only PDF output is written by this stand-in.");
            if (Worksheets.Count == 0)
                throw new InvalidOperationException("No workbook loaded.");
            File.WriteAllBytes(fileName, PdfWriter.Write(Worksheets[0], DefaultFontSize));
        }
    }

    internal static class PdfWriter
    {
        // Cells of the sheet as text lines on pages, in the sheet's page order and paper size.
        internal static byte[] Write(Worksheet sheet, double fontSize)
        {
            bool a3 = sheet.PageSetup.PaperSize == PaperSizeType.PaperA3;
            double w = a3 ? 842 : 595, h = a3 ? 1191 : 842;
            if (sheet.PageSetup.Orientation == PageOrientationType.Landscape) { double t = w; w = h; h = t; }
            // Only the workbook default size is used; cell styles and DefaultFontName are ignored,
            // and all text is set in Helvetica, unlike Spire.Xls, which applies them.
            double fs = fontSize > 0 ? fontSize : 10, lead = fs * 1.4, colW = fs * 7;
            int rowsPerPage = Math.Max(1, (int)((h - 72) / lead)), colsPerPage = Math.Max(1, (int)((w - 72) / colW));
            int nCols = 0;
            foreach (string[] r in sheet.Rows) nCols = Math.Max(nCols, r.Length);
            int rowPages = Math.Max(1, (sheet.Rows.Count + rowsPerPage - 1) / rowsPerPage);
            int colPages = Math.Max(1, (nCols + colsPerPage - 1) / colsPerPage);
            List<string> contents = new List<string>();
            bool overThenDown = sheet.PageSetup.Order == OrderType.OverThenDown;
            for (int a = 0; a < (overThenDown ? rowPages : colPages); a++)
                for (int b = 0; b < (overThenDown ? colPages : rowPages); b++)
                {
                    int rp = overThenDown ? a : b, cp = overThenDown ? b : a;
                    StringBuilder sb = new StringBuilder();
                    sb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "BT /F1 {0} Tf\n", fs);
                    for (int r = rp * rowsPerPage; r < Math.Min(sheet.Rows.Count, (rp + 1) * rowsPerPage); r++)
                    {
                        string[] cells = sheet.Rows[r];
                        for (int c = cp * colsPerPage; c < Math.Min(cells.Length, (cp + 1) * colsPerPage); c++)
                        {
                            if (string.IsNullOrEmpty(cells[c])) continue;
                            double x = 36 + (c - cp * colsPerPage) * colW, y = h - 36 - (r - rp * rowsPerPage + 1) * lead;
                            sb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "1 0 0 1 {0:0.##} {1:0.##} Tm ({2}) Tj\n", x, y, Escape(cells[c]));
                        }
                    }
                    sb.Append("ET\n");
                    contents.Add(sb.ToString());
                }
            return Build(contents, w, h);
        }

        private static string Escape(string s)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char ch in s)
            {
                if (ch == '(' || ch == ')' || ch == '\\') sb.Append('\\').Append(ch);
                else if (ch >= 32 && ch < 127) sb.Append(ch);
                else sb.Append('?'); // the built-in font holds no glyphs beyond ASCII
            }
            return sb.ToString();
        }

        private static byte[] Build(List<string> pages, double w, double h)
        {
            List<string> objs = new List<string>();
            objs.Add("<< /Type /Catalog /Pages 2 0 R >>");
            StringBuilder kids = new StringBuilder();
            for (int i = 0; i < pages.Count; i++) kids.AppendFormat("{0} 0 R ", 4 + i * 2);
            objs.Add(string.Format(System.Globalization.CultureInfo.InvariantCulture, "<< /Type /Pages /Kids [{0}] /Count {1} /MediaBox [0 0 {2:0} {3:0}] >>", kids, pages.Count, w, h));
            objs.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>");
            for (int i = 0; i < pages.Count; i++)
            {
                objs.Add(string.Format("<< /Type /Page /Parent 2 0 R /Resources << /Font << /F1 3 0 R >> >> /Contents {0} 0 R >>", 5 + i * 2));
                objs.Add(string.Format("<< /Length {0} >>\nstream\n{1}endstream", Encoding.ASCII.GetByteCount(pages[i]), pages[i]));
            }
            MemoryStream ms = new MemoryStream();
            List<long> offsets = new List<long>();
            Action<string> put = t => { byte[] b = Encoding.ASCII.GetBytes(t); ms.Write(b, 0, b.Length); };
            put("%PDF-1.4\n");
            for (int i = 0; i < objs.Count; i++) { offsets.Add(ms.Position); put(string.Format("{0} 0 obj\n{1}\nendobj\n", i + 1, objs[i])); }
            long xref = ms.Position;
            put(string.Format("xref\n0 {0}\n0000000000 65535 f \n", objs.Count + 1));
            foreach (long o in offsets) put(o.ToString("0000000000") + " 00000 n \n");
            put(string.Format("trailer\n<< /Size {0} /Root 1 0 R >>\nstartxref\n{1}\n%%EOF\n", objs.Count + 1, xref));
            return ms.ToArray();
        }
    }
}

namespace Spire.Xls.Collections
{
    public partial class StylesCollection : List<CellStyle>
    {
        public CellStyle Add(string name)
        {
            CellStyle style = new CellStyle(name);
            base.Add(style);
            return style;
        }
    }
}

namespace Spire.Xls.Core.Spreadsheet
{
    public partial class XlsPageSetupBase
    {
        public PaperSizeType PaperSize { get; set; } = PaperSizeType.PaperA4;
        public PageOrientationType Orientation { get; set; } = PageOrientationType.Portrait;
        public OrderType Order { get; set; } = OrderType.DownThenOver;
    }

    public partial class XlsWorksheet
    {
        public XlsPageSetupBase PageSetup { get; } = new XlsPageSetupBase();
        public Color GridLineColor { get; set; } = Color.Black;
        public bool GridLinesVisible { get; set; }
    }
}
