/*
 * Tests drive FCollector-family code directly, much of it through reflection: PD0 and ADP ensemble
 * parsing, INI, XML and project file round trips, brateZa import by a simulated file drop, the
 * IFlow main and vertical windows, and several small decoders and statistics. Process-wide statics
 * tie the tests together: IFlowSys.IFowTask, IFlowSys.SendCMD, the MEAResultList lists and the
 * version strings. A test that swaps one of them puts the old value back or clears it in a
 * finally. The Call and Field helpers reach non-public handlers and fields, so forms can be driven
 * without being shown. Files go into fresh folders under the temp path, and each test deletes its
 * folder or file when it ends.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FCollector.Controls;
using FCollector.DataStruct;
using FCollector.Functions;
using iPCollector.DataStruct;
using iPDataProcess.Function;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Tests here share IFlowSys state with the other test classes, because those statics live for
    /// the whole process; a test that relies on a global sets it first instead of trusting the
    /// previous test.
    /// </summary>
    public class FCollectorTests
    {
        // A PD0 ensemble: 0x7F7F, length (offset of the checksum) at bytes 2-3, no data types,
        // then the 16-bit sum of the bytes before it.
        private static byte[] Ensemble(bool goodChecksum)
        {
            // Ten bytes: an 8-byte header, with the ID and length at bytes 0-3 and bytes 4-7 left
            // zero, followed by the 2-byte checksum at bytes 8-9.
            byte[] ens = new byte[10];
            ens[0] = 0x7F; ens[1] = 0x7F;
            // The length field holds 8, the offset of the checksum, written little-endian as
            // BitConverter produces on the usual platforms.
            BitConverter.GetBytes((short)8).CopyTo(ens, 2);
            // The sum is taken before bytes 8-9 are written, so only the header counts: 0x7F +
            // 0x7F + 8 = 262 (0x0106).
            ushort sum = FMath.rdiExamine(ens, 0, 8);
            // A bad ensemble stores 262 + 7 = 269; the cast back to ushort is needed because sum +
            // 7 is an int.
            BitConverter.GetBytes((ushort)(goodChecksum ? sum : sum + 7)).CopyTo(ens, 8);
            return ens;
        }

        private static byte[] Record(byte[] ensemble)
        {
            // A length-prefixed record: an int32 holding the ensemble length, the ensemble, then
            // 64 zero bytes. For the 10-byte ensemble this gives 78 bytes.
            byte[] rec = new byte[4 + ensemble.Length + 64];
            BitConverter.GetBytes(ensemble.Length).CopyTo(rec, 0);
            ensemble.CopyTo(rec, 4);
            return rec;
        }

        [Fact]
        public void EnsembleChecksumIsTheSumOfItsBytes()
        {
            // The global task is created only when missing, and Newcrc is pinned at 0, so the
            // checksum mode does not depend on what an earlier test left in the shared task.
            if (IFlowSys.IFowTask == null) IFlowSys.IFowTask = new iFlowTask();
            IFlowSys.IFowTask.extra.Newcrc = 0;
            // Expected value: 127 + 127 + 8 = 262.
            Assert.Equal((ushort)(0x7F + 0x7F + 8), FMath.rdiExamine(Ensemble(true), 0, 8));
        }

        [Fact]
        public void RecordWithBadEnsembleChecksumIsRefused()
        {
            if (IFlowSys.IFowTask == null) IFlowSys.IFowTask = new iFlowTask();
            IFlowSys.IFowTask.extra.Newcrc = 0;
            iFlowInfo info = new iFlowInfo();
            // The object held before the parse is kept, so Assert.Same can prove that a refused
            // record leaves OriADPData untouched rather than replaced.
            ADPInfo before = info.OriADPData;
            Assert.False(info.Analysis(Record(Ensemble(false))));
            Assert.Same(before, info.OriADPData);
        }

        [Fact]
        public void LastConfigWritesAndReadsBackAValue()
        {
            // The directory is not created here; the finally removes it only if the INI writes
            // brought it into being.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            string file = Path.Combine(dir, "LastConfig.ini");
            try
            {
                LastConfig cfg = new LastConfig(file);
                // Reading a key from a file that does not exist yet yields "", not null.
                Assert.Equal("", cfg.LoadLastPara(null, "LastPara", "SiteName"));
                Assert.True(cfg.INIWriteValue("LastPara", "SiteName", "Bridge 3"));
                // Writing the same section and key a second time replaces the value instead of
                // adding a second entry.
                cfg.INIWriteValue("LastPara", "SiteName", "Bridge 4");
                // A fresh LastConfig is used, so the value must come back from the file on disk
                // and not from state held by the writing instance.
                Assert.Equal("Bridge 4", new LastConfig(file).LoadLastPara(null, "LastPara", "SiteName"));
                // The same key under another section is not found and reads as "".
                Assert.Equal("", new LastConfig(file).LoadLastPara(null, "Other", "SiteName"));
            }
            finally
            {
                if (Directory.Exists(dir)) Directory.Delete(dir, true);
            }
        }

        private static string TempFile(string name)
        {
            // Each call gets its own GUID-named folder, so tests never share files; callers delete
            // the folder through Path.GetDirectoryName of the returned path.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, name);
        }

        [Fact]
        public void ProjectFileSavedByTheTaskLoadsBackItsSiteDetails()
        {
            if (IFlowSys.IFowTask == null) IFlowSys.IFowTask = new iFlowTask();
            string file = TempFile("p.ifow");
            try
            {
                // A separate task instance is saved, so the loaded values can only come from the
                // file and not from the global task.
                iFlowTask task = new iFlowTask();
                task.measureSiteInfo.SiteName = "Bridge 3";
                task.measureSiteInfo.SiteNumber = "S-7";
                task.measureSiteInfo.MeasureDate = "2024-05-01";
                task.measureSiteInfo.BoatNum = "B2";
                task.measureSiteInfo.Country = "C";
                task.measureSiteInfo.City = "Town";
                task.measureSiteInfo.AffiliationUnit = "Unit 1";
                task.measureEnvironment.Weather = "12";
                // SaveParamV3 writes the file and LoadParam1 reads it back, so the two must agree
                // on the format; Weather travels as the string "12".
                Assert.True(task.SaveParamV3(file));

                iFlowTask loaded = new iFlowTask();
                Assert.True(loaded.LoadParam1(file));
                Assert.Equal("Bridge 3", loaded.measureSiteInfo.SiteName);
                Assert.Equal("S-7", loaded.measureSiteInfo.SiteNumber);
                Assert.Equal("2024-05-01", loaded.measureSiteInfo.MeasureDate);
                Assert.Equal("B2", loaded.measureSiteInfo.BoatNum);
                Assert.Equal("Town", loaded.measureSiteInfo.City);
                Assert.Equal("Unit 1", loaded.measureSiteInfo.AffiliationUnit);
                Assert.Equal("12", loaded.measureEnvironment.Weather);
            }
            finally
            {
                Directory.Delete(Path.GetDirectoryName(file), true);
            }
        }

        [Fact]
        public void LineParametersAreReadFromTheLinesSectionOfTheIniFile()
        {
            string file = TempFile("lines.ini");
            try
            {
                // Section [D3] answers line "3". Dist2 lands in Dist[1], one index lower.
                // ExOffsetX fills the offset's x_offset. Topcell has the non-numeric value x.
                File.WriteAllText(file, "[D3]\r\nReference=2\r\nOffset=9\r\nGPSoffset=0.25\r\nDadcp=0.5\r\nDist2=12.5\r\nTopcell=x\r\nExOffsetX=1.5\r\n");
                ParaSet para;
                GPSPositionOffset offset;
                float angle;
                iFlowTask task = new iFlowTask();
                // The task's Offset is set before the read; the x_offset asserted below arrives
                // through the offset out parameter.
                task.Offset = new GPSPositionOffset(true);
                Assert.True(task.ReadLineParaSet("3", file, out para, out offset, out angle));
                Assert.Equal(1.5f, offset.x_offset);
                Assert.Equal(2, para.Reference);
                Assert.Equal(0.25f, para.GPSoffset);
                Assert.Equal(0.5f, para.Dadcp);
                Assert.Equal(12.5f, para.Dist[1]);
                // The unparsable Topcell leaves Deltopcell at 0 instead of failing the whole read.
                Assert.Equal(0, para.Deltopcell);
            }
            finally
            {
                Directory.Delete(Path.GetDirectoryName(file), true);
            }
        }

        [Fact]
        public void VerticalLineSettingsAreReadFromTheProjectFileLine()
        {
            string file = TempFile("v.pgm");
            try
            {
                // One line element whose L_1 child names it "S1". DisplayNumber becomes Reference
                // (2). GPSoffset is 0 but QGPSoffset is 0.25, and the 0.25 is the value asserted
                // for para.GPSoffset. The Vpar element becomes one VerParam.
                File.WriteAllText(file, "<?xml version=\"1.0\" encoding=\"utf-8\"?><PGMFile><LINES>" +
                    "<line_1 DisplayNumber=\"2\" DadcpNumber=\"0.5\" GPSoffset=\"0\" QGPSoffset=\"0.25\" GPSMethod=\"1\" BadLine=\"0\" DepthFlag=\"1\">" +
                    "<L_1>S1</L_1><Vpar Index=\"3\" EdgeDepth=\"1.5\" PingCount=\"20\" /></line_1></LINES></PGMFile>");
                ParaSet para;
                GPSPositionOffset offset;
                float angle;
                List<VerParam> verticals;
                Assert.True(new iFlowTask().ReadVerLineParaSet("S1", file, out para, out offset, out angle, out verticals));
                Assert.Equal(2, para.Reference);
                Assert.Equal(0.25f, para.GPSoffset);
                VerParam vertical = Assert.Single(verticals);
                Assert.Equal(3, vertical.index);
                Assert.Equal(1.5f, vertical.EdgeDepth);
                Assert.Equal(20, vertical.pingnum);
                // The Vpar element has no level attribute, and the vertical's level comes back as
                // 0.
                Assert.Equal(0f, vertical.level);

                // A line name the file does not hold returns false with an empty, non-null
                // vertical list.
                Assert.False(new iFlowTask().ReadVerLineParaSet("S9", file, out para, out offset, out angle, out verticals));
                Assert.Empty(verticals);
            }
            finally
            {
                Directory.Delete(Path.GetDirectoryName(file), true);
            }
        }

        [Fact]
        public void UserCommandsSavedWithTheLastConfigAreAddedBackOnLoad()
        {
            string file = TempFile("last.ini");
            // The shared command set is saved here and restored in the finally, because the test
            // replaces it twice.
            iFlowSendCMD before = IFlowSys.SendCMD;
            try
            {
                // Assigning a string array to SendCMD and looping over it with foreach both depend
                // on conversions that iFlowSendCMD itself offers.
                IFlowSys.SendCMD = new[] { "WS=0.5", "WN=30" };
                iFlowTask task = new iFlowTask();
                Assert.True(task.SaveCommdParam(file));
                // SendCMD is emptied before the load, so every command seen afterwards must come
                // from the file.
                IFlowSys.SendCMD = new string[0];
                Assert.True(task.LoadLastConfigParam(file));
                List<string> commands = new List<string>();
                foreach (string cmd in IFlowSys.SendCMD) commands.Add(cmd);
                // The load gives back both saved commands followed by one empty string, and the
                // assertion pins that exact three-item list.
                Assert.Equal(new[] { "WS=0.5", "WN=30", "" }, commands);
            }
            finally
            {
                IFlowSys.SendCMD = before;
                Directory.Delete(Path.GetDirectoryName(file), true);
            }
        }

        /// <summary>
        /// Covers public and non-public instance members, so private form handlers and fields can
        /// be reached.
        /// </summary>
        private static readonly BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        private static object Call(object target, string name, params object[] args)
        {
            // The method is matched by name and parameter count only; if two overloads share a
            // count, whichever GetMethods yields first is called.
            MethodInfo m = target.GetType().GetMethods(Any).First(x => x.Name == name && x.GetParameters().Length == args.Length);
            // Unwrapping TargetInvocationException lets callers assert on the handler's own
            // exception type, as the close-project test does with CultureNotFoundException.
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException ex) { throw ex.InnerException; }
        }

        private static object Field(object target, string name)
        {
            // GetField with these flags finds public and private fields declared on the runtime
            // type. Private fields declared only in a base class are not found this way.
            return target.GetType().GetField(name, Any).GetValue(target);
        }

        // One ensemble of a boat ADCP (DSP 5.00, earth coordinates, 10 cells of 0.5 m from 1 m): water
        // 0.5 m/s east against the boat in every cell; bottom 5 m deep on all beams, moving 0.3 m/s west
        // against the boat.
        private static byte[] BoatEnsemble()
        {
            byte[] fixedLeader = new byte[60];
            fixedLeader[3] = 0x05; fixedLeader[9] = 10; fixedLeader[10] = 1; fixedLeader[12] = 50;
            fixedLeader[25] = 24; fixedLeader[32] = 100;
            // The velocity section is a 2-byte ID followed by 10 cells of 8 bytes, that is four
            // 16-bit beam values per cell; only the second value of each cell is set.
            byte[] velocity = new byte[2 + 8 * 10];
            // Byte 1 set to 1 makes the little-endian ID 0x0100, the PD0 velocity ID.
            velocity[1] = 1;
            // -500 is written at 2 + 8c + 2 for each cell c: the second 16-bit value, and the
            // water velocity of the description.
            for (int c = 0; c < 10; c++) BitConverter.GetBytes((short)-500).CopyTo(velocity, 2 + 8 * c + 2);
            byte[] bottom = new byte[76];
            // Byte 1 set to 6 makes the ID 0x0600, the PD0 bottom-track ID.
            bottom[1] = 6;
            // Four 16-bit values of 500 from byte 16 on; the import reads them as the four 5 m
            // depths.
            for (int b = 0; b < 4; b++) BitConverter.GetBytes((short)500).CopyTo(bottom, 16 + 2 * b);
            // 300 at byte 26 comes back as Vearth[0] = -0.3 m/s in the import test.
            BitConverter.GetBytes((short)300).CopyTo(bottom, 26);
            return Pd0.Ensemble(fixedLeader, Pd0.VariableLeader(0), velocity, bottom);
        }

        // brateZaProcessing import (drop of a .DAT) as the window does it: the line's pings are kept with
        // their bottom depth and boat velocity.
        private static iPSurveyLine ImportIntoBrateZa(string path, out brateZaManager manager)
        {
            // The form is disposed when the helper returns, but the manager handed back through
            // the out parameter stays in use by the callers.
            using (brateZaProcessing.MainForm form = new brateZaProcessing.MainForm())
            {
                DataObject data = new DataObject(DataFormats.FileDrop, new[] { path });
                // The private drop handler is called directly with a FileDrop DataObject, the same
                // way a real drop on the window reaches it; key state and position are 0.
                Call(form, "MainForm_DragDrop", form, new DragEventArgs(data, 0, 0, 0, DragDropEffects.Link, DragDropEffects.Link));
                manager = (brateZaManager)Field(form, "PostManger");
                // A single dropped file must produce exactly one line; Assert.Single fails on zero
                // or several.
                return Assert.Single(manager.Lines);
            }
        }

        [Fact]
        public void BrateZaImport_KeepsThePingsWithBottomDepthAndBoatVelocity()
        {
            // WriteDat, shared with BrateZaProcessingTests, writes the ensemble three times to a
            // .DAT and returns its path.
            string path = BrateZaProcessingTests.WriteDat(3, BoatEnsemble());
            try
            {
                brateZaManager manager;
                iPSurveyLine line = ImportIntoBrateZa(path, out manager);
                // One oriData entry per ensemble written.
                Assert.Equal(3, line.oriData.Count);
                Assert.Equal(new[] { 5f, 5f, 5f, 5f }, line.oriData[0].Depth);
                Assert.Equal(-0.3f, line.oriData[0].Vearth[0], 3);
            }
            finally
            {
                File.Delete(path);
            }
        }

        // Extraction reads the earth-coordinate cell velocities of the flow solution: water over ground
        // is 0.5 + 0.3 m/s east in each cell.
        [Fact]
        public void BrateZaExtraction_GivesTheLayerSpeedsOfTheImportedPings()
        {
            string path = BrateZaProcessingTests.WriteDat(2, BoatEnsemble());
            try
            {
                brateZaManager manager;
                iPSurveyLine line = ImportIntoBrateZa(path, out manager);
                // The calculator runs with the manager's own extraction settings over the imported
                // pings.
                PostResultData[] results = new DataCalculator(manager).CaculateData(manager.extractSet, line.oriData.ToArray());
                Assert.NotEmpty(results);
                // Water relative to the boat is 0.5 and the bottom moves 0.3 against the boat, so
                // water over ground is 0.5 + 0.3 = 0.8, compared to two decimals.
                Assert.Equal(0.8, results[0].Vel0, 2);
                Assert.Equal(0.8, results[0].PingAvgVel, 2);
            }
            finally
            {
                File.Delete(path);
            }
        }

        // Profile table over the two imported lines (2 and 3 pings): each layer shows the cell means the
        // flow solution keeps (0.8 m/s, 90 degrees) and the pings valid in that cell in the ticked lines.
        [Fact]
        public void BrateZaProfileTable_ShowsTheCellMeansOfTheTickedLines()
        {
            // Two files of 2 and 3 pings give two lines and 5 pings in all.
            string a = BrateZaProcessingTests.WriteDat(2, BoatEnsemble()), b = BrateZaProcessingTests.WriteDat(3, BoatEnsemble());
            try
            {
                using (brateZaProcessing.MainForm form = new brateZaProcessing.MainForm())
                {
                    foreach (string path in new[] { a, b })
                        Call(form, "MainForm_DragDrop", form, new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { path }), 0, 0, 0, DragDropEffects.Link, DragDropEffects.Link));
                    brateZaManager manager = (brateZaManager)Field(form, "PostManger");
                    // Lines is an enumerable, so the LINQ Count() is used.
                    Assert.Equal(2, manager.Lines.Count());
                    DataGridView grid = ((iPDataProcess.Controls.ProfileTableForm)Field(form, "profileTableForm")).dataGridView1;
                    for (int row = 0; row < 2; row++)
                    {
                        // Column 2 is the mean speed, 0.8 m/s formatted to two decimals.
                        Assert.Equal("0.80", grid.Rows[row].Cells[2].Value);
                        // Column 3 is the mean direction, 90 degrees formatted to four decimals.
                        Assert.Equal("90.0000", grid.Rows[row].Cells[3].Value);
                        // Column 4 counts the valid pings in the cell across both ticked lines: 2
                        // + 3 = 5.
                        Assert.Equal("5", grid.Rows[row].Cells[4].Value);
                    }
                    // Cell 9 lies below the side-lobe zone of every ping: no mean, no speed shown.
                    Assert.Equal("", grid.Rows[8].Cells[2].Value);
                    // Unticking the second line in the project tree leaves the first line's 2 pings.
                    ((TreeView)Field(Field(form, "projectMangerForm"), "tvManager")).Nodes[0].Nodes[0].Nodes[1].Checked = false;
                    // Unticking the node refreshes the table through the tree's events; the count
                    // falls to the first line's 2.
                    Assert.Equal("2", grid.Rows[0].Cells[4].Value);
                }
            }
            finally
            {
                File.Delete(a);
                File.Delete(b);
            }
        }

        // IFlow open project: a project file the task itself saved opens and sets the default (identity)
        // beam correction matrices.
        [Fact]
        public void IFlowOpenProject_SetsTheDefaultBeamCorrection()
        {
            // The global task is replaced so the window starts from a task that no earlier test
            // has touched.
            IFlowSys.IFowTask = new iFlowTask(); // a new task per start, as the program makes it
            IFlowSys.IFowTask.SurveyStatus = SurveyStatusType.None;
            string file = TempFile("Bridge3.ifow");
            try
            {
                // The project file is written by a separate task instance, not the global one the
                // window uses.
                Assert.True(new iFlowTask().SaveParamV3(file));
                using (IFlow.MainForm form = new IFlow.MainForm())
                {
                    // The form is never shown, so its Load handler is called directly; it sets up
                    // the projectInfo field read next.
                    Call(form, "MainForm_Load", form, EventArgs.Empty);
                    FProjectTask.ProjectInfo projectInfo = (FProjectTask.ProjectInfo)Field(form, "projectInfo");
                    // Recent-file history is pointed into the temp folder, so opening the project
                    // leaves the program's own history list alone.
                    projectInfo.historyFilePath = Path.Combine(Path.GetDirectoryName(file), "recent.txt");
                    new RecentFile(projectInfo.historyFilePath, 5).GetFileStringList();
                    projectInfo.FileOpen(file);
                }
                // A 4x4 identity matrix stored as 16 row-major floats.
                float[] identity = { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 };
                Assert.Equal(file, IFlowSys.CurProjectPath);
                // The values are read through the global after FileOpen, whatever task it holds at
                // that point.
                Assert.Equal(identity, IFlowSys.IFowTask.SysPara.Trans_Matrix);
                Assert.Equal(identity, IFlowSys.IFowTask.Trans_Matrix_Low);
            }
            finally
            {
                Directory.Delete(Path.GetDirectoryName(file), true);
            }
        }

        // IFlow close project after a line was shown: the views take a fresh empty line in its place, up
        // to the parameter view, which stops at its culture name (a hidden string).
        [Fact]
        public void IFlowCloseProject_AfterALineResetsTheViews()
        {
            IFlowSys.IFowTask = new iFlowTask(); // a new task per start, as the program makes it
            IFlowSys.IFowTask.SurveyStatus = SurveyStatusType.None;
            using (IFlow.MainForm form = new IFlow.MainForm())
            {
                Call(form, "MainForm_Load", form, EventArgs.Empty);
                object speedContour = Field(form, "speedContourForm");
                // Any exception from the reset is swallowed; the test needs only that the contour
                // view took the new line.
                Xunit.Record.Exception(() => Call(form, "ResetAllSubWindowsStatus", new FSurveyLine { FileName = "L1" }));
                Assert.Equal("L1", ((FSurveyLine)Field(speedContour, "surveyLine")).FileName);
                // Closing is expected to throw CultureNotFoundException partway through, and the
                // check below shows which views were reset before that.
                Exception stop = Xunit.Record.Exception(() => Call(form, "tsmiCloseProjet_Click", null, EventArgs.Empty));
                Assert.IsType<System.Globalization.CultureNotFoundException>(stop);
                // By then the contour view holds the very FSurveyLine object the form now keeps,
                // not the "L1" line.
                Assert.Same(Field(form, "surveyLine"), Field(speedContour, "surveyLine"));
            }
        }

        // FVerticalVelocity: a section of three verticals shown in the speed contour view.
        private static IFlow.FixedPointOfVerticalForm VerticalForm(out object contour)
        {
            // The global task is replaced and its survey status set to None before the form is
            // built.
            IFlowSys.IFowTask = new iFlowTask(); // a new task per start, as the program makes it (a window of another test may still follow the old one)
            IFlowSys.IFowTask.SurveyStatus = SurveyStatusType.None;
            IFlow.FixedPointOfVerticalForm form = new IFlow.FixedPointOfVerticalForm();
            FSurveyLine line = new FSurveyLine { FileName = "V1" };
            for (int i = 0; i < 3; i++)
                line.VerticalDataList.Add(new VerticalData(true) { VerticalNum = i + 1, IP = 10f * i, Depth = 2f, Velocity = 0.5f + i });
            // The line-change handler is called directly to load the section into the form and its
            // contour view.
            Call(form, "SurveyManager_OnCurLineChange", line);
            contour = Field(form, "fVerticalSpeedContourForm");
            return form;
        }

        [Fact]
        public void VerticalPlaybackStep_RedrawsTheContour()
        {
            object contour;
            using (IFlow.FixedPointOfVerticalForm form = VerticalForm(out contour))
            {
                Call(form, "tsbForward_Click", null, EventArgs.Empty);
                // One forward step leaves the line's current vertical at number 2.
                Assert.Equal(2, ((FSurveyLine)Field(form, "surveyLine")).CurVerNum);
                // The contour's histogram series is back in its display list, which shows that the
                // step redrew the contour.
                Assert.Contains(Field(contour, "histogramData"), (List<DisplayBaseData>)Field(contour, "allDisplayData"));
            }
        }

        [Fact]
        public void VerticalUnitChange_RedrawsTheContour()
        {
            object contour;
            string unitFile = null;
            try
            {
                using (IFlow.FixedPointOfVerticalForm form = VerticalForm(out contour))
                {
                    // Reading Handle forces the window handle to be created, so the redraw can run
                    // on a form that is never shown.
                    IntPtr handle = ((Control)contour).Handle;
                    // Switching to nautical units writes a file beside the program whose name
                    // comes from the form's own string table; the finally deletes it.
                    Call(form, "tsmiUnitNautical_Click", null, EventArgs.Empty);
                    unitFile = Path.Combine(Application.StartupPath, (string)typeof(IFlow.FixedPointOfVerticalForm)
                        .GetMethod("GetString", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { 1682 }));
                    Assert.Contains(Field(contour, "histogramData"), (List<DisplayBaseData>)Field(contour, "allDisplayData"));
                }
            }
            finally
            {
                // Units go back to a default UnitSystem so later tests do not start in nautical
                // units.
                IFlowSys.IFowTask.CurUnit = new UnitSystem();
                if (unitFile != null && File.Exists(unitFile)) File.Delete(unitFile);
            }
        }

        // A GNSS section of an ensemble: marker 0x2022, type, text length, time difference, then
        // the sentence as sent, with its checksum.
        [Fact]
        public void GnssSectionWithAChecksummedGgaSentenceGivesThePosition()
        {
            // NMEA GGA: 4807.038,N is 48 + 7.038/60 = 48.1173 degrees and 01131.000,E is 11 +
            // 31/60 = 11.5167 degrees; *47 is the sentence checksum.
            byte[] text = System.Text.Encoding.ASCII.GetBytes("$GPGGA,123519,4807.038,N,01131.000,E,1,08,0.9,545.4,M,46.9,M,,*47");
            // A 14-byte header: the marker at byte 0, type 4 at byte 2, the text length at byte 4,
            // and bytes 6-13 left zero. The sentence starts at byte 14.
            byte[] section = new byte[14 + text.Length];
            BitConverter.GetBytes((short)0x2022).CopyTo(section, 0);
            BitConverter.GetBytes((short)4).CopyTo(section, 2);
            BitConverter.GetBytes((short)text.Length).CopyTo(section, 4);
            text.CopyTo(section, 14);
            ADPDS_GNSS gnss = new ADPDS_GNSS(section);
            Assert.True(gnss.Analysis());
            Assert.Equal(48.1173, gnss.Latitude, 4);
            Assert.Equal(11.5167, gnss.Longitude, 4);
        }

        // A saved parameter block in the order the survey file writes it: the mandatory 128 bytes,
        // then the optional flags and the four moving-bed mean velocities.
        [Fact]
        public void SavedParameterBlockLoadsBackItsMovingBedSettings()
        {
            // 128 zero bytes, then six int32 flags and four floats, for 168 bytes in all; the
            // parser must reach past the mandatory block to read them.
            List<byte> block = new List<byte>(new byte[128]);
            foreach (int flag in new[] { 1, 1, 1, 1, 3, 2 }) // KPFlag, DepthFlag, GGA_Exist, MB_Flag, MB_Method, MB_VMean_Method
                block.AddRange(BitConverter.GetBytes(flag));
            foreach (float mean in new[] { 0.1f, 0.2f, 0.3f, 0.4f })
                block.AddRange(BitConverter.GetBytes(mean));
            ParaSet para = new ParaSet(block.ToArray());
            Assert.Equal(1, para.GGA_Exist);
            Assert.Equal(1, para.MB_Flag);
            Assert.Equal(3, para.MB_Method);
            Assert.Equal(2, para.MB_VMean_Method);
            Assert.Equal(new[] { 0.1f, 0.2f, 0.3f, 0.4f }, para.MB_VMean);
        }

        // A surface echo sampling frame: the 0x0510 header, then the values of each of the four
        // groups one after another, one 16-bit value per cell.
        [Fact]
        public void SurfaceSamplingFrameGivesEachCellItsFourGroupValues()
        {
            short[] values = { 100, 200, 300, 400, 500, 600, 700, 800 }; // group 1 cells 0-1, group 2 cells 0-1, ...
            // 2 header bytes plus eight 16-bit values gives 18 bytes; eight values over four
            // groups makes 2 cells.
            byte[] frame = new byte[2 + 2 * values.Length];
            BitConverter.GetBytes((short)0x0510).CopyTo(frame, 0);
            for (int i = 0; i < values.Length; i++)
                BitConverter.GetBytes(values[i]).CopyTo(frame, 2 + 2 * i);
            ADPS_Surface_Sampling sampling = new ADPS_Surface_Sampling();
            Assert.True(sampling.Analysis(frame));
            Assert.Equal(2, sampling.EchoSamplingList.Count);
            // Values are scaled by 1/100, and cell 0 takes the first value of each group: 100,
            // 300, 500 and 700 become 1, 3, 5 and 7.
            Assert.Equal(new[] { 1f, 3f, 5f, 7f }, new[] { sampling.EchoSamplingList[0].Cell1, sampling.EchoSamplingList[0].Cell2, sampling.EchoSamplingList[0].Cell3, sampling.EchoSamplingList[0].Cell4 });
            Assert.Equal(new[] { 2f, 4f, 6f, 8f }, new[] { sampling.EchoSamplingList[1].Cell1, sampling.EchoSamplingList[1].Cell2, sampling.EchoSamplingList[1].Cell3, sampling.EchoSamplingList[1].Cell4 });
        }

        // An ADP ensemble of two sections: a velocity profile (ID 0x0100, two cells of four 16-bit
        // words) and a correlation profile (ID 0x0200). The header holds the section count at byte 5
        // and the offsets from byte 6; the last section ends 4 bytes before the end.
        private static byte[] AdpEnsemble(short velocityWord)
        {
            // 42 bytes: a 10-byte header, an 18-byte velocity section (2-byte ID plus two cells of
            // four words), a 10-byte correlation section and 4 trailing bytes.
            byte[] ens = new byte[10 + 18 + 10 + 4];
            ens[5] = 2;
            // Section offsets 10 and 28 point at the two section IDs written below.
            BitConverter.GetBytes((short)10).CopyTo(ens, 6);
            BitConverter.GetBytes((short)28).CopyTo(ens, 8);
            BitConverter.GetBytes((short)0x0100).CopyTo(ens, 10);
            for (int i = 0; i < 8; i++)
                BitConverter.GetBytes(velocityWord).CopyTo(ens, 12 + 2 * i);
            BitConverter.GetBytes((short)0x0200).CopyTo(ens, 28);
            return ens;
        }

        [Fact]
        public void AdpEnsembleParsedAfterAnotherKeepsOnlyItsOwnVelocities()
        {
            if (IFlowSys.IFowTask == null) IFlowSys.IFowTask = new iFlowTask();
            ADPInfo info = new ADPInfo();
            // The first parse fills the velocities from the 1000 words; the second must replace
            // them.
            Assert.True(info.Analysis(AdpEnsemble(1000)));
            Assert.True(info.Analysis(AdpEnsemble(2000)));
            DepthCellStruct[] cells = info.RelativeVelocity.Velocity;
            Assert.Equal(2, cells.Length);
            // Two cells only, each at 2000 / 1000 = 2, so the second ensemble neither appends to
            // the first one's cells nor keeps its values.
            Assert.All(cells, c => Assert.Equal(new[] { 2f, 2f, 2f, 2f }, new[] { c.Cell1, c.Cell2, c.Cell3, c.Cell4 }));
        }

        // Two passes of the same flow over areas 4 and 5 and width 2: the flow/area ratios are 2.5
        // and 2, the area/width ratios 2 and 2.5, so each spreads by 0.25; the fourth reference
        // has no result (-32768) and stays 0.
        [Fact]
        public void FlowSummarySpreadsTheRatiosOfEachPass()
        {
            CalSummary summary = new CalSummary();
            // The MEAResultList lists are static, so they are cleared before the test and again in
            // the finally.
            summary.DataClear();
            try
            {
                foreach (float area in new[] { 4f, 5f })
                {
                    // -32768 in the fourth slot marks a reference with no result.
                    MEAResultList.TotalFlowList.Add(new[] { 10f, 10f, 10f, -32768f });
                    MEAResultList.TotalAreaList.Add(new[] { area, area, area, -32768f });
                    MEAResultList.RiverWideList.Add(new[] { 2f, 2f, 2f, -32768f });
                    MEAResultList.QPerAList.Add(new[] { 10 / area, 10 / area, 10 / area, -32768.0 });
                    MEAResultList.SperWList.Add(new[] { area / 2, area / 2, area / 2, -32768.0 });
                }
                summary.GetMeaSummary();
                // The ratios 2.5 and 2 have a mean of 2.25 and a spread of 0.25, which is the
                // standard deviation that divides by n, not by n - 1.
                Assert.Equal(0.25f, FlowSum.StdQperArea[0], 4);
                // The relative error divides by total flow over mean area, 10 / 4.5 = 2.222, not
                // by the 2.25 mean of the ratios.
                Assert.Equal(0.25f / (10f / 4.5f), FlowSum.QperAreaError[0], 4);
                Assert.Equal(0.25f, FlowSum.StdSperW[0], 4);
                // Area over width is 2 and 2.5, mean 2.25, so the error is 0.25 / 2.25.
                Assert.Equal(0.25f / 2.25f, FlowSum.SperWError[0], 4);
                Assert.Equal(0f, FlowSum.StdQperArea[3]);
            }
            finally
            {
                summary.DataClear();
            }
        }

        [Fact]
        public void CommandSettingsSavedLoadBackTheirTimeAndBaudRateKeys()
        {
            string file = TempFile("cmd.ini");
            try
            {
                // TB, TC and KP are set as strings and must come back unchanged after a save and a
                // load through a fresh instance.
                iFlowSendCMD saved = new iFlowSendCMD();
                saved.TB = "3";
                saved.TC = "1";
                saved.KP = "9600";
                Assert.True(saved.SaveParam(file));
                iFlowSendCMD loaded = new iFlowSendCMD();
                Assert.True(loaded.LoadParam(file));
                Assert.Equal("3", loaded.TB);
                Assert.Equal("1", loaded.TC);
                Assert.Equal("9600", loaded.KP);
            }
            finally
            {
                Directory.Delete(Path.GetDirectoryName(file), true);
            }
        }

        [Fact]
        public void ProjectSiteDetailsSavedToANonV2FileLoadBack()
        {
            if (IFlowSys.IFowTask == null) IFlowSys.IFowTask = new iFlowTask();
            string file = TempFile("p.ini");
            // The shared command set and the three version and serial strings are saved here and
            // put back in the finally, so later tests see what they held before.
            iFlowSendCMD sendCmd = IFlowSys.SendCMD;
            string dsp = IFlowSys.DSPSoftVersion, serial = IFlowSys.SerialNum, name = IFlowSys.ProjectSoftwareVersion;
            try
            {
                IFlowSys.SendCMD = new iFlowSendCMD();
                // The file starts with a [FormatName] section whose PgmVersion is V3, the non-V2
                // case named by the test; the save then adds the task's values to it.
                File.WriteAllText(file, "[FormatName]\r\nPgmVersion=V3\r\n");
                iFlowTask task = new iFlowTask();
                task.measureSiteInfo.SiteName = "Bridge 3";
                task.measureEnvironment.Weather = "12";
                Assert.True(task.SaveParam(file));
                iFlowTask loaded = new iFlowTask();
                Assert.True(loaded.LoadParam(file));
                Assert.Equal("Bridge 3", loaded.measureSiteInfo.SiteName);
                Assert.Equal("12", loaded.measureEnvironment.Weather);
            }
            finally
            {
                IFlowSys.SendCMD = sendCmd;
                IFlowSys.DSPSoftVersion = dsp; IFlowSys.SerialNum = serial; IFlowSys.ProjectSoftwareVersion = name;
                Directory.Delete(Path.GetDirectoryName(file), true);
            }
        }

        [Fact]
        public void PointListSetOnThePlotIsShownAsALineOfThosePoints()
        {
            List<System.Drawing.PointF> points = new List<System.Drawing.PointF> { new System.Drawing.PointF(0, 1), new System.Drawing.PointF(2, 3) };
            using (PlotViewer plot = new PlotViewer())
            {
                // Passing a point list, a colour and a name gives exactly one DisplayLineData
                // holding those points and that name.
                plot.SetDisplayData(points, System.Drawing.Color.Red, "depth");
                DisplayLineData line = Assert.IsType<DisplayLineData>(Assert.Single(plot.DisplayData));
                Assert.Equal(points.ToArray(), line.Data);
                Assert.Equal("depth", line.Name);
            }
        }

        // A PD0 fixed leader: ID 0x0000, the system configuration at byte 4 (low three bits: 3 is
        // 600 kHz, 4 is 1200 kHz), 58 bytes so the serial number is read.
        [Fact]
        public void Pd0FixedLeaderSendsTheDeviceCommandOfItsFrequency()
        {
            // The global WN command is saved and restored, because analysing the leader rewrites
            // it.
            string wn = IFlowSys.SendCMD.WN;
            try
            {
                byte[] leader = new byte[58];
                leader[4] = 3;
                FCollector.DataStruct.PD0Struct.TRDIPD0_FixLeader fix = new FCollector.DataStruct.PD0Struct.TRDIPD0_FixLeader();
                // With 3 in the low bits the device reads as RP600 and WN becomes DEVICE=ADP_600;
                // analysing the same instance again with 4 switches both to 1200.
                Assert.True(fix.Analysis(leader));
                Assert.Equal(DeviceType.RP600, fix.Device);
                Assert.Equal("DEVICE=ADP_600", IFlowSys.SendCMD.WN);
                leader[4] = 4;
                Assert.True(fix.Analysis(leader));
                Assert.Equal(DeviceType.RP1200, fix.Device);
                Assert.Equal("DEVICE=ADP_1200", IFlowSys.SendCMD.WN);
            }
            finally
            {
                IFlowSys.SendCMD.WN = wn;
            }
        }

        // A recording cut off just after the next ensemble's 0x7F7F marker reads as the same line
        // without that tail.
        [Fact]
        public void AdpFileCutAfterAMarkerLoadsTheEnsemblesBeforeIt()
        {
            if (IFlowSys.IFowTask == null) IFlowSys.IFowTask = new iFlowTask();
            IFlowSys.IFowTask.extra.Newcrc = 0;
            ParaSet para = IFlowSys.IFowTask.ParaSet;
            string whole = TempFile("whole.adp");
            string cut = Path.Combine(Path.GetDirectoryName(whole), "cut.adp");
            try
            {
                File.WriteAllBytes(whole, Ensemble(true));
                // The cut file is the same single ensemble with a stray 0x7F 0x7F marker at its
                // end.
                File.WriteAllBytes(cut, Ensemble(true).Concat(new byte[] { 0x7F, 0x7F }).ToArray());
                MEATransect transect = new MEATransect { MEAConfigPara = new ParaSet(true) };
                int expected = new FSurveyFile().ReadADPFile(whole, transect).iFlowRecordList.Count;
                // Both files must give the same number of records, so the partial tail after the
                // marker is dropped without an error.
                Assert.Equal(expected, new FSurveyFile().ReadADPFile(cut, transect).iFlowRecordList.Count);
            }
            finally
            {
                // The global ParaSet is put back afterwards, so later tests read the same settings
                // this test started with.
                IFlowSys.IFowTask.ParaSet = para;
                Directory.Delete(Path.GetDirectoryName(whole), true);
            }
        }

        [Fact]
        public void PlotSeriesWithNoDataYetReadAsEmpty()
        {
            // A series with no data exposes an empty collection, not null.
            Assert.Empty(new DisplayHistogramData().SingleData);
            Assert.Empty(new DisplayLineData().Data);
        }

        // The MMT export's shore type of each edge coefficient the edge settings store.
        [Fact]
        public void MmtShoreTypeFollowsTheEdgeCoefficient()
        {
            MMTFile mmt = new MMTFile();
            // 0.3535 maps to type 0, 0.91 to 1 and 0.5 to 2; Call boxes the int result.
            Assert.Equal(0, Call(mmt, "ShoreType", 0.3535f));
            Assert.Equal(1, Call(mmt, "ShoreType", 0.91f));
            Assert.Equal(2, Call(mmt, "ShoreType", 0.5f));
        }

        // PD3 (id 0x60, 53 bytes), PD10 (id 120, 63 bytes) and PD4/PD5 (id 125, structure 0 or 1)
        // records with their first velocity (PD3 at byte 2, PD4 at byte 5) and PD5's salinity
        // (byte 45).
        private static byte[] PdRecord(int length, byte id, byte structure, short vel, int velAt)
        {
            byte[] rec = new byte[length];
            rec[0] = id; rec[1] = structure;
            BitConverter.GetBytes(vel).CopyTo(rec, velAt);
            // Byte 45 holds 35 in every record; PD5 reads it as salinity 0.35, that is divided by
            // 100.
            rec[45] = 35;
            return rec;
        }

        [Fact]
        public void PdRecordsDecodeTheRecordPassedAndCloneAsTheirOwnType()
        {
            PD3_OutData pd3 = new PD3_OutData(PdRecord(53, 0x60, 0, 1000, 2));
            Assert.True(pd3.Analysis(PdRecord(53, 0x60, 0, 1000, 2)));
            // A second Analysis with 2000 must give 2.0: the instance decodes the record passed to
            // it, not the one given to the constructor. Velocities are divided by 1000.
            Assert.True(pd3.Analysis(PdRecord(53, 0x60, 0, 2000, 2)));
            Assert.Equal(2f, pd3.EastVelBtm);
            PD4_OutData pd4 = new PD4_OutData(PdRecord(46, 125, 0, 1000, 5));
            Assert.True(pd4.Analysis(PdRecord(46, 125, 0, 1000, 5)));
            Assert.True(pd4.Analysis(PdRecord(46, 125, 0, 2000, 5)));
            Assert.Equal(2f, pd4.EastVelBtm);

            byte[] rec5 = PdRecord(86, 125, 1, 1500, 5);
            PD5_OutData pd5 = new PD5_OutData(rec5) { DataStructure = 1 };
            Assert.True(pd5.Analysis(rec5));
            // Clone must return a PD5_OutData carrying the decoded salinity and velocity, not a
            // base-type copy.
            PD5_OutData copy5 = Assert.IsType<PD5_OutData>(pd5.Clone());
            Assert.Equal(0.35f, copy5.Salinity);
            Assert.Equal(1.5f, copy5.EastVelBtm);
            byte[] rec10 = PdRecord(63, 120, 0, 1500, 2);
            // The int 123 at byte 55 is read as depth 12.3, one tenth of the stored value.
            BitConverter.GetBytes(123).CopyTo(rec10, 55);
            PD10_OutData pd10 = new PD10_OutData(rec10);
            Assert.True(pd10.Analysis(rec10));
            PD10_OutData copy10 = Assert.IsType<PD10_OutData>(pd10.Clone());
            Assert.Equal(12.3f, copy10.Depth);
            Assert.Equal(1.5f, copy10.EastVelBtm);
        }

        [Fact]
        public void VerticalCloneKeepsItsOwnCellsAndInfo()
        {
            VerticalData vd = new VerticalData(true) { CellVel = new[] { 0.5f }, CellDir = new[] { 90f }, EchoList = new DepthCellStruct[1] };
            VerticalData copy = (VerticalData)vd.Clone();
            // Changing the clone's arrays, echo cells and info must leave the original alone, so
            // Clone copies each of them rather than sharing them.
            copy.CellVel[0] = 1f; copy.CellDir[0] = 180f; copy.EchoList[0].Cell1 = 7f;
            copy.info.IsRecord = true;
            Assert.Equal(0.5f, vd.CellVel[0]);
            Assert.Equal(90f, vd.CellDir[0]);
            Assert.Equal(0f, vd.EchoList[0].Cell1);
            Assert.False(vd.info.IsRecord);
        }

        // Table1 gives the day as MMdd and the start as HHmm; the readings carry their own year.
        [Fact]
        public void MergedRecordsTakeTheYearOfTheReadings()
        {
            // Date 1231 is 31 December and 101 is 1 January (MMdd); StartTime is HHmm. The pair
            // straddles a year end.
            List<Table1Record> records = new List<Table1Record>
            {
                new Table1Record { Date = 1231, StartTime = "2350", WaterLevel = 1.5 },
                new Table1Record { Date = 101, StartTime = "0010", WaterLevel = 1.6 },
            };
            List<Table2Record> readings = new List<Table2Record>
            {
                new Table2Record { Time = new DateTime(2022, 12, 31, 23, 55, 0), OtherColumns = new List<object> { 1.0 } },
                new Table2Record { Time = new DateTime(2023, 1, 1, 0, 5, 0), OtherColumns = new List<object> { 2.0 } },
            };
            List<MatchedRecord> merged = ExcelDataMerger.MatchData(records, readings);
            // Each merged record takes the year from the readings, 2022 for the December row and
            // 2023 for the January row, while keeping its own HHmm time.
            Assert.Equal(new[] { new DateTime(2022, 12, 31, 23, 50, 0), new DateTime(2023, 1, 1, 0, 10, 0) }, merged.Select(m => m.Time));
            // Each merged record carries the first extra column of its matching reading, 1.0 and
            // then 2.0.
            Assert.Equal(new object[] { 1.0, 2.0 }, merged.Select(m => m.Table2Data[0]));
        }
    }
}
