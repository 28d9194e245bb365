/*
 * Parses serial replies from an I-Flow device during activation, communication-setting tests, pose
 * tests, firmware upgrade, matrix correction and self-inspection, and streams upgrade images to
 * it. Each Analysis method receives the shared receive buffer, decodes it as ASCII (one char per
 * byte, so string indexes equal byte indexes) and leaves it untouched until a recognised reply
 * appears. It then clears or trims the buffer, may change State, invokes a handler and sets
 * autoEvent so that a thread waiting on the request can continue. OutputUpgrade and OutputUpgrade1
 * send the image in 2048-byte blocks, then a checksum trailer, and report progress through
 * countHandler.
 */
using FCollector.DataStruct;
using FCollector.Functions;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using QUADATIA.CommunicationLibrary;

namespace FDeviceDriver
{
    public partial class ProtocolIFlow : Protocol<ADPInfo>
    {
        /// <summary>
        /// 在相应停止超时后 启动本方法
        /// </summary>
        /// <param name="cmd">在无线电通信情况下用于激活设备的命令串</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void InitAboutDevice(ICommunication com, List<string> cmd)
        {
            // Abort any earlier send thread so that backThread always refers to the send started
            // by this call.
            if (backThread != null)
            {
                backThread.Abort();
                backThread = null;
            }
            backThread = new Thread(() =>
            {
                // Only the first command in the list is sent, so the list must hold at least one
                // element or the thread throws when it reads cmd[0].
                byte[] cmdbyte = new byte[0];
                cmdbyte = Encoding.GetEncoding("GB2312").GetBytes(cmd[0]);
                com.Send(cmdbyte, 0, cmdbyte.Length);
            });
            // Copy the caller's cultures so the worker formats and localises text the same way the
            // caller does.
            backThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            backThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            backThread.IsBackground = true;
            backThread.Start();
            LogFunction.Log((IFlowSys.CurrentLanguage == 0 ? "主线程执行 [" : "Main") + "Port" + (" ] Thread:" + cmd[0]));
        }

        /// <summary>
        /// 设置通信命令响应数据处理方法
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AnalysisCommSet(List<byte> buf)
        {
            // Every reply is accepted as it stands: the buffer is cleared and the waiter released
            // on every call, whatever the content.
            string read = Encoding.ASCII.GetString(buf.ToArray());
            LogFunction.Log((IFlowSys.CurrentLanguage == 0 ? "主线程执行 [" : "Main") + "Port" + (" ] Thread:" + read));
            buf.Clear();
            autoEvent.Set();
            LogMessage2?.Invoke("串口测试收到数据：" + read);
            commSettingReturnHandler?.Invoke(read, false);
        }

        /// <summary>
        /// 关于设备的数据行为测试
        /// </summary>
        /// <param name="buf"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AnalysisAboutDevice(List<byte> buf)
        {
            string read = Encoding.ASCII.GetString(buf.ToArray());
            // A reply counts as complete once it echoes curSendParam and ends with '#'; until then
            // the bytes stay in buf so later data can be appended.
            if (read.Contains(curSendParam) && read.EndsWith("#"))
            {
                LogMessage2?.Invoke("串口测试收到数据：" + read);
                DataReceived?.Invoke(read, false);

                LogFunction.Log((IFlowSys.CurrentLanguage == 0 ? "主线程执行 [" : "Main") + "Port" + (" ] Thread:" + read));
                buf.Clear();
                autoEvent.Set();
            }
            // The state markers are checked on every call, including partial buffers that failed
            // the completeness test above.
            if (read.Contains("#DeBug#"))
            {
                State = DeviceState.Handshaked;
            }
            else if (read.Contains("#DeFr#"))
            {
                State = DeviceState.Sending;
            }
            else if (read.Contains("#DeFrM#"))
            {
                State = DeviceState.Sending;
            }
        }

