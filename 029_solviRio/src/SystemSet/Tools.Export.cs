using System.Data;
using System.Windows.Forms;
using iHDataProcess;

namespace solviRio.SystemSet
{
    internal static partial class Tools
    {
        /// <summary>
        /// A grid holding a copy of the given grid's columns and rows (header texts and cell
        /// values), so an export can work on it while the shown grid stays as it is.
        /// </summary>
        public static DataGridView DataTableCopyToDataGridView(DataGridView source)
        {
            DataGridView copy = new DataGridView();
            copy.AllowUserToAddRows = false;
            foreach (DataGridViewColumn column in source.Columns)
            {
                copy.Columns.Add(column.Name, column.HeaderText);
            }
            foreach (DataGridViewRow row in source.Rows)
            {
                if (row.IsNewRow)
                    continue;
                object[] values = new object[source.Columns.Count];
                for (int i = 0; i < values.Length; i++)
                    values[i] = row.Cells[i].Value;
                copy.Rows.Add(values);
            }
            return copy;
        }

        /// <summary>
        /// Writes the grid to an Excel file: index 0 gives .xlsx, 1 gives .xls. Throws when nothing
        /// was written, so the caller shows its failure message.
        /// </summary>
        public static void OutPutData(DataGridView dgv, string fileName, int index)
        {
            DataTable table = ExcelDataProcess.DataGridViewToDatatable(dgv);
            if (!ExcelDataProcess.DataTableToExcel(table, fileName, index))
                throw new System.IO.IOException(fileName);
        }
    }
}
