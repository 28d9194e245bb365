/*
 * Turns the selected survey lines into averaged results on a BackgroundWorker thread.
 * brateZaManager_DataCalculate copies the lines flagged IsSelect and can narrow their pings to
 * those near control points. It then fills brateZaManager.DataOutPut with point-method results and
 * brateZaManager.ExtractAVGDataList with cell-layer averages, reporting progress as it goes. Both
 * passes group pings by a fixed ping count or by time, feeding each ping into a running
 * accumulator (ADCPTEMPVEL via AverageThreeSpeed/FiveSpeed/SixSpeed, ADCPAVGDATA via LayerAverage)
 * that recomputes its averages after every ping, so a group is done once its last ping is added.
 * GetResultData must read an accumulator with the same CacuType that filled it, and numbers
 * results through the shared index field, which the worker resets at the start of each run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using iPCollector;
using iPCollector.DataStruct;
using iPCollector.Functions;
using iPDataProcess.Properties;
using FMath = FCollector.Functions.FMath;

namespace iPDataProcess.Function
{
    public partial class DataCalculator
    {
        /// <summary>
        /// Source of lines and settings and target for results. It stays null under the
        /// parameterless constructor, and the worker method, GetResultData and
        /// JudgeSurveyPointInRange all dereference it.
        /// </summary>
        brateZaManager brateZaManager = null;
        /// <summary>
        /// Resource format string that receives the current percentage as its single format
        /// argument in every progress report.
        /// </summary>
        string wokerStringLoadCompletPercent;
        /// <summary>
        /// Caption sent as the first element of every progress payload.
        /// </summary>
        string wokerStringProcessData;
        #region Construction
        /// <summary>
        /// Loads only the progress strings and leaves the manager null, so this form suits callers
        /// of methods that never read the manager, such as the ParaSetting overload of CaculateData
        /// or GetAverageBottomDepth.
        /// </summary>
        public DataCalculator()
        {
            wokerStringLoadCompletPercent = Resources.strLoadCompletPercent;
            wokerStringProcessData  = Resources.strProcessData;
        }
        /// <summary>
        /// Stores the manager whose Lines, CurParaSet, extractSet and avgSet drive the calculation
        /// and whose DataOutPut and ExtractAVGDataList receive the results.
        /// </summary>
        public DataCalculator(brateZaManager manager)
        {
                brateZaManager = manager;
            wokerStringLoadCompletPercent = Resources.strLoadCompletPercent;
            wokerStringProcessData = Resources.strProcessData;
        }
        #endregion
        /// <summary>
        /// Running result counter. GetResultData stamps DataGroupId = index + 1 and then increments
        /// it, so ids run 1, 2, 3 and so on across all lines of one run. The worker method resets
        /// it to 0 at its start.
        /// </summary>
        int index = 0;
       
        #region 数据计算，多线程状态下执行
        /// <summary>
        /// DoWork handler. The steps run in a fixed order: line selection, optional control-point
        /// filtering (progress 0 to 20), point-method extraction (30), cell-layer averaging (50 to
        /// 99), then resetting both isDefault flags (100).
        /// </summary>
        public void brateZaManager_DataCalculate(object sender, DoWorkEventArgs e)
        {
            // A sender that is not a BackgroundWorker ends the handler silently with nothing
            // written. The worker must have WorkerReportsProgress enabled, because ReportProgress
            // throws InvalidOperationException otherwise.
            BackgroundWorker worker = sender as BackgroundWorker;
            if (worker == null)
            {
                return;
            }
            try
            {
                //计算数据
                index = 0;
                // A separate list, so that control-point filtering can replace its contents
                // without touching brateZaManager.Lines.
                List<iPSurveyLine> lines = new List<iPSurveyLine>();
                if (brateZaManager.Lines.Count() > 0)
                {
                    lines.AddRange(brateZaManager.Lines.Where(x => x.IsSelect == true).ToArray());
                }
                // Every progress payload is a two-element string array: the caption, then the
                // formatted percentage.
                worker.ReportProgress(0, new String[] { wokerStringProcessData, String.Format(wokerStringLoadCompletPercent, 0) });

                // Filtering runs only when control points are enabled and at least one exists.
                // Otherwise all pings of the selected lines go on unchanged.
                if (brateZaManager.CurParaSet.UseCtrlPoint && brateZaManager.CurParaSet.CtrlPoints.Count > 0)
                {
                    List<iPSurveyLine> selectLine = new List<iPSurveyLine>();
                    List<brateZaPoint> points = new List<brateZaPoint>();
                    // FixedPoint mode collapses the data to one synthetic ping per selected
                    // control point: pings from all lines within CtrlRange of that point are
                    // pooled and merged by LineDataCaculate. With three selected points of which
                    // two have nearby pings, lines ends up holding two one-ping lines.
                    if (brateZaManager.CurParaSet.FixedPoint == true)
                    {
                        for (int i = 0; i < brateZaManager.CurParaSet.CtrlPoints.Count; i++)
                        {
                            if (brateZaManager.CurParaSet.CtrlPoints[i].IsSelect == true)
                            {
                                // The list is reused for each control point and cleared first, so
                                // the range test sees only the current point and not the ones
                                // checked before.
                                points.Clear();
                                iPSurveyLine line = new iPSurveyLine();
                                points.Add(brateZaManager.CurParaSet.CtrlPoints[i]);
                                foreach (iPSurveyLine singleLine in lines)
                                {
                                    // Only B and L of temp are set, and temp is overwritten for
                                    // every ping of the line as the query position.
                                    brateZaPoint temp = new brateZaPoint();
                                    for (int j = 0; j < singleLine.oriData.Count; j++)
                                    {
                                        temp.B = singleLine.oriData[j].Latitude;
                                        temp.L = singleLine.oriData[j].Longitude;
                                        if (!JudgeSurveyPointInRange(temp, points))
                                        {
                                            continue;
                                        }
                                        line.oriData.Add(singleLine.oriData[j]);
                                    }
                                }
                                // Control points with no nearby ping are skipped, since
                                // LineDataCaculate reads the last element of its list and would
                                // throw on an empty one.
                                if (line.oriData.Count > 0)
                                {
                                    selectLine.Add(LineDataCaculate(line.oriData));
                                }
                            }
                        }
                    }
                    else
                    {
                        // Otherwise each line keeps only the pings within CtrlRange of any control
                        // point in CtrlPoints. IsSelect on the control points is not checked in
                        // this branch.
                        points = brateZaManager.CurParaSet.CtrlPoints;
                        foreach (iPSurveyLine line in lines)
                        {
                            iPSurveyLine tempLine = new iPSurveyLine();
                            for (int i = 0; i < line.oriData.Count; i++)
                            {
                                brateZaPoint temp = new brateZaPoint();
                                temp.B = line.oriData[i].Latitude;
                                temp.L = line.oriData[i].Longitude;
                                if (!JudgeSurveyPointInRange(temp, points))
                                {
                                    continue;
                                }
                                tempLine.oriData.Add(line.oriData[i]);
                            }
                            // A line is added even when none of its pings qualified, so later
                            // steps can receive empty lines. The averaging methods answer those
                            // with null or an empty array, both of which the callers check.
                            selectLine.Add(tempLine);
                        }
                    }
                    // From here on, lines holds the filtered or merged lines in place of the
                    // selected originals.
                    lines.Clear();
                    lines.AddRange(selectLine);
                }

                worker.ReportProgress(20, new String[] { wokerStringProcessData, String.Format(wokerStringLoadCompletPercent, 20) });

                // Point-method extraction is gated by avgSet.isDefault. When it is false,
                // DataOutPut keeps whatever the manager held before. When it is true, a new
                // DataOutPut replaces the old one, so results from earlier runs do not pile up.
                if (brateZaManager.avgSet.isDefault == true)
                {
                    DataOutPut dataout = new DataOutPut(true);
                    foreach (iPSurveyLine line in lines)
                    {
                        //平均值计算
                        PostResultData[] resultData;
                        // AvgStyle 0 groups by a fixed ping count and 1 by time windows. Any other
                        // value adds nothing for the line.
                        if (brateZaManager.extractSet.AvgStyle == 0)
                        {
                            // This overload returns an empty array rather than null on failure, so
                            // only its length is checked. The time-based one returns null for a
                            // line with no pings.
                            resultData = CaculateData(brateZaManager.extractSet, line.oriData.ToArray());
                            if (resultData.Length != 0)
                            {
                                dataout.resultData.AddRange(resultData);
                            }
                        }
                        else if (brateZaManager.extractSet.AvgStyle == 1)
                        {
                            PostResultData[] result = CaculateDataByTime(brateZaManager.extractSet, line.oriData.ToArray());
                            if (result != null && result.Length != 0)
                            {
                                dataout.resultData.AddRange(result);
                            }
                        }
                    }
                    worker.ReportProgress(30, new String[] { wokerStringProcessData, String.Format(wokerStringLoadCompletPercent, 30) });
                    brateZaManager.DataOutPut = dataout;
                }
                worker.ReportProgress(50, new String[] { wokerStringProcessData, String.Format(wokerStringLoadCompletPercent, 50) });
                //单元平均值计算
                if (brateZaManager.extractSet.isDefault == true)
                {
                    // With default averaging settings the cell range is reset to 1..WN, taken from
                    // the first ping of the first non-empty line. The Any check keeps First from
                    // throwing when every line is empty.
                    if (brateZaManager.avgSet.isDefault == true&&lines.Any(x => x.oriData.Count > 0))
                    {
                        brateZaManager.avgSet.StartRange = 1;
                        brateZaManager.avgSet.EndRange = lines.First(x => x.oriData.Count > 0).oriData[0].WN;
                    }
                    List<ADCPAVGDATA> tempVel = new List<ADCPAVGDATA>();
                    for (int i = 0; i < lines.Count(); i++)
                    {
                        iPSurveyLine spc = lines[i];
                        // Same AvgStyle rule as the extraction: 0 counts pings, 1 uses time
                        // windows, and anything else adds nothing.
                        if (brateZaManager.avgSet.AvgStyle == 0)
                        {
                            ADCPAVGDATA[] result = CaculateDataAverage(brateZaManager.avgSet, spc.oriData.ToArray());
                            if (result != null && result.Length != 0)
                            {
                                tempVel.AddRange(result);
                            }
                        }
                        else if (brateZaManager.avgSet.AvgStyle == 1)
                        {
                            ADCPAVGDATA[] result = CaculateDataAverageByTime(brateZaManager.avgSet, spc.oriData.ToArray());
                            if (result != null && result.Length != 0)
                            {
                                tempVel.AddRange(result);
                            }
                        }
                        // Maps line progress onto 49..99. With 4 lines the reports are 61, 74, 86
                        // and 99; for example (int)(50 * 0.25 + 49) = 61. The 1.0F factor forces
                        // float division.
                        float percent = 1.0F * (i + 1) / lines.Count();
                        int realPercent = (int)(50 * percent + 49);
                        worker.ReportProgress(realPercent, new String[] { wokerStringProcessData, String.Format(wokerStringLoadCompletPercent, realPercent) });
                    }
                    // Replaces the previous cell averages entirely rather than appending to them.
                    brateZaManager.ExtractAVGDataList = tempVel.ToArray();
                }
                // Both flags are set to true after every completed run, so the next run uses
                // default settings unless the caller clears them again first.
                brateZaManager.avgSet.isDefault = true;
                brateZaManager.extractSet.isDefault = true;
                worker.ReportProgress(100, new String[] { wokerStringProcessData, String.Format(wokerStringLoadCompletPercent, 100) });
            }
            catch { throw; }
        }

        /// <summary>
        /// 计算数据
        /// </summary>
        /// <param name="para">参数选择</param>
        /// <param name="oriData"></param>
        /// <returns></returns>
        public ADCPTEMPVEL[] CaculateData(ParaSetting para, ORIDATA[] oriData)
        {
            // Hands each ping to AlgorithmRefer.SingleCaculateAverage through unmanaged copies.
            // The settings are marshalled once and shared by all calls, while every ping gets its
            // own input and output buffers, freed after its result is read back. Any exception
            // makes the whole call return null.
            try
            {
                List<ADCPTEMPVEL> temp = new List<ADCPTEMPVEL>();
                // Marshal.SizeOf and StructureToPtr need para to have a marshalable layout.
                // Passing false for fDeleteOld fits freshly allocated memory that holds no
                // previous structure.
                IntPtr thisParaPtr=Marshal.AllocHGlobal(Marshal.SizeOf(para));
                Marshal.StructureToPtr(para, thisParaPtr, false);
                foreach (ORIDATA oriPoint in oriData)
                {
                    IntPtr thisPointPtr = Marshal.AllocHGlobal(Marshal.SizeOf(oriPoint));
                    Marshal.StructureToPtr(oriPoint, thisPointPtr, false);
                    // The output buffer starts uninitialised. The structure read back below
                    // reflects only what SingleCaculateAverage writes into it.
                    IntPtr tempPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(ADCPTEMPVEL)));
                    AlgorithmRefer.SingleCaculateAverage(thisParaPtr, thisPointPtr, tempPtr);
                    ADCPTEMPVEL item = (ADCPTEMPVEL)(Marshal.PtrToStructure(tempPtr, typeof(ADCPTEMPVEL)));
                    temp.Add(item);
                    Marshal.FreeHGlobal(thisPointPtr);
                    Marshal.FreeHGlobal(tempPtr);
                }
                // Freed only after the loop, because every ping's call reads the same settings
                // buffer.
                Marshal.FreeHGlobal(thisParaPtr);
                return temp.ToArray();
            }
            catch { return null; }
        }

        /// <summary>
        /// 按固定采样数量平均后得到的提取值
        /// </summary>
        /// <param name="extractSet"></param>
        /// <param name="oriData"></param>
        /// <returns></returns>
        public PostResultData[] CaculateData(ExtractSetting extractSet, ORIDATA[] oriData)
        {
            // Built outside the try so that the catch can still return the groups finished before
            // a failure.
            List<PostResultData> returnTemp = new List<PostResultData>();
            try
            {
                // Pings are taken in consecutive blocks of PingNum, and a trailing remainder is
                // dropped. For example, 25 pings with PingNum 10 give two results, from pings 0-9
                // and 10-19, and pings 20-24 go unused. PingNum 0 throws DivideByZeroException,
                // which the catch turns into an empty array.
                int thisCount = extractSet.PingNum;
                int count = oriData.Length / thisCount;
                ADCPTEMPVEL temp = new ADCPTEMPVEL();
                for (int i = 1; i <= count; i++)
                {
                    // Each block starts from a fresh accumulator. Eight slots cover the largest
                    // layout: the six-point method's six depths, plus the vertical average, plus
                    // boat speed.
                    temp = new ADCPTEMPVEL();
                    temp.DepthPingCount = 0;
                    temp.Dsix = new double[8];
                    temp.MeanDepth = 0;
                    temp.SumDepth = 0;
                    temp.SumNum = new int[8];
                    temp.SumV = new double[8];
                    temp.SumVd = new double[8];
                    temp.SumVX = new float[8];
                    temp.SumVY = new float[8];
                    temp.Vdlx = new double[8];
                    temp.Vdly = new double[8];
                    temp.Vsix = new double[8];
                    temp.RTCTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                    for (int j = (i - 1) * thisCount; j < i * thisCount; j++)
                    {
                        // CacuType picks the three-, five- or six-point method and must match the
                        // layout GetResultData reads through brateZaManager.extractSet.CacuType.
                        // Any other value adds nothing, so the block's result carries zeros.
                        if (extractSet.CacuType == 0)
                        {
                            AverageThreeSpeed(oriData[j], ref temp);
                        }
                        else if (extractSet.CacuType == 1)
                        {
                            AverageFiveSpeed(oriData[j], ref temp);
                        }
                        else if (extractSet.CacuType == 2)
                        {
                            AverageSixSpeed(oriData[j], ref temp);
                        }

                    }
                    temp.RTCTime = oriData[i * thisCount - 1].RTCTime;//将最后一个点的时间赋值给已经取平均的点
                    try
                    {
                        // If BLtoString throws, the coordinate is stored as "0" instead of failing
                        // the whole block.
                        temp.Latitude = FMath.BLtoString(oriData[i * thisCount - 1].Latitude);//将最后一个点的纬度赋值给已经取平均的点
                    }
                    catch
                    {
                        temp.Latitude = "0";
                    }
                    try
                    {
                        temp.Longitude = FMath.BLtoString(oriData[i * thisCount - 1].Longitude);//将最后一个点的经度赋值给已经取平均的点
                    }
                    catch
                    {
                        temp.Longitude = "0";
                    }
                    // GetResultData also advances the shared index, which gives this block its
                    // DataGroupId.
                    returnTemp.Add(GetResultData(temp));
                }
                return returnTemp.ToArray();
            }
            catch
            {
                return returnTemp.ToArray();
            }
        }

        /// <summary>
        /// 按固定采样时间平均后得到的提取值
        /// </summary>
        /// <param name="extractSet"></param>
        /// <param name="oriData"></param>
        /// <returns></returns>
        public PostResultData[] CaculateDataByTime(ExtractSetting extractSet, ORIDATA[] oriData)
        {
            List<PostResultData> returnTemp = new List<PostResultData>();
            try
            {
                ADCPTEMPVEL temp;
                temp = new ADCPTEMPVEL();
                // An empty line yields null, not an empty array. The worker method checks for
                // both.
                if (oriData.Length == 0)
                    return null;
                // firstTime is the next bin boundary in the fixed-interval branch. startTime and
                // endTime bound the window in the on-the-hour branch.
                DateTime firstTime = oriData[0].RTCTime;
                DateTime startTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                DateTime endTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                for (int i = 0; i < oriData.Length; i++)
                {
                    #region 按整点平均
                    // On-the-hour mode: every ping whose clock reads minute 0, second 0 becomes
                    // the centre of a window reaching half of TimeNum either side, in hours,
                    // minutes or seconds for TimeStyle 0, 1 or 2. With TimeStyle 1 and TimeNum 20,
                    // a ping at 12:00:00 averages the pings from 11:50:00 to 12:10:00 inclusive.
                    // Milliseconds are not checked, so two pings inside the same on-the-hour
                    // second each produce a result.
                    if (extractSet.IsCheckHour)
                    {
                        if (oriData[i].RTCTime.Minute == 0 && oriData[i].RTCTime.Second == 0)
                        {
                            if (extractSet.TimeStyle == 0)
                            {
                                startTime = oriData[i].RTCTime.AddHours(-extractSet.TimeNum / 2);
                                endTime = oriData[i].RTCTime.AddHours(extractSet.TimeNum / 2);
                            }
                            else if (extractSet.TimeStyle == 1)
                            {
                                startTime = oriData[i].RTCTime.AddMinutes(-extractSet.TimeNum / 2);
                                endTime = oriData[i].RTCTime.AddMinutes(extractSet.TimeNum / 2);
                            }
                            else if (extractSet.TimeStyle == 2)
                            {
                                startTime = oriData[i].RTCTime.AddSeconds(-extractSet.TimeNum / 2);
                                endTime = oriData[i].RTCTime.AddSeconds(extractSet.TimeNum / 2);
                            }
                            // The window's result carries the time and position of the on-the-hour
                            // ping itself, not of the last ping in the window.
                            temp = new ADCPTEMPVEL();
                            temp.DepthPingCount = 0;
                            temp.Dsix = new double[8];
                            temp.MeanDepth = 0;
                            temp.SumDepth = 0;
                            temp.SumNum = new int[8];
                            temp.SumV = new double[8];
                            temp.SumVd = new double[8];
                            temp.SumVX = new float[8];
                            temp.SumVY = new float[8];
                            temp.Vdlx = new double[8];
                            temp.Vdly = new double[8];
                            temp.Vsix = new double[8];
                            temp.RTCTime = oriData[i].RTCTime;
                            try
                            {
                                temp.Latitude = FMath.BLtoString(oriData[i].Latitude);
                            }
                            catch
                            {
                                temp.Latitude = "0";
                            }
                            try
                            {
                                temp.Longitude = FMath.BLtoString(oriData[i].Longitude);
                            }
                            catch
                            {
                                temp.Longitude = "0";
                            }
                            // Scans from the first ping and relies on pings being in time order:
                            // earlier pings are skipped, and the first ping past endTime ends the
                            // scan.
                            for (int j = 0; j < oriData.Length; j++)
                            {
                                if (oriData[j].RTCTime < startTime)
                                {
                                    continue;
                                }
                                else if (oriData[j].RTCTime > endTime)
                                {
                                    break;
                                }
                                else
                                {
                                    if (extractSet.CacuType == 0)
                                    {
                                        AverageThreeSpeed(oriData[j], ref temp);
                                    }
                                    else if (extractSet.CacuType == 1)
                                    {
                                        AverageFiveSpeed(oriData[j], ref temp);
                                    }
                                    else if (extractSet.CacuType == 2)
                                    {
                                        AverageSixSpeed(oriData[j], ref temp);
                                    }

                                }
                            }
                            // One result per on-the-hour ping. Other pings contribute only to the
                            // windows that cover them, and wide windows can overlap, so a ping may
                            // count in two results.
                            returnTemp.Add(GetResultData(temp));
                        }
                    }
                    #endregion
                    #region 固定采样
                    else
                    {
                        // Fixed-interval mode, where firstTime marks the end of the current bin. A
                        // TimeNum of 0 resets the boundary to each ping's own time, so the loop
                        // below runs once per ping and every ping becomes its own result.
                        if (extractSet.TimeNum == 0)
                        {
                            firstTime = oriData[i].RTCTime;
                        }
                        // Runs once for every boundary this ping has reached. Each pass emits the
                        // bin in progress (except on the first ping, which only opens the first
                        // bin), moves the boundary on by TimeNum, and opens a new bin stamped with
                        // its start time. With TimeStyle 1, TimeNum 10 and pings at 10:00, 10:04,
                        // 10:12 and 10:35, the results are the 10:00 bin (two pings), the 10:10
                        // bin (one ping), an empty 10:20 bin with zero values, and the 10:30 bin
                        // emitted after the last ping.
                        while (oriData[i].RTCTime >= firstTime)
                        {
                            startTime = firstTime;
                            if (i != 0)
                            {
                                returnTemp.Add(GetResultData(temp));
                            }
                            if (extractSet.TimeStyle == 0)
                            {
                                firstTime = firstTime.AddHours(extractSet.TimeNum);
                            }
                            else if (extractSet.TimeStyle == 1)
                            {
                                firstTime = firstTime.AddMinutes(extractSet.TimeNum);
                            }
                            else if (extractSet.TimeStyle == 2)
                            {
                                firstTime = firstTime.AddSeconds(extractSet.TimeNum);
                            }
                            temp = new ADCPTEMPVEL();
                            temp.DepthPingCount = 0;
                            temp.Dsix = new double[8];
                            temp.MeanDepth = 0;
                            temp.SumDepth = 0;
                            temp.SumNum = new int[8];
                            temp.SumV = new double[8];
                            temp.SumVd = new double[8];
                            temp.SumVX = new float[8];
                            temp.SumVY = new float[8];
                            temp.Vdlx = new double[8];
                            temp.Vdly = new double[8];
                            temp.Vsix = new double[8];
                            temp.RTCTime = startTime;
                            temp.Latitude = "0";
                            temp.Longitude = "0";
                            // Without this break, a TimeNum of 0 would leave the boundary where it
                            // is and the loop would never end.
                            if (extractSet.TimeNum == 0)
                            {
                                break;
                            }
                        }
                        // Once the boundary check is done, the ping goes into whichever bin is now
                        // open.
                        if (extractSet.CacuType == 0)
                        {
                            AverageThreeSpeed(oriData[i], ref temp);
                        }
                        else if (extractSet.CacuType == 1)
                        {
                            AverageFiveSpeed(oriData[i], ref temp);
                        }
                        else if (extractSet.CacuType == 2)
                        {
                            AverageSixSpeed(oriData[i], ref temp);
                        }
                        // This runs for every ping, so a bin ends up with the position of its
                        // latest ping. A bin that receives no ping keeps the "0" set when it was
                        // opened.
                        try
                        {
                            temp.Latitude = FMath.BLtoString(oriData[i].Latitude);//将最后一个点的纬度赋值给已经取平均的点
                        }
                        catch
                        {
                            temp.Latitude = "0";
                        }
                        try
                        {
                            temp.Longitude = FMath.BLtoString(oriData[i].Longitude);//将最后一个点的经度赋值给已经取平均的点
                        }
                        catch
                        {
                            temp.Longitude = "0";
                        }
                        // No later ping will cross the last boundary, so the final bin is emitted
                        // here. A one-ping line therefore still yields one result.
                        if (i == oriData.Length - 1)
                        {
                            returnTemp.Add(GetResultData(temp));
                        }
                    }
                    #endregion
                }
                return returnTemp.ToArray();
            }
            catch
            {
                return returnTemp.ToArray();
            }
        }
        #region 获取postResult数据结构
        /// <summary>
        /// 从临时平均点获取所需的提取值
        /// </summary>
        /// <param name="tempVel"></param>
        /// <returns></returns>
        PostResultData GetResultData(ADCPTEMPVEL tempVel)
        {
            // Maps accumulator slots to named fields in the order AverageLayerSpeed fills them:
            // surface in slot 0, the intermediate depths for the current CacuType, then bottom,
            // vertical average and boat speed. For CacuType 0 that is slots 0, 1 (0.5), 2, 3 and
            // 4; for CacuType 2 it is slots 0 to 5, then 6 and 7.
            int layer = 0;
            PostResultData data = new PostResultData();
            data.DataGroupId = index + 1;
            // ObserveTime is whatever the caller stamped: the last ping of a block, the
            // on-the-hour ping, or a bin start. Each velocity below is rounded to two decimals
            // through ToString("F2") and float.Parse, both under the current culture. Every X
            // field takes Vdly and every Y field takes Vdlx.
            data.ObserveTime = tempVel.RTCTime;

            //表层
            data.VelX0 = float.Parse(tempVel.Vdly[layer].ToString("F2"));
            data.VelY0 = float.Parse(tempVel.Vdlx[layer].ToString("F2"));
            data.Vel0 = float.Parse(tempVel.Vsix[layer].ToString("F2"));
            data.Dir0 = float.Parse(tempVel.Dsix[layer].ToString("F2"));
            layer++;

            // Three-point results fill only the 0.5 fields. The other methods fill 0.2 and, for
            // CacuType 2 only, 0.4, then 0.6 and 0.8. Fields that are not filled keep their
            // defaults.
            if (brateZaManager.extractSet.CacuType == 0)
            {
                data.VelX0_5 = float.Parse(tempVel.Vdly[layer].ToString("F2"));
                data.VelY0_5 = float.Parse(tempVel.Vdlx[layer].ToString("F2"));
                data.Vel0_5 = float.Parse(tempVel.Vsix[layer].ToString("F2"));
                data.Dir0_5 = float.Parse(tempVel.Dsix[layer].ToString("F2"));
                layer++;
            }
            else
            {
                data.VelX0_2 = float.Parse(tempVel.Vdly[layer].ToString("F2"));
                data.VelY0_2 = float.Parse(tempVel.Vdlx[layer].ToString("F2"));
                data.Vel0_2 = float.Parse(tempVel.Vsix[layer].ToString("F2"));
                data.Dir0_2 = float.Parse(tempVel.Dsix[layer].ToString("F2"));
                layer++;

                if (brateZaManager.extractSet.CacuType == 2)
                {
                    data.VelX0_4 = float.Parse(tempVel.Vdly[layer].ToString("F2"));
                    data.VelY0_4 = float.Parse(tempVel.Vdlx[layer].ToString("F2"));
                    data.Vel0_4 = float.Parse(tempVel.Vsix[layer].ToString("F2"));
                    data.Dir0_4 = float.Parse(tempVel.Dsix[layer].ToString("F2"));
                    layer++;
                }

                data.VelX0_6 = float.Parse(tempVel.Vdly[layer].ToString("F2"));
                data.VelY0_6 = float.Parse(tempVel.Vdlx[layer].ToString("F2"));
                data.Vel0_6 = float.Parse(tempVel.Vsix[layer].ToString("F2"));
                data.Dir0_6 = float.Parse(tempVel.Dsix[layer].ToString("F2"));
                layer++;

                data.VelX0_8 = float.Parse(tempVel.Vdly[layer].ToString("F2"));
                data.VelY0_8 = float.Parse(tempVel.Vdlx[layer].ToString("F2"));
                data.Vel0_8 = float.Parse(tempVel.Vsix[layer].ToString("F2"));
                data.Dir0_8 = float.Parse(tempVel.Dsix[layer].ToString("F2"));
                layer++;
            }

            //底层
            data.VelX = float.Parse(tempVel.Vdly[layer].ToString("F2"));
            data.VelY = float.Parse(tempVel.Vdlx[layer].ToString("F2"));
            data.Vel = float.Parse(tempVel.Vsix[layer].ToString("F2"));
            // At this point layer is the bottom slot: 2, 4 or 5 for CacuType 0, 1 or 2.
            data.Dir = float.Parse(tempVel.Dsix[layer].ToString("F2"));
            layer++;

            //垂线平均
            data.PingAvgVelX = float.Parse(tempVel.Vdly[layer].ToString("F2"));
            data.PingAvgVelY = float.Parse(tempVel.Vdlx[layer].ToString("F2"));
            data.PingAvgVel = float.Parse(tempVel.Vsix[layer].ToString("F2"));
            data.PingAvgDir = float.Parse(tempVel.Dsix[layer].ToString("F2"));
            layer++;

            // Mean of the valid Hmean values accumulated over the whole group, rounded like the
            // velocities.
            data.WaterDepth = float.Parse(tempVel.MeanDepth.ToString("F2"));
            data.Latitude = tempVel.Latitude;
            data.Longitude = tempVel.Longitude;

            //船速
            data.ShipVel = float.Parse(tempVel.Vsix[layer].ToString("F2"));
            // Boat slot n + 1, which is 4, 6 or 7. Only its speed and direction are kept, not its
            // components.
            data.ShipDir = float.Parse(tempVel.Dsix[layer].ToString("F2"));
            // Incremented after use, so the next result gets the next id.
            index++;
            return data;
        }
        #endregion
        /// <summary>
        /// 计算平均值
        /// </summary>
        /// <param name="avgSet">参数选择</param>
        /// <param name="oriData"></param>
        /// <returns></returns>
        public ADCPAVGDATA[] CaculateDataAverage(AvgSetting avgSet, ORIDATA[] oriData)
        {
            // Cell-layer counterpart of the block extraction: each consecutive block of PingNum
            // pings goes through LayerAverage into one ADCPAVGDATA, and a trailing partial block
            // is dropped. Unlike the PostResultData version, any exception returns null, including
            // an empty line or PingNum 0.
            try
            {
                List<ADCPAVGDATA> temp = new List<ADCPAVGDATA>();
                int thisCount = avgSet.PingNum;
                int count = oriData.Length / thisCount;
                // The end of the cell range is clamped once, from the first ping. RangeStyle 0
                // treats ranges as cell numbers capped at WN, so EndRange 40 with WN 30 becomes
                // 30. Other styles treat ranges as depths capped at the last DepthList value
                // rounded to two decimals.
                double endRange = avgSet.EndRange;
                if (avgSet.RangeStyle == 0)
                {
                    if (endRange > oriData[0].WN)
                    {
                        endRange = oriData[0].WN;
                    }
                }
                else if (endRange > Math.Round(oriData[0].DepthList[oriData[0].DepthList.Count() - 1], 2))
                {
                    endRange = Math.Round(oriData[0].DepthList[oriData[0].DepthList.Count() - 1], 2);
                }
                for (int i = 1; i <= count; i++)
                {
                    // Fresh accumulator for each block. SumEcell and AvgVcell start empty and grow
                    // to one entry per layer block inside LayerAverage.
                    ADCPAVGDATA tempData = new ADCPAVGDATA();
                    tempData.SumNum = 0;
                    tempData.SumEcell = new List<float[]>();
                    tempData.AvgVcell = new List<float[]>();
                    tempData.SumBoat = new float[2];
                    tempData.AvgBoat = new double[2];
                    tempData.ValidCell = 0;
                    tempData.DepthPingCount = 0;
                    tempData.MeanDepth = 0;
                    tempData.SumDepth = 0;
                    tempData.RTCTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                    for (int j = (i - 1) * thisCount; j < i * thisCount; j++)
                    {
                        int startIndex = 0;
                        int endIndex = 0;
                        // RangeStyle 0 uses the 1-based cell numbers directly, truncating any
                        // fraction. RangeStyle 1 converts depths for each ping: with DepthList
                        // 1.0, 1.5, 2.0, 2.5, StartRange 1.4 and endRange 2.2, FindIndex gives 1
                        // and FindLastIndex gives 2, so cells 2 to 3 are used. If no depth reaches
                        // StartRange, startIndex becomes 0, and any other style leaves both
                        // indices 0.
                        if (avgSet.RangeStyle == 0)
                        {
                            startIndex = (int)avgSet.StartRange;
                            endIndex = (int)endRange;
                        }
                        else if (avgSet.RangeStyle == 1)
                        {
                            startIndex = oriData[j].DepthList.FindIndex(x => x >= avgSet.StartRange) + 1;
                            endIndex = oriData[j].DepthList.FindLastIndex(x => x <= endRange) + 1;
                        }
                        LayerAverage(oriData[j], startIndex, endIndex, avgSet.LayerNum, ref tempData);
                    }
                    tempData.RTCTime = oriData[i * thisCount - 1].RTCTime;//将最后一个点的时间赋值给取平均
                    try
                    {
                        tempData.Latitude = FMath.BLtoString(oriData[i * thisCount - 1].Latitude);//将最后一个点的纬度赋值给已经取平均的点
                    }
                    catch
                    {
                        tempData.Latitude = "0";
                    }
                    try
                    {
                        tempData.Longitude = FMath.BLtoString(oriData[i * thisCount - 1].Longitude);//将最后一个点的经度赋值给已经取平均的点
                    }
                    catch
                    {
                        tempData.Longitude = "0";
                    }
                    temp.Add(tempData);
                }
                return temp.ToArray();
            }
            catch { return null; }
        }
        /// <summary>
        /// 按固定时间平均
        /// </summary>
        /// <param name="avgSet"></param>
        /// <param name="oriData"></param>
        /// <returns></returns>
        public ADCPAVGDATA[] CaculateDataAverageByTime(AvgSetting avgSet, ORIDATA[] oriData)
        {
            // Time-based cell averaging with the same two modes and boundary logic as
            // CaculateDataByTime, but feeding LayerAverage instead of the point methods. The end
            // of the cell range is clamped from the first ping as in CaculateDataAverage. An empty
            // line or any exception returns null.
            try
            {
                List<ADCPAVGDATA> temp = new List<ADCPAVGDATA>();
                ADCPAVGDATA tempAvg = new ADCPAVGDATA();
                if (oriData.Length == 0)
                    return null;
                DateTime firstTime = oriData[0].RTCTime;
                DateTime startTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                DateTime endTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                double endRange = avgSet.EndRange;
                if (avgSet.RangeStyle == 0)
                {
                    if (endRange > oriData[0].WN)
                    {
                        endRange = oriData[0].WN;
                    }
                }
                else if (endRange > Math.Round(oriData[0].DepthList[oriData[0].DepthList.Count() - 1], 2))
                {
                    endRange = Math.Round(oriData[0].DepthList[oriData[0].DepthList.Count() - 1], 2);
                }
                for (int i = 0; i < oriData.Length; i++)
                {
                    #region 按整点平均
                    // On-the-hour windows work as in CaculateDataByTime, except that the cell
                    // range is recomputed for every ping inside the window.
                    if (avgSet.IsCheckHour)
                    {
                        if (oriData[i].RTCTime.Minute == 0 && oriData[i].RTCTime.Second == 0)
                        {
                            //找整点均值平均值
                            if (avgSet.TimeStyle == 0)
                            {
                                startTime = oriData[i].RTCTime.AddHours(-avgSet.TimeNum / 2);
                                endTime = oriData[i].RTCTime.AddHours(avgSet.TimeNum / 2);
                            }
                            else if (avgSet.TimeStyle == 1)
                            {
                                startTime = oriData[i].RTCTime.AddMinutes(-avgSet.TimeNum / 2);
                                endTime = oriData[i].RTCTime.AddMinutes(avgSet.TimeNum / 2);
                            }
                            else if (avgSet.TimeStyle == 2)
                            {
                                startTime = oriData[i].RTCTime.AddSeconds(-avgSet.TimeNum / 2);
                                endTime = oriData[i].RTCTime.AddSeconds(avgSet.TimeNum / 2);
                            }
                            tempAvg = new ADCPAVGDATA();
                            tempAvg.SumNum = 0;
                            tempAvg.SumEcell = new List<float[]>();
                            tempAvg.AvgVcell = new List<float[]>();
                            tempAvg.SumBoat = new float[2];
                            tempAvg.AvgBoat = new double[2];
                            tempAvg.ValidCell = 0;
                            tempAvg.DepthPingCount = 0;
                            tempAvg.MeanDepth = 0;
                            tempAvg.SumDepth = 0;
                            tempAvg.RTCTime = oriData[i].RTCTime;
                            try
                            {
                                tempAvg.Latitude = FMath.BLtoString(oriData[i].Latitude);
                            }
                            catch
                            {
                                tempAvg.Latitude = "0";
                            }
                            try
                            {
                                tempAvg.Longitude = FMath.BLtoString(oriData[i].Longitude);
                            }
                            catch
                            {
                                tempAvg.Longitude = "0";
                            }
                            for (int j = 0; j < oriData.Length; j++)
                            {
                                if (oriData[j].RTCTime < startTime)
                                {
                                    continue;
                                }
                                else if (oriData[j].RTCTime > endTime)
                                {
                                    break;
                                }
                                else
                                {
                                    int startIndex = 0;
                                    int endIndex = 0;
                                    if (avgSet.RangeStyle == 0)
                                    {
                                        startIndex = (int)avgSet.StartRange;
                                        endIndex = (int)endRange;
                                    }
                                    else if (avgSet.RangeStyle == 1)
                                    {
                                        startIndex = oriData[j].DepthList.FindIndex(x => x >= avgSet.StartRange) + 1;
                                        endIndex = oriData[j].DepthList.FindLastIndex(x => x <= endRange) + 1;
                                    }
                                    LayerAverage(oriData[j], startIndex, endIndex, avgSet.LayerNum, ref tempAvg);
                                }
                            }
                            temp.Add(tempAvg);
                        }
                    }
                    #endregion
                    #region 固定采样
                    else
                    {
                        // Fixed bins work as in CaculateDataByTime, and TimeNum 0 makes each ping
                        // its own bin.
                        if (avgSet.TimeNum == 0)
                        {
                            firstTime = oriData[i].RTCTime;
                        }
                        while (oriData[i].RTCTime >= firstTime)
                        {
                            startTime = firstTime;
                            if (i != 0)
                            {
                                // The finished bin is stored, then a fresh ADCPAVGDATA with new
                                // lists replaces tempAvg just below, so later pings never touch
                                // the stored one.
                                temp.Add(tempAvg);
                            }
                            //找平均值
                            if (avgSet.TimeStyle == 0)
                            {
                                firstTime = firstTime.AddHours(avgSet.TimeNum);
                            }
                            else if (avgSet.TimeStyle == 1)
                            {
                                firstTime = firstTime.AddMinutes(avgSet.TimeNum);
                            }
                            else if (avgSet.TimeStyle == 2)
                            {
                                firstTime = firstTime.AddSeconds(avgSet.TimeNum);
                            }
                            tempAvg = new ADCPAVGDATA();
                            tempAvg.SumNum = 0;
                            tempAvg.SumEcell = new List<float[]>();
                            tempAvg.AvgVcell = new List<float[]>();
                            tempAvg.SumBoat = new float[2];
                            tempAvg.AvgBoat = new double[2];
                            tempAvg.ValidCell = 0;
                            tempAvg.DepthPingCount = 0;
                            tempAvg.MeanDepth = 0;
                            tempAvg.SumDepth = 0;
                            tempAvg.RTCTime = startTime;
                            tempAvg.Latitude = "0";
                            tempAvg.Longitude = "0";
                            if (avgSet.TimeNum == 0)
                            {
                                break;
                            }
                        }
                        int startIndex = 0;
                        int endIndex = 0;
                        if (avgSet.RangeStyle == 0)
                        {
                            startIndex = (int)avgSet.StartRange;
                            endIndex = (int)endRange;
                        }
                        else if (avgSet.RangeStyle == 1)
                        {
                            startIndex = oriData[i].DepthList.FindIndex(x => x >= avgSet.StartRange) + 1;
                            endIndex = oriData[i].DepthList.FindLastIndex(x => x <= endRange) + 1;
                        }
                        LayerAverage(oriData[i], startIndex, endIndex, avgSet.LayerNum, ref tempAvg);
                        try
                        {
                            tempAvg.Latitude = FMath.BLtoString(oriData[i].Latitude);//将最后一个点的纬度赋值给已经取平均的点
                        }
                        catch
                        {
                            tempAvg.Latitude = "0";
                        }
                        try
                        {
                            tempAvg.Longitude = FMath.BLtoString(oriData[i].Longitude);//将最后一个点的经度赋值给已经取平均的点
                        }
                        catch
                        {
                            tempAvg.Longitude = "0";
                        }
                        // The last bin is emitted here, because no later ping crosses its
                        // boundary.
                        if (i == oriData.Length - 1)
                        {
                            temp.Add(tempAvg);
                        }
                    }
                    #endregion
                }
                return temp.ToArray();
            }
            catch { return null; }
        }
        /// <summary>
        /// 地球水平分量平均值计算
        /// </summary>
        /// <param name="oriData"></param>
        /// <param name="startRange"></param>
        /// <param name="endRange"></param>
        /// <param name="LayerNum"></param>
        /// <param name="temp"></param>
        public void LayerAverage(ORIDATA oriData, int startRange, int endRange, int LayerNum, ref ADCPAVGDATA temp)
        {
            // Folds one ping into the running layer averages. Cells startRange..endRange (1-based)
            // are grouped into blocks of LayerNum, and EnuSpeedArray holds four floats per cell,
            // with u at (c - 1) * 4 and v right after it. With startRange 1, endRange 5 and
            // LayerNum 2, the blocks are cells 1-2, 3-4 and cell 5 alone. Every exception is
            // swallowed, leaving temp as far as it got.
            try
            {
                float[] Vearth = oriData.Vearth;
                List<float[]> layParam = new List<float[]>();
                // ValidCell keeps the largest block count seen across the group's pings.
                int validCellNum = GetAverageValidLayerCount(oriData.ValidCell, startRange, endRange, LayerNum);
                if (validCellNum > temp.ValidCell)
                {
                    temp.ValidCell = validCellNum;
                }
                //按层数合并单元
                for (int layerStart = startRange; layerStart <= endRange; layerStart += LayerNum)
                {
                    // Block entry holding mean u, mean v, and a 0/1 flag for whether any cell in
                    // the block was valid. The value -32768 marks that no value has been set yet.
                    float[] layer = new float[] { -32768.0f, -32768f, 0.0f };
                    int validNum = 0;
                    // A ping without speeds, or a block starting past the end of the array,
                    // returns at once. That ping then adds no layers, boat speed or depth to temp.
                    if (oriData.EnuSpeedArray == null)
                        return;
                    if ((layerStart - 1) * 4 + 4 > oriData.EnuSpeedArray.Count())
                        return;
                    for (int k = 0; k < LayerNum; k++)
                    {
                        // Stops at endRange or at the end of the array, so the last block may hold
                        // fewer than LayerNum cells.
                        if (layerStart + k > endRange || (layerStart + k - 1) * 4 + 4 > oriData.EnuSpeedArray.Count())
                        {
                            break;
                        }
                        float u = oriData.EnuSpeedArray[(layerStart + k - 1) * 4];
                        float v = oriData.EnuSpeedArray[(layerStart + k - 1) * 4 + 1];
                        if (!FMath.IsValid(u) || !FMath.IsValid(v))
                        {
                            continue;
                        }
                        // The first valid cell replaces the sentinel instead of being added to
                        // -32768.
                        if (FMath.IsValid(layer[0]) && FMath.IsValid(layer[1]))
                        {
                            layer[0] += u;
                            layer[1] += v;
                        }
                        else
                        {
                            layer[0] = u;
                            layer[1] = v;
                        }
                        validNum++;
                    }
                    // Averages the block over its valid cells. layer[2] becomes 1, so the block
                    // counts as one ping's contribution when merged below.
                    if (validNum > 0)
                    {
                        layer[0] = layer[0] / validNum;
                        layer[1] = layer[1] / validNum;
                        layer[2]++;
                    }
                    layParam.Add(layer);
                }

                for (int j = 0; j < layParam.Count; j++)
                {
                    // Entry j always stands for the j-th block of the range. A new block is
                    // appended, and a stored invalid entry is replaced outright. Two valid entries
                    // are summed, with the ping count in [2] increased. An invalid new block
                    // leaves a valid stored entry as it is.
                    if (temp.SumEcell.Count < j + 1)
                    {
                        temp.SumEcell.Add(layParam[j]);
                    }
                    else if (!FMath.IsValid(temp.SumEcell[j][0]))
                    {
                        temp.SumEcell[j] = layParam[j];
                    }
                    else if (FMath.IsValid(layParam[j][0]))
                    {
                        temp.SumEcell[j][0] += layParam[j][0];
                        temp.SumEcell[j][1] += layParam[j][1];
                        temp.SumEcell[j][2]++;
                    }

                    // Averages block j from its sums. Speed is sqrt(U² + V²) and direction is
                    // atan2(V, U) in degrees, in the range (0, 360]: U 3 and V 4 give speed 5,
                    // while U 1 and V 0 give angle 0, which becomes 360. Without a valid sum, both
                    // values stay -32768.
                    float[] val1 = new float[] { -32768.0f, -32768f };
                    if (FMath.IsValid(temp.SumEcell[j][0]))
                    {
                        float Uavg = temp.SumEcell[j][0] / temp.SumEcell[j][2];
                        float Vavg = temp.SumEcell[j][1] / temp.SumEcell[j][2];
                        val1[0] = (float)Math.Pow((Uavg * Uavg + Vavg * Vavg), 0.5);
                        double val2 = Math.Atan2(Vavg, Uavg) * 180 / Math.PI;
                        val1[1] = val2 > 0 ? (float)val2 : (float)(val2 + 360);
                    }
                    // AvgVcell is kept parallel to SumEcell: overwritten at the same index, or
                    // appended.
                    if (temp.AvgVcell.Count >= j + 1)
                    {
                        temp.AvgVcell[j] = val1;
                    }
                    else
                    {
                        temp.AvgVcell.Add(val1);
                    }
                }

                //船速平均
                if (FMath.IsValid(Vearth[0]) && FMath.IsValid(Vearth[1]))
                {
                    // Boat velocity is averaged across pings from its summed components, with
                    // direction mapped to (0, 360] as for the layers. Pings with an invalid
                    // component are skipped.
                    temp.SumBoat[0] += Vearth[0];
                    temp.SumBoat[1] += Vearth[1];
                    temp.SumNum++;
                    float Uavg = temp.SumBoat[0] / temp.SumNum;
                    float Vavg = temp.SumBoat[1] / temp.SumNum;
                    temp.AvgBoat[0] = Math.Pow((Uavg * Uavg + Vavg * Vavg), 0.5);
                    double val = Math.Atan2(Vavg, Uavg) * 180 / Math.PI;
                    temp.AvgBoat[1] = val > 0 ? val : val + 360;
                }
                // Hmean values at or below -327.6 are treated as missing and left out of the depth
                // mean.
                float ADCPDepth = oriData.Hmean;
                //平均深度计算
                if (ADCPDepth > -327.6)
                {
                    temp.SumDepth += ADCPDepth;
                    temp.DepthPingCount++;
                }
                if (temp.DepthPingCount > 0)
                {
                    temp.MeanDepth = temp.SumDepth / temp.DepthPingCount;
                }
            }
            catch { }
        }

        // 求有效层数
        int GetAverageValidLayerCount(int validCell, int startRange, int endRange, int layerNum)
        {
            // Counts blocks of layerNum among cells startRange..min(validCell, endRange). For
            // example, validCell 10, startRange 3, endRange 20 and layerNum 4 give ceil(8 / 4) =
            // 2, while layerNum 3 gives ceil(8 / 3) = 3. Non-positive inputs or an empty range
            // give 0.
            if (validCell <= 0)
                return 0;
            if (layerNum <= 0)
                return 0;
            if (startRange > endRange)
                return 0;
            int lastCell = Math.Min(validCell, endRange);
            if (lastCell < startRange)
                return 0;
            return (int)Math.Ceiling((double)(lastCell - startRange + 1) / layerNum);
        }
        /// <summary>
        /// 计算测量值
        /// </summary>
        /// <param name="oriData"></param>
        /// <param name="tempVel"></param>
        public void AverageThreeSpeed(ORIDATA oriData, ref ADCPTEMPVEL tempVel)
        {
            // Three-point method at 0, 0.5 and 1.0 of the depth: slots 0-2, then the vertical
            // average in slot 3 and the boat velocity in slot 4.
            AverageLayerSpeed(oriData, ref tempVel, new float[] { 0, 0.5f, 1.0f });
        }

        /// <summary>
        /// 五点法: velocities at 0, 0.2, 0.6, 0.8 and 1.0 of the depth (slots 0-4), then the vertical
        /// average (5) and the boat velocity (6).
        /// </summary>
        public void AverageFiveSpeed(ORIDATA oriData, ref ADCPTEMPVEL tempVel)
        {
            AverageLayerSpeed(oriData, ref tempVel, new float[] { 0, 0.2f, 0.6f, 0.8f, 1.0f });
        }

        /// <summary>
        /// 六点法: velocities at 0, 0.2, 0.4, 0.6, 0.8 and 1.0 of the depth (slots 0-5), then the
        /// vertical average (6) and the boat velocity (7).
        /// </summary>
        public void AverageSixSpeed(ORIDATA oriData, ref ADCPTEMPVEL tempVel)
        {
            AverageLayerSpeed(oriData, ref tempVel, new float[] { 0, 0.2f, 0.4f, 0.6f, 0.8f, 1.0f });
        }

        /// <summary>
        /// The n-point layer method for the depth fractions mxs: slot i holds point i, slot n the
        /// vertical average and slot n + 1 the boat velocity.
        /// </summary>
        void AverageLayerSpeed(ORIDATA oriData, ref ADCPTEMPVEL tempVel, float[] mxs)
        {
            // Adds one ping to the accumulator and recomputes every slot's averages at once, so
            // the accumulator is complete after any ping. The slot arrays need at least n + 2
            // entries; the 8-element arrays the callers create fit n up to 6.
            int n = mxs.Length;
            float[] UArray = new float[n];
            float[] VArray = new float[n];
            float sumU = 0;
            float sumV = 0;
            int ValidNumber = 0;
            int lastCell = 0;
            // Rows of four per cell, with u in [0] and v in [1].
            float[][] oriVel = TransferArray(oriData.EnuSpeedArray, 4);
            float ADCPDepth = oriData.Hmean;
            float minDepth = 0;
            // GetMinBottomDepth sorts oriData.Depth in place, so the ping's own Depth array is
            // reordered for any later reader.
            GetMinBottomDepth(oriData.Depth, out minDepth);
            // Cell geometry: DF 0.5 and WS 0.5 give a top of 0.25. A minimum bottom depth of 10
            // gives bottomBlank 9.4, and cellCount is floor((9.4 - 0.25) / 0.5) = 18.
            float topBlank = (float)(oriData.DF - 0.5 * oriData.WS);
            float bottomBlank = BottomBlank(minDepth, 0f);
            int cellCount = RealCellNumsPP(topBlank, bottomBlank, oriData.WS);
            if (cellCount > 0)
            {
                //各点流速
                for (int i = 0; i < n; i++)
                {
                    // Each point depth d = mxs[i] * Hmean is matched to a cell, scanning from the
                    // cell the previous point used, which relies on mxs being ascending. A d at or
                    // above the surface side of topBlank takes cell 0, a d in (topBlank + cell *
                    // WS, topBlank + (cell + 1) * WS] takes that cell, and a d past bottomBlank
                    // takes the last cell. With Hmean 10 and the geometry above, fraction 0.2
                    // gives d = 2.0 in cell 3 (1.75 to 2.25), and fraction 1.0 gives d = 10 in
                    // cell 17.
                    for (int cell = lastCell; cell < cellCount; cell++)
                    {
                        if (mxs[i] * ADCPDepth <= topBlank)
                        {
                            UArray[i] = oriVel[0][0];
                            VArray[i] = oriVel[0][1];
                            lastCell = cell;
                            break;
                        }
                        if (mxs[i] * ADCPDepth > topBlank + cell * oriData.WS && mxs[i] * ADCPDepth <= topBlank + (cell + 1) * oriData.WS)
                        {
                            UArray[i] = oriVel[cell][0];
                            VArray[i] = oriVel[cell][1];
                            lastCell = cell;
                            break;
                        }
                        // This case does not break, but no later cell can match a depth past
                        // bottomBlank, so the last cell stays chosen. A d between the last full
                        // cell and bottomBlank matches no branch, and the slot keeps its initial
                        // 0.
                        if (mxs[i] * ADCPDepth > bottomBlank)
                        {
                            UArray[i] = oriVel[cellCount - 1][0];
                            VArray[i] = oriVel[cellCount - 1][1];
                            lastCell = cell;
                        }
                    }
                    // Only values above -32.76 count. Slot i sums persist across pings and are
                    // divided in the final loop.
                    if (UArray[i] > -32.76 && VArray[i] > -32.76)
                    {
                        tempVel.SumNum[i]++;
                        tempVel.SumVX[i] = tempVel.SumVX[i] + UArray[i];
                        tempVel.SumVY[i] = tempVel.SumVY[i] + VArray[i];
                    }
                }

                //垂线平均流速和方向
                for (int i = 0; i < cellCount; i++)
                {
                    // Vertical average of this ping: the mean u and v over all valid cells, added
                    // to slot n as one more ping.
                    if (oriVel[i][0] > -32.76 && oriVel[i][1] > -32.76)
                    {
                        ValidNumber++;
                        sumU += oriVel[i][0];
                        sumV += oriVel[i][1];
                    }
                }
                if (ValidNumber > 0)
                {
                    float Ux = sumU / ValidNumber;
                    float Vy = sumV / ValidNumber;
                    double vd = Math.Pow((Ux * Ux + Vy * Vy), 0.5);
                    double angle = Math.Atan2(Vy, Ux) * 180 / Math.PI;
                    double di = angle > 0 ? angle : angle + 360;
                    tempVel.SumNum[n] = tempVel.SumNum[n] + 1;
                    tempVel.SumVX[n] = tempVel.SumVX[n] + Ux;
                    tempVel.SumVY[n] = tempVel.SumVY[n] + Vy;
                    tempVel.SumV[n] = tempVel.SumV[n] + vd;
                    tempVel.SumVd[n] = tempVel.SumVd[n] + di;
                }

                //合速度
                if (oriData.Vearth[0] > -32.76 && oriData.Vearth[1] > -32.76)
                {
                    // Boat velocity components go to slot n + 1 under the same validity threshold.
                    float Us = oriData.Vearth[0];
                    float Vs = oriData.Vearth[1];
                    double vs = Math.Pow((Us * Us + Vs * Vs), 0.5);
                    double angle = Math.Atan2(Vs, Us) * 180 / Math.PI;
                    double vsi = angle > 0 ? angle : angle + 360;
                    tempVel.SumNum[n + 1] = tempVel.SumNum[n + 1] + 1;
                    tempVel.SumVY[n + 1] = tempVel.SumVY[n + 1] + Vs;
                    tempVel.SumVX[n + 1] = tempVel.SumVX[n + 1] + Us;
                    tempVel.SumV[n + 1] = tempVel.SumV[n + 1] + vs;
                    tempVel.SumVd[n + 1] = tempVel.SumVd[n + 1] + vsi;
                }
            }

            //各点平均值
            for (int i = 0; i < n + 2; i++)
            {
                // Recomputes every slot from its component sums, and a slot with no valid pings
                // gets 0 for u, v, speed and direction. Direction uses atan2(v, u) mapped to (0,
                // 360], so an exact 0 angle reads 360.
                float u = 0;
                float v = 0;
                double vel = 0;
                double dir = 0;
                if (tempVel.SumNum[i] > 0)
                {
                    u = tempVel.SumVX[i] / tempVel.SumNum[i];
                    v = tempVel.SumVY[i] / tempVel.SumNum[i];
                    vel = Math.Pow((u * u + v * v), 0.5);
                    double angle = Math.Atan2(v, u) * 180 / Math.PI;
                    dir = angle > 0 ? angle : angle + 360;
                }
                tempVel.Vdlx[i] = u;
                tempVel.Vdly[i] = v;
                tempVel.Vsix[i] = vel;
                tempVel.Dsix[i] = dir;
            }

            //平均深度计算
            if (ADCPDepth > -327.6)
            {
                // Depth mean over the pings whose Hmean is above -327.6. The sums live in the
                // accumulator, so MeanDepth tracks the whole group, and this step runs even when
                // cellCount is 0.
                tempVel.SumDepth += ADCPDepth;
                tempVel.DepthPingCount++;
            }
            if (tempVel.DepthPingCount > 0)
            {
                tempVel.MeanDepth = tempVel.SumDepth / tempVel.DepthPingCount;
            }
        }

        /// <summary>
        /// 将一维转成二维
        /// </summary>
        /// <param name="oriData"></param>
        /// <param name="length">每行的长度</param>
        /// <returns></returns>
        float[][] TransferArray(float[] oriData, int length)
        {
            // Splits the flat array into rows of the given length, dropping leftover elements that
            // do not fill a row; 1200 floats with length 4 give 300 rows. A null input returns
            // null.
            float[][] temp;
            try
            {
                int row = oriData.Length / length;
                temp = new float[row][];
                for (int i = 0; i < row; i++)
                {
                    temp[i] = new float[length];
                    for (int j = 0; j < length; j++)
                    {
                        if (i * length + j < oriData.Length)
                        {
                            temp[i][j] = oriData[i * length + j];
                        }
                        else
                        {
                            temp[i][j] = 0;
                        }
                    }
                }
                return temp;
            }
            catch { return null; }
        }

        /// <summary>
        /// Mean of the first four depth values above -327.6. It returns 0 when none qualifies, or
        /// when the array is too short and the read throws.
        /// </summary>
        public void GetAverageBottomDepth(float[] depth, out float Hmean)
        {
            try
            {
                float val = 0;
                int _num = 0;
                for (int i = 0; i < 4; i++)
                {
                    if (depth[i] > -327.6)
                    {
                        val += depth[i];
                        _num++;
                    }
                }
                if (_num != 0)
                {
                    Hmean = val / _num;
                }
                else
                {
                    Hmean = 0;
                }
                   
            }
            catch { Hmean = 0; }
        }

        /// <summary>
        /// Sorts Depth ascending in place, then takes the first of the four lowest values above
        /// -327.6. Depths 12.1, -32768, 11.8, 12.5 sort to -32768, 11.8, 12.1, 12.5 and give 11.8,
        /// and with no valid value Hmin is 0. An array shorter than four throws unless a valid
        /// value comes first.
        /// </summary>
        public void GetMinBottomDepth(float[] Depth, out float Hmin)
        {
            Array.Sort(Depth);
            int i = 0;
            for (; i < 4; i++)
            {
                if (Depth[i] > -327.6)
                {
                    break;
                }
            }
            if ( i < 4)
            {
                Hmin = Depth[i];
            }
            else
            {
                Hmin = 0;
            }
        }
        /// <summary>
        /// AverageLayerSpeed passes 0 for ADCPDepth, so Hmin 10 gives 9.4.
        /// </summary>
        public float BottomBlank(float Hmin, float ADCPDepth)
        {
            return (float)(0.94 * Hmin + ADCPDepth);
        }
        /// <summary>
        /// Whole cells between the two blanks, rounded down. A bottom above the top gives a count
        /// of 0 or less, which AverageLayerSpeed treats as no cells.
        /// </summary>
        int RealCellNumsPP(float topBlank, float bottomBlank, float ws)
        {
            return (int)Math.Floor((bottomBlank - topBlank) / ws);
        }
        
        #region COMMON COMPUTE FUNCTIONS


        /// <summary>
        /// Builds one ten-column text row per cell, counting cells from the first ping's DepthList.
        /// Column 0 is the 1-based cell number, 1 the mean depth (F4), 2 the mean of Mcell[4i]
        /// (F2), and 3 the mean of Mcell[4i + 1] (F4). Column 4 is the sum of Mcell[4i + 2] over
        /// the pings listed in lastIndex, and columns 5-9 stay empty. An empty oriData list throws
        /// on the first line.
        /// </summary>
        public void PingsLayerAverage(List<ORIDATA> oriData,List<int> lastIndex, ref List<string[]> values)
        {
            int layerCount = oriData[0].DepthList.Count;
            for (int i = 0; i < layerCount; i++)
            {
            
                string[] param = new string[] { "", "", "", "", "", "", "", "", "", "" };
                #region 分层
                param[0] = (i + 1).ToString();
                #endregion
                // Pings whose list is too short contribute -32768, which GetAverage drops. If no
                // ping has a value, the -32768 result fails IsValid after the round trip through
                // text and the column is left blank.
                param[1] = GetAverage(oriData.Select(x => x.DepthList != null && x.DepthList.Count() >= i + 1 ? x.DepthList[i] : -32768f).ToList()).ToString("F4");
                if (!FCollector.Functions.FMath.IsValid(Convert.ToSingle(param[1])))
                {
                    param[1] = "";
                }
                // A ping's Mcell counts only when it is long enough for the index read. Missing
                // values become -32768 and are skipped, as are invalid readings.
                param[2] = GetAverage(oriData.Select(x => x.Mcell.Length > 4 * i + 1 ? x.Mcell[4 * i] : -32768f).ToList()).ToString("F2");
                if (!FCollector.Functions.FMath.IsValid(Convert.ToSingle(param[2])))
                {
                    param[2] = "";
                }
                param[3] = GetAverage(oriData.Select(x => x.Mcell.Length > 4 * i + 2 ? x.Mcell[4 * i + 1] : -32768f).ToList()).ToString("F4");
                if (!FCollector.Functions.FMath.IsValid(Convert.ToSingle(param[3])))
                {
                    param[3] = "";
                }
                #region 有效电导率数量
                int validNum = 0;
                // Counts come only from the pings at the indices in lastIndex, not from all pings.
                // Each contributes Mcell[4i + 2] truncated to int, or 0 if its Mcell is too short.
                foreach (var item in lastIndex)
                {
                    validNum += oriData[item].Mcell.Length > 4 * i + 2 ? (int)oriData[item].Mcell[4 * i + 2] : 0;
                }
                param[4] = validNum.ToString();
                #endregion
                values.Add(param);
            }
        }

        /// <summary>
        /// Mean of the values that pass FMath.IsValid, or -32768 when none do, including for an
        /// empty list.
        /// </summary>
        private float GetAverage(List<float> data)
        {
            float returnValue = -32768f;
            List<float> newData = data.Where(t => FMath.IsValid(t)).ToList();
            if (newData.Count == 0 || newData == null)
            {
                return returnValue;
            }
            returnValue = newData.Average();
            return returnValue;
        }
        /// <summary>
        /// True when the point lies strictly closer than CtrlRange to any point in the list, with
        /// distance from CoordConvert.GetDistanceByBL, so CtrlRange must be in that method's unit.
        /// If the manager has no control points at all, every point passes, whatever list is given.
        /// </summary>
        private bool JudgeSurveyPointInRange(brateZaPoint point, List<brateZaPoint> points)
        {
            if (brateZaManager.CurParaSet.CtrlPoints.Count <= 0)
            {
                return true;
            }
            bool returnValue = false;
            float radius = brateZaManager.CurParaSet.CtrlRange;
            CoordConvert convert = new CoordConvert();
            foreach (brateZaPoint pc in points)
            {
                double distance = convert.GetDistanceByBL(point, pc);
                //判断是否在当前经纬度附近
                if (radius > distance)
                {
                    returnValue = true;
                    break;
                }
            }
            return returnValue;
        }
        /// <summary>
        /// Merges a non-empty list of pings into one line holding a single ping. Settings,
        /// position, time and DepthList come from the last ping, and DepthList is shared by
        /// reference rather than copied. Hmean, the four Vearth and Depth values, and the first WN
        /// cells of EnuSpeedArray are averages over valid values, while Disline is the last valid
        /// one. All other fields keep their defaults.
        /// </summary>
        private iPSurveyLine LineDataCaculate(List<ORIDATA> oriData)
        {
            iPSurveyLine resultLine = new iPSurveyLine();
            ORIDATA item = new ORIDATA();
            int thisCount = oriData.Count;
            item.cacuType = oriData[thisCount - 1].cacuType;
            item.WN = oriData[thisCount - 1].WN;
            item.WS = oriData[thisCount - 1].WS;
            item.DF = oriData[thisCount - 1].DF;
            item.Latitude = oriData[thisCount - 1].Latitude;
            item.Longitude = oriData[thisCount - 1].Longitude;
            item.DepthList = oriData[thisCount - 1].DepthList;
            item.RTCTime = oriData[thisCount - 1].RTCTime;
            #region 计算其余值的均值
            item.Hmean = GetAverage(oriData.Select(x => x.Hmean).ToList());
            item.Disline = GetValid(oriData.Select(x => x.Disline).ToList());
            item.Vearth = new float[4];
            item.Depth = new float[4];
            for (int i = 0; i < 4; i++)
            {
                // ToList runs each query inside the iteration, so the captured i is the current
                // index. Every ping needs at least four Vearth and Depth entries.
                item.Vearth[i] = GetAverage(oriData.Select(t => t.Vearth[i]).ToList());
                item.Depth[i] = GetAverage(oriData.Select(t => t.Depth[i]).ToList());
            }
            #endregion
            // Room for 300 cells of four values. Cells beyond the last ping's WN stay 0, WN must
            // not exceed 300, and each source ping needs at least 4 * WN speed values.
            item.EnuSpeedArray = new float[1200];
            for (int i = 0; i < item.WN; i++)
            {
                item.EnuSpeedArray[4 * i] = GetAverage(oriData.Select(t => t.EnuSpeedArray[4 * i]).ToList());
                item.EnuSpeedArray[4 * i + 1] = GetAverage(oriData.Select(t => t.EnuSpeedArray[4 * i + 1]).ToList());
                item.EnuSpeedArray[4 * i + 2] = GetAverage(oriData.Select(t => t.EnuSpeedArray[4 * i + 2]).ToList());
                item.EnuSpeedArray[4 * i + 3] = GetAverage(oriData.Select(t => t.EnuSpeedArray[4 * i + 3]).ToList());
            }
            resultLine.oriData.Add(item);
            return resultLine;
        }
        /// <summary>
        /// Last value in list order that passes FMath.IsValid, or -32768 when there is none.
        /// </summary>
        static float GetValid(List<float> data)
        {
            float returnValue = -32768f;
            List<float> newData = data.Where(t => FMath.IsValid(t)).ToList();
            if (newData.Count == 0 || newData == null)
            {
                return returnValue;
            }
            returnValue = newData[newData.Count - 1];
            return returnValue;
        }
        #endregion
        #endregion
    }
}
