/*
 * Parses a byte block whose first two bytes must read as 0x0300 through BitConverter, followed by
 * four bytes per depth cell, into a list of DepthCellStruct values and a cell count.
 * Analysis(byte[]) gives the bytes to the base class first and then runs the parameterless
 * Analysis on Data. Intensity returns a fresh array copy of the list, and Clone carries over Data
 * and the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FCollector.DataStruct.PD0Struct
{
    /// <summary>
    /// R TRDI PD0格式，回波强度
    /// </summary>
    public class TRDIPD0_EchoIntensity : ADPBaseStruct
    {
        /// <summary>
        /// 回波强度列表
        /// </summary>
        public List<DepthCellStruct> intensityList = new List<DepthCellStruct>();

        /// <summary>
        /// 水层数
        /// </summary>
        public int WaterLayerCount { get; private set; }
        /// <summary>
        /// 回波强度
        /// </summary>
        public DepthCellStruct[] Intensity { get { return intensityList.ToArray(); } }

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

                //判断是否为回波强度协议
                if (BitConverter.ToInt16(Data, 0) != 0x0300)
                {
                    return false;
                }

                // Unlike the availability parser, the count is set only after the identifier
                // matches. For example, a 2-byte block gives 0 cells and fails below.
                WaterLayerCount = (Data.Length - 2) / 4;

                if (WaterLayerCount <= 0)
                {
                    return false;
                }

                intensityList.Clear();

                for (int i = 0; i < WaterLayerCount; i++)
                {
                    int index = i * 4 + 2;

                    var mCell = new DepthCellStruct();
                    // Each cell's bytes are mapped out of order. For cell 0: Cell1 = Data[4],
                    // Cell2 = Data[5], Cell3 = Data[3], Cell4 = Data[2].
                    mCell.Cell1 = Data[index + 2];
                    mCell.Cell2 = Data[index + 3];
                    mCell.Cell3 = Data[index + 1];
                    mCell.Cell4 = Data[index];

                    intensityList.Add(mCell);
                }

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
            TRDIPD0_EchoIntensity entity = new TRDIPD0_EchoIntensity();

            if (this.Data != null)
            {
                entity.Data = (byte[])this.Data.Clone();
            }

            // WaterLayerCount is not assigned here, so the clone's count keeps its default of 0.
            entity.intensityList = new List<DepthCellStruct>();

            if (this.intensityList.Count > 0)
            {
                entity.intensityList.AddRange(this.intensityList.ToArray());
            }

            return entity;
        }

        #endregion 克隆
    }
}
