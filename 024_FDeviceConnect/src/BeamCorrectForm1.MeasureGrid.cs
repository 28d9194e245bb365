/*
 * Collects beam-correction measurements from an editable grid, turns them into a correction
 * matrix, and shows the result in text boxes. Add, clear and delete buttons edit the grid rows.
 * GetDataGridViewAllData reads each row into a CorrectData and sorts the row's heading into a 0,
 * 45, 90 or 135 degree bucket. btnInputOK_Click first needs GetInputMeasureResultData to return
 * true, and then needs both entries of the two-element MeasureResult array to have an index of at
 * least 2. It then calls CalculateBeamCoorectMatrix, stores the 16-value matrix in MatrixCorrect
 * or MatrixCorrectLow depending on the selected tab, and shows the alpha/beta deviations.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using FCollector.Controls;
using FCollector.DataStruct;

using DeviceConnect;

namespace FDeviceConnect
{
    public partial class BeamCorrectForm1 : Form
    {
        /// <summary>
        /// 根据窗口显示的数据格式，更改窗口TextBox的格式，保留小数点后3位。
        /// </summary>
        private void ChangeTextBoxFormat()
        {
            // Only the sixteen input boxes tbxColum00 to tbxColum15 are formatted here, the same
            // sixteen that TextBox_TextChange wires up; the deviation boxes tbxColum16 to
            // tbxColum23 are left as they are.
            SetTextBoxValueFormat(this.tbxColum00);
            SetTextBoxValueFormat(this.tbxColum01);
            SetTextBoxValueFormat(this.tbxColum02);
            SetTextBoxValueFormat(this.tbxColum03);
            SetTextBoxValueFormat(this.tbxColum04);
            SetTextBoxValueFormat(this.tbxColum05);
            SetTextBoxValueFormat(this.tbxColum06);
            SetTextBoxValueFormat(this.tbxColum07);
            SetTextBoxValueFormat(this.tbxColum08);
            SetTextBoxValueFormat(this.tbxColum09);
            SetTextBoxValueFormat(this.tbxColum10);
            SetTextBoxValueFormat(this.tbxColum11);
            SetTextBoxValueFormat(this.tbxColum12);
            SetTextBoxValueFormat(this.tbxColum13);
            SetTextBoxValueFormat(this.tbxColum14);
            SetTextBoxValueFormat(this.tbxColum15);
        }



        #region ********** 响应输入文本框输入的变化， 此函数的目的在于使得多个'船速'输入框联系起来  **********

        /// <summary>
        /// 根据isCon挂接或解除输入框的TextChanged事件.
        /// </summary>
        /// <param name="isCon"></param>
        private void TextBox_TextChange(bool isCon)
        {
            // Each true call adds another handler to every box, so calling with true twice makes
            // textBox1_TextChanged run twice per edit. Removing with a new EventHandler works
            // because delegates compare equal when target and method match. A false call with
            // nothing attached changes nothing.
            if (isCon)
            {
                this.tbxColum00.TextChanged += new EventHandler(this.textBox1_TextChanged);
                this.tbxColum01.TextChanged += new EventHandler(this.textBox1_TextChanged);
                this.tbxColum02.TextChanged += new EventHandler(this.textBox1_TextChanged);
                this.tbxColum03.TextChanged += new EventHandler(this.textBox1_TextChanged);
                this.tbxColum04.TextChanged += new EventHandler(this.textBox1_TextChanged);
                this.tbxColum05.TextChanged += new EventHandler(this.textBox1_TextChanged);
                this.tbxColum06.TextChanged += new EventHandler(this.textBox1_TextChanged);
                this.tbxColum07.TextChanged += new EventHandler(this.textBox1_TextChanged);
                this.tbxColum08.TextChanged += new EventHandler(this.textBox1_TextChanged);
                this.tbxColum09.TextChanged += new EventHandler(this.textBox1_TextChanged);
                this.tbxColum10.TextChanged += new EventHandler(this.textBox1_TextChanged);
                this.tbxColum11.TextChanged += new EventHandler(this.textBox1_TextChanged);
                this.tbxColum12.TextChanged += new EventHandler(this.textBox1_TextChanged);
                this.tbxColum13.TextChanged += new EventHandler(this.textBox1_TextChanged);
                this.tbxColum14.TextChanged += new EventHandler(this.textBox1_TextChanged);
                this.tbxColum15.TextChanged += new EventHandler(this.textBox1_TextChanged);
            }
            else
            {
                this.tbxColum00.TextChanged -= new EventHandler(this.textBox1_TextChanged);
                this.tbxColum01.TextChanged -= new EventHandler(this.textBox1_TextChanged);
                this.tbxColum02.TextChanged -= new EventHandler(this.textBox1_TextChanged);
                this.tbxColum03.TextChanged -= new EventHandler(this.textBox1_TextChanged);
                this.tbxColum04.TextChanged -= new EventHandler(this.textBox1_TextChanged);
                this.tbxColum05.TextChanged -= new EventHandler(this.textBox1_TextChanged);
                this.tbxColum06.TextChanged -= new EventHandler(this.textBox1_TextChanged);
                this.tbxColum07.TextChanged -= new EventHandler(this.textBox1_TextChanged);
                this.tbxColum08.TextChanged -= new EventHandler(this.textBox1_TextChanged);
                this.tbxColum09.TextChanged -= new EventHandler(this.textBox1_TextChanged);
                this.tbxColum10.TextChanged -= new EventHandler(this.textBox1_TextChanged);
                this.tbxColum11.TextChanged -= new EventHandler(this.textBox1_TextChanged);
                this.tbxColum12.TextChanged -= new EventHandler(this.textBox1_TextChanged);
                this.tbxColum13.TextChanged -= new EventHandler(this.textBox1_TextChanged);
                this.tbxColum14.TextChanged -= new EventHandler(this.textBox1_TextChanged);
                this.tbxColum15.TextChanged -= new EventHandler(this.textBox1_TextChanged);
            }
        }

        #endregion

        /// <summary>
        /// 增加一行数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Adds one blank row; the user fills its cells later.
            this.DataGridViewAddRow();
        }

        /// <summary>
        ///增加一行数据
        /// </summary>
        private void DataGridViewAddRow()
        {
            // The row is created with no cells or values, so the grid gives it cells from its
            // column definitions when it is added.
            DataGridViewRow dgvRow = new DataGridViewRow();
            this.rowMergeView1.Rows.Add(dgvRow);
        }

        /// <summary>
        /// all数据处理。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDataCheck_Click(object sender, EventArgs e)
        {
            // The conversion runs only when the grid has rows; parse errors are caught inside
            // GetDataGridViewAllData, so nothing is thrown here.
            if (this.rowMergeView1.Rows.Count > 0)
            {
                List<CorrectData> ShipInfo = GetDataGridViewAllData();
            }
        }

        /// <summary>
        /// 获取信息。
        /// </summary>
        private List<CorrectData> GetDataGridViewAllData()
        {

            List<CorrectData> ShipInfo = new List<CorrectData>();

            // Any exception ends the whole loop. Rows already converted stay in the returned list,
            // the failing row is dropped, and later rows are never read.
            try {

                if (this.rowMergeView1.RowCount > 0)
                {
                    for (int index = 0; index < this.rowMergeView1.RowCount; index++)
                    {
                        // A null cell leaves its field at whatever the CorrectData(true)
                        // constructor set.
                        CorrectData  correctdata = new CorrectData(true);

                        string cellInfo = "";
                        // Only null is skipped; an empty or non-numeric cell makes float.Parse
                        // throw, which ends the loop. float.Parse uses the current culture's
                        // decimal separator.
                        if (this.rowMergeView1.Rows[index].Cells[(int)FColumn.Surnum].Value != null)
                        {
                            cellInfo = this.rowMergeView1.Rows[index].Cells[(int)FColumn.Surnum].Value.ToString();
                            correctdata.SurNum = float.Parse(cellInfo);
                        }

                        if (this.rowMergeView1.Rows[index].Cells[(int)FColumn.GGASpeed].Value != null)
                        {
                            cellInfo = this.rowMergeView1.Rows[index].Cells[(int)FColumn.GGASpeed].Value.ToString();
                            correctdata.BoatVel_GGA = float.Parse(cellInfo);
                        }

                        if (this.rowMergeView1.Rows[index].Cells[(int)FColumn.BottomSpeed].Value != null)
                        {
                            cellInfo = this.rowMergeView1.Rows[index].Cells[(int)FColumn.BottomSpeed].Value.ToString();
                            correctdata.BoatVel_Btm = float.Parse(cellInfo);
                        }

                        if (this.rowMergeView1.Rows[index].Cells[(int)FColumn.Heading].Value != null)
                        {
                            cellInfo = this.rowMergeView1.Rows[index].Cells[(int)FColumn.Heading].Value.ToString();
                            // Bucket bounds are exclusive except 0, which is included. For
                            // example, 355 or 5 gives 0, 315 gives 45, 270 gives 90 and 225 gives
                            // 135, while exactly 350, 10, 260 or 360 falls through to the invalid
                            // branch.
                            float itemValue = float.Parse(cellInfo);

                            // 遍例判断，确定测量状态.
                            
                            if ((350.0f < itemValue && itemValue < 360.0f) || (0.0f <= itemValue && itemValue < 10.0f))
                            {
                                // 第1次， 方向角度在350度到10度之间，统一判定为:
                                correctdata.Angle = 0.0f;
                                correctdata.isValid = true;
                            }
                            else if ((260.0f < itemValue && itemValue < 280.0f))
                            {
                                // 第2次， 方向角度在260度到280度之间，统一判定为:
                                correctdata.Angle = 90.0f;
                                correctdata.isValid = true;
                            }
                            else if ((215.0f < itemValue && itemValue < 235.0f))
                            {
                                // 第3次， 方向角度在215度到235度之间，统一判定为:
                                correctdata.Angle = 135.0f;
                                correctdata.isValid = true;

                            }
                            else if ((305.0f < itemValue && itemValue < 325.0f))
                            {
                                // 第0次， 方向角度在305度到325度之间，统一判定为:
                                correctdata.Angle = 45.0f;
                                correctdata.isValid = true;

                            }
                            else
                            {
                                // 未知的方向信息.
                                correctdata.Angle = 32.768f;
                                // An unmatched heading still produces a row, but it is flagged
                                // invalid with that fixed Angle.
                                correctdata.isValid = false;
                            }

                            // The raw heading is kept next to the bucketed Angle whatever the
                            // branch.
                            correctdata.Heading = itemValue;

                        }

                        // 增加该行的所有数据.
                        ShipInfo.Add( correctdata );
                    }
                }
            } catch(Exception e) {

                // The error only reaches the console; the user gets no message and the partial
                // list is returned.
                Console.WriteLine(e.Message);
            }

            return ShipInfo;
        }

        /// <summary>
        /// 清空表格，并补充4行空行。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDataClear_Click(object sender, EventArgs e)
        {
            // After clearing, the grid always has exactly four empty rows to type into.
            this.rowMergeView1.Rows.Clear();

            for (int index = 0; index < 4; index++)
            {
                this.DataGridViewAddRow();
            }
        }

        /// <summary>
        /// 删除表格中选中的行.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelete_Click(object sender, EventArgs e)
        {

            // Returns quietly on an empty grid; the no-selection message below is shown only when
            // rows exist.
            if (this.rowMergeView1.Rows.Count <= 0)
            {
                return;
            }

            DataGridViewSelectedRowCollection selectedRows = this.rowMergeView1.SelectedRows;
            if (selectedRows.Count <= 0)
            {
                messageBox.Show(Program.LanguageInfoFD.FormMsgInfo.ErrTitle, Program.LanguageInfoFD.FormMsgInfo.DataMeasureNoEnoughRow, 3);
                return;
            }
            else
            {
                // Only one row is removed per click, the first entry of SelectedRows, even when
                // several rows are selected.
                this.rowMergeView1.Rows.Remove(selectedRows[0]);
            }
        }

        /// <summary>
        /// 进行数据处理。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnInputOK_Click(object sender, EventArgs e)
        {
            if (this.rowMergeView1.Rows.Count <= 0)
            {
                // With no rows at all, the user gets a message and no calculation is tried.
                messageBox.Show(Program.LanguageInfoFD.FormMsgInfo.ErrTitle, Program.LanguageInfoFD.FormMsgInfo.DataMeasureNoRow, 3);
                return;
            }

            // The two results are created only once and then reused on later clicks, so values
            // from a previous click are still there when GetInputMeasureResultData runs.
            if (null == this.MeasureResult)
            {
                this.MeasureResult = new ADCP_MEASURE_RESULT[2];
                this.MeasureResult[0] = new ADCP_MEASURE_RESULT(true);
                this.MeasureResult[1] = new ADCP_MEASURE_RESULT(true);
            }

            // On false this returns without its own message.
            if (false == GetInputMeasureResultData())
            {
                return;
            }
            
            // 判断数据是否准确.
            if (null == this.MeasureResult) 
            {
                goto ERROR_PROCESS;
            }

            if (this.MeasureResult.Length != 2)
            {
                goto ERROR_PROCESS;
            }

            // Each of the two measurement results needs an index of at least 2 before the matrix
            // can be computed.
            if (this.MeasureResult[0].index < 2)
            {
                goto ERROR_PROCESS;
            }

            if (this.MeasureResult[1].index < 2)
            {
                goto ERROR_PROCESS;
            }

            // 计算并显示结果
            float[] matrixValue = new float[16];
            float[] alpha_Dev = new float[4];
            float[] beta_Dev = new float[4];
            // The three arrays are filled by CalculateBeamCoorectMatrix, so they must be allocated with
            // these sizes first.
            if (!FCollector.Functions.DeviceTest.CalculateBeamCoorectMatrix(this.MeasureResult, matrixValue, alpha_Dev, beta_Dev))
            {
                // If the calculation fails, neither stored matrix nor any text box is updated.
                messageBox.Show(Program.LanguageInfoFD.FormMsgInfo.ErrTitle, Program.LanguageInfoFD.FormMsgInfo.CalErr, 3);
                return;
            }

            // Tab 0 updates MatrixCorrect; any other tab updates MatrixCorrectLow. Only one of the
            // two is replaced per click.
            if (0 != tabData.SelectedIndex)
            {
                // Clone gives the stored matrix its own array, separate from the local buffer
                // passed to the calculation.
                this.MatrixCorrectLow = (float[])matrixValue.Clone();
                ShowMatrixValue1(this.MatrixCorrectLow);
            }
            else
            {
                this.MatrixCorrect = (float[])matrixValue.Clone();
                ShowMatrixValue1(this.MatrixCorrect);
            }

            // The deviations are shown for whichever tab was used, overwriting the ones shown
            // before.
            ShowAlphaBetaInfo(alpha_Dev, beta_Dev);
            return;

        // Reached only by the goto checks above; the normal path returns before this.
        ERROR_PROCESS:
            messageBox.Show(Program.LanguageInfoFD.FormMsgInfo.ErrTitle, Program.LanguageInfoFD.FormMsgInfo.DataErr, 3);
        }


        /// <summary>
        /// 显示Alpha/Beta的偏差信息.
        /// </summary>
        private void ShowAlphaBetaInfo(float[] alpha_Dev, float[] beta_Dev)
        {
            // alpha_Dev[0..3] go to tbxColum16..19 and beta_Dev[0..3] go to tbxColum20..23. The
            // order of the assignments does not matter.
            this.tbxColum17.Text = this.GetFixFormatValue(alpha_Dev[1]);
            this.tbxColum19.Text = this.GetFixFormatValue(alpha_Dev[3]);
            this.tbxColum18.Text = this.GetFixFormatValue(alpha_Dev[2]);

            this.tbxColum23.Text = this.GetFixFormatValue(beta_Dev[3]);
            this.tbxColum22.Text = this.GetFixFormatValue(beta_Dev[2]);
            this.tbxColum21.Text = this.GetFixFormatValue(beta_Dev[1]);
            this.tbxColum16.Text = this.GetFixFormatValue(alpha_Dev[0]);
            this.tbxColum20.Text = this.GetFixFormatValue(beta_Dev[0]);
        }

        /// <summary>
        /// 将显示的格式控制为#.###, 在精度取值的情况下，有可能出现#.###E+123这种科学计算格式，不方便观察.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private string GetFixFormatValue(float value)
        {
            string returnValue = "";
            // The pattern gives up to six decimals and no forced leading digit, so 1.23456789f
            // gives "1.234568", 0.5 gives ".5" and -0.25 gives "-.25".
            returnValue = value.ToString("#.######");
            // Exact zero would format as an empty string under this pattern, so it is replaced
            // with "0.000".
            if ( value == 0.00f )
            {
                returnValue = "0.000";
            }

            return returnValue;
        }
    }
}
