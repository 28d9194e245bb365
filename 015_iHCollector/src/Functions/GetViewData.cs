/*
 * Copies what two view controls show into new DataTables whose columns are all strings: grid rows
 * map one to one, while each InfoViewer group becomes a single row built from name/value item
 * pairs.
 */
using iHCollector.Properties;
using System;
using System.Data;
using System.Windows.Forms;
using FCollector.Controls;

namespace iHCollector.Functions
{
    public class GetViewData
    {
        /// <summary>
        /// 从DataGridView中获取数据填充到数据集里。
        /// </summary>
        /// <param name="dataGridView"></param>
        /// <returns></returns>
        public DataTable ViewData(DataGridView dataGridView)
        {
            DataTable dt = new DataTable();
            for (int i = 0; i < dataGridView.Rows.Count; i++)
            {
                DataRow dr = dt.NewRow();
                for (int j = 0; j < dataGridView.Columns.Count; j++)
                {
                    // Columns are created only while reading the first row, so a grid with no rows
                    // yields a table with no columns, and header texts must be distinct because
                    // Columns.Add refuses a repeated name.
                    if (i == 0)
                    {
                        dt.Columns.Add(dataGridView.Columns[j].HeaderText);
                    }
                    // Convert.ToString turns null cell values into empty strings, so grid cells
                    // never end up as DBNull.
                    dr[j] = Convert.ToString(dataGridView.Rows[i].Cells[j].Value);
                }
                dt.Rows.Add(dr);
            }
            return dt;
        }

        /// <summary>
        /// 从ListView中获取数据填充到数据集里,每个分组一行,每项的第一列为列名,第二列为值
        /// </summary>
        /// <param name="infoViewer"></param>
        /// <returns></returns>
        public DataTable ViewData(InfoViewer infoViewer)
        {
            DataTable dt = new DataTable();
            for (int j = 0; j < infoViewer.Groups.Count; j++)
            {
                ListViewGroup group = infoViewer.Groups[j];
                DataRow dr = dt.NewRow();
                for (int i = 0; i < group.Items.Count; i++)
                {
                    // Every group adds its own columns to the one shared table, so earlier groups'
                    // rows hold DBNull in later columns, and item names must differ across all
                    // groups, since a repeated name makes Columns.Add throw.
                    dt.Columns.Add(group.Items[i].SubItems[0].Text, typeof(string));
                    string columnName = group.Items[i].SubItems[0].Text;
                    dr[columnName] = group.Items[i].SubItems[1].Text;
                }
                dt.Rows.Add(dr);
            }

            return dt;
        }
    }
}
