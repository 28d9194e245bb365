/*
 * Parses the device's text replies for the reset, handshake, parameter, send and upgrade phases,
 * and runs the background receive loop that feeds the handshake parser. Each parser decodes the
 * buffer as ASCII and looks for a marker string. On a match it copies fields such as versions or
 * the serial number into IFlowSys or iHFlowSys, then sets State, clears the buffer and signals
 * autoEvent, in that order. Handshake, JudgeModel and HandshakeUD each abort any previous
 * backThread before starting a new one, so one loop at a time owns the backThread field. The
 * events store their subscribers in private delegate fields that the class can test and invoke
 * directly.
 */
using FCollector.DataStruct;
using FCollector.Functions;
using FDeviceDriver;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using QUADATIA.CommunicationLibrary;
using iHCollector.DataStruct;
using iHCollector.Functions;

using Timer = System.Threading.Timer;

namespace solteRioDriver
{
    public partial class ProtocolH_IFlow : Protocol<HPD0Info>
    {
        /// <summary>
        /// Subscribers go into infoHandlers, not into a compiler-generated field, so code in this
        /// class can null-check and invoke that field itself.
        /// </summary>
        public event Action<string> OnReceiveSearchStrs
        {
            add { infoHandlers += value; }
            remove { infoHandlers -= value; }
        }

        public event Action OnPressureCalibration
        {
            add { completedHandlers += value; }
            remove { completedHandlers -= value; }
        }

        public event Action<byte[]> OnUpdateContentDisplay
        {
            add { contentDisplayHandler += value; }
            remove { contentDisplayHandler -= value; }
        }

        public event Action<int> OnUpdateProcessDisplay
        {
            add { numberHandlers += value; }
            remove { numberHandlers -= value; }
        }

        public event Action OnDataOutput
        {
            add { dataOutputHandler += value; }
            remove { dataOutputHandler -= value; }
        }

        /// <summary>
        /// The logHandler field used by the parsers below is a separate field from
        /// deviceInfoCallback, so subscribing here does not feed those parser log calls.
        /// </summary>
        public event Action<string> OnLogInfo
        {
            add { deviceInfoCallback += value; }
            remove { deviceInfoCallback -= value; }
        }

        /// <summary>
        /// 复位数据解析
        /// </summary>
        /// <param name="buf"></param>
        void AnalysisReset(List<byte> buf)
        {
            string strData = Encoding.ASCII.GetString(buf.ToArray());
            int index = 0;
            byte[] subBuf = new byte[70];
            
            // The body breaks on both paths, so the loop runs at most once and index stays 0.
            while (strData.Contains("RESET") && strData.Contains("(rev"))
            {
                // The reply must be at least 70 bytes long before it is parsed; a shorter one
                // leaves buf and State unchanged.
                if (buf.Count - index >= subBuf.Length)
                {
                    // subBuf is resized to the whole remaining buffer, so every line after the
                    // markers is scanned, not just the first 70 bytes.
                    subBuf = new byte[buf.Count - index];
                    Array.Copy(buf.ToArray(), index, subBuf, 0, subBuf.Length);
                    foreach (var str in Encoding.ASCII.GetString(subBuf).Split('\r', '\n'))
                    {
                        if (str.Contains("Formula Version"))
                        {
                            // The text between the first and second colon is kept and trimmed; a
                            // matching line with no colon would throw IndexOutOfRangeException.
                            IFlowSys.DSPSoftVersion = str.Split(':')[1].Trim();
                        }

                        if (str.Contains("Brake Version"))
                        {
                            IFlowSys.FPGASoftVersion = str.Split(':')[1].Trim();
                        }

                        if (str.Contains("Device Version"))
                        {
                            // The device version goes to iHFlowSys, while the other two values go
                            // to IFlowSys.
                            iHFlowSys.ProductVersion = str.Split(':')[1].Trim();
                        }
                    }
                    if (logHandler != null)
                    {
                        logHandler?.Invoke((iHFlowSys.CurrentLanguage == 0 ? "接收成功：" : "Receive successful：") + HByteBuffer.NewLine + strData);
                    }
                    HLogFunction.Log((IFlowSys.CurrentLanguage == 0 ? "接收成功：" : "Receive successful：") + HByteBuffer.NewLine + strData);
                    // State is set before autoEvent is signalled, so a thread woken by the event
                    // already sees Reseted.
                    State = HDeviceState.Reseted;
                    buf.Clear();
                    autoEvent.Set();
                    break;
                }
                else
                {
                    break;
                }
            }
        }

