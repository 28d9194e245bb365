using System;
using System.Collections.Generic;
using System.Text;
using QUADATIA.CommunicationLibrary;
using iHCollector.DataStruct;

namespace solteRioDriver.NMEADriver
{
    public class ProtocolNMEA : Protocol<NMEAInfo>
    {
        public override void SearchOne(List<byte> buf)
        {

            // Bytes build up across calls, so a line end split between two reads is still found.
            BufferData.AddRange(buf);   //接收数据 添加到缓存
            buf.Clear();    //清除传入对象的数据
            Msg.Reset();  //消息对象重置
            // The loop stops one short of the end so that i + 1 stays in range.
            for (int i = 0; i < BufferData.Count - 1; i++)  //对数据进行遍历查询
            {
                if (i >= BufferData.Count - 1) //边界判定
                {
                    break;
                }
                // The length i + 1 runs up to and includes the 0x0D byte.
                tempData = new byte[i + 1];
                if (BufferData[i] == 0X0D && BufferData[i + 1] == 0X0A)//找到帧头 0x0D 0x0A
                {
                    BufferData.CopyTo(0, tempData, 0, tempData.Length);  //复制这部分数据到另外一个数据对象里面
                    Msg.OriData = tempData;
                    Msg.ASCIIData = Encoding.ASCII.GetString(tempData);
                    // One line per call: the line and its CR LF leave the buffer, later lines wait.
                    BufferData.RemoveRange(0, i + 2);
                    break;
                }
            }

        }
        private List<byte> BufferData = new List<byte>();

        private byte[] tempData;
    }
}
