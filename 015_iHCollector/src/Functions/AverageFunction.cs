/*
 * Averages a batch of ping records into a single record and formats the header line and result
 * line of an averages text file. AverageCalculate takes descriptive fields from the last counted
 * ping. It averages the attitude, sound velocity, temperature and per-cell arrays through
 * GetAverage, which skips invalid samples and yields -32768 when none remain. GetAVGFileHead joins
 * file, instrument and global iHFlowSys.Param settings into a comma-separated line, and it sets
 * startIndex as a side effect. GetAVGFileBody writes the current result together with the spread
 * of the X and Y velocities around their means.
 */
using FCollector.DataStruct;
using FCollector.Functions;
using iHCollector.DataStruct;
using iHDataProcess;
using System;
using System.Collections.Generic;
using System.Linq;

namespace iHCollector.Functions
{
    public class AverageFunction
    {
        /// <summary>
        /// Set only by GetAVGFileHead: the position of the last match of the current result's start
        /// time, in "G" format, within the header text, or -1 when that text does not appear.
        /// </summary>
        public int startIndex;
        /// <summary>
        /// 均值计算，pingNum有效ping次数
        /// </summary>
        /// <param name="HPD0Infos"></param>
        /// <param name="pingNum"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public HPD0Info AverageCalculate(List<HPD0Info> HPD0Infos, int pingNum)
        {
            // pingNum picks the reference record at index pingNum - 1, so pingNum must be at least
            // 1; zero makes the list index -1 and the indexer throws.
            HPD0Info mHPD0Info = new HPD0Info();
            // With one ping there is nothing to average, so a clone of the first record is
            // returned unchanged.
            if (pingNum == 1)
            {
                mHPD0Info = (HPD0Info)HPD0Infos[pingNum - 1].Clone();
                return mHPD0Info;
            }
            // Identity, timing, draft, salinity and voltage fields come from the last counted ping
            // rather than being averaged.
            mHPD0Info.Header = HPD0Infos[pingNum - 1].Header;
            mHPD0Info.FixedLeader = HPD0Infos[pingNum - 1].FixedLeader;
            mHPD0Info.PD0VariableLeader.PingNum = HPD0Infos[pingNum - 1].PD0VariableLeader.PingNum;     //ping次数
            mHPD0Info.PD0VariableLeader.RTCTime = HPD0Infos[pingNum - 1].PD0VariableLeader.RTCTime;     //RTC时间
            // The averages read every element of HPD0Infos, while the cell count below and the
            // copied fields use only the first pingNum records.
            mHPD0Info.PD0VariableLeader.SoundVelocity = GetAverage(HPD0Infos.Select(t => t.PD0VariableLeader.SoundVelocity).ToList());//音速
            mHPD0Info.PD0VariableLeader.TransducerDraft = HPD0Infos[pingNum - 1].PD0VariableLeader.TransducerDraft;//换能器吃水
            mHPD0Info.PD0VariableLeader.HeadingInner = GetAverage(HPD0Infos.Select(t => t.PD0VariableLeader.HeadingInner).ToList());//航向
            //俯仰
            mHPD0Info.PD0VariableLeader.Pitch = GetAverage(HPD0Infos.Select(t => t.PD0VariableLeader.Pitch).ToList());//倾角
            //横滚
            mHPD0Info.PD0VariableLeader.Roll = GetAverage(HPD0Infos.Select(t => t.PD0VariableLeader.Roll).ToList());//横滚
            mHPD0Info.PD0VariableLeader.Salinity = HPD0Infos[pingNum - 1].PD0VariableLeader.Salinity;//盐度
            mHPD0Info.PD0VariableLeader.Temperature = GetAverage(HPD0Infos.Select(t => t.PD0VariableLeader.Temperature).ToList());//温度
            mHPD0Info.PD0VariableLeader.Voltage = HPD0Infos[pingNum - 1].PD0VariableLeader.Voltage;//电压
            // The lists are emptied so that they hold only the averaged cells added in the loop
            // below.
            mHPD0Info.RelativeVelocity.velocityList.Clear();
            mHPD0Info.Relevance.relevanceList.Clear();
            mHPD0Info.EchoIntensity.intensityList.Clear();
            List<int> cellCounts = new List<int>();
            for (int pingIndex = 0; pingIndex < pingNum; pingIndex++)
            {
                cellCounts.Add(HPD0Infos[pingIndex].RelativeVelocity.Velocity.Length);
            }
            // The output keeps only as many cells as the shortest ping; for example, pings with
            // 30, 28 and 30 cells give 28 averaged cells.
            int minCellCount = cellCounts.Min();
            for (int cellIndex = 0; cellIndex < minCellCount; cellIndex++)
            {
                DepthCellStruct mDepthCell = new DepthCellStruct();
                // Velocities are rounded to 3 decimals. A cell with no valid samples keeps the
                // -32768 marker, because rounding leaves it unchanged.
                mDepthCell.Cell1 = (float)Math.Round(GetAverage(HPD0Infos.Select(t => t.RelativeVelocity.Velocity[cellIndex].Cell1).ToList()),3);
                mDepthCell.Cell2 = (float)Math.Round(GetAverage(HPD0Infos.Select(t => t.RelativeVelocity.Velocity[cellIndex].Cell2).ToList()),3);
                mDepthCell.Cell3 = (float)Math.Round(GetAverage(HPD0Infos.Select(t => t.RelativeVelocity.Velocity[cellIndex].Cell3).ToList()),3);
                mDepthCell.Cell4 = (float)Math.Round(GetAverage(HPD0Infos.Select(t => t.RelativeVelocity.Velocity[cellIndex].Cell4).ToList()),3);
                mHPD0Info.RelativeVelocity.velocityList.Add(mDepthCell);

                mDepthCell = new DepthCellStruct();
                // Correlation and echo intensity are rounded to whole numbers with Math.Round's
                // default to-even midpoint rule, so an average of 2.5 becomes 2.
                mDepthCell.Cell1 = (float)Math.Round(GetAverage(HPD0Infos.Select(t => t.Relevance.Relevances[cellIndex].Cell1).ToList()));
                mDepthCell.Cell2 = (float)Math.Round(GetAverage(HPD0Infos.Select(t => t.Relevance.Relevances[cellIndex].Cell2).ToList()));
                mDepthCell.Cell3 = (float)Math.Round(GetAverage(HPD0Infos.Select(t => t.Relevance.Relevances[cellIndex].Cell3).ToList()));
                mDepthCell.Cell4 = (float)Math.Round(GetAverage(HPD0Infos.Select(t => t.Relevance.Relevances[cellIndex].Cell4).ToList()));
                mHPD0Info.Relevance.relevanceList.Add(mDepthCell);

                mDepthCell = new DepthCellStruct();
                mDepthCell.Cell1 = (float)Math.Round(GetAverage(HPD0Infos.Select(t => t.EchoIntensity.Intensity[cellIndex].Cell1).ToList()));
                mDepthCell.Cell2 = (float)Math.Round(GetAverage(HPD0Infos.Select(t => t.EchoIntensity.Intensity[cellIndex].Cell2).ToList()));
                mDepthCell.Cell3 = (float)Math.Round(GetAverage(HPD0Infos.Select(t => t.EchoIntensity.Intensity[cellIndex].Cell3).ToList()));
                mDepthCell.Cell4 = (float)Math.Round(GetAverage(HPD0Infos.Select(t => t.EchoIntensity.Intensity[cellIndex].Cell4).ToList()));
                mHPD0Info.EchoIntensity.intensityList.Add(mDepthCell);
            }
            // Availability and SurfaceTrackStatus are also taken from the last counted ping.
            mHPD0Info.Availability = HPD0Infos[pingNum - 1].Availability;
            mHPD0Info.SurfaceTrackStatus = HPD0Infos[pingNum - 1].SurfaceTrackStatus;
            return mHPD0Info;
        }

