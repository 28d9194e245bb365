/*
 * Parses a byte payload, a 2-byte header followed by 4-byte cells, into a list of DepthCellStruct
 * entries. Analysis first runs the base-class parse, then picks one of four private decoders by
 * versiontype, falling back to the Ver4 decoder for any other value. Every decoder reads the
 * base-class Data buffer, requires a length of 2 plus a multiple of 4 and a leading Int16 of
 * 0x0210, sets CellCount, and appends one cell per 4-byte group to relevanceList. The decoders
 * differ only in how the four bytes of a group map onto Cell1 to Cell4. Clone copies the decoded
 * cells and count into a new instance.
 */
using System;
using System.Collections.Generic;
using System.Collections.Generic;
namespace FCollector.DataStruct
{
    public class ADPS_Surface_Relevance : ADPBaseStruct
    {
        int cellCount;

        /// <summary>
        /// Decoders add to this list without clearing it first, so a second Analysis call on the
        /// same instance keeps the earlier cells ahead of the new ones.
        /// </summary>
        public List<DepthCellStruct> relevanceList = new List<DepthCellStruct>();

        /// <summary>
        /// 水深胞数量
        /// </summary>
        public int CellCount { get => cellCount; private set => cellCount = value; }
        /// <summary>
        /// 水深胞
        /// </summary>
        public DepthCellStruct[] Relevance => relevanceList.ToArray();

        /// <summary>
        /// Selects the decoder used by Analysis, so it must be set before that call; it defaults to
        /// Ver4.
        /// </summary>
        public Versiontype versiontype { get; set; } = Versiontype.Ver4;
        /// <summary>
        /// 解析水深
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public override bool Analysis(byte[] data)
        {
            // The base parse must succeed first; if it returns false, no cell decoding runs and
            // CellCount and the list are left as they were.
            if (!base.Analysis(data))
            {
                return false;
            }
            if (versiontype == Versiontype.Ver)
            {
                return AnalysisVer();
            }
            else if (versiontype == Versiontype.Ver4)
            {
                return AnalysisVer4();
            }
            else if (versiontype == Versiontype.Ver5)
            {
                return AnalysisVer5();
            }
            else if (versiontype == Versiontype.TRDI)
            {
                return AnalysisVerTRDI();
            }
            // Any versiontype not matched above is decoded with the Ver4 byte layout.
            return AnalysisVer4();
        }

        /// <summary>
        /// Ver layout: each 4-byte group is copied in order, byte 0 to Cell1 through byte 3 to
        /// Cell4. Returns false on a bad length, a wrong header, zero cells or any exception.
        /// </summary>
        private bool AnalysisVer()
        {
            bool result = true;
            DepthCellStruct tempCell = new DepthCellStruct();
            int index = 0, bytesIndex = 0;
            // Each decoder also calls the parameterless base.Analysis and stops with false if it
            // fails; the Data buffer read below is a base-class member.
            if (!base.Analysis())
            {
                return false;
            }
            try
            {
                // The payload must be a 2-byte header plus whole 4-byte cells: length 14 gives 12
                // % 4 = 0 and passes, length 13 fails. Lengths below 2 give a negative remainder
                // and fail too.
                if ((Data.Length - 2) % 4 != 0)
                {
                    result = false;
                }
                else
                {
                    // BitConverter reads the first two bytes in the host's byte order, so on a
                    // little-endian machine the header bytes must be 0x10 followed by 0x02.
                    if (BitConverter.ToInt16(Data, 0) != 0x210)
                    {
                        result = false;
                    }
                    else
                    {
                        // Example: a 14-byte buffer yields (14 - 2) / 4 = 3 cells. CellCount is
                        // set here even when it comes out as 0, which then makes the method return
                        // false.
                        CellCount = (Data.Length - 2) / 4;
                        if (CellCount > 0)
                        {
                            for (index = 0; index < CellCount; index++)
                            {
                                tempCell = new DepthCellStruct();
                                // Cell n starts right after the header at offset 4n + 2, so cell 0
                                // covers bytes 2 to 5 and cell 2 covers bytes 10 to 13.
                                bytesIndex = (index * 4) + 2;
                                tempCell.Cell1 = Data[bytesIndex];
                                tempCell.Cell2 = Data[bytesIndex + 1];
                                tempCell.Cell3 = Data[bytesIndex + 2];
                                tempCell.Cell4 = Data[bytesIndex + 3];
                                relevanceList.Add(tempCell);
                            }
                            result = true;
                        }
                        else
                        {
                            result = false;
                        }
                    }
                }
            }
            catch
            {
                // Any exception, for example from a null Data buffer, is turned into a false
                // result.
                result = false;
            }
            return result;
        }


