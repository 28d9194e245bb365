// Stands in for members of the outside HCollector library's device receiver (ReceiveEx, see
// stubs/HCollector/DataSturct/Devices.cs) that the survey window uses: the receiver's link under
// the name Port, and sending a text line over a link.
using System.Text;
using QUADATIA.CommunicationLibrary;

namespace HCollector.FunctionClass
{
    public partial class ReceiveEx<TProtocol, TMsg>
    {
        public ICommunication Port { get { return _comm; } }
    }

    public static partial class CommunicationExtensions
    {
        /// <summary>Writes the text (ASCII) to the link when it is open.</summary>
        public static void SendMessage(this ICommunication comm, string text)
        {
            if (comm == null || !comm.IsOpen)
                return;
            byte[] data = Encoding.ASCII.GetBytes(text ?? string.Empty);
            comm.Write(data, 0, data.Length);
        }
    }
}
