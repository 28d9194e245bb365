/*
 * Displays a rose chart of how often each direction and speed occur in the records held in a
 * DataOutPut, redrawn whenever the brateZaManager raises OnDataOutPutChange. The handler for that
 * event stores the new data, then calls TsmiInit to match the context-menu items to the manager's
 * CacuType, then calls chartValueChange to rebuild the chart. The checked menu item, tracked in
 * tsmiCheck, chooses which direction/speed pair of each record is counted. chartValueChange sorts
 * the records into 16 direction sectors and 4 speed classes and draws each sector as stacked radar
 * series. chartRose_Paint then draws a four-colour legend on top.
 */
using FCollector;
using FCollector.Controls;
using iPCollector.DataStruct;
using iPDataProcess.Properties;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace iPDataProcess.Controls
{
	public class VelocityRoseForm : BaseWindow
	{
		/// <summary>
		/// Replaced as a whole by radarChart_OnCurLineChange; chartValueChange and chartRose_Paint
		/// both read its resultData count.
		/// </summary>
		public DataOutPut data = new DataOutPut(true);

		/// <summary>
		/// Set only by the manager constructor; TsmiInit reads extractSet.CacuType through it.
		/// </summary>
		private brateZaManager bratezaManager;

		private IContainer components;

		private Chart chartRose;

		private ContextMenuStrip cmsRadarChart;

		private ToolStripMenuItem tsmiVel0;

		private ToolStripMenuItem tsmiVel0_2;

		private ToolStripMenuItem tsmiVel0_4;

		private ToolStripMenuItem tsmiVel0_5;

		private ToolStripMenuItem tsmiVel0_6;

		private ToolStripMenuItem tsmiVel0_8;

		private ToolStripMenuItem tsmiVel;

		private ToolStripMenuItem tsmiPingAvgVel;

		private ToolStripMenuItem tsmiShipVel;

		/// <summary>
		/// The menu item whose direction/speed pair is plotted, or null when no item is checked;
		/// with null, chartValueChange draws an empty chart.
		/// </summary>
		private ToolStripMenuItem tsmiCheck;

		/// <summary>
		/// Invoked by RadarChart_DockStateChanged once the window becomes hidden.
		/// </summary>
		public MethodInvoker ChangeMenuView;

		public VelocityRoseForm()
		{
			InitializeComponent();
			ChartInit();
			// The ping-average pair is the starting selection, and TsmiInit also falls back to it.
			tsmiPingAvgVel.Checked = true;
			tsmiCheck = tsmiPingAvgVel;
		}

		public VelocityRoseForm(brateZaManager manager) : this()
		{
			bratezaManager = manager;
			bratezaManager.OnDataOutPutChange += radarChart_OnCurLineChange;
		}

		private void ChartInit()
		{
			chartRose.BackColor = Color.Transparent;
			chartRose.ChartAreas[0].BackColor = Color.Transparent;
			chartRose.ChartAreas[0].BorderColor = Color.Transparent;
			chartRose.ChartAreas[0].AxisX.MajorGrid.Enabled = true;
			chartRose.ChartAreas[0].AxisY.MajorGrid.Enabled = true;
			chartRose.ChartAreas[0].AxisY.MajorTickMark.Enabled = false;
			chartRose.ChartAreas[0].AxisY.LabelStyle.Enabled = true;
			chartRose.ChartAreas[0].AxisY.LineDashStyle = ChartDashStyle.Dash;
			chartRose.ChartAreas[0].AxisY.LabelStyle.Format = "F3";
			chartRose.Series[0].Label = Resources.strVel0;
			chartRose.Series[0].XValueType = ChartValueType.String;
			chartRose.Series[0].ChartType = SeriesChartType.Radar;
			chartRose.Series[0]["MarkerLabel"] = "Min";
			chartRose.Series[0]["MarkerStyle"] = "Asterisk";
			chartRose.ChartAreas[0].AxisX.LabelStyle.Interval = 1.0;
			chartRose.Series[0].ChartType = SeriesChartType.Radar;
			chartRose.Series[0].BorderWidth = 3;
			chartRose.Width = 500;
			chartRose.Height = 350;
		}

		/// <summary>
		/// Once the window handle exists, the work is marshalled onto the UI thread with Invoke;
		/// before that it runs directly. TsmiInit runs before the redraw so that a selection hidden
		/// by a new CacuType is moved first.
		/// </summary>
		public void radarChart_OnCurLineChange(DataOutPut data)
		{
			if (IsHandleCreated)
			{
				Invoke(new EventHandler(delegate
				{
					this.data = data;
					TsmiInit();
					chartValueChange();
				}));
				return;
			}
			this.data = data;
			TsmiInit();
			chartValueChange();
		}

		/// <summary>
		/// Unchecks every other item and flips the clicked one, so clicking the checked item leaves
		/// nothing selected and the next redraw shows the empty chart.
		/// </summary>
		private void tsmiVel_Click(object sender, EventArgs e)
		{
			ToolStripMenuItem toolStripMenuItem = (ToolStripMenuItem)sender;
			for (int i = 0; i < cmsRadarChart.Items.Count; i++)
			{
				ToolStripMenuItem toolStripMenuItem2 = (ToolStripMenuItem)cmsRadarChart.Items[i];
				if (toolStripMenuItem2 != toolStripMenuItem)
				{
					toolStripMenuItem2.Checked = false;
				}
				else
				{
					toolStripMenuItem2.Checked = !toolStripMenuItem.Checked;
				}
			}
			tsmiCheck = null;
			if (toolStripMenuItem.Checked)
			{
				tsmiCheck = toolStripMenuItem;
			}
			chartValueChange();
		}

		private void chartRadar_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				TsmiInit();
			}
		}

		private void TsmiInit()
		{
			// Each CacuType shows its own set of the five layer items; any value other than 0, 1
			// or 2 leaves their visibility as it was. tsmiVel0, tsmiVel, tsmiPingAvgVel and
			// tsmiShipVel are never hidden here.
			if (bratezaManager.extractSet.CacuType == 0)
			{
				tsmiVel0_2.Visible = false;
				tsmiVel0_4.Visible = false;
				tsmiVel0_5.Visible = true;
				tsmiVel0_6.Visible = false;
				tsmiVel0_8.Visible = false;
			}
			else if (bratezaManager.extractSet.CacuType == 1)
			{
				tsmiVel0_2.Visible = true;
				tsmiVel0_4.Visible = false;
				tsmiVel0_5.Visible = false;
				tsmiVel0_6.Visible = true;
				tsmiVel0_8.Visible = true;
			}
			else if (bratezaManager.extractSet.CacuType == 2)
			{
				tsmiVel0_2.Visible = true;
				tsmiVel0_4.Visible = true;
				tsmiVel0_5.Visible = false;
				tsmiVel0_6.Visible = true;
				tsmiVel0_8.Visible = true;
			}
			// A checked item that is no longer available is swapped for tsmiPingAvgVel. Otherwise
			// tsmiCheck ends on the last checked visible item, or keeps its old value if none is
			// checked.
			for (int i = 0; i < cmsRadarChart.Items.Count; i++)
			{
				ToolStripMenuItem toolStripMenuItem = (ToolStripMenuItem)cmsRadarChart.Items[i];
				if (!toolStripMenuItem.Available)
				{
					if (toolStripMenuItem.Checked)
					{
						toolStripMenuItem.Checked = false;
						tsmiPingAvgVel.Checked = true;
						tsmiCheck = tsmiPingAvgVel;
					}
				}
				else if (toolStripMenuItem.Checked)
				{
					tsmiCheck = toolStripMenuItem;
				}
			}
		}

		private void chartValueChange()
		{
			chartRose.Series.Clear();
			// A single empty point keeps the radar chart drawable when there is nothing to count.
			if (tsmiCheck == null || data.resultData.Count <= 0)
			{
				chartRose.Series.Add(new Series(Resources.strData));
				chartRose.Series[0].ChartType = SeriesChartType.Radar;
				chartRose.Titles.Clear();
				DataPoint item = new DataPoint();
				chartRose.Series[0].Points.Add(item);
				chartRose.Series[0].Points[0].IsEmpty = true;
				return;
			}
			// One row per 22.5-degree sector; columns 0 to 3 count the speed classes and column 4
			// counts the sector's total.
			int[][] sectorCounts = new int[16][];
			for (int i = 0; i < 16; i++)
			{
				sectorCounts[i] = new int[5];
			}
			// Held as a double so the shares and radii below are fractions, not integer quotients.
			double count = data.resultData.Count;
			foreach (PostResultData resultDatum in data.resultData)
			{
				double direction = 0f;
				float speed = 0f;
				int speedClass = 0;
				int sector = 0;
				string name;
				// A name that matches no case leaves direction and speed at 0, which counts the
				// record in sector 0, class 0.
				if ((name = tsmiCheck?.Name) != null)
				{
					switch (name)
					{
					case "tsmiVel0":
						direction = resultDatum.Dir0;
						speed = resultDatum.Vel0;
						break;
					case "tsmiVel0_5":
						direction = resultDatum.Dir0_5;
						speed = resultDatum.Vel0_5;
						break;
					case "tsmiVel0_2":
						direction = resultDatum.Dir0_2;
						speed = resultDatum.Vel0_2;
						break;
					case "tsmiVel0_4":
						direction = resultDatum.Dir0_4;
						speed = resultDatum.Vel0_4;
						break;
					case "tsmiVel0_8":
						direction = resultDatum.Dir0_8;
						speed = resultDatum.Vel0_8;
						break;
					case "tsmiVel0_6":
						direction = resultDatum.Dir0_6;
						speed = resultDatum.Vel0_6;
						break;
					case "tsmiVel":
						direction = resultDatum.Dir;
						speed = resultDatum.Vel;
						break;
					case "tsmiPingAvgVel":
						direction = resultDatum.PingAvgDir;
						speed = resultDatum.PingAvgVel;
						break;
					case "tsmiShipVel":
						direction = resultDatum.ShipDir;
						speed = resultDatum.ShipVel;
						break;
					}
				}
				// Sector 0 covers both sides of north, so it is tested first with an OR. A
				// direction that matches no range keeps sector = 0.
				if (direction >= 348.76 || direction <= 11.25)
				{
					sector = 0;
				}
				else if (direction >= 11.26 && direction <= 33.75)
				{
					sector = 1;
				}
				else if (direction >= 33.76 && direction <= 56.25)
				{
					sector = 2;
				}
				else if (direction >= 56.26 && direction <= 78.75)
				{
					sector = 3;
				}
				else if (direction >= 78.76 && direction <= 101.25)
				{
					sector = 4;
				}
				else if (direction >= 101.26 && direction <= 123.75)
				{
					sector = 5;
				}
				else if (direction >= 123.76 && direction <= 146.25)
				{
					sector = 6;
				}
				else if (direction >= 146.26 && direction <= 168.75)
				{
					sector = 7;
				}
				else if (direction >= 168.76 && direction <= 191.25)
				{
					sector = 8;
				}
				else if (direction >= 191.26 && direction <= 213.75)
				{
					sector = 9;
				}
				else if (direction >= 213.76 && direction <= 236.25)
				{
					sector = 10;
				}
				else if (direction >= 236.26 && direction <= 258.75)
				{
					sector = 11;
				}
				else if (direction >= 258.76 && direction <= 281.25)
				{
					sector = 12;
				}
				else if (direction >= 281.26 && direction <= 303.75)
				{
					sector = 13;
				}
				else if (direction >= 303.76 && direction <= 326.25)
				{
					sector = 14;
				}
				else if (direction >= 326.26 && direction <= 348.75)
				{
					sector = 15;
				}
				// Class bounds are 0.5, 1 and 2, so a speed of 1.2 falls in class 2; a negative
				// speed matches no range and stays in class 0.
				if (speed >= 0f && speed < 0.5)
				{
					speedClass = 0;
				}
				else if (speed >= 0.5 && speed < 1f)
				{
					speedClass = 1;
				}
				else if (speed >= 1f && speed < 2f)
				{
					speedClass = 2;
				}
				else if (speed >= 2f)
				{
					speedClass = 3;
				}
				sectorCounts[sector][speedClass]++;
				sectorCounts[sector][4]++;
			}
			string colNo = string.Empty;
			// 32 X positions, two per sector: even slot j*2 carries sector j's label and odd slots
			// are blank, so each sector's wedge can span three points.
			string[] sectorLabels = new string[32]
			{
				Resources.str0,
				"",
				Resources.str11_25,
				"",
				Resources.str33_75,
				"",
				Resources.str56_25,
				"",
				Resources.str78_75,
				"",
				Resources.str101_25,
				"",
				Resources.str123_75,
				"",
				Resources.str146_25,
				"",
				Resources.str168_75,
				"",
				Resources.str191_25,
				"",
				Resources.str213_75,
				"",
				Resources.str236_25,
				"",
				Resources.str258_75,
				"",
				Resources.str281_25,
				"",
				Resources.str303_75,
				"",
				Resources.str326_25,
				""
			};
			for (int j = 0; j < sectorCounts.Length; j++)
			{
				int layerCount = sectorCounts[j][4];
				int labelSlot = j * 2;
				// Sector 0 wraps its left neighbour to slot 31, giving slots 31, 0 and 1; sector
				// 15 uses 29, 30 and 31, so slotAfter never needs wrapping.
				int slotBefore = labelSlot - 1;
				int slotAfter = labelSlot + 1;
				if (slotBefore < 0)
				{
					slotBefore = sectorLabels.Length - 1;
				}
				// Series are added from the outermost layer (index 4, the total) down to index 1.
				// Each layer's radius is the count of speed classes 0..layer-1. For counts
				// [3,2,1,0] with 10 records, the radii are 0.6, 0.6, 0.5 and 0.3, so inner layers
				// paint over outer ones as a stack.
				for (int layer = sectorCounts[j].Length - 1; layer > 0; layer--)
				{
					// j*4+layer gives every series a distinct name from 1 to 64; for example
					// sector 2, layer 3 gives 11.
					colNo = (j * 4 + layer).ToString();
					chartRose.Series.Add(Resources.strData + colNo);
					Series series = chartRose.Series[Resources.strData + colNo];
					series.XValueType = ChartValueType.String;
					series.ChartType = SeriesChartType.Radar;
					series["MarkerLabel"] = "Circle";
					series["MarkerStyle"] = "Asterisk";
					// The total layer is darkest and inner layers get lighter, in the same order
					// as the legend drawn in chartRose_Paint.
					switch (layer)
					{
					case 1:
						series.Color = Color.FromArgb(198, 217, 241);
						break;
					case 2:
						series.Color = Color.FromArgb(142, 180, 227);
						break;
					case 3:
						series.Color = Color.FromArgb(85, 142, 213);
						break;
					case 4:
						series.Color = Color.MidnightBlue;
						break;
					}
					// The tooltip shows the share of the single class layer-1, not the stacked
					// radius. For example, 2 of 10 gives "20.00 %".
					series.ToolTip = sectorLabels[labelSlot] + ":" + (sectorCounts[j][layer - 1] / count).ToString("P");
					// The first pass uses the total as it is; each later pass removes the class at
					// index layer, the class just outside the current layer.
					if (layer != sectorCounts[j].Length - 1)
					{
						layerCount -= sectorCounts[j][layer];
					}
					double radius = Math.Round(layerCount / count, 4);
					// Every slot apart from the three set here stays zero, so each series is drawn
					// as one wedge.
					double[] radii = new double[32];
					radii[labelSlot] = radius;
					radii[slotBefore] = radius;
					radii[slotAfter] = radius;
					// Only the first series added receives the sector labels as X values; the rest
					// bind Y values alone over the same 32 positions.
					if (chartRose.Series.Count == 1)
					{
						series.Points.DataBindXY(sectorLabels, new IEnumerable[1]
						{
							radii
						});
					}
					else
					{
						series.Points.DataBindY(new IEnumerable[1]
						{
							radii
						});
					}
				}
			}
			string title = "";
			// The chart title follows the same item names as the data switch above.
			if (tsmiCheck.Name == "tsmiVel0")
			{
				title = Resources.strVel0;
			}
			else if (tsmiCheck.Name == "tsmiVel0_2")
			{
				title = Resources.strVel0_2;
			}
			else if (tsmiCheck.Name == "tsmiVel0_4")
			{
				title = Resources.strVel0_4;
			}
			else if (tsmiCheck.Name == "tsmiVel0_5")
			{
				title = Resources.strVel0_5;
			}
			else if (tsmiCheck.Name == "tsmiVel0_6")
			{
				title = Resources.strVel0_6;
			}
			else if (tsmiCheck.Name == "tsmiVel0_8")
			{
				title = Resources.strVel0_8;
			}
			else if (tsmiCheck.Name == "tsmiVel")
			{
				title = Resources.strVel;
			}
			else if (tsmiCheck.Name == "tsmiPingAvgVel")
			{
				title = Resources.strPingAvgVel;
			}
			else if (tsmiCheck.Name == "tsmiShipVel")
			{
				title = Resources.strShipVel;
			}
			chartRose.Titles.Clear();
			chartRose.Titles.Add(title);
			// Clears point labels so that only the tooltips show values.
			for (int k = 0; k < chartRose.Series.Count; k++)
			{
				for (int l = 0; l < chartRose.Series[k].Points.Count; l++)
				{
					chartRose.Series[k].Points[l].Label = "";
				}
			}
		}

		private void RadarChart_DockStateChanged(object sender, EventArgs e)
		{
			if (IsHidden)
			{
				ChangeMenuView();
			}
		}

		/// <summary>
		/// When the pointer is over an axis or tick mark, the chart hit-tests the same spot again
		/// for a data point and shows that point's tooltip.
		/// </summary>
		private void chartRose_GetToolTipText(object sender, ToolTipEventArgs e)
		{
			ChartElementType chartElementType = e.HitTestResult.ChartElementType;
			if (chartElementType == ChartElementType.Axis || chartElementType == ChartElementType.TickMarks)
			{
				HitTestResult hitTestResult = chartRose.HitTest(e.X, e.Y, ChartElementType.DataPoint);
				if (hitTestResult.ChartElementType == ChartElementType.DataPoint)
				{
					e.Text = hitTestResult.Series.Points[hitTestResult.PointIndex].ToolTip;
				}
			}
		}

		/// <summary>
		/// The legend is laid out on a 1326 by 700 reference grid and scaled to the clip rectangle.
		/// Its four swatches, stacked 60 units apart, run from the total colour down to the class 0
		/// colour, with the text drawn beside them at x 1125.
		/// </summary>
		private void chartRose_Paint(object sender, PaintEventArgs e)
		{
			if (data.resultData.Count > 0)
			{
				float layoutWidth = 1326f;
				float layoutHeight = 700f;
				Rectangle clipRectangle = e.ClipRectangle;
				float width = clipRectangle.Width / layoutWidth;
				clipRectangle = e.ClipRectangle;
				float height = clipRectangle.Height / layoutHeight;
				e.Graphics.FillRectangle(new SolidBrush(Color.MidnightBlue), 1100f * width, 50f * height, 20f * width, 60f * height);
				e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(85, 142, 213)), 1100f * width, 110f * height, 20f * width, 60f * height);
				e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(142, 180, 227)), 1100f * width, 170f * height, 20f * width, 60f * height);
				e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(198, 217, 241)), 1100f * width, 230f * height, 20f * width, 60f * height);
				Brush brush = new SolidBrush(Color.Black);
				Font font = new Font("微软雅黑", 8f, FontStyle.Regular);
				e.Graphics.DrawString(Resources.strN, font, brush, 1125f * width, 280f * height);
				e.Graphics.DrawString(Resources.strW, font, brush, 1125f * width, 210f * height);
				e.Graphics.DrawString(Resources.strE, font, brush, 1125f * width, 160f * height);
				e.Graphics.DrawString(Resources.strS, font, brush, 1125f * width, 100f * height);
			}
		}

		/// <summary>
		/// Disposes the container that owns the context menu, then the base window.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the chart with one empty-point series and a context menu whose nine items all
		/// share tsmiVel_Click. The Name given to each item is the key matched by the switches in
		/// chartValueChange, so renaming an item changes what is plotted.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			ChartArea chartArea = new ChartArea();
			Series series = new Series();
			DataPoint dataPoint = new DataPoint(0.0, 0.0);
			ComponentResourceManager resources = new ComponentResourceManager(typeof(VelocityRoseForm));
			chartRose = new Chart();
			cmsRadarChart = new ContextMenuStrip(components);
			tsmiVel0 = new ToolStripMenuItem();
			tsmiVel0_2 = new ToolStripMenuItem();
			tsmiVel0_4 = new ToolStripMenuItem();
			tsmiVel0_5 = new ToolStripMenuItem();
			tsmiVel0_6 = new ToolStripMenuItem();
			tsmiVel0_8 = new ToolStripMenuItem();
			tsmiVel = new ToolStripMenuItem();
			tsmiPingAvgVel = new ToolStripMenuItem();
			tsmiShipVel = new ToolStripMenuItem();
			((ISupportInitialize)chartRose).BeginInit();
			cmsRadarChart.SuspendLayout();
			SuspendLayout();
			chartRose.BackColor = Color.Transparent;
			chartArea.AxisX.IntervalAutoMode = IntervalAutoMode.VariableCount;
			chartArea.AxisX.MajorGrid.LineColor = Color.Gray;
			chartArea.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
			chartArea.AxisX.MajorTickMark.Enabled = false;
			chartArea.AxisX.MinorTickMark.Enabled = true;
			chartArea.AxisY.IntervalAutoMode = IntervalAutoMode.VariableCount;
			chartArea.AxisY.MajorGrid.LineColor = Color.Gray;
			chartArea.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
			chartArea.AxisY.MajorTickMark.TickMarkStyle = TickMarkStyle.None;
			chartArea.Name = "ChartArea1";
			chartRose.ChartAreas.Add(chartArea);
			chartRose.ContextMenuStrip = cmsRadarChart;
			resources.ApplyResources(chartRose, "chartRose");
			chartRose.Name = "chartRose";
			series.ChartArea = "ChartArea1";
			series.ChartType = SeriesChartType.Radar;
			series.Name = "Series1";
			dataPoint.IsEmpty = true;
			series.Points.Add(dataPoint);
			chartRose.Series.Add(series);
			chartRose.GetToolTipText += chartRose_GetToolTipText;
			chartRose.Paint += chartRose_Paint;
			chartRose.MouseUp += chartRadar_MouseUp;
			cmsRadarChart.Items.AddRange(new ToolStripItem[9]
			{
				tsmiVel0,
				tsmiVel0_2,
				tsmiVel0_4,
				tsmiVel0_5,
				tsmiVel0_6,
				tsmiVel0_8,
				tsmiVel,
				tsmiPingAvgVel,
				tsmiShipVel
			});
			cmsRadarChart.Name = "cmsRadarChart";
			resources.ApplyResources(cmsRadarChart, "cmsRadarChart");
			tsmiVel0.Name = "tsmiVel0";
			resources.ApplyResources(tsmiVel0, "tsmiVel0");
			tsmiVel0.Click += tsmiVel_Click;
			tsmiVel0_2.Name = "tsmiVel0_2";
			resources.ApplyResources(tsmiVel0_2, "tsmiVel0_2");
			tsmiVel0_2.Click += tsmiVel_Click;
			tsmiVel0_4.Name = "tsmiVel0_4";
			resources.ApplyResources(tsmiVel0_4, "tsmiVel0_4");
			tsmiVel0_4.Click += tsmiVel_Click;
			tsmiVel0_5.Name = "tsmiVel0_5";
			resources.ApplyResources(tsmiVel0_5, "tsmiVel0_5");
			tsmiVel0_5.Click += tsmiVel_Click;
			tsmiVel0_6.Name = "tsmiVel0_6";
			resources.ApplyResources(tsmiVel0_6, "tsmiVel0_6");
			tsmiVel0_6.Click += tsmiVel_Click;
			tsmiVel0_8.Name = "tsmiVel0_8";
			resources.ApplyResources(tsmiVel0_8, "tsmiVel0_8");
			tsmiVel0_8.Click += tsmiVel_Click;
			tsmiVel.Name = "tsmiVel";
			resources.ApplyResources(tsmiVel, "tsmiVel");
			tsmiVel.Click += tsmiVel_Click;
			tsmiPingAvgVel.Name = "tsmiPingAvgVel";
			resources.ApplyResources(tsmiPingAvgVel, "tsmiPingAvgVel");
			tsmiPingAvgVel.Click += tsmiVel_Click;
			tsmiShipVel.Name = "tsmiShipVel";
			resources.ApplyResources(tsmiShipVel, "tsmiShipVel");
			tsmiShipVel.Click += tsmiVel_Click;
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(chartRose);
			HideOnClose = true;
			Name = "VelocityRoseForm";
			ShowIcon = false;
			DockStateChanged += RadarChart_DockStateChanged;
			((ISupportInitialize)chartRose).EndInit();
			cmsRadarChart.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
