/*
 * Reassembles files sent from a data logger's storage disk out of raw receive buffers, in a
 * single-file mode and in an all-files mode. Each parser is called over and over with newly
 * arrived bytes and keeps its progress in shared fields: fileName and fileSize for the current
 * file, dataCache for held bytes, startBit for where the payload starts, and curNumber and
 * fileNumber for counting files. Headers and markers are found by decoding bytes as ASCII. Each
 * file ends with an "EV" trailer, whose 16-bit value at offset 6 is compared with FMath.rdiExamine
 * over the payload. When a transfer finishes, the parser sets State and signals autoEvent.
 */
using FCollector.DataStruct;
using FCollector.Functions;
using FDeviceDriver.Properties;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using QUADATIA.CommunicationLibrary;

namespace FDeviceDriver
{
    /// <summary>
    /// 解析iFS系列采集器存储盘数据
    /// </summary>
    public partial class ProtocolIFlow : Protocol<ADPInfo>
    {
        #region 单文件传输

        /// <summary>
        /// 分析单文件数据
        /// </summary>
        /// <param name="buf"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AnalysisMTFile1(List<byte> buf)
        {
            // While no file is in progress, incoming bytes are scanned for a header. Once a header
            // sets fileName and fileSize, later calls take the else branch and treat the bytes as
            // file content.
            if (fileName == "" || fileSize == 0)
            {
                // Encoding.ASCII turns each byte into exactly one char, so an index found in the
                // string is also a byte offset into buf. Bytes above 0x7F decode as '?'.
                string sBuf = Encoding.ASCII.GetString(buf.ToArray());
                if (sBuf.Contains(curMTCMD) && sBuf.Contains("MTFILE") && sBuf.Contains("?"))
                {
                    SendingStrs(new string[] { curMTCMD }, (int)MsgType.Debug);
                    int startIdx = 0;
                    int ind = sBuf.IndexOf("MTFILE");
                    sBuf = sBuf.Substring(ind);
                    if (!sBuf.Contains("?"))
                    {
                        return;
                    }
                    foreach (var item in sBuf.Split(new char[] { '\r', '\n' }))
                    {
                        if (item.Contains("MTFILE"))
                        {
                            // The name is taken as the 11 chars after the first char of "MTFILE",
                            // and the size as the text from offset 12 on. A line of 12 chars or
                            // fewer is left in buf and the call returns.
                            if (item.Length <= 12) return;
                            int idx = item.IndexOf("MTFILE");
                            fileName = item.Substring(idx + 1, 11);
                            string len = item.Substring(idx + 12);
                            // Convert.ToInt32 throws if the size text is not a plain integer, and
                            // nothing in this method catches it.
                            fileSize = Convert.ToInt32(len);
                            FileStarted?.Invoke(fileName, fileSize);

                            // The header line is taken to end in two terminator bytes, so the
                            // offset just past it is its length plus 2.
                            startIdx = item.Length + 2;
                            break;
                        }
                    }
                    // Example: "MTFILE" at offset 5 in a 20-char line gives RemoveRange(0, 27).
                    // This leaves only the bytes that follow the header.
                    buf.RemoveRange(0, ind + startIdx);
                    if (fileName.EndsWith("dat"))
                    {
                        if (buf.Count <= 0)
                            return;
                        // Payload bytes that arrived with the header are handled at once. The
                        // recursive call sees fileName set and runs the data branch.
                        AnalysisMTFile1(buf);
                    }
                    else
                    {
                        // Only names ending in "dat" are received. Any other header is dropped and
                        // the state is cleared to wait for the next header.
                        fileName = "";
                        fileSize = 0;                        
                    }
                }
                else
                {
                    // Bounds unmatched input while no header is found. For example, 150000 bytes
                    // shrink to the last 50000.
                    if (buf.Count > 100000)
                    {
                        buf.RemoveRange(0, 100000);
                    }
                }
            }
            else
            {
                if (buf.Count > 0)
                {
                    bool isRdi = false;
                    int evLenth = 0;
                    string strContent = Encoding.ASCII.GetString(buf.ToArray());
                    // A chunk that would run past the announced size must hold the end trailer. If
                    // "EV" is missing, the call returns and leaves buf for a later call that
                    // brings more bytes.
                    if (dataCache.Count + buf.Count > fileSize)
                    {
                        if (strContent.Contains("EV"))
                        {
                            int idx = strContent.IndexOf("EV");
                            // At least 8 bytes from "EV" are needed so the 16-bit value at offset
                            // 6 can be read. A shorter tail waits in buf.
                            if (buf.Count < idx + 8) return;
                            //验证RDI
                            evLenth = BitConverter.ToUInt16(buf.ToArray(),
            idx + 6);//得到RDI长度
                            // Everything from "EV" on is cut away, so only payload is appended.
                            // Example: fileSize 1000, 900 cached, 150 new bytes with "EV" at 100
                            // gives 100 kept bytes and a check value read from buf[106..107].
                            buf.RemoveRange(idx, buf.Count - idx);//移除多余数据
                            isRdi = true;
                        }
                        else
                        {
                            return;
                        }
                    }

                    dataCache.AddRange(buf.ToArray());
                    if (buf.Count > 0)
                    {
                        // Listeners get every chunk as it arrives, before the file as a whole is
                        // verified.
                        FileChunkReceived?.Invoke(buf.ToArray(), fileName, fileSize);
                    }                        
                    buf.Clear();

                    if (isRdi)
                    {
                        // The check value is computed over the whole cache, which now holds the
                        // complete file, and compared with the trailer value.
                        int rdiRead = FMath.rdiExamine(dataCache, 0, dataCache.Count);//得到RDI参考值
                        if (rdiRead == evLenth)
                        {
                            FileVerified?.Invoke(fileName, true);
                        }
                        else
                        {
                            FileVerified?.Invoke(fileName, false);
                        }

                        // Clearing the state makes the next call look for a new header.
                        // autoEvent.Set releases whatever waits for the transfer to end.
                        fileName = "";
                        fileSize = 0;
                        dataCache.Clear();
                        State = DeviceState.Disk_DataSendCompeted;
                        autoEvent.Set();
                    }                       
                }
            }                     
        }

