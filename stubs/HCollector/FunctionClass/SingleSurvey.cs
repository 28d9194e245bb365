// Stands in for members of the outside HCollector library (not shipped) that the single-beam survey
// library (019) uses, written from 019's callers: the sounding number, the mark number of a
// record, the quality flags and mark number of a track record, the file-splitting limits and the
// track-line switch of the display settings, the survey-line naming rule of a project, and the
// survey file's single-beam and track records. Records go into the survey file as BoatAndSurveyRecords.cs's
// text packets ("S,time,..." and "T,time,...", invariant culture) and ReadRecords reads them back.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using HCollector.DataSturct;

namespace HCollector.DataSturct
{
    public partial class SounderInfo
    {
        /// <summary>Running number of the sounding, as the sounder counts it.</summary>
        public int Number;
    }

    public partial class SingleRecord
    {
        /// <summary>Number of the mark within its survey line; 0 for an unmarked record.</summary>
        public int MarkNumber;
    }

    public partial class TrackRecord
    {
        [Flags]
        public enum DepthQuality
        {
            None = 0,
            Enabled = 1,
        }

        public DepthQuality SampleQuality;

        /// <summary>Number of the mark within its survey line; 0 for an unmarked record.</summary>
        public int MarkNumber;
    }

    /// <summary>When a survey line file is closed and the next one opened.</summary>
    public partial class FileLimit
    {
        /// <summary>Split after LimitValue marked records.</summary>
        public bool IsMarkNum;
        public int LimitValue = 100;
        /// <summary>Split when the file passes the project's largest file size.</summary>
        public bool IsFileSize = true;
        /// <summary>Split after LimitTimeLength minutes.</summary>
        public bool IsTimeLength;
        public double LimitTimeLength = 60;
    }

    public partial class DisplayConfig
    {
        public FileLimit FileLimitParam = new FileLimit();

        /// <summary>Draw the track line between records.</summary>
        public bool IsShowLine = true;
    }

    /// <summary>
    /// How a new survey line is named: a head text, a number (Code, the last one handed out,
    /// stepped by Increase) and the time, each when its Use flag is set.
    /// </summary>
    public partial class SurveyLineName
    {
        public bool UseHead = true;
        public string Head = "L";
        public bool UseCode = true;
        public int Code;
        public int Increase = 1;
        public bool UseTime;
    }
}

namespace HCollector.FunctionClass
{
    public partial class HiMaxTask
    {
        public SurveyLineName SurveyLineNameConfig = new SurveyLineName();
    }

    public partial class SurveyFile
    {
        public bool Write(SingleRecord record)
        {
            return WriteLine("S", record.Time, Num(record.SampleB), Num(record.SampleL), Num(record.Height),
                Num(record.SampleNorth), Num(record.SampleEast), Num(record.WaterHeight), Num(record.SampleDepthH),
                Num(record.SampleDepthL), Int(record.RecordNumber), Int((int)record.SampleQuality),
                Int((int)record.GpsQuality), Int(record.MarkNumber));
        }

        public bool Write(TrackRecord record)
        {
            return WriteLine("T", record.Time, Num(record.SampleB), Num(record.SampleL), Num(record.Height),
                Num(record.SampleNorth), Num(record.SampleEast), Num(record.WaterHeight),
                Int((int)record.SampleQuality), Int(record.MarkNumber));
        }

        static string Int(int value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The single-beam (SingleRecord) and track (TrackRecord) records of the open file, from
        /// its first packet on, in file order; packets of other kinds and damaged ones are skipped.
        /// </summary>
        public object[] ReadRecords()
        {
            List<object> records = new List<object>();
            if (!IsOpen)
                return records.ToArray();
            Position = packetStartPos;
            while (Position < m_dwFileSize)
            {
                byte[] content = ReadPacket();
                if (content == null)
                    continue;
                try
                {
                    string[] f = Encoding.UTF8.GetString(content).Split(',');
                    if (f[0] == "S" && f.Length >= 14)
                    {
                        SingleRecord r = new SingleRecord();
                        r.Time = Time(f[1]);
                        r.SampleB = D(f[2]); r.SampleL = D(f[3]); r.Height = D(f[4]);
                        r.SampleNorth = D(f[5]); r.SampleEast = D(f[6]); r.WaterHeight = D(f[7]);
                        r.SampleDepthH = D(f[8]); r.SampleDepthL = D(f[9]);
                        r.RecordNumber = I(f[10]);
                        r.SampleQuality = (SingleRecord.DepthQuality)I(f[11]);
                        r.GpsQuality = (GPSInfo.GPSQuality)I(f[12]);
                        r.MarkNumber = I(f[13]);
                        records.Add(r);
                    }
                    else if (f[0] == "T" && f.Length >= 10)
                    {
                        TrackRecord r = new TrackRecord();
                        r.Time = Time(f[1]);
                        r.SampleB = D(f[2]); r.SampleL = D(f[3]); r.Height = D(f[4]);
                        r.SampleNorth = D(f[5]); r.SampleEast = D(f[6]); r.WaterHeight = D(f[7]);
                        r.SampleQuality = (TrackRecord.DepthQuality)I(f[8]);
                        r.MarkNumber = I(f[9]);
                        records.Add(r);
                    }
                }
                catch (FormatException)
                {
                }
            }
            return records.ToArray();
        }

        static DateTime Time(string text)
        {
            return DateTime.ParseExact(text, "yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
        }

        static double D(string text)
        {
            return double.Parse(text, CultureInfo.InvariantCulture);
        }

        static int I(string text)
        {
            return int.Parse(text, CultureInfo.InvariantCulture);
        }
    }
}