        /// <summary>
        ///  超时窗口 
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Timer_Tick(object sender, EventArgs e)
        {
            // Counts timer ticks; on exactly the fifth tick the handler unsubscribes itself and
            // closes, stops and disposes the form, so no further ticks reach it.
            badCommdFormShowTime++;
            if (badCommdFormShowTime == 5)
            {
                badCommdForm.timer.Tick -= new EventHandler(Timer_Tick);
                badCommdForm.Close();
                badCommdForm.timer.Stop();
                badCommdForm.Dispose();
            }
        }

        /// <summary>
        /// 姿态测试命令数据处理方法
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AnalysisPoseTest(List<byte> buf)
        {
            string read = Encoding.ASCII.GetString(buf.ToArray());
            // The second test contains the first, so in effect the buffer must hold
            // "#DeBug#FDP#PC#".
            if (read.Contains("#DeBug#FDP#") && read.Contains("#DeBug#FDP#PC#"))
            {
                LogFunction.Log((IFlowSys.CurrentLanguage == 0 ? "主线程执行 [" : "Main") + "Port" + (" ] Thread:接收到设备命令="));
                buf.Clear();
                autoEvent.Set();
            }
            else if (read.Contains(FCollector.DataStruct.IFlowSys.SendCMD.SC))
            {
                LogFunction.Log((IFlowSys.CurrentLanguage == 0 ? "主线程执行 [" : "Main") + "Port" + (" ] Thread:" + FCollector.DataStruct.IFlowSys.SendCMD.SC));
                buf.Clear();
                autoEvent.Set();
                FCollector.DataStruct.IFlowSys.PoseCheck = true;
            }
            else
            {
                if (FCollector.DataStruct.IFlowSys.PoseCheck)
                {
                    // Pose frames are fixed at 20 bytes: exactly 20 are passed to dataHandler,
                    // fewer are kept to accumulate, and more than 20 are dropped to resynchronise.
                    if (buf.Count == 20)
                    {
                        dataHandler(buf.ToArray());
                        buf.Clear();
                    }
                    if (buf.Count > 20)
                    {
                        buf.Clear();
                    }
                }
            }
        }

        /// <summary>
        /// 设置通信命令响应数据处理方法
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AnalysisMT(List<byte> buf)
        {
            string read = Encoding.ASCII.GetString(buf.ToArray());
            // Repeated 'C' characters are the YModem receiver asking to begin, so the state moves
            // to YModemDataSending and the sender is released.
            if (read.Contains("CCCC"))
            {
                LogFunction.Log((IFlowSys.CurrentLanguage == 0 ? "主线程执行 [" : "Main") + "Port" + (" ] Thread:" + read));
                State = DeviceState.YModemDataSending;
                buf.Clear();
                autoEvent.Set();
            }
        }

        /// <summary>
        /// 开始升级的数据处理方法
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AnalysisUD(List<byte> buf)
        {
            string read = Encoding.ASCII.GetString(buf.ToArray());
            // Text containing "Bootloader" means the device has entered its bootloader;
            // completedHandler is told after the waiter is signalled.
            if (read.Contains("Bootloader"))
            {
                LogFunction.Log((IFlowSys.CurrentLanguage == 0 ? "主线程执行 [" : "Main") + "Port" + (" ] Thread:" + read));
                State = DeviceState.UpgradeSending;
                buf.Clear();
                autoEvent.Set();
                if (completedHandler != null)
                {
                    completedHandler();
                }
            }
        }

        /// <summary>
        /// 升级文件监测数据处理方法
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AnalysisUF(List<byte> buf)
        {
            // Bytes are moved into getBufCache, which persists across calls, so a reply split over
            // several reads can still be matched; buf is cleared so no byte is counted twice.
            getBufCache.AddRange(buf);
            buf.Clear();
            string read = Encoding.ASCII.GetString(getBufCache.ToArray());
            if (read.Contains("Frequency:") && read.Length >= 10)
            {
                LogFunction.Log((IFlowSys.CurrentLanguage == 0 ? "主线程执行 [" : "Main") + "Port" + (" ] Thread:" + read));
                State = DeviceState.UpgradeSending;
                autoEvent.Set();
                if (dataOutputFpgaHandler != null)
                {
                    dataOutputFpgaHandler(read);
                }
            }
        }

