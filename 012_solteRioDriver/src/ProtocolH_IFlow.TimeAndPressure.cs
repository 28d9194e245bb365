/*
 * Sends time-sync and pressure-calibration commands to the device as ASCII over an ICommunication
 * link, and parses the device's ASCII replies. Each Send method aborts any earlier worker in the
 * shared backThread field and starts a new background thread that writes one command. If that
 * write reports failure, the worker sets autoEvent so a caller waiting for a reply is released.
 * The Analysis methods decode the receive buffer and log the reply. When the reply matches, they
 * clear the buffer, set autoEvent, and show a message box or pass the reply on to a handler. State
 * and isCalibration are shared with the rest of the partial class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using QUADATIA.CommunicationLibrary;
using System.Threading;

using FCollector.DataStruct;
using iHCollector.DataStruct;
using FCollector.Functions;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace solteRioDriver
{
    public partial class ProtocolH_IFlow : Protocol<HPD0Info>
    {
        #region 时间设置

        /// <summary>
        /// Sends tsTime as ASCII, waits 300 ms, then sends CR LF (0x0D 0x0A) as a separate write.
        /// The CR LF still goes out when the first write fails.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SendTSTimeSet(ICommunication com, string tsTime)
        {
            try
            {
                // Only one command worker exists at a time: a pending send from any method in this
                // file is aborted before the new one starts.
                if (backThread != null)
                {
                    backThread.Abort();
                    backThread = null;
                }

                backThread = new Thread(() =>
                {
                    // This runs on the worker after Start, so the en-US cultures replace the
                    // caller's cultures that are copied onto the thread below.
                    Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                    Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
                    // A false return means no reply will come, so the event is set here; on
                    // success the matching Analysis method sets it instead.
                    if (false == com.Send(System.Text.Encoding.ASCII.GetBytes(tsTime)))
                        autoEvent.Set();
                    System.Threading.Thread.Sleep(300);
                    try
                    {
                        // Failures of the terminator write are swallowed so the worker ends
                        // quietly.
                        com.Send(new byte[] { 0x0D, 0x0A });
                    }
                    catch (Exception) { }
                });
                backThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                backThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                backThread.IsBackground = true;
                backThread.Start();
            }
            catch (Exception)
            {
                // If Abort or Start throws, the field is cleared and the caller sees no exception,
                // but autoEvent is not set.
                backThread = null;
            }
        }

        /// <summary>
        /// Decodes the whole buffer as ASCII and logs it with a prefix chosen by
        /// IFlowSys.CurrentLanguage (0 gives "H--&gt;"). It clears the buffer and sets autoEvent
        /// before looking at the content, so any reply releases the waiter. Only a reply containing
        /// "TS:OK" shows the success box and sets State to Handshaked. The reply is then forwarded
        /// to deviceInfoCallback when one is registered.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AnalysisTS(List<byte> buf)
        {
            string reply = Encoding.ASCII.GetString(buf.ToArray());
            LogFunction.Log((IFlowSys.CurrentLanguage == 0 ? "H-->" : "下位机-->") + "时间同步返回：" + reply);
            buf.Clear();
            autoEvent.Set();
            if (reply.Contains("TS:OK"))
            {
                MessageBox.Show(Properties.Resources.strTimeCalibrate + Properties.Resources.strSuccess);
                State = HDeviceState.Handshaked;
            }
            deviceInfoCallback?.Invoke("时间回送：" + reply + "\r\n");
        }

        #endregion

        #region 压力校准数据采集

        /// <summary>
        /// Sends "X:1?" with no line terminator.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SendPressureCalibrationCollect(ICommunication com)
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
                    Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                    Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
                    if (false == com.Send(System.Text.Encoding.ASCII.GetBytes("X:1?")))
                        autoEvent.Set();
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
        /// On a "DH:" failure, the message depends on isCalibration. In calibration mode the flag
        /// is reset, so a later failure shows the pressure-exception text instead. On success, the
        /// reply goes to errorHandlers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AnalysisCalibrationCollect(List<byte> buf)
        {
            string reply = Encoding.ASCII.GetString(buf.ToArray());
            // A reply is handled only when it holds "X:"; "DH:" in it marks a failure. Otherwise the
            // buffer is left as is and nothing is signalled.
            if (reply.Contains("X:"))
            {
                if (reply.Contains("DH:"))
                {
                    if (!isCalibration)
                    {
                        MessageBox.Show(Properties.Resources.strPressureException);
                    }
                    else
                    {
                        MessageBox.Show(Properties.Resources.strCalibraeFail);
                        isCalibration = false;
                    }
                    State = HDeviceState.Handshaked;
                    LogFunction.Log((IFlowSys.CurrentLanguage == 0 ? "H-->" : "下位机-->") + "AD：" + reply);
                    buf.Clear();
                    autoEvent.Set();
                    return;
                }
                State = HDeviceState.Handshaked;
                LogFunction.Log((IFlowSys.CurrentLanguage == 0 ? "H-->" : "下位机-->") + "AD：" + reply);
                buf.Clear();
                autoEvent.Set();
                // The handler runs after autoEvent is set, so a released waiter may already be
                // running alongside it.
                if (errorHandlers != null)
                    errorHandlers(reply);
            }
        }

        #endregion

        #region 压力校准 搜索

        /// <summary>
        /// Sends "XS?" with no line terminator; PressureCalibration sends the same query.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SendPressureCalibrationSearch(ICommunication com)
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
                    Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                    Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
                    if (false == com.Send(System.Text.Encoding.ASCII.GetBytes("XS?")))
                        autoEvent.Set();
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
        /// Failure is recognised only by the exact substring "DH:the value is invalid". Any other
        /// reply containing "X:" takes the success path and reaches infoHandlers. Unlike the
        /// collect handler, this one never resets isCalibration.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AnalysisCalibrationSearch(List<byte> buf)
        {
            string reply = Encoding.ASCII.GetString(buf.ToArray());
            // Replies with "X:" are acted on; "DH:the value is invalid" marks a failure. Other
            // replies leave the buffer and event untouched.
            if (reply.Contains("X:"))
            {
                if (reply.Contains("DH:the value is invalid"))
                {
                    // The check is the reverse of the collect handler's: true here selects the
                    // calibration-failure text.
                    if (isCalibration)
                    {
                        MessageBox.Show(Properties.Resources.strCalibraeFail);
                    }
                    else
                    {
                        MessageBox.Show(Properties.Resources.strPressureException);
                    }
                    State = HDeviceState.Handshaked;
                    LogFunction.Log((IFlowSys.CurrentLanguage == 0 ? "H-->" : "下位机-->") + "AD：" + reply);
                    buf.Clear();
                    autoEvent.Set();
                    return;
                }
                State = HDeviceState.Handshaked;
                LogFunction.Log((IFlowSys.CurrentLanguage == 0 ? "H-->" : "下位机-->") + "AD：" + reply);
                buf.Clear();
                autoEvent.Set();
                if (infoHandlers != null)
                    infoHandlers(reply);
            }
        }
        #endregion

        #region 压力校准 设置
        /// <summary>
        /// Builds "C1=" plus setValue with no terminator. For example, setValue "12.5" sends
        /// "C1=12.5".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SendPressureCalibrationSet(ICommunication com, string setValue)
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
                    Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                    Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
                    if (false == com.Send(System.Text.Encoding.ASCII.GetBytes("C1" + "=" + setValue)))
                        autoEvent.Set();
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
        /// Acts only when the reply contains both "X:" and "dPC0". Any other reply leaves the
        /// buffer untouched and does not set autoEvent, so a waiting caller keeps waiting.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AnalysisCalibrationSet(List<byte> buf)
        {
            string reply = Encoding.ASCII.GetString(buf.ToArray());
            if (reply.Contains("X:") && reply.Contains("dPC0"))
            {
                State = HDeviceState.Handshaked;
                LogFunction.Log((IFlowSys.CurrentLanguage == 0 ? "H-->" : "下位机-->") + "AD：" + reply);
                buf.Clear();
                autoEvent.Set();

                // The modal box is shown after autoEvent is set, so the waiter resumes without
                // waiting for the user to close it.
                MessageBox.Show(Properties.Resources.strPressureCalibrateSettings + Properties.Resources.strSuccess);
            }
        }
        #endregion

        #region 整体压力校准
        /// <summary>
        /// Runs the same worker pattern as SendPressureCalibrationSearch and sends "XS?", but first
        /// pauses for 100 ms.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PressureCalibration(ICommunication com)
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
                    Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                    Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
                    // The pause happens on the worker, so the calling thread returns at once.
                    System.Threading.Thread.Sleep(100);
                    if (false == com.Send(System.Text.Encoding.ASCII.GetBytes("XS?")))
                        autoEvent.Set();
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

    }
}
