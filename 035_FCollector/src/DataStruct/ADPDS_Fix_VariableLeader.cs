/*
 * Decodes a fixed-layout binary variable-leader record into instrument properties such as time,
 * ping number, attitude, temperature and heading mode. Analysis first defers to the base class,
 * then checks the two-byte record ID and reads fields at fixed byte offsets in Data. It also
 * updates the shared ExternalFlag setting based on the decoded heading mode, so decoding has a
 * side effect beyond this object.
 */
using System;

namespace FCollector.DataStruct
{
    public class ADPDS_Fix_VariableLeader : ADPBaseStruct
    {
        public DateTime RTCTime { get; set; }

        public float SoundVelocity { get; set; }

        public float TransducerDraft { get; set; }

        public float HeadingInner { get; set; }

        public float Pitch { get; set; }

        public float Roll { get; set; }

        public float Salinity { get; set; }

        public float Temperature { get; set; }

        public float HeadingOuter { get; set; }

        public HeadingType HeadingMode { get; set; }

        public uint PingNum { get; set; }

        public float Voltage { get; set; }

        public ADPDS_Fix_VariableLeader()
            : base()
        {
        }

        public ADPDS_Fix_VariableLeader(byte[] data)
            : base(data)
        {
        }

        public override bool Analysis()
        {
            if (!base.Analysis())
            {
                return false;
            }

            try
            {
                // The record is accepted only when the first two bytes read as 128 (0x80, 0x00
                // with the usual little-endian BitConverter).
                if (BitConverter.ToInt16(Data, 0) == 128)
                {
                    if (Data.Length >= 12)
                    {
                        byte[] rtcBytes = new byte[7];
                        byte b = Data[2];
                        byte b2 = Data[3];
                        byte b3 = Data[11];
                        byte b4 = 0;
                        Array.Copy(Data, 4, rtcBytes, 0, rtcBytes.Length);
                        RTCTime = ByteToTime(rtcBytes);
                        // Ping number is built from bytes 2, 3 and 11 as the low three bytes; for
                        // example 0x10, 0x00, 0x01 gives 0x010010 = 65552 on a little-endian
                        // machine.
                        byte[] pingNumBytes = new byte[4] { b, b2, b3, b4 };
                        PingNum = BitConverter.ToUInt32(pingNumBytes, 0);
                        SoundVelocity = BitConverter.ToInt16(Data, 14) / 10f;
                        TransducerDraft = BitConverter.ToInt16(Data, 16) / 10f;
                        HeadingInner = BitConverter.ToUInt16(Data, 18) / 100f;
                        Pitch = BitConverter.ToInt16(Data, 20) / 100f;
                        Roll = BitConverter.ToInt16(Data, 22) / 100f;
                        Salinity = BitConverter.ToInt16(Data, 24) / 1f;
                        Temperature = BitConverter.ToInt16(Data, 26) / 100f;
                        // Byte 34 is the whole volts and byte 35 the tenths, so 12 and 5 give
                        // 12.5.
                        Voltage = Data[35] / 10f + Data[34];
                        HeadingMode = (HeadingType)Data[56];
                        HeadingOuter = BitConverter.ToUInt16(Data, 54) / 100f;
                        // Inner-compass modes clear the shared ExternalFlag and any other mode
                        // sets it to 1.
                        if (HeadingMode == HeadingType.InnerCompass || HeadingMode == HeadingType.Inner)
                        {
                            IFlowSys.IFowTask.ParaSet.ExternalFlag = 0;
                        }
                        else
                        {
                            IFlowSys.IFowTask.ParaSet.ExternalFlag = 1;
                        }
                        return true;
                    }
                }
            }
            catch
            {
                return false;
            }

            return false;
        }

        /// <summary>
        /// Runs the base check on the new buffer before the parameterless decode.
        /// </summary>
        public override bool Analysis(byte[] data)
        {
            if (!base.Analysis(data))
            {
                return false;
            }

            return Analysis();
        }

        /// <summary>
        /// Expects seven bytes: year offset from 2000, month, day, hour, minute, second, then
        /// hundredths of a second; for example 45 in the last byte becomes 450 ms.
        /// </summary>
        private DateTime ByteToTime(byte[] data)
        {
            int year = data[0] + 2000;
            int month = data[1];
            int day = data[2];
            int hour = data[3];
            int minute = data[4];
            int second = data[5];
            int millisecond = data[6] * 10;
            return new DateTime(year, month, day, hour, minute, second, millisecond);
        }

        /// <summary>
        /// Builds a new instance from the decoded properties listed here without copying the raw
        /// buffer.
        /// </summary>
        public object Clone()
        {
            ADPDS_Fix_VariableLeader aDPDS_Fix_VariableLeader = new ADPDS_Fix_VariableLeader();
            aDPDS_Fix_VariableLeader.RTCTime = RTCTime;
            aDPDS_Fix_VariableLeader.SoundVelocity = SoundVelocity;
            aDPDS_Fix_VariableLeader.TransducerDraft = TransducerDraft;
            aDPDS_Fix_VariableLeader.HeadingInner = HeadingInner;
            aDPDS_Fix_VariableLeader.Pitch = Pitch;
            aDPDS_Fix_VariableLeader.Roll = Roll;
            aDPDS_Fix_VariableLeader.Salinity = Salinity;
            aDPDS_Fix_VariableLeader.Temperature = Temperature;
            aDPDS_Fix_VariableLeader.HeadingOuter = HeadingOuter;
            aDPDS_Fix_VariableLeader.HeadingMode = HeadingMode;
            aDPDS_Fix_VariableLeader.PingNum = PingNum;
            return aDPDS_Fix_VariableLeader;
        }
    }
}
