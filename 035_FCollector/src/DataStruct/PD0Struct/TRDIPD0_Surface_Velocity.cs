/*
 * Parses a byte payload into per-cell velocity values with four components each, placed according
 * to curCoord. Once base.Analysis succeeds, the parameterless Analysis checks that the first two
 * bytes equal 0x0110. It then splits the remaining bytes into 8-byte cells of four 16-bit
 * integers, scales each by 1/1000 and rebuilds velocityList, which Velocity exposes as a fresh
 * array. curCoord must be set before parsing because it picks the component order. Clone copies
 * Data, the parsed cells, CellCount and curCoord.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FCollector.DataStruct.PD0Struct
{
    /// <summary>
    /// 水深-流速
    /// </summary>
    public class TRDIPD0_Surface_Velocity : ADPBaseStruct
    {
        #region 属性变量
        /// <summary>
        /// 流速列表
        /// </summary>
        public List<DepthCellStruct> velocityList = new List<DepthCellStruct>();
        /// <summary>
        /// 格子数
        /// </summary>
        public int CellCount { get; private set; }
        /// <summary>
        /// 当前坐标系
        /// </summary>
        public CoordinateTrans curCoord;
        /// <summary>
        /// 流速
        /// </summary>
        public DepthCellStruct[] Velocity
        {
            get { return velocityList.ToArray(); }
        }
        #endregion

        /// <summary>
        /// 分析
        /// </summary>
        /// <param name="data">需要分析的数据</param>
        /// <returns>返回是否分析成功</returns>
        public override bool Analysis(byte[] data)
        {
            if (!base.Analysis(data))
                return false;
            return Analysis();
        }

        /// <summary>
        /// 分析
        /// </summary>
        public override bool Analysis()
        {
            if (!base.Analysis()) return false;

            try
            {
                // The payload must be the 2-byte tag plus whole 8-byte cells: a length of 18 gives
                // (18-2)/8 = 2 cells, while a length of 17 is rejected.
                if ((Data.Length - 2) % 8 != 0)
                    return false;
                if (BitConverter.ToInt16(Data, 0) != 0x0110)
                    return false;
                CellCount = (Data.Length - 2) / 8;
                // A tag-only payload of 2 bytes passes the modulus check with zero cells and is
                // rejected here.
                if (CellCount <= 0)
                    return false;
                int index;
                DepthCellStruct velocity;
                // Clearing first makes a repeated Analysis replace the previous cells instead of
                // appending to them.
                velocityList.Clear();

                for (int i = 0; i < CellCount; i++)
                {
                    // Each cell starts at 8*i+2 and holds four 16-bit integers read in the
                    // platform's byte order; dividing by 1000f turns a raw 1500 into 1.5.
                    index = i * 8 + 2;
                    velocity = new DepthCellStruct();
                    // In Beam order the four readings are stored into Cell4, Cell3, Cell1 and
                    // Cell2.
                    if (curCoord == CoordinateTrans.Beam)
                    {
                        velocity.Cell4 = BitConverter.ToInt16(Data, index) / 1000f;
                        index += 2;
                        velocity.Cell3 = BitConverter.ToInt16(Data, index) / 1000f;
                        index += 2;
                        velocity.Cell1 = BitConverter.ToInt16(Data, index) / 1000f;
                        index += 2;
                        velocity.Cell2 = BitConverter.ToInt16(Data, index) / 1000f;
                    }
                    else if (curCoord == CoordinateTrans.Earth)
                    {
                        velocity.Cell2 = BitConverter.ToInt16(Data, index) / 1000f;
                        index += 2;
                        velocity.Cell1 = BitConverter.ToInt16(Data, index) / 1000f;
                        index += 2;
                        // The third Earth reading is negated; the short is widened to int before
                        // the negation, so a raw -32768 becomes 32.768 without overflow.
                        velocity.Cell3 = -BitConverter.ToInt16(Data, index) / 1000f;
                        index += 2;
                        velocity.Cell4 = BitConverter.ToInt16(Data, index) / 1000f;
                    }
                    // For any other curCoord the cell is still added, holding whatever a new
                    // DepthCellStruct starts with.
                    velocityList.Add(velocity);
                }
                return true;
            }
            catch
            { return false; }
        }

        /// <summary>
        /// 深拷贝
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            TRDIPD0_Surface_Velocity newStruct = new TRDIPD0_Surface_Velocity();
            if (Data != null)
                newStruct.Data = (byte[])Data.Clone();
            newStruct.velocityList = new List<DepthCellStruct>();
            if (velocityList.Count > 0)
                newStruct.velocityList.AddRange(this.Velocity);
            newStruct.CellCount = CellCount;
            newStruct.curCoord = curCoord;
            return newStruct;
        }
    }
}
