using System;
using System.Globalization;

namespace FCollector.DataStruct
{
    public partial class iFlowInfo
    {
        /// <summary>
        /// Velocity of a source the ensemble does not carry (beyond any real value; the flow
        /// solution leaves such a source out).
        /// </summary>
        private const float NoVelocity = -32.768f;

        /// <summary>
        /// Builds the inputs of the flow solution from one ensemble: the system parameters of its
        /// fixed leader, the task's parameter set, the ping's attitude, time, beam depths, bottom
        /// track, VTG and cell velocities, and the closed-loop parameters. False when the ensemble
        /// lacks its leaders.
        /// </summary>
        private bool GetIFlowPara(int pingNum, ADPInfo ori, out SysPara sysPara, out ParaSet paraSet, out OrigPara origPara, out OptPara optPara, int endlineFlag, int lineId)
        {
            sysPara = new SysPara(true);
            paraSet = (ParaSet)IFlowSys.IFowTask.ParaSet.Clone();
            origPara = new OrigPara(true);
            optPara = IFlowSys.IFowTask.Closedloop.OptPara;
            if (ori == null || ori.FixedLeader == null || ori.VariableLeader == null)
                return false;

            ADPDS_Fix_FixLeader fix = ori.FixedLeader;
            sysPara.WN = Math.Min((int)fix.WaterLayerCount, ConstPara.MAXTOTALCELL);
            sysPara.WS = fix.WaterLayerThickness;
            sysPara.WF = fix.BlindRange;
            sysPara.DF = fix.FirstLayerDistance;
            int pings;
            sysPara.WP = int.TryParse(fix.PingCount, NumberStyles.Integer, CultureInfo.InvariantCulture, out pings) ? pings : 0;
            sysPara.BP = ori.Bottom != null ? 1 : 0;

            ADPDS_Fix_VariableLeader leader = ori.VariableLeader;
            origPara.EnseNum = pingNum;
            origPara.Heading = leader.HeadingInner;
            origPara.rolling = leader.Roll;
            origPara.pitching = leader.Pitch;
            // Seconds since 1970-01-01 UTC, as the results show them.
            origPara.CurTime = (leader.RTCTime.ToUniversalTime() - new DateTime(1970, 1, 1)).TotalSeconds;
            origPara.Frequence = fix.Frequency;

            for (int j = 0; j < ConstPara.COOR; j++)
            {
                origPara.Vb_earth[j] = origPara.Vgps[j] = origPara.Vvtg[j] = NoVelocity;
            }
            if (ori.Bottom != null && ori.Bottom.Depth != null && ori.Bottom.Velocity != null)
            {
                BeamStruct h = ori.Bottom.Depth, v = ori.Bottom.Velocity;
                origPara.H = new[] { h.Beam1, h.Beam2, h.Beam3, h.Beam4 };
                origPara.Vb_earth = new[] { v.Beam1, v.Beam2, v.Beam3, v.Beam4 };
                origPara.VB_beam = new[] { v.Beam1, v.Beam2, v.Beam3, v.Beam4 };
            }
            if (ori.GNSS != null)
            {
                foreach (ADPDS_GNSS gnss in ori.GNSS)
                {
                    if (gnss == null || gnss.Type != NMEAType.InnerVTG)
                        continue;
                    // Course over ground clockwise from north, speed from km/h to m/s.
                    double speed = gnss.GroundSpeed_kmh / 3.6, course = gnss.MotionAngle * Math.PI / 180;
                    origPara.Vvtg[0] = (float)(speed * Math.Sin(course));
                    origPara.Vvtg[1] = (float)(speed * Math.Cos(course));
                    origPara.Vvtg[2] = 0;
                }
            }
            if (ori.RelativeVelocity != null && ori.RelativeVelocity.velocityList != null)
            {
                int cells = Math.Min(ori.RelativeVelocity.velocityList.Count, ConstPara.MAXTOTALCELL);
                for (int c = 0; c < cells; c++)
                {
                    DepthCellStruct cell = ori.RelativeVelocity.velocityList[c];
                    int k = c * ConstPara.COOR;
                    origPara.V_flow_earth[k] = origPara.VF_beam[k] = cell.Cell1;
                    origPara.V_flow_earth[k + 1] = origPara.VF_beam[k + 1] = cell.Cell2;
                    origPara.V_flow_earth[k + 2] = origPara.VF_beam[k + 2] = cell.Cell3;
                    origPara.V_flow_earth[k + 3] = origPara.VF_beam[k + 3] = cell.Cell4;
                }
            }
            if (ori.SounderDepth != null)
            {
                for (int i = 0; i < ori.SounderDepth.Length && i < ConstPara.DepthVN; i++)
                    origPara.DepthH[i] = (float)ori.SounderDepth[i];
            }
            if (ori.VerticalBeam != null)
                origPara.VerticalDepthH = ori.VerticalBeam.VerticalDepth;
            return true;
        }
    }
}
