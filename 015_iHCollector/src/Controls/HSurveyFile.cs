/*
 * Reads and writes survey files made of framed packets, where a packet whose first content byte is
 * 11 holds one checksummed HPD0Info record. Open picks one of two write paths. In Append or Create
 * mode the base stream is closed at once, the file is cut back to the base stream's position, and
 * WriteBuffer appends straight to the file. In Read or ReadWrite mode the base stream stays open,
 * and Close later restores the file's original length and timestamps. The ReadPD0* methods instead
 * load a raw file into memory and scan it for 0x7F 0x7F frames, without going through the base
 * stream.
 */
namespace iHCollector.Controls
{
  using FCollector.Functions;
  using HCollector.FunctionClass;
  using iHCollector.DataStruct;
  using System;
  using System.Collections.Generic;
  using System.IO;
  using System.Runtime.CompilerServices;

  public class HSurveyFile : SurveyFile
  {
    /// <summary>
    /// Path given to the last Open. Direct appends and the length and timestamp restore in Close
    /// both use it.
    /// </summary>
    private string writeFilePath;
    /// <summary>
    /// True only between an Append/Create Open and the next Close. While it is true the base stream
    /// is already closed.
    /// </summary>
    private bool useDirectAppendWrite;
    /// <summary>
    /// Length to truncate back to on Close; -1 means the file is not truncated.
    /// </summary>
    private long restoreSizeOnClose;
    /// <summary>
    /// DateTime.MinValue means there are no timestamps to put back on Close.
    /// </summary>
    private DateTime restoreLastWriteTime;
    private DateTime restoreCreationTime;

    /// <summary>
    /// Starts with an empty path and every restore value at its "nothing to restore" sentinel, so a
    /// Close before any Open does no truncation or timestamp writes.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public HSurveyFile()
    {
      this.writeFilePath = string.Empty;
      this.restoreSizeOnClose = -1L;
      this.restoreLastWriteTime = DateTime.MinValue;
      this.restoreCreationTime = DateTime.MinValue;
    }

    /// <summary>
    /// Opens, appends and closes the file on every call, so each packet reaches disk before the
    /// method returns. Empty data or no path is a silent no-op.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void AppendToFile(byte[] data)
    {
      if (data == null || data.Length == 0)
        return;
      if (string.IsNullOrEmpty(this.writeFilePath))
        return;
      using (FileStream obj = new FileStream(this.writeFilePath, FileMode.Append, FileAccess.Write, FileShare.Read))
        obj.Write(data, 0, data.Length);
    }

    /// <summary>
    /// A negative length, such as the -1 sentinel, is ignored rather than passed to SetLength.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void TruncateFile(string path, long length)
    {
      if (string.IsNullOrEmpty(path))
        return;
      if (length < 0L)
        return;
      using (FileStream obj = new FileStream(path, FileMode.Open, FileAccess.Write, FileShare.Read))
        obj.SetLength(length);
    }

