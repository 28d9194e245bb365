/*
 * Keeps the environment settings controls in step with the command strings in iflowSendCMD and the
 * values in IFowTask. Each of temperature, pitch and roll has a sensor checkbox: when checked, the
 * command is its letter plus "P"; when clear, it is the letter plus the manual value times 100.
 * Leave handlers put a default back into a box the user emptied, then rebuild that box's command.
 * EnvironParamsInit works the other way, reading the numbers out of the stored commands into the
 * controls. GenerateEZ packs the sensor checkboxes into one seven-flag EZ command.
 */
using FCollector.DataStruct;
using static FCollector.DataStruct.IFlowSys;
using System;
using System.Windows.Forms;

namespace ParamManager
{
    public partial class ParameterSetSenior : Form
    {
        /// <summary>
        /// 溫度設置
        /// </summary>
        private void chkTemperatureFromSensor_CheckedChanged(object sender, EventArgs e)
        {
            // When checked, the sensor supplies the value: the manual box is locked, the offset
            // box is opened and the command carries "P" in place of a number.
            if (chkTemperatureFromSensor.Checked)
            {
                nudTemperatureSet.Enabled = false;
                txtTemperatureOffset.Enabled = true;
                iflowSendCMD.Temperature = "GP";
            }
            else
            {
                nudTemperatureSet.Enabled = true;
                txtTemperatureOffset.Enabled = false;
                // The value is sent in hundredths, and the int cast truncates any fraction: 21.37
                // gives 2137, so the command is "G2137".
                iflowSendCMD.Temperature = $"G{((int)(nudTemperatureSet.Value * 100)).ToString()}";
            }
        }

        /// <summary>
        /// 尾傾設置
        /// </summary>
        private void chkPitchFromSensor_CheckedChanged(object sender, EventArgs e)
        {
            if (chkPitchFromSensor.Checked)//开
            {
                nudPitchSet.Enabled = false;
                txtPitchOffset.Enabled = true;
                iflowSendCMD.Pitch = "YP";
            }
            else//关
            {
                nudPitchSet.Enabled = true;
                txtPitchOffset.Enabled = false;
                // Format "0" rounds to a whole number, so 1.25 is sent as "Y125" and -2.5 as
                // "Y-250".
                iflowSendCMD.Pitch = $"Y{(nudPitchSet.Value * 100).ToString("0")}";
            }
        }

        /// <summary>
        /// 尾搖设置
        /// </summary>
        private void chkRollFromSensor_CheckedChanged(object sender, EventArgs e)
        {
            if (chkRollFromSensor.Checked)//开启
            {
                nudRollSet.Enabled = false;
                txtRollOffset.Enabled = true;
                iflowSendCMD.Roll = "RP";
            }
            else//关闭
            {
                nudRollSet.Enabled = true;
                txtRollOffset.Enabled = false;
                iflowSendCMD.Roll = $"R{(nudRollSet.Value * 100).ToString("0")}";
            }
        }

        /// <summary>
        /// 设置环境参数初值
        /// </summary>
        private void EnvironParamsInit()
        {
            float temp = 0;
            // In English units, the stored sound speed goes through UnitChanged.YdToM before it is
            // shown. In metric units, it is shown as stored.
            if (IFowTask.Unittype == FCollector.Functions.UnitType.English)
            {
                temp = GetNumFromCommand(iflowSendCMD.SoundFreq);
                nudSoundSpeedSet.Value = (decimal)UnitChanged.YdToM(temp);

            }
            else
            {
                temp = GetNumFromCommand(iflowSendCMD.SoundFreq);
                nudSoundSpeedSet.Value = (decimal)temp;

            }
            // The handlers below store these numbers in hundredths, so dividing by 100 turns 2137
            // back into 21.37. NumericUpDown throws if a value falls outside its Minimum/Maximum.
            nudTemperatureSet.Value = (decimal)GetNumFromCommand(iflowSendCMD.Temperature) / 100;
            nudRollSet.Value = (decimal)GetNumFromCommand(iflowSendCMD.Roll) / 100;
            nudPitchSet.Value = (decimal)GetNumFromCommand(iflowSendCMD.Pitch) / 100;
            nudHeadingSet.Value = (decimal)GetNumFromCommand(iflowSendCMD.Heading) / 100;
        }

