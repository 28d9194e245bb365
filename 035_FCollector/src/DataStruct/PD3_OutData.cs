/*
 * Decodes a fixed-layout binary record into velocity, range, attitude and temperature values by
 * reading signed 16-bit integers or single bytes at fixed offsets of Data and scaling them by
 * fixed divisors. Analysis first runs the base class parse. It then accepts the record only if its
 * first byte equals Data_ID. Data_ID is a public field, so a subclass can change it before calling
 * this Analysis to accept another record type, as PD10_OutData does with 120. Clone hands out a
 * copy of the decoded values, built one of two ways depending on the runtime type.
 */
using System;
using System.Runtime.CompilerServices;

namespace FCollector.DataStruct
{
    public partial class PD3_OutData : ADPBaseStruct
    {
        /// <summary>
        /// Every decoded property stays at 0 until Analysis succeeds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PD3_OutData()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PD3_OutData(byte[] data)
            : base(data)
        {
        }

        ///<summary>Binary Number 01100000 Decimal Number : 96</summary>
        public short Data_ID = 0x60;

        /// <summary>3个分量（预留）-底跟踪，东速</summary>
        public float EastVelBtm { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        /// <summary>3个分量（预留）-底跟踪，北速</summary>
        public float NorthVelBtm { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        /// <summary>3个分量（预留）-底跟踪，天速</summary>
        public float UpVelBtm { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        /// <summary>3个分量（预留）-水跟踪，东速</summary>
        public float EastVelWtm { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        /// <summary>3个分量（预留）-水跟踪，北速</summary>
        public float NorthVelWtm { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        /// <summary>3个分量（预留）-水跟踪，天速</summary>
        public float UpVelWtm { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        /// <summary>4个波束（预留）底跟踪，第一个波束水深</summary>
        public float Bm1RngBtm { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        /// <summary>4个波束（预留）底跟踪，第二个波束水深</summary>
        public float Bm2RngBtm { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        /// <summary>4个波束（预留）底跟踪，第三个波束水深</summary>
        public float Bm3RngBtm { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        /// <summary>4个波束（预留）底跟踪，第四个波束水深</summary>
        public float Bm4RngBtm { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        /// <summary>平均水深</summary>
        public float AveRngBtm { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        /// <summary>
        /// Taken from the single byte at offset 40, so it only ranges from 0 to 255 even though the
        /// type is short.
        /// </summary>
        public short SensorOtherData { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        /// <summary>
        /// TOPHour, TOPMin, TOPSec and TOPHunSec come from the single bytes at offsets 41 to 44,
        /// each in the range 0 to 255.
        /// </summary>
        public short TOPHour { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        public short TOPMin { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        public short TOPSec { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        public short TOPHunSec { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        /// <summary>
        /// Heading, Pitch and Roll are signed 16-bit values in hundredths, so each can reach
        /// -327.68 to 327.67.
        /// </summary>
        public float Heading { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        public float Pitch { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        public float Roll { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        /// <summary>
        /// Uses the same hundredths scale as the attitude values, so raw 2150 gives 21.5.
        /// </summary>
        public float Temperature { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Analysis(byte[] data)
        {
            // If the base parse fails, decoding ends before Data is read and every property keeps
            // its previous value.
            if (!base.Analysis(data))
                return false;
            try
            {
                // A record whose first byte differs from Data_ID falls through to the final return
                // false, with no property changed. Byte 1 is never read.
                if (Data[0] == this.Data_ID)
                {
                    // Each velocity is a signed 16-bit value in the machine's byte order divided
                    // by 1000, so raw -1500 gives -1.5.
                    this.EastVelBtm = BitConverter.ToInt16(this.Data, 2) / 1000f;
                    this.NorthVelBtm = BitConverter.ToInt16(this.Data, 4) / 1000f;
                    this.UpVelBtm = BitConverter.ToInt16(this.Data, 6) / 1000f;
                    this.EastVelWtm = BitConverter.ToInt16(this.Data, 8) / 1000f;
                    this.NorthVelWtm = BitConverter.ToInt16(this.Data, 10) / 1000f;
                    this.UpVelWtm = BitConverter.ToInt16(this.Data, 12) / 1000f;
                    // Ranges use a divisor of 100, so raw 1234 gives 12.34. Bytes 24 to 39 are
                    // skipped by this decoder.
                    this.Bm1RngBtm = BitConverter.ToInt16(this.Data, 14) / 100f;
                    this.Bm2RngBtm = BitConverter.ToInt16(this.Data, 16) / 100f;
                    this.Bm3RngBtm = BitConverter.ToInt16(this.Data, 18) / 100f;
                    this.Bm4RngBtm = BitConverter.ToInt16(this.Data, 20) / 100f;
                    this.AveRngBtm = BitConverter.ToInt16(this.Data, 22) / 100f;
                    this.SensorOtherData = this.Data[40];
                    this.TOPHour = this.Data[41];
                    this.TOPMin = this.Data[42];
                    this.TOPSec = this.Data[43];
                    this.TOPHunSec = this.Data[44];
                    // BitConverter reads from odd offsets such as 45 the same as from even ones.
                    this.Heading = BitConverter.ToInt16(this.Data, 45) / 100f;
                    this.Pitch = BitConverter.ToInt16(this.Data, 47) / 100f;
                    this.Roll = BitConverter.ToInt16(this.Data, 49) / 100f;
                    // This last field ends at byte 52, so a record shorter than 53 bytes makes
                    // BitConverter throw here or at an earlier read.
                    this.Temperature = BitConverter.ToInt16(this.Data, 51) / 100f;
                    return true;
                }
            }
            catch
            {
                // Any exception, such as one from a short record, yields false. Properties
                // assigned before the throw keep their new values.
                return false;
            }
            return false;
        }

        /// <summary>
        /// Copies the decoded values into a fresh instance built with the parameterless
        /// constructor, so no raw record is attached. The private setters are reachable because the
        /// initializer sits inside the class. A PD10_OutData, whose own fields this class cannot
        /// set, is copied whole instead, its raw record and Data_ID included.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Clone()
        {
            // MemberwiseClone is shallow, so the copy shares the same Data array reference rather
            // than getting its own bytes.
            if (this is PD10_OutData)
                return MemberwiseClone();
            // Data_ID is not in the initializer, so the copy holds 96 from the field initializer
            // whatever this instance held.
            return new PD3_OutData()
            {
                EastVelBtm = this.EastVelBtm,
                NorthVelBtm = this.NorthVelBtm,
                UpVelBtm = this.UpVelBtm,
                EastVelWtm = this.EastVelWtm,
                NorthVelWtm = this.NorthVelWtm,
                UpVelWtm = this.UpVelWtm,
                Bm1RngBtm = this.Bm1RngBtm,
                Bm2RngBtm = this.Bm2RngBtm,
                Bm3RngBtm = this.Bm3RngBtm,
                Bm4RngBtm = this.Bm4RngBtm,
                AveRngBtm = this.AveRngBtm,
                SensorOtherData = this.SensorOtherData,
                TOPHour = this.TOPHour,
                TOPMin = this.TOPMin,
                TOPSec = this.TOPSec,
                TOPHunSec = this.TOPHunSec,
                Heading = this.Heading,
                Pitch = this.Pitch,
                Roll = this.Roll,
                Temperature = this.Temperature,
            };
        }
    }
}
