/*
 * Fills the time-series grid from a DataOutPut result and exports the table to an XML file the
 * user picks. UpdateTableInfo first has ColumnRefresh size the grid from the result count. It then
 * copies each record's fields into fixed column positions. Which velocity column groups get filled
 * depends on bratezaManager.extractSet.CacuType. The export handler opens a save dialog in a
 * remembered history folder and passes the chosen path to WriteInformation.
 */
using FCollector.Controls;
using iPCollector.DataStruct;
using iPCollector.Functions;
using iPDataProcess.Properties;
using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;


namespace iPDataProcess.Controls
{
    /// <summary>
    /// 时程表窗口
    /// </summary>
    public partial class TimeSeriesTable : BaseWindow
    {
        /// <summary>
        /// Row i is filled from resultData[i], so the grid must not have more rows than resultData
        /// has records when this loop runs.
        /// </summary>
        private void UpdateTableInfo(DataOutPut data)
        {
            // ColumnRefresh runs with the record count even when that count is zero. For an empty
            // list the fill loop below is skipped entirely.
            ColumnRefresh(data.resultData.Count);
            if (data.resultData.Count > 0)
            {
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1.Rows[i].Cells[0].Value = data.resultData[i].DataGroupId.ToString();
                    dataGridView1.Rows[i].Cells[1].Value = data.resultData[i].ObserveTime.ToString();
                    dataGridView1.Rows[i].Cells[2].Value = data.resultData[i].VelY0.ToString();
                    dataGridView1.Rows[i].Cells[3].Value = data.resultData[i].VelX0.ToString();
                    dataGridView1.Rows[i].Cells[4].Value = data.resultData[i].Vel0.ToString();
                    dataGridView1.Rows[i].Cells[5].Value = data.resultData[i].Dir0.ToString();
                    // CacuType picks which column groups are written. Any nonzero value fills
                    // columns 6–9 and 18–25, and the value 2 also fills columns 10–13. A value of
                    // 0 fills only columns 14–17. For example, with CacuType 1 no value is written
                    // to columns 10–17, so they keep whatever the grid already held.
                    if (bratezaManager.extractSet.CacuType != 0)
                    {
                        dataGridView1.Rows[i].Cells[6].Value = data.resultData[i].VelY0_2.ToString();
                        dataGridView1.Rows[i].Cells[7].Value = data.resultData[i].VelX0_2.ToString();
                        dataGridView1.Rows[i].Cells[8].Value = data.resultData[i].Vel0_2.ToString();
                        dataGridView1.Rows[i].Cells[9].Value = data.resultData[i].Dir0_2.ToString();
                        if (bratezaManager.extractSet.CacuType == 2)
                        {
                            dataGridView1.Rows[i].Cells[10].Value = data.resultData[i].VelY0_4.ToString();
                            dataGridView1.Rows[i].Cells[11].Value = data.resultData[i].VelX0_4.ToString();
                            dataGridView1.Rows[i].Cells[12].Value = data.resultData[i].Vel0_4.ToString();
                            dataGridView1.Rows[i].Cells[13].Value = data.resultData[i].Dir0_4.ToString();
                        }
                        dataGridView1.Rows[i].Cells[18].Value = data.resultData[i].VelY0_6.ToString();
                        dataGridView1.Rows[i].Cells[19].Value = data.resultData[i].VelX0_6.ToString();
                        dataGridView1.Rows[i].Cells[20].Value = data.resultData[i].Vel0_6.ToString();
                        dataGridView1.Rows[i].Cells[21].Value = data.resultData[i].Dir0_6.ToString();
                        dataGridView1.Rows[i].Cells[22].Value = data.resultData[i].VelY0_8.ToString();
                        dataGridView1.Rows[i].Cells[23].Value = data.resultData[i].VelX0_8.ToString();
                        dataGridView1.Rows[i].Cells[24].Value = data.resultData[i].Vel0_8.ToString();
                        dataGridView1.Rows[i].Cells[25].Value = data.resultData[i].Dir0_8.ToString();
                    }
                    else
                    {
                        dataGridView1.Rows[i].Cells[14].Value = data.resultData[i].VelY0_5.ToString();
                        dataGridView1.Rows[i].Cells[15].Value = data.resultData[i].VelX0_5.ToString();
                        dataGridView1.Rows[i].Cells[16].Value = data.resultData[i].Vel0_5.ToString();
                        dataGridView1.Rows[i].Cells[17].Value = data.resultData[i].Dir0_5.ToString();
                    }

                    // Columns 26–38 are written for every CacuType: overall velocity,
                    // ping-averaged velocity, water depth, latitude and longitude, and ship speed
                    // and direction.
                    dataGridView1.Rows[i].Cells[26].Value = data.resultData[i].VelY.ToString();
                    dataGridView1.Rows[i].Cells[27].Value = data.resultData[i].VelX.ToString();
                    dataGridView1.Rows[i].Cells[28].Value = data.resultData[i].Vel.ToString();
                    dataGridView1.Rows[i].Cells[29].Value = data.resultData[i].Dir.ToString();
                    dataGridView1.Rows[i].Cells[30].Value = data.resultData[i].PingAvgVelY.ToString();
                    dataGridView1.Rows[i].Cells[31].Value = data.resultData[i].PingAvgVelX.ToString();
                    dataGridView1.Rows[i].Cells[32].Value = data.resultData[i].PingAvgVel.ToString();
                    dataGridView1.Rows[i].Cells[33].Value = data.resultData[i].PingAvgDir.ToString();
                    dataGridView1.Rows[i].Cells[34].Value = data.resultData[i].WaterDepth.ToString();
                    dataGridView1.Rows[i].Cells[35].Value = data.resultData[i].Latitude.ToString(); // 纬度
                    dataGridView1.Rows[i].Cells[36].Value = data.resultData[i].Longitude.ToString(); //经度   
                    dataGridView1.Rows[i].Cells[37].Value = data.resultData[i].ShipVel.ToString(); //船速
                    dataGridView1.Rows[i].Cells[38].Value = data.resultData[i].ShipDir.ToString();
                }
            }
        }

        private void tsmiExport_Click(object sender, EventArgs e)
        {
            // Each click creates a new HistoryDirectory and stores it in the historyDirectory
            // field. Its path becomes the dialog's starting folder.
            historyDirectory = new HistoryDirectory();
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.InitialDirectory = historyDirectory.GetHistoryFilePath();
            // Only .xml files are offered in the save dialog.
            saveFileDialog.Filter = "XML文件|*.xml";
            if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // WriteInformation runs only when the user confirms with OK and the file name is
                // not empty. Cancelling the dialog writes nothing.
                if (!string.IsNullOrEmpty(saveFileDialog.FileName))
                {
                    WriteInformation(saveFileDialog.FileName);
                }
            }
        }
    }
}
