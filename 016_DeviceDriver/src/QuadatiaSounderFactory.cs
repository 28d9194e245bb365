/*
 * Picks the parser that decodes a sounder's byte stream for each message type and wraps it in a
 * QuadatiaSounder. The user-defined format also needs its parameters, which are loaded from a
 * binary file in the user format directory. ReadUserParams and WriteUserParams share one layout:
 * three byte-length-prefixed sections (UTF-16 name, frame header bytes, frame end bytes), then ten
 * single bytes for the data type, the unit and the high and low index fields. Any change to the
 * field order must be made in both methods together, or saved files will be read back into the
 * wrong fields.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using HCollector.DataSturct;
using Collector;
using System.Runtime.CompilerServices;


namespace DeviceDriver
{
    /// <summary>
    /// Maps each sounder message type to the parser that decodes its stream and wraps it in a
    /// QuadatiaSounder. Several types share ProtocolQuadatiaSounder or the base ProtocolSounder.
    /// </summary>
    public static class QuadatiaSounderFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static QuadatiaSounder CreateQuadatiaSounder(HCollector.DataSturct.SounderMessageType msgType)
        {
            // Every branch, including default, assigns protocol, so the QuadatiaSounder always
            // receives a parser instance.
            ProtocolSounder protocol;

            switch (msgType)
            {
                case SounderMessageType.Confirm:
                    protocol = new ProtocolQuadatiaSounder();
                    break;
                case SounderMessageType.EA400:
                    protocol = new SounderDriver.ProtocolEA440();
                    break;
                case SounderMessageType.HD3235:
                    protocol = new ProtocolQuadatiaSounder();
                    break;
                case SounderMessageType.HD370:
                    protocol = new ProtocolQuadatiaSounder();
                    break;
                case SounderMessageType.SdeGps:
                    protocol = new ProtocolSouthSDE();
                    break;
                case SounderMessageType.Bathy500DF:
                    protocol = new ProtocolBathy500DF();
                    break;
                // UserFormat is the only case that needs extra setup: its parameters are read from
                // disk before the parser is wrapped.
                case SounderMessageType.UserFormat:
                    protocol = new SounderDriver.ProtocolUserDefined();
                    (protocol as SounderDriver.ProtocolUserDefined).SounderParams = ReadUserParams();
                    break;
                case SounderMessageType.ESea_206:
                    protocol = new ProtocolESea_206();
                    break;
                case SounderMessageType.Deso25:
                    protocol = new ProtocolDeso25();
                    break;
                case SounderMessageType.EA400P:
                    protocol = new ProtocolSounder();
                    break;
                case SounderMessageType.Knudsen320M:
                    protocol = new ProtocolKnudsen_320M();
                    break;
                case SounderMessageType.Sdh13D:
                    protocol = new ProtocolSdh13D();
                    break;
                case SounderMessageType.OdomEchoTrac:
                    protocol = new ProtocolOdomEchoTrac();
                    break;
                case SounderMessageType.DS200:
                    protocol = new SounderDriver.ProtocolDS200();
                    break;
                // HydroMap, EA400P and any unlisted type fall back to the base ProtocolSounder.
                case SounderMessageType.HydroMap:
                    protocol = new ProtocolSounder();
                    break;
                default:
                    protocol = new ProtocolSounder();
                    break;

            }
            return new QuadatiaSounder(protocol);
        }
        /// <summary>
        /// 读取用户解析库，存在文件夹，没有则返回空值
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SounderDriver.UserDefinedParams ReadUserParams()
        {
            // The same path is built in WriteUserParams, so both methods always work on the same
            // file.
            string path = HiMaxSys.UserFormatDirectoy + "\\UserSounderFormat.ini";

            SounderDriver.UserDefinedParams pam = default(SounderDriver.UserDefinedParams);
            try
            {
                // OpenOrCreate creates a missing file empty, so the first ReadByte reaches end of
                // stream and throws; the catch swallows that, and pam is returned as it stood.
                using (FileStream fs = new FileStream(path, FileMode.OpenOrCreate))
                {
                    using (BinaryReader r = new BinaryReader(fs))
                    {
                        // Each length prefix is a single byte, so a section holds at most 255
                        // bytes; for the name that is at most 127 UTF-16 characters. For example,
                        // the name "AB" is stored as the byte 4 followed by four bytes.
                        int len = r.ReadByte();
                        byte[] bufs;

                        if (len > 0)
                        {
                            bufs = r.ReadBytes(len);
                            pam.Name = Encoding.Unicode.GetString(bufs);
                        }
                        else
                        {
                            // A zero prefix yields an empty string rather than null.
                            pam.Name = string.Empty;
                        }

                        len = r.ReadByte();
                        if (len > 0)
                        {
                            pam._dataHead = r.ReadBytes(len);
                        }
                        else
                        {
                            // Empty sections become zero-length arrays, so the fields are non-null
                            // whenever this point is reached.
                            pam._dataHead = new byte[0];
                        }

                        len = r.ReadByte();
                        if (len > 0)
                        {
                            pam._dataEnd = r.ReadBytes(len);
                        }
                        else
                        {
                            pam._dataEnd = new byte[0];
                        }

                        // After the three variable sections come ten fixed one-byte fields, read
                        // in exactly the order WriteUserParams writes them.
                        pam._dataType = (SounderInfo.SounderDataType)r.ReadByte();
                        pam._dataUnit = r.ReadByte();

                        pam._indexHighError = r.ReadByte();
                        pam._indexHighBegin = r.ReadByte();
                        pam._indexHighLenth = r.ReadByte();
                        pam._highError = r.ReadByte();

                        pam._indexLowError = r.ReadByte();
                        pam._indexLowBegin = r.ReadByte();
                        pam._indexLowLenth = r.ReadByte();
                        pam._lowError = r.ReadByte();
                    }
                }
            }
            catch
            {
            }

            // If any read failed, the fields read before the failure keep their values and the
            // rest stay at their defaults.
            return pam;
        }
        /// <summary>
        /// 保存用户编辑的解析库
        /// </summary>
        /// <param name="pam"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteUserParams(SounderDriver.UserDefinedParams pam)
        {
            string path = HiMaxSys.UserFormatDirectoy + "\\UserSounderFormat.ini";

            List<byte> lst = new List<byte>();
            // Encoding.Unicode is UTF-16 little-endian, two bytes per character, matching the
            // decoding in ReadUserParams.
            byte[] buff = Encoding.Unicode.GetBytes(pam.Name);//把名称转换为字节数组

            // Each section is written as a one-byte length followed by its bytes, the layout
            // ReadUserParams expects.
            lst.Add((byte)buff.Length);
            if (buff.Length > 0)
            {
                lst.AddRange(buff);
            }

            lst.Add((byte)pam._dataHead.Length);
            if (pam._dataHead.Length > 0)
            {
                lst.AddRange(pam._dataHead);
            }

            lst.Add((byte)pam._dataEnd.Length);
            if (pam._dataEnd.Length > 0)
            {
                lst.AddRange(pam._dataEnd);
            }

            // The enum is stored as one byte and cast back to SounderInfo.SounderDataType when
            // read.
            lst.Add((byte)pam._dataType);
            lst.Add(pam._dataUnit);

            lst.Add(pam._indexHighError);
            lst.Add(pam._indexHighBegin);
            lst.Add(pam._indexHighLenth);
            lst.Add(pam._highError);

            lst.Add(pam._indexLowError);
            lst.Add(pam._indexLowBegin);
            lst.Add(pam._indexLowLenth);
            lst.Add(pam._lowError);

            // WriteAllBytes replaces the whole file, so no bytes from an earlier, longer save are
            // left behind.
            File.WriteAllBytes(path, lst.ToArray());
        }
    }
}
