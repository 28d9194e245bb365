/*
 * Decodes a downsampled echo profile from the raw Data buffer into per-cell records of four
 * channels each, and derives a display depth for each cell. Analysis(byte[]) hands the bytes to
 * the base class and then runs the parameterless Analysis, which checks a two-byte header,
 * computes Count and fills EchoSamplingList. GetDepthList depends on Count, so it returns values
 * only after a successful parse. Clone carries over the parsed list, data and Count.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace FCollector.DataStruct
{
    /// <summary>
    /// 降采样数据
    /// </summary>
    public class ADPDS_Profile_Downsampling : ADPBaseStruct
    {
        /// <summary>
        /// Filled by Analysis, one entry per depth cell.
        /// </summary>
        public List<DepthCellStruct> EchoSamplingList = new List<DepthCellStruct>();

        /// <summary>
        /// On a header match this is set to a resource string, not to the raw bytes held in Data.
        /// </summary>
        public string data { get; private set; }

        public int Count { get; private set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Analysis()
        {
            if (!base.Analysis())
            {
                return false;
            }
            try
            {
                if (BitConverter.ToInt16(this.Data, 0) == 1280)
                {
                    this.data = FCollector.Properties.Resources.strDownsamplingWD;
                    // Two header bytes are followed by four channel blocks of Count Int16 values,
                    // which is 8 bytes per cell, so a 42-byte buffer gives Count 5.
                    this.Count = (this.Data.Length - 2) / 8;
                    int i = 0;
                    if (this.Count > 0)
                    {
                        while (i < this.Count)
                        {
                            var cellStruct = new DepthCellStruct();
                            // Cell i sits at 2 + 2i in the first block, so for Count 5 and i 1 the
                            // reads are at 4, 14, 24 and 34, and a raw 1234 becomes 12.34.
                            int st = i * 2 + 2;
                            cellStruct.Cell1 = BitConverter.ToInt16(this.Data, st) / 100.0f;
                            // Channel offsets step by Count*2 bytes, one Int16 per cell in each
                            // channel, and any throw ends in false.
                            cellStruct.Cell2 = BitConverter.ToInt16(this.Data, st + this.Count * 2) / 100.0f;
                            cellStruct.Cell3 = BitConverter.ToInt16(this.Data, st + this.Count * 4) / 100.0f;
                            cellStruct.Cell4 = BitConverter.ToInt16(this.Data, st + this.Count * 6) / 100.0f;
                            // The list is not cleared first, so a repeated parse appends, and a
                            // throw partway through leaves the cells already added.
                            EchoSamplingList.Add(cellStruct);
                            i++;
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

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Analysis(byte[] data)
        {
            if (!base.Analysis(data))
            {
                return false;
            }
            return this.Analysis();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string[] GetDepthList(FrequencyType systemFrequency)
        {
            var result = new List<string>();
            float NN = 0;
            while (NN < Count)
            {

                if (systemFrequency == FrequencyType.Sys600k)
                {
                    // Depth grows linearly with the index: NN 10 gives 750*10*0.0002*sin(70°) ≈
                    // 1.41, and the other branch halves it to 0.70; Count 0 yields an empty array.
                    result.Add((750 * NN * 0.0002 * Math.Sin(70.0 / 180 * Math.PI)).ToString("F2"));
                }
                else
                {
                    result.Add((750 * NN * 0.0001 * Math.Sin(70.0 / 180 * Math.PI)).ToString("F2"));
                }
                NN++;
            }

            return result.ToArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Clone()
        {
            // Base-class state such as Data is not copied, only the fields set below.
            var result = new ADPDS_Profile_Downsampling();
            result.EchoSamplingList = new List<DepthCellStruct>();
            if (this.EchoSamplingList.Count > 0)
            {
                result.EchoSamplingList.AddRange(this.EchoSamplingList.ToArray());
            }
            result.data = this.data;
            result.Count = this.Count;
            return result;
        }
    }
}
