/*
 * Exports the grid's visible columns whose header text appears in ColnameList into an NPOI .xls
 * workbook, writing each row's checkbox state as a marker string. The toolbar and menu handlers
 * flip a menu item and re-run DataDisplay, which maps each menu item's Checked state to a fixed
 * grid column index. The header checkbox handler copies its state into checklist and the cells of
 * every row except the last three, rebinds the grid and recomputes averages. It then resets the
 * header checkbox from checklist.
 */
using FCollector;
using NPOI.HPSF;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using NPOI.Util;
using Spire.Xls;
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace FReport
{
    public partial class FlowSummary : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        //导出DatagridView中的数据到excel
        #region
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteInformationPDF(DataGridView dgv, string path)
        {
            // With no rows, nothing is written, so any existing file at path is left unchanged.
            if (dgv.Rows.Count == 0)
                return;

            // The key is the ColnameList index and is later used directly as the grid cell index,
            // so ColnameList order must match the grid's column order; two visible columns with
            // the same header text would make Add throw on the duplicate key.
            Dictionary<int, string> dic = new Dictionary<int, string>();
            //1.创建一个Workbook-->工作簿
            var workbook = new NPOI.HSSF.UserModel.HSSFWorkbook();
            //2.创建一个Sheet-->工作表
            var sheet = (HSSFSheet)workbook.CreateSheet();
            //3.创建一个row-->行，再创建cell-->方格
            var headerRow = sheet.CreateRow(0); //行的下标，下标为0的行开始
            // Next free Excel column. It can run ahead of dic.Count because the ColnameList[0]
            // column takes two cells.
            int headerColLength = 0;

            //变量datagridview的列名，创建excel的列头（第一行）
            foreach (DataGridViewColumn column in dgv.Columns)
            {
                if (!column.Visible)
                    continue;

                for (int i = 0; i < ColnameList.Count; i++)
                {
                    if (column.HeaderText != ColnameList[i])
                        continue;

                    dic.Add(i, column.HeaderText);    //创建的excel列与Datagridview的列的对应关系。
                    var headerCell = (HSSFCell)headerRow.CreateCell(headerColLength, NPOI.SS.UserModel.CellType.String);
                    // The first listed column gets a marker cell followed by its header cell. For
                    // example, if ColnameList[0] and ColnameList[2] are visible, the header row
                    // becomes A = marker, B = header 0, C = header 2.
                    if (i == 0)
                    {
                        string tt;
                        if (cbHeader.checkState)
                            tt = "[checked]";
                        else
                            tt = "[unchecked]";
                        HSSFRichTextString markText = new HSSFRichTextString(tt);

                        //初始化一个字体
                        var font = (NPOI.HSSF.UserModel.HSSFFont)workbook.CreateFont();
                        font.FontName = "宋体";
                        font.FontHeightInPoints = 10;               //设置字体大小

                        // The font covers only the first character of the marker text.
                        markText.ApplyFont(0, 1, font);
                        headerCell.SetCellValue(markText);
                        headerColLength++;
                        headerCell = (HSSFCell)headerRow.CreateCell(headerColLength, NPOI.SS.UserModel.CellType.String);
                    }
                    headerCell.SetCellValue(column.HeaderText);
                    headerColLength++;
                }
            }
            var list = dgv.Rows;
            int rowIndex = 0;

            //贴入数据
            foreach (DataGridViewRow row in list)
            {
                int rowLength = 0;
                string rowStr;
                // Data starts at sheet row 1 because row 0 holds the header.
                HSSFRow rowTable = (HSSFRow)sheet.CreateRow(rowIndex + 1);
                foreach (KeyValuePair<int, string> keyValue in dic)
                {
                    HSSFCell cellTable = (HSSFCell)rowTable.CreateCell(rowLength);
                    rowStr = "";

                    // Each branch must leave rowLength lined up with the header layout, where key
                    // 0 spans two Excel columns.
                    if (row.Cells[keyValue.Key].Value == null)
                    {
                        cellTable.SetCellType(NPOI.SS.UserModel.CellType.Blank);
                        cellTable.SetCellValue(rowStr);
                    }
                    else if (keyValue.Key != 0)
                    {
                        rowStr = row.Cells[keyValue.Key].Value.ToString();
                        cellTable.SetCellValue(rowStr);
                    }
                    else if (rowIndex < checklist.Count)
                    {
                        string mark;
                        if (checklist[rowIndex])
                            mark = "[checked]";
                        else
                            mark = "[unchecked]";
                        HSSFRichTextString markText = new HSSFRichTextString(mark);

                        //初始化一个字体
                        var font = (NPOI.HSSF.UserModel.HSSFFont)workbook.CreateFont();
                        font.FontName = "宋体";
                        font.FontHeightInPoints = 10;

                        markText.ApplyFont(0, 1, font);
                        cellTable.SetCellValue(markText);
                        // The extra step and empty cell fill the second column that the header
                        // gave to key 0.
                        rowLength++;
                        cellTable = (HSSFCell)rowTable.CreateCell(rowLength);
                        cellTable.SetCellValue("");
                    }
                    else
                    {
                        cellTable.SetCellValue("");
                        rowLength++;
                        cellTable = (HSSFCell)rowTable.CreateCell(rowLength);
                        cellTable.SetCellValue("");
                    }
                    rowLength++;
                }
                rowIndex++;
            }
            // Column widths are set from the same mapping before the workbook is saved.
            AdjustExportColumnWidths(sheet, dic, dgv.Rows, true);

            // FileMode.Create truncates or replaces any existing file at path.
            using (var fs = new FileStream(path, FileMode.Create))
            {
                workbook.Write(fs, false);   //向打开的这个xls文件中写入Excel数据并保存。
            }
        }
        #endregion

        /// <summary>
        /// Raises ShowFlowResultTable only when a handler is attached; otherwise the click does
        /// nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsbServeyResult_Click(object sender, EventArgs e)
        {
            //显示历史查勘成果表
            ShowFlowResultTable?.Invoke(sender, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsbClearSelect_Click(object sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void dataGridView1_Scroll(object sender, ScrollEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshTable_Click(object sender, EventArgs e)
        {
            // Flipping only the clicked item is enough, because DataDisplay then reapplies every
            // column's visibility from all menu items.
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            if (item.Checked)
            {
                item.Checked = false;
            }
            else
            {
                item.Checked = true;
            }
            DataDisplay();
        }
        //根据当勾选的菜单选项显示对应列
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DataDisplay()
        {
            // The column indices are fixed positions in dataGridView1, so the grid must have at
            // least 29 columns. Columns 0 and 1 are never changed here.
            JudgeShowOrHide(tsmiStartTime.Checked, 4);            //开始采集时间
            JudgeShowOrHide(tsmiStartEdge.Checked, 2);            //起始边
            JudgeShowOrHide(tsmiPingCollectNum.Checked, 3);       //PING采集序数
            JudgeShowOrHide(tsmiTotalArea.Checked, 7);            //全断面面积
            JudgeShowOrHide(tsmiTotalQ.Checked, 5);               //全断面流量
            JudgeShowOrHide(tsmiAverageDischarge.Checked, 8);     //平均 流速
            JudgeShowOrHide(tsmiFlowRate.Checked, 9);             //流速
            JudgeShowOrHide(tsmiMaxFlowRate.Checked, 11);         //最大流速
            JudgeShowOrHide(tsmiFlowDirection.Checked, 10);       //流向
            JudgeShowOrHide(tsmiBoatSpeed.Checked, 12);           //船速
            JudgeShowOrHide(tsmiHead.Checked, 13);                //水头
            JudgeShowOrHide(tsmiAreaDivideByWidth.Checked, 14);   //面积/宽度
            JudgeShowOrHide(tsmiActualTrafficRate.Checked, 15);   //实时流量
            JudgeShowOrHide(tsmiRelativelyPoor.Checked, 6);       //比差
            JudgeShowOrHide(tsmiWaterDepth.Checked, 16);          //水深
            JudgeShowOrHide(tsmiMaxWaterDepth.Checked, 17);       //最大水深
            JudgeShowOrHide(tsmiRiverWidth.Checked, 18);          //河宽
            JudgeShowOrHide(tsmiPathLength.Checked, 19);          //即时断面
            JudgeShowOrHide(tsmiLineDis.Checked, 20);             //线元距
            JudgeShowOrHide(tsmiFlowRateReference.Checked, 23);   //流速参考
            JudgeShowOrHide(tsmiWaterDepthReference.Checked, 24); //水深参考
            JudgeShowOrHide(tsmiLeftDis.Checked, 21);             //左偏距
            JudgeShowOrHide(tsmiRightDis.Checked, 22);            //右偏距
            JudgeShowOrHide(tsmiflowtop.Checked, 25);             //沉子水流上偏角度
            JudgeShowOrHide(tsmiflowbottom.Checked, 26);          //沉子水流下偏角度
            JudgeShowOrHide(tsmiflowleft.Checked, 27);            //沉子水流左偏角度
            JudgeShowOrHide(tsmiflowright.Checked, 28);           //沉子水流右偏角度
            return;


        }
        //控制指定列是否可见
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void JudgeShowOrHide(bool isChecked, int columnIndex)
        {
            // Same effect as assigning isChecked directly to Visible.
            if (isChecked == true)
            {
                dataGridView1.Columns[columnIndex].Visible = true;
            }
            else
            {
                dataGridView1.Columns[columnIndex].Visible = false;
            }
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void cbHeader_OnCheckBoxClicked(object sender, DatagridviewCheckboxHeaderEventArgs e)
        {
            // Commits any pending cell edit first, so the values set below are not overwritten
            // when editing ends.
            dataGridView1.EndEdit();//解决结束编辑之后与cbHeaderCheckdBoxClicked失效的问题。

            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                // The last three grid rows are excluded and never change. checklist must have an
                // entry for every other row index, or the indexer throws.
                if (row.Index >= 0 && row.Index < dataGridView1.Rows.Count - 3)
                {
                    if (e.CheckedState)
                    {
                        checklist[row.Index] = true;
                        row.Cells[0].Value = true;
                    }
                    else
                    {
                        checklist[row.Index] = false;
                        row.Cells[0].Value = false;
                    }
                    // Passes each row's new state on individually before the totals are recounted
                    // below.
                    UpdateLineSelectStatus(row.Index, e.CheckedState);
                }
            }

            UpdateSelectLinesNum();
            // The grid is rebound after checklist is updated, and averages are recomputed against
            // the rebound data.
            dataGridView1.DataSource = BindDataTable();
            DataGrid_Average(dataGridView1);
            dataGridView1.RefreshEdit();

            // The header state follows checklist rather than e.CheckedState. With an empty
            // checklist, Contains(false) is false, so the header ends up checked.
            if (checklist.Contains(false))
            {
                cbHeader.checkState = false;
            }
            if (!checklist.Contains(false))
            {
                cbHeader.checkState = true;
            }
            // The header cell is assigned again after rebinding so that column 0 keeps showing
            // cbHeader with its updated state.
            dataGridView1.Columns[0].HeaderCell = cbHeader;
        }
    }
}
