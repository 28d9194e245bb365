/*
 * Tests the parameter pages, a device query without a link, the edge, segment and averaging
 * dialogs, moving-bed velocity, INI section listing, data sync, the project tree and the
 * quick-project dialog. Many tests change process-wide state held on IFlowSys, such as SendCMD,
 * IFowTask, Frequency, CurrentProjectPath and the native parameter blocks. They restore it in
 * finally blocks so later tests see the original values. Line files are created through
 * FSurveyLineManager in new temporary folders named with a GUID. Dialogs are driven without being
 * shown: controls are found by name and set, and private handlers are invoked through reflection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FCollector.DataStruct;
using FCollector.Functions;
using FDeviceDriver;
using FProjectTask;
using FSurvey.Controls;
using FSurveyLib;
using ParamManager;
using Xunit;

namespace Tests
{
    public class ParamManagerTests
    {
        /// <summary>
        /// Each call gets its own GUID-named folder, so line files from other tests or earlier runs
        /// never collide. Each name must create successfully.
        /// </summary>
        private static FSurveyLineManager ManagerWithLines(params string[] names)
        {
            string dir = Path.Combine(Path.GetTempPath(), "pm_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            FSurveyLineManager manager = new FSurveyLineManager { fileDirectory = dir };
            foreach (string name in names)
                Assert.True(manager.CreateFile(name));
            return manager;
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            // Searches nested controls and takes the first match. A missing name throws
            // IndexOutOfRangeException instead of returning null.
            return (T)form.Controls.Find(name, true)[0];
        }

        private static void Check(Form form, string name)
        {
            ((CheckBox)form.Controls.Find(name, true)[0]).Checked = true;
        }

        [Fact]
        public void ScreenSet_OK_WritesScreeningIntoCurrentLinesPendingParameters()
        {
            FSurveyLineManager manager = ManagerWithLines("L1");
            using (ScreenSet page = new ScreenSet(manager, 1))
            {
                Check(page, "cbBadLine");
                Check(page, "cbBoatThree");
                // The OK handler is called directly; the page is never shown.
                page.btOK_Click(null, EventArgs.Empty);
            }
            // The ticked boxes come out as 1 in the current line's pending BackPara, and an
            // unticked one such as Weighdepth comes out as 0.
            ParaSet para = manager.CurrentLine.BackPara;
            Assert.Equal(1, para.Badline);
            Assert.Equal(1, para.Boatthree);
            Assert.Equal(0, para.Weighdepth);
            // Disposing the manager releases the line files it opened.
            manager.Dispose();
        }

        [Fact]
        public void ScreenSet_ApplyAll_WritesEveryLine()
        {
            FSurveyLineManager manager = ManagerWithLines("L1", "L2");
            using (ScreenSet page = new ScreenSet(manager, 1))
            {
                Check(page, "cbDepthFilter");
                // Unlike OK, this writes the page's settings into every line's BackPara, not only
                // the current line's.
                page.ApplyAllScreenSet();
            }
            Assert.All(manager.Lines, line => Assert.Equal(1, line.BackPara.Depthfilter));
            manager.Dispose();
        }

        // OK on the basic parameter page turns the entered values into the command texts of the
        // shared command set: cell count, ping interval (TP), ensemble time (TE), depth, salinity.
        [Fact]
        public void ParameterSet_OK_BuildsCommandTextsFromEnteredValues()
        {
            // A new command set keeps commands built by earlier tests out of the assertions; the
            // original is put back in finally.
            iFlowSendCMD saved = IFlowSys.SendCMD;
            IFlowSys.SendCMD = new iFlowSendCMD();
            string ini = Application.StartupPath + "/會쉕姜匡夆.ini";  // OK also saves the set beside the program
            // Remembering whether the file already existed means only a file this test created is
            // deleted afterwards.
            bool hadIni = File.Exists(ini);
            try
            {
                using (ParameterSet page = new ParameterSet())
                {
                    Find<NumericUpDown>(page, "nudCellCount").Value = 30;
                    Find<NumericUpDown>(page, "numTimeBetPings").Value = 75.25m;
                    // The depth becomes five zero-padded digits: 1.5 m is 150 cm, giving
                    // "ED00150", and 15 dm, giving "ED00015".
                    Find<NumericUpDown>(page, "nudTransducerDepthSet").Value = 1.5m;
                    Find<NumericUpDown>(page, "nudSalinitySet").Value = 35;
                    // 3725.5 s is 1 h, 2 min, 5 s and 50 hundredths, hence "TE01:02:05:50".
                    Find<ComboBox>(page, "cboTimeOfDataArray").Text = "3725.5";
                    page.btnOK_Click(null, EventArgs.Empty);
                    // IsValid confirms that OK accepted every entered value.
                    Assert.True(page.IsValid);
                }
                iFlowSendCMD cmd = IFlowSys.SendCMD;
                Assert.Equal("JJ30", cmd.Discar);
                Assert.Equal("TP01:15:25", cmd.SystemConfig);    // 75.25 s: minutes, seconds, hundredths
                Assert.Equal("TE01:02:05:50", cmd.DataConfig);   // 3725.5 s
                Assert.Equal("ED00150", cmd.Depth);              // 1.5 m in centimetres
                Assert.Equal("ED00015", cmd.ADCPTrackDepth);     // and in decimetres
                Assert.Equal("ES35", cmd.Salinity);
            }
            finally
            {
                IFlowSys.SendCMD = saved;
                if (!hadIni)
                    File.Delete(ini);
            }
        }

        [Fact]
        public void UDiskQuery_WithoutOpenLink_FailsAndReportsNoFileList()
        {
            // No link is opened on the device, so the query has nothing to send through.
            QuadatiaIFlow device = new QuadatiaIFlow(new ProtocolIFlow());
            Assert.False(device.SendUdiskParamQuery());
            // The failed query leaves the U-disk frame status at 2, and the file list split from
            // the service stays empty.
            Assert.Equal(2, device.OuterStatus.UDiskFrameStatus);
            Assert.Equal("", device.UDiskService.FileInfoSplit());
        }

        [Fact]
        public void StartEdge_WritesBankDistanceAndPings_PromptCountsPingsLeft()
        {
            // A clone is kept because ApplyEdge writes into the shared ParaSet. Restoring the
            // clone undoes the Dist change.
            ParaSet saved = (ParaSet)IFlowSys.IFowTask.ParaSet.Clone();
            IFlowSys.IFowTask.Closedloop.endlineflag = 0;
            FSurveyLine line = new FSurveyLine();
            // DataCount 7 is the ping count at the moment the edge starts, and it becomes
            // StartEdgeBasePingNum.
            line.DataCount = 7;
            try
            {
                using (EdgePrompt prompt = new EdgePrompt())
                using (StartEdgeSetForm form = new StartEdgeSetForm(line, prompt))
                {
                    // Arguments are the start bank (1), the bank distance (12.5) and the number of
                    // edge pings (10). They land in the task's Dist[0] and the line's Leftstart
                    // and Sidenum.
                    form.ApplyEdge(1, 12.5f, 10);
                    Assert.Equal(12.5f, IFlowSys.IFowTask.ParaSet.Dist[0]);
                    Assert.Equal(1, line.BackPara.Leftstart);
                    Assert.Equal(10, line.BackPara.Sidenum);
                    Assert.Equal(7, line.StartEdgeBasePingNum);
                    Assert.Same(line, prompt.SurveyLine);

                    // The prompt counts down from base + pings = 7 + 10 = 17. At 10 pings, 7
                    // remain; at 30 the count stops at 0 and does not go negative.
                    line.DataCount = 10;
                    Assert.Equal(7, prompt.RemainingPings);
                    line.DataCount = 30;
                    Assert.Equal(0, prompt.RemainingPings);
                }
            }
            finally
            {
                IFlowSys.IFowTask.ParaSet = saved;
            }
        }

        // The right-bank distance goes out under its own command and leaves the start-bank
        // command in the set.
        [Fact]
        public void ParameterSetSenior_RightDistanceKeepsStartBankCommand()
        {
            iFlowSendCMD saved = IFlowSys.SendCMD;
            IFlowSys.SendCMD = new iFlowSendCMD();
            try
            {
                // No OK handler is called: the commands are read after the controls have only been
                // set and the page disposed.
                using (ParameterSetSenior page = new ParameterSetSenior())
                {
                    Find<ComboBox>(page, "cboStartEdge").SelectedIndex = 1;
                    Find<NumericUpDown>(page, "numRightDis").Value = 12.5m;
                }
                string[] sent = IFlowSys.SendCMD.ToArray();
                Assert.Contains("1021", sent);
                Assert.Contains("1041250.0", sent);
            }
            finally
            {
                IFlowSys.SendCMD = saved;
            }
        }

        // A matrix coefficient typed digit by digit stays in its box and is kept, to six
        // decimals, when the box is left.
        [Fact]
        public void CoefficientSet_TypedCoefficientIsKeptWhenTheBoxIsLeft()
        {
            using (CoefficientSet page = new CoefficientSet())
            {
                TextBox box = Find<TextBox>(page, "tbxColum01");
                // Each intermediate text is assigned in turn, as typing would produce it. Even the
                // empty and "0." states must not be rejected or reformatted before "0.5" is
                // reached.
                foreach (string typed in new[] { "", "0", "0.", "0.5" })
                    box.Text = typed;
                Assert.Equal("0.5", box.Text);
                // The private Leave handler is what formats the value to six decimals; until it
                // runs the box keeps the text as typed.
                typeof(CoefficientSet).GetMethod("Colums_Leave", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(page, new object[] { box, EventArgs.Empty });
                Assert.Equal("0.500000", box.Text);
            }
        }
    }

    public class FProjectTaskTests
    {
        /// <summary>
        /// Each pitch marks one original record, so later checks can tell which originals were kept
        /// or averaged. iFlowRecordList starts with one placeholder record, which lets tests see
        /// whether it was replaced.
        /// </summary>
        private static FSurveyLine LineWithOriginals(params float[] pitches)
        {
            FSurveyLine line = new FSurveyLine();
            foreach (float pitch in pitches)
                line.OriFlowRecordList.Add(new iFlowInfo(new ADPInfo { VariableLeader = new ADPDS_Fix_VariableLeader { Pitch = pitch } }));
            line.iFlowRecordList.Add(new iFlowInfo(new ADPInfo()));
            return line;
        }

        [Fact]
        public void DataSegment_KeepsPingRangeOfOriginalRecords_AsSubsection()
        {
            FSurveyLine line = LineWithOriginals(1f, 2f, 3f, 4f, 5f);
            using (DataSegment dialog = new DataSegment(line))
                Assert.True(dialog.ApplySegment(2, 4));
            Assert.Equal(line.OriFlowRecordList.GetRange(1, 3), line.iFlowRecordList);
            Assert.Equal(2, line.DS_PingMinNum);
            Assert.Equal(4, line.DS_PingMaxNum);
            Assert.True(line.IsSubsection);
            // The current record is the last of the three kept records, index 2.
            Assert.Same(line.iFlowRecordList[2], line.CurIflowInfo);
        }

        [Fact]
        public void DataSegment_ReversedOrOutOfRange_ChangesNothing()
        {
            FSurveyLine line = LineWithOriginals(1f, 2f, 3f);
            using (DataSegment dialog = new DataSegment(line))
            {
                // A start after its end, and an end past the three records, are both refused.
                Assert.False(dialog.ApplySegment(3, 2));
                Assert.False(dialog.ApplySegment(1, 4));
            }
            // After both refusals the placeholder record is still the only one, and the line is
            // not marked as a subsection.
            Assert.Single(line.iFlowRecordList);
            Assert.False(line.IsSubsection);
        }

        [Fact]
        public void MeasureDataAverage_AveragesGroupsOfTheOriginalRecords()
        {
            FSurveyLine line = LineWithOriginals(1f, 3f, 5f, 7f, 9f);
            using (MeasureDataAverage dialog = new MeasureDataAverage(line))
                Assert.True(dialog.ApplyAverage(2));
            Assert.Equal(2, line.AverNum);
            Assert.Equal(new[] { 2f, 6f, 9f }, line.iFlowRecordList.ConvertAll(r => r.OriADPData.VariableLeader.Pitch).ToArray());
        }

        [Fact]
        public void MovingBed_VelocityIsGpsMinusBottomTrack_NoneWithoutGps()
        {
            BasePara basePara = new BasePara { Vgps = new[] { 1.0f, 1.0f, 0f, 0f }, Vb_earth = new[] { 0.8f, 0.7f, 0f, 0f } };
            // The bed velocity is GPS minus bottom track: east 1.0 − 0.8 = 0.2 and north 1.0 − 0.7
            // = 0.3. The magnitude is sqrt(0.04 + 0.09) ≈ 0.3606, and atan(0.2 / 0.3) ≈ 33.69
            // degrees.
            float[] bed = MovingBedDetect.BedVelocity(basePara);
            Assert.Equal(0.2f, bed[0], 3);
            Assert.Equal(0.3f, bed[1], 3);
            Assert.Equal(0.3606f, bed[2], 3);
            Assert.Equal(33.69f, bed[3], 1);

            // With the GPS velocity all zeros, the detection returns null instead of a velocity.
            basePara.Vgps = new float[4];
            Assert.Null(MovingBedDetect.BedVelocity(basePara));
        }

        [Fact]
        public void LastConfig_SectionNames_InFileOrder_EmptyForMissingFile()
        {
            string file = Path.Combine(Path.GetTempPath(), "lc_" + Guid.NewGuid().ToString("N") + ".ini");
            // The padded " [LastPara] " line shows that surrounding spaces are trimmed before the
            // name is read.
            File.WriteAllLines(file, new[] { "[Text]", "a=1", " [LastPara] ", "b=2" });
            LastConfig config = new LastConfig(file);
            Assert.Equal(new List<string> { "Text", "LastPara" }, config.INIGetAllSectionNames(file));
            // A file that does not exist yields an empty list instead of an exception.
            Assert.Empty(config.INIGetAllSectionNames(file + ".none"));
            File.Delete(file);
        }

        [Fact]
        public void Configuration_ApplyAll_MakesThePendingParametersActive()
        {
            FSurveyLineManager manager = new FSurveyLineManager { fileDirectory = Path.Combine(Path.GetTempPath(), "cf_" + Guid.NewGuid().ToString("N")) };
            Directory.CreateDirectory(manager.fileDirectory);
            Assert.True(manager.CreateFile("L1"));
            iFlowTask saved = IFlowSys.IFowTask;
            string version = IFlowSys.DSPSoftVersion;
            IFlowSys.IFowTask = new iFlowTask();  // a fresh task: no window of another test listens to it
            IFlowSys.DSPSoftVersion = null;  // no device version read: the full command preview
            try
            {
                using (Configuration form = new Configuration(manager))
                {
                    System.Reflection.BindingFlags f = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
                    // EnableFlag is set before Load runs, since the handler is invoked directly on
                    // a form that is never shown.
                    form.EnableFlag = 1;
                    Assert.NotEqual(IntPtr.Zero, form.Handle);  // the wait window is closed through it
                    // Load fills the form's pages, including the screenSet page read next.
                    typeof(Configuration).GetMethod("Configuration_Load", f).Invoke(form, new object[] { form, EventArgs.Empty });
                    ScreenSet page = (ScreenSet)typeof(Configuration).GetField("screenSet", f).GetValue(form);
                    ((CheckBox)page.Controls.Find("cbBadLine", true)[0]).Checked = true;
                    // The all-apply handler makes the pending settings active, so Badline shows up
                    // in the fresh task's ParaSet.
                    typeof(Configuration).GetMethod("btnallapply_Click", f).Invoke(form, new object[] { form, EventArgs.Empty });
                }
                Assert.Equal(1, IFlowSys.IFowTask.ParaSet.Badline);
            }
            finally
            {
                // The shared task and the version are put back even when an assertion fails.
                IFlowSys.IFowTask = saved;
                IFlowSys.DSPSoftVersion = version;
                manager.Dispose();
            }
        }

        // An ensemble of a fixed leader of zeros and a variable leader with the ping number and
        // a 2024 clock time.
        private static byte[] PingEnsemble(int ping)
        {
            byte[] ens = new byte[133];
            ens[0] = 0x7F; ens[1] = 0x7F;
            BitConverter.GetBytes((short)131).CopyTo(ens, 2);
            ens[5] = 2;
            BitConverter.GetBytes((short)10).CopyTo(ens, 6);
            BitConverter.GetBytes((short)69).CopyTo(ens, 8);
            ens[69] = 0x80;
            // The ping number is written here and again as the sixth of the time bytes copied at
            // offset 73, so each ensemble differs by ping.
            ens[71] = (byte)ping;
            new byte[] { 24, 3, 5, 8, 0, (byte)ping, 0 }.CopyTo(ens, 73);
            // The last two bytes are filled with the value FMath.rdiExamine returns for the first
            // 131 bytes; the test expects Analysis to accept each frame built this way.
            BitConverter.GetBytes(FMath.rdiExamine(ens, 0, 131)).CopyTo(ens, 131);
            return ens;
        }

        // A line whose local pings 1-3 outnumber the device file's 1-2 is rewritten with all three.
        [Fact]
        public void DataSync_KeepsLocalPingsTheDownloadLacks()
        {
            string dir = Path.Combine(Path.GetTempPath(), "ds_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string project = IFlowSys.CurrentProjectPath;
            ParaSet para = IFlowSys.IFowTask.ParaSet;
            FSurveyLineManager manager = new FSurveyLineManager { fileDirectory = dir };
            bool ownBlocks = IFlowSys.baseParaptr == IntPtr.Zero;  // the blocks the flow calculation writes through
            if (ownBlocks)
            {
                // Each block gets four times its struct size, and that size is stored in the
                // matching IFlowSys size field. Blocks are only allocated, and later freed, when
                // none were already present.
                IFlowSys.baseParaptr = System.Runtime.InteropServices.Marshal.AllocHGlobal(4 * (IFlowSys.baseParaSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(BasePara))));
                IFlowSys.waterParaptr = System.Runtime.InteropServices.Marshal.AllocHGlobal(4 * (IFlowSys.waterParaSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(WaterPara))));
                IFlowSys.boatParaptr = System.Runtime.InteropServices.Marshal.AllocHGlobal(4 * (IFlowSys.boatParaSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(BoatPara))));
                IFlowSys.flowParaptr = System.Runtime.InteropServices.Marshal.AllocHGlobal(4 * (IFlowSys.flowParaSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(FlowPara))));
            }
            try
            {
                Assert.True(manager.CreateFile("L1"));
                // The manager is disposed right after creating the file, while its Lines list
                // stays available for the records added below.
                manager.Dispose();
                FSurveyLine line = manager.Lines[0];
                // The line is selected, making it one of the lines the sync works on.
                line.IsSelect = true;
                for (int ping = 1; ping <= 3; ping++)
                {
                    ADPInfo adp = new ADPInfo();
                    Assert.True(adp.Analysis(PingEnsemble(ping)));
                    // IsRecord marks the three local pings as recorded data.
                    line.iFlowRecordList.Add(new iFlowInfo(adp) { IsRecord = true });
                }
                string download = Path.Combine(dir, "dl.adp");
                // The device file holds pings 1 and 2 only, so the local line has one ping more.
                File.WriteAllBytes(download, PingEnsemble(1).Concat(PingEnsemble(2)).ToArray());
                IFlowSys.CurrentProjectPath = dir;
                DataSync sync = new DataSync(null) { fSurveyLineManager = manager };
                // Every 100 ms the timer closes any open modal form, so dialogs the sync shows
                // cannot block the test.
                using (System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 100 })
                {
                    answer.Tick += (s, e) => { foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray()) open.Close(); };
                    answer.Start();
                    // CompareAndSyncV2 is private and is called directly with the downloaded
                    // file's path.
                    typeof(DataSync).GetMethod("CompareAndSyncV2", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(sync, new object[] { download });
                }
                Assert.True(sync.NeedReloadProjectAfterSync);
                FSurveyFile file = new FSurveyFile();
                Assert.True(file.Open(Path.Combine(dir, "L1.dat"), HCollector.FunctionClass.OpenMode.Read));
                // Reopening the line file shows it was rewritten with all three local pings, not
                // cut back to the download's two.
                Assert.Equal(new uint[] { 1, 2, 3 }, file.ReadIFlowInfo().Select(r => r.OriADPData.VariableLeader.PingNum));
                file.Close();
            }
            finally
            {
                IFlowSys.CurrentProjectPath = project;
                // The original ParaSet reference is put back, undoing any replacement made during
                // the sync.
                IFlowSys.IFowTask.ParaSet = para;
                if (ownBlocks)
                {
                    foreach (IntPtr block in new[] { IFlowSys.baseParaptr, IFlowSys.waterParaptr, IFlowSys.boatParaptr, IFlowSys.flowParaptr })
                        System.Runtime.InteropServices.Marshal.FreeHGlobal(block);
                    IFlowSys.baseParaptr = IFlowSys.waterParaptr = IFlowSys.boatParaptr = IFlowSys.flowParaptr = IntPtr.Zero;
                }
                // Removes the folder with the line file and the download.
                Directory.Delete(dir, true);
            }
        }

        // Deleting a line from the tree's tool button removes it from the line manager too.
        [Fact]
        public void ProjectInfo_DeleteLineButton_RemovesTheLineFromTheManager()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pi_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            FSurveyLineManager manager = new FSurveyLineManager { fileDirectory = dir };
            string project = IFlowSys.CurrentProjectPath;
            try
            {
                Assert.True(manager.CreateFile("L1") && manager.CreateFile("L2"));
                manager.Dispose();
                // The project path is given with a trailing separator.
                IFlowSys.CurrentProjectPath = dir + Path.DirectorySeparatorChar;
                using (ProjectInfo info = new ProjectInfo(manager))
                {
                    System.Reflection.BindingFlags f = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
                    ((TreeView)typeof(ProjectInfo).GetField("projectTreeView", f).GetValue(info)).Nodes[0].Nodes[1].Nodes.Add("line");
                    // lineName selects which line the delete handler removes.
                    typeof(ProjectInfo).GetField("lineName", f).SetValue(info, "L1");
                    typeof(ProjectInfo).GetMethod("tsbDelLine_Click", f).Invoke(info, new object[] { null, EventArgs.Empty });
                }
                // Only L2 is left in the manager's list of lines.
                Assert.Equal(new[] { "L2" }, manager.Lines.Select(l => l.FileName));
            }
            finally
            {
                IFlowSys.CurrentProjectPath = project;
                Directory.Delete(dir, true);
            }
        }

        // Ticking or clearing "depth from sensor" sets the sensor-depth flag of the EZ command
        // and leaves the depth command as built.
        [Fact]
        public void QuickProject_SensorDepthBoxSetsTheEzFlag()
        {
            string ez = IFlowSys.SendCMD.EZ, frequency = IFlowSys.Frequency;
            // With EZ starting from all zeros, only the flag the box controls can change.
            IFlowSys.SendCMD.EZ = "EZ0000000";
            IFlowSys.Frequency = "5898";
            try
            {
                using (QuickProject dialog = new QuickProject(0))
                {
                    System.Reflection.BindingFlags f = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
                    // The dialog's private command set is pointed at the shared one, so its
                    // changes show on IFlowSys.SendCMD.
                    typeof(QuickProject).GetField("iflowSendCMD", f).SetValue(dialog, IFlowSys.SendCMD);
                    CheckBox box = (CheckBox)typeof(QuickProject).GetField("chkTransducerDepthFromSensor", f).GetValue(dialog);
                    box.Checked = true;
                    // Ticking the box sets the character after "EZ0" to 1 and makes SetValue
                    // "*SET,S,D,Head".
                    Assert.Equal("EZ0100000", IFlowSys.SendCMD.EZ);
                    Assert.Equal("*SET,S,D,Head", IFlowSys.SendCMD.SetValue);
                    box.Checked = false;
                    // Clearing it restores that character to 0. SetValue keeps the "*SET,S,D,"
                    // prefix, with the value that follows not checked.
                    Assert.Equal("EZ0000000", IFlowSys.SendCMD.EZ);
                    Assert.StartsWith("*SET,S,D,", IFlowSys.SendCMD.SetValue);
                }
            }
            finally
            {
                IFlowSys.SendCMD.EZ = ez;
                IFlowSys.Frequency = frequency;
            }
        }

        // A project name typed in the quick-project dialog shows in its example file path, also
        // when the folder is an ordinary drive path.
        [Fact]
        public void QuickProject_TypedNameReachesTheExamplePath()
        {
            string frequency = IFlowSys.Frequency;
            IFlowSys.Frequency = "5898";
            try
            {
                using (QuickProject dialog = new QuickProject(0))
                {
                    System.Reflection.BindingFlags f = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
                    // An ordinary drive path is set directly before the preview is rebuilt.
                    typeof(QuickProject).GetField("filePath", f).SetValue(dialog, @"C:\Data");
                    typeof(QuickProject).GetMethod("UpdateFilePreviewInfo", f).Invoke(dialog, null);
                    TextBox scan = (TextBox)typeof(QuickProject).GetField("tbxFileScan", f).GetValue(dialog);
                    // With no name typed, the preview uses "1" as the name, followed by "_-1.mdb".
                    Assert.Equal(@"C:\Data\1_-1.mdb", scan.Text);
                    ((TextBox)typeof(QuickProject).GetField("tbxProjectFileName", f).GetValue(dialog)).Text = "River7";
                    // Typing the name updates the preview without another explicit call.
                    Assert.Equal(@"C:\Data\River7_-1.mdb", scan.Text);
                }
            }
            finally
            {
                IFlowSys.Frequency = frequency;
            }
        }

        [Fact]
        public void QuickProject_OpensWithNoStoredHistoryPath()
        {
            string ini = Application.StartupPath + @"\init.ini";  // the dialog reads its settings there
            string frequency = IFlowSys.Frequency;
            // The caption text and the history path are saved here so they can be restored in
            // finally.
            string caption = IFlowSys.SendCMD.GetCaptionText();
            string history = IFlowSys.FileHistoryPath;
            // PreviousFilePath holds text that is not a folder, and Load must not show it as the
            // stored path.
            File.WriteAllLines(ini, new[] { "[Text]", "PreviousFilePath=EZ1111101" });
            IFlowSys.Frequency = "5898";
            try
            {
                using (QuickProject dialog = new QuickProject(0))
                {
                    System.Reflection.BindingFlags f = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
                    typeof(QuickProject).GetMethod("QuickProject_Load", f).Invoke(dialog, new object[] { dialog, EventArgs.Empty });
                    Assert.Equal("", ((TextBox)typeof(QuickProject).GetField("tbxFilePath", f).GetValue(dialog)).Text);
                }
            }
            finally
            {
                IFlowSys.Frequency = frequency;
                IFlowSys.SendCMD.SetCaptionText(caption);
                IFlowSys.FileHistoryPath = history;
                // The settings file is deleted unconditionally, including any file that existed
                // before the test wrote its own.
                File.Delete(ini);
            }
        }
    }
}
