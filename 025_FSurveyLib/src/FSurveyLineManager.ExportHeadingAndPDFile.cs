/*
 * Picks the heading and the velocity result to export from an iFlowInfo record, checks whether
 * heading comes from a source outside the ADCP compass, wraps text in NMEA form with a checksum,
 * and manages PD data files. CreatePDDataFile builds a path from fileDirectory, the given name and
 * a suffix chosen by IFlowSys.PDType, creates the file empty, and registers it as the current
 * line. WritePDData and WritePDData1 then append raw bytes or one text line to a path the caller
 * passes, normally IFlowSys.PDDataPath. The write methods open and close the file on every call,
 * so no handle is held between writes.
 */
using System.IO;
using System.Linq;
using System.Runtime.InteropServices.ComTypes;
using FCollector.DataStruct;
using FCollector.Functions;
using HCollector.DataSturct;
using GMap.NET;
using System.Windows.Forms;



namespace FSurveyLib
{
    public partial class FSurveyLineManager
    {
        /// <summary>
        /// Each fallback step runs only when the step before found nothing usable, so a NaN MRU
        /// heading in the current result never blocks the later sources.
        /// </summary>
        private float GetHeadingForExport(iFlowInfo info)
        {
            // Heading priority: current result MRU heading first, then the first result entry with a
            // non-NaN MRU heading, then the last HDT heading, then the ADCP compass; NaN only when
            // there is no ADCP at all.
            if (info.CurSingleData != null)
            {
                ResultData resultData = info.CurSingleData;
                if (resultData != null && !float.IsNaN(resultData.MRUHeading))
                {
                    return resultData.MRUHeading;
                }
            }
            if (info.CurResultData != null)
            {
                ResultData[] ser = info.CurResultData;
                for (int i = 0; i < ser.Length; i++)
                {
                    ResultData resultData2 = ser[i];
                    if (resultData2 != null && !float.IsNaN(resultData2.MRUHeading))
                    {
                        return resultData2.MRUHeading;
                    }
                }
            }
            if (info.OuterHeading != null && info.OuterHeading.Length > 0)
            {
                // OuterHeading is read from its last element, so the newest heading in the array
                // is used when several are present.
                return (float)info.OuterHeading[info.OuterHeading.Length - 1].Heading;
            }
            if (info.OriADPData != null && info.OriADPData.VariableLeader != null && !float.IsNaN(info.OriADPData.VariableLeader.HeadingInner))
            {
                return info.OriADPData.VariableLeader.HeadingInner;
            }
            if (info.OriADPData != null)
            {
                return info.OriADPData.VariableLeader.HeadingInner;
            }

            return float.NaN;
        }
        private bool HasExternalHeadingSource(iFlowInfo info)
        {
            HeadingType headingType;
            bool hasGnhdt = false;
            // Without a variable leader there is no heading mode to inspect, so the method returns
            // false at once rather than testing the other sources.
            if (info == null || info.OriADPData == null || info.OriADPData.VariableLeader == null)
            {
                return false;
            }
            if (info.UseOuterHeading)
            {
                return true;
            }
            if (info.OuterHeading != null && info.OuterHeading.Length > 0)
            {
                return true;
            }
            // A GNSS record counts as a source only when its Heading is non-zero, so records that
            // all carry 0.0 do not count.
            if (info.OriADPData.GNSS?.Any((ADPDS_GNSS g) => g.Heading != 0.0) == true)
            {
                return true;
            }

            // The raw GNSS buffer is scanned for a GNHDT sentence; the finally block disposes the
            // enumerator even when the loop exits early through break.
            var messages = SplitNmeaMessages(info.GNSSBuffer).GetEnumerator();
            try
            {
                while (messages.MoveNext())
                {
                    string message = messages.Current;
                    if (DetectNmeaType(message) == NMEAType.GNHDT)
                    {
                        hasGnhdt = true;
                        break;
                    }
                }
            }
            finally
            {
                messages.Dispose();
            }
            if (hasGnhdt)
            {
                return hasGnhdt;
            }
            // The heading mode is checked last: seabird and bits both count as external sources,
            // and every other mode returns false.
            headingType = info.OriADPData.VariableLeader.HeadingMode;
            if (headingType == HeadingType.seabird)
            {
                return true;
            }
            return headingType == HeadingType.bits;
        }
        /// <summary>
        /// A record qualifies only when its Vvtg array holds at least three values; the current result
        /// is tried before the per-reference results, in array order.
        /// </summary>
        private ResultData GetResultForExport(iFlowInfo info)
        {
            // Returns null when no record qualifies, so callers must handle a missing result.
            ResultData result = info.CurSingleData;
            if (result != null && result.Vvtg != null && result.Vvtg.Length >= 3)
            {
                return result;
            }
            if (info.CurResultData != null)
            {
                ResultData[] ser = info.CurResultData;
                foreach (ResultData resultData in ser)
                {
                    if (resultData != null && resultData.Vvtg != null && resultData.Vvtg.Length >= 3)
                    {
                        return resultData;
                    }
                }
            }
            return null;
        }

