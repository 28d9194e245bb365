/*
 * Runs disk and file operations on a device over an ICommunication link and parses the device's
 * replies. Each public method hands one step object's Run to a single shared background thread,
 * replacing any thread already running. The Analysis methods decode buffered reply bytes: GB2312
 * text for status messages, or, for a file transfer, a header line followed by file bytes, with
 * fileName and fileSize recording which phase is active. A parser that recognises the end of an
 * operation sets State, clears the buffer and sets autoEvent. Results leave through SendingStrs
 * and through the handler delegates that the four events below wrap.
 */
using System;
using System.Text;
using System.Linq;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Concurrent;
using System.Collections.Generic;

using QUADATIA.CommunicationLibrary;
using iHCollector.DataStruct;

namespace solteRioDriver
{
    public partial class ProtocolH_IFlow : Protocol<HPD0Info>
    {
        /// <summary>
        /// Subscribers are stored in textReportHandlers, which AnalysisML invokes with the whole
        /// decoded reply once it contains the device-number label.
        /// </summary>
        public event Action<string> SendFileInfoList
        {
            add { textReportHandlers += value; }
            remove { textReportHandlers -= value; }
        }

        /// <summary>
        /// Subscriptions are forwarded to the progressChanged delegate.
        /// </summary>
        public event Action<float> UpdateReceiveFileInfos
        {
            add { progressChanged += value; }
            remove { progressChanged -= value; }
        }

        /// <summary>
        /// Subscriptions are forwarded to the fileNameReady delegate.
        /// </summary>
        public event Action<string> FileDataCheckError
        {
            add { fileNameReady += value; }
            remove { fileNameReady -= value; }
        }

        /// <summary>
        /// Subscriptions are forwarded to the boolResultHandlers delegate.
        /// </summary>
        public event Action<bool> OnOpenDiskDisplay
        {
            add { boolResultHandlers += value; }
            remove { boolResultHandlers -= value; }
        }

        /// <summary>
        /// iFlow联机握手
        /// </summary>
        /// <param name="com"></param>
        public void HandshakeME(ICommunication com)
        {
            // The step gets this instance and the link before its thread starts, so Run can use
            // both at once.
            CommandHelpers step = new CommandHelpers();
            step.Owner = this;
            step.Communication = com;
            try
            {
                // Only one step runs at a time: an earlier thread is aborted and dropped before
                // the new one takes its place in backThread.
                if (backThread != null)
                {
                    backThread.Abort();
                    backThread = null;
                }
                backThread = new Thread(new ThreadStart(step.Run));
                // The new thread copies the caller's cultures, so resource strings and number
                // formatting match the caller's.
                backThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                backThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                // As a background thread it does not keep the process alive on exit.
                backThread.IsBackground = true;
                backThread.Start();
            }
            catch (Exception ex)
            {
                // A failure to abort or start is only written to the console, and backThread is
                // left null so the next call starts fresh.
                Console.WriteLine(ex.Message);
                backThread = null;
            }
        }

        /// <summary>
        /// MINI-iFlow联机握手
        /// </summary>
        /// <param name="com"></param>
        public void HandshakeMM(ICommunication com)
        {
            // Same shared-thread handling as HandshakeME, running a StorageQueryStep.
            StorageQueryStep step = new StorageQueryStep();
            step.Flow = this;
            step.Communication = com;
            try
            {
                if (backThread != null)
                {
                    backThread.Abort();
                    backThread = null;
                }
                backThread = new Thread(new ThreadStart(step.Run));
                backThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                backThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                backThread.IsBackground = true;
                backThread.Start();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                backThread = null;
            }
        }

