/*
 * These handlers turn changes on the advanced-settings form into short comma-separated texts, each
 * handed with "#" to iflowSendCMD.f, and copy some choices into static IFlowSys fields. Length
 * values entered under English units are multiplied by 0.3048 before they are passed on. The ENU
 * and beam speed checkboxes hold each other opposite through their CheckedChanged handlers. The
 * load field is shared between the checkBox1 and comboBox1 handlers, so one comboBox1 change can
 * be skipped. EZToDataOutParams and ZDToDataOutParams work the other way: they read single
 * characters of a command string and set checkboxes, which can then raise the handlers above.
 */
using FCollector.DataStruct;
using FCollector.Properties;
using FSurveyLib;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ParamManager
{
    public partial class ParameterSetSenior : Form
    {
        #region 初始化函数

        /// <summary>
        /// The frame count is used only while cbktimecommd is checked, giving for example "PDF,20"
        /// for a value of 20. When it is unchecked, the fixed text "PTK,0" goes out and the value
        /// is ignored.
        /// </summary>
        private void nudFrameNum_ValueChanged(object sender, EventArgs e)
        {
            if (!cbktimecommd.Checked)
            {
                iflowSendCMD.f("#","PTK,0");
            }
            else
            {
                iflowSendCMD.f("#", "PDF," + nudFrameNum.Value.ToString(), true);
            }
        }

        #endregion

        #region 数据输出

        private void cbTime_CheckedChanged(object sender, EventArgs e)
        {
            // The picker can be edited only while cbTime is clear.
            dateTimePicker5.Enabled = !cbTime.Checked;
        }

        private void nudRelThreshold_ValueChanged(object sender, EventArgs e)
        {
            iflowSendCMD.f("#", "PRT," + nudRelThreshold.Value.ToString(), true);
        }

        private void nudDepthEstimate_ValueChanged(object sender, EventArgs e)
        {
            float value = 0;
            value = (float)nudDepthEstimate.Value;

            // The switch only tells English units (1) apart from every other unit type (0), so its
            // default branch is never reached.
            switch (FCollector.DataStruct.IFlowSys.IFowTask.Unittype == FCollector.Functions.UnitType.English ? 1 : 0)
            {
                case 0:
                    break;
                case 1:
                    // In unit mode 1 the entry is taken as feet and converted to metres before
                    // sending. For example, 10 becomes about 3.05, since 10 * 0.3048 = 3.048.
                    value = (float)((float)(value) * 0.3048);
                    break;
                default:
                    break;
            }

            iflowSendCMD.f("#", "PDE," + value.ToString(), true);
        }

        private void nudBR_ValueChanged(object sender, EventArgs e)
        {
            // The box value is scaled by 1000 before it becomes text. For example, 1.5 gives
            // "PBR,1500.0", because decimal multiplication keeps the scale of 1.5.
            iflowSendCMD.f("#", "PBR," + (nudBR.Value * 1000).ToString(), true);
        }

        private void nudWR_ValueChanged(object sender, EventArgs e)
        {
            // Same scaling as nudBR: 0.25 gives "PWR,250.00".
            iflowSendCMD.f("#", "PWR," + (nudWR.Value * 1000).ToString(), true);
        }

        private void cboOutput_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With nothing selected, the text is just "PDT,", because concatenating null adds
            // nothing.
            iflowSendCMD.f("#","PDT,"+cboOutput.SelectedItem?.ToString(),true);

            // Convert.ToInt32 on a null item gives 0. An item that is not numeric throws here,
            // after the text above has already been passed.
            IFlowSys.PDType = Convert.ToInt32(cboOutput.SelectedItem);
        }

        #endregion

        #region 高级参数

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A raised flag swallows exactly one change and is cleared at once, so the next change
            // runs normally.
            if (load)
            {
                load = false;
                return;
            }

            // Only indices 0 and 1 do anything. -1 (no selection) or any later index leaves every
            // field unchanged.
            int filetype = comboBox1.SelectedIndex;

            if (filetype == 0)
            {
                IFlowSys.IsUDiskResult = true;
                iflowSendCMD.f("#", "");
                // PadLeft widens the sample number to three digits, e.g. 7 becomes "007". A value
                // such as 1234 is left as it is.
                iflowSendCMD.f("#", "UZERO," + SampleNumberBox.Value.ToString().PadLeft(3, '0'));
                IFlowSys.IsUDiskOrigin = false;
                IFlowSys.SaveResultOrigin = 0;
            }
            // Both branches leave IsUDiskResult true. They differ in IsUDiskOrigin and in
            // SaveResultOrigin, which ends up equal to the selected index.
            if (filetype == 1)
            {
                IFlowSys.IsUDiskOrigin = true;
                iflowSendCMD.f("#", "<FILE_TYPE_CMD>" + SampleNumberBox.Value.ToString().PadLeft(3, '0'));
                iflowSendCMD.f("#", "UZERO," + SampleNumberBox.Value.ToString().PadLeft(3, '0'));
                IFlowSys.IsUDiskResult = true;
                IFlowSys.SaveResultOrigin = 1;
            }
        }

        /// <summary>
        /// Raises load on the UI thread, then clears it after the await returns on the UI thread.
        /// comboBox1_SelectedIndexChanged skips one call and clears load whenever it finds the flag
        /// set.
        /// </summary>
        private async void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            this.load = true;
            // The empty task only supplies an await point. The line after it runs later on the UI
            // thread, so load stays set until then.
            await Task.Factory.StartNew(() =>
            {
            });

            this.load = false;
        }

        private void nubWA_ValueChanged(object sender, EventArgs e)
        {
            // The text is built from WaveAmplitudeBox, not from the control named in the handler.
            iflowSendCMD.f("#", "PWA," + WaveAmplitudeBox.Value.ToString());
        }

        private void cboSV_SelectedIndexChanged(object sender, EventArgs e)
        {
            iflowSendCMD.f("#", "PSV," + cboSV.SelectedItem?.ToString());
        }

        #endregion

        #region 背景噪声模型
        private void btnBase_Click(object sender, EventArgs e)
        {
            // The null-conditional call does nothing when no handler is subscribed.
            BasicParaCalled?.Invoke();
        }
      
        private void cbxBottomNoiseModel_CheckedChanged(object sender, EventArgs e)
        {
            if (!cbxBottomNoiseModel.Checked)
            {
                this.iflowSendCMD.f("#","PNM,0");
            }
            else
            {
                iflowSendCMD.f("#", "PNM,1");
            }
        }
        #endregion

        #region 传感器改正
        private void cbxZeroCorr_CheckedChanged(object sender, EventArgs e)
        {
            if (!cbxZeroCorr.Checked)
            {
                iflowSendCMD.f("#", "PZC,0");
            }
            else
            {
                iflowSendCMD.f("#","PZC,1");
            }
        }
        #endregion

        #region 选择改正的信号
        /// <summary>
        /// 选择改正的信号
        /// </summary> 
        private void cmbSignalType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbSignalType.SelectedIndex == 0)
            {
                // The mapping is inverted: index 0 stores "OSG,1" and index 1 stores "OSG,0".
                // These branches only assign WB and pass nothing to f. Other indices keep the
                // previous WB.
                this.iflowSendCMD.WB = "OSG,1";
            }

            if (cmbSignalType.SelectedIndex == 1)
            {
                this.iflowSendCMD.WB = "OSG,0";
            }
        }
        #endregion

        /// <summary>
        /// CheckedChanged fires only on a real change. Checking ENU while beam is checked therefore
        /// runs the beam handler's else branch, which passes "PER,1" and disables
        /// cbxBeamCorrectOut. Control then returns here and "PER,1" is passed a second time.
        /// </summary>
        private void chkENUSpeedOut_CheckedChanged(object sender, EventArgs e)
        {
            if (chkENUSpeedOut.Checked)
            {
                this.chkBeamSpeedOut.Checked = false;
                this.iflowSendCMD.f("#", "PER,1");
            }
            else
            {
                this.chkBeamSpeedOut.Checked = true;
                this.iflowSendCMD.f("#", "PER,0");
            }
        }

        /// <summary>
        /// cbxBeamCorrectOut can be used only while beam output is selected. Setting chkENUSpeedOut
        /// runs its handler, which may set this box again; the loop ends because the second
        /// assignment changes nothing.
        /// </summary>
        private void chkBeamSpeedOut_CheckedChanged(object sender, EventArgs e)
        {
            if (chkBeamSpeedOut.Checked)
            {
                this.chkENUSpeedOut.Checked = false;
                this.iflowSendCMD.f("#", "PER,0");
                this.cbxBeamCorrectOut.Enabled = true;
            }
            else
            {
                this.chkENUSpeedOut.Checked = true;
                this.iflowSendCMD.f("#", "PER,1");
                this.cbxBeamCorrectOut.Enabled = false;
            }
        }

        #region 姿态航向改正数据输出
        private void chkHeadingFromSensor_CheckedChanged(object sender, EventArgs e)
        {
            if (chkHeadingFromSensor.Checked)
            {
                this.nudHeadingSet.Enabled = false;
                this.txtHeadingOffset.Enabled = true;

                // The three texts go out in this order: heading source, then "ELT,0", then the
                // third.
                iflowSendCMD.f("#","<HEADING_CMD_1>");
                iflowSendCMD.f("#","ELT,0");
                iflowSendCMD.f("#","<HEADING_CMD_2>");
            }
            else
            {
                this.nudHeadingSet.Enabled = true;
                this.txtHeadingOffset.Enabled = false;

                // The manual heading is scaled by 100, e.g. 12.5 gives "<HEADING_SET>1250.0". This
                // text goes out before "ELT,1".
                this.iflowSendCMD.f("#","<HEADING_SET>" + (nudHeadingSet.Value * 100).ToString());
                this.iflowSendCMD.f("#","ELT,1");
                this.iflowSendCMD.f("#","<HEADING_CMD_3>");
            }
        }

        private void chkSoundSpeedFromSensor_CheckedChanged(object sender, EventArgs e)
        {
            float datum = 0;

            if (chkSoundSpeedFromSensor.Checked)
            {
                this.nudSoundSpeedSet.Enabled = false;
                this.txtSoundSpeedOffset.Enabled = true;

                // With sensor sound speed, only "ESS,0" is passed and the manual value is not
                // sent.
                this.iflowSendCMD.f("#","ESS,0");
            }
            else
            {
                this.txtSoundSpeedOffset.Enabled = false;
                this.nudSoundSpeedSet.Enabled = true;

                datum = (float)this.nudSoundSpeedSet.Value;

                switch (FCollector.DataStruct.IFlowSys.IFowTask.Unittype == FCollector.Functions.UnitType.English ? 1 : 0)
                {
                    case 0:
                        break;
                    case 1:
                        // Converted the same way as the depth estimate, so 5000 in unit mode 1
                        // goes out as about 1524.
                        datum = (float)((float)(datum) * 0.3048);
                        break;
                    default:
                        break;
                }

                this.iflowSendCMD.f("#","ESA," + datum.ToString());
            }
        }
        #endregion

        #region 一些函数
        /// <summary>
        /// The command's string must have at least seven characters, or indexing throws. Positions
        /// 0, 2, 3, 4 and 6 are read, and any character other than '1' clears its box. When a box
        /// changes, its handler runs; for example, clearing chkSoundSpeedFromSensor passes "ESA,"
        /// with the current manual value.
        /// </summary>
        private void EZToDataOutParams(string EZCommand)
        {
            char[] values = GetStrFromCommand(EZCommand).ToCharArray();

            if (values[0] == '1')
            {
                this.chkSoundSpeedFromSensor.Checked = true;
            }
            else
            {
                this.chkSoundSpeedFromSensor.Checked = false;
            }

            if (values[2] == '1')
            {
                this.chkHeadingFromSensor.Checked = true;
            }
            else
            {
                this.chkHeadingFromSensor.Checked = false;
            }

            if (values[3] == '1')
            {
                this.chkPitchFromSensor.Checked = true;
            }
            else
            {
                this.chkPitchFromSensor.Checked = false;
            }

            if (values[4] == '1')
            {
                this.chkRollFromSensor.Checked = true;
            }
            else
            {
                this.chkRollFromSensor.Checked = false;
            }

            if (values[6] == '1')
            {
                this.chkTemperatureFromSensor.Checked = true;
            }
            else
            {
                this.chkTemperatureFromSensor.Checked = false;
            }
        }

        /// <summary>
        /// The string needs at least eight characters. Only positions 5 to 7 are read, each mapping
        /// '1' to checked and anything else to cleared.
        /// </summary>
        private void ZDToDataOutParams(string ZDCommand)
        {
            char[] values = GetStrFromCommand(ZDCommand).ToCharArray();

            if (values[5] == '1')
            {
                this.chkDepthOut.Checked = true;
            }
            else
            {
                this.chkDepthOut.Checked = false;
            }

            if (values[6] == '1')
            {
                this.cbVelLeader.Checked = true;
            }
            else
            {
                this.cbVelLeader.Checked = false;
            }

            if (values[7] == '1')
            {
                this.chkVerticalDesampleOut.Checked= true;
            }
            else
            {
                this.chkVerticalDesampleOut.Checked = false;
            }
        }

        #endregion
    }
}
