/*
 * Converts the controls on this parameter form to and from command strings stored in iflowSendCMD.
 * GenerateWD packs output checkboxes into a "WD" flag string through SetWD. WDToDataOutParams does
 * the reverse, using GetStrFromCommand to drop the letter prefix before reading flags by position.
 * The ValueChanged handlers rebuild single commands (MT, DM, VH, ST, TP, BE, ED, SD) from the
 * current control value, first refilling a blank box with a default. The timed-command checkbox
 * enables or disables the date controls and resets their values when it is switched off.
 */
using FCollector.DataStruct;
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace ParamManager
{
	public partial class ParameterSetSenior : Form
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string GetStrFromCommand(string strCMD)
		{
			// Returns everything from the first decimal digit onward, so "WD1010" gives "1010".
			// Empty input returns "". If no digit is found, startIndex stays 0 and the whole
			// string comes back.
			string result = "";
			bool isEmpty = strCMD == string.Empty;
			bool hasText = !isEmpty;
			int startIndex = 0;
			if (hasText)
			{
				char[] chars = strCMD.ToCharArray();
				for (int i = 0; i < chars.Length; i++)
				{
					// Each character is tested on its own, so only a single '0'–'9' counts as a
					// digit.
					bool isDigit = int.TryParse(chars[i].ToString(), out _);
					if (isDigit)
					{
						startIndex = i;
						break;
					}
				}
				result = strCMD.Substring(startIndex);
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void GenerateWD()
		{
			// Slot one is set if either beam or ENU speed output is checked, and the fifth slot is
			// always false. The bottom flag comes from the tenth character of btmselect1, which
			// must be at least ten long. Beam-correct and bottom echo intensity count only while
			// their checkboxes are enabled.
			this.iflowSendCMD.WD = this.SetWD(this.chkBeamSpeedOut.Checked || this.chkENUSpeedOut.Checked, this.chkRelevanceOut.Checked, this.chkEchoIntensityOut.Checked, this.chkAvailabilityOut.Checked, false, this.chkWaterDesampleOut.Checked, this.chkEarthDesampleOut.Checked, this.iflowSendCMD.btmselect1.Substring(9, 1) == "1", this.cbxGNSSEnable.Checked, this.cbxBeamCorrectOut.Enabled ? this.cbxBeamCorrectOut.Checked : false, this.cbxBtmEchoIntensity.Enabled ? this.cbxBtmEchoIntensity.Checked : false, this.cbQflow.Checked);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string SetWD(bool v, bool c, bool a, bool p, bool s, bool d, bool botd, bool btm, bool gps, bool m, bool bei, bool qflow)
		{
			// Produces "WD" followed by twelve '0'/'1' characters in parameter order. For example,
			// only v and qflow true gives "WD100000000001".
			return string.Concat(new string[]
			{
				"WD",
				v ? "1" : "0",
				c ? "1" : "0",
				a ? "1" : "0",
				p ? "1" : "0",
				s ? "1" : "0",
				d ? "1" : "0",
				botd ? "1" : "0",
				btm ? "1" : "0",
				gps ? "1" : "0",
				m ? "1" : "0",
				bei ? "1" : "0",
				qflow ? "1" : "0"
			});
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void WDToDataOutParams(string WDCommand)
		{
			string strCMD = WDCommand;
			// The flags are read by position from the digits after the prefix, and indices 0 to 10
			// must exist. Index 4, the slot SetWD fills from s, is not read, and index 7 sets
			// chkBottomOut.
			string strFromCommand = this.GetStrFromCommand(strCMD);
			char[] digits = strFromCommand.ToCharArray();
			bool beamSpeedOut = digits[0] == '1';
			if (beamSpeedOut)
			{
				this.chkBeamSpeedOut.Checked = true;
			}
			else
			{
				this.chkBeamSpeedOut.Checked = false;
			}
			bool relevanceOut = digits[1] == '1';
			if (relevanceOut)
			{
				this.chkRelevanceOut.Checked = true;
			}
			else
			{
				this.chkRelevanceOut.Checked = false;
			}
			bool echoIntensityOut = digits[2] == '1';
			if (echoIntensityOut)
			{
				this.chkEchoIntensityOut.Checked = true;
			}
			else
			{
				this.chkEchoIntensityOut.Checked = false;
			}
			bool availabilityOut = digits[3] == '1';
			if (availabilityOut)
			{
				this.chkAvailabilityOut.Checked = true;
			}
			else
			{
				this.chkAvailabilityOut.Checked = false;
			}
			bool waterDesampleOut = digits[5] == '1';
			if (waterDesampleOut)
			{
				this.chkWaterDesampleOut.Checked = true;
			}
			else
			{
				this.chkWaterDesampleOut.Checked = false;
			}
			bool earthDesampleOut = digits[6] == '1';
			if (earthDesampleOut)
			{
				this.chkEarthDesampleOut.Checked = true;
			}
			else
			{
				this.chkEarthDesampleOut.Checked = false;
			}
			bool bottomOut = digits[7] == '1';
			if (bottomOut)
			{
				this.chkBottomOut.Checked = true;
			}
			else
			{
				this.chkBottomOut.Checked = false;
			}
			bool gnssOut = digits[8] == '1';
			if (gnssOut)
			{
				this.cbxGNSSEnable.Checked = true;
			}
			else
			{
				this.cbxGNSSEnable.Checked = false;
			}
			bool beamCorrectOut = digits[9] == '1';
			if (beamCorrectOut)
			{
				this.cbxBeamCorrectOut.Checked = true;
			}
			else
			{
				this.cbxBeamCorrectOut.Checked = false;
			}
			bool btmEchoIntensityOut = digits[10] == '1';
			if (btmEchoIntensityOut)
			{
				this.cbxBtmEchoIntensity.Checked = true;
			}
			else
			{
				this.cbxBtmEchoIntensity.Checked = false;
			}
			// A twelfth flag is optional: with eleven or fewer digits QFlow is treated as off.
			// Either way the result also goes to the shared static IFlowSys.IsQFlow and controls
			// whether gbFlowSet is shown.
			bool hasNoQFlowDigit = strFromCommand.Length <= 11;
			if (hasNoQFlowDigit)
			{
				this.cbQflow.Checked = false;
				FCollector.DataStruct.IFlowSys.IsQFlow = false;
				this.gbFlowSet.Visible = false;
			}
			else
			{
				bool qFlowOut = digits[11] == '1';
				if (qFlowOut)
				{
					this.cbQflow.Checked = true;
					FCollector.DataStruct.IFlowSys.IsQFlow = true;
					this.gbFlowSet.Visible = true;
				}
				else
				{
					this.cbQflow.Checked = false;
					FCollector.DataStruct.IFlowSys.IsQFlow = false;
					this.gbFlowSet.Visible = false;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void nudMsMzNum_ValueChanged(object sender, EventArgs e)
		{
			NumericUpDown numericUpDown = this.SampleNumberBox;
			// A cleared box is reset to 0 so the commands below always get a number.
			bool isEmpty = string.IsNullOrEmpty(numericUpDown.Text);
			if (isEmpty)
			{
				this.SampleNumberBox.Value = decimal.Zero;
				numericUpDown.Text = "0";
			}
			// MT and DM can both be rebuilt when both flags are set. The value is left-padded to
			// three characters, so 5 gives "MT005"; values of 1000 or more are not cut.
			bool isUDiskOrigin = FCollector.DataStruct.IFlowSys.IsUDiskOrigin;
			if (isUDiskOrigin)
			{
				this.iflowSendCMD.MT = "MT" + this.SampleNumberBox.Value.ToString().PadLeft(3, '0');
			}
			bool isUDiskResult = FCollector.DataStruct.IFlowSys.IsUDiskResult;
			if (isUDiskResult)
			{
				this.iflowSendCMD.DM = "DM" + this.SampleNumberBox.Value.ToString().PadLeft(3, '0');
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnBasic_Click(object sender, EventArgs e)
		{
			// Raises BasicParaCalled only when something has subscribed to it.
			bool hasHandler = this.BasicParaCalled != null;
			if (hasHandler)
			{
				this.BasicParaCalled();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void nubWC_ValueChanged(object sender, EventArgs e)
		{
			NumericUpDown numericUpDown = this.WaterCurrentBox;
			bool isEmpty = string.IsNullOrEmpty(numericUpDown.Text);
			if (isEmpty)
			{
				this.WaterCurrentBox.Value = decimal.Zero;
				numericUpDown.Text = "0";
			}
			// Built from the box text converted to an integer, so "12" gives "VH012".
			this.iflowSendCMD.VH = "VH" + Convert.ToInt32(this.WaterCurrentBox.Text).ToString().PadLeft(3, '0');
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void nubWE_ValueChanged(object sender, EventArgs e)
		{
			float errorVelocity = 0.2f;
			// The default 0.2 is rounded to as many decimal places as CurUnit converts to.
			errorVelocity = (float)Math.Round(errorVelocity, Convert.ToInt32(FCollector.DataStruct.IFlowSys.IFowTask.CurUnit));
			NumericUpDown numericUpDown = this.ErrorVelocityBox;
			bool isEmpty = string.IsNullOrEmpty(numericUpDown.Text);
			if (isEmpty)
			{
				this.ErrorVelocityBox.Value = Convert.ToDecimal(errorVelocity);
				numericUpDown.Text = errorVelocity.ToString();
			}
			// The text value is scaled by 1000 and rounded to CurUnit places, so 0.2 becomes
			// "ST200".
			errorVelocity = Convert.ToSingle(this.ErrorVelocityBox.Text) * 1000f;
			errorVelocity = (float)Math.Round(errorVelocity, Convert.ToInt32(FCollector.DataStruct.IFlowSys.IFowTask.CurUnit));
			this.iflowSendCMD.ST = "ST" + errorVelocity.ToString();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void nubWA_Leave(object sender, EventArgs e)
		{
			NumericUpDown numericUpDown = this.WaveAmplitudeBox;
			bool isEmpty = string.IsNullOrEmpty(numericUpDown.Text);
			if (isEmpty)
			{
				// Only a blank box is refilled with 50; no command is built here.
				this.WaveAmplitudeBox.Value = new decimal(50);
				numericUpDown.Text = this.WaveAmplitudeBox.Value.ToString();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void cbktimecommd_CheckedChanged(object sender, EventArgs e)
		{
			bool timedCommandsOn = this.cbktimecommd.Checked;
			if (timedCommandsOn)
			{
				this.cbTime.Enabled = true;
				this.dateTimePicker3.Enabled = true;
				this.dateTimePicker4.Enabled = true;
				// The end-time picker is enabled only while cbTime is unchecked, matching how ED
				// is built below.
				bool endTimeOff = this.cbTime.Checked;
				if (endTimeOff)
				{
					this.dateTimePicker5.Enabled = false;
				}
				else
				{
					this.dateTimePicker5.Enabled = true;
				}
				this.dateTime_Start.Enabled = true;
				this.nudFrameNum.Enabled = true;
				// Turning timed commands on also checks checkBox1 and selects the second comboBox1
				// entry.
				this.checkBox1.Checked = true;
				this.comboBox1.SelectedIndex = 1;
			}
			else
			{
				this.cbTime.Enabled = false;
				this.dateTimePicker3.Enabled = false;
				this.dateTimePicker4.Enabled = false;
				this.dateTimePicker5.Enabled = false;
				this.dateTime_Start.Enabled = false;
				this.nudFrameNum.Enabled = false;
				// Setting Value raises ValueChanged when the value differs. If the handlers below
				// are attached, BE is rewritten from these fixed values, SD is cleared because
				// cbktimecommd is already unchecked, and TP is left unchanged.
				this.dateTimePicker4.Value = new DateTime(2020, 9, 2, 0, 0, 0);
				this.dateTime_Start.Value = DateTime.Now;
				this.nudFrameNum.Value = decimal.Zero;
				this.dateTimePicker3.Value = new DateTime(2020, 9, 2, 0, 0, 1);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void dateTimePicker3_ValueChanged(object sender, EventArgs e)
		{
			bool timedCommandsOn = this.cbktimecommd.Checked;
			if (timedCommandsOn)
			{
				// TP changes only while timed commands are on, so a change made while they are off
				// does not reach the command.
				this.iflowSendCMD.TP = "TP" + this.dateTimePicker3.Value.ToString("yyyy-MM-dd HH:mm:ss");
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void dateTimePicker4_ValueChanged(object sender, EventArgs e)
		{
			// Unlike TP and SD, BE is rewritten whether or not timed commands are on.
			this.iflowSendCMD.BE = "BE" + this.dateTimePicker4.Value.ToString("yyyy-MM-dd HH:mm:ss");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void dateTimePicker5_ValueChanged(object sender, EventArgs e)
		{
			// A checked cbTime means no end time, so ED is emptied rather than formatted.
			bool endTimeOff = this.cbTime.Checked;
			if (endTimeOff)
			{
				this.iflowSendCMD.ED = "";
			}
			else
			{
				this.iflowSendCMD.ED = "ED" + this.dateTimePicker5.Value.ToString("yyyy-MM-dd HH:mm:ss");
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void dateTime_Start_ValueChanged(object sender, EventArgs e)
		{
			bool timedCommandsOn = this.cbktimecommd.Checked;
			if (timedCommandsOn)
			{
				// Dates use "yyyy-MM-dd HH:mm:ss", so the prefix is followed by the date, a space
				// and a 24-hour time.
				this.iflowSendCMD.SD = "SD" + this.dateTime_Start.Value.ToString("yyyy-MM-dd HH:mm:ss");
			}
			else
			{
				this.iflowSendCMD.SD = "";
			}
		}
	}
}
