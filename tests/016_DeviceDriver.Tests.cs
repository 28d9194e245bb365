using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using DeviceDriver;
using DeviceDriver.CompassDriver;
using DeviceDriver.GpsDriver;
using DeviceDriver.IntegratedDriver;
using DeviceDriver.PPS;
using DeviceDriver.SounderDriver;
using HCollector.DataSturct;
using QUADATIA.CommunicationLibrary;
using Xunit;

namespace Tests
{
    public class DeviceDriver016Tests
    {
        /// <summary>A link the test feeds bytes into, as a port would.</summary>
        private class FedLink : ICommunication
        {
            public bool IsOpen { get; private set; }
            public event Action<byte[]> BytesReceived;
            public bool Open() { IsOpen = true; return true; }
            public void Close() { IsOpen = false; }
            public void Write(byte[] data, int offset, int count) { }
            /// <summary>
            /// Feed raises BytesReceived without a null check, so a handler must already be
            /// attached (through Open or the protocol) or the call throws.
            /// </summary>
            public void Feed(string text) { BytesReceived(Encoding.ASCII.GetBytes(text)); }
        }

        /// <summary>
        /// The NMEA checksum is the XOR of every character between '$' and '*', written as two
        /// upper-case hex digits: body "AB" gives 0x41 ^ 0x42 = 0x03, so "$AB*03\r\n".
        /// </summary>
        private static string Nmea(string body)
        {
            byte cs = 0;
            foreach (char c in body) cs ^= (byte)c;
            return "$" + body + "*" + cs.ToString("X2") + "\r\n";
        }

        /// <summary>
        /// Positions come back in radians; π/6 gives 30.
        /// </summary>
        private static double Deg(double radians) { return radians * 180 / Math.PI; }

        [Fact]
        public void Gnss_NmeaSentences_GivePositionSpeedAndTime()
        {
            var link = new FedLink();
            var gps = new QuadatiaGpsEx(link, new ProtocolGpsEx(link));
            int dispatched = 0;
            gps.IsMessageMode = false;
            gps.OnData += (m, raw) => dispatched++;
            Assert.True(gps.Open());

            link.Feed(Nmea("GPZDA,123519.50,23,03,2024,00,00"));
            link.Feed(Nmea("GPGGA,123520.00,3030.0000,N,11415.0000,W,4,12,0.9,10.0,M,5.0,M,1.0,0001"));
            link.Feed(Nmea("GPVTG,054.7,T,034.4,M,005.5,N,036.0,K"));

            GpsDataEx msg = gps.DataAnalyzer.Msg;
            // Latitude is ddmm.mmmm: 3030.0000 is 30° + 30.0'/60 = 30.5°.
            Assert.Equal(30.5, Deg(msg.Position.Data.Blh84.B), 6);
            // 11415.0000 is 114° + 15'/60 = 114.25°, and W makes it negative.
            Assert.Equal(-114.25, Deg(msg.Position.Data.Blh84.L), 6);
            // The height is the altitude plus the geoid separation: 10.0 + 5.0 = 15.0.
            Assert.Equal(15.0, msg.Position.Data.Blh84.H, 6);
            // GGA fix quality 4 maps to FIXED.
            Assert.Equal(GpsPositionType.FIXED, msg.Position.Data.PositionType);
            // Speed is taken from the km/h field in m/s: 36.0 / 3.6 = 10.0.
            Assert.Equal(10.0, msg.Velocity.Data.dVel, 6);
            Assert.Equal(54.7, msg.Velocity.Data.dAziTrueNorth, 6);
            // The date comes from ZDA and the time of day from the later GGA (12:35:20), not ZDA's
            // 12:35:19.50.
            Assert.Equal(new DateTime(2024, 3, 23, 12, 35, 20), msg.Time.Data);
            // Each of the three sentences is dispatched once.
            Assert.Equal(3, dispatched);
        }

        [Fact]
        public void Gnss_BadChecksum_IsRefused()
        {
            var p = new ProtocolGpsEx(new FedLink());
            string good = Nmea("GPGGA,123520.00,3030.0000,N,11415.0000,E,1,08,0.9,10.0,M,0.0,M,,");
            // The extra '0' changes the XOR by 0x30, so the stated checksum no longer matches and
            // no new position may be reported.
            p.Receive(Encoding.ASCII.GetBytes(good.Replace("*", "0*")));
            Assert.False(p.Msg.Position.GetNew);
            p.Receive(Encoding.ASCII.GetBytes(good));
            Assert.True(p.Msg.Position.GetNew);
        }

        // Every satellite of a GSV sentence is kept, the last one too (its SNR carries the checksum).
        [Fact]
        public void Gnss_GsvSentence_GivesEverySatellite()
        {
            var p = new ProtocolGpsEx(new FedLink());
            p.Receive(Encoding.ASCII.GetBytes(Nmea("GPGSV,1,1,04,02,34,042,41,15,12,053,33,16,03,289,32,20,37,064,42")));
            Assert.Equal(4, p.Msg.Ephemeris.Data.Count);
            // Ephemeris data is indexed by satellite number: 20 is the fourth satellite, not a
            // position in a list of four.
            Assert.Equal(42, p.Msg.Ephemeris.Data[20].SignalToNoiseL1);
        }

