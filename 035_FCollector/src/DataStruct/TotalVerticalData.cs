/*
 * Holds one vertical's totals as four floats: discharge, area, width and velocity. The flag only
 * decides whether the constructor assigns zero, which the fields already default to, and Clone
 * copies all four onto a new instance.
 */
namespace FCollector.DataStruct
{
    /// <summary>
    /// 表示每个垂线上的流量
    /// </summary>
    public class TotalVerticalData
    {
        public float TotalQ;
        public float TotalArea;
        public float Wide;
        public float Velocity;
        /// <summary>
        /// 带参数
        /// </summary>
        /// <param name="flag"></param>
        public TotalVerticalData(bool flag)
        {
            if (flag)
            {
                TotalQ = 0.0f;
                TotalArea = 0.0f;
                Wide = 0.0f;
                Velocity = 0.0f;
            }
        }
        /// <summary>
        /// 深度拷贝
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            TotalVerticalData tvd = new TotalVerticalData(true);
            tvd.Wide = this.Wide;
            tvd.Velocity = this.Velocity;
            tvd.TotalArea = this.TotalArea;
            tvd.TotalQ = this.TotalQ;
            return tvd;
        }
    }
}
