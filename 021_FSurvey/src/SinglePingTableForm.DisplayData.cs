/*
 * Fills the dataViewer1 grid with one ensemble: row 0 holds summary values and each later row
 * holds one depth layer. The grid's row count is first synced with the layer count from
 * GetDisplayLayerCount, calling ResetGrdDataRow when they differ. Summary values come from
 * adp.Bottom and from rd (obj.CurSingleData), and what they contain depends on the project command
 * and rd.Reference. Layer rows are split into two ranges: the first dataCount rows read beam
 * values from adp's Surface* arrays at index i, and the remaining rows read adp.RelativeVelocity,
 * Relevance and EchoIntensity at index i - dataCount. Each value is written only if FMath.IsValid
 * accepts it, and velocities and lengths are converted to the task's current units first. Any
 * exception is reported through IFlowSys.SendCurRunnningErrInfo, tagged with a
 * "namespace:type:method" string.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using FCollector.Controls;
using FCollector.DataStruct;
using FCollector.Functions;

namespace FSurvey;

public partial class SinglePingTableForm : BaseGridViewer
{
    /// <summary>
    /// Writes the whole grid for one ensemble: adp supplies per-beam bottom and cell values, and
    /// obj.CurSingleData supplies the derived per-layer arrays, the reference type and BeamFlag.
    /// Every cell is rebuilt as text, so a value that fails FMath.IsValid shows as an empty string
    /// rather than a number. An exception that escapes the inner beam-velocity block stops the
    /// update: rows already written keep their new text and later rows keep their old text.
    /// </summary>
    private void SetDisplayData(ADPInfo adp, iFlowInfo obj)
    {
        try
        {
            // depthList gives the depth shown in column 1 of each layer row; without it the method
            // returns before the grid is touched.
            if (depthList == null)
            {
                return;
            }

            var rd = obj.CurSingleData;
            var depthLayerCount = this.GetDisplayLayerCount(rd);
            //判断显示行数是否和数据行数是否一致，不一致时重新获取
            int rowLayerCount = dataViewer1.RowCount - 1;
            // Row 0 is the summary row, so layer rows number RowCount - 1; a grid of 31 rows has
            // 30 layer rows, and if GetDisplayLayerCount returns 40 the grid is rebuilt.
            if (depthLayerCount != rowLayerCount)
            {
                this.ResetGrdDataRow(rd);
                // Recomputed from the grid after the reset, so both loops below use the number of
                // rows that actually exist rather than the requested count.
                rowLayerCount = dataViewer1.RowCount - 1;
            }

            //判断数据结果是否有效
            if (rd.Mcell == null || rd.Mcell.Count() == 0)
            {
                // Without Mcell data the method returns before writing any cell, so every row
                // keeps whatever text it held.
                return;
            }

            // Column layout for all 25 columns: 0 label, 1 depth or Hmean, 2-5 beam velocities,
            // 6-9 ReVflow, 10-13 Ecell or reference velocities, 14-15 Vcell or boat speed and
            // direction, 16-19 relevance, 20-23 intensity, 24 QCell.
            string[] rowText = new string[] { "0.0", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };
            // The summary row has a blank label; layer rows are labelled 1, 2, 3 and so on.
            rowText[0] = "";
            float value = 0.0f;
            // When the project command contains "GetField", the summary row carries at most zeros:
            // the measured bottom, heading and beam values below are skipped entirely.
            if (IFlowSys.SendCMD.ProjectCMD.Contains("GetField"))
            {
                // In this mode a Bottom reference only clears columns 6-9, which are already
                // empty, so the whole summary row stays blank apart from the label; GGA and VTG
                // also leave it blank.
                if (rd.Reference == ReferType.Bottom)
                {
                    rowText[6] = "";
                    rowText[7] = "";
                    rowText[8] = "";
                    rowText[9] = "";
                }
                else if (rd.Reference == ReferType.None)
                {
                    // With no reference, columns 10-15 show "0.0000", written without any unit
                    // conversion.
                    value = 0;
                    rowText[6] = "";
                    rowText[7] = "";
                    rowText[8] = "";
                    rowText[9] = "";
                    rowText[10] = value.ToString("F4");
                    rowText[11] = value.ToString("F4");
                    rowText[12] = value.ToString("F4");
                    rowText[13] = value.ToString("F4");
                    rowText[14] = value.ToString("F4");
                    rowText[15] = value.ToString("F4");
                }
            }
            else
            {
                //艏向值
                value = rd.Hmean;
                // Hmean goes into column 1 and is converted with the length conversion rather than
                // the velocity one.
                if (FMath.IsValid(value))
                {
                    value = (float)iFlowUnit.ChangeLengthUnit(value, IFlowSys.IFowTask.CurUnit.Lengthunit);
                    rowText[1] = value.ToString("F4");
                }

                //指向角
                if (rd.BeamFlag == 0)
                {
                    // Bottom beam velocities 1-4 fill columns 2-5 only when BeamFlag is 0; for any
                    // other flag these columns stay empty in every row.
                    value = adp.Bottom.Velocity.Beam1;
                    if (FMath.IsValid(value))
                    {
                        value = (float)iFlowUnit.ChangeVelocityUnit(value, IFlowSys.IFowTask.CurUnit.Velocityunit);
                        rowText[2] = value.ToString("F4");
                    }

                    value = adp.Bottom.Velocity.Beam2;
                    if (FMath.IsValid(value))
                    {
                        value = (float)iFlowUnit.ChangeVelocityUnit(value, IFlowSys.IFowTask.CurUnit.Velocityunit);
                        rowText[3] = value.ToString("F4");
                    }

                    value = adp.Bottom.Velocity.Beam3;
                    if (FMath.IsValid(value))
                    {
                        value = (float)iFlowUnit.ChangeVelocityUnit(value, IFlowSys.IFowTask.CurUnit.Velocityunit);
                        rowText[4] = value.ToString("F4");
                    }

                    value = adp.Bottom.Velocity.Beam4;
                    if (FMath.IsValid(value))
                    {
                        value = (float)iFlowUnit.ChangeVelocityUnit(value, IFlowSys.IFowTask.CurUnit.Velocityunit);
                        rowText[5] = value.ToString("F4");
                    }
                }

                //RTK、VTG和地速
                rowText[6] = "";
                rowText[7] = "";
                rowText[8] = "";
                rowText[9] = "";
                // The reference type decides which four-element velocity array fills columns
                // 10-13; a ReferType value without a case here leaves them empty.
                switch (rd.Reference)
                {
                    // Bottom reference: Vearth[0] to Vearth[3] map in order onto columns 10-13.
                    case ReferType.Bottom:
                        value = rd.Vearth[0];
                        if (FMath.IsValid(value))
                        {
                            value = (float)iFlowUnit.ChangeVelocityUnit(value, IFlowSys.IFowTask.CurUnit.Velocityunit);
                            rowText[10] = value.ToString("F4");
                        }

                        value = rd.Vearth[1];
                        if (FMath.IsValid(value))
                        {
                            value = (float)iFlowUnit.ChangeVelocityUnit(value, IFlowSys.IFowTask.CurUnit.Velocityunit);
                            rowText[11] = value.ToString("F4");
                        }

                        value = rd.Vearth[2];
                        if (FMath.IsValid(value))
                        {
                            value = (float)iFlowUnit.ChangeVelocityUnit(value, IFlowSys.IFowTask.CurUnit.Velocityunit);
                            rowText[12] = value.ToString("F4");
                        }

                        value = rd.Vearth[3];
                        if (FMath.IsValid(value))
                        {
                            value = (float)iFlowUnit.ChangeVelocityUnit(value, IFlowSys.IFowTask.CurUnit.Velocityunit);
                            rowText[13] = value.ToString("F4");
                        }

                        break;
                    // GGA reference: Vgps elements 0-3 fill columns 10-13.
                    case ReferType.GGA:
                        value = rd.Vgps[0];
                        if (FMath.IsValid(value))
                        {
                            value = (float)iFlowUnit.ChangeVelocityUnit(value, IFlowSys.IFowTask.CurUnit.Velocityunit);
                            rowText[10] = value.ToString("F4");
                        }

                        value = rd.Vgps[1];
                        if (FMath.IsValid(value))
                        {
                            value = (float)iFlowUnit.ChangeVelocityUnit(value, IFlowSys.IFowTask.CurUnit.Velocityunit);
                            rowText[11] = value.ToString("F4");
                        }

                        value = rd.Vgps[2];
                        if (FMath.IsValid(value))
                        {
                            value = (float)iFlowUnit.ChangeVelocityUnit(value, IFlowSys.IFowTask.CurUnit.Velocityunit);
                            rowText[12] = value.ToString("F4");
                        }

                        value = rd.Vgps[3];
                        if (FMath.IsValid(value))
                        {
                            value = (float)iFlowUnit.ChangeVelocityUnit(value, IFlowSys.IFowTask.CurUnit.Velocityunit);
                            rowText[13] = value.ToString("F4");
                        }

                        break;
                    // VTG reference: Vvtg elements 0-3 fill columns 10-13.
                    case ReferType.VTG:
                        value = rd.Vvtg[0];
                        if (FMath.IsValid(value))
                        {
                            value = (float)iFlowUnit.ChangeVelocityUnit(value, IFlowSys.IFowTask.CurUnit.Velocityunit);
                            rowText[10] = value.ToString("F4");
                        }

                        value = rd.Vvtg[1];
                        if (FMath.IsValid(value))
                        {
                            value = (float)iFlowUnit.ChangeVelocityUnit(value, IFlowSys.IFowTask.CurUnit.Velocityunit);
                            rowText[11] = value.ToString("F4");
                        }

                        value = rd.Vvtg[2];
                        if (FMath.IsValid(value))
                        {
                            value = (float)iFlowUnit.ChangeVelocityUnit(value, IFlowSys.IFowTask.CurUnit.Velocityunit);
                            rowText[12] = value.ToString("F4");
                        }

                        value = rd.Vvtg[3];
                        if (FMath.IsValid(value))
                        {
                            value = (float)iFlowUnit.ChangeVelocityUnit(value, IFlowSys.IFowTask.CurUnit.Velocityunit);
                            rowText[13] = value.ToString("F4");
                        }

                        break;
                    // No reference: a zero is passed through the same IsValid check and velocity
                    // conversion, so each of columns 10-13 shows a converted zero when IsValid
                    // accepts 0.
                    case ReferType.None:
                        value = 0;
                        if (FMath.IsValid(value))
                        {
                            value = (float)iFlowUnit.ChangeVelocityUnit(value, IFlowSys.IFowTask.CurUnit.Velocityunit);
                            rowText[10] = value.ToString("F4");
                        }

                        value = 0;
                        if (FMath.IsValid(value))
                        {
                            value = (float)iFlowUnit.ChangeVelocityUnit(value, IFlowSys.IFowTask.CurUnit.Velocityunit);
                            rowText[11] = value.ToString("F4");
                        }

                        value = 0;
                        if (FMath.IsValid(value))
                        {
                            value = (float)iFlowUnit.ChangeVelocityUnit(value, IFlowSys.IFowTask.CurUnit.Velocityunit);
                            rowText[12] = value.ToString("F4");
                        }

                        value = 0;
                        if (FMath.IsValid(value))
                        {
                            value = (float)iFlowUnit.ChangeVelocityUnit(value, IFlowSys.IFowTask.CurUnit.Velocityunit);
                            rowText[13] = value.ToString("F4");
                        }

                        break;
                }

                //船速及其方向
                value = rd.Vboat;
                // Vboat is converted to the current velocity unit and shown in column 14.
                if (FMath.IsValid(value))
                {
                    value = (float)iFlowUnit.ChangeVelocityUnit(value, IFlowSys.IFowTask.CurUnit.Velocityunit);
                    rowText[14] = value.ToString("F4");
                }

                value = rd.DirVboat;
                // DirVboat is shown as stored, with no unit conversion, in column 15.
                if (FMath.IsValid(value))
                {
                    rowText[15] = value.ToString("F4");
                }

                //底跟踪数据
                value = adp.Bottom.Relevance.Beam1;
                // Bottom relevance per beam fills columns 16-19 with three decimals and no unit
                // conversion.
                if (FMath.IsValid(value))
                {
                    rowText[16] = value.ToString("F3");
                }

                value = adp.Bottom.Relevance.Beam2;
                if (FMath.IsValid(value))
                {
                    rowText[17] = value.ToString("F3");
                }

                value = adp.Bottom.Relevance.Beam3;
                if (FMath.IsValid(value))
                {
                    rowText[18] = value.ToString("F3");
                }

                value = adp.Bottom.Relevance.Beam4;
                if (FMath.IsValid(value))
                {
                    rowText[19] = value.ToString("F3");
                }

                //BT速度
                value = adp.Bottom.Intensity.Beam1;
                // Bottom intensity per beam fills columns 20-23, also raw with three decimals.
                if (FMath.IsValid(value))
                {
                    rowText[20] = value.ToString("F3");
                }

                value = adp.Bottom.Intensity.Beam2;
                if (FMath.IsValid(value))
                {
                    rowText[21] = value.ToString("F3");
                }

                value = adp.Bottom.Intensity.Beam3;
                if (FMath.IsValid(value))
                {
                    rowText[22] = value.ToString("F3");
                }

                value = adp.Bottom.Intensity.Beam4;
                if (FMath.IsValid(value))
                {
                    rowText[23] = value.ToString("F3");
                }
            }

            // Column 24 has no summary value in either mode, so row 0 always ends with an empty
            // cell.
            rowText[24] = "";
            //更新第一行数据
            dataViewer1.Rows[0].SetValues(rowText);
            //遍历数据并赋值
            int dataCount = Math.Min(adp.SurfaceLeader.CellCount, rowLayerCount);
            
            // First range of layer rows: dataCount is the smaller of adp.SurfaceLeader.CellCount
            // and the grid's layer rows, so with CellCount 5 and 30 layer rows, rows 1-5 come from
            // the surface arrays.
            for (var i = 0; i < dataCount; i++)
            {
                // A fresh array per row keeps values from the previous layer out of columns that
                // fail validation here.
                rowText = new string[] { "0.0", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };
                rowText[0] = (i + 1).ToString();
                // Depth in this range is shown with one decimal after length conversion; depthList
                // must hold at least dataCount entries.
                value = depthList[i];
                value = (float)iFlowUnit.ChangeLengthUnit(value, IFlowSys.IFowTask.CurUnit.Lengthunit);
                rowText[1] = value.ToString("F1");

                //指向角
                if (rd.BeamFlag == 0)
                {
                    // Only the beam-velocity block has its own try: a failure here is reported,
                    // columns 2-5 stay empty for this row, and the loop goes on with the other
                    // columns.
                    try
                    {
                        // Rows beyond the surface velocity array's length leave columns 2-5 empty
                        // instead of indexing past the end.
                        if (adp.SurfaceVelocity.Velocity.Length > i)
                        {
                            value = adp.SurfaceVelocity.Velocity[i].Cell1;
                            if (FMath.IsValid(value))
                            {
                                value = (float)iFlowUnit.ChangeVelocityUnit(value, IFlowSys.IFowTask.CurUnit.Velocityunit);
                                rowText[2] = value.ToString("F4");
                            }

                            value = adp.SurfaceVelocity.Velocity[i].Cell2;
                            if (FMath.IsValid(value))
                            {
                                value = (float)iFlowUnit.ChangeVelocityUnit(value, IFlowSys.IFowTask.CurUnit.Velocityunit);
                                rowText[3] = value.ToString("F4");
                            }

                            value = adp.SurfaceVelocity.Velocity[i].Cell3;
                            if (FMath.IsValid(value))
                            {
                                value = (float)iFlowUnit.ChangeVelocityUnit(value, IFlowSys.IFowTask.CurUnit.Velocityunit);
                                rowText[4] = value.ToString("F4");
                            }

                            value = adp.SurfaceVelocity.Velocity[i].Cell4;
                            if (FMath.IsValid(value))
                            {
                                value = (float)iFlowUnit.ChangeVelocityUnit(value, IFlowSys.IFowTask.CurUnit.Velocityunit);
                                rowText[5] = value.ToString("F4");
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Builds the "namespace:type:method" tag passed to the error callback
                        // together with the exception.
                        var s = MethodBase.GetCurrentMethod().DeclaringType.Namespace;
                        var s1 = MethodBase.GetCurrentMethod().DeclaringType.FullName;
                        var s2 = MethodBase.GetCurrentMethod().Name;
                        var str = string.Concat(s, ":", s1, ":", s2);
                        IFlowSys.SendCurRunnningErrInfo?.Invoke(str, ex);
                        // Writes the failing layer index and the layer-row count to the debug
                        // output.
                        Debug.WriteLine(i + "   " + rowLayerCount);
                    }
                }

                //流速
                value = rd.ReVflow[4 * i];
                // ReVflow, Ecell and Vcell hold four values per layer at indices 4*i to 4*i+3;
                // layer 2 reads indices 8, 9, 10 and 11, so each array needs at least 4 *
                // rowLayerCount entries.
                if (FMath.IsValid(value))
                {
                    value = (float)iFlowUnit.ChangeVelocityUnit(value, IFlowSys.IFowTask.CurUnit.Velocityunit);
                    rowText[6] = value.ToString("F4");
                }

                value = rd.ReVflow[4 * i + 1];
                if (FMath.IsValid(value))
                {
                    value = (float)iFlowUnit.ChangeVelocityUnit(value, IFlowSys.IFowTask.CurUnit.Velocityunit);
                    rowText[7] = value.ToString("F4");
                }

                value = rd.ReVflow[4 * i + 2];
                if (FMath.IsValid(value))
                {
                    value = (float)iFlowUnit.ChangeVelocityUnit(value, IFlowSys.IFowTask.CurUnit.Velocityunit);
                    rowText[8] = value.ToString("F4");
                }

                value = rd.ReVflow[4 * i + 3];
                if (FMath.IsValid(value))
                {
                    value = (float)iFlowUnit.ChangeVelocityUnit(value, IFlowSys.IFowTask.CurUnit.Velocityunit);
                    rowText[9] = value.ToString("F4");
                }

                // Ecell's four values per layer fill columns 10-13 after velocity conversion.
                value = rd.Ecell[4 * i];
                if (FMath.IsValid(value))
                {
                    value = (float)iFlowUnit.ChangeVelocityUnit(value, IFlowSys.IFowTask.CurUnit.Velocityunit);
                    rowText[10] = value.ToString("F4");
                }

                value = rd.Ecell[4 * i + 1];
                if (FMath.IsValid(value))
                {
                    value = (float)iFlowUnit.ChangeVelocityUnit(value, IFlowSys.IFowTask.CurUnit.Velocityunit);
                    rowText[11] = value.ToString("F4");
                }

                value = rd.Ecell[4 * i + 2];
                if (FMath.IsValid(value))
                {
                    value = (float)iFlowUnit.ChangeVelocityUnit(value, IFlowSys.IFowTask.CurUnit.Velocityunit);
                    rowText[12] = value.ToString("F4");
                }

                value = rd.Ecell[4 * i + 3];
                if (FMath.IsValid(value))
                {
                    value = (float)iFlowUnit.ChangeVelocityUnit(value, IFlowSys.IFowTask.CurUnit.Velocityunit);
                    rowText[13] = value.ToString("F4");
                }

                // The first Vcell value of the layer is converted as a velocity and shown in
                // column 14.
                value = rd.Vcell[4 * i];
                if (FMath.IsValid(value))
                {
                    value = (float)iFlowUnit.ChangeVelocityUnit(value, IFlowSys.IFowTask.CurUnit.Velocityunit);
                    rowText[14] = value.ToString("F4");
                }

                value = rd.Vcell[4 * i + 1];
                // The second Vcell value is shown raw with one decimal in column 15.
                if (FMath.IsValid(value))
                {
                    rowText[15] = value.ToString("F1");
                }

                // These reads have no length check: SurfaceRelevance.Relevance must hold at least
                // dataCount entries, or the outer catch ends the update at this row.
                value = adp.SurfaceRelevance.Relevance[i].Cell1;
                if (FMath.IsValid(value))
                {
                    rowText[16] = value.ToString("F3");
                }

                value = adp.SurfaceRelevance.Relevance[i].Cell2;
                if (FMath.IsValid(value))
                {
                    rowText[17] = value.ToString("F3");
                }

                value = adp.SurfaceRelevance.Relevance[i].Cell3;
                if (FMath.IsValid(value))
                {
                    rowText[18] = value.ToString("F3");
                }

                value = adp.SurfaceRelevance.Relevance[i].Cell4;
                if (FMath.IsValid(value))
                {
                    rowText[19] = value.ToString("F3");
                }

                // When the surface intensity array is empty, -32768 is used and passed to
                // FMath.IsValid, so the cell is filled only if that check accepts it; a non-empty
                // array shorter than dataCount throws into the outer catch.
                value = adp.SurfaceEchoIntensity.EchoIntensity.Length == 0
                    ? -32768
                    : adp.SurfaceEchoIntensity.EchoIntensity[i].Cell1;
                if (FMath.IsValid(value))
                {
                    rowText[20] = value.ToString("F3");
                }

                value = adp.SurfaceEchoIntensity.EchoIntensity.Length == 0
                    ? -32768
                    : adp.SurfaceEchoIntensity.EchoIntensity[i].Cell2;
                if (FMath.IsValid(value))
                {
                    rowText[21] = value.ToString("F3");
                }

                value = adp.SurfaceEchoIntensity.EchoIntensity.Length == 0
                    ? -32768
                    : adp.SurfaceEchoIntensity.EchoIntensity[i].Cell3;
                if (FMath.IsValid(value))
                {
                    rowText[22] = value.ToString("F3");
                }

                value = adp.SurfaceEchoIntensity.EchoIntensity.Length == 0
                    ? -32768
                    : adp.SurfaceEchoIntensity.EchoIntensity[i].Cell4;
                if (FMath.IsValid(value))
                {
                    rowText[23] = value.ToString("F3");
                }

                value = rd.QCell[i];
                // In this range QCell is shown as stored, with four decimals and no unit
                // conversion.
                if (FMath.IsValid(value))
                {
                    rowText[24] = value.ToString("F4");
                }

                // Grid rows are offset by one because row 0 holds the summary.
                dataViewer1.Rows[i + 1].SetValues(rowText);
            }

            // Second range of layer rows: the beam arrays are read from their start again, so with
            // dataCount 5 and 8 layer rows, rows 6-8 read index 0-2 of RelativeVelocity, Relevance
            // and EchoIntensity.
            for (var i = dataCount; i < rowLayerCount; i++)
            {
                rowText = new string[] { "0.0", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };
                rowText[0] = (i + 1).ToString();
                // Layers past the end of depthList show a depth of 0, converted to the current
                // length unit.
                if (depthList.Count() > i)
                {
                    value = depthList[i];
                }
                else
                {
                    value = 0;
                }

                value = (float)iFlowUnit.ChangeLengthUnit(value, IFlowSys.IFowTask.CurUnit.Lengthunit);
                // Depth in this range is shown with two decimals.
                rowText[1] = value.ToString("F2");
                if (rd.BeamFlag == 0)
                {
                    // A beam array shorter than its offset index leaves columns 2-5 empty for this
                    // row.
                    if (adp.RelativeVelocity.Velocity.Length > i - dataCount)
                    {
                        value = adp.RelativeVelocity.Velocity[i - dataCount].Cell1;
                        if (FMath.IsValid(value))
                        {
                            value = (float)iFlowUnit.ChangeVelocityUnit(value, IFlowSys.IFowTask.CurUnit.Velocityunit);
                            rowText[2] = value.ToString("F4");
                        }

                        value = adp.RelativeVelocity.Velocity[i - dataCount].Cell2;
                        if (FMath.IsValid(value))
                        {
                            value = (float)iFlowUnit.ChangeVelocityUnit(value, IFlowSys.IFowTask.CurUnit.Velocityunit);
                            rowText[3] = value.ToString("F4");
                        }

                        value = adp.RelativeVelocity.Velocity[i - dataCount].Cell3;
                        if (FMath.IsValid(value))
                        {
                            value = (float)iFlowUnit.ChangeVelocityUnit(value, IFlowSys.IFowTask.CurUnit.Velocityunit);
                            rowText[4] = value.ToString("F4");
                        }

                        value = adp.RelativeVelocity.Velocity[i - dataCount].Cell4;
                        if (FMath.IsValid(value))
                        {
                            value = (float)iFlowUnit.ChangeVelocityUnit(value, IFlowSys.IFowTask.CurUnit.Velocityunit);
                            rowText[5] = value.ToString("F4");
                        }
                    }
                }

                //流速
                value = rd.ReVflow[4 * i];
                // The four per-layer values of ReVflow, Ecell and Vcell are read at 4*i onwards,
                // so these arrays must cover every layer row, not just dataCount.
                if (FMath.IsValid(value))
                {
                    value = (float)iFlowUnit.ChangeVelocityUnit(value, IFlowSys.IFowTask.CurUnit.Velocityunit);
                    rowText[6] = value.ToString("F4");
                }

                value = rd.ReVflow[4 * i + 1];
                if (FMath.IsValid(value))
                {
                    value = (float)iFlowUnit.ChangeVelocityUnit(value, IFlowSys.IFowTask.CurUnit.Velocityunit);
                    rowText[7] = value.ToString("F4");
                }

                value = rd.ReVflow[4 * i + 2];
                if (FMath.IsValid(value))
                {
                    value = (float)iFlowUnit.ChangeVelocityUnit(value, IFlowSys.IFowTask.CurUnit.Velocityunit);
                    rowText[8] = value.ToString("F4");
                }

                value = rd.ReVflow[4 * i + 3];
                if (FMath.IsValid(value))
                {
                    value = (float)iFlowUnit.ChangeVelocityUnit(value, IFlowSys.IFowTask.CurUnit.Velocityunit);
                    rowText[9] = value.ToString("F4");
                }

                //东速
                value = rd.Ecell[4 * i];
                if (FMath.IsValid(value))
                {
                    value = (float)iFlowUnit.ChangeVelocityUnit(value, IFlowSys.IFowTask.CurUnit.Velocityunit);
                    rowText[10] = value.ToString("F4");
                }

                //北速
                value = rd.Ecell[4 * i + 1];
                if (FMath.IsValid(value))
                {
                    value = (float)iFlowUnit.ChangeVelocityUnit(value, IFlowSys.IFowTask.CurUnit.Velocityunit);
                    rowText[11] = value.ToString("F4");
                }

                //垂直联速
                value = rd.Ecell[4 * i + 2];
                if (FMath.IsValid(value))
                {
                    value = (float)iFlowUnit.ChangeVelocityUnit(value, IFlowSys.IFowTask.CurUnit.Velocityunit);
                    rowText[12] = value.ToString("F4");
                }

                //误差速度
                value = rd.Ecell[4 * i + 3];
                if (FMath.IsValid(value))
                {
                    value = (float)iFlowUnit.ChangeVelocityUnit(value, IFlowSys.IFowTask.CurUnit.Velocityunit);
                    rowText[13] = value.ToString("F4");
                }

                value = rd.Vcell[4 * i];
                if (FMath.IsValid(value))
                {
                    value = (float)iFlowUnit.ChangeVelocityUnit(value, IFlowSys.IFowTask.CurUnit.Velocityunit);
                    rowText[14] = value.ToString("F4");
                }

                value = rd.Vcell[4 * i + 1];
                if (FMath.IsValid(value))
                {
                    rowText[15] = value.ToString("F1");
                }

                // Relevance columns 16-19 are filled only while the offset index is inside the
                // array.
                if (adp.Relevance.Relevances.Length > i - dataCount)
                {
                    value = adp.Relevance.Relevances[i - dataCount].Cell1;
                    if (FMath.IsValid(value))
                    {
                        rowText[16] = value.ToString("F3");
                    }

                    value = adp.Relevance.Relevances[i - dataCount].Cell2;
                    if (FMath.IsValid(value))
                    {
                        rowText[17] = value.ToString("F3");
                    }

                    value = adp.Relevance.Relevances[i - dataCount].Cell3;
                    if (FMath.IsValid(value))
                    {
                        rowText[18] = value.ToString("F3");
                    }

                    value = adp.Relevance.Relevances[i - dataCount].Cell4;
                    if (FMath.IsValid(value))
                    {
                        rowText[19] = value.ToString("F3");
                    }
                }

                // The intensity columns are written only when the offset index lies inside the
                // array; past its end, columns 20-23 stay empty.
                if (i - dataCount < adp.EchoIntensity.Intensity.Length)
                {
                    value = adp.EchoIntensity.Intensity.Length == 0
                        ? -32768
                        : adp.EchoIntensity.Intensity[i - dataCount].Cell1;
                    if (FMath.IsValid(value))
                    {
                        rowText[20] = value.ToString("F3");
                    }

                    value = adp.EchoIntensity.Intensity.Length == 0
                        ? -32768
                        : adp.EchoIntensity.Intensity[i - dataCount].Cell2;
                    if (FMath.IsValid(value))
                    {
                        rowText[21] = value.ToString("F3");
                    }

                    value = adp.EchoIntensity.Intensity.Length == 0
                        ? -32768
                        : adp.EchoIntensity.Intensity[i - dataCount].Cell3;
                    if (FMath.IsValid(value))
                    {
                        rowText[22] = value.ToString("F3");
                    }

                    value = adp.EchoIntensity.Intensity.Length == 0
                        ? -32768
                        : adp.EchoIntensity.Intensity[i - dataCount].Cell4;
                    if (FMath.IsValid(value))
                    {
                        rowText[23] = value.ToString("F3");
                    }
                }

                value = rd.QCell[i];
                // In this range QCell is passed through the velocity conversion before formatting,
                // unlike in the first range.
                if (FMath.IsValid(value))
                {
                    value = (float)iFlowUnit.ChangeVelocityUnit(value, IFlowSys.IFowTask.CurUnit.Velocityunit);
                    rowText[24] = value.ToString("F4");
                }

                // Row i + 1 again, to skip the summary row.
                dataViewer1.Rows[i + 1].SetValues(rowText);
            }
        }
        catch (Exception e)
        {
            // Builds the same "namespace:type:method" tag used by the inner handler before
            // reporting the exception.
            var s = MethodBase.GetCurrentMethod().DeclaringType.Namespace;
            var s1 = MethodBase.GetCurrentMethod().DeclaringType.FullName;
            var s2 = MethodBase.GetCurrentMethod().Name;
            var str = string.Concat(s, ":", s1, ":", s2);
            // The callback is invoked only if one is set; with none, the exception is dropped and
            // the grid keeps whatever was written before it.
            IFlowSys.SendCurRunnningErrInfo?.Invoke(str, e);
        }
    }
}
