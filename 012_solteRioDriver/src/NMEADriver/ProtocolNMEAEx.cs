/*
 * Declares a class with only an empty parameterless constructor and no state.
 */
using QUADATIA.CommunicationLibrary;
using iHCollector.DataStruct;
namespace solteRioDriver.NMEADriver
{
    public class ProtocolNMEAEx
    {
        //NMEA协议
        public ProtocolNMEAEx()
        {
        }
    }
}
