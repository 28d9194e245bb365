/*
 * Decodes a binary frame that wraps one NMEA text sentence and turns the sentence into position,
 * speed or heading values on the same instance. Analysis checks the frame header, reads the type
 * code, sentence length and time difference, then passes the ASCII sentence to GetGNSS. GetGNSS
 * verifies the checksum through DataVerification and GetCheckNum, then chooses the GGA, VTG or HDT
 * branch by sentence prefix. Each branch writes only its own properties, so values from earlier
 * sentences stay until overwritten. Clone copies every property and gives the copy its own copy of
 * the raw buffer.
 */
using System;
using System.Linq;
using System.Text;

namespace FCollector.DataStruct
{
    /// <summary>
    /// GNSS 信息
    /// 当数据类型为以下时，使用数据结构: ADPDS_GNSS
    /// NMEAType.OuterGGA => 204
    /// NMEAType.OuterVTG => 205
    /// NMEAType.OuterHDT => 207
    /// </summary>
    public class ADPDS_GNSS : ADPBaseStruct, ICloneable
    {
        public ADPDS_GNSS()
            : base()
        {
        }

        public ADPDS_GNSS(byte[] data)
            : base(data)
        {
        }

        /// <summary>
        /// GNSS 消息类型
        /// </summary>
        public NMEAType Type { get; set; }

        /// <summary>
        /// 获取 GNSS 时间与系统时间差(未使用)
        /// </summary>
        public double TimeDifference { get; private set; }

        /// <summary>
        /// 获取报文原始数据
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// 获取GNSS时间
        /// </summary>
        public DateTime Time { get; set; }

        /// <summary>
        /// 获取当前位置纬度
        /// Latitude
        /// </summary>
        public double Latitude { get; set; }

        /// <summary>
        /// 获取当前位置经度
        /// Longitude
        /// </summary>
        public double Longitude { get; set; }

        /// <summary>
        /// 海拔 (nmea 0183-4.10)
        /// </summary>
        public double Altitude { get; set; }

        /// <summary>
        /// 大地水准面差距(height of geoid above WGS84 ellipsoid)
        /// </summary>
        public double GeoidSeparation { get; set; }

        /// <summary>
        /// 使用的卫星数
        /// </summary>
        public int SatellitesNumber { get; set; }

        /// <summary>
        /// 地速（kn，海里）
        /// Ground Speed (kn, nautical miles)
        /// </summary>
        public float GroundSpeed_kn { get; private set; }

        /// <summary>
        /// 地速（km/h，千米每小时）
        /// Ground Speed in km/h
        /// </summary>
        public float GroundSpeed_kmh { get; private set; }

        /// <summary>
        /// 获取运动角度
        /// </summary>
        public float MotionAngle { get; private set; }

        /// <summary>
        /// 获取当前设备的标题
        /// </summary>
        private double m_Heading;
        /// <summary>
        /// Stored with its sign kept and its magnitude reduced below 360, e.g. 725 becomes 5 and
        /// -370 becomes -10.
        /// </summary>
        public double Heading
        {
            get { return m_Heading; }
            private set
            {
                double baseHeading = 0;

                // 标题范围 0-359(不区分东西方向)，将值符合标题范围
                if (value < 0)
                    baseHeading = -1;
                else
                    baseHeading = 1;

                // The sign is taken off before reduction and restored at the end, so negative
                // values shrink toward zero rather than wrap into 0–359.
                value = Math.Abs(value);
            do
            {
                if (value >= 360)
                    value -= 360;
            }
            while (value >= 360) ;

            m_Heading = value * baseHeading;
            }
        }

        /// <summary>
        /// 定位质量
        /// </summary>
        public GNSSQuality Quality { get; set; }

        /// <summary>
        /// 纬度方向指示
        /// </summary>
        public char LatDir { get; set; }

        /// <summary>
        /// 经度方向指示
        /// </summary>
        public char LonDir { get; set; }

