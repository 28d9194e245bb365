/*
 * Drives an iHFlow device over an ICommunication link. It covers firmware upgrade transfer, mode
 * detection, the UF upgrade handshake, pose-test streaming, the start/stop/self-connect sending
 * commands, reading device info, and a scripted command sequence. Each command method aborts any
 * existing backThread and starts a background worker that resends a command, gathers reply bytes
 * into a List<byte> and hands them to an I_Analysis* member. The Analysis* parsers in this class
 * decode such buffers, clear them once recognised, signal autoEvent and move State. The workers
 * loop until autoEvent is signalled or State reaches a target value, so parsers and workers
 * coordinate only through autoEvent and State.
 */
using iHCollector;
using iHCollector.DataStruct;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using QUADATIA.CommunicationLibrary;

namespace solteRioDriver
{
    public partial class ProtocolH_IFlow : Protocol<HPD0Info>
    {
        #region iHflow升级

        /// <summary>
        /// Streams an upgrade image in 1024-byte chunks, reporting progress through numberHandlers
        /// after each chunk. For example, with 2500 bytes the first chunk leaves 1476 and reports
        /// 40 (1024/2500), the second leaves 452 and reports 81, and then the loop stops because
        /// 452 is not above 1023. Input of 1023 bytes or fewer skips the loop, so no division by
        /// the length happens for empty input.
        /// </summary>
        public void OutputUpgrade(byte[] receivedata, ICommunication com)
        {
            List<byte> sendBuf = new List<byte>();
            // Reused scratch buffer; every chunk fills all 1024 bytes, so no stale bytes from an
            // earlier chunk remain.
            byte[] upBuf = new byte[1024];
            byte[] sendPackage;

            if (!com.IsOpen) return;
            sendBuf.AddRange(receivedata);
            while (sendBuf.Count > 1023)
            {
                // Copies the first 1024 bytes of the pending data into upBuf; the loop condition
                // guarantees at least 1024 are available.
                MyExtendCommon.MyFunc.CommonFunction.CopyTo(sendBuf.ToArray(), 0, upBuf, 0, upBuf.Length);
                com.Send(upBuf, 0, upBuf.Length);
                // Drops the bytes just sent so the next iteration starts at the following chunk
                // and the progress ratio grows.
                sendBuf.RemoveRange(0, upBuf.Length);
                //提示发送百分比
                if (numberHandlers != null)
                {
                    var persent = (float)(receivedata.Length - sendBuf.Count) / receivedata.Length;
                    numberHandlers((int)(persent * 100));
                }
                // Pauses 180 ms between chunks, so sending an image takes roughly 180 ms per 1024
                // bytes.
                Thread.Sleep(180);
            }

            //发送一包数据
            sendPackage = (byte[])PackageHelper.packageData(PackageHelper.unpackupgradeBuf(receivedata, 0, receivedata.Length));
            // The leftover tail from the loop stays at the front of sendBuf, and the package built
            // from the full receivedata is appended after it; both go out in the single Send
            // below.
            sendBuf.AddRange(sendPackage);
            com.Send(sendBuf.ToArray(), 0, sendBuf.Count);
            if (numberHandlers != null)
            {
                // Reports 100 only after the final Send call returns, whatever percentage the
                // chunk loop reached.
                numberHandlers(100);
            }
        }
        /// <summary>
        /// 解释升级成功后返回数据
        /// </summary>
        /// <param name="buf"></param>
        private void AnalysisUpgradeSuccess(List<byte> buf)
        {
            // With fewer than 6 bytes, or with no display handler attached, the buffer is left
            // intact so later reads can append to it.
            if (buf.Count >= 6)
                if ((contentDisplayHandler != null))
                {
                    contentDisplayHandler(buf.ToArray());
                    buf.Clear();
                    // Releases any worker blocked on autoEvent, now that the reply has been
                    // consumed and State is set.
                    autoEvent.Set();
                    State = HDeviceState.Handshaked;
                }
        }
        #endregion

