using System;
using System.Runtime.InteropServices;

namespace FCollector.DataStruct
{
    /// <summary>
    /// 系统参数（层数、层厚、盲区、首层距离、表层参数、提取系数、波束校正矩阵）
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct SysPara
    {
        /// <summary>
        /// Fields are laid out in declaration order with 8-byte packing, so moving, adding or
        /// retyping a field shifts every later offset seen by native code.
        /// </summary>
        public int WN;
        public float WS;
        public float WF;
        public float DF;
        public int WP;
        public int BP;
        public int Beamflag;
        public int KP;
        public int WN_kp;
        public float WS_kp;
        public float WF_kp;
        public float DF_kp;
        public double bottomcoeff;
        public double watercoeff;
        public double StartTime;
        /// <summary>
        /// ByValArray embeds the array inline at SizeConst elements. A shorter managed array makes
        /// marshaling throw.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ConstPara.BEAM * ConstPara.COOR)]
        public float[] Trans_Matrix;

        /// <summary>
        /// default(SysPara) leaves Trans_Matrix null. This constructor allocates it, and C#
        /// requires every field to be assigned before it returns.
        /// </summary>
        public SysPara(bool flag)
        {
            WN = 0; WS = 0; WF = 0; DF = 0; WP = 0; BP = 0; Beamflag = 0; KP = 0;
            WN_kp = 0; WS_kp = 0; WF_kp = 0; DF_kp = 0; StartTime = 0;
            bottomcoeff = 1;
            watercoeff = 1;
            // Trans_Matrix is BEAM rows of COOR entries, and i*COOR+i is the diagonal, so it
            // starts as ones on the diagonal and zeros elsewhere. The index stays in range only
            // while BEAM does not exceed COOR.
            Trans_Matrix = new float[ConstPara.BEAM * ConstPara.COOR];
            for (int i = 0; i < ConstPara.BEAM; i++)
                Trans_Matrix[i * ConstPara.COOR + i] = 1;
        }
    }

