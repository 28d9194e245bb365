/*
 * Runs disk commands against the device and parses its replies. Each Handshake method builds a
 * worker object, starts it on the shared backThread field, and first aborts any worker that is
 * still running. The Analysis methods take the reply bytes collected so far and test them for
 * marker strings. When a reply is complete they pass messages to SendingStrs, set State, clear the
 * buffer and call autoEvent.Set, which releases any thread waiting on that event. AnalysisMTFile
 * works as a two-phase state machine. While fileName and fileSize are empty it looks for a file
 * header, and after that it collects file bytes until a trailer closes the file. The three events
 * update their backing delegate fields without locks.
 */
using FCollector.DataStruct;
using FCollector.Functions;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Threading;
using QUADATIA.CommunicationLibrary;

namespace FDeviceDriver
{
    public partial class ProtocolIFlow : Protocol<ADPInfo>
    {
        /// <summary>
        /// Subscribers are stored in fileInfoListHandler, which AnalysisML invokes with the whole
        /// accumulated listing text once the listing is complete.
        /// </summary>
        public event Action<string> SendFileInfoList
        {
            add
            {
                Action<string> action;
                Action<string> action2 = fileInfoListHandler;
                // CompareExchange installs the new delegate only if the field still holds the
                // snapshot taken in this pass. Otherwise it returns the newer value and the loop
                // retries with it, so a subscription made at the same time is not lost.
                do
                {
                    action = action2;
                    Action<string> value2 = (Action<string>)Delegate.Combine(action, value);
                    action2 = Interlocked.CompareExchange(ref fileInfoListHandler, value2, action);
                }
                while ((object)action2 != action);
            }
            remove
            {
                Action<string> action;
                Action<string> action2 = fileInfoListHandler;
                do
                {
                    action = action2;
                    Action<string> value2 = (Action<string>)Delegate.Remove(action, value);
                    action2 = Interlocked.CompareExchange(ref fileInfoListHandler, value2, action);
                }
                while ((object)action2 != action);
            }
        }

        /// <summary>
        /// Stored in ProgressChanged through the same compare-exchange loop as SendFileInfoList.
        /// </summary>
        public event Action<float> UpdateReceiveFileInfos
        {
            add
            {
                Action<float> action;
                Action<float> action2 = ProgressChanged;
                do
                {
                    action = action2;
                    Action<float> value2 = (Action<float>)Delegate.Combine(action, value);
                    action2 = Interlocked.CompareExchange(ref ProgressChanged, value2, action);
                }
                while ((object)action2 != action);
            }
            remove
            {
                Action<float> action;
                Action<float> action2 = ProgressChanged;
                do
                {
                    action = action2;
                    Action<float> value2 = (Action<float>)Delegate.Remove(action, value);
                    action2 = Interlocked.CompareExchange(ref ProgressChanged, value2, action);
                }
                while ((object)action2 != action);
            }
        }

        /// <summary>
        /// Stored in FileVerifyFailed through the same compare-exchange loop.
        /// </summary>
        public event Action<string> FileDataCheckError
        {
            add
            {
                Action<string> action;
                Action<string> action2 = FileVerifyFailed;
                do
                {
                    action = action2;
                    Action<string> value2 = (Action<string>)Delegate.Combine(action, value);
                    action2 = Interlocked.CompareExchange(ref FileVerifyFailed, value2, action);
                }
                while ((object)action2 != action);
            }
            remove
            {
                Action<string> action;
                Action<string> action2 = FileVerifyFailed;
                do
                {
                    action = action2;
                    Action<string> value2 = (Action<string>)Delegate.Remove(action, value);
                    action2 = Interlocked.CompareExchange(ref FileVerifyFailed, value2, action);
                }
                while ((object)action2 != action);
            }
        }

