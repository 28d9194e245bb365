using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FCollector.DataStruct;
using FCollector.Functions;
using FSurvey;
using FSurveyLib;
using IFlow;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace Tests
{
    // IFlow (010_IFlow + 045_IFlow): the main window's own handlers, on a window that is created (shown and
    // closed only for the start test) and disposed at the end of each test.
    public class IFlowTests
    {
        private static object Call(object target, string name, params object[] args)
        {
            MethodInfo m = target.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public)
                .First(x => x.Name == name && x.GetParameters().Length == args.Length);
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException ex) { throw ex.InnerException; }
        }

        private static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(target);
        }

        // As Program.Main does before it creates the window (a new task), then until the window's start-up part,
        // which runs on a pool thread, has hooked it to that task.
        private static MainForm NewMainForm()
        {
            IFlowSys.IFowTask = new iFlowTask();
            IFlowSys.IFowTask.SurveyStatus = SurveyStatusType.None;
            var form = new MainForm();
            System.Threading.SpinWait.SpinUntil(() => IFlowSys.SendCurRunnningErrInfo != null && IFlowSys.SendCurRunnningErrInfo.GetInvocationList().Any(d => d.Target == form), 5000);
            return form;
        }

        private static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "iflow_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        // A ping whose result differs per velocity reference (bottom 0, GGA 1, VTG 2, none 3): speed = 1 + reference.
        private static iFlowInfo Ping()
        {
            var ping = new iFlowInfo(new ADPInfo { VariableLeader = new ADPDS_Fix_VariableLeader() });
            ping.CurResultData = Enumerable.Range(0, 4).Select(r => new ResultData { CurVel = 1 + r, Hmean = 2f }).ToArray();
            ping.IsRecord = true;
            return ping;
        }

        [Fact]
        public void Collect_VelocityReferenceSwitchRecomputesTheLine()
        {
            string dir = TempDir();
            var manager = new FSurveyLineManager { fileDirectory = dir };
            using (MainForm form = NewMainForm())
            {
                Assert.True(manager.CreateFile("L1"));
                FSurveyLine line = manager.CurrentLine;
                line.iFlowRecordList.Add(Ping());
                line.DataCount = 1;
                form.GetType().GetField("surveyManager", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, manager);

                Call(form, "ChangeReference", 1, new[] { line }); // Ctrl+G: GGA
                Assert.Equal(1, line.BackPara.Reference);
                Assert.Equal(1, IFlowSys.IFowTask.ParaSet.Reference);
                Assert.Equal(2f, line.summaryResult.result.CurVel);

                Call(form, "ChangeReference", 0, new[] { line }); // Ctrl+B: bottom track
                Assert.Equal(1f, line.summaryResult.result.CurVel);
                manager.Dispose();
            }
        }

        // A reference switch (Ctrl+G) while the current line has no records yet sets the reference and leaves the
        // line as it is (the switch runs on a worker thread, where a throw would end the program).
        [Fact]
        public void Collect_VelocityReferenceSwitchOnALineWithNoRecords()
        {
            string dir = TempDir();
            var manager = new FSurveyLineManager { fileDirectory = dir };
            using (MainForm form = NewMainForm())
            {
                Assert.True(manager.CreateFile("L1"));
                FSurveyLine line = manager.CurrentLine;
                form.GetType().GetField("surveyManager", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, manager);

                Call(form, "ChangeReference", 1, new[] { line });
                Assert.Equal(1, line.BackPara.Reference);
                Assert.Equal(1, IFlowSys.IFowTask.ParaSet.Reference);
                Assert.Empty(line.iFlowRecordList);
                manager.Dispose();
            }
        }

        // After surveying ends, the trailing pings of the line are still written; the last one (the line holds
        // CurPing + 1 of them) ends the trailing writes, also when the profiler record carries no GNSS sentences.
        [Fact]
        public void Collect_TrailingWriteWithoutGnssSentencesEndsAtTheLastPing()
        {
            string dir = TempDir();
            int savedPdType = IFlowSys.PDType, savedCurPing = IFlowSys.CurPing;
            Action<string, Exception> errors = null;
            using (MainForm form = NewMainForm())
            {
                IFlowSys.IFowTask.GNSSEnable = true;
                IFlowSys.PDType = 0; // SonTek
                IFlowSys.CurPing = 1;
                try
                {
                    var manager = new FSurveyLineManager { fileDirectory = dir };
                    Assert.True(manager.CreateFile("L1"));
                    FSurveyLine line = manager.CurrentLine;
                    line.OriFlowRecordList.Add(Ping());
                    line.OriFlowRecordList.Add(Ping());
                    // the window's line, survey and GNSS files, as the manager's change events hand them on
                    foreach (var field in new Dictionary<string, object> { { "surveyManager", manager }, { "surveyLine", line },
                        { "surveyFile", manager.CurSurveyFile }, { "gnssFile", manager.CurGNSSFile }, { "writeKey", true }, { "pingIndex", 5 } })
                        form.GetType().GetField(field.Key, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, field.Value);

                    Exception caught = null;
                    errors = (position, ex) => caught = ex;
                    IFlowSys.SendCurRunnningErrInfo += errors;
                    // a reading whose ping the line already holds (its number is below the ping index)
                    Call(form, "Msg_ADCPGetNewData", new ADPInfo { VariableLeader = new ADPDS_Fix_VariableLeader() });
                    Assert.Null(caught);
                    Assert.False(Field<bool>(form, "writeKey"));
                    manager.Dispose();
                }
                finally
                {
                    IFlowSys.SendCurRunnningErrInfo -= errors;
                    IFlowSys.IFowTask.GNSSEnable = false;
                    IFlowSys.PDType = savedPdType;
                    IFlowSys.CurPing = savedCurPing;
                }
            }
        }

        // A PD0 ensemble with no data types: 0x7F7F, the checksum offset, then the 16-bit sum of the bytes before it.
        private static byte[] Ensemble()
        {
            byte[] ens = new byte[10];
            ens[0] = 0x7F; ens[1] = 0x7F;
            BitConverter.GetBytes((short)8).CopyTo(ens, 2);
            BitConverter.GetBytes(FMath.rdiExamine(ens, 0, 8)).CopyTo(ens, 8);
            return ens;
        }

        [Fact]
        public void Output_Pd0ExportWritesTheEnsembleOfEachRecord()
        {
            IFlowSys.IFowTask.extra.Newcrc = 0;
            string dir = TempDir();
            var manager = new FSurveyLineManager { fileDirectory = dir };
            var ping = new iFlowInfo(new ADPInfo());
            ping.OriADPData.OriData = Ensemble();
            var empty = new iFlowInfo(new ADPInfo());
            empty.OriADPData.OriData = new byte[0];
            // the path the PD0 menu builds for line L1
            string file = dir + "\\WinRiverII 5.10" + "\\" + "L1" + ".PD0";
            try
            {
                Assert.True(manager.SaveBytePD0File(new List<iFlowInfo> { ping, empty, ping }, file));
                Assert.Equal(Ensemble().Concat(Ensemble()).ToArray(), File.ReadAllBytes(file));
                Assert.False(manager.SaveBytePD0File(new List<iFlowInfo>(), file + "2"));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void Start_LoadDocksTheViews()
        {
            using (MainForm form = NewMainForm())
            {
                Call(form, "MainForm_Load", form, EventArgs.Empty); // Load docks the views (not shown: no window handle to outlive the test)
                DockPanel panel = Field<DockPanel>(form, "dockPanel1");
                Assert.Contains(Field<IDockContent>(form, "speedContourForm"), panel.Contents);
                Assert.Contains(Field<IDockContent>(form, "parameterForm"), panel.Contents);
                Assert.Contains(Field<IDockContent>(form, "projectInfo"), panel.Contents);
                Assert.Equal(DockState.DockRight, Field<DockContent>(form, "projectInfo").DockState);
            }
        }

        [Fact]
        public void File_WindowLayoutSaveWritesTheMainWindowPlacement()
        {
            string path = Path.Combine(TempDir(), "layout.xml");
            using (MainForm form = NewMainForm())
            {
                form.Size = new System.Drawing.Size(1000, 700);
                Call(form, "SaveWindow", path);
                var doc = new System.Xml.XmlDocument();
                doc.Load(path);
                System.Xml.XmlNode main = doc.SelectSingleNode("Windows/MainWindow");
                Assert.Equal(form.Name, main.Attributes["Name"].Value);
                Assert.Equal("1000,700", main.Attributes["Size"].Value);
            }
        }

        // The time series view stacks its five charts top to bottom, each in its own pane below the one before.
        [Fact]
        public void View_TimeSeriesStacksItsFiveCharts()
        {
            using (MainForm form = NewMainForm())
            {
                TimeSeriesesForm series = Field<TimeSeriesesForm>(form, "timeSeriesesForm");
                DockPanel inner = Field<DockPanel>(series, "dockPanel1");
                DockPane above = null;
                foreach (string name in new[] { "compassForm", "pitchRollForm", "velForm", "flowForm", "temperatureForm" })
                {
                    DockContent chart = Field<DockContent>(form, name);
                    Assert.Same(inner, chart.DockPanel);
                    Assert.NotSame(above, chart.Pane);
                    if (above != null)
                    {
                        Assert.Same(above, chart.Pane.NestedDockingStatus.PreviousPane);
                        Assert.Equal(DockAlignment.Bottom, chart.Pane.NestedDockingStatus.Alignment);
                    }
                    above = chart.Pane;
                }
            }
        }

        [Fact]
        public void Options_EnglishUnitsSwitchTheTaskUnits()
        {
            using (MainForm form = NewMainForm())
            {
                Call(form, "tsmiUnitMetric_Click", form, EventArgs.Empty);
                Call(form, "tsmiUnitEnglish_Click", form, EventArgs.Empty);
                Assert.Equal(UnitType.English, IFlowSys.IFowTask.Unittype);
                Assert.True(Field<ToolStripMenuItem>(form, "tsmiUnitEnglish").Checked);
                Assert.False(Field<ToolStripMenuItem>(form, "tsmiUnitMetric").Checked);
                Call(form, "tsmiUnitMetric_Click", form, EventArgs.Empty);
                Assert.Equal(UnitType.Metric, IFlowSys.IFowTask.Unittype);
            }
        }

        [Fact]
        public void Options_SerialOutputSettingsLoadTheThreePorts()
        {
            using (MainForm form = NewMainForm())
            using (var setting = new solteRio.DataPut.SerialOutputSetting(Field<solteRio.DataPut.OutDataPort[]>(form, "outDataPorts")))
            {
                Call(setting, "SerialOutputSetting_Load", setting, EventArgs.Empty);
                var ports = setting.OutDataPorts;
                Assert.Equal(3, ports.Length);
                Assert.All(ports, p => Assert.Equal("", p.outPort.PortName));
            }
        }

        [Fact]
        public void Collect_StopSendingWithNoSurveyStatusTouchesNothing()
        {
            using (MainForm form = NewMainForm())
            {
                // no device, no project: stopping returns before the stop buttons are disabled
                Call(form, "StopSendingCore");
                Assert.True(Field<ToolStripButton>(form, "tsbStopSend").Enabled);
                Assert.True(Field<ToolStripMenuItem>(form, "tsmiStopSend").Enabled);
            }
        }

        [Fact]
        public void Collect_LineNumberIsTheFirstFreeNumberAfterPrefixAndSpacer()
        {
            using (MainForm form = NewMainForm())
            {
                var names = new List<string> { "L_000", "L_001", "L_003", "other" };
                Assert.Equal(2, (int)Call(form, "GetNextEnableLineNum", "L", "_", names));
                // only the first three digits after the header count; no number at all gives 1
                Assert.Equal(1, (int)Call(form, "GetNextEnableLineNum", "L", "_", new List<string> { "L_000abc", "L_002" }));
                Assert.Equal(1, (int)Call(form, "GetNextEnableLineNum", "L", "_", new List<string>()));
            }
        }

        [Fact]
        public void Output_MmtExportNamesEachLineFileAndItsSummary()
        {
            if (IFlowSys.IFowTask == null)
                IFlowSys.IFowTask = new iFlowTask();
            string dir = TempDir();
            var manager = new FSurveyLineManager { fileDirectory = dir };
            Assert.True(manager.CreateFile("L1"));
            FSurveyLine line = manager.CurrentLine;
            // a recorded line: its last ping (results per reference, fixed leader, bottom track) and GPS offset
            line.CurIflowInfo = Ping();
            for (int r = 0; r < 4; r++)
                line.CurIflowInfo.CurResultData[r].Reference = (ReferType)r;
            line.CurIflowInfo.OriADPData.FixedLeader = new ADPDS_Fix_FixLeader(new byte[59]); // a fixed leader of zeros
            line.CurIflowInfo.OriADPData.FixedLeader.Analysis();
            line.CurIflowInfo.OriADPData.Bottom = new ADPDS_Bottom_Track { Num = "0" };
            line.DataCount = 1;
            line.CurGPSOffset = new GPSPositionOffset(true);
            string path = Path.Combine(dir, "site.mmt");
            // as the MMT menu does after its dialog: the .PD0 files go beside the .mmt
            Assert.True(new MMTFile().Save(path, manager.Lines, dir));
            manager.Dispose();
            var doc = new System.Xml.XmlDocument();
            doc.Load(path);
            Assert.Equal("site.mmt", doc.DocumentElement.GetAttribute("Name"));
            var file = (System.Xml.XmlElement)doc.SelectSingleNode("MMT/Discharge_Data/Transect/Transect_FileName");
            Assert.Equal(Path.GetFileName(line.FilePath), file.InnerText);
            Assert.Equal(Path.Combine(dir, file.InnerText), file.GetAttribute("PathName"));
            // one summary per velocity reference, and one QA check per transect
            System.Xml.XmlNode summary = doc.SelectSingleNode("MMT/Discharge_Data/Discharge_Summary");
            foreach (string reference in new[] { "Bottom", "GGA", "VTG", "None" })
                Assert.Equal("1", summary.SelectSingleNode(reference + "/Discharge_QACheck0/Num_of_ensemble").InnerText);
            Assert.Equal("0", doc.SelectSingleNode("MMT/QA_QC/Discharge_Data/Discharge_QACheck0/Index").InnerText);
        }

        // Record start (F5) gives the new line its own copies of the task's GPS offset; a new task has one.
        [Fact]
        public void Collect_RecordStartCopiesTheNewTasksGpsOffsetToTheLine()
        {
            iFlowTask saved = IFlowSys.IFowTask;
            using (MainForm form = NewMainForm())
            {
                var task = new iFlowTask();
                task.Offset.x_offset = 1.5f;
                IFlowSys.IFowTask = task;
                try
                {
                    var line = new FSurveyLine();
                    form.GetType().GetField("surveyLine", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, line);
                    Call(form, "CopyTaskParamsToSurveyLine");
                    Assert.Equal(1.5f, line.CurGPSOffset.x_offset);
                    Assert.Equal(1.5f, line.BackGPSOffset.x_offset);
                    Assert.NotSame(task.Offset, line.CurGPSOffset);
                }
                finally
                {
                    IFlowSys.IFowTask = saved;
                }
            }
        }

        // File > Open Project lists each project of the history file the project window keeps.
        [Fact]
        public void File_RecentProjectsFillTheOpenProjectList()
        {
            string dir = TempDir();
            string[] projects = { Path.Combine(dir, "a.ifow"), Path.Combine(dir, "b.ifow") };
            foreach (string p in projects)
                File.WriteAllText(p, "");
            using (MainForm form = NewMainForm())
            {
                FProjectTask.ProjectInfo info = Field<FProjectTask.ProjectInfo>(form, "projectInfo");
                info.historyFilePath = Path.Combine(dir, "HistoryFiles");
                File.WriteAllLines(info.historyFilePath, projects);
                Call(form, "ShowLogFile"); // as the window's Load does
                ToolStripItemCollection items = Field<ToolStripMenuItem>(form, "tsmiOpenProject").DropDownItems;
                Assert.Equal(new[] { "b.ifow", "a.ifow" }, items.Cast<ToolStripItem>().Select(i => i.Text).ToArray());
                Assert.Equal(projects[1], IFlowSys.OpenFileInitPath);
            }
        }

        // With hot keys on (Ini/System.ini), the start-up part binds the shortcut keys (F1..F10, Ctrl+.., +/-).
        [Fact]
        public void Start_BindsTheHotKeys()
        {
            string ini = AppDomain.CurrentDomain.BaseDirectory + "Ini/System.ini"; // as the window reads it
            Directory.CreateDirectory(Path.GetDirectoryName(ini));
            File.WriteAllText(ini, "[HOTKEYSET]\r\nusehotkey=1\r\n");
            try
            {
                using (MainForm form = NewMainForm())
                {
                    var keys = (System.Collections.IDictionary)typeof(WareSetter.Functions.ShortcutKey)
                        .GetField("dirc", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Field<object>(form, "hotkey"));
                    DateTime until = DateTime.Now.AddSeconds(10);
                    while (keys.Count < 13 && DateTime.Now < until)
                        System.Threading.Thread.Sleep(20);
                    Assert.Equal(13, keys.Count);
                    Assert.NotNull(IFlowSys.SendCurRunnningErrInfo);
                }
            }
            finally
            {
                File.Delete(ini);
                IFlowSys.UseHotKey = false;
            }
        }

        // Output > serial output: a port with the dialog's second data box ticked gets the PD8 stream, no GNSS.
        [Fact]
        public void Options_SerialOutputTicksReachTheOutputPort()
        {
            using (MainForm form = NewMainForm())
            using (var select = new solteRio.DataPut.DataSelect(null))
            {
                CheckBox pd19 = Field<CheckBox>(select, "cbxPD19Data");
                pd19.Checked = true;
                Call(select, "DataSelect_Click", pd19, EventArgs.Empty);
                var ports = Field<solteRio.DataPut.OutDataPort[]>(form, "outDataPorts");
                ports[0] = new solteRio.DataPut.OutDataPort { outPort = new solteRio.DataPut.OutPort { PortName = "/dev/ttyS0", BaudRate = 7200 }, outData = select.Items, status = true };
                Call(form, "UpdateOutputDeviceSetting");
                Assert.NotNull(Field<Delegate>(form, "secondarySerialSender"));
                Assert.Null(Field<Delegate>(form, "primarySerialSender"));
                Field<FDeviceDriver.SerialOutput[]>(form, "OutputDevice")[0].Output_Clear();
            }
        }

        // Options > cache: what the cache form saves is what the next start reads.
        [Fact]
        public void Options_CacheSettingsComeBackOnTheNextStart()
        {
            string file = Application.StartupPath + @"\DataCfg.ini"; // where the form writes
            try
            {
                using (var cache = new WareSetter.Controls.CacheSettingForm())
                {
                    Field<CheckBox>(cache, "cbxCacheEnable").Checked = true;
                    Field<NumericUpDown>(cache, "numCacheMaxPingNum").Value = 1234;
                    Call(cache, "btnOK_Click", cache, EventArgs.Empty);
                }
                iFlowWareSetting.CacheMaxPingSum = 2500;
                iFlowWareSetting.UseCache = false;
                using (MainForm form = NewMainForm())
                    Call(form, "GetCacheSetting"); // as the start-up part does
                Assert.Equal(1234, iFlowWareSetting.CacheMaxPingSum);
                Assert.True(iFlowWareSetting.UseCache);
            }
            finally
            {
                File.Delete(file);
            }
        }

        // Options > units > metric: its speed unit (m/s) comes back on the next start.
        [Fact]
        public void Options_MetricSpeedUnitComesBackOnTheNextStart()
        {
            using (MainForm form = NewMainForm())
            {
                Call(form, "tsmiUnitEnglish_Click", form, EventArgs.Empty);
                Call(form, "tsmiUnitMetric_Click", form, EventArgs.Empty);
            }
            IFlowSys.IFowTask.CurUnit.Speedunit = SpeedUnit.nmileph;
            using (MainForm form = NewMainForm()) // the start reads the units back
                Assert.Equal(SpeedUnit.mps, IFlowSys.IFowTask.CurUnit.Speedunit);
        }

        // Output > PD0 transfer: confirming the dialog makes the ADCP link relay each PD0 ensemble to the address set.
        [Fact]
        public void Output_Pd0TransferRelaysEnsemblesToTheAddressSet()
        {
            string ini = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IpPortSettings.ini");
            using (var receiver = new System.Net.Sockets.UdpClient(new System.Net.IPEndPoint(System.Net.IPAddress.Loopback, 0)))
            using (MainForm form = NewMainForm())
            {
                int port = ((System.Net.IPEndPoint)receiver.Client.LocalEndPoint).Port;
                File.WriteAllText(ini, "[PD0Transfer]\r\nIP=127.0.0.1\r\nPort=" + port + "\r\n");
                EventHandler ok = (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                        if (f is FDeviceDriver.DataStruct.IpPortSettings)
                            f.AcceptButton.PerformClick();
                };
                Application.Idle += ok;
                var protocol = new FDeviceDriver.ProtocolIFlow();
                try
                {
                    Call(form, "tsmiPD0Transfer_Click", form, EventArgs.Empty);
                    Application.Idle -= ok;
                    IFlowSys.PDType = 0;
                    protocol.State = FDeviceDriver.DeviceState.Sending;
                    protocol.SearchOne(new List<byte>(Ensemble()));
                    protocol.Initialize();
                    receiver.Client.ReceiveTimeout = 5000;
                    System.Net.IPEndPoint from = null;
                    Assert.Equal(Ensemble(), receiver.Receive(ref from));
                }
                finally
                {
                    Application.Idle -= ok;
                    protocol.ReleaseAnalysisThread();
                    IFlowSys.IsPD0Transfer = false;
                    File.Delete(ini);
                }
            }
        }

        // Options > language > English: the culture is set by its name, and the next start reads English back.
        [Fact]
        public void Options_EnglishComesBackOnTheNextStart()
        {
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            int language = IFlowSys.CurrentLanguage;
            try
            {
                using (MainForm form = NewMainForm())
                    Call(form, "tsmEnglish_Click", form, EventArgs.Empty);
                Assert.Equal("en-US", System.Threading.Thread.CurrentThread.CurrentCulture.Name);
                MethodInfo read = typeof(MainForm).Assembly.GetType("IFlow.Program").GetMethod("GetLastLanguageSetting", BindingFlags.NonPublic | BindingFlags.Static);
                Assert.Equal("en-US", read.Invoke(null, null));
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
                IFlowSys.CurrentLanguage = language;
                File.Delete(Path.Combine(Application.StartupPath, @"Dll\Config\Last.ini"));
            }
        }

        // View > common mode opens the views of the layout shipped beside the program as windows of the main window.
        [Fact]
        public void View_CommonModeOpensTheShippedLayout()
        {
            string saved = IFlowSys.Windows.FilePath; // the test host's start folder is not the test folder, where the layout is copied
            IFlowSys.Windows.FilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LayoutCfg.xml");
            try
            {
                using (MainForm form = NewMainForm())
                {
                    Call(form, "tsmiCommonMode_Click", form, EventArgs.Empty);
                    Assert.Equal(new[] { "ParameterForm", "SpeedContourForm", "StickShipForm" }, form.MdiChildren.Select(f => f.GetType().Name).OrderBy(n => n).ToArray());
                    foreach (Form child in form.MdiChildren)
                        child.Close();
                }
            }
            finally
            {
                IFlowSys.Windows.FilePath = saved;
            }
        }

        // A line of two pings whose last is current; each ping has three cells (first at 1 m, 0.5 m apart), its
        // depth, per-cell means (speed, direction, pings, vertical speed) and per-cell arrays.
        private static FSurveyLine LineWithPings()
        {
            var line = new FSurveyLine();
            foreach (float depth in new[] { 2.5f, 3.5f })
            {
                byte[] leader = new byte[59];
                leader[9] = 3;
                BitConverter.GetBytes((short)50).CopyTo(leader, 12);
                BitConverter.GetBytes((short)100).CopyTo(leader, 32);
                var ping = new iFlowInfo(new ADPInfo { FixedLeader = new ADPDS_Fix_FixLeader(leader) });
                ping.OriADPData.FixedLeader.Analysis();
                ping.CurResultData = Enumerable.Range(0, 4).Select(r => new ResultData { Hmean = depth, ValidCell = 3,
                    Mcell = new[] { 0.5f, 90f, 1, 0.01f, 0.6f, 91f, 1, 0.02f, 0.7f, 92f, 1, 0.03f },
                    ReVflow = new float[12], Vcell = new float[12], Ecell = new float[12], QCell = new float[3] }).ToArray();
                line.iFlowRecordList.Add(ping);
            }
            line.CurIflowInfo = line.iFlowRecordList[1];
            return line;
        }

        // The sequential table of the main window, handed a line (as ResetAllSubWindowsStatus does): a row a ping under
        // the columns its menu names, each with the ping's depth; unticking the menu's depth item hides that column.
        [Fact]
        public void View_SequentialTableListsTheLinesPings()
        {
            using (MainForm form = NewMainForm())
            using (SequentialForm view = Field<SequentialForm>(form, "sequentialForm"))
            {
                Call(form, "tsmiUnitMetric_Click", form, EventArgs.Empty);
                IntPtr handle = view.Handle; // the table is shown on the window's thread
                // Mono posts every WinForms await continuation to the thread that first made a control, which need not
                // be this test's; without a context the table's build resumes on a pool thread and shows through Invoke.
                var context = System.Threading.SynchronizationContext.Current;
                System.Threading.SynchronizationContext.SetSynchronizationContext(null);
                try { view.CurrentLineChange(LineWithPings()); }
                finally { System.Threading.SynchronizationContext.SetSynchronizationContext(context); }
                DataGridView grid = view.dataViewer1;
                System.Threading.SpinWait.SpinUntil(() => { Application.DoEvents(); return grid.Rows.Count == 2; }, 5000);
                var depthItem = Field<ToolStripMenuItem>(view, "tsmiWaterDepth");
                Assert.Equal(depthItem.Text, grid.Columns[3].HeaderText);
                Assert.Equal(new object[] { "2.5000", "3.5000" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[3].Value));
                Call(view, "RefreshTable_Click", depthItem, EventArgs.Empty);
                Assert.False(grid.Columns[3].Visible);
                Assert.True(grid.Columns[4].Visible);
            }
        }

        // The single-ping table of the main window, handed a line: a summary row, then a row a cell of the current ping
        // with its depth, under the columns its menu names; unticking the first beam's item hides that column.
        [Fact]
        public void View_SinglePingTableListsTheCellsOfThePing()
        {
            using (MainForm form = NewMainForm())
            using (SinglePingTableForm view = Field<SinglePingTableForm>(form, "singlePingTableForm"))
            {
                Call(form, "tsmiUnitMetric_Click", form, EventArgs.Empty);
                IntPtr handle = view.Handle;
                view.CurrentLineChange(LineWithPings());
                DataGridView grid = view.dataViewer1;
                Assert.Equal(new object[] { "1.00", "1.50", "2.00" }, grid.Rows.Cast<DataGridViewRow>().Skip(1).Select(r => r.Cells[1].Value));
                var beamItem = Field<ToolStripMenuItem>(view, "tsmiBeamVel1");
                Assert.Equal(beamItem.Text, grid.Columns[2].HeaderText);
                Call(view, "RefreshTable_Click", beamItem, EventArgs.Empty);
                Assert.False(grid.Columns[2].Visible);
            }
        }

        // The profile-average table of the main window, handed a line: a row a cell of the current ping, with its depth
        // and mean speed, direction, vertical speed and pings, in the units chosen.
        [Fact]
        public void View_ProfileAverageTableListsTheCellsOfThePing()
        {
            using (MainForm form = NewMainForm())
            using (ProfileAverageForm view = Field<ProfileAverageForm>(form, "profileAverageForm"))
            {
                Call(form, "tsmiUnitMetric_Click", form, EventArgs.Empty);
                IntPtr handle = view.Handle;
                view.CurrentLineChange(LineWithPings());
                DataGridView grid = view.dataViewer1;
                Assert.Equal(3, grid.Rows.Count);
                Assert.Equal(new object[] { "3", "2.00", "0.700", "92.00", "0.030", "1" }, grid.Rows[2].Cells.Cast<DataGridViewCell>().Select(c => c.Value));
                // English units: the table is refilled in ft/s at once.
                Call(form, "tsmiUnitEnglish_Click", form, EventArgs.Empty);
                Assert.Equal("2.297", grid.Rows[2].Cells[2].Value);
            }
        }

        // The profile down-sampling view of the main window, handed a line whose current ping read a down-sampling
        // section (header 1280, 3 samples): a row a sample with its depth and decoded values; a ping with none empties it.
        [Fact]
        public void View_DownSamplingTableListsTheSamplesOfThePing()
        {
            using (MainForm form = NewMainForm())
            using (var view = Field<FSurvey.Controls.SamplingDataForm.ProfileDownSamplingForm>(form, "proSampling"))
            {
                IntPtr handle = view.Handle;
                FSurveyLine line = LineWithPings();
                ADPInfo adp = line.CurIflowInfo.OriADPData;
                byte[] section = new byte[26];
                BitConverter.GetBytes((short)1280).CopyTo(section, 0);
                BitConverter.GetBytes((short)123).CopyTo(section, 2);
                BitConverter.GetBytes((short)456).CopyTo(section, 4);
                BitConverter.GetBytes((short)789).CopyTo(section, 6);
                Assert.True(adp.DownSampling.Analysis(section));
                view.CurrentLineChange(line);
                DataGridView grid = view.dataViewer1;
                Assert.Equal(adp.DownSampling.GetDepthList(adp.FixedLeader.SystemMode.WorkFrequency), grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value));
                Assert.Equal(new[] { "1.23", "4.56", "7.89" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[1].Value));
                line.CurIflowInfo = line.iFlowRecordList[0];
                Assert.Equal(0, grid.Rows.Count);
            }
        }

        // The bottom view of the main window, reset to a line (as a line change does), then shown a ping whose bottom
        // echo section (header 1537, 2 layers) was read: in echo mode each beam's line runs through its layers' echoes
        // at the ping's first depths.
        [Fact]
        public void View_BottomEchoDrawsTheLayersOfThePing()
        {
            using (MainForm form = NewMainForm())
            using (BottomForm view = Field<BottomForm>(form, "bottomForm"))
            {
                Call(form, "tsmiUnitMetric_Click", form, EventArgs.Empty);
                IntPtr handle = view.Handle;
                FSurveyLine line = LineWithPings();
                view.ResetFormToInitState(line);
                iFlowInfo ping = line.iFlowRecordList[0];
                ping.OriADPData.BottomEchoIntensity.versiontype = Versiontype.Ver;
                Assert.True(ping.OriADPData.BottomEchoIntensity.Analysis(new byte[] { 0x01, 0x06, 10, 20, 30, 40, 50, 60, 70, 80 }));
                line.CurIflowInfo = ping;
                var lines = Field<List<FCollector.Controls.DisplayBaseData>>(view, "allDisplayData");
                List<float> depths = ping.DepthList;
                Assert.Equal(new[] { new System.Drawing.PointF(10, depths[0]), new System.Drawing.PointF(50, depths[1]) }, ((FCollector.Controls.DisplayLineData)lines[0]).Data);
                Assert.Equal(new[] { new System.Drawing.PointF(40, depths[0]), new System.Drawing.PointF(80, depths[1]) }, ((FCollector.Controls.DisplayLineData)lines[3]).Data);
            }
        }

        // The static-read timer waits the send command's TE time (hours, minutes, seconds) plus 20 s.
        [Fact]
        public void Collect_StaticReadTimerWaitsTheWholeTeTime()
        {
            string saved = IFlowSys.SendCMD.TE;
            IFlowSys.SendCMD.TE = "TE01:02:05";
            try
            {
                using (MainForm form = NewMainForm())
                {
                    Call(form, "InitTimer1");
                    Assert.Equal((3600 + 120 + 5) * 1000 + 20000, Field<Timer>(form, "srrTimer").Interval);
                }
            }
            finally
            {
                IFlowSys.SendCMD.TE = saved;
            }
        }

        // Stop sending: once the count passes six the stop timer ends, also when the device confirmed the stop.
        [Fact]
        public void Collect_StopSendTimerEndsAfterAConfirmedStop()
        {
            using (MainForm form = NewMainForm())
            {
                Call(form, "InitTimer");
                Timer timer = Field<Timer>(form, "StopSendTimer");
                timer.Start();
                form.GetType().GetField("GetSatSTimes", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, 7);
                form.GetType().GetField("IsReStop", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).SetValue(form, true);
                Call(form, "StopSendTimer_Tick", timer, EventArgs.Empty);
                Assert.False(timer.Enabled);
            }
        }

        // The device reports a failed state from its data thread: the window's connect entries come back on.
        [Fact]
        public void Device_FailedStateFromTheDataThreadReenablesConnect()
        {
            using (MainForm form = NewMainForm())
            {
                IntPtr handle = form.Handle; // the state change is handed to the window's thread
                Field<ToolStripMenuItem>(form, "tsmiConnect").Enabled = false;
                Field<ToolStripButton>(form, "tsbQuickConnect").Enabled = false;
                var data = System.Threading.Tasks.Task.Run(() => Call(form, "FormStateOnNoConnect"));
                System.Threading.SpinWait.SpinUntil(() => { Application.DoEvents(); return data.IsCompleted; }, 5000);
                Assert.Equal(System.Threading.Tasks.TaskStatus.RanToCompletion, data.Status);
                Assert.True(Field<ToolStripMenuItem>(form, "tsmiConnect").Enabled);
                Assert.True(Field<ToolStripButton>(form, "tsbQuickConnect").Enabled);
            }
        }

        // The project window opens and closes the playback form on the window's own thread.
        [Fact]
        public void Playback_ProjectWindowShowsAndClosesThePlaybackForm()
        {
            using (MainForm form = NewMainForm())
            {
                IFlowSys.IFowTask.SurveyStatus = SurveyStatusType.Playback;
                Call(form, "ShowOrClosePalyForm", LineWithPings(), true);
                Assert.NotNull(Field<object>(form, "playBackForm"));
                Call(form, "ShowOrClosePalyForm", null, false);
                Assert.Null(Field<object>(form, "playBackForm"));
                Assert.Equal(SurveyStatusType.None, IFlowSys.IFowTask.SurveyStatus);
            }
        }

        // Device > command log in docking mode shows the log window on the dock panel.
        [Fact]
        public void Device_CommandLogOpensInDockingMode()
        {
            using (MainForm form = NewMainForm())
            {
                Call(form, "MainForm_Load", form, EventArgs.Empty);
                form.GetType().GetField("modeFlag", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).SetValue(form, 1);
                Call(form, "tsmiCommandLog_Click", form, EventArgs.Empty);
                Assert.Contains(Field<DockPanel>(form, "dockPanel1").Contents, c => c.GetType().Name == "CommandLogForm");
            }
        }

        // Network data save: a rollover whose numbered name is already taken (an earlier file of the series was
        // deleted) adds to that file and keeps what it held.
        [Fact]
        public void Collect_NetDataRolloverKeepsAnExistingFile()
        {
            string dir = TempDir();
            string old = Path.Combine(dir, "Net.raw_1.bin");
            byte[] held = Enumerable.Range(0, 1024 * 1024).Select(i => (byte)i).ToArray();
            File.WriteAllBytes(old, held);
            string[] saved = { FDeviceDriver.NetDataSaveParams.FileSaveDirectory, FDeviceDriver.NetDataSaveParams.FileName1, FDeviceDriver.NetDataSaveParams.CurFilePath };
            int savedSize = FDeviceDriver.NetDataSaveParams.FileSize;
            bool savedStamp = FDeviceDriver.NetDataSaveParams.AddTimeStamp;
            FDeviceDriver.NetDataSaveParams.FileSaveDirectory = dir;
            FDeviceDriver.NetDataSaveParams.FileName1 = "Net";
            FDeviceDriver.NetDataSaveParams.CurFilePath = "";
            FDeviceDriver.NetDataSaveParams.FileSize = 1;
            FDeviceDriver.NetDataSaveParams.AddTimeStamp = false;
            try
            {
                using (MainForm form = NewMainForm())
                    Call(form, "adcpNetDevice_OnDataSave", new byte[] { 1, 2, 3 });
                Assert.Equal(held.Concat(new byte[] { 1, 2, 3 }).ToArray(), File.ReadAllBytes(old));
            }
            finally
            {
                FDeviceDriver.NetDataSaveParams.FileSaveDirectory = saved[0];
                FDeviceDriver.NetDataSaveParams.FileName1 = saved[1];
                FDeviceDriver.NetDataSaveParams.CurFilePath = saved[2];
                FDeviceDriver.NetDataSaveParams.FileSize = savedSize;
                FDeviceDriver.NetDataSaveParams.AddTimeStamp = savedStamp;
                Directory.Delete(dir, true);
            }
        }
    }
}