        /// <summary>
        /// 握手数据解析
        /// </summary>
        /// <param name="buf"></param>
        void AnalysisHandshake(List<byte> buf)
        {
            string strData = Encoding.ASCII.GetString(buf.ToArray());
            int index = 0;
            byte[] subBuf = new byte[800];

            // ASCII decoding maps one byte to one char, so the char index of "<Boot for" is also
            // its byte offset in buf.
            while ((index = strData.IndexOf("<Boot for", index)) != -1)
            {
                // At least 800 bytes must follow the marker. Exactly 800 are parsed and any bytes
                // after them are dropped when buf is cleared.
                if (buf.Count - index >= subBuf.Length)
                {
                    Array.Copy(buf.ToArray(), index, subBuf, 0, subBuf.Length);
                    string input = Encoding.ASCII.GetString(subBuf);
                    if (logHandler != null)
                    {
                        logHandler(
                            (iHFlowSys.CurrentLanguage == 0 ? "接收成功：" : "Receive successful：") +
                            HByteBuffer.NewLine + input);
                    }
                    HLogFunction.Log((IFlowSys.CurrentLanguage == 0 ? "接收成功：" : "Receive successful：") + HByteBuffer.NewLine + input);

                    foreach (var str in input.Split('\r', '\n'))
                    {
                        if (str.Contains("Serial Num"))
                        {
                            IFlowSys.SerialNum = str.Split(':')[1].Trim();
                        }

                        if (str.Contains("SYSCTRLCLK"))
                        {
                            string strSysFre = str.Split(':')[1].Trim();
                            // The last three characters are cut off and the number is
                            // integer-divided by 1024. For example, "204800" followed by three
                            // characters gives 204800 / 1024 = 200, stored as "SYS-CLK=200".
                            // Non-digit text left after the cut makes int.Parse throw.
                            int sysFre = int.Parse(strSysFre.Remove(strSysFre.Length - 3)) / 1024;
                            IFlowSys.Frequency = "SYS-CLK=" + sysFre.ToString();
                        }

                        if (str.Contains("Formula Version"))
                        {
                            IFlowSys.DSPSoftVersion = str.Split(':')[1].Trim();
                        }

                        if (str.Contains("Brake Version"))
                        {
                            IFlowSys.FPGASoftVersion = str.Split(':')[1].Trim();
                        }
                    }
                    State = HDeviceState.Handshaked;
                    buf.Clear();
                    autoEvent.Set();
                    break;
                }
                else
                {
                    break;
                }
            }
        }

        /// <summary>
        /// 握手
        /// </summary>
        /// <param name="com"></param>
        public void Handshake(ICommunication com)
        {

            // Aborting the old loop ensures only one thread at a time reads from a communication
            // object through backThread.
            if (backThread != null)
            {
                backThread.Abort();
                backThread = null;
            }
            backThread = new Thread(() =>
            {
                while (true)
                {
                    // Data received while State is not Handshake is discarded without being
                    // parsed. The loop never exits on its own and ends only when it is aborted or
                    // the process exits.
                    if (com.Receive(out List<byte> buf, 3000) && State == HDeviceState.Handshake)
                    {
                        AnalysisHandshake(buf);
                    }
                }
            });
            // The caller's cultures are copied so that formatting on the loop's thread matches the
            // caller's.
            backThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            backThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            // As a background thread, the endless loop does not keep the process alive at exit.
            backThread.IsBackground = true;
            backThread.Start();
        }

