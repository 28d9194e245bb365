/*
 * Adds three summary rows (mean, standard deviation, and their ratio) below the per-line results
 * of a flow survey, recolours grid rows by how far their total discharge lies from the mean, and
 * collects total discharge for lines that have the computed status. DataGrid_Average reads the
 * shared per-column series, surveyLines, checklist and dataTable. Each average it computes is
 * passed to GetStandardDeviation, so the rows must be built in that order. Every numeric cell
 * passes through CorrectStringDatas, which blanks six fixed values, and GetQTotalList converts
 * each selected discharge into the current flow unit.
 */
using FCollector.DataStruct;
using FReport.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace FReport
{
	public partial class FlowSummary : DockContent
	{
		/// <summary>
		/// Treats second as seconds since 1970-01-01 midnight. The base DateTime has Unspecified
		/// kind, which ToLocalTime treats as UTC, so 0 becomes that midnight UTC in the machine's
		/// time zone.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private DateTime SecondsToDateTime(double second)
		{
			return new DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds(second).ToLocalTime();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string CorrectStringDatas(string valueText)
		{
			double value = 0.0;
			if (valueText.Contains("_") || valueText == "")
			{
				return "";
			}
			value = Convert.ToDouble(valueText);
			if (value == 32767.0 || value == -32768.0 || value == -32.768 || value == 32.767 || value == 327.67 || value == -327.68)
			{
				return "";
			}
			return valueText;
		}

		/// <summary>
		/// Values 0, 1 and 2 each map to a fixed text; any other value, negatives included, yields
		/// "-".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string ReferenceToString(int para)
		{
			switch (para)
			{
			case 0:
				return "";
			case 1:
				return "";
			case 2:
				return "";
			default:
				return "-";
			}
		}

		/// <summary>
		/// Uses the same pattern as ReferenceToString but maps only 0 and 1; any other value yields
		/// "-".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string BadlineToString(int para)
		{
			switch (para)
			{
			case 0:
				return "";
			case 1:
				return "";
			default:
				return "-";
			}
		}

		/// <summary>
		/// Appends three rows to dataTable and then recolours the grid, and does nothing when
		/// surveyLines is empty. Each row has 29 cells: false in the first cell, a label, and
		/// blanks in columns that get no statistic. The three speed series pass check: true to both
		/// GetAverage and GetStandardDeviation; all other series pass false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DataGrid_Average(DataGridView dv)
		{
			int count = surveyLines.Count();
			if (count <= 0)
			{
				return;
			}

			double avgFlow = GetAverage(flow, check: false);
			double avgArea = GetAverage(area, check: false);
			double avgAreaa = GetAverage(areaa, check: false);
			double avgSpeed = GetAverage(speed, check: true);
			double avgMaxSpeed = GetAverage(maxspeed, check: true);
			double avgBoatSpeed = GetAverage(boatspeed, check: true);
			double avgAreaWide = GetAverage(areawide, check: false);
			double avgRatioArea = GetAverage(ratioArea, check: false);
			double avgDepth = GetAverage(depth, check: false);
			double avgMaxDepth = GetAverage(maxdepth, check: false);
			double avgRiverWide = GetAverage(riverwide, check: false);
			double avgTrackLength = GetAverage(tracklength, check: false);
			double avgLineLength = GetAverage(linelength, check: false);
			double avgLeftDis = GetAverage(leftdis, check: false);
			double avgRightDis = GetAverage(rightdis, check: false);
			double avgFlowTop = GetAverage(flowtop, check: false);
			double avgFlowBtm = GetAverage(flowbtm, check: false);
			double avgFlowLeft = GetAverage(flowleft, check: false);
			double avgFlowRight = GetAverage(flowright, check: false);

			// Averages are rounded to three or two decimals depending on the column and then run
			// through CorrectStringDatas. The ratio-area average is only formatted, and the "0.00"
			// format rounds it to two places anyway.
			dataTable.Rows.Add(new object[29]
			{
				false,
				Resources.FlowSummary_DataGrid_Average_平均值,
				"",
				"",
				"",
				CorrectStringDatas(Math.Round(avgFlow, 3).ToString("0.000")),
				"",
				CorrectStringDatas(Math.Round(avgArea, 2).ToString("0.00")),
				CorrectStringDatas(Math.Round(avgAreaa, 3).ToString("0.000")),
				CorrectStringDatas(Math.Round(avgSpeed, 3).ToString("0.000")),
				"",
				CorrectStringDatas(Math.Round(avgMaxSpeed, 3).ToString("0.000")),
				CorrectStringDatas(Math.Round(avgBoatSpeed, 3).ToString("0.000")),
				"",
				CorrectStringDatas(Math.Round(avgAreaWide, 2).ToString("0.00")),
				CorrectStringDatas(avgRatioArea.ToString("0.00")),
				CorrectStringDatas(Math.Round(avgDepth, 2).ToString("0.00")),
				CorrectStringDatas(Math.Round(avgMaxDepth, 2).ToString("0.00")),
				CorrectStringDatas(Math.Round(avgRiverWide, 2).ToString("0.00")),
				CorrectStringDatas(Math.Round(avgTrackLength, 2).ToString("0.00")),
				CorrectStringDatas(Math.Round(avgLineLength, 2).ToString("0.00")),
				CorrectStringDatas(Math.Round(avgLeftDis, 2).ToString("0.00")),
				CorrectStringDatas(Math.Round(avgRightDis, 2).ToString("0.00")),
				"",
				"",
				CorrectStringDatas(Math.Round(avgFlowTop, 3).ToString("0.000")),
				CorrectStringDatas(Math.Round(avgFlowBtm, 3).ToString("0.000")),
				CorrectStringDatas(Math.Round(avgFlowLeft, 3).ToString("0.000")),
				CorrectStringDatas(Math.Round(avgFlowRight, 3).ToString("0.000"))
			});

			// Each deviation is taken around the unrounded average computed above, not the rounded
			// text shown in the first row.
			double sdFlow = GetStandardDeviation(flow, avgFlow, check: false);
			double sdArea = GetStandardDeviation(area, avgArea, check: false);
			double sdAreaa = GetStandardDeviation(areaa, avgAreaa, check: false);
			double sdSpeed = GetStandardDeviation(speed, avgSpeed, check: true);
			double sdMaxSpeed = GetStandardDeviation(maxspeed, avgMaxSpeed, check: true);
			double sdBoatSpeed = GetStandardDeviation(boatspeed, avgBoatSpeed, check: true);
			double sdAreaWide = GetStandardDeviation(areawide, avgAreaWide, check: false);
			double sdRatioArea = GetStandardDeviation(ratioArea, avgRatioArea, check: false);
			double sdDepth = GetStandardDeviation(depth, avgDepth, check: false);
			double sdMaxDepth = GetStandardDeviation(maxdepth, avgMaxDepth, check: false);
			double sdRiverWide = GetStandardDeviation(riverwide, avgRiverWide, check: false);
			double sdTrackLength = GetStandardDeviation(tracklength, avgTrackLength, check: false);
			double sdLineLength = GetStandardDeviation(linelength, avgLineLength, check: false);
			double sdLeftDis = GetStandardDeviation(leftdis, avgLeftDis, check: false);
			double sdRightDis = GetStandardDeviation(rightdis, avgRightDis, check: false);
			double sdFlowTop = GetStandardDeviation(flowtop, avgFlowTop, check: false);
			double sdFlowBtm = GetStandardDeviation(flowbtm, avgFlowBtm, check: false);
			double sdFlowLeft = GetStandardDeviation(flowleft, avgFlowLeft, check: false);
			double sdFlowRight = GetStandardDeviation(flowright, avgFlowRight, check: false);

			dataTable.Rows.Add(new object[29]
			{
				false,
				Resources.FlowSummary_DataGrid_Average_平均标准偏差,
				"",
				"",
				"",
				CorrectStringDatas(Math.Round(sdFlow, 3).ToString("0.000")),
				"",
				CorrectStringDatas(Math.Round(sdArea, 2).ToString("0.00")),
				CorrectStringDatas(Math.Round(sdAreaa, 3).ToString("0.000")),
				CorrectStringDatas(Math.Round(sdSpeed, 3).ToString("0.000")),
				"",
				CorrectStringDatas(Math.Round(sdMaxSpeed, 3).ToString("0.000")),
				CorrectStringDatas(Math.Round(sdBoatSpeed, 3).ToString("0.000")),
				"",
				CorrectStringDatas(Math.Round(sdAreaWide, 2).ToString("0.00")),
				CorrectStringDatas(sdRatioArea.ToString("0.00")),
				CorrectStringDatas(Math.Round(sdDepth, 2).ToString("0.00")),
				CorrectStringDatas(Math.Round(sdMaxDepth, 2).ToString("0.00")),
				CorrectStringDatas(Math.Round(sdRiverWide, 2).ToString("0.00")),
				CorrectStringDatas(Math.Round(sdTrackLength, 2).ToString("0.00")),
				CorrectStringDatas(Math.Round(sdLineLength, 2).ToString("0.00")),
				CorrectStringDatas(Math.Round(sdLeftDis, 2).ToString("0.00")),
				CorrectStringDatas(Math.Round(sdRightDis, 2).ToString("0.00")),
				"",
				"",
				CorrectStringDatas(Math.Round(sdFlowTop, 3).ToString("0.000")),
				CorrectStringDatas(Math.Round(sdFlowBtm, 3).ToString("0.000")),
				CorrectStringDatas(Math.Round(sdFlowLeft, 3).ToString("0.000")),
				CorrectStringDatas(Math.Round(sdFlowRight, 3).ToString("0.000"))
			});

			// Each ratio is deviation divided by mean. Only the left and right distance ratios
			// guard against a zero mean, giving 0.0; for the others, double division by zero
			// yields Infinity or NaN instead of throwing, and that value is formatted as text.
			// Example: sdFlow 2.5 and avgFlow 100 give 0.025, shown as "0.025".
			double relFlow = sdFlow / avgFlow;
			double relArea = sdArea / avgArea;
			double relAreaa = sdAreaa / avgAreaa;
			double relSpeed = sdSpeed / avgSpeed;
			double relMaxSpeed = sdMaxSpeed / avgMaxSpeed;
			double relBoatSpeed = sdBoatSpeed / avgBoatSpeed;
			double relAreaWide = sdAreaWide / avgAreaWide;
			double relRatioArea = sdRatioArea / avgRatioArea;
			double relDepth = sdDepth / avgDepth;
			double relMaxDepth = sdMaxDepth / avgMaxDepth;
			double relRiverWide = sdRiverWide / avgRiverWide;
			double relTrackLength = sdTrackLength / avgTrackLength;
			double relLineLength = sdLineLength / avgLineLength;
			double relLeftDis = (avgLeftDis == 0.0) ? 0.0 : (sdLeftDis / avgLeftDis);
			double relRightDis = (avgRightDis == 0.0) ? 0.0 : (sdRightDis / avgRightDis);
			double relFlowTop = sdFlowTop / avgFlowTop;
			double relFlowBtm = sdFlowBtm / avgFlowBtm;
			double relFlowLeft = sdFlowLeft / avgFlowLeft;
			double relFlowRight = sdFlowRight / avgFlowRight;

			// The third row leaves its label cell blank.
			dataTable.Rows.Add(new object[29]
			{
				false,
				"",
				"",
				"",
				"",
				CorrectStringDatas(Math.Round(relFlow, 3).ToString("0.000")),
				"",
				CorrectStringDatas(Math.Round(relArea, 2).ToString("0.00")),
				CorrectStringDatas(Math.Round(relAreaa, 3).ToString("0.000")),
				CorrectStringDatas(Math.Round(relSpeed, 3).ToString("0.000")),
				"",
				CorrectStringDatas(Math.Round(relMaxSpeed, 3).ToString("0.000")),
				CorrectStringDatas(Math.Round(relBoatSpeed, 3).ToString("0.000")),
				"",
				CorrectStringDatas(Math.Round(relAreaWide, 2).ToString("0.00")),
				CorrectStringDatas(relRatioArea.ToString("0.00")),
				CorrectStringDatas(Math.Round(relDepth, 2).ToString("0.00")),
				CorrectStringDatas(Math.Round(relMaxDepth, 2).ToString("0.00")),
				CorrectStringDatas(Math.Round(relRiverWide, 2).ToString("0.00")),
				CorrectStringDatas(Math.Round(relTrackLength, 2).ToString("0.00")),
				CorrectStringDatas(Math.Round(relLineLength, 2).ToString("0.00")),
				CorrectStringDatas(Math.Round(relLeftDis, 2).ToString("0.00")),
				CorrectStringDatas(Math.Round(relRightDis, 2).ToString("0.00")),
				"",
				"",
				CorrectStringDatas(Math.Round(relFlowTop, 3).ToString("0.000")),
				CorrectStringDatas(Math.Round(relFlowBtm, 3).ToString("0.000")),
				CorrectStringDatas(Math.Round(relFlowLeft, 3).ToString("0.000")),
				CorrectStringDatas(Math.Round(relFlowRight, 3).ToString("0.000"))
			});

			// The loop runs over survey-line indices and uses the same index into checklist and
			// dv.Rows, so both must hold at least as many entries as surveyLines.
			for (int l = 0; l < count; l++)
			{
				if (checklist[l].ToString() == Resources.FSLDataGridView_Delete_CheckRow_已计算)
				{
					// QTotal is rounded to three decimals through a format-and-parse round trip
					// before the comparison.
					double qTotal = Convert.ToDouble(surveyLines[l].summaryResult.result.QTotal.ToString("0.000"));
					// A deviation above 5% of the mean turns the row red. With avgFlow 100, a
					// qTotal of 106 gives 0.06 and turns red, while 104 gives 0.04 and stays
					// black. With avgFlow 0, a nonzero qTotal gives Infinity (red), and a zero
					// qTotal gives NaN, which fails the test (black).
					if (Math.Abs((qTotal - avgFlow) / avgFlow) > 0.05)
					{
						dv.Rows[l].DefaultCellStyle.ForeColor = Color.Red;
					}
					else
					{
						dv.Rows[l].DefaultCellStyle.ForeColor = Color.Black;
					}
				}
				else
				{
					// Lines without the computed status are reset to black, so a red left by an
					// earlier pass does not remain.
					dv.Rows[l].DefaultCellStyle.ForeColor = Color.Black;
				}
			}
		}

		/// <summary>
		/// Returns, in survey-line order, the QTotal of each line whose check entry has the
		/// computed status and whose result is not null, converted to the current flow unit. The
		/// list is empty when no line qualifies.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private List<double> GetQTotalList()
		{
			List<double> list = new List<double>();
			int i;
			for (i = 0; i < surveyLines.Count(); i++)
			{
				// Both branches apply the same test and add the same value; lines without a
				// matching check entry are not collected.
				if (checklist.Count() > 0 && checklist.Count() == surveyLines.Count())
				{
					if (checklist[i].ToString() == Resources.FSLDataGridView_Delete_CheckRow_已计算 && surveyLines[i].summaryResult.result != null)
					{
						float qTotal = surveyLines[i].summaryResult.result.QTotal;
						// The converted value is cast back to float before it is stored as a
						// double, so any precision beyond float is lost.
						qTotal = (float)iFlowUnit.ChangeFlowUnit(qTotal, IFlowSys.IFowTask.CurUnit.Flowunit);
						list.Add(qTotal);
					}
				}
				else if (i < checklist.Count() && checklist[i].ToString() == Resources.FSLDataGridView_Delete_CheckRow_已计算 && surveyLines[i].summaryResult.result != null)
				{
					float qTotal = surveyLines[i].summaryResult.result.QTotal;
					qTotal = (float)iFlowUnit.ChangeFlowUnit(qTotal, IFlowSys.IFowTask.CurUnit.Flowunit);
					list.Add(qTotal);
				}
			}
			return list;
		}
	}
}
