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
    }
}
