/*
 * Parses a surface-sampling record that starts with the marker 0x0510. The marker is followed by
 * four equal-length blocks of Int16 values, one block for each depth-cell column. Analysis(byte[])
 * passes the buffer to the base class and then runs the parameterless Analysis. That method sets
 * Count, stores a localized resource string in data and appends one DepthCellStruct per row to
 * EchoSamplingList. GetDepthList turns row indices into formatted depth strings, and Clone copies
 * the parsed state into a new instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Text;

namespace FCollector.DataStruct
{
    public partial class ADPS_Surface_Sampling : ADPBaseStruct
    {

        /// <summary>
        /// 解析数据
        /// </summary>
        /// <param name="data">需要解析的数据</param>
        /// <returns>若数据已经解析则返回<see langword="ture"/>否则返回<see langword="false"/></returns>
        public override bool Analysis(byte[] data)
        {
            if (!base.Analysis(data))
            {
                return false;
            }

            return this.Analysis();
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
                if ((Data.Length - 2) % 4 == 0)
                {
                    if (BitConverter.ToInt16(Data, 0) != 0x0510)
                    {
                        return false;
                    }
                    // The string is looked up before any cell is read, so data stays set even if a
                    // later step returns false.
                    data = SysNoteLang.ResourceManager.GetString("ADPS_Surface_Sampling_DefectError");
                    // Integer division gives the row count, and each row is four Int16 values, or
                    // 8 bytes. A 34-byte buffer gives 32/8 = 4 rows. A 2-byte buffer gives 0 and
                    // is rejected below.
                    Count = (Data.Length - 2) / 8;
                    if (Count > 0)
                    {
                        for (int i = 0; i < Count; i++)
                        {
                            // The columns are stored one after another, so row i of column k sits
                            // at offset 2 + 2i + 2·Count·k. With Count 4, row 1 reads offsets 4,
                            // 12, 20 and 28.
                            int int16 = i * 2 + 2;
                            DepthCellStruct depthCell = new DepthCellStruct();
                            // Each raw value is divided by 100, so 250 becomes 2.5.
                            depthCell.Cell1 = BitConverter.ToInt16(Data, int16) / 100f;
                            depthCell.Cell2 = BitConverter.ToInt16(Data, int16 + Count * 2) / 100f;
                            depthCell.Cell3 = BitConverter.ToInt16(Data, int16 + Count * 4) / 100f;
                            depthCell.Cell4 = BitConverter.ToInt16(Data, int16 + Count * 6) / 100f;

                            // Analysis does not clear the list, so each successful parse appends
                            // to the rows kept from earlier calls.
                            EchoSamplingList.Add(depthCell);
                        }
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
                return false;
            }
            return true;
        }

        public string[] GetDepthList(FrequencyType systemFrequency)
        {
            List<string> list = new List<string>();
            // Each index i from 0 to Count-1 becomes 750 × i × 0.000025 × sin 70°, about 0.01762
            // per step. So i = 1 gives "0.02" and i = 10 gives "0.18". The decimal separator
            // follows the current culture.
            for (float i = 0; i < Count; i++)
            {
                list.Add((750d * i * 0.000025 * Math.Sin(70 * Math.PI / 180)).ToString("0.00"));
            }
            return list.ToArray();
        }

        public object Clone()
        {
            ADPS_Surface_Sampling clone = new ADPS_Surface_Sampling();
            clone.data = this.data;
            clone.Count = this.Count;
            // The clone gets its own list, filled with this instance's elements. Data from the
            // base class is not copied.
            clone.EchoSamplingList = new List<DepthCellStruct>();
            if (this.EchoSamplingList.Count > 0)
            {
                clone.EchoSamplingList.AddRange(this.EchoSamplingList.ToArray());
            }
            return clone;
        }

        /// <summary>
        /// 数据
        /// </summary>
        public String data

        {
            get; private set;
        }
        /// <summary>
        /// 该功能的列数
        /// </summary>
        public int Count
        {
            get; private set;
        }

        /// <summary>
        /// 回波采样深度值列表
        /// </summary>
        public List<DepthCellStruct> EchoSamplingList = new List<DepthCellStruct>();


    }
}
