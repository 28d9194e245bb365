/*
 * Plain data types that carry measurement settings, station details, averaging options, control
 * points and per-group output records, plus constants and a single shared settings object.
 * ParaSetting keeps its control points as a list of brateZaPoint and sizes DepthRange from
 * ConstParam.RANGE. DataOutPut gathers PostResultData rows. brateZaSys embeds a StationParam.
 * default(T) leaves strings and lists null, so the structs offer bool-flag constructors that fill
 * them in, and callers must use those constructors to get empty values instead of nulls.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace iPCollector.DataStruct
{
    /// <summary>
    /// Sequential layout with Pack=8 ties the marshalled layout to source order, so reordering or
    /// inserting fields here changes the binary layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=8)]
    public struct ParaSetting
    {
        public float Draught;
        public int Installation;
        public int Measurement;
        public int Reference;
        public int ReferHeading;
        public float Declination;
        public float MaxVerVel;
        public int LowCorr;
        public int LowCorrBtm;
        public float MaxErrVel;
        public int ThreeBeam;
        public int Pressure;
        public float WaterMaxVel;
        public float BtmMaxVel;
        public int DelBeam;
        public int bDelBeam;
        /// <summary>
        /// SizeConst 2 is the same count as ConstParam.RANGE, which the constructor uses to
        /// allocate this array, so the two values must be changed together.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=2)]
        public float[] DepthRange;
        public int[] DepthFilter;
        public float BtmErrVel;
        public int DepthSelect;
        public int InsDisType;
        public int DataColWay;
        public bool UseCtrlPoint;
        public List<brateZaPoint> CtrlPoints;
        public float CtrlRange;
        public int CoordType;
        public bool FixedPoint;
        public float CompassOffSet;
        public uint IsEstimate;
        public int Badline;

        /// <summary>
        /// The flag is ignored; the arrays and the control-point list start empty instead of null
        /// (DepthRange holds the 2 marshalled values, DepthFilter the 3 filter settings).
        /// </summary>
        public ParaSetting(bool flag)
        {
            DepthRange = new float[ConstParam.RANGE];
            DepthFilter = new int[3];
            CtrlPoints = new List<brateZaPoint>();
        }
    }

    /// <summary>
    /// RANGE sizes ParaSetting.DepthRange and must match the SizeConst on that field.
    /// </summary>
    public class ConstParam
    {
        public const int BEAMS = 4;
        public const int CELLCOUNT = 300;
        public const int MAXLENGTH = 8;
        public const int RANGE = 2;
    }

    public struct StationParam
    {
        public string StationName;
        public string StationNum;
        public string RiverName;
        public string Date;
        public string Number;
        public string Remark;

        /// <summary>
        /// The flag is ignored; every string starts empty rather than null, which is what
        /// default(StationParam) would leave.
        /// </summary>
        public StationParam(bool flag)
        {
            StationName = "";
            StationNum = "";
            RiverName = "";
            Date = "";
            Number = "";
            Remark = "";
        }
    }

    public struct DataOutPut
    {
        public string ReferVship;
        public string ReferHeading;
        public float Draught;
        public float HeadingAngle;
        public float TraDistance;
        public string LayerAvgRange;
        public List<PostResultData> resultData;

        /// <summary>
        /// The flag is ignored; the strings start empty, the numbers start at zero and resultData
        /// gets an empty list, so rows can be added at once without a null check.
        /// </summary>
        public DataOutPut(bool flag)
        {
            ReferVship = "";
            ReferHeading = "";
            Draught = 0f;
            HeadingAngle = 0f;
            TraDistance = 0f;
            LayerAvgRange = "";
            resultData = new List<PostResultData>();
        }
    }

    /// <summary>
    /// Because this is a class, each row in DataOutPut.resultData is a reference, so changing a row
    /// taken from the list changes the stored row too.
    /// </summary>
    public class PostResultData
    {
        public int DataGroupId;
        public System.DateTime ObserveTime;
        public float VelX0;
        public float VelX0_2;
        public float VelX0_4;
        public float VelX0_5;
        public float VelX0_6;
        public float VelX0_8;
        public float VelX;
        public float PingAvgVelX;
        public float VelY0;
        public float VelY0_2;
        public float VelY0_4;
        public float VelY0_5;
        public float VelY0_6;
        public float VelY0_8;
        public float VelY;
        public float PingAvgVelY;
        public float Vel0;
        public float Dir0;
        public float Vel0_2;
        public float Dir0_2;
        public float Vel0_4;
        public float Dir0_4;
        public float Vel0_5;
        public float Dir0_5;
        public float Vel0_6;
        public float Dir0_6;
        public float Vel0_8;
        public float Dir0_8;
        public float Vel;
        public float Dir;
        public float PingAvgVel;
        public float PingAvgDir;
        public float WaterDepth;
        public string Latitude;
        public string Longitude;
        public float ShipVel;
        public float ShipDir;
    }

    public struct ExtractSetting
    {
        public int CacuType;
        public int AvgStyle;
        public int PingNum;
        public double TimeNum;
        public int TimeStyle;
        public bool IsCheckHour;
        public bool isDefault;

        /// <summary>
        /// Unlike default(ExtractSetting), which gives zeros and isDefault false, this sets PingNum
        /// to 1, TimeNum to 1.0, TimeStyle to 1 and isDefault to true, so the two ways of creating
        /// the struct give different values.
        /// </summary>
        public ExtractSetting(bool flag)
        {
            CacuType = 0;
            AvgStyle = 0;
            PingNum = 1;
            TimeNum = 1.0;
            TimeStyle = 1;
            IsCheckHour = false;
            isDefault = true;
        }
    }

    public struct AvgSetting
    {
        public int AvgStyle;
        public int PingNum;
        public double TimeNum;
        public int TimeStyle;
        public bool IsCheckHour;
        public int RangeStyle;
        public double StartRange;
        public double EndRange;
        public bool isDefault;
        public int LayerNum;

        /// <summary>
        /// As in ExtractSetting, the defaults are PingNum 1, TimeNum 1.0, TimeStyle 1, LayerNum 1
        /// and isDefault true, with StartRange and EndRange both 0.0.
        /// </summary>
        public AvgSetting(bool flag)
        {
            AvgStyle = 0;
            PingNum = 1;
            TimeNum = 1.0;
            TimeStyle = 1;
            IsCheckHour = false;
            RangeStyle = 0;
            StartRange = 0.0;
            EndRange = 0.0;
            isDefault = true;
            LayerNum = 1;
        }
    }

    /// <summary>
    /// As a struct, an element read from List&lt;brateZaPoint&gt; through the indexer is a copy, so
    /// editing it means assigning the changed value back to that index.
    /// </summary>
    public struct brateZaPoint
    {
        public double B;
        public double L;
        public double H;
        public double x;
        public double y;
        public double h;
        public double X;
        public double Y;
        public double Z;
        public double E;
        public double N;
        public double U;
        public string PointName;
        public bool IsSelect;

        /// <summary>
        /// The flag is ignored; calling this constructor instead of default(brateZaPoint) gives an
        /// empty PointName rather than null and sets IsSelect to true.
        /// </summary>
        public brateZaPoint(bool init = true)
        {
            B = 0.0;
            L = 0.0;
            H = 0.0;
            x = 0.0;
            y = 0.0;
            h = 0.0;
            X = 0.0;
            Y = 0.0;
            Z = 0.0;
            E = 0.0;
            N = 0.0;
            U = 0.0;
            PointName = "";
            IsSelect = true;
        }

        /// <summary>
        /// The struct is boxed as object, so callers must cast back to brateZaPoint; PointName is a
        /// shared string reference, not a new string.
        /// </summary>
        public object Clone()
        {
            // The copy starts from default and then copies all fourteen fields one by one, so a
            // field added to the struct must also be copied here or the clone will hold its
            // default value.
            brateZaPoint point = default(brateZaPoint);
            point.B = this.B;
            point.L = this.L;
            point.H = this.H;
            point.x = this.x;
            point.y = this.y;
            point.h = this.h;
            point.X = this.X;
            point.Y = this.Y;
            point.Z = this.Z;
            point.E = this.E;
            point.N = this.N;
            point.U = this.U;
            point.PointName = this.PointName;
            point.IsSelect = this.IsSelect;
            return point;
        }
    }

    /// <summary>
    /// The constructor is public, so a new brateZaSys is separate from the shared one returned by
    /// getInstance. MinMemory starts at 200 and UseHotKey at true, while CtrlRange, CurrentLanguage
    /// and EnableMemoryDected keep their zero or false defaults.
    /// </summary>
    public class brateZaSys
    {
        public brateZaSys()
        {
            this.StaPara = new StationParam(true);
            this.UseHotKey = true;
            this.MinMemory = 200;
        }

        public StationParam StaPara;
        public double CtrlRange;
        public bool UseHotKey;
        public int CurrentLanguage;
        public int MinMemory;
        public bool EnableMemoryDected;

        /// <summary>
        /// Every caller gets the same brateZaSys object; the nested class defers creating it until
        /// this property is first read.
        /// </summary>
        public static brateZaSys getInstance =>
            (brateZaSys) brateZaSysInner.instance;

        private class brateZaSysInner
        {
            /// <summary>
            /// The runtime runs this static initializer once, on first access to the nested type,
            /// and lets only one thread run it. The field is typed object, so getInstance casts it,
            /// and that cast always succeeds because only a brateZaSys is ever assigned.
            /// </summary>
            internal static object instance = new brateZaSys();
        }
    }

    public class brateZaString
    {
        /// <summary>
        /// Assigned once in the static constructor before first use of the class, and readonly
        /// afterwards.
        /// </summary>
        public static readonly string DATA;

        static brateZaString()
        {
            DATA = "DATA";
        }
    }
    
    /// <summary>
    /// Each extension includes its leading dot, and the case differs between them, so a
    /// case-sensitive match against ".dat" or ".csv" would not find these values.
    /// </summary>
    public class brateZaFileSys
    {
        public static readonly string DataExt = ".DAT";
        public static readonly string TextExt = ".txt";
        public static readonly string CSVExt = ".CSV";
        public static readonly string PDFExt = ".PDF";
        public static readonly string ADPExt = ".adp";
    }
}
