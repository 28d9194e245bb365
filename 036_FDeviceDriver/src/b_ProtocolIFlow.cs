/*
 * Builds and controls receive drivers for IFlow messages: the factory picks how to construct a
 * QuadatiaIFlow around a ProtocolIFlow by message type, and the driver then starts or stops
 * receiving through its base class.
 */
using System.Windows.Forms;
using QUADATIA.CommunicationLibrary;
using HCollector.FunctionClass;
using FCollector.DataStruct;

namespace FDeviceDriver
{
    /// <summary>
    /// 协议驱动
    /// </summary>
    public partial class QuadatiaIFlow : ReceiveEx<ProtocolIFlow, ADPInfo>
    {
        /// <summary>
        /// 开启接收线程
        /// </summary>
        public bool Open()
        {
            // Both base Open arguments are passed as null, so callers have no way to supply them.
            return base.Open(null, null);
        }

        ///<summary>
        /// 关闭接收线程
        /// </summary>
        public override bool Close()
        {
            return base.Close();
        }
    }

    /// <summary>
    /// 采集实现
    /// </summary>
    public static class QuadatiaIFlowFactory
    {
        public static QuadatiaIFlow CreateQuadatiaIFlow(IFlowMessageType msgType)
        {
            QuadatiaIFlow flow;
            switch (msgType)
            {
                case IFlowMessageType.PL300:
                    flow = new QuadatiaIFlow(new ProtocolIFlow());
                    break;
                case IFlowMessageType.PressureGauge:
                    flow = new QuadatiaIFlow(new ProtocolIFlow());
                    break;
                case IFlowMessageType.FlowCalInstrument:
                    // Only this case passes 2, to both the protocol and the driver constructor.
                    flow = new QuadatiaIFlow(new ProtocolIFlow(2), 2);
                    break;
                default:
                    // Unlisted message types get the same default construction as PL300 and
                    // PressureGauge.
                    flow = new QuadatiaIFlow(new ProtocolIFlow());
                    break;
            }
            // Each call returns a newly constructed driver.
            return flow;
        }
    }
}