        /// <summary>
        /// 计算平均值
        /// </summary>
        /// <param name="data"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private float GetAverage(List<float> data)
        {
            // -32768 is the result when no sample passes FMath.IsValid.
            float average = -32768f;
            // Invalid samples are dropped before averaging; for example, {1.0, invalid, 3.0}
            // averages to 2.0 rather than being pulled off by the invalid value.
            var validData = data.Where(t => FMath.IsValid(t)).ToList();
            if (validData.Count == 0 || validData == null)
            {
                return average;
            }
            average = validData.Average();
            return average;
        }

        /// <summary>
        /// 获取平均值文件文件头
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetAVGFileHead(string fileName, HFlowInfo flowinfo, string startTime, string endTime)
        {
            // Fields in order: file name, frequency label, ZADCP, start and end time, WS, WN, the
            // product of AverageInterval and DataGroupInterval (10 × 2 gives "20.0"), start and
            // end cell, first and last distance, three area coefficients and three coefficients.
            // DistanceList must be non-empty or the indexing throws.
            string head = "文件名:" + fileName + "," +
                    Frequency((flowinfo.OriPD0Data.FixedLeader.SystemMode.WorkFrequency)) + "," +
                    iHFlowSys.Param.ZADCP.ToString("0.000") + "," +
                    startTime + "," +
                    endTime + "," +
                    flowinfo.SysParaSet.WS.ToString("0.000") + "," +
                    flowinfo.SysParaSet.WN.ToString("0.0") + "," +
                    (iHFlowSys.Param.AverageInterval * iHFlowSys.Param.DataGroupInterval).ToString("0.0") + "," +
                    iHFlowSys.Param.StartCell.ToString("0.0") + "," +
                    iHFlowSys.Param.EndCell.ToString("0.0") + "," +
                    flowinfo.DistanceList[0].ToString("0.000") + "," +
                    flowinfo.DistanceList[flowinfo.DistanceList.Count - 1].ToString("0.000") + "," +
                    iHFlowSys.Param.AreaCoff1.ToString("0.0000") + "," +
                    iHFlowSys.Param.AreaCoff2.ToString("0.0000") + "," +
                    iHFlowSys.Param.AreaCoff3.ToString("0.0000") + "," +
                    iHFlowSys.Param.Coeff1.ToString("0.0000") + "," +
                    iHFlowSys.Param.Coeff2.ToString("0.0000") + "," +
                    iHFlowSys.Param.Coeff3.ToString("0.0000") +
                    "\n";
            // The search finds a match only if the startTime or endTime argument contains the
            // result's start time in the same "G" text; otherwise startIndex is -1.
            startIndex = head.LastIndexOf(flowinfo.CurHResultData.StartTime.ToString("G"));
            return head;
        }

