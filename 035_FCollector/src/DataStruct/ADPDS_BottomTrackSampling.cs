/*
 * Decodes a bottom-track sampling payload into a list of four-value depth cells and builds depth
 * labels for them. Analysis(byte[]) first hands the bytes to the base class and then runs the
 * parameterless Analysis, which fills EchoSamplingList and Count. GetDepthList depends on that
 * Count, so it returns an empty array until a parse has succeeded.
 */
namespace FCollector.DataStruct;

using System;
using System.Collections.Generic;
using System.Linq;

public partial class ADPDS_BottomTrackSampling : ADPBaseStruct
{

    public string data { get; set; }
    public List<DepthCellStruct> EchoSamplingList = new List<DepthCellStruct>();
    /// <summary>
    /// 数组个数
    /// </summary>
    public int Count { get; private set; }

    public override bool Analysis()
    {
        if (!base.Analysis())
        {
            return false;
        }
        try
        {
            if (System.BitConverter.ToInt16(Data, 0) != 2304)
            {
                return false;
            }
            data = (string)(Resources.Language.Translator.GetByLVID(21700));
            // After a 2-byte header the payload holds four consecutive blocks of Count 16-bit
            // values, one block per cell, so each layer takes 8 bytes; leftover bytes are ignored
            // when (Length - 2) is not a multiple of 8.
            Count = (Data.Length - 2) / 8;
            if (Count <= 0)
            {
                return false;
            }
            for (int i = 0; i < Count; i++)
            {
                // Layer i reads offset 2 + 2i inside each block; for an 18-byte Data, Count is 2,
                // so layer 0 reads offsets 2, 6, 10 and 14 and layer 1 reads 4, 8, 12 and 16, each
                // raw value divided by 100.
                int temp = i * 2 + 2;
                DepthCellStruct data = new DepthCellStruct();
                data.Cell1 = BitConverter.ToInt16(Data, temp) / 100f;
                data.Cell2 = BitConverter.ToInt16(Data, temp + Count * 2) / 100f;
                data.Cell3 = BitConverter.ToInt16(Data, temp + Count * 4) / 100f;
                data.Cell4 = BitConverter.ToInt16(Data, temp + Count * 6) / 100f;
                EchoSamplingList.Add(data);

            }
        }
        catch
        {
            // Any exception during decoding becomes a false result.
            return false;
        }

        return true;
    }

    public string[] GetDepthList(FrequencyType systemFrequency)
    {
        List<string> list = new List<string>();
        // Depth for index i is 750 × i × step × sin 70°, where step is 0.0002 for Sys600k and
        // 0.0001 otherwise; for i = 1 that gives "0.14" and "0.07".
        for (float i = 0; i < Count; i++)
        {
            if (systemFrequency == FrequencyType.Sys600k)
            {
                list.Add((750.0 * i * 0.0002 * Math.Sin(70.0 * Math.PI / 180.0)).ToString("0.00"));
            }
            else
            {
                list.Add((750.0 * i * 0.0001 * Math.Sin(70.0 * Math.PI / 180.0)).ToString("0.00"));
            }
        }
        return list.ToArray();
    }

    public override bool Analysis(byte[] data)
    {
        if (!base.Analysis(data))
        {
            return false;
        }
        return Analysis();
    }

    /// <summary>
    /// The new instance gets the current cell entries, the text and Count, but its Data is not
    /// assigned here.
    /// </summary>
    public object Clone()
    {
        var data = new ADPDS_BottomTrackSampling();
        data.EchoSamplingList = new List<DepthCellStruct>();
        
        if (this.EchoSamplingList.Count > 0)
        {
            data.EchoSamplingList.AddRange(this.EchoSamplingList.ToArray());
        }
        data.data = this.data;

        data.Count = this.Count;

        return data;
    }
}
