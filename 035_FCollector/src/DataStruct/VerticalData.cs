/*
 * Holds one vertical's record from a flow measurement: identifiers and start time, position across
 * the section, width, velocities and direction, depths, area, discharge, per-cell velocity and
 * direction arrays, echo cell data, a confidence value and iFlow-specific info. The constructor
 * builds a fully initialised record only when flag is true, and Clone copies each field declared
 * here onto such a record.
 */
namespace FCollector.DataStruct
{
    /// <summary>
    /// 表示每个垂线上的流量 
    /// </summary>
    public partial class VerticalData
    {
        public  int VerticalNum;  //第几根垂线
        public int PingNum;  //测次
        public double StartTime; //垂线起始时间
        public float IP;//垂线所属。起始点号
        public float Dadcp;//垂线水深的起始DADCP仪器的水深
        public float Level;//垂线水位
        public float EdgeDepth;//断面起点至垂线位置距离
        public int  Coor;//垂线左右岸（左岸1，右岸2）
        public float Wide;//垂线所在断面的宽度
        public float Velocity;//垂线平均流速
        public float AvgVelocity;//垂线上垂线平均流速，平均每个Ping的垂线平均流速。
        public float Direction;//垂线流向
        public float Depth;//垂线上每一个单元的水深，取控制中的水深
        public float DepthMean;//垂线水深
        public float Area;//控制垂线面积
        public float[] CellVel;//垂线上每一个单元的单元流速，=Cores[i].TransectData.cellvel[0]
        public float[] CellDir;//垂线上每一个单元的单元流向，=Cores[i].TransectData.CellDir[0]
        public float FlowData;//垂线上每一个单元的单元流量。=Velocity*Depth*Wide
        public DepthCellStruct[] EchoList;//ADCP协议
        public float Coff;//垂线附近BT的可信度
        public iFlowInfo info;//iFlow特有的参数
        /// <summary>
        /// With flag false no field is assigned, so CellVel, CellDir, EchoList and info stay null
        /// and the numbers stay zero; code that reads those arrays needs flag true or a null check.
        /// </summary>
        public VerticalData(bool flag)
        {
            if (flag)
            {
                VerticalNum = 0;
                PingNum = 0;
                StartTime = 0.0;
                IP = 0.0f;
                Dadcp = 0.0f;
                Level = 0.0f;
                EdgeDepth = 0.0f;
                Coor = 0;
                Wide = 0.0f;
                Velocity = 0.0f;
                AvgVelocity = 0.0f;
                Direction = 0.0f;
                Depth = 0.0f;
                DepthMean = 0.0f;
                Area = 0.0f;
                CellVel = new float[0];
                CellDir = new float[0];
                FlowData = 0;
                EchoList = new DepthCellStruct[0]; 
                Coff = 0.0f;
                info = new iFlowInfo();
            }
        }
        /// <summary>
        /// 深度拷贝
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // CellVel, CellDir, EchoList and info are copied too, so editing them through the copy
            // leaves the source as it was.
            VerticalData vd = new VerticalData(true);
            vd.VerticalNum = this.VerticalNum;
            vd.StartTime = this.StartTime;
            vd.IP = this.IP;
            vd.Coor = this.Coor;
            vd.Area = this.Area;
            vd.Wide = this.Wide;
            vd.Velocity = this.Velocity;
            vd.AvgVelocity = this.AvgVelocity;
            vd.Direction = this.Direction;
            vd.Depth = this.Depth;
            vd.DepthMean = this.DepthMean;
            // If a source array is null, the ?. operator puts null in the copy, replacing the
            // empty array the constructor gave it, so a null CellVel stays null rather than
            // becoming empty.
            vd.CellVel = (float[])this.CellVel?.Clone();
            vd.CellDir = (float[])this.CellDir?.Clone(); 
            // FlowData and Area are copied as stored; nothing here recomputes them from Velocity,
            // Depth and Wide.
            vd.FlowData = this.FlowData;
            vd.EchoList = (DepthCellStruct[])this.EchoList?.Clone();
            vd.Coff = this.Coff;
            vd.info = (iFlowInfo)this.info?.Clone();
            vd.Dadcp = this.Dadcp;
            vd.PingNum = this.PingNum;
            vd.Level = this.Level;
            vd.EdgeDepth = this.EdgeDepth;
            return vd;
        }
    }
}