        /// <summary>
        /// Runs DiskFormatter.Run in the background. Every Handshake method uses the one backThread
        /// field, so starting any command replaces the worker of whichever command ran before.
        /// </summary>
        public void HandshakeME(ICommunication com)
        {
            DiskFormatter formatter = new DiskFormatter();
            formatter.Device = this;
            formatter.Communication = com;
            try
            {
                // Any previous worker is aborted before its replacement starts, so backThread only
                // ever refers to the newest worker.
                if (backThread != null)
                {
                    backThread.Abort();
                    backThread = null;
                }
                backThread = new Thread(new ThreadStart(formatter.Run));
                // Copies the caller's cultures so that localized resource strings resolved on the
                // worker use the same language as the caller.
                backThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                backThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                // A background thread does not keep the process alive when the foreground threads
                // exit.
                backThread.IsBackground = true;
                backThread.Start();
            }
            catch (Exception ex)
            {
                // backThread is cleared on failure so that the next call does not try to abort a
                // thread that never started.
                LogFunction.Log(ex.Message);
                backThread = null;
            }
        }

        /// <summary>
        /// Same start-up sequence as HandshakeME, running DiskStorageQueryWorker.Run instead.
        /// </summary>
        public void HandshakeMM(ICommunication com)
        {
            DiskStorageQueryWorker query = new DiskStorageQueryWorker();
            query.Device = this;
            query.Communication = com;
            try
            {
                if (backThread != null)
                {
                    backThread.Abort();
                    backThread = null;
                }
                backThread = new Thread(new ThreadStart(query.Run));
                backThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                backThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                backThread.IsBackground = true;
                backThread.Start();
            }
            catch (Exception ex)
            {
                LogFunction.Log(ex.Message);
                backThread = null;
            }
        }


        /// <summary>
        /// Same start-up sequence, running DiskFileQuery.Run.
        /// </summary>
        public void HandshakeML(ICommunication com)
        {
            DiskFileQuery query = new DiskFileQuery();
            query.Device = this;
            query.Communication = com;
            try
            {
                if (backThread != null)
                {
                    backThread.Abort();
                    backThread = null;
                }
                backThread = new Thread(new ThreadStart(query.Run));
                backThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                backThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                backThread.IsBackground = true;
                backThread.Start();
            }
            catch (Exception ex)
            {
                LogFunction.Log(ex.Message);
                backThread = null;
            }
        }


        /// <summary>
        /// Sends the named files through DiskFileSender.SendDiskFiles. This is the only Handshake
        /// method that replaces autoEvent before starting.
        /// </summary>
        public void HandshakeMT(ICommunication com, string[] fileNames)
        {
            DiskFileSender sender = new DiskFileSender();
            sender.fileNames = fileNames;
            sender.Device = this;
            sender.Communication = com;
            try
            {
                if (backThread != null)
                {
                    backThread.Abort();
                    backThread = null;
                }
                // The event starts unsignaled, so a wait on it blocks until AnalysisMTFile, or
                // another Analysis method, calls Set.
                autoEvent = new AutoResetEvent(false);
                backThread = new Thread(new ThreadStart(sender.SendDiskFiles));
                backThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                backThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                backThread.IsBackground = true;
                backThread.Start();
            }
            catch (Exception ex)
            {
                LogFunction.Log(ex.Message);
                backThread = null;
            }
        }

        /// <summary>
        /// Sends all files through AllFilesSender.SendAllFiles and keeps whatever autoEvent already
        /// exists.
        /// </summary>
        public void HandshakeMT(ICommunication com)
        {
            AllFilesSender sender = new AllFilesSender();
            sender.Device = this;
            sender.Communication = com;
            try
            {
                if (backThread != null)
                {
                    backThread.Abort();
                    backThread = null;
                }
                backThread = new Thread(new ThreadStart(sender.SendAllFiles));
                backThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                backThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                backThread.IsBackground = true;
                backThread.Start();
            }
            catch (Exception ex)
            {
                LogFunction.Log(ex.Message);
                backThread = null;
            }
        }