        #region 基类 ADPBaseStruct 重写

        /// <summary>
        /// 分析与解压数据
        /// </summary>
        /// <returns></returns>
        public override bool Analysis()
        {
            // The base class must accept the buffer first; its failure is passed straight on as
            // false.
            if (!base.Analysis())
                return false;

            try
            {
                // Any exception in this block, such as a buffer shorter than the offsets read
                // below, is caught and reported as false.
                if (BitConverter.ToInt16(this.Data, 0) == 8226)
                {
                    short type = -1;
                    int FrameLength = -1;
                    bool IsSucceedAnalysis = false;

                    // Layout after the header: type code at bytes 2–3, sentence length at 4–5,
                    // time difference as a double at 6–13, then the sentence text starting at byte
                    // 14.
                    type = BitConverter.ToInt16(this.Data, 2);
                    FrameLength = BitConverter.ToInt16(this.Data, 4);
                    TimeDifference = BitConverter.ToDouble(this.Data, 6);
                    Message = UTF8Encoding.ASCII.GetString(this.Data, 6 + 8, FrameLength);

                    // Type is set before the sentence is parsed, so it is filled in even when
                    // GetGNSS returns false.
                    Type = NormalizeType(type);
                    IsSucceedAnalysis = GetGNSS(Message);

                    return IsSucceedAnalysis;
                }
                else
                    return false;
            }
            catch
            {
                return false;
            }
        }

        #endregion

        #region GNSS

