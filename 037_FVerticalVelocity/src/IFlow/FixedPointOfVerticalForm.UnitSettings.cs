/*
 * Drives the form's unit-system menu and stores the chosen units in a last-settings file, plus two
 * toolbar buttons that jump to the first or last vertical. Each menu handler checks its own item,
 * clears the other three, sets the five unit categories on the task's CurUnit, records the system
 * type on the task, and then saves. At load, GettingUnitSetInfos reads the saved integers back and
 * replays them through GetLastUnitSetting and then SwitchingUnitSystem. Saving writes each enum as
 * its int value, while reading maps the numbers through this file's own switch tables.
 */
using FCollector;
using FCollector.DataStruct;
using FCollector.Functions;
using FCollector.Properties;
using GMap.NET;
using System;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace IFlow
{
	public partial class FixedPointOfVerticalForm : Form
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void tsmiUnitMetric_Click(object sender, EventArgs e)
		{
			// If the item already shows as checked, nothing is changed and nothing is written to
			// the settings file.
			if (tsmiUnitMetric.Checked)
			{
				return;
			}
			tsmiUnitMetric.Checked = true;
			tsmiUnitNautical.Checked = false;
			tsmiUnitCustom.Checked = false;
			tsmiUnitEnglish.Checked = false;
			// All five categories are set before SetTaskUnitType, and SavingUnitSetInfos runs
			// last, so the saved file holds both the new units and the new system type.
			SetLengthUnit(IFlowSys.IFowTask.CurUnit, LengthUnit.m);
			SetAreaUnit(IFlowSys.IFowTask.CurUnit, AreaUnit.m2);
			SetSpeedUnit(IFlowSys.IFowTask.CurUnit, SpeedUnit.mps);
			SetVelocityUnit(IFlowSys.IFowTask.CurUnit, VelocityUnit.mps);
			SetFlowUnit(IFlowSys.IFowTask.CurUnit, FlowUnit.m3ps);
			SetTaskUnitType(IFlowSys.IFowTask, UnitType.Metric);
			SavingUnitSetInfos();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void tsmiUnitEnglish_Click(object sender, EventArgs e)
		{
			if (tsmiUnitEnglish.Checked)
			{
				return;
			}
			tsmiUnitEnglish.Checked = true;
			tsmiUnitNautical.Checked = false;
			tsmiUnitMetric.Checked = false;
			tsmiUnitCustom.Checked = false;
			SetLengthUnit(IFlowSys.IFowTask.CurUnit, LengthUnit.ft);
			SetAreaUnit(IFlowSys.IFowTask.CurUnit, AreaUnit.ft2);
			SetSpeedUnit(IFlowSys.IFowTask.CurUnit, SpeedUnit.ftps);
			SetVelocityUnit(IFlowSys.IFowTask.CurUnit, VelocityUnit.ftps);
			SetFlowUnit(IFlowSys.IFowTask.CurUnit, FlowUnit.ft3ps);
			SetTaskUnitType(IFlowSys.IFowTask, UnitType.English);
			SavingUnitSetInfos();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void tsmiUnitNautical_Click(object sender, EventArgs e)
		{
			if (tsmiUnitNautical.Checked)
			{
				return;
			}
			tsmiUnitMetric.Checked = false;
			tsmiUnitNautical.Checked = true;
			tsmiUnitCustom.Checked = false;
			tsmiUnitEnglish.Checked = false;
			SetLengthUnit(IFlowSys.IFowTask.CurUnit, LengthUnit.nmile);
			SetAreaUnit(IFlowSys.IFowTask.CurUnit, AreaUnit.nmile2);
			SetSpeedUnit(IFlowSys.IFowTask.CurUnit, SpeedUnit.nmileph);
			SetVelocityUnit(IFlowSys.IFowTask.CurUnit, VelocityUnit.nmileph);
			// Flow stays in m3ps for the nautical system; on reload, the flow switch tells only
			// code 1 (ft3ps) apart from every other value.
			SetFlowUnit(IFlowSys.IFowTask.CurUnit, FlowUnit.m3ps);
			SetTaskUnitType(IFlowSys.IFowTask, UnitType.Nautical);
			SavingUnitSetInfos();
		}

		/// <summary>
		/// Maps a saved system code to the task's unit type and the matching check mark without
		/// touching the individual units. A negative code returns before anything changes,
		/// including the check marks.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SwitchingUnitSystem(int UnitTypeNum)
		{
			if (UnitTypeNum < 0)
			{
				return;
			}
			// The marks are cleared first, so exactly one item ends up checked for any
			// non-negative code.
			tsmiUnitMetric.Checked = false;
			tsmiUnitNautical.Checked = false;
			tsmiUnitCustom.Checked = false;
			tsmiUnitEnglish.Checked = false;
			// Code 0 is Nautical, 1 Metric, 2 Custom, 3 English; any larger value falls back to
			// Metric, e.g. 5 gives Metric with its item checked.
			switch (UnitTypeNum)
			{
			case 0:
				SetTaskUnitType(IFlowSys.IFowTask, UnitType.Nautical);
				tsmiUnitNautical.Checked = true;
				break;
			case 1:
				SetTaskUnitType(IFlowSys.IFowTask, UnitType.Metric);
				tsmiUnitMetric.Checked = true;
				break;
			case 2:
				SetTaskUnitType(IFlowSys.IFowTask, UnitType.Custom);
				tsmiUnitCustom.Checked = true;
				break;
			case 3:
				SetTaskUnitType(IFlowSys.IFowTask, UnitType.English);
				tsmiUnitEnglish.Checked = true;
				break;
			default:
				SetTaskUnitType(IFlowSys.IFowTask, UnitType.Metric);
				tsmiUnitMetric.Checked = true;
				break;
			}
		}

		/// <summary>
		/// Applies five saved unit codes to CurUnit. If any code is negative, none of them is
		/// applied, so a partly invalid record leaves the current units as they are.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void GetLastUnitSetting(int UnitLengthNum, int UnitAreaNum, int UnitSpeedNum, int UnitVelocityNum, int UnitFlowNum)
		{
			if (UnitLengthNum < 0 || UnitAreaNum < 0 || UnitSpeedNum < 0 || UnitVelocityNum < 0 || UnitFlowNum < 0)
			{
				return;
			}
			// Length, area, speed and velocity share one table: 0 nautical, 1 metre-based, 2
			// centimetre-based, 3 kilometre-based, 4 foot-based. Any other value uses the
			// metre-based unit, e.g. length 3 gives km and 7 gives m.
			switch (UnitLengthNum)
			{
			case 0:
				SetLengthUnit(IFlowSys.IFowTask.CurUnit, LengthUnit.nmile);
				break;
			case 1:
				SetLengthUnit(IFlowSys.IFowTask.CurUnit, LengthUnit.m);
				break;
			case 2:
				SetLengthUnit(IFlowSys.IFowTask.CurUnit, LengthUnit.Centimeter);
				break;
			case 3:
				SetLengthUnit(IFlowSys.IFowTask.CurUnit, LengthUnit.km);
				break;
			case 4:
				SetLengthUnit(IFlowSys.IFowTask.CurUnit, LengthUnit.ft);
				break;
			default:
				SetLengthUnit(IFlowSys.IFowTask.CurUnit, LengthUnit.m);
				break;
			}
			switch (UnitAreaNum)
			{
			case 0:
				SetAreaUnit(IFlowSys.IFowTask.CurUnit, AreaUnit.nmile2);
				break;
			case 1:
				SetAreaUnit(IFlowSys.IFowTask.CurUnit, AreaUnit.m2);
				break;
			case 2:
				SetAreaUnit(IFlowSys.IFowTask.CurUnit, AreaUnit.SquareCentimeter);
				break;
			case 3:
				SetAreaUnit(IFlowSys.IFowTask.CurUnit, AreaUnit.km2);
				break;
			case 4:
				SetAreaUnit(IFlowSys.IFowTask.CurUnit, AreaUnit.ft2);
				break;
			default:
				SetAreaUnit(IFlowSys.IFowTask.CurUnit, AreaUnit.m2);
				break;
			}
			switch (UnitSpeedNum)
			{
			case 0:
				SetSpeedUnit(IFlowSys.IFowTask.CurUnit, SpeedUnit.nmileph);
				break;
			case 1:
				SetSpeedUnit(IFlowSys.IFowTask.CurUnit, SpeedUnit.mps);
				break;
			case 2:
				SetSpeedUnit(IFlowSys.IFowTask.CurUnit, SpeedUnit.CentimeterPerSecond);
				break;
			case 3:
				SetSpeedUnit(IFlowSys.IFowTask.CurUnit, SpeedUnit.kmph);
				break;
			case 4:
				SetSpeedUnit(IFlowSys.IFowTask.CurUnit, SpeedUnit.ftps);
				break;
			default:
				SetSpeedUnit(IFlowSys.IFowTask.CurUnit, SpeedUnit.mps);
				break;
			}
			switch (UnitVelocityNum)
			{
			case 0:
				SetVelocityUnit(IFlowSys.IFowTask.CurUnit, VelocityUnit.nmileph);
				break;
			case 1:
				SetVelocityUnit(IFlowSys.IFowTask.CurUnit, VelocityUnit.mps);
				break;
			case 2:
				SetVelocityUnit(IFlowSys.IFowTask.CurUnit, VelocityUnit.cm);
				break;
			case 3:
				SetVelocityUnit(IFlowSys.IFowTask.CurUnit, VelocityUnit.kmph);
				break;
			case 4:
				SetVelocityUnit(IFlowSys.IFowTask.CurUnit, VelocityUnit.ftps);
				break;
			default:
				SetVelocityUnit(IFlowSys.IFowTask.CurUnit, VelocityUnit.mps);
				break;
			}
			// Flow has only two choices: 1 gives ft3ps, and 0 or any other non-negative value
			// gives m3ps.
			switch (UnitFlowNum)
			{
			case 1:
				SetFlowUnit(IFlowSys.IFowTask.CurUnit, FlowUnit.ft3ps);
				break;
			default:
				SetFlowUnit(IFlowSys.IFowTask.CurUnit, FlowUnit.m3ps);
				break;
			}
		}

		/// <summary>
		/// Writes six values under one section of the last-settings file in the config directory:
		/// the system type and then the five units, each as its enum's int value. A new LastConfig
		/// is built on every call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SavingUnitSetInfos()
		{
			LastConfig con = new LastConfig(CombinePath(GetConfigDirectory(), GetString(1682)));
			// Key 1840 holds the system type, and the read side checks that key alone to decide
			// whether any unit settings exist.
			WriteIniValue(con, GetString(1822), GetString(1840), Convert.ToInt32(GetUnitType(IFlowSys.IFowTask)).ToString());
			WriteIniValue(con, GetString(1822), GetString(1860), Convert.ToInt32(GetLengthUnit(IFlowSys.IFowTask.CurUnit)).ToString());
			WriteIniValue(con, GetString(1822), GetString(1884), Convert.ToInt32(GetAreaUnit(IFlowSys.IFowTask.CurUnit)).ToString());
			WriteIniValue(con, GetString(1822), GetString(1904), Convert.ToInt32(GetSpeedUnit(IFlowSys.IFowTask.CurUnit)).ToString());
			WriteIniValue(con, GetString(1822), GetString(1926), Convert.ToInt32(GetVelocityUnit(IFlowSys.IFowTask.CurUnit)).ToString());
			WriteIniValue(con, GetString(1822), GetString(1954), Convert.ToInt32(GetFlowUnit(IFlowSys.IFowTask.CurUnit)).ToString());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void GettingUnitSetInfos()
		{
			LastConfig con = new LastConfig(CombinePath(GetConfigDirectory(), GetString(1682)));
			// With no unit settings saved yet (no file, or only other settings in it), the task keeps its own units.
			if ((string)LoadLastPara(con, null, GetString(1822), GetString(1840)) == "")
				return;
			// Only the system-type key is checked for emptiness; the other five values are parsed
			// as ints directly.
			int unitType = Convert.ToInt32(LoadLastPara(con, null, GetString(1822), GetString(1840)));
			int lengthUnit = Convert.ToInt32(LoadLastPara(con, null, GetString(1822), GetString(1860)));
			int areaUnit = Convert.ToInt32(LoadLastPara(con, null, GetString(1822), GetString(1884)));
			int speedUnit = Convert.ToInt32(LoadLastPara(con, null, GetString(1822), GetString(1904)));
			int velocityUnit = Convert.ToInt32(LoadLastPara(con, null, GetString(1822), GetString(1926)));
			int flowUnit = Convert.ToInt32(LoadLastPara(con, null, GetString(1822), GetString(1954)));
			// Individual units are applied before the system type, so the type and the menu check
			// mark are set last.
			GetLastUnitSetting(lengthUnit, areaUnit, speedUnit, velocityUnit, flowUnit);
			SwitchingUnitSystem(unitType);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void tsbToStart_Click(object sender, EventArgs e)
		{
			// Does nothing when there is no survey line or it holds no verticals.
			if (surveyLine == null || surveyLine.VerticalDataList.Count <= 0)
			{
				return;
			}
			// The survey is paused while the current vertical is moved and shown, then set to
			// Survey. It ends in Survey whatever the status was before the click.
			SFSurveyHelper.ChangeSurveyStatus(IFlowSys.IFowTask, SurveyStatusType.Pause);
			// CurVerNum counts from 1, so the first vertical is 1.
			surveyLine.CurVerNum = 1;
			ShowCurrentVertical(surveyLine);
			SFSurveyHelper.ChangeSurveyStatus(IFlowSys.IFowTask, SurveyStatusType.Survey);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void tsbToEnd_Click(object sender, EventArgs e)
		{
			if (surveyLine == null || surveyLine.VerticalDataList.Count <= 0)
			{
				return;
			}
			SFSurveyHelper.ChangeSurveyStatus(IFlowSys.IFowTask, SurveyStatusType.Pause);
			// The last vertical's number equals the list count, e.g. 5 verticals give CurVerNum 5.
			surveyLine.CurVerNum = surveyLine.VerticalDataList.Count;
			ShowCurrentVertical(surveyLine);
			SFSurveyHelper.ChangeSurveyStatus(IFlowSys.IFowTask, SurveyStatusType.Survey);
		}
	}
}