        #region 设备连接方式识别
        /// <summary>
        /// Identifies the connection mode from the device's start banner and records it in the
        /// shared iHFlowSys.HdeviceType.
        /// </summary>
        private void AnalysisDeviceMode(List<byte> buf)
        {
            var data = Encoding.ASCII.GetString(buf.ToArray());
            string display = "";
            //设备连接返回识别后，关闭超时计时器
            if (ConnectTimer != null)
            {
                // Disarms the connect timeout on every call, even when the banner below is not
                // found.
                ConnectTimer.Change(Timeout.Infinite, 0);
            }
            // Without the banner nothing changes and buf keeps growing. With the banner but
            // neither model tag, buf is still cleared and autoEvent set, but State stays as it was
            // and display stays empty.
            if (data.Contains("FlowSensorTestStart"))
            {
                buf.Clear();
                autoEvent.Set();
                if (data.Contains("H7511"))//串口、USB逻辑
                {
                    iHCollector.DataStruct.iHFlowSys.HdeviceType = iHCollector.DataStruct.HDeviceType.USB;
                    display = Properties.Resources.strSelfContained;
                    // This mode moves straight to Sending; the other model tag below goes to
                    // Handshaked instead.
                    State = HDeviceState.Sending;
                }
                else if (data.Contains("H7512"))//直读逻辑
                {
                    iHCollector.DataStruct.iHFlowSys.HdeviceType = iHCollector.DataStruct.HDeviceType.直读;
                    display = Properties.Resources.strDirectReading;
                    State = HDeviceState.Handshaked;
                }
                if ((logHandler != null))
                {
                    // CurrentLanguage 0 selects the Chinese label and any other value selects
                    // English.
                    logHandler((iHCollector.DataStruct.iHFlowSys.CurrentLanguage == 0 ? "设备型号：" : "Type：") + ":" + display);
                }
            }
        }
        #endregion
        /// <summary>
        /// 发送升级指令
        /// </summary>
        public void HandshakeUF(ICommunication com)
        {
            
            try
            {
                // Only one worker runs per instance. The previous one is aborted before replacing
                // it, so its pending loop and buffer are discarded.
                if (backThread != null)
                {
                    backThread.Abort();
                    backThread = null;
                }
                backThread = new Thread(() =>
                {
                    List<byte> buf = new List<byte>();
                    // The loop below ends only once HandshakeSuccessCount reaches HandshakeNumber,
                    // and nothing in this method increments it.
                    HandshakeSuccessCount = 0;
                    while (HandshakeSuccessCount < HandshakeNumber)
                    {
                        if (!com.IsOpen) return;
                        //每次发送头
                        if (HandshakeSuccessCount == 0) com.Send(FCollector.DataStruct.IFlowSys.SendCMD.UF);
                        DateTime re;
                        re = DateTime.Now;
                        // Waits for autoEvent in a one-second window measured from re. Each
                        // timeout resends UF while the count is still 0 and restarts the window,
                        // so UF is repeated about once a second until a parser signals.
                        while (!autoEvent.WaitOne(1000 - (int)(DateTime.Now - re).TotalMilliseconds,false))
                        {
                            if (HandshakeSuccessCount == 0)
                            {
                                com.Send(FCollector.DataStruct.IFlowSys.SendCMD.UF);
                                re = DateTime.Now;
                            }
                        }
                        buf.AddRange(BitConverter.GetBytes(com.Available()));
                        com.Receive(buf);
                        buf.AddRange(BitConverter.GetBytes(com.Available()));
                        I_AnalysisUF(buf);
                    }
                });
                // Copies the caller's UI culture so culture-dependent resource lookups on the
                // worker match the caller.
                backThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                backThread.IsBackground = true;
                backThread.Start();
            }
            catch (Exception)
            {
                // If creating or starting the worker throws, the field is cleared so later calls
                // do not try to abort a half-made thread.
                backThread = null;
            }
        }
        /// <summary>
        ///解释UF指令返回数据
        /// </summary>
        /// <param name="buf"></param>
        private void AnalysisUF(List<byte> buf)
        {
            var data = Encoding.ASCII.GetString(buf.ToArray());
            // Only a reply containing this token is acted on. Other replies leave buf and State
            // untouched so more bytes can accumulate.
            if (data.Contains("FOTAUpgrad"))
            {
                FCollector.Functions.LogFunction.Log((FCollector.DataStruct.IFlowSys.CurrentLanguage == 0 ? "#接收:" : "#rec:") + "data:" + data);
                State = HDeviceState.UpgradeSending;
                buf.Clear();
                autoEvent.Set();
                if ((dataOutputHandler != null))
                {
                    // Called after State becomes UpgradeSending and autoEvent is signalled, so the
                    // handler sees the new state.
                    dataOutputHandler();
                }
            }
        }
        #region 位姿检测

