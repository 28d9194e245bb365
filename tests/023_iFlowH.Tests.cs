using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using iFlow_H;
using iHCollector.Controls;
using iHCollector.DataStruct;
using iHDataProcess;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using solviRio;
using solteRioDriver;
using solviRio.SystemSet;
using Xunit;

namespace Tests
{
    public class IFlowHTests
    {
        private static object CallMainForm(string name, params object[] args)
        {
            MethodInfo m = typeof(MainForm).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Static);
            return m.Invoke(null, args);
        }

        private static HFlowInfo Record(DateTime start, float level, float area, float vel, float q)
        {
            var info = new HFlowInfo();
            info.CurHResultData.StartTime = start;
            info.CurHResultData.CurLevel = level;
            info.CurHResultData.CurArea = area;
            info.CurHResultData.CurAverageVel = vel;
            info.CurHResultData.TotalFlow = q;
            return info;
        }

        // New project: the wizard's last page, as the main window presses it, writes
        // folder/name/name.hsp (XML) and makes it the current project; the project's parameters read back
        // from it (as opening the project does) are those it wrote.
        [Fact]
        public void NewProject_WritesNameHspThatOpenReads()
        {
            string dir = Path.Combine(Path.GetTempPath(), "iflowh-new-" + Guid.NewGuid().ToString("N"));
            string oldHistory = FCollector.DataStruct.IFlowSys.FileHistoryPath;
            FCollector.DataStruct.IFlowSys.FileHistoryPath = dir;
            iHCollector.DataStruct.iHFlowSys.Param.StartCell = 3;
            iHCollector.DataStruct.iHFlowSys.Param.EndCell = 17;
            try
            {
                using (var summary = new SummaryForm(new HSurveyLine(), 0))
                    CallMainForm("ClickSaveFileOk", summary, null, EventArgs.Empty);
                string hsp = Path.Combine(dir, "站点1", "站点1.hsp");
                Assert.True(File.Exists(hsp));
                Assert.Equal(hsp, FCollector.DataStruct.IFlowSys.CurProjectPath);
                var read = new VelParam(true);
                Assert.True(new iHCollector.DataStruct.pgmDataStruct.ConfigXML(hsp).GetParamConfig(ref read));
                Assert.Equal(3, read.StartCell);
                Assert.Equal(17, read.EndCell);
            }
            finally
            {
                FCollector.DataStruct.IFlowSys.FileHistoryPath = oldHistory;
                if (Directory.Exists(dir)) Directory.Delete(dir, true);
            }
        }

