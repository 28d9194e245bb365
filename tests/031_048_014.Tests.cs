using System;
using System.IO;
using System.Net;
using QUADATIA.TalsaTec.SounderCollection;
using Xunit;

namespace Tests
{
    public class QUADATIA031Tests
    {
        [Fact]
        public void SounderConfig_SaveThenLoad_GivesBackTheSettings()
        {
            string dir = Path.Combine(Path.GetTempPath(), "t031_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                string filePath = Path.Combine(dir, "cfg");
                // The settings are static. Saving, overwriting, then loading proves the values
                // come back from the file.
                SounderConfig.DFSounderSet.Draft = 1.5;
                SounderConfig.DFSounderSet.IsUseHeave = true;
                SounderConfig.DFAutoControl.TrackSpeedH = 4;
                SounderConfig.DFAutoControl.IsAutoThresholdL = true;
                SounderConfig.DFPorts.DFControlPort = 3456;
                SounderConfig.DFPorts.DFRemoteIPAdress = IPAddress.Parse("127.0.0.9");
                SounderConfig.DFControlCMD0.IsUseGyro = true;
                Assert.True(SounderConfig.DFSaveParam(filePath));

                SounderConfig.DFSounderSet.Draft = 0;
                SounderConfig.DFSounderSet.IsUseHeave = false;
                SounderConfig.DFAutoControl.TrackSpeedH = 9;
                SounderConfig.DFAutoControl.IsAutoThresholdL = false;
                SounderConfig.DFPorts.DFControlPort = 1;
                SounderConfig.DFPorts.DFRemoteIPAdress = IPAddress.Loopback;
                SounderConfig.DFControlCMD0.IsUseGyro = false;
                Assert.True(SounderConfig.LoadParam(filePath));

                Assert.Equal(1.5, SounderConfig.DFSounderSet.Draft);
                Assert.True(SounderConfig.DFSounderSet.IsUseHeave);
                Assert.Equal(4, SounderConfig.DFAutoControl.TrackSpeedH);
                Assert.True(SounderConfig.DFAutoControl.IsAutoThresholdL);
                Assert.Equal(3456, SounderConfig.DFPorts.DFControlPort);
                Assert.Equal(IPAddress.Parse("127.0.0.9"), SounderConfig.DFPorts.DFRemoteIPAdress);
                Assert.True(SounderConfig.DFControlCMD0.IsUseGyro);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void SounderConfig_LoadOfMissingFile_FailsAndKeepsSettings()
        {
            // A failed load must leave the static settings as they were.
            SounderConfig.DFPorts.DFDataPort = 4001;
            Assert.False(SounderConfig.LoadParam(Path.Combine(Path.GetTempPath(), "t031_none_" + Guid.NewGuid().ToString("N"))));
            Assert.Equal(4001, SounderConfig.DFPorts.DFDataPort);
        }

        [Fact]
        public void WaveData_ReadsClampValuesIntoRange()
        {
            WaveData w = new WaveData();
            // Writes out of range are clamped on read: Threshold stays within 1..10, Heave is not
            // below -2000, and Draft is not below 0.
            w.Threshold = 12;
            w.Heave = -2500;
            w.Draft = -3;
            // Range(500, 200) reads back a Max of 1500, while Range(30, 10) keeps a Max of 30.
            w.RulerRange = new Range(500, 200);
            w.Gate = new Range(30, 10);
            Assert.Equal(10, w.Threshold);
            Assert.Equal(-2000, w.Heave);
            Assert.Equal(0, w.Draft);
            Assert.Equal(1500.0, w.RulerRange.Max);
            Assert.Equal(30.0, w.Gate.Max);
            w.Threshold = 0;
            Assert.Equal(1, w.Threshold);
        }

        [Fact]
        public void GatherData_ParsesSamplesAndTimeGaps()
        {
            GatherData data = new GatherData();
            // header 00 FF 00 0F, a gap of 3, then samples of hardness 5 and 63; 0x10 is skipped
            Assert.True(data.FromByte(new byte[] { 0, 255, 0, 15, 0x83, 0x45, 0x10, 0x7F }));
            Assert.Equal(0, data.GatherDataType);
            Assert.Equal(2, data.Data.Length);
            Assert.Equal(5, data.Data[0].Hardness);
            Assert.Equal(4L, data.Data[0].Depth);
            Assert.Equal(63, data.Data[1].Hardness);
            // The second sample's time is 5 / 1500 * 10000 = 33.33, truncated to 33.
            Assert.Equal((int)(5 / 1500.0 * 10000.0), data.Data[1].Time);
            Assert.False(data.FromByte(new byte[] { 1, 2, 3, 4, 0x45 }));
            // A failed parse keeps the previously parsed samples.
            Assert.Equal(2, data.Data.Length);
        }

        [Fact]
        public void VoltageData_ParsesStatusFrame()
        {
            VoltageData v = new VoltageData();
            byte[] frame = new byte[16];
            // Byte 1 must be 0xCC. Battery voltage is 180 * 0.067 + 0.4 = 12.46.
            frame[1] = 0xCC; frame[2] = 180; frame[4] = 100; frame[8] = 0x40; frame[9] = 0x23;
            Assert.True(v.GetFrombyte(frame));
            Assert.Equal("G3.3.4", v.SounderVersion);
            Assert.Equal(180 * 0.067 + 0.4, v.BatteryVoltage, 6);
            Assert.Equal(21.3, v.HBeamVoltage, 6);
            // Without the 0xCC byte the frame is refused.
            frame[1] = 0;
            Assert.False(new VoltageData().GetFrombyte(frame));
        }

        [Fact]
        public void VoltageData_ReadsTextBatteryVoltage_UnderCommaCulture()
        {
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // Under de-DE, '.' is a group separator, so a culture-dependent parse of "12.5" would
            // give 125.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                VoltageData v = new VoltageData();
                byte[] frame = new byte[16];
                // With byte 3 set to 0xAA, the battery voltage is read as text starting at byte
                // 12.
                frame[1] = 0xCC; frame[3] = 0xAA;
                System.Text.Encoding.ASCII.GetBytes("12.5").CopyTo(frame, 12);
                Assert.True(v.GetFrombyte(frame));
                Assert.Equal(12.5, v.BatteryVoltage, 6);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