        [Fact]
        public void GnssNet_UdpSentence_GivesPosition()
        {
            int port;
            // Binding port 0 lets the system pick a free port; the probe is closed so the driver
            // can bind that port.
            using (var probe = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
                port = ((IPEndPoint)probe.Client.LocalEndPoint).Port;
            var setting = new GNSSDeviceNet { localIPAddress = IPAddress.Loopback, localPort = port };
            var net = new QuadatiaGpsNet();
            var got = new ManualResetEvent(false);
            // Other events may fire before the position is filled, so only a non-zero latitude
            // ends the wait.
            net.GetNewDataEvent += (m, raw) => { if (m.Position.Data.Blh84.B != 0) got.Set(); };
            net.UDPSetting(setting);
            Assert.True(net.Start());
            try
            {
                byte[] gga = Encoding.ASCII.GetBytes(Nmea("GPGGA,123520.00,3030.0000,N,11415.0000,E,1,08,0.9,10.0,M,0.0,M,,"));
                using (var sender = new UdpClient())
                    sender.Send(gga, gga.Length, new IPEndPoint(IPAddress.Loopback, port));
                // Reception runs on the driver's own thread, so the test waits up to 5 s.
                Assert.True(got.WaitOne(5000));
                Assert.Equal(30.5, Deg(net.Msg.Position.Data.Blh84.B), 6);
            }
            finally
            {
                // The driver is disposed even when an assertion fails, so the port is freed.
                net.Dispose();
            }
        }

        [Fact]
        public void Sounder_DepthSentences_GiveDepth()
        {
            var link = new FedLink();
            var sounder = new QuadatiaSounder(new ProtocolSounder { Comm = link });
            var depths = new List<double>();
            sounder.IsMessageMode = false;
            sounder.OnData += (m, raw) => depths.Add(m.Depth[0]);
            sounder.Open();

            // The *00 checksums do not match these bodies, yet both depths are expected, so this
            // path does not refuse on checksum.
            link.Feed("$SDDPT,12.3,0.5,100.0*00\r\n");
            // DBT carries feet, metres and fathoms; the metre field 12.5 is the one taken.
            link.Feed("$SDDBT,41.0,f,12.5,M,6.8,F*00\r\n");

            // DPT gives its first field, 12.3; the 0.5 offset is not added.
            Assert.Equal(new[] { 12.3, 12.5 }, depths.ToArray());
        }

        // A DPT sentence too short to read does not stop the depths that follow it.
        [Fact]
        public void Sounder_ShortDptSentence_LaterDepthsStillCome()
        {
            var link = new FedLink();
            var sounder = new QuadatiaSounder(new ProtocolSounder { Comm = link });
            var depths = new List<double>();
            sounder.IsMessageMode = false;
            // A message with an empty Depth array may still be dispatched, so it is skipped here
            // rather than indexed.
            sounder.OnData += (m, raw) => { if (m.Depth.Length > 0) depths.Add(m.Depth[0]); };
            sounder.Open();

            // Only the depth field is present; the offset and range fields are missing.
            link.Feed("$SDDPT,12.3*00\r\n");
            link.Feed("$SDDBT,41.0,f,12.5,M,6.8,F*00\r\n");

            Assert.Equal(new[] { 12.5 }, depths.ToArray());
        }

        [Fact]
        public void Sounder_UserFormat_IsSavedReadAndParsed()
        {
            // A unique folder keeps the saved format from mixing with other runs.
            string dir = Path.Combine(Path.GetTempPath(), "dd016_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // Both the write and the read below go through this static folder.
            HiMaxSys.UserFormatDirectoy = dir;
            // In "ETE01234 00567", index 2 holds the high error mark 'E', the high digits are at
            // 3..7 and the low digits at 9..13. With 2 decimals, 01234 gives 12.34. Byte 0xFF
            // never occurs in this ASCII text, so the low depth is never marked bad.
            var pam = new UserDefinedParams
            {
                Name = "ET", _dataHead = Encoding.ASCII.GetBytes("ET"), _dataEnd = new byte[] { 0x0D, 0x0A },
                _dataType = SounderInfo.SounderDataType.DualFrequency, _dataUnit = 2,
                _indexHighError = 2, _highError = (byte)'E', _indexHighBegin = 3, _indexHighLenth = 5,
                _indexLowError = 9, _lowError = byte.MaxValue, _indexLowBegin = 9, _indexLowLenth = 5,
            };
            QuadatiaSounderFactory.WriteUserParams(pam);
            UserDefinedParams back = QuadatiaSounderFactory.ReadUserParams();
            Assert.Equal("ET", back.Name);
            Assert.Equal(pam._dataHead, back._dataHead);
            Assert.Equal(pam._indexLowBegin, back._indexLowBegin);

            var p = new ProtocolUserDefined { SounderParams = back };
            // The leading "xx" before the first head must be skipped.
            p.Receive(Encoding.ASCII.GetBytes("xxET 01234 00567\r\nETE01234 00567\r\n"));
            // Only the latest frame is kept between analyses: the one whose high depth is marked bad.
            Assert.Equal(new[] { 12.34, 5.67 }, p.Msg.Depth);
            // A marked high depth gives quality 0, the unmarked low depth 1.
            Assert.Equal(new byte[] { 0, 1 }, p.Msg.Quality);
        }

        [Fact]
        public void Sounder_DS200_FrameWithBadChecksum_IsDropped()
        {
            var p = new ProtocolDS200();
            var buf = new List<byte> { 0xAA, 0xA0, 0x02, 0x10, 0x20, 0x00, 0xAA, 0xA0, 0x01, 0x05 };
            p.SearchOne(buf);
            // The bad frame (checksum 0x00) is gone; the incomplete second frame waits for more bytes.
            Assert.Equal(new List<byte> { 0xAA, 0xA0, 0x01, 0x05 }, buf);
        }

        [Fact]
        public void Compass_HeadingSentences_GiveHeading_BadChecksumRefused()
        {
            var link = new FedLink();
            QuadatiaCompass compass = QuadatiaCompassFactory.CreateQuadatiaCompass(PRHMessageType.CommonType);
            compass.DataAnalyzer.Comm = link;
            var p = compass.DataAnalyzer;

            p.Receive(Encoding.ASCII.GetBytes(Nmea("HEHDT,123.4,T")));
            Assert.True(p.Msg.HeadingValid);
            Assert.Equal(123.4, p.Msg.Heading, 6);

            // Heading = magnetic + deviation + easterly variation = 350.0 + 1.0 + 12.0 = 363.0,
            // which wraps to 3.0.
            p.Receive(Encoding.ASCII.GetBytes(Nmea("HCHDG,350.0,1.0,E,12.0,E")));
            Assert.Equal(3.0, p.Msg.Heading, 6);

            // The value is changed after the checksum was computed, so the sentence is refused and
            // the heading stays 3.0.
            p.Receive(Encoding.ASCII.GetBytes(Nmea("HEHDT,200.0,T").Replace("200.0", "201.0")));
            Assert.Equal(3.0, p.Msg.Heading, 6);
        }

        [Fact]
        public void Compass_TssAndOctans_GiveAttitude()
        {
            var tss = new ProtocolTSS();
            // The fields are in hundredths: heave -0012 gives -0.12, roll -0125 gives -1.25, pitch
            // +0250 gives 2.5.
            tss.Receive(Encoding.ASCII.GetBytes(":00FFFF -0012F-0125 +0250\r\n"));
            Assert.Equal(-0.12, tss.Msg.Heave, 6);
            Assert.Equal(-1.25, tss.Msg.Roll, 6);
            Assert.Equal(2.5, tss.Msg.Pitch, 6);
            Assert.NotEqual(RPHInfo.RPHQuality.Bad, tss.Msg.Quality);

            var octans = new ProtocolOctans();
            // 'P' after the pitch gives it a negative sign; 'T' after the roll leaves it positive.
            octans.Receive(Encoding.ASCII.GetBytes(Nmea("PHTRO,1.50,P,2.25,T")));
            Assert.Equal(-1.5, octans.Msg.Pitch, 6);
            Assert.Equal(2.25, octans.Msg.Roll, 6);
        }

        [Fact]
        public void Pps_ZdaSentence_GivesTime_BadChecksumLeavesInvalid()
        {
            var p = new PPSZDADriver();
            string zda = Nmea("GPZDA,161229.487,11,07,2013,00,00");
            p.Receive(Encoding.ASCII.GetBytes(zda));
            Assert.True(p.Msg.Valid);
            // 161229.487 is 16:12:29 and 487 ms.
            Assert.Equal(new DateTime(2013, 7, 11, 16, 12, 29, 487), p.Msg.Time);

            // The changed year breaks the checksum; a refused sentence clears Valid rather than
            // keeping the earlier value.
            p.Receive(Encoding.ASCII.GetBytes(zda.Replace("2013", "2014")));
            Assert.False(p.Msg.Valid);
        }

        [Fact]
        public void Integrated_GinsSentence_GivesNavigation()
        {
            var p = new IntegratedDriver();
            string s = "$GINSMEA 2000 3600.5 30.5 114.25 12.3 0.1 0.2 0.3 1.1 2.2 271.5 15 INS_RTKFIXED x INS_RTKFIXED INS_PSRSP INS_OUTAGE 1.5\r\n";
            p.Receive(Encoding.ASCII.GetBytes(s));
            // Week 2000 is 14000 days after the GPS epoch of 1980-01-06, plus 3600.5 s into the
            // week.
            Assert.Equal(new DateTime(1980, 1, 6).AddDays(14000).AddSeconds(3600.5), p.Msg.Time);
            Assert.Equal(30.5, p.Msg.Latitude, 6);
            Assert.Equal(271.5, p.Msg.Heading, 6);
            Assert.Equal(15, p.Msg.Nsv);
            Assert.Equal((IntegratedInfo.IntegratedQuality)1, p.Msg.GINSStatus);
            Assert.Equal(1.5, p.Msg.Age, 6);
        }
    }
}
