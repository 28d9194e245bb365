/*
 * Rebuilds the contour, vertical-velocity and flow displays of the current survey line whenever
 * its data changes. The handler walks the verticals in order and turns cell velocities into
 * rectangles for a colour-graded histogram. It also gathers surface, bottom and riverbed outlines,
 * and passes each vertical to GetVelData and GetFlowData, which share a running flow value. The
 * axis and colour limits are saved in oriProperty, and either these or curProperty are applied
 * depending on the isX, isY and isColor flags. Binding the plot viewers and capturing the flow
 * bitmap happen at once, or wait for the next VisibleChanged event while the form is hidden.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FCollector.Controls;
using FCollector.DataStruct;
using FCollector.Functions;

namespace FVerticalVelocity
{
    public partial class FVerticalSpeedContourForm : BaseGraphViewer
    {
        /// <summary>
        /// Holds the VisibleChanged handler queued by a refresh made while the form was hidden. A
        /// later hidden refresh unsubscribes it first, so at most one deferred binding is pending,
        /// and the handler clears this field when it runs.
        /// </summary>
        private EventHandler pendingVisibleHandler;

        #region 曲线绘制（当前测线）

        /// <summary>
        /// 当测线发生改变时的响应函数
        /// </summary>
        /// <param name="obj"></param>
        private void SurveyLine_OnCurDataChange(object obj)
        {
            // While reload is false, a call only turns on auto range and resets the view, then
            // sets reload; the data is rebuilt from the next change on.
            if (!reload)
            {
                plotViewer1.AutoRange = true;
                plotViewer1.ResetView();
                reload = true;
                return;
            }

            // The payload is only type-checked; all data read below comes from the surveyLine
            // field, not from obj.
            if (!(obj is FSurveyLine))
                return;

            // When the same file is shown again, all three flags are set, so the freshly computed
            // ranges and colour limits in oriProperty are applied instead of the curProperty
            // values.
            if (surveyLine.FileName != null && oldline != null && surveyLine.FileName == oldline.FileName)
            {
                isX = true;
                isY = true;
                isColor = true;
                oldline = (FSurveyLine)surveyLine.Clone();
            }

            // A completed survey keeps the existing series and only moves the cursor to the
            // current vertical number; any other status rebuilds every series from scratch.
            if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.Completed)
            {
                plotViewer1.CurPoint = new PointF((float)surveyLine.CurVerNum, 0f);
            }
            else
            {
                var curunit = IFlowSys.IFowTask.CurUnit;
                VerticalData b = new VerticalData(true);
                ADPInfo d = new ADPInfo();
                float flowValue = 0f;

                // Every shared series is emptied so nothing from the previous line survives the
                // rebuild.
                allDisplayData.Clear();
                velDisplayData.Clear();
                histogramData.Clear();
                surfaceDepth.Clear();
                bottomDepth.Clear();
                riverBtmDepth.Clear();
                flowCellInfo.Clear();

                List<PointF> GPS_datum_pointlist = new List<PointF>();
                List<PointF> bottomDepth_dataList = new List<PointF>();
                List<PointF> riverBtmDepth_pointList = new List<PointF>();

                // Axis limits start at zero; MaxY is then raised per vertical from its depth, and
                // the X range is set after the loop.
                plotViewer1.MaxY = 0f;
                plotViewer1.MinX = 0f;
                plotViewer1.MinY = 0f;
                pvVel.MaxY = 0f;
                pvVel.MinX = 0f;
                pvVel.MinY = 0f;

                depthList = new float[0];
                bool isFirstVertical = true;
                // The datum is overwritten by the first vertical with ADP info; until then this
                // initial value is what an edge point falls back to.
                float GPS_datum_m = 32768f;
                int verticalCount = surveyLine.VerticalDataList.Count();
                int s = 0;//从0开始的测线起始序号
                float value = 0f;
                List<float> MinMax_velocity = new List<float>();
                List<CellInfo> velCellList = new List<CellInfo>();
                int addedCellCount = 0;

                // X coordinates are vertical indices: cell rectangles are one unit wide starting
                // at the index, and interior outline points sit at index + 0.5.
                for (int curver = s; curver < verticalCount; curver++)
                {
                    if (surveyLine.VerticalDataList[curver] == null)
                        continue;

                    b = (VerticalData)surveyLine.VerticalDataList[curver].Clone();
                    d = (ADPInfo)b.info.GetADPInfo();

                    // Verticals with ADP info contribute cells; those without are skipped unless
                    // they are the last one, which the else branch handles.
                    if (d != null)
                    {
                        addedCellCount = 0;
                        depthList = b.info.DepthList.ToArray();

                        // Dtop in the display unit is the top depth; cells whose Y lies above it
                        // are dropped below.
                        value = b.info.GetResultData().Dtop;
                        if (!value.IsNaNOrEmpty())
                            value = (float)value.ChangeUnit(curunit);
                        float topDepth = (float)Math.Round(value, 4);
                        float maxCellBottom = float.NaN;

                        for (int beamIndex = 0; beamIndex < b.info.GetResultData().CellNumH; beamIndex++)
                        {
                            CellInfo cellInfo = new CellInfo();
                            cellInfo.X = curver;

                            // Indexes past the two layers' combined cell count hold no cell and
                            // are skipped.
                            if (d.SecondLayer.CellNum + d.FirstLayer.CellNum <= beamIndex)
                                continue;

                            // Deltopcell offsets the read, so the first Deltopcell entries of
                            // CellVel and of the depth list are never used.
                            value = b.CellVel[beamIndex + surveyLine.BackPara.Deltopcell];
                            if (value.IsNaNOrEmpty())
                                continue;
                            value = (float)ChangeVelocity(value, curunit);
                            // The velocity joins the colour range here, before the depth checks,
                            // so a cell that is later dropped still widens the range.
                            MinMax_velocity.Add(value);
                            cellInfo.Value = value;

                            SizeF cellSize = default(SizeF);
                            if (beamIndex + surveyLine.BackPara.Deltopcell > depthList.Length - 1)
                                continue;
                            value = depthList[beamIndex + surveyLine.BackPara.Deltopcell];
                            value = (float)value.ChangeUnit(curunit);

                            // Cells still inside the first layer after the offset take its cell
                            // height. For example, FirstLayer.CellNum 10 and Deltopcell 2 give
                            // indexes 0 to 7 the first-layer height and the rest the second-layer
                            // height. Y is the depth less half a cell, rounded to two decimals
                            // through text, so the depth marks the cell centre.
                            int firstLayerCells = d.FirstLayer.CellNum - surveyLine.BackPara.Deltopcell;
                            if (firstLayerCells > 0 && beamIndex < firstLayerCells)
                            {
                                float cellHeight = (float)d.FirstLayer.CellSize.ChangeUnit(curunit);
                                cellInfo.Y = float.Parse((value - cellHeight / 2f).ToString("0.##"));
                                cellSize = new SizeF(1f, cellHeight);
                            }
                            else
                            {
                                float cellHeight = (float)d.SecondLayer.CellSize.ChangeUnit(curunit);
                                cellInfo.Y = float.Parse((value - cellHeight / 2f).ToString("0.##"));
                                cellSize = new SizeF(1f, cellHeight);
                            }
                            cellInfo.Size = cellSize;

                            // Only cells accepted here are counted in addedCellCount, which the
                            // last vertical uses to find this vertical's cells.
                            if (cellInfo.Y < topDepth)
                                continue;

                            addedCellCount++;
                            velCellList.Add(cellInfo);

                            float cellBottom = cellInfo.Y + cellInfo.Size.Height;
                            if (maxCellBottom.IsNaNOrEmpty() || cellBottom > maxCellBottom)
                                maxCellBottom = cellBottom;
                        }

                        // The first measured vertical also fixes the ADP info, the surface datum
                        // and the left edge point at X = 0. When vertical 0 is itself that
                        // vertical, its cells, velocity and flow are added below like any other,
                        // so they are not added here a second time.
                        if (isFirstVertical)
                        {
                            adpInfo = (ADPInfo)d.Clone();
                            value = surveyLine.VerticalDataList[0].Velocity;
                            if (curver != 0 && !value.IsNaNOrEmpty())
                            {
                                value = (float)ChangeVelocity(value, curunit);
                                MinMax_velocity.Add(value);
                                // At this point velCellList holds only this vertical's cells. Each
                                // insert at h shifts the originals right by one, so index 2*h is
                                // original cell h. With cells A, B and C the loop runs twice and
                                // yields copies of A and B at X = 0; the last cell gets no copy.
                                int cellCount = velCellList.Count - 1;
                                for (int h = 0; h < cellCount; h++)
                                {
                                    CellInfo firstCell = new CellInfo();
                                    firstCell.X = 0f;
                                    firstCell.Value = value;
                                    firstCell.Y = velCellList[2 * h].Y;
                                    firstCell.Size = velCellList[2 * h].Size;
                                    velCellList.Insert(h, firstCell);
                                }
                            }

                            if (curver != 0)
                                GetVelData(0, surveyLine.VerticalDataList[0]);

                            // A missing Dtop gives a datum of 0.
                            value = !b.info.GetResultData().Dtop.IsNaNOrEmpty() ? b.info.GetResultData().Dtop : 0f;
                            GPS_datum_m = (float)value.ChangeUnit(curunit);

                            // An edge depth of exactly 0 means the datum depth is used for the
                            // left edge point.
                            float firstEdge = surveyLine.VerticalDataList[0].EdgeDepth == 0f ?
                                GPS_datum_m : (float)surveyLine.VerticalDataList[0].EdgeDepth.ChangeUnit(curunit);
                            bottomDepth_dataList.Add(new PointF(0f, firstEdge));
                            riverBtmDepth_pointList.Add(new PointF(0f, firstEdge));
                            GPS_datum_pointlist.Add(new PointF(0f, GPS_datum_m));

                            if (curver != 0)
                                GetFlowData(0, surveyLine.VerticalDataList[0], ref flowValue);
                            isFirstVertical = false;
                        }
                    }
                    else
                    {
                        // A vertical without ADP info that is not the last adds nothing, not even
                        // outline points or velocity and flow data.
                        if (curver != verticalCount - 1)
                            continue;

                        value = b.Velocity;
                        if (!value.IsNaNOrEmpty())
                        {
                            value = (float)ChangeVelocity(value, curunit);
                            MinMax_velocity.Add(value);
                            // Copies the preceding ADP vertical's cells, located through
                            // addedCellCount, at this X with this vertical's own velocity.
                            // lastIndex is fixed before anything is added, so the loop ends, and
                            // the final cell of that vertical gets no copy.
                            int lastIndex = velCellList.Count - 1;
                            for (int f = velCellList.Count - addedCellCount; f < lastIndex; f++)
                            {
                                CellInfo fillCell = new CellInfo();
                                fillCell.X = curver;
                                fillCell.Value = value;
                                fillCell.Y = velCellList[f].Y;
                                fillCell.Size = velCellList[f].Size;
                                velCellList.Add(fillCell);
                            }
                        }

                        // The right edge point sits at curver + 1, using the edge depth or, when
                        // that is 0, the datum.
                        bottomDepth_dataList.Add(new PointF(curver + 1,
                                                            b.EdgeDepth == 0f ?
                                                            GPS_datum_m : (float)b.EdgeDepth.ChangeUnit(curunit)));
                    }

                    #region 表面、水底与河底坐标获取

                    // The last vertical closes each outline with a point at its own index, when
                    // there are more than two verticals, and another at curver + 1, the right end
                    // of the X range.
                    if (curver == verticalCount - 1)
                    {
                        value = b.info.GetResultData().Dtop;
                        if (!value.IsNaNOrEmpty())
                            value = (float)value.ChangeUnit(curunit);
                        if (verticalCount > 2)
                            GPS_datum_pointlist.Add(new PointF(curver, value));
                        GPS_datum_pointlist.Add(new PointF(curver + 1, value));

                        float dbottom = b.info.GetResultData().Dbottom;
                        if (!dbottom.IsNaNOrEmpty())
                            dbottom = (float)dbottom.ChangeUnit(curunit);
                        // A negative bottom depth repeats the Y of the point at index curver - 1
                        // in the list.
                        if (verticalCount > 2)
                            bottomDepth_dataList.Add(new PointF(curver,
                                dbottom < 0f ? bottomDepth_dataList[curver - s - 1].Y : dbottom));
                        bottomDepth_dataList.Add(new PointF(curver + 1,
                            dbottom < 0f ? bottomDepth_dataList[curver - s - 1].Y : dbottom));

                        float riverDepth = b.Depth;
                        if (!riverDepth.IsNaNOrEmpty())
                        {
                            riverDepth = (float)riverDepth.ChangeUnit(curunit);
                            if (verticalCount > 2)
                                riverBtmDepth_pointList.Add(new PointF(curver,
                                    riverDepth < 0f ? riverBtmDepth_pointList[curver - s - 1].Y : riverDepth));
                            riverBtmDepth_pointList.Add(new PointF(curver + 1,
                                riverDepth < 0f ? riverBtmDepth_pointList[curver - s - 1].Y : riverDepth));
                        }
                    }
                    else
                    {
                        // Interior verticals add one point each at their centre, curver + 0.5.
                        value = b.info.GetResultData().Dtop;
                        if (!value.IsNaNOrEmpty())
                            value = (float)value.ChangeUnit(curunit);
                        GPS_datum_pointlist.Add(new PointF((float)(curver + 0.5), value));

                        float dbottom = b.info.GetResultData().Dbottom;
                        if (!dbottom.IsNaNOrEmpty())
                            dbottom = (float)dbottom.ChangeUnit(curunit);
                        bottomDepth_dataList.Add(new PointF((float)(curver + 0.5),
                            dbottom < 0f ? bottomDepth_dataList[curver - s - 1].Y : dbottom));

                        float riverDepth = b.Depth;
                        if (!riverDepth.IsNaNOrEmpty())
                        {
                            riverDepth = (float)riverDepth.ChangeUnit(curunit);
                            riverBtmDepth_pointList.Add(new PointF((float)(curver + 0.5),
                                riverDepth < 0f ? riverBtmDepth_pointList[curver - s - 1].Y : riverDepth));
                        }
                    }

                    #endregion

                    // MaxY keeps one unit of margin below the deepest riverbed depth seen.
                    value = b.Depth;
                    if (!value.IsNaNOrEmpty())
                    {
                        value = (float)value.ChangeUnit(curunit);
                        plotViewer1.MaxY = Math.Max(plotViewer1.MaxY, value + 1f);
                    }

                    // flowValue is passed by reference, so the flow calls share one running value
                    // that later divides each flow cell.
                    GetVelData(curver, b);
                    GetFlowData(curver, b, ref flowValue);
                }

                histogramData.LinkData(velCellList.ToArray());

                // Sorting puts the smallest velocity first. The two scans skip NaN or empty
                // entries at each end and take the first and last valid values, rounded to three
                // decimals, as the colour limits. An empty list leaves the previous limits in
                // place.
                MinMax_velocity.Sort();
                for (int k = 0; k < MinMax_velocity.Count; k++)
                {
                    if (!MinMax_velocity[k].IsNaNOrEmpty())
                    {
                        histogramData.Gradientcolor.MinColor = (float)Math.Round(MinMax_velocity[k], 3);
                        break;
                    }
                }
                for (int k = MinMax_velocity.Count - 1; k >= 0; k--)
                {
                    if (!MinMax_velocity[k].IsNaNOrEmpty())
                    {
                        histogramData.Gradientcolor.MaxColor = (float)Math.Round(MinMax_velocity[k], 3);
                        break;
                    }
                }

                #region 流量矢量颜色

                for (int k = 0; k < flowCellInfo.Count; k++)
                {
                    // Each flow cell becomes its share of flowValue, rounded to two decimals, or 0
                    // when the total is 0. For example, 10 out of 40 gives 0.25 and green, 2 out
                    // of 40 gives 0.05 and blue, and a share of 1 or more gives red.
                    float rate = flowValue != 0f ? (float)Math.Round(flowCellInfo[k].Value / flowValue, 2) : 0f;
                    flowCellInfo[k].Value = rate;

                    if (flowCellInfo[k].Value <= 0.05)
                        flowCellInfo[k].Color = Color.Blue;
                    else if (flowCellInfo[k].Value > 0.05 && flowCellInfo[k].Value < 1f)
                        flowCellInfo[k].Color = Color.Green;
                    else
                        flowCellInfo[k].Color = Color.Red;
                }

                #endregion

                // X runs from 0 to the vertical count, so the last vertical's cells and the
                // right-edge point at curver + 1 fit.
                plotViewer1.MinX = s;
                plotViewer1.MaxX = verticalCount;
                pvVel.MinX = s;
                pvVel.MaxX = verticalCount;

                // oriProperty keeps this computed range and colour span, so refreshes can apply it
                // whenever isX, isY or isColor is set.
                oriProperty.MinX = plotViewer1.MinX;
                oriProperty.MaxX = plotViewer1.MaxX;
                oriProperty.MinY = plotViewer1.MinY;
                oriProperty.MaxY = plotViewer1.MaxY;
                oriProperty.MinData = histogramData.Gradientcolor.MinColor;
                oriProperty.MaxData = histogramData.Gradientcolor.MaxColor;

                allDisplayData.Add(histogramData);

                // Leftstart picks the coordinate mode of both viewers: Normal when it is non-zero,
                // Edge when it is 0.
                if (surveyLine.BackPara.Leftstart != 0)
                {
                    plotViewer1.CoordMode = CoordModeType.Normal;
                    pvVel.CoordMode = CoordModeType.VelNormal;
                }
                else
                {
                    plotViewer1.CoordMode = CoordModeType.Edge;
                    pvVel.CoordMode = CoordModeType.VelEdge;
                }

                surfaceDepth.LinkData(GPS_datum_pointlist.ToArray());
                allDisplayData.Add(surfaceDepth);
                bottomDepth.LinkData(bottomDepth_dataList.ToArray());
                allDisplayData.Add(bottomDepth);
                riverBtmDepth.LinkData(riverBtmDepth_pointList.ToArray());
                allDisplayData.Add(riverBtmDepth);

                // ToArray handed each series its own array, so the work lists can be emptied.
                GPS_datum_pointlist.Clear();
                bottomDepth_dataList.Clear();
                riverBtmDepth_pointList.Clear();
            }

            // These flags choose, per axis and for colour, between the oriProperty values and the
            // curProperty values; in the completed-survey path only these settings change.
            if (isColor)
            {
                histogramData.Gradientcolor.MaxColor = oriProperty.MaxData;
                histogramData.Gradientcolor.MinColor = oriProperty.MinData;
            }
            else
            {
                histogramData.Gradientcolor.MaxColor = curProperty.MaxData;
                histogramData.Gradientcolor.MinColor = curProperty.MinData;
            }

            if (!isX)
            {
                plotViewer1.MaxX = curProperty.MaxX;
                plotViewer1.MinX = curProperty.MinX;
            }

            if (!isY)
            {
                plotViewer1.MaxY = curProperty.MaxY;
                plotViewer1.MinY = curProperty.MinY;
            }

            // The array is taken now, so a deferred binding shows this refresh's series.
            DisplayBaseData[] dataArray = allDisplayData.ToArray();
            Bitmap bitmap = null;

            // A hidden panel cannot be captured at its real size, so binding and capture are
            // deferred until it becomes visible; a hidden refresh replaces any handler still pending.
            if (IsHidden)
            {
                if (pendingVisibleHandler != null)
                    VisibleChanged -= pendingVisibleHandler;
                // The deferred handler detaches itself first so it runs once. It binds only
                // plotViewer1 and sets the flow background itself, because the check below still
                // sees bitmap as null.
                pendingVisibleHandler = (sender, args) =>
                {
                    VisibleChanged -= pendingVisibleHandler;
                    pendingVisibleHandler = null;
                    plotViewer1.SetBindingData(dataArray);
                    bitmap = (Bitmap)plotViewer1.GetCaptureBitmap(flowCellInfo.ToArray(), panFlow.Size);
                    panFlow.BackgroundImageLayout = ImageLayout.Stretch;
                    panFlow.BackgroundImage = bitmap;
                };
                VisibleChanged += pendingVisibleHandler;
            }
            else
            {
                // The flow bitmap is captured at panFlow's size and stretched as its background.
                pvVel.SetBindingData(velDisplayData.ToArray());
                plotViewer1.SetBindingData(dataArray);
                bitmap = (Bitmap)plotViewer1.GetCaptureBitmap(flowCellInfo.ToArray(), panFlow.Size);
            }

            // Only the visible path reaches this point with a bitmap.
            if (bitmap != null)
            {
                panFlow.BackgroundImageLayout = ImageLayout.Stretch;
                panFlow.BackgroundImage = bitmap;
            }
        }


        #endregion
    }
}
