using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using FSurvey.Controls.MDIChild;
using FSurvey.Controls;
using FSurvey.Controls.SamplingDataForm;
using FCollector.DataStruct;
using Xunit;

namespace Tests
{
    public class FSurveyTests
    {
        // The PD3/PD4 panels blank a depth or velocity when the profiler sends its "no value" marker.
        [Fact]
        public void PDDataForm_IsValid_RefusesOnlyTheNoValueMarker()
        {
            // The rule needs no window: the form's constructor (designer, task hooks) is skipped.
            var form = (PDDataForm)FormatterServices.GetUninitializedObject(typeof(PDDataForm));
            Assert.False(form.IsValid(327.68f));
            Assert.False(form.IsValid(-327.68f));
            Assert.True(form.IsValid(327.67f));
            Assert.True(form.IsValid(0f));
        }

        // Opening a PD file on the PD panel first takes the file's output type from its frames:
        // a binary frame whose checksum holds gives its type, the "$PDRDI" text gives type 6.
        [Fact]
        public void PDFile_type_is_read_from_its_frames()
        {
            string path = System.IO.Path.GetTempFileName();
            try
            {
                byte[] frame = new byte[47];
                frame[0] = 125;
                for (int i = 1; i < 45; i++) frame[i] = (byte)i;
                ushort crc = FCollector.Functions.FMath.rdiExamine(frame, 0, 45);
                frame[45] = (byte)crc;
                frame[46] = (byte)(crc >> 8);
                System.IO.File.WriteAllBytes(path, new byte[] { 1, 2, 3 }.Concat(frame).ToArray());
                Assert.Equal(4, FCollector.Files.NativeADP.DecodeADCPType(path));

                frame[46] ^= 0xFF;
                System.IO.File.WriteAllBytes(path, frame);
                Assert.NotEqual(4, FCollector.Files.NativeADP.DecodeADCPType(path));

                System.IO.File.WriteAllText(path, "$PDRDI,1,2,3>");
                Assert.Equal(6, FCollector.Files.NativeADP.DecodeADCPType(path));
            }
            finally
            {
                System.IO.File.Delete(path);
            }
        }

        // The chart property dialog offers the settings the chart has: ranges always, colour range
        // except on the speed profile, vector style on ship-track and layer charts, layers on the layer chart.
        [Theory]
        [InlineData(ImageCategory.SpeedProfile, 2)]
        [InlineData(ImageCategory.SpeedContour, 3)]
        [InlineData(ImageCategory.StickShip, 4)]
        [InlineData(ImageCategory.StratifyVel, 5)]
        public void PropertyForm_OffersTheChartsSettings(ImageCategory category, int options)
        {
            using (var form = new PropertyForm(new PropertyData(), new PropertyData(), category))
            {
                var tree = form.Controls.OfType<TreeView>().Single();
                Assert.Equal(options, tree.Nodes[0].Nodes.Count);
            }
        }

        // The vertical-beam sampling table opened on a line (before its window exists) shows a row a
        // sample; a beam whose value is the "no value" marker shows 0, not the row above's value.
        [Fact]
        public void VelSampling_ShowsTheLineItIsOpenedOn()
        {
            // Header word, then each beam's two samples in turn as hundredths; the last value is the marker.
            byte[] data = new byte[18];
            System.BitConverter.GetBytes((short)0x0800).CopyTo(data, 0);
            short[] values = { 110, 120, 120, 130, 130, 140, 140, -32768 };
            for (int i = 0; i < values.Length; i++)
                System.BitConverter.GetBytes(values[i]).CopyTo(data, 2 + 2 * i);
            var adp = new ADPInfo();
            Assert.True(adp.VerSampling.Analysis(data));
            var line = new FSurveyLine { CurIflowInfo = new iFlowInfo(adp) };
            using (var form = new VelSamplingForm(line))
            {
                var rows = form.dataViewer1.Rows.Cast<DataGridViewRow>().ToList();
                Assert.Equal(2, rows.Count);
                Assert.Equal(new object[] { "1.10", "1.20", "1.30", "1.40" }, rows[0].Cells.Cast<DataGridViewCell>().Skip(1).Select(c => c.Value));
                Assert.Equal(new object[] { "1.20", "1.30", "1.40", "0" }, rows[1].Cells.Cast<DataGridViewCell>().Skip(1).Select(c => c.Value));
            }
        }

