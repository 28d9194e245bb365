/*
 * Decodes a fixed-layout record, identified by 0x0600 in its first two bytes, into a count string
 * and five BeamStruct groups of per-beam values. Analysis reads fixed offsets up to byte 75 and
 * writes into the existing BeamStruct objects. The curCoord field must be set first because it
 * selects which offsets feed each velocity beam and where one sign flip is applied.
 * Analysis(byte[]) passes the bytes to the base class and then runs the parameterless parse. Clone
 * copies Num and each BeamStruct group.
 */
using System;

namespace FCollector.DataStruct.PD0Struct
{
    /// <summary>
    /// R TRDI PD0格式，底跟踪
    /// </summary> 
    public class TRDIPD0_BtmTrack : ADPBaseStruct
    {
        /// <summary>
        /// 数量
        /// </summary>
        private string num;

        /// <summary>
        /// 数量
        /// </summary> 
        public string Num { get { return num; } set { num = value; } }

        #region 属性

        /// <summary>
        /// 深度
        /// </summary>
        private BeamStruct depth = new BeamStruct();
        /// <summary>
        /// 速度
        /// </summary>
        private BeamStruct velocity = new BeamStruct();
        /// <summary>
        /// 相关性
        /// </summary>
        private BeamStruct relevance = new BeamStruct();
        /// <summary>
        /// 强度
        /// </summary>
        private BeamStruct intensity = new BeamStruct();
        /// <summary>
        /// 可用性
        /// </summary>
        private BeamStruct availability = new BeamStruct();

        /// <summary>
        /// 深度
        /// </summary>
        public BeamStruct Depth { get { return depth; } private set { depth = value; } }
        /// <summary>
        /// 速度
        /// </summary>
        public BeamStruct Velocity { get { return velocity; } set { velocity = value; } }

        /// <summary>
        /// 相关性
        /// </summary>
        public BeamStruct Relevance { get { return relevance; } set { relevance = value; } }
        /// <summary>
        /// 强度
        /// </summary> 
        public BeamStruct Intensity { get { return intensity; } set { intensity = value; } }
        /// <summary>
        /// 可用性
        /// </summary>
        public BeamStruct Availability { get { return availability; } set { availability = value; } }
        #endregion 属性

        /// <summary>
        /// 坐标转换
        /// </summary>
        public CoordinateTrans curCoord;

        /// <summary>
        /// 解析
        /// </summary>
        /// <returns></returns>
        public override bool Analysis()
        {
            if (!base.Analysis()) { return false; }

            try
            {
                //判断是否为底跟踪协议
                if (BitConverter.ToInt16(Data, 0) != 0x0600)
                {
                    return false;
                }

                // Reads bytes 2-3 as a signed 16-bit value and keeps it as text, so a raw 12
                // becomes "12".
                Num = BitConverter.ToInt16(Data, 2).ToString();

                // Depth uses bytes 16-23 scaled by 1/100, with the beams out of sequence: Beam4 at
                // 16, Beam3 at 18, Beam1 at 20, Beam2 at 22. A raw 1234 gives 12.34.
                this.Depth.Beam4 = BitConverter.ToInt16(Data, 16) / 100f;
                this.Depth.Beam1 = BitConverter.ToInt16(Data, 20) / 100f;
                this.Depth.Beam2 = BitConverter.ToInt16(Data, 22) / 100f;
                this.Depth.Beam3 = BitConverter.ToInt16(Data, 18) / 100f;

                if (this.curCoord == CoordinateTrans.Beam)
                {
                    // Velocity is scaled by 1/1000, with Beam4 at 24, Beam3 at 26, Beam1 at 28 and
                    // Beam2 at 30. A raw -250 gives -0.25.
                    this.Velocity.Beam1 = BitConverter.ToInt16(Data, 28) / 1000f;
                    this.Velocity.Beam2 = BitConverter.ToInt16(Data, 30) / 1000f;

                    this.Velocity.Beam3 = BitConverter.ToInt16(Data, 26) / 1000f;
                    this.Velocity.Beam4 = BitConverter.ToInt16(Data, 24) / 1000f;
                }
                else if (this.curCoord == CoordinateTrans.Earth)
                {
                    // Earth mode assigns the same four words differently: 26 to Beam1, 24 to
                    // Beam2, 28 negated to Beam3, and 30 to Beam4.
                    this.Velocity.Beam1 = BitConverter.ToInt16(Data, 26) / 1000f;
                    this.Velocity.Beam2 = BitConverter.ToInt16(Data, 24) / 1000f;

                    // Negating the short promotes it to int first, so a raw -32768 becomes 32768
                    // without overflow and yields 32.768.
                    this.Velocity.Beam3 = -BitConverter.ToInt16(Data, 28) / 1000f;
                    this.Velocity.Beam4 = BitConverter.ToInt16(Data, 30) / 1000f;
                }

                // These are single bytes 32-35, assigned 34, 35, 33, 32 to Beams 1-4. Intensity at
                // 72-75 follows the same pattern, while Availability at 40-43 is read in order.
                this.Relevance.Beam1 = Data[34];
                this.Relevance.Beam2 = Data[35];
                this.Relevance.Beam3 = Data[33];
                this.Relevance.Beam4 = Data[32];

                this.Availability.Beam1 = Data[40];
                this.Availability.Beam2 = Data[41];
                this.Availability.Beam3 = Data[42];
                this.Availability.Beam4 = Data[43];

                // Byte 75 is the highest offset read, so Data needs at least 76 bytes. A shorter
                // array throws partway through, and the values already written stay in the
                // BeamStruct objects while the catch returns false.
                this.Intensity.Beam1 = Data[74];
                this.Intensity.Beam2 = Data[75];
                this.Intensity.Beam3 = Data[73];
                this.Intensity.Beam4 = Data[72];

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 解析数据
        /// </summary>
        /// <returns></returns>
        public override bool Analysis(byte[] data)
        {
            if (!base.Analysis(data)) { return false; }

            return this.Analysis();
        }

        #region 克隆

        /// <summary>
        /// 克隆
        /// </summary> 
        public object Clone()
        {
            TRDIPD0_BtmTrack entity = new TRDIPD0_BtmTrack();

            entity.Num = this.Num;
            // Each group comes from BeamStruct.Clone. Data and curCoord are not copied.
            entity.Depth = (BeamStruct)this.Depth.Clone();
            entity.Velocity = (BeamStruct)this.Velocity.Clone();
            entity.Relevance = (BeamStruct)this.Relevance.Clone();
            entity.Intensity = (BeamStruct)this.Intensity.Clone();
            entity.Availability = (BeamStruct)this.Availability.Clone();

            return entity;
        }

        #endregion 克隆
    }
}
