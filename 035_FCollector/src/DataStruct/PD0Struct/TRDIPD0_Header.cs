/*
 * Parses a header from the base class's byte buffer: a field count at byte 5, that many 16-bit
 * section values from byte 6 on, and an output byte count from bytes 2–3. Analysis fills the
 * section list only after base.Analysis succeeds, and Clone copies the parsed values into a fresh
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FCollector.DataStruct.PD0Struct
{
    public class TRDIPD0_Header : ADPBaseStruct
    {
        List<short> sectionList = new List<short>();
        public short[] Sections;
        public TRDIPD0_Header()
            : base()
        {
        }

        public TRDIPD0_Header(byte[] data)
            : base(data)
        {
        }


        public int OutByteCount { get; private set; }

        public override bool Analysis()
        {
            if (!base.Analysis())
            {
                return false;
            }
            try
            {
                // Byte 5 holds the field count, so a buffer shorter than six bytes has nothing to
                // read.
                if (Data.Length < 6)
                {
                    return false;
                }

                byte fieldCount = Data[5];

                int index = -1;
                for (int i = 0; i < fieldCount; i++)
                {
                    short section = BitConverter.ToInt16(Data, 6 + i * 2);
                    // A value is kept only if it is greater than the last kept one, so 10, 30, 20,
                    // 40 yields 10, 30, 40; a count that runs past the buffer makes ToInt16 throw,
                    // and the catch returns false.
                    if (section > index)
                    {
                        sectionList.Add(section);
                        index = section;
                    }
                }
                Sections = sectionList.ToArray();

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
            TRDIPD0_Header header = new TRDIPD0_Header();

            header.Sections = sectionList.ToArray();

            header.sectionList = new List<short>();
            if (sectionList.Count > 0)
                header.sectionList.AddRange(sectionList.ToArray());

            header.OutByteCount=OutByteCount;

            return header;
        }
    }
}