    /// <summary>
    /// 单个PING的原始数据（姿态、时间、水深、底跟踪/GPS速度、各层流速）
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct OrigPara
    {
        public int EnseNum;
        public float Heading;
        public float rolling;
        public float pitching;
        public double CurTime;
        public float Frequence;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ConstPara.BEAM)]
        public float[] H;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ConstPara.COOR)]
        public float[] Vb_earth;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ConstPara.BEAM)]
        public float[] VB_beam;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ConstPara.COOR)]
        public float[] Vgps;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ConstPara.COOR)]
        public float[] Vvtg;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ConstPara.MAXTOTALCELL * ConstPara.COOR)]
        public float[] V_flow_earth;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ConstPara.MAXTOTALCELL * ConstPara.BEAM)]
        public float[] VF_beam;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ConstPara.DepthVN)]
        public float[] DepthH;
        public float VerticalDepthH;

        /// <summary>
        /// This allocates all eight embedded arrays at their declared lengths, which
        /// default(OrigPara) leaves null.
        /// </summary>
        public OrigPara(bool flag)
        {
            EnseNum = 0; Heading = 0; rolling = 0; pitching = 0; CurTime = 0; Frequence = 0; VerticalDepthH = 0;
            H = new float[ConstPara.BEAM];
            Vb_earth = new float[ConstPara.COOR];
            VB_beam = new float[ConstPara.BEAM];
            Vgps = new float[ConstPara.COOR];
            Vvtg = new float[ConstPara.COOR];
            // The per-cell arrays are flat, MAXTOTALCELL cells times COOR components, or times
            // BEAM for the beam array.
            V_flow_earth = new float[ConstPara.MAXTOTALCELL * ConstPara.COOR];
            VF_beam = new float[ConstPara.MAXTOTALCELL * ConstPara.BEAM];
            DepthH = new float[ConstPara.DepthVN];
        }
    }

    /// <summary>
    /// 闭合优化参数：每个参考、每条测线的总流量与航迹距离
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct OptPara
    {
        public int Xpgmline;
        /// <summary>
        /// Qp and Dp are flat arrays of REFERENCE times Maxlines entries, zeroed by the
        /// constructor.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ConstPara.REFERENCE * ConstPara.Maxlines)]
        public float[] Qp;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ConstPara.REFERENCE * ConstPara.Maxlines)]
        public float[] Dp;

        /// <summary>
        /// xpgmline is stored as given and is not checked against Maxlines.
        /// </summary>
        public OptPara(int xpgmline)
        {
            Xpgmline = xpgmline;
            Qp = new float[ConstPara.REFERENCE * ConstPara.Maxlines];
            Dp = new float[ConstPara.REFERENCE * ConstPara.Maxlines];
        }
    }

    /// <summary>
    /// 计算结果：基本量（水深、层、时间、速度）
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct BasePara
    {
        public float Hmean;
        public float Dtop;
        public float Dbottom;
        public float Angle;
        public int StartCell;
        public int CellNum;
        public int CellNumH;
        public double CurTime;
        public double StartTime;
        public double Time;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ConstPara.COOR)]
        public float[] Vb_earth;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ConstPara.COOR)]
        public float[] Vgps;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ConstPara.COOR)]
        public float[] Vvtg;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ConstPara.MAXTOTALCELL * ConstPara.COOR)]
        public float[] V_flow_earth;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ConstPara.MAXTOTALCELL * ConstPara.COOR)]
        public float[] ReV_flow_earth;
        public float Hbeam;
        public float HVert;
        public float Hdepth;

        /// <summary>
        /// The arrays are stored by reference, not copied, so later changes by the caller show
        /// through. Each must have its SizeConst length before the struct is marshaled.
        /// </summary>
        public BasePara(float hmean, float dtop, float dbottom, float angle, int startCell, int cellNum, int cellNumH, double curTime, double startTime, double time, float[] vb_earth, float[] vgps, float[] vvtg, float[] v_flow_earth, float[] reV_flow_earth, float hbeam, float hVert, float hdepth)
        {
            Hmean = hmean; Dtop = dtop; Dbottom = dbottom; Angle = angle;
            StartCell = startCell; CellNum = cellNum; CellNumH = cellNumH;
            CurTime = curTime; StartTime = startTime; Time = time;
            Vb_earth = vb_earth; Vgps = vgps; Vvtg = vvtg;
            V_flow_earth = v_flow_earth; ReV_flow_earth = reV_flow_earth;
            Hbeam = hbeam; HVert = hVert; Hdepth = hdepth;
        }
    }

    /// <summary>
    /// 计算结果：水流（各层流速、相关、回波、流速流向）
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct WaterPara
    {
        /// <summary>
        /// With no constructor, default(WaterPara) leaves all four arrays null. They must be
        /// allocated at their SizeConst lengths before indexing or marshaling.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ConstPara.MAXTOTALCELL * ConstPara.COOR)]
        public float[] Vcell;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ConstPara.MAXTOTALCELL)]
        public float[] Acell;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ConstPara.MAXTOTALCELL * ConstPara.BEAM)]
        public float[] Ecell;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ConstPara.MAXTOTALCELL * ConstPara.BEAM)]
        public float[] Mcell;
        public float V;
        public float DirV;
        public float VMean;
        public float DrtVmean;
        public float VXMean;
        public float VYMean;
    }

    /// <summary>
    /// 计算结果：船速、航向、航迹
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct BoatPara
    {
        public float Vboat;
        public float DirVboat;
        public float Distrack;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ConstPara.VTGDATA)]
        public float[] BottomPosTrack;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ConstPara.VTGDATA)]
        public float[] GGAPosTrack;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ConstPara.VTGDATA)]
        public float[] VTGPosTrack;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ConstPara.VTGDATA)]
        public float[] NonePosTrack;
        public float Disline;
        public float VboatMean;
        public float Drtrack;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ConstPara.TRACKTYPE)]
        public float[] Direction;

        /// <summary>
        /// As in BasePara, the arrays are shared with the caller and must match their SizeConst
        /// lengths.
        /// </summary>
        public BoatPara(float vboat, float dirVboat, float distrack, float[] bottomPosTrack, float[] ggaPosTrack, float[] vtgPosTrack, float[] nonePosTrack, float disline, float vboatMean, float drtrack, float[] direction)
        {
            Vboat = vboat; DirVboat = dirVboat; Distrack = distrack;
            BottomPosTrack = bottomPosTrack; GGAPosTrack = ggaPosTrack; VTGPosTrack = vtgPosTrack; NonePosTrack = nonePosTrack;
            Disline = disline; VboatMean = vboatMean; Drtrack = drtrack; Direction = direction;
        }
    }

    /// <summary>
    /// 计算结果：流量（Q 0 表层 1 实测 2 底层 3 起点 4 终点 5 中部 6 总）
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct FlowPara
    {
        /// <summary>
        /// default(FlowPara) leaves Q, Qcell and Side null until allocated at their SizeConst
        /// lengths.
        /// </summary>
        public int PINGNum;
        public int ValidCell;
        public int ValidPING;
        public int BadPING;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ConstPara.FLOWTYPE)]
        public float[] Q;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ConstPara.MAXTOTALCELL)]
        public float[] Qcell;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ConstPara.SIDE)]
        public float[] Side;
        public float Wide;
        public float SArea;
        public float QPerS;
        public double DiffTime;
    }

    /// <summary>
    /// GPS天线安装偏差（X、Y向偏心距）
    /// </summary>
    public class GPSPositionOffset : ICloneable
    {
        public float x_offset;
        public float y_offset;

        public GPSPositionOffset()
        {
        }

        /// <summary>
        /// Both constructors give zero offsets, since float fields already default to 0.
        /// </summary>
        public GPSPositionOffset(bool flag)
        {
            x_offset = 0;
            y_offset = 0;
        }

        /// <summary>
        /// MemberwiseClone is a shallow copy, which is complete here because the class holds only
        /// two floats.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
