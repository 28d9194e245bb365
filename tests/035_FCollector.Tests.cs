using System;
using System.Collections.Generic;
using System.IO;
using FCollector.DataStruct;
using FCollector.Functions;
using Xunit;

namespace Tests
{
    public class FCollectorTests
    {
        // A PD0 ensemble: 0x7F7F, length (offset of the checksum) at bytes 2-3, no data types,
        // then the 16-bit sum of the bytes before it.
        private static byte[] Ensemble(bool goodChecksum)
        {
            byte[] ens = new byte[10];
            ens[0] = 0x7F; ens[1] = 0x7F;
            BitConverter.GetBytes((short)8).CopyTo(ens, 2);
            ushort sum = FMath.rdiExamine(ens, 0, 8);
            BitConverter.GetBytes((ushort)(goodChecksum ? sum : sum + 7)).CopyTo(ens, 8);
            return ens;
        }

        private static byte[] Record(byte[] ensemble)
        {
            byte[] rec = new byte[4 + ensemble.Length + 64];
            BitConverter.GetBytes(ensemble.Length).CopyTo(rec, 0);
            ensemble.CopyTo(rec, 4);
            return rec;
        }

        [Fact]
        public void EnsembleChecksumIsTheSumOfItsBytes()
        {
            if (IFlowSys.IFowTask == null) IFlowSys.IFowTask = new iFlowTask();
            IFlowSys.IFowTask.extra.Newcrc = 0;
            Assert.Equal((ushort)(0x7F + 0x7F + 8), FMath.rdiExamine(Ensemble(true), 0, 8));
        }

        [Fact]
        public void RecordWithBadEnsembleChecksumIsRefused()
        {
            if (IFlowSys.IFowTask == null) IFlowSys.IFowTask = new iFlowTask();
            IFlowSys.IFowTask.extra.Newcrc = 0;
            iFlowInfo info = new iFlowInfo();
            ADPInfo before = info.OriADPData;
            Assert.False(info.Analysis(Record(Ensemble(false))));
            Assert.Same(before, info.OriADPData);
        }

        [Fact]
        public void LastConfigWritesAndReadsBackAValue()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            string file = Path.Combine(dir, "LastConfig.ini");
            try
            {
                LastConfig cfg = new LastConfig(file);
                Assert.Equal("", cfg.LoadLastPara(null, "LastPara", "SiteName"));
                Assert.True(cfg.INIWriteValue("LastPara", "SiteName", "Bridge 3"));
                cfg.INIWriteValue("LastPara", "SiteName", "Bridge 4");
                Assert.Equal("Bridge 4", new LastConfig(file).LoadLastPara(null, "LastPara", "SiteName"));
                Assert.Equal("", new LastConfig(file).LoadLastPara(null, "Other", "SiteName"));
            }
            finally
            {
                if (Directory.Exists(dir)) Directory.Delete(dir, true);
            }
        }

        private static string TempFile(string name)
        {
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
                iFlowTask task = new iFlowTask();
                task.measureSiteInfo.SiteName = "Bridge 3";
                task.measureSiteInfo.SiteNumber = "S-7";
                task.measureSiteInfo.MeasureDate = "2024-05-01";
                task.measureSiteInfo.BoatNum = "B2";
                task.measureSiteInfo.Country = "C";
                task.measureSiteInfo.City = "Town";
                task.measureSiteInfo.AffiliationUnit = "Unit 1";
                task.measureEnvironment.Weather = "12";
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
                File.WriteAllText(file, "[D3]\r\nReference=2\r\nOffset=9\r\nGPSoffset=0.25\r\nDadcp=0.5\r\nDist2=12.5\r\nTopcell=x\r\nExOffsetX=1.5\r\n");
                ParaSet para;
                GPSPositionOffset offset;
                float angle;
                iFlowTask task = new iFlowTask();
                task.Offset = new GPSPositionOffset(true);
                Assert.True(task.ReadLineParaSet("3", file, out para, out offset, out angle));
                Assert.Equal(1.5f, offset.x_offset);
                Assert.Equal(2, para.Reference);
                Assert.Equal(0.25f, para.GPSoffset);
                Assert.Equal(0.5f, para.Dadcp);
                Assert.Equal(12.5f, para.Dist[1]);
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
                Assert.Equal(0f, vertical.level);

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
            iFlowSendCMD before = IFlowSys.SendCMD;
            try
            {
                IFlowSys.SendCMD = new[] { "WS=0.5", "WN=30" };
                iFlowTask task = new iFlowTask();
                Assert.True(task.SaveCommdParam(file));
                IFlowSys.SendCMD = new string[0];
                Assert.True(task.LoadLastConfigParam(file));
                List<string> commands = new List<string>();
                foreach (string cmd in IFlowSys.SendCMD) commands.Add(cmd);
                Assert.Equal(new[] { "WS=0.5", "WN=30", "" }, commands);
            }
            finally
            {
                IFlowSys.SendCMD = before;
                Directory.Delete(Path.GetDirectoryName(file), true);
            }
        }
    }
}