        // Recent files: the open-project menu keeps the 5 newest existing paths, newest first; a
        // path opened again moves to the front instead of standing twice.
        [Fact]
        public void RecentFiles_KeepFiveNewestFirst()
        {
            string dir = Path.Combine(Path.GetTempPath(), "iflowh-recent-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                var recent = new FCollector.Functions.RecentFile(Path.Combine(dir, "history.txt"), 5);
                CallMainForm("GetRecentFileList", recent);
                var paths = new List<string>();
                for (int i = 0; i < 7; i++)
                {
                    paths.Add(Path.Combine(dir, i + ".hsp"));
                    File.WriteAllText(paths[i], "");
                    CallMainForm("SaveRecentFile", recent, paths[i]);
                }
                CallMainForm("SaveRecentFile", recent, paths[3]);
                string[] list = (string[])CallMainForm("GetRecentFileList", recent);
                Assert.Equal(new[] { paths[3], paths[6], paths[5], paths[4], paths[2] }, list);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        // Flow report: one row per line with the means of its records and the volume passed
        // between its first and last record (mean discharge x span).
        [Fact]
        public void FlowReport_RowHoldsMeansAndVolume()
        {
            var line = new HSurveyLine { FileName = "L1" };
            var t0 = new DateTime(2024, 5, 1, 8, 0, 0);
            line.HFlowRecordList.Add(Record(t0, 2f, 10f, 0.5f, 5f));
            line.HFlowRecordList.Add(Record(t0.AddSeconds(100), 4f, 20f, 1.5f, 15f));
            DataTable table = ReportForm.BuildReport(new[] { line });
            Assert.Single(table.Rows);
            DataRow row = table.Rows[0];
            Assert.Equal("L1", row[0]);
            Assert.Equal(2, row[3]);
            Assert.Equal(3.0, (double)row[4], 3);
            Assert.Equal(15.0, (double)row[5], 3);
            Assert.Equal(1.0, (double)row[6], 3);
            Assert.Equal(10.0, (double)row[7], 3);
            Assert.Equal(1000.0, (double)row[8], 1);
        }

        // Vector view: arrows start on the middle line at their cell's distance; the fastest cell
        // spans a quarter of the height and a positive cross velocity points up.
        [Fact]
        public void VectorView_ArrowsScaleToArea()
        {
            var cells = new[] { new VelocityCellStruct(true) { VelX = 1f }, new VelocityCellStruct(true) { VelY = 2f } };
            PointF[][] arrows = VelocityVectorForm.GetArrows(new[] { 5f, 10f }, cells, new RectangleF(0, 0, 100, 80));
            Assert.Equal(new PointF(50, 40), arrows[0][0]);
            Assert.Equal(new PointF(60, 40), arrows[0][1]);
            Assert.Equal(new PointF(100, 40), arrows[1][0]);
            Assert.Equal(new PointF(100, 20), arrows[1][1]);
        }

        // Excel merge: the header of the first file, then the data rows of every file.
        [Fact]
        public void ExcelMerge_KeepsOneHeaderAndAllRows()
        {
            string dir = Path.Combine(Path.GetTempPath(), "iflowh-merge-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                var inputs = new List<string>();
                for (int f = 0; f < 2; f++)
                {
                    var book = new XSSFWorkbook();
                    ISheet sheet = book.CreateSheet("S");
                    sheet.CreateRow(0).CreateCell(0).SetCellValue("Q");
                    sheet.CreateRow(1).CreateCell(0).SetCellValue(10 + f);
                    string path = Path.Combine(dir, f + ".xlsx");
                    using (var fs = new FileStream(path, FileMode.Create)) book.Write(fs);
                    inputs.Add(path);
                }
                string output = Path.Combine(dir, "out.xlsx");
                Assert.Equal(3, MergeExcel.Merge(inputs, 1, output));
                using (var fs = new FileStream(output, FileMode.Open, FileAccess.Read))
                {
                    ISheet merged = new XSSFWorkbook(fs).GetSheetAt(0);
                    Assert.Equal("Q", merged.GetRow(0).GetCell(0).StringCellValue);
                    Assert.Equal(10, merged.GetRow(1).GetCell(0).NumericCellValue);
                    Assert.Equal(11, merged.GetRow(2).GetCell(0).NumericCellValue);
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        // Go to ping: the ping box is held between 1 and the record count; text that is no
        // number falls back to the default.
        [Fact]
        public void GoToPing_BoxIsClampedToRecords()
        {
            using (var box = new ToolStripTextBox())
            {
                box.Text = "50";
                CallMainForm("MonitorTextInToolStrip", 1.0, 20.0, 0, 1.0, box);
                Assert.Equal("20", box.Text);
                box.Text = "x";
                CallMainForm("MonitorTextInToolStrip", 1.0, 20.0, 0, 1.0, box);
                Assert.Equal("1", box.Text);
            }
        }

        // File roll-over by interval: a record stamped exactly at reference + interval opens a new
        // file (equal times count as not later).
        [Fact]
        public void RollOver_IntervalBoundaryStartsNewFile()
        {
            var t0 = new DateTime(2024, 5, 1, 8, 0, 0);
            Assert.True((bool)CallMainForm("IsTimeNotLater", t0.AddSeconds(3600), t0.AddSeconds(3600)));
            Assert.False((bool)CallMainForm("IsTimeNotLater", t0.AddSeconds(3600), t0.AddSeconds(3599)));
        }

        // Collect: while sending, the H-ADCP stream is framed on the analysis thread: a PD0
        // ensemble behind junk and split over two reads comes out once; with PD19 output each
        // LF-ended line is one record of its own text and a line without LF waits.
        [Fact]
        public void Collect_FramesPd0EnsemblesAndPd19Lines()
        {
            int pdType = iHFlowSys.HPDType;
            var got = new List<string>();
            var p = new ProtocolH_IFlow();
            p.Msg.GetNewPD0Data += m => { lock (got) got.Add(m.NMEAData + "|" + m.SurfaceTrackStatus.CorrectedDepth.ToString("0.0000")); };
            Func<int, bool> waitFor = n => { for (int i = 0; i < 500 && got.Count < n; i++) Thread.Sleep(10); return got.Count == n; };
            try
            {
                iHFlowSys.HPDType = 0;
                p.State = HDeviceState.Sending;
                p.Initialize();
                byte[] ens = Pd0.Ensemble(Pd0.SurfaceTrack(123456));
                var stream = new List<byte> { 0x7F, 0x01, 0x02 };
                stream.AddRange(ens);
                p.Receive(stream.GetRange(0, 13).ToArray());
                p.Receive(stream.GetRange(13, stream.Count - 13).ToArray());
                Assert.True(waitFor(1));
                Assert.Equal("|12.3456", got[0]);

                iHFlowSys.HPDType = 19;
                p.Receive(Encoding.ASCII.GetBytes("$PD19,1.5,0.2\r\n$PD19,1.6,0.3\r\n$PD19,1."));
                Assert.True(waitFor(3));
                Thread.Sleep(50);
                Assert.Equal(new[] { "$PD19,1.5,0.2\r\n|0.0000", "$PD19,1.6,0.3\r\n|0.0000" }, got.GetRange(1, 2));
                Assert.Equal(3, got.Count);
            }
            finally
            {
                iHFlowSys.HPDType = pdType;
            }
        }

        /// <summary>The H-ADCP's serial link: what the program writes is kept.</summary>
        private class SentLink : QUADATIA.CommunicationLibrary.ICommunication
        {
            public readonly StringBuilder Sent = new StringBuilder();
            public bool IsOpen { get { return true; } }
            public event Action<byte[]> BytesReceived;
            public bool Open() { return true; }
            public void Close() { }
            public void Write(byte[] data, int offset, int count) { lock (Sent) Sent.Append(Encoding.ASCII.GetString(data, offset, count)); }
        }

        // Storage download (MT, all files): the program asks for every file; each file's body is
        // checked against the checksum in its trailer (good: verified, bad: not) and EOT ends it.
        [Fact]
        public void StorageDownload_ChecksFileTrailers()
        {
            var p = new ProtocolH_IFlow();
            var link = new SentLink();
            var results = new List<string>();
            p.SendingStrs = (lines, kind) => { };
            p.SendDataVerificationResult += (name, ok) => results.Add(name + "=" + ok);
            p.FileSend(link);
            for (int i = 0; i < 500 && !link.Sent.ToString().Contains("<2384>"); i++) Thread.Sleep(10);
            Assert.Equal(HDeviceState.Disk_AllDataSending, p.State);

            var stream = new List<byte>(Encoding.ASCII.GetBytes("MT000\r\nNP000>"));
            stream.AddRange(new byte[] { 2, 0, 0 });
            foreach (var file in new[] { new[] { "FILE001", "hello world" }, new[] { "FILE002", "0123456789" } })
            {
                byte[] body = Encoding.ASCII.GetBytes(file[1]);
                ushort sum = FCollector.Functions.FMath.rdiExamine(body, 0, body.Length);
                if (file[0] == "FILE002") sum++;
                stream.AddRange(Encoding.ASCII.GetBytes(file[0] + "@NPC" + body.Length + "\r\n"));
                stream.AddRange(body);
                stream.AddRange(Encoding.ASCII.GetBytes("NPC\0\0\0"));
                stream.AddRange(BitConverter.GetBytes(sum));
            }
            stream.AddRange(Encoding.ASCII.GetBytes("EOT"));
            p.Receive(stream.ToArray());
            Assert.Equal(new[] { "FILE001@NPC=True", "FILE002@NPC=False" }, results);
            Assert.Equal(HDeviceState.Disk_AllDataSendCompeted, p.State);
        }
    }
}
