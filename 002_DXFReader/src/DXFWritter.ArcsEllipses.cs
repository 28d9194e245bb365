/*
 * Writes lists of arcs and ellipses as text records. Each record is a run of fixed strings from
 * StringDecoder interleaved with the item's layer, colour, geometry and angles. WriteArcs appends
 * to a StreamWriter that the caller owns and takes a running hexadecimal handle from the caller's
 * counter. WriteEllipses opens the named file in append mode, writes to it and closes it itself.
 * An arc whose start and end angles are both zero is written as a circle with no angle lines.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Globalization;


namespace DXFReader
{
	public partial class DXFWritter
	{
        /// <summary>
        /// Leaves outfile open, and advances handle once per arc so the caller's next record
        /// continues the sequence.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void WriteArcs(StreamWriter outfile, List<DXFArc> arcs, ref long handle)
		{
			// An empty list writes nothing and leaves handle unchanged.
			if (arcs.Count <= 0)
			{
				return;
			}
			for (int i = 0; i < arcs.Count; ++i)
			{				
				outfile.WriteLine(StringDecoder.Get(938));
				
				if (arcs[i].StartAngle==0 && arcs[i].EndAngle==0)
				{
					outfile.WriteLine(StringDecoder.Get(268));	//圆对象
				}
				else
				{
					outfile.WriteLine(StringDecoder.Get(258));	//弧对象
				}
				outfile.WriteLine(StringDecoder.Get(2236));
				// The handle is written in uppercase hexadecimal before being advanced, so a
				// handle of 255 writes FF and leaves 256 for the next item.
				string strHandle = Convert.ToString(handle,16);
				strHandle = strHandle.ToUpper();
				++handle;
				outfile.WriteLine(strHandle);
				outfile.WriteLine(StringDecoder.Get(2246));
				outfile.WriteLine(StringDecoder.Get(538));
				outfile.WriteLine(StringDecoder.Get(904));
				outfile.WriteLine(StringDecoder.Get(914));

                // A blank or whitespace-only layer name is replaced by a fixed decoded name, so
                // the layer line is never empty.
                if (arcs[i].LayerName.Trim() == "")
                {
					outfile.WriteLine(StringDecoder.Get(972));
					outfile.WriteLine(StringDecoder.Get(174));
				}
                else
                {
					outfile.WriteLine(StringDecoder.Get(972));
					outfile.WriteLine(arcs[i].LayerName);
				}
                

				outfile.WriteLine(StringDecoder.Get(982));
				outfile.WriteLine(StringDecoder.Get(948));
				outfile.WriteLine(StringDecoder.Get(2264));

				// The colour is written as its nearest palette index, so red gives 1.
				outfile.WriteLine(ToColorIndex(arcs[i].LayerColor));
				outfile.WriteLine(StringDecoder.Get(904));
				outfile.WriteLine(StringDecoder.Get(700));
				outfile.WriteLine(StringDecoder.Get(992));
                // Numbers use the invariant culture, so a decimal point is written whatever the
                // machine's locale.
                outfile.WriteLine(arcs[i].Center.X.ToString(StringDecoder.Get(1032), CultureInfo.InvariantCulture));
                outfile.WriteLine(StringDecoder.Get(1002));
                outfile.WriteLine(arcs[i].Center.Y.ToString(StringDecoder.Get(1032), CultureInfo.InvariantCulture));
                outfile.WriteLine(StringDecoder.Get(1012));
				outfile.WriteLine(StringDecoder.Get(1320));
				outfile.WriteLine(StringDecoder.Get(1022));		//radius
                outfile.WriteLine(arcs[i].Radiu.ToString(StringDecoder.Get(1032), CultureInfo.InvariantCulture));
                // Angles are written as given, with no unit conversion, unlike the ellipse writer.
                if (arcs[i].StartAngle != 0 || arcs[i].EndAngle != 0)
                {
                    outfile.WriteLine(StringDecoder.Get(904));
                    outfile.WriteLine(StringDecoder.Get(2378));
                    outfile.WriteLine(StringDecoder.Get(1040));
                    outfile.WriteLine(arcs[i].StartAngle.ToString(StringDecoder.Get(1032), CultureInfo.InvariantCulture));
                    outfile.WriteLine(StringDecoder.Get(1050));
                    outfile.WriteLine(arcs[i].EndAngle.ToString(StringDecoder.Get(1032), CultureInfo.InvariantCulture));
                }
			}
		}

        /// <summary>
        /// Opens its own append stream on file, so anything another writer has buffered for the
        /// same file should be flushed first, or lines end up out of order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void WriteEllipses(string file, List<DXFEllipse> lines, int lineIndex)
		{
			// Returning here also skips opening the file.
			if (lines.Count <= 0)
			{
				return;
			}
			FileStream fsa = new FileStream(file, FileMode.Append, FileAccess.Write);
			StreamWriter outfile = new StreamWriter(fsa);

			for (int i = 0; i < lines.Count; ++i)
			{
                outfile.WriteLine(StringDecoder.Get(938));
				outfile.WriteLine(StringDecoder.Get(258));
				outfile.WriteLine(StringDecoder.Get(188));
				outfile.WriteLine(StringDecoder.Get(948));
				outfile.WriteLine(StringDecoder.Get(904));
				outfile.WriteLine(StringDecoder.Get(914));
				outfile.WriteLine(StringDecoder.Get(972));
				// Unlike arcs, the layer name is written as given even when blank, and no handle
				// is written.
				outfile.WriteLine(lines[i].LayerName);
				outfile.WriteLine(StringDecoder.Get(982));
				outfile.WriteLine(StringDecoder.Get(948));
				outfile.WriteLine(StringDecoder.Get(904));
				outfile.WriteLine(StringDecoder.Get(700));
				outfile.WriteLine(StringDecoder.Get(992));
				// The centre values are formatted without the decoded format string, unlike the
				// other numbers.
				outfile.WriteLine(lines[i].Center.X.ToString(CultureInfo.InvariantCulture));
				outfile.WriteLine(StringDecoder.Get(1002));
				outfile.WriteLine(lines[i].Center.Y.ToString(CultureInfo.InvariantCulture));
				outfile.WriteLine(StringDecoder.Get(2396));
				outfile.WriteLine(lines[i].Delta.X.ToString(StringDecoder.Get(1032), CultureInfo.InvariantCulture));
				outfile.WriteLine(StringDecoder.Get(2406));
				outfile.WriteLine(lines[i].Delta.Y.ToString(StringDecoder.Get(1032), CultureInfo.InvariantCulture));

				outfile.WriteLine(StringDecoder.Get(1022));
				outfile.WriteLine(lines[i].Radio.ToString(StringDecoder.Get(1032), CultureInfo.InvariantCulture));
				outfile.WriteLine(StringDecoder.Get(2416));
				// Degrees are converted to radians here, so 180 becomes π, about 3.14159.
				outfile.WriteLine((lines[i].StartAngle * Math.PI / 180).ToString(StringDecoder.Get(1032), CultureInfo.InvariantCulture));
				outfile.WriteLine(StringDecoder.Get(2426));
				outfile.WriteLine((lines[i].EndAngle * Math.PI / 180).ToString(StringDecoder.Get(1032), CultureInfo.InvariantCulture));

			}
			// Closing the writer flushes its buffered lines to the file before the stream itself
			// is closed.
			outfile.Close();
			fsa.Close();
		}	
	}
}
