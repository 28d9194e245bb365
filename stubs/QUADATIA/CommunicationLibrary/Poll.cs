// Stand-in for more of the outside QUADATIA.CommunicationLibrary link (base in LinkAndProtocol.cs): the sends
// and polled reads that 012's H-ADCP protocol workers make. A polled read takes the bytes the link
// received (those it hands to its protocol through BytesReceived) since the last polled read; a link
// is listened to from its first send or poll on. Written from 012's callers.
using System;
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
            Queue(com);
            try { com.Write(data, 0, data.Length); return true; }
            catch (System.Exception) { return false; }
        }

        private sealed class Polled { public readonly List<byte> Bytes = new List<byte>(); }
        private static readonly ConditionalWeakTable<ICommunication, Polled> polled = new ConditionalWeakTable<ICommunication, Polled>();
        private const int MaxPolled = 1 << 16;
        /// <summary>A reply comes in pieces: a timed read gathers until the link is quiet this long (ms).</summary>
        private const int Quiet = 100;

        /// <summary>The link's received bytes not yet polled; listening starts on the first call.</summary>
        private static Polled Queue(ICommunication com)
        {
            return polled.GetValue(com, c =>
            {
                Polled q = new Polled();
                c.BytesReceived += data =>
                {
                    lock (q)
                    {
                        q.Bytes.AddRange(data);
                        if (q.Bytes.Count > MaxPolled) q.Bytes.RemoveRange(0, q.Bytes.Count - MaxPolled);
                        Monitor.PulseAll(q);
                    }
                };
                return q;
            });
        }

        /// <summary>Bytes waiting to be polled.</summary>
        public static int Available(this ICommunication com)
        {
            Polled q = Queue(com);
            lock (q) return q.Bytes.Count;
        }

        /// <summary>Appends the waiting bytes to buf and takes them off the link.</summary>
        public static void Receive(this ICommunication com, List<byte> buf)
        {
            Polled q = Queue(com);
            lock (q)
            {
                buf.AddRange(q.Bytes);
                q.Bytes.Clear();
            }
        }

        /// <summary>
        /// Waits up to timeout ms for bytes, then gathers until the link is quiet (or timeout ms more
        /// have passed) and takes all waiting; false when none came.
        /// </summary>
        public static bool Receive(this ICommunication com, out List<byte> buf, int timeout)
        {
            Polled q = Queue(com);
            buf = new List<byte>();
            lock (q)
            {
                if (q.Bytes.Count == 0) Monitor.Wait(q, timeout);
                DateTime end = DateTime.Now.AddMilliseconds(timeout);
                while (q.Bytes.Count > 0 && DateTime.Now < end && Monitor.Wait(q, Quiet)) { }
                buf.AddRange(q.Bytes);
                q.Bytes.Clear();
            }
            return buf.Count > 0;
        }

        /// <summary>Marks whether the link leads to a remote (relayed) device.</summary>
        public static void SetRemoteDevice(this ICommunication com, bool value)
        {
            remote.GetOrCreateValue(com).Value = value;
        }
    }
}