        /// <summary>
        /// 升级完成发送动作
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AnalysisUpgradeSuccess(List<byte> buf)
        {
            // Waits for at least six bytes; if no contentDisplayHandlers is attached, the bytes
            // stay in buf and the waiter is not released.
            if (buf.Count >= 6)
            {
                if (contentDisplayHandlers != null)
                {
                    contentDisplayHandlers(buf.ToArray());
                    buf.Clear();
                    autoEvent.Set();
                    State = DeviceState.Handshaked;
                }
            }
        }

        /// <summary>
        /// ymodem传输数据接入口函数
        /// </summary>
        /// <param name="receivedata">传入数据</param>
        /// <param name="com">串口数据接收对象</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void OutputUpgrade1(byte[] receivedata, ICommunication com)
        {
            if (!com.IsOpen)
            {
                return;
            }

            // The image is copied into a list so that sent blocks can be removed from its front.
            List<byte> sendBytev = new List<byte>();
            byte[] Data = new byte[2048];
            sendBytev.AddRange(receivedata);

            // Full 2048-byte blocks are sent while at least 2048 bytes remain. For a 5000-byte
            // image two blocks go out, reporting 41 and then 82 percent ((5000-904)/5000 =
            // 0.8192); the last 904 bytes go out with the trailer. An empty image skips the loop,
            // so the division never runs on a zero length.
            while (sendBytev.Count > 2047)
            {
                Array.Copy(sendBytev.ToArray(), 0, Data, 0, Data.Length);
                com.Send(Data, 0, Data.Length);
                sendBytev.RemoveRange(0, Data.Length);
                if (countHandler != null)
                {
                    float pro = (receivedata.Length - sendBytev.Count) / (float)receivedata.Length;
                    countHandler(Convert.ToInt32((pro * 100).ToString("f0")));
                }
                // Pause 180 ms between blocks to pace the device.
                Thread.Sleep(180);
            }

            //补尾
            byte headt;
            byte hhtb;
            byte btb;
            byte hbtb;

            // A zero checksum takes its hex text from the string table instead of ConvertHex.
            int sum = rdiExamine(receivedata, 0, receivedata.Length);
            string hexparam;
            if (sum != 0)
            {
                hexparam = ConvertHex(sum.ToString());
            }
            else
            {
                hexparam = StringResources.StringTable.ol99ukmDA(1238);
            }

            // Padding and then keeping the last eight characters always yields exactly eight hex
            // digits, so h1 below is the top two.
            hexparam = hexparam.PadLeft(8, '0');
            hexparam = hexparam.Substring(hexparam.Length - 8);
            string h1 = "";
            if (hexparam.Length == 8)
            {
                h1 = hexparam.Substring(hexparam.Length - 8, 2);
            }
            else if (hexparam.Length < 8)
            {
                h1 = hexparam.Substring(hexparam.Length - 7, 1);
            }

            // Convert.ToByte with base 16 throws FormatException if the text holds non-hex
            // characters.
            hhtb = Convert.ToByte(hexparam.Substring(hexparam.Length - 4, 2), 16);
            btb = Convert.ToByte(hexparam.Substring(hexparam.Length - 2, 2), 16);
            headt = Convert.ToByte(hexparam.Substring(hexparam.Length - 6, 2), 16);
            hbtb = Convert.ToByte(h1, 16);

            // The four checksum bytes are appended least significant first: for "0001A2F3" they
            // are F3, A2, 01, 00.
            sendBytev.Add(btb);
            sendBytev.Add(hhtb);
            sendBytev.Add(headt);
            sendBytev.Add(hbtb);

            // The remaining image bytes and the trailer go out in a single write.
            com.Send(sendBytev.ToArray(), 0, sendBytev.Count);

            if (countHandler != null)
            {
                countHandler(100);
            }
        }

