/*
 * Parses a 9-byte vertical-beam record. Once the base class accepts the buffer, the parameterless
 * Analysis checks the length and the leading marker, then turns a fixed-point integer into
 * VerticalDepth. Analysis(byte[]) hands the buffer to the base first and then runs the same
 * checks. Clone copies only the parsed depth.
 */
using System;

namespace FCollector.DataStruct
{
    /// <summary>
    /// 垂直波检测状态状态
    /// </summary>
    public class ADPDS_VerticalBeam : ADPBaseStruct
    {
        /// <summary>
        /// 垂直波检测状态状态构造函数
        /// </summary> 
        public ADPDS_VerticalBeam()
        {
        }

        /// <summary>
        /// 垂直波检测状态状态构造函数
        /// </summary> 
        /// <param name="data">垂直波检测状态状态数据</param>
        public ADPDS_VerticalBeam(byte[] data) : base(data)
        {
        }

        /// <summary>
        /// 垂直波检测
        /// </summary>
        public float VerticalDepth
        {
            get; private set;
        }

        /// <summary>
        /// 解析数据
        /// </summary>
        /// <returns>若数据已经解析则返回<see langword="ture"/>否则返回<see langword="false"/></returns>
        public override bool Analysis()
        {
            if (!base.Analysis())
            {
                return false;
            }
            try
            {
                // Only exactly 9 bytes are accepted, and bytes 2–3 and 8 are never read. The Int32
                // at offset 4 is divided by 1000, so a raw 2500 gives 2.5. Any rejection leaves
                // VerticalDepth at its previous value.
                if (Data.Length == 9)
                {
                    //垂直波检测状态
                    if (BitConverter.ToInt16(Data, 0) == 0x4100)
                    {
                        //垂直波检测
                        VerticalDepth = BitConverter.ToInt32(Data, 4) / 1000.0f;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                // An exception from BitConverter becomes a false result and is not passed on.
                return false;
            }
            return true;
        }

        /// <summary>
        /// 解析数据
        /// </summary>
        /// <param name="data">需要解析的数据</param>
        /// <returns>若数据已经解析则返回<see langword="ture"/>否则返回<see langword="false"/></returns>
        public override bool Analysis(byte[] data)
        {
            // The base must accept the new buffer before the length and marker checks run on Data.
            if (!base.Analysis(data))
            {
                return false;
            }

            return this.Analysis();
        }


        public object Clone()
        {
            // Data is not copied, so the clone carries only VerticalDepth.
            ADPDS_VerticalBeam clone = new ADPDS_VerticalBeam();
            clone.VerticalDepth = this.VerticalDepth;
            return clone;
        }


    }
}