        /// <summary>
        /// MINI联机握手
        /// </summary>
        /// <param name="com"></param>
        public void HandshakeML(ICommunication com)
        {
            // Same shared-thread handling as HandshakeME, running a FileQueryStep.
            FileQueryStep step = new FileQueryStep();
            step.Flow = this;
            step.Communication = com;
            try
            {
                if (backThread != null)
                {
                    backThread.Abort();
                    backThread = null;
                }
                backThread = new Thread(new ThreadStart(step.Run));
                backThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                backThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                backThread.IsBackground = true;
                backThread.Start();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                backThread = null;
            }
        }

        /// <summary>
        /// 查询设备数据
        /// </summary>
        public void HandshakeMT(ICommunication com, string[] fileNames)
        {
            DataSendingStep step = new DataSendingStep();
            // fileNames is handed to the step before the thread starts, because Run reads it on
            // the new thread.
            step.fileNames = fileNames;
            step.Flow = this;
            step.Communication = com;
            try
            {
                if (backThread != null)
                {
                    backThread.Abort();
                    backThread = null;
                }
                backThread = new Thread(new ThreadStart(step.Run));
                backThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                backThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                backThread.IsBackground = true;
                backThread.Start();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                backThread = null;
            }
        }

        /// <summary>
        /// 查询设备数据--即Mini型跑查可视波形
        /// </summary>
        public void HandshakeMT(ICommunication com)
        {
            // Overload without file names: same thread handling, running an AllDataSendingStep.
            AllDataSendingStep step = new AllDataSendingStep();
            step.Flow = this;
            step.Communication = com;
            try
            {
                if (backThread != null)
                {
                    backThread.Abort();
                    backThread = null;
                }
                backThread = new Thread(new ThreadStart(step.Run));
                backThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                backThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                backThread.IsBackground = true;
                backThread.Start();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                backThread = null;
            }
        }

        /// <summary>
        /// 打开磁盘显示
        /// </summary>
        public void SendOpenDisk(ICommunication com)
        {
            // Same shared-thread handling as HandshakeME, running an OpenDiskStep.
            OpenDiskStep step = new OpenDiskStep();
            step.Flow = this;
            step.Communication = com;
            try
            {
                if (backThread != null)
                {
                    backThread.Abort();
                    backThread = null;
                }
                backThread = new Thread(new ThreadStart(step.Run));
                backThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                backThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                backThread.IsBackground = true;
                backThread.Start();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                backThread = null;
            }
        }

        private void AnalysisMM(List<byte> buf)
        {
            bool hit = false;
            // GB2312 is needed because the markers searched for are Chinese text.
            string reply = Encoding.GetEncoding("GB2312").GetString(buf.ToArray());

            // A drive listing counts only when the name, volume label, free space and total space
            // labels all appear.
            if (reply.Contains("名称") && reply.Contains("卷标")
                && reply.Contains("剩余空间") && reply.Contains("总空间"))
            {
                int last = reply.LastIndexOf("剩余空间");
                int next = reply.LastIndexOf("总空间");
                // If the last total-space label comes before the last free-space label, the method
                // returns with buf untouched, so later bytes can complete the listing.
                if (next < last) return;

                // Splitting on both '\r' and '\n' leaves an empty entry between each CRLF pair.
                // The lines go to SendingStrs with flag 1.
                string[] driveInfo = reply.Split(new[] { '\r', '\n' });
                if (SendingStrs != null)
                    SendingStrs(driveInfo, 1);

                hit = true;
            }
            else if (reply.Contains("具体原因已隔离"))
            {
                // A reply that contains the isolated-fault phrase is reported as a memory failure
                // instead.
                var res = new[] { Properties.Resources.strMemoryFailure };

                if (SendingStrs != null)
                    SendingStrs(res, 1);

                hit = true;
            }

            // Only a recognised reply ends the query. State changes, buf is cleared so the next
            // reply starts empty, and autoEvent is set for whatever waits on it.
            if (hit)
            {
                State = HDeviceState.Disk_StorageQueryComleted;
                buf.Clear();
                autoEvent.Set();
            }
        }

