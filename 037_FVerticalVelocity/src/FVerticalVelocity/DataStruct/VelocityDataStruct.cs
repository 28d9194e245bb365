namespace FVerticalVelocity.DataStruct
{
    /// <summary>
    /// 流速数据集合类
    /// </summary>
    public class VelocityDataStruct
    {
    }

    /// <summary>
    /// 垂线数据类
    /// </summary>
    public class VelticalLine
    {
        /// <summary>
        /// 起点距
        /// </summary>
        public float Distance = 0f;
        /// <summary>
        /// 垂线宽
        /// </summary>
        public float Wide = 0f;
        /// <summary>
        /// 平均流速
        /// </summary>
        public float Velocity = 0f;
        /// <summary>
        /// 垂线深度
        /// </summary>
        public float Depth = 0f;
        /// <summary>
        /// 测试点流速
        /// </summary>
        public float[] CellVel = new float[0];
        /// <summary>
        /// 流量
        /// </summary>
        public float FlowData = 0f;
        /// <summary>
        /// 回波
        /// </summary>
        public uint[] EchoList = new uint[0];
    }

    /// <summary>
    /// 流速基础参数结构体
    /// </summary>
    public class BaseVelStruct
    {
        /// <summary>
        /// Number, Value and IsSelected are not set by the three-argument constructor, so they
        /// start as 0, 0.0 and false until assigned.
        /// </summary>
        public int Number;
        public string Text;
        public AllVelParams Name;
        public double Value;
        public string ViewValue;
        public bool IsSelected;

        /// <summary>
        /// Leaves every field at its default, with Text and ViewValue null.
        /// </summary>
        public BaseVelStruct()
        {
        }

        /// <summary>
        /// Only the displayed string is stored; Value stays 0 here, so callers that need the
        /// numeric value must set it separately rather than expect it parsed from the text.
        /// </summary>
        public BaseVelStruct(AllVelParams name, string text, string value)
        {
            Name = name;
            Text = text;
            ViewValue = value;
        }
    }
}
