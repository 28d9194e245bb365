/*
 * Prefixes each positioning buffer with an ASCII header of ping number, a zero field and PC time
 * in hundredths of a second, then writes it through the inherited binary Write.
 */
using HCollector.FunctionClass;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace FCollector.Functions
{//定位数据文件
    public class FGNSSFile : CBinaryFile
    {
        public bool Write(uint pingNum, byte[] buf)
        {
            try
            {
                if (buf == null)
                {
                    return false;
                }

                List<byte> list;
                list = new List<byte>();

                uint time;
                time = FMath.GetHundredthsOfSecondsPCTime();

                string ms;
                // For example, ping 5 at time 1234 gives "$GPRCV,5,0,1234," with the buffer bytes
                // following directly.
                ms = "$GPRCV," + pingNum.ToString() + ",0," + time.ToString() + ",";
                list.AddRange(Encoding.ASCII.GetBytes(ms));

                list.AddRange(buf);

                var result = list.ToArray();

                // Passes the combined length so header and payload are written as one record.
                Write(result, (uint)result.Count());

                return true;
            }
            catch
            {
                // Any exception while building or writing is reported only as false.
                return false;
            }                
        }
    }
}
