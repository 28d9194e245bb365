/*
 * Holds one survey point with its raw record and its correction values, plus a file-level record
 * that keeps the points and the flags deciding which corrections apply. The ResFileInfo methods
 * combine a point's raw height with its sampled depth from the high or low channel into a
 * corrected result, a height or a depth. Every method reads the same flags, so the flags must be
 * set before any of them is called. All flags start off.
 */
using HCollector.DataSturct;

namespace SCollector.FunctionClass
{
    public class ResPointData
    {
        public int Code;
        public SingleRecord OrgData;
        public float TideCorrect;
        public float DelayCorrect;
        public float HeightCorrect;
        public float SpeedCorrect;
        public float DraftCorrect;
        public float VelocityCorrect;
        public ResPointData()
        {
            OrgData = new SingleRecord();
        }
    }

    public class ResFileInfo
    {
        public string RecordTime;
        public bool bTideCorrect;
        public bool bDelayCorrect;
        public bool bCoordCorrect;
        public bool bHeightCorrect;
        public bool bDraftCorrect;
        public bool bVelocityCorrect;
        public int EchoType;
        public ResPointData[] Points;

        /// <summary>
        /// Subtracts the corrected depth from the corrected water height, and returns 0 at once if
        /// the chosen channel's depth is zero. Height correction is added to the water height, but
        /// tide correction then replaces that sum with the tide value. Delay, draft and velocity
        /// corrections are added to the depth. Example: water height 10, depth 3, height correction
        /// 0.5 with only that flag on gives (10 + 0.5) − 3 = 7.5. With the tide flag also on and a
        /// tide value of 8, the result is 8 − 3 = 5.
        /// </summary>
        public double GetReslut(ResPointData pt, bool bHight)
        {
            double dblTemp = 0, dblReslut = 0;
            dblReslut = pt.OrgData.WaterHeight;
            dblTemp = bHight ? pt.OrgData.SampleDepthH : pt.OrgData.SampleDepthL;
            if (dblTemp == 0)
                return 0;
            if (bHeightCorrect)//高程改正
            {
                dblReslut += pt.HeightCorrect;
            }
            if (bTideCorrect)//潮位改正
            {
                dblReslut = pt.TideCorrect;
            }
            if (bDelayCorrect)//换能器改正
            {
                dblTemp += pt.DelayCorrect;
            }
            if (bDraftCorrect)//吃水改正
            {
                dblTemp += pt.DraftCorrect;
            }
            if (bVelocityCorrect)//声速改正
            {
                dblTemp += pt.VelocityCorrect;
            }
            return dblReslut - dblTemp;
        }
        /// <summary>
        /// 获取改正后高程(WGS84)
        /// </summary>
        public double GetReslutWGS84(ResPointData pt, bool bHight)
        {
            double dblTemp = 0, dblReslut = 0;
            dblReslut = pt.OrgData.Height;
            dblTemp = bHight ? pt.OrgData.SampleDepthH : pt.OrgData.SampleDepthL;
            if (dblTemp == 0)
                return 0;
            if (bHeightCorrect)//高程改正
            {
                dblReslut += pt.HeightCorrect;
            }
            if (bTideCorrect)//潮位改正
            {
                dblReslut = pt.TideCorrect;
            }
            if (bDelayCorrect)//换能器改正
            {
                dblTemp += pt.DelayCorrect;
            }
            if (bDraftCorrect)//吃水改正
            {
                dblTemp += pt.DraftCorrect;
            }
            if (bVelocityCorrect)//声速改正
            {
                dblTemp += pt.VelocityCorrect;
            }

            return dblReslut - dblTemp;
        }
        /// <summary>
        /// 获得定位高程
        /// </summary>
        public double GetEditLocalHeight(ResPointData pt, bool bHight)
        {
            double dblReslut = pt.OrgData.WaterHeight;
            if (bHeightCorrect)//高程改正
            {
                dblReslut += pt.HeightCorrect;
            }
            if (bTideCorrect)//潮位改正
            {
                dblReslut = pt.TideCorrect;
            }
            return dblReslut;
        }
        /// <summary>
        /// 获取测深
        /// </summary>
        public double GetDepth(ResPointData pt, bool bHight)
        {
            double dblReslut = bHight ? pt.OrgData.SampleDepthH : pt.OrgData.SampleDepthL;
            if (dblReslut == 0)
                return 0;
            if (bDelayCorrect)//换能器改正
            {
                dblReslut += pt.DelayCorrect;
            }
            if (bDraftCorrect)//吃水改正
            {
                dblReslut += pt.DraftCorrect;
            }
            if (bVelocityCorrect)//声速改正
            {
                dblReslut += pt.VelocityCorrect;
            }
            return dblReslut;
        }

        public ResFileInfo()
        {
            bTideCorrect = false;
            bDelayCorrect = false;
            bCoordCorrect = false;
            bHeightCorrect = false;
            bDraftCorrect = false;
            bVelocityCorrect = false;
        }
    }
}