        /// <summary>
        /// 温度结束
        /// </summary>
        private void nudTemperatureSet_Leave(object sender, EventArgs e)
        {
            // After the user clears a NumericUpDown, Text can be empty while Value still holds the
            // old number. The default of 20 is written to both so that the box and the command
            // agree.
            UpDownBase numeric = nudTemperatureSet;
            if (string.IsNullOrEmpty(numeric.Text))
            {
                nudTemperatureSet.Value = new decimal(20);
                numeric.Text = $"{20}";
            }
            iflowSendCMD.Temperature = $"G{((int)(nudTemperatureSet.Value * 100)).ToString()}";
        }

        /// <summary>
        /// 生成EZ
        /// </summary>
        private void GenerateEZ()
        {
           // The second and sixth flags, at indices 3 and 7 of the current EZ, have no checkbox on
           // this form, so they are carried over unchanged. The current EZ must be at least 8
           // characters long.
           iflowSendCMD.EZ = SetEZ(chkSoundSpeedFromSensor.Checked, iflowSendCMD.EZ.Substring(3, 1)=="L" ?true : false, chkHeadingFromSensor.Checked,
                chkPitchFromSensor.Checked, chkRollFromSensor.Checked, iflowSendCMD.EZ.Substring(7, 1)=="L" ? true : false, chkTemperatureFromSensor.Checked);
        }

        /// <summary>
        /// 设置EZ参数
        /// </summary>
        private string SetEZ(bool ECflag,bool EDflag,bool EHflag,bool EPflag,bool ERflag,bool ESflag,bool ETflag)
        {
            // Each flag becomes "L" or "0" in argument order. For example,
            // (true,false,true,false,false,false,true) gives "EZL0L000L".
            return "EZ" + (ECflag ? "L" : "0") + (EDflag ? "L" : "0") + (EHflag ? "L" : "0")
                + (EPflag ? "L" : "0") + (ERflag ? "L" : "0") + (ESflag ? "L" : "0") + (ETflag ? "L" : "0");
        }
        /// <summary>
        /// 传感器与尾部中心点Y轴
        /// </summary>
        private void numY_ValueChanged(object sender, EventArgs e)
        {
            float lngthevalue = 0;
            decimal decimalnum;

            // In English units, the entered value goes through UnitChanged.MTo100Ft before it is
            // stored. In metric units, it is stored as entered.
            if (IFowTask.Unittype == FCollector.Functions.UnitType.English)
            {
                decimalnum = numY.Value;

                // The decimal goes through its string form to become a float.
                lngthevalue = float.Parse(decimalnum.ToString());
                lngthevalue = (float)UnitChanged.MTo100Ft(lngthevalue);

            }
            else
            {
                decimalnum = numY.Value;
                lngthevalue = float.Parse(decimalnum.ToString());
            }
            // The offset is written on every value change. No command string is built for it.
            IFowTask.Offset.y_offset = lngthevalue;

        }

        /// <summary>
        /// 传感器与尾部中心点X轴
        /// </summary>
        private void numX_ValueChanged(object sender, EventArgs e)
        {
            float lngthevalue = 0;
            decimal decimalnum;

            // Same conversion as the Y handler, but the result goes to x_offset.
            if (IFowTask.Unittype == FCollector.Functions.UnitType.English)
            {
                decimalnum = numX.Value;

                lngthevalue = float.Parse(decimalnum.ToString());
                lngthevalue = (float)UnitChanged.MTo100Ft(lngthevalue);

            }
            else
            {
                decimalnum = numX.Value;
                lngthevalue = float.Parse(decimalnum.ToString());
            }

            IFowTask.Offset.x_offset = lngthevalue;

        }

        /// <summary>
        /// 磁偏角变化值
        /// </summary>
        private void nudEB_ValueChanged(object sender, EventArgs e)
        {
            UpDownBase numeric;

            numeric = nudEB;
            // Clearing the box resets it to 0, so an empty declination string is never stored.
            if (string.IsNullOrEmpty(numeric.Text))
            {
                nudEB.Value = new decimal(0);
                numeric.Text = $"{0}";
            }
            IFowTask.meaSystemConfig.Declination = nudEB.Value.ToString();
        }

        /// <summary>
        /// 指向角修正值
        /// </summary>
        private void nubEA_ValueChanged(object sender, EventArgs e)
        {

            //指向角数值
            IFowTask.meaSystemConfig.EAheading = nubEA.Value.ToString();
            //指向角发送的命令
            iflowSendCMD.EAAngle = $"EA{((float)nubEA.Value * 100).ToString().PadLeft(5, '0')}";

            //修改高斯投影中的通道指向角
            IFowTask.EAAngle = float.Parse(nubEA.Value.ToString());
            // The same pointing angle, times 100, feeds both the EA command and the Gb command.
            // PadLeft only lengthens a string, so 12.5 becomes "1250" and then "01250". Values
            // longer than 5 characters are not cut.
            iflowSendCMD.GaussOrientations = $"Gb{((float)nubEA.Value * 100).ToString().PadLeft(5, '0')}";

        }

