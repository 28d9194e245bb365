/*
 * Parses a header block into ascending section offsets and an output byte count read from bytes
 * 2-3; Clone rebuilds the list and array from the parsed offsets.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FCollector.DataStruct
{
    public class ADPDS_Fix_Header : ADPBaseStruct
    {
        private List<Int16> sectionList = new List<Int16>();
        public Int16[] Sections;
        public ADPDS_Fix_Header()
            : base()
        {
        }

        public ADPDS_Fix_Header(byte[] data)
            : base(data)
        {
        }

        public int OutByteCount { get; private set; }
        public override bool Analysis()
        {
            if (base.Analysis() == false)
            {
                return false;
            }
            try
            {
                if (Data.Length < 6)
                {
                    return false;
                }
                // The count is a single byte, so at most 255 two-byte offsets are read from byte 6
                // on; a block too short for them makes BitConverter throw, and the method returns
                // false.
                int Count = Data[5];
                Int16 last = -1;
                sectionList.Clear();
                for (int i = 0; i < Count; i++)
                {
                    Int16 strVal = BitConverter.ToInt16(Data, 6 + i * 2);
                    // Only values above the last kept one are kept, and last starts at -1 so 0 is
                    // allowed: raw 10, 40, 40, 20, 90 yields 10, 40, 90.
                    if (strVal > last)
                    {
                        // sectionList is cleared at the start of each parse, so it holds only
                        // the offsets of the current block.
                        sectionList.Add(strVal);
                        last = strVal;
                    }
                }
                Sections = sectionList.ToArray();
                // This is read only after every offset has been read, so a failed parse leaves it
                // and Sections unchanged.
                OutByteCount = BitConverter.ToInt16(Data, 2);
                return true;
            }
            catch
            {
                return false;
            }
        }
        public object Clone()
        {
            ADPDS_Fix_Header header = new ADPDS_Fix_Header();
            header.OutByteCount = this.OutByteCount;
            header.sectionList = new List<short>();
            if (this.sectionList != null && this.sectionList.Count > 0)
            {
                header.sectionList.AddRange(this.sectionList.ToArray());
            }
            header.Sections = header.sectionList.ToArray();
            return header;
        }
    }
}
