namespace DXFReader
{
    /// <summary>
    /// The names other parts use for the polyline's flag and vertices, and its thickness and
    /// elevation (DXF groups 39 and 30).
    /// </summary>
    public partial class DXFPolyline
    {
        public float Thickness;
        public double Elevation;

        /// <summary>Same value as Flag.</summary>
        public int Flags { get { return Flag; } set { Flag = value; } }

        /// <summary>Same value as Flag.</summary>
        public int FlagClosed { get { return Flag; } set { Flag = value; } }

        /// <summary>Same as Vertexs.</summary>
        public DXFVertex[] m_Vertices { get { return Vertexs; } set { Vertexs = value; } }

        /// <summary>Sets Vertexs.</summary>
        public void SetVertices(DXFVertex[] vertices)
        {
            Vertexs = vertices;
        }
    }
}
