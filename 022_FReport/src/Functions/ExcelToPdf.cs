/*
 * Converts the first sheet of a legacy .xls workbook into a PDF that holds a single table, mapping
 * each spreadsheet cell to a table cell with its text, font size, boldness, colours, border and
 * alignment. ConverterToPdf reads the input file into memory, passes the bytes to Render and
 * writes the returned PDF bytes out. Render takes relative column widths from GetColWidth and row
 * and column spans from GetMergeCellSpan, and uses small helpers for alignment codes, number
 * formats and borders. Page size, margins, font and width percentage are kept in fields set by the
 * constructor, and RptRenderPDF changes width and orientation for later Render calls.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using System;
using System.IO;
using System.Linq;

namespace FReport.Functions
{
	public class ExcelToPdf
	{
		private float _widthPercent; //表格宽度百分比;
		bool _isLandscape; //横向
		string _fontPath; //字体路径;
		/// <summary>
		/// Top and bottom margins in points; Render always sets the left and right margins to zero.
		/// </summary>
		float _marginTop;
		float _marginBottom;
		Rectangle _pageSize;

		/// <summary>
		/// Returns true once the PDF file has been written and false if any step throws, including
		/// a read, parse or write error; the message goes to the console and no exception escapes.
		/// </summary>
		public bool ConverterToPdf(string _lstrInputFile, string _lstrOutFile)
		{
			try
			{
				// The whole file is read into one buffer before parsing, because Render works only
				// on a byte array.
				FileStream lfSource = new FileStream(_lstrInputFile, FileMode.Open, FileAccess.Read);
				byte[] lbyBytes = new byte[(int)lfSource.Length];
				lfSource.Read(lbyBytes, 0, lbyBytes.Length);
				lfSource.Close();

				byte[] buffer = Render(lbyBytes);

				// FileMode.Create overwrites an existing output file.
				FileStream lfResult = new FileStream(_lstrOutFile, FileMode.Create, FileAccess.Write);
				lfResult.Write(buffer, 0, buffer.Length);
				lfResult.Close();
			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message);
				return false;
			}
			return true;
		}
		/// <summary>
		/// Defaults are a table at 88% of the page width, portrait orientation (_isLandscape keeps
		/// its default false) and 15pt top and bottom margins. The ",1" suffix on the font path
		/// selects the second face inside the .ttc collection, a form iTextSharp BaseFont accepts.
		/// </summary>
		public ExcelToPdf()
		{
			_widthPercent = 88f;
			_fontPath = @"C:\WINDOWS\FONTS\SIMSUN.TTC,1";
			_marginTop = 15f;
			_marginBottom = 15f;
			_pageSize = new Rectangle(540f, 720f); //大型笔记 (NOTE, 540 x 720 pt: the LGPL iTextSharp has no PageSize.NOTE)
		}


		/// <summary>
		/// Only stores the settings, so they apply to the next Render call and have to be set
		/// before it.
		/// </summary>
		public void RptRenderPDF( float widthPercent, bool isLandscape)
		{
			
			_widthPercent = widthPercent;
			_isLandscape = isLandscape;
		}

		/// <summary>
		/// Returns null for null input and the PDF bytes otherwise. Only sheet 0 is read, and the
		/// whole sheet becomes one PdfPTable added to the document once.
		/// </summary>
		public byte[] Render(byte[] excelContent)
		{
			if (excelContent == null)
			{
				return null;
			}

			byte[] result = null;
#pragma warning disable CA1416 // 验证平台兼容性
			MemoryStream input = new MemoryStream(excelContent);
			HSSFWorkbook hssfworkbook = new HSSFWorkbook(input);
#pragma warning restore CA1416 // 验证平台兼容性
			Document document = null;
			if (_isLandscape)
			{
#pragma warning disable CA1416 // 验证平台兼容性
				// Rotate swaps the dimensions, so the 540 x 720 pt page becomes 720 x 540 pt.
				document = new Document(_pageSize.Rotate());
#pragma warning restore CA1416 // 验证平台兼容性
			}
			else
			{
				document = new Document(_pageSize);
			}
#pragma warning disable CA1416 // 验证平台兼容性
			// With zero side margins, the table width percentage is measured against the full page
			// width, e.g. 88% of 540pt is 475.2pt in portrait.
			document.SetMargins(0, 0, _marginTop, _marginBottom);
#pragma warning restore CA1416 // 验证平台兼容性

			try
			{
				ISheet sheet = hssfworkbook.GetSheetAt(0);
				IFormulaEvaluator evaluator = hssfworkbook.GetCreationHelper().CreateFormulaEvaluator();
				// The input variable is reused as the PdfWriter's output buffer; the finally block
				// closes this second stream, not the one the workbook was read from.
				input = new MemoryStream();
#pragma warning disable CA1416 // 验证平台兼容性
				PdfWriter.GetInstance(document, input);
#pragma warning restore CA1416 // 验证平台兼容性
#pragma warning disable CA1416 // 验证平台兼容性
				// Identity-H encoding with embedding on lets Chinese and other non-Latin text in
				// the sheet render with the embedded font.
				BaseFont baseFont = BaseFont.CreateFont(_fontPath, "Identity-H", true);
#pragma warning restore CA1416 // 验证平台兼容性
#pragma warning disable CA1416 // 验证平台兼容性
				document.Open();
#pragma warning restore CA1416 // 验证平台兼容性
				float[] colWidth = GetColWidth(sheet);
#pragma warning disable CA1416 // 验证平台兼容性
				// The column count comes from the row with the most cells, so cells past that
				// count in any row are never reached by the loop below.
				PdfPTable table = new PdfPTable(colWidth.Length);
#pragma warning restore CA1416 // 验证平台兼容性
				table.WidthPercentage = _widthPercent;
#pragma warning disable CA1416 // 验证平台兼容性
				table.SetWidths(colWidth);
#pragma warning restore CA1416 // 验证平台兼容性
				for (int rowIndex = sheet.FirstRowNum; rowIndex <= sheet.LastRowNum; rowIndex++)
				{
					IRow row = sheet.GetRow(rowIndex);
					if (row != null)
					{
						// Each row is padded with borderless empty cells up to the column count
						// from GetColWidth, so a short row still fills a whole table row. Columns
						// are walked by index, so a missing cell becomes an empty cell in its own
						// column.
						for (int cellIndex = 0; cellIndex < colWidth.Length; cellIndex++)
						{
							if (row.GetCell(cellIndex) == null)
							{
								PdfPCell emptyCell = new PdfPCell(new Phrase(""));
								emptyCell.Border = Rectangle.NO_BORDER;
#pragma warning disable CA1416 // 验证平台兼容性
								table.AddCell(emptyCell);
#pragma warning restore CA1416 // 验证平台兼容性
							}
							else
							{
								ICell cell = row.GetCell(cellIndex);
								string cellValue = "";

								string cellHorAlign = cell.CellStyle.Alignment.ToString();
								string cellVerAlign = cell.CellStyle.VerticalAlignment.ToString();
								if (cell != null)
								{
									// Formula cells go through DataFormatter with the evaluator so
									// the computed, formatted result is shown instead of the
									// formula text; other cells use their plain string form, and
									// surrounding spaces are trimmed.
									cellValue = (cell.CellType == CellType.Formula ? new DataFormatter().FormatCellValue(cell, evaluator) : cell.ToString()).Trim();
									if (!string.IsNullOrEmpty(cellValue))
									{
										//去掉数值超出范围的格式;
										string dataFormat = cell.CellStyle.GetDataFormatString();
										// For any other format the value is rebuilt, by
										// DataFormatter for date formats or by a .NET numeric
										// pattern derived from the Excel one. If GetNumStyle or
										// NumericCellValue throws, as on a text cell with a
										// non-General style, the empty catch keeps the value from
										// above.
										if (dataFormat != "General" && dataFormat != "0_")
										{
											try
											{
												string numStyle = GetNumStyle(dataFormat);
#pragma warning disable CA1416 // 验证平台兼容性
												string numFormat = string.Concat("{0:", numStyle, "}"); //".00"
#pragma warning restore CA1416 // 验证平台兼容性
#pragma warning disable CA1416 // 验证平台兼容性
												cellValue = DateUtil.IsCellDateFormatted(cell) ? new DataFormatter().FormatCellValue(cell, evaluator) : string.Format(numFormat, cell.NumericCellValue);
#pragma warning restore CA1416 // 验证平台兼容性
											}
											catch { }
										}
									}
								}
								IFont font = cell.CellStyle.GetFont(hssfworkbook);
								HSSFPalette customPalette = hssfworkbook.GetCustomPalette();
								HSSFColor hssfcolor = null;
								BaseColor fontColor = null;
								short pFont = font.Color;
#pragma warning disable CA1416 // 验证平台兼容性
								hssfcolor = (customPalette).GetColor(pFont);
#pragma warning restore CA1416 // 验证平台兼容性
								// Palette index 64 is treated like no colour, leaving fontColor
								// null so the iText Font keeps its default colour; the fill and
								// border colours below follow the same rule.
								if (hssfcolor != null && pFont != 64)
								{
#pragma warning disable CA1416 // 验证平台兼容性
									byte[] rgb = hssfcolor.RGB;
#pragma warning restore CA1416 // 验证平台兼容性
									fontColor = new BaseColor(rgb[0], rgb[1], rgb[2]);
								}
#pragma warning disable CA1416 // 验证平台兼容性
								bool hasBorder = HasBorder(cell);
#pragma warning restore CA1416 // 验证平台兼容性
#pragma warning disable CA1416 // 验证平台兼容性
								// Style 1 is the iText bold flag and 0 is normal, so italics and
								// underline are not carried over.
								Font cellFont = new Font(baseFont, (float)font.FontHeightInPoints, font.IsBold ? 1 : 0, fontColor);
#pragma warning restore CA1416 // 验证平台兼容性
#pragma warning disable CA1416 // 验证平台兼容性
								PdfPCell phCell = new PdfPCell(new Phrase(cellValue, cellFont));
#pragma warning restore CA1416 // 验证平台兼容性

								//设置单元格背景色
								pFont = cell.CellStyle.FillForegroundColor;
#pragma warning disable CA1416 // 验证平台兼容性
								hssfcolor = (customPalette).GetColor(pFont);
#pragma warning restore CA1416 // 验证平台兼容性
								if (hssfcolor != null && pFont != 64)
								{
#pragma warning disable CA1416 // 验证平台兼容性
									byte[] rgb = hssfcolor.RGB;
#pragma warning restore CA1416 // 验证平台兼容性
#pragma warning disable CA1416 // 验证平台兼容性
									phCell.BackgroundColor = new BaseColor(rgb[0], rgb[1], rgb[2]);
#pragma warning restore CA1416 // 验证平台兼容性
								}

								// Only the top border colour is read, and it is applied to every
								// side of the PDF cell.
								if (!hasBorder)
								{
									phCell.Border = Rectangle.NO_BORDER;
								}
								else
								{
									pFont = cell.CellStyle.TopBorderColor;
#pragma warning disable CA1416 // 验证平台兼容性
									hssfcolor = (customPalette).GetColor(pFont);
#pragma warning restore CA1416 // 验证平台兼容性
									if (hssfcolor != null && pFont != 64)
									{
#pragma warning disable CA1416 // 验证平台兼容性
										byte[] rgb = hssfcolor.RGB;
#pragma warning restore CA1416 // 验证平台兼容性
#pragma warning disable CA1416 // 验证平台兼容性
										phCell.BorderColor = new BaseColor(rgb[0], rgb[1], rgb[2]);
#pragma warning restore CA1416 // 验证平台兼容性
									}
								}

#pragma warning disable CA1416 // 验证平台兼容性
								// The Excel row height is only a minimum, so long text can still
								// make the PDF row taller.
								phCell.MinimumHeight = row.HeightInPoints;
#pragma warning restore CA1416 // 验证平台兼容性
#pragma warning disable CA1416 // 验证平台兼容性
								phCell.HorizontalAlignment = GetCellHorAlign(cellHorAlign);
#pragma warning restore CA1416 // 验证平台兼容性
#pragma warning disable CA1416 // 验证平台兼容性
								phCell.VerticalAlignment = GetCellVerAlign(cellVerAlign);
#pragma warning restore CA1416 // 验证平台兼容性

								// Only the top-left cell of a merged region gets a span; any other
								// cell inside the region gets {1, 1} back and is skipped, leaving
								// its slot to the spanning cell. Example: a region from row 1,
								// column 1 to row 2, column 2 gives Rowspan 2 and Colspan 2, and
								// cellIndex moves from 1 to 2 so the loop resumes at column 3.
								if (cell.IsMergedCell)
								{
									int[] mergeCellSpan = GetMergeCellSpan(sheet, rowIndex, cellIndex);
									if (mergeCellSpan[0] == 1 && mergeCellSpan[1] == 1)
									{
										continue;
									}
#pragma warning disable CA1416 // 验证平台兼容性
									phCell.Rowspan = mergeCellSpan[0];
#pragma warning restore CA1416 // 验证平台兼容性
#pragma warning disable CA1416 // 验证平台兼容性
									phCell.Colspan = mergeCellSpan[1];
#pragma warning restore CA1416 // 验证平台兼容性
									cellIndex = cellIndex + mergeCellSpan[1] - 1;
								}
#pragma warning disable CA1416 // 验证平台兼容性
								table.AddCell(phCell);
#pragma warning restore CA1416 // 验证平台兼容性
							}
						}
					}
					else
					{
						// A missing sheet row becomes a single empty cell 13pt high, which spans
						// every table column.
						PdfPCell emptyCell = new PdfPCell(new Phrase(""));
						emptyCell.Border = Rectangle.NO_BORDER;
						emptyCell.MinimumHeight = 13f;
						emptyCell.Colspan = colWidth.Length;
#pragma warning disable CA1416 // 验证平台兼容性
						table.AddCell(emptyCell);
#pragma warning restore CA1416 // 验证平台兼容性
					}
				}
#pragma warning disable CA1416 // 验证平台兼容性
				document.Add(table);
#pragma warning restore CA1416 // 验证平台兼容性

#pragma warning disable CA1416 // 验证平台兼容性
				// Closing the document flushes the PDF into the memory stream, so ToArray has to
				// come after Close; a MemoryStream still returns its bytes after it has been
				// closed.
				document.Close();
#pragma warning restore CA1416 // 验证平台兼容性
#pragma warning disable CA1416 // 验证平台兼容性
				result = input.ToArray();
#pragma warning restore CA1416 // 验证平台兼容性
			}
			finally
			{
#pragma warning disable CA1416 // 验证平台兼容性
				hssfworkbook.Close();
#pragma warning restore CA1416 // 验证平台兼容性
#pragma warning disable CA1416 // 验证平台兼容性
				input.Close();
#pragma warning restore CA1416 // 验证平台兼容性
			}
			return result;
		}
		//获取合并列数,合并行数;
		private int[] GetMergeCellSpan(ISheet sheet, int rowNum, int colNum)
		{
			// Returns {rows, columns} spanned by the merged region whose top-left corner is at
			// (rowNum, colNum), checking every region in order; a cell that is not such a corner,
			// merged or not, gets {1, 1}.
			int[] result;
#pragma warning disable CA1416 // 验证平台兼容性
			int numMergedRegions = sheet.NumMergedRegions;
#pragma warning restore CA1416 // 验证平台兼容性
			for (int i = 0; i < numMergedRegions; i++)
			{
#pragma warning disable CA1416 // 验证平台兼容性
				CellRangeAddress mergedRegion = sheet.GetMergedRegion(i);
#pragma warning restore CA1416 // 验证平台兼容性
				sheet.IsMergedRegion(mergedRegion);
				if (mergedRegion.FirstRow == rowNum && mergedRegion.FirstColumn == colNum)
				{
#pragma warning disable CA1416 // 验证平台兼容性
					result = new int[]
					{
					mergedRegion.LastRow - mergedRegion.FirstRow + 1,
					mergedRegion.LastColumn - mergedRegion.FirstColumn + 1
					};
#pragma warning restore CA1416 // 验证平台兼容性
					return result;
				}
			}
#pragma warning disable CA1416 // 验证平台兼容性
			result = new int[]
			{
			1,
			1
			};
#pragma warning restore CA1416 // 验证平台兼容性
			return result;
		}

		/// <summary>
		/// Throws ArgumentException on a null or empty format, and Render catches that and keeps
		/// the cell text.
		/// </summary>
		private string GetNumStyle(string style)
		{
			if (string.IsNullOrEmpty(style))
			{
				throw new ArgumentException("");
			}
			if (style.IndexOf('%') > -1)
			{
				return style;
			}
			// This drops a trailing "_x" padding pair of an Excel format, e.g. "#,##0.00_)" becomes
			// "#,##0.00", used as "{0:#,##0.00}". A format containing '%' is passed through
			// unchanged.
			return (style.Length > 1 && style[style.Length - 2] == '_') ? style.Substring(0, style.Length - 2) : style;
		}

		//获取每列的列宽;
		private float[] GetColWidth(ISheet sheet)
		{
#pragma warning disable CA1416 // 验证平台兼容性
			// Widths cover columns 0 up to LastCellNum of the row with the most cells; LastCellNum
			// is one past the last cell index, so a row with cells only in A and D yields 4
			// columns. If the sheet has no rows, the row fetched here is null, reading LastCellNum
			// throws and ConverterToPdf returns false.
			int index = GetMaxColRowNum(sheet);
#pragma warning restore CA1416 // 验证平台兼容性
#pragma warning disable CA1416 // 验证平台兼容性
			IRow row = sheet.GetRow(index);
#pragma warning restore CA1416 // 验证平台兼容性
#pragma warning disable CA1416 // 验证平台兼容性
			int columnCount = row.LastCellNum;
#pragma warning restore CA1416 // 验证平台兼容性
			double[] excelWidths = new double[columnCount];
			float[] relativeWidths = new float[columnCount];
			double totalWidth = 0.0;
#pragma warning disable CA1416 // 验证平台兼容性
			for (int j = 0; j < columnCount; j++)
			{
#pragma warning restore CA1416 // 验证平台兼容性
#pragma warning disable CA1416 // 验证平台兼容性
				excelWidths[j] = sheet.GetColumnWidth(j);
#pragma warning restore CA1416 // 验证平台兼容性
#pragma warning disable CA1416 // 验证平台兼容性
				totalWidth += sheet.GetColumnWidth(j);
#pragma warning restore CA1416 // 验证平台兼容性
			}
			for (int i = 0; i < columnCount; i++)
			{
				// GetColumnWidth is in 1/256ths of a character width, and SetWidths treats the
				// array as relative, so dividing by 10 keeps the proportions. Example: 2560 and
				// 5120 become 256 and 512, a 1:2 split of the table width.
				relativeWidths[i] = (float)excelWidths[i] / 10f;
			}
			return relativeWidths;
		}
		//获取最大行索引,列索引;
		private int GetMaxColRowNum(ISheet sheet)
		{
			// Returns the index of the row with the most physical cells, which counts only cells
			// that exist and not the gaps between them. On a tie the earliest row wins because the
			// comparison is strict; missing rows are skipped, and 0 is returned when no row has
			// any cell.
			int result = 0;
			int maxCellCount = 0;
#pragma warning disable CA1416 // 验证平台兼容性
			for (int i = sheet.FirstRowNum; i <= sheet.LastRowNum; i++)
			{
#pragma warning restore CA1416 // 验证平台兼容性
#pragma warning disable CA1416 // 验证平台兼容性
				IRow row = sheet.GetRow(i);
#pragma warning restore CA1416 // 验证平台兼容性
				if (row != null)
				{
#pragma warning disable CA1416 // 验证平台兼容性
					if (maxCellCount < row.PhysicalNumberOfCells)
					{
#pragma warning restore CA1416 // 验证平台兼容性
#pragma warning disable CA1416 // 验证平台兼容性
						maxCellCount = row.PhysicalNumberOfCells;
#pragma warning restore CA1416 // 验证平台兼容性
						result = i;
					}
				}
			}
			return result;
		}

		//取得单元格水平方向对齐方式;
		private int GetCellHorAlign(string align)
		{
			// Maps NPOI alignment names to iText codes: Right to 2, Center to 1, and Left or any
			// other name, such as General or Justify, to 0, which is left.
			if (!(align == "Right"))
			{
				if (!(align == "Center"))
				{
					if (align == "Left")
					{
						return 0;
					}
					return 0;
				}
				else
				{
					return 1;
				}
			}
			return 2;
		}
		//取得单元格垂直方向对齐方式;
		private int GetCellVerAlign(string align)
		{
			// Maps to iText vertical codes: Top to 4, Bottom to 6, and Center or any other name,
			// such as Justify, to 5, which is middle.
			if(!(align == "Center"))
			{
				if(!(align == "Top"))
				{
					if (!(align == "Bottom"))
					{
						return 5;
					}
					else
					{
						return 6;
					}
				}
				else
				{
					return 4;
				}
			}
			else
			{
				return 5;
			}
		}

		private bool HasBorder(ICell cell)
		{
#pragma warning disable CA1416 // 验证平台兼容性
			// A cell counts as bordered only when at least three of its four sides have a border
			// style; a cell with only top and bottom borders scores 2 and is drawn without
			// borders.
			bool hasBottom = (cell.CellStyle.BorderBottom) != BorderStyle.None;
#pragma warning restore CA1416 // 验证平台兼容性
#pragma warning disable CA1416 // 验证平台兼容性
			bool hasTop = cell.CellStyle.BorderTop != BorderStyle.None;
#pragma warning restore CA1416 // 验证平台兼容性
#pragma warning disable CA1416 // 验证平台兼容性
			bool hasLeft = cell.CellStyle.BorderLeft != BorderStyle.None;
#pragma warning restore CA1416 // 验证平台兼容性
#pragma warning disable CA1416 // 验证平台兼容性
			bool hasRight = cell.CellStyle.BorderRight != BorderStyle.None;
#pragma warning restore CA1416 // 验证平台兼容性
			return (hasBottom ? 1 : 0) + (hasTop ? 1 : 0) + (hasLeft ? 1 : 0) + (hasRight ? 1 : 0) > 2;
		}

	}
}
