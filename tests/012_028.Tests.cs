using System;
using System.Collections.Generic;
using System.Text;
using FCollector.DataStruct;
using solteRioDriver;
using Xunit;

namespace Tests
{
    public class SolteRio012028Tests
    {
        // A WFH-2A frame: station 1, type 3, two data bytes (12 m, 34 cm), CRC-16 (Modbus) low byte first.
        private static readonly byte[] GoodFrame = { 0x01, 0x03, 0x02, 0x0C, 0x22, 0x3D, 0x5D };

        private static List<float> Levels(ProtocolWaterLevel p)
        {
            List<float> got = new List<float>();
            p.Msg.GetNewData += m => got.Add(m.LevelData);
            return got;
        }

        [Fact]
        public void WaterLevelFrameIsRead()
        {
            ProtocolWaterLevel p = new ProtocolWaterLevel();
            List<float> got = Levels(p);
            p.Receive(GoodFrame);
            Assert.Single(got);
            Assert.Equal(12.34, got[0], 3);
            Assert.Equal(1, p.Msg.StationName);
        }

        [Fact]
        public void WaterLevelFrameWithBadCrcIsRefused()
        {
            ProtocolWaterLevel p = new ProtocolWaterLevel();
            List<float> got = Levels(p);
            byte[] bad = (byte[])GoodFrame.Clone();
            bad[5] ^= 0xFF;
            p.Receive(bad);
            Assert.Empty(got);
            Assert.Equal(0f, p.Msg.LevelData);
        }

        [Fact]
        public void WaterLevelFrameSplitAcrossReadsIsRead()
        {
            ProtocolWaterLevel p = new ProtocolWaterLevel();
            List<float> got = Levels(p);
            p.Receive(new byte[] { GoodFrame[0], GoodFrame[1], GoodFrame[2] });
            Assert.Empty(got);
            p.Receive(new byte[] { GoodFrame[3], GoodFrame[4], GoodFrame[5], GoodFrame[6] });
            Assert.Single(got);
            Assert.Equal(12.34, got[0], 3);
        }

        [Fact]
        public void HAdcpHandshakeReplyGivesSerialClockAndVersions()
        {
            ProtocolH_IFlow p = new ProtocolH_IFlow();
            p.State = HDeviceState.Handshaking;
            string reply = "<Boot for H-ADCP>\r\nSerial Num: HA20190001\r\nSYSCTRLCLK: 49152kHz\r\n"
                + "Formula Version: 2.10\r\nBrake Version: 1.05\r\n";
            p.Receive(Encoding.ASCII.GetBytes(reply.PadRight(820)));
            Assert.Equal(HDeviceState.Handshaked, p.State);
            Assert.Equal("HA20190001", IFlowSys.SerialNum);
            Assert.Equal("SYS-CLK=48", IFlowSys.Frequency);
            Assert.Equal("2.10", IFlowSys.DSPSoftVersion);
            Assert.Equal("1.05", IFlowSys.FPGASoftVersion);
        }

        [Fact]
        public void HAdcpHandshakeWaitsForTheWholeReply()
        {
            ProtocolH_IFlow p = new ProtocolH_IFlow();
            p.State = HDeviceState.Handshaking;
            p.Receive(Encoding.ASCII.GetBytes("<Boot for H-ADCP>\r\nSerial Num: HA20190002\r\n"));
            Assert.Equal(HDeviceState.Handshaking, p.State);
        }
    }
}