        /// <summary>
        /// Handles three kinds of pose-test input in priority order: the start banner, the echoed
        /// SC command, and fixed 20-byte data frames that are accepted only after SC has been seen.
        /// </summary>
        private void AnalysisPoseTest(List<byte> buf)
        {
            var data = Encoding.ASCII.GetString(buf.ToArray());
            if (data.Contains("FlowStart") && data.Contains("_SN#TelteVel.Ltd_#"))
            {
                // Logs a fixed string rather than the received text.
                iHCollector.Functions.HLogFunction.Log((FCollector.DataStruct.IFlowSys.CurrentLanguage == 0 ? "#接收:" : "#rec:") + "data:FlowStart[IHC7511-21301-00001]");
                buf.Clear();
                autoEvent.Set();
            }
            else if (data.Contains(FCollector.DataStruct.IFlowSys.SendCMD.SC))
            {
                iHCollector.Functions.HLogFunction.Log((FCollector.DataStruct.IFlowSys.CurrentLanguage == 0 ? "#接收:" : "#rec:") + "data:" + FCollector.DataStruct.IFlowSys.SendCMD.SC);
                buf.Clear();
                autoEvent.Set();
                // Turns on frame handling for every later call, because the else branch below
                // checks this shared flag.
                FCollector.DataStruct.IFlowSys.PoseCheck = true;
            }
            else
            {
                if (FCollector.DataStruct.IFlowSys.PoseCheck)
                {
                    // Frames must arrive as exactly 20 bytes. For example, 12 bytes wait for more
                    // and 8 more make 20, which are forwarded. A read of 15 followed by 10 makes
                    // 25, which is discarded by the next check.
                    if (buf.Count == 20)
                    {
                        bytesHandlers(buf.ToArray());
                        buf.Clear();
                    }
                    if (buf.Count > 20)
                    {
                        buf.Clear();
                    }
                }
            }
        }
        #endregion
        #region 设置H7512设备为传送状态

        /// <summary>
        /// Unlike the other command starters, this one checks the link before aborting the existing
        /// worker, so a closed link leaves any running worker alone.
        /// </summary>
        public void SetSending(ICommunication com)
        {
            try
            {
                if (!com.IsOpen) return;
                if (backThread != null)
                {
                    backThread.Abort();
                    backThread = null;
                }
                backThread = new Thread(() =>
                {
                    List<byte> buf = new List<byte>();
                    // Sends StartSend every 300 ms, appending replies to one buffer, until State
                    // reads Sending.
                    do
                    {
                        if (!com.IsOpen) return;
                        com.Send(Str.StartSend);
                        FThread_Sleep(300);
                        buf.AddRange(BitConverter.GetBytes(com.Available()));
                        com.Receive(buf);
                        I_AnalysisSending(buf);
                    }
                    while (State != HDeviceState.Sending);
                    // Assigns the value the loop exit already guarantees.
                    State = HDeviceState.Sending;
                });
                backThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                backThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                backThread.IsBackground = true;
                backThread.Start();
            }
            catch (Exception)
            {
                backThread = null;
            }
        }
        #endregion
        #region 设置H7512设备为传送状态,按键7

        public void StopSending(ICommunication com)
        {
            try
            {
                if (backThread != null)
                {
                    backThread.Abort();
                    backThread = null;
                }
                backThread = new Thread(() =>
                {
                    List<byte> buf = new List<byte>();
                    // Resends StopSend every 300 ms. The loop exits once State reads Sending, and
                    // State is then set to CliceStop.
                    do
                    {
                        if (!com.IsOpen) return;
                        com.Send(Str.StopSend);
                        FThread_Sleep(300);
                        buf.AddRange(BitConverter.GetBytes(com.Available()));
                        com.Receive(buf);
                        I_AnalysisNotSend(buf);
                    }
                    while (State != HDeviceState.Sending);
                    State = HDeviceState.CliceStop;
                });
                backThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                backThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                backThread.IsBackground = true;
                backThread.Start();
            }
            catch (Exception)
            {
                backThread = null;
            }
        }
        #endregion

        #region iH7511设备为自连接,按键6

