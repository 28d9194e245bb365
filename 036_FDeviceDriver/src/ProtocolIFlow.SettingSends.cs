/*
 * Each public method here starts its own background thread, so the caller returns at once while
 * the worker sends commands. The worker sets State to a device state, writes one or more command
 * lines through Comm, and logs each one with a Chinese or English send label chosen by
 * IFlowSys.CurrentLanguage. After each write it blocks on the shared autoEvent before sending
 * again or ending. Any exception is printed to the console and clears backThread.
 */
using System;
using System.Linq;
using FCollector.Functions;
using FCollector.DataStruct;

using QUADATIA.CommunicationLibrary;

using System.Threading;
using System.Windows.Forms;

namespace FDeviceDriver
{
    public partial class ProtocolIFlow : Protocol<ADPInfo>
    {
        #region 电压设置
        public void SendVfSet()
        {
            new Thread(() =>
            {
                try
                {
                    // Only this sender empties getBufCache before writing; the others here leave
                    // it as it is.
                    getBufCache.Clear();

                    State = DeviceState.VFSetting;
                    string sendLabel = ((IFlowSys.CurrentLanguage == 0) ? "发送" : "Send");
                    Comm.WriteLine(IFlowSys.SendCMD.UF);
                    LogFunction.Log(sendLabel + " " + IFlowSys.SendCMD.UF);

                    // Only the worker thread blocks here, not the caller, and it stays blocked
                    // until autoEvent is signalled.
                    autoEvent.WaitOne();
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    // State keeps whatever value was set before the failure; only backThread is
                    // reset.
                    backThread = null;
                }

            }).Start();
        }
        #endregion

        #region 电压幅值
        public void SendVubySet()
        {
            new Thread(() =>
            {
                try
                {
                    State = DeviceState.VUSetting;
                    string sendLabel = ((IFlowSys.CurrentLanguage == 0) ? "发送" : "Send");
                    Comm.WriteLine(IFlowSys.SendCMD.UD);
                    LogFunction.Log(sendLabel + " " + IFlowSys.SendCMD.UD);
                    autoEvent.WaitOne();
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    backThread = null;
                }

            }).Start();
        }

        #endregion

        #region  自定义设置

        public void SendCustomSet()
        {
            new Thread(() =>
            {
                try
                {
                    State = DeviceState.SPortDebug;
                    string sendLabel = ((IFlowSys.CurrentLanguage == 0) ? "发送" : "Send"); //自定义发送

                    // With an empty custom command, nothing is written and there is no wait, but
                    // State has already changed to SPortDebug.
                    if (IFlowSys.CustomCMD != "")//如果自定义的数据不为空
                    {
                        Comm.WriteLine(IFlowSys.CustomCMD);
                        LogFunction.Log(sendLabel + " " + IFlowSys.CustomCMD);
                        autoEvent.WaitOne();
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    backThread = null;
                }

            }).Start();
        }

        #endregion

        #region 波速设置 有效值
        public void SendCS_YXMinSet(string CMDList)
        {
            new Thread(() =>
            {
                try
                {
                    State = DeviceState.CommModelSet;
                    string sendLabel = ((IFlowSys.CurrentLanguage == 0) ? "发送" : "Send");
                    // The letter checks are case-sensitive, and the order is fixed: "VU" still
                    // sends CV before CB, with a wait after each send.
                    if (CMDList.Contains("U"))
                    {

                        Comm.WriteLine(IFlowSys.SendCMD.CV);
                        LogFunction.Log(sendLabel + " " + IFlowSys.SendCMD.CV);
                        autoEvent.WaitOne();
                    }
                    if (CMDList.Contains("V"))
                    {

                        Comm.WriteLine(IFlowSys.SendCMD.CB);
                        LogFunction.Log(sendLabel + " " + IFlowSys.SendCMD.CB);
                        autoEvent.WaitOne();
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    backThread = null;
                }

            }).Start();

        }
        #endregion

        #region 发送波束方向 
        public void SendBeamAngle()
        {
            // Because frequency is 0, register numbers come straight from the index i; a non-zero
            // value would add 16 (0x10) to them.
            int frequency = 0;
            float[] data = new float[]
            {
                1.00f, 0.00f, 0.00f, 0.00f
            };
            new Thread(() =>
            {
                try
                {
                    // cmdEnd is empty, so each command is only the register and the data.
                    string cmdEnd = "";
                    for (int i = 0; i < data.Length; i++)
                    {
                        State = DeviceState.BeamCorrect;
                        string cmd = "";
                        // Positive values are scaled by 10000, written as four hex digits and
                        // prefixed with "8": 1.00 gives 10000, which gives "82710". Zero gives
                        // "0000".
                        string cmdData = (data[i] != 0 ? (data[i] > 0 ? "8" + ((int)(data[i] * 10000)).ToString("X4") : ((int)(data[i] * 10000)).ToString("X4")) : "0000");
                        if (frequency == 0)
                        {
                            // For example, i = 0 with 1.00 gives "W00082710", and i = 1 with 0.00
                            // gives "W0010000".
                            cmd = "W0" + i.ToString("X2") + cmdData;
                        }
                        else
                        {
                            cmd = "W0" + (i + 16).ToString("X2") + cmdData;
                        }
                        cmd = cmd + cmdEnd;
                        Comm.WriteLine(cmd);
                        string sendLabel = ((IFlowSys.CurrentLanguage == 0) ? "发送" : "Send");
                        LogFunction.Log(sendLabel + " " + cmd);
                        // The handler gets the exact command text and true after it is logged,
                        // before the wait.
                        beamCorrectHandler?.Invoke(cmd, true);
                        // Each element waits for the signal, so the four commands go out strictly
                        // one after another.
                        autoEvent.WaitOne();
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    backThread = null;
                }

            }).Start();

        }
        #endregion

    }
}
