using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Drawing;
using FCollector.Controls;
using FCollector.DataStruct;
using FCollector.Functions;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using solviRio;
using solviRio.SystemSet;
using iHCollector.Controls;
using iHCollector.DataStruct;
using Xunit;

namespace Tests
{
    public class SolviRioTests
    {
        // The calibration reads every measured speed through FlowSpeedProcess before the fit:
        // three significant figures from 1 up, two below 1, zero gives "". A double's exponent
        // form, as its ToString prints a small value, reads the same.
        [Theory]
        [InlineData("1.5", "1.50")]
        [InlineData("12.345", "12.3")]
        [InlineData("0.0456", "0.046")]
        [InlineData("4.56E-02", "0.046")]
        [InlineData("0", "")]
        public void Calibration_rounds_speeds_before_the_fit(string input, string expected)
        {
            var form = (CalibrationForm)FormatterServices.GetUninitializedObject(typeof(CalibrationForm));
            Assert.Equal(expected, form.FlowSpeedProcess(input));
        }

        // Calibration mode 3 fits y = a0 + (a1 + b*level)*x through the same call CalibrationForm makes.
        [Fact]
        public void Calibration_level_fit_recovers_coefficients()
        {
            double[] x = { 0.2, 0.5, 0.9, 1.3, 1.7 };
            double[] level = { 1.0, 2.0, 1.5, 3.0, 2.5 };
            double[] y = new double[x.Length];
            for (int i = 0; i < x.Length; i++) y[i] = 0.05 + (0.9 + 0.02 * level[i]) * x[i];
            double[] c = iHDataProcess.HAreaCaculate.MultiLine(x, y, level, x.Length, 1);
            Assert.Equal(0.05, c[0], 6);
            Assert.Equal(0.9, c[1], 6);
            Assert.Equal(0.02, c[2], 6);
        }

        // The velocity calibration rounds every fitted speed through FlowSpeedProcess before its
        // statistics: two significant figures below 1, and zero reads back as "0.00".
        [Theory]
        [InlineData("0.3", "0.30")]
        [InlineData("0.05", "0.050")]
        [InlineData("-0.3", "-0.30")]
        [InlineData("0", "0.00")]
        public void VelCalculation_rounds_speeds_below_one_to_two_figures(string input, string expected)
        {
            var form = (VelCaculateForm)FormatterServices.GetUninitializedObject(typeof(VelCaculateForm));
            Assert.Equal(expected, form.FlowSpeedProcess(input));
        }

        private static PlotViewer Viewer(BaseGraphViewer view)
        {
            return (PlotViewer)typeof(BaseGraphViewer).GetField("plotViewer1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
        }

        // Hovering a chart raises its viewer's tooltip event with the data position: each chart
        // view of the line fills the tooltip from it.
        [Theory]
        [InlineData(typeof(FlowDataForm))]
        [InlineData(typeof(DepthForm))]
        [InlineData(typeof(EchoForm))]
        [InlineData(typeof(SpeedContourForm))]
        [InlineData(typeof(TimeVelocityForm))]
        public void ChartViews_AnswerTheirViewersTooltip(Type viewType)
        {
            using (var view = (BaseGraphViewer)Activator.CreateInstance(viewType))
            {
                var tooltip = (Delegate)typeof(PlotViewer).GetField("m_TooltipChanged", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Viewer(view));
                Assert.Contains(tooltip?.GetInvocationList() ?? new Delegate[0], d => d.Target == view);
            }
        }

        // The flow chart's tooltip at x = 1.2 names ensemble 1 and its total flow.
        [Fact]
        public void FlowChart_TooltipNamesTheEnsembleUnderThePointer()
        {
            var line = new HSurveyLine();
            line.CurHflowInfo = new HFlowInfo();
            using (var view = new FlowDataForm(line))
            {
                var flow = (System.Collections.Generic.List<PointF>)typeof(FlowDataForm).GetField("flowData", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
                flow.AddRange(new[] { new PointF(0, 10), new PointF(1.5f, 12), new PointF(3, 11) });
                var tooltip = (Delegate)typeof(PlotViewer).GetField("m_TooltipChanged", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Viewer(view));
                tooltip?.DynamicInvoke(new PointF(1.2f, 11));
                Assert.Equal(2, Viewer(view).ToolMsgList.Count);
                Assert.Equal("1", Viewer(view).ToolMsgList[0].Data);
            }
        }

        private static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, args);
        }

