using QUADATIA.CommunicationLibrary;

namespace DeviceDriver.CompassDriver
{
    /// <summary>
    /// Compass protocol for this model. Its own sentence layout is not known here, so it reads the
    /// standard heading sentences the base ProtocolCompass reads.
    /// </summary>
    public class ProtocolHr8600 : ProtocolCompass
    {
        public ProtocolHr8600()
            : base()
        {
        }

        public ProtocolHr8600(ICommunication comm)
            : base(comm)
        {
        }
    }
}