        /// <summary>
        /// 获取 GNSS 内容
        /// </summary>
        /// <param name="content"></param>
        public bool GetGNSS(string content)
        {
            try
            {
                // A sentence carrying '*' passes only when DataVerification accepts it, and
                // DataVerification accepts text containing "!AIVDM" or starting with '$'. Sentences
                // without '*' skip verification.
                if (content.Contains('*') && !DataVerification(content))
                    return false;

                // GGA branch: fields are read by fixed comma position, with field 1 time, 2–3
                // latitude and hemisphere, 4–5 longitude and hemisphere, 6 quality, 7 satellites,
                // 9 altitude and 11 geoid separation.
                if (content.StartsWith("$GPGGA") || content.StartsWith("$GNGGA") || content.StartsWith("$BDGGA"))
                {
                    var gnggasz = default(string[]);

                    if (content.Contains(','))
                        gnggasz = content.Split(',');
                    else if (gnggasz == null || gnggasz.Length < 10)
                        return false;

                    //Time
                    if (gnggasz[1] != "")
                    {
                        // "123519.00" becomes "12:35:19.00"; a time-only string gets its date part
                        // from DateTime.Parse's default.
                        string timehms = gnggasz[1].Insert(2, ":").Insert(5, ":");
                        Time = DateTime.Parse(timehms);

                        #region 纬度
                        var rawLat = gnggasz[2];
                        if (!string.IsNullOrEmpty(rawLat))
                        {
                            if (rawLat.Contains("."))
                            {
                                // Latitude arrives as ddmm.mmmm: "3015.5000" gives 30 + 15.5/60 =
                                // 30.2583 degrees. The hemisphere letter is kept apart in LatDir,
                                // so the value is never negative here.
                                double LDu = double.Parse(rawLat.Substring(0, 2), System.Globalization.CultureInfo.InvariantCulture);
                                double LM = double.Parse(rawLat.Substring(2), System.Globalization.CultureInfo.InvariantCulture);

                                Latitude = LDu + LM / 60.0;
                            }
                        }
                        #endregion

                        #region 经度
                        var rawLon = gnggasz[4];
                        if (!string.IsNullOrEmpty(rawLon))
                        {
                            if (rawLon.Contains("."))
                            {
                                // Longitude uses three degree digits: "12030.0000" gives 120 +
                                // 30/60 = 120.5 degrees.
                                double LDu = double.Parse(rawLon.Substring(0, 3), System.Globalization.CultureInfo.InvariantCulture);
                                double LM = double.Parse(rawLon.Substring(3), System.Globalization.CultureInfo.InvariantCulture);
                                Longitude = LDu + LM / 60.0;
                            }
                        }
                        #endregion

                        // These three use int.Parse and double.Parse, so an empty or malformed
                        // field throws and GetGNSS returns false after the fields above were
                        // already set.
                        Quality = (GNSSQuality)int.Parse(gnggasz[6], System.Globalization.CultureInfo.InvariantCulture);
                        SatellitesNumber = int.Parse(gnggasz[7], System.Globalization.CultureInfo.InvariantCulture);
                        Altitude = double.Parse(gnggasz[9], System.Globalization.CultureInfo.InvariantCulture);

                        // TryParse is used here so an empty separation field leaves the previous
                        // GeoidSeparation in place.
                        if (double.TryParse(gnggasz[11], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var geoSep))
                        {
                            GeoidSeparation = geoSep;
                        }

                        // Reading index 0 throws on an empty hemisphere field; the outer catch
                        // then returns false.
                        LatDir = gnggasz[3][0];
                        LonDir = gnggasz[5][0];
                    }

                    return true;
                }
                else if (content.StartsWith("$GPVTG") || content.StartsWith("$GNVTG") || content.StartsWith("$BDVTG"))
                {
                    var fmprmcs = default(string[]);

                    if (content.Contains(','))
                        fmprmcs = content.Split(',');

                    if (fmprmcs != null && fmprmcs.Length >= 8)
                    {
                        // All three fields must parse with the current culture before any is
                        // assigned; if one fails, none of the three is updated.
                        if (float.TryParse(fmprmcs[1], out float fmpMotionAngle) &&
                            float.TryParse(fmprmcs[5], out float fmpGSkn) &&
                            float.TryParse(fmprmcs[7], out float fmpGSKmh))
                        {

                            MotionAngle = fmpMotionAngle;
                            GroundSpeed_kn = fmpGSkn;
                            GroundSpeed_kmh = fmpGSKmh;
                        }
                    }
                    // The VTG branch reports success even when the fields were too few or did not
                    // parse.
                    return true;
                }
                else if (content.StartsWith("$GPHDT") || content.StartsWith("$GNHDT") || content.StartsWith("$GAHRS") || content.StartsWith("$BDHDT"))
                {
                    var hdt = default(string[]);

                    if (content.Contains(','))
                        hdt = content.Split(',');

                    if (hdt != null && hdt.Length >= 2)
                    {
                        try
                        {
                            // $GAHRS sentences are read the same way as HDT, taking the heading
                            // from field 1.
                            Heading = Convert.ToSingle(hdt[1]);
                        }
                        catch
                        {
                            // An unreadable heading field sets Heading to 0 instead of keeping the
                            // previous value.
                            Heading = 0;
                        }
                    }
                    return true;
                }

                return false;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return false;
            }
        }

        /// <summary>
        /// 规范化 NMEA 消息类型
        /// </summary>
        /// <param name="rawType"></param>
        /// <returns></returns>
        private NMEAType NormalizeType(short rawType)
        {
            // Codes 204, 205 and 207 map explicitly; any other code is cast straight to NMEAType,
            // even when no member has that value.
            switch (rawType)
            {
                case 204:
                    return NMEAType.OuterGGA;
                case 205:
                    return NMEAType.OuterVTG;
                case 207:
                    return NMEAType.OuterHDT;
                default:
                    return (NMEAType)rawType;
            }
        }

