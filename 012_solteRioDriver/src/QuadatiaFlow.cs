/*
 * Wraps the flow and water-level protocol parsers in their receiver types. Each factory method
 * builds a new protocol object and passes it to the receiver's constructor. In both methods, each
 * branch of the message-type test builds the same protocol type, so the result does not depend on
 * msgType.
 */
using iHCollector.DataStruct;
using HCollector.FunctionClass;
using QUADATIA.CommunicationLibrary;
using solteRioDriver.Controls;


namespace solteRioDriver
{
    public partial class QuadatiaHIFlow : ReceiveEx<ProtocolH_IFlow, HPD0Info>
    {
        public override bool Close()
        {
            return base.Close();
        }

        public bool Open()
        {
            return base.Open(null, null);
        }
    }

    public static class QuadatiaHIFlowFactory
    {
        public static QuadatiaHIFlow CreateQuadatiaIFlow(FCollector.DataStruct.IFlowMessageType msgType)
        {
            ProtocolH_IFlow MyMsg = new ProtocolH_IFlow();

            if (msgType == FCollector.DataStruct.IFlowMessageType.H)
            {
                MyMsg = new ProtocolH_IFlow();
            }
            else
            {
                MyMsg = new ProtocolH_IFlow();
            }

            // Each call returns a new receiver bound to its own newly built protocol object.
            return new QuadatiaHIFlow(MyMsg);
        }

        public static QuadatiaWaterLevel CreateQuadatiaWaterLevel(WaterLevelDataType msgType)
        {
            ProtocolWaterLevel MyMsg = new ProtocolWaterLevel();

            if (msgType == WaterLevelDataType.H_Info)
            {
                MyMsg = new ProtocolWaterLevel();
            }
            else
            {
                MyMsg = new ProtocolWaterLevel();
            }

            return new QuadatiaWaterLevel(MyMsg);
        }
    }
}
