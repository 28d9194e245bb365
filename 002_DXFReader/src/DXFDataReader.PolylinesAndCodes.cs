using System;
using System.Collections.Generic;
using System.Globalization;

namespace DXFReader
{
    /// <summary>
    /// The rest of DXFDataReader: the entity readers that the section loop calls and the other
    /// files do not hold (MTEXT, POLYLINE, 3DFACE), the small helpers the attribute/insert/point
    /// readers use, and the names other parts read the results under.
    /// </summary>
    public partial class DXFDataReader
    {
        /// <summary>
        /// A reader with no file yet: DXFOpen returns false until there is a file at the path.
        /// </summary>
        public DXFDataReader() : this(string.Empty)
        {
        }

        /// <summary>Same as DXFOpen.</summary>
        public bool ReadFile()
        {
            return DXFOpen();
        }

        /// <summary>Same array as pro_LineList.</summary>
        public DXFLine[] m_Lines { get { return pro_LineList; } }

        /// <summary>Same array as pro_LwpolylineList.</summary>
        public DXFLWPolyline[] m_LWPolylines { get { return pro_LwpolylineList; } }

        /// <summary>Same array as pro_PolylineList.</summary>
        public DXFPolyline[] m_Polylines { get { return pro_PolylineList; } }

        /// <summary>Same array as pro_ArcList.</summary>
        public DXFArc[] m_Arcs { get { return pro_ArcList; } }

        /// <summary>
        /// MTEXT carries the same group codes as TEXT for what is kept here (10/20/30 position,
        /// 1 text, 8 layer, 40 height, 50 rotation, 62 colour), so it is read the same way. Only
        /// MTEXT's 11/21 are a direction; ReadText tells the two apart by the entity name.
        /// </summary>
        private void ReadMText()
        {
            ReadText();
        }