    /// <summary>
    /// The length and timestamps are taken before base.Open, because opening may change them.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool Open(string path, OpenMode mode)
    {
      this.writeFilePath = path;
      this.useDirectAppendWrite = false;
      this.restoreSizeOnClose = -1L;
      long length = -1L;
      if ((mode == OpenMode.Read || mode == OpenMode.ReadWrite) && File.Exists(path))
      {
        FileInfo info = new FileInfo(path);
        length = info.Length;
        this.restoreLastWriteTime = info.LastWriteTime;
        this.restoreCreationTime = info.CreationTime;
      }
      if (!base.Open(path, mode))
        return false;
      // The position the base stream reports after Open becomes the file's length, so that later
      // direct appends start exactly there. The stream must be closed before TruncateFile can
      // reopen the file.
      if (mode == OpenMode.Append || mode == OpenMode.Create)
      {
        long position = this.Position;
        base.Close();
        this.TruncateFile(path, position);
        this.useDirectAppendWrite = true;
        return true;
      }
      // Left at -1 when the file did not exist before Open, so Close then skips truncation.
      this.restoreSizeOnClose = length;
      return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Close()
    {
      // The base stream was already closed in Open, so only the append state is cleared here.
      if (this.useDirectAppendWrite)
      {
        this.useDirectAppendWrite = false;
        this.writeFilePath = string.Empty;
        return;
      }
      base.Close();
      // Cuts away anything written while in ReadWrite mode, returning the file to the length it
      // had at Open.
      if (this.restoreSizeOnClose >= 0L)
      {
        this.TruncateFile(this.writeFilePath, this.restoreSizeOnClose);
        this.restoreSizeOnClose = -1L;
      }
      if (this.restoreLastWriteTime != DateTime.MinValue)
      {
        // Failures to reset the timestamps are swallowed so that Close still completes.
        try
        {
          File.SetLastWriteTime(this.writeFilePath, this.restoreLastWriteTime);
          File.SetCreationTime(this.writeFilePath, this.restoreCreationTime);
        }
        catch
        {
        }
        this.restoreLastWriteTime = DateTime.MinValue;
        this.restoreCreationTime = DateTime.MinValue;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void WriteBuffer(byte[] data)
    {
      if (this.useDirectAppendWrite)
        this.AppendToFile(data);
      else
        base.WriteBuffer(data);
    }

    /// <summary>
    /// Frames the record as a type-11 packet: a leading 11 byte, then OriData, wrapped by
    /// MakePacket. Returns false instead of throwing when OriData is null or the write fails.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool Write(HPD0Info value)
    {
      try
      {
        if (value.OriData == null)
          return false;
        List<byte> list = new List<byte>();
        list.Add(11);
        list.AddRange(value.OriData);
        byte[] numArray = this.MakePacket(list.ToArray());
        this.WriteBuffer(numArray);
        return true;
      }
      catch
      {
        return false;
      }
    }

    /// <summary>
    /// Builds the same type-11 packet as the HPD0Info overload, from raw bytes.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool Write(byte[] value, byte type)
    {
      try
      {
        if (value == null)
          return false;
        List<byte> list = new List<byte>();
        list.Add(11);
        list.AddRange(value);
        byte[] numArray = this.MakePacket(list.ToArray());
        this.WriteBuffer(numArray);
        return true;
      }
      catch
      {
        return false;
      }
    }

    /// <summary>
    /// Wraps the bytes as given, with no type byte, so the caller chooses the leading byte.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool Write(byte[] value)
    {
      try
      {
        if (value == null || value.Length == 0)
          return false;
        List<byte> list = new List<byte>();
        list.AddRange(value);
        byte[] numArray = this.MakePacket(list.ToArray());
        this.WriteBuffer(numArray);
        return true;
      }
      catch
      {
        return false;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public HSurveyLine ReadHSurveyFile()
    {
      HSurveyLine hsurveyLine = new HSurveyLine();
      // Rewinds to the first packet, so earlier calls to GetNextHPD0Info do not affect the result.
      this.Seek(this.packetStartPos, SeekOrigin.Begin);
      while (this.Position < this.m_dwFileSize)
      {
        byte[] buffer = this.ReadPacket();
        if (buffer == null)
          continue;
        object type = this.ReadPacketInfo(buffer, new byte[1]{ 11 });
        if (type == null)
          continue;
        if (type.GetType() == typeof (HPD0Info))
          hsurveyLine.Add((HPD0Info) type);
      }
      return hsurveyLine;
    }

    /// <summary>
    /// Returns the stream position where the found packet began, or -1 at end of data or when
    /// ReadPacket returns null. On success the stream is left just after that packet, ready for the
    /// next call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public long GetNextHPD0Info(ref HPD0Info value)
    {
      while (this.Position < this.m_dwFileSize)
      {
        long position = this.Position;
        byte[] buffer = this.ReadPacket();
        if (buffer == null)
          return -1L;
        object type = this.ReadPacketInfo(buffer, new byte[1]
        {
           11
        });
        if (type != null)
        {
          value = (HPD0Info) type;
          return position;
        }
      }
      return -1L;
    }

    /// <summary>
    /// The base result is kept for packets of other types. For type 11, the first byte is dropped
    /// and the last two bytes must equal FMath.rdiExamine over the rest. If they do not, or if
    /// anything throws, such as content too short to hold a checksum, the result is null.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override object ReadPacketInfo(byte[] content, byte[] type)
    {
      try
      {
        object packetInfo = base.ReadPacketInfo(content, type);
        if (content[0] != 11)
          return packetInfo;
        HPD0Info hpD0Info = new HPD0Info();
        byte[] numArray = new byte[content.Length - 1];
        Array.Copy(content, 1, numArray, 0, numArray.Length);
        if (FMath.rdiExamine(numArray, 0, numArray.Length - 2) != BitConverter.ToUInt16(numArray, numArray.Length - 2))
          return null;
        hpD0Info.Analysis(numArray);
        return hpD0Info;
      }
      catch
      {
        return null;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public HSurveyLine ReadPD0File(string filePath)
    {
      HSurveyLine hsurveyLine = new HSurveyLine();
      FileInfo fileInfo = new FileInfo(filePath);
      byte[] data;
      // Loads at most TotalByteMaxLength bytes, so packets past that limit are never seen.
      if (fileInfo.Length > FCollector.DataStruct.IFlowSys.TotalByteMaxLength)
        data = this.ReadAll(filePath, FCollector.DataStruct.IFlowSys.TotalByteMaxLength);
      else
        data = this.ReadAll(filePath, (int) fileInfo.Length);
      int index = 0;
      int count = 0;
      // Scans byte by byte for a 0x7F 0x7F header. Whenever the header, the length or the checksum
      // fails, it moves ahead one byte, so it can recover from corrupted data.
      while (data.Length - index >= 4)
      {
        if (data[index] != 127 || data[index + 1] != 127)
        {
          ++index;
          continue;
        }
        // The signed Int16 at offset 2 is the body length; the packet adds a 2-byte checksum. For
        // example, a header at 10 with a length of 100 gives a 102-byte packet, a checksum read at
        // 110 and 111, and the next scan starting at 112. A length above 32767 reads as negative
        // and is rejected.
        int bodyLength = BitConverter.ToInt16(data, 2 + index);
        int packetLength = bodyLength + 2;
        if (bodyLength <= 0 || packetLength > data.Length - index)
        {
          ++index;
          continue;
        }
        if (FMath.rdiExamine(data, index, index + bodyLength) != BitConverter.ToUInt16(data, index + bodyLength))
        {
          ++index;
          continue;
        }
        byte[] packet = FMath.SplitByteArray(data, index, packetLength);
        if (packet.Length == 0)
          break;
        index += packetLength;
        try
        {
          HPD0Info pd0Info = new HPD0Info();
          // count goes up for each packet that does not throw, even one whose Analysis returns
          // false. A record is added only on success, as a clone.
          if (pd0Info.Analysis(packet))
            hsurveyLine.OriHPD0RecordList.Add((HPD0Info) pd0Info.Clone());
          ++count;
        }
        catch (Exception ex)
        {
          string message = ex.Message;
        }
      }
      // An empty or unreadable file leaves m_CurIndex at -1.
      hsurveyLine.m_CurIndex = count - 1;
      return hsurveyLine;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public HSurveyLine ReadPD0FileRange(string filePath, List<int> value)
    {
      HSurveyLine hsurveyLine = new HSurveyLine();
      FileInfo fileInfo = new FileInfo(filePath);
      byte[] buffer;
      if (fileInfo.Length > FCollector.DataStruct.IFlowSys.TotalByteMaxLength)
        buffer = this.ReadAll(filePath, FCollector.DataStruct.IFlowSys.TotalByteMaxLength);
      else
        buffer = this.ReadAll(filePath, (int) fileInfo.Length);
      int offset = 0;
      int packetLength = 0;
      int count = 0;
      // Each entry is a byte offset where a packet is expected, such as the keys produced by
      // ReadPD0FileTime. Unlike ReadPD0File, no checksum is verified here.
      foreach (int start in value)
      {
        offset = start;
        if (offset < 0 || buffer.Length - offset < 4)
          continue;
        if (buffer[offset] == 127 && buffer[offset + 1] == 127)
        {
          packetLength = BitConverter.ToInt16(buffer, 2 + offset) + 2;
          if (packetLength <= 2 || packetLength > buffer.Length - offset)
            continue;
          byte[] packet = FMath.SplitByteArray(buffer, offset, packetLength);
          if (packet.Length == 0)
            break;
          try
          {
            HPD0Info hpd0Info = new HPD0Info();
            hpd0Info.Analysis(packet);
            HFlowInfo hflowInfo = new HFlowInfo(hpd0Info);
            if (hflowInfo.GetIHFlowData(count, iHFlowSys.Param))
            {
              // Each accepted record is also written into this open file. OriData is cleared only
              // afterwards, because Write returns false when OriData is null. Clearing it keeps
              // the raw bytes out of the returned line.
              this.Write(hflowInfo.OriPD0Data);
              hflowInfo.OriPD0Data.OriData = null;
              hsurveyLine.Add(hflowInfo);
              ++count;
            }
          }
          catch (Exception ex)
          {
            string message = ex.Message;
          }
        }
      }
      hsurveyLine.m_CurIndex = count - 1;
      return hsurveyLine;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ReadPD0FileTime(string filePath, ref Dictionary<int, DateTime> value)
    {
      FileInfo fileInfo = new FileInfo(filePath);
      byte[] data;
      if (fileInfo.Length <= FCollector.DataStruct.IFlowSys.TotalByteMaxLength)
        data = this.ReadAll(filePath, (int) fileInfo.Length);
      else
        data = this.ReadAll(filePath, FCollector.DataStruct.IFlowSys.TotalByteMaxLength);
      int index = 0;
      while (data.Length - index >= 4)
      {
        if (data[index] != 127 || data[index + 1] != 127)
        {
          ++index;
          continue;
        }
        int packetLength = BitConverter.ToInt16(data, 2 + index) + 2;
        if (packetLength <= 2 || packetLength > data.Length - index)
        {
          ++index;
          continue;
        }
        byte[] packet = FMath.SplitByteArray(data, index, packetLength);
        if (packet.Length == 0)
          return;
        // Each packet is keyed by its start offset, which can later be passed to ReadPD0FileRange.
        // A key that already exists in the dictionary throws inside the try and is skipped.
        int packetStart = index;
        index += packetLength;
        try
        {
          HPD0Info hpD0Info = new HPD0Info();
          hpD0Info.Analysis(packet);
          if (hpD0Info.PD0VariableLeader.RTCTime != DateTime.MinValue)
            value.Add(packetStart, hpD0Info.PD0VariableLeader.RTCTime);
        }
        catch (Exception ex)
        {
          string message = ex.Message;
        }
      }
    }

    /// <summary>
    /// int.MaxValue reads the whole file. Any other value allocates exactly that many bytes and
    /// issues one Read call, so the callers pass the smaller of the file length and
    /// TotalByteMaxLength.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public byte[] ReadAll(string filePath, int length)
    {
      byte[] numArray;
      using (FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
      {
        if (length == int.MaxValue)
        {
          numArray = new byte[(int) fileStream.Length];
          fileStream.Read(numArray, 0, (int) fileStream.Length);
        }
        else
        {
          numArray = new byte[length];
          fileStream.Read(numArray, 0, length);
        }
      }
      return numArray;
    }
  }
}
