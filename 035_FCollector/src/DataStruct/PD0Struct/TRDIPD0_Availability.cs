/*
 * Parses a byte block whose first two bytes must read as 0x0400 through BitConverter, followed by
 * four bytes per depth cell. It stores one DepthCellStruct per cell and the number of cells.
 * Analysis(byte[]) hands the bytes to the base class and then runs the parameterless Analysis,
 * which reads Data. Availability returns a fresh array copy of the parsed list, and Clone copies
 * the list and the count into a new instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FCollector.DataStruct.PD0Struct
{
    /// <summary>
    /// R TRDI PD0格式，有效性
    /// </summary>
    public class TRDIPD0_Availability : ADPBaseStruct
    {
        /// <summary>
        /// 可用性列表
        /// </summary>
        private List<DepthCellStruct> availabilityList = new List<DepthCellStruct>();

        /// <summary>
        /// 水层数
        /// </summary>
        public int WaterLayerCount { get; private set; }

        /// <summary>
        /// 可用性
        /// </summary>
        public DepthCellStruct[] Availability { get { return availabilityList.ToArray(); } }

        /// <summary>
        /// 解析
        /// </summary>
        /// <returns></returns>
        public override bool Analysis()
        {
            if (!base.Analysis()) { return false; }

            try
            {
                //判断完整性
                if ((Data.Length - 2) % 4 != 0)
                {
                    return false;
                }

                // This is assigned before the identifier check, so it changes even when that check
                // then fails.
                WaterLayerCount = (Data.Length - 2) / 4;

                //判断是否为有效性协议
                if (BitConverter.ToInt16(Data, 0) != 0x0400)
                {
                    return false;
                }

                if (WaterLayerCount <= 0)
                {
                    return false;
                }

                availabilityList.Clear();

                for (int i = 0; i < WaterLayerCount; i++)
                {
                    // Skips the two identifier bytes and keeps each cell's bytes in order: cell 0
                    // reads Data[2..5], cell 1 reads Data[6..9].
                    int index = i * 4 + 2;

                    var depthCell = new DepthCellStruct();
                    depthCell.Cell1 = Data[index];
                    depthCell.Cell2 = Data[index + 1];
                    depthCell.Cell3 = Data[index + 2];
                    depthCell.Cell4 = Data[index + 3];

                    availabilityList.Add(depthCell);
                }

                return true;
            }
            catch
            {
                // Any exception, such as Data being null, makes the parse report failure.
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
            TRDIPD0_Availability entity = new TRDIPD0_Availability();

            // Data is not assigned on the new instance; only the parsed cells and the count are
            // carried over.
            entity.availabilityList = new List<DepthCellStruct>();

            if (this.availabilityList.Count > 0)
            {
                entity.availabilityList.AddRange(this.availabilityList.ToArray());
            }

            entity.WaterLayerCount = this.WaterLayerCount;

            return entity;
        }

        #endregion 克隆
    }
}
