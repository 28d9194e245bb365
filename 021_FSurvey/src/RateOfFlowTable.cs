using FCollector.Controls;
using FCollector.DataStruct;
using FCollector.DataTransFile;
using FCollector.Functions;
using Json.Modle;
using System;
using System.ComponentModel;
using System.IO.Ports;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using QUADATIA.Controller;

namespace FSurvey
{
	public partial class RateOfFlowTable : BaseGridViewer
	{
		private FSurveyLine surveyLine;

		private ADPDS_RateOfFlow flowData;

		public MethodInvoker ChangeMenuView;

		private string[] tooltipList;

		private string[] headerData;

		private DisplayDataTable disDataTable;

		private int[] headerWidth;

		private int[] headerWidthEnglish;

		private IContainer components;

		private ContextMenuStrip cmsMenuList;

		private ToolStripMenuItem tsmiTimeOfGroup;

		private ToolStripMenuItem tsmiStartTime;

		private ToolStripMenuItem tsmiTransducerDepth;

		private ToolStripMenuItem tsmiDataFileName;

		private ToolStripMenuItem tsmiStartingBank;

		private ToolStripMenuItem tsmiLeftDis;

		private ToolStripMenuItem tsmiRightDis;

		private ToolStripMenuItem tsmiFlowSet;

		private ToolStripMenuItem tsmiDevice;

		private ToolStripMenuItem tsmiEnsembleCount;

		private ToolStripMenuItem tsmiDuration;

		private ToolStripMenuItem tsmiFlow;

		private ToolStripMenuItem tsmiLeftQ;

		private ToolStripMenuItem tsmiRightQ;

		private ToolStripMenuItem tsmiTopQ;

		private ToolStripMenuItem tsmiQReal;

		private ToolStripMenuItem tsmiBtmQ;

		private ToolStripMenuItem tsmiTotalArea;

		private ToolStripMenuItem tsmiExportToExcel;

		private ToolStripMenuItem tsmiFlowReference;

		private ToolStripMenuItem tsmiDepthReference;

		private ToolStripMenuItem tsmiVelocityReference;

		private ToolStripMenuItem tsmiDeviceSerialNum;

		private ToolStripMenuItem tsmiModel;

		private ToolStripMenuItem tsmiDspVersion;

		private ToolStripMenuItem tsmiCurTime;

		private ToolStripMenuItem tsmiTotalQ;

		private ToolStripMenuItem tsmiWidth;

		private ToolStripMenuItem tsmiLineDis;

		private ToolStripMenuItem tsmiPathLength;

		private ToolStripMenuItem tsmiTrackDir;

		private ToolStripMenuItem tsmiDepth;

		private ToolStripMenuItem tsmiMaxWaterDepth;

		private ToolStripMenuItem tsmiAverageWaterDepth;

		private ToolStripMenuItem tsmiVel;

		private ToolStripMenuItem tsmiMaxVelocity;

		private ToolStripMenuItem tsmiActualTrafficRate;

		private ToolStripMenuItem tsmiMeanWaterVel;

		private ToolStripMenuItem tsmiMeanWaterDir;

		private ToolStripMenuItem tsmiCurWaterDepth;

		private ToolStripMenuItem tsmiCurrentWaterVel;

		private ToolStripMenuItem tsmiCurrentWaterDir;

		private ToolStripMenuItem tsmiBoatVel;

		private ToolStripMenuItem tsmiMeanBoatVel;

		private ToolStripMenuItem tsmiMeanBoatDir;

		private ToolStripMenuItem tsmiCurrentBoatVel;

		private ToolStripMenuItem tsmiCurrentBoatDir;

		private ToolStripMenuItem tsmiSensor;

		private ToolStripMenuItem tsmiHeading;

		private ToolStripMenuItem tsmiPitch;

		private ToolStripMenuItem tsmiRoll;

		private ToolStripMenuItem tsmiTemperature;

		private ToolStripMenuItem tsmiPressureSensorDepth;

		private ToolStripMenuItem tsmiAcousticPara;

		private ToolStripMenuItem tsmiBlank;

		private ToolStripMenuItem tsmiWaterLayerThicknessK;

		private ToolStripMenuItem tsmiWaterLayerCountK;

		private ToolStripMenuItem tsmiCellSize;

		private ToolStripMenuItem tsmiBinsNum;

		private ToolStripMenuItem tsmiFuzzySpeed;

		private ToolStripMenuItem tsmiPingSurface;

		private ToolStripMenuItem tsmiImpulseNumToWater;

		private ToolStripMenuItem tsmiImpulseNumToEarth;

