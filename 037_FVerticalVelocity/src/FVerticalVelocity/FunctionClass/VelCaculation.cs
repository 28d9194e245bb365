/*
 * Turns the raw ADCP samples taken at each vertical of a river cross-section into VerticalData
 * records, and combines those records into a total discharge for the section. GetVelticalDatas
 * merges the samples of one vertical and fills in settings read from the shared IFlowSys state.
 * FlowMain then walks the ordered verticals with either the mean-section or mid-section method,
 * writing Wide, Area and FlowData back onto the verticals it is given. The string helpers at the
 * end round depths, speeds and discharges for display.
 */
using FCollector.DataStruct;
using FCollector.Functions;
using FSurveyLib;
using FVerticalVelocity.DataStruct;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace FVerticalVelocity.FunctionClass
{
    public static class VelCaculation
    {
        //构建VerticalData数据
        public static VerticalData GetVelticalDatas(int index, iFlowInfo[] iFlowInfoList)
        {
            VerticalData tempdata = new VerticalData(true);
            //单元流速大小
            List<float> sigleCell = new List<float>();
            //单元流速方向
            List<float> dirs = new List<float>();

            // A null or empty sample array yields null rather than an empty record, so callers
            // must check the result.
            if (iFlowInfoList == null || iFlowInfoList.Length == 0)
            {

                return null;

            }
            // Works on a copy of the first sample, whose OriADPData is replaced by one computed
            // from every sample's OriADPData, so the per-vertical values come from the combined
            // data.
            iFlowInfo temp = (iFlowInfo)iFlowInfoList[0].Clone();
            temp.OriADPData = FSurveyLineOperation.ADPInfoCaculate(iFlowInfoList.Select(it => it.OriADPData).ToList());
            if (temp.OriADPData != null)
            {
                // GetIFlowData fills CurSingleData; Vcell, DirMean, Hmean and StartTime are read
                // from it below, so this call must come first.
                temp.GetIFlowData(0, 0, 0);
                //获取单元流速组
                int cellNum = temp.CurSingleData.Vcell.Length / 4;
                // Vcell holds four floats per cell, with the speed at offset 0 and the direction
                // at offset 1. The count uses integer division: for example, 42 entries give 10
                // cells and the last 2 are ignored.
                for (int i = 0; i < cellNum; i++)
                {
                    sigleCell.Add(temp.CurSingleData.Vcell[4 * i]);
                    dirs.Add(temp.CurSingleData.Vcell[4 * i + 1]);
                }
                // The mean speed is averaged from GetVerticalVel over the whole sample list, not
                // taken from the merged copy.
                tempdata.Velocity = FSurveyLineOperation.GetVerticalVel(iFlowInfoList).Average();//垂线平均流速
                tempdata.Direction = temp.CurSingleData.DirMean;
                tempdata.Depth = temp.CurSingleData.Hmean;//测量水深
                tempdata.EchoList = temp.OriADPData.EchoIntensity.Intensity;
                tempdata.info = temp;
                tempdata.StartTime = temp.CurSingleData.StartTime;//起始时间
                tempdata.PingNum = iFlowInfoList.Length;//采样个数
            }
            // These settings are written even when no ADP data was combined; in that case CellVel
            // and CellDir become empty arrays and the measured fields keep the values the
            // constructor gave them.
            tempdata.IP = IFlowSys.IFowTask.ParaSet.Dist[0];//起始距离
            tempdata.Coor = IFlowSys.IFowTask.SysPara.Beamflag;
            tempdata.Coff = IFlowSys.VerticalAlpha[0];
            tempdata.Dadcp = IFlowSys.IFowTask.ParaSet.Dadcp;
            tempdata.Level = IFlowSys.curWaterLevel[0];
            tempdata.CellVel = sigleCell.ToArray();
            tempdata.CellDir = dirs.ToArray();
            // VerticalNum is one-based, so index 0 becomes vertical 1.
            tempdata.VerticalNum = index + 1;
            tempdata.Dadcp = IFlowSys.IFowTask.ParaSet.Dadcp;
            //固定断面时取断面表中的水深
            if (IFlowSys.IsFixedSection == true && IFlowSys.dataTableSection != null)
            {
                // The section table row with the same index supplies the depth from its third
                // column; a missing row, a null cell or unparsable text keeps the measured depth.
                if (IFlowSys.dataTableSection.Rows.Count > index)
                {
                    var value = IFlowSys.dataTableSection.Rows[index][2];
                    if (value != null && value != DBNull.Value)
                    {
                        if (float.TryParse(value.ToString(), out float res))
                        {
                            tempdata.Depth = res;//测量水深
                        }
                    }
                }
            }

            return tempdata;
        }


        public static TotalVerticalData FlowMain(VerticalData[] lineList, FlowMethod dataType)
        {
            // At least two verticals are needed, and the last one must be present, because both
            // methods pair the first and last verticals with a neighbour.
            if (lineList.Length < 2)
                return null;
            if (lineList[lineList.Length - 1] == null)
                return null;
            TotalVerticalData tempTotalData = new TotalVerticalData(true);
            float tempQ = 0;

            switch (dataType)
            {
                // In the mean-section method, vertical i (for i ≥ 1) carries the strip between
                // verticals i-1 and i, so lineList[0] adds no flow of its own.
                case FlowMethod.Mean:
                    {
                        //首端垂线处理
                        AVGStartSide(lineList[0], lineList[1]);
                        tempQ += lineList[1].FlowData;
                        //中间测线的处理
                        for (int i = 2; i < lineList.Length - 1; i++)
                        {
                            AVGMiddleSide(lineList[i - 1], lineList[i]);
                            tempQ += lineList[i].FlowData;
                        }
                        //尾端垂线处理
                        AVGEndSide(lineList[lineList.Length - 2], lineList[lineList.Length - 1]);
                        // The last strip's flow is added only if FMath.IsValid accepts it;
                        // otherwise it counts as 0.
                        tempQ += FMath.IsValid(lineList[lineList.Length - 1].FlowData) ? lineList[lineList.Length - 1].FlowData : 0;
                        break;
                    }
                // In the mid-section method, each vertical carries half the distance to each
                // neighbour; the two bank verticals use their EdgeDepth and Coff.
                case FlowMethod.Middle:
                    {
                        MIDStartSide(lineList[0], lineList[1]);
                        tempQ += lineList[0].FlowData;
                        for (int i = 1; i < lineList.Length - 1; i++)
                        {
                            MIDMiddleSide(new VerticalData[] { lineList[i - 1], lineList[i], lineList[i + 1] });
                            tempQ += lineList[i].FlowData;
                        }
                        MIDEndSide(lineList[lineList.Length - 2], lineList[lineList.Length - 1]);
                        tempQ += lineList[lineList.Length - 1].FlowData;
                        break;
                    }
                default:
                    {
                        // Any other method leaves the total discharge at 0, while area and width
                        // are still summed below.
                        break;
                    }
            }

            tempTotalData.TotalQ = tempQ;
            // Area and Wide are summed over every vertical as it stands after the pass above. The
            // mean velocity is Q divided by area, with 0 returned when the area is 0.
            tempTotalData.TotalArea = lineList.Select(t => t.Area).ToList().Sum();
            tempTotalData.Velocity = tempTotalData.TotalArea == 0 ? 0 : tempTotalData.TotalQ / tempTotalData.TotalArea;
            tempTotalData.Wide = lineList.Select(t => t.Wide).ToList().Sum();
            return tempTotalData;
        }
        //起始岸垂线平均计算
        public static void AVGStartSide(VerticalData line1, VerticalData line2)
        {
            float mean = 0;
            // Traced before rounding: IP 0 and 4, line2.Velocity 0.5, line1.Coff 0.7, EdgeDepth 0
            // and Depth 2 give Wide 4, AvgVelocity 0.35, DepthMean 1, Area 4 and FlowData 1.4.
            line2.Wide = (line2.IP.DepthProcess().ToF() - line1.IP.DepthProcess().ToF()).Mathabs().DepthProcess().ToF();
            //矫正的平均功能
            mean = line2.Velocity.FlowSpeedProcess().ToF() * line1.Coff;
            line2.AvgVelocity = mean.FlowSpeedProcess().ToF();
            line2.DepthMean = ((line1.EdgeDepth.DepthProcess().ToF() + line2.Depth.DepthProcess().ToF()) / 2).DepthProcess().ToF();
            //面积计算
            mean = line2.Wide * line2.DepthMean;
            line2.Area = mean.DischargeProcess().ToF();
            //分项计算
            mean = line2.Area * line2.AvgVelocity;
            line2.FlowData = mean.DischargeProcess().ToF();
        }
        //中间垂线平均计算
        public static void AVGMiddleSide(VerticalData line1, VerticalData line2)
        {
            float mean = 0;
            line2.Wide = (line2.IP.DepthProcess().ToF() - line1.IP.DepthProcess().ToF()).Mathabs().DepthProcess().ToF();
            //矫正的平均功能
            mean = (line2.Velocity.FlowSpeedProcess().ToF() + line1.Velocity.FlowSpeedProcess().ToF()) / 2;
            line2.AvgVelocity = mean.FlowSpeedProcess().ToF();
            line2.DepthMean = ((line1.Depth.DepthProcess().ToF() + line2.Depth.DepthProcess().ToF()) / 2).DepthProcess().ToF();
            //面积计算
            mean = line2.Wide * line2.DepthMean;
            line2.Area = mean.DischargeProcess().ToF();
            //分项计算
            mean = line2.Area * line2.AvgVelocity;
            line2.FlowData = mean.DischargeProcess().ToF();
        }
        //终止岸垂线平均计算
        public static void AVGEndSide(VerticalData line1, VerticalData line2)
        {
            float mean = 0;
            line2.Wide = (line2.IP.DepthProcess().ToF() - line1.IP.DepthProcess().ToF()).Mathabs().DepthProcess().ToF();
            //矫正的平均功能
            mean = line1.Velocity.FlowSpeedProcess().ToF() * line2.Coff;
            line2.AvgVelocity = mean.FlowSpeedProcess().ToF();
            mean = (line1.Depth.DepthProcess().ToF() + line2.EdgeDepth.DepthProcess().ToF()) / 2;
            line2.DepthMean = mean.DepthProcess().ToF();
            //面积计算
            mean = line2.Wide * line2.DepthMean;
            line2.Area = mean.DischargeProcess().ToF();
            //分项计算
            mean = line2.Area * line2.AvgVelocity;
            line2.FlowData = mean.DischargeProcess().ToF();
        }

        //起始岸垂线中间法计算
        public static void MIDStartSide(VerticalData line1, VerticalData line2)
        {
            // Example: IP 0 and 6 give the bank vertical a width of 3. Its own Velocity is
            // overwritten with the neighbour's speed times its Coff, and its area uses EdgeDepth
            // rather than Depth.
            line1.Wide = ((line2.IP.DepthProcess().ToF() - line1.IP.DepthProcess().ToF()) / 2).Mathabs().DepthProcess().ToF();
            line1.Velocity = (line2.Velocity.FlowSpeedProcess().ToF() * line1.Coff).FlowSpeedProcess().ToF();
            //只计算加面积和分项流量
            line1.Area = (line1.Wide * line1.EdgeDepth).DischargeProcess().ToF();
            line1.FlowData = (line1.Area * line1.Velocity).DischargeProcess().ToF();
        }

        //中间垂线中间法计算
        public static void MIDMiddleSide(VerticalData[] line)
        {
            // A window shorter than three verticals is left unchanged.
            if (line.Length < 3)
            {
                return;
            }
            // The width is half the distance between the two neighbours: IP 2 and 10 around the
            // centre vertical give 4. The centre vertical's own Depth and Velocity are used
            // unchanged.
            line[1].Wide = ((line[2].IP.DepthProcess().ToF() - line[0].IP.DepthProcess().ToF()) / 2).Mathabs().DepthProcess().ToF();
            //只计算加面积和分项流量
            line[1].Area = (line[1].Wide * line[1].Depth).DischargeProcess().ToF();
            line[1].FlowData = (line[1].Area * line[1].Velocity).DischargeProcess().ToF();
        }

        //终止岸垂线中间法计算
        public static void MIDEndSide(VerticalData line1, VerticalData line2)
        {
            line2.Wide = ((line2.IP.DepthProcess().ToF() - line1.IP.DepthProcess().ToF()) / 2).Mathabs().DepthProcess().ToF();
            // As at the start bank, the end vertical's Velocity is replaced by its neighbour's
            // speed times its Coff.
            line2.Velocity = (line1.Velocity.FlowSpeedProcess().ToF() * line2.Coff).FlowSpeedProcess().ToF();
            //只计算加面积和分项流量
            line2.Area = (line2.Wide * line2.EdgeDepth).DischargeProcess().ToF();
            line2.FlowData = (line2.Area * line2.Velocity).DischargeProcess().ToF();
        }
        /// <summary>
        /// 深度的精确等计算
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string DepthProcess(string str)
        {

            string result = "";
            try
            {

                // Text that fails to parse, or a value FMath.IsValid rejects, yields "". Values of
                // 100 or more keep only their integer part (123.7 gives "123"). Values from 5 up
                // to 100 keep one decimal (7.46 gives "7.5"). Zero gives "0". Anything else,
                // negatives included, keeps two decimals (3.456 gives "3.46"). Math.Round on
                // decimal rounds midpoints to even, so 7.45 gives "7.4".
                decimal input = Convert.ToDecimal(str);

                if (!FMath.IsValid((float)input))
                {
                    result = "";
                }
                else if (input >= 100)
                {
                    result = ((int)input).ToString();
                }
                else if (input >= 5)
                {
                    input = Math.Round(input, 1);
                    result = input.ToString();
                }
                else if (input == 0)
                {
                    result = "0";
                }
                else
                {
                    input = Math.Round(input, 2);
                    result = input.ToString();
                }


            }
            catch
            {
                result = "";
            }
            return result;

        }
        /// <summary>
        /// 流速的精确等计算
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string FlowSpeedProcess(string str)
        {
            string result = "";
            try
            {
                string roundedText = "";

                // Math.Round is reached only for text containing "." whose magnitude is below 1
                // and that has at most three decimals. Every other value is returned as
                // Convert.ToDecimal parsed it, so "0.12345" stays "0.12345" and "1.5" stays "1.5".
                decimal input = Convert.ToDecimal(str);
                //小数点后有几位数字  
                int decimalPlaces = AfterPoint(input);
                string inputText = input.ToString();

                if (inputText.Contains("."))
                {
                    if (Math.Abs(input) < 1)
                    {   //小于1      
                        if (decimalPlaces <= 3)
                        {
                            input = Math.Round(input, 3);
                        }
                    }
                }
                roundedText = input.ToString();
                result = roundedText;

            }
            catch
            {
                result = "";
            }
            return result;
        }
        //找小数点
        public static int AfterPoint(decimal input)
        {
            string s = input.ToString();
            if (s.Contains("."))
            {
                // Decimal keeps trailing zeros from parsing, so 1.50 counts 2 places. The count
                // relies on "." being the separator that ToString prints.
                return s.Length - s.LastIndexOf(".") - 1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// 保留有效数字
        /// </summary>
        /// <param name="e"></param>
        /// <param name="n"></param>
        /// <returns></returns>
        public static string SignificantFigure(decimal e, int n)
        {
            // Rounds to n significant digits. For example, 123.456 with n = 3 gives n = 3 - 2 - 1
            // = 0 and returns "123", while 0.004567 with n = 2 gives n = 2 + 2 = 4 and returns
            // "0.0046". Zero and values FMath.IsValid rejects return "0".
            double d = double.Parse(e.ToString());
            if (!FMath.IsValid((float)d)) return "0";
            if (d == 0.0) return "0";
            if (d > 1 || d < -1)
            {
                n = n - (int)Math.Log10(Math.Abs(d)) - 1;
            }
            else
            {
                n += (int)Math.Log10(1 / Math.Abs(d));
            }
            // Because n is clamped at 0, rounding never reaches left of the decimal point: 12345
            // with n = 2 stays "12345".
            if (n < 0) n = 0;
            return Math.Round(e, n).ToString();
        }
        public static string DischargeProcess(string str)
        {
            string result = "";
            try
            {
                decimal input =  Convert.ToDecimal(str);
                // The "N4" format always gives four decimals, so 12.3 becomes "12.3000".
                string tempstr = input.ToString("N4");

                // The match index marks where a run starting with a nonzero digit, followed by a
                // point and ending in "00", begins; any text before it is dropped. When nothing
                // matches, the index is 0 and the whole text is kept, as with "0.2500".
                int eStr = -Regex.Match(tempstr, @"[1-9]\d*\.(.+)00$").Index;
                int eStr2 = Math.Abs(eStr);
                result = tempstr.Substring(eStr2);
                if (result.Length < 4)
                {
                    result = "0" + result;
                }
                // A zero input reaches this point as "0.0000" and is shortened to "0.00".
                if (result.Substring(result.Length - 2) == "00" && input == 0)
                {
                    result = "0.00";
                }
                // If the text holds two or more periods, it is reformatted from the number with
                // three decimals instead.
                if (result.Length - result.Replace(".", "").Length >= 2)
                {
                    result = (Convert.ToDecimal(input)).ToString("N3");
                }

            }
            catch
            {
                // Any parse or format failure yields an empty string, which callers receive in
                // place of a number.
                result = "";
            }
            return result;
        }

    }
}
