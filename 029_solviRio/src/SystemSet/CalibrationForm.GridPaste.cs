/*
 * Computes a speed value for each row of the left and right calibration tables and shows it in
 * their grids, and lets the user paste clipboard text into one chosen grid column. The calculate
 * button calls RefreshDataGridView for whichever of dataL and dataR is loaded. That method either
 * copies merged records, when the first table row contains the text "数据帧", or derives speed from
 * the table's T12n and T21n columns. Clicks on grid cells set _lastClickedColumnIndex, a field
 * both grids share, and Ctrl+V in either grid pastes into that column, starting at the current
 * cell's row after EnsureEnoughRows has grown the grid.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using iHDataProcess;

namespace solviRio.SystemSet
{
    public partial class CalibrationForm : Form
    {
        /// <summary>
        /// Rebuilds dgv from dt: grid cells 0, 1 and 3 come from table columns 0, 1 and 3, and cell
        /// 2 holds the computed speed. Any exception is swallowed, so a failure part way through
        /// leaves the grid partly filled with no message.
        /// </summary>
        public void RefreshDataGridView(DataTable dt, DataGridView dgv, bool isRight = false)
        {
            #region

            try
            {
                // The speed column is added only once, so later calculations on the same table
                // reuse it.
                if (!dt.Columns.Contains("速度"))
                {
                    dt.Columns.Add("速度");
                }
                int iTimeStart, iTimeEnd;
                // Both bounds are inclusive column suffixes: with start 3 and end 5, columns T123,
                // T124 and T125 are read, along with T213, T214 and T215.
                iTimeStart = (int)numStartCell.Value;
                iTimeEnd = (int)numEndCell.Value;
                double halfspreadVelAvg, fullspreadVelAvg;
                int actualCount;
                int itotalCount;
                String strColumn;
                double tempdata;
                int iGridIndex = 0;
                double VelOffset = 0.0;
                int timeGridIndex;
                string strOffset;
                double VelOffsetAvg;
                int rowIndex = 0;
                bool isMergedData = false;

                // The grid is cleared before either branch, so repeated clicks do not append
                // duplicate rows.
                dgv.Rows.Clear();
                if (isRight)
                {
                    // ItemArray.Contains is true when any cell of the first row equals the marker
                    // text. The check reads the side's field rather than dt, and Rows[0] throws on
                    // an empty table, which the outer catch absorbs.
                    if (dataR.Rows[0].ItemArray.Contains("数据帧"))
                    {
                        isMergedData = true;
                    }
                }
                else
                {
                    if (dataL.Rows[0].ItemArray.Contains("数据帧"))
                    {
                        isMergedData = true;
                    }
                }

                if (isMergedData)
                {
                    if (isRight)
                    {
                        // The merged branch ignores dt and dgv and fills the side's own grid field
                        // from Time, dTemp, dVel and fgap.
                        for (int iDataIndex = 0; iDataIndex < mergedDatasR.Count; iDataIndex++)
                        {
                            rowIndex = dgvDataRight.Rows.Add();
                            dgvDataRight.Rows[rowIndex].Cells[0].Value = mergedDatasR[iDataIndex].Time.ToString();
                            dgvDataRight.Rows[rowIndex].Cells[1].Value = mergedDatasR[iDataIndex].dTemp.ToString();
                            dgvDataRight.Rows[rowIndex].Cells[2].Value = mergedDatasR[iDataIndex].dVel.ToString();
                            dgvDataRight.Rows[rowIndex].Cells[3].Value = mergedDatasR[iDataIndex].fgap.ToString();
                        }
                    }
                    else
                    {
                        for (int iDataIndex = 0; iDataIndex < mergedDatasL.Count; iDataIndex++)
                        {
                            rowIndex = dgvDataLeft.Rows.Add();
                            dgvDataLeft.Rows[rowIndex].Cells[0].Value = mergedDatasL[iDataIndex].Time.ToString();
                            dgvDataLeft.Rows[rowIndex].Cells[1].Value = mergedDatasL[iDataIndex].dTemp.ToString();
                            dgvDataLeft.Rows[rowIndex].Cells[2].Value = mergedDatasL[iDataIndex].dVel.ToString();
                            dgvDataLeft.Rows[rowIndex].Cells[3].Value = mergedDatasL[iDataIndex].fgap.ToString();
                        }
                    }
                }
                else
                {
                    for (int iRow = 0; iRow < dt.Rows.Count; iRow++)
                    {
                        // The first data row supplies the column names. Empty cells keep their
                        // current name. This renaming must run before the T12/T21 lookups below,
                        // because those columns are found by name.
                        if (iRow == 0)
                        {
                            // 首行作为列名
                            for (int iCol = 0; iCol < dt.Columns.Count; iCol++)
                            {
                                if (string.IsNullOrEmpty(dt.Rows[iRow][iCol].ToString()))
                                {
                                    continue;
                                }
                                // Renaming a column to a name the table already uses throws, and
                                // the outer catch then stops the whole refresh.
                                dt.Columns[iCol].ColumnName = dt.Rows[iRow][iCol].ToString();
                            }
                        }
                        // The header row itself produces no grid row, so grid rows are one fewer
                        // than table rows.
                        if (iRow <= 0)
                        {
                            continue;
                        }

                        halfspreadVelAvg = 0.0;
                        fullspreadVelAvg = 0.0;
                        actualCount = 0;
                        itotalCount = 0;

                        for (timeGridIndex = iTimeStart; timeGridIndex <= iTimeEnd; timeGridIndex++)
                        {
                            // For example, index 7 gives "T127". Missing columns and non-numeric
                            // cells are skipped and not counted, so the average covers only the
                            // parsed cells.
                            strColumn = "T12" + timeGridIndex.ToString();
                            if (!dt.Columns.Contains(strColumn))
                            {
                                continue;
                            }
                            if (!double.TryParse(dt.Rows[iRow][strColumn]?.ToString(), out tempdata))
                            {
                                continue;
                            }
                            halfspreadVelAvg += tempdata;
                            actualCount++;
                        }

                        for (iGridIndex = iTimeStart; iGridIndex <= iTimeEnd; iGridIndex++)
                        {
                            strOffset = "T21" + iGridIndex.ToString();
                            if (!dt.Columns.Contains(strOffset))
                            {
                                continue;
                            }
                            if (!double.TryParse(dt.Rows[iRow][strOffset]?.ToString(), out VelOffset))
                            {
                                continue;
                            }
                            fullspreadVelAvg += VelOffset;
                            itotalCount++;
                        }

                        // Both groups need at least one parsed cell; otherwise the speed cell is
                        // cleared, so the row shows no speed.
                        if (actualCount > 0 && itotalCount > 0)
                        {
                            // Each group is averaged, divided by 1000 and combined as a
                            // hypotenuse. For example, averages 3000 and 4000 become 3 and 4, and
                            // sqrt(9 + 16) = 5, which is stored as "5.00".
                            halfspreadVelAvg = halfspreadVelAvg / actualCount / 1000;
                            fullspreadVelAvg = fullspreadVelAvg / itotalCount / 1000;
                            VelOffsetAvg = Math.Round(Math.Sqrt(Math.Pow(halfspreadVelAvg, 2) + Math.Pow(fullspreadVelAvg, 2)), 2);
                            dt.Rows[iRow]["速度"] = VelOffsetAvg.ToString("0.00");
                        }
                        else
                        {
                            dt.Rows[iRow]["速度"] = DBNull.Value;
                        }

                        rowIndex = dgv.Rows.Add();
                        dgv.Rows[rowIndex].Cells[0].Value = dt.Rows[iRow][0].ToString();
                        dgv.Rows[rowIndex].Cells[1].Value = dt.Rows[iRow][1].ToString();
                        // A cleared speed holds DBNull, whose ToString gives an empty string, so
                        // the cell appears blank.
                        dgv.Rows[rowIndex].Cells[2].Value = dt.Rows[iRow]["速度"]?.ToString();
                        dgv.Rows[rowIndex].Cells[3].Value = dt.Rows[iRow][3].ToString();
                    }
                }

                dgv.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }
            catch (Exception)
            {
            }
            #endregion
        }


        /// <summary>
        /// The left table is processed before the right, and a side whose table is null is skipped.
        /// </summary>
        private void btVelCalculate_Click(object sender, EventArgs e)
        {
            if (dataL != null)
            {
                RefreshDataGridView(dataL, dgvDataLeft);
            }

            if (dataR != null)
            {
                RefreshDataGridView(dataR, dgvDataRight, isRight: true);
            }
        }

        /// <summary>
        /// Header clicks report index -1 and are ignored, so only a data cell can choose the paste
        /// column. This handler and the next write the same field, so the last click in either grid
        /// decides the column.
        /// </summary>
        private void dataGridView1_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            {
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                    _lastClickedColumnIndex = e.ColumnIndex;
            }
        }

        private void dataGridView2_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                _lastClickedColumnIndex = e.ColumnIndex;
        }

        /// <summary>
        /// Only the first tab-separated field of each clipboard line is written, going down one
        /// column from the current cell's row, or from row 0 when there is no current cell.
        /// </summary>
        private void PasteToClickedColumn(bool isleft = true)
        {
            if (_lastClickedColumnIndex == -1)
            {
                MessageBox.Show(Properties.Resources.PasteSelectColumnFirst);
                return;
            }
            DataGridView currentDgv;
            if (isleft)
            {
                currentDgv = dgvDataLeft;
            }
            else
            {
                currentDgv = dgvDataRight;
            }
            try
            {
                if (Clipboard.ContainsText())
                {
                    // The text is split only on CRLF, and empty lines are dropped, so blank lines
                    // do not use up grid rows.
                    string[] lines = Clipboard.GetText().Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    int startRowindex;
                    int iLineIndex;
                    string[] cells;

                    startRowindex = 0;
                    if (currentDgv.CurrentCell != null)
                    {
                        startRowindex = currentDgv.CurrentCell.RowIndex;
                    }
                    // The grid is grown before the loop, so the bounds check inside skips a line
                    // only if the rows are still too few.
                    EnsureEnoughRows(startRowindex + lines.Length, isleft);
                    for (iLineIndex = 0; iLineIndex < lines.Length; iLineIndex++)
                    {
                        int currentRowIndex = startRowindex + iLineIndex;
                        if (currentRowIndex >= currentDgv.Rows.Count)
                            continue;
                        cells = lines[iLineIndex].Split('\t');
                        if (cells.Length == 0)
                            continue;
                        currentDgv[_lastClickedColumnIndex, currentRowIndex].Value = cells[0];
                    }
                    MessageBox.Show(Properties.Resources.PasteSucceeded);
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Properties.Resources.PasteFailed);
            }
        }

        /// <summary>
        /// Appends blank rows until the grid has requiredRows rows and never removes any. For
        /// example, a 10-row grid with requiredRows 13 gets 3 new rows.
        /// </summary>
        private void EnsureEnoughRows(int requiredRows, bool isleft)
        {
            DataGridView currentDgv;
            if (isleft)
            {
                currentDgv = dgvDataLeft;
            }
            else
            {
                currentDgv = dgvDataRight;
            }
            if (currentDgv.Rows.Count < requiredRows)
            {
                int needed = requiredRows - currentDgv.Rows.Count;
                for (int i = 0; i < needed; i++)
                {
                    currentDgv.Rows.Add();
                }
            }
        }

        private void dgvDataLeft_KeyDown(object sender, KeyEventArgs e)
        {
            // 处理 Ctrl+V
            if (e.Control && e.KeyCode == Keys.V)
            {
                PasteToClickedColumn();
                // Marking the key as handled keeps the grid's own Ctrl+V handling from also
                // running.
                e.Handled = true;
            }
        }

        private void dgvDataRight_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control == true)
            {
                if (e.KeyCode == Keys.V)
                {
                    // This is the same paste as the left grid, but aimed at the right grid.
                    PasteToClickedColumn(false);
                    e.Handled = true;
                }
            }
        }
    }
}
