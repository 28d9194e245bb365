/*
 * Collects drawing entities in one list per type and writes them out as DXF text files, in either
 * an R12-style layout or a 2004-style layout. Callers fill the lists through the array properties,
 * whose setters append. They then call a save method, which opens the file, writes a header,
 * passes each entity list in a fixed order to its own writer, writes the end block and reports
 * success as a bool. The 2004 path threads the shared handle counter through its entity writers by
 * reference; the R12 path passes a start index instead. Numbers written here use the invariant
 * culture, so the decimal point is a period.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Collector;
using System.Text;
using System.Globalization;
using System.IO;

namespace DXFReader
{

    public partial class DXFWritter
    {
        /// <summary>
        /// Each list property hands out a new array copy, so editing the returned array leaves the
        /// stored list unchanged. Its setter appends the given items to what is already stored
        /// rather than replacing it: assigning twice keeps both batches, and assigning null throws
        /// from AddRange.
        /// </summary>
        public DXFLayer[] pro_LayerList { get { return layerList.ToArray(); } set { layerList.AddRange(value); } }

        public DXFPoint[] pro_PointList { get { return pointList.ToArray(); } set { pointList.AddRange(value); } }


        public DXFText[] pro_TextList { get { return textList.ToArray(); } set { textList.AddRange(value); } }

        public DXFLine[] pro_LineList { get { return lineList.ToArray(); } set { lineList.AddRange(value); } }

        public DXFArc[] pro_ArcList { get { return arcList.ToArray(); } set { arcList.AddRange(value); } }

        public DXFEllipse[] pro_EllipseList { get { return ellipseList.ToArray(); } set { ellipseList.AddRange(value); } }

        public DXFLWPolyline[] pro_LwpolylineList { get { return lwpolylineList.ToArray(); } set { lwpolylineList.AddRange(value); } }

        public DXFPolyline[] pro_PolylineList { get { return polylineList.ToArray(); } set { polylineList.AddRange(value); } }

        public DXFSpline[] pro_SplineList { get { return splineList.ToArray(); } set { splineList.AddRange(value); } }

        /// <summary>
        /// Every entity list starts empty, so a save with nothing assigned still writes its header
        /// and end parts.
        /// </summary>
        public DXFWritter()
        {
            layerList = new List<DXFLayer>();

            pointList = new List<DXFPoint>();

            polylineList = new List<DXFPolyline>();

            textList = new List<DXFText>();

            splineList = new List<DXFSpline>();

            lineList = new List<DXFLine>();

            lwpolylineList = new List<DXFLWPolyline>();

            ellipseList = new List<DXFEllipse>();

            this.arcList = new List<DXFArc>();


            // The 2004 save passes this field itself by reference. Whatever value one save leaves
            // in it is therefore where the next save of the same instance starts.
            this.handleCounter = 97924;

        }

        /// <summary>
        /// Writes lightweight polylines, polylines, texts and arcs in R12 form, overwriting any
        /// existing file because append is false. It returns false if any writing step throws. The
        /// StreamWriter is created before the try, so a bad path or an unwritable file raises an
        /// exception to the caller instead of returning false.
        /// </summary>
        public bool DXFSaveR12(string pathOut)
        {
            bool result = true;
            // Encoding.Default depends on the platform: the system ANSI code page on .NET
            // Framework and UTF-8 on .NET Core and later, so non-ASCII layer names and text can
            // come out as different bytes.
            StreamWriter writer = new StreamWriter(pathOut, false, Encoding.Default);
            int startIndex = 0;
            try
            {
                // The order sets the file layout: header first, then each entity group, then the
                // end block. Close flushes buffered text before the finally disposes the writer
                // again, and a second dispose has no further effect.
                this.WriteR12Header(writer);
                this.WriteR12LwPolylines(writer, this.lwpolylineList, startIndex);
                this.WriteR12Polylines(writer, this.polylineList, startIndex);
                this.WriteR12Texts(writer, this.textList, startIndex);
                this.WriteR12Arcs(writer, this.arcList, startIndex);
                this.WriteR12End(writer);
                writer.Close();
            }
            catch { result = false; }
            finally
            { if (writer != null) writer.Dispose(); }
            return result;
        }

        /// <summary>
        /// Same shape as the R12 save, but the outer try also catches failures of the StreamWriter
        /// constructor, so a bad path returns false instead of throwing. Points, texts, lines,
        /// lightweight polylines, polylines and arcs are written in that order.
        /// </summary>
        public bool DXFSave2004(string pathOut)
        {
            bool result = true;

            try
            {
                StreamWriter writer = new StreamWriter(pathOut, false, Encoding.Default);
                try
                {
                    this.Write2004Header(writer);
                    int startIndex = 0;
                    // Each writer receives the counter field by reference, so whatever value one
                    // writer leaves in it is what the next writer starts from; reordering these
                    // calls changes which entity group sees which counter values.
                    this.WritePoints(writer, this.pointList, ref this.handleCounter);
                    this.WriteTexts(writer, this.textList, ref this.handleCounter);
                    this.WriteLines(writer, this.lineList, ref this.handleCounter);
                    this.WriteLWPolylines(writer, this.lwpolylineList, ref this.handleCounter);
                    this.WritePolylines(writer, this.polylineList, ref this.handleCounter);
                    this.WriteArcs(writer, this.arcList, ref this.handleCounter);
                    this.Write2004End(writer);
                    writer.Close();
                }
                catch
                {
                    result = false;
                }
                finally
                {
                    if (writer != null)
                    {
                        writer.Dispose();
                    }
                }
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Writes nothing when the list is empty. Otherwise it emits a SECTION/ENTITIES opening and
        /// an ARC lead-in whose layer line comes from the first arc only, with a blank name written
        /// as layer 0. Then, for each arc, it writes the centre (10/20), a fixed 0 for Z (30), the
        /// radius (40) and the start and end angles (50/51).
        /// </summary>
        private void WriteR12Arcs(StreamWriter writer, List<DXFArc> items, int startIndex)
        {
            if (items.Count > 0)
            {
                writer.WriteLine("SECTION");
                writer.WriteLine("2");
                writer.WriteLine("ENTITIES");

                writer.WriteLine("0");
                writer.WriteLine("ARC");
                writer.WriteLine("10");
                writer.WriteLine("8");
                // LayerName must not be null, since Trim is called on it; the same holds in every
                // writer below. A whitespace-only name counts as blank.
                if (items[0].LayerName.Trim() == "")
                {
                    writer.WriteLine("0");
                }
                else
                {
                    writer.WriteLine(items[0].LayerName);
                }
                writer.WriteLine("");
                writer.WriteLine("0");
                writer.WriteLine("ARC");
                writer.WriteLine("10");

                for (int i = 0; i < items.Count; i++)
                {
                    writer.WriteLine("10");
                    // The centre uses default double formatting, while radius and angles use "f2",
                    // all with a '.' decimal point whatever the current culture.
                    writer.WriteLine(items[i].Center.X.ToString(CultureInfo.InvariantCulture));
                    writer.WriteLine("20");
                    writer.WriteLine(items[i].Center.Y.ToString(CultureInfo.InvariantCulture));
                    writer.WriteLine("30");
                    writer.WriteLine("0");
                    writer.WriteLine("40");
                    // Radius and angles are rounded to two decimals: a radius of 2.5 becomes
                    // "2.50", and a start angle of 359.999 becomes "360.00".
                    writer.WriteLine(items[i].Radiu.ToString("f2", CultureInfo.InvariantCulture));
                    writer.WriteLine("50");
                    writer.WriteLine(items[i].StartAngle.ToString("f2", CultureInfo.InvariantCulture));
                    writer.WriteLine("51");
                    writer.WriteLine(items[i].EndAngle.ToString("f2", CultureInfo.InvariantCulture));
                }

            }
        }

        /// <summary>
        /// Writes one POINT record per item, with its layer (8) and X, Y, Z (10/20/30), each
        /// coordinate rounded to two decimals; for example, X = 3.14159 gives "3.14" and -0.5 gives
        /// "-0.50". An empty list writes nothing.
        /// </summary>
        private void WriteR12Points(StreamWriter writer, List<DXFPoint> items, int startIndex)
        {
            for (int i = 0; i < items.Count; i++)
            {
                writer.WriteLine("0");
                writer.WriteLine("POINT");
                writer.WriteLine("8");
                if (items[i].LayerName.Trim() == "")
                {
                    writer.WriteLine("0");
                }
                else
                {
                    writer.WriteLine(items[i].LayerName);
                }
                writer.WriteLine("10");
                writer.WriteLine(items[i].Point.X.ToString("f2", CultureInfo.InvariantCulture));
                writer.WriteLine("20");
                writer.WriteLine(items[i].Point.Y.ToString("f2", CultureInfo.InvariantCulture));
                writer.WriteLine("30");
                writer.WriteLine(items[i].Point.Z.ToString("f2", CultureInfo.InvariantCulture));
            }

        }

        /// <summary>
        /// Writes one TEXT record per item: subclass markers, layer, insertion point, height, X
        /// scale, rotation and the text itself. An empty list writes nothing, and no section
        /// opening is emitted here.
        /// </summary>
        private void WriteR12Texts(StreamWriter writer, List<DXFText> items, int startIndex)
        {
            for (int i = 0; i < items.Count; i++)
            {
                writer.WriteLine("0");
                writer.WriteLine("TEXT");
                writer.WriteLine("100");
                writer.WriteLine("AcDbEntity");
                writer.WriteLine("100");
                writer.WriteLine("");
                writer.WriteLine("8");
                if (items[i].LayerName.Trim() == "")
                {
                    writer.WriteLine("0");
                }
                else
                {
                    writer.WriteLine(items[i].LayerName);
                }
                writer.WriteLine("100");
                writer.WriteLine("AcDbText");
                writer.WriteLine("10");
                writer.WriteLine(items[i].Position.X.ToString("f2", CultureInfo.InvariantCulture));
                writer.WriteLine("20");
                writer.WriteLine(items[i].Position.Y.ToString("f2", CultureInfo.InvariantCulture));
                writer.WriteLine("30");
                writer.WriteLine(items[i].Position.Z.ToString("f2", CultureInfo.InvariantCulture));
                writer.WriteLine("40");
                // The height is rounded before the check. A height of 0.004 becomes 0.00 and so
                // falls back to 1.0, like zero or negative heights. Parse reads back the string
                // in the same invariant form.
                double height = double.Parse(items[i].TextHeight.ToString("f2", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
                // Only a strictly positive rounded height is kept. Otherwise "1.0" is written,
                // with one decimal rather than the two used for a kept height such as "2.50".
                if (height > 0)
                {
                    writer.WriteLine(height.ToString("f2", CultureInfo.InvariantCulture));
                }
                else
                {
                    writer.WriteLine("1.0");
                }
                writer.WriteLine("41");
                writer.WriteLine(items[i].TextXScale.ToString("f2", CultureInfo.InvariantCulture));
                writer.WriteLine("50");
                // Rotation is written as stored, with no unit conversion, rounded to two decimals,
                // so 45 becomes "45.00".
                writer.WriteLine(items[i].Angle.ToString("f2", CultureInfo.InvariantCulture));
                writer.WriteLine("1");
                // A TEXT value must stay on one line, so each line break becomes a space.
                writer.WriteLine(items[i].Text.Replace("\r\n", " ").Replace('\r', ' ').Replace('\n', ' '));
                writer.WriteLine("100");
                writer.WriteLine("AcDbText");
            }
        }

        /// <summary>
        /// For each polyline, writes a fixed sequence of string literals around its node points,
        /// choosing one of two literals by whether the layer name is blank; the layer name's own
        /// text is not written. Each node contributes its X and Y, rounded to two decimals,
        /// followed by the integer 0, and each polyline ends with a fixed closing sequence. An
        /// empty list writes nothing; a polyline with no nodes writes only the opening and closing
        /// parts.
        /// </summary>
        private void WriteR12LwPolylines(StreamWriter writer, List<DXFLWPolyline> items, int startIndex)
        {
            if (items.Count == 0) { return; }
            for (int i = 0; i < items.Count; i++)
            {
                writer.WriteLine(string.Join("", new[] { "\x00" + "Œ" }));
                if (items[i].LayerName.Trim() == "")
                {
                    writer.WriteLine(string.Join("", new[] { "\x00" + "" }));
                }
                else
                {
                    writer.WriteLine(string.Join("", new[] { "\x00" + "Ž" }));
                }
                // No line terminator follows this literal, so the first literal written for the
                // next node, or the closing sequence, continues on the same text line.
                writer.Write(string.Join("", new[] { "\x00" + "" }));
                for (int j = 0; j < items[i].NodePoint.Length; j++)
                {
                    writer.WriteLine(string.Join("", new[] { "\x00" + "" }));
                    writer.WriteLine(string.Join("", new[] { "\x00" + "´" }));
                    writer.WriteLine(string.Join("", new[] { "\x00" + "" + "" }));
                    if (items[i].LayerName.Trim() == "")
                    {
                        writer.WriteLine(string.Join("", new[] { "\x00" + "" }));
                    }
                    else
                    {
                        writer.WriteLine(string.Join("", new[] { "\x00" + "Ž" }));
                    }
                    writer.WriteLine(string.Join("", new[] { "\x00" + "¼" }));
                    writer.WriteLine(string.Join("", new[] { "\x00" + "×" }));
                    writer.WriteLine("");
                    writer.WriteLine(items[i].NodePoint[j].X.ToString("f2", CultureInfo.InvariantCulture));
                    writer.WriteLine(string.Join("", new[] { "\x00" + "ß" }));
                    writer.WriteLine(items[i].NodePoint[j].Y.ToString("f2", CultureInfo.InvariantCulture));
                    writer.WriteLine(string.Join("", new[] { "\x00" + "é" }));
                    // WriteLine(int) writes the number 0 as the text "0", the same as writing the
                    // string.
                    writer.WriteLine(0);
                }
                writer.WriteLine(string.Join("", new[] { "\x00" + "" }));
                writer.WriteLine(string.Join("", new[] { "\x00" + "1" }));
                writer.WriteLine(string.Join("", new[] { "\x00" + "" + "" }));
                writer.WriteLine(0);
                writer.WriteLine(string.Join("", new[] { "\x00" + "¼" }));
                writer.WriteLine(string.Join("", new[] { "\x00" + "×" }));
            }

        }

        /// <summary>
        /// Follows the same literal sequence as the lightweight writer but walks Vertexs. Only the
        /// opening line switches on the blank-layer check; inside each vertex, the non-blank
        /// literal is written whatever the layer name.
        /// </summary>
        private void WriteR12Polylines(StreamWriter writer, List<DXFPolyline> items, int startIndex)
        {
            if (items.Count > 0)
            {
                for (int i = 0; i < items.Count; i++)
                {
                    writer.WriteLine(string.Join("", new[] { "\x00" + "Œ" }));
                    if (items[i].LayerName.Trim() == "")
                    {
                        writer.WriteLine(string.Join("", new[] { "\x00" + "" }));
                    }
                    else
                    {
                        writer.WriteLine(string.Join("", new[] { "\x00" + "Ž" }));
                    }
                    writer.Write(string.Join("", new[] { "\x00" + "" }));
                    for (int j = 0; j < items[i].Vertexs.Length; j++)
                    {
                        writer.WriteLine(string.Join("", new[] { "\x00" + "" }));
                        writer.WriteLine(string.Join("", new[] { "\x00" + "´" }));
                        writer.WriteLine(string.Join("", new[] { "\x00" + "" + "" }));
                        writer.WriteLine(string.Join("", new[] { "\x00" + "Ž" }));
                        writer.WriteLine(string.Join("", new[] { "\x00" + "¼" }));
                        writer.WriteLine(string.Join("", new[] { "\x00" + "×" }));
                        writer.WriteLine("");
                        // Vertex coordinates are rounded to two decimals, so 10.006 becomes
                        // "10.01"; Z is not read, and the integer 0 is written after Y.
                        writer.WriteLine(items[i].Vertexs[j].X.ToString("f2", CultureInfo.InvariantCulture));
                        writer.WriteLine(string.Join("", new[] { "\x00" + "ß" }));
                        writer.WriteLine(items[i].Vertexs[j].Y.ToString("f2", CultureInfo.InvariantCulture));
                        writer.WriteLine(string.Join("", new[] { "\x00" + "é" }));
                        writer.WriteLine(0);
                    }
                    writer.WriteLine(string.Join("", new[] { "\x00" + "" }));
                    writer.WriteLine(string.Join("", new[] { "\x00" + "1" }));
                    writer.WriteLine(string.Join("", new[] { "\x00" + "" + "" }));
                    writer.WriteLine(0);
                    writer.WriteLine(string.Join("", new[] { "\x00" + "¼" }));
                    writer.WriteLine(string.Join("", new[] { "\x00" + "×" }));
                }
            }
        }

        /// <summary>
        /// These lists are created in the constructor and filled through the properties. The R12
        /// writers shown only read them, so a repeated R12 save writes the same entities again.
        /// </summary>
        private List<DXFLayer> layerList;

        private List<DXFPoint> pointList;

        private List<DXFText> textList;

        private List<DXFLine> lineList;

        private List<DXFArc> arcList;

        private List<DXFEllipse> ellipseList;

        private List<DXFLWPolyline> lwpolylineList;

        private List<DXFPolyline> polylineList;

        private List<DXFSpline> splineList;

        /// <summary>
        /// Starts at the value set in the constructor. DXFSave2004 does not restore it after a
        /// save, so each later save starts from whatever value the previous one left.
        /// </summary>
        private long handleCounter;

    }
}
