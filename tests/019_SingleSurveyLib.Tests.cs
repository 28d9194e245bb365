using System;
using System.IO;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using SingleSurveyLib;
using Xunit;

namespace Tests
{
    public class SingleSurveyLibTests
    {
        static SingleRecord Sounding(DateTime time, double depth)
        {
            // Every sounding lies at the same place with quality Enabled; only time and depth
            // vary.
            return new SingleRecord { Time = time, SampleB = 30, SampleL = 120, SampleDepthH = depth, SampleQuality = SingleRecord.DepthQuality.Enabled };
        }

        // Runs body with a manager whose project lies in a fresh folder; the project path and
        // the file-limit settings it touches are put back afterwards.
        static void WithManager(Action<SingleSurveyLineManager> body)
        {
            string dir = Path.Combine(Path.GetTempPath(), "ssl" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string oldPath = HiMaxSys.CurrentProjectPath;
            FileLimit oldLimit = HiMaxSys.CurrentDisplayConfig.FileLimitParam;
            SingleSurveyLineManager manager = null;
            try
            {
                HiMaxSys.CurrentProjectPath = Path.Combine(dir, "p.hpsp");
                // A fresh FileLimit keeps a limit set elsewhere from splitting the line.
                HiMaxSys.CurrentDisplayConfig.FileLimitParam = new FileLimit();
                manager = new SingleSurveyLineManager();
                body(manager);
            }
            finally
            {
                // The manager is disposed before its folders are deleted so its files are closed.
                if (manager != null) manager.Dispose();
                HiMaxSys.CurrentProjectPath = oldPath;
                HiMaxSys.CurrentDisplayConfig.FileLimitParam = oldLimit;
                if (manager != null && Directory.Exists(manager.datafilepath)) Directory.Delete(manager.datafilepath, true);
                Directory.Delete(dir, true);
            }
        }

        // Recording a line: marked soundings are numbered, written to the line file and, once
        // flushed, belong to the line; the file reads back the same records.
        [Fact]
        public void AddRecord_NumbersMarks_WritesLineFile_AndFlushesIntoLine()
        {
            WithManager(manager =>
            {
                DateTime t0 = new DateTime(2024, 5, 1, 10, 0, 0);
                Assert.True(manager.AddSurveyLine("A"));
                Assert.True(manager.AddRecord(Sounding(t0, 12.5)));
                Assert.True(manager.AddRecord(Sounding(t0.AddSeconds(1), 13.25)));
                // Marks are numbered from 1 in the order the records were added.
                Assert.Equal(new[] { 1, 2 }, Array.ConvertAll(manager.GetBuffer(), r => r.MarkNumber));

                // Flushing moves the buffered records into the current line.
                manager.FlushBuffer();
                Assert.Empty(manager.GetBuffer());
                Assert.Equal(2, manager.SurveyLines[0].TotalCount);
                Assert.Equal(t0.AddSeconds(1), manager.SurveyLines[0].EndRecordTime);

                // WithManager disposes the manager again, so a second Dispose must do no harm.
                manager.Dispose();
                SurveyFile file = new SurveyFile();
                Assert.True(file.Open(manager.datafilepath + @"\" + "A.PC0", OpenMode.Read));
                object[] records = file.ReadRecords();
                file.Close();
                Assert.Equal(2, records.Length);
                SingleRecord second = (SingleRecord)records[1];
                Assert.Equal(13.25, second.SampleDepthH);
                Assert.Equal(2, second.MarkNumber);
                Assert.Equal(t0.AddSeconds(1), second.Time);
            });
        }

        // File limit by mark count: the mark past the limit is still written to the old line, and
        // the next line is opened under the project's naming rule.
        [Fact]
        public void AddRecord_PastMarkLimit_OpensNextNamedLine()
        {
            WithManager(manager =>
            {
                HiMaxSys.CurrentDisplayConfig.FileLimitParam = new FileLimit { IsMarkNum = true, LimitValue = 1 };
                HiMaxSys.ProjectTask.SurveyLineNameConfig = new SurveyLineName { UseHead = true, Head = "L", UseCode = true, Code = 0, Increase = 1 };
                DateTime t0 = new DateTime(2024, 5, 1, 10, 0, 0);
                Assert.True(manager.AddSurveyLine("A"));
                // One mark reaches the limit of 1 but does not pass it, so there is still one
                // line.
                Assert.True(manager.AddRecord(Sounding(t0, 10)));
                Assert.Single(manager.SurveyLines);
                Assert.True(manager.AddRecord(Sounding(t0.AddSeconds(1), 11)));
                // The new name is the head plus the code advanced by Increase: "L" + (0 + 1) gives
                // "L1".
                Assert.Equal(new[] { "A", "L1" }, Array.ConvertAll(manager.SurveyLines, l => l.LineName));
                // The advanced code is stored back, so the next line would get L2.
                Assert.Equal(1, HiMaxSys.ProjectTask.SurveyLineNameConfig.Code);
            });
        }

        // Reloading the data folder lists the recorded line files (.PC0) as survey lines.
        [Fact]
        public void LoadRecordData_ListsTheRecordedLineFiles()
        {
            WithManager(manager =>
            {
                SurveyFile file = new SurveyFile();
                // FILE_ExistedOrNew creates the file when it is missing.
                Assert.True(file.Open(Path.Combine(manager.datafilepath, "A.PC0"), OpenMode.FILE_ExistedOrNew));
                Assert.True(file.Write(Sounding(new DateTime(2024, 5, 1, 10, 0, 0), 12.5)));
                file.Close();

                manager.LoadRecordData();
                Assert.Equal(new[] { "A" }, Array.ConvertAll(manager.SurveyLines, l => l.LineName));
                Assert.Equal(1, manager.SurveyLines[0].TotalCount);
            });
        }

        // Soundings between two fixes are placed by time along the track; a gap of ten minutes
        // or more between fixes gives no records.
        [Fact]
        public void GetRecords_InterpolatesSoundingBetweenFixes_AndSkipsLongGaps()
        {
            SingleSurveyInfo info = new SingleSurveyInfo();
            DateTime t0 = new DateTime(2024, 5, 1, 10, 0, 0);
            GPSInfo pre = new GPSInfo { Time = t0, Latitude = 30.0, Longitude = 120.0, Heigh = 5 };
            GPSInfo cur = new GPSInfo { Time = t0.AddSeconds(1), Latitude = 30.001, Longitude = 120.0, Heigh = 5 };
            // The sounding is 250 ms into the 1 s between fixes, so its latitude is 30.0 + 0.25 ×
            // 0.001 = 30.00025.
            info.AddBuffer(new SounderInfo { Time = t0.AddMilliseconds(250), Type = SounderInfo.SounderDataType.Single, Depth = new[] { 8.0 }, Quality = new byte[] { 1 }, Number = 7 });

            SingleRecord[] records = info.GetRecords(pre, cur);
            Assert.Single(records);
            Assert.Equal(30.00025, records[0].SampleB, 6);
            Assert.Equal(120.0, records[0].SampleL, 6);
            Assert.Equal(8.0, records[0].SampleDepthH);
            Assert.Equal(7, records[0].RecordNumber);
            // Quality 1 on a Single sounding becomes HighDepth.
            Assert.Equal(SingleRecord.DepthQuality.HighDepth, records[0].SampleQuality);

            info.AddBuffer(new SounderInfo { Time = t0.AddMinutes(5), Type = SounderInfo.SounderDataType.Single, Depth = new[] { 9.0 }, Quality = new byte[] { 1 } });
            // The fixes are exactly ten minutes apart, so the sounding at five minutes gives
            // nothing.
            Assert.Empty(info.GetRecords(pre, new GPSInfo { Time = t0.AddMinutes(10), Latitude = 30.01, Longitude = 120.0 }));
        }

        // A high reading that comes after an old, unmatched low reading is the one shown.
        [Fact]
        public void SingleSounder_ShowsTheNewHighReadingAfterAnOldLowOne()
        {
            SingleSurveyInfo info = new SingleSurveyInfo();
            DateTime t0 = new DateTime(2024, 5, 1, 10, 0, 0);
            info.AddBuffer(new SounderInfo { Time = t0, Flag = 1000, Type = SounderInfo.SounderDataType.Interpolation, Depth = new[] { 9.0 }, Quality = new byte[] { 1 } });
            info.AddBuffer(new SounderInfo { Time = t0.AddSeconds(5), Flag = 6000, Type = SounderInfo.SounderDataType.Single, Depth = new[] { 8.0 }, Quality = new byte[] { 1 } });
            Assert.Equal(SounderInfo.SounderDataType.Single, info.SingleSounder.Type);
            Assert.Equal(new[] { 8.0 }, info.SingleSounder.Depth);
        }
    }
}
