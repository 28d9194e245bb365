namespace DeviceConnect
{
    /// <summary>
    /// A paired Bluetooth device of the BlueTooths dialog: its address and the name it reported;
    /// the list file keeps one "Adress,Name" line per device.
    /// </summary>
    public class BluetoothItems
    {
        public string Adress;
        public string Name;
    }

    /// <summary>
    /// What the BlueTooths dialog waits for: it decides which handler parses the module's reply.
    /// </summary>
    public enum SearchStatus
    {
        none,
        restart,
        searching,
        searchingName,
        connecting
    }

    /// <summary>
    /// State of the BlueTooth dialog's module dialogue: idle, connected, or waiting for the reply
    /// to a connect, inquiry or remote-name command.
    /// </summary>
    public enum warn
    {
        ok,
        connected,
        wait_connect,
        inquiry,
        remote_name
    }
}
