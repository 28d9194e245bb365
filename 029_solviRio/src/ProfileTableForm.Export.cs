using System;
using System.Data;
using System.Windows.Forms;
using iHCollector.DataStruct;
using iHDataProcess;
using solviRio.Properties;

namespace solviRio
{
    public partial class ProfileTableForm
    {
        /// <summary>
        /// Writes the table to an Excel file: .xls for a name ending in ".xls", else .xlsx.
        /// </summary>
        private void WriteInformation(DataGridView dgv, string path)
        {
            DataTable table = ExcelDataProcess.DataGridViewToDatatable(dgv);
            // Type 1 is passed for a name ending in ".xls", compared case-insensitively: "a.XLS"
            // gives 1 and "a.xlsx" gives 0.
            ExcelDataProcess.DataTableToExcel(table, path, path.EndsWith(".xls", StringComparison.OrdinalIgnoreCase) ? 1 : 0);
        }

        /// <summary>
        /// Exports the profile of every ensemble of the line, one block of rows per ensemble with
        /// the ensemble number in front; the table then shows the current ensemble again.
        /// </summary>
        private void tsmiExportAllData_Click(object sender, EventArgs e)
        {
            // An empty line shows a message and no save dialog.
            if (surveyLine == null || surveyLine.HFlowRecordList == null || surveyLine.HFlowRecordList.Count == 0)
            {
                MessageBox.Show(Resources.strProfileTable, Resources.strExportError, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Title = Resources.strSaveExcel;
            saveFileDialog.Filter = iHSys.Config_ExcelFile;
            saveFileDialog.RestoreDirectory = true;
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
                return;
            DataTable all = new DataTable();
            // Column 0 holds the ensemble number, so grid column i goes to dr[i + 1].
            all.Columns.Add("Ens");
            foreach (DataGridViewColumn column in dataViewer1.Columns)
                all.Columns.Add(column.HeaderText);
            for (int ens = 0; ens < surveyLine.HFlowRecordList.Count; ens++)
            {
                HFlowInfo info = surveyLine.HFlowRecordList[ens];
                // Records without PD0 data are skipped, so their numbers are missing from the
                // sheet.
                if (info == null || info.OriPD0Data == null)
                    continue;
                // Fills the grid with this ensemble and reads it back, so the grid changes while
                // the export runs.
                SetDisplayData(info.OriPD0Data, info);
                foreach (DataGridViewRow row in dataViewer1.Rows)
                {
                    // The placeholder row for new entries holds no data.
                    if (row.IsNewRow)
                        continue;
                    DataRow dr = all.NewRow();
                    dr[0] = (ens + 1).ToString();
                    for (int i = 0; i < dataViewer1.Columns.Count; i++)
                        dr[i + 1] = row.Cells[i].Value;
                    all.Rows.Add(dr);
                }
            }
            // Puts the current record back into the grid before the file is written.
            SurveyLine_OnCurHflowInfoChange(surveyLine);
            string path = saveFileDialog.FileName;
            if (ExcelDataProcess.DataTableToExcel(all, path, path.EndsWith(".xls", StringComparison.OrdinalIgnoreCase) ? 1 : 0))
                MessageBox.Show(Resources.strExportSuccess);
            else
                MessageBox.Show(Resources.strExportError);
        }
    }
}
