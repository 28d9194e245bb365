/*
 * Turns the user-parameter form's controls into a device command and shared settings. GetParam
 * reads each control, converts lengths and velocities from the current display unit to metric, and
 * writes prefixed text fields into a new iHFlowCommand, using SetTE and GetTPData for the timing
 * fields. It then stores a clone in iHFlowSys.Command and copies depth, bank, level, angle and
 * interval into iHFlowSys.Param, and into line.BackParam when m_State is 2 or 3. SetTE and getTE
 * convert between seconds and the spaced "Et" time text, and the event handlers keep the
 * ping-interval box, advanced panel and start-time picker in step.
 */
using System;
using System.Windows.Forms;
using FCollector.DataStruct;
using iHCollector.Controls;
using iHCollector.DataStruct;

namespace solviRio.SystemSet
{
	public partial class UserParamForm: Form
	{
		/// <summary>
		/// Formats a seconds count as "Et HH MM SS hh". Hours, minutes and whole seconds come from
		/// float division and modulo of the value, and hundredths come from the value minus the
		/// whole seconds, times 100. Any part outside its range (hours 0–23, minutes and seconds
		/// 0–59, hundredths 0–99) is written as "00". Example: 5.25 gives seconds 5 and hundredths
		/// 25, so the result is "Et 00 00 05 25".
		/// </summary>
		private string SetTE(decimal data)
		{
			string prefix = "Et ";
			string hoursText = "00";
			string minutesText = "00";
			string secondsText = "00";
			string hundredthsText = "00";
			int hundredths = 0;
			int hours = (int)(Convert.ToSingle(data.ToString()) / 3600f);
			int minutes = (int)(Convert.ToSingle(data.ToString()) / 60f % 60f);
			int seconds = (int)(Convert.ToSingle(data.ToString()) % 60f);
			hundredths = (int)((data - seconds) * 100m);
			if (hours >= 0 && hours <= 23)
			{
				hoursText = hours.ToString().PadLeft(2, '0');
			}
			if (minutes >= 0 && minutes <= 59)
			{
				minutesText = minutes.ToString().PadLeft(2, '0');
			}
			if (seconds >= 0 && seconds <= 59)
			{
				secondsText = seconds.ToString().PadLeft(2, '0');
			}
			if (hundredths >= 0 && hundredths <= 99)
			{
				hundredthsText = hundredths.ToString().PadLeft(2, '0');
			}
			return string.Concat(new string[]
			{
				prefix,
				hoursText,
				" ",
				minutesText,
				" ",
				secondsText,
				" ",
				hundredthsText
			});
		}

		/// <summary>
		/// Splits the text on colons and spaces and reads fields 1, 2 and 3 as hours, minutes and
		/// seconds. The prefix in field 0 and any hundredths field are dropped. Example: "Et 01 02
		/// 05 25" gives 3600 + 120 + 5 = 3725. Null or empty text yields 1, and text with fewer
		/// than four fields throws.
		/// </summary>
		private float getTE(string strTE)
		{
			if (string.IsNullOrEmpty(strTE))
			{
				return 1f;
			}
			string[] fields = strTE.Split(new char[]
			{
				':',
				' '
			});
			return Convert.ToInt32(fields[1]) * 3600 + Convert.ToInt32(fields[2]) * 60 + float.Parse(fields[3]);
		}

		private void numTimeBetPings_Leave(object sender, EventArgs e)
		{
			NumericUpDown numericUpDown = this.numTimeBetPings;
			// An emptied box would show blank text while Value keeps its old number. Resetting
			// both makes the shown text and the value GetParam reads agree at zero.
			if (string.IsNullOrEmpty(numericUpDown.Text))
			{
				this.numTimeBetPings.Value = decimal.Zero;
				numericUpDown.Text = "0";
			}
		}

		private void btAdvanced_Click(object sender, EventArgs e)
		{
			// Height 15 is the collapsed state, and anything taller counts as expanded. The click
			// flips between 15 and 155, and the arrow in the button text shows which way the next
			// click goes.
			if (this.gbAdvanced.Height > 15)
			{
				this.gbAdvanced.Height = 15;
				this.btAdvanced.Text = "高级▼";
			}
			else
			{
				this.gbAdvanced.Height = 155;
				this.btAdvanced.Text = "高级▲";
			}
		}

