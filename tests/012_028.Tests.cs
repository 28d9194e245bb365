/*
 * These tests exercise the serial-device protocol parsers and two device dialogs, through public
 * entry points and through reflection on private members. Each protocol test builds a fresh
 * parser, passes raw bytes to Receive, and checks what comes out: the GetNewData event, Msg, the
 * State property or the static IFlowSys values. Tests that change shared static settings, or a
 * Config.xml beside the application, save the old value first and restore it in finally. The
 * private Link class implements ICommunication in memory. It records what is written to it and
 * pushes received bytes to whichever handler subscribed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using FCollector.DataStruct;
using FCollector.Functions;
using QUADATIA.CommunicationLibrary;
using solteRio.Connect;
using solteRioDriver;
using Xunit;

namespace Tests
{
    public class SolteRio012028Tests
    {
        // A WFH-2A frame: station 1, type 3, two data bytes (12 m, 34 cm), CRC-16 (Modbus) low byte first.
        private static readonly byte[] GoodFrame = { 0x01, 0x03, 0x02, 0x0C, 0x22, 0x3D, 0x5D };

        /// <summary>
        /// Returns a list that fills with each LevelData the parser reports. Call it before the
        /// first Receive, or readings decoded earlier are not captured.
        /// </summary>
        private static List<float> Levels(ProtocolWaterLevel p)
        {
            List<float> got = new List<float>();
            // The handler captures the list, so the list keeps filling after this method returns.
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
            // The precision argument 3 rounds both values to three decimals before comparing,
            // because the float nearest 12.34 is not exact.
            Assert.Equal(12.34, got[0], 3);
            Assert.Equal(1, p.Msg.StationName);
        }

        [Fact]
        public void WaterLevelFrameWithBadCrcIsRefused()
        {
            ProtocolWaterLevel p = new ProtocolWaterLevel();
            List<float> got = Levels(p);
            // The shared static frame is cloned so other tests still see it intact. Flipping every
            // bit of byte 5 corrupts the CRC, so the check must fail.
            byte[] bad = (byte[])GoodFrame.Clone();
            bad[5] ^= 0xFF;
            p.Receive(bad);
            Assert.Empty(got);
            // LevelData staying 0 shows that the refused frame wrote nothing into Msg, not only
            // that no event was raised.
            Assert.Equal(0f, p.Msg.LevelData);
        }

        [Fact]
        public void WaterLevelFrameSplitAcrossReadsIsRead()
        {
            ProtocolWaterLevel p = new ProtocolWaterLevel();
            List<float> got = Levels(p);
            // Only the first three bytes arrive here. The parser must hold them and report nothing
            // until the remaining four complete the frame.
            p.Receive(new byte[] { GoodFrame[0], GoodFrame[1], GoodFrame[2] });
            Assert.Empty(got);
            p.Receive(new byte[] { GoodFrame[3], GoodFrame[4], GoodFrame[5], GoodFrame[6] });
            Assert.Single(got);
            Assert.Equal(12.34, got[0], 3);
        }

        [Fact]
        public void NmeaLineIsHandedToMsgAndLeavesTheBuffer()
        {
            solteRioDriver.NMEADriver.ProtocolNMEA p = new solteRioDriver.NMEADriver.ProtocolNMEA();
            // One full line is followed by the start of the next. ASCIIData takes the first line
            // with its \r but without the \n, and "$GP" must stay buffered.
            p.Receive(Encoding.ASCII.GetBytes("$GPGGA,1\r\n$GP"));
            Assert.Equal("$GPGGA,1\r", p.Msg.ASCIIData);
            // "$GPRMC,2" comes out only if the leftover "$GP" was kept and the line already handed
            // over was removed from the buffer.
            p.Receive(Encoding.ASCII.GetBytes("RMC,2\r\n"));
            Assert.Equal("$GPRMC,2\r", p.Msg.ASCIIData);
        }

        [Fact]
        public void HAdcpHandshakeReplyGivesSerialClockAndVersions()
        {
            ProtocolH_IFlow p = new ProtocolH_IFlow();
            p.State = HDeviceState.Handshaking;
            string reply = "<Boot for H-ADCP>\r\nSerial Num: HA20190001\r\nSYSCTRLCLK: 49152kHz\r\n"
                + "Formula Version: 2.10\r\nBrake Version: 1.05\r\n";
            // The reply is padded to 820 characters. The next test shows that a short reply alone
            // leaves the state at Handshaking.
            p.Receive(Encoding.ASCII.GetBytes(reply.PadRight(820)));
            Assert.Equal(HDeviceState.Handshaked, p.State);
            // IFlowSys is static and keeps its values between tests, so each handshake test uses
            // its own serial number to avoid passing on another test's result.
            Assert.Equal("HA20190001", IFlowSys.SerialNum);
            // The frequency is not copied from the reply text: 48 is 49152 divided by 1024.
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

        // The device answers the storage query in Chinese (GB2312); that reply completes the query.
        [Fact]
        public void HAdcpStorageQueryReplyInChineseCompletes()
        {
            ProtocolH_IFlow p = new ProtocolH_IFlow();
            p.State = HDeviceState.Disk_StorageQuery;
            // The bytes come from the GB2312 encoding, so the parser must recognise the reply in
            // that encoding.
            p.Receive(Encoding.GetEncoding("GB2312").GetBytes("名称: SD\r\n卷标: DATA\r\n剩余空间: 1024MB\r\n总空间: 2048MB\r\n"));
            Assert.Equal(HDeviceState.Disk_StorageQueryComleted, p.State);
        }

        // The device's information banner is GB2312 text opening with its maker's name; that
        // banner completes the information read.
        [Fact]
        public void HAdcpDeviceInfoBannerInChineseCompletes()
        {
            ProtocolH_IFlow p = new ProtocolH_IFlow();
            p.State = HDeviceState.DeviceInfo;
            // PadRight counts characters, not bytes. In GB2312 each of the six Chinese characters
            // takes two bytes, so the 140-character string becomes 146 bytes.
            p.Receive(Encoding.GetEncoding("GB2312").GetBytes("常州中凌科技\r\n".PadRight(140)));
            // Finishing the information read returns the state to Handshaked.
            Assert.Equal(HDeviceState.Handshaked, p.State);
        }

        // A pressure collect reply without a failure mark completes the collect and is handed on.
        [Fact]
        public void HAdcpPressureCollectReplyIsHandedOn()
        {
            ProtocolH_IFlow p = new ProtocolH_IFlow();
            List<string> got = new List<string>();
            p.OnReceiveCollectStrs += got.Add;
            p.State = HDeviceState.PressureCalibration_Collect;
            p.Receive(Encoding.ASCII.GetBytes("X:1 2048\r\n"));
            // The exact text, CRLF included, is expected, so the reply is handed on as received,
            // untrimmed.
            Assert.Equal(new[] { "X:1 2048\r\n" }, got);
            Assert.Equal(HDeviceState.Handshaked, p.State);
        }

        // The mode query sends the mode-query command as set and leaves it set.
        [Fact]
        public void HAdcpModeQuerySendsTheCommandAsSet()
        {
            // Command.SE is static and shared, so it is saved here and restored in finally.
            string kept = iHCollector.DataStruct.iHFlowSys.Command.SE;
            ProtocolH_IFlow p = new ProtocolH_IFlow();
            Link link = new Link();
            try
            {
                iHCollector.DataStruct.iHFlowSys.Command.SE = "SE?";
                ((AutoResetEvent)Field(p, "autoEvent")).Set();
                // SetState is private and is called through reflection. It writes its command to
                // the link it is given.
                typeof(ProtocolH_IFlow).GetMethod("SetState", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(p, new object[] { link });
                ((System.Threading.Timer)Field(p, "ConnectTimer")).Dispose();
                // The command goes out with CRLF appended.
                Assert.Equal("SE?\r\n", Encoding.ASCII.GetString(link.Written.ToArray()));
                Assert.Equal("SE?", iHCollector.DataStruct.iHFlowSys.Command.SE);
            }
            finally
            {
                iHCollector.DataStruct.iHFlowSys.Command.SE = kept;
            }
        }

        // A time set the device does not answer ends: the state falls back to Handshaked and the
        // failure is shown (the message is closed here).
        [Fact]
        public void HAdcpUnansweredTimeSetFallsBackToHandshaked()
        {
            ProtocolH_IFlow p = new ProtocolH_IFlow();
            // TimeSetContext is a private nested type. The test fills its public fields directly,
            // then calls its private Run.
            Type type = typeof(ProtocolH_IFlow).GetNestedType("TimeSetContext", BindingFlags.NonPublic);
            object step = Activator.CreateInstance(type, true);
            type.GetField("Owner").SetValue(step, p);
            // Nothing is ever fed into this link, so the time set gets no answer and Run must end
            // on its own.
            type.GetField("Communication").SetValue(step, new Link());
            type.GetField("tsTime").SetValue(step, "<Time=24>03-15,14:05:09");
            int shown = 0;
            // Run executes on its own thread, so the test can bound it with Join. The WinForms
            // timer created on that thread ticks inside the message loop of any modal dialog shown
            // there, and closes that dialog.
            Thread worker = new Thread(() =>
            {
                using (System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 100 })
                {
                    // Each modal form that is closed adds one to shown, so exactly one failure
                    // message is expected.
                    answer.Tick += (s, e) => { foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray()) { shown++; open.Close(); } };
                    answer.Start();
                    type.GetMethod("Run", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(step, null);
                }
            });
            worker.Start();
            // The wait is bounded at 10 seconds.
            bool ended = worker.Join(10000);
            if (!ended) worker.Abort();
            Assert.True(ended);
            Assert.Equal(HDeviceState.Handshaked, p.State);
            Assert.Equal(1, shown);
        }

        // The sounder page opens with the saved baud rate selected, and leaves it saved.
        [Fact]
        public void SounderPageShowsTheSavedBaudRate()
        {
            // The task is created only when no earlier code has set it.
            if (IFlowSys.IFowTask == null) IFlowSys.IFowTask = new iFlowTask();
            HCollector.DataSturct.SounderDevice saved = IFlowSys.IFowTask.SounderSetting;
            int kept = saved.BaudRate;
            try
            {
                saved.BaudRate = 38400;
                using (DepthDeviceForm form = new DepthDeviceForm())
                {
                    // SelectedItem is compared with the int 38400, so the combo box holds boxed
                    // ints.
                    Assert.Equal(38400, ((ComboBox)Field(form, "cbBaudRate")).SelectedItem);
                    Assert.Equal(38400, saved.BaudRate);
                }
            }
            finally
            {
                saved.BaudRate = kept;
            }
        }

        /// <summary>
        /// This reads a private instance field by name. An unknown name makes GetField return null,
        /// so the call fails with NullReferenceException.
        /// </summary>
        private static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        /// <summary>A link whose received bytes the test hands in.</summary>
        private sealed class Link : ICommunication
        {
            public bool IsOpen { get { return true; } }
            public bool Open() { return true; }
            public void Close() { }
            public readonly List<byte> Written = new List<byte>();
            public void Write(byte[] data, int offset, int count) { Written.AddRange(data.Skip(offset).Take(count)); }
            public event Action<byte[]> BytesReceived;
            /// <summary>
            /// This is true once the code under test has subscribed to BytesReceived.
            /// </summary>
            public bool Listened { get { return BytesReceived != null; } }
            /// <summary>
            /// The handlers run synchronously on the caller's thread. With no subscriber the event
            /// is null and this call throws, so tests first wait for Listened.
            /// </summary>
            public void Feed(byte[] data) { BytesReceived(data); }
        }

        // The handshake reader polls the link: a reply that reaches the link in two pieces is read
        // whole and hands over the device's serial number.
        [Fact]
        public void HAdcpHandshakeReaderTakesTheReplyTheLinkReceived()
        {
            ProtocolH_IFlow p = new ProtocolH_IFlow();
            p.State = HDeviceState.Handshake;
            Link link = new Link();
            p.Handshake(link);
            try
            {
                // Waits up to 300 × 10 ms = 3 s for the handshake reader to subscribe to the link.
                for (int i = 0; i < 300 && !link.Listened; i++) Thread.Sleep(10);
                byte[] reply = Encoding.ASCII.GetBytes("<Boot for H-ADCP>\r\nSerial Num: HA20190003\r\n".PadRight(820));
                // The 820 bytes arrive as 400 bytes and then 420 bytes, 30 ms apart, so the reader
                // must join the two receipts.
                link.Feed(reply.Take(400).ToArray());
                Thread.Sleep(30);
                link.Feed(reply.Skip(400).ToArray());
                // Polls for up to about 3 s, because the reply is handled on the parser's
                // background thread.
                for (int i = 0; i < 300 && p.State != HDeviceState.Handshaked; i++) Thread.Sleep(10);
                Assert.Equal(HDeviceState.Handshaked, p.State);
                Assert.Equal("HA20190003", IFlowSys.SerialNum);
            }
            finally
            {
                ((Thread)Field(p, "backThread")).Abort();
            }
        }

        // iFlow_H's device connect: the dialog opens (modal) with its flow page's port list (the
        // closed-port choice, then the serial ports) and baud rates filled and usable.
        [Fact]
        public void ConnectDialogOpensWithPortsAndBaudRates()
        {
            if (IFlowSys.IFowTask == null) IFlowSys.IFowTask = new iFlowTask();
            // The dialog may write Config.xml. The file is deleted afterwards only if it did not
            // exist before the test.
            string config = Application.StartupPath + "\\Config.xml";
            bool hadConfig = File.Exists(config);
            var kept = iHCollector.DataStruct.iHFlowSys.HdeviceType;
            object[] ports = null, bauds = null;
            bool usable = false;
            try
            {
                using (var dialog = new DeviceConnectForm(null, null))
                {
                    // BeginInvoke queues the inspection to run inside ShowDialog's message loop
                    // once the dialog is shown. A failure is swallowed so the dialog still closes,
                    // and the assertions below then fail on the null arrays.
                    dialog.Shown += (s, e) => dialog.BeginInvoke(() =>
                    {
                        try
                        {
                            ComboBox port = (ComboBox)Field(Field(dialog, "adcpSet"), "cbPortName");
                            ports = port.Items.Cast<object>().ToArray();
                            bauds = ((ComboBox)Field(Field(dialog, "adcpSet"), "cbBaudRate")).Items.Cast<object>().ToArray();
                            usable = port.Enabled;
                        }
                        catch (Exception) { }
                        dialog.Close();
                    });
                    // OK is expected even though the dialog is only closed, so the form itself
                    // sets that result.
                    Assert.Equal(DialogResult.OK, dialog.ShowDialog());
                }
                // The first item is the closed-port choice, so it is skipped before comparing with
                // the system's serial ports.
                Assert.Equal(SerialPort.GetPortNames(), ports.Skip(1));
                Assert.Equal(new object[] { 4800, 9600, 19200, 38400, 57600, 115200 }, bauds);
                Assert.True(usable);
            }
            finally
            {
                iHCollector.DataStruct.iHFlowSys.HdeviceType = kept;
                if (!hadConfig) File.Delete(config);
            }
        }

        // Cancel on iFlow_H's device connect answers Cancel (the caller then keeps its devices)
        // and leaves the shared profiler mode as it was.
        [Fact]
        public void ConnectDialogCancelAnswersCancelAndKeepsTheMode()
        {
            if (IFlowSys.IFowTask == null) IFlowSys.IFowTask = new iFlowTask();
            string config = Application.StartupPath + "\\Config.xml";
            bool hadConfig = File.Exists(config);
            var kept = iHCollector.DataStruct.iHFlowSys.HdeviceType;
            try
            {
                // USB is set beforehand, so the check after Cancel shows the dialog left the mode
                // unchanged.
                iHCollector.DataStruct.iHFlowSys.HdeviceType = iHCollector.DataStruct.HDeviceType.USB;
                using (var dialog = new DeviceConnectForm(null, null))
                {
                    // This calls the private Cancel handler directly, as a click would.
                    dialog.Shown += (s, e) => dialog.BeginInvoke(() =>
                        typeof(DeviceConnectForm).GetMethod("btnCancel_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { null, EventArgs.Empty }));
                    Assert.Equal(DialogResult.Cancel, dialog.ShowDialog());
                }
                Assert.Equal(iHCollector.DataStruct.HDeviceType.USB, iHCollector.DataStruct.iHFlowSys.HdeviceType);
            }
            finally
            {
                iHCollector.DataStruct.iHFlowSys.HdeviceType = kept;
                if (!hadConfig) File.Delete(config);
            }
        }
    }
}
