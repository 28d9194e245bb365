/*
 * Averages per-pass results from fixed rows of an NPOI sheet into the shared meanData, closes the
 * form, and saves or loads a CSV template of form fields. Saving walks every nested control
 * through GetAllControls and writes one "Tag,Text" line for each TextBox that has both text and a
 * Tag. Loading splits each line at its first comma into a dictionary, and AssignmentTextbox copies
 * values onto named fields by fixed keys, so a value is restored only when the saved Tag matches
 * one of those keys.
 */
using FCollector;
using FCollector.DataStruct;
using static FCollector.DataStruct.IFlowSys;
using FCollector.Functions;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace FReport
{
    public partial class FlowResult : Form
    {
        /// <summary>
        /// Reads the passes from columns 2 up to 2+min(count,6)-1. Row 20 feeds meanFlow, 21
        /// meanArea, 26 width, 23 maxVel and 25 maxDepth. For count 8, columns 2 to 7 are read and
        /// each sum is divided by 6.
        /// </summary>
        void AverageLineDataNew(ISheet isheet, int count)
        {
            int passCount = 6;
            float flowSum = 0f;
            List<float> flowList = new List<float>();
            float areaSum = 0f;
            List<float> areaList = new List<float>();
            float widthSum = 0f;
            if (count < 6)
            {
                passCount = count;
            }

            // At most six passes are used, read from column index 2 onward. passCount holds the same cap
            // and is the divisor. With count 0, every mean becomes 0/0, which is NaN for float.
            for (int index = 0; index < (count < 6 ? count : 6); ++index)
            {
                flowList.Add(TextValues.ToFloat(isheet.GetRow(20).GetCell(2 + index).ToString()));
                // Each flow is passed through SignificantFigure with 5 before it is summed, while
                // flowList keeps the value as read.
                flowSum += (float)SignificantFigure(flowList[index], 5);
            }

            meanData.meanFlow = flowSum / TextValues.ToFloat(passCount.ToString());

            for (int index = 0; index < (count < 6 ? count : 6); ++index)
            {
                areaList.Add(TextValues.ToFloat(isheet.GetRow(21).GetCell(2 + index).ToString()));
                areaSum += (float)SignificantFigure(areaList[index], 5);
            }

            meanData.meanArea = areaSum / TextValues.ToFloat(passCount.ToString());
            // This is the ratio of the means, not the mean of per-pass ratios: flows 10 and 20
            // over areas 5 and 5 give 15 / 5 = 3.
            meanData.meanVel = meanData.meanFlow / meanData.meanArea;

            for (int index = 0; index < (count < 6 ? count : 6); ++index)
            {
                // Width is summed as read, without SignificantFigure, unlike flow and area.
                widthSum += TextValues.ToFloat(isheet.GetRow(26).GetCell(2 + index).ToString());
            }

            meanData.width = widthSum / TextValues.ToFloat(passCount.ToString());

            // The maximum starts at column 2, so a count of 0 still leaves the first column's
            // value. The loop below starts at column 2 again, and comparing that column with
            // itself changes nothing.
            meanData.maxVel = Convert.ToSingle(TextValues.ToFloat(isheet.GetRow(23).GetCell(2).ToString()));

            for (int index = 0; index < (count < 6 ? count : 6); ++index)
            {
                if (meanData.maxVel < Convert.ToSingle(TextValues.ToFloat(isheet.GetRow(23).GetCell(2 + index).ToString())))
                {
                    meanData.maxVel = Convert.ToSingle(TextValues.ToFloat(isheet.GetRow(23).GetCell(2 + index).ToString()));
                }
            }

            // Depth uses the same seeding from column 2 as the velocity maximum above.
            meanData.maxDepth = Convert.ToSingle(TextValues.ToFloat(isheet.GetRow(25).GetCell(2).ToString()));

            for (int index = 0; index < (count < 6 ? count : 6); ++index)
            {
                if (meanData.maxDepth < Convert.ToSingle(TextValues.ToFloat(isheet.GetRow(25).GetCell(2 + index).ToString())))
                {
                    meanData.maxDepth = Convert.ToSingle(TextValues.ToFloat(isheet.GetRow(25).GetCell(2 + index).ToString()));
                }
            }
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnSaveTemplate_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();

            // 设置保存对话框的过滤条件和默认文件名
            saveFileDialog.Filter = "CSV文件(*.csv)|*.csv";
            saveFileDialog.FilterIndex = 1;
            saveFileDialog.RestoreDirectory = true;
            saveFileDialog.FileName = "新文件";

            // 打开保存对话框
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // 获取选择的文件路径
                string filePath = saveFileDialog.FileName;

                FileStream fs;
                StreamWriter wr;
                try
                {
                    // FileMode.Create replaces any existing file at the chosen path.
                    fs = new FileStream(filePath, FileMode.Create);
                    wr = new StreamWriter(fs, System.Text.Encoding.UTF8);
                    // The list covers the whole form, including TextBoxes nested inside panels or
                    // group boxes.
                    List<Control> controlList = GetAllControls(this);
                    if (controlList.Count > 0)
                    {
                        foreach (Control k in controlList)
                        {
                            if (!(k is TextBox))
                            {
                                continue;
                            }
                            // Empty fields are not written, so on a later load their keys are
                            // missing and the matching fields end up blank.
                            if (k.Text == "")
                            {
                                continue;
                            }
                            if (k.Tag == null)
                            {
                                continue;
                            }
                            if (k.Tag.ToString() != "")
                            {
                                // Text is written as is. A comma inside Text survives a reload
                                // because the loader splits only at the first comma, but a comma
                                // inside Tag would move that split.
                                wr.WriteLine(k.Tag.ToString() + "," + k.Text);
                            }
                        }
                    }

                    // Closing the writer flushes its buffered lines to the file.
                    wr.Close();
                    fs.Close();
                }
                catch (Exception ex)
                {
                    // Any exception is shown as its full text instead of being rethrown.
                    MessageBox.Show(ex.ToString());

                }
            }
        }

        /// <summary>
        /// Depth-first pre-order: each child is followed at once by all of its descendants, then by
        /// its next sibling.
        /// </summary>
        public List<Control> GetAllControls(Control control)
        {
            List<Control> list = new List<Control>();
            foreach (Control item in control.Controls)
            {
                list.Add(item);
                if (item.Controls.Count > 0)
                {
                    list.AddRange(GetAllControls(item));
                }
            }
            return list;
        }

        private void btnInputTemplate_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();

            // 设置打开对话框的过滤条件和默认文件名
            openFileDialog.FileName = "新文件";
            openFileDialog.Filter = "CSV文件(*.csv)|*.csv";
            openFileDialog.FilterIndex = 1;
            openFileDialog.RestoreDirectory = true;

            // 打开打开对话框
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    Dictionary<string, string> txtlist = new Dictionary<string, string>();
                    using (var reader = new StreamReader(openFileDialog.FileName, System.Text.Encoding.UTF8))
                    {
                        while (!reader.EndOfStream)
                        {
                            string line = reader.ReadLine();
                            // Lines without a comma, such as blank lines, are skipped.
                            if (!line.Contains(","))
                            {
                                continue;
                            }
                            IList<int> index = FMath.AllIndexesOf(line, ",");
                            if (index != null && index.Count > 0)
                            {
                                // Key is the text before the first comma and value is everything
                                // after it, so "Remark,a,b" gives key "Remark" and value "a,b". A
                                // repeated key makes Add throw, the catch below reports it, and
                                // AssignmentTextbox is never reached, so no field changes.
                                txtlist.Add(line.Substring(0, index[0]), line.Substring(index[0] + 1, line.Length - index[0] - 1));
                            }
                        }
                    }

                    AssignmentTextbox(txtlist);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }
            }
        }

        void AssignmentTextbox(Dictionary<string, string> txtlist)
        {
            // A missing key makes FirstOrDefault return the default pair, whose Value is null, and
            // setting Text to null leaves the box empty.
            txtStation.Text = txtlist.FirstOrDefault(w => w.Key == "FlowStation").Value;
            txtWeather.Text = txtlist.FirstOrDefault(w => w.Key == "Weather").Value;
            txtWind.Text = txtlist.FirstOrDefault(w => w.Key == "Wind").Value;
            txtBoat.Text = txtlist.FirstOrDefault(w => w.Key == "Boat").Value;
            txtNum.Text = txtlist.FirstOrDefault(w => w.Key == "Number").Value;
            txtSpeed.Text = txtlist.FirstOrDefault(w => w.Key == "Speed").Value;
            txtFirmVer.Text = txtlist.FirstOrDefault(w => w.Key == "FirmwareVerion").Value;
            txtSoftVer.Text = txtlist.FirstOrDefault(w => w.Key == "SoftVersion").Value;
            txtGPS.Text = txtlist.FirstOrDefault(w => w.Key == "GPS").Value;
            txtHDT.Text = txtlist.FirstOrDefault(w => w.Key == "HDT").Value;
            txtDepthVer.Text = txtlist.FirstOrDefault(w => w.Key == "DepthVersion").Value;
            txtAuthorize.Text = txtlist.FirstOrDefault(w => w.Key == "FlowAuthorize").Value;
            txtExamination.Text = txtlist.FirstOrDefault(w => w.Key == "FlowExamination").Value;
            txtOperator.Text = txtlist.FirstOrDefault(w => w.Key == "DataOperator").Value;
            // Convert.ToSingle turns a null string into 0, but non-numeric text throws. The
            // caller's catch then reports it, while fields assigned above keep their new values.
            float waterLevel = Convert.ToSingle(txtlist.FirstOrDefault(w => w.Key == "StartWaterLevel").Value);
            waterLevel = (float)iFlowUnit.ChangeLengthUnit(waterLevel, IFowTask.CurUnit.Lengthunit);
            numStartWaterLevel.Text = waterLevel.ToString();
            txtComputerName.Text = txtlist.FirstOrDefault(w => w.Key == "Computer").Value;
            // The same variable is reused for each level: parse, pass through ChangeLengthUnit
            // with the current length unit, then display.
            waterLevel = Convert.ToSingle(txtlist.FirstOrDefault(w => w.Key == "RightBankSta").Value);
            waterLevel = (float)iFlowUnit.ChangeLengthUnit(waterLevel, IFowTask.CurUnit.Lengthunit);
            numCorrectWaterLevel.Text = waterLevel.ToString();
            waterLevel = Convert.ToSingle(txtlist.FirstOrDefault(w => w.Key == "LeftBankSta").Value);
            waterLevel = (float)iFlowUnit.ChangeLengthUnit(waterLevel, IFowTask.CurUnit.Lengthunit);
            numEndWaterLevel.Text = waterLevel.ToString();
            waterLevel = Convert.ToSingle(txtlist.FirstOrDefault(w => w.Key == "AveragerWaterLevel").Value);
            waterLevel = (float)iFlowUnit.ChangeLengthUnit(waterLevel, IFowTask.CurUnit.Lengthunit);
            numAveragerWaterLevel.Text = waterLevel.ToString();
            // Reserve is the last key read, so it stays unchanged if any level above fails to
            // parse.
            txtRemark.Text = txtlist.FirstOrDefault(w => w.Key == "Reserve").Value;
        }
    }
}
