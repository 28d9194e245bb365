namespace DeviceDriver
{
    /// <summary>
    /// Sounder protocol for this model. Its own frame layout is not known here, so it reads the
    /// standard depth sentences (hmB-DPT, hmB-DBT, hmB-DBS) the base ProtocolSounder reads.
    /// </summary>
    public class ProtocolSdh13D : ProtocolSounder
    {
        public ProtocolSdh13D()
            : base()
        {
        }
    }
}
