namespace QUADATIA.TalsaTec.SounderCollection
{
    /// <summary>
    /// Kind of an echo record.
    /// </summary>
    public enum WaveDataType
    {
        Unknown
    }

    /// <summary>
    /// One sample of an echo record.
    /// </summary>
    public struct WaveDataElement
    {
        public int Time;
        public int Value;
    }

    /// <summary>
    /// One sample of a gathered (hardness) record: time in 0.1 ms, hardness 0..63, depth in samples.
    /// </summary>
    public struct GatherDataElement
    {
        public int Time;
        public int Hardness;
        public long Depth;
    }

    /// <summary>
    /// Sounder model code the device reports (bytes 10-11 of its status frame).
    /// </summary>
    public enum DeviceType : ushort
    {
        Unknown
    }

    /// <summary>
    /// Single or dual frequency sounder.
    /// </summary>
    public enum SounderModle
    {
        Single,
        Double
    }

    /// <summary>
    /// Length unit of the ruler.
    /// </summary>
    public enum Unit
    {
        Meter,
        Feet
    }

    /// <summary>
    /// Sound-velocity instrument protocols; stored in files by name and by number.
    /// </summary>
    public enum SVPType
    {
        AML
    }
}

namespace QUADATIA.TalsaTec.SounderCollection
{
    /// <summary>
    /// Receive channel of the side-scan command word.
    /// </summary>
    public enum ChannelType
    {
        Default
    }

    /// <summary>
    /// Where the device stores its data (PPP mode of the command word).
    /// </summary>
    public enum StorageDevice
    {
        Default
    }

    /// <summary>
    /// Instrument code of the command word.
    /// </summary>
    public enum InstrumentType
    {
        Default
    }

    /// <summary>
    /// Link to the side-scan sounder.
    /// </summary>
    public enum PortType
    {
        Default
    }
}
