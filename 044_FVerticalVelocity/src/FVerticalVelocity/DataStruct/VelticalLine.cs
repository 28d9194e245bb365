namespace FVerticalVelocity.DataStruct
{
    /// <summary>
    /// 测速垂线结构体
    /// </summary>
    public class VelticalLine
    {
        /// <summary>
        /// 垂线在断面上的位置
        /// </summary>
        public float Distance;
        /// <summary>
        /// 垂宽，单位米
        /// </summary>
        public float Wide;
        /// <summary>
        /// 垂线平均流速，原始数据，单位cm/s
        /// </summary>
        public float Velocity;
        /// <summary>
        /// 水深，单位米
        /// </summary>
        public float Depth;
        /// <summary>
        /// 单点流速列表，单位为cm/s
        /// </summary>
        public float[] CellVel;
        /// <summary>
        /// 流量数据
        /// </summary>
        public float FlowData;

        /// <summary>
        /// 回波数据列表
        /// </summary>
        public uint[] EchoList;
        /// <summary>
        /// 构造函数
        /// </summary>
        public VelticalLine()
        {
            // Velocity and CellVel are in cm/s, while Depth and Wide are in metres.
            this.Distance = 0;
            this.Wide = 0;
            this.Velocity = 0;
            this.Depth = 0;
            // CellVel and EchoList start as empty arrays rather than null, so a vertical without
            // point or echo data reports Length 0.
            this.CellVel = new float[0];
            this.FlowData = 0;
            this.EchoList = new uint[0];
        }
    }

}
