/*
 * Parses a binary block of per-cell velocity readings into a list of four-value records, choosing
 * the layout from the selected version type and coordinate system. Analysis first runs the base
 * parsing on the raw bytes, then dispatches to one of four private parsers. Each parser uses the
 * base class's Data buffer: a 2-byte marker, then 8 bytes per cell. Each 8-byte cell holds four
 * signed 16-bit values, each divided by 1000. Parsed cells are appended to velocityList, and Clone
 * copies the parsed state into a new instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;



namespace FCollector.DataStruct
{
    /// <summary>
    /// 剖面流速数据
    /// </summary>
    public class ADPS_Surface_Velocity : ADPBaseStruct
    {
        /// <summary>
        /// 单元数
        /// </summary>
        public int CellCount { get; private set; }

    
        /// <summary>
        /// 流速、方向、宽度等
        /// </summary>
        public System.Collections.Generic.List<DepthCellStruct> velocityList;
        /// <summary>
        /// Returns a new array from velocityList on each read, so changing the returned array does
        /// not change the list.
        /// </summary>
        public DepthCellStruct[] Velocity
        {
            get
            {
                return velocityList.ToArray();
            }
        }

        Versiontype _versiontype;
        /// <summary>
        /// Picks the parser that Analysis uses, so it has to be set before Analysis is called.
        /// </summary>
        public Versiontype versiontype
        {
            get
            {
                return _versiontype;
            }
            set
            {
                _versiontype = value;
            }

        }

        /// <summary>
        /// 坐标系统
        /// </summary>
        public CoordinateTrans curCoord;

        /// <summary>
        /// 解析数据
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public override bool Analysis(byte[] data)
        {
            // The raw bytes go to the base parsing first, and a false result there stops the parse
            // before any layout is read.
            if (!base.Analysis(data))
                return false;
            // Values not listed below fall through to the Ver4 layout.
            switch (versiontype)
            {
                case Versiontype.TRDI:
                    return AnalysisVerTRDI();
                case Versiontype.Ver:
                    return AnalysisVer();
                case Versiontype.Ver4:
                    return AnalysisVer4();
                case Versiontype.Ver5:
                    return AnalysisVer5();
            }
            return AnalysisVer4();
        }
        /// <summary>
        /// Reads the four values of each cell in stored order into Cell1 to Cell4, with no
        /// coordinate handling and no sign changes.
        /// </summary>
        private bool AnalysisVer()
        {
            bool bret = false;
            // The parameterless base check runs again here, and a false result from it also ends
            // the parse.
            if (!base.Analysis())
                return bret;
            try
            {
                // The body after the marker must be a whole number of 8-byte cells; for example,
                // 18 bytes leaves 16, which gives 2 cells, while 17 bytes is rejected.
                if ((Data.Length - 2) % 8 != 0)
                    return bret;
                // The first two bytes must read as the 16-bit value 0x0110, or nothing is parsed.
                if (BitConverter.ToInt16(Data, 0) != 0x0110)
                    return bret;
                CellCount = (Data.Length - 2) / 8;
                // A buffer holding only the 2 marker bytes gives zero cells and returns false.
                if (CellCount <= 0)
                    return bret;
                for (int i = 0; i < CellCount; i++) {
                    // Cell i starts after the marker; cell 1 starts at offset 10, and its four
                    // values sit at offsets 10, 12, 14 and 16.
                    int pos = i * 8 + 2;
                    DepthCellStruct datainfo = new DepthCellStruct();
                    // A stored raw value of 1500 becomes 1.5f, and -250 becomes -0.25f.
                    datainfo.Cell1 = BitConverter.ToInt16(Data, pos) / 1000.0f;
                    pos +=2;
                    datainfo.Cell2 = BitConverter.ToInt16(Data, pos) / 1000.0f;
                    pos += 2;
                    datainfo.Cell3 = BitConverter.ToInt16(Data, pos) / 1000.0f;
                    pos += 2;
                    datainfo.Cell4 = BitConverter.ToInt16(Data, pos) / 1000.0f;
                    // Cells are appended without clearing the list, so a second successful parse
                    // adds to the cells already there.
                    velocityList.Add(datainfo);
                }
                bret = true;
            }
            catch
            { 
                // Any exception, such as reading past the buffer, returns false, but CellCount and
                // any cells already appended are kept.
                bret = false;            
            }
            return bret;
        }
        /// <summary>
        /// The cell order depends on curCoord: Beam fills Cell4, Cell3, Cell1, Cell2 in stored
        /// order, and Earth swaps the first two values into Cell2 and Cell1.
        /// </summary>
        private bool AnalysisVer4()
        {
            bool bret = false;
            if (!base.Analysis())
                return bret;
            try
            {
                if ((Data.Length - 2) % 8 != 0)
                    return bret;
                if (BitConverter.ToInt16(Data, 0) != 0x0110)
                    return bret;
                CellCount = (Data.Length - 2) / 8;
                if (CellCount <= 0)
                    return bret;
                for (int i = 0; i < CellCount; i++) {
                    int pos = i * 8 + 2;
                    DepthCellStruct datainfo = new DepthCellStruct();
                    if (curCoord == CoordinateTrans.Beam)
                    {
                        datainfo.Cell4 = BitConverter.ToInt16(Data, pos) / 1000.0f;
                        pos += 2;
                        datainfo.Cell3 = BitConverter.ToInt16(Data, pos) / 1000.0f;
                        pos += 2;
                        datainfo.Cell1 = BitConverter.ToInt16(Data, pos) / 1000.0f;
                        pos += 2;
                        datainfo.Cell2 = BitConverter.ToInt16(Data, pos) / 1000.0f;

                    }
                    else if (curCoord == CoordinateTrans.Earth) {
                        // In Earth mode the first two stored values are swapped, and the third is
                        // negated.
                        datainfo.Cell2 = BitConverter.ToInt16(Data, pos) / 1000.0f;
                        pos += 2;
                        datainfo.Cell1 = BitConverter.ToInt16(Data, pos) / 1000.0f;
                        pos += 2;
                        // The minus sign applies to the 16-bit value before division, so a raw 200
                        // becomes -0.2f.
                        datainfo.Cell3 = -BitConverter.ToInt16(Data, pos) / 1000.0f;
                        pos += 2;
                        datainfo.Cell4 = BitConverter.ToInt16(Data, pos) / 1000.0f;

                    }
                    // For a coordinate system other than Beam or Earth, nothing is read, and a
                    // cell with unassigned fields is still added.
                    velocityList.Add(datainfo);
                }
                bret = true;
            }
            catch
            {
                bret = false;
            }
            return bret;
        }
        /// <summary>
        /// Uses the same Beam order as Ver4. Any other coordinate system swaps and negates the
        /// first two values, and the last two are kept as stored.
        /// </summary>
        private bool AnalysisVer5()
        {
            bool bret = false;
            if (!base.Analysis())
                return bret;
            try
            {
                if ((Data.Length - 2) % 8 != 0)
                    return bret;
                if (BitConverter.ToInt16(Data, 0) != 0x0110)
                    return bret;
                CellCount = (Data.Length - 2) / 8;
                if (CellCount <= 0)
                    return bret;
                for (int i = 0; i < CellCount; i++)
                {
                    int pos = i * 8 + 2;
                    DepthCellStruct datainfo = new DepthCellStruct();
                    if (curCoord == CoordinateTrans.Beam)
                    {
                        datainfo.Cell4 = BitConverter.ToInt16(Data, pos) / 1000.0f;
                        pos += 2;
                        datainfo.Cell3 = BitConverter.ToInt16(Data, pos) / 1000.0f;
                        pos += 2;
                        datainfo.Cell1 = BitConverter.ToInt16(Data, pos) / 1000.0f;
                        pos += 2;
                        datainfo.Cell2 = BitConverter.ToInt16(Data, pos) / 1000.0f;

                    }
                    else
                    {
                        // A raw 300 in the first slot becomes Cell2 = -0.3f.
                        datainfo.Cell2 = - BitConverter.ToInt16(Data, pos) / 1000.0f;
                        pos += 2;
                        datainfo.Cell1 = - BitConverter.ToInt16(Data, pos) / 1000.0f;
                        pos += 2;
                        datainfo.Cell3 = BitConverter.ToInt16(Data, pos) / 1000.0f;
                        pos += 2;
                        datainfo.Cell4 = BitConverter.ToInt16(Data, pos) / 1000.0f;

                    }
                    velocityList.Add(datainfo);
                }
                bret = true;
            }
            catch
            {
                bret = false;
            }
            return bret;
        }
        /// <summary>
        /// Applies the same layout and sign rules as AnalysisVer5.
        /// </summary>
        private bool AnalysisVerTRDI()
        {
            bool bret = false;
            if (!base.Analysis())
                return bret;
            try
            {
                if ((Data.Length - 2) % 8 != 0)
                    return bret;
                if (BitConverter.ToInt16(Data, 0) != 0x0110)
                    return bret;
                CellCount = (Data.Length - 2) / 8;
                if (CellCount <= 0)
                    return bret;
                for (int i = 0; i < CellCount; i++) {
                    int pos = i * 8 + 2;
                    DepthCellStruct datainfo = new DepthCellStruct();
                    if (curCoord == CoordinateTrans.Beam)
                    {
                        datainfo.Cell4 = BitConverter.ToInt16(Data, pos) / 1000.0f;
                        pos += 2;
                        datainfo.Cell3 = BitConverter.ToInt16(Data, pos) / 1000.0f;
                        pos += 2;
                        datainfo.Cell1 = BitConverter.ToInt16(Data, pos) / 1000.0f;
                        pos += 2;
                        datainfo.Cell2 = BitConverter.ToInt16(Data, pos) / 1000.0f;
                    }
                    else
                    { 
                        // As in the Ver5 layout, the first two values are negated and their order
                        // is swapped.
                        datainfo.Cell2 = -BitConverter.ToInt16(Data, pos) / 1000.0f;
                        pos += 2;
                        datainfo.Cell1 = -BitConverter.ToInt16(Data, pos) / 1000.0f;
                        pos += 2;
                        datainfo.Cell3 = BitConverter.ToInt16(Data, pos) / 1000.0f;
                        pos += 2;
                        datainfo.Cell4 = BitConverter.ToInt16(Data, pos) / 1000.0f;
                    }

                    velocityList.Add(datainfo);
                }
                bret = true;
            }
            catch
            { 
                bret = false;
            }
            return bret;
        }
        /// <summary>
        /// 克隆
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // Copies CellCount, Data, the velocity cells and curCoord into a new instance;
            // versiontype is not assigned, so the copy keeps its default.
            ADPS_Surface_Velocity ret = null;
            ret = new ADPS_Surface_Velocity() { };
            ret.CellCount = CellCount;
            // The byte array is duplicated, so later changes to one buffer do not affect the
            // other.
            if (Data != null)
                ret.Data = (byte[])Data.Clone();
            // The copy always gets a list of its own, even when this instance's list is null or
            // empty.
            ret.velocityList = new List<DepthCellStruct>();
            if (velocityList != null)
            {
                if (velocityList.Count > 0)
                {
                    // Only the list is new; whether each DepthCellStruct entry is shared between
                    // the two lists depends on whether that type is a class or a struct.
                    ret.velocityList.AddRange(this.velocityList.ToArray());
                }
            }
            ret.curCoord = this.curCoord;
            return ret;
        }
    }
}
