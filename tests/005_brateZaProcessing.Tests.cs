using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using brateZaProcessing;
using FCollector.DataStruct;
using HCollector.FunctionClass;
using iPCollector.DataStruct;
using iPDataProcess.Function;
using Xunit;

namespace Tests
{
    public class BrateZaProcessingTests
    {
        /// <summary>
        /// These flags reach the private handlers and fields of the forms, so the tests can drive a
        /// drop, a click or a load directly without showing a window.
        /// </summary>
        private static readonly BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>A survey file as the collector writes it: two setting blocks, then one packet per ensemble.</summary>
        internal static string WriteDat(int ensembles, byte[] ensemble = null)
        {
            // Each call gets a fresh name so tests running side by side never share a file; the
            // caller deletes it.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".DAT");
            PSurveyFile writer = new PSurveyFile();
            Assert.True(writer.Open(path, OpenMode.Create));
            foreach (string block in new[] { "[System]\r\nFileVersion=1.2\r\n", "[Config]\r\nGNSSEnable=0\r\n" })
            {
                byte[] text = Encoding.ASCII.GetBytes(block);
                // Each setting block is written as a 4-byte length in machine byte order, then its
                // ASCII text. The reader needs the length to find where the block ends.
                writer.Write(BitConverter.GetBytes(text.Length), 4);
                writer.Write(text, (uint)text.Length);
            }
            for (int i = 0; i < ensembles; i++)
            {
                List<byte> packet = new List<byte> { 8 };
                // With no ensemble given, every packet carries the same default ensemble, so each
                // packet in the file is alike.
                packet.AddRange(ensemble ?? Pd0.Ensemble(Pd0.VariableLeader(40)));
                writer.WriteBuffer(writer.MakePacket(packet.ToArray()));
            }
            writer.Close();
            return path;
        }