		private void cbStartTime_CheckedChanged(object sender, EventArgs e)
		{
			// The picker is editable only while the box is checked, which matches GetParam sending
			// a start time only in that case.
			if (this.cbStartTime.Checked)
			{
				this.dateTime_Start.Enabled = true;
			}
			else
			{
				this.dateTime_Start.Enabled = false;
			}
		}

		public void GetParam()
		{
			float metricValue = 0f;
			float adcpDepth = 0f;
			try
			{
				// Starts a fresh command each time. Any parse failure below skips the Clone into
				// iHFlowSys.Command and the Param updates and is passed on to the caller.
				this.iflowSendCMD = new iHFlowCommand(true);
				this.iflowSendCMD.CellCount = "Ens " + this.nudCellCount.Value.ToString();
				// Convert.ToSingle throws on non-numeric combo text. That stops the method before
				// anything is stored.
				metricValue = Convert.ToSingle(this.cboBlindRange.Text) * 100f;
				metricValue = (float)UnitConvert.LengthToMetric(metricValue, iHFlowSys.CurUnit.Lengthunit);
				this.iflowSendCMD.BlindRange = "Bld " + metricValue.ToString();
				this.iflowSendCMD.ImpulseNumToWater = "Inw " + this.cboImpulseNumToWater.Text;
				metricValue = Convert.ToSingle(this.cboCellSize.Text) * 100f;
				metricValue = (float)UnitConvert.LengthToMetric(metricValue, iHFlowSys.CurUnit.Lengthunit);
				this.iflowSendCMD.CellSize = "Cs " + metricValue.ToString();
				metricValue = Convert.ToSingle(this.cboFuzzySpeed.Text) * 100f;
				metricValue = (float)UnitConvert.VelocityToMetric(metricValue, iHFlowSys.CurUnit.Velocityunit);
				this.iflowSendCMD.FuzzySpeed = "Vnm0 " + metricValue.ToString();
				this.iflowSendCMD.TimePing = this.GetTPData(this.numTimeoPing.Value);
				// The same numTimeBetPings value also sets Param.DataGroupInterval at the end.
				this.iflowSendCMD.TimeEnsemble = this.SetTE(this.numTimeBetPings.Value);
				this.iflowSendCMD.VerticalPing = "Vht " + this.cbVerticalPing.Text;
				this.iflowSendCMD.ImpulseNumToEarth = "Inm " + this.cboImpulseNumToEarth.Text;
				this.iflowSendCMD.Bank = "Bbk " + (this.abRight.Checked ? "1" : "0");
				adcpDepth = (float)this.numADCPDepth.Value;
				adcpDepth = (float)UnitConvert.LengthToMetric(adcpDepth, iHFlowSys.CurUnit.Lengthunit);
				// The "00000" format rounds to a whole number and pads to five digits, so 123.6
				// becomes "00124". The trailing " 0" is always appended.
				this.iflowSendCMD.ADCPDepth = "Zpk " + adcpDepth.ToString("00000") + " 0";
				metricValue = (float)this.numSound.Value;
				metricValue = (float)UnitConvert.VelocityToMetric(metricValue, iHFlowSys.CurUnit.Velocityunit);
				// A checked box sends "-" instead of the value; for salinity it sends "0". The
				// numeric box is then ignored for that field.
				this.iflowSendCMD.SoundSpeed = "Sc " + (this.chkSound.Checked ? "-" : metricValue.ToString("0.0"));
				this.iflowSendCMD.Salinity = "Sih " + (this.chkSalinity.Checked ? "0" : ((float)this.numSal.Value).ToString("0"));
				// The int cast truncates the scaled temperature, so 12.345 becomes 1234. Pitch and
				// roll use the "0" format instead, which rounds.
				this.iflowSendCMD.Temperature = "Ttmp " + (this.chkTemperature.Checked ? "-" : ((int)(this.numTemperature.Value * 100m)).ToString());
				this.iflowSendCMD.Pitch = "Pitch " + (this.chkPitch.Checked ? "-" : (this.numPitch.Value * 100m).ToString("0"));
				this.iflowSendCMD.Roll = "Roll " + (this.chkRoll.Checked ? "-" : (this.numRoll.Value * 100m).ToString("0"));
				metricValue = (float)this.numTransducerDepth.Value * 10f;
				metricValue = (float)UnitConvert.LengthToMetric(metricValue, iHFlowSys.CurUnit.Lengthunit);
				// PadLeft pads the default float text, which may contain a decimal point, to at
				// least five characters. Longer text is not cut.
				this.iflowSendCMD.TransducerDepth = "Xdn " + (this.chkTransducerDepthFromSensor.Checked ? "-" : metricValue.ToString().PadLeft(5, '0'));
				this.iflowSendCMD.DataFormat = this.cbDataFormat.Text;
				this.iflowSendCMD.VelocityType = "Sv " + this.cbVelType.SelectedIndex.ToString() + ",0";
				// This reads the command text as built so far, so it runs after VelocityType is
				// set but before Wa, Wcn, Pn and the later fields exist.
				iHFlowSys.HPDType = (int)this.GetNumFromCommand(this.iflowSendCMD.ToString(), 0);
				this.iflowSendCMD.WA = "Wa " + this.numWA.Value.ToString();
				this.iflowSendCMD.WC = "Wcn " + this.numWC.Value.ToString();
				this.iflowSendCMD.PingNumMax = "Pn " + this.numPingNumMax.Value.ToString();
				// StartTime, TN and SaveParam are written only when their option is on. Otherwise
				// they keep whatever the new command started with.
				if (this.cbStartTime.Checked)
				{
					this.iflowSendCMD.StartTime = FCollector.DataStruct.IFlowSys.SendCMD.GetTFCommand(this.dateTime_Start.Value);
				}
				if (this.rbOpen.Checked)
				{
					this.iflowSendCMD.OpenMode = "RbOpen 1";
					this.iflowSendCMD.TN = "Tn " + this.numTN.Value.ToString();
				}
				else
				{
					this.iflowSendCMD.OpenMode = "RbOpen 0";
				}
				if (this.cbIsFlowCaculate.Checked)
				{
					this.iflowSendCMD.FlowCalculate = "Fc 1";
				}
				else
				{
					this.iflowSendCMD.FlowCalculate = "Fc 0";
				}
				if (this.cbFlowZero.Checked)
				{
					this.iflowSendCMD.FlowZero = "Fzf 1";
				}
				else
				{
					this.iflowSendCMD.FlowZero = "Fzf 0";
				}
				if (this.cbSaveParam.Checked)
				{
					this.iflowSendCMD.SaveParam = "Save 1";
				}
				this.GenerateEZ();
				if (this.chkSaveData.Checked)
				{
					// Index 0 selects result saving and clears OriginSave. Any other index writes
					// the same three-digit count into both Org and Msz. The IsUDisk flags are only
					// ever set to true here.
					if (this.cmbDataType.SelectedIndex == 0)
					{
						this.IsUDiskResult = true;
						this.iflowSendCMD.MsMzNum = "Msz " + this.nudMsMzNum.Value.ToString().PadLeft(3, '0');
						this.iflowSendCMD.OriginSave = "";
					}
					else
					{
						this.IsUDiskOrigin = true;
						this.iflowSendCMD.OriginSave = "Org " + this.nudMsMzNum.Value.ToString().PadLeft(3, '0');
						this.iflowSendCMD.MsMzNum = "Msz " + this.nudMsMzNum.Value.ToString().PadLeft(3, '0');
					}
				}
				iHFlowSys.Command = (iHFlowCommand)this.iflowSendCMD.Clone();
				// Convert.ToInt32 rounds the metric depth for ZADCP, and both parameter sets
				// receive the same values.
				if (this.m_State == 2 || this.m_State == 3)
				{
					this.line.BackParam.ZADCP = Convert.ToInt32(adcpDepth);
					this.line.BackParam.Ibank = (this.abRight.Checked ? 1 : 0);
					this.line.BackParam.LevelType = this.cbLevel.SelectedIndex;
					this.line.BackParam.CorrAngle = (float)this.numAngle.Value;
					this.line.BackParam.AverageInterval = this.cbAverageInterval.SelectedIndex + 1;
				}
				iHFlowSys.Param.ZADCP = Convert.ToInt32(adcpDepth);
				iHFlowSys.Param.Ibank = (this.abRight.Checked ? 1 : 0);
				iHFlowSys.Param.LevelType = this.cbLevel.SelectedIndex;
				iHFlowSys.Param.CorrAngle = (float)this.numAngle.Value;
				iHFlowSys.Param.AverageInterval = this.cbAverageInterval.SelectedIndex + 1;
				iHFlowSys.Param.DataGroupInterval = (float)Convert.ToDouble(this.numTimeBetPings.Value);
			}
			catch
			{
				throw;
			}
		}
	}
}
