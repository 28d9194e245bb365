using System;
namespace QUADATIA.TalsaTec.SounderCollection
{
    /// <summary>
    /// 地理空间点
    /// </summary>
    public struct PointBLH
    {
        /// <summary>
        /// 纬度
        /// </summary>
        public double Lat;

        /// <summary>
        /// 经度
        /// </summary>
        public double Lon;

        /// <summary>
        /// 高程
        /// </summary>
        public double H;

        /// <summary>
        /// Arguments are taken in latitude, longitude, height order, so b maps to Lat and l maps to
        /// Lon.
        /// </summary>
        public PointBLH(double b, double l, double h)
        {
            Lat = b;
            Lon = l;
            H = h;
        }
    }
    /// <summary>
    /// 范围
    /// </summary>
    public struct Range
    {
        /// <summary>
        /// 最大
        /// </summary>
        public double Max;

        /// <summary>
        /// 最小
        /// </summary>
        public double Min;

        /// <summary>
        /// The minimum comes first here, while the fields declare Max first. Nothing checks that
        /// min does not exceed max.
        /// </summary>
        public Range(double min, double max)
        {
            Min = min;

            Max = max;
        }
    }
}
