/*
 * Parses a byte buffer into an array of GatherDataElement readings. FromByte first matches a
 * four-byte header, which sets GatherDataType to 0 or 1, then walks the rest of the buffer with a
 * running counter. Bytes with the high bit set move the counter forward, and bytes with bit 6 set
 * add a reading. Data keeps its previous array whenever FromByte returns false.
 */
using System.Collections.Generic;
using System.Linq;

 namespace QUADATIA.TalsaTec.SounderCollection 
{
    // <summary>
    // 导数仪数据类，在此类中进行对GatherDataElement数据的处理
    // </summary>
    public class GatherData
    {
        private GatherDataElement[] m_data;

        public GatherDataElement[] Data
        {
            get { return m_data; }
        }

        public int GatherDataType;


        //辅助数据接收类
        public GatherData()
        {
            m_data = new GatherDataElement[] { };
            GatherDataType = 0;
        }

        //数据处理，在类中对GatherDataElement[] Data数据类型进行赋值
        public bool FromByte(byte[] bytes)
        {
            if(bytes.Length<4)
                return false;
            if (bytes[0] == 0 && bytes[1] == 255 && bytes[2] == 0 && bytes[3] == 15)
            {
                GatherDataType = 0;
            }
            else if (bytes[0] == 0 && bytes[1] == 221 && bytes[2] == 0 && bytes[3] == 12)
            {
                GatherDataType = 1;
            }
            else
                return false;
            //建立列表对象并进行内容转换
            double totalTime = 0;
            List<GatherDataElement> list = new List<GatherDataElement>();
            GatherDataElement ele = new GatherDataElement();
            for (int i = 4; i < bytes.Length; i++)
            {
                if ((bytes[i] & 128) != 0)
                {
                    // The low seven bits are a gap with no reading; 0x85 adds 5 to totalTime.
                    int deltaTime = bytes[i] & 0x7F;
                    totalTime += deltaTime;
                    ele.Hardness = 0;
                    // The counter is scaled; totalTime 3 gives (int)(3 / 1500.0 * 10000.0) = 20.
                    ele.Time = (int)(totalTime / 1500.0 * 10000.0);
                    ele.Depth = (long)totalTime;
                    continue;
                }
                if ((bytes[i] & 0x40) != 0)
                {
                    totalTime++;
                    // Low six bits give hardness 0 to 63, and the counter advances by one. A byte
                    // with neither bit 7 nor bit 6 set is skipped.
                    ele.Hardness = bytes[i] & 0x3F;
                    ele.Time = (int)(totalTime / 1500.0 * 10000.0);
                    ele.Depth = (long)totalTime;
                    list.Add(ele);
                    continue;
                }
            }
            m_data = list.ToArray();
            return true;
        }
    }
 }