        /// <summary>
        /// Completes only when all three markers are present. Until then the buffer is left
        /// untouched, so later bytes are appended and the whole reply is checked again.
        /// </summary>
        private void AnalysisMM(List<byte> buf)
        {
            string analysisData = System.Text.Encoding.ASCII.GetString(buf.ToArray());

            if (analysisData.Contains(StringResources.StringTable.ol99ukmDA(272)) && analysisData.Contains(StringResources.StringTable.ol99ukmDA(280)) && analysisData.Contains(StringResources.StringTable.ol99ukmDA(294)))
            {
                // Splitting on both '\r' and '\n' leaves an empty entry between each CR LF pair,
                // and those empty entries are forwarded as they are.
                string[] strs = analysisData.Split('\r', '\n');

                if (SendingStrs != null)
                {
                    SendingStrs.Invoke(strs, 1);
                }
                State = DeviceState.Disk_StorageQueryComleted;
                // Clearing the buffer stops the same reply from matching again on the next call.
                buf.Clear();

                autoEvent.Set();
            }

        }

        /// <summary>
        /// Sets the thread's UI culture from IFlowSys.CurrentLanguage first. A value of 0 picks one
        /// culture and any other value picks the other, so the resource message below comes out in
        /// that language.
        /// </summary>
        private void AnalysisMM1(List<byte> buf)
        {
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(IFlowSys.CurrentLanguage == 0 ? StringResources.StringTable.ol99ukmDA(314) : StringResources.StringTable.ol99ukmDA(306));

            bool handled = false;
            string analysisData = System.Text.Encoding.ASCII.GetString(buf.ToArray());

            // Besides the three markers AnalysisMM needs, this also requires a fourth closing
            // marker.
            if (analysisData.Contains(StringResources.StringTable.ol99ukmDA(272)) && analysisData.Contains(StringResources.StringTable.ol99ukmDA(280)) && analysisData.Contains(StringResources.StringTable.ol99ukmDA(294)) && analysisData.Contains(StringResources.StringTable.ol99ukmDA(330)))
            {
                int statrIndex = analysisData.LastIndexOf(StringResources.StringTable.ol99ukmDA(294));
                int endIndex = analysisData.LastIndexOf(StringResources.StringTable.ol99ukmDA(330));

                // If the last opening marker comes after the last closing marker, a newer reply
                // has started but not finished. The method returns with the buffer kept so the
                // rest can arrive.
                if (statrIndex > endIndex)
                {
                    return;
                }

                string[] strs = analysisData.Split('\r', '\n');

                if (SendingStrs != null)
                {
                    SendingStrs.Invoke(strs, 1);
                }
                handled = true;
            }
            else if (analysisData.Contains(StringResources.StringTable.ol99ukmDA(336)))
            {
                string[] strs = new string[] { Properties.Resources.strMemoryFailure };

                if (SendingStrs != null)
                {
                    SendingStrs.Invoke(strs, 1);
                }
                handled = true;
            }

            // Both the normal reply and the failure reply end the query the same way.
            if (handled)
            {

                State = DeviceState.Disk_StorageQueryComleted;
                buf.Clear();

                autoEvent.Set();
            }
        }

        /// <summary>
        /// Decodes with a named encoding, not ASCII, because the reply is compared with localized
        /// resource strings; the culture is set first for that reason. Both checks run on the same
        /// text, so a buffer holding both the warning and the completion text produces both
        /// messages.
        /// </summary>
        private void AnalysisME(List<byte> buf)
        {
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(IFlowSys.CurrentLanguage == 0 ? StringResources.StringTable.ol99ukmDA(314) : StringResources.StringTable.ol99ukmDA(306));
            string reply = Encoding.GetEncoding(StringResources.StringTable.ol99ukmDA(368)).GetString(buf.ToArray());
            if (reply.Contains(Properties.Resources.strFormattingWarning))
            {
                // The warning is forwarded with code 0 and the buffer is cleared, but State and
                // autoEvent stay unchanged, so the waiting side keeps waiting for completion.
                string[] strs = new string[] { Properties.Resources.strFormattingWarning };
                if (SendingStrs != null)
                {
                    SendingStrs.Invoke(strs, 0);
                }

                buf.Clear();
            }

            if (reply.Contains(Properties.Resources.strFormatCompleted))
            {
                State = DeviceState.Disk_Formatted;
                string[] strs = new string[] { Properties.Resources.strFormatCompleted };
                if (SendingStrs != null)
                {
                    SendingStrs.Invoke(strs, 0);
                }
                buf.Clear();

                autoEvent.Set();
            }

        }

