/*
 * Builds the data table behind a vertical velocity summary grid from the survey line's verticals,
 * converting each value into the task's current length, area, velocity and flow units. It then
 * appends a totals row and a means row. BindDataTable must run first. It replaces the table,
 * clears the shared per-quantity lists and refills them from every non-null vertical whose check
 * flag is set. DataGrid_Average then reads those lists to add the totals, the area-weighted mean
 * velocity, the mean depth, the circular mean direction and the mean ping count. Numeric cells
 * pass through CorrectStringDatas, which shows values equal to a fixed set of constants as "---".
 */
using FCollector.DataStruct;
using FCollector.Functions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace FVerticalVelocity
{
    public partial class FVerticalSummary : DockContent
    {
        private DataTable BindDataTable()
        {
            DataColumn dc;
            // A new table replaces the field on every call, so DataGrid_Average appends its rows
            // to the table from the latest build. Each row added below must supply its values in
            // the order the thirteen columns are added here.
            dataTable = new DataTable();
            //先创建数据行的列
            dc = new DataColumn("序号", typeof(bool));
            dataTable.Columns.Add(dc);

            dc = new DataColumn("垂线号", typeof(string));
            dataTable.Columns.Add(dc);

            // Unit names come from the task's current unit settings, so the headings match the
            // values converted into those units in the loop below.
            dc = new DataColumn("起点距(" + UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit) + ")", typeof(string));
            dataTable.Columns.Add(dc);

            dc = new DataColumn("水深(" + UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit) + ")", typeof(string));
            dataTable.Columns.Add(dc);

            dc = new DataColumn("采样区间(" + UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit) + ")", typeof(string));
            dataTable.Columns.Add(dc);

            dc = new DataColumn("面积(" + UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Areaunit) + ")", typeof(string));
            dataTable.Columns.Add(dc);

            dc = new DataColumn("最大断面平均流速(" + UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Velocityunit) + ")", typeof(string));
            dataTable.Columns.Add(dc);

            dc = new DataColumn("断面平均流速(" + UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Velocityunit) + ")", typeof(string));
            dataTable.Columns.Add(dc);

            dc = new DataColumn("流向(°)", typeof(string));
            dataTable.Columns.Add(dc);

            dc = new DataColumn("ADCP吃水(" + UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit) + ")", typeof(string));
            dataTable.Columns.Add(dc);

            dc = new DataColumn("流量(" + UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Flowunit) + ")", typeof(string));
            dataTable.Columns.Add(dc);

            dc = new DataColumn("采样日期", typeof(string));
            dataTable.Columns.Add(dc);

            dc = new DataColumn("脉冲数", typeof(string));
            dataTable.Columns.Add(dc);

            string numFormat = "0.0000";

            // Check flags are indexed by vertical position. An empty or null list is filled with
            // one true per vertical, so all verticals count on a first build. An existing list is
            // kept as it is.
            if (checklist == null)
            {
                checklist = new List<bool>();
            }
            if (!checklist.Any())
            {
                for (int d = 0; d < surveyLine.VerticalDataList.Count; d++)
                {
                    checklist.Add(true);
                }
            }

            int i = 0;
            // Emptying the lists first keeps totals from adding up values left over from an
            // earlier build.
            ListClear();
            foreach (FCollector.DataStruct.VerticalData vd in surveyLine.VerticalDataList)
            {
                if (vd != null)
                {
                    float startdis = vd.IP;
                    double thisdepth = vd.Depth;
                    float thisArea = vd.Area;
                    float thisSpeed = vd.Velocity;
                    float thisAverageSpeed = vd.AvgVelocity;
                    float flowdata = vd.FlowData;

                    // Values are converted before they are shown and stored, so the lists and the
                    // totals built from them are in display units.
                    startdis = (float)iFlowUnit.ChangeLengthUnit(startdis, IFlowSys.IFowTask.CurUnit.Lengthunit);
                    thisdepth = iFlowUnit.ChangeLengthUnit(thisdepth, IFlowSys.IFowTask.CurUnit.Lengthunit);
                    thisArea = (float)iFlowUnit.ChangeAreaUnit(thisArea, IFlowSys.IFowTask.CurUnit.Areaunit);
                    thisSpeed = (float)iFlowUnit.ChangeVelocityUnit(thisSpeed, IFlowSys.IFowTask.CurUnit.Velocityunit);
                    thisAverageSpeed = (float)iFlowUnit.ChangeVelocityUnit(thisAverageSpeed, IFlowSys.IFowTask.CurUnit.Velocityunit);
                    flowdata = (float)iFlowUnit.ChangeFlowUnit(flowdata, IFlowSys.IFowTask.CurUnit.Flowunit);

                    string lineName = "";
                    // Naming depends on the bank setting. With 1, the first vertical is "0.0000",
                    // the last is "---" and the others show their index. With 0, the two ends swap
                    // labels. For example, five verticals with setting 1 give "0.0000", "1", "2",
                    // "3", "---". Any other setting leaves the name empty.
                    if (IFlowSys.IFowTask.ParaSet.Leftstart == 1)
                    {
                        if (i == 0)
                            lineName = "0.0000";
                        else if (i == surveyLine.VerticalDataList.Count - 1)
                            lineName = "---";
                        else
                            lineName = i.ToString();
                    }
                    else if (IFlowSys.IFowTask.ParaSet.Leftstart == 0)
                    {
                        if (i == 0)
                            lineName = "---";
                        else if (i == surveyLine.VerticalDataList.Count - 1)
                            lineName = "0.0000";
                        else
                            lineName = i.ToString();
                    }

                    string StartTime = "";
                    // A zero start time leaves the date cell blank instead of showing the epoch.
                    if (vd.StartTime != 0)
                    {
                        StartTime = SecondsToDateTime(vd.StartTime).ToString("yy/MM/dd HH:mm:ss");
                    }

                    dataTable.Rows.Add(new object[]
                    {
                        checklist[i],
                        lineName,
                        CorrectStringDatas(DepthProcess(startdis.ToString("0.0000"))),
                        CorrectStringDatas(DepthProcess(thisdepth.ToString("0.0000"))),
                        CorrectStringDatas(DepthProcess(iFlowUnit.ChangeLengthUnit(vd.Wide, IFlowSys.IFowTask.CurUnit.Lengthunit).ToString("0.0000"))),
                        CorrectStringDatas(DischargeProcess(thisArea.ToString("0.0000"))),
                        CorrectStringDatas(FlowSpeedProcess(thisSpeed.ToString("0.0000"))),
                        CorrectStringDatas(FlowSpeedProcess(thisAverageSpeed.ToString("0.0000"))),
                        CorrectStringDatas(vd.Direction.ToString(numFormat)),
                        CorrectStringDatas(DepthProcess(iFlowUnit.ChangeLengthUnit(vd.Dadcp, IFlowSys.IFowTask.CurUnit.Lengthunit).ToString("0.0000"))),
                        CorrectStringDatas(DischargeProcess(flowdata.ToString("0.0000"))),
                        StartTime,
                        vd.PingNum
                    });

                    // Unchecked verticals still get a row in the table, but they add nothing to
                    // the lists, so they are left out of every total and mean.
                    if (checklist[i])
                    {
                        flow.Add(flowdata);
                        area.Add(thisArea);
                        speed.Add(thisSpeed);
                        speeddir.Add(vd.Direction);
                        depth.Add(thisdepth);
                        linelength.Add(startdis);
                        // Width is converted like the distance, depth, area, speed and flow
                        // values above; direction, draft and ping count are stored without unit
                        // conversion.
                        interval.Add(iFlowUnit.ChangeLengthUnit(vd.Wide, IFlowSys.IFowTask.CurUnit.Lengthunit));
                        ADCPDepth.Add(vd.Dadcp);
                        times.Add(vd.PingNum);
                    }
                }
                // The index advances for null entries too, so check flags and end-of-line naming
                // stay aligned with positions in VerticalDataList.
                i++;
            }

            return dataTable;
        }

        /// <summary>
        /// Second counts are taken as offsets from the Unix epoch. ToLocalTime treats the
        /// unspecified-kind start value as UTC, so the result is in local time. For example, 86400
        /// gives one day past the epoch, shifted by the local offset.
        /// </summary>
        private DateTime SecondsToDateTime(double second)
        {
            DateTime start = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            return start.AddSeconds(second).ToLocalTime();
        }
        /// <summary>
        /// A string that is already "---" is returned before parsing. Any other string is parsed
        /// and compared exactly against each constant. Because cells are formatted to four
        /// decimals, a text such as "327.6700" parses back to the same double as the literal, so
        /// the match works.
        /// </summary>
        private string CorrectStringDatas(string str)
        {
            if (str.Equals("---"))
                return "---";

            var data = FBufferReader.convertStrToDouble(str);

            if (data == 32767)
                return "---";
            else if (data == 327.67)
                return "---";
            else if (data == 32.767)
                return "---";
            else if (data == -327.68)
                return "---";
            else if (data == -32.768)
                return "---";
            else if (data == -32768)
                return "---";
            else return str;
        }

        /// <summary>
        /// Adds two rows to the table from the last BindDataTable call: first the totals of
        /// sampling width, area and flow, then the means. It returns without adding anything when
        /// the line has no verticals.
        /// </summary>
        private void DataGrid_Average(DataGridView dv)
        {
            if (surveyLine.VerticalDataList.Count <= 0)
            {
                return;
            }

            // Sums run without the validity filter, so every stored value of a checked vertical is
            // added.
            double totalCalQ = GetSum(flow, false);
            double totalArea = GetSum(area, false);
            double totaldistance = GetSum(interval, false);

            dataTable.Rows.Add(new object[]
            {
                false,
                "平均",
                "",
                "",
                CorrectStringDatas(DepthProcess(totaldistance.ToString("0.0000"))),
                CorrectStringDatas(DischargeProcess(totalArea.ToString("0.0000"))),
                "",
                "",
                "",
                "",
                CorrectStringDatas(DischargeProcess(totalCalQ.ToString("0.0000"))),
                "",
                ""
            });

            double averageSpeed;
            if (totalArea == 0)
            {
                averageSpeed = 0;
            }
            else
            {
                // Mean velocity is total flow divided by total area, which weights it by area. For
                // example, 50 m³/s over 100 m² gives 0.5 m/s. Flow and area are taken back to m³/s
                // and m² first, so the quotient is in m/s and is converted like the vertical speeds.
                // A zero area yields 0 instead of a division by zero.
                averageSpeed = iFlowUnit.ChangeVelocityUnit(totalCalQ / totalArea * iFlowUnit.ChangeAreaUnit(1, IFlowSys.IFowTask.CurUnit.Areaunit) / iFlowUnit.ChangeFlowUnit(1, IFlowSys.IFowTask.CurUnit.Flowunit), IFlowSys.IFowTask.CurUnit.Velocityunit);
            }
            // Direction is the circular mean of valid headings, so 350° and 10° average to 0°.
            double angle_average = GetAverageDirection(speeddir);

            double averagedepth;
            if (totaldistance == 0)
            {
                averagedepth = 0;
            }
            else
            {
                // Mean depth is total area divided by the summed sampling widths. For example, 100
                // m² over 40 m gives 2.5 m. Area and width are taken back to m² and m first, so the
                // quotient is in m and is converted like the vertical depths. A zero width yields 0.
                averagedepth = iFlowUnit.ChangeLengthUnit(totalArea / totaldistance * iFlowUnit.ChangeLengthUnit(1, IFlowSys.IFowTask.CurUnit.Lengthunit) / iFlowUnit.ChangeAreaUnit(1, IFlowSys.IFowTask.CurUnit.Areaunit), IFlowSys.IFowTask.CurUnit.Lengthunit);
            }

            // For example, ping counts 2, 5 and 7 keep 5 and 7 and average to 6. If no count is
            // above 3, the filtered list is empty and GetAverage returns 0.
            double averagePingsCount = GetAverage(times.Where(a => a > 3).ToList(), false); //将有效的最小ping数过滤出来

            // In the means row, depth sits under the depth column, velocity under the first
            // velocity column, direction under direction and ping count under the last column. All
            // other cells stay empty.
            dataTable.Rows.Add(new object[]
            {
                false,
                "平均值",
                "",
                CorrectStringDatas(DepthProcess(averagedepth.ToString("0.0000"))),
                "",
                "",
                CorrectStringDatas(FlowSpeedProcess(averageSpeed.ToString("0.0000"))),
                "",
                CorrectStringDatas(angle_average.ToString("0.0000")),
                "",
                "",
                "",
                CorrectStringDatas(averagePingsCount.ToString("0.0000"))
            });
        }

        /// <summary>
        /// Arithmetic mean of the list. With check false, the divisor is the full count. With check
        /// true, only values FMath.IsValid accepts are summed and counted. An empty list returns 0.
        /// </summary>
        public Double GetAverage(List<Double> arr, Boolean check)
        {
            if (arr.Count > 0)
            {
                Double average = 0;
                int count = 0;
                for (int i = 0; i < arr.Count; i++)
                {
                    if (check)
                    {
                        if (FMath.IsValid((float)arr[i]))
                        {
                            average += arr[i];
                            count++;
                        }
                    }
                    else
                    {
                        average += arr[i];
                        count++;
                    }
                }

                // With check true and no accepted value, count is zero and the double division
                // yields NaN rather than throwing.
                return average / count;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Circular mean of the valid headings in degrees, from 0 up to 360. An empty list returns 0,
        /// a list with no valid heading NaN, as GetAverage does.
        /// </summary>
        private double GetAverageDirection(List<double> arr)
        {
            if (arr.Count == 0)
            {
                return 0;
            }

            double sumSin = 0;
            double sumCos = 0;
            int count = 0;
            foreach (double d in arr)
            {
                if (FMath.IsValid((float)d))
                {
                    // Each valid heading becomes a unit vector. Summing sines and cosines and
                    // taking Atan2 gives the mean bearing. Atan2 returns values from -180 to 180
                    // degrees, and negative results are shifted up by 360.
                    double r = d * Math.PI / 180.0;
                    sumSin += Math.Sin(r);
                    sumCos += Math.Cos(r);
                    count++;
                }
            }

            if (count == 0)
            {
                return double.NaN;
            }

            double deg = Math.Atan2(sumSin, sumCos) * 180.0 / Math.PI;
            return deg < 0 ? deg + 360 : deg;
        }

        /// <summary>
        /// Sum of the list. With check true, values FMath.IsValid rejects are skipped. An empty
        /// list, or one with nothing accepted, gives 0.
        /// </summary>
        public Double GetSum(List<Double> arr, Boolean check)
        {
            if (arr.Count > 0)
            {
                Double value = 0;
                for (int i = 0; i < arr.Count; i++)
                {
                    if (check)
                    {
                        if (FMath.IsValid((float)arr[i]))
                        {
                            value += arr[i];
                        }

                    }
                    else
                    {
                        value += arr[i];
                    }
                }
                return value;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Empties all nine lists that BindDataTable fills, so each build starts from no stored
        /// values.
        /// </summary>
        private void ListClear()
        {
            flow.Clear();
            area.Clear();
            speed.Clear();
            speeddir.Clear();
            linelength.Clear();
            depth.Clear();
            interval.Clear();
            ADCPDepth.Clear();
            times.Clear();
        }
    }
}
