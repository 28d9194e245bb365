/*
 * Moves velocity-calculation settings between the form's controls and iHFlowSys.Command, and
 * scores a fitted velocity formula against measured values. GetParam reads the selected condition
 * radio button to pick method 0, 1 or 2 and its coefficients. SaveParam pushes iHFlowSys.Param
 * into the command and, unless m_State is 2 or 3, writes it to Config\VelParam.dat. The
 * changeEndCell flag, set by edits to the end-cell spinner, stops SetEndCell from overwriting that
 * value with line.BackParam.EndCell. stdDevCaculate and error evaluate the same three formulas
 * point by point, and randomCaculate doubles the standard deviation.
 */
using FCollector.Functions;
using iHCollector;
using iHCollector.Controls;
using iHCollector.DataStruct;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace solviRio.SystemSet
{
	public partial class VelCaculateForm : Form
	{
		private void SaveParam()
		{
			iHFlowSys.Command.SetMethod("Command" + iHFlowSys.Param.VelType.ToString());
			iHFlowSys.Command.SetCoeff("X=" + iHFlowSys.Param.Coeff1 + ",Y=" + iHFlowSys.Param.Coeff2 + ",Y=" + iHFlowSys.Param.Coeff3);
			iHFlowSys.Command.SetCell("X=" + iHFlowSys.Param.StartCell + ",Y=" + iHFlowSys.Param.EndCell);
			// The command has already been updated at this point, so in states 2 and 3 the live
			// command changes but the file is not written.
			if (m_State == 2 || m_State == 3)
			{
				return;
			}
			string strFileName = Application.StartupPath + "\\Config\\VelParam.dat";
			LastConfig lastConfig = new LastConfig(strFileName);
			lastConfig.INIWriteValue("Commands", "Command", iHFlowSys.Command.Method.ToString());
			lastConfig.INIWriteValue("Commands", "GetMethod", iHFlowSys.Command.Coeff.ToString());
			lastConfig.INIWriteValue("Commands", "Cell", iHFlowSys.Command.Cell.ToString());
		}

		/// <summary>
		/// Coefficients are formatted to two decimals, so numA 1.5 becomes "X=1.50". Condition 1
		/// fixes the third coefficient at 0, and cell values are cast to int.
		/// </summary>
		public void GetParam()
		{
			if (rbCondition1.Checked)
			{
				iHFlowSys.Command.SetMethod("Command" + 0);
				iHFlowSys.Command.SetCoeff("X=" + ((double)numA.Value).ToString("0.00") + ",Y=" + ((double)numB.Value).ToString("0.00") + ",Z=0");
			}
			else if (rbCondition2.Checked)
			{
				iHFlowSys.Command.SetMethod("Command" + 1);
				iHFlowSys.Command.SetCoeff("X=" + ((double)numC.Value).ToString("0.00") + ",Y=" + ((double)numD.Value).ToString("0.00") + ",Y=" + ((double)numE.Value).ToString("0.00"));
			}
			else
			{
				iHFlowSys.Command.SetMethod("Command" + 2);
				iHFlowSys.Command.SetCoeff("X=" + ((double)numF.Value).ToString("0.00") + ",Y=" + ((double)numG.Value).ToString("0.00") + ",Y=" + ((double)numH.Value).ToString("0.00"));
			}
			iHFlowSys.Command.SetCell("X=" + ((int)numStartCell.Value).ToString() + ",Y=" + ((int)numEndCell.Value).ToString());
		}

		private void rbCondition1_CheckedChanged(object sender, EventArgs e)
		{
			RadioButton radioButton = sender as RadioButton;
			// Only the button that becomes checked acts, clearing the other two; the unchecked
			// events this raises fall through, so the handler does not loop.
			if (radioButton.Checked)
			{
				if (radioButton.Name == "rbCondition1")
				{
					rbCondition2.Checked = !rbCondition1.Checked;
					rbCondition3.Checked = !rbCondition1.Checked;
				}
				else if (radioButton.Name == "rbCondition2")
				{
					rbCondition1.Checked = !rbCondition2.Checked;
					rbCondition3.Checked = !rbCondition2.Checked;
				}
				else
				{
					rbCondition1.Checked = !rbCondition3.Checked;
					rbCondition2.Checked = !rbCondition3.Checked;
				}
			}
		}

		private void numStartCell_ValueChanged(object sender, EventArgs e)
		{
			if (line != null)
			{
				if (numStartCell.Value > numStartCell.Maximum)
				{
					numStartCell.Value = numStartCell.Maximum;
				}
				if (numStartCell.Value < numStartCell.Minimum)
				{
					numStartCell.Value = numStartCell.Minimum;
				}
				// The start is pulled down to the end value, so a start equal to the end is
				// allowed.
				if (numStartCell.Value > numEndCell.Value)
				{
					numStartCell.Value = numEndCell.Value;
				}
			}
		}

		private void numEndCell_ValueChanged(object sender, EventArgs e)
		{
			if (line != null)
			{
				if (numEndCell.Value > numEndCell.Maximum)
				{
					numEndCell.Value = numEndCell.Maximum;
				}
				if (numEndCell.Value < numEndCell.Minimum)
				{
					numEndCell.Value = numEndCell.Minimum;
				}
				if (numStartCell.Value > numEndCell.Value)
				{
					// The end is pushed one past the start, e.g. start 10 with end set to 8 gives
					// end 11.
					numEndCell.Value = numStartCell.Value + 1m;
				}
				changeEndCell = true;
			}
		}

		public void SetEndCell()
		{
			if (m_State == 1 || changeEndCell)
			{
				return;
			}
			if (line.BackParam.EndCell > 0)
			{
				numEndCell.Value = line.BackParam.EndCell;
				// Assigning Value above can raise numEndCell_ValueChanged, which sets the flag
				// true; resetting it lets later calls still apply the saved end cell.
				changeEndCell = false;
			}
		}

		/// <summary>
		/// Each point's predicted velocity comes from arr1 (and level for type 2) with cofflist, is
		/// rounded via FlowSpeedProcess and added to vel. The squared relative residuals are then
		/// summed. Type 0 reads two coefficients and types 1 and 2 read three; any other type adds
		/// nothing to vel.
		/// </summary>
		private double stdDevCaculate(int type, double[] arr1, double[] arr2, double[] level, double[] cofflist, ref List<double> vel)
		{
			double sumOfSquares = 0.0;
			double stdDev = 0.0;
			if (type == 0)
			{
				for (int i = 0; i < arr1.Length; i++)
				{
					double velocity = cofflist[0] + cofflist[1] * arr1[i];
					velocity = double.Parse(FlowSpeedProcess(velocity.ToString("0.000")));
					vel.Add(velocity);
					sumOfSquares += Math.Pow((arr2[i] - velocity) / velocity, 2.0);
				}
			}
			else if (type == 1)
			{
				for (int j = 0; j < arr1.Length; j++)
				{
					double velocity = cofflist[0] + cofflist[1] * arr1[j] + cofflist[2] * arr1[j] * arr1[j];
					velocity = double.Parse(FlowSpeedProcess(velocity.ToString("0.000")));
					vel.Add(velocity);
					sumOfSquares += Math.Pow((arr2[j] - velocity) / velocity, 2.0);
				}
			}
			else if (type == 2)
			{
				for (int k = 0; k < arr1.Length; k++)
				{
					double velocity = cofflist[0] + (cofflist[1] + cofflist[2] * level[k]) * arr1[k];
					velocity = double.Parse(FlowSpeedProcess(velocity.ToString("0.000")));
					vel.Add(velocity);
					sumOfSquares += Math.Pow((arr2[k] - velocity) / velocity, 2.0);
				}
			}
			// Dividing by n-2 and scaling to percent: four residuals of 0.01 give
			// sqrt(0.0004/2)*100 = 1.41.
			stdDev = Math.Sqrt(sumOfSquares / (arr1.Length - 2)) * 100.0;
			return double.Parse(stdDev.ToString("0.00"));
		}

		private double randomCaculate(double stddev)
		{
			// Twice the standard deviation, rounded to two decimals, e.g. 1.41 gives 2.82.
			return double.Parse((2.0 * stddev).ToString("0.00"));
		}

		/// <summary>
		/// Returns the mean signed percent deviation over all points, so positive and negative
		/// errors cancel.
		/// </summary>
		private double error(int type, double[] arr1, double[] arr2, double[] level, double[] cofflist)
		{
			double errorSum = 0.0;
			if (type == 0)
			{
				for (int i = 0; i < arr1.Length; i++)
				{
					double velocity = cofflist[0] + cofflist[1] * arr1[i];
					velocity = double.Parse(FlowSpeedProcess(velocity.ToString("0.000")));
					double deviation = syserr(arr2[i], velocity);
					// Each deviation is rounded to three decimals before summing, e.g. 2.000 and
					// -1.000 average to 0.500.
					errorSum += double.Parse(deviation.ToString("0.000"));
				}
			}
			else if (type == 1)
			{
				for (int j = 0; j < arr1.Length; j++)
				{
					double velocity = cofflist[0] + cofflist[1] * arr1[j] + cofflist[2] * arr1[j] * arr1[j];
					velocity = double.Parse(FlowSpeedProcess(velocity.ToString("0.000")));
					double deviation = syserr(arr2[j], velocity);
					errorSum += double.Parse(deviation.ToString("0.000"));
				}
			}
			else if (type == 2)
			{
				for (int k = 0; k < arr1.Length; k++)
				{
					double velocity = cofflist[0] + (cofflist[1] + cofflist[2] * level[k]) * arr1[k];
					velocity = double.Parse(FlowSpeedProcess(velocity.ToString("0.000")));
					double deviation = syserr(arr2[k], velocity);
					errorSum += double.Parse(deviation.ToString("0.000"));
				}
			}
			return double.Parse((errorSum / arr1.Length).ToString("0.000"));
		}

		private double syserr(double test, double real)
		{
			// Percent deviation relative to real, e.g. test 1.02 and real 1.00 give 2.0.
			return (test - real) / real * 100.0;
		}
	}
}