        // On connect the GPS table is rebuilt from the line's records: a record without raw data is
        // passed over and the records after it are still listed.
        [Fact]
        public void GPSTable_OnConnect_ListsTheRecordsAfterOneWithoutData()
        {
            var line = new FSurveyLine();
            line.iFlowRecordList.Add(new iFlowInfo(new ADPInfo()));
            line.iFlowRecordList.Add(new iFlowInfo());
            line.iFlowRecordList.Add(new iFlowInfo(new ADPInfo()));
            using (var form = new FSurvey.GPSTableForm(line))
            {
                typeof(FSurvey.GPSTableForm).GetMethod("IFowTask_OnSurveyStatusChange", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(form, new object[] { FCollector.Functions.SurveyStatusType.SConnect });
                Assert.Equal(2, form.dataViewer1.Rows.Count);
            }
        }

        // The bottom view switched to correlation or to beam speed draws each beam's line through the
        // ping's layer correlations or layer velocities, as the echo view does with the bottom echoes.
        [Fact]
        public void BottomForm_CorrelationAndSpeedViewsDrawTheLayers()
        {
            byte[] leader = new byte[59];
            leader[9] = 2;                                            // two cells
            var adp = new ADPInfo { FixedLeader = new ADPDS_Fix_FixLeader(leader) };
            Assert.True(adp.FixedLeader.Analysis());
            adp.BottomEchoIntensity.versiontype = adp.Relevance.versiontype = adp.RelativeVelocity.versiontype = Versiontype.Ver;
            Assert.True(adp.BottomEchoIntensity.Analysis(new byte[] { 0x01, 0x06, 10, 20, 30, 40, 50, 60, 70, 80 }));
            Assert.True(adp.Relevance.Analysis(new byte[] { 0x00, 0x02, 11, 21, 31, 41, 51, 61, 71, 81 }));
            byte[] speed = new byte[18];
            System.BitConverter.GetBytes((short)256).CopyTo(speed, 0);
            System.BitConverter.GetBytes((short)500).CopyTo(speed, 2);         // layer 1, beam 1: 0.5
            System.BitConverter.GetBytes((short)-1500).CopyTo(speed, 10);      // layer 2, beam 1: -1.5
            Assert.True(adp.RelativeVelocity.Analysis(speed));
            var ping = new iFlowInfo(adp);
            ping.CurResultData = Enumerable.Range(0, 4).Select(r => new ResultData()).ToArray();
            var line = new FSurveyLine { CurIflowInfo = ping };
            using (var form = new FSurvey.BottomForm(line))
            {
                System.IntPtr handle = form.Handle;                   // beam lines are added on the window's thread
                var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
                var lines = (System.Collections.Generic.List<FCollector.Controls.DisplayBaseData>)typeof(FSurvey.BottomForm).GetField("allDisplayData", flags).GetValue(form);
                typeof(FSurvey.BottomForm).GetMethod("tslCorr_Click", flags).Invoke(form, new object[] { null, System.EventArgs.Empty });
                Assert.Equal(new[] { 11f, 51f }, ((FCollector.Controls.DisplayLineData)lines[0]).Data.Select(p => p.X));
                typeof(FSurvey.BottomForm).GetMethod("tslBeamSpeed_Click", flags).Invoke(form, new object[] { null, System.EventArgs.Empty });
                Assert.Equal(new[] { 0.5f, -1.5f }, ((FCollector.Controls.DisplayLineData)lines[0]).Data.Select(p => p.X));
            }
        }

        // With surface cells the bottom view draws each cell at its own depth below them; a ping with more
        // bottom layers than depths draws the layers that have one instead of throwing.
        [Fact]
        public void BottomForm_DrawsTheCellsBelowTheSurfaceCells()
        {
            int kpFlag = FCollector.DataStruct.IFlowSys.IFowTask.ParaSet.KPFlag;
            try
            {
                byte[] leader = new byte[59];
                leader[9] = 1;                                        // one main cell
                leader[32] = 100;                                     // first cell at 1 m
                var adp = new ADPInfo { FixedLeader = new ADPDS_Fix_FixLeader(leader) };
                Assert.True(adp.FixedLeader.Analysis());
                adp.SurfaceLeader = new ADPDS_SurfaceLeader();
                Assert.True(adp.SurfaceLeader.Analysis(new byte[] { 16, 0, 1, 10, 0, 50, 0, 0, 0, 0, 0 }));   // one surface cell at 0.5 m
                adp.BottomEchoIntensity.versiontype = Versiontype.Ver;
                Assert.True(adp.BottomEchoIntensity.Analysis(new byte[] { 0x01, 0x06, 10, 20, 30, 40, 50, 60, 70, 80 }));
                var ping = new iFlowInfo(adp);
                ping.CurResultData = Enumerable.Range(0, 4).Select(r => new ResultData()).ToArray();
                var line = new FSurveyLine { CurIflowInfo = ping };
                using (var form = new FSurvey.BottomForm(line))
                {
                    System.IntPtr handle = form.Handle;               // beam lines are added on the window's thread
                    var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
                    var lines = (System.Collections.Generic.List<FCollector.Controls.DisplayBaseData>)typeof(FSurvey.BottomForm).GetField("allDisplayData", flags).GetValue(form);
                    typeof(FSurvey.BottomForm).GetMethod("tslEcho_Click", flags).Invoke(form, new object[] { null, System.EventArgs.Empty });
                    Assert.Equal(new[] { new System.Drawing.PointF(10, ping.DepthList[1]) }, ((FCollector.Controls.DisplayLineData)lines[0]).Data);
                }
            }
            finally { FCollector.DataStruct.IFlowSys.IFowTask.ParaSet.KPFlag = kpFlag; }
        }

        // The vertical speed contour built on a line whose second ping reports a negative bottom after
        // a first ping without a valid one draws it at the surface instead of throwing.
        [Fact]
        public void VerticalSpeedContour_DrawsANegativeBottomAfterAnInvalidOne()
        {
            var line = new FSurveyLine();
            foreach (float bottom in new[] { float.NaN, -1f, 3f })
            {
                byte[] fixedLeader = new byte[59];
                fixedLeader[9] = 1;                                   // one cell
                var adp = new ADPInfo { FixedLeader = new ADPDS_Fix_FixLeader(fixedLeader) };
                Assert.True(adp.FixedLeader.Analysis());
                var ping = new iFlowInfo(adp);
                ping.CurResultData = Enumerable.Range(0, 4).Select(r => new ResultData { Dtop = 0.5f, Dbottom = bottom, Hmean = 4f }).ToArray();
                line.iFlowRecordList.Add(ping);
            }
            using (var form = new FSurvey.VerticalSpeedContourForm())
            {
                form.CurrentLineChange(line);
            }
        }

        // The record export to a spreadsheet file writes the columns picked in the right-hand list: with
        // PingNum picked, the file holds its header and the ping's number.
        [Fact]
        public void RecordExport_ToXls_WritesThePickedColumn()
        {
            var ping = new iFlowInfo(new ADPInfo());
            ping.CurResultData = Enumerable.Range(0, 4).Select(r => new ResultData { PingNum = 7 }).ToArray();
            Assert.Equal(new[] { "序号", "7" }, ExportXls(ping, "PingNum"));
        }

        // A record read back from its file holds only its own reference's result (bottom track here):
        // the GPS east speed column takes it from there when the GGA slot is empty.
        [Fact]
        public void RecordExport_ToXls_GpsSpeedOfARecordWithNoGgaResult()
        {
            var ping = new iFlowInfo(new ADPInfo());
            ping.CurResultData = new[] { new ResultData { Vgps = new[] { 0f, 1.5f, 0f, 0f } }, null, null, null };
            FCollector.DataStruct.IFlowSys.IFowTask.ParaSet.Reference = 0;
            Assert.Equal(new[] { "东向速度", "1.5" }, ExportXls(ping, "Vgps1"));
        }

        // The same record in the classic (.dat) export: its GPS east and north speeds, then its distance.
        [Fact]
        public void ClassicExport_GpsSpeedsOfARecordWithNoGgaResult()
        {
            var adp = new ADPInfo { GNSS = new ADPDS_GNSS[0] };
            adp.EchoIntensity.intensityList.Add(new DepthCellStruct());
            adp.Relevance.relevanceList.Add(new DepthCellStruct());
            var ping = new iFlowInfo(adp);
            ping.CurResultData = new[] { new ResultData { CellNumH = 1, Vcell = new float[4], Ecell = new float[4], QCell = new float[1], Vgps = new[] { 0.25f, 1.5f, 0f, 0f } }, null, null, null };
            var line = new FSurveyLine { DataCount = 1 };
            line.iFlowRecordList.Add(ping);
            line.CurIflowInfo = ping;
            FCollector.DataStruct.IFlowSys.IFowTask.ParaSet.Reference = 0;
            using (var form = new FSurvey.SurveysExportForm(new string[0]))
                Assert.Contains(",1.500,0.250,0.000,", form.ClassicDataOutput(new System.Collections.Generic.List<int>(), line));
        }

        // Runs the record export of a one-ping line with the one column picked; gives the file's lines.
        private static string[] ExportXls(iFlowInfo ping, string column)
        {
            var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
            // Mono's file dialog opens next time in the folder used here: the desktop, where it opens anyway.
            string path = System.IO.Path.Combine(System.IO.Directory.CreateDirectory(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop)).FullName, System.Guid.NewGuid() + ".xls");
            var line = new FSurveyLine { DataCount = 1 };
            line.iFlowRecordList.Add(ping);
            // The window runs on a thread of its own, so pumping its messages leaves the other tests' windows alone.
            var window = new System.Threading.Thread(() =>
            {
                using (var form = new FSurvey.SurveysExportForm(new string[0]))
                using (var timer = new Timer { Interval = 200 })
                {
                    typeof(FSurvey.SurveysExportForm).GetField("fSurveyLine", flags).SetValue(form, line);
                    var modes = (ListBox)typeof(FSurvey.SurveysExportForm).GetField("listBoxMode", flags).GetValue(form);
                    modes.Items.Add(((ComboxItem[])typeof(FSurvey.SurveysExportForm).GetField("dataList", flags).GetValue(form)).Single(c => c.Name == column));
                    modes.SelectedIndex = 0;
                    System.IntPtr handle = form.Handle;                   // the export asks for the file on the window's thread
                    var open = Application.OpenForms.Cast<Form>().ToList();
                    timer.Tick += (s, e) =>
                    {
                        foreach (Form dialog in Application.OpenForms.Cast<Form>().Except(open).Where(f => f != form).ToList())
                        {
                            var controls = All(dialog).ToList();
                            controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                            controls.OfType<Button>().First(b => b.Text.Replace("&", "") == "Save").PerformClick();
                        }
                    };
                    timer.Start();
                    var export = new System.Threading.Thread(() => typeof(FSurvey.SurveysExportForm).GetMethod("ExportRecords", flags).Invoke(form, null));
                    export.Start();
                    for (int i = 0; export.IsAlive && i < 3000; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
                }
            });
            window.Start();
            window.Join();
            try
            {
                return System.IO.File.ReadAllLines(path);
            }
            finally { System.IO.File.Delete(path); }
        }

        private static System.Collections.Generic.IEnumerable<Control> All(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control inner in All(child)) yield return inner;
            }
        }
    }
}
