/*
 * Keeps a flow-rate grid's column visibility in step with a set of menu check items, and exports
 * the visible part of the grid to an .xls workbook. DataDisplay pairs each check item with a fixed
 * column index and passes both to JudgeShowOrHide. The export handler asks the user for a path.
 * WriteInformation then writes a header row from headerData and copies every grid row, skipping
 * hidden columns, so the sheet mirrors what is currently shown. The visibility that DataDisplay
 * sets therefore decides which columns appear in the file.
 */
using FCollector.Controls;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace FSurvey
{
    public partial class RateOfFlowTable : BaseGridViewer
    {
        /// <summary>
        /// Each call pairs a menu item with a column by position, so indices 0 through 54 must
        /// match the grid's column order. Inserting a column means renumbering every call after it.
        /// </summary>
        public void DataDisplay()
        {
            JudgeShowOrHide(tsmiTimeOfGroup.Checked, 0);
            JudgeShowOrHide(tsmiStartTime.Checked, 1);
            JudgeShowOrHide(tsmiTransducerDepth.Checked, 2);
            JudgeShowOrHide(tsmiDataFileName.Checked, 3);
            JudgeShowOrHide(tsmiStartingBank.Checked, 4);
            JudgeShowOrHide(tsmiLeftDis.Checked, 5);
            JudgeShowOrHide(tsmiRightDis.Checked, 6);
            JudgeShowOrHide(tsmiFlowReference.Checked, 7);
            JudgeShowOrHide(tsmiDepthReference.Checked, 8);
            JudgeShowOrHide(tsmiVelocityReference.Checked, 9);
            JudgeShowOrHide(tsmiDeviceSerialNum.Checked, 10);
            JudgeShowOrHide(tsmiModel.Checked, 11);
            JudgeShowOrHide(tsmiDspVersion.Checked, 12);
            JudgeShowOrHide(tsmiEnsembleCount.Checked, 13);
            JudgeShowOrHide(tsmiDuration.Checked, 14);
            JudgeShowOrHide(tsmiCurTime.Checked, 15);
            JudgeShowOrHide(tsmiTotalQ.Checked, 16);
            JudgeShowOrHide(tsmiTotalArea.Checked, 17);
            JudgeShowOrHide(tsmiTopQ.Checked, 18);
            JudgeShowOrHide(tsmiQReal.Checked, 19);
            JudgeShowOrHide(tsmiBtmQ.Checked, 20);
            JudgeShowOrHide(tsmiLeftQ.Checked, 21);
            JudgeShowOrHide(tsmiRightQ.Checked, 22);
            JudgeShowOrHide(tsmiWidth.Checked, 23);
            JudgeShowOrHide(tsmiLineDis.Checked, 24);
            JudgeShowOrHide(tsmiPathLength.Checked, 25);
            JudgeShowOrHide(tsmiTrackDir.Checked, 26);
            JudgeShowOrHide(tsmiActualTrafficRate.Checked, 27);
            JudgeShowOrHide(tsmiMaxWaterDepth.Checked, 28);
            JudgeShowOrHide(tsmiMaxVelocity.Checked, 29);
            JudgeShowOrHide(tsmiAverageWaterDepth.Checked, 30);
            JudgeShowOrHide(tsmiMeanWaterVel.Checked, 31);
            JudgeShowOrHide(tsmiMeanWaterDir.Checked, 32);
            JudgeShowOrHide(tsmiMeanBoatVel.Checked, 33);
            JudgeShowOrHide(tsmiMeanBoatDir.Checked, 34);
            JudgeShowOrHide(tsmiCurWaterDepth.Checked, 35);
            JudgeShowOrHide(tsmiCurrentWaterVel.Checked, 36);
            JudgeShowOrHide(tsmiCurrentWaterDir.Checked, 37);
            JudgeShowOrHide(tsmiCurrentBoatVel.Checked, 38);
            JudgeShowOrHide(tsmiCurrentBoatDir.Checked, 39);
            JudgeShowOrHide(tsmiHeading.Checked, 40);
            JudgeShowOrHide(tsmiPitch.Checked, 41);
            JudgeShowOrHide(tsmiRoll.Checked, 42);
            JudgeShowOrHide(tsmiTemperature.Checked, 43);
            JudgeShowOrHide(tsmiPressureSensorDepth.Checked, 44);
            JudgeShowOrHide(tsmiBlank.Checked, 45);
            JudgeShowOrHide(tsmiWaterLayerThicknessK.Checked, 46);
            JudgeShowOrHide(tsmiWaterLayerCountK.Checked, 47);
            JudgeShowOrHide(tsmiCellSize.Checked, 48);
            JudgeShowOrHide(tsmiBinsNum.Checked, 49);
            JudgeShowOrHide(tsmiFuzzySpeed.Checked, 50);
            JudgeShowOrHide(tsmiPingSurface.Checked, 51);
            JudgeShowOrHide(tsmiImpulseNumToWater.Checked, 52);
            JudgeShowOrHide(tsmiImpulseNumToEarth.Checked, 53);
            JudgeShowOrHide(tsmiPingNumOfFifthBeam.Checked, 54);
        }

        /// <summary>
        /// Showing a column also makes the whole grid visible. Hiding a column leaves the grid's
        /// own visibility unchanged, so the grid stays shown even when every column is hidden.
        /// </summary>
        private void JudgeShowOrHide(bool isChecked, int columnIndex)
        {
            if (isChecked)
            {
                dataViewer1.Columns[columnIndex].Visible = true;
                dataViewer1.Visible = true;
            }
            else
            {
                dataViewer1.Columns[columnIndex].Visible = false;
            }
        }

        private void tsmiExportToExcel_Click(object sender, EventArgs e)
        {
            var save = new SaveFileDialog();
            // The suggested file name is a 14-digit timestamp of the current local time, to the
            // second. The .xls extension comes from the filter.
            save.FileName = DateTime.Now.ToString("yyyyMMddHHmmss");
            save.Filter = "xls(*.xls)|*.xls";
            save.RestoreDirectory = true;
            // Cancelling the dialog ends the export before the grid is checked, so no message is
            // shown.
            if (save.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // An empty grid writes no file and only tells the user that there was nothing to
            // export.
            if (dataViewer1.Rows.Count > 0)
            {
                WriteInformation(dataViewer1, save.FileName);
                MessageBox.Show("Export succeeded.");
            }
            else
            {
                MessageBox.Show("No data to export.");
            }
        }

        private void WriteInformation(DataGridView dgv, string path)
        {
            if (dgv.Rows.Count == 0)
            {
                return;
            }

            var workbook = new HSSFWorkbook();
            // The header goes in sheet row 0, and grid row j goes in sheet row j+1.
            var sheet = workbook.CreateSheet("Sheet1") as HSSFSheet;
            var titleRow = sheet.CreateRow(0) as HSSFRow;
            // visibleState holds one flag per header entry, so the data loop skips the same
            // columns the header skipped. n counts only the cells written, which packs visible
            // columns to the left. For example, with columns 0 and 2 visible and column 1 hidden,
            // the flags are [true,false,true] and grid column 2 lands in sheet column 1.
            List<bool> visibleState = new List<bool>();
            var n = 0;
            for (int i = 0; i < headerData.Length; i++)
            {
                if (dataViewer1.Columns[i].Visible)
                {
                    var cell = titleRow.CreateCell(n, CellType.String) as HSSFCell;
                    var value = headerData[i];

                    cell.SetCellValue(value);
                    visibleState.Add(true);
                    n++;
                }
                else
                {
                    visibleState.Add(false);
                }
            }

            for (int j = 0; j < dgv.Rows.Count; j++)
            {
                var row = sheet.CreateRow(j + 1) as HSSFRow;
                var dataRow = dgv.Rows[j];
                // n restarts for each row so that every row's cells line up under the packed
                // header columns.
                n = 0;
                for (int i = 0; i < dataRow.Cells.Count; i++)
                {
                    if (visibleState[i])
                    {
                        var cell = row.CreateCell(n) as HSSFCell;
                        // Every value is stored as text through ToString, and a null cell becomes
                        // an empty string. Numeric columns therefore reach the sheet as strings.
                        cell.SetCellType(CellType.String);
                        string cellValue = "";
                        if (dataRow.Cells[i].Value != null)
                            cellValue = dataRow.Cells[i].Value.ToString();
                        cell.SetCellValue(cellValue);
                        n++;
                    }
                }
            }

            // Widths are fitted only after all cells are written, because auto-sizing measures the
            // contents already in each column.
            for (int i = 0; i < dataViewer1.Columns.Count; i++)
            {
                sheet.AutoSizeColumn(i);
            }

            // FileMode.Create replaces any existing file at the path. The using block closes the
            // stream once the workbook has been written.
            using (var fs = new System.IO.FileStream(path, System.IO.FileMode.Create))
            {
                workbook.Write(fs, false);
            }
        }

        /// <summary>
        /// Releases the components container only on explicit disposal, then lets the base class
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
