/*
 * Loads the device's stored settings into the flow-setup controls of the parameter form: each
 * value is parsed out of an `iflowSendCMD` command string with `GetNumFromCommand`, scaled, and
 * converted to the unit set in `iHFlowSys.CurUnit` before display. `iflowSendCMD` and `line` must
 * be set before `ParametersInitial` runs, because every step reads one of them. The method also
 * writes back into `line.BackParam.EndCell`, and, depending on `m_State`, reads ADCP depth, bank
 * side and level type from `line.BackParam` instead of the commands. `EZToDataOutParams` runs
 * last, on the `xStr` string.
 */
using iHCollector.DataStruct;
using System;
using System.Windows.Forms;

namespace solviRio.SystemSet
{
    /// <summary>
    ///  设备参数界面.
    /// </summary>
    public partial class UserParamForm : Form
    {
        #region 流量设置

        /// <summary>
        /// 参数初始化.
        /// </summary>
        private void ParametersInitial()
        {
            // A failure at any step leaves the later controls at their designer defaults and the
            // rest of the form unfilled, so the catch shows the error instead of hiding it; keep
            // later steps independent of earlier ones.
            try
            {
                // `NumericUpDown.Value` throws `ArgumentOutOfRangeException` when the number lies
                // outside `Minimum`..`Maximum`, which jumps straight to the catch. Copying the
                // cell count into `EndCell` keeps the line's back parameters equal to what the
                // form shows.
                nudCellCount.Value = (decimal)GetNumFromCommand(iflowSendCMD.ini_WN == null ? iflowSendCMD.ini_WN : iflowSendCMD.ini_WN, 0);
                line.BackParam.EndCell = Convert.ToInt32(nudCellCount.Value);

                // The raw number is in hundredths. For example, 50 becomes 0.5f before unit
                // conversion. Both operands are float, so no integer division happens.
                float dvalue = GetNumFromCommand(iflowSendCMD.ini_WF == null ? iflowSendCMD.ini_WF : iflowSendCMD.ini_WF, 0) / 100;

                dvalue = (float)ConvertLengthUnit(dvalue, GetLengthUnit(iHCollector.DataStruct.iHFlowSys.CurUnit));
                cboBlindRange.Text = dvalue.ToString();

                int impulseNum = (int)GetNumFromCommand(iflowSendCMD.ini_WP == null ? iflowSendCMD.ini_WP : iflowSendCMD.ini_WP, 0);
                // A count found in the list is selected. Any other count is written as text so it
                // still shows.
                if (cboImpulseNumToWater.Items.Contains(impulseNum.ToString()))
                {
                    cboImpulseNumToWater.SelectedItem = impulseNum.ToString();
                }
                else
                {
                    cboImpulseNumToWater.Text = impulseNum.ToString();
                }

                dvalue = GetNumFromCommand(iflowSendCMD.ini_WS == null ? iflowSendCMD.ini_WS : iflowSendCMD.ini_WS, 0) / 100;

                dvalue = (float)ConvertLengthUnit(dvalue, GetLengthUnit(iHCollector.DataStruct.iHFlowSys.CurUnit));
                cboCellSize.Text = dvalue.ToString();

                dvalue = GetNumFromCommand(iflowSendCMD.ini_WV == null ? iflowSendCMD.ini_WV : iflowSendCMD.ini_WV, 0) / 100;

                dvalue = (float)ConvertSpeedUnit(dvalue, GetSpeedUnit(iHCollector.DataStruct.iHFlowSys.CurUnit));
                cboFuzzySpeed.Text = dvalue.ToString();

                // The combo items are strings, so the number is compared by its `ToString` form.
                cbVerticalPing.SelectedItem = GetNumFromCommand(iflowSendCMD.ini_VP == null ? iflowSendCMD.ini_VP : iflowSendCMD.ini_VP, 0).ToString();
                if (cbVerticalPing.SelectedItem == null)
                {
                    cbVerticalPing.SelectedItem = GetNumFromCommand(iflowSendCMD.ini_VP, 0).ToString();
                }

                numTimeoPing.Value = getTP(iflowSendCMD.ini_TP == null ? iflowSendCMD.ini_TP : iflowSendCMD.ini_TP);
                numTimeBetPings.Value = Convert.ToDecimal(getTE(iflowSendCMD.ini_TE == null ? iflowSendCMD.ini_TE : iflowSendCMD.ini_TE));
                cboImpulseNumToEarth.SelectedItem = GetNumFromCommand(iflowSendCMD.ini_IE, 0).ToString();
                numSal.Value = (decimal)GetNumFromCommand(iflowSendCMD.ini_ES == null ? iflowSendCMD.ini_ES : iflowSendCMD.ini_ES, 0);

                dvalue = GetNumFromCommand(iflowSendCMD.ini_EC, 0);
                dvalue = (float)ConvertSpeedUnit(dvalue, GetSpeedUnit(iHCollector.DataStruct.iHFlowSys.CurUnit));
                // `Math.Round` with no mode rounds half to even, so 1500.5 gives 1500.
                decimal soundSpeed = (decimal)Math.Round(dvalue);
                // The limits are widened before `Value` is set, so a device value outside the
                // designer range is shown instead of throwing. The same pattern is used for
                // transducer and ADCP depth.
                if (numSound.Maximum < soundSpeed)
                {
                    numSound.Maximum = soundSpeed;
                }
                if (numSound.Minimum > soundSpeed)
                {
                    numSound.Minimum = soundSpeed;
                }
                numSound.Value = soundSpeed;

                // The number is in hundredths. For example, 2350 shows as 23.5.
                numTemperature.Value = (decimal)(GetNumFromCommand(iflowSendCMD.ini_ET == null ? iflowSendCMD.ini_ET : iflowSendCMD.ini_ET, 0) / 100.0);

                dvalue = GetNumFromCommand(iflowSendCMD.ini_EP == null ? iflowSendCMD.ini_EP : iflowSendCMD.ini_EP, 0) / 100;
                numPitch.Value = (decimal)(dvalue);

                dvalue = GetNumFromCommand(iflowSendCMD.ini_ER == null ? iflowSendCMD.ini_ER : iflowSendCMD.ini_ER, 0) / 100;
                numRoll.Value = (decimal)(dvalue);

                // Unlike the other lengths, this one is in tenths. For example, 15 becomes 1.5
                // before conversion.
                dvalue = GetNumFromCommand(iflowSendCMD.ini_ED == null ? iflowSendCMD.ini_ED : iflowSendCMD.ini_ED, 0) / 10;

                dvalue = (float)ConvertLengthUnit(dvalue, GetLengthUnit(iHCollector.DataStruct.iHFlowSys.CurUnit));
                decimal transducerDepth = (decimal)dvalue;
                if (numTransducerDepth.Maximum < transducerDepth)
                {
                    numTransducerDepth.Maximum = transducerDepth;
                }
                if (numTransducerDepth.Minimum > transducerDepth)
                {
                    numTransducerDepth.Minimum = transducerDepth;
                }
                numTransducerDepth.Value = transducerDepth;

                // The fourth character of the string is used directly as the list index. A null
                // string, a string shorter than four characters, a non-digit, or an index beyond
                // the item count throws into the catch.
                cbVelType.SelectedIndex = Convert.ToInt32((iflowSendCMD.ini_EX == null ? iflowSendCMD.ini_EX : iflowSendCMD.ini_EX).Substring(3, 1));

                dvalue = GetNumFromCommand(iflowSendCMD.ini_WA == null ? iflowSendCMD.ini_WA : iflowSendCMD.ini_WA, 0);
                // The cast truncates toward zero, so 3.7 gives 3.
                numWA.Value = (int)dvalue;

                dvalue = GetNumFromCommand(iflowSendCMD.ini_WC == null ? iflowSendCMD.ini_WC : iflowSendCMD.ini_WC, 0);
                numWC.Value = (int)dvalue;

                numTN.Value = (decimal)GetNumFromCommand(iflowSendCMD.ini_TN == null ? iflowSendCMD.ini_TN : iflowSendCMD.ini_TN, 0);

                dvalue = GetNumFromCommand(iflowSendCMD.ini_IF == null ? iflowSendCMD.ini_IF : iflowSendCMD.ini_IF, 0);

                numPingNumMax.Value = (int)dvalue;

                dvalue = (float)GetNumFromCommand(iflowSendCMD.ini_CL == null ? iflowSendCMD.ini_CL : iflowSendCMD.ini_CL, 0);

                // Any nonzero value selects `rbOpen`. Only exactly zero after truncation selects
                // `rbClose`.
                if ((int)dvalue != 0)
                {
                    rbOpen.Checked = true;
                }
                else
                {
                    rbClose.Checked = true;
                }

                if ((int)GetNumFromCommand(iflowSendCMD.ini_IO == null ? iflowSendCMD.ini_IO : iflowSendCMD.ini_IO, 0) != 0)
                {
                    cbIsFlowCaculate.Checked = true;
                }
                else
                {
                    cbIsFlowCaculate.Checked = false;
                }

                cbDataFormat.SelectedItem = iflowSendCMD.ini_PD == null ? iflowSendCMD.ini_PD : iflowSendCMD.ini_PD;

                if (cbDataFormat.SelectedItem == null)
                {
                    cbDataFormat.SelectedItem = iflowSendCMD.ini_PD;
                }

                // Only whether the command string exists decides these checkboxes. Its contents
                // are not read.
                if (string.IsNullOrEmpty(this.iflowSendCMD.ini_LV) == false)
                {
                    cbFlowZero.Checked = true;
                }
                else
                {
                    cbFlowZero.Checked = false;
                }
                if (string.IsNullOrEmpty(iflowSendCMD.ini_FR) == false)
                {
                    cbSaveParam.Checked = true;
                }
                else
                {
                    cbSaveParam.Checked = false;
                }

                // Index 0 is the default. When both `FN` and `MN` are present, `FN` wins and sets
                // index 1 with its count.
                cmbDataType.SelectedIndex = 0;
                if (string.IsNullOrEmpty(iflowSendCMD.ini_MN) == false || string.IsNullOrEmpty(iflowSendCMD.ini_FN) == false)
                {
                    chkSaveData.Checked = true;
                    if (string.IsNullOrEmpty(iflowSendCMD.ini_FN) == false)
                    {
                        cmbDataType.SelectedIndex = 1;
                        nudMsMzNum.Value = (decimal)GetNumFromCommand(iflowSendCMD.ini_FN, 0);
                    }
                    else
                    {
                        cmbDataType.SelectedIndex = 0;
                        nudMsMzNum.Value = (decimal)GetNumFromCommand(iflowSendCMD.ini_MN, 0);
                    }
                }
                else
                {
                    chkSaveData.Checked = false;
                }

                // States 1, 2 and 3 take ADCP depth, bank and level type from the line's back
                // parameters. Every other state reads them from the stored commands or the
                // `LevelType` field.
                bool useLineParam = m_State == 1 || m_State == 2 || m_State == 3;

                if (useLineParam)
                {
                    dvalue = line.BackParam.ZADCP;
                }
                else
                {
                    dvalue = GetNumFromCommand(iflowSendCMD.ini_IE == null ? iflowSendCMD.ini_IE : iflowSendCMD.ini_IE, 0);
                }

                // The conversion applies to both sources, so `ZADCP` is treated as being in the
                // same base unit as the command value.
                dvalue = (float)ConvertLengthUnit(dvalue, GetLengthUnit(iHCollector.DataStruct.iHFlowSys.CurUnit));
                decimal adcpDepth = (decimal)dvalue;
                if (numADCPDepth.Maximum < adcpDepth)
                {
                    numADCPDepth.Maximum = adcpDepth;
                }
                if (numADCPDepth.Minimum > adcpDepth)
                {
                    numADCPDepth.Minimum = adcpDepth;
                }
                numADCPDepth.Value = adcpDepth;

                if (useLineParam)
                {
                    // Only a bank value of exactly 1 checks `abRight`. Any other value leaves it
                    // unchecked.
                    abRight.Checked = line.BackParam.Ibank == 1;
                    cbLevel.SelectedIndex = line.BackParam.LevelType;
                }
                else
                {
                    abRight.Checked = GetNumFromCommand(iflowSendCMD.ini_IB == null ? iflowSendCMD.ini_IB : iflowSendCMD.ini_IB, 0) == 1;
                    // An empty `LevelType` selects the first level. A non-numeric string throws
                    // `FormatException`, and an index beyond the items throws
                    // `ArgumentOutOfRangeException`; both are caught below.
                    cbLevel.SelectedIndex = string.IsNullOrEmpty(LevelType) ? 0 : Convert.ToInt32(LevelType);
                }

                // This runs only if every earlier step succeeded.
                EZToDataOutParams(iflowSendCMD.xStr);
            }
            catch (Exception ex)
            {
                // Only the exception message is shown. The form stays open with whatever was
                // filled before the failure.
                MessageBox.Show(ex.Message);
            }
        }

        #endregion 流量设置
    }
}
