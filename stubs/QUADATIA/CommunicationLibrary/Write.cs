// Stand-in for the outside QUADATIA.CommunicationLibrary link's text write, which 043's GPS dialog
// uses to send a command line: the text goes out as ASCII bytes.
using System.Text;

namespace QUADATIA.CommunicationLibrary
{
    public static partial class CommunicationExtensions
    {
        public static void Write(this ICommunication comm, string text)
        {
            byte[] data = Encoding.ASCII.GetBytes(text);
            comm.Write(data, 0, data.Length);
        }
    }
}
