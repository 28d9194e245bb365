/*
 * Reads and writes survey data files. Each file holds framed packets that begin with a type byte:
 * 7 is a raw instrument record, 8 is a per-ping iFlow record and 10 is a parameter set, while 1
 * and 2 are decoded on read as GPS and heading data. Writers build byte lists with BitConverter,
 * wrap them with MakePacket and send them through WriteBuffer. Readers seek to packetStartPos,
 * which ReadSurveyFileBase moves past two length-prefixed header blocks, and then loop ReadPacket
 * and ReadPacketInfo. Importers scan raw byte dumps for 0x7F 0x7F frames and turn each ping into
 * iFlowInfo, sharing settings through the static IFlowSys.IFowTask.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Runtime.CompilerServices;

using HCollector;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using FCollector.DataStruct;

namespace FCollector.Functions
{
    /// <summary>
    /// 测流文件操作类
    /// </summary>
    public class FSurveyFile : HCollector.FunctionClass.SurveyFile
    {
        #region 成员属性

        /// <summary>
        /// iFlow测流系统文件格式版本
        /// </summary> 
        protected string IFlow_FileVersion { get; private set; } = Program.StringsManager.Get(9290);

        /// <summary>
        /// 当前文件文件格式版本
        /// </summary> 
        private string curIFlow_FileVersion { get; set; } = "";

        /// <summary>
        /// 当前写入的文件路径
        /// </summary>
        private string writeFilePath = "";

        /// <summary>
        /// 是否直接追加写入文件
        /// </summary>
        private bool useDirectAppendWrite;

        /// <summary>
        /// 关闭时恢复的文件长度
        /// </summary>
        private long restoreSizeOnClose = -1;

        /// <summary>
        /// 关闭时恢复的修改时间
        /// </summary>
        private DateTime restoreLastWriteTime = DateTime.MinValue;

        /// <summary>
        /// 关闭时恢复的创建时间
        /// </summary>
        private DateTime restoreCreationTime = DateTime.MinValue;

        /// <summary>
        /// 错误包数
        /// </summary>
        public int ErrNum;

        #endregion

        #region 属性

        /// <summary>
        /// 打开资料文件
        /// </summary>
        /// <param name="path">文件路径</param>
        /// <param name="mode">打开模式</param>
        /// <history>
        /// 2024/1/25 创建
        /// </history>  
        [MethodImplAttribute(MethodImplOptions.NoInlining)] public bool Open(string path, OpenMode mode)
        {
            // sLength stays -1 unless the mode is Binary or Text and the file already exists, so
            // in every other case Close has no length to truncate back to.
            long sLength = -1;
            long position = 0;

            // All per-open state is reset first, so a flag or restore size left by an earlier open
            // cannot carry over. writeFilePath is kept because Close and AppendToFile both work on
            // the path rather than on the base stream.
            writeFilePath = path;
            useDirectAppendWrite = false;
            restoreSizeOnClose = -1;

            // For Binary and Text the length and both timestamps are captured before base.Open
            // touches the file. Close later truncates back to this length, so bytes added during
            // the session are cut off: a 1000-byte file that grows to 1200 is 1000 bytes again
            // after Close.
            if (mode == OpenMode.Binary || mode == OpenMode.Text)
            {
                if (File.Exists(path))
                {
                    FileInfo fileInfo = new FileInfo(path);

                    sLength = fileInfo.Length;
                    restoreLastWriteTime = fileInfo.LastWriteTime;
                    restoreCreationTime = fileInfo.CreationTime;
                }
            }

            // A failed base open returns at once, and restoreSizeOnClose is still -1 from the
            // reset above.
            if (!base.Open(path, mode))
            {
                return false;
            }

            // For Append and Create, whatever lies before the base stream's Position is kept and
            // anything past it is cut off. The base handle is released, and every later
            // WriteBuffer call opens the file itself in append mode.
            if (mode == OpenMode.Append || mode == OpenMode.Create)
            {
                // Position is read while the base file is still open, before base.Close runs on
                // the next line.
                position = this.Position;
                base.Close();
                TruncateFile(path, position);
                useDirectAppendWrite = true;
                return true;
            }

            // Only Binary and Text reach this point with a captured length. Any other mode stores
            // -1 here, and Close then skips truncation.
            restoreSizeOnClose = sLength;
            return true;
        }

        /// <summary>
        /// 关闭资料文件
        /// </summary>
        /// <history>
        /// 2024/1/25 创建
        /// </history>  
        [MethodImplAttribute(MethodImplOptions.NoInlining)] public override void Close()
        {
            // In direct-append mode the base file was already closed inside Open, so only the
            // flags are cleared. Neither the length nor the timestamps are restored on this path.
            if (useDirectAppendWrite)
            {
                useDirectAppendWrite = false;
                writeFilePath = "";
                return;
            }

            // The base handle is released before TruncateFile opens its own write stream on the
            // same path.
            base.Close();

            // -1 means there is nothing to restore. The field is set back to -1 afterwards, so a
            // second Close does not truncate again.
            if (restoreSizeOnClose >= 0)
            {
                TruncateFile(writeFilePath, restoreSizeOnClose);
                restoreSizeOnClose = -1;
            }

            // MinValue marks that no timestamps were captured. The times are restored after
            // truncation because SetLength itself updates the file's modification time, and doing
            // it the other way round would leave the truncation time in place.
            if (restoreLastWriteTime != System.DateTime.MinValue)
            {
                // Failures while setting the times are swallowed. The sentinels are cleared either
                // way, so the restore is tried only once per open.
                try
                {
                    File.SetLastWriteTime(writeFilePath, restoreLastWriteTime);
                    File.SetCreationTime(writeFilePath, restoreCreationTime);
                }
                catch
                {
                }
                restoreLastWriteTime = System.DateTime.MinValue;
                restoreCreationTime = System.DateTime.MinValue;
            }
        }

        /// <summary>
        /// 写入文件缓冲
        /// </summary>
        /// <param name="data">资料</param>
        /// <history>
        /// 2024/1/25 创建
        /// </history>  
        [MethodImplAttribute(MethodImplOptions.NoInlining)] public void WriteBuffer(byte[] data)
        {
            // The route chosen by Open decides where packets go: direct append to disk for Append
            // and Create, or the base class's buffered writer otherwise.
            if (useDirectAppendWrite)
            {
                AppendToFile(data);
                return;
            }

            base.WriteBuffer(data);
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void AppendToFile(byte[] data)
        {
            // Null or empty data is ignored. After Close has cleared writeFilePath, writes are
            // dropped without any error.
            if (data == null || data.Length == 0)
            {
                return;
            }

            if (string.IsNullOrEmpty(writeFilePath))
            {
                return;
            }

            // FileMode.Append creates the file if it is missing and starts writing at its end.
            // Each call opens, writes and disposes the stream, so the bytes reach the file before
            // the method returns. FileShare.Read lets other readers keep the file open meanwhile.
            using (FileStream outputStream = new FileStream(writeFilePath, FileMode.Append, FileAccess.Write, FileShare.Read))
            {
                outputStream.Write(data, 0, data.Length);
            }
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void TruncateFile(string path, long length)
        {
            // A negative length is the "nothing to restore" sentinel that Open and Close use, so
            // it is ignored here.
            if (string.IsNullOrEmpty(path) || length < 0)
            {
                return;
            }

            // FileMode.Open needs an existing file. SetLength shrinks the file to the given size,
            // or pads it with zero bytes if the size is larger.
            using (FileStream outputStream = new FileStream(path, FileMode.Open, FileAccess.Write, FileShare.Read))
            {
                outputStream.SetLength(length);
            }
        }

        #endregion

        #region 资料处理

        #region 写入测量原始信息资料(向量RDI-ADP，PD0)

        /// <summary>
        /// 写入测量原始信息资料(向量RDI-ADP，PD0)
        /// </summary>
        /// <param name="value">测量原始信息资料</param>
        /// <history>
        /// 2024/1/25 创建
        /// </history>  
        [MethodImplAttribute(MethodImplOptions.NoInlining)] public bool Write(ADPInfo value)
        {
            try
            {
                // The payload is the record bytes unchanged, so a null record returns false
                // without writing anything.
                if (value.OriData == null) return false;

                System.Collections.Generic.List<byte> buffer = new System.Collections.Generic.List<byte>();
                // Packet layout is [7][record bytes]. ReadPacketInfo case 7 strips the first byte
                // and passes the rest to ADPInfo.Analysis.
                buffer.Add(7); // ADP数据包类型
                buffer.AddRange(value.OriData);

                byte[] oriData = MakePacket(buffer.ToArray());

                WriteBuffer(oriData);
                return true;
            }
            catch
            {
                // Any exception, including one from MakePacket or WriteBuffer, becomes a false
                // return.
                return false;
            }
        }

        #endregion

        #region 写入iFlow数据包资料

        /// <summary>
        /// 写入测量资料(非原始信息)
        /// </summary>
        /// <param name="value">资料</param>
        /// <history>
        /// 2024/1/25 创建
        /// </history>  
        [MethodImplAttribute(MethodImplOptions.NoInlining)] public bool Write(iFlowInfo value)
        {
            try
            {
                // Without CurSingleData there are no computed values to write, so the packet is
                // not written.
                if (value.CurSingleData == null) return false;

                System.Collections.Generic.List<byte> buffer = new System.Collections.Generic.List<byte>();

                buffer.Add(8); // iFlow数据包类型

                // The raw record is written as a 4-byte int count followed by its bytes. A null
                // OriADPData or OriData throws, and the method returns false.
                byte[] oriADPData = value.OriADPData.OriData;
                buffer.AddRange(BitConverter.GetBytes(oriADPData.Length));
                buffer.AddRange(oriADPData);

                // Each scalar takes the width of its declared type, in the machine byte order of
                // BitConverter. Reading the packet back depends on this exact order, so a field
                // added or moved here changes the packet format.
                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.Angle));
                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.CellNum));
                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.CellNumH));
                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.CurTime));
                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.Dbottom));
                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.Dtop));
                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.Hmean));
                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.StartCell));
                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.StartTime));
                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.Time));

                // Exactly four elements are written for each of Vearth, Vgps and Vvtg, with no
                // count. An array shorter than four throws and the method returns false.
                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.Vearth[0]));
                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.Vearth[1]));
                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.Vearth[2]));
                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.Vearth[3]));
                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.Vgps[0]));
                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.Vgps[1]));
                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.Vgps[2]));
                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.Vgps[3]));
                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.Vvtg[0]));
                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.Vvtg[1]));
                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.Vvtg[2]));
                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.Vvtg[3]));

                // Variable arrays are written as an int count followed by 4-byte floats. For
                // example, a 3-element Vflow gives 4 + 12 = 16 bytes. A null array throws at
                // .Length before GetBytesFromArray is reached, so these arrays must be non-null.
                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.Vflow.Length));
                buffer.AddRange(GetBytesFromArray(value.CurSingleData.Vflow));

                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.BottomPosTrack[0]));
                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.BottomPosTrack[1]));
                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.Direction[0]));
                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.Direction[1]));
                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.Direction[2]));
                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.DirVboat));
                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.Disline));
                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.Distrack));
                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.Drtrack));
                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.GGAPosTrack[0]));
                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.GGAPosTrack[1]));
                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.NonePosTrack[0]));
                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.NonePosTrack[1]));
                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.Vboat));
                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.VboatMean));
                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.VTGPosTrack[0]));
                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.VTGPosTrack[1]));

                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.BadPing));
                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.DiffTime));
                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.PingNum));

                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.QTop));
                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.QReal));
                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.QBottom));
                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.QStart));
                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.QEnd));
                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.QCenter));
                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.QTotal));
                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.QCell.Length));
                buffer.AddRange(GetBytesFromArray(value.CurSingleData.QCell));
                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.QPerS));
                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.SArea));

                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.SideSpeed[0]));
                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.SideSpeed[1]));
                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.SideDepth[0]));
                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.SideDepth[1]));
                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.SideArea[0]));
                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.SideArea[1]));

                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.ValidCell));
                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.ValidPing));
                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.Wide));

                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.Acell.Length));
                buffer.AddRange(GetBytesFromArray(value.CurSingleData.Acell));
                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.CurDir));
                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.DirMean));
                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.Ecell.Length));
                buffer.AddRange(GetBytesFromArray(value.CurSingleData.Ecell));
                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.Mcell.Length));
                buffer.AddRange(GetBytesFromArray(value.CurSingleData.Mcell));
                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.CurVel));
                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.Vcell.Length));
                buffer.AddRange(GetBytesFromArray(value.CurSingleData.Vcell));
                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.VelMean));
                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.ReVflow.Length));
                buffer.AddRange(GetBytesFromArray(value.CurSingleData.ReVflow));
                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.BeamFlag));
                // The Reference enum is stored as a 4-byte int.
                buffer.AddRange(BitConverter.GetBytes((int)value.CurSingleData.Reference));

                // Each bool becomes a single byte. UseOuterGNSS also decides whether a GNSS block
                // follows.
                buffer.AddRange(BitConverter.GetBytes(value.IsRecord));
                buffer.AddRange(BitConverter.GetBytes(value.UseOuterGNSS));

                // When UseOuterGNSS is true, a length always follows, and it is 0 if the buffer is
                // null or empty, so a reader can rely on the field being there. When it is false,
                // nothing is written for GNSS.
                if (value.UseOuterGNSS && value.GNSSBuffer != null && value.GNSSBuffer.Length > 0)
                {
                    byte[] gNSSBuffer = value.GNSSBuffer;
                    buffer.AddRange(BitConverter.GetBytes(gNSSBuffer.Length));
                    buffer.AddRange(gNSSBuffer);
                }
                else if (value.UseOuterGNSS)
                {
                    buffer.AddRange(BitConverter.GetBytes(0));
                }

                // These two fields come after the optional GNSS block, so where they sit in the
                // packet depends on UseOuterGNSS and the buffer length.
                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.RatioArea));
                buffer.AddRange(BitConverter.GetBytes(value.CurSingleData.MRUHeading));

                // The depth flag is written in every packet. When it is true and OuterDepth has
                // values, an int count and 8-byte doubles follow; when it is true with a null or
                // empty array, nothing follows the flag.
                buffer.AddRange(BitConverter.GetBytes(value.UseOuterDepth));

                if (value.UseOuterDepth)
                {
                    if (value.OuterDepth != null && value.OuterDepth.Length > 0)
                    {
                        buffer.AddRange(BitConverter.GetBytes(value.OuterDepth.Length));
                        double[] vals = value.OuterDepth;
                        for (int i = 0; i < vals.Length; i++)
                        {
                            buffer.AddRange(BitConverter.GetBytes(vals[i]));
                        }
                    }
                }

                byte[] oriData = MakePacket(buffer.ToArray());

                WriteBuffer(oriData);
                return true;
            }
            catch (Exception ex)
            {
                // Errors are only logged to the console, and the caller sees false.
                Console.WriteLine(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Builds a shorter type-8 packet with no computed ping values: the raw record, then the
        /// record and GNSS flags, then optional outer heading and outer depth blocks. The importers
        /// that take a transect call it for each accepted ping. It uses the same type byte 8 as
        /// Write(iFlowInfo), and CurSingleData is not read here.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)] public bool Write1(iFlowInfo value)
        {
            try
            {
                System.Collections.Generic.List<byte> buffer = new System.Collections.Generic.List<byte>();

                buffer.Add(8); // iFlow数据包类型

                // The raw record uses the same int count plus bytes prefix as in Write(iFlowInfo).
                byte[] oriADPData = value.OriADPData.OriData;
                buffer.AddRange(BitConverter.GetBytes(oriADPData.Length));
                buffer.AddRange(oriADPData);

                buffer.AddRange(BitConverter.GetBytes(value.IsRecord));
                buffer.AddRange(BitConverter.GetBytes(value.UseOuterGNSS));

                // The GNSS handling is the same as in Write(iFlowInfo): a length of 0 is written
                // when the flag is set but the buffer is null or empty.
                if (value.UseOuterGNSS && value.GNSSBuffer != null && value.GNSSBuffer.Length > 0)
                {
                    byte[] gnss = value.GNSSBuffer;
                    buffer.AddRange(BitConverter.GetBytes(gnss.Length));
                    buffer.AddRange(gnss);
                }
                else if (value.UseOuterGNSS)
                {
                    buffer.AddRange(BitConverter.GetBytes(0));
                }

                // The heading block is written only when UseOuterHeading is true, as an int count
                // followed by that many entries.
                buffer.AddRange(BitConverter.GetBytes(value.UseOuterHeading));
                if (value.UseOuterHeading)
                {
                    if (value.OuterHeading != null && value.OuterHeading.Length > 0)
                    {
                        buffer.AddRange(BitConverter.GetBytes(value.OuterHeading.Length));
                        HCollector.DataSturct.HeadingInfo[] infoArray = value.OuterHeading;
                        for (int i = 0; i < infoArray.Length; i++)
                        {
                            HCollector.DataSturct.HeadingInfo info = infoArray[i];
                            // Each entry holds the heading value, the quality as a 4-byte int, the
                            // flag, and the time as ASCII text in the format from StringsManager
                            // 9166. No length is written before the text, so its width comes only
                            // from that format.
                            buffer.AddRange(BitConverter.GetBytes(info.Heading));
                            buffer.AddRange(BitConverter.GetBytes((int)info.Quality));
                            buffer.AddRange(BitConverter.GetBytes(info.Flag));
                            buffer.AddRange(Encoding.ASCII.GetBytes(info.Time.ToString(Program.StringsManager.Get(9166))));// 此处是时间
                        }
                    }
                }

                // The depth block matches Write(iFlowInfo): a flag, then a count and doubles only
                // when values exist.
                buffer.AddRange(BitConverter.GetBytes(value.UseOuterDepth));
                if (value.UseOuterDepth)
                {
                    if (value.OuterDepth != null && value.OuterDepth.Length > 0)
                    {
                        buffer.AddRange(BitConverter.GetBytes(value.OuterDepth.Length));
                        double[] vals = value.OuterDepth;
                        for (int i = 0; i < vals.Length; i++)
                        {
                            double val = vals[i];
                            buffer.AddRange(BitConverter.GetBytes(val));
                        }
                    }
                }

                byte[] oriData = MakePacket(buffer.ToArray());
                WriteBuffer(oriData);
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return false;
            }
        }

        /// <summary>
        /// 转换浮点数组为硬件字节流
        /// </summary>
        /// <param name="floArray">浮点数组</param>
        /// <returns>硬件字节流</returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)] private byte[] GetBytesFromArray(float[] floArray)
        {
            // A null or empty array gives an empty result, so the caller's count prefix alone
            // describes the array. Each float adds 4 bytes, so [1.5f, 2f] becomes 8 bytes.
            System.Collections.Generic.List<byte> bufferInArray = new System.Collections.Generic.List<byte>();
            if (floArray != null)
            {
                if (floArray.Length > 0)
                {
                    for (int i = 0; i < floArray.Length; i++)
                    {
                        bufferInArray.AddRange(BitConverter.GetBytes(floArray[i]));
                    }
                }
            }
            return bufferInArray.ToArray();
        }
        #endregion

        #region 写入测量参数设置资料

        /// <summary>
        /// 写入测量参数设置资料
        /// </summary>
        /// <param name="value">测量参数设置资料</param>
        /// <history>
        /// 2024/1/25 创建
        /// </history>  
        [MethodImplAttribute(MethodImplOptions.NoInlining)] public bool Write(ParaSet value)
        {
            try
            {
                System.Collections.Generic.List<byte> buffer = new System.Collections.Generic.List<byte>();

                // Type byte 10 marks a parameter packet. ReadPacketInfo passes the bytes after it
                // to the ParaSet(byte[]) constructor, so the field order below must match what
                // that constructor reads.
                buffer.Add(10); // 参数数据包类型

                buffer.AddRange(BitConverter.GetBytes(value.Topmethod));
                buffer.AddRange(BitConverter.GetBytes(value.Btmmethod));
                buffer.AddRange(BitConverter.GetBytes(value.Deltopcell));
                buffer.AddRange(BitConverter.GetBytes(value.Delbtmcell));
                buffer.AddRange(BitConverter.GetBytes(value.Badline));
                buffer.AddRange(BitConverter.GetBytes(value.Sidenum));
                buffer.AddRange(BitConverter.GetBytes(value.Leftstart));
                buffer.AddRange(BitConverter.GetBytes(value.Boatthree));
                buffer.AddRange(BitConverter.GetBytes(value.Waterthree));
                buffer.AddRange(BitConverter.GetBytes(value.Weighdepth));
                buffer.AddRange(BitConverter.GetBytes(value.Btmfltrdep));
                buffer.AddRange(BitConverter.GetBytes(value.Reference));
                buffer.AddRange(BitConverter.GetBytes(value.Gpsmethod));
                buffer.AddRange(BitConverter.GetBytes(value.Depthfilter));
                buffer.AddRange(BitConverter.GetBytes(value.Dadcp));

                // Dist always takes two slots. A null array, or one whose length is not 2, is
                // written as two int zeros of 4 bytes each.
                if (value.Dist == null)
                {
                    buffer.AddRange(BitConverter.GetBytes(0));
                    buffer.AddRange(BitConverter.GetBytes(0));
                }
                else
                {
                    if (value.Dist.Length == 2)
                    {
                        buffer.AddRange(BitConverter.GetBytes(value.Dist[0]));
                        buffer.AddRange(BitConverter.GetBytes(value.Dist[1]));
                    }
                    else
                    {
                        buffer.AddRange(BitConverter.GetBytes(0));
                        buffer.AddRange(BitConverter.GetBytes(0));
                    }
                }

                // Alpha follows the same two-slot rule as Dist, with int zeros when it is missing
                // or the wrong length.
                if (value.Alpha == null)
                {
                    buffer.AddRange(BitConverter.GetBytes(0));
                    buffer.AddRange(BitConverter.GetBytes(0));
                }
                else
                {
                    if (value.Alpha.Length == 2)
                    {
                        buffer.AddRange(BitConverter.GetBytes(value.Alpha[0])); // Alpha 0
                        buffer.AddRange(BitConverter.GetBytes(value.Alpha[1])); // Alpha 1
                    }
                    else
                    {
                        buffer.AddRange(BitConverter.GetBytes(0));
                        buffer.AddRange(BitConverter.GetBytes(0));
                    }
                }

                buffer.AddRange(BitConverter.GetBytes(value.Boaterror));
                buffer.AddRange(BitConverter.GetBytes(value.Watererror));
                buffer.AddRange(BitConverter.GetBytes(value.Boatup));
                buffer.AddRange(BitConverter.GetBytes(value.Waterup));
                buffer.AddRange(BitConverter.GetBytes(value.Fishstr));
                buffer.AddRange(BitConverter.GetBytes(value.CoeffTop));
                buffer.AddRange(BitConverter.GetBytes(value.CoeffBtm));
                buffer.AddRange(BitConverter.GetBytes(value.Sectarea));
                buffer.AddRange(BitConverter.GetBytes(value.Angle));
                buffer.AddRange(BitConverter.GetBytes(value.GPSoffset));
                buffer.AddRange(BitConverter.GetBytes(value.ExternalFlag));
                buffer.AddRange(BitConverter.GetBytes(value.KPFlag));
                buffer.AddRange(BitConverter.GetBytes(value.DepthFlag));
                buffer.AddRange(BitConverter.GetBytes(value.GGA_Exist));
                buffer.AddRange(BitConverter.GetBytes(value.MB_Flag));
                buffer.AddRange(BitConverter.GetBytes(value.MB_Method));
                buffer.AddRange(BitConverter.GetBytes(value.MB_VMean_Method));

                // MB_VMean always takes four slots. Int zeros are written when it is null or its
                // length is not 4.
                if (value.MB_VMean == null)
                {
                    buffer.AddRange(BitConverter.GetBytes(0));
                    buffer.AddRange(BitConverter.GetBytes(0));
                    buffer.AddRange(BitConverter.GetBytes(0));
                    buffer.AddRange(BitConverter.GetBytes(0));
                }
                else
                {
                    if (value.MB_VMean.Length == 4)
                    {
                        buffer.AddRange(BitConverter.GetBytes(value.MB_VMean[0])); // MB_Vmean
                        buffer.AddRange(BitConverter.GetBytes(value.MB_VMean[1])); // MB_Vmean
                        buffer.AddRange(BitConverter.GetBytes(value.MB_VMean[2])); // MB_Vmean
                        buffer.AddRange(BitConverter.GetBytes(value.MB_VMean[3])); // MB_Vmean
                    }
                    else
                    {
                        buffer.AddRange(BitConverter.GetBytes(0));
                        buffer.AddRange(BitConverter.GetBytes(0));
                        buffer.AddRange(BitConverter.GetBytes(0));
                        buffer.AddRange(BitConverter.GetBytes(0));
                    }
                }

                // The packet goes through the same MakePacket and WriteBuffer path as the data
                // packets, so it follows the direct-append or buffered route chosen by Open.
                byte[] oriData = MakePacket(buffer.ToArray());

                WriteBuffer(oriData);
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }

        #endregion

        #region 从测验文件读取测量原始信息资料(向量RDI-ADP，PD0)

        /// <summary>
        /// 读取ADP资料
        /// </summary>
        /// <history>
        /// 2024/1/25 创建
        /// </history>  
        [MethodImplAttribute(MethodImplOptions.NoInlining)] public ADPInfo[] ReadADPInfo()
        {
            System.Collections.Generic.List<ADPInfo> list = new System.Collections.Generic.List<ADPInfo>();
            byte[] content;
            object RetObj = null;

            // Reading starts at packetStartPos, which ReadInitIFlowFile and ReadIFlowFileConfig
            // move past the header blocks. Seeking here lets the method run again on the same open
            // file.
            Seek(packetStartPos, SeekOrigin.Begin);
            // The loop ends when the base position reaches m_dwFileSize, so it only moves forward
            // as far as ReadPacket advances Position.
            while (this.Position < base.m_dwFileSize)//判断指针是否小于文件大小
            {
                content = ReadPacket();//读取一包资料
                if (content == null)
                {
                    continue;
                }
                // ReadPacketInfo in this class decodes by content[0] and ignores the type array.
                // The GetType check below is therefore what keeps only ADPInfo results.
                RetObj = ReadPacketInfo(content, new byte[] { 7 });//解析资料
                if (RetObj == null)
                {
                    continue;
                }
                if (RetObj.GetType() != typeof(ADPInfo))//判断包类型是否为ADPInfo
                {
                    continue;
                }
                list.Add((ADPInfo)RetObj);
            }

            list.TrimExcess();
            return list.ToArray();
        }

        #endregion

        #region 从测验文件读取iFlow数据包资料

        /// <summary>
        /// 读取iFlow数据包资料
        /// </summary>
        /// <returns>iFlow数据包资料数组</returns>
        /// <history>
        /// 2024/1/25 创建
        /// </history>  
        [MethodImplAttribute(MethodImplOptions.NoInlining)] public iFlowInfo[] ReadIFlowInfo()
        {
            System.Collections.Generic.List<iFlowInfo> iFlowInfos = new System.Collections.Generic.List<iFlowInfo>();
            byte[] content;
            object RetObj = null;

            // This follows the same pattern as ReadADPInfo, keeping only iFlowInfo results. Any
            // parameter, GPS or heading packets are decoded and then thrown away.
            Seek(packetStartPos, SeekOrigin.Begin);
            while (this.Position < m_dwFileSize)
            {
                content = ReadPacket();
                if (content == null)
                {
                    continue;
                }
                RetObj = ReadPacketInfo(content, new byte[] { 8 });
                if (RetObj == null)
                {
                    continue;
                }
                if (RetObj.GetType() != typeof(iFlowInfo))
                {
                    continue;
                }
                iFlowInfos.Add((iFlowInfo)RetObj);
            }

            iFlowInfos.TrimExcess();
            return iFlowInfos.ToArray();
        }

        #endregion

        #region 读取测量资料

        /// <summary>
        /// 读取测量资料
        /// </summary>
        /// <history>
        /// 2024/1/25 创建
        /// </history>  
        [MethodImplAttribute(MethodImplOptions.NoInlining)] public FSurveyLine ReadSurveyFile()
        {
            FSurveyLine surveyLine = new FSurveyLine();
            byte[] content;
            object RetObj = null;
            iFlowInfo iflowData = null;
            // If the file has no parameter packet, surveyLine keeps whatever parameters
            // FSurveyLine starts with.
            ParaSet backPara = default(ParaSet); // 测流参数

            Seek(packetStartPos, SeekOrigin.Begin);
            // ErrNum is cleared before the scan because ReadPacketInfo increments it for each
            // type-8 packet whose record lacks a fixed or variable leader.
            ErrNum = 0;
            while (this.Position < m_dwFileSize)//判断指针是否小于文件大小
            {
                content = ReadPacket();//读取一包资料
                if (content == null)
                {
                    continue;
                }
                RetObj = ReadPacketInfo(content, new byte[] { 8 });//解析资料
                if (RetObj == null)
                {
                    continue;
                }
                // Pings are added in file order, so the order of the records in the line matches
                // their order in the file.
                if (RetObj.GetType() == typeof(iFlowInfo))//判断资料类型是否为iFlowInfo
                {
                    iflowData = (iFlowInfo)RetObj;//解析RetObj得到iFlowInfo资料
                    surveyLine.Add(iflowData);//把iflow资料保存在fsurvline中
                }
                // A later parameter packet replaces an earlier one. CurParaSet and BackPara each
                // get their own clone, so editing the current set leaves the backup unchanged.
                if (RetObj.GetType() == typeof(ParaSet))//判断资料类型是否为ParaSet
                {
                    backPara = (ParaSet)RetObj;
                    surveyLine.CurParaSet = (ParaSet)backPara.Clone(); // 测流参数
                    surveyLine.BackPara = (ParaSet)backPara.Clone();
                }
            }
            // The count is copied to the line and reset here, so the next read starts from zero.
            surveyLine.ErrorPinNum = ErrNum;
            ErrNum = 0;
            surveyLine.UpdateSummaryResult(surveyLine.CurIflowInfo, false);//把iflow中测得的数据保存到测流文件
            // This method closes the file itself. After a Binary open, Close truncates back to the
            // length captured in Open and restores the timestamps, so the caller must not use this
            // object's stream afterwards.
            Close();
            return surveyLine;
        }

        #endregion

        #region 自动加载读取测验资料

        /// <summary>
        /// 读取测量资料
        /// </summary>
        /// <param name="filePath">测验数据文件路径</param>
        /// <param name="ProjFormat">工程格式</param>
        /// <history>
        /// 2024/1/25 创建
        /// </history>  
        [MethodImplAttribute(MethodImplOptions.NoInlining)] public FSurveyLine DataAutoReload(string filePath, string ProjFormat)
        {
            FSurveyLine surveyLine = null;

            // The extension is upper-cased before it is compared with the StringsManager values,
            // so letter case in the path does not matter. Any pairing that matches none of the
            // branches, or an Open that fails, returns null.
            string ext = System.IO.Path.GetExtension(filePath);
            ext = ext.ToUpper();
            if (ext.Equals(Program.StringsManager.Get(9216)) && ProjFormat.Equals(Program.StringsManager.Get(9228)))
            {
                // This branch reads the raw file directly and does not open this object.
                surveyLine = ReadADPFile1(filePath);
            }
            else if (ext.Equals(Program.StringsManager.Get(9240)))
            {
                if (ProjFormat.Equals(Program.StringsManager.Get(9252)))
                {
                    surveyLine = ReadPD0File(filePath);
                }
                else if (ProjFormat.Equals(Program.StringsManager.Get(9264)))
                {
                    // Both project formats here take the same path. Open in Binary mode is
                    // followed by ReadSurveyFile, which also closes the file.
                    if (Open(filePath, OpenMode.Binary))
                    {
                        surveyLine = ReadSurveyFile();
                    }
                }
                else if (ProjFormat.Equals(Program.StringsManager.Get(9278)))
                {
                    if (Open(filePath, OpenMode.Binary))
                    {
                        surveyLine = ReadSurveyFile();
                    }
                }
            }
            return surveyLine;
        }
        #endregion

        #region ADP

        /// <summary>
        /// 读取测量资料
        /// </summary>
        /// <param name="transect">横断面信息</param>
        /// <history>
        /// 2024/1/25 创建
        /// </history>  
        [MethodImplAttribute(MethodImplOptions.NoInlining)] public FSurveyLine ReadADPFile(string filePath, MEATransect transect)
        {
            FSurveyLine surveyLine = null;

            surveyLine = new FSurveyLine();
            // The shared static task parameters are replaced by a clone of the transect settings,
            // so other code that reads IFowTask sees them from this point on. The line then gets
            // separate current and backup clones.
            FCollector.DataStruct.IFlowSys.IFowTask.ParaSet = (ParaSet)transect.MEAConfigPara.Clone();
            surveyLine.CurParaSet = (ParaSet)(FCollector.DataStruct.IFlowSys.IFowTask.ParaSet.Clone());
            surveyLine.BackPara = (ParaSet)FCollector.DataStruct.IFlowSys.IFowTask.ParaSet.Clone();
            // A parameter packet is written before the pings and another one after them. This
            // object must already be open for writing, or these writes go nowhere.
            Write(surveyLine.CurParaSet);

            FileInfo fileInfo = new FileInfo(filePath);
            byte[] oriData;
            // At most TotalByteMaxLength bytes are loaded, and anything beyond that in the file is
            // never scanned.
            if (fileInfo.Length <= FCollector.DataStruct.IFlowSys.TotalByteMaxLength)
            {
                oriData = ReadAll(filePath, (int)fileInfo.Length);
            }
            else
            {
                oriData = ReadAll(filePath, FCollector.DataStruct.IFlowSys.TotalByteMaxLength);
            }

            int i = 0;
            int packetLength = 0;
            int dataLength = 0;
            int pingIndex = 0;
            byte[] iArray;

            // Scanning continues while at least five bytes remain from i, which covers the 2-byte
            // header and the 2-byte length read below.
            while (oriData.Length > i + 4)
            {
                // A frame starts with two 0x7F bytes. Any other byte moves the scan forward by one
                // position.
                if (oriData[i] != 0x7F || oriData[i + 1] != 0x7F)
                {
                    i++;
                    continue;
                }
                // The Int16 after the header is the frame length without its 2 trailing bytes. For
                // example, length bytes that read as 513 give packetLength 515.
                dataLength = BitConverter.ToInt16(oriData, 2 + i);
                // A length below 2 or larger than the whole buffer stops the scan completely
                // instead of skipping one byte.
                if (dataLength < 2 || dataLength > oriData.Length)
                {
                    break;
                }
                if (oriData[dataLength - 2] == 0xF7 && oriData[dataLength - 1] == 0xE7)
                {
                    break;
                }
                packetLength = dataLength + 2;
                iArray = FMath.SplitByteArray(oriData, i, packetLength);
                // i moves past the frame before parsing, so a frame that throws is still skipped
                // and not parsed again.
                i += packetLength;
                try
                {
                    FCollector.DataStruct.ADPInfo adpInfo = new ADPInfo();
                    adpInfo.Analysis(iArray);

                    FCollector.DataStruct.iFlowInfo iFlowInfoData = new FCollector.DataStruct.iFlowInfo(adpInfo);

                    // Only pings that GetIFlowData accepts are kept. pingIndex counts accepted
                    // pings, so the indices stay contiguous even when frames are rejected.
                    if (iFlowInfoData.GetIFlowData(pingIndex, 0, 0))
                    {
                        iFlowInfoData.IsRecord = true;
                        surveyLine.Add(iFlowInfoData);
                        // Each accepted ping is also written to this file as a short type-8
                        // packet.
                        Write1(iFlowInfoData);
                        pingIndex++;
                    }
                }
                catch (Exception e)
                {
                    // An exception affects only the current frame, and scanning continues with the
                    // next one.
                    Console.WriteLine(e.Message);
                }
            }
            Write(surveyLine.CurParaSet);
            surveyLine.UpdateSummaryResult(surveyLine.CurIflowInfo, false);
            return surveyLine;
        }
        /// <summary>
        /// 读取测量资料 RDIADCP数据格式
        /// </summary>
        /// <history>
        /// 2024/1/25 创建
        /// </history>  
        [MethodImplAttribute(MethodImplOptions.NoInlining)] public FSurveyLine ReadADPFile1(string filePath)
        {
            FSurveyLine surveyLine = null;

            surveyLine = new FSurveyLine();
            // Fresh default parameters replace the shared task parameters. Nothing is written to
            // this file, so this importer does not need an open file.
            FCollector.DataStruct.IFlowSys.IFowTask.ParaSet = new ParaSet(true);
            surveyLine.CurParaSet = (ParaSet)(FCollector.DataStruct.IFlowSys.IFowTask.ParaSet.Clone());
            surveyLine.BackPara = (ParaSet)FCollector.DataStruct.IFlowSys.IFowTask.ParaSet.Clone();

            FileInfo fileInfo = new FileInfo(filePath);
            byte[] oriData;
            if (fileInfo.Length <= FCollector.DataStruct.IFlowSys.TotalByteMaxLength)
            {
                oriData = ReadAll(filePath, (int)fileInfo.Length);
            }
            else
            {
                oriData = ReadAll(filePath, FCollector.DataStruct.IFlowSys.TotalByteMaxLength);
            }

            int i = 0;
            int packetLength = 0;
            int dataLength = 0;
            int pingIndex = 0;
            byte[] iArray;

            while (oriData.Length > i + 4)
            {
                if (oriData[i] != 0x7F || oriData[i + 1] != 0x7F)
                {
                    i++;
                    continue;
                }
                dataLength = BitConverter.ToInt16(oriData, 2 + i);
                if (dataLength < 2 || dataLength > oriData.Length)
                {
                    break;
                }
                if (oriData[dataLength - 2] == 0xF7 && oriData[dataLength - 1] == 0xE7)
                {
                    break;
                }
                packetLength = dataLength + 2;
                iArray = FMath.SplitByteArray(oriData, i, packetLength);
                // An empty slice stops the scan.
                if (iArray.Length == 0)
                {
                    break;
                }
                // 需要判断是否校验成功,因为0x7F 0x7F可能连续出现导致误判
                if (FMath.rdiExamine(FMath.SplitByteArray(oriData, i, dataLength), 0, dataLength) != BitConverter.ToUInt16(iArray, dataLength))
                {
                    i++;
                    continue;
                }
                // i moves forward by the whole frame only after the check passes.
                i += packetLength;
                try
                {
                    FCollector.DataStruct.ADPInfo adpInfo = new ADPInfo();
                    adpInfo.Analysis(iArray);

                    FCollector.DataStruct.iFlowInfo iFlowInfoData = new FCollector.DataStruct.iFlowInfo(adpInfo);

                    if (iFlowInfoData.GetIFlowData(pingIndex, 0, 0))
                    {
                        iFlowInfoData.IsRecord = true;
                        surveyLine.Add(iFlowInfoData);
                        pingIndex++;
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }
            }
            // The line is named after the file name without its extension.
            surveyLine.LineName = System.IO.Path.GetFileNameWithoutExtension(filePath);
            surveyLine.UpdateSummaryResult(surveyLine.CurIflowInfo, false);
            return surveyLine;
        }

        /// <summary>
        /// 读取测量资料
        /// </summary>
        /// <param name="startPing">起始测点</param>
        /// <param name="endPing">终止测点</param>
        /// <history>
        /// 2024/1/25 创建
        /// </history>  
        [MethodImplAttribute(MethodImplOptions.NoInlining)] public FSurveyLine ReadADPFile(string filePath, int startPing = 0, int endPing = 0)
        {
            // Builds its result the same way as ReadADPFile1. The bytes to check are first copied
            // into checkArray, and the same check-value test decides whether a frame is accepted.
            FSurveyLine surveyLine = null;

            surveyLine = new FSurveyLine();
            FCollector.DataStruct.IFlowSys.IFowTask.ParaSet = new ParaSet(true);
            surveyLine.CurParaSet = (ParaSet)(FCollector.DataStruct.IFlowSys.IFowTask.ParaSet.Clone());
            surveyLine.BackPara = (ParaSet)FCollector.DataStruct.IFlowSys.IFowTask.ParaSet.Clone();

            FileInfo fileInfo = new FileInfo(filePath);
            byte[] oriData;
            if (fileInfo.Length <= FCollector.DataStruct.IFlowSys.TotalByteMaxLength)
            {
                oriData = ReadAll(filePath, (int)fileInfo.Length);
            }
            else
            {
                oriData = ReadAll(filePath, FCollector.DataStruct.IFlowSys.TotalByteMaxLength);
            }

            int i = 0;
            int packetLength = 0;
            int dataLength = 0;
            int pingIndex = 0;
            byte[] iArray;
            byte[] checkArray;

            while (oriData.Length > i + 4)
            {
                if (oriData[i] != 0x7F || oriData[i + 1] != 0x7F)
                {
                    i++;
                    continue;
                }
                dataLength = BitConverter.ToInt16(oriData, 2 + i);
                if (dataLength < 2 || dataLength > oriData.Length)
                {
                    break;
                }
                if (oriData[dataLength - 2] == 0xF7 && oriData[dataLength - 1] == 0xE7)
                {
                    break;
                }
                packetLength = dataLength + 2;
                iArray = FMath.SplitByteArray(oriData, i, packetLength);
                checkArray = FMath.SplitByteArray(oriData, i, dataLength);
                if (iArray.Length == 0)
                {
                    break;
                }
                // 需要判断是否校验成功,因为0x7F 0x7F可能连续出现导致误判
                if (FMath.rdiExamine(checkArray, 0, dataLength) != BitConverter.ToUInt16(iArray, dataLength))
                {
                    i++;
                    continue;
                }
                i += packetLength;
                try
                {
                    FCollector.DataStruct.ADPInfo adpInfo = new ADPInfo();
                    adpInfo.Analysis(iArray);

                    FCollector.DataStruct.iFlowInfo iFlowInfoData = new FCollector.DataStruct.iFlowInfo(adpInfo);

                    if (iFlowInfoData.GetIFlowData(pingIndex, 0, 0))
                    {
                        iFlowInfoData.IsRecord = true;
                        surveyLine.Add(iFlowInfoData);
                        pingIndex++;
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }
            }
            surveyLine.LineName = System.IO.Path.GetFileNameWithoutExtension(filePath);
            surveyLine.UpdateSummaryResult(surveyLine.CurIflowInfo, false);
            return surveyLine;
        }
        #endregion

        #region 加载读取PD0文件
        /// <summary>
        /// 读取测量资料
        /// </summary>
        /// <param name="filePath">路径</param>
        /// <param name="transect">横断面</param>
        /// <history>
        /// 2024/1/26 创建
        /// </history>  
        [MethodImplAttribute(MethodImplOptions.NoInlining)] public FSurveyLine ReadPD0File(string filePath, MMTTransect transect)
        {
            FSurveyLine surveyLine = null;

            surveyLine = new FSurveyLine();
            // The shared task parameters, GPS offset and heading offset are all taken from the
            // transect. The line gets its own clones of the parameters and offset as current and
            // backup copies.
            FCollector.DataStruct.IFlowSys.IFowTask.ParaSet = (ParaSet)transect.MMTConfigPara.Clone();
            FCollector.DataStruct.IFlowSys.IFowTask.Offset = (GPSPositionOffset)transect.MMTGPSOffset.Clone();
            FCollector.DataStruct.IFlowSys.IFowTask.EAAngle = transect.MMTHeadingOffset;

            surveyLine.CurParaSet = (ParaSet)FCollector.DataStruct.IFlowSys.IFowTask.ParaSet.Clone();
            surveyLine.BackPara = (ParaSet)FCollector.DataStruct.IFlowSys.IFowTask.ParaSet.Clone();
            surveyLine.CurGPSOffset = (GPSPositionOffset)transect.MMTGPSOffset.Clone();
            surveyLine.BackGPSOffset = (GPSPositionOffset)transect.MMTGPSOffset.Clone();

            surveyLine.CurEA = transect.MMTHeadingOffset;
            surveyLine.BackEA = transect.MMTHeadingOffset;

            FileInfo fileInfo = new FileInfo(filePath);
            byte[] oriData;
            if (fileInfo.Length <= FCollector.DataStruct.IFlowSys.TotalByteMaxLength)
            {
                oriData = ReadAll(filePath, (int)fileInfo.Length);
            }
            else
            {
                oriData = ReadAll(filePath, FCollector.DataStruct.IFlowSys.TotalByteMaxLength);
            }

            int i = 0;
            int packetLength = 0;
            int dataLength = 0;
            int pingIndex = 0;
            byte[] iArray;

            // This scan has no check-value test. Any 0x7F 0x7F header with a usable length is
            // taken as a frame.
            while (oriData.Length > i + 4)
            {
                if (oriData[i] != 0x7F || oriData[i + 1] != 0x7F)
                {
                    i++;
                    continue;
                }
                dataLength = BitConverter.ToInt16(oriData, 2 + i);
                if (dataLength < 2 || dataLength > oriData.Length)
                {
                    break;
                }
                if (oriData[dataLength - 2] == 0xF7 && oriData[dataLength - 1] == 0xE7)
                {
                    break;
                }
                packetLength = dataLength + 2;
                iArray = FMath.SplitByteArray(oriData, i, packetLength);
                i += packetLength;
                try
                {
                    FCollector.DataStruct.ADPInfo adpInfo = new ADPInfo();
                    adpInfo.Analysis(iArray);

                    FCollector.DataStruct.iFlowInfo iFlowInfoData = new FCollector.DataStruct.iFlowInfo(adpInfo);

                    if (iFlowInfoData.GetIFlowData(pingIndex, 0, 0))
                    {
                        iFlowInfoData.IsRecord = true;
                        surveyLine.Add(iFlowInfoData);
                        // Each accepted ping is written to this file, so this overload needs the
                        // file to be open for writing.
                        Write1(iFlowInfoData);
                        pingIndex++;
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }
            }

            // KPFlag is copied from the shared task parameters after parsing, so any value set
            // there during the ping loop reaches both parameter sets and the parameter packet.
            surveyLine.CurParaSet.KPFlag = FCollector.DataStruct.IFlowSys.IFowTask.ParaSet.KPFlag; // 矢量加权计流方式
            surveyLine.BackPara.KPFlag = FCollector.DataStruct.IFlowSys.IFowTask.ParaSet.KPFlag; // 矢量加权计流方式
            // Unlike ReadADPFile with a transect, the parameter packet is written only once, after
            // all the pings.
            Write(surveyLine.CurParaSet);

            // The summary is updated only when the line has a current ping.
            if (surveyLine.CurIflowInfo != null)
            {
                surveyLine.UpdateSummaryResult(surveyLine.CurIflowInfo, false);
            }
            return surveyLine;
        }

        /// <summary>
        /// 读取测量资料
        /// </summary>
        /// <param name="filePath">路径</param>
        /// <history>
        /// 2024/1/26 创建
        /// </history>  
        [MethodImplAttribute(MethodImplOptions.NoInlining)] public FSurveyLine ReadPD0File(string filePath)
        {
            FSurveyLine surveyLine = null;

            // No parameters are set here, so the line keeps FSurveyLine's defaults, and nothing is
            // written to this file.
            surveyLine = new FSurveyLine();

            FileInfo fileInfo = new FileInfo(filePath);
            byte[] oriData;
            if (fileInfo.Length <= FCollector.DataStruct.IFlowSys.TotalByteMaxLength)
            {
                oriData = ReadAll(filePath, (int)fileInfo.Length);
            }
            else
            {
                oriData = ReadAll(filePath, FCollector.DataStruct.IFlowSys.TotalByteMaxLength);
            }

            int i = 0;
            int packetLength = 0;
            int dataLength = 0;
            int pingIndex = 0;
            byte[] iArray;

            // Frames are accepted without a check-value test, as in ReadPD0File with a transect.
            while (oriData.Length > i + 4)
            {
                if (oriData[i] != 0x7F || oriData[i + 1] != 0x7F)
                {
                    i++;
                    continue;
                }
                dataLength = BitConverter.ToInt16(oriData, 2 + i);
                if (dataLength < 2 || dataLength > oriData.Length)
                {
                    break;
                }
                if (oriData[dataLength - 2] == 0xF7 && oriData[dataLength - 1] == 0xE7)
                {
                    break;
                }
                packetLength = dataLength + 2;
                iArray = FMath.SplitByteArray(oriData, i, packetLength);
                i += packetLength;
                try
                {
                    FCollector.DataStruct.ADPInfo adpInfo = new ADPInfo();
                    adpInfo.Analysis(iArray);

                    FCollector.DataStruct.iFlowInfo iFlowInfoData = new FCollector.DataStruct.iFlowInfo(adpInfo);

                    if (iFlowInfoData.GetIFlowData(pingIndex, 0, 0))
                    {
                        iFlowInfoData.IsRecord = true;
                        surveyLine.Add(iFlowInfoData);
                        pingIndex++;
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }
            }
            surveyLine.UpdateSummaryResult(surveyLine.CurIflowInfo, false);
            return surveyLine;
        }
        #endregion

        #region 读取指定位置文件数据
        /// <summary>
        /// 读取指定位置的文件数据
        /// </summary>
        /// <param name="filePath">读取</param>
        /// <param name="length">长度</param>
        /// <history>
        /// 2024/1/26 创建
        /// </history>  
        [MethodImplAttribute(MethodImplOptions.NoInlining)] public byte[] ReadAll(string filePath, int length)
        {
            byte[] bytes;
            using (FileStream ios = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                // Passing int.MaxValue reads up to the whole file length. Any other length
                // allocates exactly that many bytes from the start of the file, and callers pass
                // the smaller of the file length and TotalByteMaxLength.
                if (length == int.MaxValue)
                {
                    bytes = new byte[ios.Length];
                    // Read is called once, and the array keeps its full size. Any bytes that this
                    // single call does not fill stay zero.
                    ios.Read(bytes, 0, (int)ios.Length);
                }
                else
                {
                    bytes = new byte[length];
                    ios.Read(bytes, 0, length);
                }
                ios.Dispose();
            }
            return bytes;
        }

        #endregion
        #endregion
        #region PD运行文件

        /// <summary>
        /// 读取PD测量资料
        /// </summary>
        /// <param name="filePath">测验数据文件路径</param>
        /// <history>
        /// 2024/1/26 创建
        /// </history>  
        [MethodImplAttribute(MethodImplOptions.NoInlining)] public ADPInfo ReadPDFile(string filePath)
        {
            // The file is read in 10 KB chunks and added to oriData. Frames are parsed from the
            // front according to PDType, and each pass removes the bytes it used, so a frame split
            // across chunks is finished by the next chunk. All frames are folded into one ADPInfo,
            // which is returned.
            List<byte> oriData = new List<byte>();
            ADPInfo data = new ADPInfo();
            int removeLength = 0;

            using (FileStream ios = new FileStream(filePath, FileMode.Open))
            {
                byte[] bytArray = new byte[1024 * 10];
                int readLength;
                while ((readLength = ios.Read(bytArray, 0, bytArray.Length)) > 0)
                {
                    oriData.AddRange(bytArray.Take(readLength).ToArray());
                    // Parsing waits until at least six bytes are buffered.
                    if (oriData.Count < 6)
                    {
                        continue;
                    }

                    int count = oriData.Count;
                    // The frame layout comes from the shared static PDType. Any value not listed
                    // below parses nothing, and the bytes pile up until the file ends.
                    switch (FCollector.DataStruct.IFlowSys.PDType)
                    {
                        case 3:
                        case 4:
                        case 5:
                        case 10:
                            {
                                short head = 0;
                                int endPos = 0;
                                // These types each use a single header byte and a fixed frame
                                // length. For example, PDType 4 looks for byte 125 and takes a
                                // 47-byte frame.
                                if (FCollector.DataStruct.IFlowSys.PDType == 3)
                                {
                                    head = 126;
                                    endPos = 57;
                                }
                                else if (FCollector.DataStruct.IFlowSys.PDType == 4)
                                {
                                    head = 125;
                                    endPos = 47;
                                }
                                else if (FCollector.DataStruct.IFlowSys.PDType == 5)
                                {
                                    head = 125;
                                    endPos = 88;
                                }
                                else if (FCollector.DataStruct.IFlowSys.PDType == 10)
                                {
                                    head = 120;
                                    endPos = 65;
                                }

                                for (int i = 0; i < count; i++)
                                {
                                    if (oriData[i] != head)
                                    {
                                        continue;
                                    }
                                    // A frame that does not yet fit in the buffer is skipped for
                                    // now. removeLength does not cover it, so its bytes stay for
                                    // the next chunk.
                                    if (oriData.Count < i + 3 || count < i + endPos)
                                    {
                                        continue;
                                    }

                                    // The last two bytes of a frame hold the check value. It is
                                    // compared with rdiExamine of the bytes before it, and a
                                    // mismatch means the matching byte was not a real header.
                                    byte[] lastEnd = new byte[2] { oriData[i + endPos - 2], oriData[i + endPos - 1] };
                                    if (FMath.rdiExamine(oriData, i, i + endPos - 2) != BitConverter.ToUInt16(lastEnd, 0))
                                    {
                                        continue;
                                    }

                                    byte[] passArray = new byte[endPos];
                                    Array.Copy(oriData.ToArray(), i, passArray, 0, passArray.Length);
                                    data.AnalysisPD(passArray, FCollector.DataStruct.IFlowSys.PDType);

                                    // The consumed length reaches the end of this frame, and i
                                    // jumps to the frame's last byte so that the loop's i++
                                    // resumes right after it.
                                    removeLength = i + endPos;
                                    i = removeLength - 1;
                                }
                                break;
                            }
                        case 6:
                        case 8:
                        case 9:
                        case 21:
                        case 23:
                            {
                                // These types are split by the delimiter byte 62. Each segment
                                // runs from the end of the previous one up to and including the
                                // delimiter. With delimiters at offsets 9 and 20, the segments are
                                // 10 and 11 bytes long and removeLength ends at 21.
                                for (int i = 0; i < count; i++)
                                {
                                    if (oriData[i] != 62)
                                    {
                                        continue;
                                    }

                                    byte[] passArray = new byte[i + 1 - removeLength];
                                    Array.Copy(oriData.ToArray(), removeLength, passArray, 0, passArray.Length);
                                    data.AnalysisPDStr(passArray, FCollector.DataStruct.IFlowSys.PDType);//测站

                                    removeLength = i + 1;
                                }
                                break;
                            }
                        case 22:
                            {
                                // This type uses a two-byte header of 126 126 and a 54-byte frame,
                                // with the same check test and skip-ahead as the single-header
                                // types.
                                int endPos = 54;
                                for (int i = 0; i < count - 1; i++)
                                {
                                    if (oriData[i] != 126 || oriData[i + 1] != 126)
                                    {
                                        continue;
                                    }
                                    if (oriData.Count < i + 3 || count < i + endPos)
                                    {
                                        continue;
                                    }

                                    byte[] lastEnd = new byte[2] { oriData[i + endPos - 2], oriData[i + endPos - 1] };
                                    if (FMath.rdiExamine(oriData, i, i + endPos - 2) != BitConverter.ToUInt16(lastEnd, 0))
                                    {
                                        continue;
                                    }

                                    byte[] passArray = new byte[endPos];
                                    Array.Copy(oriData.ToArray(), i, passArray, 0, passArray.Length);
                                    data.AnalysisPD(passArray, FCollector.DataStruct.IFlowSys.PDType);

                                    removeLength = i + endPos;
                                    i = removeLength - 1;
                                }
                                break;
                            }
                        default:
                            break;
                    }

                    // Only the consumed prefix is removed. Bytes after the last complete frame or
                    // delimiter stay in the buffer so they can join the next chunk.
                    if (removeLength != 0 && oriData.Count >= removeLength)
                    {
                        oriData.RemoveRange(0, removeLength);
                        removeLength = 0;
                    }
                    bytArray = new byte[1024 * 10];
                }
            }

            // Frames are merged into one object through repeated AnalysisPD or AnalysisPDStr
            // calls, and that object is returned.
            return data;
        }

        #endregion
        #region 初始化测验文件
        ///<summary>
        /// 初始化FSurveyFile文件
        /// <history>
        /// 2020/10/24
        /// 创建
        /// </history>
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)] protected override bool InitSurveyFile()
        {
            // After the base setup, two header blocks are written in this order, each as a 4-byte
            // int length followed by its bytes. ReadSurveyFileBase reads them back in the same
            // order, and packets follow after them.
            if (!base.InitSurveyFile()) return false;

            //根据iFlow系统规则，往文件中写入测量系统信息
            byte[] buffer = WriteInitIFlowFile();
            if (!base.Write(BitConverter.GetBytes(buffer.Length), 4)) return false;
            if (!base.Write(buffer, (uint)buffer.Length)) return false;

            // The second block holds the configuration text built from the shared task flags.
            buffer = WriteIFlowFileConfig();

            if (!base.Write(BitConverter.GetBytes(buffer.Length), 4)) return false;
            if (!base.Write(buffer, (uint)(buffer.Length))) return false;
            return true;
        }
        #endregion

        #region 读取测验文件
        ///<summary>
        /// 读取FSurveyFile文件
        /// <history>
        /// 2020/10/24
        /// 创建
        /// </history>
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)] protected override bool ReadSurveyFileBase(string name)
        {
            try
            {
                // The order matters. ReadInitIFlowFile sets curIFlow_FileVersion, which
                // ReadPacketInfo uses to choose the type-8 decoder, and each header reader moves
                // packetStartPos past its block before the next one starts.
                if (!base.ReadSurveyFileBase(name)) return false;

                if (!ReadInitIFlowFile(name)) return false;

                if (!ReadIFlowFileConfig(name)) return false;

                return true;
            }
            catch
            {
                // Any exception while reading the header counts as an unreadable file.
                return false;
            }
        }
        #endregion

        #region 包类型读取资料
        /// <summary>
        /// 包类型资料读取
        /// </summary>
        /// <param name="content">资料包子包内容</param>
        /// <param name="type">资料包子包数据类型</param>
        /// <history>
        /// 2024/1/26 创建
        /// </history>  
        [MethodImplAttribute(MethodImplOptions.NoInlining)] protected override object ReadPacketInfo(byte[] content, byte[] type)
        {
            iFlowInfo iflowData = null;
            byte[] oriADPData, oriParaData;
            byte packetType;
            try
            {
                object o = null;
                int pointer = -1;
                // The packet is decoded by its first byte, and the type array is not consulted.
                // Unknown type bytes return null, and the read loops skip them.
                packetType = content[0];
                switch (packetType)
                {
                    case 1:
                        {
                            GPSInfo info = new GPSInfo();
                            // A GPS packet is laid out as 1 type byte, 8 time bytes, latitude and
                            // longitude as doubles, height, PDOP, star count and LOG at 4 bytes
                            // each, and 1 quality byte, for 42 bytes in all.
                            info.Time = GetTime(content, 1, out pointer);
                            info.Latitude = BitConverter.ToDouble(content, pointer);
                            pointer += 8;
                            info.Longitude = BitConverter.ToDouble(content, pointer);
                            pointer += 8;
                            info.Heigh = BitConverter.ToSingle(content, pointer);
                            pointer += 4;
                            info.PDOP = BitConverter.ToSingle(content, pointer);
                            pointer += 4;
                            info.StarNum = BitConverter.ToInt32(content, pointer);
                            pointer += 4;
                            info.LOG = BitConverter.ToSingle(content, pointer);
                            pointer += 4;
                            info.Quality = (GPSInfo.GPSQuality)content[pointer];
                            o = info;
                            break;
                        }

                    case 2:
                        {
                            HeadingInfo info = new HeadingInfo();
                            // A heading packet is laid out as 1 type byte, 8 time bytes, a 4-byte
                            // heading and 1 quality byte, for 14 bytes.
                            info.Time = GetTime(content, 1, out pointer);
                            info.Heading = BitConverter.ToSingle(content, pointer);
                            pointer += 4;
                            info.Quality = (HeadingInfo.HeadingQuality)content[pointer];
                            o = info;
                            break;
                        }

                    case 7:
                        {
                            ADPInfo data = new ADPInfo();
                            byte[] bytes9 = new byte[content.Length - 1];
                            Array.Copy(content, 1, bytes9, 0, bytes9.Length);
                            data.Analysis(bytes9);
                            o = data;
                            break;
                        }

                    case 8:
                        {
                            iflowData = new iFlowInfo();
                            oriADPData = new byte[content.Length - 1];
                            Array.Copy(content, 1, oriADPData, 0, oriADPData.Length);
                            // A file whose header gave no version falls back to the same
                            // StringsManager value as IFlow_FileVersion.
                            if (curIFlow_FileVersion == "")
                            {
                                curIFlow_FileVersion = Program.StringsManager.Get(9290);
                            }
                            // The version text goes through float.Parse. Below 1.2 the older
                            // Analysis layout is used, so a version of 1.1 decodes with Analysis
                            // and 1.2 or above uses AnalysisiFlowData.
                            iflowData.curFileVersionNum = float.Parse(curIFlow_FileVersion); // 版本兼容
                            if (iflowData.curFileVersionNum < 1.2)
                            {
                                iflowData.Analysis(oriADPData);
                            }
                            else
                            {
                                iflowData.AnalysisiFlowData(oriADPData);
                            }
                            o = iflowData;
                            // A record without a fixed or variable leader is still returned, but
                            // it is counted in ErrNum for ReadSurveyFile to report.
                            if (iflowData.OriADPData.FixedLeader == null || iflowData.OriADPData.VariableLeader == null)
                            {
                                ErrNum++;
                            }
                            break;
                        }

                    case 10:
                        {
                            oriParaData = new byte[content.Length - 1];
                            Array.Copy(content, 1, oriParaData, 0, oriParaData.Length);
                            o = new ParaSet(oriParaData);
                            break;
                        }

                    default:
                        {
                            return null;
                        }
                }
                return o;
            }
            catch
            {
                // Any exception, such as content too short for the BitConverter reads, turns the
                // packet into null, and the callers skip it.
                return null;
            }
        }

        #endregion

        #region 子数据包
        /// <summary>
        /// 写入iFlow文件初始化信息包
        /// </summary>
        /// <history>
        /// 2024/1/26 创建
        /// </history>  
        [MethodImplAttribute(MethodImplOptions.NoInlining)] private byte[] WriteInitIFlowFile()
        {
            try
            {
                System.Collections.Generic.List<byte> buffer = new System.Collections.Generic.List<byte>();
                // The header text is encoded with Encoding.Default, so its bytes depend on the
                // default encoding of the runtime. ReadInitIFlowFile later parses it as INI text
                // to get the file version and the software version.
                buffer.AddRange(Encoding.Default.GetBytes(Program.StringsManager.Get(9300)));
                buffer.AddRange(Encoding.Default.GetBytes(Program.StringsManager.Get(9338) + IFlow_FileVersion + Program.StringsManager.Get(9378)));
                buffer.AddRange(Encoding.Default.GetBytes(Program.StringsManager.Get(9386) + FCollector.DataStruct.IFlowSys.SoftwareVersion + Program.StringsManager.Get(9378)));
                return buffer.ToArray();
            }
            catch
            {
                // A null result here would make InitSurveyFile fail when it reads the buffer's
                // length.
                return null;
            }
        }
        /// <summary>
        /// 写入配置信息
        /// </summary>
        /// <history>
        /// 2024/1/26 创建
        /// </history>  
        [MethodImplAttribute(MethodImplOptions.NoInlining)] private byte[] WriteIFlowFileConfig()
        {
            try
            {
                System.Collections.Generic.List<byte> buffer = new System.Collections.Generic.List<byte>();

                buffer.AddRange(Encoding.Default.GetBytes(Program.StringsManager.Get(9434)));

                // The flags are written with bool.ToString. ReadIFlowFileConfig sets a flag only
                // when the stored text equals StringsManager 9688, and sets it false otherwise.
                buffer.AddRange(Encoding.Default.GetBytes(Program.StringsManager.Get(9474) + FCollector.DataStruct.IFlowSys.IFowTask.GNSSEnable.ToString() + Program.StringsManager.Get(9378)));
                buffer.AddRange(Encoding.Default.GetBytes(Program.StringsManager.Get(9488) + FCollector.DataStruct.IFlowSys.IFowTask.MRUEnable.ToString() + Program.StringsManager.Get(9378)));

                return buffer.ToArray();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 读取文件初始化信息包
        /// </summary>
        /// <history>
        /// 2024/1/26 创建
        /// </history>  
        [MethodImplAttribute(MethodImplOptions.NoInlining)] private bool ReadInitIFlowFile(string fileName)
        {
            try
            {
                // This block is read from packetStartPos, which the base header read has set.
                Seek(packetStartPos, SeekOrigin.Begin); // 跳转到许可的位置
                byte[] byteInfo = new byte[4];
                uint getLen = 4;

                if (!base.Read(byteInfo, ref getLen))
                {
                    return false;
                }

                uint length = BitConverter.ToUInt32(byteInfo, 0);
                // A length larger than the bytes left in the file rejects the header instead of
                // allocating a buffer for it.
                if (length > m_dwFileSize - this.Position)
                {
                    return false;
                }

                byte[] content = new byte[length];
                base.Read(content, ref length);
                // The block is written to a temporary file under the startup path and named after
                // the data file, so that INIClass can parse it. It is deleted right after the two
                // values are read.
                string ditPath = Application.StartupPath + Program.StringsManager.Get(9500) + fileName + Program.StringsManager.Get(9506);
                File.WriteAllBytes(ditPath, content);
                HCollector.FunctionClass.INIClass ini = new HCollector.FunctionClass.INIClass(ditPath);
                curIFlow_FileVersion = ini.ReadString(Program.StringsManager.Get(9530), Program.StringsManager.Get(9560));
                // The project's software version is stored in a shared static, so it is visible
                // outside this object.
                FCollector.DataStruct.IFlowSys.ProjectSoftwareVersion = ini.ReadString(Program.StringsManager.Get(9530), Program.StringsManager.Get(9598));
                File.Delete(ditPath);
                // packetStartPos moves past the 4-byte length and the block, so a 120-byte block
                // moves it by 124. ReadIFlowFileConfig and the packet readers start from the new
                // position.
                packetStartPos += (int)(getLen + length);
            }
            catch
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// 读取配置信息包
        /// </summary>
        /// <history>
        /// 2024/1/26 创建
        /// </history>  
        [MethodImplAttribute(MethodImplOptions.NoInlining)] private bool ReadIFlowFileConfig(string fileName)
        {
            try
            {
                Seek(packetStartPos, SeekOrigin.Begin);//跳转到需要的位置
                byte[] byteInfo = new byte[4];
                uint getLen = 4;

                if (!base.Read(byteInfo, ref getLen))
                {
                    return false;
                }

                uint length = BitConverter.ToUInt32(byteInfo, 0);
                if (length > m_dwFileSize - this.Position)
                {
                    return false;
                }

                byte[] content = new byte[length];
                base.Read(content, ref length);
                string ditPath = Application.StartupPath + Program.StringsManager.Get(9500) + fileName + Program.StringsManager.Get(9506);
                File.WriteAllBytes(ditPath, content);
                HCollector.FunctionClass.INIClass ini = new HCollector.FunctionClass.INIClass(ditPath);
                // GNSSEnable and MRUEnable are written to the shared task settings, so reading a
                // file changes these global flags.
                FCollector.DataStruct.IFlowSys.IFowTask.GNSSEnable = ini.ReadString(Program.StringsManager.Get(9644), Program.StringsManager.Get(9676)) == Program.StringsManager.Get(9688) ? true : false;
                FCollector.DataStruct.IFlowSys.IFowTask.MRUEnable = ini.ReadString(Program.StringsManager.Get(9644), Program.StringsManager.Get(9700)) == Program.StringsManager.Get(9688) ? true : false;
                File.Delete(ditPath);
                // The second header block moves packetStartPos again, and the packet data starts
                // after it.
                packetStartPos += (int)(getLen + length);
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 摘要：获取时间
        /// </summary>
        /// <param name="content">从时间起始下标开始</param>
        /// <param name="index">下标</param>
        /// <param name="pointer">从下标开始指针</param>
        /// <history>
        /// 2024/1/26 创建
        /// </history>  
        [MethodImplAttribute(MethodImplOptions.NoInlining)] private DateTime GetTime(byte[] content, int index, out int pointer)
        {
            int year, month, day, hour, minute, miliSec;

            // The time is 8 bytes in all: a UInt16 year, then month, day, hour and minute as
            // single bytes, then a UInt16 holding seconds × 1000 + milliseconds.
            year = BitConverter.ToUInt16(content, index); // year           
            index += 2;

            month = content[index]; // month
            index++;

            day = content[index]; // day
            index++;

            hour = content[index]; // hour
            index++;

            minute = content[index]; // minute
            index++;

            miliSec = BitConverter.ToUInt16(content, index); // sec * 1000 + ms
            index += 2;
            // pointer is returned as index + 8, which is the first byte after the time.
            pointer = index;

            // The last field is split into seconds and milliseconds. For example, 45250 gives 45 s
            // and 250 ms. Values out of range make DateTime throw, and ReadPacketInfo then returns
            // null.
            return new DateTime(year, month, day, hour, minute, miliSec / 1000, miliSec - miliSec / 1000 * 1000);
        }
        #endregion
    }
}
