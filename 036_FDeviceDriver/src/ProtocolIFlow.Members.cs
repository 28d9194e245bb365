using System;
using System.Collections.Generic;
using System.Threading;
using FCollector.DataStruct;
using FCollector.Functions;
using HCollector.FunctionClass;
using QUADATIA.CommunicationLibrary;

namespace FDeviceDriver
{
    /// <summary>
    /// Members of ProtocolIFlow that its other files use and that no file held: set-up, the
    /// command constants, and the worker classes the Handshake/Send methods start on backThread.
    /// </summary>
    public partial class ProtocolIFlow : Protocol<ADPInfo>
    {
        /// <summary>
        /// Protocol on the link the receiver builds (a serial port unless one is given).
        /// </summary>
        public ProtocolIFlow()
        {
            SetUp();
        }

        /// <summary>
        /// Protocol on its own link: 0 serial port, 1 TCP client, 2 TCP server (as QuadatiaCommunication).
        /// </summary>
        public ProtocolIFlow(int comType) : base(CreateLink(comType))
        {
            SetUp();
        }

        private void SetUp()
        {
            autoEvent = new AutoResetEvent(false);
            // YModem control bytes: 'C' asks for CRC blocks, SOH/STX head 128/1024-byte blocks.
            yModemCrcRequest = 0x43;
            sohByte = 0x01;
            stxByte = 0x02;
            eotByte = 0x04;
            yModemAck = 0x06;
            yModemNak = 0x15;
        }

        private static ICommunication CreateLink(int comType)
        {
            switch ((QuadatiaCommunication)comType)
            {
                case QuadatiaCommunication.TcpClient:
                    return new SocketStreamEx { ConnectType = NetWorkType.TCPClient };
                case QuadatiaCommunication.TcpServer:
                    return new SocketStreamEx { ConnectType = NetWorkType.TCPServer };
                default:
                    return new SystemSerialPort();
            }
        }

        /// <summary>
        /// Starts the parsing thread that frames the data queued in Sending state, once the link is open.
        /// </summary>
        public override void Initialize()
        {
            if (analysThread != null) return;
            analysThread = new Thread(AnalysisThread) { IsBackground = true };
            analysThread.Start();
        }

        /// <summary>
        /// Second argument of SendingStrs for lines the device side reports (listeners take 0 as
        /// a sent command and 1 as a device reply).
        /// </summary>
        private enum MsgType
        {
            Debug = 1,
            DebugReceive = 2,
        }

        /// <summary>
        /// Markers of the stored-file stream: each file header is a 7-character name ending in
        /// DownFile, then its size; UploadSend starts the trailer that carries the checksum.
        /// </summary>
        private static class CTelnet
        {
            public const string DownFile = ".dat";
            public const string UploadSend = "EV";
        }

        /// <summary>
        /// Opens the device disk; the device answers "MR uploader" (AnalysisMR).
        /// </summary>
        private static class RS422ProtocolCmd
        {
            public const string SetDSPModeOpen = "MR";
        }

        /// <summary>
        /// Text shown when the download of all stored files is asked for.
        /// </summary>
        private static class NoticeUI
        {
            public const string ReceiverStatic = "MTCM IFLOWDATA";
        }

        /// <summary>
        /// 格式化存储盘（ME）
        /// </summary>
        private sealed class DiskFormatter
        {
            public ProtocolIFlow Device;
            public ICommunication Communication;

            internal void Run()
            {
                Device.State = DeviceState.Disk_Formatting;
                Communication.WriteLine("ME");
                Device.SendingStrs?.Invoke(new string[] { "ME" }, 0);
                Device.autoEvent.WaitOne();
            }
        }

        /// <summary>
        /// 查询存储盘容量（MM）
        /// </summary>
        private sealed class DiskStorageQueryWorker
        {
            public ProtocolIFlow Device;
            public ICommunication Communication;

            internal void Run()
            {
                Device.State = DeviceState.Disk_StorageQuery;
                Communication.WriteLine("MM");
                Device.SendingStrs?.Invoke(new string[] { "MM" }, 0);
                Device.autoEvent.WaitOne();
            }
        }

        /// <summary>
        /// 查询存储盘文件目录（ML）; the reply is gathered in dataMLlist.
        /// </summary>
        private sealed class DiskFileQuery
        {
            public ProtocolIFlow Device;
            public ICommunication Communication;

            internal void Run()
            {
                Device.dataMLlist.Clear();
                Device.State = DeviceState.Disk_FileQuery;
                Communication.WriteLine("ML");
                Device.SendingStrs?.Invoke(new string[] { "ML" }, 0);
                Device.autoEvent.WaitOne();
            }
        }