        public void SelfSending(ICommunication com)
        {
            try
            {
                if (backThread != null)
                {
                    backThread.Abort();
                    backThread = null;
                }
                backThread = new Thread(() =>
                {
                    List<byte> buf = new List<byte>();
                    // Resends SelfDevice every 300 ms until State reads Sending.
                    do
                    {
                        if (!com.IsOpen) return;
                        com.Send(Str.SelfDevice);
                        FThread_Sleep(300);
                        buf.AddRange(BitConverter.GetBytes(com.Available()));
                        com.Receive(buf);
                        I_AnalysisSelfDevice(buf);
                    }
                    while (State != HDeviceState.Sending);
                    State = HDeviceState.Sending;
                });
                backThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                backThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                backThread.IsBackground = true;
                backThread.Start();
            }
            catch (Exception)
            {
                backThread = null;
            }
        }
        #endregion
        #region//读取设备信息
        public void ReadDeviceInfo(ICommunication com)
        {
            try
            {
                if (backThread != null)
                {
                    backThread.Abort();
                    backThread = null;
                }
                backThread = new Thread(() =>
                {
                    List<byte> buf = new List<byte>();
                    // Each round sends RD and polls every 100 ms until buf holds any bytes or 5000
                    // ms have passed (50 polls). It then reads once more and parses, repeating
                    // until State becomes Handshaked.
                    do
                    {
                        if (!com.IsOpen) return;
                        com.Send(FCollector.DataStruct.IFlowSys.SendCMD.RD);
                        var mis = 0;
                        while (buf.Count <= 0 && mis < 5000)
                        {
                            FThread_Sleep(100);
                            buf.AddRange(BitConverter.GetBytes(com.Available()));
                            com.Receive(buf);
                            mis += 100;
                        }
                        buf.AddRange(BitConverter.GetBytes(com.Available()));
                        com.Receive(buf);
                        I_AnalysisDeviceInfo(buf);
                    }
                    while (State != HDeviceState.Handshaked);
                });
                backThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                backThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                backThread.IsBackground = true;
                backThread.Start();
                // Runs on the calling thread right after the worker starts, not after the device
                // info arrives. Lookup 882 or 870 is chosen by CurrentLanguage and joined with
                // 894.
                LogMessage(ConcatTwo(FCollector.DataStruct.IFlowSys.CurrentLanguage == 0 ? GetLookupString(882) : GetLookupString(870), GetLookupString(894)));
            }
            catch (Exception)
            {
                backThread = null;
            }
        }
        //解释厂家信息
        private void AnalysisDeviceInfo(List<byte> buf)
        {
            // Code page 28591 is ISO-8859-1, which maps each byte to exactly one char of the same
            // value.
            var oneCharPerByte = Encoding.GetEncoding(28591);
            var data = oneCharPerByte.GetString(buf.ToArray());
            var index = 0;
            var info = new byte[118];

            // The banner is GB2312 text. data holds one char per byte and the marker is sought as
            // its GB2312 bytes, so index is also a position in buf.
            var marker = oneCharPerByte.GetString(Encoding.GetEncoding("GB2312").GetBytes("常州中凌科技"));
            while ((index = data.IndexOf(marker, index)) != -1)
            {
                // Needs at least 118 bytes from the marker to the end of the buffer. For example,
                // a marker at 10 in a 200-byte buffer gives 190 bytes, which is enough; with
                // fewer, it returns and waits for more data. Both branches return, so only the
                // first marker found is examined.
                if (buf.Count - index >= info.Length)
                {
                    // Takes everything from the marker to the end, which can be more than 118
                    // bytes, and decodes it as GB2312.
                    info = new byte[buf.Count - index];
                    Array.Copy(buf.ToArray(), index, info, 0, info.Length);
                    var infoText = Encoding.GetEncoding("GB2312").GetString(info);
                    FCollector.Functions.LogFunction.Log((FCollector.DataStruct.IFlowSys.CurrentLanguage == 0 ? "#接收:" : "#rec:") + "data:" + infoText);
                    // Splitting on both CR and LF yields empty entries between them, and these
                    // match none of the tests below.
                    foreach (var item in infoText.Split('\r', '\n'))
                    {

                        if (item.Contains("DSP系统版本号："))
                            FCollector.DataStruct.IFlowSys.DSPSoftVersion = item.Substring(18, 4);
                        if (item.Contains("Ver."))
                        {
                            // Takes the rest of the line from character 13 and strips any "AP_" to
                            // form the FPGA version.
                            string ver = item.Substring(13, item.Length - 13);
                            if (ver.Contains("AP_"))
                                ver = ver.Replace("AP_", "");
                            FCollector.DataStruct.IFlowSys.FPGASoftVersion = ver;
                        }
                        if (item.Contains("Frequency:") && item.Length > 18)
                        {
                            // ASCII-colon form: Frequency is "AP" plus characters 2–4, and the
                            // serial number is the last 14 characters of the line.
                            FCollector.DataStruct.IFlowSys.Frequency = "Frequency:AP" + item.Substring(2, 3);
                            FCollector.DataStruct.IFlowSys.SerialNum = item.Substring(item.Length - 14, 14);
                        }
                        else if (item.Contains("Frequency：" ) && item.Length > 18)
                        {
                            // Full-width-colon form: a 19-character line gives 3 frequency
                            // characters and a 20-character line gives 4. Longer lines keep the
                            // previous Frequency but still update SerialNum from the last 14
                            // characters.
                            if (item.Length == 19)
                            {
                                FCollector.DataStruct.IFlowSys.Frequency = "Frequency：" + item.Substring(2, 3);
                            }
                            else if (item.Length == 20)
                            {
                                FCollector.DataStruct.IFlowSys.Frequency = "Frequency：" + item.Substring(2, 4);
                            }
                                FCollector.DataStruct.IFlowSys.SerialNum = item.Substring(item.Length - 14, 14);
                        }
                    }
                       
                    // The callback receives the whole decoded block, not only the fields parsed
                    // above.
                    if (deviceInfoCallback != null)
                    {
                        deviceInfoCallback(infoText);
                    }
                    // Handshaked ends the ReadDeviceInfo loop, and clearing buf before signalling
                    // keeps the parsed bytes from being seen again.
                    State = HDeviceState.Handshaked;
                    buf.Clear();
                    autoEvent.Set();
                    return;
                }
                else
                {
                    return;
                }
            }
        }

