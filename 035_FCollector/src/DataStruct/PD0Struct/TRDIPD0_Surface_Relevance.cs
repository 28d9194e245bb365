/*
 * Parses a byte payload into a list of four-value cells. Once base.Analysis succeeds, the
 * parameterless Analysis checks that the first two bytes equal 0x0210. It then splits the
 * remaining bytes into 4-byte cells and rebuilds relevanceList, which Relevance exposes as a fresh
 * array. Clone copies the parsed cells and CellCount but not Data.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FCollector.DataStruct.PD0Struct
{
    /// <summary>
    /// 水深-相关系数
    /// </summary>
    public class TRDIPD0_Surface_Relevance : ADPBaseStruct
    {
        #region 属性变量
        /// <summary>
        /// 相干系数
        /// </summary>
        public List<DepthCellStruct> relevanceList = new List<DepthCellStruct>();
        /// <summary>
        /// 格子数
        /// </summary>
        public int CellCount { get; private set; }
        /// <summary>
        /// 相关系数
        /// </summary>
        public DepthCellStruct[] Relevance
        {
            // Builds a new array on every call, so adding or removing items in it leaves
            // relevanceList unchanged.
            get { return relevanceList.ToArray(); }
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
                // The payload must be the 2-byte tag plus whole 4-byte cells: a length of 10 gives
                // (10-2)%4 = 0 and 2 cells, while a length of 9 is rejected.
                if ((Data.Length - 2) % 4 != 0)
                    return false;
                if (BitConverter.ToInt16(Data, 0) != 0x0210)
                    return false;
                CellCount = (Data.Length - 2) / 4;
                // A tag-only payload of exactly 2 bytes passes the modulus check with zero cells
                // and is rejected here.
                if (CellCount <= 0)
                    return false;
                int index;
                DepthCellStruct relevance;
                // Clearing first makes a repeated Analysis replace the previous cells instead of
                // appending to them.
                relevanceList.Clear();

                for (int i = 0; i < CellCount; i++)
                {
                    // Cell i starts after the tag at 4*i+2, and its bytes go to Cell4, Cell3,
                    // Cell1 and Cell2 in that order; cell 1 uses bytes 6 to 9, with byte 6 going
                    // into Cell4.
                    index = i * 4 + 2;
                    relevance = new DepthCellStruct();
                    relevance.Cell1 = Data[index + 2];
                    relevance.Cell2 = Data[index + 3];
                    relevance.Cell3 = Data[index + 1];
                    relevance.Cell4 = Data[index];
                    relevanceList.Add(relevance);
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
            TRDIPD0_Surface_Relevance newStruct = new TRDIPD0_Surface_Relevance();
            newStruct.relevanceList = new List<DepthCellStruct>();
            if (relevanceList.Count > 0)
                newStruct.relevanceList.AddRange(this.Relevance);
            newStruct.CellCount = CellCount;
            return newStruct;
        }
    }
}
