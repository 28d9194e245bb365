using System.IO;

namespace DXFReader
{
    /// <summary>
    /// The section frame around the entities that DXFSaveR12 and DXFSave2004 write, and the names
    /// other parts save polylines under. Group codes go out right-aligned in three columns, as
    /// DXF files hold them.
    /// </summary>
    public partial class DXFWritter
    {
        /// <summary>
        /// Opens the ENTITIES section of an R12 (AC1009) file after a HEADER that names the version.
        /// </summary>
        private void WriteR12Header(StreamWriter writer)
        {
            WriteSectionStart(writer, "HEADER");
            writer.WriteLine("  9");
            writer.WriteLine("$ACADVER");
            writer.WriteLine("  1");
            writer.WriteLine("AC1009");
            writer.WriteLine("  0");
            writer.WriteLine("ENDSEC");
            WriteSectionStart(writer, "ENTITIES");
        }

        private void WriteR12End(StreamWriter writer)
        {
            WriteFileEnd(writer);
        }

        /// <summary>
        /// Opens the ENTITIES section of a 2004 (AC1018) file after a HEADER that names the version
        /// and the first free handle.
        /// </summary>
        private void Write2004Header(StreamWriter writer)
        {
            WriteSectionStart(writer, "HEADER");
            writer.WriteLine("  9");
            writer.WriteLine("$ACADVER");
            writer.WriteLine("  1");
            writer.WriteLine("AC1018");
            writer.WriteLine("  9");
            writer.WriteLine("$HANDSEED");
            writer.WriteLine("  5");
            writer.WriteLine(System.Convert.ToString(this.handleCounter, 16).ToUpper());
            writer.WriteLine("  0");
            writer.WriteLine("ENDSEC");
            WriteSectionStart(writer, "ENTITIES");
        }

        private void Write2004End(StreamWriter writer)
        {
            WriteFileEnd(writer);
        }

        private static void WriteSectionStart(StreamWriter writer, string name)
        {
            writer.WriteLine("  0");
            writer.WriteLine("SECTION");
            writer.WriteLine("  2");
            writer.WriteLine(name);
        }

        private static void WriteFileEnd(StreamWriter writer)
        {
            writer.WriteLine("  0");
            writer.WriteLine("ENDSEC");
            writer.WriteLine("  0");
            writer.WriteLine("EOF");
        }

        /// <summary>Adds the polylines to those saved, as pro_PolylineList's setter does.</summary>
        public void SetPolylines(DXFPolyline[] polylines)
        {
            pro_PolylineList = polylines;
        }

        /// <summary>Saves as DXFSave2004 does.</summary>
        public bool Write(string pathOut)
        {
            return DXFSave2004(pathOut);
        }
    }
}
