/*
 * Builds the summary rows of a flow report from per-transect value lists that are filled elsewhere
 * (flow, area, speed and so on) and from `surveyLines`. `DataGrid_Average` averages each list and
 * flags, in `checklist` and by greying the grid row, every transect whose total flow differs from
 * the mean flow by more than 20%. It then appends four rows to a table obtained from `_intFrame`:
 * averages, the last transect's values, standard deviations, and standard deviation divided by
 * mean. `GetQTotalList` reads `checklist` to decide which transects' total flow it returns.
 * `CorrectStringDatas` turns zero and a fixed set of numeric values into a dash. The remaining
 * helpers convert seconds to local time, map codes to localized text, clear the lists and compute
 * a maximum from moving averages.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Linq;
using WeifenLuo.WinFormsUI.Docking;
using System.Runtime.CompilerServices;
using ShareResource.Functions;
using FCollector.Functions.SummaryFunc;
using FCollector.DataStruct;
using ShareResource.Finterface;
using FCollector.Functions;
using FSurveyLib.SurveyInterface;

namespace FReport
{
    public partial class FlowSummary_old : DockContent
    {
        #region 方法
        /// <summary>
        /// 秒数转时间
        /// </summary>
        /// <param name="second"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private DateTime SecondsToDateTime(double second)
        {
            // The result is an offset from 1970-01-01. Because this `DateTime` has Unspecified
            // kind, `ToLocalTime` treats it as UTC and shifts it to the machine's zone. For
            // example, 3600 seconds becomes 01:00 UTC, which shows as 09:00 on a UTC+8 machine.
            DateTime dtStart = new DateTime(1970, 1, 1, 0, 0, 0, 0); //当地时区
            return dtStart.AddSeconds(second).ToLocalTime();
        }

        /// <summary>
        /// 字符修改
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string CorrectStringDatas(string str)
        {
            // This first test compares exact text as produced by the current culture's default
            // `ToString`, so it matches only unpadded forms such as "32.767". The numeric test
            // below catches padded forms such as "32.7670" from f4 formatting. -32778, -32767.0
            // and `float.MaxValue` appear only in this text test.
            if ((!str.Equals(float.MaxValue.ToString())) && (!str.Equals(32.767.ToString())) && (!str.Equals(32767.0.ToString()))
                && (!str.Equals((-32778).ToString())) && (!str.Equals((-32.778).ToString())) && (!str.Equals((-327.68).ToString())) && (!str.Equals(327.67.ToString()))
                 && (!str.Equals((32.768).ToString()))
                && (!str.Equals((-32.768).ToString())) && (!str.Equals((-32767.0).ToString())) && (!str.Equals((-32768.0).ToString())))
            {
                // This matches only the exact text "0", the default form of integer zero.
                if (str.Equals(0.ToString()))
                {
                    return "—";
                }
                // Parsing uses the current culture, the same one used to format the input, so f2
                // and f4 strings round-trip. Text that is not a number makes `double.Parse` throw.
                double dd = double.Parse(str);
                // After parsing, "32.7670", "-32768.0000" and similar forms compare equal to the
                // listed values and are replaced by the dash.
                if ((dd == 32.767) || (dd == 32767.0) || (dd == -32768.0) || (dd == -32.768) || (dd == -327.68) || (dd == 327.67) || (dd == (32.768)) || (dd == (-32.768)))
                {
                    return "—";
                }
                return str;
            }
            else
            {
                return "—";
            }
        }

        /// <summary>
        /// 参考基准转字符串
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ReferenceToString(int para)
        {
            // `UsingLocalization` selects the EN resource set; otherwise the CN set is used. Codes
            // 0 and 1 and any unknown value give str20, and only 2 gives str21.
            if (MEIPApp.UsingLocalization == true)
            {
                switch (para)
                {
                    case 0:
                    default:
                        return Globalization.EN.Report.str20;
                    case 1:
                        return Globalization.EN.Report.str20;
                    case 2:
                        return Globalization.EN.Report.str21;
                }
            }
            else
            {
                switch (para)
                {
                    case 0:
                    default:
                        return Globalization.CN.Report.str20;
                    case 1:
                        return Globalization.CN.Report.str20;
                    case 2:
                        return Globalization.CN.Report.str21;
                }
            }
        }

        /// <summary>
        /// 坏线类型转字符串
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string BadlineToString(int para)
        {
            // Code 0 gives str22 and 1 gives str23. Any other value, negative ones included, falls
            // to str24 in either language.
            if (MEIPApp.UsingLocalization == true)
            {
                switch (para)
                {
                    case 0:
                        return Globalization.EN.Report.str22;
                    case 1:
                        return Globalization.EN.Report.str23;
                    default:
                        return Globalization.EN.Report.str24;
                }

            }
            else
            {
                switch (para)
                {
                    case 0:
                        return Globalization.CN.Report.str22;
                    case 1:
                        return Globalization.CN.Report.str23;
                    default:
                        return Globalization.CN.Report.str24;
                }

            }
        }

        /// <summary>
        /// 流量结果求平均
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DataGrid_Average(System.Windows.Forms.DataGridView dv)
        {
            // One mean per statistic list, in the same order as the columns written below. The
            // standard deviations `ss1` to `ss15` pair with these one to one.
            double sA, sB, sC, sD, sE, sF, sG, sH, sI, sJ, sK, sL, sM, sN, sO;
            // n is the transect count. The grid, `checklist`, `oldQ20` (when set) and every
            // statistic list are indexed up to n - 1, so each must hold at least n entries. The
            // second summary row reads index n - 1, so n must be positive.
            int n = surveyLines.Count();

            sA = GetAverage(flow, false);
            sB = GetAverage(area, false);
            sC = GetAverage(areaa, false);
            // Speed, speed direction, max speed, boat speed and heading are averaged only over
            // values that pass `FMath.IsValid`. All other lists average every entry.
            sD = GetAverage(speed, true);
            sE = GetAverage(speeddir, true);
            sF = GetAverage(maxspeed, true);
            sG = GetAverage(boatspeed, true);
            sH = GetAverage(heading, true);
            sI = GetAverage(ratioArea, false);
            sJ = GetAverage(areawide, false);
            sK = GetAverage(depth, false);
            sL = GetAverage(maxdepth, false);
            sM = GetAverage(riverwide, false);
            sN = GetAverage(tracklength, false);
            sO = GetAverage(linelength, false);
            for (int i = 0; i < n; i++)
            {
                // Only bad-line footprint records are counted into RecCount; the flow is read from
                // the last entry of the full record list.
                List<iFlowInfo> list = surveyLines[i].iFlowRecordList.Where(x => x.fpInfo.fpType == enFootprint.badLine).ToList();
                List<ResultData> copyResultListFlow = new List<ResultData>();

                // `BackPara.Reference` selects which element of each record's `CurResultData`
                // array is read as that transect's result.
                int copyRefFlow = surveyLines[i].BackPara.Reference;
                foreach (iFlowInfo item in surveyLines[i].iFlowRecordList.ToArray())
                {
                    copyResultListFlow.Add((ResultData)((object[])item.CurResultData)[copyRefFlow]);

                }
                RecCount = list.Count();
                // The reference is the mean of the `flow` list over all transects, including any
                // that end up unchecked.
                double ref_Flow = sA;
                // The total flow is read from the last record of the transect. When oldQ20 is set,
                // its value for this transect is used instead.
                double calc_Flow = oldQ20 == null ? Convert.ToDouble(copyResultListFlow[copyResultListFlow.Count - 1].QTotal.ToString("f4")) : oldQ20[i];
                // Relative deviation from the mean: with a mean of 100, a flow of 125 gives 0.25
                // and the row is greyed and unchecked, while 115 gives 0.15 and stays checked.
                // With a mean of 0, a nonzero flow gives Infinity and is unchecked, and a zero
                // flow gives NaN, which fails the comparison and stays checked.
                if (Math.Abs((calc_Flow - ref_Flow) / ref_Flow) > 0.2)
                {
                    checklist[i] = false;
                    dv.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;
                    continue;
                }

                else
                {
                    dv.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.White;
                    checklist[i] = true;
                }
            }

            // Each deviation is taken around its own mean, over all list entries. The `checklist`
            // flags set above do not filter these statistics.
            double ss1 = GetStandardDeviation(flow, sA, false);
            double ss2 = GetStandardDeviation(area, sB, false);
            double ss3 = GetStandardDeviation(areaa, sC, false);
            double ss4 = GetStandardDeviation(speed, sD, true);
            double ss5 = GetStandardDeviation(speeddir, sE, true);
            double ss6 = GetStandardDeviation(maxspeed, sF, true);
            double ss7 = GetStandardDeviation(boatspeed, sG, true);
            double ss8 = GetStandardDeviation(heading, sH, true);
            double ss9 = GetStandardDeviation(ratioArea, sI, false);
            double ss10 = GetStandardDeviation(areawide, sJ, false);
            double ss11 = GetStandardDeviation(depth, sK, false);
            double ss12 = GetStandardDeviation(maxdepth, sL, false);
            double ss13 = GetStandardDeviation(riverwide, sM, false);
            double ss14 = GetStandardDeviation(tracklength, sN, false);
            double ss15 = GetStandardDeviation(linelength, sO, false);

            // The four rows below are appended to the table returned for this key. Each row has 23
            // cells: five blanks, ten values, a dash, five values and two blanks.
            DataRowCollection Rows = _intFrame.GetSummaryDataRows("FlowResultDataSummaryInit");
            
            string strFlg;
            // Both language modes give the same dash. It fills the sixteenth cell of every summary
            // row.
            if (MEIPApp.UsingLocalization == true)
            {
                strFlg = "—";
            }
            else
            {
                strFlg = "—";
            }
            
            // Averages row. Direction and heading use two decimals, as do the columns from `sJ`
            // onward; the rest use four.
            Rows.Add(new object[] {
                              "",
                              "",
                              "",
                              "",
                              "",
                              CorrectStringDatas(sA.ToString("f4")),
                              CorrectStringDatas(sB.ToString("f4")),
                              CorrectStringDatas(sC.ToString("f4")),
                              CorrectStringDatas(sD.ToString("f4")),
                              CorrectStringDatas(sE.ToString("f2")),
                              CorrectStringDatas(sF.ToString("f4")),
                              CorrectStringDatas(sG.ToString("f4")),
                              CorrectStringDatas(sH.ToString("f2")),
                              CorrectStringDatas(sI.ToString("f4")),
                              CorrectStringDatas(sJ.ToString("f2")),
                              strFlg,
                              CorrectStringDatas(sK.ToString("f2")),
                              CorrectStringDatas(sL.ToString("f2")),
                              CorrectStringDatas(sM.ToString("f2")),
                              CorrectStringDatas(sN.ToString("f2")),
                              CorrectStringDatas(sO.ToString("f2")),"",""  });
            // Last-transect row. It reads `flowrate` rather than `flow`. In the max-speed column
            // it recomputes the maximum through `kAdcpSummaryFunc` from the transect at
            // `SelectedIndex`, which need not be the last one, instead of reading `maxspeed`.
            string p = "f4";
            Rows.Add(new object[] {
                               "",
                               "",
                               "",
                               "",
                               "",
                               CorrectStringDatas(flowrate[n - 1].ToString(p)),
                               CorrectStringDatas(area[n - 1].ToString(p)),
                               CorrectStringDatas(areaa[n - 1].ToString(p)),
                               CorrectStringDatas(speed[n - 1].ToString(p)),
                               CorrectStringDatas(speeddir[n - 1].ToString(p)),
                               CorrectStringDatas(((double)kAdcpSummaryFunc.Instance.CalculateMaxVelocity(CalculateSurveyLineList.GetCurResultDatas(surveyLines[kAdcpSummaryFunc.Instance.SelectedIndex]))).ToString(p)),
                               CorrectStringDatas(boatspeed[n - 1].ToString(p)),
                               CorrectStringDatas(heading[n - 1].ToString(p)),
                               CorrectStringDatas(ratioArea[n - 1].ToString(p)),
                               CorrectStringDatas(areawide[n - 1].ToString(p)),
                               strFlg,
                               CorrectStringDatas(depth[n - 1].ToString(p)),
                               CorrectStringDatas(maxdepth[n - 1].ToString(p)),
                               CorrectStringDatas(riverwide[n - 1].ToString(p)),
                               CorrectStringDatas(tracklength[n - 1].ToString(p)),
                               CorrectStringDatas(linelength[n - 1].ToString(p)), "", ""});
            // Standard deviation row, formatted with the same decimals as the averages row.
            Rows.Add(new object[] {
                               "",
                               "",
                               "",
                               "",
                               "",
                               CorrectStringDatas(ss1.ToString("f4")),
                               CorrectStringDatas(ss2.ToString("f4")),
                               CorrectStringDatas(ss3.ToString("f4")),
                               CorrectStringDatas(ss4.ToString("f4")),
                               CorrectStringDatas(ss5.ToString("f2")),
                               CorrectStringDatas(ss6.ToString("f4")),
                               CorrectStringDatas(ss7.ToString("f4")),
                               CorrectStringDatas(ss8.ToString("f2")),
                               CorrectStringDatas(ss9.ToString("f4")),
                               CorrectStringDatas(ss10.ToString("f2")),
                               strFlg,
                               CorrectStringDatas(ss11.ToString("f2")),
                               CorrectStringDatas(ss12.ToString("f2")),
                               CorrectStringDatas(ss13.ToString("f2")),
                               CorrectStringDatas(ss14.ToString("f2")),
                               CorrectStringDatas(ss15.ToString("f2")),
                               "",
                               "",});
            // Coefficient of variation, standard deviation divided by mean: a mean of 100 with
            // deviation 5 gives 0.0500. A zero mean yields Infinity or NaN rather than an
            // exception, because this is floating-point division.
            Rows.Add(new object[] {
                               "",
                               "",
                               "",
                               "",
                               "",
                               CorrectStringDatas((ss1/sA).ToString(p)),
                               CorrectStringDatas((ss2/sB).ToString(p)),
                               CorrectStringDatas((ss3/sC).ToString(p)),
                               CorrectStringDatas((ss4/sD).ToString(p)),
                               CorrectStringDatas((ss5/sE).ToString(p)),
                               CorrectStringDatas((ss6/sF).ToString(p)),
                               CorrectStringDatas((ss7/sG).ToString(p)),
                               CorrectStringDatas((ss8/sH).ToString(p)),
                               CorrectStringDatas((ss9/sI).ToString(p)),
                               CorrectStringDatas((ss10/sJ).ToString(p)),
                               strFlg,
                               CorrectStringDatas((ss11/sK).ToString(p)),
                               CorrectStringDatas((ss12/sL).ToString(p)),
                               CorrectStringDatas((ss13/sM).ToString(p)),
                               CorrectStringDatas((ss14/sN).ToString(p)),
                               CorrectStringDatas((ss15/sO).ToString(p)),"",""  });
        }

        /// <summary>
        /// Returns the total flow of the last record of each transect that has at least one
        /// bad-line footprint record. When `checklist` lines up one to one with the transects, only
        /// checked transects count and their values are converted to the current flow unit.
        /// Otherwise every transect counts and values stay unconverted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<double> GetQTotalList()
        {
            List<double> qTotalList = new List<double>();

            for (int i = 0; i < surveyLines.Count(); i++)
            {
                int copyRefFlow = surveyLines[i].BackPara.Reference;
                // A `checklist` that is empty or differs in length from the transect list is
                // ignored, and the else branch takes every transect.
                if (checklist.Count > 0 && checklist.Count == surveyLines.Count())
                {
                    bool check = checklist[i];
                    // Only transects left checked contribute their flow.
                    if (check)
                    {
                        List<iFlowInfo> list = surveyLines[i].iFlowRecordList.Where(x => x.fpInfo.fpType == enFootprint.badLine).ToList();
                        List<ResultData> copyResultListFlow = new List<ResultData>();
                        foreach (iFlowInfo data in surveyLines[i].iFlowRecordList.ToArray())
                        {
                          
                                // As in `DataGrid_Average`, the `Reference` index picks the result
                                // element, which is cloned before it is stored.
                                copyResultListFlow.Add((ResultData)data.CurResultData[copyRefFlow].Clone());
                          
                        }

                        int RecCount = list.Count();
                        // Transects with no bad-line record add nothing, so the returned list can
                        // be shorter than the transect count.
                        if (RecCount > 0)
                        {
                            float Qtotal = copyResultListFlow[copyResultListFlow.Count - 1].QTotal;
                            // The conversion target is the task's current flow unit. The result is
                            // cast back to float, so the stored value keeps float precision.
                            Qtotal = (float)iFlowUnit.ChangeFlowUnit(Qtotal, IFlowSys.IFowTask.CurUnit.Flowunit);
                            qTotalList.Add(Qtotal);
                        }
                        
                    }
                }
                else
                {
                    List<iFlowInfo> list = surveyLines[i].iFlowRecordList.Where(x => x.fpInfo.fpType == enFootprint.badLine).ToList();
                    List<ResultData> copyResultListFlow = new List<ResultData>();
                    foreach (iFlowInfo data in surveyLines[i].iFlowRecordList.ToArray())
                    {
                        copyResultListFlow.Add((ResultData)data.CurResultData[copyRefFlow].Clone());
                    }

                    int RecCount = list.Count();
                    if (RecCount > 0)
                    {
                        // This branch stores the raw `QTotal` with no unit conversion, unlike the
                        // checked branch.
                        qTotalList.Add(copyResultListFlow[copyResultListFlow.Count - 1].QTotal);
                    }

                }

            }
            return qTotalList;
        }
        // 求平均
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double GetAverage(List<double> arr, bool check)
        {
            // For example, [2, 4, x] where x fails `IsValid` gives 6 / 2 = 3 with check set, and
            // includes x without it. An empty list returns 0. If check is set and no value is
            // valid, num stays 0 and the result is NaN.
            if (arr.Count > 0)
            {
                double sum = 0, num = 0;
                for (int i = 0; i < arr.Count; i++)
                {
                    if (check)
                    {
                        if (FMath.IsValid((float)arr[i]))
                        {
                            sum += arr[i];
                            num += 1;
                        }
                    }
                    else
                    {
                        sum += arr[i];
                        num += 1;
                    }
                }
                return sum / num;
            }
            else
                return 0;
        }

        // 求标准偏差
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double GetStandardDeviation(List<double> arr, double average, bool check)
        {
            // Sample standard deviation with an n - 1 divisor, counting the same values
            // `GetAverage` would for the same check flag. For example, [2, 4] with average 3 gives
            // s = 2, s2 = 2 and sqrt(2 / 1) ≈ 1.414.
            double s = 0, s2 = 0, r = 0;
            for (int i = 0; i < arr.Count; i++)
            {
                if (check)
                {
                    if (FMath.IsValid((float)arr[i]))
                    {
                        s += Math.Pow(arr[i] - average, 2);
                        s2 += 1;
                    }
                }
                else
                {
                    s += Math.Pow(arr[i] - average, 2);
                    s2 += 1;
                }

            }
            // With zero or one counted value the result is 0, which also avoids dividing by zero.
            if (s2 <= 1)
            {
                r = 0;
            }
            else
            {
                r = Math.Sqrt(s / (s2 - 1));
            }

            return r;
        }

        /// <summary>
        /// Clear List
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ListClear()
        {

            // Empties all seventeen per-transect lists, `pingNumList` included. `checklist` is not
            // touched here.
            flow.Clear();
            flowrate.Clear();
            area.Clear();
            areaa.Clear();
            speed.Clear();
            speeddir.Clear();
            maxspeed.Clear();
            boatspeed.Clear();
            heading.Clear();
            areawide.Clear();
            ratioArea.Clear();
            depth.Clear();
            maxdepth.Clear();
            riverwide.Clear();
            tracklength.Clear();
            linelength.Clear();
            pingNumList.Clear();
        }

        // 固定基准船速取最大速度
        [MethodImpl(MethodImplOptions.NoInlining)]
        private double CaculateMaxVelocity(List<ResultData> infoList)
        {
            // Groups records by `EnsembleFinishIndex` from 1 up to the largest index and takes a
            // 30-wide moving average of `xVel_Earth` within each group. It returns the largest
            // averaged value over all groups; null or empty input returns 0.
            double maxVelocity = 0;
            int velTimes = 0;
            if (infoList == null || infoList.Count == 0)
            {
                return maxVelocity;
            }

            List<float> maxVelocitys = new List<float>();
            List<float> maxVelocityArr = new List<float>();

            try
            {
                // 总循环次数
                velTimes = infoList.Select(x => x.EnsembleFinishIndex).Max();

                for (int i = 1; i <= velTimes; i++)
                {
                    //每一条线的第i单元固定基准船速
                    maxVelocityArr = infoList.Where(x => x.EnsembleFinishIndex == i).Select(x => x.xVel_Earth).ToList();
                    // Groups with no records, or whose moving average comes back null, are skipped
                    // and add nothing.
                    if (maxVelocityArr.Count > 0 && maxVelocityArr.GetMovingAverage(30) != null)
                    {
                        // 对30个目标估值做滑动平均
                        maxVelocitys.AddRange(maxVelocityArr.GetMovingAverage(30));     // 取滑动平均最大值
                    }

                }

                // If no group produced any averaged value, the result is 0.
                if (maxVelocitys.Count <= 0)
                {
                    return 0;
                }

                // 取最大值
                maxVelocity = maxVelocitys.Max();
            }
            catch
            {
                // Any exception in grouping or averaging yields 0, so callers cannot tell a
                // failure from a true zero maximum.
                maxVelocity = 0;
            }
            return maxVelocity;
        }
        #endregion
    }
}