        /// <summary>
        /// Xmodem传输协议发送数据到串口协议
        /// </summary>
        /// <param name="receivedata"></param>
        /// <param name="com"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void OutputUpgrade(byte[] receivedata, ICommunication com)
        {
            if (!com.IsOpen)
            {
                return;
            }

            // Same block-sending loop and 180 ms pacing as OutputUpgrade1; only the trailer is
            // built differently.
            List<byte> sendBytev = new List<byte>();
            byte[] sendBytes = new byte[2048];
            sendBytev.AddRange(receivedata);

            while (sendBytev.Count > 2047)
            {
                Array.Copy(sendBytev.ToArray(), 0, sendBytes, 0, sendBytes.Length);
                com.Send(sendBytes, 0, sendBytes.Length);
                sendBytev.RemoveRange(0, sendBytes.Length);
                if (countHandler != null)
                {
                    float pro = (receivedata.Length - sendBytev.Count) / (float)receivedata.Length;
                    countHandler(Convert.ToInt32((pro * 100).ToString("f0")));
                }
                Thread.Sleep(180);
            }

            //补尾
            byte[] buf1 = BitConverter.GetBytes(rdiExamine(receivedata, 0, receivedata.Length));
            sendBytev.AddRange(buf1);
            com.Send(sendBytev.ToArray(), 0, sendBytev.Count);

            if (countHandler != null)
            {
                countHandler(100);
            }
        }

        /// <summary>
        /// 矩阵数据校正工作方法
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AnalysisMatrixCorrectInfos(List<byte> buf)
        {
            string read = Encoding.ASCII.GetString(buf.ToArray());
            // "Upgrade" text is reported to beamCorrectHandler as the reply itself and ends the
            // wait.
            if (read.Contains("Upgrade"))
            {
                LogFunction.Log((IFlowSys.CurrentLanguage == 0 ? "主线程执行 [" : "Main") + "Port" + (" ] Thread:" + read));
                buf.Clear();
                beamCorrectHandler?.Invoke(read, false);
                autoEvent.Set();
            }
            else if (IFlowSys.Frequency == "IN-LPFW")
            {
                if (buf.Count >= 64)
                {
                    beamMatrixCorrectDataHandler?.Invoke(buf.GetRange(buf.Count - 64, 64).ToArray());
                    LogFunction.Log((IFlowSys.CurrentLanguage == 0 ? "主线程执行 [" : "Main") + "Port" + (" ] Thread:" + read));
                    buf.Clear();
                    beamCorrectHandler?.Invoke("Success", false);
                    autoEvent.Set();
                }
            }
            else
            {
                if (buf.Count >= 32)
                {
                    beamMatrixCorrectDataHandler?.Invoke(buf.GetRange(buf.Count - 32, 32).ToArray());
                    LogFunction.Log((IFlowSys.CurrentLanguage == 0 ? "主线程执行 [" : "Main") + "Port" + (" ] Thread:" + read));
                    buf.Clear();
                    beamCorrectHandler?.Invoke("Success", false);
                    autoEvent.Set();
                }
            }

        }

