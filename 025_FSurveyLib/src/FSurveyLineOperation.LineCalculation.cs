/*
 * Averages raw flow records into fewer computed records for a survey line, either in fixed-size
 * groups or one per vertical, and derives each vertical's mean speed from a power-law depth
 * profile. LineDataCaculate and LineVerDataCaculate both rebuild fSurveyLine.iFlowRecordList from
 * scratch, averaging each group's OriADPData through ADPInfoCaculate and recomputing the result
 * with GetIFlowData. LineVerDataCaculate also fills per-vertical results and calls GetVerticalVel,
 * which reads the shared IFlowSys.IFowTask.ParaSet. For that reason each vertical's Dadcp is
 * written into that shared setting before the vertical is computed, and the setting holds the last
 * processed vertical's Dadcp afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using FCollector;
using FCollector.DataStruct;
using FCollector.Functions;
using GMap.NET;
using OfficeOpenXml;

namespace FSurveyLib
{
    public partial class FSurveyLineOperation
    {
        /// <summary>
        /// Replaces the line's records with averages of consecutive groups of arrayNum records.
        /// With 10 records and arrayNum 4 the groups are 0–3, 4–7 and 8–9, giving three records.
        /// arrayNum must be positive for the loop to advance, and at least one input record is
        /// needed because the last result is then read as the current record.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LineDataCaculate(FSurveyLine fSurveyLine, int arrayNum)
        {
            // The count is taken before the list is cleared, and the copy in firstFlow keeps the
            // source records while the same list collects the results.
            var cellCount = fSurveyLine.iFlowRecordList.Count;
            var firstFlow = new List<iFlowInfo>();
            firstFlow.AddRange(fSurveyLine.iFlowRecordList);
            fSurveyLine.iFlowRecordList.Clear();
            var list = new List<iFlowInfo>();
            var start1 = 0;
            while (start1 < cellCount)
            {
                var flowInfo = new iFlowInfo();
                flowInfo.IsRecord = true;
                // The final group takes whatever remains when fewer than arrayNum records are
                // left.
                if (start1 + arrayNum > cellCount)
                {
                    list = firstFlow.GetRange(start1, cellCount - start1);
                }
                else
                {
                    list = firstFlow.GetRange(start1, arrayNum);
                }

                SetOriADPData(flowInfo, ADPInfoCaculate(list.Select(x => x.OriADPData).ToList()));
                fSurveyLine.iFlowRecordList.Add(flowInfo);
                start1 += arrayNum;
            }

            // Each averaged record is recomputed with its position in the new list as the first
            // argument.
            for (var j = 0; j < fSurveyLine.iFlowRecordList.Count; j++)
            {
                fSurveyLine.iFlowRecordList[j].GetIFlowData(j, 0, 0);
            }

            // The last averaged record becomes the current one, and the line summary is rebuilt
            // from it.
            SetCurIflowInfo(fSurveyLine, fSurveyLine.iFlowRecordList[fSurveyLine.iFlowRecordList.Count - 1]);
            UpdateSummaryResult(fSurveyLine, GetCurIflowInfo(fSurveyLine), false);
        }

        /// <summary>
        /// Splits OriFlowRecordList into consecutive runs whose lengths are the verticals' PingNum
        /// values, in list order, and turns each run into one averaged record plus per-vertical
        /// results. With PingNums 3, 0 and 5 and ten records, the first vertical gets records 0–2,
        /// the second is skipped and keeps its old values, and the third gets 3–7. Records 8–9 go
        /// unused because the verticals run out. A run cut short by the end of the list uses what
        /// remains.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LineVerDataCaculate(FSurveyLine fSurveyLine)
        {
            var recordCount = 0;
            // Only the original records are read, and iFlowRecordList is rebuilt with one entry
            // per vertical that had pings.
            fSurveyLine.iFlowRecordList.Clear();
            var list = new List<iFlowInfo>();
            list.AddRange(fSurveyLine.OriFlowRecordList);
            var depthIndex = 0;
            // The loop below sets the shared Dadcp to each vertical's own value, so the line's
            // setting is kept for the first vertical here.
            var lineDadcp = IFlowSys.IFowTask.ParaSet.Dadcp;
            iFlowInfo[] iFlowInfos;
            var cellVelocities = new List<float>();
            var cellDirections = new List<float>();
            int start = 0;
            while (start < list.Count)
            {
                cellVelocities.Clear();
                cellDirections.Clear();
                // Stops once every vertical has taken its run, even if records remain.
                if (depthIndex >= fSurveyLine.VerticalDataList.Count)
                {
                    break;
                }

                recordCount = fSurveyLine.VerticalDataList[depthIndex].PingNum;
                depthIndex++;
                // A vertical with PingNum zero consumes no records, so start does not move.
                if (recordCount != 0)
                {
                    if (start + recordCount > list.Count)
                    {
                        iFlowInfos = list.GetRange(start, list.Count - start).ToArray();
                    }
                    else
                    {
                        iFlowInfos = list.GetRange(start, recordCount).ToArray();
                    }

                    // The run's first record is cloned, so the copy keeps that record's other
                    // fields while its ADP data is replaced by the run average, and the source
                    // record itself is not modified.
                    var record = (iFlowInfo)iFlowInfos[0].Clone();
                    SetOriADPData(record, ADPInfoCaculate(iFlowInfos.Select(x => x.OriADPData).ToList()));
                    // This must come before GetVerticalVel below, which computes layer depths from
                    // ParaSet.Dadcp.
                    IFlowSys.IFowTask.ParaSet.Dadcp = fSurveyLine.VerticalDataList[depthIndex - 1].Dadcp;
                    record.GetIFlowData(0, 0, 0);
                    fSurveyLine.iFlowRecordList.Add(record);
                    // A separate clone is stored on the vertical, so it is not the same instance
                    // that was added to iFlowRecordList.
                    fSurveyLine.VerticalDataList[depthIndex - 1].info = (iFlowInfo)record.Clone();

                    // Vcell holds four values per cell, and the first two of each are taken here
                    // as velocity and direction. A positive CellNumH raises the count when it is
                    // larger.
                    var cellCount = record.CurSingleData.Vcell.Length / 4;
                    if (record.CurSingleData.CellNumH > 0)
                    {
                        cellCount = Math.Max(cellCount, record.CurSingleData.CellNumH);
                    }

                    for (int j = 0; j < cellCount; j++)
                    {
                        cellVelocities.Add(record.CurSingleData.Vcell[4 * j]);
                        cellDirections.Add(record.CurSingleData.Vcell[4 * j + 1]);
                    }

                    // The vertical's velocity is the mean of the per-record speeds computed from
                    // the raw run records, not from the averaged record.
                    fSurveyLine.VerticalDataList[depthIndex - 1].Velocity = Enumerable.Average(GetVerticalVel(iFlowInfos));
                    fSurveyLine.VerticalDataList[depthIndex - 1].Direction = record.CurSingleData.DirMean;
                    fSurveyLine.VerticalDataList[depthIndex - 1].Depth = record.CurSingleData.Hmean;
                    fSurveyLine.VerticalDataList[depthIndex - 1].EchoList =
                            record.OriADPData.EchoIntensity.intensityList
                                .ToArray();
                    fSurveyLine.VerticalDataList[depthIndex - 1].StartTime = record.CurSingleData.StartTime;
                    fSurveyLine.VerticalDataList[depthIndex - 1].Coor = IFlowSys.IFowTask.SysPara.Beamflag;
                    fSurveyLine.VerticalDataList[depthIndex - 1].CellVel = cellVelocities.ToArray();
                    fSurveyLine.VerticalDataList[depthIndex - 1].CellDir = cellDirections.ToArray();
                }

                // Advances by the full PingNum even when the run was shortened, which ends the
                // loop at the end of the list.
                start += recordCount;
            }

            var verticalCount = fSurveyLine.VerticalDataList.Count;
            if (verticalCount > 0)
            {
                // The first and last verticals take their edge depth instead of the measured mean
                // depth. With one vertical, both assignments hit the same entry.
                fSurveyLine.VerticalDataList[0].Depth = fSurveyLine.VerticalDataList[0].EdgeDepth;
                // The first vertical takes the line's setting as it was before the loop, not the
                // value of the last vertical processed.
                fSurveyLine.VerticalDataList[0].Dadcp = lineDadcp;
                fSurveyLine.VerticalDataList[verticalCount - 1].Depth = fSurveyLine.VerticalDataList[verticalCount - 1].EdgeDepth;
            }
        }

        /// <summary>
        /// Returns one depth-averaged speed per record whose Hmean is valid, so the result can be
        /// shorter than the input, or empty. GetIFlowData runs on a clone rather than on the
        /// caller's record. An exception prints its message and returns the speeds gathered so far.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<float> GetVerticalVel(iFlowInfo[] arrayData)
        {
            List<float> list = new List<float>();
            try
            {
                for (int arrayIndex = 0; arrayIndex < arrayData.Length; arrayIndex++)
                {
                    iFlowInfo iRecord = (iFlowInfo)arrayData[arrayIndex].Clone();
                    iRecord.GetIFlowData(0, 0, 0);
                    float relAvg = iRecord.OriADPData.FixedLeader.WaterLayerThickness;
                    _ = iRecord.OriADPData.FixedLeader.WaterLayerCount;
                    float totalCellFlow = 0f;
                    float VHA = iRecord.CurSingleData.Vearth[0];
                    float VHB = iRecord.CurSingleData.Vearth[1];
                    if (FMath.IsValid(iRecord.CurSingleData.Hmean))
                    {
                        int topCellIndex = 0;
                        int minCellIndex = iRecord.CurSingleData.CellNum;
                        // Sums measured flow over valid cells from Deltopcell up to just below
                        // CellNumH. Each cell adds the cross product of its water velocity with
                        // the Vearth pair, weighted by that cell's thickness, and the loop tracks
                        // the shallowest and deepest cell indices it used. It also stops where
                        // Vflow runs out of four-value cell entries.
                        for (int cellIndex = 0; cellIndex < iRecord.CurSingleData.CellNum; cellIndex++)
                        {
                            if (cellIndex * 4 >= iRecord.CurSingleData.Vflow.Length)
                            {
                                break;
                            }

                            var vA = iRecord.CurSingleData.Vflow[cellIndex * 4];
                            var vB = iRecord.CurSingleData.Vflow[cellIndex * 4 + 1];
                            if (FMath.IsValid(vA) && FMath.IsValid(vB) && FMath.IsValid(VHA) && FMath.IsValid(VHB))
                            {
                                // Cells below SurfaceLeader.CellCount use the surface-layer
                                // thickness, and later cells use the fixed-leader thickness.
                                relAvg = cellIndex >= iRecord.OriADPData.SurfaceLeader.CellCount ? iRecord.OriADPData.FixedLeader.WaterLayerThickness : iRecord.OriADPData.SurfaceLeader.CellThickness;
                                if (cellIndex >= IFlowSys.IFowTask.ParaSet.Deltopcell && cellIndex < iRecord.CurSingleData.CellNumH)
                                {
                                    totalCellFlow += (vA * VHB - vB * VHA) * relAvg;
                                    if (cellIndex > topCellIndex)
                                    {
                                        topCellIndex = cellIndex;
                                    }

                                    if (cellIndex < minCellIndex)
                                    {
                                        minCellIndex = cellIndex;
                                    }
                                }
                            }
                        }

                        float deltaTop = 0f;
                        float deltaBottom = 0f;
                        float depthStart = 0f;
                        float depthTopEdge = 0f;
                        float depthBottomEdge = 0f;
                        // The cell index just past the measured band: CellNumH cells, offset by
                        // the Deltopcell cells skipped at the top.
                        int minCellCount = iRecord.CurSingleData.CellNumH + IFlowSys.IFowTask.ParaSet.Deltopcell;
                        // With KPFlag 1, the profile starts with SurfaceLeader.CellCount cells of
                        // surface thickness followed by fixed-thickness cells, so each depth adds
                        // the two parts separately. depthStart is the centre of the first surface
                        // cell, below Dadcp plus KPBR.
                        if (IFlowSys.IFowTask.ParaSet.KPFlag == 1)
                        {
                            depthStart = (float)(IFlowSys.IFowTask.ParaSet.Dadcp + iRecord.OriADPData.SurfaceLeader.KPBR + 0.5 * iRecord.OriADPData.SurfaceLeader.CellThickness);
                            if (IFlowSys.IFowTask.ParaSet.Deltopcell < iRecord.OriADPData.SurfaceLeader.CellCount)
                            {
                                deltaTop = depthStart + IFlowSys.IFowTask.ParaSet.Deltopcell * iRecord.OriADPData.SurfaceLeader.CellThickness;
                            }
                            else
                            {
                                deltaTop = depthStart + iRecord.OriADPData.SurfaceLeader.CellCount * iRecord.OriADPData.SurfaceLeader.CellThickness + (IFlowSys.IFowTask.ParaSet.Deltopcell - iRecord.OriADPData.SurfaceLeader.CellCount) * iRecord.OriADPData.FixedLeader.WaterLayerThickness;
                            }
                            if (minCellIndex < iRecord.OriADPData.SurfaceLeader.CellCount)
                            {
                                depthTopEdge = depthStart + minCellIndex * iRecord.OriADPData.SurfaceLeader.CellThickness;
                                if (topCellIndex < iRecord.OriADPData.SurfaceLeader.CellCount)
                                {
                                    depthBottomEdge = depthStart + (topCellIndex + 1) * iRecord.OriADPData.SurfaceLeader.CellThickness;
                                }
                                else
                                {
                                    depthBottomEdge = depthStart + (topCellIndex + 1 - iRecord.OriADPData.SurfaceLeader.CellCount) * iRecord.OriADPData.FixedLeader.WaterLayerThickness + iRecord.OriADPData.SurfaceLeader.CellCount * iRecord.OriADPData.SurfaceLeader.CellThickness;
                                }
                            }
                            else
                            {
                                depthTopEdge = depthStart + (minCellIndex - iRecord.OriADPData.SurfaceLeader.CellCount) * iRecord.OriADPData.FixedLeader.WaterLayerThickness + iRecord.OriADPData.SurfaceLeader.CellCount * iRecord.OriADPData.SurfaceLeader.CellThickness;
                                depthBottomEdge = depthStart + (topCellIndex + 1 - iRecord.OriADPData.SurfaceLeader.CellCount) * iRecord.OriADPData.FixedLeader.WaterLayerThickness + iRecord.OriADPData.SurfaceLeader.CellCount * iRecord.OriADPData.SurfaceLeader.CellThickness;
                            }
                            if (iRecord.OriADPData.SurfaceLeader.CellCount < minCellCount)
                            {
                                deltaBottom = depthStart + (minCellCount - iRecord.OriADPData.SurfaceLeader.CellCount) * iRecord.OriADPData.FixedLeader.WaterLayerThickness + iRecord.OriADPData.SurfaceLeader.CellCount * iRecord.OriADPData.SurfaceLeader.CellThickness;
                            }
                            else
                            {
                                deltaBottom = (float)(depthStart + minCellCount * iRecord.OriADPData.SurfaceLeader.CellThickness);
                            }
                        }
                        else
                        {
                            // With uniform cells, each depth is Dadcp plus BlindRange plus the
                            // centre of a cell index. For example, take Dadcp 0.1, BlindRange 0.2,
                            // thickness 0.5, Deltopcell 1, minCellIndex 1, topCellIndex 4 and
                            // CellNumH 6. That gives deltaTop 1.05, depthTopEdge 1.05,
                            // depthBottomEdge 3.05 (centre of index 5) and deltaBottom 4.05
                            // (centre of index 7).
                            deltaTop = (float)(IFlowSys.IFowTask.ParaSet.Dadcp + iRecord.OriADPData.FixedLeader.BlindRange + ((0.5 + IFlowSys.IFowTask.ParaSet.Deltopcell) * iRecord.OriADPData.FixedLeader.WaterLayerThickness));
                            deltaBottom = (float)(IFlowSys.IFowTask.ParaSet.Dadcp + iRecord.OriADPData.FixedLeader.BlindRange + (minCellCount + 0.5) * iRecord.OriADPData.FixedLeader.WaterLayerThickness);
                            depthTopEdge = (float)(IFlowSys.IFowTask.ParaSet.Dadcp + iRecord.OriADPData.FixedLeader.BlindRange + (0.5 + minCellIndex) * iRecord.OriADPData.FixedLeader.WaterLayerThickness);
                            depthBottomEdge = (float)(IFlowSys.IFowTask.ParaSet.Dadcp + iRecord.OriADPData.FixedLeader.BlindRange + (topCellIndex + 1.5) * iRecord.OriADPData.FixedLeader.WaterLayerThickness);
                        }

                        // Each dist is a height above the bed, Hmean minus a depth. temp1, temp2
                        // and temp3 split Hmean into the layer above deltaTop, the band down to
                        // deltaBottom, and the layer below it. With the example above and Hmean 5,
                        // they are 1.05, 3.0 and 0.95.
                        float dist1 = iRecord.CurSingleData.Hmean - deltaTop;
                        float dist2 = iRecord.CurSingleData.Hmean - deltaBottom;
                        float dist3 = iRecord.CurSingleData.Hmean - depthTopEdge;
                        float dist4 = iRecord.CurSingleData.Hmean - depthBottomEdge;
                        float temp1 = deltaTop;
                        float temp2 = deltaBottom - deltaTop;
                        float temp3 = iRecord.CurSingleData.Hmean - deltaBottom;
                        float temp4 = 0f;
                        float temp5 = 0f;
                        float temp6 = 0f;
                        float temp7 = 0f;
                        float temp8 = 0f;
                        // Exponents of the power-law profile: a velocity that varies as height to
                        // the power CoeffTop integrates to height to the power alphaTop.
                        double alphaTop = IFlowSys.IFowTask.ParaSet.CoeffTop + 1;
                        double alphaBottom = IFlowSys.IFowTask.ParaSet.CoeffBtm + 1;
                        float correctTop = (float)(totalCellFlow * (Math.Pow(iRecord.CurSingleData.Hmean, alphaTop) - Math.Pow((double)dist3, alphaTop)) / (Math.Pow((double)dist3, alphaTop) - Math.Pow((double)dist4, alphaTop)));
                        float correctBottom = (float)(totalCellFlow * (Math.Pow(iRecord.CurSingleData.Hmean, alphaTop) - Math.Pow((double)dist1, alphaTop)) / (Math.Pow((double)dist3, alphaTop) - Math.Pow((double)dist4, alphaTop)));
                        float correctMedium = (float)(totalCellFlow * Math.Pow((double)dist4, alphaBottom) / (Math.Pow((double)dist3, alphaBottom) - Math.Pow((double)dist4, alphaBottom)));
                        float correctSurface = (float)(totalCellFlow * Math.Pow((double)dist2, alphaBottom) / (Math.Pow((double)dist3, alphaBottom) - Math.Pow((double)dist4, alphaBottom)));
                        // Top-layer extrapolation per component: the measured mean is multiplied
                        // by the ratio of the profile's mean over heights dist3 to Hmean to its
                        // mean over dist4 to dist3. temp4 is the resulting speed.
                        float velTopBottom = (float)((dist3 - dist4) * iRecord.CurSingleData.VXMean * (Math.Pow(iRecord.CurSingleData.Hmean, alphaTop) - Math.Pow((double)dist3, alphaTop)) / ((Math.Pow((double)dist3, alphaTop) - Math.Pow((double)dist4, alphaTop)) * (iRecord.CurSingleData.Hmean - dist3)));
                        temp6 = (float)((dist3 - dist4) * iRecord.CurSingleData.VYMean * (Math.Pow(iRecord.CurSingleData.Hmean, alphaTop) - Math.Pow((double)dist3, alphaTop)) / ((Math.Pow((double)dist3, alphaTop) - Math.Pow((double)dist4, alphaTop)) * (iRecord.CurSingleData.Hmean - dist3)));
                        temp4 = (float)Math.Sqrt(Math.Pow((double)velTopBottom, 2) + Math.Pow((double)temp6, 2));
                        // The bottom layer uses the same ratio, but over the bed-side interval 0
                        // to dist4 and with alphaBottom. temp8 is that speed, and temp5 is the
                        // measured mean speed.
                        float velMediumSurface = (float)((dist3 - dist4) * iRecord.CurSingleData.VXMean * Math.Pow((double)dist4, alphaBottom) / ((Math.Pow((double)dist3, alphaBottom) - Math.Pow((double)dist4, alphaBottom)) * dist4));
                        temp7 = (float)((dist3 - dist4) * iRecord.CurSingleData.VYMean * Math.Pow((double)dist4, alphaBottom) / ((Math.Pow((double)dist3, alphaBottom) - Math.Pow((double)dist4, alphaBottom)) * dist4));
                        temp8 = (float)Math.Sqrt(Math.Pow((double)velMediumSurface, 2) + Math.Pow((double)temp7, 2));
                        temp5 = (float)Math.Sqrt(Math.Pow(iRecord.CurSingleData.VXMean, 2) + Math.Pow(iRecord.CurSingleData.VYMean, 2));
                        // Thickness-weighted average of the three layer speeds over the full
                        // depth. In the example the weights are 0.21, 0.6 and 0.19.
                        float cellVelocity = temp1 / iRecord.CurSingleData.Hmean * temp4 + temp2 / iRecord.CurSingleData.Hmean * temp5 + temp3 / iRecord.CurSingleData.Hmean * temp8;
                        list.Add(cellVelocity);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return list;
        }
    }
}
