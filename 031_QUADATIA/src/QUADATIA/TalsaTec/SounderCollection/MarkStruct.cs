namespace QUADATIA.TalsaTec.SounderCollection
{
    /// <summary>
    /// 标记线信息类
    /// </summary>
    public class MarkStruct
    {
        /// <summary>
        /// 标记线编号
        /// </summary>
        public int Number;
        /// <summary>
        /// 标记线插入时的北京时
        /// </summary>
        public string Time;
        /// <summary>
        /// 标记线插入时刻对饮的水深值
        /// </summary>
        public double Depth;

        /// <summary>
        /// 构造函数
        /// </summary>
        public MarkStruct()
        {
            // Time starts empty rather than null until a mark line is filled in.
            Time = "";
        }

    }
}
