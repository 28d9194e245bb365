/*
 * Background workers each run one device step. Run sets Protocol.State, writes a command over
 * Communication, logs it in the current language, then blocks on the shared Protocol.autoEvent.
 * ConnectionWorker does this for a list of commands, waiting once per sent command. Any exception
 * is printed to the console and clears Protocol.backThread. BeamCorrectWorker holds static
 * pass-through helpers.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using QUADATIA.CommunicationLibrary;
using FCollector.DataStruct;

namespace FDeviceDriver
{
    /// <summary>
    /// New V3P协议
    /// </summary>
    public partial class ProtocolIFlow : Protocol<ADPInfo>
    {
        private sealed partial class BeamCorrectWorker
        {
            /// <summary>
            /// These static helpers forward straight to the communication object, the log, the wait
            /// handle, the exception and the console, adding no logic of their own.
            /// </summary>
            internal static void WriteLineTo(ICommunication communication, string text)
            {
                communication.WriteLine(text);
            }

            internal static void LogMessage(string message)
            {
                FCollector.Functions.LogFunction.Log(message);
            }

            /// <summary>
            /// Blocks with no timeout and returns WaitOne's result, which is true once the handle
            /// is signalled.
            /// </summary>
            internal static bool WaitForSignal(WaitHandle handle)
            {
                return handle.WaitOne();
            }

            internal static string GetExceptionMessage(Exception ex)
            {
                return ex.Message;
            }

            internal static void WriteToConsole(string text)
            {
                Console.WriteLine(text);
            }
        }

        private sealed class BeamCorrectWorker2
        {
            /// <summary>
            /// The owning protocol instance, whose State, handlers, autoEvent and backThread the
            /// worker reads and writes; both fields must be set before Run.
            /// </summary>
            public ProtocolIFlow Protocol;
            public ICommunication Communication;

            /// <summary>
            /// 自检
            /// </summary>
            internal void Run()
            {
                try
                {
                    // State changes first, so it already names this step even if the write below
                    // throws.
                    Protocol.State = DeviceState.BeamCorrect;
                    Communication.Write(FCollector.DataStruct.IFlowSys.SetDipMode0);
                    FCollector.Functions.LogFunction.Log((FCollector.DataStruct.IFlowSys.CurrentLanguage == 0 ? "自检开始" : "Start Self-Inspection") + "[" + FCollector.DataStruct.IFlowSys.SetDipMode0 + "]");
                    // The handler receives the command text sent, with true as its flag; it is
                    // skipped when nobody has subscribed.
                    if (Protocol.beamCorrectHandler != null) Protocol.beamCorrectHandler(FCollector.DataStruct.IFlowSys.SetDipMode0, true);
                    // The thread stays parked here with no timeout until autoEvent is set.
                    Protocol.autoEvent.WaitOne();
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    // Only backThread is cleared on failure; State keeps the value set above.
                    Protocol.backThread = null;
                }
            }
        }

        private sealed class SelfInspectWorker
        {
            public ProtocolIFlow Protocol;
            public ICommunication Communication;

            /// <summary>
            /// 自检
            /// </summary>
            internal void Run()
            {
                try
                {
                    Protocol.State = DeviceState.DeviceSelfInspect;
                    // An empty PTXX command ends Run before any write, count or wait, but State
                    // has already changed.
                    if (FCollector.DataStruct.IFlowSys.SendCMD.PTXX == "")
                    {
                        return;
                    }
                    Communication.WriteLine(FCollector.DataStruct.IFlowSys.SendCMD.PTXX);
                    // The counter rises only when PTXX was actually written.
                    Protocol.selfCheckTimes++;
                    FCollector.Functions.LogFunction.Log((FCollector.DataStruct.IFlowSys.CurrentLanguage == 0 ? "自检开始" : "Start Self-Inspection") + "[" + FCollector.DataStruct.IFlowSys.SendCMD.PTXX);
                    Protocol.autoEvent.WaitOne();
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    Protocol.backThread = null;
                }
            }
        }

        private sealed class SelfInspectAllWorker
        {
            public ProtocolIFlow Protocol;
            public ICommunication Communication;

            /// <summary>
            /// 自检
            /// </summary>
            internal void Run()
            {
                try
                {
                    Protocol.State = DeviceState.DeviceSelfInspectAll;
                    Communication.WriteLine(FCollector.DataStruct.IFlowSys.SendCMD.PA);
                    FCollector.Functions.LogFunction.Log((FCollector.DataStruct.IFlowSys.CurrentLanguage == 0 ? "自检开始" : "Start Self-Inspection") + "[" + FCollector.DataStruct.IFlowSys.SendCMD.PA);
                    Protocol.autoEvent.WaitOne();
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    Protocol.backThread = null;
                }
            }
        }

        private sealed class DiskOpenWorker
        {
            public ProtocolIFlow Protocol;
            public ICommunication Communication;

            internal void Run()
            {
                try
                {
                    Protocol.State = DeviceState.Disk_Open;
                    // The write happens when the version is empty or parses to 5 or more: "5.0"
                    // sends and "4.2" does not. InvariantCulture makes the dot the decimal
                    // separator on any locale. Non-numeric text throws FormatException, which the
                    // catch below handles.
                    if (string.IsNullOrEmpty(FCollector.DataStruct.IFlowSys.DSPSoftVersion) || double.Parse(FCollector.DataStruct.IFlowSys.DSPSoftVersion, System.Globalization.CultureInfo.InvariantCulture) >= 5)
                    {
                        Communication.WriteLine(RS422ProtocolCmd.SetDSPModeOpen);
                    }
                    // The log names SetDipModeOpen's command whether or not the condition above
                    // sent it, and the wait follows in both cases.
                    FCollector.Functions.LogFunction.Log((FCollector.DataStruct.IFlowSys.CurrentLanguage == 0 ? "自检开始" : "Start Self-Inspection") + "[" + RS422ProtocolCmd.SetDSPModeOpen + "]");
                    Protocol.autoEvent.WaitOne();
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    Protocol.backThread = null;
                }
            }
        }

        private sealed class ConnectionWorker
        {
            public ProtocolIFlow Protocol;
            /// <summary>
            /// cmd must be non-null; a null list throws at Count, which the catch below handles.
            /// </summary>
            public List<string> cmd;
            public ICommunication Communication;

            /// <summary>
            /// 后台线程初始化
            /// </summary>
            internal void Run()
            {
                try
                {
                    Protocol.State = DeviceState.DeviceInit;
                    if (cmd.Count > 0)
                    {
                        foreach (string tmp in cmd)
                        {
                            // Empty entries are skipped without a write or a wait.
                            if (tmp == "")
                            {
                                continue;
                            }

                            // The protocol keeps the entry in curSendParam; after the loop it
                            // holds the last non-empty command sent.
                            Protocol.curSendParam = tmp;
                            //发送
                            Communication.WriteLine(Protocol.curSendParam);
                            if (Protocol.LogMessage2 != null) Protocol.LogMessage2("SendCommand" + Protocol.curSendParam);
                            if (Protocol.DataReceived != null) Protocol.DataReceived(Protocol.curSendParam, true);
                            // One wait per sent command keeps the commands strictly in turn: for
                            // ["A", "", "B"] it writes A, waits, skips "", writes B and waits
                            // again.
                            Protocol.autoEvent.WaitOne();
                        }
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    Protocol.backThread = null;
                }
            }
        }

        private sealed partial class DbWorker
        {
            /// <summary>
            /// This worker names its owner field Device, where the other workers use Protocol.
            /// </summary>
            public ProtocolIFlow Device;
            public ICommunication Communication;
        }
    }
}
