// Stand-in for more of the outside QUADATIA.CommunicationLibrary (the base in LinkAndProtocol.cs): the disk and
// file requests a device protocol may offer (the base does nothing; the iFlow protocol of 036
// overrides them) and text/byte writes on a link. Written from the callers in 036_FDeviceDriver.
using System.Text;

namespace QUADATIA.CommunicationLibrary
{
    public abstract partial class Protocol<T>
    {
        /// <summary>Sends the reset commands and the clock; a device without it does nothing.</summary>
        public virtual void ResetRequest(ICommunication com, params string[] strCommands) { }

        /// <summary>Fetches the recorded files over the remote link; a device without it does nothing.</summary>
        public virtual void YMServerDataTranfer(ICommunication com) { }

        public virtual void Format(ICommunication com) { }

        public virtual void DiskStorageQuery(ICommunication com) { }

        public virtual void DiskFileNamesQuery(ICommunication com) { }

        public virtual void FileWrite(ICommunication com, string[] fileNames) { }

        public virtual void FileRedirect(ICommunication com, string[] fileNames) { }

        public virtual void FileDelete(ICommunication com, string[] fileNames) { }

        public virtual void FileDumpOnDisk(ICommunication com, string[] cmdArgs, string[] fileNames) { }

        public virtual void FilePhysicalDump(ICommunication com, string[] cmdArgs, string[] fileNames) { }
    }

    /// <summary>More link writes (043 holds Write(string)): WriteLine adds CR LF; Send writes bytes.</summary>
    public static partial class CommunicationExtensions
    {
        public static void WriteLine(this ICommunication com, string text)
        {
            byte[] b = Encoding.ASCII.GetBytes((text ?? "") + "\r\n");
            com.Write(b, 0, b.Length);
        }

        public static void Send(this ICommunication com, byte[] data, int offset, int count)
        {
            com.Write(data, offset, count);
        }
    }
}
