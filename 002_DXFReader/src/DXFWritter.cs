/*
 * Writes lists of points, texts, line segments and two kinds of polyline to a text stream as
 * entity records, each made of alternating fixed lines and values. Every writer method takes the
 * same StreamWriter and a handle counter passed by reference. Each entity writes the counter's
 * current value as its handle and then advances it, so calling the methods in turn with one
 * variable gives every entity of every kind its own handle. Each record also writes a layer name,
 * with a fixed fallback for blank names, and a colour index from ToColorIndex. Numbers use the
 * invariant culture, so the decimal separator is a period whatever the machine's culture.
 */
#region Using directives

using System;
using System.Text;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
#endregion

namespace DXFReader {
    public partial class DXFWritter {

#region Private Methods

        /// <summary>
        /// Writes one record per point, in list order. An empty list writes nothing and leaves the
        /// handle unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void WritePoints(StreamWriter writer, List<DXFPoint> points, ref long handle)
        {
            int index = 0;
            string handleText = "";
            index = 0;
            for (; index < points.Count; index++)
            {
                writer.WriteLine(StringCipher.Decoder.Decode(938));
                // The second fixed line is the one that differs in every writer method. Both
                // polyline writers use the same one, so their records share one layout.
                writer.WriteLine(StringCipher.Decoder.Decode(430));
                writer.WriteLine(StringCipher.Decoder.Decode(2236));
                // The handle is written as uppercase hexadecimal, taken before the increment, so
                // the first entity gets the caller's starting value. For example, a handle of 255
                // writes "FF" and leaves 256, which the next entity writes as "100".
                handleText = Convert.ToString(handle, 16);
                handleText = handleText.ToUpper();
                handle += 1;
                writer.WriteLine(handleText);
                writer.WriteLine(StringCipher.Decoder.Decode(2246));
                writer.WriteLine(StringCipher.Decoder.Decode(2256));
                writer.WriteLine(StringCipher.Decoder.Decode(904));
                writer.WriteLine(StringCipher.Decoder.Decode(914));
                // A layer name that is empty or only whitespace is replaced by a fixed default.
                // Any other name is written as given, keeping leading or trailing spaces. A null
                // name throws on Trim after the record's opening lines are already written.
                writer.WriteLine(StringCipher.Decoder.Decode(972));
                //图层名
                if (points[index].LayerName.Trim() == "")
                {
                    writer.WriteLine(StringCipher.Decoder.Decode(174));
                }
                else
                {
                    writer.WriteLine(points[index].LayerName);
                }
                //图层颜色
                writer.WriteLine(StringCipher.Decoder.Decode(2264));
                // The colour goes out as its nearest palette index. For example, red writes 1 and
                // white writes 7.
                writer.WriteLine(ToColorIndex(points[index].LayerColor));
                writer.WriteLine(StringCipher.Decoder.Decode(904));
                writer.WriteLine(StringCipher.Decoder.Decode(2274));
                writer.WriteLine(StringCipher.Decoder.Decode(450));
                // X, Y and Z all use the same format string with the invariant culture. A value
                // such as 1.5 therefore never comes out with a comma on a machine whose culture
                // uses one.
                writer.WriteLine(points[index].Point.X.ToString(StringCipher.Decoder.Decode(1032), CultureInfo.InvariantCulture));
                writer.WriteLine(StringCipher.Decoder.Decode(458));
                writer.WriteLine(points[index].Point.Y.ToString(StringCipher.Decoder.Decode(1032), CultureInfo.InvariantCulture));
                writer.WriteLine(StringCipher.Decoder.Decode(466));
                writer.WriteLine(points[index].Point.Z.ToString(StringCipher.Decoder.Decode(1032), CultureInfo.InvariantCulture));
            }
        }
        /// <summary>
        /// Writes one text record per entry: the shared header, handle, layer and colour, then the
        /// insertion position, the height, the angle and the text itself. An empty list writes
        /// nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void WriteTexts(StreamWriter writer, List<DXFText> texts, ref long handle)
        {
            int index = 0;
            string handleText = "";
            index = 0;
            for (; index < texts.Count; index++)
            {
                writer.WriteLine(StringCipher.Decoder.Decode(938));
                writer.WriteLine(StringCipher.Decoder.Decode(234));
                writer.WriteLine(StringCipher.Decoder.Decode(2236));
                handleText = Convert.ToString(handle, 16);
                handleText = handleText.ToUpper();
                handle += 1;
                writer.WriteLine(handleText);
                writer.WriteLine(StringCipher.Decoder.Decode(2246));
                writer.WriteLine(StringCipher.Decoder.Decode(2256));
                writer.WriteLine(StringCipher.Decoder.Decode(904));
                writer.WriteLine(StringCipher.Decoder.Decode(914));
                writer.WriteLine(StringCipher.Decoder.Decode(972));
                //图层名
                if (texts[index].LayerName.Trim() == "")
                {
                    writer.WriteLine(StringCipher.Decoder.Decode(174));
                }
                else
                {
                    writer.WriteLine(texts[index].LayerName);
                }
                //图层颜色
                writer.WriteLine(StringCipher.Decoder.Decode(2264));
                writer.WriteLine(ToColorIndex(texts[index].LayerColor));
                writer.WriteLine(StringCipher.Decoder.Decode(904));
                writer.WriteLine(StringCipher.Decoder.Decode(650));
                writer.WriteLine(StringCipher.Decoder.Decode(450));
                writer.WriteLine(texts[index].Position.X.ToString(StringCipher.Decoder.Decode(1032), CultureInfo.InvariantCulture));
                writer.WriteLine(StringCipher.Decoder.Decode(458));
                writer.WriteLine(texts[index].Position.Y.ToString(StringCipher.Decoder.Decode(1032), CultureInfo.InvariantCulture));
                writer.WriteLine(StringCipher.Decoder.Decode(466));
                writer.WriteLine(texts[index].Position.Z.ToString(StringCipher.Decoder.Decode(1032), CultureInfo.InvariantCulture));
                writer.WriteLine(StringCipher.Decoder.Decode(554));
                // The height is formatted with a second format string and parsed back. The check
                // below therefore sees the rounded value that would be written. A height that is
                // zero, negative, or small enough to round to zero takes the fixed fallback
                // instead.
                double height = double.Parse(texts[index].TextHeight.ToString(StringCipher.Decoder.Decode(1092), CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
                if(height>0)
                {
                    writer.WriteLine(height.ToString(StringCipher.Decoder.Decode(1092), CultureInfo.InvariantCulture));
                }
                else
                {
                    writer.WriteLine(StringCipher.Decoder.Decode(1100));
                }
                writer.WriteLine(StringCipher.Decoder.Decode(474));
                writer.WriteLine(StringCipher.Decoder.Decode(518));
                writer.WriteLine(StringCipher.Decoder.Decode(498));
                // The angle uses the same format as the height but has no range check, so any
                // stored value is written as formatted.
                writer.WriteLine(texts[index].Angle.ToString(StringCipher.Decoder.Decode(1092), CultureInfo.InvariantCulture));
                writer.WriteLine(StringCipher.Decoder.Decode(518));
                // "\r\n" is replaced before the lone characters, so a Windows line break becomes
                // one space rather than two: "A\r\nB" writes "A B". A null Text throws here, after
                // the position, height and angle lines are already in the stream.
                string cleanedText = "";
                // Every occurrence of one fixed substring is removed from the text before it is
                // written. A TEXT value must stay on one line, so each line break becomes a space;
                // all other characters pass through unchanged.
                cleanedText = texts[index].Text.Replace(StringCipher.Decoder.Decode(2296), "").Replace("\r\n", " ").Replace('\r', ' ').Replace('\n', ' ');
                writer.WriteLine(cleanedText);
                // The record ends with the same pair of fixed lines that came before the position,
                // written again after the text.
                writer.WriteLine(StringCipher.Decoder.Decode(904));
                writer.WriteLine(StringCipher.Decoder.Decode(650));
            }
        }
        /// <summary>
        /// Writes one record per line segment. Only X and Y come from each end point. Where a point
        /// record writes its Z, this method writes a fixed line for both ends, so any Z on
        /// StartPoint or EndPoint is not written.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void WriteLines(StreamWriter writer, List<DXFLine> lines, ref long handle)
        {
            // An empty list returns before writing anything. The outcome is the same as the loop
            // not running, and the handle is unchanged.
            if (lines.Count == 0)
                return;
            for (int index = 0; index < lines.Count; index++)
            {
                writer.WriteLine(StringCipher.Decoder.Decode(938));
                writer.WriteLine(StringCipher.Decoder.Decode(246));
                writer.WriteLine(StringCipher.Decoder.Decode(2236));
                string handleText = "";
                handleText = Convert.ToString(handle, 16);
                handleText = handleText.ToUpper();
                handle += 1;
                writer.WriteLine(handleText);
                writer.WriteLine(StringCipher.Decoder.Decode(2246));
                writer.WriteLine(StringCipher.Decoder.Decode(538));
                writer.WriteLine(StringCipher.Decoder.Decode(904));
                writer.WriteLine(StringCipher.Decoder.Decode(914));
                writer.WriteLine(StringCipher.Decoder.Decode(972));
                //图层名
                if (lines[index].LayerName.Trim() == "")
                {
                    writer.WriteLine(StringCipher.Decoder.Decode(174));
                }
                else
                {
                    writer.WriteLine(lines[index].LayerName);
                }
                //图层颜色
                writer.WriteLine(StringCipher.Decoder.Decode(2264));
                writer.WriteLine(ToColorIndex(lines[index].LayerColor));
                writer.WriteLine(StringCipher.Decoder.Decode(904));
                writer.WriteLine(StringCipher.Decoder.Decode(740));
                writer.WriteLine(StringCipher.Decoder.Decode(450));
                writer.WriteLine(lines[index].StartPoint.X.ToString(StringCipher.Decoder.Decode(1032), CultureInfo.InvariantCulture));
                writer.WriteLine(StringCipher.Decoder.Decode(458));
                writer.WriteLine(lines[index].StartPoint.Y.ToString(StringCipher.Decoder.Decode(1032), CultureInfo.InvariantCulture));
                writer.WriteLine(StringCipher.Decoder.Decode(466));
                // A fixed value takes the place of StartPoint.Z. The same value follows the end
                // point's Y below.
                writer.WriteLine(StringCipher.Decoder.Decode(1320));
                writer.WriteLine(StringCipher.Decoder.Decode(530));
                writer.WriteLine(lines[index].EndPoint.X.ToString(StringCipher.Decoder.Decode(1032), CultureInfo.InvariantCulture));
                writer.WriteLine(StringCipher.Decoder.Decode(538));
                writer.WriteLine(lines[index].EndPoint.Y.ToString(StringCipher.Decoder.Decode(1032), CultureInfo.InvariantCulture));
                writer.WriteLine(StringCipher.Decoder.Decode(546));
                writer.WriteLine(StringCipher.Decoder.Decode(1320));
            }
        }
        /// <summary>
        /// Writes each entry as one polyline record. The record holds a vertex count, a few fixed
        /// lines, then an X line and a Y line for each entry of NodePoint. Node Z values are not
        /// written.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void WriteLWPolylines(StreamWriter writer, List<DXFLWPolyline> polylines, ref long handle)
        {
            //有多段线时才输出
            if (polylines.Count == 0)
                return;
            for (int index = 0; index < polylines.Count; index++)
            {
                writer.WriteLine(StringCipher.Decoder.Decode(938));
                writer.WriteLine(StringCipher.Decoder.Decode(302));
                writer.WriteLine(StringCipher.Decoder.Decode(2236));
                //ID号
                string handleText = "";
                handleText = Convert.ToString(handle, 16);
                handleText = handleText.ToUpper();
                handle += 1;
                writer.WriteLine(handleText);
                writer.WriteLine(StringCipher.Decoder.Decode(2246));
                writer.WriteLine(StringCipher.Decoder.Decode(538));
                writer.WriteLine(StringCipher.Decoder.Decode(904));
                writer.WriteLine(StringCipher.Decoder.Decode(914));
                writer.WriteLine(StringCipher.Decoder.Decode(972));
                //图层名
                if (polylines[index].LayerName.Trim() == "")
                {
                    writer.WriteLine(StringCipher.Decoder.Decode(174));
                }
                else
                {
                    writer.WriteLine(polylines[index].LayerName);
                }
                //图层颜色
                writer.WriteLine(StringCipher.Decoder.Decode(2264));
                writer.WriteLine(ToColorIndex(polylines[index].LayerColor));
                writer.WriteLine(StringCipher.Decoder.Decode(904));
                writer.WriteLine(StringCipher.Decoder.Decode(2304));
                writer.WriteLine(StringCipher.Decoder.Decode(2332));
                // The count and the loop below both read NodePoint.Length, so the declared count
                // always matches the number of pairs that follow. A null NodePoint throws here,
                // after the record's header lines are already written.
                writer.WriteLine(polylines[index].NodePoint.Length.ToString());
                writer.WriteLine(StringCipher.Decoder.Decode(2342));
                writer.WriteLine(StringCipher.Decoder.Decode(2352));
                writer.WriteLine(StringCipher.Decoder.Decode(2368));
                writer.WriteLine(StringCipher.Decoder.Decode(1320));
                // Nodes go out in array order, each as a tag line and value for X, then for Y. An
                // empty array writes a count of 0 and no pairs.
                for (int i = 0; i < polylines[index].NodePoint.Length; i++)
                {
                    writer.WriteLine(StringCipher.Decoder.Decode(450));
                    writer.WriteLine(polylines[index].NodePoint[i].X.ToString(StringCipher.Decoder.Decode(1032), CultureInfo.InvariantCulture));
                    writer.WriteLine(StringCipher.Decoder.Decode(458));
                    writer.WriteLine(polylines[index].NodePoint[i].Y.ToString(StringCipher.Decoder.Decode(1032), CultureInfo.InvariantCulture));
                }
            }
        }

        /// <summary>
        /// Any exception inside the loop, such as a polyline with no vertex array or no layer
        /// name, goes on to the caller, so DXFSave2004 reports the save as failed rather than
        /// leaving a half-written entity in a file it calls saved.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void WritePolylines(StreamWriter writer, List<DXFPolyline> polylines, ref long handle)
        {
            // Writes the same record layout as WriteLWPolylines, taking the vertices from Vertexs
            // instead of NodePoint. An empty list returns at once and leaves the handle unchanged.
            if (polylines.Count == 0)
                return;
            int index = 0;
            try
            {
                index = 0;
                // index is declared outside the loop, so after an exception it still holds the
                // position of the failing polyline. Records before it are already complete in the
                // stream.
                for (; index < polylines.Count; index++)
                {
                    writer.WriteLine(StringCipher.Decoder.Decode(938));
                    writer.WriteLine(StringCipher.Decoder.Decode(302));
                    writer.WriteLine(StringCipher.Decoder.Decode(2236));
                    //ID号
                    string handleText = "";
                    handleText = Convert.ToString(handle, 16);
                    handleText = handleText.ToUpper();
                    handle += 1;
                    writer.WriteLine(handleText);
                    writer.WriteLine(StringCipher.Decoder.Decode(2246));
                    writer.WriteLine(StringCipher.Decoder.Decode(538));
                    writer.WriteLine(StringCipher.Decoder.Decode(904));
                    writer.WriteLine(StringCipher.Decoder.Decode(914));
                    writer.WriteLine(StringCipher.Decoder.Decode(972));
                    //图层名
                    if (polylines[index].LayerName.Trim() == "")
                    {
                        writer.WriteLine(StringCipher.Decoder.Decode(174));
                    }
                    else
                    {
                        writer.WriteLine(polylines[index].LayerName);
                    }
                    //图层颜色
                    writer.WriteLine(StringCipher.Decoder.Decode(2264));
                    // As in the other writers, the colour index is written right after its fixed
                    // tag line. Between the layer name and the vertex data, the record layout is
                    // the same for every polyline.
                    writer.WriteLine(ToColorIndex(polylines[index].LayerColor));
                    writer.WriteLine(StringCipher.Decoder.Decode(904));
                    writer.WriteLine(StringCipher.Decoder.Decode(2304));
                    writer.WriteLine(StringCipher.Decoder.Decode(2332));

                    // The array is read once into a local, so the count line and the loop work on
                    // the same array. A null Vertexs throws on Length, after the header lines are
                    // written.
                    DXFVertex[] vertices = polylines[index].Vertexs;

                    writer.WriteLine(vertices.Length.ToString());
                    writer.WriteLine(StringCipher.Decoder.Decode(2342));
                    writer.WriteLine(StringCipher.Decoder.Decode(2352));
                    writer.WriteLine(StringCipher.Decoder.Decode(2368));
                    writer.WriteLine(StringCipher.Decoder.Decode(1320));
                    // Only X and Y of each vertex are written, in array order. The number of pairs
                    // equals the count written above.
                    for (int i = 0; i < vertices.Length; i++)
                    {
                        writer.WriteLine(StringCipher.Decoder.Decode(450));
                        writer.WriteLine(vertices[i].X.ToString(StringCipher.Decoder.Decode(1032), CultureInfo.InvariantCulture));
                        writer.WriteLine(StringCipher.Decoder.Decode(458));
                        writer.WriteLine(vertices[i].Y.ToString(StringCipher.Decoder.Decode(1032), CultureInfo.InvariantCulture));
                    }
                }
            }
            catch { throw; }
        }
#endregion
    }
}
