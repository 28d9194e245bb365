/*
 * Parses a byte buffer into four-byte depth cells that follow a two-byte header, which must read
 * 1040, and collects them in availableList. Analysis(byte[]) first hands the bytes to the base
 * class, then calls Analysis(), which checks the length and header of the base's Data and appends
 * one DepthCellStruct per cell. Clone copies the resulting list and count into a new instance.
 */
using System;
using System.Collections.Generic;

namespace FCollector.DataStruct
{
    public class ADPS_Surface_Availability : ADPBaseStruct
    {
        public List<DepthCellStruct> availableList = new List<DepthCellStruct>();
        public int CellCount { get; private set; }

        public DepthCellStruct[] Availability => availableList.ToArray();

        public override bool Analysis(byte[] data)
        {
            if (!base.Analysis(data))
                return false;

            return Analysis();
        }

        public override bool Analysis()
        {
            if (!base.Analysis())
                return false;

            try
            {
                // The bytes after the header must form whole cells: a 10-byte buffer leaves 8 and
                // passes, an 11-byte one leaves 9 and fails, and a 1-byte buffer gives -1 here and
                // fails as well.
                if ((Data.Length - 2) % 4 != 0)
                    return false;
                if (System.BitConverter.ToInt16(Data, 0) != 1040)
                    return false;
                // For a 10-byte buffer this is 2, so cells are read from offsets 2–5 and 6–9; a
                // bare 2-byte header gives 0 and returns false.
                CellCount = (Data.Length - 2) / 4;
                if (CellCount <= 0)
                    return false;
                DepthCellStruct Echo = new DepthCellStruct();
                int index;
                for (int i = 0; i < CellCount; i++)
                {
                    index = (i * 4) + 2;
                    Echo = new DepthCellStruct();
                    Echo.Cell1 = Data[index];
                    Echo.Cell2 = Data[index + 1];
                    Echo.Cell3 = Data[index + 2];
                    Echo.Cell4 = Data[index + 3];
                    // Each cell is appended to whatever the list already holds, and nothing here
                    // clears it, so repeated successful calls accumulate cells.
                    availableList.Add(Echo);
                }
                return true;
            }
            catch
            {
                // Any exception, such as one raised by a null Data, is reported as a failed parse
                // rather than thrown.
                return false;
            }
        }

        public object Clone()
        {
            ADPS_Surface_Availability retval = new ADPS_Surface_Availability();
            retval.availableList = new List<DepthCellStruct>();
            if (availableList.Count > 0)
            {
                retval.availableList.AddRange(availableList.ToArray());
            }

            retval.CellCount = CellCount;
            return retval;
        }
    }
}
