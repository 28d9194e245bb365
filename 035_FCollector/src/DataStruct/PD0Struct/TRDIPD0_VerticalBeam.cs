/*
 * Parses a vertical-beam block from the base class's Data into one depth value. Analysis accepts
 * only a 9-byte block whose first two bytes read as 0x4100. The byte-array overload passes new
 * data through the base before parsing, and Clone copies just the parsed depth.
 */
using System;

namespace FCollector.DataStruct.PD0Struct
{
    /// <summary>
    /// TRDI PD0垂向波束结构 
    /// </summary>
    public class TRDIPD0_VerticalBeam : ADPBaseStruct
    {
        #region 字段属性
        private float verticalDepth;
        /// <summary>
        /// 垂向波束深度
        /// </summary>
        public float VerticalDepth { get => verticalDepth; private set => verticalDepth = value; }
        #endregion
        #region 方法
        #region 构造
        /// <summary>
        /// 构造函数
        /// </summary>
        public TRDIPD0_VerticalBeam() { }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="data">垂向波束字节数组</param>
        public TRDIPD0_VerticalBeam(byte[] data) : base(data) { }
        #endregion
        #region 解析
        /// <summary>
        /// 解析方法
        /// </summary>
        /// <returns></returns>
        public override bool Analysis()
        {
            if (!base.Analysis())
                return false;
            try
            {
                // Any length other than exactly 9 returns false and leaves VerticalDepth
                // unchanged.
                if (Data.Length == 9)
                {
                    if(BitConverter.ToInt16(Data, 0) == 0X4100)
                    {
                        // The signed 32-bit value at offset 4 is divided by 1000, so 12345 gives
                        // 12.345.
                        VerticalDepth = BitConverter.ToInt32(Data, 4) / 1000F;
                        return true;
                    }
                }
                return false;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 解析方法
        /// </summary>
        /// <param name="data">垂向波束字节数组</param>
        /// <returns></returns>
        public override bool Analysis(byte[] data)
        {
            // The base overload must succeed with the new bytes before the parameterless Analysis
            // runs.
            if (!base.Analysis(data))
                return false;
            return Analysis();
        }
        /// <summary>
        /// 拷贝方法
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // The copy is built with the empty constructor and receives only VerticalDepth. This
            // instance's Data is not copied into it.
            TRDIPD0_VerticalBeam data = new TRDIPD0_VerticalBeam();
            data.VerticalDepth = VerticalDepth;
            return data;
        }
        #endregion
        #endregion
    }
}
