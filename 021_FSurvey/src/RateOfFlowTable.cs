/*
 * Shows flow results for one survey line in a grid. The constructor reads the current unit
 * settings once to build per-column tooltip texts. CurrentLineChange moves this table's
 * subscription from the previous line to the new one and draws the new line's current info at
 * once. On each change event, the handler does nothing while recording or outside QFlow mode;
 * otherwise it rebuilds the display table with widths chosen by language and fills it from the
 * line.
 */
using FCollector.Controls;
using FCollector.DataStruct;
using FCollector.Functions;
using System;
using System.ComponentModel;
using System.IO.Ports;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace FSurvey
{
	public partial class RateOfFlowTable : BaseGridViewer
	{
		/// <summary>
		/// The only line whose OnCurIflowInfoChange this table listens to; replaced through
		/// CurrentLineChange.
		/// </summary>
		private FSurveyLine surveyLine;


		public MethodInvoker ChangeMenuView;

		private string[] tooltipList;

		private string[] headerData;


		/// <summary>
		/// Column widths used when CurrentLanguage is 0.
		/// </summary>
		private int[] headerWidth;

		/// <summary>
		/// Column widths used for any other language.
		/// </summary>
		private int[] headerWidthEnglish;

		public RateOfFlowTable()
		{
			InitializeComponent();
			// Unit names are read here, from the unit settings in effect when the control is
			// created.
			InitParamsInfo();
		}



































































		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitParamsInfo()
		{
			// Entries are positional and go to DisplayDataTable with headerData. An empty string
			// marks a column without a unit.
			tooltipList = new string[]
			{
                GetTimeTooltip(),
				"",
				UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit),
				"",
				"",
				UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit),
				UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit),
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Flowunit),
				UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Areaunit),
				UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Flowunit),
				UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Flowunit),
				UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Flowunit),
				UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Flowunit),
				UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Flowunit),
				UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Flowunit),
				UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit),
				UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit),
				UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit),
                GetAngleUnitText(),
				"",
				UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit),
				UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Velocityunit),
				UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit),
				UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Velocityunit),
                GetAngleUnitText(),
				UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Velocityunit),
                GetAngleUnitText(),
				UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit),
				UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Velocityunit),
                GetAngleUnitText(),
				UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Velocityunit),
                GetAngleUnitText(),
                GetAngleUnitText(),
                GetAngleUnitText(),
                GetAngleUnitText(),
                GetTemperatureUnitText(),
				UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit),
				UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit),
				UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit),
				"",
				UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit),
				"",
				UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Velocityunit),
				"",
				"",
				"",
				""
			};
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CurrentLineChange(FSurveyLine line)
		{
			FSurveyLine fSurveyLine = surveyLine;
			if (fSurveyLine != null)
			{
				// Detach from the old line first, so its later changes no longer redraw this
				// table.
				surveyLine.OnCurIflowInfoChange -= new Action<object, iFlowInfo>(SurveyLine_OnCurIflowInfoChange);
			}
			surveyLine = line;
			if (line != null)
			{
				surveyLine.OnCurIflowInfoChange += new Action<object, iFlowInfo>(SurveyLine_OnCurIflowInfoChange);
				// Called directly so the new line's current info appears without waiting for its
				// next change event.
				SurveyLine_OnCurIflowInfoChange(surveyLine, surveyLine.CurIflowInfo);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SurveyLine_OnCurIflowInfoChange(object sender, iFlowInfo flowInfo)
		{
			FSurveyLine fSurveyLine = sender as FSurveyLine;
			if (fSurveyLine == null)
			{
				// Events from a sender that is not an FSurveyLine are ignored.
				return;
			}
			// No redraw while recording or when not in QFlow mode.
			if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.Recording || !IFlowSys.IsQFlow)
			{
				return;
			}
			if (IFlowSys.CurrentLanguage == 0)
			{
				// A fresh table is built on every change. Only the width set depends on language.
				disDataTable = new DisplayDataTable(headerData, headerWidth, tooltipList);
			}
			else
			{
				disDataTable = new DisplayDataTable(headerData, headerWidthEnglish, tooltipList);
			}
			SetDisplayData(fSurveyLine);
		}
	}
}
