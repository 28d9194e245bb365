/*
 * Shows the bottom sampling values of the current survey line's measurement in a grid. Each row
 * holds a depth label and four beam values formatted to two decimals, or blank where FMath.IsValid
 * rejects a value. CurrentLineChange moves the measurement-change subscription to a new line and
 * redraws at once. Each change rebuilds depthList, resizes the grid, then fills it, marshalled to
 * the UI thread once the handle exists. A user close only hides the form, and hiding runs
 * ChangeMenuView.
 */
using FCollector;
using FCollector.Controls;
using FCollector.DataStruct;
using FCollector.Functions;
using FSurvey.Controls.SamplingDataForm;
using FSurvey.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace FSurvey.Controls.SamplingDataForm
{
	public partial class BtmDownSamplingForm : BaseGridViewer
	{
		private FSurveyLine surveyLine;

		/// <summary>
		/// Invoked whenever the form becomes hidden, so it must be assigned before then or the
		/// delegate call throws.
		/// </summary>
		public MethodInvoker ChangeMenuView;

		/// <summary>
		/// Depth labels for the current measurement. ClearData and SetDisplayData both read it, so
		/// the change handler sets it before calling either.
		/// </summary>
		private List<string> depthList;

		private string[] headerData = new string[] { Resources.strDepth, Resources.strBeam1, Resources.strBeam2, Resources.strBeam3, Resources.strBeam4 };

		private string[] tooltipList = new string[] { Resources.strDepth, Resources.strBeam1, Resources.strBeam2, Resources.strBeam3, Resources.strBeam4 };

		private int[] headerWidth = { 133, 110, 110, 110, 110 };

		private int[] headerWidthEnglish = { 133, 110, 110, 110, 110 };

		private IContainer components;

		/// <summary>
		/// A null line is ignored and the previous subscription stays in place.
		/// </summary>
		public void CurrentLineChange(FSurveyLine line)
		{
			if (line == null)
			{
				return;
			}
			if (surveyLine != null)
			{
				// Unsubscribing first keeps the old line from still driving this grid after the
				// switch.
				surveyLine.OnCurIflowInfoChange -= SurveyLine_OnCurIflowInfoChange;
			}
			surveyLine = line;
			surveyLine.OnCurIflowInfoChange += SurveyLine_OnCurIflowInfoChange;
			// Draws the new line's current measurement immediately instead of waiting for its next
			// change.
			SurveyLine_OnCurIflowInfoChange(surveyLine, surveyLine.CurIflowInfo);
		}

		private void SurveyLine_OnCurIflowInfoChange(object sender, iFlowInfo flowInfo)
		{
			if (flowInfo == null)
			{
				return;
			}
			FSurveyLine line = sender as FSurveyLine;
			if (line == null)
			{
				return;
			}
			// Depth labels come from the line's current measurement, while the cell values come
			// from flowInfo, so both should describe the same measurement.
			ADPInfo adPInfo = line.CurIflowInfo.OriADPData;
			// The labels depend on the work frequency, so they are rebuilt on every change.
			depthList = adPInfo.BottomSampling.GetDepthList(adPInfo.FixedLeader.SystemMode.WorkFrequency).ToList();
			if (IsHandleCreated)
			{
				Invoke(new EventHandler(delegate
				{
					ClearData();
				}));
			}
			if (IsHandleCreated)
			{
				Invoke(new EventHandler(delegate
				{
					SetDisplayData(flowInfo.OriADPData, flowInfo);
				}));
			}
			else
			{
				// Without a window handle there is nothing to marshal to, so both steps run on the
				// calling thread.
				ClearData();
				SetDisplayData(flowInfo.OriADPData, flowInfo);
			}
		}

		private void BtmDownSamplingForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Only user closes are cancelled; other close reasons proceed after hiding.
			if (e.CloseReason == CloseReason.UserClosing)
				e.Cancel = true;
			Hide();
		}

		private void BtmDownSamplingForm_DockStateChanged(object sender, EventArgs e)
		{
			if (IsHidden)
			{
				ChangeMenuView();
			}
		}

		private void ClearData()
		{
			int depthCount = depthList.Count;
			// Rows are recreated only when the count differs. For example, 40 rows and 40 depths
			// keep the rows, and SetDisplayData overwrites their values.
			if (dataViewer1.Rows.Count == depthCount)
			{
				return;
			}
			dataViewer1.Rows.Clear();
			if (depthCount > 0)
			{
				dataViewer1.Rows.Add(depthCount);
			}
		}

		private void SetDisplayData(ADPInfo adp, iFlowInfo obj)
		{
			int rowCount = dataViewer1.Rows.Count;
			// Row i gets depthList[i] and Cell1–Cell4 of EchoSamplingList[i]; for example, 1.234
			// becomes "1.23". This needs at least BottomSampling.Count labels and rows.
			for (int i = 0; i < adp.BottomSampling.Count; i++)
			{
				string[] rowValues = new string[5];
				float cellValue = adp.BottomSampling.EchoSamplingList[i].Cell1;
				rowValues[0] = depthList[i];
				if (FMath.IsValid(cellValue))
				{
					rowValues[1] = cellValue.ToString("f2");
				}
				cellValue = adp.BottomSampling.EchoSamplingList[i].Cell2;
				if (FMath.IsValid(cellValue))
				{
					rowValues[2] = cellValue.ToString("f2");
				}
				cellValue = adp.BottomSampling.EchoSamplingList[i].Cell3;
				if (FMath.IsValid(cellValue))
				{
					rowValues[3] = cellValue.ToString("f2");
				}
				cellValue = adp.BottomSampling.EchoSamplingList[i].Cell4;
				if (FMath.IsValid(cellValue))
				{
					rowValues[4] = cellValue.ToString("f2");
				}
				dataViewer1.Rows[i].SetValues(rowValues);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(BtmDownSamplingForm));
			SuspendLayout();
			componentResourceManager.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			base.HideOnClose = true;
			base.Name = "UnDockForm";
			ShowIcon = false;
			base.DockStateChanged += BtmDownSamplingForm_DockStateChanged;
			base.FormClosing += BtmDownSamplingForm_FormClosing;
			ResumeLayout(false);
		}
	}
}