        /// <summary>
        /// 自检数据工作方法
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AnalysisSelfInspectInfos(List<byte> buf)
        {
            string read = Encoding.ASCII.GetString(buf.ToArray());
            // Nothing is parsed until the buffer holds the marker; before that the bytes simply
            // accumulate.
            if (read.Contains("@@!4096F802@8"))
            {
                List<int> indexcount = FMath.AllIndexesOf(read, "@@!4096F802@8");
                List<string> temp = new List<string>();
                if (indexcount.Count > 0)
                {
                    // The whole text is split on '!', so each segment is the text between two
                    // separators and segment offsets can be rebuilt from their lengths.
                    string[] strs = read.Split('!');
                    if (strs != null && strs.Length > 0)
                    {
                        temp.AddRange(strs);
                    }
                }

                // The prefix up to and including the "@@!" of the last marker is logged and
                // removed first.
                int length = indexcount[indexcount.Count - 1] + 3;

                LogFunction.Log((IFlowSys.CurrentLanguage == 0 ? "主线程执行 [" : "Main") + "Port" + (" ] Thread:" + read.Substring(0, length)));
                buf.RemoveRange(0, length);

                int offset = 0;
                int consumed = length;
                if (temp.Count >= 0)
                {
                    for (int i = 0; i < temp.Count; i++)
                    {
                        int start = offset;
                        // Adding one accounts for the '!' removed by Split, so start is the
                        // segment's char offset in read, which equals its byte offset.
                        offset += temp[i].Length + 1;
                        if (temp[i].Length > 0)
                        {
                            // Only segments holding "19.5:" and an AX2, AY2 or AZ2 tag count as
                            // results; the others are skipped without changing consumed.
                            if (temp[i].Contains("19.5:"))
                            {
                                string sense = "";
                                if (temp[i].Contains("AX2"))
                                {
                                    sense = "AX2";
                                }
                                else if (temp[i].Contains("AY2"))
                                {
                                    sense = "AY2";
                                }
                                else if (temp[i].Contains("AZ2"))
                                {
                                    sense = "AZ2";
                                }
                                else
                                {
                                    continue;
                                }

                                // Each reported axis result uses up one expected self-check.
                                selfCheckTimes = selfCheckTimes - 1;
                                devCheckResultHandler?.Invoke(temp[i], sense);
                                // consumed tracks the end of the furthest reported segment and
                                // never drops below length.
                                consumed = Math.Max(consumed, start + temp[i].Length);
                            }
                        }
                    }
                }
                // length bytes are already gone, so removing consumed - length more brings the
                // total removed to consumed. With length 3 and a result spanning 20..35, a further
                // 32 bytes go.
                buf.RemoveRange(0, consumed - length);
                // The test is for exactly zero; a count that has already passed below zero never
                // moves the state to Reseted.
                if (selfCheckTimes == 0)
                {
                    State = DeviceState.Reseted;
                    autoEvent.Set();
                }
            }
        }

        /// <summary>
        /// 全部的自检数据工作方法
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AnalysisSelfInspectAllInfos(List<byte> buf)
        {
            string read = Encoding.ASCII.GetString(buf.ToArray());
            if (read.Contains("@@!4096F802@8"))
            {
                List<int> indexcount = FMath.AllIndexesOf(read, "@@!4096F802@8");
                List<string> temp = new List<string>();
                if (indexcount.Count > 0)
                {
                    string[] strs = read.Split('!');
                    if (strs != null && strs.Length > 0)
                    {
                        temp.AddRange(strs);
                    }
                }

                if (temp.Count > 0)
                {
                    for (int i = 0; i < temp.Count; i++)
                    {
                        if (temp[i] != "")
                        {
                            // Segments with an "INC=" or "EL=" reading and an axis tag are
                            // reported through devAllCheckResultHandler; this method keeps no
                            // count.
                            if (temp[i].Contains("INC=") || temp[i].Contains("EL="))
                            {
                                string sense = "";
                                if (temp[i].Contains("AX2"))
                                {
                                    sense = "AX2";
                                }
                                else if (temp[i].Contains("AY2"))
                                {
                                    sense = "AY2";
                                }
                                else if (temp[i].Contains("AZ2"))
                                {
                                    sense = "AZ2";
                                }
                                else
                                {
                                    continue;
                                }

                                devAllCheckResultHandler?.Invoke(temp[i], sense);
                            }
                        }
                    }
                }
                // "#DeFr#" ends the full inspection: the whole buffer is dropped and the waiter is
                // released with the state set to Reseted.
                if (read.Contains("#DeFr#"))
                {
                    buf.Clear();
                    LogFunction.Log((IFlowSys.CurrentLanguage == 0 ? "主线程执行 [" : "Main") + "Port" + (" ] Thread:" + read));
                    State = DeviceState.Reseted;
                    autoEvent.Set();
                    return;
                }

                // Without the end marker, only the prefix through the last marker's "@@!" is
                // removed and the rest waits for more data.
                var min = indexcount[indexcount.Count - 1] + 3;

                LogFunction.Log((IFlowSys.CurrentLanguage == 0 ? "主线程执行 [" : "Main") + "Port" + (" ] Thread:" + read.Substring(0, min)));
                buf.RemoveRange(0, min);
            }
        }
    }
}
