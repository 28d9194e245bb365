/*
 * Records survey points into per-line .PC0 files and keeps an in-memory list of survey lines for
 * display. LoadRecordData rebuilds that list from the data directory. During recording, AddRecord
 * writes each point to curSurveyFile and holds a copy in bufferRecord, and FlushBuffer or the next
 * AddSurveyLine moves those copies into currentSurveyLine. SplitAtLimit opens a new line, named by
 * GetNextName, once the configured mark, size or time limit is passed. All list and buffer access
 * goes through surveyDataLock.
 */
using System;
using System.IO;
using System.Collections.Generic;
using HCollector.DataSturct;
using HCollector.FunctionClass;

namespace SingleSurveyLib
{
    public class SingleSurveyLineManager : SurveyLib.SurveyLineManager
    {
        public delegate void AddSurveyLineHandle(object sender,SurveyLine line);

        /// <summary>
        /// Raised inside the lock once a new line has been created and added, so handlers run while
        /// surveyDataLock is held.
        /// </summary>
        public event AddSurveyLineHandle AfterAddSurveyLine;
        /// <summary>
        /// Counts records accepted since the last AddSurveyLine, which resets it to zero.
        /// </summary>
        public int CurrentLineRecordCount;

        /// <summary>
        /// Points already written to the file but not yet appended to currentSurveyLine.
        /// </summary>
        private List<SingleRecord> bufferRecord = new List<SingleRecord>();
        private object surveyDataLock = new object();
        /// <summary>
        /// Sequential number for points flagged Enabled, restarted at zero for each new line.
        /// </summary>
        private int markNumberCount;
        private RecordConditions currentCondition;
        private List<SurveyLine> surveyLines = new List<SurveyLine>();
        private string orgLineName = "";
        /// <summary>
        /// Running code value used by GetNextName; AddSurveyLine resets it to zero.
        /// </summary>
        private int Recount;
        private SurveyLine currentSurveyLine;

        public SurveyLine[] SurveyLines
        {
            // Returns a copy taken under the lock, so callers can iterate while the recording side
            // adds lines.
            get
            {
                SurveyLine[] lines = new SurveyLine[0];
                lock (surveyDataLock)
                {
                    lines = surveyLines.ToArray();
                }
                return lines;
            }
        }

        public int MarkNumber
        {
            get
            {
                return markNumberCount;
            }
        }

        /// <summary>
        /// Union of the ShowRect of every line whose rect is not empty; empty if all are empty.
        /// </summary>
        public Collector.AreaRect TotalRect
        {
            get
            {
                Collector.AreaRect rect = new Collector.AreaRect();
                SurveyLine[] lines;
                lock (surveyDataLock)
                {
                    lines = surveyLines.ToArray();
                }
                foreach (SurveyLine line in lines)
                {
                    if (line.ShowRect.IsEmpty)
                        continue;
                    // The first non-empty rect seeds the union. After that, east and north only
                    // grow and west and south only shrink: with rect E=10, W=0 and a line with
                    // E=12, W=2, the result is E=12, W=0.
                    if (rect.IsEmpty)
                    {
                        rect = line.ShowRect;
                        continue;
                    }
                    if (rect.ToEast < line.ShowRect.ToEast)
                        rect.ToEast = line.ShowRect.ToEast;
                    if (rect.ToWest > line.ShowRect.ToWest)
                        rect.ToWest = line.ShowRect.ToWest;
                    if (rect.ToNorth < line.ShowRect.ToNorth)
                        rect.ToNorth = line.ShowRect.ToNorth;
                    if (rect.ToSouth > line.ShowRect.ToSouth)
                        rect.ToSouth = line.ShowRect.ToSouth;
                }
                return rect;
            }
        }

        public SingleSurveyLineManager()
        {
            // Captured once, so FileMaxSize in SplitAtLimit is read from this snapshot.
            currentCondition = HiMaxSys.ProjectTask.RecordParam;
        }

