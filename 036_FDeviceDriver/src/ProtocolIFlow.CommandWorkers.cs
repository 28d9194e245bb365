/*
 * Background command workers for the IFlow device. Each Run sends one or more commands over the
 * owner's communication link, sets the owner's DeviceState to mark the phase, and blocks on the
 * owner's autoEvent after each send, so the next step waits until that event is signalled.
 * BadCommandWorker sends the configured custom command list one at a time and, if any entries end
 * up in IFlowSys.BadCommdList, shows a modal BadCommdForm. The reset, pose and baud-rate workers
 * each send fixed commands from IFlowSys.SendCMD. Every Run catches any exception, prints its
 * message and sets the owner's backThread to null.
 */
using System;
using QUADATIA.CommunicationLibrary;
using FCollector.DataStruct;
using FCollector.Functions;

namespace FDeviceDriver
{
    public partial class ProtocolIFlow : Protocol<FCollector.DataStruct.ADPInfo>
    {
        private sealed partial class BadCommandWorker
        {
            internal void Run()
            {
                try
                {
                    // State passes through ModeChanging while the buffer is cleared, then
                    // ParamSeting before any command goes out.
                    Owner.State = DeviceState.ModeChanging;
                    Owner.BufferClear();
                    Owner.State = DeviceState.ParamSeting;
                    // The list is cleared first, so the check after the loop only sees entries
                    // gathered during this run.
                    IFlowSys.BadCommdList.Clear();
                    var CMDList = IFlowSys.SendCMD.CustomCMD;

                    if (CMDList != null)
                        if (CMDList.Length > 0)
                        {
                            // Only one command is in flight at a time: WaitOne blocks until
                            // autoEvent is signalled, and the 5 ms pause follows each wait.
                            // CurCommd and curSendParam both hold the command now pending.
                            foreach (var item in CMDList)
                            {
                                IFlowSys.CurCommd = item;
                                Owner.curSendParam = item;
                                Communication.WriteLine(Owner.curSendParam);
                                Owner.autoEvent.WaitOne();
                                System.Threading.Thread.Sleep(5);
                            }
                            // This is only reached with a non-empty list; a null or empty list
                            // skips straight to Sending.
                            Owner.State = DeviceState.ParamSeted;
                        }

                    Owner.State = DeviceState.Sending;
                    if (IFlowSys.BadCommdList.Count > 0)
                    {
                        Owner.badCommdForm = new FDeviceDriver.BadCommdForm();
                        Owner.badCommdForm.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                        // The form's timer ticks once per second into Owner.Timer_Tick while the
                        // dialog is open.
                        Owner.badCommdForm.timer.Interval = 1000;
                        Owner.badCommdForm.timer.Tick += new EventHandler(Owner.Timer_Tick);
                        Owner.badCommdForm.timer.Start();
                        Owner.badCommdForm.ShowDialog();

                        // ShowDialog blocks, so this reset runs only after the form has closed.
                        Owner.badCommdFormShowTime = 0;
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    // The owner's backThread reference is dropped when any step throws.
                    Owner.backThread = null;
                }
            }
        }

        private sealed class ResetCommandWorker
        {
            public ICommunication Communication;
            public ProtocolIFlow Owner;

            internal void Run()
            {
                try
                {
                    // When the link is closed, nothing is sent and State is left unchanged.
                    if (Communication.IsOpen)
                    {
                        Owner.State = DeviceState.Reseting;
                        Communication.Write(IFlowSys.SendCMD.Reset);
                        // A CurrentLanguage of 0 selects the Chinese log prefix, and any other
                        // value selects the English one.
                        LogFunction.Log((IFlowSys.CurrentLanguage == 0 ? "正在复位" : "Reseting:") + IFlowSys.SendCMD.Reset);
                        if (Owner.LogMessage2 != null)
                            Owner.LogMessage2((string.Format(FCollector.Functions.ResourcesTool.GetResourceString("StringCMD") + "{0}", IFlowSys.SendCMD.Reset)));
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

        private sealed class PoseSendingState
        {
            public ICommunication Communication;
            public ProtocolIFlow Owner;

            internal void Run()
            {
                try
                {
                    // Reset is sent with Write and no line terminator, while SC below uses
                    // WriteLine. Each send waits on autoEvent before the next one.
                    Communication.Write(IFlowSys.SendCMD.Reset);
                    LogFunction.Log((IFlowSys.CurrentLanguage == 0 ? "正在复位" : "Reseting:") + IFlowSys.SendCMD.Reset);
                    Owner.autoEvent.WaitOne();

                    Communication.WriteLine(IFlowSys.SendCMD.SC);
                    LogFunction.Log((IFlowSys.CurrentLanguage == 0 ? "正在复位" : "Reseting:") + IFlowSys.SendCMD.SC);
                    Owner.autoEvent.WaitOne();
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    Owner.backThread = null;
                }
            }
        }

        private sealed class BaudRateSendState
        {
            public ProtocolIFlow Owner;
            public ICommunication Communication;

            internal void Run()
            {
                try
                {
                    // State is set to BaudRate before CB is sent, and the worker then blocks until
                    // autoEvent is signalled.
                    Owner.State = DeviceState.BaudRate;
                    Communication.WriteLine(IFlowSys.SendCMD.CB);
                    LogFunction.Log(ResourcesTool.GetResourceString("StringSetBPS") + " " + IFlowSys.SendCMD.CB);
                    Owner.autoEvent.WaitOne();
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
            public ProtocolIFlow Owner;
            public string CMDList;
            public ICommunication Communicator;
        }
    }
}
