/*
 * Converts on-screen data into a DataTable. From a DataGridView it makes one row per grid row over
 * its visible columns, named by header text and holding cell text. From an InfoViewer it makes one
 * row per list group, where each item's first subitem names a column and its second gives the
 * value.
 */
using System;
using System.Data;

using System.Windows.Forms;

using FCollector.Controls;

namespace iPAssistTools.Functions
{
    /// <summary>
    /// 拡張ファンクションをまとめたクラス
    /// </summary>
    public class GetViewData
    {
        /// <summary>
        /// [メソッド: ViewData]
        /// データグリッドビューに出力されているデータをDataTable型に変換して結果として返します
        /// </summary>
        /// <param name="dataGridView">データグリッドビュー</param>
        /// <returns>DataTable型のデータテーブル</returns>
        public DataTable ViewData(DataGridView dataGridView)
        {
            // Columns are added while reading the first grid row, so a grid without rows gives a
            // table with no columns.
            DataTable dataTable = new DataTable();

            //Row-Loop
            for (int k = 0; k < dataGridView.Rows.Count; k++)
            {
                DataRow dataRow = dataTable.NewRow();
                int colIndex = 0;

                //Col-Loop
                //※ 表示ON: 行単位でデータグリッドビューの値を格納していく
                for (int h = 0; h < dataGridView.Columns.Count; h++)
                {
                    // colIndex counts only visible columns, so with A visible, B hidden and C
                    // visible, C's value goes to table column 1.
                    if (dataGridView.Columns[h].Visible == true)
                    {
                        //※ k = 0ならHeaderColを作成
                        if (k == 0)
                        {
                            dataTable.Columns.Add(dataGridView.Columns[h].HeaderText);
                        }
                        dataRow[colIndex] = Convert.ToString(dataGridView.Rows[k].Cells[h].Value);
                        colIndex++;
                    }
                }
                //Add
                dataTable.Rows.Add(dataRow);
            }
            //Return ViewDataTable
            return dataTable;
        }

        /// <summary>
        /// [メソッド: ViewData]
        /// InfoViewerからDataTableへの変換・取得を行います
        /// グループ単位でのデータ抽出を行います
        /// </summary>
        /// <param name="infoViewer">InfoViewer</param>
        /// <returns>DataTable型のデータテーブル</returns>
        public DataTable ViewData(InfoViewer infoViewer)
        {
            //DataTableの宣言もしくはインスタンス化
            DataTable dataTable = new DataTable();

            //列名
            string colName = "";

            foreach (ListViewGroup group in infoViewer.Groups)
            {
                DataRow dataRow = dataTable.NewRow();

                for (int i = 0; i < group.Items.Count; i++)
                {
                    colName = group.Items[i].SubItems[0].Text;

                    // Columns are the union of names across all groups, and a group lacking a name
                    // leaves that cell DBNull.
                    if (!dataTable.Columns.Contains(colName))
                    {
                        // The column is typed int, so the value text must convert to an integer
                        // when it is assigned.
                        dataTable.Columns.Add(colName, typeof(int));
                    }
                    dataRow[colName] = group.Items[i].SubItems[1].Text;
                }

                dataTable.Rows.Add(dataRow);
            }

            //Return DataTable
            return dataTable;
        }
    }
}
