/*
 * Parses a byte buffer of four-byte echo-intensity cells that follow a two-byte header, which must
 * read 784, and maps each cell's bytes with a layout chosen by versiontype. Analysis(byte[])
 * passes the bytes to the base class and then dispatches to one private parser. Each parser
 * repeats the same base, length, header and count checks on Data and appends one DepthCellStruct
 * per cell to echoList. The parsers differ only in how the four bytes map onto Cell1–Cell4, so
 * versiontype must be set before Analysis is called. Clone copies the list and count.
 */
using System;
using System.Collections.Generic;

namespace FCollector.DataStruct
{
    public class ADPS_Surface_EchoIntensity : ADPBaseStruct
    {
        public List<DepthCellStruct> echoList = new List<DepthCellStruct>();
        public int CellCount { get; private set; }

        public DepthCellStruct[] EchoIntensity => echoList.ToArray();

        /// <summary>
        /// Backing field for versiontype, which starts as TRDI, so an instance that is never
        /// configured parses with AnalysisVerTRDI.
        /// </summary>
        Versiontype versiontype1 = Versiontype.TRDI;

        public Versiontype versiontype
        {
            get
            {
                return this.versiontype1;
            }

            set
            {
                this.versiontype1 = value;
            }
        }

        public override bool Analysis(byte[] data)
        {
            if (!base.Analysis(data))
                return false;

            // The value of versiontype at call time picks the byte layout, and any enum value
            // without its own case falls back to the Ver4 layout.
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

                default:
                    return AnalysisVer4();
            }
        }

        private bool AnalysisVer()
        {
            // Each parser runs the base's parameterless check before touching Data and returns
            // false if that check fails.
            if (!base.Analysis())
                return false;

            try
            {
                // The bytes after the header must be whole cells, so a 14-byte buffer passes with
                // 3 cells while a 13-byte one fails.
                if ((Data.Length - 2) % 4 != 0)
                    return false;
                // BitConverter reads the header in the machine's byte order, so the first two
                // bytes must form 784 in that order.
                if (System.BitConverter.ToInt16(Data, 0) != 784)
                    return false;
                CellCount = (Data.Length - 2) / 4;
                if (CellCount <= 0)
                    return false;
                DepthCellStruct Echo = new DepthCellStruct();
                int index;
                for (int i = 0; i < CellCount; i++)
                {
                    index = (i * 4) + 2;
                    Echo = new DepthCellStruct();
                    // The assignments are written out of order, but Ver still keeps the cell's
                    // byte order: for bytes a,b,c,d, Cell1=a, Cell2=b, Cell3=c and Cell4=d.
                    Echo.Cell2 = Data[index + 1];
                    Echo.Cell1 = Data[index];
                    Echo.Cell3 = Data[index + 2];
                    Echo.Cell4 = Data[index + 3];
                    echoList.Add(Echo);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        private bool AnalysisVer4()
        {
            if (!base.Analysis())
                return false;

            try
            {
                if ((Data.Length - 2) % 4 != 0)
                    return false;
                if (System.BitConverter.ToInt16(Data, 0) != 784)
                    return false;
                CellCount = (Data.Length - 2) / 4;
                if (CellCount <= 0)
                    return false;
                DepthCellStruct Echo = new DepthCellStruct();
                int index;
                for (int i = 0; i < CellCount; i++)
                {
                    index = (i * 4) + 2;
                    Echo = new DepthCellStruct();
                    // Ver4 reorders the bytes: for a,b,c,d, Cell1=c, Cell2=d, Cell3=b and Cell4=a.
                    Echo.Cell2 = Data[index + 3];
                    Echo.Cell1 = Data[index + 2];
                    Echo.Cell3 = Data[index + 1];
                    Echo.Cell4 = Data[index];
                    echoList.Add(Echo);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        private bool AnalysisVer5()
        {
            if (!base.Analysis())
                return false;

            try
            {
                if ((Data.Length - 2) % 4 != 0)
                    return false;
                if (System.BitConverter.ToInt16(Data, 0) != 784)
                    return false;
                CellCount = (Data.Length - 2) / 4;
                if (CellCount <= 0)
                    return false;
                DepthCellStruct Echo = new DepthCellStruct();
                int index;
                for (int i = 0; i < CellCount; i++)
                {
                    index = (i * 4) + 2;
                    Echo = new DepthCellStruct();
                    // Ver5 uses the same mapping as Ver4.
                    Echo.Cell2 = Data[index + 3];
                    Echo.Cell1 = Data[index + 2];
                    Echo.Cell3 = Data[index + 1];
                    Echo.Cell4 = Data[index];
                    echoList.Add(Echo);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        private bool AnalysisVerTRDI()
        {
            if (!base.Analysis())
                return false;

            try
            {
                if ((Data.Length - 2) % 4 != 0)
                    return false;
                if (System.BitConverter.ToInt16(Data, 0) != 784)
                    return false;
                CellCount = (Data.Length - 2) / 4;
                if (CellCount <= 0)
                    return false;
                DepthCellStruct Echo = new DepthCellStruct();
                int index;
                for (int i = 0; i < CellCount; i++)
                {
                    index = (i * 4) + 2;
                    // TRDI uses the Ver4 mapping as well, written here as an object initializer.
                    Echo = new DepthCellStruct
                    {
                        Cell2 = Data[index + 3],
                        Cell1 = Data[index + 2],
                        Cell3 = Data[index + 1],
                        Cell4 = Data[index],
                    };

                    // Cells are appended without clearing echoList, so parsing again adds to the
                    // earlier results.
                    echoList.Add(Echo);
                }

                return true;
            }
            catch
            {
                // Any exception during parsing is reported as false.
                return false;
            }
        }

        public object Clone()
        {
            // Only CellCount and the cell list are carried over, so the clone's versiontype is the
            // TRDI default.
            ADPS_Surface_EchoIntensity retval = new ADPS_Surface_EchoIntensity();
            retval.CellCount = CellCount;
            retval.echoList = new List<DepthCellStruct>();
            if (echoList.Count > 0)
            {
                retval.echoList.AddRange(echoList.ToArray());
            }

            return retval;
        }
    }
}
