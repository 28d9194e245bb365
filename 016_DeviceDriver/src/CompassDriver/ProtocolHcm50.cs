using QUADATIA.CommunicationLibrary;

namespace DeviceDriver.CompassDriver
{
    /// <summary>
    /// Compass protocol for this model. Its own sentence layout is not known here, so it reads the
    /// standard heading sentences the base ProtocolCompass reads.
    /// </summary>
    public class ProtocolHcm50 : ProtocolCompass
    {
        public ProtocolHcm50()
            : base()
        {
        }

        public ProtocolHcm50(ICommunication comm)
            : base(comm)
        {
        }
    }
}
