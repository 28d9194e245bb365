/*
 * Parses a binary sampling frame into a list of four-cell echo readings and produces matching
 * depth labels. Analysis(byte[]) runs the base parse first and then the parameterless Analysis,
 * which reads the base class's Data buffer. GetDepthList and Clone rely on Count as set by
 * Analysis.
 */
using System;
using System.Collections.Generic;

namespace FCollector.DataStruct
{
    public class ADPDS_VerticalBeam_Sampling : ADPBaseStruct
    {
        public List<DepthCellStruct> EchoSamplingList = new List<DepthCellStruct>();

        /// <summary>
        /// 采样数据
        /// </summary>
        public string data { get; private set; }

        /// <summary>
        /// 声学，数据个数
        /// </summary>
        public int Count { get; private set; }

        public override bool Analysis()
        {
            if (!base.Analysis()) return false;

            try
            {
                // The first two bytes must hold the 0x0800 tag, read in the platform's byte order.
                if (BitConverter.ToInt16(Data, 0) != 0x0800)
                {
                    return false;
                }

                data = "解析错误!";
                // Each sample takes four 16-bit values, or eight bytes, after the two-byte tag.
                // For 18 bytes, Count is 2.
                Count = (Data.Length - 2) / 8;
                if (Count <= 0)
                {
                    return false;
                }

                for (int k = 0; k < Count; k++)
                {
                    // The four cells are stored in consecutive blocks of Count values each. With
                    // Count 2, sample 0 reads offsets 2, 6, 10 and 14.
                    int offset = k * 2 + 2;
                    DepthCellStruct item = default(DepthCellStruct);
                    // Raw values are hundredths, so a stored 1234 becomes 12.34.
                    item.Cell1 = BitConverter.ToInt16(Data, offset) / 100f;
                    item.Cell2 = BitConverter.ToInt16(Data, offset + Count * 2) / 100f;
                    item.Cell3 = BitConverter.ToInt16(Data, offset + Count * 4) / 100f;
                    item.Cell4 = BitConverter.ToInt16(Data, offset + Count * 6) / 100f;
                    EchoSamplingList.Add(item);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        public override bool Analysis(byte[] data)
        {
            if (!base.Analysis(data))
            {
                return false;
            }
            return Analysis();
        }

        public string[] GetDepthList(FrequencyType systemFrequency)
        {
            List<string> Depths = new List<string>();
            float i = 0f;
            // Produces one label per sample, starting at zero, each spaced a fixed step apart and
            // formatted to four decimals.
            while (i < Count)
            {
                Depths.Add((750.0 * i * 5E-05 * Math.Sin(1.2217304763960306)).ToString("0.0000"));
                i += 1f;
            }
            return Depths.ToArray();
        }

        public object Clone()
        {
            ADPDS_VerticalBeam_Sampling aDPDS_VerticalBeam_Sampling = new ADPDS_VerticalBeam_Sampling();
            // The clone gets its own new list, so later additions to either list do not affect the
            // other.
            aDPDS_VerticalBeam_Sampling.EchoSamplingList = new List<DepthCellStruct>();
            if (EchoSamplingList.Count > 0)
            {
                aDPDS_VerticalBeam_Sampling.EchoSamplingList.AddRange(EchoSamplingList.ToArray());
            }
            aDPDS_VerticalBeam_Sampling.data = data;
            aDPDS_VerticalBeam_Sampling.Count = Count;
            return aDPDS_VerticalBeam_Sampling;
        }
    }
}
