using QUADATIA.CommunicationLibrary;
using QUADATIA.Log;
using iHCollector.DataStruct;
using FCollector.Calculate;
namespace solteRioDriver.NMEADriver
{
    /// <summary>
    /// This class has no members besides an empty constructor.
    /// </summary>
    public class ProtocolNMEAEx
    {
        //NMEA协议
        public ProtocolNMEAEx()
        {
        }
    }
}
