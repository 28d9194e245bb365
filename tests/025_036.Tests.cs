/*
 * Tests the survey-line calculations and file writers in FSurveyLib, and the protocol parser and
 * TCP server in FDeviceDriver. The calculation tests build small ResultData and iFlowInfo records
 * by hand and check the averaged results against worked values. The file tests write into new
 * temporary directories and read the bytes back. The protocol tests set a DeviceState, feed byte
 * chunks to ProtocolIFlow through SearchOne, and collect what its events pass on. The TCP tests
 * bind the server to a free loopback port and exchange a few bytes with a TcpClient.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using FCollector.DataStruct;
using FDeviceDriver;
using FSurveyLib;
using FSurveyLib.DataProcess;
using GMap.NET;
using Xunit;

namespace Tests
{
    public class FSurveyLibTests
    {
        /// <summary>
        /// Sets only the first two earth-velocity components, east into Vearth[0] and north into
        /// Vearth[1]. Everything else keeps the values ResultData's constructor gives it.
        /// </summary>
        private static ResultData Record(float east, float north)
        {
            ResultData r = new ResultData();
            r.Vearth[0] = east;
            r.Vearth[1] = north;
            return r;
        }

        [Fact]
        public void ResultDataCaculate_AveragesBoatVelocityFromEarthComponents()
        {
            // The mean east speed is (0.4+0.8)/2 = 0.6 and the mean north speed is (0.6+1.0)/2 =
            // 0.8. The speed is sqrt(0.36+0.64) = 1.0. The direction is atan(0.6/0.8) = 36.87
            // degrees, measured from north toward east.
            ResultData result = FSurveyLineOperation.ResultDataCaculate(new List<ResultData> { Record(0.4f, 0.6f), Record(0.8f, 1.0f) });
            Assert.Equal(1.0f, result.Vboat, 3);
            Assert.Equal(36.87f, result.DirVboat, 1);
        }

        [Fact]
        public void ResultDataCaculate_HeadingsEitherSideOfNorthAverageToNorth()
        {
            // Both records have the same velocity, so only the headings differ.
            ResultData a = Record(0f, 1f);
            ResultData b = Record(0f, 1f);
            a.Direction[0] = 355f;
            b.Direction[0] = 15f;
            // A plain mean of 355 and 15 would give 185. The expected 5 shows that the headings
            // are averaged as angles wrapping at 360, so 355 counts as -5.
            ResultData result = FSurveyLineOperation.ResultDataCaculate(new List<ResultData> { a, b });
            Assert.Equal(5f, result.Direction[0], 3);
        }

        [Fact]
        public void ResultDataCaculate_RecordWithSerial255_GivesEmptyResult()
        {
            ResultData bad = Record(3f, 4f);
            // A good (3,4) record alone would give a speed of 5. Serial number 255 on either
            // record makes the whole result empty, so Vboat stays 0.
            bad.SerialNumber = 255;
            ResultData result = FSurveyLineOperation.ResultDataCaculate(new List<ResultData> { Record(3f, 4f), bad });
            Assert.Equal(0f, result.Vboat);
        }

        private static string NewDir()
        {
            // A unique directory for each test, so the file names used inside it cannot collide.
            string dir = Path.Combine(Path.GetTempPath(), "fsl_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void CreateFile_OpensNewSurveyFileAsCurrentLine_DeleteLineRemovesIt()
        {
            string dir = NewDir();
            // Points the manager at the test's own directory before any file is created in it.
            FSurveyLineManager manager = new FSurveyLineManager { fileDirectory = dir };
            // Takes the bare line name. The survey file gets the .fts extension, and a .gnss file
            // is created only when GNSSEnable is set, as the next check ties to that flag.
            Assert.True(manager.CreateFile("L1"));
            Assert.True(File.Exists(Path.Combine(dir, "L1.fts")));
            Assert.Equal(IFlowSys.IFowTask.GNSSEnable, File.Exists(Path.Combine(dir, "L1.gnss")));
            Assert.Equal("L1", manager.CurrentLine.FileName);
            Assert.Single(manager.Lines);
            manager.Dispose();

            // DeleteLine takes the name with its .fts extension, unlike CreateFile. It returns
            // true and drops the line from Lines.
            Assert.True(manager.DeleteLine("L1.fts"));
            Assert.Empty(manager.Lines);
        }

        [Fact]
        public void LineDataCaculate_AveragesRecordsChunkByChunk()
        {
            FSurveyLine line = new FSurveyLine();
            foreach (float pitch in new[] { 1f, 3f, 5f, 7f, 9f })
            {
                line.iFlowRecordList.Add(new iFlowInfo(new ADPInfo { VariableLeader = new ADPDS_Fix_VariableLeader { Pitch = pitch } }));
            }

            // With a chunk size of 2, pitches 1 and 3 average to 2 and pitches 5 and 7 average to
            // 6. The leftover 9 makes a chunk of its own. The list is replaced by the three
            // averages, and CurIflowInfo ends on the last one.
            FSurveyLineOperation.LineDataCaculate(line, 2);

            Assert.Equal(new[] { 2f, 6f, 9f }, line.iFlowRecordList.ConvertAll(r => r.OriADPData.VariableLeader.Pitch).ToArray());
            Assert.Same(line.iFlowRecordList[2], line.CurIflowInfo);
        }

        // An earth-coordinate PD0 ensemble: a fixed leader (no cells) at offset 10 and, when bottomTrack is set,
        // a bottom-track section (tag 1536) at offset 69; 105 bytes in all with the checksum.
        private static iFlowInfo EarthPing(bool bottomTrack)
        {
            // Bytes 0 and 1 are the PD0 header id. Bytes 2 and 3 give 103 bytes before the two
            // checksum bytes, which makes 105 in all. Byte 5 counts the data types, 1 or 2. The
            // offsets 10 and 69 follow at bytes 6 and 8.
            byte[] ens = new byte[105];
            ens[0] = 0x7F; ens[1] = 0x7F;
            BitConverter.GetBytes((short)103).CopyTo(ens, 2);
            ens[5] = (byte)(bottomTrack ? 2 : 1);
            BitConverter.GetBytes((short)10).CopyTo(ens, 6);
            BitConverter.GetBytes((short)69).CopyTo(ens, 8);
            ens[10 + 25] = 24;                                        // earth coordinates
            if (bottomTrack) BitConverter.GetBytes((short)1536).CopyTo(ens, 69);
            // Bytes 80 to 102 hold their own index, so any copied bytes are easy to recognize. The
            // checksum bytes 103 and 104 stay zero.
            for (int i = 80; i < 103; i++) ens[i] = (byte)i;
            var ping = new iFlowInfo(new ADPInfo());
            ping.OriADPData.OriData = ens;
            // Four results, each with east 1.5 and north -0.25. These are the values that show up
            // as bottom-track speeds once the record is saved.
            ping.CurResultData = new ResultData[4];
            for (int r = 0; r < 4; r++) ping.CurResultData[r] = Record(1.5f, -0.25f);
            return ping;
        }

        [Fact]
        public void SaveBytePD0File_RecordWithoutBottomTrack_KeepsItsBytes()
        {
            string file = Path.Combine(NewDir(), "L1.PD0");
            iFlowInfo first = EarthPing(false), withBt = EarthPing(true), last = EarthPing(false);
            byte[] plain = (byte[])first.OriADPData.OriData.Clone();
            // A plain record, a bottom-track record and another plain record, so the file should
            // hold 3 × 105 = 315 bytes.
            new FSurveyLineManager0().SaveBytePD0File(new List<iFlowInfo> { first, withBt, last }, file);

            byte[] saved = File.ReadAllBytes(file);
            Assert.Equal(315, saved.Length);
            // the bottom track's speeds: -Vearth[1] and -Vearth[0] in mm/s
            Assert.Equal(new short[] { 250, -1500 }, new[] { BitConverter.ToInt16(saved, 105 + 93), BitConverter.ToInt16(saved, 105 + 95) });
            // The saved plain records come back with byte 35 set to 31, so the expected copy is
            // adjusted before comparing.
            plain[35] = 31;
            // Offsets 0 and 210 are the first and third records. Only their first 103 bytes are
            // compared, which leaves out the checksum.
            foreach (int start in new[] { 0, 210 })
            {
                byte[] record = new byte[103];
                Array.Copy(saved, start, record, 0, 103);
                Assert.Equal(plain.Take(103), record);
            }
        }

        [Fact]
        public void SaveBytePD0File_BeamRecordSavedTwice_WritesTheSameBytes()
        {
            string dir = NewDir();
            iFlowInfo ping = EarthPing(true);
            // Switching the ensemble to beam coordinates takes it down the beam-record save path.
            ping.OriADPData.OriData[35] = 0;                           // beam coordinates
            byte[] loaded = (byte[])ping.OriADPData.OriData.Clone();
            FSurveyLineManager0 manager = new FSurveyLineManager0();
            manager.SaveBytePD0File(new List<iFlowInfo> { ping }, Path.Combine(dir, "a.PD0"));
            // Saving the same record twice must give identical files and leave the in-memory bytes
            // as they were loaded. The asserts check both.
            manager.SaveBytePD0File(new List<iFlowInfo> { ping }, Path.Combine(dir, "b.PD0"));

            byte[] first = File.ReadAllBytes(Path.Combine(dir, "a.PD0"));
            Assert.Equal(105, first.Length);
            Assert.Equal(first, File.ReadAllBytes(Path.Combine(dir, "b.PD0")));
            Assert.Equal(loaded, ping.OriADPData.OriData);
        }

        [Fact]
        public void LineVerDataCaculate_FirstVerticalTakesTheLineTransducerDepth()
        {
            // Dadcp is a shared static setting, so it is kept here and restored in the finally
            // block.
            float setting = IFlowSys.IFowTask.ParaSet.Dadcp;
            try
            {
                IFlowSys.IFowTask.ParaSet.Dadcp = 0.4f;
                FSurveyLine line = new FSurveyLine();
                // The first vertical has no pings. Each of the next two has one ping, with Hmean 2
                // in all four results, and its own Dadcp of 0.5 or 0.7.
                line.VerticalDataList.Add(new VerticalData(true));
                foreach (float dadcp in new[] { 0.5f, 0.7f })
                {
                    line.VerticalDataList.Add(new VerticalData(true) { PingNum = 1, Dadcp = dadcp });
                    iFlowInfo ping = new iFlowInfo(new ADPInfo());
                    ping.CurResultData = Enumerable.Range(0, 4).Select(r => new ResultData { Hmean = 2f }).ToArray();
                    line.OriFlowRecordList.Add(ping);
                }

                FSurveyLineOperation.LineVerDataCaculate(line);

                // Only the first vertical takes the 0.4 from the settings. The others keep the
                // depth they were given.
                Assert.Equal(new[] { 0.4f, 0.5f, 0.7f }, line.VerticalDataList.ConvertAll(v => v.Dadcp).ToArray());
            }
            finally
            {
                IFlowSys.IFowTask.ParaSet.Dadcp = setting;
            }
        }

        [Fact]
        public void CreateKMZByAuto_ZipsTrackOfNonEmptyPoints()
        {
            // The KML file name is unique within a new directory.
            string kml = Path.Combine(NewDir(), "track_" + Guid.NewGuid().ToString("N") + ".kml");
            // The KMZ goes beside the KML file, named after it.
            string kmz = Path.ChangeExtension(kml, ".kmz");
            try
            {
                // The empty point in the middle is left out of the track.
                Assert.True(CreateKMZ.CreateKMZByAuto(kml, new List<PointLatLng> { new PointLatLng(22.5, 113.25), PointLatLng.Empty, new PointLatLng(22.75, 113.5) }));
                string text = File.ReadAllText(kml);
                // Each point is written longitude first, then latitude. The expected text is built
                // by number-to-string concatenation, so it follows the current culture just as the
                // written file would.
                Assert.Contains(113.25 + "," + 22.5 + ",  " + 113.5 + "," + 22.75 + ", ", text);

                // Returns the path of the file extracted from the KMZ. Its content must match the
                // KML that was written.
                string extracted = ZipHelper.ReadFileFromZip(kmz);
                Assert.Equal(text, File.ReadAllText(extracted));
                File.Delete(extracted);
            }
            finally
            {
                File.Delete(kmz);
            }
        }
    }

    public class FDeviceDriverTests
    {
        /// <summary>
        /// Feeds the chunks to a protocol in Sending state for the given PDType and returns the
        /// frames its parsing thread hands on (the text for text frames, else the raw frame).
        /// </summary>
        private static List<byte[]> Parse(int pdType, int expected, params byte[][] chunks)
        {
            // PDType is a static that picks the frame kind. The value 6 means text frames, whose
            // string is collected instead of the raw bytes.
            IFlowSys.PDType = pdType;
            ProtocolIFlow protocol = new ProtocolIFlow();
            protocol.State = DeviceState.Sending;
            List<byte[]> frames = new List<byte[]>();
            // The event is raised on the parsing thread, so the shared list is locked.
            protocol.Msg.GetNewData += info =>
            {
                lock (frames) frames.Add(pdType == 6 ? Encoding.ASCII.GetBytes(info.PDStrData) : info.OriData);
            };
            // All chunks are queued through SearchOne before Initialize is called.
            foreach (byte[] chunk in chunks)
            {
                protocol.SearchOne(new List<byte>(chunk));
            }
            protocol.Initialize();
            try
            {
                // Waits up to five seconds for the expected number of frames. The extra 200 ms
                // lets any surplus frames arrive, so that the tests' count checks see them.
                DateTime until = DateTime.Now.AddSeconds(5);
                while (DateTime.Now < until)
                {
                    lock (frames) if (frames.Count >= expected) break;
                    Thread.Sleep(20);
                }
                Thread.Sleep(200);
                lock (frames) return new List<byte[]>(frames);
            }
            finally
            {
                // In the finally block, the analysis thread is released even if the wait timed out
                // or an assert inside threw.
                protocol.ReleaseAnalysisThread();
            }
        }

        [Fact]
        public void TextFrames_AreCutAtTheEndMark_AcrossChunks()
        {
            // The third frame is split between the two chunks as "$PD" and "RDI,3>". It still
            // comes out whole, cut at its closing '>'.
            List<byte[]> frames = Parse(6, 3, Encoding.ASCII.GetBytes("$PDRDI,1>$PDRDI,2>$PD"), Encoding.ASCII.GetBytes("RDI,3>"));
            Assert.Equal(new[] { "$PDRDI,1>", "$PDRDI,2>", "$PDRDI,3>" }, frames.ConvertAll(f => Encoding.ASCII.GetString(f)).ToArray());
        }

        [Fact]
        public void FixedFrames_WithBadChecksum_AreSkipped()
        {
            // A 57-byte frame: 0x7E, payload bytes 1 to 54, and a 16-bit sum of bytes 0 to 54
            // stored low byte first at 55 and 56. Here 126 + 1485 = 1611 = 0x064B, so byte 55 is
            // 0x4B and byte 56 is 0x06.
            byte[] good = new byte[57];
            good[0] = 0x7E;
            for (int i = 1; i < 55; i++) good[i] = (byte)i;
            int sum = 0;
            for (int i = 0; i < 55; i++) sum += good[i];
            good[55] = (byte)sum;
            good[56] = (byte)(sum >> 8);
            byte[] bad = (byte[])good.Clone();
            // Flipping one bit of the stored sum makes this copy fail the check.
            bad[55] ^= 0x01;
            // The two leading bytes are not a frame. The parser must skip them and then the bad
            // frame before it finds the good one.
            List<byte> stream = new List<byte> { 0x00, 0x11 };
            stream.AddRange(bad);
            stream.AddRange(good);

            List<byte[]> frames = Parse(3, 1, stream.ToArray());
            Assert.Single(frames);
            Assert.Equal(good, frames[0]);
        }

        private static byte[] DiskTrailer(ushort checksum)
        {
            // The trailer is "EV0000", then the 16-bit checksum low byte first, then CR LF.
            List<byte> trailer = new List<byte>(Encoding.ASCII.GetBytes("EV0000"));
            trailer.AddRange(BitConverter.GetBytes(checksum));
            trailer.AddRange(Encoding.ASCII.GetBytes("\r\n"));
            return trailer.ToArray();
        }

        [Fact]
        public void DiskFile_HeaderBodyAndTrailerInOneRead_IsVerified()
        {
            ProtocolIFlow protocol = new ProtocolIFlow();
            // Gives the protocol a do-nothing sender, so any reply it sends goes nowhere.
            protocol.SendingStrs = (strs, kind) => { };
            List<string> verified = new List<string>();
            protocol.SendDataVerificationResult += (name, ok) => verified.Add(name + ":" + ok);
            protocol.State = DeviceState.Disk_DataSending;
            byte[] body = Encoding.ASCII.GetBytes("a?b1c2");
            // The verified name comes out as TFILE01.dat. So the leading M and the 6 before CR LF
            // are not part of the name, and the six-byte body follows the header.
            List<byte> read = new List<byte>(Encoding.ASCII.GetBytes("MTFILE01.dat6\r\n"));
            read.AddRange(body);
            read.AddRange(DiskTrailer(FCollector.Functions.FMath.rdiExamine(new List<byte>(body), 0, body.Length)));

            // Header, body and trailer all arrive in a single read. One call must verify the file
            // and set the completed state.
            protocol.SearchOne(read);

            Assert.Equal(new[] { "TFILE01.dat:True" }, verified.ToArray());
            Assert.Equal(DeviceState.Disk_DataSendCompeted, protocol.State);
        }

        [Fact]
        public void YModem_TwoBlocksInOneRead_AreHandedOnInTurn()
        {
            ProtocolIFlow protocol = new ProtocolIFlow();
            List<string> blocks = new List<string>();
            protocol.OnGetYModemData += (data, kind, number) => blocks.Add(number + ":" + (char)data[0]);
            List<byte> read = new List<byte>();
            foreach (byte number in new byte[] { 1, 2 })
            {
                // A 133-byte block: 0x01, the block number, its one's complement, 128 data bytes
                // at offsets 3 to 130, and a CRC over those data bytes at 131 and 132. Block n is
                // filled with the letter 'A' + n - 1.
                byte[] block = new byte[133];
                block[0] = 0x01;
                block[1] = number;
                block[2] = (byte)~number;
                for (int i = 3; i < 131; i++) block[i] = (byte)('A' + number - 1);
                BitConverter.GetBytes(FCollector.Functions.FMath.crcExamineReversal(block, 3, 131)).CopyTo(block, 131);
                read.AddRange(block);
            }

            // Both blocks sit in one read. The state is set back to YM_DataGaining before the
            // second call, which must hand on block 2 after the first call handed on block 1.
            protocol.State = DeviceState.YM_DataGaining;
            protocol.SearchOne(read);
            protocol.State = DeviceState.YM_DataGaining;
            protocol.SearchOne(read);

            Assert.Equal(new[] { "1:A", "2:B" }, blocks.ToArray());
        }

        [Fact]
        public void TcpServer_HandsOnWhatTheDeviceSends()
        {
            // Binding to port 0 makes the OS pick a free port. The probe is stopped so the server
            // can bind that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            QuadatiaIFlow_Server server = new QuadatiaIFlow_Server();
            List<byte> got = new List<byte>();
            // Display is raised off the test thread, so the collected bytes are locked.
            server.Display += b => { lock (got) got.AddRange(b); };
            Assert.True(server.IsBind("127.0.0.1", port));
            server.Connect();
            using (TcpClient client = new TcpClient())
            {
                client.Connect(IPAddress.Loopback, port);
                client.GetStream().Write(new byte[] { 0x7F, 0x7F, 0x02 }, 0, 3);
                DateTime until = DateTime.Now.AddSeconds(5);
                while (DateTime.Now < until)
                {
                    lock (got) if (got.Count >= 3) break;
                    Thread.Sleep(20);
                }
            }
            // Closes the listening socket so the server stops accepting.
            server.socketWatch.Close();
            lock (got) Assert.Equal(new byte[] { 0x7F, 0x7F, 0x02 }, got.ToArray());
        }

        [Fact]
        public void TcpServer_SendsToTheConnectedClient()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            QuadatiaIFlow_Server server = new QuadatiaIFlow_Server();
            Assert.True(server.IsBind("127.0.0.1", port));
            // Unlike the test above, this one starts the server with ListenClient, and the
            // server's send socket is used below.
            server.ListenClient();
            using (TcpClient client = new TcpClient())
            {
                client.Connect(IPAddress.Loopback, port);
                DateTime until = DateTime.Now.AddSeconds(5);
                // Send needs the accepted client's socket. The test waits up to five seconds for
                // socketSend to be set before sending.
                while (server.socketSend == null && DateTime.Now < until)
                {
                    System.Threading.Thread.Sleep(20);
                }
                server.Send(new byte[] { 0x7F, 0x7F, 0x01 });
                // The timeout keeps the read from blocking forever. The loop is needed because a
                // single Read may return fewer than the three bytes sent.
                client.ReceiveTimeout = 5000;
                byte[] got = new byte[3];
                int n = 0;
                while (n < 3)
                {
                    n += client.GetStream().Read(got, n, 3 - n);
                }
                Assert.Equal(new byte[] { 0x7F, 0x7F, 0x01 }, got);
            }
            server.socketWatch.Close();
        }
    }
}
