/*
 * Loads the flow system's water and bottom coefficients and its beam transformation matrices into
 * this dialog, and writes edited values back when Apply is clicked. InitData chooses where the
 * matrices come from. With custom matrices enabled it uses the stored system matrices. Otherwise
 * it uses the survey line's matrices or the last ping's correction matrix. The 16-element arrays
 * MatrixCorrect and MatrixCorrectLow are shared by InitData, the display routines and
 * btApply_Click. Matrices are inverted on load and, when invertible, inverted again on apply, so
 * the values stored are the inverse of those shown.
 */
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using HCollector;
using FCollector.DataStruct;
using FCollector;
using static FCollector.DataStruct.IFlowSys;

namespace ParamManager
{
    public partial class CoefficientSet : Form
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitData()
        {
            this.numWaterCoff.Value = (decimal)IFowTask.SysPara.watercoeff;
            this.numBtmCoff.Value = (decimal)IFowTask.SysPara.bottomcoeff;
            // Both buffers start as 16-element arrays; the branches below replace each one with a
            // clone, an inverse or null.
            this.MatrixCorrect = new float[16];
            this.MatrixCorrectLow = new float[16];

            // The three ADCP modes keep the second tab page, and ADCPTrack opens on it; every
            // other mode detaches that page by clearing its Parent. The Count check avoids
            // indexing a page that has already been removed.
            if ((this.workmode == iFlowWorkMode.ADCPCross) || (this.workmode == iFlowWorkMode.ADCPNav) || (this.workmode == iFlowWorkMode.ADCPTrack))
            {
                this.tsmiTransfer.Visible = false;
                if (this.workmode == iFlowWorkMode.ADCPTrack)
                {
                    this.tabMatrixCorrect.SelectedTab = this.tabMatrixCorrect.TabPages[1];
                }
            }
            else if (this.tabMatrixCorrect.TabPages.Count > 1)
            {
                this.tabMatrixCorrect.TabPages[1].Parent = null;
            }

            // When enableFlag is false, the checkbox is forced off whatever CustMtx holds, so
            // matrix editing stays disabled.
            if (this.enableFlag)
            {
                this.cbxBeamCorrect.Checked = IFowTask.CustMtx;
                this.SetBeamCorrectMatrixEnable(this.cbxBeamCorrect.Checked);
            }
            else
            {
                this.cbxBeamCorrect.Checked = false;
                this.SetBeamCorrectMatrixEnable(false);
            }

            // In the custom path, each stored matrix is cloned and then inverted, so the dialog
            // works on its own array; a missing system matrix leaves the field null.
            if (this.enableFlag && IFowTask.CustMtx)
            {
                if (IFowTask.SysPara.Trans_Matrix != null)
                {
                    this.MatrixCorrect = (float[])IFowTask.SysPara.Trans_Matrix.Clone();
                    this.MatrixCorrect = MathUtil.GetMatrixInverse(this.MatrixCorrect);
                }
                else
                {
                    this.MatrixCorrect = null;
                }

                if (IFowTask.Trans_Matrix_Low != null)
                {
                    this.MatrixCorrectLow = (float[])IFowTask.Trans_Matrix_Low.Clone();
                    this.MatrixCorrectLow = MathUtil.GetMatrixInverse(this.MatrixCorrectLow);
                }
                else
                {
                    this.MatrixCorrectLow = null;
                }
            }
            else
            {
                // Fallback order is the survey line's high matrix, then the last ping's correction
                // matrix (only outside the ADCP modes), and otherwise null.
                if ((this.fSurveyLine != null) && (this.fSurveyLine.MatrixCorrectHigh != null))
                {
                    this.MatrixCorrect = (float[])this.fSurveyLine.MatrixCorrectHigh.Clone();
                }
                else if ((this.fSurveyLine != null)
                    && (this.fSurveyLine.LastPingData != null) && (this.fSurveyLine.LastPingData.OriADPData.CorrMatrix != null)
                    && (this.workmode != iFlowWorkMode.ADCPCross)
                    && (this.workmode != iFlowWorkMode.ADCPNav)
                    && (this.workmode != iFlowWorkMode.ADCPTrack))
                {
                    this.MatrixCorrect = (float[])this.fSurveyLine.LastPingData.OriADPData.CorrMatrix.Value.Clone();
                }
                else
                {
                    this.MatrixCorrect = null;
                }

                // Unlike the custom path, fallback matrices are inverted only when MtxChange is
                // set.
                if ((this.MatrixCorrect != null) && IFowTask.MtxChange)
                {
                    this.MatrixCorrect = MathUtil.GetMatrixInverse(this.MatrixCorrect);
                }

                if ((this.fSurveyLine != null) && (this.fSurveyLine.MatrixCorrectLow != null))
                {
                    this.MatrixCorrectLow = (float[])this.fSurveyLine.MatrixCorrectLow.Clone();
                    if (IFowTask.MtxChange)
                    {
                        this.MatrixCorrectLow = MathUtil.GetMatrixInverse(this.MatrixCorrectLow);
                    }
                }
                else
                {
                    this.MatrixCorrectLow = null;
                }
            }

            this.ShowMatrixValue();
            this.ShowMatrixValueMinor();
            // Outside developer mode the beam-correct group is hidden, although the checkbox state
            // was already set above.
            if (!iFlowWareSetting.DeveloperMode)
            {
                this.gbxBeamCorrect.Visible = false;
            }
        }

