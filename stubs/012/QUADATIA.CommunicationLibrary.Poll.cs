// Stand-in for more of the outside QUADATIA.CommunicationLibrary link (base in stubs/016): the sends
// and polled reads that 012's H-ADCP protocol workers make. The stand-in link hands every received
// byte to its protocol through BytesReceived, so nothing waits to be polled: Available is 0, a
// polled read takes nothing (the timed read waits its time out first). Written from 012's callers.
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;

namespace QUADATIA.CommunicationLibrary
{
    public static partial class CommunicationExtensions
    {
        private sealed class RemoteFlag { public bool Value; }
        private static readonly ConditionalWeakTable<ICommunication, RemoteFlag> remote = new ConditionalWeakTable<ICommunication, RemoteFlag>();

        /// <summary>Sends text as ASCII bytes; false when the link is closed or the write fails.</summary>
        public static bool Send(this ICommunication com, string text)
        {
            return com.Send(Encoding.ASCII.GetBytes(text ?? ""));
        }

        /// <summary>Sends bytes; false when the link is closed or the write fails.</summary>
        public static bool Send(this ICommunication com, byte[] data)
        {
            if (com == null || !com.IsOpen) return false;
            try { com.Write(data, 0, data.Length); return true; }
            catch (System.Exception) { return false; }
        }

        /// <summary>Bytes waiting to be polled: none, they are delivered by BytesReceived.</summary>
        public static int Available(this ICommunication com)
        {
            return 0;
        }

        /// <summary>Appends the waiting bytes to buf (none: see Available).</summary>
        public static void Receive(this ICommunication com, List<byte> buf)
        {
        }

        /// <summary>Waits up to timeout ms for polled bytes; none come (see Available), so false.</summary>
        public static bool Receive(this ICommunication com, out List<byte> buf, int timeout)
        {
            buf = new List<byte>();
            Thread.Sleep(timeout);
            return false;
        }

        /// <summary>Marks whether the link leads to a remote (relayed) device.</summary>
        public static void SetRemoteDevice(this ICommunication com, bool value)
        {
            remote.GetOrCreateValue(com).Value = value;
        }
    }
}