		private ToolStripMenuItem tsmiPingNumOfFifthBeam;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitParamsInfo()
		{
			// Each entry is the unit hint for the column at the same index, so inserting or
			// removing a column means inserting or removing the matching entry here. An empty
			// string means that column has no unit hint.
			tooltipList = new string[73]
			{
				(string)GetTimeTooltip(),
				"",
				(string)UnitToText(GetLengthUnit(IFlowSys.IFowTask.CurUnit)),
				"",
				"",
				(string)UnitToText(GetLengthUnit(IFlowSys.IFowTask.CurUnit)),
				(string)UnitToText(GetLengthUnit(IFlowSys.IFowTask.CurUnit)),
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				(string)UnitToText(GetFlowUnit(IFlowSys.IFowTask.CurUnit)),
				(string)UnitToText(GetAreaUnit(IFlowSys.IFowTask.CurUnit)),
				(string)UnitToText(GetFlowUnit(IFlowSys.IFowTask.CurUnit)),
				(string)UnitToText(GetFlowUnit(IFlowSys.IFowTask.CurUnit)),
				(string)UnitToText(GetFlowUnit(IFlowSys.IFowTask.CurUnit)),
				(string)UnitToText(GetFlowUnit(IFlowSys.IFowTask.CurUnit)),
				(string)UnitToText(GetFlowUnit(IFlowSys.IFowTask.CurUnit)),
				(string)UnitToText(GetFlowUnit(IFlowSys.IFowTask.CurUnit)),
				(string)UnitToText(GetLengthUnit(IFlowSys.IFowTask.CurUnit)),
				(string)UnitToText(GetLengthUnit(IFlowSys.IFowTask.CurUnit)),
				(string)UnitToText(GetLengthUnit(IFlowSys.IFowTask.CurUnit)),
				(string)GetAngleUnitText(),
				"",
				(string)UnitToText(GetLengthUnit(IFlowSys.IFowTask.CurUnit)),
				(string)UnitToText(GetVelocityUnit(IFlowSys.IFowTask.CurUnit)),
				(string)UnitToText(GetLengthUnit(IFlowSys.IFowTask.CurUnit)),
				(string)UnitToText(GetVelocityUnit(IFlowSys.IFowTask.CurUnit)),
				(string)GetAngleUnitText(),
				(string)UnitToText(GetVelocityUnit(IFlowSys.IFowTask.CurUnit)),
				(string)GetAngleUnitText(),
				(string)UnitToText(GetLengthUnit(IFlowSys.IFowTask.CurUnit)),
				(string)UnitToText(GetVelocityUnit(IFlowSys.IFowTask.CurUnit)),
				(string)GetAngleUnitText(),
				(string)UnitToText(GetVelocityUnit(IFlowSys.IFowTask.CurUnit)),
				(string)GetAngleUnitText(),
				(string)GetAngleUnitText(),
				(string)GetAngleUnitText(),
				(string)GetAngleUnitText(),
				(string)GetTemperatureUnitText(),
				(string)UnitToText(GetLengthUnit(IFlowSys.IFowTask.CurUnit)),
				(string)UnitToText(GetLengthUnit(IFlowSys.IFowTask.CurUnit)),
				(string)UnitToText(GetLengthUnit(IFlowSys.IFowTask.CurUnit)),
				"",
				(string)UnitToText(GetLengthUnit(IFlowSys.IFowTask.CurUnit)),
				"",
				(string)UnitToText(GetFuzzySpeedUnit(IFlowSys.IFowTask.CurUnit)),
				"",
				"",
				"",
				""
			};
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CurrentLineChange(FSurveyLine line)
		{
			// Unhook from the old line before replacing it. Otherwise the old line would keep
			// raising into this panel, and the grid would redraw with the wrong line's data.
			FSurveyLine fSurveyLine = surveyLine;
			if (fSurveyLine != null)
			{
				surveyLine.OnCurIflowInfoChange -= new Action<object, iFlowInfo>(SurveyLine_OnCurIflowInfoChange);
			}
			surveyLine = line;
			// Passing null detaches the panel and leaves the current grid contents as they are.
			if (line != null)
			{
				surveyLine.OnCurIflowInfoChange += new Action<object, iFlowInfo>(SurveyLine_OnCurIflowInfoChange);
				// Refresh straight away with the new line's current flow info, instead of waiting
				// for that line's next change event.
				SurveyLine_OnCurIflowInfoChange(surveyLine, (iFlowInfo)GetCurIflowInfo(surveyLine));
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SurveyLine_OnCurIflowInfoChange(object arg1, iFlowInfo arg2)
		{
			// The data argument is ignored. The table is rebuilt from the sender line, so a sender
			// that is not an FSurveyLine is dropped.
			FSurveyLine fSurveyLine = arg1 as FSurveyLine;
			if (fSurveyLine == null)
			{
				return;
			}
			// No refresh happens while a survey is running, or when IsQFlow is false. Changes
			// arriving in those states are not replayed later, so the grid stays stale until the
			// next event or line switch.
			if (IFlowSys.IFowTask.Status == SurveyStatusType.Start || !IFlowSys.IsQFlow)
			{
				return;
			}
			// Language 0 uses headerWidth, and any other value uses headerWidthEnglish. Both width
			// arrays must line up with headerData and tooltipList index for index.
			if (IFlowSys.CurrentLanguage == 0)
			{
				// A new table is built on every refresh, so the headers, widths and hints in
				// effect at that moment are the ones applied.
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
