/*
 * Parses the header of a vertical-beam frame. Analysis checks that the first Int16 equals 0x0F01,
 * then reads signed Int16 fields at offsets 2, 4 and 6 into CellCount, PingNum and Thickness.
 * Thickness is scaled by 1/100. Analysis(byte[]) lets the base class accept the buffer and then
 * reuses that parse. Clone builds a copy that has its own copy of the raw bytes.
 */
using System;

namespace FCollector.DataStruct
{
    /// <summary>
    /// 垂直波检测帧头
    /// </summary>
    public class ADPDS_VerticalBeam_Leader : ADPBaseStruct
    {
        /// <summary>
        /// 垂直波检测帧头构造
        /// </summary> 
        public ADPDS_VerticalBeam_Leader()
        {
        }

        /// <summary>
        /// 垂直波检测帧头构造
        /// </summary> 
        /// <param name="data">垂直波检测帧头数据</param>
        public ADPDS_VerticalBeam_Leader(byte[] data) : base(data)
        {
        }

        /// <summary>
        /// 波束数据总数
        /// </summary>
        public int CellCount
        {
            get; private set;
        }

        /// <summary>
        /// 本信息所描述的波束数据的发射次数编号
        /// </summary>
        public int PingNum
        {
            get; private set;
        }

        /// <summary>
        /// 信号深度 单位：cm
        /// </summary>
        public float Thickness
        {
            get; private set;
        }

        /// <summary>
        /// 信号深度 单位：cm
        /// </summary>
        public float Distance1
        {
            get; private set;
        }

        /// <summary>
        /// 发射脉冲的脉冲宽度长度
        /// </summary>
        public float LengthOfLaunch
        {
            get; private set;
        }

        /// <summary>
        /// 检测气进行高压起始位延时，外面值为此判断延时时长 单位：cm
        /// </summary>
        public float DelayLength
        {
            get; private set;
        }

        /// <summary>
        /// 记录了系统设置的线性阵列换能器的晶元的个数
        /// </summary>
        public int ElementNum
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
                // No length check is made, so a buffer shorter than 8 bytes makes BitConverter
                // throw, and the catch turns that into false. Fields are assigned in order, so a
                // 6- or 7-byte buffer updates CellCount and PingNum before it fails on Thickness.
                if (BitConverter.ToInt16(Data, 0) == 0x0F01)
                {
                    // The values are read as signed, so a raw field above 0x7FFF becomes negative.
                    this.CellCount = BitConverter.ToInt16(Data, 2);
                    this.PingNum = BitConverter.ToInt16(Data, 4);
                    // A raw 1234 gives 12.34.
                    this.Thickness = BitConverter.ToInt16(Data, 6) / 100f;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
            // Only three properties are filled here. Distance1, LengthOfLaunch, DelayLength and
            // ElementNum keep whatever values they already hold.
            return true;
        }

        /// <summary>
        /// 解析数据
        /// </summary>
        /// <param name="data">需要解析的数据</param>
        /// <returns>若数据已经解析则返回<see langword="ture"/>否则返回<see langword="false"/></returns>
        public override bool Analysis(byte[] data)
        {
            // The parameterless overload parses Data only after the base has accepted the new
            // buffer.
            if (!base.Analysis(data))
            {
                return false;
            }

            return this.Analysis();
        }


        public object Clone()
        {
            ADPDS_VerticalBeam_Leader clone = new ADPDS_VerticalBeam_Leader();
            // Array.Clone gives the clone its own byte array, so a change to either buffer does
            // not reach the other. When Data is null, nothing is assigned.
            if (this.Data != null)
            {
                clone.Data = (byte[])this.Data.Clone();
            }
            // All seven properties are copied directly, including those that Analysis does not
            // set.
            clone.CellCount = this.CellCount;
            clone.PingNum = this.PingNum;
            clone.Thickness = this.Thickness;
            clone.Distance1 = this.Distance1;
            clone.LengthOfLaunch = this.LengthOfLaunch;
            clone.DelayLength = this.DelayLength;
            clone.ElementNum = this.ElementNum;
            return clone;
        }


    }
}
