using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using brateZaProcessing;
using FCollector.DataStruct;
using HCollector.FunctionClass;
using iPCollector.DataStruct;
using Xunit;

namespace Tests
{
    public class BrateZaProcessingTests
    {
        private static readonly BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>A survey file as the collector writes it: two setting blocks, then one packet per ensemble.</summary>
        private static string WriteDat(int ensembles)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".DAT");
            PSurveyFile writer = new PSurveyFile();
            Assert.True(writer.Open(path, OpenMode.Create));
            foreach (string block in new[] { "[System]\r\nFileVersion=1.2\r\n", "[Config]\r\nGNSSEnable=0\r\n" })
            {
                byte[] text = Encoding.ASCII.GetBytes(block);
                writer.Write(BitConverter.GetBytes(text.Length), 4);
                writer.Write(text, (uint)text.Length);
            }
            for (int i = 0; i < ensembles; i++)
            {
                List<byte> packet = new List<byte> { 8 };
                packet.AddRange(Pd0.Ensemble(Pd0.VariableLeader(40)));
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
            return (brateZaManager)typeof(MainForm).GetField("PostManger", Any).GetValue(form);
        }

        private static void Drop(MainForm form, string path)
        {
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

        // New project: every chosen data file is read into a line; other files are left out.
        [Fact]
        public void NewProject_ReadAllFile_ReadsEachDataFile()
        {
            string dat = WriteDat(3);
            string adp = WriteAdp();
            string other = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv");
            File.WriteAllText(other, "x");
            try
            {
                brateZaManager manager = new brateZaManager();
                manager.ReadAllFile(new List<string> { dat, adp, other });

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

        // Processing parameters: after they change, each line is calibrated again, which hands the
        // current set to the flow task and puts the line back into the calculation.
        [Fact]
        public void Parameters_CalibratingALine_PushesTheSetToTheFlowTask()
        {
            using (MainForm form = new MainForm())
            {
                brateZaManager manager = Manager(form);
                manager.CurParaSet.Draught = 1.25f;
                manager.CurParaSet.CompassOffSet = 3.5f;
                iPSurveyLine line = new iPSurveyLine { IsSelect = false };

                typeof(MainForm).GetMethod("CaliParaFileProcess", Any).Invoke(form, new object[] { line });

                Assert.Equal(1.25f, IFlowSys.IFowTask.ParaSet.Dadcp);
                Assert.Equal(3.5f, IFlowSys.IFowTask.ParaSet.GPSoffset);
                Assert.True(line.IsSelect);
            }
        }

        // Control points: the dialog hands back the points it holds with the radius, coordinate
        // type and fixed-point flag; a row whose coordinates are no numbers is left out.
        [Fact]
        public void CtrlPointAdd_GetSetting_KeepsNumericPointsAndSettings()
        {
            var p = new brateZaPoint(true) { PointName = "P1", E = 500.5, N = 300.25, U = 2 };
            var q = new brateZaPoint(true) { PointName = "P2", E = double.NaN, N = 1 };
            using (var dlg = new CtrlPointAddForm(new List<brateZaPoint> { p, q }, 25f, 1, true))
            {
                List<brateZaPoint> points = null; float range = 0; int coord = 0; bool fix = false;
                dlg.GetSetting(ref points, ref range, ref coord, ref fix);
                Assert.Single(points);
                Assert.Equal("P1", points[0].PointName);
                Assert.Equal(500.5, points[0].E);
                Assert.Equal(25f, range);
                Assert.Equal(1, coord);
                Assert.True(fix);
            }
        }
    }
}
