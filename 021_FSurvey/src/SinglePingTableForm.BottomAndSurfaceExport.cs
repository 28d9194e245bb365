/*
 * Both methods fill one NPOI spreadsheet row with 26 text columns for a single ping. One method
 * writes the bottom-track record and the other writes one surface-layer cell. Each method starts
 * every column as "--" and puts the ping number in column 0. It converts readings into the current
 * task units through iFlowUnit, using IFlowSys.IFowTask.CurUnit, and writes a reading only when
 * FMath.IsValid accepts it. Finally it creates cells 0 to 25 in order, so rows of both kinds share
 * one column layout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using FCollector.Controls;
using FCollector.DataStruct;
using FCollector.Functions;
using FSurvey;
using FSurvey.Properties;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;

namespace FSurvey
{
	public partial class SinglePingTableForm : BaseGridViewer
	{
		/// <summary>
		/// Builds the bottom-track row, where column 1 holds the localized bottom-track label
		/// instead of a cell number. If the project command contains "CU650", only a few
		/// placeholder or zero columns are set. Otherwise the row gets mean depth, beam velocities,
		/// reference velocities, boat speed and direction, and per-beam relevance and intensity.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetBottomTrackExportData(IRow row, ResultData data, ADPInfo adp, List<float> depthList, int refIndex)
		{
			// Every column defaults to "--", so a skipped or invalid value still produces a cell
			// and the row always has 26 entries.
			string[] array = new string[26];
			for (int i = 0; i < array.Length; i++)
			{
				array[i] = "--";
			}
			array[0] = data.PingNum.ToString();
			array[1] = Resources.strBottomTrack;
			float num = 0f;
			// This is a plain substring test on the project command. For "CU650" projects, no
			// depth, beam velocity, boat or quality values are written at all.
			if (IFlowSys.SendCMD.ProjectCMD.Contains("CU650"))
			{
				// With Bottom reference only columns 7 to 10 change, to "---". Columns 11 to 16
				// keep "--".
				if (data.Reference == ReferType.Bottom)
				{
					array[7] = "---";
					array[8] = "---";
					array[9] = "---";
					array[10] = "---";
				}
				else if (data.Reference == ReferType.None)
				{
					// With no reference, columns 11 to 16 are written as "0.0000" with no unit
					// conversion. Any other reference, such as GGA or VTG, leaves the CU650 row
					// with just the ping number and label.
					num = 0f;
					array[7] = "---";
					array[8] = "---";
					array[9] = "---";
					array[10] = "---";
					array[11] = num.ToString("0.0000");
					array[12] = num.ToString("0.0000");
					array[13] = num.ToString("0.0000");
					array[14] = num.ToString("0.0000");
					array[15] = num.ToString("0.0000");
					array[16] = num.ToString("0.0000");
				}
			}
			else
			{
				// Mean depth is converted as a length. An invalid value leaves column 2 as "--".
				num = data.Hmean;
				if (FMath.IsValid(num))
				{
					num = (float)iFlowUnit.ChangeLengthUnit(num, IFlowSys.IFowTask.CurUnit.Lengthunit);
					array[2] = num.ToString("0.0000");
				}
				// Beam velocities are exported only when BeamFlag is exactly 0.0. Otherwise
				// columns 3 to 6 stay "--".
				if (data.BeamFlag == 0.0)
				{
					num = adp.Bottom.Velocity.Beam1;
					if (FMath.IsValid(num))
					{
						num = (float)iFlowUnit.ChangeVelocityUnit(num, IFlowSys.IFowTask.CurUnit.Velocityunit);
						array[3] = num.ToString("0.0000");
					}
					num = adp.Bottom.Velocity.Beam2;
					if (FMath.IsValid(num))
					{
						num = (float)iFlowUnit.ChangeVelocityUnit(num, IFlowSys.IFowTask.CurUnit.Velocityunit);
						array[4] = num.ToString("0.0000");
					}
					num = adp.Bottom.Velocity.Beam3;
					if (FMath.IsValid(num))
					{
						num = (float)iFlowUnit.ChangeVelocityUnit(num, IFlowSys.IFowTask.CurUnit.Velocityunit);
						array[5] = num.ToString("0.0000");
					}
					num = adp.Bottom.Velocity.Beam4;
					if (FMath.IsValid(num))
					{
						num = (float)iFlowUnit.ChangeVelocityUnit(num, IFlowSys.IFowTask.CurUnit.Velocityunit);
						array[6] = num.ToString("0.0000");
					}
				}
				// Outside CU650, columns 7 to 10 read "---" in every bottom-track row, whatever
				// the reference. This is three dashes, not the two-dash default.
				array[7] = "---";
				array[8] = "---";
				array[9] = "---";
				array[10] = "---";
				// Columns 11 to 14 come from the array that matches the reference: Vearth for
				// Bottom, Vgps for GGA and Vvtg for VTG. Indices 0 to 3 are read and converted as
				// speeds. A reference value not listed here leaves those columns "--".
				switch (data.Reference)
				{
				case ReferType.Bottom:
					num = data.Vearth[0];
					if (FMath.IsValid(num))
					{
						num = (float)iFlowUnit.ChangeSpeedUnit(num, IFlowSys.IFowTask.CurUnit.Speedunit);
						array[11] = num.ToString("0.0000");
					}
					num = data.Vearth[1];
					if (FMath.IsValid(num))
					{
						num = (float)iFlowUnit.ChangeSpeedUnit(num, IFlowSys.IFowTask.CurUnit.Speedunit);
						array[12] = num.ToString("0.0000");
					}
					num = data.Vearth[2];
					if (FMath.IsValid(num))
					{
						num = (float)iFlowUnit.ChangeSpeedUnit(num, IFlowSys.IFowTask.CurUnit.Speedunit);
						array[13] = num.ToString("0.0000");
					}
					num = data.Vearth[3];
					if (FMath.IsValid(num))
					{
						num = (float)iFlowUnit.ChangeSpeedUnit(num, IFlowSys.IFowTask.CurUnit.Speedunit);
						array[14] = num.ToString("0.0000");
					}
					break;
				case ReferType.GGA:
					num = data.Vgps[0];
					if (FMath.IsValid(num))
					{
						num = (float)iFlowUnit.ChangeSpeedUnit(num, IFlowSys.IFowTask.CurUnit.Speedunit);
						array[11] = num.ToString("0.0000");
					}
					num = data.Vgps[1];
					if (FMath.IsValid(num))
					{
						num = (float)iFlowUnit.ChangeSpeedUnit(num, IFlowSys.IFowTask.CurUnit.Speedunit);
						array[12] = num.ToString("0.0000");
					}
					num = data.Vgps[2];
					if (FMath.IsValid(num))
					{
						num = (float)iFlowUnit.ChangeSpeedUnit(num, IFlowSys.IFowTask.CurUnit.Speedunit);
						array[13] = num.ToString("0.0000");
					}
					num = data.Vgps[3];
					if (FMath.IsValid(num))
					{
						num = (float)iFlowUnit.ChangeSpeedUnit(num, IFlowSys.IFowTask.CurUnit.Speedunit);
						array[14] = num.ToString("0.0000");
					}
					break;
				case ReferType.VTG:
					num = data.Vvtg[0];
					if (FMath.IsValid(num))
					{
						num = (float)iFlowUnit.ChangeSpeedUnit(num, IFlowSys.IFowTask.CurUnit.Speedunit);
						array[11] = num.ToString("0.0000");
					}
					num = data.Vvtg[1];
					if (FMath.IsValid(num))
					{
						num = (float)iFlowUnit.ChangeSpeedUnit(num, IFlowSys.IFowTask.CurUnit.Speedunit);
						array[12] = num.ToString("0.0000");
					}
					num = data.Vvtg[2];
					if (FMath.IsValid(num))
					{
						num = (float)iFlowUnit.ChangeSpeedUnit(num, IFlowSys.IFowTask.CurUnit.Speedunit);
						array[13] = num.ToString("0.0000");
					}
					num = data.Vvtg[3];
					if (FMath.IsValid(num))
					{
						num = (float)iFlowUnit.ChangeSpeedUnit(num, IFlowSys.IFowTask.CurUnit.Speedunit);
						array[14] = num.ToString("0.0000");
					}
					break;
				// With no reference, a zero is sent through the same speed conversion and validity
				// check as real readings. Whether a cell shows a number therefore depends on how
				// those calls treat zero.
				case ReferType.None:
					num = 0f;
					if (FMath.IsValid(num))
					{
						num = (float)iFlowUnit.ChangeSpeedUnit(num, IFlowSys.IFowTask.CurUnit.Speedunit);
						array[11] = num.ToString("0.0000");
					}
					num = 0f;
					if (FMath.IsValid(num))
					{
						num = (float)iFlowUnit.ChangeSpeedUnit(num, IFlowSys.IFowTask.CurUnit.Speedunit);
						array[12] = num.ToString("0.0000");
					}
					num = 0f;
					if (FMath.IsValid(num))
					{
						num = (float)iFlowUnit.ChangeSpeedUnit(num, IFlowSys.IFowTask.CurUnit.Speedunit);
						array[13] = num.ToString("0.0000");
					}
					num = 0f;
					if (FMath.IsValid(num))
					{
						num = (float)iFlowUnit.ChangeSpeedUnit(num, IFlowSys.IFowTask.CurUnit.Speedunit);
						array[14] = num.ToString("0.0000");
					}
					break;
				}
				// Boat speed is converted as a speed.
				num = data.Vboat;
				if (FMath.IsValid(num))
				{
					num = (float)iFlowUnit.ChangeSpeedUnit(num, IFlowSys.IFowTask.CurUnit.Speedunit);
					array[15] = num.ToString("0.0000");
				}
				// Boat direction is written as stored, with four decimals and no unit conversion.
				num = data.DirVboat;
				if (FMath.IsValid(num))
				{
					array[16] = num.ToString("0.0000");
				}
				// Relevance (columns 17 to 20) and intensity (columns 21 to 24) are written with
				// the "0" format, so 87.6 becomes "88". No unit conversion is applied. Column 25
				// stays "--" in bottom-track rows.
				num = adp.Bottom.Relevance.Beam1;
				if (FMath.IsValid(num))
				{
					array[17] = num.ToString("0");
				}
				num = adp.Bottom.Relevance.Beam2;
				if (FMath.IsValid(num))
				{
					array[18] = num.ToString("0");
				}
				num = adp.Bottom.Relevance.Beam3;
				if (FMath.IsValid(num))
				{
					array[19] = num.ToString("0");
				}
				num = adp.Bottom.Relevance.Beam4;
				if (FMath.IsValid(num))
				{
					array[20] = num.ToString("0");
				}
				num = adp.Bottom.Intensity.Beam1;
				if (FMath.IsValid(num))
				{
					array[21] = num.ToString("0");
				}
				num = adp.Bottom.Intensity.Beam2;
				if (FMath.IsValid(num))
				{
					array[22] = num.ToString("0");
				}
				num = adp.Bottom.Intensity.Beam3;
				if (FMath.IsValid(num))
				{
					array[23] = num.ToString("0");
				}
				num = adp.Bottom.Intensity.Beam4;
				if (FMath.IsValid(num))
				{
					array[24] = num.ToString("0");
				}
			}
			// Creates cells 0 to 25 on the given row, all as strings, so numbers land in the sheet
			// as text.
			for (int j = 0; j < array.Length; j++)
			{
				row.CreateCell(j).SetCellValue(array[j]);
			}
		}

		/// <summary>
		/// Builds the surface-layer row for one cell. Column 1 shows cellIndex + 1, so cell 0 is
		/// labeled "1". Most per-cell arrays are length-checked before reading, and a failed check
		/// leaves those columns as "--".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetSurfaceLayerExportData(IRow row, ResultData data, ADPInfo adp, List<float> depthList, int cellIndex, int refIndex)
		{
			string[] array = new string[26];
			for (int i = 0; i < array.Length; i++)
			{
				array[i] = "--";
			}
			array[0] = data.PingNum.ToString();
			array[1] = (cellIndex + 1).ToString();
			float num = 0f;
			// Depth comes from depthList with two decimals, converted as a length. A null list, or
			// one with no entry at cellIndex, leaves column 2 as "--".
			if (depthList != null && depthList.Count > cellIndex)
			{
				num = depthList[cellIndex];
				num = (float)iFlowUnit.ChangeLengthUnit(num, IFlowSys.IFowTask.CurUnit.Lengthunit);
				array[2] = num.ToString("0.00");
			}
			// Beam velocities need BeamFlag equal to 0.0 and a SurfaceVelocity entry at cellIndex.
			// Cell1 to Cell4 map to columns 3 to 6.
			if (data.BeamFlag == 0.0 && adp.SurfaceVelocity.Velocity.Length > cellIndex)
			{
				num = adp.SurfaceVelocity.Velocity[cellIndex].Cell1;
				if (FMath.IsValid(num))
				{
					num = (float)iFlowUnit.ChangeVelocityUnit(num, IFlowSys.IFowTask.CurUnit.Velocityunit);
					array[3] = num.ToString("0.0000");
				}
				num = adp.SurfaceVelocity.Velocity[cellIndex].Cell2;
				if (FMath.IsValid(num))
				{
					num = (float)iFlowUnit.ChangeVelocityUnit(num, IFlowSys.IFowTask.CurUnit.Velocityunit);
					array[4] = num.ToString("0.0000");
				}
				num = adp.SurfaceVelocity.Velocity[cellIndex].Cell3;
				if (FMath.IsValid(num))
				{
					num = (float)iFlowUnit.ChangeVelocityUnit(num, IFlowSys.IFowTask.CurUnit.Velocityunit);
					array[5] = num.ToString("0.0000");
				}
				num = adp.SurfaceVelocity.Velocity[cellIndex].Cell4;
				if (FMath.IsValid(num))
				{
					num = (float)iFlowUnit.ChangeVelocityUnit(num, IFlowSys.IFowTask.CurUnit.Velocityunit);
					array[6] = num.ToString("0.0000");
				}
			}
			// ReVflow, Ecell, Vcell and Mcell store four values per cell in one flat array, so
			// cell k starts at index 4*k. For example, cellIndex 2 reads indices 8, 9, 10 and 11.
			// This guard checks only the first of the four indices.
			if (data.ReVflow.Length > 4 * cellIndex)
			{
				num = data.ReVflow[4 * cellIndex];
				if (FMath.IsValid(num))
				{
					num = (float)iFlowUnit.ChangeVelocityUnit(num, IFlowSys.IFowTask.CurUnit.Velocityunit);
					array[7] = num.ToString("0.0000");
				}
				num = data.ReVflow[4 * cellIndex + 1];
				if (FMath.IsValid(num))
				{
					num = (float)iFlowUnit.ChangeVelocityUnit(num, IFlowSys.IFowTask.CurUnit.Velocityunit);
					array[8] = num.ToString("0.0000");
				}
				num = data.ReVflow[4 * cellIndex + 2];
				if (FMath.IsValid(num))
				{
					num = (float)iFlowUnit.ChangeVelocityUnit(num, IFlowSys.IFowTask.CurUnit.Velocityunit);
					array[9] = num.ToString("0.0000");
				}
				num = data.ReVflow[4 * cellIndex + 3];
				if (FMath.IsValid(num))
				{
					num = (float)iFlowUnit.ChangeVelocityUnit(num, IFlowSys.IFowTask.CurUnit.Velocityunit);
					array[10] = num.ToString("0.0000");
				}
			}
			// The four Ecell values go to columns 11 to 14, converted with the velocity unit.
			if (data.Ecell.Length > 4 * cellIndex)
			{
				num = data.Ecell[4 * cellIndex];
				if (FMath.IsValid(num))
				{
					num = (float)iFlowUnit.ChangeVelocityUnit(num, IFlowSys.IFowTask.CurUnit.Velocityunit);
					array[11] = num.ToString("0.0000");
				}
				num = data.Ecell[4 * cellIndex + 1];
				if (FMath.IsValid(num))
				{
					num = (float)iFlowUnit.ChangeVelocityUnit(num, IFlowSys.IFowTask.CurUnit.Velocityunit);
					array[12] = num.ToString("0.0000");
				}
				num = data.Ecell[4 * cellIndex + 2];
				if (FMath.IsValid(num))
				{
					num = (float)iFlowUnit.ChangeVelocityUnit(num, IFlowSys.IFowTask.CurUnit.Velocityunit);
					array[13] = num.ToString("0.0000");
				}
				num = data.Ecell[4 * cellIndex + 3];
				if (FMath.IsValid(num))
				{
					num = (float)iFlowUnit.ChangeVelocityUnit(num, IFlowSys.IFowTask.CurUnit.Velocityunit);
					array[14] = num.ToString("0.0000");
				}
			}
			// Only the first of the four Vcell values is exported, into column 15.
			if (data.Vcell.Length > 4 * cellIndex)
			{
				num = data.Vcell[4 * cellIndex];
				if (FMath.IsValid(num))
				{
					num = (float)iFlowUnit.ChangeVelocityUnit(num, IFlowSys.IFowTask.CurUnit.Velocityunit);
					array[15] = num.ToString("0.0000");
				}
			}
			// Only the second Mcell value, at 4*cellIndex + 1, is exported. It goes to column 16
			// with two decimals and no unit conversion. The guard tests exactly that index.
			if (data.Mcell.Length > 4 * cellIndex + 1)
			{
				num = data.Mcell[4 * cellIndex + 1];
				if (FMath.IsValid(num))
				{
					array[16] = num.ToString("0.00");
				}
			}
			// Relevance per beam for this cell goes to columns 17 to 20 as whole numbers.
			if (adp.SurfaceRelevance.Relevance.Length > cellIndex)
			{
				num = adp.SurfaceRelevance.Relevance[cellIndex].Cell1;
				if (FMath.IsValid(num))
				{
					array[17] = num.ToString("0");
				}
				num = adp.SurfaceRelevance.Relevance[cellIndex].Cell2;
				if (FMath.IsValid(num))
				{
					array[18] = num.ToString("0");
				}
				num = adp.SurfaceRelevance.Relevance[cellIndex].Cell3;
				if (FMath.IsValid(num))
				{
					array[19] = num.ToString("0");
				}
				num = adp.SurfaceRelevance.Relevance[cellIndex].Cell4;
				if (FMath.IsValid(num))
				{
					array[20] = num.ToString("0");
				}
			}
			if (adp.SurfaceEchoIntensity.EchoIntensity.Length > cellIndex)
			{
				// Intensity per beam goes to columns 21 to 24 as whole numbers. An empty
				// EchoIntensity array maps to -32768f, which then passes through the same IsValid
				// check.
				num = ((adp.SurfaceEchoIntensity.EchoIntensity.Length == 0) ? (-32768f) : adp.SurfaceEchoIntensity.EchoIntensity[cellIndex].Cell1);
				if (FMath.IsValid(num))
				{
					array[21] = num.ToString("0");
				}
				num = ((adp.SurfaceEchoIntensity.EchoIntensity.Length == 0) ? (-32768f) : adp.SurfaceEchoIntensity.EchoIntensity[cellIndex].Cell2);
				if (FMath.IsValid(num))
				{
					array[22] = num.ToString("0");
				}
				num = ((adp.SurfaceEchoIntensity.EchoIntensity.Length == 0) ? (-32768f) : adp.SurfaceEchoIntensity.EchoIntensity[cellIndex].Cell3);
				if (FMath.IsValid(num))
				{
					array[23] = num.ToString("0");
				}
				num = ((adp.SurfaceEchoIntensity.EchoIntensity.Length == 0) ? (-32768f) : adp.SurfaceEchoIntensity.EchoIntensity[cellIndex].Cell4);
				if (FMath.IsValid(num))
				{
					array[24] = num.ToString("0");
				}
			}
			// QCell is read with no length check, so cellIndex must lie within its bounds. The
			// value goes to column 25 with four decimals.
			num = data.QCell[cellIndex];
			if (FMath.IsValid(num))
			{
				array[25] = num.ToString("0.0000");
			}
			// Writes the 26 strings to cells 0 to 25, matching the bottom-track row's layout.
			for (int j = 0; j < array.Length; j++)
			{
				row.CreateCell(j).SetCellValue(array[j]);
			}
		}
	}
}
