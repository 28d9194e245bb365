/*
 * Finds text records that start with "D#" and end with CR LF in a shared receive buffer. The last
 * complete record is copied into _EA440SounderData. Each record is removed from the buffer
 * together with any bytes before it, and the scan then starts again from the front.
 */
using System;
using System.Collections.Generic;
using HCollector.DataSturct;
using Collector;
using System.Runtime.CompilerServices;

namespace DeviceDriver.SounderDriver
{
    public class ProtocolEA440 : ProtocolSounder
    {
        private byte[] _EA440SounderData;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProtocolEA440()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SearchOne(List<byte> buf)
        {
            base.SearchOne(buf);

            try
            {
                int i = 0;
                // flag 0 searches for the "D#" start; flag 1 searches for the CR LF that ends the
                // record begun at beg.
                byte flag = 0;
                int beg = -1;
                while (i < buf.Count)
                {
                    if (flag == 0)
                    {
                        if (buf[i] == (byte)'D' && buf[i + 1] == (byte)'#')
                        {
                            flag = 1;
                            beg = i;
                        }
                    }
                    else if (flag == 1)
                    {
                        if (buf[i] == 0x0d && buf[i + 1] == 0x0a)
                        {
                            // The length runs from beg through the LF at i + 1. With beg = 3 and
                            // CR at i = 10, the length is 9, covering bytes 3 to 11.
                            this._EA440SounderData = new byte[i + 1 - beg + 1];
                            buf.CopyTo(beg, this._EA440SounderData, 0, this._EA440SounderData.Length);

                            // The removal starts at index 0, so any bytes before "D#" are
                            // discarded together with the record.
                            buf.RemoveRange(0, i + 2);

                            flag = 0;
                            // Setting -1 lets the i++ below restart the scan at index 0 of the
                            // shortened buffer.
                            i = -1;                            
                        }
                    }
                    i++;
                }

            }
            catch
            {
            }

        }
    }
}
