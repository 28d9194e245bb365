/*
 * Holds the position parameters for one vertical: index, ping number, IP, Dadcp, coff, water level
 * and distance from the start of the section. The constructor zeroes every field, and Clone copies
 * all seven onto a new instance; since all of them are value types, the copy shares nothing with
 * the source.
 */
namespace FCollector.DataStruct
{
    /// <summary>
    /// 垂线位置参数
    /// </summary>
    public class VerParam
    {
        /// <summary>
        /// 垂线的编号
        /// </summary>
        public int index;
        
        public int pingnum;

        public float IP;
        
        public float Dadcp;

        public  float coff;
        /// <summary>
        /// 水位
        /// </summary>
        public float level;

        /// <summary>
        /// 断面起点到垂线位置的长度
        /// </summary>
        public float EdgeDepth;
        /// <summary>
        /// The flag argument is not read, so true and false give the same zeroed object.
        /// </summary>
        public VerParam(bool flag)
        {
            index = 0;
            pingnum = 0;
            Dadcp = 0.0f;
            IP = 0.0f;
            coff = 0.0f;
            level = 0.0f;
            EdgeDepth = 0.0f;
        }
        /// <summary>
        /// 深度拷贝
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            VerParam vp = new VerParam(true);
            vp.index = this.index;
            vp.pingnum= this.pingnum;
            vp.Dadcp = this.Dadcp;
            vp.IP = this.IP;
            vp.coff = this.coff;//可信度
            vp.level = this.level;
            vp.EdgeDepth = this.EdgeDepth;
            return vp;
        }
    }
}
