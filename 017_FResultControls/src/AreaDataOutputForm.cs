/*
 * Exports one depth value per fixed distance step along a survey line, to an .xls workbook built
 * with NPOI HSSF or to a tab-separated text file. The constructors put the current task's length
 * unit name on both input labels and preselect the first depth type; the one-parameter constructor
 * also stores the survey line to export. On Output, the start and step are read and a save dialog
 * chosen. Then, for each step, the record whose Distrack is nearest that distance is picked and
 * its index, distance and selected depth are written.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FCollector.DataStruct;
using FCollector.Functions;
using FResult.Properties;
using NPOI.HSSF.UserModel;

namespace FResult.Controls
{
    public partial class AreaDataOutputForm : Form
    {
        /// <summary>
        /// Survey line whose iFlowRecordList is sampled; only the one-parameter constructor sets
        /// it.
        /// </summary>
        private FSurveyLine fSurveyLine;

        public AreaDataOutputForm()
        {
            InitializeComponent();
            // Start and step are entered in the task's current length unit, and are compared
            // directly with Distrack.
            lblUnit.Text = UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit);
            lblStartuint.Text = UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit);
            // Index 0 writes Hbeam, 1 writes HDepth and 2 writes HVert in the third column.
            cbDepth.SelectedIndex = 0;
        }

        /// <summary>
        /// Chains to this() so labels and the depth choice are set before the line is stored.
        /// </summary>
        public AreaDataOutputForm(FSurveyLine surveyLine) : this()
        {
            fSurveyLine = surveyLine;
        }

        /// <summary>
        /// Keeps the step from going below zero.
        /// </summary>
        private void numLength_ValueChanged(object sender, EventArgs e)
        {
            if (numLength.Value < 0)
                numLength.Value = 0;
        }

        private void btOutput_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog;
            double start;
            double interval;
            int depthType;
            try
            {
                // Distance of the first sample, row exa 0.
                start = Convert.ToDouble(numDist.Value);
                // numLength may be 0, and then nothing is exported. An exception from anywhere in
                // this handler is shown in a message box, and no success is reported.
                interval = Convert.ToDouble(numLength.Value);
                if (interval <= 0)
                    return;
                // With no selection (-1), the third column stays blank in Excel and is left out in
                // text.
                depthType = cbDepth.SelectedIndex;

                saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = Resources.strDataModelFilter;
                // Cancelling the dialog ends the handler with no message.
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // FilterIndex counts from 1, so the first entry of strDataModelFilter gives
                    // Excel; any other entry gives text.
                    if (saveFileDialog.FilterIndex == 1)
                    {
                        HSSFWorkbook hssfworkbook = new HSSFWorkbook();
                        HSSFSheet sheet = (HSSFSheet)hssfworkbook.CreateSheet();
                        // Header goes in row 0, so sample exa lands in row exa + 1.
                        HSSFRow dataRow = (HSSFRow)sheet.CreateRow(0);
                        dataRow.CreateCell(0, NPOI.SS.UserModel.CellType.String).SetCellValue(Resources.strNum);
                        dataRow.CreateCell(1, NPOI.SS.UserModel.CellType.String).SetCellValue(Resources.strdistance);
                        dataRow.CreateCell(2, NPOI.SS.UserModel.CellType.String).SetCellValue(Resources.strWaterDepth1);

                        // The sample count is the last record's Distrack less the start, divided
                        // by the step, rounded down. For example, with a start of 0, a
                        // last Distrack of 10.5 with a step of 2 gives 5 rows, at exa 0 to 4.
                        int maxCount = (int)Math.Floor((fSurveyLine.iFlowRecordList[fSurveyLine.DataCount - 1].CurSingleData.Distrack - start) / interval);
                        double temp;
                        ResultData singleData;

                        // If the last Distrack is below start, maxCount is zero or negative and
                        // only the header is written.
                        for (int exa = 0; exa < maxCount; exa++)
                        {
                            temp = start + exa * interval;
                            // OrderBy is stable, so on a tie the earlier record wins; with temp 2,
                            // records at 1.9 and 2.1 give 1.9. The whole list is sorted again for
                            // every sample.
                            singleData = fSurveyLine.iFlowRecordList.OrderBy(x => Math.Abs(x.CurSingleData.Distrack - temp)).FirstOrDefault().CurSingleData;
                            HSSFRow xtextRow = (HSSFRow)sheet.CreateRow(exa + 1);
                            for (int row = 0; row < 3; row++)
                            {
                                HSSFCell baseCell = (HSSFCell)xtextRow.CreateCell(row);
                                // Values are written as strings, so numbers land in string-typed
                                // cells.
                                baseCell.SetCellType(NPOI.SS.UserModel.CellType.Blank);
                                if (row == 0)
                                {
                                    baseCell.SetCellValue(exa.ToString());
                                }
                                else if (row == 1)
                                {
                                    // The distance column is the requested position, not the
                                    // matched record's Distrack.
                                    baseCell.SetCellValue((start + exa * interval).ToString("f2"));
                                }
                                else if (depthType == 0)
                                {
                                    baseCell.SetCellValue(singleData.Hbeam.ToString("f2"));
                                }
                                else if (depthType == 1)
                                {
                                    baseCell.SetCellValue(singleData.HDepth.ToString("f2"));
                                }
                                else if (depthType == 2)
                                {
                                    baseCell.SetCellValue(singleData.HVert.ToString("f2"));
                                }
                            }
                        }
                        // FileMode.Create replaces any existing file at that path.
                        using (FileStream fs = new FileStream(saveFileDialog.FileName, FileMode.Create))
                        {
                            hssfworkbook.Write(fs, false);
                        }
                    }
                    else
                    {
                        using (FileStream fs = new FileStream(saveFileDialog.FileName, FileMode.Create))
                        {
                            // After FileMode.Create the length is 0, so writing starts at the
                            // beginning.
                            fs.Position = fs.Length;
                            StreamWriter sw = new StreamWriter(fs);
                            string text = "";
                            text = text + Resources.strNum + "\t";
                            text = text + Resources.strdistance + "\t";
                            text = text + Resources.strWaterDepth1;
                            sw.WriteLine(text);
                            text = "";

                            // Same sample count as the Excel branch, traced in the example there.
                            int maxCount = (int)Math.Floor((fSurveyLine.iFlowRecordList[fSurveyLine.DataCount - 1].CurSingleData.Distrack - start) / interval);
                            ResultData singleData;
                            for (int exa = 0; exa < maxCount; exa++)
                            {
                                double temp = start + exa * interval;
                                singleData = fSurveyLine.iFlowRecordList.OrderBy(x => Math.Abs(x.CurSingleData.Distrack - temp)).FirstOrDefault().CurSingleData;
                                // Columns are tab-separated, in the same order as the header line.
                                text = text + exa.ToString() + "\t";
                                text = text + (start + exa * interval).ToString("f2") + "\t";

                                if (depthType == 0)
                                {
                                    text = text + singleData.Hbeam.ToString("f2");
                                }
                                else if (depthType == 1)
                                {
                                    text = text + singleData.HDepth.ToString("f2");
                                }
                                else if (depthType == 2)
                                {
                                    text = text + singleData.HVert.ToString("f2");
                                }
                                // Each sample is one line, and text is reset for the next.
                                sw.WriteLine(text);
                                text = "";
                            }
                            sw.Flush();
                            // Closing the writer also closes fs before the using block disposes
                            // it.
                            sw.Close();
                        }
                    }

                    // Shown after either branch finishes writing without an exception.
                    MessageBox.Show(Resources.strFileSaveSuccess);
                }

            }
            catch (Exception ex)
            {
                // Only the exception message is shown, and any partly written file is left as it
                // is.
                MessageBox.Show(ex.Message);
            }
        }

        private void btClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Keeps the start distance from going below zero.
        /// </summary>
        private void numDist_ValueChanged(object sender, EventArgs e)
        {
            if (numDist.Value < 0)
                numDist.Value = 0;
        }
    }
}
