namespace DeviceDriver.NetConnect
{
    /// <summary>State of a ProtocolUDP listener.</summary>
    public enum ServerStatus
    {
        statusIdle,
        statusListening,
        statusClosed,
    }
}