        /// <summary>
        /// Starts the same receive loop as Handshake; if any step throws, backThread is left null
        /// instead of the exception escaping.
        /// </summary>
        public void JudgeModel(ICommunication com)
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
                    while (true)
                    {
                        if (com.Receive(out List<byte> buf, 3000) && State == HDeviceState.Handshake)
                        {
                            AnalysisHandshake(buf);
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

        /// <summary>
        /// The object parameter fits the TimerCallback signature. Passing -1 as the due time
        /// disables ConnectTimer, so it cannot fire again while the message box is open.
        /// </summary>
        void MessageTooltip(object msg)
        {
            ConnectTimer.Change(-1, 0);

            // MessageBox.Show blocks until the user dismisses it, so State becomes NoConnect only
            // after that.
            MessageBox.Show(GetConnectFailText());

            State = HDeviceState.NoConnect;
        }

        void AnalysisParam(List<byte> buf)
        {
            string strData = Encoding.ASCII.GetString(buf.ToArray());

            // Line breaks and dots are removed from both the reply and the sent text, so the echo
            // comparison ignores them.
            strData = StrProcess(strData);

            // A reply containing this fixed string adds CurCommd to BadCommdList, and the check
            // below also treats it as a completed answer.
            if (strData.Contains("FDL:0000V00A7"))
            {
                IFlowSys.BadCommdList.Add(IFlowSys.CurCommd);
            }


            // Only an echo that is all upper case or all lower case matches. A mixed-case echo
            // leaves buf uncleared and autoEvent unsignalled.
            if (strData.Contains(StrProcess(curSendParam.ToUpper())) || strData.Contains(StrProcess(curSendParam.ToLower())) || strData.Contains("FDL:0000V00A7"))
            {
                HLogFunction.Log((IFlowSys.CurrentLanguage == 0 ? "接收成功：" : "Receive successful：") + HByteBuffer.NewLine + strData);

                buf.Clear();
                autoEvent.Set();
            }
        }

        /// <summary>
        /// As an example of the stripping, "1.5\r\n" becomes "15", which equals the stripped form
        /// of "15".
        /// </summary>
        string StrProcess(string strinput)
        {
            string stripped = "";
            stripped = strinput.Replace("\n", "").Replace("\r", "").Replace(".", "");
            return stripped;
        }

        void AnalysisSetSend(List<byte> buf)
        {
            string strData = Encoding.ASCII.GetString(buf.ToArray());
            // Both branches set State to Sending and signal autoEvent; only a reply containing
            // "Drive current" is logged and cleared.
            if (strData.Contains("Drive current"))
            {
                HLogFunction.Log((IFlowSys.CurrentLanguage == 0 ? "接收成功：" : "Receive successful：") + HByteBuffer.NewLine + strData);
                State = HDeviceState.Sending;
                buf.Clear();
                autoEvent.Set();

                // When any command was rejected, a modal form lists them and closes after three
                // one-second ticks, about 3 seconds.
                if (IFlowSys.BadCommdList.Count > 0)
                {
                    badCommdForm = new BadCommdForm();
                    badCommdForm.StartPosition = FormStartPosition.CenterParent;
                    System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer() { Interval = 1000 };
                    timer.Tick += new EventHandler(Timer_Tick);
                    timer.Start();
                    // ShowDialog blocks this thread but runs a modal message loop on it, which is
                    // what lets the Windows Forms timer created on this thread tick.
                    badCommdForm.ShowDialog();
                }
            }
            else
            {
                State = HDeviceState.Sending;
                autoEvent.Set();
            }
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            // The count is reset and the timer stopped once the form closes, so each dialog
            // closes on its own third tick.
            number++;
            // The break makes the body run at most once, so this acts as an if on the third tick.
            while (number == 3)
            {
                badCommdForm.Close();
                ((System.Windows.Forms.Timer)sender).Stop();
                number = 0;
                break;
            }
        }

        public void HandshakeUD(ICommunication com)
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
                    while (true)
                    {
                        // This loop reacts only in UpgradeHandshake, but it still calls
                        // AnalysisHandshake, which moves State to Handshaked on success.
                        if (com.Receive(out List<byte> buf, 3000) && State == HDeviceState.UpgradeHandshake)
                        {
                            AnalysisHandshake(buf);
                        }
                    }
                });
                backThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                backThread.IsBackground = true;
                backThread.Start();
            }
            catch (Exception)
            {
                backThread = null;
            }
        }
        void AnalysisUD(List<byte> buf)
        {
            string strData = Encoding.ASCII.GetString(buf.ToArray());
            // The reply is matched only when the arrow prefix comes before "<Boot for", which is a
            // stricter test than the one AnalysisHandshake uses.
            if (strData.Contains("---> <Boot for"))
            {
                HLogFunction.Log((IFlowSys.CurrentLanguage == 0 ? "接收成功：" : "Receive successful：") + HByteBuffer.NewLine + strData);
                State = HDeviceState.UpgradeSending;
                buf.Clear();
                autoEvent.Set();
                // The OnDataOutput subscribers run on this receiving thread, after autoEvent has
                // already released any waiting sender.
                if (dataOutputHandler != null)
                {
                    dataOutputHandler();
                }
            }
        }
    }
}