        private sealed partial class DiskFileSender
        {
            public string[] fileNames;
            public ProtocolIFlow Device;
            public ICommunication Communication;
        }

        /// <summary>
        /// 固件升级握手：发送 UD，设备进入 Bootloader 后由 AnalysisUD 通知
        /// </summary>
        private sealed class HandshakeTypeDState
        {
            public ProtocolIFlow Owner;
            public ICommunication Communicator;

            internal void Run()
            {
                try
                {
                    Owner.State = DeviceState.VUSetting;
                    Communicator.WriteLine(IFlowSys.SendCMD.UD);
                    LogFunction.Log(((IFlowSys.CurrentLanguage == 0) ? "发送" : "Send") + " " + IFlowSys.SendCMD.UD);
                    Owner.autoEvent.WaitOne();
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    Owner.backThread = null;
                }
            }
        }

        /// <summary>
        /// FPGA升级握手：发送 UF，设备回复 Frequency: 后由 AnalysisUF 通知
        /// </summary>
        private sealed class HandshakeTypeFState
        {
            public ProtocolIFlow Owner;
            public ICommunication Communicator;

            internal void Run()
            {
                try
                {
                    // Replies of an earlier exchange are dropped, since AnalysisUF gathers them.
                    Owner.getBufCache.Clear();
                    Owner.State = DeviceState.VFSetting;
                    Communicator.WriteLine(IFlowSys.SendCMD.UF);
                    LogFunction.Log(((IFlowSys.CurrentLanguage == 0) ? "发送" : "Send") + " " + IFlowSys.SendCMD.UF);
                    Owner.autoEvent.WaitOne();
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    Owner.backThread = null;
                }
            }
        }

        /// <summary>
        /// 串口调试助手：发送 IFlowSys.CustomCMD
        /// </summary>
        private sealed class SPortDebugWorker
        {
            public ProtocolIFlow Owner;
            public ICommunication Communicator;

            internal void Run()
            {
                try
                {
                    Owner.State = DeviceState.SPortDebug;
                    // An empty custom command writes nothing and does not wait for a reply.
                    if (IFlowSys.CustomCMD != "")
                    {
                        Communicator.WriteLine(IFlowSys.CustomCMD);
                        LogFunction.Log(((IFlowSys.CurrentLanguage == 0) ? "发送" : "Send") + " " + IFlowSys.CustomCMD);
                        Owner.autoEvent.WaitOne();
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    Owner.backThread = null;
                }
            }
        }

        private sealed partial class CommModelSendState
        {
            /// <summary>
            /// A list holding "U" sends CV, one holding "V" sends CB, each waiting for its reply.
            /// </summary>
            internal void Run()
            {
                try
                {
                    Owner.State = DeviceState.CommModelSet;
                    string sendLabel = ((IFlowSys.CurrentLanguage == 0) ? "发送" : "Send");
                    if (CMDList.Contains("U"))
                    {
                        Communicator.WriteLine(IFlowSys.SendCMD.CV);
                        LogFunction.Log(sendLabel + " " + IFlowSys.SendCMD.CV);
                        Owner.autoEvent.WaitOne();
                    }
                    if (CMDList.Contains("V"))
                    {
                        Communicator.WriteLine(IFlowSys.SendCMD.CB);
                        LogFunction.Log(sendLabel + " " + IFlowSys.SendCMD.CB);
                        Owner.autoEvent.WaitOne();
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    Owner.backThread = null;
                }
            }
        }

        private sealed partial class BeamCorrectWorker
        {
            public ProtocolIFlow Owner;
            public int frequency;
            public float[] data;
            public ICommunication Communicator;

            /// <summary>
            /// Writes one register per beam value, "W0" + register + value: registers 00.. for
            /// frequency 0, 10.. otherwise; a positive value carries the leading "8". Each write
            /// waits for its reply.
            /// </summary>
            internal void Run()
            {
                try
                {
                    for (int i = 0; i < data.Length; i++)
                    {
                        Owner.State = DeviceState.BeamCorrect;
                        int value = (int)(data[i] * 10000);
                        string cmdData = (value != 0 ? (value > 0 ? "8" + value.ToString("X4") : value.ToString("X4")) : "0000");
                        string cmd = "W0" + (frequency == 0 ? i : i + 16).ToString("X2") + cmdData;
                        WriteLineTo(Communicator, cmd);
                        LogMessage(((IFlowSys.CurrentLanguage == 0) ? "发送" : "Send") + " " + cmd);
                        Owner.beamCorrectHandler?.Invoke(cmd, true);
                        WaitForSignal(Owner.autoEvent);
                    }
                }
                catch (Exception ex)
                {
                    WriteToConsole(GetExceptionMessage(ex));
                    Owner.backThread = null;
                }
            }
        }

