// Stand-in for the outside HCollector.FunctionClass.SurveyFile (the framed survey data file the
// survey files of 015/027/035 derive from) and its OpenMode. Written from those callers: a file
// header (magic + format version), then the headers the derived classes add, then packets framed
// by MakePacket and read back one by one by ReadPacket.
using System;
using System.IO;
using System.Text;

namespace HCollector.FunctionClass
{
    /// <summary>
    /// How SurveyFile.Open opens a file. The parts name the same modes under several names; the
    /// aliases keep those names on the one value.
    /// </summary>
    public enum OpenMode
    {
        /// <summary>Existing file, read only; its header must be valid.</summary>
        Read = 0,
        READ = Read,
        ReadOnly = Read,
        FileRead = Read,
        MOD_READ = Read,
        opRead = Read,
        OpenExisting = Read,
        Binary = Read,
        /// <summary>Existing file, read and write; writes go to its end.</summary>
        ReadWrite = 1,
        Text = ReadWrite,
        /// <summary>Existing file continued at its end, or a new file when none is valid.</summary>
        Append = 2,
        FILE_ExistedOrNew = Append,
        OM_Write = Append,
        MOD_WRITE = Append,
        /// <summary>New file (an existing one is overwritten), header written.</summary>
        Create = 3,
        CREATE = Create,
        CreateNew = Create,
    }

    public partial class SurveyFile
    {
        /// <summary>Bytes that open every survey file.</summary>
        private static readonly byte[] FileMagic = Encoding.ASCII.GetBytes("SVYF");

        /// <summary>First two bytes of every packet.</summary>
        private const byte Sync1 = 0xA5, Sync2 = 0x5A;

        /// <summary>Format version written into new files.</summary>
        public const string BaseFileVersion = "1.0";

        private FileStream stream;

        /// <summary>Offset of the first byte after the headers read so far (the first packet once
        /// all headers are read).</summary>
        protected int packetStartPos;

        /// <summary>Size of the open file in bytes.</summary>
        protected long m_dwFileSize;

        /// <summary>Format version read from the file header (or written into a new file).</summary>
        public string FileVersion { get; protected set; } = "";

        /// <summary>Path of the open file.</summary>
        public string FilePath { get; private set; } = "";

        public bool IsOpen => stream != null;

        public long Position
        {
            get => stream == null ? 0L : stream.Position;
            set { if (stream != null) stream.Position = value; }
        }

        public long Seek(long offset, SeekOrigin origin) => stream == null ? 0L : stream.Seek(offset, origin);

