/*
 * Collects the summary figures of a velocity-area flow computation, including three two-element
 * arrays and a nested ResultData. Because this is a struct holding references, a plain assignment
 * would share those arrays and that object. Clone instead returns, boxed as object, a copy with
 * fresh arrays and a cloned ResultData.
 */
namespace FCollector.DataStruct
{
    /// <summary>
    /// 流速面积法数据结构
    /// </summary>
    public struct SummaryResult
    {
        public ResultData result;
        public float VelWaterMax;
        public float VelWaterMax1;
        public float WaterDepthMax;
        public float WaterDepthMean;
        public float WaterDepthMean1;
        public float Salinity;
        public float[] MeanBoatVel;
        public float DirectionBTM; //底跟踪流向
        public float[] GC_BC;
        public float BoatVelMax; //最大船速
        public int[] OrigPingNum;
        /// <summary>
        /// The init argument is never read, so any call fills the same defaults. Only the implicit
        /// parameterless form, such as default(SummaryResult), leaves result and the arrays null.
        /// </summary>
        public SummaryResult(bool init = true)
        {
            VelWaterMax = 0.0f;
            VelWaterMax1 = 0.0f;
            WaterDepthMax = 0.0f;
            WaterDepthMean = 0.0f;
            WaterDepthMean1 = 0.0f;
            Salinity = 0.0f;
            MeanBoatVel = new float[2];
            DirectionBTM = 0.0f;
            GC_BC = new float[2];
            BoatVelMax = 0.0f;
            OrigPingNum = new int[2];
            result = new ResultData();
        }
        /// <summary>
        /// 深度拷贝
        /// </summary>
        public object Clone()
        {
            // This calls the struct's implicit parameterless constructor, not the one above, so
            // the arrays start null and stay null in the copy when the source's are null.
            SummaryResult sr = new SummaryResult();
            sr.VelWaterMax = this.VelWaterMax;
            sr.VelWaterMax1 = this.VelWaterMax1;
            sr.WaterDepthMax = this.WaterDepthMax;
            sr.Salinity = this.Salinity;
            sr.WaterDepthMean = this.WaterDepthMean;
            sr.result = (ResultData)this.result.Clone();
            sr.WaterDepthMean1 = this.WaterDepthMean1;
            // Only indices 0 and 1 are copied: a shorter array throws, and any elements after the
            // second are dropped.
            if (MeanBoatVel != null) { sr.MeanBoatVel = new float[] { this.MeanBoatVel[0], this.MeanBoatVel[1] }; }
            sr.BoatVelMax = this.BoatVelMax;
            sr.DirectionBTM = this.DirectionBTM;
            if (this.OrigPingNum != null)
            {
                sr.OrigPingNum = new int[] { this.OrigPingNum[0], this.OrigPingNum[1] };
            }
            if (this.GC_BC != null)
            {
                sr.GC_BC = new float[] { this.GC_BC[0], this.GC_BC[1] };
            }
            return sr;
        }
    }
}
