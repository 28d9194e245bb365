/*
 * Handles the work-mode and section controls of the parameter form, and keeps shared IFlowSys
 * state in step with them. Choosing a work mode loads values for a section key through GetValue,
 * sets IFlowSys.WorkMode, sends a ping-number command for two of the modes, enables controls, sets
 * distance limits and then calls ParametersInitial. The free and fixed section radio buttons are
 * kept opposite, and their state is mirrored into IFlowSys.IsFixedSection. The import button is
 * enabled only in fixed mode; it reads a comma-separated text file or the first sheet of a
 * workbook into a DataTable, which becomes IFlowSys.dataTableSection.
 */
using FCollector.DataStruct;
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace ParamManager
{
    public partial class ParameterSet : Form
    {
        /// <summary>
        /// Each index from 0 to 5 picks a section key for GetValue, a WorkMode value and the
        /// enabled state of cboPingNumOfFifthBeam and cbSurface. Any other index, such as -1 when
        /// nothing is selected, changes none of these but still reaches ParametersInitial.
        /// </summary>
        private void cbWorkMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            string section;
            if (this.cbWorkMode.SelectedIndex == 0)
            {
                section = "";
                this.GetValue(section);
                IFlowSys.WorkMode = iFlowWorkMode.iFlowWorkModeSurface;
                this.cboPingNumOfFifthBeam.Enabled = false;
                this.cbSurface.Enabled = false;
            }
            else if (this.cbWorkMode.SelectedIndex == 1)
            {
                // Indexes 0 and 1 leave numDistance's limit and value as they were, and they
                // disable both beam-related controls.
                section = "0.27";
                this.GetValue(section);
                IFlowSys.WorkMode = iFlowWorkMode.iflowWorkModeStreamFollow;
                this.cboPingNumOfFifthBeam.Enabled = false;
                this.cbSurface.Enabled = false;
            }
            else if (this.cbWorkMode.SelectedIndex == 2)
            {
                section = "0.272";
                this.GetValue(section);
                IFlowSys.WorkMode = iFlowWorkMode.iflowWorkModeUnderWater;
                this.cboPingNumOfFifthBeam.Enabled = true;
                this.cbSurface.Enabled = true;
                // Maximum is assigned before Value, so the new value is checked against the new
                // limit. For example, moving from index 3 (limit 17.2, value 0.1) to index 2
                // lowers the limit to 4.3 first, and then 0.27 fits.
                this.numDistance.Maximum = 4.3m;
                this.numDistance.Value = 0.27m;
            }
            else if (this.cbWorkMode.SelectedIndex == 3)
            {
                section = "";
                this.GetValue(section);
                // Only indexes 3 and 4 send a command through iflowSendCMD, and each does so after
                // GetValue and before WorkMode changes.
                this.iflowSendCMD.SendCmd("CSET,PINGNUM,4");
                IFlowSys.WorkMode = iFlowWorkMode.iflowWorkModeBottomTrack;
                this.cboPingNumOfFifthBeam.Enabled = true;
                this.cbSurface.Enabled = true;
                this.numDistance.Maximum = 17.2m;
                this.numDistance.Value = 0.1m;
            }
            else if (this.cbWorkMode.SelectedIndex == 4)
            {
                section = "0.272";
                this.GetValue(section);
                this.iflowSendCMD.SendCmd("CSET,PINGNUM,0");
                IFlowSys.WorkMode = iFlowWorkMode.iflowWorkModeBottomArea;
                this.cboPingNumOfFifthBeam.Enabled = true;
                this.cbSurface.Enabled = true;
                this.numDistance.Maximum = 4.3m;
                this.numDistance.Value = 0.27m;
            }
            else if (this.cbWorkMode.SelectedIndex == 5)
            {
                section = "0.272";
                this.GetValue(section);
                IFlowSys.WorkMode = iFlowWorkMode.iflowWorkModeOther;
                this.cboPingNumOfFifthBeam.Enabled = true;
                this.cbSurface.Enabled = true;
                this.numDistance.Maximum = 4.3m;
                this.numDistance.Value = 0.27m;
            }
            // This runs for every index and comes last, after WorkMode and the control states are
            // in place.
            this.ParametersInitial();
        }

        private void gbWaterSet_Paint(object sender, PaintEventArgs e)
        {
            // The whole client area of the group box is filled with its own back color from within
            // this Paint handler.
            e.Graphics.Clear(this.gbWaterSet.BackColor);
        }

        private void gbSurfaceSet_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.Clear(this.gbSurfaceSet.BackColor);
        }

        /// <summary>
        /// IsFixedSection always ends up equal to rbFixedSection.Checked. The import button is
        /// enabled only while the fixed option is on.
        /// </summary>
        private void rbFreeSection_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rbFreeSection.Checked)
            {
                this.rbFixedSection.Checked = false;
                IFlowSys.IsFixedSection = false;
                this.btImportSection.Enabled = false;
            }
            else
            {
                // Unchecking the free option forces the fixed one on, so the form never shows
                // neither option selected.
                this.rbFixedSection.Checked = true;
                IFlowSys.IsFixedSection = true;
                this.btImportSection.Enabled = true;
            }
        }

        /// <summary>
        /// Runs only after the user confirms the file dialog. The file name picks the reader:
        /// ".txt" goes to a comma splitter, ".xlsx" to XSSFWorkbook, and every other name to
        /// HSSFWorkbook. Both paths build a DataTable that skips the first row of the file. Any
        /// exception is caught and reported with a message box, and IFlowSys.dataTableSection then
        /// stays as it was.
        /// </summary>
        private void btImportSection_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.InitialDirectory = IFlowSys.OpenFileInitPath;
            openFileDialog.Title = "打开文件";
            openFileDialog.CheckFileExists = true;
            IWorkbook workbook = null;
            FileStream fileStream = null;
            DataTable dataTable = null;
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            try
            {
                // String.EndsWith is case-sensitive here, so a name ending in ".TXT" takes the
                // workbook path.
                if (openFileDialog.FileName.EndsWith(".txt"))
                {
                    using (StreamReader streamReader = new StreamReader(openFileDialog.FileName))
                    {
                        dataTable = new DataTable();
                        // The first line supplies the column names. For example, a header "x,y"
                        // followed by "1,2" gives one row {"1","2"}. An empty file gives a table
                        // with no columns and no rows. A line with more fields than there are
                        // columns makes Rows.Add throw, which ends in the catch block.
                        string[] columnNames = streamReader.ReadLine()?.Split(',');
                        if (columnNames != null)
                        {
                            foreach (string columnName in columnNames)
                            {
                                DataColumn column = new DataColumn(columnName);
                                dataTable.Columns.Add(column);
                            }
                        }
                        while (!streamReader.EndOfStream)
                        {
                            string[] fields = streamReader.ReadLine()?.Split(',');
                            if (fields != null)
                            {
                                dataTable.Rows.Add(fields);
                            }
                        }
                    }
                }
                else
                {
                    using (fileStream = new FileStream(openFileDialog.FileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        if (openFileDialog.FileName.EndsWith(".xlsx"))
                        {
                            workbook = new XSSFWorkbook(fileStream, false);
                        }
                        else if (openFileDialog.FileName.EndsWith(".xls"))
                        {
                            workbook = new HSSFWorkbook(fileStream);
                        }
                        else
                        {
                            workbook = new HSSFWorkbook(fileStream);
                        }
                        if (workbook == null)
                        {
                            MessageBox.Show("导入失败");
                            return;
                        }
                        // Only the first sheet is read.
                        ISheet sheet = workbook.GetSheetAt(0);
                        dataTable = new DataTable();
                        if (sheet == null)
                        {
                            MessageBox.Show("导入失败");
                            return;
                        }
                        // A LastRowNum of 0 means there is at most a header row, so nothing is
                        // imported.
                        if (sheet.LastRowNum <= 0)
                        {
                            MessageBox.Show("导入失败");
                            return;
                        }
                        IRow row = sheet.GetRow(0);
                        // cellCount is one past the highest index of a non-null cell in the first
                        // row, so gaps in that row do not cut off the columns to their right.
                        int cellCount = 0;
                        for (int i = 0; i < row.LastCellNum; i++)
                        {
                            if (row.GetCell(i) != null)
                            {
                                cellCount = i + 1;
                            }
                        }
                        for (int i = 0; i < cellCount; i++)
                        {
                            // Columns are named "0", "1" and so on by position, and the header
                            // text is not used for names, unlike in the text path.
                            DataColumn dataColumn = new DataColumn(i.ToString());
                            dataTable.Columns.Add(dataColumn);
                        }
                        // The loop starts after FirstRowNum, so the header row is skipped here,
                        // as in the text branch.
                        for (int k = sheet.FirstRowNum + 1; k <= sheet.LastRowNum; k++)
                        {
                            IRow row2 = sheet.GetRow(k);
                            if (row2 == null)
                            {
                                continue;
                            }
                            DataRow dataRow = dataTable.NewRow();
                            // Cells before FirstCellNum are never assigned, so they keep the
                            // DataRow default of DBNull.
                            for (int j = row2.FirstCellNum; j < cellCount; j++)
                            {
                                ICell cell = row2.GetCell(j);
                                if (cell == null)
                                {
                                    dataRow[j] = "";
                                    continue;
                                }
                                switch (cell.CellType)
                                {
                                    case CellType.Numeric:
                                        // Numeric cells in a date format are stored as DateTime
                                        // and other numeric cells as double. Blank cells become
                                        // DBNull, and formula and error cells are stored as their
                                        // ToString text.
                                        if (DateUtil.IsCellDateFormatted(cell))
                                        {
                                            dataRow[j] = cell.DateCellValue;
                                        }
                                        else
                                        {
                                            dataRow[j] = cell.NumericCellValue;
                                        }
                                        break;
                                    case CellType.String:
                                        dataRow[j] = cell.StringCellValue;
                                        break;
                                    case CellType.Blank:
                                        dataRow[j] = DBNull.Value;
                                        break;
                                    case CellType.Boolean:
                                        dataRow[j] = cell.BooleanCellValue;
                                        break;
                                    default:
                                        dataRow[j] = cell.ToString();
                                        break;
                                }
                            }
                            // A row is kept only when its first present cell lies inside the
                            // column range and holds non-empty text. For example, a row whose
                            // first cell is blank gives DBNull, whose ToString is "", so that row
                            // is dropped.
                            if (row2.FirstCellNum != -1 && row2.FirstCellNum < cellCount && dataRow[row2.FirstCellNum].ToString() != "")
                            {
                                dataTable.Rows.Add(dataRow);
                            }
                        }
                    }
                }
                // When no rows were read, dataTableSection keeps its previous table, and the
                // success message is still shown.
                if (dataTable.Rows.Count > 0)
                {
                    IFlowSys.dataTableSection = dataTable;
                }
                MessageBox.Show("导入成功");
            }
            catch (Exception)
            {
                // Reaching this point skips the assignment above, so the previous section table
                // stays in IFlowSys.
                MessageBox.Show("导入失败");
                if (fileStream != null)
                {
                    fileStream.Close();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The designer's component container is disposed only on an explicit dispose, not
            // during finalization.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