        /// <summary>
        /// Turns the instrument's work-frequency enum into the label written in the header. 平台
        /// becomes "未知", and any value without its own case falls back to the same "300kHz-AN"
        /// label as f_300k.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string Frequency(FrequencyType type)
        {
            string result = "";
            switch (type)
            {
                case FrequencyType.平台:
                    result = "未知";
                    break;
                case FrequencyType.f_300k:
                    result = "300kHz-AN";
                    break;
                case FrequencyType.f_1200k:
                    result = "1200kHz-AC";
                    break;
                case FrequencyType.f_600k:
                    result = "600kHz-AH";
                    break;
                case FrequencyType.f_2400k:
                    result = "2400kHz-AK";
                    break;
                case FrequencyType.f_500k:
                    result = "500kHz-AH";
                    break;
                default:
                    result = "300kHz-AN";
                    break;
            }
            return result;
        }

        /// <summary>
        /// 获取均值文件模型
        /// </summary>
        /// <param name="flowinfo"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetAVGFileBody(HFlowInfo flowinfo)
        {
            // Squared deviations and counts are kept separately for X and Y, because either
            // component can be invalid on its own in a given sample.
            double velsum_x = 0;
            double velsum_y = 0;
            int validVelSumX = 0;
            int validVelSumY = 0;
            string std_x;
            string std_y;

            for (int i = 0; i < flowinfo.CurHResultData.AllVelData.Length; i++)
            {
                // Only valid samples contribute; the reference mean is the already computed
                // CurHResultData.VelX or VelY, not a mean recomputed here.
                if (FMath.IsValid(flowinfo.CurHResultData.AllVelData[i].VelX))
                {
                    velsum_x += Math.Pow((flowinfo.CurHResultData.AllVelData[i].VelX - flowinfo.CurHResultData.VelX), 2);
                    validVelSumX++;
                }
                if (FMath.IsValid(flowinfo.CurHResultData.AllVelData[i].VelY))
                {
                    velsum_y += Math.Pow((flowinfo.CurHResultData.AllVelData[i].VelY - flowinfo.CurHResultData.VelY), 2);
                    validVelSumY++;
                }
            }
            // Population standard deviation, dividing by the count: X samples 1 and 3 around a
            // mean of 2 give sqrt((1+1)/2) = "1.0000". With no valid samples the double division
            // is 0/0, so NaN is formatted into the line.
            std_x = (Math.Sqrt(velsum_x / validVelSumX)).ToString("0.0000");
            std_y = (Math.Sqrt(velsum_y / validVelSumY)).ToString("0.0000");
            // Fields in order: ping count, start time, total flow, area, average velocity, level,
            // mean X and Y velocity, their spreads, first and last distance, and the width between
            // them.
            string linedata = "结果:," +
                 flowinfo.CurHResultData.PingNum.ToString("0") + "," +
                flowinfo.CurHResultData.StartTime.ToString("G") + "," +
                flowinfo.CurHResultData.TotalFlow.ToString("0.000") + "," +
                flowinfo.CurHResultData.CurArea.ToString("0.000") + "," +
                flowinfo.CurHResultData.CurAverageVel.ToString("0.000") + "," +
                flowinfo.CurHResultData.CurLevel.ToString("0.000") + "," +
                flowinfo.CurHResultData.VelX.ToString("0.0000") + "," +
                flowinfo.CurHResultData.VelY.ToString("0.0000") + "," +
                std_x + "," +
                std_y + "," +
                flowinfo.DistanceList[0].ToString("0.000") + "," +
                flowinfo.DistanceList[flowinfo.DistanceList.Count - 1].ToString("0.000") + "," +
                (flowinfo.DistanceList[flowinfo.DistanceList.Count - 1] - flowinfo.DistanceList[0]).ToString("0.000") +
                "\n";
            return linedata;
        }
    }
}
