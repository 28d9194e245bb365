/*
 * Exports the grid to an Excel file and handles the toolbar, scrolling and disposal for the flow
 * summary form. Export matches visible grid columns against ColnameList, writes a header row, then
 * writes one sheet row per grid row. The first column's cells use a 14-point rich-text font. The
 * checkbox list ckBoxList and the checkbox ckBoxSum are shared by export, the clear button and the
 * scroll handler.
 */
using FCollector;
using FSurveyLib;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;


namespace FReport
{
    public partial class FlowSummary_old1 : DockContent
    {
        private void WriteInformation(DataGridView dgv, string path)
        {
            // An empty grid writes no file at all.
            if (dgv.Rows.Count == 0)
            {
                return;
            }

            // Keys are ColnameList indexes, later used as grid cell indexes, so ColnameList order
            // must match the grid's column order; Add throws if an index repeats.
            Dictionary<int, string> colIndNameD = new Dictionary<int, string>();//存储列号和列名的对应关系

            HSSFWorkbook wb = new HSSFWorkbook();//创建HSSFWorkbook对象(excel的文档对象)
            HSSFSheet sheet;//excel的表单

            sheet = (HSSFSheet)wb.CreateSheet("sheet");

            HSSFRow rowColName = (HSSFRow)sheet.CreateRow(0);//在索引0的位置创建行(最顶端的行)

            HSSFRow row;

            int colnum = 0;

            HSSFRichTextString textstr;
            HSSFFont font;
            foreach (DataGridViewColumn col in dgv.Columns)
            {
                if (!col.Visible)
                    continue;

                // A visible column whose name is not in ColnameList gets no header and no data
                // cells.
                for (int ind = 0; ind < ColnameList.Count; ind++)
                {
                    if (col.Name != ColnameList[ind])
                        continue;

                    colIndNameD.Add(ind, col.Name);

                    HSSFCell cell = (HSSFCell)rowColName.CreateCell(colnum, CellType.String);

                    // Only the header of ColnameList's first entry gets the 14-point font, applied
                    // to its first character.
                    if (ind == 0)
                    {
                        string colv = "";
                        if (!ckBoxSum.Checked)
                            colv = "";
                        colv += col.Name;

                        textstr = new HSSFRichTextString(colv);
                        font = (HSSFFont)wb.CreateFont();
                        font.FontName = "";
                        font.FontHeightInPoints = 14;
                        textstr.ApplyFont(0, 1, font);
                        cell.SetCellValue(textstr);//设置cell的字符串类型的值
                    }
                    else
                    {
                        cell.SetCellValue(col.Name);
                    }

                    // colnum only advances on a match, so exported columns are packed left with no
                    // gaps for hidden or unlisted columns.
                    colnum++;
                }
            }

            for (int i = 0; i < dgv.Rows.Count; i++)
            {
                // Data starts at sheet row 1 because row 0 holds the headers.
                row = (HSSFRow)sheet.CreateRow(i + 1);

                int cellnum = 0;

                //在一行内循环
                foreach (var item in colIndNameD)
                {
                    HSSFCell dataRow = (HSSFCell)row.CreateCell(cellnum);

                    int colInd = item.Key;

                    string value = "";
                    // The dictionary key, not cellnum, selects the grid cell, so sheet position
                    // and grid position can differ.
                    object cellValue = dgv.Rows[i].Cells[colInd].Value;
                    if (cellValue == null)
                    {
                        // Null grid values become blank cells rather than empty strings.
                        dataRow.SetCellType(CellType.Blank);
                        dataRow.SetCellValue(value);
                    }
                    else if (colInd == 0 && i < ckBoxList.Count)
                    {
                        string mark = "";
                        if (!ckBoxList[i].Checked)
                            mark = "";

                        textstr = new HSSFRichTextString(mark);
                        font = (HSSFFont)wb.CreateFont();
                        font.FontName = "";
                        font.FontHeightInPoints = 14;
                        textstr.ApplyFont(0, 1, font);
                        dataRow.SetCellValue(textstr);
                    }
                    else
                    {
                        value = cellValue.ToString();
                        dataRow.SetCellValue(value);
                    }

                    cellnum++;
                }
            }

            // Sizes as many sheet columns as the grid has columns, hidden ones included.
            for (int i = 0; i < dgv.Columns.Count; i++)
            {
                sheet.AutoSizeColumn(i);
            }

            // FileMode.Create overwrites any existing file at path.
            using (FileStream fs = new FileStream(path, FileMode.Create))
            {

                wb.Write(fs, false);


            }
        }

        private void tsbServeyResult_Click(object sender, EventArgs e)
        {
            // Raises the event only when a handler is subscribed.
            if (ShowFlowResultTable != null)
            {
                ShowFlowResultTable(sender, e);
            }
        }

        private void tsbClearSelect_Click(object sender, EventArgs e)
        {

            // Only the summary checkbox is cleared; the per-row checkboxes in ckBoxList keep their
            // state.
            ckBoxSum.Checked = false;
        }

        private void dataGridView1_Scroll(object sender, ScrollEventArgs e)
        {
            if (e.ScrollOrientation == ScrollOrientation.VerticalScroll)
            {
                if (ckBoxList.Count > 0)
                {
                    // For example, scrolling from 3 to 5 gives diffs 2, moving every checkbox up
                    // by 20 pixels.
                    int diffs = e.NewValue - e.OldValue;

                    for (int boxIndex = 0; boxIndex < ckBoxList.Count; boxIndex++)
                    {
                        Point p = ckBoxList[boxIndex].Location;

                        int x= p.X, y=p.Y;

                        // Checkboxes are positioned by hand, so they are shifted by ten pixels per
                        // scroll unit to keep up with the rows.
                        y = y - (diffs*10);
                        ckBoxList[boxIndex].Location = new Point(x, y);

                    }
                }
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
