/*
 * Decodes a profile relevance record whose raw bytes sit in the base class's Data. The record is a
 * two-byte header that must read as the Int16 value 512, followed by one four-byte group per water
 * layer. The public Analysis(byte[]) runs the base analysis first and then picks a decoder from
 * versiontype, so versiontype must be set before that call. Each decoder checks the length and
 * header, sets WaterLayerCount and appends one DepthCellStruct per layer to relevanceList. A
 * failed check or any exception gives false.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FCollector.DataStruct
{
    public class ADPDS_Profile_Relevance : ADPBaseStruct
    {
        public List<DepthCellStruct> relevanceList = new List<DepthCellStruct>();
        private int _WaterLayerCount;

        public int WaterLayerCount
        {
            get { return _WaterLayerCount; }
            private set { _WaterLayerCount = value; }
        }

        /// <summary>
        /// Returns a new array on each call, so changes to it do not reach relevanceList.
        /// </summary>
        public DepthCellStruct[] Relevances
        { get { return relevanceList.ToArray(); } }

        private Versiontype _versiontype;
        public Versiontype versiontype
        {
            get { return _versiontype; }
            set { _versiontype = value; }
        }

        /// <summary>
        /// Copies each cell's four bytes in stream order. Example: a 10-byte Data gives (10 - 2) /
        /// 4 = 2 layers, read from offsets 2..5 and 6..9, while a 9-byte Data fails the remainder
        /// check.
        /// </summary>
        private bool AnalysisVer()
        {
            if (!Analysis()) { return false; }

            try
            {
                // Rejects any payload that is not two header bytes plus whole four-byte groups.
                // Lengths 0 and 1 give a negative remainder and fail here too.
                if ((Data.Length - 2) % 4 != 0)
                {
                    // 数据不匹配，不处理。
                    return false;
                }

                // This is set before the header check, so it keeps this value even when the method
                // then returns false.
                WaterLayerCount = (Data.Length - 2) / 4;

                // BitConverter reads in the machine's byte order, so on little-endian hosts the
                // header bytes must be 0x00 then 0x02.
                if (System.BitConverter.ToInt16(Data, 0) != 512) { return false; }
                // A header-only payload of exactly 2 bytes yields zero layers and is rejected.
                if (WaterLayerCount <= 0) { return false; }

                for (int i = 0; i < WaterLayerCount; i++)
                {
                    // Skips the two header bytes, so layer i starts at offset 2 + 4i.
                    int depthPos = i * 4 + 2;

                    DepthCellStruct depth = new DepthCellStruct();
                    depth.Cell1 = Data[depthPos];
                    depth.Cell2 = Data[depthPos + 1];
                    depth.Cell3 = Data[depthPos + 2];
                    depth.Cell4 = Data[depthPos + 3];
                    relevanceList.Add(depth);
                }

                return true;
            }
            catch
            {
                // A null Data or an out-of-range read ends up here and is reported as failure.
                return false;
            }
        }


        /// <summary>
        /// Makes the same checks as AnalysisVer but reorders each group: for group bytes A B C D,
        /// the stored cell is C D B A.
        /// </summary>
        private bool AnalysisVer4()
        {
            if (!Analysis()) { return false; }

            try
            {
                if ((Data.Length - 2) % 4 != 0)
                {
                    // 数据不匹配，不处理。
                    return false;
                }

                WaterLayerCount = (Data.Length - 2) / 4;

                if (System.BitConverter.ToInt16(Data, 0) != 512) { return false; }
                if (WaterLayerCount <= 0) { return false; }

                for (int i = 0; i < WaterLayerCount; i++)
                {
                    int depthPos = i * 4 + 2;

                    DepthCellStruct depth = new DepthCellStruct();
                    depth.Cell1 = Data[depthPos + 2];
                    depth.Cell2 = Data[depthPos + 3];
                    depth.Cell3 = Data[depthPos + 1];
                    depth.Cell4 = Data[depthPos + 0];
                    relevanceList.Add(depth);
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Decodes the same C D B A layout as AnalysisVer4, with the zero-layer rejection placed in
        /// the else branch.
        /// </summary>
        private bool AnalysisVer5()
        {
            if (!Analysis()) { return false; }

            try
            {
                if ((Data.Length - 2) % 4 != 0)
                {
                    // 数据不匹配，不处理。
                    return false;
                }

                WaterLayerCount = (Data.Length - 2) / 4;

                if (System.BitConverter.ToInt16(Data, 0) != 512) { return false; }

                if (WaterLayerCount > 0)
                {
                    for (int i = 0; i < WaterLayerCount; i++)
                    {
                        int depthPos = i * 4 + 2;

                        DepthCellStruct depth = new DepthCellStruct();
                        depth.Cell1 = Data[depthPos + 2];
                        depth.Cell2 = Data[depthPos + 3];
                        depth.Cell3 = Data[depthPos + 1];
                        depth.Cell4 = Data[depthPos + 0];
                        relevanceList.Add(depth);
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
        /// Applies the same C D B A reordering as AnalysisVer4 when versiontype is TRDI.
        /// </summary>
        private bool AnalysisVerTRDI()
        {
            if (!Analysis()) { return false; }

            try
            {
                if ((Data.Length - 2) % 4 != 0)
                {
                    // 数据不匹配，不处理。
                    return false;
                }

                WaterLayerCount = (Data.Length - 2) / 4;

                if (System.BitConverter.ToInt16(Data, 0) != 512) { return false; }
                if (WaterLayerCount <= 0) { return false; }

                for (int i = 0; i < WaterLayerCount; i++)
                {
                    int depthPos = i * 4 + 2;

                    DepthCellStruct depth = new DepthCellStruct();
                    depth.Cell1 = Data[depthPos + 2];
                    depth.Cell2 = Data[depthPos + 3];
                    depth.Cell3 = Data[depthPos + 1];
                    depth.Cell4 = Data[depthPos + 0];
                    relevanceList.Add(depth);
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The base analysis must succeed first, because the decoders read the Data it leaves
        /// behind.
        /// </summary>
        public override bool Analysis(byte[] data)
        {
            if (!base.Analysis(data)) { return false; }

            var v = this.versiontype;
            switch (v)
            {
                case Versiontype.TRDI:
                    return AnalysisVerTRDI();
                case Versiontype.Ver:
                    return AnalysisVer();
                case Versiontype.Ver4:
                    return AnalysisVer4();
                case Versiontype.Ver5:
                    return AnalysisVer5();
                default:
                    // Any version value without its own case is decoded with the Ver4 layout.
                    return AnalysisVer4();
            }
        }


        /// <summary>
        /// Builds a copy with a cloned Data array, a new list holding the same cells, and the layer
        /// count. The private setter can be used here because the code runs inside the same class.
        /// </summary>
        public Object Clone()
        {
            ADPDS_Profile_Relevance v = new ADPDS_Profile_Relevance();
            if (this.Data != null)
            {
                v.Data = (byte[])this.Data.Clone();
            }
            v.relevanceList = new List<DepthCellStruct>();
            if (this.relevanceList.Count() > 0)
            {
                v.relevanceList.AddRange(this.relevanceList.ToArray());
            }
            v.WaterLayerCount = this.WaterLayerCount;
            return v;

        }
    }
}
