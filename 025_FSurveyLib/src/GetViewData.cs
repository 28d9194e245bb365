/*
 * Copies what a grid or an info viewer displays into a DataTable of strings. From a grid it makes
 * one row per grid row and names the columns by header text. From a viewer it makes one row per
 * group, with each item's first subitem as column name.
 */
using System.Data;
using System.Windows.Forms;
using FCollector.Controls;
namespace FSurveyLib
{
    public  class GetViewData
    {
        public DataTable ViewData(DataGridView dataGridView)
        {
            DataTable tmpdt = new DataTable();
            for (int i = 0; i < dataGridView.Rows.Count; i++)
            {
                DataRow dataRow = tmpdt.NewRow();
                for (int j = 0; j < dataGridView.Columns.Count; j++)
                {
                    // The columns are created only while the first row is filled, so a grid with
                    // no rows yields a table with no columns.
                    if (i == 0)
                    {
                        tmpdt.Columns.Add(dataGridView.Columns[j].HeaderText);
                    }
                    // A null cell value becomes an empty string here.
                    dataRow[j] = System.Convert.ToString(dataGridView.Rows[i].Cells[j].Value);
                }
                tmpdt.Rows.Add(dataRow);
            }
            return tmpdt;
        }
        public DataTable ViewData(InfoViewer infoViewer)
        {
            DataTable tmpdt = new DataTable();
            for (int i = 0; i < infoViewer.Groups.Count; i++)
            {
                ListViewGroup group = infoViewer.Groups[i];
                DataRow row = tmpdt.NewRow();
                for (int j = 0; j < group.Items.Count; j++)
                {
                    // The column is named by the item's first subitem, and that column's cell in
                    // the group's row holds the second subitem.
                    tmpdt.Columns.Add(group.Items[j].SubItems[0].Text, typeof(string));
                    string str = group.Items[j].SubItems[0].Text;
                    row[str] = group.Items[j].SubItems[1].Text;
                }
                tmpdt.Rows.Add(row);
            }
            return tmpdt;
        }
    }
}
