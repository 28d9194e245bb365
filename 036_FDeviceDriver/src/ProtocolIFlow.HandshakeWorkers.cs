/*
 * Nested worker classes of ProtocolIFlow drive device command sequences over an ICommunication
 * channel on behalf of their Owner. Each step sets the owner's State, writes a command, then
 * blocks on the owner's shared autoEvent, so the sequence advances only when that event is set or
 * a timeout passes. Owner and Communication must be assigned before a Run method is called.
 */
using System;
using FCollector.DataStruct;
using QUADATIA.CommunicationLibrary;

namespace FDeviceDriver
{
    public partial class ProtocolIFlow : Protocol<ADPInfo>
    {
        private sealed class HandshakeState
        {
            public ProtocolIFlow Owner;
            public ICommunication Communication;

            /// <summary>
            /// 握手函数
            /// </summary>
            internal void RunHandshake()
            {
                // Holding the owner's lockObj for the whole sequence keeps any other code that
                // locks the same object from running during the handshake.
                lock (Owner.lockObj)
                {
                    try
                    {
                        Owner.State = DeviceState.Reseting;    //复位
                        Communication.Write(FCollector.DataStruct.IFlowSys.SendCMD.Reset);
                        // This wait has no timeout, so the reset step blocks until autoEvent is
                        // set.
                        Owner.autoEvent.WaitOne();
                        Owner.State = DeviceState.Handshaking;   //握手
                        Communication.WriteLine(FCollector.Properties.Resources.strFlowResetHint);
                        // The boolean from this 5000 ms wait is ignored, so a timeout moves
                        // straight on to the next step.
                        Owner.autoEvent.WaitOne(5000);
                        Owner.State = DeviceState.TSSetting;      //设置
                        Communication.WriteLine(FCollector.DataStruct.IFlowSys.SendCMD.GetTSCommand());
                        Owner.autoEvent.WaitOne(5000);
                        // The flag is set whenever no exception was thrown, whether or not the two
                        // timed waits were signalled.
                        Owner._isHandshakeSuccess.Value = true;     //标志握手成功
                    }
                    catch (Exception ex)
                    {
                        // Any exception from a write or wait lands here, so the owner sees a
                        // failed handshake instead of an exception.
                        Owner._isHandshakeSuccess.Value = false;                  //标志握手失败
                        Console.WriteLine(FCollector.Properties.Resources.strExecuteCMDFail + ex.Message);
                    }
                }
            }
        }

        private sealed class DeviceInfoWorker
        {
            public ProtocolIFlow Owner;
            public ICommunication Communication;

            internal void RunDeviceInfo()
            {
                try
                {
                    Owner.State = DeviceState.DeviceInfo;//获取设备信息
                    Communication.WriteLine(FDeviceDriver.Properties.Resources.strFlowGetDeviceInfo);
                    // Both waits in this method have no timeout.
                    Owner.autoEvent.WaitOne();
                    Communication.WriteLine(FCollector.DataStruct.IFlowSys.SendCMD.GetTSCommand());
                    Owner.autoEvent.WaitOne();
                }
                catch (Exception)
                {
                    // On failure the owner's backThread reference is cleared.
                    Owner.backThread = null;
                }
            }
        }

        private sealed class NotifyWorker
        {
            public ProtocolIFlow Owner;
            public ICommunication Communication;

            internal void RunDeviceInfo()
            {
                try
                {
                    Owner.State = DeviceState.DeviceInfo;//获取设备信息
                    Communication.WriteLine(FDeviceDriver.Properties.Resources.strFlowGetDeviceInfo);
                    // Subscribers get the sent command text and true before the wait; the null
                    // check skips this when there are none.
                    Owner.DataReceived?.Invoke(FDeviceDriver.Properties.Resources.strFlowGetDeviceInfo, true);
                    Owner.autoEvent.WaitOne();
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    Owner.backThread = null;
                }
            }
        }

        private sealed partial class BadCommandWorker
        {
            /// <summary>
            /// Only these two fields are declared in this part of the class.
            /// </summary>
            public ProtocolIFlow Owner;
            public ICommunication Communication;
        }
    }
}
