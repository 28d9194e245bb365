using System;
using System.Collections.Generic;
using System.Threading;
using QUADATIA.CommunicationLibrary;
using iHCollector.DataStruct;

namespace solteRioDriver
{
    /// <summary>
    /// Members of ProtocolH_IFlow that its other files use and that no file held: set-up, the
    /// PD0 decode steps, the reply checks the worker threads call and small helpers.
    /// </summary>
    public partial class ProtocolH_IFlow : Protocol<HPD0Info>
    {
        /// <summary>
        /// 握手成功次数与所需次数（升级握手）
        /// </summary>
        private int HandshakeSuccessCount;
        private int HandshakeNumber = 1;

        public ProtocolH_IFlow()
        {
            BufferData = new List<byte>();
            autoEvent = new AutoResetEvent(false);
        }

        /// <summary>
        /// Starts the analysis thread that frames the data queued in Sending state, once the link is open.
        /// </summary>
        public override void Initialize()
        {
            if (analysThread != null) return;
            analysThread = new Thread(AnalysisThread) { IsBackground = true };
            analysThread.Start();
        }

        /// <summary>
        /// 全部文件传输时文件体的缓存（dataCache 此时存放尚未处理的接收流）
        /// </summary>
        private List<byte> mtAllBody = new List<byte>();

        /// <summary>
        /// Takes one step (a file header, body bytes or a file trailer) off the stream waiting in
        /// dataCache with the per-file parser, which keeps the file body in dataCache while it runs.
        /// When nothing could be taken and the end mark has come, the unusable bytes before it are dropped.
        /// </summary>
        private void subAnalysisMTAll1()
        {
            List<byte> stream = dataCache;
            int before = stream.Count;
            dataCache = mtAllBody;
            AnalysisMTAll_Data(stream);
            mtAllBody = dataCache;
            dataCache = stream;
            if (stream.Count == before)
            {
                int eot = System.Text.Encoding.ASCII.GetString(stream.ToArray()).IndexOf("EOT");
                if (eot > 0) stream.RemoveRange(0, eot);
            }
        }

        /// <summary>
        /// Disk requests the disk form makes by name; each runs the matching exchange on the link
        /// the protocol was given: file list (ML), all files (MT), mount (MR) and chosen files (MT).
        /// </summary>
        public void FileQuery(ICommunication com)
        {
            HandshakeML(com);
        }

        public void FileSend(ICommunication com)
        {
            HandshakeMT(com);
        }

        public void LoadDisk(ICommunication com)
        {
            SendOpenDisk(com);
        }

        public void SendingDataAvailable(string typeName, string[] fileNames)
        {
            HandshakeMT(Comm, fileNames);
        }

        public void SendingDataInfoAvailable(string typeName)
        {
            SendOpenDisk(Comm);
        }

        private static void ResetAdpInfo(HPD0Info info)
        {
            info.Reset();
        }

        private static bool AnalyzePd19(HPD0Info info, byte[] data)
        {
            return info.AnalysisPD19(data);
        }

        private static bool AnalyzeAdpInfo(HPD0Info info, byte[] data)
        {
            return info.Analysis(data);
        }

        private static void InvokeNewPd0Data(HPD0Info info)
        {
            info.OnGetNewPD0Data();
        }

        private void I_AnalysisUF(List<byte> buf)
        {
            AnalysisUF(buf);
            if (State == HDeviceState.UpgradeSending) HandshakeSuccessCount++;
        }

        private void I_AnalysisSending(List<byte> buf)
        {
            AnalysisSetSend(buf);
        }

        private void I_AnalysisNotSend(List<byte> buf)
        {
            AnalysisSetSend(buf);
        }

        private void I_AnalysisSelfDevice(List<byte> buf)
        {
            AnalysisSetSend(buf);
        }

        private void I_AnalysisDeviceInfo(List<byte> buf)
        {
            AnalysisDeviceInfo(buf);
        }

        private void I_AnalysisAboutDevice(List<byte> buf)
        {
            AnalysisAboutDevice(buf);
        }

        private static void FThread_Sleep(int ms)
        {
            Thread.Sleep(ms);
        }

        private static string GetConnectFailText()
        {
            return Properties.Resources.strConnectFail;
        }

        private static string GetLookupString(int id)
        {
            return LocalizedStrings.Strings.GetString(id);
        }

        private static string ConcatTwo(string a, string b)
        {
            return a + b;
        }

        private static void LogMessage(string text)
        {
            FCollector.Functions.LogFunction.Log(text);
        }

        /// <summary>
        /// 设备按键指令：StartSend 为开始发送，StopSend 为按键 7，SelfDevice 为按键 6（自连接）。
        /// </summary>
        private static class Str
        {
            public static string StartSend { get { return iHFlowSys.Command.CS; } }
            public const string StopSend = "7";
            public const string SelfDevice = "6";
        }

        private sealed partial class CommandSender
        {
            public ProtocolH_IFlow Owner;
            public ICommunication Communication;
        }

        private sealed partial class CommandHelpers
        {
            private static void WriteMessage(ICommunication com, string text)
            {
                com.Write(text);
            }

            private static string GetString2(int id)
            {
                return LocalizedStrings.Strings.GetString(id);
            }

            private static void WaitForEvent(AutoResetEvent e)
            {
                e.WaitOne();
            }
        }
    }

    /// <summary>
    /// 设备连接设置：串口名与波特率
    /// </summary>
    public class IFlowHConfig
    {
        public string SerialPort = "";
        public int BaudRate;
    }

    public partial class QuadatiaHIFlow
    {
        public QuadatiaHIFlow(ProtocolH_IFlow protocol) : base(protocol) { }

        /// <summary>
        /// 设备是否仍在连接
        /// </summary>
        public bool IsDeviceStilConnect
        {
            get { return Comm != null && Comm.IsOpen; }
        }

        /// <summary>
        /// 设备类型名称
        /// </summary>
        public string TypeName
        {
            get { return iHFlowSys.HdeviceType.ToString(); }
        }

        /// <summary>
        /// The port and baud rate the device was opened with ("port:baud" in DeviceSetting).
        /// </summary>
        public IFlowHConfig GetIFlowHConfig()
        {
            IFlowHConfig config = new IFlowHConfig();
            string[] parts = (DeviceSetting ?? "").Split(':');
            config.SerialPort = parts[0];
            if (parts.Length > 1) int.TryParse(parts[1], out config.BaudRate);
            return config;
        }

        /// <summary>
        /// Closes the link; the device holds nothing else.
        /// </summary>
        public void Dispose()
        {
            Close();
        }
    }
}
