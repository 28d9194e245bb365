/*
 * Makes sure an exported ensemble byte buffer carries GNSS NMEA text sections for position (GGA),
 * course and speed (VTG) and heading (HDT). EnsureExportGnssSections reads the section offsets
 * listed in the ADP header and notes which GNSS types are already present. It gathers candidate
 * sentences through GetExportGnssMessages, which parses the raw GNSS buffer with SplitNmeaMessages
 * and DetectNmeaType and can fill in built VTG and HDT sentences. It then appends the missing
 * types as new sections and rewrites the offset table, size field and checksum.
 * ReplaceExportHeadingSections instead overwrites, in place, the text of heading sections that
 * already exist. Both read and write the 14-byte section header that BuildGnssSection produces.
 */
using System;
using System.Text;
using System.Linq;
using System.Globalization;
using FCollector.DataStruct;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace FSurveyLib
{
    public partial class FSurveyLineManager
    {
        /// <summary>
        /// Returns the ensemble unchanged when any input is missing, the buffer is shorter than 8
        /// bytes, nothing is missing or the header fields do not fit; otherwise returns a new,
        /// longer array with the added sections and a fresh checksum.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private byte[] EnsureExportGnssSections(byte[] ensemble, ADPInfo adp, iFlowInfo info)
        {
            if (ensemble == null)
            {
                return ensemble;
            }

            if (ensemble.Length < 8)
            {
                return ensemble;
            }

            if (adp == null)
            {
                return ensemble;
            }

            if (info == null)
            {
                return ensemble;
            }

            // Flags for GNSS types already in the ensemble; a type that is found is never added a
            // second time.
            bool hasGga = false;
            bool hasVtg = false;
            bool hasHdt = false;

            if (adp.Header.Sections != null)
            {
                short[] sections = adp.Header.Sections;

                for (int y = 0; y < sections.Length; y++)
                {
                    short sectionOffset = sections[y];

                    // Offsets come from adp.Header.Sections, not from the ensemble's own table, so
                    // the two are expected to match; 0x2022 marks a GNSS section.
                    if (BitConverter.ToInt16(ensemble, sectionOffset) != 0x2022)
                    {
                        continue;
                    }

                    // Both the 1xx and 2xx type codes count as an existing section.
                    switch (NormalizeGnssType(BitConverter.ToInt16(ensemble, sectionOffset + 2)))
                    {
                        case NMEAType.GGA:
                            hasGga = true;
                            break;
                        case NMEAType.GPSVTG:
                            hasVtg = true;
                            break;
                        case NMEAType.HDT:
                            hasHdt = true;
                            break;
                    }
                }
            }

            var msgs = GetExportGnssMessages(info);
            var orderedMessages = new List<byte[]>();

            // New sections are queued in the fixed order GGA, VTG, HDT, written with type codes
            // 204, 205 and 207.
            if (!hasGga)
            {
                if (msgs.TryGetValue(NMEAType.GGA, out string gga))
                {
                    orderedMessages.Add(BuildGnssSection(204, gga));
                }
            }

            if (!hasVtg)
            {
                if (msgs.TryGetValue(NMEAType.GPSVTG, out string gpsVtg))
                {
                    orderedMessages.Add(BuildGnssSection(205, gpsVtg));
                }
            }

            if (!hasHdt)
            {
                if (msgs.TryGetValue(NMEAType.HDT, out string hdt))
                {
                    orderedMessages.Add(BuildGnssSection(207, hdt));
                }
            }

            // If nothing is added, the size field and trailing bytes are left exactly as they
            // were.
            if (orderedMessages.Count == 0)
            {
                return ensemble;
            }

            // Byte 5 holds the section count, 16-bit offsets follow from byte 6, and bytes 2–3
            // hold the byte count of the counted region.
            int sectionCount = ensemble[5];
            int offsetTableEnd = 6 + sectionCount * 2;
            int byteCount = BitConverter.ToUInt16(ensemble, 2);

            if (byteCount <= 0)
            {
                return ensemble;
            }

            // Two bytes past the counted region must exist, where the checksum sits.
            if (byteCount + 2 > ensemble.Length)
            {
                return ensemble;
            }

            if (offsetTableEnd > byteCount)
            {
                return ensemble;
            }

            // Example: byteCount 100 with 3 sections gives offsetTableEnd 12; adding GGA (30-byte
            // text, 44-byte section) and VTG (40-byte text, 54-byte section) inserts 4 bytes,
            // shifts old offsets by 4, places the new sections at 104 and 148, and gives 202
            // bytes, 204 with the padding, 206 with the checksum.
            var insert = ensemble.Take(byteCount).ToList();
            int insertedOffsetBytes = orderedMessages.Count * 2;
            // Zero bytes are opened right after the old offset table so that the table can grow by
            // one 2-byte entry per new section.
            insert.InsertRange(offsetTableEnd, new byte[insertedOffsetBytes]);

            var sectionOffsetsFixed = new List<short>();

            if (adp.Header.Sections != null)
            {
                // Every existing section moved back by the inserted bytes, so its offset grows by
                // the same amount.
                sectionOffsetsFixed.AddRange(adp.Header.Sections.Select(s => (short)(s + insertedOffsetBytes)));
            }

            // New sections go after the shifted original content, in queue order.
            int curOffset = byteCount + insertedOffsetBytes;

            foreach (var sec in orderedMessages)
            {
                sectionOffsetsFixed.Add((short)curOffset);
                insert.AddRange(sec);
                curOffset += sec.Length;
            }

            // The count is stored in a single byte, so it is cast down to one byte.
            insert[5] = (byte)sectionOffsetsFixed.Count;

            // The whole table is rewritten in BitConverter byte order: the old entries followed by
            // the new ones.
            for (int y = 0; y < sectionOffsetsFixed.Count; y++)
            {
                byte[] tmp = BitConverter.GetBytes(sectionOffsetsFixed[y]);
                int pos = 6 + y * 2;
                insert[pos] = tmp[0];
                insert[pos + 1] = tmp[1];
            }

            // Two zero bytes are appended before the size is taken, so the size field and the
            // checksum both include them.
            insert.Add(0x00);
            insert.Add(0x00);

            byte[] sizeBytes = BitConverter.GetBytes((ushort)insert.Count);
            insert[2] = sizeBytes[0];
            insert[3] = sizeBytes[1];

            byte[] insertResult = insert.ToArray();
            // The checksum covers every byte, including the updated size field, so it must be
            // computed last.
            ushort checksum = CalculateChecksum(insertResult, 0, insertResult.Length);

            var result = new List<byte>(insertResult.Length + 2);
            result.AddRange(insertResult);
            result.AddRange(BitConverter.GetBytes(checksum));
            return result.ToArray();
        }

        /// <summary>
        /// Overwrites the text of each existing HDT section in place with a heading sentence built
        /// from the export heading, and returns the same array.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private byte[] ReplaceExportHeadingSections(byte[] ensemble, ADPInfo adp, iFlowInfo info)
        {
            if (ensemble == null)
            {
                return ensemble;
            }

            if (adp == null)
            {
                return ensemble;
            }

            if (adp.Header.Sections == null)
            {
                return ensemble;
            }

            if (info == null)
            {
                return ensemble;
            }

            if (!HasExternalHeadingSource(info))
            {
                return ensemble;
            }

            float heading = GetHeadingForExport(info);

            if (float.IsNaN(heading) || float.IsInfinity(heading))
            {
                return ensemble;
            }

            // Brings the heading into [0, 360): for example, -30 becomes 330 and 725 becomes 5.
            while (heading < 0f)
            {
                heading += 360f;
            }

            while (heading >= 360f)
            {
                heading -= 360f;
            }

            string nmea = BuildNmeaSentence(
                string.Format(
                    CultureInfo.InvariantCulture,
                    "$GPHDT,{0:F2},T",
                    heading));

            byte[] payload = Encoding.UTF8.GetBytes(nmea);
            short[] sections = adp.Header.Sections;

            for (int y = 0; y < sections.Length; y++)
            {
                short offset = sections[y];

                if (offset < 0)
                {
                    continue;
                }

                // Skips a section whose 14-byte header would run past the end of the buffer.
                if (offset + 14 > ensemble.Length)
                {
                    continue;
                }

                if (BitConverter.ToInt16(ensemble, offset) != 0x2022)
                {
                    continue;
                }

                if (NormalizeGnssType(BitConverter.ToInt16(ensemble, offset + 2))
                    != NMEAType.HDT)
                {
                    continue;
                }

                // The payload length sits 4 bytes into the header, and the text starts right after
                // the 14-byte header.
                int sectionSize = BitConverter.ToInt16(ensemble, offset + 4);
                int dataStart = offset + 14;

                if (sectionSize <= 0)
                {
                    continue;
                }

                if (dataStart + sectionSize > ensemble.Length)
                {
                    continue;
                }

                // The section keeps its length: a longer sentence is cut off, and a shorter one is
                // padded with zeros. No offsets move, so the offset table and size field are not
                // touched.
                int copyCount = Math.Min(sectionSize, payload.Length);
                Array.Clear(ensemble, dataStart, sectionSize);
                Array.Copy(payload, 0, ensemble, dataStart, copyCount);
            }

            return ensemble;
        }

        /// <summary>
        /// Maps each NMEA type to one sentence, taken from the raw GNSS buffer when it is there and
        /// otherwise built from the result and heading data. The caller must pass a non-null info.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Dictionary<NMEAType, string> GetExportGnssMessages(iFlowInfo info)
        {
            var dict = new Dictionary<NMEAType, string>();

            foreach (string msg in SplitNmeaMessages(info.GNSSBuffer))
            {
                NMEAType type = DetectNmeaType(msg);

                if (type != NMEAType.UNKNOWN)
                {
                    // When the buffer holds several sentences of one type, the first one is kept.
                    if (!dict.ContainsKey(type))
                    {
                        dict[type] = msg;
                    }
                }
            }

            // A VTG sentence is built only when the buffer had none and the result data yields
            // one.
            if (!dict.ContainsKey(NMEAType.GPSVTG))
            {
                string vtg = BuildVtgSentence(info);

                if (!string.IsNullOrEmpty(vtg))
                {
                    dict[NMEAType.GPSVTG] = vtg;
                }
            }

            // Heading is filled in only when an external heading source is present; without one,
            // the HDT entry can still come from the buffer.
            if (HasExternalHeadingSource(info))
            {
                if (!dict.ContainsKey(NMEAType.HDT))
                {
                    string hdt = BuildHdtSentence(info);

                    if (!string.IsNullOrEmpty(hdt))
                    {
                        dict[NMEAType.HDT] = hdt;
                    }
                }
            }

            return dict;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private IEnumerable<string> SplitNmeaMessages(byte[] gnssBuffer)
        {
            // Line endings are normalised and the text is split on both '$' and '!', so a sentence
            // split off with '!' is still returned with a '$' prefix. A ping without GNSS data has none.
            if (gnssBuffer == null)
                yield break;
            foreach (string msg in Encoding.UTF8.GetString(gnssBuffer).
                                    Replace("\r\n", "\n").
                                    Replace("\r", "\n").
                                    Split(new[] { "$", "!" }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Whitespace is trimmed, and only pieces starting with "GP" or "ID" in any case
                // are kept, so a piece such as "GNGGA" is dropped here.
                string valid = msg.Trim();
                if (valid.StartsWith("GP", StringComparison.OrdinalIgnoreCase) ||
                    valid.StartsWith("ID", StringComparison.OrdinalIgnoreCase))
                {
                    yield return "$" + valid;
                }
            }
        }

        /// <summary>
        /// Sorts a sentence into a type by its exact, case-sensitive prefix, so a lowercase
        /// "$gpgga" comes back as UNKNOWN.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        NMEAType DetectNmeaType(string message)
        {
            if (string.IsNullOrEmpty(message))
            {
                return NMEAType.UNKNOWN;
            }

            if (message.StartsWith("$GPGGA") || message.StartsWith("$IDGGA")
                || message.StartsWith("$GNGGA"))
            {
                return NMEAType.GGA;
            }

            if (message.StartsWith("$GPVTG") || message.StartsWith("$GVTG")
                || message.StartsWith("$IDVTG"))
            {
                return NMEAType.GPSVTG;
            }

            // The THS and VEL sentences are grouped with HDT as heading messages.
            if (!message.StartsWith("$GPHDT") && !message.StartsWith("$GPTHS")
                && !message.StartsWith("$GPVEL") && !message.StartsWith("$IDHDT"))
            {
                return NMEAType.UNKNOWN;
            }

            return NMEAType.HDT;
        }

        /// <summary>
        /// Maps a stored section type code to an NMEA type: 104 and 204 give GGA, 105 and 205 give
        /// VTG, 107 and 207 give HDT, and any other code gives UNKNOWN.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        NMEAType NormalizeGnssType(short rawType)
        {
            switch (rawType)
            {
                case 104:
                case 204:
                    return NMEAType.GGA;
                case 105:
                case 205:
                    return NMEAType.GPSVTG;
                case 107:
                case 207:
                    return NMEAType.HDT;
                default:
                    return NMEAType.UNKNOWN;
            }
        }

        /// <summary>
        /// Section layout: marker 0x2022, type, payload length (each a 16-bit value), an 8-byte
        /// double of 0.0, then the UTF-8 text. An empty message gives an empty array.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private byte[] BuildGnssSection(short type, string message)
        {
            if (string.IsNullOrEmpty(message))
            {
                return new byte[0];
            }

            byte[] payload = Encoding.UTF8.GetBytes(message);
            var section = new List<byte>(14 + payload.Length);
            section.AddRange(BitConverter.GetBytes((short)0x2022));
            section.AddRange(BitConverter.GetBytes(type));
            section.AddRange(BitConverter.GetBytes((short)payload.Length));
            section.AddRange(BitConverter.GetBytes(0.0));
            section.AddRange(payload);
            return section.ToArray();
        }

        /// <summary>
        /// Builds an HDT sentence from the export heading, with the same rules as
        /// ReplaceExportHeadingSections; it returns an empty string when there is no external
        /// heading source or the heading is not finite.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string BuildHdtSentence(iFlowInfo info)
        {
            if (!HasExternalHeadingSource(info))
            {
                return string.Empty;
            }

            float heading = GetHeadingForExport(info);

            if (float.IsNaN(heading) || float.IsInfinity(heading))
            {
                return string.Empty;
            }

            while (heading < 0f)
            {
                heading += 360f;
            }

            while (heading >= 360f)
            {
                heading -= 360f;
            }

            return BuildNmeaSentence(
                string.Format(
                    CultureInfo.InvariantCulture,
                    "$GPHDT,{0:F2},T",
                    heading));
        }

        /// <summary>
        /// Builds a VTG sentence from the first three Vvtg values; it returns an empty string if
        /// the data is missing, shorter than three values or holds any non-finite value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        string BuildVtgSentence(iFlowInfo info)
        {
            ResultData gResult = GetResultForExport(info);

            if (gResult == null)
            {
                return string.Empty;
            }

            if (gResult.Vvtg == null)
            {
                return string.Empty;
            }

            if (gResult.Vvtg.Length < 3)
            {
                return string.Empty;
            }

            float headingDeg = gResult.Vvtg[0];
            float speedKmh = gResult.Vvtg[1];
            float speedKnots = gResult.Vvtg[2];

            if (float.IsNaN(headingDeg) || float.IsInfinity(headingDeg))
            {
                return string.Empty;
            }

            if (float.IsNaN(speedKmh) || float.IsInfinity(speedKmh))
            {
                return string.Empty;
            }

            if (float.IsNaN(speedKnots) || float.IsInfinity(speedKnots))
            {
                return string.Empty;
            }

            while (headingDeg < 0f)
            {
                headingDeg += 360f;
            }

            while (headingDeg >= 360f)
            {
                headingDeg -= 360f;
            }

            // Knots come before km/h in the sentence. For example, -10°, 5.4 km/h and 2.9 kn give
            // "$GPVTG,350,T,,M,2.9,N,5.4,K" before BuildNmeaSentence is applied.
            string sentence = string.Format(CultureInfo.InvariantCulture, "$GPVTG,{0},T,,M,{1},N,{2},K",
                headingDeg, speedKnots, speedKmh);

            return BuildNmeaSentence(sentence);
        }
    }
}
