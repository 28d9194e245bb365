/*
 * Decodes a variable-leader record from the bytes in Data into ping number, RTC time, attitude,
 * environment, voltage and pressure values. Analysis checks a two-byte ID, passes seven time bytes
 * to ByteToTime, builds the ping counter from three separate bytes, then reads fixed offsets with
 * BitConverter and scales each value. It returns false instead of throwing when the ID differs,
 * the buffer is under 12 bytes, or a read fails.
 */
using FCollector.DataStruct;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace iHCollector.DataStruct.PD0Struct
{
    public class HPD0_VariableLeader : ADPDS_Fix_VariableLeader
    {
        /// <summary>
        /// 电压
        /// </summary>
        private float _Voltage;

        /// <summary>
        /// 电压
        /// </summary>
        public float Voltage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Voltage; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _Voltage = value; }
        }

		/// <summary>
		/// 压力
		/// </summary>
		private float _Pressure;

        /// <summary>
        /// 压力
        /// </summary>
        public float Pressure
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Pressure; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _Pressure = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Analysis()
        {
            bool parsed;
            byte b = 0, c = 0, d = 0, e = 0;
            try
            {
                byte[] buffer = Data;
                // BitConverter follows the platform's byte order, so on a little-endian machine
                // the record must start with bytes 0x80, 0x00.
                if (BitConverter.ToInt16(buffer, 0) == 0x80)
                {
                    if (buffer.Length >= 12)
                    {
                        List<byte> list = new List<byte>();
                        byte[] data = new byte[7];
                        b = buffer[2];
                        c = buffer[3];
                        d = buffer[11];
                        e = 0;
                        Array.Copy(buffer, 4, data, 0, data.Length);
                        RTCTime = ByteToTime(data);
                        list.Add(b);
                        list.Add(c);
                        list.Add(d);
                        list.Add(e);
                        // Bytes 2 and 3 form the low word, byte 11 the third byte and a zero the
                        // top byte; on a little-endian machine 0x34, 0x12, 0x01 give 0x011234 =
                        // 70196.
                        PingNum = BitConverter.ToUInt32(list.ToArray(), 0);
                        // Values are fixed-point integers scaled down: 15005 gives a sound
                        // velocity of 1500.5, and heading is unsigned, so 35999 gives 359.99.
                        SoundVelocity = BitConverter.ToInt16(buffer, 14) / 10.0f;
                        TransducerDraft = BitConverter.ToInt16(buffer, 16) / 10.0f;
                        HeadingInner = BitConverter.ToUInt16(buffer, 18) / 100.0f;
                        Pitch = BitConverter.ToInt16(buffer, 20) / 100.0f;
                        Roll = BitConverter.ToInt16(buffer, 22) / 100.0f;
                        Salinity = BitConverter.ToInt16(buffer, 24) / 1.0f;
                        Temperature = BitConverter.ToInt16(buffer, 26) / 100.0f;
                        // One unsigned byte in tenths, so 245 gives 24.5.
                        Voltage = buffer[35] / 10.0f;
                        this.Pressure = BitConverter.ToInt32(buffer, 48) / 100.0f;
                        parsed = true;
                    }
                    else
                    {
                        parsed = false;
                    }
                }
                else
                {
                    parsed = false;
                }
            }
            catch
            {
                // Properties assigned before the exception keep their new values.
                parsed = false;
            }
            return parsed;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private DateTime ByteToTime(byte[] data)
        {
            try
            {
                // Year is an offset from 2000; out-of-range hour, minute and second become 0, but
                // month and day are not checked.
                var _year = data[0] + 2000;
                var _month = data[1];
                var _day = data[2];
                var _hour = data[3] > 23 ? 0 : data[3];
                var _minuts = data[4] > 59 ? 0 : data[4];
                var _second = data[5] > 59 ? 0 : data[5];
                // The last byte counts hundredths of a second, so 50 gives 500 ms; anything above
                // 99 exceeds 999 ms and throws.
                var _millisecond = data[6] * 10;
                var _DateTime = new DateTime(_year, _month, _day, _hour, _minuts, _second, _millisecond);
                return _DateTime;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                // Any invalid date is logged and replaced by 1970-01-01, so Analysis still
                // succeeds.
                return new DateTime(1970, 1, 1);
            }
        }
    }
}
