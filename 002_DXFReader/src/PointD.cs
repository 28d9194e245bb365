namespace DXFReader
{
    /// <summary>
    /// 点
    /// </summary>
    public partial class PointD
    {
        /// <summary>
        /// X坐标
        /// </summary>
        public double X;
        /// <summary>
        /// Y坐标
        /// </summary>
        public double Y;
        /// <summary>
        /// Z坐标
        /// </summary>
        public double Z;
        /// <summary>
        /// 新建一个坐标
        /// </summary>
        public PointD()
        {
            // A new point starts at the origin.
            X = 0;
            Y = 0;
            Z = 0;
        }

        /// <summary>
        /// Values are stored as given, with no check for NaN or infinity.
        /// </summary>
        public PointD(double x,double y,double z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }
}