        private void AnalysisML(List<byte> buf)
        {
            // Bytes are moved into dataMLlist on every call. The decoded text is therefore the
            // whole listing received so far, not only the newest chunk.
            dataMLlist.AddRange(buf);
            buf.Clear();
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(IFlowSys.CurrentLanguage == 0 ? StringResources.StringTable.ol99ukmDA(314) : StringResources.StringTable.ol99ukmDA(306));
            string listText = Encoding.ASCII.GetString(dataMLlist.ToArray());

            // The first marker together with the end marker triggers the localized file-query
            // message.
            if (listText.Contains(StringResources.StringTable.ol99ukmDA(384)) && listText.Contains(StringResources.StringTable.ol99ukmDA(396)))
            {
                string[] strs = new string[] { Properties.Resources.strFileQuery };
                if (SendingStrs != null)
                {
                    SendingStrs.Invoke(strs, 1);
                }
            }

            // The end marker completes the listing. The full accumulated text goes to
            // SendFileInfoList subscribers before the completion message is sent.
            if (listText.Contains(StringResources.StringTable.ol99ukmDA(396)))
            {
                State = DeviceState.Disk_FileQueryComleted;
                fileInfoListHandler?.Invoke(listText);

                if (SendingStrs != null)
                {
                    string[] strs = new string[] { Properties.Resources.strFileQueryCompleted };
                    SendingStrs.Invoke(strs, 1);
                }
                buf.Clear();

                autoEvent.Set();
            }
        }

