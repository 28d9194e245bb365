/*
 * Reads a DXF stream as pairs of group code and value and fills the reader's header extents, layer
 * list, blocks, hatches and entity data. ReadSections looks for each SECTION marker and hands
 * control to a section reader by name. All readers share m_CurrentPair, where [0] is the group
 * code and [1] the value. Each reader stops with the pair that ends its part still current, so the
 * next loop or caller tests that pair instead of reading a new one.
 */
using System;
using System.Collections.Generic;
using Collector;
using DXFReader.DataStruct;
using System.Globalization;

namespace DXFReader
{
    public partial class DXFDataReader
    {
        private void ReadSections()
        {
            // Pairs outside a recognised section are read and dropped one at a time until the
            // stream ends.
            while (m_StreamReader.Peek () != -1)
            {
                m_CurrentPair = ReadPair ();
                if (m_CurrentPair [1] == "SECTION") {
                    // The pair after SECTION carries the section name. Sections with other names
                    // get no reader, so the outer loop reads through their pairs.
                    m_CurrentPair = ReadPair ();
                    string r_SectionName = m_CurrentPair [1];
                    if (r_SectionName == "HEADER") {
                        ReadHeaderInfo ();
                    } else if (r_SectionName == "TABLES") {
                        ReadTables ();
                    } else if (r_SectionName == "BLOCKS") {
                        ReadBlocks ();
                    } else if (r_SectionName == "ENTITIES") {
                        ReadEntitisBlock ();
                    }
                }
            }
        }

        /// <summary>
        /// The loop stops on ENDSEC or at end of stream. On entry the current pair is the section
        /// name, so at least one pair is read.
        /// </summary>
        private void ReadHeaderInfo()
        {
            AreaRect r_Rect = new AreaRect ();
            while (m_CurrentPair [1] != "ENDSEC" && m_StreamReader.Peek () != -1) {
                m_CurrentPair = ReadPair ();
                string r_Name = m_CurrentPair [1];
                // The two pairs after the variable name are taken as X then Y, whatever their
                // group codes are. A following Z pair reaches the loop as an ordinary name and is
                // ignored.
                if (r_Name == "$EXTMIN") {
                    m_CurrentPair = ReadPair ();
                    r_Rect.ToWest = Convert.ToDouble (m_CurrentPair [1], CultureInfo.InvariantCulture);
                    m_CurrentPair = ReadPair ();
                    r_Rect.ToSouth = Convert.ToDouble (m_CurrentPair [1], CultureInfo.InvariantCulture);
                } else if (r_Name == "$EXTMAX") {
                    m_CurrentPair = ReadPair ();
                    r_Rect.ToEast = Convert.ToDouble (m_CurrentPair [1], CultureInfo.InvariantCulture);
                    m_CurrentPair = ReadPair ();
                    r_Rect.ToNorth = Convert.ToDouble (m_CurrentPair [1], CultureInfo.InvariantCulture);
                }
            }
            // If a variable is missing, its sides keep whatever a new AreaRect holds.
            DxfHeader.SetExtents (r_Rect);
        }

        /// <summary>
        /// Gathers the raw pairs of the section, from the current section-name pair up to but not
        /// including ENDSEC, and leaves parsing to m_Blocks.GetBlocks.
        /// </summary>
        private void ReadBlocks()
        {
            List<string[]> r_BlockArrays = new List<string[]> ();
            while (m_CurrentPair [1] != "ENDSEC" && m_StreamReader.Peek () != -1) {
                r_BlockArrays.Add (m_CurrentPair);
                m_CurrentPair = ReadPair ();
            }
            // The list is empty only when the stream was already at its end on entry.
            if (r_BlockArrays.Count > 0)
                m_Blocks.GetBlocks (r_BlockArrays);
        }

        /// <summary>
        /// Only the LAYER table is read; every other table is skipped. The four inner loops run in
        /// order: find the table name (2, LAYER), find the first entry (0, LAYER), read entries,
        /// then skip to ENDSEC. Normally this finishes in one pass of the outer loop.
        /// </summary>
        private void ReadTables()
        {
            while (m_CurrentPair [1] != "ENDSEC" && m_StreamReader.Peek () != -1) {
                while ((m_CurrentPair [0] != "2" || m_CurrentPair [1] != "LAYER") && m_StreamReader.Peek () != -1)
                    m_CurrentPair = ReadPair ();

                while ((m_CurrentPair [0] != "0" || m_CurrentPair [1] != "LAYER") && m_StreamReader.Peek () != -1)
                    m_CurrentPair = ReadPair ();

                // Each ReadLayerInfo call returns with the next entry's (0, LAYER) pair current or
                // at ENDTAB, so this loop reads one layer per pass.
                while (m_CurrentPair [0] == "0" && m_CurrentPair [1] == "LAYER" && m_StreamReader.Peek () != -1)
                    ReadLayerInfo ();

                while (m_CurrentPair [1] != "ENDSEC" && m_StreamReader.Peek () != -1)
                    m_CurrentPair = ReadPair ();
            }
        }

