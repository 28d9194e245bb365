/*
 * Exports the grid to an .xls workbook through NPOI and handles the toolbar and scroll events of
 * the flow summary window. WriteInformation writes a header row for the visible grid columns whose
 * header text appears in ColnameList, then one sheet row per grid row. The first listed column is
 * labelled from ckBoxSum in the header and from the per-row ckBoxList checkboxes in the body. The
 * scroll handler keeps those same checkboxes moving with the grid's rows.
 */
using FReport;
using NPOI.HSSF.UserModel;
using NPOI.SS.Formula.Functions;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ZO.Survey;

namespace FReport
{
    public partial class FlowSummary_old : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        /// <summary>
        /// 寫入資訊
        /// </summary>
        /// <param name="dgv">呈現資料表格</param>
        /// <param name="path">存檔路徑</param>
        private void WriteInformation(DataGridView dgv, string path)
        {
            // An empty grid returns before any workbook is built, so no file is created or
            // overwritten.
            if (dgv.Rows.Count == 0)
            {
                return;
            }

            // 轉換頭部中英文字
            Dictionary<int, string> d_rename = new Dictionary<int, string>();

            //创建一个Excel对象
            HSSFWorkbook work = new HSSFWorkbook();

            //添加一个sheet
            HSSFSheet sheet = (HSSFSheet)work.CreateSheet();

            //插入首row
            HSSFRow row0 = (HSSFRow)sheet.CreateRow(0);

            //宣告行索引
            int idx = 0;

            //Excel内容製作：
            //Excel头部标题
            foreach (System.Windows.Forms.DataGridViewColumn column in dgv.Columns)
            {
                if (!column.Visible)
                {
                    continue;
                }

                //取欄位的名稱文字
                for (int idx_col = 0; idx_col < ColnameList.Count; idx_col++)
                {
                    if (column.HeaderText != ColnameList[idx_col])
                    {
                        continue;
                    }

                    // The key is the ColnameList position, and the data loop later uses it as the
                    // grid cell index, so ColnameList order must match the grid's column order.
                    // Each position can be matched by only one visible column, because
                    // Dictionary.Add rejects a repeated key.
                    d_rename.Add(idx_col, column.HeaderText);

                    // idx counts only the headers written, so hidden or unlisted columns leave no
                    // gaps in the sheet.
                    HSSFCell celltitle = (HSSFCell)row0.CreateCell(idx, CellType.String);//第二个参数为单元格的数据类型

                    if (idx_col != 0)
                    {
                        celltitle.SetCellValue(column.HeaderText);
                    }
                    else
                    {
                        string header_str = "";

                        if (ckBoxSum.Checked) {
                            header_str = "彙總群組編號";
                        }
                        else {
                            header_str = "年段群組編號";
                        }

                        header_str = header_str + column.HeaderText;

                        HSSFRichTextString header = new HSSFRichTextString(header_str);

                        HSSFFont font2 = (HSSFFont)work.CreateFont();

                        font2.FontName = "微軟正黑體";
                        font2.FontHeightInPoints = 14;

                        // The font covers only the first character, so the rest of the header
                        // keeps the default font.
                        header.ApplyFont(0, 1, font2);

                        celltitle.SetCellValue(header);
                    }

                    idx++;
                }
            }

            //製作Excel內容
            for (int r = 0; r < dgv.Rows.Count; r++)
            {
                //插入一行數據
                HSSFRow rowtmp = (HSSFRow)sheet.CreateRow(r + 1); //from 0

                // c advances in step with the header's idx, which keeps each data cell under its
                // header.
                int c = 0;
                foreach (KeyValuePair<int, string> pair in d_rename)
                {
                    HSSFCell cell = (HSSFCell)rowtmp.CreateCell(c);

                    int col = pair.Key;
                    string stemp = "";

                    //null value example -> dgv.Rows[r].Cells[c].Value: null
                    if (dgv.Rows[r].Cells[col].Value == null)
                    {
                        // A null grid value gives a blank cell rather than an empty string cell.
                        cell.SetCellType(CellType.Blank);
                        cell.SetCellValue(stemp);
                    }
                    else if (col == 0 && r < ckBoxList.Count)
                    {
                        //GroupID欄位依勾選狀態標示
                        string mark_str = "";
                        if (ckBoxList[r].Checked)
                        {
                            mark_str = "彙總群組編號";
                        }
                        else
                        {
                            mark_str = "年段群組編號";
                        }

                        HSSFRichTextString titletemp = new HSSFRichTextString(mark_str);

                        HSSFFont font2 = (HSSFFont)work.CreateFont();
                        font2.FontName = "微軟正黑體";
                        font2.FontHeightInPoints = 14;
                        titletemp.ApplyFont(0, 1, font2);

                        // For this column only the label is written, and the grid value is
                        // dropped.
                        cell.SetCellValue(titletemp);
                    }
                    else
                    {
                        stemp = dgv.Rows[r].Cells[col].Value.ToString();
                        cell.SetCellValue(stemp);
                    }

                    c++;
                }
            }

            //依資料長度自動調整欄大小
            for (int k = 0; k < dgv.Columns.Count; k++)
            {
                // This loops over every grid column, so it can include sheet columns beyond the
                // exported ones. Those columns are empty.
                sheet.AutoSizeColumn(k);
            }

            //写入Excel
            using (System.IO.FileStream fs = new System.IO.FileStream(path, System.IO.FileMode.Create))
            {

                work.Write(fs);
            }

        }

        /// <summary>
        /// 觸發切換至結果表格視窗
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbServeyResult_Click(object sender, EventArgs e)
        {
            // The check keeps a click with no subscriber from throwing.
            if (ShowFlowResultTable != null)
            {
                ShowFlowResultTable(sender, e);
            }
        }

        /// <summary>
        /// 觸發"清除選項"勾選搜支表格及圖的群組選項
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbClearSelect_Click(object sender, EventArgs e)
        {
            // Only the summary checkbox is cleared, and the per-row checkboxes keep their state.
            ckBoxSum.Checked = false;
        }


        //使table上下滾動，對應勾選按鈕面板上下滾動
        private void dataGridView1_Scroll(object sender, ScrollEventArgs e)
        {
            int diffValue;    //位移差
            int tmpValue;   //移動後的Y

            // Horizontal scrolling and an empty checkbox list leave the checkboxes where they are.
            if (ckBoxList.Count > 0 && e.ScrollOrientation == ScrollOrientation.VerticalScroll)   //垂直滾動
            {
                for (int i = 0; i < ckBoxList.Count; i++)
                {
                    Point p = ckBoxList[i].Location;
                    diffValue = e.NewValue - e.OldValue;        //計算捲動位移差
                    // Each scroll unit moves a checkbox 10 pixels. For example, scrolling from 3
                    // to 5 gives a difference of 2, so every checkbox moves up 20 pixels.
                    // Scrolling back moves it down by the same amount.
                    tmpValue = p.Y - diffValue * 10;
                    ckBoxList[i].Location = new Point(p.X, tmpValue);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
