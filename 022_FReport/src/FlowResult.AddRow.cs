/*
 * Grows an NPOI sheet to hold more than six entries by pushing rows from index 15 down and filling
 * the gap with copies of row 9's styles and plain values.
 */
using NPOI.SS.UserModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace FReport
{
	public partial class FlowResult : Form
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ISheet AddRow(ISheet sheet, int count)
		{
			if (count > 6)
			{
				IRow templateRow = sheet.GetRow(9);
				int extraRows = count - 6;
				// With count 8, rows from 15 move down by 2, freeing rows 15 and 16 for the
				// copies.
				sheet.ShiftRows(15, sheet.LastRowNum, extraRows);
				for (int i = 6; i < count; i++)
				{
					IRow targetRow = sheet.GetRow(9 + i);
					if (templateRow != null)
					{
						if (targetRow == null)
						{
							targetRow = sheet.CreateRow(9 + i);
						}
						for (int j = 0; j < templateRow.LastCellNum; j++)
						{
							ICell cell = templateRow.GetCell(j);
							ICell cell2 = targetRow.GetCell(j);
							if (cell != null)
							{
								if (cell2 == null)
								{
									cell2 = targetRow.CreateCell(j);
								}
								cell2.CellStyle = cell.CellStyle;
								// Only numeric, string and boolean values are copied; other cell
								// types get just the style.
								switch (cell.CellType)
								{
								case CellType.Numeric:
									cell2.SetCellValue(cell.NumericCellValue);
									break;
								case CellType.String:
									cell2.SetCellValue(cell.StringCellValue);
									break;
								case CellType.Boolean:
									cell2.SetCellValue(cell.BooleanCellValue);
									break;
								}
							}
						}
					}
				}
				return sheet;
			}
			// Six or fewer entries leave the sheet unchanged.
			return sheet;
		}
	}
}
