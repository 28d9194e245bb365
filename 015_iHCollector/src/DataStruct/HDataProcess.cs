/*
 * Turns a survey line's flow records into one text report and writes text to disk.
 * ClassicDataOutput builds a header from the line's file name, its processing parameters and its
 * last record, then adds one block of values for each record in list order. Each entry is passed
 * through the Resources.strline format, and the same resource is used again as the separator when
 * the entries are joined. FileDataSave writes a string to a path after replacing the path's
 * extension, so a caller can pass that report to it.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

using iHCollector;
using iHCollector.Controls;
using iHCollector.Properties;

using FCollector.DataStruct;

namespace iHCollector.DataStruct
{
    /// <summary>
    /// Has no fields, so its two methods share no state and can be called in any order.
    /// </summary>
    public class HDataProcess
    {
        /// <summary>
        /// Returns an empty string when line is null or has no flow records; otherwise returns the
        /// whole report as one string, header first and then the record blocks.
        /// </summary>
        public string ClassicDataOutput(HSurveyLine line)
        {
            StringBuilder excStringBuilder;
            List<string> resultStrList;
            HFlowInfo hFlowInfo;
            int n;

            resultStrList = new List<string>();

            if (line != null)
            {
                // The 1000 is only an initial capacity, and the builder grows past it as needed.
                excStringBuilder = new StringBuilder(1000);
            }
            else
                return "";

            hFlowInfo = new HFlowInfo();

            // This check must come before the last-record lookup below, because an empty list
            // would make index Count - 1 equal -1.
            if (line.HFlowRecordList.Count < 1)
                return "";

            {
                // The header values are read from a clone of the newest record, so the list entry
                // itself is not touched here.
                hFlowInfo = (HFlowInfo)line.HFlowRecordList[line.HFlowRecordList.Count - 1].Clone();
            }

            // Label entries come from resources and value entries from the line or record, both
            // run through the same format. The blank entries are added unformatted, so in the
            // joined text they show up as empty gaps between separators.
            resultStrList.Add(string.Format(Resources.strline, Resources.strline1));
            resultStrList.Add(string.Format(Resources.strline, line.FileName));
            resultStrList.Add("");
            resultStrList.Add(string.Format(Resources.strline, Resources.strline2));
            resultStrList.Add(string.Format(Resources.strline, hFlowInfo.OriPD0Data.FixedLeader.SystemMode.ToString()));
            resultStrList.Add("");
            resultStrList.Add(string.Format(Resources.strline, Resources.strline3));
            resultStrList.Add("");
            resultStrList.Add("");
            resultStrList.Add(string.Format(Resources.strline, Resources.strline5));
            resultStrList.Add(string.Format(Resources.strline, hFlowInfo.CurHResultData.StartTime));
            resultStrList.Add("");
            resultStrList.Add(string.Format(Resources.strline, Resources.strline6));
            resultStrList.Add(string.Format(Resources.strline, hFlowInfo.CurHResultData.CurTime));
            resultStrList.Add("");
            resultStrList.Add("");
            resultStrList.Add(string.Format(Resources.strline, Resources.strline8));
            resultStrList.Add(string.Format(Resources.strline, hFlowInfo.OriPD0Data.FixedLeader.WaterLayerThickness));
            resultStrList.Add("");
            resultStrList.Add(string.Format(Resources.strline, Resources.strline9));
            resultStrList.Add(string.Format(Resources.strline, hFlowInfo.OriPD0Data.FixedLeader.WaterLayerCount));
            resultStrList.Add("");
            resultStrList.Add("");
            resultStrList.Add(string.Format(Resources.strline, Resources.strline11));
            resultStrList.Add("");
            resultStrList.Add(string.Format(Resources.strline, Resources.strline12));
            resultStrList.Add(string.Format(Resources.strline, line.CurParam.StartCell));
            resultStrList.Add(string.Format(Resources.strline, Resources.strline122));
            resultStrList.Add(string.Format(Resources.strline, line.CurParam.EndCell));
            resultStrList.Add("");
            resultStrList.Add(string.Format(Resources.strline, Resources.strline13));
            resultStrList.Add(string.Format(Resources.strline, Resources.strline132));
            resultStrList.Add(string.Format(Resources.strline, Resources.strline133));
            resultStrList.Add("");
            resultStrList.Add(string.Format(Resources.strline, Resources.strline134));
            resultStrList.Add("");
            resultStrList.Add("");
            resultStrList.Add(string.Format(Resources.strline, Resources.strline161));
            resultStrList.Add(string.Format(Resources.strline, line.CurParam.AreaCoff1));
            resultStrList.Add(string.Format(Resources.strline, Resources.strline162));
            resultStrList.Add(string.Format(Resources.strline, line.CurParam.AreaCoff2));
            resultStrList.Add(string.Format(Resources.strline, Resources.strline163));
            resultStrList.Add(string.Format(Resources.strline, line.CurParam.AreaCoff3));
            resultStrList.Add(string.Format(Resources.strline, Resources.strline164));
            resultStrList.Add(string.Format(Resources.strline, line.CurParam.Coeff1));
            resultStrList.Add(string.Format(Resources.strline, Resources.strline165));
            resultStrList.Add(string.Format(Resources.strline, line.CurParam.Coeff2));
            resultStrList.Add(string.Format(Resources.strline, Resources.strline166));
            resultStrList.Add(string.Format(Resources.strline, line.CurParam.Coeff3));
            resultStrList.Add("");
            resultStrList.Add("");
            resultStrList.Add(string.Format(Resources.strline, Resources.strline18));
            resultStrList.Add("");
            resultStrList.Add(string.Format(Resources.strline, Resources.strline19));
            resultStrList.Add("");
            resultStrList.Add(string.Format(Resources.strline, Resources.strline20));
            resultStrList.Add("");
            resultStrList.Add("");

            // Writes the records oldest to newest by list position. With three records, the report
            // gets three blocks after the header, each ending in a blank entry.
            for (n = 0; n < line.HFlowRecordList.Count; n++)
            {
                // Each record is cloned before it is read, just like the header's last record.
                hFlowInfo = (HFlowInfo)line.HFlowRecordList[n].Clone();

                resultStrList.Add(string.Format(Resources.strline, hFlowInfo.CurHResultData.PingNum));
                // The date and time of CurTime are written as two separate entries, each in the
                // short form of the current culture.
                resultStrList.Add(string.Format(Resources.strline, hFlowInfo.CurHResultData.CurTime.ToShortDateString()));
                resultStrList.Add(string.Format(Resources.strline, hFlowInfo.CurHResultData.CurTime.ToShortTimeString()));
                resultStrList.Add(string.Format(Resources.strline, hFlowInfo.CurHResultData.TotalFlow));
                resultStrList.Add(string.Format(Resources.strline, hFlowInfo.CurHResultData.CurArea));
                resultStrList.Add(string.Format(Resources.strline, hFlowInfo.CurHResultData.CurAverageVel));
                resultStrList.Add(string.Format(Resources.strline, hFlowInfo.CurHResultData.CurLevel));
                resultStrList.Add(string.Format(Resources.strline, hFlowInfo.CurHResultData.VelX));
                resultStrList.Add(string.Format(Resources.strline, hFlowInfo.CurHResultData.VelY));
                resultStrList.Add(string.Format(Resources.strline, hFlowInfo.CurHResultData.VelX));
                resultStrList.Add(string.Format(Resources.strline, hFlowInfo.CurHResultData.VelY));
                resultStrList.Add(string.Format(Resources.strline, hFlowInfo.CurHResultData.VelX));
                resultStrList.Add(string.Format(Resources.strline, hFlowInfo.CurHResultData.VelY));
                resultStrList.Add(string.Format(Resources.strline, hFlowInfo.CurHResultData.VelY));
                resultStrList.Add("");
            }

            // string.Join puts the separator only between entries, not after the last one, and the
            // result is added to the empty builder.
            return excStringBuilder.Append(string.Join(Resources.strline, resultStrList)).ToString();
        }

        /// <summary>
        /// Saves data under path with its extension swapped for fileExtension. For example,
        /// "out/run.pd0" with ".txt" becomes "out/run.txt". A path with no extension gets
        /// fileExtension added to its end, because Path.GetExtension then returns an empty string
        /// and nothing is cut off.
        /// </summary>
        public void FileDataSave(string data, string path, string fileExtension)
        {
            // The file name's current extension, if any, is cut off before the new extension is
            // added.
            path = path.Substring(0, path.Length - Path.GetExtension(path).Length) + fileExtension;
            FileStream nFS;
            StreamWriter swr;

            // FileMode.Create makes a new file or replaces the contents of an existing one at that
            // path.
            nFS = new FileStream(path, FileMode.Create);

            nFS.Position = nFS.Length;

            // The StreamWriter here is created with no encoding argument, so it uses its default
            // UTF-8 encoding.
            swr = new StreamWriter(nFS);

            swr.Write(data);

            // Flushing before the closes pushes all buffered text into the file stream before
            // either stream is released.
            swr.Flush();

            swr.Close();
            nFS.Close();
        }
    }
}
