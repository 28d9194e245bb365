/*
 * Runs the device command exchanges of ProtocolH_IFlow through small helper classes, each holding
 * the owner protocol and a communication channel. Every sequence sets Owner.State first and then
 * writes one or more commands, except SelfSendingContext, which writes nothing. Most sequences
 * also log with a prefix chosen by the current language. The thread then blocks on Owner.autoEvent
 * after each write, so one command is answered before the next goes out. Text comes from
 * LocalizedStrings by numeric id through each class's own GetText helper.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using QUADATIA.CommunicationLibrary; 
using iHCollector.DataStruct;
using FCollector.DataStruct;
using FCollector.Functions;
using iHCollector.Functions;

namespace solteRioDriver
{
    public partial class ProtocolH_IFlow : Protocol<HPD0Info>
    {
        private sealed partial class CommandSender
        {
            /// <summary>
            /// Runs in three stages: a leading command, then the custom commands from
            /// IFlowSys.SendCMD.CustomCMD, then a closing command. Each write is followed by
            /// WaitOne, so the thread stays blocked until autoEvent is signalled once for each
            /// write. If it is never signalled, the sequence does not return.
            /// </summary>
            internal void ExecuteSendSequence()
            {
                // Clears the bad-command list, tempData and BufferData before anything is written,
                // so results left from an earlier run don't mix with this one.
                Owner.State = HDeviceState.ParamSeting;
                FCollector.DataStruct.IFlowSys.BadCommdList.Clear();
                Owner.tempData = null;
                Owner.BufferData.Clear();
                string[] cmd = IFlowSys.SendCMD.CustomCMD;

                Communication.WriteLine(GetText(774));
                Owner.curSendParam = GetText(774);
                if (FCollector.DataStruct.IFlowSys.CurrentLanguage == 0)
                    LogFunction.Log(GetText(882) + GetText(2240));
                else
                    LogFunction.Log(GetText(870) + GetText(2240));
                Owner.autoEvent.WaitOne();

                // A null or empty list skips the loop and leaves State at ParamSeting until
                // SetSending below. With two commands, for example, there are two writes and two
                // waits here.
                if (cmd != null && cmd.Length != 0)
                {
                    for (int i = 0; i < cmd.Length; i++)
                    {
                        // CurCommd and curSendParam both hold the command in flight while its wait
                        // lasts.
                        FCollector.DataStruct.IFlowSys.CurCommd = cmd[i];
                        Owner.curSendParam = cmd[i];
                        if (FCollector.DataStruct.IFlowSys.CurrentLanguage == 0)
                            HLogFunction.Log(GetText(882) + GetText(440) + Owner.curSendParam);
                        else
                            HLogFunction.Log(GetText(870) + GetText(440) + Owner.curSendParam);
                        Communication.WriteLine(Owner.curSendParam);
                        Owner.autoEvent.WaitOne();
                    }
                    // ParamSeted is replaced by SetSending right after the loop.
                    Owner.State = HDeviceState.ParamSeted;
                }

                Owner.State = HDeviceState.SetSending;
                Communication.WriteLine(GetText(732));
                if (FCollector.DataStruct.IFlowSys.CurrentLanguage == 0)
                    HLogFunction.Log(GetText(882) + GetText(2252));
                else
                    HLogFunction.Log(GetText(870) + GetText(2252));
                Owner.autoEvent.WaitOne();
            }

            private static string GetText(int id)
            {
                return LocalizedStrings.Strings.GetString(id);
            }
        }

        private sealed class ResetCommandSender
        {
            public ICommunication Communication;
            public ProtocolH_IFlow Owner;

            /// <summary>
            /// Does nothing when the channel is closed. The reset command goes out with Write
            /// rather than WriteLine, and it is reported both to logHandler, if one is set, and to
            /// HLogFunction.
            /// </summary>
            internal void ExecuteResetSequence()
            {
                if (Communication.IsOpen)
                {
                    Owner.State = HDeviceState.Reseting;
                    Communication.Write(iHFlowSys.Command.Reset);
                    if (Owner.logHandler != null)
                        Owner.logHandler((iHFlowSys.CurrentLanguage == 0 ? GetText(882) : GetText(870)) + GetText(440) + iHFlowSys.Command.Reset);
                    if (FCollector.DataStruct.IFlowSys.CurrentLanguage == 0)
                        HLogFunction.Log(GetText(882) + GetText(440) + iHFlowSys.Command.Reset);
                    else
                        HLogFunction.Log(GetText(870) + GetText(440) + iHFlowSys.Command.Reset);
                    Owner.autoEvent.WaitOne();
                }
            }

            private static string GetText(int id)
            {
                return LocalizedStrings.Strings.GetString(id);
            }
        }

        private sealed class SelfSendingContext
        {
            public ICommunication Communication;
            public ProtocolH_IFlow Owner;

            /// <summary>
            /// Writes nothing to the device: on an open channel it only sets State to Sending, logs
            /// one language-specific line and waits for autoEvent.
            /// </summary>
            internal void ExecuteSendingSequence()
            {
                if (Communication.IsOpen)
                {
                    Owner.State = HDeviceState.Sending;
                    if (FCollector.DataStruct.IFlowSys.CurrentLanguage == 0)
                        HLogFunction.Log(GetText(2292));
                    else
                        HLogFunction.Log(GetText(2262));
                    Owner.autoEvent.WaitOne();
                }
            }

            private static string GetText(int id)
            {
                return LocalizedStrings.Strings.GetString(id);
            }
        }

        private sealed class DeviceInfoContext
        {
            public ProtocolH_IFlow Owner;
            public ICommunication Communication;

            /// <summary>
            /// Unlike the reset and sending paths, this one does not check IsOpen before writing
            /// its single query line.
            /// </summary>
            internal void ExecuteDeviceInfoSequence()
            {
                Owner.State = HDeviceState.DeviceInfo;
                Communication.WriteLine(GetText(2304));
                Owner.autoEvent.WaitOne();
            }

            private static string GetText(int id)
            {
                return LocalizedStrings.Strings.GetString(id);
            }
        }

        private sealed class AboutDeviceContext
        {
            public ProtocolH_IFlow Owner;
            public List<string> cmd;
            public ICommunication Communication;

            /// <summary>
            /// Sends each entry of cmd in order, skipping empty strings without a wait, and reports
            /// every sent command to deviceInfoCallback when one is set. A null cmd throws on
            /// Count. An empty list only changes State to DeviceInit.
            /// </summary>
            internal void ExecuteCommandList()
            {
                Owner.State = HDeviceState.DeviceInit;
                if (cmd.Count > 0)
                {
                    foreach (string command in cmd)
                    {
                        if (command == "")
                            continue;
                        Owner.curSendParam = command;
                        Communication.WriteLine(Owner.curSendParam);
                        if (Owner.deviceInfoCallback != null)
                            Owner.deviceInfoCallback(GetText(2312) + Owner.curSendParam + GetText(252));
                        if (FCollector.DataStruct.IFlowSys.CurrentLanguage == 0)
                            LogFunction.Log(GetText(882) + GetText(440) + command);
                        else
                            LogFunction.Log(GetText(870) + GetText(440) + command);
                        Owner.autoEvent.WaitOne();
                    }
                }
            }

            private static string GetText(int id)
            {
                return LocalizedStrings.Strings.GetString(id);
            }
        }

        private sealed partial class TimeSetContext
        {
            public ProtocolH_IFlow Owner;
            public ICommunication Communication;
            /// <summary>
            /// Time text carried by this context for its exchange.
            /// </summary>
            public string tsTime;
        }
    }
}
