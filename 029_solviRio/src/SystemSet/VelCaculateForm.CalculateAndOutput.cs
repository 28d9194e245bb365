/*
 * Code for a velocity-fitting form that exports its grid to a file, fits one of three regression
 * models to the loaded rows and fills the result controls, and sets up controls and the selected
 * model from either a saved config file or the line's back parameters. In btCaculate_Click, rows
 * of the shared data table become three parallel lists (tim, hor, ver). MultiLine turns them into
 * coefficients y, which the statistic helpers then use. Their results go into the numeric controls
 * and the chart. The radio button that InitControl checks decides which model branch the
 * calculation takes.
 */
using FSurvey.Controls;
using iHCollector.Controls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;


namespace solviRio.SystemSet
{
    public partial class VelCaculateForm : Form
    {
        /// <summary>
        /// 导出数据
        /// </summary>
        private void btOutPut_Click(object sender, EventArgs e)
        {
            //保存记录
            SaveFileDialog sfd = new SaveFileDialog();
            // The dialog opens in the process's current working directory, and RestoreDirectory
            // puts that directory back after the dialog closes.
            sfd.InitialDirectory = Environment.CurrentDirectory;
            sfd.Filter = "iH Files(*.xlsx)|*.xlsx|Execl Files(*.xls)|*.xls|MicrosoftWork(*.doc)|*.doc";
            sfd.RestoreDirectory = true;
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // The export runs on the DataGridView returned by
                    // Tools.DataTableCopyToDataGridView for dgvData, not on dgvData itself.
                    DataGridView dgv = Tools.DataTableCopyToDataGridView(dgvData);
                    int index = 0;
                    // FilterIndex is 1-based: filter 1 (.xlsx) maps to export index 0, while
                    // filters 2 (.xls) and 3 (.doc) both map to index 1; any other value keeps 0.
                    switch (sfd.FilterIndex)
                    {
                        case 1:
                            index = 0;
                            break;
                        case 2:
                        case 3:
                            index = 1;
                            break;
                    }
                    Tools.OutPutData(dgv, sfd.FileName, index);
                    MessageBox.Show(Properties.Resources.OutputSucceeded);
                }
                catch
                {
                    // Any exception from the copy or the write is swallowed and shown only as the
                    // generic failure message.
                    MessageBox.Show(Properties.Resources.OutputFailed);
                }
            }
        }

        private void btCaculate_Click(object sender, EventArgs e)
        {
            // y starts as an empty array so it is never null before a branch assigns it.
            double[] y = new double[0];
            List<double> tim = new List<double>();
            List<double> hor = new List<double>();
            List<double> ver = new List<double>();
            try
            {
                // With no table the method returns silently; an empty table skips fitting and
                // leaves the chart untouched.
                if (data == null) return;
                if (data.Rows.Count > 0)
                {
                    foreach (DataRow item in data.Rows)
                    {
                        // Each row has its own try, so a row that fails conversion is skipped. All
                        // three values are parsed before any Add, so tim, hor and ver always stay
                        // the same length.
                        try
                        {
                            //添加数据
                            if (!string.IsNullOrEmpty(item[1].ToString()))
                            {
                                // Columns 1 and 2 are rounded to four decimals before
                                // FlowSpeedProcess sees them, e.g. 1.234567 becomes "1.2346"; its
                                // string result is converted back to double. Column 0 is taken
                                // unrounded.
                                double timValue = Convert.ToDouble(FlowSpeedProcess(Convert.ToDouble(item[1]).ToString("F4")));
                                double horValue = Convert.ToDouble(FlowSpeedProcess(Convert.ToDouble(item[2]).ToString("F4")));
                                double verValue = Convert.ToDouble(item[0]);
                                tim.Add(timValue);
                                hor.Add(horValue);
                                ver.Add(verValue);
                            }
                        }
                        catch
                        {
                        }
                    }
                    // positive and sign are filled by reference in signTest and LineTest, and
                    // guess by stdDevCaculate; guess is later drawn as the fitted line.
                    double positive = 0, sign = 0;
                    List<double> guess = new List<double>();
                    if (rbCondition1.Checked)
                    {
                        // Model 0: MultiLine gets tim, hor, the point count and 1, and the first
                        // two coefficients go to numA and numB.
                        y = iHDataProcess.HAreaCaculate.MultiLine(tim.ToArray(), hor.ToArray(), tim.Count, 1);
                        for (int i = 0; i < y.Length; i++)
                        {
                            // Formatting with "F15" and parsing back cuts each coefficient to at
                            // most 15 decimal places before display and reuse.
                            y[i] = Convert.ToDouble(y[i].ToString("F15"));
                        }
                        numA.Value = Convert.ToDecimal(y[0]);
                        numB.Value = Convert.ToDecimal(y[1]);
                        // An exception in any assignment here jumps to the outer catch, so
                        // controls set earlier in the branch keep their new values and later ones
                        // keep their old values.
                        numstd.Value = Convert.ToDecimal(stdDevCaculate(0, tim.ToArray(), hor.ToArray(), ver.ToArray(), y, ref guess));
                        // Convert.ToInt32 rounds the decimal standard deviation to the nearest
                        // integer, with halves going to the even neighbour, e.g. 2.5 gives 2 and
                        // 3.7 gives 4, before randomCaculate uses it.
                        numRandom.Value = Convert.ToDecimal(randomCaculate(Convert.ToInt32(numstd.Value)));
                        numError.Value = Convert.ToDecimal(error(0, tim.ToArray(), hor.ToArray(), ver.ToArray(), y));
                        numSigntest.Value = Convert.ToDecimal(signTest(0, tim.ToArray(), hor.ToArray(), ver.ToArray(), y, ref positive));
                        numLine.Value = Convert.ToDecimal(LineTest(0, tim.ToArray(), hor.ToArray(), ver.ToArray(), y, ref sign));
                        numDeviation.Value = Convert.ToDecimal(valueTest(0, tim.ToArray(), hor.ToArray(), ver.ToArray(), y));
                        numR2.Value = Convert.ToDecimal(coefficientCaculate(0, tim.ToArray(), hor.ToArray(), ver.ToArray(), y));
                        // The total counts only rows that parsed, not all rows in the table.
                        numTotal.Value = tim.Count();
                        numPositive.Value = Convert.ToDecimal(positive);
                        numSign.Value = Convert.ToDecimal(sign);
                    }
                    else if (rbCondition2.Checked)
                    {
                        // Model 1 passes 2 as the last MultiLine argument and reads three
                        // coefficients into numC, numD and numE.
                        y = iHDataProcess.HAreaCaculate.MultiLine(tim.ToArray(), hor.ToArray(), tim.Count, 2);
                        for (int i = 0; i < y.Length; i++)
                        {
                            y[i] = Convert.ToDouble(y[i].ToString("F15"));
                        }
                        numC.Value = Convert.ToDecimal(y[0]);
                        numD.Value = Convert.ToDecimal(y[1]);
                        numE.Value = Convert.ToDecimal(y[2]);
                        numstd.Value = Convert.ToDecimal(stdDevCaculate(1, tim.ToArray(), hor.ToArray(), ver.ToArray(), y, ref guess));
                        numRandom.Value = Convert.ToDecimal(randomCaculate(Convert.ToInt32(numstd.Value)));
                        numError.Value = Convert.ToDecimal(error(1, tim.ToArray(), hor.ToArray(), ver.ToArray(), y));
                        numSigntest.Value = Convert.ToDecimal(signTest(1, tim.ToArray(), hor.ToArray(), ver.ToArray(), y, ref positive));
                        numLine.Value = Convert.ToDecimal(LineTest(1, tim.ToArray(), hor.ToArray(), ver.ToArray(), y, ref sign));
                        numDeviation.Value = Convert.ToDecimal(valueTest(1, tim.ToArray(), hor.ToArray(), ver.ToArray(), y));
                        numR2.Value = Convert.ToDecimal(coefficientCaculate(1, tim.ToArray(), hor.ToArray(), ver.ToArray(), y));
                        numTotal.Value = tim.Count();
                        numPositive.Value = Convert.ToDecimal(positive);
                        numSign.Value = Convert.ToDecimal(sign);
                    }
                    else
                    {
                        // Model 2 is used whenever neither of the first two radio buttons is
                        // checked. It calls the MultiLine overload that also takes ver, and shows
                        // three coefficients in numF, numG and numH.
                        y = iHDataProcess.HAreaCaculate.MultiLine(tim.ToArray(), hor.ToArray(), ver.ToArray(), tim.Count, 1);

                        for (int i = 0; i < y.Length; i++)
                        {
                            y[i] = Convert.ToDouble(y[i].ToString("F15"));
                        }
                        numF.Value = Convert.ToDecimal(y[0]);
                        numG.Value = Convert.ToDecimal(y[1]);
                        numH.Value = Convert.ToDecimal(y[2]);
                        numstd.Value = Convert.ToDecimal(stdDevCaculate(2, tim.ToArray(), hor.ToArray(), ver.ToArray(), y, ref guess));
                        numRandom.Value = Convert.ToDecimal(randomCaculate(Convert.ToInt32(numstd.Value)));
                        numError.Value = Convert.ToDecimal(error(2, tim.ToArray(), hor.ToArray(), ver.ToArray(), y));
                        numSigntest.Value = Convert.ToDecimal(signTest(2, tim.ToArray(), hor.ToArray(), ver.ToArray(), y, ref positive));
                        numLine.Value = Convert.ToDecimal(LineTest(2, tim.ToArray(), hor.ToArray(), ver.ToArray(), y, ref sign));
                        numDeviation.Value = Convert.ToDecimal(valueTest(2, tim.ToArray(), hor.ToArray(), ver.ToArray(), y));
                        numR2.Value = Convert.ToDecimal(coefficientCaculate(2, tim.ToArray(), hor.ToArray(), ver.ToArray(), y));
                        numTotal.Value = tim.Count();
                        numPositive.Value = Convert.ToDecimal(positive);
                        numSign.Value = Convert.ToDecimal(sign);
                    }

                    //图像
                    chart1.Series.Clear();
                    // The measured points go in as a scatter series of tim against hor, and the
                    // values in guess go in as a line over the same tim values.
                    AddScatterPlot(tim.ToArray(), hor.ToArray());
                    AddLinePlot(tim.ToArray(), guess.ToArray());
                }
            }
            catch (Exception ex)
            {
                // Any failure outside the per-row parsing, including fitting and control
                // assignment, is reported only by its message text.
                MessageBox.Show(ex.Message);
            }
        }

        private void InitControl()
        {
            string velCoeff = null;
            string velType = null;
            string velCell = null;
            try
            {
                // State 0 reads saved values from the last config, state 1 also clears TopLevel,
                // and state 3 is the only one that enables OK and Cancel. Any other value leaves
                // the buttons unchanged.
                switch (m_State)
                {
                    case 0:
                        btOK.Enabled = false;
                        btCancel.Enabled = false;
                        string path = Environment.CurrentDirectory;
                        // The config file is LastConfig.xml in the current working directory.
                        FCollector.Functions.LastConfig cfg = new FCollector.Functions.LastConfig(path + "\\LastConfig.xml");
                        velCoeff = cfg.LastPrjXml(null, "VelCaculate", "VelCoeff");
                        velType = cfg.LastPrjXml(null, "VelCaculate", "VelType");
                        velCell = cfg.LastPrjXml(null, "VelCaculate", "VelCell");
                        break;
                    case 1:
                        btOK.Enabled = false;
                        btCancel.Enabled = false;
                        TopLevel = false;
                        break;
                    case 2:
                        btOK.Enabled = false;
                        btCancel.Enabled = false;
                        break;
                    case 3:
                        btOK.Enabled = true;
                        btCancel.Enabled = true;
                        break;
                }

                int type = 0;
                List<string> coeff = new List<string>();
                List<string> real = new List<string>();

                // States 1–3 take the model type, three coefficients and the start/end cells from
                // line.BackParam; every other state parses the strings read in state 0.
                if (m_State == 1 || m_State == 2 || m_State == 3)
                {
                    type = line.BackParam.VelType;
                    coeff.Add(line.BackParam.Coeff1.ToString());
                    coeff.Add(line.BackParam.Coeff2.ToString());
                    coeff.Add(line.BackParam.Coeff3.ToString());
                    real.Add(line.BackParam.StartCell.ToString());
                    real.Add(line.BackParam.EndCell.ToString());
                }
                else
                {
                    // The first 2, 3 and 2 characters of the type, coefficient and cell strings
                    // are dropped before parsing, and the coefficients and cells are
                    // comma-separated. For a state other than 0–3 these strings are null, so
                    // Substring throws and the empty catch leaves every control as it was.
                    type = Convert.ToInt32(velType.Substring(2));
                    coeff = velCoeff.Substring(3).Split(',').ToList();
                    real = velCell.Substring(2).Split(',').ToList();
                }

                // Exactly two coefficients select model 0 whatever the type; a type outside 0–2
                // with three coefficients sets no radio button.
                if (type == 0 || coeff.Count == 2)
                {
                    numA.Value = Tools.NullToDecimal(coeff[0]);
                    numB.Value = Tools.NullToDecimal(coeff[1]);
                    rbCondition1.Checked = true;
                    rbCondition2.Checked = false;
                    rbCondition3.Checked = false;
                }
                else if (type == 1)
                {
                    numC.Value = Tools.NullToDecimal(coeff[0]);
                    numD.Value = Tools.NullToDecimal(coeff[1]);
                    numE.Value = Tools.NullToDecimal(coeff[2]);
                    rbCondition1.Checked = false;
                    rbCondition2.Checked = true;
                    rbCondition3.Checked = false;
                }
                else if (type == 2)
                {
                    numF.Value = Tools.NullToDecimal(coeff[0]);
                    numG.Value = Tools.NullToDecimal(coeff[1]);
                    numH.Value = Tools.NullToDecimal(coeff[2]);
                    rbCondition1.Checked = false;
                    rbCondition2.Checked = false;
                    rbCondition3.Checked = true;
                }

                // The start and end cells are only set when at least two values exist, and
                // changeEndCell is then cleared.
                if (real.Count > 1)
                {
                    numStartCell.Value = Tools.NullToDecimal(real[0]);
                    numEndCell.Value = Tools.NullToDecimal(real[1]);
                    changeEndCell = false;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// A null value becomes an empty string; any other value, including an empty one, is
        /// returned unchanged.
        /// </summary>
        private string ConvertNullToString(string value)
        {
            if (value == null)
            {
                return "";
            }

            return value;
        }
    }
}
