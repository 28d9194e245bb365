/*
 * Renders histogram cells into the dataViewer bitmap and dashed grid lines into the gridLineViewer
 * bitmap, both under imageLock, and maps data points to screen points and back for five coordinate
 * modes. DrawHistogramData gets each cell's color from Convert and its position from
 * CoordToScreen. It stores that color on the cell, and DrawFlowDataPer later reads it back when
 * drawing labeled boxes into a separate bitmap. CoordToScreen and ScreenToCoord share translation,
 * m_HScale, m_VScale, m_CoordMode and the viewer size, so changing one mode's formula needs the
 * matching change in the other. The ruler properties store a new value and then either relayout or
 * repaint, but only when the value differs.
 */
using FCollector.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace FCollector.Controls
{
	public partial class PlotViewer : PictureBox
	{
		/// <summary>
		/// Paints on top of whatever dataViewer already holds; the bitmap is not cleared here.
		/// </summary>
		private void DrawHistogramData()
		{
			if (dataViewer == null || m_DisplayDataList.Count == 0)
			{
				return;
			}
			lock (imageLock)
			{
				// Inflating by 1 also accepts points up to one pixel outside the bitmap. Only a
				// cell's anchor point is tested, so a cell whose anchor falls outside is skipped
				// even if part of it would be visible.
				RectangleF r = new RectangleF(new PointF(0f, 0f), new SizeF(dataViewer.Width, dataViewer.Height));
				r.Inflate(1f, 1f);
				using (Graphics graphics = Graphics.FromImage(dataViewer))
				{
					graphics.InterpolationMode = InterpolationMode.Low;
					foreach (DisplayBaseData displayData in m_DisplayDataList)
					{
						// Entries that are not histogram data, and histograms with no cells, are
						// skipped.
						if (!(displayData is DisplayHistogramData displayHistogramData) || displayHistogramData.SingleData.Length == 0)
						{
							continue;
						}
						CellInfo[] value = displayHistogramData.SingleData;
						foreach (CellInfo cellInfo in value)
						{
							PointF pointF = CoordToScreen(new PointF(cellInfo.X, cellInfo.Y));
							if (!r.Contains(pointF))
							{
								continue;
							}
							// An infinite value is pulled just inside the gradient range. Positive
							// infinity exceeds MaxColor and becomes MaxColor minus 1e-5, and
							// negative infinity becomes MinColor plus 1e-5.
							if (float.IsInfinity(cellInfo.FillData))
							{
								float edgeValue = 1E-05f;
								if (cellInfo.FillData > displayHistogramData.Gradientcolor.MaxColor)
								{
									edgeValue = displayHistogramData.Gradientcolor.MaxColor - edgeValue;
									// CellInfo must be a class, because a struct foreach variable
									// cannot have its members assigned, so this color stays on the
									// shared cell for DrawFlowDataPer.
									cellInfo.Fillcolor = Convert(edgeValue, displayHistogramData.Gradientcolor);
								}
								else if (cellInfo.FillData < displayHistogramData.Gradientcolor.MinColor)
								{
									edgeValue = displayHistogramData.Gradientcolor.MinColor + edgeValue;
									cellInfo.Fillcolor = Convert(edgeValue, displayHistogramData.Gradientcolor);
								}
								else
								{
									cellInfo.Fillcolor = Convert(cellInfo.FillData, displayHistogramData.Gradientcolor);
								}
							}
							else
							{
								cellInfo.Fillcolor = Convert(cellInfo.FillData, displayHistogramData.Gradientcolor);
							}
							using (SolidBrush brush = new SolidBrush(cellInfo.Fillcolor))
							{
								// In unmirrored modes the rectangle grows rightward from the
								// anchor. In PixelR and MathR it grows leftward: with anchor X
								// 190, m_HScale 2 and width 5, it spans 180 to 190. Height always
								// grows downward from the anchor.
								if (m_CoordMode != CoordModeType.PixelR && m_CoordMode != CoordModeType.MathR)
								{
									graphics.FillRectangle(brush, pointF.X, pointF.Y, m_HScale * cellInfo.RectSize.Width, m_VScale * cellInfo.RectSize.Height);
								}
								else
								{
									graphics.FillRectangle(brush, pointF.X - m_HScale * cellInfo.RectSize.Width, pointF.Y, m_HScale * cellInfo.RectSize.Width, m_VScale * cellInfo.RectSize.Height);
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns a new bitmap owned by the caller, sized to dataViewer's width and the given
		/// height. X is mapped with translation and m_HScale, but Y is used as raw pixels with no
		/// scale or flip. This does not take imageLock, and it needs dataViewer to be non-null.
		/// </summary>
		public Bitmap DrawFlowDataPer(CellInfo[] flowCellInfo, int height)
		{
			Bitmap bitmap = new Bitmap(dataViewer.Width, height);
			RectangleF r = new RectangleF(new PointF(0f, 0f), new SizeF(dataViewer.Width, height));
			r.Inflate(1f, 1f);
			using (Graphics graphics = Graphics.FromImage(bitmap))
			{
				graphics.InterpolationMode = InterpolationMode.Low;
				// Each drawn box advances this by 3, so the third drawn box is shifted by 6.
				// Skipped cells do not advance it.
				int textOffset = 0;
				foreach (CellInfo cellInfo in flowCellInfo)
				{
					float screenX = (cellInfo.X - translation.X) * m_HScale;
					if (m_CoordMode == CoordModeType.PixelR || m_CoordMode == CoordModeType.MathR)
					{
						// PixelR and MathR mirror X about the right edge. With width 200 and a scaled X of
						// 10, the box sits at 190.
						screenX = dataViewer.Width - screenX;
					}
					PointF point = new PointF(screenX, cellInfo.Y);
					if (!r.Contains(point))
					{
						continue;
					}
					using (Pen pen = new Pen(Color.Black, 2f))
					{
						using (SolidBrush brush = new SolidBrush(cellInfo.Fillcolor))
						{
							Font font = new Font("标楷体", 7f);
							StringFormat format = new StringFormat
							{
								Alignment = StringAlignment.Center,
								LineAlignment = StringAlignment.Center
							};
							SolidBrush textBrush = new SolidBrush(Color.White);
							if (m_CoordMode != CoordModeType.PixelR && m_CoordMode != CoordModeType.MathR)
							{
								// Unmirrored boxes start 32 pixels right of the mapped X and move
								// left by textOffset. The fill sits one pixel inside the outline,
								// and the text uses "0.##", so 3.456 shows as 3.46 and 2 shows as
								// 2.
								graphics.DrawRectangle(pen, screenX + 32f - textOffset, cellInfo.Y, m_HScale * cellInfo.RectSize.Width - 1f, 1f * cellInfo.RectSize.Height);
								RectangleF textRect = new RectangleF(screenX + 33f - textOffset, cellInfo.Y + 1f, m_HScale * cellInfo.RectSize.Width - 3f, 1f * cellInfo.RectSize.Height - 2f);
								graphics.FillRectangle(brush, textRect);
								graphics.DrawString(cellInfo.FillData.ToString("0.##"), font, textBrush, textRect, format);
							}
							else
							{
								// Mirrored boxes end at the mapped X and move right by textOffset,
								// so the stagger runs the opposite way.
								graphics.DrawRectangle(pen, screenX - m_HScale * cellInfo.RectSize.Width + textOffset, cellInfo.Y, m_HScale * cellInfo.RectSize.Width - 1f, 1f * cellInfo.RectSize.Height);
								RectangleF textRect = new RectangleF(screenX - m_HScale * cellInfo.RectSize.Width + textOffset, cellInfo.Y + 1f, m_HScale * cellInfo.RectSize.Width - 3f, 1f * cellInfo.RectSize.Height - 2f);
								graphics.FillRectangle(brush, textRect);
								graphics.DrawString(cellInfo.FillData.ToString("0.##"), font, textBrush, textRect, format);
							}
							textOffset += 3;
						}
					}
				}
			}
			return bitmap;
		}

		/// <summary>
		/// Pixel keeps Y growing downward, Math measures Y up from the bottom, and the R variants
		/// mirror X from the right edge. Geo swaps axes: with zero translation, unit scales and
		/// height 300, data (10, 20) maps to screen (20, 290). Any other mode yields (0, 0).
		/// </summary>
		private PointF CoordToScreen(PointF point)
		{
			float screenX = 0f;
			float screenY = 0f;
			if (m_CoordMode == CoordModeType.PixelR)
			{
				screenX = dataViewer.Width - (point.X - translation.X) * m_HScale;
				screenY = (point.Y - translation.Y) * m_VScale;
			}
			else if (m_CoordMode == CoordModeType.Pixel)
			{
				screenX = (point.X - translation.X) * m_HScale;
				screenY = (point.Y - translation.Y) * m_VScale;
			}
			else if (m_CoordMode == CoordModeType.MathR)
			{
				screenX = dataViewer.Width - (point.X - translation.X) * m_HScale;
				screenY = dataViewer.Height - (point.Y - translation.Y) * m_VScale;
			}
			else if (m_CoordMode == CoordModeType.Math)
			{
				screenX = (point.X - translation.X) * m_HScale;
				screenY = dataViewer.Height - (point.Y - translation.Y) * m_VScale;
			}
			else if (m_CoordMode == CoordModeType.Geo)
			{
				float rotatedX = (point.Y - translation.Y) * m_VScale;
				screenY = dataViewer.Height;
				screenY -= (point.X - translation.X) * m_HScale;
				screenX = rotatedX;
			}
			return new PointF(screenX, screenY);
		}

		/// <summary>
		/// Converts screen to data for Pixel, PixelR, Math, MathR and Geo as the inverse of
		/// CoordToScreen. m_HScale and m_VScale must be non-zero. Any other mode gives (0, 0).
		/// </summary>
		private PointF ScreenToCoord(PointF p)
		{
			PointF result = default(PointF);
			switch (m_CoordMode)
			{
			case CoordModeType.PixelR:
				result.X = (float)((dataViewer.Width - p.X) / m_HScale + translation.X);
				result.Y = (float)(p.Y / m_VScale + translation.Y);
				break;
			case CoordModeType.Pixel:
				result.X = (float)(p.X / m_HScale + translation.X);
				result.Y = (float)(p.Y / m_VScale + translation.Y);
				break;
			case CoordModeType.Math:
				result.X = (float)(p.X / m_HScale + translation.X);
				result.Y = (float)((dataViewer.Height - p.Y) / m_VScale + translation.Y);
				break;
			case CoordModeType.MathR:
				result.X = (float)((dataViewer.Width - p.X) / m_HScale + translation.X);
				result.Y = (float)((dataViewer.Height - p.Y) / m_VScale + translation.Y);
				break;
			case CoordModeType.Geo:
				// Undoes Geo: screen (20, 290) with height 300 and unit scales gives back data
				// (10, 20).
				result.X = (float)(translation.X + (dataViewer.Height - p.Y) / m_HScale);
				result.Y = (float)(translation.Y + p.X / m_VScale);
				break;
			}
			return result;
		}

		/// <summary>
		/// Redraws the whole grid layer, using mark offsets directly as pixel positions. Lines are
		/// drawn only for MainScale marks.
		/// </summary>
		private void DrawGridData()
		{
			if (gridLineViewer == null)
			{
				return;
			}
			if (m_HRulerMarkList == null)
			{
				return;
			}
			lock (imageLock)
			{
				RectangleF r = new RectangleF(new PointF(0f, 0f), new SizeF(gridLineViewer.Width, gridLineViewer.Height));
				using (Graphics graphics = Graphics.FromImage(gridLineViewer))
				{
					// SourceCopy makes the transparent fill replace the existing pixels. Under
					// SourceOver, a transparent brush would leave the old grid in place.
					graphics.CompositingMode = CompositingMode.SourceCopy;
					graphics.FillRectangle(Brushes.Transparent, 0, 0, gridLineViewer.Width, gridLineViewer.Height);
					graphics.CompositingMode = CompositingMode.SourceOver;
					using (Pen pen = new Pen(Color.FromArgb(105, 105, 105), 1f))
					{
						pen.DashStyle = DashStyle.Custom;
						// Dashes are 4 units on and 5 off, scaled by the pen width of 1.
						pen.DashPattern = new float[] { 4f, 5f };
						for (int i = 0; i < m_HRulerMarkList.Count; i++)
						{
							MarkType type = m_HRulerMarkList[i].Type;
							if (type != MarkType.MainScale)
							{
								continue;
							}
							graphics.DrawLine(pen, new PointF(m_HRulerMarkList[i].Offset, 0f), new PointF(m_HRulerMarkList[i].Offset, r.Height));
						}
						for (int j = 0; j < m_VRulerMarkList.Count; j++)
						{
							MarkType type = m_VRulerMarkList[j].Type;
							if (type != MarkType.MainScale)
							{
								continue;
							}
							graphics.DrawLine(pen, new PointF(0f, m_VRulerMarkList[j].Offset), new PointF(r.Width, m_VRulerMarkList[j].Offset));
						}
					}
					using (Pen pen2 = new Pen(Settings.Default.GridLineColor, 1f))
					{
						graphics.DrawRectangle(pen2, 0f, 0f, r.Width - 1f, r.Height);
					}
				}
			}
		}

		[DefaultValue(typeof(HRulerType), "Both")]
		[Category("水平标尺")]
		[Description("水平标尺的显示方式")]
		public HRulerType HRulerDisplay
		{
			get
			{
				return m_HRulerDisplay;
			}
			set
			{
				// A relayout happens only when the display mode actually changes.
				if (!m_HRulerDisplay.Equals(value))
				{
					m_HRulerDisplay = value;
					Group_RulurModeChange();
				}
			}
		}

		[Description("水平标尺宽度")]
		[DefaultValue(typeof(int), "15")]
		[Category("水平标尺")]
		public int HRulerHeight
		{
			get
			{
				return m_HRulerHeight;
			}
			set
			{
				// The equality check uses the raw value before clamping. Storing 15 and then
				// setting 20 again still clamps to 15 and triggers a relayout.
				if (m_HRulerHeight.Equals(value))
				{
					return;
				}
				m_HRulerHeight = value;
				// The height is clamped to 0..15, so 20 becomes 15 and -3 becomes 0.
				if (m_HRulerHeight > 15)
				{
					m_HRulerHeight = 15;
				}
				if (m_HRulerHeight < 0)
				{
					m_HRulerHeight = 0;
				}
				Group_RulurModeChange();
			}
		}

		[Category("水平标尺")]
		[Description("水平标尺背景颜色")]
		[DefaultValue(typeof(Color), "White")]
		public Color HRulerBackgroundColor
		{
			get
			{
				return m_HRulerBackgroundColor;
			}
			set
			{
				// A color change only repaints and does not relayout the rulers.
				if (!m_HRulerBackgroundColor.Equals(value))
				{
					m_HRulerBackgroundColor = value;
					InvalidateViewer();
				}
			}
		}

		[DefaultValue(typeof(Color), "Black")]
		[Description("水平标尺主刻度线颜色")]
		[Category("水平标尺")]
		public Color HRulerMainScaleColor
		{
			get
			{
				return m_HRulerMainScaleColor;
			}
			set
			{
				if (!m_HRulerMainScaleColor.Equals(value))
				{
					m_HRulerMainScaleColor = value;
					InvalidateViewer();
				}
			}
		}
	}
}
