/*
 * Reads and writes survey point files in two formats. One is a text correction file: a bracketed
 * tag line, positional key=value settings, then one comma-separated line per point. The other is a
 * binary temporary file: a four-byte ASCII tag, an Int32 point count and fixed-size records.
 * ReadResFileHead reads only the settings of the text file, ReadResFile reads the settings and
 * then the point lines, and WriteResFile emits the "[RevInformation]" layout that ReadResFile's
 * second branch parses back. WriteTempFile emits the "TEMP" tag and record layout that
 * ReadTempFile's last branch reads. No state is shared: each static method opens and closes its
 * own file, and it reports failure by returning null or false instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using HCollector.DataSturct;

namespace SCollector.FunctionClass
{
    /// <summary>
    /// Has only static methods and no fields, so calls can be made in any order and from separate
    /// callers without setup.
    /// </summary>
    public class ProjectMapFileEx
    {
        /// <summary>
        /// 读取校正文件头
        /// </summary>
        /// <param name="filePath">校正文件路径</param>
        /// <returns>校正头</returns>
        public static ResFileInfo ReadResFileHead(string filePath)
        {
            // Any failure lands in the catch and yields null, the same result as an unrecognised
            // first line. Failures include a missing file, a file shorter than its header
            // (ReadLine returns null and Split throws), a line with no '=', and a value that
            // bool.Parse or int.Parse rejects.
            try
            {
                ResFileInfo resInfo = new ResFileInfo();
                using (StreamReader sr = new StreamReader(filePath))
                {
                    string line = sr.ReadLine();
                    // Settings are read by position, not by key. Each value is the text after the
                    // first '=' up to any second '=', and the key text is never checked. The
                    // "[Point]" layout has seven lines: record time, the tide, delay, coordinate,
                    // height and draft flags, then the echo type.
                    if (line == "[Point]")
                    {
                        line = sr.ReadLine();
                        // RecordTime is kept as raw text with no date parsing, so any value after
                        // the '=' is accepted here.
                        resInfo.RecordTime = (line.Split('=')[1]);
                        line = sr.ReadLine();
                        resInfo.bTideCorrect = bool.Parse(line.Split('=')[1]);
                        line = sr.ReadLine();
                        resInfo.bDelayCorrect = bool.Parse(line.Split('=')[1]);
                        line = sr.ReadLine();
                        resInfo.bCoordCorrect = bool.Parse(line.Split('=')[1]);
                        line = sr.ReadLine();
                        resInfo.bHeightCorrect = bool.Parse(line.Split('=')[1]);
                        line = sr.ReadLine();
                        resInfo.bDraftCorrect = bool.Parse(line.Split('=')[1]);
                        line = sr.ReadLine();
                        resInfo.EchoType = int.Parse(line.Split('=')[1]);
                    }
                    else if (line == "[RevInformation]")
                    {
                        // The "[RevInformation]" layout is the "[Point]" layout with a velocity
                        // flag inserted before the echo type, giving eight lines. On the "[Point]"
                        // path bVelocityCorrect is never assigned.
                        line = sr.ReadLine();
                        resInfo.RecordTime = (line.Split('=')[1]);
                        line = sr.ReadLine();
                        resInfo.bTideCorrect = bool.Parse(line.Split('=')[1]);
                        line = sr.ReadLine();
                        resInfo.bDelayCorrect = bool.Parse(line.Split('=')[1]);
                        line = sr.ReadLine();
                        resInfo.bCoordCorrect = bool.Parse(line.Split('=')[1]);
                        line = sr.ReadLine();
                        resInfo.bHeightCorrect = bool.Parse(line.Split('=')[1]);
                        line = sr.ReadLine();
                        resInfo.bDraftCorrect = bool.Parse(line.Split('=')[1]);
                        line = sr.ReadLine();
                        resInfo.bVelocityCorrect = bool.Parse(line.Split('=')[1]);
                        line = sr.ReadLine();
                        resInfo.EchoType = int.Parse(line.Split('=')[1]);
                    }
                    else
                    {
                        // Any other first line gives null. This includes an empty file, where
                        // ReadLine returns null and matches neither tag.
                        return null;
                    }

                    return resInfo;

                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// 读取校正文件 .pec
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <returns>校正后数据</returns>
        public static ResFileInfo ReadResFile(string filePath)
        {
            // Reading is all-or-nothing: an exception on any line discards the points already
            // parsed and returns null. A blank trailing line also does this, because its first
            // field fails int.Parse, or indexing past its single field fails.
            try
            {
                ResFileInfo resInfo = new ResFileInfo();
                using (StreamReader sr = new StreamReader(filePath))
                {
                    string line = sr.ReadLine();
                    if (line == "[Point]")
                    {
                        // The settings are read exactly as in ReadResFileHead, and every line
                        // after them is treated as a point.
                        line = sr.ReadLine();
                        resInfo.RecordTime = (line.Split('=')[1]);
                        line = sr.ReadLine();
                        resInfo.bTideCorrect = bool.Parse(line.Split('=')[1]);
                        line = sr.ReadLine();
                        resInfo.bDelayCorrect = bool.Parse(line.Split('=')[1]);
                        line = sr.ReadLine();
                        resInfo.bCoordCorrect = bool.Parse(line.Split('=')[1]);
                        line = sr.ReadLine();
                        resInfo.bHeightCorrect = bool.Parse(line.Split('=')[1]);
                        line = sr.ReadLine();
                        resInfo.bDraftCorrect = bool.Parse(line.Split('=')[1]);
                        line = sr.ReadLine();
                        resInfo.EchoType = int.Parse(line.Split('=')[1]);

                        //读取数据
                        List<ResPointData> list = new List<ResPointData>();
                        ResPointData point = new ResPointData();
                        // Each "[Point]" data line needs at least 14 comma-separated fields, in
                        // this order: code, time, SampleB, SampleL, Height, SampleNorth,
                        // SampleEast, WaterHeight, SampleDepthH, SampleDepthL, then the tide,
                        // delay, height and draft corrections. Any extra fields are ignored.
                        // Numbers are parsed with the current culture.
                        while (!sr.EndOfStream)
                        {
                            line = sr.ReadLine();
                            string[] pointl = line.Split(',');
                            point = new ResPointData();
                            point.Code = int.Parse(pointl[0]);
                            point.OrgData.Time = DateTime.Parse(pointl[1]);
                            point.OrgData.SampleB = double.Parse(pointl[2]);
                            point.OrgData.SampleL = double.Parse(pointl[3]);
                            point.OrgData.Height = double.Parse(pointl[4]);
                            point.OrgData.SampleNorth = double.Parse(pointl[5]);
                            point.OrgData.SampleEast = double.Parse(pointl[6]);
                            point.OrgData.WaterHeight = double.Parse(pointl[7]);
                            point.OrgData.SampleDepthH = double.Parse(pointl[8]);
                            point.OrgData.SampleDepthL = double.Parse(pointl[9]);
                            point.TideCorrect = float.Parse(pointl[10]);
                            point.DelayCorrect = float.Parse(pointl[11]);
                            point.HeightCorrect = float.Parse(pointl[12]);
                            point.DraftCorrect = float.Parse(pointl[13]);
                            list.Add(point);
                        }

                        // If the settings are followed by no lines, the loop never runs and Points
                        // becomes a zero-length array rather than null.
                        resInfo.Points = list.ToArray();
                        return resInfo;
                    }
                    else if (line == "[RevInformation]")
                    {
                        // These eight settings lines match, in order, what WriteResFile writes
                        // after its tag line, so files from that writer are read here.
                        line = sr.ReadLine();
                        resInfo.RecordTime = (line.Split('=')[1]);
                        line = sr.ReadLine();
                        resInfo.bTideCorrect = bool.Parse(line.Split('=')[1]);
                        line = sr.ReadLine();
                        resInfo.bDelayCorrect = bool.Parse(line.Split('=')[1]);
                        line = sr.ReadLine();
                        resInfo.bCoordCorrect = bool.Parse(line.Split('=')[1]);
                        line = sr.ReadLine();
                        resInfo.bHeightCorrect = bool.Parse(line.Split('=')[1]);
                        line = sr.ReadLine();
                        resInfo.bDraftCorrect = bool.Parse(line.Split('=')[1]);
                        line = sr.ReadLine();
                        resInfo.bVelocityCorrect = bool.Parse(line.Split('=')[1]);
                        line = sr.ReadLine();
                        resInfo.EchoType = int.Parse(line.Split('=')[1]);

                        //读取数据
                        List<ResPointData> list = new List<ResPointData>();
                        ResPointData point = new ResPointData();
                        // "[RevInformation]" lines need at least 15 fields: the same first 14 as
                        // "[Point]" plus the velocity correction at index 14. The assignments
                        // below are in a different order, but each index maps to the same member
                        // as in the "[Point]" branch.
                        while (!sr.EndOfStream)
                        {
                            line = sr.ReadLine();
                            string[] pointl = line.Split(',');
                            point = new ResPointData();
                            point.OrgData.Time = DateTime.Parse(pointl[1]);
                            point.OrgData.SampleB = double.Parse(pointl[2]);
                            point.OrgData.SampleL = double.Parse(pointl[3]);
                            point.OrgData.Height = double.Parse(pointl[4]);
                            point.OrgData.SampleNorth = double.Parse(pointl[5]);
                            point.OrgData.SampleEast = double.Parse(pointl[6]);
                            point.OrgData.WaterHeight = double.Parse(pointl[7]);
                            point.OrgData.SampleDepthL = double.Parse(pointl[9]);
                            point.OrgData.SampleDepthH = double.Parse(pointl[8]);
                            point.Code = int.Parse(pointl[0]);
                            point.DraftCorrect = float.Parse(pointl[13]);
                            point.HeightCorrect = float.Parse(pointl[12]);
                            point.VelocityCorrect = float.Parse(pointl[14]);
                            point.TideCorrect = float.Parse(pointl[10]);
                            point.DelayCorrect = float.Parse(pointl[11]);
                            // The sixteenth field, GPS quality as a byte value, is optional. A
                            // 15-field line leaves GpsQuality unassigned. A line with 17 or more
                            // fields also skips it, because the check is for exactly 16. A value
                            // above 255 fails byte.Parse and the whole read returns null.
                            if (pointl.Length == 16)
                                point.OrgData.GpsQuality = (GPSInfo.GPSQuality)byte.Parse(pointl[15]);
                            list.Add(point);
                        }

                        resInfo.Points = list.ToArray();
                        return resInfo;
                    }
                    else
                    {
                        return null;
                    }

                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Writes a tag line, eight key=value settings lines and one 16-field line per point.
        /// ReadResFile's "[RevInformation]" branch reads this back field for field. Readers ignore
        /// key names and go by line position, so the order of these lines must not change.
        /// </summary>
        public static bool WriteResFile(string filePath, ResFileInfo Info)
        {
            try
            {
                //创建空文件
                using (StreamWriter sw = new StreamWriter(filePath))
                {
                    string line = "";
                    line = "[RevInformation]";
                    sw.WriteLine(line);
                    // The bools are concatenated through bool.ToString as "True" or "False", which
                    // bool.Parse accepts on reading.
                    line = "RecordTime="+Info.RecordTime;
                    sw.WriteLine(line);
                    line = "TideCorrect="+Info.bTideCorrect;
                    sw.WriteLine(line);
                    line = "DelayCorrect="+Info.bDelayCorrect;
                    sw.WriteLine(line);
                    line = "CoordinateCorrect=" + Info.bCoordCorrect;
                    sw.WriteLine(line);
                    line = "WaterHeightCorrect=" + Info.bHeightCorrect;
                    sw.WriteLine(line);
                    line = "DraftCorrect=" + Info.bDraftCorrect;
                    sw.WriteLine(line);
                    line = "VelocityCorrect=" + Info.bVelocityCorrect;
                    sw.WriteLine(line);
                    line = "EchoType="+Info.EchoType;
                    sw.WriteLine(line);

                    StringBuilder sb = new StringBuilder();
                    // A null Info or Points throws and returns false. Whatever lines were written
                    // before the failure stay in the file, because disposing the writer flushes
                    // them.
                    int len = Info.Points.Length;
                    for (int i = 0; i < len; i++)
                    {
                        // Resetting Length reuses one builder for every point line instead of
                        // allocating a new one per point.
                        sb.Length = 0;
                        sb.Append(Info.Points[i].Code.ToString());
                        sb.Append(",");
                        sb.Append(HCollector.DataSturct.Units.ToDateTime(Info.Points[i].OrgData.Time));
                        sb.Append(",");
                        // SampleB and SampleL keep seven decimals, and every other number is
                        // rounded to three. For example, a tide correction of 0.12345 is written
                        // as "0.123", so reading the file back does not restore the exact values.
                        sb.Append(Info.Points[i].OrgData.SampleB.ToString("0.0000000"));
                        sb.Append(",");
                        sb.Append(Info.Points[i].OrgData.SampleL.ToString("0.0000000"));
                        sb.Append(",");
                        sb.Append(Info.Points[i].OrgData.Height.ToString("0.000"));

                        sb.Append(",");
                        sb.Append(Info.Points[i].OrgData.SampleNorth.ToString("0.000"));
                        sb.Append(",");
                        sb.Append(Info.Points[i].OrgData.SampleEast.ToString("0.000"));
                        sb.Append(",");
                        sb.Append(Info.Points[i].OrgData.WaterHeight.ToString("0.000"));
                        sb.Append(",");
                        sb.Append(Info.Points[i].OrgData.SampleDepthH.ToString("0.000"));
                        sb.Append(",");
                        sb.Append(Info.Points[i].OrgData.SampleDepthL.ToString("0.000"));
                        sb.Append(",");

                        sb.Append(Info.Points[i].TideCorrect.ToString("0.000"));
                        sb.Append(",");
                        sb.Append(Info.Points[i].DelayCorrect.ToString("0.000"));
                        sb.Append(",");
                        sb.Append(Info.Points[i].HeightCorrect.ToString("0.000"));
                        sb.Append(",");
                        sb.Append(Info.Points[i].DraftCorrect.ToString("0.000"));
                        sb.Append(",");
                        sb.Append(Info.Points[i].VelocityCorrect.ToString("0.000"));
                        sb.Append(",");
                        // The GPS quality is written as its numeric byte value, which is the form
                        // ReadResFile parses with byte.Parse and casts back to GPSInfo.GPSQuality.
                        sb.Append((byte)Info.Points[i].OrgData.GpsQuality);

                        // Each point becomes exactly one line, so the file holds nine header lines
                        // plus one per point; for example, 3 points give 12 lines.
                        sw.WriteLine(sb.ToString());

                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// The layout is chosen from the tag read at the start of the file. An unrecognised tag
        /// leaves the list empty and returns a zero-length array. Any read error returns null: a
        /// missing file, a record cut short, or a count larger than the records present. A caller
        /// can therefore tell an unrecognised file from an unreadable one.
        /// </summary>
        public static TempPointData[] ReadTempFile(string filePath)
        {
            try
            {
                List<TempPointData> list = new List<TempPointData>();

                // FileMode.Open requires the file to exist. Disposing the BinaryReader also closes
                // this stream.
                using (FileStream fs = new FileStream(filePath, FileMode.Open))
                {
                    TempPointData point = new TempPointData();

                    using (BinaryReader br = new BinaryReader(fs))
                    {
                        // ReadBytes does not throw on a short file. A file under four bytes gives
                        // a shorter string that matches no tag, so no count is read and the result
                        // is empty.
                        byte[] read2 = br.ReadBytes(4);
                        string head = Encoding.ASCII.GetString(read2);
                        if (head == "[Point]")
                        {
                            int pointCount = br.ReadInt32();

                            int ic = 0;
                            for (ic = 0; ic < pointCount; ic++)
                            {
                                point = new TempPointData();
                                point.OrgData.SampleQuality = (HCollector.DataSturct.SingleRecord.DepthQuality)br.ReadInt32();
                                point.OrgData.Time = DateTime.FromBinary(BitConverter.ToInt64(br.ReadBytes(8), 0));
                                point.OrgData.SampleB = br.ReadDouble();
                                point.OrgData.SampleL = br.ReadDouble();
                                point.OrgData.Height = br.ReadDouble();
                                point.OrgData.SampleNorth = br.ReadDouble();
                                point.OrgData.SampleEast = br.ReadDouble();
                                point.OrgData.WaterHeight = br.ReadDouble();
                                point.OrgData.SampleDepthH = br.ReadDouble();
                                point.OrgData.SampleDepthL = br.ReadDouble();
                                point.HighCorrect = (float)br.ReadDouble();
                                point.LowCorrect = (float)br.ReadDouble();
                                point.IsSampled = br.ReadBoolean();

                                list.Add(point);
                            }
                        }
                        else if (head == "[RevInformation]")
                        {
                            int pointCount = br.ReadInt32();

                            int ic = 0;
                            for (ic = 0; ic < pointCount; ic++)
                            {
                                point = new TempPointData();
                                point.OrgData.SampleQuality = (HCollector.DataSturct.SingleRecord.DepthQuality)br.ReadInt32();
                                point.OrgData.Time = DateTime.FromBinary(BitConverter.ToInt64(br.ReadBytes(8), 0));
                                point.OrgData.SampleB = br.ReadDouble();
                                point.OrgData.SampleL = br.ReadDouble();
                                point.OrgData.Height = br.ReadDouble();
                                point.OrgData.SampleNorth = br.ReadDouble();
                                point.OrgData.SampleEast = br.ReadDouble();
                                point.OrgData.WaterHeight = br.ReadDouble();
                                point.OrgData.SampleDepthH = br.ReadDouble();
                                point.OrgData.SampleDepthL = br.ReadDouble();
                                point.HighCorrect = (float)br.ReadDouble();
                                point.LowCorrect = (float)br.ReadDouble();
                                point.SpeedCorrect = (float)br.ReadDouble();
                                point.IsSampled = br.ReadBoolean();

                                list.Add(point);
                            }
                        }
                        else if (head == "TMP1")
                        {
                            // A "TMP1" record is 105 bytes: an Int32 quality, an Int64 time, eight
                            // doubles, an Int32 record number, three corrections stored as doubles
                            // and narrowed to float, and a one-byte flag. A zero or negative count
                            // reads no records.
                            int pointCount = br.ReadInt32();

                            int ic = 0;
                            for (ic = 0; ic < pointCount; ic++)
                            {
                                point = new TempPointData();
                                point.OrgData.SampleQuality = (HCollector.DataSturct.SingleRecord.DepthQuality)br.ReadInt32();
                                // A short ReadBytes at the end of the file makes
                                // BitConverter.ToInt64 throw, which ends in the catch with null.
                                point.OrgData.Time = DateTime.FromBinary(BitConverter.ToInt64(br.ReadBytes(8), 0));
                                point.OrgData.SampleB = br.ReadDouble();
                                point.OrgData.SampleL = br.ReadDouble();
                                point.OrgData.Height = br.ReadDouble();
                                point.OrgData.SampleNorth = br.ReadDouble();
                                point.OrgData.SampleEast = br.ReadDouble();
                                point.OrgData.WaterHeight = br.ReadDouble();
                                point.OrgData.SampleDepthH = br.ReadDouble();
                                point.OrgData.SampleDepthL = br.ReadDouble();
                                point.OrgData.RecordNumber = br.ReadInt32();
                                point.HighCorrect = (float)br.ReadDouble();
                                point.LowCorrect = (float)br.ReadDouble();
                                point.SpeedCorrect = (float)br.ReadDouble();
                                point.IsSampled = br.ReadBoolean();

                                list.Add(point);
                            }
                        }
                        else if (head == "TEMP")
                        {
                            // A "TEMP" record is a "TMP1" record with one more double,
                            // HeightCorrect, making 113 bytes. This is the exact order
                            // WriteTempFile writes, so any change to one side must be mirrored in
                            // the other.
                            int pointCount = br.ReadInt32();

                            int ic = 0;
                            for (ic = 0; ic < pointCount; ic++)
                            {
                                point = new TempPointData();
                                point.OrgData.SampleQuality = (HCollector.DataSturct.SingleRecord.DepthQuality)br.ReadInt32();
                                // Time is stored as a DateTime.ToBinary value, and FromBinary
                                // restores the ticks together with the DateTimeKind.
                                point.OrgData.Time = DateTime.FromBinary(BitConverter.ToInt64(br.ReadBytes(8), 0));
                                point.OrgData.SampleB = br.ReadDouble();
                                point.OrgData.SampleL = br.ReadDouble();
                                point.OrgData.Height = br.ReadDouble();
                                point.OrgData.SampleNorth = br.ReadDouble();
                                point.OrgData.SampleEast = br.ReadDouble();
                                point.OrgData.WaterHeight = br.ReadDouble();
                                point.OrgData.SampleDepthH = br.ReadDouble();
                                point.OrgData.SampleDepthL = br.ReadDouble();
                                point.OrgData.RecordNumber = br.ReadInt32();
                                point.HighCorrect = (float)br.ReadDouble();
                                point.LowCorrect = (float)br.ReadDouble();
                                point.SpeedCorrect = (float)br.ReadDouble();
                                point.IsSampled = br.ReadBoolean();
                                // HeightCorrect is narrowed from double to float, just as
                                // WriteTempFile widened it.
                                point.HeightCorrect = (float)br.ReadDouble();

                                list.Add(point);
                            }
                        }

                    }

                }


                return list.ToArray();
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Builds the whole file in memory before creating it, so a failure while serialising
        /// leaves any existing file at that path untouched. The file is an 8-byte header ("TEMP"
        /// plus an Int32 count) followed by 113 bytes per point. For example, 10 points give 8 + 10
        /// × 113 = 1138 bytes.
        /// </summary>
        public static bool WriteTempFile(string filePath, TempPointData[] points)
        {
            try
            {
                List<byte> list = new List<byte>();
                // A null array throws here and returns false. An empty array produces only the
                // 8-byte header with a count of zero.
                int ptc = points.Length;

                byte[] str = new byte[4];
                str = System.Text.Encoding.ASCII.GetBytes("TEMP");
                list.AddRange(str);//读取内存中的数据      
                list.AddRange(BitConverter.GetBytes(ptc));//读取内存中的数据

                for (int ic = 0; ic < ptc; ic++)
                {
                    // The quality enum goes out as an Int32, matching the ReadInt32 cast back to
                    // DepthQuality on reading.
                    list.AddRange(BitConverter.GetBytes((int)points[ic].OrgData.SampleQuality));//读取内存中的数据      
                    list.AddRange(BitConverter.GetBytes(points[ic].OrgData.Time.ToBinary()));
                    list.AddRange(BitConverter.GetBytes(points[ic].OrgData.SampleB));
                    list.AddRange(BitConverter.GetBytes(points[ic].OrgData.SampleL));
                    list.AddRange(BitConverter.GetBytes(points[ic].OrgData.Height));
                    list.AddRange(BitConverter.GetBytes(points[ic].OrgData.SampleNorth));
                    list.AddRange(BitConverter.GetBytes(points[ic].OrgData.SampleEast));
                    list.AddRange(BitConverter.GetBytes(points[ic].OrgData.WaterHeight));
                    list.AddRange(BitConverter.GetBytes(points[ic].OrgData.SampleDepthH));
                    list.AddRange(BitConverter.GetBytes(points[ic].OrgData.SampleDepthL));
                    // RecordNumber sits between the depth values and the corrections, which is
                    // where the "TEMP" reader expects it.
                    list.AddRange(BitConverter.GetBytes(points[ic].OrgData.RecordNumber));

                    // The float corrections are widened to double so each takes 8 bytes, matching
                    // the ReadDouble calls that narrow them back on reading.
                    list.AddRange(BitConverter.GetBytes((double)points[ic].HighCorrect));
                    list.AddRange(BitConverter.GetBytes((double)points[ic].LowCorrect));
                    list.AddRange(BitConverter.GetBytes((double)points[ic].SpeedCorrect));
                    // BitConverter.GetBytes for a bool yields one byte, which ReadBoolean
                    // consumes.
                    list.AddRange(BitConverter.GetBytes(points[ic].IsSampled));
                    list.AddRange(BitConverter.GetBytes((double)points[ic].HeightCorrect));
                }

                // FileMode.Create truncates an existing file or creates a new one. The whole
                // buffer is then written in a single call.
                using (FileStream fs = new FileStream(filePath, FileMode.Create))
                {
                    fs.Write(list.ToArray(), 0, list.Count);
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
    }


}
