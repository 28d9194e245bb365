/*
 * Parses the leader block of a vertical-beam record from the raw byte buffer held in the base
 * class's Data. Create the object with data, or call Analysis(byte[]), so the base accepts the
 * buffer first. Analysis() then reads the leader fields, and Clone copies both the buffer and
 * every parsed value.
 */
#pragma warning disable 1591

using System;

namespace FCollector.DataStruct.PD0Struct
{
    public class TDRIPD0_VerticalBeam_Leader : ADPBaseStruct
    {
        public int CellCount { get; private set; } = 0;
        public int PingNum { get; private set; } = 0;
        public float Thickness { get; private set; } = 0;
        public float Distance1 { get; private set; } = 0;
        public float LengthOfLaunch { get; private set; } = 0;
        public float DelayLength { get; private set; } = 0;
        public int ElementNum { get; private set; } = 0;

        public TDRIPD0_VerticalBeam_Leader() : base() { }

        public TDRIPD0_VerticalBeam_Leader(byte[] data) : base(data) { }

        /// <summary>
        /// 解析数据
        /// </summary>
        /// <returns></returns>
        public override bool Analysis()
        {
            bool parsed = false;
            if (!base.Analysis())
            {
                return false;
            }

            try
            {
                // The first little-endian 16-bit word must equal 0x0F01 to identify this block.
                // Otherwise no field is read and the method returns false.
                if (BitConverter.ToInt16(Data, 0) == 0x0F01)
                {
                    // 基础结构体数据
                    CellCount = BitConverter.ToInt16(Data, 2);
                    // Thickness is stored in hundredths, so a raw value of 250 gives 2.5.
                    Thickness = BitConverter.ToInt16(Data, 6) / 100f;
                    PingNum = BitConverter.ToInt16(Data, 4);
                    parsed = true;
                }
            }
            catch
            {
                // BitConverter throws if Data is shorter than 8 bytes. That case is reported as
                // false instead of propagating the exception.
                parsed = false;
            }

            return parsed;
        }

        /// <summary>
        /// 解析数据
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public override bool Analysis(byte[] data)
        {
            // The && short-circuits, so the leader fields are parsed only when the base accepts
            // the new data.
            return base.Analysis(data) && Analysis();
        }

        /// <summary>
        /// 克隆
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // The byte array is cloned, so the copy's buffer and this one can change
            // independently.
            TDRIPD0_VerticalBeam_Leader item = new TDRIPD0_VerticalBeam_Leader
            {
                //基础结构体
                Data = (Data != null ? (byte[])Data.Clone() : null),
                //实际数据
                CellCount = this.CellCount,
                PingNum = this.PingNum,
                Thickness = this.Thickness,
                LengthOfLaunch = this.LengthOfLaunch,
                Distance1 = this.Distance1,
                DelayLength = this.DelayLength,
                ElementNum = this.ElementNum,
            };
            return item;
        }
    }
}
