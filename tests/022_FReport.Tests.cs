using System;
using System.IO;
using System.Linq;
using FCollector.DataStruct;
using FReport;
using FReport.Functions;
using FSurveyLib;
using Newtonsoft.Json;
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

        // The JSON record keeps the field names as spelled and lists the runs.
        [Fact]
        public void ExportJson_RoundTripsRuns()
        {
            var record = new ExportJson { basic = new Basic { stcd = "S1" }, obList = new System.Collections.Generic.List<Oblist> { new Oblist { filename = "L0.fts", avgMeasureFlow = "12" } } };
            string text = JsonConvert.SerializeObject(record);
            Assert.Contains("\"avgMeasureFlow\":\"12\"", text);
            var back = JsonConvert.DeserializeObject<ExportJson>(text);
            Assert.Equal("L0.fts", back.obList.Single().filename);
            Assert.Equal("S1", back.basic.stcd);
        }
    }
}
