/*
 * Handles the summary grid's user events and its export buttons. Clicking a row's first-column
 * checkbox toggles that row's entry in checklist and updates the line's selection. The click then
 * rebinds the grid from BindDataTable and recomputes the two average rows kept at the bottom;
 * painting leaves the checkbox cells of those two rows blank. The PDF button first writes the grid
 * to a fixed file under the output folder, then reloads it with Spire.Xls to apply page setup and
 * saves it as PDF at the chosen path. The Excel button writes straight to a new file.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Spire.Xls;
using WeifenLuo.WinFormsUI.Docking;

namespace FVerticalVelocity
{
    /// <summary>
    /// 纵向流速断面数据统计
    /// </summary>
    public partial class FVerticalSummary : DockContent
    {
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            //只有选中第1列的数据行才响应
            if (e.RowIndex >= 0 && e.ColumnIndex == 0)
            {
                // Checkbox values are compared as text, so any value whose string is not "False"
                // counts as checked and gets cleared by the click.
                string value = dataGridView1[e.ColumnIndex, e.RowIndex].Value.ToString();
                //最后两行为平均值行
                if (e.RowIndex < dataGridView1.RowCount - 2)
                {
                    //改变一下单击的复选框的值
                    if (value == "False")
                    {
                        checklist[e.RowIndex] = true;
                        dataGridView1[e.ColumnIndex, e.RowIndex].Value = true;
                    }
                    else
                    {
                        checklist[e.RowIndex] = false;
                        dataGridView1[e.ColumnIndex, e.RowIndex].Value = false;
                        // Unchecking also resets column 6 of that row through CorrectStringDatas
                        // with empty text.
                        dataGridView1[6, e.RowIndex].Value = CorrectStringDatas("");
                    }
                    //改变当前线状态
                    UpdateLineSelectStatus(e.RowIndex, checklist[e.RowIndex]);
                    UpdateSelectLinesNum();
                    // Rebinding rebuilds the rows, which is why the clicked cell is reselected
                    // afterwards and the averages are recomputed over the new data.
                    dataGridView1.DataSource = BindDataTable();
                    dataGridView1.Refresh();
                    dataGridView1[e.ColumnIndex, e.RowIndex].Selected = true;
                    DataGrid_Average(dataGridView1);
                    dataGridView1.Invalidate();
                }
            }
            //改变表头复选框状态
            if (checklist.Contains(false))
            {
                cbHeader.checkState = false;
            }
            else
            {
                cbHeader.checkState = true;
            }
            // The header checkbox is checked only when every entry in checklist is true; for
            // example, one unchecked row out of five leaves it unchecked. The header cell is
            // assigned back to column 0 after its state is set.
            dataGridView1.Columns[0].HeaderCell = cbHeader;
        }

        //窗口关闭
        private void FlowSummary_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Every close of the form sets DialogResult to OK.
            this.DialogResult = DialogResult.OK;
        }

        private void dataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // On the first paint only, the two trailing rows are removed and DataGrid_Average
            // rebuilds them. paintFlag then stays 1, so later paints skip this step. After the
            // first Remove, RowCount has dropped by one, so RowCount - 1 names the original last
            // row.
            if (paintFlag == 0)
            {
                dataGridView1.Rows.Remove(dataGridView1.Rows[dataGridView1.RowCount - 2]);
                dataGridView1.Rows.Remove(dataGridView1.Rows[dataGridView1.RowCount - 1]);
                DataGrid_Average(dataGridView1);
                paintFlag = 1;
            }
            if (e.ColumnIndex != 0) return;
            if (e.RowIndex > -1)
            {
                // Rows whose first cell is DBNull keep the default painting.
                if (dataGridView1.Rows[e.RowIndex].Cells[0].Value == DBNull.Value) return;
                //最后两行不绘制复选框
                if (e.RowIndex < dataGridView1.RowCount - 2) return;
                // Data rows return early to default painting, so only the two average rows get
                // here. They draw just background and border and mark the event handled, so no
                // checkbox is shown.
                e.Paint(e.CellBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border);
                e.Handled = true;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        ///输出测流结果统计表到PDF
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExportToPDF_Click(object sender, EventArgs e)
        {
            // The grid is written to this intermediate file before the dialog opens, so the file
            // is produced even when the save is cancelled.
            Directory.CreateDirectory(Application.StartupPath + @"\output");
            string fileName = Application.StartupPath + @"\output\" + "每次测速的计算结果.pdf";
            WriteInformationPDF(dataGridView1, fileName);

            //设置另存为对话框的样式
            SaveFileDialog fileDialog = new SaveFileDialog();
            fileDialog.Title = "另存为";
            fileDialog.Filter = "word文件(*.pdf)|*.pdf";
            fileDialog.RestoreDirectory = true;
            fileDialog.FileName = "";
            //设置默认导出文件路径
            DirectoryInfo dir = new DirectoryInfo(Application.StartupPath);
            // The dialog starts in the parent of the application folder.
            fileDialog.InitialDirectory = dir.Parent.ToString();

            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    Workbook workbook = new Workbook();
                    workbook.LoadFromFile(fileName);
                    workbook.DefaultFontName = "宋体";
                    workbook.DefaultFontSize = 10;

                    Worksheet sheet = workbook.Worksheets[0];
                    sheet.PageSetup.PaperSize = PaperSizeType.PaperA3;
                    sheet.PageSetup.Orientation = PageOrientationType.Landscape;
                    sheet.GridLineColor = ExcelColors.Black;
                    sheet.GridLinesVisible = true;
                    sheet.PageSetup.Order = OrderType.DownThenOver;
                    sheet.PageSetup.Order = OrderType.OverThenDown;

                    CellRange range = sheet.AllocatedRange;
                    CellStyle style = workbook.Styles.Add("newStyle");
                    style.Font.FontName = "宋体";
                    style.Font.Size = 10;
                    // A named style with the same font as the workbook default is applied to every
                    // allocated cell before conversion.
                    range.Style = style;

                    //导出到PDF
                    workbook.SaveToFile(fileDialog.FileName, FileFormat.PDF);
                    MessageBox.Show("导出成功！");
                    // The saved PDF is opened with the system's default handler for that file
                    // type.
                    Process.Start(fileDialog.FileName);
                }
                catch
                {
                    // Any exception while loading, styling or saving ends in this single failure
                    // message.
                    MessageBox.Show("导出失败！");
                }
            }
        }

        //导出数据到Excel
        private void btnExportToExcel_Click(object sender, EventArgs e)
        {
            //创建保存文件的对话框
            SaveFileDialog fileDialog = new SaveFileDialog();
            fileDialog.Title = "另存为";
            fileDialog.Filter = "Excel(*.xls)|*.xls";
            fileDialog.RestoreDirectory = true;
            fileDialog.FileName = "";
            //设置默认导出文件路径
            DirectoryInfo dir = new DirectoryInfo(Application.StartupPath);
            fileDialog.InitialDirectory = dir.Parent.ToString();

            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                // Export requires ColnameList to hold exactly one entry per grid column; otherwise
                // the user is asked to select lines first.
                if (ColnameList.Count == dataGridView1.Columns.Count)
                {
                    // An existing file is never overwritten; the user must choose a new name.
                    if (File.Exists(fileDialog.FileName))
                    {
                        MessageBox.Show("文件已存在！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        WriteInformation(dataGridView1, fileDialog.FileName);
                        MessageBox.Show("导出成功！");
                    }
                }
                else
                {
                    MessageBox.Show("请选择线生成流速统计");
                }
            }
        }

    }
}
