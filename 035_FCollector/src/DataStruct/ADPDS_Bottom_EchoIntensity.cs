/*
 * Parses a bottom echo-intensity payload into one DepthCellStruct per layer, each holding four raw
 * byte values. Analysis(byte[]) passes the bytes to the base class and then picks a parser by
 * versiontype. Every parser checks the same header value and length rules, and they differ only in
 * which byte feeds which cell. Ver keeps the bytes in order, while Ver4, Ver5 and TRDI share one
 * reordered mapping, and that mapping is also used for any unlisted version. BottomLayerCount and
 * intensityList hold the result.
 */
namespace FCollector.DataStruct;

using System;
using System.Collections.Generic;
using System.Linq;

public class ADPDS_Bottom_EchoIntensity : ADPBaseStruct
{
    /// <summary>
    /// Number of bottom layers of tracked water and echo intensity data
    /// </summary>
    public int BottomLayerCount { get; private set; }

    public List<DepthCellStruct> intensityList = new List<DepthCellStruct>();

    /// <summary>
    /// A new array is built on each read, so changing it leaves intensityList untouched.
    /// </summary>
    public DepthCellStruct[] Intensity => intensityList.ToArray();

    Versiontype _versiontype;

    public Versiontype versiontype
    {
        get => _versiontype;
        set => _versiontype = value;
    }



    #region Analysis

    /// <summary>
    /// Ver layout: after the 2-byte header, each layer is 4 bytes stored in order into Cell1 to
    /// Cell4, as values from 0 to 255 with no scaling.
    /// </summary>
    private bool AnalysisVer()
    {
        if (!base.Analysis())
        {
            return false;
        }
        try
        {


            // The body after the header must split evenly into 4-byte layers, so a 10-byte Data
            // gives 8 bytes and 2 layers, while an 11-byte one is rejected.
            if ((Data.Length - 2) % 4 == 0)
            {
                if (BitConverter.ToInt16(Data, 0) == 1537)
                {
                    
                    BottomLayerCount = (Data.Length - 2) / 4;
                    // Data holding only the 2-byte header yields zero layers and counts as a
                    // failed parse.
                    if (BottomLayerCount <= 0)
                    {
                        return false;
                    }
                    for (int i = 0; i < BottomLayerCount; i++)
                    {
                        int temp = i * 4 + 2;
                        DepthCellStruct data = new DepthCellStruct();
                        data.Cell1 = Data[temp + 0];
                        data.Cell2 = Data[temp + 1];
                        data.Cell3 = Data[temp + 2];
                        data.Cell4 = Data[temp + 3];
                        // Layers are appended and never cleared, so repeated parses add to earlier
                        // results.
                        intensityList.Add(data);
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
            return true;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Ver4 layout: byte 0 goes to Cell4, byte 1 to Cell3, byte 2 to Cell1 and byte 3 to Cell2.
    /// </summary>
    private bool AnalysisVer4()
    {
        if (!base.Analysis())
        {
            return false;
        }
        try
        {
            if ((Data.Length - 2) % 4 == 0)
            {
                if (BitConverter.ToInt16(Data, 0) == 1537)
                {
                    
                    BottomLayerCount = (Data.Length - 2) / 4;
                    if (BottomLayerCount <= 0)
                    {
                        return false;
                    }
                    for (int i = 0; i < BottomLayerCount; i++)
                    {
                        // For layer 1 of a 10-byte Data, temp is 6, so bytes 6, 7, 8 and 9 feed
                        // Cell4, Cell3, Cell1 and Cell2.
                        int temp = i * 4 + 2;
                        DepthCellStruct data = new DepthCellStruct();
                        data.Cell4 = Data[temp + 0];
                        data.Cell3 = Data[temp + 1];
                        data.Cell1 = Data[temp + 2];
                        data.Cell2 = Data[temp + 3];
                        intensityList.Add(data);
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
            return true;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Ver5 puts the same bytes into the same cells as Ver4; only the order of the assignments in
    /// the code differs.
    /// </summary>
    private bool AnalysisVer5()
    {
        if (!base.Analysis())
        {
            return false;
        }
        try
        {
            if ((Data.Length - 2) % 4 == 0)
            {
                if (BitConverter.ToInt16(Data, 0) == 1537)
                {
                    BottomLayerCount = (Data.Length - 2) / 4;
                    if (BottomLayerCount <= 0)
                    {
                        return false;
                    }
                    for (int i = 0; i < BottomLayerCount; i++)
                    {
                        int temp = i * 4 + 2;
                        DepthCellStruct data = new DepthCellStruct();
                        data.Cell1 = Data[temp + 2];
                        data.Cell2 = Data[temp + 3];
                        data.Cell3 = Data[temp + 1];
                        data.Cell4 = Data[temp + 0];
                        intensityList.Add(data);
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
            return true;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// TRDI uses the same byte-to-cell mapping as Ver4 and Ver5.
    /// </summary>
    private bool AnalysisVerTRDI()
    {
        if (!base.Analysis())
        {
            return false;
        }
        try
        {
            if ((Data.Length - 2) % 4 == 0)
            {
                if (BitConverter.ToInt16(Data, 0) == 1537)
                {
                    BottomLayerCount = (Data.Length - 2) / 4;
                    if (BottomLayerCount <= 0)
                    {
                        return false;
                    }
                    for (int i = 0; i < BottomLayerCount; i++)
                    {
                        int temp = i * 4 + 2;
                        DepthCellStruct data = new DepthCellStruct();
                        data.Cell1 = Data[temp + 2];
                        data.Cell2 = Data[temp + 3];
                        data.Cell3 = Data[temp + 1];
                        data.Cell4 = Data[temp + 0];
                        intensityList.Add(data);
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
            
            return true;
        }
        catch
        {
            return false;
        }
    }

    #endregion

    /// <summary>
    /// versiontype must be set before this call because it chooses the parser; if the base class
    /// rejects the bytes, no parser runs and the result is false.
    /// </summary>
    public override bool Analysis(byte[] data)
    {
        if (base.Analysis(data))
        {
            Versiontype version = versiontype;
        switch (version)
        {
            case Versiontype.Ver:
                return AnalysisVer();
            case Versiontype.Ver4:
                return AnalysisVer4();
            case Versiontype.Ver5:
                return AnalysisVer5();
            case Versiontype.TRDI:
                return AnalysisVerTRDI();
            // Any version value not listed above falls back to the Ver4 mapping.
            default:
            return AnalysisVer4();
        }
        }
        return false;
    }

    /// <summary>
    /// The copy gets its own Data array and a new list holding the current entries.
    /// BottomLayerCount and versiontype are not copied, so they keep their default values on the
    /// new instance.
    /// </summary>
    public object Clone()
    {
        var data = new ADPDS_Bottom_EchoIntensity();
        if (Data != null)
        {
            data.Data = (byte[])this.Data.Clone();
        }
        data.intensityList = new List<DepthCellStruct>();
        if (this.intensityList.Count > 0)
        {
            data.intensityList.AddRange(this.intensityList.ToArray());
        }
        return data;
    }
}
