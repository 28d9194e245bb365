namespace solteRio.DataPut
{
    public partial class SerialOutputSetting
    {
        /// <summary>
        /// Opens the dialog on the caller's current output ports (three slots); the same array
        /// comes back through OutDataPorts, changed by the dialog.
        /// </summary>
        public SerialOutputSetting(OutDataPort[] ports) : this()
        {
            outDataPorts = ports;
        }
    }
}
