/*
 * Event handlers and helpers for the ADCP user parameter form, which keep its controls consistent
 * and translate between checkbox settings and the EZ instrument command. GetNumFromCommand pulls
 * the number out of a command string, and EZToDataOutParams uses it to turn an EZ command into
 * checkbox states. GenerateEZ and SetEZ build the command back from those checkboxes. Update
 * recomputes TE from the ping interval and refills the average-interval list. The form state
 * m_State decides whether sensor checkboxes toggle their numeric inputs and whether cell-count
 * edits reach line.BackParam.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using iHCollector;
using iHCollector.Controls;
using iHCollector.Properties;
using iHCollector.DataStruct;

namespace solviRio.SystemSet
{
    //
    // ADCP用户配置表单
    // 用于配置ADCP仪器参数
    //
    public partial class UserParamForm : Form
    {
        //
        // 从命令获取数值
        // 命令参数含义：
        // strCMD: 指令
        // splitIndex: 指令分割
        //
        private float GetNumFromCommand(string strCMD, int splitIndex = 0)
        {
            // Returns 0 for a null or empty command, or for any parse failure, instead of
            // throwing.
            float commandValue = 0;
            char[] ch;
            int k, j;
            string strTemp;
            if (string.IsNullOrEmpty(strCMD))
            {
                return commandValue;
            }
            ch = strCMD.ToCharArray();
            k = 0;
            int temp;
            // Finds the first decimal digit. If none is found, k stays 0 and the whole string is
            // parsed, which normally fails and yields 0.
            for (j = 0; j < ch.Length; j++)
            {
                if (int.TryParse(ch[j].ToString(), out temp))
                {
                    k = j;
                    break;
                }
            }
            try
            {
                strTemp = strCMD.Substring(k);
                if (!strTemp.Equals(string.Empty))
                {
                    // Takes the comma-separated field at splitIndex from the digit onward. For
                    // example, "XX5,10" with splitIndex 1 gives "10", which becomes 10. An index
                    // past the last field throws and is caught below.
                    strTemp = strTemp.Split(new char[] { ',' })[splitIndex];
                }
                commandValue = Convert.ToSingle(strTemp);
            }
            catch
            {
                commandValue = 0;
            }
            return commandValue;
        }

        private void rbOpen_CheckedChanged(object sender, EventArgs e)
        {
            if (rbOpen.Checked)
            {
                // Clears the other button by hand, and only numTN follows the Open choice. Setting
                // rbClose to false does not re-enter its handler's branch, so there is no loop.
                rbClose.Checked = !rbOpen.Checked;
                numTN.Enabled = true;
            }
        }

        private void rbClose_CheckedChanged(object sender, EventArgs e)
        {
            if (rbClose.Checked)
            {
                rbOpen.Checked = !rbClose.Checked;
                numTN.Enabled = false;
            }
        }

        private void abRight_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the two direction buttons opposite. Each handler sets the other, but
            // CheckedChanged fires only on a real change, so the pair settles after one round.
            rbLeft.Checked = !abRight.Checked;
        }

        private void rbLeft_CheckedChanged(object sender, EventArgs e)
        {
            abRight.Checked = !rbLeft.Checked;
        }

        private void chkSound_CheckedChanged(object sender, EventArgs e)
        {
            // In every state except m_State 2, a checked sensor box locks the matching manual
            // value. State 2 leaves the enabled flags as they are. The five handlers below follow
            // the same pattern.
            if (m_State != 2)
            {
                if (chkSound.Checked)
                {
                    numSound.Enabled = false;
                }
                else
                {
                    numSound.Enabled = true;
                }
            }
        }

        private void chkSalinity_CheckedChanged(object sender, EventArgs e)
        {
            if (m_State != 2)
            {
                if (chkSalinity.Checked)
                {
                    numSal.Enabled = false;
                }
                else
                {
                    numSal.Enabled = true;
                }
            }
        }

        private void chkTemperature_CheckedChanged(object sender, EventArgs e)
        {
            if (m_State != 2)
            {
                if (chkTemperature.Checked)
                {
                    numTemperature.Enabled = false;
                    return;
                }
                numTemperature.Enabled = true;
                return;
            }
        }

        private void chkPitch_CheckedChanged(object sender, EventArgs e)
        {
            if (m_State != 2)
            {
                if (chkPitch.Checked)
                {
                    numPitch.Enabled = false;
                }
                else
                {
                    numPitch.Enabled = true;
                }
            }
        }

        private void chkRoll_CheckedChanged(object sender, EventArgs e)
        {
            if (m_State != 2)
            {
                if (chkRoll.Checked)
                {
                    numRoll.Enabled = false;
                    return;
                }
                numRoll.Enabled = true;
            }
        }

        private void chkTransducerDepthFromSensor_CheckedChanged(object sender, EventArgs e)
        {
            if (m_State != 2)
            {
                if (chkTransducerDepthFromSensor.Checked)
                {
                    numTransducerDepth.Enabled = false;
                    return;
                }
                numTransducerDepth.Enabled = true;
            }
        }

        public void Update()
        {
            // In design mode, only the Shown handler is attached, and no values are computed.
            if (base.DesignMode)
            {
                Shown += new EventHandler(dz);
                return;
            }
            string[] teParts = new string[0];
            // Parts 1 and 2 of the SetTE text are combined as part1*3600 + part2*60, and part 3 is
            // passed separately. For example, parts "01" and "30" give 5400 before hex conversion.
            teParts = SetTE(numTimeBetPings.Value).Split(new char[]
            {
                ':',
                ' '
            });
            TE = UtilityTool.GetTEDecimalFromHex(
                UtilityTool.DecimalToHex(int.Parse(teParts[1]) * 3600 + int.Parse(teParts[2]) * 60),
                int.Parse(teParts[3]));
            cbAverageInterval.Items.Clear();
            int multiplier = 1;
            // Adds exactly 60 entries for multipliers 1 through 60, so list index i stands for
            // multiplier i+1.
            while (multiplier <= 60)
            {
                cbAverageInterval.Items.Add(
                    UtilityTool.GetTimeSeriesDataAverageInterval(TE, UtilityTool.DecimalToHex(multiplier)));
                multiplier++;
            }
            float averageInterval = 1f;
            switch (m_State)
            {
                case 1:
                case 2:
                case 3:
                    averageInterval = line.BackParam.AverageInterval;
                    break;
                default:
                    break;
            }
            // AverageInterval must lie between 1 and 60 for this index to exist, and the cast
            // truncates, so 2.7 selects index 1. Outside states 1 to 3, the first entry is chosen.
            this.cbAverageInterval.SelectedIndex = (int) averageInterval - 1;
        }

        private void GenerateEZ()
        {
            // The third flag (H) is always sent as 0, because no control on the form supplies it.
            this.iflowSendCMD.SendCMD1 = this.SetEZ((this.chkSound.Checked), (this.chkTransducerDepthFromSensor.Checked), (false), (this.chkPitch.Checked), (this.chkRoll.Checked), (this.chkSalinity.Checked), (this.chkTemperature.Checked));
        }

        private string SetEZ(bool ECflag, bool EDflag, bool EHflag, bool EPflag, bool ERflag, bool ESflag, bool ETflag)
        {
            // Produces "EZ" followed by seven 0/1 digits in the order C, D, H, P, R, S, T. For
            // example, with only sound and temperature set, the result is "EZ1000001".
            return string.Concat(new string[]
			{
				"EZ",
				ECflag ? "1" : "0",
				EDflag ? "1" : "0",
				EHflag ? "1" : "0",
				EPflag ? "1" : "0",
				ERflag ? "1" : "0",
				ESflag ? "1" : "0",
				ETflag ? "1" : "0"
			});
        }

        private void EZToDataOutParams(string EZCommand)
        {
            // Leading zeros are lost when parsed as a number. For example, "EZ0011101" becomes
            // 11101, so the digits are padded back to seven as "0011101".
            float ezValue = this.GetNumFromCommand(EZCommand);
            char[] ezDigits = ezValue.ToString().PadLeft(7, '0').ToCharArray();
            // Each assignment fires the matching CheckedChanged handler, so the numeric inputs are
            // enabled or disabled as a side effect. Digit 2 (H) is not read.
            if (ezDigits[0] == '1')
            {
                this.chkSound.Checked = true;
            }
            else
            {
                this.chkSound.Checked = false;
            }
            if (ezDigits[1] == '1')
            {
                this.chkTransducerDepthFromSensor.Checked = true;
            }
            else
            {
                this.chkTransducerDepthFromSensor.Checked = false;
            }
            // Tracing "0011101": pitch (digit 3) is on, roll (digit 4) is on, salinity (digit 5)
            // is off and temperature (digit 6) is on. A failed parse gives "0000000", which clears
            // every box.
            if (ezDigits[3] == '1')
            {
                this.chkPitch.Checked = true;
            }
            else
            {
                this.chkPitch.Checked = false;
            }
            if (ezDigits[4] == '1')
            {
                this.chkRoll.Checked = true;
            }
            else
            {
                this.chkRoll.Checked = false;
            }
            if (ezDigits[5] == '1')
            {
                this.chkSalinity.Checked = true;
            }
            else
            {
                this.chkSalinity.Checked = false;
            }
            if (ezDigits[6] == '1')
            {
                this.chkTemperature.Checked = true;
                return;
            }
            this.chkTemperature.Checked = false;
        }
        private void numTimeBetPings_ValueChanged(object sender, EventArgs e)
        {
            // Rebuilding the list also resets the average-interval selection from line.BackParam
            // or to the first entry.
            Update();
        }

        private void cbDataFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
         
        }

        private void cbIsFlowCaculate_CheckedChanged(object sender, EventArgs e)
        {
            if (this.cbIsFlowCaculate.Checked)
            {
                // With flow calculation, formats 1# to 3# are offered. Otherwise only 1# is
                // offered, and index 0 is reselected either way.
                this.cbDataFormat.Items.Clear();
                this.cbDataFormat.Items.Add("1#");
                this.cbDataFormat.Items.Add("2#");
                this.cbDataFormat.Items.Add("3#");
            }
            else
            {
                this.cbDataFormat.Items.Clear();
                this.cbDataFormat.Items.Add("1#");
            } 
            this.cbDataFormat.SelectedIndex = 0;
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void nudCellCount_ValueChanged(object sender, EventArgs e)
        {
            // Changes are not written to line.BackParam.EndCell while m_State is 1.
            if (this.m_State != 1)
            {
                this.line.BackParam.EndCell = (int)nudCellCount.Value;
            }
        }

        private void cboImpulseNumToWater_TextChanged(object sender, EventArgs e)
        {
            // Accepts only one or more zeros, optionally followed by a dot and one or two digits,
            // such as "0", "00" or "0.25". Anything else, such as "1" or "0.123", is replaced by
            // "0". That text matches again, so the handler does not recurse.
            Regex regex = new Regex("^[0]+([\\.]\\d{1,2})?$");
            if (!regex.IsMatch(this.cboImpulseNumToWater.Text))
            {
                this.cboImpulseNumToWater.Text = "0";
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Releases designer components only during an explicit dispose, not from the finalizer
            // path.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
