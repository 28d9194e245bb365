namespace FDeviceDriver
{
    public partial class ProtocolIFlow
    {
        /// <summary>
        /// Ends a disk job a caller stopped waiting for: the protocol goes back to state and the
        /// job's worker waiting for the reply is released.
        /// </summary>
        public void AlohaBack(DeviceState state)
        {
            State = state;
            autoEvent.Set();
        }
    }
}
