/*
 * Handles mouse input on the chart viewer. A left press in Select mode stores a one-point list of
 * map coordinates in CursorLayer.Tag. Moves fill in or replace a second point in that list, and
 * the release reads both points and then clears the Tag. In other operations each event is
 * forwarded to that mode's own handler, or to editBaseLine while a line is being edited. Move
 * handling is throttled using lastMouseMovePoint and lastMouseMoveTick, which are updated only by
 * moves that get processed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Collector;
using DXFReader;
using System.Drawing;
using SurveyLib;
using System.Drawing.Drawing2D;
using Crom.Controls.Docking;
using Survey;
using PlanLine.Controls;

namespace PlanLine
{
	public partial class PlanLineMainForm : BaseForm
	{
		/// <summary>
		/// 鼠标移动事件。移动距离小于3个像素或间隔小于25毫秒时不处理。
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void chartLayersViewer_MouseMove(object sender, MouseEventArgs e)
		{
			/// <summary>
			/// 屏幕上当前的点。
			/// </summary>
			PointXY coordinate;
			/// <summary>
			/// 临时点
			/// </summary>
			List<PointXY> tempPointXYs;

			// The move is skipped only when both axes moved under 3 pixels. For example, moving
			// from (100,100) to (102,101) is ignored, while moving to (104,101) passes because X
			// changed by 4.
			if (Math.Abs(lastMouseMovePoint.X - e.X) < 3 && Math.Abs(lastMouseMovePoint.Y - e.Y) < 3)
			{
				return;
			}
			// Skipped moves never update the stored tick, so the 25 ms is measured from the last
			// processed move, not from the last event.
			if (Math.Abs(System.Environment.TickCount - lastMouseMoveTick) < 25)
			{
				return;
			}
			// The map coordinate is computed once here and shared by every branch below and by the
			// cursor readout.
			coordinate = chartLayersViewer.CoordinateLayer.ScreenToCoord(e.Location);

			//框选状态下，更新选择框的终点。
			if (chartLayersViewer.CurrentOperation == Operation.Select)
			{
				// The Tag holds a list only between a Select-mode left press and its release, so
				// moves with no drag in progress change nothing.
				if (chartLayersViewer.CursorLayer.Tag is List<PointXY>)
				{
					tempPointXYs = (List<PointXY>)chartLayersViewer.CursorLayer.Tag;
					if (tempPointXYs.Count > 0)
					{
						// The list never grows past two entries: index 0 stays the drag start, and
						// index 1 is appended once and then overwritten on each later move.
						if (tempPointXYs.Count == 1)
						{
							tempPointXYs.Add(coordinate);
						}
						else
						{
							tempPointXYs[tempPointXYs.Count - 1] = coordinate;
						}
						chartLayersViewer.UpdateCursorLayerToScreen();
					}
				}
			}
			else if (chartLayersViewer.CurrentOperation == Operation.Distance)
			{
				MeasureLayer_MouseMove(coordinate);
			}
			else if (chartLayersViewer.CurrentOperation == Operation.PolyLine)//折线设计
			{
				LineDrawLayer_MouseMove(coordinate);
			}
			else if (chartLayersViewer.CurrentOperation == Operation.EditCurve)//编辑线路状态下的操作
			{
				// Dependent lines are recomputed and the viewer refreshed only when MouseMoveS
				// returns true.
				if (editBaseLine != null && editBaseLine.MouseMoveS(coordinate))
				{
					planLineLayer.PlanManager.ReComputeLines(editBaseLine);
					chartLayersViewer.Refresh();
				}
			}
			else if (chartLayersViewer.CurrentOperation == Operation.Zoom_mode)
			{
				LineLayoutLayer_MouseMove(coordinate);
			}

			// These two values are the baseline for the two throttling checks at the top of this
			// method.
			UpdateCursorCoord(coordinate);
			lastMouseMoveTick = System.Environment.TickCount;
			lastMouseMovePoint = e.Location;
		}

		/// <summary>
		/// 鼠标放开。
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void chartLayersViewer_MouseUp(object sender, MouseEventArgs e)
		{
			PointXY coordinate = chartLayersViewer.CoordinateLayer.ScreenToCoord(e.Location);

			//抬起中键时恢复光标
			if (e.Button == MouseButtons.Middle)
			{
				// Puts back the cursor that the middle-button press swapped in.
				UpdateViewerCursor();
				return;
			}
			if (e.Button != MouseButtons.Left)
			{
				return;
			}

			// Outside Select mode a left release only ends an EditCurve drag, and the Tag is left
			// as it is.
			if (chartLayersViewer.CurrentOperation != Operation.Select)
			{
				//编辑线路时，放下线路
				if (chartLayersViewer.CurrentOperation == Operation.EditCurve)
				{
					if (editBaseLine != null)
					{
						editBaseLine.MouseUpS(coordinate);
					}
				}
				return;
			}

			if (!(chartLayersViewer.CursorLayer.Tag is List<PointXY>))
			{
				return;
			}
			List<PointXY> points = (List<PointXY>)chartLayersViewer.CursorLayer.Tag;
			if (points.Count > 0)
			{
				// The start is converted back to pixels so that telling a click from a drag does
				// not depend on the zoom level.
				Point location = chartLayersViewer.CoordinateLayer.CoordToScreen(points[0]);
				// A release within 5 pixels of the start on both axes counts as a click. A press
				// at (200,150) released at (203,148) is a click, while a release at (210,148)
				// becomes a rectangle.
				if (Math.Abs(e.X - location.X) < 5 && Math.Abs(e.Y - location.Y) < 5)
				{
					//单击时抓取该位置的线路，有多条线路则列出进行选择。
					BaseLine[] lines = new BaseLine[0];
					// CatchBaseLines fills lines through ref. A single hit is taken directly, and
					// several hits open a chooser at the cursor.
					if (planLineLayer.CatchBaseLines(e.Location, ref lines))
					{
						if (lines.Length == 1)
						{
							editBaseLine = lines[0];
						}
						else
						{
							SelectLineForm dlg = new SelectLineForm(lines);
							try
							{
								dlg.StartPosition = FormStartPosition.Manual;
								dlg.Location = chartLayersViewer.PointToScreen(e.Location);
								if (dlg.ShowDialog() == DialogResult.OK)
								{
									// choosedIndex indexes into the same array that was passed to
									// the dialog.
									editBaseLine = lines[dlg.choosedIndex];
								}
							}
							finally
							{
								if (dlg != null)
									((IDisposable)dlg).Dispose();
							}
						}
						//选中线路并进入编辑状态
						if (editBaseLine != null)
						{
							// Switching to EditCurve sends later presses, moves and releases to
							// this line's MouseDownS, MouseMoveS and MouseUpS.
							editBaseLine.Selected = true;
							editBaseLine.coordLayer = (CoordinateLayer)chartLayersViewer.CurrentLayer;
							chartLayersViewer.CurrentOperation = Operation.EditCurve;
						}
					}
				}
				else
				{
					// The rectangle is normalized so its width and height are non-negative
					// whatever the drag direction.
					Rectangle rectangle = new Rectangle();
					rectangle.X = Math.Min(location.X, e.X);
					rectangle.Y = Math.Min(location.Y, e.Y);
					rectangle.Width = Math.Abs(e.X - location.X);
					rectangle.Height = Math.Abs(e.Y - location.Y);
					BaseLine[] lines = new BaseLine[0];

					if (SelectedMode == AreaSelectedMode.SelecteMode)
					{
						if (points.Count >= 2)
						{
							BaseLine[] allLines = planLineLayer.PlanManager.BaseLines;
							// A closed ring of the drag corners in map coordinates, with the first
							// corner repeated at the end to close it.
							PointXY[] polygon = new PointXY[]{new PointXY(points[0].dNorth, points[0].dEast),
								new PointXY(points[0].dNorth, points[1].dEast),
								new PointXY(points[1].dNorth, points[1].dEast),
								new PointXY(points[1].dNorth, points[0].dEast),
								new PointXY(points[0].dNorth, points[0].dEast)};
							//有点落在选择框内的线路
							List<BaseLine> candidates = new List<BaseLine>();
							// A base line becomes a candidate if any of its points lies inside the
							// ring, and the break stops it from being added twice.
							foreach (BaseLine line in allLines)
							{
								for (int i = 0; i < line.BaseLines.Length; i++)
								{
									if (AreaClip.PtInPolygon(line.BaseLines[i], polygon))
									{
										candidates.Add(line);
										break;
									}
								}
							}
							lines = candidates.ToArray();
							Line[] selectedLines = new Line[0];
							// Dragging right to left, with the start X at or beyond the release X,
							// picks lines crossing the ring. For example, a start at X 300
							// released at X 120 uses crossing. Dragging left to right picks lines
							// inside the pixel rectangle.
							if (location.X >= e.X)
							{
								selectedLines = planLineLayer.CatchLinesCrossWithRectangle(polygon, lines);
							}
							else
							{
								selectedLines = planLineLayer.CatchLinesInRectangle(rectangle, lines);
							}
							// The selected lines reach the caller only through linesHandler, and
							// nothing happens if none is set.
							if (linesHandler != null)
							{
								linesHandler(selectedLines);
							}
						}
					}
					else if (SelectedMode == AreaSelectedMode.RectMode)
					{
						// A right-to-left drag reuses the point-in-ring candidates. If fewer than
						// two points were recorded, lines stays empty and nothing is deleted.
						if (location.X >= e.X)
						{
							if (points.Count >= 2)
							{
								BaseLine[] allLines = planLineLayer.PlanManager.BaseLines;
								PointXY[] polygon = new PointXY[]{new PointXY(points[0].dNorth, points[0].dEast),
									new PointXY(points[0].dNorth, points[1].dEast),
									new PointXY(points[1].dNorth, points[1].dEast),
									new PointXY(points[1].dNorth, points[0].dEast),
									new PointXY(points[0].dNorth, points[0].dEast)};
								List<BaseLine> candidates = new List<BaseLine>();
								foreach (BaseLine line in allLines)
								{
									for (int i = 0; i < line.BaseLines.Length; i++)
									{
										if (AreaClip.PtInPolygon(line.BaseLines[i], polygon))
										{
											candidates.Add(line);
											break;
										}
									}
								}
								lines = candidates.ToArray();
							}
						}
						else
						{
							lines = planLineLayer.CatchBaseLines(rectangle);
						}

						// The lines are highlighted before the confirmation is shown so the user
						// can see what would be removed.
						if (lines.Length > 0)
						{
							//在地图上选中线路
							foreach (BaseLine line in lines)
							{
								line.Selected = true;
							}
							planLineLayer.Invalidate();
							chartLayersViewer.Invalidate();

							//确认后删除选中的线路
							DeleteLinesToolForm deleteForm = new DeleteLinesToolForm();
							deleteForm.DesktopLocation = chartLayersViewer.PointToScreen(e.Location);
							if (deleteForm.ShowDialog() == DialogResult.OK)
							{
								foreach (BaseLine line in lines)
								{
									planLineLayer.PlanManager.Remove(line);
								}
								// ReIndex runs once, after all the removals have finished.
								planLineLayer.PlanManager.ReIndex();
								planLineLayer.Invalidate();
								chartLayersViewer.Invalidate();
							}
							// The viewer can be disposed while the modal dialog is open, so the
							// method returns before touching it again; this also skips clearing
							// the Tag.
							if (chartLayersViewer.IsDisposed)
							{
								return;
							}
							// The highlight is cleared whether the deletion was confirmed or
							// cancelled.
							foreach (BaseLine line in lines)
							{
								line.Selected = false;
							}
							planLineLayer.Invalidate();
							chartLayersViewer.Invalidate();
						}
					}
				}
			}
			// Clearing the Tag ends the drag so that later moves stop updating the rectangle.
			chartLayersViewer.CursorLayer.Tag = null;
			chartLayersViewer.UpdateCursorLayerToScreen();
		}

		/// <summary>
		/// 鼠标按下。
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void chartLayersViewer_MouseDown(object sender, MouseEventArgs e)
		{
			PointXY coordinate;
			List<PointXY> points;

			if (e.Button == MouseButtons.Middle)
			{
				// This cursor stays until the middle-button release calls UpdateViewerCursor.
				chartLayersViewer.Cursor = chartViewerCursor[1];
				return;
			}
			//右键回到选择状态
			if (e.Button == MouseButtons.Right)
			{
				// A right press abandons the current operation and returns to Select mode.
				chartLayersViewer.CurrentOperation = Operation.Select;
				return;
			}
			if (e.Button != MouseButtons.Left)
			{
				return;
			}
			coordinate = chartLayersViewer.CoordinateLayer.ScreenToCoord(e.Location);//得到当前物理坐标

			//框选的起点
			if (chartLayersViewer.CurrentOperation == Operation.Select)
			{
				// Begins a rectangle with only its start point; MouseMove adds the second point.
				points = new List<PointXY>();
				points.Add(coordinate);
				chartLayersViewer.CursorLayer.Tag = points;
				return;
			}
			if (chartLayersViewer.CurrentOperation == Operation.Intersected)
			{
				// FindIntersection receives the pixel location rather than the map coordinate.
				FindIntersection(e.Location);
				return;
			}
			if (chartLayersViewer.CurrentOperation == Operation.Distance)
			{
				MeasureLayer_MouseDown(coordinate);
				return;
			}
			//编辑线路的情况下，开始移动线路
			if (chartLayersViewer.CurrentOperation == Operation.EditCurve)
			{
				if (editBaseLine != null)
				{
					editBaseLine.MouseDownS(e.Location);
				}
				return;
			}
			if (chartLayersViewer.CurrentOperation == Operation.Zoom_mode)
			{
				LineLayoutLayer_MouseDown(coordinate);
				return;
			}
			if (chartLayersViewer.CurrentOperation == Operation.PolyLine)
			{
				LineDrawLayer_MouseDown(coordinate);
			}
		}
	}
}
