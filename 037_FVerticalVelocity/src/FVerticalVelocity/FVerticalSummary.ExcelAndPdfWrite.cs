/*
 * Exports the rows of a DataGridView that are flagged in checklist to a legacy .xls workbook with
 * NPOI, and pads auto-sized column widths. Both export methods build one sheet the same way. First
 * a header row records in Colname which sheet column holds which grid header text. Then each
 * flagged row is written by matching grid columns to those headers, with numeric text becoming
 * numeric cells. Both finish by sizing columns and overwriting the file at path.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.IO;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using FSurveyLib;
using QUADATIACore;
using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.XSSF.UserModel;
using NPOI.XSSF.UserModel.Extensions;
using FVerticalVelocity;
using System.Runtime.CompilerServices;
using System.Linq;
namespace FVerticalVelocity
{
    public partial class FVerticalSummary : DockContent
    {
        /// <summary>
        /// Builds the whole workbook in memory and opens path only at the end, so an exception
        /// before the save leaves any existing file untouched. Rows from index 0 up to Rows.Count -
        /// 2 exclusive are considered, so the last two grid rows are never exported.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void WriteInformation(DataGridView dgv,string path)
        {
            //关闭Excel后，以服务器身份运行的Excel.exe进程并不会从系统中退出，还全部占用着系统资源
            //使用NPOI操作Excel
            Dictionary<int, string> Colname = new Dictionary<int, string> { };
            #region 1.准备一个Excel格式的文档
            // HSSFWorkbook produces the binary .xls format, so the sheet is limited to 65,536 rows
            // and 256 columns.
            HSSFWorkbook excelBook = new HSSFWorkbook();
            #endregion
            #region 2.sheet做准备工作

            HSSFSheet tabSheet = (HSSFSheet)excelBook.CreateSheet("Sheet1");

            #endregion
            #region 3.做第一行表头

            HSSFRow firstRow = (HSSFRow)tabSheet.CreateRow(0);
            HSSFCellStyle firstRowStyle = (HSSFCellStyle)excelBook.CreateCellStyle();//单元格格式
            HSSFFont firstRowFont = (HSSFFont)excelBook.CreateFont();//单元格字体
            firstRowFont.FontHeightInPoints = 10;//10号字体
            firstRowStyle.SetFont(firstRowFont);
            // j is the next header position; i only counts loop passes and is reused below as row
            // and column counter. Colname maps each header cell position to the grid header text,
            // and the row loop uses it to place values.
            int i = 0, j = 0;         
            foreach (DataGridViewColumn col in dgv.Columns)
            {
                string celName = "";

                // With cbHeader.checkState set, every column, hidden or not, takes the next
                // position. Otherwise hidden columns are skipped and visible ones are packed left,
                // so with columns A (hidden), B and C, the headers B and C land in positions 0 and
                // 1.
                int index = j;

                //复选框列
                if (cbHeader.checkState)
                    celName = dgv.Columns[j++].HeaderText;
                else
                {
                    if (col.Visible)
                    {
                        index=j;
                        j++;
                    }
                    else
                        continue;
                    celName = col.HeaderText;
                }
                #region 填充单元格不含是否选择列
                {
                    // A header cell is created even for empty header text, but only non-empty
                    // headers enter Colname, so such columns get no body values.
                    HSSFCell celViewName = (HSSFCell)firstRow.CreateCell(index, CellType.String);
                    if (celName != "")
                    {
                        celViewName.SetCellValue(celName);
                        Colname.Add(index, col.HeaderText);
                        // The rich text replaces the plain value just set; ApplyFont(0, 1) gives
                        // the 14-point font to the first character only.
                        HSSFRichTextString ss = new HSSFRichTextString(celName);
                        firstRowStyle = (HSSFCellStyle)excelBook.CreateCellStyle();//单元格格式
                        firstRowFont = (HSSFFont)excelBook.CreateFont();//单元格字体
                        firstRowFont.FontHeightInPoints = 14;//14号字体
                        ss.ApplyFont(0, 1, firstRowFont);
                        celViewName.SetCellValue(ss);
                    }

                    firstRowStyle.SetFont(firstRowFont);
                }
                #endregion
                              
                i++;

            }
            #endregion
            #region 4.循环写入主体数据
            int rowIndex = 1;
            for (i = 0; i < dgv.Rows.Count - 2; i++)
            {
                DataGridViewRow row = dgv.Rows[i];
                // checklist is indexed by grid row position, so it needs an entry for each row the
                // loop reaches; only rows flagged true are written, packed consecutively from
                // sheet row 1 by rowIndex.
                if (checklist[i])
                {
                    HSSFRow tempRow = (HSSFRow)tabSheet.CreateRow(rowIndex);
                    // With no exported header the row stays empty and rowIndex does not advance,
                    // so the next flagged row reuses the same sheet row.
                    if (Colname.Count == 0)
                        continue;
                    // For each exported header every grid column is scanned, and any column whose
                    // header text equals it is written, so two grid columns sharing a header both
                    // write for that entry.
                    foreach (KeyValuePair<int,string> key in Colname)
                    {                    
                        // colIndex counts the grid columns with non-empty header text seen so far
                        // in this scan.
                        int colIndex = 0;
                        string txt ="";
                        foreach (DataGridViewColumn column in dgv.Columns)
                        {
                            if (column.HeaderText != "")
                            {
                                //需要导出的列
                                if (column.HeaderText == key.Value)
                                {
                                    if (dgv.Rows[i].Cells[column.Name].Value != null)
                                        txt = row.Cells[column.Name].Value.ToString();
                                    else
                                        txt = "";

                                    // The cell is looked up at the header's sheet position
                                    // key.Key; if none exists yet it is created at colIndex, the
                                    // count of non-empty-header columns before the match.
                                    var cell = tempRow.GetCell(key.Key);

                                    if (cell == null)
                                    {
                                        cell = tempRow.CreateCell(colIndex, CellType.String);
                                    }
                                    

                                    // Text that double.TryParse accepts under the current culture
                                    // is stored as a number, e.g. "3.5" becomes 3.5; anything
                                    // else, including "", stays text.
                                    double dTest = 0;
                                    if (double.TryParse(txt, out dTest))
                                    {
                                        cell.SetCellValue(dTest);
                                    }
                                    else
                                    {
                                        cell.SetCellValue(txt);
                                    }

                                }
                                colIndex = colIndex + 1;
                            }


                        }

                    }
                    rowIndex = rowIndex + 1;
                }
            }
            #endregion
            #region 自动调整单元格
            // Sizes sheet columns 1 through Colname.Count; with three exported headers that is
            // columns 1, 2 and 3.
            for (i = 1; i <= Colname.Count; i++)
            {
               
                AutoSizeColumnWithPadding(tabSheet, i);

            }
            #endregion
            // FileMode.Create truncates an existing file at path or creates a new one; the using
            // block closes the stream after the workbook is written.
            using (FileStream file = new FileStream(path, FileMode.Create))
            {
                excelBook.Write(file, false);//将excel写入到上面的流里面去
            }
        }
        /// <summary>
        /// Auto-sizes one column from its contents, widens it by paddingFactor, and caps it at
        /// 25600 units of 1/256 character, i.e. 100 characters. Example: a width of 3000 becomes
        /// 3600, while 25000 would become 30000 and is capped to 25600. NoInlining keeps the JIT
        /// from inlining it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AutoSizeColumnWithPadding(ISheet sheet, int columnIndex, double paddingFactor = 1.2)
        {
            sheet.AutoSizeColumn(columnIndex);

            int baseWidth = (int)sheet.GetColumnWidth(columnIndex);
            int padded = (int)(baseWidth * paddingFactor);
            int maxWidth = 25600;
            int finalWidth = Math.Min(padded, maxWidth);

            sheet.SetColumnWidth(columnIndex, finalWidth);
        }

        /// <summary>
        /// Writes an .xls workbook to path with NPOI, as WriteInformation does. It uses a 10-point
        /// header font and reads rows up to Rows.Count - 1 exclusive, so only the last grid row is
        /// skipped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void WriteInformationPDF(DataGridView dgv, string path)
        {
            //关闭Excel后，以服务器身份运行的Excel.exe进程并不会从系统中退出，还全部占用着系统资源
            //使用NPOI操作Excel
            Dictionary<int, string> Colname = new Dictionary<int, string> { };
            #region 1.准备一个Excel格式的文档
            HSSFWorkbook excelBook = new HSSFWorkbook();
            HSSFCellStyle firstRowStyle;//单元格格式
            HSSFFont firstRowFont;//单元格字体
            #endregion
            #region 2.sheet做准备工作

            HSSFSheet tabSheet = (HSSFSheet)excelBook.CreateSheet("Sheet1");

            #endregion
            #region 3.做第一行表头

            HSSFRow firstRow = (HSSFRow)tabSheet.CreateRow(0);
            firstRowStyle = (HSSFCellStyle)excelBook.CreateCellStyle();//单元格格式
            firstRowFont = (HSSFFont)excelBook.CreateFont();//单元格字体
            firstRowFont.FontHeightInPoints = 10;//10号字体
            firstRowStyle.SetFont(firstRowFont);
            int i = 0, j = 0;         
            foreach (DataGridViewColumn col in dgv.Columns)
            {
                string celName = "";

                // Position j either counts every column or only visible ones, depending on
                // cbHeader.checkState, as in WriteInformation.
                int index = j;

                //复选框列
                if (cbHeader.checkState)
                    celName = dgv.Columns[j++].HeaderText;
                else
                {
                    if (col.Visible)
                    {
                        index=j;
                        j++;
                    }
                    else
                        continue;
                }
                #region 填充单元格不含是否选择列
                {
                    HSSFCell celViewName = (HSSFCell)firstRow.CreateCell(index, CellType.String);
                    if (celName != "")
                    {
                        celViewName.SetCellValue(celName); 
                        Colname.Add(index, col.HeaderText);
                        // Through the rich text, only the first character receives the 10-point
                        // font.
                        HSSFRichTextString ss = new HSSFRichTextString(celName);
                        firstRowStyle = (HSSFCellStyle)excelBook.CreateCellStyle();//单元格格式
                        firstRowFont = (HSSFFont)excelBook.CreateFont();//单元格字体
                        firstRowFont.FontHeightInPoints = 10;//10号字体
                        ss.ApplyFont(0, 1, firstRowFont);
                        celViewName.SetCellValue(ss);
                    }

                    firstRowStyle.SetFont(firstRowFont);
                }
                #endregion

                i++;

            }
            #endregion
            #region 4.循环写入主体数据
            int rowIndex = 1;
            for (i = 0; i < dgv.Rows.Count-1; i++)
            {
                DataGridViewRow row = dgv.Rows[i];
                // Rows flagged in checklist go to consecutive sheet rows starting at 1; an empty
                // Colname leaves rowIndex unchanged, as above.
                if (checklist[i])
                {
                    HSSFRow tempRow = (HSSFRow)tabSheet.CreateRow(rowIndex);
                    if (Colname.Count == 0)
                        continue;
                    foreach (KeyValuePair<int, string> key in Colname)
                    {
                        int colIndex = 0;//这个是当前格子的地址
                        string txt;
                        foreach (DataGridViewColumn column in dgv.Columns)
                        {
                            if (column.HeaderText != "")
                            {
                                //需要导出的列
                                if (column.HeaderText == key.Value)
                                {
                                    if (dgv.Rows[i].Cells[column.Name].Value!=null)
                                        txt = row.Cells[column.Name].Value.ToString();
                                    else
                                        txt = "";
                                    // As in WriteInformation, a missing cell is created at
                                    // colIndex rather than at key.Key.
                                    var cell = tempRow.GetCell(key.Key);

                                    if (cell == null)
                                    {
                                        cell = tempRow.CreateCell(colIndex, CellType.String);
                                    }

                                    double dTest = 0;
                                    // Numeric text becomes a numeric cell and other text a string
                                    // cell, so "12" is stored as 12.
                                    if (double.TryParse(txt, out dTest))
                                    {
                                        cell.SetCellValue(dTest);
                                    }
                                    else
                                    {
                                        cell.SetCellValue(txt);
                                    }
                                }
                                colIndex = colIndex + 1;
                            }


                        }

                    }
                    rowIndex = rowIndex + 1;
                }
            }
            #endregion
            #region 自动调整单元格
            // Same sizing of columns 1 through Colname.Count as in WriteInformation.
            for (i = 1; i <= Colname.Count; i++)
            {

                AutoSizeColumnWithPadding(tabSheet, i);

            }
            #endregion
            // Overwrites path; the file is opened only after the whole workbook has been built.
            using (FileStream file = new FileStream(path, FileMode.Create))
            {
                excelBook.Write(file, false);//将excel写入到上面的流里面去
            }
        }
    }
}
