/*
 * Holds one raw data file as bytes with frame length and frame count, plus four beams of sample
 * values and matching PointF arrays.
 */
using System.Drawing;

namespace FCollector.DataStruct
{
    /// <summary>
    /// 原始数据结构体
    /// </summary>
    public class OriginalData
    {
        public byte[] FileByteArray;//原始数据文件的文件内容转为的字节数组
        public int FrameLength;//每整帧数据对应的字节数，一个LS近场全波形数据整帧的正常长度为360448
        public int FrameCount;//整个原始数据断面开始采集与结束采集的点数
        public short[] Beam1;
        public short[] Beam2;
        public short[] Beam3;
        public short[] Beam4;
        public PointF[] Beam1PF;
        public PointF[] Beam2PF;
        public PointF[] Beam3PF;
        public PointF[] Beam4PF;

        public OriginalData()
        {
            // Only FrameLength gets a default; every array stays null until assigned.
            this.FrameLength = 360448;
        }
    }
}
