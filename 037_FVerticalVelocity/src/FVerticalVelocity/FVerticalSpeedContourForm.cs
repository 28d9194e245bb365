/*
 * A Windows Forms graph viewer built on BaseGraphViewer that holds a survey line along with
 * display series and axis properties for its plots. The constructor styles three depth line series
 * and subscribes to the flow task's unit-change event. Survey status changes switch the
 * plotViewer1 speed mode and auto-refresh, and a double-click restores the axes saved in
 * oriProperty. SetSurveyLine moves the vertical-data subscription from the previous line to the
 * new one, keeping a clone of the previous line.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FCollector.Controls;
using FCollector.DataStruct;
using FCollector.Functions;
using FSurvey.Controls.MDIChild;

namespace FVerticalVelocity
{
	public partial class FVerticalSpeedContourForm : BaseGraphViewer
	{
		private FSurveyLine surveyLine;

		/// <summary>
		/// Snapshot of the previous survey line, cloned in SetSurveyLine just before it is
		/// replaced.
		/// </summary>
		private FSurveyLine oldline;

		private int loadCount;

		private PropertyForm property;

		/// <summary>
		/// Axis limits that PlotViewer1_DoubleClickMsg restores onto plotViewer1.
		/// </summary>
		private PropertyData oriProperty = new PropertyData();

		private PropertyData curProperty = new PropertyData();

		private bool reload = true;

		private bool isColor = true;

		private bool isX = true;

		private bool isY = true;

		private List<DisplayBaseData> allDisplayData = new List<DisplayBaseData>();

		private List<DisplayBaseData> velDisplayData = new List<DisplayBaseData>();

		private List<CellInfo> flowCellInfo = new List<CellInfo>();

		private DisplayHistogramData histogramData = new DisplayHistogramData();

		private DisplayLineData surfaceDepth = new DisplayLineData();

		private DisplayLineData bottomDepth = new DisplayLineData();

		private DisplayLineData riverBtmDepth = new DisplayLineData();

		private float[] depthList;

		public MethodInvoker ChangeMenuView;

		private ADPInfo adpInfo;

		private IContainer components;

		private ContextMenuStrip cmsAttribute;

		private ToolStripMenuItem tsmProperty;

		protected PlotViewer pvVel;

		private Panel panFlow;

		public event Action<int> RefreshCurPinForPlayBack;

		public FVerticalSpeedContourForm()
		{
			InitializeComponent();
			surfaceDepth.Name = $"";
			surfaceDepth.PenColor = Color.LawnGreen;
			surfaceDepth.DisplayType = DisplayModeType.Line;
			FCollector.DataStruct.IFlowSys.IFowTask.OnUnitChange += ChangeUnitLabelInfos;
			bottomDepth.Name = $"";
			bottomDepth.PenColor = Color.Brown;
			bottomDepth.DisplayType = DisplayModeType.Line;
			riverBtmDepth.Name = $"";
			riverBtmDepth.PenColor = Color.FromArgb(0, 128, 128);
			// Only this series sets a pen width; the other two keep their default.
			riverBtmDepth.PenLine = 2f;
			riverBtmDepth.DisplayType = DisplayModeType.Line;
		}

		private void PlotViewer1_DoubleClickMsg()
		{
			// All four limits are reset together, which undoes any zoom or pan on both axes.
			plotViewer1.YminAxis = oriProperty.MinY;
			plotViewer1.YmaxAxis = oriProperty.MaxY;
			plotViewer1.XminAxis = oriProperty.MinX;
			plotViewer1.XmaxAxis = oriProperty.MaxX;
		}

		private void IFowTask_OnSurveyStatusChange(SurveyStatusType obj)
		{
			// Any status not listed only turns auto-refresh on and leaves PlotModeSpeed unchanged.
			switch (obj)
			{
			case SurveyStatusType.Testing:
			case SurveyStatusType.OpenDevice:
				plotViewer1.PlotModeSpeed = true;
				plotViewer1.AutoRefresh = true;
				break;
			case SurveyStatusType.Idle:
				plotViewer1.PlotModeSpeed = false;
				plotViewer1.AutoRefresh = true;
				break;
			case SurveyStatusType.Initial:
			case SurveyStatusType.Pause:
			case SurveyStatusType.Disconnect:
			case SurveyStatusType.TestEnd:
				plotViewer1.PlotModeSpeed = false;
				plotViewer1.AutoRefresh = false;
				break;
			default:
				plotViewer1.AutoRefresh = true;
				break;
			}
		}

		private void ChangeUnitLabelInfos()
		{
			// Without a chart nothing is attached, and each unit change attaches the handler
			// again.
			if (base.SpeekerChart != null)
			{
				base.SpeekerChart.OnAxisSpaceChanged += new EventHandler(ChangeUnitLabelInfo);
			}
		}

		public void SetSurveyLine(FSurveyLine line)
		{
			if (line == null)
			{
				return;
			}
			if (surveyLine != null)
			{
				// The clone is taken before unsubscribing, so oldline keeps the outgoing line's
				// state.
				oldline = (FSurveyLine)surveyLine.Clone();
				surveyLine.OnVerticalDataChange -= SurveyLine_OnCurDataChange;
			}
			surveyLine = line;
			// Because the handler is removed before it is added, passing the same line again still
			// leaves one subscription.
			surveyLine.OnVerticalDataChange += SurveyLine_OnCurDataChange;
		}
	}
}
