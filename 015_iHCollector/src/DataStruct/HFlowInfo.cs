/*
 * Turns one decoded PD0 ping held in OriPD0Data into a flow result stored in CurHResultData.
 * GetIHFlowData takes the water level from one of two depth sources and the cross-section area
 * from a quadratic in that level. It gets layer-averaged velocities from AverageVelCalculate and
 * discharge as area times average velocity. The first ping writes the start time into shared
 * IFlowSys.IFowTask.SysPara, and later pings read it back to get elapsed seconds, so ping index 0
 * has to be processed first. OriPD0Data must be set before GetIHFlowData, DistanceList or Clone is
 * used.
 */
using FCollector.DataStruct;
using iHCollector.DataStruct.PD0Struct;
using iHCollector.Functions;
using System;
using System.Collections.Generic;

namespace iHCollector.DataStruct
{
    public partial class HFlowInfo : QUADATIA.CommunicationLibrary.IDataType, ICloneable
    {
        private HPD0Info m_OriPD0Data;
        public HPD0Info OriPD0Data
        {
            get { return m_OriPD0Data; }
            set { m_OriPD0Data = value; }

        }
        /// <summary>
        /// Never returns null: any exception from GetDistanceList, such as an unset OriPD0Data,
        /// yields an empty list instead.
        /// </summary>
        public List<float> DistanceList
        {
            get
            {
                List<float> list = null;
                try
                {
                    list = GetDistanceList();

                }
                catch
                {
                    list = new List<float>();
                }
                return list;
            }
        }


        public HFlowInfo()
        {
            CurHResultData = new HResultData();
            NewInitualVar(this);
        }

