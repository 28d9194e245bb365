/*
 * Extracts binary frames from a receive buffer and decodes group-7 frames into a pulse message.
 * SearchOne scans the shared byte list for a start marker and a two-byte terminator. It copies one
 * frame into PPSPulsePacketData and removes everything up to the frame's end. Analyze then decodes
 * that field, fills Msg and raises its pulse callback. It clears the field afterwards, so each
 * frame is decoded only once.
 */
using System;
using System.Collections.Generic;
using QUADATIA.CommunicationLibrary;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using HCollector.DataSturct;

namespace DeviceDriver.PPS
{
    public class PPSPulseDriver:Protocol<PPSPulseProtocol>
    {
        byte[] PPSPulsePacketData;

        /// <summary>
        /// 校验方法
        /// </summary>
        /// <param name="data">数组</param>
        /// <param name="start">起始索引</param>
        /// <param name="len">与起始索引的距离</param>
        /// <returns></returns>
        protected byte GetChecksum(byte[] data, int start, int len)
        {
            // Returns the XOR of len bytes starting at start; for example, bytes 0x01 and 0x03
            // give 0x02, and a len of 0 or 1 returns data[start] alone.
            byte checksum = data[start];

            for (int i = 1; i < len; i++)
                checksum ^= data[i + start];

            return checksum;
        }

        /// <summary>
        /// 寻找有效的数据包
        /// </summary>
        /// <param name="buf"></param>
        public override void SearchOne(List<byte> buf)
        {
            try
            {
                int i = 0;
                bool start = false;
                int startIndex = -1;
                for (; i < buf.Count; i++)
                {
                    #region 状态机
                    if (!start)
                    {
                        // A frame starts with the marker byte at i and a fixed three-byte tag at
                        // i+3 to i+5. If the buffer ends before a terminator is found, nothing is
                        // removed, so a partial frame stays for the next call.
                        if (buf[i] == 0x24 && buf[i + 3] == 0x47 && buf[i + 4] == 0x52 && buf[i + 5] == 0x50)
                        {
                            start = true;
                            startIndex = i;
                        }
                    }
                    else if (start && buf[i] == 0x24 && buf[i+1] == 0x23)
                    {
                        // The frame runs from startIndex through the second terminator byte: a
                        // start at 0 with the terminator at 10 gives 12 bytes. The removal also
                        // discards any noise before startIndex.
                        PPSPulsePacketData = new byte[i + 1 - startIndex + 1];
                        buf.CopyTo(startIndex, PPSPulsePacketData, 0, this.PPSPulsePacketData.Length);
                        buf.RemoveRange(0, 1 + i + 1);
                        break;
                    }
                    #endregion
                }
            }
            catch { }
        }

        /// <summary>
        /// 解析GRP数据，并转换为uint
        /// </summary>
        /// <returns></returns>
        public override void Analyze()
        {
            try
            {
                if (this.PPSPulsePacketData != null)
                {
                    this.Msg.Reset();
                    // Offset 1 holds the group number in two bytes. The size check stops
                    // PtrToStructure from reading past the end of the array.
                    int val = BitConverter.ToUInt16(this.PPSPulsePacketData, 1);
                    if (val == 7 && this.PPSPulsePacketData.Length >= Marshal.SizeOf(typeof(PosmvGroup7)))
                    {
                        #region ---通过GCHandle访问对应类型的结构体---
                        // 获取字节数组首地址
                        var handle = GCHandle.Alloc(this.PPSPulsePacketData, GCHandleType.Pinned);
                        //把  数组中的数据  对应到 结构体中的变量
                        PosmvGroup7 grp7 = (PosmvGroup7)Marshal.PtrToStructure(handle.AddrOfPinnedObject(), typeof(PosmvGroup7));
                        handle.Free();
                        DateTime startTime = new DateTime(1970, 1, 1);
                        #endregion
                        // Time1 is added as whole seconds to the epoch start above, and Flag
                        // records the local tick count at decode time.
                        this.Msg.Time = startTime.AddSeconds(grp7.Time1);
                        //本机时间
                        this.Msg.Flag = Environment.TickCount;
                        this.Msg.Valid = true;
                        this.Msg.OnGetNewPulse(grp7);
                    }
                    this.PPSPulsePacketData = null;
                }
            }
            catch
            {
                this.PPSPulsePacketData = null;
                this.Msg.Reset();
            }
        }
    }
}