        /// <summary>
        /// 验证numer
        /// </summary>
        /// <param name="Message"></param>
        /// <returns></returns>
        private bool DataVerification(string Message)
        {
            string[] arry = default(string[]);

            // Returns false unless the text has exactly one '*' and the two characters after it
            // equal the computed checksum.
            if (Message.Contains("!AIVDM") || Message.StartsWith("$"))
            {
                //分解数据
                arry = Message.Split('*');

                //验证数量
                if (arry.Length != 2)
                    return false;

                string YZCalcStr = default(string);
                string YZ = default(string);

                // The checksum covers everything after the first character up to the '*', so the
                // leading '$' or '!' is excluded.
                if (arry[0].Contains("!AIVDM") || arry[0].StartsWith("$"))
                    YZCalcStr = arry[0].Substring(1, arry[0].Length - 1);
                else
                    return false;

                // Only the first two characters after '*' are compared, so a trailing CR/LF does
                // not matter. The comparison is case-sensitive, and GetCheckNum produces
                // upper-case hex.
                YZ = arry[1].Length >= 2 ? arry[1].Substring(0, 2) : arry[1];

                // "$*hh" leaves an empty string here, and GetCheckNum then throws on buf[0];
                // GetGNSS catches that and returns false.
                if (GetCheckNum(Encoding.Default.GetBytes(YZCalcStr)).Equals(YZ))
                    return true;
                else
                    return false;
            }
            else
                return false;
        }

        /// <summary>
        /// 获取 检查 Number
        /// </summary>
        /// <param name="buf"></param>
        public string GetCheckNum(byte[] buf)
        {
            // XORs all bytes together, e.g. 0x41 ^ 0x42 = 0x03, which is returned as "03".
            int len = buf.Length;
            byte sum = buf[0];

            for (int i = 1; i < len; i++)
            {
                sum = (byte)(sum ^ buf[i]);
            }
            // Always two upper-case hex digits, matching the form DataVerification compares
            // against.
            return sum.ToString("X2");
        }

#endregion

        /// <summary>
        /// 克隆
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // Private setters are reachable here because the copy is of the same class.
            var tmp = new ADPDS_GNSS();

            tmp.GroundSpeed_kn = GroundSpeed_kn;
            tmp.GeoidSeparation = GeoidSeparation;
            // The raw buffer is cloned so the copy and the original do not share one array.
            if (Data != null)
                tmp.Data = (byte[])Data.Clone();
            tmp.TimeDifference = TimeDifference;
            tmp.MotionAngle = MotionAngle;
            tmp.Altitude = Altitude;
            tmp.Time = Time;
            tmp.GroundSpeed_kmh = GroundSpeed_kmh;
            tmp.Type = Type;
            tmp.LatDir = LatDir;
            tmp.LonDir = LonDir;
            tmp.Longitude = Longitude;
            tmp.Latitude = Latitude;
            tmp.Quality = Quality;
            tmp.SatellitesNumber = SatellitesNumber;
            // Heading goes back through its setter; the stored value is already reduced, so it
            // comes out unchanged.
            tmp.Heading = Heading;
            tmp.Message = Message;

            return tmp;
        }

        /// <summary>
        /// 判断是否为时间格式的字符串
        /// </summary>
        /// <param name="timeStr">待判断的字符串</param>
        /// <returns></returns>
        public bool isTimeFormat(string timeStr)
        {
            // Expects "HH:MM:SS"; only length and the three digit pairs are checked, so any
            // characters at positions 2 and 5 pass.
            if (timeStr.Count<char>() != 8)
                return false;

            double hour, minute, second;
            hour = minute = second = 0;

            try
            {
                hour = int.Parse(timeStr.Substring(0, 2));
                if (hour < 0 || hour > 23)
                    return false;

                // Minutes and seconds are read from positions 3 and 6, skipping the separator
                // characters.
                minute = int.Parse(timeStr.Substring(3, 2));
                if (minute < 0 || minute > 59)
                    return false;

                second = int.Parse(timeStr.Substring(6, 2));
                if (second < 0 || second > 59)
                    return false;

                return true;
            }
            catch (Exception e)
            {
                // A digit pair that int.Parse rejects lands here and gives false.
                Console.WriteLine(e.Message);
                return false;
            }
        }
    }
}