        /// <summary>A raw ensemble file: one ensemble with a spoilt checksum, then a good one.</summary>
        private static string WriteAdp()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".adp");
            byte[] bad = Pd0.Ensemble(Pd0.VariableLeader(40));
            // Flipping bits of the last byte leaves the ensemble out of step with its checksum.
            // Reading must drop it, which leaves this file with one ensemble.
            bad[bad.Length - 1] ^= 0x55;
            byte[] good = Pd0.Ensemble(Pd0.VariableLeader(40));
            using (FileStream f = File.Create(path))
            {
                f.Write(bad, 0, bad.Length);
                f.Write(good, 0, good.Length);
            }
            return path;
        }

        private static brateZaManager Manager(MainForm form)
        {
            // The field name must match MainForm exactly. Otherwise GetField returns null and
            // GetValue throws.
            return (brateZaManager)typeof(MainForm).GetField("PostManger", Any).GetValue(form);
        }

        private static void Drop(MainForm form, string path)
        {
            // This is the event data a real drop produces: a FileDrop list holding one path.
            DataObject data = new DataObject(DataFormats.FileDrop, new[] { path });
            DragEventArgs e = new DragEventArgs(data, 0, 0, 0, DragDropEffects.Link, DragDropEffects.Link);
            typeof(MainForm).GetMethod("MainForm_DragDrop", Any).Invoke(form, new object[] { form, e });
        }

        // Import by drag-and-drop: a survey file becomes one line holding its ensembles; the same
        // file dropped again is not loaded twice.
        [Fact]
        public void Import_DroppedSurveyFile_BindsOneLineWithItsEnsembles()
        {
            string path = WriteDat(2);
            try
            {
                using (MainForm form = new MainForm())
                {
                    Drop(form, path);
                    // The second drop of the same path must be ignored; Assert.Single fails if the
                    // file was loaded again.
                    Drop(form, path);

                    iPSurveyLine line = Assert.Single(Manager(form).Lines);
                    Assert.Equal(Path.GetFileNameWithoutExtension(path), line.LineName);
                    Assert.Equal(2, line.ResultDatas.Count);
                    Assert.Equal(new DateTime(2024, 5, 17, 10, 30, 0), line.ResultDatas[0].VariableLeader.RTCTime);
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        // Import dialog over loaded lines: it lists them ticked and hands them back, and the import
        // binds that list, so a dropped line is not loaded a second time.
        [Fact]
        public void Import_DialogOverADroppedLine_BindsItOnce()
        {
            string path = WriteDat(2);
            // tsbDataLoad_Click blocks in ShowDialog, and the dialog's own loop raises
            // Application.Idle. This handler clicks Load there, which closes the dialog so the
            // call returns. It is removed in finally so later tests do not click dialogs.
            EventHandler ok = (s, e) =>
            {
                // OpenForms is copied first because clicking Load can close the form while the
                // collection is being walked.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    if (f is iPDataProcess.Controls.SystemSet.FileImportForm)
                        f.GetType().GetMethod("btLoad_Click", Any).Invoke(f, new object[] { f, EventArgs.Empty });
            };
            try
            {
                using (MainForm form = new MainForm())
                {
                    Drop(form, path);
                    Application.Idle += ok;
                    typeof(MainForm).GetMethod("tsbDataLoad_Click", Any).Invoke(form, new object[] { form, EventArgs.Empty });

                    // One line with two ensembles shows the dialog handed back the dropped line
                    // rather than a second copy of it.
                    Assert.Equal(2, Assert.Single(Manager(form).Lines).ResultDatas.Count);
                }
            }
            finally
            {
                Application.Idle -= ok;
                File.Delete(path);
            }
        }

        // New project: every chosen data file is read into a line; other files are left out.
        [Fact]
        public void NewProject_ReadAllFile_ReadsEachDataFile()
        {
            string dat = WriteDat(3);
            string adp = WriteAdp();
            // A .csv is not a data file and must add no line.
            string other = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv");
            File.WriteAllText(other, "x");
            try
            {
                brateZaManager manager = new brateZaManager();
                manager.ReadAllFile(new List<string> { dat, adp, other });

                // The survey file gives 3 ensembles; the raw file gives 1 once its spoilt ensemble
                // is dropped. Lines keep the order of the list.
                Assert.Equal(2, manager.Lines.Length);
                Assert.Equal(3, manager.Lines[0].ResultDatas.Count);
                Assert.Single(manager.Lines[1].ResultDatas);
            }
            finally
            {
                File.Delete(dat);
                File.Delete(adp);
                File.Delete(other);
            }
        }

        // New project, confirmed: the new manager's loading progress reaches the main window's bar.
        [Fact]
        public void NewProject_NewManagerReportsLoadingToTheWindow()
        {
            // This confirms the project dialog from inside its modal loop, so tsmiNewProject_Click
            // goes on to replace the manager.
            EventHandler ok = (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    if (f is ProjectManager)
                        f.DialogResult = DialogResult.OK;
            };
            try
            {
                using (MainForm form = new MainForm())
                {
                    brateZaManager first = Manager(form);
                    Application.Idle += ok;
                    typeof(MainForm).GetMethod("tsmiNewProject_Click", Any).Invoke(form, new object[] { form, EventArgs.Empty });
                    Assert.NotSame(first, Manager(form));

                    // If the window only listened to the old manager, the bar would not move here.
                    Manager(form).RefreshLoadingFileBar(1, 4);

                    ToolStripProgressBar bar = (ToolStripProgressBar)typeof(MainForm).GetField("tspbFileLoadingbar", Any).GetValue(form);
                    Assert.Equal(4, bar.Maximum);
                    Assert.Equal(1, bar.Value);
                }
            }
            finally
            {
                Application.Idle -= ok;
            }
        }

        // Processing parameters: after they change, each line is calibrated again, which hands the
        // current set to the flow task and puts the line back into the calculation.
        [Fact]
        public void Parameters_CalibratingALine_PushesTheSetToTheFlowTask()
        {
            using (MainForm form = new MainForm())
            {
                brateZaManager manager = Manager(form);
                // The two values differ, so the assertions can tell Draught going to Dadcp apart
                // from CompassOffSet going to GPSoffset.
                manager.CurParaSet.Draught = 1.25f;
                manager.CurParaSet.CompassOffSet = 3.5f;
                // IsSelect starts false so the last assertion shows calibration put the line back
                // into the calculation.
                iPSurveyLine line = new iPSurveyLine { IsSelect = false };

                typeof(MainForm).GetMethod("CaliParaFileProcess", Any).Invoke(form, new object[] { line });

                Assert.Equal(1.25f, IFlowSys.IFowTask.ParaSet.Dadcp);
                Assert.Equal(3.5f, IFlowSys.IFowTask.ParaSet.GPSoffset);
                Assert.True(line.IsSelect);
            }
        }

        // Control points: rows typed into the dialog as B/L (coordinate type BLH) reach the range
        // rule, which keeps the two pings within 100 m of the point; a row of no numbers is left out.
        [Fact]
        public void CtrlPoints_TypedAsBL_ReachTheRangeRule()
        {
            brateZaManager manager = new brateZaManager();
            iPSurveyLine line = new iPSurveyLine();
            // The pings lie about 0 m, 22 m and 1.1 km from the control point. Only the first two
            // fall within the 100 m range.
            line.oriData.Add(iPDataProcessTests.Ping(30.0, 114.0, 0));
            line.oriData.Add(iPDataProcessTests.Ping(30.0002, 114.0, 1));
            line.oriData.Add(iPDataProcessTests.Ping(30.01, 114.0, 2));
            manager.AddLines(new[] { line });
            using (var dlg = new CtrlPointAddForm(new List<brateZaPoint>(), 100f, 0, false))
            {
                DataGridView grid = (DataGridView)typeof(CtrlPointAddForm).GetField("dgvPoints", Any).GetValue(dlg);
                grid.Rows.Add("P1", "30.0", "114.0", "0");
                // The latitude "x" is not a number, so GetSetting must leave this row out. That
                // leaves the single point asserted below.
                grid.Rows.Add("P2", "x", "1", "0");
                // GetSetting writes through ref straight into the manager's current set: points,
                // range, coordinate type and fixed-point flag.
                dlg.GetSetting(ref manager.CurParaSet.CtrlPoints, ref manager.CurParaSet.CtrlRange, ref manager.CurParaSet.CoordType, ref manager.CurParaSet.FixedPoint);
            }
            manager.CurParaSet.UseCtrlPoint = true;

            // The handler runs synchronously on the test thread. WorkerReportsProgress must be
            // true, or ReportProgress throws InvalidOperationException.
            new DataCalculator(manager).brateZaManager_DataCalculate(new BackgroundWorker { WorkerReportsProgress = true }, new DoWorkEventArgs(null));

            Assert.Single(manager.CurParaSet.CtrlPoints);
            // The seconds of the observe times name the kept pings, 0 and 1.
            Assert.Equal(new[] { 0, 1 }, manager.DataOutPut.resultData.Select(r => r.ObserveTime.Second).ToArray());
        }

        // System log: the window shows a line the program logged after it started.
        [Fact]
        public void SystemLog_ShowsALineTheProgramLogged()
        {
            // The GUID makes the marker unique, so a match can only come from this write and not
            // from an older log line.
            string marker = "log " + Guid.NewGuid();
            using (MainForm form = new MainForm())
            using (iPAssistTools.LogReader log = new iPAssistTools.LogReader())
            {
                typeof(MainForm).GetMethod("WriteInfoToLogFile", Any).Invoke(form, new object[] { marker });
                // The window is never shown, so its Load handler is called directly to read the
                // log into txtLog.
                typeof(iPAssistTools.LogReader).GetMethod("LogReader_Load", Any).Invoke(log, new object[] { log, EventArgs.Empty });
                TextBox text = (TextBox)typeof(iPAssistTools.LogReader).GetField("txtLog", Any).GetValue(log);
                Assert.Contains(marker, text.Text);
            }
        }
    }
}
