/*
 * Parses file transfers from the IFlow device out of a byte stream. A header line holds a marker,
 * an 11-character file name and a decimal size; raw file bytes follow, and then a trailer with its
 * own marker carries a 16-bit checksum at offset 6. Two parsers share fileName, fileSize, curSize,
 * startBit, curNumber and dataCache: subAnalysisMTAll2 rescans the whole accumulated dataCache on
 * each call, while AnalysisMTAll_Data consumes an incoming list in place and copies file bytes
 * into dataCache. Both switch between header search and file reception by whether fileName ends
 * with the download marker, and they report start, progress, data and checksum results through
 * delegates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using FCollector.DataStruct;
using QUADATIA.CommunicationLibrary;
using System.Threading;
using FCollector.Functions;
using System.Globalization;

namespace FDeviceDriver
{
    /// <summary>
    /// IFlow机来往带文件传输协议解析类
    /// </summary>
    public partial class ProtocolIFlow : Protocol<ADPInfo>
    {
        /// <summary>
        /// 仪表的工作状态改变时，触发该事件
        /// </summary>
        public event Action<DeviceState> OnStateChange
        {
            // Custom accessors route subscriptions into private delegate fields, so the parsing
            // code raises these events by invoking those fields directly.
            add { stateChangedHandler += value; }
            remove { stateChangedHandler -= value; }
        }

        public event Action<string, byte[]> OnMessageBack
        {
            add { debugInfoHandler += value; }
            remove { debugInfoHandler -= value; }
        }

        public event Action<byte[]> OnPoseDisplay
        {
            add { dataHandler += value; }
            remove { dataHandler -= value; }
        }

        public event Action<byte[]> OnUpdateContentDisplay
        {
            add { contentDisplayHandlers += value; }
            remove { contentDisplayHandlers -= value; }
        }

        public event Action<int> OnUpdateProcessDisplay
        {
            add { countHandler += value; }
            remove { countHandler -= value; }
        }

        /// <summary>
        /// 工作状态属性
        /// </summary>
        public DeviceState State
        {
            get { return m_State; }
            set
            {
                // Subscribers are notified on every assignment, even when the new value equals the
                // old one.
                m_State = value;
                if (stateChangedHandler != null)
                    stateChangedHandler.Invoke(m_State);
            }
        }

        private void subAnalysisMTAll2()
        {
            // Sets the calling thread's UI culture on each call, choosing one of two culture names
            // by whether IFlowSys.CurrentLanguage is 0, so the Properties.Resources texts below
            // resolve in that language.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(IFlowSys.CurrentLanguage == 0 ? StringResources.StringTable.ol99ukmDA(314) : StringResources.StringTable.ol99ukmDA(306));
            if (dataCache.Count == 0)
                return;
            try
            {
                // ASCII decoding gives one char per byte, so string indexes found below double as
                // byte indexes into dataCache.
                string recStr = Encoding.ASCII.GetString(dataCache.ToArray());
                // Reception mode: a header was parsed earlier and startBit marks the first body
                // byte in dataCache.
                if (fileName != "" && fileName.EndsWith(CTelnet.DownFile))
                {
                    int iPos;
                    // The body is still incomplete. Example: fileSize 2048, startBit 30, 1054
                    // cached bytes give received 1024 and strArrS 50 percent.
                    if (dataCache.Count - startBit < fileSize)
                    {
                        float received = dataCache.Count - startBit;
                        float strArrS = received * 100f / fileSize;
                        if (SendingStrs != null)
                        {
                            string[] strArr2 = new[] { string.Concat(new string[] { fileName, StringResources.StringTable.ol99ukmDA(488), Properties.Resources.strSumSize, StringResources.StringTable.ol99ukmDA(488), (fileSize / 1024).ToString(), StringResources.StringTable.ol99ukmDA(562), Properties.Resources.strHasReceivedFileData, StringResources.StringTable.ol99ukmDA(488), (received / 1024f).ToString(StringResources.StringTable.ol99ukmDA(494)), StringResources.StringTable.ol99ukmDA(572) }) };
                            SendingStrs(strArr2, 1);
                        }
                        if (!recStr.Contains(CTelnet.UploadSend) && curNumber > 0)
                        {
                            // Overall progress splits 100 evenly over fileNumber files; with
                            // fileNumber 4, curNumber 2 and the current file at 50 percent, it is
                            // 25 + 25 × 0.5 = 37.5.
                            float progress = (curNumber - 1) * 100f / fileNumber;
                            float step = 100f / fileNumber;
                            progress += step * (strArrS / 100f);
                            if (ProgressChanged != null)
                                ProgressChanged(progress);
                        }
                    }

                    // Wait for the trailer marker before verifying.
                    if (!recStr.Contains(CTelnet.UploadSend))
                        return;
                    iPos = recStr.IndexOf(CTelnet.UploadSend);
                    // The trailer is read as 10 bytes from the marker, and the checksum sits at
                    // offset 6, so parsing waits until all 10 bytes are cached.
                    if (dataCache.Count < iPos + 10)
                        return;

                    if (SendingStrs != null)
                    {
                        string[] strArr2 = new[] { string.Concat(new string[] { fileName, StringResources.StringTable.ol99ukmDA(488), Properties.Resources.strSumSize, StringResources.StringTable.ol99ukmDA(488), (fileSize / 1024).ToString(), StringResources.StringTable.ol99ukmDA(562), Properties.Resources.strHasReceivedFileData, StringResources.StringTable.ol99ukmDA(488), (fileSize / 1024).ToString(StringResources.StringTable.ol99ukmDA(494)), StringResources.StringTable.ol99ukmDA(572) }) };
                        SendingStrs(strArr2, 1);
                    }

                    // BitConverter reads the two checksum bytes in machine byte order.
                    ushort crcs = BitConverter.ToUInt16(dataCache.ToArray(), iPos + 6);
                    // The body is every byte between startBit and the trailer marker.
                    byte[] strArr = dataCache.GetRange(startBit, iPos - startBit).ToArray();
                    ushort crc = FMath.rdiExamine(strArr, 0, strArr.Length);
                    // A checksum match passes the whole body to FileReceived; a mismatch raises
                    // FileVerifyFailed instead.
                    if (dataCache.Count > 0 && crc == crcs)
                    {
                        if (SendingStrs != null)
                            SendingStrs(new[] { string.Concat(fileName, StringResources.StringTable.ol99ukmDA(488), Properties.Resources.strFileCheckPass) }, 1);
                        if (FileReceived != null)
                            FileReceived(strArr, fileName, fileSize);
                    }
                    else
                    {
                        if (FileVerifyFailed != null)
                            FileVerifyFailed(fileName);
                    }
                    // Dropping everything through the end of the trailer puts any next header at
                    // the front of the cache; with the marker at index 0, nothing is removed.
                    startBit = 0;
                    if (iPos > 0)
                        dataCache.RemoveRange(0, iPos + 10);//s剔除包尾的无用信息

                    // After each completed file, progress snaps to curNumber of fileNumber, for
                    // example 2 of 4 gives 50.
                    float total = curNumber * 100f / fileNumber;
                    if (ProgressChanged != null)
                        ProgressChanged(total);
                    // Clearing fileName returns the parser to header search on the next call.
                    fileName = "";
                    fileSize = 0;
                }
                else
                {
                    fileName = "";
                    fileSize = 0;
                    if (!recStr.Contains(CTelnet.DownFile))
                        return;

                    int endPos = 0;
                    int iPos = recStr.IndexOf(CTelnet.DownFile);
                    // The header line is taken to start 7 characters before the marker; a marker
                    // nearer the front cannot have that prefix, so bytes through iPos + 4 are
                    // discarded.
                    if (iPos < 7)
                    {
                        dataCache.RemoveRange(0, iPos + 4);//s剔除包头的无用信息
                        return;
                    }
                    iPos -= 7;

                    //结尾没有写包数
                    if (!recStr.Substring(iPos).Contains("\0"))
                        return;
                    // Header lines are separated by CR/LF; a matching line supplies an
                    // 11-character name followed by the size digits, so "…2048" gives fileSize
                    // 2048.
                    string[] strMange = recStr.Split(new char[2] { '\r', '\n' });

                    for (int i = 0; i < strMange.Length; i++)
                    {
                        if (strMange[i].Contains(CTelnet.DownFile) && strMange[i].Length >= 12)
                        {
                            fileName = strMange[i].Substring(0, 11);
                            string strlen = strMange[i].Substring(11);
                            // A size that is not a plain integer throws, and the catch below logs
                            // it.
                            fileSize = Convert.ToInt32(strlen);
                            curSize = 0;
                            if (FileStarted != null)
                                FileStarted(fileName, fileSize);
                            // The 2 added covers the CR LF removed by Split, so iPos + endPos
                            // points at the first body byte when the header line begins at iPos.
                            endPos = strMange[i].Length;
                            endPos += 2;
                            // curNumber counts started files; it drives the progress arithmetic
                            // and the message suffix below.
                            curNumber++;
                            break;
                        }
                    }

                    string tempSend = Properties.Resources.strStartTransfer;
                    // The first, second, third and all later files each get their own suffix
                    // string in the start message.
                    if (curNumber == 1)
                        tempSend = string.Concat(tempSend, StringResources.StringTable.ol99ukmDA(488), curNumber.ToString(), StringResources.StringTable.ol99ukmDA(530));
                    else if (curNumber == 2)
                        tempSend = string.Concat(tempSend, StringResources.StringTable.ol99ukmDA(488), curNumber.ToString(), StringResources.StringTable.ol99ukmDA(538));
                    else if (curNumber == 3)
                        tempSend = string.Concat(tempSend, StringResources.StringTable.ol99ukmDA(488), curNumber.ToString(), StringResources.StringTable.ol99ukmDA(546));
                    else
                        tempSend = string.Concat(tempSend, StringResources.StringTable.ol99ukmDA(488), curNumber.ToString(), StringResources.StringTable.ol99ukmDA(554));

                    string[] strArr2 = new[] { string.Concat(tempSend, StringResources.StringTable.ol99ukmDA(488), Properties.Resources.strFileSumUnit1) };
                    if (SendingStrs != null)
                        SendingStrs(strArr2, 1);
                    // fileName now ends with the marker, so the next call takes the reception
                    // branch with this body offset.
                    startBit = iPos + endPos;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, leaving the shared fields as they were at
                // the throw.
                LogFunction.WriteRunningErrInfo("FDeviceDriver.ProtocolIFlow.subAnalysisMTAll2", ex);
            }
        }

        /// <summary>
        /// 对于数据解析
        /// 解析第3管理口上发送的数据
        /// </summary>
        /// <param name="buf"></param>
        private void AnalysisMTAll_Data(List<byte> buf)
        {
            // Reception mode for the streaming parser; buf is trimmed in place, so the caller sees
            // only the bytes not consumed here.
            if (fileName != "" && fileName.EndsWith(CTelnet.DownFile))
            {

                // integrity is the number of body bytes still owed; at most that many are taken
                // from the front of buf.
                int integrity = fileSize - curSize;
                if (integrity > 0)
                {
                    List<byte> id2 = new List<byte>();
                    if (buf.Count >= integrity)
                    {
                        id2.AddRange(buf.GetRange(0, integrity).ToArray());
                        buf.RemoveRange(0, integrity);
                    }
                    else
                    {
                        id2.AddRange(buf.ToArray());
                        buf.Clear();
                    }
                    // Unlike subAnalysisMTAll2, FileReceived gets each chunk as it arrives rather
                    // than the whole body.
                    if (FileReceived != null)
                        FileReceived(id2.ToArray(), fileName, fileSize);
                    curSize += id2.Count;


                    // dataCache collects the full body so the checksum can be computed once the
                    // trailer arrives.
                    dataCache.AddRange(id2.ToArray());
                    id2.Clear();
                    return;
                }
                else//extra slice ways
                {
                    // The body is complete, so buf should start with the trailer.
                    int end1 = 0;
                    int beg7 = 0;
                    string dataStr = Encoding.ASCII.GetString(buf.ToArray());
                    // The trailer needs 8 bytes past the body. Example: fileSize 100, curSize 100,
                    // 8 buffered bytes give 108, which is enough; 5 bytes give 105, which waits.
                    if (curSize + buf.Count >= fileSize + 8)
                    {
                        if (dataStr.Contains(CTelnet.UploadSend))
                        {
                            beg7 = dataStr.IndexOf(CTelnet.UploadSend);

                            // The checksum is read at marker + 6 inside buf.
                            end1 = BitConverter.ToUInt16(buf.ToArray(), beg7 + 6);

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

                    // A trailer value of 0 is reported as a failed check regardless of the
                    // computed checksum.
                    if (end1 != 0 && FMath.rdiExamine(dataCache.ToArray(), 0, dataCache.Count) == end1)
                    {
                        if (FileVerified != null)
                            FileVerified(fileName, true);
                    }
                    else
                    {
                        if (FileVerified != null)
                            FileVerified(fileName, false);
                    }

                    //文件结束的情况
                    buf.RemoveRange(beg7, 8);

                    // Resets to header search and discards the collected body.
                    fileName = "";
                    curSize = 0;
                    fileSize = 0;
                    dataCache.Clear();
                    return;
                }
            }
            else
            {
                //获取名字;
                fileName = "";
                // Header search restarts from empty state on every call.
                curSize = 0;
                fileSize = 0;
                dataCache.Clear();
                string dataStr = Encoding.ASCII.GetString(buf.ToArray());
                if (dataStr.Contains(CTelnet.DownFile))
                {

                    int endPos = 0;
                    int iPos = 0;
                    iPos = dataStr.IndexOf(CTelnet.DownFile);

                    // A marker too close to the start lacks the name prefix, so bytes through iPos
                    // + 4 are dropped.
                    if (iPos < 7)
                    {
                        buf.RemoveRange(0, iPos + 4);
                        return;
                    }
                    //策划确定，在文件开始的位置上，不存在与“ASPU18.DWNB”类似的字符串（注意数组之间衔接的情况）

                    //长度等在“.DWNB”的后面。
                    string tail = dataStr.Substring(iPos);

                    //结尾没有写包数
                    if (!tail.Contains("\0"))
                        return;
                    string[] strMange = dataStr.Split(new char[2] { '\r', '\n' });

                    for (int i = 0; i < strMange.Length; i++)
                    {
                        // This branch accepts only header lines longer than 12 characters.
                        if (strMange[i].Contains(CTelnet.DownFile) && strMange[i].Length > 12)
                        {
                            fileName = strMange[i].Substring(0, 11);
                            string strlen = strMange[i].Substring(11);
                            fileSize = Convert.ToInt32(strlen);
                            curSize = 0;
                            if (FileStarted != null)
                                FileStarted(fileName, fileSize);
                            // endPos covers the size digits, 4 further characters and the CR LF.
                            // Example: size "2048" with the marker at 20 removes 30 bytes, so the
                            // next call starts on body bytes.
                            endPos = strlen.Length + 4;
                            endPos += 2;
                            break;
                        }
                    }
                    // If no header line matched, endPos stays 0 and only the bytes before the
                    // marker are dropped.
                    buf.RemoveRange(0, iPos + endPos);
                    return;

                }
                else
                {
                    //truncate minus size
                    if (buf.Count > 1024)
                    {
                        // With no marker found, the oldest 512 bytes are dropped once buf exceeds
                        // 1024, bounding its size while keeping the tail where a split marker may
                        // continue.
                        buf.RemoveRange(0, 512);
                    }
                }
            }
        }
    }
}
