// Stands in for the outside HCollector.FunctionClass.CBinaryFile: a plain binary file (no header)
// that is opened, written or read in blocks and closed. Written from its callers (FGNSSFile, the
// programs' Open/Close helpers).
using System;
using System.IO;

namespace HCollector.FunctionClass
{
    public partial class CBinaryFile
    {
        private FileStream binStream;

        public bool Open(string path, OpenMode mode)
        {
            Close();
            try
            {
                switch (mode)
                {
                    case OpenMode.Read:
                        binStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                        break;
                    case OpenMode.ReadWrite:
                        binStream = new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.Read);
                        binStream.Seek(0, SeekOrigin.End);
                        break;
                    case OpenMode.Append:
                        binStream = new FileStream(path, FileMode.Append, FileAccess.Write, FileShare.Read);
                        break;
                    default:
                        binStream = new FileStream(path, FileMode.Create, FileAccess.ReadWrite, FileShare.Read);
                        break;
                }
                return true;
            }
            catch
            {
                binStream = null;
                return false;
            }
        }

        public virtual void Close()
        {
            if (binStream == null) return;
            try { binStream.Flush(); } catch { }
            binStream.Dispose();
            binStream = null;
        }

        public bool Write(byte[] data, uint length)
        {
            if (binStream == null || data == null || length > data.Length) return false;
            try { binStream.Write(data, 0, (int)length); return true; }
            catch { return false; }
        }

        public bool Read(byte[] data, ref uint length)
        {
            if (binStream == null || data == null) { length = 0; return false; }
            uint want = Math.Min(length, (uint)data.Length);
            int got = binStream.Read(data, 0, (int)want);
            length = (uint)got;
            return got == want;
        }
    }
}