        /// <summary>
        /// Reads a POLYLINE, the VERTEX entities after it and the closing SEQEND, and stores one
        /// DXFPolyline. Like the block reader, each vertex is marked with type 8 (2d polyline
        /// vertex) and a closed polyline (flag 1 or 129) repeats its first vertex at the end. The
        /// pair that starts the next entity is left in m_CurrentPair.
        /// </summary>
        private void ReadPolyline()
        {
            DXFPolyline polyline = new DXFPolyline();
            List<DXFVertex> vertices = new List<DXFVertex>();
            DXFVertex vertex = null;
            bool inSeqEnd = false;
            string color = "";
            while (m_CurrentPair[1] != "EOF")
            {
                m_CurrentPair = ReadPair();
                if (m_CurrentPair[0] == "0")
                {
                    if (vertex != null)
                    {
                        vertices.Add(vertex);
                        vertex = null;
                    }
                    if (m_CurrentPair[1] == "VERTEX")
                    {
                        vertex = new DXFVertex();
                        vertex.VertexType = 8;
                        continue;
                    }
                    if (m_CurrentPair[1] == "SEQEND")
                    {
                        inSeqEnd = true;
                        continue;
                    }
                    polyline.LayerColor = GetColor(color, polyline.LayerName);
                    if ((polyline.Flag == 1 || polyline.Flag == 129) && vertices.Count > 1)
                    {
                        vertices.Add(vertices[0]);
                    }
                    polyline.Vertexs = vertices.ToArray();
                    m_PolylineList.Add(polyline);
                    return;
                }
                if (vertex != null)
                {
                    switch (m_CurrentPair[0])
                    {
                        case "10":
                            vertex.X = Convert.ToDouble(m_CurrentPair[1], CultureInfo.InvariantCulture);
                            break;
                        case "20":
                            vertex.Y = Convert.ToDouble(m_CurrentPair[1], CultureInfo.InvariantCulture);
                            break;
                        case "30":
                            vertex.H = Convert.ToDouble(m_CurrentPair[1], CultureInfo.InvariantCulture);
                            break;
                        case "40":
                            vertex.StartWidth = Convert.ToDouble(m_CurrentPair[1], CultureInfo.InvariantCulture);
                            break;
                        case "41":
                            vertex.EndWidth = Convert.ToDouble(m_CurrentPair[1], CultureInfo.InvariantCulture);
                            break;
                        case "42":
                            vertex.Bulge = Convert.ToDouble(m_CurrentPair[1], CultureInfo.InvariantCulture);
                            break;
                    }
                }
                else if (!inSeqEnd)
                {
                    switch (m_CurrentPair[0])
                    {
                        case "8":
                            polyline.LayerName = m_CurrentPair[1];
                            break;
                        case "6":
                            polyline.LayerLineType = m_CurrentPair[1];
                            break;
                        case "62":
                            color = m_CurrentPair[1];
                            break;
                        case "370":
                            float width = Convert.ToSingle(m_CurrentPair[1], CultureInfo.InvariantCulture);
                            polyline.LayerLineWidth = width > 0f ? width / 1000f * 28f : 0.1f;
                            break;
                        case "70":
                            polyline.Flag = Convert.ToInt32(m_CurrentPair[1]);
                            break;
                        case "71":
                            polyline.SmoothType = Convert.ToInt32(m_CurrentPair[1]);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Reads a 3DFACE and stores its outline (corners 10/20, 11/21, 12/22, 13/23) as a closed
        /// lightweight polyline. A triangle repeats its third corner as the fourth; that repeat is
        /// dropped.
        /// </summary>
        private void Read3DFace()
        {
            DXFLWPolyline face = new DXFLWPolyline();
            PointD[] corners = new PointD[] { new PointD(), new PointD(), new PointD(), new PointD() };
            string color = "";
            while (m_CurrentPair[1] != "EOF")
            {
                m_CurrentPair = ReadPair();
                string code = m_CurrentPair[0];
                if (code == "0")
                {
                    List<PointD> nodes = new List<PointD>(corners);
                    if (corners[3].X == corners[2].X && corners[3].Y == corners[2].Y)
                        nodes.RemoveAt(3);
                    nodes.Add(nodes[0]);
                    face.NodePoint = nodes.ToArray();
                    face.Converxity = new double[nodes.Count];
                    face.NodeCount = nodes.Count;
                    face.Flag = 1;
                    face.LayerColor = GetColor(color, face.LayerName);
                    m_LwpolylineList.Add(face);
                    return;
                }
                if (code == "8")
                {
                    face.LayerName = m_CurrentPair[1];
                }
                else if (code == "62")
                {
                    color = m_CurrentPair[1];
                }
                else if (code.Length == 2 && (code[0] == '1' || code[0] == '2') && code[1] >= '0' && code[1] <= '3')
                {
                    // 1x is the X and 2x the Y of corner x.
                    PointD corner = corners[code[1] - '0'];
                    if (code[0] == '1')
                        corner.X = Convert.ToDouble(m_CurrentPair[1], CultureInfo.InvariantCulture);
                    else
                        corner.Y = Convert.ToDouble(m_CurrentPair[1], CultureInfo.InvariantCulture);
                }
            }
        }

        /// <summary>
        /// The first of the two that is not empty: a value read now, else the one held before.
        /// </summary>
        private static string ORLogicStr(string value, string current)
        {
            if (!string.IsNullOrEmpty(value))
                return value;
            return current ?? string.Empty;
        }

        /// <summary>
        /// The attribute's signature is the text of its two halves, joined, without surrounding
        /// blanks.
        /// </summary>
        private static string ConvertSigniture(string signiture)
        {
            return signiture.Trim();
        }

        private static double ConvertStrToDouble(string value)
        {
            return Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Stand-in for a hidden-string lookup: it decodes nothing and returns the id's own digits,
        /// which are no decoded text. The pairs compared against it therefore never match, and the
        /// paths that wait for one (ReadSpline, SkipEntity) read on to the end of the file.
        /// </summary>
        private static string gg90l2ff10a5CDWNeA(int id)
        {
            return id.ToString();
        }

        /// <summary>Group codes of the entity readers.</summary>
        private enum DXFCode : uint
        {
            POINT = 0,
            LAYER = 8,
            POINTX = 10,
            POINTY = 20,
            POINTZ = 30,
            MEMBRANCH = 1000
        }

        /// <summary>Group codes of an ATTRIB entity.</summary>
        private enum DIMCODE2ATTRIB : uint
        {
            MEMKEY = 0,
            TEXT = 1,
            TAG = 2,
            ID = 5,
            TEXTSTYLE = 7,
            POINTX = 10,
            POINTY = 20,
            POINTZ = 30,
            ALIGNDX = 11,
            ALIGNDY = 21,
            ALIGNDZ = 31,
            HEIGHT = 40,
            WIDTH = 41,
            ROTATION = 50,
            SIGNITURE1 = 1000,
            SIGNITURE2 = 1001
        }

        /// <summary>Group codes of an INSERT entity.</summary>
        private enum DIMCODE2INSERT : uint
        {
            MEMKEY = 0,
            ID = 2,
            ID2 = 5,
            ALIGNDX = 41,
            ALIGNDY = 42,
            ALIGNDZ = 43,
            ROTATION = 50,
            TAG = 1000
        }

        /// <summary>Entity names that end a LWPOLYLINE's pairs.</summary>
        private static class ENTITIES
        {
            public const string POINT = "POINT";
            public const string CIRCLE = "CIRCLE";
            public const string LINE = "LINE";
            public const string ELLIPSE = "ELLIPSE";
            public const string ARC = "ARC";
        }

        /// <summary>Group codes as the text the file holds.</summary>
        private static class ASCIICode
        {
            public const string I_CODE6 = "6";
            public const string I_CODE8 = "8";
            public const string I_CODE10 = "10";
            public const string I_CODE20 = "20";
            public const string I_CODE39 = "39";
            public const string I_CODE40 = "40";
            public const string I_CODE41 = "41";
            public const string I_CODE42 = "42";
            public const string I_CODE43 = "43";
            public const string I_CODE62 = "62";
            public const string I_CODE70 = "70";
            public const string I_CODE90 = "90";
        }
    }
}