        private string GetNextName()
        {
            // Builds a name of head + code + "-" + time, each part optional, then increases the
            // code until no existing file path contains dataDirectory\head+code.
            FileInfo[] files = new DirectoryInfo(dataDirectory).GetFiles();
            SurveyLineName param = HiMaxSys.ProjectTask.SurveyLineNameConfig;
            string headString = string.Empty, timeString = string.Empty, numString = string.Empty;
            string name = string.Empty;
            if (param.UseHead)
                headString = param.Head;
            if (param.UseTime)
                timeString = string.Concat("-", DateToString(DateTime.Now));
            if (param.UseCode)
            {
                // The code starts one step past the stored one. With Code 5, Increase 1 and a file
                // "L6..." already present, Recount goes 6, then 7, and the name is "L7" plus the
                // time part.
                Recount = param.Code + param.Increase;
                numString = Recount.ToString();
            }
            bool isHaveFile = true;
            while (isHaveFile)
            {
                name = string.Concat(headString, numString, timeString);
                isHaveFile = false;
                // Rescans the whole listing after each bump, because the new code may also be
                // taken.
                foreach (FileInfo file in files)
                {
                    if (file.FullName.Contains(string.Concat(dataDirectory, @"\", headString, numString)))
                    {
                        Recount += param.Increase;
                        numString = Recount.ToString();
                        isHaveFile = true;
                        break;
                    }
                }
            }
            // Stores the chosen code back into the project settings and saves them, so the next
            // call starts from it.
            param.Code = Recount;
            HiMaxSys.ProjectTask.SaveParam(HiMaxSys.CurrentProjectPath);
            return name;
        }

        /// <summary>
        /// Formats as yyyyMMdd-HHmmss with zero padding. AddRecord builds the same pattern inline.
        /// </summary>
        private string DateToString(DateTime time)
        {
            return string.Concat(time.Year.ToString(), time.Month.ToString("00"), time.Day.ToString("00"),
                    "-", time.Hour.ToString("00"), time.Minute.ToString("00"), time.Second.ToString("00"));
        }

        /// <summary>
        /// Reads one line name per text line from hide_lines.txt. A missing or unreadable file
        /// yields an empty array, so every line shows.
        /// </summary>
        private string[] GetHideFiles()
        {
            List<string> flist = new List<string>();
            try
            {
                using (StreamReader reader = new StreamReader(dataDirectory + "\\hide_lines.txt"))
                {
                    while (!reader.EndOfStream)
                    {
                        flist.Add(reader.ReadLine());
                    }
                }
            }
            catch { }
            return flist.ToArray();
        }

        /// <summary>
        /// Rebuilds surveyLines from every .PC0 file in dataDirectory. Any exception stops the scan
        /// and leaves the lines loaded so far.
        /// </summary>
        public override void LoadRecordData()
        {
            try
            {
                FileInfo[] files = new DirectoryInfo(dataDirectory).GetFiles("*.PC0");
                lock (surveyDataLock)
                {
                    surveyLines.Clear();
                }
                string[] hideFiles = GetHideFiles();
                foreach (FileInfo file in files)
                {
                    SurveyFile surveyFile = new SurveyFile();
                    if (surveyFile.Open(file.FullName, OpenMode.Read))
                    {
                        SurveyLine line = new SurveyLine();
                        line.FileName = Path.GetFileNameWithoutExtension(file.FullName);
                        // Whole megabytes by integer division: a 3.5 MB file gives 3.
                        line.FileSize = (int)(file.Length / 1048576);
                        line.LineName = surveyFile.RunlineName;
                        // A line is hidden only when its LineName appears exactly in the hide
                        // list.
                        line.bShow = -1 == Array.FindIndex<string>(hideFiles, delegate(string f) { return f == line.LineName; });
                        object[] records = surveyFile.ReadRecords();
                        // Records are matched by exact runtime type. A TrackRecord is converted to
                        // a SingleRecord, and any other type is skipped.
                        foreach (object recordObj in records)
                        {
                            if (recordObj.GetType() == typeof(SingleRecord))
                            {
                                SingleRecord point = (SingleRecord)recordObj;
                                line.Add(point);
                            }
                            else if (recordObj.GetType() == typeof(TrackRecord))
                            {
                                TrackRecord point = (TrackRecord)recordObj;
                                SingleRecord tmpPoint = new SingleRecord();
                                tmpPoint.Time = point.Time;
                                tmpPoint.SampleB = point.SampleB;
                                tmpPoint.SampleL = point.SampleL;
                                tmpPoint.Height = point.Height;
                                tmpPoint.SampleEast = point.SampleEast;
                                tmpPoint.SampleNorth = point.SampleNorth;
                                tmpPoint.WaterHeight = point.WaterHeight;
                                // Only the Enabled flag carries over. DualFre is always set on
                                // converted points, marking them as coming from a TrackRecord.
                                if ((point.SampleQuality & TrackRecord.DepthQuality.Enabled) != 0)
                                    tmpPoint.SampleQuality |= SingleRecord.DepthQuality.Enabled;
                                tmpPoint.SampleQuality |= SingleRecord.DepthQuality.DualFre;
                                tmpPoint.MarkNumber = point.MarkNumber;
                                line.Add(tmpPoint);
                            }
                        }
                        lock (surveyDataLock)
                        {
                            surveyLines.Add(line);
                        }
                    }
                    // Close is reached whether or not Open succeeded.
                    surveyFile.Close();
                }
            }

            catch { }
        }

        /// <summary>
        /// Starts a new line: it resets the counters, moves pending buffered points into the
        /// previous currentSurveyLine, then creates name.PC0 and makes it the current line. It
        /// returns false if the file cannot be created or an exception occurs.
        /// </summary>
        public bool AddSurveyLine(string name)
        {
            orgLineName = name;
            Recount = 0;
            markNumberCount = 0;
            CurrentLineRecordCount = 0;
            try
            {
                // The flush happens before currentSurveyLine is replaced, so buffered points stay
                // with the line they were recorded on.
                lock (surveyDataLock)
                {
                    if (bufferRecord.Count > 0)
                    {
                        if (currentSurveyLine != null)
                            currentSurveyLine.AddRange(bufferRecord.ToArray());
                        bufferRecord.Clear();
                    }
                }
            }
            catch { }
            try
            {
                // AddSurveyLine is also reached from SplitAtLimit while AddRecord already holds
                // this lock. C# lock is reentrant on the same thread, so that nested call does not
                // block.
                lock (surveyDataLock)
                {
                    if (!CreateRecordFile(dataDirectory + @"\" + name + ".PC0"))
                    {
                        return false;
                    }
                    SurveyLine line = new SurveyLine();
                    line.FileName = name;
                    line.FileSize = 0;
                    line.LineName = name;
                    line.bShow = true;
                    currentSurveyLine = line;
                    surveyLines.Add(line);
                    if (AfterAddSurveyLine != null)
                        AfterAddSurveyLine(this, line);
                }
            }
            catch
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// Opens the next line once the written point passes the configured limit: its mark
        /// number, the file size or the time since the line started. False when that line cannot
        /// be opened.
        /// </summary>
        private bool SplitAtLimit(int markNumber, DateTime recordTime)
        {
            // Only the first enabled mode in the order mark number, file size, time length is
            // checked.
            if (HiMaxSys.CurrentDisplayConfig.FileLimitParam.IsMarkNum)
            {
                // Mark numbers restart at 1 per line, so with LimitValue 500 the 501st Enabled
                // point triggers the split.
                if (markNumber > HiMaxSys.CurrentDisplayConfig.FileLimitParam.LimitValue)
                {
                    string name = GetNextName();
                    if (AddSurveyLine(name) == false)
                        return false;
                }
            }
            else if (HiMaxSys.CurrentDisplayConfig.FileLimitParam.IsFileSize)
            {
                // FileMaxSize is in megabytes. For example, 20 gives 20,971,520 bytes, compared
                // against the current write position.
                if (curSurveyFile.Position > currentCondition.FileMaxSize * 1024 * 1024)
                {
                    string name = GetNextName();
                    if (AddSurveyLine(name) == false)
                        return false;
                }
            }
            else if (HiMaxSys.CurrentDisplayConfig.FileLimitParam.IsTimeLength)
            {
                TimeSpan time = recordTime - currentSurveyLine.StartRecordTime;
                // Both sides are truncated to whole seconds. A limit of 1.5 minutes is 90 s, so a
                // point 91 s after StartRecordTime splits.
                if ((int)time.TotalSeconds > (int)(HiMaxSys.CurrentDisplayConfig.FileLimitParam.LimitTimeLength * 60))
                {
                    string name = GetNextName();
                    if (AddSurveyLine(name) == false)
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Writes the point to the current file, creating a line named after the point's time if
        /// none is open, then buffers it. It returns false if the create, write or split fails.
        /// </summary>
        public bool AddRecord(SingleRecord point)
        {
            string lineName = point.Time.Year.ToString() + point.Time.Month.ToString("00") + point.Time.Day.ToString("00") +
                "-" + point.Time.Hour.ToString("00") + point.Time.Minute.ToString("00") + point.Time.Second.ToString("00");
            if (curSurveyFile == null)
            {
                if (AddSurveyLine(lineName) == false)
                    return false;
            }
            // Only Enabled points get a mark number. Other points keep whatever MarkNumber they
            // already carry, and that value is passed to SplitAtLimit.
            if ((point.SampleQuality & SingleRecord.DepthQuality.Enabled) != 0)
            {
                markNumberCount++;
                point.MarkNumber = markNumberCount;
            }

            lock (surveyDataLock)
            {
                SingleRecord tmpPoint;
                // The file write comes before the limit check, so the point that crosses a limit
                // has already been written to the file that was open at the time.
                if (!curSurveyFile.Write(point))
                    return false;
                if (SplitAtLimit(point.MarkNumber, point.Time) == false)
                    return false;
                tmpPoint = point;
                bufferRecord.Add(tmpPoint);
                CurrentLineRecordCount++;
            }
            return true;
        }

        /// <summary>
        /// Same flow as the SingleRecord overload, except that the mark number is assigned before a
        /// first line may be created, and the buffered copy is converted as in LoadRecordData.
        /// </summary>
        public bool AddRecord(TrackRecord point)
        {
            string lineName = point.Time.Year.ToString() + point.Time.Month.ToString("00") + point.Time.Day.ToString("00") +
                "-" + point.Time.Hour.ToString("00") + point.Time.Minute.ToString("00") + point.Time.Second.ToString("00");
            if ((point.SampleQuality & TrackRecord.DepthQuality.Enabled) != 0)
            {
                markNumberCount++;
                point.MarkNumber = markNumberCount;
            }
            if (curSurveyFile == null)
            {
                if (AddSurveyLine(lineName) == false)
                    return false;
            }
            lock (surveyDataLock)
            {
                if (!curSurveyFile.Write(point))
                    return false;
                if (SplitAtLimit(point.MarkNumber, point.Time) == false)
                    return false;

                SingleRecord tmpPoint = new SingleRecord();
                tmpPoint.Time = point.Time;
                tmpPoint.SampleB = point.SampleB;
                tmpPoint.SampleL = point.SampleL;
                tmpPoint.Height = point.Height;
                tmpPoint.SampleEast = point.SampleEast;
                tmpPoint.SampleNorth = point.SampleNorth;
                tmpPoint.WaterHeight = point.WaterHeight;
                if ((point.SampleQuality & TrackRecord.DepthQuality.Enabled) != 0)
                    tmpPoint.SampleQuality |= SingleRecord.DepthQuality.Enabled;
                tmpPoint.SampleQuality |= SingleRecord.DepthQuality.DualFre;
                tmpPoint.MarkNumber = point.MarkNumber;
                bufferRecord.Add(tmpPoint);
                CurrentLineRecordCount++;
            }
            return true;
        }

        /// <summary>
        /// Moves all buffered points into currentSurveyLine. Without a current line, the buffer is
        /// still cleared and those points are dropped from memory.
        /// </summary>
        public void FlushBuffer()
        {
            lock (surveyDataLock)
            {
                if (currentSurveyLine != null)
                {
                    currentSurveyLine.AddRange(bufferRecord.ToArray());
                }

                bufferRecord.Clear();
            }
        }

        /// <summary>
        /// Returns a snapshot of points not yet flushed, for example to draw the newest points
        /// before FlushBuffer.
        /// </summary>
        public SingleRecord[] GetBuffer()
        {
            SingleRecord[] pts = new SingleRecord[0];
            lock (surveyDataLock)
            {
                pts = bufferRecord.ToArray();
            }
            return pts;
        }

        /// <summary>
        /// Clears the in-memory lists under the lock before the base class releases its own
        /// resources.
        /// </summary>
        public override void Dispose()
        {
            lock (surveyDataLock)
            {
                bufferRecord.Clear();
                surveyLines.Clear();
            }
            base.Dispose();
        }

    }
}
