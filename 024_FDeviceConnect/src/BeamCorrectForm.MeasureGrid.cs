/*
 * Handles the measurement-grid side of the beam correction form: radio buttons pick a correction
 * method code, two buttons switch which panel sits in the group box, and grid buttons add, clear,
 * delete and parse rows of angle, count, two boat velocities and heading. The confirm handler
 * first checks that the grid has rows. It then calls GetInputMeasureResultData on a two-element
 * MeasureResult array and requires each element's index to be at least 2. It hands the array to
 * OutMathMatrixNum, which yields a 16-value matrix plus two four-value Sv arrays. On success the
 * matrix is kept in MatrixCorrect and shown, the Sv values are logged, and the send button is
 * clicked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FCollector.DataStruct;
using FDeviceConnect;

namespace FDeviceConnect
{
    public partial class BeamCorrectForm : Form
    {
        #region 值初始化
        /// <summary>
        /// Maps the checked radio button's Name to the correction method code: OnlyDirectionAdjust
        /// gives 0, OnlyPitchingAdjust 1, FourPointsMethod 2, and any other name falls back to 1.
        /// ChangeAngleTypeValue is then called with that code.
        /// </summary>
        private void rdbtn_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton radBtn = sender as RadioButton;
            string tag = null;
            // CheckedChanged also fires on the button being unchecked; the Checked test makes only
            // the newly selected button act, so the code is set once per switch.
            if (radBtn != null && radBtn.Checked)
            {
                tag = radBtn.Name;
                if (tag == "OnlyDirectionAdjust")
                {
                    CoorectMenthd = 0;
                    ChangeAngleTypeValue(CoorectMenthd);
                }
                else
                {
                    if (tag == "OnlyPitchingAdjust")
                    {
                        CoorectMenthd = 1;
                        ChangeAngleTypeValue(CoorectMenthd);
                    }
                    else
                    {
                        if (tag == "FourPointsMethod")
                        {
                            CoorectMenthd = 2;
                            ChangeAngleTypeValue(CoorectMenthd);
                        }
                        else
                        {
                            CoorectMenthd = 1;
                            ChangeAngleTypeValue(CoorectMenthd);
                        }
                    }
                }
            }
        }
        #endregion

        #region 控件事件
        /// <summary>
        /// Acts as a two-tab switch. Both panels are hidden, the group box is emptied and both
        /// buttons are reset to a plain borderless look. Then only the panel matching the clicked
        /// button's Name is added back, and the clicked button is drawn bold on white with a
        /// one-pixel border.
        /// </summary>
        private void btn_Click(object sender, EventArgs e)
        {
            Button btn = sender as Button;
            if (btn != null)
            {
                pnlInputData.Visible = false;
                pnlCorrectSend.Visible = false;
                gbxContainer.Controls.Clear();
                btnInputData.FlatAppearance.BorderSize = 0;
                btnCorrectSend.FlatAppearance.BorderSize = 0;
                Font NormalFont = new Font("微软雅黑", 9.0F, FontStyle.Regular);
                btnInputData.Font = NormalFont;
                btnCorrectSend.Font = NormalFont;
                btnInputData.BackColor = SystemColors.Control;
                btnCorrectSend.BackColor = SystemColors.Control;
                // Read before any panel is added so pnlCorrectSend can be placed exactly where the
                // input panel sits, giving both panels the same spot in the group box.
                Point p = pnlInputData.Location;
                if (btn.Name == "btnInputData")
                {
                    pnlInputData.Visible = true;
                    gbxContainer.Controls.Add(pnlInputData);
                }
                else
                {
                    if (btn.Name == "btnCorrectSend")
                    {
                        pnlCorrectSend.Visible = true;
                        pnlCorrectSend.Location = p;
                        gbxContainer.Controls.Add(pnlCorrectSend);
                    }
                }
                // Runs for any Button sender; a name matching neither branch leaves the group box
                // empty but still highlights the button.
                btn.FlatAppearance.BorderSize = 1;
                Font SelectedFont = new Font("微软雅黑", 9.0F, FontStyle.Bold);
                btn.Font = SelectedFont;
                btn.BackColor = Color.White;
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            DataGridViewAddRow();
        }

        /// <summary>
        /// Appends one blank row for the user to fill in; its cells start with null values, which
        /// GetDataGridViewAllData skips.
        /// </summary>
        private void DataGridViewAddRow()
        {
            DataGridViewRow dataRowTmp = new DataGridViewRow();
            rowMergeView1.Rows.Add(dataRowTmp);
        }

        /// <summary>
        /// Runs the parse only when rows exist; parse errors are reported through the error
        /// callback inside GetDataGridViewAllData.
        /// </summary>
        private void btnDataCheck_Click(object sender, EventArgs e)
        {
            if (rowMergeView1.RowCount > 0)
            {
                GetDataGridViewAllData();
            }
        }

        /// <summary>
        /// Builds one SurInfo per grid row, reading columns 0 to 4 as Angle, SurNum, BoatVel_GGA,
        /// BoatVel_Btm and Heading. A null cell leaves the value from new SurInfo(true) untouched.
        /// </summary>
        private List<SurInfo> GetDataGridViewAllData()
        {
            List<SurInfo> Datas = new List<SurInfo>();

            try
            {
                if (rowMergeView1.RowCount > 0)
                {
                    for (int i = 0; i < rowMergeView1.RowCount; i++)
                    {
                        SurInfo data = new SurInfo(true);
                        string strTemp = "";
                        if (rowMergeView1.Rows[i].Cells[0].Value != null)
                        {
                            strTemp = rowMergeView1.Rows[i].Cells[0].Value.ToString();
                            // The angle is taken only when the text has a degree sign, and the
                            // part before the first one is parsed, so "12.5°" gives 12.5 while a
                            // plain "12.5" leaves Angle unset.
                            if (strTemp.Contains("°"))
                            {
                                var indexOf = strTemp.IndexOf("°");
                                data.Angle = float.Parse(strTemp.Remove(indexOf));
                            }
                        }
                        if (rowMergeView1.Rows[i].Cells[1].Value != null)
                        {
                            strTemp = rowMergeView1.Rows[i].Cells[1].Value.ToString();
                            // float.Parse throws on empty or non-numeric text; that jumps to the
                            // catch, stops the loop, and leaves Datas holding only the rows
                            // already finished.
                            data.SurNum = float.Parse(strTemp);
                        }
                        if (rowMergeView1.Rows[i].Cells[2].Value != null)
                        {
                            strTemp = rowMergeView1.Rows[i].Cells[2].Value.ToString();
                            data.BoatVel_GGA = float.Parse(strTemp);
                        }
                        if (rowMergeView1.Rows[i].Cells[3].Value != null)
                        {
                            strTemp = rowMergeView1.Rows[i].Cells[3].Value.ToString();
                            data.BoatVel_Btm = float.Parse(strTemp);
                        }
                        if (rowMergeView1.Rows[i].Cells[4].Value != null)
                        {
                            strTemp = rowMergeView1.Rows[i].Cells[4].Value.ToString();
                            data.Heading = float.Parse(strTemp);
                        }
                        Datas.Add(data);
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                // The error position is built through reflection from the namespace, the full type
                // name and the method name joined by dots. It is passed with the exception to the
                // callback only if one is attached.
                string nmsp = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace;
                string clsname = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
                string method = System.Reflection.MethodBase.GetCurrentMethod().Name;
                var errPos = nmsp + "." + clsname + "." + method;
                IFlowSys.SendCurRunnningErrInfo?.Invoke(errPos, e);
            }
            // Returns an empty list when the grid has no rows.
            return Datas;
        }


        private void btnDataClear_Click(object sender, EventArgs e)
        {
            rowMergeView1.Rows.Clear();
        }

        /// <summary>
        /// Removes only the first entry of SelectedRows even when several are selected. With rows
        /// present but none selected the user gets the MsgBcf06 message, and an empty grid does
        /// nothing.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (rowMergeView1.RowCount > 0)
            {
                DataGridViewSelectedRowCollection selectedRows = rowMergeView1.SelectedRows;
                if (selectedRows.Count > 0)
                {
                    rowMergeView1.Rows.Remove(selectedRows[0]);
                }
                else
                {
                    MessageBox.Show(FCollector.DataStruct.Language.MsgBcf06);
                }
            }
        }

        /// <summary>
        /// Passing true subscribes textBox1_TextChanged to all sixteen tbxColum boxes, and false
        /// unsubscribes it. Each += adds another subscription, so calling with true twice makes the
        /// handler run twice per change until a matching false call removes one.
        /// </summary>
        private void TextBox_TextChange(bool isCon)
        {
            if (isCon)
            {
                tbxColum00.TextChanged += new EventHandler(textBox1_TextChanged);
                tbxColum01.TextChanged += new EventHandler(textBox1_TextChanged);
                tbxColum02.TextChanged += new EventHandler(textBox1_TextChanged);
                tbxColum03.TextChanged += new EventHandler(textBox1_TextChanged);
                tbxColum04.TextChanged += new EventHandler(textBox1_TextChanged);
                tbxColum05.TextChanged += new EventHandler(textBox1_TextChanged);
                tbxColum06.TextChanged += new EventHandler(textBox1_TextChanged);
                tbxColum07.TextChanged += new EventHandler(textBox1_TextChanged);
                tbxColum08.TextChanged += new EventHandler(textBox1_TextChanged);
                tbxColum09.TextChanged += new EventHandler(textBox1_TextChanged);
                tbxColum10.TextChanged += new EventHandler(textBox1_TextChanged);
                tbxColum11.TextChanged += new EventHandler(textBox1_TextChanged);
                tbxColum12.TextChanged += new EventHandler(textBox1_TextChanged);
                tbxColum13.TextChanged += new EventHandler(textBox1_TextChanged);
                tbxColum14.TextChanged += new EventHandler(textBox1_TextChanged);
                tbxColum15.TextChanged += new EventHandler(textBox1_TextChanged);
            }
            else
            {
                tbxColum00.TextChanged -= new EventHandler(textBox1_TextChanged);
                tbxColum01.TextChanged -= new EventHandler(textBox1_TextChanged);
                tbxColum02.TextChanged -= new EventHandler(textBox1_TextChanged);
                tbxColum03.TextChanged -= new EventHandler(textBox1_TextChanged);
                tbxColum04.TextChanged -= new EventHandler(textBox1_TextChanged);
                tbxColum05.TextChanged -= new EventHandler(textBox1_TextChanged);
                tbxColum06.TextChanged -= new EventHandler(textBox1_TextChanged);
                tbxColum07.TextChanged -= new EventHandler(textBox1_TextChanged);
                tbxColum08.TextChanged -= new EventHandler(textBox1_TextChanged);
                tbxColum09.TextChanged -= new EventHandler(textBox1_TextChanged);
                tbxColum10.TextChanged -= new EventHandler(textBox1_TextChanged);
                tbxColum11.TextChanged -= new EventHandler(textBox1_TextChanged);
                tbxColum12.TextChanged -= new EventHandler(textBox1_TextChanged);
                tbxColum13.TextChanged -= new EventHandler(textBox1_TextChanged);
                tbxColum14.TextChanged -= new EventHandler(textBox1_TextChanged);
                tbxColum15.TextChanged -= new EventHandler(textBox1_TextChanged);
            }
        }
        #endregion

        #region 复杂方法
        /// <summary>
        /// Aborts with MsgBcf05 when the grid is empty, before any result state is touched.
        /// </summary>
        private void btnInputOK_Click(object sender, EventArgs e)
        {
            if (rowMergeView1.RowCount <= 0)
            {
                MessageBox.Show(FCollector.DataStruct.Language.MsgBcf05);
                return;
            }
            // Creates the two result slots only on first use; later calls reuse the existing array
            // and whatever it already holds.
            if (MeasureResult == null)
            {
                MeasureResult = new ADCP_MEASURE_RESULT[2];
                MeasureResult[0] = new ADCP_MEASURE_RESULT(true);
                MeasureResult[1] = new ADCP_MEASURE_RESULT(true);
            }
            GetInputMeasureResultData();
            // Each of the two results must have an index of at least 2 before the matrix step;
            // otherwise MsgBcf07 is shown and MatrixCorrect is left as it was.
            if ((MeasureResult == null) || (MeasureResult.Length != 2) || (MeasureResult[0].index < 2) || (MeasureResult[1].index < 2))
            {
                MessageBox.Show(FCollector.DataStruct.Language.MsgBcf07);
                return;
            }
            // Buffers passed to OutMathMatrixNum, whose contents are read afterwards as its
            // outputs: 16 matrix values and two 4-value Sv arrays.
            float[] a = new float[16];
            float[] Sv1 = new float[4];
            float[] Sv2 = new float[4];
            if (OutMathMatrixNum(MeasureResult, a, Sv1, Sv2))
            {
                // Only a successful call replaces MatrixCorrect, and it stores a copy rather than
                // the local buffer; on failure MsgBcf08 is shown and the previous matrix stays.
                MatrixCorrect = (float[])a.Clone();
            }
            else
            {
                MessageBox.Show(FCollector.DataStruct.Language.MsgBcf08);
                return;
            }
            ShowMatrixValue1();
            // Each Sv line lists its four values separated by four spaces and ends with CRLF
            // before being appended to the log box.
            string ShowSv1Infos = "Sv1值：" + Sv1[0].ToString() + "    " + Sv1[1].ToString() + "    " + Sv1[2].ToString() + "    " + Sv1[3].ToString() + "\r\n";
            string ShowSv2Infos = "Sv2值：" + Sv2[0].ToString() + "    " + Sv2[1].ToString() + "    " + Sv2[2].ToString() + "    " + Sv2[3].ToString() + "\r\n";
            tbxInfos.AppendText(ShowSv1Infos);
            tbxInfos.AppendText(ShowSv2Infos);
            // Raises btnCorrectSend's Click, so its Click handlers run as if the user had pressed
            // it.
            btnCorrectSend.PerformClick();
        }
        #endregion
    }
}