        /// <summary>
        /// Returns false on any exception; CurHResultData has already been replaced by an empty
        /// HResultData by then, so a failed ping leaves blank results rather than the previous
        /// ping's.
        /// </summary>
        public bool GetIHFlowData(int pingNum, iHDataProcess.VelParam param)
        {

            try
            {
                CurHResultData = new HResultData();
                HResultData hpara4 = new HResultData();

                // pingNum is zero-based and stored one-based, so only pingNum 0 gives 1 and
                // captures the start time.
                m_pingnum = pingNum + 1;
                hpara4.PingNum = m_pingnum;
                if (m_pingnum == 1)
                {
                    FCollector.DataStruct.IFlowSys.IFowTask.SysPara.StartTime = iHCollector.Functions.ToolFunction.DateTimeToSeconds(m_OriPD0Data.PD0VariableLeader.RTCTime);
                }
                hpara4.StartTime = iHCollector.Functions.ToolFunction.SecondsToDateTime(FCollector.DataStruct.IFlowSys.IFowTask.SysPara.StartTime);


                // If LevelType is neither sensor, CurLevel keeps its HResultData default and the
                // area below is computed from that value.
                if (iHFlowSys.Param.LevelType == FCollector.DataStruct.LevelType.DepSensor1)
                {
                    hpara4.CurLevel = (float)m_OriPD0Data.SurfaceTrackStatus.CorrectedDepth + param.ZADCP;  //水深
                }
                else if (iHFlowSys.Param.LevelType == FCollector.DataStruct.LevelType.DepSensor2)
                {
                    hpara4.CurLevel = (float)m_OriPD0Data.PD0VariableLeader.TransducerDraft + param.ZADCP;
                }

                iHDataProcess.VelParam hpara5 = new iHDataProcess.VelParam(true);
                hpara5.Angle = BeamTransfer(m_OriPD0Data.FixedLeader.SystemMode.BeamRange);//波束扰角
                hpara5.BeamFlag = (int)m_OriPD0Data.FixedLeader.CoorTrans; //坐标变换类型
                hpara5.Coeff1 = param.Coeff1;
                hpara5.Coeff2 = param.Coeff2;
                hpara5.Coeff3 = param.Coeff3;
                hpara5.EndCell = param.EndCell;
                hpara5.Ibank = param.Ibank;
                hpara5.Pitch = m_OriPD0Data.PD0VariableLeader.Pitch;
                // Side effect: the ping's pitch is also written into the shared flow-system sensor
                // data.
                iHFlowSys.CurFlowSysData.QSpec.Sensor.Pitch = hpara5.Pitch;
                hpara5.Roll = m_OriPD0Data.PD0VariableLeader.Roll;
                hpara5.StartCell = param.StartCell;
                hpara5.Theta = param.CorrAngle;
                hpara5.WaterLevel = hpara4.CurLevel;
                hpara5.VelType = param.VelType;

                // Area is AreaCoff1 + AreaCoff2·L + AreaCoff3·L²; for example coefficients 2, 3
                // and 0.5 with L = 2 give 2 + 6 + 2 = 10.
                hpara4.CurArea = param.AreaCoff1 + param.AreaCoff2 * hpara4.CurLevel + param.AreaCoff3 * hpara4.CurLevel * hpara4.CurLevel;

                int layerCount = m_OriPD0Data.FixedLeader.WaterLayerCount;
                float[] distancelist = new float[layerCount];
                float[] velist = new float[layerCount];
                float[] aveVelList = new float[4];

                // The layer count comes from the fixed leader, so Velocity must hold at least that
                // many entries; otherwise the index throws and the method returns false.
                for (int i = 0; i < layerCount; i++)
                {
                    distancelist[i] = m_OriPD0Data.RelativeVelocity.Velocity[i].Cell1;
                }
                for (int i = 0; i < layerCount; i++)
                {
                    velist[i] = m_OriPD0Data.RelativeVelocity.Velocity[i].Cell2;
                }
                // The returned array is read by position: 0 is the single-point velocity, 1 the
                // average, 2 and 3 the X and Y components. AllVelData is filled through the ref
                // argument.
                aveVelList = iHDataProcess.HFlowVelocity.AverageVelCalculate(distancelist, velist, hpara5, hpara5.VelType, ref hpara4.AllVelData);
                hpara4.CurLocalVel =  aveVelList[0];//单点流速
                hpara4.CurAverageVel = aveVelList[1];
                hpara4.VelX = aveVelList[2];
                hpara4.VelY = aveVelList[3];
                // For example, an area of 10 and an average velocity of 0.5 give a total flow of
                // 5.
                hpara4.TotalFlow = hpara4.CurArea * hpara4.CurAverageVel;

                hpara4.CurTime = m_OriPD0Data.PD0VariableLeader.RTCTime;
                // Elapsed seconds since the first ping's RTC time, after a round trip through the
                // seconds conversion used to store it.
                hpara4.Time = (hpara4.CurTime - hpara4.StartTime).TotalSeconds;
                this.CurHResultData = (HResultData)hpara4.Clone();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Maps the beam-range enum value 0, 1 or 2 to 15, 20 or 30 degrees; any other value falls
        /// back to 20.
        /// </summary>
        private float BeamTransfer(BeamRangeType type)
        {
            //选择波束开角
            float angle = 0;
            int tmp1 = 0;         
            //取当前波束角位置
            tmp1 = (int)type;
            switch (tmp1)
            {
                //15度bb
                case 0:
                    angle = 15;
                    break;
                //20度wh
                case 1:
                    angle = 20;
                    break;
                //30度bb
                case 2:
                    angle = 30;
                    break;
                //默认
                default:
                    angle = 20;
                    break;
            }
            return angle;
        }


        /// <summary>
        /// 获取指定ADP数据的单元格距离list
        /// </summary>
        /// <returns></returns>
        public List<float> GetDistanceList()
        {
            List<float> distanceList = new List<float>();
            // Each call replaces SysParaSet and copies the bottom and water coefficients from the
            // shared task parameters.
            SysParaSet = new SysPara(true);
            SysParaSet.WF = m_OriPD0Data.FixedLeader.BlindRange;
            SysParaSet.WN = m_OriPD0Data.FixedLeader.WaterLayerCount;
            SysParaSet.WS = m_OriPD0Data.FixedLeader.WaterLayerThickness;
            SysParaSet.DF = m_OriPD0Data.FixedLeader.FirstLayerDistance;
            SysParaSet.Beamflag = (int)m_OriPD0Data.FixedLeader.CoorTrans;
            SysParaSet.bottomcoeff = IFlowSys.IFowTask.SysPara.bottomcoeff;
            SysParaSet.watercoeff = IFlowSys.IFowTask.SysPara.watercoeff;
            for (int i = 0; i < SysParaSet.WN; i++)
            {
                // Distances are linear in the layer index; DF = 1.5, WS = 0.5 and WN = 3 give 1.5,
                // 2.0 and 2.5. A zero or negative WN gives an empty list.
                distanceList.Add(SysParaSet.DF + i * SysParaSet.WS);
            }
            return distanceList;


        }
        public SysPara SysParaSet;
        /// <summary>
        /// Deep-copies the PD0 record and the current result and copies the ping number; SysParaSet
        /// is not copied.
        /// </summary>
        public object Clone()
        {
            HFlowInfo hADCPInfo = new HFlowInfo(m_OriPD0Data);
            hADCPInfo.PingNum = m_pingnum;
            hADCPInfo.m_OriPD0Data = (HPD0Info)m_OriPD0Data.Clone();
            hADCPInfo.CurHResultData = (HResultData)CurHResultData.Clone();

            return hADCPInfo;

        }

        int m_pingnum;
        public int PingNum
        {
            get { return m_pingnum; }
            set { m_pingnum = value; }

        }

        HResultData bz;
        public HResultData CurHResultData
        {
            get { return bz; }
            set { bz = value; }
        }

         



        /// <summary>
        /// Does nothing here; it is virtual so derived types can override it.
        /// </summary>
        public virtual void Reset()
        {
        }
    }
}
