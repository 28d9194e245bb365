/*
 * Prints a DataTable as a ruled grid over as many landscape pages as it needs. PrintDataTable
 * builds a PrintDocument from the shared PrintSettings, records the printable area and hooks
 * docToPrint_PrintPage, which the print system calls once per page. When the columns don't fit
 * across a page, the following pages repeat the same rows with the next slice of columns, each led
 * by column 0. The row cursor moves down only after the last slice. The fields
 * startColumnControls, endColumnControls and curdgi carry this position between page calls and go
 * back to zero after the final page.
 */
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Data;
using System;
using System.Runtime.CompilerServices;

namespace iHCollector.Functions
{
	public class PrintService
	{
		private PrintDocument prtDocument;
		public string printName = string.Empty;
		public Font prtTextFont;
		public Font prtTitleFont;
		private string[] titles;
		private int left;
		private int top;
		private DataTable printedTable;
		private int pheight;
		private int pWidth;
		private int pindex;
		/// <summary>
		/// Index of the first table row drawn on the next page.
		/// </summary>
		private int curdgi;
		/// <summary>
		/// Widest text measured so far for each column, in page units; entries only ever grow.
		/// </summary>
		private int[] width;
		private int rowOfDownDistance;
		private int rowOfUpDistance;
		/// <summary>
		/// The current page draws columns from startColumnControls up to but not including
		/// endColumnControls; the next page's header loop starts at endColumnControls.
		/// </summary>
		private int startColumnControls;
		private int endColumnControls;
		private bool iMoreRow;
		private bool iMoreColumn;

		public String[] Titles
		{
			get
			{
				return this.titles;
			}
			set
			{
                // A null value becomes an empty array, so the title loop can read Length without a
                // null check.
                if (value == null)
                {
                    this.titles = new String[0];
                }
                else
                {
                    this.titles = value;
                }
            }
		}

		public PrintDocument PrintDataTable(DataTable table)
		{
			prtDocument = new PrintDocument();
			PrintSettings objPrintSetting = PrintSettings.Instance;
			prtDocument.DefaultPageSettings.Margins = objPrintSetting.PrintDocumentForAll.DefaultPageSettings.Margins;
			// Landscape is always forced here, so the else branch below is not reached from this
			// method.
			prtDocument.DefaultPageSettings.Landscape = true;
			prtDocument.DefaultPageSettings.PaperSize = objPrintSetting.PrintDocumentForAll.DefaultPageSettings.PaperSize;
			prtDocument.OriginAtMargins = objPrintSetting.PrintDocumentForAll.OriginAtMargins;
			if (printName != string.Empty)
			{
				prtDocument.PrinterSettings.PrinterName = printName;
			}
			printedTable = table;
			// One width slot per column, replaced each time a table is given.
			width = new int[this.printedTable.Columns.Count];
			if (prtDocument.DefaultPageSettings.Landscape)
			{
				// For landscape, the width comes from the Bottom of the printer's default bounds
				// and the height from Right, swapping the axes, each less the margins along it.
				pWidth = prtDocument.PrinterSettings.DefaultPageSettings.Bounds.Bottom - prtDocument.DefaultPageSettings.Margins.Right - prtDocument.DefaultPageSettings.Margins.Left;
				pheight = prtDocument.PrinterSettings.DefaultPageSettings.Bounds.Right - prtDocument.DefaultPageSettings.Margins.Bottom - prtDocument.DefaultPageSettings.Margins.Top;
			}
			else
			{
				pheight = prtDocument.PrinterSettings.DefaultPageSettings.Bounds.Bottom - prtDocument.DefaultPageSettings.Margins.Bottom - prtDocument.DefaultPageSettings.Margins.Top;
				pWidth = prtDocument.PrinterSettings.DefaultPageSettings.Bounds.Right - prtDocument.DefaultPageSettings.Margins.Right - prtDocument.DefaultPageSettings.Margins.Left;
			}
			prtDocument.PrintPage += new PrintPageEventHandler(this.docToPrint_PrintPage);
			return prtDocument;
		}

