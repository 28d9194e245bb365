using System;
using System.IO;
using System.Linq;
using FCollector.DataStruct;
using FReport;
using FReport.Functions;
using FSurveyLib;
using Xunit;

namespace Tests
{
    public class FReportTests
    {
        // Two lines in a survey manager, each with its discharge results set by the test.
        private static FSurveyLineManager TwoLines(string dir)
        {
            var manager = new FSurveyLineManager();
            manager.fileDirectory = dir;
            float[][] values = { new float[] { 10f, 1f, 2f, 3f }, new float[] { 14f, 1f, 4f, 5f } };
            for (int i = 0; i < values.Length; i++)
            {
                Assert.True(manager.CreateFile("L" + i));
                FSurveyLine line = manager.Lines[i];
                line.summaryResult.result = new ResultData();
                line.summaryResult.result.QTotal = values[i][0];
                line.summaryResult.result.QTop = values[i][1];
                line.BackPara.Leftstart = 1;
                line.summaryResult.result.QStart = values[i][2];
                line.summaryResult.result.QEnd = values[i][3];
            }
            manager.Dispose();
            return manager;
        }

        // The WinRiver II record: a row per line, left/right from the start bank, then the means.
        [Fact]
        public void WinRiverIIReport_ListsLinesAndMeans()
        {
            string dir = Path.Combine(Path.GetTempPath(), "frep" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                using (var report = new WinRiverIIReport(TwoLines(dir)))
                {
                    report.FormRefresh();
                    var rows = report.rowMergeView2.Rows;
                    Assert.Equal(3, rows.Count);
                    Assert.Equal("2.000", rows[0].Cells[6].Value);   // left = start for a left start
                    Assert.Equal("5.000", rows[1].Cells[7].Value);   // right = end
                    Assert.Equal("12.000", rows[2].Cells[8].Value);  // mean total of 10 and 14
                    report.DataClear();
                    Assert.Equal(0, report.rowMergeView2.Rows.Count);
                }
            }
            finally { Directory.Delete(dir, true); }
        }

        // The printed WinRiver II page carries the form's labels: with no lines, its title is all
        // there is to draw, and it is drawn.
        [Fact]
        public void WinRiverIIReport_PrintedPageShowsTheTitle()
        {
            using (var report = new WinRiverIIReport(new FSurveyLineManager()))
            using (var page = new System.Drawing.Bitmap(900, 600))
            using (var g = System.Drawing.Graphics.FromImage(page))
            {
                g.Clear(System.Drawing.Color.White);
                var bounds = new System.Drawing.Rectangle(0, 0, 900, 600);
                new FlowSummaryPrintHelper().PrintFlowSummary(null, new System.Drawing.Printing.PrintPageEventArgs(g, bounds, bounds, null), report);
                bool inked = false;
                for (int x = 0; x < page.Width && !inked; x++)
                    for (int y = 0; y < page.Height && !inked; y++)
                        inked = page.GetPixel(x, y).R < 128;
                Assert.True(inked);
            }
        }

        // The summary table: a row per line, the deviation from the mean of all lines, then the means.
        [Fact]
        public void FlowSummary_ListsLinesDeviationAndMean()
        {
            string dir = Path.Combine(Path.GetTempPath(), "frep" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                using (var summary = new FlowSummary(TwoLines(dir).Lines.ToList()))
                {
                    summary.Display();
                    var grid = (System.Windows.Forms.DataGridView)summary.Controls.Find("dataGridView1", true).Single();
                    Assert.Equal("左岸", grid.Rows[0].Cells[2].Value);      // a left-bank start
                    Assert.Equal("10.00", grid.Rows[0].Cells[5].Value);     // discharge, m3/s
                    Assert.Equal("-16.6667", grid.Rows[0].Cells[6].Value);  // (10 - 12) / 12: 10 % or more gets four decimals
                    Assert.Equal("12.000", grid.Rows[2].Cells[5].Value);    // mean discharge of the selected lines
                }
            }
            finally { Directory.Delete(dir, true); }
        }

        // The .sum export: a file per line until the first empty entry, with the line's totals and
        // the bank flows taken by its start bank (a right start puts the start flow on the right), and the
        // straight-line distance under its own label.
        [Fact]
        public void SumData_WritesTotalsPerLine_StopsAtFirstEmptyEntry()
        {
            string dir = Path.Combine(Path.GetTempPath(), "frep" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                FSurveyLine[] lines = TwoLines(dir).Lines.ToArray();
                lines[1].BackPara.Leftstart = 0;
                lines[1].summaryResult.result.Disline = 7.5f;
                foreach (FSurveyLine line in lines)
                    line.CurIflowInfo = new iFlowInfo(new ADPInfo());
                new SumData().SaveSumDataFile(new[] { lines[1], null, lines[0] }, dir);
                // The file is savePath + "\" + name (under Linux a file beside the folder).
                string[] sum = File.ReadAllLines(dir + "\\L1.sum");
                Assert.Equal("strSumStraightlineDistance7.5", sum[7]);  // straight-line distance under its own label
                Assert.EndsWith("14", sum[17]);  // total discharge
                Assert.EndsWith("1", sum[18]);   // top
                Assert.EndsWith("5", sum[21]);   // left = end for a right start
                Assert.EndsWith("4", sum[22]);   // right = start
                Assert.False(File.Exists(dir + "\\L0.sum"));
            }
            finally
            {
                File.Delete(dir + "\\L1.sum");
                Directory.Delete(dir, true);
            }
        }

        // The Excel XML workbook holds a data file path and a note with '&' and '<' as the cells' text.
        [Fact]
        public void XmlWorkbook_ValuesWithAmpersandAndLessThanStayText()
        {
            string[] rows = XMLFormatData.GetRow6DataList("1", @"D:\R&D\a<b.fts", "p", "m")
                .Concat(XMLFormatData.GetRow12DataList("r", "x & y < z")).ToArray();
            var doc = new System.Xml.XmlDocument();
            doc.LoadXml(string.Join("\n", XMLFormatData.AddWorkBookData(XMLFormatData.CreateWorkSheet(XMLFormatData.CreateDataTable(rows)))));
            string[] cells = doc.GetElementsByTagName("Data").Cast<System.Xml.XmlNode>().Select(n => n.InnerText).ToArray();
            Assert.Contains(@"D:\R&D\a<b.fts", cells);
            Assert.Contains("x & y < z", cells);
        }

        // The classic ASCII output of a record read back from its file, which holds only its own
        // reference's result (bottom track): the GPS speeds come from that result.
        [Fact]
        public void ClassicAscii_RecordWithNoGgaResultGivesItsOwnGpsSpeeds()
        {
            var adp = new ADPInfo { GNSS = new ADPDS_GNSS[0] };
            adp.EchoIntensity.intensityList.Add(new DepthCellStruct());
            adp.Relevance.relevanceList.Add(new DepthCellStruct());
            var ping = new iFlowInfo(adp);
            ping.CurResultData = new[] { new ResultData { CellNumH = 1, Vcell = new float[4], Ecell = new float[4], QCell = new float[1], Vgps = new[] { 0.25f, 1.5f, 0f, 0f } }, null, null, null };
            var line = new FSurveyLine { DataCount = 1 };
            line.iFlowRecordList.Add(ping);
            line.CurIflowInfo = ping;
            IFlowSys.IFowTask.ParaSet.Reference = 0;
            Assert.Contains("\t1.5\t0.25\t", new ASCIIClassicData().ClassicDataOutput(line));
        }
    }
}