        /// <summary>
        /// 解析4.接在表面平均层后的水深
        /// </summary>
        /// <returns></returns>
        private bool AnalysisVer4()
        {
            bool result = true;
            DepthCellStruct tempCell = new DepthCellStruct();
            int index = 0, bytesIndex = 0;
            if (!base.Analysis())
            {
                return false;
            }
            try
            {
                if ((Data.Length - 2) % 4 != 0)
                {
                    result = false;
                }
                else
                {
                    if (BitConverter.ToInt16(Data, 0) != 0x0210)
                    {
                        result = false;
                    }
                    else
                    {
                        CellCount = (Data.Length - 2) / 4;
                        if (CellCount > 0)
                        {
                            for (index = 0; index < CellCount; index++)
                            {
                                tempCell = new DepthCellStruct();
                                bytesIndex = index * 4 + 2;

                                // Ver4 layout: for a group whose bytes are a, b, c, d, Cell1 = c,
                                // Cell2 = d, Cell3 = b and Cell4 = a, unlike the straight copy in
                                // AnalysisVer.
                                tempCell.Cell1 = Data[bytesIndex + 2];
                                tempCell.Cell2 = Data[bytesIndex + 3];
                                tempCell.Cell3 = Data[bytesIndex + 1];
                                tempCell.Cell4 = Data[bytesIndex];
                                relevanceList.Add(tempCell);
                            }
                            result = true;
                        }
                        else
                        {
                            result = false;
                        }
                    }
                }
            }
            catch
            {
                result = false;
            }
            return result;
        }


        /// <summary>
        /// Runs the same length, header and cell-count checks as AnalysisVer4 and uses the same
        /// byte-to-cell mapping.
        /// </summary>
        private bool AnalysisVer5()
        {
            bool result = true;
            DepthCellStruct tempCell = new DepthCellStruct();
            int index = 0, bytesIndex = 0;
            if (!base.Analysis())
            {
                return false;
            }
            try
            {
                if ((Data.Length - 2) % 4 != 0)
                {
                    result = false;
                }
                else
                {
                    if (BitConverter.ToInt16(Data, 0) != 0x0210)
                    {
                        result = false;
                    }
                    else
                    {
                        CellCount = (Data.Length - 2) / 4;
                        if (CellCount > 0)
                        {
                            for (index = 0; index < CellCount; index++)
                            {
                                tempCell = new DepthCellStruct();
                                bytesIndex = index * 4 + 2;

                                tempCell.Cell1 = Data[bytesIndex + 2];
                                tempCell.Cell2 = Data[bytesIndex + 3];
                                tempCell.Cell3 = Data[bytesIndex + 1];
                                tempCell.Cell4 = Data[bytesIndex];
                                relevanceList.Add(tempCell);
                            }
                            result = true;
                        }
                        else
                        {
                            result = false;
                        }
                    }
                }
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Runs the same checks as the other decoders; the assignments below are written in a
        /// different order but produce the Ver4 mapping (Cell1 = byte 2, Cell2 = byte 3, Cell3 =
        /// byte 1, Cell4 = byte 0).
        /// </summary>
        private bool AnalysisVerTRDI()
        {
            bool result = true;
            DepthCellStruct tempCell = new DepthCellStruct();
            int index = 0, bytesIndex = 0;
            if (!base.Analysis())
            {
                return false;
            }
            try
            {
                if ((Data.Length - 2) % 4 != 0)
                {
                    result = false;
                }
                else
                {
                    if (BitConverter.ToInt16(Data, 0) != 0x0210)
                    {
                        result = false;
                    }
                    else
                    {
                        CellCount = (Data.Length - 2) / 4;
                        if (CellCount > 0)
                        {
                            for (index = 0; index < CellCount; index++)
                            {
                                tempCell = new DepthCellStruct();
                                bytesIndex = index * 4 + 2;
                                tempCell.Cell3 = Data[bytesIndex + 1];
                                tempCell.Cell2 = Data[bytesIndex + 3];
                                tempCell.Cell1 = Data[bytesIndex + 2];
                                tempCell.Cell4 = Data[bytesIndex];
                                relevanceList.Add(tempCell);
                            }
                            result = true;
                        }
                        else
                        {
                            result = false;
                        }
                    }
                }
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// 克隆自身
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // Only the cell list and CellCount are carried over; versiontype keeps its default
            // Ver4 in the copy, and this method sets no base-class members.
            ADPS_Surface_Relevance newObj = new ADPS_Surface_Relevance();
            // The copy gets its own list holding the same elements, so adding or removing cells on
            // one object does not change the other; a null or empty source list becomes a new
            // empty list.
            newObj.relevanceList = relevanceList?.Count > 0 ? new List<DepthCellStruct>(relevanceList) : new List<DepthCellStruct>();
            newObj.CellCount = CellCount;
            return newObj;
        }
    }
}