        /// <summary>
        /// 声波速度值
        /// </summary>
        private void nudSoundSpeedSet_Leave(object sender, EventArgs e)
        {
            float soundSpeedValue;
            UpDownBase numupdown;

            // This is the default used when the box is empty. In English units, it is 1500 times
            // 3.28084 feet per metre, which is about 4921.26.
            if (IFowTask.Unittype == FCollector.Functions.UnitType.English)
            {
                soundSpeedValue = 1500 * 3.28084f;
            }
            else
            {
                soundSpeedValue = 1500;
            }

            numupdown = nudSoundSpeedSet;
            if (string.IsNullOrEmpty(numupdown.Text))
            {
                nudSoundSpeedSet.Value = new decimal(soundSpeedValue);
                numupdown.Text = soundSpeedValue.ToString();
            }

            // Whatever the box now shows is read back. In English units, it goes through
            // UnitChanged.MToYd before it is formatted.
            soundSpeedValue = (float)nudSoundSpeedSet.Value;
            if (IFowTask.Unittype == FCollector.Functions.UnitType.English)
            {
                soundSpeedValue = (float)UnitChanged.MToYd(soundSpeedValue);

            }

            // Format "0000" rounds to a whole number and pads to four digits, so 980 gives "F0980"
            // and 1500 gives "F1500".
            iflowSendCMD.SoundFreq = $"F{soundSpeedValue.ToString("0000")}";
        }


        /// <summary>
        /// 航向值
        /// </summary>
        private void nudHeadingSet_Leave(object sender, EventArgs e)
        {
            UpDownBase numeric;

            numeric = nudHeadingSet;
            if (string.IsNullOrEmpty(numeric.Text))
            {
                nudHeadingSet.Value = new decimal(0);
                numeric.Text = "0";
            }
            // Heading is sent in hundredths, rounded: 123.45 gives "H12345".
            iflowSendCMD.Heading = $"H{(nudHeadingSet.Value * 100).ToString("0")}";

        }

        /// <summary>
        /// 尾倾值
        /// </summary>
        private void nudPitchSet_Leave(object sender, EventArgs e)
        {
            UpDownBase numeric;

            numeric = nudPitchSet;
            if (string.IsNullOrEmpty(numeric.Text))
            {
                nudPitchSet.Value = new decimal(0);
                numeric.Text = "0";
            }
            // This rebuilds the same manual pitch command as the checkbox handler, after an
            // emptied box has been reset to 0.
            iflowSendCMD.Pitch = $"Y{(nudPitchSet.Value * 100).ToString("0")}";
        }

        /// <summary>
        /// 尾摇值
        /// </summary>
        private void nudRollSet_Leave(object sender, EventArgs e)
        {
            UpDownBase numeric;

            numeric = nudRollSet;
            if (string.IsNullOrEmpty(numeric.Text))
            {
                nudRollSet.Value = new decimal(0);
                numeric.Text = "0";
            }
            // Roll follows the same pattern as pitch and is sent as "R" plus hundredths.
            iflowSendCMD.Roll = $"R{(nudRollSet.Value * 100).ToString("0")}";


        }
        #region 自动触底设置
        private void chkBottomOut_CheckedChanged(object sender, EventArgs e)
        {
            // Only the character at index 9 of noCheckBottomDistance changes, to '1' when checked
            // and '0' when clear. The string must be at least 10 characters long, or the array
            // write throws.
            iflowSendCMD.noCheckBottomDistance= GetStrReplace(iflowSendCMD.noCheckBottomDistance, 9, chkBottomOut.Checked ? '1' : '0');
        }
        #endregion
        private string GetStrReplace(string strCMD, int index, char value)
        {
            // Strings cannot be changed in place, so the characters are copied out, one is
            // replaced and a new string is built.
            char[] arrCmd = strCMD.ToCharArray();
            arrCmd[index] = value;
            return new string(arrCmd);
        }

        private void rbOpen_CheckedChanged(object sender, EventArgs e)
        {
            // Selecting the button sends "EC1". Any other state sends "EC0".
            if (rbOpen.Checked == true)
            {
                iflowSendCMD.EcNowater = "EC1";
            }
            else
            {
                iflowSendCMD.EcNowater = "EC0";
            }
        }
    }
}
