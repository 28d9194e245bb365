/*
 * Stores the plot's display settings and series list, and renders three layers as bitmaps: series
 * onto dataViewer, a cursor marker, and a measuring line shown as the control image. Every setter
 * that replaces or extends the series list ends by calling Group_DataChange. DrawCursor and
 * DrawData both hold imageLock while they rebuild their bitmaps, so the two never run their
 * drawing at the same time. ChangeScale narrows or widens the visible range minX..maxX and
 * minY..maxY in the way OperationMode selects, and only inside the ruler ranges.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
namespace FCollector.Controls
{
	public partial class PlotViewer : PictureBox
	{
		[Category("显示数据")]
		[DefaultValue(typeof(DisplayModeType), "Linear")]
		[Description("数据显示方式，例如：线状图，柱状图，面状图等")]
		public DisplayModeType DisplayMode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_DisplayMode;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				m_DisplayMode = value;
			}
		}

		[DefaultValue(typeof(OperationModeType), "None")]
		[Category("显示数据")]
		[Description("当前数据操作类型，包括：平移、缩放、量距等模式")]
		public OperationModeType OperationMode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_OperationMode;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Runs only on a real change. Switching to any mode other than Measure replaces
				// the image with a blank bitmap of the control's size, which clears a measuring
				// line left on screen.
				if (!m_OperationMode.Equals(value))
				{
					m_OperationMode = value;
					if (!m_OperationMode.Equals(OperationModeType.Measure))
					{
						distanceViewer = new Bitmap(base.Width, base.Height);
						base.Image = distanceViewer;
					}
				}
			}
		}

		[Description("绘制数据采用的坐标系，例如：像素、数学、地理坐标系")]
		[DefaultValue(typeof(CoordModeType), "PixelL")]
		[Category("显示数据")]
		public CoordModeType CoordMode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_CoordMode;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				m_CoordMode = value;
			}
		}

		[DefaultValue(typeof(bool), "false")]
		[Category("极值")]
		[Description("判断是否进行最大最小值计算")]
		public bool Extremum
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_Extremum;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				m_Extremum = value;
			}
		}

		[Browsable(false)]
		public List<DisplayBaseData> DisplayData
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Returns the same list the setters change, so edits made through it do not
				// trigger Group_DataChange.
				return m_DisplayDataList;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetDisplayData(List<PointF> data, Color color, string name)
		{
			// Wraps a raw point list as one line series. A null data list throws at ToArray before
			// the old series are cleared.
			DisplayLineData item = new DisplayLineData
			{
				PenColor = color,
				Name = name
			};
			item.AddData(data.ToArray());
			m_DisplayDataList.Clear();
			m_DisplayDataList.Add(item);
			Group_DataChange();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetDisplayData(DisplayBaseData dataTemp)
		{
			m_DisplayDataList.Clear();
			m_DisplayDataList.Add(dataTemp);
			Group_DataChange();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetDisplayData(DisplayBaseData[] dataList)
		{
			m_DisplayDataList.Clear();
			// The list is cleared first, so a null array throws from AddRange after the old series
			// are already gone.
			m_DisplayDataList.AddRange(dataList);
			Group_DataChange();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddDisplayData(DisplayBaseData data)
		{
			m_DisplayDataList.Add(data);
			Group_DataChange();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ChangeScale(float scale, PointF location)
		{
			switch (m_OperationMode)
			{
			case OperationModeType.ZoomH:
				// Scales both ends about zero and applies only if both new ends stay in the ruler
				// range. Otherwise the zoom is ignored. Example: minX 10, maxX 100, scale 0.5
				// gives 5..50.
				if (minX * scale >= m_HRulerRange.Min && maxX * scale <= m_HRulerRange.Max)
				{
					minX *= scale;
					maxX *= scale;
					HScale *= scale;
				}
				break;
			case OperationModeType.ZoomV:
				if (minY * scale >= m_VRulerRange.Min && maxY * scale <= m_VRulerRange.Max)
				{
					VScale *= scale;
					minY *= scale;
					maxY *= scale;
				}
				break;
			case OperationModeType.ZoomBoth:
				// Zooming both axes only happens when the pointer is inside the central plot
				// rectangle.
				if (rect_Center.Contains((int)location.X, (int)location.Y))
				{
					PointF location2 = GetLocation(location);
					if (minX * scale >= m_HRulerRange.Min && maxX * scale <= m_HRulerRange.Max && minY * scale >= m_VRulerRange.Min && maxY * scale <= m_VRulerRange.Max)
					{
						// Each bound becomes p + (old - p) * scale, which keeps the point under
						// the pointer fixed. Example: p 50, range 0..100, scale 0.5 gives 25..75.
						// The range check above uses old * scale, not these anchored values.
						minX = location2.X * (1f - scale) + minX * scale;
						maxX = location2.X * (1f - scale) + maxX * scale;
						minY = location2.Y * (1f - scale) + minY * scale;
						maxY = location2.Y * (1f - scale) + maxY * scale;
						GetTransParam();
					}
				}
				break;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DrawDistance(PointF currPosition)
		{
			if (!drawingDistance)
			{
				return;
			}
			// Divides the pixel offsets by the horizontal and vertical scales, then takes the
			// Euclidean length. Example: dx 30, dy 40, both scales 10 gives sqrt(9 + 16) = 5.00,
			// labelled in metres.
			double distance = Math.Sqrt(Math.Pow((currPosition.X - startPoint.X) / m_HScale, 2.0) + Math.Pow((currPosition.Y - startPoint.Y) / m_VScale, 2.0));
			string pstrText = distance.ToString("f2") + "米";
			// Each move draws a fresh full-size bitmap holding only the line and its label,
			// replacing whatever image was shown.
			distanceViewer = new Bitmap(base.Width, base.Height);
			using (Graphics pDC = Graphics.FromImage(distanceViewer))
			{
				pDC.DrawLine(Pens.White, startPoint, currPosition);
				pDC.DrawString(pstrText, Control.DefaultFont, Brushes.Yellow, currPosition);
			}
			base.Image = distanceViewer;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DrawCursor()
		{
			// Marshals to the UI thread and returns. The queued call repeats the whole method
			// there.
			if (base.InvokeRequired)
			{
				BeginInvoke(new Action(DrawCursor));
				return;
			}
			object lockTarget = imageLock;
			bool lockTaken = false;
			try
			{
				Monitor.Enter(lockTarget, ref lockTaken);
				// A new transparent canvas of the control's size is created on every call.
				wholeViewer = new Bitmap(base.Width, base.Height);
				// With no series or the cursor turned off, the control shows an empty image.
				if (m_DisplayDataList.Count == 0 || !m_cursor)
				{
					if (base.InvokeRequired)
					{
						BeginInvoke(new Action(DrawCursor));
						return;
					}
					base.Image?.Dispose();
					base.Image = wholeViewer;
				}
				else
				{
					curserViewer?.Dispose();
					curserViewer = new Bitmap(rect_Center.Width, rect_Center.Height);
					using (Graphics graphics = Graphics.FromImage(curserViewer))
					{
						if (!m_Mouse)
						{
							// Without mouse positioning, the cursor parks at the right end of the
							// visible X range, at height m_DADCP.
							double rightEnd = maxX;
							m_Point = new PointF(System.Convert.ToSingle(rightEnd), m_DADCP);
						}
						// The cursor X is moved back half a data unit before it is converted to
						// screen coordinates.
						PointF pointF = CoordToScreen(new PointF(System.Convert.ToSingle((double)m_Point.X - 0.5), m_DADCP));
						// Stores a 20-pixel-wide, full-height band centred on the cursor in
						// control coordinates, offset by rect_Center.X.
						m_CursorRange = new RectangleF(new PointF(pointF.X - 10f + rect_Center.X, 0f), new Size(20, curserViewer.Height));
						float y = (int)pointF.Y;
						float cursorX = (int)pointF.X;
						// A marker that would fall left of the plot area is not drawn.
						if (cursorX >= 0f)
						{
							using (Pen pen = new Pen(Color.FromArgb(0, 255, 255), 1f))
							{
								graphics.DrawLine(pen, new PointF(cursorX - 4f, y - 5f), new PointF(cursorX - 4f, y - 9f));
								graphics.DrawLine(pen, new PointF(cursorX + 4f, y - 5f), new PointF(cursorX + 4f, y - 9f));
								// The marker is two short cyan ticks above two olive bars at y-10
								// and y-5, with a tapered olive tab from y-4 down to y. All olive
								// parts get a cyan outline.
								PointF[] points = new PointF[6]
								{
									new PointF(cursorX - 5f, y - 4f),
									new PointF(cursorX - 5f, y - 2f),
									new PointF(cursorX - 3f, y),
									new PointF(cursorX + 3f, y),
									new PointF(cursorX + 5f, y - 2f),
									new PointF(cursorX + 5f, y - 4f)
								};
								graphics.FillRectangle(new SolidBrush(Color.FromArgb(192, 192, 0)), new RectangleF(cursorX - 5f, y - 5f, 10f, 2f));
								List<PointF> list = new List<PointF>();
								list.AddRange(points);
								graphics.FillPolygon(new SolidBrush(Color.FromArgb(192, 192, 0)), list.ToArray());
								graphics.FillRectangle(new SolidBrush(Color.FromArgb(192, 192, 0)), new RectangleF(cursorX - 5f, y - 10f, 10f, 2f));
								graphics.DrawLines(pen, points);
								graphics.DrawRectangle(pen, new Rectangle((int)(cursorX - 5f), (int)(y - 10f), 10, 2));
								graphics.DrawRectangle(pen, new Rectangle((int)(cursorX - 5f), (int)(y - 5f), 10, 2));
								// In Math mode the guide line runs up to the top of the area. In
								// other modes it runs down to the bottom.
								if (m_CoordMode == CoordModeType.Math)
								{
									graphics.DrawLine(pen, new PointF(cursorX, y), new PointF(cursorX, 0f));
								}
								else
								{
									graphics.DrawLine(pen, new PointF(cursorX, y), new PointF(cursorX, curserViewer.Height));
								}
							}
						}
					}
					using (Graphics graphics2 = Graphics.FromImage(wholeViewer))
					{
						if (curserViewer != null)
						{
							// The cursor layer is drawn at the plot area's offset inside the full
							// canvas.
							graphics2.DrawImage(curserViewer, rect_Center.Location);
						}
					}
					base.Image?.Dispose();
					// A copy is shown, so disposing the displayed image later leaves wholeViewer
					// intact.
					base.Image = new Bitmap(wholeViewer);
				}
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(lockTarget);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DrawData()
		{
			// Does nothing when there are no series or the data canvas has not been created.
			if (m_DisplayDataList.Count == 0 || dataViewer == null)
			{
				return;
			}
			object lockTarget = imageLock;
			bool lockTaken = false;
			try
			{
				Monitor.Enter(lockTarget, ref lockTaken);
				RectangleF rect = new RectangleF(default(PointF), new Size(dataViewer.Width, dataViewer.Height));
				rect.Inflate(1f, 1f);
				using (Graphics graphics = Graphics.FromImage(dataViewer))
				{
					graphics.SmoothingMode = SmoothingMode.HighQuality;
					foreach (DisplayBaseData displayData in m_DisplayDataList)
					{
						if (displayData is DisplayLineData)
						{
							DisplayLineData displayLineData = (DisplayLineData)displayData;
							PointF[] data = displayLineData.Data;
							if (data.Length == 0)
							{
								continue;
							}
							// The first point is the start, so the first segment drawn is zero
							// length.
							startLinePoint = CoordToScreen(data[0]);
							foreach (PointF pointF in data)
							{
								tempPoint = CoordToScreen(pointF);
								endPoint = tempPoint;
								// Vector series are forced to vectorColor. Because of the
								// continue, startLinePoint never advances, so every point is drawn
								// as a line from the first point, with its end adjusted by
								// ChangeLineShowSize.
								if (displayLineData.Name.Contains(DisplayType.向量))
								{
									displayLineData.PenColor = vectorColor;
									PointF endPt = endPoint;
									ChangeLineShowSize(startLinePoint, ref endPt);
									using (Pen pen = new Pen(displayLineData.PenColor, displayLineData.PenLine))
									{
										pen.DashStyle = displayLineData.PenStyle;
										graphics.DrawLine(pen, startLinePoint, endPt);
										continue;
									}
								}
								// Arrow series also draw each point from the first point, with an
								// arrowhead at the point.
								if (displayLineData.Name.Contains(DisplayType.箭头))
								{
									using (Pen pen2 = new Pen(displayLineData.PenColor, displayLineData.PenLine))
									{
										pen2.StartCap = LineCap.Square;
										pen2.EndCap = LineCap.ArrowAnchor;
										graphics.DrawLine(pen2, startLinePoint, tempPoint);
										pen2.Dispose();
										continue;
									}
								}
								// Ordinary series draw a polyline: each segment runs from the
								// previous point, which then advances.
								using (Pen pen3 = new Pen(displayLineData.PenColor, displayLineData.PenLine))
								{
									pen3.DashStyle = displayLineData.PenStyle;
									graphics.DrawLine(pen3, startLinePoint, endPoint);
								}
								startLinePoint = endPoint;
							}
						}
						// Line series skip to the next item here. Only rectangle data goes on.
						if (!(displayData is DisplayRectData))
						{
							continue;
						}
						try
						{
							// A rectangle item is drawn as a cyan 10-pixel circle centred on its
							// converted point. Any exception is printed, and drawing goes on with
							// the next series.
							DisplayRectData displayRectData = (DisplayRectData)displayData;
							displayRectData.PenColor = Color.FromArgb(0, 255, 255);
							PointF pointF2 = CoordToScreen(displayRectData.Data);
							PointF pointF3 = pointF2;
							using (Pen pen4 = new Pen(displayRectData.PenColor))
							{
								graphics.DrawEllipse(pen4, pointF3.X - 5f, pointF3.Y - 5f, 10f, 10f);
							}
						}
						catch (Exception arg)
						{
							Console.WriteLine(arg.Message);
						}
					}
				}
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(lockTarget);
				}
			}
		}
	}
}
