/*
 * Parses a disk-transfer byte stream from the device into separate files and reports progress,
 * data and results through delegate fields. AnalysisMTAll strips a transfer header and then calls
 * AnalysisMTAll_Data again and again. AnalysisMTAll_Data works as a state machine keyed on
 * fileName: with no file open it looks for a name-and-size header line, and with a file open it
 * hands out body bytes until fileSize is reached, then checks the CRC in an 8-byte trailer.
 * AnalysisMTAll1 instead keeps everything in dataCache, reads a file count after an MT000/NP000
 * header and passes the rest to subAnalysisMTAll1. Both paths end on EOT by setting the completed
 * state and signalling autoEvent, and AnalysisMR signals autoEvent when an error reply arrives.
 */
using FCollector.DataStruct;
using FCollector.Functions;
using iHCollector.DataStruct;
using System;
using System.Collections.Generic;
using System.Text;
using QUADATIA.CommunicationLibrary;

namespace solteRioDriver
{
    public partial class ProtocolH_IFlow : Protocol<HPD0Info>
    {
        #region IIHProtocal成员

        /// <summary>
        /// Subscribers to the three events below are stored in bytesHandlers, logHandler and
        /// errorHandlers in that order, so code that invokes those fields reaches them.
        /// </summary>
        public event Action<byte[]> OnPoseDisplay
        {
            add { bytesHandlers += value; }
            remove { bytesHandlers -= value; }
        }

        public event Action<string> OnReceiveSend
        {
            add { logHandler += value; }
            remove { logHandler -= value; }
        }

        public event Action<string> OnReceiveCollectStrs
        {
            add { errorHandlers += value; }
            remove { errorHandlers -= value; }
        }
        #endregion

        /*********************************************************************************/