        /// <summary>
        /// Turns the coefficient group and the beam-correct checkbox on or off together.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void EnableSet(bool enable)
        {
            this.groupBox1.Enabled = enable;
            this.cbxBeamCorrect.Enabled = enable;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool MatrixIsEqual(float[] matrix1, float[] matrix2)
        {
            // Returns true only for two non-empty arrays of equal length whose elements all
            // compare equal with ==. For example, {1,2} and {1,3} stop at index 1 and return
            // false, and two empty arrays return false.
            bool isEqual = false;
            int index = 0;
            if ((matrix1.Length != matrix2.Length) || (matrix2.Length == 0))
            {
            }
            else
            {
                isEqual = true;
                while (index < matrix1.Length)
                {
                    if (matrix1[index] != matrix2[index])
                    {
                        isEqual = false;
                        break;
                    }
                    index++;
                }
            }
            return isEqual;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btApply_Click(object sender, EventArgs e)
        {
            // Both coefficients are saved whether or not custom matrices are enabled.
            IFowTask.SysPara.watercoeff = (double)this.numWaterCoff.Value;
            IFowTask.SysPara.bottomcoeff = (double)this.numBtmCoff.Value;
            if (IFowTask.CustMtx)
            {
                this.GetMatrixValue();
                // The shown matrix is inverted back before storing only when it is invertible; a
                // singular matrix is stored exactly as entered.
                if (MathUtil.IsInvertible(this.MatrixCorrect))
                {
                    this.MatrixCorrect = MathUtil.GetMatrixInverse(this.MatrixCorrect);
                }
                IFowTask.SysPara.Trans_Matrix = (float[])this.MatrixCorrect.Clone();

                // The low matrix is written only in the ADCP modes, the same modes in which
                // InitData keeps the second tab page.
                if ((this.workmode == iFlowWorkMode.ADCPCross) || (this.workmode == iFlowWorkMode.ADCPNav) || (this.workmode == iFlowWorkMode.ADCPTrack))
                {
                    if (MathUtil.IsInvertible(this.MatrixCorrectLow))
                    {
                        this.MatrixCorrectLow = MathUtil.GetMatrixInverse(this.MatrixCorrectLow);
                    }
                    IFowTask.Trans_Matrix_Low = (float[])this.MatrixCorrectLow.Clone();
                }
            }
            this.Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void numBtmCoff_Validated(object sender, EventArgs e)
        {
            // Runs after validation; if the box was left blank, it is filled in again so the
            // control does not stay empty.
            UpDownBase upDown = this.numBtmCoff;
            if (string.IsNullOrEmpty(upDown.Text))
            {
                this.numBtmCoff.Value = decimal.One;
                upDown.Text = 8.ToString();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void numWaterCoff_Validated(object sender, EventArgs e)
        {
            UpDownBase upDown = this.numWaterCoff;
            if (string.IsNullOrEmpty(upDown.Text))
            {
                this.numWaterCoff.Value = decimal.One;
                upDown.Text = 8.ToString();
            }
        }
    }
}
