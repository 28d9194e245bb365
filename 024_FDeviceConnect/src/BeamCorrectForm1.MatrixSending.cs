/*
 * Handles the beam-correction matrix on this form: it moves 16 float values between text boxes and
 * the MatrixCorrect and MatrixCorrectLow arrays, and sends the chosen array to the device.
 * btnSending_Click picks the array from cbWorkMode, fills it with a GetMatrixValue method, and
 * checks it with IsOverLimit or IsZeroMatrix. Only then does it set the analyzer state and call
 * SendBeamMatrixCorrect. BeamCorrectInfos lets any thread post a status line to tbxInfos.
 */
using FCollector;
using FCollector.DataStruct;
using System;
using System.Collections.Concurrent;
using System.Windows.Forms;
using FDeviceDriver;
using HCollector;

namespace FDeviceConnect
{
    /// <summary>
    /// 矩阵的校验
    /// </summary>
    public partial class BeamCorrectForm1 : Form
    {
        /// <summary>
        /// Writes the 16 elements of MatrixCorrectLow into tbxColum124 through tbxColum139 with
        /// three decimals, so 1.23456f shows as "1.235". An element equal to zero leaves its box as
        /// it was, so older text stays visible.
        /// </summary>
        private void ShowMatrixValueMinor()
        {
            if (MatrixCorrectLow[0] == 0) { }
            else tbxColum124.Text = MatrixCorrectLow[0].ToString("F3");
            if (MatrixCorrectLow[1] == 0) { }
            else tbxColum125.Text = MatrixCorrectLow[1].ToString("F3");
            if (MatrixCorrectLow[2] == 0) { }
            else tbxColum126.Text = MatrixCorrectLow[2].ToString("F3");
            if (MatrixCorrectLow[3] == 0) { }
            else tbxColum127.Text = MatrixCorrectLow[3].ToString("F3");
            if (MatrixCorrectLow[4] == 0) { }
            else tbxColum128.Text = MatrixCorrectLow[4].ToString("F3");
            if (MatrixCorrectLow[5] == 0) { }
            else tbxColum129.Text = MatrixCorrectLow[5].ToString("F3");
            if (MatrixCorrectLow[6] == 0) { }
            else tbxColum130.Text = MatrixCorrectLow[6].ToString("F3");
            if (MatrixCorrectLow[7] == 0) { }
            else tbxColum131.Text = MatrixCorrectLow[7].ToString("F3");
            if (MatrixCorrectLow[8] == 0) { }
            else tbxColum132.Text = MatrixCorrectLow[8].ToString("F3");
            if (MatrixCorrectLow[9] == 0) { }
            else tbxColum133.Text = MatrixCorrectLow[9].ToString("F3");
            if (MatrixCorrectLow[10] == 0) { }
            else tbxColum134.Text = MatrixCorrectLow[10].ToString("F3");
            if (MatrixCorrectLow[11] == 0) { }
            else tbxColum135.Text = MatrixCorrectLow[11].ToString("F3");
            if (MatrixCorrectLow[12] == 0) { }
            else tbxColum136.Text = MatrixCorrectLow[12].ToString("F3");
            if (MatrixCorrectLow[13] == 0) { }
            else tbxColum137.Text = MatrixCorrectLow[13].ToString("F3");
            if (MatrixCorrectLow[14] == 0) { }
            else tbxColum138.Text = MatrixCorrectLow[14].ToString("F3");
            // The last element, index 15, maps to tbxColum139, which keeps the fixed offset of 124
            // between index and box number.
            if (MatrixCorrectLow[15] == 0) { }
            else tbxColum139.Text = MatrixCorrectLow[15].ToString("F3");
        }

        /// <summary>
        /// Parses tbxColum00 through tbxColum15 into MatrixCorrect in index order, using the
        /// current culture. Empty or non-numeric text throws FormatException at that box. The
        /// earlier elements are already overwritten by then, so the array can be left half updated.
        /// </summary>
        private void GetMatrixValue1()
        {
            // The double is narrowed to float, so a value beyond float range becomes infinity.
            MatrixCorrect[0] = (float)Convert.ToDouble(tbxColum00.Text);
            MatrixCorrect[1] = (float)Convert.ToDouble(tbxColum01.Text);
            MatrixCorrect[2] = (float)Convert.ToDouble(tbxColum02.Text);
            MatrixCorrect[3] = (float)Convert.ToDouble(tbxColum03.Text);
            MatrixCorrect[4] = (float)Convert.ToDouble(tbxColum04.Text);
            MatrixCorrect[5] = (float)Convert.ToDouble(tbxColum05.Text);
            MatrixCorrect[6] = (float)Convert.ToDouble(tbxColum06.Text);
            MatrixCorrect[7] = (float)Convert.ToDouble(tbxColum07.Text);
            MatrixCorrect[8] = (float)Convert.ToDouble(tbxColum08.Text);
            MatrixCorrect[9] = (float)Convert.ToDouble(tbxColum09.Text);
            MatrixCorrect[10] = (float)Convert.ToDouble(tbxColum10.Text);
            MatrixCorrect[11] = (float)Convert.ToDouble(tbxColum11.Text);
            MatrixCorrect[12] = (float)Convert.ToDouble(tbxColum12.Text);
            MatrixCorrect[13] = (float)Convert.ToDouble(tbxColum13.Text);
            MatrixCorrect[14] = (float)Convert.ToDouble(tbxColum14.Text);
            MatrixCorrect[15] = (float)Convert.ToDouble(tbxColum15.Text);
        }

