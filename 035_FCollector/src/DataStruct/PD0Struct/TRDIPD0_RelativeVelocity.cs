/*
 * Decodes two per-cell record kinds from the base class's byte buffer, each a 2-byte identifier
 * followed by fixed-size cells. The velocity record needs identifier 0x0100 and 8 bytes per cell
 * of 16-bit values scaled by 1/1000, placed into cell fields according to curCoord. The relevance
 * record needs 0x0200 and 4 single bytes per cell. Both reject a buffer whose length after the
 * identifier is not a whole number of cells.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FCollector.DataStruct.PD0Struct
{
    public class TRDIPD0_RelativeVelocity : ADPBaseStruct
    {
        public VelocityType VelocityMode { get; private set; }

        /// <summary>
        /// Set before Analysis, since it picks the field mapping; values other than the default and
        /// Earth add cells with nothing read into them.
        /// </summary>
        public CoordinateTrans curCoord;

        public int WaterLayerCount { get; private set; }

        public List<DepthCellStruct> velocityList = new List<DepthCellStruct>();
        /// <summary>
        /// A new array is built on every read, so changing it leaves velocityList unchanged.
        /// </summary>
        public DepthCellStruct[] Velocity { get { return velocityList.ToArray(); } }

        public override bool Analysis()
        {
            if (!base.Analysis())
            {
                return false;
            }

            try
            {
                if ((Data.Length - 2) % 8 != 0)
                {
                    return false;
                }

                // An 18-byte buffer gives (18 − 2) / 8 = 2 cells, and a 2-byte buffer gives 0 and
                // is rejected below.
                WaterLayerCount = (Data.Length - 2) / 8;

                if (WaterLayerCount <= 0)
                {
                    return false;
                }

                if (BitConverter.ToInt16(Data, 0) != 0x0100)
                {
                    return false;
                }

                int dataStart = 2;

                velocityList.Clear();

                for (int i = 0; i < WaterLayerCount; i++)
                {
                    // The offset is recomputed from i so each cell starts at its own 8-byte slot.
                    dataStart = i * 8 + 2;
                    DepthCellStruct dcs = new DepthCellStruct();

                    if (curCoord == default(CoordinateTrans))
                    {
                        // Raw values are divided by 1000, so 1500 becomes 1.5, and fill Cell4,
                        // Cell3, Cell1, Cell2 in that order.
                        dcs.Cell4 = BitConverter.ToInt16(Data, dataStart) / 1000.0f;
                        dataStart += 2;
                        dcs.Cell3 = BitConverter.ToInt16(Data, dataStart) / 1000.0f;
                        dataStart += 2;
                        dcs.Cell1 = BitConverter.ToInt16(Data, dataStart) / 1000.0f;
                        dataStart += 2;
                        dcs.Cell2 = BitConverter.ToInt16(Data, dataStart) / 1000.0f;
                    }
                    else if (curCoord == CoordinateTrans.Earth)
                    {
                        // Earth order is Cell2, Cell1, Cell3, Cell4, with the third value negated,
                        // so 250 becomes -0.25.
                        dcs.Cell2 = BitConverter.ToInt16(Data, dataStart) / 1000.0f;
                        dataStart += 2;
                        dcs.Cell1 = BitConverter.ToInt16(Data, dataStart) / 1000.0f;
                        dataStart += 2;
                        dcs.Cell3 = -BitConverter.ToInt16(Data, dataStart) / 1000.0f;
                        dataStart += 2;
                        dcs.Cell4 = BitConverter.ToInt16(Data, dataStart) / 1000.0f;
                    }

                    velocityList.Add(dcs);
                }

                return true;
            }
            catch
            {
                return false;
            }
        }
    }

    public class TRDIPD0_Relevance : ADPBaseStruct
    {
        public int WaterLayerCount { get; private set; }

        public List<DepthCellStruct> relevanceList = new List<DepthCellStruct>();
        public DepthCellStruct[] Relevances { get { return relevanceList.ToArray(); } }

        public override bool Analysis()
        {
            if (!base.Analysis())
            {
                return false;
            }

            try
            {
                if ((Data.Length - 2) % 4 != 0)
                {
                    return false;
                }

                WaterLayerCount = (Data.Length - 2) / 4;

                if (BitConverter.ToInt16(Data, 0) != 0x0200)
                {
                    return false;
                }

                if (WaterLayerCount <= 0)
                {
                    return false;
                }

                int dataStart = 2;

                relevanceList.Clear();

                for (int i = 0; i < WaterLayerCount; i++)
                {
                    dataStart = i * 4 + 2;
                    DepthCellStruct dcs = new DepthCellStruct();

                    // Each byte is copied unscaled as 0–255, in the same order as default-mode
                    // velocity.
                    dcs.Cell4 = Data[dataStart];
                    dataStart++;
                    dcs.Cell3 = Data[dataStart];
                    dataStart++;
                    dcs.Cell1 = Data[dataStart];
                    dataStart++;
                    dcs.Cell2 = Data[dataStart];

                    relevanceList.Add(dcs);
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

            // Once the base accepts the new buffer, the full parse reruns and replaces the old
            // cells.
            return this.Analysis();
        }

        public object Clone()
        {
            TRDIPD0_Relevance relevance = new TRDIPD0_Relevance();
            if (Data != null)
                relevance.Data = (byte[])Data.Clone();
            relevance.WaterLayerCount = WaterLayerCount;

            // The clone gets its own list, so adding or removing cells in one instance leaves the
            // other unchanged.
            relevance.relevanceList = new List<DepthCellStruct>();
            if (relevanceList.Count > 0)
                relevance.relevanceList.AddRange(relevanceList.ToArray());

            return relevance;
        }
    }
}