        #endregion
        /// <summary>
        /// Sends each command in order, waiting for autoEvent after each one before reading and
        /// parsing the reply.
        /// </summary>
        public void InitAboutDevice(ICommunication com, List<string> cmd)
        {
            try
            {
                if (backThread != null)
                {
                    backThread.Abort();
                    backThread = null;
                }
                backThread = new Thread(() =>
                {
                    List<byte> buf = new List<byte>();
                    
                    for (int i = 0; i < cmd.Count; i++)
                    {
                        int timeOutCount = 0;

                        
                        //每次发送头
                        if (!com.IsOpen) return;
                        com.Send(Encoding.ASCII.GetBytes(cmd[i]));
                        // Waits in 2-second windows and resends the command after each timeout, so
                        // a silent device keeps this worker looping on the same command.
                        while (!autoEvent.WaitOne(2000))
                        {
                            timeOutCount++;
                            if (timeOutCount > 0)
                            {
                                com.Send(Encoding.ASCII.GetBytes(cmd[i]));
                            }
                        }
                        buf.AddRange(BitConverter.GetBytes(com.Available()));
                        com.Receive(buf);
                        buf.AddRange(BitConverter.GetBytes(com.Available()));
                        I_AnalysisAboutDevice(buf);
                        // If the reply to the first command leaves State at Handshaked or Null,
                        // the remaining commands are skipped.
                        if ((State == HDeviceState.Handshaked || State == HDeviceState.Null) && i == 0)
                        {
                            break;
                        }
                        if (i == 2)
                        {
                            // After the third command, a PreUnloading state turns off the remote
                            // device on the link before the sequence continues.
                            if (State == HDeviceState.PreUnloading)
                            {
                                com.SetRemoteDevice(false);
                                continue;

                            }
                        }

                    }
                });
                backThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                backThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                backThread.IsBackground = true;
                backThread.Start();
            }
            catch (Exception)
            {
                backThread = null;
            }
        }
        //解释关闭设备指令返回信息
        private void AnalysisAboutDevice(List<byte> buf)
        {
            // Every reply is treated as consumed: it is logged, cleared and signalled whatever it
            // contains. Only a reply containing "vol rel" sets State to Handshaked.
            var data = Encoding.ASCII.GetString(buf.ToArray());
            FCollector.Functions.LogFunction.Log((FCollector.DataStruct.IFlowSys.CurrentLanguage == 0 ? "#接收:" : "#rec:") + "data:" + data);
            buf.Clear();
            autoEvent.Set();
            if (data.Contains("vol rel"))
            {
                State = HDeviceState.Handshaked;
            }
            deviceInfoCallback?.Invoke("Receive data:" + data + "\r\n");
        }
    }
}
