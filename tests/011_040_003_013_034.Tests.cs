/*
 * xUnit tests check helper and hydrology routines against small inputs whose answers can be worked
 * out by hand. They cover median smoothing, Unix time conversion, random numbers, file-lock
 * detection, a developer-key check, error-report sending, cross-section area, polynomial fitting,
 * cell-velocity averaging and Excel round trips. The tests share no state. Each file-based test
 * makes its own temporary path and deletes it in a finally block, so a failed assertion leaves no
 * file behind.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using iHDataProcess;
using ResourceLibrary.Common;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Tests for the ResourceLibrary.Common helpers: smoothing, timestamps, random numbers and file
    /// locks.
    /// </summary>
    public class ResourceLibraryTests
    {
        [Fact]
        public void MedianFilterRemovesSpikeAndKeepsEdges()
        {
            // With window 3, each inner point becomes the median of itself and its two neighbours:
            // index 2 is median(5.1, 9, 5.2) = 5.2, and index 4 is median(5.2, 5.3, 20) = 5.3. The
            // first and last values are kept unchanged, so the trailing 20 survives.
            double[] depth = { 5, 5.1, 9, 5.2, 5.3, 20 };
            List<double> smoothed = DataSmoother.SmoothWithMedianFilter(depth, 3);
            Assert.Equal(new[] { 5, 5.1, 5.2, 5.3, 5.3, 20 }, smoothed);
            // An even window has no single centre, and the filter rejects it with
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => DataSmoother.SmoothWithMedianFilter(depth, 4));
        }

        [Fact]
        public void RiverBottomMedianKeepsDistanceAndSmoothsDepth()
        {
            // Only Y is filtered. The spike at index 2 becomes median(2.2, 8, 2.4) = 2.4, index 3
            // becomes median(8, 2.4, 2.5) = 2.5, and every X distance must come back untouched.
            var bottom = new List<PointF> { new PointF(0, 2), new PointF(1, 2.2f), new PointF(2, 8), new PointF(3, 2.4f), new PointF(4, 2.5f) };
            List<PointF> smoothed = DataSmoother.SmoothRiverBottomWithMedian(bottom, 3);
            Assert.Equal(bottom.Select(p => p.X), smoothed.Select(p => p.X));
            Assert.Equal(new[] { 2f, 2.2f, 2.4f, 2.5f, 2.5f }, smoothed.Select(p => p.Y));
        }

        [Fact]
        public void UnixSecondsBecomeLocalTime()
        {
            // 86400 seconds is exactly one day after the epoch, so the expected value is 2 January
            // 1970 UTC shifted to the machine's local zone.
            Assert.Equal(new DateTime(1970, 1, 2, 0, 0, 0, DateTimeKind.Utc).ToLocalTime(), TimestampHelper.FromUnixTimeSeconds(86400));
        }

        // Default lengths give a number that fits an int, starting with a non-zero digit.
        [Fact]
        public void RandomNumberWithDefaultLengthsFitsAnInt()
        {
            for (int i = 0; i < 100; i++)
            {
                // The lower bound 10000 means the number has at least five digits. The upper bound
                // shows it never overflows an int.
                Assert.InRange(RandomHelper.GetRandomNumber(), 10000, int.MaxValue);
                System.Threading.Thread.Sleep(2);   // each call seeds a new Random from the clock
            }
        }

        [Fact]
        public void FileLockedOnlyWhileAnotherHandleHoldsIt()
        {
            // GetTempFileName creates the file, so the first check sees an existing file that no
            // handle holds.
            string path = Path.GetTempFileName();
            try
            {
                Assert.False(FileOperateHelper.IsFileLocked(path));
                using (new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {
                    // FileShare.None blocks any second open, which the helper must report as
                    // locked.
                    Assert.True(FileOperateHelper.IsFileLocked(path));
                }
                // A path that does not exist is reported as not locked rather than throwing.
                Assert.False(FileOperateHelper.IsFileLocked(path + ".none"));
            }
            finally { File.Delete(path); }
        }
    }

    public class EnvirCollectorFunctionTests
    {
        [Fact]
        public void DeveloperKeyCheckRefuses()
        {
            // IFlow's own start-up check (a key beside the program, matched against this machine's
            // BIOS and disk serials from PhysicalDetect): no key is made, so it must say no.
            var check = typeof(IFlow.MainForm).Assembly.GetType("IFlow.Program").GetMethod("DetectDeveloperMode", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
            // The method is static with no parameters, so both the target and the argument list
            // are null.
            Assert.False((bool)check.Invoke(null, null));
        }
    }

    public class LoggerTests
    {
        [Fact]
        public void ReportThatIsNotSentIsNotCalledSent()
        {
            // The report's address (from the hidden-string stand-in) is no URL, so the send fails
            // and the call must say so.
            Assert.False(Logger.SendInfo.SendInfoToServer("App", "1.0", "user", "error text", "", "", "", "Windows 10", ""));
        }
    }

    public class iHDataProcessTests
    {
        [Fact]
        public void AreaCountsOnlyTheWetPartOfTheSection()
        {
            // The section is a V from bank level 5 down to 0 at distance 10. At level 5 the wet
            // part is a triangle 20 wide and 5 deep, giving 50. At 2.5 it is 10 wide and 2.5 deep,
            // giving 12.5. A level below the bed gives 0.
            double[] distance = { 0, 10, 20 };
            double[] elevation = { 5, 0, 5 };
            Assert.Equal(50, HAreaCaculate.AreaCaculate(5, elevation, distance), 6);
            Assert.Equal(12.5, HAreaCaculate.AreaCaculate(2.5, elevation, distance), 6);
            Assert.Equal(0, HAreaCaculate.AreaCaculate(-1, elevation, distance), 6);
        }

        [Fact]
        public void AreaRatingFitOfSectionGivesQuadraticCoefficients()
        {
            // A rectangular channel 4 wide beside a bank of slope 1:2: A(h) = 4h + h*h for 0 < h <= 3.
            double[] distance = { 0, 0, 4, 10 };
            // Elevation 3 at distances 0 and 0 makes a vertical wall. The bank rises 3 over 6 from
            // distance 4 to 10, so at depth h its triangle adds base 2h times h over 2, which is h
            // squared.
            double[] elevation = { 3, 0, 0, 3 };
            var h = new List<double>();
            var area = new List<double>();
            for (int n = 1; n <= 1000; n++)
            {
                // The 1000 levels run from 0.003 to 3, all inside the range where the formula
                // holds.
                h.Add(3.0 * n / 1000);
                area.Add(HAreaCaculate.AreaCaculate(h.Last(), elevation, distance));
            }
            // Coefficients come back in ascending power, so A = 0 + 4h + 1h² appears as [0, 4, 1].
            double[] coeff = HAreaCaculate.MultiLine(h.ToArray(), area.ToArray(), 1000, 2);
            Assert.Equal(3, coeff.Length);
            Assert.Equal(0, coeff[0], 6);
            Assert.Equal(4, coeff[1], 6);
            Assert.Equal(1, coeff[2], 6);
        }

        [Fact]
        public void LevelFitRecoversSlopeThatDependsOnLevel()
        {
            double[] x = { 0.2, 0.5, 0.9, 1.3, 1.6, 2.0 };
            double[] level = { 1, 3, 2, 5, 4, 6 };
            // The data are exact, with y = 0.1 + 0.9x + 0.02·level·x. The third coefficient
            // therefore multiplies level times x, and rounding to 9 places removes only
            // floating-point noise.
            double[] y = x.Select((v, i) => 0.1 + (0.9 + 0.02 * level[i]) * v).ToArray();
            double[] coeff = HAreaCaculate.MultiLine(x, y, level, x.Length, 1);
            Assert.Equal(new[] { 0.1, 0.9, 0.02 }, coeff.Select(c => Math.Round(c, 9)));
        }

        [Fact]
        public void AverageVelocityUsesValidCellsInRangeAndRating()
        {
            VelParam param = new VelParam(true) { BeamFlag = 1, Ibank = 1, Theta = 0, StartCell = 1, EndCell = 3, Coeff1 = 0.1f, Coeff2 = 2f };
            // Only cells 1 to 3 are in range. Cell 2's X value of -32768 marks it invalid, leaving
            // cells 1 and 3, and the 9f values outside the range must be ignored.
            float[] velX = { 9f, 0.3f, -32768f, 0.5f, 9f };
            float[] velY = { 9f, 0.4f, 1f, 1.2f, 9f };
            VelocityCellStruct[] cells = null;
            // The cells array is passed as null and filled by the call, one entry per input cell.
            float[] result = HFlowVelocity.AverageVelCalculate(velX, velY, param, 0, ref cells);
            Assert.Equal(5, cells.Length);
            // The mean X of the valid cells is (0.3 + 0.5) / 2 = 0.4, and the mean Y is (0.4 +
            // 1.2) / 2 = 0.8.
            Assert.Equal(0.4f, result[2], 5);
            Assert.Equal(0.8f, result[3], 5);
            // The speed is the magnitude sqrt(0.4² + 0.8²) = sqrt(0.8), and result[1] applies the
            // linear rating Coeff1 + Coeff2 · speed.
            Assert.Equal((float)Math.Sqrt(0.8), result[0], 5);
            Assert.Equal(0.1f + 2f * result[0], result[1], 5);
        }

        [Fact]
        public void SectionTableSavedToExcelReadsBack()
        {
            DataTable table = new DataTable();
            table.Columns.Add("No");
            table.Columns.Add("Distance");
            table.Columns.Add("Elevation");
            table.Rows.Add("1", "0", "5.5");
            table.Rows.Add("2", "10", "0");
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xls");
            try
            {
                Assert.True(ExcelDataProcess.DataTableToExcel(table, path, 1));
                // The header is written as a normal row, so reading back gives three rows with the
                // column names in row 0.
                DataTable read = ExcelDataProcess.ReadExcelData(path);
                Assert.Equal(3, read.Rows.Count);
                Assert.Equal("Distance", read.Rows[0][1]);
                Assert.Equal("5.5", read.Rows[1][2]);
                Assert.Equal("10", read.Rows[2][1]);
                // An empty table has nothing to write, and the call reports false.
                Assert.False(ExcelDataProcess.DataTableToExcel(new DataTable(), path, 1));
            }
            finally { File.Delete(path); }
        }

        [Fact]
        public void SheetWhoseHeaderStartsInColumnBReadsBack()
        {
            var book = new NPOI.XSSF.UserModel.XSSFWorkbook();
            var sheet = book.CreateSheet();
            string[][] rows = { new[] { "No", "Distance", "Elevation" }, new[] { "1", "0", "5.5" }, new[] { "2", "10", "0" } };
            for (int r = 0; r < rows.Length; r++)
            {
                var row = sheet.CreateRow(r);
                for (int c = 0; c < 3; c++)
                    row.CreateCell(c + 1).SetCellValue(rows[r][c]);
            }
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");
            try
            {
                using (FileStream f = File.Create(path)) book.Write(f);
                DataTable read = null;
                // A failed read shows a message box, so the read runs apart and is given a time.
                var reader = new System.Threading.Thread(() => read = ExcelDataProcess.ReadExcelData(path)) { IsBackground = true };
                reader.Start();
                Assert.True(reader.Join(20000));
                Assert.Equal(3, read.Rows.Count);
                // Column A is read back as an empty column 0, so each value keeps its sheet
                // position and "Distance" lands at index 2.
                Assert.Equal("Distance", read.Rows[0][2]);
                Assert.Equal("5.5", read.Rows[1][3]);
            }
            finally { File.Delete(path); }
        }

        [Fact]
        public void CalibrationSheetFillsBlankMonthAndDayFromRowAbove()
        {
            DataTable table = new DataTable();
            foreach (string name in new[] { "Month", "Day", "Time", "Level", "Rep", "Avg" }) table.Columns.Add(name);
            table.Rows.Add("3", "5", "08:30:15", "2.5", "0.8", "0.7");
            // Blank month and day cells take 3 and 5 from the row above, and the year is the
            // current one.
            table.Rows.Add("", "", "09:00:00", "2.6", "0.9", "0.75");
            // The time "bad" cannot be parsed, so this row is dropped and only two records remain.
            table.Rows.Add("4", "1", "bad", "2.7", "1.0", "0.8");
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");
            try
            {
                Assert.True(ExcelDataProcess.DataTableToExcel(table, path, 0));
                List<MergedData> data = ExcelDataProcess.ReadAndProcessExcelData(path);
                Assert.Equal(2, data.Count);
                Assert.Equal(new DateTime(DateTime.Now.Year, 3, 5, 9, 0, 0), data[1].MergedDateTime);
                Assert.Equal(8 * 3600 + 30 * 60 + 15, data[0].Time);   // seconds into the day
                // Row numbers count from 1 with the header as row 1, so the second data row is row
                // 3.
                Assert.Equal(3, data[1].RowNumber);
                // RepresentativeFlowVelocity comes from the Rep column of that row.
                Assert.Equal(0.9, data[1].RepresentativeFlowVelocity, 6);
            }
            finally { File.Delete(path); }
        }
    }
}