        #region analysis MT

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
        private void AnalysisMTAll(List<byte> buf)
        {
            if (buf.Count == 0) return;
            try
            {
                // ASCII decoding gives one char per byte, so indexes found in the string can be
                // used directly as byte offsets into buf.
                string recStr = Encoding.ASCII.GetString(buf.ToArray());

                if (recStr.Contains("SOL_FLP"))//SOL文件
                {
                    if (SendingStrs != null) SendingStrs(new string[] { Properties.Resources.strStartOneOfAllFileData }, 0);
                   
                    // If there is no '>', IndexOf returns -1 and RemoveRange removes nothing;
                    // otherwise the header up to and including '>' is dropped.
                    int headerEndBit = recStr.IndexOf('>');
                    buf.RemoveRange(0, headerEndBit + 1);
               }
               
                recStr = Encoding.ASCII.GetString(buf.ToArray());
                // Once EOT is present, every complete file still buffered is parsed. The loop
                // stops at 8 bytes or fewer, the size of one file trailer, or when a pass consumes nothing.
                if (recStr.Contains("EOT"))
                {
                    while (buf.Count > 8)
                    {
                        int countBefore = buf.Count;
                        AnalysisMTAll_Data(buf);
                        if (buf.Count == countBefore) break;
                    }
    
                    State = HDeviceState.Disk_AllDataSendCompeted;
                    if (SendingStrs != null) SendingStrs(new string[] { Properties.Resources.strAllFileDataCompeted }, 0);
                    // Whatever remains after the loop is thrown away before the waiter on
                    // autoEvent is released.
                    buf.Clear();
                    autoEvent.Set();
                }
                else
                {
                    AnalysisMTAll_Data(buf);
                }
            
            }
            catch (Exception ex) { System.Console.WriteLine(ex.Message); return; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AnalysisMTAll1(List<byte> buf)
        {
            if (buf.Count == 0) return ;
            try
            {
                // Incoming bytes move into dataCache and buf is emptied, so a partial header
                // survives between calls and is checked again when the next chunk arrives.
                dataCache.AddRange(buf.ToArray());
                buf.Clear();

                string recStr = Encoding.ASCII.GetString(dataCache.ToArray());

                #region 处理传输头及文件共有数量
                int headerEndIndex = 0;
                if (recStr.Contains("MT000"))
                {
                    headerEndIndex = recStr.IndexOf("NP000");
                    // Returning here keeps the header in dataCache until the count bytes after
                    // NP000 have also arrived.
                    if (headerEndIndex < 0 || dataCache.Count < headerEndIndex + 9) return;

                    string[] startStrs = new string[] { "MT000" };
                    // Removing headerEndIndex + 3 bytes drops everything up to the last two
                    // characters of NP000, and '>' is then searched for again in the shorter text.
                    dataCache.RemoveRange(0, headerEndIndex + 3);
                    recStr = Encoding.ASCII.GetString(dataCache.ToArray());
                    headerEndIndex = recStr.IndexOf('>');
                    // The file count is the two bytes right after '>', decoded by BitConverter in
                    // the machine's byte order.
                    fileNumber = System.BitConverter.ToUInt16(dataCache.ToArray(), headerEndIndex + 1);
                    string[] sumStrs = new string[] { Properties.Resources.strFileSumNumber + " " + fileNumber.ToString() + " " + Properties.Resources.strFileSumUnit };
                    if (SendingStrs != null)
                    {
                        SendingStrs(startStrs, 1);
                        SendingStrs(sumStrs, 1);
                    }
                    curNumber = 0;
                    if (progressChanged != null) progressChanged(0);
                    // headerEndIndex + 4 removes the '>', the two count bytes and one further
                    // byte.
                    dataCache.RemoveRange(0, headerEndIndex + 4);
                }
                #endregion

                // With fewer than five bytes left there is too little to parse, so the method
                // waits for more data.
                if (dataCache.Count < 5) return;

                recStr = Encoding.ASCII.GetString(dataCache.ToArray());
                if (recStr.Contains("EOT"))
                {
                    // The loop stops once EOT sits at the start of the cache, meaning all data
                    // before it has been consumed.
                    while (recStr.Contains("EOT") && recStr.IndexOf("EOT") != 0)
                    {
                        subAnalysisMTAll1();
                        recStr = Encoding.ASCII.GetString(dataCache.ToArray());
                    }
                
                    State = HDeviceState.Disk_AllDataSendCompeted;
                    if (SendingStrs != null) SendingStrs(new string[] { Properties.Resources.strAllFileDataCompeted }, 1);
                    dataCache.Clear();
                    autoEvent.Set();
                }
                else
                {
                    subAnalysisMTAll1();
                }
            }
            catch (Exception ex) { System.Console.WriteLine(ex.Message); }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
        private void AnalysisMTAll_Data(List<byte> buf)
        {
            // A file is open when fileName ends in @NPC; an empty fileName means the next bytes
            // should hold a header.
            if (fileName != "" && fileName.EndsWith("@NPC"))
            {
                // Example: with fileSize 1000, curSize 900 and 300 buffered bytes, 100 bytes go to
                // fileDataReceived, curSize becomes 1000 and 200 bytes stay in buf for the
                // trailer. dataCache gathers the body so the CRC can later be checked over it.
                int bufferSize = fileSize - curSize;
                if (bufferSize > 0)
                {
                    List<byte> tempBuf = new List<byte>();
                    if (buf.Count >= bufferSize)
                    {
                        tempBuf.AddRange(buf.GetRange(0, bufferSize).ToArray());
                        buf.RemoveRange(0, bufferSize);
                    }
                    else
                    {
                        tempBuf.AddRange(buf.ToArray());
                        buf.Clear();
                    }
                    if (fileDataReceived != null) fileDataReceived(tempBuf.ToArray(), fileName, fileSize);
                    curSize += tempBuf.Count;
                    dataCache.AddRange(tempBuf.ToArray());
                    tempBuf.Clear();
                    return;
                }

                //处理文件尾
                int crcCode = 0;
                int headerEndBit1 = 0;
                string recStr = Encoding.ASCII.GetString(buf.ToArray());
                // Once the body is complete, curSize equals fileSize, so these tests compare
                // buf.Count with the 8-byte trailer: 8 or more bytes must contain NPC, while 1 to
                // 7 bytes wait for more data.
                if (curSize + buf.Count >= fileSize + 8)
                {
                    if (recStr.Contains("NPC"))
                    {
                        headerEndBit1 = recStr.IndexOf("NPC");
                        // The CRC is the two bytes at offsets 6 and 7 of the trailer that starts
                        // at NPC.
                        crcCode = System.BitConverter.ToUInt16(buf.ToArray(), headerEndBit1 + 6);
                    }
                    else
                    {
                        return;
                    }
                }
                else if (curSize + buf.Count > fileSize && curSize + buf.Count < fileSize + 8)
                {
                    return;
                }

                // A CRC of zero, which includes the case where no trailer was read, is reported as
                // a failed check.
                if (crcCode != 0 && FMath.rdiExamine(dataCache.ToArray(), 0, dataCache.Count) == crcCode)
                {
                    if (dataVerificationResultHandlers != null) dataVerificationResultHandlers(fileName, true);
                }
                else
                {
                    if (dataVerificationResultHandlers != null) dataVerificationResultHandlers(fileName, false);
                }

                // The trailer is removed and all per-file state is reset, so the next call starts
                // looking for a header.
                buf.RemoveRange(headerEndBit1, 8);
                fileName = "";
                curSize = 0;
                fileSize = 0;
                dataCache.Clear();
                return;
            }
            else
            {
                // State is cleared first so that a header that fails to parse leaves no file open.
                fileName = "";
                curSize = 0;
                fileSize = 0;
                dataCache.Clear();

                string recStr = Encoding.ASCII.GetString(buf.ToArray());
                if (recStr.Contains("@NPC"))
                {
                    int index = 0;
                    int headerEndBit = recStr.IndexOf("@NPC");//找到文件头的开始
                    // Fewer than seven bytes before @NPC cannot hold the 11-character name that
                    // ends in the marker, so that fragment is dropped up to and including the
                    // marker.
                    if (headerEndBit < 7)
                    {
                        buf.RemoveRange(0, headerEndBit + 4);//移除已经处理的无用空间
                        return;
                    }

                    // With no line break after the marker the header may be incomplete, so nothing
                    // is consumed until more data arrives.
                    if (recStr.Substring(headerEndBit).Contains("\r"))
                    {
                        foreach (string str in recStr.Split('\r', '\n'))
                        {
                            // The first 11 chars of the line are the name including @NPC and the
                            // rest is the size in decimal; Convert.ToInt32 throws on anything
                            // else, and AnalysisMTAll's catch handles it.
                            if (str.Contains("@NPC") && str.Length > 12)
                            {
                                fileName = str.Substring(0, 11);
                                string sizeStr = str.Substring(11);
                                fileSize = Convert.ToInt32(sizeStr);
                                curSize = 0;
                                if (fileStarted != null) fileStarted(fileName, fileSize);
                                index = sizeStr.Length + 4;
                                index = index + 2;//将0D0A空行移除
                                break;
                            }
                        }
                        // Example: "ABCDEFG@NPC1024\r\n" at the start of the buffer gives
                        // headerEndBit 7 and index 4 + 4 + 2 = 10, so 17 bytes, the whole line,
                        // are removed.
                        buf.RemoveRange(0, headerEndBit + index);

                        return;
                    }
                }
                else //没有文件头的情况、
                {
                    // With no header in sight, the oldest 512 bytes are dropped once more than
                    // 1024 have piled up, which keeps the buffer bounded.
                    if (buf.Count > 1024)
                        buf.RemoveRange(0, 512);
                }
            }
        }
        #endregion

        #region analysis MR
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
        void AnalysisMR(List<byte> buf)
        {
            string recStr = Encoding.ASCII.GetString(buf.ToArray());
            if (recStr.Contains("sv_err"))
            {
 
                // Language 0 picks the Chinese prefix and any other value the English one; a reply
                // without sv_err leaves buf untouched.
                FCollector.Functions.LogFunction.Log((IFlowSys.CurrentLanguage == 0 ? "远程定位数据失败。" : "Locate failure:") + "The message received is \"" + recStr);

                buf.Clear();
                autoEvent.Set();
                // The waiter is released and handlers are told the request failed.
                if (boolResultHandlers != null) boolResultHandlers(false);

            }
        }
        #endregion

    }
}