        private string BuildNmeaSentence(string body)
        {
            if (string.IsNullOrEmpty(body))
            {
                return string.Empty;
            }
            // Only one leading '$' is removed, so the checksum covers just the characters between
            // '$' and '*'. For example, "$AB" gives 0x41 XOR 0x42 = 0x03 and the output "$AB*03".
            string sentenceBody = (body.Length >= 1 && body[0] == '$') ? body.Substring(1) : body;
            int checksum = 0;
            foreach (char c in sentenceBody)
            {
                checksum ^= c;
            }

            // X2 writes the checksum as upper-case hex, padded to at least two digits.
            return $"${sentenceBody}*{checksum:X2}";
        }

        public void LinesClear()
        {
            // The current line is dropped even when the list is null or already empty.
            m_CurrentLine = null;
            if (m_Lines != null && m_Lines.Count > 0)
            {
                m_Lines.Clear();
            }
        }

        public bool CreatePDDataFile(string name)
        {
            string str = "";
            // The switch picks a suffix for the file name from the PD type. Cases 5 and 7, and any
            // type not listed, leave the suffix empty, so the file name is just name.
            switch (IFlowSys.PDType)
            {
                case 3:
                    str = Language.Language.DllSigTransGetLang(505);
                    break;
                case 4:
                    str = Language.Language.DllSigTransGetLang(520);
                    break;
                case 5:
                    str = "";
                    break;
                case 6:
                    str = Language.Language.DllSigTransGetLang(469);
                    break;
                case 7:
                    break;
                case 8:
                    str = Language.Language.DllSigTransGetLang(487);
                    break;
                case 9:
                    str = Language.Language.DllSigTransGetLang(452);
                    break;
                case 10:
                    str = Language.Language.DllSigTransGetLang(438);
                    break;
                case 21:
                    str = Language.Language.DllSigTransGetLang(415);
                    break;
                case 22:
                    str = Language.Language.DllSigTransGetLang(530);
                    break;
                case 23:
                    str = Language.Language.DllSigTransGetLang(510);
                    break;
            }

            IFlowSys.PDDataPath = fileDirectory + "/" + name + str;
            // File.Create truncates an existing file of the same name; Close releases the handle
            // at once so the append methods can open the path later.
            File.Create(IFlowSys.PDDataPath).Close();
            Dispose();
            FSurveyLine item = new FSurveyLine();
            item.FileName = Path.GetFileNameWithoutExtension(IFlowSys.PDDataPath);
            item.FilePath = IFlowSys.PDDataPath;
            // The new line becomes CurrentLine and is added to m_Lines after Dispose() has run.
            CurrentLine = item;
            m_Lines.Add(item);
            return true;
        }



        public void WritePDData(byte[] byteData, string filepath)
        {
            FileStream input = new FileStream(filepath, FileMode.Append);
            // FileMode.Append already opens at the end, so setting Position to Length keeps writes
            // after any existing data.
            input.Position = input.Length;
            BinaryWriter binaryWriter = new BinaryWriter(input);
            // Bytes are written one at a time, in array order, with nothing added before or after
            // them.
            for (int i = 0; i < byteData.Length; i++)
            {
                binaryWriter.Write(byteData[i]);
            }
            binaryWriter.Flush();
            binaryWriter.Close();
            input.Close();
        }

        public void WritePDData1(string pdData, string filepath)
        {
            FileStream fileStream = new FileStream(filepath, FileMode.Append);
            fileStream.Position = fileStream.Length;
            StreamWriter value = new StreamWriter(fileStream);
            // WriteLine adds a line terminator, so each call writes pdData as its own line in the
            // file.
            value.WriteLine(pdData);
            value.Flush();
            value.Close();
            fileStream.Close();
        }
    }
}
