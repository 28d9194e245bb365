using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using FCollector.DataStruct;
using FCollector.Functions;
using HCollector.FunctionClass;
using iHCollector.Controls;
using iHCollector.DataStruct;
using iPCollector.DataStruct;
using Xunit;

namespace Tests
{
    /// <summary>PD0 ensembles built byte by byte, as an H-ADCP sends them.</summary>
    internal static class Pd0
    {
        /// <summary>
        /// 7F 7F, byte count before the checksum, a spare byte, the section count and offsets,
        /// the sections, two spare bytes, then the checksum the program's own rule gives.
        /// </summary>
        public static byte[] Ensemble(params byte[][] sections)
        {
            // Bytes 2–3 hold the count, filled in below. Byte 4 is the spare and byte 5 the
            // section count.
            List<byte> body = new List<byte> { 0x7F, 0x7F, 0, 0, 0, (byte)sections.Length };
            // The first section starts after the 6 header bytes and 2 bytes per offset, so with
            // two sections it starts at 10.
            int offset = 6 + 2 * sections.Length;
            foreach (byte[] s in sections)
            {
                // Offsets are little-endian shorts, each the running start of its section.
                body.AddRange(BitConverter.GetBytes((short)offset));
                offset += s.Length;
            }
            foreach (byte[] s in sections)
                body.AddRange(s);
            body.AddRange(new byte[2]);
            // The count covers every byte before the checksum, spare bytes included: one 46-byte
            // section gives 6 + 2 + 46 + 2 = 56.
            byte[] count = BitConverter.GetBytes((short)body.Count);
            body[2] = count[0];
            body[3] = count[1];
            body.AddRange(BitConverter.GetBytes(FMath.rdiExamine(body.ToArray(), 0, body.Count)));
            return body.ToArray();
        }

        /// <summary>Variable leader (id 0x0080): clock 2024-05-17 10:30:00, draft in tenths of a metre.</summary>
        public static byte[] VariableLeader(short draftTenths)
        {
            byte[] s = new byte[60];
            // With s[1] left at 0, the id reads 0x0080 little-endian.
            s[0] = 0x80;
            s[2] = 1;
            // The clock sits in bytes 4–10; byte 9 is the second, which a later test changes.
            new byte[] { 24, 5, 17, 10, 30, 0, 0 }.CopyTo(s, 4);
            BitConverter.GetBytes((short)15000).CopyTo(s, 14);
            // The draft is in tenths, little-endian at bytes 16–17, so 40 is 4.0 m.
            BitConverter.GetBytes(draftTenths).CopyTo(s, 16);
            return s;
        }

        /// <summary>Surface-track block (id 0x4000): corrected depth big-endian, in 1/10000 m.</summary>
        public static byte[] SurfaceTrack(int depthTenThousandths)
        {
            byte[] s = new byte[46];
            // s[0] stays 0, so the id 0x4000 reads little-endian like the others.
            s[1] = 0x40;
            // Only the depth is big-endian: 123456 is 12.3456 m.
            s[2] = (byte)(depthTenThousandths >> 24);
            s[3] = (byte)(depthTenThousandths >> 16);
            s[4] = (byte)(depthTenThousandths >> 8);
            s[5] = (byte)depthTenThousandths;
            return s;
        }
    }

