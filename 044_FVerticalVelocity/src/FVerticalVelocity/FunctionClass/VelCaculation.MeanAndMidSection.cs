/*
 * Turns per-ping records into per-vertical data and sums discharge across a section by the
 * mean-section or mid-section method. GetVelticalDatas merges one vertical's pings into a single
 * record and fills a VerticalData, also reading IP, beam flag, coefficient, water level and Dadcp
 * from the shared IFlowSys state. FlowMain walks the verticals in array order and calls a start,
 * middle and end helper for the chosen method. Each helper writes Wide, Area and FlowData into the
 * VerticalData objects in place, and FlowMain then adds up their flow, area and width and averages
 * their velocity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FCollector;
using FCollector.DataStruct;
using FCollector.Functions;
using System.Windows.Forms;
using FSurveyLib;
using FProjectTask;
using FVerticalVelocity.DataStruct;

namespace FVerticalVelocity.FunctionClass
{
    public static class VelCaculation
    {
        #region 数据计算处理方法
        /// <summary>
        /// 获取垂线的数据
        /// </summary>
        /// <param name="index"></param>
        /// <param name="iFlowInfoList"></param>
        /// <returns></returns>
        public static VerticalData GetVelticalDatas(int index, iFlowInfo[] iFlowInfoList)
        {
            VerticalData data = new VerticalData(true);
            List<float> cellVel = new List<float>();
            List<float> cellDir = new List<float>();
            // A null or empty list returns null before any shared settings are read.
            if (iFlowInfoList == null || iFlowInfoList.Length == 0)
                return null;

            // Only the first record is cloned; its ADP data is then replaced by the merge of every
            // record's OriADPData, so the other records count only through that merge and the ping
            // count.
            iFlowInfo info = (iFlowInfo)iFlowInfoList[0].Clone();
            #region 转换数据，由ADPInfo到ADP_DataStruct
            info.OriADPData = FSurveyLineOperation.ADPInfoCaculate(iFlowInfoList.Select(it => it.OriADPData).ToList());
            #endregion

            // If the merge yields no data, the measured fields keep their constructor values and
            // CellVel/CellDir end up empty, but the shared settings below are still filled in.
            if (info.OriADPData != null)
            {
                info.GetIFlowData(0);//计算第一根断面数据
                // Vcell packs four floats per depth cell, and only slot 0 (velocity) and slot 1
                // (direction) are read; a length of 12 gives 3 cells, reading indices 0,1, 4,5 and
                // 8,9.
                int count = info.CurSingleData.Vcell.Length / 4;
                for (int i = 0; i < count; i++)
                {
                    #region 速度数据
                    cellVel.Add(info.CurSingleData.Vcell[4 * i]);
                    #endregion
                    #region 每层测点的流向数据
                    cellDir.Add(info.CurSingleData.Vcell[4 * i + 1]);
                    #endregion
                }

                data.Velocity = info.CurSingleData.VelMean;
                data.Direction = info.CurSingleData.DirMean;
                data.Depth = info.CurSingleData.Hmean;
                #region 回波强度
                data.EchoList = info.OriADPData.EchoIntensity.Intensity;
                #endregion
                data.info = info;
                data.StartTime = info.CurSingleData.StartTime;
                data.PingNum = iFlowInfoList.Length;
            }

            //设置左起点距偏移和beam方向
            data.IP = IFlowSys.IFowTask.ParaSet.Dist[0];
            // Like IP above, the coefficient and water level are read at entry 0 of the shared
            // arrays whatever index is; index only sets VerticalNum, so index 0 gives 1.
            data.Coor = IFlowSys.IFowTask.SysPara.Beamflag;
            data.Coff = IFlowSys.VerticalAlpha[0];//垂线流速系数
            data.Level = IFlowSys.curWaterLevel[0];
            data.CellVel = cellVel.ToArray();
            data.CellDir = cellDir.ToArray();
            //垂线个数与第一根断面对应
            data.VerticalNum = index + 1;
            data.Dadcp = IFlowSys.IFowTask.ParaSet.Dadcp;
            return data;
        }
        #endregion
        #region 流量计算
        /// <summary>
        /// 流量计算
        /// </summary>
        /// <param name="lineList">垂线数据集合</param>
        /// <param name="dataType">计算类型</param>
        /// <returns></returns>
        public static TotalVerticalData FlowMain(VerticalData[] lineList, FlowMethod dataType)
        {
            TotalVerticalData total;
            float totalQ = 0;
            // At least two verticals are needed, and a null last vertical returns null; neighbours
            // in the array are treated as adjacent along the section.
            if (lineList.Length < 2)
                return null;
            if (lineList[lineList.Length - 1] == null)
                return null;

            total = new TotalVerticalData(true);

            // In mean-section mode each segment's flow is stored on its later vertical, so
            // lineList[0] gets no FlowData and the sum starts at index 1.
            if (dataType == FlowMethod.Mean)
            {
                AVGStartSide(lineList[0], lineList[1]);
                totalQ += lineList[1].FlowData;
                // Middle segments run from pair (1,2) up to pair (n-3,n-2); the last pair is left
                // to AVGEndSide.
                for (int i = 2; i < lineList.Length - 1; i++)
                {
                    AVGMiddleSide(lineList[i - 1], lineList[i]);
                    totalQ += lineList[i].FlowData;
                }
                AVGEndSide(lineList[lineList.Length - 2], lineList[lineList.Length - 1]);
                totalQ += FMath.IsValid(lineList[lineList.Length - 1].FlowData) ? lineList[lineList.Length - 1].FlowData : 0;
            }
            else if (dataType == FlowMethod.Mid)
            {
                // In mid-section mode each vertical carries its own strip, so every index from 0
                // to n-1 is summed.
                MIDStartSide(lineList[0], lineList[1]);
                totalQ += lineList[0].FlowData;

                for (int i = 1; i < lineList.Length - 1; i++)
                {
                    MIDMiddleSide(new VerticalData[] { lineList[i - 1], lineList[i], lineList[i + 1] });
                    totalQ += lineList[i].FlowData;
                }
                MIDEndSide(lineList[lineList.Length - 2], lineList[lineList.Length - 1]);
                totalQ += lineList[lineList.Length - 1].FlowData;
            }

            total.TotalQ = totalQ;

            // These totals run after the helpers, so they include the values just written, among
            // them the edge velocities replaced in mid-section mode.
            total.TotalArea = lineList.ToList().Select(t => t.Area).Sum();
            total.Velocity = lineList.ToList().Select(t => t.Velocity).Average();
            total.Wide = lineList.ToList().Select(t => t.Wide).Sum();

            return total;
        }
        /// <summary>
        /// 计算起点至近起点断面流量
        /// </summary>
        /// <param name="line1"></param>
        /// <param name="line2"></param>
        public static void AVGStartSide(VerticalData line1, VerticalData line2)
        {
            // This is the trapezoid between the start edge and the first vertical. E.g. IP 0 and
            // 10, EdgeDepth 1, Depth 3, Velocity 0.5, Coff 0.7 give Wide 10, Area 20 and flow 20 ×
            // 0.35 = 7.
            float velocity = 0;
            //面积
            line2.Wide = (Math.Abs(line2.IP - line1.IP));
            line2.Area = line2.Wide * ((line1.EdgeDepth + line2.Depth) / 2);
            //断面流速
            velocity = line2.Velocity * line1.Coff;
            //流量
            line2.FlowData = line2.Area * velocity;
        }
        /// <summary>
        /// 计算中间断面流量
        /// </summary>
        /// <param name="line1"></param>
        /// <param name="line2"></param>
        public static void AVGMiddleSide(VerticalData line1, VerticalData line2)
        {
            // Both depths and both velocities are averaged. E.g. IPs 10 and 30, depths 3 and 5,
            // velocities 0.5 and 0.7 give Wide 20, Area 80 and flow 80 × 0.6 = 48.
            float velocity = 0;
            //面积
            line2.Wide = (Math.Abs(line2.IP - line1.IP));
            line2.Area = line2.Wide * ((line1.Depth + line2.Depth) / 2);
            //断面流速
            velocity = (line2.Velocity + line1.Velocity) / 2;
            //流量
            line2.FlowData = line2.Area * velocity;
        }
        
        /// <summary>
        /// 计算近终点至终点断面流量
        /// </summary>
        /// <param name="line1"></param>
        /// <param name="line2"></param>
        public static void AVGEndSide(VerticalData line1, VerticalData line2)
        {
            // This mirrors AVGStartSide: the end vertical line2 supplies EdgeDepth and Coff, and
            // line1 supplies depth and velocity.
            float velocity = 0;
            //面积
            line2.Wide = (Math.Abs(line2.IP - line1.IP));
            line2.Area = line2.Wide * ((line1.Depth + line2.EdgeDepth) / 2);
            //断面流速
            velocity = line1.Velocity * line2.Coff;
            //流量
            line2.FlowData = line2.Area * velocity;
        }
        /// <summary>
        /// 计算起点至近起点断面
        /// </summary>
        /// <param name="line1"></param>
        /// <param name="line2"></param>
        public static void MIDStartSide(VerticalData line1, VerticalData line2)
        {
            //面积
            line1.Wide = (Math.Abs(line2.IP - line1.IP)) / 2;
            //断面流速
            line1.Velocity = line2.Velocity * line1.Coff;
            // The edge's Velocity was just replaced by its neighbour's velocity times its Coff.
            // Its strip reaches only halfway to the next vertical, so IPs 0 and 10 give Wide 5.
            line1.Area = line1.Wide * line1.EdgeDepth;
            //流量
            line1.FlowData = line1.Area * line1.Velocity;
        }
        /// <summary>
        /// 计算中间断面
        /// </summary>
        /// <param name="line">相邻的三根垂线</param>
        public static void MIDMiddleSide(VerticalData[] line)
        {
            // FlowMain always passes three items; a shorter array leaves every value untouched.
            if (line.Length < 3)
                return;
            // The strip spans half the gap to each neighbour, so IPs 0, 10 and 30 give Wide 15;
            // flow then uses this vertical's own Depth and Velocity.
            line[1].Wide = (Math.Abs(line[2].IP - line[0].IP)) / 2;
            line[1].Area = line[1].Wide * line[1].Depth;
            line[1].FlowData = line[1].Area * line[1].Velocity;
        }
        /// <summary>
        /// 计算近终点至终点断面
        /// </summary>
        /// <param name="line1"></param>
        /// <param name="line2"></param>
        public static void MIDEndSide(VerticalData line1, VerticalData line2)
        {
            //面积
            line2.Wide = (Math.Abs(line2.IP - line1.IP)) / 2;
            //断面流速
            line2.Velocity = line1.Velocity * line2.Coff;
            // As at the start edge, Velocity is replaced by the previous vertical's velocity times
            // this edge's Coff, and EdgeDepth sets the depth.
            line2.Area = line2.Wide * line2.EdgeDepth;
            //流量
            line2.FlowData = line2.Area * line2.Velocity;
        }

        #endregion
    }
}
