using System;
using System.Text;
using System.Threading;

namespace FDeviceDriver
{
    /// <summary>
    /// The U-disk file query the advanced parameter screen (ParamManager) runs: the device's file
    /// list is asked for (DiskFileNamesQuery) and its reply, handed over through SendFileInfoList,
    /// is kept in the protocol's StringBuilder.
    /// </summary>
    public partial class ProtocolIFlow
    {
        /// <summary>
        /// Text of the last U-disk file-list reply (empty until one arrives).
        /// </summary>
        public StringBuilder StringBuilder { get; } = new StringBuilder();
    }

    /// <summary>
    /// State of the receiver's outer (U-disk) frames: UDiskFrameStatus 0 while a query waits for
    /// its reply, 1 when a file list with a file count came back, 2 when the query failed.
    /// </summary>
    public sealed class IFlowOuterStatus
    {
        public volatile int UDiskFrameStatus;
    }

    /// <summary>
    /// Blocking U-disk queries on one receiver.
    /// </summary>
    public sealed class UDiskService
    {
        private readonly QuadatiaIFlow owner;

        /// <summary>
        /// How long FileInfoSplit waits for the reply, in milliseconds.
        /// </summary>
        public int TimeoutMs = 5000;

        public UDiskService(QuadatiaIFlow owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// Sends the file query and waits for the reply: the file list text, or "" when the query
        /// could not be sent, failed or timed out.
        /// </summary>
        public string FileInfoSplit()
        {
            if (!owner.SendUdiskParamQuery())
                return "";
            long deadline = Environment.TickCount + TimeoutMs;
            while (owner.OuterStatus.UDiskFrameStatus == 0 && Environment.TickCount < deadline)
                Thread.Sleep(50);
            return owner.OuterStatus.UDiskFrameStatus == 1 ? owner.DataAnalyzer.StringBuilder.ToString() : "";
        }
    }

    public partial class QuadatiaIFlow
    {
        private readonly IFlowOuterStatus outerStatus = new IFlowOuterStatus();
        private UDiskService uDiskService;

        public IFlowOuterStatus OuterStatus { get { return outerStatus; } }

        public UDiskService UDiskService
        {
            get { return uDiskService ?? (uDiskService = new UDiskService(this)); }
        }

        /// <summary>
        /// Sends the U-disk file query. False (and UDiskFrameStatus 2) when there is no open link;
        /// else UDiskFrameStatus is 0 until the reply comes: 1 when it names a file count
        /// ("文件数量"), 2 otherwise. The reply text is in DataAnalyzer.StringBuilder.
        /// </summary>
        public bool SendUdiskParamQuery()
        {
            ProtocolIFlow analyzer = DataAnalyzer;
            if (analyzer == null || Comm == null || !Comm.IsOpen)
            {
                outerStatus.UDiskFrameStatus = 2;
                return false;
            }
            outerStatus.UDiskFrameStatus = 0;
            analyzer.StringBuilder.Clear();
            Action<string> onReply = null;
            onReply = text =>
            {
                analyzer.SendFileInfoList -= onReply;
                analyzer.StringBuilder.Append(text);
                outerStatus.UDiskFrameStatus = text != null && text.Contains("文件数量") ? 1 : 2;
            };
            analyzer.SendFileInfoList += onReply;
            try
            {
                analyzer.DiskFileNamesQuery(Comm);
            }
            catch (Exception)
            {
                analyzer.SendFileInfoList -= onReply;
                outerStatus.UDiskFrameStatus = 2;
                return false;
            }
            return true;
        }
    }
}
