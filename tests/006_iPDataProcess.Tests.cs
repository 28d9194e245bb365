/*
 * Runs the velocity extraction and the control-point flow calculation on made-up pings, then
 * checks two parameter dialogs. Ping builds a ping whose east velocity grows by 0.1 m/s per cell,
 * so the velocity at any depth can be worked out from the cell index. Extract sends four such
 * pings through a DataCalculator that averages them two at a time. The calculation tests run
 * brateZaManager_DataCalculate on a BackgroundWorker and wait up to 30 s for it to complete. They
 * then read the manager's results, its ExtractAVGDataList or the worker's error. The dialog tests
 * call Load handlers through reflection, or show the dialogs modally and inspect their pages.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using iPCollector.DataStruct;
using iPDataProcess.Controls.MDIParam;
using iPDataProcess.Function;
using Xunit;

namespace Tests
{
    public class iPDataProcessTests
    {
        // One ping: 20 cells of 0.5 m from 1.0 m, 10 m deep on all beams; east velocity 0.1 m/s per cell
        // (cell 0: 0.1, cell 8: 0.9, ...), north 0; boat velocity east 0.6, north 0.8.
        internal static ORIDATA Ping(double lat, double lon, int second)
        {
            ORIDATA ping = new ORIDATA();
            // WN is the cell count. EnuSpeedArray below holds four values per cell, so its length
            // is WN × 4.
            ping.WN = 20;
            ping.WS = 0.5f;
            ping.DF = 1.0f;
            ping.Hmean = 10f;
            ping.Depth = new float[] { 10f, 10f, 10f, 10f };
            // The first two values are the boat's east and north velocity. Its speed is sqrt(0.6²
            // + 0.8²) = 1.0, and atan(0.8 / 0.6) = 53.13 degrees, the values the extraction tests
            // expect.
            ping.Vearth = new float[] { 0.6f, 0.8f, 0f, 0f };
            ping.EnuSpeedArray = new float[20 * 4];
            for (int cell = 0; cell < 20; cell++)
            {
                // Only index cell × 4 (east) is set; north and the other two components stay 0.
                // Cell k then starts at 1.0 + 0.5k m with east velocity 0.1 × (k + 1): cell 8
                // starts at 5.0 m and reads 0.9.
                ping.EnuSpeedArray[cell * 4] = 0.1f * (cell + 1);
            }
            ping.Latitude = lat;
            ping.Longitude = lon;
            // Only the second changes between pings, so a group's ObserveTime shows which ping
            // timed it.
            ping.RTCTime = new DateTime(2024, 5, 1, 8, 0, second);
            return ping;
        }

        /// <summary>
        /// Four pings at the same position, seconds 0 to 3, with PingNum 2, make two groups of two.
        /// cacuType selects the method: 0, 1 and 2 are the three-, five- and six-point methods
        /// asserted below.
        /// </summary>
        private static PostResultData[] Extract(int cacuType)
        {
            brateZaManager manager = new brateZaManager();
            manager.extractSet.CacuType = cacuType;
            manager.extractSet.PingNum = 2;
            DataCalculator calculator = new DataCalculator(manager);
            ORIDATA[] pings = Enumerable.Range(0, 4).Select(i => Ping(30.0, 114.0, i)).ToArray();
            return calculator.CaculateData(manager.extractSet, pings);
        }

        [Fact]
        public void VelocityExtraction_ThreePointMethod_TakesSurfaceHalfDepthAndBottom()
        {
            PostResultData[] results = Extract(0);

            // four pings averaged by two give two groups, timed by the last ping of each
            Assert.Equal(2, results.Length);
            // The second group holds pings 2 and 3, so its id is 2 and its time is second 3.
            PostResultData r = results[1];
            Assert.Equal(2, r.DataGroupId);
            Assert.Equal(new DateTime(2024, 5, 1, 8, 0, 3), r.ObserveTime);
            Assert.Equal(0.1, r.Vel0, 2);      // cell 0 (surface)
            Assert.Equal(0.9, r.Vel0_5, 2);    // 5.0 m lies in cell 8
            Assert.Equal(1.7, r.Vel, 2);       // last cell above 0.94 of the depth
            // 0.9 is the mean of the cell velocities 0.1 to 1.7, that is cells 0 to 16: (0.1 +
            // 1.7) / 2.
            Assert.Equal(0.9, r.PingAvgVel, 2);
            Assert.Equal(1.0, r.ShipVel, 2);
            Assert.Equal(53.13, r.ShipDir, 2);
            // Every beam depth and Hmean are 10 m in Ping.
            Assert.Equal(10.0, r.WaterDepth, 2);
        }

        [Fact]
        public void VelocityExtraction_FiveAndSixPointMethods_FillTheirLayers()
        {
            // Depth d m falls in cell (d − 1.0) / 0.5. So 0.2 of 10 m is cell 2 and reads 0.3, 0.6
            // is cell 10 and reads 1.1, and 0.8 is cell 14 and reads 1.5.
            PostResultData five = Extract(1)[0];
            Assert.Equal(0.1, five.Vel0, 2);
            Assert.Equal(0.3, five.Vel0_2, 2);
            // The five-point method fills no 0.4 layer, so that value keeps its default of 0.
            Assert.Equal(0f, five.Vel0_4);
            Assert.Equal(1.1, five.Vel0_6, 2);
            Assert.Equal(1.5, five.Vel0_8, 2);
            Assert.Equal(1.7, five.Vel, 2);
            Assert.Equal(0.9, five.PingAvgVel, 2);
            Assert.Equal(1.0, five.ShipVel, 2);

            PostResultData six = Extract(2)[0];
            Assert.Equal(0.3, six.Vel0_2, 2);
            // The six-point method adds the 0.4 layer: 4.0 m is cell 6, which reads 0.7.
            Assert.Equal(0.7, six.Vel0_4, 2);
            Assert.Equal(1.1, six.Vel0_6, 2);
            Assert.Equal(1.5, six.Vel0_8, 2);
            Assert.Equal(1.7, six.Vel, 2);
            Assert.Equal(1.0, six.ShipVel, 2);
        }

        [Fact]
        public void Calculation_WithControlPoints_KeepsOnlyPingsWithinTheRadius()
        {
            brateZaManager manager = new brateZaManager();
            iPSurveyLine line = new iPSurveyLine();
            line.oriData.Add(Ping(30.0, 114.0, 0));
            line.oriData.Add(Ping(30.0002, 114.0, 1));   // about 22 m north
            line.oriData.Add(Ping(30.01, 114.0, 2));     // about 1.1 km north
            manager.AddLines(new[] { line });
            // The single control point sits exactly at the first ping's position.
            brateZaPoint center = new brateZaPoint(true);
            center.B = 30.0;
            center.L = 114.0;
            manager.CurParaSet.CtrlPoints.Add(center);
            manager.CurParaSet.UseCtrlPoint = true;
            // With a 100 m radius, the ping 22 m away is kept and the one 1.1 km away is dropped.
            manager.CurParaSet.CtrlRange = 100f;

            DataCalculator calculator = new DataCalculator(manager);
            // Progress reporting is enabled because BackgroundWorker refuses ReportProgress calls
            // on a worker that does not allow them.
            BackgroundWorker worker = new BackgroundWorker { WorkerReportsProgress = true };
            worker.DoWork += calculator.brateZaManager_DataCalculate;
            using (ManualResetEvent done = new ManualResetEvent(false))
            {
                worker.RunWorkerCompleted += (s, e) => done.Set();
                worker.RunWorkerAsync();
                // The 30 s limit makes a hung calculation fail the test instead of blocking the
                // run.
                Assert.True(done.WaitOne(30000));
            }

            List<PostResultData> results = manager.DataOutPut.resultData;
            Assert.Equal(2, results.Count);
            // The surviving results are the pings at seconds 0 and 1; the far ping at second 2 is
            // gone.
            Assert.Equal(new[] { 0, 1 }, results.Select(r => r.ObserveTime.Second).ToArray());
        }

        // The first selected line has no ping within the control points' radius: the layer averages are still
        // worked out from the line that has pings.
        [Fact]
        public void Calculation_WithControlPoints_EmptyFirstLine_StillAveragesLayers()
        {
            brateZaManager manager = new brateZaManager();
            iPSurveyLine far = new iPSurveyLine(), near = new iPSurveyLine();
            // The far line comes first, so the calculation meets an empty line before one with
            // pings.
            far.oriData.Add(Ping(30.01, 114.0, 0));      // about 1.1 km north
            near.oriData.Add(Ping(30.0, 114.0, 1));
            manager.AddLines(new[] { far, near });
            brateZaPoint center = new brateZaPoint(true);
            center.B = 30.0;
            center.L = 114.0;
            manager.CurParaSet.CtrlPoints.Add(center);
            manager.CurParaSet.UseCtrlPoint = true;
            manager.CurParaSet.CtrlRange = 100f;

            BackgroundWorker worker = new BackgroundWorker { WorkerReportsProgress = true };
            worker.DoWork += new DataCalculator(manager).brateZaManager_DataCalculate;
            using (ManualResetEvent done = new ManualResetEvent(false))
            {
                worker.RunWorkerCompleted += (s, e) => done.Set();
                worker.RunWorkerAsync();
                Assert.True(done.WaitOne(30000));
            }

            Assert.NotEmpty(manager.ExtractAVGDataList);
        }

        // A fixed control point passed by a line of 10 cells and then by one of 20: averaging the pings fails on
        // the shorter one, and the worker ends with that error, not as a success.
        [Fact]
        public void Calculation_FailingOnTheData_EndsWithTheError()
        {
            brateZaManager manager = new brateZaManager();
            iPSurveyLine shortLine = new iPSurveyLine(), longLine = new iPSurveyLine();
            ORIDATA tenCells = Ping(30.0, 114.0, 0);
            // A 10-cell ping with a matching 40-value array stands beside 20-cell pings at the
            // same point, so the two lines disagree in cell count.
            tenCells.WN = 10;
            tenCells.EnuSpeedArray = new float[10 * 4];
            shortLine.oriData.Add(tenCells);
            longLine.oriData.Add(Ping(30.0, 114.0, 1));
            manager.AddLines(new[] { shortLine, longLine });
            brateZaPoint center = new brateZaPoint(true);
            center.B = 30.0;
            center.L = 114.0;
            manager.CurParaSet.CtrlPoints.Add(center);
            manager.CurParaSet.UseCtrlPoint = true;
            // With FixedPoint also set, both lines' pings at the point are averaged together,
            // which is where the cell counts clash.
            manager.CurParaSet.FixedPoint = true;
            manager.CurParaSet.CtrlRange = 100f;

            BackgroundWorker worker = new BackgroundWorker { WorkerReportsProgress = true };
            worker.DoWork += new DataCalculator(manager).brateZaManager_DataCalculate;
            Exception error = null;
            using (ManualResetEvent done = new ManualResetEvent(false))
            {
                // BackgroundWorker hands an exception thrown in DoWork to RunWorkerCompleted as
                // e.Error, so it is captured here for the check below.
                worker.RunWorkerCompleted += (s, e) => { error = e.Error; done.Set(); };
                worker.RunWorkerAsync();
                Assert.True(done.WaitOne(30000));
            }

            Assert.IsType<IndexOutOfRangeException>(error);
        }

        // The parameter dialog, given the manager as its sibling dialogs are, shows the manager's settings on Load
        // and writes them back unchanged.
        [Fact]
        public void ParaSetForm_LoadThenGetParam_KeepsTheManagersSettings()
        {
            brateZaManager manager = new brateZaManager();
            manager.CurParaSet.Draught = 2.5f;
            using (var form = new iPDataProcess.Controls.SystemSet.ParaSetForm(manager))
            {
                // The form is never shown, so its Load handler is called directly to fill the
                // controls from the manager.
                form.GetType().GetMethod("ParaSetForm_Load", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(form, new object[] { form, EventArgs.Empty });
                // GetParam writes the controls back into manager.CurParaSet. The Draught check
                // after disposal shows the value survived the round trip unchanged.
                form.GetParam();
            }
            Assert.Equal(2.5f, manager.CurParaSet.Draught);
        }

        // The extraction and file-process dialogs hold their pages as forms in tabs: shown modal, as the
        // main window shows them, the pages take clicks.
        [Fact]
        public void ModalDialogs_PagesAreUsable()
        {
            var dialogs = new System.Windows.Forms.Form[] { new iPDataProcess.Controls.SystemSet.DataExtractForm(new brateZaManager(), 0),
                new iPDataOutput.Controls.FileProcessForm(iPDataOutput.Function.FileFunc.Cut) };
            foreach (var dialog in dialogs)
                using (dialog)
                {
                    bool[] usable = null;
                    // BeginInvoke queues the check until the modal loop is running and the dialog
                    // is on screen. Closing the dialog lets ShowDialog return.
                    dialog.Shown += (s, e) => dialog.BeginInvoke(() =>
                    {
                        // Collects Enabled for each Form hosted inside each tab page of the
                        // dialog's single TabControl.
                        usable = dialog.Controls.OfType<System.Windows.Forms.TabControl>().Single().TabPages.Cast<System.Windows.Forms.TabPage>()
                            .SelectMany(t => t.Controls.OfType<System.Windows.Forms.Form>()).Select(page => page.Enabled).ToArray();
                        dialog.Close();
                    });
                    dialog.ShowDialog();
                    // NotEmpty fails when no page form was found, which would otherwise let
                    // Assert.All pass on an empty array.
                    Assert.NotEmpty(usable);
                    Assert.All(usable, Assert.True);
                }
        }
    }
}