        private void AnalysisME(List<byte> buf)
        {
            string reply = Encoding.GetEncoding("GB2312").GetString(buf.ToArray());

            // A cancelled format only reports a warning with flag 0 and clears buf. It does not
            // set autoEvent, so the operation does not end here.
            if (reply.Contains("格式化已取消"))
            {
                var res = new[] { Properties.Resources.strFormattingWarning };
                if (SendingStrs != null)
                    SendingStrs(res, 0);
                buf.Clear();
            }

            // This check still uses reply, which was decoded before any clear, so a single reply
            // can trigger both blocks.
            if (reply.Contains("格式化为102") || reply.Contains("与容量不兼容"))
            {
                State = HDeviceState.Disk_Formatted;
                // The outcome defaults to a format error. A success phrase takes precedence over a
                // failure phrase when both appear.
                var res = new[] { Properties.Resources.strFormatError };

                if (reply.Contains("格式化成功完成"))
                    res = new[] { Properties.Resources.strFormatCompleted };
                else if (reply.Contains("失败"))
                    res = new[] { Properties.Resources.strFormatFailed };

                if (SendingStrs != null)
                    SendingStrs(res, 0);

                buf.Clear();
                autoEvent.Set();
            }
        }

        private void AnalysisML(List<byte> buf)
        {
            string reply = Encoding.GetEncoding("GB2312").GetString(buf.ToArray());
            // When both the timestamp and device-number labels appear, a file-query message is
            // sent and the next block runs too, so that reply produces two messages.
            if (reply.Contains("时间戳") && reply.Contains("设备编号"))
            {
                var res = new[] { Properties.Resources.strFileQuery };
                if (SendingStrs != null)
                    SendingStrs(res, 1);
            }

            // The device-number label alone completes the query. The full reply text goes to
            // textReportHandlers before the completion message is sent.
            if (reply.Contains("设备编号"))
            {
                State = HDeviceState.Disk_FileQueryComleted;
                textReportHandlers?.Invoke(reply);

                if (SendingStrs != null)
                {
                    var res = new[] { Properties.Resources.strFileQueryCompleted };
                    SendingStrs(res, 1);
                }

                buf.Clear();
                autoEvent.Set();
            }
        }