        private sealed partial class DbWorker
        {
            /// <summary>
            /// 设置设备时间（TF）; AnalysisTF takes the echo of the command as the reply.
            /// </summary>
            internal void Run()
            {
                try
                {
                    Device.State = DeviceState.TFSetting;
                    string tfCommand = IFlowSys.SendCMD.GetTFCommand(IFlowSys.TFDatetime);
                    Device.curSendParam = tfCommand;
                    Communication.WriteLine(tfCommand);
                    Device.autoEvent.WaitOne();
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    Device.backThread = null;
                }
            }
        }

        /// <summary>
        /// Sends the given parameter commands one by one, each waiting for its echo, then the clock (TF).
        /// </summary>
        private sealed class CommandContext
        {
            public ProtocolIFlow Device;
            public ICommunication Communication;
            public string[] strCommands;

            internal void Run()
            {
                try
                {
                    if (strCommands != null && strCommands.Length != 0)
                    {
                        Device.State = DeviceState.ParamSeting;
                        foreach (string send in strCommands)
                        {
                            Device.curSendParam = send;
                            Communication.WriteLine(send);
                            Device.autoEvent.WaitOne();
                        }
                    }
                    Device.State = DeviceState.TFSetting;
                    string tfCommand = IFlowSys.SendCMD.GetTFCommand(IFlowSys.TFDatetime);
                    Device.curSendParam = tfCommand;
                    Communication.WriteLine(tfCommand);
                    Device.autoEvent.WaitOne();
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    Device.backThread = null;
                }
            }
        }

        /// <summary>
        /// YModem receive of the files the device sends: 'C' asks for block 0 (name and size),
        /// ACK takes it, 'C' starts the data blocks and each good block is ACKed; the first EOT of
        /// a file is NAKed and the repeat ACKed. A block 0 with an empty name ends the batch.
        /// </summary>
        private sealed class YModemContext
        {
            public ProtocolIFlow Device;
            public ICommunication Communication;
            private bool batchEnded;

            private void OnBlock(byte[] block, int kind, int number)
            {
                if (kind == 1 && block.Length > 0 && block[0] == 0)
                    batchEnded = true;
            }

            internal void Run()
            {
                Device.OnGetYModemData += OnBlock;
                try
                {
                    while (true)
                    {
                        Device.State = DeviceState.YM_FileInfoGaining;
                        Communication.Write(new byte[] { Device.yModemCrcRequest }, 0, 1);
                        Device.autoEvent.WaitOne();
                        Communication.Write(new byte[] { Device.yModemAck }, 0, 1);
                        if (batchEnded)
                        {
                            Device.State = DeviceState.YM_DataCompleted;
                            break;
                        }
                        Device.State = DeviceState.YM_FileInfoGained;

                        Device.State = DeviceState.YM_DataGaining;
                        Communication.Write(new byte[] { Device.yModemCrcRequest }, 0, 1);
                        Device.autoEvent.WaitOne();
                        while (Device.State == DeviceState.YM_DataGained)
                        {
                            Device.State = DeviceState.YM_DataGaining;
                            Communication.Write(new byte[] { Device.yModemAck }, 0, 1);
                            Device.autoEvent.WaitOne();
                        }
                        if (Device.State == DeviceState.YM_DataCompleting)
                        {
                            Communication.Write(new byte[] { Device.yModemNak }, 0, 1);
                            Device.autoEvent.WaitOne();
                            Communication.Write(new byte[] { Device.yModemAck }, 0, 1);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    Device.backThread = null;
                }
                finally
                {
                    Device.OnGetYModemData -= OnBlock;
                }
            }
        }
    }

    public partial class QuadatiaIFlow
    {
        public QuadatiaIFlow(ProtocolIFlow protocol) : base(protocol) { }

        /// <summary>
        /// Receiver on the protocol's own link; comType as for ProtocolIFlow(int). A TCP link runs
        /// as a network device, with received data handled on the receiving thread.
        /// </summary>
        public QuadatiaIFlow(ProtocolIFlow protocol, int comType) : base(protocol)
        {
            if (comType == (int)QuadatiaCommunication.TcpClient || comType == (int)QuadatiaCommunication.TcpServer)
            {
                CommunicationBy = QUADATIA.CommunicationLibrary.GpsCfg.CommType.TCPLink;
                IsMessageMode = false;
            }
        }
    }
}
