/*
 * Decodes a longer variant of the PD3_OutData record. It sets Data_ID to 120, so the inherited
 * first-byte check accepts records that start with 120 instead of 96. It reuses the inherited
 * decoding of bytes 2 to 52, then adds Depth and DepthStdDev.
 */
using System;
using System.Runtime.CompilerServices;

namespace FCollector.DataStruct
{
    public class PD10_OutData : PD3_OutData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PD10_OutData()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PD10_OutData(byte[] data)
            :base(data)
        {
        }

        /// <summary>水位</summary>
        public float Depth { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        public float DepthStdDev { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Analysis(byte[] data)
        {
            // This must come before base.Analysis, because the inherited check compares Data[0]
            // against Data_ID.
            this.Data_ID = 120;
            if (!base.Analysis(data))
            {
                return false;
            }
            try
            {
                // Depth and DepthStdDev are signed 32-bit values in tenths, so raw 1234 gives
                // 123.4; the record must hold at least 63 bytes.
                this.Depth = BitConverter.ToInt32(this.Data, 55) / 10f;
                this.DepthStdDev = BitConverter.ToInt32(this.Data, 59) / 10f;
                return true;
            }
            catch
            {
                // When this fails, the inherited properties that were already decoded keep their
                // new values.
                return false;
            }
        }
    }
}