        /// <summary>
        /// When fileName is empty or fileSize is 0 the method parses a header. Otherwise the bytes
        /// are file content for the header already parsed.
        /// </summary>
        private void AnalysisMTFile(List<byte> buf)
        {
            if (fileName == "" || fileSize == 0)
            {
                string reply = Encoding.ASCII.GetString(buf.ToArray());
                // A header counts only if the reply echoes the current command (curMTCMD) and
                // contains both header markers.
                if (reply.Contains(curMTCMD) && reply.Contains(StringResources.StringTable.ol99ukmDA(410)) && reply.Contains(StringResources.StringTable.ol99ukmDA(0)))
                {
                    SendingStrs.Invoke(new string[] { curMTCMD }, 1);

                    int checkSize = 0;
                    int headerStart = reply.IndexOf(StringResources.StringTable.ol99ukmDA(410));
                    // Parsing starts at the first header marker, so any bytes before it are
                    // ignored.
                    string start = reply.Substring(headerStart);
                    if (!start.Contains(StringResources.StringTable.ol99ukmDA(0)))
                    {
                        return;
                    }

                    string[] strs = start.Split('\r', '\n');

                    foreach (string s in strs)
                    {
                        if (s.Contains(StringResources.StringTable.ol99ukmDA(410)))
                        {
                            // A line of 12 characters or fewer has no size digits after the name.
                            // The method returns and keeps the buffer.
                            if (s.Length <= 12)
                            {
                                return;
                            }

                            var index = s.IndexOf(StringResources.StringTable.ol99ukmDA(410));
                            // Takes the 11 characters after the marker position as the name and
                            // the rest of the line as the size. For example, a marker followed by
                            // an 11-character name and then "2048" gives that name and fileSize
                            // 2048. The size text must be a plain integer, or Convert.ToInt32
                            // throws.
                            fileName = s.Substring(index + 1, 11);
                            string sizeText = s.Substring(index + 12);
                            fileSize = Convert.ToInt32(sizeText);

                            FileStarted?.Invoke(fileName, fileSize);

                            // This is the number of header bytes consumed from headerStart. It is the
                            // size digits plus the 12-character prefix, plus the trailing carriage
                            // return and line feed. For example, a size of "2048" gives 4 + 12 + 2
                            // = 18 bytes.
                            checkSize = sizeText.Length + 12;
                            checkSize += 2; // 最后面有回车换行两个字符
                            break;
                        }
                    }
                    // Removes everything up to the end of the header and keeps any file bytes that
                    // arrived in the same buffer. For example, headerStart 5 with checkSize 18
                    // removes 23 bytes. If no line matched, checkSize stays 0 and only the bytes
                    // before the header are removed.
                    buf.RemoveRange(0, headerStart + checkSize);

                    // Only names with this ending go on to the data phase. Any other name resets
                    // to header parsing, so that file's bytes are not collected.
                    if (fileName.EndsWith(StringResources.StringTable.ol99ukmDA(416)))
                    {
                        if (buf.Count <= 0)
                        {
                            return;
                        }

                        // fileName and fileSize are set now, so the recursive call treats the
                        // leftover bytes as file data right away.
                        AnalysisMTFile(buf);
                    }
                    else
                    {
                        fileName = "";
                        fileSize = 0;
                    }
                }
                else
                {
                    // With no complete header, the bytes are kept so a split header can finish.
                    // Once more than 100000 bytes pile up, they are dropped.
                    if (buf.Count > 100000)
                    {
                        buf.Clear();
                    }
                }
                return;
            }

            if (buf.Count > 0)
            {
                ushort sum = 0;
                bool trailerFound = false;

                string received = Encoding.ASCII.GetString(buf.ToArray());
                // ASCII decoding turns each byte into one character, so the character index of the
                // trailer marker is also its byte index in buf.
                if (received.Contains(StringResources.StringTable.ol99ukmDA(428)))
                {
                    int index = received.IndexOf(StringResources.StringTable.ol99ukmDA(428));
                    // The 16-bit checksum sits at bytes index+6 and index+7. If they have not
                    // arrived yet, the method returns with the buffer kept.
                    if (buf.Count < index + 8)
                    {
                        return;
                    }
                    // BitConverter reads the two bytes in the machine's byte order.
                    sum = BitConverter.ToUInt16(buf.ToArray(), index + 6);
                    trailerFound = true;

                    // Removes the trailer and everything after it, so only file bytes reach
                    // dataCache and the chunk event.
                    buf.RemoveRange(index, buf.Count - index);
                }

                dataCache.AddRange(buf.ToArray());

                // Subscribers get each content chunk as it arrives, along with the name and the
                // announced size.
                FileChunkReceived?.Invoke(buf.ToArray(), fileName, fileSize);
                buf.Clear();
                // The file counts as complete once its trailer has arrived and the cached bytes
                // reach the size announced in the header. The checksum is then computed over the
                // whole cache, not just the last chunk.
                if (trailerFound && dataCache.Count >= fileSize)
                {
                    // FMath.rdiExamine runs over all cached bytes and its result is compared with
                    // the trailer checksum. FileVerified reports whether they match.
                    if (FMath.rdiExamine(dataCache.ToArray(), 0, dataCache.Count) == sum)
                    {
                        FileVerified?.Invoke(fileName, true);
                    }
                    else
                    {
                        FileVerified?.Invoke(fileName, false);
                    }
                    // Resetting fileName, fileSize and the cache puts the method back into header
                    // parsing for the next file.
                    fileName = "";
                    fileSize = 0;
                    dataCache.Clear();

                    State = DeviceState.Disk_DataSendCompeted;
                    autoEvent.Set();
                }
            }
        }

    }
}
