/*
 * Parses the device's ASCII replies to reset, handshake, device-info, mode, parameter,
 * send-setting and baud-rate commands, and unpacks binary survey frames. Most reply handlers
 * decode the shared receive buffer and check it for the expected markers. When the reply is
 * complete they update IFlowSys fields and State, clear the buffer, and then set autoEvent so that
 * a waiting sender can continue. An incomplete reply is left in the buffer for later input. Binary
 * frames are checked one at a time from BufferData, handed over through tempData, and decoded only
 * while State is Sending or QFlow.
 */
using FCollector.DataStruct;
using FCollector.Functions;
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using QUADATIA.CommunicationLibrary;
using static StringResources.StringTable;

namespace FDeviceDriver;

public partial class ProtocolIFlow : Protocol<ADPInfo>
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void AnalysisReset(List<byte> buf)
    {
        // ASCII decoding yields one character per byte, so an index found in the string is also a
        // valid index into buf.
        var received = Encoding.ASCII.GetString(buf.ToArray());
        var markerIndex = 0;
        byte[] replyWindow = new byte[107];
        // The loop body runs at most once, because both of its branches break. If the marker from
        // ol99ukmDA(810) is absent, nothing changes and buf keeps its bytes.
        while ((markerIndex = received.IndexOf(ol99ukmDA(810), markerIndex)) != -1)
        {
            // At least 107 bytes must follow the start of the marker. For example, a marker at
            // index 20 needs buf.Count of 127 or more; a shorter buffer is kept for more input.
            if (buf.Count - markerIndex >= replyWindow.Length)
            {
                // Everything from the marker to the end of the buffer is taken, not only 107
                // bytes.
                var dst = buf.GetRange(markerIndex, buf.Count - markerIndex).ToArray();
                var reply = Encoding.ASCII.GetString(dst);
                LogFunction.Log((IFlowSys.CurrentLanguage == 0 ? ol99ukmDA(710) : ol99ukmDA(692)) + ol99ukmDA(722) + reply);
                var lines = reply.Split('\r', '\n');
                for (var i = 0; i < lines.Length; i++)
                {
                    if (lines[i].Contains(ol99ukmDA(728)))
                    {
                        // Takes the trimmed text between the first and second colon. A matching
                        // line without a colon makes Split(':')[1] throw.
                        IFlowSys.DSPSoftVersion = lines[i].Split(':')[1].Trim();
                    }

                    if (lines[i].Contains(ol99ukmDA(766)))
                    {
                        IFlowSys.FPGASoftVersion = lines[i].Split(':')[1].Trim();
                    }
                }

                LogFunction.Log((IFlowSys.CurrentLanguage == 0 ? ol99ukmDA(710) : ol99ukmDA(692)) + ol99ukmDA(722) + received);
                LogMessage2?.Invoke(ol99ukmDA(796) + received);
                if (!received.Contains(ol99ukmDA(810)))
                {
                    ResetResultChanged?.Invoke(false);
                }
                else
                {
                    ResetResultChanged?.Invoke(true);
                }

                // State is set and the buffer cleared before autoEvent is signalled, so the
                // released waiter sees the new state and an empty buffer.
                State = DeviceState.Reseted;
                buf.Clear();
                autoEvent.Set();
                break;
            }

            break;
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void AnalysisReset1(List<byte> buf)
    {
        string strInput = Encoding.ASCII.GetString(buf.ToArray());
        int versionCount = 0;
        // Both markers must be present somewhere in the buffer. Until then versionCount stays 0
        // and the buffer is kept.
        if (strInput.Contains(ol99ukmDA(810)) && strInput.Contains(ol99ukmDA(410)))
        {
            string[] strVal = strInput.Split('\r', '\n');
            if (strVal.Length != 0)
            {
                foreach (var s in strVal)
                {
                    // A line counts only if at least one character follows the last occurrence of
                    // the ol99ukmDA(722) string. If that string is absent, LastIndexOf gives -1
                    // and any non-empty line passes.
                    if (s.Contains(ol99ukmDA(728)) && s.Length - 1 > s.LastIndexOf(ol99ukmDA(722)))
                    {
                        IFlowSys.DSPSoftVersion = s.Split(':')[1].Trim();
                        if (string.IsNullOrEmpty(IFlowSys.DSPSoftVersion) || Convert.ToDouble(IFlowSys.DSPSoftVersion, System.Globalization.CultureInfo.InvariantCulture) < 5)
                        {
                            IFlowSys.IFowTask.MtxChange = true;
                        }
                        else
                        {
                            IFlowSys.IFowTask.MtxChange = false;
                        }
                        versionCount++;
                    }
                    if (s.Contains(ol99ukmDA(766)) && s.Length - 1 > s.LastIndexOf(ol99ukmDA(722)))
                    {
                        IFlowSys.FPGASoftVersion = s.Split(':')[1].Trim();
                        versionCount++;
                    }
                }
            }
        }
        // versionCount counts the version lines found. If none was found, buf is kept so that more input
        // can complete the reply.
        if (versionCount > 0)
        {
            LogFunction.Log((IFlowSys.CurrentLanguage == 0 ? ol99ukmDA(710) : ol99ukmDA(692)) + ol99ukmDA(722) + strInput);
            LogMessage2?.Invoke(ol99ukmDA(796) + strInput);
            if (!strInput.Contains(ol99ukmDA(810)))
            {
                ResetResultChanged?.Invoke(false);
            }
            else
            {
                ResetResultChanged?.Invoke(true);
            }
            // QFlow is a one-shot state: AnalysisSurveyData returns it to Reseted after handling
            // one frame.
            if (IFlowSys.IsQFlow)
            {
                State = DeviceState.QFlow;
            }
            else
            {
                State = DeviceState.Reseted;
            }
            buf.Clear();
            autoEvent.Set();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void AnalysisHandshake(List<byte> buf)
    {
        var received = Encoding.ASCII.GetString(buf.ToArray());
        var markerIndex = 0;
        byte[] reply = new byte[800];
        // Both the ol99ukmDA(952) marker and the ol99ukmDA(410) marker must be present before any
        // parsing starts.
        while ((markerIndex = received.IndexOf(ol99ukmDA(952), markerIndex)) != -1 && received.Contains(ol99ukmDA(410)))
        {
            // At least 800 bytes must follow the marker. Exactly 800 are copied, and any bytes
            // after them are discarded by the Clear below.
            if (buf.Count - markerIndex >= reply.Length)
            {
                Array.Copy(buf.ToArray(), markerIndex, reply, 0, reply.Length);
                var replyText = Encoding.ASCII.GetString(reply);
                LogFunction.Log((IFlowSys.CurrentLanguage == 0 ? ol99ukmDA(710) : ol99ukmDA(692)) + ol99ukmDA(722) + replyText);
                var lines = replyText.Split('\r', '\n');
                foreach (var line in lines)
                {
                    if (line.Contains(ol99ukmDA(826)))
                    {
                        IFlowSys.SerialNum = line.Split(':')[1].Trim();
                    }

                    if (line.Contains(ol99ukmDA(858)))
                    {
                        var frequencyText = line.Split(':')[1].Trim();
                        // Drops the last three characters, parses the rest as an int and divides
                        // by 1024 with integer division. For example, "3072000000" becomes
                        // 3072000, then 3000, which is mapped to 9 below. Non-digit text makes
                        // int.Parse throw.
                        var frequency = int.Parse(frequencyText.Remove(frequencyText.Length - 3)) / 1024;
                        if (frequency == 3000)
                        {
                            frequency = 9;
                        }

                        if (frequency == 1000)
                        {
                            frequency = 10;
                        }

                        // A result of 10, whether read directly or mapped from 1000, gets the
                        // ol99ukmDA(882) prefix; every other value gets the ol99ukmDA(902) prefix.
                        if (frequency == 10)
                        {
                            IFlowSys.Frequency = ol99ukmDA(882) + frequency;
                        }
                        else
                        {
                            IFlowSys.Frequency = ol99ukmDA(902) + frequency;
                        }
                    }

                    line.Contains(ol99ukmDA(922));
                    line.Contains(ol99ukmDA(766));
                }

                State = DeviceState.Handshaked;
                buf.Clear();
                autoEvent.Set();
                break;
            }

            break;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void AnalysisDeviceInfo(List<byte> buf)
    {
        string received = Encoding.ASCII.GetString(buf.ToArray());
        if (received.Contains(ol99ukmDA(962)) && received.Contains(ol99ukmDA(970)))
        {
            // The slice runs from the first 962 marker through the sixth character of the first
            // 970 marker. For example, a start of 0 and a 970 marker at 100 give endIndex 105 and
            // characters 0 to 105. Substring throws if the buffer ends before that point or if the
            // 970 marker comes first.
            int startIndex = received.IndexOf(ol99ukmDA(962));
            int endIndex = received.IndexOf(ol99ukmDA(970)) + 5;
            string info = received.Substring(startIndex, endIndex - startIndex + 1);
            LogFunction.Log((IFlowSys.CurrentLanguage == 0 ? ol99ukmDA(710) : ol99ukmDA(692)) + ol99ukmDA(722) + info);
            string[] lines = info.Split('\r', '\n');
            foreach (string line in lines)
            {
                if (line.Contains(ol99ukmDA(728)))
                {
                    // The version is read from fixed columns 18 to 21, so a shorter line throws.
                    IFlowSys.DSPSoftVersion = line.Substring(18, 4);
                    if (string.IsNullOrEmpty(IFlowSys.DSPSoftVersion) || Convert.ToDouble(IFlowSys.DSPSoftVersion, System.Globalization.CultureInfo.InvariantCulture) < 5)
                    {
                        IFlowSys.IFowTask.MtxChange = true;
                    }
                    else
                    {
                        IFlowSys.IFowTask.MtxChange = false;
                    }
                }
                if (line.Contains(ol99ukmDA(766)))
                {
                    // Takes everything from column 13 onward, then removes every occurrence of the
                    // ol99ukmDA(488) string.
                    string fpgaVersion = line.Substring(13, line.Length - 13);
                    if (fpgaVersion.Contains(ol99ukmDA(488)))
                    {
                        fpgaVersion = fpgaVersion.Replace(ol99ukmDA(488), "");
                    }
                    IFlowSys.FPGASoftVersion = fpgaVersion;
                }

                // The fixed-column tests are tried in order and the first match wins. If none
                // matches, Frequency keeps its earlier value.
                if (line.Contains(ol99ukmDA(986)) && line.Length > 13)
                {
                    if (line.Substring(4, 1) == ol99ukmDA(994))
                    {
                        IFlowSys.Frequency = ol99ukmDA(902) + line.Substring(4, 3);
                    }
                    else if (line.Substring(3, 1) == ol99ukmDA(1000))
                    {
                        IFlowSys.Frequency = ol99ukmDA(902) + line.Substring(3, 4);
                    }
                    else if (line.Contains(ol99ukmDA(1006)))
                    {
                        IFlowSys.Frequency = ol99ukmDA(1018);
                    }
                    else if (line.Substring(4, 1) == ol99ukmDA(1040))
                    {
                        IFlowSys.Frequency = ol99ukmDA(902) + line.Substring(4, 3);
                    }

                    // Reads 14 characters from column 7, so the line needs at least 21 characters.
                    // The length test above guarantees only 14.
                    IFlowSys.SerialNum = line.Substring(7, 14);
                }
                if (line.Contains(ol99ukmDA(1046)) && line.Length > 13)
                {
                    if (line.Contains(ol99ukmDA(1054)))
                    {
                        IFlowSys.Frequency = ol99ukmDA(1070);
                    }
                    IFlowSys.SerialNum = line.Substring(7, 14);
                }
            }

            // The extracted text is published and HandshakeCompleted runs before State changes and
            // the waiter is released.
            DataReceived?.Invoke(info, false);
            HandshakeCompleted();

            State = DeviceState.Handshaked;
            buf.Clear();
            autoEvent.Set();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void AnalysisMode(List<byte> buf)
    {
        var reply = Encoding.ASCII.GetString(buf.ToArray());
        // Only the ol99ukmDA(1094) marker is needed. Without it the buffer is kept until more data
        // arrives.
        if (reply.Contains(ol99ukmDA(1094)))
        {
            LogFunction.Log((IFlowSys.CurrentLanguage == 0 ? ol99ukmDA(710) : ol99ukmDA(692)) + ol99ukmDA(722) + reply);
            State = DeviceState.ModeChanged;
            buf.Clear();
            autoEvent.Set();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void AnalysisParam(List<byte> buf)
    {
        var reply = Encoding.ASCII.GetString(buf.ToArray());
        // Both the reply and curSendParam go through StrProcess, so they are compared in the same
        // stripped form.
        reply = StrProcess(reply);
        if (reply.Contains(ol99ukmDA(1106)))
        {
            // The ol99ukmDA(1106) marker records IFlowSys.CurCommd as a bad command. The reply is
            // also accepted as complete below, so the command is not waited on again.
            IFlowSys.BadCommdList.Add(IFlowSys.CurCommd);
        }

        if ((reply.Contains(StrProcess(curSendParam)) && reply.Contains(ol99ukmDA(410))) || reply.Contains(ol99ukmDA(1106)))
        {
            LogFunction.Log((IFlowSys.CurrentLanguage == 0 ? ol99ukmDA(710) : ol99ukmDA(692)) + ol99ukmDA(722) + reply);
            buf.Clear();
            autoEvent.Set();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private string StrProcess(string strinput)
    {
        // Removes every occurrence of two strings, ol99ukmDA(1132) first and then ol99ukmDA(330).
        return Strings.Replace(Strings.Replace(strinput, ol99ukmDA(1132), ""), ol99ukmDA(330), "");
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void AnalysisSetSend(List<byte> buf)
    {
        var reply = Encoding.ASCII.GetString(buf.ToArray());
        if (!reply.Contains(ol99ukmDA(1138)))
        {
            return;
        }

        LogFunction.Log((IFlowSys.CurrentLanguage == 0 ? ol99ukmDA(710) : ol99ukmDA(692)) + ol99ukmDA(722) + reply);
        // The buffer is cleared and autoEvent is set before the dialog opens. This releases the
        // waiting sender before ShowDialog blocks this thread.
        State = DeviceState.Sending;
        buf.Clear();
        autoEvent.Set();
        if (IFlowSys.BadCommdList.Count > 0)
        {
            badCommdForm = new BadCommdForm();
            badCommdForm.StartPosition = FormStartPosition.CenterParent;
            // While the modal dialog is open, Timer_Tick runs every 1000 ms. badCommdFormShowTime
            // is reset only after the dialog closes.
            badCommdForm.timer.Interval = 1000;
            badCommdForm.timer.Tick += new EventHandler(Timer_Tick);
            badCommdForm.timer.Start();
            badCommdForm.ShowDialog();
            badCommdFormShowTime = 0;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void AnalysisSurveyData(List<byte> buf)
    {
        if (buf.Count > 0)
        {
            // The whole buffer is queued as a single item, and an empty buffer is not queued.
            queuelist.Enqueue(buf.ToArray());
            buf.Clear();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool AnalysisSurveyData(List<int> startIndex)
    {
        // startIndex holds buffer positions of candidate frame starts. At least start + 5 bytes
        // are needed; for example, start 10 needs 15. The method returns false when it needs more
        // data or has nothing to check, and true when one candidate has been consumed.
        if (startIndex == null || startIndex.Count <= 0 || startIndex[0] < 0 || BufferData.Count <= startIndex[0] + 4)
        {
            return false;
        }

        // The length is a signed 16-bit value at start + 2, read in the machine's byte order.
        // Values of 0x8000 or above read as negative and are treated like zero.
        int bodyLength = BitConverter.ToInt16(BufferData.ToArray(), startIndex[0] + 2);
        if (bodyLength <= 0)
        {
            // Bytes up to and including the start byte are dropped, together with everything
            // before it. For example, start 10 drops 11 bytes, and a later start of 50 becomes 39.
            var dropCount = startIndex[0] + 1;
            BufferData.RemoveRange(0, dropCount);
            startIndex.RemoveAt(0);
            if (startIndex.Count > 0)
            {
                for (var i = 0; i < startIndex.Count; i++)
                {
                    startIndex[i] = startIndex[i] - dropCount;
                }
            }

            return true;
        }

        // The frame is bodyLength + 2 bytes: bodyLength bytes of body, then a 16-bit checksum at offset bodyLength. For
        // example, start 10 and bodyLength 100 need 112 buffered bytes, and the checksum sits at bytes
        // 110 and 111.
        if (BufferData.Count < startIndex[0] + bodyLength + 2)
        {
            return false;
        }

        // The checksum covers bytes from the start up to start + bodyLength and is compared with the
        // stored UInt16 that follows.
        if (FMath.rdiExamine(BufferData.ToArray(), startIndex[0], startIndex[0] + bodyLength) == BitConverter.ToUInt16(BufferData.ToArray(), startIndex[0] + bodyLength))
        {
            byte[] frame = new byte[bodyLength + 2];
            // The copy includes the two checksum bytes.
            BufferData.CopyTo(startIndex[0], frame, 0, frame.Length);

            //当前时间
            DateTime dstart = DateTime.UtcNow;
            // The timestamp is the second within the minute times 1000 plus milliseconds, so it
            // ranges from 0 to 59999. For example, frames at 12.300 s and 12.600 s give a
            // difference of 300 and a 500 ms sleep. A value that wraps at the minute gives a
            // negative difference, which also sleeps.
            NewTimeStamp = dstart.Second * 1000 + dstart.Millisecond;
            // Zero counts as unset. The first frame therefore gets a difference of 0 and also
            // sleeps.
            if (OldTimeStamp == 0)
            {
                OldTimeStamp = NewTimeStamp;
            }
            if ((NewTimeStamp - OldTimeStamp) < 500)
            {
                Thread.Sleep(500);
            }
            OldTimeStamp = NewTimeStamp;
            // tempData is the hand-off to the parameterless AnalysisSurveyData, which reads and
            // clears it.
            tempData = frame;
            AnalysisSurveyData();
            // The whole frame, including its checksum, is removed. With start 10 and bodyLength 100 that
            // is 112 bytes.
            var frameEnd = startIndex[0] + bodyLength + 2;
            BufferData.RemoveRange(0, frameEnd);
            startIndex.RemoveAt(0);
            if (startIndex.Count > 0)
            {
                for (var j = 0; j < startIndex.Count; j++)
                {
                    startIndex[j] = startIndex[j] - frameEnd;
                }
            }
        }
        else
        {
            // On a checksum mismatch, bytes through the start byte are dropped so that the next
            // candidate start can be tried.
            var dropCount = startIndex[0] + 1;
            BufferData.RemoveRange(0, dropCount);
            startIndex.RemoveAt(0);
            if (startIndex.Count > 0)
            {
                for (var k = 0; k < startIndex.Count; k++)
                {
                    startIndex[k] = startIndex[k] - dropCount;
                }
            }
        }

        return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void AnalysisSurveyData()
    {
        // Msg is reset at the start of every call, so no partial state carries over from an
        // earlier frame.
        base.Msg.Reset();
        try
        {
            bool isQFlow;
            if (State == DeviceState.Sending)
            {
                isQFlow = false;
            }
            else if (State == DeviceState.QFlow)
            {
                isQFlow = true;
            }
            else
            {
                // In any other state the method returns without clearing tempData.
                return;
            }

            var pdType = IFlowSys.PDType;
            if (tempData != null)
            {
                bool? analyzed = null;
                // PDType selects the parser. A type not listed leaves analyzed null, so tempData
                // is kept and Msg is not reset.
                switch (pdType)
                {
                    case 0:
                        analyzed = base.Msg.Analysis(tempData);
                        break;
                    case 3:
                    case 4:
                    case 5:
                    case 10:
                    case 22:
                        analyzed = base.Msg.AnalysisPD(tempData, IFlowSys.PDType);
                        break;
                    case 6:
                    case 8:
                    case 9:
                    case 21:
                    case 23:
                        analyzed = base.Msg.AnalysisPDStr(tempData, IFlowSys.PDType);
                        break;
                }

                // On success the data is published through OnGetNewData, then the frame is
                // released.
                if (analyzed == true)
                {
                    base.Msg.OnGetNewData();
                    tempData = null;
                }
                else if (analyzed == false)
                {
                    tempData = null;
                    base.Msg.Reset();
                }
            }

            // QFlow returns to Reseted after any handled frame, including one that failed to
            // parse. If an exception occurs, this line is skipped and the state stays QFlow.
            if (isQFlow)
            {
                State = DeviceState.Reseted;
            }
        }
        catch
        {
            // Any exception during parsing discards the frame and resets Msg.
            tempData = null;
            base.Msg.Reset();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void AnalysisBaudRate(List<byte> buf)
    {
        string strInput = Encoding.ASCII.GetString(buf.ToArray());
        // Every branch clears the buffer and sets autoEvent, so this reply handler never waits for
        // more input.
        if (strInput.Contains(ol99ukmDA(810)) && strInput.Contains(ol99ukmDA(1146)))
        {
            LogFunction.Log((IFlowSys.CurrentLanguage == 0 ? ol99ukmDA(710) : ol99ukmDA(692)) + ol99ukmDA(1166));
            buf.Clear();
            autoEvent.Set();
        }
        else if (strInput.Contains(IFlowSys.SendCMD.CB))
        {
            LogFunction.Log((IFlowSys.CurrentLanguage == 0 ? ol99ukmDA(710) : ol99ukmDA(692)) + ol99ukmDA(722) + IFlowSys.SendCMD.CB);
            buf.Clear();
            autoEvent.Set();
            // Only an echo of IFlowSys.SendCMD.CB calls BaudRateChanged, and it does so after the
            // waiter has been released.
            BaudRateChanged(true);
        }
        else
        {
            buf.Clear();
            autoEvent.Set();
        }
    }
}
