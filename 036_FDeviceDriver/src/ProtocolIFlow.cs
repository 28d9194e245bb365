/*
 * Turns a stream of received byte chunks into device frames and routes incoming buffers by device
 * state. A worker loop moves chunks from a synchronized queue into BufferData, snapshots it, and
 * cuts frames whose layout depends on IFlowSys.PDType: checksummed frames with a length field,
 * fixed-size checksummed frames, or frames ended by 0x3E. Each frame is stored in tempData before
 * the parameterless AnalysisSurveyData is called, and for PDType 0 it can also be sent over UDP.
 * The loop then drops the consumed bytes. SearchOne hands a buffer to the handler for the current
 * State. BufferClear shares the BufferData lock and a clear counter with the loop, so a clear made
 * during a parse pass is not undone by that pass.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Threading;
using System.Threading.Tasks;
using System.Net;
using System.Net.Sockets;
using DeviceDriver;
using FCollector.DataStruct;
using QUADATIA.CommunicationLibrary;
using FDeviceDriver.DataStruct;
namespace FDeviceDriver
{
    public partial class ProtocolIFlow : Protocol<FCollector.DataStruct.ADPInfo>
    {
        /// <summary>
        /// Static, so one value is shared by every ProtocolIFlow instance rather than kept per
        /// connection.
        /// </summary>
        private static int OldTimeStamp = 0;
        private static int NewTimeStamp = 0;
        /// <summary>
        /// Aborts the parser thread if it is still running, then drops the reference.
        /// AnalysisThread has no exit condition of its own, so this is the only way the shown code
        /// stops it.
        /// </summary>
        public void ReleaseAnalysisThread()
        {

            if (analysThread != null)
            {

                if (analysThread.IsAlive)
                {
                    analysThread.Abort();
                }
            }
            // Cleared even when the thread had already ended, so afterwards the field never refers
            // to a finished thread.
            analysThread = null;
        }
        /// <summary>
        /// Latest frame cut out by AnalysisThread, set just before each parameterless
        /// AnalysisSurveyData call; BufferClear resets it to null.
        /// </summary>
        private byte[] tempData = null;
        /// <summary>
        /// Bytes received but not yet consumed. It is also the lock object, so BufferClear cannot
        /// run between AnalysisThread's snapshot and its removal of consumed bytes.
        /// </summary>
        private List<byte> BufferData = new List<byte>();
        private Thread analysThread = null;

        public Action SendingAction;

        public Action<string[], int> SendingStrs;

        /// <summary>
        /// Count of leading BufferData bytes consumed in the current parse pass, set to one past
        /// the end of the last extracted frame. For example, a 12-byte frame at offset 0 makes it
        /// 12, and those 12 bytes are removed under the lock.
        /// </summary>
        private int index = 0;
        /// <summary>
        /// Generation counter that BufferClear increments. AnalysisThread compares it with the
        /// value it saw at snapshot time to tell whether the buffer was emptied during a pass.
        /// </summary>
        private int clearCount = 0;
        /// <summary>
        /// Synchronized wrapper, so byte[] chunks can be enqueued from another thread while this
        /// loop dequeues them.
        /// </summary>
        private Queue queuelist = Queue.Synchronized(new Queue());
        private string fileName = string.Empty;
        private int fileSize = 0;
        private int curSize = 0;
        private List<byte> dataCache = new List<byte>();
        private string curMTCMD = string.Empty;
        private int fileNumber = 0;
        private int curNumber = 0;
        private int startBit = 0;
        private List<byte> dataMLlist = new List<byte>();

        private Action<string, int> FileStarted;
        private Action<byte[], string, int> FileReceived;
        private Action<byte[], string, int> FileChunkReceived;
        private Action<string, bool> FileVerified;
        private Action<string> fileInfoListHandler;
        private Action<float> ProgressChanged;
        private Action<string> FileVerifyFailed;

        private Thread backThread;
        private AutoResetEvent autoEvent;
        private string curSendParam;
        private DeviceState m_State;
        private BadCommdForm badCommdForm;
        private int badCommdFormShowTime;
        private int selfCheckTimes;

        private Action<DeviceState> stateChangedHandler;
        private Action<string, byte[]> debugInfoHandler;
        private Action<byte[]> dataHandler;
        private Action<byte[]> contentDisplayHandlers;
        private Action<int> countHandler;
        private Action completedHandler;
        private Action<string> dataOutputFpgaHandler;
        private Action<bool> BaudRateChanged;
        private Action<string, bool> commSettingReturnHandler;
        private Action<string> LogMessage2;
        private Action<string, bool> beamCorrectHandler;
        private Action<byte[]> beamMatrixCorrectDataHandler;
        private Action<bool> ResetResultChanged;
        private Action<string, bool> DataReceived;
        private Action HandshakeCompleted;
        private Action<string, string> devCheckResultHandler;
        private Action<string, string> devAllCheckResultHandler;
        private Action<string> devCheckErrHandler;
        private Action<bool> openDiskDisplayHandler;

        /// <summary>
        /// Endless parse loop. Each pass moves one queued chunk into BufferData and snapshots the
        /// buffer. It extracts every complete frame it can find for the current PDType and sets
        /// index past the last one, then trims the buffer. Bytes of an unfinished frame stay in
        /// BufferData until more data arrives.
        /// </summary>
        private void AnalysisThread()
        {
            while (true)
            {
                byte[] data = null;
                // An empty queue makes the loop re-check the count at once, without sleeping or
                // waiting.
                if (queuelist.Count <= 0)
                    continue;

                try
                {
                    // Dequeue throws InvalidOperationException if the queue empties between the
                    // Count check and this call. The catch logs it and starts the next pass.
                    byte[] received = (byte[])queuelist.Dequeue();
                    if (received != null && received.Length != 0)
                        lock (BufferData)
                            BufferData.AddRange(received);
                }
                catch (Exception ex)
                {
                    FCollector.Functions.LogFunction.Log(ex.Message);
                    continue;
                }

                int seenClears;
                lock (BufferData)
                {
                    // Drops any consumed prefix that the end-of-pass trim left in place, so each
                    // snapshot starts at unparsed data and index starts at 0.
                    if (index != 0)
                    {
                        BufferData.RemoveRange(0, index);
                        index = 0;
                    }

                    // Parsing works on this copy outside the lock. seenClears records the clear
                    // generation that this copy belongs to.
                    data = BufferData.ToArray();
                    seenClears = clearCount;
                }
                if (data == null)
                    continue;
                // No frame layout is tried until at least 6 bytes are buffered.
                if (data.Length < 6)
                    continue;

                int dataLength = data.Length;
                // Read on every pass, so a change of product type applies from the next chunk on.
                int pdType = FCollector.DataStruct.IFlowSys.PDType;
                switch (pdType)
                {
                    case 0:
                        {
                            // Stops one byte early so that data[start + 1] stays in range for the
                            // two-byte 0x7F 0x7F header.
                            for (int start = 0; start < dataLength - 1; start++)
                            {
                                if (data[start] != 0x7F)
                                    continue;
                                if (data[start + 1] != 0x7F)
                                    continue;
                                if (data.Length < start + 4)
                                    continue;
                                // The two bytes after the header form a signed 16-bit length in
                                // machine byte order. On a little-endian host, 0x0A 0x00 gives 10.
                                // The length counts from the first header byte up to, but not
                                // including, the two checksum bytes.
                                int frameLength = BitConverter.ToInt16(new byte[] { data[start + 2], data[start + 3] }, 0);
                                if (frameLength <= 0)
                                    continue;
                                // Waits for the whole frame. With length 10 at offset 0, bytes 0
                                // to 11 must be present: checksum at 10 and 11, total frame 12
                                // bytes.
                                if (dataLength < start + frameLength + 2)
                                    continue;
                                byte[] crcData = new byte[] { data[start + frameLength], data[start + frameLength + 1] };
                                // The value rdiExamine computes from data, start and start +
                                // frameLength must equal the two trailing bytes read as an
                                // unsigned 16-bit number. On a mismatch, this 0x7F pair counts as
                                // a false header and the scan moves on by one byte.
                                if (FCollector.Functions.FMath.rdiExamine(data, start, start + frameLength) != BitConverter.ToUInt16(crcData, 0))
                                    continue;

                                byte[] frame = new byte[frameLength + 2];
                                Buffer.BlockCopy(data, start, frame, 0, frame.Length);
                                tempData = frame;

                                // When forwarding is on, the raw frame, checksum included, goes to
                                // the configured PD0 UDP endpoint before the frame is analysed.
                                if (FCollector.DataStruct.IFlowSys.IsPD0Transfer)
                                {
                                    // A new UdpClient is created for each frame and disposed by
                                    // the using block after the single send.
                                    using (UdpClient udpClient = new UdpClient())
                                    {
                                        IpPortSettings settings = new IpPortSettings(FDeviceDriver.DataStruct.IPAndPortType.PD0Transfer);
                                        IPEndPoint endPoint = new IPEndPoint(IPAddress.Parse(settings.IP), settings.Port);
                                        byte[] sendData = tempData;
                                        // A send failure is only logged, so analysis of the frame
                                        // still goes ahead.
                                        try
                                        {
                                            if (sendData != null)
                                            {
                                                udpClient.Send(sendData, sendData.Length, endPoint);
                                                FCollector.Functions.LogFunction.Log(StringResources.StringTable.ol99ukmDA(222));
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            FCollector.Functions.LogFunction.Log(ex.ToString());
                                        }
                                    }
                                }

                                this.AnalysisSurveyData();
                                // Marks the frame as consumed. Setting start to index - 1 lets the
                                // loop's increment resume scanning at the first byte after the
                                // frame.
                                index = start + frameLength + 2;
                                start = index - 1;
                            }
                            break;
                        }
                    case 3:
                    case 4:
                    case 5:
                    case 10:
                        {
                            short header = 0;
                            int frameSize = 0;
                            // Each of these product types has a one-byte header and a fixed total
                            // length. The last two bytes of the frame are the checksum over
                            // everything before them.
                            if (pdType == 3)
                            {
                                header = 0x7E;
                                frameSize = 57;
                            }
                            else if (pdType == 4)
                            {
                                header = 0x7D;
                                frameSize = 47;
                            }
                            else if (pdType == 5)
                            {
                                header = 0x7D;
                                frameSize = 88;
                            }
                            else
                            {
                                header = 0x78;
                                frameSize = 65;
                            }

                            for (int start = 0; start < dataLength; start++)
                            {
                                if (data[start] != header)
                                    continue;
                                if (data.Length < start + 3)
                                    continue;
                                if (dataLength < start + frameSize)
                                    continue;
                                // For PDType 3 with a header at offset 5, the frame covers bytes 5
                                // to 61, the checksum sits at 60 and 61, and index becomes 62.
                                byte[] crcData = new byte[] { data[start + frameSize - 2], data[start + frameSize - 1] };
                                if (FCollector.Functions.FMath.rdiExamine(data, start, start + frameSize - 2) != BitConverter.ToUInt16(crcData, 0))
                                    continue;

                                byte[] frame = new byte[frameSize];
                                Buffer.BlockCopy(data, start, frame, 0, frame.Length);
                                tempData = frame;
                                this.AnalysisSurveyData();
                                index = start + frameSize;
                                start = index - 1;
                            }
                            break;
                        }
                    case 6:
                    case 8:
                    case 9:
                    case 21:
                    case 23:
                        {
                            // No header and no checksum here: a frame is every byte from the
                            // previous frame end (index) up to and including the next 0x3E.
                            for (int end = 0; end < dataLength; end++)
                            {
                                if (data[end] != 0x3E)
                                    continue;

                                // index is 0 at the first 0x3E, because the consumed prefix was
                                // removed at the top of the pass. For the bytes "ab>cd>e" this
                                // gives frames "ab>" and "cd>", index 6, and "e" stays buffered.
                                byte[] frame = new byte[end + 1 - index];
                                Buffer.BlockCopy(data, index, frame, 0, frame.Length);
                                tempData = frame;
                                this.AnalysisSurveyData();
                                index = end + 1;
                            }
                            break;
                        }
                    case 22:
                        {
                            // Two 0x7E header bytes, a fixed 54-byte frame, and a checksum in
                            // bytes 52 and 53 relative to the header.
                            int packetSize = 54;
                            for (int start = 0; start < dataLength - 1; start++)
                            {
                                if (data[start] != 0x7E)
                                    continue;
                                if (data[start + 1] != 0x7E)
                                    continue;
                                if (data.Length < start + 3)
                                    continue;
                                if (dataLength < start + packetSize)
                                    continue;
                                byte[] crcData = new byte[] { data[start + packetSize - 2], data[start + packetSize - 1] };
                                // A checksum mismatch rejects this header pair and the scan goes
                                // on from the next byte.
                                if (FCollector.Functions.FMath.rdiExamine(data, start, start + packetSize - 2) != BitConverter.ToUInt16(crcData, 0))
                                    continue;

                                byte[] frame = new byte[packetSize];
                                Buffer.BlockCopy(data, start, frame, 0, frame.Length);
                                tempData = frame;
                                this.AnalysisSurveyData();
                                index = start + packetSize;
                                start = index - 1;
                            }
                            break;
                        }
                    // No frames are cut for other product types, so index stays 0 and the received
                    // bytes remain in BufferData.
                    default:
                        break;
                }

                // Drops the consumed bytes now. The check guards against BufferData having been
                // cleared by BufferClear while index still refers to the old contents. In that
                // case index is simply reset, since the old contents are already gone.
                lock (BufferData)
                {
                    if (clearCount != seenClears)
                        index = 0;
                    else if (index != 0 && BufferData.Count >= index)
                    {
                        BufferData.RemoveRange(0, index);
                        index = 0;
                    }
                }
            }
        }

        private List<byte> getBufCache = new List<byte>();
        private readonly Object lockObj = new object();

        /// <summary>
        /// Passes the buffer to the parser for the current State. Sending and QFlow share
        /// AnalysisSurveyData(buf). Handshaked discards the bytes. NoConnect, COMConn and unlisted
        /// states leave buf untouched.
        /// </summary>
        public override void SearchOne(List<byte> buf)
        {
            // Any exception from a handler is swallowed by the empty catch. buf keeps whatever
            // content it had when the handler failed.
            try
            {
                switch (State)
                {
                    case DeviceState.Reseting:
                        AnalysisReset1(buf);
                        break;
                    case DeviceState.Handshaking:
                        AnalysisHandshake(buf);
                        break;
                    case DeviceState.Handshaked:
                        // After a handshake, incoming bytes are discarded until the state changes
                        // again.
                        buf.Clear();
                        break;
                    case DeviceState.ModeChanging:
                        AnalysisMode(buf);
                        break;
                    case DeviceState.ParamSeting:
                        AnalysisParam(buf);
                        break;
                    case DeviceState.TFSetting:
                        AnalysisTF(buf);
                        break;
                    case DeviceState.SetSending:
                        AnalysisSetSend(buf);
                        break;
                    case DeviceState.Sending:
                        AnalysisSurveyData(buf);
                        break;
                    case DeviceState.PoseTesting:
                        AnalysisPoseTest(buf);
                        break;
                    case DeviceState.MTSetting:
                        AnalysisMT(buf);
                        break;
                    case DeviceState.VUSetting:
                        AnalysisUD(buf);
                        break;
                    case DeviceState.VFSetting:
                        AnalysisUF(buf);
                        break;
                    case DeviceState.UpgradeSending:
                        AnalysisUpgradeSuccess(buf);
                        break;
                    case DeviceState.YM_FileInfoGaining:
                        AnalysisYModemFileInfo(buf);
                        break;
                    case DeviceState.YM_DataGaining:
                        AnalysisYModemData(buf);
                        break;
                    case DeviceState.YM_DataCompleting:
                        AnalysisYModemComplete(buf);
                        break;
                    case DeviceState.Disk_StorageQuery:
                        AnalysisMM1(buf);
                        break;
                    case DeviceState.Disk_Formatting:
                        AnalysisME(buf);
                        break;
                    case DeviceState.Disk_FileQuery:
                        AnalysisML(buf);
                        break;
                    case DeviceState.Disk_DataSending:
                        AnalysisMTFile1(buf);
                        break;
                    case DeviceState.Disk_AllDataSending:
                        AnalysisMTAll2(buf);
                        break;
                    case DeviceState.Disk_Open:
                        AnalysisMR(buf);
                        break;
                    case DeviceState.BaudRate:
                        AnalysisBaudRate(buf);
                        break;
                    case DeviceState.CommModelSet:
                        AnalysisCommSet(buf);
                        break;
                    case DeviceState.DeviceInfo:
                        AnalysisDeviceInfo(buf);
                        break;
                    case DeviceState.DeviceInit:
                        AnalysisAboutDevice(buf);
                        break;
                    case DeviceState.SPortDebug:
                        AnalysisSerialPortDebugInfo(buf);
                        break;
                    case DeviceState.BeamCorrect:
                        AnalysisMatrixCorrectInfos(buf);
                        break;
                    case DeviceState.DeviceSelfInspect:
                        AnalysisSelfInspectInfos(buf);
                        break;
                    case DeviceState.DeviceSelfInspectAll:
                        AnalysisSelfInspectAllInfos(buf);
                        break;
                    case DeviceState.TSSetting:
                        AnalysisTS(buf);
                        break;
                    case DeviceState.QFlow:
                        AnalysisSurveyData(buf);
                        break;
                    case DeviceState.NoConnect:
                        break;
                    case DeviceState.COMConn:
                        break;
                    default:
                        break;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Left empty; frame extraction happens in AnalysisThread and in the SearchOne handlers.
        /// </summary>
        public override void Analyze()
        {
        }

        private CancellationTokenSource currentCancellationTokenSource = null;
        /// <summary>
        /// Atomic flag from Akka.Util, so the handshake result can be read and written from
        /// different threads without a separate lock.
        /// </summary>
        private readonly Akka.Util.AtomicBoolean _isHandshakeSuccess = new Akka.Util.AtomicBoolean();
        private TaskCompletionSource<bool> _mrResponseTask;
        private DateTime m_YM_StartTime;
        private string cm_StartTime;
        private byte yModemCrcRequest;
        private byte sohByte;
        private byte stxByte;
        private byte eotByte;
        private byte yModemAck;
        private byte yModemNak;
        private Action<byte[], int, int> segmentHandler;

        /// <summary>
        /// Drops the current frame and all unparsed bytes. Bytes that are still queued in queuelist
        /// are not affected; the parsing thread resets index after a clear.
        /// </summary>
        public void BufferClear()
        {
            // Taking the BufferData lock keeps this clear from happening between AnalysisThread's
            // snapshot and its trim.
            lock (BufferData)
            {
                tempData = null;
                BufferData.Clear();
                // Example: the parser snapshots with seenClears 3 and a clear raises the count to
                // 4. At the end of the pass the counts differ, so index is reset instead of
                // removing bytes that arrived after the clear.
                clearCount++;
            }
        }

        /// <summary>
        /// Public event name for subscribing to the private FileStarted delegate. The three events
        /// below map to FileReceived, FileChunkReceived and FileVerified the same way.
        /// </summary>
        public event Action<string, int> SendFileDataInfo
        {
            add { FileStarted += value; }
            remove { FileStarted -= value; }
        }

        public event Action<byte[], string, int> SendFileDataContext
        {
            add { FileReceived += value; }
            remove { FileReceived -= value; }
        }

        public event Action<byte[], string, int> SendSerialPortFileData
        {
            add { FileChunkReceived += value; }
            remove { FileChunkReceived -= value; }
        }

        public event Action<string, bool> SendDataVerificationResult
        {
            add { FileVerified += value; }
            remove { FileVerified -= value; }
        }
    }
}
