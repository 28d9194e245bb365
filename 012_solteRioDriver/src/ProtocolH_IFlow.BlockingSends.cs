/*
 * Each method sends one command to the device over an ICommunication channel and then blocks on
 * the shared autoEvent until another thread signals it. Each one first sets State to the phase its
 * command begins, so State already names that phase before any reply can arrive. The command is
 * then written and logged. Each call ties up its thread until the signal comes.
 */
using FCollector.DataStruct;
using FCollector.Functions;
using FDeviceDriver;
using System;
using System.Windows.Forms;
using QUADATIA.CommunicationLibrary;

namespace solteRioDriver
{
    public partial class ProtocolH_IFlow : Protocol<iHCollector.DataStruct.HPD0Info>
    {
        void RealTransfer(ICommunication com)
        {
            try
            {
                State = HDeviceState.Handshaking;
                com.WriteLine(iHCollector.DataStruct.iHFlowSys.Command.PS);
                if (logHandler != null)
                {
                    if (iHCollector.DataStruct.iHFlowSys.CurrentLanguage == 0)
                        logHandler((solteRioDriver.Properties.Resources.strSendCmd + ":" + iHCollector.DataStruct.iHFlowSys.Command.PS));
                    else
                        logHandler((solteRioDriver.Properties.Resources.strSendCmd + ":" + iHCollector.DataStruct.iHFlowSys.Command.PS));
                }
                iHCollector.Functions.HLogFunction.Log(solteRioDriver.Properties.Resources.strSendCmd + ":" + iHCollector.DataStruct.iHFlowSys.Command.PS);
                // WaitOne has no timeout here, so if autoEvent is never set this call never
                // returns.
                autoEvent.WaitOne();
            }
            catch (Exception exp)
            {
                // Any exception from the write, the logging or the wait only clears backThread,
                // and the exception itself is not reported.
                backThread = null;
            }
        }
        void SetState(ICommunication com)
        {
            // There is no try/catch here, so unlike RealTransfer, exceptions from the write or the
            // logging reach the caller.
            State = HDeviceState.JudgeMode;
            com.WriteLine(iHCollector.DataStruct.iHFlowSys.Command.SE);
            if (logHandler != null)
            {
                if (iHCollector.DataStruct.iHFlowSys.CurrentLanguage == 0)
                    logHandler((solteRioDriver.Properties.Resources.strSendCmd + ":" + iHCollector.DataStruct.iHFlowSys.Command.SE));
                else
                    logHandler((solteRioDriver.Properties.Resources.strSendCmd + ":" + iHCollector.DataStruct.iHFlowSys.Command.SE));
            }
            iHCollector.Functions.HLogFunction.Log(solteRioDriver.Properties.Resources.strSendCmd + ":" + iHCollector.DataStruct.iHFlowSys.Command.SE);
            // MessageTooltip fires after 5000 ms and then every 5000 ms, and keeps firing until
            // the timer held in ConnectTimer is stopped or disposed.
            ConnectTimer = new System.Threading.Timer(MessageTooltip, null, 5000, 5000);
            autoEvent.WaitOne();
        }
        void SetVU(ICommunication com)
        {
            State = HDeviceState.VUSetting;
            // Write, unlike the WriteLine used for PS and SE, sends UD without a line terminator,
            // and the same holds for UF below.
            com.Write(IFlowSys.SendCMD.UD);
            LogFunction.Log(Properties.Resources.strSendCmd + ":" + IFlowSys.SendCMD.UD);
            autoEvent.WaitOne();
        }

        void SetVF(ICommunication com)
        {
            State = HDeviceState.VFSetting;
            com.Write(IFlowSys.SendCMD.UF);
            LogFunction.Log(Properties.Resources.strSendCmd + ":" + IFlowSys.SendCMD.UF);
            autoEvent.WaitOne();
        }
    }
}
