/*
 * Draws the horizontal rulers of the plot viewer into two offscreen bitmaps, topRulerViewerH and
 * bottomRulerViewerH, and exposes the ruler's appearance settings as designer properties. Most of
 * those setters store the new value and call InvalidateViewer only when it differs from the old
 * one. DrawHRuler picks the top ruler, the bottom ruler, both or neither from m_HRulerDisplay.
 * Each drawing method takes imageLock, rebuilds m_HRulerMarkList through GetHMarkList, and then
 * paints the background image, the baseline and one tick per mark, labelling only main-scale
 * marks.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace FCollector.Controls
{
	public partial class PlotViewer : PictureBox
	{
		#region 公有属性

		#region 标尺属性
		[DefaultValue(typeof(Color), "Black")]
		[Category("水平标尺")]
		[Description("水平标尺辅助刻度线颜色")]
		public Color HRulerSubscaleColor
		{
			get
			{
				return m_HRulerSubscaleColor;
			}
			set
			{
				// Color.Equals also compares how a color was created, so Color.Black and an equal
				// ARGB value count as different and still trigger a repaint.
				if (!m_HRulerSubscaleColor.Equals(value))
				{
					m_HRulerSubscaleColor = value;
					InvalidateViewer();
				}
			}
		}

		[DefaultValue(typeof(Color), "Black")]
		[Category("水平标尺")]
		[Description("水平标尺刻度标注颜色")]
		public Color HRulerMarkColor
		{
			get
			{
				return m_HRulerMarkColor;
			}
			set
			{
				if (!m_HRulerMarkColor.Equals(value))
				{
					m_HRulerMarkColor = value;
					InvalidateViewer();
				}
			}
		}

		[DefaultValue(typeof(string), "m")]
		[Category("水平标尺")]
		[Description("标尺刻度单位名称")]
		public string HRulerMarkUnit
		{
			get
			{
				return m_HRulerMarkUnit;
			}
			set
			{
				// This is an ordinary string comparison, so assigning the same unit text again
				// does not repaint.
				if (m_HRulerMarkUnit != value)
				{
					m_HRulerMarkUnit = value;
					InvalidateViewer();
				}
			}
		}

		public Range HRulerRange
		{
			get
			{
				return m_HRulerRange;
			}
			set
			{
				// Unlike the other setters, this one does not call InvalidateViewer.
				m_HRulerRange = value;
			}
		}


		[DefaultValue(typeof(string), "0.00")]
		[Category("水平标尺")]
		[Description("标尺刻度数据格式")]
		public string HRulerFormat
		{
			get
			{
				return m_HRulerFormat;
			}
			set
			{
				if (m_HRulerFormat != value)
				{
					m_HRulerFormat = value;
					InvalidateViewer();
				}
			}
		}


		[DefaultValue(typeof(bool), "true")]
		[Category("标尺")]
		[Description("标尺刻度是否自动生成")]
		public bool AutoRulerScale
		{
			get
			{
				return autoRulerScale;
			}
			set
			{
				if (!autoRulerScale.Equals(value))
				{
					autoRulerScale = value;
					InvalidateViewer();
				}
			}
		}


		#endregion

		#endregion

		#region 水平标尺绘制

		private void DrawHRuler()
		{
			// For Both, the top ruler is drawn before the bottom one, and each rebuilds the mark
			// list itself. None and any unlisted value draw nothing.
			switch (m_HRulerDisplay)
			{
				case HRulerType.None:
					break;
				case HRulerType.Top:
					DrawTopHRuler();
					break;
				case HRulerType.Bottom:
					DrawBottomHRuler();
					break;
				case HRulerType.Both:
					DrawTopHRuler();
					DrawBottomHRuler();
					break;
				default:
					break;
			}
		}

		private void DrawTopHRuler()
		{
			// With no bitmap allocated, there is nothing to draw into, so the call does nothing.
			if (topRulerViewerH == null)
				return;

			// Holding imageLock keeps the bitmap and the mark list from being touched at the same
			// time by other code that takes the same lock.
			lock (imageLock)
			{
				// The list is rebuilt before the loop so offsets and scales match the current
				// state.
				GetHMarkList();

				using (Graphics rulerGraphic = Graphics.FromImage(topRulerViewerH))
				{
					// SourceCopy makes the background replace every pixel, alpha included, which
					// wipes the previous ruler. SourceOver is then restored so lines and text
					// blend over it.
					rulerGraphic.CompositingMode = CompositingMode.SourceCopy;
					rulerGraphic.DrawImage(Properties.Resources.Horizontal_Ruler_Up, new System.Drawing.Rectangle(0, 0, topRulerViewerH.Width, topRulerViewerH.Height));

					rulerGraphic.CompositingMode = CompositingMode.SourceOver;
					using (Pen pen_Ruler = new Pen(m_HRulerMainScaleColor))
					{
						// The top ruler's baseline runs along its bottom row, and ticks grow
						// upward from it.
						rulerGraphic.DrawLine(pen_Ruler, 0, topRulerViewerH.Height - 1, topRulerViewerH.Width, topRulerViewerH.Height - 1);
					}
					for (int i = 0; i < m_HRulerMarkList.Count; i++)
					{
						switch (m_HRulerMarkList[i].Type)
						{
							case MarkType.MainScale:
								using (Pen pen_MainScale = new Pen(m_HRulerMainScaleColor))
								{
									// A main tick reaches from Height-1 up to 0.65 of the height.
									// For a 30-pixel ruler that is y=29 to y=19, since 19.5 is
									// truncated.
									rulerGraphic.DrawLine(pen_MainScale, m_HRulerMarkList[i].Offset, topRulerViewerH.Height - 1,
										m_HRulerMarkList[i].Offset, (int)(topRulerViewerH.Height * 0.65));
								}
								using (Brush brush = new SolidBrush(m_HRulerMarkColor))
								{
									// Alignment is horizontal relative to the label's x offset.
									// Near starts the text at the tick, Far ends it there, and
									// Center centres it. The first and last marks start as Near
									// and Far.
									StringFormat format = new StringFormat();
									format.Alignment = StringAlignment.Center;
									int adjust;
									if (i == 0)////使零刻度线左端与绘图框重合
									{
										adjust = 3;
										format.Alignment = StringAlignment.Near;
									}
									else if (i == m_HRulerMarkList.Count - 1)////使最大刻度线右端与绘图框重合
									{
										adjust = 5;
										format.Alignment = StringAlignment.Far;
									}
									else
										adjust = 18;

									////坐标对应的位置不同，标注方向所用情况也不同
									if ((int)m_CoordMode > 2)
									{
										format.Alignment = StringAlignment.Far;
										adjust = 0;

									}
									else if (m_CoordMode == CoordModeType.Math)
									{
										format.Alignment = StringAlignment.Near;
										adjust = 9;
										if (i == 0)
											adjust = 12;
										else if (i == m_HRulerMarkList.Count - 1)
											adjust = 19;
										else
											adjust = 6;
									}
									else if (m_CoordMode == CoordModeType.MathR)
									{
										format.Alignment = StringAlignment.Far;
										adjust = 10;
									}
									else if (i == 0)
										adjust = 14;
									else if (i == m_HRulerMarkList.Count - 1)
										adjust = 12;
									else
										adjust = 6;


									if (m_CoordMode == CoordModeType.PixelR)
									{
										format.Alignment = StringAlignment.Near;
										adjust = 11;
										if (i == 0)
											adjust = 15;
										else if (i == m_HRulerMarkList.Count - 1)
											adjust = 7;
										else
											adjust = 13;
									}
									else if (m_CoordMode == CoordModeType.MathR)
									{
										format.Alignment = StringAlignment.Far;
										adjust = 17;

									}
									else if (i == 0)
										adjust = 1;
									else if (i == m_HRulerMarkList.Count - 1)
										adjust = 16;
									else
										adjust = 6;


									// Labels are drawn with the control's Font at 0.35 of the
									// height. With format "0.00", a scale of 12.5 prints as
									// "12.50".
									rulerGraphic.DrawString(m_HRulerMarkList[i].Scale.ToString(m_HRulerFormat), Font, brush,
										new PointF(m_HRulerMarkList[i].Offset, (int)(topRulerViewerH.Height * 0.35)), format);
								}
								break;
							case MarkType.MidSubscale:
								// Mid subscale ticks use the main-scale color but are shorter,
								// reaching 0.75 of the height.
								using (Pen pen_MidScale = new Pen(m_HRulerMainScaleColor))
								{
									rulerGraphic.DrawLine(pen_MidScale, m_HRulerMarkList[i].Offset, topRulerViewerH.Height - 1,
										m_HRulerMarkList[i].Offset, (int)(topRulerViewerH.Height * 0.75));
								}
								break;
							case MarkType.NormalSubscale:
								// Only normal subscale ticks use HRulerSubscaleColor. They are the
								// shortest, reaching 0.8 of the height.
								using (Pen pen_SubScale = new Pen(m_HRulerSubscaleColor))
								{
									rulerGraphic.DrawLine(pen_SubScale, m_HRulerMarkList[i].Offset, topRulerViewerH.Height - 1,
										m_HRulerMarkList[i].Offset, (int)(topRulerViewerH.Height * 0.8));
								}
								break;
						}
					}
				}
			}
		}

		private void DrawBottomHRuler()
		{
			if (bottomRulerViewerH == null)
				return;

			lock (imageLock)
			{
				GetHMarkList();

				using (Graphics rulerGraphic = Graphics.FromImage(bottomRulerViewerH))
				{
					rulerGraphic.CompositingMode = CompositingMode.SourceCopy;
					rulerGraphic.DrawImage(Properties.Resources.Horizontal_Ruler_Down, new System.Drawing.Rectangle(0, 0, bottomRulerViewerH.Width, bottomRulerViewerH.Height));

					rulerGraphic.CompositingMode = CompositingMode.SourceOver;
					using (Pen pen_Ruler = new Pen(m_HRulerMainScaleColor))
					{
						// The bottom ruler mirrors the top one: its baseline is row 1 and ticks
						// grow downward.
						rulerGraphic.DrawLine(pen_Ruler, 0, 1, bottomRulerViewerH.Width, 1);
					}
					for (int i = 0; i < m_HRulerMarkList.Count; i++)
					{
						switch (m_HRulerMarkList[i].Type)
						{
							case MarkType.MainScale:
								using (Pen pen_MainScale = new Pen(m_HRulerMainScaleColor))
								{
									// A main tick runs from y=1 down to 0.35 of the height. For a
									// 30-pixel ruler that ends at y=10.
									rulerGraphic.DrawLine(pen_MainScale, m_HRulerMarkList[i].Offset, 1,
										m_HRulerMarkList[i].Offset, (int)(bottomRulerViewerH.Height * 0.35));
								}
								using (Brush brush = new SolidBrush(m_HRulerMarkColor))
								{                                  
									StringFormat format = new StringFormat();
									// Every label starts centred. The first check below only
									// changes PixelR, to Far, before the second check decides the
									// final alignment.
									format.Alignment = StringAlignment.Center;
									int adjust = 13;

									if ((int)m_CoordMode > 2)
									{
										format.Alignment = StringAlignment.Center;
										adjust = 19;
									}
									else if (m_CoordMode == CoordModeType.Math)
									{
										format.Alignment = StringAlignment.Center;
										adjust = 4;
										if (i == 0)
											adjust = 16;
										else if (i == m_HRulerMarkList.Count - 1)
											adjust = 7;
										else
											adjust = 10;
									}
									else if (m_CoordMode == CoordModeType.MathR)
									{
										format.Alignment = StringAlignment.Center;
										adjust = 18;

									}
									else if (m_CoordMode == CoordModeType.PixelR)
									{
										format.Alignment = StringAlignment.Far;
										adjust = 14;
									}
									else if (i == 0)
										adjust = 3;
									else if (i == m_HRulerMarkList.Count - 1)
										adjust = 5;
									else
										adjust = 12;



									// After this check, PixelR, Math, MathR and any mode whose
									// numeric value exceeds 2 draw Near. Every other mode stays
									// Center.
									if (m_CoordMode == CoordModeType.PixelR)
									{
										format.Alignment = StringAlignment.Near;
										adjust = 12;
										if (i == 0)
											adjust = 15;
										else if (i == m_HRulerMarkList.Count - 1)
											adjust = 11;
										else
											adjust = 9;
									}

									else if ((int)m_CoordMode > 2)
									{
										format.Alignment = StringAlignment.Near;
										adjust = 15;

									}
									else if (m_CoordMode == CoordModeType.MathR)
									{
										format.Alignment = StringAlignment.Near;
										adjust = 17;

									}
									else if (m_CoordMode == CoordModeType.Math)
									{
										format.Alignment = StringAlignment.Near;
										if (i == 0)
											adjust = 1;
										else if (i == m_HRulerMarkList.Count - 1)
											adjust = 8;
										else
											adjust = 2;
									}
									else if (i == 0)
										adjust = 1;
									else if (i == m_HRulerMarkList.Count - 1)
										adjust = 8;
									else
										adjust = 2;

									// Labels sit at a fixed y of 12 pixels, whatever the ruler's
									// height.
									rulerGraphic.DrawString(m_HRulerMarkList[i].Scale.ToString(m_HRulerFormat), Font, brush,
											new PointF(m_HRulerMarkList[i].Offset, 12), format);
								}
								break;
							case MarkType.MidSubscale:
								using (Pen pen_MidScale = new Pen(m_HRulerMainScaleColor))
								{
									// Mid subscale ticks reach 0.25 of the height and use the
									// main-scale color.
									rulerGraphic.DrawLine(pen_MidScale, m_HRulerMarkList[i].Offset, 1,
										m_HRulerMarkList[i].Offset, (int)(bottomRulerViewerH.Height * 0.25));
								}
								break;
							case MarkType.NormalSubscale:
								using (Pen pen_SubScale = new Pen(m_HRulerSubscaleColor))
								{
									// Normal subscale ticks are the shortest here, ending at 0.2
									// of the height.
									rulerGraphic.DrawLine(pen_SubScale, m_HRulerMarkList[i].Offset,1,
										m_HRulerMarkList[i].Offset, (int)(bottomRulerViewerH.Height * 0.2));
								}
								break;
						}
					}
				}
			}
		}
	
		#endregion
	}
}
