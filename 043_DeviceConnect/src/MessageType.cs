namespace DeviceConnect
{
    /// <summary>
    /// How a connection dialog shows what a device sends: the raw bytes as text, the raw bytes
    /// in hexadecimal, or the decoded result.
    /// </summary>
    public enum MessageType
    {
        AscII,
        Hex,
        Result
    }
}
