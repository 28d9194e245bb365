/*
 * Parses an echo-intensity record whose payload is a two-byte header equal to 0x300 followed by
 * four bytes per water layer, turning each group of four into a DepthCellStruct. Analysis(byte[])
 * first runs the base parsing on the raw bytes, then picks a layout routine from versiontype, so
 * versiontype must be set before parsing. The Ver routine keeps the four bytes in stream order,
 * while the Ver4, Ver5 and TRDI routines, and any unlisted version, store them in the same
 * rearranged order. Clone copies Data and the parsed cells into a new instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FCollector.DataStruct
{
    public class ADPDS_Profile_EchoIntensity : ADPBaseStruct
    {
        /// <summary>
        /// 水层数
        /// </summary>
        private int _waterLayerCount = 0;
        public int WaterLayerCount
        {
            get { return _waterLayerCount; }
            private set { _waterLayerCount = value; }
        }
        /// <summary>
        /// Receives one entry per water layer from whichever parse routine runs; the routines add
        /// to it, and Intensity builds a new array from it on each read.
        /// </summary>
        public List<DepthCellStruct> intensityList = new List<DepthCellStruct>();
        public DepthCellStruct[] Intensity
        {
            get
            {
                return intensityList.ToArray();
            }
        }

        /// <summary>
        /// 版本格式
        /// </summary>
        private Versiontype _versiontype;
        /// <summary>
        /// Chooses the byte layout used by Analysis(byte[]); it is read only at parse time, so
        /// changing it later does not rearrange cells already in the list.
        /// </summary>
        public Versiontype versiontype
        {
            get { return _versiontype; }
            set { _versiontype = value; }
        }

        /// <summary>
        /// 解析Ver版本数据
        /// </summary>
        /// <returns>是否解析成功</returns>
        private bool AnalysisVer()
        {
            // Returns true only if the base step succeeds, the length after the header is a
            // multiple of four, the header is 0x300 and at least one layer follows; length is
            // tested first, so a 0- or 1-byte payload gives a negative remainder and fails before
            // ToInt16 is reached.
            bool bRet = false;
            int index;
            DepthCellStruct intensity;
            if (!base.Analysis())
            {
                return bRet;
            }
            try
            {
                if ((Data.Length - 2) % 4 == 0)
                {
                    if (BitConverter.ToInt16(Data, 0) == 0x300)
                    {
                        // WaterLayerCount is set as soon as the header matches, so it keeps that
                        // value even if the layer check below fails; this true is overwritten by
                        // the later branches.
                        WaterLayerCount = (Data.Length - 2) / 4;
                        bRet = true;
                    }
                    else
                    {
                        return false;
                    }

                    if (WaterLayerCount > 0)
                    {
                        index = 0;
                        while (index < WaterLayerCount)
                        {
                            // Each layer starts two bytes past the header start: layer 0 uses
                            // bytes 2–5, layer 1 bytes 6–9, and so on.
                            int setp = (index) * 4 + 2;
                            intensity = new DepthCellStruct();
                            // In this layout Cell1 to Cell4 take the four bytes in stream order;
                            // the order of the assignments does not matter, since each reads a
                            // fixed offset.
                            intensity.Cell1 = Data[setp];
                            intensity.Cell3 = Data[setp + 2];
                            intensity.Cell2 = Data[setp + 1];
                            intensity.Cell4 = Data[setp + 3];

                            intensityList.Add(intensity);
                            index++;
                        }

                        bRet = true;
                    }
                    else
                    {
                        // Reached when the payload is exactly the two header bytes, giving zero
                        // layers.
                        bRet = false;
                    }
                }
                else
                {
                    bRet = false;
                }
            }
            catch
            {
                // Any exception raised while reading Data, for example when it is null, becomes a
                // false result.
                bRet = false;
            }

            return bRet;
        }

        /// <summary>
        /// 解析V4版本数据
        /// </summary>
        /// <returns>是否解析成功</returns>
        private bool AnalysisVer4()
        {
            bool bRet = false;
            int index;
            DepthCellStruct intensity;
            if (!base.Analysis())
            {
                return bRet;
            }
            try
            {
                if ((Data.Length - 2) % 4 == 0)
                {
                    if (BitConverter.ToInt16(Data, 0) == 0x300)
                    {
                        WaterLayerCount = (Data.Length - 2) / 4;
                        bRet = true;
                    }
                    else
                    {
                        return false;
                    }

                    if (WaterLayerCount > 0)
                    {
                        index = 0;
                        while (index < WaterLayerCount)
                        {
                            int setp = (index) * 4 + 2;
                            intensity = new DepthCellStruct();
                            // Here the bytes are rearranged: for cell bytes A B C D at offsets
                            // setp to setp+3, Cell1 = C, Cell2 = D, Cell3 = B and Cell4 = A.
                            intensity.Cell1 = Data[setp + 2];
                            intensity.Cell2 = Data[setp + 3];
                            intensity.Cell3 = Data[setp + 1];
                            intensity.Cell4 = Data[setp];

                            intensityList.Add(intensity);
                            index++;
                        }

                        bRet = true;
                    }
                    else
                    {
                        bRet = false;
                    }
                }
                else
                {
                    bRet = false;
                }
            }
            catch
            {
                bRet = false;
            }

            return bRet;
        }
        /// <summary>
        /// V5格式
        /// </summary>
        private bool AnalysisVer5()
        {
            // Same checks and the same byte rearrangement as AnalysisVer4: Cell1 and Cell2 from
            // the third and fourth bytes, Cell3 from the second and Cell4 from the first.
            bool bRet = false;
            int index;
            DepthCellStruct intensity;
            if (!base.Analysis())
            {
                return bRet;
            }
            try
            {
                if ((Data.Length - 2) % 4 == 0)
                {
                    if (BitConverter.ToInt16(Data, 0) == 0x300)
                    {
                        WaterLayerCount = (Data.Length - 2) / 4;
                        bRet = true;
                    }
                    else
                    {
                        return false;
                    }

                    if (WaterLayerCount > 0)
                    {
                        index = 0;
                        while (index < WaterLayerCount)
                        {
                            int setp = (index) * 4 + 2;
                            intensity = new DepthCellStruct();
                            intensity.Cell1 = Data[setp + 2];
                            intensity.Cell2 = Data[setp + 3];
                            intensity.Cell3 = Data[setp + 1];
                            intensity.Cell4 = Data[setp];

                            intensityList.Add(intensity);
                            index++;
                        }

                        bRet = true;
                    }
                    else
                    {
                        bRet = false;
                    }
                }
                else
                {
                    bRet = false;
                }
            }
            catch
            {
                bRet = false;
            }

            return bRet;
        }
        /// <summary>
        /// TRDI格式
        /// </summary>
        private bool AnalysisVerTRDI()
        {
            // Uses the same header, length rules and byte arrangement as AnalysisVer4 and
            // AnalysisVer5.
            bool bRet = false;
            int index;
            DepthCellStruct intensity;
            if (!base.Analysis())
            {
                return bRet;
            }
            try
            {
                if ((Data.Length - 2) % 4 == 0)
                {
                    if (BitConverter.ToInt16(Data, 0) == 0x300)
                    {
                        WaterLayerCount = (Data.Length - 2) / 4;
                        bRet = true;
                    }
                    else
                    {
                        return false;
                    }

                    if (WaterLayerCount > 0)
                    {
                        index = 0;
                        while (index < WaterLayerCount)
                        {
                            int setp = (index) * 4 + 2;
                            intensity = new DepthCellStruct();
                            intensity.Cell1 = Data[setp + 2];
                            intensity.Cell2 = Data[setp + 3];
                            intensity.Cell3 = Data[setp + 1];
                            intensity.Cell4 = Data[setp];

                            intensityList.Add(intensity);
                            index++;
                        }

                        bRet = true;
                    }
                    else
                    {
                        bRet = false;
                    }
                }
                else
                {
                    bRet = false;
                }
            }
            catch
            {
                bRet = false;
            }

            return bRet;
        }

        /// <summary>
        /// 解析数据格式
        /// </summary>
        /// <param name="data">数据</param>
        /// <returns>是否解析成功</returns>
        public override bool Analysis(byte[] data)
        {
            // Returns false without choosing a layout when the base step rejects the raw bytes.
            if (!base.Analysis(data))
            {
                return false;
            }

            // Each routine runs the parameterless base step again before reading layers from Data.
            switch (this.versiontype)
            {
                case Versiontype.Ver:
                    return AnalysisVer();

                case Versiontype.Ver4:
                    return AnalysisVer4();

                case Versiontype.Ver5:
                    return AnalysisVer5();
                case Versiontype.TRDI:
                    return AnalysisVerTRDI();
                // Any versiontype value without its own case falls back to the Ver4 layout.
                default:
                    return AnalysisVer4();
            }

        }

        /// <summary>
        /// 实现克隆方法
        /// </summary>
        /// <returns>克隆后的对象</returns>
        public object Clone()
        {
            ADPDS_Profile_EchoIntensity o = new ADPDS_Profile_EchoIntensity();

            if (this.Data != null)
            {
                // The byte array is cloned, so the copy does not share its Data array with this
                // instance.
                o.Data = (byte[])this.Data.Clone();
            }
            // Cells are added to the copy's own list, so later additions to either list do not
            // affect the other; an empty source leaves the copy with a fresh empty list.
            if (this.intensityList != null && this.intensityList.Count > 0)
            {
                o.intensityList.AddRange(this.intensityList.ToArray());
            }
            else
            {
                o.intensityList = new List<DepthCellStruct>();
            }

            return o;
        }
    }
}
