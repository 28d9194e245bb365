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

        // As Program.Main does before it creates the window.
        private static MainForm NewMainForm()
        {
            if (IFlowSys.IFowTask == null)
                IFlowSys.IFowTask = new iFlowTask();
            IFlowSys.IFowTask.SurveyStatus = SurveyStatusType.None;
            return new MainForm();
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

        [Fact]
        public void View_TimeSeriesDocksItsFiveCharts()
        {
            using (MainForm form = NewMainForm())
            {
                TimeSeriesesForm series = Field<TimeSeriesesForm>(form, "timeSeriesesForm");
                DockPanel inner = Field<DockPanel>(series, "dockPanel1");
                foreach (string name in new[] { "compassForm", "pitchRollForm", "velForm", "flowForm", "temperatureForm" })
                    Assert.Same(inner, Field<DockContent>(form, name).DockPanel);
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
                var ports = (solteRio.DataPut.OutDataPort[])setting.OutDataPorts;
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
    }
}
