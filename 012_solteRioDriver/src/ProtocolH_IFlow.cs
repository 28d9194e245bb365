/*
 * Routes incoming device bytes by the current device State to a state-specific parser. In the
 * Sending state, chunks are queued for the AnalysisThread loop instead. That loop drains the queue
 * into BufferData and cuts out packets, either 0x7f 0x7f headed binary frames with a length and
 * checksum or newline-terminated lines, depending on iHFlowSys.HPDType. It hands each packet to
 * AnalyzePD0 through the shared tempData field. AnalysisPD0Data with AnalysisSurveyData is a
 * second binary framer that works on BufferData through a list of header offsets. Every State
 * assignment is reported to OnStateChange subscribers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using QUADATIA.CommunicationLibrary;
using iHCollector;
using iHCollector.DataStruct;
using FDeviceDriver;
using FCollector.Functions;

namespace solteRioDriver
{
    public partial class ProtocolH_IFlow : Protocol<HPD0Info>
    {   
        #region 变量
        /// <summary>
        /// Carries one framed packet from the framing code to AnalyzePD0, which always sets it back
        /// to null, so it must be assigned immediately before each AnalyzePD0 call.
        /// </summary>
        byte[] tempData = null;
        /// <summary>
        /// Holds bytes not yet framed; the framers append at the end and remove consumed packets,
        /// or discarded bytes, from the front.
        /// </summary>
        private List<byte> BufferData;
        public Action SendingAction = null;
        public Action<string[], int> SendingStrs = null;
        private Thread backThread=null;
        private AutoResetEvent autoEvent = null;
        private string curSendParam;
        private HDeviceState m_State;
        private BadCommdForm badCommdForm;
        /// <summary>
        /// index is the offset just past the last packet AnalysisThread consumed; a nonzero value
        /// means that many leading BufferData bytes still have to be removed.
        /// </summary>
        int number, index;
        /// <summary>
        /// The synchronized wrapper lets SearchOne enqueue on one thread while AnalysisThread
        /// dequeues on another.
        /// </summary>
        Queue queuelist = Queue.Synchronized(new Queue());
        #endregion
        private Action<HDeviceState> stateChangeHandlers;
        private Thread analysThread = null;

        public HDeviceState State { 
            get 
            {
                return this.m_State;
            } 
            set 
            {
                // The value is stored before handlers run, so a handler that reads State sees the
                // new value; every assignment notifies, even an unchanged one.
                this.m_State = value;
                // Copying the delegate to a local keeps a concurrent unsubscribe from nulling it
                // between the null check and the call.
                Action<HDeviceState> handler = stateChangeHandlers;
                if (handler != null)
                {
                    handler(this.m_State);
                }
            }
        }

        /// <summary>
        /// The explicit accessors store subscribers in stateChangeHandlers so the State setter can
        /// invoke them directly.
        /// </summary>
        public event Action<HDeviceState> OnStateChange
        {
            add { stateChangeHandlers += value; }
            remove { stateChangeHandlers -= value; }
        }

        /// <summary>
        /// Any exception thrown by a parser is caught here and discarded; in the NoConnect and
        /// COMConn states buf is left as it is.
        /// </summary>
        public override void SearchOne(List<byte> buf)
        {
            try
            {
                switch (State)
                {
                    case HDeviceState.Reseting:
                        AnalysisReset(buf);
                        break;
                    case HDeviceState.Handshaking:
                        AnalysisHandshake(buf);
                        break;
                    case HDeviceState.ParamSeting:
                        AnalysisParam(buf);
                        break;
                    case HDeviceState.SetSending:
                        AnalysisSetSend(buf);
                        break;
                    case HDeviceState.Sending:
                        if (buf.Count > 0)
                        {
                            // ToArray copies the bytes before buf.Clear, so the queued array is
                            // unaffected and the same bytes are not queued twice.
                            queuelist.Enqueue(buf.ToArray());
                            buf.Clear();
                        }
                        break;
                    case HDeviceState.PoseTesting:
                        AnalysisPoseTest(buf);
                        break;
                    case HDeviceState.VUSetting:
                        AnalysisUD(buf);
                        break;
                    case HDeviceState.VFSetting:
                        AnalysisUF(buf);
                        break;
                    case HDeviceState.UpgradeSending:
                        AnalysisUpgradeSuccess(buf);
                        break;
                    case HDeviceState.Disk_StorageQuery:
                        AnalysisMM(buf);
                        break;
                    case HDeviceState.Disk_Formatting:
                        AnalysisME(buf);
                        break;
                    case HDeviceState.DeviceInfo:
                        AnalysisDeviceInfo(buf);
                        break;
                    case HDeviceState.DeviceInit:
                        AnalysisAboutDevice(buf);
                        break;
                    case HDeviceState.JudgeMode:
                        AnalysisDeviceMode(buf);
                        break;
                    case HDeviceState.TSSetting:
                        AnalysisTS(buf);
                        break;

                    case HDeviceState.Disk_FileQuery:
                        AnalysisML(buf);
                        break;
                    case HDeviceState.Disk_DataSending:
                        AnalysisMTFile(buf);
                        break;
                    case HDeviceState.Disk_AllDataSending:
                        AnalysisMTAll1(buf);
                        break;
                    case HDeviceState.Disk_Open:
                        AnalysisMR(buf);
                        break;
                    case HDeviceState.PressureCalibration_Collect:
                        AnalysisCalibrationCollect(buf);
                        break;
                    case HDeviceState.PressureCalibration_Search:
                        AnalysisCalibrationSearch(buf);
                        break;
                    case HDeviceState.PressureCalibration_Set:
                        AnalysisCalibrationSet(buf);
                        break;
                    case HDeviceState.NoConnect:
                        break;
                    case HDeviceState.COMConn:
                        break;
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 分析线程
        /// </summary>
        private void AnalysisThread()
        {
            byte[] analyBuf;
            // The loop has no exit; Sleep(1) keeps it from spinning at full speed while the queue
            // is empty.
            while (true)
            {
                analyBuf = null;
                Thread.Sleep(1);
                if (queuelist.Count <= 0)
                {
                    continue;
                }
                try
                {
                    // If the queue is emptied between the Count check and Dequeue, the resulting
                    // exception is caught and the pass is skipped.
                    byte[] received = (byte[])queuelist.Dequeue();

                    if (received != null && received.Length > 0)
                    {
                        BufferData.AddRange(received);
                    }
                }
                catch
                {
                    continue;
                }

                // This removes bytes left marked by the previous pass before a new snapshot is
                // taken.
                if (index != 0)
                {
                    this.BufferData.RemoveRange(0, index);
                    index = 0;
                }
                analyBuf = this.BufferData.ToArray();
                // Fewer than 6 buffered bytes cannot form a frame, so the loop waits for more
                // data.
                if (analyBuf == null || analyBuf.Length < 6)
                {
                    continue;
                }

                int analyBufLen = analyBuf.Length;
                // HPDType 0 uses binary framing and 19 or 23 use line framing; with any other
                // value no framing runs and bytes stay in BufferData.
                int datatype = iHFlowSys.HPDType;
                if (datatype == 0)
                {
                    #region 当为PD0数据
                    // A frame is 0x7f 0x7f, an Int16 length at i+2, and a UInt16 checksum at
                    // i+len, so it spans len+2 bytes. For example, a header at i=10 with len=100
                    // has its checksum at bytes 110–111 and copies bytes 10–111.
                    for (int i = 0; i < analyBufLen - 1; i++)
                    {
                        if (analyBuf[i] != 0x7f || analyBuf[i + 1] != 0x7f)
                        {
                            continue;
                        }
                        // At least the two header bytes and the two length bytes must be present
                        // before the length can be read.
                        if (analyBufLen < i + 4)
                        {
                            continue;
                        }
                        int len = BitConverter.ToInt16(analyBuf, i + 2);
                        // A zero or negative length, or one whose checksum bytes have not arrived
                        // yet, skips this header and the scan continues.
                        if (len <= 0 || analyBufLen < i + len + 2)
                        {
                            continue;
                        }
                        // The value computed by FMath.rdiExamine over the i to i+len range must
                        // equal the stored checksum; otherwise this 0x7f pair is treated as
                        // ordinary data.
                        if (FMath.rdiExamine(analyBuf, i, i + len) != BitConverter.ToUInt16(analyBuf, i + len))
                        {
                            continue;
                        }

                        byte[] sdata = new byte[len + 2];
                        Array.Copy(analyBuf, i, sdata, 0, sdata.Length);
                        tempData = sdata;
                        AnalyzePD0();
                        index = i + len + 2;
                        // Setting i to index-1 makes the next iteration start right after the
                        // packet; in the example above index is 112 and scanning resumes at 112.
                        i = index - 1;
                    }
                    #endregion
                    // Everything before the end of the last good packet is removed, including any
                    // junk before headers; bytes after it stay for the next pass.
                    if (index != 0)
                    {
                        this.BufferData.RemoveRange(0, index);
                        index = 0;
                    }
                }
                else if (datatype == 19 || datatype == 23)
                {
                    int lineStart = 0;
                    int lineEnd = 0;
                    // A line ends where the next byte is 10 (line feed). For the bytes A B CR LF,
                    // j=2 finds the LF at 3, lineEnd becomes 4, and a 4-byte line including the LF
                    // is decoded.
                    for (int j = 0; j < BufferData.Count - 1; j++)
                    {
                        if (BufferData[j + 1] != 10)
                        {
                            continue;
                        }
                        lineEnd = j + 2;
                        tempData = new byte[lineEnd - lineStart];
                        this.BufferData.CopyTo(lineStart, tempData, 0, tempData.Length);
                        AnalyzePD0();
                        lineStart = lineEnd;
                    }
                    // All complete lines are removed and a trailing partial line stays; if no line
                    // feed was found, lineEnd is 0 and nothing is removed.
                    this.BufferData.RemoveRange(0, lineEnd);
                }
            }
        }

        /// <summary>
        /// Returns true whenever at least one header was found, even if no packet was decoded;
        /// returns false for 4 or fewer bytes, no header, or an exception.
        /// </summary>
        public bool AnalysisPD0Data()
        {
            bool analysisResult;
            try
            {
                byte searchbyte = 0x7f;
                List<int> startIndex = new List<int>();

                if (BufferData.Count <= 4)
                {
                    return false;
                }
                // Overlapping pairs are all recorded, so three 0x7f bytes in a row give two
                // offsets.
                for (int i = 0; i < BufferData.Count-1; i++)
                {
                    if (BufferData[i] != searchbyte || BufferData[i+1]!= searchbyte)
                    {
                        continue;
                    }
                    startIndex.Add(i);
                }
                if (startIndex.Count <= 0)
                {
                    return false;
                }
                int surveyCount = startIndex.Count;
                // Each successful AnalysisSurveyData call removes the first offset, so surveyCount
                // bounds the calls; a false result means more data is needed and ends the pass.
                for (int n = 0; n < surveyCount; n++)
                {
                    if (AnalysisSurveyData(startIndex) == false)
                    {
                        break;
                    }
                }
                startIndex.Clear();
                return true;
            }
            catch
            {
                analysisResult = false;
            }
            return analysisResult;
        }


        /// <summary>
        /// Handles only the first offset in startIndex. A bad length or checksum drops the bytes
        /// through the header's first byte and returns true so the next offset is tried. A valid
        /// packet is decoded, and everything through its end is removed. False means the packet is
        /// incomplete or the offsets are exhausted.
        /// </summary>
        private bool AnalysisSurveyData(List<int> startIndex)
        {
            //数据类型+长度
            const int MinLen = 4;
            //头码+数据类型
            const int priLen = 2;
            if (startIndex == null || startIndex.Count<=0 || startIndex[0]<0) {
                return false;
            }
            // More than offset+4 bytes are required before the Int16 length can be read.
            if (BufferData.Count <= startIndex[0] + MinLen) { return false; }
            int pdlen = BitConverter.ToInt16(BufferData.ToArray(), startIndex[0] + 2);
            if (pdlen <= 0)
            {
                // Removing through the first header byte discards this header, while later
                // candidate offsets remain reachable after shifting.
                int removeindex1 = startIndex[0] + 1;
                this.BufferData.RemoveRange(0, removeindex1);
                startIndex.RemoveAt(0);
                //  --------------更新------------------
                if (startIndex.Count > 0)
                {
                    for (int i = 0; i < startIndex.Count; i++)
                    {
                        // Offsets are shifted by the removed count so they index the trimmed
                        // buffer.
                        startIndex[i] = startIndex[i] - removeindex1;
                    }
                }
                return true;
            }
            // The same rule as the thread framer applies: the packet plus checksum needs
            // offset+len+2 buffered bytes.
            if (BufferData.Count < startIndex[0] + pdlen + priLen) { return false; }
            var chec = FMath.rdiExamine(BufferData.ToArray(), startIndex[0], startIndex[0] + pdlen);
            var bufchec=BitConverter.ToUInt16(BufferData.ToArray(), startIndex[0] + pdlen);
            if (chec != bufchec)
            {
                int removeindex = startIndex[0] + 1;
                this.BufferData.RemoveRange(0, removeindex);
                startIndex.RemoveAt(0);
                //  ----------------更新-------------
                if (startIndex.Count > 0)
                {
                    for (int i = 0; i < startIndex.Count; i++)
                    {
                        startIndex[i] = startIndex[i] - removeindex;
                    }
                }
                return true;
            }

            byte[] sdata = new byte[pdlen + priLen];
            this.BufferData.CopyTo(startIndex[0], sdata, 0, sdata.Length);
            this.tempData = sdata;
            AnalyzePD0();
            int removeindex2 = startIndex[0] + pdlen + priLen;
            this.BufferData.RemoveRange(0, removeindex2);
            startIndex.RemoveAt(0);
            //  ----------------更新-------------
            if (startIndex.Count > 0)
            {
                for (int i = 0; i < startIndex.Count; i++)
                {
                    // Offsets that pointed inside the consumed packet become negative, so the next
                    // call returns false through the startIndex[0] < 0 check.
                    startIndex[i] = startIndex[i] - removeindex2;
                }
            }
            return true;

        }

        /// <summary>
        /// 分析PD0数据包
        /// </summary>
        public void AnalyzePD0()
        {
            // Msg is cleared before decoding. AnalyzePd19 is used only for HPDType 19, and every
            // other type, including 23, goes through AnalyzeAdpInfo. Only a successful decode
            // reaches InvokeNewPd0Data; on failure or an exception Msg is reset and the packet is
            // dropped.
            ResetAdpInfo(base.Msg);
            try
            {

                int datatype = iHFlowSys.HPDType;
                bool decoded;
                if (datatype == 19)
                {
                    decoded = AnalyzePd19(base.Msg, tempData);
                }
                else
                {
                    decoded = AnalyzeAdpInfo(base.Msg, tempData);
                }
                //解析H型数据时候出错时会丢弃此数据包。
                if (decoded)
                {
                    InvokeNewPd0Data(base.Msg);
                    tempData = null;
                }
                else
                {
                    tempData = null;
                    ResetAdpInfo(base.Msg);
                }
            }
            catch (Exception ex)
            {
                tempData = null;
                ResetAdpInfo(base.Msg);
            }
        }

        #region 文件事件
        /// <summary>
        /// These delegates back the four file events below through their explicit add and remove
        /// accessors.
        /// </summary>
        private Action<string, int> fileStarted;
        private Action<byte[], string, int> fileDataReceived;
        private Action<byte[], string, int> sendSerialPortFileDataHandlers;
        private Action<string, bool> dataVerificationResultHandlers;

        public event Action<string, int> SendFileDataInfo
        {
            add { fileStarted += value; }
            remove { fileStarted -= value; }
        }
        public event Action<byte[], string, int> SendFileDataContext
        {
            add { fileDataReceived += value; }
            remove { fileDataReceived -= value; }
        }
        public event Action<byte[], string, int> SendSerialPortFileData
        {
            add { sendSerialPortFileDataHandlers += value; }
            remove { sendSerialPortFileDataHandlers -= value; }
        }
        public event Action<string, bool> SendDataVerificationResult
        {
            add { dataVerificationResultHandlers += value; }
            remove { dataVerificationResultHandlers -= value; }
        }
        #endregion

        private string fileName;
        private int fileSize;
        private int curSize;
        /// <summary>
        /// 数据缓存区
        /// </summary>
        private List<byte> dataCache = new List<byte>();
        private string curMTCMD;
        /// <summary>
        /// 获取文件数量
        /// </summary>
        private int fileNumber;
        /// <summary>
        /// 当前数量
        /// </summary>
        private int curNumber;
        private int startBit;
        private Action<string> textReportHandlers;
        private Action<float> progressChanged;
        private Action<string> fileNameReady;
        private Action<bool> boolResultHandlers;
        private Action<byte[]> bytesHandlers;
        private Action<string> logHandler;
        private Action<string> errorHandlers;
        private Action<string> infoHandlers;
        private Action completedHandlers;
        private bool isCalibration;//进入标定模式
        private Action<byte[]> contentDisplayHandler;
        private Action<int> numberHandlers;
        private Action dataOutputHandler;
        private Action<string> deviceInfoCallback;
        /// <summary>
        /// A System.Threading.Timer runs its callback on a thread-pool thread, not on the Windows
        /// Forms UI thread.
        /// </summary>
        private System.Threading.Timer ConnectTimer;
    }

}