        /// <summary>
        /// Batch output as the program runs it: a .hbf (Sheet1: date, time, a ping as hex, bank;
        /// header row first) read as the scan button reads it, then exported into the template
        /// shipped beside the program. Returns the written Sheet1.
        /// </summary>
        private static ISheet BatchOutput(params string[] pings)
        {
            if (IFlowSys.IFowTask == null) IFlowSys.IFowTask = new iFlowTask();
            string dir = Path.Combine(Path.GetTempPath(), "iflowh-batch-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                string hbf = Path.Combine(dir, "in.hbf"), xlsx = Path.Combine(dir, "out.xlsx");
                var input = new XSSFWorkbook();
                ISheet rows = input.CreateSheet("Sheet1");
                rows.CreateRow(0).CreateCell(0).SetCellValue("Date");
                for (int i = 1; i <= pings.Length; i++)
                {
                    IRow row = rows.CreateRow(i);
                    row.CreateCell(0).SetCellValue(new DateTime(2024, 5, 17));
                    row.CreateCell(1).SetCellValue(new DateTime(2024, 5, 17, 10, 30, i));
                    row.CreateCell(2).SetCellValue(pings[i - 1]);
                    row.CreateCell(3).SetCellValue("1");
                }
                using (var fs = new FileStream(hbf, FileMode.Create)) input.Write(fs);

                using (var form = new DataProcessingForm())
                using (var dlg = new SaveFileDialog { FileName = xlsx })
                {
                    XSSFWorkbook read = new XSSFWorkbook(new FileStream(hbf, FileMode.Open, FileAccess.Read), false);
                    Call(form, "DataRead", read, read.GetSheet("Sheet1"));
                    Call(form, "ProcessDataSynchronously", dlg);
                }
                using (var fs = File.OpenRead(xlsx))
                    return new XSSFWorkbook(fs).GetSheet("Sheet1");
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        private static readonly string Ping = BitConverter.ToString(Pd0.Ensemble(new byte[59], Pd0.VariableLeader(40))).Replace("-", "");

        // Batch output: the template's header rows stay, each ping gives a row.
        [Fact]
        public void BatchOutput_WritesTheHbfPingsIntoTheShippedTemplate()
        {
            ISheet sheet = BatchOutput(Ping, Ping);
            Assert.Equal("Time", sheet.GetRow(0).GetCell(0).StringCellValue);
            Assert.Equal("mm/s", sheet.GetRow(1).GetCell(10).StringCellValue);
            Assert.Equal("Vx1", sheet.GetRow(0).GetCell(13).StringCellValue);
            for (int r = 2; r <= 3; r++)
            {
                Assert.Equal("1", sheet.GetRow(r).GetCell(1).StringCellValue);
                Assert.Equal("4.0", sheet.GetRow(r).GetCell(8).StringCellValue);
            }
        }

        // Batch output: a record that gives no flow (here one that is not a PD0 ensemble) takes
        // no row, and the records after it are still written.
        [Fact]
        public void BatchOutput_KeepsThePingsAfterARecordWithNoFlow()
        {
            ISheet sheet = BatchOutput(Ping, "7F7F0C00" + new string('0', 24), Ping);
            for (int r = 2; r <= 3; r++)
            {
                Assert.Equal("1", sheet.GetRow(r).GetCell(1).StringCellValue);
                Assert.Equal("4.0", sheet.GetRow(r).GetCell(8).StringCellValue);
            }
        }
    }
}
