/*
 * Holds the state of a DXF file reader: the file path, one switch per entity kind, and one list
 * per entity kind. DXFOpen checks that the file exists, opens it read-only and picks a text
 * decoding from the detected encoding. It then runs ReadSections over the resulting StreamReader
 * and reports whether all of that finished without an exception. ReadPair takes one group code and
 * its value from two consecutive lines. The list properties hand out fresh array copies and append
 * on assignment, while Blocks exposes the block assembler object itself.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using DXFReader.BLOCKS;

namespace DXFReader
{
    public partial class DXFDataReader
    {
        /// <summary>
        /// Each IsRead argument is stored in its matching public field; m_IsReadPoint has no
        /// parameter and keeps its initializer value of true. Only this constructor assigns
        /// m_LayerList to m_Blocks.LayerList; the path-only constructor leaves that step out.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DXFDataReader(string Path, bool IsReadText, bool IsReadLine, bool IsReadArc, bool IsReadCircle, bool IsReadEllipse, bool IsReadLwopolyline,
             bool IsReadSpline, bool IsReadDimension)
        {
            m_ColorTable = DXFColorValueReader.ACIandColor;
            m_IsReadText = IsReadText;
            m_IsReadLine = IsReadLine;
            m_IsReadArc = IsReadArc;
            m_IsReadCircle = IsReadCircle;
            m_IsReadEllipse = IsReadEllipse;
            m_IsReadLwopolyline = IsReadLwopolyline;
            m_IsReadSpline = IsReadSpline;
            m_IsReadDimension = IsReadDimension;
            m_FilePath = Path;
            m_Blocks.LayerList = m_LayerList;
        }

        /// <summary>
        /// Turns every read switch on and stores the path; the file is not opened until DXFOpen is
        /// called.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DXFDataReader(string Path)
        {
            m_ColorTable = DXFColorValueReader.ACIandColor;
            m_IsReadText = true;
            m_IsReadLine = true;
            m_IsReadArc = true;
            m_IsReadCircle = true;
            m_IsReadEllipse = true;
            m_IsReadLwopolyline = true;
            m_IsReadSpline = true;
            m_IsReadDimension = true;
            m_FilePath = Path;
        }

        /// <summary>
        /// Created in DXFOpen and closed there after ReadSections; the fields still reference the
        /// closed objects afterwards.
        /// </summary>
        private FileStream m_FileStream;

        private StreamReader m_StreamReader;

        private List<DXFLayer> m_LayerList = new List<DXFLayer>();

        /// <summary>
        /// The entity lists here only grow within this code: property setters append, and DXFOpen
        /// trims capacity without clearing.
        /// </summary>
        private List<DXFPoint> m_PointList = new List<DXFPoint>();

        private List<DXFText> m_TextList = new List<DXFText>();

        private List<DXFLine> m_LineList = new List<DXFLine>();

        private List<DXFArc> m_ArcList = new List<DXFArc>();

        private List<DXFCircle> m_CircleList = new List<DXFCircle>();

        private List<DXFEllipse> m_EllipseList = new List<DXFEllipse>();

        private List<DXFLWPolyline> m_LwpolylineList = new List<DXFLWPolyline>();

        private List<DXFPolyline> m_PolylineList = new List<DXFPolyline>();

        private List<DXFSpline> m_SplineList = new List<DXFSpline>();

        private List<DataStruct.DXFHatch> m_HatchList = new List<DataStruct.DXFHatch>();

        private List<DataStruct.DXFInsert> m_InsertList = new List<DataStruct.DXFInsert>();

        private List<DataStruct.DXFAttrib> m_AttribList = new List<DataStruct.DXFAttrib>();

        private List<DataStruct.DXFDimension> m_DimensionList = new List<DataStruct.DXFDimension>();

        /// <summary>
        /// Two-element holders in the shape ReadPair returns, with index 0 for the group code and
        /// index 1 for the value.
        /// </summary>
        private string[] m_CurrentPair = new string[2];

        private string[] m_NextPair = new string[2];

        /// <summary>
        /// Filled from DXFColorValueReader.ACIandColor by both constructors and keyed by string.
        /// </summary>
        private Dictionary<string, System.Drawing.Color> m_ColorTable;

        private string m_FilePath = string.Empty;

        /// <summary>
        /// The constructors overwrite each of these switches except m_IsReadPoint. Being public
        /// fields, they can also be changed after construction.
        /// </summary>
        public bool m_IsReadText = true;

        public bool m_IsReadLine = true;

        public bool m_IsReadArc = true;

        public bool m_IsReadCircle = true;

        public bool m_IsReadEllipse = true;

        public bool m_IsReadLwopolyline = true;

        public bool m_IsReadDimension = true;

        public bool m_IsReadSpline = true;

        public bool m_IsReadPoint = true;

        public DataStruct.DXFHeader DxfHeader = new DataStruct.DXFHeader();

        private List<string[]> m_PairList = new List<string[]>();

        private BLOCKS.DXFBlockAssemble m_Blocks = new BLOCKS.DXFBlockAssemble();

        /// <summary>
        /// The getter builds a new array on every call, so editing the returned array leaves the
        /// reader's list unchanged. The setter appends with AddRange instead of replacing, and a
        /// null value throws ArgumentNullException. Every pro_ list property below works the same
        /// way.
        /// </summary>
        public DXFLayer[] pro_LayerList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_LayerList.ToArray();
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_LayerList.AddRange(value);
            }
        }

        public DXFPoint[] pro_PointList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_PointList.ToArray();
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_PointList.AddRange(value);
            }
        }

        public DXFText[] pro_TextList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_TextList.ToArray();
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_TextList.AddRange(value);
            }
        }

        public DXFLine[] pro_LineList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_LineList.ToArray();
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_LineList.AddRange(value);
            }
        }

        public DXFArc[] pro_ArcList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_ArcList.ToArray();
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_ArcList.AddRange(value);
            }
        }

        public DXFCircle[] pro_CircleList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_CircleList.ToArray();
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_CircleList.AddRange(value);
            }
        }

        public DXFEllipse[] pro_EllipseList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_EllipseList.ToArray();
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_EllipseList.AddRange(value);
            }
        }

        public DXFLWPolyline[] pro_LwpolylineList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_LwpolylineList.ToArray();
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_LwpolylineList.AddRange(value);
            }
        }

        public DXFPolyline[] pro_PolylineList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_PolylineList.ToArray();
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_PolylineList.AddRange(value);
            }
        }

        public DXFSpline[] pro_SplineList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_SplineList.ToArray();
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_SplineList.AddRange(value);
            }
        }

        public DataStruct.DXFHatch[] pro_HatchList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_HatchList.ToArray();
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_HatchList.AddRange(value);
            }
        }

        /// <summary>
        /// Getter only, so inserts can enter this list only from inside the class; each call
        /// returns a new copy.
        /// </summary>
        public DataStruct.DXFInsert[] InsertArray
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_InsertList.ToArray();
            }
        }

        public DataStruct.DXFAttrib[] AttribArray
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_AttribList.ToArray();
            }
        }

        public DataStruct.DXFDimension[] pro_Dimension
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_DimensionList.ToArray();
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_DimensionList.AddRange(value);
            }
        }

        /// <summary>
        /// Returns false when the path does not exist or when any step from opening the file
        /// through ReadSections throws. It returns true only after ReadSections has returned and
        /// both readers have been closed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool DXFOpen()
        {
            System.Text.Encoding Encoding = null;

            bool result = default;

            try
            {
                // TrimExcess only shrinks capacity to the current count, so items from an earlier
                // read or from the property setters stay. The point and hatch lists are not
                // trimmed.
                m_TextList.TrimExcess();
                m_LayerList.TrimExcess();
                m_LineList.TrimExcess();
                m_ArcList.TrimExcess();
                m_CircleList.TrimExcess();
                m_EllipseList.TrimExcess();
                m_LwpolylineList.TrimExcess();
                m_PolylineList.TrimExcess();
                m_SplineList.TrimExcess();
                m_InsertList.TrimExcess();
                m_AttribList.TrimExcess();
                m_DimensionList.TrimExcess();

                // A missing file is reported before any stream is created, so there is nothing to
                // close on this path.
                if (!File.Exists(m_FilePath))
                {
                    return false;
                }

                // If the file is locked or unreadable, this line throws and the catch turns that
                // into false.
                m_FileStream = new FileStream(m_FilePath, FileMode.Open, FileAccess.Read);

                // The detector reads the first two bytes of the same FileStream that the
                // StreamReader then wraps and puts the stream back at its start.
                Encoding = GetEncoding(m_FileStream);

                // Encoding has no == operator, so these branches compare object references and
                // match only when GetEncoding returns the very instances DXFTAGValueReader holds.
                // A match with DxfVersionCodePageWin2(0) is decoded as UTF-8, the same as a UTF-8
                // match.
                if (Encoding == DXFTAGValueReader.DxfVersionCodePageWin2(0))
                {
                    m_StreamReader = new StreamReader(m_FileStream, DXFTAGValueReader.UTF8Encoding);
                }
                else if (Encoding == DXFTAGValueReader.UTF8Encoding)
                {
                    m_StreamReader = new StreamReader(m_FileStream, DXFTAGValueReader.UTF8Encoding);
                }
                else if (Encoding == DXFTAGValueReader.GB2312)
                {
                    m_StreamReader = new StreamReader(m_FileStream, DXFTAGValueReader.GB2312);
                }
                else if (Encoding == DXFTAGValueReader.BIG5)
                {
                    m_StreamReader = new StreamReader(m_FileStream, DXFTAGValueReader.BIG5);
                }
                else
                {
                    // Any encoding not matched above, whatever it is, is read as WIN1250.
                    m_StreamReader = new StreamReader(m_FileStream, DXFTAGValueReader.WIN1250);
                }

                // Parsing is handed to ReadSections, so m_StreamReader must already be set up when
                // this runs.
                ReadSections();

                // Closing the StreamReader also closes the FileStream it wraps, so the second
                // Close has nothing left to do.
                m_StreamReader.Close();
                m_FileStream.Close();

                result = true;
            }
            catch
            {
                // Every exception is swallowed here, so the caller learns only that the read
                // failed, not why.
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Reads one group as two consecutive lines, code first and value second, each trimmed of
        /// surrounding whitespace. For the lines " 10" and "12.5" it returns {"10", "12.5"}. At end
        /// of stream ReadLine returns null and the Trim call throws NullReferenceException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string[] ReadPair()
        {
            string code = m_StreamReader.ReadLine().Trim();
            string value = m_StreamReader.ReadLine().Trim();

            return new string[]
            {
                code,
                value
            };
        }

        /// <summary>
        /// Unlike the list properties, the getter returns the assembler itself rather than a copy,
        /// and the setter replaces it outright rather than merging into it.
        /// </summary>
        public DXFReader.BLOCKS.DXFBlockAssemble Blocks
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_Blocks;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_Blocks = value;
            }
        }
    }
}
