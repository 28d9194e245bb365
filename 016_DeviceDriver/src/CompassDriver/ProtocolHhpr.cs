using QUADATIA.CommunicationLibrary;

namespace DeviceDriver.CompassDriver
{
    /// <summary>
    /// Compass protocol for this model. Its own sentence layout is not known here, so it reads the
    /// standard heading sentences the base ProtocolCompass reads.
    /// </summary>
    public class ProtocolHhpr : ProtocolCompass
    {
        public ProtocolHhpr()
            : base()
        {
        }

        public ProtocolHhpr(ICommunication comm)
            : base(comm)
        {
        }
    }
}
