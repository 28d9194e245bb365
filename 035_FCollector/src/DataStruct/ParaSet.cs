/*
 * ParaSet holds a set of flow-calculation settings as a sequentially laid out struct, packed on 8
 * bytes, with fixed-size inline float arrays for marshalling. An instance can be built in three
 * ways: from built-in defaults, from every value passed explicitly, or by decoding a byte buffer
 * at fixed offsets. The decoder needs a fixed leading block and treats later fields as optional,
 * filling them with defaults when the buffer ends early. Struct assignment copies only the array
 * references, so Clone is the way to get a copy whose Dist, Alpha and MB_VMean arrays are not
 * shared.
 */
using System;
using System.Runtime.InteropServices;

namespace FCollector.DataStruct
{
    /// <summary>
    /// 流量计算设置数据
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct ParaSet : ICloneable
    {
        public int Topmethod;
        public int Btmmethod;
        public int Deltopcell;
        public int Delbtmcell;
        public int Badline;
        public int Sidenum;
        public int Sectarea;
        public int Leftstart;
        public int Boatthree;
        public int Waterthree;
        public int Depthfilter;
        public int Weighdepth;
        public int Btmfltrdep;
        public int Reference;
        public int Gpsmethod;
        public float Dadcp;
        public float Angle;
        /// <summary>
        /// The marshaller writes these two floats inline in the native layout rather than as a
        /// pointer, so the array is expected to hold two elements.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public float[] Dist;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public float[] Alpha;
        public float Boaterror;
        public float Watererror;
        public float Boatup;
        public float Waterup;
        public float Fishstr;
        public float GPSoffset;
        public double CoeffTop;
        public double CoeffBtm;
        public int ExternalFlag;
        public int KPFlag;
        public int DepthFlag;
        public int GGA_Exist;
        public int MB_Flag;
        public int MB_Method;
        public int MB_VMean_Method;
        /// <summary>
        /// As with Dist and Alpha, these four floats are marshalled inline, so the array is
        /// expected to hold four elements.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public float[] MB_VMean;
        /// <summary>
        /// 数据初始化
        /// </summary>
        public ParaSet(bool flag)
        {
            // The flag value is never read; the parameter only selects this overload. Using
            // default(ParaSet) instead would leave Dist, Alpha and MB_VMean null.
            Topmethod = 0;
            Btmmethod = 0;
            Deltopcell = 0;
            Delbtmcell = 0;
            Badline = 0;
            Sidenum = 10;
            Sectarea = 2; 
            Leftstart = 1;
            Boatthree = 1;
            Waterthree = 1;
            Weighdepth = 1; 
            Btmfltrdep = 1;
            Reference = 0;
            Gpsmethod = 1;
            Depthfilter = 1;
            Dadcp = 0;
            // Each instance gets its own new arrays here, so two default-built values do not share
            // storage.
            Dist = new float[] { 10, 10 };
            Alpha = new float[] { 0.3535f, 0.3535f };
            Boaterror = 1.0000f;
            Watererror = 1.0668f;
            Boatup = 0.5f;
            Waterup = 1.0f;
            Fishstr = 50;
            CoeffTop = 0.1667;
            CoeffBtm = 0.1667;
            Sectarea = 2;
            Angle = 0;
            GPSoffset = 0;
            ExternalFlag = 0;
            KPFlag = 0;
            DepthFlag = 0;
            GGA_Exist = 0;
            MB_Flag = 0;
            MB_Method = 2;
            MB_VMean_Method = 1;
            MB_VMean = new float[4];
        }
        /// <summary>
        /// 流量计算参数初始化构造函数
        /// </summary>
        public ParaSet(int topmethod, int btmmethod, int deltopcell, int delbtmcell, int badline, int sidenum, int sectarea, int leftstart, int boatthree, int waterthree, int depthfilter, int weighdepth, int btmfltrdep, int reference, int gpsmethod, float dadcp, float angle, float[] dist, float[] alpha, float boaterror, float watererror, float boatup, float waterup, float fishstr, float gpsOffset, double coefftop, double coeffbtm, int externalFlag, int kpFlag, int depthflag, int ggaExist, int mbFlag, int mbMethod, int mbVMeanMethod, float[] mbVMean)
        {
            // The arrays are stored by reference with no copy and no length or null check. Later
            // changes the caller makes to dist, alpha or mbVMean therefore show through this
            // struct. Lengths other than 2, 2 and 4 do not match the marshalling sizes.
            Topmethod = topmethod;
            Btmmethod = btmmethod;
            Deltopcell = deltopcell;
            Delbtmcell = delbtmcell;
            Badline = badline;
            Sidenum = sidenum;
            Sectarea = sectarea;
            Leftstart = leftstart;
            Boatthree = boatthree;
            Waterthree = waterthree;
            Weighdepth = weighdepth;
            Btmfltrdep = btmfltrdep;
            Reference = reference;
            Gpsmethod = gpsmethod;
            Depthfilter = depthfilter;
            Dadcp = dadcp;
            Dist = dist;
            Alpha = alpha;
            Boaterror = boaterror;
            Watererror = watererror;
            Boatup = boatup;
            Waterup = waterup;
            Fishstr = fishstr;
            CoeffTop = coefftop;
            CoeffBtm = coeffbtm;
            Sectarea = sectarea;
            Angle = angle;
            GPSoffset = gpsOffset;
            ExternalFlag = externalFlag;
            KPFlag = kpFlag;
            DepthFlag = depthflag;
            GGA_Exist = ggaExist;
            MB_Flag = mbFlag;
            MB_Method = mbMethod;
            MB_VMean_Method = mbVMeanMethod;
            MB_VMean = mbVMean;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public ParaSet(byte[] para)
        {
            // The buffer is decoded with BitConverter, so it uses the machine's byte order. The
            // field order differs from the declaration order: Depthfilter follows Gpsmethod, and
            // Sectarea follows CoeffBtm. The offsets below therefore define the format, not the
            // struct layout. The fourteen leading ints take bytes 0 to 55, Dadcp is at 56 and
            // Fishstr at 92. CoeffTop and CoeffBtm are at 96 and 104, and ExternalFlag ends at
            // byte 128. A null buffer or one shorter than 128 bytes throws, which sends control to
            // the catch block.
            try
            {
                int i = 0;
                Topmethod = BitConverter.ToInt32(para, i);
                i += 4;
                Btmmethod = BitConverter.ToInt32(para, i);
                i += 4;
                Deltopcell = BitConverter.ToInt32(para, i);
                i += 4;
                Delbtmcell = BitConverter.ToInt32(para, i);
                i += 4;
                Badline = BitConverter.ToInt32(para, i);
                i += 4;
                Sidenum = BitConverter.ToInt32(para, i);
                i += 4;
                Leftstart = BitConverter.ToInt32(para, i);
                i += 4;
                Boatthree = BitConverter.ToInt32(para, i);
                i += 4;
                Waterthree = BitConverter.ToInt32(para, i);
                i += 4;
                Weighdepth = BitConverter.ToInt32(para, i);
                i += 4;
                Btmfltrdep = BitConverter.ToInt32(para, i);
                i += 4;
                Reference = BitConverter.ToInt32(para, i);
                i += 4;
                Gpsmethod = BitConverter.ToInt32(para, i);
                i += 4;
                Depthfilter = BitConverter.ToInt32(para, i);
                i += 4;
                Dadcp = BitConverter.ToSingle(para, i);
                i += 4;
                // The array is created with its default contents first, because a struct
                // constructor must have the array before its elements can be set from the buffer.
                Dist = new float[] { 10, 10 };
                Dist[0] = BitConverter.ToSingle(para, i);
                i += 4;
                Dist[1] = BitConverter.ToSingle(para, i);
                i += 4;
                Alpha = new float[] { 0.3535f, 0.3535f };
                Alpha[0] = BitConverter.ToSingle(para, i);
                i += 4;
                Alpha[1] = BitConverter.ToSingle(para, i);
                i += 4;
                Boaterror = BitConverter.ToSingle(para, i);
                i += 4;
                Watererror = BitConverter.ToSingle(para, i);
                i += 4;
                Boatup = BitConverter.ToSingle(para, i);
                i += 4;
                Waterup = BitConverter.ToSingle(para, i);
                i += 4;
                Fishstr = BitConverter.ToSingle(para, i);
                i += 4;
                CoeffTop = BitConverter.ToDouble(para, i);
                i += 8;
                CoeffBtm = BitConverter.ToDouble(para, i);
                i += 8;
                Sectarea = BitConverter.ToInt32(para, i);
                i += 4;
                Angle = BitConverter.ToSingle(para, i);
                i += 4;
                GPSoffset = BitConverter.ToSingle(para, i);
                i += 4;
                ExternalFlag = BitConverter.ToInt32(para, i);
                i += 4;
                // From here on, each field is read only if four more bytes remain. Otherwise it
                // takes the same default as the flag constructor. For example, a 136-byte buffer
                // supplies KPFlag at 128 and DepthFlag at 132. GGA_Exist and MB_Flag then become
                // 0, MB_Method becomes 2 and MB_VMean_Method becomes 1.
                if (para.Length >= i + 4)
                {
                    KPFlag = BitConverter.ToInt32(para, i);
                    i += 4;
                }
                else
                {
                    KPFlag = 0;
                }
                if (para.Length >= i + 4)
                {
                    DepthFlag = BitConverter.ToInt32(para, i);
                    i += 4;
                }
                else
                {
                    DepthFlag = 0;
                }
                if (para.Length >= i + 4)
                {
                    GGA_Exist = BitConverter.ToInt32(para, i);
                    i += 4;
                }
                else
                {
                    GGA_Exist = 0;
                }
                if (para.Length >= i + 4)
                {
                    MB_Flag = BitConverter.ToInt32(para, i);
                    i += 4;
                }
                else
                {
                    MB_Flag = 0;
                }
                // MB_Method sits at offset 144 and MB_VMean_Method at 148 in a full buffer. Their
                // defaults are 2 and 1, not 0.
                if (para.Length >= i + 4)
                {
                    MB_Method = BitConverter.ToInt32(para, i);
                    i = i + 4;
                }
                else
                {
                    MB_Method = 2;
                }
                if (para.Length >= i + 4)
                {
                    MB_VMean_Method = BitConverter.ToInt32(para, i);
                    i = i + 4;
                }
                else
                {
                    MB_VMean_Method = 1;
                }
                // The array starts zeroed and is filled one element at a time from offsets 152,
                // 156, 160 and 164. A buffer that ends inside this range leaves the remaining
                // entries at 0. A full record is 168 bytes; any extra bytes, or a tail shorter
                // than four bytes, are ignored.
                MB_VMean = new float[4];
                if (para.Length >= i + 4)
                {
                    MB_VMean[0] = BitConverter.ToSingle(para, i);
                    i += 4;
                }
                if (para.Length >= i + 4)
                {
                    MB_VMean[1] = BitConverter.ToSingle(para, i);
                    i += 4;
                }
                if (para.Length >= i + 4)
                {
                    MB_VMean[2] = BitConverter.ToSingle(para, i);
                    i += 4;
                }
                if (para.Length >= i + 4)
                {
                    MB_VMean[3] = BitConverter.ToSingle(para, i);
                    i = i + 4;
                }
            }
            catch (Exception ex)
            {
                // Every field is reassigned, so values already decoded before the failure are
                // discarded and the struct ends fully defined. Sidenum is set to 0 here, whereas
                // the flag constructor sets it to 10; all other values match that constructor.
                Topmethod = 0;
                Btmmethod = 0;
                Deltopcell = 0;
                Delbtmcell = 0;
                Badline = 0;
                Sidenum = 0;
                Leftstart = 1;
                Boatthree = 1;
                Waterthree = 1;
                Weighdepth = 1;
                Btmfltrdep = 1;
                Reference = 0;
                Gpsmethod = 1;
                Depthfilter = 1;
                Dadcp = 0;
                Dist = new float[] { 10, 10 };
                Alpha = new float[] { 0.3535f, 0.3535f };
                Boaterror = 1.0000f;
                Watererror = 1.0668f;
                Boatup = 0.5f;
                Waterup = 1.0f;
                Fishstr = 50;
                CoeffTop = 0.1667;
                CoeffBtm = 0.1667;
                Sectarea = 2;
                Angle = 0;
                GPSoffset = 0;
                ExternalFlag = 0;
                KPFlag = 0;
                DepthFlag = 0;
                GGA_Exist = 0;
                MB_Flag = 0;
                MB_Method = 2;
                MB_VMean_Method = 1;
                MB_VMean = new float[4];
                // The exception is only written to the console and not rethrown. A caller gets a
                // defaulted ParaSet and cannot tell it apart from decoded data.
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// 克隆参数
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // The clone starts from the flag-constructor defaults, so a source array that is null
            // or of the wrong length leaves the clone with its own default array. The clone never
            // shares the source's array.
            ParaSet para = new ParaSet(true);
            para.Topmethod = Topmethod;
            para.Btmmethod = Btmmethod;
            para.Deltopcell = Deltopcell;
            para.Delbtmcell = Delbtmcell;
            para.Badline = Badline;
            para.Sidenum = Sidenum;
            para.Sectarea = Sectarea;
            para.Leftstart = Leftstart;
            para.Boatthree = Boatthree;
            para.Waterthree = Waterthree;
            para.Weighdepth = Weighdepth;
            para.Btmfltrdep = Btmfltrdep;
            para.Reference = Reference;
            para.Gpsmethod = Gpsmethod;
            para.Depthfilter = Depthfilter;
            para.Dadcp = Dadcp;
            // Dist is copied into a new array only when it has exactly two elements. Otherwise the
            // clone keeps the default {10, 10}.
            if (Dist != null)
            {
                if (Dist.Length == 2)
                    para.Dist = new float[2] { Dist[0], Dist[1] };
            }
            // The same rule applies to Alpha: with a length other than 2, the clone keeps {0.3535,
            // 0.3535}.
            if (Alpha != null)
            {
                if (Alpha.Length == 2)
                    para.Alpha = new float[2] { Alpha[0], Alpha[1] };
            }
            para.Boaterror = Boaterror;
            para.Watererror = Watererror;
            para.Boatup = Boatup;
            para.Waterup = Waterup;
            para.Fishstr = Fishstr;
            para.CoeffTop = CoeffTop;
            para.CoeffBtm = CoeffBtm;
            para.Sectarea = Sectarea;
            para.Angle = Angle;
            para.GPSoffset = GPSoffset;
            para.ExternalFlag = ExternalFlag;
            para.KPFlag = KPFlag;
            para.DepthFlag = DepthFlag;
            para.GGA_Exist = GGA_Exist;
            para.MB_Flag = MB_Flag;
            para.MB_Method = MB_Method;
            para.MB_VMean_Method = MB_VMean_Method;
            // MB_VMean is copied only when it holds exactly four values. Otherwise the clone keeps
            // an all-zero array of four.
            if (MB_VMean != null)
            {
                if (MB_VMean.Length == 4)
                    para.MB_VMean = new float[] { MB_VMean[0], MB_VMean[1], MB_VMean[2], MB_VMean[3] };
            }
            // The struct is boxed to satisfy ICloneable, so callers must unbox it back to ParaSet.
            return para;
        }
    }
}