        /// <summary>
        /// Opens path in the given mode. Read modes need an existing file with a valid header
        /// (false otherwise); Create writes a new header; Append continues a valid file or starts
        /// a new one. Writing modes leave the position at the end of the file.
        /// </summary>
        public bool Open(string path, OpenMode mode)
        {
            Close();
            try
            {
                FilePath = path;
                string name = Path.GetFileNameWithoutExtension(path);
                switch (mode)
                {
                    case OpenMode.Read:
                    case OpenMode.ReadWrite:
                        if (!File.Exists(path)) return false;
                        stream = mode == OpenMode.Read
                            ? new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)
                            : new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.Read);
                        m_dwFileSize = stream.Length;
                        if (!ReadSurveyFileBase(name)) { Close(); return false; }
                        if (mode == OpenMode.ReadWrite) stream.Seek(0, SeekOrigin.End);
                        return true;
                    case OpenMode.Append:
                        if (File.Exists(path) && new FileInfo(path).Length > 0)
                        {
                            stream = new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.Read);
                            m_dwFileSize = stream.Length;
                            if (!ReadSurveyFileBase(name)) { Close(); return false; }
                            stream.Seek(0, SeekOrigin.End);
                            return true;
                        }
                        goto case OpenMode.Create;
                    case OpenMode.Create:
                        stream = new FileStream(path, FileMode.Create, FileAccess.ReadWrite, FileShare.Read);
                        m_dwFileSize = 0;
                        if (!InitSurveyFile()) { Close(); return false; }
                        stream.Flush();
                        packetStartPos = (int)stream.Position;
                        return true;
                }
                return false;
            }
            catch
            {
                Close();
                return false;
            }
        }

        public virtual void Close()
        {
            if (stream == null) return;
            try { stream.Flush(); } catch { }
            stream.Dispose();
            stream = null;
        }

        /// <summary>
        /// Writes the file header of a new file (magic, then the version as a length-prefixed
        /// text). Derived classes append their own headers after calling this.
        /// </summary>
        protected virtual bool InitSurveyFile()
        {
            FileVersion = BaseFileVersion;
            byte[] version = Encoding.ASCII.GetBytes(FileVersion);
            return Write(FileMagic, (uint)FileMagic.Length)
                && Write(BitConverter.GetBytes(version.Length), 4)
                && Write(version, (uint)version.Length);
        }

        /// <summary>
        /// Reads the file header written by InitSurveyFile: false when the file does not start
        /// with it. Sets FileVersion and points packetStartPos just past the header. name is the
        /// file's name without folder or extension.
        /// </summary>
        protected virtual bool ReadSurveyFileBase(string name)
        {
            if (stream == null || m_dwFileSize < FileMagic.Length + 4) return false;
            stream.Seek(0, SeekOrigin.Begin);
            byte[] magic = new byte[FileMagic.Length];
            uint len = (uint)magic.Length;
            if (!Read(magic, ref len)) return false;
            for (int i = 0; i < magic.Length; i++)
                if (magic[i] != FileMagic[i]) return false;
            byte[] lenBytes = new byte[4];
            len = 4;
            if (!Read(lenBytes, ref len)) return false;
            int versionLength = BitConverter.ToInt32(lenBytes, 0);
            if (versionLength < 0 || versionLength > m_dwFileSize - stream.Position) return false;
            byte[] version = new byte[versionLength];
            len = (uint)versionLength;
            if (!Read(version, ref len)) return false;
            FileVersion = Encoding.ASCII.GetString(version);
            packetStartPos = (int)stream.Position;
            return true;
        }

        /// <summary>
        /// Writes the first length bytes of data at the current position; false on failure.
        /// </summary>
        public bool Write(byte[] data, uint length)
        {
            if (stream == null || data == null || length > data.Length) return false;
            try
            {
                stream.Write(data, 0, (int)length);
                if (stream.Position > m_dwFileSize) m_dwFileSize = stream.Position;
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Reads up to length bytes into data at the current position. length returns the count
        /// read; true only when all were read.
        /// </summary>
        public bool Read(byte[] data, ref uint length)
        {
            if (stream == null || data == null) { length = 0; return false; }
            uint want = Math.Min(length, (uint)data.Length);
            int got = 0;
            while (got < want)
            {
                int n = stream.Read(data, got, (int)want - got);
                if (n <= 0) break;
                got += n;
            }
            bool all = got == length;
            length = (uint)got;
            return all;
        }

        /// <summary>
        /// Appends bytes (usually a packet from MakePacket) at the end of the file.
        /// </summary>
        public void WriteBuffer(byte[] data)
        {
            if (stream == null || data == null || data.Length == 0) return;
            stream.Seek(0, SeekOrigin.End);
            stream.Write(data, 0, data.Length);
            stream.Flush();
            m_dwFileSize = stream.Length;
        }

        /// <summary>
        /// Frames content as one packet: sync bytes A5 5A, content length (4 bytes, little
        /// endian), content, then a 2-byte sum of the content bytes.
        /// </summary>
        public byte[] MakePacket(byte[] content)
        {
            if (content == null) content = new byte[0];
            byte[] packet = new byte[2 + 4 + content.Length + 2];
            packet[0] = Sync1;
            packet[1] = Sync2;
            BitConverter.GetBytes(content.Length).CopyTo(packet, 2);
            content.CopyTo(packet, 6);
            BitConverter.GetBytes(Checksum(content, 0, content.Length)).CopyTo(packet, 6 + content.Length);
            return packet;
        }

        /// <summary>
        /// Reads the packet at the current position and returns its content, or null when it is
        /// damaged. The position always moves on (past the packet, one byte on a bad frame, or to
        /// the end when the file ends inside a packet), so a read loop always ends.
        /// </summary>
        public byte[] ReadPacket()
        {
            if (stream == null) return null;
            long start = stream.Position;
            if (m_dwFileSize - start < 8)
            {
                stream.Seek(0, SeekOrigin.End);
                return null;
            }
            byte[] head = new byte[6];
            uint len = 6;
            Read(head, ref len);
            int length = BitConverter.ToInt32(head, 2);
            if (head[0] != Sync1 || head[1] != Sync2 || length < 0)
            {
                stream.Position = start + 1;
                return null;
            }
            if (length + 2L > m_dwFileSize - stream.Position)
            {
                stream.Position = start + 1;
                return null;
            }
            byte[] body = new byte[length + 2];
            len = (uint)body.Length;
            Read(body, ref len);
            if (Checksum(body, 0, length) != BitConverter.ToUInt16(body, length))
            {
                stream.Position = start + 1;
                return null;
            }
            byte[] content = new byte[length];
            Array.Copy(body, content, length);
            return content;
        }

        /// <summary>
        /// Decodes one packet's content whose first byte is its type. The base class knows no
        /// packet types and returns null; derived files decode their own.
        /// </summary>
        protected virtual object ReadPacketInfo(byte[] content, byte[] type)
        {
            return null;
        }

        private static ushort Checksum(byte[] data, int offset, int count)
        {
            int sum = 0;
            for (int i = offset; i < offset + count; i++) sum += data[i];
            return (ushort)sum;
        }
    }
}
