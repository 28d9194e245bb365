/*
 * Decodes a status frame from a sounder into a battery voltage, two transducer voltages, a device
 * type and a version string, keeping the constructor defaults until a frame is accepted.
 * GetFrombyte checks the length and a two-byte header, then overwrites the fields in place and
 * reports whether the frame was taken. The properties only read back what the last accepted call
 * stored.
 */
using System;
using System.Text;

namespace QUADATIA.TalsaTec.SounderCollection
{
    public class VoltageData
    {
        public VoltageData()
        {
            this.m_BatteryVoltage = 12.0;
            this.m_HBeamVoltage = 0.0;
            this.m_LBeamVoltage = 0.0;
            this.m_SounderMark = DeviceType.Unknown;
            this.m_SounderVersion = "Ver 0.00-0";
        }
        #region 变量
        private double m_BatteryVoltage;
        private string m_SounderVersion;
        private double m_HBeamVoltage;
        private double m_LBeamVoltage;
        private DeviceType m_SounderMark;
        #endregion
        #region 属性
        /// <summary>
        /// 电池电压
        /// </summary>
        public double BatteryVoltage
        {
            get { return this.m_BatteryVoltage; }
        }
        /// <summary>
        /// 型号
        /// </summary>
        public string SounderVersion
        {
            get { return this.m_SounderVersion; }
        }
        /// <summary>
        /// 高频换能器电压
        /// </summary>
        public double HBeamVoltage
        {
            get { return this.m_HBeamVoltage; }
        }
        /// <summary>
        /// 低频换能器电压
        /// </summary>
        public double LBeamVoltage
        {
            get { return this.m_LBeamVoltage; }
        }
        /// <summary>
        /// 测深仪标志
        /// </summary>
        public DeviceType SounderMark
        {
            get { return this.m_SounderMark; }
        }
        #endregion
        public bool GetFrombyte(byte[] data)
        {
            string version = null;
            // Frames shorter than 16 bytes, or whose first two bytes are not 0x00 and 0xCC, return
            // false and leave every field as it was.
            if (data.Length >= 16)
            {
                if ((data[0] != 0) || (data[1] != 0xcc))
                {
                    return false;
                }
                try
                {
                    if ((data[8] & 15) == 0)
                    {
                        // Built only when the low nibble of byte 8 is zero; for example, byte 8 =
                        // 0x30 and byte 9 = 0x12 give "G2.2.3".
                        version = "G" + (((data[9] >> 4) + 1)) + "." + (data[9] & 15) + "." + (data[8] >> 4);
                        this.m_SounderVersion = version;
                    }
                    else
                    {
                        this.m_SounderVersion = "Ver 0.00-0";
                    }
                }
                catch
                {
                    this.m_SounderVersion = "Ver 0.00-0";
                }
                try
                {
                    // The two bytes are read in the machine's byte order, so on a little-endian
                    // host byte 10 is the low byte.
                    this.m_SounderMark = (DeviceType)(BitConverter.ToUInt16(new byte[] { data[10], data[11] }, 0));
                    // A marker of 0xAA in byte 3 means bytes 12 to 15 carry the battery voltage as
                    // ASCII text, parsed with the invariant culture. Otherwise byte 2 is scaled
                    // instead: for example, 180 × 0.067 + 0.4 = 12.46.
                    if (data[3] == 0xaa)
                    {
                        byte[] buffer1 = new byte[] { data[12], data[13], data[14], data[15] };
                        this.m_BatteryVoltage = double.Parse(Encoding.ASCII.GetString(buffer1), System.Globalization.CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        this.m_BatteryVoltage = data[2] * 0.067 + 0.4;
                    }
                    if ((data[8] & 15) == 0)
                    {
                        version = "G" + (((data[9] >> 4) + 1)) + "." + (data[9] & 15) + "." + (data[8] >> 4);
                        this.m_SounderVersion = version;
                    }
                    else
                    {
                        // When the low nibble is non-zero, this placeholder replaces the one set
                        // by the first block.
                        this.m_SounderVersion = "未知型号";
                    }
                    this.m_HBeamVoltage = data[4] * 0.213;
                    this.m_LBeamVoltage = data[6] * 0.213;
                    return true;
                }
                catch
                {
                    // Any failure in this block, such as unparsable ASCII, still returns true with
                    // the battery set to 100. Fields already assigned earlier in the block keep
                    // their new values, and the rest keep those from before the call.
                    this.m_BatteryVoltage = 100.0;
                    return true;
                }
            }
            return false;
        }


    }
}
