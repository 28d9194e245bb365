// Stand-in for the outside open-source grid printer DGVPrinter (DGVPrinterHelper) that the print
// functions of 015/027/035 use: the settings they set and PrintDataGridView / PrintGridView, which
// print the visible columns and rows of a DataGridView through System.Drawing.Printing (title,
// header row, rows over as many pages as needed, page numbers).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace DGVPrinterHelper
{
    public partial class DGVPrinter
    {
        public string Title = "";
        public StringFormatFlags SubTitleFormatFlags = StringFormatFlags.LineLimit | StringFormatFlags.NoClip;
        public bool PageNumbers = true;
        public bool ShowTotalPageNumber = false;
        public bool PageNumberInHeader = false;
        public bool PorportionalColumns = false;
        public StringAlignment HeaderCellAlignment = StringAlignment.Near;
        public float FooterSpacing = 0;
        public string PageText = "Page ";
        public string PageSeparator = " of ";

        PrintDocument document;
        DataGridView grid;
        List<DataGridViewColumn> columns;
        List<DataGridViewRow> rows;
        int nextRow;
        int pageNumber;
        int totalPages;

        /// <summary>
        /// Asks for a printer, then prints the grid on it.
        /// </summary>
        public void PrintDataGridView(DataGridView dgv)
        {
            PrintDocument doc = Prepare(dgv);
            using (PrintDialog dialog = new PrintDialog())
            {
                dialog.Document = doc;
                dialog.UseEXDialog = true;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    doc.Print();
                }
            }
        }

        /// <summary>
        /// Shows the printed grid in a print preview window.
        /// </summary>
        public void PrintGridView(DataGridView dgv)
        {
            PrintDocument doc = Prepare(dgv);
            using (PrintPreviewDialog preview = new PrintPreviewDialog())
            {
                preview.Document = doc;
                preview.ShowDialog();
            }
        }

        PrintDocument Prepare(DataGridView dgv)
        {
            grid = dgv;
            columns = new List<DataGridViewColumn>();
            foreach (DataGridViewColumn column in dgv.Columns)
            {
                if (column.Visible) columns.Add(column);
            }
            columns.Sort((a, b) => a.DisplayIndex.CompareTo(b.DisplayIndex));
            rows = new List<DataGridViewRow>();
            foreach (DataGridViewRow row in dgv.Rows)
            {
                if (row.Visible && !row.IsNewRow) rows.Add(row);
            }
            document = new PrintDocument();
            document.DocumentName = Title;
            document.BeginPrint += (s, e) => { nextRow = 0; pageNumber = 0; totalPages = 0; };
            document.PrintPage += PrintPage;
            return document;
        }

        void PrintPage(object sender, PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;
            RectangleF bounds = e.MarginBounds;
            Font font = grid.DefaultCellStyle.Font ?? grid.Font;
            Font headerFont = grid.ColumnHeadersDefaultCellStyle.Font ?? font;
            Font titleFont = new Font(font.FontFamily, font.Size * 1.5f, FontStyle.Bold);
            float rowHeight = font.GetHeight(g) + 6;
            float headerHeight = headerFont.GetHeight(g) + 6;
            float titleHeight = string.IsNullOrEmpty(Title) ? 0 : titleFont.GetHeight(g) + 10;
            float footerHeight = PageNumbers ? font.GetHeight(g) + FooterSpacing : 0;

            float[] widths = ColumnWidths(bounds.Width);
            int rowsPerPage = Math.Max(1, (int)((bounds.Height - titleHeight - headerHeight - footerHeight) / rowHeight));
            if (totalPages == 0)
            {
                totalPages = Math.Max(1, (rows.Count + rowsPerPage - 1) / rowsPerPage);
            }
            pageNumber++;

            float y = bounds.Top;
            if (titleHeight > 0)
            {
                using (StringFormat titleFormat = new StringFormat(SubTitleFormatFlags) { Alignment = StringAlignment.Center })
                {
                    g.DrawString(Title, titleFont, Brushes.Black, new RectangleF(bounds.Left, y, bounds.Width, titleHeight), titleFormat);
                }
                y += titleHeight;
            }
            if (PageNumbers && PageNumberInHeader)
            {
                DrawPageNumber(g, font, new RectangleF(bounds.Left, bounds.Top - font.GetHeight(g), bounds.Width, font.GetHeight(g)));
            }

            float x = bounds.Left;
            using (StringFormat headerFormat = new StringFormat { Alignment = HeaderCellAlignment, LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter })
            {
                for (int c = 0; c < columns.Count; c++)
                {
                    RectangleF cell = new RectangleF(x, y, widths[c], headerHeight);
                    g.FillRectangle(Brushes.LightGray, cell);
                    g.DrawRectangle(Pens.Black, cell.X, cell.Y, cell.Width, cell.Height);
                    g.DrawString(columns[c].HeaderText, headerFont, Brushes.Black, cell, headerFormat);
                    x += widths[c];
                }
            }
            y += headerHeight;

            using (StringFormat cellFormat = new StringFormat { LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter })
            {
                int printed = 0;
                while (nextRow < rows.Count && printed < rowsPerPage)
                {
                    DataGridViewRow row = rows[nextRow];
                    x = bounds.Left;
                    for (int c = 0; c < columns.Count; c++)
                    {
                        RectangleF cell = new RectangleF(x, y, widths[c], rowHeight);
                        g.DrawRectangle(Pens.Black, cell.X, cell.Y, cell.Width, cell.Height);
                        object value = row.Cells[columns[c].Index].FormattedValue;
                        g.DrawString(value == null ? "" : value.ToString(), font, Brushes.Black, cell, cellFormat);
                        x += widths[c];
                    }
                    y += rowHeight;
                    nextRow++;
                    printed++;
                }
            }

            if (PageNumbers && !PageNumberInHeader)
            {
                DrawPageNumber(g, font, new RectangleF(bounds.Left, bounds.Bottom - font.GetHeight(g), bounds.Width, font.GetHeight(g)));
            }
            titleFont.Dispose();
            e.HasMorePages = nextRow < rows.Count;
        }

        float[] ColumnWidths(float pageWidth)
        {
            float[] widths = new float[columns.Count];
            float total = 0;
            for (int c = 0; c < columns.Count; c++)
            {
                widths[c] = columns[c].Width;
                total += widths[c];
            }
            if (PorportionalColumns && total > 0)
            {
                for (int c = 0; c < widths.Length; c++)
                {
                    widths[c] = widths[c] * pageWidth / total;
                }
            }
            return widths;
        }

        void DrawPageNumber(Graphics g, Font font, RectangleF area)
        {
            string pageLabel = PageText + pageNumber + (ShowTotalPageNumber ? PageSeparator + totalPages : "");
            using (StringFormat format = new StringFormat { Alignment = StringAlignment.Far })
            {
                g.DrawString(pageLabel, font, Brushes.Black, area, format);
            }
        }
    }
}