        /// <summary>
        /// Handles one file transfer in two phases. While fileName is empty or fileSize is zero it
        /// looks for a header line; otherwise it treats buf as file content and watches for a
        /// trailer.
        /// </summary>
        private void AnalysisMTFile(List<byte> buf)
        {
            if (fileName == "" || fileSize == 0)
            {//分析获取文件信息
                string reply = Encoding.ASCII.GetString(buf.ToArray());
                // A header needs the echo of curMTCMD, an AW_ entry and a line break. Without all
                // three, buf is kept until it grows large.
                if (reply.Contains(curMTCMD) && reply.Contains("AW_") && reply.Contains("\r\n"))
                {
                    SendingStrs(new[] { curMTCMD }, 1);
                    int regionLength = 0;
                    int startIndex = reply.IndexOf("AW_");
                    string fileStr = reply.Substring(startIndex);
                    if (!fileStr.Contains("\r\n"))
                        return;

                    foreach (string info in fileStr.Split(new[] { '\r', '\n' }))
                    {
                        if (info.Contains("AW_"))
                        {
                            // A line of 12 characters or fewer cannot hold the 11-character name
                            // plus a size, so the method returns and waits.
                            if (info.Length <= 12)//必须保证有文件名长度
                                return;

                            int fileInfoStartIndex = info.IndexOf("AW_");
                            // The name starts one character after the A of AW_ and is 11
                            // characters long. For the line AW_00001.WAV1024 this gives
                            // W_00001.WAV, and sizeText is 1024.
                            fileName = info.Substring(fileInfoStartIndex + 1, 11);
                            string sizeText = info.Substring(fileInfoStartIndex + 12);
                            // Convert.ToInt32 throws FormatException if the rest of the line is
                            // not an integer.
                            fileSize = Convert.ToInt32(sizeText);

                            fileStarted?.Invoke(fileName, fileSize);
                            // The 2 added here covers the CRLF that ends the header line.
                            regionLength = info.Length + 2;
                            break;
                        }
                    }

                    // ASCII decoding gives one character per byte, so this index matches buf.
                    // Everything up to and including the header line is removed, and any remaining
                    // bytes are file data.
                    buf.RemoveRange(0, startIndex + regionLength);//移除数据
                    // Only names ending in WAV start the content phase. Any other header resets
                    // the name and size, so the search moves on to the next header.
                    if (fileName.EndsWith("WAV"))
                    {
                        // File bytes that came in the same chunk as the header are parsed as
                        // content now, so a trailer in that chunk also completes the file.
                        if (buf.Count > 0)
                        {
                            AnalysisMTFile(buf);
                        }
                    }
                    else
                    {
                        fileName = "";
                        fileSize = 0;
                    }
                }
                else
                {
                    // With no header found, buf is cut by 100000 bytes once it grows past that
                    // size, so unmatched data cannot grow without bound.
                    if (buf.Count > 100000)
                    {
                        buf.RemoveRange(0, 100000);//移除数据
                    }
                }
            }
            else
            {//开始分析文件内容
                if (buf.Count > 0)
                {
                    bool receiveCompleted = false;
                    UInt16 crc16 = 0;
                    string chunkText = Encoding.GetEncoding(28591).GetString(buf.ToArray());
                    // The trailer is searched for only when this chunk would push the total past
                    // fileSize; until then the whole chunk is file data. If the total would
                    // overflow and the marker is absent, the method returns and waits for more
                    // bytes.
                    if (dataCache.Count + buf.Count > fileSize)
                    {
                        System.Console.WriteLine(chunkText);
                        if (chunkText.Contains("\xAA\x17\xFF"))
                        {
                            // With single-byte decoding each byte becomes one character, so string
                            // indexes match buffer indexes. That lets IndexOf results be used
                            // directly with RemoveRange and BitConverter.
                            int startIndex = chunkText.IndexOf("\xAA\x17\xFF");
                            // The trailer needs 8 bytes from its start, with the CRC at offsets 6
                            // and 7, read by BitConverter in the machine's byte order. For
                            // example, with 1000 bytes cached and the marker at index 24, buf must
                            // hold at least 32 bytes.
                            if (buf.Count < startIndex + 8)
                                return;

                            crc16 = BitConverter.ToUInt16(buf.ToArray(), startIndex + 6);
                            // Dropping the trailer and everything after it leaves only the file's
                            // final bytes in buf.
                            buf.RemoveRange(startIndex, buf.Count - startIndex);//移除数据
                            receiveCompleted = true;
                        }
                        else
                        {
                            return;
                        }
                    }

                    dataCache.AddRange(buf.ToArray());
                    if (buf.Count > 0)
                    {
                        // Each chunk is forwarded with the file's name and declared size as it is
                        // cached.
                        sendSerialPortFileDataHandlers?.Invoke(buf.ToArray(), fileName, fileSize);
                    }
                    buf.Clear();//移除数据

                    if (receiveCompleted)
                    {
                        // The value rdiExamine returns over all cached bytes is compared with the
                        // received CRC, and the match result is reported through
                        // dataVerificationResultHandlers.
                        if (FCollector.Functions.FMath.rdiExamine(dataCache, 0, dataCache.Count) == crc16)
                            dataVerificationResultHandlers?.Invoke(fileName, true);
                        else
                            dataVerificationResultHandlers?.Invoke(fileName, false);

                        // Resetting the name, size and cache puts the parser back into the header
                        // phase for the next file before autoEvent is set.
                        fileName = "";
                        fileSize = 0;
                        dataCache.Clear();
                        State = HDeviceState.Disk_DataSendCompeted;
                        autoEvent.Set();
                    }
                }
            }
        }
    }
}
