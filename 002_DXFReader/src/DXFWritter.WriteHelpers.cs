using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using DXFReader.DataStruct;
using System.IO;

namespace DXFReader
{
    /// <summary>
    /// DXF写入器
    /// </summary>
    public partial class DXFWritter
    {
        /// <summary>
        /// Each converter returns a new array, so later changes to the list do not reach it. A null
        /// list throws before anything is returned.
        /// </summary>
        internal static DXFLayer[] ToLayerArray(List<DXFLayer> layers)
        {
            return layers.ToArray();
        }

        internal static DXFPoint[] ToPointArray(List<DXFPoint> points)
        {
            return points.ToArray();
        }

        internal static DXFText[] ToTextArray(List<DXFText> texts)
        {
            return texts.ToArray();
        }

        internal static DXFLine[] ToLineArray(List<DXFLine> lines)
        {
            return lines.ToArray();
        }

        internal static DXFArc[] ToArcArray(List<DXFArc> arcs)
        {
            return arcs.ToArray();
        }

        internal static DXFEllipse[] ToEllipseArray(List<DXFEllipse> ellipses)
        {
            return ellipses.ToArray();
        }

        internal static DXFLWPolyline[] ToLWPolylineArray(List<DXFLWPolyline> lines)
        {
            return lines.ToArray();
        }

        internal static DXFPolyline[] ToPolylineArray(List<DXFPolyline> lines)
        {
            return lines.ToArray();
        }

        internal static DXFSpline[] ToSplineArray(List<DXFSpline> splines)
        {
            return splines.ToArray();
        }

        internal static Encoding GetDefaultEncoding()
        {
            // On .NET Framework this is the system's ANSI code page, so the bytes written depend
            // on the machine's settings.
            return Encoding.Default;
        }

        internal static void CloseWriter(TextWriter tw)
        {
            // After closing, any further write on this writer throws ObjectDisposedException.
            tw.Close();
        }

        internal static void DisposeWriter(TextWriter tw)
        {
            ((IDisposable)tw).Dispose();
        }

        internal static void WriteLineText(TextWriter tw, string s)
        {
            tw.WriteLine(s);
        }

        internal static void WriteLineValue(TextWriter tw, double s)
        {
            // The number is written with a '.' decimal point whatever the current culture, as DXF
            // files hold it.
            tw.WriteLine(s.ToString(CultureInfo.InvariantCulture));
        }

        internal static void WriteValue(TextWriter tw, double s)
        {
            tw.Write(s.ToString(CultureInfo.InvariantCulture));
        }

        // ACIandColor builds its table on each read, so the writer reads it once.
        private static readonly Dictionary<string, Color> aciAndColor = DXFColorValueReader.ACIandColor;

        /// <summary>
        /// The ACI palette index (group 62, "1" to "255") whose colour is nearest the given one,
        /// the index DXFDataReader turns back into a colour through the same table. For example,
        /// red gives "1", blue "5" and white "7".
        /// </summary>
        internal static string ToColorIndex(Color color)
        {
            string nearest = "7";
            int best = int.MaxValue;
            foreach (KeyValuePair<string, Color> aci in aciAndColor)
            {
                int r = aci.Value.R - color.R, g = aci.Value.G - color.G, b = aci.Value.B - color.B;
                if (r * r + g * g + b * b < best)
                {
                    best = r * r + g * g + b * b;
                    nearest = aci.Key;
                }
            }
            return nearest;
        }

        internal static void WriteText(TextWriter tw, string s)
        {
            tw.Write(s);
        }
    }
}
