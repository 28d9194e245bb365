using System;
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
    }
}