    public class IHCollector015Tests
    {
        [Fact]
        public void ReadPD0File_RefusesBadChecksumAndFindsNextEnsemble()
        {
            byte[] bad = Pd0.Ensemble(Pd0.SurfaceTrack(99999));
            // Spoils the last checksum byte so the first ensemble no longer checks.
            bad[bad.Length - 1] ^= 0x55;
            byte[] good = Pd0.Ensemble(Pd0.SurfaceTrack(123456));
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".PD0");
            try
            {
                using (FileStream f = File.Create(path))
                {
                    f.Write(bad, 0, bad.Length);
                    f.Write(good, 0, good.Length);
                }

                HSurveyLine line = new HSurveyFile().ReadPD0File(path);

                // Only the good ensemble is kept; reading goes on past the bad one to the next.
                Assert.Single(line.OriHPD0RecordList);
                Assert.Equal(12.3456f, line.OriHPD0RecordList[0].SurfaceTrackStatus.CorrectedDepth, 4);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void SurveyFile_WrittenEnsemblesReadBack()
        {
            HPD0Info ping = new HPD0Info();
            // A draft of 40 is 4.0 m, and a depth of 20000 is 2.0 m.
            Assert.True(ping.Analysis(Pd0.Ensemble(Pd0.VariableLeader(40), Pd0.SurfaceTrack(20000))));
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".PD0");
            try
            {
                HSurveyFile writer = new HSurveyFile();
                Assert.True(writer.Open(path, OpenMode.Create));
                Assert.True(writer.Write(ping));
                Assert.True(writer.Write(ping));
                writer.Close();

                HSurveyFile reader = new HSurveyFile();
                Assert.True(reader.Open(path, OpenMode.Read));
                HPD0Info read = null;
                int count = 0;
                // A negative return marks the end of the file.
                while (reader.GetNextHPD0Info(ref read) >= 0)
                {
                    count++;
                    Assert.Equal(new DateTime(2024, 5, 17, 10, 30, 0), read.PD0VariableLeader.RTCTime);
                    Assert.Equal(2.0f, read.SurfaceTrackStatus.CorrectedDepth, 4);
                }
                reader.Close();
                Assert.Equal(2, count);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void GetIHFlowData_DischargeIsRatedAreaTimesMeanVelocity()
        {
            HPD0Info ping = new HPD0Info();
            Assert.True(ping.Analysis(Pd0.Ensemble(Pd0.VariableLeader(40))));
            // Param is static; its level type is restored in finally.
            int levelType = iHFlowSys.Param.LevelType;
            iHFlowSys.Param.LevelType = LevelType.DepSensor2;
            try
            {
                iHDataProcess.VelParam param = new iHDataProcess.VelParam(true);
                param.ZADCP = 0f;
                param.AreaCoff1 = 2f;
                param.AreaCoff2 = 10f;
                param.AreaCoff3 = 0.5f;
                param.VelType = 0;
                param.Coeff1 = 0.4f;
                param.Coeff2 = 0f;
                HFlowInfo flow = new HFlowInfo(ping);

                Assert.True(flow.GetIHFlowData(0, param));

                // level = draft 4.0 m; area = 2 + 10*4 + 0.5*16 = 50; mean velocity 0.4
                Assert.Equal(4f, flow.CurHResultData.CurLevel, 3);
                Assert.Equal(50f, flow.CurHResultData.CurArea, 3);
                // 50 × 0.4 = 20; with Coeff2 at 0 the rated velocity is Coeff1 alone.
                Assert.Equal(20f, flow.CurHResultData.TotalFlow, 3);
                Assert.Equal(1, flow.CurHResultData.PingNum);
            }
            finally
            {
                iHFlowSys.Param.LevelType = levelType;
            }
        }

        [Fact]
        public void CommandSet_FormSettingsAreSentAndSurviveClone()
        {
            iHFlowCommand cmd = new iHFlowCommand(true);
            cmd.CellCount = "Ens 20";
            cmd.FlowZero = "Fzf 1";
            cmd.Code = "CMRX";

            // The clone must carry both the form settings and Code.
            iHFlowCommand copy = (iHFlowCommand)cmd.Clone();
            string[] sent = copy.CompareCMD();

            Assert.Contains("Ens 20", sent);
            Assert.Contains("Fzf 1", sent);
            Assert.Equal("CMRX", copy.Code);
            // a setting equal to its loaded default is not sent again
            copy.ini_LV = "Fzf 1";
            Assert.DoesNotContain("Fzf 1", copy.CompareCMD());
        }

        [Fact]
        public void GetUnitName_NamesEachUnitKindAndNothingElse()
        {
            Assert.Equal("英尺", iHCollector.Functions.UnitSystem.GetUnitName(iHCollector.Functions.HLengthUnit.ft));
            Assert.Equal("节", iHCollector.Functions.UnitSystem.GetUnitName(iHCollector.Functions.HVelocityUnit.nmileph));
            Assert.Equal("立方米每秒", iHCollector.Functions.UnitSystem.GetUnitName(iHCollector.Functions.HFlowUnit.m3ps));
            // An int and null are not unit kinds and give an empty name.
            Assert.Equal("", iHCollector.Functions.UnitSystem.GetUnitName(1));
            Assert.Equal("", iHCollector.Functions.UnitSystem.GetUnitName(null));
        }

        [Fact]
        public void ConfigXML_CreatesProjectFileAtItsPath()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xpgm");
            try
            {
                Assert.True(new iHCollector.DataStruct.pgmDataStruct.ConfigXML(path).CreateProjectFile());
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                doc.Load(path);
                Assert.NotNull(doc.SelectSingleNode("/Project/Lines"));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void ConfigXML_FreshProjectFileReadsBack()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xpgm");
            // These shared settings are saved and put back afterwards, so the read cannot carry
            // over into later tests.
            string[] commands = IFlowSys.SendCMD.CustomCMD;
            iHDataProcess.VelParam param = iHFlowSys.Param;
            try
            {
                iHCollector.DataStruct.pgmDataStruct.ConfigXML config = new iHCollector.DataStruct.pgmDataStruct.ConfigXML(path);
                Assert.True(config.CreateProjectFile());
                Dictionary<string, iHDataProcess.VelParam> lines = null;
                Assert.True(config.ReadProjectFile(Path.GetTempPath(), ref lines));
                // A fresh project has no lines: the dictionary comes back empty, not null.
                Assert.Empty(lines);
            }
            finally
            {
                IFlowSys.SendCMD.CustomCMD = commands;
                iHFlowSys.Param = param;
                File.Delete(path);
            }
        }

        [Fact]
        public void FileDataSave_WritesTheDataUnderTheNewExtension()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                // Only the extension changes, so L1-Vec.txt becomes L1-Vec.dat.
                new HDataProcess().FileDataSave("L1 data", Path.Combine(dir, "L1-Vec.txt"), ".dat");
                Assert.Equal("L1 data", File.ReadAllText(Path.Combine(dir, "L1-Vec.dat")));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        // With an interval of 2 and the time range ending at the third of four pings, that ping
        // is averaged on its own instead of being dropped.
        [Fact]
        public void CalculateLineFlowData_AveragesTheShortBatchAtTheEndOfTheRange()
        {
            HSurveyLine line = new HSurveyLine();
            // Four pings one second apart, all with a 4.0 m draft.
            for (byte second = 0; second < 4; second++)
            {
                byte[] leader = Pd0.VariableLeader(40);
                // Byte 9 of the leader is the second of its clock.
                leader[9] = second;
                HPD0Info ping = new HPD0Info();
                Assert.True(ping.Analysis(Pd0.Ensemble(leader)));
                line.OriHPD0RecordList.Add(ping);
            }
            int levelType = iHFlowSys.Param.LevelType;
            iHFlowSys.Param.LevelType = LevelType.DepSensor2;
            try
            {
                iHDataProcess.VelParam param = new iHDataProcess.VelParam(true);
                param.AreaCoff2 = 10f;
                param.Coeff1 = 0.4f;
                // Interval 2 over pings 0–2 gives the batches {0, 1} and {2}, so two records and
                // two report rows.
                param.AverageInterval = 2;
                line.BackParam = param;
                line.StartTime = line.OriHPD0RecordList[0].PD0VariableLeader.RTCTime;
                // The range ends at the third ping, and the fourth lies outside.
                line.EndTime = line.OriHPD0RecordList[2].PD0VariableLeader.RTCTime;

                line.CalculateLineFlowData(new System.ComponentModel.BackgroundWorker { WorkerReportsProgress = true }, null);

                Assert.Equal(2, line.HFlowRecordList.Count);
                Assert.Equal(2, line.flowReportList.Count);
            }
            finally
            {
                iHFlowSys.Param.LevelType = levelType;
            }
        }
    }

    public class IPCollector027Tests
    {
        [Fact]
        public void ReadSurveyFile_ReadsSettingBlocksAndKeepsEnsemblePackets()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".DAT");
            try
            {
                PSurveyFile writer = new PSurveyFile();
                Assert.True(writer.Open(path, OpenMode.Create));
                // Each setting block is a 4-byte length followed by its ASCII text.
                foreach (string block in new[] { "[System]\r\nFileVersion=1.2\r\nProjectVersion=7.5\r\n", "[Config]\r\nGNSSEnable=1\r\nMRUEnable=0\r\n" })
                {
                    byte[] text = Encoding.ASCII.GetBytes(block);
                    Assert.True(writer.Write(BitConverter.GetBytes(text.Length), 4));
                    Assert.True(writer.Write(text, (uint)text.Length));
                }
                // The ensemble packet carries a leading 8 ahead of the PD0 bytes; the 4-byte
                // packet below yields no record.
                List<byte> ensemble = new List<byte> { 8 };
                ensemble.AddRange(Pd0.Ensemble(Pd0.VariableLeader(40)));
                writer.WriteBuffer(writer.MakePacket(ensemble.ToArray()));
                writer.WriteBuffer(writer.MakePacket(new byte[] { 1, 2, 3, 4 }));
                writer.Close();

                // These are set opposite to the file's values, so the asserts prove the [Config]
                // block was applied.
                IFlowSys.IFowTask.GNSSEnable = false;
                IFlowSys.IFowTask.MRUEnable = true;
                PSurveyFile reader = new PSurveyFile();
                Assert.True(reader.Open(path, OpenMode.ReadOnly));
                List<ADPInfo> data = reader.ReadSurveyFile();
                reader.Close();

                Assert.Single(data);
                // The version comes from the [System] block.
                Assert.Equal("7.5", IFlowSys.ProjectSoftwareVersion);
                Assert.True(IFlowSys.IFowTask.GNSSEnable);
                Assert.False(IFlowSys.IFowTask.MRUEnable);
            }
            finally
            {
                File.Delete(path);
            }
        }

        // A longer ensemble followed by a shorter one: the end mark is looked for in each
        // ensemble's own bytes, so both are kept.
        [Fact]
        public void DataAnalysis_KeepsEnsembleWhoseCountPointsAtEndMarkInEarlierEnsemble()
        {
            byte[] marked = Pd0.VariableLeader(40);
            marked[58] = 0xF7;
            marked[59] = 0xE7;
            // The first ensemble has two sections and is longer than the one after it.
            List<byte> recording = new List<byte>(Pd0.Ensemble(marked, Pd0.VariableLeader(50)));
            recording.AddRange(Pd0.Ensemble(Pd0.VariableLeader(60)));

            iPSurveyLine line = new iPSurveyLine();
            line.DataAnalysis(recording.ToArray());

            Assert.Equal(2, line.ResultDatas.Count);
        }
    }
}
