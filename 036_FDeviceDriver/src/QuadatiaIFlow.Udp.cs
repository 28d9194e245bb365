using System.Net;
using HCollector.FunctionClass;
using QUADATIA.CommunicationLibrary;

namespace FDeviceDriver
{
    /// <summary>What the profiler last reported about its sending: Stop is set once it reports that it stopped.</summary>
    public sealed class IFlowSendingStatus
    {
        public volatile bool Stop;
    }

    public partial class QuadatiaIFlow
    {
        private IFlowSendingStatus adcpInfo;

        /// <summary>
        /// Receiver of a profiler whose data arrives as UDP datagrams on the given local port (any
        /// local address); replies go to the sender of the last datagram.
        /// </summary>
        public QuadatiaIFlow(int udpPort)
            : base(new ProtocolIFlow(), new SocketStreamEx { ConnectType = NetWorkType.UDP_CLIENT, Host = IPAddress.Any.ToString(), Port = udpPort })
        {
            DeviceSetting = IPAddress.Any + "_" + udpPort;
            CommunicationBy = QUADATIA.CommunicationLibrary.GpsCfg.CommType.Network;
            IsMessageMode = false;
            adcpInfo = NewSendingStatus();
        }

        /// <summary>
        /// The profiler's sending state, following DataAnalyzer.ReturnStopSendingInfo from the
        /// first time it is asked for (from construction for a UDP receiver).
        /// </summary>
        public IFlowSendingStatus ADCPInfo
        {
            get { return adcpInfo ?? (adcpInfo = NewSendingStatus()); }
        }

        private IFlowSendingStatus NewSendingStatus()
        {
            IFlowSendingStatus status = new IFlowSendingStatus();
            DataAnalyzer.ReturnStopSendingInfo += stopped => status.Stop = stopped;
            return status;
        }
    }
}