        /// <summary>
        /// Reads the same 16 boxes as GetMatrixValue1 but fills MatrixCorrectLow instead. Which
        /// array gets the screen values depends only on which method the caller runs.
        /// </summary>
        private void GetMatrixValue2()
        {
            MatrixCorrectLow[0] = (float)Convert.ToDouble(tbxColum00.Text);
            MatrixCorrectLow[1] = (float)Convert.ToDouble(tbxColum01.Text);
            MatrixCorrectLow[2] = (float)Convert.ToDouble(tbxColum02.Text);
            MatrixCorrectLow[3] = (float)Convert.ToDouble(tbxColum03.Text);
            MatrixCorrectLow[4] = (float)Convert.ToDouble(tbxColum04.Text);
            MatrixCorrectLow[5] = (float)Convert.ToDouble(tbxColum05.Text);
            MatrixCorrectLow[6] = (float)Convert.ToDouble(tbxColum06.Text);
            MatrixCorrectLow[7] = (float)Convert.ToDouble(tbxColum07.Text);
            MatrixCorrectLow[8] = (float)Convert.ToDouble(tbxColum08.Text);
            MatrixCorrectLow[9] = (float)Convert.ToDouble(tbxColum09.Text);
            MatrixCorrectLow[10] = (float)Convert.ToDouble(tbxColum10.Text);
            MatrixCorrectLow[11] = (float)Convert.ToDouble(tbxColum11.Text);
            MatrixCorrectLow[12] = (float)Convert.ToDouble(tbxColum12.Text);
            MatrixCorrectLow[13] = (float)Convert.ToDouble(tbxColum13.Text);
            MatrixCorrectLow[14] = (float)Convert.ToDouble(tbxColum14.Text);
            MatrixCorrectLow[15] = (float)Convert.ToDouble(tbxColum15.Text);
        }

        /// <summary>
        /// Asks for confirmation, checks its preconditions, then parses, validates and sends one
        /// matrix for the current work mode.
        /// </summary>
        private void btnSending_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show("下发 校 正 值?", Properties.Resources.strTip, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

            // Cancel or closing the dialog ends the handler before anything is read or sent.
            if (result != DialogResult.OK)
            {
                return;
            }
            // These three checks return without any message, so a missing device, analyzer or
            // empty Frequency makes the click seem to do nothing.
            if (dev == null)
            {
                return;
            }
            if (dev.DataAnalyzer == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(FCollector.DataStruct.IFlowSys.Frequency))
            {
                return;
            }
            // Index 0 uses MatrixCorrect with mode argument 0. Every other index, including -1
            // when nothing is selected, falls to default and uses MatrixCorrectLow with mode
            // argument 1.
            switch (cbWorkMode.SelectedIndex)
            {
                case 0:
                    try
                    {
                        GetMatrixValue1();
                    }
                    catch (FormatException)
                    {
                        // The parse error is shown in tbxInfos, and nothing is sent.
                        tbxInfos.Text = "校正值格式错误，不能下发.";
                        return;
                    }
                    // When MtxChange is set, the matrix must pass IsOverLimit. Otherwise it must
                    // not be all zero per IsZeroMatrix. Only one of the two checks runs for a
                    // given click.
                    if (IFlowSys.IFowTask.MtxChange)
                    {
                        if (IsOverLimit(MatrixCorrect))
                        {
                            tbxInfos.Text = "校正值超过上限，不能下发.";
                            MatrixCorrect = (float[])MatrixCorrect.Clone();
                            return;
                        }
                    }
                    else if (IsZeroMatrix(MatrixCorrect))
                    {
                        messageBox.Show(Properties.Resources.strTip, "校正值超过上限，不能下发.", 3);
                        return;
                    }
                    // SendTimes and the analyzer State are set before SendBeamMatrixCorrect runs,
                    // so both already hold their new values during the send.
                    SendTimes = 0;
                    dev.DataAnalyzer.State = DeviceState.BeamCorrect;
                    dev.DataAnalyzer.SendBeamMatrixCorrect(dev.Comm, MatrixCorrect, 0);
                    break;
                default:
                    try
                    {
                        GetMatrixValue2();
                    }
                    catch (FormatException)
                    {
                        tbxInfos.Text = "校正值格式错误，不能下发.";
                        return;
                    }
                    // Same check order as case 0, applied to MatrixCorrectLow.
                    if (IFlowSys.IFowTask.MtxChange)
                    {
                        if (IsOverLimit(MatrixCorrectLow))
                        {
                            tbxInfos.Text = "校正值超过上限，不能下发.";
                            MatrixCorrectLow = (float[])MatrixCorrectLow.Clone();
                            return;
                        }
                    }
                    else if (IsZeroMatrix(MatrixCorrectLow))
                    {
                        messageBox.Show(Properties.Resources.strTip, "校正值超过上限，不能下发.", 3);
                        return;
                    }
                    SendTimes = 0;
                    dev.DataAnalyzer.State = DeviceState.BeamCorrect;
                    // Passes 1 so the send is marked as the non-zero work mode, unlike the 0 in
                    // case 0.
                    dev.DataAnalyzer.SendBeamMatrixCorrect(dev.Comm, MatrixCorrectLow, 1);
                    break;
            }
        }

        /// <summary>
        /// Puts a status text into tbxInfos from any thread.
        /// </summary>
        private void BeamCorrectInfos(string infos, bool isSend)
        {
            if (InvokeRequired)
            {
                // Invoke runs the same method on the UI thread and waits for it to finish. There
                // InvokeRequired is false, so the call goes on to set the text.
                Invoke(new EventHandler(delegate { BeamCorrectInfos(infos, isSend); }));
                return;
            }
            tbxInfos.Text = infos;
        }


    }


}
