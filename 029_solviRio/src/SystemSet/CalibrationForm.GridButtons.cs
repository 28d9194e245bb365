/*
 * Button handlers for the form's left and right grids: importing a spreadsheet into the right
 * grid, and adding, deleting and clearing rows. The import reads the workbook through
 * ExcelDataProcess and fills dgvDataRight row by row, from either merged records or raw sheet
 * rows. It then shows or hides the match and weighted-value controls depending on whether both
 * grids hold rows. The clear handlers empty a grid and null its dataL or dataR field. btDelete
 * removes the selected rows of each grid together with rows in the other grid whose first cell has
 * the same text.
 */
using iHCollector;
using iHDataProcess;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace solviRio.SystemSet {
    public partial class CalibrationForm : Form {
        /// <summary>
        /// Loads a spreadsheet into the right grid. Any exception, including a file that cannot be
        /// read or has fewer than four columns, is shown in a message.
        /// </summary>
        private void btInputR_Click(object sender, EventArgs e) {
            DataTable dataTable;
            int rowIndex;
            int j;
            try {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.InitialDirectory = FCollector.DataStruct.IFlowSys.OpenFileInitPath;
                openFileDialog.Filter = "Excel Files|*.xls;*.xlsx";
                openFileDialog.RestoreDirectory = true;

                if (openFileDialog.ShowDialog() == DialogResult.OK) {
                    // Keeps the table currently bound to the grid before unbinding it, so that
                    // columns can be added to it (or to a new table if none was bound).
                    dataTable = (DataTable)dgvDataRight.DataSource;
                    dataR = ExcelDataProcess.ReadExcelData(openFileDialog.FileName);
                    if (dataR != null) {
                        // Unbinds the grid because the code below adds rows directly, and a
                        // data-bound DataGridView does not accept Rows.Add.
                        dgvDataRight.DataSource = null;
                        dataR.Columns[0].ColumnName = HeaderColumn0;
                        dataR.Columns[1].ColumnName = HeaderColumn1;
                        dataR.Columns[3].ColumnName = HeaderColumn3;
                        if (dataTable == null) {
                            dataTable = new DataTable();
                        }
                        dataTable.Columns.Add(HeaderColumn0, typeof(string));
                        dataTable.Columns.Add(HeaderColumn1, typeof(string));
                        dataTable.Columns.Add(HeaderColumn2, typeof(string));
                        dataTable.Columns.Add(HeaderColumn3, typeof(string));
                        dataTable.Rows.Clear();
                        dgvDataRight.Rows.Clear();
                        // A cell equal to the string "-" in the first row selects the merged path.
                        // That path reads the file a second time and fills all four columns from
                        // each record's Time, RhoResult, Vh1Result and Vv1Result. An empty sheet
                        // fails here, and the catch below reports it.
                        if (dataR.Rows[0].ItemArray.Contains("-")) {
                            mergedDatasR = ExcelDataProcess.ReadAndProcessExcelData(openFileDialog.FileName);
                            for (int k = 0; k < mergedDatasR.Count; k++) {
                                rowIndex = dgvDataRight.Rows.Add();
                                dgvDataRight.Rows[rowIndex].Cells[0].Value = mergedDatasR[k].Time.ToString();
                                dgvDataRight.Rows[rowIndex].Cells[1].Value = mergedDatasR[k].RhoResult.ToString();
                                dgvDataRight.Rows[rowIndex].Cells[2].Value = mergedDatasR[k].Vh1Result.ToString();
                                dgvDataRight.Rows[rowIndex].Cells[3].Value = mergedDatasR[k].Vv1Result.ToString();
                            }
                        } else {
                            // Starts at index 1, which skips the first row read. Column 2 is left
                            // blank on this path.
                            for (int i = 1; i < dataR.Rows.Count; i++) {
                                rowIndex = dgvDataRight.Rows.Add();
                                dgvDataRight.Rows[rowIndex].Cells[0].Value = dataR.Rows[i][0].ToString();
                                dgvDataRight.Rows[rowIndex].Cells[1].Value = dataR.Rows[i][1].ToString();
                                dgvDataRight.Rows[rowIndex].Cells[3].Value = dataR.Rows[i][3].ToString();
                            }
                        }
                        // Disables header-click sorting on every column of the right grid.
                        for (j = 0; j < dgvDataRight.Columns.Count; j++) {
                            dgvDataRight.Columns[j].SortMode = DataGridViewColumnSortMode.NotSortable;
                        }
                        dgvDataRight.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    }
                    // Runs whenever a file was chosen, even if nothing was read, so the match
                    // controls always reflect the current row counts of both grids.
                    if (dgvDataLeft.Rows.Count > 1 && dgvDataRight.Rows.Count > 1) {
                        btMatch.Visible = true;
                        gbWeightedValue.Visible = true;
                    } else {
                        btMatch.Visible = false;
                        gbWeightedValue.Visible = false;
                    }
                    // Shown after any accepted file dialog, whether or not rows were loaded.
                    btVelCalculate.Visible = true;
                }
            } catch (Exception ex) {
                MessageBox.Show(string.Format(Properties.Resources.QTpH_XLSXReadException, ex.Message), Properties.Resources.QTpH_XLSXErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Appends one empty row for manual entry.
        /// </summary>
        private void btAddR_Click(object sender, EventArgs e) {
            DataGridViewRow dataGridViewRow = new DataGridViewRow();
            dgvDataRight.Rows.Add(dataGridViewRow);
        }

        /// <summary>
        /// Removes each selected left-grid row. The uncommitted new row is skipped because it
        /// cannot be removed. The finally block disposes the enumerator the same way a foreach loop
        /// would.
        /// </summary>
        private void btDeleteL_Click(object sender, EventArgs e) {
            IEnumerator enumerator = dgvDataLeft.SelectedRows.GetEnumerator();
            try {
                while (enumerator.MoveNext()) {
                    DataGridViewRow dataGridViewRow = (DataGridViewRow)enumerator.Current;
                    if (dataGridViewRow.IsNewRow) {
                        continue;
                    }
                    dgvDataLeft.Rows.Remove(dataGridViewRow);
                }
            } finally {
                if (enumerator is IDisposable) {
                    (enumerator as IDisposable).Dispose();
                }
            }
        }

        /// <summary>
        /// Same as the left-grid delete, applied to the right grid's selected rows.
        /// </summary>
        private void btDeleteR_Click(object sender, EventArgs e) {
            IEnumerator enumerator = dgvDataRight.SelectedRows.GetEnumerator();
            try {
                while (enumerator.MoveNext()) {
                    DataGridViewRow dataGridViewRow = (DataGridViewRow)enumerator.Current;
                    if (dataGridViewRow.IsNewRow) {
                        continue;
                    }
                    dgvDataRight.Rows.Remove(dataGridViewRow);
                }
            } finally {
                if (enumerator is IDisposable) {
                    (enumerator as IDisposable).Dispose();
                }
            }
        }

        /// <summary>
        /// Clears the left grid's rows and drops the table held in dataL.
        /// </summary>
        private void btClearL_Click(object sender, EventArgs e) {
            dgvDataLeft.Rows.Clear();
            dataL = null;
        }

        /// <summary>
        /// Clears the right grid's rows and drops the table held in dataR.
        /// </summary>
        private void btClearR_Click(object sender, EventArgs e) {
            dgvDataRight.Rows.Clear();
            dataR = null;
        }

        /// <summary>
        /// Deletes matched pairs across both grids, with rows matched by the text of their first
        /// cell. For example, selecting a left row whose first cell is "12" removes that row and
        /// every right row whose first cell is "12". Any exception, such as a selected row with an
        /// empty first cell, ends the method silently, and the removals already made stay in place.
        /// </summary>
        private void btDelete_Click(object sender, EventArgs e) {
            int i, j;
            try {
                List<DataGridViewRow> list = new List<DataGridViewRow>();
                IEnumerator enumerator = dgvDataLeft.SelectedRows.GetEnumerator();
                try {
                    while (enumerator.MoveNext()) {
                        DataGridViewRow dataGridViewRow = (DataGridViewRow)enumerator.Current;
                        if (dataGridViewRow.IsNewRow) {
                            continue;
                        }
                        // Matching right rows are only collected here, not removed. Removing them
                        // inside this index loop would shift the indices still being scanned.
                        for (i = 0; i < dgvDataRight.Rows.Count; i++) {
                            if (!dgvDataRight.Rows[i].IsNewRow && dgvDataRight.Rows[i].Cells[0].Value != null && dgvDataRight.Rows[i].Cells[0].Value.ToString() == dataGridViewRow.Cells[0].Value.ToString()) {
                                list.Add(dgvDataRight.Rows[i]);
                            }
                        }
                        dgvDataLeft.Rows.Remove(dataGridViewRow);
                    }
                } finally {
                    if (enumerator is IDisposable) {
                        (enumerator as IDisposable).Dispose();
                    }
                }
                // Removes the collected right-grid rows once the pass over the left selection is
                // finished.
                for (j = 0; j < list.Count; j++) {
                    dgvDataRight.Rows.Remove(list[j]);
                }
                // Empties the list so it can collect left-grid matches for the reverse pass.
                list.Clear();
                // Second pass: each selected right row is removed, along with left rows whose
                // first cell has the same text.
                enumerator = dgvDataRight.SelectedRows.GetEnumerator();
                try {
                    while (enumerator.MoveNext()) {
                        DataGridViewRow dataGridViewRow2 = (DataGridViewRow)enumerator.Current;
                        if (dataGridViewRow2.IsNewRow) {
                            continue;
                        }
                        for (i = 0; i < dgvDataLeft.Rows.Count; i++) {
                            if (!dgvDataLeft.Rows[i].IsNewRow && dgvDataLeft.Rows[i].Cells[0].Value != null && dgvDataLeft.Rows[i].Cells[0].Value.ToString() == dataGridViewRow2.Cells[0].Value.ToString()) {
                                list.Add(dgvDataLeft.Rows[i]);
                            }
                        }
                        dgvDataRight.Rows.Remove(dataGridViewRow2);
                    }
                } finally {
                    if (enumerator is IDisposable) {
                        (enumerator as IDisposable).Dispose();
                    }
                }
                // Removes the collected left-grid rows after the right-grid enumeration has
                // finished.
                for (j = 0; j < list.Count; j++) {
                    dgvDataLeft.Rows.Remove(list[j]);
                }
                list.Clear();
            } catch (Exception) {

            }
        }
    }
}