		private void docToPrint_PrintPage(object sender, PrintPageEventArgs ev)
		{
			int m_i, pR;
			Pen pen = new Pen(Brushes.Black, 1);

			int j = top;
			int n;

			var graphics = ev.Graphics;
			m_i = left;
			pR = top;

			try
			{
				// Titles use the title font, but each line advances by the text font height plus
				// rowOfDownDistance.
				for (int titleLine = 0; titleLine < this.titles.Length; titleLine++)
				{
					graphics.DrawString(this.titles[titleLine], this.prtTitleFont, Brushes.Black, left, j + this.rowOfUpDistance);
					j += this.prtTextFont.Height + this.rowOfDownDistance;
				}
				pR = j;
				// Every cell is measured again on each page, so a column is as wide as its longest
				// value on every page.
				foreach (DataRow drow in this.printedTable.Rows)
				{
					for (n = 0; n < this.printedTable.Columns.Count; n++)
					{
						SizeF size = graphics.MeasureString(drow[n].ToString().Trim(), this.prtTextFont);
						int nColumnWidth = Convert.ToInt16(size.Width);
						if (nColumnWidth > this.width[n])
						{
							this.width[n] = Convert.ToInt16(size.Width);
						}
					}
				}
				// A nonzero value means this page continues a column slice, so column 0 is drawn
				// first as the leading column.
				if (this.endColumnControls != 0)
				{
					graphics.DrawString(printedTable.Columns[0].ColumnName.Trim(), prtTextFont, Brushes.Black, m_i, j + rowOfUpDistance);
					m_i = m_i + width[0];
				}
				for (n = endColumnControls; n < printedTable.Columns.Count; n++)
				{
					string iStringColumnName = printedTable.Columns[n].ColumnName.Trim();
					if (pindex == 0)
					{
						SizeF size = graphics.MeasureString(iStringColumnName, prtTextFont);
						int nColumnWidth = Convert.ToInt16(size.Width);
						if (nColumnWidth > this.width[n])
						{
							this.width[n] = Convert.ToInt16(size.Width);
						}
					}
					// Example: five columns of width 200 and pWidth 700. Page one draws columns
					// 0–2 (m_i reaches 600) and stops at column 3. Page two draws column 0 and
					// then columns 3 and 4.
					if ((m_i + width[n]) > pWidth)
					{
						break;
					}
					graphics.DrawString(iStringColumnName, prtTextFont, Brushes.Black, m_i, j + rowOfUpDistance);
					m_i = m_i + width[n];
				}
				startColumnControls = endColumnControls;
				// Columns are left over, so endColumnControls marks where the next slice starts.
				if (n < printedTable.Columns.Count)
				{
					endColumnControls = n;
					ev.HasMorePages = true;
					iMoreColumn = true;
				}
				else
				{
					iMoreColumn = false;
					endColumnControls = printedTable.Columns.Count;
				}
				graphics.DrawLine(pen, left, pR, m_i, pR);
				j = j + rowOfUpDistance + prtTextFont.Height + rowOfDownDistance;
				graphics.DrawLine(pen, left, j, m_i, j);
				for (n = this.curdgi; n < printedTable.Rows.Count; n++)
				{
					m_i = left;
					if (this.startColumnControls != 0)
					{
						graphics.DrawString(printedTable.Rows[n][0].ToString().Trim(), prtTextFont, Brushes.Black, m_i, j + rowOfUpDistance);
						m_i = m_i + this.width[0];
					}
					for (int nRowIndex = this.startColumnControls; nRowIndex < this.endColumnControls; nRowIndex++)
					{
						graphics.DrawString(printedTable.Rows[n][nRowIndex].ToString().Trim(), prtTextFont, Brushes.Black, m_i, j + rowOfUpDistance);
						m_i = m_i + width[nRowIndex];
					}
					j = j + rowOfUpDistance + prtTextFont.Height + rowOfDownDistance;
					graphics.DrawLine(pen, left, j, m_i, j);
					// Stops once the cursor passes the last line that still fits a row of text.
					if (j > pheight - prtTextFont.Height)
					{
						break;
					}
				}
				// Vertical rules use the same left edge and column widths as the cells, so they
				// line up with the text.
				graphics.DrawLine(pen, left, pR, left, j);
				m_i = left;
				if (startColumnControls != 0)
				{
					m_i = m_i + this.width[0];
					graphics.DrawLine(pen, m_i, pR, m_i, j);
				}
				for (int nHeader = this.startColumnControls; nHeader < this.endColumnControls; nHeader++)
				{
					m_i = m_i + width[nHeader];
					graphics.DrawLine(pen, m_i, pR, m_i, j);
				}


				if (j > pheight - prtTextFont.Height)
				{
					iMoreRow = true;
				}
				else
				{
					iMoreRow = false;
				}
				// All column slices are done for this band of rows. The next page starts at row n
				// + 1, because row n was drawn before the loop broke.
				if (iMoreRow && !iMoreColumn)
				{
					startColumnControls = 0;
					this.curdgi = n + 1;
					endColumnControls = 0;
					ev.HasMorePages = true;
				}
				// The whole table is printed, so the state resets and printing stops.
				if (!iMoreColumn && !iMoreRow)
				{
					startColumnControls = 0;
					this.curdgi = 0;
					endColumnControls = 0;
					ev.HasMorePages = false;
				}
			}
			finally
			{
				if (graphics != null)
					graphics.Dispose();
			}
		}
		public PrintService()
		{
			// Spacing: 2 units above the text and 3 below, in each row.
			this.prtTextFont = new Font("<unreadable:3322>", 10f);
			this.prtTitleFont = new Font("<unreadable:3340>", 10f);
			this.Titles = new string[0];
			this.rowOfDownDistance = 3;
			this.rowOfUpDistance = 2;
		}


    }
}