        /// <summary>
        /// Reads the pairs of one layer entry, starting after its (0, LAYER) pair, and adds exactly
        /// one DXFLayer to m_LayerList, either when the next entry starts or at ENDTAB or end of
        /// stream.
        /// </summary>
        private void ReadLayerInfo()
        {
            DXFLayer r_Layer = new DXFLayer ();
            float r_LineWidth = 0.1f;
            while (m_CurrentPair [1] != "ENDTAB" && m_StreamReader.Peek () != -1) {
                m_CurrentPair = ReadPair ();
                string r_Code = m_CurrentPair [0];
                if (r_Code == "2") {
                    r_Layer.m_Name = m_CurrentPair [1];
                } else if (r_Code == "62") {
                    // GetColor gets the name read so far. If code 62 comes before code 2, it sees
                    // the name field's initial value.
                    r_Layer.m_nColor = GetColor (m_CurrentPair [1], r_Layer.m_Name);
                } else if (r_Code == "6") {
                    r_Layer.m_lineType = m_CurrentPair [1];
                } else if (r_Code == "370") {
                    // A positive value is scaled by 28/1000. For example, 50 gives 1.4. Zero or
                    // negative values, which DXF uses for inherited or default weights, fall back
                    // to 0.1.
                    r_LineWidth = Convert.ToSingle (m_CurrentPair [1], CultureInfo.InvariantCulture);
                    if (r_LineWidth > 0f)
                        r_Layer.m_LineWidth = r_LineWidth / 1000f * 28f;
                    else
                        r_Layer.m_LineWidth = 0.1f;
                }

                // The test comes after the field checks. The pair that starts the next entry stays
                // current for the caller's loop in ReadTables.
                if (m_CurrentPair [0] == "0" && m_CurrentPair [1] == "LAYER") {
                    m_LayerList.Add (r_Layer);
                    return;
                }
            }
            m_LayerList.Add (r_Layer);
        }

        /// <summary>
        /// Dispatches on the value of the current pair without checking that its code is 0. Each
        /// entity reader, and SkipEntity, must leave the next entity's code-0 pair current, or the
        /// loop would stall or misread. Unknown values advance by one pair.
        /// </summary>
        private void ReadEntitisBlock()
        {
            List<string[]> listLines = null;
            List<string[]> listPolyLines = null;
            List<string[]> listDims = null;
            DXFHatch r_Hatch = null;

            while (m_CurrentPair [1] != "ENDSEC" && m_StreamReader.Peek () != -1)
            {
                switch (m_CurrentPair [1])
                {
                    case "MTEXT":
                        if (m_IsReadText)
                            ReadMText ();
                        else
                            SkipEntity ();
                        break;
                    case "TEXT":
                        if (m_IsReadText)
                            ReadText ();
                        else
                            SkipEntity ();
                        break;
                    case "LINE":
                        if (m_IsReadLine)
                            ReadLine ();
                        else
                            SkipEntity ();
                        break;
                    case "ARC":
                        if (m_IsReadArc)
                            ReadArc ();
                        else
                            SkipEntity ();
                        break;
                    case "CIRCLE":
                        if (m_IsReadCircle)
                            ReadCircle ();
                        else
                            SkipEntity ();
                        break;
                    case "ELLIPSE":
                        if (m_IsReadEllipse)
                            ReadEllipse ();
                        else
                            SkipEntity ();
                        break;
                    case "LWPOLYLINE":
                        // LWPOLYLINE is switched by m_IsReadLwopolyline, like POLYLINE.
                        // The group pairs are gathered up to the next "0" code, and that code is
                        // left as the current line for the switch.
                        if (m_IsReadLwopolyline)
                        {
                            // The pairs after the type name are collected. The final pair is left
                            // out when the stream ends, because Peek is checked before adding.
                            m_CurrentPair = ReadPair ();
                            listPolyLines = new List<string[]> ();
                            while (m_CurrentPair [0] != "0" && m_StreamReader.Peek () != -1)
                            {
                                listPolyLines.Add (m_CurrentPair);
                                m_CurrentPair = ReadPair ();
                            }
                            ReadLWPolyline (listPolyLines);
                        }
                        else
                            SkipEntity ();
                        break;
                    case "DIMENSION":
                        if (m_IsReadDimension)
                        {
                            m_CurrentPair = ReadPair ();
                            listDims = new List<string[]> ();
                            while (m_CurrentPair [0] != "0" && m_StreamReader.Peek () != -1)
                            {
                                listDims.Add (m_CurrentPair);
                                m_CurrentPair = ReadPair ();
                            }
                            // SizeReader receives only the entity's pairs, without the DIMENSION
                            // type pair.
                            SizeReader (listDims);
                        }
                        else
                            SkipEntity ();
                        break;
                    case "POLYLINE":
                        if (m_IsReadLwopolyline)
                            ReadPolyline ();
                        else
                            SkipEntity ();
                        break;
                    case "SPLINE":
                        if (m_IsReadSpline)
                            ReadSpline ();
                        else
                            SkipEntity ();
                        break;
                    case "INSERT":
                        // INSERT and 3DFACE have no flag and are always read.
                        ReadInserts ();
                        break;
                    case "3DFACE":
                        Read3DFace ();
                        break;
                    // HATCH is always read. A new DXFHatch parses each hatch's collected pairs,
                    // and its result is appended to m_HatchList.
                    case "HATCH":
                        m_CurrentPair = ReadPair ();
                        listLines = new List<string[]> ();
                        while (m_CurrentPair [0] != "0" && m_StreamReader.Peek () != -1)
                        {
                            listLines.Add (m_CurrentPair);
                            m_CurrentPair = ReadPair ();
                        }
                        r_Hatch = new DXFHatch ();
                        m_HatchList.Add (r_Hatch.ReadAndGetHatchData (listLines));
                        break;
                    case "POINT":
                        if (m_IsReadPoint)
                            ReadPoint ();
                        else
                            SkipEntity ();
                        break;
                    default:
                        m_CurrentPair = ReadPair ();
                        break;
                }
            }
        }
    }
}