        /// <summary>
        /// 分析所有数据
        /// </summary>
        /// <param name="buf"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AnalysisMTAll(List<byte> buf)
        {
            if (buf.Count == 0) return;
            try
            {
                string sCnt = "";
                sCnt = Encoding.ASCII.GetString(buf.ToArray());                
                // "<S" opens the all-files stream, and every byte up to the first '>' is
                // discarded. With no '>', IndexOf gives -1 and RemoveRange(0, 0) removes nothing.
                if (sCnt.Contains("<S"))
                {
                    string[] strTmps = { Resources.strStartOneOfAllFileData };
                    if (SendingStrs != null)
                    {
                        SendingStrs(strTmps, (int)MsgType.DebugReceive);
                    }
                    int idx = sCnt.IndexOf('>');
                    buf.RemoveRange(0, idx + 1);
                }
                // The buffer is decoded again because the removal shifted all offsets.
                sCnt = Encoding.ASCII.GetString(buf.ToArray());
                if (sCnt.Contains("<C"))//接收全部数据完成
                {
                    // Only buf.Count is tested, so this loop ends only if AnalysisMTAll_Data
                    // removes bytes on every pass. Up to 8 leftover bytes are then dropped by
                    // Clear.
                    while (buf.Count > 8)
                    {
                        AnalysisMTAll_Data(buf);
                    }
                    
                    State = DeviceState.Disk_AllDataSendCompeted;

                    if (SendingStrs != null)
                    {
                        string[] strTmps = { Resources.strAllFileDataCompeted };
                        SendingStrs(strTmps, (int)MsgType.DebugReceive);
                    }

                    buf.Clear();
                    autoEvent.Set();
                }
                else
                {
                    // With no end marker present, one parsing pass runs over what has arrived so
                    // far.
                    AnalysisMTAll_Data(buf);
                }
            }
            catch (Exception ee)
            {
                // An exception is printed and swallowed. buf keeps whatever had not been removed,
                // and the next call resumes on it.
                Console.WriteLine(ee.Message);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AnalysisMTAll1(List<byte> buf)
        {
            if (buf.Count == 0) return;
            try
            {
                // Bytes are moved into dataCache and buf is emptied, so partial headers and
                // payload survive across calls.
                dataCache.AddRange(buf.ToArray());
                buf.Clear();
                string sCnt = "";
                sCnt = Encoding.ASCII.GetString(dataCache.ToArray());
                if (sCnt.Contains("<S"))
                {
                    int idx = sCnt.IndexOf("S10");
                    // Nine bytes from "S10" must be present before the count is read. Otherwise
                    // the bytes stay in dataCache until more arrive.
                    if (dataCache.Count < idx + 9) return;
                    string[] strTmps = { "<S" };
                    dataCache.RemoveRange(0, idx + 3);
                    sCnt = Encoding.ASCII.GetString(dataCache.ToArray());
                    idx = sCnt.IndexOf('>');
                    // The file count is the 16-bit value right after '>', read in BitConverter's
                    // machine byte order.
                    fileNumber = BitConverter.ToUInt16(dataCache.ToArray(), idx + 1);
                    string[] strTmps1 = { Resources.strFileSumNumber + "  " + fileNumber.ToString() + "  " + Resources.strFileSumUnit };
                    if (SendingStrs != null)
                    {
                        SendingStrs(strTmps, (int)MsgType.Debug);
                        SendingStrs(strTmps1, (int)MsgType.Debug);
                    }
                    curNumber = 0;
                    ProgressChanged?.Invoke(0);
                    // Removes the '>', the two count bytes and the one byte after them.
                    dataCache.RemoveRange(0, idx + 4);
                }
                if (fileName != "" && fileName.EndsWith("dat"))
                {
                    // Progress example: startBit 20, 520 cached bytes and fileSize 1000 report
                    // 50.00.
                    if (dataCache.Count - startBit < fileSize)
                    {
                        float receive = (dataCache.Count - startBit) * 100.0f / fileSize;
                        if (SendingStrs != null)
                        {
                            string[] strTmps = { fileName + "  " + Resources.strHasReceivedFileData + "  " +
                            receive.ToString("f2") + ")" };
                            SendingStrs(strTmps, (int)MsgType.Debug);
                        }
                    }

                    string content = Encoding.ASCII.GetString(dataCache.ToArray());
                    if (content.Contains("EV"))
                    {
                        byte[] array = new byte[fileSize];
                        int idx = content.IndexOf("EV");
                        // The trailer takes ten bytes from "EV" on, and a shorter tail waits for
                        // the next call.
                        if (dataCache.Count < idx + 10) return;

                        if (SendingStrs != null)
                        {
                            string[] strTmps = { fileName + "  " + Resources.strHasReceivedFileData + "  100.00%" };
                            SendingStrs(strTmps, (int)MsgType.Debug);
                        }
                        uint rdiRead = BitConverter.ToUInt16(dataCache.ToArray(), idx + 6);//得到RDI长度
                        byte[] mdArray;
                        // The payload is the run from startBit up to "EV". The header bytes before
                        // startBit are left out of the check.
                        mdArray = dataCache.GetRange(startBit, idx - startBit).ToArray();
                        ushort rdi = FMath.rdiExamine(mdArray, 0, mdArray.Length);//得到RDI参考值
                        if (dataCache.Count > 0 && rdi == rdiRead)
                        {
                            FileReceived?.Invoke(mdArray, fileName, fileSize);
                        }
                        else
                        {
                            FileVerifyFailed?.Invoke(fileName);
                        }
                        // The payload and its 10-byte trailer are removed together, so the cache
                        // then starts at whatever follows. If "EV" is at 0, nothing is removed.
                        startBit = 0;
                        if (idx > 0)
                        {
                            dataCache.RemoveRange(0, idx + 10);
                        }
                        // Example: curNumber 3 of fileNumber 12 gives 25.
                        int cPercent = (int)((float)curNumber * 100 / fileNumber);
                        ProgressChanged?.Invoke(cPercent);
                        fileName = "";
                        fileSize = 0;
                    }
                    // With fewer than 5 bytes left, the end marker is not checked until more data
                    // comes.
                    if (dataCache.Count < 5) return;
                    content = Encoding.ASCII.GetString(dataCache.ToArray());
                    // Tests the newly decoded content, built after this file's bytes were
                    // removed.
                    if (content.Contains("<C"))
                    {
                        State = DeviceState.Disk_AllDataSendCompeted;

                        if (SendingStrs != null)
                        {
                            string[] strTmps = { Resources.strAllFileDataCompeted };
                            SendingStrs(strTmps, (int)MsgType.Debug);
                        }
                        dataCache.Clear();
                        autoEvent.Set();
                    }
                }
                else
                {
                    fileName = "";
                    fileSize = 0;
                    sCnt = Encoding.ASCII.GetString(dataCache.ToArray());
                    if (sCnt.Contains("dat"))
                    {
                        int startIdx = 0;
                        int ind = sCnt.IndexOf("dat");
                        // A "dat" found before offset 6 is discarded together with the byte after
                        // it. The call then returns and waits for the next header.
                        if (ind < 6)
                        {
                            dataCache.RemoveRange(0, ind + 4);
                            return;
                        }
                        // The header is only parsed once a '?' follows "dat".
                        if (!sCnt.Substring(ind).Contains("?"))
                        {
                            return;
                        }
                        foreach (var item in sCnt.Split(new char[] { '\r', '\n' }))
                        {
                            if (item.Contains("dat"))
                            {
                                if (item.Length > 12)
                                {
                                    // The first line containing "dat" and longer than 12 chars
                                    // gives the name (its first 11 chars) and the size (the rest).
                                    fileName = item.Substring(0, 11);//获取文件名
                                    string fSize = item.Substring(11);
                                    fileSize = Convert.ToInt32(fSize);//获取文件大小
                                    curSize = 0;
                                    FileStarted?.Invoke(fileName, fileSize);

                                    // The payload offset is the size's digit count plus 6, counted
                                    // from the "dat" position.
                                    startIdx = fSize.Length + 4;
                                    startIdx += 2;
                                    curNumber++;
                                    break;
                                }
                            }
                        }

                        string statusTmp = Resources.strStartTransfer;
                        // Ordinal wording for the status text: special strings for files 1 to 3
                        // and a general one after that.
                        if (curNumber == 1)
                        {
                            statusTmp += "  " + curNumber.ToString() + Resources.strFirstFile;
                        }
                        else if (curNumber == 2)
                        {
                            statusTmp += "  " + curNumber.ToString() + Resources.strSecondFile;
                        }
                        else if (curNumber == 3)
                        {
                            statusTmp += "  " + curNumber.ToString() + Resources.strThirdFile;
                        }
                        else
                        {
                            statusTmp += "  " + curNumber.ToString() + Resources.strOtherFile;
                        }
                        string[] strTmps = { statusTmp + "  " + Resources.strFileSumUnit1 };
                        if (SendingStrs != null)
                        {
                            SendingStrs(strTmps, (int)MsgType.Debug);
                        }
                        // Example: "dat" at offset 8 and size "1024" gives startBit 18. Bytes
                        // already cached past this point are only handled on a later call, because
                        // an empty buf returns at the top.
                        startBit = ind + startIdx;
                    }
                }
            }
            catch (Exception ee)
            {
                Console.WriteLine(ee.Message);
            }

        }

        #endregion

        #region 中文

        /// <summary>
        /// 分析所有数据
        /// </summary>
        /// <param name="buf"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AnalysisMTAll2(List<byte> buf)
        {
            //设置该线程的UI语言  
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(IFlowSys.CurrentLanguage == 0 ? "zh" : "en");
            if (buf.Count == 0) return;
            try
            {
                // Like AnalysisMTAll1, this gathers all bytes in dataCache, so a header or trailer
                // split across reads is joined before parsing.
                dataCache.AddRange(buf.ToArray());
                buf.Clear();
                string strData = Encoding.ASCII.GetString(dataCache.ToArray());
                string sCnt;
                if (strData.Contains("<S"))
                {
                    int idx = strData.IndexOf("S10");
                    // Unlike AnalysisMTAll1, a missing "S10" also makes the call return and wait
                    // for more bytes.
                    if (idx < 0 || dataCache.Count < idx + 9) return;
                    string[] strTmps = { "<S" };
                    dataCache.RemoveRange(0, idx + 3);
                    strData = Encoding.ASCII.GetString(dataCache.ToArray());
                    idx = strData.IndexOf('>');
                    fileNumber = BitConverter.ToUInt16(dataCache.ToArray(), idx + 1);
                    string[] strTmps1 = { Resources.strFileSumNumber + "  " + fileNumber.ToString() + "  " + Resources.strFileSumUnit };
                    if (SendingStrs != null)
                    {
                        SendingStrs(strTmps, (int)MsgType.Debug);
                        SendingStrs(strTmps1, (int)MsgType.Debug);
                    }
                    curNumber = 0;
                    ProgressChanged?.Invoke(0);
                    dataCache.RemoveRange(0, idx + 4);
                }

                // Fewer than 5 cached bytes are held until more arrive.
                if (dataCache.Count < 5) return;
                sCnt = Encoding.ASCII.GetString(dataCache.ToArray());
                if (sCnt.Contains("<C"))//接收全部数据完成
                {
                    // subAnalysisMTAll2 is called until "<C" reaches the front of dataCache or is
                    // gone. The loop ends only if each call shrinks dataCache ahead of the marker.
                    while (sCnt.Contains("<C") && sCnt.IndexOf("<C") != 0)
                    {
                        subAnalysisMTAll2();
                        sCnt = Encoding.ASCII.GetString(dataCache.ToArray());
                    }

                    State = DeviceState.Disk_AllDataSendCompeted;

                    if (SendingStrs != null)
                    {
                        string[] strTmps = { Resources.strAllFileDataCompeted };
                        SendingStrs(strTmps, (int)MsgType.Debug);
                    }

                    // The end marker and anything after it are dropped, and autoEvent.Set releases
                    // the waiting side.
                    dataCache.Clear();
                    autoEvent.Set();
                }
                else
                {
                    subAnalysisMTAll2();
                }
            }
            catch (Exception ee)
            {
                // Exceptions are printed and swallowed. dataCache keeps its contents for the next
                // call.
                Console.WriteLine(ee.Message);
            }
        }

        #endregion
    }
}
